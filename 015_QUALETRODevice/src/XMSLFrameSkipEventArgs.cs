/*
 * Event data pairing a module handle with the skip count reported for that module.
 */
namespace QUALETRO.Device
{
    public class XMSLFrameSkipEventArgs : XMSLModuleEventArgs
    {
        public XMSLFrameSkipEventArgs(ulong moduleHandle, uint skipCount) : base(moduleHandle)
        {
            SkipCount = skipCount;
        }

        public uint SkipCount { get; private set; }
    }
}
