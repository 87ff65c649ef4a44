/*
 * Runs the partner edge service as a Docker container and mirrors its settings for editing. The
 * constructor reads the running container's environment into Information, and ContainersChanged
 * refreshes it later unless the user has unsaved edits. Information is compared with
 * reset_information, a baseline copy, to drive IsDirty. CreateSelraTiaContainer replaces any
 * running container and prepares the host directory and credentials file. It then creates and
 * starts the container, and a successful create makes the current Information the new baseline.
 * UpdateHasInvalidSettings recomputes validation flags after each relevant property change.
 */
using CommandCenter.Data;
using CommandCenter.Services;
using Microsoft.Extensions.Logging;
using QUALETRO.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace CommandCenter.ViewModels
{
    public class SelraTiaViewModel : DockerViewModel, ISelraTiaViewModel
    {

        /// <summary>
        /// Image name used both to find the local image for deletion and as the Image field of the
        /// create request.
        /// </summary>
        private const string SelraTiaImageName = "txedge";
        private const string SelraTiaContainerName = "selraTiaEdge-connect";

        /// <summary>
        /// Host-side directory that is checked before create; when it is missing, GenerateDirectory
        /// is asked to make it from PartnerName.
        /// </summary>
        private static readonly string SelraTiaVolumeDirectory = Utilities.Device.DevicePaths.Map("/docker/volumes/selratia");
        private const string SelraTiaConfigDirectory = "/rw/config/selratia";

        private const string TxCoreAddressEnvString = "TXCORE_ADDRESS=";
        /// <summary>
        /// Credentials file whose lines are appended to the container environment on each create;
        /// it is generated first if absent.
        /// </summary>
        private static readonly string SelraTiaCredentialsFile = Utilities.Device.DevicePaths.Map("/rw/config/selratia_creds");

        private const string PartnerName = "selratia";

        private readonly ILogger<SelraTiaViewModel> logger;
        private IInformationObserver informationObserver;
        private IDockerParametersViewModel dockerParameters;
        private bool enableSelraTia;
        private InvalidPropertyForSelraTia invalidProperties;
        private bool isDirty;
        /// <summary>
        /// Baseline the setter compares Information against to decide IsDirty; it is replaced after
        /// a successful create and after reading the running container.
        /// </summary>
        private SelraTiaInformation reset_information = new SelraTiaInformation();


        private CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

        public SelraTiaViewModel(IDockerService dockerService,
            ISettingsObserver settingsObserver,
            IInformationObserver informationObserver,
            IDockerParametersViewModel dockerParameters,
            ILogger<SelraTiaViewModel> logger) : base(dockerService, settingsObserver)
        {
            this.informationObserver = informationObserver;
            this.dockerParameters = dockerParameters;
            DockerService.ContainersChanged += ContainersChanged;
            this.logger = logger;

            // The toggle starts from the actual container state; if it turns true, the setter
            // already revalidates.
            EnableSelraTia = IsSelraTiaContainerRunning();
            logger.LogInformation($"{nameof(SelraTiaViewModel)} entered constructor.");
            if (EnableSelraTia)
            {
                logger.LogInformation("SelraTia Toggle Enabled");
                FillContainerInformation();
            }
            else
            {
                logger.LogInformation("SelraTia Toggle NOT Enabled");
            }

            // Called unconditionally so the flags are also set when EnableSelraTia stayed false
            // and its setter reported no change.
            UpdateHasInvalidSettings();
        }
        
        private SelraTiaInformation information = new SelraTiaInformation();
        public SelraTiaInformation Information
        {
            get => information;
            set
            {
                if (information != value)
                {
                    SetValue(ref information, value);
                    // A value differing from the baseline marks unsaved edits, and
                    // ContainersChanged then stops overwriting them; assigning the baseline back
                    // clears the flag.
                    if (reset_information != information)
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

        public bool EnableSelraTia
        {
            get => enableSelraTia;
            set
            {
                if (SetValue(ref enableSelraTia, value))
                {
                    UpdateHasInvalidSettings();
                }
            }
        }

        public InvalidPropertyForSelraTia InvalidProperties
        {
            get => invalidProperties;
            set => SetValue(ref invalidProperties, value);
        }

        public bool IsDirty
        {
            get => isDirty;
            set => SetValue(ref isDirty, value);
        }

        public override void Dispose()
        {
            cancellationTokenSource.Cancel();
            // Unsubscribing stops the Docker service from calling FillContainerInformation on a
            // disposed view model.
            DockerService.ContainersChanged -= ContainersChanged;
            base.Dispose();
        }

        /// <summary>
        /// Tags are split on ':', so "txedge:latest" yields "txedge" and matches, while
        /// "repo/txedge:latest" yields "repo/txedge" and does not.
        /// </summary>
        public string GetSelraTiaImageID(string imageName)
        {
            // This matches on image ID or on a part of a repo tag, so a name or an ID may be
            // passed in. Empty is returned rather than null.
            string imageId = DockerService.ImagesList.Where(i => i.ID == imageName || (i.RepoTags?.Any(t => t != null && t.Split(':').Contains(imageName)) ?? false))?.FirstOrDefault()?.ID;

            if (imageId == null)
            {
                imageId = string.Empty;
            }

            logger.LogInformation("ImageID is " + imageId);
            return imageId;
        }

        public async Task<bool> DeleteSelraTiaImages() 
        {
            var imageID = GetSelraTiaImageID(SelraTiaImageName);

            // The ID may be empty here when no image matched; the result of DeleteImage is
            // returned unchanged.
            bool success = await DockerService.DeleteImage(imageID);
            if (success)
            {
                logger.LogInformation("Image deleted successfully.");
            }
            else
            {
                logger.LogInformation("Image NOT deleted successfully.");
            }

            return success;
        }

        public async Task<bool> CreateSelraTiaContainer()
        {
            logger.LogInformation($"{nameof(SelraTiaViewModel)} entered code to creating container.");

            // An existing container with the same name is removed first so the create below can
            // reuse the name.
            if (IsSelraTiaContainerRunning())
            {
                logger.LogInformation("Container is already running, deleting");
                await DeleteSelraTiaContainers();
            }

            CreateContainerParameters createContainerParameters = new CreateContainerParameters
            {
                HostConfig = new HostConfig
                {
                    NetworkMode = "host",
                    Memory = 2147483648,
                    Binds = new List<string>()
                    {
                        "/var/run/docker.sock:/var/run/docker.sock"
                    },
                    RestartPolicy = new RestartPolicy { Name = RestartPolicyKind.UnlessStopped },
                    Mounts = new List<Mount>
                    {
                        new Mount
                        {
                            // Config persists in the named volume "SelraTia", so it survives when
                            // the container is recreated.
                            Target = SelraTiaConfigDirectory,
                            Source = "SelraTia",
                            Type = "volume"
                        }
                    },
                },
                Env = new()
                {
                    TxCoreAddressEnvString + Information.TxCoreAddress,
                    "EDGE_TYPE=" + dockerParameters.GetSubSystemType(informationObserver)
                },
                Image = SelraTiaImageName
            };
            // The directory and credentials steps only log or proceed on failure; container
            // creation continues regardless.
            if (!dockerParameters.CheckIfDirectoryExists(SelraTiaVolumeDirectory))
            {
                logger.LogInformation("Directory DOES NOT exist.");
                if (dockerParameters.GenerateDirectory(PartnerName))
                {
                    logger.LogInformation("Directory created successfully.");
                }
                else
                {
                    logger.LogInformation("Directory NOT created successfully.");
                }
            }
            else
            {
                logger.LogInformation("Directory ALREADY DOES exist.");
            }

            if (!dockerParameters.CheckIfCredentialsFileExists(SelraTiaCredentialsFile))
            {
                dockerParameters.GenerateCredentialsFile(PartnerName, SelraTiaCredentialsFile);
            }

            // Each returned string is added as a whole environment entry, so lines are expected in
            // NAME=value form.
            List<string> envCredentialsStrings = dockerParameters.GetCredentialsFromFile(SelraTiaCredentialsFile);
            foreach (string envCredential in envCredentialsStrings)
            {
                createContainerParameters.Env.Add(envCredential);
            }
            
            bool success = await DockerService.CreateContainer(SelraTiaContainerName, createContainerParameters);
            if (success)
            {
                logger.LogInformation("Container created successfully.");
                // After a successful create, the returned result is the start result, so false can
                // mean created but not started.
                success = await DockerService.StartContainer(SelraTiaContainerName);
                if (success)
                {
                    logger.LogInformation("Container started successfully.");
                }
                else
                {
                    logger.LogInformation("Container NOT started successfully.");
                }
                // The baseline is updated even when starting failed, because the container now
                // holds these settings.
                reset_information = information;
                IsDirty = false;
            }
            else
            {
                logger.LogInformation("Container NOT created successfully.");
            }

            return success;
        }

        public async Task<bool> DeleteSelraTiaContainers()
        {
            logger.LogInformation("Entered Container Deletion code.");

            bool success = await DockerService.DeleteContainer(SelraTiaContainerName);
            if (success)
            {
                logger.LogInformation("Container deleted successfully.");
            }
            else
            {
                logger.LogInformation("Container NOT deleted successfully.");
            }
            return success;
        }

        /// <summary>
        /// Only the first repo tag of each image is examined, and it matches when the part after
        /// its first ':' equals the image name, as in "foo:txedge". When nothing matches, false is
        /// returned and imageDesc stays null.
        /// </summary>
        public bool GetImageInformation(out ImageDescription imageDesc)
        {
            bool imageUp = false;

            imageDesc = null;

            foreach (ImageDescription imageDescription in DockerService.ImagesList)
            {
                if (imageDescription.RepoTags != null)
                {
                    string[] imageDescriptionTags = imageDescription.RepoTags?.FirstOrDefault()?.Split(':');
                    if (imageDescriptionTags != null && imageDescriptionTags[1] == SelraTiaImageName)
                    {
                        imageDesc = imageDescription;
                        return true;
                    }
                }
            }

            return imageUp;
        }

        public bool IsSelraTiaContainerRunning()
        {
            if (CheckIfContainerIsRunning(SelraTiaContainerName))
            {
                return true;
            }
            return false;
        }

        private void ContainersChanged()
        {
            logger.LogInformation("Container Changed.");
            // While IsDirty is true the user's pending edits are kept instead of being replaced by
            // container values.
            if (!IsDirty)
            {
                FillContainerInformation();
            }
        }

        private void FillContainerInformation()
        {
            try
            {
                ContainerInspect containerInspect = null!;
                // Docker reports container names with a leading '/', so the name is compared as
                // "/selraTiaEdge-connect".
                var matchingID = DockerService.ContainerList.Where(c => c.Names?.FirstOrDefault() == "/" + SelraTiaContainerName)?.FirstOrDefault()?.ID;
                if (matchingID != null && DockerService.ContainerInspectDictionary.TryGetValue(matchingID, out containerInspect))
                {
                    // This sets the field directly, so no change notification or validation runs
                    // for EnableSelraTia here.
                    enableSelraTia = true;
                    logger.LogInformation($"Container found, enabling selratia and filling container information");
                    string? txCoreAddress = containerInspect.Config?.Env?.Where(e => e.StartsWith(TxCoreAddressEnvString)).FirstOrDefault();

                    if (!string.IsNullOrEmpty(txCoreAddress))
                    {
                        information.TxCoreAddress = txCoreAddress.Replace(TxCoreAddressEnvString, string.Empty);
                    }
                    // The baseline is set to the same object before assigning Information, so the
                    // setter sees the filled values as clean and IsDirty is not set.
                    reset_information = information;
                    Information = information;
                    
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed so neither the constructor nor the change
                // event handler throws.
                logger.LogInformation(ex.ToString());
            }
        }

        private void UpdateHasInvalidSettings()
        {
            var invalidProperties = InvalidPropertyForSelraTia.None;
            // The missing address is the only check; null and empty both set the flag, and an
            // enable toggle change alone does not add any flag.
            if (string.IsNullOrEmpty(information.TxCoreAddress))
            {
                invalidProperties |= InvalidPropertyForSelraTia.SelraTia_InvalidMissingAddress;
                logger.LogInformation(nameof(InvalidPropertyForSelraTia.SelraTia_InvalidMissingAddress));
            }

            InvalidProperties = invalidProperties;
        }
    }
}
