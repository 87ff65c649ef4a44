using System.Text.Json.Serialization;

namespace QUALETRO.Device.Updater.ServiceInterface;

/// <summary>
/// Represents the current state of the device from an available updates perspective,
/// and and up-to-date perspective
/// </summary>
public enum ProviderUpdateStatus
{
    /// <summary>
    /// The type of update necessary for this device is not currently supported.
    /// The provider will not be able to update this device
    /// </summary>
    UnSupported,

    /// <summary>
    /// The requesting Admin has insufficient rights
    /// </summary>
    NotAdmin,

    /// <summary>
    /// The provider should be available, but there is a communication issue
    /// </summary>
    ProviderOffline,

    /// <summary>
    /// The requesting Admin credentials do not work with the connected provider
    /// </summary>
    InvalidGroup,

    /// <summary>
    /// The device is up to date
    /// </summary>
    UpToDate,

    /// <summary>
    /// The device has a new version of <see cref="UpdateType"/> that should be applied
    /// </summary>
    UpdateRequired,

    /// <summary>
    /// Requesting update status on a non-existent ID. Nothing was found.
    /// </summary>
    InvalidID,

    /// <summary>
    /// The artifact is currently being downloaded
    /// </summary>
    Downloading,

    /// <summary>
    /// The downloaded artifact is being checked for valid signing
    /// </summary>
    Validating,

    /// <summary>
    /// The downloaded artifact was rejected for any number of reasons
    /// </summary>
    Rejected,

    /// <summary>
    /// The artifact is currently being applied on the target device
    /// </summary>
    Installing,

    /// <summary>
    /// The artifact installation failed for some unknown reason
    /// </summary>
    InstallFailed,

    /// <summary>
    /// The device has been successfully updated
    /// </summary>
    Success,

    /// <summary>
    /// The artifact is not available at the location where it was supposed to be (fixable online).
    /// </summary>
    Unavailable,

    /// <summary>
    /// The installation was aborted by the requector of this update. Partial installation may have occurred.
    /// </summary>
    Aborted  // Possibly re-download and retry or wait for sneaker net, but not re-run. The content already there is suspect.

}
