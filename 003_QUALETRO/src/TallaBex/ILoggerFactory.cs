using System;

namespace TallaBex
{
  /// <summary>
  /// Creates the loggers that LoggerManager hands out, one per declaring type or name.
  /// </summary>
  public interface ILoggerFactory
  {
    ILogger GetLogger(Type declaringType);

    ILogger GetLogger(string declaringTypeName);
  }
}
