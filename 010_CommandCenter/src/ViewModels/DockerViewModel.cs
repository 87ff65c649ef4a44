/*
 * Exposes the Docker state held by the docker service to a view. Running status, credential
 * validation, loading status and the image list are read through to the service on each access. A
 * local copy of the login credentials is kept current through the service's
 * LoginInformationChanged event. Login and Pull forward to the service and return its boolean
 * result, and Dispose detaches the event handler before calling the base Dispose.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CommandCenter.Data;
using CommandCenter.Services;

namespace CommandCenter.ViewModels
{
    public class DockerViewModel : BaseViewModel, IDockerViewModel
    {
        private DockerLogin dockerCredentials = new DockerLogin();

        public DockerViewModel(IDockerService dockerService, ISettingsObserver settingsObserver)
            : base(settingsObserver)
        {
            DockerService = dockerService;
            // Starts from the service's current credentials, replacing the empty instance from the
            // field initializer; later updates arrive through the event handler.
            this.dockerCredentials = DockerService.Credentials;
            DockerService.LoginInformationChanged += LoginInformationChanged;
        }

        public bool IsDockerRunning => DockerService.IsDockerRunning;

        public bool AreCredentialsValidated => DockerService.AreDockerCredentialsValidated;

        /// <summary>
        /// Setting this only replaces the local copy. The next Login sends it, and the next
        /// LoginInformationChanged event overwrites it.
        /// </summary>
        public DockerLogin DockerCredentials { get => dockerCredentials; set => dockerCredentials = value; }

        public bool IsStatusDoneLoading => DockerService.IsStatusDoneLoading;

        public IList<ImageDescription> ImagesList => DockerService.ImagesList;

        protected IDockerService DockerService { get; }

        public async Task<bool> Login()
        {
            var result = await DockerService.Login(this.dockerCredentials);
            if (result)
            {
                return true;
            }

            return false;
        }

        public async Task<bool> Pull(string imageName, string tag)
        {
            var result = await DockerService.Pull(imageName, tag);
            if (result)
            {
                return true;
            }

            return false;
        }

        public override void Dispose()
        {
            DockerService.LoginInformationChanged -= LoginInformationChanged;
            base.Dispose();
        }

        /// <summary>
        /// Docker reports container names with a leading slash, so the first name of each listed
        /// container is compared with the given name prefixed by one. A container whose Names is
        /// null never matches.
        /// </summary>
        protected bool CheckIfContainerIsRunning(string containerName)
        {
            foreach (var containerItem in DockerService.ContainerList)
            {
                if (containerItem.Names?.FirstOrDefault() == "/" + containerName)
                {
                    return true;
                }
            }

            return false;
        }

        private void LoginInformationChanged(DockerLogin credentials)
        {
            // Replaces the local credentials with the ones the service published and raises a
            // change notification.
            this.dockerCredentials = credentials;
            OnPropertyChanged(nameof(LoginInformationChanged));
        }
    }
}
