/*
 * Holds the process-wide logging settings that every logger reads on each call: the level, which
 * defaults to Error, and the separator, which defaults to " | ". Both defaults are set in the
 * static constructor. GetLogger passes the request to the current factory, which falls back to a
 * debug-stream factory on first use.
 */
using System;

namespace TallaBex
{
  // Provides a logging interface via which log data may be associated with 
  // commands/negotiations/subsystems/(etc).
  public static class LoggerManager
  {
    #region Options
    #region LoggerFactory
    private static ILoggerFactory factory = null!;
    private static object factorySyncLock = new object();
    public static ILoggerFactory LoggerFactory
    {
      get
      {
        // Double-checked locking, so concurrent first reads create only one default factory;
        // assigning null through the setter makes the next read create a new one.
        if (factory == null)
        {
          lock (factorySyncLock)
          {
            if (factory == null)
            {
              factory = new LoggerFactoryDebug();
            }
          }
        }
        return factory;
      }
      set
      {
        lock (factorySyncLock)
        {
          factory = value;
        }
      }
    }
    #endregion

    #region Separator
    public static string Separator { get; set; }
    #endregion

    #region LogLevel
    public static LogLevel LogLevel { get; set; } 
    #endregion
    #endregion

    #region Constructors
    static LoggerManager()
    {
      LogLevel = LogLevel.Error;
      Separator = " | ";
    }
    #endregion

    #region Methods
    public static ILogger GetLogger(Type declaringType)
    {
      return LoggerFactory.GetLogger(declaringType);
    }

    public static ILogger GetLogger(string declaringTypeName)
    {
      return LoggerFactory.GetLogger(declaringTypeName);
    }
    #endregion
  }
}
