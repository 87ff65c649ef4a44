namespace TallaBex
{
  /// <summary>
  /// Why a <see cref="UnitProgressSnapshot"/> was reported.
  /// </summary>
  public enum UnitSnapshotProgressType
  {
    /// <summary>A unit was found, or it came back on or left the network.</summary>
    Presence,
    /// <summary>A new context came from the unit, or the way it answers changed.</summary>
    ResponsivenessAndContext,
    /// <summary>The snapshot of a known unit, handed to a newly registered progress.</summary>
    SnapshotDelivered,
    /// <summary>The user accounts of the unit changed.</summary>
    Users,
    UsersAvailable,
    UserEditionnRemoved,
    /// <summary>A scan of the monitored addresses finished and found the unit: its snapshot is refreshed, as with a new context.</summary>
    RefreshComplete = ResponsivenessAndContext,
    /// <summary>The user accounts of the unit changed.</summary>
    UserEditionnUpdated = Users
  }
}
