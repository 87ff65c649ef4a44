using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using log4net;

namespace Utilities.Device
{
    /// <summary>
    /// Wraps a log4net logger and prefixes each message with the calling member and line.
    /// </summary>
    public class Log4netExt
    {
        private readonly ILog log;

        public Log4netExt(ILog log)
        {
            this.log = log;
        }

        /// <summary>
        /// Member name and line of the code that reads this property.
        /// </summary>
        public LogLocation Location
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return new LogLocation(new StackFrame(1, true)); }
        }

        public void Debug(string message, [CallerMemberName] string memberName = "", [CallerLineNumber] int lineNumber = 0)
            => log.Debug(Decorate(message, memberName, lineNumber));

        public void Debug(string message, Exception exception, [CallerMemberName] string memberName = "", [CallerLineNumber] int lineNumber = 0)
            => log.Debug(Decorate(message, memberName, lineNumber), exception);

        public void Info(string message, [CallerMemberName] string memberName = "", [CallerLineNumber] int lineNumber = 0)
            => log.Info(Decorate(message, memberName, lineNumber));

        public void Info(string message, Exception exception, [CallerMemberName] string memberName = "", [CallerLineNumber] int lineNumber = 0)
            => log.Info(Decorate(message, memberName, lineNumber), exception);

        /// <summary>
        /// Logs a request trace at Info level, or at Error level when it reports a failure.
        /// </summary>
        public void InfoFormat(string message, bool isErrorMessage = false, [CallerMemberName] string memberName = "", [CallerLineNumber] int lineNumber = 0)
        {
            if (isErrorMessage)
                log.Error(Decorate(message, memberName, lineNumber));
            else
                log.Info(Decorate(message, memberName, lineNumber));
        }

        public void Warn(string message, [CallerMemberName] string memberName = "", [CallerLineNumber] int lineNumber = 0)
            => log.Warn(Decorate(message, memberName, lineNumber));

        public void Warn(string message, Exception exception, [CallerMemberName] string memberName = "", [CallerLineNumber] int lineNumber = 0)
            => log.Warn(Decorate(message, memberName, lineNumber), exception);

        public void Error(string message, [CallerMemberName] string memberName = "", [CallerLineNumber] int lineNumber = 0)
            => log.Error(Decorate(message, memberName, lineNumber));

        public void Error(string message, Exception exception, [CallerMemberName] string memberName = "", [CallerLineNumber] int lineNumber = 0)
            => log.Error(Decorate(message, memberName, lineNumber), exception);

        public void Error(Exception exception, [CallerMemberName] string memberName = "", [CallerLineNumber] int lineNumber = 0)
            => log.Error(Decorate(exception.Message, memberName, lineNumber), exception);

        public void Fatal(string message, [CallerMemberName] string memberName = "", [CallerLineNumber] int lineNumber = 0)
            => log.Fatal(Decorate(message, memberName, lineNumber));

        public void Fatal(string message, Exception exception, [CallerMemberName] string memberName = "", [CallerLineNumber] int lineNumber = 0)
            => log.Fatal(Decorate(message, memberName, lineNumber), exception);

        internal static string Decorate(string message, string memberName, int lineNumber)
        {
            return $"[{memberName}:{lineNumber}] {message}";
        }
    }

    /// <summary>
    /// A place in the code, taken from a stack frame.
    /// </summary>
    public class LogLocation
    {
        public LogLocation(StackFrame frame)
        {
            MemberName = frame.GetMethod()?.Name ?? string.Empty;
            LineNumber = frame.GetFileLineNumber();
        }

        public string MemberName { get; }

        public int LineNumber { get; }
    }
}
