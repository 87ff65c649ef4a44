using CommandCenter.Data;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CommandCenter.ViewModels
{
    /// <summary>
    /// Describes a base class that deals with any required process related to docker images and containers.
    /// </summary>
    public interface IDockerViewModel : IBaseViewModel
    {
        /// <summary>
        /// Gets whether or not docker is running.
        /// </summary>
        /// <value>
        ///   <c>true</c> if is docker running; otherwise, <c>false</c>.
        /// </value>
        bool IsDockerRunning { get; }

        /// <summary>
        /// Gets whether or not we have validated credentials
        /// </summary>
        /// <value><c>true</c> if [are credentials validated]; otherwise, <c>false</c>.</value>
        bool AreCredentialsValidated { get; }

        /// <summary>
        /// Gets if Netinsight statu has completed loading
        /// </summary>
        /// <value><c>true</c> if [is status done loading]; otherwise, <c>false</c>.</value>
        bool IsStatusDoneLoading { get; }

        /// <summary>
        /// Gets or sets the credentials.
        /// </summary>
        /// <value>
        /// The credentials.
        /// </value>
        DockerLogin DockerCredentials { get; set; }

        /// <summary>
        /// Gets the available images.
        /// </summary>
        /// <value>
        /// The images list.
        /// </value>
        IList<ImageDescription> ImagesList { get; }

        /// <summary>
        /// Login to docker
        /// </summary>
        /// <returns>
        /// True if docker logged in
        /// </returns>
        Task<bool> Login();

        /// <summary>
        /// Pull an image from docker
        /// </summary>
        /// <param name="imageName">Name of the image.</param>
        /// <param name="tag">The tag.</param>
        /// <returns>True if docker pulled the image</returns>
        Task<bool> Pull(string imageName, string tag);
    }
}
