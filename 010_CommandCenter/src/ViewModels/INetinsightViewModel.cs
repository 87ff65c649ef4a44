using CommandCenter.Data;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CommandCenter.ViewModels
{
    /// <summary>
    /// Describes a view-model that deals with any required process related to docker images and containers.
    /// </summary>
    public interface INetinsightViewModel : IDockerViewModel, IBaseViewModel
    {
        /// <summary>
        /// Get the list of available tags
        /// </summary>
        IList<string> NetinsightAvailableTags { get; }

        /// <summary>
        /// Gets/Sets netinsight properties
        /// </summary>
        NetinsightInformation Information { get; set; }

        /// <summary>
        /// Gets/Sets whether or not Netinsight is enabled
        /// </summary>
        bool EnableNetinsight { get; set; }

        /// <summary>
        /// Get/Sets the invalid properties.
        /// </summary>
        InvalidPropertyForNetinsight InvalidProperties { get; set; }

        /// <summary>
        /// Gets whether or not Netinsight settings are dirty
        /// </summary>
        /// <value><c>true</c> if is dirty; otherwise, <c>false</c>.</value>
        bool IsDirty { get; }
        /// <summary>
        /// Deletes docker images based on the tag
        /// </summary>
        /// <param name="tag">The tag.</param>
        Task<bool> DeleteNetinsightImages(string tag);
        /// <summary>
        /// Gets the netinsight image identifier based on name and tag
        /// </summary>
        /// <param name="imageName">Name of the image.</param>
        /// <param name="tag">The tag.</param>
        string GetNetinsightImageID(string imageName, string tag);
        /// <summary>
        /// Pulls netinsight images based on the tag
        /// </summary>
        /// <param name="tag">The tag.</param>
        Task<bool> PullNetinsightImages(string tag);
        /// <summary>
        /// Creates the netinsight container based on the tag
        /// </summary>
        /// <param name="tag">The tag.</param>
        Task<bool> CreateNetinsightContainer(string tag);
        /// <summary>
        /// Deletes the netinsight containers.
        /// </summary>
        Task<bool> DeleteNetinsightContainers();
        /// <summary>
        /// Gets the netinsight tags' image descriptions and status it exist or not.
        /// </summary>
        /// <param name="tag">The tag.</param>
        /// <param name="imageDesc">The image desc.</param>
        /// <param name="status">The status.</param>
        bool GetNetinsightTagInformation(string tag, out ImageDescription imageDesc, out string status);
        /// <summary>
        /// Determines whether [is netinsight container running].
        /// </summary>
        bool IsNetinsightContainerRunning();
    }
}
