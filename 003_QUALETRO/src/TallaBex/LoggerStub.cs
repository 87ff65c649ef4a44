/*
 * A logger that discards everything: every override has an empty body, so no severity writes
 * output whatever LoggerManager.LogLevel is. It still inherits Separator, IsDebugEnabled and
 * GetCallSite from LoggerBase, so IsDebugEnabled can report true even though Debug writes nothing.
 */
using System;
using System.Runtime.CompilerServices;

namespace TallaBex
{

  internal class LoggerStub: LoggerBase
  {

    #region Constructors
    /// <summary>
    /// The type name is neither stored nor used, so every instance behaves the same.
    /// </summary>
    public LoggerStub(string declaringTypeName)
    {
    }
    #endregion
    #region ILogger Impelementation
    #region Debug
    public override void Debug(object message, [CallerMemberName] string callSite = "")
    {
    }

    public override void Debug(object message, Exception ex, [CallerMemberName] string callSite = "")
    {
    }


    /// <summary>
    /// No formatting takes place here, so mismatched placeholders raise no FormatException the way
    /// they would in LoggerDebug.
    /// </summary>
    public override void DebugFormat(string format, params object[] args)
    {
    }
    #endregion

    #region Info
    public override void Info(object message, [CallerMemberName] string callSite = "")
    {
    }

    public override void Info(object message, Exception ex, [CallerMemberName] string callSite = "")
    {
    }


    public override void InfoFormat(string format, params object[] args)
    {
    }
    #endregion

    #region Warn
    public override void Warn(object message, [CallerMemberName] string callSite = "")
    {
    }

    public override void Warn(object message, Exception ex, [CallerMemberName] string callSite = "")
    {
    }


    public override void WarnFormat(string format, params object[] args)
    {
    }
    #endregion

    #region Error
    public override void Error(object message, [CallerMemberName] string callSite = "")
    {
    }

    public override void Error(object message, Exception ex, [CallerMemberName] string callSite = "")
    {
    }


    public override void ErrorFormat(string format, params object[] args)
    {
    }
    #endregion

    #region Fatal
    public override void Fatal(string message, [CallerMemberName] string callSite = "")
    {
    }

    public override void Fatal(string message, Exception ex, [CallerMemberName] string callSite = "")
    {
    }


    public override void FatalFormat(string format, params object[] args)
    {
    }
    #endregion
    #endregion
  }
}
