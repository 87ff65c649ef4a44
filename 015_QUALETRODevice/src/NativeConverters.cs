using System;
using QUALETRO.Types;

namespace QUALETRO.Device.Remoting.Utils
{
    /// <summary>
    /// Converts the pipeline's settings and values to the XMSL structures and back.
    /// </summary>
    internal static class NativeConverters
    {
    }
}
