using System.Runtime.InteropServices;

namespace PELRAVEL.CommandCenter
{
    /// <summary>
    /// One OC/OV entry of Command Center's hardware-monitor shared memory (same layout as its OCOV entries).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct MCCHM_SHARED_MEMORY_OCOV_ENTRY
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string srcName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string srcUnits;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string srcFormat;
        public uint srcData;
        public uint srcCurrentData;
        public uint srcMinLimit;
        public uint srcMaxLimit;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2080)]
        public float[] srcAllData;
        public uint srcGroup;
        public uint srcId;
        public uint srcDefault;
    }
}
