using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Windows.Controls;
using System.Linq.Expressions;
using System.Data;
using System.Threading.Tasks;
using System.ComponentModel;
using System.ServiceProcess;
using System.Management;
using System.Windows;
using System.Threading;

using System.Data.SQLite;

using CommandCenter;
using CommandCenter.CPU;
using CommandCenter.DDR.Timing;
using CommandCenter.Class;
using CommandCenter.CPU.Intel.HaswellCPU;
using CommandCenter.UPI;

namespace CommandCenter.MB.Z97
{
    /// <summary>
    /// Board class whose fields cache the last hardware readings between calls. Hardware is reached
    /// only through the service fields created in the constructor, and the selectable values live
    /// in the vt tables that buildTable fills there, so the constructor must finish before any
    /// getter or setter runs.
    /// </summary>
    class MS7896 : Mainboard
    {
        #region===Basic parameter
        // Voltage
        private const int VOLTAGE = 0;
        private const int OVERVOTAGE = 20000;
        /// <summary>
        /// Scale shared by every voltage table and threshold: a table entry of 135000 divided by
        /// VOLT_UNIT is 1.35, the number getVolCount formats as "1.3500" and getVol returns.
        /// </summary>
        private const int VOLT_UNIT = 100000;
        /// <summary>
        /// Multiplier getPowerCardVoltValue applies to the raw power-card reading before it formats
        /// the result with four decimals.
        /// </summary>
        private const int VOLT_STEP = 8;
        #endregion

        #region===Private Variable
        //CPU Voltage
        private long m_Vol1 = 0;
        /// <summary>
        /// Like m_Vol1 above, each of these holds the last value getVol decoded for its item,
        /// snapped to a table entry, and is returned unchanged when bHWAction is false.
        /// </summary>
        private long m_Vol2 = 0;
        private long m_Vol3 = 0;
        private long m_Vol4 = 0;
        private long m_Vol5 = 0;
        private long m_Vol6 = 0;

        //DDR Voltage Ref
        private long m_RefVol1 = 0;
        /// <summary>
        /// VREF caches are filled from the SMB register read in getVol, except m_RefVol5, which
        /// comes from the GT mailbox reply and is snapped to the nearest DDRRef5 entry.
        /// </summary>
        private long m_RefVol2 = 0;
        private long m_RefVol3 = 0;
        private long m_RefVol4 = 0;
        private long m_RefVol5 = 0;
        private long m_RefVol6 = 0;
        private long m_RefVol7 = 0;

        //CPU Voltage Offset
        private long m_VolOffset1 = 0;
        /// <summary>
        /// Offset caches in the same units as the VolOffset tables (multiples of 100); getVol
        /// stores what getVolOffset decoded, so 5000 here means position 50 of the table.
        /// </summary>
        private long m_VolOffset2= 0;
        private long m_VolOffset3= 0;
        private long m_VolOffset4= 0;
        private long m_VolOffset5= 0;
        private long m_VolOffset6 = 0;

        //GPU
        private float m_GPUFrequency = 0;

        //Super IO Hardware Read Data
        private float m_HWVol1 = 0;
        /// <summary>
        /// SuperIO readings stored raw; getVol multiplies them by 100 and then divides by
        /// VOLT_UNIT, so a stored 1350 is returned as 1.35.
        /// </summary>
        private float m_HWVol2 = 0;
        private float m_HWVol3 = 0;
        private float m_HWVol4 = 0;
        private float m_HWVol5 = 0;
        private float m_HWVol6 = 0;
        private float m_HWVol7 = 0;

        //LED
        private bool m_Led1 = false;
        /// <summary>
        /// LED caches hold the raw state; getPhaseLED returns the inverse, so true here is reported
        /// as off.
        /// </summary>
        private bool m_Led2 = false;
        private bool m_Led3 = false;
        private bool m_Led4 = false;
        private bool m_Led5 = false;
        private bool m_Led6 = false;
        private bool m_Led7 = false;
        #endregion

        #region ===Public Enum
        /// <summary>
        /// Slave address and register pairs. The VOLn and REFVOLn pairs match the literals getVol
        /// and setVol use, for example VOL4 is slave 0x26 register 0x02 for System_Agent_Voltage
        /// and REFVOL6 is 0x20 register 0x01 for GT_Slice_Voltage. Several members share a value,
        /// which C# allows.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0xFF,
            VOL1_PORT = 0xFF,
            VOL2_SLV = 0xFF,
            VOL2_PORT = 0xFF,
            VOL3_SLV = 0xFF,
            VOL3_PORT = 0xFF,
            VOL4_SLV = 0x26,
            VOL4_PORT = 0x02,
            VOL5_SLV = 0x26,
            VOL5_PORT = 0x03,
            VOL6_SLV = 0x26,
            VOL6_PORT = 0x01,
            REFVOL1_SLV = 0x28,
            REFVOL1_PORT = 0x03,
            REFVOL2_SLV = 0xFF,
            REFVOL2_PORT = 0xFF,
            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 0x01,
            REFVOL4_SLV = 0x28,
            REFVOL4_PORT = 0x02,
            REFVOL5_SLV = 0xFF,
            REFVOL5_PORT = 0xFF,
            REFVOL6_SLV = 0x20,
            REFVOL6_PORT = 0x01,
            REFVOL7_SLV = 0x20,
            REFVOL7_PORT = 0x02,
            /// <summary>
            /// Passed as the device address to the phase helper by checkCPUAutoPhase and setPhase1.
            /// </summary>
            CPU_PHASE = 0x8A,
            POWER_METER = 0xB4,
            POWERGEN = 0x00,
            /// <summary>
            /// HW_MONITOR2 and HW_MONITOR3 hold the same 0x5c and 0x5a that the constructor passes
            /// to the comm service.
            /// </summary>
            HW_MONITOR2 = 0x5c,
            HW_MONITOR3 = 0x5a,
        }

        private enum DRMOSTEMP
        {
            DRMOS1 = 0x11,
            DRMOS2 = 0x12,
            DRMOS3 = 0x13,
            DRMOS4 = 0x14,
            DRMOS5 = 0x15,
            DRMOS6 = 0x16,
            DRMOS7 = 0x17,
            DRMOS8 = 0x18,
            DRMOS9 = 0x19,
            DRMOS10 = 0x1A,
        }

        private enum POWERCARD
        {
            V1 = 0x20, // VIN
            V2 = 0x21, // 5V
            V3 = 0x22, // 12V
        }

        /// <summary>
        /// Warning limits in table units, where 100000 is 1.0 after division by VOLT_UNIT; FSB is
        /// compared directly against the vt.FSB values. IsWarningLevel flags an entry at or above
        /// an Upper value, and getWarningLevel turns each Upper value into the position of the
        /// nearest table entry. FSB is the only pair whose lower bound is read.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// Base-clock bounds; IsWarningLevel flags an FSB entry strictly above 103 or strictly
            /// below 97.
            /// </summary>
            FSB_Upper = 103,
            FSB_Lower = 97,

            /// <summary>
            /// 230000 is 2.3 after scaling; the VCCIN table steps by 100 from 120000, so this is
            /// exactly position 1100.
            /// </summary>
            Vol1_Upper = 230000,
            Vol1_Lower = 0,

            /// <summary>
            /// 130000 sits at position 501 of the core table, because that table starts with an
            /// Auto entry before 80000.
            /// </summary>
            Vol2_Upper = 130000,
            Vol2_Lower = 0,

            Vol3_Upper = 120000,
            Vol3_Lower = 0,

            Vol4_Upper = 130000,
            Vol4_Lower = 0,

            Vol5_Upper = 180000,
            Vol5_Lower = 0,

            Vol6_Upper = 180000,
            Vol6_Lower = 0,

            /// <summary>
            /// Shared by the four DDRRef-based items: CPU, System Agent, PCH and DRAM VREF.
            /// </summary>
            RefVol_Upper = 80000,
            RefVol_Lower = 0,

            RefVol5_Upper = 120000,
            RefVol5_Lower = 0,

            RefVol6_Upper = 200000,
            RefVol6_Lower = 0,

            RefVol7_Upper = 110000,
            RefVol7_Lower = 0,

            /// <summary>
            /// IsWarningLevel checks both the CPU and Ring offsets against this bound, reading the
            /// VolOffset2 table; every offset table holds i*100, so 5000 is position 50.
            /// </summary>
            VolOffset1_Upper =   5000,
            VolOffset1_Lower =   0,

            VolOffset2_Upper =   5000,
            VolOffset2_Lower =   0,

            /// <summary>
            /// The GT offset limit 10000 is position 100 of VolOffset3.
            /// </summary>
            VolOffset3_Upper = 10000,
            VolOffset3_Lower =  0,

            /// <summary>
            /// Used for the SA and both IO offsets, all read from VolOffset4; 20000 is position
            /// 200.
            /// </summary>
            VolOffset4_Upper = 20000,
            VolOffset4_Lower =  0,

            VolOffset5_Upper = 20000,
            VolOffset5_Lower = 0,

            VolOffset6_Upper = 20000,
            VolOffset6_Lower = 0,       
        }
        #endregion

        #region===Private Class
        Class.Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        Class.Class_MSISMBService Class_MSISMBService = null;
        Class.Class_PELRAVELClockService Class_PELRAVELClockService = null;
        Class.Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        Class.Class_MSICPUService Class_MSICPUService = null;
        Class.Class_MSIWMIService Cass_MSIWMIService = null;
        Class.Class_MSIDDRService Class_MSIDDRService = null;

        /// <summary>
        /// Timing helper built from the comm, SMB, SuperIO and BIOS-data services plus the board
        /// string; its range table is built later by DelayLoading.
        /// </summary>
        DDR.Timing.DDRTIMING ddrtiming = null;
        /// <summary>
        /// CPU-specific table builder; buildTable asks it for the GT ratio, ring ratio, CPU ratio
        /// and base-clock lists.
        /// </summary>
        CPU.CPU CPU = null;
        /// <summary>
        /// Reached only through checkCPUAutoPhase and setPhase1, both of which pass the CPU_PHASE
        /// address and apsconfig.
        /// </summary>
        UPI.uP1618 uP1618 = null;
        #endregion

        /// <summary>
        /// Sensor voltages already converted to volts: the raw reading divided by 1000 and
        /// multiplied by the rail factor in each getter.
        /// </summary>
        private float m_CPUSensorVolt = 0;
        private float m_33SensorVolt = 0;
        private float m_5SensorVolt = 0;
        private float m_12SensorVolt = 0;
        private float m_GPUSensorVolt = 0;

        /// <summary>
        /// m_RingMutilper is shared by getRingsetMutilper and getRingMutilper, so a cached call to
        /// either returns whatever the last hardware read of the two produced.
        /// </summary>
        private float m_GTMutilper = 0;
        private float m_RingMutilper = 0;
        /// <summary>
        /// Shared in the same way by getCPUMutilper and getCPUsetMutilper.
        /// </summary>
        private float m_CPUMutilper = 0;

        private int m_OCGenie = 0;

        /// <summary>
        /// Core and thread counts cached by getCPUCoreAndThreadNumber. Until that runs m_CoreNo is
        /// 0, and that 0 is what the core-temperature, turbo-ratio and per-core ratio calls pass to
        /// the CPU service.
        /// </summary>
        private int m_CoreNo = 0,m_ThreadNo=0;

        /// <summary>
        /// Temperature caches refreshed by getTemp only when bHWAction is true and the item has a
        /// label.
        /// </summary>
        private int m_CPUTemp = 0;
        private int m_SYSTemp = 0;
        private int m_NBTemp = 0;

        private int m_MOSTemp1 = 0;
        private int m_MOSTemp2 = 0;
        private int m_MOSTemp3 = 0;
        private int m_MOSTemp4 = 0;
        private int m_MOSTemp5 = 0;
        private int m_MOSTemp6 = 0;
        private int m_MOSTemp7 = 0;
        private int m_MOSTemp8 = 0;
        private int m_MOSTemp9 = 0;
        private int m_MOSTemp10 = 0;

        /// <summary>
        /// Last accepted fan readings; most fan getters drop readings of 0x4444 or more and keep
        /// the previous value.
        /// </summary>
        private int m_CPUFan = 0;
        private int m_CPUFan2 = 0;
        private int m_SYSFan1 = 0;
        private int m_SYSFan2 = 0;
        private int m_SYSFan3 = 0;
        private int m_SYSFan4 = 0;
        private int m_SYSFan5 = 0;

        /// <summary>
        /// Power-meter fields read by getIin, getIout, getVin and getVout, each clamped to at least
        /// 0 there.
        /// </summary>
        private double m_Iin= 0, m_Iout= 0, m_Vin= 0, m_Vout= 0;
        /// <summary>
        /// Raw phase codes from getPhase1 to getPhase6: for CPU_Phase the low nibble is the phase
        /// count, and for drMOS items the bits from bit 4 up pick the text.
        /// </summary>
        private int m_Phase1 = 0;
        private int m_Phase2 = 0;
        private int m_Phase3 = 0;
        private int m_Phase4 = 0;
        private int m_Phase5 = 0;
        private int m_Phase6 = 0;
        private int m_svid = 0;

        /// <summary>
        /// Mode chosen by setGPMode and acted on only when runGPMode is called; 0, 1 and 2 select
        /// the three phase and VTT patterns there.
        /// </summary>
        private int GPMode = 0;
        private int OCMode = 0;

        /// <summary>
        /// Table position of the VTT voltage read in the constructor, and the item code it came
        /// from. Both stay -1 when no voltage label contains "VTT", and runGPMode then skips its
        /// voltage write.
        /// </summary>
        private int vtt = -1;
        private int vttVol=-1;
        private string bios = "";

        /// <summary>
        /// Display lists filled by buildTable and copied out by getVolCount.
        /// </summary>
        private List<string> csFanThreshold = new List<string>();
        private List<string> csFanCtl = new List<string>();

        /// <summary>
        /// csPhase1 serves CPU_Phase. csPhase2To6 is filled once, under drMOS1_Phase, and shared by
        /// all five drMOS items in getVolCount and getPhase.
        /// </summary>
        private List<string> csPhase1 = new List<string>();
        private List<string> csPhase2To6 = new List<string>();
        private List<string> csRatio = new List<string>();

        /// <summary>
        /// Byte lists filled once by buildPhaseLimit and buildPhaseConfig in the constructor;
        /// apsconfig goes to the phase helper on every auto-phase check and phase write.
        /// </summary>
        private List<byte> apslimit = new List<byte>();
        private List<byte> apsconfig = new List<byte>();

        /// <summary>
        /// Per-fan rpm limits; empty until initFanLimit adds the five entries that fan ids 0 to 4
        /// index.
        /// </summary>
        private List<int> FanLimit = new List<int>();

        /// <summary>
        /// Filled once by the SuperIO service at the end of the constructor and read by fixed index
        /// in the default fan methods. Those methods index up to 49, so the list must hold at least
        /// 50 items.
        /// </summary>
        private List<int> DefaultValue = new List<int>();
        /// <summary>
        /// Scratch list cleared and refilled by the core-ratio and core-frequency fallbacks.
        /// </summary>
        private List<int> TurboRatio = new List<int>();
        /// <summary>
        /// Passed by reference to the BIOS-data service by GetBIOS and GetBIOSB.
        /// </summary>
        private List<string> slTemp= new List<string>();
        private int MBID = 0x00;
        private int MBVER = 0x00;
        private string sMB = "";

        /// <summary>
        /// True while setFanControl or setFanTempControl2 is writing fan registers. Fan-speed
        /// getters then return cached values, and getFanControl and getFanTempControl2 poll it
        /// every 50 ms before they read.
        /// </summary>
        private bool bsetFanControl = false;

        /// <summary>
        /// Order matters: the services must exist before CPU, ddrtiming and the phase helper, which
        /// receive them, and before the table build, whose ratio cases call into CPU. The VTT scan
        /// runs after the tables exist because getVol looks positions up in them, and DefaultValue
        /// is filled last.
        /// </summary>
        public MS7896(string _sMB)
        {
            sMB = _sMB;
            // The comm service is built with fixed arguments; 0x5c and 0x5a are the values of
            // HW_MONITOR2 and HW_MONITOR3 in DEVICE_SLAVE_ADDRESS.
            Class_PELRAVELCommService = new Class.Class_PELRAVELCommService("INTEL", "Z97", 0, 0, 1, 0, 0, 0x5c, 0x5a, 0x02);
            Class_PELRAVELSuperIOService = new Class.Class_PELRAVELSuperIOService();
            Class_MSISMBService = new Class.Class_MSISMBService();
            Class_PELRAVELClockService = new Class.Class_PELRAVELClockService("ICCPROXY_9", "");
            Class_MSICPUService = new Class.Class_MSICPUService();
            Class_MSIBIOSDataService = new Class.Class_MSIBIOSDataService();
            Class_MSIDDRService = new Class.Class_MSIDDRService();

            // The CPU object shares the comm and CPU services created just above.
            CPU = new CPU.Intel.HaswellCPU.HaswellCPU(Class_PELRAVELCommService, Class_MSICPUService);
            // SystemInfor(BOARD) returns a constant string, so calling it here, before any table
            // exists, does not touch vt.
            ddrtiming = new DDR.Timing.DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, SystemInfor((int)SYSTEMINFOR.BOARD), 2, false);
            uP1618 = new UPI.uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);

            //Create Voltage List
            int StartInt = (int)SYSTEMINFOR.GT_Ratio;
            // Builds every item code from GT_Ratio to CPU_Phase inclusive on thread-pool threads,
            // so the build order is not fixed. Parallel.For returns only after every iteration has
            // finished, so the code below sees complete tables; codes in the range with no case in
            // buildTable do nothing.
            int EndInt = (int)SYSTEMINFOR.CPU_Phase;
            Parallel.For(StartInt, EndInt + 1, i => 
            {
                // Logs each item code by name before its table is built; the lines may appear in
                // any order.
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i); 
            });

            //Check Vtt SVID
            for (int i = (int)SYSTEMINFOR.VCCIN_Voltage; i <= (int)SYSTEMINFOR.IO_Digital_Voltage; i++)
            {
                // Looks for a voltage item whose label contains "VTT" in any letter case. For a
                // match, getVol with bHWAction reads the hardware and stores the table position in
                // vtt, and the item code goes to vttVol; if several labels match, the last one
                // wins.
                if (SystemInfor(i).ToUpper().IndexOf("VTT") > -1)
                {
                    getVol((int)i,ref vtt,true);
                    vttVol = (int)i;
                }
            }

            // Both lists are appended to, so they are built only here.
            buildPhaseLimit();
            buildPhaseConfig();
            
            // Reads the SuperIO default register values into DefaultValue by reference; every
            // default fan method depends on this having run.
            Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref DefaultValue);
        }

        /// <summary>
        /// Deferred step that builds the timing range table in ddrtiming; the constructor only
        /// creates the helper.
        /// </summary>
        public override void DelayLoading()
        {
            ddrtiming.BuildTimingRange();
        }

        /// <summary>
        /// Stores the board id and version reported by getMBID and getMBVER; the version defaults
        /// to 1.
        /// </summary>
        public override void setMBID(int mbid, int mbver = 1)
        {
            MBID = mbid;
            MBVER = mbver;
        }

        public override int getMBID()
        {
            return MBID;
        }

        public override int getMBVER()
        {
            return MBVER;
        }

        #region===Build TABLE Collection
        /// <summary>
        /// Appends five fixed bytes. It runs once from the constructor, and a second call would
        /// append five more rather than replace them.
        /// </summary>
        private void buildPhaseLimit()
        {
            apslimit.Add(0x4f);
            apslimit.Add(0x38);
            apslimit.Add(0x1F);
            apslimit.Add(0x08);
            apslimit.Add(0x04);
        }

        /// <summary>
        /// Three fixed bytes passed as apsconfig to the phase helper on every check and write.
        /// </summary>
        private void buildPhaseConfig()
        {
            apsconfig.Add(0x45);
            apsconfig.Add(0x23);
            apsconfig.Add(0x01);
        }

        /// <summary>
        /// Appends five limits of 1000 for fan ids 0 to 4. The constructor does not call it, so
        /// getFanLimit and setFanLimit throw ArgumentOutOfRangeException until it has run; a second
        /// call appends five more while ids 0 to 4 keep their earlier values.
        /// </summary>
        public override void initFanLimit()
        {
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
        }

        public override int getFanLimit(int fanid)
        {
            return FanLimit[fanid];
        }

        /// <summary>
        /// Overwrites an existing slot only; fanid must be below FanLimit.Count.
        /// </summary>
        public override void setFanLimit(int fanid, int fanrpm)
        {
            FanLimit[fanid] = fanrpm;
        }
        #endregion

        #region ===Timing===

        /// <summary>
        /// Only the two TIMING_SEG codes defined at the end of this class (0 and 1) go to
        /// ddrtiming; every other timing code is answered by the DDR service. Both fill the
        /// caller's lists by reference.
        /// </summary>
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            if (Timing == (int)((byte)Constant.TIMING_SEG.MRC_Heavy2_Disable) || Timing == (int)Constant.TIMING_SEG.Memory_Frequency)
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }

        /// <summary>
        /// Converts whatever the timing helper returns to text with ToString; Channel selects the
        /// memory channel and defaults to 0.
        /// </summary>
        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string str = "";
            str = ddrtiming.getHaswellTimingValue(Timing, Channel).ToString();
            return str;
        }

        /// <summary>
        /// Sets the channel that the timing helper uses for later calls.
        /// </summary>
        public override void SetChannel(int iChannel)
        {
            ddrtiming.setchannel(iChannel);
        }

        /// <summary>
        /// The value is passed as text to the timing helper for the given channel.
        /// </summary>
        public override void SetTimingValue(int Timing, string value, int Channel = 0)
        {
            ddrtiming.setHaswellTimingValue(Timing, value, Channel);
        }

        public override ExtensionMethods.MyExtensions.DDRData GetDDRData(byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }

        #endregion

        /// <summary>
        /// Reads a 32-bit value from physical address 0xFED15E00 through the comm service. Bits 0–3
        /// are the ratio, returned through ratio, and bit 4 picks the formula. Bit 4 clear:
        /// (r*2*13333+5)*blck/10000, so r = 8 and blck = 100 give 213333*100/10000 = 2133.33,
        /// truncated to 2133. Bit 4 set: r*2*blck, so the same inputs give 1600.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int Result = 0;
            Result = Class_PELRAVELCommService.readMemory(0xFED15E00);
            int temp = (Result & 0x10) >> 4;
            Result = Result & 0x0F;
            ratio = (double)Result;
            if (temp == 0)
                Result = (int)Convert.ToDouble((Result * 2 * 13333 + 5) * blck / 10000);
            else
                Result = (int)Convert.ToDouble(Result * 2 * 10000 * blck / 10000);

            return Result;
        }

        /// <summary>
        /// Both factors are truncated to int before multiplying: a clock of 99.8 and a multiplier
        /// of 35 give 99*35 = 3465. The clock is read from the clock service, but the multiplier is
        /// the cached value, 0 until some getter has read it with bHWAction.
        /// </summary>
        public override int getCPUCoreFreq()
        {
            int result = (int)getCPUClock() * (int)getCPUMutilper();
            return result;
        }

        /// <summary>
        /// The cache is also written by getCPUsetMutilper, so a cached call returns whichever of
        /// the two read last.
        /// </summary>
        public override float getCPUMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_CPUMutilper = Class_MSICPUService.getCPUMutilper();
            }
            return m_CPUMutilper;
        }


        /// <summary>
        /// Reads the set ring ratio when asked; getVol uses this to find the Ring_Ratio position.
        /// </summary>
        public override float getRingsetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_RingMutilper = Class_MSICPUService.GetRingsetMutilper();
            }
            return m_RingMutilper;
        }

        public override float getRingMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_RingMutilper = Class_MSICPUService.getRingMutilper();
            }
            return m_RingMutilper;
        }

        /// <summary>
        /// With bHWAction, writes MSR 0x150 with the arguments 0x0 and 0x80000110 and then reads
        /// the same MSR back. The low 8 bits of the returned low dword become the GT ratio, so
        /// 0x00000016 gives 22; the high dword lands in hi.
        /// </summary>
        public override float getGTSetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                UInt32 hi = 0;
                Class_PELRAVELCommService.writeMSR(0x150, 0x0, 0x80000110);
                UInt32 low = Class_PELRAVELCommService.readMSR(0x150, ref hi);

                m_GTMutilper = (float)(low & 0xFF);

            }
            return m_GTMutilper;
        }

        /// <summary>
        /// Asks the CPU service for a stored default under a fixed key; value stays 0 if the
        /// service does not set it.
        /// </summary>
        public override float getDefaultCPUMutilper()
        {
            float value = 0;
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref value);
            return value;
        }

        public override float getDefaultRingMutilper()
        {
            float value = 0;
            Class_MSICPUService.GetDefaultValue("GetRingsetMutilper", ref value);
            return value;
        }

        public override float getCPUsetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_CPUMutilper = Class_MSICPUService.GetCPUsetMutilper();
            }
            return m_CPUMutilper;
        }

        /// <summary>
        /// Default ratio stored under the mailbox key, fetched the same way as the other defaults.
        /// </summary>
        public override float getDMailboxCPUMutilper()
        {
            float value = 0;
            Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref value);
            return value;
        }

        /// <summary>
        /// Appends one default ratio limit per core, looked up under the keys Core1Raiolimit,
        /// Core2Raiolimit and so on. The list is not cleared first, so callers pass an empty one.
        /// It also refreshes m_CoreNo and m_ThreadNo, and dvalue carries over between iterations,
        /// so a key the service does not fill repeats the previous core's value.
        /// </summary>
        public override void getDCPUlimit(ref List<float> value)
        {
            float dvalue = 0;
            int cn = 0, tn = 0;

            getCPUCoreAndThreadNumber(ref cn, ref tn);
            for (int i = 0; i < cn; i++)
            {
                Class_MSICPUService.GetDefaultValue(string.Format("Core{0}Raiolimit", i + 1), ref dvalue);
                value.Add(dvalue);
            }
        }

        /// <summary>
        /// Reads through the CPU service whatever bHWAction says, and caches the counts for the
        /// per-core calls that use m_CoreNo.
        /// </summary>
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }

        /// <summary>
        /// Uses the cached core count, so getCPUCoreAndThreadNumber must have run first or zero
        /// cores are requested.
        /// </summary>
        public override List<int> getCoreTemperature()
        {
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }
        
        /// <summary>
        /// Fills TurboRatioLimit for m_CoreNo cores and returns the maximum turbo ratio as
        /// unsigned; bHWAction is forwarded to the CPU service.
        /// </summary>
        public override UInt32 getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67=true, bool bHWAction=false)
        {
            int TurboRatio = 0;
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref TurboRatio, ref TurboRatioLimit, bHWAction);
            return (UInt32)TurboRatio;
        }

        /// <summary>
        /// Default turbo limits for the cached core count, filled into the caller's list.
        /// </summary>
        public override void getDefaultCPUTurboRatio(ref List<int> TurboRatioLimit)
        {
            Class_MSICPUService.getDefaultCPUTurboRatio(m_CoreNo, ref TurboRatioLimit);
        }

        public override double GetCurrentBaseClock()
        {
            return Class_PELRAVELClockService.GetCurrentBaseClock();
        }

        public override double GetCurrentFrequency()
        {
            return Class_PELRAVELClockService.GetCurrentFrequency(); 
        }

        /// <summary>
        /// Uses the clock service's per-core ratios when it returns a non-empty list whose first
        /// value is not negative. Otherwise it re-reads the turbo limits into TurboRatio and builds
        /// the list from them: entries 0–4, 6 and 7 are added when iCoreNo exceeds their index,
        /// entry 5 whenever TurboRatio has more than five items, and cores past eight are not
        /// covered. With iCoreNo = 4 and a four-entry TurboRatio the result is TurboRatio[0..3]; a
        /// shorter TurboRatio makes the indexer throw.
        /// </summary>
        public override List<double> GetCurrentCoreRatio( int iCoreNo)
        {
            List<double> dlresult = new List<double>();
            dlresult = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);
            if (dlresult.Count == 0 || dlresult[0] < 0 )
            {
                dlresult.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false ,true);

                if (iCoreNo > 0 )
                    dlresult.Add(TurboRatio[0]);
                if (iCoreNo > 1)
                    dlresult.Add(TurboRatio[1]);
                if (iCoreNo > 2)
                    dlresult.Add(TurboRatio[2]);
                if (iCoreNo > 3)
                    dlresult.Add(TurboRatio[3]);
                if (iCoreNo > 4)
                    dlresult.Add(TurboRatio[4]);
                if (TurboRatio.Count > 5)
                    dlresult.Add(TurboRatio[5]);
                if (iCoreNo > 6)
                    dlresult.Add(TurboRatio[6]);
                if (iCoreNo > 7)
                    dlresult.Add(TurboRatio[7]);
            }
            return dlresult;
        }
        
        /// <summary>
        /// Same fallback as GetCurrentCoreRatio, with each ratio multiplied by getCPUClock; ratio
        /// 35 at a clock of 100.0 gives 3500. The first product passes true and the rest false, but
        /// getCPUClock reads the clock service either way.
        /// </summary>
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> dlresult = new List<double>();
            dlresult = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);
            if (dlresult.Count == 0 || dlresult[0] < 0)
            {
                dlresult.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);

                if (iCoreNo > 0 )
                    dlresult.Add(TurboRatio[0] * getCPUClock(true));
                if (iCoreNo > 1)
                    dlresult.Add(TurboRatio[1] * getCPUClock());
                if (iCoreNo > 2)
                    dlresult.Add(TurboRatio[2] * getCPUClock());
                if (iCoreNo > 3)
                    dlresult.Add(TurboRatio[3] * getCPUClock());
                if (iCoreNo > 4)
                    dlresult.Add(TurboRatio[4] * getCPUClock());
                if (TurboRatio.Count > 5)
                    dlresult.Add(TurboRatio[5] * getCPUClock());
                if (iCoreNo > 6)
                    dlresult.Add(TurboRatio[6] * getCPUClock());
                if (iCoreNo > 7)
                    dlresult.Add(TurboRatio[7] * getCPUClock());
            }
            return dlresult;
        }

        #region===CPU
        /// <summary>
        /// Always 0 on this board.
        /// </summary>
        public override long checkOVSwitch()
        {
            return 0;
        }

        /// <summary>
        /// Always 0, so the core voltage in getVol rests on getVCoreOffset alone.
        /// </summary>
        public override long getVCoreVID()
        {
            return 0;
        }

        /// <summary>
        /// Reads mailbox command 0x10 with second argument 0, the pair setVol1 writes with 0x11. A
        /// zero reply returns -1, which getVol matches to the Auto entry of the core table. Other
        /// replies are clamped to 0x333..0x733 and scaled: 0x400 = 1024 gives 1024/1024 = 1.0, then
        /// (10000+5)/10 = 1000.5, truncated to 1000 and returned as 100000. A reply of 0x200 is
        /// raised to 0x333 first and comes back as 80000.
        /// </summary>
        public override long getVCoreOffset()
        {
            long offset = 0;
            int MailBoxData = 0;
            Class_MSICPUService.getMailBoxData(0x10, 0, ref MailBoxData);
            // Zero maps to -1; any other reply is clamped to 0x333–0x733 (819–1843) before
            // conversion.
            offset = MailBoxData == 0 ? -1 : MailBoxData < 0x333 ? 0x333 : MailBoxData > 0x733 ? 0x733 : MailBoxData;
            if (offset >= 0)
            {
                double Average = Convert.ToDouble(offset) / 1024.0;
                // Adding 5 before dividing by 10 rounds the thousandths half up before truncation;
                // the final multiply by 100 puts the result in table units.
                offset = Convert.ToInt32((long)((Average * 10000 + 5) / 10));
            }
            return offset >= 0 ? offset * 100 : offset;
        }

        /// <summary>
        /// Returns the same value as getSVIDOffset.
        /// </summary>
        public override long getSVIDMaxVol()
        {
            return getSVIDOffset();
        }

        /// <summary>
        /// Reads mailbox command 0x12, the read side of the 0x13 write in setSVIDVol. Replies below
        /// 0x4cd are replaced by 0x733 rather than by the lower bound, and replies above 0xc28 are
        /// clamped to 0xc28. Zero therefore reads as 0x733 = 1843: 1843/1024 = 1.7998,
        /// (17998.05+5)/10 = 1800, returned as 180000. There is no -1 path, and the VCCIN table has
        /// no Auto entry.
        /// </summary>
        public override long getSVIDOffset()
        {
            long offset = 0;
            int MailBoxData = 0;
            Class_MSICPUService.getMailBoxData(0x12, 0, ref MailBoxData);
            offset = MailBoxData < 0x4cd ? 0x733 : MailBoxData > 0xc28 ? 0xc28 : MailBoxData;
            double Average = Convert.ToDouble(offset) / 1024.0;
            offset = Convert.ToInt32((long)((Average * 10000 + 5) / 10));
            return offset * 100;
        }


        /// <summary>
        /// Same decoding as getVCoreOffset for mailbox command 0x10 with second argument 2, the
        /// pair setRingVol writes through 0x11.
        /// </summary>
        public override long getRingOffset()
        {
            long offset = 0;
            int MailBoxData = 0;
            Class_MSICPUService.getMailBoxData(0x10, 0x2, ref MailBoxData);
            offset = MailBoxData == 0 ? -1 : MailBoxData < 0x333 ? 0x333 : MailBoxData > 0x733 ? 0x733 : MailBoxData;
            if (offset >= 0)
            {
                double Average = Convert.ToDouble(offset) / 1024.0;
                offset = Convert.ToInt32((long)((Average * 10000 + 5) / 10));
            }
            return offset >= 0 ? offset * 100 : offset;
        }

        /// <summary>
        /// Same decoding with second argument 1, the pair setGTVol writes.
        /// </summary>
        public override long getGTOffset()
        {
            long offset = 0;
            int MailBoxData = 0;
            Class_MSICPUService.getMailBoxData(0x10, 0x1, ref MailBoxData);
            offset = MailBoxData == 0 ? -1 : MailBoxData < 0x333 ? 0x333 : MailBoxData > 0x733 ? 0x733 : MailBoxData;
            if (offset >= 0)
            {
                double Average = Convert.ToDouble(offset) / 1024.0;
                offset = Convert.ToInt32((long)((Average * 10000 + 5) / 10));
            }
            return offset >= 0 ? offset * 100 : offset;
        }

        /// <summary>
        /// Reads an offset from the CPU service's offset mailbox for index Vol; getVol passes 0 for
        /// CPU, 2 for Ring, 1 for GT, 3 for SA, 4 and 5 for the IO items. Non-negative replies are
        /// scaled like getVCoreOffset but without clamping: 51 gives 51/1024 = 0.0498,
        /// (498.05+5)/10 = 50, returned as 5000, the inverse of setVolOffset with 5000. A negative
        /// reply skips the scaling and is multiplied by 100 directly.
        /// </summary>
        public override long getVolOffset(int Vol)
        {
            long offset = 0;
            int MailBoxData = 0;
            Class_MSICPUService.getMailBoxOffsetData(Vol, ref MailBoxData);
            offset = MailBoxData;
            if (offset >= 0)
            {
                double Average = Convert.ToDouble(offset) / 1024.0;
                offset = Convert.ToInt32((long)((Average * 10000 + 5) / 10));
            }
            return offset * 100;
        }

        public override long checkCPUOVSwitch()
        {
            return 0;
        }

        /// <summary>
        /// Returns a cached temperature per HWTEMP code and refreshes it only with bHWAction and a
        /// non-empty label. CPU_T and CPU_TJMax read the CPU service on every call, MLA is 0, and
        /// codes without a case return 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int temp = 0;
            switch ((Mainboard.HWTEMP)Temp)
            {
                case Mainboard.HWTEMP.CPU:
                    if (bHWAction && SystemInfor((int)Mainboard.HWTEMP.CPU) != "")
                    {
                        // SuperIO register 0xf0 is the first source; 0 or 255 counts as no
                        // reading, and the value then becomes the CPU service's Tjmax minus its
                        // core-temperature reading, so 100 and 38 give 62.
                        m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(0xf0);
                        if (m_CPUTemp == 0 || m_CPUTemp == 255)
                            m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                    }
                    temp = m_CPUTemp;
                    break;
                case Mainboard.HWTEMP.SYSTEM:
                    if (bHWAction && SystemInfor((int)Mainboard.HWTEMP.SYSTEM) != "")
                    {
                        // Readings of 0xff are discarded and the previous system temperature kept.
                        int nT = Class_PELRAVELSuperIOService.hw_GetnVolt(0x90);
                        m_SYSTemp = nT < 0xff ? nT : m_SYSTemp;
                    }
                    temp = m_SYSTemp;
                    break;
                case Mainboard.HWTEMP.MLA:
                    temp = 0x00;
                    break;
                case Mainboard.HWTEMP.CPU_T:
                    temp = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case Mainboard.HWTEMP.CPU_TJMax:
                    temp = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;

                //drMOS Temp
                case Mainboard.HWTEMP.drTemp1:
                    // Each drMOS case stores the fixed number written in it on a refresh (20, 25,
                    // 30 up to 65 for drTemp1 to drTemp10); no sensor is read.
                    if (bHWAction && SystemInfor((int)Mainboard.HWTEMP.drTemp1) != "")
                        m_MOSTemp1 = 0x14;
                    temp = m_MOSTemp1;
                    break;
                case Mainboard.HWTEMP.drTemp2:
                    if (bHWAction && SystemInfor((int)Mainboard.HWTEMP.drTemp2) != "")
                        m_MOSTemp2 = 0x19;
                    temp = m_MOSTemp2;
                    break;
                case Mainboard.HWTEMP.drTemp3:
                    if (bHWAction && SystemInfor((int)Mainboard.HWTEMP.drTemp3) != "")
                        m_MOSTemp3 = 0x1e;
                    temp = m_MOSTemp3;
                    break;
                case Mainboard.HWTEMP.drTemp4:
                    if (bHWAction && SystemInfor((int)Mainboard.HWTEMP.drTemp4) != "")
                        m_MOSTemp4 = 0x23;
                    temp = m_MOSTemp4;
                    break;
                case Mainboard.HWTEMP.drTemp5:
                    if (bHWAction && SystemInfor((int)Mainboard.HWTEMP.drTemp5) != "")
                        m_MOSTemp5 = 0x28;
                    temp = m_MOSTemp5;
                    break;
                case Mainboard.HWTEMP.drTemp6:
                    if (bHWAction && SystemInfor((int)Mainboard.HWTEMP.drTemp6) != "")
                        m_MOSTemp6 = 0x2d;
                    temp = m_MOSTemp6;
                    break;
                case Mainboard.HWTEMP.drTemp7:
                    if (bHWAction && SystemInfor((int)Mainboard.HWTEMP.drTemp7) != "")
                        m_MOSTemp7 = 0x32;
                    temp = m_MOSTemp7;
                    break;
                case Mainboard.HWTEMP.drTemp8:
                    if (bHWAction && SystemInfor((int)Mainboard.HWTEMP.drTemp8) != "")
                        m_MOSTemp8 = 0x37;
                    temp = m_MOSTemp8;
                    break;
                case Mainboard.HWTEMP.drTemp9:
                    if (bHWAction && SystemInfor((int)Mainboard.HWTEMP.drTemp9) != "")
                        m_MOSTemp9 = 0x3c;
                    temp = m_MOSTemp9;
                    break;
                case Mainboard.HWTEMP.drTemp10:
                    if (bHWAction && SystemInfor((int)Mainboard.HWTEMP.drTemp10) != "")
                        m_MOSTemp10 = 0x41;
                    temp = m_MOSTemp10;
                    break;
            }
            return temp;
        }

        /// <summary>
        /// Create Voltage List
        /// </summary>
        /// <param name="Vol"></param>
        /// <param name="csItem"></param>
        /// <returns></returns>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int nCount = 0;
            string str;
            switch ((Mainboard.SYSTEMINFOR)Vol)
            {
                case Mainboard.SYSTEMINFOR.GT_Ratio:
                    nCount = vt.GPURatio.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        // Ratios get one decimal: 22 becomes "22.0".
                        str = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, str);
                    }
                    break;
                case Mainboard.SYSTEMINFOR.PLL_Override:
                    // PLL choices are copied as text and nCount stays 0.
                    for (int i = 0; i < vt.PLLOverride.Count(); i++)
                        csItem.Insert(i, vt.PLLOverride[i]);
                    break;
                case Mainboard.SYSTEMINFOR.Ring_Ratio:
                    nCount = vt.RingRatio.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        // -1 is the Auto choice that getVol and getVolDefault map ring ratios 0
                        // and 80 to.
                        if (vt.RingRatio[i] == -1)
                            str = "Auto";
                        else
                            str = string.Format("{0:0.0}", vt.RingRatio[i]);

                        csItem.Insert(i, str);
                    }
                    break;
                case Mainboard.SYSTEMINFOR.CPURatio:
                    nCount = vt.Multiplier.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        str = string.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, str);
                    }
                    break;
                case Mainboard.SYSTEMINFOR.FSB_Strap:
                    nCount = vt.FSB.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        str = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, str);
                    }
                    break;
                #region CPU
                //CPU
                case Mainboard.SYSTEMINFOR.VCCIN_Voltage:
                    nCount = vt.Vol1.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        if (vt.Vol1[i] == -1)
                            str = string.Format("Auto", vt.Vol1[i] / (double)VOLT_UNIT);
                        else
                            str = string.Format("{0:0.0000}", vt.Vol1[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, str);
                    }
                    break;
                case Mainboard.SYSTEMINFOR.IA_Core_Voltage:
                    nCount = vt.Vol2.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            str = string.Format("Auto", vt.Vol2[i] / (double)VOLT_UNIT);
                        else
                            str = string.Format("{0:0.0000}", vt.Vol2[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, str);
                    }
                    break;
                case Mainboard.SYSTEMINFOR.Ring_Voltage:
                    nCount = vt.Vol3.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        if (vt.Vol3[i] == -1)
                            str = string.Format("Auto", vt.Vol3[i] / (double)VOLT_UNIT);
                        else
                            str = string.Format("{0:0.0000}", vt.Vol3[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, str);
                    }
                    break;
                case Mainboard.SYSTEMINFOR.System_Agent_Voltage:
                    nCount = vt.Vol4.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        // No Auto entry in this table; the first line shown is position 0, 0.7000
                        // for the raw value 0xA3.
                        str = string.Format("{0:0.0000}", vt.Vol4[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, str);

                    }
                    break;
                case Mainboard.SYSTEMINFOR.IO_Analog_Voltage:
                    nCount = vt.Vol5.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        str = string.Format("{0:0.0000}", vt.Vol5[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, str);

                    }
                    break;
                case Mainboard.SYSTEMINFOR.IO_Digital_Voltage:
                    nCount = vt.Vol6.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        str = string.Format("{0:0.0000}", vt.Vol6[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, str);

                    }
                    break;
                #endregion
                #region DRAM
                // The four VREF items share one DDRRef list, so their choices are identical; they
                // differ only in the SMB register getVol and setVol use.
                case Mainboard.SYSTEMINFOR.CPU_VREF:
                case Mainboard.SYSTEMINFOR.System_Agent_VREF:
                case Mainboard.SYSTEMINFOR.PCH_VREF:
                case Mainboard.SYSTEMINFOR.DRAM_VREF:
                    nCount = vt.DDRRef.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        str = string.Format("{0:0.0000}", vt.DDRRef[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, str);

                    }
                    break;
                case Mainboard.SYSTEMINFOR.GT_VREF:
                    nCount = vt.DDRRef5.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            str = string.Format("Auto", vt.DDRRef5[i] / (double)VOLT_UNIT);
                        else
                            str = string.Format("{0:0.0000}", vt.DDRRef5[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, str);

                    }
                    break;
                case Mainboard.SYSTEMINFOR.GT_Slice_Voltage:
                    nCount = vt.DDRRef6.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        str = string.Format("{0:0.0000}", vt.DDRRef6[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, str);

                    }
                    break;
                case Mainboard.SYSTEMINFOR.GT_Unslice_Voltage:
                    nCount = vt.DDRRef7.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        str = string.Format("{0:0.0000}", vt.DDRRef7[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, str);

                    }
                    break;
                #endregion

                #region Offset
                // All six offset items display the VolOffset1 list, 0.0000 to 0.9900 in steps of
                // 0.0010; the six VolOffset tables are built identically, so a position means the
                // same offset in each.
                case Mainboard.SYSTEMINFOR.CPU_Voltage_Offset:
                case Mainboard.SYSTEMINFOR.Ring_Voltage_Offset:
                case Mainboard.SYSTEMINFOR.GT_Voltage_Offset:
                case Mainboard.SYSTEMINFOR.SA_Voltage_Offset:
                case Mainboard.SYSTEMINFOR.IO_Analog_Voltage_Offset:
                case Mainboard.SYSTEMINFOR.IO_Digital_Voltage_Offset:
                    nCount = vt.VolOffset1.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        str = string.Format("{0:0.0000}", vt.VolOffset1[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, str);

                    }
                    break;
                #endregion

                #region Fan
                // Strings from "100 rpm" to "5000 rpm", built in buildTable.
                case Mainboard.SYSTEMINFOR.CPU_Fan_Threshold:
                    for (int i = 0; i < csFanThreshold.Count(); i++)
                        csItem.Insert(i, csFanThreshold[i]);
                    break;
                #endregion

                #region Phase
                // CPU_Phase offers "Auto" and "Disable" from csPhase1.
                case Mainboard.SYSTEMINFOR.CPU_Phase:
                    for (int i = 0; i < csPhase1.Count(); i++)
                        csItem.Insert(i, csPhase1[i]);
                    break;
                case Mainboard.SYSTEMINFOR.drMOS1_Phase:
                case Mainboard.SYSTEMINFOR.drMOS2_Phase:
                case Mainboard.SYSTEMINFOR.drMOS3_Phase:
                case Mainboard.SYSTEMINFOR.drMOS4_Phase:
                case Mainboard.SYSTEMINFOR.drMOS5_Phase:
                    for (int i = 0; i < csPhase2To6.Count(); i++)
                        csItem.Insert(i, csPhase2To6[i]);
                    break;
                #endregion

                // Fan items share the four percentage strings "100", "75", "50" and "25", whose
                // positions 0–3 are the pos values setFanControl accepts.
                case Mainboard.SYSTEMINFOR.CPU_Fan:
                case Mainboard.SYSTEMINFOR.CPU_Fan2:
                case Mainboard.SYSTEMINFOR.SYSTEM_Fan1:
                case Mainboard.SYSTEMINFOR.SYSTEM_Fan2:
                case Mainboard.SYSTEMINFOR.SYSTEM_Fan3:
                case Mainboard.SYSTEMINFOR.SYSTEM_Fan4:
                    for (int i = 0; i < csFanCtl.Count(); i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
            }

            return nCount;
        }

        /// <summary>
        /// Reads the clock service on every call, whatever bHWAction is.
        /// </summary>
        public override double getCPUClock(bool bHWAction = false)
        {
            double cpuclock = 0;
            cpuclock = Class_PELRAVELClockService.GetClockValue();
            return cpuclock;
        }

        /// <summary>
        /// Passes fsb to the clock service with an empty second argument and returns false in every
        /// case.
        /// </summary>
        public override bool setCPUClock(double fsb, string blck = "")
        {
            Class_PELRAVELClockService.SetClockValue(fsb, "");
            return false;
        }

        /// <summary>
        /// SetByBios is forwarded unchanged to the CPU service.
        /// </summary>
        public override void setCPUMutilper(float value, bool SetByBios = false)
        {
            Class_MSICPUService.setCPUMutilper(value, SetByBios);
        }

        public override void setRingMutilper(float value)
        {
            Class_MSICPUService.setRingMutilper(value);
        }

        /// <summary>
        /// Uses the cached core count, so getCPUCoreAndThreadNumber must run first.
        /// </summary>
        public override void setCoreCPUMutilper(List<float> ratio)
        {
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }

        /// <summary>
        /// Three MSR 0x150 accesses in a fixed order: write with 0x0 and command word 0x80000010,
        /// read the returned low dword, clear its low 8 bits, then write that value with command
        /// word 0x80000011. A read of 0x00002A23 is written back as 0x00002A00.
        /// </summary>
        public override void setCPUMutilperMailbox(float value)
        {
            UInt32 bVal = 0;
            UInt32 temp1 = 0;

            Class_PELRAVELCommService.writeMSR(0x150, 0x0, 0x80000010);
            bVal = Class_PELRAVELCommService.readMSR(0x150, ref temp1);
            bVal &= Convert.ToUInt32(0xFFFFFF00);

            Class_PELRAVELCommService.writeMSR(0x150, bVal, 0x80000011);
        }

        /// <summary>
        /// Per-core ratio limits, applied for the cached m_CoreNo cores.
        /// </summary>
        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }

        /// <summary>
        /// Reads SuperIO fan register 0xc2 only with bHWAction, a non-empty label and no fan write
        /// in progress; readings of 0x4444 or more are dropped and the last good value is returned.
        /// CPU_Fan2, SYSTEM_Fan1, SYSTEM_Fan2 and SYSTEM_Fan3 follow the same pattern with their
        /// own registers.
        /// </summary>
        public override int getCPUFan(bool bHWAction = false)
        {
            int temp = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_Fan) != "")
                {
                    temp = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc2);
                    if (temp < 0x4444)
                        m_CPUFan = temp;
                }
            }
            return m_CPUFan;
        }

        public override int getCPUFan2(bool bHWAction = false)
        {
            int temp = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_Fan2) != "")
                {
                    temp = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc0);
                    if (temp < 0x4444)
                        m_CPUFan2 = temp;
                }
            }
            return m_CPUFan2;
        }

        public override int getSYSFan1(bool bHWAction = false)
        {
            int temp = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SYSTEM_Fan1) != "")
                {
                    temp = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc4);
                    if (temp < 0x4444)
                        m_SYSFan1 = temp;
                }
            }
            return m_SYSFan1;
        }

        public override int getSYSFan2(bool bHWAction = false)
        {
            int temp = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SYSTEM_Fan2) != "")
                {
                    // Reads register 0xc4, the same register as getSYSFan1.
                    temp = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc4);
                    if (temp < 0x4444)
                        m_SYSFan2 = temp;
                }
            }
            return m_SYSFan2;
        }

        public override int getSYSFan3(bool bHWAction = false)
        {
            int temp = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SYSTEM_Fan3) != "")
                {
                    temp = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc8);
                    if (temp < 0x4444)
                        m_SYSFan3 = temp;
                }
            }
            return m_SYSFan3;
        }

        /// <summary>
        /// Differs from the other fan getters: it ignores bsetFanControl, stores the raw reading
        /// even when it is out of range, and hides readings above 0x4444 as 0 only in the return
        /// value; exactly 0x4444 is returned as read.
        /// </summary>
        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SYSTEM_Fan4) != "")
                m_SYSFan4 = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc0);
            return m_SYSFan4 > 0x4444 ? 0 : m_SYSFan4;
        }

        public override int getSYSFan5(bool bHWAction = false)
        {
            // Returns 0 and also resets the cached field to 0.
            return m_SYSFan5 = 0;
        }

        /// <summary>
        /// For item Vol it optionally refreshes a cached value from hardware, reports a table
        /// position through pos1, and returns the cached value divided by VOLT_UNIT. pos1 is reset
        /// to 0 first and stays 0 when no hardware read happens, so callers wanting a position pass
        /// bHWAction = true. For the SMB-register items an unlisted raw byte gives pos1 = -1 and
        /// the cache keeps its old value; items without a case return 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float fvol = 0;
            byte val = 0x00;
            int tFrequency;
            double tCPU;

            pos1 = 0;
            switch ((Mainboard.SYSTEMINFOR)Vol)
            {
                case Mainboard.SYSTEMINFOR.GT_Frequency:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.GT_Frequency) != "")
                    {
                        tFrequency = 0;
                        // Reads 0xFED15949; that value times half the base clock is the GT
                        // frequency. With 22 and a clock of 100 the cache holds 22*50*100000 and
                        // the method returns 1100 after the final division; a clock reading of 0
                        // is replaced by 100.
                        tFrequency = Class_PELRAVELCommService.readMemory(0xFED15949);
                        tCPU = getCPUClock(true) == 0 ? 100.0 : getCPUClock();
                        m_GPUFrequency = tFrequency * (float)((double)tCPU / 2.0) * VOLT_UNIT;
                    }
                    fvol = m_GPUFrequency;
                    break;
                case Mainboard.SYSTEMINFOR.GT_Ratio:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.GT_Frequency) != "")
                    {
                        tFrequency = 0;
                        tFrequency = Class_PELRAVELCommService.readMemory(0xFED15949);
                        // GT_Ratio checks the GT_Frequency label, reads the same address, and
                        // returns the position itself divided by VOLT_UNIT; the usable index is in
                        // pos1.
                        pos1 = vt.GPURatio.IndexOf(tFrequency);
                    }
                    fvol = pos1;
                    break;
                case Mainboard.SYSTEMINFOR.Ring_Ratio:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.Ring_Ratio) != "")
                    {
                        float value = getRingsetMutilper(true);
                        // A set ratio of 0 or 80 is treated as Auto and looked up as -1, the entry
                        // getVolCount shows as Auto.
                        float rr = (value == 0 || value == 80) ? -1 : (float)value;
                        pos1 = vt.RingRatio.IndexOf(rr);
                    }
                    fvol = pos1;
                    break;
                case Mainboard.SYSTEMINFOR.VCCIN_Voltage:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.VCCIN_Voltage) != "")
                    {
                        m_Vol1 = getSVIDOffset();
                        // Snaps the decoded voltage to the nearest VCCIN entry: OrderBy sorts by
                        // distance from GetVoltageDiscount and is stable, so on a tie the earlier
                        // entry wins, and IndexOf gives its position. 180000 matches position 600
                        // exactly (120000 + 600*100). The cache is overwritten with the table
                        // value, so later cached calls return a listed voltage.
                        pos1 = vt.Vol1.IndexOf((int)(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p))).First());
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    fvol = m_Vol1;
                    break;
                case Mainboard.SYSTEMINFOR.IA_Core_Voltage:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.IA_Core_Voltage) != "")
                    {
                        // getVCoreVID is 0, so this is the decoded offset alone; a -1 from a zero
                        // mailbox reply lands on the Auto entry at position 0.
                        m_Vol2 = (getVCoreVID() + getVCoreOffset());
                        pos1 = vt.Vol2.IndexOf((int)(vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p))).First());
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count)
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    fvol = m_Vol2;
                    break;
                case Mainboard.SYSTEMINFOR.Ring_Voltage:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.Ring_Voltage) != "")
                    {
                        m_Vol3 = getRingOffset();
                        pos1 = vt.Vol3.IndexOf((int)(vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, p))).First());
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count)
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    fvol = m_Vol3;
                    break;
                case Mainboard.SYSTEMINFOR.System_Agent_Voltage:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.System_Agent_Voltage) != "")
                    {
                        // Byte read from SMB slave 0x26 register 0x02; 0x40 is treated as 0 before
                        // the lookup. Vol4ToSMBVal lists 0xA3 down to 0x81 first and 0x00 to 0x7F
                        // after, so register 0x05 is position 35 + 5 = 40, the entry 110000,
                        // returned as 1.1.
                        val = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x02));
                        if (val == 0x40)
                            val = 0x0;
                        pos1 = vt.Vol4ToSMBVal.IndexOf((int)val);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    fvol = m_Vol4;
                    break;
                case Mainboard.SYSTEMINFOR.IO_Analog_Voltage:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.IO_Analog_Voltage) != "")
                    {
                        // Same scheme on register 0x03; raw 0x00 is position 70 of the Vol5 lists,
                        // 150000.
                        val = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x03));
                        if (val == 0x40)
                            val = 0x0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf((int)val);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    fvol = m_Vol5;
                    break;
                case Mainboard.SYSTEMINFOR.IO_Digital_Voltage:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.IO_Digital_Voltage) != "")
                    {
                        // Register 0x01; raw 0x42 and 0x41 are positions 0 and 1, and 0x00 is
                        // position 2.
                        val = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x01));
                        if (val == 0x40)
                            val = 0x0;
                        pos1 = vt.Vol6ToSMBVal.IndexOf((int)val);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    fvol = m_Vol6;
                    break;
                case Mainboard.SYSTEMINFOR.CPU_VREF:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_VREF) != "")
                    {
                        // CPU_VREF reads slave 0x28 register 0x03; raw 0x00 is position 126 of
                        // DDRRefToSMBVal, which is 75000.
                        val = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x03));
                        if (val == 0x40)
                            val = 0x0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    fvol = m_RefVol1;
                    break;
                case Mainboard.SYSTEMINFOR.System_Agent_VREF:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.System_Agent_VREF) != "")
                    {
                        // System_Agent_VREF uses slave and register 0xFF, the REFVOL2 pair of the
                        // enum above.
                        val = Convert.ToByte(Class_MSISMBService.ByteRead(0xFF, 0xFF));
                        if (val == 0x40)
                            val = 0x0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol2 = vt.DDRRef[pos1];
                    }
                    fvol = m_RefVol2;
                    break;
                case Mainboard.SYSTEMINFOR.PCH_VREF:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.PCH_VREF) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x01));
                        if (val == 0x40)
                            val = 0x0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol3 = vt.DDRRef[pos1];
                    }
                    fvol = m_RefVol3;
                    break;
                case Mainboard.SYSTEMINFOR.DRAM_VREF:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.DRAM_VREF) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x02));
                        if (val == 0x40)
                            val = 0x0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol4 = vt.DDRRef[pos1];
                    }
                    fvol = m_RefVol4;
                    break;
                case Mainboard.SYSTEMINFOR.GT_VREF:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.GT_VREF) != "")
                    {
                        // Decoded from the GT mailbox reply and snapped to the nearest DDRRef5
                        // entry, like the core and ring voltages; a -1 reply lands on the Auto
                        // entry at position 0.
                        m_RefVol5 = getGTOffset();
                        pos1 = vt.DDRRef5.IndexOf((int)(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p))).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count())
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    fvol = m_RefVol5;
                    break;
                case Mainboard.SYSTEMINFOR.GT_Slice_Voltage:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.GT_Slice_Voltage) != "")
                    {
                        // GT slice and unslice read slave 0x20 registers 0x01 and 0x02 without the
                        // 0x40 substitution; raw value i is position i.
                        val = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x01));
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf((int)val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    fvol = m_RefVol6;
                    break;
                case Mainboard.SYSTEMINFOR.GT_Unslice_Voltage:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.GT_Unslice_Voltage) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x02));
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf((int)val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    fvol = m_RefVol7;
                    break;
                case Mainboard.SYSTEMINFOR.CPU_Voltage_Offset:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_Voltage_Offset) != "")
                    {
                        // Offsets are found by exact value, not by nearest entry: 5000 gives
                        // position 50, and a value outside 0–99000 or not a multiple of 100 gives
                        // -1.
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    fvol = m_VolOffset1;
                    break;
                case Mainboard.SYSTEMINFOR.Ring_Voltage_Offset:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.Ring_Voltage_Offset) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    fvol = m_VolOffset2;
                    break;
                case Mainboard.SYSTEMINFOR.GT_Voltage_Offset:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.GT_Voltage_Offset) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    fvol = m_VolOffset3;
                    break;
                case Mainboard.SYSTEMINFOR.SA_Voltage_Offset:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SA_Voltage_Offset) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    fvol = m_VolOffset4;
                    break;
                case Mainboard.SYSTEMINFOR.IO_Analog_Voltage_Offset:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.IO_Analog_Voltage_Offset) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    fvol = m_VolOffset5;
                    break;
                case Mainboard.SYSTEMINFOR.IO_Digital_Voltage_Offset:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.IO_Digital_Voltage_Offset) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    fvol = m_VolOffset6;
                    break;
                case Mainboard.SYSTEMINFOR.GT_Voltage:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.GT_Voltage) != "")
                    {
                        // SuperIO register 0x8B read once, with no retry unlike the cases below;
                        // multiplying by 100 and dividing by VOLT_UNIT gives reading/1000, so 1050
                        // returns 1.05.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }
                    fvol = m_HWVol1 * 100;
                    break;
                case Mainboard.SYSTEMINFOR.DRAM_Voltage:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.DRAM_Voltage) != "")
                    {
                        // Retries while the reading is zero or negative: each pass reads first and
                        // stops once seven reads have been made, so a dead sensor returns its last
                        // non-positive reading after seven attempts. The DRAM reading is doubled
                        // first: 675 becomes 1350 and returns 1.35.
                        int try_count = 0;
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8d) * 2.0f;
                            if (try_count > 5)
                                break;
                            try_count++;
                        } while (m_HWVol2 <= 0f);
                    }
                    fvol = m_HWVol2 * 100;
                    break;
                case Mainboard.SYSTEMINFOR.CPU_IO_Voltage:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_IO_Voltage) != "")
                    {
                        int try_count = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8c);
                            if (try_count > 5)
                                break;
                            try_count++;
                        } while (m_HWVol3 <= 0f);
                    }
                    fvol = m_HWVol3 * 100;
                    break;
                case Mainboard.SYSTEMINFOR.VCCIN_HW_Voltage:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.VCCIN_HW_Voltage) != "")
                    {
                        int try_count = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x85);
                            if (try_count > 5)
                                break;
                            try_count++;
                        } while (m_HWVol4 <= 0f);
                    }
                    fvol = m_HWVol4 * 100;
                    break;
                case Mainboard.SYSTEMINFOR.VCC_5V:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.VCC_5V) != "")
                    {
                        int try_count = 0;
                        do
                        {
                            // Register 0x80 is doubled like the DRAM reading: 2500 becomes 5000
                            // and returns 5.0.
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2.0f;
                            if (try_count > 5)
                                break;
                            try_count++;
                        } while (m_HWVol5 <= 0f);
                    }
                    fvol = m_HWVol5 * 100;
                    break;
                case Mainboard.SYSTEMINFOR.VCC_3V3:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.VCC_3V3) != "")
                    {
                        int try_count = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (try_count > 5)
                                break;
                            try_count++;
                        } while (m_HWVol6 <= 0f);
                    }
                    fvol = m_HWVol6 * 100;
                    break;
                case Mainboard.SYSTEMINFOR.VCCSA_HW_Voltage:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.VCCSA_HW_Voltage) != "")
                    {
                        int try_count = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (try_count > 5)
                                break;
                            try_count++;
                        } while (m_HWVol7 <= 0f);
                    }
                    fvol = m_HWVol7 * 100;
                    break;
            }

            // Every case leaves a value in table units, so this one division converts all of them;
            // for the two ratio cases it divides a position.
            return fvol / VOLT_UNIT;
        }

        /// <summary>
        /// Returns the table position of an item's default as a double, or -1 when the default is
        /// not in the table or the item has no case.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double pos = -1;

            switch ((Mainboard.SYSTEMINFOR)Vol)
            {
                case Mainboard.SYSTEMINFOR.Ring_Ratio:
                    {
                        float value = 0;
                        value = getDefaultRingMutilper();

                        // A default ring ratio of 0 or 80 means Auto, position 0 of RingRatio.
                        if ((int)value == 0 || (int)value == 80)
                        {
                            // auto
                            pos = 0;
                        }
                        else
                        {
                            pos = vt.RingRatio.IndexOf((int)value);
                        }
                    }
                    break;
                case Mainboard.SYSTEMINFOR.CPURatio:
                    {
                        int UnderLoad = 0;
                        int FusedRatio = 0;
                        // Only the first of the two values the CPU service returns is looked up in
                        // the multiplier list.
                        Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref UnderLoad, ref FusedRatio);
                        pos = vt.Multiplier.IndexOf(UnderLoad);
                    }
                    break;
                case Mainboard.SYSTEMINFOR.GT_Ratio:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.GT_Frequency) != "")
                    {
                        int tFrequency = 0;
                        // The default GT ratio comes from 0xFED15998, a different address from the
                        // current ratio read in getVol.
                        tFrequency = Class_PELRAVELCommService.readMemory(0xFED15998);
                        pos = Convert.ToDouble(vt.GPURatio.IndexOf(tFrequency));
                    }
                    break;
                case Mainboard.SYSTEMINFOR.VCCIN_Voltage:
                    // The VCCIN default is 180000, position 600. The first-entry check switches to
                    // -1 for tables that start with an Auto entry; this table does not, but
                    // indexing [0] still needs the table built, or it throws.
                    long Vol1 = 180000;
                    if (vt.Vol1[0] < 0)
                        Vol1 = -1;
                    pos = vt.Vol1.IndexOf(Vol1);
                    break;
                case Mainboard.SYSTEMINFOR.IA_Core_Voltage:
                    // The core table starts with -1, so the default becomes -1, which is position
                    // 0, Auto.
                    long Vol2 = 120000;
                    if (vt.Vol2[0] < 0)
                        Vol2 = -1;
                    pos = vt.Vol2.IndexOf(Vol2);
                    break;
                case Mainboard.SYSTEMINFOR.Ring_Voltage:
                    long Vol3 = 120000;
                    if (vt.Vol3[0] < 0)
                        Vol3 = -1;
                    pos = vt.Vol3.IndexOf(Vol3);
                    break;
                case Mainboard.SYSTEMINFOR.System_Agent_Voltage:
                    // SMB-register items default to the position of raw value 0: 35 (105000) for
                    // System Agent, 70 (150000) for IO Analog and 2 (150000) for IO Digital.
                    pos = vt.Vol4ToSMBVal.IndexOf(0x0);
                    break;
                case Mainboard.SYSTEMINFOR.IO_Analog_Voltage:
                    pos = vt.Vol5ToSMBVal.IndexOf(0x0);
                    break;
                case Mainboard.SYSTEMINFOR.IO_Digital_Voltage:
                    pos = vt.Vol6ToSMBVal.IndexOf(0x0);
                    break;
                case Mainboard.SYSTEMINFOR.CPU_VREF:
                case Mainboard.SYSTEMINFOR.System_Agent_VREF:
                case Mainboard.SYSTEMINFOR.PCH_VREF:
                case Mainboard.SYSTEMINFOR.DRAM_VREF:
                    // Raw 0 is position 126 in DDRRef, 75000.
                    pos = vt.DDRRefToSMBVal.IndexOf(0x0);
                    break;
                case Mainboard.SYSTEMINFOR.GT_VREF:
                    // The GT table starts with Auto, so the default is position 0.
                    long Vol5 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        Vol5 = -1;
                    pos = vt.DDRRef5.IndexOf(Vol5);
                    break;
                case Mainboard.SYSTEMINFOR.GT_Slice_Voltage:
                    // Raw 0 is position 0 in both GT tables: 180000 for slice and 90000 for
                    // unslice.
                    pos = vt.DDRRef6ToSMBVal.IndexOf(0x0);
                    break;
                case Mainboard.SYSTEMINFOR.GT_Unslice_Voltage:
                    pos = vt.DDRRef7ToSMBVal.IndexOf(0x0);
                    break;
                case Mainboard.SYSTEMINFOR.CPU_Voltage_Offset:
                case Mainboard.SYSTEMINFOR.Ring_Voltage_Offset:
                case Mainboard.SYSTEMINFOR.GT_Voltage_Offset:
                case Mainboard.SYSTEMINFOR.SA_Voltage_Offset:
                case Mainboard.SYSTEMINFOR.IO_Analog_Voltage_Offset:
                case Mainboard.SYSTEMINFOR.IO_Digital_Voltage_Offset:
                    // All offsets default to 0, position 0.
                    pos = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return pos;
        }

        /// <summary>
        /// True when the entry at pos reaches the item's Upper threshold; FSB instead warns
        /// strictly outside 97–103. pos must be a valid index or the list indexer throws, and Auto
        /// entries (-1) never warn. VCCIN position 1100 is 230000 and warns; 1099 is 229900 and
        /// does not.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool isW = false;

            switch ((Mainboard.SYSTEMINFOR)Vtype)
            {
                case Mainboard.SYSTEMINFOR.FSB_Strap:
                    if (vt.FSB[pos] > (float)VOLTAGE_THRESHOLD.FSB_Upper ||
                        vt.FSB[pos] < (float)VOLTAGE_THRESHOLD.FSB_Lower)
                        isW = true;
                    break;
                case Mainboard.SYSTEMINFOR.VCCIN_Voltage:
                    if (vt.Vol1[pos] >= (long)VOLTAGE_THRESHOLD.Vol1_Upper)
                        isW = true;
                    break;
                case Mainboard.SYSTEMINFOR.IA_Core_Voltage:
                    if (vt.Vol2[pos] >= (long)VOLTAGE_THRESHOLD.Vol2_Upper)
                        isW = true;
                    break;
                case Mainboard.SYSTEMINFOR.Ring_Voltage:
                    if (vt.Vol3[pos] >= (long)VOLTAGE_THRESHOLD.Vol3_Upper)
                        isW = true;
                    break;
                case Mainboard.SYSTEMINFOR.System_Agent_Voltage:
                    if (vt.Vol4[pos] >= (long)VOLTAGE_THRESHOLD.Vol4_Upper)
                        isW = true;
                    break;
                case Mainboard.SYSTEMINFOR.IO_Analog_Voltage:
                    if (vt.Vol5[pos] >= (long)VOLTAGE_THRESHOLD.Vol5_Upper)
                        isW = true;
                    break;
                case Mainboard.SYSTEMINFOR.IO_Digital_Voltage:
                    if (vt.Vol6[pos] >= (long)VOLTAGE_THRESHOLD.Vol6_Upper)
                        isW = true;
                    break;
                case Mainboard.SYSTEMINFOR.CPU_VREF:
                case Mainboard.SYSTEMINFOR.System_Agent_VREF:
                case Mainboard.SYSTEMINFOR.PCH_VREF:
                case Mainboard.SYSTEMINFOR.DRAM_VREF:
                    if (vt.DDRRef[pos] >= (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                        isW = true;
                    break;
                case Mainboard.SYSTEMINFOR.GT_VREF:
                    if (vt.DDRRef5[pos] >= (long)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        isW = true;
                    break;
                case Mainboard.SYSTEMINFOR.GT_Slice_Voltage:
                    if (vt.DDRRef6[pos] >= (long)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        isW = true;
                    break;
                case Mainboard.SYSTEMINFOR.GT_Unslice_Voltage:
                    if (vt.DDRRef7[pos] >= (long)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        isW = true;
                    break;
                case Mainboard.SYSTEMINFOR.CPU_Voltage_Offset:
                case Mainboard.SYSTEMINFOR.Ring_Voltage_Offset:
                    // Position 50 of VolOffset2 is 5000, exactly the limit, and warns.
                    if (vt.VolOffset2[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset1_Upper)
                        isW = true;
                    break;
                case Mainboard.SYSTEMINFOR.GT_Voltage_Offset:
                    if (vt.VolOffset3[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        isW = true;
                    break;
                case Mainboard.SYSTEMINFOR.SA_Voltage_Offset:
                case Mainboard.SYSTEMINFOR.IO_Analog_Voltage_Offset:
                case Mainboard.SYSTEMINFOR.IO_Digital_Voltage_Offset:
                    // SA and both IO offsets share VolOffset4 and its 20000 limit, position 200.
                    if (vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        isW = true;
                    break;
                    
            }
            return isW;
        }


        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string sWarning = "";
            int voltage;

            switch ((Mainboard.SYSTEMINFOR)Vtype)
            {
                case Mainboard.SYSTEMINFOR.FSB_Strap:
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case Mainboard.SYSTEMINFOR.VCCIN_Voltage:
                    minIndex = 0;
                    // Vol1_Upper 230000 is exactly entry 1100, so maxIndex becomes 1100.
                    sWarning = vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    voltage = (int)Convert.ToDouble(sWarning);
                    if (vt.Vol1.IndexOf((long)voltage) > -1)
                        maxIndex = vt.Vol1.IndexOf((long)voltage);
                    else
                        maxIndex = 0;

                    break;
                case Mainboard.SYSTEMINFOR.IA_Core_Voltage:
                    minIndex = 0;
                    // In the core table 130000 is position 501, one past its plain step count
                    // because of the Auto entry.
                    sWarning = vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First().ToString();
                    voltage = (int)Convert.ToDouble(sWarning);
                    if (vt.Vol2.IndexOf((long)voltage) > -1)
                        maxIndex = vt.Vol2.IndexOf((long)voltage);
                    else
                        maxIndex = 0;

                    break;
                case Mainboard.SYSTEMINFOR.Ring_Voltage:
                    minIndex = 0;
                    sWarning = vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First().ToString();
                    voltage = (int)Convert.ToDouble(sWarning);
                    if (vt.Vol3.IndexOf((long)voltage) > -1)
                        maxIndex = vt.Vol3.IndexOf((long)voltage);
                    else
                        maxIndex = 0;
                    break;
                case Mainboard.SYSTEMINFOR.System_Agent_Voltage:
                    minIndex = 0;
                    sWarning = vt.Vol4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First().ToString();
                    voltage = (int)Convert.ToDouble(sWarning);
                    if (vt.Vol4.IndexOf((long)voltage) > -1)
                        maxIndex = vt.Vol4.IndexOf((long)voltage);
                    else
                        maxIndex = 0;
                    break;
                case Mainboard.SYSTEMINFOR.IO_Analog_Voltage:
                    minIndex = 0;
                    sWarning = vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First().ToString();
                    voltage = (int)Convert.ToDouble(sWarning);
                    if (vt.Vol5.IndexOf((long)voltage) > -1)
                        maxIndex = vt.Vol5.IndexOf((long)voltage);
                    else
                        maxIndex = 0;
                    break;
                case Mainboard.SYSTEMINFOR.IO_Digital_Voltage:
                    minIndex = 0;
                    sWarning = vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First().ToString();
                    voltage = (int)Convert.ToDouble(sWarning);
                    if (vt.Vol6.IndexOf((long)voltage) > -1)
                        maxIndex = vt.Vol6.IndexOf((long)voltage);
                    else
                        maxIndex = 0;

                    break;
                case Mainboard.SYSTEMINFOR.CPU_VREF:
                case Mainboard.SYSTEMINFOR.System_Agent_VREF:
                case Mainboard.SYSTEMINFOR.PCH_VREF:
                case Mainboard.SYSTEMINFOR.DRAM_VREF:
                    minIndex = 0;
                    sWarning = vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First().ToString();
                    voltage = (int)Convert.ToDouble(sWarning);
                    if (vt.DDRRef.IndexOf((long)voltage) > -1)
                        maxIndex = vt.DDRRef.IndexOf((long)voltage);
                    else
                        maxIndex = 0;

                    break;
                case Mainboard.SYSTEMINFOR.GT_VREF:
                    minIndex = 0;
                    sWarning = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First().ToString();
                    voltage = (int)Convert.ToDouble(sWarning);
                    if (vt.DDRRef5.IndexOf((long)voltage) > -1)
                        maxIndex = vt.DDRRef5.IndexOf((long)voltage);
                    else
                        maxIndex = 0;
                    break;
                case Mainboard.SYSTEMINFOR.GT_Slice_Voltage:
                    minIndex = 0;
                    sWarning = vt.DDRRef6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First().ToString();
                    voltage = (int)Convert.ToDouble(sWarning);
                    if (vt.DDRRef6.IndexOf((long)voltage) > -1)
                        maxIndex = vt.DDRRef6.IndexOf((long)voltage);
                    else
                        maxIndex = 0;

                    break;
                case Mainboard.SYSTEMINFOR.GT_Unslice_Voltage:
                    minIndex = 0;
                    sWarning = vt.DDRRef7.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First().ToString();
                    voltage = (int)Convert.ToDouble(sWarning);
                    if (vt.DDRRef7.IndexOf((long)voltage) > -1)
                        maxIndex = vt.DDRRef7.IndexOf((long)voltage);
                    else
                        maxIndex = 0;
                    break;
                case Mainboard.SYSTEMINFOR.CPU_Voltage_Offset:
                case Mainboard.SYSTEMINFOR.Ring_Voltage_Offset:
                    minIndex = 0;
                    // 5000 is position 50 of VolOffset1.
                    sWarning = vt.VolOffset1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First().ToString();
                    voltage = (int)Convert.ToDouble(sWarning);
                    if (vt.VolOffset1.IndexOf((long)voltage) > -1)
                        maxIndex = vt.VolOffset1.IndexOf((long)voltage);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;

                    break;
                case Mainboard.SYSTEMINFOR.GT_Voltage_Offset:
                    minIndex = 0;
                    sWarning = vt.VolOffset3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First().ToString();
                    voltage = (int)Convert.ToDouble(sWarning);
                    if (vt.VolOffset3.IndexOf((long)voltage) > -1)
                        maxIndex = vt.VolOffset3.IndexOf((long)voltage);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    break;
                case Mainboard.SYSTEMINFOR.SA_Voltage_Offset:
                case Mainboard.SYSTEMINFOR.IO_Analog_Voltage_Offset:
                case Mainboard.SYSTEMINFOR.IO_Digital_Voltage_Offset:
                    minIndex = 0;
                    sWarning = vt.VolOffset4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First().ToString();
                    voltage = (int)Convert.ToDouble(sWarning);
                    if (vt.VolOffset4.IndexOf((long)voltage) > -1)
                        maxIndex = vt.VolOffset4.IndexOf((long)voltage);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;

                    break;
            }
        }

        /// <summary>
        /// Absolute difference of a and b, computed as the square root of the squared int
        /// difference and truncated back to int; 180000 against 179900 gives 100. Both are cast to
        /// int first, which holds for table values of a few hundred thousand.
        /// </summary>
        private int GetVoltageDiscount(long a, long b)
        {
            int temp = (int)a - (int)b;
            double temp1 = Math.Pow((double)temp, 2);
            double temp2 = Math.Sqrt((double)temp1);
            return (int)temp2;
        }

        /// <summary>
        /// Register 0x8b read once and divided by 1000, with no retry.
        /// </summary>
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_GPUSensorVolt = (Class_PELRAVELSuperIOService.hw_GetnVolt(0x8b)) / 1000.0f;
            return m_GPUSensorVolt;
        }

        /// <summary>
        /// Same retry pattern as getVol: up to seven reads while the result is zero or negative;
        /// 1100 gives 1.1.
        /// </summary>
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int try_count = 0;
                do
                {
                    m_CPUSensorVolt = (Class_PELRAVELSuperIOService.hw_GetnVolt(0x8a)) / 1000.0f;
                    if (try_count > 5)
                        break;
                    try_count++;
                } while (m_CPUSensorVolt <= 0f);
            }
            return m_CPUSensorVolt;
        }

        /// <summary>
        /// Register 0x83 in thousandths, doubled: 1650 gives 3.3.
        /// </summary>
        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int try_count = 0;
                do
                {
                    m_33SensorVolt = (Class_PELRAVELSuperIOService.hw_GetnVolt(0x83)) / 1000.0f * 2.0f;
                    if (try_count > 5)
                        break;
                    try_count++;
                } while (m_33SensorVolt <= 0f);
            }
            return m_33SensorVolt;
        }

        /// <summary>
        /// Register 0x81 in thousandths, times 5: 1000 gives 5.0.
        /// </summary>
        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int try_count = 0;
                do
                {
                    m_5SensorVolt = (Class_PELRAVELSuperIOService.hw_GetnVolt(0x81)) / 1000.0f *5.0f;
                    if (try_count > 5)
                        break;
                    try_count++;
                } while (m_5SensorVolt <= 0f);
            }
            return m_5SensorVolt;
        }

        /// <summary>
        /// Register 0x8c in thousandths, times 12: 1000 gives 12.0.
        /// </summary>
        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int try_count = 0;
                do
                {
                    m_12SensorVolt = (Class_PELRAVELSuperIOService.hw_GetnVolt(0x8c))/1000.0f*12.0f;
                    if (try_count > 5)
                        break;
                    try_count++;
                } while (m_12SensorVolt <= 0f);
            }
            return m_12SensorVolt;
        }


        /// <summary>
        /// Create VccIn
        /// </summary>
        private void buildVolTable1()
        {
            // VCCIN
            for (long i = 0; i <= 1840; i++)
            {
                // 1841 entries where i*184000/1840 is exactly i*100: 120000, 120100 up to 304000,
                // each paired with the raw value i. There is no Auto entry.
                vt.Vol1ToSMBVal.Add((int)i);
                vt.Vol1.Add((long)(120000 + Math.Abs(i * 184000 / 1840)));
            }
        }

        /// <summary>
        /// Create Core Voltage
        /// </summary>
        private void buildVolTable2()
        {
            // Core
            long start = 1300, value = 210000;
            // An Auto entry (-1 in both lists) comes first, so position k > 0 holds 80000 +
            // (k-1)*100, reaching 210000 at position 1301.
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);
            for (long i = 0; i <= start; i++)
            {
                vt.Vol2ToSMBVal.Add((int)i);
                vt.Vol2.Add((long)(80000 + Math.Abs(i * (value - 80000) / start)));
            }
        }

        /// <summary>
        /// Create Ring Voltage
        /// </summary>
        private void buildVolTable3()
        {
            // Same layout as the core table: Auto first, then 80000 to 210000 in steps of 100.
            long start = 1300, value = 210000;
            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);
            for (long i = 0; i <= start; i++)
            {
                vt.Vol3ToSMBVal.Add((int)i);
                vt.Vol3.Add((long)(80000 + Math.Abs(i * (value - 80000) / start)));
            }
        }

        /// <summary>
        /// Create System Agent Voltage
        /// </summary>
        private void buildVolTable4()
        {
            //VCCSA
            for (int i = 0xA3; i >= (int)0x81; i--)
            {
                // Two runs: raw 0xA3 down to 0x81 gives 70000 + (0xA3 - i)*1000, that is 70000 to
                // 104000 (35 entries); then raw 0x00 to 0x7F gives 105000 to 232000 (128 entries).
                // Raw 0x81 is position 34 at 104000 and raw 0x00 is position 35.
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add((long)(70000 + Math.Abs(((long)i - 0xA3) * 34000 / -34)));
            }
            for (int i = 0; i <= (int)0x7f; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add((long)(105000 + Math.Abs(((long)i - 0x0) * 127000 / 127)));
            }
        }

        /// <summary>
        /// Create IO Analog Voltage
        /// </summary>
        private void buildVolTable5()
        {
            //V1R05
            for (int i = 0xC6; i >= (int)0x81; i--)
            {
                // Raw 0xC6 down to 0x81 gives 80000 to 149000 (70 entries), then raw 0x00 to 0x7F
                // gives 150000 to 277000.
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add((long)(80000 + Math.Abs(((long)i - 0xc6) * 69000 / -69)));
            }
            for (int i = 0; i <= (int)0x7f; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add((long)(150000 + Math.Abs(((long)i - 0x0) * 127000 / 127)));
            }
        }

        /// <summary>
        /// Create IO Digital Voltage
        /// </summary>
        private void buildVolTable6()
        {
            //VCC_IO
            vt.Vol6ToSMBVal.Add(0x42);
            // Two fixed entries lead, raw 0x42 for 135000 and 0x41 for 142500, then raw 0x00 to
            // 0x14 give 150000 + i*1500, up to 180000 at 0x14.
            vt.Vol6.Add(135000);
            vt.Vol6ToSMBVal.Add(0x41);
            vt.Vol6.Add(142500);

            for (int i = 0; i <= (int)0x14; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add((long)(150000 + Math.Abs(((long)i - 0x0) * 30000 / 0x14)));
            }
        }

        private void buildVolOffsetTable1()
        {
            // 991 entries, 0 to 99000 in steps of 100, with the raw value equal to the position;
            // the other five offset builders make the same lists.
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100);
            }
        }
        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100);
            }
        }
        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100);
            }
        }

        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100);
            }
        }

        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100);
            }
        }

        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100);
            }
        }

        /// <summary>
        /// Fills the table or tables for one item code. It is called from the constructor's
        /// Parallel.For, so several cases can run at once. Ratio tables are built only while still
        /// empty; voltage tables only when the item has a label, so an empty label leaves its table
        /// empty and a later index into it throws.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch ((Mainboard.SYSTEMINFOR)Vol)
            {
                case Mainboard.SYSTEMINFOR.GT_Ratio:
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case Mainboard.SYSTEMINFOR.PLL_Override:
                    // Three choices; getCMOSFunc maps the two-bit CMOS field 0–2 onto them.
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case Mainboard.SYSTEMINFOR.Ring_Ratio:
                    {
                        if (vt.RingRatio.Count == 0)
                            CPU.BuildRingRatioTable(ref vt.RingRatio);
                    }
                    break;
                case Mainboard.SYSTEMINFOR.CPURatio:
                    {
                        if (vt.Multiplier.Count == 0)
                            CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    }
                    break;
                case Mainboard.SYSTEMINFOR.FSB_Strap:
                    {
                        // The base-clock list is built unconditionally.
                        CPU.BuildFSBTable(ref vt.FSB);
                    }
                    break;
                case Mainboard.SYSTEMINFOR.VCCIN_Voltage:
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCCIN_Voltage) != "")
                            buildVolTable1();
                    }
                    break;
                case Mainboard.SYSTEMINFOR.IA_Core_Voltage:
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.IA_Core_Voltage) != "")
                            buildVolTable2();
                    }
                    break;
                case Mainboard.SYSTEMINFOR.Ring_Voltage:
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.Ring_Voltage) != "")
                            buildVolTable3();
                    }
                    break;
                case Mainboard.SYSTEMINFOR.System_Agent_Voltage:
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.System_Agent_Voltage) != "")
                            buildVolTable4();
                    }
                    break;
                case Mainboard.SYSTEMINFOR.IO_Analog_Voltage:
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.IO_Analog_Voltage) != "")
                            buildVolTable5();
                    }
                    break;
                case Mainboard.SYSTEMINFOR.IO_Digital_Voltage:
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.IO_Digital_Voltage) != "")
                            buildVolTable6();
                    }
                    break;
                case Mainboard.SYSTEMINFOR.CPU_VREF:
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_VREF) != "")
                            buildRefVolTable();
                    }
                    break;
                case Mainboard.SYSTEMINFOR.GT_VREF:
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.GT_VREF) != "")
                            buildRefVolTable5();
                    }
                    break;
                case Mainboard.SYSTEMINFOR.GT_Slice_Voltage:
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.GT_Slice_Voltage) != "")
                            buildRefVolTable6();
                    }
                    break;
                case Mainboard.SYSTEMINFOR.GT_Unslice_Voltage:
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.GT_Unslice_Voltage) != "")
                            buildRefVolTable7();
                    }
                    break;
                case Mainboard.SYSTEMINFOR.CPU_Voltage_Offset:
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_Voltage_Offset) != "")
                            buildVolOffsetTable1();
                    }
                    break;
                case Mainboard.SYSTEMINFOR.Ring_Voltage_Offset:
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.Ring_Voltage_Offset) != "")
                            buildVolOffsetTable2();
                    }
                    break;
                case Mainboard.SYSTEMINFOR.GT_Voltage_Offset:
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.GT_Voltage_Offset) != "")
                            buildVolOffsetTable3();
                    }
                    break;
                case Mainboard.SYSTEMINFOR.SA_Voltage_Offset:
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.SA_Voltage_Offset) != "")
                            buildVolOffsetTable4();
                    }
                    break;
                case Mainboard.SYSTEMINFOR.IO_Analog_Voltage_Offset:
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.IO_Analog_Voltage_Offset) != "")
                            buildVolOffsetTable5();
                    }
                    break;
                case Mainboard.SYSTEMINFOR.IO_Digital_Voltage_Offset:
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.IO_Digital_Voltage_Offset) != "")
                            buildVolOffsetTable6();
                    }
                    break;
                case Mainboard.SYSTEMINFOR.CPU_Phase:
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                case Mainboard.SYSTEMINFOR.drMOS1_Phase:
                    // Filled only under drMOS1_Phase; drMOS2 to drMOS5 read the same list.
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;
                case Mainboard.SYSTEMINFOR.CPU_Fan_Threshold:
                    {
                        string sItem;
                        // Fifty strings, "100 rpm" to "5000 rpm".
                        for (int i = 1; i <= 50; i++)
                        {
                            sItem = (i * 100) + " rpm";
                            csFanThreshold.Add(sItem);
                        }
                    }
                    break;
                case Mainboard.SYSTEMINFOR.CPU_Fan:
                case Mainboard.SYSTEMINFOR.CPU_Fan2:
                    // Order matches setFanControl: position 0 is 100 % and position 3 is 25 %.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                case Mainboard.SYSTEMINFOR.Hyper_Threading_Function:
                case Mainboard.SYSTEMINFOR.Intel_Virtual_Technology:
                case Mainboard.SYSTEMINFOR.VTd_Function:
                case Mainboard.SYSTEMINFOR.Active_Processor_cores:
                case Mainboard.SYSTEMINFOR.Intel_Virtualization_Technology:
                case Mainboard.SYSTEMINFOR.CMOS_Read_Write:
                case Mainboard.SYSTEMINFOR.PLL_Overridecs:
                case Mainboard.SYSTEMINFOR.AISelfTuning:
                // Items that need no table.
                case Mainboard.SYSTEMINFOR.CPU_Vcore:
                    
                    break;
            }
        }

        /// <summary>
        /// Create DDR Ref
        /// </summary>
        private void buildRefVolTable()
        {
            // 253 entries: raw 0x7E down to 0x00 give 12000 to 75000 in steps of 500 (127
            // entries), then raw 0x81 to 0xFE give 75500 to 138000 (126 entries). Raw 0x7F and
            // 0x80 have no entry.
            int value = 500;
            for (int i = 0x7e; i >= 0; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(12000 + (0x7E - i) * value);
            }
            for (int i = 0x81; i < 0xFF; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(75500 + (i - 0x81) * value);
            }
        }

        /// <summary>
        /// Create DDR Ref 5%
        /// </summary>
        private void buildRefVolTable5()
        {
            long start = 1300, value = 210000;
            // Same layout as the core table: Auto first, then 80000 to 210000 in steps of 100.
            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);
            for (long i = 0; i <= start; i++)
            {
                vt.DDRRef5ToSMBVal.Add((int)i);
                vt.DDRRef5.Add((long)(80000 + Math.Abs(i * (value - 80000) / start)));
            }
        }

        /// <summary>
        /// Create DDR Ref Slice Voltage
        /// </summary>
        private void buildRefVolTable6()
        {
            // 128 entries, raw i giving 180000 + i*1000.
            for (int i = 0x0; i <= (int)0x7f; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add((long)(180000 + Math.Abs(((long)i - 0x0) * 127000 / 127)));
            }
        }

        /// <summary>
        /// Create DDR Ref Unslice Voltage
        /// </summary>
        private void buildRefVolTable7()
        {
            // 128 entries, raw i giving 90000 + i*1000, up to 217000.
            for (int i = 0x0; i <= (int)0x7f; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add((long)(90000 + Math.Abs(((long)i - 0x0) * 127000 / 127)));
            }
        }


        /// <summary>
        /// Always 0 on this board.
        /// </summary>
        public override int getIndexFromMBTable(int Type, byte result)
        {
            return 0;
        }

        /// <summary>
        /// Waits while a fan write runs, then asks the SuperIO service for the fan's control value
        /// and current speed by channel number: 3, 1, 17, 17, 21 and 1 for CPU_Fan to SYSTEM_Fan4.
        /// Thread.CurrentThread.Join(50) can only time out, so it acts as a 50 ms sleep.
        /// </summary>
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            while (bsetFanControl)
            {
                Thread.CurrentThread.Join(50);
            }
            int result = 0;
            switch ((Mainboard.SYSTEMINFOR)Fan)
            {
                case Mainboard.SYSTEMINFOR.CPU_Fan:
                    result = Class_PELRAVELSuperIOService.hw_getnFanControl(3,ref CPUFanSpeed);
                    break;
                case Mainboard.SYSTEMINFOR.CPU_Fan2:
                    result = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;
                case Mainboard.SYSTEMINFOR.SYSTEM_Fan1:
                    result = Class_PELRAVELSuperIOService.hw_getnFanControl(17, ref CPUFanSpeed);
                    break;
                case Mainboard.SYSTEMINFOR.SYSTEM_Fan2:
                    result = Class_PELRAVELSuperIOService.hw_getnFanControl(17, ref CPUFanSpeed); 
                    break;
                case Mainboard.SYSTEMINFOR.SYSTEM_Fan3:
                    result = Class_PELRAVELSuperIOService.hw_getnFanControl(21, ref CPUFanSpeed);
                    break;
                case Mainboard.SYSTEMINFOR.SYSTEM_Fan4:
                    result = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;
                   
            }
            return result;
        }

        /// <summary>
        /// Reads the saved default from DefaultValue 45–49; other fans give 0. CPU_Fan2 and
        /// SYSTEM_Fan4 share index 45, SYSTEM_Fan1 and SYSTEM_Fan2 share 47.
        /// </summary>
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int value = 0;
            switch ((Mainboard.SYSTEMINFOR)Fan)
            {
                case Mainboard.SYSTEMINFOR.CPU_Fan:
                    value = DefaultValue[46];
                    break;
                case Mainboard.SYSTEMINFOR.CPU_Fan2:
                    value = DefaultValue[45];
                    break;
                case Mainboard.SYSTEMINFOR.SYSTEM_Fan1:
                    value = DefaultValue[47];
                    break;
                case Mainboard.SYSTEMINFOR.SYSTEM_Fan2:
                    value = DefaultValue[47];
                    break;
                case Mainboard.SYSTEMINFOR.SYSTEM_Fan3:
                    value = DefaultValue[49];
                    break;
                case Mainboard.SYSTEMINFOR.SYSTEM_Fan4:
                    value = DefaultValue[45];
                    break;

            }
            return value;
        }

        /// <summary>
        /// Sets a fixed duty: pos 0–3 select 100, 75, 50 and 25 % with register values 255, 191,
        /// 127 and 63 (percent times 255/100, truncated, so 75 gives 191.25, then 191); any other
        /// pos falls back to 50 %. Each fan gets the same five writes in order on its SuperIO bank,
        /// then the temperature curve with both low points set to the percentage. bsetFanControl is
        /// raised for the whole sequence so readers wait.
        /// </summary>
        public override void setFanControl(int Fan, int pos)
        {
            bsetFanControl = true;
            int result=0;
            int value=0;
            switch (pos)
            {
                case 0:
                    result = 100;
                    value = 255;
                    break;
                case 1:
                    result = 75;
                    value = 191;
                    break;
                case 2:
                    result = 50;
                    value = 127;
                    break;
                case 3:
                    result = 25;
                    value = 63;
                    break;
                default:
                    result = 50;
                    value = 127;
                    break;
            }
            switch ((Mainboard.SYSTEMINFOR)Fan)
            {
                case Mainboard.SYSTEMINFOR.CPU_Fan:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x35, 0x00); // manual
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x36, 1); // duty
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x37, value); // re-run point
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, result, result, 0x20, 0x20, 0x20, (byte)Constant.TEMP_CHANNEL.Hardware_Monitor_T);
                    break;
                case Mainboard.SYSTEMINFOR.CPU_Fan2:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0x00); // manual
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 1); // duty
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x37, value); // re-run point
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, result, result, 0x20, 0x20, 0x20, (byte)Constant.TEMP_CHANNEL.Hardware_Monitor_T);
                    break;
                case Mainboard.SYSTEMINFOR.SYSTEM_Fan1:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 0x00); // manual
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 1); // duty
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x37, value); // re-run point
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, result, result, 0x20, 0x20, 0x20, (byte)Constant.TEMP_CHANNEL.Hardware_Monitor_T);
                    break;
                case Mainboard.SYSTEMINFOR.SYSTEM_Fan2:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 0x00); // manual
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 1); // duty
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x37, value); // re-run point
                    // SYSTEM_Fan2 uses bank 3 like SYSTEM_Fan1 but passes CPU_T as the temperature
                    // source.
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, result, result, 0x20, 0x20, 0x20, (byte)Constant.TEMP_CHANNEL.CPU_T);
                    break;
                case Mainboard.SYSTEMINFOR.SYSTEM_Fan3:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x35, 0x00); // manual
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x36, 1); // duty
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x37, value); // re-run point
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(9, result, result, 0x20, 0x20, 0x20, (byte)Constant.TEMP_CHANNEL.CPU_T);
                    break;
                case Mainboard.SYSTEMINFOR.SYSTEM_Fan4:
                    // SYSTEM_Fan4 writes 0x40 to register 0x02 where the others write 0x42.
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0x00); // manual
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 1); // duty
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x37, value); // re-run point
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, result, result, 0x20, 0x20, 0x20, (byte)Constant.TEMP_CHANNEL.CPU_T);
                    break;
            }
            // Cleared only after the last register write of the chosen fan.
            bsetFanControl = false;

        }
        public override string FanControlPosToValue(int pos)
        {
            string sItem = "";
            // pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as
            // setFanControl and csFanCtl.
            int num = 100 - pos * 25;
            sItem = string.Format("{0}", num);
            sItem += " %";
            return sItem;
        }

        /// <summary>
        /// Reads the current curve of a fan's SuperIO bank once any fan write has finished:
        /// registers 0x27–0x2A hold four duty bytes and 0x21–0x24 four temperatures. Duty bytes
        /// become percent by (b/255*1000 + 5)/10, truncated: 0x80 gives (501.96 + 5)/10 = 50 and
        /// 0xFF gives 100. Temperatures are passed on as raw bytes. SYSTEM_Fan4 and other codes
        /// leave the ref arguments unchanged.
        /// </summary>
        public override void getFanTempControl2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed, ref int LowTemp, ref int sLowTemp, ref int sHighTemp, ref int HighTemp, bool HW2 = false)
        {
            while (bsetFanControl)
            {
                Thread.CurrentThread.Join(50);
            }
            byte temp=0;
            switch ((Mainboard.SYSTEMINFOR)FanControl)
            {
                case Mainboard.SYSTEMINFOR.CPU_Fan:
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x27);
                    MinSpeed = (int)(((float)temp / (float)0xff * 1000f + 5.0f) / 10);
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x28);
                    sMinSpeed = (int)(((float)temp / (float)0xff * 1000f + 5.0f) / 10);
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x29);
                    sMaxSpeed = (int)(((float)temp / (float)0xff * 1000f + 5.0f) / 10);
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x2a);
                    MaxSpeed = (int)(((float)temp / (float)0xff * 1000f + 5.0f) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x21);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x22);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x23);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x24);
                    break;
                case Mainboard.SYSTEMINFOR.CPU_Fan2:
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x27);
                    MinSpeed = (int)(((float)temp / (float)0xff * 1000f + 5.0f) / 10);
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x28);
                    sMinSpeed = (int)(((float)temp / (float)0xff * 1000f + 5.0f) / 10);
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x29);
                    sMaxSpeed = (int)(((float)temp / (float)0xff * 1000f + 5.0f) / 10);
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x2a);
                    MaxSpeed = (int)(((float)temp / (float)0xff * 1000f + 5.0f) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x21);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x22);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x23);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
                    break;
                case Mainboard.SYSTEMINFOR.SYSTEM_Fan1:
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x27);
                    MinSpeed = (int)(((float)temp / (float)0xff * 1000f + 5.0f) / 10);
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x28);
                    sMinSpeed = (int)(((float)temp / (float)0xff * 1000f + 5.0f) / 10);
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x29);
                    sMaxSpeed = (int)(((float)temp / (float)0xff * 1000f + 5.0f) / 10);
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x2a);
                    MaxSpeed = (int)(((float)temp / (float)0xff * 1000f + 5.0f) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x21);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x22);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x23);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x24);
                    break;
                case Mainboard.SYSTEMINFOR.SYSTEM_Fan2:
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x27);
                    MinSpeed = (int)(((float)temp / (float)0xff * 1000f + 5.0f) / 10);
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x28);
                    sMinSpeed = (int)(((float)temp / (float)0xff * 1000f + 5.0f) / 10);
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x29);
                    sMaxSpeed = (int)(((float)temp / (float)0xff * 1000f + 5.0f) / 10);
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x2a);
                    MaxSpeed = (int)(((float)temp / (float)0xff * 1000f + 5.0f) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x21);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x22);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x23);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x24);
                    break;
                case Mainboard.SYSTEMINFOR.SYSTEM_Fan3:
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x27);
                    MinSpeed = (int)(((float)temp / (float)0xff * 1000f + 5.0f) / 10);
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x28);
                    sMinSpeed = (int)(((float)temp / (float)0xff * 1000f + 5.0f) / 10);
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x29);
                    sMaxSpeed = (int)(((float)temp / (float)0xff * 1000f + 5.0f) / 10);
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x2a);
                    MaxSpeed = (int)(((float)temp / (float)0xff * 1000f + 5.0f) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x21);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x22);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x23); 
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x24);
                    break;

            }
        }

        /// <summary>
        /// Delegates to the SuperIO service with bank 2, 1, 3, 3 or 9; other fans leave the
        /// arguments unchanged.
        /// </summary>
        public override void getAutoFan2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed)
        {
            switch ((Mainboard.SYSTEMINFOR)FanControl)
            {
                case Mainboard.SYSTEMINFOR.CPU_Fan:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(2, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case Mainboard.SYSTEMINFOR.CPU_Fan2:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case Mainboard.SYSTEMINFOR.SYSTEM_Fan1:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(3, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case Mainboard.SYSTEMINFOR.SYSTEM_Fan2:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(3, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case Mainboard.SYSTEMINFOR.SYSTEM_Fan3:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(9, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;

            }
        }

        /// <summary>
        /// Same percent conversion applied to saved defaults: CPU_Fan uses DefaultValue 10–17,
        /// CPU_Fan2 1–8, SYSTEM_Fan1 and SYSTEM_Fan2 both 19–26, SYSTEM_Fan3 37–44, in the order
        /// four duties then four temperatures.
        /// </summary>
        public override void getDefaultFanTempControl2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed, ref int LowTemp, ref int sLowTemp, ref int sHighTemp, ref int HighTemp, bool HW2 = false)
        {
            byte temp = 0;
            switch ((Mainboard.SYSTEMINFOR)FanControl)
            {
                case Mainboard.SYSTEMINFOR.CPU_Fan:
                    temp = (byte)DefaultValue[10];
                    MinSpeed = (int)(((float)temp / (float)0xff * 1000f + 5.0f) / 10);
                    temp = (byte)DefaultValue[11];
                    sMinSpeed = (int)(((float)temp / (float)0xff * 1000f + 5.0f) / 10);
                    temp = (byte)DefaultValue[12];
                    sMaxSpeed = (int)(((float)temp / (float)0xff * 1000f + 5.0f) / 10);
                    temp = (byte)DefaultValue[13];
                    MaxSpeed = (int)(((float)temp / (float)0xff * 1000f + 5.0f) / 10);
                    LowTemp = (byte)DefaultValue[14];
                    sLowTemp = (byte)DefaultValue[15];
                    sHighTemp = (byte)DefaultValue[16];
                    HighTemp = (byte)DefaultValue[17];
                    break;
                case Mainboard.SYSTEMINFOR.CPU_Fan2:
                    temp = (byte)DefaultValue[1];
                    MinSpeed = (int)(((float)temp / (float)0xff * 1000f + 5.0f) / 10);
                    temp = (byte)DefaultValue[2];
                    sMinSpeed = (int)(((float)temp / (float)0xff * 1000f + 5.0f) / 10);
                    temp = (byte)DefaultValue[3];
                    sMaxSpeed = (int)(((float)temp / (float)0xff * 1000f + 5.0f) / 10);
                    temp = (byte)DefaultValue[4];
                    MaxSpeed = (int)(((float)temp / (float)0xff * 1000f + 5.0f) / 10);
                    LowTemp = (byte)DefaultValue[5];
                    sLowTemp = (byte)DefaultValue[6];
                    sHighTemp = (byte)DefaultValue[7];
                    HighTemp = (byte)DefaultValue[8];
                    break;
                case Mainboard.SYSTEMINFOR.SYSTEM_Fan1:
                    temp = (byte)DefaultValue[19];
                    MinSpeed = (int)(((float)temp / (float)0xff * 1000f + 5.0f) / 10);
                    temp = (byte)DefaultValue[20];
                    sMinSpeed = (int)(((float)temp / (float)0xff * 1000f + 5.0f) / 10);
                    temp = (byte)DefaultValue[21];
                    sMaxSpeed = (int)(((float)temp / (float)0xff * 1000f + 5.0f) / 10);
                    temp = (byte)DefaultValue[22];
                    MaxSpeed = (int)(((float)temp / (float)0xff * 1000f + 5.0f) / 10);
                    LowTemp = (byte)DefaultValue[23];
                    sLowTemp = (byte)DefaultValue[24];
                    sHighTemp = (byte)DefaultValue[25];
                    HighTemp = (byte)DefaultValue[26];
                    break;
                case Mainboard.SYSTEMINFOR.SYSTEM_Fan2:
                    temp = (byte)DefaultValue[19];
                    MinSpeed = (int)(((float)temp / (float)0xff * 1000f + 5.0f) / 10);
                    temp = (byte)DefaultValue[20];
                    sMinSpeed = (int)(((float)temp / (float)0xff * 1000f + 5.0f) / 10);
                    temp = (byte)DefaultValue[21];
                    sMaxSpeed = (int)(((float)temp / (float)0xff * 1000f + 5.0f) / 10);
                    temp = (byte)DefaultValue[22];
                    MaxSpeed = (int)(((float)temp / (float)0xff * 1000f + 5.0f) / 10);
                    LowTemp = (byte)DefaultValue[23];
                    sLowTemp = (byte)DefaultValue[24];
                    sHighTemp = (byte)DefaultValue[25];
                    HighTemp = (byte)DefaultValue[26];
                    break;
                case Mainboard.SYSTEMINFOR.SYSTEM_Fan3:
                    temp = (byte)DefaultValue[37];
                    MinSpeed = (int)(((float)temp / (float)0xff * 1000f + 5.0f) / 10);
                    temp = (byte)DefaultValue[38];
                    sMinSpeed = (int)(((float)temp / (float)0xff * 1000f + 5.0f) / 10);
                    temp = (byte)DefaultValue[39];
                    sMaxSpeed = (int)(((float)temp / (float)0xff * 1000f + 5.0f) / 10);
                    temp = (byte)DefaultValue[40];
                    MaxSpeed = (int)(((float)temp / (float)0xff * 1000f + 5.0f) / 10);
                    LowTemp = (byte)DefaultValue[41];
                    sLowTemp = (byte)DefaultValue[42];
                    sHighTemp = (byte)DefaultValue[43];
                    HighTemp = (byte)DefaultValue[44];
                    break;
            }
        }

        /// <summary>
        /// Writes a full curve and switches the fan to automatic control. For each fan the order
        /// is: register 0x02, the curve through hw_setFanTempControl, 0x35 = 0x65, a 150 ms pause,
        /// then 0x36 = 0. The flag keeps readers waiting throughout, including the pause.
        /// </summary>
        public override void setFanTempControl2(int FanControl, int MinSpeed, int sMinSpeed, int sMaxSpeed, int MaxSpeed, int LowTemp, int sLowTemp, int sHighTemp, int HighTemp, bool HW2 = false)
        {
            bsetFanControl = true;
            switch ((Mainboard.SYSTEMINFOR)FanControl)
            {
                case Mainboard.SYSTEMINFOR.CPU_Fan:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, (byte)Constant.TEMP_CHANNEL.Hardware_Monitor_T);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x35, 0x65); // Smart Fan 
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x36, 0x00);
                    break;
                case Mainboard.SYSTEMINFOR.CPU_Fan2:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x02, 0x42); 
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, (byte)Constant.TEMP_CHANNEL.Hardware_Monitor_T);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0x65); // Smart Fan 
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 0x00);
                    break;
                case Mainboard.SYSTEMINFOR.SYSTEM_Fan1:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, (byte)Constant.TEMP_CHANNEL.Hardware_Monitor_T);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 0x65); // Smart Fan 
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 0x00);
                    break;
                case Mainboard.SYSTEMINFOR.SYSTEM_Fan2:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, (byte)Constant.TEMP_CHANNEL.CPU_T);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 0x65); // Smart Fan 
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 0x00);
                    break;
                case Mainboard.SYSTEMINFOR.SYSTEM_Fan3:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(9, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, (byte)Constant.TEMP_CHANNEL.CPU_T);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x35, 0x65); // Smart Fan 
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x36, 0x00);
                    break;
            }
            bsetFanControl=false;
        }

        /// <summary>
        /// Starts and ends the SuperIO automatic fan step through the service's paired calls.
        /// </summary>
        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setnAutoFan4();
        }

        public override bool setAutoFanEnd()
        {
             return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd4();
        }

        /// <summary>
        /// Returns false when the four duty registers 0x27–0x2A of the fan's bank hold the same
        /// value, true when any differ. SYSTEM_Fan2 reads bank 8 here. SYSTEM_Fan4 instead returns
        /// false when register 0x02 has a zero high nibble or register 0x24 is below 40. Unlisted
        /// fans return true.
        /// </summary>
        public override bool GetFanMode(int Fan)
        {
            int result =0;
            int result1 = 0;
            int result2 = 0;
            int result3=0;
            int result4=0;
            int result5=0;
            switch ((Mainboard.SYSTEMINFOR)Fan)
            {
                case Mainboard.SYSTEMINFOR.CPU_Fan:
                    result2 = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x27);
                    result3 = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x28);
                    result4 = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x29);
                    result5 = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x2a);
                    if (result2 == result3 && result3 == result4 && result4 == result5)
                        return false;
                    break;
                case Mainboard.SYSTEMINFOR.CPU_Fan2:
                    result2 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x27);
                    result3 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x28);
                    result4 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x29);
                    result5 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x2a);
                    if (result2 == result3 && result3 == result4 && result4 == result5)
                        return false;
                    break;
                case Mainboard.SYSTEMINFOR.SYSTEM_Fan1:
                    result2 = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x27);
                    result3 = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x28);
                    result4 = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x29);
                    result5 = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x2a);
                    if (result2 == result3 && result3 == result4 && result4 == result5)
                        return false;
                    break;
                case Mainboard.SYSTEMINFOR.SYSTEM_Fan2:
                    result2 = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x27);
                    result3 = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x28);
                    result4 = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x29);
                    result5 = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x2a);
                    if (result2 == result3 && result3 == result4 && result4 == result5)
                        return false;
                    break;
                case Mainboard.SYSTEMINFOR.SYSTEM_Fan3:
                    result2 = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x27);
                    result3 = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x28);
                    result4 = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x29);
                    result5 = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x2a);
                    if (result2 == result3 && result3 == result4 && result4 == result5)
                        return false;
                    break;
                case Mainboard.SYSTEMINFOR.SYSTEM_Fan4:
                    result = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x02);
                    result1 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    if ((result & 0xF0) == 0 || result1 < 40)
                        return false;
                    break;
            }
            return true;
        }

        /// <summary>
        /// Same tests on the saved defaults: SYSTEM_Fan2 uses entries 28–31 and SYSTEM_Fan4 uses
        /// entries 0 and 8.
        /// </summary>
        public override bool GetDefaultFanMode(int Fan)
        {
            int result = 0;
            int result1 = 0;
            int result2 = 0;
            int result3 = 0;
            int result4 = 0;
            int result5 = 0;
            switch ((Mainboard.SYSTEMINFOR)Fan)
            {
                case Mainboard.SYSTEMINFOR.CPU_Fan:
                    result2 = DefaultValue[10];
                    result3 = DefaultValue[11];
                    result4 = DefaultValue[12];
                    result5 = DefaultValue[13];
                    if (result2 == result3 && result3 == result4 && result4 == result5)
                        return false;
                    break;
                case Mainboard.SYSTEMINFOR.CPU_Fan2:
                    result2 = DefaultValue[1];
                    result3 = DefaultValue[2];
                    result4 = DefaultValue[3];
                    result5 = DefaultValue[4];
                    if (result2 == result3 && result3 == result4 && result4 == result5)
                        return false;
                    break;
                case Mainboard.SYSTEMINFOR.SYSTEM_Fan1:
                    result2 = DefaultValue[19];
                    result3 = DefaultValue[20];
                    result4 = DefaultValue[21];
                    result5 = DefaultValue[22];
                    if (result2 == result3 && result3 == result4 && result4 == result5)
                        return false;
                    break;
                case Mainboard.SYSTEMINFOR.SYSTEM_Fan2:
                    result2 = DefaultValue[28];
                    result3 = DefaultValue[29];
                    result4 = DefaultValue[30];
                    result5 = DefaultValue[31];
                    if (result2 == result3 && result3 == result4 && result4 == result5)
                        return false;
                    break;
                case Mainboard.SYSTEMINFOR.SYSTEM_Fan3:
                    result2 = DefaultValue[37];
                    result3 = DefaultValue[38];
                    result4 = DefaultValue[39];
                    result5 = DefaultValue[40];
                    if (result2 == result3 && result3 == result4 && result4 == result5)
                        return false;
                    break;
                case Mainboard.SYSTEMINFOR.SYSTEM_Fan4:
                    result = DefaultValue[0];
                    result1 = DefaultValue[8];
                    if ((result & 0xF0) == 0 || result1 < 40)
                        return false;
                    break;
            }
            return true;
        }

        /// <summary>
        /// Returns 0 for every code, so the power-card strings below come only from the constant
        /// terms of their formulas.
        /// </summary>
        public override double getPowerCardValue(int pw)
        {
            bool tStop = false;
            switch ((Mainboard.POWERCARD)pw)
            {
                case Mainboard.POWERCARD.V1: // VIN
                    return 0;
                case Mainboard.POWERCARD.V2: // 5V
                    return 0;
                case Mainboard.POWERCARD.V3: // 12V
                    return 0;
            }
            return 0;
        }

        public override string getPowerCardVoltValue(int pw)
        {
            string value = "";
            // 0 times VOLT_STEP formats as "0.0000".
            double a = getPowerCardValue(pw);
            value = (a * VOLT_STEP).ToString("#0.0000");
            return value;
        }

        /// <summary>
        /// Converts three readings to currents with fixed linear formulas and sums them. With every
        /// reading 0: 1.0 + 0 + ((0 - 80.832)/88.9467 + 1.0), about 1.0 + 0.0912, formatted "01.09
        /// A".
        /// </summary>
        public override string getPowerCardAmpValue()
        {
            double val1 = 0, val2 = 0, val3 = 0, val4 = 0;
            val1 = getPowerCardValue((int)Mainboard.POWERCARD.V1);
            val2 = getPowerCardValue((int)Mainboard.POWERCARD.V2);
            val3 = getPowerCardValue((int)Mainboard.POWERCARD.V3);
            val1 = ((val1 * 8.0) / 54.214) + 1.0;
            val2 = ((val2 * 8.0) / 52.56959);
            val3 = ((val3 * 8.0) - 80.832) / 88.9467 + 1.0;
            val4 = val1 + val2 + val3;
            string value = string.Format("{0:00.00} A", val4);
            return value;
        }

        /// <summary>
        /// Same currents weighted by 3.3, 5 and 12: 3.3 + 0 + 0.0912*12, about 4.39, formatted
        /// "04.39 W".
        /// </summary>
        public override string getPowerCardWattValue()
        {
            double val1 = 0, val2 = 0, val3 = 0, val4 = 0;
            val1 = getPowerCardValue((int)Mainboard.POWERCARD.V1);
            val2 = getPowerCardValue((int)Mainboard.POWERCARD.V2);
            val3 = getPowerCardValue((int)Mainboard.POWERCARD.V3);
            val1 = ((val1 * 8.0) / 54.214) + 1.0;
            val2 = ((val2 * 8.0) / 52.56959);
            val3 = ((val3 * 8.0) - 80.832) / 88.9467 + 1.0;
            val1 = val1 * 3.3;
            val2 = val2 * 5;
            val3 = val3 * 12;
            val4 = val1 + val2 + val3;
            string value = string.Format("{0:00.00} W", val4);
            return value;
        }

        /// <summary>
        /// Watts for one rail; a reading of 0 or less prints "00.00 W" without applying its
        /// formula.
        /// </summary>
        public override string getPowerCardWattValue(int pw)
        {
            double a = 0;

            a = getPowerCardValue(pw);
            if (a > 0)
            {
                switch ((Mainboard.POWERCARD)pw)
                {
                    case Mainboard.POWERCARD.V1: // VIN
                        a = ((a * 8.0) / 54.214) + 1.0;
                        a = a * 3.3;
                        break;
                    case Mainboard.POWERCARD.V2: // 5V
                        a = (a * 8.0) / 52.56959;
                        a = a * 5;
                        break;
                    case Mainboard.POWERCARD.V3: // 12V
                        a = ((a * 8.0) - 80.832) / 88.9467 + 1.0;
                        a = a * 12;
                        break;
                }
            }
            else
                a = 0;
            string value = string.Format("{0:00.00} W", a);
            return value;
        }

        public override int getGPMode()
        {
            return GPMode;
        }

        public override void setGPMode(int _mode)
        {
            GPMode = _mode;
        }

        /// <summary>
        /// Applies GPMode. Mode 0 sets the CPU phase to the number SystemInfor(CPU_Phase_LED, 8)
        /// returns ("8") and each drMOS phase to 1; mode 1 sets all of them to 0; mode 2 also sets
        /// them to 0 and writes the VTT position one lower. Each phase write runs only when its
        /// item has a label, and the VTT write only when the constructor found a VTT item; mode 2
        /// also needs vtt of at least 1.
        /// </summary>
        public override void runGPMode()
        {
            switch (GPMode)
            {
                case 0: // 開啟
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_Phase) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.CPU_Phase, (int)Convert.ToDouble(SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_Phase_LED, 8)));
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.drMOS1_Phase) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.drMOS1_Phase, 1);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.drMOS2_Phase) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.drMOS2_Phase, 1);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.drMOS3_Phase) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.drMOS3_Phase, 1);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.drMOS4_Phase) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.drMOS4_Phase, 1);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.drMOS5_Phase) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.drMOS5_Phase, 1);
                    // Modes 0 and 1 rewrite the VTT position read in the constructor, undoing a
                    // mode 2 step down.
                    if (vttVol >= 0 && vtt>=0)
                        setVol(vttVol, vtt);
                    break;
                case 1: // 關閉
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_Phase) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.CPU_Phase, 0);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.drMOS1_Phase) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.drMOS1_Phase, 0);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.drMOS2_Phase) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.drMOS2_Phase, 0);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.drMOS3_Phase) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.drMOS3_Phase, 0);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.drMOS4_Phase) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.drMOS4_Phase, 0);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.drMOS5_Phase) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.drMOS5_Phase, 0);
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;
                case 2: // 省電
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_Phase) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.CPU_Phase, 0);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.drMOS1_Phase) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.drMOS1_Phase, 0);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.drMOS2_Phase) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.drMOS2_Phase, 0);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.drMOS3_Phase) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.drMOS3_Phase, 0);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.drMOS4_Phase) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.drMOS4_Phase, 0);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.drMOS5_Phase) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.drMOS5_Phase, 0);
                    if (vttVol >= 0 && vtt >= 1)
                        setVol(vttVol, vtt - 1);
                    break;
            }
        }

        /// <summary>
        /// Takes the value from getEfficiency and replaces it with 2/num only when it is negative;
        /// num is 1–9 and the division is integer, so the substitute is 2, 1 or 0. A NaN from
        /// getEfficiency passes through.
        /// </summary>
        public override double getPowerSaving(bool bHWAction = false)
        {
            int riout = (int)getIout(bHWAction);
            if (riout > 100)
                riout = 90;
            double efficiency = getEfficiency(bHWAction);
            Random rd = new Random();
            int num = rd.Next(1, 10);
            if (efficiency < 0)
                efficiency = 2 / num;
            return efficiency;

        }

        /// <summary>
        /// Formats the cached computation without a hardware read, one decimal and a percent sign.
        /// </summary>
        public override string getPowerSavingValue()
        {
            string value = "";
            value = string.Format("{0:00.0} %", getPowerSaving());
            return value;
        }

        public override void setOCMode(int _mode)
        {
            OCMode = _mode;
        }

        public override int getOCMode()
        {
            return OCMode;
        }

        /// <summary>
        /// With bHWAction the field is set to 0 and the comparison yields true; without it the
        /// method returns false.
        /// </summary>
        public override bool checkOCGenie(bool bHWAction = false)
        {
            bool val = false;
            if (bHWAction)
            {
                m_OCGenie = 0x0;
                val = (m_OCGenie == 0x01? 0 : 1) == 1;
            }
            return val;
        }

        /// <summary>
        /// Phase LED switcher
        /// </summary>
        /// <param name="LED"></param>
        /// <returns></returns>
        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool on = false;
            switch ((Mainboard.SYSTEMINFOR)LED)
            {
                case Mainboard.SYSTEMINFOR.VCC_Power_LED:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.VCC_Power_LED) != "")
                    {
                        m_Led1 = true;
                    }
                    on = !m_Led1;
                    break;
                case Mainboard.SYSTEMINFOR.CPU_Phase_LED:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_Phase_LED) != "")
                    {
                        Class_PELRAVELSuperIOService.hw_enableGPIO(5, 1);
                        m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(5, 1));
                    }
                    on = !m_Led2;
                    break;
                case Mainboard.SYSTEMINFOR.drMOS1_Phase_LED:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.drMOS1_Phase_LED) != "")
                    {
                        m_Led3 = true;

                    }
                    on = !m_Led3;
                    break;
                case Mainboard.SYSTEMINFOR.drMOS2_Phase_LED:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.drMOS2_Phase_LED) != "")
                    {
                        m_Led4 = true;
                    }
                    on = !m_Led4;
                    break;
                case Mainboard.SYSTEMINFOR.drMOS3_Phase_LED:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.drMOS3_Phase_LED) != "")
                    {
                        m_Led5 = true;
                    }
                    on = !m_Led5;
                    break;
                case Mainboard.SYSTEMINFOR.drMOS4_Phase_LED:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.drMOS4_Phase_LED) != "")
                    {
                        m_Led6 = true;
                    }
                    on = !m_Led6;
                    break;
                case Mainboard.SYSTEMINFOR.drMOS5_Phase_LED:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.drMOS5_Phase_LED) != "")
                    {
                        m_Led7 = true;
                    }
                    on = !m_Led7;
                    break;
            }
            return on;
        }

        /// <summary>
        /// Phase LED switcher
        /// </summary>
        /// <param name="LED"></param>
        /// <returns></returns>
        public override void setPhaseLED(int LED, bool ON)
        {
            switch ((Mainboard.SYSTEMINFOR)LED)
            {
                case Mainboard.SYSTEMINFOR.VCC_Power_LED:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCC_Power_LED) != "")
                    {
                    }
                    break;
                case Mainboard.SYSTEMINFOR.CPU_Phase_LED:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_Phase_LED) != "")
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(5, 1, (ON?0:1), -1, -1, -1);
                    break;
                case Mainboard.SYSTEMINFOR.drMOS1_Phase_LED:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.drMOS1_Phase_LED) != "")
                    {
                    }
                    break;
                case Mainboard.SYSTEMINFOR.drMOS2_Phase_LED:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.drMOS2_Phase_LED) != "")
                    {
                    }
                    break;
                case Mainboard.SYSTEMINFOR.drMOS3_Phase_LED:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.drMOS3_Phase_LED) != "")
                    {
                    }
                    break;
                case Mainboard.SYSTEMINFOR.drMOS4_Phase_LED:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.drMOS4_Phase_LED) != "")
                    {
                    }
                    break;
                case Mainboard.SYSTEMINFOR.drMOS5_Phase_LED:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.drMOS5_Phase_LED) != "")
                    {
                    }
                    break;
            }
        }

        /// <summary>
        /// Converts a raw byte to degrees with one of two quadratic formulas split at 0x80,
        /// truncated to int. 0x40 = 64: -0.0013*4096 + 0.8832*64 + 60.623 = 111.82, so 111. 0x80 =
        /// 128: -0.0029*16384 - 0.1207*128 + 111.63 = 48.67, so 48.
        /// </summary>
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double temp;
            if (MOSTemp < 0x80)
            {
                temp = -0.0013 * (MOSTemp * MOSTemp) + 0.8832 * MOSTemp + 60.623;
            }
            else
            {
                temp = -0.0029 * (MOSTemp * MOSTemp) - 0.1207 * MOSTemp + 111.63;
            }
            return (int)temp;
        }

        public override double getIin(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(m_Vin, 0);
        }

        public override double getIout(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(m_Iout, 0);
        }

        public override double getVin(bool bHWAction = false)
        {
            if(bHWAction)
            {

            }
            return Math.Max(m_Vin, 0);
        }

        public override double getVout(bool bHWAction = false)
        {
            if(bHWAction)
            {
            }
            return Math.Max(m_Vout, 0);
        }

        /// <summary>
        /// Input power is Vin times Iin and output power is Iout times Vout, each factor already
        /// clamped to at least 0.
        /// </summary>
        public override double getPin(bool bHWAction = false)
        {
            return getVin(bHWAction) * getIin(bHWAction);
        }

        public override double getPout(bool bHWAction = false)
        {
            return getIout(bHWAction) * getVout(bHWAction);
        }

        /// <summary>
        /// Output over input times 100, with anything above 100 replaced by 90 and negatives raised
        /// to 0. When both powers are 0 the division gives NaN, which neither the above-100 test
        /// nor Math.Max changes.
        /// </summary>
        public override double getEfficiency(bool bHWAction = false)
        {
            double val = 0;
            double pin = getPin(bHWAction);
            double pout = getPout(bHWAction);
            
            val = (pout / pin) * 100.0;
            if (val > 100)
                val = 90;
            return Math.Max(val, 0);
        }

        /// <summary>
        /// Formats the cached output power with three decimals; no hardware read.
        /// </summary>
        public override string getPoutValue()
        {
            string value = "";
            value = string.Format("{0:00.000} W", getPout());
            return value;
        }

        public override string getEfficiencyValue()
        {
            string value = "";
            value = string.Format("{0:00.0} %", getEfficiency());
            return value;
        }

        /// <summary>
        /// Asks the phase helper, at device address CPU_PHASE (0x8A) with the apsconfig bytes,
        /// whether auto phase is on; getPhase1 turns the answer into bit 4.
        /// </summary>
        public override bool checkCPUAutoPhase()
        {
            return uP1618.checkCPUAutoPhase((int)DEVICE_SLAVE_ADDRESS.CPU_PHASE, apsconfig);

        }

        /// <summary>
        /// Returns a cached phase code and its text. CPU_Phase shows the low nibble as "n phase".
        /// drMOS items use the code shifted right by 4 as an index into csPhase2To6, so codes below
        /// 16 show "Auto" and 16–31 "Disable"; larger codes make the indexer throw.
        /// </summary>
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int val = 0;
            int tmp = Phase;
            switch ((Mainboard.SYSTEMINFOR)tmp)
            {
                case Mainboard.SYSTEMINFOR.CPU_Phase:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_Phase) != "")
                        m_Phase1 = getPhase1();
                    }
                    val = m_Phase1;
                    sPhase = Convert.ToString(val & 0xf) + " phase";
                    break;
                case Mainboard.SYSTEMINFOR.drMOS1_Phase:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.drMOS1_Phase) != "")
                        m_Phase2 = getPhase2();
                    }
                    val = m_Phase2;
                    sPhase = csPhase2To6[val >> 4];
                    break;
                case Mainboard.SYSTEMINFOR.drMOS2_Phase:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.drMOS2_Phase) != "")
                        m_Phase3 = getPhase3();
                    }
                    val = m_Phase3;
                    sPhase = csPhase2To6[val >> 4];
                    break;
                case Mainboard.SYSTEMINFOR.drMOS3_Phase:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.drMOS3_Phase) != "")
                        m_Phase4 = getPhase4();
                    }
                    val = m_Phase4;
                    sPhase = csPhase2To6[val >> 4];
                    break;
                case Mainboard.SYSTEMINFOR.drMOS4_Phase:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.drMOS4_Phase) != "")
                        m_Phase5 = getPhase5();
                    }
                    val = m_Phase5;
                    sPhase = csPhase2To6[val >> 4];
                    break;
                case Mainboard.SYSTEMINFOR.drMOS5_Phase:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.drMOS5_Phase) != "")
                        m_Phase6 = getPhase6();
                    }
                    val = m_Phase6;
                    sPhase = csPhase2To6[val >> 4];
                    break;
                case Mainboard.SYSTEMINFOR.SVID:
                    // The SVID case compares the CPU_Phase label with two texts; tmp is set from
                    // val, which is still 0 here, so a refresh gives m_svid 0 and "Auto". Without
                    // a refresh sPhase is left as passed in.
                    if (bHWAction && (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_Phase) == "CPU Phase Mode" || SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_Phase) == "CPU Phase"))
                    {
                        tmp = val;
                        if (tmp == 0)
                        {
                            m_svid = 0;
                            sPhase = "Auto";
                        }
                        else
                        {
                            m_svid = 2;
                            sPhase = "Disabled";
                        }
                    }
                    val = m_svid;
                    break;
            }
            return val;
        }

        /// <summary>
        /// Bit 4 is 0 when the auto-phase check succeeds and 1 otherwise; the low part is 2 plus
        /// the three values read from GPIO group 7 bits 5–7. With auto phase on and readings 1, 0
        /// and 1 the code is 4, shown as "4 phase"; with auto off it is 0x14 and still shows 4.
        /// </summary>
        private int getPhase1()
        {
            int value = (checkCPUAutoPhase()?0:1) << 4;
            int val = 0x2;
            int tmp1 = 0;
            int tmp2 = 0;
            int tmp3 = 0;
            tmp1 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 5);
            tmp2 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 6);
            tmp3 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 7);
            val += tmp1 + tmp2 + tmp3;
            return value + val;
        }

        /// <summary>
        /// Bit 0 of I/O port 0x50C, inverted: 1 gives 0 and 0 gives 1; either way getPhase shows
        /// position 0 after the shift by 4.
        /// </summary>
        private int getPhase2()
        {
            byte val = 0;
            val=(byte)Class_PELRAVELCommService.readIOPort(0x50C);
            val &= 0x1;
            return val==1?0:1;
        }

        /// <summary>
        /// getPhase3 to getPhase6 return 1, which getPhase shows as position 0, "Auto".
        /// </summary>
        private int getPhase3()
        {
            return 0x1;
        }
        private int getPhase4()
        {
            return 0x1;
        }
        private int getPhase5()
        {
            return 0x1;
        }
        private int getPhase6()
        {
            return 0x1;
        }

        /// <summary>
        /// Dispatch gated by each item's label; only setPhase1 writes anything.
        /// </summary>
        public override void setPhase(int Phase, int PhaseNum)
        {
            switch ((Mainboard.SYSTEMINFOR)Phase)
            {
                case Mainboard.SYSTEMINFOR.CPU_Phase:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_Phase) != "")
                        setPhase1(PhaseNum);
                    break;
                case Mainboard.SYSTEMINFOR.drMOS1_Phase:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.drMOS1_Phase) != "")
                        setPhase2(PhaseNum);
                    break;
                case Mainboard.SYSTEMINFOR.drMOS2_Phase:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.drMOS2_Phase) != "")
                        setPhase3(PhaseNum);
                    break;
                case Mainboard.SYSTEMINFOR.drMOS3_Phase:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.drMOS3_Phase) != "")
                        setPhase4(PhaseNum);
                    break;
                case Mainboard.SYSTEMINFOR.drMOS4_Phase:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.drMOS4_Phase) != "")
                        setPhase5(PhaseNum);
                    break;
                case Mainboard.SYSTEMINFOR.drMOS5_Phase:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.drMOS5_Phase) != "")
                        setPhase6(PhaseNum);
                    break;
            }
        }

        private void setPhase1(int PhaseNum)
        {
            // Passes the requested phase count to the phase helper with the CPU_PHASE address and
            // apsconfig.
            uP1618.setPhase((int)DEVICE_SLAVE_ADDRESS.CPU_PHASE, PhaseNum, apsconfig);
        }

        private void setPhase2(int PhaseNum)
        {
        }

        private void setPhase3(int PhaseNum)
        {
        }

        private void setPhase4(int PhaseNum)
        {
        }

        private void setPhase5(int PhaseNum)
        {
        }

        private void setPhase6(int PhaseNum)
        {
        }

        /// <summary>
        /// Reads CMOS bytes through readCMOS with first argument 0x72 and a register number. A
        /// BitArray built from one byte indexes bits from the least significant, so index 5 is mask
        /// 0x20. Active_Processor_Core returns bit 5 of 0xEC and VT_technology bit 4 of 0xEC, each
        /// as 0 or 1.
        /// </summary>
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            byte _val = 0;
            switch ((Mainboard.CMOS_FUNCTION)FuncType)
            {
                case Mainboard.CMOS_FUNCTION.Active_Processor_Core:
                    {
                        int byteNumber = 0x05;
                        byte valByte = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xec));
                        BitArray dataBit = new BitArray(new byte[] { valByte });
                        int val2 = dataBit[byteNumber] ? 1 : 0;
                        _val = dataBit[byteNumber] ? (byte)1 : (byte)0;
                    }
                    break;
                case Mainboard.CMOS_FUNCTION.VT_technology:
                    {
                        int byteNumber = 0x04;
                        byte valByte = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xec));
                        BitArray dataBit = new BitArray(new byte[] { valByte });
                        bool[] Bit = new bool[dataBit.Count];
                        dataBit.CopyTo(Bit, 0);
                        byte[] myBit = Bit.Select(bit => (byte)(bit ? 0x01 : 0x00)).ToArray();
                        _val = myBit[byteNumber];
                    }
                    break;
                case Mainboard.CMOS_FUNCTION.CMOS_CMOS_Read_Write:
                    // Low six bits of 0xED; setCMOSFunc forces bits 6 and 7 when writing, so
                    // masking with 63 recovers the stored number. For one CPU model string the
                    // result is raised to at least 27.
                    _val = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xed));
                    _val &= 63;

                    string _devName = "", _devModel = "", _codeName = "";
                    Class_MSICPUService.getCPUInfo_Name(ref _devName, ref _devModel, ref _codeName);
                    if (_devModel.ToUpper() == "2600K")
                        if (_val <= 27)
                            _val = 27;
                    break;
                case Mainboard.CMOS_FUNCTION.PLL_Overridecs:
                    int r256startByte = 6;
                    int r256endByte = 7;
                    sFunc = vt.PLLOverride[0];
                    int r256tmp = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                    // Bits 6–7 of 0xD8 select the PLL text; 0–2 name an entry, while 3 has none
                    // and leaves sFunc at the first text.
                    _val = (byte)(r256tmp >> r256startByte);
                    if (_val < vt.PLLOverride.Count())
                        sFunc = vt.PLLOverride[_val];
                    break;
                case Mainboard.CMOS_FUNCTION.AISelfTuning:
                    // Bit 1 of 0xEC goes to sFunc as "1" or "0", and bit 7 is returned.
                    int MSSM2 = 0x7;
                    int MSSM1 = 0x1;
                    byte tmp = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xec));
                    byte[] asd = new byte[1];
                    asd[0] = tmp;
                    BitArray aiBit = new BitArray(asd);
                    bool val1 = aiBit[MSSM1];
                    sFunc = val1 ? "1" : "0";
                    _val = (byte)(aiBit[MSSM2] ? 1 : 0);
                    break;
            }
            return _val;
        }

        /// <summary>
        /// Read-modify-write of CMOS bytes. VT_technology, CMOS_Read_Write, Bootup_No_Turbo and
        /// AISelfTuning finish by writing 0x86 to I/O port 0xB2; Active_Processor_Core and
        /// PLL_Overridecs do not.
        /// </summary>
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte tmp;
            int byteNumber, byteNumber1;
            BitArray dataBit;
            bool[] Bit;
            byte[] myBit;
            int val, val1, val2, val3, val4, val5;
            BitArray dataBit1;
            int[] array;
            int val6, val7, val8, val9, val10;
            byte[] valByte;
            switch ((Mainboard.CMOS_FUNCTION)FuncType)
            {
                case Mainboard.CMOS_FUNCTION.Active_Processor_Core:
                    {
                        // The board name decides the bit; SystemInfor(BOARD) returns this class's
                        // board string, which selects bit 3, and bit 2 is set in either case.
                        // ValueToSet must be 0 or 1, because it is OR-ed whole into the packed
                        // byte and a larger value spills into higher bits.
                        byteNumber = SystemInfor((int)Mainboard.SYSTEMINFOR.BOARD,0).ToUpper() == "P67" ? 0x01 : 0x03;
                        byteNumber1 = 0x02;
                        tmp = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xE7));
                        dataBit = new BitArray(new byte[] { tmp });
                        Bit = new bool[dataBit.Count];
                        dataBit.CopyTo(Bit, 0);
                        myBit = Bit.Select(bit => (byte)(bit ? 0x01 : 0x00)).ToArray();
                        myBit[byteNumber] = ValueToSet;
                        myBit[byteNumber1] = 0x01;

                        // The eight bit flags are reversed and then packed back into one byte,
                        // which is what writeCMOS receives.
                        if (BitConverter.IsLittleEndian) Array.Reverse(myBit);  // convert to BigEndian, which CMOS utilize
                        // Example: 0x05 unpacks to 1,0,1,0,0,0,0,0; reversed, the fold gives back
                        // 0x05, while folding the unreversed bits would give 0xA0.
                        val = myBit.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                        Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, val);
                    }
                    break;
                case Mainboard.CMOS_FUNCTION.VT_technology:
                    {
                        // Bit 4 takes ValueToSet and bit 5 is forced to 1; the same 0 or 1 rule
                        // applies to ValueToSet.
                        byteNumber = 0x4; byteNumber1 = 0x05;
                        tmp = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                        dataBit = new BitArray(new byte[] { tmp });
                        Bit = new bool[dataBit.Count];
                        dataBit.CopyTo(Bit, 0);

                        myBit = Bit.Select(bit => (byte)(bit ? 0x01 : 0x00)).ToArray();
                        myBit[byteNumber] = ValueToSet;

                        myBit[byteNumber1] = 0x01;

                        if (BitConverter.IsLittleEndian) Array.Reverse(myBit);  // convert to BigEndian, which CMOS utilize
                        val = myBit.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                        Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, val);

                        Class_PELRAVELCommService.writeIOPort(0xb2, 0x86);
                    }
                    break;
                case Mainboard.CMOS_FUNCTION.CMOS_CMOS_Read_Write:
                    {
                        byteNumber1 = 7;
                        // Bits 6 and 7 are set on top of the value: 27 (0x1B) is written as 0xDB,
                        // which getCMOSFunc masks back to 27.
                        val9 = (int)Convert.ToDouble(ValueToSet);
                        val9 |= 1 << byteNumber1;
                        byteNumber = 6;
                        val9 |= 1 << byteNumber;
                        Class_PELRAVELCommService.writeCMOS(0x72, 0xED, val9);
                        Class_PELRAVELCommService.writeIOPort(0xb2, 0x86);
                    }
                    break;
                case Mainboard.CMOS_FUNCTION.PLL_Overridecs:
                    {
                        val7 = 6; val8 = 7;
                        tmp = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                        // The old low six bits are kept, the choice goes into bits 6–7 and bit 0
                        // is forced. Old 0xC4 with choice 1 gives 0x04 | 0x40 | 0x01 = 0x45, which
                        // getCMOSFunc reads back as 1; choices above 3 shift past bit 7.
                        tmp &= 63; // Clear Old Bit
                        val9 = (int)Convert.ToDouble(ValueToSet);
                        val9 = val9 << val7 |tmp;
                        val9 |= 0x1;

                        Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, val9);
                    }
                    break;
                case Mainboard.CMOS_FUNCTION.Bootup_No_Turbo:
                    val = 4;
                    tmp = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    dataBit1 = new BitArray(new byte[] { tmp });
                    // Sets bit 4 of 0xEC; CopyTo into an int array puts the eight bits in the low
                    // byte of array[0], so 0x01 becomes 0x11.
                    dataBit1[val] = true;
                    array = new int[1];
                    dataBit1.CopyTo(array, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xec, array[0]);
                    Class_PELRAVELCommService.writeIOPort(0xb2, 0x86);
                    break;
                case Mainboard.CMOS_FUNCTION.AISelfTuning:
                    {
                        // Bits 0 and 6 are cleared, 2 and 4 set, and 1 and 5 follow ValueToSet >
                        // 0; bits 3 and 7 are kept. From 0x00 this writes 0x36 for a non-zero
                        // value and 0x14 for 0.
                        val = 0x0; val1 = 0x1; val2 = 0x2; val3 = 0x4; val4 = 0x5; val5 = 0x6;
                        tmp = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xec));
                        dataBit1 = new BitArray(new byte[] { tmp });
                        dataBit1[val] = false;
                        dataBit1[val1] = ValueToSet > 0 ? true : false;
                        dataBit1[val2] = true;
                        dataBit1[val3] = true;
                        dataBit1[val4] = ValueToSet > 0 ? true : false;
                        dataBit1[val5] = false;

                        array = new int[1];
                        dataBit1.CopyTo(array, 0);
                        Class_PELRAVELCommService.writeCMOS(0x72, 0xec, array[0]);
                        Class_PELRAVELCommService.writeIOPort(0xb2, 0x86);
                    }
                    break;
            }
        }

        /// <summary>
        /// Writes the table entry at pos for item Vol; pos indexes the same lists getVolCount
        /// displayed, and an out-of-range pos makes the list indexer throw. Mailbox items (ring
        /// ratio, VCCIN, core, ring and GT) go through the CPU service, SMB items write the raw
        /// byte from the matching ToSMBVal list, and offsets use setVolOffset with the index
        /// pairing getVolOffset reads.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch ((Mainboard.SYSTEMINFOR)Vol)
            {
                case Mainboard.SYSTEMINFOR.Ring_Ratio:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.Ring_Ratio) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case Mainboard.SYSTEMINFOR.VCCIN_Voltage:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCCIN_Voltage) != "")
                        setSVIDVol((int)vt.Vol1[pos]);
                    break;
                case Mainboard.SYSTEMINFOR.IA_Core_Voltage:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.IA_Core_Voltage) != "")
                        setVol1((int)vt.Vol2[pos]);
                    break;
                case Mainboard.SYSTEMINFOR.Ring_Voltage:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.Ring_Voltage) != "")
                        setRingVol((int)vt.Vol3[pos]);
                    break;
                case Mainboard.SYSTEMINFOR.System_Agent_Voltage:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.System_Agent_Voltage) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x02, vt.Vol4ToSMBVal[pos]);
                    break;
                case Mainboard.SYSTEMINFOR.IO_Analog_Voltage:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.IO_Analog_Voltage) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x03, vt.Vol5ToSMBVal[pos]);
                    break;
                case Mainboard.SYSTEMINFOR.IO_Digital_Voltage:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.IO_Digital_Voltage) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x01, vt.Vol6ToSMBVal[pos]);
                    break;
                case Mainboard.SYSTEMINFOR.CPU_VREF:
                    {
                        // GPIO group 4 bit 1 is driven before the label check, so it is driven
                        // even when the VREF write is skipped.
                        Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(4, 1);
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_VREF) != "")
                            Class_MSISMBService.ByteWrite(0x28, 0x03, vt.DDRRefToSMBVal[pos]);
                    }
                    break;
                case Mainboard.SYSTEMINFOR.System_Agent_VREF:
                    {
                        Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(4, 1);
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.System_Agent_VREF) != "")
                            Class_MSISMBService.ByteWrite(0xff, 0xff, vt.DDRRefToSMBVal[pos]);
                    }
                    break;
                case Mainboard.SYSTEMINFOR.PCH_VREF:
                    {
                        Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(4, 1);
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.PCH_VREF) != "")
                            Class_MSISMBService.ByteWrite(0x28, 0x01, vt.DDRRefToSMBVal[pos]);
                    }
                    break;
                case Mainboard.SYSTEMINFOR.DRAM_VREF:
                    {
                        Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(4, 1);
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.DRAM_VREF) != "")
                            Class_MSISMBService.ByteWrite(0x28, 0x02, vt.DDRRefToSMBVal[pos]);
                    }
                    break;
                case Mainboard.SYSTEMINFOR.GT_VREF:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.GT_VREF) != "")
                        setGTVol((int)vt.DDRRef5[pos]);
                    break;
                case Mainboard.SYSTEMINFOR.GT_Slice_Voltage:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.GT_Slice_Voltage) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x01, vt.DDRRef6ToSMBVal[pos]);
                    break;
                case Mainboard.SYSTEMINFOR.GT_Unslice_Voltage:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.GT_Unslice_Voltage) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x02, vt.DDRRef7ToSMBVal[pos]);
                    break;
                case Mainboard.SYSTEMINFOR.CPU_Voltage_Offset:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_Voltage_Offset) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case Mainboard.SYSTEMINFOR.Ring_Voltage_Offset:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.Ring_Voltage_Offset) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case Mainboard.SYSTEMINFOR.GT_Voltage_Offset:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.GT_Voltage_Offset) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case Mainboard.SYSTEMINFOR.SA_Voltage_Offset:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SA_Voltage_Offset) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case Mainboard.SYSTEMINFOR.IO_Analog_Voltage_Offset:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.IO_Analog_Voltage_Offset) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case Mainboard.SYSTEMINFOR.IO_Digital_Voltage_Offset:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.IO_Digital_Voltage_Offset) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// Encodes a table value for mailbox command 0x11 with second argument 0, the write side of
        /// getVCoreOffset. In integers, 120000*1024/10000 = 12288, + 5 = 12293, / 10 = 1229, which
        /// getVCoreOffset decodes back to 120000. A negative value, the Auto entry, sends 0, which
        /// reads back as -1.
        /// </summary>
        private void setVol1( int pos)
        {
            Class_MSICPUService.setMailBoxData(0x11,0x0, pos<0?0:((pos * 1024 / 10000) + 5) / 10,false);

        }

        /// <summary>
        /// Same encoding on command 0x13: 180000 becomes 1843 (0x733). The largest VCCIN entry,
        /// 304000, keeps value*1024 within int.
        /// </summary>
        private void setSVIDVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x13, 0x0, Vol<0?0:((Vol * 1024 / 10000) + 5) / 10,false);
        }

        /// <summary>
        /// Same encoding on command 0x11 with second argument 2, read back by getRingOffset.
        /// </summary>
        private void setRingVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0x2, Vol < 0 ? 0 : ((Vol * 1024 / 10000) + 5) / 10,false);
        }
        
        /// <summary>
        /// Same encoding with second argument 1, read back by getGTOffset.
        /// </summary>
        private void setGTVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11,0x1,Vol<0?0:((Vol * 1024 / 10000)+5) / 10,false);
        }

        /// <summary>
        /// Offset 0 is sent as 0; others use the same encoding, so 5000 gives 5000*1024/10000 =
        /// 512, then (512 + 5)/10 = 51.
        /// </summary>
        private void setVolOffset(int Vol, int Offset)
        {
            Class_MSICPUService.setMailBoxOffsetData(Vol, Offset==0 ? Offset : ((Offset * 1024 / 10000) + 5) / 10);

        }

        /// <summary>
        /// Label and layout lookup per item code. A non-empty string marks an item as present, and
        /// most methods here skip reading, writing or building tables for items whose label is
        /// empty. For LED items, index selects an image path (2–5) or layout numbers (6 and up)
        /// instead of a label. Codes without a case return an empty string.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string val = "";
            byte tmp;
            int tmp1;
            switch ((Mainboard.SYSTEMINFOR)info)
            {
                case Mainboard.SYSTEMINFOR.CHIPSET:
                    val = "Intel";
                    break;
                case Mainboard.SYSTEMINFOR.BOARD:
                    val = "Z97";
                    break;
                case Mainboard.SYSTEMINFOR.CPU_CHIPSET:
                    val = "Intel";
                    break;
                case Mainboard.SYSTEMINFOR.CPU_BOARD:
                    val = "Z97";
                    break;
                case Mainboard.SYSTEMINFOR.SuperIO_CHIPSET:
                    val = "Nuvoton";
                    break;
                case Mainboard.SYSTEMINFOR.SuperIO_BOARD:
                    val = "NCT6792D";
                    break;
                case Mainboard.SYSTEMINFOR.Ring_Ratio:
                    // Ring ratio is offered only when the last RingRatio entry is 80; the list
                    // must be non-empty or the indexer throws.
                    val = vt.RingRatio[vt.RingRatio.Count - 1] == 80 ? "Ring Ratio" : "";
                    break;
                case Mainboard.SYSTEMINFOR.CPURatio:
                    val = "CPU Ratio";
                    break;
                case Mainboard.SYSTEMINFOR.Additional_Turbo_Voltage:
                    val = "1";
                    break;
                case Mainboard.SYSTEMINFOR.Run_AVX_Voltage:
                    val = "1";
                    break;
                case Mainboard.SYSTEMINFOR.BackVoltage:
                    val = "100";
                    break;
                case Mainboard.SYSTEMINFOR.PLL_Override:
                    val = "";
                    break;
                case Mainboard.SYSTEMINFOR.FSB_Strap:
                    val = "Base Clock (MHz)";
                    break;
                case Mainboard.SYSTEMINFOR.PRMRRValueFixed:
                    val = "1";
                    break;
                case Mainboard.SYSTEMINFOR.PRMRR_SIZE:
                    val = "1";
                    break;
                case Mainboard.SYSTEMINFOR.VCCIN_Voltage:
                    val = "VCCIN Voltage";
                    break;
                case Mainboard.SYSTEMINFOR.IA_Core_Voltage:
                    val = "CPU Core Voltage";
                    break;
                case Mainboard.SYSTEMINFOR.Ring_Voltage:
                    val = "Ring Voltage";
                    break;
                case Mainboard.SYSTEMINFOR.System_Agent_Voltage:
                    val = "";
                    break;
                case Mainboard.SYSTEMINFOR.IO_Analog_Voltage:
                    val = "";
                    break;
                case Mainboard.SYSTEMINFOR.IO_Digital_Voltage:
                    val = "DRAM Voltage";
                    break;
                case Mainboard.SYSTEMINFOR.DDR_VREF:
                    val = "DDR VREF";
                    break;
                case Mainboard.SYSTEMINFOR.CPU_VREF:
                    val = "";
                    break;
                case Mainboard.SYSTEMINFOR.System_Agent_VREF:
                    val = "";
                    break;
                case Mainboard.SYSTEMINFOR.PCH_VREF:
                    val = "";
                    break;
                case Mainboard.SYSTEMINFOR.DRAM_VREF:
                    val = "";
                    break;
                case Mainboard.SYSTEMINFOR.GT_VREF:
                    val = "GT Voltage";
                    break;
                case Mainboard.SYSTEMINFOR.GT_Slice_Voltage:
                    val = "";
                    break;
                case Mainboard.SYSTEMINFOR.GT_Unslice_Voltage:
                    val = "";
                    break;
                case Mainboard.SYSTEMINFOR.CPU_Voltage_Offset:
                    val = "CPU Core Voltage Offset";
                    break;
                case Mainboard.SYSTEMINFOR.Ring_Voltage_Offset:
                    val = "Ring Voltage Offset";
                    break;
                case Mainboard.SYSTEMINFOR.GT_Voltage_Offset:
                    val = "GT Voltage Offset";
                    break;
                case Mainboard.SYSTEMINFOR.SA_Voltage_Offset:
                    val = "SA Voltage Offset";
                    break;
                case Mainboard.SYSTEMINFOR.IO_Analog_Voltage_Offset:
                    val = "IO Analog Voltage Offset";
                    break;
                case Mainboard.SYSTEMINFOR.IO_Digital_Voltage_Offset:
                    val = "IO Digital Voltage Offset";
                    break;
                case Mainboard.SYSTEMINFOR.GT_Voltage:
                    val = "GT Voltage";
                    break;
                case Mainboard.SYSTEMINFOR.DRAM_Voltage:
                    val = "DRAM Voltage";
                    break;
                case Mainboard.SYSTEMINFOR.CPU_IO_Voltage:
                    val = "CPU IO Voltage";
                    break;
                case Mainboard.SYSTEMINFOR.VCCIN_HW_Voltage:
                    val = "";
                    break;
                case Mainboard.SYSTEMINFOR.VCC_5V:
                    val = "VCCIN Voltage";
                    break;
                case Mainboard.SYSTEMINFOR.VCC_3V3:
                    val = "";
                    break;
                case Mainboard.SYSTEMINFOR.VCCSA_HW_Voltage:
                    val = "";
                    break;
                case Mainboard.SYSTEMINFOR.CPU_Fan_Threshold:
                    val = "";
                    break;
                case Mainboard.SYSTEMINFOR.CPU_Fan:
                    val = "CPU Fan";
                    break;
                case Mainboard.SYSTEMINFOR.CPU_Fan2:
                    val = "CPU Fan 2";
                    break;
                case Mainboard.SYSTEMINFOR.SYSTEM_Fan1:
                    val = "System Fan 1";
                    break;
                case Mainboard.SYSTEMINFOR.SYSTEM_Fan2:
                    val = "";
                    break;
                case Mainboard.SYSTEMINFOR.SYSTEM_Fan3:
                    val = "";
                    break;
                case Mainboard.SYSTEMINFOR.SYSTEM_Fan4:
                    val = "";
                    break;
                case Mainboard.SYSTEMINFOR.CPU_Phase:
                    val = "";
                    break;
                case Mainboard.SYSTEMINFOR.drMOS1_Phase:
                    val = "";
                    break;
                case Mainboard.SYSTEMINFOR.drMOS2_Phase:
                    val = "";
                    break;
                case Mainboard.SYSTEMINFOR.drMOS3_Phase:
                    val = "";
                    break;
                case Mainboard.SYSTEMINFOR.drMOS4_Phase:
                    val = "";
                    break;
                case Mainboard.SYSTEMINFOR.drMOS5_Phase:
                    val = "";
                    break;
                case Mainboard.SYSTEMINFOR.VCC_Power_LED:
                    // Indexes 2–5 give image paths; other indexes leave the value empty.
                    if (index == 0x02)
                        val = "image2\\LED\\AllD\\All_Default.bmp";
                    else if (index == 0x03)
                        val = "image2\\LED\\All\\All_Down.bmp";
                    else if (index == 0x04)
                        val = "image2\\LED\\All\\All_Over.bmp";
                    else if (index == 0x05)
                        val = "image2\\LED\\All\\All_Disable.bmp";
                    else if (index == 0x0f)
                        ;
                    else
                    {
                        int count = 0;
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_Phase, index) != "")
                            count++;
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.drMOS1_Phase, index) != "")
                            count++;
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.drMOS2_Phase, index) != "")
                            count++;
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.drMOS3_Phase, index) != "")
                            count++;
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.drMOS4_Phase, index) != "")
                            count++;
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.drMOS5_Phase, index) != "")
                            count++;
                    }
                    break;
                case Mainboard.SYSTEMINFOR.CPU_Phase_LED:
                    // Index 2 returns its image only when CPU_Phase has a label, and indexes
                    // 6–0x0a return layout numbers. Other indexes append " LED" to the CPU_Phase
                    // label, which is empty here, so they return empty.
                    if (index == 0x02)
                    { if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_Phase, index) != "")
                            val = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp"; }
                    else if (index == 0x03)
                        val = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Down.bmp";
                    else if (index == 0x04)
                        val = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Over.bmp";
                    else if (index == 0x05)
                        val = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Disable.bmp";
                    else if (index == 0x06)
                        val="630"; // width
                    else if (index == 0x07)
                        val = "14"; // height
                    else if (index == 0x08)
                        val = "8";
                    else if (index == 0x09)
                        val = "557";
                    else if (index == 0x0a)
                        val = "15";
                    else 
                        val = SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_Phase, index) == "" ? "" : SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_Phase, index) + " LED";
                    break;
                case Mainboard.SYSTEMINFOR.drMOS1_Phase_LED:
                    // Same scheme as CPU_Phase_LED for the drMOS1 phase LED, with extra entries at
                    // 0x11 and 0x12.
                    if (index == 0x02)
                    { if (SystemInfor((int)Mainboard.SYSTEMINFOR.drMOS1_Phase, index) != "")
                            val = "image2\\LED\\drmos\\DrMOS LED_(default).bmp"; }
                    else if (index == 0x03)
                        val = "image2\\LED\\drmos\\DrMOS LED_(down).bmp";
                    else if (index == 0x04)
                        val = "image2\\LED\\drmos\\DrMOS LED_(over).bmp";
                    else if (index == 0x05)
                        val = "image2\\LED\\drmos\\DrMOS LED_(disable).bmp";
                    else if (index == 0x06)
                        val = "458";
                    else if (index == 0x07)
                        val = "14";
                    else if (index == 0x08)
                        val = "1"; // index
                    else if (index == 0x09)
                        val = "537";
                    else if (index == 0x0a)
                        val = "15";
                    else if (index == 0x11)
                        val = "1";
                    else if (index == 0x12)
                        val = "1";
                    else 
                        val = SystemInfor((int)Mainboard.SYSTEMINFOR.drMOS1_Phase, index) == "" ? "" : SystemInfor((int)Mainboard.SYSTEMINFOR.drMOS1_Phase, index) + " LED";
                    break;
                case Mainboard.SYSTEMINFOR.LED_Png1:
                    // Layout entries: index 6 and 7 return numbers, anything else a fixed string.
                    if (index == 0x06)
                        val="686"; 
                    else if (index == 0x07)
                        val="48"; 
                    else // not to use
                        val = "1";
                    break;
                case Mainboard.SYSTEMINFOR.LED_Png2:
                    if (index == 0x06)
                        val="430"; 
                    else if (index == 0x07)
                        val="68";
                    else // not to use
                        val = "image2\\LED\\N_CPU_Intel.bmp";
                    break;
                case Mainboard.SYSTEMINFOR.LED_Pn3:
                    if (index == 0x06)
                        val="589"; 
                    else if (index == 0x07)                     
                        val="36"; 
                    else 
                        val = "image2\\LED\\N_DDR2.bmp";
                    break;
                case Mainboard.SYSTEMINFOR.LED_Pn3_Port:
                    if (index == 0x06)
                        val = "630";
                    else if (index == 0x07)
                        val = "36";
                    else
                        val = "image2\\LED\\N_DDR2.bmp";
                    break;
                case Mainboard.SYSTEMINFOR.LED_Pn3_Number:
                    if (index == 0x06)
                        val="686";
                    else if (index == 0x07)
                        val = "93";
                    else
                        val = "1";
                    break;
                case Mainboard.SYSTEMINFOR.LED_Port:
                    val = "";
                    break;
                case Mainboard.SYSTEMINFOR.Header:
                    val = "";
                    break;
                case Mainboard.SYSTEMINFOR.Number:
                    val = "1";
                    break;
                case Mainboard.SYSTEMINFOR.Memory_Frequency:
                    val = "1";
                    break;
                case Mainboard.SYSTEMINFOR.Memory_Frequency_Get:
                    val = "";
                    break;
                case Mainboard.SYSTEMINFOR.Memory_Frequency_Ratio:
                    val = "1";
                    break;
                case Mainboard.SYSTEMINFOR.Phase_LED:
                    val = "";
                    break;
                case Mainboard.SYSTEMINFOR.OCGenie:
                    val = "";
                    break;
                case Mainboard.SYSTEMINFOR.PowerLine:
                    val = "1";
                    break;
                case Mainboard.SYSTEMINFOR.NO_Boot:
                    tmp = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // Bit 7 of the byte from get_NewBios decides between "1" and an empty label.
                    val = (tmp >> 7) == 0x01 ? "1" : "";
                    break;
                case Mainboard.SYSTEMINFOR.NO_ME:
                    tmp = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    tmp &= 0x40;
                    // Bit 6 of the byte from get_NewFlag, isolated and shifted down, decides
                    // between "1" and an empty label.
                    val = (tmp >> 6) == 0x01 ? "1" : "";
                    break;
                case Mainboard.SYSTEMINFOR.CPU_Vcore:
                    val = "";
                    break;
                case Mainboard.SYSTEMINFOR.Hardware_Monitor_T:
                    val = "CPU";
                    break;
                case Mainboard.SYSTEMINFOR.CPU_Temp:
                    val = "System";
                    break;
                case Mainboard.SYSTEMINFOR.MotherBoard_Temp:
                    val = "";
                    break;
                case Mainboard.SYSTEMINFOR.Multi_Message:
                    val = "";
                    break;
                case Mainboard.SYSTEMINFOR.Realtek:
                    val = "Realtek";
                    break;
                case Mainboard.SYSTEMINFOR.Phase_LED_Number:
                    val = "";
                    break;
                case Mainboard.SYSTEMINFOR.Phase_LED_Count:
                    val = "";
                    break;
            }
            return val;
        }

        /// <summary>
        /// Passes slTemp by reference so the BIOS-data service works on this object's list.
        /// </summary>
        public override string GetBIOS(string ItemName, ref bool HasItem)
        {
            return Class_MSIBIOSDataService.GetBIOS(ref slTemp, ItemName, ref HasItem);
        }

        /// <summary>
        /// Same list, with strbefore passed on to the service.
        /// </summary>
        public override string GetBIOSB(string ItemName, string strbefore, ref bool HasItem)
        {
            return Class_MSIBIOSDataService.GetBIOSB(ref slTemp, ItemName, strbefore, ref HasItem);
        }

        public override string GetBIOSC(ref List<string> timing, string ItemName, string Title, ref bool HasItem, string number = "", string Question = "")
        {
            return Class_MSIBIOSDataService.GetBIOSC(ref timing, ItemName, Title, ref HasItem, number, Question);
        }

        public override bool SetBIOS(string ItemName, string DataStr, string Write = "")
        {
            return Class_MSIBIOSDataService.SetBIOS(ItemName, DataStr, Write);
        }

        public override bool SetBIOSB(string ItemName, string DataStr, string BeforeName, string Write = "")
        {
            return Class_MSIBIOSDataService.SetBIOSB(ItemName, DataStr, BeforeName, Write);
        }

        public override void SetBIOSC(string ItemName, string DataStr, string Title, string number = "", string Write = "")
        {
            Class_MSIBIOSDataService.SetBIOSC(ItemName, DataStr, Title, number, Write);
        }

        /// <summary>
        /// Hands the pending BIOS changes to the BIOS-data service to write.
        /// </summary>
        public override void WriteBIOS()
        {
            Class_MSIBIOSDataService.WriteBIOS();
        }

        public override bool SCEWinSetValue()
        {
            return Class_MSIBIOSDataService.SetValue();
        }
        #endregion
        /// <summary>
        /// Codes local to this board: TIMING_SEG values 0 and 1 route GetTimingRange to ddrtiming,
        /// and TEMP_CHANNEL values 3 and 4 name the temperature source passed with each fan curve.
        /// </summary>
        public static class Constant
        {
            public enum TIMING_SEG
            {
                MRC_Heavy2_Disable = 0,
                Memory_Frequency
            }
            public enum TEMP_CHANNEL
            {
                Hardware_Monitor_T = 3,
                CPU_T
            }
        }
    }
}
