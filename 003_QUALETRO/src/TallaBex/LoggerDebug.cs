/*
 * Writes log lines to System.Diagnostics.Debug for one declaring type. Each public method first
 * compares the process-wide LoggerManager.LogLevel with its own severity and returns early when
 * the setting is lower. It then joins a prefix, the type name, the call site and the message with
 * LoggerManager.Separator and hands the text to a private Log or LogFormat helper. Level and
 * separator are read on every call, so changing them in LoggerManager affects loggers that already
 * exist.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace TallaBex
{
  // Provides a logger implementation that targets the debug stream.
  internal sealed class LoggerDebug : LoggerBase
  {
    // Constants
    private const string DebugPrefix = "DEBUG";
    private const string InfoPrefix = "INFO";
    private const string WarnPrefix = "WARN";
    private const string ErrorPrefix = "ERROR";
    private const string FatalPrefix = "FATAL";

    /// <summary>
    /// Set once in the constructor; it follows the prefix in every non-format line and in the Debug
    /// and Info format lines.
    /// </summary>
    private string declaringTypeName;

    #region Instance Constructors
    public LoggerDebug(string declaringTypeName)
    {
      this.declaringTypeName = declaringTypeName;
    }
    #endregion

    #region ILogger Implementation
    public override void Debug(object message, [CallerMemberName] string callSite = "")
    {
      // Skips the message unless LogLevel compares at or above LogLevel.Debug; every public method
      // opens with this gate, using its own severity.
      if (LoggerManager.LogLevel < LogLevel.Debug)
        return;

      // With the default separator, message "started" from member Open of type A.B gives "DEBUG |
      // A.B | Open | started"; a null message leaves the text empty after the last separator.
      this.Log(DebugPrefix + LoggerManager.Separator + declaringTypeName + LoggerManager.Separator + callSite + LoggerManager.Separator + message?.ToString());
    }

    public override void Debug(object message, Exception ex, [CallerMemberName] string callSite = "")
    {
      if (LoggerManager.LogLevel < LogLevel.Debug)
        return;

      // The exception goes to Log separately, so that only its Message is appended on a new line.
      this.Log(DebugPrefix + LoggerManager.Separator + declaringTypeName + LoggerManager.Separator + callSite + LoggerManager.Separator + message?.ToString(), (ex as Exception));
    }

    public override void DebugFormat(string format, params object[] args)
    {
      if (LoggerManager.LogLevel < LogLevel.Debug)
        return;

      // Format lines carry no call site; the caller's format string is appended after the prefix
      // and type name, so its placeholders such as {0} still reach string.Format.
      this.LogFormat(DebugPrefix + LoggerManager.Separator + declaringTypeName + LoggerManager.Separator + format, args);
    }

    public override void Info(object message, [CallerMemberName] string callSite = "")
    {
      if (LoggerManager.LogLevel < LogLevel.Info)
        return;

      this.Log(InfoPrefix + LoggerManager.Separator + declaringTypeName + LoggerManager.Separator + callSite + LoggerManager.Separator + message?.ToString());
    }

    public override void Info(object message, Exception ex, [CallerMemberName] string callSite = "")
    {
      if (LoggerManager.LogLevel < LogLevel.Info)
        return;

      this.Log(InfoPrefix + LoggerManager.Separator + declaringTypeName + LoggerManager.Separator + callSite + LoggerManager.Separator + message?.ToString(), (ex as Exception));
    }

    public override void InfoFormat(string format, params object[] args)
    {
      if (LoggerManager.LogLevel < LogLevel.Info)
        return;

      this.LogFormat(InfoPrefix + LoggerManager.Separator + declaringTypeName + LoggerManager.Separator + format, args);
    }

    public override void Warn(object message, [CallerMemberName] string callSite = "")
    {
      if (LoggerManager.LogLevel < LogLevel.Warning)
        return;

      Log(WarnPrefix + LoggerManager.Separator + declaringTypeName + LoggerManager.Separator + callSite + LoggerManager.Separator + message?.ToString());
    }

    public override void Warn(object message, Exception ex, [CallerMemberName] string callSite = "")
    {
      if (LoggerManager.LogLevel < LogLevel.Warning)
        return;

      Log(WarnPrefix + LoggerManager.Separator + declaringTypeName + LoggerManager.Separator + callSite + LoggerManager.Separator + message?.ToString(), (ex as Exception));
    }

    public override void WarnFormat(string format, params object[] args)
    {
      if (LoggerManager.LogLevel < LogLevel.Warning)
        return;

      // The Warn, Error and Fatal format variants leave out the type name, so their lines hold
      // only the prefix and the formatted text.
      LogFormat(WarnPrefix + LoggerManager.Separator + format, args);
    }

    public override void Error(object message, [CallerMemberName] string callSite = "")
    {
      if (LoggerManager.LogLevel < LogLevel.Error)
        return;

      Log(ErrorPrefix + LoggerManager.Separator + declaringTypeName + LoggerManager.Separator + callSite + LoggerManager.Separator + message?.ToString());
    }

    public override void Error(object message, Exception ex, [CallerMemberName] string callSite = "")
    {
      if (LoggerManager.LogLevel < LogLevel.Error)
        return;

      Log(ErrorPrefix + LoggerManager.Separator + declaringTypeName + LoggerManager.Separator + callSite + LoggerManager.Separator + message?.ToString(), (ex as Exception));
    }

    public override void ErrorFormat(string format, params object[] args)
    {
      if (LoggerManager.LogLevel < LogLevel.Error)
        return;

      LogFormat(ErrorPrefix + LoggerManager.Separator + format, args);
    }

    public override void Fatal(string message, [CallerMemberName] string callSite = "")
    {
      if (LoggerManager.LogLevel < LogLevel.Fatal)
        return;

      // Fatal's message is already a string and is concatenated directly; a null one also becomes
      // empty text.
      Log(FatalPrefix + LoggerManager.Separator + declaringTypeName + LoggerManager.Separator + callSite + LoggerManager.Separator + message);
    }

    public override void Fatal(string message, Exception ex, [CallerMemberName] string callSite = "")
    {
      if (LoggerManager.LogLevel < LogLevel.Fatal)
        return;

      Log(FatalPrefix + LoggerManager.Separator + declaringTypeName + LoggerManager.Separator + callSite + LoggerManager.Separator + message, (ex as Exception));
    }

    public override void FatalFormat(string format, params object[] args)
    {
      if (LoggerManager.LogLevel < LogLevel.Fatal)
        return;

      LogFormat(FatalPrefix + LoggerManager.Separator + format, args);
    }
    #endregion

    #region Methods
    private void Log(object message)
    {
      // A null message becomes an empty line instead of failing on ToString.
      string s = (message == null) ? string.Empty : message.ToString()! ;
      System.Diagnostics.Debug.WriteLine(s);
    }

    private void Log(object message, Exception ex)
    {
      string s = (message == null) ? string.Empty : message.ToString()!;

      if (ex != null)
      {
        // Only the exception's Message is written; its stack trace and inner exceptions are not.
        s = s + Environment.NewLine + " exception: " + ex.Message;
      }
      System.Diagnostics.Debug.WriteLine(s);
    }

    private void LogFormat(string format, params object[] args)
    {
      // string.Format throws FormatException when placeholders don't match args, for example "{1}"
      // with a single argument.
      System.Diagnostics.Debug.WriteLine(string.Format(format, args));
    }
    #endregion
  }
}
