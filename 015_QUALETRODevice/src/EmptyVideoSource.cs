using QUALETRO.Types;

namespace QUALETRO.Device
{
    /// <summary>
    /// An input of an AVProcessor that has no capture behind it: it keeps the input's place in the
    /// compositor and feeds nothing.
    /// </summary>
    internal sealed class EmptyVideoSource : VideoProcessorSource
    {
    }
}
