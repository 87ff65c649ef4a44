/*
 * Manages a Docker-hosted edge connector: it pulls and deletes two images for a tag, and builds a
 * container whose environment holds the user's settings and credentials. It reads those settings
 * back from the running container's environment when the container list changes. An `Information`
 * object carries the editable settings, and a reference copy decides `IsDirty`, which blocks
 * refreshes while edits are pending. `InvalidProperties` flags a missing URL or secret key. A
 * background task watches a status file and raises change notifications until `Dispose` cancels
 * the shared token.
 */
using CommandCenter.Data;
using CommandCenter.Services;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace CommandCenter.ViewModels
{
    public class NetinsightViewModel : DockerViewModel, INetinsightViewModel
    {
        #region Private Members

        private const string NetinsightControlImageName = "netiedge/edge-control";
        private const string NetinsightDataImageName = "netiedge/edge-data";
        private const string NetinsightContainerName = "edge-connect";
        private const string NetinsightHttpPort       = "8088";
        private const string NetinsightSecretKeyEnvString = "EDGE_SECRET=";
        private const string NetinsightNameEnvString = "EDGE_NAME=";
        private const string NetinsightSerialEnvString = "EDGE_SERIAL=";
        private const string NetinsightContactEnvString = "EDGE_CONTACT=";
        private const string NetinsightNimbraEdgeUrl = "EDGE_URL=";
        private const string NetinsightConnectionStatusFile = "/tmp/edge-connect-status.json";
        /// <summary>
        /// Path mapped through the device path helper; if absent, it is generated before container
        /// creation and its lines become extra environment entries.
        /// </summary>
        private static readonly string NetInsightCredentialsFile = Utilities.Device.DevicePaths.Map("/rw/config/neti_creds");
        private static readonly string NetInsightContainerSettingsFile = Utilities.Device.DevicePaths.Map("/rw/config/neti_connect");
        private const string PartnerName = "NetInsight";

        private IInformationObserver informationObserver;
        private IDockerParametersViewModel dockerParameters;

        private bool enableNetinsight;
        private InvalidPropertyForNetinsight invalidProperties;

        NetinsightInformation information = new NetinsightInformation();
        NetinsightInformation referenceInformation = new NetinsightInformation();

        bool isDirty;

        /// <summary>
        /// Shared with the watcher thread, which blocks on this token's wait handle until `Dispose`
        /// cancels it.
        /// </summary>
        CancellationTokenSource cancellationTokenSource = new();

        #endregion

        #region Properties

        /// <summary>
        /// Builds a new single-entry list on every read; the first entry is the tag used to decide
        /// whether the connector is running.
        /// </summary>
        public IList<string> NetinsightAvailableTags => new List<string> { "R3.24.1" };

        public NetinsightInformation Information 
        {
            get => information;
            set 
            { 
                if (information != value)
                {
                    // Dirtiness is measured against `referenceInformation`, which is set when the
                    // container is created or read back, and validation is rerun on every
                    // assignment.
                    SetValue(ref information, value);

                    if (referenceInformation != information)
                    {
                        IsDirty = true;
                    }
                    else
                    {
                        IsDirty = false;
                    }

                    UpdateHasInvalidSettings();
                }
            }
        }

        public bool EnableNetinsight
        {
            get => enableNetinsight;
            set
            {
                if(SetValue(ref enableNetinsight, value))
                {
                    UpdateHasInvalidSettings();
                }
            }

        }

        public InvalidPropertyForNetinsight InvalidProperties
        {
            get => invalidProperties;
            set { SetValue(ref  invalidProperties, value); }
        }

        public bool IsDirty
        {
            get => isDirty;
            set { SetValue(ref isDirty, value); }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Order matters: the container check and the read-back run before the watcher task starts,
        /// and serial number and device name come from the observers rather than from the
        /// container.
        /// </summary>
        public NetinsightViewModel(IDockerService dockerService, ISettingsObserver settingsObserver, IInformationObserver informationObserver, IDockerParametersViewModel  dockerParameters) 
            : base(dockerService, settingsObserver)
        {
            this.informationObserver = informationObserver;

            this.dockerParameters = dockerParameters;

            DockerService.ContainersChanged += ContainersChanged;

            EnableNetinsight = IsNetinsightContainerRunning();

            information.NetinsightDeviceSerialNumber = this.informationObserver.SerialNumber;
            information.NetinsightDeviceName = SettingsObserver.FriendlyName;

            if (EnableNetinsight)
            {
                FillContainerInformation();
            }

            UpdateHasInvalidSettings();

            // Runs on a pool thread that stays blocked until disposal, so the constructor does not
            // wait on it.
            Task.Run(() =>
            {
                NetinsightStatusThread();
            });
        }

        #endregion

        #region Public Methods

        public override void Dispose()
        {
            // Cancelling releases the wait in `NetinsightStatusThread`, which then disposes its
            // watcher through `using`.
            cancellationTokenSource.Cancel();

            DockerService.ContainersChanged -= ContainersChanged;

            base.Dispose();
        }

        /// <summary>
        /// Pulls the data image first, then the control image, and stops at the first failure, so a
        /// false result may leave only the data image pulled.
        /// </summary>
        public async Task<bool> PullNetinsightImages(string tag)
        {
            if (!await DockerService.Pull(NetinsightDataImageName, tag))
            {
                return false;
            }

            if (!await DockerService.Pull(NetinsightControlImageName, tag))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only the first repo tag of each image is compared, for example
        /// "netiedge/edge-data:R3.24.1"; no match yields an empty string.
        /// </summary>
        public string GetNetinsightImageID(string imageName, string tag)
        {
            string imageNameWitTag = imageName + ':' + tag;
            return DockerService.ImagesList.Where(i => i.RepoTags?.FirstOrDefault() == imageNameWitTag)?.FirstOrDefault()?.ID ?? string.Empty;
        }

        /// <summary>
        /// Deletes the control image before the data image and returns false as soon as one
        /// deletion fails.
        /// </summary>
        public async Task<bool> DeleteNetinsightImages(string tag)
        {
            string imageID = GetNetinsightImageID(NetinsightControlImageName, tag);

            if (!await DockerService.DeleteImage(imageID))
            {
                return false;
            }

            imageID = GetNetinsightImageID(NetinsightDataImageName, tag);

            if (!await DockerService.DeleteImage(imageID))
            {
                return false;
            }

            return true;
        }

        public async Task<bool> CreateNetinsightContainer(string tag)
        {
            // An existing connector is removed first, so the create call below does not clash with
            // the fixed container name.
            if (CheckIfContainerIsRunning(NetinsightContainerName))
            {
                //Stop and delete running Connector
                await DeleteNetinsightContainers();
            }

            var createParameters = new CreateContainerParameters()
            {
                HostConfig = new HostConfig()
                {
                    NetworkMode = "host",
                    Memory = 2 * (long)Math.Pow(2, 30),
                    Binds = new List<string>
                    {
                        "/var/run/docker.sock:/var/run/docker.sock",
                        "/tmp/edge-connect-status.json:/tmp/edge-connect-status.json:rw",
                    },
                    RestartPolicy = new RestartPolicy()
                    {
                        Name = RestartPolicyKind.UnlessStopped,
                    },
                },
                Env = new List<string>
                {
                    NetinsightNimbraEdgeUrl + Information.NetinsightNimbraEdgeURL,
                    "EDGE_CONTROL_IMAGE_VERSION=" + tag,
                    "EDGE_DATA_IMAGE_VERSION=" + tag,
                    NetinsightSecretKeyEnvString + Information.NetinsightSecretKey,
                    NetinsightNameEnvString + Information.NetinsightDeviceName,
                    NetinsightSerialEnvString + Information.NetinsightDeviceSerialNumber,
                    NetinsightContactEnvString + Information.NetinsightContactName,
                    "EDGE_HTTP_PORT=" + NetinsightHttpPort,
                    "EDGE_TYPE=" + dockerParameters.GetSubSystemType(informationObserver),
                    },
                Image = NetinsightControlImageName + ":" + tag
            };

            if (!dockerParameters.CheckIfCredentialsFileExists(NetInsightCredentialsFile))
            {
                // Generates the credentials file only when it is absent, so an existing file is
                // reused across recreations.
                dockerParameters.GenerateCredentialsFile(PartnerName, NetInsightCredentialsFile);
            }

            List<string> NetInsightCredentialsCommands = dockerParameters.GetCredentialsFromFile(NetInsightCredentialsFile);
            foreach (var NetInsightCommand in NetInsightCredentialsCommands)
            {
                createParameters.Env.Add(NetInsightCommand);
            }

            // A failed create returns before the reference copy is updated, so `IsDirty` stays set
            // and the edits remain pending.
            if (!await DockerService.CreateContainer(NetinsightContainerName, createParameters))
            {
                return false;
            }

            bool started = await DockerService.StartContainer(NetinsightContainerName);

            // After a successful create, the dirty flag is cleared even if the start fails; the
            // start result is what the method returns.
            referenceInformation = information;

            IsDirty = false;

            return started;
        }

        public async Task<bool> DeleteNetinsightContainers()
        {
            return await DockerService.DeleteContainer(NetinsightContainerName);
        }


        /// <summary>
        /// The status defaults to "Stopped", and the method returns true whenever the control image
        /// for the tag exists, even if no container is using it.
        /// </summary>
        public bool GetNetinsightTagInformation(string tag, out ImageDescription imageDesc, out string status)
        {
            status = "Stopped";
            imageDesc = null;
            foreach (var image in DockerService.ImagesList)
            {
                if (image.RepoTags?.FirstOrDefault() == NetinsightControlImageName + ":" + tag)
                {
                    imageDesc = image;
                    status = CheckNetinsightContainerStatus(image?.ID);
                    return true;
                }
            }
            return false;
        }



        public bool IsNetinsightContainerRunning()
        {
            string status = string.Empty;

            // A missing image leaves the status at "Stopped", so this reports not running.
            GetNetinsightTagInformation(NetinsightAvailableTags.FirstOrDefault(), out _, out status);
   
            if (status.Contains("Stopped"))
            {
                return false;
            }

            return true;
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Maps to "Stopped" when there is no image or no matching container, or when the state is
        /// neither running nor created; otherwise the status file's `ConnectionStatus` decides
        /// between connected and failed.
        /// </summary>
        private string CheckNetinsightContainerStatus(string imageID)
        {
            try
            {
                if (imageID == null)
                {
                    return "Stopped";
                }

                // Matches containers by image ID, so it takes the first container made from that
                // image, whatever its name.
                var containerDesc = DockerService.ContainerList.Where(c => (c?.ImageID == imageID))?.FirstOrDefault();

                if (containerDesc != null)
                {
                    if (containerDesc.State == "running"
                        || containerDesc.State == "created")
                    {
                        if (File.Exists(NetinsightConnectionStatusFile))
                        {
                            var json = File.ReadAllText(NetinsightConnectionStatusFile);
                            var status = JsonSerializer.Deserialize<NetinsightStatus>(json);

                            if (status.ConnectionStatus == true)
                            {
                                return "Running, connected";
                            }
                        }

                        return "Running, connection failed";
                    }
                }

                return "Stopped";
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());

                // Any failure while reading or parsing the status file is reported as a running
                // but failed connection, not as stopped.
                return "Running, connection failed";
            }
        }

        void ContainersChanged()
        {
            // Skipped while edits are pending, so container events do not overwrite unsaved user
            // input.
            if (!IsDirty)
            {
                FillContainerInformation();
            }
        }

        private void FillContainerInformation()
        {
            try
            {
                ContainerInspect inspect = null;

                // Docker reports container names with a leading slash, hence "/edge-connect".
                string containerID = DockerService.ContainerList.Where(c => (c.Names?.FirstOrDefault() == "/" + NetinsightContainerName))?.FirstOrDefault()?.ID;

                if (containerID != null)
                {
                    if (DockerService.ContainerInspectDictionary.TryGetValue(containerID, out inspect))
                    {

                        // Writes the field directly, so this path raises no change notification or
                        // re-validation for it.
                        enableNetinsight = true;

                        string netinsightEnvSecretKeyVariable = inspect.Config?.Env?.Where(e => e.StartsWith(NetinsightSecretKeyEnvString))?.FirstOrDefault();

                        if (!string.IsNullOrEmpty(netinsightEnvSecretKeyVariable))
                        {
                            // For each key, the first entry with the prefix has the prefix
                            // removed; for example "EDGE_URL=x" gives "x". Keys that are absent
                            // keep their current values.
                            information.NetinsightSecretKey = netinsightEnvSecretKeyVariable.Replace(NetinsightSecretKeyEnvString, string.Empty);
                        }

                        string netinsightEnvContactNameVariable = inspect.Config?.Env?.Where(e => e.StartsWith(NetinsightContactEnvString))?.FirstOrDefault();

                        if (!string.IsNullOrEmpty(netinsightEnvContactNameVariable))
                        {
                            information.NetinsightContactName = netinsightEnvContactNameVariable.Replace(NetinsightContactEnvString, string.Empty);
                        }

                        string netinsightEnvNimbraEdgeURLVariable = inspect.Config?.Env?.Where(e => e.StartsWith(NetinsightNimbraEdgeUrl))?.FirstOrDefault();

                        if (!string.IsNullOrEmpty(netinsightEnvNimbraEdgeURLVariable))
                        {
                            information.NetinsightNimbraEdgeURL = netinsightEnvNimbraEdgeURLVariable.Replace(NetinsightNimbraEdgeUrl, string.Empty);
                        }

                        // Setting the reference before assigning `Information` makes the setter
                        // see no difference, so `IsDirty` becomes false.
                        referenceInformation = information;

                        Information = information;
                    }
                }

            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
        }

        private void NetinsightStatusThread()
        {
            try
            {
                // "/tmp/edge-connect-status.json" splits into "", "tmp" and
                // "edge-connect-status.json", so the watcher watches "/tmp" and filters on the
                // file name.
                var split = NetinsightConnectionStatusFile.Split('/');

                using var watcher = new FileSystemWatcher("/" + split[1]);

                watcher.NotifyFilter = NotifyFilters.LastAccess | NotifyFilters.LastWrite
                         | NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.Attributes | NotifyFilters.Size | NotifyFilters.CreationTime | NotifyFilters.Security;

                watcher.Changed += OnStatusFileChanged;
                watcher.Filter = split[2];
                watcher.EnableRaisingEvents = true;

                // Blocks this thread so the watcher stays alive and raising events until
                // cancellation.
                cancellationTokenSource.Token.WaitHandle.WaitOne();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
        }

        private void OnStatusFileChanged(object sender, FileSystemEventArgs e)
        {

            // Only content changes count; create, delete and rename events are ignored.
            if (e.ChangeType != WatcherChangeTypes.Changed)
            {
                return;
            }

            // Tells bindings to re-read "Status"; the status text itself is recomputed from the
            // file when they do.
            OnPropertyChanged("Status");
        }

        void UpdateHasInvalidSettings()
        {
            // The flags combine, so an empty URL and an empty key together set both bits, and a
            // valid pair leaves `None`.
            var newValue = InvalidPropertyForNetinsight.None;

            if (string.IsNullOrEmpty(information.NetinsightNimbraEdgeURL))
            {
                newValue |= InvalidPropertyForNetinsight.Netinsight_InvalidMissingNimbraEdgeURL;
            }

            if (string.IsNullOrEmpty(information.NetinsightSecretKey))
            {
                newValue |= InvalidPropertyForNetinsight.Netinsight_InvalidMissingSecretKey;
            }

            InvalidProperties = newValue;
        }

        #endregion
    }
}
