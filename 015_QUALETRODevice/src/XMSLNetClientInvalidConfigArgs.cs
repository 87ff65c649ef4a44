/*
 * Event data pairing a module handle with the integer media type it reports.
 */
namespace QUALETRO.Device
{
    public class XMSLNetClientInvalidConfigArgs: XMSLModuleEventArgs
    {
        public XMSLNetClientInvalidConfigArgs(ulong moduleHandle, int mediaType) : base(moduleHandle)
        {
            MediaType = mediaType;
        }

        public int MediaType { get; private set; }
    }
}
