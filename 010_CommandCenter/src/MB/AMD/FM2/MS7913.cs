/*
 * Reads and writes CPU clock and ratio, memory timing, voltages, fans, temperatures, phases and
 * CMOS or BIOS options for one board through the Mainboard overrides. The constructor creates the
 * hardware services and the FM2CPU, DDRTIMING and uP1618 helpers, then fills lookup lists such as
 * vt.Vol1 and vt.Vol1ToSMBVal that pair a list position with a device code and a value scaled by
 * VOLT_UNIT. Callers pass list positions, not codes. Most getters take bHWAction: true reads
 * hardware into an m_ field, false returns that cached value. SystemInfor labels each item, and an
 * empty label switches off the reads, writes and tables gated on it.
 */
using CommandCenter.Class;
using CommandCenter.CPU;
using CommandCenter.CPU.AMD.FM2.FM2CPU;
using CommandCenter.UPI;
using CommandCenter.DDR;
using CommandCenter.DDR.Timing;
using ExtensionMethods;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Forms;
using System.Threading.Tasks;

namespace CommandCenter.MB.AMD.FM2
{
    /// <summary>
    /// Keeps readings in plain fields without locking; the only concurrent work here is the
    /// constructor's Parallel.For over buildTable, whose matched cases each fill different lists.
    /// </summary>
    internal class MS7913 : Mainboard
    {
        #region Enum Data
        /// <summary>
        /// Each *_SLV and *_PORT pair goes together as the first two arguments of ByteRead or
        /// ByteWrite. Members share values (VOL1_SLV and VOL2_SLV are both 0x20, VOL1_PORT and
        /// VOL4_PORT both 0x01), which C# allows, so a member works as a number cast from its name
        /// but a number cannot be turned back into one member name.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xd2,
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

            VOL6_SLV = 0xff,
            VOL6_PORT = 0xff,

            REFVOL1_SLV = 0x022,
            REFVOL1_PORT = 0x02,

            REFVOL2_SLV = 0x22,
            REFVOL2_PORT = 0x03,

            REFVOL3_SLV = 0x24,
            REFVOL3_PORT = 0x01,

            REFVOL4_SLV = 0x24,
            REFVOL4_PORT = 0x02,

            REFVOL5_SLV = 0x20,
            REFVOL5_PORT = 0x03,

            /// <summary>
            /// REFVOL6 is the pair that the VTT case of getVol and setVol uses.
            /// </summary>
            REFVOL6_SLV = 0xff,
            REFVOL6_PORT = 0xff,

            /// <summary>
            /// Device byte passed to uP1618 for the auto-phase check and for CPU phase writes.
            /// </summary>
            CPU_PHASE = 0x8a,

            POWER_METER = 0xb4,

            POWERGEN = 0x00,

            /// <summary>
            /// HW_MONITOR2 and HW_MONITOR3 are passed to the comm service constructor when the
            /// object is built.
            /// </summary>
            HW_MONITOR2 = 0x5c,

            HW_MONITOR3 = 0x5a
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
            DRMOS10 = 0x1a
        }

        /// <summary>
        /// Channel numbers for getPowerCardValue; getPowerCardWattValue(int) also switches on them
        /// to pick a conversion formula.
        /// </summary>
        private enum POWERCARD
        {
            V1 = 0x20,
            V2 = 0x21,
            V3 = 0x22
        }
        /// <summary>
        /// Limits in the same units as the voltage lists, a value over VOLT_UNIT, so 203650 is
        /// 2.0365 after the display division, and for FSB in the units of vt.FSB. IsWarningLevel
        /// compares list entries with the Upper values; getWarningLevel finds the list positions
        /// nearest both limits.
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

            /// <summary>
            /// Vol4's bounds are wider than any DRAM list entry, which run from 135000 to 180000,
            /// so IsWarningLevel never flags DRAM_VOLT.
            /// </summary>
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
        #endregion
        #region Variables
        /// <summary>
        /// Lower bound for the VCORE_OFFSET warning test: entries at or below it, such as -1, are
        /// never flagged as too low.
        /// </summary>
        private const int VOLTAGE = 0;
        private const int OVERVOTAGE = 20000;
        /// <summary>
        /// Divisor for every voltage list entry and for getVol's return value, so an entry of
        /// 150000 shows as 1.5000 and getVol returns 1.5f.
        /// </summary>
        private const int VOLT_UNIT = 100000;
        private const int VOLT_STEP = 8;

        /// <summary>
        /// Holds the DefaultFanMode keys: setFanTempControl writes FAN3 or FAN4 as 1, and
        /// GetDefaultFanMode reads FAN3 to FAN5 back.
        /// </summary>
        CommandCenter.Class.Class_INI read_INI = null;
        
        /// <summary>
        /// Services created in the constructor and kept for the object's lifetime; most hardware
        /// access below goes through these or through Class_PELRAVELCommService.
        /// </summary>
        private CommandCenter.Class.Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        private CommandCenter.Class.Class_MSISMBService Class_MSISMBService = null;
        private CommandCenter.Class.Class_PELRAVELClockService Class_PELRAVELClockService = null;
        private CommandCenter.Class.Class_MSICPUService Class_MSICPUService = null;
        private CommandCenter.Class.Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        private CommandCenter.Class.Class_MSIDDRService Class_MSIDDRService = null;
        private CommandCenter.Class.Class_MSIWMIService Cass_MSIWMIService = null;

        private CommandCenter.DDR.Timing.DDRTIMING ddrtiming = null;

        /// <summary>
        /// FM2CPU helper that fills the ratio, FSB and GPU ratio lists from buildTable.
        /// </summary>
        private CommandCenter.CPU.CPU CPU = null;
        /// <summary>
        /// Used for the VCore offset read, the auto-phase check, CPU phase writes and the VTT5 list
        /// and writes.
        /// </summary>
        private CommandCenter.UPI.uP1618 uP1618 = null;

        /// <summary>
        /// Last value getVol read for each voltage item, in VOLT_UNIT-scaled units; it is kept when
        /// a read code is not found in its list.
        /// </summary>
        private long m_Vol1 = 0;
        private long m_Vol2 = 0;
        private long m_Vol3 = 0;
        private long m_Vol4 = 0;
        private long m_Vol5 = 0;
        private long m_Vol6 = 0;

        /// <summary>
        /// Cached reference-voltage values for the DDR and VTT items, filled the same way as m_Vol1
        /// to m_Vol6.
        /// </summary>
        private float m_RefVol1 = 0;
        private float m_RefVol2 = 0;
        private float m_RefVol3 = 0;
        private float m_RefVol4 = 0;
        private float m_RefVol5 = 0;
        private float m_RefVol6 = 0;

        /// <summary>
        /// GPU frequency in MHz times VOLT_UNIT, so getVol's final division returns plain MHz.
        /// </summary>
        private float m_GPUFrequency = 0;

        /// <summary>
        /// Raw SuperIO voltage readings; getVol multiplies them by 100 before dividing by
        /// VOLT_UNIT, so a reading of 1200 returns 1.2.
        /// </summary>
        private float m_HWVol1 = 0;
        private float m_HWVol2 = 0;
        private float m_HWVol3 = 0;
        private float m_HWVol4 = 0;

        /// <summary>
        /// Sensor voltages already divided and scaled by the get*SensorVolt methods, returned as
        /// they are when bHWAction is false.
        /// </summary>
        private float m_CPUSensorVolt = 0;
        private float m_33SensorVolt = 0;
        private float m_5SensorVolt = 0;
        private float m_12SensorVolt = 0;
        private float m_GPUSensorVolt = 0;
        private float m_CPUMutilper = 0;

        private int m_OCGenie = 0;
        private int m_CoreNo = 0;
        private int m_ThreadNo = 0;

        /// <summary>
        /// Cached temperatures that getTemp returns when bHWAction is false or the item has no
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
        /// Cached fan speeds; a stored 65535 is reported as 0 by the getters while the field keeps
        /// 65535.
        /// </summary>
        private int m_CPUFan = 0;
        private int m_SYSFan1 = 0;
        private int m_SYSFan2 = 0;
        private int m_SYSFan3 = 0;
        private int m_SYSFan4 = 0;
        private int m_SYSFan5 = 0;

        /// <summary>
        /// Cached LED flags; getPhaseLED returns the inverse of each.
        /// </summary>
        bool m_Led1 = false;
        bool m_Led2 = false;
        bool m_Led3 = false;
        bool m_Led4 = false;
        bool m_Led5 = false;
        bool m_Led6 = false;
        bool m_Led7 = false;

        /// <summary>
        /// Power values behind getIin, getIout, getVin and getVout, each clamped at zero on the way
        /// out.
        /// </summary>
        double m_Iin = 0;
        double m_Iout = 0;
        double m_Vin = 0;
        double m_Vout = 0;

        /// <summary>
        /// Cached packed phase values: the high nibble holds the auto flag or label index and the
        /// low nibble a phase count, as getPhase decodes them.
        /// </summary>
        int m_Phase1 = 0;
        int m_Phase2 = 0;
        int m_Phase3 = 0;
        int m_Phase4 = 0;
        int m_Phase5 = 0;
        int m_Phase6 = 0;
        int m_svid = 0;

        /// <summary>
        /// GPMode picks the branch of runGPMode, 0, 1 or 2; OCMode is only stored and returned.
        /// </summary>
        int GPMode = 0;
        int OCMode = 0;
        /// <summary>
        /// List position of the VTT item read in the constructor and the Type value it belongs to;
        /// -1 means none was found, and runGPMode then skips its setVol.
        /// </summary>
        int vtt = -1;
        int vttVol = -1;

        /// <summary>
        /// Motherboard product string from WMI; SystemInfor searches it for the chipset name.
        /// </summary>
        String mb = "";

        /// <summary>
        /// Display lists returned by getVolCount for fan thresholds, fan duty, the CPU phase and
        /// the other phase items.
        /// </summary>
        List<string> csFanThreshold = new List<string>();
        List<string> csFanCtl = new List<string>();
        List<string> csPhase1 = new List<string>();
        List<string> csPhase2To6 = new List<string>();
        List<string> csRatio = new List<string>();
        /// <summary>
        /// Byte lists filled once in the constructor; apsconfig goes to uP1618 for the auto-phase
        /// check and for CPU phase writes.
        /// </summary>
        List<byte> apslimit = new List<byte>();
        List<byte> apsconfig = new List<byte>();

        /// <summary>
        /// Per-fan RPM limits, positions 0 to 4 once initFanLimit has run.
        /// </summary>
        List<int> FanLimit = new List<int>();
        /// <summary>
        /// Default register values from the SuperIO service, indexed by M345_DefaultValue;
        /// hw1DefaultValue holds the second monitor's defaults, read at positions 0 and 1 for fans
        /// 3 and 4.
        /// </summary>
        List<int> DefaultValue = new List<int>();
        List<int> hw1DefaultValue = new List<int>();
        /// <summary>
        /// Scratch list cleared and refilled by GetCurrentCoreRatio and GetCurrentCoreFrequency in
        /// their fallback paths.
        /// </summary>
        List<int> TurboRatio = new List<int>();
        /// <summary>
        /// Scratch list handed to every GetBIOS and GetBIOSB call, including the constructor's GPU
        /// engine read.
        /// </summary>
        List<string> slTemp = new List<string>();

        /// <summary>
        /// Board id and version stored by setMBID and returned by getMBID and getMBVER.
        /// </summary>
        int MBID = 0;
        int MBVER = 0;

        /// <summary>
        /// Constructor argument, stored only.
        /// </summary>
        string sMB = "";

        /// <summary>
        /// BIOS text of the GPU engine frequency item, read once in the constructor; getVol's
        /// GPU_FREQ case parses it when the CMOS multiplier cannot be used.
        /// </summary>
        string GPUEngine = "";

        #endregion
        #region Constructor
        /// <summary>
        /// Steps run in a fixed order because later ones read the results of earlier ones:
        /// services, helpers, the GPU engine text, the lookup lists, the VTT position, then the fan
        /// default snapshots.
        /// </summary>
        public MS7913 (String _sMB)
        {
            sMB = _sMB;

            Cass_MSIWMIService = new Class_MSIWMIService();
            mb = Cass_MSIWMIService.get_MotherBoardProduct();
            // The comm service is created before anything that takes it, and SystemInfor(PCHNAME)
            // already works here because mb was set on the line above.
            Class_PELRAVELCommService = new Class.Class_PELRAVELCommService("AMD", SystemInfor((int)Type.PCHNAME), 0x01, 0, 0, 0, 0, (int)DEVICE_SLAVE_ADDRESS.HW_MONITOR2, (int)DEVICE_SLAVE_ADDRESS.HW_MONITOR3, 0x02);

            // The path is fixed; the file's DefaultFanMode section records the fans set through
            // setFanTempControl.
            read_INI = new CommandCenter.Class.Class_INI("C:\\PELRAVEL\\Command Center\\PELRAVELSuperIO.cfg");
            Class_PELRAVELSuperIOService = new Class.Class_PELRAVELSuperIOService();
            Class_MSISMBService = new Class_MSISMBService();

            Class_PELRAVELClockService = new Class_PELRAVELClockService("", "AMD");
            Class_MSICPUService = new Class_MSICPUService();
            Class_MSIBIOSDataService = new CommandCenter.Class.Class_MSIBIOSDataService();
            Class_MSIDDRService = new CommandCenter.Class.Class_MSIDDRService();

            Cass_MSIWMIService = new Class_MSIWMIService();

            // The FM2CPU helper gets the comm and CPU services, a board string, a version string
            // and the chipset name.
            this.CPU = new CommandCenter.CPU.AMD.FM2.FM2CPU.FM2CPU(Class_PELRAVELCommService, Class_MSICPUService, "7913", "1", SystemInfor((int)Type.PCHNAME));
            ddrtiming = new CommandCenter.DDR.Timing.DDRTIMING(Class_PELRAVELCommService,
                                                            Class_MSISMBService,
                                                            Class_PELRAVELSuperIOService,
                                                            Class_MSIBIOSDataService,
                                                            SystemInfor((int)Type.CPUSeries),
                                                            2,
                                                            false
                                                            );

            uP1618 = new uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);

            // Internal Graphics Frequency
            bool bHasItem = false;
            // Reads the BIOS item until it is both found and non-empty, pausing 100 ms after each
            // try; retry counts 0 to 6, so there are at most seven reads and about 700 ms before
            // GPUEngine is left as last read.
            int retry = 0;
            while (!bHasItem || GPUEngine == "")
            {
                GPUEngine = Class_MSIBIOSDataService.GetBIOS(ref slTemp, "Adjust GPU Engine Frequency", ref bHasItem);
                // Joining the current thread with a timeout cannot complete, so this just blocks
                // for 100 ms.
                System.Threading.Thread.CurrentThread.Join(100);
                if (retry > 5) break;
                retry++;
            }

            // Runs buildTable for every integer from 0 through Type.CPU_PHASE; only values equal
            // to a Type member with a case do work, and each such case fills different lists.
            // Because the range ends at CPU_PHASE, moving members in Type changes which tables are
            // built here.
            System.Threading.Tasks.Parallel.For(0, (int)Type.CPU_PHASE + 1, (i) => buildTable(i));

            // Walks every Type value from VCORE_OFFSET to VDDP_VOLT, the first and last members,
            // and for each whose SystemInfor label contains VTT reads its current list position
            // into vtt; if several match, the last one wins.
            for (int e = (int)Type.VCORE_OFFSET; e <= (int)Type.VDDP_VOLT; ++e)
            {
                if (SystemInfor(e).ToUpper().IndexOf("VTT") <= -1) continue;

                getVol(e, ref vtt, true);
                vttVol = e;
            }

            // Fill apslimit and apsconfig; apsconfig must be filled before checkCPUAutoPhase or
            // setPhase1 use it.
            buildPhaseLimit();
            buildPhaseConfig();
            // Snapshot the default fan register values used later by the getDefault* fan methods
            // and GetDefaultFanMode.
            Class_PELRAVELSuperIOService.hw_getDefaultValue(ref DefaultValue);
            Class_PELRAVELSuperIOService.hw1_getDefaultValue(ref hw1DefaultValue);
        }

        /// <summary>
        /// Deferred work: builds the DDR timing ranges outside the constructor.
        /// </summary>
        public override void DelayLoading()
        {
            ddrtiming.BuildTimingRange();
        }
        /// <summary>
        /// Only stores the values; mbver defaults to 1.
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
        /// Appends five fixed bytes without clearing the list; it is called once, from the
        /// constructor.
        /// </summary>
        private void buildPhaseLimit()
        {
            apslimit.Add(0x4F);
            apslimit.Add(0x38);
            apslimit.Add(0x1F);
            apslimit.Add(0x08);
            apslimit.Add(0x04);
        }

        /// <summary>
        /// Appends the three fixed bytes that checkCPUAutoPhase and setPhase1 pass to uP1618;
        /// called once, from the constructor.
        /// </summary>
        private void buildPhaseConfig()
        {
            apsconfig.Add(0x45);
            apsconfig.Add(0x23);
            apsconfig.Add(0x01);
        }

        /// <summary>
        /// Appends five 1000 RPM limits. It must run before getFanLimit or setFanLimit, which index
        /// the list and throw ArgumentOutOfRangeException on an empty one; a second call appends
        /// five more and leaves positions 0 to 4 as they are.
        /// </summary>
        public override void initFanLimit()
        {
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
        }

        /// <summary>
        /// fanid must be 0 to 4 once initFanLimit has run.
        /// </summary>
        public override int getFanLimit(int fanid)
        {
            return FanLimit[fanid];
        }

        public override void setFanLimit(int fanid, int fanrpm)
        {
            FanLimit[fanid] = fanrpm;
        }

        #endregion

        #region DDRTiming
        /// <summary>
        /// Timing ids 81 and 0 come from the DDRTIMING helper and every other id from the DDR
        /// service; both fill csItem and bDIMM through the refs.
        /// </summary>
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            if (Timing == 81 || Timing == 0)
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }

        /// <summary>
        /// The value comes from the DDRTIMING helper for the given channel, which defaults to 0.
        /// </summary>
        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string sTiming = "";
            sTiming = ddrtiming.GetValue(Timing, Channel);
            return sTiming;
        }

        /// <summary>
        /// The channel selection is kept inside the DDRTIMING helper.
        /// </summary>
        public override void SetChannel(int iChannel)
        {
            ddrtiming.setchannel(iChannel);
        }

        /// <summary>
        /// Writes go through the DDRTIMING helper whatever the timing id.
        /// </summary>
        public override void SetTimingValue(int Timing, string value, int Channel = 0)
        {
            ddrtiming.setHaswellTimingValue(Timing, value, Channel);
        }
        public override MyExtensions.DDRData GetDDRData(byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }
       
        #endregion

        #region CPU & Memory
        /// <summary>
        /// Finds the DRAM frequency from the memory clock code in PCI config space and scales it by
        /// blck; ratio is an out value set by the same switch. Codes without a case leave ratio
        /// unchanged and return 0.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            uint[] res = new uint[4];
            // Classifies the CPU from CPUID leaf 1: EAX masked with 0xff0ff0 is compared with four
            // signatures, and anything else stays category 0. getVol's GPU_FREQ case repeats the
            // same test.
            Class_MSICPUService.CPUID(ref res, 0x01);

            int category = 0;
            uint cpu = 0;
            if (res != null)
                cpu = res[0] & 0xff0ff0;
            if (cpu == 0x610F00) category = 1;
            else if (cpu == 0x610F30) category = 2;
            else if (cpu == 0x630F00 || cpu == 0x630F80) category = 3;
            else if (cpu == 0x700F00) category = 4;

            // Clears the low three bits of register 0x10C and writes it back before the clock code
            // is read; this write stays in place after the method returns.
            uint dctSelect = Class_PELRAVELCommService.readPCICFG(0, 1, 24, 0x10C);
            dctSelect &= 0xF8;
            Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10C, dctSelect);
            uint memClkFreq = 0;
            // The clock code is the low five bits of register 0x94.
            memClkFreq = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x94);
            memClkFreq &= 0x1F;
            // A zero code triggers a second read with other select bits: category 2 sets bit 0 and
            // reads 0x194, every other category sets bits 0 and 1 and reads 0x94 again.
            if (memClkFreq == 0)
            {
                if (category == 2)
                {
                    dctSelect |= 0x01;
                    Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10C, dctSelect);
                    memClkFreq = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x194);
                }
                else
                {
                    dctSelect |= 0x03;
                    Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10C, dctSelect);
                    memClkFreq = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x94);
                }
                memClkFreq &= 0x1F;
            }

            int ddr_freq = 0;
            try
            {
                // Each code sets ratio and uses one of two formulas. With blck 100, code 18 gives
                // 8 * 2 * 10000 * 100 / 10000 = 1600, and code 10 gives (4 * 2 * 13333 + 5) * 100
                // / 10000 = 1066.69, truncated to 1066.
                switch (memClkFreq)
                {
                    case 2:
                        ratio = 1;
                        ddr_freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                        break;
                    case 4:
                        ratio = 2.5;
                        ddr_freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                        break;
                    case 6:
                        ratio = 4;
                        ddr_freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                        break;
                    case 10:
                        ratio = 4;
                        ddr_freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                        break;
                    case 14:
                        ratio = 5;
                        ddr_freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                        break;
                    case 18:
                        ratio = 8;
                        ddr_freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                        break;
                    case 22:
                        ratio = 7;
                        ddr_freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                        break;
                    case 25:
                        ratio = 10.5;
                        ddr_freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                        break;
                    case 26:
                        ratio = 8;
                        ddr_freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                        break;
                    // Code 31 sets ratio only, so ddr_freq stays 0 for it.
                    case 31:
                        ratio = 12;
                        break;
                }
            }
            catch (Exception)
            {
                // A conversion failure reports 0 but keeps the ratio already set by the case.
                ddr_freq = 0;
            }
            return ddr_freq;
        }

        /// <summary>
        /// True when bits 17 to 22 of the value readMSR writes into oiReq are non-zero; for example
        /// oiReq 0x00040000 shifts down to 2, giving true.
        /// </summary>
        public override bool LockMAXCPURatio()
        {
                uint rawValue = 0;
                uint oiReq = 0;

                rawValue = Class_PELRAVELCommService.readMSR(0xC0010071, ref oiReq);
                int readvalue = (int)oiReq;
                readvalue = (readvalue >> 17) & 0x3F;
                return readvalue > 0;              
        }

        /// <summary>
        /// Truncates both factors to int before multiplying, so a clock of 99.8 and a multiplier of
        /// 35.5 give 99 * 35 = 3465. It uses the cached multiplier, so getCPUMutilper(true) must
        /// have run for a live value.
        /// </summary>
        public override int getCPUCoreFreq()
        {
            return ((int)getCPUClock(false) * (int)getCPUMutilper(false));
        }

        /// <summary>
        /// getCPUMutilper and getCPUsetMutilper share m_CPUMutilper, so a false call returns
        /// whichever of the two last read hardware.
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
        /// Reads the default from the CPU service on every call; the result is 0 if the service
        /// leaves value untouched.
        /// </summary>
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
        #endregion
        #region H/W Monitor
        /// <summary>
        /// Queries the core count, then appends one default ratio limit per core under the keys
        /// Core1Raiolimit, Core2Raiolimit and so on. Entries already in value stay ahead of the new
        /// ones, and m_CoreNo is refreshed as a side effect.
        /// </summary>
        public override void getDCPUlimit(ref List<float> value)
        {
            float rawvalue = 0;
            int core_num = 0;
            int thredNum = 0;

            getCPUCoreAndThreadNumber(ref core_num, ref thredNum);
            for (int i = 0; i < core_num; i++)
            {
                Class_MSICPUService.GetDefaultValue(string.Format("Core{0}Raiolimit", i + 1), ref rawvalue);
                value.Add(rawvalue);
            }
        }

        /// <summary>
        /// Stores the counts in m_CoreNo and m_ThreadNo; getCoreTemperature, the turbo ratio
        /// methods and the per-core setters read m_CoreNo, so this must run first or they see 0
        /// cores. bHWAction is ignored.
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
        /// bIsP67 is ignored; the core limit comes back through the service's ref and is cast to
        /// uint.
        /// </summary>
        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            int CoreLimit = 0;
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref CoreLimit, ref TurboRatioLimit, bHWAction);
            return (uint)CoreLimit;
        }

        /// <summary>
        /// Clears the list and adds m_CoreNo copies of the default multiplier. getVolDefault
        /// returns -1 when the default ratio is missing from vt.Multiplier, and indexing with -1
        /// throws, so that ratio must be in the list.
        /// </summary>
        public override void getDefaultCPUTurboRatio(ref List<float> TurboRatioLimit)
        {
            TurboRatioLimit.Clear();
            for (int i = 0; i < m_CoreNo; i++)
            {
                TurboRatioLimit.Add(vt.Multiplier[(int)getVolDefault((int)Type.CPU_RATIO)]);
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
        /// Uses the clock service's per-core ratios. When it returns nothing or a negative first
        /// entry, the list is rebuilt from turbo ratio limits re-read from hardware into
        /// TurboRatio, adding entries index by index under the conditions below, so TurboRatio must
        /// be long enough for every index taken.
        /// </summary>
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> MulArray = new List<double>();
            MulArray = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);

            if (MulArray.Count == 0 || MulArray[0] < 0)
            {
                MulArray.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);

                if (iCoreNo > 0)
                    MulArray.Add(TurboRatio[0]);
                if (iCoreNo > 1)
                    MulArray.Add(TurboRatio[1]);
                if (iCoreNo > 2)
                    MulArray.Add(TurboRatio[2]);
                if (iCoreNo > 3)
                    MulArray.Add(TurboRatio[3]);
                if (iCoreNo > 4)
                    MulArray.Add(TurboRatio[4]);
                if (TurboRatio.Count > 5)
                    MulArray.Add(TurboRatio[5]);
                if (iCoreNo > 6)
                    MulArray.Add(TurboRatio[6]);
                if (iCoreNo > 7)
                    MulArray.Add(TurboRatio[7]);
            }

            return MulArray;
        }
        /// <summary>
        /// Same fallback as GetCurrentCoreRatio, with each ratio multiplied by getCPUClock; the
        /// flag passed to getCPUClock makes no difference because it reads the service every time.
        /// </summary>
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> MulArray = new List<double>();
            MulArray = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);

            if (MulArray.Count == 0 || MulArray[0] < 0)
            {
                MulArray.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);

                if (iCoreNo > 0)
                    MulArray.Add(TurboRatio[0] * getCPUClock(true));
                if (iCoreNo > 1)
                    MulArray.Add(TurboRatio[1] * getCPUClock(false));
                if (iCoreNo > 2)
                    MulArray.Add(TurboRatio[2] * getCPUClock(false));
                if (iCoreNo > 3)
                    MulArray.Add(TurboRatio[3] * getCPUClock(false));
                if (iCoreNo > 4)
                    MulArray.Add(TurboRatio[4] * getCPUClock(false));
                if (TurboRatio.Count > 5)
                    MulArray.Add(TurboRatio[5] * getCPUClock(false));
                if (iCoreNo > 6)
                    MulArray.Add(TurboRatio[6] * getCPUClock(false));
                if (iCoreNo > 7)
                    MulArray.Add(TurboRatio[7] * getCPUClock(false));
            }

            return MulArray;
        }

        /// <summary>
        /// Returns 0, as do getVCoreVID and checkCPUOVSwitch; setVol1 subtracts getVCoreVID and
        /// this from the list value, so the value it sends equals the list entry.
        /// </summary>
        public override long checkOVSwitch()
        {
            return 0;
        }
        public override long getVCoreVID()
        {
            return 0;
        }
        /// <summary>
        /// Read through uP1618 at device 0x20.
        /// </summary>
        public override long getVCoreOffset()
        {
            return uP1618.getVCoreOffset(0x20, 0);
        }
        public override long checkCPUOVSwitch()
        {
            return 0;
        }
        /// <summary>
        /// Reads hardware only when bHWAction is set and the item has a label, otherwise returns
        /// the cached field. CPU_TEMP and CPU_TEMP_TJMAX query the CPU service on every call, TEMP3
        /// gives 0 and ids without a case return 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int iTemp = 0;

            switch (Temp)
            {
                case (int)Type.TEMP1:
                    if (bHWAction && SystemInfor((int)Type.TEMP1) != "")
                        m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetTemperature(114);
                    iTemp = m_CPUTemp;
                    break;
                case (int)Type.TEMP2:
                    if (bHWAction && SystemInfor((int)Type.TEMP2) != "")
                        m_SYSTemp = Class_PELRAVELSuperIOService.hw_GetTemperature(116);
                    iTemp = m_SYSTemp;
                    break;
                case (int)Type.TEMP3:
                     iTemp = 0;
                    break;
                case (int)Type.CPU_TEMP:
                    iTemp = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case (int)Type.CPU_TEMP_TJMAX:
                    iTemp = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                case (int)Type.MOS1_TEMP:
                    if (bHWAction && SystemInfor((int)Type.MOS1_TEMP) != "")
                        m_MOSTemp1 = 20;
                    iTemp = m_MOSTemp1;
                    break;
                case (int)Type.MOS2_TEMP:
                    if (bHWAction && SystemInfor((int)Type.MOS2_TEMP) != "")
                        m_MOSTemp2 = 25;
                    iTemp = m_MOSTemp2;
                    break;
                case (int)Type.MOS3_TEMP:
                    if (bHWAction && SystemInfor((int)Type.MOS3_TEMP) != "")
                        m_MOSTemp3 = 30;
                    iTemp = m_MOSTemp3;
                    break;
                case (int)Type.MOS4_TEMP:
                    if (bHWAction && SystemInfor((int)Type.MOS4_TEMP) != "")
                        m_MOSTemp4 = 35;
                    iTemp = m_MOSTemp4;
                    break;
                case (int)Type.MOS5_TEMP:
                    if (bHWAction && SystemInfor((int)Type.MOS5_TEMP) != "")
                        m_MOSTemp5 = 40;
                    iTemp = m_MOSTemp5;
                    break;
                case (int)Type.MOS6_TEMP:
                    if (bHWAction && SystemInfor((int)Type.MOS6_TEMP) != "")
                        m_MOSTemp6 = 45;
                    iTemp = m_MOSTemp6;
                    break;
                case (int)Type.MOS7_TEMP:
                    if (bHWAction && SystemInfor((int)Type.MOS7_TEMP) != "")
                        m_MOSTemp7 = 50;
                    iTemp = m_MOSTemp7;
                    break;
                case (int)Type.MOS8_TEMP:
                    if (bHWAction && SystemInfor((int)Type.MOS8_TEMP) != "")
                        m_MOSTemp8 = 55;
                    iTemp = m_MOSTemp8;
                    break;
                case (int)Type.MOS9_TEMP:
                    if (bHWAction && SystemInfor((int)Type.MOS9_TEMP) != "")
                        m_MOSTemp9 = 60;
                    iTemp = m_MOSTemp9;
                    break;
                case (int)Type.MOS10_TEMP:
                    if (bHWAction && SystemInfor((int)Type.MOS10_TEMP) != "")
                        m_MOSTemp10 = 65;
                    iTemp = m_MOSTemp10;
                    break;
            }
            return iTemp;
        }
       #endregion

        /// <summary>
        /// Clears csItem and fills it with display strings for the item's list in order, returning
        /// the list length. For PLLOVR and the fan threshold, phase and fan-control cases iCount
        /// stays 0, so csItem.Count is the length there.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int iCount = 0;
            string sVal;

            switch (Vol)
            {
                case (int)Type.GPU_RATIO:
                    iCount = vt.GPURatio.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sVal = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, sVal);
                    }
                    break;
                case (int)Type.PLLOVR:
                    for (int i = 0; i < vt.PLLOverride.Count(); i++)
                    {
                        csItem.Insert(i, vt.PLLOverride[i]);
                    }
                    break;
                case (int)Type.CPU_RATIO:
                    iCount = vt.Multiplier.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sVal = string.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, sVal);
                    }
                    break;
                case (int)Type.CPU_FSB:
                    iCount = vt.FSB.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sVal = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, sVal);
                    }
                    break;
                case (int)Type.VCORE_OFFSET:
                    iCount = vt.Vol1.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        // -1 is shown as Auto; other entries are divided by VOLT_UNIT with four
                        // decimals, so 121250 shows as 1.2125.
                        if (vt.Vol1[i] == -1)
                            sVal = String.Format("Auto", vt.Vol1[i] / (double)VOLT_UNIT);
                        else
                            sVal = string.Format("{0:0.0000}", vt.Vol1[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sVal);
                    }
                    break;
                case (int)Type.CPU_VDD:
                    iCount = vt.Vol2.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sVal = string.Format("{0:0.0000}", vt.Vol2[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sVal);
                    }
                    break;
                case (int)Type.IGP_VID:
                    iCount = vt.Vol3.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sVal = string.Format("{0:0.0000}", vt.Vol3[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sVal);
                    }
                    break;
                case (int)Type.DRAM_VOLT:
                    iCount = vt.Vol4.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sVal = string.Format("{0:0.0000}", vt.Vol4[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sVal);
                    }
                    break;
                case (int)Type.VDDNB_VID:
                    iCount = vt.Vol5.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sVal = string.Format("{0:0.0000}", vt.Vol5[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sVal);
                    }
                    break;
                case (int)Type.VDDP_VOLT:
                    iCount = vt.Vol6.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sVal = string.Format("{0:0.0000}", vt.Vol6[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sVal);
                    }
                    break;
                // The four DDR channels and VTT share the single DDRRef list that buildTable fills
                // under DDR_CHA1.
                case (int)Type.DDR_CHA1:
                case (int)Type.DDR_CHA2:
                case (int)Type.DDR_CHB1:
                case (int)Type.DDR_CHB2:
                case (int)Type.VTT:
                    iCount = vt.DDRRef.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sVal = string.Format("{0:0.0000}", vt.DDRRef[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sVal);
                    }
                    break;
                case (int)Type.VTT5:
                    iCount = vt.DDRRef5.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            sVal = String.Format("Auto", vt.DDRRef5[i] / (double)VOLT_UNIT);
                        else
                            sVal = string.Format("{0:0.0000}", vt.DDRRef5[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sVal);
                    }
                    break;
                case (int)Type.FAN_THRESHOLD:
                    for (int i = 0; i < csFanThreshold.Count(); i++)
                        csItem.Insert(i, csFanThreshold[i]);
                    break;
                case (int)Type.CPU_PHASE:
                    for (int i = 0; i < csPhase1.Count(); i++)
                        csItem.Insert(i, csPhase1[i]);
                    break;
                case (int)Type.GPU_PHASE:
                case (int)Type.VSOC_PHASE:
                case (int)Type.VCCIO_SUS_PHASE:
                case (int)Type.MOS_PHASE:
                case (int)Type.VTT_PHASE:
                    for (int i = 0; i < csPhase2To6.Count(); i++)
                        csItem.Insert(i, csPhase2To6[i]);
                    break;
                case (int)Type.CPU_FAN_CTL:
                case (int)Type.SYS_FAN1_CTL:
                case (int)Type.SYS_FAN2_CTL:
                case (int)Type.SYS_FAN3_CTL:
                case (int)Type.SYS_FAN4_CTL:
                    for (int i = 0; i < csFanCtl.Count(); i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
            }
            return iCount;
        }

        /// <summary>
        /// Reads the service on every call; bHWAction has no effect.
        /// </summary>
        public override double getCPUClock(bool bHWAction = false)
        {
            double bclk = 0;
            bclk = Class_MSICPUService.getCoreClock();
            return bclk;
        }
        /// <summary>
        /// fsb is truncated to an integer before it is sent, so 100.9 sets 100; the method returns
        /// false whatever the service does.
        /// </summary>
        public override bool setCPUClock(double fsb, string blck = "")
        {
            Class_MSICPUService.setCPUClock((int)Convert.ToDouble(fsb));
            return false;
        }
        public override void setCPUMutilper(float value, bool SetByBios = false)
        {
            Class_MSICPUService.setCPUMutilper(value, SetByBios);
        }
        /// <summary>
        /// Per-core writes use m_CoreNo, so getCPUCoreAndThreadNumber must already have run.
        /// </summary>
        public override void setCoreCPUMutilper(List<float> ratio)
        {
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }
        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }
        
        #region H/W Monitor

        /// <summary>
        /// Reads FAN1_RPM through the first SuperIO monitor when the CPU fan has a label; 65535 is
        /// reported as 0 while the cache keeps 65535.
        /// </summary>
        public override int getCPUFan(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((int)Type.CPU_FAN_CTL) != "")
                m_CPUFan = Class_PELRAVELSuperIOService.hw_GetFanSpeed((byte)Class_PELRAVELSuperIOService.MSG_Address.FAN1_RPM);
            return m_CPUFan == 65535 ? 0 : m_CPUFan;
        }

        public override int getSYSFan1(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((int)Type.SYS_FAN1_CTL) != "")
                m_SYSFan1 = Class_PELRAVELSuperIOService.hw_GetFanSpeed((byte)Class_PELRAVELSuperIOService.MSG_Address.FAN2_RPM);
            return m_SYSFan1 == 65535 ? 0 : m_SYSFan1;
        }

        public override int getSYSFan2(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((int)Type.SYS_FAN2_CTL) != "")
                m_SYSFan2 = Class_PELRAVELSuperIOService.hw_GetFanSpeed((byte)Class_PELRAVELSuperIOService.MSG_Address.FAN3_RPM);
            return m_SYSFan2 == 65535 ? 0 : m_SYSFan2;
        }

        public override int getSYSFan3(bool bHWAction = false)
        {
            // Fans 3 and 4 are read through the second monitor's hw1 methods.
            if (bHWAction && SystemInfor((int)Type.SYS_FAN3_CTL) != "")
                m_SYSFan3 = Class_PELRAVELSuperIOService.hw1_GetFanSpeed((byte)Class_PELRAVELSuperIOService.MSG_Address.FAN4_RPM);
            return m_SYSFan3 == 65535 ? 0 : m_SYSFan3;
        }

        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((int)Type.SYS_FAN4_CTL) != "")
                m_SYSFan4 = Class_PELRAVELSuperIOService.hw1_GetFanSpeed((byte)Class_PELRAVELSuperIOService.MSG_Address.FAN5_RPM);
            return m_SYSFan4 == 65535 ? 0 : m_SYSFan4;
        }

        /// <summary>
        /// Always 0, and m_SYSFan5 is reset to 0 as well.
        /// </summary>
        public override int getSYSFan5(bool bHWAction = false)
        {
            return m_SYSFan5 = 0;
        }
#endregion
        #region Voltage
        /// <summary>
        /// Returns the item's value divided by VOLT_UNIT and reports its list position through
        /// pos1, which starts at 0, so without a hardware read pos1 is 0 rather than the cached
        /// position. With bHWAction and a label the device code is read and looked up in the
        /// matching *ToSMBVal list; an unknown code sets pos1 to -1 and keeps the cached value.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            pos1 = 0;
            float cVol = 0;
            byte value = 0;
            
            switch (Vol)
            {
                case (int)Type.GPU_FREQ:
                    if (bHWAction && SystemInfor((int)Type.GPU_FREQ) != "")
                    {
                        try
                        {
                            string ratio = "";
                            // IGFX_MULT is the low seven bits of a CMOS byte; 0x7F or 0 falls
                            // through to the BIOS text or the CPU service.
                            int igfx_multiplier = getCMOSFunc((int)Type.IGFX_MULT, ref ratio, false);
                            ratio = GPUEngine;
                            if (igfx_multiplier != 0x7F && igfx_multiplier > 0)
                            {
                                uint[] res = new uint[4];
                                Class_MSICPUService.CPUID(ref res, 0x01);

                                int category = 0;
                                uint cpu = 0;
                                if (res != null)
                                    cpu = res[0] & 0xff0ff0;
                                if (cpu == 0x610F00) category = 1;
                                else if (cpu == 0x610F30) category = 2;
                                else if (cpu == 0x630F00 || cpu == 0x630F80) category = 3;
                                else if (cpu == 0x700F00) category = 4;
                                // Categories 3 and 4 read the GPU id from a different SMU address
                                // than the others, including unknown CPUs.
                                uint gfx_addr = 0xFF000000;
                                if (category == 3 || category == 4) gfx_addr = 0xC0500000;
                                
                                // Bits 1 to 6 of the SMU value are the GPU id, and the clock is
                                // (id + 16) times the base clock, so id 24 at 100 gives 4000.
                                uint gfx_id = Class_MSICPUService.READ_SMU(gfx_addr) >> 1 & 0x3F;
                                float gfx_freq = (gfx_id + 16) * (float)getCPUClock(true);
                                uint gfx_div = 0;
                                if (category == 1 || category == 2) gfx_div = (Class_MSICPUService.READ_SMU(0xE0107060) & 0x3F800000) >> 23;
                                else if (category == 3) gfx_div = Class_MSICPUService.READ_SMU(0xC010706C) & 0x7f;
                                else if (category == 4)
                                {
                                    uint gfx_div_l = Class_MSICPUService.READ_SMU(0xC0107064) >> 24 & 0xff;
                                    gfx_div_l |= Class_MSICPUService.READ_SMU(0xC0107068) << 8 & 0xFFFFFF00;
                                    gfx_div = (gfx_div_l & 0x3F80) >> 7;
                                }
                                // Divides by 25 times the multiplier while keeping two extra
                                // decimals, then rounds on them. With 4000 and multiplier 12, 4000
                                // * 10000 / 300 = 133333, the remainder 33 is under 50, so the
                                // result is 1333; with multiplier 16 it is exactly 1000.
                                int gfx_freq_r = (int)gfx_freq * 10000 / (igfx_multiplier * 25);
                                if ((gfx_freq_r % 100) >= 50) gfx_freq_r += 100;  //round
                                gfx_freq_r = gfx_freq_r / 100;
                                m_GPUFrequency = gfx_freq_r * VOLT_UNIT;
                            }
                            else if (ratio != "Auto" && !string.IsNullOrEmpty(ratio))
                            {
                                // The BIOS text from the constructor is used when it is neither
                                // empty nor Auto, with any MHz suffix removed; otherwise the CPU
                                // service's IGD frequency is used.
                                ratio = ratio.Replace("MHz", "");
                                m_GPUFrequency = float.Parse(ratio) * 100000;
                            }
                            else
                                m_GPUFrequency = (Class_MSICPUService.getIGDFrequency()) * 100000;
                        }
                        catch (Exception)
                        {
                            // A failure in any of the three paths caches 0.
                            m_GPUFrequency = 0;
                        }
                    }
                    cVol = m_GPUFrequency;
                    break;
                case (int)Type.VCORE_OFFSET:
                    if (bHWAction && SystemInfor((int)Type.VCORE_OFFSET) != "")
                    {
                        value = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL1_PORT));
                        // A zero code is read as 0x80, the first code in vt.Vol1ToSMBVal.
                        if (value == 0) value = 0x80;
                        pos1 = vt.Vol1ToSMBVal.IndexOf((int)value);
                        // Only a position inside vt.Vol1 updates the cache; pos1 still carries -1
                        // back when the code is unknown.
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count())
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    cVol = m_Vol1;
                    break;
                case (int)Type.CPU_VDD:
                    if (bHWAction && SystemInfor((int)Type.CPU_VDD) != "")
                    {
                        value = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        if (value == 0) value = 0x80;
                        pos1 = vt.Vol2ToSMBVal.IndexOf((int)value);
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    cVol = m_Vol2;
                    break;
                case (int)Type.IGP_VID:
                    if (bHWAction && SystemInfor((int)Type.IGP_VID) != "")
                    {
                        value = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        // vt.Vol3ToSMBVal has no 0x80 entry, so 0x80 is read as 0, the default
                        // code.
                        if (value == 0x80) value = 0;
                        pos1 = vt.Vol3ToSMBVal.IndexOf((int)value);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    cVol = m_Vol3;
                    break;
                case (int)Type.DRAM_VOLT:
                    if (bHWAction && SystemInfor((int)Type.DRAM_VOLT) != "")
                    {
                        // DRAM voltage is set by two GPIO outputs instead of a device code: the
                        // position is GPIO1 + 2 * GPIO2, so GPIO1 off and GPIO2 on selects
                        // vt.Vol4[2].
                        bool bGPIO1 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(0, 1));
                        bool bGPIO2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(0, 2));
                        if (!bGPIO1 && !bGPIO2)
                        {
                            m_Vol4 = vt.Vol4[0];
                            pos1 = 0;
                        }
                        if (bGPIO1 && !bGPIO2)
                        {
                            m_Vol4 = vt.Vol4[1];
                            pos1 = 1;
                        }
                        if (!bGPIO1 && bGPIO2)
                        {
                            m_Vol4 = vt.Vol4[2];
                            pos1 = 2;
                        }
                        if (bGPIO1 && bGPIO2)
                        {
                            m_Vol4 = vt.Vol4[3];
                            pos1 = 3;
                        }
                    }
                    cVol = m_Vol4;
                    break;
                case (int)Type.VDDNB_VID:
                    if (bHWAction && SystemInfor((int)Type.VDDNB_VID) != "")
                    {
                        value = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (value == 0x80) value = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf((int)value);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    cVol = m_Vol5;
                    break;
                case (int)Type.VDDP_VOLT:
                    if (bHWAction && SystemInfor((int)Type.VDDP_VOLT) != "")
                    {
                        // The SuperIO service returns the position directly; it is used only when
                        // it falls inside vt.Vol6.
                        pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    cVol = m_Vol6;
                    break;
                case (int)Type.DDR_CHA1:
                    if (bHWAction && SystemInfor((int)Type.DDR_CHA1) != "")
                    {
                        value = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        // vt.DDRRefToSMBVal has no 0x40 entry, so 0x40 is read as 0, the default
                        // code.
                        if (value == 0x40) value = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)value);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    cVol = m_RefVol1;
                    break;
                case (int)Type.DDR_CHA2:
                    if (bHWAction && SystemInfor((int)Type.DDR_CHA2) != "")
                    {
                        value = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (value == 0x40) value = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)value);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol2 = vt.DDRRef[pos1];
                    }
                    cVol = m_RefVol2;
                    break;
                case (int)Type.DDR_CHB1:
                    if (bHWAction && SystemInfor((int)Type.DDR_CHB1) != "")
                    {
                        value = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (value == 0x40) value = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)value);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol3 = vt.DDRRef[pos1];
                    }
                    cVol = m_RefVol3;
                    break;
                case (int)Type.DDR_CHB2:
                    if (bHWAction && SystemInfor((int)Type.DDR_CHB2) != "")
                    {
                        value = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (value == 0x40) value = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)value);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol4 = vt.DDRRef[pos1];
                    }
                    cVol = m_RefVol4;
                    break;
                // VTT5 has no hardware read here and returns the cached m_RefVol5.
                case (int)Type.VTT5:
                    cVol = m_RefVol5;
                    break;
                case (int)Type.VTT:
                    if (bHWAction && SystemInfor((int)Type.VTT) != "")
                    {
                        value = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (value == 0x40) value = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)value);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol6 = vt.DDRRef[pos1];
                    }
                    cVol = m_RefVol6;
                    break;
                case (int)Type.HW_MONITOR:
                    if (bHWAction && SystemInfor((int)Type.HW_MONITOR) != "")
                    {
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetVolt(0x25);
                    }
                    // Multiplying by 100 before the VOLT_UNIT division nets a division by 1000, so
                    // a reading of 1650 returns 1.65.
                    cVol = m_HWVol1 * 100;
                    break;
                case (int)Type.HW_MONITOR_CPU:
                    if (bHWAction && SystemInfor((int)Type.HW_MONITOR_CPU) != "")
                    {
                        m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetVolt((byte)Class_PELRAVELSuperIOService.MSG_Address.VCHNTA);
                    }
                    cVol = m_HWVol2 * 100;
                    break;
                case (int)Type.HW_MONITOR_DRAM:
                    if (bHWAction && SystemInfor((int)Type.HW_MONITOR_DRAM) != "")
                    {
                        m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetVolt(0x26);
                    }
                    cVol = m_HWVol3 * 100;
                    break;
                case (int)Type.PSU_VOLT:
                    if (bHWAction && SystemInfor((int)Type.PSU_VOLT) != "")
                    {
                        // The input reading is divided by 1000 and scaled by 995, so 12000 stores
                        // 11940 and, after the multiplication by 100 and the VOLT_UNIT division,
                        // returns 11.94.
                        m_HWVol4 = (Class_PELRAVELSuperIOService.hw1_GetVINVoltage((byte)Class_PELRAVELSuperIOService.MSG2_Address.VIN1) / (float)1000) * 995;
                    }
                    cVol = m_HWVol4 * 100;
                    break;
            }
            // Every case leaves through this division, so list values come back as the numbers
            // getVolCount displays.
            return cVol / (float)VOLT_UNIT;
        }
        /// <summary>
        /// Returns the default list position for an item, or -1 when the default is missing from
        /// its list or the item has no case. For code-mapped items it is the position of a fixed
        /// code; for DRAM and VDDP it is the position of 150000.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double uiDataOutput = -1;
            
            switch (Vol)
            {
                case (int)Type.CPU_RATIO:
                    string ratio = "";
                    // VCORE_CTL from CMOS yields 16 to 79; above 60 the current multiplier's
                    // position is used instead of the CMOS ratio's.
                    byte cmosRatio = getCMOSFunc((int)Type.VCORE_CTL, ref ratio, false);
                    if (cmosRatio > 60)
                        uiDataOutput = vt.Multiplier.IndexOf(getCPUMutilper(false));
                    else
                        uiDataOutput = vt.Multiplier.IndexOf((float)cmosRatio);
                    break;
                case (int)Type.VCORE_OFFSET:
                    // Code 0x80 is the first code, so the default is position 0.
                    uiDataOutput = vt.Vol1ToSMBVal.IndexOf(0x80);
                    break;
                case (int)Type.CPU_VDD:
                    uiDataOutput = vt.Vol2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)Type.IGP_VID:
                    // Code 0 follows the 31 codes 159 down to 129, so the default is position 31,
                    // value 110000.
                    uiDataOutput = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case (int)Type.DRAM_VOLT:
                    uiDataOutput = vt.Vol4.IndexOf(150000);
                    break;
                case (int)Type.VDDNB_VID:
                    uiDataOutput = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case (int)Type.VDDP_VOLT:
                    // In vt.Vol6, 150000 sits at position 200, where ((200 - 200) * 400 + 90000) *
                    // 5 / 3 is exactly 150000.
                    uiDataOutput = vt.Vol6.IndexOf(150000);
                    break;
                case (int)Type.DDR_CHA1:
                case (int)Type.DDR_CHA2:
                case (int)Type.DDR_CHB1:
                case (int)Type.DDR_CHB2:
                case (int)Type.VTT:
                    // In vt.DDRRefToSMBVal code 0 is the 64th entry, position 63, which holds
                    // 75000.
                    uiDataOutput = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)Type.VTT5:
                    uiDataOutput = vt.DDRRef5ToSMBVal.IndexOf(0);
                    break;
            }

            return uiDataOutput;
        }

        /// <summary>
        /// Says whether the entry at pos is above its upper threshold; pos must be a valid index
        /// into the item's list. CPU_FSB, VTT and items without a case never warn.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool iWarning = false;
            switch (Vtype)
            {
                case (int)Type.CPU_FSB:
                    break;
                case (int)Type.VCORE_OFFSET:
                    // && binds tighter than ||, so an entry warns when above Vol1_Upper, or when
                    // below Vol1_Lower while still above VOLTAGE; -1 therefore never warns.
                    if (vt.Vol1[pos] > (long)VOLTAGE_THRESHOLD.Vol1_Upper || vt.Vol1[pos] < (long)VOLTAGE_THRESHOLD.Vol1_Lower && vt.Vol1[pos] > (long)VOLTAGE)
                        iWarning = true;
                    break;
                case (int)Type.CPU_VDD:
                    if (vt.Vol2[pos] > (long)VOLTAGE_THRESHOLD.Vol2_Upper)
                        iWarning = true;
                    break;
                case (int)Type.IGP_VID:
                    if (vt.Vol3[pos] > (long)VOLTAGE_THRESHOLD.Vol3_Upper)
                        iWarning = true;
                    break;
                case (int)Type.DRAM_VOLT:
                    if (vt.Vol4[pos] > (long)VOLTAGE_THRESHOLD.Vol4_Upper)
                        iWarning = true;
                    break;
                case (int)Type.VDDNB_VID:
                    if (vt.Vol5[pos] > (long)VOLTAGE_THRESHOLD.Vol5_Upper)
                        iWarning = true;
                    break;
                case (int)Type.VDDP_VOLT:
                    if (vt.Vol6[pos] > (long)VOLTAGE_THRESHOLD.Vol6_Upper)
                        iWarning = true;
                    break;
                case (int)Type.DDR_CHA1:
                case (int)Type.DDR_CHA2:
                case (int)Type.DDR_CHB1:
                case (int)Type.DDR_CHB2:
                    if (vt.DDRRef[pos] > (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                        iWarning = true;
                    break;
                case (int)Type.VTT5:
                    if (vt.DDRRef5[pos] > (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                        iWarning = true;
                    break;
                case (int)Type.VTT:
                    iWarning = false;
                    break;
            }
            return iWarning;
        }

        /// <summary>
        /// Sets minIndex and maxIndex to the list positions nearest the lower and upper thresholds.
        /// Nearest means smallest GetVoltageDiscount, and OrderBy keeps list order on ties, so the
        /// earlier entry wins. First throws on an empty list, so the item's table must exist; items
        /// without a case leave both refs as passed.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            bool iWarning = true;
            switch (Vtype)
            {
                case (int)Type.CPU_FSB:
                    // FSB needs exact matches for 100 and 110, falling back to the first and last
                    // positions.
                    minIndex = (vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1) ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = (vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1) ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (int)Type.VCORE_OFFSET:
                    iWarning = true;
                    // With vt.Vol1 running from 121250 to 140130, the entry nearest 203650 is the
                    // last, position 59, and the one nearest 103900 is position 0.
                    var dVC = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                    if (vt.Vol1.IndexOf(dVC) > -1)
                        maxIndex = vt.Vol1.IndexOf(dVC);
                    else
                        maxIndex = 0;

                    iWarning = true;
                    dVC = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Lower, p)).First();
                    if (vt.Vol1.IndexOf(dVC) > -1)
                        minIndex = vt.Vol1.IndexOf(dVC);
                    else
                        minIndex = 0;
                    break;
                case (int)Type.CPU_VDD:
                    iWarning = true;
                    var iCV = vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    if (vt.Vol2.IndexOf(iCV) > -1)
                        maxIndex = vt.Vol2.IndexOf(iCV);
                    else
                        maxIndex = 0;

                    iWarning = true;
                    iCV = vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Lower, p)).First();
                    if (vt.Vol2.IndexOf(iCV) > -1)
                        minIndex = vt.Vol2.IndexOf(iCV);
                    else
                        minIndex = 0;
                    break;
                case (int)Type.IGP_VID:
                    iWarning = true;
                    var iIV = vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(iIV) > -1)
                        maxIndex = vt.Vol3.IndexOf(iIV);
                    else
                        maxIndex = 0;

                    iWarning = true;
                    iIV = vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Lower, p)).First();
                    if (vt.Vol3.IndexOf(iIV) > -1)
                        minIndex = vt.Vol3.IndexOf(iIV);
                    else
                        minIndex = 0;
                    break;
                // DRAM has no warning range, so both refs become 0.
                case (int)Type.DRAM_VOLT:
                    iWarning = false;
                    maxIndex = 0;
                    iWarning = false;
                    minIndex = 0;
                    break;
                case (int)Type.VDDNB_VID:
                    iWarning = true;
                    var iVddnbV = vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(iVddnbV) > -1)
                        maxIndex = vt.Vol5.IndexOf(iVddnbV);
                    else
                        maxIndex = 0;

                    iWarning = true;
                    iVddnbV = vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Lower, p)).First();
                    if (vt.Vol5.IndexOf(iVddnbV) > -1)
                        minIndex = vt.Vol5.IndexOf(iVddnbV);
                    else
                        minIndex = 0;
                    break;
                case (int)Type.VDDP_VOLT:
                    iWarning = true;
                    var iVddpV = vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(iVddpV) > -1)
                        maxIndex = vt.Vol6.IndexOf(iVddpV);
                    else
                        maxIndex = 0;

                    iWarning = true;
                    iVddpV = vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Lower, p)).First();
                    if (vt.Vol6.IndexOf(iVddpV) > -1)
                        minIndex = vt.Vol6.IndexOf(iVddpV);
                    else
                        minIndex = 0;
                    break;
                case (int)Type.DDR_CHA1:
                case (int)Type.DDR_CHA2:
                case (int)Type.DDR_CHB1:
                case (int)Type.DDR_CHB2:
                    iWarning = true;
                    var iRF = vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(iRF) > -1)
                        maxIndex = vt.DDRRef.IndexOf(iRF);
                    else
                        maxIndex = 0;

                    iWarning = true;
                    iRF = vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Lower, p)).First();
                    if (vt.DDRRef.IndexOf(iRF) > -1)
                        minIndex = vt.DDRRef.IndexOf(iRF);
                    else
                        minIndex = 0;
                    break;
                case (int)Type.VTT5:
                    iWarning = true;
                    var iVtt5 = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(iVtt5) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(iVtt5);
                    else
                        maxIndex = 0;

                    iWarning = true;
                    iVtt5 = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();

                    if (vt.DDRRef5.IndexOf(iVtt5) > -1)
                        minIndex = vt.DDRRef5.IndexOf(iVtt5);
                    else
                        minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Returns |a - b| as an int by squaring and taking the square root; a and b are cut to int
        /// first. For example 203650 and 140130 give 63520.
        /// </summary>
        private int GetVoltageDiscount(Int64 a, Int64 b)
        {
            int iDiscount = (int)a - (int)b;
            Double iOrig = Math.Pow(iDiscount, 2);
            Double iDouble = Math.Sqrt(iOrig);
            return (int)iDouble;
        }

        /// <summary>
        /// Each sensor getter reads one SuperIO channel only when bHWAction is set, divides by 1000
        /// and caches the result.
        /// </summary>
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt((byte)Class_PELRAVELSuperIOService.MSG_Address.VCHNTA) / 1000f;
            return m_GPUSensorVolt;
        }
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt((byte)Class_PELRAVELSuperIOService.MSG_Address.VCORE) / 1000f;
            return m_CPUSensorVolt;
        }

        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt((byte)Class_PELRAVELSuperIOService.MSG_Address.DRAM0) / 1000f * 2;
            return m_33SensorVolt;
        }
        public override float get5SensorVolt(bool bHWAction = false)
        {
            // Scaled by 247/47 after the division, so a reading of 950 gives about 4.99.
            if (bHWAction)
                m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt((byte)Class_PELRAVELSuperIOService.MSG_Address.VCHNTA) / 1000f * 247 / 47;
            return m_5SensorVolt;
        }

        public override float get12SensorVolt(bool bHWAction = false)
        {
            // Scaled by 220/20, that is 11, so a reading of 1090 gives 11.99.
            if (bHWAction)
                m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt((byte)Class_PELRAVELSuperIOService.MSG_Address.DRAM1) / 1000f * 220 / 20; 
            return m_12SensorVolt;
        }

        #endregion

        #region Build table
        /// <summary>
        /// Builds the VCORE_OFFSET list: codes 0x80 to 0xBB, 60 entries, rising from a start set by
        /// the gear. 18880 / 59 divides exactly, so the entry for code 0x80 + k is start + 320 * k.
        /// </summary>
        private void buildVolTable1()
        {
            int iVcoreGear = Class_PELRAVELCommService.readCMOS(0x72, 0xBC);
            // A CMOS byte of 0xFF switches to taking the gear from bits 9 to 15 of an MSR, whose
            // address moves up by one when CPUID 0x80000007 reports bit 9 of EDX.
            if (iVcoreGear == 0xFF)
            {
                uint msrAddress = 0xC0010064;
                uint[] res = new uint[4];
                Class_MSICPUService.CPUID(ref res, 0x80000007);
                if (((res[3] & 0x200) >> 9) != 0)
                    msrAddress++;
                uint rawValue = 0;
                uint oiReq = 0;
                rawValue = Class_PELRAVELCommService.readMSR(msrAddress, ref oiReq);
                int readvalue = (int)rawValue;
                iVcoreGear = (readvalue & 0xFE00) >> 9;
            }

            // Gear 32 gives 155000 - 40000 + 6250 = 121250, so the list runs from 121250 to
            // 140130.
            long lStartVcore = 155000 - 1250 * iVcoreGear + 6250;
            long lStartSMB = 0x80;
            long lEndSMB = 0xBB;
            long lLowVcore = lStartVcore;
            long lHighVcore = lStartVcore + 18880;
            for (int i = (int)lStartSMB; i <= lEndSMB; i++)
            {
                vt.Vol1ToSMBVal.Add((byte)i);
                vt.Vol1.Add(lLowVcore + Math.Abs((i - lStartSMB) * (lHighVcore - lLowVcore) / (lEndSMB - lStartSMB)));
            }
        }

        /// <summary>
        /// Builds the CPU_VDD list: codes 0x80 to 0xA0, 33 entries 590 apart, starting from the VID
        /// in the top bits of an MSR.
        /// </summary>
        private void buildVolTable2()
        {
            uint msrAddress = 0xC0010071;
            uint rawValue = 0;
            uint oiReq = 0;
            rawValue = Class_PELRAVELCommService.readMSR(msrAddress, ref oiReq);
            int readvalue = (int)rawValue;
            // The raw value is shifted as an int, keeping bits 25 to 31, so a set top bit gives a
            // negative VID.
            int iVid = readvalue >> 25;
            // VID 40 gives 155000 - 50000 - 6000 = 99000, and the list ends at 117880.
            long lStartVolt = 155000 - 1250 * iVid - 6000;
            long lStartSMB = 0x80;
            long lEndSMB = 0xA0;
            long lLowVolt = lStartVolt;
            long lHighVolt = lStartVolt + 18880;
            for (int i = (int)lStartSMB; i <= lEndSMB; i++)
            {
                vt.Vol2ToSMBVal.Add((byte)i);
                vt.Vol2.Add(lLowVolt + Math.Abs((i - lStartSMB) * (lHighVolt - lLowVolt) / (lEndSMB - lStartSMB)));
            }
        }

        /// <summary>
        /// Builds IGP_VID: codes 159 down to 129 map to 81500 up to 109000, then codes 0 to 127 map
        /// to 110000 up to 226400, so values rise with position while the codes do not. Code 128 is
        /// not in the list.
        /// </summary>
        private void buildVolTable3()
        {
            for (int i = 159; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add((byte)i);
                // Integer division truncates each step: code 158 gives 27500 / 30 = 916, so 82416.
                vt.Vol3.Add(81500 + Math.Abs((i - 159L) * 27500L / -30L));
            }
            for (int i = 0; i <= 127; i++)
            {
                vt.Vol3ToSMBVal.Add((byte)i);
                vt.Vol3.Add(110000 + Math.Abs(i * 116400L / 127L));
            }
        }

        /// <summary>
        /// Four fixed DRAM levels, addressed by GPIO position 0 to 3 in getVol and setVol.
        /// </summary>
        private void buildVolTable4()
        {
            vt.Vol4.Add(135000);
            vt.Vol4.Add(150000);
            vt.Vol4.Add(165000);
            vt.Vol4.Add(180000);
        }
       
        /// <summary>
        /// Same layout as buildVolTable3 with other numbers: codes 159 down to 129 give 78600 up to
        /// 118600, codes 0 to 127 give 120000 up to 289300.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 159; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(78600 + Math.Abs((i - 159L) * 40000L / -30L));
            }
            for (int i = 0; i <= 127; i++)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(120000 + Math.Abs(i * 169300L / 127L));
            }
        }

        /// <summary>
        /// 508 positions with no device codes; position 0 is 16666, 200 is 150000 and 507 is
        /// 354666, about 667 apart.
        /// </summary>
        private void buildVolTable6()
        {
            long lVolt;
            for (int i = 0; i < 508; i++)
            {
                lVolt = ((i - 200) * 400L + 90000L) * 5L / 3L;
                vt.Vol6.Add(lVolt);
            }
        }
      
        /// <summary>
        /// Fills one group of lists per matched Type; voltage tables are built only when their item
        /// has a label. Called in parallel from the constructor, so a case must touch only its own
        /// lists.
        /// </summary>
        private void buildTable(int Vol)
        {
            string csValue;
            switch (Vol)
            {
                case (int)Type.GPU_RATIO:
                    CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)Type.PLLOVR:
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case (int)Type.CPU_RATIO:
                    // The ratio list gets a flag that is true only when the chipset label equals
                    // the name tested here.
                    this.CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor((int)Type.PCHNAME).ToUpper() == "Z68");
                    break;
                case (int)Type.CPU_FSB:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)Type.VCORE_OFFSET:
                    if (SystemInfor((int)Type.VCORE_OFFSET) != "")
                        buildVolTable1();
                    break;
                case (int)Type.CPU_VDD:
                    if (SystemInfor((int)Type.CPU_VDD) != "")
                        buildVolTable2();
                    break;
                case (int)Type.IGP_VID:
                    if (SystemInfor((int)Type.IGP_VID) != "")
                        buildVolTable3();
                    break;
                case (int)Type.DRAM_VOLT:
                    if (SystemInfor((int)Type.DRAM_VOLT) != "")
                        buildVolTable4();
                    break;
                case (int)Type.VDDNB_VID:
                    if (SystemInfor((int)Type.VDDNB_VID) != "")
                        buildVolTable5();
                    break;
                case (int)Type.VDDP_VOLT:
                    if (SystemInfor((int)Type.VDDP_VOLT) != "")
                        buildVolTable6();
                    break;
                case (int)Type.DDR_CHA1:
                    if (SystemInfor((int)Type.DDR_CHA1) != "")
                        buildRefVolTable();
                    break;
                case (int)Type.VTT5:
                    if (SystemInfor((int)Type.VTT5) != "")
                        buildRefVolTable5();
                    break;
                case (int)Type.FAN_THRESHOLD:
                    // Fifty entries from 100 rpm to 5000 rpm.
                    for (int i = 1; i <= 50; i++)
                    {
                        csValue = String.Format("{0} rpm", i * 100);
                        csFanThreshold.Add(csValue);
                    }
                    break;
                case (int)Type.CPU_PHASE:
                    csValue = String.Format("Auto");
                    this.csPhase1.Add(csValue);
                    csValue = String.Format("Disable");
                    this.csPhase1.Add(csValue);
                    break;
                case (int)Type.GPU_PHASE:
                    csValue = String.Format("Auto");
                    this.csPhase2To6.Add(csValue);
                    csValue = String.Format("Disable");
                    this.csPhase2To6.Add(csValue);
                    break;
                // Order matches FanControlPosToValue: position 0 is 100 and position 3 is 25.
                case (int)Type.CPU_FAN_CTL:
                    this.csFanCtl.Add("100");
                    this.csFanCtl.Add("75");
                    this.csFanCtl.Add("50");
                    this.csFanCtl.Add("25");
                    break;
            }
        }
        /// <summary>
        /// Builds the shared DDR reference list: codes 63 down to 0 map to 43500 up to 75000 in
        /// steps of 500, then codes 65 to 79 map to 77500 up to 112500 in steps of 2500. Code 64 is
        /// absent, which is why getVol reads 0x40 as 0.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 63; i >= 0; i--)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(43500 + Math.Abs((i - 63L) * 31500L / -63L));
            }
            for (int i = 65; i <= 79; i++)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(77500 + Math.Abs((i - 65L) * 35000L / 14L));
            }
        }

        /// <summary>
        /// uP1618 fills vt.DDRRef5, given 152000 and VOLT_UNIT.
        /// </summary>
        private void buildRefVolTable5()
        {
            uP1618.BuildGPUVoltageTable(ref vt.DDRRef5, 152000, VOLT_UNIT);
        }

        #endregion
        #region Misc
        public override int getIndexFromMBTable(int Type, byte result)
        {
            return 0;
        }

        /// <summary>
        /// Reads the current duty for a fan through its register and fills CPUFanSpeed by ref; fans
        /// 3 and 4 go through the second monitor's PWM1 and PWM2, and other ids return 0.
        /// </summary>
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            int iFan = 0;
            switch (Fan)
            {
                case (int)Type.CPU_FAN_CTL:
                    iFan = Class_PELRAVELSuperIOService.hw_getFanControl((byte)Class_PELRAVELSuperIOService.MSG_Address.FAN1_DC_DUTY, ref CPUFanSpeed);
                    break;
                case (int)Type.SYS_FAN1_CTL:
                    iFan = Class_PELRAVELSuperIOService.hw_getFanControl((byte)Class_PELRAVELSuperIOService.MSG_Address.FAN2_DC_DUTY, ref CPUFanSpeed);
                    break;
                case (int)Type.SYS_FAN2_CTL:
                    iFan = Class_PELRAVELSuperIOService.hw_getFanControl((byte)Class_PELRAVELSuperIOService.MSG_Address.FAN3_DC_DUTY, ref CPUFanSpeed);
                    break;
                case (int)Type.SYS_FAN3_CTL:
                    iFan = Class_PELRAVELSuperIOService.hw1_getFanControl((byte)Class_PELRAVELSuperIOService.MSG2_Address.PWM1, ref CPUFanSpeed);
                    break;
                case (int)Type.SYS_FAN4_CTL:
                    iFan = Class_PELRAVELSuperIOService.hw1_getFanControl((byte)Class_PELRAVELSuperIOService.MSG2_Address.PWM2, ref CPUFanSpeed);
                    break;
            }
            return iFan;
        }

        public override void getAutoFan(int FanControl, ref int MinSpeed, ref int MaxSpeed)
        {
            switch (FanControl)
            {
                case (int)Type.CPU_FAN_CTL:
                    Class_PELRAVELSuperIOService.hw_getAutoFan((byte)Class_PELRAVELSuperIOService.MSG_Address.FAN1_DC_DUTY, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)Type.SYS_FAN1_CTL:
                    Class_PELRAVELSuperIOService.hw_getAutoFan((byte)Class_PELRAVELSuperIOService.MSG_Address.FAN2_DC_DUTY, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)Type.SYS_FAN2_CTL:
                    Class_PELRAVELSuperIOService.hw_getAutoFan((byte)Class_PELRAVELSuperIOService.MSG_Address.FAN3_DC_DUTY, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)Type.SYS_FAN3_CTL:
                    Class_PELRAVELSuperIOService.hw_getAutoFan((byte)Class_PELRAVELSuperIOService.MSG2_Address.PWM1, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)Type.SYS_FAN4_CTL:
                    Class_PELRAVELSuperIOService.hw_getAutoFan((byte)Class_PELRAVELSuperIOService.MSG2_Address.PWM2, ref MinSpeed, ref MaxSpeed, false);
                    break;
                // SYS_FAN5 reads PWM1 like fan 3 but with the last flag set to true.
                case (int)Type.SYS_FAN5_CTL:
                    Class_PELRAVELSuperIOService.hw_getAutoFan((byte)Class_PELRAVELSuperIOService.MSG2_Address.PWM1, ref MinSpeed, ref MaxSpeed, true);
                    break;
            }
        }

        /// <summary>
        /// Defaults come from the snapshots taken in the constructor; fans without a case return 0.
        /// </summary>
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int iDefault = 0;
            switch (Fan)
            {
                case (int)Type.CPU_FAN_CTL:
                    iDefault = DefaultValue[(int)M345_DefaultValue.CPU_FAN_CTL];
                    break;
                case (int)Type.SYS_FAN1_CTL:
                    iDefault = DefaultValue[(int)M345_DefaultValue.SYS_FAN1_CTL];
                    break;
                case (int)Type.SYS_FAN2_CTL:
                    iDefault = DefaultValue[(int)M345_DefaultValue.SYS_FAN2_CTL];
                    break;
                case (int)Type.SYS_FAN3_CTL:
                    iDefault = hw1DefaultValue[0];
                    break;
                case (int)Type.SYS_FAN4_CTL:
                    iDefault = hw1DefaultValue[1];
                    break;
            }
            return iDefault;
        }

        /// <summary>
        /// The CPU temperature and the first system temperature, passed twice, are handed to the
        /// service as its three sources.
        /// </summary>
        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setAutoFan((byte)Class_PELRAVELSuperIOService.MSG_Address.CPU_TEMP, (byte)Class_PELRAVELSuperIOService.MSG_Address.SYS_TEMP1, (byte)Class_PELRAVELSuperIOService.MSG_Address.SYS_TEMP1);
        }

        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetAutoFanEnd();
        }

        /// <summary>
        /// The first three fans share one duty-mode register, two bits each: CPU in bits 0-1, fan 1
        /// in 2-3 and fan 2 in 4-5. The register is read once, only the chosen field is set to 3,
        /// and the byte is written back before the duty pos, so the other fans keep their modes.
        /// Fans 3 and 4 are not changed.
        /// </summary>
        public override void setFanControl(int Fan, int pos)
        {
            byte toDutyMode = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((byte)Class_PELRAVELSuperIOService.MSG_Address.FAN1_DUTY_MODE);
            switch (Fan)
            {
                case (int)Type.CPU_FAN_CTL:
                    toDutyMode &= 0xFC;
                    toDutyMode |= 0x03;
                    Class_PELRAVELSuperIOService.hw_setFanMode((byte)Class_PELRAVELSuperIOService.MSG_Address.FAN1_DUTY_MODE, toDutyMode);
                    Class_PELRAVELSuperIOService.hw_setFanControl((byte)Class_PELRAVELSuperIOService.MSG_Address.FAN1_DC_DUTY, pos);
                    break;
                case (int)Type.SYS_FAN1_CTL:
                    toDutyMode &= 0xF3;
                    toDutyMode |= 0x0C;
                    Class_PELRAVELSuperIOService.hw_setFanMode((byte)Class_PELRAVELSuperIOService.MSG_Address.FAN1_DUTY_MODE, toDutyMode);
                    Class_PELRAVELSuperIOService.hw_setFanControl((byte)Class_PELRAVELSuperIOService.MSG_Address.FAN2_DC_DUTY, pos);
                    break;
                case (int)Type.SYS_FAN2_CTL:
                    toDutyMode &= 0xCF;
                    toDutyMode |= 0x30;
                    Class_PELRAVELSuperIOService.hw_setFanMode((byte)Class_PELRAVELSuperIOService.MSG_Address.FAN1_DUTY_MODE, toDutyMode);
                    Class_PELRAVELSuperIOService.hw_setFanControl((byte)Class_PELRAVELSuperIOService.MSG_Address.FAN3_DC_DUTY, pos);
                    break;
                case (int)Type.SYS_FAN3_CTL:
                    break;
                case (int)Type.SYS_FAN4_CTL:
                    break;
            }
        }

        public override string FanControlPosToValue(int pos)
        {
            string csDisplay = "";
            // pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as csFanCtl.
            int Val = 100 - (pos * 25);
            csDisplay = String.Format("{0}", Val);
            csDisplay += " %";
            return csDisplay;
        }

        /// <summary>
        /// Converts duty bytes 0 to 255 into rounded percents, (v / 255 * 1000 + 5) / 10 truncated,
        /// so 128 gives 50 and 255 gives 100. Temperatures are the raw register bytes.
        /// </summary>
        public override void getFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            int minSpeed = 0;
            int maxSpeed = 0;
            int lowTemp = 0;
            int hiTemp = 0;
            int currTemp = 0;
            byte value;
            switch (FanControl)
            {
                case (int)Type.CPU_FAN_CTL:
                    value = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((byte)Class_PELRAVELSuperIOService.MSG_Address.FAN1_MINUS_DUTY_0);
                    MinSpeed = (int)((value / 255f * 1000f + 5f) / 10f);

                    value = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((byte)Class_PELRAVELSuperIOService.MSG_Address.FAN1_HI_DUTY);
                    MaxSpeed = (int)((value / 255f * 1000f + 5f) / 10f);

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((byte)Class_PELRAVELSuperIOService.MSG_Address.FAN1_TEMP_START);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((byte)Class_PELRAVELSuperIOService.MSG_Address.FAN1_TEMP_HIGT);
                    break;
                case (int)Type.SYS_FAN1_CTL:
                    value = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((byte)Class_PELRAVELSuperIOService.MSG_Address.FAN2_MINUS_DUTY_0);
                    MinSpeed = (int)((value / 255f * 1000f + 5f) / 10f);

                    value = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((byte)Class_PELRAVELSuperIOService.MSG_Address.FAN2_HI_DUTY);
                    MaxSpeed = (int)((value / 255f * 1000f + 5f) / 10f);

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((byte)Class_PELRAVELSuperIOService.MSG_Address.FAN2_TEMP_START);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((byte)Class_PELRAVELSuperIOService.MSG_Address.FAN2_TEMP_HIGT);
                    break;
                case (int)Type.SYS_FAN2_CTL:
                    value = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((byte)Class_PELRAVELSuperIOService.MSG_Address.FAN3_MINUS_DUTY_0);
                    MinSpeed = (int)((value / 255f * 1000f + 5f) / 10f);

                    value = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((byte)Class_PELRAVELSuperIOService.MSG_Address.FAN3_HI_DUTY);
                    MaxSpeed = (int)((value / 255f * 1000f + 5f) / 10f);

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((byte)Class_PELRAVELSuperIOService.MSG_Address.FAN3_TEMP_START); 
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((byte)Class_PELRAVELSuperIOService.MSG_Address.FAN3_TEMP_HIGT);
                    break;
                // For fans 3 and 4 the hw1 calls fill HighTemp and LowTemp first, then MaxSpeed
                // and MinSpeed; the lower-case locals take the outputs that are not returned.
                case (int)Type.SYS_FAN3_CTL:
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl((byte)Class_PELRAVELSuperIOService.MSG2_Address.PWM1, ref HighTemp, ref minSpeed, ref maxSpeed, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl((byte)Class_PELRAVELSuperIOService.MSG2_Address.PWM1, ref MaxSpeed, ref lowTemp, ref hiTemp, ref currTemp, ref MinSpeed);
                    break;
                case (int)Type.SYS_FAN4_CTL:
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl((byte)Class_PELRAVELSuperIOService.MSG2_Address.PWM2, ref HighTemp, ref minSpeed, ref maxSpeed, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl((byte)Class_PELRAVELSuperIOService.MSG2_Address.PWM2, ref MaxSpeed, ref lowTemp, ref hiTemp, ref currTemp, ref MinSpeed);
                    break;
            }
        }

        /// <summary>
        /// Same conversions as getFanTempControl, applied to the constructor snapshot.
        /// </summary>
        public override void getDefaultFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            int minSpeed = 0;
            int maxSpeed = 0;
            int lowTemp = 0;
            int hiTemp = 0;
            int currTemp = 0;
            byte value;
            switch (FanControl)
            {
                case (int)Type.CPU_FAN_CTL:
                    value = (byte)DefaultValue[(int)M345_DefaultValue.CPU_FAN_START_MINUS];
                    MinSpeed = (int)((value / 255f * 1000f + 5f) / 10f);

                    value = (byte)DefaultValue[(int)M345_DefaultValue.CPU_FAN_START_MAX];
                    MaxSpeed = (int)((value / 255f * 1000f + 5f) / 10f);

                    LowTemp = (byte)DefaultValue[(int)M345_DefaultValue.CPU_FAN_START];
                    HighTemp = (byte)DefaultValue[(int)M345_DefaultValue.CPU_FAN_HI];
                    break;
                case (int)Type.SYS_FAN1_CTL:
                    value = (byte)DefaultValue[(int)M345_DefaultValue.SYS_FAN1_START_MINUS];
                    MinSpeed = (int)((value / 255f * 1000f + 5f) / 10f);

                    value = (byte)DefaultValue[(int)M345_DefaultValue.SYS_FAN1_START_MAX];
                    MaxSpeed = (int)((value / 255f * 1000f + 5f) / 10f);

                    LowTemp = (byte)DefaultValue[(int)M345_DefaultValue.SYS_FAN1_START];
                    HighTemp = (byte)DefaultValue[(int)M345_DefaultValue.SYS_FAN1_HI];
                    break;
                case (int)Type.SYS_FAN2_CTL:
                    value = (byte)DefaultValue[(int)M345_DefaultValue.SYS_FAN2_START_MINUS];
                    MinSpeed = (int)((value / 255f * 1000f + 5f) / 10f);

                    value = (byte)DefaultValue[(int)M345_DefaultValue.SYS_FAN2_START_MAX];
                    MaxSpeed = (int)((value / 255f * 1000f + 5f) / 10f);

                    LowTemp = (byte)DefaultValue[(int)M345_DefaultValue.SYS_FAN2_START]; 
                    HighTemp = (byte)DefaultValue[(int)M345_DefaultValue.SYS_FAN2_HI];
                    break;
                // M345_DefaultValue has no members for fans 3 and 4, so these read the live values
                // just like getFanTempControl.
                case (int)Type.SYS_FAN3_CTL:
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl((byte)Class_PELRAVELSuperIOService.MSG2_Address.PWM1, ref HighTemp, ref minSpeed, ref maxSpeed, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl((byte)Class_PELRAVELSuperIOService.MSG2_Address.PWM1, ref MaxSpeed, ref lowTemp, ref hiTemp, ref currTemp, ref MinSpeed);
                    break;
                case (int)Type.SYS_FAN4_CTL:
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl((byte)Class_PELRAVELSuperIOService.MSG2_Address.PWM2, ref HighTemp, ref minSpeed, ref maxSpeed, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl((byte)Class_PELRAVELSuperIOService.MSG2_Address.PWM2, ref MaxSpeed, ref lowTemp, ref hiTemp, ref currTemp, ref MinSpeed);
                    break;
            }
        }
        /// <summary>
        /// Sets the fan's duty-mode field to 1 and writes its curve, with the CPU temperature as
        /// source for the first three fans. GetFanMode reports true for a field of 1, so after this
        /// call it returns true for that fan.
        /// </summary>
        public override void setFanTempControl(int FanControl, int MinSpeed, int MaxSpeed, int LowTemp, int HighTemp, bool HW2 = false)
        {
            byte toDutyMode = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((byte)Class_PELRAVELSuperIOService.MSG_Address.FAN1_DUTY_MODE);
            switch (FanControl)
            {
                case (int)Type.CPU_FAN_CTL:
                    toDutyMode &= 0xFC;
                    toDutyMode |= 0x01;
                    Class_PELRAVELSuperIOService.hw_setFanMode((byte)Class_PELRAVELSuperIOService.MSG_Address.FAN1_DUTY_MODE, toDutyMode);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((byte)Class_PELRAVELSuperIOService.MSG_Address.FAN1_DC_DUTY, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, (byte)Class_PELRAVELSuperIOService.MSG_Address.CPU_TEMP);
                    break;
                case (int)Type.SYS_FAN1_CTL:
                    toDutyMode &= 0xF3;
                    toDutyMode |= 0x04;
                    Class_PELRAVELSuperIOService.hw_setFanMode((byte)Class_PELRAVELSuperIOService.MSG_Address.FAN1_DUTY_MODE, toDutyMode);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((byte)Class_PELRAVELSuperIOService.MSG_Address.FAN2_DC_DUTY, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, (byte)Class_PELRAVELSuperIOService.MSG_Address.CPU_TEMP);
                    break;
                case (int)Type.SYS_FAN2_CTL:
                    toDutyMode &= 0xCF;
                    toDutyMode |= 0x10;
                    Class_PELRAVELSuperIOService.hw_setFanMode((byte)Class_PELRAVELSuperIOService.MSG_Address.FAN1_DUTY_MODE, toDutyMode);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((byte)Class_PELRAVELSuperIOService.MSG_Address.FAN3_DC_DUTY, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, (byte)Class_PELRAVELSuperIOService.MSG_Address.CPU_TEMP);
                    break;
                // Fans 3 and 4 are programmed through the second monitor with a freshly read
                // system temperature, then marked 1 in the INI file so GetDefaultFanMode reports
                // them.
                case (int)Type.SYS_FAN3_CTL:
                    Class_PELRAVELSuperIOService.hw1_setFanTempControl((byte)Class_PELRAVELSuperIOService.MSG2_Address.PWM1, HighTemp, LowTemp);
                    Class_PELRAVELSuperIOService.hw1_setFanSpeedControl((byte)Class_PELRAVELSuperIOService.MSG2_Address.PWM1, MaxSpeed, MinSpeed);
                    Class_PELRAVELSuperIOService.hw1_setSmartFanSpeed((byte)Class_PELRAVELSuperIOService.MSG2_Address.PWM1, MinSpeed, MaxSpeed, LowTemp, HighTemp, getTemp((int)Type.TEMP2, true));
                    read_INI.IniWriteValue("DefaultFanMode", "FAN3", "1");
                    break;
                case (int)Type.SYS_FAN4_CTL:
                    Class_PELRAVELSuperIOService.hw1_setFanTempControl((byte)Class_PELRAVELSuperIOService.MSG2_Address.PWM2, HighTemp, LowTemp);
                    Class_PELRAVELSuperIOService.hw1_setFanSpeedControl((byte)Class_PELRAVELSuperIOService.MSG2_Address.PWM2, MaxSpeed, MinSpeed);
                    Class_PELRAVELSuperIOService.hw1_setSmartFanSpeed((byte)Class_PELRAVELSuperIOService.MSG2_Address.PWM2, MinSpeed, MaxSpeed, LowTemp, HighTemp, getTemp((int)Type.TEMP2, true));
                    read_INI.IniWriteValue("DefaultFanMode", "FAN4", "1");
                    break;
            }
        }
        /// <summary>
        /// True when the fan's two-bit field equals 1; fans without a case return true. With a
        /// register of 0x1D the CPU field 01 gives true, fan 1's 11 gives false and fan 2's 01
        /// gives true.
        /// </summary>
        public override bool GetFanMode(int Fan)
        {
            int ixFan = 0;

            ixFan = Class_PELRAVELSuperIOService.hw_getFanMode((byte)Class_PELRAVELSuperIOService.MSG_Address.FAN1_DUTY_MODE);
            switch (Fan)
            {
                case (int)Type.CPU_FAN_CTL:
                    if ((ixFan & 0x03) == 0x01)
                        return true;
                    break;
                case (int)Type.SYS_FAN1_CTL:
                    if (((ixFan & 0x0C) >> 2) == 0x01)
                        return true;
                    break;
                case (int)Type.SYS_FAN2_CTL:
                    if (((ixFan & 0x30) >> 4) == 0x01)
                        return true;
                    break;
                default:
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Same field test as GetFanMode on the snapshot, while fans 3 to 5 use the INI flag;
        /// setFanTempControl writes FAN3 and FAN4, and FAN5 is only read.
        /// </summary>
        public override bool GetDefaultFanMode(int Fan)
        {
            string csRead1 = "";
            int ixFan1 = 0;
            ixFan1 = DefaultValue[(int)M345_DefaultValue.FAN1_DUTY_MODE];
            switch (Fan)
            {
                case (int)Type.CPU_FAN_CTL:
                    if ((ixFan1 & 0x03) == 0x01)
                        return true;
                    break;
                case (int)Type.SYS_FAN1_CTL:
                    if (((ixFan1 & 0x0C) >> 2) == 0x01)
                        return true;
                    break;
                case (int)Type.SYS_FAN2_CTL:
                    if (((ixFan1 & 0x30) >> 4) == 0x01)
                        return true;
                    break;
                case (int)Type.SYS_FAN3_CTL:
                    csRead1 = read_INI.IniReadValue("DefaultFanMode", "FAN3");              
                    if (csRead1 == "1")
                        return true;
                    break;
                case (int)Type.SYS_FAN4_CTL:
                    csRead1 = read_INI.IniReadValue("DefaultFanMode", "FAN4");
                    if (csRead1 == "1")
                        return true;
                    break;
                case (int)Type.SYS_FAN5_CTL:
                    csRead1 = read_INI.IniReadValue("DefaultFanMode", "FAN5");
                    if (csRead1 == "1")
                        return true;
                    break;
            }
            return false;
        }

        /// <summary>
        /// Always 0 here; the voltage, current and watt strings below are computed from it.
        /// </summary>
        public override double getPowerCardValue(int pw)
        {
            return 0;
        }


        /// <summary>
        /// Eight times the raw value with four decimals, so 0 gives 0.0000.
        /// </summary>
        public override string getPowerCardVoltValue(int pw)
        {
            string csReturnValue = "";
            double Number = getPowerCardValue(pw);
            csReturnValue = (Number * 8).ToString("#0.0000");
            return csReturnValue;
        }

        /// <summary>
        /// Sums three rails: V1 as x * 8 / 54.214 + 1, V2 as x * 8 / 52.56959 and V3 as (x * 8 -
        /// 80.832) / 88.9467 + 1. With all three at 0 the sum is 1 + 0 + 0.0912, shown as 01.09 A.
        /// </summary>
        public override string getPowerCardAmpValue()
        {
            double Number1 = 0;
            double Number2 = 0;
            double Number3 = 0;
            double NumberA = 0;
            Number1 = getPowerCardValue((int)POWERCARD.V1);
            Number2 = getPowerCardValue((int)POWERCARD.V2);
            Number3 = getPowerCardValue((int)POWERCARD.V3);
            Number1 = Number1 * 8 / 54.214 + 1;
            Number2 = Number2 * 8 / 52.569590;
            Number3 = (Number3 * 8 - 80.832) / 88.9467 + 1;
            NumberA = Number1 + Number2 + Number3;
            string csReturnValue = String.Format("{0:00.00} A", NumberA);
            return csReturnValue;
        }
        /// <summary>
        /// The same rail currents times 3.3, 5 and 12. With all inputs at 0 that is 3.3 + 0 +
        /// 0.0912 * 12, about 4.39, shown as 04.39 W.
        /// </summary>
        public override string getPowerCardWattValue()
        {

            double Number1 = 0;
            double Number2 = 0;
            double Number3 = 0;
            double NumberA = 0;
            Number1 = getPowerCardValue((int)POWERCARD.V1);
            Number2 = getPowerCardValue((int)POWERCARD.V2);
            Number3 = getPowerCardValue((int)POWERCARD.V3);
            Number1 = (Number1 * 8 / 54.214 + 1) * 3.3;
            Number2 = Number2 * 8 / 52.569590 * 5;
            Number3 = ((Number3 * 8 - 80.832) / 88.9467 + 1) * 12;
            NumberA = Number1 + Number2 + Number3;
            string csReturnValue = String.Format("{0:00.00} W", NumberA);
            return csReturnValue;
        }

        /// <summary>
        /// One rail's watts with the formulas of getPowerCardWattValue(); a value of 0 or less
        /// gives 00.00 W, and V1 at 10 gives (80 / 54.214 + 1) * 3.3, about 8.17 W.
        /// </summary>
        public override string getPowerCardWattValue(int pw)
        {
            double Number = 0;
            Number = getPowerCardValue(pw);
            if (Number > 0)
            {
                switch (pw)
                {
                    case (int)POWERCARD.V1:
                        Number = (Number * 8 / 54.214 + 1) * 3.3;
                        break;
                    case (int)POWERCARD.V2:
                        Number = Number * 8 / 52.569590 * 5;
                        break;
                    case (int)POWERCARD.V3:
                        Number = ((Number * 8 - 80.832) / 88.9467 + 1) * 12;
                        break;
                }
            }
            else
                Number = 0;

            string csReturnValue = String.Format("{0:00.00} W", Number);
            return csReturnValue;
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
        /// Applies the stored GPMode: 0 sets the CPU phase to the number from SystemInfor(LED2_CTL,
        /// 8), which is 8, and the other labeled phase items to VALUE_Max; 1 and 2 set every
        /// labeled phase item to VALUE_Auto. When a VTT position was found, each mode then writes
        /// it, mode 2 one position lower. Other modes do nothing.
        /// </summary>
        public override void runGPMode()
        {
            switch (GPMode)
            {
                case 0: //Max
                    if (SystemInfor((int)Type.CPU_PHASE) != "")
                        setPhase((int)Type.CPU_PHASE, (int)Convert.ToDouble(SystemInfor((int)Type.LED2_CTL, 8)));
                    if (SystemInfor((int)Type.GPU_PHASE) != "")
                        setPhase((int)Type.GPU_PHASE, (int)PH_CFG_NUM.VALUE_Max);
                    if (SystemInfor((int)Type.VSOC_PHASE) != "")
                        setPhase((int)Type.VSOC_PHASE, (int)PH_CFG_NUM.VALUE_Max);
                    if (SystemInfor((int)Type.VCCIO_SUS_PHASE) != "")
                        setPhase((int)Type.VCCIO_SUS_PHASE, (int)PH_CFG_NUM.VALUE_Max);
                    if (SystemInfor((int)Type.MOS_PHASE) != "")
                        setPhase((int)Type.MOS_PHASE, (int)PH_CFG_NUM.VALUE_Max);
                    if (SystemInfor((int)Type.VTT_PHASE) != "")
                        setPhase((int)Type.VTT_PHASE, (int)PH_CFG_NUM.VALUE_Max);

                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;
                case 1: //Auto
                    if (SystemInfor((int)Type.CPU_PHASE) != "")
                        setPhase((int)Type.CPU_PHASE, (int)PH_CFG_NUM.VALUE_Auto);
                    if (SystemInfor((int)Type.GPU_PHASE) != "")
                        setPhase((int)Type.GPU_PHASE, (int)PH_CFG_NUM.VALUE_Auto);
                    if (SystemInfor((int)Type.VSOC_PHASE) != "")
                        setPhase((int)Type.VSOC_PHASE, (int)PH_CFG_NUM.VALUE_Auto);
                    if (SystemInfor((int)Type.VCCIO_SUS_PHASE) != "")
                        setPhase((int)Type.VCCIO_SUS_PHASE, (int)PH_CFG_NUM.VALUE_Auto);
                    if (SystemInfor((int)Type.MOS_PHASE) != "")
                        setPhase((int)Type.MOS_PHASE, (int)PH_CFG_NUM.VALUE_Auto);
                    if (SystemInfor((int)Type.VTT_PHASE) != "")
                        setPhase((int)Type.VTT_PHASE, (int)PH_CFG_NUM.VALUE_Auto);

                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;
                case 2: //Auto -1
                    if (SystemInfor((int)Type.CPU_PHASE) != "")
                        setPhase((int)Type.CPU_PHASE, (int)PH_CFG_NUM.VALUE_Auto);
                    if (SystemInfor((int)Type.GPU_PHASE) != "")
                        setPhase((int)Type.GPU_PHASE, (int)PH_CFG_NUM.VALUE_Auto);
                    if (SystemInfor((int)Type.VSOC_PHASE) != "")
                        setPhase((int)Type.VSOC_PHASE, (int)PH_CFG_NUM.VALUE_Auto);
                    if (SystemInfor((int)Type.VCCIO_SUS_PHASE) != "")
                        setPhase((int)Type.VCCIO_SUS_PHASE, (int)PH_CFG_NUM.VALUE_Auto);
                    if (SystemInfor((int)Type.MOS_PHASE) != "")
                        setPhase((int)Type.MOS_PHASE, (int)PH_CFG_NUM.VALUE_Auto);
                    if (SystemInfor((int)Type.VTT_PHASE) != "")
                        setPhase((int)Type.VTT_PHASE, (int)PH_CFG_NUM.VALUE_Auto);

                    // vtt is never changed here, so repeated runs write the same constructor-time
                    // position minus one, and position 0 is left alone.
                    if (vttVol >= 0 && vtt >= 1)
                        setVol(vttVol, vtt - 1);
                    break;
            }
        }

        /// <summary>
        /// Returns getEfficiency(bHWAction); the replacement below applies only to a negative
        /// efficiency.
        /// </summary>
        public override double getPowerSaving(bool bHWAction = false)
        {
            int iOut = (int)getIout(bHWAction);
            if (iOut > 100)
                iOut = 90;
            double dEff = getEfficiency(bHWAction);
            Random rr = new Random();
            int rtemp = rr.Next(1, 10);
            if (dEff < 0)
                dEff = 2 / rtemp;
            return dEff;
        }

        public override string getPowerSavingValue()
        {
            string csReturnValue = "";
            csReturnValue = String.Format("{0:00.0} %", getPowerSaving(false));
            return csReturnValue;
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
        /// A GPIO 6.1 reading of 1 gives false and anything else true; without bHWAction nothing is
        /// read and the result is false.
        /// </summary>
        public override bool checkOCGenie(bool bHWAction = false)
        {
            bool found = false;
            if (bHWAction)
            {
                m_OCGenie = Class_PELRAVELSuperIOService.hw_getGPIO(6, 1);
                found = ((m_OCGenie == 1) ? false : true);
            }
            return found;
        }

        /// <summary>
        /// Returns the inverse of each cached LED flag. Only LED2 reads hardware, enabling GPIO 5.1
        /// and reading its output; setPhaseLED writes 0 for ON, so an ON LED reads false, caches
        /// false and returns true.
        /// </summary>
        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool status = false;
            switch (LED)
            {
                case (int)Type.LED1_CTL:
                    if (bHWAction && SystemInfor((int)Type.LED1_CTL) != "")
                    {
                        m_Led1 = true;
                    }
                    status = (!m_Led1);
                    break;
                case (int)Type.LED2_CTL:
                    if (bHWAction && SystemInfor((int)Type.LED2_CTL) != "")
                    {
                        Class_PELRAVELSuperIOService.hw_enableGPIO(5, 1);
                        m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(5, 1));
                    }
                    status = (!m_Led2);
                    break;
                case (int)Type.LED3_CTL:
                    if (bHWAction && SystemInfor((int)Type.LED3_CTL) != "")
                    {
                        m_Led3 = true;
                    }
                    status = (!m_Led3);
                    break;
                case (int)Type.LED4_CTL:
                    if (bHWAction && SystemInfor((int)Type.LED4_CTL) != "")
                    {
                        m_Led4 = true;
                    }
                    status = (!m_Led4);
                    break;
                case (int)Type.LED5_CTL:
                    if (bHWAction && SystemInfor((int)Type.LED5_CTL) != "")
                    {
                        m_Led5 = true;
                    }
                    status = (!m_Led5);
                    break;
                case (int)Type.LED6_CTL:
                    if (bHWAction && SystemInfor((int)Type.LED6_CTL) != "")
                    {
                        m_Led6 = true;
                    }
                    status = (!m_Led6);
                    break;
                case (int)Type.LED7_CTL:
                    if (bHWAction && SystemInfor((int)Type.LED7_CTL) != "")
                    {
                        m_Led7 = true;
                    }
                    status = (!m_Led7);
                    break;
            }
            return status;
        }

        /// <summary>
        /// Only LED2 is driven: ON writes 0 to GPIO 5.1 and OFF writes 1.
        /// </summary>
        public override void setPhaseLED(int LED, bool ON)
        {
            switch (LED)
            {
                case (int)Type.LED2_CTL:
                    if (SystemInfor((int)Type.LED2_CTL) != "")
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(5, 1, ((ON == true) ? 0 : 1), -1, -1, -1);
                    break;
            }
        }

        /// <summary>
        /// Converts a raw reading with one of two quadratic fits split at 0x80 and truncates: 0x40
        /// gives about 111.8, so 111, and 0x80 gives about 48.7, so 48.
        /// </summary>
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double value;
            if (MOSTemp < 0x80)
                value = -0.0013 * (MOSTemp * MOSTemp) + 0.8832 * MOSTemp + 60.623;
            else
                value = -0.0029 * (MOSTemp * MOSTemp) - 0.1207 * MOSTemp + 111.63;
            return (int)value;
        }

        /// <summary>
        /// Negative cached values clamp to 0 here and in the three getters below; getPin and
        /// getPout multiply the clamped values.
        /// </summary>
        public override double getIin(bool bHWAction = false)
        {
            return Math.Max(m_Iin, 0);
        }
        public override double getIout(bool bHWAction = false)
        {
            return Math.Max(m_Iout, 0);
        }
        public override double getVin(bool bHWAction = false)
        {
            return Math.Max(m_Vin, 0);
        }
        public override double getVout(bool bHWAction = false)
        {
            return Math.Max(m_Vout, 0);
        }
        public override double getPin(bool bHWAction = false)
        {
            return getVin(bHWAction) * getIin(bHWAction);
        }
        public override double getPout(bool bHWAction = false)
        {
            return getIout(bHWAction) * getVout(bHWAction);
        }
        /// <summary>
        /// Output over input times 100; anything above 100 is reported as 90.
        /// </summary>
        public override double getEfficiency(bool bHWAction = false)
        {
            double save = 0;
            double inputPower = getPin(bHWAction);
            double outputPower = getPout(bHWAction);
            save = outputPower / inputPower * 100;
            if (save > 100) save = 90;
            return Math.Max(save, 0);
        }

        public override string getPoutValue()
        {
            string csReturnValue = "";
            csReturnValue = String.Format("{0:00.000} W", getPout(false));
            return csReturnValue;
        }

        public override string getEfficiencyValue()
        {
            string csReturnValue = "";
            csReturnValue = String.Format("{0:00.0} %", getEfficiency(false));
            return csReturnValue;
        }

        /// <summary>
        /// uP1618 decides from the CPU phase device and the apsconfig bytes; getPhase1 uses the
        /// answer for its high nibble.
        /// </summary>
        public override bool checkCPUAutoPhase()
        {
            return uP1618.checkCPUAutoPhase((byte)DEVICE_SLAVE_ADDRESS.CPU_PHASE, apsconfig);
        }

        /// <summary>
        /// Returns the packed phase value and a label through sPhase. CPU_PHASE shows the low
        /// nibble as a count; the other phase items index csPhase2To6 with the high nibble, which
        /// is 0 for the 0 or 1 that getPhase2 to getPhase6 return.
        /// </summary>
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int value = 0;
            switch (Phase)
            {
                case (int)Type.CPU_PHASE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Type.CPU_PHASE) != "")
                            m_Phase1 = getPhase1();
                    }
                    value = m_Phase1;
                    sPhase = Convert.ToString(value & 0x0F) + " phase";
                    break;
                case (int)Type.GPU_PHASE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Type.GPU_PHASE) != "")
                            m_Phase2 = getPhase2();
                    }
                    value = m_Phase2;
                    sPhase = csPhase2To6[value >> 4];
                    break;
                case (int)Type.VSOC_PHASE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Type.VSOC_PHASE) != "")
                            m_Phase3 = getPhase3();
                    }
                    value = m_Phase3;
                    sPhase = csPhase2To6[value >> 4];
                    break;
                case (int)Type.VCCIO_SUS_PHASE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Type.VCCIO_SUS_PHASE) != "")
                            m_Phase4 = getPhase4();
                    }
                    value = m_Phase4;
                    sPhase = csPhase2To6[value >> 4];

                    break;
                case (int)Type.MOS_PHASE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Type.MOS_PHASE) != "")
                            m_Phase5 = getPhase5();
                    }
                    value = m_Phase5;
                    sPhase = csPhase2To6[value >> 4];

                    break;
                case (int)Type.VTT_PHASE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Type.VTT_PHASE) != "")
                            m_Phase6 = getPhase6();
                    }
                    value = m_Phase6;
                    sPhase = csPhase2To6[value >> 4];
                    break;
                case (int)Type.VCORE_PHASE:
                    // Runs only when the CPU phase label is one of these two strings; value is
                    // still 0 here, so the Auto branch sets m_svid to 0.
                    if (bHWAction && (SystemInfor((int)Type.CPU_PHASE) == "CPU Phase Mode" || SystemInfor((int)Type.CPU_PHASE) == "CPU Phase"))
                    {
                        switch(value)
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
                    value = m_svid;
                    break;
            }
            return value;
        }
        /// <summary>
        /// The high nibble is 0 when auto phase is on and 1 otherwise; the low nibble is 2 plus the
        /// three GPIO readings, 2 to 5 when each is 0 or 1. Auto on with readings 1, 0, 1 gives
        /// 0x04, and auto off gives 0x14.
        /// </summary>
        private int getPhase1()
        {
            int value = ((checkCPUAutoPhase() == true) ? 0 : 1) << 4;
            int Bit = 2;
            int Data1 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 5);
            int Data2 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 6);
            int Data3 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 7);

            Bit += Data1 + Data2 + Data3;
            return (value + Bit);
        }
        /// <summary>
        /// Bit 0 of IO port 0x50c: 1 maps to 0 and 0 maps to 1.
        /// </summary>
        private int getPhase2()
        { 
            byte cRel = (byte)Class_PELRAVELCommService.readIOPort(0x50c);
            cRel = (byte)(cRel & 1);

            return cRel == 1 ? 0 : 1;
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
        /// Writes only for labeled items; setPhase2 to setPhase6 have empty bodies.
        /// </summary>
        public override void setPhase(int Phase, int PhaseNum)
        {
            switch (Phase)
            {
                case (int)Type.CPU_PHASE:
                    if (SystemInfor((int)Type.CPU_PHASE) != "")
                        setPhase1(PhaseNum);
                    break;
                case (int)Type.GPU_PHASE:
                    if (SystemInfor((int)Type.GPU_PHASE) != "")
                       setPhase2(PhaseNum);
                    break;
                case (int)Type.VSOC_PHASE:
                    if (SystemInfor((int)Type.VSOC_PHASE) != "")
                        setPhase3(PhaseNum);
                    break;
                case (int)Type.VCCIO_SUS_PHASE:
                    if (SystemInfor((int)Type.VCCIO_SUS_PHASE) != "")
                        setPhase4(PhaseNum);
                    break;
                case (int)Type.MOS_PHASE:
                    if (SystemInfor((int)Type.MOS_PHASE) != "")
                        setPhase5(PhaseNum);
                    break;
                case (int)Type.VTT_PHASE:
                    if (SystemInfor((int)Type.VTT_PHASE) != "")
                        setPhase6(PhaseNum);
                    break;
            }
        }

        /// <summary>
        /// Hands PhaseNum and apsconfig to uP1618 for the CPU phase device.
        /// </summary>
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

        /// <summary>
        /// Reads one CMOS option and returns it as a byte, with a string form in sFunc for PLLOVR
        /// and GFX_VCORE_OFFSET. A BitArray built from a byte puts its least significant bit at
        /// index 0, so Plus[3] is bit 3.
        /// </summary>
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            byte value = 0x00;
            byte cRel;
            switch (FuncType)
            {
                case (int)Type.IGFX_CTL:
                    // Bit 1 when the chipset label equals the name tested or NEW_BIOS is empty,
                    // bit 3 otherwise.
                    int MinusColumnB = ((SystemInfor((int)Type.PCHNAME) == "P67") || (SystemInfor((int)Type.NEW_BIOS) == "")) ? 1 : 3;
                    cRel = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xe7));
                    byte[] Plush = { cRel };
                    BitArray Plus = new BitArray(Plush);
                    value = (byte)(Plus[MinusColumnB] ? 1 : 0);
                    break;
                case (int)Type.VCORE_CTL:
                    // Low six bits plus 0x10, giving 16 to 79; getVolDefault uses the result as
                    // the ratio.
                    value = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xAA));
                    value &= 0x3F;
                    value += 0x10;
                    break;
                case (int)Type.IGFX_MULT:
                    value = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xAF));
                    value &= 0x7f;
                    break;
                case (int)Type.PLLOVR:
                    int ixBit = 6;
                    sFunc = vt.PLLOverride[0];
                    cRel = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xd8));
                    // The top two bits pick the label: 0 Auto, 1 Disabled, 2 Enabled; 3 keeps
                    // label 0 because the list has three entries.
                    value = (byte)(cRel >> ixBit);
                    if (value < vt.PLLOverride.Count())
                        sFunc = vt.PLLOverride[value];
                    break;
                case (int)Type.GFX_VCORE_OFFSET:
                    int PllBit = 7;
                    int ixbit = 1;
                    // Bit 1 is returned as text in sFunc and bit 7 as the value.
                    cRel = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xec));
                    byte[] drByte = { cRel };
                    BitArray bArray = new BitArray(drByte);
                    bool drTest = bArray[ixbit];
                    sFunc = (drTest) ? "1" : "0";
                    value = (byte)(bArray[PllBit] ? 1 : 0);
                    break;
            }
            return value;
        }
        /// <summary>
        /// Read-modify-write of one CMOS byte per option. VCORE_CTL, IGFX_MULT and GFX_VCORE_OFFSET
        /// then write 0x86 to IO port 0xb2; the other cases do not.
        /// </summary>
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte cRel = 0;
            int MinusColumnB = 3;
            int Plus1 = 2;

            switch (FuncType)
            {
                // Sets bit 1 for the tested chipset name, else bit 3, to the flag and always sets
                // bit 2; CopyTo packs the bits back into the low byte of an int.
                case (int)Type.IGFX_CTL:
                    MinusColumnB = (SystemInfor((int)Type.PCHNAME).ToUpper() == "P67") ? 1 : 3;
                    cRel = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xe7);
                    byte[] Plush = { cRel };
                    BitArray Plus = new BitArray(Plush);
                    Plus[MinusColumnB] = (ValueToSet > 0 ? true : false);
                    Plus[Plus1] = true;
                    int[] bPlus = new int[1];
                    Plus.CopyTo(bPlus, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xe7, bPlus[0]);
                    break;
                // In CMOS 0xec bit 4 takes the flag and bit 5 is always set.
                case (int)Type.VCORE_CTL:
                    MinusColumnB = 4;
                    int Plus2 = 5;

                    cRel = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xec);
                    byte[] OVLK = { cRel };
                    BitArray OVerlock = new BitArray(OVLK);
                    OVerlock[MinusColumnB] = (ValueToSet > 0 ? true : false);
                    OVerlock[Plus2] = true;
                    int[] bPLUS = new int[1];
                    OVerlock.CopyTo(bPLUS, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xec, bPLUS[0]);
                    Class_PELRAVELCommService.writeIOPort(0xb2, 0x86);
                    break;
                // Writes the value with bits 7 and 6 set, with no read first, so 16 becomes 0xD0.
                case (int)Type.IGFX_MULT:
                    int i2 = 7;
                    int i3 = (int)Convert.ToDouble(ValueToSet);
                    i3 |= (1 << i2);
                    int i4 = 6;
                    i3 |= (1 << i4);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xed, i3);
                    Class_PELRAVELCommService.writeIOPort(0xb2, 0x86);
                    break;
                // Keeps the low six bits, puts the value in bits 6-7 and sets bit 0: a read of
                // 0x14 with value 2 writes 0x95.
                case (int)Type.PLLOVR:
                    MinusColumnB = 6;
                    byte readRel1 = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xd8);
                    readRel1 &= 0x3F;
                    int writeRel1 = (int)Convert.ToDouble(ValueToSet);
                    writeRel1 = (writeRel1 << MinusColumnB) | readRel1;
                    writeRel1 |= 1;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xd8, writeRel1);
                    break;
                // When bit 6 is set the method returns without writing; otherwise bit 7 takes the
                // flag.
                case (int)Type.SPREAD_SPECTRUM:
                    MinusColumnB = 7;
                    int getRel = 6;
                    byte tt = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xe5);
                    byte[] t12 = { tt };
                    BitArray getBit = new BitArray(t12);
                    if (getBit[getRel])
                        return;
                    getBit[MinusColumnB] = ValueToSet > 0 ? true : false;
                    int[] saveBit = new int[1];
                    getBit.CopyTo(saveBit, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xe5, saveBit[0]);
                    break;
                // Clears bits 0 and 6, sets bit 2 and puts the flag in bit 1: a read of 0x41 with
                // value 1 writes 0x06.
                case (int)Type.GFX_VCORE_OFFSET:
                    MinusColumnB = 0;
                    int Plus3 = 1;
                    int Plus4 = 2;
                    int Plus5 = 6;
                   
                    cRel = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xec);
                    byte[] ct = { cRel };
                    BitArray ff = new BitArray(ct);
                    ff[MinusColumnB] = false;
                    ff[Plus3] = (ValueToSet > 0 ? true : false);
                    ff[Plus4] = true;
                    ff[Plus5] = false;
                    int[] out1 = new int[1];
                    ff.CopyTo(out1, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xec, out1[0]);
                    Class_PELRAVELCommService.writeIOPort(0xb2, 0x86);
                    break;
            }
        }

        /// <summary>
        /// Writes the device code stored at pos in the item's *ToSMBVal list, so pos must be a
        /// position from getVol or getVolCount; unlabeled items and VDDP_VOLT write nothing.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)Type.VCORE_OFFSET:
                    if (SystemInfor((int)Type.VCORE_OFFSET) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL1_PORT, vt.Vol1ToSMBVal[pos]);
                    break;
                case (int)Type.CPU_VDD:
                    if (SystemInfor((int)Type.CPU_VDD) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos]);
                    break;
                case (int)Type.IGP_VID:
                    if (SystemInfor((int)Type.IGP_VID) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos]);
                    break;
                // Positions 0 to 3 drive the two GPIO outputs as getVol decodes them: 1 sets the
                // first, 2 the second, 3 both.
                case (int)Type.DRAM_VOLT:
                    if (SystemInfor((int)Type.DRAM_VOLT) != "")
                    {
                        switch (pos)
                        {
                            case 0:
                                Class_PELRAVELSuperIOService.hw_setOutputGPIO(0, 1, 0, 0, 2, 0);
                                break;
                            case 1:
                                Class_PELRAVELSuperIOService.hw_setOutputGPIO(0, 1, 1, 0, 2, 0);
                                break;
                            case 2:
                                Class_PELRAVELSuperIOService.hw_setOutputGPIO(0, 1, 0, 0, 2, 1);
                                break;
                            case 3:
                                Class_PELRAVELSuperIOService.hw_setOutputGPIO(0, 1, 1, 0, 2, 1);
                                break;
                        }
                    }
                    break;
                case (int)Type.VDDNB_VID:
                    if (SystemInfor((int)Type.VDDNB_VID) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)Type.VDDP_VOLT:
                    break;
                case (int)Type.DDR_CHA1:
                    if (SystemInfor((int)Type.DDR_CHA1) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)Type.DDR_CHA2:
                    if (SystemInfor((int)Type.DDR_CHA2) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)Type.DDR_CHB1:
                    if (SystemInfor((int)Type.DDR_CHB1) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)Type.DDR_CHB2:
                    if (SystemInfor((int)Type.DDR_CHB2) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                // VTT5 sends the list value itself, not a code, to uP1618.
                case (int)Type.VTT5:
                    if (SystemInfor((int)Type.VTT5) != "")
                        uP1618.setGPUVoltage(0x20, vt.DDRRef5[pos]);
                    break;
                case (int)Type.VTT:
                    if (SystemInfor((int)Type.VTT) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
            }
        }

        /// <summary>
        /// Sends a VCore value for position pos to uP1618 at device 0x20.
        /// </summary>
        private void setVol1(int pos)
        {
            long lVcore = vt.Vol1[pos] - getVCoreVID() - checkOVSwitch();
            uP1618.setVCore(0x20, lVcore, 0, 0);
        }

        /// <summary>
        /// Returns a label or setting string per item, or an empty string for items without a case,
        /// which turns those items off for the gated methods. index picks among image paths and
        /// numbers for the LED and image items.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string csInfo = "";
            byte bFlag;
            switch (info)
            {
                case (int)Type.CPUSeries:
                    csInfo = "AMD";
                    break;
                case (int)Type.PCHNAME:
                    // The first match wins in the order written, with the last name as the
                    // fallback; NB_NAME uses the same test.
                    csInfo = mb.IndexOf("A88") != -1 ? "A88X" : mb.IndexOf("A85") != -1 ? "A85X" : mb.IndexOf("A78") != -1 ? "A78" : mb.IndexOf("A75") != -1 ? "A75" : "A55";
                    break;
                case (int)Type.NB_VENDOR:
                    csInfo = "AMD";
                    break;
                case (int)Type.NB_NAME:
                    csInfo = mb.IndexOf("A88") != -1 ? "A88X" : mb.IndexOf("A85") != -1 ? "A85X" : mb.IndexOf("A78") != -1 ? "A78" : mb.IndexOf("A75") != -1 ? "A75" : "A55";
                    break;
                case (int)Type.SIO_VENDOR:
                    csInfo = "Fintek";
                    break;
                case (int)Type.SIO_NAME:
                    csInfo = "F71808AU";
                    break;
                case (int)Type.PLLOVR:
                    csInfo = SystemInfor((int)Type.PCHNAME) == "P67" ? "PLL Voltage Override" : "";
                    break;
                case (int)Type.CPU_RATIO:
                    // Empty, which hides CPU Ratio, when the OS string contains 10.
                    csInfo = Cass_MSIWMIService.get_OS().Contains("10") ? "" : "CPU Ratio";
                    break;
                case (int)Type.GPU_FREQ:
                    csInfo = "1";
                    break;
                case (int)Type.DEFAULT_FSB:
                    csInfo = "100";
                    break;
                case (int)Type.CPU_FSB:
                    csInfo = "Base Clock (MHz)";
                    break;
                case (int)Type.DRAM_VOLT:
                    csInfo = "DRAM Voltage";
                    break;
                case (int)Type.DDR_VREF:
                    csInfo = "DDR VREF";
                    break;
                case (int)Type.CPU_FAN_CTL:
                    csInfo = "CPU Fan";
                    break;
                case (int)Type.SYS_FAN1_CTL:
                    csInfo = "System Fan 1";
                    break;
                case (int)Type.LED1_CTL:
                    switch (index)
                    {
                        case 2:
                            csInfo = "image2\\LED\\AllD\\All_Default.bmp";
                            break;
                        case 3:
                            csInfo = "image2\\LED\\All\\All_Down.bmp";
                            break;
                        case 4:
                            csInfo = "image2\\LED\\All\\All_Over.bmp";
                            break;
                        case 5:
                            csInfo = "image2\\LED\\All\\All_Disable.bmp";
                            break;
                    }
                    break;
                case (int)Type.LED2_CTL:
                    switch (index)
                    {
                        case 2:
                            if (SystemInfor((int)Type.CPU_PHASE, index) != "")
                                csInfo = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp";
                            break;
                        case 3:
                            csInfo = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Down.bmp";
                            break;
                        case 4:
                            csInfo = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Over.bmp";
                            break;
                        case 5:
                            csInfo = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Disable.bmp";
                            break;
                        // Indexes 6 to 10 are numeric strings; runGPMode reads index 8 as the CPU
                        // phase number for mode 0.
                        case 6:
                            csInfo = "630";
                            break;
                        case 7:
                            csInfo = "14";
                            break;
                        case 8:
                            csInfo = "8";
                            break;
                        case 9:
                            csInfo = "557";
                            break;
                        case 10:
                            csInfo = "15";
                            break;
                        // Other indexes give the CPU phase label plus LED, or an empty string when
                        // that label is empty.
                        default:
                            csInfo = SystemInfor((int)Type.CPU_PHASE, index) == "" ? "" : SystemInfor((int)Type.CPU_PHASE, index) + " LED";
                            break;
                    }
                    break;
                case (int)Type.LED3_CTL:
                    switch (index)
                    {
                        case 2:
                            if (SystemInfor((int)Type.GPU_PHASE, index) != "")
                                csInfo = "image2\\LED\\drmos\\DrMOS LED_(default).bmp";
                            break;
                        case 3:
                            csInfo = "image2\\LED\\drmos\\DrMOS LED_(down).bmp";
                            break;
                        case 4:
                            csInfo = "image2\\LED\\drmos\\DrMOS LED_(over).bmp";
                            break;
                        case 5:
                            csInfo = "image2\\LED\\drmos\\DrMOS LED_(disable).bmp";
                            break;
                        case 6:
                            csInfo = "458";
                            break;
                        case 7:
                            csInfo = "14";
                            break;
                        case 8:
                            csInfo = "1";
                            break;
                        case 9:
                            csInfo = "537";
                            break;
                        case 10:
                            csInfo = "15";
                            break;
                        case 17:
                            csInfo = "1";
                            break;
                        case 18:
                            csInfo = "1";
                            break;
                        default:
                            csInfo = SystemInfor((int)Type.GPU_PHASE, index) == "" ? "" : SystemInfor((int)Type.GPU_PHASE, index) + " LED";
                            break;
                    }
                    break;
                case (int)Type.NB_IMAGE:
                    switch (index)
                    {
                        case 6:
                            csInfo = "686";
                            break;
                        case 7:
                            csInfo = "48";
                            break;
                        default:
                            csInfo = "1";
                            break;
                    }
                    break;
                case (int)Type.CPU_IMAGE:
                    switch (index)
                    {
                        case 6:
                            csInfo = "430";
                            break;
                        case 7:
                            csInfo = "68";
                            break;
                        default:
                            csInfo = "image2\\LED\\N_CPU_Intel.bmp";
                            break;
                    }
                    break;
                case (int)Type.DDR1_IMAGE:
                    switch (index)
                    {
                        case 6:
                            csInfo = "589";
                            break;
                        case 7:
                            csInfo = "36";
                            break;
                        default:
                            csInfo = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case (int)Type.DDR2_IMAGE:
                    switch (index)
                    {
                        case 6:
                            csInfo = "630";
                            break;
                        case 7:
                            csInfo = "36";
                            break;
                        default:
                            csInfo = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case (int)Type.SB_IMAGE:
                    switch (index)
                    {
                        case 6:
                            csInfo = "686";
                            break;
                        case 7:
                            csInfo = "93";
                            break;
                        default:
                            csInfo = "1";
                            break;
                    }
                    break;
                case (int)Type.SUPPORT_GPMODE:
                    csInfo = "1";
                    break;
                case (int)Type.SUPPORT_OCMODE:
                    csInfo = "1";
                    break;
                case (int)Type.SUPPORT_FANCTL:
                    csInfo = "1";
                    break;
                case (int)Type.TEMP1:
                    csInfo = "CPU";
                    break;
                case (int)Type.TEMP2:
                    csInfo = "System";
                    break;
                case (int)Type.TEMP3:
                    csInfo = "";
                    break;
                case (int)Type.AUDIO_VENDOR:
                    csInfo = "Realtek";
                    break;
                case (int)Type.SUPPORT_DDRTIMING:
                    csInfo = "1";
                    break;
                // 1 when bit 7 of the flag byte is set, so 0x80 gives 1 and 0x7F gives an empty
                // string; getCMOSFunc(IGFX_CTL) picks its bit from this.
                case (int)Type.NEW_BIOS:
                    bFlag = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    csInfo = (bFlag >> 7) == 1 ? "1" : "";
                    break;
                // 1 when bit 6 of the flag byte is set.
                case (int)Type.NEW_FLAG:
                    bFlag = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    bFlag &= 0x40;
                    csInfo = (bFlag >> 6) == 1 ? "1" : "";
                    break;
            }
            return csInfo;
        }

        /// <summary>
        /// GetBIOS and GetBIOSB pass the shared slTemp list, the same one the constructor uses for
        /// the GPU engine item; the other BIOS methods forward their arguments to the BIOS data
        /// service unchanged.
        /// </summary>
        public override string GetBIOS(string ItemName, ref bool HasItem)
        {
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
        public override bool SCEWinSetValue()
        {
            return Class_MSIBIOSDataService.SetValue();
        }
        #endregion
        /// <summary>
        /// Phase arguments start at 8200000, apart from the M345_DefaultValue block at 8100000 and
        /// the Type block at 8000000.
        /// </summary>
        public enum PH_CFG_NUM
        {
            VALUE_Max = 8200000,
            VALUE_Auto
        }
        /// <summary>
        /// Members count up from 8100000 in declaration order; DefaultValue and the default fan
        /// getters index by them.
        /// </summary>
        public enum M345_DefaultValue
        {
            CPU_FAN_CTL = 8100000,
            SYS_FAN1_CTL,
            SYS_FAN2_CTL,
            CPU_FAN_START_MINUS,
            CPU_FAN_START_MAX,
            CPU_FAN_START,
            CPU_FAN_HI,
            SYS_FAN1_START_MINUS,
            SYS_FAN1_START_MAX,
            SYS_FAN1_START,
            SYS_FAN1_HI,
            SYS_FAN2_START_MINUS,
            SYS_FAN2_START_MAX,
            SYS_FAN2_START,
            SYS_FAN2_HI,
            FAN1_DUTY_MODE
        }
        /// <summary>
        /// Inside this class Type names this enum, not System.Type. Members count up from 8000000
        /// in declaration order, and that order matters: the constructor's Parallel.For covers
        /// values up to CPU_PHASE and its VTT loop runs from VCORE_OFFSET to VDDP_VOLT, so
        /// inserting or moving members changes what those loops see.
        /// </summary>
        public enum Type
        {
            VCORE_OFFSET = 8000000,
            CPU_VDD,
            IGP_VID,
            DRAM_VOLT,
            VDDNB_VID,
            DDR_CHA1,
            DDR_CHA2,
            DDR_CHB1,
            DDR_CHB2,
            VTT5,
            VTT,
            HW_MONITOR,
            HW_MONITOR_CPU,
            HW_MONITOR_DRAM,
            PSU_VOLT,
            CPU_RATIO,
            VCORE_CTL,
            CPU_FSB,
            GPU_RATIO,
            PLLOVR,
            PCHNAME,
            FAN_THRESHOLD,
            CPU_PHASE,
            GPU_PHASE,
            CPU_FAN_CTL,
            SYS_FAN1_CTL,
            SYS_FAN2_CTL,
            SYS_FAN3_CTL,
            SYS_FAN4_CTL,
            SYS_FAN5_CTL,
            TEMP2,
            LED2_CTL,
            VSOC_PHASE,
            VCCIO_SUS_PHASE,
            MOS_PHASE,
            VTT_PHASE,
            LED1_CTL,
            LED3_CTL,
            LED4_CTL,
            LED5_CTL,
            LED6_CTL,
            LED7_CTL,
            VCORE_PHASE,
            IGFX_CTL,
            NEW_BIOS,
            IGFX_MULT,
            GFX_VCORE_OFFSET,
            SPREAD_SPECTRUM,
            CPUSeries,
            NB_VENDOR,
            NB_NAME,
            SIO_VENDOR,
            SIO_NAME,
            GPU_FREQ,
            DEFAULT_FSB,
            DDR_VREF,
            NB_IMAGE,
            CPU_IMAGE,
            DDR1_IMAGE,
            DDR2_IMAGE,
            SB_IMAGE,
            SUPPORT_GPMODE,
            SUPPORT_OCMODE,
            SUPPORT_FANCTL,
            TEMP1,
            TEMP3,
            AUDIO_VENDOR,
            SUPPORT_DDRTIMING,
            NEW_FLAG,
            CPU_TEMP,
            CPU_TEMP_TJMAX,
            MOS1_TEMP,
            MOS2_TEMP,
            MOS3_TEMP,
            MOS4_TEMP,
            MOS5_TEMP,
            MOS6_TEMP,
            MOS7_TEMP,
            MOS8_TEMP,
            MOS9_TEMP,
            MOS10_TEMP,
            VDDP_VOLT
        }
    }
}
