// Stand-in for the Docker engine (an outside server): it answers the engine API calls the web UI's
// DockerService makes (v1.41: auth, images create/json/delete, containers create/json/inspect/start/
// stop/delete, events) on a unix socket, keeping images and containers in memory. Nothing runs: a
// "pulled" image is recorded under its name and tag (there is no registry here), a started container
// is only marked running. Registry sign-in is refused. The socket is the first argument, else
// $QUALETRO_ROOT/var/run/docker.sock; docker.pid beside it holds this process's id, as the engine's does.
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading.Channels;

string socketPath = args.Length > 0 ? args[0] : (Environment.GetEnvironmentVariable("QUALETRO_ROOT") ?? "") + "/var/run/docker.sock";
string pidPath = Path.Combine(Path.GetDirectoryName(socketPath), "docker.pid");
Directory.CreateDirectory(Path.GetDirectoryName(socketPath));
File.Delete(socketPath);

var builder = WebApplication.CreateBuilder();
builder.WebHost.ConfigureKestrel(kestrel => kestrel.ListenUnixSocket(socketPath));
builder.Services.ConfigureHttpJsonOptions(json => json.SerializerOptions.PropertyNamingPolicy = null);
var app = builder.Build();

var images = new ConcurrentDictionary<string, Image>();
var containers = new ConcurrentDictionary<string, Container>();
var listeners = new ConcurrentDictionary<Channel<string>, bool>();

void Event(string type, string action, string id) =>
    listeners.Keys.ToList().ForEach(listener => listener.Writer.TryWrite(JsonSerializer.Serialize(new { Type = type, Action = action, Actor = new { ID = id }, time = DateTimeOffset.UtcNow.ToUnixTimeSeconds() })));
IResult Message(int status, string message) => Results.Json(new { message }, statusCode: status);
string NewId(string seed) => Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(seed))).ToLowerInvariant();
Image FindImage(string reference) => images.Values.FirstOrDefault(i => i.Id == reference || i.Id == "sha256:" + reference || i.RepoTags[0] == reference || i.RepoTags[0] == reference + ":latest");
Container FindContainer(string reference) => containers.Values.FirstOrDefault(c => c.Id == reference || c.Name == "/" + reference || (reference.Length >= 12 && c.Id.StartsWith(reference)));
object Summary(Container c) => new { c.Id, Names = new[] { c.Name }, c.Image, ImageID = c.ImageId, State = c.Running ? "running" : c.Started ? "exited" : "created" };

app.MapPost("/v1.41/auth", () => Message(401, "login refused: no registry is reachable from this engine"));

app.MapPost("/v1.41/images/create", (string fromImage, string tag) =>
{
    string name = fromImage + ":" + (string.IsNullOrEmpty(tag) ? "latest" : tag);
    var image = images.GetOrAdd(name, _ => new Image("sha256:" + NewId(name), new[] { name }));
    Event("image", "pull", name);
    return Results.Json(new { status = "Status: Downloaded image for " + name, id = image.Id });
});

app.MapGet("/v1.41/images/json", () => Results.Json(images.Values.Select(i => new { i.Id, i.RepoTags })));

app.MapDelete("/v1.41/images/{reference}", (string reference, bool? force) =>
{
    var image = FindImage(reference);
    if (image == null)
        return Message(404, "No such image: " + reference);
    if (force != true && containers.Values.Any(c => c.ImageId == image.Id))
        return Message(409, "image is being used by a container");
    images.TryRemove(image.RepoTags[0], out _);
    Event("image", "delete", image.Id);
    return Results.Json(new[] { new { Deleted = image.Id } });
});

app.MapPost("/v1.41/containers/create", (string name, CreateBody body) =>
{
    var image = FindImage(body.Image ?? "");
    if (image == null)
        return Message(404, "No such image: " + body.Image);
    string containerName = "/" + (name ?? NewId(Guid.NewGuid().ToString()).Substring(0, 12)).TrimStart('/');
    if (containers.Values.Any(c => c.Name == containerName))
        return Message(409, $"Conflict. The container name \"{containerName}\" is already in use.");
    var container = new Container(NewId(containerName + Guid.NewGuid()), containerName, body.Image, image.Id, body.Env ?? new List<string>(), body.HostConfig);
    containers[container.Id] = container;
    Event("container", "create", container.Id);
    return Results.Json(new { container.Id, Warnings = Array.Empty<string>() }, statusCode: 201);
});

app.MapGet("/v1.41/containers/json", (bool? all) => Results.Json(containers.Values.Where(c => all == true || c.Running).Select(Summary)));

app.MapGet("/v1.41/containers/{reference}/json", (string reference) => FindContainer(reference) is { } c
    ? Results.Json(new { c.Id, c.Name, c.Image, State = new { Status = c.Running ? "running" : "exited", c.Running }, Config = new { c.Image, c.Env }, c.HostConfig })
    : Message(404, "No such container: " + reference));

app.MapPost("/v1.41/containers/{reference}/start", (string reference) =>
{
    var c = FindContainer(reference);
    if (c == null)
        return Message(404, "No such container: " + reference);
    if (c.Running)
        return Results.StatusCode(304);
    c.Running = c.Started = true;
    Event("container", "start", c.Id);
    return Results.NoContent();
});

app.MapPost("/v1.41/containers/{reference}/stop", (string reference) =>
{
    var c = FindContainer(reference);
    if (c == null)
        return Message(404, "No such container: " + reference);
    if (!c.Running)
        return Results.StatusCode(304);
    c.Running = false;
    Event("container", "die", c.Id);
    Event("container", "stop", c.Id);
    return Results.NoContent();
});

app.MapDelete("/v1.41/containers/{reference}", (string reference, bool? force) =>
{
    var c = FindContainer(reference);
    if (c == null)
        return Message(404, "No such container: " + reference);
    if (c.Running && force != true)
        return Message(409, "You cannot remove a running container " + c.Id + ". Stop the container before attempting removal or force remove");
    containers.TryRemove(c.Id, out _);
    Event("container", "destroy", c.Id);
    return Results.NoContent();
});

// The event stream: one JSON message per write, until the client goes away.
app.MapGet("/v1.41/events", async (HttpContext context) =>
{
    var listener = Channel.CreateUnbounded<string>();
    listeners[listener] = true;
    try
    {
        context.Response.ContentType = "application/json";
        await context.Response.Body.FlushAsync(context.RequestAborted);
        await foreach (string message in listener.Reader.ReadAllAsync(context.RequestAborted))
        {
            await context.Response.WriteAsync(message + "\n", context.RequestAborted);
            await context.Response.Body.FlushAsync(context.RequestAborted);
        }
    }
    catch (OperationCanceledException)
    {
    }
    finally
    {
        listeners.TryRemove(listener, out _);
    }
});

app.Lifetime.ApplicationStarted.Register(() => File.WriteAllText(pidPath, Environment.ProcessId + "\n"));
app.Lifetime.ApplicationStopped.Register(() => { File.Delete(pidPath); File.Delete(socketPath); });
app.Run();

record Image(string Id, string[] RepoTags);

record CreateBody(string Image, List<string> Env, JsonElement? HostConfig);

class Container(string id, string name, string image, string imageId, List<string> env, JsonElement? hostConfig)
{
    public string Id { get; } = id;
    public string Name { get; } = name;
    public string Image { get; } = image;
    public string ImageId { get; } = imageId;
    public List<string> Env { get; } = env;
    public JsonElement? HostConfig { get; } = hostConfig;
    public bool Running { get; set; }
    public bool Started { get; set; }
}
