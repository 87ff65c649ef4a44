/*
 * Event data holding a module handle and the integer media type given with it.
 */
namespace QUALETRO.Device
{
    public class XMSLNetClientParsingDoneArgs : XMSLModuleEventArgs
    {
        public XMSLNetClientParsingDoneArgs(ulong moduleHandle, int mediaType) : base(moduleHandle)
        {
            MediaType = mediaType;
        }

        public int MediaType { get; private set; }
    }
}
