using System;

namespace TallaBex
{
  /// <summary>
  /// Immutable view of a unit's state at one moment. Instances are created only inside this
  /// library.
  /// </summary>
  public class UnitSnapshot
  {
    #region Internal Instance Constructors
    /// <summary>
    /// Values are stored exactly as passed. Context and DefaultSettings are untyped and may be
    /// null.
    /// </summary>
    internal UnitSnapshot(string urn, string uuid, bool isPresent, Uri uri, int subsystemID, UnitResponsiveness responsiveness, UserPrivileges privileges, UnitCapabilities capabilities, object context, object defaultSettings, string physicalAddress, string lastKnownFriendlyName)
    {
      Urn = urn;
      Uuid = uuid;
      IsPresent = isPresent;
      Uri = uri;
      SubSystemID = subsystemID;
      Responsiveness = responsiveness;
      UserPrivileges = privileges;
      Capabilities = capabilities;
      Context = context;
      DefaultSettings = defaultSettings;
      PhysicalAddress = physicalAddress;
      LastKnownFriendlyName = lastKnownFriendlyName;
    }
    #endregion

    #region Public Instance Fields
    /// <summary>
    /// The unit urn.
    /// </summary>
    public readonly string Urn;
    /// <summary>
    /// The unit uuid.
    /// </summary>
    public readonly string Uuid;
    /// <summary>
    /// The unit presence state.
    /// </summary>
    public readonly bool IsPresent;
    /// <summary>
    /// The unit uri.
    /// </summary>
    public readonly Uri Uri;
    /// <summary>
    /// The unit subsystemID.
    /// </summary>
    public readonly int SubSystemID;
    /// <summary>
    /// The unit responsiveness
    /// </summary>
    public readonly UnitResponsiveness Responsiveness;
    /// <summary>
    /// The unit access levels mask.
    /// </summary>
    public readonly UserPrivileges UserPrivileges;
    /// <summary>
    /// The unit features mask.
    /// </summary>
    public readonly UnitCapabilities Capabilities;
    /// <summary>
    /// Additional external context.
    /// </summary>
    public readonly object Context;
    /// <summary>
    /// Default setttings.
    /// </summary>
    public readonly object DefaultSettings;
    /// <summary>
    /// The physical address of the network interface used by the unit.
    /// </summary>
    public readonly string PhysicalAddress;
    /// <summary>
    /// The last known friendly name of the unit.
    /// </summary>
    public readonly string LastKnownFriendlyName;
    #endregion
  }
}
