/*
 * Event data carrying a module handle together with the integer media type it concerns.
 */
namespace QUALETRO.Device
{
    public class XMSLNetClientUnsupportedStreamArgs : XMSLModuleEventArgs
    {
        public XMSLNetClientUnsupportedStreamArgs(ulong moduleHandle, int mediaType) : base(moduleHandle)
        {
            MediaType = mediaType;
        }

        public int MediaType { get; private set; }
    }
}
