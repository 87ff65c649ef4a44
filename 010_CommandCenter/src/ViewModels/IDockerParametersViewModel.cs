using System.Collections.Generic;
using CommandCenter.Services;

namespace CommandCenter.ViewModels
{
    /// <summary>
    /// Describes the helper that prepares the parameters needed by docker containers.
    /// </summary>
    public interface IDockerParametersViewModel
    {
        /// <summary>
        /// Checks whether the credentials file exists.
        /// </summary>
        /// <param name="file">The credentials file.</param>
        bool CheckIfCredentialsFileExists(string file);

        /// <summary>
        /// Checks whether the directory exists.
        /// </summary>
        /// <param name="directoryPath">The directory path.</param>
        bool CheckIfDirectoryExists(string directoryPath);

        /// <summary>
        /// Generates the directory for the partner.
        /// </summary>
        /// <param name="partnerName">Name of the partner.</param>
        bool GenerateDirectory(string partnerName);

        /// <summary>
        /// Reads the credentials from the file.
        /// </summary>
        /// <param name="file">The credentials file.</param>
        List<string> GetCredentialsFromFile(string file);

        /// <summary>
        /// Generates the credentials file for the partner.
        /// </summary>
        /// <param name="partnerName">Name of the partner.</param>
        /// <param name="file">The credentials file.</param>
        void GenerateCredentialsFile(string partnerName, string file);

        /// <summary>
        /// Generates a password.
        /// </summary>
        string GeneratePassword();

        /// <summary>
        /// Gets the sub system type.
        /// </summary>
        /// <param name="informationObserver">The information observer.</param>
        string GetSubSystemType(IInformationObserver informationObserver);
    }
}
