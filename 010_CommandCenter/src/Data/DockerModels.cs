using System.Text.Json.Serialization;

namespace CommandCenter.Data;

/// <summary>
/// Registry login sent to the engine's /auth call and kept in the token file.
/// </summary>
public class DockerLogin
{
    public string Username { get; set; } = string.Empty;
    public string Password { get; set; } = string.Empty;
    public string Serveraddress { get; set; } = string.Empty;
}

/// <summary>
/// One entry of the engine's image list.
/// </summary>
public class ImageDescription
{
    [JsonPropertyName("Id")]
    public string? ID { get; set; }
    public List<string>? RepoTags { get; set; }
}

/// <summary>
/// One entry of the engine's container list.
/// </summary>
public class ContainerDescription
{
    [JsonPropertyName("Id")]
    public string? ID { get; set; }
    public List<string>? Names { get; set; }
    public string? ImageID { get; set; }
    public string? State { get; set; }
}

/// <summary>
/// The part of a container inspection the view models read: the configured environment.
/// </summary>
public class ContainerInspect
{
    public ContainerConfig? Config { get; set; }
}

public class ContainerConfig
{
    public List<string>? Env { get; set; }
}

/// <summary>
/// Body of the engine's container create call.
/// </summary>
public class CreateContainerParameters
{
    public string Image { get; set; } = string.Empty;
    public List<string> Env { get; set; } = new();
    public HostConfig HostConfig { get; set; } = new();
}

public class HostConfig
{
    public string? NetworkMode { get; set; }
    public long Memory { get; set; }
    public List<string>? Binds { get; set; }
    public RestartPolicy? RestartPolicy { get; set; }
    public List<Mount>? Mounts { get; set; }
}

public class Mount
{
    public string Target { get; set; } = string.Empty;
    public string Source { get; set; } = string.Empty;
    public string Type { get; set; } = string.Empty;
}

public class RestartPolicy
{
    public RestartPolicyKind Name { get; set; }
}

/// <summary>
/// Written as the engine's names ("no", "always", "on-failure", "unless-stopped").
/// </summary>
[JsonConverter(typeof(RestartPolicyKindConverter))]
public enum RestartPolicyKind
{
    No,
    Always,
    OnFailure,
    UnlessStopped,
}

public class RestartPolicyKindConverter : JsonConverter<RestartPolicyKind>
{
    private static readonly string[] Names = { "no", "always", "on-failure", "unless-stopped" };

    public override RestartPolicyKind Read(ref System.Text.Json.Utf8JsonReader reader, Type typeToConvert, System.Text.Json.JsonSerializerOptions options)
    {
        int index = Array.IndexOf(Names, reader.GetString());
        return index < 0 ? RestartPolicyKind.No : (RestartPolicyKind)index;
    }

    public override void Write(System.Text.Json.Utf8JsonWriter writer, RestartPolicyKind value, System.Text.Json.JsonSerializerOptions options)
    {
        writer.WriteStringValue(Names[(int)value]);
    }
}

/// <summary>
/// One message of the engine's event stream.
/// </summary>
public class Message
{
    public string? Type { get; set; }
    public string? Action { get; set; }
}
