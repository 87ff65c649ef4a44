namespace TallaBex
{
  /// <summary>
  /// Levels from the least to the most verbose: a logger writes a message when LoggerManager.LogLevel
  /// is at least the message's level.
  /// </summary>
  public enum LogLevel
  {
    Fatal,
    Error,
    Warning,
    Info,
    Debug
  }
}
