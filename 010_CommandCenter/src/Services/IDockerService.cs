/*
 * Declares a container-management contract: credential login, image pull and delete, container
 * create, delete and start, and a refresh of the container listing. Every operation except
 * ListContainers reports success as a bool, while images, containers and inspect data are exposed
 * as collections with change events.
 */
using CommandCenter.Data;
using CommandCenter.Resources;
using Microsoft.Extensions.Localization;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CommandCenter.Services
{
    public interface IDockerService
    {
        public event Action ImageChanged;
        public event Action ContainersChanged;
        public event Action<DockerLogin> LoginInformationChanged;
        public event Action DockerDoneLoading;

        public bool IsDockerRunning { get; }
        public bool AreDockerCredentialsValidated { get; }

        public bool IsStatusDoneLoading { get; }

        public DockerLogin Credentials { get; }

        public IList<ImageDescription> ImagesList { get; }
        public IList<ContainerDescription> ContainerList { get; }
        public IDictionary<string, ContainerInspect> ContainerInspectDictionary { get; }


        public Task<bool> Login(DockerLogin loginInformation);

        public Task<bool> Pull(string imageName, string tag);

        public Task<bool> DeleteImage(string imageID);

        public Task<bool> CreateContainer(string containerName, CreateContainerParameters parameters);
        public Task<bool> DeleteContainer(string containerID);

        public Task<bool> StartContainer(string containerID);

        /// <summary>
        /// Returns no data; within this interface, container state is read back only through
        /// ContainerList, ContainerInspectDictionary and ContainersChanged.
        /// </summary>
        public Task ListContainers();
    }
}
