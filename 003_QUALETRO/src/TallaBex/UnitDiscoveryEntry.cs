using System;

namespace TallaBex
{
  /// <summary>
  /// Immutable description of one unit found during discovery: its type URN, its uuid and the
  /// address it was reached at.
  /// </summary>
  public class UnitDiscoveryEntry
  {
    #region Instance Constructors
    /// <summary>
    /// Creates a new <see cref="UnitDiscoveryEntry"/>.
    /// </summary>
    public UnitDiscoveryEntry(string unitTypeUrn, string uuid, Uri uri)
    {
      // No argument is checked, so any of these fields may be null.
      UnitTypeUrn = unitTypeUrn;
      Uuid = uuid;
      Uri = uri;
    }

    internal UnitDiscoveryEntry(Internal.UnitDiscoveryResult result)
      : this(result.UnitTypeUrn, result.Uuid, result.Uri)
    {
    }
    #endregion

    #region Public Instance Fields
    /// <summary>
    /// The unit type URN.
    /// </summary>
    public readonly string UnitTypeUrn;
    /// <summary>
    /// The unit uuid.
    /// </summary>
    public readonly string Uuid;
    /// <summary>
    /// The unit uri.
    /// </summary>
    public readonly Uri Uri;
    #endregion
  }
}
