using System;
using System.Runtime.InteropServices;

namespace QUALETRO.Device
{
    /// <summary>
    /// Native callbacks that the XMSL session registers for replies it does not handle itself.
    /// </summary>
    internal static class UnhandledNativeMethods
    {
        /// <summary>Handles one routing switcher reply read on the RS232 port.</summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void XmslRsCallback(IntPtr hSession, [MarshalAs(UnmanagedType.LPStr)] string reply, uint replyLength);
    }
}
