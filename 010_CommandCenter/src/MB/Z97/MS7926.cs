/*
 * Exposes one mainboard's overclocking and monitoring controls through the Mainboard overrides. It
 * turns UI table positions into hardware writes and turns hardware reads back into table
 * positions. The constructor creates the hardware service objects, then fills the value tables in
 * vt and the display lists in parallel through buildTable. Most getters follow one pattern: with
 * bHWAction true they read the hardware and refresh an m_ cache field, otherwise they return that
 * cache. SystemInfor serves as a feature table in which an empty string switches an item off, and
 * most reads, writes and table builds check it first. Fan setters raise bsetFanControl, and fan
 * readers skip or wait while it is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace CommandCenter.MB.Z97
{
    /// <summary>
    /// Each override either delegates to one of the service objects held below or reaches SuperIO,
    /// SMBus, CMOS, physical memory, MSRs or I/O ports through them. Voltages and ratios are
    /// exchanged with callers as positions into the vt tables, not as raw values.
    /// </summary>
    class MS7926 : Mainboard
    {
        /// <summary>
        /// Hardware service objects created in the constructor; the CPU, timing and uP1618 helpers
        /// below receive these same instances.
        /// </summary>
        private Class.Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        private Class.Class_MSISMBService Class_MSISMBService = null;
        private Class.Class_PELRAVELClockService Class_PELRAVELClockService = null;
        private Class.Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        private Class.Class_MSICPUService Class_MSICPUService = null;
        private Class.Class_MSIWMIService Cass_MSIWMIService = null;
        private Class.Class_MSIDDRService Class_MSIDDRService = null;

        /// <summary>
        /// Helpers built on those services: ddrtiming answers the DRAM timing calls, CPU builds the
        /// ratio and clock tables, and uP1618 reads and sets the CPU phase mode at address 0x8A.
        /// </summary>
        private DDR.Timing.DDRTIMING ddrtiming = null;
        private CPU.CPU CPU = null;
        private UPI.uP1618 uP1618 = null;

        /// <summary>
        /// SMBus device and register pairs. setVol passes each SLV/PORT pair to ByteWrite together
        /// with the byte looked up in the matching ...ToSMBVal table. Several members share a
        /// value, which C# allows, so entries are identified by their names and not by their
        /// numbers.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,    // Clock Generation device slave address 0xD2;
            VOL1_SLV = 0xFF,
            VOL1_PORT = 0xFF,
            VOL2_SLV = 0xFF,
            VOL2_PORT = 0xFF,
            VOL3_SLV = 0xFF,
            VOL3_PORT = 0xFF,
            /// <summary>
            /// getVol reads these same device/register numbers as literals (0x26/0x02, 0x26/0x03,
            /// 0x26/0x01). A change here needs the matching change in getVol, or reads and writes
            /// will address different registers.
            /// </summary>
            VOL4_SLV = 0x26,
            VOL4_PORT = 0x02,
            VOL5_SLV = 0x26,
            VOL5_PORT = 0x03,
            VOL6_SLV = 0x26,
            VOL6_PORT = 0x01,
            /// <summary>
            /// REFVOL1, 3 and 4 are all on device 0x28, at registers 0x03, 0x01 and 0x02. getVol
            /// reads them with the same literals, and setVol enables a SuperIO GPIO drive before
            /// writing any of them.
            /// </summary>
            REFVOL1_SLV = 0x28,
            REFVOL1_PORT = 0x03,
            /// <summary>
            /// This pair is 0xFF, and its gate SystemInfor(0x0F) returns an empty string, so setVol
            /// never reaches the write for it.
            /// </summary>
            REFVOL2_SLV = 0xFF,
            REFVOL2_PORT = 0xFF,
            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 0x01,
            REFVOL4_SLV = 0x28,
            REFVOL4_PORT = 0x02,
            REFVOL5_SLV = 0xFF,
            REFVOL5_PORT = 0xFF,
            /// <summary>
            /// setVol writes REFVOL6 and REFVOL7 only when SystemInfor(0x13) or (0x14) returns
            /// text, and both of those cases return an empty string.
            /// </summary>
            REFVOL6_SLV = 0x20,
            REFVOL6_PORT = 0x01,
            REFVOL7_SLV = 0x20,
            REFVOL7_PORT = 0x02,
            CPU_PHASE = 0x8A,   // CPU DrMOS 6 phase
            POWER_METER = 0xB4,      // PowerMeter
            POWERGEN = 0x00,
            HW_MONITOR2 = 0x5c,
            HW_MONITOR3 = 0x5a
        }

        /// <summary>
        /// Codes passed as pw to getPowerCardValue; getPowerCardWattValue(Int32) also uses them to
        /// choose the conversion formula for each rail.
        /// </summary>
        enum POWERCARD
        {
            V1 = 0x20,
            V2 = 0x21,
            V3 = 0x22
        }

        enum DRMOSTEMP
        {
            DRMOS1 = 0x11,  // CPU DrMos 1
            DRMOS2 = 0x12,  // CPU DrMos 2
            DRMOS3 = 0x13,  // CPU DrMos 3
            DRMOS4 = 0x14,  // CPU DrMos 4
            DRMOS5 = 0x15,  // CPU DrMos 5
            DRMOS6 = 0x16,  // CPU DrMos 6
            DRMOS7 = 0x17,  // None
            DRMOS8 = 0x18,  // None
            DRMOS9 = 0x19,  // None
            DRMOS10 = 0x1a  // None
        }


        /// <summary>
        /// Warning limits in the same units as the vt voltage tables, 1/100000 V (see VOLT_UNIT),
        /// except for the FSB pair. IsWarningLevel and getWarningLevel read only the Upper members
        /// and the FSB bounds; every other Lower member is 0.
        /// </summary>
        enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// FSB limits are compared as floats with vt.FSB entries, and a value above 103 or
            /// below 97 is a warning. getWarningLevel searches for 97 and 103 as literals instead
            /// of reading these members.
            /// </summary>
            FSB_Upper = 103,
            FSB_Lower = 97,
            /// <summary>
            /// Vol1_Upper 230000 is 2.3 V. In the Vol1 table (120000 plus 100 per position) it sits
            /// at position 1100, the first position IsWarningLevel flags.
            /// </summary>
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
            RefVol_Upper = 80000,
            RefVol_Lower = 0,
            RefVol5_Upper = 120000,
            RefVol5_Lower = 0,
            RefVol6_Upper = 200000,
            RefVol6_Lower = 0,
            RefVol7_Upper = 110000,
            RefVol7_Lower = 0,
            /// <summary>
            /// Offset limits follow the VolOffset tables' spacing of 100 per position: 5000 is
            /// position 50 (0.05 V), 10000 is position 100 and 20000 is position 200.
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

        private const Int32 VOLTAGE = 0;
        private const Int32 OVERVOTAGE = 20000;

        /// <summary>
        /// Divisor that turns table values into volts. getVol divides its result by it, and
        /// getVolCount formats entry / VOLT_UNIT, so 120000 is shown as "1.2000".
        /// </summary>
        private const Int32 VOLT_UNIT = 100000;
        /// <summary>
        /// Multiplier applied to the raw power-card readings before the per-rail formulas in the
        /// getPowerCard* methods.
        /// </summary>
        private const Int32 VOLT_STEP = 8; // mV

        /// <summary>
        /// Cached voltages in VOLT_UNIT units. getVol refreshes them when bHWAction is true and
        /// replaces each reading with the nearest or matching table entry.
        /// </summary>
        private Int64 m_Vol1 = 0;
        private Int64 m_Vol2 = 0;
        private Int64 m_Vol3 = 0;
        private Int64 m_Vol4 = 0;
        private Int64 m_Vol5 = 0;
        private Int64 m_Vol6 = 0;
        private Int64 m_RefVol1 = 0;
        private Int64 m_RefVol2 = 0;
        private Int64 m_RefVol3 = 0;
        private Int64 m_RefVol4 = 0;
        private Int64 m_RefVol5 = 0;
        private Int64 m_RefVol6 = 0;
        private Int64 m_RefVol7 = 0;
        /// <summary>
        /// Cached offsets from getVolOffset, in the same units: 2000 means 0.02 V.
        /// </summary>
        private Int64 m_VolOffset1 = 0;
        private Int64 m_VolOffset2 = 0;
        private Int64 m_VolOffset3 = 0;
        private Int64 m_VolOffset4 = 0;
        private Int64 m_VolOffset5 = 0;
        private Int64 m_VolOffset6 = 0;
        /// <summary>
        /// Stored already multiplied by 100000, so getVol's final division by VOLT_UNIT yields
        /// register × clock / 2.
        /// </summary>
        private float m_GPUFrequency = 0;

        /// <summary>
        /// Sensor voltages in volts, already scaled by each getter's factor.
        /// </summary>
        private float m_CPUSensorVolt = 0;
        private float m_33SensorVolt = 0;
        private float m_5SensorVolt = 0;
        private float m_12SensorVolt = 0;
        private float m_GPUSensorVolt = 0;

        /// <summary>
        /// Raw SuperIO readings, doubled for two of the inputs. getVol multiplies them by 100 and
        /// then divides by VOLT_UNIT, which amounts to dividing by 1000.
        /// </summary>
        private float m_HWVol1 = 0;
        private float m_HWVol2 = 0;
        private float m_HWVol3 = 0;
        private float m_HWVol4 = 0;
        private float m_HWVol5 = 0;
        private float m_HWVol6 = 0;
        private float m_HWVol7 = 0;

        /// <summary>
        /// Multiplier caches. m_RingMutilper is shared by getRingsetMutilper and getRingMutilper,
        /// and m_CPUMutilper by getCPUMutilper and getCPUsetMutilper. Whichever method last read
        /// the hardware decides what the other returns from cache.
        /// </summary>
        private float m_GTMutilper = 0;
        private float m_RingMutilper = 0;
        private float m_CPUMutilper = 0;

        private int m_OCGenie = 0;
        private int m_CoreNo = 0;
        private int m_ThreadNo = 0;

        /// <summary>
        /// Cached temperatures that getTemp returns when it does not read hardware.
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
        /// Last accepted fan speeds. The fan getters do not store readings of 17476 or more, so a
        /// bad read keeps the previous value.
        /// </summary>
        private int m_CPUFan = 0;
        private int m_CPUFan2 = 0;
        private int m_SYSFan1 = 0;
        private int m_SYSFan2 = 0;
        private int m_SYSFan3 = 0;
        private int m_SYSFan4 = 0;
        private int m_SYSFan5 = 0;

        /// <summary>
        /// LED state caches; getPhaseLED returns the negation of these flags.
        /// </summary>
        private bool m_Led1 = false;
        private bool m_Led2 = false;
        private bool m_Led3 = false;
        private bool m_Led4 = false;
        private bool m_Led5 = false;
        private bool m_Led6 = false;
        private bool m_Led7 = false;

        /// <summary>
        /// Power readings returned, floored at 0, by the power getters below; getPin, getPout and
        /// getEfficiency are built from them.
        /// </summary>
        private double m_Iin = 0;
        private double m_Iout = 0;
        private double m_Vin = 0;
        private double m_Vout = 0;

        /// <summary>
        /// Phase results. m_Phase1 packs the non-auto flag in bit 4 and the phase count in the low
        /// nibble (see getPhase1); the others hold 0 or 1 from getPhase2 to getPhase6.
        /// </summary>
        private int m_Phase1 = 0;
        private int m_Phase2 = 0;
        private int m_Phase3 = 0;
        private int m_Phase4 = 0;
        private int m_Phase5 = 0;
        private int m_Phase6 = 0;
        /// <summary>
        /// SVID mode result of getPhase code 0x87: 0 for Auto, 2 for Disabled.
        /// </summary>
        private int m_svid = 0;

        /// <summary>
        /// GPMode selects the phase and VTT preset that runGPMode applies (0, 1 or 2). OCMode is
        /// only stored and returned.
        /// </summary>
        private int GPMode = 0;
        private int OCMode = 0;

        /// <summary>
        /// vtt holds a table position and vttVol holds the voltage code it belongs to. A value of
        /// -1 in either means no VTT voltage was found, and runGPMode then skips setVol.
        /// </summary>
        private int vtt = -1;
        private int vttVol = -1;

        private string bios = "";
        /// <summary>
        /// Display lists filled by buildTable and copied into the caller's list by getVolCount.
        /// </summary>
        private List<string> csFanThreshold = new List<string>();
        private List<string> csFanCtl = new List<string>();
        private List<string> csPhase1 = new List<string>();
        private List<string> csPhase2To6 = new List<string>();

        private List<string> slTemp = new List<string>();
        private List<string> csRatio = new List<string>();
        private List<Byte> apslimit = new List<Byte>();
        /// <summary>
        /// Phase configuration bytes passed to uP1618 by checkCPUAutoPhase and setPhase1.
        /// buildPhaseConfig fills them in the constructor, so they exist before any phase call.
        /// </summary>
        private List<Byte> apsconfig = new List<Byte>();

        /// <summary>
        /// Five fan RPM limits. getFanLimit and setFanLimit index the list directly, so
        /// initFanLimit must run first and fanid must be 0–4.
        /// </summary>
        private List<Int32> FanLimit = new List<Int32>();
        /// <summary>
        /// SuperIO default register values filled by hw_getnDefaultValue in the constructor. The
        /// fan default methods read fixed indices up to 49 from this list.
        /// </summary>
        private List<Int32> DefaultValue = new List<int>();
        /// <summary>
        /// Scratch list reused by GetCurrentCoreRatio and GetCurrentCoreFrequency; each call clears
        /// it before refilling it.
        /// </summary>
        private List<Int32> TurboRatio = new List<Int32>();

        private int MBID = 0;
        private int MBVER = 0;

        /// <summary>
        /// Set for the duration of setFanControl and setFanTempControl2. While it is true, the fan
        /// speed getters skip hardware reads, and getFanControl and getFanTempControl2 wait in 50
        /// ms steps.
        /// </summary>
        private bool bsetFanControl = false;
        private string sMB = "";

        /// <summary>
        /// Order matters here. The services must exist before the CPU, timing and uP1618 helpers
        /// that take them, and the parallel table build must finish before the VTT search and the
        /// phase lists that follow.
        /// </summary>
        public MS7926(string _sMB)
        {
            sMB = _sMB;
            // Created first because HaswellCPU and DDRTIMING below receive it; the constructor
            // arguments are fixed for this board.
            Class_PELRAVELCommService = new Class.Class_PELRAVELCommService("INTEL", "Z97", 0, 0, 1, 0, 0, 92, 90, 0x04);

            // Find Hardware SuperIO
            Class_PELRAVELSuperIOService = new Class.Class_PELRAVELSuperIOService();

            // Find Hardware SMBus
            Class_MSISMBService = new Class.Class_MSISMBService();

            // Find ClockGen
            Class_PELRAVELClockService = new Class.Class_PELRAVELClockService("ICCPROXY_9", "");

            // GetCPUInfo
            Class_MSICPUService = new Class.Class_MSICPUService();

            // GetBIOSInfo
            Class_MSIBIOSDataService = new Class.Class_MSIBIOSDataService();

            Class_MSIDDRService = new Class.Class_MSIDDRService();
            CPU = new CPU.Intel.HaswellCPU.HaswellCPU(Class_PELRAVELCommService, Class_MSICPUService);
            // ddrtiming receives the same services plus the text that SystemInfor returns for code
            // 129 (0x81).
            ddrtiming = new DDR.Timing.DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, SystemInfor(129), 0x04, false);
            uP1618 = new UPI.uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);

            // Table codes VOLTABLE.RefVol4, the first member, to VOLTABLE.RefVol10, the highest
            // buildTable case, are built concurrently. Each code fills its own lists, except that
            // FanCtl_CPU1 and FanCtl_CPU2 both add to csFanCtl.
            Int32 start = (Int32)VOLTABLE.RefVol4, stop = (Int32)VOLTABLE.RefVol10 + 1;

            // Runs once per table code on a worker thread. It logs the code cast to
            // Mainboard.SYSTEMINFOR, so the log shows a member name when that enum has one with
            // this value and the number otherwise, then builds that table.
            System.Action<int> actiontask = delegate(int i)
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", (Mainboard.SYSTEMINFOR)i), false);
                buildTable(i);
            };
            // Parallel.For treats stop as exclusive, hence the + 1 above. It returns only after
            // every code has been built, so the steps below see complete tables and lists.
            System.Threading.Tasks.Parallel.For(start, stop, actiontask);

            // Looks among the voltage labels for codes 0x07–0x0C for one containing "VTT",
            // ignoring case, and remembers its current position for runGPMode; the last match
            // wins. None of the labels SystemInfor returns for these codes contains VTT, so vtt
            // and vttVol stay -1.
            Int32 j;
            for (j = 0x07; j <= 0x0C; j++)
            {
                if (SystemInfor(j).ToUpper().IndexOf("VTT") > -1)
                {
                    // The pos1 output of getVol is written into vtt, so vtt becomes a table
                    // position, not a voltage.
                    getVol(j, ref vtt, true);
                    vttVol = j;
                }
            }

            // The phase byte lists are filled after the parallel build and before any phase call
            // can use apsconfig.
            buildPhaseLimit();
            buildPhaseConfig();
            // Snapshot of the SuperIO defaults that getDefaultFanControl,
            // getDefaultFanTempControl2 and GetDefaultFanMode read later.
            Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref DefaultValue);
        }

        /// <summary>
        /// Builds the DRAM timing ranges on ddrtiming; the constructor does not do this work.
        /// </summary>
        public override void DelayLoading()
        {
            ddrtiming.BuildTimingRange();
        }

        /// <summary>
        /// Stores board id and version; mbver is 1 when the caller omits it.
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
        /// Appends five limits of 1000 rpm. A second call appends five more instead of resetting,
        /// and indices 0–4 keep their first values.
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
        /// No bounds check: a fanid outside the filled range throws ArgumentOutOfRangeException
        /// from the list indexer.
        /// </summary>
        public override Int32 getFanLimit(Int32 fanid)
        {
            return FanLimit[fanid];
        }

        public override void setFanLimit(Int32 fanid, Int32 fanrpm)
        {
            FanLimit[fanid] = fanrpm;
        }

        #region Get/Seet Timing Value Function
        public override void GetTimingRange(Int32 Timing, ref List<string> csItem, ref List<Byte> bDIMM)
        {
            // Timing codes 0x51 and 0x00 take their choices from ddrtiming; every other code takes
            // them from the DDR service.
            if (Timing == 0x51 || Timing == 0x00) { ddrtiming.GetRange(Timing, ref csItem, ref bDIMM); }
            else { Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM); }
        }

        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string rValue = "";

            // Reads the value for the given channel through ddrtiming and returns it as its
            // ToString() text.
            rValue = ddrtiming.getHaswellTimingValue(Timing, Channel).ToString();

            return rValue;
        }

        public override void SetChannel(Int32 iChannel)
        {
            ddrtiming.setchannel(iChannel);
        }

        public override void SetTimingValue(Int32 Timing, string value, Int32 Channel = 0)
        {
            ddrtiming.setHaswellTimingValue(Timing, value, Channel);
        }

        public override ExtensionMethods.MyExtensions.DDRData GetDDRData(Byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }
        #endregion

        /// <summary>
        /// Reads a 32-bit value from a fixed physical address. Bit 4 chooses between two frequency
        /// formulas, and bits 0–3 are the ratio, which is also returned through ratio.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            Int32 iValue = 0;

            iValue = Class_PELRAVELCommService.readMemory(0xFED15E00);
            Int32 higherMode = (iValue & 0x10) >> 4;

            iValue = iValue & (0x0F);
            ratio = iValue;

            // Example with ratio 12 and blck 100. With bit 4 clear, ((12 × 2 × 13333) + 5) × 100 /
            // 10000 = 3199.97, truncated to 3199. With bit 4 set, 12 × 2 × 10000 × 100 / 10000 =
            // 2400. The integer part is computed in Int32 before blck turns it into a double.
            if (higherMode == 0)
                iValue = (Int32)Convert.ToDouble((((iValue * 2) * 13333) + 5) * blck / 10000);
            else
                iValue = (Int32)Convert.ToDouble(((iValue) * 2 * 10000) * blck / 10000);

            return iValue;
        }

        /// <summary>
        /// Both factors are cast to Int32 before multiplying, so fractions are dropped: a clock of
        /// 99.8 and a multiplier of 40 give 99 × 40 = 3960.
        /// </summary>
        public override int getCPUCoreFreq()
        {
            Int32 CPUCoreFreq = (Int32)getCPUClock() * (Int32)getCPUMutilper();
            return CPUCoreFreq;
        }

        /// <summary>
        /// With bHWAction false this returns the last value read here or by getCPUsetMutilper, or 0
        /// if no value has been read yet.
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
        /// Shares m_RingMutilper with getRingMutilper; getVol's RingRatio case reads the hardware
        /// through this method.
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

        public override float getGTSetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                UInt32 edx = 0;
                // Writes a request word into MSR 0x150, then reads the same MSR; the write must
                // come before the read. Only the low 8 bits of the returned eax are kept as the
                // multiplier.
                Class_PELRAVELCommService.writeMSR(0x150, 0x00000000, 0x80000110);
                UInt32 eax = Class_PELRAVELCommService.readMSR(0x150, ref edx);
                m_GTMutilper = eax & 0xFF;
            }
            return m_GTMutilper;
        }
        public override float getDefaultCPUMutilper()
        {
            float fValue = 0.0f;
            // Defaults are fetched by name from the CPU service; fValue stays 0.0 unless the
            // service sets it.
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref fValue);
            return fValue;
        }

        public override float getDefaultRingMutilper()
        {
            float fValue = 0.0f;
            Class_MSICPUService.GetDefaultValue("GetRingsetMutilper", ref fValue);
            return fValue;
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
        /// Ratio default stored under the key "MailBoxData_CPURatio".
        /// </summary>
        public override float getDMailboxCPUMutilper()
        {
            float fValue = 0.0f;
            Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref fValue);
            return fValue;
        }

        /// <summary>
        /// Appends one limit per core to value without clearing it first. The core count comes from
        /// getCPUCoreAndThreadNumber, which also refreshes m_CoreNo. Keys are 1-based: core 0 reads
        /// "Core1Raiolimit".
        /// </summary>
        public override void getDCPUlimit(ref List<float> value)
        {
            float fValue = 0.0f;
            int CoreNo = 0;
            int ThreadNo = 0;
            getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, false);

            for (int i = 0; i < CoreNo; i++)
            {
                Class_MSICPUService.GetDefaultValue(string.Format("Core{0}Raiolimit", i + 1), ref fValue);
                value.Add(fValue);
            }
        }

        /// <summary>
        /// bHWAction is ignored, and the CPU service is always queried. The counts are also cached
        /// in m_CoreNo and m_ThreadNo, which getCoreTemperature, the turbo ratio methods,
        /// setCoreCPUMutilper and setCPUlimit read; until this method runs, they see 0 cores.
        /// </summary>
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {            
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }

        public override List<Int32> getCoreTemperature()
        {            
            // Uses the cached core count, so getCPUCoreAndThreadNumber must have run first.
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }

        public override UInt32 getCPUMaxTurboRatio_CoreRatioLimit(ref List<Int32> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            int MaxTurboRatio = 0;
            // Passes the cached core count and bHWAction to the service, which fills
            // TurboRatioLimit; the maximum is returned as unsigned.
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref MaxTurboRatio, ref TurboRatioLimit, bHWAction);           
            return (UInt32)MaxTurboRatio;
        }

        public override void getDefaultCPUTurboRatio(ref List<Int32> TurboRatioLimit)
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
        /// Prefers per-core ratios from the clock service. When that list is empty or its first
        /// entry is negative, the method falls back to the CPU's turbo ratio limits read from
        /// hardware.
        /// </summary>
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> CurrentCoreRatio = new List<double>();

            // Start Hardware Monitor 2
            CurrentCoreRatio = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);

            // Get thie value from CPU Service 
            if ((CurrentCoreRatio.Count == 0) || (CurrentCoreRatio[0] < 0))
            {
                // Both lists are cleared so that no stale clock-service or earlier turbo values
                // survive the fallback.
                CurrentCoreRatio.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                // Entries 0–4, 6 and 7 are appended while iCoreNo exceeds their index, so iCoreNo
                // 4 gives the first four turbo limits. TurboRatio must hold at least as many
                // entries as are taken.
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
        /// Same fallback as GetCurrentCoreRatio, except that each turbo ratio is multiplied by
        /// getCPUClock: a ratio of 40 at a clock of 100.0 gives 4000.
        /// </summary>
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> CurrentCoreFrequency = new List<double>();

            // Start Hardware Monitor 2
            CurrentCoreFrequency = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);
    
            // Get thie value from CPU Service 
            if ((CurrentCoreFrequency.Count == 0) || (CurrentCoreFrequency[0] < 0))
            {
                CurrentCoreFrequency.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                // getCPUClock ignores its flag, so every entry queries the clock service again.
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

        public override long checkOVSwitch()
        {
            return 0;
        }

        /// <summary>
        /// Reports 0. getVol's Vol2 case adds this value to getVCoreOffset, so the core voltage
        /// shown is the mailbox value alone.
        /// </summary>
        public override long getVCoreVID()
        {
            return 0;
        }
        /// <summary>
        /// Reads the core voltage from the CPU mailbox (command 0x10, domain 0) and converts it to
        /// VOLT_UNIT units. A raw 0 returns -1, which getVol's nearest-entry search sends to the
        /// Vol2 Auto entry. Any other raw value is clamped to 819–1843, which gives 80000–180000.
        /// </summary>
        public override long getVCoreOffset()
        {
            Int64 wVolDaData = 0;
            Int32 MailBoxData = 0;
            Class_MSICPUService.getMailBoxData(0x10, 0, ref MailBoxData);
            wVolDaData = MailBoxData == 0 ? -1 : MailBoxData < 819 ? 819 : MailBoxData > 1843 ? 1843 : MailBoxData;
            if (wVolDaData >= 0)
            {
                Double dVol = Convert.ToDouble(wVolDaData) / 1024.0;
                // raw / 1024 gives volts, × 10000 gives tenths of a millivolt, and (+5)/10 rounds
                // to whole millivolts. Example: 1229 / 1024 = 1.20020 V; 12001.95 + 5 = 12006.95;
                // / 10 gives 1200 mV, returned × 100 as 120000.
                wVolDaData = (Int32)((dVol * 10000 + 5) / 10);
            }
            // The × 100 turns millivolts into VOLT_UNIT units; the -1 sentinel is passed through
            // unscaled.
            return wVolDaData >= 0 ? wVolDaData * 100 : wVolDaData;
        }

        public override long getSVIDMaxVol()
        {
            // Returns the same value as getSVIDOffset.
            return getSVIDOffset();
        }

        /// <summary>
        /// Reads mailbox command 0x12. Raw values below 1229, including 0, are replaced by 1843,
        /// and values above 3112 are capped. The result therefore lies between 120000 and 303900,
        /// and any raw value under 1229 reads as 180000.
        /// </summary>
        public override long getSVIDOffset()
        {
            Int64 wVolDaData = 0;
            Int32 MailBoxData = 0;
            Class_MSICPUService.getMailBoxData(0x12, 0, ref MailBoxData);
            wVolDaData = MailBoxData < 1229 ? 1843 : MailBoxData > 3112 ? 3112 : MailBoxData;
            Double dVol = Convert.ToDouble(wVolDaData) / 1024.0;
            wVolDaData = (Int32)((dVol * 10000 + 5) / 10);
            return wVolDaData * 100;
        }

        /// <summary>
        /// Same conversion as getVCoreOffset, for mailbox domain 0x2; getVol's Vol3 case uses it.
        /// </summary>
        public override long getRingOffset()
        {
            Int64 wVolDaData = 0;
            Int32 MailBoxData = 0;
            Class_MSICPUService.getMailBoxData(0x10, 0x2, ref MailBoxData);
            wVolDaData = MailBoxData == 0 ? -1 : MailBoxData < 819 ? 819 : MailBoxData > 1843 ? 1843 : MailBoxData;
            if (wVolDaData >= 0)
            {
                Double dVol = Convert.ToDouble(wVolDaData) / 1024.0;
                wVolDaData = (Int32)((dVol * 10000 + 5) / 10);
            }
            return wVolDaData >= 0 ? wVolDaData * 100 : wVolDaData;
        }

        /// <summary>
        /// Same conversion for mailbox domain 0x1; getVol's RefVol5 case uses it.
        /// </summary>
        public override long getGTOffset()
        {
            Int64 wVolDaData = 0;
            Int32 MailBoxData = 0;
            Class_MSICPUService.getMailBoxData(0x10, 0x1, ref MailBoxData);
            wVolDaData = MailBoxData == 0 ? -1 : MailBoxData < 819 ? 819 : MailBoxData > 1843 ? 1843 : MailBoxData;
            if (wVolDaData >= 0)
            {
                Double dVol = Convert.ToDouble(wVolDaData) / 1024.0;
                wVolDaData = (Int32)((dVol * 10000 + 5) / 10);
            }
            return wVolDaData >= 0 ? wVolDaData * 100 : wVolDaData;
        }

        /// <summary>
        /// Reads one offset domain through getMailBoxOffsetData, with no clamping. A non-negative
        /// raw value is converted to millivolts and × 100: raw 20 gives 195.3 + 5 = 200.3, / 10
        /// gives 20 mV, returned as 2000, which is VolOffset position 20. A negative raw value
        /// skips the conversion and is only multiplied by 100.
        /// </summary>
        public override long getVolOffset(Int32 Vol)
        {
            Int64 wVolDaData = 0;
            Int32 MailBoxData = 0;
            Class_MSICPUService.getMailBoxOffsetData(Vol, ref MailBoxData);
            wVolDaData = MailBoxData;
            if (wVolDaData >= 0)
            {

                Double dVol = Convert.ToDouble(wVolDaData) / 1024.0;
                wVolDaData = (Int32)((dVol * 10000 + 5) / 10);
            }
            return wVolDaData * 100;
        }

        public override long checkCPUOVSwitch()
        {
            return 0;
        }

        /// <summary>
        /// Temperature codes are SYSTEMINFOR values plus raw codes 0x5B–0x64; any other code
        /// returns 0.
        /// </summary>
        public override int getTemp(Int32 Temp, bool bHWAction = false)
        {
            Int32 rValue = 0;
            switch ((SYSTEMINFOR)Temp)
            {
                case SYSTEMINFOR.CPUTemp:
                    // Reads hardware only when the CPU temperature label (0x79) is non-empty. A
                    // SuperIO reading of 0 or 255 is treated as invalid and replaced by the CPU
                    // service's Tjmax value minus its core value.
                    if ((bHWAction) && (SystemInfor(0x79) != ""))
                    {
                        m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(0xF0);
                        if (m_CPUTemp == 0 || m_CPUTemp == 255)
                            m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();

                    }
                    rValue = m_CPUTemp;
                    break;
                case SYSTEMINFOR.SYSTemp:
                    if ((bHWAction) && (SystemInfor(0x7A) != ""))
                    {
                        Int32 iTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(0x90);
                        // Readings of 0xFF or more keep the previous system temperature.
                        m_SYSTemp = iTemp < 0xFF ? iTemp : m_SYSTemp;
                    }
                    rValue = m_SYSTemp;
                    break;
                case SYSTEMINFOR.NBTemp:
                    rValue = 0;
                    break;
                case SYSTEMINFOR.CPUCoreTemperature:
                    rValue = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case SYSTEMINFOR.CPUCoreMaxTemperature:
                    rValue = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                case (SYSTEMINFOR)0x5B:
                    if ((bHWAction) && (SystemInfor(0x5B) != "")) m_MOSTemp1 = 20;
                    rValue = m_MOSTemp1;
                    break;
                case (SYSTEMINFOR)0x5C:
                    if ((bHWAction) && (SystemInfor(0x5C) != "")) m_MOSTemp2 = 25;
                    rValue = m_MOSTemp2;
                    break;
                case (SYSTEMINFOR)0x5D:
                    if ((bHWAction) && (SystemInfor(0x5D) != "")) m_MOSTemp3 = 30;
                    rValue = m_MOSTemp3;
                    break;
                case (SYSTEMINFOR)0x5E:
                    if ((bHWAction) && (SystemInfor(0x5E) != "")) m_MOSTemp4 = 35;
                    rValue = m_MOSTemp4;
                    break;
                case (SYSTEMINFOR)0x5F:
                    if ((bHWAction) && (SystemInfor(0x5F) != "")) m_MOSTemp5 = 40;
                    rValue = m_MOSTemp5;
                    break;
                case (SYSTEMINFOR)0x60:
                    if ((bHWAction) && (SystemInfor(0x60) != "")) m_MOSTemp6 = 45;
                    rValue = m_MOSTemp6;
                    break;
                case (SYSTEMINFOR)0x61:
                    if ((bHWAction) && (SystemInfor(0x61) != "")) m_MOSTemp7 = 50;
                    rValue = m_MOSTemp7;
                    break;
                case (SYSTEMINFOR)0x62:
                    if ((bHWAction) && (SystemInfor(0x62) != "")) m_MOSTemp8 = 55;
                    rValue = m_MOSTemp8;
                    break;
                case (SYSTEMINFOR)0x63:
                    if ((bHWAction) && (SystemInfor(0x63) != "")) m_MOSTemp9 = 60;
                    rValue = m_MOSTemp9;
                    break;
                case (SYSTEMINFOR)0x64:
                    if ((bHWAction) && (SystemInfor(0x64) != "")) m_MOSTemp10 = 65;
                    rValue = m_MOSTemp10;
                    break;
            }

            return rValue;
        }

        /// <summary>
        /// Fills csItem with the display text of one table and returns its entry count. Numeric
        /// tables are shown in volts with four decimals (120000 becomes "1.2000") or as ratios with
        /// one decimal, and -1 entries as "Auto". For the text-only lists (PLL override, fan
        /// threshold, phases, fan control), rValue stays 0, so callers must use csItem.Count.
        /// </summary>
        public override int getVolCount(Int32 Vol, ref List<string> csItem)
        {
            // The caller's list is cleared first; each entry is then inserted at its own index i,
            // so the list ends up in table order.
            csItem.Clear();

            Int32 rValue = 0;
            Int32 i = 0;
            switch ((VOLTABLE)Vol)
            {
                case VOLTABLE.PEG:
                    rValue = vt.GPURatio.Count();
                    for (i = 0; i < rValue; i++)
                    {
                        string disp = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, disp);
                    }
                    break;
                case VOLTABLE.PLLOverride:
                    for (i = 0; i < vt.PLLOverride.Count(); i++)
                    {
                        csItem.Insert(i, vt.PLLOverride[i]);
                    }
                    break;
                case VOLTABLE.RingRatio:
                    rValue = vt.RingRatio.Count;
                    for (i = 0; i < rValue; i++)
                    {
                        string disp = "";
                        // -1f marks the Auto ring ratio. getVol maps a hardware ratio of 0 or 80
                        // to -1 so that it lands on this entry.
                        if (vt.RingRatio[i] == -1f) disp = "Auto"; else disp = string.Format("{0:0.0}", vt.RingRatio[i]);
                        csItem.Insert(i, disp);
                    }
                    break;
                case VOLTABLE.Multiplier:
                    rValue = vt.Multiplier.Count;
                    for (i = 0; i < rValue; i++)
                    {
                        string disp = string.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, disp);
                    }
                    break;
                case VOLTABLE.FSB:
                    rValue = vt.FSB.Count;

                    for (i = 0; i < rValue; i++)
                    {
                        string disp = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, disp);
                    }

                    break;
                case VOLTABLE.Vol1:

                    rValue = vt.Vol1.Count;

                    for (i = 0; i < rValue; i++)
                    {
                        string disp = "";
                        // -1 is shown as "Auto". The extra format argument is ignored because
                        // "Auto" has no placeholder.
                        if (vt.Vol1[i] == -1) disp = string.Format("Auto", vt.Vol1[i] / (double)(VOLT_UNIT));
                        else disp = string.Format("{0:0.0000}", vt.Vol1[i] / (double)(VOLT_UNIT));

                        csItem.Insert(i, disp);
                    }

                    break;
                case VOLTABLE.Vol2:

                    rValue = vt.Vol2.Count;

                    for (i = 0; i < rValue; i++)
                    {
                        string disp = "";
                        if (vt.Vol2[i] == -1) disp = string.Format("Auto", vt.Vol2[i] / (double)(VOLT_UNIT));
                        else disp = string.Format("{0:0.0000}", vt.Vol2[i] / (double)(VOLT_UNIT));

                        csItem.Insert(i, disp);
                    }

                    break;
                case VOLTABLE.Vol3:

                    rValue = vt.Vol3.Count;

                    for (i = 0; i < rValue; i++)
                    {
                        string disp = "";
                        if (vt.Vol3[i] == -1) disp = string.Format("Auto", vt.Vol3[i] / (double)(VOLT_UNIT));
                        else disp = string.Format("{0:0.0000}", vt.Vol3[i] / (double)(VOLT_UNIT));

                        csItem.Insert(i, disp);
                    }

                    break;
                case VOLTABLE.Vol4:

                    rValue = vt.Vol4.Count;

                    for (i = 0; i < rValue; i++)
                    {
                        // No Auto entry here: the Vol4–Vol6 tables hold only voltages, in the
                        // order of their SMBus bytes.
                        string disp = string.Format("{0:0.0000}", vt.Vol4[i] / (double)(VOLT_UNIT));

                        csItem.Insert(i, disp);
                    }

                    break;
                case VOLTABLE.Vol5:

                    rValue = vt.Vol5.Count;

                    for (i = 0; i < rValue; i++)
                    {
                        string disp = string.Format("{0:0.0000}", vt.Vol5[i] / (double)(VOLT_UNIT));

                        csItem.Insert(i, disp);
                    }

                    break;
                case VOLTABLE.Vol6:

                    rValue = vt.Vol6.Count;

                    for (i = 0; i < rValue; i++)
                    {
                        string disp = string.Format("{0:0.0000}", vt.Vol6[i] / (double)(VOLT_UNIT));

                        csItem.Insert(i, disp);
                    }

                    break;
                // The four DDR reference codes share the single DDRRef table. buildTable fills it
                // only for VOLTABLE.RefVol, and only when SystemInfor(0x0E) is non-empty.
                case VOLTABLE.RefVol:
                case VOLTABLE.RefVol2:
                case VOLTABLE.RefVol3:
                case VOLTABLE.RefVol4:

                    rValue = vt.DDRRef.Count;

                    for (i = 0; i < rValue; i++)
                    {
                        string disp = string.Format("{0:0.0000}", vt.DDRRef[i] / (double)(VOLT_UNIT));

                        csItem.Insert(i, disp);
                    }

                    break;
                case VOLTABLE.RefVol5:

                    rValue = vt.DDRRef5.Count;

                    for (i = 0; i < rValue; i++)
                    {
                        string disp = "";
                        if (vt.DDRRef5[i] == -1) disp = string.Format("Auto", vt.DDRRef5[i] / (double)(VOLT_UNIT));
                        else disp = string.Format("{0:0.0000}", vt.DDRRef5[i] / (double)(VOLT_UNIT));

                        csItem.Insert(i, disp);
                    }

                    break;
                case VOLTABLE.RefVol6:

                    rValue = vt.DDRRef6.Count;

                    for (i = 0; i < rValue; i++)
                    {
                        string disp = string.Format("{0:0.0000}", vt.DDRRef6[i] / (double)(VOLT_UNIT));

                        csItem.Insert(i, disp);
                    }

                    break;

                case VOLTABLE.RefVol7:

                    rValue = vt.DDRRef7.Count;

                    for (i = 0; i < rValue; i++)
                    {
                        string disp = string.Format("{0:0.0000}", vt.DDRRef7[i] / (double)(VOLT_UNIT));

                        csItem.Insert(i, disp);
                    }

                    break;

                // All six offset codes are listed from VolOffset1. The six offset tables are built
                // identically (0 to 99000 in steps of 100), so the text is the same for each.
                case VOLTABLE.VolOffset1:
                case VOLTABLE.VolOffset2:
                case VOLTABLE.VolOffset3:
                case VOLTABLE.VolOffset4:
                case VOLTABLE.VolOffset5:
                case VOLTABLE.VolOffset6:

                    rValue = vt.VolOffset1.Count;

                    for (i = 0; i < rValue; i++)
                    {
                        string disp = string.Format("{0:0.0000}", vt.VolOffset1[i] / (double)(VOLT_UNIT));

                        csItem.Insert(i, disp);
                    }

                    break;
                case VOLTABLE.FanThreshold:
                    // Text-only lists: their contents are copied, but rValue is left at 0.
                    for (i = 0; i < csFanThreshold.Count(); i++) csItem.Insert(i, csFanThreshold[i]);

                    break;
                case VOLTABLE.CPUPhase:
                    for (i = 0; i < csPhase1.Count(); i++) csItem.Insert(i, csPhase1[i]);

                    break;
                case VOLTABLE.CPUPhase2:
                case VOLTABLE.CPUPhase3:
                case VOLTABLE.CPUPhase4:
                case VOLTABLE.CPUPhase5:
                case VOLTABLE.CPUPhase6:
                    for (i = 0; i < csPhase2To6.Count(); i++) csItem.Insert(i, csPhase2To6[i]);
                    break;

                case VOLTABLE.FanCtl_CPU1:
                case VOLTABLE.FanCtl_CPU2:
                case VOLTABLE.FanCtl_Sys1:
                case VOLTABLE.FanCtl_Sys2:
                case VOLTABLE.FanCtl_Sys3:
                case VOLTABLE.FanCtl_Sys4:
                    for (i = 0; i < csFanCtl.Count(); i++) csItem.Insert(i, csFanCtl[i]);

                    break;
            }

            return rValue;
        }

        /// <summary>
        /// bHWAction is ignored; every call asks the clock service.
        /// </summary>
        public override double getCPUClock(bool bHWAction = false)
        {
            double dCPUClock = 0.0;
            dCPUClock = Class_PELRAVELClockService.GetClockValue();
            return dCPUClock;
        }

        public override bool setCPUClock(double fsb, string blck = "")
        {

            // Forwards fsb with an empty string in place of blck, and returns false whatever the
            // service does.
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
        /// Read-modify-write through MSR 0x150. A read request is written, the reply is read back,
        /// its low byte is cleared, and the result is written with a second command word, so the
        /// upper 24 bits are kept.
        /// </summary>
        public override void setCPUMutilperMailbox(float value)
        {
            UInt32 edx = 0;
            UInt32 eax = 0;
            Class_PELRAVELCommService.writeMSR(0x150, 0x00000000, 0x80000010);
            eax = Class_PELRAVELCommService.readMSR(0x150, ref edx);
            eax &= Convert.ToUInt32(0xFFFFFF00);
            Class_PELRAVELCommService.writeMSR(0x150, eax, 0x80000011);
        }

        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            // Uses the cached core count, so getCPUCoreAndThreadNumber must run first.
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }

        /// <summary>
        /// While a fan setter runs (bsetFanControl), no SuperIO read is made and the cached speed
        /// is returned, so reads do not interleave with the setter's register writes. Hardware is
        /// read only when bHWAction is set and the fan's label (0x35) is non-empty.
        /// </summary>
        public override int getCPUFan(bool bHWAction = false)
        {
            Int32 rValue = 0;
            if (bsetFanControl == false)
            {
                if (bHWAction)
                {
                    if (SystemInfor(0x35) != "")
                    {
                        Int32 iFanValue = 0;
                        iFanValue = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC2);
                        // Readings of 17476 or more are discarded, and the last good speed is
                        // kept.
                        if (iFanValue < 17476)
                            m_CPUFan = iFanValue;
                    }
                }
            }
            rValue = m_CPUFan;
            return rValue;
        }

        /// <summary>
        /// Same pattern for label 0x36 and SuperIO input 0xC0.
        /// </summary>
        public override int getCPUFan2(bool bHWAction = false)
        {
            Int32 rValue = 0;
            if (bsetFanControl == false)
            {
                if (bHWAction)
                {
                    if (SystemInfor(0x36) != "")
                    {
                        Int32 iFanValue = 0;
                        iFanValue = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
                        if (iFanValue < 17476)
                            m_CPUFan2 = iFanValue;
                    }
                }
            }
            rValue = m_CPUFan2;
            return rValue;
        }

        /// <summary>
        /// Same pattern for label 0x37 and input 0xC4.
        /// </summary>
        public override int getSYSFan1(bool bHWAction = false)
        {
            Int32 rValue = 0;
            if (bsetFanControl == false)
            {
                if (bHWAction)
                {
                    if (SystemInfor(0x37) != "")
                    {
                        Int32 iFanValue = 0;
                        iFanValue = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC4);
                        if (iFanValue < 17476)
                            m_SYSFan1 = iFanValue;
                    }
                }
            }
            rValue = m_SYSFan1;
            return rValue;
        }

        /// <summary>
        /// Same pattern for label 0x38 and input 0xC6.
        /// </summary>
        public override int getSYSFan2(bool bHWAction = false)
        {
            Int32 rValue = 0;
            if (bsetFanControl == false)
            {
                if (bHWAction)
                {
                    if (SystemInfor(0x38) != "")
                    {
                        Int32 iFanValue = 0;
                        iFanValue = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC6);
                        if (iFanValue < 17476)
                            m_SYSFan2 = iFanValue;
                    }
                }
            }
            rValue = m_SYSFan2;
            return rValue;
        }

        /// <summary>
        /// Same pattern for label 0x39 and input 0xC8.
        /// </summary>
        public override int getSYSFan3(bool bHWAction = false)
        {
            Int32 rValue = 0;
            if (bsetFanControl == false)
            {
                if (bHWAction)
                {
                    if (SystemInfor(0x39) != "")
                    {
                        Int32 iFanValue = 0;
                        iFanValue = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC8);
                        if (iFanValue < 17476)
                            m_SYSFan3 = iFanValue;
                    }
                }
            }

            rValue = m_SYSFan3;
            return rValue;
        }

        /// <summary>
        /// Unlike the getters above, this one neither checks bsetFanControl nor rejects a reading
        /// before caching it; instead, values above 17476 are returned as 0. Its label 0x3A is
        /// empty, so the hardware branch is skipped.
        /// </summary>
        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction)
            {
                if (SystemInfor(0x3A) != "")
                    m_SYSFan4 = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
            }
            return m_SYSFan4 > 17476 ? 0 : m_SYSFan4;
        }

        public override int getSYSFan5(bool bHWAction = false)
        {
            // Always 0; the assignment also resets the cache.
            return m_SYSFan5 = 0;
        }

        /// <summary>
        /// Returns the current value of one voltage or ratio and, through pos1, its position in the
        /// matching vt table. pos1 is reset to 0 first, so callers get a real position only when
        /// bHWAction is true and the item's label is non-empty; otherwise they get 0 along with the
        /// cached value. Every result is divided by VOLT_UNIT at the end.
        /// </summary>
        public override float getVol(Int32 Vol, ref Int32 pos1, bool bHWAction = false)
        {
            float Value = 0;
            pos1 = 0;

            Byte EC_8 = 0;
            Byte EC_9 = 0;

            switch ((VOLTABLE)Vol)
            {
                case VOLTABLE.FSB1:
                    if (bHWAction)
                    {
                        if (SystemInfor(0x01) != "")
                        {
                            Int32 iReg = 0;

                            iReg = Class_PELRAVELCommService.readMemory(0xFED15949);
                            // A clock of 0 is replaced by 100; otherwise the clock service is
                            // queried a second time.
                            double mf = getCPUClock(true) == 0 ? 100 : getCPUClock();
                            // Register value × half the clock, multiplied by 100000 so that the
                            // final division undoes it: register 24 at clock 100 gives 24 × 50 =
                            // 1200.
                            m_GPUFrequency = iReg * ((float)(mf / 2.0)) * 100000;
                        }
                    }
                    Value = m_GPUFrequency;

                    break;
                case VOLTABLE.PEG:
                    if (bHWAction)
                    {
                        if (SystemInfor(0x01) != "")
                        {
                            Int32 iReg = 0;

                            iReg = Class_PELRAVELCommService.readMemory(0xFED15949);
                            // Only pos1 matters here; Value becomes the position divided by
                            // VOLT_UNIT. A register value missing from GPURatio gives -1.
                            pos1 = vt.GPURatio.IndexOf(iReg);
                        }
                    }

                    Value = pos1;

                    break;
                case VOLTABLE.RingRatio:
                    if (bHWAction)
                    {
                        if (SystemInfor(0x04) != "")
                        {
                            float fValue = getRingsetMutilper(true);
                            // Hardware ratios 0 and 80 both mean Auto and are mapped to -1 before
                            // the lookup.
                            fValue = ((fValue == 0) || (fValue == 80)) ? -1 : fValue;
                            pos1 = vt.RingRatio.IndexOf(fValue);
                        }
                    }
                    Value = pos1;
                    break;
                case VOLTABLE.Vol1:
                    if (bHWAction)
                    {
                        if (SystemInfor(0x07) != "")
                        {
                            m_Vol1 = getSVIDOffset();
                            // Replaces the mailbox value with the nearest Vol1 entry. Ordering by
                            // absolute difference and taking First picks the closest entry, and
                            // the earlier one on a tie, because OrderBy is stable. Example: 120050
                            // lies 50 from 120000 and 50 from 120100, so position 0 is chosen.
                            pos1 = vt.Vol1.IndexOf((Int32)(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First()));
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                m_Vol1 = vt.Vol1[pos1];
                        }
                    }
                    Value = m_Vol1;
                    break;
                case VOLTABLE.Vol2:
                    if (bHWAction)
                    {
                        if (SystemInfor(0x08) != "")
                        {
                            // Core voltage from getVCoreOffset alone, since getVCoreVID is 0. The
                            // -1 sentinel is nearest to Vol2's Auto entry at position 0.
                            m_Vol2 = getVCoreVID() + getVCoreOffset();
                            pos1 = vt.Vol2.IndexOf((Int32)(vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First()));
                            if (pos1 >= 0 && pos1 < vt.Vol2.Count)
                                m_Vol2 = vt.Vol2[pos1];
                        }
                    }
                    Value = m_Vol2;
                    break;
                case VOLTABLE.Vol3:
                    if (bHWAction)
                    {
                        if (SystemInfor(0x09) != "")
                        {
                            m_Vol3 = getRingOffset();
                            pos1 = vt.Vol3.IndexOf((Int32)(vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, p)).First()));
                            if (pos1 >= 0 && pos1 < vt.Vol3.Count)
                                m_Vol3 = vt.Vol3[pos1];
                        }
                    }
                    Value = m_Vol3;
                    break;
                case VOLTABLE.Vol4:
                    if (bHWAction)
                    {
                        if (SystemInfor(0x0A) != "")
                        {
                            // The SMBus byte itself is the key: Vol4ToSMBVal lists the bytes in
                            // the order of the voltage entries, and IndexOf finds the position.
                            // Byte 0x02 is at position 35 + 2 = 37, which holds 107000 (1.07 V).
                            EC_8 = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x02));

                            // 0x40 is treated as 0x00 before the lookup, so both give the byte-0
                            // voltage.
                            if (EC_8 == 0x40) EC_8 = 0x00;
                            // A byte missing from the table gives -1, and the cached voltage stays
                            // unchanged.
                            pos1 = vt.Vol4ToSMBVal.IndexOf(EC_8);

                            if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                                m_Vol4 = vt.Vol4[pos1];
                        }
                    }
                    Value = m_Vol4;
                    break;
                case VOLTABLE.Vol5:
                    if (bHWAction)
                    {
                        if (SystemInfor(0x0B) != "")
                        {
                            EC_9 = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x03));

                            if (EC_9 == 0x40) EC_9 = 0x00;
                            pos1 = vt.Vol5ToSMBVal.IndexOf(EC_9);
                            if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                                m_Vol5 = vt.Vol5[pos1];
                        }
                    }
                    Value = m_Vol5;
                    break;
                case VOLTABLE.Vol6:
                    if (bHWAction)
                    {
                        if (SystemInfor(0x0C) != "")
                        {
                            EC_8 = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x01));

                            if (EC_8 == 0x40) EC_8 = 0x00;
                            pos1 = vt.Vol6ToSMBVal.IndexOf(EC_8);
                            if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                                m_Vol6 = vt.Vol6[pos1];
                        }
                    }
                    Value = m_Vol6;
                    break;
                case VOLTABLE.RefVol:
                    if (bHWAction)
                    {
                        if (SystemInfor(0x0E) != "")
                        {
                            // DDR reference at device 0x28, register 0x03. Bytes 127 and 128 are
                            // not in DDRRefToSMBVal, so they keep the previous value.
                            EC_9 = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x03));

                            if (EC_9 == 0x40) EC_9 = 0x00;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(EC_9);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol1 = vt.DDRRef[pos1];
                        }
                    }
                    Value = m_RefVol1;
                    break;
                case VOLTABLE.RefVol2:
                    if (bHWAction)
                    {
                        if (SystemInfor(0x0F) != "")
                        {
                            // Device and register 0xFF; this read runs only if SystemInfor(0x0F)
                            // returns text.
                            EC_9 = Convert.ToByte(Class_MSISMBService.ByteRead(0xFF, 0xFF));

                            if (EC_9 == 0x40) EC_9 = 0x00;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(EC_9);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol2 = vt.DDRRef[pos1];
                        }
                    }
                    Value = m_RefVol2;
                    break;
                case VOLTABLE.RefVol3:
                    if (bHWAction)
                    {
                        if (SystemInfor(0x10) != "")
                        {
                            EC_8 = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x01));

                            if (EC_8 == 0x40) EC_8 = 0x00;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(EC_8);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol3 = vt.DDRRef[pos1];
                        }
                    }
                    Value = m_RefVol3;
                    break;
                case VOLTABLE.RefVol4:
                    if (bHWAction)
                    {
                        if (SystemInfor(0x11) != "")
                        {
                            EC_8 = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x02));

                            if (EC_8 == 0x40) EC_8 = 0x00;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(EC_8);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol4 = vt.DDRRef[pos1];
                        }
                    }
                    Value = m_RefVol4;
                    break;
                case VOLTABLE.RefVol5:
                    if (bHWAction)
                    {
                        if (SystemInfor(0x12) != "")
                        {
                            // GT voltage from getGTOffset, replaced with the nearest DDRRef5
                            // entry; a -1 sentinel is nearest to the Auto entry at position 0.
                            m_RefVol5 = getGTOffset();
                            pos1 = vt.DDRRef5.IndexOf((Int32)(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First()));
                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                                m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    }
                    Value = m_RefVol5;
                    break;
                case VOLTABLE.RefVol6:
                    if (bHWAction)
                    {
                        if (SystemInfor(0x13) != "")
                        {
                            // No 0x40 remapping for these two devices; the byte must match an
                            // entry of the ToSMBVal table directly.
                            EC_9 = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x01));
                            pos1 = vt.DDRRef6ToSMBVal.IndexOf(EC_9);
                            if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                                m_RefVol6 = vt.DDRRef6[pos1];
                        }
                    }
                    Value = m_RefVol6;
                    break;
                case VOLTABLE.RefVol7:
                    if (bHWAction)
                    {
                        if (SystemInfor(0x14) != "")
                        {
                            EC_9 = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x02));
                            pos1 = vt.DDRRef7ToSMBVal.IndexOf(EC_9);
                            if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                                m_RefVol7 = vt.DDRRef7[pos1];
                        }
                    }
                    Value = m_RefVol7;
                    break;
                case VOLTABLE.VolOffset1:
                    if (bHWAction)
                    {
                        if (SystemInfor(0x18) != "")
                        {
                            // Offset domains are paired as VolOffset1→0, VolOffset2→2,
                            // VolOffset3→1, VolOffset4→3, VolOffset5→4 and VolOffset6→5. setVol
                            // uses the same pairing, so reads and writes address the same domain.
                            m_VolOffset1 = getVolOffset(0);
                            // Exact match, with no nearest-entry search. getVolOffset returns
                            // whole millivolts × 100, which falls on a table entry for any value
                            // from 0 to 99000; anything outside that range gives -1.
                            pos1 = vt.VolOffset1.IndexOf((Int32)m_VolOffset1);
                        }
                    }
                    Value = m_VolOffset1;
                    break;
                case VOLTABLE.VolOffset2:
                    if (bHWAction)
                    {
                        if (SystemInfor(0x19) != "")
                        {
                            m_VolOffset2 = getVolOffset(2);
                            pos1 = vt.VolOffset2.IndexOf((Int32)m_VolOffset2);
                        }
                    }
                    Value = m_VolOffset2;
                    break;
                case VOLTABLE.VolOffset3:
                    if (bHWAction)
                    {
                        if (SystemInfor(0x1A) != "")
                        {
                            m_VolOffset3 = getVolOffset(1);
                            pos1 = vt.VolOffset3.IndexOf((Int32)m_VolOffset3);
                        }
                    }
                    Value = m_VolOffset3;
                    break;
                case VOLTABLE.VolOffset4:
                    if (bHWAction)
                    {
                        if (SystemInfor(0x1B) != "")
                        {
                            m_VolOffset4 = getVolOffset(3);
                            pos1 = vt.VolOffset4.IndexOf((Int32)m_VolOffset4);
                        }
                    }
                    Value = m_VolOffset4;
                    break;
                case VOLTABLE.VolOffset5:
                    if (bHWAction)
                    {
                        if (SystemInfor(0x1C) != "")
                        {
                            m_VolOffset5 = getVolOffset(4);
                            pos1 = vt.VolOffset5.IndexOf((Int32)m_VolOffset5);
                        }
                    }
                    Value = m_VolOffset5;
                    break;
                case VOLTABLE.VolOffset6:
                    if (bHWAction)
                    {
                        if (SystemInfor(0x1D) != "")
                        {
                            m_VolOffset6 = getVolOffset(5);
                            pos1 = vt.VolOffset6.IndexOf((Int32)m_VolOffset6);
                        }
                    }
                    Value = m_VolOffset6;
                    break;

                // Raw codes 0x27–0x2D are matched by casting to VOLTABLE, and they cannot collide
                // with the named members, which start at 28700000. Value = reading × 100 /
                // VOLT_UNIT, so a reading of 1200 becomes 1.2.
                case (VOLTABLE)0x27:

                    if (bHWAction)
                    {
                        if (SystemInfor(0x27) != "")
                        {
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                        }
                    }

                    Value = (float)m_HWVol1 * 100;
                    break;
                case (VOLTABLE)0x28:

                    if (bHWAction)
                    {
                        if (SystemInfor(0x28) != "")
                        {
                            Int32 iCheckValue2 = 0;
                            // Reads again while the result is 0 or negative, up to seven reads in
                            // all. The counter check runs after each read and breaks once the
                            // counter has passed 5; the last reading is kept even if it is still
                            // non-positive.
                            do
                            {
                                // The inputs for codes 0x28 and 0x2B are doubled after reading.
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2.0f;
                                if (iCheckValue2++ > 5)
                                    break;
                            }
                            while (m_HWVol2 <= 0);

                        }
                    }

                    Value = m_HWVol2 * 100;
                    break;
                case (VOLTABLE)0x29:

                    if (bHWAction)
                    {
                        if (SystemInfor(0x29) != "")
                        {
                            Int32 iCheckValue3 = 0;
                            do
                            {
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                                if (iCheckValue3++ > 5)
                                    break;
                            }
                            while (m_HWVol3 <= 0);
                        }
                    }

                    Value = m_HWVol3 * 100;
                    break;
                case (VOLTABLE)0x2A:

                    if (bHWAction)
                    {
                        if (SystemInfor(0x2A) != "")
                        {
                            Int32 iHWCount = 0;
                            do
                            {
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x85);
                                if (iHWCount++ > 5)
                                    break;
                            }
                            while (m_HWVol4 <= 0);
                        }
                    }

                    Value = m_HWVol4 * 100;
                    break;
                case (VOLTABLE)0x2B:

                    if (bHWAction)
                    {
                        if (SystemInfor(0x2B) != "")
                        {
                            Int32 iHWCount = 0;
                            do
                            {
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                                if (iHWCount++ > 5)
                                    break;
                            }
                            while (m_HWVol5 <= 0);
                        }
                    }

                    Value = m_HWVol5 * 100;
                    break;
                case (VOLTABLE)0x2C:

                    if (bHWAction)
                    {
                        if (SystemInfor(0x2C) != "")
                        {
                            Int32 iHWCount = 0;
                            do
                            {
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (iHWCount++ > 5)
                                    break;
                            }
                            while (m_HWVol6 <= 0);
                        }
                    }

                    Value = m_HWVol6 * 100;
                    break;
                case (VOLTABLE)0x2D:
                    if (bHWAction)
                    {
                        if (SystemInfor(0x2D) != "")
                        {
                            Int32 iHWCount = 0;
                            do
                            {
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (iHWCount++ > 5)
                                    break;
                            }
                            while (m_HWVol7 <= 0);
                        }
                    }
                    Value = m_HWVol7 * 100;
                    break;
            }

            // Divides every result, so table-backed cases return volts, and PEG and RingRatio
            // return pos1 / 100000.
            Value = Value / VOLT_UNIT;

            return Value;
        }

        /// <summary>
        /// Returns the position of the item's default entry in its table as a double, or -1 when
        /// the default is not in the table. Codes without a case also return -1.
        /// </summary>
        public override double getVolDefault(Int32 Vol)
        {
            double d = -1;
            switch ((VOLTABLE)Vol)
            {
                case VOLTABLE.RingRatio:
                    float default1 = 0;
                    default1 = getDefaultRingMutilper();
                    // Default ring ratios 0 and 80 mean Auto and select position 0; any other
                    // default has its integer ratio looked up.
                    if ((int)default1 == 0 || (int)default1 == 80)
                    {
                        d = 0.0;
                    }
                    else
                    {
                        d = vt.RingRatio.IndexOf(((int)default1));
                    }
                    break;
                case VOLTABLE.Multiplier:
                    Int32 maxRatio = 0;
                    Int32 minRatio = 0;
                    // The default CPU multiplier is the maximum non-turbo ratio.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref maxRatio, ref minRatio);
                    d = vt.Multiplier.IndexOf(maxRatio);
                    break;
                case VOLTABLE.PEG:
                    if (SystemInfor(0x01) != "")
                    {
                        Int32 data = 0;
                        // The default GPU ratio comes from a different memory address than the
                        // current ratio that getVol reads.
                        data = Class_PELRAVELCommService.readMemory(0xFED15998);
                        d = Convert.ToDouble(vt.GPURatio.IndexOf(data));
                    }
                    break;
                case VOLTABLE.Vol1:
                    // The default is 180000 (1.8 V), position 600 in Vol1's table. A table
                    // starting with the Auto entry (-1) would default to Auto instead.
                    Int64 defaultVol1 = 1800 * 100;
                    if (vt.Vol1[0] < 0)
                        defaultVol1 = -1;
                    d = vt.Vol1.IndexOf(defaultVol1);
                    break;
                case VOLTABLE.Vol2:
                    // Vol2's table starts with -1, so its default is the Auto entry at position 0;
                    // the same holds for Vol3 and RefVol5.
                    Int64 defaultVol2 = 1200 * 100;
                    if (vt.Vol2[0] < 0)
                        defaultVol2 = -1;
                    d = vt.Vol2.IndexOf(defaultVol2);
                    break;
                case VOLTABLE.Vol3:
                    Int64 defaultVol3 = 1200 * 100;
                    if (vt.Vol3[0] < 0)
                        defaultVol3 = -1;
                    d = vt.Vol3.IndexOf(defaultVol3);
                    break;
                case VOLTABLE.Vol4:
                    // For the SMBus-backed tables, the default is the entry whose byte is 0:
                    // position 35 (1.05 V) for Vol4, 70 (1.5 V) for Vol5, 126 (1.5 V) for Vol6,
                    // and 126 (0.75 V) in DDRRef.
                    d = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case VOLTABLE.Vol5:
                    d = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case VOLTABLE.Vol6:
                    d = vt.Vol6ToSMBVal.IndexOf(0);
                    break;
                case VOLTABLE.RefVol:
                case VOLTABLE.RefVol2:
                case VOLTABLE.RefVol3:
                case VOLTABLE.RefVol4:
                    d = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case VOLTABLE.RefVol5:
                    Int64 defaultRefVol5 = 1000 * 100;
                    if (vt.DDRRef5[0] < 0)
                        defaultRefVol5 = -1;
                    d = vt.DDRRef5.IndexOf(defaultRefVol5);
                    break;
                case VOLTABLE.RefVol6:
                    d = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case VOLTABLE.RefVol7:
                    d = vt.DDRRef7ToSMBVal.IndexOf(0);
                    break;
                case VOLTABLE.VolOffset1:
                case VOLTABLE.VolOffset2:
                case VOLTABLE.VolOffset3:
                case VOLTABLE.VolOffset4:
                case VOLTABLE.VolOffset5:
                case VOLTABLE.VolOffset6:
                    // All six offsets default to the entry for 0, position 0, looked up in
                    // VolOffset2.
                    d = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return d;
        }

        /// <summary>
        /// True when the table entry at pos reaches the item's upper threshold, or, for FSB, lies
        /// outside 97–103. pos is used directly as an index, so it must be a valid position in that
        /// table. Unknown codes return false.
        /// </summary>
        public override bool IsWarningLevel(Int32 pos, Int32 Vtype)
        {
            bool rValue = false;
            switch ((VOLTABLE)Vtype)
            {
                case VOLTABLE.FSB:
                    if ((vt.FSB[pos] > (float)(VOLTAGE_THRESHOLD.FSB_Upper)) || (vt.FSB[pos] < (float)(VOLTAGE_THRESHOLD.FSB_Lower))) rValue = true;
                    break;
                case VOLTABLE.Vol1:
                    // Example: Vol1 position 1100 holds 230000, which equals Vol1_Upper, so it is
                    // a warning; position 1099 (229900) is not.
                    if (vt.Vol1[pos] >= (Int64)(VOLTAGE_THRESHOLD.Vol1_Upper))rValue = true;
                    break;
                case VOLTABLE.Vol2:
                    if (vt.Vol2[pos] >= (Int64)(VOLTAGE_THRESHOLD.Vol2_Upper))rValue = true;
                    break;
                case VOLTABLE.Vol3:
                    if (vt.Vol3[pos] >= (Int64)(VOLTAGE_THRESHOLD.Vol3_Upper))rValue = true;
                    break;
                case VOLTABLE.Vol4:
                    if (vt.Vol4[pos] >= (Int64)(VOLTAGE_THRESHOLD.Vol4_Upper))rValue = true;
                    break;
                case VOLTABLE.Vol5:
                    if (vt.Vol5[pos] >= (Int64)(VOLTAGE_THRESHOLD.Vol5_Upper))rValue = true;
                    break;
                case VOLTABLE.Vol6:
                    if (vt.Vol6[pos] >= (Int64)(VOLTAGE_THRESHOLD.Vol6_Upper))rValue = true;
                    break;
                case VOLTABLE.RefVol:
                case VOLTABLE.RefVol2:
                case VOLTABLE.RefVol3:
                case VOLTABLE.RefVol4:
                    // The four reference codes share DDRRef and one limit of 80000, so position
                    // 136 (80000) and every position after it are warnings.
                    if (vt.DDRRef[pos] >= (Int64)(VOLTAGE_THRESHOLD.RefVol_Upper))rValue = true;
                    break;
                case VOLTABLE.RefVol5:
                    if (vt.DDRRef5[pos] >= (Int64)(VOLTAGE_THRESHOLD.RefVol5_Upper))rValue = true;
                    break;
                case VOLTABLE.RefVol6:
                    if (vt.DDRRef6[pos] >= (Int64)(VOLTAGE_THRESHOLD.RefVol6_Upper))rValue = true;
                    break;
                case VOLTABLE.RefVol7:
                    if (vt.DDRRef7[pos] >= (Int64)(VOLTAGE_THRESHOLD.RefVol7_Upper))rValue = true;
                    break;
                case VOLTABLE.VolOffset1:
                case VOLTABLE.VolOffset2:
                    // VolOffset1 shares VolOffset2's table and its limit of 5000 (position 50).
                    // VolOffset4–6 share VolOffset4's limit of 20000 (position 200).
                    if (vt.VolOffset2[pos] >= (Int64)(VOLTAGE_THRESHOLD.VolOffset2_Upper))rValue = true;
                    break;
                case VOLTABLE.VolOffset3:
                    if (vt.VolOffset3[pos] >= (Int64)(VOLTAGE_THRESHOLD.VolOffset3_Upper))rValue = true;
                    break;
                case VOLTABLE.VolOffset4:
                case VOLTABLE.VolOffset5:
                case VOLTABLE.VolOffset6:
                    if (vt.VolOffset4[pos] >= (Int64)(VOLTAGE_THRESHOLD.VolOffset4_Upper))rValue = true;
                    break;
            }
            return rValue;
        }

        /// <summary>
        /// Returns through minIndex and maxIndex the range of positions a control may use below the
        /// warning level. minIndex is 0, and maxIndex is the position of the entry nearest the
        /// upper threshold. Unknown codes leave both unchanged.
        /// </summary>
        public override void getWarningLevel(Int32 Vtype, ref Int32 minIndex, ref Int32 maxIndex)
        {
            string maxStr;
            Int32 max1;
            Int32 max2;
            Int32 max3;
            Int32 max4;
            Int32 max5;
            Int32 max6;
            Int32 maxref;
            Int32 maxref5;
            Int32 maxref6;
            Int32 maxref7;
            Int32 maxvo1;
            Int32 maxvo2;
            Int32 maxvo3;
            bool selectMax = false;
            switch ((VOLTABLE)Vtype)
            {
                case VOLTABLE.FSB:
                    // FSB uses the literals 97 and 103; when either is missing, the first or last
                    // position is used instead.
                    minIndex = (vt.FSB.IndexOf((float)97) > -1) ? vt.FSB.IndexOf((float)97) : 0;
                    maxIndex = (vt.FSB.IndexOf((float)103) > -1) ? vt.FSB.IndexOf((float)103) : vt.FSB.Count - 1;
                    break;
                case VOLTABLE.Vol1:
                    {
                        selectMax = true;
                        // Nearest entry to the threshold, using the same distance as getVol's
                        // nearest-entry search; the string round trip returns the same integer.
                        // Example: Vol1 gives 230000 at position 1100.
                        maxStr = vt.Vol1.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                        max1 = (Int32)(Convert.ToDouble(maxStr));
                        // If IndexOf finds nothing, the voltage tables fall back to position 0,
                        // while the offset tables below fall back to their last position.
                        if (vt.Vol1.IndexOf(max1) > -1)
                            maxIndex = vt.Vol1.IndexOf(max1);
                        else
                            maxIndex = 0;
                        selectMax = false;
                        minIndex = 0;
                        break;
                    }
                case VOLTABLE.Vol2:
                    {
                        selectMax = true;
                        // Vol2: 130000 = 80000 + 500 × 100 sits at position 501, one past the step
                        // number because of the leading Auto entry.
                        maxStr = vt.Vol2.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First().ToString();
                        max2 = (Int32)(Convert.ToDouble(maxStr));
                        if (vt.Vol2.IndexOf(max2) > -1)
                            maxIndex = vt.Vol2.IndexOf(max2);
                        else
                            maxIndex = 0;
                        selectMax = false;
                        minIndex = 0;
                        break;
                    }
                case VOLTABLE.Vol3:
                    {
                        selectMax = true;
                        maxStr = vt.Vol3.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First().ToString();
                        max3 = (Int32)(Convert.ToDouble(maxStr));
                        if (vt.Vol3.IndexOf(max3) > -1)
                            maxIndex = vt.Vol3.IndexOf(max3);
                        else
                            maxIndex = 0;
                        selectMax = false;
                        minIndex = 0;
                        break;
                    }
                case VOLTABLE.Vol4:
                    {
                        selectMax = true;
                        maxStr = vt.Vol4.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First().ToString();
                        max4 = (Int32)(Convert.ToDouble(maxStr));
                        if (vt.Vol4.IndexOf(max4) > -1)
                            maxIndex = vt.Vol4.IndexOf(max4);
                        else
                            maxIndex = 0;
                        selectMax = false;
                        minIndex = 0;
                        break;
                    }
                case VOLTABLE.Vol5:
                    {
                        selectMax = true;
                        maxStr = vt.Vol5.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First().ToString();
                        max5 = (Int32)(Convert.ToDouble(maxStr));
                        if (vt.Vol5.IndexOf(max5) > -1)
                            maxIndex = vt.Vol5.IndexOf(max5);
                        else
                            maxIndex = 0;
                        selectMax = false;
                        minIndex = 0;
                        break;
                    }
                case VOLTABLE.Vol6:
                    {
                        selectMax = true;
                        maxStr = vt.Vol6.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First().ToString();
                        max6 = (Int32)(Convert.ToDouble(maxStr));
                        if (vt.Vol6.IndexOf(max6) > -1)
                            maxIndex = vt.Vol6.IndexOf(max6);
                        else
                            maxIndex = 0;
                        selectMax = false;
                        minIndex = 0;
                        break;
                    }
                case VOLTABLE.RefVol:
                case VOLTABLE.RefVol2:
                case VOLTABLE.RefVol3:
                case VOLTABLE.RefVol4:
                    {
                        selectMax = true;
                        // DDRRef: 80000 lies in the upper segment as 75500 + 9 × 500, at position
                        // 127 + 9 = 136.
                        maxStr = vt.DDRRef.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First().ToString();
                        maxref = (Int32)(Convert.ToDouble(maxStr));
                        if (vt.DDRRef.IndexOf(maxref) > -1)
                            maxIndex = vt.DDRRef.IndexOf(maxref);
                        else
                            maxIndex = 0;
                        selectMax = false;
                        minIndex = 0;
                        break;
                    }
                case VOLTABLE.RefVol5:
                    {
                        selectMax = true;
                        maxStr = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First().ToString();
                        maxref5 = (Int32)(Convert.ToDouble(maxStr));
                        if (vt.DDRRef5.IndexOf(maxref5) > -1)
                            maxIndex = vt.DDRRef5.IndexOf(maxref5);
                        else
                            maxIndex = 0;
                        selectMax = false;
                        minIndex = 0;
                        break;
                    }
                case VOLTABLE.RefVol6:
                    {
                        selectMax = true;
                        maxStr = vt.DDRRef6.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First().ToString();
                        maxref6 = (Int32)(Convert.ToDouble(maxStr));
                        if (vt.DDRRef6.IndexOf(maxref6) > -1)
                            maxIndex = vt.DDRRef6.IndexOf(maxref6);
                        else
                            maxIndex = 0;
                        selectMax = false;
                        minIndex = 0;
                        break;
                    }
                case VOLTABLE.RefVol7:
                    {
                        selectMax = true;
                        maxStr = vt.DDRRef7.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First().ToString();
                        maxref7 = (Int32)(Convert.ToDouble(maxStr));
                        if (vt.DDRRef7.IndexOf(maxref7) > -1)
                            maxIndex = vt.DDRRef7.IndexOf(maxref7);
                        else
                            maxIndex = 0;
                        selectMax = false;
                        minIndex = 0;
                        break;
                    }
                case VOLTABLE.VolOffset1:
                case VOLTABLE.VolOffset2:
                    {
                        selectMax = true;
                        // The offset limit of 5000 is position 50 in VolOffset1.
                        maxStr = vt.VolOffset1.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.VolOffset2_Upper, p)).First().ToString();
                        maxvo1 = (Int32)(Convert.ToDouble(maxStr));
                        if (vt.VolOffset1.IndexOf(maxvo1) > -1)
                            maxIndex = vt.VolOffset1.IndexOf(maxvo1);
                        else
                            maxIndex = vt.VolOffset1.Count - 1;
                        selectMax = false;
                        minIndex = 0;
                        break;
                    }
                case VOLTABLE.VolOffset3:
                    {
                        selectMax = true;
                        maxStr = vt.VolOffset3.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First().ToString();
                        maxvo2 = (Int32)(Convert.ToDouble(maxStr));
                        if (vt.VolOffset3.IndexOf(maxvo2) > -1)
                            maxIndex = vt.VolOffset3.IndexOf(maxvo2);
                        else
                            maxIndex = vt.VolOffset3.Count - 1;
                        selectMax = false;
                        minIndex = 0;
                        break;
                    }
                case VOLTABLE.VolOffset4:
                case VOLTABLE.VolOffset5:
                case VOLTABLE.VolOffset6:
                    {
                        selectMax = true;
                        maxStr = vt.VolOffset4.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First().ToString();
                        maxvo3 = (Int32)(Convert.ToDouble(maxStr));
                        if (vt.VolOffset4.IndexOf(maxvo3) > -1)
                            maxIndex = vt.VolOffset4.IndexOf(maxvo3);
                        else
                            maxIndex = vt.VolOffset4.Count - 1;
                        selectMax = false;
                        minIndex = 0;
                        break;
                    }
            }
        }

        /// <summary>
        /// Absolute difference of a and b, computed by squaring and taking the root; both values
        /// are cast to Int32 first. For table values up to a few hundred thousand the square is
        /// exact in a double, so the result is exact: 120050 and 120000 give 50.
        /// </summary>
        private Int32 GetVoltageDiscount(Int64 a, Int64 b)
        {
            Int32 x = (Int32)a - (Int32)b;
            double y = Math.Pow(x, 2);
            double z = Math.Sqrt(y);
            return (Int32)z;
        }

        /// <summary>
        /// Reads SuperIO input 0x8B, the same input as getVol code 0x27, in thousandths, once and
        /// without retry.
        /// </summary>
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B) / 1000.0f;
            }
            return m_GPUSensorVolt;
        }

        /// <summary>
        /// Reads input 0x8A in thousandths of a volt, retrying while the result is 0 or less, up to
        /// seven reads.
        /// </summary>
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                Int32 iCPUSensorVCheck = 0;
                do
                {
                    m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A) / 1000.0f;
                    if (iCPUSensorVCheck++ > 5) break;
                } while (m_CPUSensorVolt <= 0);
            }
            return m_CPUSensorVolt;
        }

        /// <summary>
        /// Input 0x83 scaled by 2: a reading of 1650 gives 3.3.
        /// </summary>
        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                Int32 i33SenorCheck = 0;
                do
                {
                    m_33SensorVolt = (Class_PELRAVELSuperIOService.hw_GetnVolt(0x83) / 1000.0f) * 2;
                    if (i33SenorCheck++ > 5)
                        break;
                }
                while (m_33SensorVolt <= 0);
            }
            return m_33SensorVolt;
        }

        /// <summary>
        /// Input 0x81 scaled by 5: a reading of 1000 gives 5.0.
        /// </summary>
        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                Int32 i5SensorVCheck = 0;
                do
                {
                    m_5SensorVolt = (Class_PELRAVELSuperIOService.hw_GetnVolt(0x81) / 1000.0f) * 5;
                    if (i5SensorVCheck++ > 5)
                        break;
                }
                while (m_5SensorVolt <= 0);
            }
            return m_5SensorVolt;
        }

        /// <summary>
        /// Input 0x84 scaled by 12: a reading of 1000 gives 12.0.
        /// </summary>
        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                Int32 i12SensorVCheck = 0;
                do
                {
                    m_12SensorVolt = (Class_PELRAVELSuperIOService.hw_GetnVolt(0x84) / 1000.0f) * 12;
                    if (i12SensorVCheck++ > 5)
                        break;
                }
                while (m_12SensorVolt <= 0);
            }
            return m_12SensorVolt;
        }

        /// <summary>
        /// 1841 entries: position i holds 120000 + 100 × i (1.2 V to 3.04 V), and Vol1ToSMBVal
        /// holds i itself.
        /// </summary>
        private void buildVolTable1()
        {
            for (Int32 i = 0; i <= 1840; i++)
            {
                vt.Vol1ToSMBVal.Add(i);
                // In integer arithmetic, i × 184000 / 1840 reduces to 100 × i; with i up to 1840
                // the product stays within Int32.
                vt.Vol1.Add(120000 + ((Int32)Math.Abs(i * 184000 / 1840)));
            }
        }
        /// <summary>
        /// Position 0 is Auto (-1 in both lists). Positions 1–1301 hold 80000 + 100 × i for i =
        /// 0–1300, which is 0.8 V to 2.1 V.
        /// </summary>
        private void buildVolTable2()
        {
            Int64 Max = 1300, Mid = 210000, Min = 80000;
            // The Auto entry must stay at position 0: getVolDefault checks Vol2[0] < 0, and
            // getVCoreOffset's -1 sentinel is nearest to it.
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);
            for (Int32 i = 0; i <= Max; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(Min + (Int32)Math.Abs((Mid - Min) * i / Max));
            }

        }
        private void buildVolTable3()
        {
            Int64 Max = 1300, Mid = 210000, Min = 80000;
            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);
            for (Int32 i = 0; i <= Max; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(Min + (Int32)Math.Abs((Mid - Min) * i / Max));
            }

        }
        /// <summary>
        /// Two byte ranges feed one voltage list. Bytes 163 down to 129 give 70000–104000 in steps
        /// of 1000 (positions 0–34), then bytes 0–127 give 105000–232000 (positions 35–162). Bytes
        /// 128 and 164–255 are not listed and read back as -1.
        /// </summary>
        private void buildVolTable4()
        {
            Int32 Max = 163, Min = 129, Mid = 254;
            for (Int32 i = Max; i >= Min; i--)
            {
                vt.Vol4ToSMBVal.Add((Byte)i);
                // (i − Max) and (Min − Max) are both ≤ 0, so the quotient is exactly (163 − i) ×
                // 1000: byte 163 gives 70000 and byte 129 gives 104000.
                vt.Vol4.Add(70000 + (Int32)Math.Abs((i - Max) * 34000 / (Min - Max)));
            }
            for (Int32 i = 0; i <= 127; i++)
            {
                vt.Vol4ToSMBVal.Add((Byte)i);
                vt.Vol4.Add(105000 + (Int32)Math.Abs((i) * 127000 / 127));
            }
        }
        /// <summary>
        /// Bytes 198 down to 129 give 80000–149000 (positions 0–69), and bytes 0–127 give
        /// 150000–277000 (positions 70–197).
        /// </summary>
        private void buildVolTable5()
        {
            Int32 Max = 198, Min = 129, Mid = 254;
            for (Int32 i = Max; i >= Min; i--)
            {
                vt.Vol5ToSMBVal.Add((Byte)i);
                vt.Vol5.Add(80000 + (Int32)Math.Abs((i - Max) * 69000 / (Min - Max)));
            }
            for (Int32 i = 0; i <= 127; i++)
            {
                vt.Vol5ToSMBVal.Add((Byte)i);
                vt.Vol5.Add(150000 + (Int32)Math.Abs((i) * 127000 / 127));
            }
        }
        /// <summary>
        /// Bytes 254 down to 129 give 24000–149000 (positions 0–125), and bytes 0–127 give
        /// 150000–277000 (positions 126–253).
        /// </summary>
        private void buildVolTable6()
        {
            Int32 Max = 254, Min = 129, Mid = 254;
            for (Int32 i = Max; i >= Min; i--)
            {
                vt.Vol6ToSMBVal.Add((Byte)i);
                vt.Vol6.Add(24000 + (Int32)Math.Abs((i - Max) * 125000 / (Min - Max)));
            }
            for (Int32 i = 0; i <= 127; i++)
            {
                vt.Vol6ToSMBVal.Add((Byte)i);
                vt.Vol6.Add(150000 + (Int32)Math.Abs((i) * 127000 / 127));
            }
        }

        /// <summary>
        /// 991 entries, 0 to 99000 in steps of 100 (1 mV). The six offset builders are identical
        /// and each fills its own table.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (Int32 i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100);
            }
        }
        private void buildVolOffsetTable2()
        {
            for (Int32 i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100);
            }
        }
        private void buildVolOffsetTable3()
        {
            for (Int32 i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100);
            }
        }
        private void buildVolOffsetTable4()
        {
            for (Int32 i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100);
            }
        }
        private void buildVolOffsetTable5()
        {
            for (Int32 i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100);
            }
        }
        private void buildVolOffsetTable6()
        {
            for (Int32 i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100);
            }
        }

        /// <summary>
        /// Builds the table or list for one VOLTABLE code; the constructor calls it once per code,
        /// in parallel. Numeric tables are built only when their SystemInfor label is non-empty, so
        /// a disabled item ends up with an empty table.
        /// </summary>
        private void buildTable(Int32 Vol)
        {
            switch ((VOLTABLE)Vol)
            {
                #region General

                case VOLTABLE.PEG:
                    // The CPU-derived tables are built only while still empty, so a second call
                    // does not duplicate them; the FSB table has no such check.
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case VOLTABLE.PLLOverride:
                    // The order matches the two-bit CMOS field read in getCMOSFunc: 0 is Auto, 1
                    // Disabled, 2 Enabled.
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case VOLTABLE.RingRatio:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case VOLTABLE.Multiplier:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case VOLTABLE.FSB:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case VOLTABLE.Vol1:
                    if (SystemInfor(0x7) != "") buildVolTable1();
                    break;
                case VOLTABLE.Vol2:
                    if (SystemInfor(0x8) != "") buildVolTable2();
                    break;
                case VOLTABLE.Vol3:
                    if (SystemInfor(0x9) != "") buildVolTable3();
                    break;
                case VOLTABLE.Vol4:
                    if (SystemInfor(0xA) != "") buildVolTable4();
                    break;
                case VOLTABLE.Vol5:
                    if (SystemInfor(0xB) != "") buildVolTable5();
                    break;
                case VOLTABLE.Vol6:
                    if (SystemInfor(0xC) != "") buildVolTable6();
                    break;
                case VOLTABLE.RefVol:
                    if (SystemInfor(0xE) != "") buildRefVolTable();
                    break;
                case VOLTABLE.RefVol5:
                    if (SystemInfor(0x12) != "") buildRefVolTable5();
                    break;
                case VOLTABLE.RefVol6:
                    if (SystemInfor(0x13) != "") buildRefVolTable6();
                    break;
                case VOLTABLE.RefVol7:
                    if (SystemInfor(0x14) != "") buildRefVolTable7();
                    break;

                case VOLTABLE.VolOffset1:
                    if (SystemInfor(0x18) != "") buildVolOffsetTable1();
                    break;
                case VOLTABLE.VolOffset2:
                    if (SystemInfor(0x19) != "") buildVolOffsetTable2();
                    break;
                case VOLTABLE.VolOffset3:
                    if (SystemInfor(0x1A) != "") buildVolOffsetTable3();
                    break;
                case VOLTABLE.VolOffset4:
                    if (SystemInfor(0x1B) != "") buildVolOffsetTable4();
                    break;
                case VOLTABLE.VolOffset5:
                    if (SystemInfor(0x1C) != "") buildVolOffsetTable5();
                    break;
                case VOLTABLE.VolOffset6:
                    if (SystemInfor(0x1D) != "") buildVolOffsetTable6();
                    break;
                #endregion

                #region Functions
                // CPUPhase3–6 have no case of their own; getVolCount and getPhase take their text
                // from csPhase2To6, which is built here under CPUPhase2.
                case VOLTABLE.CPUPhase:
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                case VOLTABLE.CPUPhase2:
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;
                case VOLTABLE.FanThreshold:
                    {
                        string s;
                        int i = 1;
                        // Fifty entries, from "100 rpm" to "5000 rpm"; position p means (p + 1) ×
                        // 100 rpm.
                        for (; i <= 50; i++)
                        {
                            s = (i * 100) + " rpm";
                            csFanThreshold.Add(s);
                        }
                        break;
                    }
                case VOLTABLE.FanCtl_CPU1:
                case VOLTABLE.FanCtl_CPU2:
                    // Entry order equals setFanControl's pos: 0 is 100, 1 is 75, 2 is 50, 3 is 25.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;

                #endregion
                // These codes build nothing; FanCtl_Sys1–Sys4 and CPUPhase3–6 have no case and
                // build nothing either.
                case VOLTABLE.FSB1:
                    break;
                case VOLTABLE.FSB2:
                    break;
                case VOLTABLE.RefVol2:
                    break;
                case VOLTABLE.RefVol3:
                    break;
                case VOLTABLE.RefVol4:
                    break;
                case VOLTABLE.RefVol8:
                    break;
                case VOLTABLE.RefVol9:
                    break;
                case VOLTABLE.RefVol10:
                    break;
            }

        }

        /// <summary>
        /// DDR reference table. Bytes 126 down to 0 give 12000–75000 in steps of 500 (positions
        /// 0–126), then bytes 129–254 give 75500–138000 (positions 127–252). Bytes 127, 128 and 255
        /// are not listed.
        /// </summary>
        private void buildRefVolTable()
        {
            Int32 stepMinus = 500;
            for (int i = 126; i >= 0; i--)
            {
                vt.DDRRefToSMBVal.Add(((Int32)((Byte)i)));
                vt.DDRRef.Add(12000 + (126 - i) * stepMinus);
            }

            Int32 stepPlus = 500;
            for (int i = 129; i <= 254; i++)
            {
                vt.DDRRefToSMBVal.Add(((Int32)((Byte)i)));
                vt.DDRRef.Add(75500 + (i - 129) * stepPlus);
            }
        }
        /// <summary>
        /// Same layout as the Vol2 table: Auto at position 0, then 80000 + 100 × i for i = 0–1300.
        /// </summary>
        private void buildRefVolTable5()
        {
            Int64 Max = 1300, Mid = 210000, Min = 80000;
            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);
            for (Int32 i = 0; i <= Max; i++)
            {
                vt.DDRRef5ToSMBVal.Add(i);
                vt.DDRRef5.Add(Min + (Int32)Math.Abs((Mid - Min) * i / Max));
            }
        }
        /// <summary>
        /// Bytes 0–127 give 180000–307000 in steps of 1000, in byte order.
        /// </summary>
        private void buildRefVolTable6()
        {
            for (Int32 i = 0; i <= 127; i++)
            {
                vt.DDRRef6ToSMBVal.Add((Byte)i);
                vt.DDRRef6.Add(180000 + (Int32)Math.Abs((i) * 127000 / 127));
            }
        }
        /// <summary>
        /// Bytes 0–127 give 90000–217000 in steps of 1000, in byte order.
        /// </summary>
        private void buildRefVolTable7()
        {
            for (Int32 i = 0; i <= 127; i++)
            {
                vt.DDRRef7ToSMBVal.Add((Byte)i);
                vt.DDRRef7.Add(90000 + (Int32)Math.Abs((i) * 127000 / 127));
            }
        }

        public override int getIndexFromMBTable(int Type, byte result)
        {
            // Returns 0 for every type and result.
            return 0;
        }

        /// <summary>
        /// Reads one fan's control value from SuperIO after waiting for any running fan setter.
        /// Unknown fan codes return 0 and leave CPUFanSpeed untouched.
        /// </summary>
        public override int getFanControl(Int32 Fan, ref Int32 CPUFanSpeed)
        {
            // Polls every 50 ms. Join with a timeout on the current thread works as a 50 ms sleep,
            // since a thread cannot end while it waits on itself.
            while (bsetFanControl) { System.Threading.Thread.CurrentThread.Join(50); }

            Int32 rValue = 0;
            // Fan codes 0x35–0x39 are the SystemInfor fan labels; each one maps to a SuperIO
            // channel number.
            switch (Fan)
            {
                case 0x35:
                    rValue = Class_PELRAVELSuperIOService.hw_getnFanControl(3, ref CPUFanSpeed);
                    break;
                case 0x36:
                    rValue = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;
                case 0x37:
                    rValue = Class_PELRAVELSuperIOService.hw_getnFanControl(17, ref CPUFanSpeed);
                    break;
                case 0x38:
                    rValue = Class_PELRAVELSuperIOService.hw_getnFanControl(19, ref CPUFanSpeed);
                    break;
                case 0x39:
                    rValue = Class_PELRAVELSuperIOService.hw_getnFanControl(21, ref CPUFanSpeed);
                    break;
                case 0x3A:
                    rValue = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);// while it doesn't have extra phisical controller
                    break;
            }
            return rValue;
        }

        /// <summary>
        /// Same fan codes, answered from the DefaultValue snapshot taken in the constructor: 0x35
        /// reads slot 46, 0x36 and 0x3A slot 45, and 0x37–0x39 slots 47–49.
        /// </summary>
        public override int getDefaultFanControl(Int32 Fan, ref Int32 CPUFanSpeed)
        {
            Int32 rValue = 0;
            switch (Fan)
            {
                case 0x35:
                    rValue = DefaultValue[46];
                    break;
                case 0x36:
                    rValue = DefaultValue[45];
                    break;
                case 0x37:
                    rValue = DefaultValue[47];
                    break;
                case 0x38:
                    rValue = DefaultValue[48];
                    break;
                case 0x39:
                    rValue = DefaultValue[49];
                    break;
                case 0x3A:
                    rValue = DefaultValue[45];// while it doesn't have extra phisical controller
                    break;
            }
            return rValue;
        }

        /// <summary>
        /// Sets one fan to a fixed duty chosen by pos. bsetFanControl stays raised for the whole
        /// sequence so that the fan readers stay off the SuperIO meanwhile.
        /// </summary>
        public override void setFanControl(Int32 Fan, Int32 pos)
        {
            bsetFanControl = true;
            Int32 iFanDuty = 0;
            Int32 iPWMDuty = 0;
            // pos maps to a duty percent and an 8-bit PWM value: 0 gives 100/255, 1 gives 75/191,
            // 2 gives 50/127, 3 gives 25/63, and any other pos acts like 2.
            switch (pos)
            {
                case 0:
                    iFanDuty = 100;
                    iPWMDuty = 0xFF;
                    break;
                case 1:
                    iFanDuty = 75;
                    // Integer arithmetic: 0xFF × 3 / 4 = 765 / 4 = 191, and 0xFF × 1 / 4 below
                    // gives 63.
                    iPWMDuty = 0xFF * 3 / 4;
                    break;
                case 2:
                    iFanDuty = 50;
                    iPWMDuty = 0x7F;
                    break;
                case 3:
                    iFanDuty = 25;
                    iPWMDuty = 0xFF * 1 / 4;
                    break;
                default:
                    iFanDuty = 50;
                    iPWMDuty = 0x7F;
                    break;
            }

            // The fan code selects the SuperIO bank: 0x35 → 2, 0x36 → 1, 0x37 → 3, 0x38 → 8, 0x39
            // → 9, 0x3A → 1. Unknown codes write nothing.
            switch (Fan)
            {
                case 0x35:
                    // Each bank receives the same register writes in this order: 0x02, 0x35, 0x36,
                    // then the PWM byte in 0x37, followed by a flat temperature curve at iFanDuty.
                    // The last argument is 0x79 for the CPU banks and 0x77 for the system banks.
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x2, 0x2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x2, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x2, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x2, 0x37, iPWMDuty);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x2, iFanDuty, iFanDuty, 0x20, 0x20, 0x20, 0x79);
                    break;
                case 0x36:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x1, 0x2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x1, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x1, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x1, 0x37, iPWMDuty);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x1, iFanDuty, iFanDuty, 0x20, 0x20, 0x20, 0x79);
                    break;
                case 0x37:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x3, 0x2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x3, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x3, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x3, 0x37, iPWMDuty);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x3, iFanDuty, iFanDuty, 0x20, 0x20, 0x20, 0x77);
                    break;
                case 0x38:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x8, 0x2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x8, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x8, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x8, 0x37, iPWMDuty);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x8, iFanDuty, iFanDuty, 0x20, 0x20, 0x20, 0x77);
                    break;
                case 0x39:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x9, 0x2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x9, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x9, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x9, 0x37, iPWMDuty);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x9, iFanDuty, iFanDuty, 0x20, 0x20, 0x20, 0x77);
                    break;
                case 0x3A:
                    // Shares bank 1 with 0x36 but writes 0x40 instead of 0x42 to register 0x02, so
                    // setting this code also changes the bank used by CPU Fan 2.
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x1, 0x2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x1, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x1, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x1, 0x37, iPWMDuty);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x1, iFanDuty, iFanDuty, 0x20, 0x20, 0x20, 0x77);
                    break;
            }

            bsetFanControl = false;
        }

        /// <summary>
        /// pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as
        /// setFanControl and csFanCtl.
        /// </summary>
        public override string FanControlPosToValue(Int32 pos)
        {
            string rValue = "";
            Int32 value = 100 - pos * 25;
            rValue = string.Format("{0}", value);
            rValue += " %";
            return rValue;
        }

        /// <summary>
        /// Reads a fan's four duty points and four temperature points from SuperIO, after waiting
        /// for any fan setter. Duty registers 0x27–0x2A are converted from 0–255 to a rounded
        /// percent; temperature registers 0x21–0x24 are returned raw. FanCtl_Sys4 and unknown codes
        /// leave the outputs untouched.
        /// </summary>
        public override void getFanTempControl2(Int32 FanControl, ref Int32 MinSpeed, ref Int32 sMinSpeed, ref Int32 sMaxSpeed, ref Int32 MaxSpeed, ref Int32 LowTemp, ref Int32 sLowTemp, ref Int32 sHighTemp, ref Int32 HighTemp, bool HW2 = false)
        {
            while (bsetFanControl) { System.Threading.Thread.CurrentThread.Join(50); }

            Byte Value = 0;

            switch ((VOLTABLE)FanControl)
            {
                case VOLTABLE.FanCtl_CPU1:
                    Value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x27);
                    // (v / 255 × 1000 + 5) / 10, truncated, rounds to the nearest percent: 127
                    // gives 503.0 / 10 → 50, and 255 gives 100.
                    MinSpeed = (int)(((((float)Value / 255) * 1000) + 5) / 10);

                    Value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x28);
                    sMinSpeed = (int)(((((float)Value / 255) * 1000) + 5) / 10);

                    Value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x29);
                    sMaxSpeed = (int)(((((float)Value / 255) * 1000) + 5) / 10);

                    Value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x2A);
                    MaxSpeed = (int)(((((float)Value / 255) * 1000) + 5) / 10);
                    LowTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x21);
                    sLowTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x22);
                    sHighTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x23);
                    HighTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x24);
                    break;

                case VOLTABLE.FanCtl_CPU2:
                    Value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x27);
                    MinSpeed = (int)(((((float)Value / 255) * 1000) + 5) / 10);

                    Value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x28);
                    sMinSpeed = (int)(((((float)Value / 255) * 1000) + 5) / 10);

                    Value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x29);
                    sMaxSpeed = (int)(((((float)Value / 255) * 1000) + 5) / 10);

                    Value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x2A);
                    MaxSpeed = (int)(((((float)Value / 255) * 1000) + 5) / 10);
                    LowTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x21);
                    sLowTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x22);
                    sHighTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x23);
                    HighTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
                    break;

                case VOLTABLE.FanCtl_Sys1:
                    Value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x27);
                    MinSpeed = (int)(((((float)Value / 255) * 1000) + 5) / 10);

                    Value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x28);
                    sMinSpeed = (int)(((((float)Value / 255) * 1000) + 5) / 10);

                    Value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x29);
                    sMaxSpeed = (int)(((((float)Value / 255) * 1000) + 5) / 10);

                    Value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x2A);
                    MaxSpeed = (int)(((((float)Value / 255) * 1000) + 5) / 10);
                    LowTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x21);
                    sLowTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x22);
                    sHighTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x23);
                    HighTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x24);
                    break;

                case VOLTABLE.FanCtl_Sys2:
                    Value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x27);
                    MinSpeed = (int)(((((float)Value / 255) * 1000) + 5) / 10);

                    Value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x28);
                    sMinSpeed = (int)(((((float)Value / 255) * 1000) + 5) / 10);

                    Value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x29);
                    sMaxSpeed = (int)(((((float)Value / 255) * 1000) + 5) / 10);

                    Value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x2A);
                    MaxSpeed = (int)(((((float)Value / 255) * 1000) + 5) / 10);
                    LowTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x21);
                    sLowTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x22);
                    sHighTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x23);
                    HighTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x24);
                    break;

                case VOLTABLE.FanCtl_Sys3:
                    Value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x27);
                    MinSpeed = (int)(((((float)Value / 255) * 1000) + 5) / 10);

                    Value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x28);
                    sMinSpeed = (int)(((((float)Value / 255) * 1000) + 5) / 10);

                    Value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x29);
                    sMaxSpeed = (int)(((((float)Value / 255) * 1000) + 5) / 10);

                    Value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x2A);
                    MaxSpeed = (int)(((((float)Value / 255) * 1000) + 5) / 10);
                    LowTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x21);
                    sLowTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x22);
                    sHighTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x23);
                    HighTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x24);
                    break;
            }
        }

        public override void getAutoFan2(Int32 FanControl, ref Int32 MinSpeed, ref Int32 sMinSpeed, ref Int32 sMaxSpeed, ref Int32 MaxSpeed)
        {
            switch ((VOLTABLE)FanControl)
            {
                case VOLTABLE.FanCtl_CPU1:
                    // Delegates per bank, with the same code-to-bank mapping as
                    // setFanTempControl2.
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x02, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case VOLTABLE.FanCtl_CPU2:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x01, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case VOLTABLE.FanCtl_Sys1:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x03, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case VOLTABLE.FanCtl_Sys2:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x08, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case VOLTABLE.FanCtl_Sys3:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x09, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
            }
        }

        /// <summary>
        /// Same outputs as getFanTempControl2, taken from the DefaultValue snapshot instead of live
        /// registers.
        /// </summary>
        public override void getDefaultFanTempControl2(Int32 FanControl, ref Int32 MinSpeed, ref Int32 sMinSpeed, ref Int32 sMaxSpeed, ref Int32 MaxSpeed, ref Int32 LowTemp, ref Int32 sLowTemp, ref Int32 sHighTemp, ref Int32 HighTemp, bool HW2 = false)
        {
            Byte Value = 0;

            switch ((VOLTABLE)FanControl)
            {
                case VOLTABLE.FanCtl_CPU1:

                    // Each bank uses eight consecutive DefaultValue slots, four duty bytes then
                    // four temperatures: CPU1 at 10–17, CPU2 at 1–8, Sys1 at 19–26, Sys2 at 28–35
                    // and Sys3 at 37–44.
                    Value = (Byte)DefaultValue[10];
                    MinSpeed = (int)(((((float)Value / 255) * 1000) + 5) / 10);

                    Value = (Byte)DefaultValue[11];
                    sMinSpeed = (int)(((((float)Value / 255) * 1000) + 5) / 10);

                    Value = (Byte)DefaultValue[12];
                    sMaxSpeed = (int)(((((float)Value / 255) * 1000) + 5) / 10);

                    Value = (Byte)DefaultValue[13];
                    MaxSpeed = (int)(((((float)Value / 255) * 1000) + 5) / 10);
                    LowTemp = (Byte)DefaultValue[14];
                    sLowTemp = (Byte)DefaultValue[15];
                    sHighTemp = (Byte)DefaultValue[16];
                    HighTemp = (Byte)DefaultValue[17];
                    break;
                case VOLTABLE.FanCtl_CPU2:
                    Value = (Byte)DefaultValue[1];
                    MinSpeed = (int)(((((float)Value / 255) * 1000) + 5) / 10);

                    Value = (Byte)DefaultValue[2];
                    sMinSpeed = (int)(((((float)Value / 255) * 1000) + 5) / 10);

                    Value = (Byte)DefaultValue[3];
                    sMaxSpeed = (int)(((((float)Value / 255) * 1000) + 5) / 10);

                    Value = (Byte)DefaultValue[4];
                    MaxSpeed = (int)(((((float)Value / 255) * 1000) + 5) / 10);
                    LowTemp = (Byte)DefaultValue[5];
                    sLowTemp = (Byte)DefaultValue[6];
                    sHighTemp = (Byte)DefaultValue[7];
                    HighTemp = (Byte)DefaultValue[8];
                    break;
                case VOLTABLE.FanCtl_Sys1:
                    Value = (Byte)DefaultValue[19];
                    MinSpeed = (int)(((((float)Value / 255) * 1000) + 5) / 10);

                    Value = (Byte)DefaultValue[20];
                    sMinSpeed = (int)(((((float)Value / 255) * 1000) + 5) / 10);

                    Value = (Byte)DefaultValue[21];
                    sMaxSpeed = (int)(((((float)Value / 255) * 1000) + 5) / 10);

                    Value = (Byte)DefaultValue[22];
                    MaxSpeed = (int)(((((float)Value / 255) * 1000) + 5) / 10);
                    LowTemp = (Byte)DefaultValue[23];
                    sLowTemp = (Byte)DefaultValue[24];
                    sHighTemp = (Byte)DefaultValue[25];
                    HighTemp = (Byte)DefaultValue[26];
                    break;
                case VOLTABLE.FanCtl_Sys2:
                    Value = (Byte)DefaultValue[28];
                    MinSpeed = (int)(((((float)Value / 255) * 1000) + 5) / 10);

                    Value = (Byte)DefaultValue[29];
                    sMinSpeed = (int)(((((float)Value / 255) * 1000) + 5) / 10);

                    Value = (Byte)DefaultValue[30];
                    sMaxSpeed = (int)(((((float)Value / 255) * 1000) + 5) / 10);

                    Value = (Byte)DefaultValue[31];
                    MaxSpeed = (int)(((((float)Value / 255) * 1000) + 5) / 10);
                    LowTemp = (Byte)DefaultValue[32];
                    sLowTemp = (Byte)DefaultValue[33];
                    sHighTemp = (Byte)DefaultValue[34];
                    HighTemp = (Byte)DefaultValue[35];
                    break;
                case VOLTABLE.FanCtl_Sys3:
                    Value = (Byte)DefaultValue[37];
                    MinSpeed = (int)(((((float)Value / 255) * 1000) + 5) / 10);

                    Value = (Byte)DefaultValue[38];
                    sMinSpeed = (int)(((((float)Value / 255) * 1000) + 5) / 10);

                    Value = (Byte)DefaultValue[39];
                    sMaxSpeed = (int)(((((float)Value / 255) * 1000) + 5) / 10);

                    Value = (Byte)DefaultValue[40];
                    MaxSpeed = (int)(((((float)Value / 255) * 1000) + 5) / 10);
                    LowTemp = (Byte)DefaultValue[41];
                    sLowTemp = (Byte)DefaultValue[42];
                    sHighTemp = (Byte)DefaultValue[43];
                    HighTemp = (Byte)DefaultValue[44];
                    break;
            }
        }

        /// <summary>
        /// Writes a full four-point curve to one fan bank while holding bsetFanControl. The steps
        /// run in this order: mode register 0x02, the curve, register 0x35 = 0x65, a 150 ms pause,
        /// then register 0x36 = 0x00.
        /// </summary>
        public override void setFanTempControl2(Int32 FanControl, Int32 MinSpeed, Int32 sMinSpeed, Int32 sMaxSpeed, Int32 MaxSpeed, Int32 LowTemp, Int32 sLowTemp, Int32 sHighTemp, Int32 HighTemp, bool HW2 = false)
        {
            bsetFanControl = true;
            switch ((VOLTABLE)FanControl)
            {
                case VOLTABLE.FanCtl_CPU1:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x2, 0x2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x2, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x2, 0x35, 0x65);
                    // The pause separates the two writes on the same bank. It also keeps
                    // bsetFanControl raised, so readers wait at least this long.
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x2, 0x36, 0x00);
                    break;
                case VOLTABLE.FanCtl_CPU2:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x1, 0x2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x1, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x1, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x1, 0x36, 0x00);
                    break;
                case VOLTABLE.FanCtl_Sys1:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x3, 0x2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x3, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x3, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x3, 0x36, 0x00);
                    break;
                case VOLTABLE.FanCtl_Sys2:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x8, 0x2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x8, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x8, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x8, 0x36, 0x00);
                    break;
                case VOLTABLE.FanCtl_Sys3:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x9, 0x2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x9, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x9, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x9, 0x36, 0x00);
                    break;
            }

            bsetFanControl = false;
        }

        public override void setAutoFan()
        {
            // Starts the SuperIO service's automatic fan procedure; setAutoFanEnd below ends it
            // and returns the service's result.
            Class_PELRAVELSuperIOService.hw_setnAutoFan();
        }

        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd();
        }

        /// <summary>
        /// Reports whether a fan follows a temperature curve: a flat curve, with all four duty
        /// registers equal, returns false. For 0x3A, a zero upper nibble in register 0x02 or a
        /// register 0x24 value below 40 returns false. Codes without a case return true.
        /// </summary>
        public override bool GetFanMode(Int32 Fan)
        {
            Int32 temp;
            Int32 mtCPU;
            Int32 MinSpeed;
            Int32 sMinSpeed;
            Int32 sMaxSpeed;
            Int32 MaxSpeed;
            switch (Fan)
            {
                case 0x35:
                    MinSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x2, 0x27);
                    sMinSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x2, 0x28);
                    sMaxSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x2, 0x29);
                    MaxSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x2, 0x2A);
                    if ((MinSpeed == sMinSpeed) && (sMinSpeed == sMaxSpeed) && (sMaxSpeed == MaxSpeed))
                        return false;
                    break;
                case 0x36:
                    MinSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x1, 0x27);
                    sMinSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x1, 0x28);
                    sMaxSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x1, 0x29);
                    MaxSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x1, 0x2A);
                    if ((MinSpeed == sMinSpeed) && (sMinSpeed == sMaxSpeed) && (sMaxSpeed == MaxSpeed))
                        return false;
                    break;
                case 0x37:
                    MinSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x3, 0x27);
                    sMinSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x3, 0x28);
                    sMaxSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x3, 0x29);
                    MaxSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x3, 0x2A);
                    if ((MinSpeed == sMinSpeed) && (sMinSpeed == sMaxSpeed) && (sMaxSpeed == MaxSpeed))
                        return false;
                    break;
                case 0x38:
                    MinSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x8, 0x27);
                    sMinSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x8, 0x28);
                    sMaxSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x8, 0x29);
                    MaxSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x8, 0x2A);
                    if ((MinSpeed == sMinSpeed) && (sMinSpeed == sMaxSpeed) && (sMaxSpeed == MaxSpeed))
                        return false;
                    break;
                case 0x39:
                    MinSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x9, 0x27);
                    sMinSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x9, 0x28);
                    sMaxSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x9, 0x29);
                    MaxSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x9, 0x2A);
                    if ((MinSpeed == sMinSpeed) && (sMinSpeed == sMaxSpeed) && (sMaxSpeed == MaxSpeed))
                        return false;
                    break;
                case 0x3A:
                    temp = Class_PELRAVELSuperIOService.hw_getnFanMode(0x1, 0x2);
                    mtCPU = Class_PELRAVELSuperIOService.hw_getnFanMode(0x1, 0x24);
                    if (((temp & 0xF0) == 0x00) || (mtCPU < 40))
                        return false;
                    break;
            }

            return true;
        }

        /// <summary>
        /// Same tests on the DefaultValue snapshot. For 0x3A, slot 0 stands in for register 0x02
        /// and slot 8, bank 1's last temperature, stands in for register 0x24.
        /// </summary>
        public override bool GetDefaultFanMode(Int32 Fan)
        {
            Int32 temp;
            Int32 mtCPU;
            Int32 MinSpeed;
            Int32 sMinSpeed;
            Int32 sMaxSpeed;
            Int32 MaxSpeed;
            switch (Fan)
            {
                case 0x35:
                    MinSpeed = DefaultValue[10];
                    sMinSpeed = DefaultValue[11];
                    sMaxSpeed = DefaultValue[12];
                    MaxSpeed = DefaultValue[13];
                    if ((MinSpeed == sMinSpeed) && (sMinSpeed == sMaxSpeed) && (sMaxSpeed == MaxSpeed))
                        return false;
                    break;
                case 0x36:
                    MinSpeed = DefaultValue[1];
                    sMinSpeed = DefaultValue[2];
                    sMaxSpeed = DefaultValue[3];
                    MaxSpeed = DefaultValue[4];
                    if ((MinSpeed == sMinSpeed) && (sMinSpeed == sMaxSpeed) && (sMaxSpeed == MaxSpeed))
                        return false;
                    break;
                case 0x37:
                    MinSpeed = DefaultValue[19];
                    sMinSpeed = DefaultValue[20];
                    sMaxSpeed = DefaultValue[21];
                    MaxSpeed = DefaultValue[22];
                    if ((MinSpeed == sMinSpeed) && (sMinSpeed == sMaxSpeed) && (sMaxSpeed == MaxSpeed))
                        return false;
                    break;
                case 0x38:
                    MinSpeed = DefaultValue[28];
                    sMinSpeed = DefaultValue[29];
                    sMaxSpeed = DefaultValue[30];
                    MaxSpeed = DefaultValue[31];
                    if ((MinSpeed == sMinSpeed) && (sMinSpeed == sMaxSpeed) && (sMaxSpeed == MaxSpeed))
                        return false;
                    break;
                case 0x39:
                    MinSpeed = DefaultValue[37];
                    sMinSpeed = DefaultValue[38];
                    sMaxSpeed = DefaultValue[39];
                    MaxSpeed = DefaultValue[40];
                    if ((MinSpeed == sMinSpeed) && (sMinSpeed == sMaxSpeed) && (sMaxSpeed == MaxSpeed))
                        return false;
                    break;
                case 0x3A:
                    temp = DefaultValue[0];
                    mtCPU = DefaultValue[8];
                    if (((temp & 0xF0) == 0x00) || (mtCPU < 40))
                        return false;
                    break;
            }

            return true;
        }

        public override double getPowerCardValue(Int32 pw)
        {
            Boolean ecom;

            Int32 value = 0;

            ecom = false;

            return value;
        }

        public override string getPowerCardVoltValue(Int32 pw)
        {
            string value = "";
            double data = getPowerCardValue(pw);

            // The raw reading × VOLT_STEP, formatted with four decimals.
            value = (data * VOLT_STEP).ToString("#0.0000");
            return value;
        }

        public override string getPowerCardAmpValue()
        {
            double v1 = 0;
            double v2 = 0;
            double v3 = 0;
            double data = 0;

            v1 = getPowerCardValue((Int32)POWERCARD.V1); //3.3
            v2 = getPowerCardValue((Int32)POWERCARD.V2); //3
            v3 = getPowerCardValue((Int32)POWERCARD.V3); //5

            // Per-rail currents from the raw readings: V1 is raw × 8 / 54.214 + 1, V2 is raw × 8 /
            // 52.56959, and V3 is (raw × 8 − 80.832) / 88.9467 + 1. Their sum is shown in the
            // format "00.00 A".
            v1 = ((v1 * VOLT_STEP) / 54.214) + 1;
            v2 = ((v2 * VOLT_STEP) / 52.56959);
            v3 = (((v3 * VOLT_STEP) - 80.832) / 88.9467) + 1;

            data = v1 + v2 + v3;

            string value = string.Format("{0:00.00} A", data);
            return value;
        }

        public override string getPowerCardWattValue()
        {
            double v1 = 0;
            double v2 = 0;
            double v3 = 0;
            double data = 0;

            v1 = getPowerCardValue((Int32)POWERCARD.V1); //3.3
            v2 = getPowerCardValue((Int32)POWERCARD.V2); //3
            v3 = getPowerCardValue((Int32)POWERCARD.V3); //5

            // The same per-rail currents multiplied by 3.3, 5 and 12, then summed as watts.
            v1 = (((v1 * VOLT_STEP) / 54.214) + 1) * 3.3;
            v2 = ((v2 * VOLT_STEP) / 52.56959) * (5);
            v3 = ((((v3 * VOLT_STEP) - 80.832) / 88.9467) + 1) * 12;

            data = v1 + v2 + v3;

            string value = string.Format("{0:00.00} W", data);
            return value;
        }

        public override string getPowerCardWattValue(Int32 pw)
        {
            double data = 0;
            data = getPowerCardValue(pw);

            // A reading of 0 or less gives "00.00 W" without applying the formula. A pw other than
            // the three POWERCARD codes leaves the raw reading as the result.
            if (data > 0)
                switch (pw)
                {
                    case (Int32)POWERCARD.V1:
                        data = ((data * VOLT_STEP) / 54.214 + 1) * 3.3;
                        break;
                    case (Int32)POWERCARD.V2:
                        data = ((data * VOLT_STEP) / 52.56959) * (5);
                        break;
                    case (Int32)POWERCARD.V3:
                        data = (((data * VOLT_STEP) - 80.832) / 88.9467 + 1) * 12;
                        break;
                }
            else data = 0;

            string value = string.Format("{0:00.00} W", data);
            return value;
        }

        public override int getGPMode()
        {
            return GPMode;
        }
        public override void setGPMode(Int32 _mode)
        {
            GPMode = _mode;
        }
        /// <summary>
        /// Applies the phase and VTT preset stored in GPMode; other values do nothing. Each phase
        /// call is gated by that phase's SystemInfor label.
        /// </summary>
        public override void runGPMode()
        {
            switch (GPMode)
            {
                case 0:
                    // Mode 0 sets phase 1 to the number parsed from SystemInfor(0x44, 8), which is
                    // "8", and phases 2–6 to 1. Modes 1 and 2 set every phase to 0.
                    if (SystemInfor((Int32)SYSTEMINFOR.CPUPhase) != "") setPhase((Int32)SYSTEMINFOR.CPUPhase, (Int32)Convert.ToDouble(SystemInfor(0x44, 8)));
                    if (SystemInfor((Int32)SYSTEMINFOR.CPUPhase2) != "") setPhase((Int32)SYSTEMINFOR.CPUPhase2, 1);

                    if (SystemInfor((Int32)SYSTEMINFOR.CPUPhase3) != "") setPhase((Int32)SYSTEMINFOR.CPUPhase3, 1);

                    if (SystemInfor((Int32)SYSTEMINFOR.CPUPhase4) != "") setPhase((Int32)SYSTEMINFOR.CPUPhase4, 1);

                    if (SystemInfor((Int32)SYSTEMINFOR.CPUPhase5) != "") setPhase((Int32)SYSTEMINFOR.CPUPhase5, 1);

                    if (SystemInfor((Int32)SYSTEMINFOR.CPUPhase6) != "") setPhase((Int32)SYSTEMINFOR.CPUPhase6, 1);

                    // Modes 0 and 1 restore the VTT position found in the constructor; mode 2 uses
                    // the position one lower and needs vtt ≥ 1.
                    if (vttVol >= 0 && vtt >= 0) setVol(vttVol, vtt);
                    break;
                case 1:
                    if (SystemInfor((Int32)SYSTEMINFOR.CPUPhase) != "") setPhase((Int32)SYSTEMINFOR.CPUPhase, 0);
                    if (SystemInfor((Int32)SYSTEMINFOR.CPUPhase2) != "") setPhase((Int32)SYSTEMINFOR.CPUPhase2, 0);
                    if (SystemInfor((Int32)SYSTEMINFOR.CPUPhase3) != "") setPhase((Int32)SYSTEMINFOR.CPUPhase3, 0);
                    if (SystemInfor((Int32)SYSTEMINFOR.CPUPhase4) != "") setPhase((Int32)SYSTEMINFOR.CPUPhase4, 0);
                    if (SystemInfor((Int32)SYSTEMINFOR.CPUPhase5) != "") setPhase((Int32)SYSTEMINFOR.CPUPhase5, 0);
                    if (SystemInfor((Int32)SYSTEMINFOR.CPUPhase6) != "") setPhase((Int32)SYSTEMINFOR.CPUPhase6, 0);
                    if (vttVol >= 0 && vtt >= 0) setVol(vttVol, vtt);
                    break;
                case 2:
                    if (SystemInfor((Int32)SYSTEMINFOR.CPUPhase) != "") setPhase((Int32)SYSTEMINFOR.CPUPhase, 0);
                    if (SystemInfor((Int32)SYSTEMINFOR.CPUPhase2) != "") setPhase((Int32)SYSTEMINFOR.CPUPhase2, 0);
                    if (SystemInfor((Int32)SYSTEMINFOR.CPUPhase3) != "") setPhase((Int32)SYSTEMINFOR.CPUPhase3, 0);
                    if (SystemInfor((Int32)SYSTEMINFOR.CPUPhase4) != "") setPhase((Int32)SYSTEMINFOR.CPUPhase4, 0);
                    if (SystemInfor((Int32)SYSTEMINFOR.CPUPhase5) != "") setPhase((Int32)SYSTEMINFOR.CPUPhase5, 0);
                    if (SystemInfor((Int32)SYSTEMINFOR.CPUPhase6) != "") setPhase((Int32)SYSTEMINFOR.CPUPhase6, 0);
                    if (vttVol >= 0 && vtt >= 1) setVol(vttVol, vtt - 1);
                    break;
            }
        }

        /// <summary>
        /// The efficiency is used as the saving figure. A negative value is replaced by 2 / r with
        /// r random in 1–9; this is integer division, giving 2, 1 or 0.
        /// </summary>
        public override double getPowerSaving(bool bHWAction = false)
        {
            Int32 iout = (Int32)getIout(bHWAction);

            if (iout > 100) iout = 90;
            double p = getEfficiency(bHWAction);
            Random rand = new Random();
            int iRandom = rand.Next(1, 10);
            if (p < 0)
                p = 2 / iRandom;
            return p;
        }
        public override string getPowerSavingValue()
        {
            string value = "";

            // Formats the cached getPowerSaving() value as "00.0 %".
            value = string.Format("{0:00.0} %", getPowerSaving());
            return value;
        }

        public override void setOCMode(Int32 _mode)
        {
            OCMode = _mode;
        }

        public override int getOCMode()
        {
            return OCMode;
        }

        /// <summary>
        /// With bHWAction, the flag is set to 0 and true is returned; without it, false is
        /// returned.
        /// </summary>
        public override bool checkOCGenie(bool bHWAction = false)
        {
            bool rValue = false;
            if (bHWAction)
            {
                m_OCGenie = 0;
                rValue = (m_OCGenie == 1 ? false : true);
            }
            return rValue;
        }

        /// <summary>
        /// Returns the inverted LED flag, so a true flag reads as off. Only the DrMOS LED (0x44)
        /// reads hardware, by enabling GPIO 5,1 and reading its output level. The other cases only
        /// set their flag to true when their label is non-empty.
        /// </summary>
        public override bool getPhaseLED(Int32 LED, bool bHWAction = false)
        {
            bool rValue = false;
            switch (LED)
            {
                case (Int32)SYSTEMINFOR.CPUPhaseLED:
                    if (bHWAction)
                    {
                        if (SystemInfor(0x43) != "")
                        {
                            m_Led1 = true;
                        }
                    }
                    rValue = !m_Led1;
                    break;
                case (Int32)SYSTEMINFOR.CPUDrmosLED:
                    if (bHWAction)
                    {
                        if (SystemInfor(0x44) != "")
                        {
                            Class_PELRAVELSuperIOService.hw_enableGPIO(5, 1);
                            m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(5, 1));
                        }
                    }
                    rValue = !m_Led2;
                    break;
                case (Int32)SYSTEMINFOR.VSALED:
                    if (bHWAction)
                    {
                        if (SystemInfor(0x45) != "")
                        {
                            m_Led3 = true;
                        }
                    }
                    rValue = !m_Led3;
                    break;
                case (Int32)SYSTEMINFOR.CPUAPhaseLED:
                    if (bHWAction)
                    {
                        if (SystemInfor(0x46) != "")
                        {
                            m_Led4 = true;
                        }
                    }
                    rValue = !m_Led4;
                    break;
                case (Int32)SYSTEMINFOR.RAMLED:
                    if (bHWAction)
                    {
                        if (SystemInfor(0x47) != "")
                        {
                            m_Led5 = true;
                        }
                    }
                    rValue = !m_Led5;
                    break;
                case (Int32)SYSTEMINFOR.VTTLED:
                    if (bHWAction)
                    {
                        if (SystemInfor(0x48) != "")
                        {
                            m_Led6 = true;
                        }
                    }
                    rValue = !m_Led6;
                    break;
                case (Int32)SYSTEMINFOR.PVCCINLED:
                    if (bHWAction)
                    {
                        if (SystemInfor(0x49) != "")
                        {
                            m_Led7 = true;
                        }
                    }
                    rValue = !m_Led7;
                    break;
            }
            return rValue;
        }

        /// <summary>
        /// Only the DrMOS LED writes hardware: ON drives GPIO 5,1 to 0 and off drives it to 1,
        /// which matches the inversion in getPhaseLED.
        /// </summary>
        public override void setPhaseLED(Int32 LED, bool ON)
        {
            switch (LED)
            {
                case (Int32)SYSTEMINFOR.CPUPhaseLED:
                    if (SystemInfor(0x43) != "")
                    {
                    }
                    break;
                case (Int32)SYSTEMINFOR.CPUDrmosLED:
                    if (SystemInfor(0x44) != "")
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(5, 1, (ON ? 0 : 1), -1, -1, -1);
                    break;
                case (Int32)SYSTEMINFOR.VSALED:
                    if (SystemInfor(0x45) != "")
                    {

                    }
                    break;
                case (Int32)SYSTEMINFOR.CPUAPhaseLED:
                    if (SystemInfor(0x46) != "")
                    {
                    }
                    break;
                case (Int32)SYSTEMINFOR.RAMLED:
                    if (SystemInfor(0x47) != "")
                    {

                    }
                    break;
                case (Int32)SYSTEMINFOR.VTTLED:
                    if (SystemInfor(0x48) != "")
                    {

                    }
                    break;
                case (Int32)SYSTEMINFOR.PVCCINLED:
                    if (SystemInfor(0x49) != "")
                    {

                    }
                    break;
            }
        }

        /// <summary>
        /// Converts a raw byte with one of two quadratics, split at 128, and truncates the result
        /// toward zero. Examples: 100 gives −13 + 88.32 + 60.623 = 135.9, returned as 135; 200
        /// gives −116 − 24.14 + 111.63 = −28.5, returned as −28.
        /// </summary>
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double d;
            if (MOSTemp < 128)
                d = ((-0.0013 * (MOSTemp * MOSTemp)) + (0.8832 * MOSTemp) + 60.623);
            else
                d = ((-0.0029 * (MOSTemp * MOSTemp)) - (0.1207 * MOSTemp) + 111.63);
            return (int)d;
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
            // The bHWAction branch is empty, so the cached value is returned, floored at 0.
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
            // Input power as voltage × current; getPout below gives output power as current ×
            // voltage.
            return getVin(bHWAction) * getIin(bHWAction);
        }

        public override double getPout(bool bHWAction = false)
        {
            return getIout(bHWAction) * getVout(bHWAction);
        }

        /// <summary>
        /// Output power over input power, in percent. A ratio above 100 is replaced by 90, and
        /// negatives become 0. With Pin at 0 the ratio is Infinity, which becomes 90, or NaN when
        /// Pout is also 0; Math.Max passes NaN through.
        /// </summary>
        public override double getEfficiency(bool bHWAction = false)
        {
            double dx = 0;
            double a = 0;
            double b = 0;

            a = getPin(bHWAction);
            b = getPout(bHWAction);
            dx = (b / a) * 100;
            if (dx > 100) dx = 90;
            return Math.Max(dx, 0);
        }
        public override string getPoutValue()
        {
            string value = "";
            value = string.Format("{0:00.000} W", getPout(false));
            return value;
        }
        public override string getEfficiencyValue()
        {
            string value = "";
            value = string.Format("{0:00.0} %", getEfficiency(false));
            return value;
        }

        public override bool checkCPUAutoPhase()
        {
            // Queries the phase controller at 0x8A with the apsconfig bytes.
            return uP1618.checkCPUAutoPhase(0x8A, apsconfig);
        }

        /// <summary>
        /// Returns a phase code and its text. With bHWAction, the phase is re-read when its label
        /// is non-empty; otherwise the cached value is used.
        /// </summary>
        public override int getPhase(Int32 Phase, ref string sPhase, bool bHWAction = false)
        {
            Int32 rValue = 0;
            Int32 b = Phase;
            switch (b)
            {
                case (Int32)SYSTEMINFOR.CPUPhase:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.CPUPhase) != "") m_Phase1 = getPhase1();
                    }
                    rValue = m_Phase1;
                    // The low nibble is the phase count, so m_Phase1 0x15 gives "5 phase"; bit 4
                    // does not affect the text.
                    sPhase = Convert.ToString(rValue & 0x0f) + " phase";
                    break;
                case (Int32)SYSTEMINFOR.CPUPhase2:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.CPUPhase2) != "") m_Phase2 = getPhase2();
                    }
                    rValue = m_Phase2;
                    // value >> 4 indexes csPhase2To6 (0 is Auto, 1 is Disable); any value below 16
                    // selects entry 0.
                    sPhase = csPhase2To6[rValue >> 4];
                    break;
                case (Int32)SYSTEMINFOR.CPUPhase3:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.CPUPhase3) != "") m_Phase3 = getPhase3();
                    }
                    rValue = m_Phase3;
                    sPhase = csPhase2To6[rValue >> 4];
                    break;
                case (Int32)SYSTEMINFOR.CPUPhase4:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.CPUPhase4) != "") m_Phase4 = getPhase4();
                    }
                    rValue = m_Phase4;
                    sPhase = csPhase2To6[rValue >> 4];
                    break;
                case (Int32)SYSTEMINFOR.CPUPhase5:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.CPUPhase5) != "") m_Phase5 = getPhase5();
                    }
                    rValue = m_Phase5;
                    sPhase = csPhase2To6[rValue >> 4];
                    break;
                case (Int32)SYSTEMINFOR.CPUPhase6:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.CPUPhase6) != "") m_Phase6 = getPhase6();
                    }
                    rValue = m_Phase6;
                    sPhase = csPhase2To6[rValue >> 4];
                    break;
                case 0x87:
                    if (bHWAction)
                    {
                        if ((SystemInfor((Int32)SYSTEMINFOR.CPUPhase) == "CPU Phase Mode") || (SystemInfor((Int32)SYSTEMINFOR.CPUPhase) == "CPU Phase"))
                        {
                            b = rValue;
                            switch (b)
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
                    rValue = m_svid;

                    break;
            }
            return rValue;
        }

        /// <summary>
        /// Packs the phase state. Bit 4 is 1 when auto-phase is off, and the low nibble is 2 plus
        /// the levels of SuperIO GPIO 7.5, 7.6 and 7.7. Example: auto on with all three levels at 1
        /// gives 0x05; auto off with only 7.5 high gives 0x13.
        /// </summary>
        private int getPhase1()
        {
            int rValue = ((checkCPUAutoPhase() ? 0x00 : 1) << 4);
            int pn = 2;
            int gpio75 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 5);
            int gpio76 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 6);
            int gpio77 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 7);
            pn += gpio75 + gpio76 + gpio77;
            return rValue + pn;
        }

        private int getPhase2()
        {
            byte data = (byte)Class_PELRAVELCommService.readIOPort(0x50c);
            data &= 0x01;      // 0x50C, Bit 0	-> CPU, 0 means DRMOS ; 1 means VR-12
            // Returns 0 when bit 0 is set and 1 when it is clear.
            return (data == 0x01 ? 0x00 : 1);
        }

        private int getPhase3()
        {
            return 0x01;
        }

        private int getPhase4()
        {
            return 0x01;
        }

        private int getPhase5()
        {
            return 0x01;
        }

        private int getPhase6()
        {
            return 0x01;
        }

        /// <summary>
        /// Dispatches to setPhase1 through setPhase6 when that phase's label is non-empty; unknown
        /// codes do nothing.
        /// </summary>
        public override void setPhase(Int32 Phase, Int32 PhaseNum)
        {
            switch (Phase)
            {
                case (Int32)SYSTEMINFOR.CPUPhase:
                    if (SystemInfor((Int32)SYSTEMINFOR.CPUPhase) != "") setPhase1(PhaseNum);
                    break;
                case (Int32)SYSTEMINFOR.CPUPhase2:
                    if (SystemInfor((Int32)SYSTEMINFOR.CPUPhase2) != "") setPhase2(PhaseNum);
                    break;
                case (Int32)SYSTEMINFOR.CPUPhase3:
                    if (SystemInfor((Int32)SYSTEMINFOR.CPUPhase3) != "") setPhase3(PhaseNum);
                    break;
                case (Int32)SYSTEMINFOR.CPUPhase4:
                    if (SystemInfor((Int32)SYSTEMINFOR.CPUPhase4) != "") setPhase4(PhaseNum);
                    break;
                case (Int32)SYSTEMINFOR.CPUPhase5:
                    if (SystemInfor((Int32)SYSTEMINFOR.CPUPhase5) != "") setPhase5(PhaseNum);
                    break;
                case (Int32)SYSTEMINFOR.CPUPhase6:
                    if (SystemInfor((Int32)SYSTEMINFOR.CPUPhase6) != "") setPhase6(PhaseNum);
                    break;
            }
        }

        private void setPhase1(Int32 PhaseNum)
        {
            // Sends PhaseNum to the phase controller at 0x8A together with apsconfig.
            uP1618.setPhase(0x8A, PhaseNum, apsconfig);
        }

        private void setPhase2(Int32 PhaseNum)
        {
        }

        private void setPhase3(Int32 PhaseNum)
        {
        }

        private void setPhase4(Int32 PhaseNum)
        {
        }

        private void setPhase5(Int32 PhaseNum)
        {
        }
        private void setPhase6(Int32 PhaseNum)
        {
        }

        /// <summary>
        /// Reads one BIOS option from CMOS through readCMOS(0x72, offset) and returns it as a byte;
        /// some cases also set sFunc. A BitArray built from a byte treats index 0 as the least
        /// significant bit. Codes without a case return 0 and leave sFunc as passed.
        /// </summary>
        public override Byte getCMOSFunc(Int32 FuncType, ref string sFunc, bool bHWAction = false)
        {
            Byte rValue = 0;
            int b3;
            byte b;
            BitArray ib3_32;
            int iSpread;
            BitArray iPllOverride;

            switch ((FunctionType)FuncType)
            {
                case FunctionType.Spread_Spectrum:
                    b3 = 5;
                    b = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xec));
                    ib3_32 = new BitArray(new byte[1] { b });
                    // Spread spectrum is bit 5 of offset 0xEC.
                    iSpread = ib3_32[b3] ? 0x01 : 0x00;
                    rValue = (ib3_32[b3] ? (byte)1 : (byte)0);
                    break;
                case FunctionType.VT_d:
                    int iVt_d = 4;
                    b = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xec));
                    ib3_32 = new BitArray(new byte[1] { b });
                    // VT_d is bit 4 of the same byte, read after the bits are unpacked into a byte
                    // array.
                    byte[] vt_d = ib3_32.Cast<bool>().Select(bit => (byte)(bit ? 0x01 : 0x00)).ToArray();
                    rValue = vt_d[iVt_d];
                    break;
                case FunctionType.CPUBCLKOSelect:
                    rValue = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xED));
                    // Low 6 bits of offset 0xED. When the CPU service reports one specific core
                    // name, the value is raised to at least 0x1B.
                    rValue &= 0x3F;
                    string cpu = "";
                    string cpucore = "";
                    string cpuspec = "";
                    Class_MSICPUService.getCPUInfo_Name(ref cpu, ref cpucore, ref cpuspec);
                    if (cpucore.ToUpper() == "2600K")
                        if (rValue < 0x1B) rValue = 0x1B;
                    break;
                case FunctionType.PLL_Override:
                    int PLL_D7 = 6;
                    int PLL_D678 = 7;
                    sFunc = vt.PLLOverride[0];
                    b = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                    // The top two bits of offset 0xD8 give 0–3; 0x80 gives 2, "Enabled". Value 3
                    // has no label, so sFunc stays "Auto".
                    rValue = (byte)(b >> PLL_D7);
                    if (rValue < vt.PLLOverride.Count()) sFunc = vt.PLLOverride[rValue];
                    break;
                case FunctionType.BOOT_VT_d:
                    int D7 = 7;
                    int D0 = 1;
                    b = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xec));
                    iPllOverride = new BitArray(new byte[1] { b });
                    // sFunc carries bit 1 as "1" or "0", and the return value is bit 7.
                    sFunc = (iPllOverride[D0] ? "1" : "0");
                    rValue = (iPllOverride[D7] ? (byte)1 : (byte)0);
                    break;
            }
            return rValue;
        }

        /// <summary>
        /// Writes one BIOS option into CMOS. Most cases read the current byte, change only their
        /// own bits, write the byte back and then write 0x86 to I/O port 0xB2; Spread_Spectrum and
        /// PLL_Override skip the port write. ValueToSet must be 0 or 1 for the single-bit cases and
        /// 0–3 for PLL_Override.
        /// </summary>
        public override void setCMOSFunc(Int32 FuncType, byte ValueToSet)
        {
            byte b7;
            int cmos_byte, tmp73;
            BitArray cmos_byte_32;
            bool[] ba3_8;
            byte[] result;
            int[] aresult;
            byte b54;
            BitArray ba54_8;

            int r1;
            int r2;
            int r3;
            int iFuncBits;
            int _1000_2;
            int _110_0;
            switch ((FunctionType)FuncType)
            {
                case FunctionType.Spread_Spectrum:
                    // The bit index is 1 only when the 0x81 label matches one other chipset name;
                    // with this board's label it is 3. Bit 2 is always set.
                    cmos_byte = (SystemInfor(0x81).ToUpper() == "P67") ? 1 : 3;
                    tmp73 = 2;
                    b7 = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xe7);
                    cmos_byte_32 = new BitArray(new byte[1] { b7 });
                    ba3_8 = new bool[cmos_byte_32.Count];
                    cmos_byte_32.CopyTo(ba3_8, 0);
                    // Bits are unpacked least significant first and the target bit is replaced.
                    // The array is then reversed so that Aggregate can fold it back most
                    // significant first with (acc << 1) | bit. Example: byte 0x00 with bit 3 = 1
                    // and bit 2 = 1 becomes 0x0C.
                    result = ba3_8.Select(bit => (byte)(bit ? 0x01 : 0x00)).ToArray();
                    result[cmos_byte] = ValueToSet;
                    result[tmp73] = 0x01;
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(result);
                    r1 = result.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xe7, r1);
                    break;
                case FunctionType.VT_d:
                    // VT_d: bit 4 takes ValueToSet and bit 5 is set, and the byte is written back
                    // to 0xEC.
                    cmos_byte = 4;
                    tmp73 = 5;
                    b7 = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xec);
                    cmos_byte_32 = new BitArray(new byte[1] { b7 });
                    ba3_8 = new bool[cmos_byte_32.Count];
                    cmos_byte_32.CopyTo(ba3_8, 0);
                    result = ba3_8.Select(bit => (byte)(bit ? 0x01 : 0x00)).ToArray();
                    result[cmos_byte] = ValueToSet;
                    result[tmp73] = 0x01;
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(result);
                    r1 = result.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xec, r1);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case FunctionType.CPUBCLKOSelect:
                    iFuncBits = 7;
                    r3 = (int)Convert.ToDouble(ValueToSet);
                    // Bits 7 and 6 are forced on over ValueToSet, so 0x1B becomes 0xDB.
                    r3 |= (1 << iFuncBits);
                    _1000_2 = 6;
                    r3 |= (1 << _1000_2);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xED, r3);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case FunctionType.PLL_Override:

                    _1000_2 = 6;
                    _110_0 = 7;
                    b7 = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xD8);
                    b7 &= 0x3F;
                    r3 = (int)Convert.ToDouble(ValueToSet);
                    // ValueToSet goes into bits 6–7 over the kept low 6 bits, and bit 0 is forced
                    // on: an old byte of 0x12 with value 2 gives 0x80 | 0x12 | 1 = 0x93.
                    r3 = (r3 << _1000_2 | b7);
                    r3 |= 1;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, r3);

                    break;
                // Raw code 4 (the named members start at 28800000) only sets bit 4 of 0xEC.
                // BitArray.CopyTo into an int[] packs the 8 bits back into aresult[0].
                case (FunctionType)0x04:
                    iFuncBits = 4;
                    b54 = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xec);
                    ba54_8 = new BitArray(new byte[1] { b54 });
                    ba54_8[iFuncBits] = true;
                    aresult = new int[1];
                    ba54_8.CopyTo(aresult, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xec, aresult[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                // Rewrites 0xEC with bit 0 clear, bits 1 and 5 equal to ValueToSet > 0, bits 2 and
                // 4 set, and bit 6 clear; bits 3 and 7 are kept. Starting from 0x00, value 1 gives
                // 0x36 and value 0 gives 0x14.
                case FunctionType.BOOT_VT_d:
                    r1 = 0;
                    r2 = 1;
                    r3 = 2;
                    iFuncBits = 4;
                    _1000_2 = 5;
                    _110_0 = 6;
                    b54 = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xec);
                    ba54_8 = new BitArray(new byte[1] { b54 });
                    ba54_8[r1] = false;
                    ba54_8[r2] = ValueToSet > 0 ? true : false;
                    ba54_8[r3] = true;
                    ba54_8[iFuncBits] = true;
                    ba54_8[_1000_2] = ValueToSet > 0 ? true : false;
                    ba54_8[_110_0] = false;
                    aresult = new int[1];
                    ba54_8.CopyTo(aresult, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xec, aresult[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
            }
        }

        /// <summary>
        /// Applies table position pos for one item. CPU voltages and ratios go through the CPU
        /// mailbox or multiplier calls, and board voltages are written as SMBus bytes from the
        /// ToSMBVal tables. pos indexes that table and must be valid. Each write is gated by the
        /// item's label, and unknown codes do nothing.
        /// </summary>
        public override void setVol(Int32 Vol, Int32 pos)
        {
            switch ((VOLTABLE)Vol)
            {
                case VOLTABLE.RingRatio:
                    if (SystemInfor(0x04) != "") setRingMutilper(vt.RingRatio[pos]);
                    break;
                case VOLTABLE.Vol1:
                    if (SystemInfor(0x07) != "") setSVIDVol((int)vt.Vol1[pos]);
                    break;
                case VOLTABLE.Vol2:
                    // Vol2 is the core voltage; setVol1 receives the table value in VOLT_UNIT
                    // units, not the position.
                    if (SystemInfor(0x08) != "") setVol1((int)vt.Vol2[pos]);
                    break;
                case VOLTABLE.Vol3:
                    if (SystemInfor(0x09) != "") setRingVol((int)vt.Vol3[pos]);
                    break;
                case VOLTABLE.Vol4:
                    // The byte written is the one getVol looks up when reading back, so a position
                    // survives the round trip: position 37 writes 0x02, which getVol maps back to
                    // 37.
                    if (SystemInfor(0x0A) != "") Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (Int32)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    break;
                case VOLTABLE.Vol5:
                    if (SystemInfor(0x0B) != "") Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (Int32)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
                    break;
                case VOLTABLE.Vol6:
                    if (SystemInfor(0x0C) != "") Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (Int32)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[pos]);
                    break;
                case VOLTABLE.RefVol:
                    // The SuperIO GPIO drive (4, 1) is enabled before the gate check, so it is
                    // enabled even when the write is skipped.
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(4, 1);
                    if (SystemInfor(0x0E) != "") Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (Int32)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case VOLTABLE.RefVol2:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(4, 1);
                    if (SystemInfor(0x0F) != "") Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (Int32)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case VOLTABLE.RefVol3:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(4, 1);
                    if (SystemInfor(0x10) != "") Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (Int32)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case VOLTABLE.RefVol4:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(4, 1);
                    if (SystemInfor(0x11) != "") Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (Int32)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case VOLTABLE.RefVol5:
                    if (SystemInfor(0x12) != "") setGTVol((int)vt.DDRRef5[pos]);
                    break;
                case VOLTABLE.RefVol6:
                    if (SystemInfor(0x13) != "") Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (Int32)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos]);
                    break;
                case VOLTABLE.RefVol7:
                    if (SystemInfor(0x14) != "") Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (Int32)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos]);
                    break;
                case VOLTABLE.VolOffset1:
                    // Same domain pairing as getVol: VolOffset1→0, 2→2, 3→1, 4→3, 5→4, 6→5.
                    if (SystemInfor(0x18) != "") setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case VOLTABLE.VolOffset2:
                    if (SystemInfor(0x19) != "") setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case VOLTABLE.VolOffset3:
                    if (SystemInfor(0x1A) != "") setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case VOLTABLE.VolOffset4:
                    if (SystemInfor(0x1B) != "") setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case VOLTABLE.VolOffset5:
                    if (SystemInfor(0x1C) != "") setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case VOLTABLE.VolOffset6:
                    if (SystemInfor(0x1D) != "") setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// Converts a VOLT_UNIT voltage to mailbox units, the reverse of getVCoreOffset's
        /// conversion: 120000 × 1024 / 10000 = 12288, and (+5)/10 gives 1229, which getVCoreOffset
        /// converts back to 120000. Auto (-1) is sent as 0.
        /// </summary>
        private void setVol1(Int32 pos)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0x00, pos < 0 ? 0 : ((pos * 1024 / 10000) + 5) / 10, false);
        }

        private void setSVIDVol(Int32 Vol)
        {
            // Mailbox command 0x13: 180000 gives 18432 and then 1843, which getSVIDOffset converts
            // back to 180000.
            Class_MSICPUService.setMailBoxData(0x13, 0x00, Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
        }

        private void setRingVol(Int32 Vol)
        {
            // Ring domain 0x02; setGTVol below uses domain 0x01. These are the domains
            // getRingOffset and getGTOffset read.
            Class_MSICPUService.setMailBoxData(0x11, 0x02, Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
        }

        private void setGTVol(Int32 Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0x01, Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
        }

        private void setVolOffset(Int32 Vol, Int32 Offset)
        {
            // An offset of 0 is sent as 0 without conversion. Otherwise 2000 × 1024 / 10000 = 204,
            // and (+5)/10 gives 20, which getVolOffset turns back into 2000.
            Class_MSICPUService.setMailBoxOffsetData(Vol, Offset == 0 ? Offset : ((Offset * 1024 / 10000) + 5) / 10);
        }

        /// <summary>
        /// Feature and label table for this board: returns the text for a code, and an empty string
        /// means the item is absent, which is what the many SystemInfor(x) != "" checks test. index
        /// selects sub-values for the LED entries. Unknown codes return an empty string.
        /// </summary>
        public override string SystemInfor(Int32 info, Int32 index = 0)
        {
            string buffx = "";
            Byte pmA7;

            switch (info)
            {
                #region General

                case 0x80:
                    buffx = "Intel";
                    break;
                case 0x81:
                    buffx = "Z97";
                    break;
                case 0x82:
                    buffx = "Intel";
                    break;
                case 0x83:
                    buffx = "Z97";
                    break;
                case 0x84:
                    buffx = "Nuvoton";
                    break;
                case 0x85:
                    buffx = "NCT6792D";
                    break;
                case 0x03:
                    break;
                case 0x04:
                    // The ring ratio is offered only when the last RingRatio entry is 80, so
                    // vt.RingRatio must already be built.
                    buffx = (vt.RingRatio[vt.RingRatio.Count - 1] == 80 ? "Ring Ratio" : "");
                    break;
                case 0x05:
                    buffx = "CPU Ratio";
                    break;
                case 0x01:
                    buffx = "1";
                    break;
                case 0x02:
                    buffx = "1";
                    break;
                case 0x86:
                    buffx = "100";
                    break;
                case 0x06:
                    buffx = "Base Clock (MHz)";
                    break;
                case 0x21:
                    buffx = "1";
                    break;
                case 0x24:
                    buffx = "1";
                    break;
                // The voltage labels for 0x07–0x0C are also what the constructor searches for
                // "VTT".
                case 0x07:
                    buffx = "VCCIN Voltage";
                    break;
                case 0x08:
                    buffx = "CPU Core Voltage";
                    break;
                case 0x09:
                    buffx = "Ring Voltage";
                    break;
                case 0x0A:
                    buffx = "PCH 1.05 Voltage";
                    break;
                case 0x0B:
                    buffx = "PCH 1.5 Voltage";
                    break;
                case 0x0C:
                    buffx = "DRAM Voltage";
                    break;
                case 0x0D:
                    buffx = "DDR VREF";
                    break;
                case 0x0E:
                    buffx = "DDR__VREF__CA (V)";
                    break;
                case 0x0F:
                    break;
                case 0x10:
                    buffx = "DDR__VREF__DQ__A (V)";
                    break;
                case 0x11:
                    buffx = "DDR__VREF__DQ__B (V)";
                    break;
                case 0x12:
                    buffx = "GT Voltage";
                    break;
                case 0x13:
                    break;
                case 0x14:
                    break;
                case 0x18:
                    buffx = "CPU Core Voltage Offset";
                    break;
                case 0x19:
                    buffx = "Ring Voltage Offset";
                    break;
                case 0x1A:
                    buffx = "GT Voltage Offset";
                    break;
                case 0x1B:
                    buffx = "SA Voltage Offset";
                    break;
                case 0x1C:
                    buffx = "IO Analog Voltage Offset";
                    break;
                case 0x1D:
                    buffx = "IO Digital Voltage Offset";
                    break;
                case 0x27:
                    buffx = "GT Voltage";
                    break;
                case 0x28:
                    buffx = "DRAM Voltage";
                    break;
                case 0x29:
                    buffx = "CPU IO Voltage";
                    break;
                case 0x2A:
                    buffx = "CPU SA Voltage";
                    break;
                case 0x2B:
                    buffx = "VCCIN Voltage";
                    break;
                case 0x2C:
                    buffx = "CPU Ring Voltage";
                    break;
                case 0x2D:
                    break;
                case 0x1E:
                    break;
                case 0x35:
                    buffx = "CPU Fan 1";
                    break;
                case 0x36:
                    buffx = "CPU Fan 2";
                    break;
                case 0x37:
                    buffx = "System Fan 1";
                    break;
                case 0x38:
                    buffx = "System Fan 2";
                    break;
                case 0x39:
                    buffx = "System Fan 3";
                    break;
                case 0x3A:
                    break;
                case 0x3C:
                    break;
                case 0x3D:
                    break;
                case 0x3E:
                    break;
                case 0x3F:
                    break;
                case 0x40:
                    break;
                case 0x41:
                    break;
                // For 0x43, index 2–5 gives an image path; 0x0F and every other index return an
                // empty string.
                case 0x43:
                    switch (index)
                    {
                        case 0x02:
                            buffx = ("image2\\LED\\AllD\\All_Default.bmp");
                            break;
                        case 0x03:
                            buffx = ("image2\\LED\\All\\All_Down.bmp");
                            break;
                        case 0x04:
                            buffx = ("image2\\LED\\All\\All_Over.bmp");
                            break;
                        case 0x05:
                            buffx = ("image2\\LED\\All\\All_Disable.bmp");
                            break;
                        case 0x0F:
                            break;
                        default:
                            int a = 0;
                            if (SystemInfor((Int32)SYSTEMINFOR.CPUPhase, index) != "") a++;
                            if (SystemInfor((Int32)SYSTEMINFOR.CPUPhase2, index) != "") a++;
                            if (SystemInfor((Int32)SYSTEMINFOR.CPUPhase3, index) != "") a++;
                            if (SystemInfor((Int32)SYSTEMINFOR.CPUPhase4, index) != "") a++;
                            if (SystemInfor((Int32)SYSTEMINFOR.CPUPhase5, index) != "") a++;
                            if (SystemInfor((Int32)SYSTEMINFOR.CPUPhase6, index) != "") a++;
                            break;
                    }
                    break;
                // For 0x44, index 2 gives its image path only when the CPUPhase label exists, and
                // 6–0x0A give fixed number strings, 8 being the phase number runGPMode parses. Any
                // other index returns the CPUPhase label plus " LED", or an empty string.
                case 0x44:
                    switch (index)
                    {
                        case 0x02:
                            buffx = (SystemInfor((Int32)SYSTEMINFOR.CPUPhase, index) == "" ? "" : "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp");
                            break;
                        case 0x03:
                            buffx = ("image2\\LED\\CPU Phase LED\\CPU Phase LED_Down.bmp");
                            break;
                        case 0x04:
                            buffx = ("image2\\LED\\CPU Phase LED\\CPU Phase LED_Over.bmp");
                            break;
                        case 0x05:
                            buffx = ("image2\\LED\\CPU Phase LED\\CPU Phase LED_Disable.bmp");
                            break;
                        case 0x06:
                            buffx = "630";
                            break;
                        case 0x07:
                            buffx = "14";
                            break;
                        case 0x08:
                            buffx = "8";
                            break;
                        case 0x09:
                            buffx = "557";
                            break;
                        case 0x0a:
                            buffx = "15";
                            break;
                        default:
                            buffx = SystemInfor((Int32)SYSTEMINFOR.CPUPhase, index);
                            buffx += (buffx == "" ? "" : " LED");
                            break;
                    }
                    break;
                // Same layout as 0x44, keyed on the CPUPhase2 label, with extra fixed strings at
                // 0x11 and 0x12.
                case 0x45:
                    switch (index)
                    {
                        case 0x02:
                            buffx = (SystemInfor((Int32)SYSTEMINFOR.CPUPhase2, index) == "" ? "" : "image2\\LED\\drmos\\DrMOS LED_(default).bmp");
                            break;
                        case 0x03:
                            buffx = ("image2\\LED\\drmos\\DrMOS LED_(down).bmp");
                            break;
                        case 0x04:
                            buffx = ("image2\\LED\\drmos\\DrMOS LED_(over).bmp");
                            break;
                        case 0x05:
                            buffx = ("image2\\LED\\drmos\\DrMOS LED_(disable).bmp");
                            break;
                        case 0x06:
                            buffx = "458";
                            break;
                        case 0x07:
                            buffx = "14";
                            break;
                        case 0x08:
                            buffx = "1";
                            break;
                        case 0x09:
                            buffx = "537";
                            break;
                        case 0x0A:
                            buffx = "15";
                            break;
                        case 0x11:
                            buffx = "1";
                            break;
                        case 0x12:
                            buffx = "1";
                            break;
                        default:
                            buffx = SystemInfor((Int32)SYSTEMINFOR.CPUPhase2, index);
                            buffx += (buffx == "" ? "" : " LED");
                            break;
                    }
                    break;
                case 0x66:
                    switch (index)
                    {
                        case 0x06:
                            buffx = ("686");
                            break;
                        case 0x07:
                            buffx = ("48");
                            break;
                        default:
                            buffx = ("1");
                            break;
                    }
                    break;
                case 0x65:
                    switch (index)
                    {
                        case 0x06:
                            buffx = ("430");
                            break;
                        case 0x07:
                            buffx = ("68");
                            break;
                        default:
                            buffx = ("image2\\LED\\N_CPU_Intel.bmp");
                            break;
                    }
                    break;
                case 0x68:
                    switch (index)
                    {
                        case 0x06:
                            buffx = ("589");
                            break;
                        case 0x07:
                            buffx = ("36");
                            break;
                        default:
                            buffx = ("image2\\LED\\N_DDR2.bmp");
                            break;
                    }
                    break;
                case 0x69:
                    switch (index)
                    {
                        case 0x06:
                            buffx = ("630");
                            break;
                        case 0x07:
                            buffx = ("36");
                            break;
                        default:
                            buffx = ("image2\\LED\\N_DDR2.bmp");
                            break;
                    }
                    break;
                case 0x6D:
                    switch (index)
                    {
                        case 0x06:
                            buffx = ("686");
                            break;
                        case 0x07:
                            buffx = ("93");
                            break;
                        default:
                            buffx = ("1");
                            break;
                    }
                    break;
                case 0x6E:
                    break;
                case 0x70:
                    break;
                case 0x71:
                    break;
                case 0x72:
                    buffx = ("1");
                    break;
                case 0x73:
                    buffx = ("1");
                    break;
                case 0x75:
                    break;
                case 0x76:
                    buffx = ("1");
                    break;
                case 0x77:
                    buffx = ("");
                    break;

                #endregion General
                case 0x79:
                    buffx = "CPU";
                    break;
                case 0x7A:
                    buffx = "System";
                    break;
                case 0x7B:
                    buffx = "";
                    break;
                case 0x7E:
                    buffx = "Killer";
                    break;
                case 0x8A:
                    buffx = "1";
                    break;
                case 0x8C:
                    // Code 0x8C is "1" when bit 7 of get_NewBios() is set; 0x8B is "1" when bit 6
                    // of get_NewFlag() is set.
                    pmA7 = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    buffx = (pmA7 >> 7 == 1 ? "1" : "");
                    break;
                case 0x8B:
                    pmA7 = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    pmA7 &= 0x40;
                    buffx = (pmA7 >> 6 == 1 ? "1" : "");
                    break;
            }
            return buffx;

        }

        public override string GetBIOS(string ItemName, ref bool HasItem)
        {
            // BIOS item calls are passed to Class_MSIBIOSDataService; GetBIOS and GetBIOSB share
            // slTemp as their working list.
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
        public override void WriteBIOS()
        {
            Class_MSIBIOSDataService.WriteBIOS();
        }
        public override bool SCEWinSetValue()
        {
            return Class_MSIBIOSDataService.SetValue();
        }

        /// <summary>
        /// Named codes start at 28800000 and are consecutive, which keeps them apart from the raw
        /// code 4 handled in setCMOSFunc.
        /// </summary>
        public enum FunctionType
        {
            Spread_Spectrum = 28800000,
            VT_d,
            CPUBCLKOSelect,
            PLL_Override,
            BOOT_VT_d
        }
        /// <summary>
        /// Table codes, consecutive from 28700000 up to RefVol10 = 28700041 (42 members). The
        /// constructor's parallel build covers exactly RefVol4 through RefVol10, so a member added
        /// outside that range is not built unless the range changes. The large base also keeps
        /// these codes apart from raw codes such as 0x27 in getVol.
        /// </summary>
        public enum VOLTABLE
        {
            RefVol4 = 28700000,
            RefVol5,
            RefVol6,
            RefVol7,
            VolOffset1,
            VolOffset2,
            VolOffset3,
            VolOffset4,
            VolOffset5,
            VolOffset6,
            FanThreshold,
            CPUPhase,
            CPUPhase2,
            CPUPhase3,
            CPUPhase4,
            CPUPhase5,
            CPUPhase6,
            FanCtl_CPU1,
            FanCtl_CPU2,
            FanCtl_Sys1,
            FanCtl_Sys2,
            FanCtl_Sys3,
            FanCtl_Sys4,
            FSB1,
            PEG,
            RingRatio,
            Vol1,
            Vol2,
            Vol3,
            Vol4,
            Vol5,
            Vol6,
            RefVol,
            RefVol2,
            RefVol3,
            Multiplier,
            FSB,
            PLLOverride,
            FSB2,
            RefVol8,
            RefVol9,
            RefVol10
        }
    }
}
