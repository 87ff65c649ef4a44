using System;
using System.Runtime.CompilerServices;
using NLog;

namespace Utilities.Device
{
    /// <summary>
    /// Wraps an NLog logger. Messages carry the calling member and line, except the *Raw forms,
    /// which write the message as given (audit lines).
    /// </summary>
    public class LoggerExt
    {
        private readonly Logger logger;

        public LoggerExt(Logger logger)
        {
            this.logger = logger;
        }

        public void Info(string message, [CallerMemberName] string memberName = "", [CallerLineNumber] int lineNumber = 0)
            => logger.Info(Log4netExt.Decorate(message, memberName, lineNumber));

        public void InfoRaw(string message) => logger.Info(message);

        public void Warn(string message, [CallerMemberName] string memberName = "", [CallerLineNumber] int lineNumber = 0)
            => logger.Warn(Log4netExt.Decorate(message, memberName, lineNumber));

        public void WarnRaw(string message) => logger.Warn(message);

        public void Error(string message, [CallerMemberName] string memberName = "", [CallerLineNumber] int lineNumber = 0)
            => logger.Error(Log4netExt.Decorate(message, memberName, lineNumber));

        public void Error(Exception exception, string message, [CallerMemberName] string memberName = "", [CallerLineNumber] int lineNumber = 0)
            => logger.Error(exception, Log4netExt.Decorate(message, memberName, lineNumber));

        public void Fatal(string message, [CallerMemberName] string memberName = "", [CallerLineNumber] int lineNumber = 0)
            => logger.Fatal(Log4netExt.Decorate(message, memberName, lineNumber));

        public void Fatal(string message, Exception exception, [CallerMemberName] string memberName = "", [CallerLineNumber] int lineNumber = 0)
            => logger.Fatal(exception, Log4netExt.Decorate(message, memberName, lineNumber));
    }
}
