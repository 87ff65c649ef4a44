using System;

namespace TallaBex
{
  /// <summary>
  /// What a unit can do, as a mask.
  /// </summary>
  [Flags]
  public enum UnitCapabilities
  {
    Unknown = 0,
    Encoder1Stream = 1,
    Decoder1Stream = 2
  }
}
