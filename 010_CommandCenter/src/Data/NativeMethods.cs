/*
 * Declares the native interop entry points used to watch IP address changes.
 * StartMonitoringIPChanges registers a Cdecl callback that receives an InterfaceChangeValue by
 * reference. StopMonitoringIPChanges ends the monitoring. The struct's sequential layout must
 * match the native side field for field.
 */
using System.Runtime.InteropServices;

namespace CommandCenter.Data
{
    internal class NativeMethods
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct InterfaceChangeValue
        {
            public int eventMark;

            /// <summary>
            /// Marshalled as the enum's underlying integer, so its values must match the native
            /// codes.
            /// </summary>
            public OperationType Operation;

            /// <summary>
            /// ByValTStr with SizeConst 32 maps to an inline fixed character buffer, which leaves
            /// room for at most 31 characters before the terminator.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string? InterfaceName;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string? IPAdress;

            public override string? ToString()
            {
                return $"{nameof(InterfaceChangeValue)} {nameof(eventMark)}={eventMark} | {nameof(Operation)}={Operation} | {nameof(InterfaceName)}={InterfaceName} | {nameof(IPAdress)}={IPAdress}";
            }
        }

        /// <summary>
        /// The native side keeps this function pointer, so the managed delegate must stay
        /// referenced until StopMonitoringIPChanges runs. Otherwise the garbage collector may
        /// reclaim it.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void OnIPChange(ref InterfaceChangeValue returnData);

        [DllImport("libNetInterfaceMonitor", CallingConvention = CallingConvention.Cdecl)]
        public static extern int StartMonitoringIPChanges(OnIPChange IpChangeCallback);

        [DllImport("libNetInterfaceMonitor", CallingConvention = CallingConvention.Cdecl)]
        public static extern void StopMonitoringIPChanges();
    }
}
