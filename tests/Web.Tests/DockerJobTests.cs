using CommandCenter.Services;
using CommandCenter.ViewModels;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Web.Tests
{
    /// <summary>
    /// The Docker pages: the partner containers are made from their images on the unit's Docker
    /// engine (here its stand-in), started, and removed.
    /// </summary>
    [Collection(nameof(WebUnit))]
    public class DockerJobTests
    {
        private readonly WebUnit unit;

        public DockerJobTests(WebUnit unit)
        {
            this.unit = unit;
        }

        /// <summary>The engine's containers as the service lists them: is this one running?</summary>
        private static bool Runs(IDockerService docker, string name)
        {
            docker.ListContainers().Wait();
            return docker.ContainerList.Any(container => container.Names?.FirstOrDefault() == "/" + name && container.State == "running");
        }

        [Fact]
        public void DockerTheNetinsightConnectorRunsFromItsPulledImagesAndStops()
        {
            using var circuit = unit.SignIn();
            var docker = circuit.ServiceProvider.GetRequiredService<IDockerService>();
            Assert.True(WebUnit.Eventually(() => docker.IsStatusDoneLoading), "the engine was not found");
            var netinsight = circuit.ServiceProvider.GetRequiredService<INetinsightViewModel>();

            Assert.True(netinsight.PullNetinsightImages("3.1").Result);
            Assert.True(WebUnit.Eventually(() => netinsight.GetNetinsightImageID("netiedge/edge-control", "3.1") != string.Empty));
            Assert.True(netinsight.CreateNetinsightContainer("3.1").Result);
            Assert.True(WebUnit.Eventually(() => Runs(docker, "edge-connect")));

            Assert.True(netinsight.DeleteNetinsightContainers().Result);
            Assert.True(WebUnit.Eventually(() => !Runs(docker, "edge-connect")));
        }

        [Fact]
        public void TechexDockerTheTxEdgeContainerRunsFromItsImageAndIsRemoved()
        {
            using var circuit = unit.SignIn();
            var docker = circuit.ServiceProvider.GetRequiredService<IDockerService>();
            Assert.True(WebUnit.Eventually(() => docker.IsStatusDoneLoading), "the engine was not found");
            var selraTia = circuit.ServiceProvider.GetRequiredService<ISelraTiaViewModel>();

            Assert.True(selraTia.Pull("txedge", "latest").Result);
            Assert.True(selraTia.CreateSelraTiaContainer().Result);
            Assert.True(WebUnit.Eventually(() => Runs(docker, "selraTiaEdge-connect")));
            Assert.True(File.Exists(Path.Combine(unit.Root, "rw/config/selratia_creds")));

            Assert.True(selraTia.DeleteSelraTiaContainers().Result);
            Assert.True(WebUnit.Eventually(() => !Runs(docker, "selraTiaEdge-connect")));
        }

        [Fact]
        public void TechexDockerTheTxEdgeImageIsRemovedOnDelete()
        {
            using var circuit = unit.SignIn();
            var docker = circuit.ServiceProvider.GetRequiredService<IDockerService>();
            Assert.True(WebUnit.Eventually(() => docker.IsStatusDoneLoading), "the engine was not found");
            var selraTia = circuit.ServiceProvider.GetRequiredService<ISelraTiaViewModel>();

            Assert.True(selraTia.Pull("txedge", "latest").Result);
            Assert.True(WebUnit.Eventually(() => docker.ImagesList.Any(image => image.RepoTags?.Contains("txedge:latest") == true)));
            Assert.True(selraTia.DeleteSelraTiaImages().Result);
            Assert.True(WebUnit.Eventually(() => !docker.ImagesList.Any(image => image.RepoTags?.Contains("txedge:latest") == true)));
        }
    }
}
