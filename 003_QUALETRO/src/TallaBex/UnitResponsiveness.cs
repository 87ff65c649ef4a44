namespace TallaBex
{
  /// <summary>
  /// How a unit answered its last context request.
  /// </summary>
  public enum UnitResponsiveness
  {
    Unknown,
    Responsive,
    SlowToRespond,
    InError
  }
}
