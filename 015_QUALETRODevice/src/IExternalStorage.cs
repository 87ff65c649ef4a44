using System.Collections.Generic;
using QUALETRO.Types;
using Utilities.Device;

namespace QUALETRO.Device
{
    /// <summary>
    /// Interface that provides external storage
    /// </summary>
    internal interface IExternalStorage
    {
        /// <summary>
        /// Builds the storage usage.
        /// </summary>
        List<StorageUsage> BuildStorageUsage();

        /// <summary>
        /// Ejects the specified id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>Result.</returns>
        Result Eject(string id);

        /// <summary>
        /// Determines if the devpath is mounted
        /// </summary>
        /// <param name="devpath"></param>
        /// <returns></returns>
        bool IsMounted(string devpath);

        /// <summary>
        /// Gets the local path from id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>System.String.</returns>
        public string GetLocalPathFromId(string id);

        /// <summary>
        /// Gets the external storage information cache.
        /// </summary>
        /// <returns>List&lt;QUALETRO.Types.StorageInformation&gt;.</returns>
        List<StorageInformation> GetStorageInfoCache();

        /// <summary>
        /// Refreshes the information about the external storage
        /// </summary>
        void Refresh();
    }
}
