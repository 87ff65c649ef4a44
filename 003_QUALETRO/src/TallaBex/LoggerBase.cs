/*
 * Abstract base for the loggers, where each severity has a plain, an exception-taking and a format
 * overload left to subclasses. The separator and the debug check read LoggerManager's shared
 * static settings, so a change there reaches every logger at once. The CallerMemberName parameters
 * let C# fill in the calling member's name whenever a caller omits that argument.
 */
using System.Runtime.CompilerServices;

namespace TallaBex
{
  public abstract class LoggerBase : ILogger
  {
    #region ILogger Implementation
    public abstract void Debug(object message, [CallerMemberName] string callSite = "");

    public abstract void Debug(object message, System.Exception ex, [CallerMemberName] string callSite = "");

    public abstract void DebugFormat(string format, params object[] args);

    public abstract void Info(object message, [CallerMemberName] string callSite = "");

    public abstract void Info(object message, System.Exception ex, [CallerMemberName] string callSite = "");
    
    public abstract void InfoFormat(string format, params object[] args);

    public abstract void Warn(object message, [CallerMemberName] string callSite = "");

    public abstract void Warn(object message, System.Exception ex, [CallerMemberName] string callSite = "");

    public abstract void WarnFormat(string format, params object[] args);

    public abstract void Error(object message, [CallerMemberName] string callSite = "");

    public abstract void Error(object message, System.Exception ex, [CallerMemberName] string callSite = "");

    public abstract void ErrorFormat(string format, params object[] args);

    /// <summary>
    /// Fatal takes a string message, while the other severities accept any object.
    /// </summary>
    public abstract void Fatal(string message, [CallerMemberName] string callSite = "");

    public abstract void Fatal(string message, System.Exception ex, [CallerMemberName] string callSite = "");

    public abstract void FatalFormat(string format, params object[] args);

    public string Separator
    {
      get => LoggerManager.Separator;
    }

    /// <summary>
    /// Follows the process-wide LoggerManager.LogLevel, as the Debug methods do.
    /// </summary>
    public bool IsDebugEnabled
    {
      get => LoggerManager.LogLevel >= LogLevel.Debug;
    }

    /// <summary>
    /// Returns the name of whichever member calls it, because the attribute supplies it when no
    /// argument is given; for example, called from a method named Connect it returns "Connect".
    /// </summary>
    public string GetCallSite([CallerMemberName] string callSite = "")
    {
      return callSite;
    }

    #endregion

  }
}
