/*
 * Event data pairing a module handle with the text message received for it.
 */
namespace QUALETRO.Device
{
    public class XMSLNetServerRTMPMessageEvent : XMSLModuleEventArgs
    {
        public XMSLNetServerRTMPMessageEvent(ulong moduleHandle, string message) : base(moduleHandle)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }
}
