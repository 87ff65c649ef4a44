using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ExtensionMethods;

using CommandCenter.CPU;
using CommandCenter.CPU.AMD.FM2.FM2CPU;
using CommandCenter.Class;
using CommandCenter.DDR.Timing;
using CommandCenter.UPI;

namespace CommandCenter.MB.AMD.FM2
{
    /// <summary>
    /// Every piece of state is an instance field, and the service objects are created per instance
    /// in the constructor, so each instance keeps its own caches and tables.
    /// </summary>
    class MS7792 : Mainboard
    {
        /// <summary>
        /// Slave and port values passed to the SMBus ByteRead and ByteWrite calls in getVol and
        /// setVol, plus CPU_PHASE, which goes to the phase helper. Several members share a number;
        /// VOL1_SLV and VOL2_SLV, for example, are both 0x20, which an enum allows. Since the code
        /// always casts a member to int, only the number matters. The REFVOL6 pair, both 0xFF, is
        /// what the C19 branches of getVol and setVol use.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x20,
            VOL1_PORT = 0x01,

            VOL2_SLV = 0x20,
            VOL2_PORT = 0x02,

            VOL3_SLV = 0x50,
            VOL3_PORT = 0x03,

            VOL4_SLV = 0x50,
            VOL4_PORT = 0x01,

            VOL5_SLV = 0x50,
            VOL5_PORT = 0x02,

            VOL6_SLV = 0xFF,
            VOL6_PORT = 0xFF,

            REFVOL1_SLV = 0x22,
            REFVOL1_PORT = 0x02,

            REFVOL2_SLV = 0x22,
            REFVOL2_PORT = 0x03,

            REFVOL3_SLV = 0x24,
            REFVOL3_PORT = 0x01,

            REFVOL4_SLV = 0x24,
            REFVOL4_PORT = 0x02,

            REFVOL5_SLV = 0x20,
            REFVOL5_PORT = 0x03,

            REFVOL6_SLV = 0xFF,
            REFVOL6_PORT = 0xFF,

            CPU_PHASE = 0x8A,

            POWER_METER = 0xB4,

            POWERGEN = 0x00,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0X5A,

        }
        /// <summary>
        /// C# numbers each member after DRMOS1 one higher than the one before it, so this enum
        /// holds the values 17 through 26.
        /// </summary>
        private enum DRMOSTEMP
        {
            DRMOS1 = 17,
            DRMOS2,
            DRMOS3,
            DRMOS4,
            DRMOS5,
            DRMOS6,
            DRMOS7,
            DRMOS8,
            DRMOS9,
            DRMOS10,
        }
        /// <summary>
        /// Ids 32, 33 and 34, passed to getPowerCardValue. The amp and watt methods apply a
        /// separate linear conversion to each id.
        /// </summary>
        private enum POWERCARD
        {
            V1 = 32,
            V2,
            V3
        }
        /// <summary>
        /// Bounds in the same units as the vt voltage tables, that is volts times VOLT_UNIT. For
        /// example, Vol1_Upper 203650 is listed as 2.0365 by getVolCount. IsWarningLevel compares
        /// table entries against the _Upper values and against Vol1_Lower. getWarningLevel looks
        /// for the table positions nearest each _Upper and _Lower value. Vol4_Upper 999999 lies
        /// above all four entries that buildVolTable4 adds.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            FSB_Upper = 110,
            FSB_Lower = 100,

            Vol1_Upper = 203650,
            Vol1_Lower = 103900,

            Vol2_Upper = 179510,
            Vol2_Lower = 74600,

            Vol3_Upper = 180700,
            Vol3_Lower = 81000,

            Vol4_Upper = 999999,
            Vol4_Lower = 0,

            Vol5_Upper = 180700,
            Vol5_Lower = 81000,

            Vol6_Upper = 247100,
            Vol6_Lower = 110800,

            RefVol_Upper = 990000,
            RefVol_Lower = 10000,

            IGD_Upper = 9999,
            IGD_Lower = 99
        }


        #region Class

        /// <summary>
        /// Holds the per-fan mode flags under the DefaultFanMode section. setFanTempControl writes
        /// "1" for FAN3 and FAN4, and GetDefaultFanMode reads FAN3, FAN4 and FAN5 back.
        /// </summary>
        CommandCenter.Class.Class_INI read_INI = null;

        /// <summary>
        /// These service objects are each created once in the constructor. They and the comm
        /// service carry every register, SMBus, CMOS, MSR and BIOS access this class makes.
        /// </summary>
        CommandCenter.Class.Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        CommandCenter.Class.Class_MSISMBService Class_MSISMBService = null;
        CommandCenter.Class.Class_PELRAVELClockService Class_PELRAVELClockService = null;
        CommandCenter.Class.Class_MSICPUService Class_MSICPUService = null;
        CommandCenter.Class.Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        CommandCenter.Class.Class_MSIDDRService Class_MSIDDRService = null;
        /// <summary>
        /// This field is assigned twice in the constructor. The first instance exists only to
        /// supply the product name before the other services are built, and the second replaces it.
        /// SystemInfor later asks the current instance for the OS string.
        /// </summary>
        CommandCenter.Class.Class_MSIWMIService Cass_MSIWMIService = null;

        /// <summary>
        /// Serves memory timing data. GetTimingValue, SetTimingValue, SetChannel and GetDDRData
        /// always forward to it. GetTimingRange forwards to it only for timing 81 and the C0 item.
        /// </summary>
        CommandCenter.DDR.Timing.DDRTIMING ddrtiming = null;
        /// <summary>
        /// The FM2CPU object whose BuildGPURatioTable, BuildCPURatioTable and BuildFSBTable fill
        /// vt.GPURatio, vt.Multiplier and vt.FSB inside buildTable.
        /// </summary>
        CommandCenter.CPU.CPU CPU = null;
        /// <summary>
        /// Helper built on the SMBus and Super I/O services. It is used for the automatic-phase
        /// check, phase writes, the VCore offset, and both building and writing the C18 voltage
        /// table.
        /// </summary>
        CommandCenter.UPI.uP1618 uP1618 = null;

        #endregion

        #region m_value
        /// <summary>
        /// Each of these caches is refreshed only by its own getter when that getter is called with
        /// bHWAction true, and is returned unchanged otherwise. They therefore read 0 until the
        /// first hardware read.
        /// </summary>
        float m_CPUSensorVolt = 0;
        float m_33SensorVolt = 0;
        float m_5SensorVolt = 0;
        float m_12SensorVolt = 0;
        float m_GPUSensorVolt = 0;
        /// <summary>
        /// Shared by getCPUMutilper and getCPUsetMutilper. Whichever of the two last ran with
        /// bHWAction true decides what both return, and getCPUCoreFreq reads this field without
        /// refreshing it.
        /// </summary>
        float m_CPUMutilper = 0;
        int m_OCGenie = 0;

        /// <summary>
        /// Set only by getCPUCoreAndThreadNumber. getCoreTemperature,
        /// getCPUMaxTurboRatio_CoreRatioLimit, getDefaultCPUTurboRatio, setCoreCPUMutilper and
        /// setCPUlimit all pass it on, so they work with 0 cores until that method has run.
        /// </summary>
        int m_CoreNo = 0;
        int m_ThreadNo = 0;

        int m_CPUTemp = 0;
        int m_SYSTemp = 0;
        int m_NBTemp = 0;
        int m_MOSTemp1 = 0;
        int m_MOSTemp2 = 0;
        int m_MOSTemp3 = 0;
        int m_MOSTemp4 = 0;
        int m_MOSTemp5 = 0;
        int m_MOSTemp6 = 0;
        int m_MOSTemp7 = 0;
        int m_MOSTemp8 = 0;
        int m_MOSTemp9 = 0;
        int m_MOSTemp10 = 0;

        /// <summary>
        /// Raw fan readings. Every getter reports a stored value of 0xFFFF as 0.
        /// </summary>
        int m_CPUFan = 0;
        int m_SYSFan1 = 0;
        int m_SYSFan2 = 0;
        int m_SYSFan3 = 0;
        int m_SYSFan4 = 0;
        int m_SYSFan5 = 0;

        /// <summary>
        /// Power monitor values. The getters clamp each one to at least 0 before returning it.
        /// </summary>
        double m_Iin = 0;
        double m_Iout = 0;
        double m_Vin = 0;
        double m_Vout = 0;

        /// <summary>
        /// Selected rail voltages in units of 1/VOLT_UNIT, taken from the vt tables at the position
        /// of the byte read back. getVol divides by VOLT_UNIT on the way out, so a stored 121250 is
        /// returned as 1.2125.
        /// </summary>
        long m_Vol1 = 0;
        long m_Vol2 = 0;
        long m_Vol3 = 0;
        long m_Vol4 = 0;
        long m_Vol5 = 0;
        long m_Vol6 = 0;

        /// <summary>
        /// DRAM reference voltages in the same units, looked up in vt.DDRRef for C14 to C17 and
        /// C19.
        /// </summary>
        float m_RefVol1 = 0;
        float m_RefVol2 = 0;
        float m_RefVol3 = 0;
        float m_RefVol4 = 0;
        float m_RefVol5 = 0;
        float m_RefVol6 = 0;

        /// <summary>
        /// Kept as MHz times VOLT_UNIT so that the shared division at the end of getVol hands back
        /// plain MHz. For example, 800 MHz is stored as 80000000.
        /// </summary>
        float m_GPUFrequency = 0;


        /// <summary>
        /// Packed phase results. The upper nibble holds the auto/manual flag and the lower nibble a
        /// phase count, as getPhase1 builds them. getPhase reads the lower nibble for C60 and the
        /// upper nibble for the other items.
        /// </summary>
        int m_Phase1 = 0;
        int m_Phase2 = 0;
        int m_Phase3 = 0;
        int m_Phase4 = 0;
        int m_Phase5 = 0;
        int m_Phase6 = 0;

        /// <summary>
        /// Monitor readings before scaling. getVol multiplies them by 100 and then divides by
        /// VOLT_UNIT, which is a net division by 1000.
        /// </summary>
        float m_HWVol1 = 0;
        float m_HWVol2 = 0;
        float m_HWVol3 = 0;
        float m_HWVol4 = 0;

        /// <summary>
        /// What getPhase returns for CPU_PHASE: 0 when sPhase reads Auto, 2 when it reads Disabled.
        /// </summary>
        int m_svid = 0;

        /// <summary>
        /// Cached LED states. getPhaseLED returns the inverse of each.
        /// </summary>
        bool m_Led1 = false;
        bool m_Led2 = false;
        bool m_Led3 = false;
        bool m_Led4 = false;
        bool m_Led5 = false;
        bool m_Led6 = false;
        bool m_Led7 = false;

        const int VOLTAGE = 0;
        const int OVERVOTAGE = (20000);
        /// <summary>
        /// The scale of every vt voltage entry and of m_GPUFrequency: a displayed 1.0 corresponds
        /// to 100000 stored.
        /// </summary>
        const int VOLT_UNIT = 100000;
        /// <summary>
        /// VOLT_STEP * 16 gives 128, the byte that getVol substitutes when the Vol1 or Vol2
        /// regulator reads back 0. It is also the first code in both byte tables, so a zero reading
        /// maps to position 0.
        /// </summary>
        const int VOLT_STEP = 8;
        #endregion

        #region v_value

        /// <summary>
        /// GPMode picks which branch runGPMode takes (0, 1 or 2). OCMode is only stored and
        /// returned.
        /// </summary>
        int GPMode = 0;
        int OCMode = 0;
        /// <summary>
        /// The table position and item id of a rail whose label contains VTT, recorded in the
        /// constructor. Both stay -1 when no such rail is found, and runGPMode skips its voltage
        /// write in that case.
        /// </summary>
        int vtt = -1;
        int vttVol = -1;

        /// <summary>
        /// The board product string from WMI. Both the constructor and SystemInfor derive the
        /// chipset string from it by substring search.
        /// </summary>
        string mb = "";
        #endregion

        #region List
        /// <summary>
        /// Option lists that buildTable fills and getVolCount copies out: fan thresholds from 100
        /// to 5000 rpm, four duty steps, and Auto/Disable choices for the phases.
        /// </summary>
        List<string> csFanThreshold = new List<string>();
        List<string> csFanCtl = new List<string>();

        List<string> csPhase1 = new List<string>();
        List<string> csPhase2To6 = new List<string>();

        List<string> csRatio = new List<string>();

        /// <summary>
        /// Fixed byte lists filled by buildPhaseLimit and buildPhaseConfig. apsconfig is passed
        /// with every automatic-phase check and every phase write to the helper.
        /// </summary>
        List<byte> apslimit = new List<byte>();
        List<byte> apsconfig = new List<byte>();
        /// <summary>
        /// Fan limits indexed 0 to 4 once initFanLimit has run. getFanLimit and setFanLimit index
        /// the list directly, so any index outside the filled range throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        List<int> FanLimit = new List<int>();
        /// <summary>
        /// Primary Super I/O defaults, read once in the constructor. Index 0 holds the fan mode
        /// register. Indexes 1–4, 5–8 and 9–12 hold minimum duty, full duty, low temperature and
        /// high temperature for the first three fans. Indexes 13–15 hold their control values.
        /// </summary>
        List<int> DefaultValue = new List<int>();
        /// <summary>
        /// Defaults from the second monitor. Index 0 serves the C57 fan and index 1 the C58 fan in
        /// getDefaultFanControl.
        /// </summary>
        List<int> hw1DefaultValue = new List<int>();

        /// <summary>
        /// Scratch list that the turbo-ratio query refills whenever GetCurrentCoreRatio or
        /// GetCurrentCoreFrequency falls back to turbo limits.
        /// </summary>
        List<int> TurboRatio = new List<int>();

        /// <summary>
        /// Buffer passed by ref to every GetBIOS and GetBIOSB call, including the GPU engine lookup
        /// in the constructor.
        /// </summary>
        List<string> slTemp = new List<string>();
        #endregion

        #region Variable
        int MBID = 0;
        int MBVER = 0;

        string sMB = "";

        /// <summary>
        /// BIOS text for the GPU engine frequency item, polled in the constructor. getVol's C1
        /// branch parses it when the CMOS ratio is 0 or 0x7F.
        /// </summary>
        string GPUEngine = "";
        #endregion

        #region Constructor
        /// <summary>
        /// Builds every service and helper this instance needs, and the order of the steps matters.
        /// The comm service and the product name must exist before FM2CPU and DDRTIMING are
        /// created, because both receive them. buildTable then relies on the CPU object for the GPU
        /// ratio, multiplier and base-clock tables. The Super I/O defaults are read last.
        /// </summary>
        public MS7792(string _sMB)
        {
            sMB = _sMB;

            // This first WMI service only supplies the product name that the chipset string below
            // depends on.
            Cass_MSIWMIService = new CommandCenter.Class.Class_MSIWMIService();
            mb = Cass_MSIWMIService.get_MotherBoardProduct();

            // The chipset string is chosen by the first of three substrings found in the product
            // name, with a fixed fourth string when none matches. FM2CPU and SystemInfor repeat
            // the same expression, so all three agree on the result.
            Class_PELRAVELCommService = new CommandCenter.Class.Class_PELRAVELCommService("AMD", (mb.IndexOf("A88") != -1) ? "A88X" : (mb.IndexOf("A85") != -1) ? "A85X" : (mb.IndexOf("A75") != -1) ? "A75" : "A55", 1, 0x00, 0x00, 0x00, 0, 0x5C, 0x5A, 2);

            // Every INI read and write in this class goes to this fixed path.
            read_INI = new CommandCenter.Class.Class_INI("C:\\PELRAVEL\\Command Center\\PELRAVELSuperIO.cfg");

            Class_PELRAVELSuperIOService = new CommandCenter.Class.Class_PELRAVELSuperIOService();
            Class_MSISMBService = new CommandCenter.Class.Class_MSISMBService();
            Class_PELRAVELClockService = new CommandCenter.Class.Class_PELRAVELClockService("", "AMD");
            Class_MSICPUService = new CommandCenter.Class.Class_MSICPUService();
            Class_MSIBIOSDataService = new CommandCenter.Class.Class_MSIBIOSDataService();
            Class_MSIDDRService = new CommandCenter.Class.Class_MSIDDRService();
            Cass_MSIWMIService = new CommandCenter.Class.Class_MSIWMIService();

            // The CPU object receives the comm and CPU services, two fixed strings and the same
            // chipset string. It later serves the ratio and clock tables.
            this.CPU = new FM2CPU(Class_PELRAVELCommService, Class_MSICPUService, "7721", "1", (mb.IndexOf("A88") != -1) ? "A88X" : (mb.IndexOf("A85") != -1) ? "A85X" : (mb.IndexOf("A75") != -1) ? "A75" : "A55");


            // The CPU-maker string comes from SystemInfor(C128). The timing object's range table
            // is not built here; DelayLoading builds it.
            ddrtiming = new CommandCenter.DDR.Timing.DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, SystemInfor((int)CommandCenter.Common.SystemInfo.C128), 2, false);

            uP1618 = new uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);

            bool outBool = false;

            int iCount = 0;

            // Polls the BIOS item until it is both found and non-empty, sleeping 100 ms between
            // attempts; Join on the current thread simply blocks for that timeout. The test after
            // each call breaks once iCount passes 5, so at most seven reads and about 700 ms are
            // spent. GPUEngine can still be empty when the loop ends.
            while ((!outBool) || GPUEngine == "")
            {
                GPUEngine = Class_MSIBIOSDataService.GetBIOS(ref slTemp, "Adjust GPU Engine Frequency", ref outBool);
                Thread.CurrentThread.Join(100);

                if (iCount > 5) break;

                iCount++;
            }

            //build Table Parallel

            int StartPoint = 0;

            int EndPoint = 61;

            // Runs buildTable for every integer from StartPoint to EndPoint − 1, that is 0 to 60,
            // on the thread pool. Parallel.For returns only after all iterations have finished, so
            // the steps below see whatever those calls added.
            Parallel.For(StartPoint, EndPoint, i =>
            {

                buildTable(i);

            });


            #region vtt
            // For every numeric item value from C7 up to C12, a label containing VTT in any case
            // reads that rail from hardware. The last match wins: its table position goes into vtt
            // and its id into vttVol.
            for (int i = (int)CommandCenter.Common.SystemInfo.C7; i <= (int)CommandCenter.Common.SystemInfo.C12; i++)
            {
                if (SystemInfor(i).ToUpper().IndexOf("VTT") > -1)
                {
                    // With bHWAction true, getVol sets vtt to the position of the byte read back.
                    // runGPMode later writes that position back with setVol.
                    getVol(i, ref vtt, true);
                    vttVol = i;
                }
            }
            #endregion

            #region buildPhaseLimit

            // Both lists are appended to, so they hold five and three bytes after this single
            // call.
            buildPhaseLimit();
            buildPhaseConfig();

            #endregion

            // Snapshots the Super I/O defaults that getDefaultFanControl, getDefaultFanTempControl
            // and GetDefaultFanMode index later. Those methods expect at least 16 primary entries
            // and 2 secondary ones.
            Class_PELRAVELSuperIOService.hw_getDefaultValue(ref DefaultValue);
            Class_PELRAVELSuperIOService.hw1_getDefaultValue(ref hw1DefaultValue);
        }

        /// <summary>
        /// Builds the DDR timing range table, which the constructor leaves to this call.
        /// </summary>
        public override void DelayLoading()
        {
            ddrtiming.BuildTimingRange();
        }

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
        /// Appends five fixed limit bytes. A second call would append them again rather than
        /// replace them.
        /// </summary>
        private void buildPhaseLimit()
        {
            apslimit.Add(0x4F);
            apslimit.Add(0x38);
            apslimit.Add(0x1f);
            apslimit.Add(0x08);
            apslimit.Add(0x04);
        }

        /// <summary>
        /// Appends three fixed bytes that checkCPUAutoPhase and setPhase1 hand to the helper.
        /// </summary>
        private void buildPhaseConfig()
        {
            apsconfig.Add(0x45);
            apsconfig.Add(0x23);
            apsconfig.Add(0x01);
        }

        /// <summary>
        /// Appends a limit of 1000 for fan indexes 0 to 4. Each further call appends five more
        /// entries instead of resetting the list, and getFanLimit and setFanLimit keep using the
        /// first five.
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

        # endregion

        # region getTimingRange
        /// <summary>
        /// Timing 81 and the C0 item go to the DDR timing object; every other id goes to the DDR
        /// service. Both fill csItem and bDIMM through the ref lists.
        /// </summary>
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            if (Timing == 81 || Timing == (int)CommandCenter.Common.SystemInfo.C0) ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);

        }
        #endregion

        # region getTimingValue
        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string rslt = "";

            rslt = ddrtiming.GetValue(Timing, Channel);

            return rslt;
        }
        #endregion

        public override void SetChannel(int iChannel)
        {
            ddrtiming.setchannel(iChannel);
        }

        #region setTimingValue

        /// <summary>
        /// Every timing id goes through setHaswellTimingValue on the timing object, with the
        /// channel defaulting to 0.
        /// </summary>
        public override void SetTimingValue(int Timing, string value, int Channel = 0)
        {
            ddrtiming.setHaswellTimingValue(Timing, value, Channel);
        }
        #endregion

        #region getDDRData
        public override ExtensionMethods.MyExtensions.DDRData GetDDRData(byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }
        #endregion

        #region getDRAMFrequency
        /// <summary>
        /// Works out the memory clock from the CPU generation and a five-bit field read through PCI
        /// configuration space, sets ratio for recognised codes, and returns the clock as a
        /// truncated int. Codes not in the switch leave ratio as the caller passed it and return 0.
        /// Code 0x1F sets ratio to 12 but still returns 0.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            uint[] DataRegs = new uint[4];
            // CPUID leaf 1. EAX is masked with 0xFF0FF0 and matched against the ids below, giving
            // Generation 1 to 4, or 0 when none match.
            Class_MSICPUService.CPUID(ref DataRegs, 0x01);
            int Generation = 0;
            uint cpu_device_id = 0;
            if (DataRegs != null)
            {
                cpu_device_id = DataRegs[0] & 0xFF0FF0;
            }

            if (cpu_device_id == 0x00610F00) //11H
            {
                Generation = 1;
            }
            else if (cpu_device_id == 0x00610F30) //12H
            {
                Generation = 2;
            }
            else if (cpu_device_id == 0x00630F00 || cpu_device_id == 0x00630F80) //15H
            {
                Generation = 3;
            }
            else if (cpu_device_id == 0x00700F00) //16H
            {
                Generation = 4;
            }

            // Clears the low three bits of the register at (0, 1, 24, 0x10C) and writes it back,
            // so the first read of register 0x94 happens with those bits at 0.
            UInt32 PCIRegEBX = Class_PELRAVELCommService.readPCICFG(0, 1, 24, 0x10C);
            PCIRegEBX &= 0xF8;
            Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10C, PCIRegEBX);

            UInt32 Max = 0;
            Max = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x94);
            Max &= 0x1F;

            // A zero field triggers a second attempt with the low bits set to a new value.
            // Generation 2 uses 1 and reads register 0x194; every other generation uses 3 and
            // reads 0x94 again. The low five bits of that read replace Max.
            if (Max == 0)
            {
                if (Generation == 2)
                {
                    PCIRegEBX |= 0x01;
                    Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10C, PCIRegEBX);
                    Max = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x194);
                }
                else
                {
                    PCIRegEBX |= 0x03;
                    Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10C, PCIRegEBX);
                    Max = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x94);
                }
                Max &= 0x1F;
            }
            int value = 0;
            try
            {
                switch (Max)
                {
                    case 0x02:
                        ratio = 1;
                        // Codes 0x02, 0x06, 0x12 and 0x19 use ratio·2·blck, so ratio 1 at blck 100
                        // gives 200. The other cases use (ratio·2·13333 + 5)·blck/10000; for code
                        // 0x0A at blck 100 that is 1066.69, truncated to 1066.
                        value = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                        break;
                    case 0x04:
                        ratio = 2.5;
                        value = (int)Convert.ToDouble((ratio * 2 * 13333 + 5 ) * blck / 10000);
                        break;
                    case 0x06:
                        ratio = 4;
                        value = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                        break;
                    case 0x0a:
                        ratio = 4;
                        value = (int)Convert.ToDouble((ratio * 2 * 13333 + 5 ) * blck / 10000);
                        break;
                    case 0x0e:
                        ratio = 5;
                        value = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                        break;
                    case 0x12:
                        ratio = 8;
                        value = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                        break;
                    case 0x16:
                        ratio = 7;
                        value = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                        break;
                    case 0x19:
                        ratio = 10.5;
                        value = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                        break;
                    case 0x1a:
                        ratio = 8;
                        value = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                        break;
                    case 0x1F:
                        ratio = 12;
                        break;
                }
            }
            catch (Exception) { value = 0; }

            return value;
        }
        #endregion

        #region LockMAXCPURatio

        /// <summary>
        /// Reads the MSR into msrl and extracts the six bits starting at bit 17; any nonzero value
        /// returns true. For example, msrl 0x00040000 gives (0x40000 &gt;&gt; 17) &amp; 0x3F = 2,
        /// which returns true. The method only reads and writes nothing.
        /// </summary>
        public override bool LockMAXCPURatio()
        {
            const uint MSR_ADDR = 0xC0010071;
            UInt32 msrh = 0;
            UInt32 msrl = 0;
            UInt32 ret = 0;

            int maxmul_locked = 0;

            ret = Class_PELRAVELCommService.readMSR(MSR_ADDR, ref msrl);
            msrh = msrl;

            maxmul_locked = (Int32)((msrh >> 17) & 0x3F);
            return ((maxmul_locked > 0));
        }

        # endregion

        # region getCPUClock

        /// <summary>
        /// Both factors are cast to int before multiplying, so fractions are dropped first: a clock
        /// of 99.8 and a multiplier of 38.5 give 99·38 = 3762. The multiplier comes from the cache
        /// without a hardware read.
        /// </summary>
        public override int getCPUCoreFreq()
        {
            int coreFreq = ((int)getCPUClock()) * ((int)getCPUMutilper());
            return coreFreq;
        }

        /// <summary>
        /// Without bHWAction this returns the shared cache, which getCPUsetMutilper may have filled
        /// with the set multiplier rather than the current one.
        /// </summary>
        public override float getCPUMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_CPUMutilper = Class_MSICPUService.getCPUMutilper();
            }

            return m_CPUMutilper;
        }

        public override float getDefaultCPUMutilper()
        {
            float value = 0;

            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref value);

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
        /// Queries the core count first, which also updates m_CoreNo. It then appends one default
        /// per core, read under the keys Core1Raiolimit, Core2Raiolimit and so on. The list is
        /// appended to and not cleared.
        /// </summary>
        public override void getDCPUlimit(ref List<float> value)
        {
            float tmp = 0;
            int iCoreNo = 0;
            int iThreadNo = 0;

            getCPUCoreAndThreadNumber(ref iCoreNo, ref iThreadNo);

            for (int i = 0; i < iCoreNo; i++)
            {
                Class_MSICPUService.GetDefaultValue(string.Format("Core{0}Raiolimit",i + 1), ref tmp);
                value.Add(tmp);
            }
        }

        /// <summary>
        /// Fills both ref values from the CPU service and caches them. This is the only place
        /// m_CoreNo and m_ThreadNo are assigned.
        /// </summary>
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);

            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;

        }

        public override List<int> getCoreTemperature()
        {
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }


        /// <summary>
        /// The service fills TurboRatioLimit and supplies the maximum, which is returned as uint;
        /// bIsP67 is not used, while bHWAction is passed through. The core count comes from
        /// m_CoreNo.
        /// </summary>
        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            int MaxTurboRatio = 0;

            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref MaxTurboRatio, ref TurboRatioLimit, bHWAction);

            return (uint)MaxTurboRatio;
        }

        /// <summary>
        /// Clears the list and adds the same value m_CoreNo times: the vt.Multiplier entry at the
        /// default position that getVolDefault returns for C5. This relies on that position being
        /// valid, since getVolDefault returns -1 when the ratio is not in the table, and the list
        /// indexer rejects -1.
        /// </summary>
        public override void getDefaultCPUTurboRatio(ref List<float> TurboRatioLimit)
        {
            TurboRatioLimit.Clear();

            for (int i = 0; i < m_CoreNo; i++)
            {
                TurboRatioLimit.Add(vt.Multiplier[Convert.ToInt32(getVolDefault((int)CommandCenter.Common.SystemInfo.C5))]);//C5 for multiplier
            }

        }

        public override double GetCurrentBaseClock()
        {
            return getCPUClock(true);
        }

        public override double GetCurrentFrequency()
        {
            return Class_PELRAVELClockService.GetCurrentFrequency();
        }

        /// <summary>
        /// Uses the clock service's per-core ratios. When that list is empty or its first entry is
        /// negative, it refills TurboRatio from the CPU service and copies turbo limits instead,
        /// one entry per core for up to eight cores. TurboRatio then needs an entry at every index
        /// that is read.
        /// </summary>
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> CurrentCoreRatio = new List<double>();
            CurrentCoreRatio = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);

            if (CurrentCoreRatio.Count == 0 || CurrentCoreRatio[0] < 0)
            {
                CurrentCoreRatio.Clear();
                TurboRatio.Clear();//clear for no change value

                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);

                if (iCoreNo > 0) CurrentCoreRatio.Add(TurboRatio[0]);
                if (iCoreNo > 1) CurrentCoreRatio.Add(TurboRatio[1]);
                if (iCoreNo > 2) CurrentCoreRatio.Add(TurboRatio[2]);
                if (iCoreNo > 3) CurrentCoreRatio.Add(TurboRatio[3]);
                if (iCoreNo > 4) CurrentCoreRatio.Add(TurboRatio[4]);
                if (TurboRatio.Count > 5) CurrentCoreRatio.Add(TurboRatio[5]);
                if (iCoreNo > 6) CurrentCoreRatio.Add(TurboRatio[6]);
                if (iCoreNo > 7) CurrentCoreRatio.Add(TurboRatio[7]);

            }

            return CurrentCoreRatio;
        }

        /// <summary>
        /// Works like GetCurrentCoreRatio, but the fallback multiplies each turbo ratio by the base
        /// clock; ratio 38 at 100.0 gives 3800. getCPUClock asks the CPU service on every call
        /// whatever its flag, so the clock is read once per core here.
        /// </summary>
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> CurrentCoreFrequency = new List<double>();
            CurrentCoreFrequency = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);

            if (CurrentCoreFrequency.Count == 0 || CurrentCoreFrequency[0] < 0)
            {
                CurrentCoreFrequency.Clear();
                TurboRatio.Clear();//clear for no change value

                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);

                if (iCoreNo > 0) CurrentCoreFrequency.Add(TurboRatio[0] * getCPUClock(true));
                if (iCoreNo > 1) CurrentCoreFrequency.Add(TurboRatio[1] * getCPUClock());
                if (iCoreNo > 2) CurrentCoreFrequency.Add(TurboRatio[2] * getCPUClock());
                if (iCoreNo > 3) CurrentCoreFrequency.Add(TurboRatio[3] * getCPUClock());
                if (iCoreNo > 4) CurrentCoreFrequency.Add(TurboRatio[4] * getCPUClock());
                if (TurboRatio.Count > 5) CurrentCoreFrequency.Add(TurboRatio[5] * getCPUClock());
                if (iCoreNo > 6) CurrentCoreFrequency.Add(TurboRatio[6] * getCPUClock());
                if (iCoreNo > 7) CurrentCoreFrequency.Add(TurboRatio[7] * getCPUClock());

            }

            return CurrentCoreFrequency;
        }

        #endregion
        # region getVoltage
        /// <summary>
        /// Returns 0 without touching hardware. setVol1 subtracts it, together with getVCoreVID,
        /// which also returns 0.
        /// </summary>
        public override long checkOVSwitch()
        {
            long overVoltage = 0;

            return overVoltage;
        }

        public override long getVCoreVID()
        {
            long vid = 0;

            return vid;
        }

        /// <summary>
        /// Asks the helper for the VCore offset with the arguments 32 and 0.
        /// </summary>
        public override long getVCoreOffset()
        {
            return uP1618.getVCoreOffset(32, 0);
        }

        public override long checkCPUOVSwitch()
        {
            return 0;
        }

        /// <summary>
        /// CPU and system temperatures come from the TEMP3_TEMP and TEMP4_TEMP registers and are
        /// cached. Core and Tjmax readings go straight to the CPU service on every call, whatever
        /// bHWAction is. NB_TEMP is always 0, and unknown ids also return 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int value = 0;

            switch (Temp)
            {
                case (int)CommandCenter.Common.SystemInfo.CPU_TEMP:

                    if (bHWAction && SystemInfor((int)CommandCenter.Common.SystemInfo.CPU_TEMP) != "") m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetTemperature((int)CommandCenter.SuperIOW83627.DEVICE_REG.TEMP3_TEMP);

                    value = m_CPUTemp;
                    break;

                case (int)CommandCenter.Common.SystemInfo.SYSTEM_TEMP:

                    if (bHWAction && SystemInfor((int)CommandCenter.Common.SystemInfo.SYSTEM_TEMP) != "") m_SYSTemp = Class_PELRAVELSuperIOService.hw_GetTemperature((int)CommandCenter.SuperIOW83627.DEVICE_REG.TEMP4_TEMP);

                    value = m_SYSTemp;
                    break;

                case (int)CommandCenter.Common.SystemInfo.NB_TEMP:

                    value = 0;

                    break;

                case (int)CommandCenter.Common.SystemInfo.CPU_CORE_TEMP:

                    value = Class_MSICPUService.getCPUCoreTemp();

                    break;

                case (int)CommandCenter.Common.SystemInfo.CPU_TJMAX_TEMP:

                    value = Class_MSICPUService.getCPUCoreTempTjmax();

                    break;

                case (int)CommandCenter.Common.SystemInfo.DRMOS_TEMP_1:

                    if (bHWAction && SystemInfor((int)CommandCenter.Common.SystemInfo.DRMOS_TEMP_1) != "") m_MOSTemp1 = 20;

                    value = m_MOSTemp1;

                    break;

                case (int)CommandCenter.Common.SystemInfo.DRMOS_TEMP_2:

                    if (bHWAction && SystemInfor((int)CommandCenter.Common.SystemInfo.DRMOS_TEMP_2) != "") m_MOSTemp2 = 25;

                    value = m_MOSTemp2;

                    break;

                case (int)CommandCenter.Common.SystemInfo.DRMOS_TEMP_3:

                    if (bHWAction && SystemInfor((int)CommandCenter.Common.SystemInfo.DRMOS_TEMP_3) != "") m_MOSTemp3 = 30;

                    value = m_MOSTemp3;

                    break;

                case (int)CommandCenter.Common.SystemInfo.DRMOS_TEMP_4:

                    if (bHWAction && SystemInfor((int)CommandCenter.Common.SystemInfo.DRMOS_TEMP_4) != "") m_MOSTemp4 = 35;

                    value = m_MOSTemp4;

                    break;

                case (int)CommandCenter.Common.SystemInfo.DRMOS_TEMP_5:

                    if (bHWAction && SystemInfor((int)CommandCenter.Common.SystemInfo.DRMOS_TEMP_5) != "") m_MOSTemp5 = 40;

                    value = m_MOSTemp5;

                    break;

                case (int)CommandCenter.Common.SystemInfo.DRMOS_TEMP_6:

                    if (bHWAction && SystemInfor((int)CommandCenter.Common.SystemInfo.DRMOS_TEMP_6) != "") m_MOSTemp6 = 45;

                    value = m_MOSTemp6;

                    break;

                case (int)CommandCenter.Common.SystemInfo.DRMOS_TEMP_7:

                    if (bHWAction && SystemInfor((int)CommandCenter.Common.SystemInfo.DRMOS_TEMP_7) != "") m_MOSTemp7 = 50;

                    value = m_MOSTemp7;

                    break;

                case (int)CommandCenter.Common.SystemInfo.DRMOS_TEMP_8:

                    if (bHWAction && SystemInfor((int)CommandCenter.Common.SystemInfo.DRMOS_TEMP_8) != "") m_MOSTemp8 = 55;

                    value = m_MOSTemp8;

                    break;

                case (int)CommandCenter.Common.SystemInfo.DRMOS_TEMP_9:

                    if (bHWAction && SystemInfor((int)CommandCenter.Common.SystemInfo.DRMOS_TEMP_9) != "") m_MOSTemp9 = 60;

                    value = m_MOSTemp9;

                    break;

                case (int)CommandCenter.Common.SystemInfo.DRMOS_TEMP_10:

                    if (bHWAction && SystemInfor((int)CommandCenter.Common.SystemInfo.DRMOS_TEMP_10) != "") m_MOSTemp10 = 65;

                    value = m_MOSTemp10;

                    break;

                default:
                    break;
            }

            return value;
        }

        /// <summary>
        /// Clears csItem and refills it with display strings for the item's selectable values, then
        /// returns the count. Voltage tables are divided by 100000 and shown with four decimals, so
        /// 121250 becomes "1.2125"; ratio and clock tables are shown with one decimal. For C3 and
        /// for the fan, duty and phase lists, count stays 0 even though csItem is filled, so
        /// callers need csItem.Count there. Ids in the trailing block and unknown ids return 0 with
        /// csItem empty.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int count = 0;
            string tmp;

            switch (Vol)
            {
                case (int)CommandCenter.Common.SystemInfo.C0:
                    count = vt.GPURatio.Count();
                    for (int i = 0; i < count; i++)
                    {
                        tmp = String.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, tmp);
                    }

                    break;

                case (int)CommandCenter.Common.SystemInfo.C3:
                    for (int i = 0; i < vt.PLLOverride.Count(); i++)
                    {
                        csItem.Insert(i, vt.PLLOverride[i]);
                    }
                    break;

                case (int)CommandCenter.Common.SystemInfo.C5:
                    count = vt.Multiplier.Count();
                    for (int i = 0; i < count; i++)
                    {
                        tmp = String.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, tmp);
                    }
                    break;

                case (int)CommandCenter.Common.SystemInfo.C6:
                    count = vt.FSB.Count();
                    for (int i = 0; i < count; i++)
                    {
                        tmp = String.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, tmp);
                    }
                    break;


                case (int)CommandCenter.Common.SystemInfo.C7:
                    count = vt.Vol1.Count();
                    for (int i = 0; i < count; i++)
                    {
                        // -1 marks an Auto entry. String.Format with no placeholder returns the
                        // literal "Auto" and ignores the extra argument.
                        if (vt.Vol1[i] == -1) tmp = String.Format("Auto", vt.Vol1[i] / 100000.0);
                        else tmp = String.Format("{0:0.0000}", vt.Vol1[i] / 100000.0);
                        csItem.Insert(i, tmp);
                    }
                    break;

                case (int)CommandCenter.Common.SystemInfo.C8:
                    count = vt.Vol2.Count();
                    for (int i = 0; i < count; i++)
                    {
                        tmp = String.Format("{0:0.0000}", vt.Vol2[i] / 100000.0);
                        csItem.Insert(i, tmp);
                    }
                    break;

                case (int)CommandCenter.Common.SystemInfo.C9:
                    count = vt.Vol3.Count();
                    for (int i = 0; i < count; i++)
                    {
                        tmp = String.Format("{0:0.0000}", vt.Vol3[i] / 100000.0);
                        csItem.Insert(i, tmp);
                    }
                    break;

                case (int)CommandCenter.Common.SystemInfo.C10:
                    count = vt.Vol4.Count();
                    for (int i = 0; i < count; i++)
                    {
                        tmp = String.Format("{0:0.0000}", vt.Vol4[i] / 100000.0);
                        csItem.Insert(i, tmp);
                    }
                    break;

                case (int)CommandCenter.Common.SystemInfo.C11:
                    count = vt.Vol5.Count();
                    for (int i = 0; i < count; i++)
                    {
                        tmp = String.Format("{0:0.0000}", vt.Vol5[i] / 100000.0);
                        csItem.Insert(i, tmp);
                    }
                    break;

                case (int)CommandCenter.Common.SystemInfo.C12:
                    count = vt.Vol6.Count();
                    for (int i = 0; i < count; i++)
                    {
                        tmp = String.Format("{0:0.0000}", vt.Vol6[i] / 100000.0);
                        csItem.Insert(i, tmp);
                    }
                    break;
                // C14, C15, C16, C17 and C19 all read the one DDRRef table, so they offer
                // identical choices. C18 has its own table.
                case (int)CommandCenter.Common.SystemInfo.C14:
                case (int)CommandCenter.Common.SystemInfo.C15:
                case (int)CommandCenter.Common.SystemInfo.C16:
                case (int)CommandCenter.Common.SystemInfo.C17:
                case (int)CommandCenter.Common.SystemInfo.C19:

                    count = vt.DDRRef.Count();
                    for (int i = 0; i < count; i++)
                    {
                        tmp = String.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, tmp);
                    }
                    break;

                case (int)CommandCenter.Common.SystemInfo.C18:
                    count = vt.DDRRef5.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.DDRRef5[i] == -1) tmp = String.Format("Auto", vt.DDRRef5[i] / 100000.0);
                        else tmp = String.Format("{0:0.0000}", vt.DDRRef5[i] / 100000.0);
                        csItem.Insert(i, tmp);
                    }
                    break;

                // The fan threshold and phase lists are copied as built, and the five fan-control
                // items share the single four-step duty list.
                case (int)CommandCenter.Common.SystemInfo.C30:
                    for (int i = 0; i < csFanThreshold.Count(); i++)
                        csItem.Insert(i, csFanThreshold[i]);
                    break;

                case (int)CommandCenter.Common.SystemInfo.C60:
                    for (int i = 0; i < csPhase1.Count(); i++)
                        csItem.Insert(i, csPhase1[i]);
                    break;

                case (int)CommandCenter.Common.SystemInfo.C61:
                case (int)CommandCenter.Common.SystemInfo.C62:
                case (int)CommandCenter.Common.SystemInfo.C63:
                case (int)CommandCenter.Common.SystemInfo.C64:
                case (int)CommandCenter.Common.SystemInfo.C65:
                    for (int i = 0; i < csPhase2To6.Count(); i++)
                        csItem.Insert(i, csPhase2To6[i]);
                    break;

                case (int)CommandCenter.Common.SystemInfo.C53:
                case (int)CommandCenter.Common.SystemInfo.C55:
                case (int)CommandCenter.Common.SystemInfo.C56:
                case (int)CommandCenter.Common.SystemInfo.C57:
                case (int)CommandCenter.Common.SystemInfo.C58:
                    for (int i = 0; i < csFanCtl.Count(); i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;

                #region for buildTable ReturnValue Check
                case (int)CommandCenter.Common.SystemInfo.C1:
                    break;
                case (int)CommandCenter.Common.SystemInfo.C2:
                    break;
                case (int)CommandCenter.Common.SystemInfo.C4:
                    break;
                case (int)CommandCenter.Common.SystemInfo.C13:
                    break;
                case (int)CommandCenter.Common.SystemInfo.C20:
                    break;
                case (int)CommandCenter.Common.SystemInfo.C21:
                    break;
                case (int)CommandCenter.Common.SystemInfo.C22:
                    break;
                case (int)CommandCenter.Common.SystemInfo.C23:
                    break;
                case (int)CommandCenter.Common.SystemInfo.C24:
                    break;
                case (int)CommandCenter.Common.SystemInfo.C25:
                    break;
                case (int)CommandCenter.Common.SystemInfo.C26:
                    break;
                case (int)CommandCenter.Common.SystemInfo.C27:
                    break;
                case (int)CommandCenter.Common.SystemInfo.C28:
                    break;
                case (int)CommandCenter.Common.SystemInfo.C29:
                    break;
                case (int)CommandCenter.Common.SystemInfo.C54:
                    break;
                case (int)CommandCenter.Common.SystemInfo.C59:
                    break;
                #endregion
            }

            return count;
        }
        #endregion

        #region getValue
        /// <summary>
        /// Always asks the CPU service for the core clock. bHWAction has no effect and nothing is
        /// cached.
        /// </summary>
        public override double getCPUClock(bool bHWAction = false)
        {
            double value = 0;

            value = Class_MSICPUService.getCoreClock();

            return value;
        }

        #endregion

        #region setValue
        /// <summary>
        /// fsb is truncated to an int before it reaches the CPU service, so 100.9 becomes 100. blck
        /// is not used, and the method always returns false.
        /// </summary>
        public override bool setCPUClock(double fsb, string blck = "")
        {
            Class_MSICPUService.setCPUClock((int)System.Convert.ToDouble(fsb));
            return false;
        }

        public override void setCPUMutilper(float value, bool SetByBios = false)
        {
            Class_MSICPUService.setCPUMutilper(value, SetByBios);
        }

        public override void setCoreCPUMutilper(List<float> ratio)
        {
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }

        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }
        #endregion

        #region getFan
        /// <summary>
        /// Reads fan 1 only when bHWAction is true and C53 has a non-empty label. A stored raw
        /// value of 0xFFFF is reported as 0; otherwise the cached value is returned as is.
        /// </summary>
        public override int getCPUFan(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((int)CommandCenter.Common.SystemInfo.C53) != "") m_CPUFan = Class_PELRAVELSuperIOService.hw_GetFanSpeed((int)CommandCenter.SuperIOW83627.DEVICE_REG.FAN1_STATUS_L);

            return (m_CPUFan == 0xFFFF) ? 0 : m_CPUFan;
        }


        public override int getSYSFan1(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((int)CommandCenter.Common.SystemInfo.C55) != "") m_SYSFan1 = Class_PELRAVELSuperIOService.hw_GetFanSpeed((int)CommandCenter.SuperIOW83627.DEVICE_REG.FAN2_STATUS_L);

            return (m_SYSFan1 == 0xFFFF) ? 0 : m_SYSFan1;
        }

        public override int getSYSFan2(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((int)CommandCenter.Common.SystemInfo.C56) != "") m_SYSFan2 = Class_PELRAVELSuperIOService.hw_GetFanSpeed((int)CommandCenter.SuperIOW83627.DEVICE_REG.FAN3_STATUS_L);

            return (m_SYSFan2 == 0xFFFF) ? 0 : m_SYSFan2;
        }

        public override int getSYSFan3(bool bHWAction = false)
        {
            // Fans 3 and 4 are read through the hw1_ calls on the second monitor, not through the
            // primary fan status registers.
            if (bHWAction && SystemInfor((int)CommandCenter.Common.SystemInfo.C57) != "") m_SYSFan3 = Class_PELRAVELSuperIOService.hw1_GetFanSpeed((int)CommandCenter.SuperIOW83627.DEVICE_REG.HW_FAN3_DATA);

            return (m_SYSFan3 == 0xFFFF) ? 0 : m_SYSFan3;
        }

        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((int)CommandCenter.Common.SystemInfo.C58) != "") m_SYSFan4 = Class_PELRAVELSuperIOService.hw1_GetFanSpeed((int)CommandCenter.SuperIOW83627.DEVICE_REG.HW_FAN4_DATA);

            return (m_SYSFan4 == 0xFFFF) ? 0 : m_SYSFan4;
        }

        
        /// <summary>
        /// Resets the cache to 0 and returns 0 without reading hardware.
        /// </summary>
        public override int getSYSFan5(bool bHWAction = false)
        {
            return this.m_SYSFan5 = 0;
        }

        #endregion

        #region getVol
        /// <summary>
        /// Returns the item's value divided by VOLT_UNIT and sets pos1 to the table position of the
        /// byte read. pos1 is 0 when nothing is read. A byte missing from the table leaves pos1 at
        /// -1 from IndexOf and keeps the previous cached value. Reads happen only when bHWAction is
        /// true and the label is non-empty; ids without a case return 0.
        /// </summary>
        public override float getVol(int Vol,ref int pos1, bool bHWAction = false)
        {
            pos1 = 0;
            float value = 0;
            byte tmp = 0;

            switch (Vol)
            {
                case (int)CommandCenter.Common.SystemInfo.C1:

                    if (bHWAction && SystemInfor((int)CommandCenter.Common.SystemInfo.C1) != "")
                    {
                        try
                        {
                            
                            string sComment = "";
                            // The ratio from getCMOSFunc(2) is used only when it is neither 0x7F
                            // nor 0. Otherwise the frequency comes from the BIOS string captured
                            // in the constructor and, failing that, from the CPU service.
                            int CmosParaIGDRatio = getCMOSFunc(2, ref sComment);

                            // The text that getCMOSFunc returned is replaced by the BIOS GPU
                            // engine string, which the fallback branches below test.
                            sComment = GPUEngine;

                            if (CmosParaIGDRatio != 0x7F && CmosParaIGDRatio > 0)
                            {
                                uint[] DataRegs = new uint[4];
                                Class_MSICPUService.CPUID(ref DataRegs, 0x01);
                                int Generation = 0;
                                uint cpu_device_id = 0;
                                if (DataRegs != null)
                                {
                                    cpu_device_id = DataRegs[0] & 0xFF0FF0;
                                }

                                if (cpu_device_id == 0x00610F00) //11H
                                {
                                    Generation = 1;
                                }
                                else if (cpu_device_id == 0x00610F30) //12H
                                {
                                    Generation = 2;
                                }
                                else if ((cpu_device_id == 0x00630F00) || (cpu_device_id == 0x00630F80)) //15H
                                {
                                    Generation = 3;
                                }
                                else if (cpu_device_id == 0x00700F00) //16H
                                {
                                    Generation = 4;
                                }

                                // Generations 3 and 4 read the SMU at 0xC0500000 and all others at
                                // 0xFF000000. Bits 1–6 of that result, plus 16, multiply the base
                                // clock.
                                uint PCIReg = 0xFF000000;
                                if ((Generation == 3) || (Generation == 4))
                                {
                                    PCIReg = 0xC0500000;
                                }

                                uint Max = 0;
                                Max = Class_MSICPUService.READ_SMU(PCIReg);
                                Max = (Max >> 1) & 0x3F;
                                float fvalue = ((float)(Max + 0x10)) * (float)getCPUClock(true);
                                uint FbDiv = 0;
                                if ((Generation == 1) || (Generation == 2))
                                {
                                    FbDiv = (Class_MSICPUService.READ_SMU(0xE0107060) & 0x3F800000) >> 23;
                                }
                                else if (Generation == 3)
                                {
                                    FbDiv = (Class_MSICPUService.READ_SMU(0xC010706C) & 0x7F);
                                }
                                else if (Generation == 4)
                                {
                                    UInt32 Value;
                                    Value = (Class_MSICPUService.READ_SMU(0xC0107064) >> 24) & 0xFF;
                                    Value |= (Class_MSICPUService.READ_SMU(0xC0107068) << 8) & 0xFFFFFF00;
                                    FbDiv = (Value & 0x00003F80) >> 7;
                                }

                                // Worked example: field 32 plus 16 gives 48, and at clock 100
                                // fvalue is 4800. With ratio 24, 4800·10000/(24·25) = 80000. Its
                                // last two digits are below 50, so dividing by 100 gives 800.
                                // Adding 100 when the remainder is 50 or more rounds to the
                                // nearest unit before the division.
                                int FclkFrequency = (int)fvalue * 10000 / (CmosParaIGDRatio * 25);
                                if ((FclkFrequency % 100) >= 50)
                                {
                                    FclkFrequency += 100;
                                }
                                FclkFrequency /= 100;
                                // Scaled up by VOLT_UNIT so that the division at the end of getVol
                                // returns 800 again.
                                m_GPUFrequency = FclkFrequency * VOLT_UNIT;
                            }
                            else if (sComment != "Auto" && !string.IsNullOrEmpty(sComment))
                            {
                                sComment = sComment.Replace("MHz", "");
                                // Text such as "800MHz" becomes 800. float.Parse follows the
                                // current culture, and any text it rejects throws, which the catch
                                // below turns into 0.
                                m_GPUFrequency = float.Parse(sComment) * VOLT_UNIT;
                            }
                            else
                            {
                                m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * VOLT_UNIT;
                            }
                        }
                        catch (Exception)
                        {
                            m_GPUFrequency = 0;
                        }

                    }

                    value = m_GPUFrequency;

                    break;

                case (int)CommandCenter.Common.SystemInfo.C7:

                    if (bHWAction && SystemInfor((int)CommandCenter.Common.SystemInfo.C7) != "")
                    {
                        // The byte read is looked up in vt.Vol1ToSMBVal. A reading of 0 is first
                        // replaced by 128, the first code in that table.
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT));
                        if (tmp == 0) tmp = (byte)VOLT_STEP * 16;
                        
                        // A position in the byte table is also the position in vt.Vol1, because
                        // buildVolTable1 appends to both lists in step.
                        pos1 = vt.Vol1ToSMBVal.IndexOf(tmp);
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count()) m_Vol1 = vt.Vol1[pos1];

                    }
                    value = m_Vol1;
                    break;

                case (int)CommandCenter.Common.SystemInfo.C8:

                    if (bHWAction && SystemInfor((int)CommandCenter.Common.SystemInfo.C8) != "")
                    {
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        if (tmp == 0) tmp = (byte)VOLT_STEP * 16;

                        pos1 = vt.Vol2ToSMBVal.IndexOf(tmp);
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count()) m_Vol2 = vt.Vol2[pos1];

                    }
                    value = m_Vol2;

                    break;

                case (int)CommandCenter.Common.SystemInfo.C9:

                    if (bHWAction && SystemInfor((int)CommandCenter.Common.SystemInfo.C9) != "")
                    {
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        // 0x80 is not among the codes buildVolTable3 stores (0x81–0x9F and
                        // 0x00–0x7F), so it is read as 0x00. That is position 31, the 110000
                        // entry.
                        if (tmp == 0x80) tmp = 0x00;
                        
                        pos1 = vt.Vol3ToSMBVal.IndexOf(tmp);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count()) m_Vol3 = vt.Vol3[pos1];

                    }
                    value = m_Vol3;

                    break;

                case (int)CommandCenter.Common.SystemInfo.C10:

                    if (bHWAction && SystemInfor((int)CommandCenter.Common.SystemInfo.C10) != "")
                    {
                        // Two Super I/O output bits select one of the four vt.Vol4 entries.
                        // Neither bit set gives position 0, only the first gives 1, only the
                        // second gives 2, and both give 3, the same encoding that setVol case 10
                        // writes.
                        bool GPIO22 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(0, 0x01));
                        bool GPIO35 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(0, 0x02));

                        if (!GPIO22 && !GPIO35)
                        {
                            m_Vol4 = vt.Vol4[0];
                            pos1 = 0;
                        }
                        if (GPIO22 && !GPIO35)
                        {
                            m_Vol4 = vt.Vol4[1];
                            pos1 = 1;
                        }
                        if (!GPIO22 && GPIO35)
                        {
                            m_Vol4 = vt.Vol4[2];
                            pos1 = 2;
                        }
                        if (GPIO22 && GPIO35)
                        {
                            m_Vol4 = vt.Vol4[3];
                            pos1 = 3;
                        }

                    }
                    value = m_Vol4;

                    break;

                case (int)CommandCenter.Common.SystemInfo.C11:

                    if (bHWAction && SystemInfor((int)CommandCenter.Common.SystemInfo.C11) != "")
                    {
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        // The same 0x80 to 0x00 substitution as for C9, which lands on position
                        // 31, the 120000 entry of vt.Vol5.
                        if (tmp == 0x80) tmp = 0x00;

                        pos1 = vt.Vol5ToSMBVal.IndexOf(tmp);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count()) m_Vol5 = vt.Vol5[pos1];

                    }
                    value = m_Vol5;

                    break;

                case (int)CommandCenter.Common.SystemInfo.C12:

                    if (bHWAction && SystemInfor((int)CommandCenter.Common.SystemInfo.C12) != "")
                    {
                        // The Super I/O service returns a position directly. An out-of-range
                        // position leaves the cache unchanged while pos1 still holds the raw
                        // value.
                        pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
                        
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count()) m_Vol6 = vt.Vol6[pos1];

                    }
                    value = m_Vol6;

                    break;

                case (int)CommandCenter.Common.SystemInfo.C14:

                    if (bHWAction && SystemInfor((int)CommandCenter.Common.SystemInfo.C14) != "")
                    {
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        // 0x40 is absent from the DDRRef codes (0x00–0x3F and 0x41–0x4F), so it is
                        // read as 0x00. That is position 63, the 75000 entry.
                        if (tmp == 0x40) tmp = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(tmp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol1 = vt.DDRRef[pos1];

                    }
                    value = m_RefVol1;

                    break;

                case (int)CommandCenter.Common.SystemInfo.C15:

                    if (bHWAction && SystemInfor((int)CommandCenter.Common.SystemInfo.C15) != "")
                    {
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (tmp == 0x40) tmp = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(tmp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol2 = vt.DDRRef[pos1];

                    }
                    value = m_RefVol2;

                    break;

                case (int)CommandCenter.Common.SystemInfo.C16:

                    if (bHWAction && SystemInfor((int)CommandCenter.Common.SystemInfo.C16) != "")
                    {
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (tmp == 0x40) tmp = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(tmp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol3 = vt.DDRRef[pos1];

                    }
                    value = m_RefVol3;

                    break;

                case (int)CommandCenter.Common.SystemInfo.C17:

                    if (bHWAction && SystemInfor((int)CommandCenter.Common.SystemInfo.C17) != "")
                    {
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (tmp == 0x40) tmp = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(tmp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol4 = vt.DDRRef[pos1];

                    }
                    value = m_RefVol4;

                    break;

                case (int)CommandCenter.Common.SystemInfo.C18:

                    if (bHWAction && SystemInfor((int)CommandCenter.Common.SystemInfo.C18) != "")
                    {
                    }
                    value = m_RefVol5;

                    break;

                case (int)CommandCenter.Common.SystemInfo.C19:

                    if (bHWAction && SystemInfor((int)CommandCenter.Common.SystemInfo.C19) != "")
                    {
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (tmp == 0x40) tmp = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(tmp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol6 = vt.DDRRef[pos1];

                    }
                    value = m_RefVol6;

                    break;

                case (int)CommandCenter.Common.SystemInfo.C39:

                    if (bHWAction && SystemInfor((int)CommandCenter.Common.SystemInfo.C39) != "")
                    {
                        // Scaled by 100 here and divided by VOLT_UNIT at the end, a net division
                        // by 1000, so a reading of 1250 returns 1.25.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetVolt((int)(CommandCenter.SuperIOW83627.DEVICE_REG.RT_VCORE_STATUS_L));
                    }
                    value = m_HWVol1 * 100;

                    break;

                case (int)CommandCenter.Common.SystemInfo.C40:

                    if (bHWAction && SystemInfor((int)CommandCenter.Common.SystemInfo.C40) != "")
                    {
                        // Channel 37 is doubled and channel 38 is used as is; both numbers go
                        // straight to hw_GetVolt.
                        m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetVolt(37) * 2;
                    }
                    value = m_HWVol2 * 100;

                    break;

                case (int)CommandCenter.Common.SystemInfo.C41:

                    if (bHWAction && SystemInfor((int)CommandCenter.Common.SystemInfo.C41) != "")
                    {
                        m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetVolt(38);
                    }
                    value = m_HWVol3 * 100;

                    break;

                case (int)CommandCenter.Common.SystemInfo.C42:

                    if (bHWAction && SystemInfor((int)CommandCenter.Common.SystemInfo.C42) != "")
                    {
                        // The VSB reading is divided by 1000 and multiplied by 995, so 3300
                        // becomes 3283.5, which getVol returns as 3.2835.
                        m_HWVol4 = Class_PELRAVELSuperIOService.hw1_GetVINVoltage((int)CommandCenter.SuperIOW83627.EX_VOLTAGE_PARAMETER.VSB) / 1000.0f * 995.0f;
                    }
                    value = m_HWVol4 * 100;
                    break;
                    #region for buildTable ReturnValue Check
                case (int)CommandCenter.Common.SystemInfo.C2:
                    break;
                case (int)CommandCenter.Common.SystemInfo.C3:
                    break;
                case (int)CommandCenter.Common.SystemInfo.C4:
                    break;
                case (int)CommandCenter.Common.SystemInfo.C5:
                    break;
                case (int)CommandCenter.Common.SystemInfo.C6:
                    break;
                case (int)CommandCenter.Common.SystemInfo.C13:
                    break;
                #endregion
            }

            return value / VOLT_UNIT;
        }

        /// <summary>
        /// Returns the table position of each item's default, or -1 for ids without a case or when
        /// IndexOf does not find the value. The defaults are: byte 128 for C7 and C8 (position 0),
        /// byte 0 for C9 and C11 (position 31), 150000 for C10 (position 1) and C12 (position 200),
        /// and byte 0 for the shared DDRRef items (position 63).
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double value = -1;

            switch (Vol)
            {
                case (int)CommandCenter.Common.SystemInfo.C5: //CPU ratio
                    string sComment = "";

                    byte CPURatio = getCMOSFunc(1, ref sComment);

                    // A CMOS ratio above 0x3C is taken as not set, and the cached multiplier is
                    // looked up instead. That cache is 0 until a getter has read it with bHWAction
                    // true.
                    if (CPURatio > 0x3C) value = vt.Multiplier.IndexOf((float)getCPUMutilper());
                    else value = vt.Multiplier.IndexOf((float)CPURatio);

                    break;

                case (int)CommandCenter.Common.SystemInfo.C7: //Vcore

                    value = vt.Vol1ToSMBVal.IndexOf(128);

                    break;

                case (int)CommandCenter.Common.SystemInfo.C8: //CPU_VCCIO

                    value = vt.Vol2ToSMBVal.IndexOf(128);

                    break;

                case (int)CommandCenter.Common.SystemInfo.C9: //DRAM Voltage

                    value = vt.Vol3ToSMBVal.IndexOf(0);

                    break;

                case (int)CommandCenter.Common.SystemInfo.C10: //V_SFR

                    value = vt.Vol4.IndexOf(150000);

                    break;

                case (int)CommandCenter.Common.SystemInfo.C11: //PCHCORE

                    value = vt.Vol5ToSMBVal.IndexOf(0);

                    break;

                case (int)CommandCenter.Common.SystemInfo.C12: //GPU VRAM

                    value = vt.Vol6.IndexOf(150000);

                    break;

                case (int)CommandCenter.Common.SystemInfo.C14: //DRAM Vref_CA

                case (int)CommandCenter.Common.SystemInfo.C15: //DRAM Vref_DQ1

                case (int)CommandCenter.Common.SystemInfo.C16: //DRAM Vref_DQ2

                case (int)CommandCenter.Common.SystemInfo.C17: //DRAM Vref_DQ3

                case (int)CommandCenter.Common.SystemInfo.C19: //DRAM Vref_DQ4

                    value = vt.DDRRefToSMBVal.IndexOf(0);

                    break;

                case (int)CommandCenter.Common.SystemInfo.C18: //DRAM Vref_DQ5

                    value = vt.DDRRef5ToSMBVal.IndexOf(0);

                    break;
            }
            

            return value;
        }

        #region for buildVol

        /// <summary>
        /// True when the entry at pos lies beyond the item's warning bound; pos must be a valid
        /// index into that item's table. Vcore warns above 203650, or below 103900 but only for
        /// entries above 0, so -1 Auto entries never warn. The other rails check only the upper
        /// bound, and ids without a case return false. Example: 210000 in vt.Vol1 exceeds 203650
        /// and warns.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool ret = false;

            switch (Vtype)
            {
                case (int)CommandCenter.Common.SystemInfo.C6://FSB(Base Clock)
                    //110 ~ 100
                    break;

                case (int)CommandCenter.Common.SystemInfo.C7://CPU Vcore

                    if (vt.Vol1[pos] > (int)VOLTAGE_THRESHOLD.Vol1_Upper || (vt.Vol1[pos] < (int)VOLTAGE_THRESHOLD.Vol1_Lower && vt.Vol1[pos] > 0)) ret = true;
                    break;

                case (int)CommandCenter.Common.SystemInfo.C8://GPU Vcore

                    if (vt.Vol2[pos] > (int)VOLTAGE_THRESHOLD.Vol2_Upper) ret = true;
                    break;

                case (int)CommandCenter.Common.SystemInfo.C9://DRAM Voltage(DIMM)

                    if (vt.Vol3[pos] > (int)VOLTAGE_THRESHOLD.Vol3_Upper) ret = true;
                    break;

                case (int)CommandCenter.Common.SystemInfo.C10://V_SFR(DRAM)

                    if (vt.Vol4[pos] > (int)VOLTAGE_THRESHOLD.Vol4_Upper) ret = true;
                    break;

                case (int)CommandCenter.Common.SystemInfo.C11://PCHCORE(ISA/Core)

                    if (vt.Vol5[pos] > (int)VOLTAGE_THRESHOLD.Vol5_Upper) ret = true;
                    break;

                case (int)CommandCenter.Common.SystemInfo.C12://GPU VRAM(GT)

                    if (vt.Vol6[pos] > (int)VOLTAGE_THRESHOLD.Vol6_Upper) ret = true;
                    break;

                case (int)CommandCenter.Common.SystemInfo.C14://DRAM Vref_CA

                case (int)CommandCenter.Common.SystemInfo.C15://DRAM Vref_DQ1

                case (int)CommandCenter.Common.SystemInfo.C16://DRAM Vref_DQ2

                case (int)CommandCenter.Common.SystemInfo.C17://DRAM Vref_DQ3

                    if (vt.DDRRef[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper) ret = true;
                    break;

                case (int)CommandCenter.Common.SystemInfo.C18://DRAM Vref_DQ5

                    if (vt.DDRRef5[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper) ret = true;
                    break;

                case (int)CommandCenter.Common.SystemInfo.C19://DRAM Vref_DQ4

                    ret = false;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Sets minIndex and maxIndex to the table positions closest to the item's lower and upper
        /// bounds. OrderBy is stable, so on a tie the earlier entry wins, and IndexOf then returns
        /// the first position holding that value. Example for the Vol3 upper bound of 180700:
        /// position 108 holds 180573 (distance 127) and position 109 holds 181489 (distance 789),
        /// so maxIndex becomes 108.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            int data;

            switch (Vtype)
            {
                case (int)CommandCenter.Common.SystemInfo.C6://FSB(Base Clock)
                    // The base-clock bounds are the fixed values 100 and 110 when the table
                    // contains them, and the table's first and last positions otherwise.
                    if (vt.FSB.IndexOf(100) > -1) minIndex = vt.FSB.IndexOf(100);
                    else minIndex = 0;
                    if (vt.FSB.IndexOf(110) > -1) maxIndex = vt.FSB.IndexOf(110);
                    else maxIndex = vt.FSB.Count - 1;
                    break;

                case (int)CommandCenter.Common.SystemInfo.C7://CPU Vcore
                    // First throws InvalidOperationException on an empty sequence, so the table
                    // has to be built before this runs.
                    data = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                    if (vt.Vol1.IndexOf(data) > -1) maxIndex = vt.Vol1.IndexOf(data);
                    else maxIndex = 0;
                    data = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Lower, p)).First();
                    if (vt.Vol1.IndexOf(data) > -1) minIndex = vt.Vol1.IndexOf(data);
                    else minIndex = 0;
                    break;

                case (int)CommandCenter.Common.SystemInfo.C8://GPU Vcore
                    data = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    if (vt.Vol2.IndexOf(data) > -1) maxIndex = vt.Vol2.IndexOf(data);
                    else maxIndex = 0;
                    data = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Lower, p)).First();
                    if (vt.Vol2.IndexOf(data) > -1) minIndex = vt.Vol2.IndexOf(data);
                    else minIndex = 0;
                    break;

                case (int)CommandCenter.Common.SystemInfo.C9://DRAM Voltage(DIMM)
                    data = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(data) > -1) maxIndex = vt.Vol3.IndexOf(data);
                    else maxIndex = 0;
                    data = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Lower, p)).First();
                    if (vt.Vol3.IndexOf(data) > -1) minIndex = vt.Vol3.IndexOf(data);
                    else minIndex = 0;
                    break;

                case (int)CommandCenter.Common.SystemInfo.C10://V_SFR(DRAM)
                    minIndex = 0;
                    maxIndex = 0;
                    break;

                case (int)CommandCenter.Common.SystemInfo.C11://PCHCORE(ISA/Core)
                    data = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(data) > -1) maxIndex = vt.Vol5.IndexOf(data);
                    else maxIndex = 0;
                    data = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Lower, p)).First();
                    if (vt.Vol5.IndexOf(data) > -1) minIndex = vt.Vol5.IndexOf(data);
                    else minIndex = 0;
                    break;

                case (int)CommandCenter.Common.SystemInfo.C12://GPU VRAM(GT)
                    data = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(data) > -1) maxIndex = vt.Vol6.IndexOf(data);
                    else maxIndex = 0;
                    data = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Lower, p)).First();
                    if (vt.Vol6.IndexOf(data) > -1) minIndex = vt.Vol6.IndexOf(data);
                    else minIndex = 0;
                    break;
                case (int)CommandCenter.Common.SystemInfo.C14://DRAM Vref_CA
                case (int)CommandCenter.Common.SystemInfo.C15://DRAM Vref_DQ1
                case (int)CommandCenter.Common.SystemInfo.C16://DRAM Vref_DQ2
                case (int)CommandCenter.Common.SystemInfo.C17://DRAM Vref_DQ3
                    data = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(data) > -1) maxIndex = vt.DDRRef.IndexOf(data);
                    else maxIndex = 0;
                    data = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Lower, p)).First();
                    if (vt.DDRRef.IndexOf(data) > -1) minIndex = vt.DDRRef.IndexOf(data);
                    else minIndex = 0;
                    break;

                case (int)CommandCenter.Common.SystemInfo.C18://DRAM Vref_DQ5
                    data = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(data) > -1) maxIndex = vt.DDRRef5.IndexOf(data);
                    else maxIndex = 0;
                    data = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Lower, p)).First();
                    if (vt.DDRRef5.IndexOf(data) > -1) minIndex = vt.DDRRef5.IndexOf(data);
                    else minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Returns the absolute difference of a and b as an int, computed as the square root of the
        /// square; 180700 and 180573 give 127. Both longs are cast to int before subtracting.
        /// </summary>
        private int GetVoltageDiscount(long a, long b)
        {
            int temp = (int)a - (int)b;

            double ss = Math.Pow(temp, 2);

            double result = Math.Sqrt(ss);

            return (int)result;
        }
        #endregion

        /// <summary>
        /// Reads the same register as C39 in getVol, divided by 1000, and caches it only when
        /// bHWAction is true.
        /// </summary>
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction) m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt((int)(CommandCenter.SuperIOW83627.DEVICE_REG.RT_VCORE_STATUS_L)) / 1000;
            return m_GPUSensorVolt;
        }

        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction) m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt((int)(CommandCenter.SuperIOW83627.DEVICE_REG.VIN1_STATUS_L)) / 1000;
            return m_CPUSensorVolt;
        }

        public override float get33SensorVolt(bool bHWAction = false)
        {
            // These readings are divided by 1000 and then scaled: by 2 for the 3.3 V input here,
            // by 247/47 for 5 V and by 220/20 for 12 V below.
            if (bHWAction) m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt((int)(CommandCenter.SuperIOW83627.DEVICE_REG.VIN4_STATUS_L)) / 1000 * 2;
            return m_33SensorVolt;
        }

        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction) m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt((int)(CommandCenter.SuperIOW83627.DEVICE_REG.VIN2_STATUS_L)) / 1000 * 247.0f / 47.0f;
            return m_5SensorVolt;
        }

        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction) m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt((int)(CommandCenter.SuperIOW83627.DEVICE_REG.VIN3_STATUS_L)) / 1000 * 220.0f / 20.0f;
            return m_12SensorVolt;
        }

        /// <summary>
        /// Fills vt.Vol1ToSMBVal with bytes 128 to 187 and vt.Vol1 with an evenly spaced voltage
        /// for each byte, starting from a base derived from a per-part code.
        /// </summary>
        private void buildVolTable1()
        {
            // CMOS byte 188 supplies that code. 0xFF means it is not set, and the code is then
            // taken from bits 9–15 of an MSR.
            int regValue = Class_PELRAVELCommService.readCMOS(0x72, (0x00 + 188));

            if (regValue == 0xFF)
            {
                uint CmosCpuMsr = 0xC0010064;
                uint[] regs = new uint[4];
                // When bit 9 of EDX from CPUID leaf 0x80000007 is set, the MSR one address higher
                // (0xC0010065) is read instead of 0xC0010064.
                Class_MSICPUService.CPUID(ref regs, 0x80000007);
                if (((regs[3] & 0x0200) >> 9) != 0)
                {
                    CmosCpuMsr = CmosCpuMsr + 1;
                }

                uint tmp1 = 0;
                uint tmp = 0;
                int regValue1 = 0;
                tmp1 = Class_PELRAVELCommService.readMSR(CmosCpuMsr, ref tmp);
                regValue1 = (int)tmp1;

                // Example: an MSR value of 0x4000 gives (0x4000 & 0xFE00) >> 9 = 32.
                regValue = (regValue1 & 0xFE00) >> 9;
            }

            // With code 32 the table runs from 155000 − 40000 + 6250 = 121250 at byte 128 to
            // 140130 at byte 187. 18880/59 is exactly 320, so each byte step adds 320.
            long Vol1Min = 155000 - 1250 * regValue + 6250;
            //0x80
            long Vol1Start = 128;
            //0xBB
            long Vol1End = 187;

            long SVol1Min = Vol1Min;
            long SVol1Max = Vol1Min + 18880;

            for (int i = (int)Vol1Start; i <= Vol1End; i++)
            {
                vt.Vol1ToSMBVal.Add((byte)i);
                vt.Vol1.Add(SVol1Min + Math.Abs((i - Vol1Start) * (SVol1Max - SVol1Min) / (Vol1End - Vol1Start)));
            }
        }

        /// <summary>
        /// Fills 33 entries for bytes 128 to 160 from a base taken from an MSR. The value readMSR
        /// returns is shifted right by 25 to get the code.
        /// </summary>
        private void buildVolTable2()
        {
            uint Addr = 0xC0010071;

            uint msrl = 0;
            uint ret;
            int msrValue;

            int regvalue;

            ret = Class_PELRAVELCommService.readMSR(Addr, ref msrl);
            msrValue = (int)ret;
            regvalue = (msrValue >> 25);

            // Example: code 40 gives 155000 − 50000 − 6000 = 99000 at byte 128 and 117880 at byte
            // 160. 18880/32 is exactly 590, so each byte step adds 590.
            long CpuCoreSearchMax = 155000 - 1250 * regvalue - 6000;
            //0x80
            long CmosCpuCoreSearchStart = 128;
            long CmosCpuCoreSearchEnd = 160;
            long CmosCpuCoreSearchMin = CpuCoreSearchMax;
            long CmosCpuCoreSearchMax = CpuCoreSearchMax + 18880;

            for (int i = (int)CmosCpuCoreSearchStart; i <= CmosCpuCoreSearchEnd; i++)
            {
                vt.Vol2ToSMBVal.Add((byte)i);
                vt.Vol2.Add(CmosCpuCoreSearchMin + Math.Abs((i - CmosCpuCoreSearchStart) * (CmosCpuCoreSearchMax - CmosCpuCoreSearchMin) / (CmosCpuCoreSearchEnd - CmosCpuCoreSearchStart)));
            }
        }

        private void buildVolTable3()
        {
            //DRAM Voltage
            for (int i = 0x9F; i >= 0x81; i--)
            {
                // Bytes 0x9F down to 0x81 come first: 31 entries from 81500 up to 109000, about
                // 916 apart after integer truncation. Bytes 0x00 to 0x7F follow as 128 entries
                // from 110000 up to 226400. The voltage list therefore rises steadily even though
                // the byte list does not.
                vt.Vol3ToSMBVal.Add((byte)i);
                vt.Vol3.Add(81500 + Math.Abs((i - 0x9F) * 27500L / (-30)));
            }

            for (int i = 0x00; i <= 0x7F; i++)
            {
                vt.Vol3ToSMBVal.Add((byte)i);
                vt.Vol3.Add(110000 + Math.Abs((i * 116400L) / 127));
            }
        }

        private void buildVolTable4()
        {
            // Four fixed choices, 135000, 150000, 165000 and 180000, with no byte table. getVol
            // and setVol map positions 0–3 to two Super I/O output bits instead.
            vt.Vol4.Add((long)(1.35 * 100000));
            vt.Vol4.Add((long)(1.50 * 100000));
            vt.Vol4.Add((long)(1.65 * 100000));
            vt.Vol4.Add((long)(1.80 * 100000));
        }

        private void buildVolTable5()
        {
            //PCHCORE(ISA/Core)
            for (int i = 0x9F; i >= 0x81; i--)
            {
                // Bytes 0x9F down to 0x81 give 31 entries from 78600 to 118600, about 1333 apart.
                // Bytes 0x00 to 0x7F then give 128 entries from 120000 to 289300.
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(78600 + Math.Abs((i - 0x9F) * 40000L / (-30)));
            }

            for (int i = 0x00; i <= 0x7F; i++)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(120000 + Math.Abs((i * 169300L) / 127));
            }
        }

        private void buildVolTable6()
        {
            long MinMSVDD = 0;

            for (int i = 0; i < 508; i++)
            {
                // Computed in int arithmetic: position 0 gives 10000·5/3 = 16666, position 200
                // gives exactly 150000 (the default getVolDefault looks for), and position 507
                // gives 212800·5/3 = 354666.
                MinMSVDD = (((i - 0xC8) * 400) + (900 * 100)) * 5 / 3;
                vt.Vol6.Add((long)MinMSVDD);
            }

        }

        /// <summary>
        /// Fills the table or option list for one item id. Voltage tables are built only when
        /// SystemInfor gives the item a non-empty label. C14 builds the DDRRef table shared by
        /// C14–C17 and C19, C53 the duty list shared by all five fan-control items, and C61 the
        /// list shared by C61–C65. Ids without work and unknown ids do nothing.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)CommandCenter.Common.SystemInfo.C0:
                    this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;

                case (int)CommandCenter.Common.SystemInfo.C1:
                    break;

                case (int)CommandCenter.Common.SystemInfo.C2:
                    break;

                case (int)CommandCenter.Common.SystemInfo.C3:
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;

                case (int)CommandCenter.Common.SystemInfo.C4:
                    break;

                case (int)CommandCenter.Common.SystemInfo.C5:

                    // The multiplier builder receives a flag that is true only when the chipset
                    // string matches one particular name, in any case.
                    this.CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor((int)CommandCenter.Common.SystemInfo.C129).ToUpper() == "Z68");
                    break;

                case (int)CommandCenter.Common.SystemInfo.C6:

                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;

                case (int)CommandCenter.Common.SystemInfo.C7:

                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C7) != "") buildVolTable1();
                    break;

                case (int)CommandCenter.Common.SystemInfo.C8:

                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C8) != "") buildVolTable2();
                    break;

                case (int)CommandCenter.Common.SystemInfo.C9:

                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C9) != "") buildVolTable3();
                    break;

                case (int)CommandCenter.Common.SystemInfo.C10:

                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C10) != "") buildVolTable4();
                    break;

                case (int)CommandCenter.Common.SystemInfo.C11:

                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C11) != "") buildVolTable5();
                    break;

                case (int)CommandCenter.Common.SystemInfo.C12:

                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C12) != "") buildVolTable6();
                    break;

                case (int)CommandCenter.Common.SystemInfo.C13:
                    break;

                case (int)CommandCenter.Common.SystemInfo.C14:

                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C14) != "") buildRefVolTable();
                    break;


                case (int)CommandCenter.Common.SystemInfo.C15:
                    break;

                case (int)CommandCenter.Common.SystemInfo.C16:
                    break;

                case (int)CommandCenter.Common.SystemInfo.C17:
                    break;

                case (int)CommandCenter.Common.SystemInfo.C18:

                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C18) != "") buildRefVolTable5();
                    break;

                #region Fan
                case (int)CommandCenter.Common.SystemInfo.C30://Smart

                    // Thresholds from 100 rpm to 5000 rpm in 100 rpm steps, 50 entries in all.
                    for (int i = 1; i <= 50; i ++)
                    {
                        string sStr = i * 100 + " rpm";

                        csFanThreshold.Add(sStr);
                    }
                    break;
                #endregion

                #region For Fan Control
                case (int)CommandCenter.Common.SystemInfo.C53:

                    // Duty choices in the order FanControlPosToValue decodes them, position 0 to
                    // 3.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");

                    break;
                #endregion

                #region for Phase
                case (int)CommandCenter.Common.SystemInfo.C60:

                    // Position 0 of each phase list is Auto. getPhase indexes csPhase2To6 by the
                    // upper nibble of the phase value.
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;

                case (int)CommandCenter.Common.SystemInfo.C61:

                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;
                #endregion
            }

        }

        private void buildRefVolTable()
        {
            for (int i = 0x3F; i >= 0x00; i--)
            {
                // Bytes 0x3F down to 0x00 give 64 entries from 43500 up to 75000, exactly 500
                // apart because 31500/63 is 500. Bytes 0x41 to 0x4F then give 15 entries from
                // 77500 to 112500, 2500 apart. Byte 0x40 is never stored.
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(43500 + Math.Abs((i - 0x3F) * 31500L / -63));
            }

            for (int i = 0x41; i <= 0x4F; i++)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(77500 + Math.Abs((i - 0x41) * 35000L / 14));
            }
        }

        private void buildRefVolTable5()
        {
            // Fills vt.DDRRef5 through the helper with the values 152000 and VOLT_UNIT. setVol
            // case 18 sends entries of the same list back through that helper.
            this.uP1618.BuildGPUVoltageTable(ref vt.DDRRef5, 152000, VOLT_UNIT);
        }
        #endregion

        #region getIndexFromMBTable
        public override int getIndexFromMBTable(int Type, byte result)
        {
            int index = 0;

            return index;
        }
        #endregion

        #region getFan
        /// <summary>
        /// Returns the control value for one fan and passes CPUFanSpeed by ref to the Super I/O
        /// call. The first three fans use the primary FAN*_CONIL registers, and C57 and C58 use the
        /// hw1_ calls. Other ids return 0 and leave CPUFanSpeed as it was.
        /// </summary>
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            int data = 0;

            switch (Fan)
            {
                case (int)CommandCenter.Common.SystemInfo.C53:
                    data = Class_PELRAVELSuperIOService.hw_getFanControl((int)CommandCenter.SuperIOW83627.DEVICE_REG.FAN1_CONIL, ref CPUFanSpeed);
                    break;

                case (int)CommandCenter.Common.SystemInfo.C55:
                    data = Class_PELRAVELSuperIOService.hw_getFanControl((int)CommandCenter.SuperIOW83627.DEVICE_REG.FAN2_CONIL, ref CPUFanSpeed);
                    break;

                case (int)CommandCenter.Common.SystemInfo.C56:
                    data = Class_PELRAVELSuperIOService.hw_getFanControl((int)CommandCenter.SuperIOW83627.DEVICE_REG.FAN3_CONIL, ref CPUFanSpeed);
                    break;

                case (int)CommandCenter.Common.SystemInfo.C57:
                    data = Class_PELRAVELSuperIOService.hw1_getFanControl((int)CommandCenter.SuperIOW83627.DEVICE_REG.HW_FAN3_CFG, ref CPUFanSpeed);
                    break;

                case (int)CommandCenter.Common.SystemInfo.C58:
                    data = Class_PELRAVELSuperIOService.hw1_getFanControl((int)CommandCenter.SuperIOW83627.DEVICE_REG.HW_FAN4_CFG, ref CPUFanSpeed);
                    break;
            }

            return data;

        }

        /// <summary>
        /// C59 uses the same HW_FAN3_CFG id as C57, but with the last flag set to true.
        /// </summary>
        public override void getAutoFan(int FanControl, ref int MinSpeed, ref int MaxSpeed)
        {
            switch (FanControl)
            {
                case (int)CommandCenter.Common.SystemInfo.C53: Class_PELRAVELSuperIOService.hw_getAutoFan((int)CommandCenter.SuperIOW83627.DEVICE_REG.FAN1_CONIL, ref MinSpeed, ref MaxSpeed, false); break;
                case (int)CommandCenter.Common.SystemInfo.C55: Class_PELRAVELSuperIOService.hw_getAutoFan((int)CommandCenter.SuperIOW83627.DEVICE_REG.FAN2_CONIL, ref MinSpeed, ref MaxSpeed, false); break;
                case (int)CommandCenter.Common.SystemInfo.C56: Class_PELRAVELSuperIOService.hw_getAutoFan((int)CommandCenter.SuperIOW83627.DEVICE_REG.FAN3_CONIL, ref MinSpeed, ref MaxSpeed, false); break;
                case (int)CommandCenter.Common.SystemInfo.C57: Class_PELRAVELSuperIOService.hw_getAutoFan((int)CommandCenter.SuperIOW83627.DEVICE_REG.HW_FAN3_CFG, ref MinSpeed, ref MaxSpeed, false); break;
                case (int)CommandCenter.Common.SystemInfo.C58: Class_PELRAVELSuperIOService.hw_getAutoFan((int)CommandCenter.SuperIOW83627.DEVICE_REG.HW_FAN4_CFG, ref MinSpeed, ref MaxSpeed, false); break;
                case (int)CommandCenter.Common.SystemInfo.C59: Class_PELRAVELSuperIOService.hw_getAutoFan((int)CommandCenter.SuperIOW83627.DEVICE_REG.HW_FAN3_CFG, ref MinSpeed, ref MaxSpeed, true); break;
            }
        }


        /// <summary>
        /// Reads the defaults snapshotted in the constructor instead of live registers. CPUFanSpeed
        /// is never assigned here, and ids without a case return 0.
        /// </summary>
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int data = 0;

            switch (Fan)
            {
                case (int)CommandCenter.Common.SystemInfo.C53:
                    data = DefaultValue[13];
                    break;

                case (int)CommandCenter.Common.SystemInfo.C55:
                    data = DefaultValue[14];
                    break;

                case (int)CommandCenter.Common.SystemInfo.C56:
                    data = DefaultValue[15];
                    break;

                case (int)CommandCenter.Common.SystemInfo.C57:
                    // hw1DefaultValue is filled in the constructor with the second chip's
                    // defaults.
                    data = hw1DefaultValue[0];
                    break;

                case (int)CommandCenter.Common.SystemInfo.C58:
                    data = hw1DefaultValue[1];
                    break;
            }

            return data;

        }

        public override void setAutoFan()
        {
            // Passes the TEMP4_TEMP id for both temperature arguments, so the automatic setup
            // follows that single sensor.
            Class_PELRAVELSuperIOService.hw_setAutoFan((int)CommandCenter.SuperIOW83627.DEVICE_REG.TEMP_CNFIL, (int)CommandCenter.SuperIOW83627.DEVICE_REG.TEMP4_TEMP, (int)CommandCenter.SuperIOW83627.DEVICE_REG.TEMP4_TEMP);
        }

        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetAutoFanEnd();
        }

        /// <summary>
        /// Reads the fan mode register and sets the fan's two-bit field to 11: bits 0–1 for the CPU
        /// fan, 2–3 and 4–5 for the next two. It writes the register back and then writes the duty
        /// position. GetFanMode counts only 01 as true, so it reports false for that fan after this
        /// call.
        /// </summary>
        public override void setFanControl(int Fan, int pos)
        {
            byte TempBool = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)CommandCenter.SuperIOW83627.DEVICE_REG.SF3_DUTY_FANOUT_CFG);

            switch (Fan)
            {
                case (int)CommandCenter.Common.SystemInfo.C53:
                    // Example: a mode value of 0x25 becomes 0x24 after the mask and 0x27 after the
                    // OR.
                    TempBool = (byte)(TempBool & (0xFF - 0x03)); //CPU_Fan
                    TempBool = (byte)(TempBool | 0x03);
                    Class_PELRAVELSuperIOService.hw_setFanMode((int)CommandCenter.SuperIOW83627.DEVICE_REG.SF3_DUTY_FANOUT_CFG, TempBool);
                    Class_PELRAVELSuperIOService.hw_setFanControl((int)CommandCenter.SuperIOW83627.DEVICE_REG.FAN1_CONIL, pos);
                    break;

                case (int)CommandCenter.Common.SystemInfo.C55:
                    TempBool = (byte)(TempBool & (0xFF - 0x0C)); //SYS_Fan1
                    TempBool = (byte)(TempBool | 0x0C);
                    Class_PELRAVELSuperIOService.hw_setFanMode((int)CommandCenter.SuperIOW83627.DEVICE_REG.SF3_DUTY_FANOUT_CFG, TempBool);
                    Class_PELRAVELSuperIOService.hw_setFanControl((int)CommandCenter.SuperIOW83627.DEVICE_REG.FAN2_CONIL, pos);
                    break;

                case (int)CommandCenter.Common.SystemInfo.C56:
                    TempBool = (byte)(TempBool & (0xFF - 0x30)); //SYS_FAN2
                    TempBool = (byte)(TempBool | 0x30);
                    Class_PELRAVELSuperIOService.hw_setFanMode((int)CommandCenter.SuperIOW83627.DEVICE_REG.SF3_DUTY_FANOUT_CFG, TempBool);
                    Class_PELRAVELSuperIOService.hw_setFanControl((int)CommandCenter.SuperIOW83627.DEVICE_REG.FAN3_CONIL, pos);
                    break;

                case (int)CommandCenter.Common.SystemInfo.C57:

                    break;

                case (int)CommandCenter.Common.SystemInfo.C58:

                    break;
            }
        }

        public override string FanControlPosToValue(int pos)
        {
            string sInfo = "";

            // pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as csFanCtl.
            int tmp = 100 - pos * 25;

            sInfo = String.Format("{0}", tmp);
            sInfo += " %";

            return sInfo;
        }

        /// <summary>
        /// Converts 8-bit duty registers to a percentage rounded to nearest, computed as
        /// (tmp·1000/255 + 5)/10 and truncated. 128 gives 50.7, reported as 50; 255 gives 100. The
        /// low and high temperatures are the raw register bytes. C57 and C58 use the second
        /// monitor's routines and discard Cycle and Sensor.
        /// </summary>
        public override void getFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            int Cycle = 0;
            int Sensor = 0;
            int ValCare = 0;

            byte tmp = 0;

            switch (FanControl)
            {
                case (int)CommandCenter.Common.SystemInfo.C53:

                    tmp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)CommandCenter.SuperIOW83627.DEVICE_REG.FAN1_MINSPEEDIL);
                    MinSpeed = (int)((((float)tmp / 255 * 1000) + 5) / 10);

                    tmp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)CommandCenter.SuperIOW83627.DEVICE_REG.FAN1_FULL_SPEEDL);
                    MaxSpeed = (int)((((float)tmp / 255 * 1000) + 5) / 10);

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)CommandCenter.SuperIOW83627.DEVICE_REG.FANOUT1_TEMPSET);

                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)CommandCenter.SuperIOW83627.DEVICE_REG.FANOUT1_CRITTEMP);
                    break;

                case (int)CommandCenter.Common.SystemInfo.C55:

                    tmp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)CommandCenter.SuperIOW83627.DEVICE_REG.FAN2_MINSPEEDIL);
                    MinSpeed = (int)((((float)tmp / 255 * 1000) + 5) / 10);

                    tmp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)CommandCenter.SuperIOW83627.DEVICE_REG.FAN2_FULL_SPEEDL);
                    MaxSpeed = (int)((((float)tmp / 255 * 1000) + 5) / 10);

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)CommandCenter.SuperIOW83627.DEVICE_REG.FANOUT2_TEMPSET);

                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)CommandCenter.SuperIOW83627.DEVICE_REG.FANOUT2_CRITTEMP);
                    break;

                case (int)CommandCenter.Common.SystemInfo.C56:

                    tmp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)CommandCenter.SuperIOW83627.DEVICE_REG.FAN3_MINSPEEDIL);
                    MinSpeed = (int)((((float)tmp / 255 * 1000) + 5) / 10);

                    tmp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)CommandCenter.SuperIOW83627.DEVICE_REG.FAN3_FULL_SPEEDL);
                    MaxSpeed = (int)((((float)tmp / 255 * 1000) + 5) / 10);

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)CommandCenter.SuperIOW83627.DEVICE_REG.FANOUT3_TEMPSET);

                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)CommandCenter.SuperIOW83627.DEVICE_REG.FANOUT3_CRITTEMP);
                    break;

                case (int)CommandCenter.Common.SystemInfo.C57:


                    Class_PELRAVELSuperIOService.hw1_getFanTempControl((int)CommandCenter.SuperIOW83627.DEVICE_REG.HW_FAN3_CFG, ref HighTemp, ref Cycle, ref Sensor, ref LowTemp);
                    // ValCare receives three outputs that this method does not need; whatever
                    // lands in it is discarded.
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl((int)CommandCenter.SuperIOW83627.DEVICE_REG.HW_FAN3_CFG, ref MaxSpeed, ref ValCare, ref ValCare, ref ValCare, ref MinSpeed);
                    break;

                case (int)CommandCenter.Common.SystemInfo.C58:

                    Class_PELRAVELSuperIOService.hw1_getFanTempControl((int)CommandCenter.SuperIOW83627.DEVICE_REG.HW_FAN4_CFG, ref HighTemp, ref Cycle, ref Sensor, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl((int)CommandCenter.SuperIOW83627.DEVICE_REG.HW_FAN4_CFG, ref MaxSpeed, ref ValCare, ref ValCare, ref ValCare, ref MinSpeed);
                    break;

            }
        }

        public override void getDefaultFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            int Cycle = 0;
            int Sensor = 0;
            int ValCare = 0;

            byte tmp = 0;

            switch (FanControl)
            {
                case (int)CommandCenter.Common.SystemInfo.C53:

                    tmp = (byte)DefaultValue[1];
                    // The same percentage conversion as getFanTempControl, applied to the
                    // snapshotted defaults.
                    MinSpeed = (int)((((float)tmp / 255 * 1000) + 5) / 10);

                    tmp = (byte)DefaultValue[2];
                    MaxSpeed = (int)((((float)tmp / 255 * 1000) + 5) / 10);

                    LowTemp = (byte)DefaultValue[3];

                    HighTemp = (byte)DefaultValue[4];
                    break;

                case (int)CommandCenter.Common.SystemInfo.C55:

                    tmp = (byte)DefaultValue[5];
                    MinSpeed = (int)((((float)tmp / 255 * 1000) + 5) / 10);

                    tmp = (byte)DefaultValue[6];
                    MaxSpeed = (int)((((float)tmp / 255 * 1000) + 5) / 10);

                    LowTemp = (byte)DefaultValue[7];

                    HighTemp = (byte)DefaultValue[8];
                    break;

                case (int)CommandCenter.Common.SystemInfo.C56:

                    tmp = (byte)DefaultValue[9];
                    MinSpeed = (int)((((float)tmp / 255 * 1000) + 5) / 10);

                    tmp = (byte)DefaultValue[10];
                    MaxSpeed = (int)((((float)tmp / 255 * 1000) + 5) / 10);

                    LowTemp = (byte)DefaultValue[11];

                    HighTemp = (byte)DefaultValue[12];
                    break;

                case (int)CommandCenter.Common.SystemInfo.C57:


                    // C57 and C58 read the second monitor's live registers even here, because no
                    // separate defaults are kept for those temperature settings.
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl((int)CommandCenter.SuperIOW83627.DEVICE_REG.HW_FAN3_CFG, ref HighTemp, ref Cycle, ref Sensor, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl((int)CommandCenter.SuperIOW83627.DEVICE_REG.HW_FAN3_CFG, ref MaxSpeed, ref ValCare, ref ValCare, ref ValCare, ref MinSpeed);
                    break;

                case (int)CommandCenter.Common.SystemInfo.C58:

                    Class_PELRAVELSuperIOService.hw1_getFanTempControl((int)CommandCenter.SuperIOW83627.DEVICE_REG.HW_FAN4_CFG, ref HighTemp, ref Cycle, ref Sensor, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl((int)CommandCenter.SuperIOW83627.DEVICE_REG.HW_FAN4_CFG, ref MaxSpeed, ref ValCare, ref ValCare, ref ValCare, ref MinSpeed);
                    break;

            }
        }

        /// <summary>
        /// For the first three fans, sets the fan's two-bit mode field to 01, which GetFanMode
        /// reports as true, then programs speeds and temperatures against TEMP_CNFIL. For C57 and
        /// C58 it programs the second monitor and passes the current system temperature, refreshed
        /// through getTemp with bHWAction true. It also stores "1" under DefaultFanMode in the INI
        /// file, which GetDefaultFanMode reads later.
        /// </summary>
        public override void setFanTempControl(int FanControl, int MinSpeed, int MaxSpeed, int LowTemp, int HighTemp, bool HW2 = false)
        {
            byte Val = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)CommandCenter.SuperIOW83627.DEVICE_REG.SF3_DUTY_FANOUT_CFG);

            switch (FanControl)
            {
                case (int)CommandCenter.Common.SystemInfo.C53:
                    // Example: a mode value of 0x27 becomes 0x24 after the mask and 0x25 after the
                    // OR.
                    Val = (byte)(Val & (0xFF - 0x03)); //CPU_Fan
                    Val = (byte)(Val | 0x01);
                    Class_PELRAVELSuperIOService.hw_setFanMode((int)CommandCenter.SuperIOW83627.DEVICE_REG.SF3_DUTY_FANOUT_CFG, Val);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((int)CommandCenter.SuperIOW83627.DEVICE_REG.FAN1_CONIL, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, (int)CommandCenter.SuperIOW83627.DEVICE_REG.TEMP_CNFIL);
                    break;

                case (int)CommandCenter.Common.SystemInfo.C55:
                    Val = (byte)(Val & (0xFF - 0x0C)); //SYS_Fan1
                    Val = (byte)(Val | 0x04);
                    Class_PELRAVELSuperIOService.hw_setFanMode((int)CommandCenter.SuperIOW83627.DEVICE_REG.SF3_DUTY_FANOUT_CFG, Val);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((int)CommandCenter.SuperIOW83627.DEVICE_REG.FAN2_CONIL, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, (int)CommandCenter.SuperIOW83627.DEVICE_REG.TEMP_CNFIL);
                    break;

                case (int)CommandCenter.Common.SystemInfo.C56:
                    Val = (byte)(Val & (0xFF - 0x30)); //SYS_FAN2
                    Val = (byte)(Val | 0x10);
                    Class_PELRAVELSuperIOService.hw_setFanMode((int)CommandCenter.SuperIOW83627.DEVICE_REG.SF3_DUTY_FANOUT_CFG, Val);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((int)CommandCenter.SuperIOW83627.DEVICE_REG.FAN3_CONIL, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, (int)CommandCenter.SuperIOW83627.DEVICE_REG.TEMP_CNFIL);
                    break;

                case (int)CommandCenter.Common.SystemInfo.C57:

                    Class_PELRAVELSuperIOService.hw1_setFanTempControl((int)CommandCenter.SuperIOW83627.DEVICE_REG.HW_FAN3_CFG, HighTemp, LowTemp);
                    Class_PELRAVELSuperIOService.hw1_setFanSpeedControl((int)CommandCenter.SuperIOW83627.DEVICE_REG.HW_FAN3_CFG, MaxSpeed, MinSpeed);
                    Class_PELRAVELSuperIOService.hw1_setSmartFanSpeed((int)CommandCenter.SuperIOW83627.DEVICE_REG.HW_FAN3_CFG, MinSpeed, MaxSpeed, LowTemp, HighTemp, getTemp((int)CommandCenter.Common.SystemInfo.SYSTEM_TEMP, true));
                    read_INI.IniWriteValue("DefaultFanMode", "FAN3", "1");
                    break;

                case (int)CommandCenter.Common.SystemInfo.C58:

                    Class_PELRAVELSuperIOService.hw1_setFanTempControl((int)CommandCenter.SuperIOW83627.DEVICE_REG.HW_FAN4_CFG, HighTemp, LowTemp);
                    Class_PELRAVELSuperIOService.hw1_setFanSpeedControl((int)CommandCenter.SuperIOW83627.DEVICE_REG.HW_FAN4_CFG, MaxSpeed, MinSpeed);
                    Class_PELRAVELSuperIOService.hw1_setSmartFanSpeed((int)CommandCenter.SuperIOW83627.DEVICE_REG.HW_FAN4_CFG, MinSpeed, MaxSpeed, LowTemp, HighTemp, getTemp((int)CommandCenter.Common.SystemInfo.SYSTEM_TEMP, true));
                    read_INI.IniWriteValue("DefaultFanMode", "FAN4", "1");
                    break;
            }
        }

        /// <summary>
        /// True when the fan's field in the mode register equals 01. Ids other than the first three
        /// fans always return true.
        /// </summary>
        public override bool GetFanMode(int Fan)
        {
            int val = 0;

            val = Class_PELRAVELSuperIOService.hw_getFanMode((int)CommandCenter.SuperIOW83627.DEVICE_REG.SF3_DUTY_FANOUT_CFG);

            switch (Fan)
            {
                case (int)CommandCenter.Common.SystemInfo.C53:
                    if ((val & 0x03) == 1) return true;
                    break;

                case (int)CommandCenter.Common.SystemInfo.C55:
                    if (((val & 0x0C) >> 2) == 1) return true;
                    break;

                case (int)CommandCenter.Common.SystemInfo.C56:
                    if (((val & 0x30) >> 4) == 1) return true;
                    break;

                default:

                    return true;

            }

            return false;
        }

        public override bool GetDefaultFanMode(int Fan)
        {

            string sTmpVal = "";

            int val = 0;


            // The same decoding as GetFanMode, applied to the snapshotted mode register. C57 to
            // C59 instead read INI flags and are true only for the exact string "1".
            val = DefaultValue[0];

            switch (Fan)
            {
                case (int)CommandCenter.Common.SystemInfo.C53:
                    if ((val & 0x03) == 1) return true;

                    break;

                case (int)CommandCenter.Common.SystemInfo.C55:
                    if (((val & 0x0C) >> 2) == 1) return true;

                    break;

                case (int)CommandCenter.Common.SystemInfo.C56:
                    if (((val & 0x30) >> 4) == 1) return true;

                    break;

                case (int)CommandCenter.Common.SystemInfo.C57:
                    sTmpVal = read_INI.IniReadValue("DefaultFanMode", "FAN3");
                    if (sTmpVal == "1") return true;
                    break;

                case (int)CommandCenter.Common.SystemInfo.C58:
                    sTmpVal = read_INI.IniReadValue("DefaultFanMode", "FAN4");
                    if (sTmpVal == "1") return true;
                    break;

                case (int)CommandCenter.Common.SystemInfo.C59:
                    sTmpVal = read_INI.IniReadValue("DefaultFanMode", "FAN5");
                    if (sTmpVal == "1") return true;
                    break;
            }

            return false;
        }
        #endregion

        #region Power Card Status

        /// <summary>
        /// Returns 0 for every id, so the volt, amp and watt strings below are computed from a zero
        /// reading.
        /// </summary>
        public override double getPowerCardValue(int pw)
        {
            return 0;
        }

        public override string getPowerCardVoltValue(int pw)
        {
            string sValue = "";

            double iVal = getPowerCardValue(pw);

            // Example: a reading of 0.15 formats as "1.2000"; the reading of 0 returned here gives
            // "0.0000".
            sValue = (iVal * 8).ToString("#0.0000");

            return sValue;
        }

        /// <summary>
        /// Converts each of the three readings with its own linear formula and sums the currents.
        /// With every reading at 0 the sum is 1 + 0 + (1 − 80.832/88.9467 ≈ 0.0912), which formats
        /// as "01.09 A".
        /// </summary>
        public override string getPowerCardAmpValue()
        {
            double Ticks;

            double CCPU1 = 0;
            double CCPU2 = 0;
            double CCPU3 = 0;

            Ticks = getPowerCardValue((int)POWERCARD.V1);
            CCPU1 = (Ticks * 8) / 54.214 + 1;

            Ticks = getPowerCardValue((int)POWERCARD.V2);
            CCPU2 = (Ticks * 8) / 52.56959;

            Ticks = getPowerCardValue((int)POWERCARD.V3);
            CCPU3 = ((Ticks * 8 - 80.832) / 88.9467) + 1;

            double MeasureCurrent = (CCPU1 + CCPU2 + CCPU3) / 1;
            String Description = String.Format("{0:00.00} A", MeasureCurrent);
            return Description;
        }

        public override string getPowerCardWattValue()
        {
            double Ticks;

            double CCPU1 = 0;
            double CCPU2 = 0;
            double CCPU3 = 0;

            Ticks = getPowerCardValue((int)POWERCARD.V1);
            CCPU1 = (Ticks * 8) / 54.214 + 1;


            Ticks = getPowerCardValue((int)POWERCARD.V2);
            CCPU2 = (Ticks * 8) / 52.56959;

            Ticks = getPowerCardValue((int)POWERCARD.V3);
            CCPU3 = ((Ticks * 8 - 80.832) / 88.9467) + 1;

            // Each current is multiplied by its rail voltage before summing. Zero readings give
            // 3.3 + 0 + 1.095 ≈ "04.39 W".
            CCPU1 = CCPU1 * 3.3;
            CCPU2 = CCPU2 * 5.0;
            CCPU3 = CCPU3 * 12.0;

            double MeasureCurrent = (CCPU1 + CCPU2 + CCPU3);


            String Description = String.Format("{0:00.00} W", MeasureCurrent);
            return Description;
        }

        /// <summary>
        /// Converts one rail to watts. Non-positive readings format as "00.00 W". Example: a
        /// reading of 5 on V2 gives 5·8/52.56959 ≈ 0.761 A and "03.80 W".
        /// </summary>
        public override string getPowerCardWattValue(int pw)
        {
            double iVal = getPowerCardValue(pw);

            if (iVal > 0)
            {
                switch (pw)
                {
                    case (int)POWERCARD.V1:
                        iVal = (iVal * 8) / 54.214 + 1;
                        iVal = iVal * 3.3;
                        break;

                    case (int)POWERCARD.V2:
                        iVal = (iVal * 8) / 52.56959;
                        iVal = iVal * 5;
                        break;

                    case (int)POWERCARD.V3:
                        iVal = ((iVal * 8 - 80.832) / 88.9467) + 1;
                        iVal = iVal * 12;
                        break;
                }
            }
            else
            {
                iVal = 0;
            }

            String Description = String.Format("{0:00.00} W", iVal);
            return Description;
        }
        #endregion

        #region For GenieShow
        public override int getGPMode()
        {
            return GPMode;
        }

        public override void setGPMode(int _mode)
        {
            GPMode = _mode;
        }

        /// <summary>
        /// Mode 0 sets the CPU phase to the number parsed from SystemInfor(C68, 8), which is "8",
        /// and the other phases to 1. Modes 1 and 2 set all phases to 0. Every phase write is
        /// skipped when SystemInfor gives that item an empty label. All three modes write the saved
        /// VTT position back, mode 2 one position lower. Other mode numbers do nothing.
        /// </summary>
        public override void runGPMode()
        {
            switch (GPMode)
            {
                case 0:
                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C60) != "") setPhase((int)CommandCenter.Common.SystemInfo.C60, (int)Convert.ToDouble(SystemInfor((int)CommandCenter.Common.SystemInfo.C68,8)));

                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C61) != "") setPhase((int)CommandCenter.Common.SystemInfo.C61, 1);// auto 
                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C62) != "") setPhase((int)CommandCenter.Common.SystemInfo.C62, 1);// auto 
                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C63) != "") setPhase((int)CommandCenter.Common.SystemInfo.C63, 1);// auto 
                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C64) != "") setPhase((int)CommandCenter.Common.SystemInfo.C64, 1);// auto 
                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C65) != "") setPhase((int)CommandCenter.Common.SystemInfo.C65, 1);// auto 

                    // Skipped unless the constructor found a VTT rail, because both fields start
                    // at -1.
                    if (vttVol >= 0 && vtt >= 0) setVol(vttVol, vtt);
                    break;

                case 1:
                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C60) != "") setPhase((int)CommandCenter.Common.SystemInfo.C60, 0);

                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C61) != "") setPhase((int)CommandCenter.Common.SystemInfo.C61, 0);
                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C62) != "") setPhase((int)CommandCenter.Common.SystemInfo.C62, 0);
                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C63) != "") setPhase((int)CommandCenter.Common.SystemInfo.C63, 0);
                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C64) != "") setPhase((int)CommandCenter.Common.SystemInfo.C64, 0);
                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C65) != "") setPhase((int)CommandCenter.Common.SystemInfo.C65, 0);

                    if (vttVol >= 0 && vtt >= 0) setVol(vttVol, vtt);
                    break;

                case 2:
                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C60) != "") setPhase((int)CommandCenter.Common.SystemInfo.C60, 0);

                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C61) != "") setPhase((int)CommandCenter.Common.SystemInfo.C61, 0);
                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C62) != "") setPhase((int)CommandCenter.Common.SystemInfo.C62, 0);
                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C63) != "") setPhase((int)CommandCenter.Common.SystemInfo.C63, 0);
                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C64) != "") setPhase((int)CommandCenter.Common.SystemInfo.C64, 0);
                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C65) != "") setPhase((int)CommandCenter.Common.SystemInfo.C65, 0);

                    // Requiring vtt ≥ 1 keeps vtt − 1 a valid table position.
                    if (vttVol >= 0 && vtt >= 1) setVol(vttVol, vtt - 1);
                    break;

            }


        }
        #endregion

        #region Power Monitor
        public override double getPowerSaving(bool bHWAction = false)
        {
            int tmp = (int)getIout(bHWAction);
            if (tmp > 100) tmp = 90;

            double ret = getEfficiency(bHWAction);

            Random rnd = new Random();
            int month = rnd.Next(1, 10);

            if (ret < 0) ret = 2 / month;

            return ret;
        }

        public override string getPowerSavingValue()
        {
            string sValue = "";

            sValue = String.Format("{0:00.0} %", getPowerSaving());

            return sValue;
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
        /// Reads a GPIO bit only when bHWAction is true: 0 on the pin returns true and 1 returns
        /// false. Without bHWAction the method returns false and does not consult m_OCGenie.
        /// </summary>
        public override bool checkOCGenie(bool bHWAction = false)
        {
            bool ret = false;

            if (bHWAction)
            {
                m_OCGenie = Class_PELRAVELSuperIOService.hw_getGPIO((int)CommandCenter.SuperIOW83627.GPIO2_PORT, (int)CommandCenter.SuperIOW83627.DEVICE_GPIO_BIT.GPIO2_BIT1);
                ret = (m_OCGenie == 1 ? false : true);
            }

            return ret;
        }

        /// <summary>
        /// Returns the inverse of the cached LED state. Only C68 reads hardware: it enables the
        /// GPIO bit and reads its output, so a low output reports true. The other LEDs set their
        /// cache to true on a hardware read and therefore report false.
        /// </summary>
        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool value = false;

            switch (LED)
            {
                case (int)CommandCenter.Common.SystemInfo.C67:

                    if (bHWAction && SystemInfor((int)CommandCenter.Common.SystemInfo.C67) != "")
                    {
                        m_Led1 = true;
                    }
                    value = !m_Led1;
                    break;

                case (int)CommandCenter.Common.SystemInfo.C68:

                    if (bHWAction && SystemInfor((int)CommandCenter.Common.SystemInfo.C68) != "")
                    {
                        Class_PELRAVELSuperIOService.hw_enableGPIO((int)CommandCenter.SuperIOW83627.GPIO1_PORT, (int)CommandCenter.SuperIOW83627.DEVICE_GPIO_BIT.GPIO1_BIT1);
                        m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO((int)CommandCenter.SuperIOW83627.GPIO1_PORT, (int)CommandCenter.SuperIOW83627.DEVICE_GPIO_BIT.GPIO1_BIT1));
                    }
                    value = !m_Led2;
                    break;

                case (int)CommandCenter.Common.SystemInfo.C69:

                    if (bHWAction && SystemInfor((int)CommandCenter.Common.SystemInfo.C69) != "")
                    {
                        m_Led3 = true;
                    }
                    value = !m_Led3;
                    break;

                case (int)CommandCenter.Common.SystemInfo.C70:

                    if (bHWAction && SystemInfor((int)CommandCenter.Common.SystemInfo.C70) != "")
                    {
                        m_Led4 = true;
                    }
                    value = !m_Led4;
                    break;

                case (int)CommandCenter.Common.SystemInfo.C71:

                    if (bHWAction && SystemInfor((int)CommandCenter.Common.SystemInfo.C71) != "")
                    {
                        m_Led5 = true;
                    }
                    value = !m_Led5;
                    break;

                case (int)CommandCenter.Common.SystemInfo.C72:

                    if (bHWAction && SystemInfor((int)CommandCenter.Common.SystemInfo.C72) != "")
                    {
                        m_Led6 = true;
                    }
                    value = !m_Led6;
                    break;

                case (int)CommandCenter.Common.SystemInfo.C73:

                    if (bHWAction && SystemInfor((int)CommandCenter.Common.SystemInfo.C73) != "")
                    {
                        m_Led7 = true;
                    }
                    value = !m_Led7;
                    break;
            }

            return value;
        }

        public override void setPhaseLED(int LED, bool ON)
        {
            switch (LED)
            {
                case (int)CommandCenter.Common.SystemInfo.C67:
                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C67) != "")
                    {
                    }
                    break;

                case (int)CommandCenter.Common.SystemInfo.C68:
                    // ON drives the GPIO bit to 0 and off drives it to 1, which matches the
                    // inversion in getPhaseLED. The trailing -1 arguments are passed as they
                    // stand.
                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C68) != "")
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO((int)CommandCenter.SuperIOW83627.GPIO1_PORT, 
                            (int)CommandCenter.SuperIOW83627.DEVICE_GPIO_BIT.GPIO1_BIT1, (ON ? 0 : 1), -1, -1, -1);
                    break;

                case (int)CommandCenter.Common.SystemInfo.C69:
                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C69) != "")
                    {
                    }
                    break;

                case (int)CommandCenter.Common.SystemInfo.C70:
                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C70) != "")
                    {
                    }
                    break;

                case (int)CommandCenter.Common.SystemInfo.C71:
                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C71) != "")
                    {
                    }
                    break;

                case (int)CommandCenter.Common.SystemInfo.C72:
                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C72) != "")
                    {
                    }
                    break;

                case (int)CommandCenter.Common.SystemInfo.C73:
                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C73) != "")
                    {
                    }
                    break;
            }
        }

        //volt for drmos
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            // Converts a raw byte to a temperature with one quadratic below 128 and another from
            // 128 up, then truncates. 100 gives −13 + 88.32 + 60.623 = 135.943, returned as 135;
            // 128 gives −47.51 − 15.45 + 111.63 ≈ 48.67, returned as 48. The square is computed in
            // int, at most 65025.
            double MOSTemperature;

            if (MOSTemp < 128)
                MOSTemperature = ((-0.0013) * (MOSTemp * MOSTemp)) + ((0.8832) * MOSTemp) + 60.623;
            else
                MOSTemperature = ((-0.0029) * (MOSTemp * MOSTemp)) - ((0.1207) * MOSTemp) + 111.63;

            return (int)MOSTemperature;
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

        public override double getPin(bool bHWAction = false)
        {
            return getVin(bHWAction) * getIin(bHWAction);
        }

        /// <summary>
        /// Both factors are clamped at 0 by their getters, so the product is never negative.
        /// </summary>
        public override double getPout(bool bHWAction = false)
        {
            return getIout(bHWAction) * getVout(bHWAction);
        }

        public override double getEfficiency(bool bHWAction = false)
        {
            double iInput = 0;

            double Pin = getPin(bHWAction);
            double Pout = getPout(bHWAction);

            // Worked example: Pin 50 and Pout 42 give 84. When only Pin is 0 the result is
            // +Infinity, which the clamp below turns into 90. When both are 0 the result is NaN,
            // which becomes 0.
            iInput = Pout / Pin * 100;

            if (iInput > 100) iInput = 90;//avoid to >100%
            if (double.IsNaN(iInput)) iInput = 0;

            return Math.Max(iInput, 0);
        }

        public override string getPoutValue()
        {
            string sValue = "";

            sValue = String.Format("{0:00.000} W", getPout());

            return sValue;
        }

        public override string getEfficiencyValue()
        {
            string sValue = "";

            sValue = String.Format("{0:00.0} %", getEfficiency());

            return sValue;
        }
        #endregion

        #region PhaseLimit
        /// <summary>
        /// Asks the helper, at the CPU_PHASE address and with the apsconfig bytes, whether
        /// automatic phase control is on.
        /// </summary>
        public override bool checkCPUAutoPhase()
        {
            return uP1618.checkCPUAutoPhase((int)DEVICE_SLAVE_ADDRESS.CPU_PHASE, apsconfig);
        }

        /// <summary>
        /// Returns the packed phase value for an item and sets sPhase to its text. Hardware is read
        /// only when bHWAction is true and the label is non-empty. C60 shows the low nibble as a
        /// count, so 0x04 becomes "4 phase". C61 to C65 index csPhase2To6 with the upper nibble, so
        /// that list must already hold an entry at that index.
        /// </summary>
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int res = 0;

            switch (Phase)
            {
                case (int)CommandCenter.Common.SystemInfo.C60:

                    if (bHWAction)
                    {
                        if (SystemInfor((int)CommandCenter.Common.SystemInfo.C60) != "") m_Phase1 = getPhase1();
                    }
                    res = m_Phase1;
                    sPhase = Convert.ToString(res & 0x0F) + " phase";
                    break;

                case (int)CommandCenter.Common.SystemInfo.C61:

                    if (bHWAction)
                    {
                        if (SystemInfor((int)CommandCenter.Common.SystemInfo.C61) != "") m_Phase2 = getPhase2();
                    }
                    res = m_Phase2;
                    sPhase = csPhase2To6[res >> 4];
                    break;

                case (int)CommandCenter.Common.SystemInfo.C62:

                    if (bHWAction)
                    {
                        if (SystemInfor((int)CommandCenter.Common.SystemInfo.C62) != "") m_Phase3 = getPhase3();
                    }
                    res = m_Phase3;
                    sPhase = csPhase2To6[res >> 4];
                    break;

                case (int)CommandCenter.Common.SystemInfo.C63:

                    if (bHWAction)
                    {
                        if (SystemInfor((int)CommandCenter.Common.SystemInfo.C63) != "") m_Phase4 = getPhase4();
                    }
                    res = m_Phase4;
                    sPhase = csPhase2To6[res >> 4];
                    break;

                case (int)CommandCenter.Common.SystemInfo.C64:

                    if (bHWAction)
                    {
                        if (SystemInfor((int)CommandCenter.Common.SystemInfo.C64) != "") m_Phase5 = getPhase5();
                    }
                    res = m_Phase5;
                    sPhase = csPhase2To6[res >> 4];
                    break;

                case (int)CommandCenter.Common.SystemInfo.C65:

                    if (bHWAction)
                    {
                        if (SystemInfor((int)CommandCenter.Common.SystemInfo.C65) != "") m_Phase6 = getPhase6();
                    }
                    res = m_Phase6;
                    sPhase = csPhase2To6[res >> 4];
                    break;

                case (int)CommandCenter.Common.SystemInfo.CPU_PHASE:
                    if (bHWAction)
                    {
                        if ((SystemInfor((int)CommandCenter.Common.SystemInfo.C60) == "CPU Phase Mode" || SystemInfor((int)CommandCenter.Common.SystemInfo.C60) == "CPU Phase"))
                        {
                            switch (res)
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
                    }
                    res = m_svid;
                    break;
            }

            return res;

        }



        private int getPhase1()
        {
            // Packs the auto flag into the upper nibble (0 when automatic phase is on, 1
            // otherwise) and 2 plus three GPIO bits into the lower nibble. Auto on with bits 1, 1
            // and 0 gives 4; auto off with all three bits set gives 0x10 + 5 = 0x15.
            int Phase = (checkCPUAutoPhase() ? 0 : 1);
            Phase = Phase << 4;

            int Number = 2;
            int temp = 0;

            temp = Class_PELRAVELSuperIOService.hw_getGPIO((int)CommandCenter.SuperIOW83627.GPIO7_PORT, (int)CommandCenter.SuperIOW83627.DEVICE_GPIO_BIT.GPIO7_BIT5);
            Number = Number + temp;

            temp = Class_PELRAVELSuperIOService.hw_getGPIO((int)CommandCenter.SuperIOW83627.GPIO7_PORT, (int)CommandCenter.SuperIOW83627.DEVICE_GPIO_BIT.GPIO7_BIT6);
            Number = Number + temp;

            temp = Class_PELRAVELSuperIOService.hw_getGPIO((int)CommandCenter.SuperIOW83627.GPIO7_PORT, (int)CommandCenter.SuperIOW83627.DEVICE_GPIO_BIT.GPIO7_BIT7);
            Number = Number + temp;

            return Phase + Number;
        }

        private int getPhase2()
        {
            byte reg2BH;
            // Bit 0 of I/O port 0x50C set gives 0 and clear gives 1. Both values shift to index 0
            // in getPhase.
            reg2BH = (byte)Class_PELRAVELCommService.readIOPort(0x050C);
            reg2BH &= 0x01;
            return (reg2BH == 1 ? 0 : 1);
        }

        private int getPhase3()
        {
            // Always 1, which getPhase shifts right by 4 to index 0 of csPhase2To6.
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
        /// Routes each phase item to its own setter, but only when SystemInfor gives that item a
        /// non-empty label. Unknown ids do nothing.
        /// </summary>
        public override void setPhase(int Phase, int PhaseNum)
        {
            switch (Phase)
            {
                case (int)CommandCenter.Common.SystemInfo.C60:

                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C60) != "") setPhase1(PhaseNum);
                    break;

                case (int)CommandCenter.Common.SystemInfo.C61:

                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C61) != "") setPhase2(PhaseNum);
                    break;

                case (int)CommandCenter.Common.SystemInfo.C62:

                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C62) != "") setPhase3(PhaseNum);
                    break;

                case (int)CommandCenter.Common.SystemInfo.C63:

                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C63) != "") setPhase4(PhaseNum);
                    break;

                case (int)CommandCenter.Common.SystemInfo.C64:

                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C64) != "") setPhase5(PhaseNum);
                    break;

                case (int)CommandCenter.Common.SystemInfo.C65:

                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C65) != "") setPhase6(PhaseNum);
                    break;
            }
        }

        private void setPhase1(int PhaseNum)
        {
            // PhaseNum is forwarded with the CPU_PHASE address and the apsconfig bytes.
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
        #endregion

        #region Common

        /// <summary>
        /// Each case reads one CMOS byte through readCMOS (first argument 0x72 every time) and
        /// extracts a few bits into the returned byte. The C3 and C5 cases also set sFunc. Unknown
        /// ids return 0 and leave sFunc as it was.
        /// </summary>
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            byte value = 0x00;

            switch (FuncType)
            {
                #region OCGenie
                case (int)CommandCenter.Common.SystemInfo.C0:

                    // Bit 1 is used when the chipset string equals one name or SystemInfor(C140)
                    // is empty, and bit 3 otherwise. BitArray numbers bits from the least
                    // significant end, so bit 3 is the 0x08 bit.
                    int temBit = (SystemInfor((int)CommandCenter.Common.SystemInfo.C129) == "P67" || SystemInfor((int)CommandCenter.Common.SystemInfo.C140) == "") ? 1 : 3;
                    byte temByte = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0x00 + 231));
                    System.Collections.BitArray temBitArray = new System.Collections.BitArray(new byte[] { temByte });

                    bool sOCGenie = temBitArray[temBit];

                    value = sOCGenie ? (byte)1 : (byte)0;

                    break;
                #endregion

                case (int)CommandCenter.Common.SystemInfo.C1:
                    // Low six bits plus 0x10, so a byte of 0x1C gives 0x2C (44).
                    value = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0x00 + 170));
                    value &= 0x3F;
                    value += 0x10;
                    break;

                case (int)CommandCenter.Common.SystemInfo.C2:
                    value = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0x00 + 175));
                    value &= 0x7F;
                    break;

                case (int)CommandCenter.Common.SystemInfo.C3: //PLL Voltage Override
                    int data_shift = 6;
                    sFunc = vt.PLLOverride[0];

                    // The top two bits give an index from 0 to 3 into vt.PLLOverride, and values
                    // beyond the list keep entry 0 as the text. vt.PLLOverride must not be empty,
                    // because entry 0 is read first.
                    byte stmp = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                    value = (byte)(stmp >> data_shift);

                    if (value < vt.PLLOverride.Count()) sFunc = vt.PLLOverride[(int)value];
                    break;

                case (int)CommandCenter.Common.SystemInfo.C5: //Multiplier
                    int Shift = 7;
                    int SupportBit = 1;

                    // Bit 1 of byte 236 becomes sFunc as "1" or "0", and bit 7 becomes the
                    // returned value.
                    byte vByteTemp = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0x00 + 236));
                    
                    byte[] temp = { vByteTemp };
                    BitArray BArr = new BitArray(temp);
                    bool Ratio = BArr[SupportBit];

                    sFunc = Ratio ? "1" : "0";
                    value = BArr[Shift] ? (byte)1 : (byte)0;

                    break;

            }

            return value;
        }

        /// <summary>
        /// Performs read-modify-write on single CMOS bytes. Most cases read the byte, change a few
        /// bits through a BitArray and write it back; BitArray.CopyTo into an int array puts the
        /// eight bits in the low byte of that int. C1, C2 and C5 then write 0x86 to I/O port 0xB2.
        /// Unknown ids write nothing.
        /// </summary>
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte byTemp = 0;

            switch (FuncType)
            {
                case (int)CommandCenter.Common.SystemInfo.C0:
                    // Bit 1 when the chipset string, upper-cased, equals one name and bit 3
                    // otherwise; that bit follows ValueToSet > 0. Bit 2 is always set.
                    int TempBitMap = (SystemInfor((int)CommandCenter.Common.SystemInfo.C129).ToUpper() == "P67") ? 1 : 3;
                    int TempBitMap1 = 2;

                    byTemp = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0x00 + 231));
                    byte[] temp = { byTemp };
                    BitArray BArr = new BitArray(temp);
                    BArr[TempBitMap] = (ValueToSet > 0 ? true : false);
                    BArr[TempBitMap1] = true;

                    int[] temp1 = { 0 };
                    BArr.CopyTo(temp1, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0x00 + 231, temp1[0]);
                    break;

                case (int)CommandCenter.Common.SystemInfo.C1:
                    int TempBitMap2 = 4;
                    int TempBitMap3 = 5;

                    // In byte 236, bit 4 follows ValueToSet and bit 5 is always set.
                    byTemp = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0x00 + 236));
                    byte[] temp2 = { byTemp };
                    BitArray BArr1 = new BitArray(temp2);
                    BArr1[TempBitMap2] = (ValueToSet > 0 ? true : false);
                    BArr1[TempBitMap3] = true;

                    int[] temp3 = { 0 };
                    BArr1.CopyTo(temp3, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0x00 + 236, temp3[0]);
                    Class_PELRAVELCommService.writeIOPort(0x00B2, 0x86);
                    break;

                case (int)CommandCenter.Common.SystemInfo.C2: //GFX Voltage
                    int TempBitMap4 = 7;
                    int TempBitMap10 = 6;

                    int[] temp5 = { 0 };
                    temp5[0] = Convert.ToInt16(ValueToSet);

                    // Writes ValueToSet to byte 237 with bits 6 and 7 forced on, without reading
                    // the byte first, so 0x15 becomes 0xD5.
                    temp5[0] = (int)(temp5[0] | (0x01 << TempBitMap4));
                    temp5[0] = (int)(temp5[0] | (0x01 << TempBitMap10));
                    Class_PELRAVELCommService.writeCMOS(0x72, 0x00 + 237, temp5[0]);
                    Class_PELRAVELCommService.writeIOPort(0x00B2, 0x86);
                    break;

                case (int)CommandCenter.Common.SystemInfo.C3:
                    int Shift = 6;

                    byTemp = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                    byTemp = (byte)(byTemp & 0x3F);

                    int[] temp4 = { 0 };

                    temp4[0] = Convert.ToInt16(ValueToSet);

                    // Keeps the low six bits of the old byte, puts ValueToSet in the top two bits
                    // and forces bit 0. An old byte of 0x24 with value 2 gives 0x80 | 0x24 | 0x01
                    // = 0xA5.
                    temp4[0] = (temp4[0] << Shift) | byTemp;
                    temp4[0] = temp4[0] | 0x01;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, temp4[0]);
                    break;

                case (int)CommandCenter.Common.SystemInfo.C4://Spread Spectrum	
                    int BitMap1 = 7;
                    int TempBitMap5 = 6;

                    byTemp = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0x00 + 229));
                    byte[] temp7 = { byTemp };
                    BitArray BArr11 = new BitArray(temp7);

                    // If bit 6 is already set, the method returns without writing. Otherwise bit 7
                    // follows ValueToSet.
                    if (BArr11[TempBitMap5]) return;

                    BArr11[BitMap1] = (ValueToSet > 0);
                    int[] temp6 = { 0 };
                    BArr11.CopyTo(temp6, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, (0x00 + 229), temp6[0]);
                    break;

                case (int)CommandCenter.Common.SystemInfo.C5:
                    int TempBitMap6 = 0;
                    int TempBitMap7 = 1;
                    int TempBitMap8 = 2;
                    int TempBitMap9 = 6;

                    // Clears bits 0 and 6, sets bit 2, and sets bit 1 from ValueToSet. Bit 1 is
                    // the one getCMOSFunc later reports as sFunc.
                    byTemp = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0x00 + 236));
                    byte[] temp8 = { byTemp };
                    BitArray BArr3 = new BitArray(temp8);
                    BArr3[TempBitMap6] = false;
                    BArr3[TempBitMap7] = (ValueToSet > 0 ? true : false);
                    BArr3[TempBitMap8] = true;
                    BArr3[TempBitMap9] = false;

                    int[] temp9 = { 0 };
                    BArr3.CopyTo(temp9, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0x00 + 236, temp9[0]);
                    Class_PELRAVELCommService.writeIOPort(0x00B2, 0x86);
                    break;
            }
        }

        /// <summary>
        /// Writes the byte stored at pos in the item's table to the item's SMBus slave and port,
        /// and skips items whose label is empty. Cases match Vol against the literal numbers 7 to
        /// 19, and pos must lie inside the chosen table.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case 7:

                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C7) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT, vt.Vol1ToSMBVal[pos]);
                    break;

                case 8:

                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C8) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos]);
                    break;

                case 9:

                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C9) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos]);

                    break;

                case 10:

                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C10) != "")
                    {
                        switch (pos)
                        {
                            case 0:
                                // The reverse of getVol's C10 decoding: the third argument drives
                                // the first output and the last argument the second, giving
                                // positions 0 to 3.
                                Class_PELRAVELSuperIOService.hw_setOutputGPIO(0, 0x01, 0, 0, 0x02, 0);
                                break;

                            case 1:
                                Class_PELRAVELSuperIOService.hw_setOutputGPIO(0, 0x01, 1, 0, 0x02, 0);
                                break;

                            case 2:
                                Class_PELRAVELSuperIOService.hw_setOutputGPIO(0, 0x01, 0, 0, 0x02, 1);
                                break;

                            case 3:
                                Class_PELRAVELSuperIOService.hw_setOutputGPIO(0, 0x01, 1, 0, 0x02, 1);
                                break;
                        }
                    }
                    
                    break;

                case 11:

                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C11) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);

                    break;

                case 12:

                    break;

                case 14:

                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C14) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
                    break;

                case 15:

                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C15) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRefToSMBVal[pos]);
                    break;

                case 16:

                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C16) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRefToSMBVal[pos]);
                    break;

                case 17:

                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C17) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
                    break;

                case 18:

                    // C18 goes through the helper with the voltage value itself rather than a
                    // byte.
                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C18) != "") uP1618.setGPUVoltage((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, vt.DDRRef5[pos]);
                    break;

                case 19:

                    if (SystemInfor((int)CommandCenter.Common.SystemInfo.C19) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
            }
        }

        private void setVol1(int pos)
        {
            long offSet;

            // Offset = table voltage − VID − over-voltage switch. getVCoreVID and checkOVSwitch
            // both return 0, so the offset equals the table value, for example 121250.
            offSet = vt.Vol1[pos] - getVCoreVID() - checkOVSwitch();

            uP1618.setVCore((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV,
                            offSet,
                            0,
                            0);

        }

        /// <summary>
        /// Returns a label or a fixed value for an item id. An empty string marks the item as
        /// absent, and nearly every getter and setter tests for that before touching hardware.
        /// index selects variants for the LED items and the layout ids. Unknown ids, and ids that
        /// are listed without a value, return "".
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string ret = "";
            byte temp;
            int i;

            switch (info)
            {
                case (int)CommandCenter.Common.SystemInfo.C128://CPU maker
                    ret = "AMD";
                    break;

                case (int)CommandCenter.Common.SystemInfo.C129://chipset
                    // Derived from the product name by the same first-match substring test as in
                    // the constructor, so the chipset string and the CPU object always agree.
                    ret = (mb.IndexOf("A88") != -1) ? "A88X" : (mb.IndexOf("A85") != -1) ? "A85X" : (mb.IndexOf("A75") != -1) ? "A75" : "A55";
                    break;

                case (int)CommandCenter.Common.SystemInfo.C130://CPU manu
                    ret = "AMD";
                    break;

                case (int)CommandCenter.Common.SystemInfo.C131://MB chipset
                    ret = (mb.IndexOf("A88") != -1) ? "A88X" : (mb.IndexOf("A85") != -1) ? "A85X" : (mb.IndexOf("A75") != -1) ? "A75" : "A55";
                    break;

                case (int)CommandCenter.Common.SystemInfo.C132://sensor
                    ret = "Fintek";
                    break;

                case (int)CommandCenter.Common.SystemInfo.C133://SuperIO chipset
                    ret = "F71868AD";
                    break;

                case (int)CommandCenter.Common.SystemInfo.C3:
                    ret = (SystemInfor((int)CommandCenter.Common.SystemInfo.C129) == "P67" ? "PLL Voltage Override" : "");
                    break;

                case (int)CommandCenter.Common.SystemInfo.C5:
                    // Empty when the OS string contains "10", so the CPU ratio item then fails
                    // every label check.
                    ret = (Cass_MSIWMIService.get_OS().Contains("10") ? "" : "CPU Ratio");
                    
                    break;

                case (int)CommandCenter.Common.SystemInfo.C1:
                    ret = "1";
                    break;

                case (int)CommandCenter.Common.SystemInfo.C2:
                    break;

                case (int)CommandCenter.Common.SystemInfo.C134:
                    ret = "100";
                    break;

                case (int)CommandCenter.Common.SystemInfo.C6:
                    ret = "Base Clock (MHz)";
                    break;

                case (int)CommandCenter.Common.SystemInfo.C33:
                    break;

                case (int)CommandCenter.Common.SystemInfo.C36:
                    break;
                    
               case (int) CommandCenter.Common.SystemInfo.C7:
                    break;

                case (int)CommandCenter.Common.SystemInfo.C8:
                    break;

                case (int)CommandCenter.Common.SystemInfo.C9:
                    break;

                case (int)CommandCenter.Common.SystemInfo.C10:
                    ret = "DRAM Voltage";
                    break;

                case (int)CommandCenter.Common.SystemInfo.C11:
                    break;

                case (int)CommandCenter.Common.SystemInfo.C12:
                    break;

                case (int)CommandCenter.Common.SystemInfo.C13:

                    ret = "DDR VREF";
                    break;

                case (int)CommandCenter.Common.SystemInfo.C14:
                    break;

                case (int)CommandCenter.Common.SystemInfo.C15:
                    break;

                case (int)CommandCenter.Common.SystemInfo.C16:
                    break;

                case (int)CommandCenter.Common.SystemInfo.C17:
                    break;

                case (int)CommandCenter.Common.SystemInfo.C18:
                    break;

                case (int)CommandCenter.Common.SystemInfo.C19:
                    break;

                case (int)CommandCenter.Common.SystemInfo.C39:
                    break;

                case (int)CommandCenter.Common.SystemInfo.C40:
                    break;

                case (int)CommandCenter.Common.SystemInfo.C41:
                    break;

                case (int)CommandCenter.Common.SystemInfo.C42:
                    break;

                case (int)CommandCenter.Common.SystemInfo.C30:
                    break;

                case (int)CommandCenter.Common.SystemInfo.C53:
                    ret = "CPU Fan";
                    break;

                case (int)CommandCenter.Common.SystemInfo.C55:
                    ret = "System Fan 1";
                    break;

                case (int)CommandCenter.Common.SystemInfo.C56:
                    break;

                case (int)CommandCenter.Common.SystemInfo.C57:
                    break;

                case (int)CommandCenter.Common.SystemInfo.C58:
                    break;

                case (int)CommandCenter.Common.SystemInfo.C60:
                    break;

                case (int)CommandCenter.Common.SystemInfo.C61:
                    break;

                case (int)CommandCenter.Common.SystemInfo.C62:
                    break;

                case (int)CommandCenter.Common.SystemInfo.C63:
                    break;

                case (int)CommandCenter.Common.SystemInfo.C64:
                    break;

                case (int)CommandCenter.Common.SystemInfo.C65:
                    break;

                case (int)CommandCenter.Common.SystemInfo.C67:
                    switch (index)
                    {
                        case 2:
                            // Indexes 2 to 5 return image paths. Index 15, and every index
                            // reaching the default branch, return "".
                            ret = @"image2\LED\AllD\All_Default.bmp";
                            break;
                        case 3:
                            ret = @"image2\LED\All\All_Down.bmp";
                            break;
                        case 4:
                            ret = @"image2\LED\All\All_Over.bmp";
                            break;
                        case 5:
                            ret = @"image2\LED\All\All_Disable.bmp";
                            break;
                        case 15:
                            break;

                        default:

                            i = 0;
                            if (SystemInfor((int)CommandCenter.Common.SystemInfo.C60, index) != "") i++;
                            if (SystemInfor((int)CommandCenter.Common.SystemInfo.C61, index) != "") i++;
                            if (SystemInfor((int)CommandCenter.Common.SystemInfo.C62, index) != "") i++;
                            if (SystemInfor((int)CommandCenter.Common.SystemInfo.C63, index) != "") i++;
                            if (SystemInfor((int)CommandCenter.Common.SystemInfo.C64, index) != "") i++;
                            if (SystemInfor((int)CommandCenter.Common.SystemInfo.C65, index) != "") i++;

                            break;

                    }
                    break;

                case (int)CommandCenter.Common.SystemInfo.C68:
                    switch (index)
                    {
                        case 2:
                            // Index 2 returns the image only when C60 has a label. Indexes 3 to 5
                            // always return a path, 6 to 10 return fixed strings, and any other
                            // index returns C60's label plus " LED", or "" when that label is
                            // empty.
                            if (SystemInfor((int)CommandCenter.Common.SystemInfo.C60, index) != "")
                                ret = @"image2\LED\CPU Phase LED\CPU Phase LED_Default.bmp";
                            break;
                        case 3:
                            ret = @"image2\LED\CPU Phase LED\CPU Phase LED_Down.bmp";
                            break;
                        case 4:
                            ret = @"image2\LED\CPU Phase LED\CPU Phase LED_Over.bmp";
                            break;
                        case 5:
                            ret = @"image2\LED\CPU Phase LED\CPU Phase LED_Disable.bmp";
                            break;
                        case 6:
                            ret = @"630";
                            break;
                        case 7:
                            ret = @"14";
                            break;
                        case 8:
                            ret = @"8";
                            break;
                        case 9:
                            ret = @"557";
                            break;
                        case 10:
                            ret = @"15";
                            break;

                        default:
                            ret = (SystemInfor((int)CommandCenter.Common.SystemInfo.C60, index) == "")
                            ? ""
                            : (SystemInfor((int)CommandCenter.Common.SystemInfo.C60, index) + " LED");
                            break;
                    }
                    break;

                case (int)CommandCenter.Common.SystemInfo.C69:
                    switch (index)
                    {
                        case 2:
                            // The same pattern as C68, keyed on C61's label, with extra fixed
                            // strings for indexes 17 and 18.
                            if (SystemInfor((int)CommandCenter.Common.SystemInfo.C61, index) != "")
                                ret = @"image2\LED\drmos\DrMOS LED_(default).bmp";
                            break;
                        case 3:
                            ret = @"image2\LED\drmos\DrMOS LED_(down).bmp";
                            break;
                        case 4:
                            ret = @"image2\LED\drmos\DrMOS LED_(over).bmp";
                            break;
                        case 5:
                            ret = @"image2\LED\drmos\DrMOS LED_(disable).bmp";
                            break;
                        case 6:
                            ret = @"458";
                            break;
                        case 7:
                            ret = @"14";
                            break;
                        case 8:
                            ret = @"1";
                            break;
                        case 9:
                            ret = @"537";
                            break;
                        case 10:
                            ret = @"15";
                            break;
                        case 17:
                            ret = @"1";
                            break;
                        case 18:
                            ret = @"1";
                            break;

                        default:
                            ret = (SystemInfor((int)CommandCenter.Common.SystemInfo.C61, index) == "")
                            ? ""
                            : (SystemInfor((int)CommandCenter.Common.SystemInfo.C61, index) + " LED");
                            break;
                    }
                    break;

                case (int)CommandCenter.Common.SystemInfo.C102:
                    switch (index)
                    {
                        // These layout items compare index against SystemInfo values, so only the
                        // exact C6 and C7 ids select the first two strings; every other index
                        // takes the default.
                        case (int)CommandCenter.Common.SystemInfo.C6:
                            ret = "686";
                            break;

                        case (int)CommandCenter.Common.SystemInfo.C7:
                            ret = "48";
                            break;

                        default:
                            ret = "1";
                            break;
                    }
                    break;

                case (int)CommandCenter.Common.SystemInfo.C101:
                    switch (index)
                    {
                        case (int)CommandCenter.Common.SystemInfo.C6:
                            ret = @"430";
                            break;

                        case (int)CommandCenter.Common.SystemInfo.C7:
                            ret = @"68";
                            break;

                        default:
                            ret = @"image2\LED\N_CPU_Intel.bmp";
                            break;
                    }

                    break;

                case (int)CommandCenter.Common.SystemInfo.C104:
                    switch (index)
                    {
                        case (int)CommandCenter.Common.SystemInfo.C6:
                            ret = @"589";
                            break;

                        case (int)CommandCenter.Common.SystemInfo.C7:
                            ret = @"36";
                            break;

                        default:
                            ret = @"image2\LED\N_DDR2.bmp";
                            break;
                    }
                    break;

                case (int)CommandCenter.Common.SystemInfo.C105:
                    switch (index)
                    {
                        case (int)CommandCenter.Common.SystemInfo.C6:
                            ret = @"630";
                            break;

                        case (int)CommandCenter.Common.SystemInfo.C7:
                            ret = @"36";
                            break;

                        default:
                            ret = @"image2\LED\N_DDR2.bmp";
                            break;
                    }
                    break;

                case (int)CommandCenter.Common.SystemInfo.C109:
                    switch (index)
                    {
                        case (int)CommandCenter.Common.SystemInfo.C6:
                            ret = @"686";
                            break;

                        case (int)CommandCenter.Common.SystemInfo.C7:
                            ret = @"93";
                            break;

                        default:
                            ret = @"1";
                            break;
                    }

                    break;

                case (int)CommandCenter.Common.SystemInfo.C110:
                    break;

                case (int)CommandCenter.Common.SystemInfo.C112:
                    break;

                case (int)CommandCenter.Common.SystemInfo.C113:
                    break;

                case (int)CommandCenter.Common.SystemInfo.C114:
                    ret = "1";
                    break;

                case (int)CommandCenter.Common.SystemInfo.C115:
                    ret = "1";
                    break;

                case (int)CommandCenter.Common.SystemInfo.C117:
                    break;

                case (int)CommandCenter.Common.SystemInfo.C118:
                    ret = "1";
                    break;

                case (int)CommandCenter.Common.SystemInfo.C119:
                    break;

                case (int)CommandCenter.Common.SystemInfo.C121:
                    ret = "CPU";
                    break;

                case (int)CommandCenter.Common.SystemInfo.C122:
                    ret = "System";
                    break;

                case (int)CommandCenter.Common.SystemInfo.C123:
                    ret = "";
                    break;

                case (int)CommandCenter.Common.SystemInfo.C126:
                    ret = "Realtek";
                    break;

                case (int)CommandCenter.Common.SystemInfo.C138:
                    ret = "1";
                    break;

                case (int)CommandCenter.Common.SystemInfo.C140:
                    temp = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // "1" when bit 7 of the byte is set, "" otherwise.
                    ret = ((temp >> 7) == 1) ? "1" : "";
                    break;

                case (int)CommandCenter.Common.SystemInfo.C139:

                    temp = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // "1" when bit 6 of the flag byte is set, "" otherwise.
                    temp = (byte)(temp & 0x40);
                    ret = ((temp >> 6) == 1) ? "1" : "";
                    break;
                #region Bios Table

                case 4://Proc setting:Spread Spectrum

                    break;

                case 20://Proc setting:DCR Enable

                    break;

                case 21://Proc setting:Actual Load Line

                    break;

                case 22://Proc setting:Min PWM Level

                    break;

                case 23://Proc setting:Phase Control Mode

                    break;

                case 24://Proc setting:Phase Control Mode

                    break;

                case 25://Proc setting:Phase Control Mode


                    break;

                case 26://Proc setting:4+1 Phase Config

                    break;

                case 27://Proc setting:CPU Switch Freq
                    break;

                case 28://Proc setting:VRM OV Switch
                    break;

                case 29://Proc setting:CPU OV Switch
                    break;

                case 31://System IO and Buzzer setting:OC Genie

                    break;

                case 32://System IO and Buzzer setting:OC Genie

                    break;

                case 34://System IO and Buzzer setting:OC Touch Function

                    break;

                case 35://System IO and Buzzer setting:LED Damping

                    break;

                case 37://System IO and Buzzer setting:AUDIO LED Function

                    break;

                case 38://System IO and Buzzer setting:OC Touch Function

                    break;

                case 43://Advance H/W Monitor
                    ret = "";
                    break;

                case 44://Advance H/W Monitor

                    break;

                case 45://Advance H/W Monitor

                    break;

                case 46://Advance H/W Monitor

                    break;

                case 47://Advance H/W Monitor

                    break;

                case 48://Advance H/W Monitor

                    break;

                case 49://Advance H/W Monitor

                    break;

                case 50://Advance H/W Monitor

                    break;

                case 51://Advance H/W Monitor

                    break;

                case 52://Advance H/W Monitor

                    break;

                case 54://Smart Fan Setting

                    break;

                case 59://Power Card

                    break;

                case 66:

                    break;
                #endregion
                #region For IO1 CMOS RW
                case (int)CommandCenter.Common.SystemInfo.C103:

                    break;

                case (int)CommandCenter.Common.SystemInfo.C106:

                    break;

                case (int)CommandCenter.Common.SystemInfo.C107:

                    break;

                case (int)CommandCenter.Common.SystemInfo.C108:

                    break;

                case (int)CommandCenter.Common.SystemInfo.C111:

                    break;

                case (int)CommandCenter.Common.SystemInfo.C116:

                    break;

                case (int)CommandCenter.Common.SystemInfo.C120:

                    break;

                case (int)CommandCenter.Common.SystemInfo.C124:

                    break;

                case (int)CommandCenter.Common.SystemInfo.C125:

                    break;

                case (int)CommandCenter.Common.SystemInfo.C127:

                    break;

                case (int)CommandCenter.Common.SystemInfo.C135:
                    break;

                case (int)CommandCenter.Common.SystemInfo.C136:
                    break;

                case (int)CommandCenter.Common.SystemInfo.C137:
                    break;
                #endregion
            }

            return ret;
        }

        #endregion

        #region BIOSHelper
        public override string GetBIOS(string ItemName, ref bool HasItem)
        {
            // Reads through slTemp, the same buffer the constructor's GPU engine lookup filled.
            return Class_MSIBIOSDataService.GetBIOS(ref slTemp, ItemName, ref HasItem);
        }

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
        public override void SetFM2GPU(string ItemName, string DataStr, string Title)
        {
            Class_MSIBIOSDataService.SetFM2GPU(ItemName, DataStr, Title);
        }

        public override void WriteBIOS()
        {
            Class_MSIBIOSDataService.WriteBIOS();
        }
        #endregion

        #region for SCE

        public override bool SCEWinSetValue()
        {
            return Class_MSIBIOSDataService.SetValue();
        }
        #endregion
    }
}

namespace CommandCenter.Common
{
    /// <summary>
    /// Item ids numbered upward from 32000000 in declaration order, so C12 is 32000000, C14 is
    /// 32000001 and C7 is 32000035. Any range or ordering over items follows these values, not the
    /// digits in the names.
    /// </summary>
    public enum SystemInfo
    {
        C12 = 32000000,
        C14,
        C15,
        C16,
        C17,
        C19,
        C18,
        C30,
        C60,
        C61,
        C62,
        C63,
        C64,
        C65,
        C53,
        C55,
        C56,
        C57,
        C58,
        C1,
        C2,
        C4,
        C13,
        C20,
        C21,
        C22,
        C23,
        C24,
        C25,
        C26,
        C27,
        C28,
        C29,
        C54,
        C59,
        C7,
        C8,
        C9,
        C10,
        C11,
        C39,
        C40,
        C41,
        C42,
        C3,
        C5,
        C6,
        C0,
        C129,
        SYSTEM_TEMP,
        C68,
        C67,
        C69,
        C70,
        C71,
        C72,
        C73,
        C128,
        CPU_PHASE,
        C140,
        C130,
        C131,
        C132,
        C133,
        C134,
        C33,
        C36,
        C102,
        C101,
        C104,
        C105,
        C109,
        C110,
        C112,
        C113,
        C114,
        C115,
        C117,
        C118,
        C119,
        C121,
        C122,
        C123,
        C126,
        C138,
        C139,
        C103,
        C106,
        C107,
        C108,
        C111,
        C116,
        C120,
        C124,
        C125,
        C127,
        C135,
        C136,
        C137,
        CPU_TEMP,
        NB_TEMP,
        CPU_CORE_TEMP,
        CPU_TJMAX_TEMP,
        DRMOS_TEMP_1,
        DRMOS_TEMP_2,
        DRMOS_TEMP_3,
        DRMOS_TEMP_4,
        DRMOS_TEMP_5,
        DRMOS_TEMP_6,
        DRMOS_TEMP_7,
        DRMOS_TEMP_8,
        DRMOS_TEMP_9,
        DRMOS_TEMP_10
    }
}

namespace CommandCenter
{
    /// <summary>
    /// Ids handed to the Super I/O service: three port constants from 94000 to 94002, DEVICE_REG
    /// from 94003 to 94033, VSB at 94034, and the GPIO bit ids from 94035 to 94039. The ranges do
    /// not overlap.
    /// </summary>
    public static class SuperIOW83627
    {
        public const int GPIO2_PORT = 94000;
        public const int GPIO1_PORT = 94001;
        public const int GPIO7_PORT = 94002;
        /// <summary>
        /// Numbered upward from 94003 in declaration order, so TEMP4_TEMP is 94004 and
        /// FANOUT3_CRITTEMP is 94033.
        /// </summary>
        public enum DEVICE_REG
        {
            TEMP3_TEMP = 94003,
            TEMP4_TEMP,
            FAN1_STATUS_L,
            FAN2_STATUS_L,
            FAN3_STATUS_L,
            HW_FAN3_DATA,
            HW_FAN4_DATA,
            RT_VCORE_STATUS_L,
            VIN1_STATUS_L,
            VIN4_STATUS_L,
            VIN2_STATUS_L,
            VIN3_STATUS_L,
            FAN1_CONIL,
            FAN2_CONIL,
            FAN3_CONIL,
            HW_FAN3_CFG,
            HW_FAN4_CFG,
            TEMP_CNFIL,
            SF3_DUTY_FANOUT_CFG,
            FAN1_MINSPEEDIL,
            FAN1_FULL_SPEEDL,
            FANOUT1_TEMPSET,
            FANOUT1_CRITTEMP,
            FAN2_MINSPEEDIL,
            FAN2_FULL_SPEEDL,
            FANOUT2_TEMPSET,
            FANOUT2_CRITTEMP,
            FAN3_MINSPEEDIL,
            FAN3_FULL_SPEEDL,
            FANOUT3_TEMPSET,
            FANOUT3_CRITTEMP
        }
        public enum EX_VOLTAGE_PARAMETER
        {
            VSB = 94034
        }
        /// <summary>
        /// Numbered upward from 94035, so GPIO7_BIT7 is 94039.
        /// </summary>
        public enum DEVICE_GPIO_BIT
        {
            GPIO2_BIT1 = 94035,
            GPIO1_BIT1,
            GPIO7_BIT5,
            GPIO7_BIT6,
            GPIO7_BIT7
        }
    }
}
