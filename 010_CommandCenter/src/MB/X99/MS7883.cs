/*
 * Exposes one X99 board to the rest of the program through the Mainboard overrides. It turns
 * SYSTEMINFOR item ids into calls on the comm service's MSR, PCI-config, CMOS, memory and I/O-port
 * methods, on SMBus devices, on the SuperIO service and on the CPU service's mailbox. The
 * constructor creates the service objects and then builds the option tables in parallel through
 * buildTable. For each adjustable item, getVolCount formats a table as display strings, getVol
 * reads hardware and maps the reading to a table index, and setVol takes an index and writes that
 * table's value or register byte back. SystemInfor returns a non-empty label only for items this
 * board offers, and that label gates most cases. Most getters with a bHWAction flag refresh an m_
 * cache field only when the flag is true, m_CoreNo stays 0 until getCPUCoreAndThreadNumber runs,
 * and fan writes raise bsetFanControl so the fan readers wait or skip hardware meanwhile.
 */
namespace CommandCenter.MB.X99
{
    using CommandCenter.Class;
    using CommandCenter.CPU.Intel.HaswellCPU;
    using CommandCenter.DDR.Timing;
    using CommandCenter.UPI;
    using ExtensionMethods;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    /// <summary>
    /// Holds a cache field for most readings. A getter passed bHWAction false answers from these
    /// fields without touching hardware, and one passed true refreshes them first; a few getters
    /// ignore the flag and read every time.
    /// </summary>
    internal class MS7883 : Mainboard
    {
        private const int VOLTAGE = 0;
        private const int OVERVOTAGE = 20000;
        private const int VOLT_UNIT = 100000;
        private const int VOLT_STEP = 8;

        /// <summary>
        /// These service objects are created once in the constructor and are not reassigned
        /// anywhere in this class, so every method below shares the same SuperIO, SMBus, clock,
        /// BIOS-data, CPU and DDR service instances.
        /// </summary>
        private Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        private Class_MSISMBService Class_MSISMBService = null;
        private Class_PELRAVELClockService Class_PELRAVELClockService = null;
        private Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        private Class_MSICPUService Class_MSICPUService = null;
        private Class_MSIWMIService Cass_MSIWMIService = null;
        private Class_MSIDDRService Class_MSIDDRService = null;

        /// <summary>
        /// Built in the constructor from the comm, SMBus, SuperIO and BIOS-data services.
        /// GetTimingRange uses it only for BIMC_CONFIG and DDR_NUM, SetChannel and GetDDRData
        /// always go to it, and DelayLoading asks it to build its range.
        /// </summary>
        private DDRTIMING ddrtiming = null;

        /// <summary>
        /// CPU fills the ratio and base-clock option lists in buildTable. uP1618 answers
        /// checkCPUAutoPhase and carries out setPhase1. pv3203 reads and writes the DRAM voltage
        /// registers in getVol and setVol.
        /// </summary>
        private CommandCenter.CPU.CPU CPU = null;
        private uP1618 uP1618 = null;
        private PV3203 pv3203 = null;

        /// <summary>
        /// Holds the last CPU-side voltage readings as table values, in the units of the Vol1 to
        /// Vol6 lists; 100000 becomes 1.0 once getVol divides by 100000. getVol answers from these
        /// fields when bHWAction is false or the item has no label.
        /// </summary>
        private long m_Vol1;
        private long m_Vol2;
        private long m_Vol3;
        private long m_Vol4;
        private long m_Vol5;
        private long m_Vol6;

        /// <summary>
        /// Holds the last readings for the DDRRef to DDRRef7 items. An SMBus byte that matches no
        /// table entry leaves the previous value in place, so these fields can lag behind the
        /// hardware.
        /// </summary>
        private long m_RefVol1;
        private long m_RefVol2;
        private long m_RefVol3;
        private long m_RefVol4;
        private long m_RefVol5;
        private long m_RefVol6;
        private long m_RefVol7;

        /// <summary>
        /// Holds the last offsets from getVolOffset, in the units of the VolOffset lists; 5000
        /// shows as 0.0500.
        /// </summary>
        private long m_VolOffset1;
        private long m_VolOffset2;
        private long m_VolOffset3;
        private long m_VolOffset4;
        private long m_VolOffset5;
        private long m_VolOffset6;

        /// <summary>
        /// The SuperIO-based sensor getters store the raw reading divided by 1000. get33SensorVolt,
        /// get5SensorVolt and get12SensorVolt then multiply by 2, 5 and 12, and the CPU value may
        /// come from an MSR instead.
        /// </summary>
        private float m_CPUSensorVolt = 0;
        private float m_33SensorVolt = 0;
        private float m_5SensorVolt = 0;
        private float m_12SensorVolt = 0;
        private float m_GPUSensorVolt = 0;

        /// <summary>
        /// m_GPUFrequency caches getVol's GPU result and m_GTMutilper caches getGTSetMutilper.
        /// m_RingMutilper is shared by getRingsetMutilper and getRingMutilper, so whichever of the
        /// two last read hardware decides what both return from cache. m_CPUMutilper is shared in
        /// the same way by getCPUMutilper and getCPUsetMutilper.
        /// </summary>
        private float m_GPUFrequency;
        private float m_GTMutilper = 0;
        private float m_RingMutilper = 0;
        private float m_CPUMutilper = 0;

        /// <summary>
        /// Raw SuperIO readings for the HW_ items of getVol, some of them already doubled; getVol
        /// scales them to the value it returns.
        /// </summary>
        private float m_HWVol1;
        private float m_HWVol2;
        private float m_HWVol3;
        private float m_HWVol4;
        private float m_HWVol5;
        private float m_HWVol6;
        private float m_HWVol7;

        /// <summary>
        /// LED cache flags; getPhaseLED returns the inverse of each flag.
        /// </summary>
        private bool m_Led1;
        private bool m_Led2;
        private bool m_Led3;
        private bool m_Led4;
        private bool m_Led5;
        private bool m_Led6;
        private bool m_Led7;

        /// <summary>
        /// m_CoreNo and m_ThreadNo are written only by getCPUCoreAndThreadNumber, which
        /// getDCPUlimit also calls. Until then m_CoreNo is 0, so getCoreTemperature, the
        /// turbo-ratio methods, setCoreCPUMutilper, setCPUlimit, getCPUSensorVolt and the
        /// CPU_MULTIPLIER label all see zero cores.
        /// </summary>
        private int m_OCGenie = 0;
        private int m_CoreNo = 0;
        private int m_ThreadNo = 0;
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
        /// getCPUFan through getSYSFan3 store a new reading only when it is below 0x4444, so an
        /// out-of-range reading keeps the previous speed.
        /// </summary>
        private int m_CPUFan = 0;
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
        /// <summary>
        /// m_Phase1 holds getPhase1's packed value, with the auto-phase flag in bit 4 and the count
        /// in the low nibble. m_Phase2 to m_Phase6 hold 0 or 1, and m_svid holds the CPU_PHASE
        /// result.
        /// </summary>
        private int m_Phase1 = 0;
        private int m_Phase2 = 0;
        private int m_Phase3 = 0;
        private int m_Phase4 = 0;
        private int m_Phase5 = 0;
        private int m_Phase6 = 0;
        private int m_svid = 0;
        /// <summary>
        /// GPMode selects the branch that runGPMode takes (0, 1 or 2); OCMode is only stored and
        /// returned.
        /// </summary>
        private int GPMode = 0;
        private int OCMode = 0;
        /// <summary>
        /// -1 marks both as unset. runGPMode hands them to setVol only when both are non-negative,
        /// and mode 2 also needs vtt of at least 1 because it passes vtt - 1.
        /// </summary>
        private int vtt = -1;
        private int vttVol = -1;
        private string bios = "";

        /// <summary>
        /// Fixed string choices that buildTable fills and getVolCount copies out; getPhase also
        /// indexes csPhase2To6 directly.
        /// </summary>
        private List<string> csFanThreshold = new List<string>();
        private List<string> csFanCtl = new List<string>();
        private List<string> csPhase1 = new List<string>();
        private List<string> csPhase2To6 = new List<string>();
        private List<string> csRatio = new List<string>();

        /// <summary>
        /// apsconfig is passed to uP1618 for both the auto-phase check and the phase writes.
        /// </summary>
        private List<byte> apslimit = new List<byte>();
        private List<byte> apsconfig = new List<byte>();
        /// <summary>
        /// FanLimit is empty until initFanLimit runs. getFanLimit and setFanLimit index it
        /// directly, so fanid must be 0 to 4 after one initFanLimit call; otherwise the List
        /// indexer throws ArgumentOutOfRangeException.
        /// </summary>
        private List<int> FanLimit = new List<int>();
        /// <summary>
        /// Filled once by hw_getnDefaultValue in the constructor. The default fan methods read
        /// fixed indexes up to 49, so that call must supply at least 50 entries.
        /// </summary>
        private List<int> DefaultValue = new List<int>();
        /// <summary>
        /// Scratch list that the fallback paths of GetCurrentCoreRatio and GetCurrentCoreFrequency
        /// clear and refill.
        /// </summary>
        private List<int> TurboRatio = new List<int>();
        /// <summary>
        /// Handed by reference to GetBIOS and GetBIOSB on every call, so both share whatever the
        /// BIOS data service leaves in it.
        /// </summary>
        private List<string> slTemp = new List<string>();
        /// <summary>
        /// Runs parallel to Vol1 with one register byte per table index; setVol reads it with the
        /// same pos it uses for Vol1.
        /// </summary>
        private List<int> VCCINToSMBVal = new List<int>();

        private int MBID = 0;
        private int MBVER = 0;
        private string sMB = "";
        /// <summary>
        /// Set by DelayLoading from two MSR reads; both stay false until DelayLoading runs.
        /// </summary>
        private bool bIOA = false;
        private bool bIOD = false;
        /// <summary>
        /// True while setFanControl or setFanTempControl2 is writing fan settings. getFanControl
        /// and getFanTempControl2 poll it every 50 ms, and the CPU fan getters and system fans 1 to
        /// 3 skip their hardware read while it is set.
        /// </summary>
        private bool bsetFanControl = false;

        public MS7883(string _sMB)
        {
            // Stored only; no other method in this class reads sMB.
            sMB = _sMB;

            // Created before HaswellCPU and DDRTIMING, which take it as a constructor argument.
            Class_PELRAVELCommService = new Class_PELRAVELCommService("INTEL", "X99", 0, 0, 1, 0, 0, 0x5C, 0x5A, 0x08);
            Class_PELRAVELSuperIOService = new Class_PELRAVELSuperIOService();
            Class_MSISMBService = new Class_MSISMBService();
            Class_PELRAVELClockService = new Class_PELRAVELClockService("ICCPROXY_9", "");
            Class_MSICPUService = new Class_MSICPUService();
            Class_MSIBIOSDataService = new Class_MSIBIOSDataService();
            Class_MSIDDRService = new Class_MSIDDRService();

            // Must exist before the Parallel.For below, because buildTable calls
            // BuildGPURatioTable, BuildRingRatioTable, BuildCPURatioTable and BuildFSBTable on it.
            this.CPU = new HaswellCPU(Class_PELRAVELCommService, Class_MSICPUService);

            // SystemInfor(Chipset) returns the literal "X99" and reads no table, so this call does
            // not depend on the tables built below.
            this.ddrtiming = new DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, SystemInfor((int)SYSTEMINFOR.Chipset), 8, false);
            this.uP1618 = new uP1618(this.Class_MSISMBService, this.Class_PELRAVELSuperIOService);
            this.pv3203 = new PV3203(Class_MSISMBService);

            // Runs buildTable for every index from 0 to 60 (end is exclusive) on thread-pool
            // threads, concurrently and in no fixed order. Each index is cast to SYSTEMINFOR both
            // for the log line and for buildTable's switch.
            int start = 0;
            int end = 61;
            var Parallelaction = new Action<int>(
                i =>
                {
                    Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((SYSTEMINFOR)i).ToString()), false);
                    this.buildTable(i);
                }
                );
            // Parallel.For returns only after every iteration has finished, so the tables exist
            // when the following lines run; an exception thrown inside buildTable surfaces here
            // wrapped in an AggregateException.
            var result = Parallel.For(start, end, Parallelaction);

            // Fills m_CPU_ID, m_CPU_MARKET_NAME and m_CPUName; SystemInfor later checks m_CPUName
            // to decide the RFO offset label.
            Class_MSICPUService.getCPUInfo_Name(ref m_CPU_ID, ref m_CPU_MARKET_NAME, ref m_CPUName);

            // Loads the fan defaults that getDefaultFanControl, getDefaultFanTempControl2 and
            // GetDefaultFanMode read by fixed position.
            Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref DefaultValue);

            sCPU = "X99";
        }

        /// <summary>
        /// Builds the DDR timing ranges and sets the bIOA and bIOD flags, none of which the
        /// constructor does. Each flag comes from writing a command word to MSR 0x150 and reading
        /// the same MSR back, so each write must come before its read.
        /// </summary>
        public override void DelayLoading()
        {
            ddrtiming.BuildTimingRange();

            Class_PELRAVELCommService.writeMSR(0x150, 0, 0x80000401);
            uint edx = 0, eax = 0;
            eax = Class_PELRAVELCommService.readMSR(0x150, ref edx);
            // True only when eax shifted right by 10 equals exactly 1: eax 0x400 gives true, while
            // 0xC00 shifts to 3 and gives false.
            bIOA = ((eax >> 10) == 1) ? true : false;

            Class_PELRAVELCommService.writeMSR(0x150, 0, 0x80000501);
            eax = 0;
            eax = Class_PELRAVELCommService.readMSR(0x150, ref edx);
            bIOD = ((eax >> 10) == 1) ? true : false;
        }

        /// <summary>
        /// Stores the board id and version for getMBID and getMBVER; mbver defaults to 1.
        /// </summary>
        public override void setMBID(int mbid, int mbver = 1)
        {
            this.MBID = mbid;
            this.MBVER = mbver;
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
        /// Appends five fixed bytes to apslimit. Nothing in this class clears the list, so a second
        /// call doubles it.
        /// </summary>
        private void buildPhaseLimit()
        {
            apslimit.Add(79);
            apslimit.Add(56);
            apslimit.Add(31);
            apslimit.Add(8);
            apslimit.Add(4);
        }

        /// <summary>
        /// Appends three fixed bytes to apsconfig, the list that uP1618 receives; a second call
        /// appends them again rather than replacing them.
        /// </summary>
        private void buildPhaseConfig()
        {
            apsconfig.Add(69);
            apsconfig.Add(35);
            apsconfig.Add(1);
        }

        /// <summary>
        /// Appends five limits of 1000. A second call appends five more instead of resetting, so
        /// values already set at indexes 0 to 4 survive it.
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

        public override void setFanLimit(int fanid, int fanrpm)
        {
            FanLimit[fanid] = fanrpm;
        }

        /// <summary>
        /// Routes only BIMC_CONFIG and DDR_NUM to ddrtiming and every other timing id to the DDR
        /// service; both fill csItem and bDIMM through the ref parameters.
        /// </summary>
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            if (Timing == (int)SYSTEMINFOR.BIMC_CONFIG || Timing == (int)SYSTEMINFOR.DDR_NUM)
                this.ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }

        /// <summary>
        /// Reads through the DDR service using the Channel argument; the channel that SetChannel
        /// stores in ddrtiming plays no part here.
        /// </summary>
        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string str = "";
            str = Class_MSIDDRService.GetValue(Timing, Channel);
            return str;
        }

        /// <summary>
        /// Changes the channel inside ddrtiming only; GetTimingValue and SetTimingValue take their
        /// channel as an argument instead.
        /// </summary>
        public override void SetChannel(int iChannel)
        {
            this.ddrtiming.setchannel(iChannel);
        }

        public override void SetTimingValue(int Timing, int value, int Channel = 0)
        {
            Class_MSIDDRService.SetValue(Timing, value, Channel);
        }

        public override MyExtensions.DDRData GetDDRData(byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }

        /// <summary>
        /// Reads one dword of PCI config space and splits it: bits 0 to 5 go out through ratio, and
        /// bits 8 to 11 choose the formula. If those bits are zero the result is ((r * 13333) + 5)
        /// * blck / 10000, otherwise r * blck, and Convert.ToUInt32 rounds to a whole number. With
        /// r = 16 and blck = 100 the first formula gives 2133 and the second 1600.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            uint edx = 0;
            edx = Class_PELRAVELCommService.readPCICFG(0xFF, 1, 30, 0x98);
            uint rat101 = ((edx & 0x00000F00) >> 8);
            edx = edx & 0x0000003F;
            ratio = edx;
            if (rat101 == 0)
                edx = Convert.ToUInt32((((edx * 13333) + 5) * blck) / 10000.0);
            else
                edx = Convert.ToUInt32((edx * 10000 * blck) / 10000.0);

            return edx;
        }

        /// <summary>
        /// Truncates both the clock and the cached multiplier to int before multiplying, so 100.3
        /// and 40.0 give 4000. Because the multiplier comes from cache, the result is 0 until some
        /// getter refreshes m_CPUMutilper with bHWAction true.
        /// </summary>
        public override int getCPUCoreFreq()
        {
            int nCoreFreq = (int)getCPUClock() * (int)getCPUMutilper();
            return nCoreFreq;
        }

        public override float getCPUMutilper(bool bHWAction = false)
        {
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
        /// The GT ratio is the low byte of eax after writing command 0x80000110 to MSR 0x150 and
        /// reading that MSR back; eax 0x00001A16 gives 22.
        /// </summary>
        public override float getGTSetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                uint edx = 0, eax = 0;

                Class_PELRAVELCommService.writeMSR(0x150, 0, 0x80000110);
                eax = Class_PELRAVELCommService.readMSR(0x150, ref edx);
                m_GTMutilper = Convert.ToSingle(eax & 0xFF);
            }
            return m_GTMutilper;
        }

        /// <summary>
        /// Asks the CPU service for a named default; this getter, getDefaultRingMutilper and
        /// getDMailboxCPUMutilper differ only in the key string.
        /// </summary>
        public override float getDefaultCPUMutilper()
        {
            float dCPURatio = 0.0f;
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref dCPURatio);
            return dCPURatio;
        }

        public override float getDefaultRingMutilper()
        {
            float dFFClkPLLRatio_Ring = 0.0f;
            Class_MSICPUService.GetDefaultValue("GetRingsetMutilper", ref dFFClkPLLRatio_Ring);
            return dFFClkPLLRatio_Ring;
        }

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
            float dCPURatio = 0.0f;
            Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref dCPURatio);
            return dCPURatio;
        }

        /// <summary>
        /// Appends one default ratio limit per core to the caller's list without clearing it, using
        /// the keys Core1Raiolimit, Core2Raiolimit and so on. The core count is read fresh, which
        /// also updates m_CoreNo and m_ThreadNo; with zero cores nothing is appended.
        /// </summary>
        public override void getDCPUlimit(ref List<float> value)
        {
            float ret = 0.0f;
            int CoreNo = 0, ThreadNo = 0;
            getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            for (int ii = 0; ii < CoreNo; ii++)
            {
                Class_MSICPUService.GetDefaultValue(String.Format("Core{0}Raiolimit", ii + 1), ref ret);
                value.Add(ret);
            }
        }

        /// <summary>
        /// bHWAction is not consulted. Every call asks the CPU service and overwrites m_CoreNo and
        /// m_ThreadNo, which many other methods depend on.
        /// </summary>
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }

        /// <summary>
        /// Passes the cached m_CoreNo, so the result depends on getCPUCoreAndThreadNumber having
        /// run.
        /// </summary>
        public override List<int> getCoreTemperature()
        {
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }
        /// <summary>
        /// Returns the service's ratio101 result as uint and fills TurboRatioLimit. m_CoreNo sets
        /// how many cores the service is asked about, and bIsP67 is not used.
        /// </summary>
        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            int ratio101 = 0;
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref ratio101, ref TurboRatioLimit, bHWAction);
            return (uint)ratio101;
        }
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
        /// Prefers the clock service's live ratios. If that list is empty or its first entry is
        /// negative, the method falls back to the maximum turbo ratios, refreshed from hardware,
        /// and copies at most the first 32 of them. An 8-entry turbo list yields 8 ratios and a
        /// 40-entry list yields 32.
        /// </summary>
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> lCurCoreRatio = new List<double>();
            lCurCoreRatio = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);
            if (lCurCoreRatio.Count == 0 || lCurCoreRatio[0] < 0)
            {
                lCurCoreRatio.Clear();
                // TurboRatio is cleared first so that entries from an earlier call cannot leak
                // into this result.
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (TurboRatio.Count > 0) lCurCoreRatio.Add(TurboRatio[0]);
                if (TurboRatio.Count > 1) lCurCoreRatio.Add(TurboRatio[1]);
                if (TurboRatio.Count > 2) lCurCoreRatio.Add(TurboRatio[2]);
                if (TurboRatio.Count > 3) lCurCoreRatio.Add(TurboRatio[3]);
                if (TurboRatio.Count > 4) lCurCoreRatio.Add(TurboRatio[4]);
                if (TurboRatio.Count > 5) lCurCoreRatio.Add(TurboRatio[5]);
                if (TurboRatio.Count > 6) lCurCoreRatio.Add(TurboRatio[6]);
                if (TurboRatio.Count > 7) lCurCoreRatio.Add(TurboRatio[7]);
                if (TurboRatio.Count > 8) lCurCoreRatio.Add(TurboRatio[8]);
                if (TurboRatio.Count > 9) lCurCoreRatio.Add(TurboRatio[9]);
                if (TurboRatio.Count > 10) lCurCoreRatio.Add(TurboRatio[10]);
                if (TurboRatio.Count > 11) lCurCoreRatio.Add(TurboRatio[11]);
                if (TurboRatio.Count > 12) lCurCoreRatio.Add(TurboRatio[12]);
                if (TurboRatio.Count > 13) lCurCoreRatio.Add(TurboRatio[13]);
                if (TurboRatio.Count > 14) lCurCoreRatio.Add(TurboRatio[14]);
                if (TurboRatio.Count > 15) lCurCoreRatio.Add(TurboRatio[15]);
                if (TurboRatio.Count > 16) lCurCoreRatio.Add(TurboRatio[16]);
                if (TurboRatio.Count > 17) lCurCoreRatio.Add(TurboRatio[17]);
                if (TurboRatio.Count > 18) lCurCoreRatio.Add(TurboRatio[18]);
                if (TurboRatio.Count > 19) lCurCoreRatio.Add(TurboRatio[19]);
                if (TurboRatio.Count > 20) lCurCoreRatio.Add(TurboRatio[20]);
                if (TurboRatio.Count > 21) lCurCoreRatio.Add(TurboRatio[21]);
                if (TurboRatio.Count > 22) lCurCoreRatio.Add(TurboRatio[22]);
                if (TurboRatio.Count > 23) lCurCoreRatio.Add(TurboRatio[23]);
                if (TurboRatio.Count > 24) lCurCoreRatio.Add(TurboRatio[24]);
                if (TurboRatio.Count > 25) lCurCoreRatio.Add(TurboRatio[25]);
                if (TurboRatio.Count > 26) lCurCoreRatio.Add(TurboRatio[26]);
                if (TurboRatio.Count > 27) lCurCoreRatio.Add(TurboRatio[27]);
                if (TurboRatio.Count > 28) lCurCoreRatio.Add(TurboRatio[28]);
                if (TurboRatio.Count > 29) lCurCoreRatio.Add(TurboRatio[29]);
                if (TurboRatio.Count > 30) lCurCoreRatio.Add(TurboRatio[30]);
                if (TurboRatio.Count > 31) lCurCoreRatio.Add(TurboRatio[31]);
            }
            return lCurCoreRatio;

        }
        /// <summary>
        /// Uses the same fallback as GetCurrentCoreRatio, but multiplies each turbo ratio by
        /// getCPUClock. That method queries the clock service on every call whatever its flag, so
        /// up to 32 clock reads happen; ratio 40 at clock 100 gives 4000.
        /// </summary>
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> lCurCoreRatio = new List<double>();
            lCurCoreRatio = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);
            if (lCurCoreRatio.Count == 0 || lCurCoreRatio[0] < 0)
            {
                lCurCoreRatio.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (TurboRatio.Count > 0) lCurCoreRatio.Add(TurboRatio[0] * getCPUClock(true));
                if (TurboRatio.Count > 1) lCurCoreRatio.Add(TurboRatio[1] * getCPUClock());
                if (TurboRatio.Count > 2) lCurCoreRatio.Add(TurboRatio[2] * getCPUClock());
                if (TurboRatio.Count > 3) lCurCoreRatio.Add(TurboRatio[3] * getCPUClock());
                if (TurboRatio.Count > 4) lCurCoreRatio.Add(TurboRatio[4] * getCPUClock());
                if (TurboRatio.Count > 5) lCurCoreRatio.Add(TurboRatio[5] * getCPUClock());
                if (TurboRatio.Count > 6) lCurCoreRatio.Add(TurboRatio[6] * getCPUClock());
                if (TurboRatio.Count > 7) lCurCoreRatio.Add(TurboRatio[7] * getCPUClock());
                if (TurboRatio.Count > 8) lCurCoreRatio.Add(TurboRatio[8] * getCPUClock());
                if (TurboRatio.Count > 9) lCurCoreRatio.Add(TurboRatio[9] * getCPUClock());
                if (TurboRatio.Count > 10) lCurCoreRatio.Add(TurboRatio[10] * getCPUClock());
                if (TurboRatio.Count > 11) lCurCoreRatio.Add(TurboRatio[11] * getCPUClock());
                if (TurboRatio.Count > 12) lCurCoreRatio.Add(TurboRatio[12] * getCPUClock());
                if (TurboRatio.Count > 13) lCurCoreRatio.Add(TurboRatio[13] * getCPUClock());
                if (TurboRatio.Count > 14) lCurCoreRatio.Add(TurboRatio[14] * getCPUClock());
                if (TurboRatio.Count > 15) lCurCoreRatio.Add(TurboRatio[15] * getCPUClock());
                if (TurboRatio.Count > 16) lCurCoreRatio.Add(TurboRatio[16] * getCPUClock());
                if (TurboRatio.Count > 17) lCurCoreRatio.Add(TurboRatio[17] * getCPUClock());
                if (TurboRatio.Count > 18) lCurCoreRatio.Add(TurboRatio[18] * getCPUClock());
                if (TurboRatio.Count > 19) lCurCoreRatio.Add(TurboRatio[19] * getCPUClock());
                if (TurboRatio.Count > 20) lCurCoreRatio.Add(TurboRatio[20] * getCPUClock());
                if (TurboRatio.Count > 21) lCurCoreRatio.Add(TurboRatio[21] * getCPUClock());
                if (TurboRatio.Count > 22) lCurCoreRatio.Add(TurboRatio[22] * getCPUClock());
                if (TurboRatio.Count > 23) lCurCoreRatio.Add(TurboRatio[23] * getCPUClock());
                if (TurboRatio.Count > 24) lCurCoreRatio.Add(TurboRatio[24] * getCPUClock());
                if (TurboRatio.Count > 25) lCurCoreRatio.Add(TurboRatio[25] * getCPUClock());
                if (TurboRatio.Count > 26) lCurCoreRatio.Add(TurboRatio[26] * getCPUClock());
                if (TurboRatio.Count > 27) lCurCoreRatio.Add(TurboRatio[27] * getCPUClock());
                if (TurboRatio.Count > 28) lCurCoreRatio.Add(TurboRatio[28] * getCPUClock());
                if (TurboRatio.Count > 29) lCurCoreRatio.Add(TurboRatio[29] * getCPUClock());
                if (TurboRatio.Count > 30) lCurCoreRatio.Add(TurboRatio[30] * getCPUClock());
                if (TurboRatio.Count > 31) lCurCoreRatio.Add(TurboRatio[31] * getCPUClock());
            }
            return lCurCoreRatio;
        }

        public override long checkOVSwitch()
        {
            long ret = 0;
            return ret;
        }

        /// <summary>
        /// Returns 0 on every call, so getVol's CPU_VOLTAGE case reduces to getVCoreOffset alone.
        /// </summary>
        public override long getVCoreVID()
        {
            long vid = 0;
            return vid;
        }

        /// <summary>
        /// Reads mailbox item 0x10 with index 0. A zero reply becomes -1, which matches the -1
        /// entry at the start of the Vol2 list; any other reply is clamped to 819..1843 and
        /// converted from 1/1024 steps to table units. For 1229, 1229 / 1024 = 1.2002, times 10000
        /// plus 5 is 12006.95, divided by 10 and truncated is 1200, and times 100 is 120000, shown
        /// as 1.2000. The clamp limits become 80000 and 180000.
        /// </summary>
        public override long getVCoreOffset()
        {
            long vid = 0;
            int buffer = 0;
            Class_MSICPUService.getMailBoxData(0x10, 0, ref buffer);
            vid = (buffer == 0) ? -1 : (buffer < 819 ? 819 : (buffer > 1843 ? 1843 : buffer));

            if (vid >= 0)
            {
                double x = Convert.ToDouble(vid) / 1024.0;
                vid = (Int32)(((x * 10000.0) + 5.0) / 10.0);
            }

            return (vid >= 0) ? (vid * 100) : vid;
        }

        /// <summary>
        /// Reports the same value as getSVIDOffset.
        /// </summary>
        public override long getSVIDMaxVol()
        {
            return getSVIDOffset();
        }

        /// <summary>
        /// Reads mailbox item 0x12 with index 0 and has no -1 result. A reply below 1229 is
        /// replaced by 1843 and one above 3112 by 3112, and the value is then converted as in
        /// getVCoreOffset. So 1843 gives 180000, and 3112 gives 303900, which is itself a Vol1
        /// entry.
        /// </summary>
        public override long getSVIDOffset()
        {
            long vcore = 0;
            int buffer = 0;
            Class_MSICPUService.getMailBoxData(0x12, 0, ref buffer);
            vcore = (buffer < 1229) ? 1843 : (buffer > 3112 ? 3112 : buffer);
            double x = Convert.ToDouble(vcore) / 1024.0;
            vcore = (Int32)(((x * 10000.0) + 5.0) / 10.0);
            return vcore * 100;
        }

        /// <summary>
        /// Same read and conversion as getVCoreOffset, but for mailbox index 2; getVol's
        /// RING_VOLTAGE case snaps the result to the Vol3 list.
        /// </summary>
        public override long getRingOffset()
        {
            long vid = 0;
            int buffer = 0;
            Class_MSICPUService.getMailBoxData(0x10, 2, ref buffer);
            vid = (buffer == 0) ? -1 : (buffer < 819 ? 819 : (buffer > 1843 ? 1843 : buffer));

            if (vid >= 0)
            {
                double x = Convert.ToDouble(vid) / 1024.0;
                vid = (Int32)(((x * 10000.0) + 5.0) / 10.0);
            }

            return (vid >= 0) ? (vid * 100) : vid;
        }

        /// <summary>
        /// Mailbox index 1 version of getVCoreOffset; getVol uses it for DDR_VREF_VOLTAGE_2
        /// together with the DDRRef5 list.
        /// </summary>
        public override long getGTOffset()
        {
            long vid = 0;
            int buffer = 0;
            Class_MSICPUService.getMailBoxData(0x10, 1, ref buffer);
            vid = (buffer == 0) ? -1 : (buffer < 819 ? 819 : (buffer > 1843 ? 1843 : buffer));

            if (vid >= 0)
            {
                double x = Convert.ToDouble(vid) / 1024.0;
                vid = (Int32)(((x * 10000.0) + 5.0) / 10.0);
            }

            return (vid >= 0) ? (vid * 100) : vid;
        }

        /// <summary>
        /// Does no clamping, converts only non-negative replies from 1/1024 steps, and multiplies
        /// every result by 100. A reply of 51 gives 51 / 1024 = 0.0498, then (498.05 + 5) / 10
        /// truncated to 50, then 5000; a reply of -1 gives -100. The Vol argument picks the offset
        /// slot, using the same numbers that setVol passes to setVolOffset.
        /// </summary>
        public override long getVolOffset(int Vol)
        {
            long vid = 0;
            int buffer = 0;
            Class_MSICPUService.getMailBoxOffsetData(Vol, ref buffer);
            vid = buffer;

            if (vid >= 0)
            {
                double x = Convert.ToDouble(vid) / 1024.0;
                vid = (Int32)(((x * 10000.0) + 5.0) / 10.0);
            }

            return vid * 100;
        }

        public override long checkCPUOVSwitch()
        {
            return 0;
        }

        /// <summary>
        /// Only the two sensor cases use a cache. CPU core temperature and TjMax are read from the
        /// CPU service on every call whatever bHWAction says, NORTH_BRIDGE_TEMPERATURE is fixed at
        /// 0, and unknown ids return 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int Value = 0;
            switch (Temp)
            {
                // The CPU reading is stored exactly as returned, with no range check.
                case (int)SYSTEMINFOR.CPU_TEMPERATURE1:
                    // Read Temperature
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_TEMPERATURE1) != "")
                        m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(240);
                    Value = m_CPUTemp;
                    break;
                case (int)SYSTEMINFOR.SYSTEM_TEMPERATURE1:
                    // A system reading of 255 or more is discarded and the previous m_SYSTemp
                    // kept.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSTEM_TEMPERATURE1) != "")
                    {
                        Value = Class_PELRAVELSuperIOService.hw_GetnVolt(144);
                        m_SYSTemp = ((Value < 255) ? Value : m_SYSTemp);
                    }
                    Value = m_SYSTemp;
                    break;
                case (int)SYSTEMINFOR.NORTH_BRIDGE_TEMPERATURE:
                    Value = 0;
                    break;
                case (int)SYSTEMINFOR.CPU_core_Temperature:
                    Value = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case (int)SYSTEMINFOR.CPU_core_TjMax:
                    Value = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                default:
                    break;
            }
            return Value;
        }

        /// <summary>
        /// Rebuilds csItem with the display strings for one item. The return value is set only by
        /// cases that format a numeric list, so the string-list cases (PLL override, fan threshold,
        /// phase and fan control) fill csItem but return 0.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();

            int count = 0;
            int ii = 0;
            string strVol;

            switch (Vol)
            {
                // CPU_RATIO lists the GPURatio entries with one decimal each, so 22 becomes
                // "22.0".
                case (int)SYSTEMINFOR.CPU_RATIO:
                    count = vt.GPURatio.Count();
                    for (ii = 0; ii < count; ii++)
                    {
                        strVol = String.Format("{0:0.0}", vt.GPURatio[ii]);
                        // Inserting at ii while ii counts up from 0 appends in order, so csItem
                        // ends up in the same order as the source list.
                        csItem.Insert(ii, strVol);
                    }
                    break;
                case (int)SYSTEMINFOR.BCLK_PLL_OVERRIDE:
                    for (ii = 0; ii < vt.PLLOverride.Count(); ii++)
                    {
                        csItem.Insert(ii, vt.PLLOverride[ii]);
                    }
                    break;
                case (int)SYSTEMINFOR.RING_RATIO:
                    count = vt.RingRatio.Count();
                    for (ii = 0; ii < count; ii++)
                    {
                        // A ring ratio of -1 is shown as "Auto".
                        if (vt.RingRatio[ii] == -1.0f)
                            strVol = "Auto";
                        else
                            strVol = String.Format("{0:0.0}", vt.RingRatio[ii]);
                        csItem.Insert(ii, strVol);
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_MULTIPLIER:
                    count = vt.Multiplier.Count();
                    for (ii = 0; ii < count; ii++)
                    {
                        strVol = String.Format("{0:0.0}", vt.Multiplier[ii]);
                        csItem.Insert(ii, strVol);
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_BASE_CLOCK:
                    count = vt.FSB.Count();
                    for (ii = 0; ii < count; ii++)
                    {
                        strVol = String.Format("{0:0.0}", vt.FSB[ii]);
                        csItem.Insert(ii, strVol);
                    }
                    break;
                case (int)SYSTEMINFOR.VCCIN_VOLTAGE:
                    count = vt.Vol1.Count();
                    for (ii = 0; ii < count; ii++)
                    {
                        // Voltage lists are stored scaled by 100000 and shown with four decimals,
                        // so 180000 becomes "1.8000". An entry of -1 is shown as "Auto", and the
                        // divided value passed alongside is ignored because that format string has
                        // no placeholder.
                        if (vt.Vol1[ii] == -1)
                            strVol = String.Format("Auto", vt.Vol1[ii] / 100000.0);
                        else
                            strVol = String.Format("{0:0.0000}", vt.Vol1[ii] / 100000.0);
                        csItem.Insert(ii, strVol);
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_VOLTAGE:
                    count = vt.Vol2.Count();
                    for (ii = 0; ii < count; ii++)
                    {
                        if (vt.Vol2[ii] == -1)
                            strVol = String.Format("Auto", vt.Vol2[ii] / 100000.0);
                        else
                            strVol = String.Format("{0:0.0000}", vt.Vol2[ii] / 100000.0);
                        csItem.Insert(ii, strVol);
                    }
                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE:
                    count = vt.Vol3.Count();
                    for (ii = 0; ii < count; ii++)
                    {
                        if (vt.Vol3[ii] == -1)
                            strVol = String.Format("Auto", vt.Vol3[ii] / 100000.0);
                        else
                            strVol = String.Format("{0:0.0000}", vt.Vol3[ii] / 100000.0);
                        csItem.Insert(ii, strVol);
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_VCCIO_VOLTAGE:
                    count = vt.Vol4.Count();
                    for (ii = 0; ii < count; ii++)
                    {
                        strVol = String.Format("{0:0.0000}", vt.Vol4[ii] / 100000.0);
                        csItem.Insert(ii, strVol);
                    }
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE_1:
                    count = vt.Vol5.Count();
                    for (ii = 0; ii < count; ii++)
                    {
                        strVol = String.Format("{0:0.0000}", vt.Vol5[ii] / 100000.0);
                        csItem.Insert(ii, strVol);
                    }
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE_2:
                    count = vt.Vol6.Count();
                    for (ii = 0; ii < count; ii++)
                    {
                        strVol = String.Format("{0:0.0000}", vt.Vol6[ii] / 100000.0);
                        csItem.Insert(ii, strVol);
                    }
                    break;
                case (int)SYSTEMINFOR.DDR_VOLTAGE_REF:
                    count = vt.DDRRef.Count();
                    for (ii = 0; ii < count; ii++)
                    {
                        strVol = String.Format("{0:0.0000}", vt.DDRRef[ii] / 100000.0);
                        csItem.Insert(ii, strVol);
                    }
                    break;
                case (int)SYSTEMINFOR.DDR_VPP_VOLTAGE_1:
                    count = vt.DDRRef2.Count();
                    for (ii = 0; ii < count; ii++)
                    {
                        strVol = String.Format("{0:0.0000}", vt.DDRRef2[ii] / 100000.0);
                        csItem.Insert(ii, strVol);
                    }
                    break;
                case (int)SYSTEMINFOR.DDR_VPP_VOLTAGE_2:
                    count = vt.DDRRef3.Count();
                    for (ii = 0; ii < count; ii++)
                    {
                        strVol = String.Format("{0:0.0000}", vt.DDRRef3[ii] / 100000.0);
                        csItem.Insert(ii, strVol);
                    }
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_VOLTAGE_1:
                    count = vt.DDRRef4.Count();
                    for (ii = 0; ii < count; ii++)
                    {
                        strVol = String.Format("{0:0.0000}", vt.DDRRef4[ii] / 100000.0);
                        csItem.Insert(ii, strVol);
                    }
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_VOLTAGE_2:
                    count = vt.DDRRef5.Count();
                    for (ii = 0; ii < count; ii++)
                    {
                        if (vt.DDRRef5[ii] == -1)
                            strVol = String.Format("Auto", vt.DDRRef5[ii] / 100000.0);
                        else
                            strVol = String.Format("{0:0.0000}", vt.DDRRef5[ii] / 100000.0);
                        csItem.Insert(ii, strVol);
                    }
                    break;
                case (int)SYSTEMINFOR.Voltage_1D05_VOLTAGE:
                    count = vt.DDRRef6.Count();
                    for (ii = 0; ii < count; ii++)
                    {
                        strVol = String.Format("{0:0.0000}", vt.DDRRef6[ii] / 100000.0);
                        csItem.Insert(ii, strVol);
                    }
                    break;
                case (int)SYSTEMINFOR.Voltage_1DUS_VOLTAGE:
                    count = vt.DDRRef7.Count();
                    for (ii = 0; ii < count; ii++)
                    {
                        strVol = String.Format("{0:0.0000}", vt.DDRRef7[ii] / 100000.0);
                        csItem.Insert(ii, strVol);
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_VCORE_OFFSET:
                case (int)SYSTEMINFOR.RING_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.SA_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.AIO_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.RFO_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.GT_VOLTAGE_OFFSET:
                    // All six offset items list the VolOffset1 strings. buildVolOffsetTable1 to 6
                    // all produce 0 to 99000 in steps of 100, and VolOffset1 is filled whenever
                    // CPU_VCORE_OFFSET has a label, which SystemInfor gives it.
                    count = vt.VolOffset1.Count();
                    for (ii = 0; ii < count; ii++)
                    {
                        strVol = String.Format("{0:0.0000}", vt.VolOffset1[ii] / 100000.0);
                        csItem.Insert(ii, strVol);
                    }
                    break;
                case (int)SYSTEMINFOR.Fan_Threshold:
                    for (ii = 0; ii < csFanThreshold.Count(); ii++)
                        csItem.Insert(ii, csFanThreshold[ii]);
                    break;
                case (int)SYSTEMINFOR.CPU_PLL_Phase:
                    for (ii = 0; ii < csPhase1.Count(); ii++)
                        csItem.Insert(ii, csPhase1[ii]);
                    break;
                // Phase items 2 to 6 share one list of choices.
                case (int)SYSTEMINFOR.CPU_PLL_Phase + 1:
                case (int)SYSTEMINFOR.CPU_PLL_Phase + 2:
                case (int)SYSTEMINFOR.CPU_PLL_Phase + 3:
                case (int)SYSTEMINFOR.CPU_PLL_Phase + 4:
                case (int)SYSTEMINFOR.CPU_PLL_Phase + 5:
                    for (ii = 0; ii < csPhase2To6.Count(); ii++)
                        csItem.Insert(ii, csPhase2To6[ii]);
                    break;
                case (int)SYSTEMINFOR.CPU_Fan_Control:
                case (int)SYSTEMINFOR.CPU_Fan2_Control:
                case (int)SYSTEMINFOR.SYS_Fan_Control:
                case (int)SYSTEMINFOR.SYS_Fan2_Control:
                case (int)SYSTEMINFOR.SYS_Fan3_Control:
                case (int)SYSTEMINFOR.SYS_Fan4_Control:
                    for (ii = 0; ii < csFanCtl.Count(); ii++)
                        csItem.Insert(ii, csFanCtl[ii]);
                    break;
                default:
                    break;
            }

            return count;
        }

        public override double getCPUClock(bool bHWAction = false)
        {
            double value = 0;
            // bHWAction is not consulted; each call asks the clock service.
            value = Class_PELRAVELClockService.GetClockValue();
            return value;
        }

        /// <summary>
        /// Passes fsb to the clock service with an empty string whatever blck holds, and returns
        /// false every time.
        /// </summary>
        public override bool setCPUClock(double fsb, string blck = "")
        {
            Class_PELRAVELClockService.SetClockValue(fsb, "");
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

        public override void setCoreCPUMutilper(List<float> ratio)
        {
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }

        /// <summary>
        /// Reads the current word with command 0x80000010, clears its low byte and writes it back
        /// with command 0x80000011, both through MSR 0x150. The value argument is not used, so eax
        /// 0x00002A2A is written back as 0x00002A00.
        /// </summary>
        public override void setCPUMutilperMailbox(float value)
        {
            uint edx = 0, eax = 0;
            Class_PELRAVELCommService.writeMSR(0x150, 0, 0x80000010);
            eax = Class_PELRAVELCommService.readMSR(0x150, ref edx);
            eax = eax & Convert.ToUInt32(0xFFFFFF00);
            Class_PELRAVELCommService.writeMSR(0x150, eax, 0x80000011);
        }

        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }

        /// <summary>
        /// While a fan write is in progress the hardware read is skipped and the cached speed
        /// returned. Otherwise a reading of 0x4444 (17476) or more is dropped and the previous
        /// speed kept.
        /// </summary>
        public override int getCPUFan(bool bHWAction = false)
        {
            int value = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_Fan_Control) != "")
                {
                    value = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(194);
                    if (value < 0x4444)
                        m_CPUFan = value;
                }
            }
            return m_CPUFan;
        }

        public override int getCPUFan2(bool bHWAction = false)
        {
            int value = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_Fan2_Control) != "")
                {
                    value = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(192);
                    if (value < 0x4444)
                        m_CPUFan2 = value;
                }
            }
            return m_CPUFan2;
        }

        public override int getSYSFan1(bool bHWAction = false)
        {
            int value = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYS_Fan_Control) != "")
                {
                    value = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(196);
                    if (value < 0x4444)
                        m_SYSFan1 = value;
                }
            }
            return m_SYSFan1;
        }

        public override int getSYSFan2(bool bHWAction = false)
        {
            int value = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYS_Fan2_Control) != "")
                {
                    value = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(198);
                    if (value < 0x4444)
                        m_SYSFan2 = value;
                }
            }
            return m_SYSFan2;
        }

        public override int getSYSFan3(bool bHWAction = false)
        {
            int value = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYS_Fan3_Control) != "")
                {
                    value = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(200);
                    if (value < 0x4444)
                        m_SYSFan3 = value;
                }
            }
            return m_SYSFan3;
        }

        /// <summary>
        /// Unlike the fan getters above, this one ignores bsetFanControl and stores any reading,
        /// and a value above 0x4444 is hidden only on return, as 0. It reads hw_GetnFanSpeed with
        /// 192, the same argument getCPUFan2 uses.
        /// </summary>
        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYS_Fan4_Control) != "")
                m_SYSFan4 = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(192);
            return (m_SYSFan4 > 0x4444) ? 0 : m_SYSFan4;
        }

        public override int getSYSFan5(bool bHWAction = false)
        {
            // Resets the cache to 0 and returns 0 on every call.
            return m_SYSFan5 = 0;
        }

        /// <summary>
        /// Returns the item's value divided by 100000 and reports the matching table index through
        /// pos1. pos starts at 0 and changes only inside a refresh, so with bHWAction false, or for
        /// an item without a label, pos1 is 0 even though the value is the cached one. A reading
        /// with no table match gives pos1 of -1.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            int pos = 0;
            float value = 0.0f;
            byte vol = 0;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPU_FREQUENCY:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GPU_FREQUENCY) != "")
                    {
                        int ratio = 0;

                        // The GPU frequency is ratio * clock / 2, stored times 100000 so that the
                        // final division cancels out: ratio 22 at clock 100 gives 1100. A clock of
                        // 0 is replaced by 100; otherwise getCPUClock is queried a second time for
                        // the value that is used.
                        ratio = Class_PELRAVELCommService.readMemory(0xFED15949);
                        double o1 = this.getCPUClock(true) == 0 ? 100 : this.getCPUClock();
                        m_GPUFrequency = ratio * (float)(o1 / 2.0f) * 100000;
                    }
                    value = m_GPUFrequency;
                    break;
                case (int)SYSTEMINFOR.GPU_FREQUENCY_MUL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GPU_FREQUENCY) != "")
                    {
                        int ratio = 0;

                        ratio = Class_PELRAVELCommService.readMemory(0xFED15949);
                        // Only an exact match in GPURatio gives an index; any other ratio leaves
                        // pos at -1.
                        pos = vt.GPURatio.IndexOf(ratio);
                    }
                    value = pos;
                    break;
                case (int)SYSTEMINFOR.RING_RATIO:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RING_RATIO) != "")
                    {
                        // A set multiplier of 0 or 80 is looked up as -1, the Auto entry. This
                        // call also refreshes the shared m_RingMutilper.
                        float Rat80 = getRingsetMutilper(true);
                        float Rat = (Rat80 == 0.0f || Rat80 == 80.0f) ? -1.0f : Rat80;
                        pos = vt.RingRatio.IndexOf(Rat);
                    }
                    value = pos;
                    break;
                case (int)SYSTEMINFOR.VCCIN_VOLTAGE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCCIN_VOLTAGE) != "")
                    {
                        m_Vol1 = getSVIDOffset();
                        // Snaps the reading to the nearest Vol1 entry. OrderBy sorts by absolute
                        // difference and is stable, so among ties First takes the lowest-index
                        // entry. A reading of 123456 is 44 from 123500 and 56 from 123400, so
                        // 123500 is chosen and replaces m_Vol1.
                        pos = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => this.GetVoltageDiscount(m_Vol1, p)).First());
                        if (pos >= 0 && pos < vt.Vol1.Count) m_Vol1 = vt.Vol1[pos];
                    }
                    value = m_Vol1;
                    break;
                case (int)SYSTEMINFOR.CPU_VOLTAGE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_VOLTAGE) != "")
                    {
                        // getVCoreVID adds 0, so this is the converted mailbox offset alone; its
                        // -1 result for a zero reply snaps to the -1 entry at index 0 of Vol2.
                        m_Vol2 = getVCoreVID() + getVCoreOffset();
                        pos = vt.Vol2.IndexOf(vt.Vol2.OrderBy(p => this.GetVoltageDiscount(m_Vol2, p)).First());
                        if (pos >= 0 && pos < vt.Vol2.Count) m_Vol2 = vt.Vol2[pos];
                    }
                    value = m_Vol2;
                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RING_VOLTAGE) != "")
                    {
                        m_Vol3 = getRingOffset();
                        pos = vt.Vol3.IndexOf(vt.Vol3.OrderBy(p => this.GetVoltageDiscount(m_Vol3, p)).First());
                        if (pos >= 0 && pos < vt.Vol3.Count) m_Vol3 = vt.Vol3[pos];
                    }
                    value = m_Vol3;
                    break;
                case (int)SYSTEMINFOR.CPU_VCCIO_VOLTAGE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_VCCIO_VOLTAGE) != "")
                    {
                        // The VCCIO value comes from one SMBus byte looked up exactly in
                        // Vol4ToSMBVal. A byte missing from that list leaves pos at -1 and m_Vol4
                        // unchanged.
                        vol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        pos = vt.Vol4ToSMBVal.IndexOf(vol);
                        if (pos >= 0 && pos < vt.Vol4.Count()) m_Vol4 = vt.Vol4[pos];
                    }
                    value = m_Vol4;
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE_1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE_1) != "")
                    {
                        // The pv3203 register value is multiplied by 100 into table units and
                        // snapped to the nearest Vol5 entry, so 1354 becomes 135400 and then
                        // 135000 (1.3500). setVol divides by 100 again when it writes.
                        m_Vol5 = (pv3203.getVolReg((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV) * 100L);
                        m_Vol5 = vt.Vol5.OrderBy(p => this.GetVoltageDiscount(m_Vol5, p)).First();
                        pos = vt.Vol5.IndexOf(m_Vol5);
                    }
                    value = m_Vol5;
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE_2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE_2) != "")
                    {
                        m_Vol6 = (pv3203.getVolReg((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV) * 100L);
                        m_Vol6 = vt.Vol6.OrderBy(p => this.GetVoltageDiscount(m_Vol6, p)).First();
                        pos = vt.Vol6.IndexOf(m_Vol6);
                    }
                    value = m_Vol6;
                    break;
                case (int)SYSTEMINFOR.DDR_VOLTAGE_REF:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VOLTAGE_REF) != "")
                    {
                        // Each register-mapped DDR item looks up its SMBus byte in the matching
                        // ToSMBVal list and keeps the old value when the byte is not found.
                        vol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        pos = vt.DDRRefToSMBVal.IndexOf(vol);
                        if (pos >= 0 && pos < vt.DDRRef.Count()) m_RefVol1 = vt.DDRRef[pos];
                    }
                    value = m_RefVol1;
                    break;
                case (int)SYSTEMINFOR.DDR_VPP_VOLTAGE_1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VPP_VOLTAGE_1) != "")
                    {
                        vol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        pos = vt.DDRRef2ToSMBVal.IndexOf(vol);
                        if (pos >= 0 && pos < vt.DDRRef2.Count()) m_RefVol2 = vt.DDRRef2[pos];
                    }
                    value = m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.DDR_VPP_VOLTAGE_2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VPP_VOLTAGE_2) != "")
                    {
                        vol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        pos = vt.DDRRef3ToSMBVal.IndexOf(vol);
                        if (pos >= 0 && pos < vt.DDRRef3.Count()) m_RefVol3 = vt.DDRRef3[pos];
                    }
                    value = m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_VOLTAGE_1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF_VOLTAGE_1) != "")
                    {
                        vol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        pos = vt.DDRRef4ToSMBVal.IndexOf(vol);
                        if (pos >= 0 && pos < vt.DDRRef4.Count()) m_RefVol4 = vt.DDRRef4[pos];
                    }
                    value = m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_VOLTAGE_2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF_VOLTAGE_2) != "")
                    {
                        // Uses the mailbox index 1 reading with the DDRRef5 list, which has the
                        // same -1 entry and the same 80000 to 210000 range as Vol2.
                        m_RefVol5 = getGTOffset();
                        pos = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => this.GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos >= 0 && pos < vt.DDRRef5.Count) m_RefVol5 = vt.DDRRef5[pos];
                    }
                    value = m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.Voltage_1D05_VOLTAGE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Voltage_1D05_VOLTAGE) != "")
                    {
                        vol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        pos = vt.DDRRef6ToSMBVal.IndexOf(vol);
                        if (pos >= 0 && pos < vt.DDRRef6.Count()) m_RefVol6 = vt.DDRRef6[pos];
                    }
                    value = m_RefVol6;
                    break;
                case (int)SYSTEMINFOR.Voltage_1DUS_VOLTAGE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Voltage_1DUS_VOLTAGE) != "")
                    {
                        vol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        pos = vt.DDRRef7ToSMBVal.IndexOf(vol);
                        if (pos >= 0 && pos < vt.DDRRef7.Count()) m_RefVol7 = vt.DDRRef7[pos];
                    }
                    value = m_RefVol7;
                    break;
                case (int)SYSTEMINFOR.CPU_VCORE_OFFSET:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_VCORE_OFFSET) != "")
                    {
                        // Offsets are matched exactly rather than snapped. getVolOffset returns
                        // multiples of 100, so any result from 0 to 99000 is found in VolOffset1
                        // and anything else gives pos -1.
                        m_VolOffset1 = getVolOffset(0);
                        pos = vt.VolOffset1.IndexOf(m_VolOffset1);
                    }
                    value = m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE_OFFSET:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RING_VOLTAGE_OFFSET) != "")
                    {
                        // Slot 2 feeds the ring offset and slot 1 the SA offset, matching the
                        // slots setVol uses for these items.
                        m_VolOffset2 = getVolOffset(2);
                        pos = vt.VolOffset2.IndexOf(m_VolOffset2);
                    }
                    value = m_VolOffset2;
                    break;
                case (int)SYSTEMINFOR.SA_VOLTAGE_OFFSET:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SA_VOLTAGE_OFFSET) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos = vt.VolOffset3.IndexOf(m_VolOffset3);
                    }
                    value = m_VolOffset3;
                    break;
                case (int)SYSTEMINFOR.AIO_VOLTAGE_OFFSET:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.AIO_VOLTAGE_OFFSET) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos = vt.VolOffset4.IndexOf(m_VolOffset4);
                    }
                    value = m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.RFO_VOLTAGE_OFFSET:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RFO_VOLTAGE_OFFSET) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos = vt.VolOffset5.IndexOf(m_VolOffset5);
                    }
                    value = m_VolOffset5;
                    break;
                case (int)SYSTEMINFOR.GT_VOLTAGE_OFFSET:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GT_VOLTAGE_OFFSET) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos = vt.VolOffset6.IndexOf(m_VolOffset6);
                    }
                    value = m_VolOffset6;
                    break;

                //+++ Read HW Voltage
                case (int)SYSTEMINFOR.HW_VCCIN_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VCCIN_VOL) != "")
                    {
                        // HW_ values come back as reading / 1000, because the stored value is
                        // multiplied by 100 and getVol then divides by 100000. A raw 900, doubled
                        // to 1800, returns 1.8.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(128) * 2.0f;
                    }
                    value = m_HWVol1 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_CPU_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_CPU_VOL) != "")
                    {
                        int ii = 0;
                        // Reads at most seven times while the result is zero or negative; the
                        // break fires on the seventh read, when ii has reached 6, so a sensor
                        // stuck at 0 returns 0 after seven tries.
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (ii > 5)
                                break;
                            ii++;
                        } while (m_HWVol2 <= 0);
                    }
                    value = m_HWVol2 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_33V_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_33V_VOL) != "")
                    {
                        int ii = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2.0f;
                            if (ii > 5)
                                break;
                            ii++;
                        } while (m_HWVol3 <= 0);
                    }
                    value = m_HWVol3 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_5V_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_5V_VOL) != "")
                    {
                        int ii = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(140) * 2.0f;
                            if (ii > 5)
                                break;
                            ii++;
                        } while (m_HWVol4 <= 0);
                    }
                    value = m_HWVol4 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_5VSB_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_5VSB_VOL) != "")
                    {
                        int ii = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                            if (ii > 5)
                                break;
                            ii++;
                        } while (m_HWVol5 <= 0);
                    }
                    value = m_HWVol5 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_12V_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_12V_VOL) != "")
                    {
                        int ii = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(133);
                            if (ii > 5)
                                break;
                            ii++;
                        } while (m_HWVol6 <= 0);
                    }
                    value = m_HWVol6 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_DRAM1_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_DRAM1_VOL) != "")
                    {
                        int ii = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (ii > 5)
                                break;
                            ii++;
                        } while (m_HWVol7 <= 0);
                    }
                    // Multiplying by 100000 instead of 100 makes this item return the raw reading
                    // unscaled.
                    value = m_HWVol7 * 100000;
                    break;

                default:
                    break;
            }
            pos1 = pos;
            return value / 100000.0f;
        }

        /// <summary>
        /// Returns a table index, not a value: the position of the item's default in its list, or
        /// -1 when the default is absent or the id is not handled. Each case that reads element 0
        /// of its list throws if that table was not built.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double value = -1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RING_RATIO:
                    float fOut = 0.0f;
                    fOut = getDefaultRingMutilper();
                    // A default ring multiplier of 0 or 80 maps to index 0; any other value is
                    // truncated and looked up exactly in RingRatio.
                    if ((int)fOut == 0 || (int)fOut == 80)
                    {
                        value = 0;
                    }
                    else
                    {
                        value = vt.RingRatio.IndexOf((float)(int)fOut);
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_MULTIPLIER:
                    int max = 0, min = 0;
                    // The default CPU ratio is the index of the maximum non-turbo ratio in
                    // Multiplier.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref max, ref min);
                    value = vt.Multiplier.IndexOf((float)max);
                    break;
                case (int)SYSTEMINFOR.GPU_FREQUENCY_MUL:
                    if (SystemInfor((int)SYSTEMINFOR.GPU_FREQUENCY) != "")
                    {
                        int ratio = 0;

                        // Reads the default GPU ratio from a fixed memory address, different from
                        // the one getVol reads, and looks it up exactly in GPURatio.
                        ratio = Class_PELRAVELCommService.readMemory(0xFED15998);
                        value = Convert.ToDouble(vt.GPURatio.IndexOf(ratio));
                    }
                    break;
                case (int)SYSTEMINFOR.VCCIN_VOLTAGE:
                    // Vol1 has no -1 entry, so the default stays 180000, at index (180000 -
                    // 120000) / 100 = 600.
                    long Vcore1 = 180000;
                    if (vt.Vol1[0] < 0) Vcore1 = -1;
                    value = vt.Vol1.IndexOf(Vcore1);
                    break;
                case (int)SYSTEMINFOR.CPU_VOLTAGE:
                    // buildVolTable2 puts -1 first, so Vcore2 becomes -1 and the default is index
                    // 0, the Auto entry; the 120000 literal is used only when the list starts with
                    // a real voltage.
                    long Vcore2 = 120000;
                    if (vt.Vol2[0] < 0) Vcore2 = -1;
                    value = vt.Vol2.IndexOf(Vcore2);
                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE:
                    long Vcore3 = 120000;
                    if (vt.Vol3[0] < 0) Vcore3 = -1;
                    value = vt.Vol3.IndexOf(Vcore3);
                    break;
                case (int)SYSTEMINFOR.CPU_VCCIO_VOLTAGE:
                    // For register-mapped items the default is wherever register byte 0 sits:
                    // index 35 in Vol4ToSMBVal, after the 35 entries for bytes 163 down to 129.
                    value = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE_1:
                    // Vol5 starts at 60000 in steps of 1000, so 120000 is at index 60.
                    long Vcore5 = 120000;
                    if (vt.Vol5[0] < 0) Vcore5 = -1;
                    value = vt.Vol5.IndexOf(Vcore5);
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE_2:
                    long Vcore6 = 120000;
                    if (vt.Vol6[0] < 0) Vcore6 = -1;
                    value = vt.Vol6.IndexOf(Vcore6);
                    break;
                case (int)SYSTEMINFOR.DDR_VOLTAGE_REF:
                    // Byte 0 follows the 126 entries for 254 down to 129 in DDRRefToSMBVal and
                    // DDRRef2ToSMBVal, so the default is 126. DDRRef3 and DDRRef4 put byte 0 at
                    // index 96, DDRRef6 at 35 and DDRRef7 at 70.
                    value = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.DDR_VPP_VOLTAGE_1:
                    value = vt.DDRRef2ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.DDR_VPP_VOLTAGE_2:
                    value = vt.DDRRef3ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_VOLTAGE_1:
                    value = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_VOLTAGE_2:
                    long Vcore18 = 100000;
                    // DDRRef5 also starts with -1, so this default is index 0.
                    if (vt.DDRRef5[0] < 0) Vcore18 = -1;
                    value = vt.DDRRef5.IndexOf(Vcore18);
                    break;
                case (int)SYSTEMINFOR.Voltage_1D05_VOLTAGE:
                    value = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.Voltage_1DUS_VOLTAGE:
                    value = vt.DDRRef7ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.CPU_VCORE_OFFSET:
                case (int)SYSTEMINFOR.RING_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.SA_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.AIO_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.RFO_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.GT_VOLTAGE_OFFSET:
                    // Every offset item defaults to the index of 0 in VolOffset2: 0 when that list
                    // is built, -1 when it is empty.
                    value = vt.VolOffset2.IndexOf(0);
                    break;

                default:
                    break;
            }
            return value;
        }

        /// <summary>
        /// pos must be a valid index into the item's list, or the indexer throws. Voltage items
        /// warn at or above their upper threshold, so the Vol2 entry 130000 warns and 129900 does
        /// not; the base clock warns outside 97 to 103.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            var warning = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.CPU_BASE_CLOCK:
                    if (vt.FSB[pos] > (float)VOLTAGE_THRESHOLD.FSB_Upper
                        || vt.FSB[pos] < (float)VOLTAGE_THRESHOLD.FSB_Lower) warning = true;
                    break;
                case (int)SYSTEMINFOR.VCCIN_VOLTAGE:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper) warning = true;
                    break;
                case (int)SYSTEMINFOR.CPU_VOLTAGE:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper) warning = true;
                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper) warning = true;
                    break;
                case (int)SYSTEMINFOR.CPU_VCCIO_VOLTAGE:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper) warning = true;
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE_1:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper) warning = true;
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE_2:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper) warning = true;
                    break;
                case (int)SYSTEMINFOR.DDR_VOLTAGE_REF:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper) warning = true;
                    break;
                case (int)SYSTEMINFOR.DDR_VPP_VOLTAGE_1:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper) warning = true;
                    break;
                case (int)SYSTEMINFOR.DDR_VPP_VOLTAGE_2:
                    if (vt.DDRRef3[pos] >= (int)VOLTAGE_THRESHOLD.RefVol3_Upper) warning = true;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_VOLTAGE_1:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper) warning = true;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_VOLTAGE_2:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper) warning = true;
                    break;
                case (int)SYSTEMINFOR.Voltage_1D05_VOLTAGE:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper) warning = true;
                    break;
                case (int)SYSTEMINFOR.Voltage_1DUS_VOLTAGE:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper) warning = true;
                    break;
                // The core and ring offsets share the 5000 threshold, SA uses 10000, and the AIO,
                // RFO and GT offsets share 20000 and are checked against VolOffset4.
                case (int)SYSTEMINFOR.CPU_VCORE_OFFSET:
                case (int)SYSTEMINFOR.RING_VOLTAGE_OFFSET:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper) warning = true;
                    break;
                case (int)SYSTEMINFOR.SA_VOLTAGE_OFFSET:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper) warning = true;
                    break;
                case (int)SYSTEMINFOR.AIO_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.RFO_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.GT_VOLTAGE_OFFSET:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper) warning = true;
                    break;
                default:
                    break;
            }
            return warning;
        }
        /// <summary>
        /// For voltage items, sets minIndex to 0 and maxIndex to the index of the entry nearest the
        /// upper threshold, using the same nearest-value search as getVol. First throws on an empty
        /// list, so the table must be built, and unknown ids leave both outputs unchanged.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string str;
            int minValue;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.CPU_BASE_CLOCK:
                    // The base-clock bounds need exact entries of 97 and 103; if either is
                    // missing, that bound falls back to the first or last index.
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (int)SYSTEMINFOR.VCCIN_VOLTAGE:
                    // The nearest Vol1 entry to 230000 is 230000 itself, at index 1100; the round
                    // trip through a string gives back the same integer.
                    str = vt.Vol1.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    minValue = (int)Convert.ToDouble(str);
                    if (vt.Vol1.IndexOf(minValue) > -1) maxIndex = vt.Vol1.IndexOf(minValue);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.CPU_VOLTAGE:
                    // Vol2's threshold of 130000 sits at index 1 + (130000 - 80000) / 100 = 501,
                    // counting the leading -1.
                    minValue = (int)vt.Vol2.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    if (vt.Vol2.IndexOf(minValue) > -1) maxIndex = vt.Vol2.IndexOf(minValue);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE:
                    minValue = (int)vt.Vol3.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(minValue) > -1) maxIndex = vt.Vol3.IndexOf(minValue);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.CPU_VCCIO_VOLTAGE:
                    minValue = (int)vt.Vol4.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(minValue) > -1) maxIndex = vt.Vol4.IndexOf(minValue);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE_1:
                    // For Vol5 the 140000 threshold is at index 80.
                    minValue = (int)vt.Vol5.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(minValue) > -1) maxIndex = vt.Vol5.IndexOf(minValue);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE_2:
                    minValue = (int)vt.Vol6.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(minValue) > -1) maxIndex = vt.Vol6.IndexOf(minValue);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DDR_VOLTAGE_REF:
                    minValue = (int)vt.DDRRef.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(minValue) > -1) maxIndex = vt.DDRRef.IndexOf(minValue);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DDR_VPP_VOLTAGE_1:
                    minValue = (int)vt.DDRRef2.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                    if (vt.DDRRef2.IndexOf(minValue) > -1) maxIndex = vt.DDRRef2.IndexOf(minValue);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DDR_VPP_VOLTAGE_2:
                    minValue = (int)vt.DDRRef3.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol3_Upper, p)).First();
                    if (vt.DDRRef3.IndexOf(minValue) > -1) maxIndex = vt.DDRRef3.IndexOf(minValue);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_VOLTAGE_1:
                    minValue = (int)vt.DDRRef4.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                    if (vt.DDRRef4.IndexOf(minValue) > -1) maxIndex = vt.DDRRef4.IndexOf(minValue);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_VOLTAGE_2:
                    minValue = (int)vt.DDRRef5.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(minValue) > -1) maxIndex = vt.DDRRef5.IndexOf(minValue);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Voltage_1D05_VOLTAGE:
                    minValue = (int)vt.DDRRef6.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                    if (vt.DDRRef6.IndexOf(minValue) > -1) maxIndex = vt.DDRRef6.IndexOf(minValue);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Voltage_1DUS_VOLTAGE:
                    minValue = (int)vt.DDRRef7.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                    if (vt.DDRRef7.IndexOf(minValue) > -1) maxIndex = vt.DDRRef7.IndexOf(minValue);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.CPU_VCORE_OFFSET:
                case (int)SYSTEMINFOR.RING_VOLTAGE_OFFSET:
                    // The core and ring offsets both use VolOffset1 with the 5000 threshold, which
                    // is at index 50. When no match is found, offset items fall back to the last
                    // index rather than 0.
                    minValue = (int)vt.VolOffset1.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset2_Upper, p)).First();
                    if (vt.VolOffset1.IndexOf(minValue) > -1) maxIndex = vt.VolOffset1.IndexOf(minValue);
                    else maxIndex = vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.SA_VOLTAGE_OFFSET:
                    minValue = (int)vt.VolOffset3.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    if (vt.VolOffset3.IndexOf(minValue) > -1) maxIndex = vt.VolOffset3.IndexOf(minValue);
                    else maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.AIO_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.RFO_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.GT_VOLTAGE_OFFSET:
                    minValue = (int)vt.VolOffset4.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    if (vt.VolOffset4.IndexOf(minValue) > -1) maxIndex = vt.VolOffset4.IndexOf(minValue);
                    else maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Absolute difference of the two values, taken as the square root of the square: 123456
        /// and 123500 give 44. Both values are cast to int first.
        /// </summary>
        private int GetVoltageDiscount(long a, long b)
        {
            int c = (int)a - (int) b;
            double dPow = Math.Pow(c, 2);
            double dSqrt = Math.Sqrt(dPow);
            return (int)dSqrt;
        }
        /// <summary>
        /// Divides the SuperIO reading by 1000; with bHWAction false it returns the last value.
        /// </summary>
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(139) / 1000f;
            return m_GPUSensorVolt;
        }

        /// <summary>
        /// With more than seven cores the SuperIO reading is tried first, with the same seven-read
        /// retry as getVol, and MSR 0x198 is used only if that reading is below 0.5. With seven or
        /// fewer cores, including the 0 that m_CoreNo holds before getCPUCoreAndThreadNumber runs,
        /// the MSR is read directly. The MSR path divides edx by 8192, so 9830 gives about 1.2.
        /// </summary>
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                if (m_CoreNo > 7)
                {
                    int ii = 0;
                    do
                    {
                        m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(138) / 1000f;
                        if (ii > 5)
                            break;
                        ii++;
                    } while (m_CPUSensorVolt <= 0);

                    if (m_CPUSensorVolt < 0.5f)
                    {
                        uint edx = 0, eax = 0;
                        eax = Class_PELRAVELCommService.readMSR(0x198, ref edx);
                        m_CPUSensorVolt = edx / 8192f;
                    }
                }
                else
                {
                    uint edx = 0, eax = 0;
                    eax = Class_PELRAVELCommService.readMSR(0x198, ref edx);
                    m_CPUSensorVolt = edx / 8192f;
                }
            }
            return m_CPUSensorVolt;
        }

        /// <summary>
        /// Raw reading / 1000 times 2, so 1650 gives 3.3. get5SensorVolt multiplies by 5 and
        /// get12SensorVolt by 12, so a raw 1000 gives 5.0 and 12.0 there; all three use the same
        /// seven-read retry.
        /// </summary>
        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int ii = 0;
                do
                {
                    m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(131) / 1000f * 2.0f;
                    if (ii > 5)
                        break;
                    ii++;
                } while (m_33SensorVolt <= 0);
            }
            return m_33SensorVolt;
        }
        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int ii = 0;
                do
                {
                    m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(129) / 1000f * 5.0f;
                    if (ii > 5)
                        break;
                    ii++;
                } while (m_5SensorVolt <= 0);
            }
            return m_5SensorVolt;
        }
        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int ii = 0;
                do
                {
                    m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(132) / 1000f * 12.0f;
                    if (ii > 5)
                        break;
                    ii++;
                } while (m_12SensorVolt <= 0);
            }
            return m_12SensorVolt;
        }
        /// <summary>
        /// Builds 1841 entries from 120000 to 304000 in steps of 100, with index ii in Vol1ToSMBVal
        /// and register byte 71 + ii / 10 in VCCINToSMBVal. Integer division makes ten neighbouring
        /// entries share a byte: index 600 (180000) maps to 131, and index 1840 to 255, the top of
        /// the byte range. Math.Abs changes nothing, since every term is positive.
        /// </summary>
        private void buildVolTable1()
        {
            for (int ii = 0; ii <= 1840; ii++)
            {
                vt.Vol1ToSMBVal.Add(ii);
                vt.Vol1.Add(120000L + Math.Abs(ii * 184000L / 1840L));
                VCCINToSMBVal.Add(71 + ii/10);
            }
        }
        /// <summary>
        /// Index 0 is the -1 Auto entry, followed by 1301 entries from 80000 to 210000 in steps of
        /// 100, so value v sits at index 1 + (v - 80000) / 100. The ToSMBVal list carries -1 at the
        /// same position so the two lists stay aligned.
        /// </summary>
        private void buildVolTable2()
        {
            long end = 1300;
            long ratio = 210000;
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);
            for (int ii = 0; ii <= end; ii++)
            {
                vt.Vol2ToSMBVal.Add(ii);
                vt.Vol2.Add(80000L + Math.Abs(ii * (ratio - 80000L) / end));
            }
        }
        /// <summary>
        /// Same layout as Vol2, used for the ring voltage.
        /// </summary>
        private void buildVolTable3()
        {
            long end = 1300;
            long ratio = 210000;
            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);
            for (int ii = 0; ii <= end; ii++)
            {
                vt.Vol3ToSMBVal.Add(ii);
                vt.Vol3.Add(80000L + Math.Abs(ii * (ratio - 80000L) / end));
            }
        }
        /// <summary>
        /// Joins two runs so that voltage rises with the index while the register byte does not:
        /// bytes 163 down to 129 give 70000 to 104000, then bytes 0 to 125 give 105000 to 230000,
        /// all in steps of 1000. (ii - 163) * 34000 / -34 equals (163 - ii) * 1000, so byte 129
        /// gives 104000; the list has 161 entries.
        /// </summary>
        private void buildVolTable4()
        {
            for (int ii = 163; ii >= 129; ii--)
            {
                vt.Vol4ToSMBVal.Add(ii);
                vt.Vol4.Add(70000L + Math.Abs((ii - 163L) * 34000L / -34L));
            }
            for (int ii = 0; ii <= 125; ii++)
            {
                vt.Vol4ToSMBVal.Add(ii);
                vt.Vol4.Add(105000L + Math.Abs(ii * 125000L / 125L));
            }
        }
        /// <summary>
        /// Adds 60000 to 200000 in steps of 1000, 141 entries. The loop stops only when the value
        /// equals end exactly, so start and end must differ by a multiple of 1000 or it never ends.
        /// </summary>
        private void buildVolTable5()
        {
            long start = 60000;
            long end = 200000;
            long volDram1 = 0;
            int ii = 0;
            do
            {
                volDram1 = start + 1000L * ii;
                vt.Vol5.Add(volDram1);
                ii++;
            } while (volDram1 != end);
        }
        private void buildVolTable6()
        {
            long start = 60000;
            long end = 200000;
            long volDram2 = 0;
            int ii = 0;
            do
            {
                volDram2 = start + 1000L * ii;
                vt.Vol6.Add(volDram2);
                ii++;
            } while (volDram2 != end);
        }
        /// <summary>
        /// Builds 991 entries from 0 to 99000 in steps of 100, so value v sits at index v / 100;
        /// buildVolOffsetTable2 to 6 build identical lists for the other slots.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int ii = 0; ii <= 990; ii++)
            {
                vt.VolOffset1ToSMBVal.Add(ii);
                vt.VolOffset1.Add(ii * 100L);
            }
        }
        private void buildVolOffsetTable2()
        {
            for (int ii = 0; ii <= 990; ii++)
            {
                vt.VolOffset2ToSMBVal.Add(ii);
                vt.VolOffset2.Add(ii * 100L);
            }
        }
        private void buildVolOffsetTable3()
        {
            for (int ii = 0; ii <= 990; ii++)
            {
                vt.VolOffset3ToSMBVal.Add(ii);
                vt.VolOffset3.Add(ii * 100L);
            }
        }
        private void buildVolOffsetTable4()
        {
            for (int ii = 0; ii <= 990; ii++)
            {
                vt.VolOffset4ToSMBVal.Add(ii);
                vt.VolOffset4.Add(ii * 100L);
            }
        }
        private void buildVolOffsetTable5()
        {
            for (int ii = 0; ii <= 990; ii++)
            {
                vt.VolOffset5ToSMBVal.Add(ii);
                vt.VolOffset5.Add(ii * 100L);
            }
        }
        private void buildVolOffsetTable6()
        {
            for (int ii = 0; ii <= 990; ii++)
            {
                vt.VolOffset6ToSMBVal.Add(ii);
                vt.VolOffset6.Add(ii * 100L);
            }
        }
        /// <summary>
        /// Runs once per index from the constructor's Parallel.For, possibly at the same time as
        /// other cases. Items gated by SystemInfor get a table only when a label is non-empty, so
        /// hidden items leave their lists empty for getVolCount and getVol. The three ratio tables
        /// are built only while still empty, whereas BuildFSBTable and the PLL entries run without
        /// that check.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.CPU_RATIO:
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.BCLK_PLL_OVERRIDE:
                    // The order Auto, Disabled, Enabled is the order that the two high bits of the
                    // CMOS byte index in getCMOSFunc and setCMOSFunc.
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case (int)SYSTEMINFOR.RING_RATIO:
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.CPU_MULTIPLIER:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.CPU_BASE_CLOCK:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.VCCIN_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.VCCIN_VOLTAGE) != "") buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.CPU_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VOLTAGE) != "") buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.RING_VOLTAGE) != "") buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.CPU_VCCIO_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VCCIO_VOLTAGE) != "") buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE_1:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE_1) != "") buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE_2:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE_2) != "") buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.DDR_VOLTAGE_REF:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VOLTAGE_REF) != "") buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.DDR_VPP_VOLTAGE_1:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VOLTAGE_REF) != "") buildRefVolTable2();
                    break;
                case (int)SYSTEMINFOR.DDR_VPP_VOLTAGE_2:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VOLTAGE_REF) != "") buildRefVolTable3();
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_VOLTAGE_1:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VOLTAGE_REF) != "") buildRefVolTable4();
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_VOLTAGE_2:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF_VOLTAGE_2) != "") buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.Voltage_1D05_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_1D05_VOLTAGE) != "") buildRefVolTable6();
                    break;
                case (int)SYSTEMINFOR.Voltage_1DUS_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_1DUS_VOLTAGE) != "") buildRefVolTable7();
                    break;
                case (int)SYSTEMINFOR.CPU_VCORE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VCORE_OFFSET) != "") buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.RING_VOLTAGE_OFFSET) != "") buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.SA_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.SA_VOLTAGE_OFFSET) != "") buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.AIO_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.AIO_VOLTAGE_OFFSET) != "") buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.RFO_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.RFO_VOLTAGE_OFFSET) != "") buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.GT_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.GT_VOLTAGE_OFFSET) != "") buildVolOffsetTable6();
                    break;
                case (int)SYSTEMINFOR.CPU_PLL_Phase:
                    // csPhase1 and csPhase2To6 each get Auto at index 0 and Disable at index 1;
                    // getPhase indexes csPhase2To6 with a shifted value, so index 0 must exist.
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                case (int)SYSTEMINFOR.CPU_PLL_Phase + 1:
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;
                case (int)SYSTEMINFOR.Fan_Threshold:
                    string Temp;
                    // Fifty choices, from "100 rpm" to "5000 rpm".
                    for (int ii = 1; ii <= 50; ii++)
                    {
                        Temp = ii * 100 + " rpm";
                        csFanThreshold.Add(Temp);
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_Fan_Control:
                case (int)SYSTEMINFOR.CPU_Fan2_Control:
                    // Four choices in the order setFanControl's pos expects: 0 is 100, 1 is 75, 2
                    // is 50 and 3 is 25, the same as 100 - 25 * pos in FanControlPosToValue.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                case (int)SYSTEMINFOR.GPU_FREQUENCY:
                    break;
                case (int)SYSTEMINFOR.PromptBox:
                    break;
                case (int)SYSTEMINFOR.DDR_VREF:
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Bytes 254 down to 129 give 124000 to 249000, then bytes 0 to 127 give 250000 to 377000,
        /// in steps of 1000; the 254 entries rise in voltage along the index.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int ii = 254; ii >= 129; ii--)
            {
                vt.DDRRefToSMBVal.Add(ii);
                vt.DDRRef.Add(124000L + Math.Abs((ii - 254L) * 125000L / -125L));
            }
            for (int ii = 0; ii <= 127; ii++)
            {
                vt.DDRRefToSMBVal.Add(ii);
                vt.DDRRef.Add(250000L + Math.Abs(ii * 127000L / 127L));
            }
        }
        /// <summary>
        /// Same values and byte order as buildRefVolTable.
        /// </summary>
        private void buildRefVolTable2()
        {
            for (int ii = 254; ii >= 129; ii--)
            {
                vt.DDRRef2ToSMBVal.Add(ii);
                vt.DDRRef2.Add(124000L + Math.Abs((ii - 254L) * 125000L / -125L));
            }
            for (int ii = 0; ii <= 127; ii++)
            {
                vt.DDRRef2ToSMBVal.Add(ii);
                vt.DDRRef2.Add(250000L + Math.Abs(ii * 127000L / 127L));
            }
        }
        /// <summary>
        /// Uses finer steps of 500: bytes 96 down to 0 give 12000 to 60000, then bytes 129 to 255
        /// give 60500 to 123500, 224 entries in all. Bytes 97 to 128 do not appear.
        /// </summary>
        private void buildRefVolTable3()
        {
            long Step = 500;
            int ii = 96;
            for (; ii >= 0; ii--)
            {
                vt.DDRRef3ToSMBVal.Add((byte)ii);
                vt.DDRRef3.Add(12000L + (96L - ii) * Step);
            }
            ii = 129;
            for (; ii <= 255; ii++)
            {
                vt.DDRRef3ToSMBVal.Add((byte)ii);
                vt.DDRRef3.Add(60500L + (ii - 129L) * Step);
            }
        }
        private void buildRefVolTable4()
        {
            long Step = 500;
            int ii = 96;
            for (; ii >= 0; ii--)
            {
                vt.DDRRef4ToSMBVal.Add((byte)ii);
                vt.DDRRef4.Add(12000L + (96L - ii) * Step);
            }
            ii = 129;
            for (; ii <= 255; ii++)
            {
                vt.DDRRef4ToSMBVal.Add((byte)ii);
                vt.DDRRef4.Add(60500L + (ii - 129L) * Step);
            }
        }
        /// <summary>
        /// Same -1 Auto entry and 80000 to 210000 range as Vol2.
        /// </summary>
        private void buildRefVolTable5()
        {
            long end = 1300;
            long ratio = 210000;
            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);
            for (int ii = 0; ii <= end; ii++)
            {
                vt.DDRRef5ToSMBVal.Add(ii);
                vt.DDRRef5.Add(80000L + Math.Abs(ii * (ratio - 80000L) / end));
            }
        }
        /// <summary>
        /// Bytes 163 down to 129 give 70000 to 104000, then bytes 0 to 127 give 105000 to 232000,
        /// 163 entries.
        /// </summary>
        private void buildRefVolTable6()
        {
            for (int ii = 163; ii >= 129; ii--)
            {
                vt.DDRRef6ToSMBVal.Add(ii);
                vt.DDRRef6.Add(70000L + Math.Abs((ii - 163L) * 34000L / -34L));
            }
            for (int ii = 0; ii <= 127; ii++)
            {
                vt.DDRRef6ToSMBVal.Add(ii);
                vt.DDRRef6.Add(105000L + Math.Abs(ii * 127000L / 127L));
            }
        }
        /// <summary>
        /// Bytes 198 down to 129 give 80000 to 149000, then bytes 0 to 80 give 150000 to 230000,
        /// 151 entries.
        /// </summary>
        private void buildRefVolTable7()
        {
            for (int ii = 198; ii >= 129; ii--)
            {
                vt.DDRRef7ToSMBVal.Add(ii);
                vt.DDRRef7.Add(80000L + Math.Abs((ii - 198L) * 69000L / -69L));
            }
            for (int ii = 0; ii <= 80; ii++)
            {
                vt.DDRRef7ToSMBVal.Add(ii);
                vt.DDRRef7.Add(150000L + Math.Abs(ii * 80000L / 80L));
            }
        }
        /// <summary>
        /// Returns 0 for any input.
        /// </summary>
        public override int getIndexFromMBTable(int Type, byte result)
        {
            return 0;
        }

        /// <summary>
        /// Blocks the calling thread in 50 ms steps while a fan write is running; Join on the
        /// current thread with a timeout just waits that long. The item id is then mapped to the
        /// number the SuperIO service takes, with CPU_Fan2_Control and SYS_Fan4_Control both mapped
        /// to 1; unknown ids return 0 without touching CPUFanSpeed.
        /// </summary>
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            while (bsetFanControl) System.Threading.Thread.CurrentThread.Join(50);
            int ret = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPU_Fan_Control:
                    ret = Class_PELRAVELSuperIOService.hw_getnFanControl(3, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.CPU_Fan2_Control:
                    ret = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SYS_Fan_Control:
                    ret = Class_PELRAVELSuperIOService.hw_getnFanControl(17, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SYS_Fan2_Control:
                    ret = Class_PELRAVELSuperIOService.hw_getnFanControl(19, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SYS_Fan3_Control:
                    ret = Class_PELRAVELSuperIOService.hw_getnFanControl(21, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SYS_Fan4_Control:
                    ret = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;
                default:
                    break;
            }
            return ret;
        }
        /// <summary>
        /// Returns the stored default from DefaultValue. CPUFanSpeed is not written, and
        /// CPU_Fan2_Control and SYS_Fan4_Control read the same entry, 45.
        /// </summary>
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int ret = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPU_Fan_Control:
                    ret = DefaultValue[46];
                    break;
                case (int)SYSTEMINFOR.CPU_Fan2_Control:
                    ret = DefaultValue[45];
                    break;
                case (int)SYSTEMINFOR.SYS_Fan_Control:
                    ret = DefaultValue[47];
                    break;
                case (int)SYSTEMINFOR.SYS_Fan2_Control:
                    ret = DefaultValue[48];
                    break;
                case (int)SYSTEMINFOR.SYS_Fan3_Control:
                    ret = DefaultValue[49];
                    break;
                case (int)SYSTEMINFOR.SYS_Fan4_Control:
                    ret = DefaultValue[45];
                    break;
                default:
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Maps a fixed speed position to a temperature value and a duty byte of 255 * percent /
        /// 100 rounded down: 75 gives 191, 50 gives 127 and 25 gives 63. Positions outside 0 to 3
        /// fall back to 50 percent. The flag is raised before the writes and cleared after them.
        /// </summary>
        public override void setFanControl(int Fan, int pos)
        {
            bsetFanControl = true;
            int Temp = 0, Duty = 0;
            switch (pos)
            {
                case 0:
                    Temp = 100;
                    Duty = 255;
                    break;
                case 1:
                    Temp = 75;
                    Duty = 191;
                    break;
                case 2:
                    Temp = 50;
                    Duty = 127;
                    break;
                case 3:
                    Temp = 25;
                    Duty = 63;
                    break;
                default:
                    Temp = 50;
                    Duty = 127;
                    break;
            }
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPU_Fan_Control:
                    // Each fan gets the same sequence on its own controller number: hw_setnFanMode
                    // with second arguments 2, 53, 54 and 55 in that order, the last carrying
                    // Duty, then a temperature curve with Temp twice and three 32s. The CPU fans
                    // pass 121 as the final argument and the system fans 119.
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 2, 66);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 53, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 54, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 55, Duty);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, Temp, Temp, 32, 32, 32, 121);
                    break;
                case (int)SYSTEMINFOR.CPU_Fan2_Control:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 66);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 53, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 54, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 55, Duty);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, Temp, Temp, 32, 32, 32, 121);
                    break;
                case (int)SYSTEMINFOR.SYS_Fan_Control:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, 66);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 53, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 54, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 55, Duty);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, Temp, Temp, 32, 32, 32, 119);
                    break;
                case (int)SYSTEMINFOR.SYS_Fan2_Control:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 2, 66);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 53, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 54, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 55, Duty);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(8, Temp, Temp, 32, 32, 32, 119);
                    break;
                case (int)SYSTEMINFOR.SYS_Fan3_Control:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 2, 66);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 53, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 54, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 55, Duty);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(9, Temp, Temp, 32, 32, 32, 119);
                    break;
                case (int)SYSTEMINFOR.SYS_Fan4_Control:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 64);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 53, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 54, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 55, Duty);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, Temp, Temp, 32, 32, 32, 119);
                    break;
                default:
                    break;
            }
            bsetFanControl = false;
        }
        /// <summary>
        /// Computes 100 - 25 * pos, so pos 1 gives "75 %" and pos 3 gives "25 %"; positions above 4
        /// give negative percentages.
        /// </summary>
        public override string FanControlPosToValue(int pos)
        {
            string str = "";
            int Value = 100 - (pos * 25);
            str = string.Format("{0}", Value);
            str += " %";
            return str;
        }

        /// <summary>
        /// Waits out any fan write, then reads eight values for the fan. The four speed points are
        /// bytes 0 to 255 converted to whole percent with rounding, so 255 gives 100, 191 gives 75
        /// and 128 gives 50, while the four temperatures are returned as raw bytes.
        /// SYS_Fan4_Control and unknown ids leave every output unchanged, and HW2 is not used.
        /// </summary>
        public override void getFanTempControl2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed, ref int LowTemp, ref int sLowTemp, ref int sHighTemp, ref int HighTemp, bool HW2 = false)
        {
            while (bsetFanControl) System.Threading.Thread.CurrentThread.Join(50);
            byte ctl = 0;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPU_Fan_Control:
                    ctl = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 39);
                    MinSpeed = (int)((ctl / 255f * 1000f + 5f) / 10f);
                    ctl = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 40);
                    sMinSpeed = (int)((ctl / 255f * 1000f + 5f) / 10f);
                    ctl = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 41);
                    sMaxSpeed = (int)((ctl / 255f * 1000f + 5f) / 10f);
                    ctl = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 42);
                    MaxSpeed = (int)((ctl / 255f * 1000f + 5f) / 10f);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 33);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 34);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 35);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 36);
                    break;
                case (int)SYSTEMINFOR.CPU_Fan2_Control:
                    ctl = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 39);
                    MinSpeed = (int)((ctl / 255f * 1000f + 5f) / 10f);
                    ctl = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 40);
                    sMinSpeed = (int)((ctl / 255f * 1000f + 5f) / 10f);
                    ctl = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 41);
                    sMaxSpeed = (int)((ctl / 255f * 1000f + 5f) / 10f);
                    ctl = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 42);
                    MaxSpeed = (int)((ctl / 255f * 1000f + 5f) / 10f);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 33);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 34);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 35);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 36);
                    break;
                case (int)SYSTEMINFOR.SYS_Fan_Control:
                    ctl = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 39);
                    MinSpeed = (int)((ctl / 255f * 1000f + 5f) / 10f);
                    ctl = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 40);
                    sMinSpeed = (int)((ctl / 255f * 1000f + 5f) / 10f);
                    ctl = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 41);
                    sMaxSpeed = (int)((ctl / 255f * 1000f + 5f) / 10f);
                    ctl = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 42);
                    MaxSpeed = (int)((ctl / 255f * 1000f + 5f) / 10f);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 33);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 34);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 35);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 36);
                    break;
                case (int)SYSTEMINFOR.SYS_Fan2_Control:
                    ctl = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 39);
                    MinSpeed = (int)((ctl / 255f * 1000f + 5f) / 10f);
                    ctl = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 40);
                    sMinSpeed = (int)((ctl / 255f * 1000f + 5f) / 10f);
                    ctl = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 41);
                    sMaxSpeed = (int)((ctl / 255f * 1000f + 5f) / 10f);
                    ctl = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 42);
                    MaxSpeed = (int)((ctl / 255f * 1000f + 5f) / 10f);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 33);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 34);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 35);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 36);
                    break;
                case (int)SYSTEMINFOR.SYS_Fan3_Control:
                    ctl = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 39);
                    MinSpeed = (int)((ctl / 255f * 1000f + 5f) / 10f);
                    ctl = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 40);
                    sMinSpeed = (int)((ctl / 255f * 1000f + 5f) / 10f);
                    ctl = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 41);
                    sMaxSpeed = (int)((ctl / 255f * 1000f + 5f) / 10f);
                    ctl = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 42);
                    MaxSpeed = (int)((ctl / 255f * 1000f + 5f) / 10f);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 33);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 34);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 35);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 36);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Forwards to the SuperIO service with the same fan-to-number mapping as
        /// getFanTempControl2; SYS_Fan4_Control is not handled.
        /// </summary>
        public override void getAutoFan2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed)
        {
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPU_Fan_Control:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(2, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.CPU_Fan2_Control:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYS_Fan_Control:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(3, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYS_Fan2_Control:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(8, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYS_Fan3_Control:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(9, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Applies the same conversion as getFanTempControl2 to DefaultValue. Each fan uses eight
        /// consecutive entries, starting at 10 for CPU fan 1, at 1 for CPU fan 2, and at 19, 28 and
        /// 37 for system fans 1 to 3.
        /// </summary>
        public override void getDefaultFanTempControl2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed, ref int LowTemp, ref int sLowTemp, ref int sHighTemp, ref int HighTemp, bool HW2 = false)
        {
            byte ctl = 0;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPU_Fan_Control:
                    ctl = (byte)DefaultValue[10];
                    MinSpeed = (int)((ctl / 255f * 1000f + 5f) / 10f);
                    ctl = (byte)DefaultValue[11];
                    sMinSpeed = (int)((ctl / 255f * 1000f + 5f) / 10f);
                    ctl = (byte)DefaultValue[12];
                    sMaxSpeed = (int)((ctl / 255f * 1000f + 5f) / 10f);
                    ctl = (byte)DefaultValue[13];
                    MaxSpeed = (int)((ctl / 255f * 1000f + 5f) / 10f);
                    LowTemp = (byte)DefaultValue[14];
                    sLowTemp = (byte)DefaultValue[15];
                    sHighTemp = (byte)DefaultValue[16];
                    HighTemp = (byte)DefaultValue[17];
                    break;
                case (int)SYSTEMINFOR.CPU_Fan2_Control:
                    ctl = (byte)DefaultValue[1];
                    MinSpeed = (int)((ctl / 255f * 1000f + 5f) / 10f);
                    ctl = (byte)DefaultValue[2];
                    sMinSpeed = (int)((ctl / 255f * 1000f + 5f) / 10f);
                    ctl = (byte)DefaultValue[3];
                    sMaxSpeed = (int)((ctl / 255f * 1000f + 5f) / 10f);
                    ctl = (byte)DefaultValue[4];
                    MaxSpeed = (int)((ctl / 255f * 1000f + 5f) / 10f);
                    LowTemp = (byte)DefaultValue[5];
                    sLowTemp = (byte)DefaultValue[6];
                    sHighTemp = (byte)DefaultValue[7];
                    HighTemp = (byte)DefaultValue[8];
                    break;
                case (int)SYSTEMINFOR.SYS_Fan_Control:
                    ctl = (byte)DefaultValue[19];
                    MinSpeed = (int)((ctl / 255f * 1000f + 5f) / 10f);
                    ctl = (byte)DefaultValue[20];
                    sMinSpeed = (int)((ctl / 255f * 1000f + 5f) / 10f);
                    ctl = (byte)DefaultValue[21];
                    sMaxSpeed = (int)((ctl / 255f * 1000f + 5f) / 10f);
                    ctl = (byte)DefaultValue[22];
                    MaxSpeed = (int)((ctl / 255f * 1000f + 5f) / 10f);
                    LowTemp = (byte)DefaultValue[23];
                    sLowTemp = (byte)DefaultValue[24];
                    sHighTemp = (byte)DefaultValue[25];
                    HighTemp = (byte)DefaultValue[26];
                    break;
                case (int)SYSTEMINFOR.SYS_Fan2_Control:
                    ctl = (byte)DefaultValue[28];
                    MinSpeed = (int)((ctl / 255f * 1000f + 5f) / 10f);
                    ctl = (byte)DefaultValue[29];
                    sMinSpeed = (int)((ctl / 255f * 1000f + 5f) / 10f);
                    ctl = (byte)DefaultValue[30];
                    sMaxSpeed = (int)((ctl / 255f * 1000f + 5f) / 10f);
                    ctl = (byte)DefaultValue[31];
                    MaxSpeed = (int)((ctl / 255f * 1000f + 5f) / 10f);
                    LowTemp = (byte)DefaultValue[32];
                    sLowTemp = (byte)DefaultValue[33];
                    sHighTemp = (byte)DefaultValue[34];
                    HighTemp = (byte)DefaultValue[35];
                    break;
                case (int)SYSTEMINFOR.SYS_Fan3_Control:
                    ctl = (byte)DefaultValue[37];
                    MinSpeed = (int)((ctl / 255f * 1000f + 5f) / 10f);
                    ctl = (byte)DefaultValue[38];
                    sMinSpeed = (int)((ctl / 255f * 1000f + 5f) / 10f);
                    ctl = (byte)DefaultValue[39];
                    sMaxSpeed = (int)((ctl / 255f * 1000f + 5f) / 10f);
                    ctl = (byte)DefaultValue[40];
                    MaxSpeed = (int)((ctl / 255f * 1000f + 5f) / 10f);
                    LowTemp = (byte)DefaultValue[41];
                    sLowTemp = (byte)DefaultValue[42];
                    sHighTemp = (byte)DefaultValue[43];
                    HighTemp = (byte)DefaultValue[44];
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Writes a full curve for one fan: hw_setnFanMode with 2 and 66, the eight points with 121
        /// or 119 as the final argument, 101 under 53, a 150 ms pause, then 0 under 54.
        /// setFanControl writes 0 under 53 and 1 under 54 instead, so the two methods leave those
        /// settings in different states.
        /// </summary>
        public override void setFanTempControl2(int FanControl, int MinSpeed, int sMinSpeed, int sMaxSpeed, int MaxSpeed, int LowTemp, int sLowTemp, int sHighTemp, int HighTemp, bool HW2 = false)
        {
            bsetFanControl = true;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPU_Fan_Control:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 2, 66);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 121);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 53, 101);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 54, 0);
                    break;
                case (int)SYSTEMINFOR.CPU_Fan2_Control:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 66);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 121);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 53, 101);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 54, 0);
                    break;
                case (int)SYSTEMINFOR.SYS_Fan_Control:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, 66);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 119);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 53, 101);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 54, 0);
                    break;
                case (int)SYSTEMINFOR.SYS_Fan2_Control:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 2, 66);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(8, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 119);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 53, 101);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 54, 0);
                    break;
                case (int)SYSTEMINFOR.SYS_Fan3_Control:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 2, 66);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(9, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 119);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 53, 101);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 54, 0);
                    break;
                default:
                    break;
            }
            bsetFanControl = false;
        }

        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setnAutoFan();
        }

        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd();
        }

        /// <summary>
        /// A fan counts as curve-controlled unless its four speed points are all equal.
        /// SYS_Fan4_Control instead requires a non-zero upper nibble in value 2 and value 36 of at
        /// least 40. Unknown ids return true.
        /// </summary>
        public override bool GetFanMode(int Fan)
        {
            int mode = 0, temp = 0, sL = 0, sM = 0, sH = 0, sHi = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPU_Fan_Control:
                    sL = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 39);
                    sM = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 40);
                    sH = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 41);
                    sHi = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 42);
                    if (sL == sM && sM == sH && sH == sHi)
                        return false;
                    break;
                case (int)SYSTEMINFOR.CPU_Fan2_Control:
                    sL = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 39);
                    sM = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 40);
                    sH = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 41);
                    sHi = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 42);
                    if (sL == sM && sM == sH && sH == sHi)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYS_Fan_Control:
                    sL = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 39);
                    sM = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 40);
                    sH = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 41);
                    sHi = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 42);
                    if (sL == sM && sM == sH && sH == sHi)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYS_Fan2_Control:
                    sL = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 39);
                    sM = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 40);
                    sH = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 41);
                    sHi = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 42);
                    if (sL == sM && sM == sH && sH == sHi)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYS_Fan3_Control:
                    sL = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 39);
                    sM = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 40);
                    sH = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 41);
                    sHi = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 42);
                    if (sL == sM && sM == sH && sH == sHi)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYS_Fan4_Control:
                    mode = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 2);
                    temp = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 36);
                    if ((mode & 0xF0) == 0x00 || temp < 40)
                        return false;
                    break;
                default:
                    break;
            }
            return true;
        }
        /// <summary>
        /// Applies the same test to the stored defaults; the SYS_Fan4_Control check reads
        /// DefaultValue[0] and DefaultValue[8].
        /// </summary>
        public override bool GetDefaultFanMode(int Fan)
        {
            int mode = 0, temp = 0, sL = 0, sM = 0, sH = 0, sHi = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPU_Fan_Control:
                    sL = DefaultValue[10];
                    sM = DefaultValue[11];
                    sH = DefaultValue[12];
                    sHi = DefaultValue[13];
                    if (sL == sM && sM == sH && sH == sHi)
                        return false;
                    break;
                case (int)SYSTEMINFOR.CPU_Fan2_Control:
                    sL = DefaultValue[1];
                    sM = DefaultValue[2];
                    sH = DefaultValue[3];
                    sHi = DefaultValue[4];
                    if (sL == sM && sM == sH && sH == sHi)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYS_Fan_Control:
                    sL = DefaultValue[19];
                    sM = DefaultValue[20];
                    sH = DefaultValue[21];
                    sHi = DefaultValue[22];
                    if (sL == sM && sM == sH && sH == sHi)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYS_Fan2_Control:
                    sL = DefaultValue[28];
                    sM = DefaultValue[29];
                    sH = DefaultValue[30];
                    sHi = DefaultValue[31];
                    if (sL == sM && sM == sH && sH == sHi)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYS_Fan3_Control:
                    sL = DefaultValue[37];
                    sM = DefaultValue[38];
                    sH = DefaultValue[39];
                    sHi = DefaultValue[40];
                    if (sL == sM && sM == sH && sH == sHi)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYS_Fan4_Control:
                    mode = DefaultValue[0];
                    temp = DefaultValue[8];
                    if ((mode & 0xF0) == 0x00 || temp < 40)
                        return false;
                    break;
                default:
                    break;
            }
            return true;
        }
        /// <summary>
        /// Returns 0.0 for every input, so the power-card strings below are built from zeros.
        /// </summary>
        public override double getPowerCardValue(int pw)
        {
            double value = 0.0;
            return value;
        }
        /// <summary>
        /// Shows the value times 8 with four decimals, "0.0000" for a zero reading.
        /// </summary>
        public override string getPowerCardVoltValue(int pw)
        {
            string str = "";
            double value = getPowerCardValue(pw);
            str = (value * 8.0).ToString("#0.0000");
            return str;
        }
        /// <summary>
        /// Sums three currents, each the reading times 8 passed through its own linear formula.
        /// With all readings 0, the first term is 1, the second 0 and the third 1 - 80.832 /
        /// 88.9467, about 0.0912, so the text is "01.09 A".
        /// </summary>
        public override string getPowerCardAmpValue()
        {
            double A = 0, B = 0, C = 0, T = 0;
            double dPower1 = 0, dPower2 = 0, dPower3 = 0;
            A = getPowerCardValue((int)POWERCARD.V1);
            B = getPowerCardValue((int)POWERCARD.V2);
            C = getPowerCardValue((int)POWERCARD.V3);
            dPower1 = (A * 8.0) / 54.214 + 1;
            dPower2 = (B * 8.0) / 52.56959;
            dPower3 = ((C * 8.0) - 80.832) / 88.9467 + 1;

            T = dPower1 + dPower2 + dPower3;
            string str = string.Format("{0:00.00} A", T);
            return str;
        }
        /// <summary>
        /// Uses the same terms weighted by 3.3, 5 and 12; all-zero readings give 3.3 + 0 + about
        /// 1.095, shown as "04.39 W".
        /// </summary>
        public override string getPowerCardWattValue()
        {
            double A = 0, B = 0, C = 0, T = 0;
            double dPower1 = 0, dPower2 = 0, dPower3 = 0;
            A = getPowerCardValue((int)POWERCARD.V1);
            B = getPowerCardValue((int)POWERCARD.V2);
            C = getPowerCardValue((int)POWERCARD.V3);
            dPower1 = ((A * 8.0) / 54.214 + 1) * 3.3;
            dPower2 = ((B * 8.0) / 52.56959) * 5;
            dPower3 = (((C * 8.0) - 80.832) / 88.9467 + 1) * 12;

            T = dPower1 + dPower2 + dPower3;
            string str = string.Format("{0:00.00} W", T);
            return str;
        }
        /// <summary>
        /// A reading of zero or less gives "00.00 W". Otherwise only the matching card's formula is
        /// applied, and any other pw value is shown as read.
        /// </summary>
        public override string getPowerCardWattValue(int pw)
        {
            double dValue = getPowerCardValue(pw);
            if (dValue > 0)
            {
                switch (pw)
                {
                    case (int)POWERCARD.V1:
                        dValue = (dValue * 8.0 / 54.214 + 1) * 3.3;
                        break;
                    case (int)POWERCARD.V2:
                        dValue = dValue * 8.0 / 52.56959 * 5;
                        break;
                    case (int)POWERCARD.V3:
                        dValue = (((dValue * 8.0) - 80.832) / 88.9467 + 1) * 12;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                dValue = 0;
            }
            string str = string.Format("{0:00.00} W", dValue);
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

        /// <summary>
        /// Mode 0 sets phase item 1 from a label parsed as a number and phase items 2 to 6 to 1.
        /// Modes 1 and 2 set all six to 0, and mode 2 also writes vtt one position lower. Each
        /// phase write needs a non-empty label, and setPhase checks that label again.
        /// </summary>
        public override void runGPMode()
        {
            switch (GPMode)
            {
                case 0: // Performance Mode
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PLL_Phase) != "")
                        setPhase((int)SYSTEMINFOR.CPU_PLL_Phase, (int)Convert.ToDouble(SystemInfor((int)SYSTEMINFOR.CPU_PLL_Phase + 8, 8)));
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PLL_Phase + 1) != "")
                        setPhase((int)SYSTEMINFOR.CPU_PLL_Phase + 1, 1); // Enabled
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PLL_Phase + 2) != "")
                        setPhase((int)SYSTEMINFOR.CPU_PLL_Phase + 2, 1);
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PLL_Phase + 3) != "")
                        setPhase((int)SYSTEMINFOR.CPU_PLL_Phase + 3, 1);
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PLL_Phase + 4) != "")
                        setPhase((int)SYSTEMINFOR.CPU_PLL_Phase + 4, 1);
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PLL_Phase + 5) != "")
                        setPhase((int)SYSTEMINFOR.CPU_PLL_Phase + 5, 1);
                    if (vttVol >= 0 && vtt >= 0) setVol(vttVol, vtt);
                    break;
                case 1: // Common
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PLL_Phase) != "")
                        setPhase((int)SYSTEMINFOR.CPU_PLL_Phase, 0); // Auto
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PLL_Phase + 1) != "")
                        setPhase((int)SYSTEMINFOR.CPU_PLL_Phase + 1, 0);
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PLL_Phase + 2) != "")
                        setPhase((int)SYSTEMINFOR.CPU_PLL_Phase + 2, 0);
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PLL_Phase + 3) != "")
                        setPhase((int)SYSTEMINFOR.CPU_PLL_Phase + 3, 0);
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PLL_Phase + 4) != "")
                        setPhase((int)SYSTEMINFOR.CPU_PLL_Phase + 4, 0);
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PLL_Phase + 5) != "")
                        setPhase((int)SYSTEMINFOR.CPU_PLL_Phase + 5, 0);
                    if (vttVol >= 0 && vtt >= 0) setVol(vttVol, vtt);
                    break;
                case 2: // Power Save
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PLL_Phase) != "")
                        setPhase((int)SYSTEMINFOR.CPU_PLL_Phase, 0); // Auto
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PLL_Phase + 1) != "")
                        setPhase((int)SYSTEMINFOR.CPU_PLL_Phase + 1, 0);
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PLL_Phase + 2) != "")
                        setPhase((int)SYSTEMINFOR.CPU_PLL_Phase + 2, 0);
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PLL_Phase + 3) != "")
                        setPhase((int)SYSTEMINFOR.CPU_PLL_Phase + 3, 0);
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PLL_Phase + 4) != "")
                        setPhase((int)SYSTEMINFOR.CPU_PLL_Phase + 4, 0);
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PLL_Phase + 5) != "")
                        setPhase((int)SYSTEMINFOR.CPU_PLL_Phase + 5, 0);
                    if (vttVol >= 0 && vtt >= 1) setVol(vttVol, vtt - 1);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Random.Next(1, 10) returns 1 to 9, and 2 / nInterval is integer division: 2 for 1, 1 for
        /// 2 and 0 for 3 to 9. A new Random is created on each call.
        /// </summary>
        public override double getPowerSaving(bool bHWAction = false)
        {
            int nLoading = (int)getIout(bHWAction);
            if (nLoading > 100) nLoading = 90;

            double interval = getEfficiency(bHWAction);
            Random random = new Random();
            int nInterval = random.Next(1, 10);
            if (interval < 0) interval = 2 / nInterval;
            return interval;
        }
        /// <summary>
        /// Formats getPowerSaving with bHWAction false, using one decimal and a percent sign.
        /// </summary>
        public override string getPowerSavingValue()
        {
            string str = "";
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

        /// <summary>
        /// m_OCGenie is set to 0 just before the test, so a call with bHWAction true returns true
        /// and any other call returns false.
        /// </summary>
        public override System.Boolean checkOCGenie(bool bHWAction = false)
        {
            bool bRet = false;
            if (bHWAction)
            {
                m_OCGenie = 0;
                bRet = ((m_OCGenie == 1) ? false : true);
            }
            return (bool)bRet;
        }

        /// <summary>
        /// Each LED result is the inverse of its cache flag. Only LED 2 reads hardware, calling
        /// hw_enableGPIO and then hw_getOutputGPIO with 5 and 1. The other LEDs set their flag to
        /// true on a hardware call and report false from then on.
        /// </summary>
        public override System.Boolean getPhaseLED(int LED, bool bHWAction = false)
        {
            bool bRet = false;
            switch (LED)
            {
                case (int)SYSTEMINFOR.PHASE_LED1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PHASE_LED1) != "")
                    {
                        m_Led1 = true;
                    }
                    bRet = !m_Led1;
                    break;
                case (int)SYSTEMINFOR.PHASE_LED2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PHASE_LED2) != "")
                    {
                        Class_PELRAVELSuperIOService.hw_enableGPIO(5, 1);
                        m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(5, 1));
                    }
                    bRet = !m_Led2;
                    break;
                case (int)SYSTEMINFOR.PHASE_LED3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PHASE_LED3) != "")
                    {
                        m_Led3 = true;
                    }
                    bRet = !m_Led3;
                    break;
                case (int)SYSTEMINFOR.PHASE_LED4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PHASE_LED4) != "")
                    {
                        m_Led4 = true;
                    }
                    bRet = !m_Led4;
                    break;
                case (int)SYSTEMINFOR.PHASE_LED5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PHASE_LED5) != "")
                    {
                        m_Led5 = true;
                    }
                    bRet = !m_Led5;
                    break;
                case (int)SYSTEMINFOR.PHASE_LED6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PHASE_LED6) != "")
                    {
                        m_Led6 = true;
                    }
                    bRet = !m_Led6;
                    break;
                case (int)SYSTEMINFOR.PHASE_LED7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PHASE_LED7) != "")
                    {
                        m_Led7 = true;
                    }
                    bRet = !m_Led7;
                    break;
                default:
                    break;
            }
            return (bool)bRet;
        }

        /// <summary>
        /// Only LED 2 writes anything: ON writes level 0 and off writes 1, and getPhaseLED undoes
        /// this inversion by negating the value it reads back.
        /// </summary>
        public override void setPhaseLED(int LED, bool ON)
        {
            switch (LED)
            {
                case (int)SYSTEMINFOR.PHASE_LED1:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_LED1) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.PHASE_LED2:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_LED2) != "")
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(5, 1, ON ? 0 : 1, -1, -1, -1);
                    break;
                case (int)SYSTEMINFOR.PHASE_LED3:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_LED3) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.PHASE_LED4:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_LED4) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.PHASE_LED5:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_LED5) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.PHASE_LED6:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_LED6) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.PHASE_LED7:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE_LED7) != "")
                    {
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Turns a byte reading into a temperature using one quadratic below 128 and another from
        /// 128 up, truncated to int. A reading of 100 gives about 135.9, so 135, and 128 gives
        /// about 48.7, so 48.
        /// </summary>
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double dTempValue = 0;
            if (MOSTemp < 128)
                dTempValue = (-0.0013 * (MOSTemp * MOSTemp)) + (0.8832 * MOSTemp) + 60.623;
            else
                dTempValue = (-0.0029 * (MOSTemp * MOSTemp)) - (0.1207 * MOSTemp) + 111.63;
            return (int)dTempValue;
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
        /// <summary>
        /// Input power is the product of getVin and getIin, and output power the product of getIout
        /// and getVout, each getter called with the same flag.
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
        /// Efficiency is output power over input power times 100; here dPoutValue holds the input
        /// power and dVoutValue the output power. Results above 100 are reported as 90 and
        /// negatives as 0, so Pin 100 with Pout 85 gives 85.
        /// </summary>
        public override double getEfficiency(bool bHWAction = false)
        {
            double efficiency = 0.0f;
            double dPoutValue = getPin(bHWAction);
            double dVoutValue = getPout(bHWAction);
            efficiency = dVoutValue / dPoutValue * 100;
            if (efficiency > 100)
                efficiency = 90;
            return Math.Max(efficiency, 0);
        }

        public override string getPoutValue()
        {
            string str = "";
            str = string.Format("{0:00.000} W", getPout());
            return str;
        }

        public override String getEfficiencyValue()
        {
            string str = "";
            str = string.Format("{0:00.0} %", getEfficiency());
            return str;
        }

        /// <summary>
        /// Passes the auto-phase test to uP1618 with the argument 0x8A and apsconfig.
        /// </summary>
        public override System.Boolean checkCPUAutoPhase()
        {
            return uP1618.checkCPUAutoPhase(0x8A, apsconfig);
        }

        /// <summary>
        /// Returns the cached or refreshed phase value and writes its label into sPhase. For phase
        /// 1 the label is the low nibble followed by " phase"; for phases 2 to 6 it is csPhase2To6
        /// indexed by the value shifted right by 4.
        /// </summary>
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int Value = 0, nNo = Phase;
            switch (nNo)
            {
                case (int)SYSTEMINFOR.CPU_PLL_Phase:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_PLL_Phase) != "") m_Phase1 = getPhase1();
                    }
                    Value = m_Phase1;
                    // getPhase1 returning 18 (16 for no auto phase plus 2) shows "2 phase"; a
                    // return of 5 shows "5 phase".
                    sPhase = Convert.ToString(Value & 0xF) + " phase";
                    break;
                case ((int)SYSTEMINFOR.CPU_PLL_Phase + 1):
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_PLL_Phase + 1) != "") m_Phase2 = getPhase2();
                    }
                    Value = m_Phase2;
                    // getPhase2 to getPhase6 return 0 or 1, and either value shifted right by 4 is
                    // 0, so the label is csPhase2To6[0].
                    sPhase = csPhase2To6[Value >> 4];
                    break;
                case ((int)SYSTEMINFOR.CPU_PLL_Phase + 2):
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_PLL_Phase + 2) != "") m_Phase3 = getPhase3();
                    }
                    Value = m_Phase3;
                    sPhase = csPhase2To6[Value >> 4];
                    break;
                case ((int)SYSTEMINFOR.CPU_PLL_Phase + 3):
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_PLL_Phase + 3) != "") m_Phase4 = getPhase4();
                    }
                    Value = m_Phase4;
                    sPhase = csPhase2To6[Value >> 4];
                    break;
                case ((int)SYSTEMINFOR.CPU_PLL_Phase + 4):
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_PLL_Phase + 4) != "") m_Phase5 = getPhase5();
                    }
                    Value = m_Phase5;
                    sPhase = csPhase2To6[Value >> 4];
                    break;
                case ((int)SYSTEMINFOR.CPU_PLL_Phase + 5):
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_PLL_Phase + 5) != "") m_Phase6 = getPhase6();
                    }
                    Value = m_Phase6;
                    sPhase = csPhase2To6[Value >> 4];
                    break;
                case (int)SYSTEMINFOR.CPU_PHASE:
                    // Value is still 0 at this point, so nNo is 0, and a hardware call with a
                    // matching label takes the Auto branch.
                    nNo = Value;
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.CPU_PLL_Phase) == "CPU Phase Mode" || SystemInfor((int)SYSTEMINFOR.CPU_PLL_Phase) == "CPU Phase"))
                    {
                        switch (nNo)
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
                    Value = m_svid;
                    break;
                default:
                    break;
            }
            return Value;
        }

        /// <summary>
        /// Bit 4 is 1 when uP1618 reports no auto phase. The low part is 2 plus three GPIO
        /// readings, so readings of 1, 0 and 1 with auto phase give 4.
        /// </summary>
        private int getPhase1() //Phase 1
        {
            int bRet = (checkCPUAutoPhase() ? 0 : 1) << 4;
            int value = 2;
            int GPIO7_0 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 5);
            int GPIO7_1 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 6);
            int GPIO7_2 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 7);
            value = value + GPIO7_0 + GPIO7_1 + GPIO7_2;
            return (bRet + value);
        }
        /// <summary>
        /// Returns 0 when bit 0 of the I/O port byte is set and 1 when it is clear.
        /// </summary>
        private int getPhase2()
        {
            byte value = (byte)Class_PELRAVELCommService.readIOPort(0x50C);
            value &= 1;
            return (value == 1) ? 0 : 1;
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
        /// <summary>
        /// Calls the per-phase setter only when that phase has a label.
        /// </summary>
        public override void setPhase(int Phase, int PhaseNum)
        {
            switch (Phase)
            {
                case (int)SYSTEMINFOR.CPU_PLL_Phase:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PLL_Phase) != "") setPhase1(PhaseNum);
                    break;
                case ((int)SYSTEMINFOR.CPU_PLL_Phase + 1):
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PLL_Phase + 1) != "") setPhase2(PhaseNum);
                    break;
                case ((int)SYSTEMINFOR.CPU_PLL_Phase + 2):
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PLL_Phase + 2) != "") setPhase3(PhaseNum);
                    break;
                case ((int)SYSTEMINFOR.CPU_PLL_Phase + 3):
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PLL_Phase + 3) != "") setPhase4(PhaseNum);
                    break;
                case ((int)SYSTEMINFOR.CPU_PLL_Phase + 4):
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PLL_Phase + 4) != "") setPhase5(PhaseNum);
                    break;
                case ((int)SYSTEMINFOR.CPU_PLL_Phase + 5):
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PLL_Phase + 5) != "") setPhase6(PhaseNum);
                    break;
                default:
                    break;
            }
        }
        private void setPhase1(int PhaseNum) //Phase 1
        {
            uP1618.setPhase(0x8A, PhaseNum, apsconfig);
            return;
        }
        private void setPhase2(int PhaseNum) //Phase 2
        {
        }
        private void setPhase3(int PhaseNum) //Phase 3
        {
        }
        private void setPhase4(int PhaseNum) //Phase 4
        {
        }
        private void setPhase5(int PhaseNum) //Phase 5
        {
        }
        private void setPhase6(int PhaseNum) //Phase 6
        {
        }
        /// <summary>
        /// Reads CMOS bytes through the comm service with 0x72 as the first argument and picks out
        /// bits; BitArray index 0 is the least significant bit. Unknown ids return 0 and leave
        /// sFunc as passed in.
        /// </summary>
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            byte value = 0;
            switch (FuncType)
            {
                case (int)SYSTEMINFOR.Hyper_Threadin:
                    // Hyper_Threadin is bit 5 of byte 0xEC, so 0x20 gives 1.
                    int nBit = 5;
                    byte byte1 = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    BitArray ba = new BitArray(new byte[] { byte1 });

                    value = ba[nBit] ? (byte)1 : (byte)0;
                    break;

                case (int)SYSTEMINFOR.Execute_DisableBit:
                    int nBit1 = 4;
                    // Execute_DisableBit is bit 4 of the same byte, read through an array of 0/1
                    // bytes.
                    byte byte2 = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    BitArray ba1 = new BitArray(new byte[] { byte2 });
                    bool[] values1 = new bool[ba1.Count];
                    ba1.CopyTo(values1, 0);

                    byte[] nExecuteBit = Enumerable.Select(values1, bit => Convert.ToByte(bit ? 1 : 0)).ToArray();
                    value = nExecuteBit[nBit1];
                    break;

                case (int)SYSTEMINFOR.ICCprofile_Offset:
                    // Takes the low six bits of 0xED. If the second name string from
                    // getCPUInfo_Name reads 2600K, values of 27 or less are raised to 27.
                    byte1 = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xED));
                    value = (byte)(byte1 & 63);
                    string baseClock = "", ratio = "", version = "";
                    Class_MSICPUService.getCPUInfo_Name(ref baseClock, ref ratio, ref version);
                    if (ratio.ToUpper() == "2600K")
                    {
                        if (value <= 27)
                        {
                            value = 27;
                        }
                    }
                    break;

                case (int)SYSTEMINFOR.BCLK_PLL_OVERRIDE:
                    int nStart = 6;
                    sFunc = vt.PLLOverride[0];
                    // The top two bits of 0xD8 give 0 to 3 and pick the label from PLLOverride, so
                    // 0x80 gives 2, "Enabled". Value 3 has no label, so sFunc keeps
                    // PLLOverride[0].
                    byte1 = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                    value = (byte)(byte1 >> nStart);

                    if (value < vt.PLLOverride.Count())
                        sFunc = vt.PLLOverride[value];
                    break;

                case (int)SYSTEMINFOR.Intel_CPU_SVID_Support:
                    int StartAddr = 1;
                    int EndAddr = 7;

                    // sFunc reports bit 1 of 0xEC and the return value reports bit 7.
                    byte1 = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    BitArray ba2 = new BitArray(new byte[] { byte1 });

                    sFunc = ba2[StartAddr] == true ? "1" : "0";
                    value = ba2[EndAddr] ? (byte)1 : (byte)0;
                    break;
                default:
                    break;
            }
            return (byte)value;
        }
        /// <summary>
        /// Each case is a read-modify-write of a single CMOS byte. The cases that write 0xEC or
        /// 0xED follow the write with 0x86 to port 0xB2; the 0xE7 and 0xD8 cases do not.
        /// </summary>
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte byte1;
            switch (FuncType)
            {
                case (int)SYSTEMINFOR.Hyper_Threadin:
                    // Chipset is "X99" in this class, so a1 is 3: ValueToSet goes into bit 3 and
                    // bit 2 is forced to 1.
                    int a1 = SystemInfor((int)SYSTEMINFOR.Chipset).ToUpper() == "P67" ? 1 : 3;
                    int c1 = 2;
                    byte1 = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE7);
                    BitArray ba = new BitArray(new byte[] { byte1 });
                    bool[] values = new bool[ba.Count];
                    ba.CopyTo(values, 0);
                    byte[] newValues = Enumerable.Select(values, bit => Convert.ToByte(bit ? 1 : 0)).ToArray();
                    newValues[a1] = ValueToSet;
                    newValues[c1] = 1;
                    // The eight 0/1 bytes are reversed and packed back into the byte that is
                    // written.
                    if (BitConverter.IsLittleEndian) Array.Reverse(newValues);
                    // After reversal the array runs from bit 7 down to bit 0, so shifting left and
                    // ORing each entry rebuilds the byte: 0x00 with ValueToSet 1 becomes 0x0C.
                    // ValueToSet must be 0 or 1, because a larger value is ORed in whole and
                    // spills into higher bits.
                    int i = newValues.Aggregate(0, (acc, bit) => (acc << 1) | bit);

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, i);
                    break;

                case (int)SYSTEMINFOR.Execute_DisableBit:
                    int acv1 = 4;
                    int c2 = 5;
                    byte1 = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    BitArray ba2 = new BitArray(new byte[] { byte1 });
                    bool[] values2 = new bool[ba2.Count];
                    ba2.CopyTo(values2, 0);
                    byte[] newValues2 = Enumerable.Select(values2, bit3 => Convert.ToByte(bit3 ? 1 : 0)).ToArray();

                    // Bit 4 takes ValueToSet and bit 5 is forced to 1, so 0x00 with 1 becomes
                    // 0x30.
                    newValues2[acv1] = ValueToSet;
                    newValues2[c2] = 1;

                    if (BitConverter.IsLittleEndian) Array.Reverse(newValues2);
                    int i1 = newValues2.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, i1);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;

                case (int)SYSTEMINFOR.ICCprofile_Offset:
                    int a3 = 7;
                    // Writes ValueToSet with bits 7 and 6 forced on, so 30 (0x1E) is written as
                    // 0xDE.
                    int c3 = ((int)Convert.ToDouble(ValueToSet));
                    c3 |= 1 << a3;
                    int c4 = 6;
                    c3 |= 1 << c4;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xED, c3);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;

                case (int)SYSTEMINFOR.BCLK_PLL_OVERRIDE:
                    int d5 = 6;
                    byte1 = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xD8);
                    byte1 &= 63;
                    int v5 = (int)Convert.ToDouble(ValueToSet);
                    // Keeps bits 0 to 5 of the old byte, puts the choice in bits 6 and 7 and
                    // forces bit 0 on, so old 0x12 with choice 2 gives 0x93. Choices above 3 shift
                    // past bit 7 into the int that is written.
                    v5 = v5 << d5 | byte1;
                    v5 |= 1;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, v5);
                    break;

                case (int)SYSTEMINFOR.Check_Mem_Start:
                    int b6 = 4;
                    byte1 = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    BitArray ba4 = new BitArray(new byte[] { byte1 });
                    ba4[b6] = true;
                    int[] newValues4 = new int[1];
                    // BitArray.CopyTo into an int array packs bit 0 into the least significant
                    // bit, so newValues4[0] is the updated byte value.
                    ba4.CopyTo(newValues4, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, newValues4[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;

                case (int)SYSTEMINFOR.Intel_CPU_SVID_Support:
                    int Start = 0;
                    int Enable = 1;
                    int Enable2 = 2;
                    int msB = 4;
                    int lsB = 5;
                    int msB2 = 6;
                    byte1 = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    BitArray ba5 = new BitArray(new byte[] { byte1 });
                    // Clears bits 0 and 6, forces bits 2 and 4 on, sets bits 1 and 5 from
                    // ValueToSet > 0 and keeps bits 3 and 7. So 0x00 becomes 0x36 for a non-zero
                    // value and 0x14 for 0.
                    ba5[Start] = false;
                    ba5[Enable] = ValueToSet > 0;
                    ba5[Enable2] = true;
                    ba5[msB] = true;
                    ba5[lsB] = ValueToSet > 0;
                    ba5[msB2] = false;

                    int[] newValues6 = new int[1];

                    ba5.CopyTo(newValues6, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, newValues6[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// pos is an index into the item's table, as returned by getVol or getVolDefault, and the
        /// value or register byte at that index is written. An index outside the table throws.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RING_RATIO:
                    // Passes the RingRatio entry at pos to the CPU service, including -1 for the
                    // Auto entry.
                    if (SystemInfor((int)SYSTEMINFOR.RING_RATIO) != "") setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)SYSTEMINFOR.VCCIN_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.VCCIN_VOLTAGE) != "")
                    {
                        // Sends the table value to the mailbox in 1/1024 steps, then makes three
                        // SMBus writes to VOL1_SLV, the last carrying VCCINToSMBVal at the same
                        // pos. For pos 600, 180000 goes out as 1843 with register byte 131.
                        setSVIDVol((int)vt.Vol1[pos]);
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xD4, 0x21);
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xD6, 0x03);
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT, (int)VCCINToSMBVal[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_VOLTAGE:
                    // The Vol2 entry -1, the Auto choice, is sent as 0. 120000 becomes (12288 + 5)
                    // / 10 = 1229, which getVCoreOffset converts back to 120000.
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VOLTAGE) != "") setVol1((int)vt.Vol2[pos]);
                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.RING_VOLTAGE) != "") setRingVol((int)vt.Vol3[pos]);
                    break;
                case (int)SYSTEMINFOR.CPU_VCCIO_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VCCIO_VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE_1:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE_1) != "")
                        {
                            int current = 0;
                            // Reads the current DRAM voltage first to learn its index, then moves
                            // toward pos at most five entries (5000 units) per write, writing the
                            // table value divided by 100 at each step. From index 60 to 72 the
                            // writes go to 65, 70 and 72. When pos already equals the current
                            // index, one write of that value is made.
                            getVol((int)SYSTEMINFOR.DRAM_VOLTAGE_1, ref current, true);
                            if (pos >= current)
                            {
                                while (true)
                                {
                                    current = pos > current + 5 ? current + 5 : pos;
                                    pv3203.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)((int)vt.Vol5[current] / 100));
                                    if (pos == current) break;
                                }
                            }
                            else
                            {
                                while (true)
                                {
                                    current = pos < current - 5 ? current - 5 : pos;
                                    pv3203.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)((int)vt.Vol5[current] / 100));
                                    if (pos == current) break;
                                }
                            }
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.DRAM_VOLTAGE_2:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE_2) != "")
                        {
                            int current = 0;
                            getVol((int)SYSTEMINFOR.DRAM_VOLTAGE_2, ref current, true);
                            if (pos >= current)
                            {
                                while (true)
                                {
                                    current = pos > current + 5 ? current + 5 : pos;
                                    pv3203.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)((int)vt.Vol6[current] / 100));
                                    if (pos == current) break;
                                }
                            }
                            else
                            {
                                while (true)
                                {
                                    current = pos < current - 5 ? current - 5 : pos;
                                    pv3203.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)((int)vt.Vol6[current] / 100));
                                    if (pos == current) break;
                                }
                            }
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.DDR_VOLTAGE_REF:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VOLTAGE_REF) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDR_VPP_VOLTAGE_1:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VPP_VOLTAGE_1) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDR_VPP_VOLTAGE_2:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VPP_VOLTAGE_2) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef3ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_VOLTAGE_1:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF_VOLTAGE_1) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_VOLTAGE_2:
                    // DDRRef5 values go through the mailbox index 1 setter, the counterpart of
                    // getGTOffset.
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF_VOLTAGE_2) != "") setGTVol((int)vt.DDRRef5[pos]);
                    break;
                case (int)SYSTEMINFOR.Voltage_1D05_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_1D05_VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Voltage_1DUS_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_1DUS_VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.CPU_VCORE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VCORE_OFFSET) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.RING_VOLTAGE_OFFSET) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.SA_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.SA_VOLTAGE_OFFSET) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.GT_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.GT_VOLTAGE_OFFSET) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
                case (int)SYSTEMINFOR.AIO_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.AIO_VOLTAGE_OFFSET) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.RFO_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.RFO_VOLTAGE_OFFSET) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Converts table units to 1/1024 steps with integer arithmetic, (v * 1024 / 10000 + 5) /
        /// 10, and sends negative values (the Auto entry) as 0. The SVID, ring and GT setters below
        /// use the same formula with other mailbox items or indexes.
        /// </summary>
        private void setVol1(int pos)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0, pos < 0 ? 0 : ((pos * 1024 / 10000) + 5) / 10, false);
        }
        private void setSVIDVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x13, 0, Vol < 0 ? 0 : ((Vol * 1024 / 10000) + 5) / 10, false);
        }
        private void setRingVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 2, Vol < 0 ? 0 : ((Vol * 1024 / 10000) + 5) / 10, false);
        }
        private void setGTVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 1, Vol < 0 ? 0 : ((Vol * 1024 / 10000) + 5) / 10, false);
        }
        private void setVolOffset(int Vol, int Offset)
        {
            // An offset of 0 stays 0; 5000 becomes (512 + 5) / 10 = 51, which getVolOffset turns
            // back into 5000.
            Class_MSICPUService.setMailBoxOffsetData(Vol, Offset == 0 ? Offset : (Offset * 1024 / 10000 + 5) / 10);
        }

        /// <summary>
        /// Returns a display label for an item id, or an empty string. Elsewhere in this class an
        /// empty result hides the item and skips its table build and hardware access. Unlisted ids
        /// return "", and the index parameter is not used.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string strInfo = "";

            switch (info)
            {
                case (int)SYSTEMINFOR.CPU:
                    strInfo = "Intel";
                    break;
                case (int)SYSTEMINFOR.Chipset:
                    strInfo = "X99";
                    break;
                case (int)SYSTEMINFOR.GPU:
                    strInfo = "Intel";
                    break;
                case (int)SYSTEMINFOR.IGP:
                    strInfo = "X99";
                    break;
                case (int)SYSTEMINFOR.SuperIO:
                    strInfo = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.SuperIO_Type:
                    strInfo = "NCT6792D";
                    break;
                case (int)SYSTEMINFOR.BCLK_PLL_OVERRIDE:
                    break;
                case (int)SYSTEMINFOR.RING_RATIO:
                    // The ring ratio label appears only when the last RingRatio entry is 80. The
                    // list must already be built, since an empty list makes the index -1 and
                    // throws.
                    strInfo = vt.RingRatio[vt.RingRatio.Count - 1] == 80.0f ? "Ring Ratio" : "";
                    break;
                case (int)SYSTEMINFOR.CPU_MULTIPLIER:
                    // Hidden with more than eight cores unless the CPU object reports BoolKsku.
                    // Before getCPUCoreAndThreadNumber runs, m_CoreNo is 0 and the label shows.
                    strInfo = m_CoreNo > 8 && !this.CPU.BoolKsku() ? "" : "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.GPU_FREQUENCY:
                    break;
                case (int)SYSTEMINFOR.PromptBox:
                    strInfo = "1";
                    break;
                case (int)SYSTEMINFOR.RING_SMALL_STEP:
                    strInfo = "100";
                    break;
                case (int)SYSTEMINFOR.CPU_BASE_CLOCK:
                    strInfo = "Base Clock (MHz)";
                    break;
                case (int)SYSTEMINFOR.ENABLE_GEARTIO:
                    strInfo = "1";
                    break;
                case (int)SYSTEMINFOR.FSB_OVERRIDE:
                    break;
                case (int)SYSTEMINFOR.VCCIN_VOLTAGE:
                    strInfo = "VCCIN Voltage";
                    break;
                case (int)SYSTEMINFOR.CPU_VOLTAGE:
                    strInfo = "CPU Core Voltage";
                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE:
                    strInfo = "Ring Voltage";
                    break;
                case (int)SYSTEMINFOR.CPU_VCCIO_VOLTAGE:
                    strInfo = "CPU VCCIO Voltage";
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE_1:
                    strInfo = "DRAM CH_A/B (V)";
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE_2:
                    strInfo = "DRAM CH_C/D (V)";
                    break;
                case (int)SYSTEMINFOR.DDR_VREF:
                    strInfo = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.DDR_VOLTAGE_REF:
                    strInfo = "DRAM VPP CH_A/B (V)";
                    break;
                case (int)SYSTEMINFOR.DDR_VPP_VOLTAGE_1:
                    strInfo = "DRAM VPP CH_C/D (V)";
                    break;
                case (int)SYSTEMINFOR.DDR_VPP_VOLTAGE_2:
                    strInfo = "DRAM VREF CH_A/B (V)";
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_VOLTAGE_1:
                    strInfo = "DRAM VREF CH_C/D (V)";
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_VOLTAGE_2:
                    break;
                case (int)SYSTEMINFOR.Voltage_1D05_VOLTAGE:
                    strInfo = "PCH 1.05 Voltage";
                    break;
                case (int)SYSTEMINFOR.Voltage_1DUS_VOLTAGE:
                    strInfo = "PCH 1.5 Voltage";
                    break;
                case (int)SYSTEMINFOR.CPU_VCORE_OFFSET:
                    strInfo = "CPU Core Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE_OFFSET:
                    strInfo = "Ring Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.SA_VOLTAGE_OFFSET:
                    break;
                case (int)SYSTEMINFOR.AIO_VOLTAGE_OFFSET:
                    strInfo = "SA Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.RFO_VOLTAGE_OFFSET:
                    // Shown only when m_CPUName contains "Broadwell".
                    strInfo = m_CPUName.Contains("Broadwell") ? "IO Analog Voltage Offset" : "";
                    break;
                case (int)SYSTEMINFOR.GT_VOLTAGE_OFFSET:
                    break;
                case (int)SYSTEMINFOR.HW_VCCIN_VOL:
                    strInfo = "VCCIN Voltage";
                    break;
                case (int)SYSTEMINFOR.HW_CPU_VOL:
                    strInfo = "CPU VCCIO Voltage";
                    break;
                case (int)SYSTEMINFOR.HW_33V_VOL:
                    strInfo = "DRAM CH_A/B Voltage";
                    break;
                case (int)SYSTEMINFOR.HW_5V_VOL:
                    strInfo = "DRAM CH_C/D Voltage";
                    break;
                case (int)SYSTEMINFOR.HW_5VSB_VOL:
                    strInfo = "Ring Voltage";
                    break;
                case (int)SYSTEMINFOR.HW_12V_VOL:
                    strInfo = "CPU SA Voltage";
                    break;
                case (int)SYSTEMINFOR.HW_DRAM1_VOL:
                    break;
                case (int)SYSTEMINFOR.Fan_Threshold:
                    strInfo = "";
                    break;
                case (int)SYSTEMINFOR.CPU_Fan_Control:
                    strInfo = "CPU Fan 1";
                    break;
                case (int)SYSTEMINFOR.CPU_Fan2_Control:
                    strInfo = "CPU Fan 2";
                    break;
                case (int)SYSTEMINFOR.SYS_Fan_Control:
                    strInfo = "System Fan 1";
                    break;
                case (int)SYSTEMINFOR.SYS_Fan2_Control:
                    strInfo = "System Fan 2";
                    break;
                case (int)SYSTEMINFOR.SYS_Fan3_Control:
                    strInfo = "System Fan 3";
                    break;
                case (int)SYSTEMINFOR.SYS_Fan4_Control:
                    strInfo = "";
                    break;
                case (int)SYSTEMINFOR.CPU_PLL_Phase:
                    strInfo = "";
                    break;
                case (int)SYSTEMINFOR.CPU_PLL_Phase + 1:
                    strInfo = "";
                    break;
                case (int)SYSTEMINFOR.CPU_PLL_Phase + 2:
                    strInfo = "";
                    break;
                case (int)SYSTEMINFOR.CPU_PLL_Phase + 3:
                    strInfo = "";
                    break;
                case (int)SYSTEMINFOR.CPU_PLL_Phase + 4:
                    strInfo = "";
                    break;
                case (int)SYSTEMINFOR.CPU_PLL_Phase + 5:
                    strInfo = "";
                    break;
                case (int)SYSTEMINFOR.MEMORY_ONLY:
                    strInfo = "1";
                    break;
                case (int)SYSTEMINFOR.BCLK_OVERCLOCK:
                    strInfo = "1";
                    break;
                case (int)SYSTEMINFOR.DIMM_OVERVOLTAGE_PROTECTION:
                    break;
                case (int)SYSTEMINFOR.AUTO_oTs:
                    strInfo = "1";
                    break;
                case (int)SYSTEMINFOR.ENABLE_LIMITED_LOAD_LINE:
                    strInfo = "";
                    break;
                case (int)SYSTEMINFOR.oTs_LDO_CPU:
                    strInfo = "CPU";
                    break;
                case (int)SYSTEMINFOR.oTs_LDO_PCH:
                    strInfo = "System";
                    break;
                case (int)SYSTEMINFOR.oTs_LDO_DRAM:
                    strInfo = "";
                    break;
                case (int)SYSTEMINFOR.oTs_SMBUS_1:
                    strInfo = "Killer";
                    break;
                case (int)SYSTEMINFOR.oTs_SMBUS_2:
                    strInfo = "Killer";
                    break;
                case (int)SYSTEMINFOR.GP_MODE:
                    strInfo = "1";
                    break;
                case (int)SYSTEMINFOR.Dr_MOS:
                    // The label is present only when bit 7 of the get_NewBios byte is set.
                    byte nGetBit4ALC = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    strInfo = (nGetBit4ALC >> 7 == 1) ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.PHASE_LED_CONTROL:
                    // The label is present only when bit 6 of the get_NewFlag byte is set.
                    byte nGetBit6ALC = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    nGetBit6ALC &= 0x40;
                    strInfo = (nGetBit6ALC >> 6 == 1) ? "1" : "";
                    break;
            }

            return strInfo;
        }
        public override string GetBIOS(string ItemName, ref bool HasItem)
        {
            // The BIOS methods pass straight through to the BIOS data service; GetBIOS and
            // GetBIOSB both give it the shared slTemp list by reference.
            string Val = Class_MSIBIOSDataService.GetBIOS(ref slTemp, ItemName, ref HasItem);
            return Val;
        }
        public override string GetBIOSB(string ItemName, string strbefore, ref bool HasItem)
        {
            string Val = Class_MSIBIOSDataService.GetBIOSB(ref slTemp, ItemName, strbefore, ref HasItem);
            return Val;
        }
        public override string GetBIOSC(ref List<string> timing, string ItemName, string Title, ref bool HasItem, string number = "", string Question = "")
        {
            string Val = Class_MSIBIOSDataService.GetBIOSC(ref timing, ItemName, Title, ref HasItem, number, Question);
            return Val;
        }
        public override bool SetBIOS(string ItemName, string DataStr, string Write = "")
        {
            bool HasItem = Class_MSIBIOSDataService.SetBIOS(ItemName, DataStr, Write);
            return HasItem;
        }
        public override bool SetBIOSB(string ItemName, string DataStr, string BeforeName, string Write = "")
        {
            bool HasItem = Class_MSIBIOSDataService.SetBIOSB(ItemName, DataStr, BeforeName, Write);
            return HasItem;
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
            return Class_MSIBIOSDataService.SetValue();
        }
        /// <summary>
        /// Device Slave address set.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            /// <summary>
            /// Slave and register pairs for the SMBus reads and writes in getVol and setVol.
            /// Several items share a slave and differ only by register, such as REFVOL1 and REFVOL3
            /// at 0x24, REFVOL2 and REFVOL4 at 0x20, and VOL4, REFVOL6 and REFVOL7 at 0x2A.
            /// </summary>
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x8A,
            VOL1_PORT = 0xDA,
            VOL2_SLV = 0xFF,
            VOL2_PORT = 0xFF,
            VOL3_SLV = 0xFF,
            VOL3_PORT = 0xFF,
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
            REFVOL5_SLV = 0xFF,
            REFVOL5_PORT = 0xFF,
            REFVOL6_SLV = 0x2A,
            REFVOL6_PORT = 0x01,
            REFVOL7_SLV = 0x2A,
            REFVOL7_PORT = 0x02,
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
            DRMOS7 = 0x17,
            DRMOS8 = 0x18,
            DRMOS9 = 0x19,
            DRMOS10 = 0x1A,
        }

        private enum POWERCARD
        {
            /// <summary>
            /// Inputs that the power-card methods pass to getPowerCardValue.
            /// </summary>
            V1 = 32,
            V2 = 33,
            V3 = 34,
        }

        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// Upper bounds in the units of the option tables, used by IsWarningLevel and
            /// getWarningLevel; of the lower bounds, only FSB_Lower is read.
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
            Vol5_Upper = 140000,
            Vol5_Lower = 0,
            Vol6_Upper = 140000,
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
            VolOffset6_Lower = 0,
        }
    }
}
