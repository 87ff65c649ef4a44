using System;
using System.Runtime.CompilerServices;

namespace TallaBex
{
  /// <summary>
  /// Logging interface of the library. The callSite parameters take the calling member's name
  /// unless a caller passes one.
  /// </summary>
  public interface ILogger
  {
    void Debug(object message, [CallerMemberName] string callSite = "");
    void Debug(object message, Exception ex, [CallerMemberName] string callSite = "");
    void DebugFormat(string format, params object[] args);

    void Info(object message, [CallerMemberName] string callSite = "");
    void Info(object message, Exception ex, [CallerMemberName] string callSite = "");
    void InfoFormat(string format, params object[] args);

    void Warn(object message, [CallerMemberName] string callSite = "");
    void Warn(object message, Exception ex, [CallerMemberName] string callSite = "");
    void WarnFormat(string format, params object[] args);

    void Error(object message, [CallerMemberName] string callSite = "");
    void Error(object message, Exception ex, [CallerMemberName] string callSite = "");
    void ErrorFormat(string format, params object[] args);

    void Fatal(string message, [CallerMemberName] string callSite = "");
    void Fatal(string message, Exception ex, [CallerMemberName] string callSite = "");
    void FatalFormat(string format, params object[] args);

    /// <summary>
    /// True when Debug messages are written, so callers can skip building them otherwise.
    /// </summary>
    bool IsDebugEnabled { get; }

    /// <summary>
    /// The text placed between the fields of a log line.
    /// </summary>
    string Separator { get; }

    string GetCallSite([CallerMemberName] string callSite = "");
  }
}
