using log4net.Appender;
using log4net.Core;

namespace QUALETRO.Device
{
    /// <summary>
    /// Makes an entry in the device log (the unit's messages, which the device API hands to the web
    /// UI) for each logging event it is given. App.config gives it the daemon's warnings and errors.
    /// </summary>
    public class DeviceLogAppender : AppenderSkeleton
    {
        protected override bool RequiresLayout => true;

        protected override void Append(LoggingEvent loggingEvent)
        {
            Device.Instance.DispatchLogChanged(RenderLoggingEvent(loggingEvent));
        }
    }
}
