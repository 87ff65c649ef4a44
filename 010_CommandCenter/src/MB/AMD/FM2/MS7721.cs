using System;
using System.Collections.Generic;
using System.Linq;

using CommandCenter.Class;
using CommandCenter.CPU.AMD.FM2.FM2CPU;
using CommandCenter.DDR.Timing;
using CommandCenter.UPI;
using ExtensionMethods;

namespace CommandCenter.MB.AMD.FM2
{
    /// <summary>
    /// Holds two kinds of state: service and helper objects built once by the constructor, and m_
    /// cache fields that getters refresh only when called with bHWAction true; a call with false
    /// returns whatever the last refresh left, or the field's initial value if no refresh has
    /// happened yet.
    /// </summary>
    class MS7721 : Mainboard
    {
        #region Private Field

        /// <summary>
        /// Last values read by getVol for CPU_PLL, CPU_NB_PLL, PCH_IO, PCH_PLL, PCH_CLOCK and
        /// DRAM_P2, kept in table units of 1/100000 V; getVol divides by 100000 on return, so a
        /// stored 110000 comes back as 1.1.
        /// </summary>
        private long m_Vol1, m_Vol2, m_Vol3, m_Vol4, m_Vol5, m_Vol6;
        /// <summary>
        /// Same caching for the reference items CPU_REF, CPU_NB_REF, CPU_PLL_REF,
        /// CPU_PLL_OC_VOLTAGE, VTT_REF and DRAM_PEX in that order; getVol returns m_RefVol5 for
        /// VTT_REF without refreshing it.
        /// </summary>
        private float m_RefVol1, m_RefVol2, m_RefVol3, m_RefVol4, m_RefVol5, m_RefVol6;
        /// <summary>
        /// Stored multiplied by VOLT_UNIT so that getVol's final division by 100000 hands back the
        /// plain frequency figure; a computed 1600 is stored as 160000000.
        /// </summary>
        private float m_GPUFrequency;
        /// <summary>
        /// Raw monitor readings for POWERCARD3, POWERCARD5, POWERCARD12 and CPUM_VOLTAGE; getVol
        /// multiplies them by 100 and then divides by 100000, a net division by 1000.
        /// </summary>
        private float m_HWVol1, m_HWVol2, m_HWVol3, m_HWVol4;
        /// <summary>
        /// Flags behind getPhaseLED, which returns each one inverted.
        /// </summary>
        private bool m_Led1, m_Led2, m_Led3, m_Led4, m_Led5, m_Led6, m_Led7;

        // SuperIO related
        private CommandCenter.Class.Class_INI read_INI = null;
        /// <summary>
        /// Service objects through which every hardware, BIOS and settings access goes; all are
        /// assigned in the constructor before the helpers below are built from them.
        /// </summary>
        private CommandCenter.Class.Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        private CommandCenter.Class.Class_MSISMBService Class_MSISMBService = null;
        private CommandCenter.Class.Class_PELRAVELClockService Class_PELRAVELClockService = null;
        private CommandCenter.Class.Class_MSICPUService Class_MSICPUService = null;
        private CommandCenter.Class.Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        private CommandCenter.Class.Class_MSIDDRService Class_MSIDDRService = null;
        private CommandCenter.Class.Class_MSIWMIService Cass_MSIWMIService = null;

        /// <summary>
        /// Helpers built from the same services: ddrtiming serves the memory timing calls, CPU
        /// builds the GPU ratio, CPU ratio and base clock tables, and uP1618 handles the VCore
        /// offset, the phase checks and writes, and the VTT_REF table and writes.
        /// </summary>
        private DDRTIMING ddrtiming = null;
        private CommandCenter.CPU.CPU CPU = null;
        private uP1618 uP1618 = null;

        /// <summary>
        /// Cached sensor voltages in volts, each refreshed by its get...SensorVolt method when
        /// bHWAction is true.
        /// </summary>
        private float m_CPUSensorVolt = 0;
        private float m_33SensorVolt = 0;
        private float m_5SensorVolt = 0;
        private float m_12SensorVolt = 0;
        private float m_GPUSensorVolt = 0;
        /// <summary>
        /// Shared by getCPUMutilper and getCPUsetMutilper: whichever refreshed it last decides what
        /// both return when called with bHWAction false.
        /// </summary>
        private float m_CPUMutilper = 0;

        /// <summary>
        /// m_CoreNo is written only by getCPUCoreAndThreadNumber and is passed to the per-core
        /// calls (core temperatures, turbo ratios, ratio writes); until that method runs it stays
        /// 0.
        /// </summary>
        private int m_OCGenie = 0, m_CoreNo = 0, m_ThreadNo = 0;
        /// <summary>
        /// Temperature caches; the DRMOS fields receive fixed numbers in getTemp rather than
        /// readings.
        /// </summary>
        private int m_CPUTemp = 0, m_SYSTemp = 0, m_NBTemp = 0,
                m_MOSTemp1 = 0, m_MOSTemp2 = 0, m_MOSTemp3 = 0, m_MOSTemp4 = 0, m_MOSTemp5 = 0,
                m_MOSTemp6 = 0, m_MOSTemp7 = 0, m_MOSTemp8 = 0, m_MOSTemp9 = 0, m_MOSTemp10 = 0;

        /// <summary>
        /// Fan speed caches; the getters report a stored 65535 as 0 but keep 65535 in the field.
        /// </summary>
        private int m_CPUFan = 0, m_SYSFan1 = 0, m_SYSFan2 = 0, m_SYSFan3 = 0, m_SYSFan4 = 0, m_SYSFan5 = 0;

        private double m_Iin = 0, m_Iout = 0, m_Vin = 0, m_Vout = 0;
        // current phase count in phase bios when boot
        private int m_Phase1 = 0, m_Phase2 = 0, m_Phase3 = 0, m_Phase4 = 0, m_Phase5 = 0, m_Phase6 = 0;
        private int m_svid = 0;

        /// <summary>
        /// Mode numbers stored by setGPMode and setOCMode; runGPMode acts on GPMode values 0, 1 and
        /// 2 and does nothing for any other value.
        /// </summary>
        private int GPMode = 0;
        private int OCMode = 0;

        /// <summary>
        /// Position and item id of the item whose label contains VTT, filled by the constructor
        /// scan; -1 means no match, and runGPMode skips its VTT write while either one is negative.
        /// </summary>
        private int vtt = -1;
        private int vttVol = -1;

        // mb product
        private string mb = "";

        /// <summary>
        /// Selection lists filled by buildTable and copied into callers' lists by getVolCount; they
        /// are only ever appended to.
        /// </summary>
        List<string> csFanThreshold = new List<string>();
        List<string> csFanCtl = new List<string>();
        List<string> csPhase1 = new List<string>();
        List<string> csPhase2To6 = new List<string>();
        List<string> csRatio = new List<string>();
        /// <summary>
        /// Fixed byte sequences from buildPhaseLimit and buildPhaseConfig; apsconfig is handed to
        /// uP1618 on every auto-phase check and phase 1 write, so it must be filled before those
        /// calls.
        /// </summary>
        List<Byte> apslimit = new List<Byte>();
        List<Byte> apsconfig = new List<Byte>();

        /// <summary>
        /// Per-fan limits, five entries of 1000 after initFanLimit; getFanLimit and setFanLimit
        /// index it directly, so before that call the List indexer throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        List<int> FanLimit = new List<int>();

        List<int> DefaultValue = new List<int>();
        List<int> hw1DefaultValue = new List<int>();
        /// <summary>
        /// Scratch list reused by GetCurrentCoreRatio and GetCurrentCoreFrequency for their
        /// fallback ratios; each of them clears it before refilling.
        /// </summary>
        List<int> TurboRatio = new List<int>();
        /// <summary>
        /// Passed by reference to every BIOS item lookup, including the GPU engine lookup in the
        /// constructor, so all of them share this one list.
        /// </summary>
        List<string> slTemp = new List<string>();

        #endregion Private Field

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
            DRMOS10 = 0x1A
        }

        /// <summary>
        /// Channel codes passed to getPowerCardValue by the amp and watt formatters; each code also
        /// selects its own scaling formula in getPowerCardWattValue(int).
        /// </summary>
        private enum POWERCARD
        {
            V1 = 0x20,
            V2 = 0x21,
            V3 = 0x22
        }

        #region Private Constant

        /// <summary>
        /// Board id and version stored by setMBID; this class only hands them back.
        /// </summary>
        private int MBID = 0;
        private int MBVER = 0;

        private string sMB = "";
        /// <summary>
        /// Text of the GPU engine frequency BIOS item, read in the constructor; getVol uses it when
        /// the CMOS frequency field is 0 or 0x7F.
        /// </summary>
        private string GPUEngine = "";

        // voltage relative
        private enum DEVICE_SLAVE_ADDRESS
        {
            /// <summary>
            /// Bus addresses and register ports for the SMBus voltage devices, cast to int or byte
            /// where used. Several members share a value, such as VOL1_SLV and VOL2_SLV at 0x20,
            /// which C# enums allow; each VOLn or REFVOLn pair gives the address and register that
            /// one item reads and writes.
            /// </summary>
            CLOCK_GEN = 0xD2,               // 11010010
            VOL1_SLV = 0x20, VOL1_PORT = 0x01,
            VOL2_SLV = 0x20, VOL2_PORT = 0x02,
            VOL3_SLV = 0x50, VOL3_PORT = 0x03,
            VOL4_SLV = 0x50, VOL4_PORT = 0x01,
            VOL5_SLV = 0x50, VOL5_PORT = 0x02,
            VOL6_SLV = 0XFF, VOL6_PORT = 0xFF,

            REFVOL1_SLV = 0x22, REFVOL1_PORT = 0x02,
            REFVOL2_SLV = 0x22, REFVOL2_PORT = 0x03,
            REFVOL3_SLV = 0x24, REFVOL3_PORT = 0x01,
            REFVOL4_SLV = 0x24, REFVOL4_PORT = 0x02,
            REFVOL5_SLV = 0x20, REFVOL5_PORT = 0x03,
            REFVOL6_SLV = 0XFF, REFVOL6_PORT = 0xFF,

            CPU_PHASE = 0x8A,   // 10001010

            POWER_METER = 0xB4,

            POWERGEN = 0X00,

            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A
        }

        /// <summary>
        /// Warning limits in the same units as the table they are compared with: Vol1_Upper 203650
        /// against vt.Vol1 is 2.0365 V, while the FSB pair is compared with vt.FSB values directly.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            FSB_Upper = 130,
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

        private const int VOLTAGE = 0;
        private const int OVERVOTAGE = 20000;
        /// <summary>
        /// Divisor that turns a table entry into volts for display, as in 110000 / 100000 = 1.1000.
        /// </summary>
        private const int VOLT_UNIT = 100000;
        private const int VOLT_STEP = 8;

        #endregion Private Constant

        #region Ctor

        /// <summary>
        /// Builds the board object in dependency order: the product string first, because the
        /// chipset string derived from it feeds the comm service and the CPU helper; then the
        /// services; then the helpers that take those services; then the BIOS lookup, tables, phase
        /// bytes and fan defaults that later calls index into.
        /// </summary>
        public MS7721(string _sMB)
        {
            #region Setting Interior Field

            // Board name argument kept as given.
            sMB = _sMB;

            Cass_MSIWMIService = new Class_MSIWMIService();
            // Product string used for every chipset decision; SystemInfor derives MB_SERIES and
            // NB_Series from it with the same rule.
            mb = Cass_MSIWMIService.get_MotherBoardProduct();

            // The chipset string is the first match of A88, A85 or A75 in the product string,
            // giving A88X, A85X or A75, and A55 when none appears; a product text containing A85
            // but not A88 yields A85X.
            Class_PELRAVELCommService = new CommandCenter.Class.Class_PELRAVELCommService("AMD", (mb.IndexOf("A88") != -1 ? "A88X" : (mb.IndexOf("A85") != -1 ? "A85X" : (mb.IndexOf("A75") != -1 ? "A75" : "A55"))),
                                                                                1, 0, 0, 0, 0,
                                                                                92, 90, 2);
            // Settings file that setFanTempControl writes and GetDefaultFanMode reads for the
            // SYS_FAN3 to SYS_FAN5 default modes.
            read_INI = new CommandCenter.Class.Class_INI(@"C:\PELRAVEL\Command Center\PELRAVELSuperIO.cfg");
            Class_PELRAVELSuperIOService = new CommandCenter.Class.Class_PELRAVELSuperIOService();
            Class_MSISMBService = new CommandCenter.Class.Class_MSISMBService();
            Class_PELRAVELClockService = new CommandCenter.Class.Class_PELRAVELClockService("IDT9LRS4850", "AMD");
            Class_MSICPUService = new CommandCenter.Class.Class_MSICPUService();
            Class_MSIBIOSDataService = new CommandCenter.Class.Class_MSIBIOSDataService();
            Class_MSIDDRService = new CommandCenter.Class.Class_MSIDDRService();
            Cass_MSIWMIService = new CommandCenter.Class.Class_MSIWMIService();
            // The CPU helper receives the same chipset string as the comm service and is later
            // asked by buildTable to fill the GPU ratio, CPU ratio and base clock tables.
            CPU = new FM2CPU(Class_PELRAVELCommService, Class_MSICPUService, "7721", "1", mb.IndexOf("A88") != -1 ? "A88X" : (mb.IndexOf("A85") != -1 ? "A85X" : (mb.IndexOf("A75") != -1 ? "A75" : "A55")));
            // SystemInfor(MB) runs here inside the constructor; it returns a constant and needs
            // nothing but mb, which is already set.
            ddrtiming = new DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService,
                                       SystemInfor((int)eItem.MB, 0), 2, false);
            uP1618 = new uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);
            #endregion Setting Interior Field

            // Retries the GPU engine BIOS lookup until it reports the item and returns text.
            // rettimes is checked after each attempt and the loop breaks once it exceeds 5, so
            // there are at most seven lookups, each followed by a wait of about 100 ms; GPUEngine
            // can still be empty afterwards.
            bool hasitem = false;
            int rettimes = 0;
            while (!hasitem || GPUEngine == "")
            {
                GPUEngine = Class_MSIBIOSDataService.GetBIOS(ref slTemp, "Adjust GPU Engine Frequency", ref hasitem);
                // A thread joining itself cannot complete, so this call only blocks for its 100 ms
                // timeout.
                System.Threading.Thread.CurrentThread.Join(100);

                if (rettimes > 5)
                {
                    break;
                }
                rettimes++;
            }

            #region Build Voltage Table

            // Runs buildTable for every int from GPU_RATIO through CPU_PHASE2, which in eItem
            // order are GPU_RATIO, CPU_PLLPV, MB_SERIES, FAN_THRESHOLD, CPU_PHASE1 and CPU_PHASE2;
            // MB_SERIES has no case in buildTable. Reordering eItem or inserting members inside
            // this range changes what the constructor builds, and items such as CPU_PLL or CPU_FAN
            // lie outside the range.
            System.Threading.Tasks.Parallel.For((int)eItem.GPU_RATIO, (int)eItem.CPU_PHASE2 + 1, (i) =>
            {
                this.buildTable(i);
            });

            // Scans item ids 7 to 12 for one whose SystemInfor label contains VTT; getVol stores
            // that item's current table position in vtt and the id goes to vttVol, and a later
            // match overwrites an earlier one.
            int NBVoltage = 0;
            for (NBVoltage = 7; NBVoltage <= 12; NBVoltage++)
            {
                if (this.SystemInfor(NBVoltage, 0).ToUpper().IndexOf("VTT") > -1)
                {
                    this.getVol(NBVoltage, ref this.vtt, true);
                    this.vttVol = NBVoltage;
                }
            }

            // The phase bytes must exist before checkCPUAutoPhase or setPhase1 hand apsconfig to
            // uP1618.
            buildPhaseLimit();
            buildPhaseConfig();

            // DefaultValue indices used later: [0] fan mode, [1..12] ramp and temperature bytes
            // for three fans, [13..15] fan control. hw1DefaultValue holds the
            // SYS_FAN3/4 defaults.
            Class_PELRAVELSuperIOService.hw_getDefaultValue(ref DefaultValue);
            // The SYS_FAN3 and SYS_FAN4 defaults come from a separate call; getDefaultFanControl
            // reads them as hw1DefaultValue[0] and [1].
            Class_PELRAVELSuperIOService.hw1_getDefaultValue(ref hw1DefaultValue);

            #endregion Build Voltage Table
        }
        #endregion Ctor

        #region Set Board Product
        /// <summary>
        /// Builds the DDR timing ranges inside ddrtiming, a step the constructor does not take.
        /// </summary>
        public override void DelayLoading()
        {
            this.ddrtiming.BuildTimingRange();
        }

        /// <summary>
        /// Stores board id and version for the getters; the version defaults to 1 when omitted.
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

        #endregion Set Board Product

        #region Build Phase Table
        // hardware phase setting value
        private void buildPhaseLimit()
        {
            // Five fixed limit bytes in this order; the list is not cleared first, so a second
            // call would append another five.
            apslimit.Add(0x4F);
            apslimit.Add(0x38);
            apslimit.Add(0x1F);
            apslimit.Add(0x08);
            apslimit.Add(0x04);
        }
        // hardware phase config
        private void buildPhaseConfig()
        {
            // Three fixed config bytes whose order is kept as added, since the list is passed
            // whole to uP1618.
            apsconfig.Add(0x45);
            apsconfig.Add(0x23);
            apsconfig.Add(0x01);
        }
        #endregion Build Phase Table

        #region Fan Limit
        public override void initFanLimit()
        {
            // Appends five limits of 1000, one per fan id 0 to 4; the list is not cleared, so
            // calling this twice leaves ten entries and ids 5 to 9 become valid.
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
        }

        public override int getFanLimit(int fanid)
        {
            // fanid must be 0 to 4 after initFanLimit; any other index makes the List indexer
            // throw ArgumentOutOfRangeException.
            return FanLimit[fanid];
        }

        public override void setFanLimit(int fanid, int fanrpm)
        {
            // Overwrites an existing slot only; it cannot add a new fan id.
            FanLimit[fanid] = fanrpm;
        }
        #endregion Fan Limit

        #region Timing & VDIMM

        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<Byte> bDIMM)
        {
            // VDIMM and RAS ranges come from ddrtiming; every other timing id goes to the DDR
            // service.
            if (Timing == (int)eDDR_Timing.DDR_TIMING_VDIMM || Timing == (int)eDDR_Timing.DDR_TIMING_RAS)
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }

        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string strRet = "";

            // The value text comes from ddrtiming unchanged; Channel defaults to 0.
            strRet = ddrtiming.GetValue(Timing, Channel);

            return strRet;
        }

        public override void SetChannel(int iChannel)
        {
            // Forwards the channel choice to ddrtiming.
            ddrtiming.setchannel(iChannel);
        }

        public override void SetTimingValue(int Timing, string value, int Channel = 0)
        {
            // Writes through ddrtiming with the given channel; no range or format check happens
            // here.
            ddrtiming.setHaswellTimingValue(Timing, value, Channel);
        }

        public override ExtensionMethods.MyExtensions.DDRData GetDDRData(Byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }

        #endregion Timing & VDIMM

        #region CPU Freq
        /// <summary>
        /// Finds the memory ratio from a 5-bit ratio id in PCI configuration space, writing a
        /// select value first, then returns the DRAM frequency for base clock blck and passes the
        /// ratio back through ratio. The ids use one of two formulas, ratio*2*blck for the 10000
        /// cases and (ratio*2*13333 + 5)*blck/10000 for the 13333 cases, truncated to int.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            uint[] ints = new uint[4];
            // CPUID leaf 1 fills ints; ints[0] holds the family and model bits compared below.
            Class_MSICPUService.CPUID(ref ints, 1u);

            // Get CPU Stepping
            int cpustep = 0;
            uint cpuversion = 0;
            // The mask 0xFF0FF0 clears bits 0-3 and 12-15, so CPUs that differ only in those bits
            // map to the same cpustep; an unmatched value leaves cpustep 0, which takes the else
            // path further down.
            if (ints != null)
                cpuversion = ints[0] & 0xFF0FF0;

            if (cpuversion == 0x610F00)
                cpustep = 1;    // Ax
            else if (cpuversion == 0x610F30)
                cpustep = 2;    // Bx
            else if (cpuversion == 0x630F00 || cpuversion == 0x630F80)
                cpustep = 3;    // KV
            else if (cpuversion == 0x700F00)
                cpustep = 4;    // DDR4


            // Check Turbo Mode
            uint cputurbo = Class_PELRAVELCommService.readPCICFG(0x00, 0x01, 0x18, 0x10C);
            // Clears bits 0-2 of the select register at offset 0x10C and writes it back before the
            // ratio read at 0x094; the written value is not restored afterwards.
            cputurbo &= 0xF8;
            Class_PELRAVELCommService.writePCICFG(0x00, 0x01, 0x18, 0x10C, cputurbo);

            uint ratioId = 0;
            ratioId = Class_PELRAVELCommService.readPCICFG(0x00, 0x02, 0x18, 0x094);
            // Only the low 5 bits form the ratio id matched by the switch.
            ratioId &= 0x1F;
            // A zero id triggers a second read: cpustep 2 sets bit 0 and reads offset 0x194, any
            // other cpustep sets bits 0-1 and reads 0x094 again; either way the select register
            // keeps the new value.
            if (ratioId == 0)
            {
                if (cpustep == 2)
                {
                    cputurbo |= 0x01;
                    Class_PELRAVELCommService.writePCICFG(0x00, 0x01, 0x18, 0x10C, cputurbo);
                    ratioId = Class_PELRAVELCommService.readPCICFG(0x00, 0x02, 0x18, 0x194);
                }
                else
                {
                    cputurbo |= 0x03;
                    Class_PELRAVELCommService.writePCICFG(0x00, 0x01, 0x18, 0x10C, cputurbo);
                    ratioId = Class_PELRAVELCommService.readPCICFG(0x00, 0x02, 0x18, 0x094);
                }
                ratioId &= 0x1F;
            }

            int ddrFreq = 0;

            try
            {
                // Ids not listed leave ratio as the caller passed it and return 0; id 0x1F sets
                // ratio to 12 but still returns 0.
                switch (ratioId)
                {
                    case 0x02:
                        ratio = 1.0;
                        // Example: blck 100 gives (1.0*2*10000)*100/10000 = 200.
                        ddrFreq = (int)(((ratio * 2 * 10000) + 0) * blck / 10000);
                        break;
                    case 0x04:
                        ratio = 2.5;
                        // Example: blck 100 gives (2.5*2*13333 + 5)*100/10000 = 66670*100/10000 =
                        // 666.7, truncated to 666.
                        ddrFreq = (int)(((ratio * 2 * 13333) + 5) * blck / 10000);
                        break;
                    case 0x06:
                        ratio = 4.0;
                        ddrFreq = (int)(((ratio * 2 * 10000) + 0) * blck / 10000);
                        break;
                    case 0x0A:
                        ratio = 4.0;
                        ddrFreq = (int)(((ratio * 2 * 13333) + 5) * blck / 10000);
                        break;
                    case 0x0E:
                        ratio = 5.0;
                        // Example: blck 100 gives (133330 + 5)*100/10000 = 1333.35, truncated to
                        // 1333.
                        ddrFreq = (int)(((ratio * 2 * 13333) + 5) * blck / 10000);
                        break;
                    case 0x12:
                        ratio = 8.0;
                        ddrFreq = (int)(((ratio * 2 * 10000) + 0) * blck / 10000);
                        break;
                    case 0x16:
                        ratio = 7.0;
                        ddrFreq = (int)(((ratio * 2 * 13333) + 5) * blck / 10000);
                        break;
                    case 0x19:
                        ratio = 10.5;
                        ddrFreq = (int)(((ratio * 2 * 10000) + 0) * blck / 10000);
                        break;
                    case 0x1A:
                        ratio = 8.0;
                        ddrFreq = (int)(((ratio * 2 * 13333) + 5) * blck / 10000);
                        break;
                    case 0x1F:
                        ratio = 12.0;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception)
            {
                // Any exception inside the switch yields 0, while ratio keeps whatever the switch
                // had already assigned.
                ddrFreq = 0;
            }

            return ddrFreq;
        }

        public override bool LockMAXCPURatio()
        {
            uint u_FFlag = 0, u_Multiple = 0;

            // Read
            u_FFlag = Class_PELRAVELCommService.readMSR(0xC0010071, ref u_Multiple);

            long i_RatioL = (long)u_Multiple;

            // Bits 17-22 of the value returned through u_Multiple form the flag, and any nonzero
            // value counts as locked. Example: 0x00040000 gives (0x40000 >> 17) & 0x3F = 2, so the
            // result is true.
            long i_LockFlag = (i_RatioL >> 17) & 0x3F;

            return (i_LockFlag > 0) ? true : false;
        }

        public override int getCPUCoreFreq()
        {
            // Both factors are truncated to int before multiplying: a clock of 99.8 and a
            // multiplier of 35.5 give 99 * 35 = 3465. The multiplier is the cached value, not a
            // fresh read.
            int CPUCoreFreq = (int)getCPUClock() * (int)getCPUMutilper();
            return CPUCoreFreq;
        }

        public override float getCPUMutilper(bool bHWAction = false)
        {
            // Only a true flag queries the CPU service; otherwise the shared cache is returned,
            // which may hold a value stored by getCPUsetMutilper.
            if (bHWAction)
            {
                m_CPUMutilper = Class_MSICPUService.getCPUMutilper();
            }
            return m_CPUMutilper;
        }

        public override float getDefaultCPUMutilper()
        {
            float defaultCPUMutilper = 0f;
            // The service fills the default through a ref argument; if it leaves it untouched the
            // result is 0.
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref defaultCPUMutilper);
            return defaultCPUMutilper;
        }

        public override float getCPUsetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                // Writes the same cache as getCPUMutilper, so the two getters cannot hold separate
                // values.
                m_CPUMutilper = Class_MSICPUService.GetCPUsetMutilper();
            }
            return m_CPUMutilper;
        }

        #endregion CPU Freq

        #region CPU Core
        public override void getDCPUlimit(ref List<float> value)
        {
            float defaultCPUlimit = 0f;
            int nCPUcoreN = 0, nCPUCoreCnt = 0;

            // Only the core count is used. One default limit per core is appended to value, which
            // is not cleared first, so existing entries stay in front.
            getCPUCoreAndThreadNumber(ref nCPUcoreN, ref nCPUCoreCnt);
            for (int i = 0; i < nCPUcoreN; i++)
            {
                // Keys are Core1Raiolimit, Core2Raiolimit and so on, spelled as here; the same
                // float is reused across iterations, so a core whose lookup leaves it unchanged
                // repeats the previous core's value.
                Class_MSICPUService.GetDefaultValue(string.Format("Core{0}Raiolimit", i + 1), ref defaultCPUlimit);
                value.Add(defaultCPUlimit);
            }
        }

        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            // Besides returning the counts, this is the only place that sets m_CoreNo and
            // m_ThreadNo; bHWAction is ignored and the service is always queried.
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }

        public override List<int> getCoreTemperature()
        {
            // Passes the cached core count, which is 0 until getCPUCoreAndThreadNumber has run.
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }

        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            int iTemp = 0;
            // The service fills TurboRatioLimit and the maximum ratio; bIsP67 is not used, and the
            // int result is cast to uint, so a negative value would wrap to a large number.
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref iTemp, ref TurboRatioLimit, bHWAction);
            return (uint)iTemp;
        }

        public override void getDefaultCPUTurboRatio(ref List<float> TurboRatioLimit)
        {
            // Clears the list and adds the default CPU multiplier once per cached core; its table
            // position comes from getVolDefault, which yields -1 when the stored ratio is not in
            // vt.Multiplier.
            TurboRatioLimit.Clear();

            for (int i = 0; i < m_CoreNo; i++)
            {
                TurboRatioLimit.Add(vt.Multiplier[(int)getVolDefault((int)eItem.CPU_RATIO)]);
            }
        }
        #endregion CPU Core

        #region Clock relative
        public override double GetCurrentBaseClock()
        {
            // Reads the clock service on each call; getCPUClock does not look at the true flag.
            return getCPUClock(true);
        }

        public override double GetCurrentFrequency()
        {
            return Class_PELRAVELClockService.GetCurrentFrequency();
        }

        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            // The clock service is the primary source; the block below is a fallback used when it
            // returns no entries or a negative first ratio.
            List<double> Ret = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);

            if (Ret.Count == 0 || Ret[0] < 0)
            {
                Ret.Clear();
                TurboRatio.Clear();
                // Refreshes TurboRatio from hardware, then copies the first iCoreNo entries, at
                // most eight; iCoreNo 4 copies TurboRatio[0] to [3]. TurboRatio must hold at least
                // that many entries.
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (iCoreNo > 0)
                    Ret.Add(TurboRatio[0]);
                if (iCoreNo > 1)
                    Ret.Add(TurboRatio[1]);
                if (iCoreNo > 2)
                    Ret.Add(TurboRatio[2]);
                if (iCoreNo > 3)
                    Ret.Add(TurboRatio[3]);
                if (iCoreNo > 4)
                    Ret.Add(TurboRatio[4]);
                if (iCoreNo > 5)
                    Ret.Add(TurboRatio[5]);
                if (iCoreNo > 6)
                    Ret.Add(TurboRatio[6]);
                if (iCoreNo > 7)
                    Ret.Add(TurboRatio[7]);
            }

            return Ret;
        }

        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            // Same fallback rule as GetCurrentCoreRatio, with each ratio turned into a frequency.
            List<double> Ret = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);

            if (Ret.Count == 0 || Ret[0] < 0)
            {
                Ret.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                // Each fallback entry is a ratio times a fresh getCPUClock read, so ratio 38 at
                // 100.0 gives 3800; cores past the eighth get no entry.
                if (iCoreNo > 0)
                    Ret.Add((double)TurboRatio[0] * getCPUClock(true));
                if (iCoreNo > 1)
                    Ret.Add((double)TurboRatio[1] * getCPUClock());
                if (iCoreNo > 2)
                    Ret.Add((double)TurboRatio[2] * getCPUClock());
                if (iCoreNo > 3)
                    Ret.Add((double)TurboRatio[3] * getCPUClock());
                if (iCoreNo > 4)
                    Ret.Add((double)TurboRatio[4] * getCPUClock());
                if (iCoreNo > 5)
                    Ret.Add((double)TurboRatio[5] * getCPUClock());
                if (iCoreNo > 6)
                    Ret.Add((double)TurboRatio[6] * getCPUClock());
                if (iCoreNo > 7)
                    Ret.Add((double)TurboRatio[7] * getCPUClock());
            }

            return Ret;
        }
        #endregion Clock relative

        #region XTU Flag
        public override Int64 checkOVSwitch()
        {
            return 0;
        }
        #endregion XTU Flag

        #region Volt Definition
        public override Int64 getVCoreVID()
        {
            return 0;
        }

        public override Int64 getVCoreOffset()
        {
            // Reads the offset from uP1618 at the VOL1 bus address with a second argument of 0.
            return uP1618.getVCoreOffset((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0);
        }
        #endregion Volt Definition

        public override Int64 checkCPUOVSwitch()
        {
            return 0;
        }


        #region Hardware Monitor
        /// <summary>
        /// CPU and system temperatures come from the cache, refreshed only when bHWAction is true
        /// and SystemInfor names the item; the two core temperature items are always read live,
        /// NB_TEMP is always 0, and an id without a case gives 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int iRet = 0;
            switch (Temp)
            {
                case (int)eItem.CPU_TEMP:
                    if (bHWAction && SystemInfor((int)eItem.CPU_TEMP, 0) != "")
                        m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetTemperature((byte)eSuperIoCmd.hwmonitor.CPU_Temp);
                    iRet = m_CPUTemp;
                    break;
                case (int)eItem.SYSTEM_TEMP:
                    if (bHWAction && SystemInfor((int)eItem.SYSTEM_TEMP, 0) != "")
                        m_SYSTemp = Class_PELRAVELSuperIOService.hw_GetTemperature((byte)eSuperIoCmd.hwmonitor.System_Temp);
                    iRet = m_SYSTemp;
                    break;
                case (int)eItem.NB_TEMP:
                    iRet = 0;
                    break;
                case (int)eItem.CPU_CORE_TEMP:
                    iRet = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case (int)eItem.CPU_CORE_TEMP_VS_TJMAX:
                    iRet = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                // The DrMOS cases store fixed numbers rather than readings: 0x14 (20) for DRMOS1,
                // rising by 5 to 0x41 (65) for DRMOS10, and only when SystemInfor returns text for
                // that item.
                case (int)eItem.DRMOS1:
                    if (bHWAction && SystemInfor((int)eItem.DRMOS1, 0) != "")
                        m_MOSTemp1 = 0x14;
                    iRet = m_MOSTemp1;
                    break;
                case (int)eItem.DRMOS2:
                    if (bHWAction && SystemInfor((int)eItem.DRMOS2, 0) != "")
                        m_MOSTemp2 = 0x19;
                    iRet = m_MOSTemp2;
                    break;
                case (int)eItem.DRMOS3:
                    if (bHWAction && SystemInfor((int)eItem.DRMOS3, 0) != "")
                        m_MOSTemp3 = 0x1E;
                    iRet = m_MOSTemp3;
                    break;
                case (int)eItem.DRMOS4:
                    if (bHWAction && SystemInfor((int)eItem.DRMOS4, 0) != "")
                        m_MOSTemp4 = 0x23;
                    iRet = m_MOSTemp4;
                    break;
                case (int)eItem.DRMOS5:
                    if (bHWAction && SystemInfor((int)eItem.DRMOS5, 0) != "")
                        m_MOSTemp5 = 0x28;
                    iRet = m_MOSTemp5;
                    break;
                case (int)eItem.DRMOS6:
                    if (bHWAction && SystemInfor((int)eItem.DRMOS6, 0) != "")
                        m_MOSTemp6 = 0x2D;
                    iRet = m_MOSTemp6;
                    break;
                case (int)eItem.DRMOS7:
                    if (bHWAction && SystemInfor((int)eItem.DRMOS7, 0) != "")
                        m_MOSTemp7 = 0x32;
                    iRet = m_MOSTemp7;
                    break;
                case (int)eItem.DRMOS8:
                    if (bHWAction && SystemInfor((int)eItem.DRMOS8, 0) != "")
                        m_MOSTemp8 = 0x37;
                    iRet = m_MOSTemp8;
                    break;
                case (int)eItem.DRMOS9:
                    if (bHWAction && SystemInfor((int)eItem.DRMOS9, 0) != "")
                        m_MOSTemp9 = 0x3C;
                    iRet = m_MOSTemp9;
                    break;
                case (int)eItem.DRMOS10:
                    if (bHWAction && SystemInfor((int)eItem.DRMOS10, 0) != "")
                        m_MOSTemp10 = 0x41;
                    iRet = this.m_MOSTemp10;
                    break;
            }
            return iRet;
        }
        #endregion Hardware Monitor


        #region Volt Relative
        /// <summary>
        /// Clears csItem and fills it with display strings for the item. The return value is the
        /// entry count only in cases that set iRet; the CPU_PLLPV, FAN_THRESHOLD, phase and fan
        /// cases leave it 0, so for those callers must use csItem.Count.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int iRet = 0;
            switch (Vol)
            {
                case (int)eItem.GPU_RATIO:
                    iRet = vt.GPURatio.Count();
                    for (int i = 0; i < iRet; i++)
                    {
                        // GPU ratios show one decimal, so 12 becomes 12.0.
                        string temp = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, temp);
                    }
                    break;
                case (int)eItem.CPU_PLLPV:
                    for (int i = 0; i < vt.PLLOverride.Count(); i++)
                    {
                        csItem.Insert(i, vt.PLLOverride[i]);
                    }
                    break;
                case (int)eItem.CPU_RATIO:
                    iRet = vt.Multiplier.Count();
                    for (int i = 0; i < iRet; i++)
                    {
                        string temp = string.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, temp);
                    }
                    break;
                case (int)eItem.FSB:
                    iRet = vt.FSB.Count();
                    for (int i = 0; i < iRet; i++)
                    {
                        string temp = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, temp);
                    }
                    break;
                case (int)eItem.CPU_PLL:
                    iRet = vt.Vol1.Count();
                    for (int i = 0; i < iRet; i++)
                    {
                        string temp;
                        // A -1 entry marks Auto; other entries are shown in volts with four
                        // decimals, so 111250 becomes 1.1125.
                        if (vt.Vol1[i] == -1)
                            temp = "Auto";
                        else
                            temp = string.Format("{0:0.0000}", vt.Vol1[i] / (double)VOLT_UNIT);

                        csItem.Insert(i, temp);
                    }
                    break;
                case (int)eItem.CPU_NB_PLL:
                    iRet = vt.Vol2.Count();
                    for (int i = 0; i < iRet; i++)
                    {
                        string temp = string.Format("{0:0.0000}", vt.Vol2[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, temp);
                    }
                    break;
                case (int)eItem.PCH_IO:
                    iRet = vt.Vol3.Count();
                    for (int i = 0; i < iRet; i++)
                    {
                        string temp = string.Format("{0:0.0000}", vt.Vol3[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, temp);
                    }
                    break;
                case (int)eItem.PCH_PLL:
                    iRet = vt.Vol4.Count();
                    for (int i = 0; i < iRet; i++)
                    {
                        string temp = string.Format("{0:0.0000}", vt.Vol4[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, temp);
                    }
                    break;
                case (int)eItem.PCH_CLOCK:
                    iRet = vt.Vol5.Count();
                    for (int i = 0; i < iRet; i++)
                    {
                        string temp = string.Format("{0:0.0000}", vt.Vol5[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, temp);
                    }
                    break;
                case (int)eItem.DRAM_P2:
                    iRet = vt.Vol6.Count();
                    for (int i = 0; i < iRet; i++)
                    {
                        string temp = string.Format("{0:0.0000}", vt.Vol6[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, temp);
                    }
                    break;
                case (int)eItem.CPU_REF:
                case (int)eItem.CPU_NB_REF:
                case (int)eItem.CPU_PLL_REF:
                case (int)eItem.CPU_PLL_OC_VOLTAGE:
                case (int)eItem.DRAM_PEX:
                    // The five reference items share the single DDRRef table and therefore list
                    // identical choices.
                    iRet = vt.DDRRef.Count();
                    for (int i = 0; i < iRet; i++)
                    {
                        string temp = string.Format("{0:0.0000}", vt.DDRRef[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, temp);
                    }
                    break;
                case (int)eItem.VTT_REF:
                    iRet = vt.DDRRef5.Count();
                    for (int i = 0; i < iRet; i++)
                    {
                        string temp;
                        // Same Auto rule for VTT_REF, whose table is filled by uP1618.
                        if (vt.DDRRef5[i] == -1)
                            temp = "Auto";
                        else
                            temp = string.Format("{0:0.0000}", vt.DDRRef5[i] / (double)VOLT_UNIT);

                        csItem.Insert(i, temp);
                    }
                    break;

                // The list-based items copy prebuilt strings; a list that buildTable never filled
                // gives an empty csItem.
                case (int)eItem.FAN_THRESHOLD:
                    for (int i = 0; i < csFanThreshold.Count(); ++i)
                        csItem.Insert(i, csFanThreshold[i]);
                    break;
                case (int)eItem.CPU_PHASE1:
                    for (int i = 0; i < csPhase1.Count(); ++i)
                        csItem.Insert(i, csPhase1[i]);
                    break;
                case (int)eItem.CPU_PHASE2:
                case (int)eItem.CPU_PHASE3:
                case (int)eItem.CPU_PHASE4:
                case (int)eItem.CPU_PHASE5:
                case (int)eItem.CPU_PHASE6:
                    for (int i = 0; i < csPhase2To6.Count(); ++i)
                        csItem.Insert(i, csPhase2To6[i]);
                    break;
                case (int)eItem.CPU_FAN:
                case (int)eItem.SYS_FAN1:
                case (int)eItem.SYS_FAN2:
                case (int)eItem.SYS_FAN3:
                case (int)eItem.SYS_FAN4:
                    for (int i = 0; i < csFanCtl.Count(); ++i)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
            }

            return iRet;
        }

        public override double getCPUClock(bool bHWAction = false)
        {
            double tmp = 0;
            // The flag is not consulted, so every call is a clock service read.
            tmp = Class_PELRAVELClockService.GetClockValue();
            return tmp;

        }

        public override bool setCPUClock(double fsb, string blck = "")
        {
            // The blck argument is dropped and an empty string is passed on; the method returns
            // false whatever the clock service did.
            Class_PELRAVELClockService.SetClockValue(fsb, "");
            return false;
        }

        public override void setCPUMutilper(float value, bool SetByBios = false)
        {
            // SetByBios is passed through to the CPU service unchanged.
            Class_MSICPUService.setCPUMutilper(value, SetByBios);
        }

        public override void setCoreCPUMutilper(List<float> ratio)
        {
            // Passes m_CoreNo, which stays 0 until getCPUCoreAndThreadNumber has run.
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }

        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }

        public override int getCPUFan(bool bHWAction = false)
        {
            // A read happens only with bHWAction true and a non-empty label; 65535 is returned as
            // 0 but stays in the cache, so later cached calls also show 0.
            if (bHWAction && SystemInfor((int)eItem.CPU_FAN, 0) != "")
                m_CPUFan = Class_PELRAVELSuperIOService.hw_GetFanSpeed((byte)eSuperIoCmd.hwmonitor.CPU_FAN);
            return (m_CPUFan == 65535) ? 0 : m_CPUFan;
        }

        public override int getSYSFan1(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((int)eItem.SYS_FAN1, 0) != "")
                m_SYSFan1 = Class_PELRAVELSuperIOService.hw_GetFanSpeed((byte)eSuperIoCmd.hwmonitor.System_FAN1);
            return (m_SYSFan1 == 65535) ? 0 : m_SYSFan1;
        }

        public override int getSYSFan2(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((int)eItem.SYS_FAN2, 0) != "")
                m_SYSFan2 = Class_PELRAVELSuperIOService.hw_GetFanSpeed((byte)eSuperIoCmd.hwmonitor.System_FAN2);
            return (m_SYSFan2 == 65535) ? 0 : m_SYSFan2;
        }

        public override int getSYSFan3(bool bHWAction = false)
        {
            // SYS_FAN3 and SYS_FAN4 are read with the hw1_ calls rather than the hw_ calls used
            // for the first three fans.
            if (bHWAction && SystemInfor((int)eItem.SYS_FAN3, 0) != "")
                m_SYSFan3 = Class_PELRAVELSuperIOService.hw1_GetFanSpeed((byte)eSuperIoCmd.hwmonitor.System_FAN3);
            return (m_SYSFan3 == 65535) ? 0 : m_SYSFan3;
        }

        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((int)eItem.SYS_FAN4, 0) != "")
                m_SYSFan4 = Class_PELRAVELSuperIOService.hw1_GetFanSpeed((byte)eSuperIoCmd.hwmonitor.System_FAN4);
            return (m_SYSFan4 == 65535) ? 0 : m_SYSFan4;
        }

        public override int getSYSFan5(bool bHWAction = false)
        {
            // Assigns and returns 0 on every call.
            return this.m_SYSFan5 = 0;
        }

        /// <summary>
        /// Returns the item's value in volts, or the GPU frequency figure, by dividing a stored
        /// value by 100000 at the end. With bHWAction true and a non-empty label it reads the
        /// device register, maps the code to a table index, returns that index through pos1 and
        /// caches the table voltage.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // pos1 starts at 0, so callers get 0 whenever no hardware read happens, not the cached
            // position, and -1 when a read code is missing from the table.
            pos1 = 0;
            float fSetVol = 0;
            byte SMBVal = 0x00;
            switch (Vol)
            {
                case (int)eItem.GPU_FREQUENCY:
                    if (bHWAction && SystemInfor((int)eItem.GPU_FREQUENCY, 0) != "")
                    {
                        try
                        {
                            string sTemp = "";
                            // The IGPU frequency byte from CMOS chooses the path: values 1 to 0x7E
                            // compute the clock from READ_SMU registers, while 0 or 0x7F fall back
                            // to the BIOS text and then to the CPU service.
                            int gputype = getCMOSFunc((int)eCMOS.IGPU_Frequency, ref sTemp, false);
                            sTemp = GPUEngine;

                            if (gputype != 0x7F && gputype > 0)
                            {
                                // Get CPU Stepping
                                uint[] ints = new uint[4];
                                Class_MSICPUService.CPUID(ref ints, 1u);

                                int cpustep = 0;
                                uint cpuversion = 0;
                                if (ints != null)
                                {
                                    // Same family and model match as in GetDRAMFrequency; cpustep
                                    // 3 and 4 switch the register address below.
                                    cpuversion = ints[0] & 0xFF0FF0;
                                }

                                if (cpuversion == 0x610F00)
                                    cpustep = 1;    // Ax
                                else if (cpuversion == 0x610F30)
                                    cpustep = 2;    // Bx
                                else if (cpuversion == 0x630F00 || cpuversion == 0x630F80)
                                    cpustep = 3;    // KV
                                else if (cpuversion == 0x700F00)
                                    cpustep = 4;    // DDR4

                                uint Gfxcfggpupll = 0xFF000000;

                                if (cpustep == 3 || cpustep == 4)
                                    Gfxcfggpupll = 0xC0500000;

                                // Bits 1-6 of the register give gfxfdfrac, and the GPU clock is
                                // (gfxfdfrac + 16) times the base clock, so 16 at a clock of 100
                                // gives 3200.
                                uint gfxfdfrac = (Class_MSICPUService.READ_SMU(Gfxcfggpupll) >> 1) & 0x3F;
                                float gfxfreq = (float)(gfxfdfrac + 16) * (float)(getCPUClock(true));

                                uint coreVoltage = 0;

                                if (cpustep == 1 || cpustep == 2)
                                    coreVoltage = (Class_MSICPUService.READ_SMU(0xE0107060) & 0x3F800000) >> 23;
                                else if (cpustep == 3)
                                    coreVoltage = Class_MSICPUService.READ_SMU(0xC010706C) & 0x7F;
                                else if (cpustep == 4)
                                {
                                    uint tmp = (Class_MSICPUService.READ_SMU(0xC0107064) >> 24) & 0xFF;
                                    tmp |= (Class_MSICPUService.READ_SMU(0xC0107068) << 8) & 0xFFFFFF00;
                                    coreVoltage = (tmp & 0x3F80) >> 7;
                                }

                                // Computes gfxfreq*4/gputype rounded to the nearest whole number:
                                // the first line keeps two extra digits, a remainder of 50 or more
                                // rounds up, and /100 drops the extra digits. Example: 3200 and
                                // gputype 8 give 32000000/200 = 160000, remainder 0, result 1600.
                                int allfreqfid = (int)gfxfreq * 10000 / (gputype * 25);
                                if (allfreqfid % 100 >= 50) allfreqfid += 100;

                                allfreqfid /= 100;

                                m_GPUFrequency = allfreqfid * VOLT_UNIT;
                            }
                            else if (sTemp != "Auto" && !string.IsNullOrEmpty(sTemp))
                            {
                                // BIOS text such as 600MHz loses the unit, is parsed and is scaled
                                // by 100000 like the computed case; text that float.Parse rejects
                                // lands in the catch and gives 0.
                                sTemp = sTemp.Replace("MHz", "");
                                m_GPUFrequency = float.Parse(sTemp) * 100000;
                            }
                            else
                                m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * 100000;
                        }
                        catch (Exception)
                        {
                            m_GPUFrequency = 0;
                        }
                    }
                    fSetVol = m_GPUFrequency;
                    break;

                case (int)eItem.CPU_PLL:
                    if (bHWAction && SystemInfor((int)eItem.CPU_PLL, 0) != "")
                    {
                        SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)(DEVICE_SLAVE_ADDRESS.VOL1_SLV),
                                                                            ((int)DEVICE_SLAVE_ADDRESS.VOL1_PORT)));

                        // A read of 0x00 is treated as 0x80, the first code of the Vol1 table,
                        // which runs from 128 to 187.
                        if (SMBVal == 0x00)
                            SMBVal = 0x80;

                        // IndexOf returns -1 for a code outside the table; the range check then
                        // keeps the old cached voltage while pos1 reports -1.
                        pos1 = vt.Vol1ToSMBVal.IndexOf(SMBVal);

                        if (pos1 >= 0 && pos1 < vt.Vol1.Count())
                            m_Vol1 = vt.Vol1[pos1];
                    }

                    fSetVol = m_Vol1;
                    break;

                case (int)eItem.CPU_NB_PLL:
                    if (bHWAction && SystemInfor((int)eItem.CPU_NB_PLL, 0) != "")
                    {
                        SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)(DEVICE_SLAVE_ADDRESS.VOL2_SLV),
                                                                            ((int)DEVICE_SLAVE_ADDRESS.VOL2_PORT)));

                        // The Vol2 table runs from 128 to 160, so 0x00 is mapped to 0x80 as for
                        // CPU_PLL.
                        if (SMBVal == 0x00)
                            SMBVal = 0x80;

                        pos1 = vt.Vol2ToSMBVal.IndexOf(SMBVal);

                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];
                    }

                    fSetVol = m_Vol2;
                    break;

                case (int)eItem.PCH_IO:
                    if (bHWAction && SystemInfor((int)eItem.PCH_IO, 0) != "")
                    {
                        SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)(DEVICE_SLAVE_ADDRESS.VOL3_SLV),
                                                                            ((int)DEVICE_SLAVE_ADDRESS.VOL3_PORT)));

                        // The Vol3 table holds codes 159 down to 129 and then 0 to 127 but not
                        // 128, so a read of 0x80 is treated as 0x00, the default code.
                        if (SMBVal == 0x80)
                            SMBVal = 0x00;

                        pos1 = vt.Vol3ToSMBVal.IndexOf(SMBVal);

                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }

                    fSetVol = m_Vol3;
                    break;

                case (int)eItem.PCH_PLL:
                    if (bHWAction && SystemInfor((int)eItem.PCH_PLL, 0) != "")
                    {
                        SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)(DEVICE_SLAVE_ADDRESS.VOL4_SLV),
                                                                            ((int)DEVICE_SLAVE_ADDRESS.VOL4_PORT)));

                        // Same code mapping as PCH_IO, since Vol4 uses the same code layout.
                        if (SMBVal == 0x80)
                            SMBVal = 0x00;

                        pos1 = vt.Vol4ToSMBVal.IndexOf(SMBVal);

                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }

                    fSetVol = m_Vol4;
                    break;

                case (int)eItem.PCH_CLOCK:
                    if (bHWAction && SystemInfor((int)eItem.PCH_CLOCK, 0) != "")
                    {
                        SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)(DEVICE_SLAVE_ADDRESS.VOL5_SLV),
                                                                            ((int)DEVICE_SLAVE_ADDRESS.VOL5_PORT)));

                        // Same code mapping as PCH_IO, since Vol5 uses the same code layout.
                        if (SMBVal == 0x80)
                            SMBVal = 0x00;

                        pos1 = vt.Vol5ToSMBVal.IndexOf(SMBVal);

                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }

                    fSetVol = m_Vol5;
                    break;

                case (int)eItem.DRAM_P2:
                    if (bHWAction && SystemInfor((int)eItem.DRAM_P2, 0) != "")
                    {
                        // Here pos1 is an index returned by the SuperIO service itself and is used
                        // on vt.Vol6 directly, with no code table.
                        pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();

                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }

                    fSetVol = m_Vol6;
                    break;

                case (int)eItem.CPU_REF:
                    if (bHWAction && SystemInfor((int)eItem.CPU_REF, 0) != "")
                    {
                        SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)(DEVICE_SLAVE_ADDRESS.REFVOL1_SLV),
                                                                            ((int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT)));

                        // The reference table lacks code 0x40 (it holds 63 down to 0, then 65 to
                        // 79), so a read of 0x40 becomes 0x00.
                        if (SMBVal == 0x40)
                            SMBVal = 0x00;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(SMBVal);

                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }

                    fSetVol = m_RefVol1;
                    break;

                case (int)eItem.CPU_NB_REF:
                    if (bHWAction && SystemInfor((int)eItem.CPU_NB_REF, 0) != "")
                    {
                        SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)(DEVICE_SLAVE_ADDRESS.REFVOL2_SLV),
                                                                            ((int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT)));

                        if (SMBVal == 0x40)
                            SMBVal = 0x00;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(SMBVal);

                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol2 = vt.DDRRef[pos1];
                    }

                    fSetVol = m_RefVol2;
                    break;

                case (int)eItem.CPU_PLL_REF:
                    if (bHWAction && SystemInfor((int)eItem.CPU_PLL_REF, 0) != "")
                    {
                        SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)(DEVICE_SLAVE_ADDRESS.REFVOL3_SLV),
                                                                            ((int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT)));

                        if (SMBVal == 0x40)
                            SMBVal = 0x00;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(SMBVal);

                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol3 = vt.DDRRef[pos1];
                    }

                    fSetVol = m_RefVol3;
                    break;

                case (int)eItem.CPU_PLL_OC_VOLTAGE:
                    if (bHWAction && SystemInfor((int)eItem.CPU_PLL_OC_VOLTAGE, 0) != "")
                    {
                        SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)(DEVICE_SLAVE_ADDRESS.REFVOL4_SLV),
                                                                            ((int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT)));

                        if (SMBVal == 0x40)
                            SMBVal = 0x00;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(SMBVal);

                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol4 = vt.DDRRef[pos1];
                    }
                    fSetVol = m_RefVol4;
                    break;
                // VTT_REF does no read here and returns m_RefVol5 as it stands.
                case (int)eItem.VTT_REF:
                    fSetVol = m_RefVol5;
                    break;
                case (int)eItem.DRAM_PEX:
                    if (bHWAction && SystemInfor((int)eItem.DRAM_PEX, 0) != "")
                    {
                        // REFVOL6 address and port are both 0xFF.
                        SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)(DEVICE_SLAVE_ADDRESS.REFVOL6_SLV),
                                                                            ((int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT)));

                        if (SMBVal == 0x40)
                            SMBVal = 0x00;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(SMBVal);

                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol6 = vt.DDRRef[pos1];
                    }

                    fSetVol = m_RefVol6;
                    break;

                // POWERCARD values are raw monitor readings; getVol's *100 and final /100000 make
                // the result reading/1000, so 1200 returns 1.2.
                case (int)eItem.POWERCARD3:
                    if (bHWAction && SystemInfor((int)eItem.POWERCARD3, 0) != "")
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetVolt((byte)eSuperIoCmd.hwmonitor.Vcore);

                    fSetVol = m_HWVol1 * 100;
                    break;
                case (int)eItem.POWERCARD5:
                    // This channel's reading is doubled before it is cached.
                    if (bHWAction && SystemInfor((int)eItem.POWERCARD5, 0) != "")
                        m_HWVol2 = (Class_PELRAVELSuperIOService.hw_GetVolt(0x25) * 2);

                    fSetVol = m_HWVol2 * 100;
                    break;
                case (int)eItem.POWERCARD12:
                    if (bHWAction && SystemInfor((int)eItem.POWERCARD12, 0) != "")
                        m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetVolt(0x26);

                    fSetVol = m_HWVol3 * 100;
                    break;
                case (int)eItem.CPUM_VOLTAGE:
                    // The reading is scaled by 995/1000 here, and after getVol's *100/100000 the
                    // result is reading*995/1000000, so 1200 gives 1.194.
                    if (bHWAction && SystemInfor((int)eItem.CPUM_VOLTAGE, 0) != "")
                        m_HWVol4 = Class_PELRAVELSuperIOService.hw1_GetVINVoltage(0x11) / 1000f * 995f;

                    fSetVol = m_HWVol4 * 100;
                    break;
            }

            return fSetVol / 100000;
        }

        /// <summary>
        /// Returns the table position of each item's default as a double, or -1 when it is not
        /// found or the item has no case. Register-coded items look up their default code: 0x80 for
        /// CPU_PLL and CPU_NB_PLL (index 0), 0x00 elsewhere, which is index 31 in the Vol3, Vol4
        /// and Vol5 tables and index 63 in DDRRef.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double index = -1;
            switch (Vol)
            {
                case (int)eItem.CPU_RATIO:
                    string sTemp = "";
                    // The CMOS ratio is (byte & 0x3F) + 16, so 16 to 79; above 60 the cached CPU
                    // multiplier is looked up instead. Example: CMOS byte 0x12 gives 18 + 16 = 34,
                    // and the result is where 34 sits in vt.Multiplier.
                    byte ratio = getCMOSFunc((int)eCMOS.CPURatio, ref sTemp, false);

                    if (ratio > 60)
                        index = vt.Multiplier.IndexOf(getCPUMutilper());
                    else
                        index = vt.Multiplier.IndexOf(ratio);
                    break;
                case (int)eItem.CPU_PLL:
                    index = vt.Vol1ToSMBVal.IndexOf(0x80);
                    break;
                case (int)eItem.CPU_NB_PLL:
                    index = vt.Vol2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)eItem.PCH_IO:
                    index = vt.Vol3ToSMBVal.IndexOf(0x00);
                    break;
                case (int)eItem.PCH_PLL:
                    index = vt.Vol4ToSMBVal.IndexOf(0x00);
                    break;
                case (int)eItem.PCH_CLOCK:
                    index = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                case (int)eItem.DRAM_P2:
                    // Entry i of the Vol6 table is ((i - 200)*400 + 90000)*5/3, so 150000 sits at
                    // index 200.
                    index = vt.Vol6.IndexOf(150000L);
                    break;
                case (int)eItem.CPU_REF:
                case (int)eItem.CPU_NB_REF:
                case (int)eItem.CPU_PLL_REF:
                case (int)eItem.CPU_PLL_OC_VOLTAGE:
                case (int)eItem.DRAM_PEX:
                    index = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case (int)eItem.VTT_REF:
                    index = vt.DDRRef5ToSMBVal.IndexOf(0x00);
                    break;
            }
            return index;
        }

        /// <summary>
        /// True when the table entry at pos lies beyond the warning limit for its item; pos is not
        /// range-checked. CPU_PLL also warns below its lower limit, the other voltage items test
        /// only the upper limit, and DRAM_PEX never warns.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool ret = false;
            switch (Vtype)
            {
                case (int)eItem.FSB:
                    if ((vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper) ||
                        (vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower))
                        ret = true;
                    break;
                case (int)eItem.CPU_PLL:
                    // The lower test applies only to positive entries, so -1 (Auto) never warns.
                    // Example: 210000 exceeds 203650 and warns, and 100000 is under 103900 and
                    // warns.
                    if (vt.Vol1[pos] > (int)VOLTAGE_THRESHOLD.Vol1_Upper ||
                        (vt.Vol1[pos] < (int)VOLTAGE_THRESHOLD.Vol1_Lower && vt.Vol1[pos] > 0))
                        ret = true;
                    break;
                case (int)eItem.CPU_NB_PLL:
                    if (vt.Vol2[pos] > (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        ret = true;
                    break;
                case (int)eItem.PCH_IO:
                    if (vt.Vol3[pos] > (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        ret = true;
                    break;
                case (int)eItem.PCH_PLL:
                    if (vt.Vol4[pos] > (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        ret = true;
                    break;
                case (int)eItem.PCH_CLOCK:
                    if (vt.Vol5[pos] > (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        ret = true;
                    break;
                case (int)eItem.DRAM_P2:
                    if (vt.Vol6[pos] > (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        ret = true;
                    break;
                case (int)eItem.CPU_REF:
                case (int)eItem.CPU_NB_REF:
                case (int)eItem.CPU_PLL_REF:
                case (int)eItem.CPU_PLL_OC_VOLTAGE:
                    if (vt.DDRRef[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        ret = true;
                    break;
                case (int)eItem.VTT_REF:
                    if (vt.DDRRef5[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        ret = true;
                    break;
                case (int)eItem.DRAM_PEX:
                    ret = false;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Sets minIndex and maxIndex to the table positions nearest the lower and upper limits.
        /// OrderBy on the distance keeps the first of equally distant entries, First throws
        /// InvalidOperationException on an empty table, and IndexOf then finds the first position
        /// holding that value.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case (int)eItem.FSB:
                    // FSB needs exact matches for 100 and 130; when one is absent that end of the
                    // range opens to 0 or Count - 1.
                    minIndex = (vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1) ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = (vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1) ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (int)eItem.CPU_PLL:
                    int Vol1RetU = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                    int Vol1RetL = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Lower, p)).First();
                    if (vt.Vol1.IndexOf(Vol1RetU) > -1)
                        maxIndex = vt.Vol1.IndexOf(Vol1RetU);
                    else
                        maxIndex = 0;

                    if (vt.Vol1.IndexOf(Vol1RetL) > -1)
                        minIndex = vt.Vol1.IndexOf(Vol1RetL);
                    else
                        minIndex = 0;
                    break;
                case (int)eItem.CPU_NB_PLL:
                    int Vol2RetU = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    int Vol2RetL = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((long)74600, p)).First();
                    if (vt.Vol2.IndexOf(Vol2RetU) > -1)
                        maxIndex = vt.Vol2.IndexOf(Vol2RetU);
                    else
                        maxIndex = 0;

                    if (vt.Vol2.IndexOf(Vol2RetL) > -1)
                        minIndex = vt.Vol2.IndexOf(Vol2RetL);
                    else
                        minIndex = 0;
                    break;
                case (int)eItem.PCH_IO:
                    // Example for PCH_IO: entry i of the upper half is 110000 + i*116400/127, so i
                    // 77 gives 180573 and i 78 gives 181489; 180573 is nearest 180700 and maxIndex
                    // is 31 + 77 = 108. The lower limit 81000 is nearest the first entry 81500, so
                    // minIndex is 0.
                    int Vol3RetU = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    int Vol3RetL = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((long)81000, p)).First();
                    if (vt.Vol3.IndexOf(Vol3RetU) > -1)
                        maxIndex = vt.Vol3.IndexOf(Vol3RetU);
                    else
                        maxIndex = 0;

                    if (vt.Vol3.IndexOf(Vol3RetL) > -1)
                        minIndex = vt.Vol3.IndexOf(Vol3RetL);
                    else
                        minIndex = 0;
                    break;
                case (int)eItem.PCH_PLL:
                    // PCH_PLL has no range and reports 0 for both ends.
                    maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)eItem.PCH_CLOCK:
                    int Vol5RetU = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    int Vol5RetL = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((long)81000, p)).First();
                    if (vt.Vol5.IndexOf(Vol5RetU) > -1)
                        maxIndex = vt.Vol5.IndexOf(Vol5RetU);
                    else
                        maxIndex = 0;

                    if (vt.Vol5.IndexOf(Vol5RetL) > -1)
                        minIndex = vt.Vol5.IndexOf(Vol5RetL);
                    else
                        minIndex = 0;
                    break;
                case (int)eItem.DRAM_P2:
                    int Vol6RetU = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    int Vol6RetL = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((long)110800, p)).First();
                    if (vt.Vol6.IndexOf(Vol6RetU) > -1)
                        maxIndex = vt.Vol6.IndexOf(Vol6RetU);
                    else
                        maxIndex = 0;

                    if (vt.Vol6.IndexOf(Vol6RetL) > -1)
                        minIndex = vt.Vol6.IndexOf(Vol6RetL);
                    else
                        minIndex = 0;
                    break;
                case (int)eItem.CPU_REF:
                case (int)eItem.CPU_NB_REF:
                case (int)eItem.CPU_PLL_REF:
                case (int)eItem.CPU_PLL_OC_VOLTAGE:
                    int RefVolRetU = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    int RefVolRetL = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)10000, p)).First();
                    if (vt.DDRRef.IndexOf(RefVolRetU) > -1)
                        maxIndex = vt.DDRRef.IndexOf(RefVolRetU);
                    else
                        maxIndex = 0;
                    if (vt.DDRRef.IndexOf(RefVolRetL) > -1)
                        minIndex = vt.DDRRef.IndexOf(RefVolRetL);
                    else
                        minIndex = 0;
                    break;
                case (int)eItem.VTT_REF:
                    int RefVol5RetU = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    int RefVol5RetL = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(RefVol5RetU) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(RefVol5RetU);
                    else
                        maxIndex = 0;
                    if (vt.DDRRef5.IndexOf(RefVol5RetL) > -1)
                        minIndex = vt.DDRRef5.IndexOf(RefVol5RetL);
                    else
                        minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Get distance between a and b
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        private int GetVoltageDiscount(long a, long b)
        {
            // Returns |a - b| by squaring and taking the square root, with both values cast to int
            // first. Example: a 180700 and b 180573 give 127.
            int dis = (int)a - (int)b;
            double dis_square = Math.Pow(dis, 2);
            double dis_sqrt = Math.Sqrt(dis_square);
            return (int)dis_sqrt;
        }
        #endregion Volt Relative

        #region Sensor
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            // A refresh divides the raw reading by 1000 to get volts; otherwise the cache is
            // returned.
            if (bHWAction)
                m_GPUSensorVolt = (Class_PELRAVELSuperIOService.hw_GetVolt((byte)eSuperIoCmd.hwmonitor.Vcore) / 1000f);
            return m_GPUSensorVolt;
        }

        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_CPUSensorVolt = (Class_PELRAVELSuperIOService.hw_GetVolt((byte)eSuperIoCmd.hwmonitor.Vcore_SA) / 1000f);

            return m_CPUSensorVolt;
        }

        public override float get33SensorVolt(bool bHWAction = false)
        {
            // The reading/1000 is doubled, so 1650 gives 3.3.
            if (bHWAction)
                m_33SensorVolt = ((Class_PELRAVELSuperIOService.hw_GetVolt((byte)eSuperIoCmd.hwmonitor.M_3_3) / 1000f) * 2);

            return m_33SensorVolt;
        }

        public override float get5SensorVolt(bool bHWAction = false)
        {
            // Scaled by 247/47: a reading of 950 gives 0.95*247/47 = 4.99.
            if (bHWAction)
                m_5SensorVolt = (((Class_PELRAVELSuperIOService.hw_GetVolt((byte)eSuperIoCmd.hwmonitor.M_5) / 1000f) * 247) / 47);

            return m_5SensorVolt;
        }

        public override float get12SensorVolt(bool bHWAction = false)
        {
            // Scaled by 220/20, an elevenfold factor: 1090 gives 1.09*11 = 11.99.
            if (bHWAction)
                m_12SensorVolt = (((Class_PELRAVELSuperIOService.hw_GetVolt((byte)eSuperIoCmd.hwmonitor.M_12) / 1000f) * 220) / 20);

            return m_12SensorVolt;
        }
        #endregion Build Hardware Monitor

        #region Build Voltage Table

        /// <summary>
        /// Builds 60 CPU_PLL entries for codes 128 to 187, rising linearly from a base voltage to
        /// base + 18880. The base is 155000 - 1250*SVI + 6250, with SVI from CMOS byte 0xBC or,
        /// when that byte is 0xFF, from an MSR. Example: SVI 40 gives base 111250 and end 130130,
        /// and each code adds 18880/59 = 320.
        /// </summary>
        private void buildVolTable1()
        {
            int i_SVI = Class_PELRAVELCommService.readCMOS(0x72, 0xBC);

            if (i_SVI == 0xFF)
            {
                uint u_MSRAddr = 0xC0010064;
                uint[] ints = new uint[4];
                Class_MSICPUService.CPUID(ref ints, 0x80000007);
                // When bit 9 of ints[3] from CPUID leaf 0x80000007 is set, the next MSR address is
                // read instead.
                if ((ints[3] & 0x200) >> 9 != 0)
                    u_MSRAddr++;
                uint u_FFlag = 0, u_Multiple = 0;

                // Read
                u_FFlag = Class_PELRAVELCommService.readMSR(u_MSRAddr, ref u_Multiple);

                int i_RatioL = (int)u_FFlag;
                // SVI is bits 9-15 of the value returned by readMSR, so 0 to 127.
                i_SVI = (i_RatioL & 0xFE00) >> 9;
            }

            long i_Voltage = 155000 - 1250 * i_SVI + 6250;

            long i_Step = 128;
            long i_SMBEnd = 187;
            long i_Vol1 = i_Voltage;
            long i_Vol2 = i_Voltage + 18880;

            for (int i = (int)i_Step; i <= i_SMBEnd; ++i)
            {
                vt.Vol1ToSMBVal.Add((byte)i);
                // Integer division truncates each entry's offset separately from the base, and the
                // last code always lands exactly on base + 18880.
                vt.Vol1.Add(i_Vol1 + (Math.Abs(((i - i_Step) * (i_Vol2 - i_Vol1) / (i_SMBEnd - i_Step)))));
            }
        }

        /// <summary>
        /// Builds 33 CPU_NB_PLL entries for codes 128 to 160, from base 155000 - 1250*SVI - 6000 up
        /// to base + 18880 in steps of 18880/32 = 590; SVI here is the returned value shifted right
        /// by 25.
        /// </summary>
        private void buildVolTable2()
        {
            uint u_MSRAddr = 0xC0010071;
            uint u_FFlag = 0, u_Multiple = 0;

            // Read
            u_FFlag = Class_PELRAVELCommService.readMSR(u_MSRAddr, ref u_Multiple);

            int i_RatioL = (int)u_FFlag;
            // i_RatioL is a signed int, so >> 25 keeps the sign: a value with bit 31 set gives a
            // negative SVI and therefore a higher base.
            int i_SVI = i_RatioL >> 25;

            long i_Voltage = 155000 - 1250 * i_SVI - 6000;

            long i_Step = 128L;
            long i_SMBEnd = 160L;
            long i_Vol1 = i_Voltage;
            long i_Vol2 = i_Voltage + 18880;

            for (int i = 128; i <= i_SMBEnd; i++)
            {
                vt.Vol2ToSMBVal.Add((byte)i);
                vt.Vol2.Add(i_Vol1 + (Math.Abs(((i - i_Step) * (i_Vol2 - i_Vol1) / (i_SMBEnd - i_Step)))));
            }
        }

        /// <summary>
        /// Builds 159 PCH_IO entries in rising voltage: codes 159 down to 129 give 81500 to 109000
        /// in steps of about 917, then codes 0 to 127 give 110000 to 226400. Code 128 is not in the
        /// table.
        /// </summary>
        private void buildVolTable3()
        {
            int i;

            for (i = 159; i >= 129; --i)
            {
                vt.Vol3ToSMBVal.Add((byte)i);
                vt.Vol3.Add(81500L + Math.Abs((((i - 159L) * 27500L) / (129 - 159))));
            }
            for (i = 0; i <= 127; ++i)
            {
                vt.Vol3ToSMBVal.Add((byte)i);
                vt.Vol3.Add(110000L + Math.Abs((i * 116400L) / 127));
            }
        }

        /// <summary>
        /// Same layout for PCH_PLL: codes 159 to 129 give 119000 to 149000 in steps of 1000, then
        /// codes 0 to 127 give 150000 + 1000*code, up to 277000.
        /// </summary>
        private void buildVolTable4()
        {
            int i;
            for (i = 159; i >= 129; --i)
            {
                vt.Vol4ToSMBVal.Add((byte)i);
                vt.Vol4.Add(119000L + Math.Abs((((i - 159L) * 30000L) / (129 - 159))));
            }
            for (i = 0; i <= 127; ++i)
            {
                vt.Vol4ToSMBVal.Add((byte)i);
                vt.Vol4.Add(150000L + Math.Abs((i * 127000L) / 127));
            }
        }

        /// <summary>
        /// Same layout for PCH_CLOCK: codes 159 to 129 give 78600 to 118600, then codes 0 to 127
        /// give 120000 to 289300.
        /// </summary>
        private void buildVolTable5()
        {
            int i;
            for (i = 159; i >= 129; --i)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(78600L + Math.Abs((((i - 159L) * 40000L) / (129 - 159))));
            }
            for (i = 0; i <= 127; ++i)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(120000L + Math.Abs((i * 169300L) / 127));
            }
        }

        /// <summary>
        /// Builds 508 DRAM_P2 entries with no code list: entry i is ((i - 200)*400 + 90000)*5/3, so
        /// index 0 is 16666, index 200 is 150000 and index 507 is 354666.
        /// </summary>
        private void buildVolTable6()
        {
            long voltage;
            for (int i = 0; i < 508; i++)
            {
                voltage = (((i - 200) * 400L + 90000L) * 5 / 3);
                vt.Vol6.Add(voltage);
            }
        }

        /// <summary>
        /// Fills the table or list for one item. Voltage tables are built only when SystemInfor
        /// names the item, and the GPU ratio, CPU ratio and base clock tables come from the CPU
        /// helper. Lists are appended, never cleared, so a second call for the same item duplicates
        /// its entries.
        /// </summary>
        private void buildTable(int Vol)
        {
            string csTemp;
            int i;
            switch (Vol)
            {
                case (int)eItem.GPU_RATIO:
                    CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)eItem.CPU_PLLPV:
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case (int)eItem.CPU_RATIO:
                    CPU.BuildCPURatioTable(ref vt.Multiplier, this.SystemInfor((int)eItem.MB_SERIES, 0).ToUpper() == "Z68");
                    break;
                case (int)eItem.FSB:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)eItem.CPU_PLL:
                    if (this.SystemInfor((int)eItem.CPU_PLL, 0) != "")
                        buildVolTable1();
                    break;
                case (int)eItem.CPU_NB_PLL:
                    if (this.SystemInfor((int)eItem.CPU_NB_PLL, 0) != "")
                        buildVolTable2();
                    break;
                case (int)eItem.PCH_IO:
                    if (this.SystemInfor((int)eItem.PCH_IO, 0) != "")
                        buildVolTable3();
                    break;
                case (int)eItem.PCH_PLL:
                    if (this.SystemInfor((int)eItem.PCH_PLL, 0) != "")
                        buildVolTable4();
                    break;
                case (int)eItem.PCH_CLOCK:
                    if (this.SystemInfor((int)eItem.PCH_CLOCK, 0) != "")
                        buildVolTable5();
                    break;
                case (int)eItem.DRAM_P2:
                    if (this.SystemInfor((int)eItem.DRAM_P2, 0) != "")
                        buildVolTable6();
                    break;
                case (int)eItem.CPU_REF:
                    if (this.SystemInfor((int)eItem.CPU_REF, 0) != "")
                        buildRefVolTable();
                    break;
                case (int)eItem.VTT_REF:
                    if (this.SystemInfor((int)eItem.VTT_REF, 0) != "")
                        buildRefVolTable5();
                    break;
                case (int)eItem.FAN_THRESHOLD:
                    // Threshold choices run from 100 rpm to 5000 rpm in steps of 100.
                    for (i = 1; i <= 50; ++i)
                    {
                        csTemp = (i * 100) + " rpm";
                        csFanThreshold.Add(csTemp);
                    }
                    break;
                case (int)eItem.CPU_PHASE1:
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                case (int)eItem.CPU_PHASE2:
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;
                // Four duty choices in the order that FanControlPosToValue maps positions 0 to 3.
                case (int)eItem.CPU_FAN:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }

        /// <summary>
        /// Builds the shared reference table in rising voltage: codes 63 down to 0 give 43500 to
        /// 75000 in steps of 500, then codes 65 to 79 give 77500 to 112500 in steps of 2500. Code
        /// 64 (0x40) is absent, which is why getVol maps a read of 0x40 to 0x00.
        /// </summary>
        private void buildRefVolTable()
        {
            int i;
            for (i = 63; i >= 0; --i)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(43500L + Math.Abs((((i - 63L) * 31500L) / (0 - 63))));
            }
            for (i = 65; i <= 79; ++i)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(77500L + Math.Abs((((i - 65L) * 35000L) / (79 - 65))));
            }
        }

        private void buildRefVolTable5()
        {
            // The VTT_REF table is filled by uP1618 from 152000 and VOLT_UNIT; getVolCount shows
            // its -1 entries as Auto.
            uP1618.BuildGPUVoltageTable(ref vt.DDRRef5, 152000, VOLT_UNIT);
        }
        #endregion Build Voltage Table

        public override int getIndexFromMBTable(int Type, byte result)
        {
            return 0;
        }

        /// <summary>
        /// Returns the fan's control position from the SuperIO service and passes its speed back
        /// through CPUFanSpeed; SYS_FAN3 and SYS_FAN4 use the hw1_ call with channel 0x75 or 0x85,
        /// and any other id returns 0 without touching CPUFanSpeed.
        /// </summary>
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            int pos = 0;
            switch (Fan)
            {
                case (int)eItem.CPU_FAN:
                    pos = Class_PELRAVELSuperIOService.hw_getFanControl((byte)eSuperIoCmd.hwmonitor.CPU_CTUL, ref CPUFanSpeed);
                    break;
                case (int)eItem.SYS_FAN1:
                    pos = Class_PELRAVELSuperIOService.hw_getFanControl((byte)eSuperIoCmd.hwmonitor.System_CTUL, ref CPUFanSpeed);
                    break;
                case (int)eItem.SYS_FAN2:
                    pos = Class_PELRAVELSuperIOService.hw_getFanControl((byte)eSuperIoCmd.hwmonitor._CMD_LOW_System_FAN_Ctul, ref CPUFanSpeed);
                    break;
                case (int)eItem.SYS_FAN3:
                    pos = Class_PELRAVELSuperIOService.hw1_getFanControl(0x75 , ref CPUFanSpeed);
                    break;
                case (int)eItem.SYS_FAN4:
                    pos = Class_PELRAVELSuperIOService.hw1_getFanControl(0x85 , ref CPUFanSpeed);
                    break;
            }
            return pos;
        }

        /// <summary>
        /// SYS_FAN5 reuses channel 0x75 with the last argument true; an id without a case leaves
        /// MinSpeed and MaxSpeed unchanged.
        /// </summary>
        public override void getAutoFan(int FanControl, ref int MinSpeed, ref int MaxSpeed)
        {
            switch (FanControl)
            {
                case (int)eItem.CPU_FAN:
                    Class_PELRAVELSuperIOService.hw_getAutoFan((byte)eSuperIoCmd.hwmonitor.CPU_CTUL, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)eItem.SYS_FAN1:
                    Class_PELRAVELSuperIOService.hw_getAutoFan((byte)eSuperIoCmd.hwmonitor.System_CTUL, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)eItem.SYS_FAN2:
                    Class_PELRAVELSuperIOService.hw_getAutoFan((byte)eSuperIoCmd.hwmonitor._CMD_LOW_System_FAN_Ctul, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)eItem.SYS_FAN3:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0x75, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)eItem.SYS_FAN4:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0x85, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)eItem.SYS_FAN5:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0x75, ref MinSpeed, ref MaxSpeed, true);
                    break;
            }
        }

        /// <summary>
        /// Positions come from the defaults read in the constructor: DefaultValue[13] to [15] for
        /// the first three fans and hw1DefaultValue[0] and [1] for SYS_FAN3 and SYS_FAN4;
        /// CPUFanSpeed is not set.
        /// </summary>
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int pos = 0;

            switch (Fan)
            {
                case (int)eItem.CPU_FAN:
                    pos = DefaultValue[13];
                    break;
                case (int)eItem.SYS_FAN1:
                    pos = DefaultValue[14];
                    break;
                case (int)eItem.SYS_FAN2:
                    pos = DefaultValue[15];
                    break;
                case (int)eItem.SYS_FAN3:
                    pos = hw1DefaultValue[0];
                    break;
                case (int)eItem.SYS_FAN4:
                    pos = hw1DefaultValue[1];
                    break;
            }

            return pos;
        }

        public override void setAutoFan()
        {
            // The CPU temperature selector goes first and the system selector twice, as the three
            // arguments of the SuperIO call.
            Class_PELRAVELSuperIOService.hw_setAutoFan((byte)eSuperIoCmd.hwmonitor.CPU_Temp,
                                                  (byte)eSuperIoCmd.hwmonitor.System_Temp,
                                                  (byte)eSuperIoCmd.hwmonitor.System_Temp);
        }

        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetAutoFanEnd();
        }

        public override void setFanControl(int Fan, int pos)
        {
            // Fan_Control holds a 2-bit mode field per fan: bits 0-1 CPU_FAN, 2-3 SYS_FAN1, 4-5
            // SYS_FAN2. This method sets the fan's field to 0b11 and keeps the others, then writes
            // the position, after which GetFanMode reports false for that fan. Example: 0x15 for
            // SYS_FAN1 becomes 0x11 | 0x0C = 0x1D.
            byte FMod = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((byte)eSuperIoCmd.Fan_Control);

            switch (Fan)
            {
                case (int)eItem.CPU_FAN:
                    FMod &= 0xFC;
                    FMod |= 0x03;
                    Class_PELRAVELSuperIOService.hw_setFanMode((byte)eSuperIoCmd.Fan_Control, FMod);
                    Class_PELRAVELSuperIOService.hw_setFanControl((byte)eSuperIoCmd.hwmonitor.CPU_CTUL, pos);
                    break;
                case (int)eItem.SYS_FAN1:
                    FMod &= 0xF3;
                    FMod |= 0x0C;
                    Class_PELRAVELSuperIOService.hw_setFanMode((byte)eSuperIoCmd.Fan_Control, FMod);
                    Class_PELRAVELSuperIOService.hw_setFanControl((byte)eSuperIoCmd.hwmonitor.System_CTUL, pos);
                    break;
                case (int)eItem.SYS_FAN2:
                    FMod &= 0xCF;
                    FMod |= 0x30;
                    Class_PELRAVELSuperIOService.hw_setFanMode((byte)eSuperIoCmd.Fan_Control, FMod);
                    Class_PELRAVELSuperIOService.hw_setFanControl((byte)eSuperIoCmd.hwmonitor._CMD_LOW_System_FAN_Ctul, pos);
                    break;
                case (int)eItem.SYS_FAN3:
                    break;
                case (int)eItem.SYS_FAN4:
                    break;
            }
        }

        public override string FanControlPosToValue(int pos)
        {
            string csTemp = "";
            // pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as csFanCtl.
            int iTemp = 100 - pos * 25;
            // The result is the number followed by a space and %, so pos 1 gives 75 %; pos 4 would
            // give 0 % and pos 5 -25 %.
            csTemp = string.Format("{0}", iTemp);
            csTemp += " %";

            return csTemp;
        }


        /// <summary>
        /// For the first three fans each speed byte becomes a rounded percentage and the
        /// temperatures are the raw bytes; SYS_FAN3 and SYS_FAN4 get all four values from the hw1_
        /// calls. HW2 is not used.
        /// </summary>
        public override void getFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            int Ramp = 0, HystUp = 0, HystDown = 0, Deviation = 0;
            int tmp = 0;

            Byte byData;
            switch (FanControl)
            {
                case (int)eItem.CPU_FAN:
                    byData = (Byte)Class_PELRAVELSuperIOService.hw_getFanMode((byte)eSuperIoCmd.CPU_Ramp_Rate);
                    // The percentage is (byte/255*1000 + 5) truncated and divided by 10: 128 gives
                    // 506.96, truncated to 506, then 50; 255 gives 100 and 0 gives 0.
                    MinSpeed = (int)(((float)byData / 255.0f) * 1000 + 5) / 10;
                    byData = (Byte)Class_PELRAVELSuperIOService.hw_getFanMode((byte)eSuperIoCmd.Start_To_Full_Speed);
                    MaxSpeed = (int)(((float)byData / 255.0f) * 1000 + 5) / 10;
                    LowTemp = (Byte)Class_PELRAVELSuperIOService.hw_getFanMode((byte)eSuperIoCmd.CPU_Start_Temp);
                    HighTemp = (Byte)Class_PELRAVELSuperIOService.hw_getFanMode((byte)eSuperIoCmd.CPU_Full_Temp);
                    break;
                case (int)eItem.SYS_FAN1:
                    byData = (Byte)Class_PELRAVELSuperIOService.hw_getFanMode((byte)eSuperIoCmd.System_Ramp_Rate);
                    MinSpeed = (int)(((float)byData / 255.0f) * 1000 + 5) / 10;
                    byData = (Byte)Class_PELRAVELSuperIOService.hw_getFanMode((byte)eSuperIoCmd.System_Ramp_To_Full);
                    MaxSpeed = (int)(((float)byData / 255.0f) * 1000 + 5) / 10;
                    LowTemp = (Byte)Class_PELRAVELSuperIOService.hw_getFanMode((byte)eSuperIoCmd.System_Start_Temp);
                    HighTemp = (Byte)Class_PELRAVELSuperIOService.hw_getFanMode((byte)eSuperIoCmd.System_Full_Temp);
                    break;
                case (int)eItem.SYS_FAN2:
                    byData = (Byte)Class_PELRAVELSuperIOService.hw_getFanMode((byte)eSuperIoCmd.System_Ramp_Rate_2);
                    MinSpeed = (int)(((float)byData / 255.0f) * 1000 + 5) / 10;
                    byData = (Byte)Class_PELRAVELSuperIOService.hw_getFanMode((byte)eSuperIoCmd.System2_Ramp_To_Full);
                    MaxSpeed = (int)(((float)byData / 255.0f) * 1000 + 5) / 10;
                    LowTemp = (Byte)Class_PELRAVELSuperIOService.hw_getFanMode((byte)eSuperIoCmd.System2_Start_Temp);
                    HighTemp = (Byte)Class_PELRAVELSuperIOService.hw_getFanMode((byte)eSuperIoCmd.System2_Full_Temp);
                    break;
                case (int)eItem.SYS_FAN3:
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl(0x75, ref HighTemp, ref HystUp, ref HystDown, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl(0x75, ref MaxSpeed, ref Ramp, ref Deviation, ref tmp, ref MinSpeed);
                    break;
                case (int)eItem.SYS_FAN4:
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl(0x85, ref HighTemp, ref HystUp, ref HystDown, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl(0x85, ref MaxSpeed, ref Ramp, ref Deviation, ref tmp, ref MinSpeed);
                    break;
            }
        }

        /// <summary>
        /// Same conversion as getFanTempControl but from DefaultValue, whose indices 1 to 12 equal
        /// the eSuperIoCmd selectors read there (1-4 CPU, 5-8 SYS_FAN1, 9-12 SYS_FAN2). SYS_FAN3
        /// and SYS_FAN4 have no stored defaults and read the current hardware settings.
        /// </summary>
        public override void getDefaultFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            int Ramp = 0, HystUp = 0, HystDown = 0, Deviation = 0;
            int tmp = 0;

            Byte byData;
            switch (FanControl)
            {
                case (int)eItem.CPU_FAN:
                    byData = (Byte)DefaultValue[1];
                    MinSpeed = (int)(((float)byData / 255.0f) * 1000 + 5) / 10;
                    byData = (Byte)DefaultValue[2];
                    MaxSpeed = (int)(((float)byData / 255.0f) * 1000 + 5) / 10;
                    LowTemp = (Byte)DefaultValue[3];
                    HighTemp = (Byte)DefaultValue[4];
                    break;
                case (int)eItem.SYS_FAN1:
                    byData = (Byte)DefaultValue[5];
                    MinSpeed = (int)(((float)byData / 255.0f) * 1000 + 5) / 10;
                    byData = (Byte)DefaultValue[6];
                    MaxSpeed = (int)(((float)byData / 255.0f) * 1000 + 5) / 10;
                    LowTemp = (Byte)DefaultValue[7];
                    HighTemp = (Byte)DefaultValue[8];
                    break;
                case (int)eItem.SYS_FAN2:
                    byData = (Byte)DefaultValue[9];
                    MinSpeed = (int)(((float)byData / 255.0f) * 1000 + 5) / 10;
                    byData = (Byte)DefaultValue[10];
                    MaxSpeed = (int)(((float)byData / 255.0f) * 1000 + 5) / 10;
                    LowTemp = (Byte)DefaultValue[11];
                    HighTemp = (Byte)DefaultValue[12];
                    break;
                case (int)eItem.SYS_FAN3:
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl(0x75, ref HighTemp, ref HystUp, ref HystDown, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl(0x75, ref MaxSpeed, ref Ramp, ref Deviation, ref tmp, ref MinSpeed);
                    break;
                case (int)eItem.SYS_FAN4:
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl(0x85, ref HighTemp, ref HystUp, ref HystDown, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl(0x85, ref MaxSpeed, ref Ramp, ref Deviation, ref tmp, ref MinSpeed);
                    break;
            }
        }

        /// <summary>
        /// For the first three fans this sets the fan's 2-bit field in Fan_Control to 0b01, which
        /// GetFanMode reports as true, then writes the curve with LowTemp passed twice and the
        /// CPU_Temp selector last. SYS_FAN3 and SYS_FAN4 go through three hw1_ calls and record
        /// FAN3 or FAN4 = 1 in the settings file for GetDefaultFanMode.
        /// </summary>
        public override void setFanTempControl(int FanControl, int MinSpeed, int MaxSpeed, int LowTemp, int HighTemp, bool HW2 = false)
        {
            byte FMod = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((byte)eSuperIoCmd.Fan_Control);
            switch (FanControl)
            {
                case (int)eItem.CPU_FAN:
                    FMod &= 0xFC;
                    FMod |= 0x01;
                    Class_PELRAVELSuperIOService.hw_setFanMode((byte)eSuperIoCmd.Fan_Control, FMod);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((byte)eSuperIoCmd.hwmonitor.CPU_CTUL,
                                                                MinSpeed,
                                                                MaxSpeed,
                                                                LowTemp,
                                                                LowTemp,
                                                                HighTemp,
                                                                (byte)eSuperIoCmd.hwmonitor.CPU_Temp);
                    break;
                case (int)eItem.SYS_FAN1:
                    FMod &= 0xF3;
                    FMod |= 0x04;
                    Class_PELRAVELSuperIOService.hw_setFanMode((byte)eSuperIoCmd.Fan_Control, FMod);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((byte)eSuperIoCmd.hwmonitor.System_CTUL,
                                                                MinSpeed,
                                                                MaxSpeed,
                                                                LowTemp,
                                                                LowTemp,
                                                                HighTemp,
                                                                (byte)eSuperIoCmd.hwmonitor.CPU_Temp);
                    break;
                case (int)eItem.SYS_FAN2:
                    FMod &= 0xCF;
                    FMod |= 0x10;

                    Class_PELRAVELSuperIOService.hw_setFanMode((byte)eSuperIoCmd.Fan_Control, FMod);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((byte)eSuperIoCmd.hwmonitor._CMD_LOW_System_FAN_Ctul,
                                                                MinSpeed,
                                                                MaxSpeed,
                                                                LowTemp,
                                                                LowTemp,
                                                                HighTemp,
                                                                (byte)eSuperIoCmd.hwmonitor.CPU_Temp);
                    break;

                case (int)eItem.SYS_FAN3:
                    Class_PELRAVELSuperIOService.hw1_setFanTempControl(0x75, HighTemp, LowTemp);
                    Class_PELRAVELSuperIOService.hw1_setFanSpeedControl(0x75, MaxSpeed, MinSpeed);
                    // getTemp with true also refreshes m_SYSTemp as a side effect.
                    Class_PELRAVELSuperIOService.hw1_setSmartFanSpeed(0x75, MinSpeed, MaxSpeed, LowTemp, HighTemp, getTemp((int)eItem.SYSTEM_TEMP, true));

                    read_INI.IniWriteValue("DefaultFanMode", "FAN3", "1");
                    break;
                case (int)eItem.SYS_FAN4:
                    Class_PELRAVELSuperIOService.hw1_setFanTempControl(0x85, HighTemp, LowTemp);
                    Class_PELRAVELSuperIOService.hw1_setFanSpeedControl(0x85, MaxSpeed, MinSpeed);
                    Class_PELRAVELSuperIOService.hw1_setSmartFanSpeed(0x85, MinSpeed, MaxSpeed, LowTemp, HighTemp, getTemp((int)eItem.SYSTEM_TEMP, true));

                    read_INI.IniWriteValue("DefaultFanMode", "FAN4", "1");
                    break;
            }
        }

        /// <summary>
        /// Reads the live Fan_Control byte and tests the fan's 2-bit field for 0b01: 0x1D gives
        /// CPU_FAN 01 (true), SYS_FAN1 11 (false) and SYS_FAN2 01 (true). Any other id, including
        /// SYS_FAN3 and SYS_FAN4, returns true without a test.
        /// </summary>
        public override bool GetFanMode(int Fan)
        {
            int FMod = Class_PELRAVELSuperIOService.hw_getFanMode((byte)eSuperIoCmd.Fan_Control);
            switch (Fan)
            {
                case (int)eItem.CPU_FAN:
                    if ((FMod & 0x03) == 0x01)
                        return true;
                    break;
                case (int)eItem.SYS_FAN1:
                    if(((FMod & 0x0C) >> 2) == 0x01)
                        return true;
                    break;
                case (int)eItem.SYS_FAN2:
                    if(((FMod & 0x30) >> 4) == 0x01)
                        return true;
                    break;
                default:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Same field test on DefaultValue[0], the Fan_Control byte read at construction; SYS_FAN3
        /// to SYS_FAN5 count as true only when the settings file holds exactly 1 for FAN3, FAN4 or
        /// FAN5, and any other id returns false.
        /// </summary>
        public override bool GetDefaultFanMode(int Fan)
        {
            string csTemp = "";
            int FMod = DefaultValue[0];
            switch (Fan)
            {
                case (int)eItem.CPU_FAN:
                    if ((FMod & 0x03) == 0x01)
                        return true;
                    break;
                case (int)eItem.SYS_FAN1:
                    if(((FMod & 0x0C) >> 2) == 0x01)
                            return true;
                    break;
                case (int)eItem.SYS_FAN2:
                    if(((FMod & 0x30) >> 4) == 0x01)
                            return true;
                    break;
                case (int)eItem.SYS_FAN3:
                    csTemp = read_INI.IniReadValue("DefaultFanMode", "FAN3");
                    if (csTemp == "1")
                        return true;
                    break;
                case (int)eItem.SYS_FAN4:
                    csTemp = read_INI.IniReadValue("DefaultFanMode", "FAN4");
                    if (csTemp == "1")
                        return true;
                    break;
                case (int)eItem.SYS_FAN5:
                    csTemp = read_INI.IniReadValue("DefaultFanMode", "FAN5");
                    if (csTemp == "1")
                        return true;
                    break;
            }
            return false;
        }

        public override double getPowerCardValue(int pw)
        {
            return 0;
        }

        public override string getPowerCardVoltValue(int pw)
        {
            string strValue = "";
            double pwValue = getPowerCardValue(pw);
            // The channel value is multiplied by 8 and shown with four decimals, so 0.5 becomes
            // 4.0000.
            strValue = (pwValue * 8).ToString("#0.0000");
            return strValue;
        }

        public override string getPowerCardAmpValue()
        {
            double pwValue1 = 0;
            double pwValue2 = 0;
            double pwValue3 = 0;
            double ampValue = 0;

            pwValue1 = getPowerCardValue((int)POWERCARD.V1);
            pwValue2 = getPowerCardValue((int)POWERCARD.V2);
            pwValue3 = getPowerCardValue((int)POWERCARD.V3);

            // Each channel maps value*8 linearly to amps: V1 divides by 54.214 and adds 1, V2
            // divides by 52.56959, V3 subtracts 80.832, divides by 88.9467 and adds 1. Example: a
            // V1 value of 10 gives 80/54.214 + 1 = 2.476.
            pwValue1 = (((pwValue1 * 8) / 54.214) + 1);
            pwValue2 = ((pwValue2 * 8) / 52.56959);
            pwValue3 = ((((pwValue3 * 8) - (80.832)) / 88.9467) + 1);

            ampValue = pwValue1 + pwValue2 + pwValue3;

            // The format keeps at least two integer digits and two decimals, so 3.5 prints as
            // 03.50 A.
            string strValue = string.Format("{0:00.00} A", ampValue);

            return strValue;
        }

        public override string getPowerCardWattValue()
        {
            double pwValue1 = 0;
            double pwValue2 = 0;
            double pwValue3 = 0;
            double wattValue = 0;

            pwValue1 = getPowerCardValue((int)POWERCARD.V1);
            pwValue2 = getPowerCardValue((int)POWERCARD.V2);
            pwValue3 = getPowerCardValue((int)POWERCARD.V3);

            // Watts are the same per-channel currents multiplied by 3.3, 5 and 12 for V1, V2 and
            // V3.
            pwValue1 = (((pwValue1 * 8) / 54.214) + 1) * 3.3;
            pwValue2 = (((pwValue2 * 8) / 52.56959)) * 5;
            pwValue3 = ((((pwValue3 * 8) - (80.832)) / 88.9467) + 1) * 12;

            wattValue = pwValue1 + pwValue2 + pwValue3;

            string strValue = string.Format("{0:00.00} W", wattValue);

            return strValue;
        }

        public override string getPowerCardWattValue(int pw)
        {
            double pwValue1 = 0;
            pwValue1 = getPowerCardValue(pw);
            // Only a positive channel value is scaled; zero or a negative value gives 00.00 W, and
            // an unknown channel keeps its raw value.
            if (pwValue1 > 0)
                switch (pw)
                {
                    case (int)POWERCARD.V1:
                        pwValue1 = (((pwValue1 * 8) / 54.214) + 1) * 3.3;
                        break;
                    case (int)POWERCARD.V2:
                        pwValue1 = ((pwValue1 * 8) / 52.56959) * 5;
                        break;
                    case (int)POWERCARD.V3:
                        pwValue1 = ((((pwValue1 * 8) - (80.832)) / 88.9467) + 1) * 12;
                        break;
                }
            else
                pwValue1 = 0;

            string strValue = string.Format("{0:00.00} W", pwValue1);

            return strValue;
        }


        #region GP
        public override int getGPMode()
        {
            return GPMode;
        }

        public override void setGPMode(int _mode)
        {
            GPMode = _mode;
        }

        /// <summary>
        /// Applies a preset through phase and VTT writes. Mode 0 sets phase 1 to the count from
        /// SystemInfor(IDefine, 8) and phases 2-6 to 1; modes 1 and 2 set every phase to 0. Modes 0
        /// and 1 write the VTT item back at its recorded position, mode 2 writes one position
        /// lower, and any other mode does nothing.
        /// </summary>
        public override void runGPMode()
        {
            switch (GPMode)
            {
                // Phase Boost Mode
                case 0:
                    if (this.SystemInfor((int)eItem.CPU_PHASE1, 0) != "")
                        this.setPhase((int)eItem.CPU_PHASE1, (int)Convert.ToDouble(this.SystemInfor((int)eItem.IDefine, 8)));
                    if (this.SystemInfor((int)eItem.CPU_PHASE2, 0) != "")
                        this.setPhase((int)eItem.CPU_PHASE2, 1);
                    if (this.SystemInfor((int)eItem.CPU_PHASE3, 0) != "")
                        this.setPhase((int)eItem.CPU_PHASE3, 1);
                    if (this.SystemInfor((int)eItem.CPU_PHASE4, 0) != "")
                        this.setPhase((int)eItem.CPU_PHASE4, 1);
                    if (this.SystemInfor((int)eItem.CPU_PHASE5, 0) != "")
                        this.setPhase((int)eItem.CPU_PHASE5, 1);
                    if (this.SystemInfor((int)eItem.CPU_PHASE6, 0) != "")
                        this.setPhase((int)eItem.CPU_PHASE6, 1);
                    // Skipped while vttVol or vtt is still -1 from the constructor scan.
                    if (this.vttVol >= 0 && this.vtt >= 0)
                        this.setVol(this.vttVol, vtt);
                    break;
                // Auto Phase Mode
                case 1:
                    if (this.SystemInfor((int)eItem.CPU_PHASE1, 0) != "")
                        this.setPhase((int)eItem.CPU_PHASE1, 0);
                    if (this.SystemInfor((int)eItem.CPU_PHASE2, 0) != "")
                        this.setPhase((int)eItem.CPU_PHASE2, 0);
                    if (this.SystemInfor((int)eItem.CPU_PHASE3, 0) != "")
                        this.setPhase((int)eItem.CPU_PHASE3, 0);
                    if (this.SystemInfor((int)eItem.CPU_PHASE4, 0) != "")
                        this.setPhase((int)eItem.CPU_PHASE4, 0);
                    if (this.SystemInfor((int)eItem.CPU_PHASE5, 0) != "")
                        this.setPhase((int)eItem.CPU_PHASE5, 0);
                    if (this.SystemInfor((int)eItem.CPU_PHASE6, 0) != "")
                        this.setPhase((int)eItem.CPU_PHASE6, 0);
                    if (this.vttVol >= 0 && this.vtt >= 0)
                        this.setVol(this.vttVol, vtt);
                    break;
                // Performance Mode
                case 2:
                    if (this.SystemInfor((int)eItem.CPU_PHASE1, 0) != "")
                        this.setPhase((int)eItem.CPU_PHASE1, 0);
                    if (this.SystemInfor((int)eItem.CPU_PHASE2, 0) != "")
                        this.setPhase((int)eItem.CPU_PHASE2, 0);
                    if (this.SystemInfor((int)eItem.CPU_PHASE3, 0) != "")
                        this.setPhase((int)eItem.CPU_PHASE3, 0);
                    if (this.SystemInfor((int)eItem.CPU_PHASE4, 0) != "")
                        this.setPhase((int)eItem.CPU_PHASE4, 0);
                    if (this.SystemInfor((int)eItem.CPU_PHASE5, 0) != "")
                        this.setPhase((int)eItem.CPU_PHASE5, 0);
                    if (this.SystemInfor((int)eItem.CPU_PHASE6, 0) != "")
                        this.setPhase((int)eItem.CPU_PHASE6, 0);
                    // vtt - 1 is one table position lower; the vtt >= 1 guard keeps that position
                    // from going negative.
                    if (this.vttVol >= 0 && this.vtt >= 1)
                        this.setVol(this.vttVol, this.vtt - 1);
                    break;
            }
        }
        #endregion GP

        #region OCMode
        public override double getPowerSaving(bool bHWAction = false)
        {
            int Iout = (int)this.getIout(bHWAction); if (Iout > 100) Iout = 90;
            double val = this.getEfficiency(bHWAction);
            Random rand = new Random();
            int iTemp = rand.Next(1, 10);
            if (val < 0)
                val = 2 / iTemp;
            return val;
        }

        public override string getPowerSavingValue()
        {
            string strValue = "";
            strValue = string.Format("{0:00.0} %", getPowerSaving());

            return strValue;
        }

        public override void setOCMode(int _mode)
        {
            OCMode = _mode;
        }

        public override int getOCMode()
        {
            return OCMode;
        }
        #endregion OCMode

        #region OCGenie
        public override bool stintOCGenie()
        {
            return true;
        }
        /// <summary>
        /// Reads GPIO 6.1 only with bHWAction true and returns true when it is not 1; with false
        /// the result is false and the cached m_OCGenie is not consulted.
        /// </summary>
        public override bool checkOCGenie(bool bHWAction = false)
        {
            bool bRet = false;

            if (bHWAction)
            {
                m_OCGenie = Class_PELRAVELSuperIOService.hw_getGPIO(6, 1);

                bRet = (m_OCGenie != 1);
            }
            return bRet;
        }
        #endregion OCGenie

        #region CPU Phase LED
        /// <summary>
        /// Returns the inverse of the stored flag. Only IDefine reads hardware, enabling GPIO 5.1
        /// and reading its output bit; the other LEDs set their flag to true on a refresh and so
        /// then report false.
        /// </summary>
        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {

            bool bRet = false;

            switch (LED)
            {
                case (int)eItem.IUse:
                    if (bHWAction && SystemInfor((int)eItem.IUse, 0) != "")
                    {
                        m_Led1 = true;
                    }
                    bRet = !m_Led1;
                    break;
                case (int)eItem.IDefine:
                    if (bHWAction && SystemInfor((int)eItem.IDefine, 0) != "")
                    {
                        Class_PELRAVELSuperIOService.hw_enableGPIO(5, 1);    // GPIO5.1
                        // setPhaseLED drives this pin to 0 for ON, so a read of 0 becomes false
                        // and the method returns true for a lit LED.
                        m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(5, 1));
                    }
                    bRet = !m_Led2;
                    break;
                case (int)eItem.LED3:
                    if (bHWAction && SystemInfor((int)eItem.LED3, 0) != "")
                    {
                        m_Led3 = true;
                    }
                    bRet = !m_Led3;
                    break;
                case (int)eItem.LED4:
                    if (bHWAction && SystemInfor((int)eItem.LED4, 0) != "")
                    {
                        m_Led4 = true;
                    }
                    bRet = !m_Led4;
                    break;
                case (int)eItem.LED5:
                    if (bHWAction && SystemInfor((int)eItem.LED5, 0) != "")
                    {
                        m_Led5 = true;
                    }
                    bRet = !m_Led5;
                    break;
                case (int)eItem.LED6:
                    if (bHWAction && SystemInfor((int)eItem.LED6, 0) != "")
                    {
                        m_Led6 = true;
                    }
                    bRet = !m_Led6;
                    break;
                case (int)eItem.LED7:
                    if (bHWAction && SystemInfor((int)eItem.LED7, 0) != "")
                    {
                        m_Led7 = true;
                    }
                    bRet = !m_Led7;
                    break;
            }

            return bRet;
        }

        public override void setPhaseLED(int LED, bool ON)
        {
            switch (LED)
            {
                case (int)eItem.IDefine:
                    if (SystemInfor((int)eItem.IDefine, 0) != "")
                    {
                        // ON writes 0 and off writes 1 to GPIO 5.1, the inverse that getPhaseLED
                        // undoes; the three -1 arguments are passed as given.
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(5, 1, ON ? 0 : 1,
                                                               -1,
                                                               -1,
                                                               -1);    // GPIO5.1
                    }
                    break;
            }
        }
        #endregion CPU Phase LED

        #region DrMOS
        /// <summary>
        /// Converts a raw DrMOS byte to degrees with one quadratic below 128 and another from 128
        /// up, truncated toward zero. Examples: 0 gives 60.623, so 60; 100 gives -13 + 88.32 +
        /// 60.623 = 135.943, so 135; 128 gives -47.51 - 15.45 + 111.63 = 48.67, so 48. The square
        /// is an int of at most 65025, so it cannot overflow.
        /// </summary>
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double MOSTempC = 0;
            if (MOSTemp < 128)
                MOSTempC = -0.0013 * (MOSTemp * MOSTemp) + 0.8832 * MOSTemp + 60.623;
            else
                MOSTempC = -0.0029 * (MOSTemp * MOSTemp) - 0.1207 * MOSTemp + 111.63;

            return (int)MOSTempC;
        }
        #endregion DrMOS

        #region Power Saving Index
        public override double getIin(bool bHWAction = false)
        {
            return Math.Max(m_Vin, 0);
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
            return (getVin(bHWAction) * getIin(bHWAction));
        }

        public override double getPout(bool bHWAction = false)
        {
            return (getIout(bHWAction) * getVout(bHWAction));
        }

        /// <summary>
        /// Efficiency is Pout/Pin*100, replaced by 90 above 100 and floored at 0. With Pin 0 and
        /// Pout positive the quotient is infinity and becomes 90; with both 0 it is NaN, which
        /// Math.Max passes through.
        /// </summary>
        public override double getEfficiency(bool bHWAction = false)
        {
            double val = 0;
            double Pin = getPin(bHWAction);
            double Pout = getPout(bHWAction);
            val = (Pout / Pin * 100);
            if (val > 100) val = 90;
            return Math.Max(val, 0);
        }

        public override string getPoutValue()
        {
            string strValue = "";
            strValue = string.Format("{0:00.000} W", getPout());
            return strValue;
        }

        public override string getEfficiencyValue()
        {
            string strValue = "";
            strValue = string.Format("{0:00.0} %", getEfficiency());

            return strValue;
        }
        #endregion Power Saving Index

        #region Phase Relative
        /// <summary>
        /// Uses the phase address 0x8A and the apsconfig bytes built by the constructor.
        /// </summary>
        public override bool checkCPUAutoPhase()
        {
            return uP1618.checkCPUAutoPhase((byte)DEVICE_SLAVE_ADDRESS.CPU_PHASE, apsconfig);
        }

        /// <summary>
        /// Returns the cached phase value for the item, refreshing it only when bHWAction is true
        /// and the item has a label, and sets sPhase to its display text.
        /// </summary>
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int phase = 0;
            switch (Phase)
            {
                case (int)eItem.CPU_PHASE1:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)eItem.CPU_PHASE1, 0) != "")
                            m_Phase1 = getPhase1();
                    }
                    phase = m_Phase1;
                    // m_Phase1 packs the auto-phase state in bit 4 and the count in the low
                    // nibble, and only the count is shown: 0x14 gives 4 phase.
                    sPhase = Convert.ToString(phase & 0x0F) + " phase";

                    break;
                case (int)eItem.CPU_PHASE2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)eItem.CPU_PHASE2, 0) != "")
                            m_Phase2 = getPhase2();
                    }
                    phase = m_Phase2;
                    // The label index is phase >> 4; getPhase2 to getPhase6 return 0 or 1, which
                    // both select csPhase2To6[0], so the list must already hold its entries.
                    sPhase = csPhase2To6[phase >> 4];
                    break;
                case (int)eItem.CPU_PHASE3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)eItem.CPU_PHASE3, 0) != "")
                            m_Phase3 = getPhase3();
                    }
                    phase = m_Phase3;
                    sPhase = csPhase2To6[phase >> 4];
                    break;
                case (int)eItem.CPU_PHASE4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)eItem.CPU_PHASE4, 0) != "")
                            m_Phase4 = getPhase4();
                    }
                    phase = m_Phase4;
                    sPhase = csPhase2To6[phase >> 4];
                    break;
                case (int)eItem.CPU_PHASE5:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)eItem.CPU_PHASE5, 0) != "")
                            m_Phase5 = getPhase5();
                    }
                    phase = m_Phase5;
                    sPhase = csPhase2To6[phase >> 4];
                    break;
                case (int)eItem.CPU_PHASE6:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)eItem.CPU_PHASE6, 0) != "")
                            m_Phase6 = getPhase6();
                    }
                    phase = m_Phase6;
                    sPhase = csPhase2To6[phase >> 4];
                    break;
                case (int)eItem.svid:
                    if (bHWAction &&
                        (SystemInfor((int)eItem.CPU_PHASE1, 0) == "CPU Phase Mode" ||
                        SystemInfor((int)eItem.CPU_PHASE1, 0) == "CPU Phase"))
                    {
                        switch (phase)
                        {
                            case 0: // Default(Auto)
                                m_svid = 0;
                                sPhase = "Auto";
                                break;
                            default:
                                m_svid = 2;
                                sPhase = "Disabled";
                                break;
                        }
                    }
                    phase = m_svid;
                    break;
            }

            return phase;
        }

        // Measure the CPU phase count in bios
        private int getPhase1()
        {
            // Bit 4 is set when auto phase is off, and the count is 2 plus the three GPIO reads
            // 7.5, 7.6 and 7.7. Example: auto off and reads of 1, 0 and 1 give 0x10 + 4 = 0x14.
            int p_Status = ((checkCPUAutoPhase() == true) ? 0 : 1) << 4,
                p_Max = 2;
            p_Max += Class_PELRAVELSuperIOService.hw_getGPIO(7, 5)
                   + Class_PELRAVELSuperIOService.hw_getGPIO(7, 6)
                   + Class_PELRAVELSuperIOService.hw_getGPIO(7, 7);

            return (p_Status + p_Max);
        }

        // Power Phase 2 ~ 6 state
        private int getPhase2()
        {
            // Bit 0 of I/O port 0x50C set gives 0; clear gives 1.
            Byte btMSRRead = (Byte)Class_PELRAVELCommService.readIOPort(0x50C);
            btMSRRead &= 0x01;
            return (btMSRRead == 0x01 ? 0 : 1);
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
        /// Dispatches by item, skipping any phase item that has no SystemInfor label.
        /// </summary>
        public override void setPhase(int Phase, int PhaseNum)
        {
            switch (Phase)
            {
                case (int)eItem.CPU_PHASE1:
                    if (SystemInfor((int)eItem.CPU_PHASE1, 0) != "")
                        setPhase1(PhaseNum);
                    break;
                case (int)eItem.CPU_PHASE2:
                    if (SystemInfor((int)eItem.CPU_PHASE2, 0) != "")
                        setPhase2(PhaseNum);
                    break;
                case (int)eItem.CPU_PHASE3:
                    if (SystemInfor((int)eItem.CPU_PHASE3, 0) != "")
                        setPhase3(PhaseNum);
                    break;
                case (int)eItem.CPU_PHASE4:
                    if (SystemInfor((int)eItem.CPU_PHASE4, 0) != "")
                        setPhase4(PhaseNum);
                    break;
                case (int)eItem.CPU_PHASE5:
                    if (SystemInfor((int)eItem.CPU_PHASE5, 0) != "")
                        setPhase5(PhaseNum);
                    break;
                case (int)eItem.CPU_PHASE6:
                    if (SystemInfor((int)eItem.CPU_PHASE6, 0) != "")
                        setPhase6(PhaseNum);
                    break;
            }
        }

        private void setPhase1(int PhaseNum)
        {
            // The phase count and the apsconfig bytes go to uP1618 at address 0x8A.
            uP1618.setPhase((byte)DEVICE_SLAVE_ADDRESS.CPU_PHASE,
                            PhaseNum,
                            apsconfig);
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
        #endregion Phase Relative

        #region CMOS Setting/Clear

        /// <summary>
        /// Reads one setting through readCMOS(0x72, index) and returns it as a byte, with some
        /// cases also passing text back through sFunc; an id without a case returns 0 and leaves
        /// sFunc unchanged. bHWAction is not used, so every call reads CMOS.
        /// </summary>
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            byte result = 0x00;
            int pos1, pos2;
            Byte btMSRWrite;
            System.Collections.BitArray BitData;
            bool Val;
            byte[] bt;

            switch (FuncType)
            {
                case (int)eCMOS.EIST:
                    // The EIST bit is bit 1 when the series is P67 or SystemInfor(NewBios) is
                    // empty, otherwise bit 3. BitArray numbers bits from the least significant, so
                    // byte 0x08 gives 1 for bit 3.
                    pos1 = ((SystemInfor((int)eItem.MB_SERIES, 0) == "P67") || SystemInfor((int)eItem.NewBios, 0) == "") ? 1 : 3;

                    btMSRWrite = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xE7));
                    bt = new byte[1];
                    bt[0] = btMSRWrite;
                    BitData = new System.Collections.BitArray(bt);
                    result = (BitData[pos1] ? (byte)1 : (byte)0);
                    break;

                case (int)eCMOS.CPURatio:
                    // The ratio is the low 6 bits plus 16, giving 16 to 79; byte 0x12 gives 34.
                    result = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xAA));
                    result &= 0x3F;
                    result += 16;
                    break;

                case (int)eCMOS.IGPU_Frequency:
                    result = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xAF));
                    // Only the low 7 bits count, 0 to 127; getVol treats 0 and 0x7F as having no
                    // fixed frequency.
                    result &= 0x7F;
                    break;

                case (int)eCMOS.PLL_Override:
                    pos1 = 6;
                    // sFunc defaults to the first PLL choice, and the top two bits (0 to 3) pick
                    // the choice only when they index the list, which buildTable fills with three
                    // entries, so 3 keeps the default. The default read needs the list filled
                    // first.
                    sFunc = (vt.PLLOverride[0]);

                    btMSRWrite = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                    result = (byte)(btMSRWrite >> pos1);

                    if (result < vt.PLLOverride.Count())
                        sFunc = vt.PLLOverride[result];
                    break;

                case (int)eCMOS.VIEvenControl:
                    pos1 = 1;
                    pos2 = 7;

                    btMSRWrite = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    bt = new byte[1];
                    bt[0] = btMSRWrite;
                    BitData = new System.Collections.BitArray(bt);
                    // sFunc reports bit 1 as 1 or 0, and the return value is bit 7.
                    Val = BitData[pos1];
                    sFunc = Val ? "1" : "0";
                    result = (BitData[pos2] ? (byte)1 : (byte)0);
                    break;
            }

            return result;
        }


        /// <summary>
        /// Writes one setting back by read-modify-write of a CMOS byte; the CPURatio,
        /// IGPU_Frequency and VIEvenControl cases then write 0x86 to I/O port 0xB2. An id without a
        /// case does nothing.
        /// </summary>
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte cmosTemp;
            int pos, pos1, pos2, pos3;
            int iValue;
            System.Collections.BitArray BitData;
            int[] nCMOSconf;
            byte[] TemporaryTemp;

            switch (FuncType)
            {
                case (int)eCMOS.EIST:
                    pos1 = (SystemInfor((int)eItem.MB_SERIES, 0).ToUpper() == "P67") ? 1 : 3;
                    pos = 2;
                    cmosTemp = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE7);
                    TemporaryTemp = new byte[1];
                    TemporaryTemp[0] = cmosTemp;
                    BitData = new System.Collections.BitArray(TemporaryTemp);

                    // Bit 2 is set together with the EIST bit on every write; the byte goes back
                    // through an int copy of the BitArray, whose low 8 bits are the byte.
                    BitData[pos1] = ValueToSet > 0;
                    BitData[pos] = true;

                    nCMOSconf = new int[1];
                    BitData.CopyTo(nCMOSconf, 0);

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, nCMOSconf[0]);
                    break;

                case (int)eCMOS.CPURatio:
                    // Bits 4 and 5 of byte 0xEC: bit 4 follows ValueToSet > 0 and bit 5 is always
                    // set. VIEvenControl rewrites bits 0, 1, 2 and 6 of the same byte, so the two
                    // settings do not overwrite each other.
                    pos1 = 4;
                    pos = 5;
                    cmosTemp = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    TemporaryTemp = new byte[1];
                    TemporaryTemp[0] = cmosTemp;
                    BitData = new System.Collections.BitArray(TemporaryTemp);

                    BitData[pos1] = ValueToSet > 0;
                    BitData[pos] = true;

                    nCMOSconf = new int[1];
                    BitData.CopyTo(nCMOSconf, 0);

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, nCMOSconf[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;

                case (int)eCMOS.IGPU_Frequency:
                    iValue = (int)ValueToSet;
                    // Bits 7 and 6 are forced on top of the value, so 8 is written as 0xC8; a
                    // value of 64 or more already overlaps bit 6.
                    iValue |= 1 << 7;
                    iValue |= 1 << 6;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xED, iValue);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;

                case (int)eCMOS.PLL_Override:
                    pos = 6;
                    cmosTemp = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xD8);
                    // The low six bits are kept, the value lands in bits 6-7 and bit 0 is forced
                    // on: value 2 over 0x00 writes 0x81. A value above 3 shifts into bits 8 and up
                    // of the int passed to writeCMOS.
                    cmosTemp &= 0x3F;
                    iValue = (int)ValueToSet;
                    iValue = (iValue << pos) | cmosTemp;
                    iValue |= 1;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, iValue);
                    break;

                case (int)eCMOS.CPURatioLock:
                    pos = 7;
                    pos1 = 6;
                    cmosTemp = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE5);

                    TemporaryTemp = new byte[1];
                    TemporaryTemp[0] = cmosTemp;
                    BitData = new System.Collections.BitArray(TemporaryTemp);

                    // When bit 6 of byte 0xE5 is set the method returns without writing; otherwise
                    // bit 7 follows ValueToSet > 0.
                    if (BitData[pos1])
                        return;

                    BitData[pos] = ValueToSet > 0;

                    nCMOSconf = new int[1];
                    BitData.CopyTo(nCMOSconf, 0);

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE5, nCMOSconf[0]);
                    break;

                case (int)eCMOS.VIEvenControl:
                    pos = 0;
                    pos1 = 1;
                    pos2 = 2;
                    pos3 = 6;
                    cmosTemp = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);

                    TemporaryTemp = new byte[1];
                    TemporaryTemp[0] = cmosTemp;
                    BitData = new System.Collections.BitArray(TemporaryTemp);

                    // Clears bits 0 and 6, sets bit 2 and puts the value in bit 1, the bit that
                    // getCMOSFunc returns through sFunc.
                    BitData[pos] = false;
                    BitData[pos1] = ValueToSet > 0;
                    BitData[pos2] = true;
                    BitData[pos3] = false;

                    nCMOSconf = new int[1];
                    BitData.CopyTo(nCMOSconf, 0);

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, nCMOSconf[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
            }
        }
        #endregion CMOS Setting/Clear

        #region
        /// <summary>
        /// Writes the register code stored at position pos of the item's code table to its bus
        /// address and port. pos is not range-checked, and items without a SystemInfor label or
        /// without a case, such as DRAM_P2, write nothing.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)eItem.CPU_PLL:
                    if (SystemInfor((int)eItem.CPU_PLL, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV,
                                                      (byte)DEVICE_SLAVE_ADDRESS.VOL1_PORT,
                                                      vt.Vol1ToSMBVal[pos]);
                    break;
                case (int)eItem.CPU_NB_PLL:
                    if (SystemInfor((int)eItem.CPU_NB_PLL, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV,
                                                      (byte)DEVICE_SLAVE_ADDRESS.VOL2_PORT,
                                                      vt.Vol2ToSMBVal[pos]);
                    break;
                case (int)eItem.PCH_IO:
                    if (SystemInfor((int)eItem.PCH_IO, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV,
                                                      (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT,
                                                      vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)eItem.PCH_PLL:
                    if (SystemInfor((int)eItem.PCH_PLL, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV,
                                                      (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT,
                                                      vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)eItem.PCH_CLOCK:
                    if (SystemInfor((int)eItem.PCH_CLOCK, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV,
                                                      (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT,
                                                      vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)eItem.CPU_REF:
                    if (SystemInfor((int)eItem.CPU_REF, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV,
                                                      (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT,
                                                      vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)eItem.CPU_NB_REF:
                    if (SystemInfor((int)eItem.CPU_NB_REF, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV,
                                                      (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT,
                                                      vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)eItem.CPU_PLL_REF:
                    if (SystemInfor((int)eItem.CPU_PLL_REF, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV,
                                                      (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT,
                                                      vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)eItem.CPU_PLL_OC_VOLTAGE:
                    if (SystemInfor((int)eItem.CPU_PLL_OC_VOLTAGE, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV,
                                                      (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT,
                                                      vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)eItem.VTT_REF:
                    // VTT_REF passes the table voltage itself, not a register code, to uP1618.
                    if (SystemInfor((int)eItem.VTT_REF, 0) != "")
                        uP1618.setGPUVoltage((byte)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, vt.DDRRef5[pos]);
                    break;
                case (int)eItem.DRAM_PEX:
                    if (SystemInfor((int)eItem.DRAM_PEX, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV,
                                                      (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT,
                                                      vt.DDRRefToSMBVal[pos]);
                    break;
            }
        }

        private void setVol1(int pos)
        {
            long Voltage = vt.Vol1[pos] - getVCoreVID() - checkOVSwitch();
            uP1618.setVCore((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, Voltage, 0, 0);
        }
        #endregion


        #region System Information

        /// <summary>
        /// Answers item queries with constant labels and values; an empty string means the board
        /// does not offer the item, and many members skip hardware access on it. Ids without a
        /// case, such as CPU_REF, VTT_REF and the DRMOS items, return an empty string.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string csTemp = "";
            Byte btFlag;
            switch (info)
            {
                case (int)eItem.MB:
                    csTemp = "AMD";
                    break;
                case (int)eItem.MB_SERIES:
                    // Same first-match rule as the constructor: A88 before A85 before A75, else
                    // A55.
                    csTemp = (mb.IndexOf("A88") != -1 ? "A88X" : (mb.IndexOf("A85") != -1 ? "A85X" : (mb.IndexOf("A75") != -1 ? "A75" : "A55")));
                    break;
                case (int)eItem.NB:
                    csTemp = "AMD";
                    break;
                case (int)eItem.NB_Series:
                    csTemp = (mb.IndexOf("A88") != -1 ? "A88X" : (mb.IndexOf("A85") != -1 ? "A85X" : (mb.IndexOf("A75") != -1 ? "A75" : "A55")));
                    break;
                case (int)eItem.SIO:
                    csTemp = "Fintek";
                    break;
                case (int)eItem.SIOChipID:
                    csTemp = "F71868AD";
                    break;
                case (int)eItem.CPU_PLLPV:
                    csTemp = (SystemInfor((int)eItem.MB_SERIES, 0) == "P67") ? "PLL Voltage Override" : "";
                    break;
                case (int)eItem.CPU_RATIO:
                    // Returns an empty label when the OS string from the WMI service contains 10
                    // anywhere in its text.
                    csTemp = (this.Cass_MSIWMIService.get_OS().Contains("10")) ? "" : "CPU Ratio";
                    break;
                case (int)eItem.GPU_FREQUENCY:
                    csTemp = "1";
                    break;
                case (int)eItem.PLL:
                    csTemp = "100";
                    break;
                case (int)eItem.FSB:
                    csTemp = "Base Clock (MHz)";
                    break;
                case (int)eItem.CPU_PLL:
                    csTemp = "CPU Voltage";
                    break;
                case (int)eItem.CPU_NB_PLL:
                    csTemp = "CPU NB Voltage";
                    break;
                case (int)eItem.PCH_IO:
                    csTemp = "SB Voltage";
                    break;
                case (int)eItem.PCH_PLL:
                    csTemp = "DRAM Voltage";
                    break;
                case (int)eItem.PCH_CLOCK:
                    csTemp = "NB Voltage";
                    break;
                case (int)eItem.DRAM_REF:
                    csTemp = "DDR VREF";
                    break;
                case (int)eItem.CPU_FAN:
                    csTemp = "CPU Fan";
                    break;
                case (int)eItem.SYS_FAN1:
                    csTemp = "System Fan 1";
                    break;
                case (int)eItem.IUse:
                    // For IUse the index picks an image path; index 0 and any index other than 2
                    // to 5 give an empty string.
                    switch (index)
                    {
                        case 2:
                            csTemp = "image2\\LED\\AllD\\All_Default.bmp";
                            break;
                        case 3:
                            csTemp = "image2\\LED\\All\\All_Down.bmp";
                            break;
                        case 4:
                            csTemp = "image2\\LED\\All\\All_Over.bmp";
                            break;
                        case 5:
                            csTemp = "image2\\LED\\All\\All_Disable.bmp";
                            break;
                    }
                    break;
                case (int)eItem.IDefine:
                    switch (index)
                    {
                        case 2:
                            if (SystemInfor((int)eItem.CPU_PHASE1, index) != "") csTemp = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp";
                            break;
                        case 3:
                            csTemp = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Down.bmp";
                            break;
                        case 4:
                            csTemp = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Over.bmp";
                            break;
                        case 5:
                            csTemp = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Disable.bmp";
                            break;
                        case 6:
                            csTemp = "630";
                            break;
                        case 7:
                            csTemp = "14";
                            break;
                        // Index 8 returns "8", which runGPMode converts into the phase 1 count for
                        // mode 0.
                        case 8:
                            csTemp = "8";
                            break;
                        case 9:
                            csTemp = "557";
                            break;
                        case 10:
                            csTemp = "15";
                            break;
                        default:
                            // Other indexes append LED to the CPU_PHASE1 label for the same index,
                            // or give empty text when that label is empty.
                            csTemp = (SystemInfor((int)eItem.CPU_PHASE1, index) == "") ? "" : SystemInfor((int)eItem.CPU_PHASE1, index) + " LED";
                            break;
                    }
                    break;
                case (int)eItem.LED3:
                    switch (index)
                    {
                        case 2:
                            if (SystemInfor((int)eItem.CPU_PHASE2, index) != "") csTemp = "image2\\LED\\drmos\\DrMOS LED_(default).bmp";
                            break;
                        case 3:
                            csTemp = "image2\\LED\\drmos\\DrMOS LED_(down).bmp";
                            break;
                        case 4:
                            csTemp = "image2\\LED\\drmos\\DrMOS LED_(over).bmp";
                            break;
                        case 5:
                            csTemp = "image2\\LED\\drmos\\DrMOS LED_(disable).bmp";
                            break;
                        case 6:
                            csTemp = "458";
                            break;
                        case 7:
                            csTemp = "14";
                            break;
                        case 8:
                            csTemp = "1";
                            break;
                        case 9:
                            csTemp = "537";
                            break;
                        case 10:
                            csTemp = "15";
                            break;
                        case 17:
                            csTemp = "1";
                            break;
                        case 18:
                            csTemp = "1";
                            break;
                        default:
                            csTemp = (SystemInfor((int)eItem.CPU_PHASE2, index) == "") ? "" : SystemInfor((int)eItem.CPU_PHASE2, index) + " LED";
                            break;
                    }
                    break;
                case (int)eItem.GDRX:
                    switch (index)
                    {
                        case 6:
                            csTemp = "430";
                            break;
                        case 7:
                            csTemp = "68";
                            break;
                        default:
                            csTemp = "image2\\LED\\N_CPU_Intel.bmp";
                            break;
                    }
                    break;
                case (int)eItem.VGA:
                    switch (index)
                    {
                        case 6:
                            csTemp = "686";
                            break;
                        case 7:
                            csTemp = "48";
                            break;
                        default:
                            csTemp = "1";
                            break;
                    }
                    break;
                case (int)eItem.MDRY:
                    switch (index)
                    {
                        case 6:
                            csTemp = "589";
                            break;
                        case 7:
                            csTemp = "36";
                            break;
                        default:
                            csTemp = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case (int)eItem.PGRB:
                    switch (index)
                    {
                        case 6:
                            csTemp = "630";
                            break;
                        case 7:
                            csTemp = "36";
                            break;
                        default:
                            csTemp = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case (int)eItem.PWM_LED:
                    switch (index)
                    {
                        case 6:
                            csTemp = "686";
                            break;
                        case 7:
                            csTemp = "93";
                            break;
                        default:
                            csTemp = "1";
                            break;
                    }
                    break;
                case (int)eItem.LED2_2:
                    csTemp = "1";
                    break;
                case (int)eItem.LED2_3:
                    csTemp = "1";
                    break;
                case (int)eItem.LED2_4:
                    csTemp = "1";
                    break;
                case (int)eItem.CPU_TEMP:
                    csTemp = "CPU";
                    break;
                case (int)eItem.SYSTEM_TEMP:
                    csTemp = "System";
                    break;
                case (int)eItem.ODM:
                    csTemp = "Realtek";
                    break;
                case (int)eItem.Turbo_Flag:
                    csTemp = "1";
                    break;
                case (int)eItem.NewBios:
                    // NewBios is "1" when bit 7 of the value is set, else empty, so 0x80 gives
                    // "1".
                    btFlag = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    csTemp = (btFlag >> 7 == 1) ? "1" : "";
                    break;
                case (int)eItem.NewFlag:
                    btFlag = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // NewFlag keeps only bit 6: 0x40 and 0xC0 give "1", 0x80 gives an empty
                    // string.
                    btFlag &= 0x40;
                    csTemp = (btFlag >> 6 == 1) ? "1" : "";
                    break;
                default:
                    csTemp = "";
                    break;
            }
            return csTemp;
        }
        #endregion System Information


        public override string GetBIOS(string ItemName, ref bool HasItem)
        {
            // Shares slTemp with the constructor's GPU engine lookup and every other BIOS item
            // read.
            return Class_MSIBIOSDataService.GetBIOS(ref slTemp, ItemName, ref HasItem);
        }

        public override string GetBIOSB(string ItemName, string strbefore, ref bool HasItem)
        {
            // Same shared slTemp list as GetBIOS, with strbefore passed through to the BIOS data
            // service.
            return Class_MSIBIOSDataService.GetBIOSB(ref slTemp, ItemName, strbefore, ref HasItem);
        }

        public override string GetBIOSC(ref List<string> timing, string ItemName, string Title, ref bool HasItem, string number = "", string Question = "")
        {
            // Unlike GetBIOS, this uses the caller's timing list instead of slTemp.
            return Class_MSIBIOSDataService.GetBIOSC(ref timing, ItemName, Title, ref HasItem, number, Question);
        }

        public override bool SetBIOS(string ItemName, string DataStr, string Write = "")
        {
            // Forwards the item, its value and the optional Write text to the BIOS data service
            // and returns its result.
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

        /// <summary>
        /// Starts at 6700000, so its ints stay apart from eCMOS (6600000) and eItem (6400000 up)
        /// when ids travel as plain int.
        /// </summary>
        public enum eDDR_Timing
        {
            DDR_TIMING_VDIMM = 6700000,
            DDR_TIMING_RAS
        }
        public enum eCMOS
        {
            CPURatio = 6600000,
            EIST,
            IGPU_Frequency,
            PLL_Override,
            VIEvenControl,
            CPURatioLock
        }
        /// <summary>
        /// Selectors 0 to 12 are passed to hw_getFanMode; DefaultValue uses the same numbers as
        /// indices, so DefaultValue[n] is the default for selector n. hwmonitor continues the
        /// numbering from 13.
        /// </summary>
        public static class eSuperIoCmd
        {
            public const int Fan_Control = 0;
            public const int CPU_Ramp_Rate = 1;
            public const int Start_To_Full_Speed = 2;
            public const int CPU_Start_Temp = 3;
            public const int CPU_Full_Temp = 4;
            public const int System_Ramp_Rate = 5;
            public const int System_Ramp_To_Full = 6;
            public const int System_Start_Temp = 7;
            public const int System_Full_Temp = 8;
            public const int System_Ramp_Rate_2 = 9;
            public const int System2_Ramp_To_Full = 10;
            public const int System2_Start_Temp = 11;
            public const int System2_Full_Temp = 12;
            public enum hwmonitor
            {
                CPU_Temp = 13,
                System_Temp,
                CPU_FAN,
                System_FAN1,
                System_FAN2,
                System_FAN3,
                System_FAN4,
                Vcore,
                Vcore_SA,
                M_3_3,
                M_5,
                M_12,
                CPU_CTUL,
                System_CTUL,
                _CMD_LOW_System_FAN_Ctul
            }
        }
        /// <summary>
        /// Numbering is positional from 6400000, so inserting a member shifts every later value;
        /// the constructor's Parallel.For range depends on GPU_RATIO, CPU_PLLPV, MB_SERIES,
        /// FAN_THRESHOLD, CPU_PHASE1 and CPU_PHASE2 staying consecutive in this order.
        /// </summary>
        public enum eItem
        {
            CPU_PLL = 6400000,
            CPU_NB_PLL,
            PCH_IO,
            PCH_PLL,
            PCH_CLOCK,
            DRAM_P2,
            CPU_REF,
            CPU_NB_REF,
            CPU_PLL_REF,
            CPU_PLL_OC_VOLTAGE,
            VTT_REF,
            DRAM_PEX,
            POWERCARD3,
            POWERCARD5,
            POWERCARD12,
            CPUM_VOLTAGE,
            CPU_RATIO,
            FSB,
            GPU_RATIO,
            CPU_PLLPV,
            MB_SERIES,
            FAN_THRESHOLD,
            CPU_PHASE1,
            CPU_PHASE2,
            CPU_FAN,
            SYS_FAN1,
            SYS_FAN2,
            SYS_FAN3,
            SYS_FAN4,
            SYS_FAN5,
            MB,
            SYSTEM_TEMP,
            IDefine,
            CPU_PHASE3,
            CPU_PHASE4,
            CPU_PHASE5,
            CPU_PHASE6,
            IUse,
            LED3,
            LED4,
            LED5,
            LED6,
            LED7,
            svid,
            NewBios,
            NB,
            NB_Series,
            SIO,
            SIOChipID,
            GPU_FREQUENCY,
            PLL,
            DRAM_REF,
            GDRX,
            VGA,
            MDRY,
            PGRB,
            PWM_LED,
            LED2_2,
            LED2_3,
            LED2_4,
            CPU_TEMP,
            ODM,
            Turbo_Flag,
            NewFlag,
            NB_TEMP,
            CPU_CORE_TEMP,
            CPU_CORE_TEMP_VS_TJMAX,
            DRMOS1,
            DRMOS2,
            DRMOS3,
            DRMOS4,
            DRMOS5,
            DRMOS6,
            DRMOS7,
            DRMOS8,
            DRMOS9,
            DRMOS10
        }
    }
}
