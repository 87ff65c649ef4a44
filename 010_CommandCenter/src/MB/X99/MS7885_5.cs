using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using ExtensionMethods;

namespace CommandCenter.MB.X99
{
    internal class MS7885_5 : Mainboard
    {
        private const int VOLTAGE = 0;
        private const int OVERVOTAGE = 20000;
        /// <summary>
        /// 100000 units make one volt, the scale of the voltage lists and of the m_Vol, m_RefVol
        /// and m_VolOffset fields: 120000 is 1.2 V, and getVolCount prints it as 1.2000 after
        /// dividing by 100000.0.
        /// </summary>
        private const int VOLT_UNIT = 100000;
        private const int VOLT_STEP = 8;

        #region Class 宣告

        /// <summary>
        /// Service objects assigned once in the constructor and used by the hardware reads and
        /// writes below; nothing in this class replaces them afterwards.
        /// </summary>
        private CommandCenter.Class.Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        private CommandCenter.Class.Class_MSISMBService Class_MSISMBService = null;
        private CommandCenter.Class.Class_PELRAVELClockService Class_PELRAVELClockService = null;
        private CommandCenter.Class.Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        private CommandCenter.Class.Class_MSICPUService Class_MSICPUService = null;
        private CommandCenter.Class.Class_MSIWMIService Cass_MSIWMIService = null;
        private CommandCenter.Class.Class_MSIDDRService Class_MSIDDRService = null;
        /// <summary>
        /// Built in the constructor from the shared services; its timing ranges are filled only
        /// when DelayLoading calls BuildTimingRange, so GetTimingRange for the channel-timing and
        /// XMP items depends on DelayLoading having run.
        /// </summary>
        private CommandCenter.DDR.Timing.DDRTIMING ddrtiming = null;
        /// <summary>
        /// Supplies the GPU ratio, ring ratio, CPU ratio and base-clock lists that buildTable asks
        /// for, and the BoolKsku answer that SystemInfor uses for the Multiplier label.
        /// </summary>
        private CommandCenter.CPU.CPU CPU = null;

        #endregion

        #region UPI宣告

        /// <summary>
        /// Phase helper that checkCPUAutoPhase and setPhase1 call with the CPU_PHASE SMBus address
        /// and the apsconfig bytes.
        /// </summary>
        private CommandCenter.UPI.uP1618 uP1618 = null;
        /// <summary>
        /// Regulator helper for the two DRAM channel voltages: register 0x42 serves Vol5 and 0x44
        /// serves Vol6, and a register value of 1200 corresponds to list value 120000, i.e. 1.2 V,
        /// because getVol multiplies by 100 and setVol divides by 100.
        /// </summary>
        private CommandCenter.UPI.PV3203 pv3203 = null;

        #endregion

        #region 錶頭介面

        /// <summary>
        /// Last values for Vol1–Vol6 in hundred-thousandths of a volt, or -1 where the list's Auto
        /// entry was matched; getVol refreshes them only when bHWAction is true and the item's
        /// label is non-empty, otherwise it returns the cached value.
        /// </summary>
        private long m_Vol1 = 0;
        private long m_Vol2 = 0;
        private long m_Vol3 = 0;
        private long m_Vol4 = 0;
        private long m_Vol5 = 0;
        private long m_Vol6 = 0;

        /// <summary>
        /// Last values for DDRRef to DDRRef7, in the same units, refreshed by getVol from SMBus
        /// bytes or, for DDRRef5, from the CPU mailbox.
        /// </summary>
        private long m_RefVol1 = 0;
        private long m_RefVol2 = 0;
        private long m_RefVol3 = 0;
        private long m_RefVol4 = 0;
        private long m_RefVol5 = 0;
        private long m_RefVol6 = 0;
        private long m_RefVol7 = 0;

        /// <summary>
        /// Offsets read by getVolOffset, in the same units; VolOffset1Num to VolOffset6Num read
        /// mailbox indices 0, 2, 1, 3, 4 and 5 in that order, and setVol writes back to the same
        /// indices.
        /// </summary>
        private long m_VolOffset1 = 0;
        private long m_VolOffset2 = 0;
        private long m_VolOffset3 = 0;
        private long m_VolOffset4 = 0;
        private long m_VolOffset5 = 0;
        private long m_VolOffset6 = 0;

        /// <summary>
        /// Stored as the GPU ratio times half the base clock times 100000, so that getVol's closing
        /// division by 100000 leaves the frequency itself.
        /// </summary>
        private float m_GPUFrequency = 0;

        //CPU Sensor Volt
        private float m_CPUSensorVolt = 0.0f;

        //3.3 Sensor Volt
        private float m_33SensorVolt = 0.0f;

        //5 Sensor Volt
        private float m_5SensorVolt = 0.0f;

        //12 Sensor Volt
        private float m_12SensorVolt = 0.0f;

        /// <summary>
        /// Volts, from a super I/O reading divided by 1000 in getGPUSensorVolt; the CPU, 3.3, 5 and
        /// 12 sensor fields above also hold volts, each scaled by its own getter.
        /// </summary>
        private float m_GPUSensorVolt = 0.0f;

        /// <summary>
        /// Super I/O readings stored by the HW_Vol cases of getVol, doubled for every item except
        /// HW_Vol2; getVol scales them to volts on return.
        /// </summary>
        private float m_HWVol1 = 0f;
        private float m_HWVol2 = 0f;
        private float m_HWVol3 = 0f;
        private float m_HWVol4 = 0f;
        private float m_HWVol5 = 0f;
        private float m_HWVol6 = 0f;
        private float m_HWVol7 = 0f;
        /// <summary>
        /// Stored phase LED flags; getPhaseLED returns the negation of these, so the initial false
        /// reports as lit.
        /// </summary>
        private bool  m_Led1 = false;
        private bool  m_Led2 = false;
        private bool  m_Led3 = false;
        private bool  m_Led4 = false;
        private bool  m_Led5 = false;
        private bool  m_Led6 = false;
        private bool  m_Led7 = false;
        /// <summary>
        /// Ratios cached by the getters when bHWAction is true. getRingsetMutilper and
        /// getRingMutilper share m_RingMutilper, and getCPUMutilper and getCPUsetMutilper share
        /// m_CPUMutilper, so each returns whichever value was refreshed last.
        /// </summary>
        private float m_GTMutilper = 0.0f;
        private float m_RingMutilper = 0.0f;
        private float m_CPUMutilper = 0.0f;

        //Clock
        private int m_OCGenie = 0;

        //Core Number
        private int m_CoreNo = 0;
        /// <summary>
        /// m_CoreNo and this field are set by getCPUCoreAndThreadNumber; until it runs m_CoreNo is
        /// 0, and that 0 is what getCoreTemperature, the turbo-ratio calls, the per-core setters,
        /// getCPUSensorVolt and the Multiplier label in SystemInfor read.
        /// </summary>
        private int m_ThreadNo = 0;

        //Temperature
        private int m_CPUTemp = 0;
        /// <summary>
        /// m_CPUTemp and m_SYSTemp hold the last accepted readings from getTemp; a NorthBridge
        /// reading of 0xFF or more is discarded and leaves m_SYSTemp unchanged.
        /// </summary>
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
        //Fan
        private int m_CPUFan = 0;
        /// <summary>
        /// Last accepted fan speeds; the getters keep the old value when a reading is 0x4444 or
        /// above or when a fan-control write is in progress.
        /// </summary>
        private int m_CPUFan2 = 0;
        private int m_SYSFan1 = 0;
        private int m_SYSFan2 = 0;
        private int m_SYSFan3 = 0;
        private int m_SYSFan4 = 0;
        private int m_SYSFan5 = 0;

        private double m_Iin = 0;
        private double m_Iout = 0;
        private double m_Vin = 0;
        private double m_Vout = 0;

        //Phase
        private int m_Phase1 = 0;
        /// <summary>
        /// Phase codes from getPhase1–getPhase6: for level 1 the low nibble is a phase count and
        /// bit 4 is set when auto phase is off, while for levels 2–6 the value shifted right by
        /// four indexes csPhase2To6.
        /// </summary>
        private int m_Phase2 = 0;
        private int m_Phase3 = 0;
        private int m_Phase4 = 0;
        private int m_Phase5 = 0;
        private int m_Phase6 = 0;
        /// <summary>
        /// 0 for Auto or 2 for Disabled, set only by the SVID_Support case of getPhase.
        /// </summary>
        private int m_svid = 0;

        //BIOS Data
        private int GPMode = 0;
        /// <summary>
        /// GPMode selects the runGPMode branch (0, 1 or 2, any other value does nothing); OCMode is
        /// only stored and returned.
        /// </summary>
        private int OCMode = 0;

        /// <summary>
        /// vtt is a list position and vttVol the voltage item that runGPMode hands to setVol; while
        /// either is negative, as both are at start, runGPMode skips that step, and mode 2 also
        /// needs vtt of at least 1 because it passes vtt - 1.
        /// </summary>
        private int vtt = -1;
        private int vttVol = -1;
        /// <summary>
        /// SMBus device addresses and registers of the regulators. getVol and setVol pass the same
        /// numbers as literals: VOL1_SLV 138 is 0x8A with register VOL1_PORT 218 (0xDA), VOL4_SLV
        /// 42 is 0x2A with register 3, REFVOL1 and REFVOL3 are 0x24 with registers 1 and 2, REFVOL2
        /// and REFVOL4 are 0x20 with registers 1 and 2, and REFVOL6/7 are 0x2A with registers 1 and
        /// 2. CPU_PHASE is the member used by name.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS : int
        {
            CLOCK_GEN = 210,

            VOL1_SLV = 138,
            VOL1_PORT = 218,

            VOL2_SLV = 0xFF,
            VOL2_PORT = 0xFF,

            VOL3_SLV = 0xFF,
            VOL3_PORT = 0xFF,

            VOL4_SLV = 42,
            VOL4_PORT = 3,

            VOL5_SLV = 66,
            VOL5_PORT = 1,

            VOL6_SLV = 68,
            VOL6_PORT = 1,

            REFVOL1_SLV = 36,
            REFVOL1_PORT = 1,

            REFVOL2_SLV = 32,
            REFVOL2_PORT = 1,

            REFVOL3_SLV = 36,
            REFVOL3_PORT = 2,

            REFVOL4_SLV = 32,
            REFVOL4_PORT = 2,

            REFVOL5_SLV = 0xFF,
            REFVOL5_PORT = 0xFF,

            REFVOL6_SLV = 42,
            REFVOL6_PORT = 1,

            REFVOL7_SLV = 42,
            REFVOL7_PORT = 2,

            CPU_PHASE = 138,
            POWER_METER = 180,

            POWERGEN = 0,

            HW_MONITOR2 = 92,
            HW_MONITOR3 = 90,
        }
        private enum DRMOSTEMP : int
        {
            DRMOS1 = 17,
            DRMOS2 = 18,
            DRMOS3 = 19,
            DRMOS4 = 20,
            DRMOS5 = 21,
            DRMOS6 = 22,
            DRMOS7 = 23,
            DRMOS8 = 24,
            DRMOS9 = 25,
            DRMOS10 = 26,
        }
        /// <summary>
        /// Channel numbers 32, 33 and 34 that getPowerCardAmpValue and getPowerCardWattValue read,
        /// and that the switch in getPowerCardWattValue(int) matches as literals.
        /// </summary>
        private enum POWERCARD : int
        {
            V1 = 32,
            V2 = 33,
            V3 = 34
        }
        /// <summary>
        /// Upper warning limits in hundred-thousandths of a volt (230000 is 2.3 V) and base-clock
        /// limits of 97 and 103; getWarningLevel reads the Upper members, IsWarningLevel repeats
        /// the same numbers as literals, and every Lower member is zero.
        /// </summary>
        private enum VOLTAGE_THRESHOLD : int
        {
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
            VolOffset6_Lower = 0
        }


        #endregion

        #region BIOSRWItemList
        private string bios = "";
        /// <summary>
        /// Option lists filled by buildTable and copied out by getVolCount: csFanThreshold holds
        /// "100 rpm" to "5000 rpm", csFanCtl the duty strings "100", "75", "50" and "25", and
        /// csPhase1 and csPhase2To6 hold "Auto" and "Disable".
        /// </summary>
        private List<string> csFanThreshold = new List<string>();
        private List<string> csFanCtl = new List<string>();
        private List<string> csPhase1 = new List<string>();
        private List<string> csPhase2To6 = new List<string>();
        private List<string> csRatio = new List<string>();
        /// <summary>
        /// Byte lists filled by buildPhaseLimit and buildPhaseConfig; apsconfig is the list handed
        /// to uP1618 when checking or setting the CPU phase.
        /// </summary>
        private List<byte> apslimit = new List<byte>();
        private List<byte> apsconfig = new List<byte>();
        /// <summary>
        /// Five per-fan RPM limits appended by initFanLimit, which must run before getFanLimit or
        /// setFanLimit index into the list.
        /// </summary>
        private List<int> FanLimit = new List<int>();
        /// <summary>
        /// Defaults read from the super I/O in the constructor; the fan-curve and fan-mode default
        /// readers index it directly at positions up to 49, so it must hold at least 50 entries.
        /// </summary>
        private List<int> DefaultValue = new List<int>();
        /// <summary>
        /// Scratch list cleared and refilled by the fallback paths of GetCurrentCoreRatio and
        /// GetCurrentCoreFrequency.
        /// </summary>
        private List<int> TurboRatio = new List<int>();
        /// <summary>
        /// Shared list passed by reference to every GetBIOS and GetBIOSB lookup.
        /// </summary>
        private List<string> slTemp = new List<string>();
        /// <summary>
        /// Parallel to the Vol1 list: entry i is the byte that setVol writes to register 0xDA of
        /// device 0x8A when Vol1 position i is chosen.
        /// </summary>
        private List<int> VCCINToSMBVal = new List<int>();
        #endregion

        private int MBID = 0;
        private int MBVER = 0;
        private string sMB = "";
        /// <summary>
        /// Set by DelayLoading from two probes of MSR 0x150.
        /// </summary>
        private bool bIOA = false;
        private bool bIOD = false;
        /// <summary>
        /// True while setFanControl or setFanTempControl2 is writing fan registers; getFanControl
        /// and getFanTempControl2 wait on it in 50 ms steps, and the CPU fan and system fan 1–3
        /// getters skip their hardware read while it is set.
        /// </summary>
        private bool bsetFanControl = false;

        //Constructor
        public MS7885_5(string _sMB)
        {
            // Order matters here: the comm service and the CPU object are created before the
            // parallel table build because buildTable calls this.CPU, and DefaultValue and the CPU
            // name are read only after it.
            sMB = _sMB;
            this.Class_PELRAVELCommService = new CommandCenter.Class.Class_PELRAVELCommService("INTEL", "X99", 0, 0, 1, 0, 0, 92, 90, 8);
            this.Class_PELRAVELSuperIOService = new CommandCenter.Class.Class_PELRAVELSuperIOService();
            this.Class_MSISMBService = new CommandCenter.Class.Class_MSISMBService();
            this.Class_PELRAVELClockService = new CommandCenter.Class.Class_PELRAVELClockService("ICCPROXY_9", "");
            this.Class_MSICPUService    = new CommandCenter.Class.Class_MSICPUService();
            this.Class_MSIBIOSDataService = new CommandCenter.Class.Class_MSIBIOSDataService();
            this.Class_MSIDDRService = new CommandCenter.Class.Class_MSIDDRService();
            this.CPU = new CommandCenter.CPU.Intel.HaswellCPU.HaswellCPU(Class_PELRAVELCommService, Class_MSICPUService);

            // SystemInfor answers the chipset query with a constant, so it can be called this
            // early, before any table exists.
            this.ddrtiming = new CommandCenter.DDR.Timing.DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, SystemInfor((int)SYSTEMINFOR.MotherBoardChipset), 8, false);
            this.uP1618 = new CommandCenter.UPI.uP1618(this.Class_MSISMBService, this.Class_PELRAVELSuperIOService);

            pv3203 = new CommandCenter.UPI.PV3203(Class_MSISMBService);
            // Builds the option lists for every SYSTEMINFOR value from 0 to 60 (toExclusive 61),
            // logging each value's name first. Iterations run concurrently and in no fixed order;
            // each buildTable case appends to its own list, apart from FanControl and FanControl2,
            // which both append to csFanCtl.
            int fromInclusive = 0;
            int toExclusive = 61;
            Action<int> body = delegate(int i)
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((SYSTEMINFOR)(i)).ToString()), false);
                buildTable(i);
            }; 
            
            // Parallel.For returns only after every iteration has finished, so the lists are
            // complete before the defaults and CPU name are read.
            System.Threading.Tasks.Parallel.For(fromInclusive, toExclusive, body);

            // Fills DefaultValue, whose fixed positions the default fan getters read later.
            Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref DefaultValue);

            // m_CPUName filled here is what the VolOffset5Num label in SystemInfor tests.
            Class_MSICPUService.getCPUInfo_Name(ref this.m_CPU_ID, ref this.m_CPU_MARKET_NAME, ref this.m_CPUName);

            this.sCPU = "X99";
        }

        public override void DelayLoading()
        {
            // Builds the DDR timing ranges that GetTimingRange serves for the channel-timing and
            // XMP items. Each probe then writes a command word to MSR 0x150 and reads the reply; a
            // flag is true only when the reply shifted right by ten equals 1, i.e. bit 10 is set
            // and no higher bit is, so 0x400 gives true and 0x80000400 gives false.
            ddrtiming.BuildTimingRange();
            uint a = 0;
            uint b = 0;
            Class_PELRAVELCommService.writeMSR(0x150, 0, (uint)0x80000401);
            a = Class_PELRAVELCommService.readMSR(0x150, ref b);
            bIOA = ((a >> 10) == 1) ? true : false;

            Class_PELRAVELCommService.writeMSR(0x150, 0, (uint)0x80000501);
            // a is reset so that the second flag depends only on the second reply.
            a = 0;
            a = Class_PELRAVELCommService.readMSR(0x150, ref b);
            bIOD = ((a >> 10) == 1) ? true : false;
        }


        #region 主機板資訊 20121209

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

        private void buildPhaseLimit()
        {
            apslimit.Add(0x4F);
            apslimit.Add(0x38);
            apslimit.Add(0x1F);
            apslimit.Add(0x08);
            apslimit.Add(0x04);
        }

        private void buildPhaseConfig()
        {
            // Fixed bytes kept in this order in apsconfig, which uP1618 receives as given.
            apsconfig.Add(0x45);
            apsconfig.Add(0x23);
            apsconfig.Add(0x01);
        }

        #endregion 主機板資訊

        #region 風扇

        public override void initFanLimit()
        {
            // Appends rather than resets, so a second call leaves ten entries, of which positions
            // 0–4 are the ones read by index.
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
        }
        public override int getFanLimit(int fanid)
        {
            // fanid is a position 0–4 in FanLimit; the list indexer throws
            // ArgumentOutOfRangeException for other values, and so does setFanLimit.
            return FanLimit[fanid];
        }
        public override void setFanLimit(int fanid, int fanrpm)
        {
            FanLimit[fanid] = fanrpm;
        }

        #endregion 風扇

        #region DDR 2
    
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            // The channel-timing and XMP items come from ddrtiming, whose ranges DelayLoading
            // builds; every other timing item comes from the DDR service.
            if (Timing == (int)SYSTEMINFOR.Channelastimings || Timing == (int)SYSTEMINFOR.Xmp)
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }
        public override string GetTimingValue(int Timing, int Channel=0)
        {
            string str = "";
            // Reads go through the DDR service for every timing item, unlike GetTimingRange.
            str = Class_MSIDDRService.GetValue(Timing, Channel);

            return str;
        }
        
        public override void SetChannel(int iChannel)
        {
            // Only ddrtiming keeps a current channel; the DDR service calls take Channel as an
            // argument instead.
            ddrtiming.setchannel(iChannel);
        }

        public override void SetTimingValue(int Timing, int value, int Channel=0)
        {
            Class_MSIDDRService.SetValue(Timing, value, Channel);
        }

        public override ExtensionMethods.MyExtensions.DDRData GetDDRData(byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }

        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            UInt32 memdiv = 0;
            // Reads a 32-bit PCI configuration value: bits 8–11 select the formula and bits 0–5
            // hold the multiplier, which is also returned through ratio.
            memdiv = Class_PELRAVELCommService.readPCICFG(0xFF, 0x1, 0x1E, 0x98);

            UInt32 mul = (memdiv & 0xF00) >> 8;
            memdiv = memdiv & 0x3F;
            ratio = (double)memdiv;

            /* MEMCLK=BCLK*MULT/DIV */
            if (mul == 0x0) // 4 DIV output
                memdiv = Convert.ToUInt32((memdiv * 13333 + 5) * blck / 10000);
            else if (mul == 0x1) // 1 DIV Output
                memdiv = Convert.ToUInt32(memdiv * 10000 * blck / 10000);

            // Example with blck 100 and multiplier 16: select 0 gives (16 × 13333 + 5) × 100 /
            // 10000 = 2133.33, which Convert.ToUInt32 rounds to 2133; select 1 gives 1600; any
            // other select value leaves the bare multiplier 16 as the result.
            return (float)memdiv;
        }
        public override int getCPUCoreFreq()
        {
            // The clock is read fresh on each call (getCPUClock ignores its flag), but the
            // multiplier is the cached one, 0 until refreshed; both are truncated to int before
            // multiplying, so 99.8 × 35 gives 99 × 35 = 3465.
            int frequency = (int)this.getCPUClock(false) * (int)this.getCPUMutilper(false);
            return frequency;
        }

        public override float getCPUMutilper(bool bHWAction = false)
        {
            // Without bHWAction the cached value is returned, 0 until some refresh has run.
            if (bHWAction)
            {
                m_CPUMutilper = Class_MSICPUService.getCPUMutilper();
            }
            return m_CPUMutilper;
        }

        public override float getRingsetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                // Writes the same shared field as getRingMutilper.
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

        public override float getGTSetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                // Sends command 0x80000110 through MSR 0x150 and takes the low eight bits of the
                // reply as the ratio, so a reply of 0x...16 gives 22.
                uint a = 0;
                Class_PELRAVELCommService.writeMSR(0x150, 0, (uint)0x80000110);
                uint val = Class_PELRAVELCommService.readMSR(0x150, ref a);

                m_GTMutilper = (float)(val & 0xFF);
            }
            return m_GTMutilper;
        }

        public override float getDefaultCPUMutilper()
        {
            float mutilper = 0.0f;
            // Defaults are looked up by key string in the CPU service; 0 is returned if the key
            // leaves the value untouched.
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref mutilper);
            return mutilper;
        }

        public override float getDefaultRingMutilper()
        {
            float mutilper = 0.0f;
            Class_MSICPUService.GetDefaultValue("GetRingsetMutilper", ref mutilper);
            return mutilper;
        }

        /// <summary>
        /// Writes the same shared field as getCPUMutilper.
        /// </summary>
        public override float getCPUsetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_CPUMutilper = Class_MSICPUService.GetCPUsetMutilper();
            }
            return m_CPUMutilper;
        }

        public override float getDMailboxCPUMutilper()
        {
            float mutilper = 0.0f;
            Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref mutilper);
            return mutilper;
        }
        public override void getDCPUlimit(ref List<float> value)
        {
            // Appends one entry per core to the caller's list without clearing it, using keys
            // "Core1Raiolimit", "Core2Raiolimit" and so on; the core count lookup also refreshes
            // m_CoreNo.
            float iRatio = 0f;
            int CoreNo = 0;
            int ThreadNo = 0;
            getCPUCoreAndThreadNumber(ref  CoreNo, ref ThreadNo);
            for (int i = 0; i < CoreNo; i++)
            {
                Class_MSICPUService.GetDefaultValue("Core" + (i + 1) + "Raiolimit", ref iRatio);
                value.Add(iRatio);
            }
        }
       
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            // bHWAction is ignored: the CPU service is queried every time, and the result also
            // becomes the cached core count that the other per-core calls read.
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }

        public override List<int> getCoreTemperature()
        {
            // Uses the cached core count, so with m_CoreNo still 0 the service is asked for zero
            // cores.
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }

        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            int MaxRatio = 0;
            // bIsP67 is not forwarded; the cached core count and bHWAction decide what the CPU
            // service fills into TurboRatioLimit.
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref MaxRatio, ref TurboRatioLimit, bHWAction);
            return (uint)MaxRatio;
        }

        public override void getDefaultCPUTurboRatio(ref List<int> TurboRatioLimit)
        {
            // Fills the caller's list for the cached core count.
            Class_MSICPUService.getDefaultCPUTurboRatio(m_CoreNo, ref TurboRatioLimit);
        }

        public override double GetCurrentBaseClock()
        {
            return this.Class_PELRAVELClockService.GetCurrentBaseClock();
        }

        public override double GetCurrentFrequency()
        {
            return this.Class_PELRAVELClockService.GetCurrentFrequency();
        }

        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            // The clock service's per-core ratios are used when the list is non-empty and its
            // first entry is not negative; otherwise the maximum turbo ratios stand in, refreshed
            // from hardware.
            List<double> CoreRatioArray = new List<double>();
            CoreRatioArray = this.Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);

            if (CoreRatioArray.Count == 0 || CoreRatioArray[0] < 0)
            {
                CoreRatioArray.Clear();

                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio , false, true);

                // Copies at most the first 32 turbo ratios, one per test, and never reads past the
                // list's end; iCoreNo does not limit the fallback.
                if (TurboRatio.Count > 0) CoreRatioArray.Add((double)TurboRatio[0]);
                if (TurboRatio.Count > 1) CoreRatioArray.Add((double)TurboRatio[1]);
                if (TurboRatio.Count > 2) CoreRatioArray.Add((double)TurboRatio[2]);
                if (TurboRatio.Count > 3) CoreRatioArray.Add((double)TurboRatio[3]);
                if (TurboRatio.Count > 4) CoreRatioArray.Add((double)TurboRatio[4]);
                if (TurboRatio.Count > 5) CoreRatioArray.Add((double)TurboRatio[5]);
                if (TurboRatio.Count > 6) CoreRatioArray.Add((double)TurboRatio[6]);
                if (TurboRatio.Count > 7) CoreRatioArray.Add((double)TurboRatio[7]);
                if (TurboRatio.Count > 8) CoreRatioArray.Add((double)TurboRatio[8]);
                if (TurboRatio.Count > 9) CoreRatioArray.Add((double)TurboRatio[9]);
                if (TurboRatio.Count > 10) CoreRatioArray.Add((double)TurboRatio[10]);
                if (TurboRatio.Count > 11) CoreRatioArray.Add((double)TurboRatio[11]);
                if (TurboRatio.Count > 12) CoreRatioArray.Add((double)TurboRatio[12]);
                if (TurboRatio.Count > 13) CoreRatioArray.Add((double)TurboRatio[13]);
                if (TurboRatio.Count > 14) CoreRatioArray.Add((double)TurboRatio[14]);
                if (TurboRatio.Count > 15) CoreRatioArray.Add((double)TurboRatio[15]);
                if (TurboRatio.Count > 16) CoreRatioArray.Add((double)TurboRatio[16]);
                if (TurboRatio.Count > 17) CoreRatioArray.Add((double)TurboRatio[17]);
                if (TurboRatio.Count > 18) CoreRatioArray.Add((double)TurboRatio[18]);
                if (TurboRatio.Count > 19) CoreRatioArray.Add((double)TurboRatio[19]);
                if (TurboRatio.Count > 20) CoreRatioArray.Add((double)TurboRatio[20]);
                if (TurboRatio.Count > 21) CoreRatioArray.Add((double)TurboRatio[21]);
                if (TurboRatio.Count > 22) CoreRatioArray.Add((double)TurboRatio[22]);
                if (TurboRatio.Count > 23) CoreRatioArray.Add((double)TurboRatio[23]);
                if (TurboRatio.Count > 24) CoreRatioArray.Add((double)TurboRatio[24]);
                if (TurboRatio.Count > 25) CoreRatioArray.Add((double)TurboRatio[25]);
                if (TurboRatio.Count > 26) CoreRatioArray.Add((double)TurboRatio[26]);
                if (TurboRatio.Count > 27) CoreRatioArray.Add((double)TurboRatio[27]);
                if (TurboRatio.Count > 28) CoreRatioArray.Add((double)TurboRatio[28]);
                if (TurboRatio.Count > 29) CoreRatioArray.Add((double)TurboRatio[29]);
                if (TurboRatio.Count > 30) CoreRatioArray.Add((double)TurboRatio[30]);
                if (TurboRatio.Count > 31) CoreRatioArray.Add((double)TurboRatio[31]);
            }
            return CoreRatioArray;
        }
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> CoreFrequencyArray = new List<double>();
            // Same fallback rule as GetCurrentCoreRatio, but each turbo ratio is multiplied by the
            // base clock.
            CoreFrequencyArray = this.Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);

            if (CoreFrequencyArray.Count == 0 || CoreFrequencyArray[0] < 0)
            {
                CoreFrequencyArray.Clear();

                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);

                // getCPUClock reads the clock service on every call, so each entry triggers its
                // own read; a ratio of 40 at 100 MHz gives 4000.
                if (TurboRatio.Count > 0) CoreFrequencyArray.Add(TurboRatio[0] * getCPUClock(true));
                if (TurboRatio.Count > 1) CoreFrequencyArray.Add(TurboRatio[1] * getCPUClock());
                if (TurboRatio.Count > 2) CoreFrequencyArray.Add(TurboRatio[2] * getCPUClock());
                if (TurboRatio.Count > 3) CoreFrequencyArray.Add(TurboRatio[3] * getCPUClock());
                if (TurboRatio.Count > 4) CoreFrequencyArray.Add(TurboRatio[4] * getCPUClock());
                if (TurboRatio.Count > 5) CoreFrequencyArray.Add(TurboRatio[5] * getCPUClock());
                if (TurboRatio.Count > 6) CoreFrequencyArray.Add(TurboRatio[6] * getCPUClock());
                if (TurboRatio.Count > 7) CoreFrequencyArray.Add(TurboRatio[7] * getCPUClock());
                if (TurboRatio.Count > 8) CoreFrequencyArray.Add(TurboRatio[8] * getCPUClock());
                if (TurboRatio.Count > 9) CoreFrequencyArray.Add(TurboRatio[9] * getCPUClock());
                if (TurboRatio.Count > 10) CoreFrequencyArray.Add(TurboRatio[10] * getCPUClock());
                if (TurboRatio.Count > 11) CoreFrequencyArray.Add(TurboRatio[11] * getCPUClock());
                if (TurboRatio.Count > 12) CoreFrequencyArray.Add(TurboRatio[12] * getCPUClock());
                if (TurboRatio.Count > 13) CoreFrequencyArray.Add(TurboRatio[13] * getCPUClock());
                if (TurboRatio.Count > 14) CoreFrequencyArray.Add(TurboRatio[14] * getCPUClock());
                if (TurboRatio.Count > 15) CoreFrequencyArray.Add(TurboRatio[15] * getCPUClock());
                if (TurboRatio.Count > 16) CoreFrequencyArray.Add(TurboRatio[16] * getCPUClock());
                if (TurboRatio.Count > 17) CoreFrequencyArray.Add(TurboRatio[17] * getCPUClock());
                if (TurboRatio.Count > 18) CoreFrequencyArray.Add(TurboRatio[18] * getCPUClock());
                if (TurboRatio.Count > 19) CoreFrequencyArray.Add(TurboRatio[19] * getCPUClock());
                if (TurboRatio.Count > 20) CoreFrequencyArray.Add(TurboRatio[20] * getCPUClock());
                if (TurboRatio.Count > 21) CoreFrequencyArray.Add(TurboRatio[21] * getCPUClock());
                if (TurboRatio.Count > 22) CoreFrequencyArray.Add(TurboRatio[22] * getCPUClock());
                if (TurboRatio.Count > 23) CoreFrequencyArray.Add(TurboRatio[23] * getCPUClock());
                if (TurboRatio.Count > 24) CoreFrequencyArray.Add(TurboRatio[24] * getCPUClock());
                if (TurboRatio.Count > 25) CoreFrequencyArray.Add(TurboRatio[25] * getCPUClock());
                if (TurboRatio.Count > 26) CoreFrequencyArray.Add(TurboRatio[26] * getCPUClock());
                if (TurboRatio.Count > 27) CoreFrequencyArray.Add(TurboRatio[27] * getCPUClock());
                if (TurboRatio.Count > 28) CoreFrequencyArray.Add(TurboRatio[28] * getCPUClock());
                if (TurboRatio.Count > 29) CoreFrequencyArray.Add(TurboRatio[29] * getCPUClock());
                if (TurboRatio.Count > 30) CoreFrequencyArray.Add(TurboRatio[30] * getCPUClock());
                if (TurboRatio.Count > 31) CoreFrequencyArray.Add(TurboRatio[31] * getCPUClock());
            }
            return CoreFrequencyArray;
        }

        #endregion

        #region 超頻 20121209

        #region Core相關(CPU)

        public override long checkOVSwitch()
        {
            return 0;
        }

        public override long getVCoreVID()
        {
            return 0;
        }

        public override long getVCoreOffset()
        {
            // Reads the core voltage code from the CPU mailbox. A code of 0 becomes -1 and is
            // passed through as the Auto value; other codes are clamped to 819–1843, which the
            // conversion turns into 80000–180000 (0.8 V to 1.8 V).
            long pos = 0;
            int VCOREOFFSET = 0;
            Class_MSICPUService.getMailBoxData((int)MailBox_CPU.GET_VCORE_VOLTAGE, (int)MailBox_SubCPU.VOLTAGE_SUB0, ref VCOREOFFSET);
            pos = VCOREOFFSET == 0 ? -1 : VCOREOFFSET < 819 ? 819 : VCOREOFFSET > 1843 ? 1843 : VCOREOFFSET;
          
            if (pos >= 0)
            {
                // Treats the code as 1/1024 V and rounds to whole millivolts: 1229 / 1024 =
                // 1.2002, (12001.95 + 5) / 10 = 1200.7, truncated to 1200.
                double val = Convert.ToDouble(pos) / 1024;
                pos = (int)(((val * 10000) + 5) / 10);
            }

            // The ×100 converts millivolts to hundred-thousandths, so 1200 becomes 120000; -1 is
            // returned as is.
            return pos >= 0 ? pos * 100 : pos;
        }

        public override long getSVIDMaxVol()
        {
            // Returns the same value as getSVIDOffset.
            return getSVIDOffset();
        }

        public override long getSVIDOffset()
        {
            long pos = 0;
            int SVIDOFFSET = 0;

            // Unlike the other voltage reads, 0 is not turned into -1: any code below 1229 is
            // replaced by 1843 (giving 180000, 1.8 V) and codes above 3112 are clamped to 3112
            // (giving 303900).
            Class_MSICPUService.getMailBoxData((int)MailBox_CPU.GET_SVID_LIMIT, (int)MailBox_SubCPU.SVIDLIMIT_SUB0, ref SVIDOFFSET);
            pos = SVIDOFFSET < 1229 ? 1843 : SVIDOFFSET > 3112 ? 3112 : SVIDOFFSET;

            double val = Convert.ToDouble(pos) / 1024;
            // Same 1/1024 V to millivolt rounding as getVCoreOffset; e.g. 1843 / 1024 = 1.7998
            // gives 1800 mV.
            pos = (int)(((val * 10000) + 5) / 10);

            return pos * 100;
        }

        public override long getRingOffset()
        {
            long pos = 0;
            int RINGOFFSET = 0;

            // Same code handling and range as getVCoreOffset, read from the ring-voltage mailbox
            // entry.
            Class_MSICPUService.getMailBoxData((int)MailBox_CPU.GET_VCORE_VOLTAGE, (int)MailBox_SubCPU.RING_VOLTAGE , ref RINGOFFSET);
            pos = RINGOFFSET == 0 ? -1 : RINGOFFSET < 819 ? 819 : RINGOFFSET > 1843 ? 1843 : RINGOFFSET;
            

            if (pos >= 0)
            {
                double val = Convert.ToDouble(pos) / 1024;
                pos = (int)(((val * 10000) + 5) / 10);
            }

            return pos >= 0 ? pos * 100 : pos;
        }

        public override long getGTOffset()
        {
            long pos = 0;
            int GTOFFSET = 0;

            // Same code handling and range as getVCoreOffset, read from the GPU-voltage mailbox
            // entry.
            Class_MSICPUService.getMailBoxData((int)MailBox_CPU.GET_VCORE_VOLTAGE, (int)MailBox_SubCPU.GPU_VOLTAGE, ref GTOFFSET);
            pos = GTOFFSET == 0 ? -1 : GTOFFSET < 819 ? 819 : GTOFFSET > 1843 ? 1843 : GTOFFSET;
            
            if (pos >= 0)
            {
                double val = Convert.ToDouble(pos) / 1024;
                pos = (int)(((val * 10000) + 5) / 10);
            }
            return pos >= 0 ? pos * 100 : pos;
        }

        public override long getVolOffset(int Vol)
        {
            long pos = 0;
            int iOffset = 0;
            // Vol is a mailbox offset index 0–5; the code is converted without clamping, e.g. 51
            // gives 51 / 1024 = 0.0498, then (498.05 + 5) / 10 = 50 mV, returned as 5000.
            Class_MSICPUService.getMailBoxOffsetData(Vol, ref iOffset);

            pos = iOffset;

            // Negative codes skip the conversion and are multiplied by 100 unchanged, so -1 is
            // returned as -100.
            if (pos >= 0)
            {
                double val = Convert.ToDouble(pos) / 1024;
                pos = (int)(((val * 10000) + 5) / 10);
            }

            return pos * 100;
        }

        public override long checkCPUOVSwitch()
        {
            return 0;
        }
        #endregion Core相關(CPU)

        #region 溫度區域(LM87)
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            // Temperature items: bHWAction only matters for the MotherBoard and NorthBridge cases,
            // SouthBridge is 0, and the two CPU cases query the CPU service on every call; unknown
            // items return 0.
            int val = 0;
            switch (Temp)
            {
                case (int)SYSTEMINFOR.MotherBoard:
                    {
                        // Refreshes only when the SystemInfor item numbered 121 has a non-empty
                        // label; the reading goes into m_CPUTemp.
                        if (bHWAction && SystemInfor(121) != "")
                            m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(240);

                        val = m_CPUTemp;
                    }
                    break;
                case (int)SYSTEMINFOR.NorthBridge:
                    {
                        // Refreshes only when the SystemInfor item numbered 122 has a non-empty
                        // label.
                        if (bHWAction && SystemInfor(122) != "")
                        {
                            int iVal = 0;
                            iVal = Class_PELRAVELSuperIOService.hw_GetnVolt(144);
                            // 0xFF or above is treated as an invalid reading and the previous
                            // value is kept.
                            m_SYSTemp = iVal < 0xFF ? iVal : m_SYSTemp;
                        }

                        val = m_SYSTemp;
                    }
                    break;
                case (int)SYSTEMINFOR.SouthBridge:
                    {

                        val = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.CPUCore:
                    {
                        val = Class_MSICPUService.getCPUCoreTemp(); 
                    }
                    break;
                case (int)SYSTEMINFOR.CPUTJMAX:
                    {
                        val = Class_MSICPUService.getCPUCoreTempTjmax();  
                    }
                    break;
            }
            return val;
        }
        #endregion 溫度區域(LM87)

        #region 超頻器件選項

        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            // Replaces the caller's list with display strings for the item and returns how many
            // voltage, ratio or clock entries were formatted; for the PLL, fan and phase items the
            // list is filled but count stays 0.
            csItem.Clear();
            int count = 0;
            string str;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPUFrequency:
                    {
                        // Ratios print with one decimal, e.g. 22 becomes "22.0".
                        count = vt.GPURatio.Count();
                        for (int i = 0; i < count; i++)
                        {
                            str = String.Format("{0:0.0}", vt.GPURatio[i]);
                            csItem.Insert(i, str);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.PLLOverride:
                    {                        
                        // count is not set in this case, so the return value is 0 although csItem
                        // receives the three PLL entries.
                        for (int i = 0; i < vt.PLLOverride.Count(); i++)
                        {
                            csItem.Insert(i, vt.PLLOverride[i]);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.RingRatio:
                    {
                        count = vt.RingRatio.Count();
                        for (int i = 0; i < count; i++)
                        {
                            // The -1 entry is the Auto choice; other ring ratios print with one
                            // decimal.
                            if (vt.RingRatio[i] == -1)
                                str = "Auto";
                            else
                                str = String.Format("{0:0.0}", vt.RingRatio[i]);

                            csItem.Insert(i, str);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.Multiplier:
                    {
                        count = vt.Multiplier.Count();
                        for (int i = 0; i < count; i++)
                        {
                            str = String.Format("{0:0.0}", vt.Multiplier[i]);
                            csItem.Insert(i, str);
                        }   
                    }
                    break;
                case (int)SYSTEMINFOR.BCLKFrequency:
                    {
                        count = vt.FSB.Count();
                        for (int i = 0; i < count; i++)
                        {
                            str = String.Format("{0:0.0}", vt.FSB[i]);
                            csItem.Insert(i, str);
                        }   
                    }
                    break;
                case (int)SYSTEMINFOR.Vol1:
                    {
                        // Vol1–Vol3 print -1 as "Auto" (the format string has no placeholder, so
                        // the value is ignored) and other values as volts with four decimals, e.g.
                        // 120000 becomes "1.2000".
                        count = vt.Vol1.Count();
                        for (int i = 0; i < count; i++)
                        {   if (vt.Vol1[i] == -1)
                                str = String.Format("Auto", vt.Vol1[i] / 100000.0);
                            else
                                str = String.Format("{0:0.0000}", vt.Vol1[i] / 100000.0);
                            csItem.Insert(i, str);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.Vol2:
                    {
                        count = vt.Vol2.Count();
                        for (int i = 0; i < count; i++)
                        {   if (vt.Vol2[i] == -1)
                                str = String.Format("Auto", vt.Vol2[i] / 100000.0);
                            else
                                str = String.Format("{0:0.0000}", vt.Vol2[i] / 100000.0);
                            csItem.Insert(i, str);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.Vol3:
                    {
                        count = vt.Vol3.Count();
                        for (int i = 0; i < count; i++)
                        {   if (vt.Vol3[i] == -1)
                                str = String.Format("Auto", vt.Vol3[i] / 100000.0);
                            else
                                str = String.Format("{0:0.0000}", vt.Vol3[i] / 100000.0);
                            csItem.Insert(i, str);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.Vol4:
                    {
                        count = vt.Vol4.Count();
                        for (int i = 0; i < count; i++)
                        {
                            // Vol4–Vol6 and most DDRRef lists have no Auto entry, so every value
                            // is printed as volts.
                            str = String.Format("{0:0.0000}", vt.Vol4[i] / 100000.0);
                            csItem.Insert(i, str);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.Vol5:
                    {
                        count = vt.Vol5.Count();
                        for (int i = 0; i < count; i++)
                        {
                            str = String.Format("{0:0.0000}", vt.Vol5[i] / 100000.0);
                            csItem.Insert(i, str);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.Vol6:
                    {
                        count = vt.Vol6.Count();
                        for (int i = 0; i < count; i++)
                        {
                            str = String.Format("{0:0.0000}", vt.Vol6[i] / 100000.0);
                            csItem.Insert(i, str);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.DDRRef:
                    {
                        count = vt.DDRRef.Count();
                        for (int i = 0; i < count; i++)
                        {
                            str = String.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);
                            csItem.Insert(i, str);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.DDRRef2:
                    {
                        count = vt.DDRRef2.Count();
                        for (int i = 0; i < count; i++)
                        {
                            str = String.Format("{0:0.0000}", vt.DDRRef2[i] / 100000.0);
                            csItem.Insert(i, str);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.DDRRef3:
                    {
                        count = vt.DDRRef3.Count();
                        for (int i = 0; i < count; i++)
                        {
                            str = String.Format("{0:0.0000}", vt.DDRRef3[i] / 100000.0);
                            csItem.Insert(i, str);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.DDRRef4:
                    {
                        count = vt.DDRRef4.Count();
                        for (int i = 0; i < count; i++)
                        {
                            str = String.Format("{0:0.0000}", vt.DDRRef4[i] / 100000.0);
                            csItem.Insert(i, str);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.DDRRef5:
                    {
                        count = vt.DDRRef5.Count();
                        for (int i = 0; i < count; i++)
                        {   if (vt.DDRRef5[i] == -1)
                                str = String.Format("Auto", vt.DDRRef5[i] / 100000.0);
                            else
                                str = String.Format("{0:0.0000}", vt.DDRRef5[i] / 100000.0);
                            csItem.Insert(i, str);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.DDRRef6:
                    {
                        count = vt.DDRRef6.Count();
                        for (int i = 0; i < count; i++)
                        {
                            str = String.Format("{0:0.0000}", vt.DDRRef6[i] / 100000.0);
                            csItem.Insert(i, str);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.DDRRef7:
                    {
                        count = vt.DDRRef7.Count();
                        for (int i = 0; i < count; i++)
                        {
                            str = String.Format("{0:0.0000}", vt.DDRRef7[i] / 100000.0);
                            csItem.Insert(i, str);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.VolOffset1Num:
                case (int)SYSTEMINFOR.VolOffset2Num:
                case (int)SYSTEMINFOR.VolOffset3Num:
                case (int)SYSTEMINFOR.VolOffset4Num:
                case (int)SYSTEMINFOR.VolOffset5Num:
                case (int)SYSTEMINFOR.VolOffset6Num:
                    {
                        // All six offset items list the VolOffset1 values; the six offset lists
                        // are built identically, 0 to 99000 in steps of 100, printed as "0.0000"
                        // to "0.9900".
                        count = vt.VolOffset1.Count();
                        for (int i = 0; i < count; i++)
                        {
                            str = String.Format("{0:0.0000}", vt.VolOffset1[i] / 100000.0);
                            csItem.Insert(i, str);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.FanThreshold:
                    {
                        // These cases copy the prepared string lists and leave count at 0.
                        for (int i = 0; i < csFanThreshold.Count(); i++)
                            csItem.Insert(i, csFanThreshold[i]);
                    }
                    break;
                case (int)SYSTEMINFOR.PhaseLevel1:
                    {
                        for (int i = 0; i < csPhase1.Count(); i++)
                            csItem.Insert(i, csPhase1[i]);
                    }
                    break;
                case (int)SYSTEMINFOR.PhaseLevel2:
                case (int)SYSTEMINFOR.PhaseLevel3:
                case (int)SYSTEMINFOR.PhaseLevel4:
                case (int)SYSTEMINFOR.PhaseLevel5:
                case (int)SYSTEMINFOR.PhaseLevel6:
                    {
                        for (int i = 0; i < csPhase2To6.Count(); i++)
                            csItem.Insert(i, csPhase2To6[i]);
                    }
                    break;
                case (int)SYSTEMINFOR.FanControl:
                case (int)SYSTEMINFOR.FanControl2:
                case (int)SYSTEMINFOR.FanControl3:
                case (int)SYSTEMINFOR.FanControl4:
                case (int)SYSTEMINFOR.FanControl5:
                case (int)SYSTEMINFOR.FanControl6:
                    {
                        for (int i = 0; i < csFanCtl.Count(); i++)
                            csItem.Insert(i, csFanCtl[i]);
                    }
                    break;
            }

            // Callers that need the entry count of string-list items must use csItem.Count instead
            // of this value.
            return count;
        }

        #endregion 超頻器件選項

        #region
        public override double getCPUClock(bool bHWAction = false)
        {
            double fsb = 0;
            // bHWAction is ignored: every call reads the clock service.
            fsb = this.Class_PELRAVELClockService.GetClockValue();
            return fsb;
        }

        public override bool setCPUClock(double fsb, string blck = "")
        {
            // The clock is set through the clock service, and false is returned whatever the
            // outcome.
            this.Class_PELRAVELClockService.SetClockValue(fsb);
            return false;
        }

        public override void setCPUMutilper(float value, bool SetByBios = false)
        {
            Class_MSICPUService.setCPUMutilper(value, SetByBios);
        }

        public override void setRingMutilper(float value)
        {
            Class_MSICPUService.setRingMutilper(value);
        }

        /// <summary>
        /// Applies one ratio per core for the cached core count.
        /// </summary>
        public override void setCoreCPUMutilper(List<float> ratio)
        {
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }

        public override void setCPUMutilperMailbox(float value)
        {
            UInt32 flag = 0;
            UInt32 MSR = 0;
            // Reads the current word with command 0x80000010 and writes it back through command
            // 0x80000011 with its low eight bits cleared, e.g. 0x12345623 becomes 0x12345600.
            Class_PELRAVELCommService.writeMSR(0x150, 0, 0x80000010);
            flag = Class_PELRAVELCommService.readMSR(0x150, ref MSR);
            flag &= Convert.ToUInt32(0xFFFFFF00);

            Class_PELRAVELCommService.writeMSR(0x150, flag, 0x80000011);
        }

        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            // Applies the per-core ratio limits for the cached core count.
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }
        #endregion
        #region 風扇轉速(LM87)

        public override int getCPUFan(bool bHWAction = false)
        {
            int val = 0;
            // While a fan-control write is in progress the hardware is not read and the cached
            // speed is returned.
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.FanPos1) != "")
                {
                    val = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC2);
                    // Readings of 0x4444 (17476) or more are dropped, so 20000 leaves the previous
                    // speed while 1200 is stored.
                    if (val < 0x4444)
                        m_CPUFan = val;
                }
            }
            return m_CPUFan;
        }

        public override int getCPUFan2(bool bHWAction = false)
        {
            int val = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.FanPos2) != "")
                {
                    // Same rules as getCPUFan, reading fan code 0xC0 when the FanPos2 label is
                    // non-empty.
                    val = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
                    if (val < 0x4444)
                        m_CPUFan2 = val;
                }
            }
            return m_CPUFan2;
        }

        public override int getSYSFan1(bool bHWAction = false)
        {
            int val = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.FanPos3) != "")
                {
                    // Same rules for system fans 1–3, with codes 0xC4, 0xC6 and 0xC8.
                    val = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC4);
                    if (val < 0x4444)
                        m_SYSFan1 = val;
                }
            }
            return m_SYSFan1;
        }

        public override int getSYSFan2(bool bHWAction = false)
        {
            int val = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.FanPos4) != "")
                {
                    val = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC6);
                    if (val < 0x4444)
                        m_SYSFan2 = val;
                }
            }
            return m_SYSFan2;
        }

        public override int getSYSFan3(bool bHWAction = false)
        {
            int val = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.FanPos5) != "")
                {
                    val = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC8);
                    if (val < 0x4444)
                        m_SYSFan3 = val;
                }
            }
            return m_SYSFan3;
        }

        public override int getSYSFan4(bool bHWAction = false)
        {
            // Unlike the other fan getters this one does not check bsetFanControl and stores any
            // reading; only values above 0x4444 are turned into 0 on return. SystemInfor gives
            // FanPos6 an empty label, so with that label the read is skipped and the stored 0 is
            // returned.
            if(bHWAction && SystemInfor((int)SYSTEMINFOR.FanPos6) != "")
                m_SYSFan4 = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
            return m_SYSFan4 > 0x4444 ? 0 : m_SYSFan4;
        }

        public override int getSYSFan5(bool bHWAction = false)
        {
            // Stores 0 and returns it.
            return m_SYSFan5 = 0;
        }


        #endregion 風扇轉速(LM87)


        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // Returns volts (the value in hundred-thousandths divided by 100000 at the end) and
            // reports the list position through pos1, which starts at 0 and stays 0 when no
            // refresh runs. For the GPUFrequency and RingRatio items the position itself is what
            // gets divided, so callers take it from pos1.
            pos1 = 0;
            float val = 0.0f;
            byte regbyte = 0;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPURatio:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.GPURatio) != "")
                        {
                            int iMem = 0;
                            iMem = Class_PELRAVELCommService.readMemory(0xFED15949);
                            // A base clock of 0 is replaced by 100; the clock service is read
                            // twice when it is not 0.
                            double fsb = (getCPUClock(true) == 0 ? 100 : getCPUClock());
                            // Example: ratio 22 at 100 MHz stores 22 × 50 × 100000, which the
                            // final division turns into 1100.
                            m_GPUFrequency = iMem * (float)(fsb / 2) * 100000;
                        }

                        val = m_GPUFrequency;
                    } 
                    break;
                case (int)SYSTEMINFOR.GPUFrequency:
                     { if (bHWAction && SystemInfor((int)SYSTEMINFOR.GPURatio) != "")
                        {
                            int iMem = 0;
                            iMem = Class_PELRAVELCommService.readMemory(0xFED15949);

                            // pos1 is the ratio's index in the GPU ratio list, or -1 when the
                            // ratio is absent.
                            pos1 = vt.GPURatio.IndexOf(iMem);
                        }
                        val = pos1;
                    } break;
                case (int)SYSTEMINFOR.RingRatio:
                    { if (bHWAction && SystemInfor((int)SYSTEMINFOR.RingRatio) != "")
                        {   float iRatio = 0;
                            iRatio = getRingsetMutilper(true);
                            // A ring ratio of 0 or 80 is mapped to -1, the Auto entry, before the
                            // lookup.
                            iRatio = iRatio == 0 || iRatio == 80 ? -1 : iRatio;

                            pos1 = vt.RingRatio.IndexOf(iRatio);
                        }
                        val = pos1;
                    } break;
                case (int)SYSTEMINFOR.Vol1:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol1) != "")
                        {
                            // The SVID reading is matched to the nearest Vol1 entry by absolute
                            // difference; OrderBy keeps ties in list order, so 120050 between
                            // 120000 and 120100 picks 120000, and IndexOf then finds that first
                            // occurrence.
                            m_Vol1 = getSVIDOffset();
                            pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, (int)p)).First());
                            
                            // The cached value is snapped to the matched list entry, so later
                            // reads without bHWAction return a value that exists in the list.
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                        }

                        val = m_Vol1;
                    }break;
                case (int)SYSTEMINFOR.Vol2:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol2) != "")
                        {
                            // getVCoreVID contributes 0, so only the offset counts; an Auto
                            // reading of -1 matches the -1 entry at position 0 with distance 0.
                            m_Vol2 = getVCoreVID() + getVCoreOffset();
                            pos1 = vt.Vol2.IndexOf(vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, (int)p)).First());

                            if (pos1 >= 0 && pos1 < vt.Vol2.Count)
                            m_Vol2 = vt.Vol2[pos1];

                        }

                        val = m_Vol2;
                    }
                    break;
                case (int)SYSTEMINFOR.Vol3:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol3) != "")
                        {
                            // Same nearest-entry match against the Vol3 list, fed by the ring
                            // voltage.
                            m_Vol3 = getRingOffset();
                            pos1 = vt.Vol3.IndexOf(vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, (int)p)).First());
                            
                            if (pos1 >= 0 && pos1 < vt.Vol3.Count)
                            m_Vol3 = vt.Vol3[pos1];
                        }

                        val = m_Vol3;
                    }break;
                case (int)SYSTEMINFOR.Vol4:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol4) != "")
                        {
                            // Reads register 3 of SMBus device 0x2A and finds the byte in the Vol4
                            // byte list; the same position in the Vol4 list gives the voltage.
                            regbyte = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 3));
                            // An unknown byte gives pos1 -1 and the cached voltage is left as it
                            // was.
                            pos1 = vt.Vol4ToSMBVal.IndexOf((int)regbyte);
                            if (pos1 >= 0 && pos1 < vt.Vol4.Count)
                            m_Vol4 = vt.Vol4[pos1];
                        }

                        val = m_Vol4;
                    }break;
                case (int)SYSTEMINFOR.Vol5:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol5) != "")
                        {                            
                            // The regulator register is in millivolts, so ×100 gives
                            // hundred-thousandths: 1200 becomes 120000, which is then snapped to
                            // the nearest 1000-step entry.
                            m_Vol5 = pv3203.getVolReg(0x42) * 100;
                            // pos1 is found after snapping, so it is always an index of the
                            // snapped value as long as the list is not empty.
                            m_Vol5 = vt.Vol5.OrderBy(p => GetVoltageDiscount(m_Vol5, (int)p)).First();
                            pos1 = vt.Vol5.IndexOf(m_Vol5);
                        }

                        val = m_Vol5;
                    }break;
                case (int)SYSTEMINFOR.Vol6:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol6) != "")
                        {
                            m_Vol6 = pv3203.getVolReg(0x44) * 100;
                            m_Vol6 = vt.Vol6.OrderBy(p => GetVoltageDiscount(m_Vol6, (int)p)).First();
                            pos1 = vt.Vol6.IndexOf(m_Vol6);
                        }

                        val = m_Vol6;
                    }break;
                case (int)SYSTEMINFOR.DDRRef:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRRef) != "")
                        {
                            // DDRRef to DDRRef4, DDRRef6 and DDRRef7 all read one SMBus byte and
                            // translate it by position through their byte lists; register 1 or 2
                            // of device 0x24, 0x20 or 0x2A selects the item.
                            regbyte = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 1));
                            pos1 = vt.DDRRefToSMBVal.IndexOf((int)regbyte);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count)
                            m_RefVol1 = vt.DDRRef[pos1];
                        }

                        val = m_RefVol1;
                    }break;
                case (int)SYSTEMINFOR.DDRRef2:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRRef2) != "")
                        {
                            regbyte = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 1));
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)regbyte);
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count)
                            m_RefVol2 = vt.DDRRef2[pos1];
                        }

                        val = m_RefVol2;
                    }
                    break;

                case (int)SYSTEMINFOR.DDRRef3:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRRef3) != "")
                        {
                            regbyte = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 2));
                            pos1 = vt.DDRRef3ToSMBVal.IndexOf((int)regbyte);
                            if (pos1 >= 0 && pos1 < vt.DDRRef3.Count)
                            m_RefVol3 = vt.DDRRef3[pos1];
                        }

                        val = m_RefVol3;
                    }break;
                case (int)SYSTEMINFOR.DDRRef4:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRRef4) != "")
                        {
                            regbyte = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 2));
                            pos1 = vt.DDRRef4ToSMBVal.IndexOf((int)regbyte);
                            if (pos1 >= 0 && pos1 < vt.DDRRef4.Count)
                            m_RefVol4 = vt.DDRRef4[pos1];
                        }

                        val = m_RefVol4;
                    }break;

                case (int)SYSTEMINFOR.DDRRef5:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRRef5) != "")
                        {
                            
                            // Runs only when the DDRRef5 label is non-empty, and then matches the
                            // GT mailbox voltage to the nearest DDRRef5 entry.
                            m_RefVol5 = getGTOffset();
                            pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, (int)p)).First());
                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];
                        }

                        val = m_RefVol5;
                    }break;
                case (int)SYSTEMINFOR.DDRRef6:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRRef6) != "")
                        {
                            regbyte = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 1));
                            pos1 = vt.DDRRef6ToSMBVal.IndexOf((int)regbyte);
                            if (pos1 >= 0 && pos1 < vt.DDRRef6.Count)
                            m_RefVol6 = vt.DDRRef6[pos1];
                        }

                        val = m_RefVol6;
                    }break;
                case (int)SYSTEMINFOR.DDRRef7:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRRef7) != "")
                        {
                            regbyte = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 2));
                            pos1 = vt.DDRRef7ToSMBVal.IndexOf((int)regbyte);
                            if (pos1 >= 0 && pos1 < vt.DDRRef7.Count)
                            m_RefVol7 = vt.DDRRef7[pos1];
                        }

                        val = m_RefVol7;
                    }break;
                case (int)SYSTEMINFOR.VolOffset1Num:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset1Num) != "")
                        {
                            // Offset items use exact matching: the offset, always a multiple of
                            // 100 after getVolOffset, is looked up as an int, and values above
                            // 99000 or negative ones give pos1 -1.
                            m_VolOffset1 = getVolOffset(0);
                            pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);

                        }

                        val = m_VolOffset1;
                    }break;
                case (int)SYSTEMINFOR.VolOffset2Num:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset2Num) != "")
                        {
                            m_VolOffset2 = getVolOffset(2);
                            pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);

                        }

                        val = m_VolOffset2;
                    }break;
                case (int)SYSTEMINFOR.VolOffset3Num:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset3Num) != "")
                        {
                            // This item reads mailbox index 1, while VolOffset2Num reads index 2;
                            // setVol uses the same pairing.
                            m_VolOffset3 = getVolOffset(1);
                            pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);

                        }

            

                        val = m_VolOffset3;
                    }break;
                case (int)SYSTEMINFOR.VolOffset4Num:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset4Num) != "")
                        {
                            m_VolOffset4 = getVolOffset(3);
                            pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);

                        }

                        val = m_VolOffset4;
                    }break;
                case (int)SYSTEMINFOR.VolOffset5Num:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset5Num) != "")
                        {
                            m_VolOffset5 = getVolOffset(4);
                            pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);

                        }

                        val = m_VolOffset5;
                    }break;
                case (int)SYSTEMINFOR.VolOffset6Num:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset6Num) != "")
                        {
                            m_VolOffset6 = getVolOffset(5);
                            pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);

                        }

                        val = m_VolOffset6;
                    }break;
                case (int)SYSTEMINFOR.HW_Vol1:
                    { if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_Vol1) != "")
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                        // Example: a reading of 900 is doubled to 1800, and 1800 × 100 / 100000
                        // returns 1.8.
                        val = m_HWVol1 * 100;
                    } break;
                case (int)SYSTEMINFOR.HW_Vol2:
                    { if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_Vol2) != "")
                        {   int zerocnt = 0;
                            // Retries while the reading is not positive; the counter test comes
                            // before the increment, so at most seven reads are made and the last
                            // one is kept even if it is 0.
                            while (true)
                            {
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (zerocnt > 5)
                                {
                                    break;
                                }
                                zerocnt++;
                                if (m_HWVol2 > 0) break;
                            }
                        }
                        // This item is not doubled, so a reading of 950 returns 0.95.
                        val = m_HWVol2 * 100;
                    } break;
                case (int)SYSTEMINFOR.HW_Vol3:
                    { if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_Vol3) != "")
                        {
                            int zerocnt = 0;
                            while (true)
                            {
                                // HW_Vol3 to HW_Vol6 repeat the retry loop on their own sensor
                                // codes and double each reading.
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                                if (zerocnt > 5)
                                {
                                    break;
                                }
                                zerocnt++;
                                if (m_HWVol3 > 0) break;
                            }
                        }
                        val = m_HWVol3 * 100;
                    } break;
                case (int)SYSTEMINFOR.HW_Vol4:
                    { if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_Vol4) != "")
                        {
                            int zerocnt = 0;
                            while (true)
                            {
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C) * 2;
                                if (zerocnt > 5)
                                {
                                    break;
                                }
                                zerocnt++;
                                if (m_HWVol4 > 0) break;
                            }
                            
                        }
                        val = m_HWVol4 * 100;
                    } break;
                case (int)SYSTEMINFOR.HW_Vol5:
                    { if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_Vol5) != "")
                        {
                            int zerocnt = 0;
                            while (true)
                            {
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B) * 2;
                                if (zerocnt > 5)
                                {
                                    break;
                                }
                                zerocnt++;
                                if (m_HWVol5 > 0) break;
                            }
                        }
                        val = m_HWVol5 * 100;
                    } break;
                case (int)SYSTEMINFOR.HW_Vol6:
                    { if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_Vol6) != "")
                        {
                            int zerocnt = 0;
                            while (true)
                            {
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x85) * 2;
                                if (zerocnt > 5)
                                {
                                    break;
                                }
                                zerocnt++;
                                if (m_HWVol6 > 0) break;
                            }
                        }
                        val = m_HWVol6 * 100;
                    } break;
                case (int)SYSTEMINFOR.HW_Vol7:
                    { if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_Vol7) != "")
                        {
                            int zerocnt = 0;
                            while (true)
                            {
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86) * 2;
                                if (zerocnt > 5)
                                {
                                    break;
                                }
                                zerocnt++;
                                if (m_HWVol7 > 0) break;
                            }
                        }
                        // Multiplying by 100000 cancels the final division, so this item returns
                        // the doubled reading itself rather than a value divided by 1000.
                        val = m_HWVol7 * 100000;
                    } break;
            }
            return val / 100000;
        }

        public override double getVolDefault(int Vol)
        {
            // Returns the default list position as a double, or -1 when the default value is
            // absent from the list.
            double val = -1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RingRatio:
                    float iRatio = 0;
                    iRatio = getDefaultRingMutilper();
                    // A default ring ratio of 0 or 80 means Auto, reported as position 0.
                    if ((int)iRatio == 0 || (int)iRatio == 80)
                    {
                        val = 0;
                    }
                    else
                    {
                        val = vt.RingRatio.IndexOf((int)iRatio);
                    }
                    break;
                case (int)SYSTEMINFOR.Multiplier:
                    int MaxSpeed = 0;
                    int MinSpeed = 0;
                    // The default multiplier is the CPU's maximum non-turbo ratio, located in the
                    // multiplier list.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref MaxSpeed, ref MinSpeed);
                    val = vt.Multiplier.IndexOf((int)MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.GPUFrequency: {
                    if (SystemInfor((int)SYSTEMINFOR.GPURatio) != "")
                    {
                        int pos1 = 0;
                        // The default GPU ratio is read from physical memory and located in the
                        // GPU ratio list.
                        pos1 = Class_PELRAVELCommService.readMemory(0xFED15998);
                        val = (double)vt.GPURatio.IndexOf(pos1);
                    }
                } break;
                /***BIOS Data***/
                case (int)SYSTEMINFOR.Vol1:
                    {
                        // The default is 1.8 V unless the list starts with an Auto entry; the Vol1
                        // list runs 120000–304000 in steps of 100, so 180000 sits at position 600.
                        long OrgVol = 180000;
                        if(vt.Vol1[0] < 0)
                            OrgVol =  -1;
                        val = vt.Vol1.IndexOf(OrgVol);
                    }
                    break;
                case (int)SYSTEMINFOR.Vol2:
                    {
                        // The Vol2 list starts with -1, so the default is Auto at position 0; Vol3
                        // is handled the same way.
                        long OrgVol = 120000;
                        if (vt.Vol2[0] < 0)
                            OrgVol = -1;
                        val = vt.Vol2.IndexOf(OrgVol);
                    }
                    break;
                case (int)SYSTEMINFOR.Vol3:
                    {
                        long OrgVol = 120000;
                        if (vt.Vol3[0] < 0)
                            OrgVol = -1;
                        val = vt.Vol3.IndexOf(OrgVol);
                    }
                    break;
                case (int)SYSTEMINFOR.Vol4:
                    {
                        // The default is the byte 0: the Vol4 byte list holds 163 down to 129
                        // first (35 entries), so byte 0 is at position 35, which is 105000 (1.05
                        // V).
                        val = vt.Vol4ToSMBVal.IndexOf(0);
                    }
                    break;
                case (int)SYSTEMINFOR.Vol5:
                    {
                        // Default 1.2 V in a list that starts at 60000 in steps of 1000, giving
                        // position 60; Vol6 is the same.
                        long OrgVol = 120000;
                        if (vt.Vol5[0] < 0)
                            OrgVol = -1;
                        val = vt.Vol5.IndexOf(OrgVol);
                    }
                    break;
                case (int)SYSTEMINFOR.Vol6:
                    {
                        long OrgVol = 120000;
                        if (vt.Vol6[0] < 0)
                            OrgVol = -1;
                        val = vt.Vol6.IndexOf(OrgVol);
                    }break;
                case (int)SYSTEMINFOR.DDRRef:
                    {
                        // Byte 0 follows the 126 bytes 254 down to 129, so the default is position
                        // 126, which is 250000.
                        val = vt.DDRRefToSMBVal.IndexOf(0);
                    }
                    break;
                case (int)SYSTEMINFOR.DDRRef2:
                    {
                        val = vt.DDRRef2ToSMBVal.IndexOf(0);
                    }break;
                case (int)SYSTEMINFOR.DDRRef3:
                    {
                        // Byte 0 comes last in the descending run 96 down to 0, so the default is
                        // position 96, i.e. 12000 + 96 × 500 = 60000.
                        val = vt.DDRRef3ToSMBVal.IndexOf(0);
                    }break;
                case (int)SYSTEMINFOR.DDRRef4:
                    {
                        val = vt.DDRRef4ToSMBVal.IndexOf(0);
                    }break;
                case (int)SYSTEMINFOR.DDRRef5:
                    {
                        // The DDRRef5 list starts with -1, so the default is Auto at position 0;
                        // with an empty list the [0] access throws.
                        long OrgVol = 100000;
                        if (vt.DDRRef5[0] < 0)
                            OrgVol = -1;
                        val = vt.DDRRef5.IndexOf(OrgVol);
                    }
                    break;
                case (int)SYSTEMINFOR.DDRRef6:
                    {
                        
                        // Byte 0 follows 35 bytes (163 down to 129), so the default is position
                        // 35, i.e. 105000.
                        val = vt.DDRRef6ToSMBVal.IndexOf(0);
                    }break;
                case (int)SYSTEMINFOR.DDRRef7:
                    {
                        
                        // Byte 0 follows 70 bytes (198 down to 129), so the default is position
                        // 70, i.e. 150000.
                        val = vt.DDRRef7ToSMBVal.IndexOf(0);
                    }break;
                case (int)SYSTEMINFOR.VolOffset1Num:
                case (int)SYSTEMINFOR.VolOffset2Num:
                case (int)SYSTEMINFOR.VolOffset3Num:
                case (int)SYSTEMINFOR.VolOffset4Num:
                case (int)SYSTEMINFOR.VolOffset5Num:
                case (int)SYSTEMINFOR.VolOffset6Num:
                       
                    // Every offset item defaults to position 0, the 0 offset, looked up in the
                    // VolOffset2 list since the six lists are identical.
                    val = vt.VolOffset2.IndexOf(0);
                
                    break;
                
            }
            return val;
        }

        public override bool IsWarningLevel(int pos, int Vtype)
        {
            // True when the value at pos reaches the item's upper limit, or for the base clock
            // when it leaves 97–103; pos must be a valid index, since the list indexers throw
            // otherwise, and unlisted items return false.
            bool Highest = false;
            switch (Vtype)
            {
                /* CPU, Ring相關 */
                case (int)SYSTEMINFOR.BCLKFrequency:
                    {
                        // Both bounds are exclusive, so 97 and 103 themselves are not warnings.
                        if (vt.FSB[pos] > 103f || vt.FSB[pos] < 97f)
                            Highest = true;
                    }
                    break;
                case (int)SYSTEMINFOR.Vol1:
                    {
                        // Each voltage limit matches a VOLTAGE_THRESHOLD Upper member, e.g. Vol1
                        // warns from 230000 (2.3 V) upward.
                        if (vt.Vol1[pos] >= 230000 )
                            Highest = true;
                    }
                    break;
                case (int)SYSTEMINFOR.Vol2:
                    {
                        if (vt.Vol2[pos] >= 130000)
                            Highest = true;
                    }
                    break;
                case (int)SYSTEMINFOR.Vol3:
                    {
                        if (vt.Vol3[pos] >= 120000)
                            Highest = true;
                    }
                    break;
                case (int)SYSTEMINFOR.Vol4:
                    {
                        if (vt.Vol4[pos] >= 130000)
                            Highest = true;
                    }
                    break;
                case (int)SYSTEMINFOR.Vol5:
                    {
                        if (vt.Vol5[pos] >= 180000)
                            Highest = true;
                    }
                    break;
                case (int)SYSTEMINFOR.Vol6:
                    {
                        if (vt.Vol6[pos] >= 180000)
                            Highest = true;
                    }
                    break;
                case (int)SYSTEMINFOR.DDRRef:
                    {
                        if (vt.DDRRef[pos] >= 280000)

                            Highest = true;
                    }
                    break;
                case (int)SYSTEMINFOR.DDRRef2:
                    {
                        if (vt.DDRRef2[pos] >= 280000)
                            Highest = true;
                    }
                    break;
                case (int)SYSTEMINFOR.DDRRef3:
                    {
                        // The two DRAM VREF items warn from 65000, i.e. 0.65 V.
                        if (vt.DDRRef3[pos] >= 65000)
                            Highest = true;
                    }
                    break;
                case (int)SYSTEMINFOR.DDRRef4:
                    {
                        if (vt.DDRRef4[pos] >= 65000)
                            Highest = true;
                    }
                    break;
                case (int)SYSTEMINFOR.DDRRef5:
                    {
                        if (vt.DDRRef5[pos] >= 120000)
                            Highest = true;
                    }
                    break;
                case (int)SYSTEMINFOR.DDRRef6:
                    {
                        if (vt.DDRRef6[pos] >= 130000)
                            Highest = true;
                    }
                    break;
                case (int)SYSTEMINFOR.DDRRef7:
                    {
                        if (vt.DDRRef7[pos] >= 165000)
                            Highest = true;
                    }
                    break;
                case (int)SYSTEMINFOR.VolOffset1Num:
                case (int)SYSTEMINFOR.VolOffset2Num:
                    {
                        // Offsets 1 and 2 warn from 5000 (0.05 V), offset 3 from 10000, offsets
                        // 4–6 from 20000.
                        if (vt.VolOffset2[pos] >= 5000)
                            Highest = true;
                    }
                    break;
                case (int)SYSTEMINFOR.VolOffset3Num:
                    {
                        if (vt.VolOffset3[pos] >= 10000)
                            Highest = true;
                    }
                    break;
                case (int)SYSTEMINFOR.VolOffset4Num:
                case (int)SYSTEMINFOR.VolOffset5Num:
                case (int)SYSTEMINFOR.VolOffset6Num:
                    {
                        if (vt.VolOffset4[pos] >= 20000)
                            Highest = true;
                    }
                    break;
            }
            return Highest;
        }
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            // maxIndex becomes the position of the entry nearest the upper limit and minIndex 0;
            // for the base clock both come from the 97 and 103 entries. Items not listed leave
            // both outputs unchanged.
            string str;
            int maxThreshold, minThreshold, discount;
            switch (Vtype)
            {
                /* CPU, Ring相關 */
                case (int)SYSTEMINFOR.BCLKFrequency:
                    {
                        // Missing 97 falls back to position 0 and missing 103 to the last
                        // position.
                        minIndex = vt.FSB.IndexOf((int)97) > -1 ? vt.FSB.IndexOf((int)97) : 0;
                        maxIndex = vt.FSB.IndexOf((int)103) > -1 ? vt.FSB.IndexOf((int)103) : (vt.FSB.Count - 1);
                        
                    }
                    break;
                case (int)SYSTEMINFOR.Vol1:
                    {
                        // Nearest entry to 230000 in the Vol1 list is 230000 itself, at position
                        // (230000 − 120000) / 100 = 1100; with an empty list First() throws.
                        str = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, (int)p)).First().ToString();
                        maxThreshold = (int)Convert.ToDouble(str);

                        // For voltage items a missing value falls back to position 0, while the
                        // offset items below fall back to the last position.
                        if (vt.Vol1.IndexOf(maxThreshold) > -1)
                            maxIndex = vt.Vol1.IndexOf(maxThreshold);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }break;
                case (int)SYSTEMINFOR.Vol2:
                    {
                        // Example: the nearest entry to 130000 is 130000, at position 501 because
                        // the Auto entry -1 occupies position 0.
                        str = vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, (int)p)).First().ToString();
                        maxThreshold = (int)Convert.ToDouble(str);
                        

                        if (vt.Vol2.IndexOf(maxThreshold) > -1)
                            maxIndex = vt.Vol2.IndexOf(maxThreshold);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }break;
                case (int)SYSTEMINFOR.Vol3:
                    {
                        str = vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, (int)p)).First().ToString();
                        maxThreshold = (int)Convert.ToDouble(str);
                        
                        if (vt.Vol3.IndexOf(maxThreshold) > -1)
                            maxIndex = vt.Vol3.IndexOf(maxThreshold);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }break;
                case (int)SYSTEMINFOR.Vol4:
                    {
                        // Example: 130000 lies in the second run of the Vol4 list, 105000 + 25 ×
                        // 1000, at position 35 + 25 = 60.
                        str = vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, (int)p)).First().ToString();
                        maxThreshold = (int)Convert.ToDouble(str);
                        
                        if (vt.Vol4.IndexOf(maxThreshold) > -1)
                            maxIndex = vt.Vol4.IndexOf(maxThreshold);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }break;
                case (int)SYSTEMINFOR.Vol5:
                    {
                        // Example: 180000 is at position (180000 − 60000) / 1000 = 120 in the Vol5
                        // list.
                        str = vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, (int)p)).First().ToString();
                        maxThreshold = (int)Convert.ToDouble(str);
                        
                        if (vt.Vol5.IndexOf(maxThreshold) > -1)
                            maxIndex = vt.Vol5.IndexOf(maxThreshold);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }break;
                case (int)SYSTEMINFOR.Vol6:
                    {
                        str = vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, (int)p)).First().ToString();
                        maxThreshold = (int)Convert.ToDouble(str);
                        
                        if (vt.Vol6.IndexOf(maxThreshold) > -1)
                            maxIndex = vt.Vol6.IndexOf(maxThreshold);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }break;
                case (int)SYSTEMINFOR.DDRRef:
                    {
                        // Example: 280000 = 250000 + 30 × 1000 lies 30 entries into the second
                        // run, at position 126 + 30 = 156.
                        str = vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, (int)p)).First().ToString();
                        maxThreshold = (int)Convert.ToDouble(str);
                        
                        if (vt.DDRRef.IndexOf(maxThreshold) > -1)
                            maxIndex = vt.DDRRef.IndexOf(maxThreshold);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }break;
                case (int)SYSTEMINFOR.DDRRef2:
                    {
                        str = vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, (int)p)).First().ToString();
                        maxThreshold = (int)Convert.ToDouble(str);
                        
                        if (vt.DDRRef2.IndexOf(maxThreshold) > -1)
                            maxIndex = vt.DDRRef2.IndexOf(maxThreshold);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }break;
                case (int)SYSTEMINFOR.DDRRef3:
                    {
                        // Example: 65000 = 60500 + 9 × 500 lies 9 entries into the second run, at
                        // position 97 + 9 = 106.
                        str = vt.DDRRef3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol3_Upper, (int)p)).First().ToString();
                        maxThreshold = (int)Convert.ToDouble(str);
                        
                        if (vt.DDRRef3.IndexOf(maxThreshold) > -1)
                            maxIndex = vt.DDRRef3.IndexOf(maxThreshold);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }break;
                case (int)SYSTEMINFOR.DDRRef4:
                    {
                        str = vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, (int)p)).First().ToString();
                        maxThreshold = (int)Convert.ToDouble(str);
                        
                        if (vt.DDRRef4.IndexOf(maxThreshold) > -1)
                            maxIndex = vt.DDRRef4.IndexOf(maxThreshold);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }break;
                case (int)SYSTEMINFOR.DDRRef5:
                    {
                        str = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, (int)p)).First().ToString();
                        maxThreshold = (int)Convert.ToDouble(str);
                        
                        if (vt.DDRRef5.IndexOf(maxThreshold) > -1)
                            maxIndex = vt.DDRRef5.IndexOf(maxThreshold);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }break;
                case (int)SYSTEMINFOR.DDRRef6:
                    {
                        str = vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, (int)p)).First().ToString();
                        maxThreshold = (int)Convert.ToDouble(str);
                        
                        if (vt.DDRRef6.IndexOf(maxThreshold) > -1)
                            maxIndex = vt.DDRRef6.IndexOf(maxThreshold);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }break;
                case (int)SYSTEMINFOR.DDRRef7:
                    {
                        // Example: 165000 = 150000 + 15 × 1000, at position 70 + 15 = 85.
                        str = vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, (int)p)).First().ToString();
                        maxThreshold = (int)Convert.ToDouble(str);
                        
                        if (vt.DDRRef7.IndexOf(maxThreshold) > -1)
                            maxIndex = vt.DDRRef7.IndexOf(maxThreshold);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }break;
                case (int)SYSTEMINFOR.VolOffset1Num:
                case (int)SYSTEMINFOR.VolOffset2Num:
                    {
                        // Example: 5000 is at position 50 of the 0–99000 offset list; offsets 1
                        // and 2 share this result.
                        str = vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, (int)p)).First().ToString();
                        discount = (int)Convert.ToDouble(str);

                        if (vt.VolOffset1.IndexOf(discount) > -1)
                            maxIndex = vt.VolOffset1.IndexOf(discount);
                        else
                            maxIndex = vt.VolOffset1.Count -1;
                        minIndex = 0;
                    }break;
                case (int)SYSTEMINFOR.VolOffset3Num:
                    {
                        str = vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, (int)p)).First().ToString();
                        discount = (int)Convert.ToDouble(str);

                        if (vt.VolOffset3.IndexOf(discount) > -1)
                            maxIndex = vt.VolOffset3.IndexOf(discount);
                        else
                            maxIndex = vt.VolOffset3.Count - 1;
                        minIndex = 0;
                    }break;
                case (int)SYSTEMINFOR.VolOffset4Num:
                case (int)SYSTEMINFOR.VolOffset5Num:
                case (int)SYSTEMINFOR.VolOffset6Num:
                    {
                        // Offsets 4–6 share the 20000 limit, at position 200.
                        str = vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, (int)p)).First().ToString();
                        discount = (int)Convert.ToDouble(str);

                        if (vt.VolOffset4.IndexOf(discount) > -1)
                            maxIndex = vt.VolOffset4.IndexOf(discount);
                        else
                            maxIndex = vt.VolOffset4.Count - 1;
                        minIndex = 0;
                    }break;
            }
        }

        private int GetVoltageDiscount(long a, long b)
        {
            // Returns |a − b| by squaring and taking the square root; both arguments are cast to
            // int first, e.g. (120050, 120100) gives 50.
            int math = (int)a - (int)b;
            double pow = Math.Pow(math, 2);
            double sqrt = Math.Sqrt(pow);
            return (int)sqrt;
        }

        #region Sensor Voltage

        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            // Reading divided by 1000, so 1050 gives 1.05 V.
            if (bHWAction)
                m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B) / 1000f;

            return m_GPUSensorVolt;
        }

        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                // With more than seven cores a super I/O reading is tried first and the MSR is
                // used only if that reading is below 0.5 V; with fewer cores, including the
                // uninitialised count 0, the MSR is used directly.
                if (m_CoreNo > 7)
                {
                    int zerocnt = 0;
                    // The increment comes before the test, so at most six reads are made, stopping
                    // early at the first positive one.
                    while (true)
                    {
                        m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A) / 1000f;
                        
                        zerocnt++;
                        if (zerocnt > 5)
                        {
                            break;
                        }
                        if (m_CPUSensorVolt > 0) break;
                        
                    }
                    if (m_CPUSensorVolt < 0.5f)
                    {
                        uint iStatus = 0;
                        uint MSR = 0;
                        iStatus = Class_PELRAVELCommService.readMSR(0x198, ref MSR);
                        // The value returned through MSR is divided by 8192, so 9830 gives about
                        // 1.2 V.
                        m_CPUSensorVolt = (float)MSR / 8192;
                    }
                }
                else
                {
                    uint iStatus = 0;
                    uint MSR = 0;
                    iStatus = Class_PELRAVELCommService.readMSR(0x198, ref MSR);
                    m_CPUSensorVolt = (float)MSR / 8192;
                }
            }
            return m_CPUSensorVolt;
        }
        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                // Same six-read retry as the CPU sensor; the reading in millivolts is doubled, so
                // 1650 gives 3.3 V.
                int zerocnt = 0;
                while (true)
                {
                    m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x83) / 1000f * 2.0f;
                    zerocnt++;
                    if (zerocnt > 5)
                    {
                        break;
                    }
                    if (m_33SensorVolt > 0) break;

                }
            }
            return m_33SensorVolt;

        }
        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int zerocnt = 0;
                while (true)
                {
                    // The reading is scaled by 5, so 1000 gives 5.0 V.
                    m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x81) / 1000f * 5.0f;
                    zerocnt++;
                    if (zerocnt > 5)
                    {
                        break;
                    }
                    if (m_5SensorVolt > 0) break;

                }
            }
            return m_5SensorVolt;

        }
        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int zerocnt = 0;
                while (true)
                {
                    // The reading is scaled by 12, so 1000 gives 12.0 V.
                    m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x84) / 1000f * 12;
                    zerocnt++;
                    if (zerocnt > 5)
                    {
                        break;
                    }
                    if (m_12SensorVolt > 0) break;

                }
            }
            return m_12SensorVolt;

        }

        #endregion
        #region 選項設定

        private void buildVolTable1()
        {
            // Builds 1841 Vol1 entries, 120000 to 304000 in steps of 100 ((i × 184000) / 1840 is i
            // × 100), together with the Vol1 byte list and VCCINToSMBVal.
            for (int i = 0; i <= 1840; i++)
            {
                vt.Vol1ToSMBVal.Add(i);
                vt.Vol1.Add(120000 + Math.Abs((i * 184000) / 1840));
                // The SMBus byte rises by one every ten entries, i.e. every 0.01 V: position 0 is
                // 71, position 600 (1.8 V) is 131 and position 1840 is 255.
                VCCINToSMBVal.Add(71 + i / 10);
            } 
        }

        private void buildVolTable2()
        {
            long iHigh = 1300;
            long iEnd = 210000;
            // The Auto entry -1 goes first in both the value list and the byte list, so a list
            // position is the step number plus one.
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);
            for (int i = 0; i <= iHigh; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                // (i × 130000) / 1300 is i × 100, so the values run from 80000 to 210000 in steps
                // of 100.
                vt.Vol2.Add(80000 + Math.Abs((i * (iEnd -80000)) / iHigh));
            }             
        }
        private void buildVolTable3()
        {
            long iHigh = 1300;
            long iEnd = 210000;
            // Same layout as Vol2: Auto first, then 80000 to 210000 in steps of 100.
            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);
            for (int i = 0; i <= iHigh; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(80000 + Math.Abs((i * (iEnd - 80000)) / iHigh));
            }      
        }
        private void buildVolTable4()
        {
            // First run: bytes 163 down to 129 map to 70000 + (163 − byte) × 1000, i.e. 0.70 V up
            // to 1.04 V.
            int iHigh = 163;
            for (; !(iHigh < 129); iHigh--)
            {
                vt.Vol4ToSMBVal.Add(iHigh);
                vt.Vol4.Add(70000 + Math.Abs((iHigh - 163) * 34000 / (129 - 163)));
            }


            // Second run: bytes 0 to 125 map to 105000 + byte × 1000, i.e. 1.05 V up to 2.30 V, so
            // the whole list ascends with 161 entries.
            iHigh = 0;
            for (; !(iHigh > 125); iHigh++)
            {
                vt.Vol4ToSMBVal.Add(iHigh);
                vt.Vol4.Add(105000 + Math.Abs((iHigh) * 125000 / 125));
            }
        }
        private void buildVolTable5()
        {
            // Builds 221 entries from 60000 to 280000 in steps of 1000; the loop stops on equality
            // with 280000, which the step reaches exactly.
            long iStart = 60000;
            long iEnd = 280000;
            long iVol = 0;

            int count = 0;

            do
            {
                iVol = iStart + (1000 * count);
                vt.Vol5.Add(iVol);
                count++;
            } while (iVol != iEnd);
        }

        private void buildVolTable6()
        {
            // Same 221-entry list as Vol5, for the second DRAM channel pair.
            long iStart = 60000;
            long iEnd = 280000;
            long iVol = 0;

            int count = 0;

            do
            {
                iVol = iStart + (1000 * count);
                vt.Vol6.Add(iVol);
                count++;
            } while (iVol != iEnd);
        }

        private void buildVolOffsetTable1()
        {
            // Each offset list holds 991 entries, 0 to 99000 in steps of 100, with the step number
            // as its byte value.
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

        private void buildTable(int Vol)
        {
            // Fills the option list for one item; the constructor calls this concurrently for
            // every item number 0–60, and numbers without a case do nothing.
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPUFrequency:
                    {
                        // The ratio lists are filled only when still empty, so repeated calls do
                        // not duplicate them.
                        if (vt.GPURatio.Count == 0)
                            this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    }
                    break;
                case (int)SYSTEMINFOR.PLLOverride:
                    {
                        // The position of each entry is the two-bit value that getCMOSFunc and
                        // setCMOSFunc use for PLL override, with "Auto" at 0.
                        vt.PLLOverride.Add("Auto");
                        vt.PLLOverride.Add("Disabled");
                        vt.PLLOverride.Add("Enabled");
                    }
                    break;
                case (int)SYSTEMINFOR.RingRatio:
                    {
                        if (vt.RingRatio.Count == 0)
                            this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    }
                    break;
                case (int)SYSTEMINFOR.Multiplier:
                    {
                        if (vt.Multiplier.Count == 0)
                            this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);                            
                    }
                    break;
                case (int)SYSTEMINFOR.BCLKFrequency:
                    {
                        // The base-clock list is built without an emptiness check.
                        this.CPU.BuildFSBTable(ref vt.FSB);
                    }
                    break;
                // Voltage lists are built only when the item's SystemInfor label is non-empty, so
                // an unlabelled item keeps an empty list.
                case (int)SYSTEMINFOR.Vol1:
                    { if (SystemInfor((int)SYSTEMINFOR.Vol1) != "") buildVolTable1(); }
                    break;
                case (int)SYSTEMINFOR.Vol2:
                    { if (SystemInfor((int)SYSTEMINFOR.Vol2) != "") buildVolTable2(); }
                    break;
                case (int)SYSTEMINFOR.Vol3:
                    { if (SystemInfor((int)SYSTEMINFOR.Vol3) != "") buildVolTable3(); }
                    break;
                case (int)SYSTEMINFOR.Vol4:
                    { if (SystemInfor((int)SYSTEMINFOR.Vol4) != "") buildVolTable4(); }
                    break;
                case (int)SYSTEMINFOR.Vol5:
                    { if (SystemInfor((int)SYSTEMINFOR.Vol5) != "") buildVolTable5(); }
                    break;
                case (int)SYSTEMINFOR.Vol6:
                    { if (SystemInfor((int)SYSTEMINFOR.Vol6) != "") buildVolTable6(); }
                    break;
                case (int)SYSTEMINFOR.DDRRef:
                    { if (SystemInfor((int)SYSTEMINFOR.DDRRef) != "") buildRefVolTable(); }
                    break;
                // DDRRef2 to DDRRef4 are gated on the DDRRef label rather than their own.
                case (int)SYSTEMINFOR.DDRRef2:
                    { if (SystemInfor((int)SYSTEMINFOR.DDRRef) != "") buildRefVolTable2(); }
                    break;
                case (int)SYSTEMINFOR.DDRRef3:
                    { if (SystemInfor((int)SYSTEMINFOR.DDRRef) != "") buildRefVolTable3(); }
                    break;
                case (int)SYSTEMINFOR.DDRRef4:
                    { if (SystemInfor((int)SYSTEMINFOR.DDRRef) != "") buildRefVolTable4(); }
                    break;
                // SystemInfor returns an empty label for DDRRef5, so this builder is not reached
                // through this gate.
                case (int)SYSTEMINFOR.DDRRef5:
                    { if (SystemInfor((int)SYSTEMINFOR.DDRRef5) != "") buildRefVolTable5(); }
                    break;
                case (int)SYSTEMINFOR.DDRRef6:
                    { if (SystemInfor((int)SYSTEMINFOR.DDRRef6) != "") buildRefVolTable6(); }
                    break;
                case (int)SYSTEMINFOR.DDRRef7:
                    { if (SystemInfor((int)SYSTEMINFOR.DDRRef7) != "") buildRefVolTable7(); }
                    break;
                case (int)SYSTEMINFOR.VolOffset1Num:
                    { if (SystemInfor((int)SYSTEMINFOR.VolOffset1Num) != "") buildVolOffsetTable1(); }
                    break;
                case (int)SYSTEMINFOR.VolOffset2Num:
                    { if (SystemInfor((int)SYSTEMINFOR.VolOffset2Num) != "") buildVolOffsetTable2(); }
                    break;
                case (int)SYSTEMINFOR.VolOffset3Num:
                    { if (SystemInfor((int)SYSTEMINFOR.VolOffset3Num) != "") buildVolOffsetTable3(); }
                    break;
                case (int)SYSTEMINFOR.VolOffset4Num:
                    { if (SystemInfor((int)SYSTEMINFOR.VolOffset4Num) != "") buildVolOffsetTable4(); }
                    break;
                case (int)SYSTEMINFOR.VolOffset5Num:
                    { if (SystemInfor((int)SYSTEMINFOR.VolOffset5Num) != "") buildVolOffsetTable5(); }
                    break;
                case (int)SYSTEMINFOR.VolOffset6Num:
                    { if (SystemInfor((int)SYSTEMINFOR.VolOffset6Num) != "") buildVolOffsetTable6(); }
                    break;
                // Index 0 is "Auto" and 1 "Disable".
                case (int)SYSTEMINFOR.PhaseLevel1:
                    {
                        csPhase1.Add("Auto");
                        csPhase1.Add("Disable");
                    }
                    break;
                // Only the PhaseLevel2 item fills csPhase2To6; levels 3–6 read the same list in
                // getVolCount and getPhase.
                case (int)SYSTEMINFOR.PhaseLevel2:
                    {
                        csPhase2To6.Add("Auto");
                        csPhase2To6.Add("Disable");
                    }
                    break;
                case (int)SYSTEMINFOR.FanThreshold:
                    {
                        string item;
                        // Fifty entries from "100 rpm" to "5000 rpm" in steps of 100.
                        for (int i = 1; i <= 50; i++)
                        {
                            item = (i * 100) + " rpm";
                            csFanThreshold.Add(item);
                        }
                    }
                    break;
                // Positions 0–3 match setFanControl's pos values, 100 % down to 25 %; each of the
                // two cases appends all four strings.
                case (int)SYSTEMINFOR.FanControl:
                case (int)SYSTEMINFOR.FanControl2:
                    {
                        csFanCtl.Add("100");
                        csFanCtl.Add("75");
                        csFanCtl.Add("50");
                        csFanCtl.Add("25");
                    }
                    break;
            }
        }
        private void buildRefVolTable()
        {
            // First run: bytes 254 down to 129 map to 124000 + (254 − byte) × 1000, i.e. 1.24 V up
            // to 2.49 V.
            int x = 254;
            for (; !(x < 129); x--)
            {
                vt.DDRRefToSMBVal.Add(x);
                vt.DDRRef.Add(124000 + Math.Abs((x - 254) * 125000 / (129 - 254)));
            }
            // Second run: bytes 0 to 127 map to 250000 + byte × 1000, i.e. 2.50 V up to 3.77 V,
            // for 254 ascending entries in total.
            x = 0;
            for (; !(x > 127); x++)
            {
                vt.DDRRefToSMBVal.Add(x);
                vt.DDRRef.Add(250000 + Math.Abs((x) * 127000 / 127));
            }
        }

        /// <summary>
        /// Identical table for the second VPP channel pair.
        /// </summary>
        private void buildRefVolTable2()
        {
            int x = 254;
            for (; !(x < 129); x--)
            {
                vt.DDRRef2ToSMBVal.Add(x);
                vt.DDRRef2.Add(124000 + Math.Abs((x - 254) * 125000 / (129 - 254)));
            }
            x = 0;
            for (; !(x > 127); x++)
            {
                vt.DDRRef2ToSMBVal.Add(x);
                vt.DDRRef2.Add(250000 + Math.Abs((x) * 127000 / 127));
            }
        }

        private void buildRefVolTable3()
        {
            // First run: bytes 96 down to 0 map to 12000 + (96 − byte) × 500, i.e. 0.12 V up to
            // 0.60 V in 97 entries.
            long iStart = 500;
            int x = 96;
            for (; !(x < 0); x--)
            {
                // The (byte) cast leaves values 0–254 unchanged.
                vt.DDRRef3ToSMBVal.Add((int)((byte)x));
                vt.DDRRef3.Add(12000 + ((96 - x) * iStart));
            }
            // Second run: bytes 129 to 254 map to 60500 + (byte − 129) × 500, i.e. 0.605 V up to
            // 1.23 V; bytes 97–128 do not appear.
            x = 129;
            for (; !(x > 254); x++)
            {
                vt.DDRRef3ToSMBVal.Add((int)((byte)x));
                vt.DDRRef3.Add(60500 + ((x - 129) * iStart));
            }

        }

        /// <summary>
        /// Identical table for the second VREF channel pair.
        /// </summary>
        private void buildRefVolTable4()
        {
            long iStart = 500;
            int x = 96;
            for (; !(x < 0); x--)
            {
                vt.DDRRef4ToSMBVal.Add((int)((byte)x));
                vt.DDRRef4.Add(12000 + ((96 - x) * iStart));
            }
            x = 129;
            for (; !(x > 254); x++)
            {
                vt.DDRRef4ToSMBVal.Add((int)((byte)x));
                vt.DDRRef4.Add(60500 + ((x - 129) * iStart));
            }
        }

        private void buildRefVolTable5()
        {
            

            // Same layout as Vol2: Auto -1 first, then 80000 to 210000 in steps of 100.
            long iHigh = 1300;
            long iEnd = 210000;
            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);
            for (int i = 0; i <= iHigh; i++)
            {
                vt.DDRRef5ToSMBVal.Add(i);
                vt.DDRRef5.Add(80000 + Math.Abs((i * (iEnd - 80000)) / iHigh));
            }
        }

        private void buildRefVolTable6()
        {
            // First run: bytes 163 down to 129 give 70000 to 104000, as in the Vol4 table.
            int iHigh = 163;
            for (; !(iHigh < 129); iHigh--)
            {
                vt.DDRRef6ToSMBVal.Add(iHigh);
                vt.DDRRef6.Add(70000 + Math.Abs((iHigh - 163) * 34000 / (129 - 163)));
            }


            // Second run: bytes 0 to 127 give 105000 to 232000, two entries longer than Vol4's
            // 0–125.
            iHigh = 0;
            for (; !(iHigh > 127); iHigh++)
            {
                vt.DDRRef6ToSMBVal.Add(iHigh);
                vt.DDRRef6.Add(105000 + Math.Abs((iHigh) * 127000 / 127));
            }
        }

        private void buildRefVolTable7()
        {
            // First run: bytes 198 down to 129 map to 80000 + (198 − byte) × 1000, i.e. 0.80 V up
            // to 1.49 V.
            int iHigh = 198;
            for (; !(iHigh < 129); iHigh--)
            {
                vt.DDRRef7ToSMBVal.Add(iHigh);
                vt.DDRRef7.Add(80000 + Math.Abs((iHigh - 198) * 69000 / (129 - 198)));
            }


            // Second run: bytes 0 to 80 give 150000 to 230000.
            iHigh = 0;
            for (; !(iHigh > 80); iHigh++)
            {
                vt.DDRRef7ToSMBVal.Add(iHigh);
                vt.DDRRef7.Add(150000 + Math.Abs((iHigh) * 80000 / 80));
            }
        }

        public override int getIndexFromMBTable(int Type, byte result)
        {
            return 0;
        }

        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            // Waits in 50 ms steps until no fan-control write is in progress, so it never reads a
            // half-written setting.
            while (bsetFanControl)
            {
                System.Threading.Thread.CurrentThread.Join(50);
            }
            int temp = 0;
            switch (Fan)
            {
                // Maps each fan item to a fan-control code: 0x3, 0x1, 0x11, 0x13, 0x15, with
                // FanControl6 reusing 0x1; other items return 0.
                case (int)SYSTEMINFOR.FanControl:
                    temp = Class_PELRAVELSuperIOService.hw_getnFanControl(0x3, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.FanControl2:
                    temp = Class_PELRAVELSuperIOService.hw_getnFanControl(0x1, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.FanControl3:
                    temp = Class_PELRAVELSuperIOService.hw_getnFanControl(0x11, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.FanControl4:
                    temp = Class_PELRAVELSuperIOService.hw_getnFanControl(0x13, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.FanControl5:
                    temp = Class_PELRAVELSuperIOService.hw_getnFanControl(0x15, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.FanControl6:
                    temp = Class_PELRAVELSuperIOService.hw_getnFanControl(0x1, ref CPUFanSpeed);
                    break;
            }
            return temp;
        }

        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            // Reads the stored defaults at positions 46, 45, 47, 48 and 49; FanControl6 shares
            // position 45 with FanControl2.
            int temp = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.FanControl:
                    temp = DefaultValue[46];
                    break;
                case (int)SYSTEMINFOR.FanControl2:
                    temp = DefaultValue[45];
                    break;
                case (int)SYSTEMINFOR.FanControl3:
                    temp = DefaultValue[47];
                    break;
                case (int)SYSTEMINFOR.FanControl4:
                    temp = DefaultValue[48];
                    break;
                case (int)SYSTEMINFOR.FanControl5:
                    temp = DefaultValue[49];
                    break;
                case (int)SYSTEMINFOR.FanControl6:
                    temp = DefaultValue[45];
                    break;
            }
            return temp;
        }

        public override void setFanControl(int Fan, int pos)
        {
            // Set for the whole write so that readers wait or keep cached values until the last
            // register is written.
            bsetFanControl = true;
            int percent = 0;
            int CPUFanSpeed = 0;
            // pos 0–3 give 100 %, 75 %, 50 % and 25 % with duty bytes 0xFF, 0xBF, 0x7F and 0x3F
            // (255, 191, 127, 63, i.e. the percentage of 255 rounded down); any other pos falls
            // back to 50 %.
            switch (pos)
            {
                case 0:
                    percent = 100;
                    CPUFanSpeed = 0xFF;
                    break;
                case 1:
                    percent = 75;
                    CPUFanSpeed = 0xBF;
                    break;
                case 2:
                    percent = 50;
                    CPUFanSpeed = 0x7F;
                    break;
                case 3:
                    percent = 25;
                    CPUFanSpeed = 0x3F;
                    break;
                default:
                    percent = 50;
                    CPUFanSpeed = 0x7F;
                    break;
            }
            // Fan items map to super I/O banks 2, 1, 3, 8, 9, and FanControl6 to bank 1 again.
            switch (Fan)
            {
                case (int)SYSTEMINFOR.FanControl:
                    // Register 0x2, then 0x35, 0x36 and the duty byte in 0x37 are written in this
                    // order, then a flat curve with both speeds at the chosen percent and every
                    // temperature point at 32.
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x37, CPUFanSpeed);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, percent, percent, 32, 32, 32, 0x79);
                    break;
                case (int)SYSTEMINFOR.FanControl2:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x37, CPUFanSpeed);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, percent, percent, 32, 32, 32, 0x79);
                    break;
                case (int)SYSTEMINFOR.FanControl3:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x37, CPUFanSpeed);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, percent, percent, 32, 32, 32, 0x77);
                    break;
                case (int)SYSTEMINFOR.FanControl4:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x37, CPUFanSpeed);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(8, percent, percent, 32, 32, 32, 0x77);
                    break;
                case (int)SYSTEMINFOR.FanControl5:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x37, CPUFanSpeed);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(9, percent, percent, 32, 32, 32, 0x77);
                    break;
                case (int)SYSTEMINFOR.FanControl6:
                    // FanControl6 writes 0x40 rather than 0x42 to register 0x2 of bank 1;
                    // GetFanMode reads that register's upper nibble for this fan.
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x37, CPUFanSpeed);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, percent, percent, 32, 32, 32, 0x77);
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
            string str = "";
            // No range check: pos 4 gives "0 %" and -1 gives "125 %".
            int iVal = 100 - (pos * 25);
            str = string.Format("{0}", iVal);
            str += " %";
            return str;
        }

        public override void getFanTempControl2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, 
            ref int MaxSpeed, ref int LowTemp, ref int sLowTemp, ref int sHighTemp, ref int HighTemp, bool HW2 = false) {

            // Waits in 50 ms steps until no fan-control write is in progress.
            while (bsetFanControl)
            {
                System.Threading.Thread.CurrentThread.Join(50);
            }

            byte result = 0;
           
            // Only FanControl to FanControl5 are handled; for other items every output keeps its
            // incoming value.
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.FanControl:
                    // Speed registers 0x27–0x2A are scaled from 0–255 to a rounded percentage: 128
                    // gives (501.96 + 5) / 10 = 50, 255 gives 100.
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x27);
                    MinSpeed = (int)(((float)result / 255.0f * 1000.0f + 5.0f) / 10);

                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x28);
                    sMinSpeed = (int)(((float)result / 255.0f * 1000.0f + 5.0f) / 10);

                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x29);
                    sMaxSpeed = (int)(((float)result / 255.0f * 1000.0f + 5.0f) / 10);

                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x2A);
                    MaxSpeed = (int)(((float)result / 255.0f * 1000.0f + 5.0f) / 10);

                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x21);
                    // Temperature registers 0x21–0x24 are returned as raw byte values.
                    LowTemp = (int)result;

                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x22);
                    sLowTemp = (int)result;

                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x23);
                    sHighTemp = (int)result;

                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x24);
                    HighTemp = (int)result;

                    break;
                case (int)SYSTEMINFOR.FanControl2:
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x27);
                    MinSpeed = (int)(((float)result / 255.0f * 1000.0f + 5.0f) / 10);

                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x28);
                    sMinSpeed = (int)(((float)result / 255.0f * 1000.0f + 5.0f) / 10);

                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x29);
                    sMaxSpeed = (int)(((float)result / 255.0f * 1000.0f + 5.0f) / 10);

                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x2A);
                    MaxSpeed = (int)(((float)result / 255.0f * 1000.0f + 5.0f) / 10);

                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x21);
                    LowTemp = (int)result;

                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x22);
                    sLowTemp = (int)result;

                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x23);
                    sHighTemp = (int)result;

                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    HighTemp = (int)result;

                    break;
                case (int)SYSTEMINFOR.FanControl3:
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x27);
                    MinSpeed = (int)(((float)result / 255.0f * 1000.0f + 5.0f) / 10);

                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x28);
                    sMinSpeed = (int)(((float)result / 255.0f * 1000.0f + 5.0f) / 10);

                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x29);
                    sMaxSpeed = (int)(((float)result / 255.0f * 1000.0f + 5.0f) / 10);

                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x2A);
                    MaxSpeed = (int)(((float)result / 255.0f * 1000.0f + 5.0f) / 10);

                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x21);
                    LowTemp = (int)result;

                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x22);
                    sLowTemp = (int)result;

                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x23);
                    sHighTemp = (int)result;

                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x24);
                    HighTemp = (int)result;

                    break;
                case (int)SYSTEMINFOR.FanControl4:
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x27);
                    MinSpeed = (int)(((float)result / 255.0f * 1000.0f + 5.0f) / 10);

                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x28);
                    sMinSpeed = (int)(((float)result / 255.0f * 1000.0f + 5.0f) / 10);

                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x29);
                    sMaxSpeed = (int)(((float)result / 255.0f * 1000.0f + 5.0f) / 10);

                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x2A);
                    MaxSpeed = (int)(((float)result / 255.0f * 1000.0f + 5.0f) / 10);

                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x21);
                    LowTemp = (int)result;

                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x22);
                    sLowTemp = (int)result;

                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x23);
                    sHighTemp = (int)result;

                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x24);
                    HighTemp = (int)result;

                    break;
                case (int)SYSTEMINFOR.FanControl5:
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x27);
                    MinSpeed = (int)(((float)result / 255.0f * 1000.0f + 5.0f) / 10);

                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x28);
                    sMinSpeed = (int)(((float)result / 255.0f * 1000.0f + 5.0f) / 10);

                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x29);
                    sMaxSpeed = (int)(((float)result / 255.0f * 1000.0f + 5.0f) / 10);

                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x2A);
                    MaxSpeed = (int)(((float)result / 255.0f * 1000.0f + 5.0f) / 10);

                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x21);
                    LowTemp = (int)result;

                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x22);
                    sLowTemp = (int)result;

                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x23);
                    sHighTemp = (int)result;

                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x24);
                    HighTemp = (int)result;

                    break;
            }


        }
      
        public override void getAutoFan2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed,
            ref int MaxSpeed) {
           
            // Uses the same fan-to-bank mapping as setFanControl; FanControl6 and unknown items
            // leave the outputs unchanged.
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.FanControl:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(2, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.FanControl2:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.FanControl3:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(3, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.FanControl4:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(8, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.FanControl5:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(9, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
            }

        
        }

        public override void getDefaultFanTempControl2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed,
            ref int MaxSpeed, ref int LowTemp, ref int sLowTemp, ref int sHighTemp, ref int HighTemp, bool HW2 = false) {

            // The defaults lie in nine-entry blocks: FanControl2 at 1–8, FanControl at 10–17,
            // FanControl3 at 19–26, FanControl4 at 28–35 and FanControl5 at 37–44, each with four
            // speeds followed by four temperatures.
            byte result = 0;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.FanControl:
                    // Speeds use the same 0–255 to percent rounding as getFanTempControl2, so 191
                    // gives 75.
                    result = (byte)DefaultValue[10];
                    MinSpeed = (int)(((float)result / (float)255.0F * (float)1000.0F + 5.0F) / (float)10.0F);
                    result = (byte)DefaultValue[11];
                    sMinSpeed = (int)(((float)result / (float)255.0F * (float)1000.0F + 5.0F) / (float)10.0F);
                    result = (byte)DefaultValue[12];
                    sMaxSpeed = (int)(((float)result / (float)255.0F * (float)1000.0F + 5.0F) / (float)10.0F);
                    result = (byte)DefaultValue[13];
                    MaxSpeed = (int)(((float)result / (float)255.0F * (float)1000.0F + 5.0F) / (float)10.0F);
                    result = (byte)DefaultValue[14];
                    LowTemp = (int)result;
                    result = (byte)DefaultValue[15];
                    sLowTemp = (int)result;
                    result = (byte)DefaultValue[16];
                    sHighTemp = (int)result;
                    result = (byte)DefaultValue[17];
                    HighTemp = (int)result;
                    break;
                case (int)SYSTEMINFOR.FanControl2:
                    result = (byte)DefaultValue[1];
                    MinSpeed = (int)(((float)result / (float)255.0F * (float)1000.0F + 5.0F) / (float)10.0F);
                    result = (byte)DefaultValue[2];
                    sMinSpeed = (int)(((float)result / (float)255.0F * (float)1000.0F + 5.0F) / (float)10.0F);
                    result = (byte)DefaultValue[3];
                    sMaxSpeed = (int)(((float)result / (float)255.0F * (float)1000.0F + 5.0F) / (float)10.0F);
                    result = (byte)DefaultValue[4];
                    MaxSpeed = (int)(((float)result / (float)255.0F * (float)1000.0F + 5.0F) / (float)10.0F);
                    result = (byte)DefaultValue[5];
                    LowTemp = (int)result;
                    result = (byte)DefaultValue[6];
                    sLowTemp = (int)result;
                    result = (byte)DefaultValue[7];
                    sHighTemp = (int)result;
                    result = (byte)DefaultValue[8];
                    HighTemp = (int)result;
                    break;
                case (int)SYSTEMINFOR.FanControl3:
                    result = (byte)DefaultValue[19];
                    MinSpeed = (int)(((float)result / (float)255.0F * (float)1000.0F + 5.0F) / (float)10.0F);
                    result = (byte)DefaultValue[20];
                    sMinSpeed = (int)(((float)result / (float)255.0F * (float)1000.0F + 5.0F) / (float)10.0F);
                    result = (byte)DefaultValue[21];
                    sMaxSpeed = (int)(((float)result / (float)255.0F * (float)1000.0F + 5.0F) / (float)10.0F);
                    result = (byte)DefaultValue[22];
                    MaxSpeed = (int)(((float)result / (float)255.0F * (float)1000.0F + 5.0F) / (float)10.0F);
                    result = (byte)DefaultValue[23];
                    LowTemp = (int)result;
                    result = (byte)DefaultValue[24];
                    sLowTemp = (int)result;
                    result = (byte)DefaultValue[25];
                    sHighTemp = (int)result;
                    result = (byte)DefaultValue[26];
                    HighTemp = (int)result;
                    break;
                case (int)SYSTEMINFOR.FanControl4:
                    result = (byte)DefaultValue[28];
                    MinSpeed = (int)(((float)result / (float)255.0F * (float)1000.0F + 5.0F) / (float)10.0F);
                    result = (byte)DefaultValue[29];
                    sMinSpeed = (int)(((float)result / (float)255.0F * (float)1000.0F + 5.0F) / (float)10.0F);
                    result = (byte)DefaultValue[30];
                    sMaxSpeed = (int)(((float)result / (float)255.0F * (float)1000.0F + 5.0F) / (float)10.0F);
                    result = (byte)DefaultValue[31];
                    MaxSpeed = (int)(((float)result / (float)255.0F * (float)1000.0F + 5.0F) / (float)10.0F);
                    result = (byte)DefaultValue[32];
                    LowTemp = (int)result;
                    result = (byte)DefaultValue[33];
                    sLowTemp = (int)result;
                    result = (byte)DefaultValue[34];
                    sHighTemp = (int)result;
                    result = (byte)DefaultValue[35];
                    HighTemp = (int)result;
                    break;
                case (int)SYSTEMINFOR.FanControl5:
                    result = (byte)DefaultValue[37];
                    MinSpeed = (int)(((float)result / (float)255.0F * (float)1000.0F + 5.0F) / (float)10.0F);
                    result = (byte)DefaultValue[38];
                    sMinSpeed = (int)(((float)result / (float)255.0F * (float)1000.0F + 5.0F) / (float)10.0F);
                    result = (byte)DefaultValue[39];
                    sMaxSpeed = (int)(((float)result / (float)255.0F * (float)1000.0F + 5.0F) / (float)10.0F);
                    result = (byte)DefaultValue[40];
                    MaxSpeed = (int)(((float)result / (float)255.0F * (float)1000.0F + 5.0F) / (float)10.0F);
                    result = (byte)DefaultValue[41];
                    LowTemp = (int)result;
                    result = (byte)DefaultValue[42];
                    sLowTemp = (int)result;
                    result = (byte)DefaultValue[43];
                    sHighTemp = (int)result;
                    result = (byte)DefaultValue[44];
                    HighTemp = (int)result;
                    break;
            }

        }


        public override void setFanTempControl2(int FanControl, int MinSpeed, int sMinSpeed, int sMaxSpeed, 
            int MaxSpeed, int LowTemp, int sLowTemp, int sHighTemp, int HighTemp, bool HW2 = false) {

            // The flag keeps readers off the registers for the whole sequence, including the 150
            // ms pause.
            bsetFanControl = true;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.FanControl:
                    // Order per bank: register 0x2 to 0x42, the full curve, 0x35 to 0x65, a 150 ms
                    // pause, then 0x36 to 0; FanControl6 and unknown items write nothing.
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, MinSpeed, sMinSpeed, sMaxSpeed,
                MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, (byte)0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x36, 0x00);
                    break;
                case (int)SYSTEMINFOR.FanControl2:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, MinSpeed, sMinSpeed, sMaxSpeed,
                MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, (byte)0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 0x00);
                    break;
                case (int)SYSTEMINFOR.FanControl3:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, MinSpeed, sMinSpeed, sMaxSpeed, 
                        MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, (byte)0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 0x00);
                    break;
                case (int)SYSTEMINFOR.FanControl4:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(8, MinSpeed, sMinSpeed, sMaxSpeed,
                MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, (byte)0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x36, 0x00);
                    break;
                case (int)SYSTEMINFOR.FanControl5:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(9, MinSpeed, sMinSpeed, sMaxSpeed,
                MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, (byte)0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x36, 0x00);
                    break;
            }

            bsetFanControl = false;
        }

        public override void setAutoFan()
        {
            // Both auto-fan calls only forward to the super I/O service.
            Class_PELRAVELSuperIOService.hw_setnAutoFan();
        }

        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd();
        }

        public override bool GetFanMode(int Fan)
        {
            // Returns false when the four speed registers 0x27–0x2A are all equal, i.e. the curve
            // is flat, and true otherwise; mintemp, sclow2, schigh2 and maxtemp hold those four
            // speed bytes, and unknown fan items return true.
            int regbyte = 0;
            int res1 = 0;
            int mintemp = 0;
            int sclow2 = 0;
            int schigh2 = 0;
            int maxtemp = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.FanControl:
                    mintemp = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x27);
                    sclow2 = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x28);
                    schigh2 = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x29);
                    maxtemp = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x2A);
                    if (mintemp == sclow2 && sclow2 == schigh2 && schigh2 == maxtemp) return false;
                    break;
                case (int)SYSTEMINFOR.FanControl2:
                    mintemp = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x27);
                    sclow2 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x28);
                    schigh2 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x29);
                    maxtemp = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x2A);
                    if (mintemp == sclow2 && sclow2 == schigh2 && schigh2 == maxtemp) return false;
                    break;
                case (int)SYSTEMINFOR.FanControl3:
                    mintemp = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x27);
                    sclow2 = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x28);
                    schigh2 = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x29);
                    maxtemp = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x2A);
                    if (mintemp == sclow2 && sclow2 == schigh2 && schigh2 == maxtemp) return false;
                    break;
                case (int)SYSTEMINFOR.FanControl4:
                    mintemp = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x27);
                    sclow2 = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x28);
                    schigh2 = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x29);
                    maxtemp = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x2A);
                    if (mintemp == sclow2 && sclow2 == schigh2 && schigh2 == maxtemp) return false;
                    break;
                case (int)SYSTEMINFOR.FanControl5:
                    mintemp = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x27);
                    sclow2 = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x28);
                    schigh2 = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x29);
                    maxtemp = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x2A);
                    if (mintemp == sclow2 && sclow2 == schigh2 && schigh2 == maxtemp) return false;
                    break;
                case (int)SYSTEMINFOR.FanControl6:
                    // FanControl6 is off when register 0x2 of bank 1 has a zero upper nibble or
                    // register 0x24 is below 40.
                    regbyte = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x2);
                    res1 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    if ((regbyte & 0xF0) == 0 || res1 < 40) return false;
                    break;
            }

            return true;
        }

        public override bool GetDefaultFanMode(int Fan)
        {
            // Same test as GetFanMode on the stored defaults; DefaultValue[0] and [8] stand in for
            // bank 1 registers 0x2 and 0x24.
            int regbyte = 0;
            int res1 = 0;
            int mintemp = 0;
            int sclow2 = 0;
            int schigh2 = 0;
            int maxtemp = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.FanControl:
                    mintemp = DefaultValue[10];
                    sclow2 = DefaultValue[11];
                    schigh2 = DefaultValue[12];
                    maxtemp = DefaultValue[13];
                    if (mintemp == sclow2 && sclow2 == schigh2 && schigh2 == maxtemp) return false;
                    break;
                case (int)SYSTEMINFOR.FanControl2:
                    mintemp = DefaultValue[1];
                    sclow2 = DefaultValue[2];
                    schigh2 = DefaultValue[3];
                    maxtemp = DefaultValue[4];
                    if (mintemp == sclow2 && sclow2 == schigh2 && schigh2 == maxtemp) return false;
                    break;
                case (int)SYSTEMINFOR.FanControl3:
                    mintemp = DefaultValue[19];
                    sclow2 = DefaultValue[20];
                    schigh2 = DefaultValue[21];
                    maxtemp = DefaultValue[22];
                    if (mintemp == sclow2 && sclow2 == schigh2 && schigh2 == maxtemp) return false;
                    break;
                case (int)SYSTEMINFOR.FanControl4:
                    mintemp = DefaultValue[28];
                    sclow2 = DefaultValue[29];
                    schigh2 = DefaultValue[30];
                    maxtemp = DefaultValue[31];
                    if (mintemp == sclow2 && sclow2 == schigh2 && schigh2 == maxtemp) return false;
                    break;
                case (int)SYSTEMINFOR.FanControl5:
                    mintemp = DefaultValue[37];
                    sclow2 = DefaultValue[38];
                    schigh2 = DefaultValue[39];
                    maxtemp = DefaultValue[40];
                    if (mintemp == sclow2 && sclow2 == schigh2 && schigh2 == maxtemp) return false;
                    break;
                case (int)SYSTEMINFOR.FanControl6:
                    regbyte = DefaultValue[0];
                    res1 = DefaultValue[8];
                    if ((regbyte & 0xF0) == 0 || res1 < 40) return false;
                    break;
            }

            return true;
        }

        public override double getPowerCardValue(int pw)
        {
            bool fr = false;
            return 0;
        }

        public override string getPowerCardVoltValue(int pw)
        {
            string str = "";
            // Scaled by 8 and printed with four decimals; with getPowerCardValue returning 0 here,
            // the text is "0.0000".
            double dVal = getPowerCardValue(pw);
            str = (dVal * 8).ToString("#0.0000");
            return str;
        }


        public override string getPowerCardAmpValue()
        {
            double a = 0.0;
            double b = 0.0;
            double c = 0.0;
            // Each channel reading is scaled by 8 and converted with its own line formula; d's
            // starting value is overwritten by the sum.
            double d = 0.000125;

            a = getPowerCardValue((int)POWERCARD.V1) * 8.0;
            b = getPowerCardValue((int)POWERCARD.V2) * 8.0;
            c = getPowerCardValue((int)POWERCARD.V3) * 8.0;

            // With all readings 0, a = 1, b = 0 and c = 1 − 80.832 / 88.9467 ≈ 0.091, so the text
            // is "01.09 A".
            a = a / 54.214 + 1.0;
            b = b / 52.56959;
            c = (c - 80.832) / 88.9467 + 1.0;

            d = a + b + c;
            string str = string.Format("{0:00.00} A", d);
            return str;
        }

        public override string getPowerCardWattValue()
        {
            double a = 0.0;
            double b = 0.0;
            double c = 0.0;
            double d = 0.000125;

            a = getPowerCardValue((int)POWERCARD.V1) * 8.0;
            b = getPowerCardValue((int)POWERCARD.V2) * 8.0;
            c = getPowerCardValue((int)POWERCARD.V3) * 8.0;

            // The same three currents are weighted by 3.3, 5 and 12; with zero readings this gives
            // 3.3 + 0 + 1.09 ≈ "04.39 W".
            a = (a / 54.214 + 1.0) * 3.3;
            b = (b / 52.56959) * 5.0;
            c = ((c - 80.832) / 88.9467 + 1.0) * 12.0;

            d = a + b + c;
            string str = string.Format("{0:00.00} W", d);
            return str;
        }

        public override string getPowerCardWattValue(int pw)
        {
            double d = 0.0;

            d = (double)getPowerCardValue(pw);

            // Readings of 0 or below, and channels other than 32–34, skip the conversion; the zero
            // reading prints as "00.00 W" and an unknown channel prints the raw reading.
            if (d > 0.0)
            {
                switch (pw)
                {
                    case 32:
                        d = (d * 8.0 / 54.214 + 1.0) * 3.3;
                        break;
                    case 33:
                        d = (d * 8.0 / 52.56959) * 5.0;
                        break;
                    case 34:
                        d = ((d * 8.0 - 80.832) / 88.9467 + 1.0) * 12.0;
                        break;
                }
            }
            else
            {
                d = 0.0;
            }

            string str = string.Format("{0:00.00} W", d);
            return str;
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
            // Applies the phase settings for the stored mode: mode 0 sets level 1 from the
            // PhaseModeNo value and levels 2–6 to 1, modes 1 and 2 set all levels to 0.
            // SystemInfor gives every PhaseLevel item an empty label, so with its labels the phase
            // calls are skipped.
            switch (GPMode)
            {
                case 0:
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLevel1) != "")
                        setPhase((int)SYSTEMINFOR.PhaseLevel1, (int)Convert.ToDouble(SystemInfor((int)SYSTEMINFOR.PhaseModeNo, 8)));
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLevel2) != "")
                        setPhase((int)SYSTEMINFOR.PhaseLevel2, (int)1);
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLevel3) != "")
                        setPhase((int)SYSTEMINFOR.PhaseLevel3, (int)1);
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLevel4) != "")
                        setPhase((int)SYSTEMINFOR.PhaseLevel4, (int)1);
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLevel5) != "")
                        setPhase((int)SYSTEMINFOR.PhaseLevel5, (int)1);
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLevel6) != "")
                        setPhase((int)SYSTEMINFOR.PhaseLevel6, (int)1);
                    // Applies the stored vtt position to the vttVol item when both are set; mode 2
                    // uses one position lower.
                    if (vttVol >= 0 && vtt >= 0) setVol(vttVol, vtt);
                    break;

                case 1:
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLevel1) != "")
                        setPhase((int)SYSTEMINFOR.PhaseLevel1, (int)0);
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLevel2) != "")
                        setPhase((int)SYSTEMINFOR.PhaseLevel2, (int)0);
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLevel3) != "")
                        setPhase((int)SYSTEMINFOR.PhaseLevel3, (int)0);
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLevel4) != "")
                        setPhase((int)SYSTEMINFOR.PhaseLevel4, (int)0);
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLevel5) != "")
                        setPhase((int)SYSTEMINFOR.PhaseLevel5, (int)0);
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLevel6) != "")
                        setPhase((int)SYSTEMINFOR.PhaseLevel6, (int)0);
                    if (vttVol >= 0 && vtt >= 0) setVol(vttVol, vtt);
                    break;

                case 2:
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLevel1) != "")
                        setPhase((int)SYSTEMINFOR.PhaseLevel1, (int)0);
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLevel2) != "")
                        setPhase((int)SYSTEMINFOR.PhaseLevel2, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLevel3) != "")
                        setPhase((int)SYSTEMINFOR.PhaseLevel3, (int)0);
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLevel4) != "")
                        setPhase((int)SYSTEMINFOR.PhaseLevel4, (int)0);
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLevel5) != "")
                        setPhase((int)SYSTEMINFOR.PhaseLevel5, (int)0);
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLevel6) != "")
                        setPhase((int)SYSTEMINFOR.PhaseLevel6, (int)0);
                    if (vttVol >= 0 && vtt >= 1) setVol(vttVol, vtt - 1);
                    break;
            }
        }
        public override double getPowerSaving(bool bHWAction = false)
        {
            int i = (int)getIout(bHWAction);
            if (i > 100)
                i = 90;
            double e = getEfficiency(bHWAction);
            System.Random rr = new Random();
            int ii = rr.Next(1, 10);
            if (e < 0)
                e = 2 / ii;

            return e;
        }

        public override string getPowerSavingValue()
        {
            string str = "";
            // Formats with one decimal, e.g. 87.25 becomes "87.3 %".
            str = string.Format("{0:00.0} %", getPowerSaving());
            return str;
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
            // With bHWAction the stored state is reset to 0 and true is returned; without it the
            // result is false.
            bool val = false;
            if (bHWAction)
            {
                m_OCGenie = 0;
                val = (m_OCGenie == 1 ? false : true);
            }

            return val;
        }

        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            // Returns the negation of the stored flag; SystemInfor gives every PhaseLed an empty
            // label, so with its labels the refresh is skipped and the initial false reports as
            // true.
            bool val = false;
            switch (LED)
            {
                case (int)SYSTEMINFOR.PhaseLed1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PhaseLed1) != "")
                    {
                        m_Led1 = true;
                    }


                    val = !m_Led1;
                    break;

                case (int)SYSTEMINFOR.PhaseLed2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PhaseLed2) != "")
                    {
                        // PhaseLed2 enables GPIO pin 1 of group 5 and reads its output level back
                        // into the flag.
                        Class_PELRAVELSuperIOService.hw_enableGPIO(5, 1);
                        m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(5, 1));
                    }
                    val = !m_Led2;

                    break;

                case (int)SYSTEMINFOR.PhaseLed3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PhaseLed3) != "")
                    {
                        m_Led3 = true;
                    }


                    val = !m_Led3;
                    break;

                case (int)SYSTEMINFOR.PhaseLed4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PhaseLed4) != "")
                    {
                        m_Led4 = true;
                    }


                    val = !m_Led4;
                    break;

                case (int)SYSTEMINFOR.PhaseLed5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PhaseLed5) != "")
                    {
                        m_Led5 = true;
                    }
                    val = !m_Led5;

                    break;

                case (int)SYSTEMINFOR.PhaseLed6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PhaseLed6) != "")
                    {
                        m_Led6 = true;
                    }
                    val = !m_Led6;

                    break;

                case (int)SYSTEMINFOR.PhaseLed7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PhaseLed7) != "")
                    {
                        m_Led7 = true;
                    }
                    val = !m_Led7;

                    break;
            }

            return val;
        }

        public override void setPhaseLED(int LED, bool ON)
        {
            switch (LED)
            {
                case (int)SYSTEMINFOR.PhaseLed1:
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLed1) != "")
                    {
                       
                    }

                    break;

                case (int)SYSTEMINFOR.PhaseLed2:
                    // Only PhaseLed2 is written: ON drives the pin low (0) and off drives it high
                    // (1), matching the negation in getPhaseLED.
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLed2) != "")
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(5, 1, (ON == true) ? 0 : 1, -1, -1, -1);

                    break;

                case (int)SYSTEMINFOR.PhaseLed3:
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLed3) != "")
                    {
                    }


                    break;

                case (int)SYSTEMINFOR.PhaseLed4:
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLed4) != "")
                    {

                    }


                    break;

                case (int)SYSTEMINFOR.PhaseLed5:
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLed5) != "")
                    {

                    }
                    break;

                case (int)SYSTEMINFOR.PhaseLed6:
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLed6) != "")
                    {

                    }
                    break;

                case (int)SYSTEMINFOR.PhaseLed7:
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLed7) != "")
                    {
                    }
                    break;
            }
        }

        public int getgetDrMOSTemp(byte MOSTemp)
        {
            // Converts a raw byte with one of two quadratics split at 128 and truncates toward
            // zero: 50 gives −3.25 + 44.16 + 60.623 = 101, and 200 gives −116 − 24.14 + 111.63 =
            // −28.51, i.e. −28.
            double iVal = 0;
            if (MOSTemp < 128)
                iVal = -0.0013 * (MOSTemp * MOSTemp) + 0.8832 * (MOSTemp) + 60.623;
            else
                iVal = -0.0029 * (MOSTemp * MOSTemp) - 0.1207 * (MOSTemp) + 111.63;
            return (int)iVal;
        }
        public override double getIin(bool bHWAction = false)
        {
            if (bHWAction) { }
            return Math.Max(m_Vin, 0);
        }

        public override double getIout(bool bHWAction = false)
        {
            if (bHWAction) { }
            return Math.Max(m_Iout, 0);
        }

        public override double getVin(bool bHWAction = false)
        {
            if (bHWAction) { }
            return Math.Max(m_Vin, 0);
        }

        public override double getVout(bool bHWAction = false)
        {
            if (bHWAction) { }
            return Math.Max(m_Vout, 0);
        }

        public override double getPin(bool bHWAction = false)
        {
            // Product of getVin and getIin, each clamped at zero.
            return getVin(bHWAction) * getIin(bHWAction);
        }

        public override double getPout(bool bHWAction = false)
        {
            return getIout(bHWAction) * getVout(bHWAction);
        }

        public override double getEfficiency(bool bHWAction = false)
        {
            double val = 0.0;
            // Output power over input power as a percentage; results above 100 are reported as 90
            // and negatives as 0.
            double pIn = getPin(bHWAction);
            double pOut = getPout(bHWAction);
            val = pOut / pIn * 100;
            if (val > 100) val = 90;
            return Math.Max(val, 0);
        }

        public override string getPoutValue()
        {
            string str = "";
            // Formats with three decimals, e.g. 5.5 becomes "05.500 W".
            str = string.Format("{0:00.000} W", getPout());
            return str;
        }

        public override string getEfficiencyValue()
        {
            string str = "";
            str = string.Format("{0:00.0} %", getEfficiency());
            return str;
        }
        public override bool checkCPUAutoPhase()
        {
            // Asks uP1618 at SMBus address 138 (CPU_PHASE) using the apsconfig bytes.
            return uP1618.checkCPUAutoPhase((int)DEVICE_SLAVE_ADDRESS.CPU_PHASE, apsconfig);
        }
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            // Refreshes the phase code for the item when bHWAction is true and its label is
            // non-empty, then describes it in sPhase; the return value is the code.
            int val = 0;
            switch (Phase)
            {
                case (int)SYSTEMINFOR.PhaseLevel1:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.PhaseLevel1) != "")
                                m_Phase1 = getPhase1();
                        }

                        val = m_Phase1;
                        // Example: code 20 (auto phase off, count 4) reports "4 phase" because
                        // only the low nibble is shown.
                        sPhase = System.Convert.ToString(val & 0x0F) + " phase";
                    }
                    break;
                case (int)SYSTEMINFOR.PhaseLevel2:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.PhaseLevel2) != "")
                                m_Phase2 = getPhase2();
                        }

                        val = m_Phase2;
                        // getPhase2 yields 0 or 1, so val >> 4 is 0 and the text is "Auto";
                        // csPhase2To6 must have been filled by buildTable or the indexer throws.
                        sPhase = csPhase2To6[val >> 4];
                    }
                    break;
                case (int)SYSTEMINFOR.PhaseLevel3:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.PhaseLevel3) != "")
                                m_Phase3 = getPhase3();
                        }

                        val = m_Phase3;
                        sPhase = csPhase2To6[val >> 4];
                    }
                    break;
                case (int)SYSTEMINFOR.PhaseLevel4:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.PhaseLevel4) != "")
                                m_Phase4 = getPhase4();
                        }

                        val = m_Phase4;
                        sPhase = csPhase2To6[val >> 4];
                    }
                    break;
                case (int)SYSTEMINFOR.PhaseLevel5:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.PhaseLevel5) != "")
                                m_Phase5 = getPhase5();
                        }

                        val = m_Phase5;
                        sPhase = csPhase2To6[val >> 4];
                    }
                    break;
                case (int)SYSTEMINFOR.PhaseLevel6:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.PhaseLevel6) != "")
                                m_Phase6 = getPhase6();
                        }

                        val = m_Phase6;
                        sPhase = csPhase2To6[val >> 4];
                    }
                    break;
                case (int)SYSTEMINFOR.SVID_Support:
                    if (bHWAction &&
                        (SystemInfor((int)SYSTEMINFOR.PhaseLevel1) == "CPU Phase Mode"
                        || SystemInfor((int)SYSTEMINFOR.PhaseLevel1) == "CPU Phase"))
                    {
                        
                        // Phase is overwritten with val, which is 0 at this point, so the refresh
                        // sets m_svid to 0 and sPhase to "Auto"; it runs only when the PhaseLevel1
                        // label is one of the two compared strings.
                        Phase = val;
                        if (Phase == 0)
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

        private int getPhase1()
        {
            // Bit 4 is set when auto phase is not active; the low nibble is 2 plus the three GPIO
            // readings, so auto phase with GPIOs 1, 0, 1 gives 0 + 4 = 4.
            int phase = (this.checkCPUAutoPhase() ? 0 : 1) << 4;
            int pwmcount = 2;
            int pwm0 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 0x5);
            int pwm1 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 0x6);
            int pwm2 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 0x7);
            pwmcount += pwm0 + pwm1 + pwm2;
            return phase + pwmcount;


        }

        private int getPhase2()
        {
            // Bit 0 of I/O port 0x50C set gives 0, clear gives 1.
            byte regbyte = (byte)(Class_PELRAVELCommService.readIOPort(0x50C));
            regbyte = (byte)(regbyte & 0x01);
            return regbyte == 1 ? 0 : 1;
        }

        private int getPhase3()
        {
            return 1;
        }

        private int getPhase4()
        {
            return 1;
        }

        private int getPhase5()
        {
            return 1;
        }

        private int getPhase6()
        {
            return 1;
        }

        public override void setPhase(int Phase, int PhaseNum)
        {
            // Each level is applied only when its label is non-empty.
            switch (Phase)
            {
                case (int)SYSTEMINFOR.PhaseLevel1:
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLevel1) != "")
                        setPhase1(PhaseNum);
                    break;

                case (int)SYSTEMINFOR.PhaseLevel2:
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLevel2) != "")
                        setPhase2(PhaseNum);
                    break;

                case (int)SYSTEMINFOR.PhaseLevel3:
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLevel3) != "")
                        setPhase3(PhaseNum);
                    break;

                case (int)SYSTEMINFOR.PhaseLevel4:
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLevel4) != "")
                        setPhase4(PhaseNum);
                    break;

                case (int)SYSTEMINFOR.PhaseLevel5:
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLevel5) != "")
                        setPhase5(PhaseNum);
                    break;

                case (int)SYSTEMINFOR.PhaseLevel6:
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLevel6) != "")
                        setPhase6(PhaseNum);
                    break;
            }
        }

        private void setPhase1(int PhaseNum)
        {
            // Hands the requested phase number to uP1618 at the CPU_PHASE address together with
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

        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            // Reads a bit or field from CMOS bank 0x72 for the function number; BitArray index 0
            // is the least significant bit, and unknown numbers return 0 with sFunc unchanged.
            byte val = 0;
            switch (FuncType)
            {
                
                case 0:
                    {
  
                        int pos = 5;
                        int iCnt = 0;
                        byte iBuf;
                        // Function 0 returns bit 5 of CMOS byte 236.
                        iBuf = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 236));
                        System.Collections.BitArray ba = new System.Collections.BitArray(new byte[] { iBuf }); 
                       
                        
                        iCnt = ba[pos]?1:0;

                        val = (byte)(ba[pos] == true ? 1 : 0);
                    }
                    break;

                case 1:
                    {

                        int pos = 4;
                        byte iBuf;
                        // Function 1 returns bit 4 of CMOS byte 236, taken from a 0/1 copy of the
                        // bits.
                        iBuf = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 236));
                        System.Collections.BitArray ba = new System.Collections.BitArray(new byte[] { iBuf });
                        bool []arr=new bool[ba.Count];
                        ba.CopyTo(arr, 0); 
                        byte[] iByte= arr.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                        
                        val = iByte[pos];
                       
                    }
                    break;

                case 2:
                    {

                       // Function 2 returns the low six bits of CMOS byte 237, the field
                       // setCMOSFunc writes with bits 6 and 7 set.
                       val = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 237));

                        val &= 0x3F;
                        string sname = "";
                        string stype = "";
                        string ssn = "";
                        Class_MSICPUService.getCPUInfo_Name(ref sname, ref stype, ref ssn);
                        // When the upper-cased CPU type string equals the literal compared here,
                        // values below 27 are raised to 27.
                        if (stype.ToUpper() == "2600K")
                        {
                            if (val <= 27) val = 27;
                        }
                    }
                    break;
                case 3:
                    {
                        
                        int pos = 6;
                        int pos2 = 7;
                        val = 0;
                        // Function 3 returns the top two bits of CMOS byte 216 (0–3) and names
                        // them from the PLL override list; 3 has no entry, so sFunc stays at the
                        // first name.
                        sFunc = vt.PLLOverride[0];
                        byte iBuf;
                        iBuf = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 216));
                        val = (byte)(iBuf >> pos);

                        if (val < vt.PLLOverride.Count())
                            sFunc = vt.PLLOverride[val];
                        
                    
                        
                    } break;
                case 5:
                    {
                        
                        int pos = 7;
                        int pos2 = 1;
                        byte iBuf;
                        // Function 5 reports bit 1 of CMOS byte 236 in sFunc as "1" or "0" and
                        // returns bit 7.
                        iBuf = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 236));
                        System.Collections.BitArray ba = new System.Collections.BitArray(new byte[] { iBuf });

                        sFunc = ba[pos2] == true ? "1" : "0";
                        val = (byte)(ba[pos] == true ? 1 : 0);

                    }
                    break;
                   
            }

            return val;
        }

        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            // Writes CMOS bank 0x72 for the function number; unknown numbers write nothing.
            byte iBuf;
            int pos, pos2;
            System.Collections.BitArray ba;
            bool[] arr;
            byte[] iByte;
            int res, intPos, intPos1, intPos2;
            System.Collections.BitArray ba1;
            int[] iByte1;
            int inMaster, inSlave, inCount, inMask;
            int bit6Offset;
            byte[] iBuf1;
            switch (FuncType)
            {

                case 0:
                    {
                        
                        // The chipset label from SystemInfor never equals the literal compared
                        // here, so pos is 3.
                        if (SystemInfor((int)SYSTEMINFOR.MotherBoardChipset).ToUpper() == "P67")
                            pos = 1;
                        else
                            pos = 3;
                        pos2 = 2;
                        iBuf = (byte)Class_PELRAVELCommService.readCMOS(0x72, 231);
                        iBuf1 = new byte[] { iBuf };
                        ba = new System.Collections.BitArray(iBuf1);
                        arr = new bool[ba.Count];
                        ba.CopyTo(arr, 0);
                        // Splits the byte into eight 0/1 values, index 0 being the least
                        // significant bit.
                        iByte = arr.Select(bit => (byte)(bit ? 1 : 0)).ToArray();

                        // ValueToSet is stored as a raw number, so it is expected to be 0 or 1; 2
                        // would spill into the next higher bit during reassembly. The bit at pos2
                        // is forced to 1.
                        iByte[pos] =ValueToSet;
                        iByte[pos2] = 0x1;

                        // Reversing puts the most significant bit first so that the fold below
                        // rebuilds the byte in order.
                        if (BitConverter.IsLittleEndian)
                            Array.Reverse(iByte);

                        // Shifts the bits back together, e.g. byte 0x00 with ValueToSet 1 becomes
                        // 0x0C (bits 3 and 2 set).
                        res = iByte.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                        Class_PELRAVELCommService.writeCMOS(0x72, 231, res);
                    }
                    break;
                case 1:
                    {
                        pos = 4;
                        pos2 = 5;
                        // Function 1: bit 4 of byte 236 takes ValueToSet and bit 5 is forced to 1,
                        // using the same split and fold.
                        iBuf = (byte)Class_PELRAVELCommService.readCMOS(0x72, 236);
                        iBuf1 = new byte[] { iBuf };
                        ba = new System.Collections.BitArray(iBuf1);
                        arr = new bool[ba.Count];
                        ba.CopyTo(arr, 0);
                        iByte = arr.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                        iByte[pos] = ValueToSet;
                        iByte[pos2] = 0x1;

                        if (BitConverter.IsLittleEndian)
                            Array.Reverse(iByte);

                        res = iByte.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                        Class_PELRAVELCommService.writeCMOS(0x72, 236, res);
                        // Functions 1, 2, 4 and 5 finish by writing 134 to I/O port 178.
                        Class_PELRAVELCommService.writeIOPort(178, 134);

                    }
                    break;
                case 2:
                    {
                        pos2 = 7;
                        // Function 2: the value is written to byte 237 with bits 6 and 7 set, e.g.
                        // 30 becomes 30 | 0xC0 = 222; values above 63 overlap those bits, and the
                        // read side masks them off with 0x3F.
                        res = (int)Convert.ToDouble(ValueToSet);
                        res |= 1 << pos2;
                        intPos = 6;
                        res |= 1 << intPos;

                        Class_PELRAVELCommService.writeCMOS(0x72, 237, res);
                        Class_PELRAVELCommService.writeIOPort(178, 134);
                    }
                    break;

                case 3:
                    {
                        intPos1 = 6;
                        intPos2 = 7;

                        // Function 3 keeps the low six bits of byte 216, puts the value in bits
                        // 6–7 and sets bit 0, e.g. value 2 with stored 0x15 gives (2 << 6) | 0x15
                        // | 1 = 0x95.
                        iBuf = (byte)(Class_PELRAVELCommService.readCMOS(0x72, 216) & 0x3F);
                        res = (int)Convert.ToDouble(ValueToSet);
                        res = res << intPos1 | iBuf;
                        res |= 1;
                        Class_PELRAVELCommService.writeCMOS(0x72, 216, res);
                        
                    } break;
                case 4:
                    {
                        pos = 4;
                        // Function 4 sets bit 4 of byte 236; BitArray.CopyTo packs the bits back
                        // into the int that is written.
                        iBuf = (byte)Class_PELRAVELCommService.readCMOS(0x72, 236);
                        iBuf1 = new byte[] { iBuf };
                        ba1 = new System.Collections.BitArray(iBuf1);
                        ba1[pos] = true;
                        iByte1=new int[1];
                        ba1.CopyTo(iByte1,0);
                        Class_PELRAVELCommService.writeCMOS(0x72, 236, iByte1[0]);
                        Class_PELRAVELCommService.writeIOPort(178, 134);
                    
                    }
                    break;
                case 5:
                    {
                        inSlave = 0;
                        inMaster = 1;
                        inCount = 2;
                        pos = 4;
                        inMask = 5;
                        bit6Offset = 6;
                        // Function 5 rewrites byte 236: bits 0 and 6 cleared, bits 2 and 4 set,
                        // bits 1 and 5 set only when ValueToSet is above 0, bits 3 and 7 kept;
                        // from 0x00 this gives 0x36 for 1 and 0x14 for 0.
                        iBuf = (byte)Class_PELRAVELCommService.readCMOS(0x72, 236);
                        iBuf1 = new byte[] { iBuf };
                        ba1 = new System.Collections.BitArray(iBuf1);
                        ba1[inSlave] = false;
                        ba1[inMaster] = ValueToSet>0?true:false;
                        ba1[inCount] = true;
                        ba1[pos] = true;
                        ba1[inMask] = ValueToSet > 0 ? true : false;
                        ba1[bit6Offset] = false;

                        iByte1 = new int[1];
                        ba1.CopyTo(iByte1, 0);
                        Class_PELRAVELCommService.writeCMOS(0x72, 236, iByte1[0]);
                        Class_PELRAVELCommService.writeIOPort(178, 134);
                        
                    }
                    break;
            }
           
        }
        public override void setVol(int Vol, int pos)
        {
            // Applies list position pos for the item; each case checks its label and then converts
            // the entry into a ratio, mailbox code, SMBus byte or regulator register. pos must be
            // valid for that list, since the list indexers throw otherwise.
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RingRatio:
                    if (SystemInfor((int)SYSTEMINFOR.RingRatio) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)SYSTEMINFOR.Vol1:
                    if (SystemInfor((int)SYSTEMINFOR.Vol1) != "")
                    {
                        // Vol1 sets the SVID limit through the mailbox first, then writes
                        // registers 0xD4 and 0xD6 of SMBus device 0x8A and finally the VCCIN byte
                        // for the same position into register 0xDA.
                        setSVIDVol((int)vt.Vol1[pos]);
                        Class_MSISMBService.ByteWrite(0x8A, 0xD4, 0x21);
                        Class_MSISMBService.ByteWrite(0x8A, 0xD6, 0x03);
                        Class_MSISMBService.ByteWrite(0x8A, 0xDA, VCCINToSMBVal[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.Vol2:
                    if (SystemInfor((int)SYSTEMINFOR.Vol2) != "")
                        setVol1((int)vt.Vol2[pos]);
                    break;
                case (int)SYSTEMINFOR.Vol3:
                    if (SystemInfor((int)SYSTEMINFOR.Vol3) != "")
                        setRingVol((int)vt.Vol3[pos]);
                    break;
                case (int)SYSTEMINFOR.Vol4:
                    {
                        // The position's byte from the Vol4 byte list goes to register 3 of device
                        // 0x2A, the pair getVol reads back.
                        if (SystemInfor((int)SYSTEMINFOR.Vol4) != "")
                            Class_MSISMBService.ByteWrite(0x2A, 0x03, vt.Vol4ToSMBVal[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.Vol5:
                    if (SystemInfor((int)SYSTEMINFOR.Vol5) != "")
                    {
                        // The current position is read from the regulator first, and the target is
                        // then approached in writes of at most five positions (0.05 V) each.
                        int iPos = 0;
                        getVol((int)SYSTEMINFOR.Vol5, ref iPos, true);

                        if (pos >= iPos)
                        {
                            for (; ; )
                            {
                                // Example upward: from 60 (1.2 V) to 72, writes go to 65, 70 and
                                // 72, i.e. register values 1250, 1300 and 1320.
                                iPos = pos > (iPos + 5) ? (iPos + 5) : pos;
                                pv3203.setVolReg(0x42, (int)vt.Vol5[iPos] / 100);
                                if (pos == iPos) break;
                            }
                        }
                        else
                        {
                            for (; ; )
                            {
                                // Example downward: from 72 to 60, writes go to 67, 62 and 60.
                                iPos = pos < (iPos - 5) ? (iPos - 5) : pos;
                                pv3203.setVolReg(0x42, (int)vt.Vol5[iPos] / 100);
                                if (pos == iPos) break;
                            }
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.Vol6:
                    if (SystemInfor((int)SYSTEMINFOR.Vol6) != "")
                    {
                        int iPos = 0;
                        // Vol6 ramps the same way through register 0x44.
                        getVol((int)SYSTEMINFOR.Vol6, ref iPos, true);
                        if (pos >= iPos)
                        {
                            for (; ; )
                            {
                                iPos = pos > (iPos + 5) ? (iPos + 5) : pos;
                                pv3203.setVolReg(0x44, (int)vt.Vol6[iPos] / 100);
                                if (pos == iPos) break;
                            }
                        }
                        else
                        {
                            for (; ; )
                            {
                                iPos = pos < (iPos - 5) ? (iPos - 5) : pos;
                                pv3203.setVolReg(0x44, (int)vt.Vol6[iPos] / 100);
                                if (pos == iPos) break;
                            }
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.DDRRef:
                    // DDRRef to DDRRef4 and DDRRef6/7 write the position's byte to the device and
                    // register that getVol reads.
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef) != "")
                            Class_MSISMBService.ByteWrite(0x24, 1, vt.DDRRefToSMBVal[pos]);
                    break;
            case (int)SYSTEMINFOR.DDRRef2:
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef2) != "")
                            Class_MSISMBService.ByteWrite(0x20, 1, vt.DDRRef2ToSMBVal[pos]);
                    break;
            case (int)SYSTEMINFOR.DDRRef3:
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef3) != "")
                        Class_MSISMBService.ByteWrite(0x24, 2, vt.DDRRef3ToSMBVal[pos]);
                break;
            case (int)SYSTEMINFOR.DDRRef4:
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef4) != "")
                        Class_MSISMBService.ByteWrite(0x20, 2, vt.DDRRef4ToSMBVal[pos]);
                break;
            case (int)SYSTEMINFOR.DDRRef5:
                    // DDRRef5 goes through the GT voltage mailbox rather than SMBus.
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef5) != "")
                        setGTVol((int)vt.DDRRef5[pos]);
                break;
            case (int)SYSTEMINFOR.DDRRef6:
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef6) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 1, vt.DDRRef6ToSMBVal[pos]);
                break;
            case (int)SYSTEMINFOR.DDRRef7:
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef7) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 2, vt.DDRRef7ToSMBVal[pos]);
                break;
            case (int)SYSTEMINFOR.VolOffset1Num:
                    // Offset items write mailbox indices 0, 2, 1, 3, 4 and 5 for VolOffset1Num to
                    // VolOffset6Num, the same pairing getVol reads.
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset1Num) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                break;
            case (int)SYSTEMINFOR.VolOffset2Num:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset2Num) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                break;
            case (int)SYSTEMINFOR.VolOffset3Num:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset3Num) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                break;
            case (int)SYSTEMINFOR.VolOffset4Num:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset4Num) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                break;
            case (int)SYSTEMINFOR.VolOffset5Num:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset5Num) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                break;
            case (int)SYSTEMINFOR.VolOffset6Num:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset6Num) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                break;
        }
    }


        private void setVol1(int pos)
        {
            // Inverse of getVCoreOffset in integer arithmetic: 120000 gives (122880000 / 10000 +
            // 5) / 10 = 1229, which reads back as 120000; the Auto value -1 is sent as 0, which
            // reads back as -1.
            Class_MSICPUService.setMailBoxData((int)MailBox_CPU.VCORE_VOLTAGE, (int)MailBox_SubCPU.VOLTAGE_SUB0, pos < 0 ? 0 : ((pos * 1024) / 10000 + 5) / 10);
        }

        private void setSVIDVol(int Vol)
        {
            // Same conversion for the SVID limit: 180000 gives (18432 + 5) / 10 = 1843.
            Class_MSICPUService.setMailBoxData((int)MailBox_CPU.SVID_LIMIT, (int)MailBox_SubCPU.SVIDLIMIT_SUB0, Vol < 0 ? 0 : ((Vol * 1024) / 10000 + 5) / 10);
        }

        private void setRingVol(int Vol)
        {
            // Same conversion and Auto handling for the ring voltage.
            Class_MSICPUService.setMailBoxData((int)MailBox_CPU.VCORE_VOLTAGE, (int)MailBox_SubCPU.RING_VOLTAGE, Vol < 0 ? 0 : ((Vol * 1024) / 10000 + 5) / 10);
        }

        private void setGTVol(int Vol)
        {
            // Same conversion and Auto handling for the GT voltage.
            Class_MSICPUService.setMailBoxData((int)MailBox_CPU.VCORE_VOLTAGE, (int)MailBox_SubCPU.GPU_VOLTAGE, Vol < 0 ? 0 : ((Vol * 1024) / 10000 + 5) / 10);
        }

        private void setVolOffset(int Vol, int Offset)
        {
            // Vol is the mailbox offset index; 0 is sent as 0, and 5000 becomes (512 + 5) / 10 =
            // 51, which getVolOffset reads back as 5000.
            Class_MSICPUService.setMailBoxOffsetData(Vol, Offset == 0 ? Offset : ((Offset * 1024) / 10000 + 5) / 10);
        }


        public override string SystemInfor(int info, int index=0)
        {
            // Returns the label or fixed value for an item; the empty string marks an unsupported
            // item and is what the builders and most getters and setters test before touching
            // hardware. Items without a case return "".
            string str = "";
            byte regbyte=0;
            switch (info)
            {
                //Common
                case (int)SYSTEMINFOR.MotherBoardManufactur:
                    str = "Intel";
                    break;
                case (int)SYSTEMINFOR.MotherBoardChipset:
                    str = "X99";
                    break;
                case (int)SYSTEMINFOR.CPUManufactur:
                    str = "Intel";
                    break;
                case (int)SYSTEMINFOR.X99Series1:
                    str = "X99";
                    break;
                case (int)SYSTEMINFOR.SuperIOManufactur:
                    str = "Nuvoton";
                    break;

                case (int)SYSTEMINFOR.SuperIOChip:
                    str = "NCT6792D";
                    break;
                case (int)SYSTEMINFOR.CPUVendor:
                    str = "Intel";
                    break;
                //
                //OC Data Setting
                case (int)SYSTEMINFOR.GPURatio:
                    str = "";
                    break;
                case (int)SYSTEMINFOR.RingRatio:
                    // The label depends on the ring ratio list's last entry being 80, so the list
                    // must be built first or the indexer throws.
                    str = (vt.RingRatio[vt.RingRatio.Count-1]==80) ? "Ring Ratio" : "";
                    break;
                case (int)SYSTEMINFOR.Multiplier:
                    // Shown for eight cores or fewer, which includes the uninitialised count 0, or
                    // when BoolKsku is true.
                    str = (m_CoreNo <= 8 || this.CPU.BoolKsku()) ? "CPU Ratio" : "";
                    break;
                case (int)SYSTEMINFOR.FSB:
                    str = "1";
                    break;
                case (int)SYSTEMINFOR.BCLK:
                    str = "100";
                    break;
                case (int)SYSTEMINFOR.BCLKFrequency:
                    str = "Base Clock (MHz)";
                    break;
                case (int)SYSTEMINFOR.TurboPower:
                    str = "1";
                    break;
                case (int)SYSTEMINFOR.MemoryWidget:
                    break;
                case (int)SYSTEMINFOR.Vol1:
                    str = "VCCIN Voltage";
                    break;
                case (int)SYSTEMINFOR.Vol2:
                    str = "CPU Core Voltage";
                    break;
                case (int)SYSTEMINFOR.Vol3:
                    str = "Ring Voltage";
                    break;
                case (int)SYSTEMINFOR.Vol4:
                    str = "CPU VCCIO Voltage";
                    break;
                case (int)SYSTEMINFOR.Vol5:
                    str = "DRAM CH_A/B (V)";
                    break;
                case (int)SYSTEMINFOR.Vol6:
                    str = "DRAM CH_C/D (V)";
                    break;
                case (int)SYSTEMINFOR.DDRVref:
                    str = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.DDRRef:
                    str = "DRAM VPP CH_A/B (V)";
                    break;
                case (int)SYSTEMINFOR.DDRRef2:
                    str = "DRAM VPP CH_C/D (V)";
                    break;
                case (int)SYSTEMINFOR.DDRRef3:
                    str = "DRAM VREF CH_A/B (V)";
                    break;
                case (int)SYSTEMINFOR.DDRRef4:
                    str = "DRAM VREF CH_C/D (V)";
                    break;
                case (int)SYSTEMINFOR.DDRRef5:
                    break;
                case (int)SYSTEMINFOR.DDRRef6:
                    str = "PCH 1.05 Voltage";
                    break;
                case (int)SYSTEMINFOR.DDRRef7:
                    str = "PCH 1.5 Voltage";
                    break;
                case (int)SYSTEMINFOR.VolOffset1Num:
                    str = "CPU Core Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.VolOffset2Num:
                    str = "Ring Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.VolOffset3Num:
                    break;
                case (int)SYSTEMINFOR.VolOffset4Num:
                    str = "SA Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.VolOffset5Num:
                    // Shown only when the CPU name filled by the constructor contains the literal
                    // tested here.
                    str = (m_CPUName.Contains("Broadwell")) ? "IO Analog Voltage Offset" : "";
                    break;
                case (int)SYSTEMINFOR.VolOffset6Num:
                    break;
                case (int)SYSTEMINFOR.HW_Vol1:
                    str = "VCCIN Voltage";
                    break;
                case (int)SYSTEMINFOR.HW_Vol2:
                    str = "CPU VCCIO Voltage";
                    break;
                case (int)SYSTEMINFOR.HW_Vol3:
                    str = "DRAM CH_A/B Voltage";
                    break;
                case (int)SYSTEMINFOR.HW_Vol4:
                    str = "DRAM CH_C/D Voltage";
                    break;
                case (int)SYSTEMINFOR.HW_Vol5:
                    break;
                case (int)SYSTEMINFOR.HW_Vol6:
                    break;
                case (int)SYSTEMINFOR.HW_Vol7:
                    break;
                //
                //Fan Status
                case (int)SYSTEMINFOR.FanPos1:
                    str = "CPU Fan 1";
                    break;
                case (int)SYSTEMINFOR.FanPos2:
                    str = "CPU Fan 2";
                    break;
                case (int)SYSTEMINFOR.FanPos3:
                    str = "System Fan 1";
                    break;
                case (int)SYSTEMINFOR.FanPos4:
                    str = "System Fan 2";
                    break;
                case (int)SYSTEMINFOR.FanPos5:
                    str = "System Fan 3";
                    break;
                case (int)SYSTEMINFOR.FanPos6:
                    // An empty FanPos6 label makes getSYSFan4 skip its hardware read.
                    break;
                case (int)SYSTEMINFOR.NoOfPhase1:
                    str = "1";
                    break;
                case (int)SYSTEMINFOR.NoOfPhase2:
                    str = "1";
                    break;

                case (int)SYSTEMINFOR.PhaseLed1:
                    str = "";
                    break;
                case (int)SYSTEMINFOR.PhaseLed2:
                case (int)SYSTEMINFOR.PhaseLed3:
                case (int)SYSTEMINFOR.PhaseLed4:
                case (int)SYSTEMINFOR.PhaseLed5:
                case (int)SYSTEMINFOR.PhaseLed6:
                case (int)SYSTEMINFOR.PhaseLed7:
                case (int)SYSTEMINFOR.PhaseLevel1:
                case (int)SYSTEMINFOR.PhaseLevel2:
                case (int)SYSTEMINFOR.PhaseLevel3:
                case (int)SYSTEMINFOR.PhaseLevel4:
                case (int)SYSTEMINFOR.PhaseLevel5:
                case (int)SYSTEMINFOR.PhaseLevel6:
                    break;
                case (int)SYSTEMINFOR.SVID_Support:
                    break;
                case (int)SYSTEMINFOR.EnableSVID:
                    str = "1";
                    break;
                case (int)SYSTEMINFOR.DrivingCurrent:
                case (int)SYSTEMINFOR.DrivingCurrent2:
                case (int)SYSTEMINFOR.DrivingCurrent3:
                case (int)SYSTEMINFOR.DrivingCurrent4:
                case (int)SYSTEMINFOR.DrivingCurrent5:
                case (int)SYSTEMINFOR.DrivingCurrent6:

                    break;
                case (int)SYSTEMINFOR.EnableIntelXMP:
                    // "1" when the top bit of the byte is set, e.g. 0x80, otherwise "".
                    regbyte = System.Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    str = (regbyte >> 7) == 1 ? "1" : "";

                    break;
                case (int)SYSTEMINFOR.EnableG1:
                    // "1" when bit 6 of the flag byte is set, e.g. 0x40, otherwise "".
                    regbyte = System.Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    regbyte = (byte)(regbyte & 0x40);
                    str = (regbyte >> 6) == 1 ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.Temperature:
                case (int)SYSTEMINFOR.MinTemperature:
                case (int)SYSTEMINFOR.MaxTemperature:
                    break;
                case (int)SYSTEMINFOR.FanShowZero:
                    str = "1";
                    break;
                case (int)SYSTEMINFOR.CPUTemp:
                    str = "CPU";
                    break;
                case (int)SYSTEMINFOR.MainboardTemp:
                    str = "System";
                    break;
                case (int)SYSTEMINFOR.TempToScale:
                    str = "";
                    break;
            }

            return str;
        }

        public override string GetBIOS(string ItemName, ref bool HasItem)
        {
            // Lookups share slTemp, which the BIOS data service receives by reference.
            return Class_MSIBIOSDataService.GetBIOS(ref slTemp, ItemName, ref HasItem);
        }

        public override string GetBIOSB(string ItemName, string strbefore, ref bool HasItem)
        {
            return Class_MSIBIOSDataService.GetBIOSB(ref slTemp, ItemName, strbefore, ref HasItem);
        }

        public override string GetBIOSC(ref List<string> timing, string ItemName, string Title, ref bool HasItem, string number = "", string Question = "") {
            return Class_MSIBIOSDataService.GetBIOSC(ref timing, ItemName, Title, ref HasItem, number, Question);
        }

        public override bool SetBIOS(string ItemName, string DataStr, string Write = "")
        {
            // The set, write and value calls forward directly to the BIOS data service with their
            // arguments.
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
            // Forwards to the BIOS data service's SetValue and returns its result.
            return Class_MSIBIOSDataService.SetValue();
        }
        #endregion
        #endregion
        /// <summary>
        /// Mailbox sub-selectors with consecutive values from VOLTAGE_SUB0, passed as the second
        /// argument of the mailbox calls; inserting a member shifts every later value.
        /// </summary>
        public enum MailBox_SubCPU
        {
            VOLTAGE_SUB0 = 18900000,
            SVIDLIMIT_SUB0,
            RING_VOLTAGE,
            GPU_VOLTAGE
        }
        /// <summary>
        /// Mailbox command selectors with consecutive values: the first two are used for writes and
        /// the last two for reads, so their order must stay as it is.
        /// </summary>
        public enum MailBox_CPU
        {
            VCORE_VOLTAGE = 18800000,
            SVID_LIMIT,
            GET_VCORE_VOLTAGE,
            GET_SVID_LIMIT
        }
    }
}
