using System;

namespace TallaBex
{
  // Provides a logger factory that creates loggers that target the debug stream.
  public sealed class LoggerFactoryDebug : ILoggerFactory
  {
    /// <summary>
    /// Names the logger after the type's full name, so the type must not be null.
    /// </summary>
    public ILogger GetLogger(Type declaringType)
    {
      return new LoggerDebug(declaringType.FullName!);
    }

    public ILogger GetLogger(string declaringTypeName)
    {
      return new LoggerDebug(declaringTypeName);
    }
  }
}
