/*
 * Implements the Mainboard contract for one board: CPU ratios and voltages, DRAM and platform
 * voltages, fans, temperatures, phase options and CMOS bits, reached through hardware services
 * created in the constructor. The constructor fills the selection tables by calling buildTable for
 * every info index from 0 to 60 in parallel, and most tables are filled only when SystemInfor
 * gives the item a non-empty label. Most getters touch hardware only when bHWAction is true and
 * otherwise return a value cached in an m_ field. Setters turn a table position into a register
 * code or mailbox value, and bsetFanControl marks fan writes so fan reads wait or skip hardware.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CommandCenter.CPU.Intel;
using CommandCenter.DDR.Timing;
using CommandCenter.UPI;
using System.Threading;
using ExtensionMethods;
using System.Threading.Tasks;
using CommandCenter.CPU;
using CommandCenter.CPU.Intel.HaswellCPU;
using CommandCenter.Class;
namespace CommandCenter.MB.X99
{
    /// <summary>
    /// Every board setting is addressed by a SYSTEMINFOR value cast to int. The same value selects
    /// the label in SystemInfor, the table in buildTable and getVolCount, and the hardware path in
    /// getVol, setVol, getVolDefault, IsWarningLevel and getWarningLevel, so adding an item means
    /// adding a matching case to each of these switches.
    /// </summary>
    class MS7881_2 : Mainboard
    {
        #region DEVICE_SLAVE_ADDRESS

        /// <summary>
        /// Device address and register pairs for this board. The methods below pass the matching
        /// numbers as literals, so these pairs show which call talks to which device. C# allows
        /// repeated values in an enum, as with VOL1_SLV and CPU_PHASE both being 0x8A, and casting
        /// 0x8A back to this type yields only one of those names.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {

            CLOCK_GEN = 0xD2,

            /// <summary>
            /// VCCIN: setVol writes its SMB code to device 0x8A at register 0xDA, the same pair as
            /// these two members.
            /// </summary>
            VOL1_SLV = 0x8A,
            VOL1_PORT = 0xDA,
            VOL2_SLV = 0xFF,
            VOL2_PORT = 0xFF,

            VOL3_SLV = 0xFF,
            VOL3_PORT = 0xFF,
            /// <summary>
            /// VCCIO: getVol reads and setVol writes device 0x2A at register 0x03.
            /// </summary>
            VOL4_SLV = 0x2A,
            VOL4_PORT = 0x03,
            /// <summary>
            /// DRAM CH_A/B and CH_C/D: the pv3203 object is read and written at 0x42 and 0x44, and
            /// those calls take the register as their only address argument.
            /// </summary>
            VOL5_SLV = 0x42,
            VOL5_PORT = 0x01,
            VOL6_SLV = 0x44,
            VOL6_PORT = 0x01,

            /// <summary>
            /// DRAMVREF_CHAB and DRAMVREF_CHCD use devices 0x24 and 0x20 at register 0x01; the two
            /// VREF items below use the same two devices at register 0x02.
            /// </summary>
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
            /// <summary>
            /// DRAMVTT goes through the pv3203 object at 0x46.
            /// </summary>
            REFVOL6_SLV = 0x46,
            REFVOL6_PORT = 0x01,

            /// <summary>
            /// PCHVoltage reads and writes device 0x2A at register 0x02, the same device as VCCIO
            /// at another register.
            /// </summary>
            REFVOL7_SLV = 0x2A,
            REFVOL7_PORT = 0x02,

            /// <summary>
            /// checkCPUAutoPhase and setPhase1 pass 0x8a to the uP1618 object, the same device
            /// number that receives the VCCIN SMB writes.
            /// </summary>
            CPU_PHASE = 0x8A,
            POWER_METER = 0xB4,
            POWERGEN = 0x00,

            /// <summary>
            /// The constructor passes 0x5c and 0x5a to the comm service, the same two values as
            /// these members.
            /// </summary>
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,



        }
        #endregion
        #region POWERCARD
        /// <summary>
        /// Selectors passed as pw to getPowerCardValue; the amp and watt formulas apply a different
        /// scale and offset to each of V1, V2 and V3.
        /// </summary>
        enum POWERCARD
        {
            V1 = 0x20,
            V2 = 0x21,
            V3 = 0x22,
        }
        #endregion

        #region VOLTAGE_THRESHOLD
        /// <summary>
        /// Warning limits in table units, where 100000 stands for one displayed volt as in
        /// getVolCount (230000 shows as 2.3000). getWarningLevel looks up the _Upper members, while
        /// IsWarningLevel compares against the same limits written as literals such as 2.3 *
        /// 100000, so a limit changed here must also be changed there.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// FSB limits are plain base-clock values, not scaled; IsWarningLevel flags entries
            /// above 103 or below 97 and getWarningLevel uses the positions of 97 and 103.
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
            /// <summary>
            /// The two VREF limits are small because their tables are not scaled by 100: 65000
            /// shows as 0.6500 and lies in the second segment of buildRefVolTable3.
            /// </summary>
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
            /// Offset tables hold i * 100 for i from 0 to 990, so 5000 sits at index 50, 10000 at
            /// index 100 and 20000 at index 200.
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
        #endregion
        #region DRMOSTEMP
        enum DRMOSTEMP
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
        #endregion




        #region private value

        #region const value
        private const int VOLTAGE = 0;
        private const int OVERVOTAGE = 20000;
        /// <summary>
        /// The same divisor that getVol and getVolCount apply to table values, so 120000 becomes
        /// 1.2.
        /// </summary>
        private const int VOLT_UNIT = 100000;
        private const int VOLT_STEP = 8;
        #endregion

        #region hardware monitor value

        /// <summary>
        /// Last voltages read by getVol, snapped to an entry of the matching vt table and kept in
        /// table units; getVol returns them unchanged when called without bHWAction.
        /// </summary>
        private long m_Vol1 = 0;
        private long m_Vol2 = 0;
        private long m_Vol3 = 0;
        private long m_Vol4 = 0;
        private long m_Vol5 = 0;
        private long m_Vol6 = 0;

        /// <summary>
        /// Cached reference voltages for the seven DRAM and platform items handled in getVol, also
        /// in table units.
        /// </summary>
        private long m_RefVol1 = 0;
        private long m_RefVol2 = 0;
        private long m_RefVol3 = 0;
        private long m_RefVol4 = 0;
        private long m_RefVol5 = 0;
        private long m_RefVol6 = 0;
        private long m_RefVol7 = 0;

        /// <summary>
        /// Cached offsets from getVolOffset, always multiples of 100 because that method multiplies
        /// its rounded result by 100 on both paths.
        /// </summary>
        private long m_VolOffset1 = 0;
        private long m_VolOffset2 = 0;
        private long m_VolOffset3 = 0;
        private long m_VolOffset4 = 0;
        private long m_VolOffset5 = 0;
        private long m_VolOffset6 = 0;

        /// <summary>
        /// GPU frequency cached by getVol before its final division by 100000.
        /// </summary>
        private float m_GPUFrequency = 0f;

        /// <summary>
        /// Raw monitor readings kept by the hardware-monitor cases of getVol; getVol multiplies by
        /// 100 and divides by 100000 on return, so a cached 1200 is returned as 1.2.
        /// </summary>
        private float m_HWVol1 = 0f;
        private float m_HWVol2 = 0f;
        private float m_HWVol3 = 0f;
        private float m_HWVol4 = 0f;
        private float m_HWVol5 = 0f;
        private float m_HWVol6 = 0f;
        private float m_HWVol7 = 0f;

        /// <summary>
        /// Sensor values already divided by 1000 and multiplied by each reading's factor, returned
        /// as they are when no hardware read is requested.
        /// </summary>
        private float m_CPUSensorVolt = 0f;
        private float m_33SensorVolt = 0f;
        private float m_5SensorVolt = 0f;
        private float m_12SensorVolt = 0f;
        private float m_GPUSensorVolt = 0f;
        #endregion

        #region fire breathing Led value
        /// <summary>
        /// Cached LED states; getPhaseLED returns each one negated.
        /// </summary>
        private bool m_Led1 = false;
        private bool m_Led2 = false;
        private bool m_Led3 = false;
        private bool m_Led4 = false;
        private bool m_Led5 = false;
        private bool m_Led6 = false;
        private bool m_Led7 = false;
        #endregion

        #region Multplier

        /// <summary>
        /// Cached ratios. m_RingMutilper is shared by getRingsetMutilper and getRingMutilper, and
        /// m_CPUMutilper by getCPUMutilper and getCPUsetMutilper, so whichever method of a pair
        /// last read hardware decides what the other returns from cache.
        /// </summary>
        private float m_GTMutilper = 0f;
        private float m_RingMutilper = 0f;
        private float m_CPUMutilper = 0f;

        /// <summary>
        /// Written only by checkOCGenie.
        /// </summary>
        private int m_OCGenie = 0;

        /// <summary>
        /// Written only by getCPUCoreAndThreadNumber and 0 until it runs; core temperatures, turbo
        /// ratios, per-core ratio writes, getCPUSensorVolt and the Multiplier label all read the
        /// cached core count.
        /// </summary>
        private int m_CoreNo = 0;
        private int m_ThreadNo = 0;

        #endregion

        #region TEMPERATURE
        /// <summary>
        /// Temperatures cached by getTemp for TEMP1 and TEMP2.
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
        #endregion

        #region FAN
        /// <summary>
        /// Fan speeds cached by the getCPUFan and getSYSFan methods; for the first five fans a
        /// reading at or above 0x4444 is not stored and the previous value stays.
        /// </summary>
        private int m_CPUFan = 0;


        private int m_CPUFan2 = 0;

        private int m_SYSFan1 = 0;
        private int m_SYSFan2 = 0;
        private int m_SYSFan3 = 0;
        private int m_SYSFan4 = 0;
        private int m_SYSFan5 = 0;
        #endregion

        #region POWER
        /// <summary>
        /// Power values; the power getters return them clamped to zero or more.
        /// </summary>
        private double m_Iin = 0;
        private double m_Iout = 0;
        private double m_Vin = 0;
        private double m_Vout = 0;
        #endregion

        #region PHASE
        /// <summary>
        /// Phase values cached by getPhase: for PhaseMode the low nibble is the phase count and the
        /// high nibble a mode flag, for the other phase items the high nibble indexes csPhase2To6.
        /// </summary>
        private int m_Phase1 = 0;
        private int m_Phase2 = 0;
        private int m_Phase3 = 0;
        private int m_Phase4 = 0;
        private int m_Phase5 = 0;
        private int m_Phase6 = 0;

        #endregion

        #region OVERVOLTAGE_PROTECTION

        /// <summary>
        /// Value returned by getPhase for OverVoltageProtection.
        /// </summary>
        private int m_svid = 0;

        #endregion

        #endregion

        #region private field
        /// <summary>
        /// Hardware services, created once in the constructor and used for the rest of the object's
        /// life.
        /// </summary>
        private CommandCenter.Class.Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        private CommandCenter.Class.Class_MSISMBService Class_MSISMBService = null;
        private CommandCenter.Class.Class_PELRAVELClockService Class_PELRAVELClockService = null;
        private CommandCenter.Class.Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        private CommandCenter.Class.Class_MSICPUService Class_MSICPUService = null;
        private CommandCenter.Class.Class_MSIWMIService Cass_MSIWMIService = null;
        private CommandCenter.Class.Class_MSIDDRService Class_MSIDDRService = null;
        /// <summary>
        /// DDR timing helper; GetTimingRange for two codes, SetChannel and GetDDRData go to it.
        /// </summary>
        private CommandCenter.DDR.Timing.DDRTIMING ddrtiming = null;
        /// <summary>
        /// CPU object that builds the GPU, ring, CPU ratio and FSB tables and answers BoolKsku for
        /// the Multiplier label.
        /// </summary>
        private CommandCenter.CPU.CPU CPU = null;
        /// <summary>
        /// uP1618 handles the auto-phase check and phase setting; pv3203 reads and writes the DRAM
        /// CH_A/B, CH_C/D and DRAMVTT registers.
        /// </summary>
        private CommandCenter.UPI.uP1618 uP1618 = null;
        private CommandCenter.UPI.PV3203 pv3203 = null;
        #endregion


        /// <summary>
        /// GPMode picks the branch in runGPMode; OCMode is only stored and returned.
        /// </summary>
        private int GPMode = 0, OCMode = 0;

        /// <summary>
        /// Item and position used by runGPMode for its extra setVol call; -1 means unset, and
        /// runGPMode skips that call while either is negative.
        /// </summary>
        private int vtt = -1, vttVol = -1;

        private string bios = "";

        /// <summary>
        /// Display lists filled by buildTable and copied out by getVolCount; csPhase2To6 is also
        /// indexed by getPhase.
        /// </summary>
        private List<string> csFanThreshold = new List<string>();
        private List<string> csFanCtl = new List<string>();
        private List<string> csPhase1 = new List<string>();
        private List<string> csPhase2To6 = new List<string>();
        private List<string> csRatio = new List<string>();

        #region protocol value
        /// <summary>
        /// apsconfig is handed to uP1618 both for checking and for setting auto phase;
        /// buildPhaseConfig and buildPhaseLimit append to these lists, so each call adds another
        /// copy of the bytes.
        /// </summary>
        private List<byte> apslimit = new List<byte>();
        private List<byte> apsconfig = new List<byte>();
        /// <summary>
        /// Per-fan limits indexed 0 to 4 by fanid once initFanLimit has run.
        /// </summary>
        private List<int> FanLimit = new List<int>();
        /// <summary>
        /// Defaults read once from the two monitor chips in the constructor. The fan methods index
        /// DefaultValue at fixed positions (1–8, 10–17, 19–26, 28–35, 37–44 and 45–49) and
        /// DefaultValue2 at 0 and 1, so these lists must be at least that long.
        /// </summary>
        private List<int> DefaultValue = new List<int>();
        private List<int> DefaultValue2 = new List<int>();

        /// <summary>
        /// Scratch list refilled from hardware by the fallback paths of GetCurrentCoreRatio and
        /// GetCurrentCoreFrequency.
        /// </summary>
        private List<int> TurboRatio = new List<int>();

        /// <summary>
        /// Scratch list shared by GetBIOS and GetBIOSB as working storage for the BIOS data
        /// service.
        /// </summary>
        private List<string> slTemp = new List<string>();
        /// <summary>
        /// Runs parallel to vt.Vol1: entry i is 71 + i / 10 with integer division, so positions 0–9
        /// give 71, position 600 gives 131 and position 1840 gives 255. setVol writes the entry at
        /// the chosen position to the VCCIN SMB register.
        /// </summary>
        private List<int> VCCINToSMBVal = new List<int>();

        #endregion

        /// <summary>
        /// Board id and version, stored by setMBID and only read back.
        /// </summary>
        private int MBID = 0, MBVER = 0;

        private string sMB = "";

        /// <summary>
        /// bIOA and bIOD are set by DelayLoading. bsetFanControl is true while a fan write runs:
        /// the first five fan-speed getters then return cached values, and getFanControl and
        /// getFanTempControl2 wait for it to clear.
        /// </summary>
        private bool bIOA = false, bIOD = false, bsetFanControl = false;

        #region void MS7881_2(string _sMB)
        /// <summary>
        /// Creates the services in dependency order. The comm service comes first because the CPU
        /// object and the DDR timing helper take it, and the CPU object must exist before the
        /// parallel table build, which calls its table builders. _sMB is only stored.
        /// </summary>
        public MS7881_2(string _sMB)
        {
            sMB = _sMB;
            // The 0x5c and 0x5a arguments match HW_MONITOR2 and HW_MONITOR3.
            Class_PELRAVELCommService = new CommandCenter.Class.Class_PELRAVELCommService("INTEL", "X99", 0, 0, 1, 1, 0, 0x5c, 0x5a, 0x08);

            Class_PELRAVELSuperIOService = new CommandCenter.Class.Class_PELRAVELSuperIOService();
            Class_MSISMBService = new CommandCenter.Class.Class_MSISMBService();

            Class_PELRAVELClockService = new CommandCenter.Class.Class_PELRAVELClockService("ICCPROXY_9", "");
            Class_MSICPUService = new CommandCenter.Class.Class_MSICPUService();
            Class_MSIBIOSDataService = new CommandCenter.Class.Class_MSIBIOSDataService();
            Class_MSIDDRService = new CommandCenter.Class.Class_MSIDDRService();

            CPU = new CommandCenter.CPU.Intel.HaswellCPU.HaswellCPU(Class_PELRAVELCommService, Class_MSICPUService);

            // SystemInfor is virtual and runs here before the constructor has finished; for
            // IntelChipset1 it returns a constant string, so no instance state is needed yet.
            ddrtiming = new DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, SystemInfor((int)SYSTEMINFOR.IntelChipset1, 0), 0x8, false);
            uP1618 = new CommandCenter.UPI.uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);
            
            pv3203=new PV3203(Class_MSISMBService);

            // Builds the tables concurrently, one buildTable call per index 0–60 in no fixed
            // order, logging each index by its SYSTEMINFOR name first. An item whose value lies
            // outside 0–60 never gets its table built. A buildTable case must not rely on another
            // item's table, since that one may not exist yet.
            Parallel.For(0, 61, (i => {
                Class_LogMessage.WriteLog(String.Format("Motherboard-{0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            }));


            // Read after the tables; getDefaultFanControl, getDefaultFanTempControl2 and
            // GetDefaultFanMode index these lists directly and throw ArgumentOutOfRangeException
            // if the service returned fewer entries than the positions they use.
            Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref DefaultValue);
            Class_PELRAVELSuperIOService.hw2_getDefaultValue(ref DefaultValue2);

            // Fills the CPU id, market name and name fields; SystemInfor checks the name when
            // labelling OffsetVCCIO.
            Class_MSICPUService.getCPUInfo_Name(ref m_CPU_ID, ref m_CPU_MARKET_NAME, ref m_CPUName);

            sCPU = "X99";
        }
        #endregion

        #region public override void DelayLoading()
        /// <summary>
        /// Work kept out of the constructor: builds the DDR timing ranges, then runs two
        /// write-then-read rounds on MSR 0x150, each with its own command word, to set bIOA and
        /// bIOD.
        /// </summary>
        public override void DelayLoading()
        {
            #region DDRTIMING
            ddrtiming.BuildTimingRange();
            #endregion

            Class_PELRAVELCommService.writeMSR(0x150, 0, 0x80000401);
            UInt32 value = 0;
            UInt32 high = 0;
            value = Class_PELRAVELCommService.readMSR(0x150, ref high);
            // Shifting right by 10 drops bits 0–9, and the flag needs everything left to equal
            // exactly 1: 0x400 and 0x7FF give true, 0xC00 gives 3 and so false.
            bIOA = ((value >> 0x0A) == 0x01);
            Class_PELRAVELCommService.writeMSR(0x150, 0, 0x80000501);
            value = 0;
            value = Class_PELRAVELCommService.readMSR(0x150, ref high);
            bIOD = ((value >> 0x0A) == 0x01);
        }
        #endregion

        #region public override void SetMBID(int mbid, int mbver = 1)
        /// <summary>
        /// Stores the id and version; mbver is 1 when the caller leaves it out.
        /// </summary>
        public override void setMBID(int mbid, int mbver = 1)
        {
            MBID = mbid;
            MBVER = mbver;
        }
        #endregion

        #region public override int getMBID()
        public override int getMBID()
        {
            return MBID;
        }
        #endregion

        #region public override int getMBVER()
        public override int getMBVER()
        {
            return MBVER;
        }
        #endregion

        #region private void buildPhaseLimit()
        /// <summary>
        /// Appends five bytes in this order; a second call doubles the list instead of replacing
        /// it.
        /// </summary>
        private void buildPhaseLimit()
        {
            apslimit.Add(0x4F);
            apslimit.Add(0x38);
            apslimit.Add(0x1f);
            apslimit.Add(0x08);
            apslimit.Add(0x04);
        }
        #endregion

        #region private void buildPhaseConfig()
        private void buildPhaseConfig()
        {
            apsconfig.Add(0x45);
            apsconfig.Add(0x23);
            apsconfig.Add(0x01);
        }
        #endregion

        #region public override void initFanLimit()
        /// <summary>
        /// Appends five limits of 1000, one per fanid 0 to 4. A second call appends five more, and
        /// getFanLimit keeps reading the first five.
        /// </summary>
        public override void initFanLimit()
        {

            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
        }
        #endregion

        #region public override int getFanLimit(int fanid)
        /// <summary>
        /// A fanid outside 0..Count-1 throws ArgumentOutOfRangeException, so initFanLimit has to
        /// have run first.
        /// </summary>
        public override int getFanLimit(int fanid)
        {
            return FanLimit[fanid];
        }
        #endregion

        #region public override void setFanLimit(int fanid, int fanrpm)
        /// <summary>
        /// Replaces an existing entry only; the same index rule as getFanLimit applies, so it
        /// cannot grow the list.
        /// </summary>
        public override void setFanLimit(int fanid, int fanrpm)
        {
            FanLimit[fanid] = fanrpm;
        }
        #endregion

        #region public override void GetTimingRange(int Timing, ref List< string > csItem)
        /// <summary>
        /// Timing codes 0x51 and 0 are answered by the DDR timing helper and every other code by
        /// the DDR service; both append their ranges and DIMM bytes to the caller's lists rather
        /// than replacing them.
        /// </summary>
        public override void GetTimingRange(int Timing, ref List<String> csItem, ref List<byte> bDIMM)
        {
            if (Timing == 0x51 || Timing == 0)
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);

        }
        #endregion

        #region public override string GetTimingValue(int Timing)
        /// <summary>
        /// Values always come from the DDR service, including for the two codes whose ranges come
        /// from the timing helper.
        /// </summary>
        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string result = "";
            result = Class_MSIDDRService.GetValue(Timing, Channel);
            return result;
        }
        #endregion

        #region public override void SetChannel(int iChannel)
        /// <summary>
        /// Only the timing helper tracks a channel here; GetTimingValue and SetTimingValue pass
        /// their own Channel argument to the DDR service instead.
        /// </summary>
        public override void SetChannel(int iChannel)
        {
            ddrtiming.setchannel(iChannel);
        }
        #endregion

        #region public override void SetTimingValue(int Timing, int value)
        public override void SetTimingValue(int Timing, int value, int Channel = 0)
        {
            Class_MSIDDRService.SetValue(Timing, value, Channel);
        }
        #endregion

        #region public override ExtensionMethods.MyExtensions.DDRData GetDDRData(Byte addr)
        public override ExtensionMethods.MyExtensions.DDRData GetDDRData(Byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }
        #endregion

        #region public override double GetDRAMFrequency()
        /// <summary>
        /// Reads one PCI configuration dword (0xFF, 0x01, 0x1E, 0x98). Bits 0–5 are the ratio,
        /// returned through ratio, and bits 8–11 choose the formula. When they are 0 the ratio
        /// counts in steps of 133.33 per 100 of blck: ratio 16 with blck 100 gives (16 × 13333 + 5)
        /// × 100 / 10000 = 2133.33, returned as 2133. Otherwise the result is ratio × blck, 16 ×
        /// 100 = 1600.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            UInt32 low = 0;
            low = Class_PELRAVELCommService.readPCICFG(0xFF, 0x01, 0x1E, 0x98);
            UInt32 tmp = (low & 0xF00) >> 8;
            low = low & 0x3F;
            ratio = low;

            // Convert.ToUInt32 rounds to the nearest integer instead of truncating, with halves
            // going to the even neighbour, so 2133.5 would become 2134.
            if (tmp == 0)
                low = Convert.ToUInt32((low * 13333 + 5) * blck / 10000f);
            else
                low = Convert.ToUInt32(low * 10000 * blck / 10000f);
            return low;
        }
        #endregion

        #region public override int getCPUCoreFreq()
        /// <summary>
        /// Both factors are truncated before multiplying: clock 100.4 and ratio 35.5 give 100 × 35
        /// = 3500. The ratio comes from cache, so it is 0 until getCPUMutilper or getCPUsetMutilper
        /// has run with bHWAction, while the clock is queried on every call.
        /// </summary>
        public override int getCPUCoreFreq()
        {
            int result = ((int)getCPUClock(false) * (int)getCPUMutilper(false));
            return result;
        }
        #endregion

        #region public override float getCPUMutilper()
        /// <summary>
        /// Refreshes from the CPU service only when bHWAction is true; otherwise returns the ratio
        /// last stored by this method or by getCPUsetMutilper.
        /// </summary>
        public override float getCPUMutilper(Boolean bHWAction = false)
        {
            if (bHWAction)
            {
                m_CPUMutilper = Class_MSICPUService.getCPUMutilper();
            }
            return m_CPUMutilper;
        }
        #endregion

        #region public override float getRingsetMutilper()
        /// <summary>
        /// Reads the set ring ratio into the same field getRingMutilper uses, so the two overwrite
        /// each other's cache.
        /// </summary>
        public override float getRingsetMutilper(Boolean bHWAction = false)
        {
            if (bHWAction)
            {
                m_RingMutilper = Class_MSICPUService.GetRingsetMutilper();

            }
            return m_RingMutilper;
        }
        #endregion

        #region public override float getRingMutilper()
        public override float getRingMutilper(Boolean bHWAction = false)
        {
            if (bHWAction)
            {
                m_RingMutilper = Class_MSICPUService.getRingMutilper();

            }
            return m_RingMutilper;
        }
        #endregion

        #region public override float getGTSetMutilper()
        /// <summary>
        /// Writes command 0x80000110 to MSR 0x150, reads the low dword back and keeps bits 0–7: a
        /// low dword of 0x00002216 gives 22.
        /// </summary>
        public override float getGTSetMutilper(Boolean bHWAction = false)
        {
            if (bHWAction)
            {
                UInt32 high = 0;
                Class_PELRAVELCommService.writeMSR(0x150, 0, 0x80000110);
                UInt32 low = Class_PELRAVELCommService.readMSR(0x150, ref high);
                m_GTMutilper = low & 0xFF;
            }
            return m_GTMutilper;
        }
        #endregion

        #region public override float getDefaultCPUMutilper()
        /// <summary>
        /// Default looked up by key in the CPU service through a ref float that starts at 0.
        /// </summary>
        public override float getDefaultCPUMutilper()
        {

            float result = 0f;
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref result);

            return result;
        }
        #endregion

        #region public override float getDefaultRingMutilper()
        public override float getDefaultRingMutilper()
        {

            float result = 0f;
            Class_MSICPUService.GetDefaultValue("GetRingsetMutilper", ref result);

            return result;
        }
        #endregion

        #region public override float getCPUsetMutilper()
        public override float getCPUsetMutilper(Boolean bHWAction = false)
        {
            if (bHWAction)
                m_CPUMutilper = Class_MSICPUService.GetCPUsetMutilper();
            return m_CPUMutilper;
        }
        #endregion

        #region public override float getDMailboxCPUMutilper()
        /// <summary>
        /// Default looked up under the MailBoxData_CPURatio key, through a ref float that starts at
        /// 0.
        /// </summary>
        public override float getDMailboxCPUMutilper()
        {

            float result = 0f;
            Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref result);

            return result;
        }
        #endregion

        #region public override void getDCPUlimit(ref List<float> value)
        /// <summary>
        /// Appends one default ratio limit per core, looked up under Core1Raiolimit, Core2Raiolimit
        /// and so on. It refreshes m_CoreNo through getCPUCoreAndThreadNumber and does not clear
        /// value, so repeated calls keep appending. result is reused across cores, so a lookup that
        /// writes nothing repeats the previous core's value.
        /// </summary>
        public override void getDCPUlimit(ref List<float> value)
        {
            float result = 0f;
            int CoreNumber = 0;
            int ThreadNo = 0;
            getCPUCoreAndThreadNumber(ref CoreNumber, ref ThreadNo);

            for (int i = 0; i < CoreNumber; i++)
            {
                Class_MSICPUService.GetDefaultValue(String.Format("Core{0}Raiolimit", i + 1), ref result);
                value.Add(result);
            }
        }
        #endregion

        #region public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo)
        /// <summary>
        /// Queries the CPU service on every call, whatever bHWAction is, and overwrites the cached
        /// counts that other methods rely on.
        /// </summary>
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, Boolean bHWAction = false)
        {
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }
        #endregion


        #region public override List<int> getCoreTemperature()
        /// <summary>
        /// Passes the cached core count, so the result depends on getCPUCoreAndThreadNumber having
        /// run.
        /// </summary>
        public override List<int> getCoreTemperature()
        {
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }
        #endregion

        #region public override UInt32 getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, Boolean bHWAction = false)
        /// <summary>
        /// The CPU service fills TurboRatioLimit and the maximum ratio through ref; the int is cast
        /// to UInt32, so a negative value would wrap to a large number.
        /// </summary>
        public override UInt32 getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, Boolean bHWAction = false)
        {
            int result = 0;

            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref result, ref TurboRatioLimit, bHWAction);
            return (UInt32)result;
        }

        #endregion

        #region public override void getDefaultCPUTurboRatio(ref List<int> TurboRatioLimit)
        /// <summary>
        /// Also passes the cached core count.
        /// </summary>
        public override void getDefaultCPUTurboRatio(ref List<int> TurboRatioLimit)
        {
            Class_MSICPUService.getDefaultCPUTurboRatio(m_CoreNo, ref TurboRatioLimit);
        }
        #endregion

        #region public override double GetCurrentBaseClock()
        public override double GetCurrentBaseClock()
        {
            return Class_PELRAVELClockService.GetCurrentBaseClock();
        }
        #endregion

        #region public override double GetCurrentFrequency()
        public override double GetCurrentFrequency()
        {
            return Class_PELRAVELClockService.GetCurrentFrequency();
        }
        #endregion

        #region public override List<double> GetCurrentCoreRatio(int iCoreNo)
        /// <summary>
        /// Prefers live per-core ratios from the clock service. When that list is empty or starts
        /// with a negative entry, it rereads the turbo ratio limits from hardware and returns those
        /// instead, at most the first 32: with 40 limits only 32 come back, with 6 limits all 6.
        /// </summary>
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> acg64 = new List<double>();

            acg64 = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);
            if (acg64.Count == 0 || acg64[0] < 0)
            {
                acg64.Clear();
                TurboRatio.Clear();
                // bHWAction true forces a fresh hardware read of the limits into the shared
                // TurboRatio list, which is cleared first so old limits do not linger.
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (TurboRatio.Count > 0) acg64.Add(TurboRatio[0]);
                if (TurboRatio.Count > 1) acg64.Add(TurboRatio[1]);
                if (TurboRatio.Count > 2) acg64.Add(TurboRatio[2]);
                if (TurboRatio.Count > 3) acg64.Add(TurboRatio[3]);
                if (TurboRatio.Count > 4) acg64.Add(TurboRatio[4]);
                if (TurboRatio.Count > 5) acg64.Add(TurboRatio[5]);
                if (TurboRatio.Count > 6) acg64.Add(TurboRatio[6]);
                if (TurboRatio.Count > 7) acg64.Add(TurboRatio[7]);
                if (TurboRatio.Count > 8) acg64.Add(TurboRatio[8]);
                if (TurboRatio.Count > 9) acg64.Add(TurboRatio[9]);
                if (TurboRatio.Count > 10) acg64.Add(TurboRatio[10]);
                if (TurboRatio.Count > 11) acg64.Add(TurboRatio[11]);
                if (TurboRatio.Count > 12) acg64.Add(TurboRatio[12]);
                if (TurboRatio.Count > 13) acg64.Add(TurboRatio[13]);
                if (TurboRatio.Count > 14) acg64.Add(TurboRatio[14]);
                if (TurboRatio.Count > 15) acg64.Add(TurboRatio[15]);
                if (TurboRatio.Count > 16) acg64.Add(TurboRatio[16]);
                if (TurboRatio.Count > 17) acg64.Add(TurboRatio[17]);
                if (TurboRatio.Count > 18) acg64.Add(TurboRatio[18]);
                if (TurboRatio.Count > 19) acg64.Add(TurboRatio[19]);
                if (TurboRatio.Count > 20) acg64.Add(TurboRatio[20]);
                if (TurboRatio.Count > 21) acg64.Add(TurboRatio[21]);
                if (TurboRatio.Count > 22) acg64.Add(TurboRatio[22]);
                if (TurboRatio.Count > 23) acg64.Add(TurboRatio[23]);
                if (TurboRatio.Count > 24) acg64.Add(TurboRatio[24]);
                if (TurboRatio.Count > 25) acg64.Add(TurboRatio[25]);
                if (TurboRatio.Count > 26) acg64.Add(TurboRatio[26]);
                if (TurboRatio.Count > 27) acg64.Add(TurboRatio[27]);
                if (TurboRatio.Count > 28) acg64.Add(TurboRatio[28]);
                if (TurboRatio.Count > 29) acg64.Add(TurboRatio[29]);
                if (TurboRatio.Count > 30) acg64.Add(TurboRatio[30]);
                if (TurboRatio.Count > 31) acg64.Add(TurboRatio[31]);
            }
            return acg64;
        }
        #endregion

        #region public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        /// <summary>
        /// Same fallback as GetCurrentCoreRatio, but each limit is multiplied by the base clock, so
        /// ratio 40 at 100 gives 4000. getCPUClock queries the clock service on every call whatever
        /// its flag, so each entry may use its own clock reading.
        /// </summary>
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> naf64 = new List<double>();

            naf64 = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);
            if (naf64.Count == 0 || naf64[0] < 0)
            {
                naf64.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (TurboRatio.Count > 0) naf64.Add(TurboRatio[0] * getCPUClock(true));
                if (TurboRatio.Count > 1) naf64.Add(TurboRatio[1] * getCPUClock(false));
                if (TurboRatio.Count > 2) naf64.Add(TurboRatio[2] * getCPUClock(false));
                if (TurboRatio.Count > 3) naf64.Add(TurboRatio[3] * getCPUClock(false));
                if (TurboRatio.Count > 4) naf64.Add(TurboRatio[4] * getCPUClock(false));
                if (TurboRatio.Count > 5) naf64.Add(TurboRatio[5] * getCPUClock(false));
                if (TurboRatio.Count > 6) naf64.Add(TurboRatio[6] * getCPUClock(false));
                if (TurboRatio.Count > 7) naf64.Add(TurboRatio[7] * getCPUClock(false));
                if (TurboRatio.Count > 8) naf64.Add(TurboRatio[8] * getCPUClock(false));
                if (TurboRatio.Count > 9) naf64.Add(TurboRatio[9] * getCPUClock(false));
                if (TurboRatio.Count > 10) naf64.Add(TurboRatio[10] * getCPUClock(false));
                if (TurboRatio.Count > 11) naf64.Add(TurboRatio[11] * getCPUClock(false));
                if (TurboRatio.Count > 12) naf64.Add(TurboRatio[12] * getCPUClock(false));
                if (TurboRatio.Count > 13) naf64.Add(TurboRatio[13] * getCPUClock(false));
                if (TurboRatio.Count > 14) naf64.Add(TurboRatio[14] * getCPUClock(false));
                if (TurboRatio.Count > 15) naf64.Add(TurboRatio[15] * getCPUClock(false));
                if (TurboRatio.Count > 16) naf64.Add(TurboRatio[16] * getCPUClock(false));
                if (TurboRatio.Count > 17) naf64.Add(TurboRatio[17] * getCPUClock(false));
                if (TurboRatio.Count > 18) naf64.Add(TurboRatio[18] * getCPUClock(false));
                if (TurboRatio.Count > 19) naf64.Add(TurboRatio[19] * getCPUClock(false));
                if (TurboRatio.Count > 20) naf64.Add(TurboRatio[20] * getCPUClock(false));
                if (TurboRatio.Count > 21) naf64.Add(TurboRatio[21] * getCPUClock(false));
                if (TurboRatio.Count > 22) naf64.Add(TurboRatio[22] * getCPUClock(false));
                if (TurboRatio.Count > 23) naf64.Add(TurboRatio[23] * getCPUClock(false));
                if (TurboRatio.Count > 24) naf64.Add(TurboRatio[24] * getCPUClock(false));
                if (TurboRatio.Count > 25) naf64.Add(TurboRatio[25] * getCPUClock(false));
                if (TurboRatio.Count > 26) naf64.Add(TurboRatio[26] * getCPUClock(false));
                if (TurboRatio.Count > 27) naf64.Add(TurboRatio[27] * getCPUClock(false));
                if (TurboRatio.Count > 28) naf64.Add(TurboRatio[28] * getCPUClock(false));
                if (TurboRatio.Count > 29) naf64.Add(TurboRatio[29] * getCPUClock(false));
                if (TurboRatio.Count > 30) naf64.Add(TurboRatio[30] * getCPUClock(false));
                if (TurboRatio.Count > 31) naf64.Add(TurboRatio[31] * getCPUClock(false));
            }
            return naf64;
        }
        #endregion

        #region public override long checkOVSwitch()
        public override long checkOVSwitch()
        {
            long result = 0;
            return result;
        }
        #endregion

        #region public override long getVCoreVID()
        /// <summary>
        /// Returns 0, so getVol's CPUVCore value comes from getVCoreOffset alone.
        /// </summary>
        public override long getVCoreVID()
        {
            return 0;
        }
        #endregion

        #region public override long getVCoreOffset()
        /// <summary>
        /// Calls getMailBoxData with 0x10 and 0 and converts the raw value to table units. Raw 0
        /// returns -1, which getVol snaps to the -1 Auto entry at the start of vt.Vol2. Other raws
        /// are clamped to 819..1843, divided by 1024, rounded to thousandths and multiplied by 100:
        /// 1229 gives 1.2002, then 1200, then 120000; 500 is clamped to 819 and gives 80000; 1843
        /// gives 180000.
        /// </summary>
        public override long getVCoreOffset()
        {
            long result = 0;
            int high = 0;

            Class_MSICPUService.getMailBoxData(0x10, 0, ref high);
            result = high == 0 ? -1 : ((high < 819) ? 819 : (high > 1843) ? 1843 : high);

            if (result >= 0)
            {
                double tmp = Convert.ToDouble(result) / 1024;
                // Adding 5 before dividing by 10 rounds to the nearest thousandth: 1.2002 × 10000
                // = 12001.95, plus 5 is 12006.95, divided by 10 and truncated is 1200.
                result = (int)(((tmp * 10000) + 5) / 10);
            }
            return result >= 0 ? result * 100 : result;
        }
        #endregion

        #region public override long getSVIDMaxVol()
        /// <summary>
        /// Same value as getSVIDOffset.
        /// </summary>
        public override long getSVIDMaxVol()
        {
            return getSVIDOffset();
        }
        #endregion

        #region public override long getSVIDOffset()
        /// <summary>
        /// Calls getMailBoxData with 18 and converts like getVCoreOffset, but raws below 1229
        /// become 1843, raws above 3112 become 3112, and there is no -1 path. Raw 0 gives 180000,
        /// raw 2048 gives 200000 and raw 3112 gives 303900. setSVIDVol turns 180000 back into 1843,
        /// so the substituted value round-trips.
        /// </summary>
        public override long getSVIDOffset()
        {
            long result = 0;
            int high = 0;

            Class_MSICPUService.getMailBoxData(18, 0, ref high);
            result = (high < 1229) ? 1843 : (high > 3112) ? 3112 : high;

            double tmp = Convert.ToDouble(result) / 1024;
            result = (int)(((tmp * 10000) + 5) / 10);

            return result * 100;
        }
        #endregion

        #region public override long getRingOffset()
        /// <summary>
        /// Same as getVCoreOffset with 16 (0x10) and 2 as arguments; setRingVol writes with 0x11
        /// and the same 2.
        /// </summary>
        public override long getRingOffset()
        {
            long result = 0;
            int high = 0;
            Class_MSICPUService.getMailBoxData(16, 2, ref high);
            result = high == 0 ? -1 : ((high < 819) ? 819 : (high > 1843) ? 1843 : high);
            if (result >= 0)
            {
                double tmp = Convert.ToDouble(result) / 1024;
                result = (int)(((tmp * 10000) + 5) / 10);
            }
            return result >= 0 ? result * 100 : result;
        }
        #endregion

        #region public override long getGTOffset()
        /// <summary>
        /// Same as getVCoreOffset with 16 and 1 as arguments, matching the 0x11 and 1 used by
        /// setGTVol.
        /// </summary>
        public override long getGTOffset()
        {
            long result = 0;
            int high = 0;
            Class_MSICPUService.getMailBoxData(16, 1, ref high);
            result = high == 0 ? -1 : ((high < 819) ? 819 : (high > 1843) ? 1843 : high);
            if (result >= 0)
            {
                double tmp = Convert.ToDouble(result) / 1024;
                result = (int)(((tmp * 10000) + 5) / 10);
            }
            return result >= 0 ? result * 100 : result;
        }
        #endregion

        #region public override long getVolOffset(int Vol)
        /// <summary>
        /// Reads one offset by index (0 to 5, the same numbers setVolOffset writes) and converts it
        /// like the other mailbox values but without a clamp: raw 51 gives 0.0498, then 50, then
        /// 5000, which is index 50 of the offset tables. A negative raw skips the conversion and is
        /// only multiplied by 100, so -3 becomes -300.
        /// </summary>
        public override long getVolOffset(int Vol)
        {
            long result = 0;
            int high = 0;
            Class_MSICPUService.getMailBoxOffsetData(Vol, ref high);
            result = high;
            if (result >= 0)
            {
                double tmp = Convert.ToDouble(result) / 1024;
                result = (int)(((tmp * 10000) + 5) / 10);
            }
            return result * 100;
        }
        #endregion

        #region public override long checkCPUOVSwitch()
        public override long checkCPUOVSwitch()
        {
            long result = 0;
            return result;
        }
        #endregion

        #region public override int getTemp(int Temp)
        /// <summary>
        /// TEMP1 and TEMP2 read the super I/O only with bHWAction and a non-empty label and
        /// otherwise return their cache; TEMP3 is always 0; TEMP4 and TEMP5 query the CPU service
        /// on every call. Unknown codes return 0.
        /// </summary>
        public override int getTemp(int Temp, Boolean bHWAction = false)
        {
            int result = 0;
            switch (Temp)
            {
                case (int)SYSTEMINFOR.TEMP1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.TEMP1, 0) != "")
                        m_CPUTemp = (int)Class_PELRAVELSuperIOService.hw_GetnVolt(0xF0);
                    result = m_CPUTemp;
                    break;
                case (int)SYSTEMINFOR.TEMP2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.TEMP2, 0) != "")
                    {
                        // A reading of 255 or more is not stored, so a cached 41 survives a bad
                        // read of 255.
                        result = (int)Class_PELRAVELSuperIOService.hw_GetnVolt(0x90);
                        m_SYSTemp = result < 255 ? result : m_SYSTemp;
                    }
                    result = m_SYSTemp;
                    break;
                case (int)SYSTEMINFOR.TEMP3:
                    result = 0;
                    break;
                case (int)SYSTEMINFOR.TEMP4:
                    result = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case (int)SYSTEMINFOR.TEMP5:
                    result = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
            }

            return result;
        }
        #endregion

        #region public override int getVolCount(int Vol, ref List<string> csItem)
        /// <summary>
        /// Fills csItem with display strings for one item and returns the table length. Only the
        /// numeric tables set iCount: for CPURatio, FAN_THRESHOLD, the phase items and the fan
        /// items csItem is filled but 0 is returned, so callers need csItem.Count there. Unknown
        /// items leave csItem empty and return 0.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            // Inserting at i into a list that was just cleared appends in order, so csItem matches
            // the table index for index and a position picked by the caller can go straight to
            // setVol.
            csItem.Clear();
            int iCount = 0;
            string str;
            switch (Vol)
            {

                case (int)SYSTEMINFOR.GPURatio:
                    iCount = vt.GPURatio.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        // One decimal place: ratio 12 becomes 12.0.
                        str = String.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)SYSTEMINFOR.CPURatio:
                    for (int i = 0; i < vt.PLLOverride.Count(); i++)
                    {
                        csItem.Insert(i, vt.PLLOverride[i]);
                    }
                    break;

                case (int)SYSTEMINFOR.RingRatio:


                    iCount = vt.RingRatio.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        // -1 is the automatic entry and is shown as Auto.
                        if (vt.RingRatio[i] == -1)
                            str = "Auto";
                        else
                            str = String.Format("{0:0.0}", vt.RingRatio[i]);
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)SYSTEMINFOR.Multiplier:

                    iCount = vt.Multiplier.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        str = String.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, str);
                    }
                    break;

                case (int)SYSTEMINFOR.FSB:

                    iCount = vt.FSB.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        str = String.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)SYSTEMINFOR.VCCIN:

                    iCount = vt.Vol1.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        // A format string without placeholders returns Auto and ignores the
                        // argument; other entries are divided by 100000 and shown with four
                        // decimals, so 180000 becomes 1.8000.
                        if (vt.Vol1[i] == -1)
                            str = String.Format("Auto", vt.Vol1[i] / 100000.00);
                        else
                            str = String.Format("{0:0.0000}", vt.Vol1[i] / 100000.00);
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)SYSTEMINFOR.CPUVCore:

                    iCount = vt.Vol2.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            str = String.Format("Auto", vt.Vol2[i] / 100000.00);
                        else
                            str = String.Format("{0:0.0000}", vt.Vol2[i] / 100000.00);
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)SYSTEMINFOR.RingVoltage:

                    iCount = vt.Vol3.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        if (vt.Vol3[i] == -1)
                            str = String.Format("Auto", vt.Vol3[i] / 100000.00);
                        else
                            str = String.Format("{0:0.0000}", vt.Vol3[i] / 100000.00);
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)SYSTEMINFOR.VCCIO:

                    iCount = vt.Vol4.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        // VCCIO has no -1 entry, so every position is shown as a voltage: 70000
                        // becomes 0.7000.
                        str = String.Format("{0:0.0000}", vt.Vol4[i] / 100000.00);
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)SYSTEMINFOR.DRAMVoltageCHAB:

                    iCount = vt.Vol5.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        str = String.Format("{0:0.0000}", vt.Vol5[i] / 100000.00);
                        csItem.Insert(i, str);
                    }
                    break;

                case (int)SYSTEMINFOR.DRAMVoltageCHCD:

                    iCount = vt.Vol6.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        str = String.Format("{0:0.0000}", vt.Vol6[i] / 100000.00);
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)SYSTEMINFOR.DRAMVREF_CHAB:

                    iCount = vt.DDRRef.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        str = String.Format("{0:0.0000}", vt.DDRRef[i] / 100000.00);
                        csItem.Insert(i, str);
                    }
                    break;

                case (int)SYSTEMINFOR.DRAMVREF_CHCD:

                    iCount = vt.DDRRef2.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        str = String.Format("{0:0.0000}", vt.DDRRef2[i] / 100000.00);
                        csItem.Insert(i, str);
                    }
                    break;

                case (int)SYSTEMINFOR.DRAMVREF_CHABVREF:

                    // These two tables are not scaled by 100, so 60000 shows as 0.6000 and 12000
                    // as 0.1200.
                    iCount = vt.DDRRef3.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        str = String.Format("{0:0.0000}", vt.DDRRef3[i] / 100000.00);
                        csItem.Insert(i, str);
                    }
                    break;

                case (int)SYSTEMINFOR.DRAMVREF_CHVREF:

                    iCount = vt.DDRRef4.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        str = String.Format("{0:0.0000}", vt.DDRRef4[i] / 100000.00);
                        csItem.Insert(i, str);
                    }
                    break;

                case (int)SYSTEMINFOR.DRAMGTAOffset:

                    iCount = vt.DDRRef5.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            str = String.Format("Auto", vt.DDRRef5[i] / 100000.00);
                        else
                            str = String.Format("{0:0.0000}", vt.DDRRef5[i] / 100000.00);
                        csItem.Insert(i, str);
                    }
                    break;

                case (int)SYSTEMINFOR.DRAMVTT:

                    iCount = vt.DDRRef6.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        str = String.Format("{0:0.0000}", vt.DDRRef6[i] / 100000.00);
                        csItem.Insert(i, str);
                    }
                    break;

                case (int)SYSTEMINFOR.PCHVoltage:

                    iCount = vt.DDRRef7.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        str = String.Format("{0:0.0000}", vt.DDRRef7[i] / 100000.00);
                        csItem.Insert(i, str);
                    }
                    break;

                // All six offset items list vt.VolOffset1; every offset table is built with the
                // same 991 entries, 0 to 99000 in steps of 100, so the displayed list is the same
                // for each. 5000 shows as 0.0500.
                case (int)SYSTEMINFOR.OffsetVCCIN:
                case (int)SYSTEMINFOR.OffsetVCCSFRAXG:
                case (int)SYSTEMINFOR.OffsetRING:
                case (int)SYSTEMINFOR.OffsetVCCSA:
                case (int)SYSTEMINFOR.OffsetVCCIO:
                case (int)SYSTEMINFOR.OffsetVCCIOD2D:

                    iCount = vt.VolOffset1.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        str = String.Format("{0:0.0000}", vt.VolOffset1[i] / 100000.00);
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)SYSTEMINFOR.FAN_THRESHOLD:
                    // String lists are copied as built: 50 threshold entries, two phase choices,
                    // and the fan percentage choices.
                    for (int i = 0; i < csFanThreshold.Count(); i++) csItem.Insert(i, csFanThreshold[i]);
                    break;
                case (int)SYSTEMINFOR.PhaseMode:
                    for (int i = 0; i < csPhase1.Count(); i++) csItem.Insert(i, csPhase1[i]);
                    break;
                case (int)SYSTEMINFOR.PhaseMode_1:
                case (int)SYSTEMINFOR.PhaseMode_1_2:
                case (int)SYSTEMINFOR.PhaseMode_1_3:
                case (int)SYSTEMINFOR.PhaseMode_1_4:
                case (int)SYSTEMINFOR.PhaseMode_1_5:
                    for (int i = 0; i < csPhase2To6.Count(); i++) csItem.Insert(i, csPhase2To6[i]);
                    break;
                case (int)SYSTEMINFOR.CPUFAN_SPEED:
                case (int)SYSTEMINFOR.CPUFAN2_SPEED:
                case (int)SYSTEMINFOR.SysFAN1_SPEED:
                case (int)SYSTEMINFOR.SysFAN2_SPEED:
                case (int)SYSTEMINFOR.SysFAN3_SPEED:
                case (int)SYSTEMINFOR.SysFAN4_SPEED:
                    for (int i = 0; i < csFanCtl.Count(); i++) csItem.Insert(i, csFanCtl[i]);
                    break;
            }

            return iCount;


        }
        #endregion

        #region public override double getCPUClock(Boolean bHWAction = false)
        /// <summary>
        /// Asks the clock service on every call; bHWAction does not select a cached value here.
        /// </summary>
        public override double getCPUClock(Boolean bHWAction = false)
        {
            double result = 0;

            result = Class_PELRAVELClockService.GetClockValue();

            return result;
        }
        #endregion

        #region public override bool setCPUClock(double fsb, string blck = "")
        /// <summary>
        /// Passes fsb to the clock service with an empty second argument and returns false in every
        /// case; the blck argument does not reach the service.
        /// </summary>
        public override bool setCPUClock(double fsb, string blck = "")
        {

            Class_PELRAVELClockService.SetClockValue(fsb, "");

            return false;
        }
        #endregion

        #region public override void setCPUMutilper(float value, Boolean SetByBios = false)
        public override void setCPUMutilper(float value, Boolean SetByBios = false)
        {
            Class_MSICPUService.setCPUMutilper(value, SetByBios);
        }
        #endregion

        #region public override void setRingMutilper(float value)
        public override void setRingMutilper(float value)
        {
            Class_MSICPUService.setRingMutilper(value);
        }
        #endregion

        #region public override void setCoreCPUMutilper(List<float> ratio)
        public override void setCoreCPUMutilper(List<float> ratio)
        {

            // Takes the cached core count, which stays 0 until getCPUCoreAndThreadNumber runs.
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }
        #endregion

        #region public override void setCPUMutilperMailbox(float value)
        /// <summary>
        /// Read-modify-write on MSR 0x150: reads the low dword returned after command 0x80000010,
        /// clears bits 0–7 and writes it back with command 0x80000011, so 0x00002C2C is written as
        /// 0x00002C00.
        /// </summary>
        public override void setCPUMutilperMailbox(float value)
        {
            UInt32 high = 0, low = 0;
            Class_PELRAVELCommService.writeMSR(0x150, 0, 0x80000010);
            low = Class_PELRAVELCommService.readMSR(0x150, ref high);
            low &= Convert.ToUInt32(0xFFFFFF00);
            Class_PELRAVELCommService.writeMSR(0x150, low, 0x80000011);
        }
        #endregion

        #region public override void setCPUlimit(List<int> CurrentCoreRatio)
        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {

            // Also takes the cached core count.
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }
        #endregion

        #region public override int getCPUFan()
        /// <summary>
        /// While a fan write holds bsetFanControl, or without bHWAction or a label, the cached
        /// speed is returned. Readings of 0x4444 or more are not stored. The first monitor is read
        /// with 0xC2, 0xC0, 0xC4, 0xC6 and 0xC8 for CPU fan 1, CPU fan 2 and system fans 1 to 3.
        /// </summary>
        public override int getCPUFan(Boolean bHWAction = false)
        {
            int high = 0;

            if (!bsetFanControl)
            {
                if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.CPUFAN_SPEED, 0) != ""))
                {
                    high = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC2);
                    if (high < 0x4444)
                        m_CPUFan = high;
                }
            }
            return m_CPUFan;
        }
        #endregion

        #region public override int getCPUFan2()
        public override int getCPUFan2(Boolean bHWAction = false)
        {
            int high = 0;

            if (!bsetFanControl)
            {
                if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.CPUFAN2_SPEED, 0) != ""))
                {
                    high = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
                    if (high < 0x4444)
                        m_CPUFan2 = high;
                }
            }
            return m_CPUFan2;
        }
        #endregion

        #region public override int getSYSFan1()
        public override int getSYSFan1(Boolean bHWAction = false)
        {
            int high = 0;

            if (!bsetFanControl)
            {
                if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.SysFAN1_SPEED, 0) != ""))
                {
                    high = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC4);
                    if (high < 0x4444)
                        m_SYSFan1 = high;
                }
            }
            return m_SYSFan1;
        }
        #endregion

        #region public override int getSYSFan2()
        public override int getSYSFan2(Boolean bHWAction = false)
        {
            int high = 0;

            if (!bsetFanControl)
            {
                if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.SysFAN2_SPEED, 0) != ""))
                {
                    high = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC6);
                    if (high < 0x4444)
                        m_SYSFan2 = high;
                }
            }
            return m_SYSFan2;
        }
        #endregion

        #region public override int getSYSFan3()
        public override int getSYSFan3(Boolean bHWAction = false)
        {
            int high = 0;

            if (!bsetFanControl)
            {
                if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.SysFAN3_SPEED, 0) != ""))
                {
                    high = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC8);
                    if (high < 0x4444)
                        m_SYSFan3 = high;
                }
            }
            return m_SYSFan3;
        }
        #endregion

        #region public override int getSYSFan4()
        public override int getSYSFan4(Boolean bHWAction = false)
        {

            // Unlike the first five fans this one reads the second monitor, does not check
            // bsetFanControl and stores the raw reading; the filter runs on return, so anything
            // above 0x4444 reads as 0 while 0x4444 itself passes.
            if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.SysFAN4_SPEED, 0) != "")) m_SYSFan4 = Class_PELRAVELSuperIOService.hw2_GetFanSpeed(0x10);
            return (m_SYSFan4 > 0x4444) ? 0 : m_SYSFan4;
        }
        #endregion

        #region public override int getSYSFan5()
        public override int getSYSFan5(Boolean bHWAction = false)
        {
            // Same as getSYSFan4, reading the second monitor with 0x11.
            if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.SysFAN5_SPEED, 0) != "")) m_SYSFan5 = Class_PELRAVELSuperIOService.hw2_GetFanSpeed(0x11);
            return (m_SYSFan5 > 0x4444) ? 0 : m_SYSFan5;
        }
        #endregion

        #region public override float getVol(int Vol, ref int pos1)
        /// <summary>
        /// Returns one voltage or ratio for Vol, divided by 100000 at the end. With bHWAction and a
        /// non-empty label it reads hardware, snaps or looks up the value in the item's table,
        /// caches it and sets pos1 to its table index; otherwise pos1 stays 0 and the cache is
        /// returned. For items that look up a register code, pos1 is -1 when the code has no table
        /// entry.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, Boolean bHWAction = false)
        {
            pos1 = 0;
            float result = 0;
            byte high = 0;

            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPUClockSpeed:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.GPUClockSpeed, 0) != ""))
                    {
                        int nRatio = 0;

                        nRatio = Class_PELRAVELCommService.readMemory(0xFED15949);
                        // getCPUClock is called once to test for 0 and again for the value, and a
                        // zero clock is replaced by 100. After the final division the result is
                        // nRatio × clock / 2, so 23 at 100 gives 1150.
                        double dTemp = getCPUClock(true) == 0 ? 100 : getCPUClock(false);
                        m_GPUFrequency = (int)nRatio * (float)(dTemp / 2) * 100000;

                    }
                    result = m_GPUFrequency;
                    break;
                case (int)SYSTEMINFOR.GPURatio:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.GPUClockSpeed, 0) != ""))
                    {
                        int nRatio = 0;

                        nRatio = Class_PELRAVELCommService.readMemory(0xFED15949);
                        pos1 = vt.GPURatio.IndexOf((int)nRatio);
                    }
                    // For ratio items the result is pos1 itself, so after the shared division by
                    // 100000 the usable output is pos1 rather than the return value.
                    result = pos1;
                    break;

                case (int)SYSTEMINFOR.RingRatio:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.RingRatio, 0) != ""))
                    {
                        float value = getRingsetMutilper(true);
                        // A ring ratio of 0 or 80 maps to -1, the entry shown as Auto, before the
                        // lookup.
                        value = value == 0f || value == 80f ? -1 : value;
                        pos1 = vt.RingRatio.IndexOf(value);
                    }
                    result = pos1;
                    break;

                case (int)SYSTEMINFOR.VCCIN:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.VCCIN, 0) != ""))
                    {
                        m_Vol1 = getSVIDOffset();
                        // Picks the entry nearest m_Vol1. OrderBy is stable, so on a tie the
                        // earlier entry wins (180050 lies 50 from both 180000 and 180100 and snaps
                        // to 180000), and IndexOf returns its first position. First throws on an
                        // empty table, which happens only when the label is empty, the case this
                        // branch skips.
                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count()) m_Vol1 = vt.Vol1[pos1];
                    }
                    result = m_Vol1;
                    break;

                case (int)SYSTEMINFOR.CPUVCore:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.CPUVCore, 0) != ""))
                    {
                        // getVCoreVID is 0, so a -1 Auto offset snaps to the -1 entry at index 0
                        // of vt.Vol2.
                        m_Vol2 = getVCoreVID() + getVCoreOffset();
                        pos1 = vt.Vol2.IndexOf(vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count()) m_Vol2 = vt.Vol2[pos1];
                    }
                    result = m_Vol2;
                    break;
                case (int)SYSTEMINFOR.RingVoltage:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.RingVoltage, 0) != ""))
                    {
                        m_Vol3 = getRingOffset();
                        pos1 = vt.Vol3.IndexOf(vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count()) m_Vol3 = vt.Vol3[pos1];
                    }
                    result = m_Vol3;
                    break;
                case (int)SYSTEMINFOR.VCCIO:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.VCCIO, 0) != ""))
                    {
                        // Reads the VCCIO code from device 0x2A register 3 and finds it in
                        // Vol4ToSMBVal; the same position in vt.Vol4 is the voltage. Code 163 is
                        // position 0 (70000), code 0 is position 35 (105000); a code such as 127
                        // that has no entry gives pos1 -1 and leaves m_Vol4 as it was.
                        high = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x3));
                        pos1 = vt.Vol4ToSMBVal.IndexOf(Convert.ToInt16(high));
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count()) m_Vol4 = vt.Vol4[pos1];
                    }
                    result = m_Vol4;
                    break;
                case (int)SYSTEMINFOR.DRAMVoltageCHAB:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.DRAMVoltageCHAB, 0) != ""))
                    {
                        // The pv3203 register value times 100 is snapped to vt.Vol5, whose entries
                        // run from 60000 to 280000 in steps of 1000: register 1205 gives 120500,
                        // which ties between 120000 and 121000 and takes 120000 at index 60.
                        m_Vol5 = pv3203.getVolReg(0x42) * 100;
                        m_Vol5 = vt.Vol5.OrderBy(p => GetVoltageDiscount(m_Vol5, p)).First();
                        pos1 = vt.Vol5.IndexOf(m_Vol5);

                    }
                    result = m_Vol5;
                    break;
                case (int)SYSTEMINFOR.DRAMVoltageCHCD:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.DRAMVoltageCHCD, 0) != ""))
                    {
                        m_Vol6 = pv3203.getVolReg(0x44) * 100;
                        m_Vol6 = vt.Vol6.OrderBy(p => GetVoltageDiscount(m_Vol6, p)).First();
                        pos1 = vt.Vol6.IndexOf(m_Vol6);

                    }
                    result = m_Vol6;
                    break;
                case (int)SYSTEMINFOR.DRAMVREF_CHAB:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.DRAMVREF_CHAB, 0) != ""))
                    {
                        // Same code lookup as VCCIO: code 254 is position 0 (124000) and code 0 is
                        // position 126 (250000); unknown codes give -1 and keep the cache.
                        high = Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 0x1));
                        pos1 = vt.DDRRefToSMBVal.IndexOf(Convert.ToInt16(high));
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol1 = vt.DDRRef[pos1];
                    }
                    result = m_RefVol1;
                    break;
                case (int)SYSTEMINFOR.DRAMVREF_CHCD:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.DRAMVREF_CHCD, 0) != ""))
                    {
                        high = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x1));
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(Convert.ToInt16(high));
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count()) m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    result = m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.DRAMVREF_CHABVREF:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.DRAMVREF_CHABVREF, 0) != ""))
                    {
                        // Codes 96 down to 0 fill positions 0–96 (12000 to 60000) and codes 129 to
                        // 254 positions 97–222 (60500 to 123000), so code 0 reads as 60000.
                        high = Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 0x2));
                        pos1 = vt.DDRRef3ToSMBVal.IndexOf(Convert.ToInt16(high));
                        if (pos1 >= 0 && pos1 < vt.DDRRef3.Count()) m_RefVol3 = vt.DDRRef3[pos1];
                    }
                    result = m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.DRAMVREF_CHVREF:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.DRAMVREF_CHVREF, 0) != ""))
                    {
                        high = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x2));
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(Convert.ToInt16(high));
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count()) m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    result = m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.DRAMGTAOffset:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.DRAMGTAOffset, 0) != ""))
                    {
                        // Snapped to vt.DDRRef5, which holds -1 and then 80000 to 210000 in steps
                        // of 100; a -1 Auto value from getGTOffset lands on index 0.
                        m_RefVol5 = getGTOffset();
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count()) m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    result = m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.DRAMVTT:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.DRAMVTT, 0) != ""))
                    {
                        // Register 0x46 times 100 is snapped to vt.DDRRef6, which runs from 70000
                        // to 232000 in steps of 1000.
                        m_RefVol6 = pv3203.getVolReg(0x46) * 100;
                        m_RefVol6 = vt.DDRRef6.OrderBy(p => GetVoltageDiscount(m_RefVol6, p)).First();
                        pos1 = vt.DDRRef6.IndexOf(m_RefVol6);

                    }
                    result = m_RefVol6;
                    break;
                case (int)SYSTEMINFOR.PCHVoltage:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.PCHVoltage, 0) != ""))
                    {
                        // PCH codes 198 down to 129 are positions 0–69 (80000 to 149000) and codes
                        // 0 to 80 positions 70–150 (150000 to 230000).
                        high = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x2));
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(Convert.ToInt16(high));
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count()) m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    result = m_RefVol7;
                    break;
                case (int)SYSTEMINFOR.OffsetVCCIN:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.OffsetVCCIN, 0) != ""))
                    {
                        // Offsets are matched exactly, not snapped: 5000 gives index 50, and a
                        // value above 99000 gives -1 while still being cached and returned.
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    result = m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.OffsetVCCSFRAXG:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.OffsetVCCSFRAXG, 0) != ""))
                    {
                        // Index 2 reads OffsetVCCSFRAXG and index 1 reads OffsetRING; setVol
                        // writes each item with the same number, so reads and writes stay paired.
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    result = m_VolOffset2;
                    break;
                case (int)SYSTEMINFOR.OffsetRING:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.OffsetRING, 0) != ""))
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    result = m_VolOffset3;
                    break;
                case (int)SYSTEMINFOR.OffsetVCCSA:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.OffsetVCCSA, 0) != ""))
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    result = m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.OffsetVCCIO:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.OffsetVCCIO, 0) != ""))
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    result = m_VolOffset5;
                    break;
                case (int)SYSTEMINFOR.OffsetVCCIOD2D:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.OffsetVCCIOD2D, 0) != ""))
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    result = m_VolOffset6;
                    break;
                #region Power Card
                case (int)SYSTEMINFOR.GetVINVoltage:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.GetVINVoltage, 0) != ""))
                    {
                        // The reading is doubled and then scaled by 100 / 100000 on return, so raw
                        // 600 is returned as 1.2.
                        m_HWVol1 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                    }
                    result = m_HWVol1 * 100;
                    break;
                case (int)SYSTEMINFOR.GetVccinVoltage:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.GetVccinVoltage, 0) != ""))
                    {
                        int i = 0;
                        // Retries while the reading is 0 or negative, at most seven reads in all:
                        // the break fires after the seventh read, when i has reached 6. If every
                        // read is nonpositive, the last one is cached as it is.
                        do
                        {
                            m_HWVol2 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol2 <= 0);
                    }
                    result = m_HWVol2 * 100;
                    break;
                case (int)SYSTEMINFOR.GetVcoreVolatge:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.GetVcoreVolatge, 0) != ""))
                    {
                        int i=0;
                        do
                        {
                            m_HWVol3 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol3 <= 0);
                    }
                    result = m_HWVol3 * 100;
                    break;
                case (int)SYSTEMINFOR.GetVttVoltage:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.GetVttVoltage, 0) != ""))
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol4 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C) * 2;
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol4 <= 0);
                    }
                    result = m_HWVol4 * 100;
                    break;
                case (int)SYSTEMINFOR.GetVrefVoltage:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.GetVrefVoltage, 0) != ""))
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol5 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol5 <= 0);
                    }
                    result = m_HWVol5 * 100;
                    break;
                case (int)SYSTEMINFOR.GetVppVoltage:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.GetVppVoltage, 0) != ""))
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol6 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x85);
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol6 <= 0);
                    }
                    result = m_HWVol6 * 100;
                    break;

                case (int)SYSTEMINFOR.Get12VVoltage:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.Get12VVoltage, 0) != ""))
                    {
                        int i = 0;
                        do
                        {
                            // Reads the second monitor at 0x0C and doubles it, with the same
                            // seven-read retry as the other hardware-monitor cases.
                            m_HWVol7 = (float)Class_PELRAVELSuperIOService.hw2_GetVINVoltage(0x0C) * 2;
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol7 <= 0);
                    }
                    result = m_HWVol7 * 100;

                    break;
                #endregion
            }
            // Single scaling point for every case: table units become volts, and raw readings that
            // were multiplied by 100 become raw / 1000.
            return result / 100000;
        }
        #endregion

        #region public override double getVolDefault(int Vol)
        /// <summary>
        /// Returns the table index of an item's default, or -1 when the default is not in the table
        /// or Vol is unhandled. For voltage tables the first entry decides: a leading -1 Auto entry
        /// makes -1 the default, found at index 0; otherwise a fixed value is looked up, VCCIN
        /// 180000 at index 600, DRAM 120000 at index 60, DRAMVTT 105000 at index 35. Reading entry
        /// 0 throws if the table was never built.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double result = -1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RingRatio:
                    float multiper = 0f;
                    multiper = getDefaultRingMutilper();
                    // Casting to int drops the fraction before both the check and the lookup, so
                    // 35.7 is looked up as 35, and 0 or 80 give index 0.
                    if ((int)multiper == 0 || (int)multiper == 80)
                    {
                        result = 0;
                    }
                    else
                    {
                        result = vt.RingRatio.IndexOf((float)(int)multiper);
                    }
                    break;
                case (int)SYSTEMINFOR.Multiplier:
                    int MaxNonTurboRation = 0;
                    int MinNonTurboRatio = 0;
                    // The default CPU ratio is the position of the maximum non-turbo ratio in the
                    // multiplier table, -1 if that ratio is not listed.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref MaxNonTurboRation, ref MinNonTurboRatio);

                    result = vt.Multiplier.IndexOf((float)MaxNonTurboRation);
                    break;
                case (int)SYSTEMINFOR.GPURatio:
                    if (SystemInfor((int)SYSTEMINFOR.GPUClockSpeed, 0) != "")
                    {
                        int nRatio = 0;
                        // Reads a different memory address than getVol's GPU ratio read.
                        nRatio = Class_PELRAVELCommService.readMemory(0xFED15998);
                        result = Convert.ToDouble(vt.GPURatio.IndexOf(nRatio));
                    }
                    break;
                case (int)SYSTEMINFOR.VCCIN:
                    long m_OutValue = (180 * 1000);
                    if (vt.Vol1[0] < 0)
                        m_OutValue = -1;
                    result = vt.Vol1.IndexOf(m_OutValue);
                    break;
                case (int)SYSTEMINFOR.CPUVCore:
                    long m_OutValue2 = (120 * 1000);
                    if (vt.Vol2[0] < 0)
                        m_OutValue2 = -1;
                    result = vt.Vol2.IndexOf(m_OutValue2);
                    break;

                case (int)SYSTEMINFOR.RingVoltage:
                    long m_OutValue3 = (120 * 1000);
                    if (vt.Vol3[0] < 0)
                        m_OutValue3 = -1;
                    result = vt.Vol3.IndexOf(m_OutValue3);
                    break;
                case (int)SYSTEMINFOR.VCCIO:
                    // For code tables the default is the position holding code 0: 35 for VCCIO,
                    // 126 for the first two DRAM VREF tables, 96 for the two VREF tables built
                    // with steps of 500, and 70 for PCH.
                    result = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.DRAMVoltageCHAB:
                    long m_OutValue5 = (120 * 1000);
                    if (vt.Vol5[0] < 0)
                        m_OutValue5 = -1;
                    result = vt.Vol5.IndexOf(m_OutValue5);
                    break;
                case (int)SYSTEMINFOR.DRAMVoltageCHCD:
                    long m_OutValue6 = (120 * 1000);
                    if (vt.Vol6[0] < 0)
                        m_OutValue6 = -1;
                    result = vt.Vol6.IndexOf(m_OutValue6);
                    break;
                case (int)SYSTEMINFOR.DRAMVREF_CHAB:
                    result = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.DRAMVREF_CHCD:
                    result = vt.DDRRef2ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.DRAMVREF_CHABVREF:
                    result = vt.DDRRef3ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.DRAMVREF_CHVREF:
                    result = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.DRAMGTAOffset:
                    long m_OutValue9 = (100 * 1000);
                    if (vt.DDRRef5[0] < 0)
                        m_OutValue9 = -1;
                    result = vt.DDRRef5.IndexOf(m_OutValue9);
                    break;
                case (int)SYSTEMINFOR.DRAMVTT:
                    long m_OutValue10 = (105 * 1000);
                    if (vt.DDRRef6[0] < 0)
                        m_OutValue10 = -1;
                    result = vt.DDRRef6.IndexOf(m_OutValue10);
                    break;
                case (int)SYSTEMINFOR.PCHVoltage:
                    result = vt.DDRRef7ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.OffsetVCCIN:
                    // All six offset defaults search vt.VolOffset2 for 0; 0 is entry 0 of every
                    // offset table, so each returns index 0.
                    result = vt.VolOffset2.IndexOf((long)0);
                    break;
                case (int)SYSTEMINFOR.OffsetVCCSFRAXG:
                    result = vt.VolOffset2.IndexOf((long)0);
                    break;
                case (int)SYSTEMINFOR.OffsetRING:
                    result = vt.VolOffset2.IndexOf((long)0);
                    break;
                case (int)SYSTEMINFOR.OffsetVCCSA:
                    result = vt.VolOffset2.IndexOf((long)0);
                    break;
                case (int)SYSTEMINFOR.OffsetVCCIO:
                    result = vt.VolOffset2.IndexOf((long)0);
                    break;
                case (int)SYSTEMINFOR.OffsetVCCIOD2D:
                    result = vt.VolOffset2.IndexOf((long)0);
                    break;
            }

            return result;
        }
        #endregion

        #region public override bool IsWarningLevel (int pos, int Vtype)
        /// <summary>
        /// True when the entry at pos reaches its item's limit, or for FSB lies outside 97..103.
        /// Limits are inclusive: VCCIN position 1100 is 230000 and warns, position 1099 is 229900
        /// and does not. -1 Auto entries never warn, pos outside the table throws, and unhandled
        /// types return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {

            bool result = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB:
                    if (vt.FSB[pos] > 103 || vt.FSB[pos] < 97)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.VCCIN:
                    if (vt.Vol1[pos] >= 2.3 * 100000)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.CPUVCore:
                    if (vt.Vol2[pos] >= 1.3 * 100000)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.RingVoltage:
                    if (vt.Vol3[pos] >= 1.2 * 100000)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.VCCIO:
                    if (vt.Vol4[pos] >= 1.3 * 100000)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.DRAMVoltageCHAB:
                    if (vt.Vol5[pos] >= 1.8 * 100000)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.DRAMVoltageCHCD:
                    if (vt.Vol6[pos] >= 1.8 * 100000)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.DRAMVREF_CHAB:
                    if (vt.DDRRef[pos] >= 2.8 * 100000)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.DRAMVREF_CHCD:
                    if (vt.DDRRef2[pos] >= 2.8 * 100000)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.DRAMVREF_CHABVREF:
                    if (vt.DDRRef3[pos] >= 0.65 * 100000)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.DRAMVREF_CHVREF:
                    if (vt.DDRRef4[pos] >= 0.65 * 100000)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.DRAMGTAOffset:
                    if (vt.DDRRef5[pos] >= 1.2 * 100000)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.DRAMVTT:
                    if (vt.DDRRef6[pos] >= 1.3 * 100000)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.PCHVoltage:
                    if (vt.DDRRef7[pos] >= 1.65 * 100000)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.OffsetVCCIN:
                    // Offset limits use 10000 as the base: 0.5 × 10000 = 5000 is index 50, the
                    // ring limit 10000 is index 100 and the remaining limits 20000 are index 200.
                    if (vt.VolOffset2[pos] >= 0.5 * 10000)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.OffsetVCCSFRAXG:
                    if (vt.VolOffset2[pos] >= 0.5 * 10000)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.OffsetRING:
                    if (vt.VolOffset3[pos] >= 1.0 * 10000)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.OffsetVCCSA:
                    if (vt.VolOffset4[pos] >= 2.0 * 10000)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.OffsetVCCIO:
                    if (vt.VolOffset4[pos] >= 2.0 * 10000)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.OffsetVCCIOD2D:
                    if (vt.VolOffset4[pos] >= 2.0 * 10000)
                        result = true;
                    break;
            }
            return result;
        }
        #endregion

        #region public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        /// <summary>
        /// Gives the index range in which settings are not flagged: minIndex is 0 except for FSB,
        /// and maxIndex is the index of the entry nearest the item's _Upper threshold, so VCCIN
        /// lands on 1100, CPU core on 501 (after the -1 entry), VCCIO on 60 and PCH on 85. If that
        /// value is not found again, maxIndex falls back to 0 for voltages and to the last index
        /// for offsets; unhandled types leave both arguments unchanged.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string a;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB:
                    // FSB bounds are the positions of 97 and 103 when present, otherwise the first
                    // and last positions.
                    minIndex = vt.FSB.IndexOf(97) > -1 ? vt.FSB.IndexOf(97) : 0;
                    maxIndex = vt.FSB.IndexOf(103) > -1 ? vt.FSB.IndexOf(103) : vt.FSB.Count() - 1;
                    break;
                case (int)SYSTEMINFOR.VCCIN:
                    minIndex = 0;
                    a = (vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First()).ToString();
                    maxIndex = (int)Convert.ToDouble(a);
                    if (vt.Vol1.IndexOf(maxIndex) > -1)
                        maxIndex = vt.Vol1.IndexOf(maxIndex);
                    else
                        maxIndex = 0;
                    break;
                case (int)SYSTEMINFOR.CPUVCore:
                    minIndex = 0;
                    maxIndex = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    if (vt.Vol2.IndexOf(maxIndex) > -1)
                        maxIndex = vt.Vol2.IndexOf(maxIndex);
                    else
                        maxIndex = 0;
                    break;
                case (int)SYSTEMINFOR.RingVoltage:
                    minIndex = 0;
                    maxIndex = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(maxIndex) > -1)
                        maxIndex = vt.Vol3.IndexOf(maxIndex);
                    else
                        maxIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VCCIO:
                    minIndex = 0;
                    maxIndex = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(maxIndex) > -1)
                        maxIndex = vt.Vol4.IndexOf(maxIndex);
                    else
                        maxIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DRAMVoltageCHAB:
                    minIndex = 0;
                    maxIndex = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(maxIndex) > -1)
                        maxIndex = vt.Vol5.IndexOf(maxIndex);
                    else
                        maxIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DRAMVoltageCHCD:
                    minIndex = 0;
                    maxIndex = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(maxIndex) > -1)
                        maxIndex = vt.Vol6.IndexOf(maxIndex);
                    else
                        maxIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DRAMVREF_CHAB:
                    minIndex = 0;
                    maxIndex = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(maxIndex) > -1)
                        maxIndex = vt.DDRRef.IndexOf(maxIndex);
                    else
                        maxIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DRAMVREF_CHCD:
                    minIndex = 0;
                    maxIndex = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                    if (vt.DDRRef2.IndexOf(maxIndex) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(maxIndex);
                    else
                        maxIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DRAMVREF_CHABVREF:
                    minIndex = 0;
                    maxIndex = (int)vt.DDRRef3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol3_Upper, p)).First();
                    if (vt.DDRRef3.IndexOf(maxIndex) > -1)
                        maxIndex = vt.DDRRef3.IndexOf(maxIndex);
                    else
                        maxIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DRAMVREF_CHVREF:
                    minIndex = 0;
                    maxIndex = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                    if (vt.DDRRef4.IndexOf(maxIndex) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(maxIndex);
                    else
                        maxIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DRAMGTAOffset:
                    minIndex = 0;
                    maxIndex = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(maxIndex) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(maxIndex);
                    else
                        maxIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DRAMVTT:
                    minIndex = 0;
                    maxIndex = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                    if (vt.DDRRef6.IndexOf(maxIndex) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(maxIndex);
                    else
                        maxIndex = 0;
                    break;
                case (int)SYSTEMINFOR.PCHVoltage:
                    minIndex = 0;
                    maxIndex = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                    if (vt.DDRRef7.IndexOf(maxIndex) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(maxIndex);
                    else
                        maxIndex = 0;
                    break;
                case (int)SYSTEMINFOR.OffsetVCCIN:
                    minIndex = 0;
                    maxIndex = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                    if (vt.VolOffset1.IndexOf(maxIndex) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(maxIndex);
                    else
                        maxIndex = vt.VolOffset1.Count() - 1;
                    break;
                case (int)SYSTEMINFOR.OffsetVCCSFRAXG:
                    minIndex = 0;
                    maxIndex = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                    if (vt.VolOffset1.IndexOf(maxIndex) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(maxIndex);
                    else
                        maxIndex = vt.VolOffset1.Count() - 1;
                    break;
                case (int)SYSTEMINFOR.OffsetRING:
                    minIndex = 0;
                    maxIndex = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    if (vt.VolOffset3.IndexOf(maxIndex) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(maxIndex);
                    else
                        maxIndex = vt.VolOffset3.Count() - 1;
                    break;
                case (int)SYSTEMINFOR.OffsetVCCSA:
                    minIndex = 0;
                    maxIndex = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    if (vt.VolOffset4.IndexOf(maxIndex) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(maxIndex);
                    else
                        maxIndex = vt.VolOffset4.Count() - 1;
                    break;
                case (int)SYSTEMINFOR.OffsetVCCIO:
                    minIndex = 0;
                    // OffsetVCCIO and OffsetVCCIOD2D search vt.VolOffset4 with their own limits,
                    // 20000 each, which lands on index 200.
                    maxIndex = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset5_Upper, p)).First();
                    if (vt.VolOffset4.IndexOf(maxIndex) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(maxIndex);
                    else
                        maxIndex = vt.VolOffset4.Count() - 1;
                    break;
                case (int)SYSTEMINFOR.OffsetVCCIOD2D:
                    minIndex = 0;
                    maxIndex = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset6_Upper, p)).First();
                    if (vt.VolOffset4.IndexOf(maxIndex) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(maxIndex);
                    else
                        maxIndex = vt.VolOffset4.Count() - 1;
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Absolute difference of a and b as an int, taken as the square root of the square:
        /// (180050, 180000) and (180000, 180050) both give 50, and (-1, 120000) gives 120001, which
        /// keeps the -1 entry far from any real voltage. Both values are cast to int first.
        /// </summary>
        private int GetVoltageDiscount(long a, long b)
        {
            int temp = (int)a - (int)b;
            double temp1 = Math.Pow((double)temp, 2);
            temp = (int)Math.Sqrt(temp1);
            return temp;
        }

        #region public override float getGPUSensorVolt(bool bHWAction = false)
        /// <summary>
        /// Reads the same monitor input that getVol uses for GetVrefVoltage and divides by 1000.
        /// </summary>
        public override float getGPUSensorVolt(Boolean bHWAction = false)
        {
            if (bHWAction)
                m_GPUSensorVolt = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B) / 1000;
            return m_GPUSensorVolt;
        }
        #endregion

        #region public override float getCPUSensorVolt()
        /// <summary>
        /// With more than 7 cached cores it reads the monitor with the same seven-read retry as
        /// getVol and falls back to MSR 0x198 when the value is below 0.5; with 7 or fewer,
        /// including 0 before the core count is read, it uses MSR 0x198 directly. The MSR value is
        /// its upper dword over 8192: 0x2666 = 9830 gives 1.19995.
        /// </summary>
        public override float getCPUSensorVolt(Boolean bHWAction = false)
        {
            if (bHWAction)
            {
                int i=0;
                if (m_CoreNo > 7)
                {
                    do
                    {
                        m_CPUSensorVolt = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A) / 1000;
                        if (i > 5)
                            break;
                        i++;
                    } while (m_CPUSensorVolt <= 0);
                    if (m_CPUSensorVolt < .5f)
                    {
                        UInt32 high = 0, low = 0;
                        low = Class_PELRAVELCommService.readMSR(0x198, ref high);
                        m_CPUSensorVolt = (float)high / 8192;
                    }
                }
                else
                {
                    UInt32 high = 0, low = 0;
                    low = Class_PELRAVELCommService.readMSR(0x198, ref high);
                    m_CPUSensorVolt = (float)high / 8192;
                }
            }
            return m_CPUSensorVolt;
        }
        #endregion

        #region public override float get33SensorVolt()
        public override float get33SensorVolt(Boolean bHWAction = false)
        {
            if (bHWAction)
            {
                int i=0;
                do
                {
                    // Raw over 1000 times 2: raw 1680 gives 3.36.
                    m_33SensorVolt = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x83) / 1000 * 2;
                    if (i > 5)
                        break;
                    i ++;
                } while (m_33SensorVolt <= 0);
            }
            return m_33SensorVolt;
        }
        #endregion

        #region public override float get5SensorVolt()
        public override float get5SensorVolt(Boolean bHWAction = false)
        {
            if (bHWAction)
            {
                int i=0;
                do
                {
                    // Raw over 1000 times 5: raw 1010 gives 5.05.
                    m_5SensorVolt = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x81) / 1000 * 5;
                    if (i > 5)
                        break;
                    i ++;
                } while (m_5SensorVolt <= 0);
            }
            return m_5SensorVolt;
        }
        #endregion

        #region public override float get12SensorVolt()
        public override float get12SensorVolt(Boolean bHWAction = false)
        {
            if (bHWAction)
            {
                int i=0;
                do
                {
                    // Raw over 1000 times 12: raw 1000 gives 12.0.
                    m_12SensorVolt = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x84) / 1000 * 12;
                    if (i > 5)
                        break;
                    i++; 
                } while (m_12SensorVolt <= 0);
            }
            return m_12SensorVolt;
        }
        #endregion

        #region private void buildVolTable1()
        /// <summary>
        /// Builds 1841 VCCIN entries for i from 0 to 1840. i × (3040 − 1200) / 1840 equals i
        /// exactly, so entry i is (1200 + i) × 100, from 120000 to 304000 in steps of 100;
        /// Vol1ToSMBVal holds i and VCCINToSMBVal the SMB code for the same position. The three
        /// lists grow together and must stay the same length.
        /// </summary>
        private void buildVolTable1()
        {
            for (int i = 0; i <= 1840; i++)
            {
                vt.Vol1ToSMBVal.Add(i);
                vt.Vol1.Add((1200 + Math.Abs(i * (3040 - 1200) / 1840)) * 100);
                VCCINToSMBVal.Add(71 + i / 10);
            }
        }
        #endregion

        #region private void buildVolTable2()
        /// <summary>
        /// Position 0 is -1 paired with code -1, shown as Auto; positions 1 to 1301 hold (800 + i)
        /// × 100, from 80000 to 210000, with code i = position − 1. setVol1 clamps the -1 to 0 and
        /// sends 0, which getVCoreOffset reads back as -1, so Auto round-trips.
        /// </summary>
        private void buildVolTable2()
        {

            long m_Step = 1300;
            long m_Vol1 = 2100;

            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);
            for (int i = 0; i <= m_Step; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add((800 + Math.Abs(i * (m_Vol1 - 800) / m_Step)) * 100);
            }
        }
        #endregion

        #region private void buildVolTable3()
        /// <summary>
        /// Same layout as buildVolTable2, for the ring voltage.
        /// </summary>
        private void buildVolTable3()
        {

            long m_Step = 1300;
            long m_Vol1 = 2100;

            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);
            for (int i = 0; i <= m_Step; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add((800 + Math.Abs(i * (m_Vol1 - 800) / m_Step)) * 100);
            }
        }
        #endregion

        #region private void buildVolTable4()
        /// <summary>
        /// Two segments, with codes first descending and then ascending. Codes 163 down to 129 fill
        /// positions 0–34 with 70000 to 104000 in steps of 1000, since (163 − i) × 340 / 34 is (163
        /// − i) × 10; codes 0 to 125 fill positions 35–160 with 105000 to 230000. Codes 126–128 and
        /// above 163 have no entry, so getVol cannot place them.
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 163; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add((700 + Math.Abs(((163 - i) * (1040 - 700)) / (163 - 129))) * 100);
            }
            for (int i = 0; i <= 125; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add((1050 + Math.Abs((i * 1250) / 125)) * 100);
            }
        }
        #endregion

        #region private void buildVolTable5()
        /// <summary>
        /// Appends 60000, 61000 and so on up to 280000, 221 entries. The do-while stops only when
        /// the step equals 2800 exactly, so the start and end must differ by a multiple of 10 or
        /// the loop never ends.
        /// </summary>
        private void buildVolTable5()
        {
            long m_StepValueStart = 600;
            long m_StepValueLast = 2800;
            long m_StepValue = 0;
            int i = 0;
            do
            {
                m_StepValue = m_StepValueStart + 10 * i;
                vt.Vol5.Add(m_StepValue * 100);
                i++;
            } while (m_StepValue != m_StepValueLast);
        }
        #endregion

        #region private void buildVolTable6()
        /// <summary>
        /// Same 221-entry table for CH_C/D, with the same exact-stop rule.
        /// </summary>
        private void buildVolTable6()
        {
            long m_StepValueStart = 600;
            long m_StepValueLast = 2800;
            long m_StepValue = 0;
            int i = 0;
            do
            {
                m_StepValue = m_StepValueStart + 10 * i;
                vt.Vol6.Add(m_StepValue * 100);
                i++;
            } while (m_StepValue != m_StepValueLast);
        }
        #endregion

        #region private void buildVolOffsetTable1()
        /// <summary>
        /// 991 entries, 0 to 99000 in steps of 100, with ToSMBVal holding i; the other five offset
        /// builders produce identical lists.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add((Int32)i * 100);
            }
        }
        #endregion

        #region private void buildVolOffsetTable2()
        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add((Int32)i * 100);
            }
        }
        #endregion

        #region private void buildVolOffsetTable3()
        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add((Int32)i * 100);
            }
        }
        #endregion

        #region private void buildVolOffsetTable4()
        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add((Int32)i * 100);
            }
        }
        #endregion

        #region private void buildVolOffsetTable5()
        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add((Int32)i * 100);
            }
        }
        #endregion

        #region private void buildVolOffsetTable6()
        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add((Int32)i * 100);
            }
        }
        #endregion

        #region private void buildTable(int Vol)
        /// <summary>
        /// Fills the table or string list for one item. The three ratio tables are built only when
        /// empty, so a repeat call leaves them alone, while FSB and the string lists append on
        /// every call. Most voltage tables are built only when SystemInfor gives a label, matching
        /// the guards in getVol and setVol. The constructor calls this concurrently for indices
        /// 0–60.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {

                #region SYSTEMINFOR.GPURatio
                case (int)SYSTEMINFOR.GPURatio:

                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                #endregion
                #region SYSTEMINFOR.CPURatio
                case (int)SYSTEMINFOR.CPURatio:

                    // Index order matters: getCMOSFunc turns bits 6–7 of CMOS byte 0xD8 into an
                    // index into this list.
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");

                    break;
                #endregion
                #region SYSTEMINFOR.RingRatio
                case (int)SYSTEMINFOR.RingRatio:

                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                #endregion
                #region SYSTEMINFOR.Multiplier
                case (int)SYSTEMINFOR.Multiplier:

                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                #endregion
                #region SYSTEMINFOR.FSB
                case (int)SYSTEMINFOR.FSB:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                #endregion
                #region SYSTEMINFOR.VCCIN
                case (int)SYSTEMINFOR.VCCIN:
                    if (SystemInfor((int)SYSTEMINFOR.VCCIN, 0) != "")
                        buildVolTable1();
                    break;
                #endregion
                #region SYSTEMINFOR.CPUVCore
                case (int)SYSTEMINFOR.CPUVCore:
                    if (SystemInfor((int)SYSTEMINFOR.CPUVCore, 0) != "")
                        buildVolTable2();
                    break;
                #endregion
                #region SYSTEMINFOR.RingVoltage
                case (int)SYSTEMINFOR.RingVoltage:
                    if (SystemInfor((int)SYSTEMINFOR.RingVoltage, 0) != "")
                        buildVolTable3();
                    break;
                #endregion
                #region SYSTEMINFOR.VCCIO
                case (int)SYSTEMINFOR.VCCIO:
                    if (SystemInfor((int)SYSTEMINFOR.VCCIO, 0) != "")
                        buildVolTable4();
                    break;
                #endregion
                #region SYSTEMINFOR.DRAMVoltageCHAB
                case (int)SYSTEMINFOR.DRAMVoltageCHAB:
                    if (SystemInfor((int)SYSTEMINFOR.DRAMVoltageCHAB, 0) != "")
                        buildVolTable5();

                    break;
                #endregion
                #region SYSTEMINFOR.DRAMVoltageCHCD
                case (int)SYSTEMINFOR.DRAMVoltageCHCD:
                    if (SystemInfor((int)SYSTEMINFOR.DRAMVoltageCHCD, 0) != "")
                        buildVolTable6();
                    break;
                #endregion
                #region SYSTEMINFOR.DRAMVREF_CHAB
                case (int)SYSTEMINFOR.DRAMVREF_CHAB:
                    if (SystemInfor((int)SYSTEMINFOR.DRAMVREF_CHAB, 0) != "")
                        buildRefVolTable();
                    break;
                #endregion
                #region SYSTEMINFOR.DRAMVREF_CHCD
                case (int)SYSTEMINFOR.DRAMVREF_CHCD:
                    if (SystemInfor((int)SYSTEMINFOR.DRAMVREF_CHAB, 0) != "")
                        buildRefVolTable2();
                    break;
                #endregion
                #region SYSTEMINFOR.DRAMVREF_CHABVREF
                case (int)SYSTEMINFOR.DRAMVREF_CHABVREF:
                    if (SystemInfor((int)SYSTEMINFOR.DRAMVREF_CHAB, 0) != "")
                        buildRefVolTable3();
                    break;
                #endregion
                #region SYSTEMINFOR.DRAMVREF_CHVREF
                case (int)SYSTEMINFOR.DRAMVREF_CHVREF:
                    if (SystemInfor((int)SYSTEMINFOR.DRAMVREF_CHAB, 0) != "")
                        buildRefVolTable4();
                    break;
                #endregion
                #region SYSTEMINFOR.DRAMGTAOffset
                case (int)SYSTEMINFOR.DRAMGTAOffset:
                    if (SystemInfor((int)SYSTEMINFOR.DRAMGTAOffset, 0) != "")
                        buildRefVolTable5();
                    break;
                #endregion
                #region SYSTEMINFOR.DRAMVTT
                case (int)SYSTEMINFOR.DRAMVTT:
                    if (SystemInfor((int)SYSTEMINFOR.DRAMVTT, 0) != "")
                        buildRefVolTable6();
                    break;
                #endregion
                #region SYSTEMINFOR.PCHVoltage
                case (int)SYSTEMINFOR.PCHVoltage:
                    if (SystemInfor((int)SYSTEMINFOR.PCHVoltage, 0) != "")
                        buildRefVolTable7();
                    break;
                #endregion
                #region SYSTEMINFOR.OffsetVCCIN
                case (int)SYSTEMINFOR.OffsetVCCIN:
                    if (SystemInfor((int)SYSTEMINFOR.OffsetVCCIN, 0) != "")
                        buildVolOffsetTable1();
                    break;
                #endregion
                #region SYSTEMINFOR.OffsetVCCSFRAXG
                case (int)SYSTEMINFOR.OffsetVCCSFRAXG:
                    if (SystemInfor((int)SYSTEMINFOR.OffsetVCCSFRAXG, 0) != "")
                        buildVolOffsetTable2();
                    break;
                #endregion
                #region SYSTEMINFOR.OffsetRING
                case (int)SYSTEMINFOR.OffsetRING:
                    if (SystemInfor((int)SYSTEMINFOR.OffsetRING, 0) != "")
                        buildVolOffsetTable3();
                    break;
                #endregion
                #region SYSTEMINFOR.OffsetVCCSA
                case (int)SYSTEMINFOR.OffsetVCCSA:
                    if (SystemInfor((int)SYSTEMINFOR.OffsetVCCSA, 0) != "")
                        buildVolOffsetTable4();
                    break;
                #endregion
                #region SYSTEMINFOR.OffsetVCCIO
                case (int)SYSTEMINFOR.OffsetVCCIO:
                    if (SystemInfor((int)SYSTEMINFOR.OffsetVCCIO, 0) != "")
                        buildVolOffsetTable5();
                    break;
                #endregion
                #region SYSTEMINFOR.OffsetVCCIOD2D
                case (int)SYSTEMINFOR.OffsetVCCIOD2D:
                    if (SystemInfor((int)SYSTEMINFOR.OffsetVCCIOD2D, 0) != "")
                        buildVolOffsetTable6();
                    break;
                #endregion
                #region SYSTEMINFOR.PhaseMode
                case (int)SYSTEMINFOR.PhaseMode:
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;

                #endregion
                #region SYSTEMINFOR.PhaseMode_1
                case (int)SYSTEMINFOR.PhaseMode_1:
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;
                #endregion
                #region SYSTEMINFOR.FAN_THRESHOLD
                // Fan Settings
                case (int)SYSTEMINFOR.FAN_THRESHOLD:

                    // 50 entries, from 100 rpm to 5000 rpm.
                    for (int i = 1; i <= 50; i++)
                    {
                        string str = (i * 100) + " rpm";
                        csFanThreshold.Add(str);
                    }
                    break;
                #endregion

                #region SYSTEMINFOR.CPUFAN_SPEED
                case (int)SYSTEMINFOR.CPUFAN_SPEED:
                case (int)SYSTEMINFOR.CPUFAN2_SPEED:

                    // Order matches setFanControl's pos 0 to 3 and FanControlPosToValue; both fan
                    // cases append to this one shared list.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                #endregion
                #region Error
                case (int)SYSTEMINFOR.GPUClockSpeed:
                    break;
                case (int)SYSTEMINFOR.ALLOW_OVERWRITE_DEFAULT_MULTIPLIER:
                    break;
                case (int)SYSTEMINFOR.DDRVREF:
                    break;
                #endregion
            }
        }
        #endregion

        /// <summary>
        /// Codes 254 down to 129 fill positions 0–125 with 124000 to 249000, since (254 − i) × 1250
        /// / 125 is (254 − i) × 10; codes 0 to 127 fill positions 126–253 with 250000 to 377000.
        /// Code 128 has no entry.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 254; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add((1240 + Math.Abs(((254 - i) * 1250) / 125)) * 100);
            }
           

            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add((2500 + Math.Abs((i * 1270) / 127)) * 100);
            }
        }

        /// <summary>
        /// Same codes and values as buildRefVolTable, for CH_C/D.
        /// </summary>
        private void buildRefVolTable2()
        {
            for (int i = 254; i >= 129; i--)
            {
                vt.DDRRef2ToSMBVal.Add(i);
                vt.DDRRef2.Add((1240 + Math.Abs(((254 - i) * 1250) / 125)) * 100);
            }
            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRef2ToSMBVal.Add(i);
                vt.DDRRef2.Add((2500 + Math.Abs((i * 1270) / 127)) * 100);
            }
        }

        /// <summary>
        /// Not scaled by 100: codes 96 down to 0 give 12000 to 60000 and codes 129 to 254 give
        /// 60500 to 123000, each step 500. Codes 97 to 128 have no entry.
        /// </summary>
        private void buildRefVolTable3()
        {

            int m_Step = 500;
            int m_StepType = 96;

            for (int i = m_StepType; i >= 0; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + (m_StepType - i) * m_Step);
            }
            for (int i = 129; i <= 0xFE; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60500 + (i - 129) * m_Step);
            }

        }

        private void buildRefVolTable4()
        {

            int m_Step = 500;
            int m_StepType = 96;

            for (int i = m_StepType; i >= 0; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(12000 + (m_StepType - i) * m_Step);
            }
            for (int i = 129; i <= 0xFE; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60500 + (i - 129) * m_Step);
            }
        }

        /// <summary>
        /// Same shape as buildVolTable2: -1 first, then 80000 to 210000 in steps of 100.
        /// </summary>
        private void buildRefVolTable5()
        {

            long m_Step = 1300;
            long m_Vol1 = 2100;

            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);
            for (int i = 0; i <= m_Step; i++)
            {
                vt.DDRRef5ToSMBVal.Add(i);
                vt.DDRRef5.Add((800 + Math.Abs(i * (m_Vol1 - 800) / m_Step)) * 100);
            }
        }

        /// <summary>
        /// 163 entries, 70000 to 232000 in steps of 1000, with the same exact-stop rule as
        /// buildVolTable5.
        /// </summary>
        private void buildRefVolTable6()
        {
            long m_StepValueStart = 700;
            long m_StepValueLast = 2320;
            long m_StepValue = 0;
            int i = 0;
            do
            {
                m_StepValue = m_StepValueStart + 10 * i;
                vt.DDRRef6.Add(m_StepValue * 100);
                i++;
            } while (m_StepValue != m_StepValueLast);
        }

        /// <summary>
        /// Codes 198 down to 129 give 80000 to 149000 in steps of 1000 and codes 0 to 80 give
        /// 150000 to 230000; codes 81 to 128 have no entry.
        /// </summary>
        private void buildRefVolTable7()
        {
            for (int i = 198; i >= 129; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add((800 + Math.Abs(((198 - i) * 690) / 69)) * 100);
            }
            for (int i = 0; i <= 80; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add((1500 + Math.Abs((i * 800) / 80)) * 100);
            }
        }

        #region public override int getIndexFromMBTable(int Type, byte result)
        /// <summary>
        /// Returns 0 for every type and byte.
        /// </summary>
        public override int getIndexFromMBTable(int Type, byte result)
        {
            int Mtable = 0;
            return Mtable;
        }
        #endregion

        #region public override int getFanControl(int Fan, ref int CPUFanSpeed)
        /// <summary>
        /// Waits in 50 ms steps, with no time limit, while a fan write holds bsetFanControl, then
        /// reads one fan's control value and speed. The first monitor is asked for channels 3, 1,
        /// 17, 19 and 21, the second for 0x60 and 0x61. Unknown fans return 0 and leave CPUFanSpeed
        /// as passed in.
        /// </summary>
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            while (bsetFanControl)
            {
                // Joining the current thread can never complete, so this blocks for the full 50 ms
                // and acts as a sleep.
                Thread.CurrentThread.Join(50);
            }
            int GetFanControl = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPUFAN_SPEED:
                    GetFanControl = Class_PELRAVELSuperIOService.hw_getnFanControl(3, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.CPUFAN2_SPEED:
                    GetFanControl = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SysFAN1_SPEED:
                    GetFanControl = Class_PELRAVELSuperIOService.hw_getnFanControl(17, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SysFAN2_SPEED:
                    GetFanControl = Class_PELRAVELSuperIOService.hw_getnFanControl(19, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SysFAN3_SPEED:
                    GetFanControl = Class_PELRAVELSuperIOService.hw_getnFanControl(21, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SysFAN4_SPEED:
                    GetFanControl = Class_PELRAVELSuperIOService.hw2_getFanControl(0x60, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SysFAN5_SPEED:
                    GetFanControl = Class_PELRAVELSuperIOService.hw2_getFanControl(0x61, ref CPUFanSpeed);
                    break;
                default:
                    break;
            }
            return GetFanControl;
        }
        #endregion

        #region public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        /// <summary>
        /// Returns stored defaults without touching hardware: DefaultValue 46, 45, 47, 48 and 49
        /// for the first five fans and DefaultValue2 0 and 1 for the others; unknown fans give 0.
        /// </summary>
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int GetFanControl = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPUFAN_SPEED:
                    GetFanControl = DefaultValue[46];
                    break;
                case (int)SYSTEMINFOR.CPUFAN2_SPEED:
                    GetFanControl = DefaultValue[45];
                    break;
                case (int)SYSTEMINFOR.SysFAN1_SPEED:
                    GetFanControl = DefaultValue[47];
                    break;
                case (int)SYSTEMINFOR.SysFAN2_SPEED:
                    GetFanControl = DefaultValue[48];
                    break;
                case (int)SYSTEMINFOR.SysFAN3_SPEED:
                    GetFanControl = DefaultValue[49];
                    break;
                case (int)SYSTEMINFOR.SysFAN4_SPEED:
                    GetFanControl = DefaultValue2[0];
                    break;
                case (int)SYSTEMINFOR.SysFAN5_SPEED:
                    GetFanControl = DefaultValue2[1];
                    break;
                default:
                    break;
            }
            return GetFanControl;
        }
        #endregion

        #region public override void setFanControl(int Fan, int pos)
        /// <summary>
        /// Sets one fan to a fixed duty. pos 0 to 3 give 100, 75, 50 and 25 percent with duty bytes
        /// 0xFF, 0xBF, 0x7F and 0x3F (0xBF = 191, about 75 % of 255); any other pos falls back to
        /// 50 %. bsetFanControl is cleared only after the writes finish, so an exception on the way
        /// leaves it set and the waiting readers keep waiting.
        /// </summary>
        public override void setFanControl(int Fan, int pos)
        {

            bsetFanControl = true;
            int value1 = 0, value2 = 0;
            switch (pos)
            {
                case 0:
                    value1 = 100;
                    value2 = 0xFF;
                    break;
                case 1:
                    value1 = 75;
                    value2 = 0xBF;
                    break;
                case 2:
                    value1 = 50;
                    value2 = 0x7F;
                    break;
                case 3:
                    value1 = 25;
                    value2 = 0x3F;
                    break;

                default:
                    value1 = 50;
                    value2 = 0x7F;
                    break;
            }

            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPUFAN_SPEED:
                    // First-monitor sequence: hw_setnFanMode with 0x02 and 0x42 (written as 66 for
                    // system fans, the same number), then 0x35 with 0, 0x36 with 1 and 0x37 with
                    // the duty byte, then the temperature control with the percentage at both
                    // speed points. The last argument is 121 for CPU fans and 119 for system fans.
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x35, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x36, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x37, value2);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, value1, value1, 32, 32, 32, 121);
                    break;
                case (int)SYSTEMINFOR.CPUFAN2_SPEED:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x37, value2);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, value1, value1, 32, 32, 32, 121);

                    break;
                case (int)SYSTEMINFOR.SysFAN1_SPEED:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x02, 66);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x37, value2);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, value1, value1, 32, 32, 32, 119);
                    break;
                case (int)SYSTEMINFOR.SysFAN2_SPEED:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x02, 66);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x35, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x36, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x37, value2);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(8, value1, value1, 32, 32, 32, 119);
                    break;
                case (int)SYSTEMINFOR.SysFAN3_SPEED:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x02, 66);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x35, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x36, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x37, value2);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(9, value1, value1, 32, 32, 32, 119);
                    break;
                case (int)SYSTEMINFOR.SysFAN4_SPEED:
                    // Second-monitor fans take the percentage as both minimum and maximum speed.
                    Class_PELRAVELSuperIOService.hw2_setSmartFanSpeed(0x60, value1, value1, 1, 1, 1);
                    break;
                case (int)SYSTEMINFOR.SysFAN5_SPEED:
                    Class_PELRAVELSuperIOService.hw2_setSmartFanSpeed(0x61, value1, value1, 1, 1, 1);
                    break;
            }
            bsetFanControl = false;
        }
        #endregion

        #region public override string FanControlPosToValue(int pos)
        public override string FanControlPosToValue(int pos)
        {
            string result = "";
            // pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as
            // setFanControl and csFanCtl.
            int value = 100 - (pos * 25);
            // Nothing bounds pos: 4 gives 0 % and -1 gives 125 %.
            result = String.Format("{0}", value);
            result += " %";
            return result;
        }
        #endregion

        #region public override void getFanTempControl2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed, ref int LowTemp, ref int sLowTemp, ref int sHighTemp, ref int HighTemp)
        /// <summary>
        /// Reads one fan's curve after waiting out any fan write. Indices 39–42 are bytes turned
        /// into rounded percentages, (v / 255 × 1000 + 5) / 10 truncated: 191 gives 75, 128 gives
        /// 50, 255 gives 100. Indices 33–36 are temperatures returned as read. Unknown fans leave
        /// every argument unchanged.
        /// </summary>
        public override void getFanTempControl2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed, ref int LowTemp, ref int sLowTemp, ref int sHighTemp, ref int HighTemp, Boolean HW2 = false)
        {

            while (bsetFanControl)
            {
                Thread.CurrentThread.Join(50);
            }
            byte value = 0;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPUFAN_SPEED:
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 39);
                    MinSpeed = (int)(((float)value / 255 * 1000 + 5) / 10);

                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 40);
                    sMinSpeed = (int)(((float)value / 255 * 1000 + 5) / 10);

                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 41);
                    sMaxSpeed = (int)(((float)value / 255 * 1000 + 5) / 10);

                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 42);
                    MaxSpeed = (int)(((float)value / 255 * 1000 + 5) / 10);

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 33);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 34);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 35);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 36);
                    break;
                case (int)SYSTEMINFOR.CPUFAN2_SPEED:

                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 39);
                    MinSpeed = (int)(((float)value / 255 * 1000 + 5) / 10);

                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 40);
                    sMinSpeed = (int)(((float)value / 255 * 1000 + 5) / 10);

                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 41);
                    sMaxSpeed = (int)(((float)value / 255 * 1000 + 5) / 10);

                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 42);
                    MaxSpeed = (int)(((float)value / 255 * 1000 + 5) / 10);

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 33);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 34);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 35);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 36);
                    break;
                case (int)SYSTEMINFOR.SysFAN1_SPEED:

                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 39);
                    MinSpeed = (int)(((float)value / 255 * 1000 + 5) / 10);

                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 40);
                    sMinSpeed = (int)(((float)value / 255 * 1000 + 5) / 10);

                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 41);
                    sMaxSpeed = (int)(((float)value / 255 * 1000 + 5) / 10);

                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 42);
                    MaxSpeed = (int)(((float)value / 255 * 1000 + 5) / 10);

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 33);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 34);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 35);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 36);
                    break;
                case (int)SYSTEMINFOR.SysFAN2_SPEED:

                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 39);
                    MinSpeed = (int)(((float)value / 255 * 1000 + 5) / 10);

                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 40);
                    sMinSpeed = (int)(((float)value / 255 * 1000 + 5) / 10);

                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 41);
                    sMaxSpeed = (int)(((float)value / 255 * 1000 + 5) / 10);

                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 42);
                    MaxSpeed = (int)(((float)value / 255 * 1000 + 5) / 10);

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 33);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 34);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 35);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 36);
                    break;
                case (int)SYSTEMINFOR.SysFAN3_SPEED:

                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 39);
                    MinSpeed = (int)(((float)value / 255 * 1000 + 5) / 10);

                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 40);
                    sMinSpeed = (int)(((float)value / 255 * 1000 + 5) / 10);

                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 41);
                    sMaxSpeed = (int)(((float)value / 255 * 1000 + 5) / 10);

                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 42);
                    MaxSpeed = (int)(((float)value / 255 * 1000 + 5) / 10);

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 33);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 34);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 35);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 36);
                    break;
                case (int)SYSTEMINFOR.SysFAN4_SPEED:
                    // The second monitor gives four speed and four temperature points, but only
                    // the first and last of each are passed back; sMinSpeed, sMaxSpeed, sLowTemp
                    // and sHighTemp keep their incoming values. The locals declared here are
                    // reused by the next case, which C# allows because a switch block is one
                    // scope.
                    int s1=0,s2=0,s3=0,s4=0, t1=0,t2=0,t3=0,t4=0;
                    Class_PELRAVELSuperIOService.hw2_getFanSpeedControl(0x60, ref s1, ref s2, ref s3, ref s4);
                    MinSpeed = (int)(((float)s1 / 255 * 1000 + 5) / 10);
                    MaxSpeed = (int)(((float)s4 / 255 * 1000 + 5) / 10);
                    Class_PELRAVELSuperIOService.hw2_getFanTempControl(0x60, ref t1, ref t2, ref t3, ref t4);
                    LowTemp = t1;
                    HighTemp = t4;
                    break;
                case (int)SYSTEMINFOR.SysFAN5_SPEED:
                    s1=0;s2=0;s3=0;s4=0; t1=0;t2=0;t3=0;t4=0;
                    Class_PELRAVELSuperIOService.hw2_getFanSpeedControl(0x61, ref s1, ref s2, ref s3, ref s4);
                    MinSpeed = (int)(((float)s1 / 255 * 1000 + 5) / 10);
                    MaxSpeed = (int)(((float)s4 / 255 * 1000 + 5) / 10);
                    Class_PELRAVELSuperIOService.hw2_getFanTempControl(0x61, ref t1, ref t2, ref t3, ref t4);
                    LowTemp = t1;
                    HighTemp = t4;
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region public override void getAutoFan2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed)
        /// <summary>
        /// Delegates to the monitor; for the second-monitor fans only MinSpeed and MaxSpeed are
        /// filled and the other two arguments keep their values.
        /// </summary>
        public override void getAutoFan2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed)
        {
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPUFAN_SPEED:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(2, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.CPUFAN2_SPEED:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SysFAN1_SPEED:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(3, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SysFAN2_SPEED:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(8, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SysFAN3_SPEED:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(9, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SysFAN4_SPEED:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan2(0x60, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SysFAN5_SPEED:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan2(0x61, ref MinSpeed, ref MaxSpeed);
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region public override void getDefaultFanTempControl2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed, ref int LowTemp, ref int sLowTemp, ref int sHighTemp, ref int HighTemp)
        /// <summary>
        /// Same outputs as getFanTempControl2 but from the defaults read in the constructor:
        /// DefaultValue 10–17 for CPU fan 1, 1–8 for CPU fan 2, and 19–26, 28–35 and 37–44 for
        /// system fans 1 to 3. The byte cast keeps the low 8 bits, so a stored 300 would be taken
        /// as 44.
        /// </summary>
        public override void getDefaultFanTempControl2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed, ref int LowTemp, ref int sLowTemp, ref int sHighTemp, ref int HighTemp, Boolean HW2 = false)
        {
            byte value = 0;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPUFAN_SPEED:
                    value = (byte)DefaultValue[10];
                    MinSpeed = (int)(((float)value / 255 * 1000 + 5) / 10);

                    value = (byte)DefaultValue[11];
                    sMinSpeed = (int)(((float)value / 255 * 1000 + 5) / 10);

                    value = (byte)DefaultValue[12];
                    sMaxSpeed = (int)(((float)value / 255 * 1000 + 5) / 10);

                    value = (byte)DefaultValue[13];
                    MaxSpeed = (int)(((float)value / 255 * 1000 + 5) / 10);

                    LowTemp = (byte)DefaultValue[14];
                    sLowTemp = (byte)DefaultValue[15];
                    sHighTemp = (byte)DefaultValue[16];
                    HighTemp = (byte)DefaultValue[17];
                    break;
                case (int)SYSTEMINFOR.CPUFAN2_SPEED:

                    value = (byte)DefaultValue[1];
                    MinSpeed = (int)(((float)value / 255 * 1000 + 5) / 10);

                    value = (byte)DefaultValue[2];
                    sMinSpeed = (int)(((float)value / 255 * 1000 + 5) / 10);

                    value = (byte)DefaultValue[3];
                    sMaxSpeed = (int)(((float)value / 255 * 1000 + 5) / 10);

                    value = (byte)DefaultValue[4];
                    MaxSpeed = (int)(((float)value / 255 * 1000 + 5) / 10);

                    LowTemp = (byte)DefaultValue[5];
                    sLowTemp = (byte)DefaultValue[6];
                    sHighTemp = (byte)DefaultValue[7];
                    HighTemp = (byte)DefaultValue[8];
                    break;
                case (int)SYSTEMINFOR.SysFAN1_SPEED:

                    value = (byte)DefaultValue[19];
                    MinSpeed = (int)(((float)value / 255 * 1000 + 5) / 10);

                    value = (byte)DefaultValue[20];
                    sMinSpeed = (int)(((float)value / 255 * 1000 + 5) / 10);

                    value = (byte)DefaultValue[21];
                    sMaxSpeed = (int)(((float)value / 255 * 1000 + 5) / 10);

                    value = (byte)DefaultValue[22];
                    MaxSpeed = (int)(((float)value / 255 * 1000 + 5) / 10);

                    LowTemp = (byte)DefaultValue[23];
                    sLowTemp = (byte)DefaultValue[24];
                    sHighTemp = (byte)DefaultValue[25];
                    HighTemp = (byte)DefaultValue[26];
                    break;
                case (int)SYSTEMINFOR.SysFAN2_SPEED:

                    value = (byte)DefaultValue[28];
                    MinSpeed = (int)(((float)value / 255 * 1000 + 5) / 10);

                    value = (byte)DefaultValue[29];
                    sMinSpeed = (int)(((float)value / 255 * 1000 + 5) / 10);

                    value = (byte)DefaultValue[30];
                    sMaxSpeed = (int)(((float)value / 255 * 1000 + 5) / 10);

                    value = (byte)DefaultValue[31];
                    MaxSpeed = (int)(((float)value / 255 * 1000 + 5) / 10);

                    LowTemp = (byte)DefaultValue[32];
                    sLowTemp = (byte)DefaultValue[33];
                    sHighTemp = (byte)DefaultValue[34];
                    HighTemp = (byte)DefaultValue[35];
                    break;
                case (int)SYSTEMINFOR.SysFAN3_SPEED:

                    value = (byte)DefaultValue[37];
                    MinSpeed = (int)(((float)value / 255 * 1000 + 5) / 10);

                    value = (byte)DefaultValue[38];
                    sMinSpeed = (int)(((float)value / 255 * 1000 + 5) / 10);

                    value = (byte)DefaultValue[39];
                    sMaxSpeed = (int)(((float)value / 255 * 1000 + 5) / 10);

                    value = (byte)DefaultValue[40];
                    MaxSpeed = (int)(((float)value / 255 * 1000 + 5) / 10);

                    LowTemp = (byte)DefaultValue[41];
                    sLowTemp = (byte)DefaultValue[42];
                    sHighTemp = (byte)DefaultValue[43];
                    HighTemp = (byte)DefaultValue[44];
                    break;
                case (int)SYSTEMINFOR.SysFAN4_SPEED:

                    // Second-monitor fans have a single default duty, so the maximum equals the
                    // minimum and both temperatures are set to 1.
                    value = (byte)DefaultValue2[0];
                    MinSpeed = (int)(((float)value / 255 * 1000 + 5) / 10);
                    MaxSpeed = MinSpeed;
                    LowTemp = 1;
                    HighTemp = 1;
                    break;
                case (int)SYSTEMINFOR.SysFAN5_SPEED:

                    value = (byte)DefaultValue2[1];
                    MinSpeed = (int)(((float)value / 255 * 1000 + 5) / 10);
                    MaxSpeed = MinSpeed;
                    LowTemp = 1;
                    HighTemp = 1;
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region public override void setFanTempControl2(int FanControl, int MinSpeed, int sMinSpeed, int sMaxSpeed, int MaxSpeed, int LowTemp, int sLowTemp, int sHighTemp, int HighTemp)
        /// <summary>
        /// Writes a full curve: hw_setnFanMode with 0x02 and 0x42, the eight curve points with the
        /// channel's extra argument (121 for CPU fans, 119 for system fans), then 0x35 with 101, a
        /// 150 ms pause and 0x36 with 0, in that order. Second-monitor fans get only MinSpeed,
        /// MaxSpeed, LowTemp, HighTemp and LowTemp again. bsetFanControl is handled as in
        /// setFanControl.
        /// </summary>
        public override void setFanTempControl2(int FanControl, int MinSpeed, int sMinSpeed, int sMaxSpeed, int MaxSpeed, int LowTemp, int sLowTemp, int sHighTemp, int HighTemp, Boolean HW2 = false)
        {

            bsetFanControl = true;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPUFAN_SPEED:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 121);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x35, 101);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x36, 0);
                    break;
                case (int)SYSTEMINFOR.CPUFAN2_SPEED:

                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 121);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 101);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 0);
                    break;
                case (int)SYSTEMINFOR.SysFAN1_SPEED:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x02, 66);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 119);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 101);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 0);
                    break;
                case (int)SYSTEMINFOR.SysFAN2_SPEED:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x02, 66);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(8, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 119);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x35, 101);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x36, 0);
                    break;
                case (int)SYSTEMINFOR.SysFAN3_SPEED:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x02, 66);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(9, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 119);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x35, 101);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x36, 0);
                    break;
                case (int)SYSTEMINFOR.SysFAN4_SPEED:
                    Class_PELRAVELSuperIOService.hw2_setSmartFanSpeed(0x60, MinSpeed, MaxSpeed, LowTemp, HighTemp, LowTemp);
                    break;
                case (int)SYSTEMINFOR.SysFAN5_SPEED:
                    Class_PELRAVELSuperIOService.hw2_setSmartFanSpeed(0x61, MinSpeed, MaxSpeed, LowTemp, HighTemp, LowTemp);
                    break;
                default:
                    break;
            }
            bsetFanControl = false;
        }
        #endregion

        #region Fan Control
        /// <summary>
        /// Both automatic-fan calls pass straight to the super I/O service.
        /// </summary>
        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setnAutoFan();
        }



        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd();
        }
        #endregion

        #region public override bool GetFanMode(int Fan)
        /// <summary>
        /// Returns false when all four speed points read back equal, a flat curve, and for the two
        /// second-monitor fans; true when the points differ or the fan is unknown.
        /// </summary>
        public override bool GetFanMode(int Fan)
        {
            int low = 0;
            int high = 0;
            int tt1 = 0, tt2 = 0, tt3 = 0, tt4 = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPUFAN_SPEED:

                    tt1 = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 39);
                    tt2 = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 40);
                    tt3 = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 41);
                    tt4 = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 42);
                    if (tt1 == tt2 && tt2 == tt3 && tt3 == tt4) return false;

                    break;
                case (int)SYSTEMINFOR.CPUFAN2_SPEED:
                    tt1 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 39);
                    tt2 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 40);
                    tt3 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 41);
                    tt4 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 42);
                    if (tt1 == tt2 && tt2 == tt3 && tt3 == tt4) return false;
                    break;
                case (int)SYSTEMINFOR.SysFAN1_SPEED:
                    tt1 = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 39);
                    tt2 = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 40);
                    tt3 = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 41);
                    tt4 = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 42);
                    if (tt1 == tt2 && tt2 == tt3 && tt3 == tt4) return false;
                    break;
                case (int)SYSTEMINFOR.SysFAN2_SPEED:
                    tt1 = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 39);
                    tt2 = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 40);
                    tt3 = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 41);
                    tt4 = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 42);
                    if (tt1 == tt2 && tt2 == tt3 && tt3 == tt4) return false;
                    break;
                case (int)SYSTEMINFOR.SysFAN3_SPEED:
                    tt1 = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 39);
                    tt2 = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 40);
                    tt3 = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 41);
                    tt4 = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 42);
                    if (tt1 == tt2 && tt2 == tt3 && tt3 == tt4) return false;
                    break;
                case (int)SYSTEMINFOR.SysFAN4_SPEED:
                case (int)SYSTEMINFOR.SysFAN5_SPEED:
                    return false;
                default:
                    break;
            }

            return true;
        }
        #endregion

        #region public override bool GetDefaultFanMode(int Fan)
        /// <summary>
        /// Same test over the stored default speed points instead of live values.
        /// </summary>
        public override bool GetDefaultFanMode(int Fan)
        {
            int low = 0;
            int high = 0;
            int tt1 = 0, tt2 = 0, tt3 = 0, tt4 = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPUFAN_SPEED:
                    tt1 = DefaultValue[10];
                    tt2 = DefaultValue[11];
                    tt3 = DefaultValue[12];
                    tt4 = DefaultValue[13];
                    if (tt1 == tt2 && tt2 == tt3 && tt3 == tt4) return false;

                    break;
                case (int)SYSTEMINFOR.CPUFAN2_SPEED:
                    tt1 = DefaultValue[1];
                    tt2 = DefaultValue[2];
                    tt3 = DefaultValue[3];
                    tt4 = DefaultValue[4];
                    if (tt1 == tt2 && tt2 == tt3 && tt3 == tt4) return false;

                    break;
                case (int)SYSTEMINFOR.SysFAN1_SPEED:
                    tt1 = DefaultValue[19];
                    tt2 = DefaultValue[20];
                    tt3 = DefaultValue[21];
                    tt4 = DefaultValue[22];
                    if (tt1 == tt2 && tt2 == tt3 && tt3 == tt4) return false;
                    break;
                case (int)SYSTEMINFOR.SysFAN2_SPEED:
                    tt1 = DefaultValue[28];
                    tt2 = DefaultValue[29];
                    tt3 = DefaultValue[30];
                    tt4 = DefaultValue[31];
                    if (tt1 == tt2 && tt2 == tt3 && tt3 == tt4) return false;
                    break;
                case (int)SYSTEMINFOR.SysFAN3_SPEED:
                    tt1 = DefaultValue[37];
                    tt2 = DefaultValue[38];
                    tt3 = DefaultValue[39];
                    tt4 = DefaultValue[40];
                    if (tt1 == tt2 && tt2 == tt3 && tt3 == tt4) return false;
                    break;
                case (int)SYSTEMINFOR.SysFAN4_SPEED:
                case (int)SYSTEMINFOR.SysFAN5_SPEED:
                    return false;
                default:
                    break;
            }
            return true;
        }
        #endregion

        #region public override double getPowerCardValue(int pw)
        public override double getPowerCardValue(int pw)
        {
            bool bSuccess = false;
            return 0;
        }
        #endregion

        #region public override string getPowerCardVoltValue(int pw)
        /// <summary>
        /// Scales the power card value by 8 and prints four decimals, so 0.5 becomes 4.0000.
        /// </summary>
        public override string getPowerCardVoltValue(int pw)
        {
            string result = "";
            double value = getPowerCardValue(pw);
            result = (value * 8).ToString("#0.0000");
            return result;
        }
        #endregion

        #region public override string getPowerCardAmpValue()
        /// <summary>
        /// Converts each card reading to amps with its own line, V1 as value × 8 / 54.214 + 1, V2
        /// as value × 8 / 52.56959 and V3 as (value × 8 − 80.832) / 88.9467 + 1, and sums them. A
        /// V1 reading of 10 contributes 80 / 54.214 + 1, about 2.476.
        /// </summary>
        public override string getPowerCardAmpValue()
        {

            double value1 = 0;
            double value2 = 0;
            double value3 = 0;
            double result = 0;

            value1 = getPowerCardValue((int)POWERCARD.V1);
            value2 = getPowerCardValue((int)POWERCARD.V2);
            value3 = getPowerCardValue((int)POWERCARD.V3);

            value1 = value1 * 8 / 54.214 + 1;
            value2 = value2 * 8 / 52.56959;
            value3 = (value3 * 8 - 80.832) / 88.9467 + 1;
            result = value1 + value2 + value3;
            // Two digits on each side of the point: 2.476 prints as 02.48 A.
            string str = String.Format("{0:00.00} A", result);
            return str;
        }
        #endregion

        #region public override string getPowerCardWattValue()
        /// <summary>
        /// Same three currents as getPowerCardAmpValue, weighted by 3.3, 5 and 12 before summing.
        /// </summary>
        public override string getPowerCardWattValue()
        {

            double value1 = 0;
            double value2 = 0;
            double value3 = 0;
            double result = 0;

            value1 = getPowerCardValue((int)POWERCARD.V1);
            value2 = getPowerCardValue((int)POWERCARD.V2);
            value3 = getPowerCardValue((int)POWERCARD.V3);

            value1 = ((value1 * 8) / 54.214 + 1) * 3.3;
            value2 = (value2 * 8 / 52.56959) * 5;
            value3 = (((value3 * 8) - 80.832) / 88.9467 + 1) * 12;
            result = value1 + value2 + value3;
            string str = String.Format("{0:00.00} W", result);
            return str;
        }
        #endregion

        #region public override string getPowerCardWattValue(int pw)
        /// <summary>
        /// Applies the one formula matching pw only when the reading is positive; zero or negative
        /// prints as 00.00 W, and a pw other than V1 to V3 leaves the reading unscaled.
        /// </summary>
        public override string getPowerCardWattValue(int pw)
        {

            double value1 = 0;

            value1 = getPowerCardValue(pw);
            if (value1 > 0) switch (pw)
                {
                    case (int)POWERCARD.V1:
                        value1 = ((value1 * 8) / 54.214 + 1) * 3.3;
                        break;
                    case (int)POWERCARD.V2:
                        value1 = (value1 * 8 / 52.56959) * 5;
                        break;
                    case (int)POWERCARD.V3:
                        value1 = (((value1 * 8) - 80.832) / 88.9467 + 1) * 12;
                        break;
                }
            else value1 = 0;
            string str = String.Format("{0:00.00} W", value1);
            return str;
        }
        #endregion

        #region public override int getGPMode()
        public override int getGPMode()
        {

            return GPMode;
        }
        #endregion

        #region public override void setGPMode(int _mode)
        public override void setGPMode(int _mode)
        {
            GPMode = _mode;
        }
        #endregion

        #region public override void runGPMode()
        /// <summary>
        /// Applies a preset chosen by GPMode. Mode 0 sets the main phase item to the number in
        /// SystemInfor(IO_P2, 8) and the five other phase items to 1; modes 1 and 2 set all six to
        /// 0. Modes 0 and 1 reapply position vtt of item vttVol, mode 2 one position lower, only
        /// when both are set (vtt at least 1 for mode 2). Items without a label are skipped and
        /// other modes do nothing.
        /// </summary>
        public override void runGPMode()
        {

            switch (GPMode)
            {
                case 0:
                    if (SystemInfor((int)SYSTEMINFOR.PhaseMode, 0) != "")
                        setPhase((int)SYSTEMINFOR.PhaseMode, (int)Convert.ToDouble(SystemInfor((int)SYSTEMINFOR.IO_P2, 8)));
                    if (SystemInfor((int)SYSTEMINFOR.PhaseMode_1, 0) != "")
                        setPhase((int)SYSTEMINFOR.PhaseMode_1, 1);
                    if (SystemInfor((int)SYSTEMINFOR.PhaseMode_1_2, 0) != "")
                        setPhase((int)SYSTEMINFOR.PhaseMode_1_2, 1);
                    if (SystemInfor((int)SYSTEMINFOR.PhaseMode_1_3, 0) != "")
                        setPhase((int)SYSTEMINFOR.PhaseMode_1_3, 1);
                    if (SystemInfor((int)SYSTEMINFOR.PhaseMode_1_4, 0) != "")
                        setPhase((int)SYSTEMINFOR.PhaseMode_1_4, 1);
                    if (SystemInfor((int)SYSTEMINFOR.PhaseMode_1_5, 0) != "")
                        setPhase((int)SYSTEMINFOR.PhaseMode_1_5, 1);
                    if (vttVol >= 0 && vtt >= 0)
                    {
                        setVol(vttVol, vtt);
                    }
                    break;
                case 1:
                    if (SystemInfor((int)SYSTEMINFOR.PhaseMode, 0) != "")
                        setPhase((int)SYSTEMINFOR.PhaseMode, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PhaseMode_1, 0) != "")
                        setPhase((int)SYSTEMINFOR.PhaseMode_1, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PhaseMode_1_2, 0) != "")
                        setPhase((int)SYSTEMINFOR.PhaseMode_1_2, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PhaseMode_1_3, 0) != "")
                        setPhase((int)SYSTEMINFOR.PhaseMode_1_3, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PhaseMode_1_4, 0) != "")
                        setPhase((int)SYSTEMINFOR.PhaseMode_1_4, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PhaseMode_1_5, 0) != "")
                        setPhase((int)SYSTEMINFOR.PhaseMode_1_5, 0);
                    if (vttVol >= 0 && vtt >= 0)
                    {
                        setVol(vttVol, vtt);
                    }
                    break;
                case 2:
                    if (SystemInfor((int)SYSTEMINFOR.PhaseMode, 0) != "")
                        setPhase((int)SYSTEMINFOR.PhaseMode, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PhaseMode_1, 0) != "")
                        setPhase((int)SYSTEMINFOR.PhaseMode_1, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PhaseMode_1_2, 0) != "")
                        setPhase((int)SYSTEMINFOR.PhaseMode_1_2, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PhaseMode_1_3, 0) != "")
                        setPhase((int)SYSTEMINFOR.PhaseMode_1_3, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PhaseMode_1_4, 0) != "")
                        setPhase((int)SYSTEMINFOR.PhaseMode_1_4, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PhaseMode_1_5, 0) != "")
                        setPhase((int)SYSTEMINFOR.PhaseMode_1_5, 0);
                    if (vttVol >= 0 && vtt >= 1)
                    {
                        setVol(vttVol, vtt - 1);
                    }
                    break;
            }
        }
        #endregion

        #region public override double getPowerSaving()
        public override double getPowerSaving(Boolean bHWAction = false)
        {
            int amps = (int)getIout(bHWAction);
            if (amps > 100) amps = 90;
            double value = getEfficiency(bHWAction);
            Random r = new Random();
            int k = r.Next(1, 10);
            if (value < 0) value = 2 / k;

            return value;
        }
        #endregion

        #region public override string getPowerSavingValue()
        /// <summary>
        /// One decimal with a leading zero: 7.5 prints as 07.5 %.
        /// </summary>
        public override string getPowerSavingValue()
        {

            string result = "";
            result = String.Format("{0:00.0} %", getPowerSaving());
            return result;
        }
        #endregion

        #region public override void setOCMode(int _mode)
        public override void setOCMode(int _mode)
        {
            OCMode = _mode;
        }
        #endregion

        #region public override int getOCMode()
        public override int getOCMode()
        {

            return OCMode;

        }
        #endregion

        #region public override bool checkOCGenie(Boolean bHWAction = false)
        /// <summary>
        /// With bHWAction it resets m_OCGenie to 0 and therefore returns true; without it returns
        /// false.
        /// </summary>
        public override bool checkOCGenie(Boolean bHWAction = false)
        {
            bool result = false;
            if (bHWAction)
            {
                m_OCGenie = 0;
                result = m_OCGenie == 1 ? false : true;
            }
            return result;
        }
        #endregion

        #region public override bool getPhaseLED(int LED, Boolean bHWAction = false)
        /// <summary>
        /// Returns the negated cached state. Only IO_P2 reads hardware, enabling GPIO (5, 1) and
        /// reading its output; the other LEDs become true on a hardware request with a label and so
        /// then report false. Unknown LEDs return false.
        /// </summary>
        public override bool getPhaseLED(int LED, Boolean bHWAction = false)
        {
            bool result = false;
            switch (LED)
            {
                case (int)SYSTEMINFOR.IO_P1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.IO_P1, 0) != "")
                    {
                        m_Led1 = true;
                    }
                    result = !m_Led1;
                    break;
                case (int)SYSTEMINFOR.IO_P2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.IO_P2, 0) != "")
                    {
                        Class_PELRAVELSuperIOService.hw_enableGPIO(5, 1);
                        m_Led2 = (Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(5, 1)));
                    }
                    result = !m_Led2;
                    break;
                case (int)SYSTEMINFOR.IO_P3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.IO_P3, 0) != "")
                    {
                        m_Led3 = true;
                    }
                    result = !m_Led3;
                    break;
                case (int)SYSTEMINFOR.IO_P4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.IO_P4, 0) != "")
                    {
                        m_Led4 = true;
                    }
                    result = !m_Led4;
                    break;
                case (int)SYSTEMINFOR.IO_P5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.IO_P5, 0) != "")
                    {
                        m_Led5 = true;
                    }
                    result = !m_Led5;
                    break;
                case (int)SYSTEMINFOR.IO_P6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.IO_P6, 0) != "")
                    {
                        m_Led6 = true;
                    }
                    result = !m_Led6;
                    break;
                case (int)SYSTEMINFOR.IO_P7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.IO_P7, 0) != "")
                    {
                        m_Led7 = true;
                    }
                    result = !m_Led7;
                    break;
            }
            return result;
        }
        #endregion

        #region public override void setPhaseLED(int LED, bool ON)
        /// <summary>
        /// Only IO_P2 writes: ON sends 0 and off sends 1 to GPIO (5, 1), the inversion getPhaseLED
        /// undoes when reading back. The other cases only check their labels.
        /// </summary>
        public override void setPhaseLED(int LED, bool ON)
        {
            switch (LED)
            {
                case (int)SYSTEMINFOR.IO_P1:
                    if (SystemInfor((int)SYSTEMINFOR.IO_P1, 0) != "") { }
                    break;
                case (int)SYSTEMINFOR.IO_P2:
                    if (SystemInfor((int)SYSTEMINFOR.IO_P2, 0) != "")
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(5, 1, ON ? 0 : 1, -1, -1, -1);
                    break;
                case (int)SYSTEMINFOR.IO_P3:
                    if (SystemInfor((int)SYSTEMINFOR.IO_P3, 0) != "") { }
                    break;
                case (int)SYSTEMINFOR.IO_P4:
                    if (SystemInfor((int)SYSTEMINFOR.IO_P4, 0) != "") { }
                    break;
                case (int)SYSTEMINFOR.IO_P5:
                    if (SystemInfor((int)SYSTEMINFOR.IO_P5, 0) != "") { }
                    break;
                case (int)SYSTEMINFOR.IO_P6:
                    if (SystemInfor((int)SYSTEMINFOR.IO_P6, 0) != "") { }
                    break;
                case (int)SYSTEMINFOR.IO_P7:
                    if (SystemInfor((int)SYSTEMINFOR.IO_P7, 0) != "") { }
                    break;
            }

        }
        #endregion

        #region public override double getIin()
        /// <summary>
        /// Turns a raw byte into a temperature with one quadratic below 0x80 and another from 0x80
        /// up, truncating the result: 0x40 (64) gives −5.32 + 56.52 + 60.62 = 111.8, returned as
        /// 111; 0x80 (128) gives −47.51 − 15.45 + 111.63 = 48.67, returned as 48. The square is
        /// computed in int, so it cannot overflow a byte.
        /// </summary>
        public int getgetDrMOSTemp(Byte MOSTemp)
        {
            double TempRetult = 0;

            if (MOSTemp < 0x80)
                TempRetult = -0.0013 * (MOSTemp * MOSTemp) + 0.8832 * MOSTemp + 60.623;
            else
                TempRetult = -0.0029 * (MOSTemp * MOSTemp) - 0.1207 * MOSTemp + 111.63;

            return (int)TempRetult;
        }

        public override double getIin(Boolean bHWAction = false)
        {

            if (bHWAction)
            {

            }
            return Math.Max(m_Vin, 0);
        }
        #endregion

        #region public override double getIout()
        public override double getIout(Boolean bHWAction = false)
        {

            if (bHWAction)
            {
            }
            return Math.Max(m_Iout, 0);
        }
        #endregion

        #region public override double getVin()
        public override double getVin(Boolean bHWAction = false)
        {

            if (bHWAction)
            {

            }
            return Math.Max(m_Vin, 0);
        }
        #endregion

        #region public override double getVout()
        public override double getVout(Boolean bHWAction = false)
        {

            if (bHWAction)
            {

            }
            return Math.Max(m_Vout, 0);
        }
        #endregion

        #region public override double getPin()
        /// <summary>
        /// Input power is input voltage times input current from the cached fields; bHWAction is
        /// passed on to both getters.
        /// </summary>
        public override double getPin(Boolean bHWAction = false)
        {
            return (getVin(bHWAction)) * (getIin(bHWAction));
        }
        #endregion

        #region public override double getPout()
        /// <summary>
        /// Output power is output current times output voltage from the cached fields.
        /// </summary>
        public override double getPout(Boolean bHWAction = false)
        {
            return (getIout(bHWAction)) * (getVout(bHWAction));
        }
        #endregion

        #region public override double getEfficiency()
        /// <summary>
        /// Efficiency in percent as Pout / Pin × 100, with anything above 100 reported as 90, so
        /// 104 becomes 90. With Pin 0 the division gives infinity when Pout is positive, which
        /// becomes 90, or NaN when Pout is 0, which Math.Max passes through.
        /// </summary>
        public override double getEfficiency(Boolean bHWAction = false)
        {
            double Efficiency = 0;
            double Pin = getPin(bHWAction);
            double Pout = getPout(bHWAction);
            Efficiency = Pout / Pin * 100;
            if (Efficiency > 100) Efficiency = 90;
            return Math.Max(Efficiency, 0);
        }
        #endregion

        #region public override string getPoutValue()
        /// <summary>
        /// Three decimals with a leading zero: 5.5 prints as 05.500 W.
        /// </summary>
        public override string getPoutValue()
        {

            string result = "";
            result = String.Format("{0:00.000} W", getPout());
            return result;
        }
        #endregion

        #region public override string getEfficiencyValue()
        public override string getEfficiencyValue()
        {

            string result = "";
            result = String.Format("{0:00.0} %", getEfficiency());
            return result;
        }
        #endregion

        #region public override bool checkCPUAutoPhase()
        /// <summary>
        /// Passes device 0x8a and the apsconfig bytes to the uP1618 object; getPhase1 uses the
        /// answer for its high nibble.
        /// </summary>
        public override bool checkCPUAutoPhase()
        {



            return uP1618.checkCPUAutoPhase(0x8a, apsconfig);
        }
        #endregion

        #region public override int getPhase(int Phase, ref string sPhase, Boolean bHWAction = false)
        /// <summary>
        /// Returns the cached or freshly read phase value for one item and a matching label through
        /// sPhase; unknown items return 0 and leave sPhase unchanged.
        /// </summary>
        public override int getPhase(int Phase, ref string sPhase, Boolean bHWAction = false)
        {
            int result = 0;
            switch (Phase)
            {
                case (int)SYSTEMINFOR.PhaseMode:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PhaseMode, 0) != "")
                            m_Phase1 = getPhase1();
                    }
                    result = m_Phase1;
                    // The low nibble is shown as a count: 0x14 gives 4 phase.
                    sPhase = (Convert.ToString(result & 0xF)) + " phase";

                    break;
                case (int)SYSTEMINFOR.PhaseMode_1:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PhaseMode_1, 0) != "")
                            m_Phase2 = getPhase2();
                    }
                    result = m_Phase2;
                    // The high nibble indexes csPhase2To6, which holds Auto and Disable after
                    // buildTable, so 0x10 gives Disable and a value of 0x20 or more is out of
                    // range.
                    sPhase = csPhase2To6[result >> 4];
                    break;
                case (int)SYSTEMINFOR.PhaseMode_1_2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PhaseMode_1_2, 0) != "")
                            m_Phase3 = getPhase3();
                    }
                    result = m_Phase3;
                    sPhase = csPhase2To6[result >> 4];
                    break;
                case (int)SYSTEMINFOR.PhaseMode_1_3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PhaseMode_1_3, 0) != "")
                            m_Phase4 = getPhase4();
                    }
                    result = m_Phase4;
                    sPhase = csPhase2To6[result >> 4];
                    break;
                case (int)SYSTEMINFOR.PhaseMode_1_4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PhaseMode_1_4, 0) != "")
                            m_Phase5 = getPhase5();
                    }
                    result = m_Phase5;
                    sPhase = csPhase2To6[result >> 4];
                    break;
                case (int)SYSTEMINFOR.PhaseMode_1_5:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PhaseMode_1_5, 0) != "")
                            m_Phase6 = getPhase6();
                    }
                    result = m_Phase6;
                    sPhase = csPhase2To6[result >> 4];
                    break;
                case (int)SYSTEMINFOR.OverVoltageProtection:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PhaseMode, 0) == "CPU Phase Mode" || SystemInfor((int)SYSTEMINFOR.PhaseMode, 0) == "CPU Phase")
                        {
                            switch (result)
                            {
                                case 0:
                                    {

                                        m_svid = 0;
                                        sPhase = "Auto";
                                        break;
                                    }
                                default:
                                    m_svid = 2;

                                    sPhase = "Disabled";
                                    break;
                            }
                        }
                    }
                    result = m_svid;
                    break;
            }

            return result;
        }
        #endregion

        #region private int getPhase1()
        /// <summary>
        /// High nibble 0 when auto phase is active and 1 otherwise; the low part is 2 plus three
        /// GPIO reads. Reads of 1, 0 and 1 with auto phase give 4; the same reads without auto
        /// phase give 0x14.
        /// </summary>
        private int getPhase1()
        {
            int ReVal = (checkCPUAutoPhase() ? 0 : 1) << 4;
            int ReVal2 = 2;

            int value = Class_PELRAVELSuperIOService.hw_getGPIO(7, 5);
            int value1 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 6);
            int value2 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 7);
            ReVal2 += value + value1 + value2;
            return ReVal + ReVal2;
        }
        #endregion

        #region private int getPhase2()
        /// <summary>
        /// Bit 0 of I/O port 0x50C set gives 0, clear gives 1; the other bits are masked off.
        /// </summary>
        private int getPhase2()
        {
            byte b = (byte)Class_PELRAVELCommService.readIOPort(0x50C);
            b &= 0x1;
            return ((b == 1) ? 0 : 1);
        }
        #endregion

        #region private int getPhase3()
        private int getPhase3()
        {
            return 1;
        }
        #endregion

        #region private int getPhase4()
        private int getPhase4()
        {
            return 1;
        }
        #endregion

        #region private int getPhase5()
        private int getPhase5()
        {
            return 1;
        }
        #endregion

        #region private int getPhase6()
        private int getPhase6()
        {
            return 1;
        }
        #endregion

        #region public override void setPhase(int Phase, int PhaseNum)
        /// <summary>
        /// Each item is checked against its label again, so the checks in runGPMode and here agree.
        /// </summary>
        public override void setPhase(int Phase, int PhaseNum)
        {
            switch (Phase)
            {
                case (int)SYSTEMINFOR.PhaseMode:
                    if (SystemInfor((int)SYSTEMINFOR.PhaseMode, 0) != "") setPhase1(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.PhaseMode_1:
                    if (SystemInfor((int)SYSTEMINFOR.PhaseMode_1, 0) != "") setPhase2(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.PhaseMode_1_2:
                    if (SystemInfor((int)SYSTEMINFOR.PhaseMode_1_2, 0) != "") setPhase3(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.PhaseMode_1_3:
                    if (SystemInfor((int)SYSTEMINFOR.PhaseMode_1_3, 0) != "") setPhase4(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.PhaseMode_1_4:
                    if (SystemInfor((int)SYSTEMINFOR.PhaseMode_1_4, 0) != "") setPhase5(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.PhaseMode_1_5:
                    if (SystemInfor((int)SYSTEMINFOR.PhaseMode_1_5, 0) != "") setPhase6(PhaseNum);
                    break;
            }
        }
        #endregion

        #region private void setPhase1(int PhaseNum)
        /// <summary>
        /// The main phase item reaches hardware through uP1618 with device 0x8a and apsconfig.
        /// </summary>
        private void setPhase1(int PhaseNum)
        {
            uP1618.setPhase(0x8a, PhaseNum, apsconfig);

        }
        #endregion

        #region private void setPhase2(int PhaseNum)
        private void setPhase2(int PhaseNum)
        {


        }
        #endregion

        #region private void setPhase3(int PhaseNum)
        private void setPhase3(int PhaseNum)
        {

        }
        #endregion

        #region private void setPhase4(int PhaseNum)
        private void setPhase4(int PhaseNum)
        {

        }
        #endregion

        #region private void setPhase5(int PhaseNum)
        private void setPhase5(int PhaseNum)
        {

        }
        #endregion

        #region private void setPhase6(int PhaseNum)
        private void setPhase6(int PhaseNum)
        {

        }
        #endregion

        #region public override byte getCMOSFunc(int FuncType, ref string sFunc)
        /// <summary>
        /// Reads one option from a CMOS byte (0x72 is the first argument of every read). A BitArray
        /// built from a byte puts bit 0 at index 0, so b[5] is the 0x20 bit. Unknown FuncType
        /// returns 0 and leaves sFunc unchanged.
        /// </summary>
        public override byte getCMOSFunc(int FuncType, ref string sFunc, Boolean bHWAction = false)
        {
            byte Value = 0;
            switch (FuncType)
            {
                case (int)SYSTEMINFOR.CPU_VCCSA_DROOP_TUNING:
                    int bit = 5;
                    byte data = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    System.Collections.BitArray b = new System.Collections.BitArray(new byte[] { data });
                    int TempValue = b[bit] ? 1 : 0;
                    Value = b[bit] ? (byte)1 : (byte)0;
                    break;
                case (int)SYSTEMINFOR.CPU_VCCIO_RDET_TUNING:
                    int bit0 = 4;
                    // Same byte 0xEC, bit 4, extracted through a byte-per-bit array rather than
                    // BitArray indexing.
                    data = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    System.Collections.BitArray bArray0 = new System.Collections.BitArray(new byte[] { data });
                    bool[] bArrayToBool0 = new bool[bArray0.Count];
                    bArray0.CopyTo(bArrayToBool0, 0);
                    byte[] temp0 = bArrayToBool0.Select(flag => (byte)(flag ? 1 : 0)).ToArray();
                    Value = temp0[bit0];
                    break;
                case (int)SYSTEMINFOR.CPU_VCCIN_LL:
                    // Low 6 bits of 0xED; for one specific CPU type string, values of 27 or below
                    // are raised to 27.
                    Value = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xED));
                    Value &= 0x3F;
                    String cpu = "";
                    String cpuType = "";
                    String marketname = "";
                    Class_MSICPUService.getCPUInfo_Name(ref cpu, ref cpuType, ref marketname);
                    if (cpuType.ToUpper() == "2600K")
                        if (Value <= 27) Value = 27;
                    break;
                case (int)SYSTEMINFOR.CPU_PLL_OC:
                    int BitCount0 = 6;
                    int BitCount1 = 7;
                    // sFunc starts as the first PLLOverride entry, and bits 6–7 of 0xD8 pick the
                    // entry: 0x85 gives 2, Enabled. A value of 3 has no entry, so sFunc keeps the
                    // first entry while 3 is returned.
                    sFunc = vt.PLLOverride[0];
                    data = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xd8));
                    Value = (byte)(data >> BitCount0);
                    if (Value < vt.PLLOverride.Count())
                        sFunc = vt.PLLOverride[Value];
                    break;
                case (int)SYSTEMINFOR.CPU_Full_Droop_Control:
                    int bit1 = 7;
                    int bit2 = 1;
                    data = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    System.Collections.BitArray bArray1 = new System.Collections.BitArray(new byte[] { data });
                    // Bit 1 of 0xEC comes back in sFunc as "1" or "0", and bit 7 as the return
                    // value.
                    bool FunResult = bArray1[bit2];
                    sFunc = FunResult ? "1" : "0";
                    Value = bArray1[bit1] ? (byte)1 : (byte)0;
                    break;
            }
            return Value;
        }
        #endregion

        #region public override void setCMOSFunc(int FuncType, byte ValueToSet)
        /// <summary>
        /// Writes one option back to CMOS. Most cases read the byte, change some bits and write it
        /// back whole; the VCCIO, VCCIN, VR and droop cases then also write 0x86 to I/O port 0xB2.
        /// Unknown FuncType writes nothing.
        /// </summary>
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte data;
            switch (FuncType)
            {
                case (int)SYSTEMINFOR.CPU_VCCSA_DROOP_TUNING:
                    // Sets the chosen bit (1 when the chipset string matches the one tested here,
                    // else 3) to ValueToSet and bit 2 to 1 in byte 0xE7.
                    int bit = (SystemInfor((int)SYSTEMINFOR.IntelChipset1, 0).ToUpper() == "P67" ? 1 : 3);
                    int bit1 = 2;
                    data = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE7);
                    System.Collections.BitArray b = new System.Collections.BitArray(new byte[] { data });
                    bool[] bArrayToBool = new bool[b.Count];
                    b.CopyTo(bArrayToBool, 0);
                    byte[] temp = bArrayToBool.Select(bit0 => (byte)(bit0 ? 1 : 0)).ToArray();
                    temp[bit] = ValueToSet;
                    temp[bit1] = 1;
                    // The byte-per-bit array has bit 0 first; reversing it on little-endian hosts
                    // puts bit 7 first so the fold acc << 1 | bit rebuilds the byte. From 0x00
                    // with bit 3 and ValueToSet 1 the result is 0x0C. A ValueToSet of 2 would OR
                    // into the next higher bit during the fold.
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(temp);
                    int data1 = temp.Aggregate(0, (acc, bit0) => (acc << 1) | bit0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, data1);
                    break;
                case (int)SYSTEMINFOR.CPU_VCCIO_RDET_TUNING:
                    int bit2 = 4;
                    int bit3 = 5;
                    data = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    System.Collections.BitArray bArray0 = new System.Collections.BitArray(new byte[] { data });
                    bool[] bArrayToBool0 = new bool[bArray0.Count];
                    bArray0.CopyTo(bArrayToBool0, 0);
                    byte[] temp0 = bArrayToBool0.Select(bit0 => (byte)(bit0 ? 1 : 0)).ToArray();
                    // Bit 4 of 0xEC takes ValueToSet and bit 5 is forced to 1, then the byte is
                    // rebuilt the same way.
                    temp0[bit2] = ValueToSet;
                    temp0[bit3] = 1;
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(temp0);
                    int data10 = temp0.Aggregate(0, (acc, bit0) => (acc << 1) | bit0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, data10);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case (int)SYSTEMINFOR.CPU_VCCIN_LL:
                    int bit4 = 7;
                    // ValueToSet fills the low bits with bits 7 and 6 forced on, replacing the
                    // whole byte: 20 is written as 0xD4. Values above 63 overlap those two bits.
                    int data0 = (int)Convert.ToDouble(ValueToSet);
                    data0 |= 1 << bit4;
                    int bit40 = 6;
                    data0 |= 1 << bit40;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xED, data0);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case (int)SYSTEMINFOR.CPU_PLL_OC:
                    int bit5 = 6;
                    int bit6 = 7;
                    data = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xd8);
                    // Keeps bits 0–5, places ValueToSet in bits 6–7 and sets bit 0: an old 0x12
                    // with value 2 gives 0x93. A value of 4 or more shifts past bit 7, so the int
                    // passed on no longer fits a byte.
                    data &= 0x3f;
                    int data2 = (int)Convert.ToDouble(ValueToSet);
                    data2 = (data2 << bit5) | data;
                    data2 |= 1;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xd8, data2);
                    break;
                case (int)SYSTEMINFOR.CPU_VRDet_threshold:
                    int bit7 = 4;
                    data = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    System.Collections.BitArray bArray = new System.Collections.BitArray(new byte[] { data });
                    // Sets bit 4 only; CopyTo packs the 8 bits into the low byte of an int, so
                    // 0x20 becomes 0x30.
                    bArray[bit7] = true;
                    int[] data4 = new int[1];
                    bArray.CopyTo(data4, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, data4[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case (int)SYSTEMINFOR.CPU_Full_Droop_Control:
                    int bit12 = 0;
                    int bit13 = 1;
                    int bit14 = 2;
                    int bit17 = 4;
                    int bit18 = 5;
                    int bit19 = 6;
                    data = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    System.Collections.BitArray bArray7 = new System.Collections.BitArray(new byte[] { data });
                    // Clears bits 0 and 6, sets bits 2 and 4, sets bits 1 and 5 only when
                    // ValueToSet is above 0, and keeps bits 3 and 7: from 0xFF, value 1 gives 0xBE
                    // and value 0 gives 0x9C.
                    bArray7[bit12] = false;
                    bArray7[bit13] = ValueToSet > 0 ? true : false;
                    bArray7[bit14] = true;
                    bArray7[bit17] = true;
                    bArray7[bit18] = ValueToSet > 0 ? true : false;
                    bArray7[bit19] = false;
                    int[] data5 = new int[1];
                    bArray7.CopyTo(data5, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, data5[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
            }
        }
        #endregion

        #region public override void setVol(int Vol, int pos)
        /// <summary>
        /// Applies table position pos of item Vol to hardware, each case guarded by its label. pos
        /// must be a valid index into that item's table or the list indexer throws
        /// ArgumentOutOfRangeException. Unhandled items do nothing.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {

                case (int)SYSTEMINFOR.RingRatio:
                    if (SystemInfor((int)SYSTEMINFOR.RingRatio, 0) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)SYSTEMINFOR.VCCIN:
                    if (SystemInfor((int)SYSTEMINFOR.VCCIN, 0) != "")
                    {
                        // The target goes to the CPU mailbox first, then three SMB writes to
                        // device 0x8A, the last carrying VCCINToSMBVal[pos]: position 600 is
                        // 180000, mailbox value 1843 and SMB code 131.
                        setSVIDVol((int)vt.Vol1[pos]);
                        Class_MSISMBService.ByteWrite(0x8A, 0xD4, 0x21);
                        Class_MSISMBService.ByteWrite(0x8A, 0xD6, 0x03);
                        Class_MSISMBService.ByteWrite(0x8A, 0xDA, VCCINToSMBVal[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.CPUVCore:
                    if (SystemInfor((int)SYSTEMINFOR.CPUVCore, 0) != "")
                        setVol1((int)vt.Vol2[pos]);
                    break;
                case (int)SYSTEMINFOR.RingVoltage:
                    if (SystemInfor((int)SYSTEMINFOR.RingVoltage, 0) != "")
                        setRingVol((int)vt.Vol3[pos]);
                    break;
                case (int)SYSTEMINFOR.VCCIO:
                    if (SystemInfor((int)SYSTEMINFOR.VCCIO, 0) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 0x3, vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAMVoltageCHAB:
                    int Value1 = 0;
                    if (SystemInfor((int)SYSTEMINFOR.DRAMVoltageCHAB, 0) != "")
                    {
                        // Reads the current position first, then moves toward pos at most five
                        // positions per write, sending each intermediate voltage divided by 100:
                        // from 60 to 72 it writes 65, 70 and 72, from 72 to 60 it writes 67, 62
                        // and 60. When pos equals the current position it writes once.
                        getVol((int)SYSTEMINFOR.DRAMVoltageCHAB, ref Value1, true);
                        if (pos >= Value1)
                        {
                            do
                            {
                                Value1 = pos > (Value1 + 5) ? (Value1 + 5) : pos;
                                pv3203.setVolReg(0x42, (int)vt.Vol5[Value1] / 100);
                            } while (pos != Value1);
                        }
                        else
                        {
                            do
                            {
                                Value1 = pos < (Value1 - 5) ? (Value1 - 5) : pos;
                                pv3203.setVolReg(0x42, (int)vt.Vol5[Value1] / 100);
                            } while (pos != Value1);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.DRAMVoltageCHCD:
                    if (SystemInfor((int)SYSTEMINFOR.DRAMVoltageCHCD, 0) != "")
                    {
                        // Value1 is declared in the CH_A/B case; C# scopes it to the whole switch
                        // block, so this case reuses it after setting it to 0.
                        Value1 = 0;
                        getVol((int)SYSTEMINFOR.DRAMVoltageCHCD, ref Value1, true);
                        if (pos >= Value1)
                        {
                            do
                            {
                                Value1 = pos > (Value1 + 5) ? (Value1 + 5) : pos;
                                pv3203.setVolReg(0x44, (int)vt.Vol6[Value1] / 100);
                            } while (pos != Value1);
                        }
                        else
                        {
                            do
                            {
                                Value1 = pos < (Value1 - 5) ? (Value1 - 5) : pos;
                                pv3203.setVolReg(0x44, (int)vt.Vol6[Value1] / 100);

                            } while (pos != Value1);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.DRAMVREF_CHAB:
                    if (SystemInfor((int)SYSTEMINFOR.DRAMVREF_CHAB, 0) != "")
                        Class_MSISMBService.ByteWrite(0x24, 0x1, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAMVREF_CHCD:
                    if (SystemInfor((int)SYSTEMINFOR.DRAMVREF_CHCD, 0) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x1, vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAMVREF_CHABVREF:
                    // The GPIO (4, 1) drive enable runs before the label check, so it happens
                    // whether or not the item has a label.
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(4, 1);
                    if (SystemInfor((int)SYSTEMINFOR.DRAMVREF_CHABVREF, 0) != "")
                        Class_MSISMBService.ByteWrite(0x24, 0x2, vt.DDRRef3ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAMVREF_CHVREF:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(4, 1);
                    if (SystemInfor((int)SYSTEMINFOR.DRAMVREF_CHVREF, 0) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x2, vt.DDRRef4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAMGTAOffset:
                    if (SystemInfor((int)SYSTEMINFOR.DRAMGTAOffset, 0) != "")
                        setGTVol((int)vt.DDRRef5[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAMVTT:
                    if (SystemInfor((int)SYSTEMINFOR.DRAMVTT, 0) != "")
                        pv3203.setVolReg(0x46, (int)vt.DDRRef6[pos] / 100);
                    break;
                case (int)SYSTEMINFOR.PCHVoltage:
                    if (SystemInfor((int)SYSTEMINFOR.PCHVoltage, 0) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 0x2, vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.OffsetVCCIN:
                    // Offset index 0 is VCCIN, 2 SFRAXG, 1 ring, 3 SA, 4 IO and 5 IOD2D, the same
                    // pairing getVol reads with.
                    if (SystemInfor((int)SYSTEMINFOR.OffsetVCCIN, 0) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.OffsetVCCSFRAXG:
                    if (SystemInfor((int)SYSTEMINFOR.OffsetVCCSFRAXG, 0) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.OffsetRING:
                    if (SystemInfor((int)SYSTEMINFOR.OffsetRING, 0) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.OffsetVCCSA:
                    if (SystemInfor((int)SYSTEMINFOR.OffsetVCCSA, 0) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.OffsetVCCIO:
                    if (SystemInfor((int)SYSTEMINFOR.OffsetVCCIO, 0) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.OffsetVCCIOD2D:
                    if (SystemInfor((int)SYSTEMINFOR.OffsetVCCIOD2D, 0) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }

        }
        #endregion

        #region private void setVol1(int pos)
        /// <summary>
        /// Converts table units to the mailbox value, (v × 1024 / 10000 + 5) / 10 with integer
        /// division, so 120000 gives 1229 and a negative value is sent as 0. It uses 0x11 with 0;
        /// the ring and GT writers use 0x11 with 2 and 1, one above the 0x10 their readers use.
        /// </summary>
        private void setVol1(int pos)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0x00, ((pos < 0 ? 0 : pos) * 1024 / 10000 + 5) / 10, false);
        }
        #endregion

        #region private void setSVIDVol(int Vol)
        /// <summary>
        /// Same conversion under 0x13, one above the 18 getSVIDOffset reads with; 180000 gives
        /// 1843.
        /// </summary>
        private void setSVIDVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x13, 0x00, ((Vol < 0 ? 0 : Vol) * 1024 / 10000 + 5) / 10, false);
        }
        #endregion

        #region private void setRingVol(int Vol)
        private void setRingVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0x02, ((Vol < 0 ? 0 : Vol) * 1024 / 10000 + 5) / 10, false);
        }
        #endregion

        #region private void setGTVol(int Vol)
        private void setGTVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0x01, ((Vol < 0 ? 0 : Vol) * 1024 / 10000 + 5) / 10, false);
        }
        #endregion

        #region private void setVolOffset(int Vol, int Offset)
        /// <summary>
        /// A zero offset is sent as 0; others use the same conversion, so 5000 gives 51, which
        /// getVolOffset turns back into 5000.
        /// </summary>
        private void setVolOffset(int Vol, int Offset)
        {
            Class_MSICPUService.setMailBoxOffsetData(Vol, Offset == 0 ? Offset : (Offset * 1024 / 10000 + 5) / 10);
        }
        #endregion

        #region public override string SystemInfor(int info, int index = 0)
        /// <summary>
        /// Returns the label or flag for an item. An empty string means the board does not offer
        /// it, and most table builders, getters and setters test for that before touching hardware.
        /// Unknown items give an empty string.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {

            string result = "";
            switch (info)
            {
                #region Chipset
                case (int)SYSTEMINFOR.IntelChipset0:
                    result = "Intel";
                    break;
                case (int)SYSTEMINFOR.IntelChipset1:
                    result = "X99";
                    break;
                case (int)SYSTEMINFOR.IntelChipset2:
                    result = "Intel";
                    break;
                case (int)SYSTEMINFOR.IntelChipset3:
                    result = "X99";
                    break;
                case (int)SYSTEMINFOR.DCTYPE:
                    result = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.DCMODEL:
                    result = "NCT6792D";
                    break;
                #endregion
                case (int)SYSTEMINFOR.CPURatio:
                    break;
                case (int)SYSTEMINFOR.RingRatio:
                    // Non-empty only when the last ring ratio entry is 80; indexing the last entry
                    // throws if vt.RingRatio is empty.
                    result = vt.RingRatio[vt.RingRatio.Count-1] == 80f ? "Ring Ratio" : "";
                    break;
                case (int)SYSTEMINFOR.Multiplier:
                    // Hidden when more than 8 cores are cached and the CPU object's BoolKsku is
                    // false; while m_CoreNo is still 0 the label is shown.
                    result = (m_CoreNo > 8 && !CPU.BoolKsku()) ? "" : "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.GPUClockSpeed:
                    break;
                case (int)SYSTEMINFOR.ALLOW_OVERWRITE_DEFAULT_MULTIPLIER:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.V_Mod:
                    result = "100";
                    break;
                case (int)SYSTEMINFOR.FSB:
                    result = "Base Clock (MHz)";
                    break;
                case (int)SYSTEMINFOR.CPU_BASE_MULTPIER_ENABLED:
                    result = "1";
                    break;
                #region Voltage
                case (int)SYSTEMINFOR.VCCIN:
                    result = "VCCIN Voltage";
                    break;
                case (int)SYSTEMINFOR.CPUVCore:
                    result = "CPU Core Voltage";
                    break;
                case (int)SYSTEMINFOR.RingVoltage:
                    result = "Ring Voltage";
                    break;
                case (int)SYSTEMINFOR.VCCIO:
                    result = "CPU VCCIO Voltage";
                    break;
                case (int)SYSTEMINFOR.DRAMVoltageCHAB:
                    result = "DRAM CH_A/B (V)";
                    break;
                case (int)SYSTEMINFOR.DRAMVoltageCHCD:
                    result = "DRAM CH_C/D (V)";
                    break;
                case (int)SYSTEMINFOR.DDRVREF:
                    result = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.DRAMVREF_CHAB:
                    result = "DRAM VPP CH_A/B (V)";
                    break;
                case (int)SYSTEMINFOR.DRAMVREF_CHCD:
                    result = "DRAM VPP CH_C/D (V)";
                    break;
                case (int)SYSTEMINFOR.DRAMVREF_CHABVREF:
                    result = "DRAM VREF CH_A/B (V)";
                    break;
                case (int)SYSTEMINFOR.DRAMVREF_CHVREF:
                    result = "DRAM VREF CH_C/D (V)";
                    break;
                case (int)SYSTEMINFOR.DRAMGTAOffset:
                    break;
                case (int)SYSTEMINFOR.DRAMVTT:
                    result = "PCH 1.05 Voltage";
                    break;
                case (int)SYSTEMINFOR.PCHVoltage:
                    result = "PCH 1.5 Voltage";
                    break;
                case (int)SYSTEMINFOR.OffsetVCCIN:
                    result = "CPU Core Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.OffsetVCCSFRAXG:
                    result = "Ring Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.OffsetRING:
                    break;
                case (int)SYSTEMINFOR.OffsetVCCSA:
                    result = "SA Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.OffsetVCCIO:
                    // Depends on the CPU name filled at the end of the constructor.
                    result = m_CPUName.Contains("Broadwell") ? "IO Analog Voltage Offset" : "";
                    break;
                case (int)SYSTEMINFOR.OffsetVCCIOD2D:
                    break;
                #endregion
                #region Hardware monitor
                case (int)SYSTEMINFOR.GetVINVoltage:
                    result = "VCCIN Voltage";
                    break;
                case (int)SYSTEMINFOR.GetVccinVoltage:
                    result = "CPU VCCIO Voltage";
                    break;
                case (int)SYSTEMINFOR.GetVcoreVolatge:
                    result = "DRAM CH_A/B Voltage";
                    break;
                case (int)SYSTEMINFOR.GetVttVoltage:
                    result = "DRAM CH_C/D Voltage";
                    break;
                case (int)SYSTEMINFOR.GetVrefVoltage:
                    result = "DRAM VPP CH_A/B Voltage";
                    break;
                case (int)SYSTEMINFOR.GetVppVoltage:
                    result = "DRAM VPP CH_C/D Voltage";
                    break;
                case (int)SYSTEMINFOR.Get12VVoltage:
                    result = "PCH 1.05 Voltage";
                    break;
                #endregion
                case (int)SYSTEMINFOR.FAN_THRESHOLD:
                    break;
                #region Fan
                case (int)SYSTEMINFOR.CPUFAN_SPEED:
                    result = "CPU Fan 1";
                    break;
                case (int)SYSTEMINFOR.CPUFAN2_SPEED:
                    result = "CPU Fan 2";
                    break;
                case (int)SYSTEMINFOR.SysFAN1_SPEED:
                    result = "System Fan 1";
                    break;
                case (int)SYSTEMINFOR.SysFAN2_SPEED:
                    result = "System Fan 2";
                    break;
                case (int)SYSTEMINFOR.SysFAN3_SPEED:
                    result = "System Fan 3";
                    break;
                case (int)SYSTEMINFOR.SysFAN4_SPEED:
                    result = "OPT Fan 1";
                    break;
                case (int)SYSTEMINFOR.SysFAN5_SPEED:
                    result = "OPT Fan 2";
                    break;
                #endregion
                #region Phase
                case (int)SYSTEMINFOR.PhaseMode:
                    break;
                case (int)SYSTEMINFOR.PhaseMode_1:
                    break;
                case (int)SYSTEMINFOR.PhaseMode_1_2:
                    break;
                case (int)SYSTEMINFOR.PhaseMode_1_3:
                    break;
                case (int)SYSTEMINFOR.PhaseMode_1_4:
                    break;
                case (int)SYSTEMINFOR.PhaseMode_1_5:
                    break;
                #endregion
                case (int)SYSTEMINFOR.CPU_RATIO_MAX:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.CPUndexFlag:
                    break;
                case (int)SYSTEMINFOR.CPUndexMask:
                    break;
                case (int)SYSTEMINFOR.WDT_WAIT_SECONDS:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.g_wRetryWdtEvent:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.IsOCGENIE:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.POWER_CARD_SKIP_TEST1:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.IS_CPU_OC_MODE_ENABLED:
                    result = "";
                    break;
                #region Temperature
                case (int)SYSTEMINFOR.TEMP1:
                    result = "CPU";
                    break;
                case (int)SYSTEMINFOR.TEMP2:
                    result = "System";
                    break;
                case (int)SYSTEMINFOR.TEMP3:
                    result = "";
                    break;
                #endregion
                case (int)SYSTEMINFOR.PROCESSOR:
                    result = "Intel";
                    break;
                case (int)SYSTEMINFOR.PCH:
                    result = "INT2";
                    break;
                case (int)SYSTEMINFOR.Multiple:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.NEW_BIOS:
                    // Top bit of the returned byte: 0x80 gives "1", 0x7F gives an empty string.
                    UInt32 high = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    result = (high >> 7) == 1 ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.NEW_FLAG:
                    // high is declared in the previous case and reused here; bit 6 is isolated and
                    // shifted down, so 0x40 gives "1".
                    high = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    high = high & 0x40;
                    result = (high >> 6) == 1 ? "1" : "";
                    break;
            }
            return result;
        }
        #endregion

        #region public override string GetBIOS(string ItemName, ref bool HasItem)
        /// <summary>
        /// The BIOS calls pass straight to the BIOS data service; GetBIOS and GetBIOSB share slTemp
        /// as working storage.
        /// </summary>
        public override string GetBIOS(string ItemName, ref bool HasItem)
        {
            return Class_MSIBIOSDataService.GetBIOS(ref slTemp, ItemName, ref HasItem);
        }
        #endregion

        #region public override string GetBIOSB(string ItemName, string strbefore, ref bool HasItem)
        public override string GetBIOSB(string ItemName, string strbefore, ref bool HasItem)
        {
            return Class_MSIBIOSDataService.GetBIOSB(ref slTemp, ItemName, strbefore, ref HasItem);
        }
        #endregion

        #region public override string GetBIOSC(ref List<string> timing, string ItemName, string Title, ref bool HasItem, string number = "", string Question = "")
        public override string GetBIOSC(ref List<string> timing, string ItemName, string Title, ref bool HasItem, string number = "", string Question = "")
        {
            return Class_MSIBIOSDataService.GetBIOSC(ref timing, ItemName, Title, ref HasItem, number, Question);
        }
        #endregion

        #region public override bool SetBIOS(string ItemName, string DataStr, string Write = "")
        public override bool SetBIOS(string ItemName, string DataStr, string Write = "")
        {
            return Class_MSIBIOSDataService.SetBIOS(ItemName, DataStr, Write);
        }
        #endregion

        #region public override bool SetBIOSB(string ItemName, string DataStr, string BeforeName, string Write = "")
        public override bool SetBIOSB(string ItemName, string DataStr, string BeforeName, string Write = "")
        {
            return Class_MSIBIOSDataService.SetBIOSB(ItemName, DataStr, BeforeName, Write);
        }
        #endregion

        #region public override void SetBIOSC(string ItemName, string DataStr, string Title, string number = "", string Write = "")
        public override void SetBIOSC(string ItemName, string DataStr, string Title, string number = "", string Write = "")
        {
            Class_MSIBIOSDataService.SetBIOSC(ItemName, DataStr, Title, number, Write);
        }
        #endregion

        #region public override void WriteBIOS()
        /// <summary>
        /// Forwards to the BIOS data service's WriteBIOS.
        /// </summary>
        public override void WriteBIOS()
        {
            Class_MSIBIOSDataService.WriteBIOS();
        }
        #endregion

        #region SCEWinSetValue
        /// <summary>
        /// Returns the BIOS data service's SetValue result.
        /// </summary>
        public override bool SCEWinSetValue()
        {
            return Class_MSIBIOSDataService.SetValue();
        }
        #endregion
    }
}
