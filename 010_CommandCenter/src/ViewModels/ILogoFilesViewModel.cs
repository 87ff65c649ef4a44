using System.Collections.Generic;
using CommandCenter.Data;

namespace CommandCenter.ViewModels
{
    /// <summary>
    /// Describes the view model used to manage (create, read, update, delete) logo files
    /// </summary>
    public interface ILogoFilesViewModel : IBaseViewModel
    {
        /// <summary>
        /// Gets the list of logo files
        /// </summary>
        /// <value>
        /// The logo list.
        /// </value>
        SortedSet<LogoFile> LogoList { get; }
        /// <summary>
        /// Gets the new logo file.
        /// </summary>
        /// <value>
        /// The logo file.
        /// </value>
        LogoFile NewLogoFile { get; }

        /// <summary>
        /// Gets or sets the invalid properties.
        /// </summary>
        /// <value>The invalid properties.</value>
        InvalidPropertyForLogoFile InvalidProperties { get; set; }

        /// <summary>
        /// Adds NewLogoFile to LogoList. LogoList is a SortedSet, so an entry that compares equal
        /// to an existing one is not added again.
        /// </summary>
        void AddNewLogoFile();
        /// <summary>
        /// This function delete a collection of logos in the LogoList.
        /// </summary>
        /// <param name="logoNames">The logoNames parameters represents
        /// the list of logos to be deleted.</param>
        void DeleteLogoFile(IEnumerable<LogoFile> logoNames);

        /// <summary>
        /// Updates the has invalid settings property value
        /// </summary>
        void UpdateHasInvalidSettings();

        /// <summary>
        /// Reset the logo files list to empty at each change of page
        /// </summary>
        void ResetLogoFilesList();

    }
}
