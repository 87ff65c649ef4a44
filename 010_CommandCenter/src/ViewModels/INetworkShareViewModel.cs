using System.Collections.Generic;
using CommandCenter.Data;

namespace CommandCenter.ViewModels
{
    /// <summary>
    /// Describes the view model used to manage (create, read, update, delete) credentials
    /// </summary>
    public interface INetworkShareViewModel : IBaseViewModel
    {
        /// <summary>
        /// Gets the list of network share credentials
        /// </summary>
        /// <value>
        /// The share list.
        /// </value>
        SortedSet<RecorderDestination> NetworkShares { get; }
        /// <summary>
        /// Gets the new share.
        /// </summary>
        /// <value>
        /// The share.
        /// </value>
        RecorderDestination NewShare { get; }

        /// <summary>
        /// Gets or sets the invalid properties.
        /// </summary>
        /// <value>The invalid properties.</value>
        InvalidPropertyForNetworkShare InvalidProperties { get; set; }

        /// <summary>
        /// Adds NewShare to NetworkShares. NetworkShares is a SortedSet, so a share that compares
        /// equal to an existing one is not added again.
        /// </summary>
        void AddNewNetworkShare();
        /// <summary>
        /// This function delete a collection of shares in the NetworkShares list.
        /// </summary>
        /// <param name="shares">The shares parameters represents
        /// the list of shares to be deleted.</param>
        void DeleteNetworkShare(IEnumerable<RecorderDestination> shares);

        /// <summary>
        /// Updates the has invalid settings property value
        /// </summary>
        void UpdateHasInvalidSettings();

        /// <summary>
        /// Reset the network shares list to empty at each change of page
        /// </summary>
        void ResetNeworkSharesList();

    }
}
