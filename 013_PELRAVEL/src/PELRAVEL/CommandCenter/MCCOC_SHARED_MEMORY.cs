using System.Runtime.InteropServices;

namespace PELRAVEL.CommandCenter
{
    /// <summary>
    /// The "MCCOCSharedMemory" block that Command Center polls: a 4-byte BOOL, the status, then one float per
    /// OC/OV setting in the order of Command Center's OCOV_MONITOR_TARGET (OCOV_OCGenie = 0 ... OCOV_TWCL = 41).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct MCCOC_SHARED_MEMORY
    {
        public bool bOCOVSet;
        public uint dwStatus;
        public float OCOV_OCGenie;
        public float OCOV_BaseClock;
        public float OCOV_Ratio;
        public float OCOV_RingRatio;
        public float OCOV_GPURatio;
        public float OCOV_Vol1;
        public float OCOV_Vol2;
        public float OCOV_Vol3;
        public float OCOV_Vol4;
        public float OCOV_Vol5;
        public float OCOV_Vol6;
        public float OCOV_RefVol1;
        public float OCOV_RefVol2;
        public float OCOV_RefVol3;
        public float OCOV_RefVol4;
        public float OCOV_RefVol5;
        public float OCOV_RefVol6;
        public float OCOV_RefVol7;
        public float OCOV_RefVol8;
        public float OCOV_RefVol9;
        public float OCOV_RefVol10;
        public float OCOV_VolOffset1;
        public float OCOV_VolOffset2;
        public float OCOV_VolOffset3;
        public float OCOV_VolOffset4;
        public float OCOV_VolOffset5;
        public float OCOV_VolOffset6;
        public float OCOV_CPUFanControl;
        public float OCOV_CPUFan2Control;
        public float OCOV_SYSFan1Control;
        public float OCOV_SYSFan2Control;
        public float OCOV_SYSFan3Control;
        public float OCOV_SYSFan4Control;
        public float OCOV_SYSFan5Control;
        public float OCOV_LEDAll;
        public float OCOV_Channel;
        public float OCOV_CommandRate;
        public float OCOV_TCL;
        public float OCOV_TRCD;
        public float OCOV_TRP;
        public float OCOV_TRAS;
        public float OCOV_TWCL;
    }
}
