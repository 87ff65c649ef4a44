namespace TallaBex
{
  /// <summary>
  /// Pairs a unit snapshot with the kind of progress event that produced it.
  /// </summary>
  public class UnitProgressSnapshot
  {
    #region Internal Instance Constructors
    /// <summary>
    /// Both values are stored as passed, with no null check on the snapshot.
    /// </summary>
    internal UnitProgressSnapshot(UnitSnapshot snapshot, UnitSnapshotProgressType progressType)
    {
      Snapshot = snapshot;
      ProgressType = progressType;
    }
    #endregion

    #region Public Instance Fields
    /// <summary>
    /// The unit snapshot when the state update occurred.
    /// </summary>
    public readonly UnitSnapshot Snapshot;
    /// <summary>
    /// The progress associated with this snapshot event.
    /// </summary>
    public readonly UnitSnapshotProgressType ProgressType;
    #endregion
  }
}
