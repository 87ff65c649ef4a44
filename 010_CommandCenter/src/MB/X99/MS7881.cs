/*
 * Drives one mainboard's overclocking and monitoring features by translating between UI list
 * positions and hardware registers. The constructor creates the service objects and helpers,
 * builds every voltage, ratio and option table in parallel, and loads the fan defaults;
 * DelayLoading later builds the DRAM timing ranges and reads two mailbox status bits. Most getters
 * touch hardware only when bHWAction is true and otherwise return cached m_ fields, snapping a
 * reading to the nearest table entry and reporting that entry's index through a ref argument.
 * Setters take a table index, look up the physical value or register code in the matching table,
 * and write it through SMBus, the CPU mailbox, CMOS or the super-I/O service. SystemInfor works as
 * the feature switch: an empty label stops the matching table build, hardware read and hardware
 * write.
 */
using System;
using System.Linq;
using CommandCenter.Class;
using ExtensionMethods;
using CommandCenter.DDR.Timing;
using CommandCenter.UPI;
using CommandCenter.CPU;
using CommandCenter.CPU.Intel.HaswellCPU;
using System.Collections.Generic;
using System.Collections;
using System.Threading;
using System.Threading.Tasks;

namespace CommandCenter.MB.X99
{
    /// <summary>
    /// Board implementation of Mainboard whose m_ fields cache the last hardware reading, so a call
    /// with bHWAction false never touches hardware. Several members depend on m_CoreNo, which only
    /// getCPUCoreAndThreadNumber fills. That call must therefore come before getCoreTemperature,
    /// the turbo-ratio calls, setCoreCPUMutilper, setCPUlimit, getCPUSensorVolt or the CPU_RATIO
    /// label if they are to use the real core count.
    /// </summary>
    class MS7881 : Mainboard
    {
        /*Address*/
        private enum DEVICE_SLAVE_ADDRESS
        {
            /// <summary>
            /// Device and register pairs: getVol passes each *_SLV as the SMBus device and its
            /// *_PORT as the register to ByteRead, and setVol passes the same pair to ByteWrite.
            /// CPU_PHASE is the device given to the uP1618 phase calls.
            /// </summary>
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x8A,
            VOL1_PORT = 0xDA,
            VOL2_SLV = 255,
            VOL2_PORT = 255,
            VOL3_SLV = 255,
            VOL3_PORT = 255,
            /// <summary>
            /// VOL4 and REFVOL7 share device 0x2A with different registers. In the same way REFVOL1
            /// and REFVOL3 share 0x24, and REFVOL2 and REFVOL4 share 0x20.
            /// </summary>
            VOL4_SLV = 0x2A,
            VOL4_PORT = 0x03,
            VOL5_SLV = 0x42,
            VOL5_PORT = 0x01,
            VOL6_SLV = 0x44,
            VOL6_PORT = 0x01,
            REFVOL1_SLV = 0x24,
            REFVOL1_PORT = 0x01,
            REFVOL2_SLV = 0x20,
            REFVOL2_PORT = 0x01,
            REFVOL3_SLV = 0x24,
            REFVOL3_PORT = 0x02,
            REFVOL4_SLV = 0x20,
            REFVOL4_PORT = 0x02,
            REFVOL5_SLV = 255,
            REFVOL5_PORT = 255,
            REFVOL6_SLV = 0x46,
            REFVOL6_PORT = 0x01,
            REFVOL7_SLV = 0x2A,
            REFVOL7_PORT = 0x02,
            /// <summary>
            /// CPU_PHASE has the same value as VOL1_SLV, so the phase calls and the VCCIN writes in
            /// setVol address the same SMBus device.
            /// </summary>
            CPU_PHASE = 0x8A,
            POWER_METER = 0xB4,
            POWERGEN = 0x00,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        }

        private enum DRMOSTEMP
        {
            DRMOS1 = 0x11,
            DRMOS2 = 0x12,
            DRMOS3 = 0x13,
            DRMOS4 = 0x14,
            DRMOS5 = 0x15,
            DRMOS6 = 0x16,
            DRMOS7= 0x17,
            DRMOS8 = 0x18,
            DRMOS9 = 0x19,
            DRMOS10 = 0x1A,
        }

        /// <summary>
        /// Channel ids 0x20 to 0x22 that getPowerCardAmpValue and getPowerCardWattValue read.
        /// getPowerCardWattValue(int) also matches pw against these values to pick its conversion
        /// formula.
        /// </summary>
        private enum POWERCARD
        {
            V1 = 0x20,
            V2 = 0x21,
            V3 = 0x22,
        }

        /// <summary>
        /// Warning limits in the same units as the voltage tables, hundred-thousandths of a volt,
        /// so 230000 is 2.3 V. FSB_* are compared directly with vt.FSB entries. IsWarningLevel
        /// flags table entries at or above each *_Upper, and getWarningLevel turns each *_Upper
        /// into the index of the nearest table entry.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// IsWarningLevel flags the base clock only when it is strictly outside 97..103. For
            /// example 104 or 96 warns, while 97 and 103 do not.
            /// </summary>
            FSB_Upper = 103,
            FSB_Lower = 97,
            Vol1_Upper = 230000,
            Vol1_Lower = 0,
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
            RefVol_Upper = 280000,
            RefVol_Lower = 0,
            RefVol2_Upper = 280000,
            RefVol2_Lower = 0,
            RefVol3_Upper = 65000,
            RefVol3_Lower = 0,
            RefVol4_Upper = 65000,
            RefVol4_Lower = 0,
            RefVol5_Upper = 120000,
            RefVol5_Lower = 0,
            RefVol6_Upper = 130000,
            RefVol6_Lower = 0,
            RefVol7_Upper = 165000,
            RefVol7_Lower = 0,
            /// <summary>
            /// The offset ids share limits in IsWarningLevel and getWarningLevel. VOL_OFFSET1 and 2
            /// use VolOffset2_Upper (5000, 0.05 V, index 50), VOL_OFFSET3 uses 10000 (index 100),
            /// and VOL_OFFSET4 to 6 use VolOffset4_Upper (20000, index 200).
            /// </summary>
            VolOffset1_Upper = 5000,
            VolOffset1_Lower = 0,
            VolOffset2_Upper = 5000,
            VolOffset2_Lower = 0,
            VolOffset3_Upper = 10000,
            VolOffset3_Lower = 0,
            VolOffset4_Upper = 20000,
            VolOffset4_Lower = 0,
            VolOffset5_Upper = 20000,
            VolOffset5_Lower = 0,
            VolOffset6_Upper = 20000,
            VolOffset6_Lower = 0,
        }

        const Int32 VOLTAGE = 0;
        const Int32 OVERVOTAGE = 20000;
        /// <summary>
        /// Divisor from table units to volts. getVolCount prints value / VOLT_UNIT with four
        /// decimals, so 125000 becomes "1.2500", and getVol divides its final result by it.
        /// </summary>
        const Int32 VOLT_UNIT = 100000;
        const Int32 VOLT_STEP = 8;

        /// <summary>
        /// The service objects are created once in the constructor and shared with the CPU model,
        /// the DDR timing object and the uP1618 and pv3203 helpers. None is replaced later, so
        /// every read and write goes through the same instances.
        /// </summary>
        private Class.Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        private Class.Class_MSISMBService Class_MSISMBService = null;
        private Class.Class_PELRAVELClockService Class_PELRAVELClockService = null;
        private Class.Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        private Class.Class_MSICPUService Class_MSICPUService = null;
        private Class.Class_MSIWMIService Cass_MSIWMIService = null;
        private Class.Class_MSIDDRService Class_MSIDDRService = null;
        /// <summary>
        /// Serves the DRAM frequency ranges in GetTimingRange and the GetDDRData lookups. Its
        /// ranges are built only in DelayLoading, not in the constructor.
        /// </summary>
        private DDRTIMING ddrtiming = null;

        /// <summary>
        /// CPU model that fills the GPU ratio, ring ratio, multiplier and FSB tables in buildTable
        /// and answers BoolKsku for the CPU_RATIO label.
        /// </summary>
        private CPU.CPU CPU = null;
        /// <summary>
        /// Phase helper used by checkCPUAutoPhase and setPhase1, always with device CPU_PHASE and
        /// the apsconfig bytes.
        /// </summary>
        private uP1618 uP1618 = null;
        /// <summary>
        /// Register helper for the VOL5, VOL6 and REF_VOL6 rails (registers 0x42, 0x44, 0x46). Its
        /// register values are 100 times coarser than table units: a register value of 1200
        /// corresponds to table value 120000.
        /// </summary>
        private PV3203 pv3203 = null;
        /*MB-Sensor*/
        private long m_Vol1 = 0;
        /// <summary>
        /// Last VOL1 to VOL6 values in table units. After a hardware read each is replaced by its
        /// nearest table entry, except VOL4, which is looked up by register code.
        /// </summary>
        private long m_Vol2 = 0;
        private long m_Vol3 = 0;
        private long m_Vol4 = 0;
        private long m_Vol5 = 0;
        private long m_Vol6 = 0;

        /// <summary>
        /// Last reference-rail values in table units, kept when a register code has no table entry.
        /// </summary>
        private long m_RefVol1 = 0;
        private long m_RefVol2  = 0;
        private long m_RefVol3 = 0;
        private long m_RefVol4 = 0;
        private long m_RefVol5 = 0;
        private long m_RefVol6= 0;
        private long m_RefVol7 = 0;

        /// <summary>
        /// Last offset readings from getVolOffset, always multiples of 100 or a negative raw value
        /// times 100.
        /// </summary>
        private long m_VolOffset1 = 0;
        private long m_VolOffset2 = 0;
        private long m_VolOffset3 = 0;
        private long m_VolOffset4 = 0;
        private long m_VolOffset5 = 0;
        private long m_VolOffset6 = 0;

        /// <summary>
        /// Stored already multiplied by VOLT_UNIT, so getVol's final division by VOLT_UNIT returns
        /// the plain frequency.
        /// </summary>
        private float m_GPUFrequency = 0;
        /// <summary>
        /// Raw super-I/O monitor readings, most of them doubled. getVol multiplies them by 100
        /// before its division by VOLT_UNIT.
        /// </summary>
        private float m_HWVol1 = 0;
        private float m_HWVol2 = 0;
        private float m_HWVol3 = 0;
        private float m_HWVol4 = 0;
        private float m_HWVol5 = 0;
        private float m_HWVol6 = 0;
        private float m_HWVol7 = 0;

        /// <summary>
        /// Volt values from the get*SensorVolt methods. When every retry fails they keep the last
        /// value read, which can be zero or negative.
        /// </summary>
        private float m_CPUSensorVolt = 0;
        private float m_33SensorVolt = 0;
        private float m_5SensorVolt = 0;
        private float m_12SensorVolt = 0;
        private float m_GPUSensorVolt = 0;
        /// <summary>
        /// m_RingMutilper is written by both getRingMutilper and getRingsetMutilper, and
        /// m_CPUMutilper by both getCPUMutilper and getCPUsetMutilper. The cached value is
        /// whichever call of the pair last read hardware.
        /// </summary>
        private float m_GTMutilper = 0;
        private float m_RingMutilper = 0;
        private float m_CPUMutilper = 0;
        private int m_OCGenie = 0;
        /// <summary>
        /// Filled only by getCPUCoreAndThreadNumber. Until then it is 0 and is passed on as 0 to
        /// the CPU service calls that take a core count.
        /// </summary>
        private int m_CoreNo = 0;
        private int m_ThreadNo = 0;

        /// <summary>
        /// Cached temperatures. getTemp refreshes only m_CPUTemp and m_SYSTemp.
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
        /// Cached LED flags. getPhaseLED returns the inverse of the flag for the requested LED.
        /// </summary>
        private bool m_Led1 = false;
        private bool m_Led2 = false;
        private bool m_Led3 = false;
        private bool m_Led4 = false;
        private bool m_Led5 = false;
        private bool m_Led6 = false;
        private bool m_Led7 = false;

        /// <summary>
        /// Cached tachometer values. getCPUFan to getSYSFan3 keep the old value when a reading is
        /// 17476 or more. getSYSFan4 and getSYSFan5 store every reading and report 0 when it is
        /// above 17476.
        /// </summary>
        private int m_CPUFan = 0;
        private int m_CPUFan2 = 0;
        private int m_SYSFan1 = 0;
        private int m_SYSFan2 = 0;
        private int m_SYSFan3 = 0;
        private int m_SYSFan4 = 0;
        private int m_SYSFan5 = 0;

        /// <summary>
        /// Power figures behind getIin, getIout, getVin and getVout. Each getter clamps the value
        /// to zero or more on return.
        /// </summary>
        private double m_Iin = 0;
        private double m_Iout = 0;
        private double m_Vin = 0;
        private double m_Vout = 0;

        /// <summary>
        /// Phase words produced by getPhase1 to getPhase6. getPhase prints the CPU word's low
        /// nibble as the phase count and indexes csPhase2To6 with the other words shifted right by
        /// four.
        /// </summary>
        private int m_Phase1 = 0;
        private int m_Phase2 = 0;
        private int m_Phase3 = 0;
        private int m_Phase4 = 0;
        private int m_Phase5 = 0;
        private int m_Phase6 = 0;
        private int m_svid = 0;

        /// <summary>
        /// Mode 0, 1 or 2 chosen by setGPMode and applied by runGPMode. runGPMode does nothing for
        /// any other value.
        /// </summary>
        private int GPMode = 0;
        private int OCMode = 0;

        /// <summary>
        /// Voltage id and table index for the extra setVol step in runGPMode. A value of -1 in
        /// either field skips that step.
        /// </summary>
        private int vtt = -1;
        private int vttVol = -1;

        private string bios = "";
        /// <summary>
        /// Option strings built by buildTable and copied into caller lists by getVolCount.
        /// csFanCtl's order 100, 75, 50, 25 matches the pos values that setFanControl accepts.
        /// </summary>
        private List<string> csFanThreshold = new List<string>();
        private List<string> csFanCtl = new List<string>();
        private List<string>  csPhase1 = new List<string>();
        private List<string>  csPhase2To6 = new List<string>();
        private List<string> csRatio = new List<string>();

        /*UPI*/
        private List<byte> apslimit = new List<byte>();
        /// <summary>
        /// Config bytes appended by buildPhaseConfig and passed unchanged to
        /// uP1618.checkCPUAutoPhase and uP1618.setPhase.
        /// </summary>
        private List<byte> apsconfig = new List<byte>();
        /*Fan*/
        private List<int> FanLimit = new List<int>();
        /// <summary>
        /// Fan defaults loaded once in the constructor. getDefaultFanTempControl2 and
        /// GetDefaultFanMode read indices 1 to 44 and getDefaultFanControl reads 45 to 49, so the
        /// list must hold at least 50 entries or List throws. DefaultValue2 serves the two fans
        /// reached through the hw2_ calls, at indices 0 and 1.
        /// </summary>
        private List<int> DefaultValue = new List<int>();
        private List<int> DefaultValue2 = new List<int>(); 
        /// <summary>
        /// Scratch list that GetCurrentCoreRatio and GetCurrentCoreFrequency clear and refill
        /// whenever the clock service has no per-core data.
        /// </summary>
        private List<int> TurboRatio = new List<int>();
        /// <summary>
        /// Working list passed by ref to the BIOS data service in GetBIOS and GetBIOSB.
        /// </summary>
        private List<string> slTemp = new List<string>();
        //Table
        private List<int> VCCINToSMBVal = new List<int>();
        /*MB-ID*/
        private int MBID = 0;
        private int MBVER = 0;
        private string sMB = "";

        /// <summary>
        /// Set in DelayLoading from two mailbox replies. Each is true only when the reply's low
        /// word shifted right by 10 equals exactly 1.
        /// </summary>
        private bool bIOA = false;
        private bool bIOD = false;

        /// <summary>
        /// Wires the services and helpers, builds every option table, then loads fan defaults and
        /// CPU names. The CPU object must exist before the table step, because several buildTable
        /// cases call into it. Because the tables are built on pool threads, each buildTable case
        /// should write only its own lists.
        /// </summary>
        public MS7881(string _sMB)
        {
            sMB = _sMB;

            /*資料初始化*/
            Class_PELRAVELCommService = new Class_PELRAVELCommService("INTEL", "X99", 0, 0, 1, 1, 0, 0x5C, 0x5A, 8);
            Class_PELRAVELSuperIOService = new Class_PELRAVELSuperIOService();
            Class_MSISMBService = new Class_MSISMBService();
            Class_PELRAVELClockService = new Class_PELRAVELClockService("ICCPROXY_9", "");
            Class_MSICPUService = new Class_MSICPUService();
            Class_MSIBIOSDataService = new Class_MSIBIOSDataService();
            Class_MSIDDRService = new Class_MSIDDRService();
            /*建構物件*/
            this.CPU = new HaswellCPU(Class_PELRAVELCommService, Class_MSICPUService);
            ddrtiming = new DDRTIMING(
                        Class_PELRAVELCommService,
                        Class_MSISMBService,
                        Class_PELRAVELSuperIOService,
                        Class_MSIBIOSDataService,
                        SystemInfor((Int32)SYSTEMINFOR.DDR_TYPE),
                        8,
                        false
                        );
            uP1618 = new uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);
            pv3203 = new PV3203(Class_MSISMBService);

            /*Vol表建立*/
            Parallel.For(
                0,
                61,
                (i) => {
                    Class_LogMessage.WriteLog("Motherboard-" + ((SYSTEMINFOR)i).ToString(), false);
                    this.buildTable(i);
                }
                );

            /*MB資料初始化*/
            Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref DefaultValue);
            Class_PELRAVELSuperIOService.hw2_getDefaultValue(ref DefaultValue2);
            // Fills the CPU id, market name and CPU name. m_CPUName is searched later by
            // SystemInfor for the VOL_OFFSET5 label.
            Class_MSICPUService.getCPUInfo_Name(ref m_CPU_ID, ref m_CPU_MARKET_NAME, ref m_CPUName);

            sCPU = "X99";
           
        }

        /// <summary>
        /// Second-stage setup. It builds the DRAM timing ranges that GetTimingRange needs for the
        /// frequency items, then writes two mailbox commands to MSR 0x150 and reads a reply after
        /// each write. Each read directly follows its own write, so each bit test belongs to the
        /// command written just before it.
        /// </summary>
        public override void DelayLoading()
        {
            ddrtiming.BuildTimingRange();
            Class_PELRAVELCommService.writeMSR(0x150, 0x00, 0x80000401);
            UInt32 dwlowPart = 0x0;
            UInt32 dwHighPart = 0x0;
            dwlowPart = Class_PELRAVELCommService.readMSR(0x150, ref dwHighPart);
            // (low >> 10) == 1 holds only when bit 10 is set and bits 11 to 31 are clear; bits 0
            // to 9 do not matter. For example 0x400 and 0x7FF give true, while 0xC00 gives false.
            bIOA = (dwlowPart >> 10) == 1 ? true : false;

            Class_PELRAVELCommService.writeMSR(0x150, 0x00, 0x80000501);
            dwlowPart = 0x0;
            dwlowPart = Class_PELRAVELCommService.readMSR(0x150, ref dwHighPart);
            // The second command's reply is tested the same way. dwHighPart is overwritten but
            // never examined.
            bIOD = (dwlowPart >> 10) == 1 ? true : false;
        }

        /// <summary>
        /// Stores the board id and version that getMBID and getMBVER return. mbver defaults to 1.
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


        /// <summary>
        /// Appends five fixed bytes to apslimit. The list is never cleared, so a second call
        /// appends five more.
        /// </summary>
        private void buildPhaseLimit()
        {
            apslimit.Add(0x4f);
            apslimit.Add(0x38);
            apslimit.Add(0x1f);
            apslimit.Add(0x08);
            apslimit.Add(0x04);
        }

        /// <summary>
        /// Appends three fixed bytes to apsconfig, which checkCPUAutoPhase and setPhase1 hand to
        /// uP1618. Like buildPhaseLimit it appends rather than replaces.
        /// </summary>
        private void buildPhaseConfig()
        {
            apsconfig.Add(0x45);
            apsconfig.Add(0x23);
            apsconfig.Add(0x01);
        }

        /// <summary>
        /// Appends five limits of 1000, giving fan ids 0 to 4 for getFanLimit and setFanLimit.
        /// Calling it again appends five more entries instead of resetting the existing ones.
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
            // fanid indexes FanLimit directly. Before initFanLimit the list is empty, and any id
            // outside 0..Count-1 makes List throw ArgumentOutOfRangeException.
            return FanLimit[fanid];
        }

        public override void setFanLimit(int fanid, int fanrpm)
        {
            // Overwrites one entry in place and adds none, so setFanLimit also needs initFanLimit
            // to have run.
            FanLimit[fanid] = fanrpm;
        }

        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            // The two DRAM frequency items go to ddrtiming, whose ranges exist only after
            // DelayLoading; every other timing id goes to the DDR service. Both fill the caller's
            // csItem and bDIMM lists.
            if (Timing == (int)SYSTEMINFOR.REAL_DRAM_FREQUENCY || Timing == (int)SYSTEMINFOR.BIOS_DRAM_FREQUENCY)
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }

        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            String sTiming = "";
            // Reads through the DDR service, not ddrtiming, so SetChannel does not affect it; the
            // channel comes only from the Channel argument, which defaults to 0.
            sTiming = Class_MSIDDRService.GetValue(Timing, Channel);
            return sTiming;
        }

        public override void SetChannel(int iChannel)
        {
            // Changes the channel on ddrtiming only. GetTimingValue and SetTimingValue take their
            // channel as an argument instead.
            ddrtiming.setchannel(iChannel);
        }

        public override void SetTimingValue(int Timing, Int32 value, int Channel = 0)
        {
            // Writes through the DDR service with the channel given here, independent of
            // SetChannel.
            Class_MSIDDRService.SetValue(Timing, value, Channel);
        }

        public override MyExtensions.DDRData GetDDRData(byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }

        /// <summary>
        /// Reads one PCI config dword. Bits 0 to 5 are the multiplier, returned through ratio, and
        /// bits 8 to 11 choose the scale: when they are zero the multiplier is scaled by 1.3333,
        /// otherwise by 1, and the result is then multiplied by blck. Example: multiplier 16, blck
        /// 100 and N 0 give (16*13333+5)*100/10000 = 2133.33, which Convert.ToUInt32 rounds to
        /// 2133. Multiplier 24 with N nonzero gives 2400.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            UInt32 drammult = 0;
            drammult = Class_PELRAVELCommService.readPCICFG(0xFF, 0x01, 0x1E, 0x98);
            UInt32 N = (drammult & 0x00000F00) >> 8;
            drammult = drammult & 0x0000003F;
            ratio = drammult;
            if (N == 0) {
                // The +5 is added before the blck multiplication, so with blck 100 it adds only
                // 0.05 to the result.
                drammult = Convert.ToUInt32((drammult * 13333 + 5) * blck / 10000);
            }
            else {
                drammult = Convert.ToUInt32(((drammult * 10000) * blck) / 10000);
            }
            return drammult;
        }

        /*tab CPU1*/
        public override int getCPUCoreFreq()
        {
            // Both factors are truncated to integers before multiplying, and the multiplier is the
            // cached one. So 100.4 MHz times 35.0 gives 3500. Call getCPUMutilper(true) first to
            // get a fresh multiplier.
            Int32 freq = (Int32)getCPUClock(false) * (Int32)getCPUMutilper(false);
            return freq;
        }

        public override float getCPUMutilper(bool bHWAction = false)
        {
            // Reads the CPU service only when bHWAction is true. Otherwise it returns the cache,
            // which getCPUsetMutilper also writes.
            if (bHWAction)
            {
                m_CPUMutilper = (float)Class_MSICPUService.getCPUMutilper();
            }
            return m_CPUMutilper;
        }

        public override float getRingsetMutilper(bool bHWAction = false)
        {
            // Calls GetRingsetMutilper into the same field that getRingMutilper fills with
            // getRingMutilper. getVol and setVol's RING_RATIO paths go through this method.
            if (bHWAction)
            {
                m_RingMutilper = (float)Class_MSICPUService.GetRingsetMutilper();
            }
            return m_RingMutilper;
        }

        public override float getRingMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_RingMutilper = (float)Class_MSICPUService.getRingMutilper();
            }
            return m_RingMutilper;
        }

        /*tab CPU2*/
        public override float getGTSetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                UInt32 rcupart = 0;
                // Writes mailbox command 0x80000110 to MSR 0x150, reads the reply and keeps bits 0
                // to 7 as the ratio. For example a reply of 0x00000016 gives 22. The high dword is
                // read but not used.
                Class_PELRAVELCommService.writeMSR(0x150, 0, 0x80000110);
                UInt32 lowPart = Class_PELRAVELCommService.readMSR(0x150, ref rcupart);
                m_GTMutilper = lowPart & 0x000000ff;
            }
            return m_GTMutilper;
        }

        public override float getDefaultCPUMutilper()
        {
            // The getDefault* and getDMailbox* ratio methods differ only in the key string passed
            // to GetDefaultValue. Each returns the float the service writes into fMutilper, or 0
            // when it writes nothing.
            float fMutilper = 0;
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref fMutilper);
            return fMutilper;
        }

        public override float getDefaultRingMutilper()
        {
            float fMutilper = 0;
            Class_MSICPUService.GetDefaultValue("GetRingsetMutilper", ref fMutilper);
            return fMutilper;
        }

        public override float getCPUsetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_CPUMutilper = (float)Class_MSICPUService.GetCPUsetMutilper();
            }
            return m_CPUMutilper;
        }

        public override float getDMailboxCPUMutilper()
        {
            float fMutilper = 0;
            Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref fMutilper);
            return fMutilper;
        }
        public override void getDCPUlimit(ref List<float> value)
        {
            // Refreshes the core count, then appends one default ratio per core with the keys
            // Core1Raiolimit, Core2Raiolimit and so on. value is not cleared first, so callers
            // should pass an empty list to get exactly one entry per core.
            float fRatio = 0;
            int CoreNo = 0, ThreadNo = 0;
            getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            for (int i = 0; i < CoreNo; i++)
            {
                Class_MSICPUService.GetDefaultValue(String.Format("Core{0}Raiolimit", i + 1), ref fRatio);
                value.Add(fRatio);
            }
        }

        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            // Queries the CPU service on every call whatever bHWAction is, and caches both counts.
            // The cached m_CoreNo is what the core-count-based members use afterwards.
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo,ref  ThreadNo);
            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }

        public override List<int> getCoreTemperature()
        {
            // Passes the cached core count, so the list reflects the count from the last
            // getCPUCoreAndThreadNumber call.
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }

        public override UInt32 getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            // bHWAction is passed on to the CPU service, which fills TurboRatioLimit. The other
            // bool parameter is not used. The maximum ratio is returned cast to UInt32.
            Int32 MaxRatio = 0;
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref MaxRatio, ref TurboRatioLimit,bHWAction);
            return (UInt32)MaxRatio;
        }

        public override void getDefaultCPUTurboRatio(ref List<int> TurboRatioLimit)
        {
            // Fills the caller's list with default turbo ratios for the cached core count.
            Class_MSICPUService.getDefaultCPUTurboRatio(m_CoreNo, ref TurboRatioLimit);
        }


        public override double GetCurrentBaseClock()
        {
            // Pass-throughs to the clock service with no caching.
            return Class_PELRAVELClockService.GetCurrentBaseClock();
        }

        public override double GetCurrentFrequency()
        {
            return Class_PELRAVELClockService.GetCurrentFrequency();
        }

        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            // Prefers live per-core ratios from the clock service. If there are none, it rebuilds
            // the list from the turbo ratio limits, read fresh from hardware. Example: limits [40,
            // 40, 39, 38] return [40.0, 40.0, 39.0, 38.0].
            List<double> CurrentCoreRatio = new List<double>();
            CurrentCoreRatio = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);

            // An empty list or a negative first entry counts as "no live data". Only the first
            // element is checked, so a list with a good first entry is returned as-is.
            if (CurrentCoreRatio.Count == 0 || CurrentCoreRatio[0] < 0)
            {
                CurrentCoreRatio.Clear();
                // TurboRatio is a shared field, so it is cleared here and refilled by
                // getCPUMaxTurboRatio_CoreRatioLimit with bHWAction true.
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                // Copies at most 32 entries, indexes 0 to 31. Each guard stops at TurboRatio's
                // end, and entries beyond 31 are dropped.
                if (TurboRatio.Count > 0) CurrentCoreRatio.Add(TurboRatio[0]);
                if (TurboRatio.Count > 1) CurrentCoreRatio.Add(TurboRatio[1]);
                if (TurboRatio.Count > 2) CurrentCoreRatio.Add(TurboRatio[2]);
                if (TurboRatio.Count > 3) CurrentCoreRatio.Add(TurboRatio[3]);
                if (TurboRatio.Count > 4) CurrentCoreRatio.Add(TurboRatio[4]);
                if (TurboRatio.Count > 5) CurrentCoreRatio.Add(TurboRatio[5]);
                if (TurboRatio.Count > 6) CurrentCoreRatio.Add(TurboRatio[6]);
                if (TurboRatio.Count > 7) CurrentCoreRatio.Add(TurboRatio[7]);
                if (TurboRatio.Count > 8) CurrentCoreRatio.Add(TurboRatio[8]);
                if (TurboRatio.Count > 9) CurrentCoreRatio.Add(TurboRatio[9]);
                if (TurboRatio.Count > 10) CurrentCoreRatio.Add(TurboRatio[10]);
                if (TurboRatio.Count > 11) CurrentCoreRatio.Add(TurboRatio[11]);
                if (TurboRatio.Count > 12) CurrentCoreRatio.Add(TurboRatio[12]);
                if (TurboRatio.Count > 13) CurrentCoreRatio.Add(TurboRatio[13]);
                if (TurboRatio.Count > 14) CurrentCoreRatio.Add(TurboRatio[14]);
                if (TurboRatio.Count > 15) CurrentCoreRatio.Add(TurboRatio[15]);
                if (TurboRatio.Count > 16) CurrentCoreRatio.Add(TurboRatio[16]);
                if (TurboRatio.Count > 17) CurrentCoreRatio.Add(TurboRatio[17]);
                if (TurboRatio.Count > 18) CurrentCoreRatio.Add(TurboRatio[18]);
                if (TurboRatio.Count > 19) CurrentCoreRatio.Add(TurboRatio[19]);
                if (TurboRatio.Count > 20) CurrentCoreRatio.Add(TurboRatio[20]);
                if (TurboRatio.Count > 21) CurrentCoreRatio.Add(TurboRatio[21]);
                if (TurboRatio.Count > 22) CurrentCoreRatio.Add(TurboRatio[22]);
                if (TurboRatio.Count > 23) CurrentCoreRatio.Add(TurboRatio[23]);
                if (TurboRatio.Count > 24) CurrentCoreRatio.Add(TurboRatio[24]);
                if (TurboRatio.Count > 25) CurrentCoreRatio.Add(TurboRatio[25]);
                if (TurboRatio.Count > 26) CurrentCoreRatio.Add(TurboRatio[26]);
                if (TurboRatio.Count > 27) CurrentCoreRatio.Add(TurboRatio[27]);
                if (TurboRatio.Count > 28) CurrentCoreRatio.Add(TurboRatio[28]);
                if (TurboRatio.Count > 29) CurrentCoreRatio.Add(TurboRatio[29]);
                if (TurboRatio.Count > 30) CurrentCoreRatio.Add(TurboRatio[30]);
                if (TurboRatio.Count > 31) CurrentCoreRatio.Add(TurboRatio[31]);
            }
            return CurrentCoreRatio;
        }

        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            // Same fallback as GetCurrentCoreRatio, but each turbo limit is multiplied by the base
            // clock. Example: limit 40 with a 100.0 MHz clock gives 4000.
            List<double> CurrentCoreFrequency = new List<double>();
            CurrentCoreFrequency = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);

            if (CurrentCoreFrequency.Count == 0 || CurrentCoreFrequency[0] < 0)
            {
                CurrentCoreFrequency.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                // The first entry passes true and the rest false, but getCPUClock ignores its
                // flag. Every entry therefore triggers its own clock-service read, one read per
                // core.
                if (TurboRatio.Count > 0) CurrentCoreFrequency.Add(TurboRatio[0] * getCPUClock(true));
                if (TurboRatio.Count > 1) CurrentCoreFrequency.Add(TurboRatio[1] * getCPUClock(false));
                if (TurboRatio.Count > 2) CurrentCoreFrequency.Add(TurboRatio[2] * getCPUClock(false));
                if (TurboRatio.Count > 3) CurrentCoreFrequency.Add(TurboRatio[3] * getCPUClock(false));
                if (TurboRatio.Count > 4) CurrentCoreFrequency.Add(TurboRatio[4] * getCPUClock(false));
                if (TurboRatio.Count > 5) CurrentCoreFrequency.Add(TurboRatio[5] * getCPUClock(false));
                if (TurboRatio.Count > 6) CurrentCoreFrequency.Add(TurboRatio[6] * getCPUClock(false));
                if (TurboRatio.Count > 7) CurrentCoreFrequency.Add(TurboRatio[7] * getCPUClock(false));
                if (TurboRatio.Count > 8) CurrentCoreFrequency.Add(TurboRatio[8] * getCPUClock(false));
                if (TurboRatio.Count > 9) CurrentCoreFrequency.Add(TurboRatio[9] * getCPUClock(false));
                if (TurboRatio.Count > 10) CurrentCoreFrequency.Add(TurboRatio[10] * getCPUClock(false));
                if (TurboRatio.Count > 11) CurrentCoreFrequency.Add(TurboRatio[11] * getCPUClock(false));
                if (TurboRatio.Count > 12) CurrentCoreFrequency.Add(TurboRatio[12] * getCPUClock(false));
                if (TurboRatio.Count > 13) CurrentCoreFrequency.Add(TurboRatio[13] * getCPUClock(false));
                if (TurboRatio.Count > 14) CurrentCoreFrequency.Add(TurboRatio[14] * getCPUClock(false));
                if (TurboRatio.Count > 15) CurrentCoreFrequency.Add(TurboRatio[15] * getCPUClock(false));
                if (TurboRatio.Count > 16) CurrentCoreFrequency.Add(TurboRatio[16] * getCPUClock(false));
                if (TurboRatio.Count > 17) CurrentCoreFrequency.Add(TurboRatio[17] * getCPUClock(false));
                if (TurboRatio.Count > 18) CurrentCoreFrequency.Add(TurboRatio[18] * getCPUClock(false));
                if (TurboRatio.Count > 19) CurrentCoreFrequency.Add(TurboRatio[19] * getCPUClock(false));
                if (TurboRatio.Count > 20) CurrentCoreFrequency.Add(TurboRatio[20] * getCPUClock(false));
                if (TurboRatio.Count > 21) CurrentCoreFrequency.Add(TurboRatio[21] * getCPUClock(false));
                if (TurboRatio.Count > 22) CurrentCoreFrequency.Add(TurboRatio[22] * getCPUClock(false));
                if (TurboRatio.Count > 23) CurrentCoreFrequency.Add(TurboRatio[23] * getCPUClock(false));
                if (TurboRatio.Count > 24) CurrentCoreFrequency.Add(TurboRatio[24] * getCPUClock(false));
                if (TurboRatio.Count > 25) CurrentCoreFrequency.Add(TurboRatio[25] * getCPUClock(false));
                if (TurboRatio.Count > 26) CurrentCoreFrequency.Add(TurboRatio[26] * getCPUClock(false));
                if (TurboRatio.Count > 27) CurrentCoreFrequency.Add(TurboRatio[27] * getCPUClock(false));
                if (TurboRatio.Count > 28) CurrentCoreFrequency.Add(TurboRatio[28] * getCPUClock(false));
                if (TurboRatio.Count > 29) CurrentCoreFrequency.Add(TurboRatio[29] * getCPUClock(false));
                if (TurboRatio.Count > 30) CurrentCoreFrequency.Add(TurboRatio[30] * getCPUClock(false));
                if (TurboRatio.Count > 31) CurrentCoreFrequency.Add(TurboRatio[31] * getCPUClock(false));
            }
            return CurrentCoreFrequency;
        }

        /*tab Vol*/
        public override long checkOVSwitch()
        {
            return 0;
        }

        /// <summary>
        /// Always returns 0, so the VOL2 reading in getVol equals getVCoreOffset alone.
        /// </summary>
        public override long getVCoreVID()
        {
            return 0;
        }

        public override long getVCoreOffset()
        {
            // Reads mailbox item (0x10, 0x00) as a count in 1/1024 V. A count of 0 maps to -1, the
            // Auto marker; any other count is clamped to 819..1843 and converted to table units
            // with rounding. Examples: 1229 gives 120000, 819 gives 80000, and 1843 gives 180000.
            Int64 offset = 0;
            Int32 temp=0;
            Class_MSICPUService.getMailBoxData(0x10, 0x00, ref temp);
            // The nested conditional tests for zero first, so 0 gives -1 rather than being clamped
            // up to 819.
            offset = temp == 0 ? -1 : temp < 819 ? 819 : temp > 1843 ? 1843 : temp;
            if (offset >= 0)
            {
                double vol = Convert.ToDouble(offset) / 1024;
                // (vol * 10000 + 5) / 10 rounds to the nearest millivolt before the cast
                // truncates. Example: 1229/1024 = 1.2002 V gives (12001.95 + 5) / 10 = 1200.
                offset = (Int32)((vol * 10000 + 5) / 10);
            }
            // Multiplying by 100 turns millivolts into table units, where 1 V is 100000. -1 passes
            // through unchanged so that it matches the Auto entry at the start of the Vol2 table.
            return offset >= 0 ? offset * 100 : offset;
        }

        public override long getSVIDMaxVol()
        {
            // Returns the same reading as getSVIDOffset.
            return getSVIDOffset();
        }

        public override long getSVIDOffset()
        {
            // Reads mailbox item (0x12, 0x00). Unlike the offset readers it has no Auto value.
            // Counts below 1229 are replaced by 1843 and counts above 3112 by 3112, then converted
            // as in getVCoreOffset. So 1229 gives 120000, any lower count gives 180000, and 3112
            // gives 303900, just under the Vol1 table's top of 304000.
            Int64 offset = 0;
            Int32 temp = 0;
            Class_MSICPUService.getMailBoxData(0x12, 0x00, ref temp);
            offset = temp < 1229 ? 1843 : temp > 3112 ? 3112 : temp;
            double vol = Convert.ToDouble(offset) / 1024;
            offset = (Int32)((vol * 10000 + 5) / 10);
            return offset * 100;
        }

        public override long getRingOffset()
        {
            // Same conversion as getVCoreOffset, but for mailbox item (0x10, 0x02). A count of 0
            // yields -1, which matches the Auto entry of the Vol3 table.
            Int64 offset = 0;
            Int32 temp = 0;
            Class_MSICPUService.getMailBoxData(0x10, 0x02, ref temp);
            offset = temp == 0 ? -1 : temp < 819 ? 819 : temp > 1843 ? 1843 : temp;
            if (offset >= 0)
            {
                double vol = Convert.ToDouble(offset) / 1024;
                offset = (Int32)((vol * 10000 + 5) / 10);
            }
            return offset >= 0 ? offset * 100 : offset;
        }

        public override long getGTOffset()
        {
            // Same conversion for mailbox item (0x10, 0x01). getVol snaps the result into the
            // DDRRef5 table, which also starts with an Auto entry of -1.
            Int64 offset = 0;
            Int32 temp = 0;
            Class_MSICPUService.getMailBoxData(0x10, 0x01, ref temp);
            offset = temp == 0 ? -1 : temp < 819 ? 819 : temp > 1843 ? 1843 : temp;
            if (offset >= 0)
            {
                double vol = Convert.ToDouble(offset) / 1024;
                offset = (Int32)((vol * 10000 + 5) / 10);
            }
            return offset >= 0 ? offset * 100 : offset;
        }

        public override long getVolOffset(int Vol)
        {
            // Reads the offset count for slot Vol and converts it like getVCoreOffset, but with no
            // clamping and no Auto value. Example: 10 gives 10/1024 = 0.0098 V, then (97.66 + 5) /
            // 10 = 10 mV, then 1000. A negative count skips the conversion and is still multiplied
            // by 100, so -3 returns -300.
            Int64 offset = 0;
            Int32 iOffset = 0;
            Class_MSICPUService.getMailBoxOffsetData(Vol, ref iOffset);
            offset = iOffset;
            if (offset >= 0)
            {
                double vol = Convert.ToDouble(offset) / 1024;
                offset = (Int32)((vol * 10000 + 5) / 10);
            }
            return offset * 100;
        }

        public override long checkCPUOVSwitch()
        {
            return 0;
        }
        /*tab Thermal*/
        public override Int32 getTemp(int Temp, bool bHWAction = false)
        {
            // Refreshes only when bHWAction is true and the id's label is non-empty; otherwise it
            // returns the cached value. TEM_CORE and TEM_CORE_TJMAX query the CPU service on every
            // call, and unknown ids return 0.
            Int32 ret = 0;
            switch (Temp)
            {
                case (Int32)SYSTEMINFOR.TEM_CPU:
                    if (bHWAction && (SystemInfor((Int32)SYSTEMINFOR.TEM_CPU) != ""))
                        m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(0xF0);
                    ret = m_CPUTemp;
                    break;
                case (Int32)SYSTEMINFOR.TEM_SYSTEM:
                    if (bHWAction && (SystemInfor((Int32)SYSTEMINFOR.TEM_SYSTEM) != ""))
                    {
                        Int32 Temp2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x90);
                        // A reading of 255 or more is discarded and the previous system
                        // temperature is kept. The first call after start therefore still gives 0
                        // if that reading is out of range.
                        m_SYSTemp = Temp2 < 255 ? Temp2 : m_SYSTemp;
                    }
                    ret = m_SYSTemp;
                    break;
                case (Int32)SYSTEMINFOR.TEM_DRMOS1:
                    ret = 0;/*HW doesn't have thermal design.*/
                    break;
                case (Int32)SYSTEMINFOR.TEM_CORE:
                    ret = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case (Int32)SYSTEMINFOR.TEM_CORE_TJMAX:
                    ret = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;

            }
            return ret;
        }

        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            // Replaces csItem's contents with display strings for id Vol. Ratios are printed as
            // "0.0", voltages as value / VOLT_UNIT with four decimals, and -1 entries as "Auto".
            // The return value is the table size only for the table-backed ids. The PLL,
            // fan-threshold, phase and fan-control cases fill csItem but return 0, so their
            // callers should read csItem.Count.
            csItem.Clear();
            Int32 count = 0;
            string sItem;
            switch (Vol)
            {
                case (Int32)SYSTEMINFOR.CPU_GFX_RATIO:
                    count = vt.GPURatio.Count();
                    for (Int32 i = 0; i < count; i++)
                    {
                        sItem = string.Format("{0:0.0}", vt.GPURatio[i]);
                        // Insert at index i on a list that was just cleared appends. csItem
                        // therefore keeps table order, and position i is the table index that
                        // setVol and IsWarningLevel expect as pos.
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (Int32)SYSTEMINFOR.PLL_OVERVOLT://3
                    // Copies the three PLL option strings from buildTable ("Auto", "Disabled",
                    // "Enabled"); count stays 0 for this case.
                    for (Int32 i = 0; i < vt.PLLOverride.Count(); i++)
                    {
                        csItem.Insert(i, vt.PLLOverride[i]);
                    }
                    break;
                case (Int32)SYSTEMINFOR.RING_RATIO:
                    count = vt.RingRatio.Count();
                    for (Int32 i = 0; i < count; i++)
                    {
                        // A ring table entry of -1 is the Auto choice that getVol uses for ratios
                        // 0 and 80.
                        if (vt.RingRatio[i] == -1)
                            sItem = "Auto";
                        else
                            sItem = string.Format("{0:0.0}", vt.RingRatio[i]);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (Int32)SYSTEMINFOR.CPU_RATIO:
                    count = vt.Multiplier.Count();
                    for (Int32 i = 0; i < count; i++)
                    {
                        sItem = string.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (Int32)SYSTEMINFOR.BIOS_BCLK_FREQ:
                    count = vt.FSB.Count();
                    for (Int32 i = 0; i < count; i++)
                    {
                        sItem = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (Int32)SYSTEMINFOR.VOL1:
                    count = vt.Vol1.Count();
                    for (Int32 i = 0; i < count; i++)
                    {
                        if (vt.Vol1[i] == -1)
                        {
                            // string.Format with a format that has no placeholder ignores the
                            // extra argument, so this always yields "Auto".
                            sItem = string.Format("Auto", vt.Vol1[i] / VOLT_UNIT);
                        }
                        else
                        {
                            // Example: 180000 / 100000.0 prints as "1.8000". The cast to double
                            // keeps the fraction that integer division would drop.
                            sItem = string.Format("{0:0.0000}", vt.Vol1[i] / (double)VOLT_UNIT);
                        }
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (Int32)SYSTEMINFOR.VOL2:
                    count = vt.Vol2.Count();
                    for (Int32 i = 0; i < count; i++)
                    {
                        if (vt.Vol2[i] == -1)
                        {
                            sItem = string.Format("Auto", vt.Vol2[i] / VOLT_UNIT);
                        }
                        else
                        {
                            sItem = string.Format("{0:0.0000}", vt.Vol2[i] / (double)VOLT_UNIT);
                        }
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (Int32)SYSTEMINFOR.VOL3:
                    count = vt.Vol3.Count();
                    for (Int32 i = 0; i < count; i++)
                    {
                        if (vt.Vol3[i] == -1)
                        {
                            sItem = string.Format("Auto", vt.Vol3[i] / VOLT_UNIT);
                        }
                        else
                        {
                            sItem = string.Format("{0:0.0000}", vt.Vol3[i] / (double)VOLT_UNIT);
                        }
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (Int32)SYSTEMINFOR.VOL4:
                    count = vt.Vol4.Count();
                    for (Int32 i = 0; i < count; i++)
                    {
                        sItem = string.Format("{0:0.0000}", vt.Vol4[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (Int32)SYSTEMINFOR.VOL5:
                    count = vt.Vol5.Count();
                    for (Int32 i = 0; i < count; i++)
                    {
                        sItem = string.Format("{0:0.0000}", vt.Vol5[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (Int32)SYSTEMINFOR.VOL6:
                    count = vt.Vol6.Count();
                    for (Int32 i = 0; i < count; i++)
                    {
                        sItem = string.Format("{0:0.0000}", vt.Vol6[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (Int32)SYSTEMINFOR.REF_VOL1:
                    count = vt.DDRRef.Count();
                    for (Int32 i = 0; i < count; i++)
                    {
                        sItem = string.Format("{0:0.0000}", vt.DDRRef[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (Int32)SYSTEMINFOR.REF_VOL2:
                    count = vt.DDRRef2.Count();
                    for (Int32 i = 0; i < count; i++)
                    {
                        sItem = string.Format("{0:0.0000}", vt.DDRRef2[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (Int32)SYSTEMINFOR.REF_VOL3:
                    count = vt.DDRRef3.Count();
                    for (Int32 i = 0; i < count; i++)
                    {
                        sItem = string.Format("{0:0.0000}", vt.DDRRef3[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (Int32)SYSTEMINFOR.REF_VOL4:
                    count = vt.DDRRef4.Count();
                    for (Int32 i = 0; i < count; i++)
                    {
                        sItem = string.Format("{0:0.0000}", vt.DDRRef4[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (Int32)SYSTEMINFOR.REF_VOL5:
                    count = vt.DDRRef5.Count();
                    for (Int32 i = 0; i < count; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                        {
                            sItem = string.Format("Auto", vt.DDRRef5[i] / VOLT_UNIT);
                        }
                        else
                        {
                            sItem = string.Format("{0:0.0000}", vt.DDRRef5[i] / (double)VOLT_UNIT);
                        }
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (Int32)SYSTEMINFOR.REF_VOL6:
                    count = vt.DDRRef6.Count();
                    for (Int32 i = 0; i < count; i++)
                    {
                        sItem = string.Format("{0:0.0000}", vt.DDRRef6[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (Int32)SYSTEMINFOR.REF_VOL7:
                    count = vt.DDRRef7.Count();
                    for (Int32 i = 0; i < count; i++)
                    {
                        sItem = string.Format("{0:0.0000}", vt.DDRRef7[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (Int32)SYSTEMINFOR.VOL_OFFSET1:
                case (Int32)SYSTEMINFOR.VOL_OFFSET2:
                case (Int32)SYSTEMINFOR.VOL_OFFSET3:
                case (Int32)SYSTEMINFOR.VOL_OFFSET4:
                case (Int32)SYSTEMINFOR.VOL_OFFSET5:
                case (Int32)SYSTEMINFOR.VOL_OFFSET6:
                    // All six offset ids list the VolOffset1 table. The six offset tables are
                    // built the same way, 0 to 99000 in steps of 100, so the strings run from
                    // "0.0000" to "0.9900".
                    count = vt.VolOffset1.Count();
                    for (Int32 i = 0; i < count; i++)
                    {
                        sItem = string.Format("{0:0.0000}", vt.VolOffset1[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_THRESHOLD:
                    // csFanThreshold holds "100 rpm" through "5000 rpm" in steps of 100, built
                    // once by buildTable.
                    for (Int32 i = 0; i < csFanThreshold.Count(); i++)
                        csItem.Insert(i, csFanThreshold[i]);
                    break;
                case (Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C://60
                    // csPhase1 holds "Auto" and "Disable", in that order, from buildTable.
                    for (Int32 i = 0; i < csPhase1.Count(); i++)
                        csItem.Insert(i, csPhase1[i]);
                    break;
                case (Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 1://61
                case (Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 2://62
                case (Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 3://63
                case (Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 4://64
                case (Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 5://65
                    for (Int32 i = 0; i < csPhase2To6.Count(); i++)
                        csItem.Insert(i, csPhase2To6[i]);
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL://53
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 1://54
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 2://55
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 3://56
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 4://57
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 5://58
                    // csFanCtl is read-only here; its order is the pos order of setFanControl.
                    for (Int32 i = 0; i < csFanCtl.Count(); i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
            }
            return count;
        }

        public override double getCPUClock(bool bHWAction = false)
        {
            double MCLK = 0;
            // Queries the clock service on every call. bHWAction is not used.
            MCLK = Class_PELRAVELClockService.GetClockValue();
            return MCLK;
        }

        public override bool setCPUClock(double fsb, string blck = "")
        {
            // Passes fsb to the clock service and ignores blck. It returns false whatever the
            // service does.
            Class_PELRAVELClockService.SetClockValue(fsb, "");
            return false;
        }

        public override void setCPUMutilper(float value, bool SetByBios = false)
        {
            // Pass-throughs to the CPU service; SetByBios is forwarded unchanged.
            Class_MSICPUService.setCPUMutilper(value, SetByBios);
        }

        public override void setRingMutilper(float value)
        {
            Class_MSICPUService.setRingMutilper(value);
        }

        public override void setCoreCPUMutilper(List<float> ratio)
        {
            // Uses the cached core count, so getCPUCoreAndThreadNumber must have run for the ratio
            // list to line up with the cores.
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }

        public override void setCPUMutilperMailbox(float value)
        {
            UInt32 HighPart = 0, lowPart = 0;
            // Reads the reply to mailbox command 0x80000010, clears bits 0 to 7 and writes the
            // word back with command 0x80000011. Example: a reply of 0x00002A2A is written back as
            // 0x00002A00.
            Class_PELRAVELCommService.writeMSR(0x150, 0, 0x80000010);
            lowPart = Class_PELRAVELCommService.readMSR(0x150, ref HighPart);
            lowPart &= Convert.ToUInt32(0xFFFFFF00);
            Class_PELRAVELCommService.writeMSR(0x150, lowPart, 0x80000011);
        }

        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            // Sends per-core ratio limits for the cached core count.
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }

        public override int getCPUFan(bool bHWAction = false)
        {
            // While setFanControl or setFanTempControl2 is running (bsetFanControl set), the
            // cached speed is returned without touching hardware. Otherwise a fresh read happens
            // only with bHWAction and a non-empty CPU fan 1 label, and readings of 17476 or more
            // are dropped so the previous speed stays.
            Int32 count;
            /*MB skip fixed the issue of SmartFan mechanism.*/
            if (bsetFanControl) return m_CPUFan;
            if (bHWAction && (SystemInfor((int)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL) != ""))
            {
                // Each of the first five fan getters reads its own super-I/O register: 0xC2 for
                // CPU fan 1, 0xC0 for CPU fan 2, and 0xC4, 0xC6 and 0xC8 for system fans 1 to 3.
                count = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC2);
                if (count < 17476)
                    m_CPUFan = count;
            }
            return m_CPUFan;
        }

        public override int getCPUFan2(bool bHWAction = false)
        {
            Int32 count;
            /*MB skip fixed the issue of SmartFan mechanism.*/
            if (bsetFanControl) return m_CPUFan2;
            // Gated by the CPU fan 2 label (CPU_FAN_SPEED_CONTROL + 1); it uses the same skip,
            // gate and 17476 filter as getCPUFan.
            if (bHWAction && (SystemInfor((int)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 1) != ""))
            {
                count = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
                if (count < 17476)
                    m_CPUFan2 = count;
            }
            return m_CPUFan2;
        }

        public override int getSYSFan1(bool bHWAction = false)
        {
            Int32 count;
            /*MB skip fixed the issue of SmartFan mechanism.*/
            if (bsetFanControl) return m_SYSFan1;
            // Gated by the System Fan 1 label (CPU_FAN_SPEED_CONTROL + 2).
            if (bHWAction && (SystemInfor((int)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 2) != ""))
            {
                count = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC4);
                if (count < 17476)
                    m_SYSFan1 = count;
            }
            return m_SYSFan1;
        }

        public override int getSYSFan2(bool bHWAction = false)
        {
            Int32 count;
            /*MB skip fixed the issue of SmartFan mechanism.*/
            if (bsetFanControl) return m_SYSFan2;
            // Gated by the System Fan 2 label (CPU_FAN_SPEED_CONTROL + 3).
            if (bHWAction && (SystemInfor((int)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 3) != ""))
            {
                count = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC6);
                if (count < 17476)
                    m_SYSFan2 = count;
            }
            return m_SYSFan2;
        }

        public override int getSYSFan3(bool bHWAction = false)
        {
            Int32 iFan;
            /*MB skip fixed the issue of SmartFan mechanism.*/
            if (bsetFanControl) return m_SYSFan3;
            // Gated by the System Fan 3 label (CPU_FAN_SPEED_CONTROL + 4).
            if (bHWAction && (SystemInfor((int)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 4) != ""))
            {
                iFan = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC8);
                if (iFan < 17476)
                    m_SYSFan3 = iFan;
            }
            return m_SYSFan3;
        }

        public override Int32 getSYSFan4(bool bHWAction = false)
        {
            // Read from register 0x10 through the hw2_ path and not skipped while bsetFanControl
            // is set. The raw reading is always stored, and values above 17476 are reported as 0.
            // Because the large value stays in m_SYSFan4, later cached calls also report 0 until a
            // good reading arrives.
            if (bHWAction && (SystemInfor((int)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 5) != ""))
                m_SYSFan4 = Class_PELRAVELSuperIOService.hw2_GetFanSpeed(0x10);
            return m_SYSFan4 > 17476 ? 0 : m_SYSFan4;
        }

        public override Int32 getSYSFan5(bool bHWAction = false)
        {
            // Same as getSYSFan4 but for register 0x11 and the OPT Fan 2 label
            // (CPU_FAN_SPEED_CONTROL + 6).
            if (bHWAction && (SystemInfor((int)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 6) != ""))
                m_SYSFan5 = Class_PELRAVELSuperIOService.hw2_GetFanSpeed(0x11);
            return m_SYSFan5 > 17476 ? 0 : m_SYSFan5;
        }

        public override float getVol(int Vol, ref Int32 pos1, bool bHWAction = false)
        {
            // Central reader for the Vol ids. It refreshes hardware only when bHWAction is true
            // and the id's label is non-empty, stores the value in its m_ field and sets pos1 to
            // the matching table index, or -1 when nothing matches. The float result is the stored
            // value divided by VOLT_UNIT, which is volts for the voltage ids. For CPU_GFX_RATIO
            // and RING_RATIO the stored value is the index itself, so the result is index / 100000
            // and callers should use pos1.
            float ret = 0;
            byte MemVal = 0;
            // pos1 is reset so that a call without a hardware read reports index 0 rather than the
            // caller's old value.
            pos1 = 0;
            switch (Vol)
            {
                case (Int32)SYSTEMINFOR.GPU://1
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.GPU) != "")
                    {
                        int CPURatio = 0;
                        // Reads the GPU ratio from memory address 0xFED15949 through the comm
                        // service.
                        CPURatio = Class_PELRAVELCommService.readMemory(0xFED15949);
                        // A zero clock reading falls back to 100 MHz; otherwise the clock is read
                        // again. The frequency is ratio * BCLK / 2, stored times VOLT_UNIT so the
                        // final division restores it. For example ratio 22 at 100 MHz gives 1100.
                        double BCLK = getCPUClock(true) == 0 ? 100.0 : getCPUClock(false);
                        m_GPUFrequency = CPURatio * (float)(BCLK / 2.0) * VOLT_UNIT;
                    }
                    ret = m_GPUFrequency;
                    break;
                case (Int32)SYSTEMINFOR.CPU_GFX_RATIO://0
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.GPU) != "")
                    {
                        int CPURatio = 0;
                        CPURatio = Class_PELRAVELCommService.readMemory(0xFED15949);
                        // Looks the same ratio up in the GPU ratio table; pos1 is -1 if the ratio
                        // is not listed.
                        pos1 = vt.GPURatio.IndexOf(CPURatio);
                    }
                    ret = pos1;
                    break;
                case (Int32)SYSTEMINFOR.RING_RATIO://4
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.RING_RATIO) != "")
                    {
                        float Ratio = getRingsetMutilper(true);
                        // A ring ratio of 0 or 80 counts as Auto and is looked up as -1, the Auto
                        // entry of the ring table. Other ratios are looked up as they are.
                        float RingRatio = (Ratio != 0 && Ratio != 80) ? Ratio : -1;
                        pos1 = vt.RingRatio.IndexOf(RingRatio);
                    }
                    ret = pos1;
                    break;
                case (Int32)SYSTEMINFOR.VOL1:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.VOL1) != "")
                    {
                        // The SVID reading is snapped to the nearest Vol1 entry. Entries are
                        // ordered by absolute difference from the reading, the first one is taken,
                        // and IndexOf gives its position. OrderBy is stable, so ties keep the
                        // lower index: 120049 and 120050 both snap to 120000 at index 0.
                        m_Vol1 = getSVIDOffset();
                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy((p) =>
                            GetVoltageDiscount(m_Vol1, p)).First());
                        // The bounds check guards against IndexOf returning -1. On a match the
                        // stored value becomes the table value, so later cached calls report
                        // table-aligned voltages.
                        if ((pos1 >= 0) && (pos1 < vt.Vol1.Count))
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    ret = m_Vol1;
                    break;
                case (Int32)SYSTEMINFOR.VOL2:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.VOL2) != "")
                    {
                        // getVCoreVID is 0, so this is the core offset alone. An Auto reading of
                        // -1 snaps to the Vol2 table's leading -1 entry at index 0.
                        m_Vol2 = getVCoreVID() + getVCoreOffset();
                        pos1 = vt.Vol2.IndexOf(vt.Vol2.OrderBy((p) =>
                            GetVoltageDiscount(m_Vol2, p)).First());
                        if ((pos1 >= 0) && (pos1 < vt.Vol2.Count))
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    ret = m_Vol2;
                    break;
                case (Int32)SYSTEMINFOR.VOL3:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.VOL3) != "")
                    {
                        // The ring offset is snapped into the Vol3 table the same way; -1 lands on
                        // Vol3's Auto entry.
                        m_Vol3 = getRingOffset();
                        pos1 = vt.Vol3.IndexOf(vt.Vol3.OrderBy((p) =>
                            GetVoltageDiscount(m_Vol3, p)).First());
                        if ((pos1 >= 0) && (pos1 < vt.Vol3.Count))
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    ret = m_Vol3;
                    break;
                case (Int32)SYSTEMINFOR.VOL4:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.VOL4) != "")
                    {
                        // VOL4 reads a register code from device VOL4_SLV, register VOL4_PORT, and
                        // finds it in Vol4ToSMBVal, whose positions line up with Vol4. An unknown
                        // code leaves m_Vol4 unchanged and pos1 at -1.
                        MemVal = Convert.ToByte(
                            Class_MSISMBService.ByteRead(
                            (byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV,
                            (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        pos1 = vt.Vol4ToSMBVal.IndexOf(MemVal);
                        if ((pos1 >= 0) && (pos1 < vt.Vol4.Count))
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    ret = m_Vol4;
                    break;
                case (Int32)SYSTEMINFOR.VOL5:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.VOL5) != "")
                    {
                        // The register at 0x42 is 100 times coarser than table units. A reading of
                        // 1204 becomes 120400, which snaps to the nearest 1000-unit step, 120000,
                        // at index 60.
                        m_Vol5 = pv3203.getVolReg(0x42)*100;
                        m_Vol5 = vt.Vol5.OrderBy((p) =>
                            GetVoltageDiscount(m_Vol5, p)).First();
                        pos1 = vt.Vol5.IndexOf(m_Vol5);
                    }
                    ret = m_Vol5;
                    break;
                case (Int32)SYSTEMINFOR.VOL6:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.VOL6) != "")
                    {
                        // Same as VOL5 but for register 0x44 and the Vol6 table.
                        m_Vol6 = pv3203.getVolReg(0x44)*100;
                        m_Vol6 = vt.Vol6.OrderBy((p) =>
                            GetVoltageDiscount(m_Vol6, p)).First();
                        pos1 = vt.Vol6.IndexOf(m_Vol6);
                    }
                    ret = m_Vol6;
                    break;
                case (Int32)SYSTEMINFOR.REF_VOL1:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.REF_VOL1) != "")
                    {
                        // REF_VOL1 to REF_VOL4 and REF_VOL7 look up a register code the same way
                        // VOL4 does, each using its own code list and its own device and register
                        // pair.
                        MemVal = Convert.ToByte(
                            Class_MSISMBService.ByteRead(
                            (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV,
                            (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        pos1 = vt.DDRRefToSMBVal.IndexOf(MemVal);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count))
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    ret = m_RefVol1;
                    break;
                case (Int32)SYSTEMINFOR.REF_VOL2:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.REF_VOL2) != "")
                    {
                        MemVal = Convert.ToByte(
                            Class_MSISMBService.ByteRead(
                            (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV,
                            (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(MemVal);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef2.Count))
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    ret = m_RefVol2;
                    break;
                case (Int32)SYSTEMINFOR.REF_VOL3:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.REF_VOL3) != "")
                    {
                        MemVal = Convert.ToByte(
                            Class_MSISMBService.ByteRead(
                            (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV,
                            (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        pos1 = vt.DDRRef3ToSMBVal.IndexOf(MemVal);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef3.Count))
                            m_RefVol3 = vt.DDRRef3[pos1];
                    }
                    ret = m_RefVol3;
                    break;
                case (Int32)SYSTEMINFOR.REF_VOL4:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.REF_VOL4) != "")
                    {
                        MemVal = Convert.ToByte(
                            Class_MSISMBService.ByteRead(
                            (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV,
                            (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(MemVal);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef4.Count))
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    ret = m_RefVol4;
                    break;
                case (Int32)SYSTEMINFOR.REF_VOL5:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.REF_VOL5) != "")
                    {
                        // The GT offset is snapped into DDRRef5, which, like Vol2, starts with an
                        // Auto entry of -1.
                        m_RefVol5 = getGTOffset();
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy((p) =>
                            GetVoltageDiscount(m_RefVol5, p)).First());
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef5.Count))
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    ret = m_RefVol5;
                    break;
                case (Int32)SYSTEMINFOR.REF_VOL6:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.REF_VOL6) != "")
                    {
                        // Register 0x46 read in the same coarse unit as 0x42, then snapped into
                        // DDRRef6 (70000..232000).
                        m_RefVol6 = pv3203.getVolReg(0x46)*100;
                        m_RefVol6 = vt.DDRRef6.OrderBy((p) =>
                            GetVoltageDiscount(m_RefVol6, p)).First();
                        pos1 = vt.DDRRef6.IndexOf(m_RefVol6);
                    }
                    ret = m_RefVol6;
                    break;
                case (Int32)SYSTEMINFOR.REF_VOL7:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.REF_VOL7) != "")
                    {
                        MemVal = Convert.ToByte(
                            Class_MSISMBService.ByteRead(
                            (byte)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV,
                            (byte)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(MemVal);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef7.Count))
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    ret = m_RefVol7;
                    break;
                case (Int32)SYSTEMINFOR.VOL_OFFSET1:
                    if (bHWAction && (SystemInfor((Int32)SYSTEMINFOR.VOL_OFFSET1) != ""))
                    {
                        // Slot numbers do not follow id order: VOL_OFFSET1 uses slot 0,
                        // VOL_OFFSET2 slot 2 and VOL_OFFSET3 slot 1, then 3, 4 and 5, the same
                        // mapping setVol uses. The exact IndexOf works because getVolOffset
                        // returns multiples of 100, as the tables hold. Values of 99100 or more,
                        // or negative ones, give pos1 -1.
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf((Int32)m_VolOffset1);
                    }
                    ret = m_VolOffset1;
                    break;
                case (Int32)SYSTEMINFOR.VOL_OFFSET2:
                    if (bHWAction && (SystemInfor((Int32)SYSTEMINFOR.VOL_OFFSET2) != ""))
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((Int32)m_VolOffset2);
                    }
                    ret = m_VolOffset2;
                    break;
                case (Int32)SYSTEMINFOR.VOL_OFFSET3:
                    if (bHWAction && (SystemInfor((Int32)SYSTEMINFOR.VOL_OFFSET3) != ""))
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((Int32)m_VolOffset3);
                    }
                    ret = m_VolOffset3;
                    break;
                case (Int32)SYSTEMINFOR.VOL_OFFSET4:
                    if (bHWAction && (SystemInfor((Int32)SYSTEMINFOR.VOL_OFFSET4) != ""))
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((Int32)m_VolOffset4);
                    }
                    ret = m_VolOffset4;
                    break;
                case (Int32)SYSTEMINFOR.VOL_OFFSET5:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.VOL_OFFSET5) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((Int32)m_VolOffset5);
                    }
                    ret = m_VolOffset5;
                    break;
                case (Int32)SYSTEMINFOR.VOL_OFFSET6:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.VOL_OFFSET6) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((Int32)m_VolOffset6);
                    }
                    ret = m_VolOffset6;
                    break;
                //--------For Monitor tool--------//
                case (Int32)SYSTEMINFOR.VOL_HW_MONITOR1:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.VOL_HW_MONITOR1) != "")
                    {
                        // VCCIN monitor. The raw reading is doubled, then multiplied by 100 and
                        // divided by VOLT_UNIT at the end. A raw 600 therefore ends as 1200 * 100
                        // / 100000 = 1.2.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                    }
                    ret = m_HWVol1 * 100;
                    break;
                case (Int32)SYSTEMINFOR.VOL_HW_MONITOR2:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.VOL_HW_MONITOR2) != "")
                    {
                        int iCount = 0;
                        // Retries while the reading is zero or negative, with at most seven reads.
                        // The break fires on the seventh read, once iCount has reached 6. The last
                        // reading is kept even if it is still not positive.
                        do
                        {
                            // This is the only monitor input used without doubling.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (iCount > 5)
                            {
                                break;
                            }
                            iCount++;
                        } while (m_HWVol2 <= 0);
                    }
                    ret = m_HWVol2 * 100;
                    break;
                case (Int32)SYSTEMINFOR.VOL_HW_MONITOR3:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.VOL_HW_MONITOR3) != "")
                    {
                        int iCount = 0;
                        do
                        {
                            // Doubled like the other monitor inputs, and retried with the same
                            // seven-read limit.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                            if (iCount > 5)
                            {
                                break;
                            }
                            iCount++;
                        } while (m_HWVol3 <= 0);
                    }
                    ret = m_HWVol3 * 100;
                    break;
                case (Int32)SYSTEMINFOR.VOL_HW_MONITOR4:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.VOL_HW_MONITOR4) != "")
                    {
                        int iCount = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C) * 2;
                            if (iCount > 5)
                            {
                                break;
                            }
                            iCount++;
                        } while (m_HWVol4 <= 0);
                    }
                    ret = m_HWVol4 * 100;
                    break;
                case (Int32)SYSTEMINFOR.VOL_HW_MONITOR5:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.VOL_HW_MONITOR5) != "")
                    {
                        int iCount = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B) * 2;
                            if (iCount > 5)
                            {
                                break;
                            }
                            iCount++;
                        } while (m_HWVol5 <= 0);
                    }
                    ret = m_HWVol5 * 100;
                    break;
                case (Int32)SYSTEMINFOR.VOL_HW_MONITOR6:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.VOL_HW_MONITOR6) != "")
                    {
                        int iCount = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x85) * 2;
                            if (iCount > 5)
                            {
                                break;
                            }
                            iCount++;
                        } while (m_HWVol6 <= 0);
                    }
                    ret = m_HWVol6 * 100;
                    break;
                case (Int32)SYSTEMINFOR.VOL_HW_MONITOR7:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.VOL_HW_MONITOR7) != "")
                    {
                        int iCount = 0;
                        do
                        {
                            // Monitor 7 comes from VIN input 0x0C through hw2_GetVINVoltage,
                            // doubled like the others.
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw2_GetVINVoltage(0x0C) * 2;
                            if (iCount > 5)
                            {
                                break;
                            }
                            iCount++;
                        } while (m_HWVol7 <= 0);
                    }
                    ret = m_HWVol7 * 100;
                    break;

            }
            // Every case leaves ret in table units, or as an index for the two ratio ids, and this
            // division converts it.
            return (ret / VOLT_UNIT);
        }

        public override double getVolDefault(int Vol)
        {
            // Returns the table index of each id's default, or -1 when the id has no case here or
            // the value is not in the table. For tables that start with an Auto entry of -1, the
            // default is that Auto entry. Otherwise a fixed value is looked up, and for the
            // register-backed tables the position of register code 0 is used.
            double def = -1;

            switch (Vol)
            {
                case (Int32)SYSTEMINFOR.RING_RATIO://4
                    // Ring ratios 0 and 80 map to index 0. Other ratios are truncated before the
                    // lookup, so 36.7 looks up 36.0.
                    float Ratio = getDefaultRingMutilper();
                    /*MB skip the issue of Ring table.*/
                    if ((int)Ratio == 0 || (int)Ratio == 80)
                    {
                        def = 0;/*4-MB Auto,5-MB 80*/
                    }
                    else
                    {
                        def = vt.RingRatio.IndexOf((float)(int)Ratio);
                        
                    }
                    break;
                case (Int32)SYSTEMINFOR.CPU_RATIO://5
                    int MaxVal = 0;
                    int MinVal = 0;
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref MaxVal, ref MinVal);
                    // The default CPU ratio is the index of the maximum non-turbo ratio in the
                    // multiplier table; the minimum is read but not used.
                    def = vt.Multiplier.IndexOf(MaxVal);
                    break;
                case (Int32)SYSTEMINFOR.CPU_GFX_RATIO://0
                    if (SystemInfor((Int32)SYSTEMINFOR.GPU) != "")
                    {
                        int CPURatio = 0;
                        // The default GPU ratio comes from 0xFED15998, a different address from
                        // the live ratio read in getVol.
                        CPURatio = Class_PELRAVELCommService.readMemory(0xFED15998);
                        def = Convert.ToDouble(vt.GPURatio.IndexOf(CPURatio));
                    }
                    break;
                case (Int32)SYSTEMINFOR.VOL1://7
                    long volref = 180000;
                    // Vol1 has no Auto entry (its first value is 120000), so 180000 is looked up,
                    // giving index (180000 - 120000) / 100 = 600.
                    if (vt.Vol1[0] < 0)
                        volref = -1;
                    def = vt.Vol1.IndexOf(volref);
                    break;
                case (Int32)SYSTEMINFOR.VOL2://8
                    long volref2 = 120000;
                    // Vol2 begins with -1, so the default becomes that Auto entry at index 0. The
                    // same happens for Vol3 and DDRRef5.
                    if (vt.Vol2[0] < 0)
                        volref2 = -1;
                    def = vt.Vol2.IndexOf(volref2);
                    break;
                case (Int32)SYSTEMINFOR.VOL3://9
                    long volref3 = 120000;
                    if (vt.Vol3[0] < 0)
                        volref3 = -1;
                    def = vt.Vol3.IndexOf(volref3);
                    break;
                case (Int32)SYSTEMINFOR.VOL4://10
                    // Vol4ToSMBVal lists codes 0xA3 down to 0x81 (35 entries) before 0x00, so code
                    // 0 sits at index 35, whose Vol4 value is 105000.
                    def = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case (Int32)SYSTEMINFOR.VOL5://11
                    long volref5 = 120000;
                    if (vt.Vol5[0] < 0)
                        volref5 = -1;
                    // Vol5 starts at 60000 with no Auto entry, so 120000 is looked up at index
                    // (120000 - 60000) / 1000 = 60; Vol6 gives the same index.
                    def = vt.Vol5.IndexOf(volref5);
                    break;
                case (Int32)SYSTEMINFOR.VOL6://12
                    long volref6 = 120000;
                    if (vt.Vol6[0] < 0)
                        volref6 = -1;
                    def = vt.Vol6.IndexOf(volref6);
                    break;
                case (Int32)SYSTEMINFOR.REF_VOL1://14
                    // Code 0 follows the 126 codes 0xFE..0x81, so the default is index 126, value
                    // 250000; REF_VOL2 has the same layout.
                    def = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (Int32)SYSTEMINFOR.REF_VOL2://15
                    def = vt.DDRRef2ToSMBVal.IndexOf(0);
                    break;
                case (Int32)SYSTEMINFOR.REF_VOL3://16
                    // Code 0 ends the first run (0x60 down to 0), giving index 96 and value 60000;
                    // REF_VOL4 has the same layout.
                    def = vt.DDRRef3ToSMBVal.IndexOf(0);
                    break;
                case (Int32)SYSTEMINFOR.REF_VOL4://17
                    def = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case (Int32)SYSTEMINFOR.REF_VOL5://18
                    long volref18 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        volref18 = -1;
                    def = vt.DDRRef5.IndexOf(volref18);
                    break;
                case (Int32)SYSTEMINFOR.REF_VOL6://19
                    long volref19 = 105000;
                    if (vt.DDRRef6[0] < 0)
                        volref19 = -1;
                    // DDRRef6 starts at 70000, so 105000 is index 35.
                    def = vt.DDRRef6.IndexOf(volref19);
                    break;
                case (Int32)SYSTEMINFOR.REF_VOL7://20
                    // Code 0 follows the 70 codes 0xC6..0x81, giving index 70 and value 150000.
                    def = vt.DDRRef7ToSMBVal.IndexOf(0);
                    break;
                case (Int32)SYSTEMINFOR.VOL_OFFSET1://24
                case (Int32)SYSTEMINFOR.VOL_OFFSET2://25
                case (Int32)SYSTEMINFOR.VOL_OFFSET3://26
                case (Int32)SYSTEMINFOR.VOL_OFFSET4://27
                case (Int32)SYSTEMINFOR.VOL_OFFSET5://28
                case (Int32)SYSTEMINFOR.VOL_OFFSET6://29
                    // Every offset id defaults to the index of 0 in VolOffset2, which is index 0
                    // since each offset table starts at 0.
                    def = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return def;
        }

        public override bool IsWarningLevel(int pos, int Vtype)
        {
            // True when the table entry at pos is at or above the id's upper threshold, or outside
            // 97..103 for the base clock. pos is used directly as an index, so it must be valid
            // for that table or List throws. Example: Vol1 pos 1100 is 230000, equal to
            // Vol1_Upper, so it warns, while pos 1099 (229900) does not. Auto entries of -1 never
            // warn.
            bool result = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.BIOS_BCLK_FREQ://6
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper
                        || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.VOL1://7
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.VOL2://8
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.VOL3://9
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.VOL4://10
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.VOL5://11
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.VOL6://12
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.REF_VOL1://14
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.REF_VOL2://15
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.REF_VOL3://16
                    if (vt.DDRRef3[pos] >= (int)VOLTAGE_THRESHOLD.RefVol3_Upper)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.REF_VOL4://17
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.REF_VOL5://18
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.REF_VOL6://19
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.REF_VOL7://20
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        result = true;
                    break;
                // VOL_OFFSET1 and 2 are judged against the VolOffset2 table and its 5000 limit, so
                // pos 50 and above warn. VOL_OFFSET4 to 6 use VolOffset4 and 20000, so pos 200 and
                // above warn.
                case (int)SYSTEMINFOR.VOL_OFFSET1://24
                case (int)SYSTEMINFOR.VOL_OFFSET2://25
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.VOL_OFFSET3://26
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.VOL_OFFSET4://27
                case (int)SYSTEMINFOR.VOL_OFFSET5://28
                case (int)SYSTEMINFOR.VOL_OFFSET6://29
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        result = true;
                    break;
            }
            return result;
        }

        public override void getWarningLevel(int Vtype, ref Int32 minIndex, ref Int32 maxIndex)
        {
            // Gives the index range the UI treats as normal. minIndex is 0, and maxIndex is the
            // index of the table entry nearest the id's upper threshold. Examples: Vol1 at 230000
            // gives 1100, Vol2 at 130000 gives 501 (after the Auto entry), and Vol4 at 130000
            // gives 60. Ids without a case leave both refs untouched.
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.BIOS_BCLK_FREQ://6
                    // The base-clock bounds use exact lookups of 97 and 103. If a value is missing
                    // they fall back to the table's first or last index.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : (vt.FSB.Count - 1);
                    break;
                case (int)SYSTEMINFOR.VOL1://7
                    string sVol1;
                    // Same nearest-entry search as getVol. The ToString and Convert.ToInt32 round
                    // trip only narrows the long entry to int for IndexOf, and First() throws
                    // InvalidOperationException on an empty table.
                    sVol1 = vt.Vol1.OrderBy((p) =>
                        GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    int iVol1;
                    iVol1 = Convert.ToInt32(sVol1);
                    if (vt.Vol1.IndexOf(iVol1) > -1)
                        maxIndex = vt.Vol1.IndexOf(iVol1);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL2://8
                    string sVol2;
                    sVol2 = vt.Vol2.OrderBy((p) =>
                        GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First().ToString();
                    int iVol2;
                    iVol2 = Convert.ToInt32(sVol2);
                    if (vt.Vol2.IndexOf(iVol2) > -1)
                        maxIndex = vt.Vol2.IndexOf(iVol2);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL3://9
                    string sVol3;
                    sVol3 = vt.Vol3.OrderBy((p) =>
                        GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First().ToString();
                    int iVol3;
                    iVol3 = Convert.ToInt32(sVol3);
                    if (vt.Vol3.IndexOf(iVol3) > -1)
                        maxIndex = vt.Vol3.IndexOf(iVol3);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL4://10
                    string sVol4;
                    sVol4 = vt.Vol4.OrderBy((p) =>
                        GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First().ToString();
                    int iVol4;
                    iVol4 = Convert.ToInt32(sVol4);
                    if (vt.Vol4.IndexOf(iVol4) > -1)
                        maxIndex = vt.Vol4.IndexOf(iVol4);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL5://11
                    string sVol5;
                    sVol5 = vt.Vol5.OrderBy((p) =>
                        GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First().ToString();
                    int iVol5;
                    iVol5 = Convert.ToInt32(sVol5);
                    if (vt.Vol5.IndexOf(iVol5) > -1)
                        maxIndex = vt.Vol5.IndexOf(iVol5);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL6://12
                    string sVol6;
                    sVol6 = vt.Vol6.OrderBy((p) =>
                        GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First().ToString();
                    int iVol6;
                    iVol6 = Convert.ToInt32(sVol6);
                    if (vt.Vol6.IndexOf(iVol6) > -1)
                        maxIndex = vt.Vol6.IndexOf(iVol6);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.REF_VOL1://14
                    string sRefVol1;
                    sRefVol1 = vt.DDRRef.OrderBy((p) =>
                        GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First().ToString();
                    int iRefVol1;
                    iRefVol1 = Convert.ToInt32(sRefVol1);
                    if (vt.DDRRef.IndexOf(iRefVol1) > -1)
                        maxIndex = vt.DDRRef.IndexOf(iRefVol1);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.REF_VOL2://15
                    string sRefVol2;
                    sRefVol2 = vt.DDRRef2.OrderBy((p) =>
                        GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First().ToString();
                    int iRefVol2;
                    iRefVol2 = Convert.ToInt32(sRefVol2);
                    if (vt.DDRRef2.IndexOf(iRefVol2) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(iRefVol2);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.REF_VOL3://16
                    string sRefVol3;
                    sRefVol3 = vt.DDRRef3.OrderBy((p) =>
                        GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol3_Upper, p)).First().ToString();
                    int iRefVol3;
                    iRefVol3 = Convert.ToInt32(sRefVol3);
                    if (vt.DDRRef3.IndexOf(iRefVol3) > -1)
                        maxIndex = vt.DDRRef3.IndexOf(iRefVol3);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.REF_VOL4://17
                    string sRefVol4;
                    sRefVol4 = vt.DDRRef4.OrderBy((p) =>
                        GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First().ToString();
                    int iRefVol4;
                    iRefVol4 = Convert.ToInt32(sRefVol4);
                    if (vt.DDRRef4.IndexOf(iRefVol4) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(iRefVol4);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.REF_VOL5://18
                    string sRefVol5;
                    sRefVol5 = vt.DDRRef5.OrderBy((p) =>
                        GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First().ToString();
                    int iRefVol5;
                    iRefVol5 = Convert.ToInt32(sRefVol5);
                    if (vt.DDRRef5.IndexOf(iRefVol5) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(iRefVol5);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.REF_VOL6://19
                    string sRefVol6;
                    sRefVol6 = vt.DDRRef6.OrderBy((p) =>
                        GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First().ToString();
                    int iRefVol6;
                    iRefVol6 = Convert.ToInt32(sRefVol6);
                    if (vt.DDRRef6.IndexOf(iRefVol6) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(iRefVol6);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.REF_VOL7://20
                    string sRefVol7;
                    sRefVol7 = vt.DDRRef7.OrderBy((p) =>
                        GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First().ToString();
                    int iRefVol7;
                    iRefVol7 = Convert.ToInt32(sRefVol7);
                    if (vt.DDRRef7.IndexOf(iRefVol7) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(iRefVol7);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL_OFFSET1://24
                case (int)SYSTEMINFOR.VOL_OFFSET2://25
                    string sVolOffset1;
                    sVolOffset1 = vt.VolOffset1.OrderBy((p) =>
                        GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset2_Upper, p)).First().ToString();
                    int iVolOffset1;
                    iVolOffset1 = Convert.ToInt32(sVolOffset1);
                    // For the offset ids the fallback is the last index rather than 0.
                    if (vt.VolOffset1.IndexOf(iVolOffset1) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(iVolOffset1);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL_OFFSET3://26
                    string sVolOffset3;
                    sVolOffset3 = vt.VolOffset3.OrderBy((p) =>
                        GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First().ToString();
                    int iVolOffset3;
                    iVolOffset3 = Convert.ToInt32(sVolOffset3);
                    if (vt.VolOffset3.IndexOf(iVolOffset3) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(iVolOffset3);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL_OFFSET4://27
                case (int)SYSTEMINFOR.VOL_OFFSET5://28
                case (int)SYSTEMINFOR.VOL_OFFSET6://29
                    string sVolOffset4;
                    sVolOffset4 = vt.VolOffset4.OrderBy((p) =>
                        GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First().ToString();
                    int iVolOffset4;
                    iVolOffset4 = Convert.ToInt32(sVolOffset4);
                    if (vt.VolOffset4.IndexOf(iVolOffset4) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(iVolOffset4);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
            }
        }

        private Int32 GetVoltageDiscount(long a, long b)
        {
            // Absolute difference of a and b after narrowing both to Int32, computed as the square
            // root of the square. It is the sort key for every nearest-entry lookup. Example:
            // (120049, 120000) gives 49, and an Auto entry of -1 against 120000 gives 120001, so
            // Auto wins only for readings near -1.
            Int32 sub = (Int32)a - (Int32)b;
            Double pow = Math.Pow(sub,2);
            Double sqrt = Math.Sqrt(pow);

            return (Int32)sqrt;
        }

        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            // Super-I/O input 0x8B divided by 1000, without scaling or retries. getVol reads the
            // same input doubled as VOL_HW_MONITOR5.
            if (bHWAction)
                m_GPUSensorVolt = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B) / 1000;
            return m_GPUSensorVolt;
        }

        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            // With more than seven cores (by the cached m_CoreNo), it reads super-I/O input 0x8A /
            // 1000 with up to seven tries and falls back to MSR 0x198 when the result is below 0.5
            // V. With seven or fewer cores it uses the MSR directly. m_CoreNo is 0 until
            // getCPUCoreAndThreadNumber runs, so early calls always take the MSR path.
            if (bHWAction)
            {
                if (m_CoreNo > 7)
                {
                    int iCount = 0;
                    do
                    {
                        m_CPUSensorVolt = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A) / 1000;
                        if (iCount > 5)
                        {
                            break;
                        }
                        iCount++;
                    } while (m_CPUSensorVolt <= 0);

                    if (m_CPUSensorVolt < 0.5)
                    {
                        UInt32 highPart = 0, lowPart = 0;
                        lowPart = Class_PELRAVELCommService.readMSR(0x198, ref highPart);
                        // Divides the MSR's high dword by 8192 (1 << 13); a high dword of 9830
                        // gives about 1.2 V. The low dword is read but unused.
                        m_CPUSensorVolt = ((float)highPart) / (1 << 13);
                    }

                }
                else
                {
                    UInt32 highPart = 0, lowPart = 0;
                    lowPart = Class_PELRAVELCommService.readMSR(0x198, ref highPart);
                    m_CPUSensorVolt = ((float)highPart) / (1 << 13);
                }
            }
            return m_CPUSensorVolt;
        }

        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int iCount = 0;
                do
                {
                    // Reading / 1000, then doubled: a raw 1650 gives 3.3 V. It uses the same
                    // seven-read retry on results of zero or less.
                    m_33SensorVolt = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x83) / 1000 * 2;
                    if (iCount > 5)
                    {
                        break;
                    }
                    iCount++;
                } while (m_33SensorVolt <= 0);
            }
            return m_33SensorVolt;
        }

        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int iCount = 0;
                do
                {
                    // Reading / 1000 times 5: a raw 1000 gives 5.0 V.
                    m_5SensorVolt = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x81) / 1000 * 5;
                    if (iCount > 5)
                    {
                        break;
                    }
                    iCount++;
                } while (m_5SensorVolt <=0);
            }
            return m_5SensorVolt;
        }

        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int iCount = 0;
                do
                {
                    // Reading / 1000 times 12: a raw 1000 gives 12.0 V.
                    m_12SensorVolt = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x84) / 1000 * 12;
                    if (iCount > 5)
                    {
                        break;
                    }
                    iCount++;
                } while (m_12SensorVolt <= 0);
            }
            return m_12SensorVolt;
        }

        /*VOL Table*/
        private void buildVolTable1()
        {
            // Builds 1841 parallel entries. Vol1 runs from 120000 to 304000 in steps of 100, since
            // i*184000/1840 is exactly i*100. Vol1ToSMBVal holds i, and VCCINToSMBVal holds the
            // byte setVol writes, 0x47 + i/10, so ten neighbouring voltages share one byte: i 0 to
            // 9 gives 0x47 and i 1840 gives 0xFF.
            for (int i = 0; i <= 1840; i++)
            {
                vt.Vol1ToSMBVal.Add(i);
                vt.Vol1.Add(120000 + (Math.Abs(((i) * 184000) / 1840)));
                VCCINToSMBVal.Add(0x47 + i / 0x0A);			
            }
        }

        private void buildVolTable2()
        {
            // Starts with an Auto pair (-1, -1), then adds 1301 steps for i = 0..1300 (0x514):
            // 80000 + i*130000/1300 = 80000 + i*100, up to 210000. The leading -1 shifts every
            // voltage up one index, so index 1 is 80000.
            long range = 0x514;
            long maxvol = 210000;
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);
            for (int i = 0; i <= range; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(80000 + (Math.Abs(((i) * (maxvol - 80000)) / range)));
            }
        }

        private void buildVolTable3()
        {
            // Same layout as buildVolTable2; getVol and setVol use it for the ring voltage.
            long range = 0x514;
            long maxvol = 210000;
            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);
            for (int i = 0; i <= range; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(80000 + (Math.Abs(((i) * (maxvol - 80000)) / range)));
            }
        }

        private void buildVolTable4()
        {
            // Two runs share one ascending index space. Codes 0xA3 down to 0x81 map to
            // 70000..104000 as (0xA3 - i) * 1000, and codes 0x00..0x7D map to 105000..230000 as i
            // * 1000. The codes jump from 0x81 to 0x00 while the voltage keeps rising, which is
            // why every lookup goes through Vol4ToSMBVal instead of arithmetic.
            for (int i = 0xA3; i >= 0x81; i--) // -700mV
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(70000 + (Math.Abs((i - 0xA3) * 34000 / -0x22)));
            }
            for (int i = 0x00; i <= 0x7D; i++) // 1050mV- 125mV step
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(105000 + (Math.Abs(i * 125000 / 0x7D)));
            }
        }

        private void buildVolTable5()
        {
            // Values from 60000 to 280000 in steps of 1000, 221 entries. The loop stops only when
            // the value equals fTo exactly, so fTo must be reachable from fFrom in whole steps of
            // 1000.
            long fFrom = 60000;
            long fTo = 280000;
            long fValue = 0;
            int i = 0;
            do
            {
                fValue = fFrom + (1000 * i);
                vt.Vol5.Add(fValue);
                i++;
            } while (fValue != fTo);
        }

        private void buildVolTable6()
        {
            // Same 60000..280000 range as Vol5; setVol ramps through it in steps of five entries.
            long fFrom = 60000;
            long fTo = 280000;
            long fValue = 0;
            int i = 0;
            do
            {
                fValue = fFrom + (1000 * i);
                vt.Vol6.Add(fValue);
                i++;
            } while (fValue != fTo);
        }

        private void buildVolOffsetTable1()
        {
            // 991 entries, 0 to 99000 in steps of 100, with the index itself as the code. The
            // other five offset tables are identical.
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i*100);
            }
        }

        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i*100);
            }
        }

        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i*100);
            }
        }

        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i*100);
            }
        }

        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i*100);
            }
        }

        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i*100);
            }
        }

        private void buildTable(int Vol)
        {
            // Called once per id from the constructor's Parallel.For. Ratio tables are built only
            // if still empty, and voltage tables only when a label is non-empty. PLL, phase,
            // fan-threshold and fan-control options are plain string lists. Ids with no case, or
            // with an empty case, build nothing.
            switch (Vol)
            {
                case (Int32)SYSTEMINFOR.CPU_GFX_RATIO:
                    if (vt.GPURatio.Count == 0)
                       this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (Int32)SYSTEMINFOR.PLL_OVERVOLT://3
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case (Int32)SYSTEMINFOR.RING_RATIO://4
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (Int32)SYSTEMINFOR.CPU_RATIO:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (Int32)SYSTEMINFOR.BIOS_BCLK_FREQ:
                    // The FSB table is built without the emptiness check the ratio tables use.
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (Int32)SYSTEMINFOR.VOL1:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOL1) != "")
                        buildVolTable1();
                    break;
                case (Int32)SYSTEMINFOR.VOL2:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOL2) != "")
                        buildVolTable2();
                    break;
                case (Int32)SYSTEMINFOR.VOL3:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOL3) != "")
                        buildVolTable3();
                    break;
                case (Int32)SYSTEMINFOR.VOL4:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOL4) != "")
                        buildVolTable4();
                    break;
                case (Int32)SYSTEMINFOR.VOL5:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOL5) != "")
                        buildVolTable5();
                    break;
                case (Int32)SYSTEMINFOR.VOL6:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOL6) != "")
                        buildVolTable6();
                    break;
                case (Int32)SYSTEMINFOR.REF_VOL1:
                    if (SystemInfor((Int32)SYSTEMINFOR.REF_VOL1) != "")
                        buildRefVolTable();
                    break;
                case (Int32)SYSTEMINFOR.REF_VOL2:
                    if (SystemInfor((Int32)SYSTEMINFOR.REF_VOL1) != "")
                        buildRefVolTable2();
                    break;
                case (Int32)SYSTEMINFOR.REF_VOL3:
                    if (SystemInfor((Int32)SYSTEMINFOR.REF_VOL1) != "")
                        buildRefVolTable3();
                    break;
                case (Int32)SYSTEMINFOR.REF_VOL4:
                    if (SystemInfor((Int32)SYSTEMINFOR.REF_VOL1) != "")
                        buildRefVolTable4();
                    break;
                case (Int32)SYSTEMINFOR.REF_VOL5:
                    if (SystemInfor((Int32)SYSTEMINFOR.REF_VOL5) != "")
                        buildRefVolTable5();
                    break;
                case (Int32)SYSTEMINFOR.REF_VOL6:
                    if (SystemInfor((Int32)SYSTEMINFOR.REF_VOL6) != "")
                        buildRefVolTable6();
                    break;
                case (Int32)SYSTEMINFOR.REF_VOL7:
                    if (SystemInfor((Int32)SYSTEMINFOR.REF_VOL7) != "")
                        buildRefVolTable7();
                    break;
                case (Int32)SYSTEMINFOR.VOL_OFFSET1:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOL_OFFSET1) != "")
                        buildVolOffsetTable1();
                    break;
                case (Int32)SYSTEMINFOR.VOL_OFFSET2:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOL_OFFSET2) != "")
                        buildVolOffsetTable2();
                    break;
                case (Int32)SYSTEMINFOR.VOL_OFFSET3:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOL_OFFSET3) != "")
                        buildVolOffsetTable3();
                    break;
                case (Int32)SYSTEMINFOR.VOL_OFFSET4:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOL_OFFSET4) != "")
                        buildVolOffsetTable4();
                    break;
                case (Int32)SYSTEMINFOR.VOL_OFFSET5:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOL_OFFSET5) != "")
                        buildVolOffsetTable5();
                    break;
                case (Int32)SYSTEMINFOR.VOL_OFFSET6:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOL_OFFSET6) != "")
                        buildVolOffsetTable6();
                    break;
                case (Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C:
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                case (Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 1:
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_THRESHOLD:
                    string sTemp;
                    // Fifty entries, from "100 rpm" through "5000 rpm".
                    for (int i = 1; i <= 50; i++)
                    {
                        sTemp = (i * 100) + " rpm";
                        csFanThreshold.Add(sTemp);
                    }
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL:
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 1:
                    // The order 100, 75, 50, 25 matches setFanControl's pos 0 to 3 and
                    // FanControlPosToValue.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                case (Int32)SYSTEMINFOR.GPU://default, no define
                    break;
                case (Int32)SYSTEMINFOR.RING_RATIO_MONITOR:
                    break;
                case (Int32)SYSTEMINFOR.DDR_FREQ_MONITOR:
                    break;
                case (Int32)SYSTEMINFOR.BCLK_FREQ_MONITOR:
                    break;

            }
        }

        private void buildRefVolTable()
        {
            // Codes 0xFE down to 0x81 give 124000..249000 as (0xFE - i) * 1000. Codes 0x00..0x7F
            // then give 250000..377000 as i * 1000. That makes 254 ascending entries, each code
            // kept at the same index in DDRRefToSMBVal.
            for (int i = 0xFE; i >= 0x81; i--) // 1240mV
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + (Math.Abs((i - 0xFE) * 125000 / -0x7D)));
            }

            for (int i = 0x00; i <= 0x7F; i++) // 2500mV - 127mV step
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + (Math.Abs(i * 127000 / 0x7F)));
            }
        }

        private void buildRefVolTable2()
        {
            // Same layout as buildRefVolTable, for the second channel pair's reference rail.
            for (int i = 0xFE; i >= 0x81; i--) // 1240mV
            {
                vt.DDRRef2ToSMBVal.Add(i);
                vt.DDRRef2.Add(124000 + (Math.Abs((i - 0xFE) * 125000 / -0x7D)));
            }

            for (int i = 0x00; i <= 0x7F; i++) // 2500mV - 127mV step
            {
                vt.DDRRef2ToSMBVal.Add(i);
                vt.DDRRef2.Add(250000 + (Math.Abs(i * 127000 / 0x7F)));
            }
        }

        private void buildRefVolTable3()
        {
            // Codes 0x60 down to 0 give 12000..60000 in steps of 500, then codes 0x81..0xFE give
            // 60500..123000, for 97 + 126 = 223 entries. The codes skip 0x61..0x80 and the
            // voltages keep rising.
            int valuemulti = 500;
            for (int i = 0x60; i >= 0; i--)
            {
                vt.DDRRef3ToSMBVal.Add((byte)i);
                vt.DDRRef3.Add(12000 + (0x60 - i) * valuemulti);
            }
            for (int i = 0x81; i <= 0xFE; i++)
            {
                vt.DDRRef3ToSMBVal.Add((byte)i);
                vt.DDRRef3.Add(60500 + (i - 0x81) * valuemulti);
            }
        }

        private void buildRefVolTable4()
        {
            // Same layout as buildRefVolTable3, for the second channel pair.
            int valuemulti = 500;
            for (int i = 0x60; i >= 0; i--)
            {
                vt.DDRRef4ToSMBVal.Add((byte)i);
                vt.DDRRef4.Add(12000 + (0x60 - i) * valuemulti);
            }
            for (int i = 0x81; i <= 0xFE; i++)
            {
                vt.DDRRef4ToSMBVal.Add((byte)i);
                vt.DDRRef4.Add(60500 + (i - 0x81) * valuemulti);
            }
        }

        private void buildRefVolTable5()
        {
            // Same Auto-first layout as buildVolTable2: -1, then 80000..210000 in steps of 100.
            long range = 0x514;
            long maxvol = 210000;
            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);
            for (int i = 0; i <= range; i++)
            {
                vt.DDRRef5ToSMBVal.Add(i);
                vt.DDRRef5.Add(80000 + (Math.Abs(((i) * (maxvol - 80000)) / range)));
            }
        }

        private void buildRefVolTable6()
        {
            // Values from 70000 to 232000 in steps of 1000, 163 entries, with no code list; setVol
            // sends value / 100 straight to pv3203.
            long fFrom = 70000;
            long fTo = 232000;
            long fValue = 0;
            int i = 0;
            do
            {
                fValue = fFrom + (1000 * i);
                vt.DDRRef6.Add(fValue);
                i++;
            } while (fValue != fTo);
        }

        private void buildRefVolTable7()
        {
            // Codes 0xC6 down to 0x81 give 80000..149000 as (0xC6 - i) * 1000. Codes 0x00..0x50
            // then give 150000..230000, for 70 + 81 = 151 entries.
            for (int i = 0xC6; i >= 0x81; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(80000 + (Math.Abs((i - 0xC6) * 69000 / -0x45)));
            }

            for (int i = 0; i <= 0x50; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(150000 + (Math.Abs(i * 80000 / 0x50)));
            }
        }

        public override int getIndexFromMBTable(int Type, byte result)
        {
            return 0;
        }

        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            // Waits in 50 ms steps while a fan write is running, then asks the super-I/O service
            // for the mode of the fan's channel and fills CPUFanSpeed. The channel ids here (0x03,
            // 0x01, 0x11, 19, 0x15, and 0x60/0x61 on the hw2_ path) differ from the bank numbers
            // the set methods use. Unknown ids return 0 and leave CPUFanSpeed untouched.
            while (bsetFanControl)
            {
                // Joining the current thread with a timeout just blocks it for 50 ms. The flag is
                // a plain field with no lock, so this is a polling wait.
                Thread.CurrentThread.Join(50);
            }
            Int32 iMode = 0;
            switch (Fan)
            {
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL:
                    iMode = Class_PELRAVELSuperIOService.hw_getnFanControl(0x03, ref CPUFanSpeed);
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 1:
                    iMode = Class_PELRAVELSuperIOService.hw_getnFanControl(0x01, ref CPUFanSpeed);
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 2:
                    iMode = Class_PELRAVELSuperIOService.hw_getnFanControl(0x11, ref CPUFanSpeed);
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 3:
                    iMode = Class_PELRAVELSuperIOService.hw_getnFanControl(19, ref CPUFanSpeed);
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 4:
                    iMode = Class_PELRAVELSuperIOService.hw_getnFanControl(0x15, ref CPUFanSpeed);
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 5:
                    iMode = Class_PELRAVELSuperIOService.hw2_getFanControl(0x60, ref CPUFanSpeed);
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 6:
                    iMode = Class_PELRAVELSuperIOService.hw2_getFanControl(0x61, ref CPUFanSpeed);
                    break;
            }
            return iMode;
        }

        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            // Returns the saved mode from the constructor's defaults: DefaultValue[46], [45],
            // [47], [48] and [49] for the five bank fans, and DefaultValue2[0] and [1] for the two
            // hw2_ fans. CPUFanSpeed is not touched.
            Int32 iMode = 0;
            switch (Fan)
            {
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL:
                    iMode = DefaultValue[46];
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 1:
                    iMode = DefaultValue[45];
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 2:
                    iMode = DefaultValue[47];
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 3:
                    iMode = DefaultValue[48];
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 4:
                    iMode = DefaultValue[49];
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 5:
                    iMode = DefaultValue2[0];
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 6:
                    iMode = DefaultValue2[1];
                    break;
            }   
            return iMode;
        }
        /// <summary>
        /// Raised for the whole of setFanControl and setFanTempControl2. While it is set, the fan
        /// speed getters return cached values and getFanControl and getFanTempControl2 wait. It is
        /// cleared only on a normal return, so an exception thrown mid-write leaves it set.
        /// </summary>
        private bool bsetFanControl = false;
        public override void setFanControl(int Fan, int pos)
        {
            // Pins a fan to one fixed duty. pos 0 to 3 map to 100, 75, 50 and 25 % and to PWM
            // bytes 255, 191, 127 and 63 (about percent * 2.55); any other pos maps to 50 % and
            // 127. Bank fans get four mode writes (register 0x02 = 66, 0x35 = 0, 0x36 = 1, 0x37 =
            // the PWM byte), then a temperature curve whose two duties are equal, so speed does
            // not change with temperature.
            bsetFanControl = true;
            Int32 xDutyUp = 0;
            Int32 DT;

            switch (pos)
            {
                case 0:
                    xDutyUp = 100;
                    DT = 255;
                    break;
                case 1:
                    xDutyUp = 75;
                    DT = 191;
                    break;
                case 2:
                    xDutyUp = 50;
                    DT = 127;
                    break;
                case 3:
                    xDutyUp = 25;
                    DT = 63;
                    break;
                default:
                    xDutyUp = 50;
                    DT = 127;
                    break;
            }

            switch (Fan)
            {
                // Control slots map to register banks: slot 0 to bank 2, slot 1 to bank 1, slot 2
                // to bank 3, slot 3 to bank 8 and slot 4 to bank 9. Slots 0 and 1 end the curve
                // call with 121, slots 2 to 4 with 119.
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x02, 66);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x35, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x36, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x37, DT);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, xDutyUp, xDutyUp, 32, 32, 32, 121);
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 1:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 66);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x35, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x36, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x37, DT);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, xDutyUp, xDutyUp, 32, 32, 32, 121);
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 2:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x02, 66);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x35, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x36, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x37, DT);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, xDutyUp, xDutyUp, 32, 32, 32, 119);
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 3:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x02, 66);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x35, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x36, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x37, DT);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(8, xDutyUp, xDutyUp, 32, 32, 32, 119);
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 4:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x02, 66);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x35, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x36, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x37, DT);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(9, xDutyUp, xDutyUp, 32, 32, 32, 119);
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 5:
                    // The two hw2_ fans get equal minimum and maximum duty through
                    // hw2_setSmartFanSpeed, with the three trailing arguments fixed at 1.
                    Class_PELRAVELSuperIOService.hw2_setSmartFanSpeed(0x60, xDutyUp, xDutyUp, 0x01, 0x01, 0x01); // Against MN11 
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 6:
                    Class_PELRAVELSuperIOService.hw2_setSmartFanSpeed(0x61, xDutyUp, xDutyUp, 0x01, 0x01, 0x01); // Against MN12
                    break;
            }
            bsetFanControl = false;
        }

        /// <summary>
        /// pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as
        /// setFanControl and csFanCtl.
        /// </summary>
        public override string FanControlPosToValue(int pos)
        {
            string ret = "";
            int speedValue = 100 - pos * 25;
            ret = string.Format("{0}", speedValue);
            ret += " " + "%";
            return ret;
        }

        /*將值返回暫存區*/
        public override void getFanTempControl2(int FanControl, ref Int32 MinSpeed, ref Int32 sMinSpeed,
    ref Int32 sMaxSpeed, ref Int32 MaxSpeed, ref Int32 LowTemp, ref Int32 sLowTemp,
    ref Int32 sHighTemp, ref Int32 HighTemp, bool HW2 = false)
        {
            // Returns a fan's current curve, but only after any running fan write has finished.
            // For bank fans, registers 39 to 42 are four PWM bytes converted to whole percents,
            // and registers 33 to 36 are copied as the four temperatures. The two hw2_ fans set
            // only MinSpeed, MaxSpeed, LowTemp and HighTemp; their other refs keep the caller's
            // values.
            while (bsetFanControl)
            {
                Thread.CurrentThread.Join(50);
            }
            byte pwm = 0;
            switch (FanControl)
            {
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL://53
                    pwm = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 39);//Low Limit
                    // (pwm / 255 * 1000 + 5) / 10 rounds to a percent before the cast truncates:
                    // 127 gives 50, 191 gives 75 and 255 gives 100.
                    MinSpeed = (Int32)(((pwm / 255f) * 1000 + 5) / 10f);
                    pwm = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 40);//Cruise
                    sMinSpeed = (Int32)(((pwm / 255f) * 1000 + 5) / 10f);
                    pwm = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 41);//Speed Up
                    sMaxSpeed = (Int32)(((pwm / 255f) * 1000 + 5) / 10f);
                    pwm = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 42);//Turbo
                    MaxSpeed = (Int32)(((pwm / 255f) * 1000 + 5) / 10f);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 33);//S High
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 34);//S Slope
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 35);//C+T Low
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 36);//Critical
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 1://54
                    pwm = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 39);//Low Limit
                    MinSpeed = (Int32)(((pwm / 255f) * 1000 + 5) / 10f);
                    pwm = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 40);//Cruise
                    sMinSpeed = (Int32)(((pwm / 255f) * 1000 + 5) / 10f);
                    pwm = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 41);//Speed Up
                    sMaxSpeed = (Int32)(((pwm / 255f) * 1000 + 5) / 10f);
                    pwm = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 42);//Turbo
                    MaxSpeed = (Int32)(((pwm / 255f) * 1000 + 5) / 10f);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 33);//S High
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 34);//S Slope
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 35);//C+T Low
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 36);//Critical
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 2://55
                    pwm = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 39);//Low Limit
                    MinSpeed = (Int32)(((pwm / 255f) * 1000 + 5) / 10f);
                    pwm = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 40);//Cruise
                    sMinSpeed = (Int32)(((pwm / 255f) * 1000 + 5) / 10f);
                    pwm = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 41);//Speed Up
                    sMaxSpeed = (Int32)(((pwm / 255f) * 1000 + 5) / 10f);
                    pwm = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 42);//Turbo
                    MaxSpeed = (Int32)(((pwm / 255f) * 1000 + 5) / 10f);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 33);//S High
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 34);//S Slope
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 35);//C+T Low
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 36);//Critical
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 3:
                    pwm = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 39);//Low Limit
                    MinSpeed = (Int32)(((pwm / 255f) * 1000 + 5) / 10f);
                    pwm = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 40);//Cruise
                    sMinSpeed = (Int32)(((pwm / 255f) * 1000 + 5) / 10f);
                    pwm = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 41);//Speed Up
                    sMaxSpeed = (Int32)(((pwm / 255f) * 1000 + 5) / 10f);
                    pwm = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 42);//Turbo
                    MaxSpeed = (Int32)(((pwm / 255f) * 1000 + 5) / 10f);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 33);//S High
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 34);//S Slope
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 35);//C+T Low
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 36);//Critical
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 4:
                    pwm = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 39);//Low Limit
                    MinSpeed = (Int32)(((pwm / 255f) * 1000 + 5) / 10f);
                    pwm = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 40);//Cruise
                    sMinSpeed = (Int32)(((pwm / 255f) * 1000 + 5) / 10f);
                    pwm = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 41);//Speed Up
                    sMaxSpeed = (Int32)(((pwm / 255f) * 1000 + 5) / 10f);
                    pwm = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 42);//Turbo
                    MaxSpeed = (Int32)(((pwm / 255f) * 1000 + 5) / 10f);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 33);//S High
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 34);//S Slope
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 35);//C+T Low
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 36);//Critical
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 5://58
                    Int32 speed = 0;
                    Int32 temp = 0;
                    Int32 minTemp = 0;
                    Int32 maxTemp = 0;
                    Int32 sTemp = 0;
                    Int32 hTemp = 0;
                    Int32 cptTemp = 0;
                    Int32 critTemp = 0;
                    // MaxSpeed is converted from the fourth value returned by
                    // hw2_getFanSpeedControl. The temperatures are the first and fourth values
                    // returned by hw2_getFanTempControl.
                    Class_PELRAVELSuperIOService.hw2_getFanSpeedControl(0x60, ref speed, ref temp, ref minTemp, ref maxTemp);
                    MinSpeed = (Int32)(((speed / 255f) * 1000 + 5) / 10f);
                    MaxSpeed = (Int32)(((maxTemp / 255f) * 1000 + 5) / 10f);
                    Class_PELRAVELSuperIOService.hw2_getFanTempControl(0x60, ref sTemp, ref hTemp, ref cptTemp, ref critTemp);
                    LowTemp = sTemp;
                    HighTemp = critTemp;
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 6://59
                    Int32 speed1 = 0;
                    Int32 temp1 = 0;
                    Int32 minTemp1 = 0;
                    Int32 maxTemp1 = 0;
                    Int32 sTemp1 = 0;
                    Int32 hTemp1 = 0;
                    Int32 cptTemp1 = 0;
                    Int32 critTemp1 = 0;
                    Class_PELRAVELSuperIOService.hw2_getFanSpeedControl(0x61, ref speed1, ref temp1, ref minTemp1, ref maxTemp1);
                    MinSpeed = (Int32)(((speed1 / 255f) * 1000 + 5) / 10f);
                    MaxSpeed = (Int32)(((maxTemp1 / 255f) * 1000 + 5) / 10f);
                    Class_PELRAVELSuperIOService.hw2_getFanTempControl(0x61, ref sTemp1, ref hTemp1, ref cptTemp1, ref critTemp1);
                    LowTemp = sTemp1;
                    HighTemp = critTemp1;
                    break;
            }
        }

        
        public override void getAutoFan2(int FanControl, ref Int32 MinSpeed, ref Int32 sMinSpeed,
ref Int32 sMaxSpeed, ref Int32 MaxSpeed)
        {
            // Maps the control slot to the same bank numbers as setFanControl and lets the
            // super-I/O service fill the four speeds. The hw2_ fans fill only MinSpeed and
            // MaxSpeed, and unknown ids leave every ref unchanged.
            switch (FanControl)
            {
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(2, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 1:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 2:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(3, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 3:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(8, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 4:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(9, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 5://58
                    Class_PELRAVELSuperIOService.hw_getnAutoFan2(0x60, ref MinSpeed, ref MaxSpeed);
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 6://59
                    Class_PELRAVELSuperIOService.hw_getnAutoFan2(0x61, ref MinSpeed, ref MaxSpeed);
                    break;
            }

        }


        /// <summary>
        /// Same output layout as getFanTempControl2, taken from the DefaultValue list loaded at
        /// construction. Slot 0 reads indices 10 to 17, slot 1 reads 1 to 8, slot 2 reads 19 to 26,
        /// slot 3 reads 28 to 35 and slot 4 reads 37 to 44, each as four PWM bytes then four
        /// temperatures. The two hw2_ fans report their default as both minimum and maximum speed,
        /// with temperatures of 1.
        /// </summary>
        public override void getDefaultFanTempControl2(int FanControl, ref Int32 MinSpeed, ref Int32 sMinSpeed,
    ref Int32 sMaxSpeed, ref Int32 MaxSpeed, ref Int32 LowTemp, ref Int32 sLowTemp,
    ref Int32 sHighTemp, ref Int32 HighTemp, bool HW2 = false)
        {
            byte pwm = 0;
            switch (FanControl)
            {
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL:
                    // The byte cast keeps only the low 8 bits of the stored default before the
                    // percent conversion.
                    pwm = (byte)DefaultValue[10];//Low Limit
                    MinSpeed = (Int32)(((pwm / 255f) * 1000 + 5) / 10f);
                    pwm = (byte)DefaultValue[11];//Cruise
                    sMinSpeed = (Int32)(((pwm / 255f) * 1000 + 5) / 10f);
                    pwm = (byte)DefaultValue[12];//Speed Up
                    sMaxSpeed = (Int32)(((pwm / 255f) * 1000 + 5) / 10f);
                    pwm = (byte)DefaultValue[13];//Turbo
                    MaxSpeed = (Int32)(((pwm / 255f) * 1000 + 5) / 10f);
                    LowTemp = (byte)DefaultValue[14];//S High
                    sLowTemp = (byte)DefaultValue[15];//S Slope
                    sHighTemp = (byte)DefaultValue[16];//C+T Low
                    HighTemp = (byte)DefaultValue[17];//Critical
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 1:
                    pwm = (byte)DefaultValue[1];//Low Limit
                    MinSpeed = (Int32)(((pwm / 255f) * 1000 + 5) / 10f);
                    pwm = (byte)DefaultValue[2];//Cruise
                    sMinSpeed = (Int32)(((pwm / 255f) * 1000 + 5) / 10f);
                    pwm = (byte)DefaultValue[3];//Speed Up
                    sMaxSpeed = (Int32)(((pwm / 255f) * 1000 + 5) / 10f);
                    pwm = (byte)DefaultValue[4];//Turbo
                    MaxSpeed = (Int32)(((pwm / 255f) * 1000 + 5) / 10f);
                    LowTemp = (byte)DefaultValue[5];//S High
                    sLowTemp = (byte)DefaultValue[6];//S Slope
                    sHighTemp = (byte)DefaultValue[7];//C+T Low
                    HighTemp = (byte)DefaultValue[8];//Critical
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 2:
                    pwm = (byte)DefaultValue[19];//Low Limit
                    MinSpeed = (Int32)(((pwm / 255f) * 1000 + 5) / 10f);
                    pwm = (byte)DefaultValue[20];//Cruise
                    sMinSpeed = (Int32)(((pwm / 255f) * 1000 + 5) / 10f);
                    pwm = (byte)DefaultValue[21];//Speed Up
                    sMaxSpeed = (Int32)(((pwm / 255f) * 1000 + 5) / 10f);
                    pwm = (byte)DefaultValue[22];//Turbo
                    MaxSpeed = (Int32)(((pwm / 255f) * 1000 + 5) / 10f);
                    LowTemp = (byte)DefaultValue[23];//S High
                    sLowTemp = (byte)DefaultValue[24];//S Slope
                    sHighTemp = (byte)DefaultValue[25];//C+T Low
                    HighTemp = (byte)DefaultValue[26];//Critical
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 3:
                    pwm = (byte)DefaultValue[28];//Low Limit
                    MinSpeed = (Int32)(((pwm / 255f) * 1000 + 5) / 10f);
                    pwm = (byte)DefaultValue[29];//Cruise
                    sMinSpeed = (Int32)(((pwm / 255f) * 1000 + 5) / 10f);
                    pwm = (byte)DefaultValue[30];//Speed Up
                    sMaxSpeed = (Int32)(((pwm / 255f) * 1000 + 5) / 10f);
                    pwm = (byte)DefaultValue[31];//Turbo
                    MaxSpeed = (Int32)(((pwm / 255f) * 1000 + 5) / 10f);
                    LowTemp = (byte)DefaultValue[32];//S High
                    sLowTemp = (byte)DefaultValue[33];//S Slope
                    sHighTemp = (byte)DefaultValue[34];//C+T Low
                    HighTemp = (byte)DefaultValue[35];//Critical
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 4:
                    pwm = (byte)DefaultValue[37];//Low Limit
                    MinSpeed = (Int32)(((pwm / 255f) * 1000 + 5) / 10f);
                    pwm = (byte)DefaultValue[38];//Cruise
                    sMinSpeed = (Int32)(((pwm / 255f) * 1000 + 5) / 10f);
                    pwm = (byte)DefaultValue[39];//Speed Up
                    sMaxSpeed = (Int32)(((pwm / 255f) * 1000 + 5) / 10f);
                    pwm = (byte)DefaultValue[40];//Turbo
                    MaxSpeed = (Int32)(((pwm / 255f) * 1000 + 5) / 10f);
                    LowTemp = (byte)DefaultValue[41];//S High
                    sLowTemp = (byte)DefaultValue[42];//S Slope
                    sHighTemp = (byte)DefaultValue[43];//C+T Low
                    HighTemp = (byte)DefaultValue[44];//Critical
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 5://58
                    pwm = (byte)DefaultValue2[0];
                    MinSpeed = (Int32)(((pwm / 255f) * 1000 + 5) / 10f);
                    MaxSpeed = MinSpeed;
                    LowTemp = 1;
                    HighTemp = 1;
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 6://59
                    pwm = (byte)DefaultValue2[1];
                    MinSpeed = (Int32)(((pwm / 255f) * 1000 + 5) / 10f);
                    MaxSpeed = MinSpeed;
                    LowTemp = 1;
                    HighTemp = 1;
                    break;
            }
        }

        /// <summary>
        /// Writes a full curve. The bank's mode byte 66 goes first, then the eight speed and
        /// temperature values with the bank's last argument (121 for slots 0 and 1, 119 for slots 2
        /// to 4), then register 0x35 = 101, a 150 ms wait, and register 0x36 = 0. The two hw2_ fans
        /// take only the minimum and maximum speeds plus LowTemp and HighTemp, with LowTemp passed
        /// twice. bsetFanControl stays set for the whole sequence.
        /// </summary>
        public override void setFanTempControl2(int FanControl, int MinSpeed, int sMinSpeed,
            int sMaxSpeed, int MaxSpeed, int LowTemp, int sLowTemp, int sHighTemp, int HighTemp, bool HW2 = false)
        {
            bsetFanControl = true;
            switch (FanControl)
            {
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 2, 66);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 121);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x35, 101);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x36, 0);
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 1:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 66);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 121);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 101);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 0);
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 2:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, 66);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 119);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 101);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 0);
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 3:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 2, 66);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(8, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 119);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x35, 101);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x36, 0);
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 4:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 2, 66);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(9, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 119);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x35, 101);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x36, 0);
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 5:
                    Class_PELRAVELSuperIOService.hw2_setSmartFanSpeed(0x60, MinSpeed, MaxSpeed, LowTemp, HighTemp, LowTemp); // Against MN11 
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 6:
                    Class_PELRAVELSuperIOService.hw2_setSmartFanSpeed(0x61, MinSpeed, MaxSpeed, LowTemp, HighTemp, LowTemp); // Against MN12
                    break;
            }
            bsetFanControl = false;
        }

        public override void setAutoFan()
        {
            // Pass-through to the super-I/O service; setAutoFanEnd returns the service's result.
            Class_PELRAVELSuperIOService.hw_setnAutoFan();
        }

        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd();
        }
        /* set the fan speed by using "Smart"  or by using "Stand"*/
        public override bool GetFanMode(int Fan)
        {
            // Reads the four PWM registers 39 to 42 of the fan's bank. If all four are equal the
            // setting is flat and the method returns false; any difference means a curve and
            // returns true. The two hw2_ fans always report false, and unknown ids report true.
            int MinSpeed = 0;
            int sMinSpeed = 0;
            int sMaxSpeed = 0;
            int MaxSpeed = 0;
            int LowTemp = 0;
            int sLowTemp = 0;
            int sHighTemp = 0;
            int HighTemp = 0;
            switch (Fan)
            {
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL:
                    MinSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 39);
                    sMinSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 40);
                    sMaxSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 41);
                    MaxSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 42);
                    if (MinSpeed == sMinSpeed &&
                        sMinSpeed == sMaxSpeed &&
                        sMaxSpeed == MaxSpeed)
                        return false;
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 1:
                    MinSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 39);
                    sMinSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 40);
                    sMaxSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 41);
                    MaxSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 42);
                    if (MinSpeed == sMinSpeed &&
                        sMinSpeed == sMaxSpeed &&
                        sMaxSpeed == MaxSpeed)
                        return false;
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 2:
                    MinSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 39);
                    sMinSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 40);
                    sMaxSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 41);
                    MaxSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 42);
                    if (MinSpeed == sMinSpeed &&
                        sMinSpeed == sMaxSpeed &&
                        sMaxSpeed == MaxSpeed)
                        return false;
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 3:
                    MinSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 39);
                    sMinSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 40);
                    sMaxSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 41);
                    MaxSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 42);
                    if (MinSpeed == sMinSpeed &&
                        sMinSpeed == sMaxSpeed &&
                        sMaxSpeed == MaxSpeed)
                        return false;
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 4:
                    MinSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 39);
                    sMinSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 40);
                    sMaxSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 41);
                    MaxSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 42);
                    if (MinSpeed == sMinSpeed &&
                        sMinSpeed == sMaxSpeed &&
                        sMaxSpeed == MaxSpeed)
                        return false;
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 5:
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 6:
                    return false;
            }
            return true;
        }

        public override bool GetDefaultFanMode(int Fan)
        {
            int MinSpeed = 0;
            int sMinSpeed = 0;
            int sMaxSpeed = 0;
            int MaxSpeed = 0;
            int LowTemp = 0;
            int sLowTemp = 0;
            int sHighTemp = 0;
            int HighTemp = 0;
            switch (Fan)
            {
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL:
                    // Same equality test on the stored defaults. Negating all four values does not
                    // change whether they are equal.
                    MinSpeed = -DefaultValue[10];
                    sMinSpeed = -DefaultValue[11];
                    sMaxSpeed = -DefaultValue[12];
                    MaxSpeed = -DefaultValue[13];
                    if (MinSpeed == sMinSpeed &&
                        sMinSpeed == sMaxSpeed &&
                        sMaxSpeed == MaxSpeed)
                        return false;
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 1:
                    MinSpeed = -DefaultValue[1];
                    sMinSpeed = -DefaultValue[2];
                    sMaxSpeed = -DefaultValue[3];
                    MaxSpeed = -DefaultValue[4];
                    if (MinSpeed == sMinSpeed &&
                        sMinSpeed == sMaxSpeed &&
                        sMaxSpeed == MaxSpeed)
                        return false;                    
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 2:
                    MinSpeed = -DefaultValue[19];
                    sMinSpeed = -DefaultValue[20];
                    sMaxSpeed = -DefaultValue[21];
                    MaxSpeed = -DefaultValue[22];
                    if (MinSpeed == sMinSpeed &&
                        sMinSpeed == sMaxSpeed &&
                        sMaxSpeed == MaxSpeed)
                        return false;
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 3:
                    MinSpeed = -DefaultValue[28];
                    sMinSpeed = -DefaultValue[29];
                    sMaxSpeed = -DefaultValue[30];
                    MaxSpeed = -DefaultValue[31];
                    if (MinSpeed == sMinSpeed &&
                        sMinSpeed == sMaxSpeed &&
                        sMaxSpeed == MaxSpeed)
                        return false;
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 4:
                    MinSpeed = -DefaultValue[37];
                    sMinSpeed = -DefaultValue[38];
                    sMaxSpeed = -DefaultValue[39];
                    MaxSpeed = -DefaultValue[40];
                    if (MinSpeed == sMinSpeed &&
                        sMinSpeed == sMaxSpeed &&
                        sMaxSpeed == MaxSpeed)
                        return false;
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 5:
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 6:
                    return false;
            }
            return true;
        }

        public override double getPowerCardValue(int pw)
        {
            bool fValue = false;
            return 0;
        }

        public override string getPowerCardVoltValue(int pw)
        {
            string val = "";
            double temp = getPowerCardValue(pw);
            // The reading times 8, printed with four decimals.
            val = (temp * 8).ToString("#0.0000");
            return val;
        }

        public override string getPowerCardAmpValue()
        {
            // Sums three channels. Each reading is first scaled by 8, then mapped linearly:
            // channel 0x20 as x / 54.214 + 1, 0x21 as x / 52.56959, and 0x22 as (x - 80.832) /
            // 88.9467 + 1. The total prints as "00.00 A".
            double value1 = 0;
            double value2 = 0;
            double value3 = 0;
            double result = 0;
            
            value1 = getPowerCardValue(0x20);
            value2 = getPowerCardValue(0x21);
            value3 = getPowerCardValue(0x22);
            
            value1 = ((value1 * 8) / 54.214) + 1;
            value2 = (value2 * 8) / 52.56959;
            value3 = ((value3 * 8) - 80.832) / 88.9467 + 1;
            result = value1 + value2 + value3;
            string amp = string.Format("{0:00.00} A", result);
            return amp;
        }

        public override string getPowerCardWattValue()
        {
            // Uses the same per-channel currents as getPowerCardAmpValue, multiplied by 3.3, 5 and
            // 12 and summed, printed as "00.00 W".
            double value1 = 0;
            double value2 = 0;
            double value3 = 0;
            double result = 0;

            value1 = getPowerCardValue(0x20);
            value2 = getPowerCardValue(0x21);
            value3 = getPowerCardValue(0x22);

            value1 = ((value1 * 8) / 54.214 + 1)*3.3;
            value2 = ((value2 * 8) / 52.56959)*5;
            value3 = (((value3 * 8) - 80.832) / 88.9467 + 1) * 12;
            result = value1 + value2 + value3;
            string watt = string.Format("{0:00.00} W", result);
            return watt;
        }

        public override string getPowerCardWattValue(int pw)
        {
            // Converts one channel with its formula from getPowerCardWattValue. A reading of 0 or
            // less prints "00.00 W", and a pw other than V1 to V3 prints the raw reading
            // unchanged.
            double iVoltage = 0;
            iVoltage = getPowerCardValue(pw);
            if (iVoltage > 0)
            {
                switch (pw)
                {
                    case (Int32)POWERCARD.V1:
                        iVoltage = ((iVoltage * 8) / 54.214 + 1) * 3.3;
                        break;
                    case (Int32)POWERCARD.V2:
                        iVoltage = ((iVoltage * 8) / 52.56959) * 5;
                        break;
                    case (Int32)POWERCARD.V3:
                        iVoltage = (((iVoltage * 8) - 80.832) / 88.9467 + 1) * 12;
                        break;
                }
            }
            else
                iVoltage = 0;

            string watt = string.Format("{0:00.00} W", iVoltage);
            return watt;
        }

        public override int getGPMode()
        {
            return GPMode;
        }

        public override void setGPMode(int _mode)
        {
            GPMode = _mode;

        }

        public override void runGPMode()
        {
            // Applies the mode chosen with setGPMode. Mode 0 sets the CPU phase from a SystemInfor
            // label parsed as a number and phases 2 to 6 to 1; modes 1 and 2 set all six phases to
            // 0. Each phase write is skipped when that phase's label is empty. Modes 0 and 1 then
            // call setVol(vttVol, vtt), and mode 2 uses one table index lower, in every case only
            // once vtt and vttVol are set.
            switch (GPMode)
            {
                case 0:
                    if (SystemInfor((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C) != "")
                        setPhase((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C, (Int32)Convert.ToDouble(SystemInfor((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 8, 8)));
                    if (SystemInfor((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 1) != "")
                        setPhase((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 1, 1);
                    if (SystemInfor((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 2) != "")
                        setPhase((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 2, 1);
                    if (SystemInfor((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 3) != "")
                        setPhase((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 3, 1);
                    if (SystemInfor((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 4) != "")
                        setPhase((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 4, 1);
                    if (SystemInfor((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 5) != "")
                        setPhase((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 5, 1);
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;
                case 1:
                    if (SystemInfor((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C) != "")
                        setPhase((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C, 0);
                    if (SystemInfor((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 1) != "")
                        setPhase((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 1, 0);
                    if (SystemInfor((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 2) != "")
                        setPhase((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 2, 0);
                    if (SystemInfor((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 3) != "")
                        setPhase((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 3, 0);
                    if (SystemInfor((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 4) != "")
                        setPhase((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 4, 0);
                    if (SystemInfor((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 5) != "")
                        setPhase((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 5, 0);
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;
                case 2:
                    if (SystemInfor((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C) != "")
                        setPhase((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C, 0);
                    if (SystemInfor((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 1) != "")
                        setPhase((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 1, 0);
                    if (SystemInfor((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 2) != "")
                        setPhase((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 2, 0);
                    if (SystemInfor((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 3) != "")
                        setPhase((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 3, 0);
                    if (SystemInfor((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 4) != "")
                        setPhase((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 4, 0);
                    if (SystemInfor((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 5) != "")
                        setPhase((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 5, 0);
                    // Mode 2 needs vtt of at least 1 so that vtt - 1 stays a valid table index.
                    if (vttVol >= 0 && vtt >= 1)
                        setVol(vttVol, vtt - 1);
                    break;
            }
        }

        public override double getPowerSaving(bool bHWAction = false)
        {
            int Iout = (int)getIout(bHWAction);

            if (Iout > 100) Iout = 90;
            double Efficiency = getEfficiency(bHWAction);
            Random r = new Random();
            int rInt = r.Next(1, 10); //for ints
            if ( Efficiency < 0)
                Efficiency = 2 / rInt;
            return Efficiency;
        }

        public override string getPowerSavingValue()
        {
            string PowerSave = "";
            // Formats getPowerSaving with one decimal: 87.34 prints as "87.3 %".
            PowerSave = string.Format("{0:00.0} %", getPowerSaving());
            return PowerSave;
        }

        public override void setOCMode(int _mode)
        {
            OCMode = _mode;
        }

        public override int getOCMode()
        {
            return OCMode;
        }

        public override bool checkOCGenie(bool bHWAction = false)
        {
            bool bRet = false;

            if (bHWAction)
            {
                m_OCGenie = 0x00;
                bRet = (m_OCGenie == 0x01) ? false : true;
            }

            return bRet;
        }

        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            // Only LED_S2 reads hardware: it enables GPIO 5 bit 1 and reads that pin's output
            // level. The result is the inverse of the cached flag, which matches setPhaseLED
            // driving the pin to 0 for ON.
            bool LED_NAME = false;
            switch (LED)
            {
                case (Int32)SYSTEMINFOR.LED_S1:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.LED_S1) != "")
                    {
                        m_Led1 = true;
                    }
                    LED_NAME = (m_Led1 == true) ? false : true;
                    break;
                case (Int32)SYSTEMINFOR.LED_S2:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.LED_S2) != "")
                    {
                        Class_PELRAVELSuperIOService.hw_enableGPIO(5, 1);
                        m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(5, 1));
                    }
                    LED_NAME = (m_Led2 == true) ? false : true;
                    break;
                case (Int32)SYSTEMINFOR.LED_S3:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.LED_S3) != "")
                    {
                        m_Led3 = true;
                    }
                    LED_NAME = (m_Led3 == true) ? false : true;
                    break;
                case (Int32)SYSTEMINFOR.LED_S4:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.LED_S4) != "")
                    {
                        m_Led4 = true;
                    }
                    LED_NAME = (m_Led4 == true) ? false : true;
                    break;
                case (Int32)SYSTEMINFOR.LED_S5:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.LED_S5) != "")
                    {
                        m_Led5 = true;
                    }
                    LED_NAME = (m_Led5 == true) ? false : true;
                    break;
                case (Int32)SYSTEMINFOR.LED_S6:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.LED_S6) != "")
                    {
                        m_Led6 = true;
                    }
                    LED_NAME = (m_Led6 == true) ? false : true;
                    break;
                case (Int32)SYSTEMINFOR.LED_S7:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.LED_S7) != "")
                    {
                        m_Led7 = true;
                    }
                    LED_NAME = (m_Led7 == true) ? false : true;
                    break;
            }
            return LED_NAME;
        }

        public override void setPhaseLED(int LED, bool ON)
        {
            switch (LED)
            {
                case (Int32)SYSTEMINFOR.LED_S1:
                    if (SystemInfor((Int32)SYSTEMINFOR.LED_S1) != "")
                    {

                    }
                    break;
                case (Int32)SYSTEMINFOR.LED_S2:
                    if (SystemInfor((Int32)SYSTEMINFOR.LED_S2) != "")
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(5, 1, (ON == true) ? 0 : 1, -1, -1, -1);
                    break;
                case (Int32)SYSTEMINFOR.LED_S3:
                    if (SystemInfor((Int32)SYSTEMINFOR.LED_S3) != "")
                    {

                    }
                    break;
                case (Int32)SYSTEMINFOR.LED_S4:
                    if (SystemInfor((Int32)SYSTEMINFOR.LED_S4) != "")
                    {

                    }
                    break;
                case (Int32)SYSTEMINFOR.LED_S5:
                    if (SystemInfor((Int32)SYSTEMINFOR.LED_S5) != "")
                    {

                    }
                    break;
                case (Int32)SYSTEMINFOR.LED_S6:
                    if (SystemInfor((Int32)SYSTEMINFOR.LED_S6) != "")
                    {

                    }
                    break;
                case (Int32)SYSTEMINFOR.LED_S7:
                    if (SystemInfor((Int32)SYSTEMINFOR.LED_S7) != "")
                    {

                    }
                    break;
            }
        }

        public int getgetDrMOSTemp(byte MOSTemp)
        {
            // Converts a raw byte with one of two quadratic fits split at 0x80 and truncates the
            // result to int. Examples: 0x40 (64) gives -5.32 + 56.52 + 60.62 = 111.8, so 111; 0x80
            // (128) gives -47.51 - 15.45 + 111.63 = 48.7, so 48.
            double Temp = 0;
            if (MOSTemp < 0x80)
                Temp = (-0.0013 * (MOSTemp * MOSTemp)) + (0.8832 * MOSTemp) + 60.623;
            else
                Temp = (-0.0029 * (MOSTemp * MOSTemp)) - (0.1207 * MOSTemp) + 111.63;
            return (int)Temp;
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
            // Math.Max reports a negative cached value as 0; the same clamp applies in getIin,
            // getVin and getVout.
            return Math.Max(m_Iout, 0);
        }

        public override double getVin(bool bHWAction = false)
        {
            if (bHWAction)
            {

            }
            return Math.Max(m_Vin, 0);
        }

        public override double getVout(bool bHWAction = false)
        {
            if (bHWAction)
            {

            }
            return Math.Max(m_Vout, 0);
        }

        public override double getPin(bool bHWAction = false)
        {
            // Product of getVin and getIin, each already clamped at 0.
            double Pin = getVin(bHWAction) * getIin(bHWAction);
            return Pin;
        }

        public override double getPout(bool bHWAction = false)
        {
            // Product of getIout and getVout, each already clamped at 0.
            double Pout = getIout(bHWAction) * getVout(bHWAction);
            return Pout;
        }

        public override double getEfficiency(bool bHWAction = false)
        {
            // Pout / Pin as a percentage, with values above 100 reported as 90 and negatives as 0.
            // With Pin 0 and Pout positive the ratio is infinity, which becomes 90. With both 0 it
            // is NaN, which Math.Max returns unchanged.
            double efficiency = 0;
            double Pin = getPin(bHWAction);
            double Pout = getPout(bHWAction);

            efficiency = (Pout / Pin) * 100;
            if (efficiency > 100) efficiency = 90;
            return Math.Max(efficiency, 0);
        }

        public override string getPoutValue()
        {
            string Pout = "";
            // Format "00.000 W": 5.5 prints as "05.500 W".
            Pout = string.Format("{0:00.000} W", getPout());
            return Pout;
        }

        public override string getEfficiencyValue()
        {
            string Efficiency = "";
            Efficiency = string.Format("{0:00.0} %", getEfficiency());
            return Efficiency;
        }

        public override bool checkCPUAutoPhase()
        {
            // Asks uP1618 whether auto phase is on for device CPU_PHASE, using apsconfig.
            // getPhase1 stores the answer in bit 4.
            return uP1618.checkCPUAutoPhase((byte)DEVICE_SLAVE_ADDRESS.CPU_PHASE, apsconfig);
        }

        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            // Returns the cached phase word for one of six phase ids, refreshed when bHWAction is
            // true and the phase's label is non-empty, and also a display string. The SVID case
            // depends on the CPU phase label matching one of two exact strings and returns m_svid.
            // Unknown ids return 0 and leave sPhase alone.
            int iPhase = 0;
            int type = Phase;
            switch (type)
            {
                case (Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C) != "")
                            m_Phase1 = getPhase1();
                    }
                    iPhase = m_Phase1;
                    // Only the low nibble is printed, so word 0x15 shows as "5 phase"; bit 4
                    // carries the auto-phase state.
                    sPhase = Convert.ToString(((iPhase & 0x0F))) + " phase";
                    break;
                case (Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 1:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 1) != "")
                            m_Phase2 = getPhase2();
                    }
                    iPhase = m_Phase2;
                    // csPhase2To6 must contain index word >> 4, or List throws
                    // ArgumentOutOfRangeException.
                    sPhase = csPhase2To6[iPhase >> 4];
                    break;
                case (Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 2:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 2) != "")
                            m_Phase3 = getPhase3();
                    }
                    iPhase = m_Phase3;
                    sPhase = csPhase2To6[iPhase >> 4];
                    break;
                case (Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 3:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 3) != "")
                            m_Phase4 = getPhase4();
                    }
                    iPhase = m_Phase4;
                    sPhase = csPhase2To6[iPhase >> 4];
                    break;
                case (Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 4:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 4) != "")
                            m_Phase5 = getPhase5();
                    }
                    iPhase = m_Phase5;
                    sPhase = csPhase2To6[iPhase >> 4];
                    break;
                case (Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 5:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 5) != "")
                            m_Phase6 = getPhase6();
                    }
                    iPhase = m_Phase6;
                    sPhase = csPhase2To6[iPhase >> 4];
                    break;

                case (Int32)SYSTEMINFOR.SVID:
                    if (bHWAction && (SystemInfor((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C) == "CPU Phase Mode" || SystemInfor((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C) == "CPU Phase"))
                    {
                        switch (iPhase)
                        {
                            case 0:
                                m_svid = 0;
                                sPhase = "Auto";
                                break;
                            default:
                                m_svid = 2;
                                sPhase = "Disabled";
                                break;
                        }
                    }
                    iPhase = m_svid;
                    break;
            }
            return iPhase;
        }

        /* APS0 - CPU*/
        private int getPhase1()
        {
            // Bit 4 holds 0 when auto phase is on and 1 otherwise. The low bits hold 2 plus the
            // three GPIO readings from group 7, bits 5 to 7. Example: auto phase off with all
            // three GPIOs reading 1 gives 0x10 + 5 = 0x15.
            int converterMode = checkCPUAutoPhase() == true ? 0x00 : 0x01;
            converterMode <<= 4;

            int numberOfActivePhases = 2;
            int gpio7 = Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 0x05);
            int gpio8 = Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 0x06);
            int gpio9 = Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 0x07);
            numberOfActivePhases += (int)gpio7 + (int)gpio8 + (int)gpio9;
            return converterMode + numberOfActivePhases;
        }

        /* Memory APSx 1+2*/
        private int getPhase2()
        {
            // Reads I/O port 0x50C and returns 0 when bit 0 is set and 1 when it is clear.
            byte result = (byte)Class_PELRAVELCommService.readIOPort(0x50C);
            result &= 0x01;
            return result == 0x01 ? 0x00 : 0x01;
        }
        /* Memory APSx 3+4*/
        private int getPhase3()
        {
            return 0x01;
        }
        /* Memory APSx 4+5*/
        private int getPhase4()
        {
            return 0x01;
        }
        /* Memory APSx 5+6*/
        private int getPhase5()
        {
            return 0x01;
        }
        /* Memory APSx 6+7*/
        private int getPhase6()
        {
            return 0x01;
        }

        public override void setPhase(int Phase, int PhaseNum)
        {
            // Dispatches only when the phase's label is non-empty. The CPU phase goes to
            // uP1618.setPhase with device CPU_PHASE and apsconfig.
            switch (Phase)
            {
                case (Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C:
                    if (SystemInfor((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C) != "")
                        setPhase1(PhaseNum);
                    break;
                case (Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 1:
                    if (SystemInfor((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 1) != "")
                        setPhase2(PhaseNum);
                    break;
                case (Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 2:
                    if (SystemInfor((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 2) != "")
                        setPhase3(PhaseNum);
                    break;
                case (Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 3:
                    if (SystemInfor((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 3) != "")
                        setPhase4(PhaseNum);
                    break;
                case (Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 4:
                    if (SystemInfor((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 4) != "")
                        setPhase5(PhaseNum);
                    break;
                case (Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 5:
                    if (SystemInfor((Int32)SYSTEMINFOR.FAMILY_PHASE_SEL_1_6C + 5) != "")
                        setPhase6(PhaseNum);
                    break;
            }
        }

        private void setPhase1(int PhaseNum)
        {
            uP1618.setPhase((byte)DEVICE_SLAVE_ADDRESS.CPU_PHASE, PhaseNum, apsconfig);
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

        /*CMOS*/
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            // Reads board settings with readCMOS(0x72, offset) and returns one per function type.
            // Type 0 is bit 5 of offset 0xEC and type 1 is bit 4 of 0xEC. Type 2 is the low six
            // bits of 0xED, and type 3 is the top two bits of 0xD8 used as a PLLOverride position,
            // with its string in sFunc. Type 5 returns bit 7 of 0xEC and puts bit 1 into sFunc as
            // "1" or "0". Other types return 0.
            byte result = 0;
            byte cmos;
            BitArray bits;
            switch (FuncType)
            {
                case 0:
                    cmos = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    // A BitArray built from one byte puts bit 0 at index 0, so bits[5] is the 0x20
                    // bit.
                    bits = new BitArray(new byte[] { cmos });
                    result = bits[5] ? (byte)1 : (byte)0;
                    break;
                case 1:
                    cmos = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    bits = new BitArray(new byte[] { cmos });
                    bool[] flags = new bool[bits.Count];
                    bits.CopyTo(flags, 0);
                    byte[] values = flags.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    // The flags-to-bytes copy gives the same value as bits[4], returned as 0 or 1.
                    result = values[4];
                    break;
                case 2:
                    result = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xED));
                    result &= 0x3F;
                    string cpuId = "";
                    string cpuMarketName = "";
                    string cpuName = "";
                    Class_MSICPUService.getCPUInfo_Name(ref cpuId, ref cpuMarketName, ref cpuName);
                    // For one CPU market name, compared in upper case, the value is raised to at
                    // least 27.
                    if (cpuMarketName.ToUpper() == "2600K")
                        if (result <= 27)
                            result = 27;
                    break;
                case 3:
                    sFunc = vt.PLLOverride[0];
                    cmos = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                    result = (byte)(cmos >> 6);
                    // A top-bits value of 3 has no entry in the three-entry PLL list, so sFunc
                    // stays at its first entry, "Auto".
                    if (result < vt.PLLOverride.Count())
                        sFunc = vt.PLLOverride[result];
                    break;
                case 5:
                    cmos = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    bits = new BitArray(new byte[] { cmos });
                    sFunc = bits[1] ? "1" : "0";
                    result = bits[7] ? (byte)1 : (byte)0;
                    break;
            }
            return result;
        }

        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            // Read-modify-write of CMOS bytes by function type. Types 1, 2, 4 and 5 follow the
            // CMOS write with writeIOPort(0xB2, 0x86), so the port write always comes after the
            // new byte is in place. Types 0 and 3 write CMOS only, and other types do nothing.
            byte cmos;
            BitArray bits;
            bool[] flags;
            byte[] values;
            int cmosValue;
            int[] words;
            switch (FuncType)
            {
                case 0:
                    // valueBit is 3 on this board, because SystemInfor's DDR_TYPE entry is a fixed
                    // string different from the one compared here.
                    int valueBit = SystemInfor((Int32)SYSTEMINFOR.DDR_TYPE).ToUpper() == "P67" ? 1 : 3;
                    cmos = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE7);
                    bits = new BitArray(new byte[] { cmos });
                    flags = new bool[bits.Count];
                    bits.CopyTo(flags, 0);
                    values = flags.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    // ValueToSet is stored at one bit position in a 0/1 array. The fold below ORs
                    // it in, so it should be 0 or 1, because larger values would spill into higher
                    // bits. Bit 2 is always set.
                    values[valueBit] = ValueToSet;
                    values[2] = 1;
                    // The array runs from bit 0 to bit 7. Reversing it puts bit 7 first, so the
                    // shift-and-OR fold rebuilds the byte. Example: starting from 0x00 with
                    // ValueToSet 1, bits 2 and 3 are set, giving 0x0C.
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(values);
                    cmosValue = values.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, cmosValue);
                    break;
                case 1:
                    cmos = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    bits = new BitArray(new byte[] { cmos });
                    flags = new bool[bits.Count];
                    bits.CopyTo(flags, 0);
                    values = flags.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    // Bit 4 takes the value and bit 5 is forced to 1 before offset 0xEC is written
                    // back.
                    values[4] = ValueToSet;
                    values[5] = 1;
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(values);
                    cmosValue = values.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, cmosValue);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case 2:
                    // Bits 6 and 7 are forced on, so ValueToSet 40 (0x28) writes 0xE8.
                    cmosValue = ValueToSet;
                    cmosValue |= 1 << 7;
                    cmosValue |= 1 << 6;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xED, cmosValue);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case 3:
                    cmos = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xD8);
                    // Keeps bits 0 to 5, puts ValueToSet in bits 6 and 7, and sets bit 0. Example:
                    // an old byte of 0x12 with value 2 gives 0x80 | 0x12 | 1 = 0x93.
                    cmos &= 0x3F;
                    cmosValue = ValueToSet;
                    cmosValue = cmosValue << 6 | cmos;
                    cmosValue |= 1;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, cmosValue);
                    break;
                case 4:
                    cmos = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    bits = new BitArray(new byte[] { cmos });
                    // BitArray.CopyTo into an int array packs bit 0 as the least significant bit,
                    // so words[0] holds the updated byte value.
                    bits[4] = true;
                    words = new int[1];
                    bits.CopyTo(words, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, words[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case 5:
                    cmos = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    bits = new BitArray(new byte[] { cmos });
                    // Clears bits 0 and 6, sets bits 2 and 4, copies ValueToSet > 0 into bits 1
                    // and 5, and keeps bits 3 and 7. Example: from 0xFF, ValueToSet 0 gives 0x9C
                    // and ValueToSet 1 gives 0xBE.
                    bits[0] = false;
                    bits[1] = ValueToSet > 0;
                    bits[2] = true;
                    bits[4] = true;
                    bits[5] = ValueToSet > 0;
                    bits[6] = false;
                    words = new int[1];
                    bits.CopyTo(words, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, words[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
            }
        }

        /*Set Voltage*/
        public override void setVol(int Vol, int pos)
        {
            // pos is an index into the id's table, and each case writes only when the id's label
            // is non-empty. Values go out by several routes: mailbox helpers for VOL2, VOL3,
            // REF_VOL5 and the offsets; register codes from the *ToSMBVal tables over SMBus for
            // VOL4 and the reference rails; stepped pv3203 writes for VOL5 and VOL6; and both
            // mailbox and SMBus for VOL1. An out-of-range pos throws from the List indexer.
            int current;
            switch (Vol)
            {
                case (Int32)SYSTEMINFOR.RING_RATIO:
                    if (SystemInfor((Int32)SYSTEMINFOR.RING_RATIO) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (Int32)SYSTEMINFOR.VOL1:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOL1) != "")
                    {
                        // VOL1 first sends the SVID value through the mailbox, then makes three
                        // SMBus writes to device VOL1_SLV: 0x21 to register 0xD4, 0x03 to 0xD6,
                        // and VCCINToSMBVal[pos] to VOL1_PORT. Example: pos 600 (180000) sends
                        // mailbox count 1843 and byte 0x47 + 60 = 0x83.
                        setSVIDVol((int)vt.Vol1[pos]);
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xD4, 0x21);
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xD6, 0x03);
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL1_PORT, VCCINToSMBVal[pos]);
                    }
                    break;
                case (Int32)SYSTEMINFOR.VOL2:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOL2) != "")
                        setVol1((int)vt.Vol2[pos]);
                    break;
                case (Int32)SYSTEMINFOR.VOL3:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOL3) != "")
                        setRingVol((int)vt.Vol3[pos]);
                    break;
                case (Int32)SYSTEMINFOR.VOL4:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOL4) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    break;
                case (Int32)SYSTEMINFOR.VOL5:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOL5) != "")
                    {
                        // VOL5 moves toward pos by at most five table entries (0.05 V) per write.
                        // It starts from the current register value snapped to the table by
                        // getVol, which also refreshes m_Vol5. Example: from 60 to 72 it writes
                        // 65, 70 and 72, and from 72 down to 60 it writes 67, 62 and 60. When pos
                        // already equals current, one write still happens. Each write sends the
                        // table value / 100, so 120000 goes out as 1200.
                        current = 0;
                        getVol((Int32)SYSTEMINFOR.VOL5, ref current, true);
                        if (pos >= current)
                        {
                            do
                            {
                                current = pos > current + 5 ? current + 5 : pos;
                                pv3203.setVolReg(0x42, (int)vt.Vol5[current] / 100);
                            } while (pos != current);
                        }
                        else
                        {
                            do
                            {
                                current = pos < current - 5 ? current - 5 : pos;
                                pv3203.setVolReg(0x42, (int)vt.Vol5[current] / 100);
                            } while (pos != current);
                        }
                    }
                    break;
                case (Int32)SYSTEMINFOR.VOL6:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOL6) != "")
                    {
                        current = 0;
                        // Same stepped ramp as VOL5, on register 0x44 and the Vol6 table.
                        getVol((Int32)SYSTEMINFOR.VOL6, ref current, true);
                        if (pos >= current)
                        {
                            do
                            {
                                current = pos > current + 5 ? current + 5 : pos;
                                pv3203.setVolReg(0x44, (int)vt.Vol6[current] / 100);
                            } while (pos != current);
                        }
                        else
                        {
                            do
                            {
                                current = pos < current - 5 ? current - 5 : pos;
                                pv3203.setVolReg(0x44, (int)vt.Vol6[current] / 100);
                            } while (pos != current);
                        }
                    }
                    break;
                case (Int32)SYSTEMINFOR.REF_VOL1:
                    if (SystemInfor((Int32)SYSTEMINFOR.REF_VOL1) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (Int32)SYSTEMINFOR.REF_VOL2:
                    if (SystemInfor((Int32)SYSTEMINFOR.REF_VOL2) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (Int32)SYSTEMINFOR.REF_VOL3:
                    // The GPIO is enabled before the label check, so it is driven even when this
                    // id's label is empty.
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(4, 1);
                    if (SystemInfor((Int32)SYSTEMINFOR.REF_VOL3) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef3ToSMBVal[pos]);
                    break;
                case (Int32)SYSTEMINFOR.REF_VOL4:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(4, 1);
                    if (SystemInfor((Int32)SYSTEMINFOR.REF_VOL4) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos]);
                    break;
                case (Int32)SYSTEMINFOR.REF_VOL5:
                    if (SystemInfor((Int32)SYSTEMINFOR.REF_VOL5) != "")
                        setGTVol((int)vt.DDRRef5[pos]);
                    break;
                case (Int32)SYSTEMINFOR.REF_VOL6:
                    if (SystemInfor((Int32)SYSTEMINFOR.REF_VOL6) != "")
                        pv3203.setVolReg(0x46, (int)vt.DDRRef6[pos] / 100);
                    break;
                case (Int32)SYSTEMINFOR.REF_VOL7:
                    if (SystemInfor((Int32)SYSTEMINFOR.REF_VOL7) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (Int32)SYSTEMINFOR.VOL_OFFSET1:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOL_OFFSET1) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (Int32)SYSTEMINFOR.VOL_OFFSET2:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOL_OFFSET2) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (Int32)SYSTEMINFOR.VOL_OFFSET3:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOL_OFFSET3) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (Int32)SYSTEMINFOR.VOL_OFFSET4:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOL_OFFSET4) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (Int32)SYSTEMINFOR.VOL_OFFSET5:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOL_OFFSET5) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (Int32)SYSTEMINFOR.VOL_OFFSET6:
                    if (SystemInfor((Int32)SYSTEMINFOR.VOL_OFFSET6) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        private void setVol1(int pos)
        {
            // Converts table units to the mailbox count with integer rounding, (pos * 1024 / 10000
            // + 5) / 10. Example: 120000 becomes 12288, then 1229, which getVCoreOffset reads back
            // as 120000. A negative value (Auto, -1) sends 0, which the reader turns back into -1.
            Class_MSICPUService.setMailBoxData(0x11, 0x00, pos < 0 ? 0 : (pos * 1024 / 10000 + 5) / 10, false);
        }

        private void setSVIDVol(int Vol)
        {
            // Same conversion for item (0x13, 0x00): 180000 becomes 18432, then 1843. The int
            // product Vol * 1024 stays in range up to the table top of 304000 (311296000).
            Class_MSICPUService.setMailBoxData(0x13, 0x00, Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
        }

        private void setRingVol(int Vol)
        {
            // Same conversion for mailbox item (0x11, 0x02); getRingOffset reads the value back.
            Class_MSICPUService.setMailBoxData(0x11, 0x02, Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
        }

        private void setGTVol(int Vol)
        {
            // Same conversion for mailbox item (0x11, 0x01); getGTOffset reads the value back.
            Class_MSICPUService.setMailBoxData(0x11, 0x01, Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
        }

        private void setVolOffset(int Vol, int Offset)
        {
            // Same conversion for offset slot Vol, with 0 sent as 0 directly. Example: 1000
            // becomes 102, then 10, which getVolOffset reads back as 1000.
            Class_MSICPUService.setMailBoxOffsetData(Vol, Offset == 0 ? Offset : (Offset * 1024 / 10000 + 5) / 10);
        }

        /*System Information*/
        public override string SystemInfor(int info, int index = 0)
        {
            // Returns the display label or a fixed capability string for an id. An empty string
            // means the feature is absent, and most getters, setters and table builders check for
            // it before touching hardware. index is not used, and ids without a case return the
            // empty string.
            string sInfo = "";
            byte bFlag;
            switch (info)
            {
                case (Int32)SYSTEMINFOR.CPU_VENDOR:
                    sInfo = "Intel";
                    break;
                case (Int32)SYSTEMINFOR.DDR_TYPE:
                    sInfo = "X99";
                    break;
                case (Int32)SYSTEMINFOR.MB_VENDOR:
                    sInfo = "Intel";
                    break;
                case (Int32)SYSTEMINFOR.MB_CHIPSET:
                    sInfo = "X99";
                    break;
                case (Int32)SYSTEMINFOR.SIO_VENDOR:
                    sInfo = "Nuvoton";
                    break;
                case (Int32)SYSTEMINFOR.SIO_CHIP:
                    sInfo = "NCT6792D";
                    break;
                case (Int32)SYSTEMINFOR.RING_RATIO:
                    // Shown only when the ring table's last entry is 80. Indexing Count - 1 needs
                    // the ring table to hold at least one entry.
                    sInfo = vt.RingRatio[vt.RingRatio.Count - 1] == 80 ? "Ring Ratio" : "";
                    break;
                case (Int32)SYSTEMINFOR.CPU_RATIO:
                    // Hidden for more than eight cores unless BoolKsku is true. m_CoreNo is 0
                    // until getCPUCoreAndThreadNumber runs, so the label shows before that call.
                    sInfo = (m_CoreNo > 8 && !this.CPU.BoolKsku()) ? "" : "CPU Ratio";
                    break;
                case (Int32)SYSTEMINFOR.GPU_SUPPORT:
                    sInfo = "1";
                    break;
                case (Int32)SYSTEMINFOR.DEFAULT_BCLK:
                    sInfo = "100";
                    break;
                case (Int32)SYSTEMINFOR.BIOS_BCLK_FREQ:
                    sInfo = "Base Clock (MHz)";
                    break;
                case (Int32)SYSTEMINFOR.DRAM_TIMING_SUPPORT:
                    sInfo = "1";
                    break;
                case (Int32)SYSTEMINFOR.VOL1:
                    sInfo = "VCCIN Voltage";
                    break;
                case (Int32)SYSTEMINFOR.VOL2:
                    sInfo = "CPU Core Voltage";
                    break;
                case (Int32)SYSTEMINFOR.VOL3:
                    sInfo = "Ring Voltage";
                    break;
                case (Int32)SYSTEMINFOR.VOL4:
                    sInfo = "CPU VCCIO Voltage";
                    break;
                case (Int32)SYSTEMINFOR.VOL5:
                    sInfo = "DRAM CH_A/B (V)";
                    break;
                case (Int32)SYSTEMINFOR.VOL6:
                    sInfo = "DRAM CH_C/D (V)";
                    break;
                case (Int32)SYSTEMINFOR.DDR_VREF:
                    sInfo = "DDR VREF";
                    break;
                case (Int32)SYSTEMINFOR.REF_VOL1:
                    sInfo = "DRAM VPP CH_A/B (V)";
                    break;
                case (Int32)SYSTEMINFOR.REF_VOL2:
                    sInfo = "DRAM VPP CH_C/D (V)";
                    break;
                case (Int32)SYSTEMINFOR.REF_VOL3:
                    sInfo = "DRAM VREF CH_A/B (V)";
                    break;
                case (Int32)SYSTEMINFOR.REF_VOL4:
                    sInfo = "DRAM VREF CH_C/D (V)";
                    break;
                case (Int32)SYSTEMINFOR.REF_VOL6:
                    sInfo = "PCH 1.05 Voltage";
                    break;
                case (Int32)SYSTEMINFOR.REF_VOL7:
                    sInfo = "PCH 1.5 Voltage";
                    break;
                case (Int32)SYSTEMINFOR.VOL_OFFSET1:
                    sInfo = "CPU Core Voltage Offset";
                    break;
                case (Int32)SYSTEMINFOR.VOL_OFFSET2:
                    sInfo = "Ring Voltage Offset";
                    break;
                case (Int32)SYSTEMINFOR.VOL_OFFSET4:
                    sInfo = "SA Voltage Offset";
                    break;
                case (Int32)SYSTEMINFOR.VOL_OFFSET5:
                    // Shown only when the cached CPU name contains one specific family string.
                    sInfo = m_CPUName.Contains("Broadwell") ? "IO Analog Voltage Offset" : "";
                    break;
                case (Int32)SYSTEMINFOR.VOL_HW_MONITOR1:
                    sInfo = "VCCIN Voltage";
                    break;
                case (Int32)SYSTEMINFOR.VOL_HW_MONITOR2:
                    sInfo = "CPU VCCIO Voltage";
                    break;
                case (Int32)SYSTEMINFOR.VOL_HW_MONITOR3:
                    sInfo = "DRAM CH_A/B Voltage";
                    break;
                case (Int32)SYSTEMINFOR.VOL_HW_MONITOR4:
                    sInfo = "DRAM CH_C/D Voltage";
                    break;
                case (Int32)SYSTEMINFOR.VOL_HW_MONITOR5:
                    sInfo = "DRAM VPP CH_A/B Voltage";
                    break;
                case (Int32)SYSTEMINFOR.VOL_HW_MONITOR6:
                    sInfo = "DRAM VPP CH_C/D Voltage";
                    break;
                case (Int32)SYSTEMINFOR.VOL_HW_MONITOR7:
                    sInfo = "PCH 1.05 Voltage";
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL:
                    sInfo = "CPU Fan 1";
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 1:
                    sInfo = "CPU Fan 2";
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 2:
                    sInfo = "System Fan 1";
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 3:
                    sInfo = "System Fan 2";
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 4:
                    sInfo = "System Fan 3";
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 5:
                    sInfo = "OPT Fan 1";
                    break;
                case (Int32)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL + 6:
                    sInfo = "OPT Fan 2";
                    break;
                case (Int32)SYSTEMINFOR.OC_PROFILE_SUPPORT:
                    sInfo = "1";
                    break;
                case (Int32)SYSTEMINFOR.BIOS_SETTING_SUPPORT:
                    sInfo = "1";
                    break;
                case (Int32)SYSTEMINFOR.SMART_FAN_SUPPORT:
                    sInfo = "1";
                    break;
                case (Int32)SYSTEMINFOR.TEM_CPU:
                    sInfo = "CPU";
                    break;
                case (Int32)SYSTEMINFOR.TEM_SYSTEM:
                    sInfo = "System";
                    break;
                case (Int32)SYSTEMINFOR.TEM_DRMOS1:
                    sInfo = "";
                    break;
                case (Int32)SYSTEMINFOR.CLOCK_GEN_VENDOR:
                    sInfo = "Intel";
                    break;
                case (Int32)SYSTEMINFOR.CLOCK_GEN_CHIP:
                    sInfo = "INT2";
                    break;
                case (Int32)SYSTEMINFOR.MAILBOX_SUPPORT:
                    sInfo = "1";
                    break;
                case (Int32)SYSTEMINFOR.NEW_BIOS:
                    bFlag = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // (bFlag >> 7) == 1 holds exactly when bit 7 is set, since a byte has no
                    // higher bits, so 0x80 to 0xFF give "1".
                    sInfo = (bFlag >> 7) == 1 ? "1" : "";
                    break;
                case (Int32)SYSTEMINFOR.NEW_FLAG:
                    bFlag = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masks bit 6, then tests it, so 0x40 and 0xC0 give "1".
                    bFlag &= 0x40;
                    sInfo = (bFlag >> 6) == 1 ? "1" : "";
                    break;
            }
            return sInfo;
        }

        /*BIOS*/
        public override string GetBIOS(string ItemName, ref bool HasItem)
        {
            // The BIOS item reads and writes go to the BIOS data service. GetBIOS and GetBIOSB
            // share slTemp as their working list.
            return Class_MSIBIOSDataService.GetBIOS(ref slTemp, ItemName, ref HasItem);
        }

        public override string GetBIOSB(string ItemName, string strbefore, ref bool HasItem)
        {
            return Class_MSIBIOSDataService.GetBIOSB(ref slTemp, ItemName, strbefore, ref HasItem);
        }

        public override string GetBIOSC(ref List<string> timing, string ItemName, string Title, ref bool HasItem, string number = "", string Question = "")
        {
            // Unlike GetBIOS, this passes the caller's own timing list instead of slTemp.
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

        public override void WriteBIOS()
        {
            Class_MSIBIOSDataService.WriteBIOS();
        }

        public override bool SCEWinSetValue()
        {
            // Returns the BIOS data service's SetValue result unchanged.
            return Class_MSIBIOSDataService.SetValue();
        }
    }
}
