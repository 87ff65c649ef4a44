/*
 * Exposes one board's tuning and monitoring through the Mainboard overrides, translating between
 * list positions shown to the user and raw hardware values: CPU mailbox voltages, SMBus regulator
 * codes, Super I/O fan and sensor registers, CMOS option bits and CPU ratio services. The
 * constructor creates the service objects, builds the option tables on parallel workers, records a
 * VTT position, fills the phase byte lists and loads fan defaults, in that order, so every later
 * getter and setter has its tables. Most getters keep a cached field that a call refreshes only
 * when bHWAction is true. SystemInfor labels act as feature switches, and an empty label turns the
 * matching read, write or table build into a no-op. Fan writers raise bsetFanControl, and fan
 * readers skip the hardware or wait while it is set.
 */
namespace CommandCenter.MB.Z97
{
    using CommandCenter.Class;
    using CommandCenter.DDR.Timing;
    using CommandCenter.UPI;
    using ExtensionMethods;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Item ids are shared with the base class and the UI. Going by the SystemInfor labels, 7–12
    /// are the main voltages, 14–20 reference and GT voltages, 0x18–0x1d voltage offsets, 0x27–0x2c
    /// monitored voltages, 0x35–0x3a fans, 0x3c–0x41 phases, 0x43–0x49 LEDs, 0x79–0x7d temperatures
    /// and 0x80 upward identity strings. getVol and getVolDefault instead take FREQUENCY members.
    /// </summary>
    internal class MS7918 : Mainboard
    {
        /// <summary>
        /// Service objects created once in the constructor and never replaced. The Super I/O
        /// service handles fans, GPIO and sensor voltages, the SMBus service regulator codes, the
        /// clock service base clock and per-core ratios, and the CPU service mailbox reads and
        /// writes, ratios and temperatures.
        /// </summary>
        private Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        private Class_MSISMBService Class_MSISMBService = null;
        private Class_PELRAVELClockService Class_PELRAVELClockService = null;
        private Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        private Class_MSICPUService Class_MSICPUService = null;
        private Class_MSIWMIService Cass_MSIWMIService = null;
        private Class_MSIDDRService Class_MSIDDRService = null;
        /// <summary>
        /// Built in the constructor from the comm, SMBus, Super I/O and BIOS services and the
        /// reduced board string. DelayLoading builds its timing ranges later, outside the
        /// constructor.
        /// </summary>
        private DDRTIMING ddrtiming = null;
        /// <summary>
        /// Used only while the constructor runs, where buildTable asks it for the GPU, ring, CPU
        /// ratio and FSB lists.
        /// </summary>
        private CommandCenter.CPU.CPU CPU = null;
        /// <summary>
        /// Phase controller helper. checkCPUAutoPhase and setPhase1 pass it address 0x8a and the
        /// apsconfig bytes.
        /// </summary>
        private uP1618 uP1618 = null;
        /// <summary>
        /// Sensor voltage caches in volts, returned as they stand when a getter is called with
        /// bHWAction false and overwritten only by a hardware read.
        /// </summary>
        private float m_CPUSensorVolt = 0.0f;
        private float m_33SensorVolt = 0.0f;
        private float m_5SensorVolt = 0.0f;
        private float m_12SensorVolt = 0.0f;
        private float m_GPUSensorVolt = 0.0f;
        /// <summary>
        /// m_RingMutilper is shared by getRingsetMutilper and getRingMutilper, and m_CPUMutilper by
        /// getCPUMutilper and getCPUsetMutilper, so a cached call returns whichever source was read
        /// last.
        /// </summary>
        private float m_GTMutilper = 0.0f;
        private float m_RingMutilper = 0.0f;
        private float m_CPUMutilper = 0.0f;
        private int m_OCGenie = 0;
        /// <summary>
        /// Core and thread counts from the last getCPUCoreAndThreadNumber call. They stay 0 until
        /// then, and the per-core temperature, ratio and limit calls pass m_CoreNo to the CPU
        /// service as the core count.
        /// </summary>
        private int m_CoreNo = 0;
        private int m_ThreadNo = 0;
        /// <summary>
        /// Temperature caches for getTemp. m_SYSTemp keeps its previous value when the sensor
        /// reports 0xff or more.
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
        /// Last accepted fan speeds. A raw reading of 0x4444 (17476) or more is discarded and the
        /// previous value kept, except in getSYSFan4, which clamps only on return.
        /// </summary>
        private int m_CPUFan = 0;
        private int m_CPUFan2 = 0;
        private int m_SYSFan1 = 0;
        private int m_SYSFan2 = 0;
        private int m_SYSFan3 = 0;
        private int m_SYSFan4 = 0;
        private int m_SYSFan5 = 0;
        /// <summary>
        /// Power readings that getIin, getIout, getVin and getVout return, each clamped at zero.
        /// </summary>
        private double m_Iin = 0;
        private double m_Iout = 0;
        private double m_Vin = 0;
        private double m_Vout = 0;
        /// <summary>
        /// Cached phase states from getPhase. m_Phase1 packs the auto-phase flag in bit 4 and the
        /// phase count in the low nibble.
        /// </summary>
        private int m_Phase1 = 0;
        private int m_Phase2 = 0;
        private int m_Phase3 = 0;
        private int m_Phase4 = 0;
        private int m_Phase5 = 0;
        private int m_Phase6 = 0;
        private int m_svid = 0;
        /// <summary>
        /// Mode stored by setGPMode and acted on only when runGPMode is called. Modes 0, 1 and 2
        /// have cases, and any other value does nothing.
        /// </summary>
        private int GPMode = 0;
        private int OCMode = 0;
        /// <summary>
        /// Position index and item id of a voltage whose label contains VTT, set in the
        /// constructor. -1 means no match was found, and runGPMode then leaves voltages alone.
        /// </summary>
        private int vtt = -1;
        private int vttVol = -1;
        private string bios = "";
        /// <summary>
        /// Caption lists handed out by getVolCount: fan thresholds of 100 to 5000 rpm, four fan
        /// duty captions and the phase mode captions. buildTable fills them once during
        /// construction.
        /// </summary>
        private List<string> csFanThreshold = new List<string>();
        private List<string> csFanCtl = new List<string>();
        private List<string> csPhase1 = new List<string>();
        private List<string> csPhase2To6 = new List<string>();
        private List<string> csRatio = new List<string>();
        /// <summary>
        /// Byte sequences appended by buildPhaseLimit and buildPhaseConfig in the constructor.
        /// apsconfig goes unchanged to every uP1618 call.
        /// </summary>
        private List<byte> apslimit = new List<byte>();
        private List<byte> apsconfig = new List<byte>();
        /// <summary>
        /// Per-fan rpm limits. The list is empty until initFanLimit appends five entries, so
        /// getFanLimit and setFanLimit need that call first and accept fanid 0 to 4.
        /// </summary>
        private List<int> FanLimit = new List<int>();
        /// <summary>
        /// Filled once by hw_getnDefaultValue at the end of the constructor. The default fan
        /// getters read fixed positions in it, from 0 to 0x31.
        /// </summary>
        private List<int> DefaultValue = new List<int>();
        /// <summary>
        /// Scratch list that the core ratio and frequency fallbacks clear and refill from the CPU
        /// service before copying from it.
        /// </summary>
        private List<int> TurboRatio = new List<int>();
        /// <summary>
        /// Working list passed by reference to GetBIOS and GetBIOSB, so whatever the BIOS service
        /// leaves in it carries over to the next call.
        /// </summary>
        private List<string> slTemp = new List<string>();
        private int MBID = 0;
        private int MBVER = 0;
        private string sMB = "";
        /// <summary>
        /// True while setFanControl or setFanTempControl2 programs the Super I/O. Fan speed reads
        /// then skip the hardware, and getFanControl and getFanTempControl2 poll every 50 ms until
        /// it clears. It is a plain bool with no lock or volatile marker.
        /// </summary>
        private bool bsetFanControl = false;
        /// <summary>
        /// SMBus address and register pairs for the board's regulator devices. getVol and setVol
        /// write the same numbers as literals: 38 is 0x26 with registers 2, 3 and 1, 40 with
        /// registers 1 and 2, and 32 is 0x20 with registers 1 and 2. C# accepts the repeated values
        /// because enum members are only names for numbers.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 210,
            VOL1_SLV = 255,
            VOL1_PORT = 255,
            VOL2_SLV = 255,
            VOL2_PORT = 255,
            VOL3_SLV = 255,
            VOL3_PORT = 255,
            VOL4_SLV = 38,
            VOL4_PORT = 2,
            VOL5_SLV = 38,
            VOL5_PORT = 3,
            VOL6_SLV = 38,
            VOL6_PORT = 1,
            REFVOL1_SLV = 38,
            REFVOL1_PORT = 2,
            REFVOL2_SLV = 38,
            REFVOL2_PORT = 3,
            REFVOL3_SLV = 40,
            REFVOL3_PORT = 1,
            REFVOL4_SLV = 40,
            REFVOL4_PORT = 2,
            REFVOL5_SLV = 255,
            REFVOL5_PORT = 255,
            REFVOL6_SLV = 32,
            REFVOL6_PORT = 1,
            REFVOL7_SLV = 32,
            REFVOL7_PORT = 2,
            CPU_PHASE = 138,
            POWER_METER = 180,
            POWERGEN = 0x00,
            HW_MONITOR2 = 92,
            HW_MONITOR3 = 90,
        }
        /// <summary>
        /// Ten consecutive values from 17 to 26. C# numbers each unassigned member one above the
        /// previous one.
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
        /// Values 32, 33 and 34, the ids getPowerCardWattValue(int) switches on and
        /// getPowerCardAmpValue and getPowerCardWattValue read.
        /// </summary>
        private enum POWERCARD
        {
            V1 = 32,
            V2,
            V3,
        }

        /// <summary>
        /// Limits in the voltage table unit of 100000 per displayed volt. IsWarningLevel and
        /// getWarningLevel hard-code the same numbers, so Vol1_Upper 230000 equals 0x38270 and
        /// shows as 2.3000. The FSB pair 97–103 matches the base clock warning band.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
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
            RefVol_Upper = 80000,
            RefVol_Lower = 0,
            RefVol5_Upper = 120000,
            RefVol5_Lower = 0,
            RefVol6_Upper = 200000,
            RefVol6_Lower = 0,
            RefVol7_Upper = 110000,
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

        /// <summary>
        /// VOLT_UNIT equals the 100000 divisor that getVolCount and getVol use to turn table values
        /// into displayed volts.
        /// </summary>
        private const int VOLTAGE = 0;
        private const int OVERVOTAGE = 20000;
        private const int VOLT_UNIT = 100000;
        private const int VOLT_STEP = 8;
        /// <summary>
        /// Cached voltages in table units for getVol. On a hardware read each one is snapped to the
        /// nearest or matching table entry, so it always equals a listed choice after a successful
        /// match.
        /// </summary>
        private long m_Vol1 = 0;
        private long m_Vol2 = 0;
        private long m_Vol3 = 0;
        private long m_Vol4 = 0;
        private long m_Vol5 = 0;
        private long m_Vol6 = 0;
        private long m_RefVol1 = 0;
        private long m_RefVol2 = 0;
        private long m_RefVol3 = 0;
        private long m_RefVol4 = 0;
        private long m_RefVol5 = 0;
        private long m_RefVol6 = 0;
        private long m_RefVol7 = 0;
        private long m_VolOffset1 = 0;
        private long m_VolOffset2 = 0;
        private long m_VolOffset3 = 0;
        private long m_VolOffset4 = 0;
        private long m_VolOffset5 = 0;
        private long m_VolOffset6 = 0;
        /// <summary>
        /// Stored already multiplied by 100000, so getVol's final division by 100000 returns the
        /// plain product.
        /// </summary>
        private float m_GPUFrequency = 0;
        /// <summary>
        /// Raw Super I/O readings, doubled for HWVol2 and HWVol5. getVol multiplies them by 100 and
        /// then divides by 100000, which amounts to raw/1000.
        /// </summary>
        private float m_HWVol1 = 0;
        private float m_HWVol2 = 0;
        private float m_HWVol3 = 0;
        private float m_HWVol4 = 0;
        private float m_HWVol5 = 0;
        private float m_HWVol6 = 0;
        private float m_HWVol7 = 0;
        /// <summary>
        /// LED states for getPhaseLED, which returns their negation.
        /// </summary>
        private bool m_Led1 = false;
        private bool m_Led2 = false;
        private bool m_Led3 = false;
        private bool m_Led4 = false;
        private bool m_Led5 = false;
        private bool m_Led6 = false;
        private bool m_Led7 = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="MS7918"/> class.
        /// </summary>
        /// <param name="_sMB">The _s MB.</param>
        public MS7918(string _sMB)
        {
            // Reduces the caller's board string to the first known description it contains.
            // SystemInfor(0x81) and the comm service both see this reduced form, which is empty
            // when nothing matches.
            this.sMB = this.getNBVender(_sMB);
            // Assigned first because the CPU object and the DDR timing object take this service as
            // a constructor argument.
            base.Class_PELRAVELCommService = new Class_PELRAVELCommService("INTEL", this.sMB, 0, 0, 1, 0, 0, 0x5c, 90, 4);
            this.Class_PELRAVELSuperIOService = new Class_PELRAVELSuperIOService();
            this.Class_MSISMBService = new Class_MSISMBService();
            this.Class_PELRAVELClockService = new Class_PELRAVELClockService("ICCPROXY_9", "");
            this.Class_MSICPUService = new Class_MSICPUService();
            this.Class_MSIBIOSDataService = new Class_MSIBIOSDataService();
            this.Class_MSIDDRService = new Class_MSIDDRService();
            // Needs the comm and CPU services created above as arguments. It is used only by the
            // parallel table build below.
            this.CPU = new CommandCenter.CPU.Intel.HaswellCPU.HaswellCPU(base.Class_PELRAVELCommService, this.Class_MSICPUService);
            // SystemInfor(0x81, 0) returns sMB, so sMB must be set before this call.
            this.ddrtiming = new DDRTIMING(base.Class_PELRAVELCommService, this.Class_MSISMBService, this.Class_PELRAVELSuperIOService, this.Class_MSIBIOSDataService, this.SystemInfor(0x81, 0), 4, false);
            // Gets the SMBus and Super I/O services, which must already exist here.
            this.uP1618 = new uP1618(this.Class_MSISMBService, this.Class_PELRAVELSuperIOService);
            // Tables are built concurrently, one index per worker, for ids 0 to 60. Each id fills
            // its own lists, except 0x35 and 0x36, which share csFanCtl and fill it once under a
            // lock. The build order is not fixed.
            Parallel.For(0, 0x3d, delegate(int i) {
                // Logs the id by its SYSTEMINFOR name. An id with no matching member logs as its
                // number, as Enum formatting does.
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", (MB.Mainboard.SYSTEMINFOR) i), false);
                this.buildTable(i);
            });
            // Runs only after Parallel.For returns, which waits for every worker, so the voltage
            // tables are complete. For ids 7 to 12, a label containing VTT makes getVol write its
            // pos1 into vtt and the id into vttVol, and a later match overwrites an earlier one.
            for (int x = 7; x <= 12; x++)
            {
                if (SystemInfor(x, 0).ToUpper().IndexOf("VTT") > -1)
                {
                    getVol(x, ref vtt, true);
                    vttVol = x;
                }
            }
            // The phase byte lists are filled after the tables and must exist before
            // checkCPUAutoPhase or setPhase1 runs.
            this.buildPhaseLimit();
            this.buildPhaseConfig();
            // Fan defaults load last. The default fan getters index this list directly and throw
            // if a position is missing.
            this.Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref this.DefaultValue);
        }

        public override string getNBVender(string MB)
        {
            // Tests enum items 0 to 17 in order and returns the description of the first item
            // found anywhere inside MB. When several match, the lowest item wins, and an empty
            // string means none matched.
            for (int iw = 0; iw <= 17; iw++)
            {
                if (MB.IndexOf(sNBVender.GetEnumDescription((Mainboard.sNBVenderItem)iw)) != -1)
                {
                    return sNBVender.GetEnumDescription((Mainboard.sNBVenderItem)iw);
                }
            }
            return "";
        }

        public override void DelayLoading()
        {
            // Builds the DDR timing ranges at a time the caller chooses after construction, not
            // inside the constructor.
            this.ddrtiming.BuildTimingRange();
        }

        /// <summary>
        /// Motherboard ID.
        /// </summary>
        /// <param name="mbid">The mbid.</param>
        /// <param name="mbver">The mbver.</param>
        public override void setMBID(int mbid, int mbver = 1)
        {
            // Stored only. Nothing here reads MBID or MBVER except their two getters.
            this.MBID = mbid;
            this.MBVER = mbver;
        }

        /// <summary>
        /// Gets the MBID.
        /// </summary>
        /// <returns></returns>
        public override int getMBID()
        {
            return this.MBID;
        }

        /// <summary>
        /// Gets the MBVER.
        /// </summary>
        /// <returns></returns>
        public override int getMBVER()
        {
            return this.MBVER;
        }

        private void buildPhaseLimit()
        {
            // Appends five fixed bytes, so calling it again would append five more.
            this.apslimit.Add(0x4f);
            this.apslimit.Add(0x38);
            this.apslimit.Add(0x1f);
            this.apslimit.Add(8);
            this.apslimit.Add(4);
        }

        private void buildPhaseConfig()
        {
            // Appends three fixed bytes that checkCPUAutoPhase and setPhase1 pass unchanged to the
            // uP1618 object.
            this.apsconfig.Add(0x45);
            this.apsconfig.Add(0x23);
            this.apsconfig.Add(1);
        }

        /// <summary>
        /// Inits the fan limit.
        /// </summary>
        public override void initFanLimit()
        {
            // Appends rather than resets, so each call adds five 1000 rpm entries (0x3e8) and a
            // second call leaves ten.
            this.FanLimit.Add(0x3e8);
            this.FanLimit.Add(0x3e8);
            this.FanLimit.Add(0x3e8);
            this.FanLimit.Add(0x3e8);
            this.FanLimit.Add(0x3e8);
        }

        /// <summary>
        /// Gets the fan limit.
        /// </summary>
        /// <param name="fanid">The fanid.</param>
        /// <returns></returns>
        public override int getFanLimit(int fanid)
        {
            // List indexing throws ArgumentOutOfRangeException for a fanid outside the list,
            // including any id before initFanLimit has run.
            return this.FanLimit[fanid];
        }

        /// <summary>
        /// Sets the fan limit.
        /// </summary>
        /// <param name="fanid">The fanid.</param>
        /// <param name="fanrpm">The fanrpm.</param>
        public override void setFanLimit(int fanid, int fanrpm)
        {
            // Overwrites an existing entry only and never grows the list, so the same index range
            // as getFanLimit applies.
            this.FanLimit[fanid] = fanrpm;
        }

        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            // Ids 0 and 0x51 come from the DDR timing object built in the constructor, and every
            // other id from the DDR service. csItem and bDIMM are filled by whichever one handles
            // the id.
            if ((Timing == 0x51) || (Timing == 0))
            {
                this.ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            }
            else
            {
                this.Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
            }
        }

        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string str = "";
            // Always goes to the DDR timing object, unlike GetTimingRange, which splits by id.
            // Channel selects the memory channel.
            str = this.ddrtiming.getHaswellTimingValue(Timing, Channel).ToString();
            return str;
        }

        public override void SetChannel(int iChannel)
        {
            this.ddrtiming.setchannel(iChannel);
        }

        public override void SetTimingValue(int Timing, string value, int Channel = 0)
        {
            this.ddrtiming.setHaswellTimingValue(Timing, value, Channel);
        }

        public override ExtensionMethods.MyExtensions.DDRData GetDDRData(byte addr)
        {
            return this.ddrtiming.GetDDRData(addr);
        }

        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int num = 0;
            // Reads a value at a fixed memory address. Bits 0–3 are the ratio returned through
            // ratio and bit 4 picks the formula: clear scales by 13333 (0x3415) plus 5, set scales
            // by 10000 (0x2710). Example: raw 0x08 with blck 100 gives (8*2*13333+5)*100/10000 =
            // 2133.3, cast to 2133, and raw 0x18 gives 8*2*10000*100/10000 = 1600.
            num = this.Class_PELRAVELCommService.readMemory(0xfed15e00);
            int referenceBit = (num & 0x10) >> 4;
            num &= 15;
            ratio = (double) num;
            if (referenceBit == 0)
            {
                num = (int) Convert.ToDouble((double) ((((num * 2) * 0x3415) + 5) * blck / 10000.0));
            }
            else
            {
                num = (int) Convert.ToDouble((double) (((num * 2) * 0x2710) * blck / 10000.0));
            }
            return (float) num;
        }

        public override int getCPUCoreFreq()
        {
            // Both factors are truncated to int before multiplying, so 100.3 and 39.5 give 100*39
            // = 3900. The clock comes from the clock service on every call, while
            // getCPUMutilper(false) returns the cache, which is 0 until a hardware read.
            int num = ((int) this.getCPUClock(false)) * ((int) this.getCPUMutilper(false));
            return num;
        }

        /// <summary>
        /// Gets the CPU mutilper.
        /// </summary>
        /// <param name="bHWAction">if set to <c>true</c> [b HW action].</param>
        /// <returns></returns>
        public override float getCPUMutilper(bool bHWAction = false)
        {
            // Shares m_CPUMutilper with getCPUsetMutilper, so a call with false returns whichever
            // of the two CPU service values was read last.
            if (bHWAction)
            {
                this.m_CPUMutilper = this.Class_MSICPUService.getCPUMutilper();
            }
            return this.m_CPUMutilper;
        }

        /// <summary>
        /// Gets the ringset mutilper.
        /// </summary>
        /// <param name="bHWAction">if set to <c>true</c> [b HW action].</param>
        /// <returns></returns>
        public override float getRingsetMutilper(bool bHWAction = false)
        {
            // Fills the same m_RingMutilper cache as getRingMutilper, but from the CPU service's
            // set value. getVol(RING_RATIO) and getVolDefault rely on this set value.
            if (bHWAction)
            {
                this.m_RingMutilper = this.Class_MSICPUService.GetRingsetMutilper();
            }
            return this.m_RingMutilper;
        }

        /// <summary>
        /// Gets the ring mutilper.
        /// </summary>
        /// <param name="bHWAction">if set to <c>true</c> [b HW action].</param>
        /// <returns></returns>
        public override float getRingMutilper(bool bHWAction = false)
        {
            // Reads a different CPU service value into the cache that getRingsetMutilper also
            // writes.
            if (bHWAction)
            {
                this.m_RingMutilper = this.Class_MSICPUService.getRingMutilper();
            }
            return this.m_RingMutilper;
        }

        /// <summary>
        /// Gets the graphics mutilper.
        /// </summary>
        /// <param name="bHWAction">if set to <c>true</c> [b HW action].</param>
        /// <returns></returns>


        public override float getGTSetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                uint bootSpeculationStatus = 0;

                // Writes a command word to MSR 0x150 and then reads the same MSR. Only bits 0–7 of
                // the value read are kept, so 0x00000016 gives 22. The write must stay before the
                // read.
                this.Class_PELRAVELCommService.writeMSR(0x150, 0, 0x80000110);
                uint r = this.Class_PELRAVELCommService.readMSR(0x150, ref bootSpeculationStatus);
                this.m_GTMutilper = (float)(r & 0xff);
            }
            return this.m_GTMutilper;
        }

        /// <summary>
        /// Gets the default CPU mutilper.
        /// </summary>
        /// <returns></returns>
        public override float getDefaultCPUMutilper()
        {
            float value = 0f;
            // The key string selects which stored default the CPU service writes into value. value
            // starts at 0 before the call.
            this.Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref value);
            return value;
        }

        /// <summary>
        /// Gets the default ring mutilper.
        /// </summary>
        /// <returns></returns>
        public override float getDefaultRingMutilper()
        {
            float value = 0f;
            this.Class_MSICPUService.GetDefaultValue("GetRingsetMutilper", ref value);
            return value;
        }

        /// <summary>
        /// Gets the CPU setting mutilper.
        /// </summary>
        /// <param name="bHWAction">if set to <c>true</c> [b HW action].</param>
        /// <returns></returns>
        public override float getCPUsetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                this.m_CPUMutilper = this.Class_MSICPUService.GetCPUsetMutilper();
            }
            return this.m_CPUMutilper;
        }

        /// <summary>
        /// Gets the D mailbox CPU mutilper.
        /// </summary>
        /// <returns></returns>
        public override float getDMailboxCPUMutilper()
        {
            float value = 0f;
            // Same lookup as the other defaults, under the mailbox ratio key.
            this.Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref value);
            return value;
        }

        /// <summary>
        /// Gets the Dcpuli mit.
        /// </summary>
        /// <param name="value">The value.</param>
        public override void getDCPUlimit(ref List<float> value)
        {
            // Refreshes the core count first, then appends one default per core to the caller's
            // list without clearing it, so a list passed twice collects two sets. The keys run
            // Core1Raiolimit, Core2Raiolimit and so on, spelled as the CPU service expects them.
            float val = 0f;
            int CoreNo = 0;
            int ThreadNo = 0;
            this.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, false);
            for (int i = 0; i < CoreNo; i++)
            {
                this.Class_MSICPUService.GetDefaultValue("Core" + (i + 1).ToString() + "Raiolimit", ref val);
                value.Add(val);
            }
        }

        /// <summary>
        /// Gets the number CPU core.
        /// </summary>
        /// <param name="CoreNo">The core no.</param>
        /// <param name="ThreadNo">The thread no.</param>
        /// <param name="bHWAction">if set to <c>true</c> [b HW action].</param>
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            // The only place m_CoreNo and m_ThreadNo change. bHWAction is ignored, and the CPU
            // service is asked on every call.
            this.Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            this.m_CoreNo = CoreNo;
            this.m_ThreadNo = ThreadNo;
        }

        /// <summary>
        /// Gets the core temperature.
        /// </summary>
        /// <returns></returns>
        public override List<int> getCoreTemperature()
        {
            // Passes m_CoreNo, which is 0 until getCPUCoreAndThreadNumber has run.
            return this.Class_MSICPUService.getCoreTemperature(this.m_CoreNo);
        }

        /// <summary>
        /// Gets the CPU maximum turbo ratio core ratio limit.
        /// </summary>
        /// <param name="TurboRatioLimit">The turbo ratio limit.</param>
        /// <param name="bIsP67">if set to <c>true</c> [b is P67].</param>
        /// <param name="bHWAction">if set to <c>true</c> [b HW action].</param>
        /// <returns></returns>
        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            int TurboRatio = 0;
            // The maximum turbo ratio comes back by reference and is returned as uint.
            // TurboRatioLimit is filled by the CPU service for m_CoreNo cores, and bHWAction is
            // passed through.
            this.Class_MSICPUService.getCPUMaxTurboRatio(this.m_CoreNo, ref TurboRatio, ref TurboRatioLimit, bHWAction);
            return (uint)TurboRatio;
        }

        /// <summary>
        /// Gets the default CPU turbo ratio.
        /// </summary>
        /// <param name="TurboRatioLimit">The turbo ratio limit.</param>
        public override void getDefaultCPUTurboRatio(ref List<int> TurboRatioLimit)
        {
            // Uses the cached core count, like the other per-core calls.
            this.Class_MSICPUService.getDefaultCPUTurboRatio(this.m_CoreNo, ref TurboRatioLimit);
        }

        public override double GetCurrentBaseClock()
        {
            return this.Class_PELRAVELClockService.GetCurrentBaseClock();
        }

        public override double GetCurrentFrequency()
        {
            return this.Class_PELRAVELClockService.GetCurrentFrequency();
        }

        /// <summary>
        /// Gets the current core ratio.
        /// </summary>
        /// <param name="iCoreNo">The i core no.</param>
        /// <returns></returns>
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            // Takes the clock service's per-core ratios. When it returns nothing or a negative
            // first entry, the list is rebuilt from a fresh read of the maximum turbo ratio
            // limits, copying at most eight entries in core order.
            List<double> lstFre = new List<double>();
            lstFre = this.Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);
            if (lstFre.Count == 0 || lstFre[0] < 0)
            {
                lstFre.Clear();
                this.TurboRatio.Clear();
                // Passes bHWAction true so the CPU service rereads the limits into the shared
                // TurboRatio list, which was cleared just above.
                this.getCPUMaxTurboRatio_CoreRatioLimit(ref this.TurboRatio, false, true);
                if (iCoreNo > 0) lstFre.Add(this.TurboRatio[0]);
                if (iCoreNo > 1) lstFre.Add(this.TurboRatio[1]);
                if (iCoreNo > 2) lstFre.Add(this.TurboRatio[2]);
                if (iCoreNo > 3) lstFre.Add(this.TurboRatio[3]);
                if (iCoreNo > 4) lstFre.Add(this.TurboRatio[4]);
                if (this.TurboRatio.Count > 5) lstFre.Add(this.TurboRatio[5]);
                if (iCoreNo > 6) lstFre.Add(this.TurboRatio[6]);
                if (iCoreNo > 7) lstFre.Add(this.TurboRatio[7]);
            }
            return lstFre;
        }

        /// <summary>
        /// Gets the current core frequency.
        /// </summary>
        /// <param name="iCoreNo">The i core no.</param>
        /// <returns></returns>
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            // Same fallback as GetCurrentCoreRatio, with each ratio multiplied by getCPUClock.
            // getCPUClock ignores its argument, so every entry queries the clock service again,
            // and ratio 40 at 100.0 gives 4000.
            List<double> lstFre = new List<double>();
            lstFre = this.Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);
            if (lstFre.Count == 0 || lstFre[0] < 0)
            {
                lstFre.Clear();
                this.TurboRatio.Clear();
                this.getCPUMaxTurboRatio_CoreRatioLimit(ref this.TurboRatio, false, true);
                if (iCoreNo > 0) lstFre.Add(this.TurboRatio[0] * this.getCPUClock(true));
                if (iCoreNo > 1) lstFre.Add(this.TurboRatio[1] * this.getCPUClock(false));
                if (iCoreNo > 2) lstFre.Add(this.TurboRatio[2] * this.getCPUClock(false));
                if (iCoreNo > 3) lstFre.Add(this.TurboRatio[3] * this.getCPUClock(false));
                if (iCoreNo > 4) lstFre.Add(this.TurboRatio[4] * this.getCPUClock(false));
                if (this.TurboRatio.Count > 5) lstFre.Add(this.TurboRatio[5] * this.getCPUClock(false));
                if (iCoreNo > 6) lstFre.Add(this.TurboRatio[6] * this.getCPUClock(false));
                if (iCoreNo > 7) lstFre.Add(this.TurboRatio[7] * this.getCPUClock(false));
            }
            return lstFre;
        }

        /// <summary>
        /// Determines whether [is CPU over voltage].
        /// </summary>
        /// <returns></returns>
        public override long checkOVSwitch()
        {
            return 0L;
        }

        /// <summary>
        /// Gets the VCOREVID.
        /// </summary>
        /// <returns></returns>
        public override long getVCoreVID()
        {
            // Always 0, so the core voltage read in getVol equals getVCoreOffset alone.
            return 0L;
        }

        /// <summary>
        /// Gets the voltage core offset.
        /// </summary>
        /// <returns></returns>
        public override long getVCoreOffset()
        {
            long val = 0L;
            int MailboxData = 0;
            // Reads mailbox item 0x10 with argument 0. A raw 0 returns -1 unscaled, which getVol
            // matches to the Auto entry. Other raw values are clamped to 0x333–0x733, read as
            // raw/1024 volts, rounded to 1/1000 and multiplied by 100, so results lie between
            // 80000 and 180000.
            this.Class_MSICPUService.getMailBoxData(0x10, 0, ref MailboxData);
            val = (MailboxData == 0) ? -1L : ((MailboxData < 0x333) ? 0x333L : ((MailboxData > 0x733) ? 0x733L : MailboxData));
            if (val >= 0L)
            {
                // Example: raw 0x4CD (1229) gives 1.2002, then (12002+5)/10 = 1200.7, cast to 1200
                // and returned as 120000, which getVolCount shows as 1.2000.
                double d = Convert.ToDouble(val) / 1024.0;
                val = (long)(((d * 10000.0) + 5.0) / 10.0);
            }
            return (val >= 0) ? (val * 100) : val;
        }

        /// <summary>
        /// Gets the SVID maximum vol.
        /// </summary>
        /// <returns></returns>
        public override long getSVIDMaxVol()
        {
            return this.getSVIDOffset();
        }

        /// <summary>
        /// Gets the SVID offset.
        /// </summary>
        /// <returns></returns>
        public override long getSVIDOffset()
        {
            long val = 0L;
            int MailboxData = 0;
            // Reads mailbox item 0x12, the item that setSVIDVol's 0x13 write pairs with. Raw
            // values above 0xc28 are clamped, so the largest result is 3112/1024 = 3.039, rounded
            // to 3039 and returned as 303900. This getter never returns -1.
            this.Class_MSICPUService.getMailBoxData(0x12, 0, ref MailboxData);
            val = (MailboxData < 0x4cd) ? 0x733L : ((MailboxData > 0xc28) ? 0xc28L : MailboxData);
            double d = Convert.ToDouble(val) / 1024.0;
            val = (long)(((d * 10000.0) + 5.0) / 10.0);
            return (val * 100);
        }

        /// <summary>
        /// Gets the ring offset.
        /// </summary>
        /// <returns></returns>
        public override long getRingOffset()
        {
            long val = 0L;
            int MailboxData = 0;
            // Same conversion as getVCoreOffset on mailbox item 0x10 with argument 2. setRingVol
            // writes item 0x11 with the same argument.
            this.Class_MSICPUService.getMailBoxData(0x10, 2, ref MailboxData);
            val = (MailboxData == 0) ? -1L : ((MailboxData < 0x333) ? 0x333L : ((MailboxData > 0x733) ? 0x733L : MailboxData));
            if (val >= 0L)
            {
                double d = Convert.ToDouble(val) / 1024.0;
                val = (long)(((d * 10000.0) + 5.0) / 10.0);
            }
            return (val >= 0) ? (val * 100) : val;
        }

        /// <summary>
        /// Gets the GT offset.
        /// </summary>
        /// <returns></returns>
        public override long getGTOffset()
        {
            long val = 0L;
            int MailboxData = 0;
            // Argument 1 selects this value. setGTVol writes item 0x11 with argument 1, and
            // getVol(RefVol5) snaps the result to the DDRRef5 list.
            this.Class_MSICPUService.getMailBoxData(0x10, 1, ref MailboxData);
            val = (MailboxData == 0) ? -1L : ((MailboxData < 0x333) ? 0x333L : ((MailboxData > 0x733) ? 0x733L : MailboxData));
            if (val >= 0L)
            {
                double d = Convert.ToDouble(val) / 1024.0;
                val = (long)(((d * 10000.0) + 5.0) / 10.0);
            }
            return (val >= 0) ? (val * 100) : val;
        }

        /// <summary>
        /// Gets the vol offset.
        /// </summary>
        /// <param name="Vol">The vol.</param>
        /// <returns></returns>
        public override long getVolOffset(int Vol)
        {
            long val = 0L;
            int MailboxData = 0;
            // Not clamped. A raw value of 0 or above is scaled like the others, so raw 51 gives
            // 0.0498 and (498+5)/10 = 50, returned as 5000. A negative raw value skips the scaling
            // but is still multiplied by 100, so -3 returns -300.
            this.Class_MSICPUService.getMailBoxOffsetData(Vol, ref MailboxData);
            val = MailboxData;
            if (val >= 0L)
            {
                double d = Convert.ToDouble(val) / 1024.0;
                val = (long)(((d * 10000.0) + 5.0) / 10.0);
            }
            return (val * 100);
        }

        /// <summary>
        /// Determines whether [is CPU over voltage].
        /// </summary>
        /// <returns></returns>
        public override long checkCPUOVSwitch()
        {
            return 0L;
        }

        /// <summary>
        /// Gets the temporary.
        /// </summary>
        /// <param name="Temp">The temporary.</param>
        /// <param name="bHWAction">if set to <c>true</c> [b HW action].</param>
        /// <returns></returns>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int ntemp = 0;
            // Each case returns a cached or live temperature. Ids without a case return 0.
            switch (Temp)
            {
                case 0x79:
                    // The CPU reading comes from Super I/O register 240. A value of 0 or 0xff
                    // counts as invalid and is replaced by the CPU service's Tjmax value minus its
                    // core temperature value.
                    if (bHWAction && (this.SystemInfor(0x79, 0) != ""))
                    {
                        this.m_CPUTemp = this.Class_PELRAVELSuperIOService.hw_GetnVolt(240);
                        if ((this.m_CPUTemp == 0) || (this.m_CPUTemp == 0xff))
                        {
                            this.m_CPUTemp = this.Class_MSICPUService.getCPUCoreTempTjmax() - this.Class_MSICPUService.getCPUCoreTemp();
                        }
                    }
                    ntemp = this.m_CPUTemp;
                    break;

                case 0x7a:
                    if (bHWAction && (this.SystemInfor(0x7a, 0) != ""))
                    {
                        // Readings of 0xff or more are ignored, and the previous system
                        // temperature is returned.
                        ntemp = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x90);
                        this.m_SYSTemp = (ntemp < 0xff) ? ntemp : this.m_SYSTemp;
                    }
                    ntemp = this.m_SYSTemp;
                    break;

                case 0x7b:
                    // Always 0, whatever bHWAction says.
                    ntemp = 0;
                    break;

                case 0x7c:
                    // Ids 0x7c and 0x7d query the CPU service on every call, whether or not
                    // bHWAction is set, and do not touch any cache.
                    ntemp = this.Class_MSICPUService.getCPUCoreTemp();
                    break;

                case 0x7d:
                    ntemp = this.Class_MSICPUService.getCPUCoreTempTjmax();
                    break;

                case 0x5b:
                    if (bHWAction && (this.SystemInfor(0x5b, 0) != ""))
                    {
                        this.m_MOSTemp1 = 20;
                    }
                    ntemp = this.m_MOSTemp1;
                    break;

                case 0x5c:
                    if (bHWAction && (this.SystemInfor(0x5c, 0) != ""))
                    {
                        this.m_MOSTemp2 = 0x19;
                    }
                    ntemp = this.m_MOSTemp2;
                    break;

                case 0x5d:
                    if (bHWAction && (this.SystemInfor(0x5d, 0) != ""))
                    {
                        this.m_MOSTemp3 = 30;
                    }
                    ntemp = this.m_MOSTemp3;
                    break;

                case 0x5e:
                    if (bHWAction && (this.SystemInfor(0x5e, 0) != ""))
                    {
                        this.m_MOSTemp4 = 0x23;
                    }
                    ntemp = this.m_MOSTemp4;
                    break;

                case 0x5f:
                    if (bHWAction && (this.SystemInfor(0x5f, 0) != ""))
                    {
                        this.m_MOSTemp5 = 40;
                    }
                    ntemp = this.m_MOSTemp5;
                    break;

                case 0x60:
                    if (bHWAction && (this.SystemInfor(0x60, 0) != ""))
                    {
                        this.m_MOSTemp6 = 0x2d;
                    }
                    ntemp = this.m_MOSTemp6;
                    break;

                case 0x61:
                    if (bHWAction && (this.SystemInfor(0x61, 0) != ""))
                    {
                        this.m_MOSTemp7 = 50;
                    }
                    ntemp = this.m_MOSTemp7;
                    break;

                case 0x62:
                    if (bHWAction && (this.SystemInfor(0x62, 0) != ""))
                    {
                        this.m_MOSTemp8 = 0x37;
                    }
                    ntemp = this.m_MOSTemp8;
                    break;

                case 0x63:
                    if (bHWAction && (this.SystemInfor(0x63, 0) != ""))
                    {
                        this.m_MOSTemp9 = 60;
                    }
                    ntemp = this.m_MOSTemp9;
                    break;

                case 100:
                    if (bHWAction && (this.SystemInfor(100, 0) != ""))
                    {
                        this.m_MOSTemp10 = 0x41;
                    }
                    ntemp = this.m_MOSTemp10;
                    break;
            }
            return ntemp;
        }

        /// <summary>
        /// Gets the vol count.
        /// </summary>
        /// <param name="Vol">The vol.</param>
        /// <param name="csItem">The cs item.</param>
        /// <returns></returns>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            // Clears csItem and refills it with display strings for the id's table. Ratios and
            // clock use one decimal, and voltage tables use value/100000 with four decimals, so
            // 120000 shows as 1.2000, formatted in the current culture.
            csItem.Clear();
            // count is set only for table-backed ids. For the PLL, fan threshold, phase and fan
            // duty ids the list is filled but 0 is returned, so the list length, not the return
            // value, carries the number of items there.
            int count = 0;
            switch (Vol)
            {
                case 0:
                    // GPURatio holds ints shown with one decimal, so 22 appears as 22.0.
                    count = this.vt.GPURatio.Count<int>();
                    for (int i = 0; i < count; i++)
                    {
                        string strItem = string.Format("{0:0.0}", this.vt.GPURatio[i]);
                        csItem.Insert(i, strItem);
                    }
                    break;

                case 3:
                    for (int m = 0; m < this.vt.PLLOverride.Count<string>(); m++)
                    {
                        csItem.Insert(m, this.vt.PLLOverride[m]);
                    }
                    break;

                case 4:
                    count = this.vt.RingRatio.Count<float>();
                    for (int j = 0; j < count; j++)
                    {
                        string str = string.Format("{0:0.0}", this.vt.RingRatio[j]);
                        // A -1 entry is the Auto choice and is shown as the word Auto instead of
                        // -1.0.
                        if (this.vt.RingRatio[j] == -1f)
                        {
                            str = "Auto";
                        }
                        csItem.Insert(j, str);
                    }
                    break;

                case 5:
                    count = this.vt.Multiplier.Count<float>();
                    for (int k = 0; k < count; k++)
                    {
                        string strItem = string.Format("{0:0.0}", this.vt.Multiplier[k]);
                        csItem.Insert(k, strItem);
                    }
                    break;

                case 6:
                    count = this.vt.FSB.Count<float>();
                    for (int n = 0; n < count; n++)
                    {
                        string strItem = string.Format("{0:0.0}", this.vt.FSB[n]);
                        csItem.Insert(n, strItem);
                    }
                    break;

                case 7:
                    count = this.vt.Vol1.Count<long>();
                    for (int i = 0; i < count; i++)
                    {
                        string strItem = "";
                        // -1 marks Auto. The format string has no placeholder, so the extra
                        // argument is ignored and the text is just Auto.
                        if (this.vt.Vol1[i] == -1L)
                        {
                            strItem = string.Format("Auto", this.vt.Vol1[i] / 100000.0);
                        }
                        else
                        {
                            strItem = string.Format("{0:0.0000}", this.vt.Vol1[i] / 100000.0);
                        }
                        csItem.Insert(i, strItem);
                    }
                    break;

                case 8:
                    count = this.vt.Vol2.Count<long>();
                    for (int i = 0; i < count; i++)
                    {
                        string strItem = "";
                        // Vol2 starts with its -1 Auto entry, so item 0 of this list is always
                        // Auto.
                        if (this.vt.Vol2[i] == -1L)
                        {
                            strItem = string.Format("Auto", this.vt.Vol2[i] / 100000.0);
                        }
                        else
                        {
                            strItem = string.Format("{0:0.0000}", this.vt.Vol2[i] / 100000.0);
                        }
                        csItem.Insert(i, strItem);
                    }
                    break;

                case 9:
                    count = this.vt.Vol3.Count<long>();
                    for (int i = 0; i < count; i++)
                    {
                        string strItem = "";
                        if (this.vt.Vol3[i] == -1L)
                        {
                            strItem = string.Format("Auto", this.vt.Vol3[i] / 100000.0);
                        }
                        else
                        {
                            strItem = string.Format("{0:0.0000}", this.vt.Vol3[i] / 100000.0);
                        }
                        csItem.Insert(i, strItem);
                    }
                    break;

                case 10:
                    count = this.vt.Vol4.Count<long>();
                    for (int i = 0; i < count; i++)
                    {
                        // Vol4 has no Auto entry. Its 163 entries rise from 0.7000 to 2.3200 in
                        // steps of 0.0100.
                        string strItem = string.Format("{0:0.0000}", this.vt.Vol4[i] / 100000.0);
                        csItem.Insert(i, strItem);
                    }
                    break;

                case 11:
                    count = this.vt.Vol5.Count<long>();
                    for (int i = 0; i < count; i++)
                    {
                        string strItem = string.Format("{0:0.0000}", this.vt.Vol5[i] / 100000.0);
                        csItem.Insert(i, strItem);
                    }
                    break;

                case 12:
                    count = this.vt.Vol6.Count<long>();
                    for (int i = 0; i < count; i++)
                    {
                        string strItem = string.Format("{0:0.0000}", this.vt.Vol6[i] / 100000.0);
                        csItem.Insert(i, strItem);
                    }
                    break;

                // The four reference ids 14 to 17 share the DDRRef table, so their lists are
                // identical.
                case 14:
                case 15:
                case 0x10:
                case 0x11:
                    count = this.vt.DDRRef.Count<long>();
                    for (int i = 0; i < count; i++)
                    {
                        string strItem = string.Format("{0:0.0000}", this.vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, strItem);
                    }
                    break;

                case 0x12:
                    count = this.vt.DDRRef5.Count<long>();
                    for (int i = 0; i < count; i++)
                    {
                        string strItem = "";
                        // DDRRef5 starts with a -1 Auto entry, like Vol2.
                        if (this.vt.DDRRef5[i] == -1L)
                        {
                            strItem = string.Format("Auto", this.vt.DDRRef5[i] / 100000.0);
                        }
                        else
                        {
                            strItem = string.Format("{0:0.0000}", this.vt.DDRRef5[i] / 100000.0);
                        }
                        csItem.Insert(i, strItem);
                    }
                    break;

                case 0x13:
                    count = this.vt.DDRRef6.Count<long>();
                    for (int i = 0; i < count; i++)
                    {
                        string strItem = string.Format("{0:0.0000}", this.vt.DDRRef6[i] / 100000.0);
                        csItem.Insert(i, strItem);
                    }
                    break;

                case 20:
                    count = this.vt.DDRRef7.Count<long>();
                    for (int i = 0; i < count; i++)
                    {
                        string strItem = string.Format("{0:0.0000}", this.vt.DDRRef7[i] / 100000.0);
                        csItem.Insert(i, strItem);
                    }
                    break;

                // All six offset ids list VolOffset1's entries. Every offset table holds 0 to
                // 99000 in steps of 100, so the captions line up with whichever table the id is
                // later read or written through.
                case 0x18:
                case 0x19:
                case 0x1a:
                case 0x1b:
                case 0x1c:
                case 0x1d:
                    count = this.vt.VolOffset1.Count<long>();
                    for (int i = 0; i < count; i++)
                    {
                        string strItem = string.Format("{0:0.0000}", this.vt.VolOffset1[i] / 100000.0);
                        csItem.Insert(i, strItem);
                    }
                    break;

                case 30:
                    // Fan threshold captions run from 100 rpm to 5000 rpm in steps of 100, and
                    // count stays 0.
                    for (int i = 0; i < this.csFanThreshold.Count<string>(); i++)
                    {
                        csItem.Insert(i, this.csFanThreshold[i]);
                    }
                    break;

                case 60:
                    // Phase 1 captions Auto and Disable. The return value stays 0.
                    for (int i = 0; i < this.csPhase1.Count<string>(); i++)
                    {
                        csItem.Insert(i, this.csPhase1[i]);
                    }
                    break;

                case 0x3d:
                case 0x3e:
                case 0x3f:
                case 0x40:
                case 0x41:
                    for (int i = 0; i < this.csPhase2To6.Count<string>(); i++)
                    {
                        csItem.Insert(i, this.csPhase2To6[i]);
                    }
                    break;

                case 0x35:
                case 0x36:
                case 0x37:
                case 0x38:
                case 0x39:
                case 0x3a:
                    // Six fan ids share the four duty captions 100, 75, 50 and 25. The position
                    // picked from this list is what setFanControl receives as pos.
                    for (int i = 0; i < this.csFanCtl.Count; i++)
                    {
                        csItem.Insert(i, this.csFanCtl[i]);
                    }
                    break;
            }
            return count;
        }

        /// <summary>
        /// Gets the CPU clock.
        /// </summary>
        /// <param name="bHWAction">if set to <c>true</c> [b HW action].</param>
        /// <returns></returns>
        public override double getCPUClock(bool bHWAction = false)
        {
            double d = 0;
            // Always asks the clock service, whatever bHWAction says, so a caller passing true and
            // then false gets two live reads.
            d = Class_PELRAVELClockService.GetClockValue();
            return d;
        }

        /// <summary>
        /// Sets the CPU clock.
        /// </summary>
        /// <param name="fsb">The FSB.</param>
        public override bool setCPUClock(double fsb, string blck="")
        {
            // Forwards fsb with an empty second argument, ignores blck, and reports false whatever
            // the service did.
            Class_PELRAVELClockService.SetClockValue(fsb, "");
            return false;
        }

        /// <summary>
        /// Sets the CPU mutilper.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="SetByBios">if set to <c>true</c> [set by bios].</param>
        public override void setCPUMutilper(float value, bool SetByBios = false)
        {
            this.Class_MSICPUService.setCPUMutilper(value, SetByBios);
        }

        /// <summary>
        /// Sets the ring mutilper.
        /// </summary>
        /// <param name="value">The value.</param>
        public override void setRingMutilper(float value)
        {
            this.Class_MSICPUService.setRingMutilper(value);
        }

        /// <summary>
        /// Sets the per-core CPU multipliers.
        /// </summary>
        public override void setCoreCPUMutilper(List<float> ratio)
        {
            // Passes m_CoreNo, so the core count must have been read first or the service receives
            // 0 cores.
            this.Class_MSICPUService.setCoreCPUMutilper(this.m_CoreNo, ratio);
        }

        public override void setCPUMutilperMailbox(float value)
        {
            uint result = 0;
            uint str = 0;

            // Writes a read command word to MSR 0x150 and reads the current value back. Bits 0–7
            // are cleared, and the remaining bits are written back to the same MSR under command
            // word 0x80000011.
            this.Class_PELRAVELCommService.writeMSR(0x150, 0, 0x80000010);
            result = this.Class_PELRAVELCommService.readMSR(0x150, ref str);
            result &= Convert.ToUInt32(0xffffff00);
            uint lo = result;
            this.Class_PELRAVELCommService.writeMSR(0x150, lo, (uint)0x80000011);
        }

        /// <summary>
        /// Sets the CPU limit.
        /// </summary>
        /// <param name="CurrentCoreRatio">The current core ratio.</param>
        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            // Uses the cached core count like the other per-core setters.
            this.Class_MSICPUService.setCoreCPURatiolimit(this.m_CoreNo, CurrentCoreRatio);
        }

        /// <summary>
        /// Gets the CPU fan.
        /// </summary>
        /// <param name="bHWAction">if set to <c>true</c> [b HW action].</param>
        /// <returns></returns>
        public override int getCPUFan(bool bHWAction = false)
        {
            int tempFanS = 0;
            // Reads fan register 0xc2 only when no fan write is in progress, the caller asked for
            // hardware, and the CPU Fan 1 label exists. Otherwise the cache is returned unchanged.
            if (!this.bsetFanControl && bHWAction)
            {
                if (this.SystemInfor(0x35, 0) != "")
                {
                    tempFanS = this.Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc2);
                    // The bound is exclusive, so 0x4443 is accepted and 0x4444 dropped.
                    if (tempFanS < 0x4444)
                    {
                        this.m_CPUFan = tempFanS;
                    }
                }
            }
            return this.m_CPUFan;
        }

        /// <summary>
        /// Same pattern as getCPUFan, with the CPU Fan 2 label and register 0xc0.
        /// </summary>
        public override int getCPUFan2(bool bHWAction = false)
        {
            int tempFanS = 0;
            if (!this.bsetFanControl && bHWAction)
            {
                if (this.SystemInfor(0x36, 0) != "")
                {
                    tempFanS = this.Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc0);
                    if (tempFanS < 0x4444)
                    {
                        this.m_CPUFan2 = tempFanS;
                    }
                }
            }
            return this.m_CPUFan2;
        }

        /// <summary>
        /// Same pattern, with the System Fan 1 label and register 0xc4.
        /// </summary>
        public override int getSYSFan1(bool bHWAction = false)
        {
            int tempFanS = 0;
            if (!this.bsetFanControl && bHWAction)
            {
                if (this.SystemInfor(0x37, 0) != "")
                {
                    tempFanS = this.Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc4);
                    if (tempFanS < 0x4444)
                    {
                        this.m_SYSFan1 = tempFanS;
                    }
                }
            }
            return this.m_SYSFan1;
        }

        /// <summary>
        /// Same pattern, with the System Fan 2 label and register 0xc6.
        /// </summary>
        public override int getSYSFan2(bool bHWAction = false)
        {
            int tempFanS = 0;
            if (!this.bsetFanControl && bHWAction)
            {
                if (this.SystemInfor(0x38, 0) != "")
                {
                    tempFanS = this.Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc6);
                    if (tempFanS < 0x4444)
                    {
                        this.m_SYSFan2 = tempFanS;
                    }
                }
            }
            return this.m_SYSFan2;
        }

        /// <summary>
        /// Same pattern, with the System Fan 3 label and register 0xc8.
        /// </summary>
        public override int getSYSFan3(bool bHWAction = false)
        {
            int tempFanS = 0;
            if (!this.bsetFanControl && bHWAction)
            {
                if (this.SystemInfor(0x39, 0) != "")
                {
                    tempFanS = this.Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc8);
                    if (tempFanS < 0x4444)
                    {
                        this.m_SYSFan3 = tempFanS;
                    }
                }
            }
            return this.m_SYSFan3;
        }

        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction && (this.SystemInfor(0x3a, 0) != ""))
            {
                this.m_SYSFan4 = this.Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc0);
            }
            // The cache is stored as read and clamped only on return: a value above 0x4444 returns
            // 0, while exactly 0x4444 passes through.
            return ((this.m_SYSFan4 > 0x4444) ? 0 : this.m_SYSFan4);
        }

        public override int getSYSFan5(bool bHWAction = false)
        {
            // Resets the cache and returns 0 on every call.
            return (this.m_SYSFan5 = 0);
        }

        /// <summary>
        /// Gets the vol.
        /// </summary>
        /// <param name="Vol">The vol.</param>
        /// <param name="bHWAction">if set to <c>true</c> [b HW action].</param>
        /// <returns></returns>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float result = 0f;
            // Takes FREQUENCY members, not small item ids, so a value such as 7 matches no case
            // and returns 0 with pos1 at 0. pos1 is reset here, so a call with bHWAction false
            // reports position 0 in every case.
            pos1 = 0;
            byte tmpP = 0;
            switch (((FREQUENCY) Vol))
            {
                case FREQUENCY.GPU_FRE:
                    {
                        if (bHWAction && (this.SystemInfor(1, 0) != ""))
                        {
                            int tmpG = 0;
                            // The memory value is multiplied by half the CPU clock. If the first
                            // clock read is 0, 100 is used, otherwise a second read supplies the
                            // clock. The product is stored times 100000 so the final division
                            // cancels, and 24 at 100 returns 1200.
                            tmpG = Class_PELRAVELCommService.readMemory(0xfed15949);
                            double cpuClock = (this.getCPUClock(true) == 0) ? 100 : this.getCPUClock(false);
                            this.m_GPUFrequency = tmpG * ((float) (cpuClock / 2.0)) * 100000f;
                        }
                        result = this.m_GPUFrequency;
                        break;
                    }
                case FREQUENCY.GPU_RATIO:
                    if (bHWAction && (this.SystemInfor(1, 0) != ""))
                    {
                        int tmpG = 0;
                        tmpG = Class_PELRAVELCommService.readMemory(0xfed15949);
                        // pos1 is the raw value's index in GPURatio, or -1 when the value is not
                        // listed. The float return is pos1/100000.
                        pos1 = this.vt.GPURatio.IndexOf(tmpG);
                    }
                    result = pos1;
                    break;

                case FREQUENCY.RING_RATIO:
                    if (bHWAction && (this.SystemInfor(4, 0) != ""))
                    {
                        float Ring = this.getRingsetMutilper(true);
                        // A ring multiplier of 0 or 80 stands for Auto and is looked up as the -1
                        // entry. The read also refreshes the shared ring multiplier cache.
                        float Ring2 = ((Ring == 0f) || (Ring == 80f)) ? -1f : Ring;
                        pos1 = this.vt.RingRatio.IndexOf(Ring2);
                    }
                    result = pos1;
                    break;

                case FREQUENCY.Vol1:
                    if (bHWAction && (this.SystemInfor(7, 0) != ""))
                    {
                        this.m_Vol1 = this.getSVIDOffset();
                        // Picks the table entry nearest the mailbox value by absolute difference.
                        // OrderBy is stable, so a tie goes to the lower index. Vol1 index i holds
                        // 120000 + 100i, so 180000 lands on index 600.
                        pos1 = this.vt.Vol1.IndexOf((long)this.vt.Vol1.OrderBy<long, int>((Func<long, int>)((p => GetVoltageDiscount(this.m_Vol1, p)))).First<long>());
                        if (pos1 >= 0 && pos1 < this.vt.Vol1.Count)
                            this.m_Vol1 = this.vt.Vol1[pos1];
                    }
                    result = this.m_Vol1;
                    break;

                case FREQUENCY.Vol2:
                    if (bHWAction && (this.SystemInfor(8, 0) != ""))
                    {
                        // A mailbox raw 0 arrives as 0 + (-1), and its nearest entry is the -1
                        // Auto entry at index 0. Other values land on the 100-step part, where
                        // index = (value - 80000)/100 + 1, so 120000 is index 401.
                        this.m_Vol2 = this.getVCoreVID() + this.getVCoreOffset();
                        pos1 = this.vt.Vol2.IndexOf(this.vt.Vol2.OrderBy<long, int>((Func<long, int>)((p => GetVoltageDiscount(this.m_Vol2, p)))).First<long>());
                        if (pos1 >= 0 && pos1 < this.vt.Vol2.Count)
                            this.m_Vol2 = this.vt.Vol2[pos1];
                    }
                    result = this.m_Vol2;
                    break;

                case FREQUENCY.Vol3:
                    if (bHWAction && (this.SystemInfor(9, 0) != ""))
                    {
                        // Same snapping as Vol2 on the Vol3 table, with the ring offset's -1 also
                        // mapping to Auto.
                        this.m_Vol3 = this.getRingOffset();
                        pos1 = this.vt.Vol3.IndexOf(this.vt.Vol3.OrderBy<long, int>((Func<long, int>)((p => GetVoltageDiscount(this.m_Vol3, p)))).First<long>());
                        if (pos1 >= 0 && pos1 < this.vt.Vol3.Count)
                            this.m_Vol3 = this.vt.Vol3[pos1];
                    }
                    result = this.m_Vol3;
                    break;

                case FREQUENCY.Vol4:
                    if (bHWAction && (this.SystemInfor(10, 0) != ""))
                    {
                        // SMBus device 0x26 register 2 holds the regulator code, and 0x40 is read
                        // as code 0. The code's position in Vol4ToSMBVal is the table index, so
                        // code 0 is index 35, 105000 (shown as 1.0500). An unknown code leaves
                        // pos1 at -1 and the cache unchanged.
                        tmpP = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 2));
                        tmpP = (tmpP == 0x40) ? ((byte) 0) : tmpP;
                        pos1 = this.vt.Vol4ToSMBVal.IndexOf((int) tmpP);
                        if (pos1 >= 0 && pos1 < this.vt.Vol4.Count())
                            this.m_Vol4 = this.vt.Vol4[pos1];
                    }
                    result = this.m_Vol4;
                    break;

                case FREQUENCY.Vol5:
                    if (bHWAction && (this.SystemInfor(11, 0) != ""))
                    {
                        // Register 3 on the same device. Code 0 sits at index 70, 150000.
                        tmpP = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 3));
                        tmpP = (tmpP == 0x40) ? ((byte) 0) : tmpP;
                        pos1 = this.vt.Vol5ToSMBVal.IndexOf((int) tmpP);
                        if (pos1 >= 0 && pos1 < this.vt.Vol5.Count())
                            this.m_Vol5 = this.vt.Vol5[pos1];
                    }
                    result = this.m_Vol5;
                    break;

                case FREQUENCY.Vol6:
                    if (bHWAction && (this.SystemInfor(12, 0) != ""))
                    {
                        // Register 1 on the same device. Code 0 sits at index 126, 150000.
                        tmpP = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 1));
                        tmpP = (tmpP == 0x40) ? ((byte) 0) : tmpP;
                        pos1 = this.vt.Vol6ToSMBVal.IndexOf((int) tmpP);
                        if (pos1 >= 0 && pos1 < this.vt.Vol6.Count())
                            this.m_Vol6 = this.vt.Vol6[pos1];
                    }
                    result = this.m_Vol6;
                    break;

                case FREQUENCY.RefVol1:
                    if (bHWAction && (this.SystemInfor(14, 0) != ""))
                    {
                        // RefVol1 and RefVol2 read device 0x26 registers 2 and 3, the same
                        // registers as Vol4 and Vol5, while RefVol3 and RefVol4 read device 40
                        // registers 1 and 2. All four share DDRRefToSMBVal and DDRRef.
                        tmpP = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 2));
                        tmpP = (tmpP == 0x40) ? ((byte) 0) : tmpP;
                        pos1 = this.vt.DDRRefToSMBVal.IndexOf((int) tmpP);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef.Count())
                            this.m_RefVol1 = this.vt.DDRRef[pos1];
                    }
                    result = this.m_RefVol1;
                    break;

                case FREQUENCY.RefVol2:
                    if (bHWAction && (this.SystemInfor(15, 0) != ""))
                    {
                        tmpP = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 3));
                        tmpP = (tmpP == 0x40) ? ((byte) 0) : tmpP;
                        pos1 = this.vt.DDRRefToSMBVal.IndexOf((int) tmpP);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef.Count())
                            this.m_RefVol2 = this.vt.DDRRef[pos1];
                    }
                    result = this.m_RefVol2;
                    break;

                case FREQUENCY.RefVol3:
                    if (bHWAction && (this.SystemInfor(0x10, 0) != ""))
                    {
                        tmpP = Convert.ToByte(Class_MSISMBService.ByteRead(40, 1));
                        tmpP = (tmpP == 0x40) ? ((byte) 0) : tmpP;
                        pos1 = this.vt.DDRRefToSMBVal.IndexOf((int) tmpP);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef.Count())
                            this.m_RefVol3 = this.vt.DDRRef[pos1];
                    }
                    result = this.m_RefVol3;
                    break;

                case FREQUENCY.RefVol4:
                    if (bHWAction && (this.SystemInfor(0x11, 0) != ""))
                    {
                        tmpP = Convert.ToByte(Class_MSISMBService.ByteRead(40, 2));
                        tmpP = (tmpP == 0x40) ? ((byte) 0) : tmpP;
                        pos1 = this.vt.DDRRefToSMBVal.IndexOf((int) tmpP);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef.Count())
                            this.m_RefVol4 = this.vt.DDRRef[pos1];
                    }
                    result = this.m_RefVol4;
                    break;

                case FREQUENCY.RefVol5:
                    if (bHWAction && (this.SystemInfor(0x12, 0) != ""))
                    {
                        // The GT offset snaps to the DDRRef5 table the same way Vol2 does, so a
                        // mailbox raw 0 becomes the Auto entry at index 0.
                        this.m_RefVol5 = this.getGTOffset();
                        pos1 = this.vt.DDRRef5.IndexOf(this.vt.DDRRef5.OrderBy<long, int>((Func<long, int>)((p => GetVoltageDiscount(this.m_RefVol5, p)))).First<long>());
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef5.Count)
                            this.m_RefVol5 = this.vt.DDRRef5[pos1];
                    }
                    result = this.m_RefVol5;
                    break;

                case FREQUENCY.RefVol6:
                    if (bHWAction && (this.SystemInfor(0x13, 0) != ""))
                    {
                        // Device 0x20 register 1, with no 0x40 remap. Code n is index n and holds
                        // 180000 + 1000n, so code 20 reads as 2.0000.
                        tmpP = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 1));
                        pos1 = this.vt.DDRRef6ToSMBVal.IndexOf((int) tmpP);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef6.Count())
                            this.m_RefVol6 = this.vt.DDRRef6[pos1];
                    }
                    result = this.m_RefVol6;
                    break;

                case FREQUENCY.RefVol7:
                    if (bHWAction && (this.SystemInfor(20, 0) != ""))
                    {
                        // Register 2 on device 0x20. Code n maps to 90000 + 1000n.
                        tmpP = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 2));
                        pos1 = this.vt.DDRRef7ToSMBVal.IndexOf((int) tmpP);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef7.Count())
                            this.m_RefVol7 = this.vt.DDRRef7[pos1];
                    }
                    result = this.m_RefVol7;
                    break;

                case FREQUENCY.VolOffset1:
                    if (bHWAction && (this.SystemInfor(0x18, 0) != ""))
                    {
                        // VolOffset1 to VolOffset6 use mailbox offset slots 0, 2, 1, 3, 4 and 5,
                        // the same order setVol writes. Nothing is snapped: pos1 is the exact
                        // match in the 100-step table, or -1 when there is none.
                        this.m_VolOffset1 = this.getVolOffset(0);
                        pos1 = this.vt.VolOffset1.IndexOf((int) this.m_VolOffset1);
                    }
                    result = this.m_VolOffset1;
                    break;

                case FREQUENCY.VolOffset2:
                    if (bHWAction && (this.SystemInfor(0x19, 0) != ""))
                    {
                        this.m_VolOffset2 = this.getVolOffset(2);
                        pos1 = this.vt.VolOffset2.IndexOf((int) this.m_VolOffset2);
                    }
                    result = this.m_VolOffset2;
                    break;

                case FREQUENCY.VolOffset3:
                    if (bHWAction && (this.SystemInfor(0x1a, 0) != ""))
                    {
                        this.m_VolOffset3 = this.getVolOffset(1);
                        pos1 = this.vt.VolOffset3.IndexOf((int) this.m_VolOffset3);
                    }
                    result = this.m_VolOffset3;
                    break;

                case FREQUENCY.VolOffset4:
                    if (bHWAction && (this.SystemInfor(0x1b, 0) != ""))
                    {
                        this.m_VolOffset4 = this.getVolOffset(3);
                        pos1 = this.vt.VolOffset4.IndexOf((int) this.m_VolOffset4);
                    }
                    result = this.m_VolOffset4;
                    break;

                case FREQUENCY.VolOffset5:
                    if (bHWAction && (this.SystemInfor(0x1c, 0) != ""))
                    {
                        this.m_VolOffset5 = this.getVolOffset(4);
                        pos1 = this.vt.VolOffset5.IndexOf((int) this.m_VolOffset5);
                    }
                    result = this.m_VolOffset5;
                    break;

                case FREQUENCY.VolOffset6:
                    if (bHWAction && (this.SystemInfor(0x1d, 0) != ""))
                    {
                        this.m_VolOffset6 = this.getVolOffset(5);
                        pos1 = this.vt.VolOffset6.IndexOf((int) this.m_VolOffset6);
                    }
                    result = this.m_VolOffset6;
                    break;

                case FREQUENCY.HWVol1:
                    if (bHWAction && (this.SystemInfor(0x27, 0) != ""))
                    {
                        // Super I/O voltage 0x8b, read once with no retry. The return works out to
                        // raw/1000, so 1050 reads as 1.05.
                        this.m_HWVol1 = (float) this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x8b);
                    }
                    result = this.m_HWVol1 * 100f;
                    break;

                case FREQUENCY.HWVol2:
                    if (bHWAction && (this.SystemInfor(40, 0) != ""))
                    {
                        int count = 0;
                        // Reads up to seven times while the value is 0 or below. count advances
                        // after each read, and the seventh read, made with count 6, breaks out.
                        // The doubled raw value, such as 600 × 2 = 1200, returns 1.2.
                        do
                        {
                            this.m_HWVol2 = ((float) this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x8d)) * 2f;
                            if (count > 5)
                            {
                                break;
                            }
                            count++;
                        }
                        while (this.m_HWVol2 <= 0f);
                    }
                    result = this.m_HWVol2 * 100f;
                    break;

                case FREQUENCY.HWVol3:
                    if (bHWAction && (this.SystemInfor(0x29, 0) != ""))
                    {
                        int count = 0;
                        do
                        {
                            // Register 0x8c, same retry loop, without doubling.
                            this.m_HWVol3 = (float) this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x8c);
                            if (count > 5)
                            {
                                break;
                            }
                            count++;
                        }
                        while (this.m_HWVol3 <= 0f);
                    }
                    result = this.m_HWVol3 * 100f;
                    break;

                case FREQUENCY.HWVol4:
                    if (bHWAction && (this.SystemInfor(0x2a, 0) != ""))
                    {
                        int count = 0;
                        do
                        {
                            // Register 0x85, same retry loop, without doubling.
                            this.m_HWVol4 = (float) this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x85);
                            if (count > 5)
                            {
                                break;
                            }
                            count++;
                        }
                        while (this.m_HWVol4 <= 0f);
                    }
                    result = this.m_HWVol4 * 100f;
                    break;

                case FREQUENCY.HWVol5:
                    if (bHWAction && (this.SystemInfor(0x2b, 0) != ""))
                    {
                        int count = 0;
                        do
                        {
                            // Register 0x80, doubled like HWVol2.
                            this.m_HWVol5 = ((float) this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x80)) * 2f;
                            if (count > 5)
                            {
                                break;
                            }
                            count++;
                        }
                        while (this.m_HWVol5 <= 0f);
                    }
                    result = this.m_HWVol5 * 100f;
                    break;

                case FREQUENCY.HWVol6:
                    if (bHWAction && (this.SystemInfor(0x2c, 0) != ""))
                    {
                        int count = 0;
                        do
                        {
                            // Register 0x86, same retry loop, without doubling.
                            this.m_HWVol6 = (float) this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (count > 5)
                            {
                                break;
                            }
                            count++;
                        }
                        while (this.m_HWVol6 <= 0f);
                    }
                    result = this.m_HWVol6 * 100f;
                    break;

                case FREQUENCY.HWVol7:
                    if (bHWAction && (this.SystemInfor(0x2d, 0) != ""))
                    {
                        int count = 0;
                        do
                        {
                            this.m_HWVol7 = (float) this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (count > 5)
                            {
                                break;
                            }
                            count++;
                        }
                        while (this.m_HWVol7 <= 0f);
                    }
                    result = this.m_HWVol7 * 100f;
                    break;
            }
            // Applies to every case, voltage and ratio alike, which is why the ratio cases' float
            // return is pos1/100000.
            result = result / 100000f;
            return result;
        }

        /// <summary>
        /// Gets the default vol.
        /// </summary>
        /// <param name="Vol">The vol.</param>
        /// <returns></returns>
        public override double getVolDefault(int Vol)
        {
            // Returns the list position of the default choice for a FREQUENCY member as a double.
            // It stays -1 when nothing matches or the member has no case, and no hardware is
            // written.
            double pos1 = -1;
            switch ((FREQUENCY) Vol)
            {
                case FREQUENCY.RING_RATIO:
                    {
                        float Ring = 0f;
                        Ring = this.getDefaultRingMutilper();
                        // A default ring multiplier of 0 or 80 means Auto, index 0. Any other
                        // value is truncated and looked up, giving -1 if it is absent.
                        if (((int) Ring) == 0)
                        {
                            pos1 = 0;
                            break;
                        }
                        else if (((int) Ring) == 80)
                        {
                            pos1 = 0;
                            break;
                        }
                        pos1 = (this.vt.RingRatio.IndexOf((float)((int)Ring)));
                        break;
                    }
                case FREQUENCY.CPU_RATIO:
                    int MaxRatio = 0, MinRatio = 0;
                    // The default CPU ratio is the position of the maximum non-turbo ratio in the
                    // Multiplier list.
                    this.Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref MaxRatio, ref MinRatio);
                    pos1 = this.vt.Multiplier.IndexOf((float)MaxRatio);
                    break;

                case FREQUENCY.GPU_RATIO:
                    if (this.SystemInfor(1, 0) != "")
                    {
                        int tmpG = 0;
                        // Reads a different address from the one getVol uses for the current GPU
                        // ratio, and looks the value up in GPURatio.
                        tmpG = Class_PELRAVELCommService.readMemory(0xfed15998);
                        pos1 = this.vt.GPURatio.IndexOf(tmpG);
                    }
                    break;
                case FREQUENCY.Vol1:
                    // The default is 180000 (0x2bf20), index 600 in the table that starts at
                    // 120000. A table whose first entry is negative would look for -1 instead.
                    long offset = 0x2bf20;
                    if (vt.Vol1[0] < 0) offset = -1;
                    pos1 = this.vt.Vol1.IndexOf(offset);
                    break;

                case FREQUENCY.Vol2:
                    // Vol2 starts with -1, so the default becomes -1 and the returned index is 0,
                    // the Auto entry. 120000 (0x1d4c0) would be used only for a table without that
                    // entry.
                    long offset2 = 0x1d4c0;
                    if (vt.Vol2[0] < 0) offset2 = -1;
                    pos1 = this.vt.Vol2.IndexOf(offset2);
                    break;

                case FREQUENCY.Vol3:
                    long offset3 = 0x1d4c0;
                    // Same rule as Vol2 on the Vol3 table.
                    if (vt.Vol3[0] < 0)
                        offset3 = -1;
                    pos1 = this.vt.Vol3.IndexOf(offset3);
                    break;

                case FREQUENCY.Vol4:
                    // The default is the position of regulator code 0: 35 for Vol4, 70 for Vol5
                    // and 126 for Vol6, the number of codes in each table's first loop.
                    pos1 = this.vt.Vol4ToSMBVal.IndexOf(0);
                    break;

                case FREQUENCY.Vol5:
                    pos1 = this.vt.Vol5ToSMBVal.IndexOf(0);
                    break;

                case FREQUENCY.Vol6:
                    pos1 = this.vt.Vol6ToSMBVal.IndexOf(0);
                    break;

                case FREQUENCY.RefVol1:
                case FREQUENCY.RefVol2:
                case FREQUENCY.RefVol3:
                case FREQUENCY.RefVol4:
                    // The four reference ids share one table, where code 0 sits at index 126 with
                    // value 75000.
                    pos1 = this.vt.DDRRefToSMBVal.IndexOf(0);
                    break;

                case FREQUENCY.RefVol5:
                    long dvalue = 0x186a0;
                    // DDRRef5 starts with -1, so its default is the Auto entry at index 0 rather
                    // than 100000 (0x186a0).
                    if (vt.DDRRef5[0] < 0)
                        dvalue = -1;
                    pos1 = this.vt.DDRRef5.IndexOf(dvalue);
                    break;

                case FREQUENCY.RefVol6:
                    // RefVol6 and RefVol7 list codes from 0 upward, so code 0 is index 0.
                    pos1 = this.vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;

                case FREQUENCY.RefVol7:
                    pos1 = this.vt.DDRRef7ToSMBVal.IndexOf(0);
                    break;

                case FREQUENCY.VolOffset1:
                case FREQUENCY.VolOffset2:
                case FREQUENCY.VolOffset3:
                case FREQUENCY.VolOffset4:
                case FREQUENCY.VolOffset5:
                case FREQUENCY.VolOffset6:
                    // All six offsets return VolOffset2's position of 0, which is index 0 in every
                    // offset table.
                    pos1 = this.vt.VolOffset2.IndexOf(0L);
                    break;
            }
            return pos1;
        }

        /// <summary>
        /// Determines whether [is warning level] [the specified pos].
        /// </summary>
        /// <param name="pos">The position.</param>
        /// <param name="Vtype">The vtype.</param>
        /// <returns></returns>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            // True when the entry at pos reaches the item's upper limit. The hex constants equal
            // the VOLTAGE_THRESHOLD uppers: 0x38270 = 230000, 0x1FBD0 = 130000, 0x2BF20 = 180000,
            // 0x13880 = 80000. pos is not range-checked, so an index outside the table throws, and
            // ids without a case return false.
            bool ret = false;
            switch (Vtype)
            {
                case 6:
                    // Only values strictly outside 97–103 warn, so 97 and 103 themselves do not.
                    if ((this.vt.FSB[pos] > 103f) || (this.vt.FSB[pos] < 97f))
                    {
                        ret = true;
                    }
                    break;

                case 7:
                    if (this.vt.Vol1[pos] >= 0x38270L)
                    {
                        ret = true;
                    }
                    break;

                case 8:
                    if (this.vt.Vol2[pos] >= 0x1FBD0L)
                    {
                        ret = true;
                    }
                    break;

                case 9:
                    if (this.vt.Vol3[pos] >= 0x1D4C0L)
                    {
                        ret = true;
                    }
                    break;

                case 10:
                    if (this.vt.Vol4[pos] >= 0x1FBD0L)
                    {
                        ret = true;
                    }
                    break;

                case 11:
                    if (this.vt.Vol5[pos] >= 0x2BF20L)
                    {
                        ret = true;
                    }
                    break;

                case 12:
                    if (this.vt.Vol6[pos] >= 0x2BF20L)
                    {
                        ret = true;
                    }
                    break;

                case 14:
                case 15:
                case 0x10:
                case 0x11:
                    if (this.vt.DDRRef[pos] >= 0x13880L)
                    {
                        ret = true;
                    }
                    break;

                case 0x12:
                    if (this.vt.DDRRef5[pos] >= 0x1d4c0L)
                    {
                        ret = true;
                    }
                    break;

                case 0x13:
                    if (this.vt.DDRRef6[pos] >= 0x30d40L)
                    {
                        ret = true;
                    }
                    break;

                case 20:
                    if (this.vt.DDRRef7[pos] >= 0x1ADB0L)
                    {
                        ret = true;
                    }
                    break;

                // Ids 0x18 and 0x19 both test VolOffset2 at 5000 (0.0500). 0x1a tests VolOffset3
                // at 10000, and 0x1b–0x1d test VolOffset4 at 20000.
                case 0x18:
                case 0x19:
                    if (this.vt.VolOffset2[pos] >= 0x1388L)
                    {
                        ret = true;
                    }
                    break;

                case 0x1a:
                    if (this.vt.VolOffset3[pos] >= 0x2710L)
                    {
                        ret = true;
                    }
                    break;

                case 0x1b:
                case 0x1c:
                case 0x1d:
                    if (this.vt.VolOffset4[pos] >= 0x4e20L)
                    {
                        ret = true;
                    }
                    break;

            }
            return ret;
        }

        /// <summary>
        /// Gets the level of the warning.
        /// </summary>
        /// <param name="Vtype">The vtype.</param>
        /// <param name="minIndex">The lowest index.</param>
        /// <param name="maxIndex">The highest index before the warning level.</param>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            // Sets a slider range: minIndex 0 and maxIndex at the entry nearest the item's upper
            // limit, found by ordering the whole table by distance and taking the first. Ids
            // without a case leave both arguments unchanged, and an empty table makes First throw.
            string strVol;
            int pos;
            switch (Vtype)
            {
                case 6:
                    // Uses the exact positions of 97 and 103 when present, otherwise the first and
                    // last entries.
                    minIndex = (this.vt.FSB.IndexOf(97f) > -1) ? this.vt.FSB.IndexOf(97f) : 0;
                    maxIndex = (this.vt.FSB.IndexOf(103f) > -1) ? this.vt.FSB.IndexOf(103f) : (this.vt.FSB.Count - 1);
                    break;

                case 7:
                    // The nearest value goes through a string and back to an int before the
                    // lookup. Nearest to 230000 in Vol1 is index 1100, since 120000 + 1100 × 100 =
                    // 230000.
                    strVol = this.vt.Vol1.OrderBy(a => GetVoltageDiscount(230000, a)).First().ToString();
                    pos = (int)Convert.ToDouble(strVol);
                    if (this.vt.Vol1.IndexOf(pos) > -1)
                        maxIndex = this.vt.Vol1.IndexOf(pos);
                    else
                        maxIndex = 0;
                    minIndex = 0;                   
                    break;

                case 8:
                    // Nearest to 130000 in Vol2 is 130000 itself at index 501, because index 0 is
                    // Auto and index i ≥ 1 holds 80000 + 100(i - 1).
                    pos = (int)this.vt.Vol2.OrderBy(a => GetVoltageDiscount(130000, a)).First();
                    if (this.vt.Vol2.IndexOf(pos) > -1)
                        maxIndex = this.vt.Vol2.IndexOf(pos);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case 9:
                    pos = (int)this.vt.Vol3.OrderBy(a => GetVoltageDiscount(120000, a)).First();
                    if (this.vt.Vol3.IndexOf(pos) > -1)
                        maxIndex = this.vt.Vol3.IndexOf(pos);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case 10:
                    // Nearest to 130000 in Vol4 is code 25 at index 60, since index 35 holds
                    // 105000 and each step adds 1000.
                    pos = (int)this.vt.Vol4.OrderBy(a => GetVoltageDiscount(130000, a)).First();
                    if (this.vt.Vol4.IndexOf(pos) > -1)
                        maxIndex = this.vt.Vol4.IndexOf(pos);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case 11:
                    // Nearest to 180000 is index 100, 30 steps above code 0's 150000 at index 70.
                    pos = (int)this.vt.Vol5.OrderBy(a => GetVoltageDiscount(180000, a)).First();
                    if (this.vt.Vol5.IndexOf(pos) > -1)
                        maxIndex = this.vt.Vol5.IndexOf(pos);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case 12:
                    // Nearest to 180000 is index 156, 30 steps above code 0 at index 126.
                    pos = (int)this.vt.Vol6.OrderBy(a => GetVoltageDiscount(180000, a)).First();
                    if (this.vt.Vol6.IndexOf(pos) > -1)
                        maxIndex = this.vt.Vol6.IndexOf(pos);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case 14:
                case 15:
                case 16:
                case 17:
                    // Nearest to 80000 is index 136, code 0x89: 75500 at index 127 plus nine steps
                    // of 500.
                    pos = (int)this.vt.DDRRef.OrderBy(a => GetVoltageDiscount(80000, a)).First();
                    if (this.vt.DDRRef.IndexOf(pos) > -1)
                        maxIndex = this.vt.DDRRef.IndexOf(pos);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case 0x12:
                    // Same table shape as Vol2, so 120000 is index 401.
                    pos = (int)this.vt.DDRRef5.OrderBy(a => GetVoltageDiscount(120000, a)).First();
                    if (this.vt.DDRRef5.IndexOf(pos) > -1)
                        maxIndex = this.vt.DDRRef5.IndexOf(pos);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case 0x13:
                    // Nearest to 200000 is index 20 here, and nearest to 110000 is also index 20
                    // in DDRRef7.
                    pos = (int)this.vt.DDRRef6.OrderBy(a => GetVoltageDiscount(200000, a)).First();
                    if (this.vt.DDRRef6.IndexOf(pos) > -1)
                        maxIndex = this.vt.DDRRef6.IndexOf(pos);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case 20:
                    pos = (int)this.vt.DDRRef7.OrderBy(a => GetVoltageDiscount(110000, a)).First();
                    if (this.vt.DDRRef7.IndexOf(pos) > -1)
                        maxIndex = this.vt.DDRRef7.IndexOf(pos);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case 0x18:
                case 0x19:
                    // Offset tables fall back to the last index, not 0, when the lookup fails. The
                    // nearest entries are index 50 for 5000, 100 for 10000 and 200 for 20000.
                    pos = (int)this.vt.VolOffset1.OrderBy(a => GetVoltageDiscount(5000, a)).First();
                    if (this.vt.VolOffset1.IndexOf(pos) > -1)
                        maxIndex = this.vt.VolOffset1.IndexOf(pos);
                    else
                        maxIndex = this.vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;

                case 0x1a:
                    pos = (int)this.vt.VolOffset3.OrderBy(a => GetVoltageDiscount(10000, a)).First();
                    if (this.vt.VolOffset3.IndexOf(pos) > -1)
                        maxIndex = this.vt.VolOffset3.IndexOf(pos);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;

                case 0x1b:
                case 0x1c:
                case 0x1d:
                    pos = (int)this.vt.VolOffset4.OrderBy(a => GetVoltageDiscount(20000, a)).First();
                    if (this.vt.VolOffset4.IndexOf(pos) > -1)
                        maxIndex = this.vt.VolOffset4.IndexOf(pos);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Absolute difference |a - b|, computed as sqrt(diff²) in double and cast back. Both
        /// values go through Convert.ToInt32, which throws OverflowException outside the int range.
        /// As an OrderBy key it ranks table entries by closeness, so a=130000, b=129900 gives 100.
        /// </summary>
        private int GetVoltageDiscount(long a, long b)
        {
            int tmpA = Convert.ToInt32(a) - Convert.ToInt32(b);
            double pwr1 = Math.Pow(tmpA, 2);
            double sqrt1 = Math.Sqrt(pwr1);
            return (int)sqrt1;
        }

        /// <summary>
        /// Gets the GPU sensor volt.
        /// </summary>
        /// <param name="bHWAction">if set to <c>true</c> [b HW action].</param>
        /// <returns></returns>
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                // Register 0x8b over 1000, read once with no retry, so 1050 gives 1.05. HWVol1
                // reads the same register.
                this.m_GPUSensorVolt = ((float) this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x8b)) / 1000f;
            }
            return this.m_GPUSensorVolt;
        }

        /// <summary>
        /// Gets the CPU sensor volt.
        /// </summary>
        /// <param name="bHWAction">if set to <c>true</c> [b HW action].</param>
        /// <returns></returns>
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                // Up to seven reads of register 0x8a while the value is 0 or below. The last read
                // stands even if it is still 0, so 1200 gives 1.2.
                int count = 0;
                do
                {
                    this.m_CPUSensorVolt = ((float) this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x8a)) / 1000f;
                    if (count > 5)
                    {
                        break;
                    }
                    count++;
                }
                while (this.m_CPUSensorVolt <= 0f);
            }
            return this.m_CPUSensorVolt;
        }

        /// <summary>
        /// Gets the 33 sensor volt.
        /// </summary>
        /// <param name="bHWAction">if set to <c>true</c> [b HW action].</param>
        /// <returns></returns>
        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int count = 0;
                do
                {
                    // Raw over 1000 times 2, so 1700 gives 3.4. The same seven-read retry applies.
                    this.m_33SensorVolt = (((float) this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x83)) / 1000f) * 2f;
                    if (count > 5)
                    {
                        break;
                    }
                    count++;
                }
                while (this.m_33SensorVolt <= 0f);
            }
            return this.m_33SensorVolt;
        }

        /// <summary>
        /// Gets the 5 sensor volt.
        /// </summary>
        /// <param name="bHWAction">if set to <c>true</c> [b HW action].</param>
        /// <returns></returns>
        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int count = 0;
                do
                {
                    // Raw over 1000 times 5, so 1000 gives 5.0.
                    this.m_5SensorVolt = (((float) this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x81)) / 1000f) * 5f;
                    if (count > 5)
                    {
                        break;
                    }
                    count++;
                }
                while (this.m_5SensorVolt <= 0f);
            }
            return this.m_5SensorVolt;
        }

        /// <summary>
        /// Gets the 12 sensor volt.
        /// </summary>
        /// <param name="bHWAction">if set to <c>true</c> [b HW action].</param>
        /// <returns></returns>
        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int count = 0;
                do
                {
                    // Raw over 1000 times 12, so 1000 gives 12.0.
                    this.m_12SensorVolt = (((float) this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x84)) / 1000f) * 12f;
                    if (count > 5)
                    {
                        break;
                    }
                    count++;
                }
                while (this.m_12SensorVolt <= 0f);
            }
            return this.m_12SensorVolt;
        }

        private void buildVolTable1()
        {
            // Codes 0 to 1840 (0x730) map to 120000 + i*184000/1840, which is 100 per code: 0
            // gives 120000 (1.2000), 600 gives 180000 and 1840 gives 304000. There is no Auto
            // entry, so list index equals code.
            for (int i = 0; i <= 0x730L; i++)
            {
                this.vt.Vol1ToSMBVal.Add(i);
                this.vt.Vol1.Add(120000L + Math.Abs(((long) (i * 0x2cec0L)) / 0x730L));
            }
        }

        private void buildVolTable2()
        {
            // A -1 Auto entry comes first, so table index = code + 1. Codes 0 to 1300 (0x514) then
            // run from 80000 to 210000 (0x33450) in steps of 130000/1300 = 100.
            long LastVol = 0x514L;
            long MaxVol = 0x33450L;
            this.vt.Vol2.Add(-1L);
            this.vt.Vol2ToSMBVal.Add(-1);
            for (int i = 0; i <= LastVol; i++)
            {
                this.vt.Vol2ToSMBVal.Add(i);
                this.vt.Vol2.Add(80000L + Math.Abs((long)((i * (MaxVol - 80000L)) / LastVol)));
            }
        }

        private void buildVolTable3()
        {
            // Same shape as Vol2, used for the ring voltage: Auto first, then 80000 to 210000 in
            // steps of 100.
            long LastVol = 0x514L;
            long MaxVol = 0x33450L;
            this.vt.Vol3.Add(-1L);
            this.vt.Vol3ToSMBVal.Add(-1);
            for (int i = 0; i <= LastVol; i++)
            {
                this.vt.Vol3ToSMBVal.Add(i);
                this.vt.Vol3.Add(80000L + Math.Abs((long)((i * (MaxVol - 80000L)) / LastVol)));
            }
        }

        private void buildVolTable4()
        {
            // Joins two code ranges into one rising table. Codes 0xa3 down to 0x81 give 70000 +
            // 1000 × (0xa3 - code), 70000 to 104000, and codes 0 to 0x7f give 105000 + 1000 ×
            // code, up to 232000. Codes 0x80 and 0xa4 and above are not listed, so getVol finds no
            // index for them.
            for (int i = 0xa3; i >= 0x81; i--)
            {
                this.vt.Vol4ToSMBVal.Add(i);
                this.vt.Vol4.Add(70000L + Math.Abs((long)((i - 0xa3) * 0x84d0L) / 0x22));
            }
            for (int j = 0; j <= 0x7f; j++)
            {
                this.vt.Vol4ToSMBVal.Add(j);
                this.vt.Vol4.Add(105000L + Math.Abs((long)((j * 0x1f018L) / 0x7f)));
            }
        }

        private void buildVolTable5()
        {
            // Codes 0xc6 down to 0x81 give 80000 + 1000 × (0xc6 - code), 80000 to 149000, then
            // codes 0 to 0x7f give 150000 to 277000. 70 entries precede code 0.
            for (int i = 0xc6; i >= 0x81; i--)
            {
                this.vt.Vol5ToSMBVal.Add(i);
                this.vt.Vol5.Add(80000L + Math.Abs((long)((i - 0xc6) * 0x10d88L) / 0x45));
            }
            for (int j = 0; j <= 0x7f; j++)
            {
                this.vt.Vol5ToSMBVal.Add(j);
                this.vt.Vol5.Add(150000L + Math.Abs((long)((j * 0x1f018L) / 0x7f)));
            }
        }

        private void buildVolTable6()
        {
            // Codes 0xfe down to 0x81 give 24000 to 149000 in steps of 1000, then codes 0 to 0x7f
            // give 150000 to 277000. 126 entries precede code 0.
            for (int i = 0xfe; i >= 0x81; i--)
            {
                this.vt.Vol6ToSMBVal.Add(i);
                this.vt.Vol6.Add(24000L + Math.Abs((long)((i - 0xfe) * 0x1e848L) / 0x7d));
            }
            for (int j = 0; j <= 0x7f; j++)
            {
                this.vt.Vol6ToSMBVal.Add(j);
                this.vt.Vol6.Add(150000L + Math.Abs((long)((j * 0x1f018L) / 0x7f)));
            }
        }

        private void buildVolOffsetTable1()
        {
            // Code i pairs with offset i × 100 for i 0 to 990 (0x3de), so the range is 0 to 99000,
            // shown as 0.0000 to 0.9900. The six offset builders are identical, and each fills
            // only its own pair of lists.
            for (int i = 0; i <= 0x3de; i++)
            {
                this.vt.VolOffset1ToSMBVal.Add(i);
                this.vt.VolOffset1.Add((long) (i * 100));
            }
        }

        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 0x3de; i++)
            {
                this.vt.VolOffset2ToSMBVal.Add(i);
                this.vt.VolOffset2.Add((long) (i * 100));
            }
        }

        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 0x3de; i++)
            {
                this.vt.VolOffset3ToSMBVal.Add(i);
                this.vt.VolOffset3.Add((long) (i * 100));
            }
        }

        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 0x3de; i++)
            {
                this.vt.VolOffset4ToSMBVal.Add(i);
                this.vt.VolOffset4.Add((long) (i * 100));
            }
        }

        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 0x3de; i++)
            {
                this.vt.VolOffset5ToSMBVal.Add(i);
                this.vt.VolOffset5.Add((long) (i * 100));
            }
        }

        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 0x3de; i++)
            {
                this.vt.VolOffset6ToSMBVal.Add(i);
                this.vt.VolOffset6.Add((long) (i * 100));
            }
        }

        private void buildTable(int Vol)
        {
            // Called once per id from the constructor's parallel loop. Each case appends, so a
            // second call for the same id would double the PLL, phase, threshold, FSB and voltage
            // lists. Only the three ratio tables check for emptiness first. Voltage tables are
            // built only when SystemInfor returns a label for the id.
            switch (Vol)
            {
                case 0:
                    if (this.vt.GPURatio.Count == 0)
                    {
                        // The ratio tables come from the CPU object, and the emptiness check keeps
                        // a list that is already filled.
                        this.CPU.BuildGPURatioTable(ref this.vt.GPURatio);
                    }
                    break;

                case 3:
                    // Order matters: getCMOSFunc(3) maps the CMOS field values 0, 1 and 2 to these
                    // captions by index.
                    this.vt.PLLOverride.Add("Auto");
                    this.vt.PLLOverride.Add("Disabled");
                    this.vt.PLLOverride.Add("Enabled");
                    break;

                case 4:
                    if (this.vt.RingRatio.Count == 0)
                    {
                        this.CPU.BuildRingRatioTable(ref this.vt.RingRatio);
                    }
                    break;

                case 5:
                    if (this.vt.Multiplier.Count == 0)
                    {
                        this.CPU.BuildCPURatioTable(ref this.vt.Multiplier, true);
                    }
                    break;

                case 6:
                    // Appended without an emptiness check, unlike the ratio tables.
                    this.CPU.BuildFSBTable(ref this.vt.FSB);
                    break;

                case 7:
                    if (this.SystemInfor(7, 0) != "")
                    {
                        this.buildVolTable1();
                    }
                    break;

                case 8:
                    if (this.SystemInfor(8, 0) != "")
                    {
                        this.buildVolTable2();
                    }
                    break;

                case 9:
                    if (this.SystemInfor(9, 0) != "")
                    {
                        this.buildVolTable3();
                    }
                    break;

                case 10:
                    if (this.SystemInfor(10, 0) != "")
                    {
                        this.buildVolTable4();
                    }
                    break;

                case 11:
                    if (this.SystemInfor(11, 0) != "")
                    {
                        this.buildVolTable5();
                    }
                    break;

                case 12:
                    if (this.SystemInfor(12, 0) != "")
                    {
                        this.buildVolTable6();
                    }
                    break;

                case 14:
                    if (this.SystemInfor(14, 0) != "")
                    {
                        // One table serves all four reference ids. Ids 15 to 17 have no case and
                        // read the DDRRef table built under id 14.
                        this.buildRefVolTable();
                    }
                    break;

                case 0x12:
                    if (this.SystemInfor(0x12, 0) != "")
                    {
                        this.buildRefVolTable5();
                    }
                    break;

                case 0x13:
                    if (this.SystemInfor(0x13, 0) != "")
                    {
                        this.buildRefVolTable6();
                    }
                    break;

                case 20:
                    if (this.SystemInfor(20, 0) != "")
                    {
                        this.buildRefVolTable7();
                    }
                    break;

                case 0x18:
                    if (this.SystemInfor(0x18, 0) != "")
                    {
                        this.buildVolOffsetTable1();
                    }
                    break;

                case 0x19:
                    if (this.SystemInfor(0x19, 0) != "")
                    {
                        this.buildVolOffsetTable2();
                    }
                    break;

                case 0x1a:
                    if (this.SystemInfor(0x1a, 0) != "")
                    {
                        this.buildVolOffsetTable3();
                    }
                    break;

                case 0x1b:
                    if (this.SystemInfor(0x1b, 0) != "")
                    {
                        this.buildVolOffsetTable4();
                    }
                    break;

                case 0x1c:
                    if (this.SystemInfor(0x1c, 0) != "")
                    {
                        this.buildVolOffsetTable5();
                    }
                    break;

                case 0x1d:
                    if (this.SystemInfor(0x1d, 0) != "")
                    {
                        this.buildVolOffsetTable6();
                    }
                    break;

                case 60:
                    // Index 0 is Auto and index 1 Disable, the two captions getVolCount offers for
                    // phase 1.
                    this.csPhase1.Add("Auto");
                    this.csPhase1.Add("Disable");
                    break;

                case 0x3d:
                    this.csPhase2To6.Add("Auto");
                    this.csPhase2To6.Add("Disable");
                    break;

                case 30:
                    // j × 100 for j 1 to 50 gives the captions 100 rpm to 5000 rpm, 50 in all.
                    for (int j = 1; j <= 50; j++)
                    {
                        string csf = (j * 100).ToString() + " rpm";
                        this.csFanThreshold.Add(csf);
                    }
                    break;

                case 0x35:
                case 0x36:
                    lock (this.csFanCtl)
                    {
                        // Caption order 100, 75, 50, 25 matches setFanControl positions 0 to 3 and
                        // the text FanControlPosToValue builds.
                        if (this.csFanCtl.Count == 0)
                        {
                            this.csFanCtl.Add("100");
                            this.csFanCtl.Add("75");
                            this.csFanCtl.Add("50");
                            this.csFanCtl.Add("25");
                        }
                    }
                    break;
            }
        }

        private void buildRefVolTable()
        {
            int OffsetVal = 500;
            // Codes 0x7e down to 0 give 12000 + 500 × (0x7e - code), so 0x7e gives 12000 and code
            // 0 gives 75000. Codes 0x81 to 0xfe continue at 75500 + 500 × (code - 0x81), up to
            // 138000. The 253 entries rise by 500, with code 0 at index 126 and codes 0x7f and
            // 0x80 not listed.
            for (int ibyte = 0x7e; ibyte >= 0; ibyte--)
            {
                this.vt.DDRRefToSMBVal.Add((byte) ibyte);
                this.vt.DDRRef.Add(12000 + (((long) (0x7e - ibyte)) * OffsetVal));
            }
            for (int ibyte = 0x81; ibyte <= 0xfe; ibyte++)
            {
                this.vt.DDRRefToSMBVal.Add((byte) ibyte);
                this.vt.DDRRef.Add(75500 + (((long) (ibyte - 0x81)) * OffsetVal));
            }
        }

        private void buildRefVolTable5()
        {
            // Same shape as Vol2: the -1 Auto entry, then 80000 to 210000 in steps of 100.
            long LastVol = 0x514L;
            long MaxVol = 0x33450L;
            this.vt.DDRRef5.Add(-1L);
            this.vt.DDRRef5ToSMBVal.Add(-1);
            for (int i = 0; i <= LastVol; i++)
            {
                this.vt.DDRRef5ToSMBVal.Add(i);
                this.vt.DDRRef5.Add(80000L + Math.Abs((long)((i * (MaxVol - 80000L)) / LastVol)));
            }
        }

        private void buildRefVolTable6()
        {
            // Code i is index i with value 180000 + 1000i for i 0 to 127, up to 307000.
            for (int i = 0; i <= 0x7fL; i++)
            {
                this.vt.DDRRef6ToSMBVal.Add(i);
                this.vt.DDRRef6.Add(180000L + Math.Abs(((long) (i * 0x1f018L)) / 0x7fL));
            }
        }

        private void buildRefVolTable7()
        {
            // Code i is index i with value 90000 + 1000i, up to 217000.
            for (int i = 0; i <= 0x7fL; i++)
            {
                this.vt.DDRRef7ToSMBVal.Add(i);
                this.vt.DDRRef7.Add(90000L + Math.Abs(((long) (i * 0x1f018L)) / 0x7fL));
            }
        }

        public override int getIndexFromMBTable(int Type, byte result)
        {
            // Returns 0 for every type and byte.
            return 0;
        }

        /// <summary>
        /// Gets the fan control.
        /// </summary>
        /// <param name="Fan">The fan.</param>
        /// <param name="CPUFanSpeed">The CPU fan speed.</param>
        /// <returns></returns>
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            // Waits in 50 ms steps while a fan write is in progress. Join on the current thread
            // with a timeout simply returns after the timeout, so it acts as a sleep.
            while (this.bsetFanControl)
            {
                Thread.CurrentThread.Join(50);
            }
            int pos = 0;
            // Maps fan ids to Super I/O control indices: 0x35 to 3, 0x36 and 0x3a to 1, 0x37 to
            // 0x11, 0x38 to 0x13, 0x39 to 0x15. The service returns the position and fills
            // CPUFanSpeed, and unknown ids return 0.
            switch (Fan)
            {
                case 0x35:
                    pos = this.Class_PELRAVELSuperIOService.hw_getnFanControl(3, ref CPUFanSpeed);
                    break;

                case 0x36:
                    pos = this.Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;

                case 0x37:
                    pos = this.Class_PELRAVELSuperIOService.hw_getnFanControl(0x11, ref CPUFanSpeed);
                    break;

                case 0x38:
                    pos = this.Class_PELRAVELSuperIOService.hw_getnFanControl(0x13, ref CPUFanSpeed);
                    break;

                case 0x39:
                    pos = this.Class_PELRAVELSuperIOService.hw_getnFanControl(0x15, ref CPUFanSpeed);
                    break;

                case 0x3a:
                    pos = this.Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;
            }
            return pos;
        }   
        
        /// <summary>
        /// Gets the default fan control.
        /// </summary>
        /// <param name="Fan">The fan.</param>
        /// <param name="CPUFanSpeed">The CPU fan speed.</param>
        /// <returns></returns>
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int pos = 0;
            // Reads DefaultValue positions 45 to 49: 0x35 uses 0x2e, 0x36 and 0x3a use 0x2d, 0x37
            // 0x2f, 0x38 0x30 and 0x39 0x31. CPUFanSpeed is left as passed.
            switch (Fan)
            {
                case 0x35:
                    pos = this.DefaultValue[0x2e];
                    break;

                case 0x36:
                    pos = this.DefaultValue[0x2d];
                    break;
                case 0x37:
                    pos = this.DefaultValue[0x2f];
                    break;
                case 0x38:
                    pos = this.DefaultValue[0x30];
                    break;
                case 0x39:
                    pos = this.DefaultValue[0x31];
                    break;
                case 0x3a:
                    pos = this.DefaultValue[0x2d];
                    break;
            }
            return pos;
        }   

        /// <summary>
        /// Sets the fan control.
        /// </summary>
        /// <param name="Fan">The fan.</param>
        /// <param name="pos">The position.</param>
        public override void setFanControl(int Fan, int pos)
        {
            // Raised before the first register write and cleared after the last, so fan speed
            // reads and the waiting getters stay off the chip meanwhile.
            this.bsetFanControl = true;
            int speedDuty = 0;
            int pwmDuty = 0;
            // Positions 0 to 3 give duty 100, 75, 50 and 25 percent with PWM 0xff, 0xbf, 0x7f and
            // 0x3f, which is percent × 255/100 rounded down (75% → 191). Any other position falls
            // back to 50 percent.
            switch (pos)
            {
                case 0:
                    speedDuty = 100;
                    pwmDuty = 0xff;
                    break;

                case 1:
                    speedDuty = 0x4b;
                    pwmDuty = 0xbf;
                    break;

                case 2:
                    speedDuty = 50;
                    pwmDuty = 0x7f;
                    break;

                case 3:
                    speedDuty = 0x19;
                    pwmDuty = 0x3f;
                    break;

                default:
                    speedDuty = 50;
                    pwmDuty = 0x7f;
                    break;
            }
            switch (Fan)
            {
                case 0x35:
                    // For each fan, register 2 gets 0x42 (0x40 for 0x3a), 0x35 gets 0, 0x36 gets 1
                    // and 0x37 the PWM duty. A curve call then takes the duty twice, fixed values
                    // and 0x79 for the CPU fans or 0x77 for the others.
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(2, 2, 0x42);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x35, 0);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x36, 1);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x37, pwmDuty);
                    this.Class_PELRAVELSuperIOService.hw_setFanTempControl(2, speedDuty, speedDuty, 0x20, 0x20, 0x20, 0x79);
                    break;

                case 0x36:
                    // CPU Fan 2 and id 0x3a both program Super I/O index 1, so a write to one also
                    // changes the other.
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x42);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 1);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x37, pwmDuty);
                    this.Class_PELRAVELSuperIOService.hw_setFanTempControl(1, speedDuty, speedDuty, 0x20, 0x20, 0x20, 0x79);
                    break;

                case 0x37:
                    // System fans use Super I/O indices 3, 8 and 9, the same indices the curve
                    // getters and GetFanMode read.
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, 0x42);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 0);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 1);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x37, pwmDuty);
                    this.Class_PELRAVELSuperIOService.hw_setFanTempControl(3, speedDuty, speedDuty, 0x20, 0x20, 0x20, 0x77);
                    break;

                case 0x38:
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(8, 2, 0x42);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x35, 0);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x36, 1);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x37, pwmDuty);
                    this.Class_PELRAVELSuperIOService.hw_setFanTempControl(8, speedDuty, speedDuty, 0x20, 0x20, 0x20, 0x77);
                    break;

                case 0x39:
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(9, 2, 0x42);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x35, 0);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x36, 1);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x37, pwmDuty);
                    this.Class_PELRAVELSuperIOService.hw_setFanTempControl(9, speedDuty, speedDuty, 0x20, 0x20, 0x20, 0x77);
                    break;

                case 0x3a:
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x40);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 1);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x37, pwmDuty);
                    this.Class_PELRAVELSuperIOService.hw_setFanTempControl(1, speedDuty, speedDuty, 0x20, 0x20, 0x20, 0x77);
                    break;
            }
            this.bsetFanControl = false;
        }

        /// <summary>
        /// Fans the control position to value.
        /// </summary>
        /// <param name="pos">The position.</param>
        /// <returns></returns>
        public override string FanControlPosToValue(int pos)
        {
            string strVal = "";
            // 100 - pos × 25 in integer math: 0 gives "100 %", 1 "75 %", 3 "25 %" and 4 "0 %".
            // Negative positions give more than 100.
            int x = 100 - ((pos * 100) / 4);
            strVal = string.Format("{0}", x);
            strVal = strVal + " %";
            return strVal;
        }

        /// <summary>
        /// Gets the fan temporary control2.
        /// </summary>
        /// <param name="FanControl">The fan control.</param>
        /// <param name="MinSpeed">The minimum speed.</param>
        /// <param name="sMinSpeed">The s minimum speed.</param>
        /// <param name="sMaxSpeed">The s maximum speed.</param>
        /// <param name="MaxSpeed">The maximum speed.</param>
        /// <param name="LowTemp">The low temporary.</param>
        /// <param name="sLowTemp">The s low temporary.</param>
        /// <param name="sHighTemp">The s high temporary.</param>
        /// <param name="HighTemp">The high temporary.</param>
        public override void getFanTempControl2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed, ref int LowTemp, ref int sLowTemp, ref int sHighTemp, ref int HighTemp, bool HW2 = false)
        {
            // Waits for any fan write to finish, then reads the eight curve registers at the fan's
            // Super I/O index. Unknown ids leave every argument as passed.
            while (this.bsetFanControl)
            {
                Thread.CurrentThread.Join(50);
            }
            byte tmp = 0;
            switch (FanControl)
            {
                case 0x35:
                    tmp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x27);
                    // Duty registers 0x27 to 0x2a are scaled from 0–255 to percent and rounded
                    // half up: 0x7f gives 127/255 × 1000 = 498.0, plus 5 is 503.0, divided by 10
                    // and cast is 50, and 0xff gives 100.
                    MinSpeed = (int) ((((tmp / 255f) * 1000f) + 5f) / 10f);
                    tmp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(2, 40);
                    sMinSpeed = (int) ((((tmp / 255f) * 1000f) + 5f) / 10f);
                    tmp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x29);
                    sMaxSpeed = (int) ((((tmp / 255f) * 1000f) + 5f) / 10f);
                    tmp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x2a);
                    MaxSpeed = (int) ((((tmp / 255f) * 1000f) + 5f) / 10f);
                    // Temperature registers 0x21 to 0x24 are passed through, cast to byte, so only
                    // their low eight bits are kept.
                    LowTemp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x21);
                    sLowTemp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x22);
                    sHighTemp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x23);
                    HighTemp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x24);
                    break;

                case 0x36:
                    // CPU Fan 2 uses Super I/O index 1. The rest of the sequence matches CPU Fan
                    // 1.
                    tmp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x27);
                    MinSpeed = (int) ((((tmp / 255f) * 1000f) + 5f) / 10f);
                    tmp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(1, 40);
                    sMinSpeed = (int) ((((tmp / 255f) * 1000f) + 5f) / 10f);
                    tmp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x29);
                    sMaxSpeed = (int) ((((tmp / 255f) * 1000f) + 5f) / 10f);
                    tmp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x2a);
                    MaxSpeed = (int) ((((tmp / 255f) * 1000f) + 5f) / 10f);
                    LowTemp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x21);
                    sLowTemp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x22);
                    sHighTemp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x23);
                    HighTemp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    break;

                case 0x37:
                    // System Fan 1 uses index 3, System Fan 2 index 8 and System Fan 3 index 9.
                    tmp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x27);
                    MinSpeed = (int) ((((tmp / 255f) * 1000f) + 5f) / 10f);
                    tmp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(3, 40);
                    sMinSpeed = (int) ((((tmp / 255f) * 1000f) + 5f) / 10f);
                    tmp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x29);
                    sMaxSpeed = (int) ((((tmp / 255f) * 1000f) + 5f) / 10f);
                    tmp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x2a);
                    MaxSpeed = (int) ((((tmp / 255f) * 1000f) + 5f) / 10f);
                    LowTemp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x21);
                    sLowTemp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x22);
                    sHighTemp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x23);
                    HighTemp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x24);
                    break;

                case 0x38:
                    tmp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x27);
                    MinSpeed = (int) ((((tmp / 255f) * 1000f) + 5f) / 10f);
                    tmp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(8, 40);
                    sMinSpeed = (int) ((((tmp / 255f) * 1000f) + 5f) / 10f);
                    tmp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x29);
                    sMaxSpeed = (int) ((((tmp / 255f) * 1000f) + 5f) / 10f);
                    tmp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x2a);
                    MaxSpeed = (int) ((((tmp / 255f) * 1000f) + 5f) / 10f);
                    LowTemp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x21);
                    sLowTemp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x22);
                    sHighTemp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x23);
                    HighTemp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x24);
                    break;

                case 0x39:
                    tmp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x27);
                    MinSpeed = (int) ((((tmp / 255f) * 1000f) + 5f) / 10f);
                    tmp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(9, 40);
                    sMinSpeed = (int) ((((tmp / 255f) * 1000f) + 5f) / 10f);
                    tmp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x29);
                    sMaxSpeed = (int) ((((tmp / 255f) * 1000f) + 5f) / 10f);
                    tmp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x2a);
                    MaxSpeed = (int) ((((tmp / 255f) * 1000f) + 5f) / 10f);
                    LowTemp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x21);
                    sLowTemp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x22);
                    sHighTemp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x23);
                    HighTemp = (byte) this.Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x24);
                    break;
            }
        }

        /// <summary>
        /// Gets the automatic fan2.
        /// </summary>
        /// <param name="FanControl">The fan control.</param>
        /// <param name="MinSpeed">The minimum speed.</param>
        /// <param name="sMinSpeed">The s minimum speed.</param>
        /// <param name="sMaxSpeed">The s maximum speed.</param>
        /// <param name="MaxSpeed">The maximum speed.</param>
        public override void getAutoFan2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed)
        {
            // Reads the automatic-fan values with the same fan-to-index mapping as the curve
            // getters. Unlike them, it does not wait for bsetFanControl, and unknown ids leave the
            // arguments as passed.
            switch (FanControl)
            {
                case 0x35:
                    this.Class_PELRAVELSuperIOService.hw_getnAutoFan(2, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;

                case 0x36:
                    this.Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;

                case 0x37:
                    this.Class_PELRAVELSuperIOService.hw_getnAutoFan(3, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;

                case 0x38:
                    this.Class_PELRAVELSuperIOService.hw_getnAutoFan(8, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;

                case 0x39:
                    this.Class_PELRAVELSuperIOService.hw_getnAutoFan(9, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
            }
        }

        /// <summary>
        /// Gets the default fan temporary control2.
        /// </summary>
        /// <param name="FanControl">The fan control.</param>
        /// <param name="MinSpeed">The minimum speed.</param>
        /// <param name="sMinSpeed">The s minimum speed.</param>
        /// <param name="sMaxSpeed">The s maximum speed.</param>
        /// <param name="MaxSpeed">The maximum speed.</param>
        /// <param name="LowTemp">The low temporary.</param>
        /// <param name="sLowTemp">The s low temporary.</param>
        /// <param name="sHighTemp">The s high temporary.</param>
        /// <param name="HighTemp">The high temporary.</param>
        public override void getDefaultFanTempControl2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed, ref int LowTemp, ref int sLowTemp, ref int sHighTemp, ref int HighTemp, bool HW2 = false)
        {
            // Same scaling as getFanTempControl2, but read from DefaultValue, so it needs neither
            // hardware nor a wait. The eight values of each fan sit in consecutive slots: 0x36
            // uses 1–8, 0x35 10–17, 0x37 19–26, 0x38 28–35 and 0x39 37–44.
            byte tmp = 0;
            switch (FanControl)
            {
                case 0x35:
                    tmp = (byte) this.DefaultValue[10];
                    MinSpeed = (int) ((((tmp / 255f) * 1000f) + 5f) / 10f);
                    tmp = (byte) this.DefaultValue[11];
                    sMinSpeed = (int) ((((tmp / 255f) * 1000f) + 5f) / 10f);
                    tmp = (byte) this.DefaultValue[12];
                    sMaxSpeed = (int) ((((tmp / 255f) * 1000f) + 5f) / 10f);
                    tmp = (byte) this.DefaultValue[13];
                    MaxSpeed = (int) ((((tmp / 255f) * 1000f) + 5f) / 10f);
                    LowTemp = (byte) this.DefaultValue[14];
                    sLowTemp = (byte) this.DefaultValue[15];
                    sHighTemp = (byte) this.DefaultValue[0x10];
                    HighTemp = (byte) this.DefaultValue[0x11];
                    break;

                case 0x36:
                    tmp = (byte) this.DefaultValue[1];
                    MinSpeed = (int) ((((tmp / 255f) * 1000f) + 5f) / 10f);
                    tmp = (byte) this.DefaultValue[2];
                    sMinSpeed = (int) ((((tmp / 255f) * 1000f) + 5f) / 10f);
                    tmp = (byte) this.DefaultValue[3];
                    sMaxSpeed = (int) ((((tmp / 255f) * 1000f) + 5f) / 10f);
                    tmp = (byte) this.DefaultValue[4];
                    MaxSpeed = (int) ((((tmp / 255f) * 1000f) + 5f) / 10f);
                    LowTemp = (byte) this.DefaultValue[5];
                    sLowTemp = (byte) this.DefaultValue[6];
                    sHighTemp = (byte) this.DefaultValue[7];
                    HighTemp = (byte) this.DefaultValue[8];
                    break;

                case 0x37:
                    tmp = (byte) this.DefaultValue[0x13];
                    MinSpeed = (int) ((((tmp / 255f) * 1000f) + 5f) / 10f);
                    tmp = (byte) this.DefaultValue[20];
                    sMinSpeed = (int) ((((tmp / 255f) * 1000f) + 5f) / 10f);
                    tmp = (byte) this.DefaultValue[0x15];
                    sMaxSpeed = (int) ((((tmp / 255f) * 1000f) + 5f) / 10f);
                    tmp = (byte) this.DefaultValue[0x16];
                    MaxSpeed = (int) ((((tmp / 255f) * 1000f) + 5f) / 10f);
                    LowTemp = (byte) this.DefaultValue[0x17];
                    sLowTemp = (byte) this.DefaultValue[0x18];
                    sHighTemp = (byte) this.DefaultValue[0x19];
                    HighTemp = (byte) this.DefaultValue[0x1a];
                    break;

                case 0x38:
                    tmp = (byte) this.DefaultValue[0x1c];
                    MinSpeed = (int) ((((tmp / 255f) * 1000f) + 5f) / 10f);
                    tmp = (byte) this.DefaultValue[0x1d];
                    sMinSpeed = (int) ((((tmp / 255f) * 1000f) + 5f) / 10f);
                    tmp = (byte) this.DefaultValue[30];
                    sMaxSpeed = (int) ((((tmp / 255f) * 1000f) + 5f) / 10f);
                    tmp = (byte) this.DefaultValue[0x1f];
                    MaxSpeed = (int) ((((tmp / 255f) * 1000f) + 5f) / 10f);
                    LowTemp = (byte) this.DefaultValue[0x20];
                    sLowTemp = (byte) this.DefaultValue[0x21];
                    sHighTemp = (byte) this.DefaultValue[0x22];
                    HighTemp = (byte) this.DefaultValue[0x23];
                    break;

                case 0x39:
                    tmp = (byte) this.DefaultValue[0x25];
                    MinSpeed = (int) ((((tmp / 255f) * 1000f) + 5f) / 10f);
                    tmp = (byte) this.DefaultValue[0x26];
                    sMinSpeed = (int) ((((tmp / 255f) * 1000f) + 5f) / 10f);
                    tmp = (byte) this.DefaultValue[0x27];
                    sMaxSpeed = (int) ((((tmp / 255f) * 1000f) + 5f) / 10f);
                    tmp = (byte) this.DefaultValue[40];
                    MaxSpeed = (int) ((((tmp / 255f) * 1000f) + 5f) / 10f);
                    LowTemp = (byte) this.DefaultValue[0x29];
                    sLowTemp = (byte) this.DefaultValue[0x2a];
                    sHighTemp = (byte) this.DefaultValue[0x2b];
                    HighTemp = (byte) this.DefaultValue[0x2c];
                    break;
            }
        }  
        
        /// <summary>
        /// Sets the fan temporary control2.
        /// </summary>
        /// <param name="FanControl">The fan control.</param>
        /// <param name="MinSpeed">The minimum speed.</param>
        /// <param name="sMinSpeed">The s minimum speed.</param>
        /// <param name="sMaxSpeed">The s maximum speed.</param>
        /// <param name="MaxSpeed">The maximum speed.</param>
        /// <param name="LowTemp">The low temporary.</param>
        /// <param name="sLowTemp">The s low temporary.</param>
        /// <param name="sHighTemp">The s high temporary.</param>
        /// <param name="HighTemp">The high temporary.</param>
        public override void setFanTempControl2(int FanControl, int MinSpeed, int sMinSpeed, int sMaxSpeed, int MaxSpeed, int LowTemp, int sLowTemp, int sHighTemp, int HighTemp, bool HW2 = false)
        {
            // Sets the flag, writes mode 0x42 to register 2 and the eight-point curve, then 0x65
            // to register 0x35, pauses 150 ms and writes 0 to 0x36. The pause always sits between
            // those two writes. The last curve argument is 0x79 for the CPU fans and 0x77 for the
            // system fans, as in setFanControl, and 0x3a has no case here.
            this.bsetFanControl = true;
            switch (FanControl)
            {
                case 0x35:
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(2, 2, 0x42);
                    this.Class_PELRAVELSuperIOService.hw_setFanTempControl(2, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x79);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x35, 0x65);
                    Thread.CurrentThread.Join(150);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x36, 0);
                    break;

                case 0x36:
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x42);
                    this.Class_PELRAVELSuperIOService.hw_setFanTempControl(1, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x79);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0x65);
                    Thread.CurrentThread.Join(150);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 0);
                    break;

                case 0x37:
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, 0x42);
                    this.Class_PELRAVELSuperIOService.hw_setFanTempControl(3, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x77);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 0x65);
                    Thread.CurrentThread.Join(150);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 0);
                    break;

                case 0x38:
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(8, 2, 0x42);
                    this.Class_PELRAVELSuperIOService.hw_setFanTempControl(8, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x77);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x35, 0x65);
                    Thread.CurrentThread.Join(150);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x36, 0);
                    break;

                case 0x39:
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(9, 2, 0x42);
                    this.Class_PELRAVELSuperIOService.hw_setFanTempControl(9, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x77);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x35, 0x65);
                    Thread.CurrentThread.Join(150);
                    this.Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x36, 0);
                    break;
            }
            this.bsetFanControl = false;
        }

        public override void setAutoFan()
        {
            this.Class_PELRAVELSuperIOService.hw_setnAutoFan();
        }

        public override bool setAutoFanEnd()
        {
            // Returns the Super I/O service's result unchanged.
            return this.Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd();
        }

        /// <summary>
        /// Gets the fan mode.
        /// </summary>
        /// <param name="Fan">The fan.</param>
        /// <returns></returns>
        public override bool GetFanMode(int Fan)
        {
            // Returns false when the four duty registers 0x27 to 0x2a all hold one value, such as
            // 0x7f at every point, and true otherwise, including for unknown ids.
            int pos = 0;
            int tmp = 0;
            int tmp2 = 0;
            int tmp3 = 0;
            int tmp4 = 0;
            int tmp5 = 0;
            switch (Fan)
            {
                case 0x35:
                    tmp2 = this.Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x27);
                    tmp3 = this.Class_PELRAVELSuperIOService.hw_getnFanMode(2, 40);
                    tmp4 = this.Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x29);
                    tmp5 = this.Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x2a);
                    if ((tmp2 == tmp3) && ((tmp3 == tmp4) && (tmp4 == tmp5)))
                    {
                        return false;
                    }
                    break;

                case 0x36:
                    tmp2 = this.Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x27);
                    tmp3 = this.Class_PELRAVELSuperIOService.hw_getnFanMode(1, 40);
                    tmp4 = this.Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x29);
                    tmp5 = this.Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x2a);
                    if ((tmp2 == tmp3) && ((tmp3 == tmp4) && (tmp4 == tmp5)))
                    {
                        return false;
                    }
                    break;

                case 0x37:
                    tmp2 = this.Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x27);
                    tmp3 = this.Class_PELRAVELSuperIOService.hw_getnFanMode(3, 40);
                    tmp4 = this.Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x29);
                    tmp5 = this.Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x2a);
                    if ((tmp2 == tmp3) && ((tmp3 == tmp4) && (tmp4 == tmp5)))
                    {
                        return false;
                    }
                    break;

                case 0x38:
                    tmp2 = this.Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x27);
                    tmp3 = this.Class_PELRAVELSuperIOService.hw_getnFanMode(8, 40);
                    tmp4 = this.Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x29);
                    tmp5 = this.Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x2a);
                    if ((tmp2 == tmp3) && ((tmp3 == tmp4) && (tmp4 == tmp5)))
                    {
                        return false;
                    }
                    break;

                case 0x39:
                    tmp2 = this.Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x27);
                    tmp3 = this.Class_PELRAVELSuperIOService.hw_getnFanMode(9, 40);
                    tmp4 = this.Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x29);
                    tmp5 = this.Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x2a);
                    if ((tmp2 == tmp3) && ((tmp3 == tmp4) && (tmp4 == tmp5)))
                    {
                        return false;
                    }
                    break;

                case 0x3a:
                    // For 0x3a, false when register 2 has its upper four bits all zero or register
                    // 0x24 is below 40. With 0x42 in register 2 the upper nibble is 4, so only the
                    // 0x24 test decides.
                    tmp = this.Class_PELRAVELSuperIOService.hw_getnFanMode(1, 2);
                    pos = this.Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    if (((tmp & 240) == 0) || (pos < 40))
                    {
                        return false;
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// Gets the default fan mode.
        /// </summary>
        /// <param name="Fan">The fan.</param>
        /// <returns></returns>
        public override bool GetDefaultFanMode(int Fan)
        {
            // Applies the same two tests to the stored defaults, using the duty slots of each fan
            // and, for 0x3a, entries 0 and 8.
            int pos = 0;
            int tmp = 0;
            int tmp2 = 0;
            int tmp3 = 0;
            int tmp4 = 0;
            int tmp5 = 0;
            switch (Fan)
            {
                case 0x35:
                    tmp2 = this.DefaultValue[10];
                    tmp3 = this.DefaultValue[11];
                    tmp4 = this.DefaultValue[12];
                    tmp5 = this.DefaultValue[13];

                    if ((tmp2 == tmp3) && ((tmp3 == tmp4) && (tmp4 == tmp5)))
                    {
                        return false;
                    }
                    break;

                case 0x36:
                    tmp2 = this.DefaultValue[1];
                    tmp3 = this.DefaultValue[2];
                    tmp4 = this.DefaultValue[3];
                    tmp5 = this.DefaultValue[4];
                    if ((tmp2 == tmp3) && ((tmp3 == tmp4) && (tmp4 == tmp5)))
                    {
                        return false;
                    }
                    break;

                case 0x37:
                    tmp2 = this.DefaultValue[0x13];
                    tmp3 = this.DefaultValue[20];
                    tmp4 = this.DefaultValue[0x15];
                    tmp5 = this.DefaultValue[0x16];
                    if ((tmp2 == tmp3) && ((tmp3 == tmp4) && (tmp4 == tmp5)))
                    {
                        return false;
                    }
                    break;

                case 0x38:
                    tmp2 = this.DefaultValue[0x1c];
                    tmp3 = this.DefaultValue[0x1d];
                    tmp4 = this.DefaultValue[30];
                    tmp5 = this.DefaultValue[0x1f];
                    if ((tmp2 == tmp3) && ((tmp3 == tmp4) && (tmp4 == tmp5)))
                    {
                        return false;
                    }
                    break;

                case 0x39:
                    tmp2 = this.DefaultValue[0x25];
                    tmp3 = this.DefaultValue[0x26];
                    tmp4 = this.DefaultValue[0x27];
                    tmp5 = this.DefaultValue[40];
                    if ((tmp2 == tmp3) && ((tmp3 == tmp4) && (tmp4 == tmp5)))
                    {
                        return false;
                    }
                    break;

                case 0x3a:
                    tmp = this.DefaultValue[0];
                    pos = this.DefaultValue[8];
                    if (((tmp & 240) == 0) || (pos < 40))
                    {
                        return false;
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// Gets the power card value.
        /// </summary>
        /// <param name="pw">The pw.</param>
        /// <returns></returns>
        public override double getPowerCardValue(int pw)
        {
            bool isSet = false;
            // Returns 0 for every id.
            return 0;
        }

        /// <summary>
        /// Gets the power card volt value.
        /// </summary>
        /// <param name="pw">The pw.</param>
        /// <returns></returns>
        public override string getPowerCardVoltValue(int pw)
        {
            string strValue = "";
            double dbVal = this.getPowerCardValue(pw);
            // Raw value × 8 with four decimals, so 0.4125 gives 3.3000.
            strValue = (dbVal * 8).ToString("#0.0000");
            return strValue;
        }

        /// <summary>
        /// Gets the power card amp value.
        /// </summary>
        /// <returns></returns>
        public override string getPowerCardAmpValue()
        {
            double v1;
            double v2;
            double v3;
            double sum;

            v1 = this.getPowerCardValue(0x20);
            v2 = this.getPowerCardValue(0x21);
            v3 = this.getPowerCardValue(0x22);

            // Converts raw × 8 for each rail with its own linear fit: rail 0x20 divides by 54.214
            // and adds 1, rail 0x21 divides by 52.56959, and rail 0x22 subtracts 80.832, divides
            // by 88.9467 and adds 1. Raw 27.107 on rail 0x20 gives 216.856/54.214 + 1 = 5.00.
            v1 = ((v1 * 8) / 54.214) + 1.0;
            v2 = (v2 * 8) / 52.56959;
            v3 = ((v3 * 8) - 80.832) / 88.9467 + 1.0;
            sum = v1 + v2 + v3;
            // The sum is formatted with at least two digits before and exactly two after the
            // point, with an " A" suffix.
            string ampValue = string.Format("{0:00.00} A", sum);
            return ampValue;
        }

        /// <summary>
        /// Gets the power card watt value.
        /// </summary>
        /// <returns></returns>
        public override string getPowerCardWattValue()
        {
            double v1;
            double v2;
            double v3;
            double sum;

            v1 = this.getPowerCardValue(0x20);
            v2 = this.getPowerCardValue(0x21);
            v3 = this.getPowerCardValue(0x22);

            v1 = ((v1 * 8) / 54.214) + 1.0;
            v2 = (v2 * 8) / 52.56959;
            v3 = ((v3 * 8) - 80.832) / 88.9467 + 1.0;

            // Each rail result is multiplied by 3.3, 5 and 12 in the order of ids 0x20 to 0x22, so
            // 5.00 on the first rail gives 16.50 W.
            v1 = v1 * 3.3;
            v2 = v2 * 5.0;
            v3 = v3 * 12.0;
            sum = v1 + v2 + v3;
            string ampValue = string.Format("{0:00.00} W", sum);
            return ampValue;
        }

        public override string getPowerCardWattValue(int pw)
        {
            double v;
            v = this.getPowerCardValue(pw);
            // Readings of 0 or below print 00.00 W. Positive ones use the same per-rail fit, and
            // an id other than 32, 33 or 34 prints the raw reading. Raw 10.104 on 34 gives (80.832
            // - 80.832)/88.9467 + 1 = 1, times 12 = 12.00 W.
            if (v > 0)
            {
                switch (pw)
                {
                    case 32:
                        v = ((v * 8) / 54.214) + 1.0;
                        v = v * 3.3;
                        break;
                    case 33:
                        v = (v * 8) / 52.56959;
                        v = v * 5.0;
                        break;
                    case 34:
                        v = ((v * 8) - 80.832) / 88.9467 + 1.0;
                        v = v * 12.0;
                        break;
                }
            }
            else
            {
                v = 0;
            }
            string ampValue = string.Format("{0:00.00} W", v);
            return ampValue;
        }

        /// <summary>
        /// Gets the GP mode.
        /// </summary>
        /// <returns></returns>
        public override int getGPMode()
        {
            return this.GPMode;
        }

        /// <summary>
        /// Sets the GP mode.
        /// </summary>
        /// <param name="_mode">The _mode.</param>
        public override void setGPMode(int _mode)
        {
            this.GPMode = _mode;
        }

        /// <summary>
        /// Runs the GP mode.
        /// </summary>
        public override void runGPMode()
        {
            // Mode 0 sets phase item 0x3c to the number in SystemInfor(0x44, 8), which is 8, and
            // the other phase items to 1. Modes 1 and 2 set every phase item to 0. Each write is
            // skipped when that item's label is empty.
            switch (this.GPMode)
            {
                case 0:
                    if (this.SystemInfor(0x3c, 0) != "")
                    {
                        this.setPhase(0x3c, ((int)Convert.ToDouble(this.SystemInfor(0x44, 8))));
                    }
                    if (this.SystemInfor(0x3d, 0) != "")
                    {
                        this.setPhase(0x3d, 1);
                    }
                    if (this.SystemInfor(0x3e, 0) != "")
                    {
                        this.setPhase(0x3e, 1);
                    }
                    if (this.SystemInfor(0x3f, 0) != "")
                    {
                        this.setPhase(0x3f, 1);
                    }
                    if (this.SystemInfor(0x40, 0) != "")
                    {
                        this.setPhase(0x40, 1);
                    }
                    if (this.SystemInfor(0x41, 0) != "")
                    {
                        this.setPhase(0x41, 1);
                    }
                    // Modes 0 and 1 reapply the VTT voltage at position vtt. Mode 2 below goes one
                    // position lower and requires vtt ≥ 1 so the index stays valid.
                    if ((this.vttVol >= 0) && (this.vtt >= 0))
                    {
                        this.setVol(this.vttVol, this.vtt);
                    }
                    break;

                case 1:
                    if (this.SystemInfor(0x3c, 0) != "")
                    {
                        this.setPhase(0x3c, 0);
                    }
                    if (this.SystemInfor(0x3d, 0) != "")
                    {
                        this.setPhase(0x3d, 0);
                    }
                    if (this.SystemInfor(0x3e, 0) != "")
                    {
                        this.setPhase(0x3e, 0);
                    }
                    if (this.SystemInfor(0x3f, 0) != "")
                    {
                        this.setPhase(0x3f, 0);
                    }
                    if (this.SystemInfor(0x40, 0) != "")
                    {
                        this.setPhase(0x40, 0);
                    }
                    if (this.SystemInfor(0x41, 0) != "")
                    {
                        this.setPhase(0x41, 0);
                    }
                    if ((this.vttVol >= 0) && (this.vtt >= 0))
                    {
                        this.setVol(this.vttVol, this.vtt);
                    }
                    break;
                case 2:
                    if (this.SystemInfor(0x3c, 0) != "")
                    {
                        this.setPhase(0x3c, 0);
                    }
                    if (this.SystemInfor(0x3d, 0) != "")
                    {
                        this.setPhase(0x3d, 0);
                    }
                    if (this.SystemInfor(0x3e, 0) != "")
                    {
                        this.setPhase(0x3e, 0);
                    }
                    if (this.SystemInfor(0x3f, 0) != "")
                    {
                        this.setPhase(0x3f, 0);
                    }
                    if (this.SystemInfor(0x40, 0) != "")
                    {
                        this.setPhase(0x40, 0);
                    }
                    if (this.SystemInfor(0x41, 0) != "")
                    {
                        this.setPhase(0x41, 0);
                    }
                    if ((this.vttVol >= 0) && (this.vtt >= 1))
                    {
                        this.setVol(this.vttVol, this.vtt - 1);
                    }
                    break;
            }
        }

        /// <summary>
        /// Gets the power saving.
        /// </summary>
        /// <param name="bHWAction">if set to <c>true</c> [b HW action].</param>
        /// <returns></returns>
        public override double getPowerSaving(bool bHWAction = false)
        {
            int iout = (int)this.getIout(bHWAction);
            if (iout > 100)
            {
                iout = 0x5a;
            }
            // The result is getEfficiency's percentage, read with the same bHWAction.
            double result = this.getEfficiency(bHWAction);
            Random ra = new Random();
            int nr = ra.Next(1, 10);
            if (result < 0)
            {
                result = 2 / nr;
            }
            return result;
        }

        /// <summary>
        /// Gets the power saving value.
        /// </summary>
        /// <returns></returns>
        public override string getPowerSavingValue()
        {
            string strValue = "";
            // Uses cached readings only and prints at least two integer digits, so 9.5 becomes
            // "09.5 %".
            strValue = string.Format("{0:00.0} %", this.getPowerSaving(false));
            return strValue;
        }

        /// <summary>
        /// Sets the OCMode.
        /// </summary>
        /// <param name="_mode">The _mode.</param>
        public override void setOCMode(int _mode)
        {
            this.OCMode = _mode;
        }

        /// <summary>
        /// Gets the OCMode.
        /// </summary>
        /// <returns></returns>
        public override int getOCMode()
        {
            return this.OCMode;
        }

        /// <summary>
        /// Checks the OC genie.
        /// </summary>
        /// <param name="bHWAction">if set to <c>true</c> [b HW action].</param>
        /// <returns></returns>
        public override bool checkOCGenie(bool bHWAction = false)
        {
            // With bHWAction true the flag resets to 0 and the method returns true. With false it
            // returns false and leaves the flag alone.
            bool isSet = false;
            if (bHWAction)
            {
                this.m_OCGenie = 0;
                isSet = ((this.m_OCGenie == 1) ? 0 : 1) != 0;
            }
            return isSet;
        }

        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            // Returns the negation of the stored state. For 0x44 the GPIO pin (5, 1) is enabled
            // and its output read, and since setPhaseLED drives that pin to 0 for on, a low pin
            // reads back as true. The other LEDs store true on a hardware read and so report
            // false.
            bool ret = false;
            switch (LED)
            {
                case 0x43:
                    if (bHWAction && (this.SystemInfor(0x43, 0) != ""))
                    {
                        this.m_Led1 = true;
                    }

                    ret = !this.m_Led1;
                    break;

                case 0x44:
                    if (bHWAction && (this.SystemInfor(0x44, 0) != ""))
                    {
                        this.Class_PELRAVELSuperIOService.hw_enableGPIO(5, 1);
                        this.m_Led2 = (bool)(Convert.ToBoolean(this.Class_PELRAVELSuperIOService.hw_getOutputGPIO(5, 1)));
                    }
                    ret = !this.m_Led2;
                    break;

                case 0x45:
                    if (bHWAction && (this.SystemInfor(0x45, 0) != ""))
                    {
                        this.m_Led3 = true;
                    }

                    ret = !this.m_Led3;
                    break;

                case 70:
                    if (bHWAction && (this.SystemInfor(70, 0) != ""))
                    {
                        this.m_Led4 = true;
                    }

                    ret = !this.m_Led4;
                    break;

                case 0x47:
                    if (bHWAction && (this.SystemInfor(0x47, 0) != ""))
                    {
                        this.m_Led5 = true;
                    }

                    ret = !this.m_Led5;
                    break;

                case 0x48:
                    if (bHWAction && (this.SystemInfor(0x48, 0) != ""))
                    {
                        this.m_Led6 = true;
                    }

                    ret = !this.m_Led6;
                    break;

                case 0x49:
                    if (bHWAction && (this.SystemInfor(0x49, 0) != ""))
                    {
                        this.m_Led7 = true;
                    }
                    ret = !this.m_Led7;
                    break;
            }
            return ret;
        }

        public override void setPhaseLED(int LED, bool ON)
        {
            switch (LED)
            {
                case 0x43:
                    if (this.SystemInfor(0x43, 0) != "")
                    {
                    }
                    break;

                case 0x44:
                    if (this.SystemInfor(0x44, 0) != "")
                    {
                        // ON writes 0 and off writes 1 to GPIO (5, 1), the inverse that
                        // getPhaseLED undoes. The -1 arguments go to the service unchanged.
                        this.Class_PELRAVELSuperIOService.hw_setOutputGPIO(5, 1, ON ? 0 : 1, -1, -1, -1);
                    }
                    break;

                case 0x45:
                    if (this.SystemInfor(0x45, 0) != "")
                    {
                    }
                    break;

                case 70:
                    if (this.SystemInfor(70, 0) != "")
                    {
                    }
                    break;

                case 0x47:
                    if (this.SystemInfor(0x47, 0) != "")
                    {
                    }
                    break;

                case 0x48:
                    if (this.SystemInfor(0x48, 0) != "")
                    {
                    }
                    break;

                case 0x49:
                    if (this.SystemInfor(0x49, 0) != "")
                    {
                    }
                    break;
            }
        }

        /// <summary>
        /// Converts a raw byte with two quadratics split at 0x80. Below it the curve is -0.0013x² +
        /// 0.8832x + 60.623, and from 0x80 up it is -0.0029x² - 0.1207x + 111.63, truncated toward
        /// zero. Examples: 0 gives 60, 0x40 gives 111 and 0x80 gives 48.
        /// </summary>
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double degree;
            if (MOSTemp < 0x80)
            {
                degree = (-0.0013 * (MOSTemp * MOSTemp)) + (0.8832 * MOSTemp) + 60.623;
            }
            else
            {
                degree = (-0.0029 * (MOSTemp * MOSTemp)) - (0.1207 * MOSTemp) + 111.63;
            }
            return (int)degree;
        }
        
        /// <summary>
        /// Gets the Iin.
        /// </summary>
        /// <param name="bHWAction">if set to <c>true</c> [b HW action].</param>
        /// <returns></returns>
        public override double getIin(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            // Clamps at zero, so a negative reading is reported as 0.
            return Math.Max(this.m_Vin, 0);
        }

        /// <summary>
        /// Gets the Iout.
        /// </summary>
        /// <param name="bHWAction">if set to <c>true</c> [b HW action].</param>
        /// <returns></returns>
        public override double getIout(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(this.m_Iout, 0);
        }

        /// <summary>
        /// Gets the Vin.
        /// </summary>
        /// <param name="bHWAction">if set to <c>true</c> [b HW action].</param>
        /// <returns></returns>
        public override double getVin(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(this.m_Vin, 0);
        }

        /// <summary>
        /// Gets the Vout.
        /// </summary>
        /// <param name="bHWAction">if set to <c>true</c> [b HW action].</param>
        /// <returns></returns>
        public override double getVout(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(this.m_Vout, 0);
        }

        /// <summary>
        /// Gets the pin.
        /// </summary>
        /// <param name="bHWAction">if set to <c>true</c> [b HW action].</param>
        /// <returns></returns>
        public override double getPin(bool bHWAction = false)
        {
            // Product of the two readings, each already clamped at zero by its getter.
            return (this.getVin(bHWAction) * this.getIin(bHWAction));
        }

        /// <summary>
        /// Gets the pout.
        /// </summary>
        /// <param name="bHWAction">if set to <c>true</c> [b HW action].</param>
        /// <returns></returns>
        public override double getPout(bool bHWAction = false)
        {
            // Output power as the clamped current times the clamped voltage.
            return (this.getIout(bHWAction) * this.getVout(bHWAction));
        }

        /// <summary>
        /// Gets the efficiency.
        /// </summary>
        /// <param name="bHWAction">if set to <c>true</c> [b HW action].</param>
        /// <returns></returns>
        public override double getEfficiency(bool bHWAction = false)
        {
            double efficiency = 0.0;
            double pin = this.getPin(bHWAction);
            double pout = this.getPout(bHWAction);
            // Pout/Pin in percent, with anything above 100 reported as 90 and negatives as 0. A
            // zero Pin with positive Pout gives infinity and thus 90. When both are 0 the division
            // gives NaN, which Math.Max passes through.
            efficiency = (pout / pin) * 100.0;
            if (efficiency > 100)
            {
                efficiency = 90;
            }
            return Math.Max(efficiency, 0d);
        }

        /// <summary>
        /// Gets the pout value.
        /// </summary>
        /// <returns></returns>
        public override string getPoutValue()
        {
            string strValue = "";
            // Uses cached readings only and prints three decimals, so 4.5 becomes "04.500 W".
            strValue = string.Format("{0:00.000} W", this.getPout(false));
            return strValue;
        }

        /// <summary>
        /// Gets the efficiency value.
        /// </summary>
        /// <returns></returns>
        public override string getEfficiencyValue()
        {
            string strValue = "";
            strValue = string.Format("{0:00.0} %", this.getEfficiency(false));
            return strValue;
        }

        /// <summary>
        /// Checks the CPU automatic phase.
        /// </summary>
        /// <returns></returns>
        public override bool checkCPUAutoPhase()
        {
            // Asks the phase controller at 0x8a with the apsconfig bytes. getPhase1 turns a true
            // result into 0 in bit 4.
            return this.uP1618.checkCPUAutoPhase(0x8a, this.apsconfig);
        }

        /// <summary>
        /// Gets the phase.
        /// </summary>
        /// <param name="Phase">The phase.</param>
        /// <param name="sPhase">The s phase.</param>
        /// <param name="bHWAction">if set to <c>true</c> [b HW action].</param>
        /// <returns></returns>
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            // Phase 0x3c returns the packed m_Phase1 and a caption from its low nibble, so 0x15
            // reads as auto off with "5 phase". Phases 0x3d to 0x41 pick their caption from
            // csPhase2To6 by the value shifted right four bits. Unknown ids return 0 and leave
            // sPhase as passed.
            int ret = 0;
            switch (Phase)
            {
                case 0x3c:
                    if (bHWAction && (this.SystemInfor(0x3c, 0) != ""))
                    {
                        this.m_Phase1 = this.getPhase1();
                    }
                    ret = this.m_Phase1;
                    sPhase = Convert.ToString((int)(ret & 15)) + " phase";
                    break;

                case 0x3d:
                    if (bHWAction && (this.SystemInfor(0x3d, 0) != ""))
                    {
                        this.m_Phase2 = this.getPhase2();
                    }
                    ret = this.m_Phase2;
                    sPhase = this.csPhase2To6[ret >> 4];
                    break;

                case 0x3e:
                    if (bHWAction && (this.SystemInfor(0x3e, 0) != ""))
                    {
                        this.m_Phase3 = this.getPhase3();
                    }
                    ret = this.m_Phase3;
                    sPhase = this.csPhase2To6[ret >> 4];
                    break;

                case 0x3f:
                    if (bHWAction && (this.SystemInfor(0x3f, 0) != ""))
                    {
                        this.m_Phase4 = this.getPhase4();
                    }
                    ret = this.m_Phase4;
                    sPhase = this.csPhase2To6[ret >> 4];
                    break;

                case 0x40:
                    if (bHWAction && (this.SystemInfor(0x40, 0) != ""))
                    {
                        this.m_Phase5 = this.getPhase5();
                    }
                    ret = this.m_Phase5;
                    sPhase = this.csPhase2To6[ret >> 4];
                    break;

                case 0x41:
                    if (bHWAction && (this.SystemInfor(0x41, 0) != ""))
                    {
                        this.m_Phase6 = this.getPhase6();
                    }
                    ret = this.m_Phase6;
                    sPhase = this.csPhase2To6[ret >> 4];
                    break;

                case 0x87:
                    if (bHWAction && ((this.SystemInfor(60, 0) == "CPU Phase Mode") || (this.SystemInfor(60, 0) == "CPU Phase")))
                    {
                        if (ret == 0)
                        {
                            this.m_svid = 0;
                            sPhase = "Auto";
                        }
                        else
                        {
                            this.m_svid = 2;
                            sPhase = "Disabled";
                        }
                    }
                    ret = this.m_svid;
                    break;
            }
            return ret;
        }

        private int getPhase1()
        {
            // Bit 4 is 0 when auto phase is on and 1 when it is off. The low bits are 2 plus the
            // GPIO inputs (7,5), (7,6) and (7,7), which gives 2 to 5 for inputs of 0 or 1. Auto
            // off with inputs 1, 0, 1 gives 0x10 + 4 = 0x14.
            int ret = (this.checkCPUAutoPhase() ? 0 : 1) << 4;
            int phase = 2;
            int gpio1 = this.Class_PELRAVELSuperIOService.hw_getGPIO(7, 5);
            int gpio2 = this.Class_PELRAVELSuperIOService.hw_getGPIO(7, 6);
            int gpio3 = this.Class_PELRAVELSuperIOService.hw_getGPIO(7, 7);
            phase += gpio1 + gpio2 + gpio3;
            return ret + phase;
        }

        private int getPhase2()
        {
            // Bit 0 of I/O port 0x50c: set gives 0, clear gives 1.
            byte ret = (byte) this.Class_PELRAVELCommService.readIOPort(0x50c);
            ret = (byte) (ret & 1);
            return ((ret == 1) ? 0 : 1);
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
        /// Sets the phase.
        /// </summary>
        /// <param name="Phase">The phase.</param>
        /// <param name="PhaseNum">The phase number.</param>
        public override void setPhase(int Phase, int PhaseNum)
        {
            // Each phase id writes only when its label is non-empty. Phase 1 goes to the phase
            // controller at 0x8a with apsconfig.
            switch (Phase)
            {
                case 0x3c:
                    if (this.SystemInfor(0x3c, 0) != "")
                    {
                        this.setPhase1(PhaseNum);
                    }
                    break;

                case 0x3d:
                    if (this.SystemInfor(0x3d, 0) != "")
                    {
                        this.setPhase2(PhaseNum);
                    }
                    break;

                case 0x3e:
                    if (this.SystemInfor(0x3e, 0) != "")
                    {
                        this.setPhase3(PhaseNum);
                    }
                    break;

                case 0x3f:
                    if (this.SystemInfor(0x3f, 0) != "")
                    {
                        this.setPhase4(PhaseNum);
                    }
                    break;

                case 0x40:
                    if (this.SystemInfor(0x40, 0) != "")
                    {
                        this.setPhase5(PhaseNum);
                    }
                    break;

                case 0x41:
                    if (this.SystemInfor(0x41, 0) != "")
                    {
                        this.setPhase6(PhaseNum);
                    }
                    break;
            }
        }

        private void setPhase1(int PhaseNum)
        {
            this.uP1618.setPhase(0x8a, PhaseNum, this.apsconfig);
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
        /// Gets the CMOS function.
        /// </summary>
        /// <param name="FuncType">Type of the function.</param>
        /// <param name="sFunc">The s function.</param>
        /// <param name="bHWAction">if set to <c>true</c> [b HW action].</param>
        /// <returns></returns>
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            // Reads option bits from CMOS bank 0x72. A BitArray built from a byte numbers bits
            // from the least significant, so ba[5] is bit 5 (0x20). Types without a case return 0
            // and leave sFunc as passed.
            byte res = 0;
            switch (FuncType)
            {
                case 0:
                {
                    // Bit 5 of offset 236, so 0x24 returns 1 and 0x04 returns 0.
                    int BIT1 = 5;
                    byte btmp = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 236));
                    BitArray ba = new BitArray(new[] { btmp });
                    int val = ba[BIT1] == true ? 1 : 0;
                    res = ba[BIT1] == true ? (byte)1 : (byte)0;
                    break;
                }
                case 1:
                {
                    int BIT1 = 4;
                    // Bit 4 of the same byte, taken through a 0/1 byte array that keeps the
                    // BitArray's least-significant-first order, so 0x10 returns 1.
                    byte btmp = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 236));
                    BitArray ba = new BitArray(new[] { btmp });
                    bool[] bits = new bool[ba.Count];
                    ba.CopyTo(bits, 0);
                    byte[] bytes = bits.Select(bit => (byte)(bit ? 1 : 0)).ToArray();

                    res = bytes[BIT1] ;
                    break;
                }

                case 2:
                    // Low six bits of offset 237, 0 to 63. When the second string from
                    // getCPUInfo_Name matches the literal below, compared after ToUpper, values
                    // under 27 are raised to 27.
                    res = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 237));
                    res = (byte)(res & 0x3f);
                        string s3 = "", s2 = "", s1 = "";
                        Class_MSICPUService.getCPUInfo_Name(ref s3, ref s2, ref s1);
                        if (s2.ToUpper() == "2600K")
                        {
                            res = (byte)(res > 27 ? res : 27);
                        }
                    break;

                case 3:
                    int BIT2 = 6;
                    int BIT3 = 7;
                        
                        // Bits 6 and 7 of offset 216 select the PLL caption: 0 Auto, 1 Disabled, 2
                        // Enabled, so 0x93 >> 6 = 2 gives Enabled. Value 3 has no caption, so
                        // sFunc stays Auto while 3 is returned.
                        sFunc = vt.PLLOverride[0];

                        byte btmpPll =Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 216));
                        res = (byte)(btmpPll >> BIT2);
                        if(res < vt.PLLOverride.Count())
                            sFunc = vt.PLLOverride[res];
                    break;

                case 5:
                    int BIT5 = 7;
                    int BIT6 = 1;
                    // From offset 236, bit 7 becomes the return value and bit 1 becomes sFunc as
                    // "1" or "0", so 0x82 returns 1 with "1".
                    byte btmp2 = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 236));
                    BitArray ba2 = new BitArray(new[] { btmp2 });
                        bool bVal = ba2[BIT6];
                        sFunc = bVal ? "1" : "0";
                        res = ba2[BIT5] ? (byte)1 : (byte)0; 
                    break;
            }
            return res;
        }

        /// <summary>
        /// Sets the CMOS function.
        /// </summary>
        /// <param name="FuncType">Type of the function.</param>
        /// <param name="ValueToSet">The value to set.</param>
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte temp;
            int TPMPosition,TPMLocation;
            BitArray ba;
            bool[] bits;
            byte[] bytes;
            int OutPut,PosV;
            int PosOnOff;
            int DRAM_OV_Protect;
            BitArray ba2;
            int[] iByte;
            // Writes option bits back to CMOS bank 0x72, keeping the untouched bits of each byte.
            // Types 1, 2, 4 and 5 then write 0x86 to I/O port 0xb2, while types 0 and 3 do not.
            switch (FuncType)
            {
                case 0:
                    // Bit 1 or bit 3 of offset 231 takes ValueToSet, depending on whether the
                    // board string equals a fixed literal, and bit 2 is always set. So 0x00 with
                    // position 3 and value 1 becomes 0x0C.
                    TPMPosition=SystemInfor(0x81,0).ToUpper()=="P67"?1:3;
                    TPMLocation=2;
                    
                    temp=(byte)Class_PELRAVELCommService.readCMOS(0x72, 231);
                    ba = new BitArray(new byte[] { temp });
                    bits = new bool[ba.Count];
                    ba.CopyTo(bits, 0);
                    bytes = bits.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    bytes[TPMPosition]=ValueToSet;
                    bytes[TPMLocation]=1;
                    // The bits array is least-significant first, so it is reversed before the fold
                    // below builds the int most-significant first. Only 0 and 1 land in the
                    // intended bit: value 2 at bit 3 would set bit 4 instead.
                    if (BitConverter.IsLittleEndian)
                    {
                        Array.Reverse(bytes);
                    }
                    OutPut = bytes.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                    Class_PELRAVELCommService.writeCMOS(0x72, 231, OutPut);
                    break;
                case 1:
                    // Bit 4 of offset 236 takes ValueToSet and bit 5 is forced on, so 0x00 with
                    // value 1 becomes 0x30.
                    PosV=4;
                    PosOnOff=5;
                    temp=(byte)Class_PELRAVELCommService.readCMOS(0x72, 236);
                    ba = new BitArray(new byte[] { temp });
                    bits = new bool[ba.Count];
                    ba.CopyTo(bits, 0);
                    bytes = bits.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    bytes[PosV]=ValueToSet;
                    bytes[PosOnOff]=1;
                    if (BitConverter.IsLittleEndian)
                    {
                        Array.Reverse(bytes);
                    }
                    OutPut = bytes.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                    Class_PELRAVELCommService.writeCMOS(0x72, 236, OutPut);
                    Class_PELRAVELCommService.writeIOPort(0xb2, 0x86);
                    break;
                case 2:
                    // Offset 237 is replaced, not merged: ValueToSet with bits 7 and 6 forced on,
                    // so 30 (0x1e) becomes 0xde. getCMOSFunc(2) masks with 0x3f to get 30 back, so
                    // values above 63 would run into those flag bits.
                    PosOnOff=7;
                    OutPut = Convert.ToInt32(ValueToSet);
                    OutPut |= (1 << PosOnOff);
                    const int Bios1Use = 6;
                    OutPut |= (1 << Bios1Use);
                    
                    Class_PELRAVELCommService.writeCMOS(0x72, 237, OutPut);
                    Class_PELRAVELCommService.writeIOPort(0xb2, 0x86);
                            
                    break;
                case 3:
                    const int PLL_POS = 6;
                    const int PLLOVERRIDE=7;
                    // Keeps bits 0–5 of offset 216, puts ValueToSet in bits 6–7 and forces bit 0
                    // on, so 0x12 with value 2 gives 0x80 | 0x12 | 1 = 0x93. Values above 3 shift
                    // past bit 7 and reach writeCMOS as an int over 255.
                    temp=(byte)Class_PELRAVELCommService.readCMOS(0x72, 216);
                    temp &= 0x3f;
                    OutPut = Convert.ToInt32(ValueToSet);
                    OutPut = OutPut<<PLL_POS | temp;
                    OutPut|=1;

                    Class_PELRAVELCommService.writeCMOS(0x72, 216, OutPut);
                    break;
                case 4:
                    // Forces bit 4 of offset 236. BitArray.CopyTo into an int array gives the
                    // byte's value with that bit set, so 0x21 becomes 0x31.
                    PosOnOff=4;
                    temp=(byte)Class_PELRAVELCommService.readCMOS(0x72, 236);
                    ba = new BitArray(new byte[] { temp });
                    ba[PosOnOff]=true;
                    
                    iByte=new int[1];
                    ba.CopyTo(iByte, 0);
                    
                    OutPut = iByte[0];
                    Class_PELRAVELCommService.writeCMOS(0x72, 236, OutPut);
                    Class_PELRAVELCommService.writeIOPort(0xb2, 0x86);
                    break;

                case 5:
                    // Clears bits 0 and 6, forces bits 2 and 4, and sets bits 1 and 5 when
                    // ValueToSet is above 0 (clears them otherwise). Bits 3 and 7 keep their
                    // values, so 0x00 becomes 0x36 with 1 and 0x14 with 0.
                    DRAM_OV_Protect=0;
                    
                    PosOnOff=2;
                    int enable_ddr_voltatge_protection=4;
                    PosV=5;
                    temp=(byte)Class_PELRAVELCommService.readCMOS(0x72, 236);
                    ba2 = new BitArray(new byte[] { temp });
                    ba2[DRAM_OV_Protect]=false;
                    ba2[1]=(ValueToSet>0?true:false);
                    ba2[PosOnOff]=true;
                    ba2[enable_ddr_voltatge_protection]=true;
                    ba2[PosV]=(ValueToSet>0?true:false);
                    ba2[6]=false;
                    iByte=new int[1];
                    ba2.CopyTo(iByte, 0);
                    
                    OutPut = iByte[0];
                    Class_PELRAVELCommService.writeCMOS(0x72, 236, OutPut);
                    Class_PELRAVELCommService.writeIOPort(0xb2, 0x86);
                    break;
            }
        }

        /// <summary>
        /// Sets the vol.
        /// </summary>
        /// <param name="Vol">The vol.</param>
        /// <param name="pos">The position.</param>
        public override void setVol(int Vol, int pos)
        {
            // Takes the small item ids, not FREQUENCY members, and pos is an index into that id's
            // table, so indexing throws when pos is outside it. Ids 7, 8, 9 and 0x12 go through
            // the CPU mailbox converters, the other voltage ids write the table's regulator code
            // over SMBus, and offsets go to mailbox offset slots 0, 2, 1, 3, 4 and 5.
            switch (Vol)
            {
                case 4:
                    if (this.SystemInfor(4, 0) != "")
                    {
                        // The RingRatio entry is passed as it stands, so the Auto entry reaches
                        // the CPU service as -1.
                        this.setRingMutilper(vt.RingRatio[pos]);
                    }
                    break;

                case 7:
                    if (this.SystemInfor(7, 0) != "")
                    {
                        // Vol1 index 600 holds 180000, which setSVIDVol turns into mailbox units.
                        this.setSVIDVol((int)this.vt.Vol1[pos]);
                    }
                    break;

                case 8:
                    if (this.SystemInfor(8, 0) != "")
                    {
                        // Vol2 index 0 is -1 (Auto), which setVol1 writes as 0. getVCoreOffset
                        // later reads that 0 back as -1, which getVol maps to Auto again.
                        this.setVol1((int)this.vt.Vol2[pos]);
                    }
                    break;

                case 9:
                    if (this.SystemInfor(9, 0) != "")
                    {
                        this.setRingVol((int)this.vt.Vol3[pos]);
                    }
                    break;

                case 10:
                    if (this.SystemInfor(10, 0) != "")
                    {
                        // Writes the regulator code, not the voltage, so index 35 writes code 0 to
                        // device 0x26 register 2.
                        this.Class_MSISMBService.ByteWrite(0x26, 2, this.vt.Vol4ToSMBVal[pos]);
                    }
                    break;

                case 11:
                    if (this.SystemInfor(11, 0) != "")
                    {
                        this.Class_MSISMBService.ByteWrite(0x26, 3, this.vt.Vol5ToSMBVal[pos]);
                    }
                    break;

                case 12:
                    if (this.SystemInfor(12, 0) != "")
                    {
                        this.Class_MSISMBService.ByteWrite(0x26, 1, this.vt.Vol6ToSMBVal[pos]);
                    }
                    break;

                case 14:
                    // The GPIO drive call runs before the label check, so it happens even when the
                    // write below is skipped.
                    this.Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(4, 1);
                    if (this.SystemInfor(14, 0) != "")
                    {
                        this.Class_MSISMBService.ByteWrite(0x26, 2, this.vt.DDRRefToSMBVal[pos]);
                    }
                    break;

                case 15:
                    this.Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(4, 1);
                    if (this.SystemInfor(15, 0) != "")
                    {
                        this.Class_MSISMBService.ByteWrite(0x26, 3, this.vt.DDRRefToSMBVal[pos]);
                    }
                    break;

                case 0x10:
                    this.Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(4, 1);
                    if (this.SystemInfor(0x10, 0) != "")
                    {
                        this.Class_MSISMBService.ByteWrite(40, 1, this.vt.DDRRefToSMBVal[pos]);
                    }
                    break;

                case 0x11:
                    this.Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(4, 1);
                    if (this.SystemInfor(0x11, 0) != "")
                    {
                        this.Class_MSISMBService.ByteWrite(40, 2, this.vt.DDRRefToSMBVal[pos]);
                    }
                    break;

                case 0x12:
                    if (this.SystemInfor(0x12, 0) != "")
                    {
                        // Goes through setGTVol, so the Auto entry at index 0 writes 0, which
                        // getGTOffset reads back as -1.
                        this.setGTVol((int)this.vt.DDRRef5[pos]);
                    }
                    break;

                case 0x13:
                    if (this.SystemInfor(0x13, 0) != "")
                    {
                        // Index n writes code n, since this table lists codes 0 to 0x7f in order.
                        this.Class_MSISMBService.ByteWrite(0x20, 1, this.vt.DDRRef6ToSMBVal[pos]);
                    }
                    break;

                case 20:
                    if (this.SystemInfor(20, 0) != "")
                    {
                        this.Class_MSISMBService.ByteWrite(0x20, 2, this.vt.DDRRef7ToSMBVal[pos]);
                    }
                    break;

                case 0x18:
                    if (this.SystemInfor(0x18, 0) != "")
                    {
                        // VolOffset1 goes to slot 0. The other offsets follow the same slot order
                        // that getVol reads.
                        this.setVolOffset(0, (int)this.vt.VolOffset1[pos]);
                    }
                    break;

                case 0x19:
                    if (this.SystemInfor(0x19, 0) != "")
                    {
                        this.setVolOffset(2, (int)this.vt.VolOffset2[pos]);
                    }
                    break;

                case 0x1a:
                    if (this.SystemInfor(0x1a, 0) != "")
                    {
                        this.setVolOffset(1, (int)this.vt.VolOffset3[pos]);
                    }
                    break;

                case 0x1b:
                    if (this.SystemInfor(0x1b, 0) != "")
                    {
                        this.setVolOffset(3, (int)this.vt.VolOffset4[pos]);
                    }
                    break;

                case 0x1c:
                    if (this.SystemInfor(0x1c, 0) != "")
                    {
                        this.setVolOffset(4, (int)this.vt.VolOffset5[pos]);
                    }
                    break;

                case 0x1d:
                    if (this.SystemInfor(0x1d, 0) != "")
                    {
                        this.setVolOffset(5, (int)this.vt.VolOffset6[pos]);
                    }
                    break;
            }
        }

        private void setVol1(int pos)
        {
            // Converts table units to mailbox units with integer math: value × 1024 / 10000, then
            // +5 and /10 to round. 120000 gives 12288, then 12293/10 = 1229, which getVCoreOffset
            // reads back as 120000. A negative value, the Auto entry, writes 0, and 304000 × 1024
            // still fits in an int.
            this.Class_MSICPUService.setMailBoxData(0x11, 0, (pos >= 0) ? (((pos * 0x400) / 0x2710) + 5) / 10 : 0, false);
        }

        private void setSVIDVol(int Vol)
        {
            // Writes item 0x13 with argument 0, the counterpart of getSVIDOffset's item 0x12.
            this.Class_MSICPUService.setMailBoxData(0x13, 0, (Vol >= 0) ? (((Vol * 0x400) / 0x2710) + 5) / 10 : 0, false);
        }

        private void setRingVol(int Vol)
        {
            // Writes item 0x11 with argument 2, which getRingOffset reads as item 0x10 with
            // argument 2.
            this.Class_MSICPUService.setMailBoxData(0x11, 2, (Vol >= 0) ? (((Vol * 0x400) / 0x2710) + 5) / 10 : 0, false);
        }

        private void setGTVol(int Vol)
        {
            // Writes item 0x11 with argument 1, which getGTOffset reads as item 0x10 with argument
            // 1.
            this.Class_MSICPUService.setMailBoxData(0x11, 1, (Vol >= 0) ? (((Vol * 0x400) / 0x2710) + 5) / 10 : 0, false);
        }

        private void setVolOffset(int Vol, int Offset)
        {
            // An offset of 0 stays 0, and others use the same conversion, so 5000 gives 512, then
            // 517/10 = 51, which getVolOffset returns as 5000. C# division truncates toward zero,
            // so -5000 gives -50.
            this.Class_MSICPUService.setMailBoxOffsetData(Vol, (Offset == 0) ? Offset : (((Offset * 0x400) / 0x2710) + 5) / 10);
        }

        /// <summary>
        /// Systems the infor.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public override string SystemInfor(int info, int index = 0)
        {
            // Labels double as capability switches: callers treat an empty string as "not present"
            // and skip the read, write or table build. Ids 0x80 to 0x85 give identity strings and
            // the reduced board string. index matters only for the LED and picture ids, where it
            // picks a bitmap path or a numeric string.
            string str = "";
            switch (info)
            {
                case 0x80:
                    str = "Intel";
                    break;

                case 0x81:
                    str = this.sMB;
                    break;

                case 130:
                    str = "Intel";
                    break;

                case 0x83:
                    str = this.sMB;
                    break;

                case 0x84:
                    str = "Nuvoton";
                    break;

                case 0x85:
                    str = "NCT6792D";
                    break;

                case 3:
                    break;

                case 4:
                    // "Ring Ratio" appears only when the last RingRatio entry is exactly 80. The
                    // lookup throws on an empty list, so it relies on the table built in the
                    // constructor.
                    str = (this.vt.RingRatio[this.vt.RingRatio.Count - 1] == 80f) ? "Ring Ratio" : "";
                    break;

                case 5:
                    str = "CPU Ratio";
                    break;

                case 1:
                    str = "1";
                    break;

                case 2:
                    str = "1";
                    break;

                case 0x86:
                    str = "100";
                    break;

                case 6:
                    // The base clock label appears only when the stored board string equals the
                    // sZ97 description.
                    str = (this.sMB == Mainboard.sNBVender.GetEnumDescription(Mainboard.sNBVenderItem.sZ97)) ? "Base Clock (MHz)" : "";
                    break;

                case 0x21:
                    str = "1";
                    break;

                case 0x24:
                    str = "1";
                    break;

                case 7:
                    str = "VCCIN Voltage";
                    break;

                case 8:
                    str = "CPU Core Voltage";
                    break;

                case 9:
                    str = "Ring Voltage";
                    break;

                case 10:
                    str = "PCH 1.05 Voltage";
                    break;

                case 11:
                    str = "PCH 1.5 Voltage";
                    break;

                case 12:
                    str = "DRAM Voltage";
                    break;

                case 13:
                    str = "DDR VREF";
                    break;

                case 14:
                    break;

                case 15:
                    break;

                case 0x10:
                    break;

                case 0x11:
                    break;

                case 0x12:
                    str = "GT Voltage";
                    break;

                case 0x13:
                    break;

                case 20:
                    break;

                case 0x18:
                    str = "CPU Core Voltage Offset";
                    break;

                case 0x19:
                    str = "Ring Voltage Offset";
                    break;

                case 0x1a:
                    str = "GT Voltage Offset";
                    break;

                case 0x1b:
                    str = "SA Voltage Offset";
                    break;

                case 0x1c:
                    str = "IO Analog Voltage Offset";
                    break;

                case 0x1d:
                    str = "IO Digital Voltage Offset";
                    break;

                case 0x27:
                    str = "GT Voltage";
                    break;

                case 40:
                    str = "DRAM Voltage";
                    break;

                case 0x29:
                    str = "CPU IO Voltage";
                    break;

                case 0x2a:
                    str = "CPU SA Voltage";
                    break;

                case 0x2b:
                    str = "VCCIN Voltage";
                    break;

                case 0x2c:
                    str = "CPU Ring Voltage";
                    break;

                case 0x2d:
                    break;

                case 30:
                    break;

                case 0x35:
                    str = "CPU Fan 1";
                    break;

                case 0x36:
                    str = "CPU Fan 2";
                    break;

                case 0x37:
                    str = "System Fan 1";
                    break;

                case 0x38:
                    str = "System Fan 2";
                    break;

                case 0x39:
                    str = "System Fan 3";
                    break;

                case 0x3a:
                    break;

                case 60:
                    break;

                case 0x3d:
                    break;

                case 0x3e:
                    break;

                case 0x3f:
                    break;

                case 0x40:
                    break;

                case 0x41:
                    break;

                case 0x43:
                    // Indices 2 to 5 give bitmap paths and return at once. Index 15 and all other
                    // indices end with an empty string.
                    switch (index)
                    {
                        case 2:
                            str = @"image2\LED\AllD\All_Default.bmp";
                            return str;

                        case 3:
                            str = @"image2\LED\All\All_Down.bmp";
                            return str;

                        case 4:
                            str = @"image2\LED\All\All_Over.bmp";
                            return str;

                        case 5:
                            str = @"image2\LED\All\All_Disable.bmp";
                            return str;

                        case 15:
                            return str;
                    }
                    break;
                case 0x44:
                    switch (((int) index))
                    {
                        case 2:
                            // Index 2 gives the default bitmap only when phase item 0x3c has a
                            // label, checked with the same index.
                            if (this.SystemInfor(0x3c, index) != "")
                            {
                                str = @"image2\LED\CPU Phase LED\CPU Phase LED_Default.bmp";
                            }
                            return str;

                        case 3:
                            str = @"image2\LED\CPU Phase LED\CPU Phase LED_Down.bmp";
                            return str;

                        case 4:
                            str = @"image2\LED\CPU Phase LED\CPU Phase LED_Over.bmp";
                            return str;

                        case 5:
                            str = @"image2\LED\CPU Phase LED\CPU Phase LED_Disable.bmp";
                            return str;

                        case 6:
                            str = "630";
                            return str;

                        case 7:
                            str = "14";
                            return str;

                        case 8:
                            str = "8";
                            return str;

                        case 9:
                            str = "557";
                            return str;

                        case 10:
                            str = "15";
                            return str;
                    }
                    // Indices without a case caption the LED from the phase item's label, or give
                    // an empty string when it has none.
                    str = (this.SystemInfor(0x3c, index) == "") ? "" : (this.SystemInfor(0x3c, index) + " LED");
                    return str;

                case 0x45:
                    switch (((int) index))
                    {
                        // Unlike 0x44, the numeric and default cases here break rather than
                        // return, and reach the final return with the same string.
                        case 2:
                            if (this.SystemInfor(0x3d, index) != "")
                            {
                                str = @"image2\LED\drmos\DrMOS LED_(default).bmp";
                            }
                            break;

                        case 3:
                            str = @"image2\LED\drmos\DrMOS LED_(down).bmp";
                            return str;

                        case 4:
                            str = @"image2\LED\drmos\DrMOS LED_(over).bmp";
                            return str;

                        case 5:
                            str = @"image2\LED\drmos\DrMOS LED_(disable).bmp";
                            return str;

                        case 6:
                            str = "458";
                            break;

                        case 7:
                            str = "14";
                            break;

                        case 8:
                            str = "1";
                            break;

                        case 0x11:
                            str = "1";
                            break;

                        case 0x12:
                            str = "1";
                            break;

                        case 9:
                            str = "537";
                            break;

                        case 10:
                            str = "15";
                            break;

                        default:
                            str = (this.SystemInfor(0x3d, index) == "") ? "" : (this.SystemInfor(0x3d, index) + " LED");
                            break;
                    }
                    break;

                case 0x66:
                    // Ids 0x65, 0x66, 0x68, 0x69 and 0x6d return for every index: 6 and 7 give
                    // numeric strings, anything else a bitmap path or "1".
                    switch (((int) index))
                    {
                        case 6:
                            str = "686";
                            return str;

                        case 7:
                            str = "48";
                            return str;

                        default:
                            str = "1";
                            return str;
                    }

                case 0x65:
                    switch (((int) index))
                    {
                        case 6:
                            str = "430";
                            return str;

                        case 7:
                            str = "68";
                            return str;

                        default:
                            str = @"image2\LED\N_CPU_Intel.bmp";
                            return str;
                    }

                case 0x68:
                    switch (((int) index))
                    {
                        case 6:
                            str = "589";
                            return str;

                        case 7:
                            str = "36";
                            return str;

                        default:
                            str = @"image2\LED\N_DDR2.bmp";
                            return str;
                    }

                case 0x69:
                    switch (((int) index))
                    {
                        case 6:
                            str = "630";
                            return str;

                        case 7:
                            str = "36";
                            return str;

                        default:
                            str = @"image2\LED\N_DDR2.bmp";
                            return str;
                    }

                case 0x6d:
                    switch (((int) index))
                    {
                        case 6:
                            str = "686";
                            return str;

                        case 7:
                            str = "93";
                            return str;

                        default:
                            str = "1";
                            return str;
                    }

                case 110:
                    str = "";
                    break;

                case 0x70:
                    str = "";
                    break;

                case 0x71:
                    str = "";
                    break;

                case 0x72:
                    str = "1";
                    break;

                case 0x73:
                    str = "1";
                    break;

                case 0x75:
                    str = "";
                    break;

                case 0x76:
                    str = "1";
                    break;

                case 0x77:
                    str = "";
                    break;

                case 0x79:
                    str = "CPU";
                    break;

                case 0x7a:
                    str = "System";
                    break;

                case 0x7b:
                    str = "";
                    break;

                case 0x7e:
                    str = "Killer";
                    break;

                case 0x8a:
                    str = "1";
                    break;

                case 140:
                    {
                        // "1" when bit 7 of the byte from get_NewBios is set, so 0x80 gives "1"
                        // and 0x7f gives "".
                        byte tmpG3 = Convert.ToByte(this.Class_PELRAVELCommService.get_NewBios());
                        str = ((tmpG3 >> 7) == 1) ? "1" : "";
                        break;
                    }
                case 0x8b:
                    {
                        byte tmpG4 = Convert.ToByte(this.Class_PELRAVELCommService.get_NewFlag());
                        // Keeps only bit 6 of the byte from get_NewFlag, so 0x40 gives "1" and
                        // 0x80 gives "".
                        tmpG4 = (byte)(tmpG4 & 0x40);
                        str = ((tmpG4 >> 6) == 1) ? "1" : "";
                        break;
                    }
            }
            return str;
        }

        /// <summary>
        /// Gets the bios.
        /// </summary>
        /// <param name="ItemName">Name of the item.</param>
        /// <param name="HasItem">if set to <c>true</c> [has item].</param>
        /// <returns></returns>
        public override string GetBIOS(string ItemName, ref bool HasItem)
        {
            // The BIOS methods pass straight through to the BIOS data service. GetBIOS and
            // GetBIOSB share slTemp, so whatever the service leaves there carries into the next
            // call.
            return this.Class_MSIBIOSDataService.GetBIOS(ref this.slTemp, ItemName, ref HasItem);
        }

        public override string GetBIOSB(string ItemName, string strbefore, ref bool HasItem)
        {
            return this.Class_MSIBIOSDataService.GetBIOSB(ref this.slTemp, ItemName, strbefore, ref HasItem);
        }

        public override string GetBIOSC(ref List<string> timing, string ItemName, string Title, ref bool HasItem, string number = "", string Question = "")
        {
            return this.Class_MSIBIOSDataService.GetBIOSC(ref timing, ItemName, Title, ref HasItem, number, Question);
        }

        /// <summary>
        /// Sets the bios.
        /// </summary>
        /// <param name="ItemName">Name of the item.</param>
        /// <param name="DataStr">The data string.</param>
        /// <param name="Write">The write.</param>
        /// <returns></returns>
        public override bool SetBIOS(string ItemName, string DataStr, string Write = "")
        {
            // Returns the service's result unchanged. SetBIOSB also names the item that comes
            // before this one, and SetBIOSC a title and number.
            return this.Class_MSIBIOSDataService.SetBIOS(ItemName, DataStr, Write);
        }

        public override bool SetBIOSB(string ItemName, string DataStr, string BeforeName, string Write = "")
        {
            return this.Class_MSIBIOSDataService.SetBIOSB(ItemName, DataStr, BeforeName, Write);
        }

        public override void SetBIOSC(string ItemName, string DataStr, string Title, string number = "", string Write = "")
        {
            this.Class_MSIBIOSDataService.SetBIOSC(ItemName, DataStr, Title, number, Write);
        }

        public override void WriteBIOS()
        {
            // Writing is a separate call, so the Set methods can be called first and WriteBIOS
            // once afterwards.
            this.Class_MSIBIOSDataService.WriteBIOS();
        }

        public override bool SCEWinSetValue()
        {
            return this.Class_MSIBIOSDataService.SetValue();
        }
        /// <summary>
        /// Values start at 28300000 and count up by one in declaration order, so Vol1 is 28300003
        /// and CPU_RATIO 28300029. They cannot collide with the small item ids that setVol and
        /// SystemInfor take, and inserting a member shifts every later value.
        /// </summary>
        public enum FREQUENCY
        {
            GPU_FRE = 28300000,
            GPU_RATIO,
            RING_RATIO,
            Vol1,
            Vol2,
            Vol3,
            Vol4,
            Vol5,
            Vol6,
            RefVol1,
            RefVol2,
            RefVol3,
            RefVol4,
            RefVol5,
            RefVol6,
            RefVol7,
            VolOffset1,
            VolOffset2,
            VolOffset3,
            VolOffset4,
            VolOffset5,
            VolOffset6,
            HWVol1,
            HWVol2,
            HWVol3,
            HWVol4,
            HWVol5,
            HWVol6,
            HWVol7,
            CPU_RATIO
        }
    }
}
