/*
 * Event data pairing a module handle with the network client count reported for it.
 */
namespace QUALETRO.Device
{
    public class XMSLNetClientCountEventArgs : XMSLModuleEventArgs
    {
        public XMSLNetClientCountEventArgs(ulong moduleHandle, uint netClientCount) : base(moduleHandle)
        {
            NetClientCount = netClientCount;
        }

        public uint NetClientCount { get; private set; }
    }
}
