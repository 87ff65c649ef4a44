using System.Diagnostics;
using System.Net;
using System.Net.Http.Json;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using CommandCenter.Data;

namespace CommandCenter.Services;

/// <summary>
/// Service to access the host's docker API
/// </summary>
public class DockerService : IDockerService, IDisposable
{
    private const string DefaultServerAddress = "https://index.docker.io/v1/";
    private static readonly string DockerSockerPath = Utilities.Device.DevicePaths.Map("/var/run/docker.sock");
    private static readonly string DockerPidFilePath = Utilities.Device.DevicePaths.Map("/var/run/docker.pid");

    /// <summary>
    /// This path holds the serialized registry login between restarts.
    /// </summary>
    private static readonly string DockerAccessTokenPath = Utilities.Device.DevicePaths.Map("/rw/docker.token");

    private const string BaseAddress = "http://localhost";
    private const int DockerDaemonCheckIntervalInMs = 5000;

    private readonly ILogger<DockerService> logger;
    /// <summary>
    /// One 4096-byte buffer is shared by every events read, so only one read may be pending at a
    /// time.
    /// </summary>
    private byte[] eventsBuffer = new byte[4096];
    private HttpClient? httpClient;
    private CancellationTokenSource cancellationTokenSource = new();

    private string identityToken = string.Empty;

    // docker credentials
    private DockerLogin dockerCredentials = new();

    private List<ImageDescription> imagesList = new();
    private List<ContainerDescription> containerList = new();
    private Dictionary<string, ContainerInspect> containerInspectDictionary = new();

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="logger">logger</param>
    public DockerService(ILogger<DockerService> logger)
    {
        this.logger = logger;
        this.dockerCredentials.Serveraddress = DefaultServerAddress;

        // The wait for the engine runs in the background, so construction never blocks. Until it
        // finishes, httpClient is null and each API method returns false.
        _ = Task.Run(() =>
        {
            this.CheckForDockerDaemonRunning();
        });
    }

    /// <summary>
    /// Gets a value indicating whether docker is running
    /// </summary>
    public bool IsDockerRunning { get; private set; }

    public bool AreDockerCredentialsValidated { get; private set; }

    public bool IsStatusDoneLoading { get; private set; }

    /// <summary>
    /// Gets the current Docker credentials used
    /// </summary>
    public DockerLogin Credentials => this.dockerCredentials;

    /// <summary>
    /// Gets the list of Docker images currently installed
    /// </summary>
    public IList<ImageDescription> ImagesList => this.imagesList;

    /// <summary>
    /// Gets the list of Docker containers
    /// </summary>
    public IList<ContainerDescription> ContainerList => this.containerList;

    /// <summary>
    /// Gets the Dictionary of inspections for the docker containers
    /// </summary>
    public IDictionary<string, ContainerInspect> ContainerInspectDictionary => this.containerInspectDictionary;

    /// <summary>
    /// Container changed notification
    /// </summary>
    public event Action? ContainersChanged;

    /// <summary>
    /// Login changed notification
    /// </summary>
    public event Action<DockerLogin>? LoginInformationChanged;

    /// <summary>
    /// Image changed notification
    /// </summary>
    public event Action? ImageChanged;

    /// <summary>
    /// Done loading notification
    /// </summary>
    public event Action? DockerDoneLoading;

    /// <summary>
    /// Disposes the object
    /// </summary>
    public void Dispose()
    {
        // Cancelling stops the daemon wait loop and any requests made with this token. Pull, Login
        // and the list calls do not pass it.
        this.cancellationTokenSource.Cancel();
    }

    /// <summary>
    /// Login a new user to docker registry
    /// </summary>
    /// <param name="loginInformation">Login credentials</param>
    /// <returns>login status</returns>
    public async Task<bool> Login(DockerLogin loginInformation)
    {
        try
        {
            ArgumentNullException.ThrowIfNull(this.httpClient, nameof(this.httpClient));

            var jsonCredentials = JsonSerializer.Serialize(loginInformation);

            // pipe data access api/v1.41/auth url
            var content = new StringContent(jsonCredentials, Encoding.UTF8, "application/json");
            var response = await this.httpClient.PostAsync("/v1.41/auth", content);
            // This is set as soon as the engine answers, whatever the status code. It stays false
            // only when an exception is thrown before the answer arrives.
            this.AreDockerCredentialsValidated = true;
            if (response.IsSuccessStatusCode)
            {
                // if they give us an access token, we will save these creds off
                if (Guid.TryParse(loginInformation.Password, out Guid guid))
                {
                    await File.WriteAllTextAsync(DockerAccessTokenPath, jsonCredentials);
                }

                this.dockerCredentials = loginInformation;
                this.LoginInformationChanged?.Invoke(this.dockerCredentials);

                return true;
            }

            // On a rejected login, subscribers receive the previous credentials, which are left
            // unchanged.
            this.LoginInformationChanged?.Invoke(this.dockerCredentials);
            return false;
        }
        catch (Exception exception)
        {
            this.logger.LogInformation("{Exception}", exception.ToString());
            return false;
        }
    }

    /// <summary>
    /// Pull a new docker image from docker registry
    /// </summary>
    /// <param name="imageName">image name</param>
    /// <param name="tag">tag for the image</param>
    /// <returns>pull status</returns>
    public async Task<bool> Pull(string imageName, string tag)
    {
        try
        {
            ArgumentNullException.ThrowIfNull(this.httpClient, nameof(this.httpClient));

            // POST to docker server to pull a new image
            var response = await this.httpClient.PostAsync($"/v1.41/images/create?fromImage={imageName}&tag={tag}", null);
            if (response.IsSuccessStatusCode)
            {
                return true;
            }

            var credentialsJson = JsonSerializer.Serialize(this.dockerCredentials);
            // X-Registry-Auth carries the base64 of the UTF-8 JSON of the stored login. Default
            // credentials with no user still produce a header.
            var base64Creds = Convert.ToBase64String(Encoding.UTF8.GetBytes(credentialsJson));
            var request = new HttpRequestMessage(HttpMethod.Post, $"/v1.41/images/create?fromImage={imageName}&tag={tag}");
            request.Content = new StringContent(string.Empty, Encoding.UTF8, "application/json");
            request.Headers.Add("X-Registry-Auth", base64Creds);
            response = await this.httpClient.SendAsync(request);
            if (response.IsSuccessStatusCode)
            {
                return true;
            }

            return false;
        }
        catch (Exception exception)
        {
            this.logger.LogInformation("{Exception}", exception.ToString());
            return false;
        }
    }

    /// <summary>
    /// Delete a specific docker image
    /// </summary>
    /// <param name="imageID">ID of the image to delete</param>
    /// <returns>Delete status</returns>
    public async Task<bool> DeleteImage(string imageID)
    {
        try
        {
            ArgumentNullException.ThrowIfNull(this.httpClient, nameof(this.httpClient));

            // get associated containers with this image ID so that we can also delete them
            var associatedContainerList = this.GetAssociatedContainersWithImage(imageID);
            foreach (var container in associatedContainerList)
            {
                if (container.ID == null)
                {
                    // This throw is caught below, so the method returns false before the image
                    // delete. Containers already removed in earlier iterations stay removed.
                    throw new ArgumentException("Image ID not found", nameof(imageID));
                }

                await this.DeleteContainer(container.ID);
            }

            // HTTP DELETE call to remove the image
            var response = await this.httpClient.DeleteAsync($"/v1.41/images/{imageID}?force=true", this.cancellationTokenSource.Token);
            if (response.IsSuccessStatusCode)
            {
                return true;
            }

            return false;
        }
        catch (Exception exception)
        {
            this.logger.LogInformation("{Exception}", exception.ToString());
            return false;
        }
    }

    /// <summary>
    /// Create a new docker container
    /// </summary>
    /// <param name="containerName">name of the container</param>
    /// <param name="parameters">new container creation parameters</param>
    /// <returns>status of creating the container</returns>
    public async Task<bool> CreateContainer(string containerName, CreateContainerParameters parameters)
    {
        try
        {
            ArgumentNullException.ThrowIfNull(this.httpClient, nameof(this.httpClient));

            // A name may start with one slash, then needs a letter or digit followed by at least
            // one more allowed character. So "a" is rejected and "ab" or "/a.b" pass.
            Regex validCharacters = new Regex(@"^/?[a-zA-Z0-9][a-zA-Z0-9_.-]+$");
            bool isValidContainerName = validCharacters.IsMatch(containerName);

            if (!isValidContainerName)
            {
                return false;
            }

            var response = await this.httpClient.PostAsJsonAsync($"/v1.41/containers/create?name={containerName}", parameters);
            if (response.IsSuccessStatusCode)
            {
                return true;
            }

            return false;
        }
        catch (Exception exception)
        {
            this.logger.LogInformation("{Exception}", exception.ToString());
            return false;
        }
    }

    /// <summary>
    /// Delete a specific docker container
    /// </summary>
    /// <param name="containerID">id of the container to delete</param>
    /// <returns>Delete status</returns>
    public async Task<bool> DeleteContainer(string containerID)
    {
        try
        {
            ArgumentNullException.ThrowIfNull(this.httpClient, nameof(this.httpClient));

            // force stop the container
            var response = await this.httpClient.PostAsync($"/v1.41/containers/{containerID}/stop", null, this.cancellationTokenSource.Token);
            // A 304 from stop means the container was already stopped, so removal still proceeds.
            if (response.IsSuccessStatusCode || response.StatusCode == HttpStatusCode.NotModified)
            {
                response = await this.httpClient.DeleteAsync($"/v1.41/containers/{containerID}", this.cancellationTokenSource.Token);
                if (response.IsSuccessStatusCode)
                {
                    // Drops the cached inspection so the dictionary does not keep the removed
                    // container.
                    lock (this.containerInspectDictionary)
                    {
                        this.containerInspectDictionary.Remove(containerID);
                    }
                    return true;
                }
            }
            else if (response.StatusCode == HttpStatusCode.NotFound)
            {
                return true;
            }

            return false;
        }
        catch (Exception exception)
        {
            this.logger.LogInformation("{Exception}", exception.ToString());
            return false;
        }
    }

    /// <summary>
    /// Start a specific docker container
    /// </summary>
    /// <param name="containerID">id of the container to start</param>
    /// <returns>Start status</returns>
    public async Task<bool> StartContainer(string containerID)
    {
        try
        {
            ArgumentNullException.ThrowIfNull(this.httpClient, nameof(this.httpClient));

            var response = await this.httpClient.PostAsync($"/v1.41/containers/{containerID}/start", null, this.cancellationTokenSource.Token);
            if (response.IsSuccessStatusCode)
            {
                return true;
            }

            return false;
        }
        catch (Exception exception)
        {
            this.logger.LogInformation("{Exception}", exception.ToString());
            return false;
        }
    }

    /// <summary>
    /// Gets a list of all containers
    /// </summary>
    /// <returns>task</returns>
    public async Task ListContainers()
    {
        try
        {
            ArgumentNullException.ThrowIfNull(this.httpClient, nameof(this.httpClient));

            // GET request to get information about containers
            var response = await this.httpClient.GetAsync("/v1.41/containers/json?all=true").ConfigureAwait(false);

            // all=true includes stopped containers. A null body leaves an empty list rather than
            // null.
            this.containerList = await response.Content.ReadFromJsonAsync<List<ContainerDescription>>() ?? new List<ContainerDescription>();

            // after getting the container list, update the container inspect dictionary with new information
            foreach (var container in this.containerList)
            {
                // One inspect request is made per container, one after another, so refresh time
                // grows with the container count.
                response = await this.httpClient.GetAsync($"/v1.41/containers/{container.ID!}/json").ConfigureAwait(false);
                var containerInspectJsonNode = await response.Content.ReadFromJsonAsync<ContainerInspect>();
                if (containerInspectJsonNode is not null)
                {
                    ArgumentNullException.ThrowIfNull(container.ID, nameof(container.ID));
                    lock (this.containerInspectDictionary)
                    {
                        this.containerInspectDictionary[container.ID] = containerInspectJsonNode;
                    }
                }
            }

            this.ContainersChanged?.Invoke();
        }
        catch (Exception exception)
        {
            this.logger.LogInformation("{Exception}", exception.ToString());
            // Any failure during listing marks the engine as not running.
            this.IsDockerRunning = false;
        }
    }

    /// <summary>
    /// Gets the associated containers for a given docker image
    /// </summary>
    /// <param name="imageID">image identifier</param>
    /// <returns>list of container descriptions</returns>
    private IList<ContainerDescription> GetAssociatedContainersWithImage(string imageID)
    {
        List<ContainerDescription> retList = new();

        foreach (var container in this.containerList)
        {
            if (container.ImageID == imageID)
            {
                retList.Add(container);
            }
        }

        return retList;
    }

    /// <summary>
    /// Checks to see if the docker daemon is running
    /// </summary>
    private async void CheckForDockerDaemonRunning()
    {
        try
        {
            // Both the socket file and a live process from the PID file are required. A socket
            // file left over with no process behind it keeps the loop waiting.
            while ((File.Exists(DockerSockerPath) == false || this.IsDockerProcessRunning() == false) &&
                this.cancellationTokenSource.IsCancellationRequested == false)
            {
                // delay a bit to see if docker daemon comes up
                this.cancellationTokenSource.Token.WaitHandle.WaitOne(DockerDaemonCheckIntervalInMs);
            }

            // Once cancelled, the method exits without marking the engine as running or creating a
            // client.
            if (this.cancellationTokenSource.IsCancellationRequested)
            {
                return;
            }

            // docker is running
            this.IsDockerRunning = true;

            if (this.CreateHttpClient())
            {
                // ListenDockerEvents is async void, so this await ends when the listener reaches
                // its first await. It does not wait for the events stream to connect.
                await Task.Run(() =>
                    {
                        this.ListenDockerEvents();
                    });

                // Containers are listed before images, and credentials are loaded after both.
                // IsStatusDoneLoading is set only when all three steps have returned.
                await this.ListContainers();
                await this.ListImages();
                await this.LoadCredetials();

                this.IsStatusDoneLoading = true;
                this.DockerDoneLoading?.Invoke();
            }
        }
        catch (Exception exception)
        {
            this.logger.LogInformation("{Exception}", exception.ToString());
        }
    }

    /// <summary>
    /// Check to see if docker is running using the PID file
    /// </summary>
    /// <returns>true if the process is running</returns>
    private bool IsDockerProcessRunning()
    {
        try
        {
            if (!File.Exists(DockerPidFilePath))
            {
                return false;
            }

            // Only the first line of the PID file is read. Non-numeric content throws and is
            // reported as not running.
            var pid = Convert.ToInt32(File.ReadLines(DockerPidFilePath).FirstOrDefault());
            return Process.GetProcesses().Any(p => p.Id == pid);
        }
        catch (Exception exception)
        {
            this.logger.LogInformation("{Exception}", exception.ToString());
            return false;
        }
    }

    /// <summary>
    /// Create a new HTTP client thats specialized to talk to docker over a unix domain socket
    /// </summary>
    /// <returns>true if succeeded</returns>
    private bool CreateHttpClient()
    {
        try
        {
            var httpHandler = new SocketsHttpHandler()
            {
                ConnectCallback = async (context, token) =>
                {
                    // Every connection opens the engine's Unix socket. The host in BaseAddress
                    // only fills the request URI and is never resolved.
                    var socket = new Socket(AddressFamily.Unix, SocketType.Stream, ProtocolType.IP);
                    var endpoint = new UnixDomainSocketEndPoint(DockerSockerPath);
                    await socket.ConnectAsync(endpoint).ConfigureAwait(false);
                    // Because ownsSocket is false, disposing the stream leaves the socket open.
                    return new NetworkStream(socket, false);
                }
            };

            this.httpClient = new HttpClient(httpHandler);
            this.httpClient.BaseAddress = new Uri(BaseAddress);
            return true;
        }
        catch (Exception exception)
        {
            this.logger.LogInformation("{Exception}", exception.ToString());
            this.IsDockerRunning = false;
            return false;
        }
    }

    /// <summary>
    /// Load credentials from file if they are saved
    /// </summary>
    /// <returns>task</returns>
    private async Task<bool> LoadCredetials()
    {
        try
        {
            if (File.Exists(DockerAccessTokenPath))
            {
                await using (FileStream createStream = File.Open(DockerAccessTokenPath, FileMode.Open))
                {
                    // A file that deserializes to null falls back to a new DockerLogin.
                    this.dockerCredentials = await JsonSerializer.DeserializeAsync<DockerLogin>(createStream) ?? new();
                }

                // The login result is ignored. The method reports success whenever the file was
                // read.
                await this.Login(this.dockerCredentials);
                return true;
            }
            else
            {
                return true;
            }
        }
        catch (Exception exception)
        {
            this.logger.LogInformation("{Exception}", exception.ToString());
            return false;
        }
    }

    /// <summary>
    /// Lists the avaiable docker images
    /// </summary>
    /// <returns>task</returns>
    private async Task ListImages()
    {
        try
        {
            ArgumentNullException.ThrowIfNull(this.httpClient, nameof(this.httpClient));

            // GET request to get information about images
            var response = await this.httpClient.GetAsync("/v1.41/images/json").ConfigureAwait(false);
            this.imagesList = await response.Content.ReadFromJsonAsync<List<ImageDescription>>() ?? new List<ImageDescription>();

            this.ImageChanged?.Invoke();
        }
        catch (Exception exception)
        {
            this.logger.LogInformation("{Exception}", exception.ToString());
            this.IsDockerRunning = false;
        }
    }

    /// <summary>
    /// Callback for read events
    /// </summary>
    /// <param name="result">async call backresult</param>
    private void ReadCallback(IAsyncResult result)
    {
        if (result.AsyncState is null)
        {
            return;
        }
        
        var streamReader = (Stream)result.AsyncState;

        try
        {
            int bytesRead = streamReader.EndRead(result);
            if (bytesRead > 0)
            {
                // The reader spans the whole shared buffer and Deserialize reads only the first
                // JSON value from its start. One read is handled as one event message.
                Utf8JsonReader reader = new Utf8JsonReader(this.eventsBuffer);

                // This decoded text is used only for the log line below. It is cut to bytesRead,
                // so stale bytes from an earlier, longer message do not appear in it.
                var str = Encoding.ASCII.GetString(this.eventsBuffer, 0, bytesRead);
                var message = JsonSerializer.Deserialize<Message>(ref reader) ?? new Message();

                logger.LogInformation(str);
                switch (message.Action)
                {
                    case "pull":
                    case "delete":
                        if (message.Type == "image")
                        {
                            this.ListImages().Wait();
                            this.ImageChanged?.Invoke();
                        }

                        break;
                    case "create":
                    case "destroy":
                    case "kill":
                    case "die":

                        if (message.Type == "container")
                        {
                            this.ListContainers().Wait();
                            this.ContainersChanged?.Invoke();
                        }

                        break;
                }

                // The next read is started only after the current message is handled. Reads
                // therefore never overlap, and the shared buffer is not overwritten while it is
                // still being parsed.
                streamReader.BeginRead(this.eventsBuffer, 0, this.eventsBuffer.Length, new AsyncCallback(this.ReadCallback), streamReader);
            }
            else
            {
                // A read of zero bytes means the engine closed the events stream. No further read
                // is started, so event listening stops here.
                streamReader.Close();
            }
        }
        catch (Exception)
        {
            if (streamReader != null)
            {
                streamReader.Close();
            }

            // if docker was running, but now fails to read, it probably was shutdown so lets do our wait/reconnect logic
            var wasDockerRunning = this.IsDockerRunning;
            this.IsDockerRunning = false;

            // lets go refresh all
            if (wasDockerRunning)
            {
                // Subscribers are notified so they can pick up that IsDockerRunning is now false.
                this.DockerDoneLoading?.Invoke();

                _ = Task.Run(() =>
                {
                    this.CheckForDockerDaemonRunning();
                });
            }
        }
    }

    /// <summary>
    /// Listen to the docker events stream
    /// </summary>
    private async void ListenDockerEvents()
    {
        try
        {
            ArgumentNullException.ThrowIfNull(this.httpClient, nameof(this.httpClient));

            // GET request to attach to events stream
            var eventStream = await this.httpClient.GetStreamAsync("/v1.41/events", this.cancellationTokenSource.Token);
            if (eventStream.CanRead)
            {
                eventStream.BeginRead(this.eventsBuffer, 0, this.eventsBuffer.Length, new AsyncCallback(this.ReadCallback), eventStream);
            }
            else
            {
                logger.LogInformation("Sorry.  You cannot read from this NetworkStream.");
            }
        }
        catch (Exception exception)
        {
            this.logger.LogInformation("{Exception}", exception.ToString());
            this.IsDockerRunning = false;
        }
    }
}
