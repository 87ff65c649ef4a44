/*
 * Implements the board-specific Mainboard overrides for one AM3 board by mapping integer ids from
 * the nested enums to voltages, clocks, fans, temperatures, LEDs, CMOS flags and BIOS items. The
 * constructor creates the service objects, builds the menu tables in parallel, scans for a VTT
 * rail and takes a snapshot of the default fan settings; later calls read and write hardware
 * through those same services. Each rail's voltages live in two lists that grow together, one of
 * raw register codes and one of values in 1/100000 V, so a code's index is also its voltage's
 * index; setVol, getVol and getVolDefault pass these indexes between them. Readings are cached in
 * m_ fields and refreshed only when a getter receives bHWAction true. SystemInfor's labels decide
 * which items exist, and most reads and writes skip any item whose label is empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CommandCenter.CPU.AMD.AM3.AM3CPU;
using CommandCenter.DDR.Timing;
using ExtensionMethods;

// PRODUCT ID = 7693
// MB TYPE = 5
// AM3 platform
// PLL chipset = RTM880N793

namespace CommandCenter.MB.AMD.AM3
{
    /// <summary>
    /// Each public override takes an integer id from one of the nested enums and runs a switch on
    /// it. An id that the switch does not list falls through, and the method returns its starting
    /// value: 0, an empty string, false or -1.
    /// </summary>
    class MS7693_5 : Mainboard
    {
        #region       ENUM
        /// <summary>
        /// Each rail has a slave address and a port, which are always passed together to ByteRead
        /// and ByteWrite. C# allows members to repeat a value, so several members share 0x20, 0x40
        /// or 0xFF.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            /// <summary>
            /// Vol1 is read and written at this pair. getVol treats a read of 0x40 as code 0 before
            /// it looks the code up.
            /// </summary>
            VOL1_SLV = 0x20,
            VOL1_PORT = 0x01,
            /// <summary>
            /// Vol2 uses the same slave as Vol1 on port 0x02, and also treats a read of 0x40 as
            /// code 0.
            /// </summary>
            VOL2_SLV = 0x20,
            VOL2_PORT = 0x02,
            VOL3_SLV = 0x40,
            VOL3_PORT = 0x02,
            /// <summary>
            /// For Vol4, getVol treats a read of 0x80 as code 0, not 0x40.
            /// </summary>
            VOL4_SLV = 0x40,
            VOL4_PORT = 0x01,
            VOL5_SLV = 0x40,
            VOL5_PORT = 0x03,
            VOL6_SLV = 0xFF,
            VOL6_PORT = 0xFF,
            /// <summary>
            /// RefVol1 to RefVol4 all decode through the one DDRRefToSMBVal table in getVol and
            /// setVol, so a given raw byte means the same voltage at each of these addresses.
            /// </summary>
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
            /// <summary>
            /// HW_MONITOR2 and HW_MONITOR3 are passed in this order as the eighth and ninth
            /// arguments when the constructor creates the comm service.
            /// </summary>
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,

        }

        /// <summary>
        /// Ten consecutive codes, 0x11 through 0x1A, one per DRMOS member.
        /// </summary>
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

        /// <summary>
        /// These ids pick the three rails that the power-card methods combine. Each rail gets its
        /// own gain, and V1 and V3 also get an offset.
        /// </summary>
        private enum POWERCARD
        {
            V1 = 0x20, V2 = 0x21, V3 = 0x22
        }

        //Voltage threhhold
        private enum VOLTAGE_THRESHOLD
        {
            //FSB
            FSB_Upper = 220,
            /// <summary>
            /// The FSB bounds are in MHz and are compared as floats with entries of the FSB table.
            /// getWarningLevel looks for exact matches of 0 and 220 in that table.
            /// </summary>
            FSB_Lower = 0,
            //Vol1
            Vol1_Upper = 203650,
            /// <summary>
            /// The rail thresholds use the tables' unit of 1/100000 V. Vol1_Upper 203650 is 2.0365
            /// V and Vol1_Lower 103900 is 1.039 V.
            /// </summary>
            Vol1_Lower = 103900,
            //Vol2
            Vol2_Upper = 179510,
            /// <summary>
            /// C# has no octal literals, so the leading zero leaves the value at 74600, which is
            /// 0.746 V. Only getWarningLevel reads Vol2_Lower; IsWarningLevel tests Vol2 against
            /// the upper bound alone.
            /// </summary>
            Vol2_Lower = 074600,
            //Vol3
            Vol3_Upper = 999999,
            /// <summary>
            /// The value 999999 (9.99999 V) for Vol3 to Vol5 is above any entry their tables can
            /// hold, whose highest is 2.77 V. IsWarningLevel therefore never flags these rails.
            /// </summary>
            Vol3_Lower = 0,
            //Vol4
            Vol4_Upper = 999999,
            Vol4_Lower = 0,
            //Vol5
            Vol5_Upper = 999999,
            Vol5_Lower = 0,
            //Vol6
            Vol6_Upper = 180000,
            /// <summary>
            /// 180000 is 1.8 V. In the Vol6 table, which runs from 1.19 V to 2.77 V in 0.01 V
            /// steps, this value is itself an entry, at index 61, so getWarningLevel reports index
            /// 61 as the upper limit.
            /// </summary>
            Vol6_Lower = 0,
            //RefVol
            RefVol_Upper = 990000,
            /// <summary>
            /// The RefVol bounds serve RefVol1 to RefVol4. Against the DDRRef table, which runs
            /// from 43500 to 112500, the upper bound of 9.9 V is never exceeded. getWarningLevel
            /// maps the upper bound to the last entry and the 10000 lower bound to the first.
            /// </summary>
            RefVol_Lower = 10000,
            //IGD
            IGD_Upper = 9999,
            IGD_Lower = 99,
        }
                
        #endregion

        const int VOLTAGE = 0;
        const int OVERVOTAGE = 20000;
        /// <summary>
        /// Table voltages are stored as integers in units of 1/100000 V. getVol divides by this
        /// value and getVolCount formats the result with four decimals, so 137750 becomes 1.3775 V
        /// and is shown as "1.3775".
        /// </summary>
        const int VOLT_UNIT = 100000;
        const int VOLT_STEP = 8;

        /// <summary>
        /// The INI file holds the DefaultFanMode section. setFanTempControl writes FAN3 or FAN4 =
        /// "1" there, and GetDefaultFanMode reads FAN3, FAN4 and FAN5 back.
        /// </summary>
        private Class.Class_INI read_INI = null;
        /// <summary>
        /// This service handles temperatures, fan speeds, fan modes and curves, the hw_setVSYS,
        /// hw_setVTT and hw_setVRAM rail setters, and the GPIO pins behind the LED and phase reads.
        /// Its hw_ methods serve fans 1 to 3 and its hw1_ methods serve fans 4 and 5.
        /// </summary>
        private Class.Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        /// <summary>
        /// This service does the byte reads and writes addressed by the DEVICE_SLAVE_ADDRESS pairs,
        /// for Vol1, Vol2, Vol4, RefVol1 to RefVol4 and RefVol6.
        /// </summary>
        private Class.Class_MSISMBService Class_MSISMBService = null;
        /// <summary>
        /// The clock service supplies the base clock and the per-core frequency and ratio lists.
        /// GetCurrentCoreRatio and GetCurrentCoreFrequency replace those lists when they come back
        /// empty or with a negative first value.
        /// </summary>
        private Class.Class_PELRAVELClockService Class_PELRAVELClockService = null;
        /// <summary>
        /// The CPU service supplies the multiplier, core count, core temperatures, CPUID, READ_SMU
        /// and the TDP. The TDP decides whether SystemInfor gives a label to Multi, Vol1 and Vol2.
        /// </summary>
        private Class.Class_MSICPUService Class_MSICPUService = null;
        private Class.Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        private Class.Class_MSIDDRService Class_MSIDDRService = null;
        private Class.Class_MSIWMIService Cass_MSIWMIService = null;
        /// <summary>
        /// The DDR timing object is built with the same comm, byte, super-I/O and BIOS data service
        /// instances as this class, so both act on one set of service objects.
        /// </summary>
        private DDRTIMING ddrtiming = null;
        /// <summary>
        /// This CPU object fills the GPU ratio, multiplier and FSB tables in buildTable.
        /// </summary>
        private CPU.CPU CPU = null;

        /// <summary>
        /// These are cached readings. A getter that takes a bHWAction flag refreshes its m_ field
        /// only when the flag is true, and for most items only when SystemInfor gives the item a
        /// non-empty label. Otherwise it returns the last cached value, which starts at 0.
        /// </summary>
        private long m_Vol1 = 0;
        private long m_Vol2 = 0;
        private long m_Vol3 = 0;
        private long m_Vol4 = 0;
        private long m_Vol5 = 0;
        private long m_Vol6 = 0;

        /// <summary>
        /// The reference-voltage caches hold table entries in the same 1/100000 V unit as the rail
        /// caches, but as floats.
        /// </summary>
        private float m_RefVol1 = 0;
        private float m_RefVol2 = 0;
        private float m_RefVol3 = 0;
        private float m_RefVol4 = 0;
        private float m_RefVol5 = 0;
        private float m_RefVol6 = 0;

        /// <summary>
        /// The GPU frequency is stored multiplied by VOLT_UNIT, so that getVol's shared division at
        /// the end gives back plain MHz.
        /// </summary>
        private float m_GPUFrequency = 0;
        private float m_CPUSensorVolt = 0;
        private float m_33SensorVolt = 0;
        private float m_5SensorVolt = 0;
        private float m_12SensorVolt = 0;
        private float m_GPUSensorVolt = 0;
        /// <summary>
        /// getCPUMutilper and getCPUsetMutilper share this cache, so the one refreshed last with
        /// bHWAction true decides what both return. getCPUCoreFreq reads it without refreshing it.
        /// </summary>
        private float m_CPUMutilper = 0;

        /// <summary>
        /// These hold raw monitor readings. getVol multiplies them by 100 before dividing by
        /// VOLT_UNIT, so a stored 1200 is returned as 1.2.
        /// </summary>
        private float m_HWVol1 = 0;
        private float m_HWVol2 = 0;
        private float m_HWVol3 = 0;
        private float m_HWVol4 = 0;

        /// <summary>
        /// Holds the last value checkOCGenie read from GPIO 6 bit 1.
        /// </summary>
        private int m_OCGenie = 0;

        /// <summary>
        /// The LED flags hold the raw state. getPhaseLED returns the inverse, so a true flag makes
        /// it return false.
        /// </summary>
        private bool m_Led1 = false;
        private bool m_Led2 = false;
        private bool m_Led3 = false;
        private bool m_Led4 = false;
        private bool m_Led5 = false;
        private bool m_Led6 = false;
        private bool m_Led7 = false;

        /// <summary>
        /// Only getCPUCoreAndThreadNumber sets the core count, and getDCPUlimit also calls it.
        /// Until then the count is 0: getDefaultCPUTurboRatio produces an empty list, and the other
        /// per-core calls pass 0 on to the CPU service.
        /// </summary>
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
        /// Fan speeds are cached as read. A reading of 0xFFFF becomes 0 only in the value returned,
        /// not in the cache.
        /// </summary>
        private int m_CPUFan = 0;
        private int m_SYSFan1 = 0;
        private int m_SYSFan2 = 0;
        private int m_SYSFan3 = 0;
        private int m_SYSFan4 = 0;
        private int m_SYSFan5 = 0;

        /// <summary>
        /// The four getters return these values clamped to 0 from below. getPin, getPout and
        /// getEfficiency combine them.
        /// </summary>
        private double m_Iin = 0;
        private double m_Iout = 0;
        private double m_Vin = 0;
        private double m_Vout = 0;

        /// <summary>
        /// Cached phase codes. Phase1 packs a mode flag in the high nibble and a phase count in the
        /// low nibble. Phase2 to Phase6 hold 0 or 1, and getPhase uses their high nibble as an
        /// index into csPhase2To6.
        /// </summary>
        private int m_Phase1 = 0;
        private int m_Phase2 = 0;
        private int m_Phase3 = 0;
        private int m_Phase4 = 0;
        private int m_Phase5 = 0;
        private int m_Phase6 = 0;

        /// <summary>
        /// getPhase(PhaseMode) reports this code: 0 with the text Auto, or 2 with the text
        /// Disabled.
        /// </summary>
        private int m_svid = 0;

        /// <summary>
        /// setGPMode sets GPMode and runGPMode acts on it; runGPMode handles modes 0, 1 and 2.
        /// OCMode is only stored and returned.
        /// </summary>
        private int GPMode = 0;
        private int OCMode = 0;

        /// <summary>
        /// A value of -1 means the constructor found no rail whose label contains VTT. When it
        /// finds one, vttVol holds that rail's id and vtt its table index at start-up, and
        /// runGPMode writes that index back (one step lower in mode 2).
        /// </summary>
        private int vtt = -1;
        private int vttVol = -1;

        private string mb = "";

        /// <summary>
        /// Menu strings from "100 rpm" to "5000 rpm" in 100 rpm steps, built by buildTable(Fan).
        /// </summary>
        private List<string> csFanThreshold = new List<string>();

        /// <summary>
        /// Duty entries "100", "75", "50" and "25", indexed by pos. FanControlPosToValue turns the
        /// same pos into the matching percent text.
        /// </summary>
        private List<string> csFanCtl = new List<string>();

        /// <summary>
        /// Both phase lists hold Auto at index 0 and Disable at index 1.
        /// </summary>
        private List<string> csPhase1 = new List<string>();

        /// <summary>
        /// getPhase indexes this list directly for Phase2 to Phase6, so it must hold both entries
        /// before any of those phases is queried. The constructor fills it.
        /// </summary>
        private List<string> csPhase2To6 = new List<string>();

        private List<string> csRatio = new List<string>();

        /// <summary>
        /// The constructor appends these limit bytes and config bytes once, in a fixed order.
        /// </summary>
        private List<byte> apslimit = new List<byte>();

        private List<byte> apsconfig = new List<byte>();

        /// <summary>
        /// Only initFanLimit fills this list, and getFanLimit and setFanLimit index it directly.
        /// Fan ids 0 to 4 are valid after one initFanLimit call, and any id throws before that
        /// call.
        /// </summary>
        private List<int> FanLimit = new List<int>();

        /// <summary>
        /// hw_getDefaultValue fills this snapshot in the constructor. The fan methods read [0] as
        /// the fan-mode byte; [1..4], [5..8] and [9..12] as the min duty, critical duty, min temp
        /// and start temp of fans 1, 2 and 3; and [13..15] as those fans' control values.
        /// </summary>
        private List<int> DefaultValue = new List<int>();

        /// <summary>
        /// Entries [0] and [1] are the default control values of fans 4 and 5, as read by
        /// getDefaultFanControl.
        /// </summary>
        private List<int> hw1DefaultValue = new List<int>();

        /// <summary>
        /// A scratch list that the two GetCurrentCore methods clear and refill on their fallback
        /// path.
        /// </summary>
        private List<int> TurboRatio = new List<int>();

        /// <summary>
        /// Passed by reference to GetBIOS and GetBIOSB, so both calls share this one list with the
        /// BIOS data service.
        /// </summary>
        private List<string> slTemp = new List<string>();

        /// <summary>
        /// Board id as stored by setMBID. MBVER gets 1 only when setMBID is called without its
        /// second argument; until setMBID runs, both fields stay 0.
        /// </summary>
        private int MBID = 0;

        private int MBVER = 0;
        private string sMB = "";
        private string GPUEngine = "";


        /// <summary>
        /// The order of steps matters here. The comm service must exist before the CPU object and
        /// the DDR timing object, which take it as an argument. The tables must exist before the
        /// VTT scan, whose getVol call looks up positions in them.
        /// </summary>
        public MS7693_5(string _sMB)
        {
            sMB = _sMB;
            Cass_MSIWMIService = new Class.Class_MSIWMIService();
            // Asks the WMI service for the board product name.
            mb = Cass_MSIWMIService.get_MotherBoardProduct();

            Class_PELRAVELCommService = new Class.Class_PELRAVELCommService("AMD", "AMD", 1, 0x00, 0x00, 0x00, 0x00
                , (int)DEVICE_SLAVE_ADDRESS.HW_MONITOR2, (int)DEVICE_SLAVE_ADDRESS.HW_MONITOR3, 0x04);

            // The fan methods use the INI object to record and recall the mode of fans 4 and 5,
            // and GetDefaultFanMode also reads a FAN5 key.
            read_INI = new Class.Class_INI("C:\\PELRAVEL\\Command Center\\PELRAVELSuperIO.cfg");

            // Each service is created once here and kept for the object's lifetime. The CPU and
            // DDR timing objects below receive these same instances.
            Class_PELRAVELSuperIOService = new Class.Class_PELRAVELSuperIOService();
            Class_MSISMBService = new Class.Class_MSISMBService();
            Class_PELRAVELClockService = new Class.Class_PELRAVELClockService("RTM880N793", "AMD AM3");
            Class_MSICPUService = new Class.Class_MSICPUService();
            Class_MSIBIOSDataService = new Class.Class_MSIBIOSDataService();
            Class_MSIDDRService = new Class.Class_MSIDDRService();

            // The AM3 CPU object shares the comm and CPU service instances created above. It also
            // receives the product id and board type as strings.
            CPU = new CommandCenter.CPU.AMD.AM3.AM3CPU.AM3CPU(Class_PELRAVELCommService, Class_MSICPUService, "7693", "5", "AMD");
            // SystemInfor(BuildVendor) returns the constant "AMD" without reading any field, so it
            // can be called before the constructor finishes.
            ddrtiming = new CommandCenter.DDR.Timing.DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, SystemInfor((int)DEVICE_INFO.BuildVendor), 4, false);

            // sCPU reports the socket name.
            sCPU = "AM3";

            bool result = false;

            //initial vol1~6 ,refvol1~6
            int iStart = (int)MB_TABLE_INFO.GPU_Ratio;
            // The range covers every MB_TABLE_INFO id from GPU_Ratio to Phase2 inclusive. In
            // declaration order these are GPU_Ratio, PLLOverride, Fan, Phase1 and Phase2, so
            // reordering the enum changes which tables are built here.
            int iTop = (int)MB_TABLE_INFO.Phase2;

            Action<int> myAction = i => buildTable(i);

            // Parallel.For runs buildTable for the ids at the same time. This works only because
            // each of these ids fills a different list, and List<T> is not thread-safe. Any id
            // added to the range must not write to a list that another id writes.
            Parallel.For(iStart, iTop + 1, myAction);

            // Scans Vol1 to Vol6, which are contiguous in the enum, for a label containing VTT in
            // any letter case. If several rails match, the last one wins. getVol with bHWAction
            // true reads that rail and passes its table index back through vtt.
            for (int i = (int)MB_TABLE_INFO.Vol1; i <= (int)MB_TABLE_INFO.Vol6; i++)
            {
                if (SystemInfor(i).ToUpper().IndexOf("VTT") > -1)
                {
                    getVol(i, ref vtt, true);
                    vttVol = i;
                }
            }
            // Both builders append to their lists, so they must run only once per instance.
            buildPhaseLimit();
            buildPhaseConfig();

            //Read fan mode default value
            Class_PELRAVELSuperIOService.hw_getDefaultValue(ref DefaultValue);
            Class_PELRAVELSuperIOService.hw1_getDefaultValue(ref hw1DefaultValue);
        }

        /// <summary>
        /// A separate step that builds the DDR timing ranges after construction rather than inside
        /// the constructor.
        /// </summary>
        public override void DelayLoading()
        {
            ddrtiming.BuildTimingRange();
        }

        /// <summary>
        /// Stores the id and version that getMBID and getMBVER return.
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

        #region      AM3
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
            apsconfig.Add(0x45);
            apsconfig.Add(0x23);
            apsconfig.Add(0x01);
        }

        /// <summary>
        /// Appends five limits of 1000 rpm, one for each fan id from 0 to 4. A second call appends
        /// five more instead of resetting, so ids 0 to 4 keep their current values.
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
        /// Throws ArgumentOutOfRangeException for an id outside the list, which includes every id
        /// before initFanLimit has run.
        /// </summary>
        public override int getFanLimit(int fanid)
        {
            return FanLimit[fanid];
        }

        public override void setFanLimit(int fanid, int fanrpm)
        {
            FanLimit[fanid] = fanrpm;
        }
        /// <summary>
        /// The DDR timing object answers the timing-mode id (6300000) and 0. The DDR service
        /// answers every other timing id.
        /// </summary>
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            if (Timing == (int)SYSTEM_MEMORY_OC_TIMING.DRAM_TIMING_MODE || Timing == 0)
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }

        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string result = "";
            result = ddrtiming.GetValue(Timing, Channel);
            return result;
        }

        /// <summary>
        /// The DDR timing object holds the channel selection. GetTimingValue and SetTimingValue
        /// also take a channel argument, which defaults to 0.
        /// </summary>
        public override void SetChannel(int iChannel)
        {
            ddrtiming.setchannel(iChannel);
        }

        /// <summary>
        /// Every timing write goes to the DDR timing object, whatever the timing id, whereas
        /// GetTimingRange splits reads by id.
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

        #region       CPU


        /// <summary>
        /// Derives the memory clock from a 5-bit code and the base clock blck. Some codes give
        /// ratio × blck; the others multiply by ratio × 1.3333, with the +5 added before
        /// truncation. For example, code 0x02 with blck 200 gives 200, and code 0x04 (ratio 2.5)
        /// gives (33332.5 + 5) × 200 / 10000 = 666. The ratio is passed back through ref. A code
        /// not in the switch leaves ratio as the caller set it and returns 0.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {

            // Clears the low three bits of register 0x10C (accessed with the arguments 0x00, 0x01,
            // 0x18) and writes it back before register 0x94 is read below. The read depends on
            // running after this write.
            uint v = Class_PELRAVELCommService.readPCICFG(0x00, 0x01, 0x18, 0x10c);
            v &= 0xF8;
            Class_PELRAVELCommService.writePCICFG(0x00, 0x01, 0x18, 0x10c, v);
            uint data = 0;

            data = Class_PELRAVELCommService.readPCICFG(0x00, 0x02, 0x18, 0x94);
            // Only bits 0 to 4 of register 0x94 form the code that the switch matches.
            data &= 0x1F;

            int result = 0;

            // Any exception raised during the arithmetic makes the method return 0.
            try
            {
                switch (data)
                {
                    case 0x02:
                        ratio = 1.0;
                        result = (int)(Convert.ToDouble(ratio * 10000 * blck) / 10000);
                        break;
                    case 0x04:
                        ratio = (double)2.5;
                        result = (int)(Convert.ToDouble((ratio * 13333 + 5) * blck) / 10000);
                        break;
                    case 0x06:
                        ratio = (double)4.0;
                        result = (int)(Convert.ToDouble(ratio * 10000 * blck) / 10000);
                        break;
                    case 0x0A:
                        ratio = (double)4.0;
                        result = (int)(Convert.ToDouble((ratio * 13333 + 5) * blck) / 10000);
                        break;
                    case 0x0E:
                        ratio = (double)5.0;
                        result = (int)(Convert.ToDouble((ratio * 13333 + 5) * blck) / 10000);
                        break;
                    case 0x12:
                        ratio = (double)8.0;
                        result = (int)(Convert.ToDouble(ratio * 10000 * blck) / 10000);
                        break;
                    case 0x16:
                        ratio = (double)7.0;
                        result = (int)(Convert.ToDouble((ratio * 13333 + 5) * blck) / 10000);
                        break;
                    case 0x19:
                        ratio = (double)10.5;
                        result = (int)(Convert.ToDouble(ratio * 10000 * blck) / 10000);
                        break;
                    case 0x1A:
                        ratio = (double)8.0;
                        result = (int)(Convert.ToDouble((ratio * 13333 + 5) * blck) / 10000);
                        break;
                    case 0x1F:
                        ratio = 12.0;
                        break;
                }
            }
            catch (Exception)
            {
                result = 0;
            }

            return result;
        }

        /// <summary>
        /// Reads MSR 0xC0010071 and returns true when the six-bit field at bits 17 to 22 of the
        /// value passed back through v1 is non-zero. For example, v1 = 0x00040000 gives a field of
        /// 2 and returns true.
        /// </summary>
        public override bool LockMAXCPURatio()
        {
            uint result = 0;
            uint temp = 0xC0010071;
            uint v1 = 0;

            result = Class_PELRAVELCommService.readMSR(temp, ref v1);
            int source = (int)v1;
            int m = (source >> 17) & 63;

            return (m > 0);
        }



        /// <summary>
        /// Each factor is truncated to int before the multiplication, so a clock of 200.6 and a
        /// multiplier of 17.5 give 200 × 17 = 3400. The clock is queried on every call, but the
        /// multiplier comes from the cache, so refresh it with getCPUMutilper(true) first.
        /// </summary>
        public override int getCPUCoreFreq()
        {
            int iResult = (int)getCPUClock(false) * (int)getCPUMutilper();
            return iResult;
        }

        public override float getCPUMutilper(bool bHWAction = false)
        {
            // Without the flag this returns the cached multiplier, which stays 0 until some
            // refresh.
            if (bHWAction)
            {
                m_CPUMutilper = Class_MSICPUService.getCPUMutilper();
            }

            return m_CPUMutilper;
        }

        /// <summary>
        /// Reads the default multiplier from the CPU service's GetDefaultValue under the key
        /// "GetCPUsetMutilper". The method returns 0 if the service leaves the value unchanged.
        /// </summary>
        public override float getDefaultCPUMutilper()
        {
            float value = 0;
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref value);
            return value;
        }

        /// <summary>
        /// Refreshes from GetCPUsetMutilper into the same cache that getCPUMutilper uses, so after
        /// this call getCPUMutilper(false) returns the set value.
        /// </summary>
        public override float getCPUsetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_CPUMutilper = Class_MSICPUService.GetCPUsetMutilper();
            }
            return m_CPUMutilper;
        }

        /// <summary>
        /// Appends one default ratio limit per core, under the keys Core1Raiolimit, Core2Raiolimit
        /// and so on. The list is not cleared first, so pass an empty list to get exactly one entry
        /// per core. This call also refreshes m_CoreNo.
        /// </summary>
        public override void getDCPUlimit(ref List<float> value)
        {
            float tmp = 0;

            int iCoreNo = 0;
            int iThreadNo = 0;
            getCPUCoreAndThreadNumber(ref iCoreNo, ref iThreadNo);

            for (int i = 0; i < iCoreNo; i++)
            {
                Class_MSICPUService.GetDefaultValue(string.Format("Core{0}Raiolimit", i + 1), ref tmp);
                value.Add(tmp);
            }
        }


        /// <summary>
        /// This is the only place that sets m_CoreNo and m_ThreadNo. bHWAction is not consulted,
        /// and the CPU service is queried on every call.
        /// </summary>
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }

        /// <summary>
        /// Passes the cached core count, so the result reflects the core count from the last call
        /// to getCPUCoreAndThreadNumber.
        /// </summary>
        public override List<int> getCoreTemperature()
        {
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }

        /// <summary>
        /// The CPU service fills TurboRatioLimit by reference with the per-core limits and returns
        /// the highest-turbo core value through CurrentCore, which this method returns as a uint.
        /// The cached core count goes along with the request.
        /// </summary>
        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true
            , bool bHWAction = false)
        {
            uint value = 0;
            int CurrentCore = 0;

            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref CurrentCore, ref TurboRatioLimit, bHWAction);

            value = (uint)CurrentCore;
            return value;
        }

        /// <summary>
        /// Clears the list and adds the same default multiplier once for each cached core.
        /// getVolDefault(Multi) supplies the default as an index into the Multiplier table. If the
        /// CMOS ratio is not in that table, the index is -1 and the lookup throws.
        /// </summary>
        public override void getDefaultCPUTurboRatio(ref List<float> TurboRatioLimit)
        {
            TurboRatioLimit.Clear();

            for (int iCnt = 0; iCnt < m_CoreNo; iCnt++)
            {
                TurboRatioLimit.Add(vt.Multiplier[(int)getVolDefault((int)MB_TABLE_INFO.Multi)]);
            }
        }
        
        #endregion

        #region       GIGABYTE

        #region       CLOCK

        /// <summary>
        /// Returns the clock service's current value. getCPUClock does not consult its flag, so
        /// passing true changes nothing.
        /// </summary>
        public override double GetCurrentBaseClock()
        {
            double i = getCPUClock(true);

            return i;
        }

        public override double GetCurrentFrequency()
        {
            return Class_PELRAVELClockService.GetCurrentFrequency();
        }
        
        /// <summary>
        /// Returns the clock service's per-core ratios. When that list is empty or its first value
        /// is negative, the method uses the max turbo ratios read live from the CPU service
        /// instead, with bHWAction true. The fallback adds at most eight entries, guarded by
        /// iCoreNo, and needs TurboRatio to hold an entry at each index it reads.
        /// </summary>
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> MRetCurrentCoreFrequency = new List<double>();
            MRetCurrentCoreFrequency = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);
            if (MRetCurrentCoreFrequency.Count == 0 || 
                MRetCurrentCoreFrequency[0] < 0)
            {
                MRetCurrentCoreFrequency.Clear();
                // Cleared so that values from an earlier call cannot remain in the list before the
                // CPU service refills it.
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);

                if (iCoreNo > 0)
                    MRetCurrentCoreFrequency.Add((int)TurboRatio[0]);
                if (iCoreNo > 1)
                    MRetCurrentCoreFrequency.Add((int)TurboRatio[1]);
                if (iCoreNo > 2)
                    MRetCurrentCoreFrequency.Add((int)TurboRatio[2]);
                if (iCoreNo > 3)
                    MRetCurrentCoreFrequency.Add((int)TurboRatio[3]);
                if (iCoreNo > 4)
                    MRetCurrentCoreFrequency.Add((int)TurboRatio[4]);
                if (TurboRatio.Count > 5)
                    MRetCurrentCoreFrequency.Add((int)TurboRatio[5]);
                if (iCoreNo > 6)
                    MRetCurrentCoreFrequency.Add((int)TurboRatio[6]);
                if (iCoreNo > 7)
                    MRetCurrentCoreFrequency.Add((int)TurboRatio[7]);
            }

            return MRetCurrentCoreFrequency;
        }

        /// <summary>
        /// Uses the same fallback as GetCurrentCoreRatio, but multiplies each ratio by the base
        /// clock, so a ratio of 20 at 200 MHz gives 4000. Each getCPUClock call reads the clock
        /// service again, whatever flag it receives.
        /// </summary>
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> MRetCurrentCoreFrequency = new List<double>();
            MRetCurrentCoreFrequency = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);
            if (MRetCurrentCoreFrequency.Count == 0 || 
                MRetCurrentCoreFrequency[0] < 0)
            {
                MRetCurrentCoreFrequency.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);

                if (iCoreNo > 0)
                    MRetCurrentCoreFrequency.Add(TurboRatio[0] * getCPUClock(true));
                if (iCoreNo > 1)
                    MRetCurrentCoreFrequency.Add(TurboRatio[1] * getCPUClock(false));
                if (iCoreNo > 2)
                    MRetCurrentCoreFrequency.Add(TurboRatio[2] * getCPUClock(false));
                if (iCoreNo > 3)
                    MRetCurrentCoreFrequency.Add(TurboRatio[3] * getCPUClock(false));
                if (iCoreNo > 4)
                    MRetCurrentCoreFrequency.Add(TurboRatio[4] * getCPUClock(false));
                if (TurboRatio.Count > 5)
                    MRetCurrentCoreFrequency.Add(TurboRatio[5] * getCPUClock(false));
                if (iCoreNo > 6)
                    MRetCurrentCoreFrequency.Add(TurboRatio[6] * getCPUClock(false));
                if (iCoreNo > 7)
                    MRetCurrentCoreFrequency.Add(TurboRatio[7] * getCPUClock(false));
            }

            return MRetCurrentCoreFrequency;
        }
        
        #endregion

        #region       P67\H67

        #region       CPU_DRAM_ISO

        /// <summary>
        /// On this board these four overrides always report 0.
        /// </summary>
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
            return 0;
        }

        public override long checkCPUOVSwitch()
        {
            return 0;
        }

        #endregion
        #endregion
        #endregion

        #region       CPU_Health

        #region       TEMPERATURE

        /// <summary>
        /// HW_Temp1 (CPU) and HW_Temp2 (system) read the super-I/O sensors only on a refresh when
        /// the item has a non-empty label. HW_Temp3 is always 0. HW_Temp4 and HW_Temp5 ask the CPU
        /// service on every call, whatever the flag. Ids not in the switch return 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int result = 0;

            switch (Temp)
            {
                case (int)MB_TABLE_INFO.HW_Temp1:
                    // The refresh reads through the MB_HW_INFO sensor id, but the label is checked
                    // under the MB_TABLE_INFO id; the two enums use different numbers for the same
                    // name.
                    if (bHWAction && SystemInfor((int)MB_TABLE_INFO.HW_Temp1) != "")
                        m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetTemperature((int)MB_HW_INFO.HW_Temp1);
                    result = m_CPUTemp;
                    break;
                case (int)MB_TABLE_INFO.HW_Temp2:
                    if (bHWAction && SystemInfor((int)MB_TABLE_INFO.HW_Temp2) != "")
                        m_SYSTemp = Class_PELRAVELSuperIOService.hw_GetTemperature((int)MB_HW_INFO.HW_Temp2);
                    result = m_SYSTemp;
                    break;
                case (int)MB_TABLE_INFO.HW_Temp3:
                    result = 0;
                    break;
                case (int)MB_TABLE_INFO.HW_Temp4:
                    result = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case (int)MB_TABLE_INFO.HW_Temp5:
                    result = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                case (int)MB_TABLE_INFO.HW_Temp6:
                    if (bHWAction && SystemInfor((int)MB_TABLE_INFO.HW_Temp6) != "")
                    {
                        m_MOSTemp1 = 20;
                    }
                    result = m_MOSTemp1;

                    break;

                case (int)MB_TABLE_INFO.HW_Temp7:
                    if (bHWAction && SystemInfor((int)MB_TABLE_INFO.HW_Temp7) != "")
                    {
                        m_MOSTemp2 = 25;
                    }
                    result = m_MOSTemp2;


                    break;

                case (int)MB_TABLE_INFO.HW_Temp8:
                    if (bHWAction && SystemInfor((int)MB_TABLE_INFO.HW_Temp8) != "")
                    {
                        m_MOSTemp3 = 30;
                    }
                    result = m_MOSTemp3;

                    break;

                case (int)MB_TABLE_INFO.HW_Temp9:
                    if (bHWAction && SystemInfor((int)MB_TABLE_INFO.HW_Temp9) != "")
                    {
                        m_MOSTemp4 = 35;
                    }
                    result = m_MOSTemp4;

                    break;

                case (int)MB_TABLE_INFO.HW_Temp10:
                    if (bHWAction && SystemInfor((int)MB_TABLE_INFO.HW_Temp10) != "")
                    {
                        m_MOSTemp5 = 40;
                    }
                    result = m_MOSTemp5;

                    break;

                case (int)MB_TABLE_INFO.HW_Temp11:
                    if (bHWAction && SystemInfor((int)MB_TABLE_INFO.HW_Temp11) != "")
                    {
                        m_MOSTemp6 = 45;
                    }
                    result = m_MOSTemp6;

                    break;

                case (int)MB_TABLE_INFO.HW_Temp12:
                    if (bHWAction && SystemInfor((int)MB_TABLE_INFO.HW_Temp12) != "")
                    {
                        m_MOSTemp7 = 50;
                    }
                    result = m_MOSTemp7;

                    break;

                case (int)MB_TABLE_INFO.HW_Temp13:
                    if (bHWAction && SystemInfor((int)MB_TABLE_INFO.HW_Temp13) != "")
                    {
                        m_MOSTemp8 = 55;
                    }
                    result = m_MOSTemp8;

                    break;

                case (int)MB_TABLE_INFO.HW_Temp14:
                    if (bHWAction && SystemInfor((int)MB_TABLE_INFO.HW_Temp14) != "")
                    {
                        m_MOSTemp9 = 60;
                    }
                    result = m_MOSTemp9;

                    break;

                case (int)MB_TABLE_INFO.HW_Temp15:
                    if (bHWAction && SystemInfor((int)MB_TABLE_INFO.HW_Temp15) != "")
                    {
                        m_MOSTemp10 = 65;
                    }
                    result = m_MOSTemp10;

                    break;
            }
            return result;
        }
        #endregion

        #region       VOLTAGE

        /// <summary>
        /// Clears csItem and fills it with display strings for the item's table. The return value
        /// is the table length only for the numeric tables: GPU ratio, multiplier, FSB, Vol1 to
        /// Vol6 and the reference voltages. For the PLLOverride, Fan, Phase and HW_Fan lists, iMax
        /// stays 0, so read csItem.Count instead. An unknown id leaves csItem empty and returns 0.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            //get menu index
            int iMax = 0;
            string temp;

            switch (Vol)
            {
                case (int)MB_TABLE_INFO.GPU_Ratio:
                    iMax = vt.GPURatio.Count;
                    for (int i = 0; i < iMax; i++)
                    {
                        temp = string.Format("{0:0.0}", vt.GPURatio[i]);
                        // The list was cleared above, so inserting at index i simply appends.
                        csItem.Insert(i, temp);
                    }
                    break;
                case (int)MB_TABLE_INFO.PLLOverride:
                    for (int i = 0; i < vt.PLLOverride.Count; i++)
                    {
                        csItem.Insert(i, vt.PLLOverride[i]);
                    }
                    break;

                case (int)MB_TABLE_INFO.Multi:
                    iMax = vt.Multiplier.Count;
                    for (int i = 0; i < iMax; i++)
                    {
                        // Ratios are shown with one decimal, so 17 becomes "17.0".
                        temp = string.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, temp);
                    }
                    break;

                case (int)MB_TABLE_INFO.FSB:
                    iMax = vt.FSB.Count;
                    for (int i = 0; i < iMax; i++)
                    {
                        temp = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, temp);
                    }
                    break;



                case (int)MB_TABLE_INFO.Vol1:
                    iMax = vt.Vol1.Count;
                    for (int i = 0; i < iMax; i++)
                    {
                        // An entry of -1 in the Vol1 table is shown as Auto instead of a voltage.
                        if (vt.Vol1[i] == -1)
                            temp = string.Format("{0}", "Auto");
                        else
                            temp = string.Format("{0:0.0000}", vt.Vol1[i] / (double)VOLT_UNIT); 
                        
                        csItem.Insert(i, temp);
                    }
                    break;

                case (int)MB_TABLE_INFO.Vol2:
                    iMax = vt.Vol2.Count;
                    for (int i = 0; i < iMax; i++)
                    {
                        // Each entry is divided by VOLT_UNIT and shown with four decimals, so
                        // 137750 becomes "1.3775".
                        temp = string.Format("{0:0.0000}", vt.Vol2[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, temp);
                    }
                    break;

                case (int)MB_TABLE_INFO.Vol3:
                    iMax = vt.Vol3.Count;
                    for (int i = 0; i < iMax; i++)
                    {
                        temp = string.Format("{0:0.0000}", vt.Vol3[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, temp);
                    }
                    break;

                case (int)MB_TABLE_INFO.Vol4:
                    iMax = vt.Vol4.Count;
                    for (int i = 0; i < iMax; i++)
                    {
                        temp = string.Format("{0:0.0000}", vt.Vol4[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, temp);
                    }
                    break;

                case (int)MB_TABLE_INFO.Vol5:
                    iMax = vt.Vol5.Count;
                    for (int i = 0; i < iMax; i++)
                    {
                        temp = string.Format("{0:0.0000}", vt.Vol5[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, temp);
                    }
                    break;

                case (int)MB_TABLE_INFO.Vol6:
                    iMax = vt.Vol6.Count;
                    for (int i = 0; i < iMax; i++)
                    {
                        temp = string.Format("{0:0.0000}", vt.Vol6[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, temp);
                    }
                    break;

                // RefVol1 to RefVol4 and RefVol6 all list the shared DDRRef table, which rises
                // from "0.4350" to "1.1250".
                case (int)MB_TABLE_INFO.RefVol1:
                case (int)MB_TABLE_INFO.RefVol2:
                case (int)MB_TABLE_INFO.RefVol3:
                case (int)MB_TABLE_INFO.RefVol4:
                case (int)MB_TABLE_INFO.RefVol6:
                    iMax = vt.DDRRef.Count;
                    for (int i = 0; i < iMax; i++)
                    {
                        temp = string.Format("{0:0.0000}", vt.DDRRef[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, temp);
                    }
                    break;

                // RefVol5 has its own DDRRef5 table, in which -1 also means Auto.
                case (int)MB_TABLE_INFO.RefVol5:
                    iMax = vt.DDRRef5.Count;
                    for (int i = 0; i < iMax; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            temp = string.Format("{0}", "Auto");
                        else
                            temp = string.Format("{0:0.0000}", vt.DDRRef5[i] / (double)VOLT_UNIT);
                            
                        csItem.Insert(i, temp);
                    }
                    break;


                case (int)MB_TABLE_INFO.Fan:
                    for (int i = 0; i < csFanThreshold.Count; i++)
                        csItem.Insert(i, csFanThreshold[i]);
                    break;


                case (int)MB_TABLE_INFO.Phase1:
                    for (int i = 0; i < csPhase1.Count; i++)
                        csItem.Insert(i, csPhase1[i]);
                        
                    break;

                // Phase2 to Phase6 all offer the same csPhase2To6 entries.
                case (int)MB_TABLE_INFO.Phase2:
                case (int)MB_TABLE_INFO.Phase3:
                case (int)MB_TABLE_INFO.Phase4:
                case (int)MB_TABLE_INFO.Phase5:
                case (int)MB_TABLE_INFO.Phase6:
                    for (int i = 0; i < csPhase2To6.Count; i++)
                        csItem.Insert(i, csPhase2To6[i]);
                        
                    break;


                // The five fan-control items share csFanCtl, whose order matches the pos values
                // that setFanControl and FanControlPosToValue accept.
                case (int)MB_TABLE_INFO.HW_Fan1:
                case (int)MB_TABLE_INFO.HW_Fan2:
                case (int)MB_TABLE_INFO.HW_Fan3:
                case (int)MB_TABLE_INFO.HW_Fan4:
                case (int)MB_TABLE_INFO.HW_Fan5:
                    for (int i = 0; i < csFanCtl.Count; i++)
                        csItem.Insert(i, csFanCtl[i]);
                        
                    break;
            }

            return iMax;
        }

        /// <summary>
        /// Reads the clock service on every call; bHWAction has no effect.
        /// </summary>
        public override double getCPUClock(bool bHWAction = false)
        {
            double result = 0;
            result = Class_PELRAVELClockService.GetClockValue();
            return result;
        }

        /// <summary>
        /// Passes only fsb on, with an empty second argument, and returns false whatever the clock
        /// service did.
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

        /// <summary>
        /// This and setCPUlimit both pass the cached core count, so call getCPUCoreAndThreadNumber
        /// first. With m_CoreNo at 0, the CPU service is told there are no cores.
        /// </summary>
        public override void setCoreCPUMutilper(List<float> ratio)
        {
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }

        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }

        /// <summary>
        /// Fans 1 to 3 read the speed registers at 0xA0, 0xB0 and 0xC0 through hw_GetFanSpeed, and
        /// fans 4 and 5 read 0x16 and 0x18 through hw1_GetFanSpeed. A refresh needs bHWAction and a
        /// non-empty label for the matching HW_Fan id. A reading of 0xFFFF is reported as 0.
        /// </summary>
        public override int getCPUFan(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((int)MB_TABLE_INFO.HW_Fan1) != "")
                m_CPUFan = Class_PELRAVELSuperIOService.hw_GetFanSpeed(0xA0);
            return m_CPUFan == 0xFFFF ? 0 : m_CPUFan;
        }

        public override int getSYSFan1(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((int)MB_TABLE_INFO.HW_Fan2) != "")
                m_SYSFan1 = Class_PELRAVELSuperIOService.hw_GetFanSpeed(0xB0);
            return m_SYSFan1 == 0xFFFF ? 0 : m_SYSFan1;
        }

        public override int getSYSFan2(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((int)MB_TABLE_INFO.HW_Fan3) != "")
                m_SYSFan2 = Class_PELRAVELSuperIOService.hw_GetFanSpeed(0xC0);
            return m_SYSFan2 == 0xFFFF ? 0 : m_SYSFan2;
        }

        public override int getSYSFan3(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((int)MB_TABLE_INFO.HW_Fan4) != "")
                m_SYSFan3 = Class_PELRAVELSuperIOService.hw1_GetFanSpeed(0x16);
            return m_SYSFan3 == 0xFFFF ? 0 : m_SYSFan3;
        }

        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((int)MB_TABLE_INFO.HW_Fan5) != "")
                m_SYSFan4 = Class_PELRAVELSuperIOService.hw1_GetFanSpeed(0x18);
            return m_SYSFan4 == 0xFFFF ? 0 : m_SYSFan4;
        }

        /// <summary>
        /// Always sets the cache to 0 and returns 0, without reading hardware.
        /// </summary>
        public override int getSYSFan5(bool bHWAction = false)
        {
            return m_SYSFan5 = 0;
        }

        /// <summary>
        /// Returns the item's cached value divided by VOLT_UNIT, which gives volts, or MHz for
        /// GPU_Frequency. With bHWAction and a non-empty label, the method first reads the raw code
        /// and finds its index in the matching ToSMBVal table. If the index is found, it caches the
        /// voltage at the same index of the value table. pos1 returns that index, -1 when the raw
        /// code is not in the table, and 0 whenever no table lookup took place.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            pos1 = 0;
            float result = 0;
            byte value = 0;
            int retry = 0;

            switch (Vol)
            {
                case (int)MB_TABLE_INFO.GPU_Frequency:
                    if (bHWAction && SystemInfor((int)MB_TABLE_INFO.GPU_Frequency) != "")
                    {
                        try
                        {
                            string sEngine = "";
                            // The CMOS PLL byte, masked to 7 bits, drives the computation below
                            // unless it is 0x7F or 0. In those two cases the frequency comes from
                            // the engine text or from the CPU service's IGD frequency.
                            int iGFXRatio = getCMOSFunc((int)COMMEND.CMOS_INTEL_PLL, ref sEngine);
                            sEngine = GPUEngine;
                            if (iGFXRatio != 0x7F && iGFXRatio > 0)
                            {
                                uint[] cpuid = new uint[4];
                                Class_MSICPUService.CPUID(ref cpuid, 1);
                                uint dwModel = 0;
                                if (cpuid != null)
                                    dwModel = cpuid[0] & 0xFF0FF0;

                                uint dwSMUAddr = 0xFF000000;
                                if (dwModel == 0x630F00 || dwModel == 0x630F80 || dwModel == 0x700F00)
                                    dwSMUAddr = 0xC0500000;

                                // Bits 1 to 6 of the SMU word give an id, and the PLL value is (id
                                // + 16) × base clock. For example, an id of 16 at 200 MHz gives
                                // 6400.
                                uint dwFid = (Class_MSICPUService.READ_SMU(dwSMUAddr) >> 1) & 0x3F;
                                float fPLL = (float)(dwFid + 16) * (float)getCPUClock(true);

                                // iFreq = PLL × 10000 / (ratio × 25) holds the frequency in
                                // hundredths of a MHz. With a PLL value of 6400 and a ratio of 30
                                // this is 64000000 / 750 = 85333; the remainder 33 is below 50, so
                                // no rounding up happens and the result is 853.
                                int iFreq = (int)fPLL * 10000 / (iGFXRatio * 25);
                                // Rounds half up to whole MHz, so 85350 becomes 85450 and then 854
                                // after the division.
                                if (iFreq % 100 >= 50)
                                    iFreq += 100;
                                iFreq /= 100;
                                // Stored multiplied by VOLT_UNIT so that the shared division at
                                // the end returns 853, not a fraction.
                                m_GPUFrequency = iFreq * VOLT_UNIT;
                            }
                            else if (sEngine != "Auto" && !string.IsNullOrEmpty(sEngine))
                            {
                                sEngine = sEngine.Replace("MHz", "");
                                m_GPUFrequency = float.Parse(sEngine) * VOLT_UNIT;
                            }
                            else
                                m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * VOLT_UNIT;
                        }
                        catch (Exception)
                        {
                            // An exception from CPUID, the SMU read or the parsing sets the GPU
                            // frequency to 0.
                            m_GPUFrequency = 0;
                        }
                    }
                    result = m_GPUFrequency;
                    break;

                case (int)MB_TABLE_INFO.Vol1:
                    if (bHWAction && SystemInfor((int)MB_TABLE_INFO.Vol1) != "")
                    {
                        value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT));
                        // A read of 0x40 is treated as code 0, which is the same entry that
                        // getVolDefault picks as the Vol1 default.
                        if (value == 0x40)
                            value = 0;
                        pos1 = vt.Vol1ToSMBVal.IndexOf(value);
                        // The range check leaves the cache unchanged when the code is unknown and
                        // IndexOf returns -1.
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    result = m_Vol1;
                    break;

                case (int)MB_TABLE_INFO.Vol2:
                    if (bHWAction && SystemInfor((int)MB_TABLE_INFO.Vol2) != "")
                    {
                        value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        if (value == 0x40)
                            value = 0;
                        pos1 = vt.Vol2ToSMBVal.IndexOf(value);
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count)
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    result = m_Vol2;
                    break;

                case (int)MB_TABLE_INFO.Vol3:
                    if (bHWAction && SystemInfor((int)MB_TABLE_INFO.Vol3) != "")
                    {
                        pos1 = 0;
                        retry = 0;
                        // Polls hw_getVSYS until it returns a non-zero value, with at most seven
                        // reads (retry 0 to 6). A final 0 is still looked up; the Vol3 codes run
                        // from 109 to 267, so 0 is not found and the cache keeps its old value.
                        while (pos1 == 0)
                        {
                            pos1 = Class_PELRAVELSuperIOService.hw_getVSYS();
                            if (retry > 5)
                                break;
                            retry++;
                        }
                        pos1 = vt.Vol3ToSMBVal.IndexOf(pos1);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count)
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    result = m_Vol3;
                    break;

                case (int)MB_TABLE_INFO.Vol4:
                    if (bHWAction && SystemInfor((int)MB_TABLE_INFO.Vol4) != "")
                    {
                        value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        if (value == 0x80)
                            value = 0;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(value);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count)
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    result = m_Vol4;
                    break;

                case (int)MB_TABLE_INFO.Vol5:
                    if (bHWAction && SystemInfor((int)MB_TABLE_INFO.Vol5) != "")
                    {
                        pos1 = 0;
                        retry = 0;
                        while (pos1 == 0)
                        {
                            // Polls hw_getVTT in the same way as Vol3; the Vol5 codes run from 139
                            // to 297.
                            pos1 = Class_PELRAVELSuperIOService.hw_getVTT();
                            if (retry > 5)
                                break;
                            retry++;
                        }
                        pos1 = vt.Vol5ToSMBVal.IndexOf(pos1);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count)
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    result = m_Vol5;
                    break;

                case (int)MB_TABLE_INFO.Vol6:
                    if (bHWAction && SystemInfor((int)MB_TABLE_INFO.Vol6) != "")
                    {
                        pos1 = 0;
                        retry = 0;
                        while (pos1 == 0)
                        {
                            // Polls hw_getVRAM in the same way as Vol3; the Vol6 codes run from
                            // 169 to 327.
                            pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
                            if (retry > 5)
                                break;
                            retry++;
                        }
                        pos1 = vt.Vol6ToSMBVal.IndexOf(pos1);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count)
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    result = m_Vol6;
                    break;

                case (int)MB_TABLE_INFO.RefVol1:
                    if (bHWAction && SystemInfor((int)MB_TABLE_INFO.RefVol1) != "")
                    {
                        // All the reference rails decode through DDRRefToSMBVal. A read of 0x40
                        // becomes code 0, which is the 0.75 V entry.
                        value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (value == 0x40)
                            value = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(value);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count)
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    result = m_RefVol1;
                    break;

                case (int)MB_TABLE_INFO.RefVol2:
                    if (bHWAction && SystemInfor((int)MB_TABLE_INFO.RefVol2) != "")
                    {
                        value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (value == 0x40)
                            value = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(value);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count)
                            m_RefVol2 = vt.DDRRef[pos1];
                    }
                    result = m_RefVol2;
                    break;

                case (int)MB_TABLE_INFO.RefVol3:
                    if (bHWAction && SystemInfor((int)MB_TABLE_INFO.RefVol3) != "")
                    {
                        value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (value == 0x40)
                            value = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(value);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count)
                            m_RefVol3 = vt.DDRRef[pos1];
                    }
                    result = m_RefVol3;
                    break;

                case (int)MB_TABLE_INFO.RefVol4:
                    if (bHWAction && SystemInfor((int)MB_TABLE_INFO.RefVol4) != "")
                    {
                        value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (value == 0x40)
                            value = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(value);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count)
                            m_RefVol4 = vt.DDRRef[pos1];
                    }
                    result = m_RefVol4;
                    break;

                case (int)MB_TABLE_INFO.RefVol5:
                    result = m_RefVol5;
                    break;

                case (int)MB_TABLE_INFO.RefVol6:
                    if (bHWAction && SystemInfor((int)MB_TABLE_INFO.RefVol6) != "")
                    {
                        value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (value == 0x40)
                            value = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(value);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count)
                            m_RefVol6 = vt.DDRRef[pos1];
                    }
                    result = m_RefVol6;
                    break;

                case (int)MB_TABLE_INFO.HW_Vol1:
                    if (bHWAction && SystemInfor((int)MB_TABLE_INFO.HW_Vol1) != "")
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetVolt(0x25);
                    result = m_HWVol1 * 100;
                    break;

                case (int)MB_TABLE_INFO.HW_Vol2:
                    if (bHWAction && SystemInfor((int)MB_TABLE_INFO.HW_Vol2) != "")
                        m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetVolt(0x22);
                    result = m_HWVol2 * 100;
                    break;

                case (int)MB_TABLE_INFO.HW_Vol3:
                    if (bHWAction && SystemInfor((int)MB_TABLE_INFO.HW_Vol3) != "")
                        m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetVolt(0x26);
                    result = m_HWVol3 * 100;
                    break;

                case (int)MB_TABLE_INFO.HW_Vol4:
                    if (bHWAction && SystemInfor((int)MB_TABLE_INFO.HW_Vol4) != "")
                        m_HWVol4 = Class_PELRAVELSuperIOService.hw1_GetVINVoltage(0x11) / (float)1000 * 995;
                    result = m_HWVol4 * 100;
                    break;
            }

            // Shared exit: every case's value is divided by VOLT_UNIT, so rails cached in 1/100000
            // V come back in volts.
            return result / VOLT_UNIT;
        }

        /// <summary>
        /// Returns the table index of an item's default setting. Each rail's default is the
        /// position of a fixed raw code: 0 for Vol1, Vol2, Vol4 and the reference rails, and 200
        /// for Vol3, Vol5 and Vol6. With the tables built below, this is index 91 for Vol3, 61 for
        /// Vol5 and 31 for Vol4 and Vol6, each 1.5 V. The method returns -1 for an unlisted id or a
        /// code that is not in the table.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double result = -1;

            switch (Vol)
            {
                case (int)MB_TABLE_INFO.Multi:
                    string sFunc = "";
                    // The CMOS multiplier is halved here: a raw byte of 0x12 gives (18 + 16) / 2 =
                    // 17, and the method returns that ratio's index in the Multiplier table.
                    float ratio = getCMOSFunc((int)COMMEND.CMOS_INTEL_MULTIPER, ref sFunc);
                    ratio /= 2;
                    if (ratio > 60)
                        result = vt.Multiplier.IndexOf(getCPUMutilper());
                    else
                        result = vt.Multiplier.IndexOf(ratio);
                    break;
                case (int)MB_TABLE_INFO.Vol1:
                    // Code 0 in the Vol1 table sits after the first two segments, at index 22, and
                    // its voltage is the CMOS-derived base.
                    result = vt.Vol1ToSMBVal.IndexOf(0);
                    break;
                case (int)MB_TABLE_INFO.Vol2:
                    result = vt.Vol2ToSMBVal.IndexOf(0);
                    break;
                case (int)MB_TABLE_INFO.Vol3:
                    result = vt.Vol3ToSMBVal.IndexOf(200);
                    break;
                case (int)MB_TABLE_INFO.Vol4:
                    result = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case (int)MB_TABLE_INFO.Vol5:
                    result = vt.Vol5ToSMBVal.IndexOf(200);
                    break;
                case (int)MB_TABLE_INFO.Vol6:
                    result = vt.Vol6ToSMBVal.IndexOf(200);
                    break;
                case (int)MB_TABLE_INFO.RefVol1:
                case (int)MB_TABLE_INFO.RefVol2:
                case (int)MB_TABLE_INFO.RefVol3:
                case (int)MB_TABLE_INFO.RefVol4:
                case (int)MB_TABLE_INFO.RefVol6:
                    result = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)MB_TABLE_INFO.RefVol5:
                    result = vt.DDRRef5ToSMBVal.IndexOf(0);
                    break;
            }

            return result;
        }

        /// <summary>
        /// pos must be a valid index into the item's table, or the lookup throws. Vol1 applies the
        /// lower bound only to positive entries. Vol2 to Vol6 and RefVol1 to RefVol5 test only the
        /// upper bound. RefVol6 and unknown ids return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool result = false;

            switch (Vtype)
            {
                case (int)MB_TABLE_INFO.FSB:
                    if (vt.FSB[pos] > (float)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (float)VOLTAGE_THRESHOLD.FSB_Lower)
                        result = true;
                    break;
                case (int)MB_TABLE_INFO.Vol1:
                    if (vt.Vol1[pos] > (long)VOLTAGE_THRESHOLD.Vol1_Upper
                        || (vt.Vol1[pos] < (long)VOLTAGE_THRESHOLD.Vol1_Lower && vt.Vol1[pos] > 0))
                        result = true;
                    break;
                case (int)MB_TABLE_INFO.Vol2:
                    if (vt.Vol2[pos] > (long)VOLTAGE_THRESHOLD.Vol2_Upper)
                        result = true;
                    break;
                case (int)MB_TABLE_INFO.Vol3:
                    if (vt.Vol3[pos] > (long)VOLTAGE_THRESHOLD.Vol3_Upper)
                        result = true;
                    break;
                case (int)MB_TABLE_INFO.Vol4:
                    if (vt.Vol4[pos] > (long)VOLTAGE_THRESHOLD.Vol4_Upper)
                        result = true;
                    break;
                case (int)MB_TABLE_INFO.Vol5:
                    if (vt.Vol5[pos] > (long)VOLTAGE_THRESHOLD.Vol5_Upper)
                        result = true;
                    break;
                case (int)MB_TABLE_INFO.Vol6:
                    if (vt.Vol6[pos] > (long)VOLTAGE_THRESHOLD.Vol6_Upper)
                        result = true;
                    break;
                case (int)MB_TABLE_INFO.RefVol1:
                case (int)MB_TABLE_INFO.RefVol2:
                case (int)MB_TABLE_INFO.RefVol3:
                case (int)MB_TABLE_INFO.RefVol4:
                    if (vt.DDRRef[pos] > (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                        result = true;
                    break;
                case (int)MB_TABLE_INFO.RefVol5:
                    if (vt.DDRRef5[pos] > (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                        result = true;
                    break;
                case (int)MB_TABLE_INFO.RefVol6:
                    result = false;
                    break;
            }

            return result;
        }

        /// <summary>
        /// For each bound, finds the table entry closest to it and reports that entry's index;
        /// OrderBy is stable, so on a tie the first entry wins. With the Vol1 table for a base of
        /// 137750, the entry nearest 2.0365 V is the last one (200750, index 88) and the entry
        /// nearest 1.039 V is the first (105750, index 0). Vol3 to Vol5 report 0 for both bounds,
        /// Vol6 reports 0 for the lower one, and other ids leave both outputs as they came in.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            int nearest;

            switch (Vtype)
            {
                case (int)MB_TABLE_INFO.FSB:
                    // FSB needs exact float matches for 0 and 220. When either is missing, the
                    // method falls back to the full range from 0 to Count - 1.
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (int)MB_TABLE_INFO.Vol1:
                    // The table must be built before this call, because OrderBy(...).First()
                    // throws on an empty sequence.
                    nearest = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                    maxIndex = vt.Vol1.IndexOf(nearest) > -1 ? vt.Vol1.IndexOf(nearest) : 0;
                    nearest = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Lower, p)).First();
                    minIndex = vt.Vol1.IndexOf(nearest) > -1 ? vt.Vol1.IndexOf(nearest) : 0;
                    break;
                case (int)MB_TABLE_INFO.Vol2:
                    nearest = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    maxIndex = vt.Vol2.IndexOf(nearest) > -1 ? vt.Vol2.IndexOf(nearest) : 0;
                    nearest = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Lower, p)).First();
                    minIndex = vt.Vol2.IndexOf(nearest) > -1 ? vt.Vol2.IndexOf(nearest) : 0;
                    break;
                case (int)MB_TABLE_INFO.Vol3:
                case (int)MB_TABLE_INFO.Vol4:
                case (int)MB_TABLE_INFO.Vol5:
                    maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)MB_TABLE_INFO.Vol6:
                    nearest = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    maxIndex = vt.Vol6.IndexOf(nearest) > -1 ? vt.Vol6.IndexOf(nearest) : 0;
                    minIndex = 0;
                    break;
                case (int)MB_TABLE_INFO.RefVol1:
                case (int)MB_TABLE_INFO.RefVol2:
                case (int)MB_TABLE_INFO.RefVol3:
                case (int)MB_TABLE_INFO.RefVol4:
                    nearest = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    maxIndex = vt.DDRRef.IndexOf(nearest) > -1 ? vt.DDRRef.IndexOf(nearest) : 0;
                    nearest = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Lower, p)).First();
                    minIndex = vt.DDRRef.IndexOf(nearest) > -1 ? vt.DDRRef.IndexOf(nearest) : 0;
                    break;
                case (int)MB_TABLE_INFO.RefVol5:
                    nearest = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    maxIndex = vt.DDRRef5.IndexOf(nearest) > -1 ? vt.DDRRef5.IndexOf(nearest) : 0;
                    nearest = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Lower, p)).First();
                    minIndex = vt.DDRRef5.IndexOf(nearest) > -1 ? vt.DDRRef5.IndexOf(nearest) : 0;
                    break;
            }
        }

        /// <summary>
        /// Returns |target - value| truncated to int, computed as the square root of the square.
        /// For example, 203650 against 200750 gives 2900.
        /// </summary>
        private int GetVoltageDiscount(long target, long value)
        {
            int diff = (int)target - (int)value;
            double square = Math.Pow(diff, 2);
            double distance = Math.Sqrt(square);
            return (int)distance;
        }

        /// <summary>
        /// Reads monitor channel 0x22 and divides by 1000.
        /// </summary>
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(0x22) / (float)1000;
            return m_GPUSensorVolt;
        }

        /// <summary>
        /// Also refreshes whenever the cache is 0, so the first call reads the hardware even
        /// without the flag.
        /// </summary>
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction || m_CPUSensorVolt == 0)
                m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(0x21) / (float)1000;
            return m_CPUSensorVolt;
        }

        public override float get33SensorVolt(bool bHWAction = false)
        {
            // Reads channel 0x27, divides by 1000 and doubles, so 1650 gives 3.3.
            if (bHWAction)
                m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(0x27) / (float)1000 * 2;
            return m_33SensorVolt;
        }
        public override float get5SensorVolt(bool bHWAction = false)
        {
            // Reads channel 0x23, divides by 1000 and scales by 284/50 = 5.68, so 880 gives about
            // 5.0.
            if (bHWAction)
                m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(0x23) / (float)1000 * 284 / 50;
            return m_5SensorVolt;
        }
        public override float get12SensorVolt(bool bHWAction = false)
        {
            // Reads channel 0x25, divides by 1000 and scales by 190/20 = 9.5, so 1263 gives about
            // 12.0.
            if (bHWAction)
                m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(0x25) / (float)1000 * 190 / 20;
            return m_12SensorVolt;
        }
        #endregion

        /// <summary>
        /// Builds the Vol1 tables as four linear segments around a base voltage. The code list and
        /// the voltage list grow together, so a raw code's index is its voltage's index. That gives
        /// 14 + 8 + 7 + 60 = 89 entries, with code 0 at index 22 holding the base.
        /// </summary>
        private void buildVolTable1()
        {
            int iMOC = Class_PELRAVELCommService.readCMOS(0x72, 0xBC);
            uint vid = 0xC0010064;
            uint v,
                 v1;
            uint[] v2 = new uint[4];
            int i;
            
            // A CMOS value of 0xFF makes the method fall back to the CPU. If CPUID 0x80000007 EDX
            // bit 9 is set, the MSR number moves from 0xC0010064 to 0xC0010065, and bits 9 to 15
            // of the value readMSR returns become the code.
            if (iMOC == 0xFF)
            {
                Class_MSICPUService.CPUID(ref v2, 0x80000007);

                if ((v2[3] & 0x200) >> 9 != 0)
                    ++vid;
                v = 0;
                v1 = 0;
                v = Class_PELRAVELCommService.readMSR(vid, ref v1);
                i = (int)v;
                iMOC = (i & 0xFE00) >> 9;
            }

            // The base is 155000 - 1250 × code + 2750, so code 16 gives 137750 (1.3775 V). Every
            // segment below is defined relative to this base.
            long dwCmosVolt = 155000 - 1250 * iMOC + 2750;
            long dwCore13Down = 208;
            long dwNVLLight = 195;
            long dwNvlLow100Up = (long)dwCmosVolt - 32000;
            long dwCore9Up = (long)dwCmosVolt - 6000;
            long dwCore11Up = 80;
            long dwCore11Down = 66;
            long dwCore9Down = (long)dwCmosVolt - 4000;
            long dwNVLHigh100Down = (long)dwCmosVolt - 500;
            long dwCmos100Zero = 00;
            long dwCore11Zero = 60;
            long dwCmosVoltSub = (long)dwCmosVolt;
            long dwCore11Set = (long)dwCmosVolt + 3000;

            long dwNVL1Off = 132;
            long dwCore13Light = 191;
            long dwNvlHigh100Up = (long)dwCmosVolt + 4000;
            long dwCore9Light = (long)dwCmosVolt + 63000;

            int i1;
            // Codes 208 down to 195 map to base - 32000 up to base - 6000 in steps of 2000.
            // Because the divisor is negative, the product inside Math.Abs rises as the code
            // falls.
            for (i1 = (int)dwCore13Down; i1 >= (int)dwNVLLight; --i1)
            {
                vt.Vol1ToSMBVal.Add(i1);
                vt.Vol1.Add(dwNvlLow100Up + Math.Abs((i1 - dwCore13Down) * (dwCore9Up - dwNvlLow100Up) / (dwNVLLight - dwCore13Down)));
            }
            // Codes 80 down to 66, in steps of 2, map to base - 4000 up to base - 500 in steps of
            // 500 (eight entries).
            for (i1 = (int)dwCore11Up; i1 >= (int)dwCore11Down; i1 -= 2)
            {
                vt.Vol1ToSMBVal.Add(i1);
                vt.Vol1.Add(dwCore9Down + Math.Abs((i1 - dwCore11Up) * (dwNVLHigh100Down - dwCore9Down) / (dwCore11Down - dwCore11Up)));
            }
            // Codes 0 to 60, in steps of 10, map to base up to base + 3000 in steps of 500 (seven
            // entries).
            for (i1 = (int)dwCmos100Zero; i1 <= (int)dwCore11Zero; i1 += 10)
            {
                vt.Vol1ToSMBVal.Add(i1);
                vt.Vol1.Add(dwCmosVoltSub + Math.Abs((i1 - dwCmos100Zero) * (dwCore11Set - dwCmosVoltSub) / (dwCore11Zero - dwCmos100Zero)));
            }
            // Codes 132 to 191 map to base + 4000 up to base + 63000 in steps of 1000. For a base
            // of 137750, the top entry is 200750.
            for (i1 = (int)dwNVL1Off; i1 <= (int)dwCore13Light; i1++)
            {
                vt.Vol1ToSMBVal.Add(i1);
                vt.Vol1.Add(dwNvlHigh100Up + Math.Abs((i1 - dwNVL1Off) * (dwCore9Light - dwNvlHigh100Up) / (dwCore13Light - dwNVL1Off)));
            }
        }

        /// <summary>
        /// Uses the same four segments as buildVolTable1, for Vol2. Here the base code is the value
        /// readMSR returns for 0xC0010071, shifted right by 25, and the offset is +2500. For
        /// example, code 20 gives 155000 - 25000 + 2500 = 132500.
        /// </summary>
        private void buildVolTable2()
        {
            uint nLowLimit = 0xC0010071;
            uint dwV = 0;
            uint result = 0;
            result = Class_PELRAVELCommService.readMSR(nLowLimit, ref dwV);

            int idwV = (int)result;
            int dwT1Value = (idwV >> 25);

            long dwCmosVolt = 155000 - 1250 * dwT1Value + 2500;
            long dwCore13Down = 208;
            long dwNVLLight = 195;
            long dwNvlLow100Up = (long)dwCmosVolt - 32000;
            long dwCore9Up = (long)dwCmosVolt - 6000;
            long dwCore11Up = 80;
            long dwCore11Down = 66;
            long dwCore9Down = (long)dwCmosVolt - 4000;
            long dwNVLHigh100Down = (long)dwCmosVolt - 500;
            long dwCmos100Zero = 00;
            long dwCore11Zero = 60;
            long dwCmosVoltSub = (long)dwCmosVolt;
            long dwCore11Set = (long)dwCmosVolt + 3000;

            long dwNVL1Off = 132;
            long dwCore13Light = 191;
            long dwNvlHigh100Up = (long)dwCmosVolt + 4000;
            long dwCore9Light = (long)dwCmosVolt + 63000;

            int i1;
            for (i1 = (int)dwCore13Down; i1 >= (int)dwNVLLight; --i1)
            {
                vt.Vol2ToSMBVal.Add(i1);
                vt.Vol2.Add(dwNvlLow100Up + Math.Abs((i1 - dwCore13Down) * (dwCore9Up - dwNvlLow100Up) / (dwNVLLight - dwCore13Down)));
            }
            for (i1 = (int)dwCore11Up; i1 >= (int)dwCore11Down; i1 -= 2)
            {
                vt.Vol2ToSMBVal.Add(i1);
                vt.Vol2.Add(dwCore9Down + Math.Abs((i1 - dwCore11Up) * (dwNVLHigh100Down - dwCore9Down) / (dwCore11Down - dwCore11Up)));
            }
            for (i1 = (int)dwCmos100Zero; i1 <= (int)dwCore11Zero; i1 += 10)
            {
                vt.Vol2ToSMBVal.Add(i1);
                vt.Vol2.Add(dwCmosVoltSub + Math.Abs((i1 - dwCmos100Zero) * (dwCore11Set - dwCmosVoltSub) / (dwCore11Zero - dwCmos100Zero)));
            }
            for (i1 = (int)dwNVL1Off; i1 <= (int)dwCore13Light; i1++)
            {
                vt.Vol2ToSMBVal.Add(i1);
                vt.Vol2.Add(dwNvlHigh100Up + Math.Abs((i1 - dwNVL1Off) * (dwCore9Light - dwNvlHigh100Up) / (dwCore13Light - dwNVL1Off)));
            }
        }

        private void buildVolTable3()
        {
            // Codes 109 to 267 map to 0.59 V up to 2.17 V in 10 mV steps, that is 59000 + (code -
            // 109) × 1000. Code 200 is at index 91, which is 1.5 V.
            for (int i = 109; i <= 109 + 158; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(59000 + Math.Abs((i - 109) * (217000 - 59000) / 158));
            }
        }

        private void buildVolTable4()
        {
            // There are two ranges. Codes 159 down to 129 give 1.19 V up to 1.49 V, then codes 0
            // to 127 give 1.50 V up to 2.77 V, both in 10 mV steps. The voltages rise with the
            // index even though the codes do not, and code 0 lands at index 31, which is 1.5 V.
            for (int i = 159; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add((byte)i);
                // Dividing by -30 makes (code - 159) × 30000 positive, so code 150 gives 119000 +
                // 9000 = 128000.
                vt.Vol4.Add(119000 + Math.Abs((i - 159) * (149000 - 119000) / -30));
            }

            for (int i = 0; i <= 127; i++)
            {
                vt.Vol4ToSMBVal.Add((byte)i);
                // Code i maps to 150000 + i × 1000, so code 127 gives 277000, the largest Vol4
                // entry.
                vt.Vol4.Add(150000 + Math.Abs((i) * (277000 - 150000) / 127));
            }
        }

        private void buildVolTable5()
        {
            // Codes 139 to 297 map to 0.89 V up to 2.47 V in 10 mV steps. Code 200 is at index 61,
            // which is 1.5 V.
            for (int i = 139; i <= 139 + 158; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(89000 + Math.Abs((i - 139) * (247000 - 89000) / 158));
            }
        }

        private void buildVolTable6()
        {
            // Codes 169 to 327 map to 1.19 V up to 2.77 V in 10 mV steps. Code 200 is at index 31,
            // which is 1.5 V.
            for (int i = 169; i <= 169 + 158; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(119000 + Math.Abs((i - 169) * (277000 - 119000) / 158));
            }
        }

        /// <summary>
        /// Fills the table for one id. The Vol and RefVol tables are built only when SystemInfor
        /// gives the rail a label, so a rail without a label keeps empty lists. Each case writes
        /// its own lists, and the constructor's parallel loop depends on that.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)MB_TABLE_INFO.GPU_Ratio:
                    {
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                        break;
                    }
                case (int)MB_TABLE_INFO.PLLOverride:
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case (int)MB_TABLE_INFO.Multi:
                    {
                        // With the value SystemInfor returns for BuildP67PlatForm on this board,
                        // the platform comparison is false, and false is what reaches
                        // BuildCPURatioTable.
                        CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor((int)DEVICE_INFO.BuildP67PlatForm).ToUpper() == "Z68");
                        break;
                    }
                case (int)MB_TABLE_INFO.FSB:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;


                case (int)MB_TABLE_INFO.Vol1:
                    if (SystemInfor((int)MB_TABLE_INFO.Vol1) != "")
                    {
                        buildVolTable1();
                    }
                    break;
                case (int)MB_TABLE_INFO.Vol2:
                    if (SystemInfor((int)MB_TABLE_INFO.Vol2) != "")
                    {
                        buildVolTable2();
                    }
                    break;
                case (int)MB_TABLE_INFO.Vol3:
                    if (SystemInfor((int)MB_TABLE_INFO.Vol3) != "")
                    {
                        buildVolTable3();
                    }
                    break;
                case (int)MB_TABLE_INFO.Vol4:
                    if (SystemInfor((int)MB_TABLE_INFO.Vol4) != "")
                    {
                        buildVolTable4();
                    }
                    break;
                case (int)MB_TABLE_INFO.Vol5:
                    if (SystemInfor((int)MB_TABLE_INFO.Vol5) != "")
                    {
                        buildVolTable5();
                    }
                    break;
                case (int)MB_TABLE_INFO.Vol6:
                    if (SystemInfor((int)MB_TABLE_INFO.Vol6) != "")
                    {
                        buildVolTable6();
                    }
                    break;

                // The RefVol1 id builds the DDRRef table that RefVol1 to RefVol4 and RefVol6 all
                // use.
                case (int)MB_TABLE_INFO.RefVol1:
                    if ((SystemInfor((int)MB_TABLE_INFO.RefVol1) != ""))
                    {
                        buildRefVolTable();
                    }
                    break;
                case (int)MB_TABLE_INFO.RefVol5:
                    if ((SystemInfor((int)MB_TABLE_INFO.RefVol5) != ""))
                    {
                        buildRefVolTable5();
                    }
                    break;

                case (int)MB_TABLE_INFO.Fan:
                    // Fifty entries, from 100 rpm to 5000 rpm.
                    for (int i = 1; i <= 50; i++)
                    {
                        string iTemp = Convert.ToString(100 * i) + " rpm";
                        csFanThreshold.Add(iTemp);
                    }
                    break;


                case (int)MB_TABLE_INFO.Phase1:
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                case (int)MB_TABLE_INFO.Phase2:
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;


                // The order matches FanControlPosToValue: pos 0 is 100 and pos 3 is 25.
                case (int)MB_TABLE_INFO.HW_Fan1:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }

        /// <summary>
        /// Codes 63 down to 0 give 0.435 V up to 0.75 V in 5 mV steps, that is 43500 + (63 - code)
        /// × 500. Codes 65 to 79 then give 0.775 V up to 1.125 V in 25 mV steps. Code 64 (0x40) has
        /// no entry, and getVol turns a 0x40 read into code 0 before the lookup.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 63; i >= 0; i--)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                // Dividing by -63 makes the term positive, so code 0 gives 43500 + 31500 = 75000
                // at index 63.
                vt.DDRRef.Add(43500 + Math.Abs((i - 63) * (75000 - 43500) / -63));
            }

            for (int i = 65; i <= 79; i++)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                // Code i maps to 77500 + (i - 65) × 2500, so code 79 gives 112500 at the last
                // index, 78.
                vt.DDRRef.Add(77500 + Math.Abs((i - 65) * (112500 - 77500) / 14));
            }
        }

        private void buildRefVolTable5()
        {
        }
        #endregion


        public override int getIndexFromMBTable(int Type, byte result)
        {
            int pos = 0;

            return pos;
        }


        #region       FAN
        /// <summary>
        /// Fans 1 to 3 read their control value through the hw_ path and fans 4 and 5 through hw1_.
        /// The service fills CPUFanSpeed. An unknown fan returns 0 and leaves CPUFanSpeed
        /// unchanged.
        /// </summary>
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            int result = 0;
            switch (Fan)
            {
                case (int)MB_TABLE_INFO.HW_Fan1:
                    result = Class_PELRAVELSuperIOService.hw_getFanControl((int)MB_HW_INFO.HW_Fan1_Control, ref CPUFanSpeed);
                    break;
                case (int)MB_TABLE_INFO.HW_Fan2:
                    result = Class_PELRAVELSuperIOService.hw_getFanControl((int)MB_HW_INFO.HW_Fan2_Control, ref CPUFanSpeed);
                    break;
                case (int)MB_TABLE_INFO.HW_Fan3:
                    result = Class_PELRAVELSuperIOService.hw_getFanControl((int)MB_HW_INFO.HW_Fan3_Control, ref CPUFanSpeed);
                    break;
                case (int)MB_TABLE_INFO.HW_Fan4:
                    result = Class_PELRAVELSuperIOService.hw1_getFanControl((int)MB_HW_INFO.HW_Fan4_Control, ref CPUFanSpeed);
                    break;
                case (int)MB_TABLE_INFO.HW_Fan5:
                    result = Class_PELRAVELSuperIOService.hw1_getFanControl((int)MB_HW_INFO.HW_Fan5_Control, ref CPUFanSpeed);
                    break;
            }
            return result;
        }

        /// <summary>
        /// All five fans call hw_getAutoFan with the last argument false. HW_Fan6 reuses fan 4's
        /// control id with the last argument true.
        /// </summary>
        public override void getAutoFan(int FanControl, ref int MinSpeed, ref int MaxSpeed)
        {
            switch (FanControl)
            {
                case (int)MB_TABLE_INFO.HW_Fan1:
                    Class_PELRAVELSuperIOService.hw_getAutoFan((int)MB_HW_INFO.HW_Fan1_Control, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)MB_TABLE_INFO.HW_Fan2:
                    Class_PELRAVELSuperIOService.hw_getAutoFan((int)MB_HW_INFO.HW_Fan2_Control, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)MB_TABLE_INFO.HW_Fan3:
                    Class_PELRAVELSuperIOService.hw_getAutoFan((int)MB_HW_INFO.HW_Fan3_Control, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)MB_TABLE_INFO.HW_Fan4:
                    Class_PELRAVELSuperIOService.hw_getAutoFan((int)MB_HW_INFO.HW_Fan4_Control, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)MB_TABLE_INFO.HW_Fan5:
                    Class_PELRAVELSuperIOService.hw_getAutoFan((int)MB_HW_INFO.HW_Fan5_Control, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)MB_TABLE_INFO.HW_Fan6:
                    Class_PELRAVELSuperIOService.hw_getAutoFan((int)MB_HW_INFO.HW_Fan4_Control, ref MinSpeed, ref MaxSpeed, true);
                    break;
            }

        }

        /// <summary>
        /// Answers from the snapshot taken in the constructor, not from live registers, and leaves
        /// CPUFanSpeed unchanged.
        /// </summary>
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int result = 0;
            switch (Fan)
            {
                case (int)MB_TABLE_INFO.HW_Fan1:
                    result = DefaultValue[13];
                    break;
                case (int)MB_TABLE_INFO.HW_Fan2:
                    result = DefaultValue[14];
                    break;
                case (int)MB_TABLE_INFO.HW_Fan3:
                    result = DefaultValue[15];
                    break;
                case (int)MB_TABLE_INFO.HW_Fan4:
                    result = hw1DefaultValue[0];
                    break;
                case (int)MB_TABLE_INFO.HW_Fan5:
                    result = hw1DefaultValue[1];
                    break;
            }
            return result;

        }

        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setAutoFan(0x72, 0x72, 0x72);
        }

        //change order for 50% duty reset problem
        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetAutoFanEnd();
        }

        /// <summary>
        /// The fan-mode byte holds a two-bit field for each fan: bits 0-1 for fan 1, bits 2-3 for
        /// fan 2 and bits 4-5 for fan 3. Manual control writes 11 into the fan's field and only
        /// then writes the duty pos. Fans 4 and 5 are left unchanged.
        /// </summary>
        public override void setFanControl(int Fan, int pos)
        {
            // Reading the byte first keeps the other fans' mode fields as they are when the byte
            // is written back.
            byte check = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)MB_HW_INFO.HW_Fan_Mode);
            switch (Fan)
            {
                case (int)MB_TABLE_INFO.HW_Fan1:
                    check &= 0xFC; //1111_1100
                    check |= 0x3; //0000_0011
                    Class_PELRAVELSuperIOService.hw_setFanMode((int)MB_HW_INFO.HW_Fan_Mode, check);
                    Class_PELRAVELSuperIOService.hw_setFanControl((int)MB_HW_INFO.HW_Fan1_Control, pos);
                    break;
                case (int)MB_TABLE_INFO.HW_Fan2:
                    check &= 0xF3; //1111_0011
                    check |= 0x0C; //0000_1100
                    Class_PELRAVELSuperIOService.hw_setFanMode((int)MB_HW_INFO.HW_Fan_Mode, check);
                    Class_PELRAVELSuperIOService.hw_setFanControl((int)MB_HW_INFO.HW_Fan2_Control, pos);
                    break;
                case (int)MB_TABLE_INFO.HW_Fan3:
                    check &= 0xCF; //1100_1111
                    check |= 0x30; //0011_0000
                    Class_PELRAVELSuperIOService.hw_setFanMode((int)MB_HW_INFO.HW_Fan_Mode, check);
                    Class_PELRAVELSuperIOService.hw_setFanControl((int)MB_HW_INFO.HW_Fan3_Control, pos);
                    break;
                case (int)MB_TABLE_INFO.HW_Fan4:
                    break;
                case (int)MB_TABLE_INFO.HW_Fan5:
                    break;
            }
        }

        /// <summary>
        /// pos 0 gives "100 %", pos 1 gives "75 %" and pos 3 gives "25 %". pos 4 or above gives 0
        /// or a negative percentage.
        /// </summary>
        public override string FanControlPosToValue(int pos)
        {
            string result = "";
            int temp = 100 - (pos * 25);
            result = string.Format("{0}", temp);
            result += " %";
            return result;

        }

        /// <summary>
        /// For fans 1 to 3, the duty bytes are turned from 0-255 into a rounded percent, (b / 255 ×
        /// 1000 + 5) / 10, so 128 gives 50 and 255 gives 100. The temperatures are the raw register
        /// bytes. Fans 4 and 5 delegate to the hw1 service, and the extra values it returns are
        /// discarded.
        /// </summary>
        public override void getFanTempControl(int FanControl
            , ref int MinSpeed, ref int MaxSpeed
            , ref int LowTemp, ref int HighTemp
            , bool HW2 = false)
        {
            int cFan = 0;
            int cTemp = 0;
            int fFan = 0;
            int fTemp = 0;
            int rTemp = 0;
            byte result;
            switch (FanControl)
            {
                case (int)MB_TABLE_INFO.HW_Fan1:
                    result = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)MB_HW_INFO.HW_Fan1_MinDuty);
                    MinSpeed = (int)(((float)result / 255 * 1000 + 5) / 10);
                    result = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)MB_HW_INFO.HW_Fan1_CriticalDuty);
                    MaxSpeed = (int)(((float)result / 255 * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)MB_HW_INFO.HW_Fan1_MinTemp);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)MB_HW_INFO.HW_Fan1_AutoFanStartTemp);
                    break;
                case (int)MB_TABLE_INFO.HW_Fan2:
                    result = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)MB_HW_INFO.HW_Fan2_MinDuty);
                    MinSpeed = (int)(((float)result / 255 * 1000 + 5) / 10);
                    result = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)MB_HW_INFO.HW_Fan2_CriticalDuty);
                    MaxSpeed = (int)(((float)result / 255 * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)MB_HW_INFO.HW_Fan2_MinTemp);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)MB_HW_INFO.HW_Fan2_AutoFanStartTemp);
                    break;
                case (int)MB_TABLE_INFO.HW_Fan3:
                    result = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)MB_HW_INFO.HW_Fan3_MinDuty);
                    MinSpeed = (int)(((float)result / 255 * 1000 + 5) / 10);
                    result = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)MB_HW_INFO.HW_Fan3_CriticalDuty);
                    MaxSpeed = (int)(((float)result / 255 * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)MB_HW_INFO.HW_Fan3_MinTemp);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)MB_HW_INFO.HW_Fan3_AutoFanStartTemp);
                    break;
                case (int)MB_TABLE_INFO.HW_Fan4:
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl((int)MB_HW_INFO.HW_Fan4_Control, ref HighTemp, ref cFan, ref cTemp, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl((int)MB_HW_INFO.HW_Fan4_Control, ref MaxSpeed, ref fFan, ref fTemp, ref rTemp,
                           ref MinSpeed);
                    break;
                case (int)MB_TABLE_INFO.HW_Fan5:
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl((int)MB_HW_INFO.HW_Fan5_Control, ref HighTemp, ref cFan, ref cTemp, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl((int)MB_HW_INFO.HW_Fan5_Control, ref MaxSpeed, ref fFan, ref fTemp, ref rTemp,
                           ref MinSpeed);
                    break;
            }
        }

        /// <summary>
        /// Applies the same conversion for fans 1 to 3, but to the snapshot entries
        /// DefaultValue[1..12]. Fans 4 and 5 read live values through the hw1 service.
        /// </summary>
        public override void getDefaultFanTempControl(int FanControl
            , ref int MinSpeed, ref int MaxSpeed
            , ref int LowTemp, ref int HighTemp
            , bool HW2 = false)
        {
            int cFan = 0;
            int cTemp = 0;
            int fFan = 0;
            int fTemp = 0;
            int rTemp = 0;
            byte result;
            switch (FanControl)
            {
                case (int)MB_TABLE_INFO.HW_Fan1:
                    result = (byte)DefaultValue[1];
                    MinSpeed = (int)(((float)result / 255 * 1000 + 5) / 10);
                    result = (byte)DefaultValue[2];
                    MaxSpeed = (int)(((float)result / 255 * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[3];
                    HighTemp = (byte)DefaultValue[4];
                    break;
                case (int)MB_TABLE_INFO.HW_Fan2:
                    result = (byte)DefaultValue[5];
                    MinSpeed = (int)(((float)result / 255 * 1000 + 5) / 10);
                    result = (byte)DefaultValue[6];
                    MaxSpeed = (int)(((float)result / 255 * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[7];
                    HighTemp = (byte)DefaultValue[8];
                    break;
                case (int)MB_TABLE_INFO.HW_Fan3:
                    result = (byte)DefaultValue[9];
                    MinSpeed = (int)(((float)result / 255 * 1000 + 5) / 10);
                    result = (byte)DefaultValue[10];
                    MaxSpeed = (int)(((float)result / 255 * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[11];
                    HighTemp = (byte)DefaultValue[12];
                    break;
                case (int)MB_TABLE_INFO.HW_Fan4:
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl((int)MB_HW_INFO.HW_Fan4_Control, ref HighTemp, ref cFan, ref cTemp, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl((int)MB_HW_INFO.HW_Fan4_Control, ref MaxSpeed, ref fFan, ref fTemp, ref rTemp,
                           ref MinSpeed);
                    break;
                case (int)MB_TABLE_INFO.HW_Fan5:
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl((int)MB_HW_INFO.HW_Fan5_Control, ref HighTemp, ref cFan, ref cTemp, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl((int)MB_HW_INFO.HW_Fan5_Control, ref MaxSpeed, ref fFan, ref fTemp, ref rTemp,
                           ref MinSpeed);
                    break;
            }
        }

        /// <summary>
        /// For fans 1 to 3, the fan's mode field is set to 01, the value that GetFanMode reports as
        /// true, before the curve is written; LowTemp is passed twice. Fans 4 and 5 go through
        /// three hw1 calls, the last of which gets a fresh system temperature.
        /// </summary>
        public override void setFanTempControl(int FanControl, int MinSpeed, int MaxSpeed, int LowTemp, int HighTemp
            , bool HW2 = false)
        {
            byte check = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)MB_HW_INFO.HW_Fan_Mode);
            switch (FanControl)
            {
                case (int)MB_TABLE_INFO.HW_Fan1:
                    check &= 0xFC; //1111_1100
                    check |= 0x1; //0000_0001
                    Class_PELRAVELSuperIOService.hw_setFanMode((int)MB_HW_INFO.HW_Fan_Mode, check);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((int)MB_HW_INFO.HW_Fan1_Control
                        , MinSpeed, MaxSpeed
                        , LowTemp, LowTemp, HighTemp
                        , (int)MB_HW_INFO.HW_Fan_Backup_Fan);
                    break;
                case (int)MB_TABLE_INFO.HW_Fan2:
                    check &= 0xF3; //1111_0011
                    check |= 0x04; //0000_0100
                    Class_PELRAVELSuperIOService.hw_setFanMode((int)MB_HW_INFO.HW_Fan_Mode, check);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((int)MB_HW_INFO.HW_Fan2_Control
                        , MinSpeed, MaxSpeed
                        , LowTemp, LowTemp, HighTemp
                        , (int)MB_HW_INFO.HW_Fan_Backup_Fan);
                    break;
                case (int)MB_TABLE_INFO.HW_Fan3:
                    check &= 0xCF; //1100_1111
                    check |= 0x10; //0001_0000
                    Class_PELRAVELSuperIOService.hw_setFanMode((int)MB_HW_INFO.HW_Fan_Mode, check);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((int)MB_HW_INFO.HW_Fan3_Control
                        , MinSpeed, MaxSpeed
                        , LowTemp, LowTemp, HighTemp
                        , (int)MB_HW_INFO.HW_Fan_Backup_Fan);
                    break;
                case (int)MB_TABLE_INFO.HW_Fan4:
                    Class_PELRAVELSuperIOService.hw1_setFanTempControl((int)MB_HW_INFO.HW_Fan4_Control, HighTemp, LowTemp);
                    Class_PELRAVELSuperIOService.hw1_setFanSpeedControl((int)MB_HW_INFO.HW_Fan4_Control, MaxSpeed, MinSpeed);
                    Class_PELRAVELSuperIOService.hw1_setSmartFanSpeed((int)MB_HW_INFO.HW_Fan4_Control, MinSpeed, MaxSpeed
                        , LowTemp, HighTemp, getTemp((int)MB_TABLE_INFO.HW_Temp2, true));
                    // Records the mode for GetDefaultFanMode, which reads HW_Fan4 back under the
                    // key FAN3 and HW_Fan5 under FAN4.
                    read_INI.IniWriteValue("DefaultFanMode", "FAN3", "1");
                    break;
                case (int)MB_TABLE_INFO.HW_Fan5:
                    Class_PELRAVELSuperIOService.hw1_setFanTempControl((int)MB_HW_INFO.HW_Fan5_Control, HighTemp, LowTemp);
                    Class_PELRAVELSuperIOService.hw1_setFanSpeedControl((int)MB_HW_INFO.HW_Fan5_Control, MaxSpeed, MinSpeed);
                    Class_PELRAVELSuperIOService.hw1_setSmartFanSpeed((int)MB_HW_INFO.HW_Fan5_Control, MinSpeed, MaxSpeed
                        , LowTemp, HighTemp, getTemp((int)MB_TABLE_INFO.HW_Temp2, true));
                    read_INI.IniWriteValue("DefaultFanMode", "FAN4", "1");
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Returns true when the fan's two-bit field in the live mode byte is 01. Any id other than
        /// fans 1 to 3 always returns true.
        /// </summary>
        public override bool GetFanMode(int Fan)
        {
            int result = 0;
            result = Class_PELRAVELSuperIOService.hw_getFanMode((int)MB_HW_INFO.HW_Fan_Mode);
            switch (Fan)
            {
                case (int)MB_TABLE_INFO.HW_Fan1:
                    if ((result & 0x03) == 0x01)
                        return true;
                    break;
                case (int)MB_TABLE_INFO.HW_Fan2:
                    if ((result & 0x0C) >> 2 == 0x01)
                        return true;
                    break;
                case (int)MB_TABLE_INFO.HW_Fan3:
                    if ((result & 0x30) >> 4 == 0x01)
                        return true;
                    break;
                default:
                    return true;
            }
            return false;

        }

        /// <summary>
        /// Fans 1 to 3 test the snapshot mode byte DefaultValue[0] in the same way. Fans 4, 5 and 6
        /// read the INI keys FAN3, FAN4 and FAN5, and return true only for the string "1". Other
        /// ids return false.
        /// </summary>
        public override bool GetDefaultFanMode(int Fan)
        {
            string temp = "";
            int result = 0;
            result = DefaultValue[0];
            switch (Fan)
            {
                case (int)MB_TABLE_INFO.HW_Fan1:
                    if ((result & 0x03) == 0x01)
                        return true;
                    break;
                case (int)MB_TABLE_INFO.HW_Fan2:
                    if ((result & 0x0C) >> 2 == 0x01)
                        return true;
                    break;
                case (int)MB_TABLE_INFO.HW_Fan3:
                    if ((result & 0x30) >> 4 == 0x01)
                        return true;
                    break;
                case (int)MB_TABLE_INFO.HW_Fan4:
                    temp = read_INI.IniReadValue("DefaultFanMode", "FAN3");
                    if (temp == "1")
                        return true;
                    break;
                case (int)MB_TABLE_INFO.HW_Fan5:
                    temp = read_INI.IniReadValue("DefaultFanMode", "FAN4");
                    if (temp == "1")
                        return true;
                    break;
                case (int)MB_TABLE_INFO.HW_Fan6:
                    temp = read_INI.IniReadValue("DefaultFanMode", "FAN5");
                    if (temp == "1")
                        return true;
                    break;
            }
            return false;

        }

        #region       Power_Card
        public override double getPowerCardValue(int pw)
        {
            return 0;
        }

        /// <summary>
        /// Multiplies the raw reading by 8 and formats it with four decimals; with the 0 that
        /// getPowerCardValue returns, the text is "0.0000".
        /// </summary>
        public override string getPowerCardVoltValue(int pw)
        {
            string result = "";
            double dV = getPowerCardValue(pw);

            result = (dV * 8).ToString("#0.0000");

            return result;
        }

        /// <summary>
        /// Each rail's raw value × 8 is divided by that rail's gain (54.214, 52.56959 or 88.9467),
        /// and V1 and V3 add offsets. With all readings at 0 this gives 1 + 0 + (1 - 80.832/88.9467
        /// ≈ 0.0912) ≈ 1.09, formatted as "01.09 A".
        /// </summary>
        public override string getPowerCardAmpValue()
        {
            double v1 = 0, v2 = 0, v3 = 0, value = 0;

            v1 = getPowerCardValue((int)POWERCARD.V1);
            v2 = getPowerCardValue((int)POWERCARD.V2);
            v3 = getPowerCardValue((int)POWERCARD.V3);

            v1 = v1 * 8 / 54.214 + 1;
            v2 = v2 * 8 / 52.56959;
            v3 = v3 * 8 / 88.9467 - 80.832 / 88.9467 + 1;

            value = v1 + v2 + v3;

            string result = string.Format("{0:00.00} A", value);

            return result;
        }

        /// <summary>
        /// Weights the same three currents by 3.3, 5 and 12 and adds them. All-zero readings give
        /// 3.3 + 0 + 1.09 ≈ 4.39, shown as "04.39 W".
        /// </summary>
        public override string getPowerCardWattValue()
        {
            double v1 = 0, v2 = 0, v3 = 0, value = 0;

            v1 = getPowerCardValue((int)POWERCARD.V1);
            v2 = getPowerCardValue((int)POWERCARD.V2);
            v3 = getPowerCardValue((int)POWERCARD.V3);

            v1 = v1 * 8 / 54.214 + 1;
            v2 = v2 * 8 / 52.56959;
            v3 = v3 * 8 / 88.9467 - 80.832 / 88.9467 + 1;

            v1 *= 3.3;
            v2 *= 5;
            v3 *= 12;

            value = v1 + v2 + v3;

            string result = string.Format("{0:00.00} W", value);

            return result;
        }

        public override string getPowerCardWattValue(int pw)
        {

            double value = 0;

            value = getPowerCardValue(pw);

            // Only a positive reading is converted, so the V1 and V3 offsets cannot turn a reading
            // of 0 into a non-zero wattage.
            if (value > 0)
            {
                switch (pw)
                {
                    case (int)POWERCARD.V1:
                        value = value * 8 / 54.214 + 1;
                        value *= 3.3;
                        break;
                    case (int)POWERCARD.V2:
                        value = value * 8 / 52.56959;
                        value *= 5;
                        break;
                    case (int)POWERCARD.V3:
                        value = value * 8 / 88.9467 - 80.832 / 88.9467 + 1;
                        value *= 12;
                        break;
                }
            }
            else
            {
                value = 0;
            }

            string result = string.Format("{0:00.00} W", value);

            return result;
        }
        #endregion

        #region QuickBoost

        public override int getGPMode()
        {
            return GPMode;
        }

        public override void setGPMode(int _mode)
        {
            GPMode = _mode;
        }

        /// <summary>
        /// Mode 0 sets Phase1 to the MaxPhase value of HW_CPUPhase ("8") and Phase2 to Phase6 to 1;
        /// modes 1 and 2 set every phase to 0. Modes 0 and 1 write the VTT rail back to index vtt.
        /// Mode 2 writes one index lower, vtt - 1, which needs vtt to be at least 1. Each phase is
        /// set only when it has a label, and any other mode does nothing.
        /// </summary>
        public override void runGPMode()
        {
            switch (GPMode)
            {
                case 0x00:
                    if (SystemInfor((int)MB_TABLE_INFO.Phase1) != "")
                        setPhase((int)MB_TABLE_INFO.Phase1, (int)Convert.ToDouble(SystemInfor((int)MB_TABLE_INFO.HW_CPUPhase, (int)LED_INFO.MaxPhase)));
                    if (SystemInfor((int)MB_TABLE_INFO.Phase2) != "")
                        setPhase((int)MB_TABLE_INFO.Phase2, 1);
                    if (SystemInfor((int)MB_TABLE_INFO.Phase3) != "")
                        setPhase((int)MB_TABLE_INFO.Phase3, 1);
                    if (SystemInfor((int)MB_TABLE_INFO.Phase4) != "")
                        setPhase((int)MB_TABLE_INFO.Phase4, 1);
                    if (SystemInfor((int)MB_TABLE_INFO.Phase5) != "")
                        setPhase((int)MB_TABLE_INFO.Phase5, 1);
                    if (SystemInfor((int)MB_TABLE_INFO.Phase6) != "")
                        setPhase((int)MB_TABLE_INFO.Phase6, 1);
                    // Restoring VTT happens only when the constructor found a VTT rail and a
                    // position for it.
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;
                case 0x01:
                    if (SystemInfor((int)MB_TABLE_INFO.Phase1) != "")
                        setPhase((int)MB_TABLE_INFO.Phase1, 0);
                    if (SystemInfor((int)MB_TABLE_INFO.Phase2) != "")
                        setPhase((int)MB_TABLE_INFO.Phase2, 0);
                    if (SystemInfor((int)MB_TABLE_INFO.Phase3) != "")
                        setPhase((int)MB_TABLE_INFO.Phase3, 0);
                    if (SystemInfor((int)MB_TABLE_INFO.Phase4) != "")
                        setPhase((int)MB_TABLE_INFO.Phase4, 0);
                    if (SystemInfor((int)MB_TABLE_INFO.Phase5) != "")
                        setPhase((int)MB_TABLE_INFO.Phase5, 0);
                    if (SystemInfor((int)MB_TABLE_INFO.Phase6) != "")
                        setPhase((int)MB_TABLE_INFO.Phase6, 0);
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;
                case 0x02:
                    if (SystemInfor((int)MB_TABLE_INFO.Phase1) != "")
                        setPhase((int)MB_TABLE_INFO.Phase1, 0);
                    if (SystemInfor((int)MB_TABLE_INFO.Phase2) != "")
                        setPhase((int)MB_TABLE_INFO.Phase2, 0);
                    if (SystemInfor((int)MB_TABLE_INFO.Phase3) != "")
                        setPhase((int)MB_TABLE_INFO.Phase3, 0);
                    if (SystemInfor((int)MB_TABLE_INFO.Phase4) != "")
                        setPhase((int)MB_TABLE_INFO.Phase4, 0);
                    if (SystemInfor((int)MB_TABLE_INFO.Phase5) != "")
                        setPhase((int)MB_TABLE_INFO.Phase5, 0);
                    if (SystemInfor((int)MB_TABLE_INFO.Phase6) != "")
                        setPhase((int)MB_TABLE_INFO.Phase6, 0);
                    if (vttVol >= 0 && vtt >= 1)
                        setVol(vttVol, vtt - 1);
                    break;
            }
        }
        #endregion

        #region OC_Status

        public override double getPowerSaving(bool bHWAction = false)
        {
            int Iout = (int)getIout(bHWAction);

            if (Iout > 100)
                Iout = 90;

            double result = getEfficiency(bHWAction);
            Random rand = new Random();
            int subResult = rand.Next(1, 10);
            if (result < 0)
                result = 2 / subResult;

            return result;
        }

        /// <summary>
        /// Formats getPowerSaving with one decimal and at least two integer digits, so 7.5 becomes
        /// "07.5 %".
        /// </summary>
        public override string getPowerSavingValue()
        {
            string result = "";

            result = string.Format("{0:00.0} %", getPowerSaving());

            return result;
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
        /// Without bHWAction the method returns false, whatever was read earlier. With it, a GPIO 6
        /// bit 1 reading of 1 gives false and any other value gives true.
        /// </summary>
        public override bool checkOCGenie(bool bHWAction = false)
        {
            bool result = false;

            if (bHWAction)
            {
                m_OCGenie = Class_PELRAVELSuperIOService.hw_getGPIO(6, 1);
                result = (m_OCGenie == 1) ? false : true;
            }
            return result;
        }

        /// <summary>
        /// Returns the inverse of the cached LED state. Only HW_CPUPhase reads hardware: it enables
        /// GPIO 5 bit 1 and reads the level back, so the ON that setPhaseLED writes (level 0) reads
        /// as true here. On a refresh, the other LEDs are set to true when they have a label, which
        /// makes the method return false for them.
        /// </summary>
        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool result = false;
            switch (LED)
            {
                case (int)MB_TABLE_INFO.HW_DRPhase:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB_TABLE_INFO.HW_DRPhase) != "")
                            m_Led1 = true; //LED1 is always on
                    }
                    result = !m_Led1;
                    break;
                case (int)MB_TABLE_INFO.HW_CPUPhase:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB_TABLE_INFO.HW_CPUPhase) != "")
                        {
                            Class_PELRAVELSuperIOService.hw_enableGPIO(0x05, 1);
                            // Convert.ToBoolean turns any non-zero level into true.
                            m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(0x05, 1));
                        }
                    }
                    result = !m_Led2;
                    break;
                case (int)MB_TABLE_INFO.HW_DrPhase1:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB_TABLE_INFO.HW_DrPhase1) != "")
                            m_Led3 = true; //LED3 is always on
                    }
                    result = !m_Led3;
                    break;
                case (int)MB_TABLE_INFO.HW_DrPhase2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB_TABLE_INFO.HW_DrPhase2) != "")
                            m_Led4 = true; //LED4 is always on
                    }
                    result = !m_Led4;
                    break;
                case (int)MB_TABLE_INFO.HW_DrPhase3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB_TABLE_INFO.HW_DrPhase3) != "")
                            m_Led5 = true; //LED5 is always on
                    }
                    result = !m_Led5;
                    break;
                case (int)MB_TABLE_INFO.HW_DrPhase4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB_TABLE_INFO.HW_DrPhase4) != "")
                            m_Led6 = true; //LED6 is always on
                    }
                    result = !m_Led6;
                    break;
                case (int)MB_TABLE_INFO.HW_CPU_TEMP_LEVEL:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB_TABLE_INFO.HW_CPU_TEMP_LEVEL) != "")
                            m_Led7 = true; //LED7 is always on
                    }
                    result = !m_Led7;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Only the CPU phase LED is driven: ON writes 0 and off writes 1 to GPIO 5 bit 1. The
        /// three -1 arguments are passed on as given.
        /// </summary>
        public override void setPhaseLED(int LED, bool ON)
        {
            switch (LED)
            {
                case (int)MB_TABLE_INFO.HW_DRPhase:
                    break;
                case (int)MB_TABLE_INFO.HW_CPUPhase:
                    if (SystemInfor((int)MB_TABLE_INFO.HW_CPUPhase) != "")
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x05, 1, (ON ? 0 : 1), -1, -1, -1);
                    break;
                case (int)MB_TABLE_INFO.HW_DrPhase1:
                    break;
                case (int)MB_TABLE_INFO.HW_DrPhase2:
                    break;
                case (int)MB_TABLE_INFO.HW_DrPhase3:
                    break;
                case (int)MB_TABLE_INFO.HW_DrPhase4:
                    break;
            }

        }

        /// <summary>
        /// Turns a raw byte into degrees, using one quadratic below 128 and another from 128 up,
        /// and truncates toward zero. For example, 64 gives -5.32 + 56.52 + 60.62 = 111.8, which
        /// becomes 111. MOSTemp × MOSTemp is at most 65025, well within int.
        /// </summary>
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            Double iTempCount;
            //0 55, 127 103, 128 106, 255 66
            if (MOSTemp < 128)
                iTempCount = -0.0013 * (MOSTemp * MOSTemp) + 0.8832 * MOSTemp + 60.623;
            else
                iTempCount = -0.0029 * (MOSTemp * MOSTemp) - 0.1207 * MOSTemp + 111.63;

            return (int)iTempCount;
        }
        #endregion

        #region       IIN\IOUT\VIN\VOUT

        /// <summary>
        /// The four electrical getters return their cached value clamped to 0 from below.
        /// </summary>
        public override double getIin(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return m_Iin < 0 ? 0 : m_Iin;
        }

        public override double getIout(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return m_Iout < 0 ? 0 : m_Iout;
        }

        public override double getVin(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return m_Vin < 0 ? 0 : m_Vin;
        }

        public override double getVout(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return m_Vout < 0 ? 0 : m_Vout;
        }


        /// <summary>
        /// getPin and getPout multiply the clamped getters, so neither can be negative.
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
        /// Computes Pout / Pin × 100, replacing a result over 100 with 90 and a negative one with
        /// 0. When Pin is 0, a positive Pout gives infinity, which becomes 90, and a Pout of 0
        /// gives NaN. NaN passes both checks and is returned.
        /// </summary>
        public override double getEfficiency(bool bHWAction = false)
        {
            double result = 0;
            double Pin = getPin(bHWAction);
            double Pout = getPout(bHWAction);

            result = (Pout / Pin) * 100;
            if (result > 100)
                result = 90;

            return result < 0 ? 0 : result;
        }

        /// <summary>
        /// Formats getPout with three decimals and at least two integer digits, followed by " W".
        /// </summary>
        public override string getPoutValue()
        {
            string result = "";

            result = string.Format("{0:00.000} W", getPout());

            return result;
        }

        public override string getEfficiencyValue()
        {
            string result = "";

            result = string.Format("{0:00.0} %", getEfficiency());

            return result;
        }

        #endregion

        #region       PHASE_MODE

        public override bool checkCPUAutoPhase()
        {
            return false;
        }

        /// <summary>
        /// For Phase1 the text is the low nibble followed by " phase". For Phase2 to Phase6 the
        /// high nibble indexes csPhase2To6, so a cached code must have a high nibble of 0 or 1.
        /// PhaseMode returns the cached m_svid.
        /// </summary>
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int result = 0;
            switch (Phase)
            {
                case (int)MB_TABLE_INFO.Phase1:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB_TABLE_INFO.Phase1) != "")
                            m_Phase1 = getPhase1();
                    }
                    result = m_Phase1;
                    sPhase = (Convert.ToString(result & 0xF)) + " phase";
                    break;
                case (int)MB_TABLE_INFO.Phase2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB_TABLE_INFO.Phase2) != "")
                            m_Phase2 = getPhase2();
                    }
                    result = m_Phase2;
                    sPhase = csPhase2To6[(int)(result >> 4)];
                    break;
                case (int)MB_TABLE_INFO.Phase3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB_TABLE_INFO.Phase3) != "")
                            m_Phase3 = getPhase3();
                    }
                    result = m_Phase3;
                    sPhase = csPhase2To6[(int)(result >> 4)];
                    break;
                case (int)MB_TABLE_INFO.Phase4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB_TABLE_INFO.Phase4) != "")
                            m_Phase4 = getPhase4();
                    }
                    result = m_Phase4;
                    sPhase = csPhase2To6[(int)(result >> 4)];
                    break;
                case (int)MB_TABLE_INFO.Phase5:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB_TABLE_INFO.Phase5) != "")
                            m_Phase5 = getPhase5();
                    }
                    result = m_Phase5;
                    sPhase = csPhase2To6[(int)(result >> 4)];
                    break;
                case (int)MB_TABLE_INFO.Phase6:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB_TABLE_INFO.Phase6) != "")
                            m_Phase6 = getPhase6();
                    }
                    result = m_Phase6;
                    sPhase = csPhase2To6[(int)(result >> 4)];
                    break;
                case (int)MB_TABLE_INFO.PhaseMode:
                    if (bHWAction)
                    {
                        if ((SystemInfor((int)MB_TABLE_INFO.Phase1) == "CPU Phase Mode")
                            || (SystemInfor((int)MB_TABLE_INFO.Phase1) == "CPU Phase"))
                        {
                            switch (result)
                            {
                                case 0:
                                    {
                                        m_svid = 0;
                                        sPhase = "Auto";
                                    }
                                    break;
                                default:
                                    {
                                        m_svid = 0x2;
                                        sPhase = "Disabled";
                                    }
                                    break;
                            }
                        }
                    }
                    result = m_svid;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Packs the mode in the high nibble, which is 1 because checkCPUAutoPhase returns false.
        /// The low nibble is 2 plus the bits read from GPIO 7 pins 5, 6 and 7. If each read gives 0
        /// or 1, the readings 1, 0, 1 give 16 + 4 = 20, shown as "4 phase".
        /// </summary>
        private int getPhase1()
        {
            int result = (checkCPUAutoPhase() ? 0 : 1) << 4;
            int dwV1 = 2;

            int dwV4 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 5);
            int dwV5 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 6);
            int dwV6 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 7);

            dwV1 += dwV4 + dwV5 + dwV6;

            result += dwV1;

            return result;
        }
        
        /// <summary>
        /// Inverts bit 0 of I/O port 0x50C: a set bit gives 0 and a clear bit gives 1. Both values
        /// have a high nibble of 0, so getPhase shows Auto.
        /// </summary>
        private int getPhase2()
        {
            byte v = (byte)Class_PELRAVELCommService.readIOPort(0x50c);
            v &= 0x1;
            int value1 = v == 0x1 ? 0x0 : 0x1;
            return value1;
        }

        private int getPhase3()
        {
            int result = 1;
            return result;
        }

        private int getPhase4()
        {
            int result = 1;
            return result;
        }

        private int getPhase5()
        {
            int result = 1;
            return result;
        }

        private int getPhase6()
        {
            int result = 1;
            return result;
        }

        /// <summary>
        /// Passes the request on only when the phase has a label.
        /// </summary>
        public override void setPhase(int Phase, int PhaseNum)
        {
            switch (Phase)
            {
                case (int)MB_TABLE_INFO.Phase1:
                    if (SystemInfor((int)MB_TABLE_INFO.Phase1) != "")
                        setPhase1(PhaseNum);
                    break;
                case (int)MB_TABLE_INFO.Phase2:
                    if (SystemInfor((int)MB_TABLE_INFO.Phase2) != "")
                        setPhase2(PhaseNum);
                    break;
                case (int)MB_TABLE_INFO.Phase3:
                    if (SystemInfor((int)MB_TABLE_INFO.Phase3) != "")
                        setPhase3(PhaseNum);
                    break;
                case (int)MB_TABLE_INFO.Phase4:
                    if (SystemInfor((int)MB_TABLE_INFO.Phase4) != "")
                        setPhase4(PhaseNum);
                    break;
                case (int)MB_TABLE_INFO.Phase5:
                    if (SystemInfor((int)MB_TABLE_INFO.Phase5) != "")
                        setPhase5(PhaseNum);
                    break;
                case (int)MB_TABLE_INFO.Phase6:
                    if (SystemInfor((int)MB_TABLE_INFO.Phase6) != "")
                        setPhase6(PhaseNum);
                    break;
            }
        }

        private void setPhase1(int PhaseNum)
        {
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

        #region       CMOS
        /// <summary>
        /// Reads one field from the CMOS bytes addressed as readCMOS(0x72, offset). temp1 picks bit
        /// 1 or bit 3 for the HT flag; with the strings SystemInfor returns on this board, it is 3.
        /// </summary>
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            byte result = 0;
            int check;
            byte temp;
            BitArray bits;

            int temp1 = (SystemInfor((int)DEVICE_INFO.BuildP67PlatForm) == "P67" || SystemInfor((int)MB_TABLE_INFO.MBName) != "") ? 1 : 3;
            
            switch (FuncType)
            {
                case (int)COMMEND.CMOS_HT_MODE:
                    temp = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xE7));
                    bits = new BitArray(new byte[] { temp });
                    // A BitArray built from one byte puts the byte's bit 0 at index 0, so index
                    // temp1 is that bit of offset 0xE7.
                    check = bits[temp1] == true ? 1 : 0;
                    result = bits[temp1] == true ? (byte)1 : (byte)0;
                    break;

                case (int)COMMEND.CMOS_INTEL_MULTIPER:
                    // Keeps the low six bits and adds 0x10, so a raw byte of 0x12 gives 0x22 (34),
                    // which getVolDefault halves to 17.
                    result = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xAA));
                    result &= 0x3F; //0011_1111
                    result += 0x10;
                    break;

                case (int)COMMEND.CMOS_INTEL_PLL:
                    // Keeps seven bits. getVol treats 0x7F as having no value.
                    result = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xAF));
                    result &= 0x7F; //0111_1111
                    break;

                case (int)COMMEND.CMOS_CPU_VR_MODE:
                    int a = 6;
                    int b = 7;
                    sFunc = vt.PLLOverride[0];
                    // The top two bits of offset 0xD8 give a value from 0 to 3. sFunc takes its
                    // name from PLLOverride, and 3, which is beyond the three names, keeps Auto.
                    temp = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                    result = (byte)(temp >> a);
                    if (result < vt.PLLOverride.Count)
                        sFunc = vt.PLLOverride[result];
                    break;

                case (int)COMMEND.CMOS_OC_GENIE:
                    int c = 7;
                    int d = 1;
                    // At offset 0xEC, bit 1 goes out through sFunc as "1" or "0", and bit 7
                    // becomes the return value.
                    temp = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    bits = new BitArray(new byte[] { temp });
                    bool dwResult = false;
                    dwResult = bits[d] == true ? true : false;
                    sFunc = (dwResult == true) ? "1" : "0";
                    result = bits[c] == true ? (byte)1 : (byte)0;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Changes single bits by reading the byte, editing it as a BitArray and writing it back.
        /// CopyTo into an int[] packs the eight bits back into r[0], with the upper bits left at 0.
        /// </summary>
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte temp;
            int a; int b;
            BitArray bits;
            int[] r;

            switch (FuncType)
            {
                case (int)COMMEND.CMOS_HT_MODE:
                    a = 4;
                    b = 5;
                    temp = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE5);
                    bits = new BitArray(new byte[] { temp });
                    // The HT mode is left alone if bit 4 or bit 5 of offset 0xE5 is already set.
                    // Otherwise exactly one of them is set: bit 4 for a non-zero value, bit 5 for
                    // 0.
                    if (bits[a] || bits[b]) return;
                    bits[a] = (ValueToSet > 0);
                    bits[b] = (ValueToSet == 0);
                    r = new int[1];
                    bits.CopyTo(r, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE5, r[0]);
                    break;

                case (int)COMMEND.CMOS_INTEL_MULTIPER:
                    int a3 = 4;
                    int b3 = 5;
                    temp = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    bits = new BitArray(new byte[] { temp });
                    // At offset 0xEC, bit 4 follows ValueToSet and bit 5 is always set. The write
                    // of 0x86 to port 0xB2 comes after the CMOS write.
                    bits[a3] = ((ValueToSet > 0) ? true : false);
                    bits[b3] = true;
                    r = new int[1];
                    bits.CopyTo(r, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, r[0]);
                    Class_PELRAVELCommService.writeIOPort(0xb2, 0x86);
                    break;
                    
                case (int)COMMEND.CMOS_INTEL_PLL:
                    int a2 = 7;
                    // The value is written to offset 0xED with bits 7 and 6 forced on, so 0x20
                    // becomes 0xE0. A value that already has those bits set is unchanged by the
                    // OR.
                    int m = Convert.ToInt32(ValueToSet);
                    m = m | (1 << a2);
                    int b2 = 6;
                    m = m | (1 << b2);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xED, m);
                    Class_PELRAVELCommService.writeIOPort(0xb2, 0x86);
                    break;

                case (int)COMMEND.CMOS_CPU_PLL:
                    int a21 = 7;
                    int b21 = 6;
                    temp = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE5);
                    bits = new BitArray(new byte[] { temp });
                    // Skipped when bit 6 of offset 0xE5 is set; otherwise bit 7 follows
                    // ValueToSet.
                    if (bits[b21]) return;
                    bits[a21] = (ValueToSet > 0);
                    r = new int[1];
                    bits.CopyTo(r, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE5, r[0]);
                    break;

                case (int)COMMEND.CMOS_CPU_VR_MODE:
                    int a5 = 6;
                    temp = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xD8);
                    // Keeps the low six bits, places the value in bits 6 and 7, and sets bit 0.
                    // For example, an old byte of 0x12 with a value of 2 gives 0x80 | 0x12 | 1 =
                    // 0x93; a value above 3 reaches bits above 7.
                    temp &= 0x3F;
                    int m5 = Convert.ToInt32(ValueToSet);
                    m5 = (m5 << a5) | temp;
                    m5 |= 1;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, m5);
                    break;
                    
                case (int)COMMEND.CMOS_OC_GENIE:
                    int a1 = 0;
                    int m1 = 1;
                    int b1 = 2;
                    int c1 = 6;
                    // Clears bits 0 and 6, sets bit 2 and sets bit 1 from ValueToSet, then writes
                    // 0x86 to port 0xB2.
                    temp = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    bits = new BitArray(new byte[] { temp });
                    bits[a1] = false;
                    bits[m1] = (ValueToSet > 0);
                    bits[b1] = true;
                    bits[c1] = false;
                    r = new int[1];
                    bits.CopyTo(r, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, r[0]);
                    Class_PELRAVELCommService.writeIOPort(0xb2, 0x86);
                    break;
            }
        }
        #endregion

        #region       VOLTAGE
        /// <summary>
        /// Writes the raw code found at index pos of the rail's ToSMBVal table. Vol1, Vol2, Vol4
        /// and the reference rails use a byte write to their slave and port pair; Vol3, Vol5 and
        /// Vol6 use the super-I/O setters. pos must be a valid index, such as one from getVol or
        /// getVolDefault, because -1 or a too-large index throws. Rails without a label, and
        /// RefVol5, are not written.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)MB_TABLE_INFO.Vol1:
                    if (SystemInfor((int)MB_TABLE_INFO.Vol1) != "")
                    {
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT, vt.Vol1ToSMBVal[pos]);
                    }
                    break;
                case (int)MB_TABLE_INFO.Vol2:
                    if (SystemInfor((int)MB_TABLE_INFO.Vol2) != "")
                    {
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos]);
                    }
                    break;
                case (int)MB_TABLE_INFO.Vol3:
                    if (SystemInfor((int)MB_TABLE_INFO.Vol3) != "")
                    {
                        Class_PELRAVELSuperIOService.hw_setVSYS(vt.Vol3ToSMBVal[pos]);
                    }
                    break;
                case (int)MB_TABLE_INFO.Vol4:
                    if (SystemInfor((int)MB_TABLE_INFO.Vol4) != "")
                    {
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    }
                    break;
                case (int)MB_TABLE_INFO.Vol5:
                    if (SystemInfor((int)MB_TABLE_INFO.Vol5) != "")
                    {
                        Class_PELRAVELSuperIOService.hw_setVTT(vt.Vol5ToSMBVal[pos]);
                    }
                    break;
                case (int)MB_TABLE_INFO.Vol6:
                    if (SystemInfor((int)MB_TABLE_INFO.Vol6) != "")
                    {
                        Class_PELRAVELSuperIOService.hw_setVRAM(vt.Vol6ToSMBVal[pos]);
                    }
                    break;
                    
                case (int)MB_TABLE_INFO.RefVol1:
                    if (SystemInfor((int)MB_TABLE_INFO.RefVol1) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)MB_TABLE_INFO.RefVol2:
                    if (SystemInfor((int)MB_TABLE_INFO.RefVol2) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)MB_TABLE_INFO.RefVol3:
                    if (SystemInfor((int)MB_TABLE_INFO.RefVol3) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)MB_TABLE_INFO.RefVol4:
                    if (SystemInfor((int)MB_TABLE_INFO.RefVol4) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)MB_TABLE_INFO.RefVol5:
                    break;
                case (int)MB_TABLE_INFO.RefVol6:
                    if (SystemInfor((int)MB_TABLE_INFO.RefVol6) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
            }
        }

        private void setVol1(int pos)
        {

        }

        #endregion

        #region       INFORMATION
        /// <summary>
        /// Returns the label or constant for an id, where "" means the item does not exist on this
        /// board; most methods test for "" before touching hardware. One switch serves both
        /// DEVICE_INFO and MB_TABLE_INFO ids. This compiles only because the enums start at
        /// different millions, so their values never overlap.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string result = "";
            switch (info)
            {
                case (int)DEVICE_INFO.BuildVendor:
                    result = "AMD";
                    break;
                case (int)DEVICE_INFO.BuildP67PlatForm:
                    result = "AMD 970";
                    break;
                case (int)DEVICE_INFO.ClockGenVendor:
                    result = "AMD";
                    break;
                case (int)DEVICE_INFO.ClockGen:
                    result = "AMD SB950";
                    break;
                case (int)DEVICE_INFO.HW_Monitor:
                    result = "Fintek";
                    break;
                case (int)DEVICE_INFO.HW_Monitor1:
                    result = "F71889ED";
                    break;


                case (int)MB_TABLE_INFO.PLLOverride:
                    result = (SystemInfor((int)DEVICE_INFO.BuildP67PlatForm) == "P67")
                        ? "PLL Voltage Override" : "";
                    break;
                case (int)MB_TABLE_INFO.Multi:
                    // Multi, Vol1 and Vol2 lose their labels when the CPU service reports a TDP
                    // above 200. Each call queries the TDP again.
                    result = Class_MSICPUService.getTDP() > 200 ? "" : "CPU Ratio";
                    break;
                case (int)MB_TABLE_INFO.MBTypeVersion:
                    result = "200";
                    break;
                case (int)MB_TABLE_INFO.FSB:
                    result = "Base Clock (MHz)";
                    break;

                case (int)MB_TABLE_INFO.Vol1:
                    result = Class_MSICPUService.getTDP() > 200 ? "" : "CPU Voltage";
                    break;
                case (int)MB_TABLE_INFO.Vol2:
                    result = Class_MSICPUService.getTDP() > 200 ? "" : "CPU NB Voltage";
                    break;
                case (int)MB_TABLE_INFO.Vol3:
                    result = "SB Voltage";
                    break;
                case (int)MB_TABLE_INFO.Vol5:
                    result = "NB Voltage";
                    break;
                case (int)MB_TABLE_INFO.Vol6:
                    result = "DRAM Voltage";
                    break;
                case (int)DEVICE_INFO.DDRVRef1st:
                    result = "DDR VREF";
                    break;

                case (int)MB_TABLE_INFO.HW_Fan1:
                    result = "CPU Fan";
                    break;
                case (int)MB_TABLE_INFO.HW_Fan2:
                    result = "System Fan 1";
                    break;

                // For the LED items, index picks an image path, a screen coordinate or a count
                // from LED_INFO. An index with no case of its own goes to the default branch, or
                // yields "" where there is none.
                case (int)MB_TABLE_INFO.HW_DRPhase:
                    switch (index)
                    {
                        case (int)LED_INFO.Default:
                            result = "image2\\LED\\AllD\\All_Default.bmp";
                            break;
                        case (int)LED_INFO.Down:
                            result = "image2\\LED\\All\\All_Down.bmp";
                            break;
                        case (int)LED_INFO.Over:
                            result = "image2\\LED\\All\\All_Over.bmp";
                            break;
                        case (int)LED_INFO.Disable:
                            result = "image2\\LED\\All\\All_Disable.bmp";
                            break;
                    }
                    break;
                case (int)MB_TABLE_INFO.HW_CPUPhase:
                    switch (index)
                    {
                        case (int)LED_INFO.Default:
                            if (SystemInfor((int)MB_TABLE_INFO.Phase1, index) != "")
                                result = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp";
                            break;
                        case (int)LED_INFO.Down:
                            result = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Down.bmp";
                            break;
                        case (int)LED_INFO.Over:
                            result = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Over.bmp";
                            break;
                        case (int)LED_INFO.Disable:
                            result = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Disable.bmp";
                            break;
                        case (int)LED_INFO.PosX:
                            result = "630";
                            break;
                        case (int)LED_INFO.PosY:
                            result = "14";
                            break;
                        // runGPMode mode 0 applies this MaxPhase value, "8", to Phase1.
                        case (int)LED_INFO.MaxPhase:
                            result = "8";
                            break;
                        case (int)LED_INFO.TextPosX:
                            result = "557";
                            break;
                        case (int)LED_INFO.TextPosY:
                            result = "15";
                            break;
                        default:
                            // Any other index returns Phase1's label followed by " LED", or ""
                            // when Phase1 has no label.
                            result = SystemInfor((int)MB_TABLE_INFO.Phase1, index) == ""
                                ? "" : SystemInfor((int)MB_TABLE_INFO.Phase1, index) + " LED";
                            break;
                    }
                    break;
                case (int)MB_TABLE_INFO.HW_DrPhase1:
                    switch (index)
                    {
                        case (int)LED_INFO.Default:
                            if (SystemInfor((int)MB_TABLE_INFO.Phase2, index) != "")
                                result = "image2\\LED\\drmos\\DrMOS LED_(default).bmp";
                            break;
                        case (int)LED_INFO.Down:
                            result = "image2\\LED\\drmos\\DrMOS LED_(down).bmp";
                            break;
                        case (int)LED_INFO.Over:
                            result = "image2\\LED\\drmos\\DrMOS LED_(over).bmp";
                            break;
                        case (int)LED_INFO.Disable:
                            result = "image2\\LED\\drmos\\DrMOS LED_(disable).bmp";
                            break;
                        case (int)LED_INFO.PosX:
                            result = "458";
                            break;
                        case (int)LED_INFO.PosY:
                            result = "14";
                            break;
                        case (int)LED_INFO.MaxPhase:
                            result = "1";
                            break;
                        case (int)LED_INFO.TextPosX:
                            result = "537";
                            break;
                        case (int)LED_INFO.TextPosY:
                            result = "15";
                            break;
                        case (int)LED_INFO.ShowValue:
                            result = "1";
                            break;
                        case (int)LED_INFO.ShowUnit:
                            result = "1";
                            break;
                        default:
                            // Any other index returns Phase2's label followed by " LED", or ""
                            // when Phase2 has no label.
                            result = SystemInfor((int)MB_TABLE_INFO.Phase2, index) == ""
                                ? "" : SystemInfor((int)MB_TABLE_INFO.Phase2, index) + " LED";
                            break;
                    }
                    break;
                case (int)MB_TABLE_INFO.HW_CPUFrequencyLevel:
                    switch (index)
                    {
                        case (int)LED_INFO.PosX:
                            result = "686";
                            break;
                        case (int)LED_INFO.PosY:
                            result = "48";
                            break;
                        default:
                            result = "1";
                            break;
                    }
                    break;
                case (int)MB_TABLE_INFO.HW_CPUTemperatureLevel:
                    switch (index)
                    {
                        case (int)LED_INFO.PosX:
                            result = "430";
                            break;
                        case (int)LED_INFO.PosY:
                            result = "68";
                            break;
                        default:
                            result = "image2\\LED\\N_CPU_Intel.bmp";
                            break;
                    }
                    break;
                case (int)MB_TABLE_INFO.HW_DDRTemperatureLevel:
                    switch (index)
                    {
                        case (int)LED_INFO.PosX:
                            result = "589";
                            break;
                        case (int)LED_INFO.PosY:
                            result = "36";
                            break;
                        default:
                            result = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case (int)MB_TABLE_INFO.HW_VGATemperatureLevel:
                    switch (index)
                    {
                        case (int)LED_INFO.PosX:
                            result = "630";
                            break;
                        case (int)LED_INFO.PosY:
                            result = "36";
                            break;
                        default:
                            result = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case (int)MB_TABLE_INFO.HW_SBTemperatureLevel:
                    switch (index)
                    {
                        case (int)LED_INFO.PosX:
                            result = "686";
                            break;
                        case (int)LED_INFO.PosY:
                            result = "93";
                            break;
                        default:
                            result = "1";
                            break;
                    }
                    break;

                // These flag items return "1" to mark that the feature is present.
                case (int)MB_TABLE_INFO.WithSYSFan:
                    result = "1";
                    break;
                case (int)MB_TABLE_INFO.PinConfig:
                    result = "1";
                    break;
                case (int)MB_TABLE_INFO.HW_VDIMM:
                    result = "1";
                    break;
                case (int)MB_TABLE_INFO.HW_Temp1:
                    result = "CPU";
                    break;
                case (int)MB_TABLE_INFO.HW_Temp2:
                    result = "System";
                    break;
                case (int)DEVICE_INFO.LANVend:
                    result = "Realtek";
                    break;
                case (int)MB_TABLE_INFO.CFGUpdate:
                    result = "1";
                    break;
            }
            
            return result;
        }       
        #endregion

        #region       OC_file
        /// <summary>
        /// BIOS item lookups and writes go straight to the BIOS data service. GetBIOS and GetBIOSB
        /// share slTemp, while GetBIOSC uses the caller's list.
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
        /// GetTimingRange tests for 6300000 to decide that the timing-mode query goes to the DDR
        /// timing object.
        /// </summary>
        public enum SYSTEM_MEMORY_OC_TIMING
        {
            DRAM_TIMING_MODE = 6300000
        }
        /// <summary>
        /// These are index values for SystemInfor's LED entries, and starting at 6200000 keeps them
        /// apart from the other id ranges. Each member after MaxPhase takes the next number, so
        /// inserting a member shifts every later value.
        /// </summary>
        public enum LED_INFO
        {
            MaxPhase = 6200000,
            Default,
            Down,
            Over,
            Disable,
            PosX,
            PosY,
            TextPosX,
            TextPosY,
            ShowValue,
            ShowUnit
        }
        /// <summary>
        /// Register ids passed to the super-I/O service. Each fan's group of min duty, critical
        /// duty, min temp and start temp is listed in the same order in which the fan methods read
        /// DefaultValue.
        /// </summary>
        public enum MB_HW_INFO
        {
            HW_Fan1_Control = 6100000,
            HW_Fan2_Control,
            HW_Fan3_Control,
            HW_Fan4_Control,
            HW_Fan5_Control,
            HW_Fan_Mode,
            HW_Fan1_MinDuty,
            HW_Fan1_CriticalDuty,
            HW_Fan1_MinTemp,
            HW_Fan1_AutoFanStartTemp,
            HW_Fan2_MinDuty,
            HW_Fan2_CriticalDuty,
            HW_Fan2_MinTemp,
            HW_Fan2_AutoFanStartTemp,
            HW_Fan3_MinDuty,
            HW_Fan3_CriticalDuty,
            HW_Fan3_MinTemp,
            HW_Fan3_AutoFanStartTemp,
            HW_Fan_Backup_Fan,
            HW_Temp1,
            HW_Temp2
        }
        /// <summary>
        /// Device-level ids that SystemInfor answers with fixed strings; this range starts at
        /// 6000000.
        /// </summary>
        public enum DEVICE_INFO
        {
            BuildP67PlatForm = 6000000,
            BuildVendor,
            ClockGenVendor,
            ClockGen,
            HW_Monitor,
            HW_Monitor1,
            DDRVRef1st,
            LANVend
        }
        /// <summary>
        /// Ids accepted by getCMOSFunc and setCMOSFunc; only setCMOSFunc handles CMOS_CPU_PLL.
        /// </summary>
        public enum COMMEND
        {
            CMOS_INTEL_PLL = 5900000,
            CMOS_INTEL_MULTIPER,
            CMOS_HT_MODE,
            CMOS_CPU_VR_MODE,
            CMOS_OC_GENIE,
            CMOS_CPU_PLL
        }
        /// <summary>
        /// The order of members affects behaviour. The constructor walks GPU_Ratio to Phase2 and
        /// Vol1 to Vol6 as numeric ranges, so moving a member changes which tables get built and
        /// which rails are scanned for VTT. HW_Fan5 sits between Vol6 and GPU_Frequency, outside
        /// both ranges.
        /// </summary>
        public enum MB_TABLE_INFO
        {
            Vol1 = 5800000,
            Vol2,
            Vol3,
            Vol4,
            Vol5,
            Vol6,
            HW_Fan5,
            GPU_Frequency,
            RefVol1,
            RefVol2,
            RefVol3,
            RefVol4,
            RefVol5,
            RefVol6,
            HW_Vol1,
            HW_Vol2,
            HW_Vol3,
            HW_Vol4,
            Multi,
            FSB,
            GPU_Ratio,
            PLLOverride,
            Fan,
            Phase1,
            Phase2,
            HW_Fan1,
            HW_Fan2,
            HW_Fan3,
            HW_Fan4,
            HW_Fan6,
            HW_Temp2,
            HW_CPUPhase,
            Phase3,
            Phase4,
            Phase5,
            Phase6,
            HW_DRPhase,
            HW_DrPhase1,
            HW_DrPhase2,
            HW_DrPhase3,
            HW_DrPhase4,
            HW_CPU_TEMP_LEVEL,
            PhaseMode,
            MBName,
            MBTypeVersion,
            HW_CPUFrequencyLevel,
            HW_CPUTemperatureLevel,
            HW_DDRTemperatureLevel,
            HW_VGATemperatureLevel,
            HW_SBTemperatureLevel,
            WithSYSFan,
            PinConfig,
            HW_VDIMM,
            HW_Temp1,
            CFGUpdate,
            HW_Temp3,
            HW_Temp4,
            HW_Temp5,
            HW_Temp6,
            HW_Temp7,
            HW_Temp8,
            HW_Temp9,
            HW_Temp10,
            HW_Temp11,
            HW_Temp12,
            HW_Temp13,
            HW_Temp14,
            HW_Temp15
        }
    }
}
