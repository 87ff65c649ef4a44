/*
 * Drives one mainboard model: it turns positions picked in voltage, ratio, fan and phase lists
 * into hardware writes, and reads the current values back as positions and numbers. The
 * constructor creates the service objects and then fills lists such as vt.Vol1 and vt.Vol1ToSMBVal
 * in parallel. Later calls to getVol, setVol, getVolCount and getVolDefault index into those same
 * lists by position. SystemInfor works as the capability map: an empty string for an id means the
 * feature is absent, and most getters, setters and table builders check it first. Voltages are
 * longs in units of 10 µV, so 120000 is 1.2 V.
 */
namespace CommandCenter.MB.Z97
{
    /// <summary>
    /// Class for Z97 motherboard
    /// </summary>
    /// 

    using System;
    using System.Linq;
    using System.Collections.Generic;
    using System.Threading;
    using ExtensionMethods;
    using CommandCenter.CPU;
    using CommandCenter.DDR;
    using CommandCenter.UPI;
    using CommandCenter.Class;
    using System.Threading.Tasks;
    using CommandCenter.CPU.Intel.HaswellCPU;
    using CommandCenter.DDR.Timing;

    class MS7920 : Mainboard
    {
        #region Service Object Orders
        /// <summary>
        /// Service objects created once in the constructor and used by every hardware access in the
        /// class. They are null until the constructor runs.
        /// </summary>
        Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        Class_MSISMBService Class_MSISMBService = null;
        Class_PELRAVELClockService Class_PELRAVELClockService = null;
        Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        Class_MSICPUService Class_MSICPUService = null;
        Class_MSIWMIService Cass_MSIWMIService = null;
        Class_MSIDDRService Class_MSIDDRService = null;
        /// <summary>
        /// Timing helper built in the constructor from the comm, SMB, SuperIO and BIOS data
        /// services. Its timing ranges are filled by DelayLoading, not by the constructor.
        /// </summary>
        DDRTIMING ddrtiming = null;
        #endregion

        /// <summary>
        /// Private Variables
        /// </summary>
        #region Private Variables

        private long m_Vol1 = 0L;
        /// <summary>
        /// Cached results of getVol, together with m_Vol1 above. Each is in 10 µV units (100000 is
        /// 1 V), or -1 where the table has an Auto entry at position 0.
        /// </summary>
        private long m_Vol2 = 0L;
        private long m_Vol3 = 0L;
        private long m_Vol4 = 0L;
        private long m_Vol5 = 0L;
        private long m_Vol6 = 0L;
        /// <summary>
        /// Cached reference and related voltages for getVol cases 14 to 20, in the same 10 µV units
        /// as the voltage tables.
        /// </summary>
        private long m_RefVol1 = 0L;
        private long m_RefVol2 = 0L;
        private long m_RefVol3 = 0L;
        private long m_RefVol4 = 0L;
        private long m_RefVol5 = 0L;
        private long m_RefVol6 = 0L;
        private long m_RefVol7 = 0L;
        /// <summary>
        /// Cached offsets for getVol cases 24 to 29. getVolOffset always yields a multiple of 100,
        /// which is the step of the offset tables.
        /// </summary>
        private long m_VolOffset1 = 0L;
        private long m_VolOffset2 = 0L;
        private long m_VolOffset3 = 0L;
        private long m_VolOffset4 = 0L;
        private long m_VolOffset5 = 0L;
        private long m_VolOffset6 = 0L;

        /// <summary>
        /// GPU frequency cached by getVol case 1. It is stored multiplied by 100000, so getVol's
        /// final division returns it unscaled.
        /// </summary>
        private float m_GPUFrequency = 0;

        /// <summary>
        /// Raw SuperIO voltage readings cached by getVol cases 39 to 45 (two channels are doubled
        /// first). getVol multiplies by 100 and then divides by 100000, so the caller gets the
        /// cached value divided by 1000.
        /// </summary>
        private float m_HWVol1 = 0;
        private float m_HWVol2 = 0;
        private float m_HWVol3 = 0;
        private float m_HWVol4 = 0;
        private float m_HWVol5 = 0;
        private float m_HWVol6 = 0;
        private float m_HWVol7 = 0;

        /// <summary>
        /// Cached LED states used by getPhaseLED, which returns each one inverted.
        /// </summary>
        private bool m_Led1 = false;
        private bool m_Led2 = false;
        private bool m_Led3 = false;
        private bool m_Led4 = false;
        private bool m_Led5 = false;
        private bool m_Led6 = false;
        private bool m_Led7 = false;
        /// <summary>
        /// CPU object built in the constructor. buildTable uses it to fill the GPU ratio, ring
        /// ratio, CPU ratio and FSB lists.
        /// </summary>
        private CommandCenter.CPU.CPU CPU = null;
        /// <summary>
        /// Phase helper built from the SMB and SuperIO services. checkCPUAutoPhase and setPhase1
        /// call it with the CPU_PHASE slave address and the apsconfig bytes.
        /// </summary>
        private uP1618 uP1618 = null;

        #endregion

        /// <summary>
        /// Public Variables
        /// </summary>
        #region Public Variables

        private float m_CPUSensorVolt = 0.0f;
        /// <summary>
        /// Cached sensor voltages from the get...SensorVolt methods, together with m_CPUSensorVolt
        /// above. Each is the raw reading divided by 1000 and multiplied by its rail factor (1, 2,
        /// 5 or 12).
        /// </summary>
        private float m_33SensorVolt = 0.0f;
        private float m_5SensorVolt = 0.0f;
        private float m_12SensorVolt = 0.0f;
        private float m_GPUSensorVolt = 0.0f;

        /// <summary>
        /// Multipliers cached by the getter methods. m_CPUMutilper is shared by getCPUMutilper and
        /// getCPUsetMutilper, and m_RingMutilper by getRingMutilper and getRingsetMutilper, so a
        /// cached read returns whichever of the pair last read hardware.
        /// </summary>
        private float m_GTMutilper = 0.0f;
        private float m_RingMutilper = 0.0f;
        private float m_CPUMutilper = 0.0f;

        private int m_OCGenie = 0;
        /// <summary>
        /// Core and thread counts, written only by getCPUCoreAndThreadNumber. Until that runs
        /// m_CoreNo is 0, and every method that passes m_CoreNo to the CPU service (core ratios,
        /// core temperatures, turbo limits, ratio limits) sends a core count of 0.
        /// </summary>
        private int m_CoreNo = 0;
        private int m_ThreadNo = 0;
        /// <summary>
        /// Cached temperatures that getTemp returns when bHWAction is false.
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
        /// Cached fan speeds. The fan getters overwrite them only with readings below 0x4444.
        /// </summary>
        private int m_CPUFan = 0;
        private int m_CPUFan2 = 0;
        private int m_SYSFan1 = 0;
        private int m_SYSFan2 = 0;
        private int m_SYSFan3 = 0;
        private int m_SYSFan4 = 0;
        private int m_SYSFan5 = 0;
        private double m_Iin = 0.0f;
        private double m_Iout = 0.0f;
        private double m_Vin = 0.0f;
        private double m_Vout = 0.0f;
        /// <summary>
        /// Cached phase states from getPhase. m_Phase1 packs an auto flag in bit 4 and the phase
        /// count in the low nibble.
        /// </summary>
        private int m_Phase1 = 0;
        private int m_Phase2 = 0;
        private int m_Phase3 = 0;
        private int m_Phase4 = 0;
        private int m_Phase5 = 0;
        private int m_Phase6 = 0;
        private int m_svid = 0;
        /// <summary>
        /// Mode numbers stored by setGPMode and setOCMode. runGPMode acts only on GPMode values 0,
        /// 1 and 2.
        /// </summary>
        private int GPMode = 0;
        private int OCMode = 0;
        /// <summary>
        /// vtt is a position in a voltage table and vttVol is the SYSTEMINFOR id of that table; the
        /// constructor fills both. They stay -1 when no voltage name contains VTT, and runGPMode
        /// then skips writing the position back.
        /// </summary>
        private int vtt = -1;
        private int vttVol = -1;

        private string bios = "";
        private string sMB = "";
        /// <summary>
        /// True while setFanControl or setFanTempControl2 is writing. Fan readers either wait in 50
        /// ms steps or skip their hardware read while it is set.
        /// </summary>
        private bool bsetFanControl = false;

        /// <summary>
        /// String lists copied out by getVolCount and filled by buildTable: fan thresholds (id 30),
        /// fan control steps (ids 53 to 58) and phase choices (id 60 and ids 61 to 65).
        /// </summary>
        List<string> csFanThreshold = new List<string>();
        List<string> csFanCtl = new List<string>();
        List<string> csPhase1 = new List<string>();
        List<string> csPhase2To6 = new List<string>();
        List<string> csRatio = new List<string>();

        /// <summary>
        /// Byte tables filled once by buildPhaseLimit and buildPhaseConfig in the constructor.
        /// apsconfig is handed to the phase helper.
        /// </summary>
        List<byte> apslimit = new List<byte>();
        List<byte> apsconfig = new List<byte>();

        /// <summary>
        /// FanLimit is filled by initFanLimit. DefaultValue is loaded in the constructor and read
        /// at fixed positions up to 49 by the default fan methods. TurboRatio is scratch space for
        /// the core ratio fallbacks. slTemp is passed by ref to the BIOS data service from GetBIOS
        /// and GetBIOSB.
        /// </summary>
        private List<int> FanLimit = new List<int>();
        private List<int> DefaultValue = new List<int>();
        private List<int> TurboRatio = new List<int>();
        private List<string> slTemp = new List<string>();

        /// <summary>
        /// SMBus slave addresses and ports. getVol and setVol write the same pairs as literals, for
        /// example 0x26 with port 0x02 for Vol4. Pairs marked reserved hold 0xFF, and several names
        /// share a value, which C# enums allow.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xd2,
            VOL1_SLV = 0xFF,   //Reserved
            VOL1_PORT = 0xFF,  //Reserved
            VOL2_SLV = 0xFF,   //Reserved
            VOL2_PORT = 0xFF,  //Reserved
            VOL3_SLV = 0xFF,   //Reserved
            VOL3_PORT = 0xFF,  //Reserved
            VOL4_SLV = 0x26,
            VOL4_PORT = 0x02,
            VOL5_SLV = 0x26,
            VOL5_PORT = 0x03,
            VOL6_SLV = 0x26,
            VOL6_PORT = 0x01,
            REFVOL1_SLV = 0x28,
            REFVOL1_PORT = 0x03,
            REFVOL2_SLV = 0xFF, //Reserved
            REFVOL2_PORT = 0xFF, //Reserved
            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 0x01,
            REFVOL4_SLV = 0x28,
            REFVOL4_PORT = 0x02,
            REFVOL5_SLV = 0xFF, //Reserved
            REFVOL5_PORT = 0xFF, //Reserved
            REFVOL6_SLV = 0x20,
            REFVOL6_PORT = 0x01,
            REFVOL7_SLV = 0x20,
            REFVOL7_PORT = 0x02,
            CPU_PHASE = 0x8a,
            POWER_METER = 0xb4,
            POWERGEN = 0x00,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5a,
        }

        /// <summary>
        /// Ids for DrMOS temperature sources, numbered one apart from 0x11 to 0x1a.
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
            DRMOS10 = 0x1a,

        };

        /// <summary>
        /// Rail ids passed to getPowerCardValue by the power card methods; each of the three rails
        /// has its own formula there.
        /// </summary>
        private enum POWERCARD
        {
            V1 = 0x20,
            V2 = 0x21,
            V3 = 0x22,
        };

        /// <summary>
        /// Thresholds for IsWarningLevel and getWarningLevel. The FSB bounds compare directly with
        /// vt.FSB entries; the others use the 10 µV units of the voltage tables (230000 is 2.3 V).
        /// Apart from FSB_Lower, only the Upper values take part in the comparisons.
        /// </summary>
        enum VOLTAGE_THRESHOLD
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
        };

        #endregion

        private const int VOLTAGE = 0;

        private const int OVERVOTAGE = 10000 * 2;
        /// <summary>
        /// VOLT_UNIT equals the 100000 divisor that getVol and getVolCount apply to table entries
        /// to get volts.
        /// </summary>
        private const int VOLT_UNIT = 100000;
        private const int VOLT_STEP = 8;

        /// <summary>
        /// Board id and version stored by setMBID; the version defaults to 1 when not given.
        /// </summary>
        private int MBID = 0;
        private int MBVER = 0;
        public override void setMBID(int mbid, int mbver = 1) { MBID = mbid; MBVER = mbver; }
        public override int getMBID() { return MBID; }
        public override int getMBVER() { return MBVER; }
        /// <summary>
        /// Appends five fixed bytes to apslimit. A second call would append five more, so it runs
        /// once, from the constructor.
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
        /// Appends the three fixed configuration bytes that checkCPUAutoPhase and setPhase1 hand to
        /// the phase helper.
        /// </summary>
        private void buildPhaseConfig()
        {
            apsconfig.Add(0x45);
            apsconfig.Add(0x23);
            apsconfig.Add(0x01);
        }
        /// <summary>
        /// Appends five limits of 1000. getFanLimit and setFanLimit index this list without checks,
        /// so initFanLimit must run first and fanid must be 0 to 4. A second call appends five more
        /// entries instead of resetting the list.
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
        /// Constructor
        /// </summary>
        public MS7920(String _sMB)
            : base()
        {
            // Keeps the model string given by the caller; the base constructor has already run at
            // this point.
            sMB = _sMB;

            // Creates the comm service first, because the CPU object, ddrtiming and the hardware
            // reads later in this constructor all use it.
            Class_PELRAVELCommService = new Class_PELRAVELCommService("INTEL", "Z97",
                0x00,
                0x00,
                0x01,
                0x00,
                0x00,
                0x5c,
                0x5a,
                0x02);

            Class_PELRAVELSuperIOService = new Class_PELRAVELSuperIOService();
            Class_MSISMBService = new Class_MSISMBService();
            Class_PELRAVELClockService = new Class_PELRAVELClockService("ICCPROXY_9", "");
            Class_MSICPUService = new Class_MSICPUService();
            Class_MSIBIOSDataService = new Class_MSIBIOSDataService();
            Class_MSIDDRService = new Class_MSIDDRService();

            // The CPU object shares the comm and CPU services created above, so its table builders
            // reach the same hardware paths as this class.
            CPU = new CommandCenter.CPU.Intel.HaswellCPU.HaswellCPU(Class_PELRAVELCommService, Class_MSICPUService);

            // SystemInfor for the chipset name returns a fixed string without touching any table,
            // so it is safe to call before the parallel build below.
            ddrtiming = new DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, SystemInfor((int)SYSTEMINFOR.CHIPSET_NAME, 0), 0x02, false);
            uP1618 = new uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);

            // Build Table
            int fIndex = 0;
            // Builds every table id from 0 to 60 concurrently; Parallel.For treats fLength as an
            // exclusive bound. Each id fills its own list except 53 and 54, which share csFanCtl
            // and are serialized by a lock inside buildTable.
            int fLength = 61;
            // Logs the id under its SYSTEMINFOR name and then builds that table. Because the loop
            // is parallel, the log lines can appear in any order.
            Action<int> a = delegate(int i)
            {
                Class_LogMessage.WriteLog(String.Format("Motherboard-{0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            };
            Parallel.For(fIndex, fLength, a);

            // Scans the voltage ids for a name containing VTT and stores that table's current
            // position in vtt through getVol's pos1, so runGPMode can write it back. The read uses
            // bHWAction true and touches hardware during construction. If several names match, the
            // last one wins.
            for (int i = (int)SYSTEMINFOR.CPUVOL_NAME; i <= (int)SYSTEMINFOR.IOVOL_NAME; i++)
            {
                if (SystemInfor(i, 0).ToUpper().IndexOf("VTT") > -1)
                {
                    getVol(i, ref vtt, true);
                    vttVol = i;
                }
            }

            // The phase byte tables are filled after the parallel build; no table builder reads
            // them.
            buildPhaseLimit();
            buildPhaseConfig();

            // Loads the default register values that getDefaultFanControl,
            // getDefaultFanTempControl2 and GetDefaultFanMode read by position.
            Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref DefaultValue);
        }

        /// <summary>
        /// Builds the DDR timing ranges; the constructor does not, so this call is what fills them.
        /// </summary>
        public override void DelayLoading()
        {
            ddrtiming.BuildTimingRange();
        }

        #region CPU
        /// <summary>
        /// CPU Method
        /// </summary>
        /// 

        public override double getCPUClock(bool bHWAction = false)
        {
            // Always asks the clock service: bHWAction does not change the path and no cached
            // clock exists.
            double value = 0.0f;

            value = Class_PELRAVELClockService.GetClockValue();

            return value;
        }

        /// <summary> Set CPU Clock
        /// </summary>
        public override bool setCPUClock(double fsb, string blck = "")
        {
            Class_PELRAVELClockService.SetClockValue(fsb, "");

            return false;
        }

        /// <summary> Set CPU Mutilper
        /// 
        /// <value>
        /// Mutilper double value
        /// </value>
        /// 
        /// </summary>
        public override void setCPUMutilper(float value, bool SetByBios = false)
        {
            // The value goes straight to the CPU service and no copy is kept here, so
            // getCPUMutilper(false) keeps returning the last multiplier read from hardware, not
            // this one.
            Class_MSICPUService.setCPUMutilper(value, SetByBios);
        }

        /// <summary> Set Ring Mutilper
        /// 
        /// <value>
        /// Mutilper double value
        /// </value> 
        /// </summary>
        public override void setRingMutilper(float value)
        {
            Class_MSICPUService.setRingMutilper(value);
        }

        public override void setCoreCPUMutilper(List<float> ratio)
        {
            // Uses the cached core count, so getCPUCoreAndThreadNumber must have run for the
            // service to get the real number of cores.
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }

        /// <summary>Get CPUCoreFreq
        /// </summary>
        /// <returns></returns>
        public override int getCPUCoreFreq()
        {
            int ret = 0;

            // Both factors are truncated to int before multiplying: a clock of 100.4 with
            // multiplier 40 gives 100 × 40 = 4000. getCPUMutilper is called without bHWAction, so
            // the cached multiplier is used and is 0 until a hardware read has happened.
            ret = (int)getCPUClock() * (int)getCPUMutilper();

            return ret;
        }

        /// <summary>Get getCPUMutilper From MSR
        /// </summary>
        /// <returns></returns>
        public override float getCPUMutilper(bool bHWAction = false)
        {
            // Reads from the CPU service only on request; otherwise returns the cached multiplier,
            // which starts at 0.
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

        /// <summary>Set CPU Mutilper from Mailbox data
        /// </summary>
        /// <returns></returns>
        public override void setCPUMutilperMailbox(float value)
        {
            // Writes a fixed command word through MSR 0x150, reads the register back, clears its
            // low eight bits and writes the result with a second fixed command word. The read must
            // come between the two writes, since the second write reuses the value read.
            UInt32 ulVal = 0;
            UInt32 temp = 0;

            Class_PELRAVELCommService.writeMSR(0x150, 0x00, 0x80000010);

            ulVal = Class_PELRAVELCommService.readMSR(0x150, ref temp);
            ulVal &= 0xffffff00; //Clear Cpu ratio to 0

            Class_PELRAVELCommService.writeMSR(0x150, ulVal, 0x80000011);
        }

        public override float getGTSetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                UInt32 hi = 0;
                UInt32 lo;

                // Issues a fixed command through MSR 0x150 and keeps the low byte of the value
                // read back as the ratio. For example, a low word of 0x0000001A gives 26.
                Class_PELRAVELCommService.writeMSR(0x150, 0x00, 0x80000110);

                lo = Class_PELRAVELCommService.readMSR(0x150, ref hi);
                m_GTMutilper = (float)(lo & 0x0ff);
            }
            return m_GTMutilper;
        }

        /// <summary>Get default CPU Mutilper
        /// </summary>
        /// <returns></returns>
        public override float getDefaultCPUMutilper()
        {
            float ret = 0.00f;

            // The CPU service looks up stored defaults by key name; ret starts at 0 and is
            // whatever the service leaves in it.
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref ret);
            return ret;
        }

        public override float getDefaultRingMutilper()
        {
            float ret = 0.00f;

            Class_MSICPUService.GetDefaultValue("GetRingsetMutilper", ref ret);
            return ret;
        }
        /// <summary>getCPUsetMutilper
        /// </summary>
        /// <returns></returns>
        public override float getCPUsetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_CPUMutilper = Class_MSICPUService.GetCPUsetMutilper();
            }
            return m_CPUMutilper;
        }

        /// <summary> Get Mailbox CPU Mutilper
        /// 
        /// <value>
        /// float CPU Mutilper
        /// </value>
        /// </summary>
        public override float getDMailboxCPUMutilper()
        {
            float ret = 0.00f;

            Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref ret);
            return ret;
        }

        public override void getDCPUlimit(ref List<float> value)
        {
            // Appends to the caller's list without clearing it, one entry per core, using the keys
            // Core1Raiolimit, Core2Raiolimit and so on. The core count is refreshed first, which
            // also updates m_CoreNo.
            float _value = 0.0f;
            int CoreNo = 0;
            int ThreadNo = 0;

            getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo, false);

            for (int j = 0; j < CoreNo; j++)
            {
                Class_MSICPUService.GetDefaultValue(String.Format("Core{0}Raiolimit", (j + 1)), ref _value);
                value.Add(_value);
            }

            return;
        }

        /// <summary> Get CPU Core NO
        /// 
        /// <value>
        ///  Core Number
        /// </value>
        /// 
        /// </summary>
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            // The only place m_CoreNo and m_ThreadNo are set. bHWAction is ignored and the service
            // is always asked.
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }

        /// <summary> Get CPU Core Temperature
        /// 
        /// <value>
        /// value is Temperature
        /// </value>
        /// 
        /// </summary>
        public override List<int> getCoreTemperature()
        {
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }

        /// <summary> Get CPU Core Ratio limit
        /// 
        /// <value>
        /// Uint32 value
        /// </value>
        /// 
        /// </summary>
        public override UInt32 getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            // The service fills TurboRatioLimit through ref and returns the highest turbo ratio in
            // Ratio, which is widened to UInt32 for the caller.
            int Ratio = 0;
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref Ratio, ref TurboRatioLimit, bHWAction);
            return (UInt32)Ratio;
        }

        public override void getDefaultCPUTurboRatio(ref List<int> TurboRatioLimit)
        {
            Class_MSICPUService.getDefaultCPUTurboRatio(m_CoreNo, ref TurboRatioLimit);
        }

        /// <summary> Set CPU Core Ratio limit
        /// 
        /// <value>
        /// null
        /// </value>
        /// 
        /// </summary>
        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }
        public override double GetCurrentBaseClock()
        {
            return Class_PELRAVELClockService.GetCurrentBaseClock();
        }
        public override double GetCurrentFrequency()
        {
            return Class_PELRAVELClockService.GetCurrentFrequency();
        }
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            // Uses the clock service's per-core ratios as they are. When that list is empty or its
            // first value is negative, it is rebuilt from the turbo ratio limits in core order.
            List<double> ret = new List<double>();
            ret = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);

            if (ret.Count == 0 || ret[0] < 0)
            {
                ret.Clear();
                TurboRatio.Clear();
                // The shared TurboRatio list is cleared and then refilled from hardware, so
                // entries from an earlier call cannot shift the positions read below.
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);

                if (iCoreNo > 0) ret.Add(TurboRatio[0]);
                if (iCoreNo > 1) ret.Add(TurboRatio[1]);
                if (iCoreNo > 2) ret.Add(TurboRatio[2]);
                if (iCoreNo > 3) ret.Add(TurboRatio[3]);
                if (iCoreNo > 4) ret.Add(TurboRatio[4]);
                if (TurboRatio.Count > 5) ret.Add(TurboRatio[5]);
                if (iCoreNo > 6) ret.Add(TurboRatio[6]);
                if (iCoreNo > 7) ret.Add(TurboRatio[7]);
            }

            return ret;
        }
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> ret = new List<double>();
            // Same fallback as GetCurrentCoreRatio, with each limit multiplied by the clock
            // service's base clock. For example, a limit of 40 at 100 MHz gives 4000.
            ret = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);
            if (ret.Count == 0 || ret[0] < 0)
            {
                ret.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (iCoreNo > 0) ret.Add(TurboRatio[0] * getCPUClock(true));
                if (iCoreNo > 1) ret.Add(TurboRatio[1] * getCPUClock());
                if (iCoreNo > 2) ret.Add(TurboRatio[2] * getCPUClock());
                if (iCoreNo > 3) ret.Add(TurboRatio[3] * getCPUClock());
                if (iCoreNo > 4) ret.Add(TurboRatio[4] * getCPUClock());
                if (TurboRatio.Count > 5) ret.Add(TurboRatio[5] * getCPUClock());
                if (iCoreNo > 6) ret.Add(TurboRatio[6] * getCPUClock());
                if (iCoreNo > 7) ret.Add(TurboRatio[7] * getCPUClock());
            }

            return ret;
        }
        #endregion

        #region DRAM

        /// <summary>
        /// Reads a 32-bit value at a fixed physical address. Bit 4 picks the formula and the low
        /// four bits are the ratio, also passed back through ratio. With bit 4 clear, ratio 8 and
        /// blck 100: ((8×2×13333)+5)×100/10000 = 2133.33, truncated to 2133. With bit 4 set the
        /// same inputs give 8×2×100 = 1600.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int ulGT_Frequency = 0;

            ulGT_Frequency = Class_PELRAVELCommService.readMemory(0xFED15E00);
            int refclk = (ulGT_Frequency & 0x10) >> 4;
            ulGT_Frequency = ulGT_Frequency & 0xf;
            ratio = ulGT_Frequency;

            if (refclk == 0)
                ulGT_Frequency = (int)(Convert.ToDouble(((ulGT_Frequency * 2 * 13333) + 5) * blck / 10000));
            else
                ulGT_Frequency = (int)Convert.ToDouble((ulGT_Frequency) * 2 * 10000 * blck / 10000);
            return (float)ulGT_Frequency;
        }

        #endregion

        #region Security

        public override long checkOVSwitch()
        {
            long ret = 0;

            return ret;
        }

        public override long getVCoreVID()
        {
            long ret = 0;

            return ret;
        }

        /// <summary>
        /// Reads mailbox item 0x10 with selector 0 in steps of 1/1024 V. Zero becomes -1, which
        /// matches the Auto entry of a table. Other readings are clamped to 0x333..0x733 and
        /// rounded into 10 µV units. Example: 910/1024 = 0.8887 V, and (8886.7+5)/10 truncates to
        /// 889, returned as 88900. A reading of 0x200 clamps to 0x333 and gives 80000.
        /// </summary>
        public override long getVCoreOffset()
        {
            long ret = 0x00L;
            int value = 0;
            Class_MSICPUService.getMailBoxData(0x10, 0, ref value);
            ret = value == 0 ? -1: (value < 0x333 ? 0x333: (value > 0x733 ? 0x733 : value));
            if (ret >= 0)
            {
                //0.8Vx1024	910[10:1] x 1/1024= 0.889V
                double offset = Convert.ToDouble(ret) / 1024;
                // uV
                ret = (int)((offset * 10000 + 5) / 10);
            }
            // -1 is passed through without scaling, so getVol can still match it to the Auto entry
            // at position 0 of vt.Vol2.
            return (ret >= 0) ? (ret * 100) : ret;
        }

        /// <summary>
        /// Reports exactly what getSVIDOffset reports.
        /// </summary>
        public override long getSVIDMaxVol()
        {
            return getSVIDOffset();
        }

        /// <summary>
        /// Reads mailbox item 0x12. Readings below 0x4cd, zero included, become 0x733, which
        /// converts to 180000 (1.8 V); readings above 0xc28 are capped there, giving 303900.
        /// Example: 0x600 = 1536 is 1.5 V, and (15000+5)/10 = 1500, returned as 150000.
        /// </summary>
        public override long getSVIDOffset()
        {
            long ret = 0x00L;
            int value = 0;
            Class_MSICPUService.getMailBoxData(0x12, 0, ref value);
            ret = (value < 0x4cd ? 0x733 : (value > 0xc28 ? 0xc28 : value));            //0.8Vx1024	910[10:1] x 1/1024= 0.889V
            double offset = Convert.ToDouble(ret) / 1024;
            // uV
            ret = (int)((offset * 10000 + 5) / 10);
            return ret * 100;
        }

        /// <summary>
        /// Same clamping and conversion as getVCoreOffset, read with selector 2. getVol case 9
        /// snaps the result onto vt.Vol3.
        /// </summary>
        public override long getRingOffset()
        {
            long ret = 0;
            int value = 0;
            Class_MSICPUService.getMailBoxData(0x10, 2, ref value);
            ret = value == 0 ? -1 : (value < 0x333 ? 0x333 : (value > 0x733 ? 0x733 : value));
            if (ret >= 0)
            {
                //0.8Vx1024	910[10:1] x 1/1024= 0.889V
                double offset = Convert.ToDouble(ret) / 1024;
                // uV
                ret = (int)((offset * 10000 + 5) / 10);
            }
            return (ret >= 0) ? (ret * 100) : ret;
        }

        /// <summary>
        /// Same clamping and conversion as getVCoreOffset, read with selector 1. getVol case 18,
        /// shown as GT Voltage, snaps the result onto vt.DDRRef5.
        /// </summary>
        public override long getGTOffset()
        {
            long ret = 0;
            int value = 0;
            Class_MSICPUService.getMailBoxData(0x10, 1, ref value);
            ret = value == 0 ? -1 : (value < 0x333 ? 0x333 : (value > 0x733 ? 0x733 : value));
            if (ret >= 0)
            {
                //0.8Vx1024	910[10:1] x 1/1024= 0.889V
                double offset = Convert.ToDouble(ret) / 1024;
                // uV
                ret = (int)((offset * 10000 + 5) / 10);
            }
            return (ret >= 0) ? (ret * 100) : ret;
        }

        /// <summary>
        /// Reads the offset for selector Vol (getVol uses 0 to 5) without clamping and converts it
        /// with the same rounding. Example: 51/1024 = 0.0498 V, (498.0+5)/10 truncates to 50,
        /// returned as 5000. setVolOffset sends 51 for 5000, so the two conversions agree.
        /// </summary>
        public override long getVolOffset(int Vol)
        {
            long ret = 0L;
            int value = 0;
            Class_MSICPUService.getMailBoxOffsetData(Vol, ref value);
            ret = value;
            if (ret >= 0)
            {
                //0.8Vx1024	910[10:1] x 1/1024= 0.889V
                double offset = Convert.ToDouble(ret) / 1024;
                // uV
                ret = (int)((offset * 10000 + 5) / 10);
            }
            return ret * 100;
        }

        public override long checkCPUOVSwitch()
        {
            long ret = 0;

            return ret;
        }
        #endregion

        #region Temperature

        /// <summary>
        /// Handles ids 121 to 125 and 91 to 100; any other id returns 0. Cases that check bHWAction
        /// return their cached value when it is false.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int ret = 0;

            switch (Temp)
            {
                #region CPU Temperature Reading
                case 121:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPUTEMP_IN, 0) != "")
                        {
                            // Reads the CPU temperature from SuperIO register 0xF0. A reading of 0
                            // or 255 is replaced by TjMax minus the core reading from the CPU
                            // service.
                            m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(0xF0);
                            if (m_CPUTemp == 0 || m_CPUTemp == 255)
                                m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                        }
                    }

                    ret = m_CPUTemp;
                    break;
                #endregion

                #region SYS Temperature Reading
                case 122:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSTEMP_IN, 0) != "")
                        {
                            // Readings of 255 or above are discarded and the previous cached value
                            // is kept.
                            ret = Class_PELRAVELSuperIOService.hw_GetnVolt(0x90);
                            m_SYSTemp = (ret < 255) ? ret : m_SYSTemp;
                        }
                    }

                    ret = m_SYSTemp;
                    break;
                #endregion

                #region NB Temperature Reading
                case 123:
                    ret = 0;
                    break;
                #endregion

                #region CPU Core Temperature Reading
                case 124:
                    // Core temperature and TjMax come straight from the CPU service every time;
                    // they are not cached.
                    ret = Class_MSICPUService.getCPUCoreTemp();
                    break;
                #endregion

                #region CPU Core TjMax Temperature Reading
                case 125:
                    ret = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                #endregion

                #region CPU MOS Temperature Reading
                case 91:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.DRMOSTEMPGIVE1_NAME, 0) != "") m_MOSTemp1 = 20;
                    ret = m_MOSTemp1;
                    break;

                case 92:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.DRMOSTEMPGIVE2_NAME, 0) != "") m_MOSTemp2 = 25;
                    ret = m_MOSTemp2;
                    break;

                case 93:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.DRMOSTEMPGIVE3_NAME, 0) != "") m_MOSTemp3 = 30;
                    ret = m_MOSTemp3;
                    break;

                case 94:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.DRMOSTEMPGIVE4_NAME, 0) != "") m_MOSTemp4 = 35;
                    ret = m_MOSTemp4;
                    break;

                case 95:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.DRMOSTEMPGIVE5_NAME, 0) != "") m_MOSTemp5 = 40;
                    ret = m_MOSTemp5;
                    break;

                case 96:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.DRMOSTEMPGIVE6_NAME, 0) != "") m_MOSTemp6 = 45;
                    ret = m_MOSTemp6;
                    break;

                case 97:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.DRMOSTEMPGIVE7_NAME, 0) != "") m_MOSTemp7 = 50;
                    ret = m_MOSTemp7;
                    break;

                case 98:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.DRMOSTEMPGIVE8_NAME, 0) != "") m_MOSTemp8 = 55;
                    ret = m_MOSTemp8;
                    break;

                case 99:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.DRMOSTEMPGIVE9_NAME, 0) != "") m_MOSTemp9 = 60;
                    ret = m_MOSTemp9;
                    break;

                case 100:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.DRMOSTEMPGIVE10_NAME, 0) != "") m_MOSTemp10 = 65;
                    ret = m_MOSTemp10;
                    break;
                #endregion

                default:
                    break;
            }
            return ret;
        }
        #endregion

        #region DDR Timing
        /// <summary>
        /// Timing ids 0x51 and 0x00 get their ranges from ddrtiming; all other ids get them from
        /// the DDR service.
        /// </summary>
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            if (Timing == 0x51 || Timing == 0x00)
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }
             
        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            String ret = "";

            ret = ddrtiming.getHaswellTimingValue(Timing, Channel).ToString();

            return ret;
        }

        public override void SetChannel(int iChannel)
        {
            ddrtiming.setchannel(iChannel);
        }

        /// <summary>
        /// The string value and the channel go straight to ddrtiming, with no conversion or range
        /// check here.
        /// </summary>
        public override void SetTimingValue(int Timing, String value, int Channel = 0)
        {
            ddrtiming.setHaswellTimingValue(Timing, value, Channel);
        }

        public override MyExtensions.DDRData GetDDRData(byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }
        #endregion

        #region Voltage

        #region Item Lists
        /// <summary>
        /// Rebuilds csItem from the table for Vol. Ratios and FSB values get one decimal, voltages
        /// are divided by 100000 and shown with four decimals, and -1 entries read Auto. For
        /// example, 123400 becomes 1.2340. Each item goes in at its table position, so a position
        /// picked from csItem is the pos that setVol and IsWarningLevel expect.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int nCount = 0;
            string item;

            switch (Vol)
            {
                case 0:
                    nCount = vt.GPURatio.Count();
                    for (int j = 0; j < nCount; j++)
                    {
                        item = String.Format("{0:0.0}", vt.GPURatio[j]);
                        csItem.Insert(j, item);
                    }
                    break;
                case 3:
                    for (int j = 0; j < vt.PLLOverride.Count(); j++)
                    {
                        csItem.Insert(j, vt.PLLOverride[j]);
                    }
                    break;
                case 4:
                    nCount = vt.RingRatio.Count();
                    for (int j = 0; j < nCount; j++)
                    {
                        if (vt.RingRatio[j] == -1)
                            item = "Auto";
                        else
                            item = String.Format("{0:0.0}", vt.RingRatio[j]);
                        csItem.Insert(j, item);
                    }
                    break;
                case 5:
                    nCount = vt.Multiplier.Count();
                    for (int j = 0; j < nCount; j++)
                    {
                        item = String.Format("{0:0.0}", vt.Multiplier[j]);
                        csItem.Insert(j, item);
                    }
                    break;
                case 6:
                    nCount = vt.FSB.Count();
                    for (int j = 0; j < nCount; j++)
                    {
                        item = String.Format("{0:0.0}", vt.FSB[j]);
                        csItem.Insert(j, item);
                    }
                    break;
                case 7:
                    nCount = vt.Vol1.Count();
                    for (int j = 0; j < nCount; j++)
                    {
                        if (vt.Vol1[j] == -1)
                            item = "Auto";
                        else
                            item = String.Format("{0:0.0000}", vt.Vol1[j] / 100000.0);
                        csItem.Insert(j, item);
                    }
                    break;
                case 8:
                    nCount = vt.Vol2.Count();
                    for (int j = 0; j < nCount; j++)
                    {
                        if (vt.Vol2[j] == -1)
                            item = "Auto";
                        else
                            item = String.Format("{0:0.0000}", vt.Vol2[j] / 100000.0);
                        csItem.Insert(j, item);
                    }
                    break;
                case 9:
                    nCount = vt.Vol3.Count();
                    for (int j = 0; j < nCount; j++)
                    {
                        if (vt.Vol3[j] == -1)
                            item = "Auto";
                        else
                            item = String.Format("{0:0.0000}", vt.Vol3[j] / 100000.0);
                        csItem.Insert(j, item);
                    }
                    break;
                case 10:
                    nCount = vt.Vol4.Count();
                    for (int j = 0; j < nCount; j++)
                    {
                        // vt.Vol4, vt.Vol5 and vt.Vol6 have no -1 entry, so these cases skip the
                        // Auto check.
                        item = String.Format("{0:0.0000}", vt.Vol4[j] / 100000.0);
                        csItem.Insert(j, item);
                    }
                    break;
                case 11:
                    nCount = vt.Vol5.Count();
                    for (int j = 0; j < nCount; j++)
                    {
                        item = String.Format("{0:0.0000}", vt.Vol5[j] / 100000.0);
                        csItem.Insert(j, item);
                    }
                    break;
                case 12:
                    nCount = vt.Vol6.Count();
                    for (int j = 0; j < nCount; j++)
                    {
                        item = String.Format("{0:0.0000}", vt.Vol6[j] / 100000.0);
                        csItem.Insert(j, item);
                    }
                    break;
                case 14:
                case 15:
                case 16:
                case 17:
                    // Ids 14 to 17 all list vt.DDRRef, the one table built for the four DDR
                    // reference voltages.
                    nCount = vt.DDRRef.Count();
                    for (int j = 0; j < nCount; j++)
                    {
                        item = String.Format("{0:0.0000}", vt.DDRRef[j] / 100000.0);
                        csItem.Insert(j, item);
                    }
                    break;
                case 18:
                    nCount = vt.DDRRef5.Count();
                    for (int j = 0; j < nCount; j++)
                    {
                        if (vt.DDRRef5[j] == -1)
                            item = "Auto";
                        else
                            item = String.Format("{0:0.0000}", vt.DDRRef5[j] / 100000.0);
                        csItem.Insert(j, item);
                    }
                    break;
                case 19:
                    nCount = vt.DDRRef6.Count();
                    for (int j = 0; j < nCount; j++)
                    {
                        item = String.Format("{0:0.0000}", vt.DDRRef6[j] / 100000.0);
                        csItem.Insert(j, item);
                    }
                    break;
                case 20:
                    nCount = vt.DDRRef7.Count();
                    for (int j = 0; j < nCount; j++)
                    {
                        item = String.Format("{0:0.0000}", vt.DDRRef7[j] / 100000.0);
                        csItem.Insert(j, item);
                    }
                    break;
                case 24:
                case 25:
                case 26:
                case 27:
                case 28:
                case 29:
                    // Ids 24 to 29 all list vt.VolOffset1. The six offset tables are built with
                    // the same contents (0 to 99000 in steps of 100), so these positions match
                    // every offset table.
                    nCount = vt.VolOffset1.Count();
                    for (int j = 0; j < nCount; j++)
                    {
                        item = String.Format("{0:0.0000}", vt.VolOffset1[j] / 100000.0);
                        csItem.Insert(j, item);
                    }
                    break;
                case 30:
                    for (int j = 0; j < csFanThreshold.Count(); j++)
                        csItem.Insert(j, csFanThreshold[j]);
                    break;
                case 60:
                    for (int j = 0; j < csPhase1.Count(); j++)
                        csItem.Insert(j, csPhase1[j]);
                    break;
                case 61:
                case 62:
                case 63:
                case 64:
                case 65:
                    for (int j = 0; j < csPhase2To6.Count(); j++)
                        csItem.Insert(j, csPhase2To6[j]);
                    break;
                case 53:
                case 54:
                case 55:
                case 56:
                case 57:
                case 58:
                    for (int j = 0; j < csFanCtl.Count(); j++)
                        csItem.Insert(j, csFanCtl[j]);
                    break;
                default:
                    break;
            }
            return nCount;
        }
        #endregion

        #region Getter Methods
        /// <summary>
        /// Returns the value for id Vol divided by 100000, and passes the matching table position
        /// back through pos1. pos1 starts at 0, stays 0 without bHWAction and is -1 when a hardware
        /// code has no entry in its table.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float ret = 0;
            pos1 = 0;
            byte value = 0;

            switch (Vol)
            {
                #region GPU Clock

                case 1:
                    if (bHWAction)
                    {
                        // Multiplies the raw reading by half the base clock; the ×100000 cancels
                        // getVol's final division. Example: a reading of 24 at 100 MHz stores
                        // 24×50×100000 and returns 1200.
                        if (SystemInfor((int)SYSTEMINFOR.GPU_SetMulti_Supported, 0) != "")
                        {
                            int Value = 0;
                            Value = Class_PELRAVELCommService.readMemory(0xFED15949);
                            // A base clock of 0 falls back to 100. getCPUClock always asks the
                            // clock service, so this can query it twice.
                            double fsb = getCPUClock(true) == 0 ? 100.0 : getCPUClock();
                            m_GPUFrequency = Value * (float)(fsb/2) * 100000;
                        }
                    }
                    ret = m_GPUFrequency;
                    break;
                #endregion

                #region GPU Ratio

                case 0:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.GPU_SetMulti_Supported, 0) != "")
                        {
                            int Value = 0;
                            Value = Class_PELRAVELCommService.readMemory(0xFED15949);
                            // The raw ratio's position in vt.GPURatio goes out through pos1. The
                            // float return is that position divided by 100000, so callers take the
                            // position from pos1.
                            pos1 = vt.GPURatio.IndexOf(Value);
                        }
                    }
                    ret = pos1;
                    break;
                #endregion

                #region Ring Ratio

                case 4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.RING_RATIO, 0) != "")
                        {
                            float RingMutilper = getRingsetMutilper(true);
                            // A ring ratio of 0 or 80 is treated as Auto and looked up as -1 in
                            // vt.RingRatio.
                            float fVoltageMode = (RingMutilper == 0 || RingMutilper == 80 ? -1 : RingMutilper);
                            pos1 = vt.RingRatio.IndexOf(fVoltageMode);
                        }
                    }
                    ret = pos1;
                    break;
                #endregion

                #region Vol1

                case 7:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPUVOL_NAME, 0)!="")
                        {
                            // Reads the voltage and snaps it to the nearest entry of vt.Vol1,
                            // using GetVoltageDiscount as the sort key. OrderBy is stable, so on a
                            // tie the lower position wins. Example: 150000 matches position 300
                            // exactly, because the table steps by 100 from 120000.
                            m_Vol1 = getSVIDOffset();

                            pos1
                                = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                            // First throws on an empty sequence, so this relies on the same
                            // SystemInfor check that gated building the table. On success the
                            // cache holds the snapped table value, not the raw reading.
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                m_Vol1 = vt.Vol1[pos1];
                        }
                    }

                    ret = m_Vol1;
                    break;
                #endregion

                #region Vol2

                case 8:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPUVTT_NAME, 0)!="")
                        {
                            // getVCoreVID contributes 0, so this is the core offset alone. When
                            // that offset is -1 it matches the Auto entry at position 0 of
                            // vt.Vol2.
                            m_Vol2 = getVCoreVID() + getVCoreOffset();

                            pos1
                                = vt.Vol2.IndexOf(vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First());

                            if (pos1 >= 0 && pos1 < vt.Vol2.Count)
                                m_Vol2 = vt.Vol2[pos1];
                        }
                    }
                    ret = m_Vol2;
                    break;
                #endregion

                #region Vol3

                case 9:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.RINGVOL_NAME, 0) != "")
                        {
                            // Same nearest-entry lookup for the ring voltage; a -1 reading again
                            // maps to the Auto entry at position 0.
                            m_Vol3 = getRingOffset();
                            pos1
                                = vt.Vol3.IndexOf(vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, p)).First());

                            if (pos1 >= 0 && pos1 < vt.Vol3.Count)
                                m_Vol3 = vt.Vol3[pos1];
                        }
                    }
                    ret = m_Vol3;
                    break;
                #endregion

                #region Vol4

                case 10:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.GTVOL_NAME, 0) != "")
                        {
                            // Reads the SMBus register and looks its raw code up in
                            // vt.Vol4ToSMBVal. A code of 0x40 is handled as code 0, which sits at
                            // position 35 and holds 105000 (1.05 V). When the code is not in the
                            // table, pos1 is -1 and the cached voltage is kept.
                            value = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x02));
                            if (value == 0x40) value = 0;
                            pos1 = vt.Vol4ToSMBVal.IndexOf(value);

                            if (pos1 >= 0 && pos1 < vt.Vol4.Count)
                                m_Vol4 = vt.Vol4[pos1];
                        }
                    }
                    ret = m_Vol4;
                    break;
                #endregion

                #region Vol5

                case 11:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SAVOL_NAME, 0) != "")
                        {
                            // Same lookup on port 0x03. Code 0 sits at position 70, which holds
                            // 150000 (1.5 V).
                            value = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x03));
                            if (value == 0x40) value = 0;
                            pos1 = vt.Vol5ToSMBVal.IndexOf(value);
                            if (pos1 >= 0 && pos1 < vt.Vol5.Count)
                                m_Vol5 = vt.Vol5[pos1];
                        }
                    }
                    ret = m_Vol5;
                    break;
                #endregion

                #region Vol6

                case 12:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.IOVOL_NAME, 0) != "")
                        {
                            // Same lookup on port 0x01. Code 0 sits at position 126, which holds
                            // 150000.
                            value = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x01));
                            if (value == 0x40) value = 0;
                            pos1 = vt.Vol6ToSMBVal.IndexOf(value);

                            if (pos1 >= 0 && pos1 < vt.Vol6.Count)
                                m_Vol6 = vt.Vol6[pos1];
                        }
                    }
                    ret = m_Vol6;
                    break;
                #endregion

                #region RefVol1

                case 14:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAMRefVol1, 0) != "")
                        {
                            // Reference voltage lookup on address 0x28. vt.DDRRefToSMBVal has no
                            // codes 127 or 128, so those readings give pos1 -1.
                            value = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x03));
                            if (value == 0x40) value = 0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf( value );

                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count)
                                m_RefVol1 = vt.DDRRef[pos1];
                        }
                    }
                    ret = m_RefVol1;
                    break;
                #endregion

                #region RefVol2

                case 15:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAMRefVol2, 0) != "")
                        {
                            value = Convert.ToByte(Class_MSISMBService.ByteRead(0xff, 0xff));
                            if (value == 0x40) value = 0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(value);

                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count)
                                m_RefVol2 = vt.DDRRef[pos1];
                        }
                    }
                    ret = m_RefVol2;
                    break;
                #endregion

                #region RefVol3

                case 16:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAMRefVol3, 0) != "")
                        {
                            value = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x01));
                            if (value == 0x40) value = 0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(value);

                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count)
                                m_RefVol3 = vt.DDRRef[pos1];
                        }
                    }
                    ret = m_RefVol3;
                    break;
                #endregion

                #region RefVol4

                case 17:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAMRefVol4, 0) != "")
                        {
                            value = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x02));
                            if (value == 0x40) value = 0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(value);

                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count)
                                m_RefVol4 = vt.DDRRef[pos1];
                        }
                    }
                    ret = m_RefVol4;
                    break;
                #endregion

                #region RefVol5

                case 18:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAMRefVol5_SUB, 0) != "")
                        {
                            // The entry shown as GT Voltage reads getGTOffset and snaps it onto
                            // vt.DDRRef5, whose position 0 is the Auto entry for a -1 reading.
                            m_RefVol5 = getGTOffset();

                            pos1
                                = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                                m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    }
                    ret = m_RefVol5;
                    break;
                #endregion

                #region RefVol6

                case 19:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAMRefVol6_SUB, 0) != "")
                        {
                            // No 0x40 remapping here: the raw code is looked up directly.
                            // vt.DDRRef6 maps codes 0 to 127 to 180000 up to 307000.
                            value = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x01));
                            pos1 = vt.DDRRef6ToSMBVal.IndexOf(value);

                            if (pos1 >= 0 && pos1 < vt.DDRRef6.Count)
                                m_RefVol6 = vt.DDRRef6[pos1];
                        }
                    }
                    ret = m_RefVol6;
                    break;
                #endregion

                #region RefVol7

                case 20:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAMRefVol7_SUB, 0) != "")
                        {
                            value = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x02));
                            // vt.DDRRef7 maps codes 0 to 127 to 90000 up to 217000.
                            pos1 = vt.DDRRef7ToSMBVal.IndexOf(value);

                            if (pos1 >= 0 && pos1 < vt.DDRRef7.Count)
                                m_RefVol7 = vt.DDRRef7[pos1];
                        }
                    }
                    ret = m_RefVol7;
                    break;
                #endregion

                #region Vol Offset1

                case 24:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_CORE_OFFSET, 0) != "")
                        {
                            // Found by exact match, which works because getVolOffset returns
                            // multiples of 100, the table step. An offset above 99000 or below 0
                            // gives pos1 -1.
                            m_VolOffset1 = getVolOffset(0);
                            pos1 = vt.VolOffset1.IndexOf(Convert.ToInt32(m_VolOffset1));
                        }
                    }
                    ret = m_VolOffset1;
                    break;
                #endregion

                #region Vol Offset2

                case 25:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.RING_OFFSET, 0) != "")
                        {
                            // Selector 2 serves the ring offset and selector 1 the GT offset;
                            // setVol uses the same numbering.
                            m_VolOffset2 = getVolOffset(2);
                            pos1 = vt.VolOffset2.IndexOf(Convert.ToInt32(m_VolOffset2));
                        }
                    }
                    ret = m_VolOffset2;
                    break;
                #endregion

                #region Vol Offset3

                case 26:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.GT_OFFSET, 0) != "")
                        {
                            m_VolOffset3 = getVolOffset(1);
                            pos1 = vt.VolOffset3.IndexOf(Convert.ToInt32(m_VolOffset3));
                        }
                    }
                    ret = m_VolOffset3;
                    break;
                #endregion

                #region Vol Offset4

                case 27:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SA_OFFSET, 0) != "")
                        {
                            m_VolOffset4 = getVolOffset(3);
                            pos1 = vt.VolOffset4.IndexOf(Convert.ToInt32(m_VolOffset4));
                        }
                    }
                    ret = m_VolOffset4;
                    break;
                #endregion

                #region Vol Offset5

                case 28:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_IO_OFFSET, 0) != "")
                        {
                            m_VolOffset5 = getVolOffset(4);
                            pos1 = vt.VolOffset5.IndexOf(Convert.ToInt32(m_VolOffset5));
                        }
                    }
                    ret = m_VolOffset5;
                    break;
                #endregion

                #region Vol Offset6

                case 29:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_2_5V_OFFSET, 0) != "")
                        {
                            m_VolOffset6 = getVolOffset(5);
                            pos1 = vt.VolOffset6.IndexOf(Convert.ToInt32(m_VolOffset6));
                        }
                    }
                    ret = m_VolOffset6;
                    break;
                #endregion

                #region HWGPUVol

                case 39:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.HW_GTVOL_NAME, 0) != "")
                                m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                        }
                        ret = m_HWVol1 * 100;
                        break;
                    }
                    #endregion

                #region HWVCCINVol

                case 40:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.HW_DRAMVol_NAME_, 0) != "")
                            {
                                int nretry = 0;
                                // Retries while the reading is zero or negative, doubling it
                                // before caching. Because the check after each read breaks once
                                // nretry has passed 5, at most seven reads are made.
                                do
                                {
                                    m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                                    if (nretry > 5)
                                        break;
                                    nretry++;
                                } while (m_HWVol2 <= 0);
                            }
                        }
                        ret = m_HWVol2 * 100;
                        break;
                    }
                    #endregion

                #region HWVCCIOVol

                case 41:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.HW_IOVOL_NAME, 0) != "") {
                                int nretry = 0;
                                do
                                {
                                    m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);

                                    if (nretry > 5)
                                        break;
                                    nretry++;
                                } while (m_HWVol3 <= 0);
                            }
                        }
                        ret = m_HWVol3 * 100;
                        break;
                    }
                    #endregion

                #region HW1V05Vol

                case 42:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.HW_SAVOL_NAME, 0) != "") {
                                int nretry = 0;
                                do
                                {
                                    m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x85);
                                    if (nretry > 5)
                                        break;
                                    nretry++;

                                } while (m_HWVol4 <= 0);
                            }
                        }
                        ret = m_HWVol4 * 100;
                        break;
                    }
                    #endregion

                #region HW1V5Vol

                case 43:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.HW_CPUVol_NAME, 0) != "")
                            {
                                int nretry = 0;
                                do
                                {
                                    m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                                    if (nretry > 5)
                                        break;
                                    nretry++;

                                } while (m_HWVol5 <= 0);
                            }
                        }
                        ret = m_HWVol5 * 100;
                        break;
                    }
                    #endregion

                #region HWDRAMVol (RingVol)

                case 44:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.HW_RINGVOL_NAME, 0) != "")
                            {
                                int nretry = 0;
                                do
                                {
                                    m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                    if (nretry > 5)
                                        break;
                                    nretry++;

                                } while (m_HWVol6 <= 0);
                            }
                        }
                        ret = m_HWVol6 * 100;
                        break;
                    }
                    #endregion

                #region HWDRAMRefVol

                case 45:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.PowerMeter_SUB, 0) != "")
                            {
                                int nretry = 0;
                                do
                                {
                                    m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                    if (nretry > 5)
                                        break;
                                    nretry++;

                                } while (m_HWVol7 <= 0);
                            }
                        }
                        ret = m_HWVol7 * 100;
                        break;
                    }
                    #endregion

                default:
                    break;
            }
            // Every branch is divided by 100000 here, including the ones whose ret is a table
            // position.
            return ret/100000.0f;
        }
        #endregion

        #region Default values of voltage

        /// <summary>
        /// Returns the position of the default entry as a double. It is -1 when the id has no case,
        /// when the value is missing from its table, or when the GPU feature is unnamed.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double Default = -1;

            switch (Vol)
            {
                case 4:
                    float fRMutilper = 0.00f;

                    // A default ring ratio of 0 or 80 means Auto at position 0. Otherwise the
                    // integer ratio is looked up in vt.RingRatio.
                    fRMutilper = getDefaultRingMutilper();

                    if ((int)fRMutilper == 0 || (int)fRMutilper == 80)
                    {
                        Default = 0;
                    }
                    else
                    {
                        Default = vt.RingRatio.IndexOf((int)fRMutilper);
                    }
                    break;

                case 5:
                    int MaxRatio = 0;
                    int MinRatio = 0;
                    // The default CPU multiplier is the highest non-turbo ratio, looked up by
                    // value in vt.Multiplier.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref MaxRatio, ref MinRatio);
                    Default = vt.Multiplier.IndexOf(MaxRatio);
                    break;

                case 0:
                    if (SystemInfor((int)SYSTEMINFOR.GPU_SetMulti_Supported, 0) != "")
                    {
                        int Value = 0;
                        // Reads a fixed address different from the one in getVol case 0 and
                        // returns that ratio's position in vt.GPURatio.
                        Value = Class_PELRAVELCommService.readMemory(0xFED15998);
                        Default = Convert.ToDouble(vt.GPURatio.IndexOf(Value));
                    }
                    break;

                case 7:
                    // The default 180000 is 1.8 V, at position 600 of vt.Vol1
                    // ((180000-120000)/100). The -1 branch applies only to tables that start with
                    // an Auto entry, which vt.Vol1 does not.
                    long _Vol = 180000;
                    if (vt.Vol1[0] < 0)
                        _Vol = -1;
                    Default = vt.Vol1.IndexOf(_Vol);
                    break;

                case 8:
                    // vt.Vol2 starts with -1, so the default is the Auto entry at position 0;
                    // vt.Vol3 and vt.DDRRef5 below behave the same way.
                    long _Vol2 = 120000;
                    if (vt.Vol2[0] < 0) _Vol2 = -1;
                    Default = vt.Vol2.IndexOf(_Vol2);
                    break;

                case 9:
                    long _Vol3 = 120000;
                    if (vt.Vol3[0] < 0) _Vol3 = -1;

                    Default = vt.Vol3.IndexOf(_Vol3);
                    break;

                case 10:
                    // The default is whichever voltage sits at SMB code 0: 1.05 V at position 35
                    // for Vol4, 1.5 V at 70 for Vol5 and 1.5 V at 126 for Vol6.
                    Default = vt.Vol4ToSMBVal.IndexOf(0);
                    break;

                case 11:
                    Default = vt.Vol5ToSMBVal.IndexOf(0);
                    break;

                case 12:
                    Default = vt.Vol6ToSMBVal.IndexOf(0);
                    break;

                case 14:
                case 15:
                case 16:
                case 17:
                    // Code 0 is at position 126 of vt.DDRRef, which holds 75000 (0.75 V).
                    Default = vt.DDRRefToSMBVal.IndexOf(0);
                    break;

                case 18:
                    long _Vol5 = 100000;
                    if (vt.DDRRef5[0] < 0) _Vol5 = -1;
                    Default = vt.DDRRef5.IndexOf(_Vol5);
                    break;

                case 19:
                    // Code 0 is position 0 in both tables: 180000 for vt.DDRRef6 and 90000 for
                    // vt.DDRRef7.
                    Default = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;

                case 20:
                    Default = vt.DDRRef7ToSMBVal.IndexOf(0);
                    break;

                case 24:
                case 25:
                case 26:
                case 27:
                case 28:
                case 29:
                    // Every offset defaults to 0, at position 0. The lookup uses vt.VolOffset2 for
                    // all six ids, since the six tables have identical contents.
                    Default = vt.VolOffset2.IndexOf(0);
                    break;

                default:
                    break;
            }

            return Default;
        }

        #endregion

        /// <summary> Threshold Warning of Voltage
        /// 
        /// <value>
        /// boolean
        /// </value>
        /// 
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            // Flags a position whose entry reaches the upper threshold for its type; only FSB is
            // also checked against a lower bound. Example: position 1100 of vt.Vol1 holds 230000,
            // equal to Vol1_Upper, so it is flagged. The Auto entry -1 is never flagged. pos must
            // be a valid index, or the list access throws.
            bool ret = false;

            switch (Vtype)
            {
                case 6:
                    if (vt.FSB[pos] > (float)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (float)VOLTAGE_THRESHOLD.FSB_Lower)
                        ret = true;
                    break;
                case 7:
                    if (vt.Vol1[pos] >= (long)VOLTAGE_THRESHOLD.Vol1_Upper)
                        ret = true;
                    break;
                case 8:
                    if (vt.Vol2[pos] >= (long)VOLTAGE_THRESHOLD.Vol2_Upper)
                        ret = true;
                    break;
                case 9:
                    if (vt.Vol3[pos] >= (long)VOLTAGE_THRESHOLD.Vol3_Upper)
                        ret = true;
                    break;
                case 10:
                    if (vt.Vol4[pos] >= (long)VOLTAGE_THRESHOLD.Vol4_Upper)
                        ret = true;
                    break;
                case 11:
                    if (vt.Vol5[pos] >= (long)VOLTAGE_THRESHOLD.Vol5_Upper)
                        ret = true;
                    break;
                case 12:
                    if (vt.Vol6[pos] >= (long)VOLTAGE_THRESHOLD.Vol6_Upper)
                        ret = true;
                    break;
                case 14:
                case 15:
                case 16:
                case 17:
                    if (vt.DDRRef[pos] >= (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                        ret = true;
                    break;
                case 18:
                    if (vt.DDRRef5[pos] >= (long)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        ret = true;
                    break;
                case 19:
                    if (vt.DDRRef6[pos] >= (long)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        ret = true;
                    break;
                case 20:
                    if (vt.DDRRef7[pos] >= (long)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        ret = true;
                    break;
                case 24:
                case 25:
                    if (vt.VolOffset2[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        ret = true;
                    break;
                case 26:
                    if (vt.VolOffset3[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        ret = true;
                    break;
                case 27:
                case 28:
                case 29:
                    if (vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        ret = true;
                    break;
                default:
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Sets minIndex to 0 and maxIndex to the entry nearest the type's threshold. Example: for
        /// type 8 the entry nearest 130000 in vt.Vol2 is position 501 (Auto at 0, then 80000 plus
        /// 100 per step). Unknown types leave both ref values unchanged.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string tempdata;
            int nItem;
            bool v;

            switch (Vtype)
            {
                case 6:
                    // The FSB range runs from the entry 97 to the entry 103, falling back to the
                    // first and last positions when those exact values are absent.
                    minIndex = vt.FSB.IndexOf(97f) > -1 ? vt.FSB.IndexOf(97f) : 0;
                    maxIndex = vt.FSB.IndexOf(103f) > -1 ? vt.FSB.IndexOf(103f) : (vt.FSB.Count - 1);
                    break;
                case 7:
                    v = true;

                    // The nearest entry goes through a string and a double to an int before its
                    // position is looked up again; if that lookup fails, maxIndex falls back to 0.
                    tempdata = vt.Vol1.OrderBy(p => GetVoltageDiscount((long)230000, p)).First().ToString();
                    nItem = Convert.ToInt32(Convert.ToDouble(tempdata));
                    if (vt.Vol1.IndexOf(nItem) > -1) maxIndex = vt.Vol1.IndexOf(nItem);
                    else maxIndex = 0;

                    v = false;

                    minIndex = 0;
                    break;
                case 8:
                    v = true;

                    tempdata = vt.Vol2.OrderBy(p => GetVoltageDiscount((long)130000, p)).First().ToString();
                    nItem = Convert.ToInt32(Convert.ToDouble(tempdata));
                    if (vt.Vol2.IndexOf(nItem) > -1) maxIndex = vt.Vol2.IndexOf(nItem);
                    else maxIndex = 0;

                    v = false;

                    minIndex = 0;
                    break;
                case 9:
                    v = true;

                    tempdata = vt.Vol3.OrderBy(p => GetVoltageDiscount((long)120000, p)).First().ToString();
                    nItem = Convert.ToInt32(Convert.ToDouble(tempdata));
                    if (vt.Vol3.IndexOf(nItem) > -1) maxIndex = vt.Vol3.IndexOf(nItem);
                    else maxIndex = 0;

                    v = false;

                    minIndex = 0;
                    break;
                case 10:
                    v = true;

                    tempdata = vt.Vol4.OrderBy(p => GetVoltageDiscount((long)130000, p)).First().ToString();
                    nItem = Convert.ToInt32(Convert.ToDouble(tempdata));
                    if (vt.Vol4.IndexOf(nItem) > -1) maxIndex = vt.Vol4.IndexOf(nItem);
                    else maxIndex = 0;

                    v = false;

                    minIndex = 0;
                    break;
                case 11:
                    v = true;

                    tempdata = vt.Vol5.OrderBy(p => GetVoltageDiscount((long)180000, p)).First().ToString();
                    nItem = Convert.ToInt32(Convert.ToDouble(tempdata));
                    if (vt.Vol5.IndexOf(nItem) > -1) maxIndex = vt.Vol5.IndexOf(nItem);
                    else maxIndex = 0;

                    v = false;

                    minIndex = 0;
                    break;
                case 12:
                    v = true;

                    tempdata = vt.Vol6.OrderBy(p => GetVoltageDiscount((long)180000, p)).First().ToString();
                    nItem = Convert.ToInt32(Convert.ToDouble(tempdata));
                    if (vt.Vol6.IndexOf(nItem) > -1) maxIndex = vt.Vol6.IndexOf(nItem);
                    else maxIndex = 0;

                    v = false;

                    minIndex = 0;
                    break;
                case 14:
                case 15:
                case 16:
                case 17:
                    v = true;

                    tempdata = vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)80000, p)).First().ToString();
                    nItem = Convert.ToInt32(Convert.ToDouble(tempdata));
                    if (vt.DDRRef.IndexOf(nItem) > -1) maxIndex = vt.DDRRef.IndexOf(nItem);
                    else maxIndex = 0;

                    v = false;

                    minIndex = 0;
                    break;
                case 18:
                    v = true;

                    tempdata = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)120000, p)).First().ToString();
                    nItem = Convert.ToInt32(Convert.ToDouble(tempdata));
                    if (vt.DDRRef5.IndexOf(nItem) > -1) maxIndex = vt.DDRRef5.IndexOf(nItem);
                    else maxIndex = 0;

                    v = false;

                    minIndex = 0;
                    break;
                case 19:
                    v = true;

                    tempdata = vt.DDRRef6.OrderBy(p => GetVoltageDiscount((long)200000, p)).First().ToString();
                    nItem = Convert.ToInt32(Convert.ToDouble(tempdata));
                    if (vt.DDRRef6.IndexOf(nItem) > -1) maxIndex = vt.DDRRef6.IndexOf(nItem);
                    else maxIndex = 0;

                    v = false;

                    minIndex = 0;
                    break;
                case 20:
                    v = true;

                    tempdata = vt.DDRRef7.OrderBy(p => GetVoltageDiscount((long)110000, p)).First().ToString();
                    nItem = Convert.ToInt32(Convert.ToDouble(tempdata));
                    if (vt.DDRRef7.IndexOf(nItem) > -1) maxIndex = vt.DDRRef7.IndexOf(nItem);
                    else maxIndex = 0;

                    v = false;

                    minIndex = 0;
                    break;
                case 24:
                case 25:
                    v = true;

                    // The offset types fall back to the last position, not 0, when the nearest
                    // entry cannot be found again.
                    tempdata = vt.VolOffset1.OrderBy(p => GetVoltageDiscount(5000, p)).First().ToString();
                    nItem = Convert.ToInt32(Convert.ToDouble(tempdata));
                    if (vt.VolOffset1.IndexOf(nItem) > -1) maxIndex = vt.VolOffset1.IndexOf(nItem);
                    else maxIndex = vt.VolOffset1.Count - 1;

                    v = false;

                    minIndex = 0;
                    break;
                case 26:
                    v = true;

                    tempdata = vt.VolOffset3.OrderBy(p => GetVoltageDiscount(10000, p)).First().ToString();
                    nItem = Convert.ToInt32(Convert.ToDouble(tempdata));
                    if (vt.VolOffset3.IndexOf(nItem) > -1) maxIndex = vt.VolOffset3.IndexOf(nItem);
                    else maxIndex = vt.VolOffset3.Count - 1;

                    v = false;

                    minIndex = 0;
                    break;
                case 27:
                case 28:
                case 29:
                    v = true;

                    tempdata = vt.VolOffset4.OrderBy(p => GetVoltageDiscount(20000, p)).First().ToString();
                    nItem = Convert.ToInt32(Convert.ToDouble(tempdata));
                    if (vt.VolOffset4.IndexOf(nItem) > -1) maxIndex = vt.VolOffset4.IndexOf(nItem);
                    else maxIndex = vt.VolOffset4.Count - 1;

                    v = false;

                    minIndex = 0;
                    break;
            }
        }
        /// <summary>
        /// Absolute difference of a and b, computed as the square root of the squared difference
        /// and truncated to int; it serves as the OrderBy key for nearest-entry lookups. For
        /// example, a = 150050 and b = 150000 give 50. Both inputs are cast to int before
        /// subtracting.
        /// </summary>
        private int GetVoltageDiscount(long a, long b)
        {
            int x = (int)a - (int)b;

            double pow = Math.Pow(x, 2);
            double result = Math.Sqrt(pow);
            return (int)result;
        }

        #region Sensor Voltage
        /// <summary>
        /// The GPU sensor voltage is the raw reading divided by 1000, read once with no retry.
        /// </summary>
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B) / 1000f;
            return m_GPUSensorVolt;
        }

        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                // Retries while the result is not positive, at most seven reads, like the getVol
                // hardware cases.
                int nretry = 0;
                do
                {
                    m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A) / 1000f;
                    if (nretry > 5)
                        break;
                    nretry++;
                } while (m_CPUSensorVolt <= 0);
            }
            return m_CPUSensorVolt;
        }

        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int nretry = 0;
                do
                {
                    // The reading is divided by 1000 and doubled. The 5 and 12 readings below use
                    // factors 5 and 12.
                    m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x83) / 1000f * 2;
                    if (nretry > 5)
                        break;
                    nretry++;
                } while (m_33SensorVolt <= 0);
            }
            return m_33SensorVolt;
        }

        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int nretry = 0;
                do
                {
                    m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x81) / 1000f * 5;
                    if (nretry > 5)
                        break;
                    nretry++;
                } while (m_5SensorVolt <= 0);
            }
            return m_5SensorVolt;
        }

        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int nretry = 0;
                do
                {
                    m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x84) / 1000f * 12;
                    if (nretry > 5)
                        break;
                    nretry++;
                } while (m_12SensorVolt <= 0);
            }
            return m_12SensorVolt;
        }
        #endregion
        #endregion

        #region Build Table
        /// <summary>
        /// Builds 1841 entries from 120000 to 304000 (1.2 V to 3.04 V) in steps of 100 (1 mV).
        /// Entry j is 120000 + j×100 and its code is j.
        /// </summary>
        private void buildVolTable1()
        {
            for (int j = 0; j <= 1840; j++)
            {
                vt.Vol1ToSMBVal.Add(j);
                vt.Vol1.Add(120000 + Math.Abs(j * 184000L / 1840)); //1.2V + LSB*VALUE
            }
        }

        /// <summary>
        /// Adds one -1 Auto entry, then 1301 entries from 80000 to 210000 in steps of 100. Position
        /// p ≥ 1 holds 80000 + (p-1)×100.
        /// </summary>
        private void buildVolTable2()
        {
            long tcount = 1300;
            long vmax = 210000;

            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);

            for (int j = 0; j <= tcount; j++)
            {
                vt.Vol2ToSMBVal.Add(j);
                vt.Vol2.Add(80000 + Math.Abs(j * (vmax - 80000) / tcount)); //0.8V + LSB*VALUE
            }
        }

        /// <summary>
        /// Same layout as vt.Vol2, used for the ring voltage.
        /// </summary>
        private void buildVolTable3()
        {
            long tcount = 1300;
            long vmax = 210000;

            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);

            for (int j = 0; j <= tcount; j++)
            {
                vt.Vol3ToSMBVal.Add(j);
                vt.Vol3.Add(80000 + Math.Abs(j * (vmax - 80000) / tcount)); //0.8V + LSB*VALUE
            }
        }

        /// <summary>
        /// Joins two code ranges in ascending voltage order. Codes 163 down to 129 give 70000 to
        /// 104000, and codes 0 to 127 give 105000 to 232000, both in steps of 1000. Example: code
        /// 150 gives (163-150)×1000 + 70000 = 83000. Code 128 and codes above 163 have no entry.
        /// </summary>
        private void buildVolTable4()
        {
            for (int j = 163; j >= 129; j--)
            {
                vt.Vol4ToSMBVal.Add(j);
                vt.Vol4.Add(70000 + Math.Abs((j - 163) * (104000L - 70000) / (129 - 163))); //0.7V + LSB*VALUE
            }

            for (int j = 0; j <= 127; j++)
            {
                vt.Vol4ToSMBVal.Add(j);
                vt.Vol4.Add(105000 + Math.Abs(j * (232000L - 105000) / 127)); //1.05V + LSB*VALUE
            }
        }

        /// <summary>
        /// Codes 198 down to 129 give 80000 to 149000, then codes 0 to 127 give 150000 to 277000,
        /// all in steps of 1000.
        /// </summary>
        private void buildVolTable5()
        {
            for (int j = 198; j >= 129; j--)
            {
                vt.Vol5ToSMBVal.Add(j);
                vt.Vol5.Add(80000 + Math.Abs((j - 198) * (149000L - 80000) / (129 - 198))); //0.8V + LSB*VALUE
            }

            for (int j = 0; j <= 127; j++)
            {
                vt.Vol5ToSMBVal.Add(j);
                vt.Vol5.Add(150000 + Math.Abs(j * (277000L - 150000) / 127)); // 1.5V + LSB*VALUE
            }
        }

        /// <summary>
        /// Codes 254 down to 129 give 24000 to 149000, then codes 0 to 127 give 150000 to 277000,
        /// all in steps of 1000.
        /// </summary>
        private void buildVolTable6()
        {
            for (int j = 254; j >= 129; j--)
            {
                vt.Vol6ToSMBVal.Add(j);
                vt.Vol6.Add(24000 + Math.Abs((j - 254) * (149000L - 24000) / (129 - 254))); //0.24V + LSB*VALUE
            }

            for (int j = 0; j <= 127; j++)
            {
                vt.Vol6ToSMBVal.Add(j);
                vt.Vol6.Add(150000 + Math.Abs(j * (277000L - 150000) / 127)); // 1.5V + LSB*VALUE
            }

        }

        /// <summary>
        /// 991 entries from 0 to 99000 in steps of 100; the other five offset builders produce the
        /// same list.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int j = 0; j <= 990; j++)
            {
                vt.VolOffset1ToSMBVal.Add(j);
                vt.VolOffset1.Add(j * 100); //0.00001 + LSB*VALUE
            }
        }

        private void buildVolOffsetTable2()
        {
            for (int j = 0; j <= 990; j++)
            {
                vt.VolOffset2ToSMBVal.Add(j);
                vt.VolOffset2.Add(j * 100); //0.00001 + LSB*VALUE
            }
        }

        private void buildVolOffsetTable3()
        {
            for (int j = 0; j <= 990; j++)
            {
                vt.VolOffset3ToSMBVal.Add(j);
                vt.VolOffset3.Add(j * 100); //0.00001 + LSB*VALUE
            }
        }

        private void buildVolOffsetTable4()
        {
            for (int j = 0; j <= 990; j++)
            {
                vt.VolOffset4ToSMBVal.Add(j);
                vt.VolOffset4.Add(j * 100); //0.00001 + LSB*VALUE
            }
        }

        private void buildVolOffsetTable5()
        {
            for (int j = 0; j <= 990; j++)
            {
                vt.VolOffset5ToSMBVal.Add(j);
                vt.VolOffset5.Add(j * 100); //0.00001 + LSB*VALUE
            }
        }

        private void buildVolOffsetTable6()
        {
            for (int j = 0; j <= 990; j++)
            {
                vt.VolOffset6ToSMBVal.Add(j);
                vt.VolOffset6.Add(j * 100); //0.00001 + LSB*VALUE
            }
        }

        /// <summary>
        /// Fills the list for one id, and runs concurrently for different ids from the
        /// constructor's Parallel.For. The ratio tables are filled only while empty, so a repeated
        /// call leaves them alone, but the voltage and string lists are appended again. Voltage
        /// tables are built only when SystemInfor names the feature.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case 0:
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case 3:
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case 4:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case 5:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case 6:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case 7:
                    if (SystemInfor((int)SYSTEMINFOR.CPUVOL_NAME, 0) != "") buildVolTable1();
                    break;
                case 8:
                    if (SystemInfor((int)SYSTEMINFOR.CPUVTT_NAME, 0) != "") buildVolTable2();
                    break;
                case 9:
                    if (SystemInfor((int)SYSTEMINFOR.RINGVOL_NAME, 0) != "") buildVolTable3();
                    break;
                case 10:
                    if (SystemInfor((int)SYSTEMINFOR.GTVOL_NAME, 0) != "") buildVolTable4();
                    break;
                case 11:
                    if (SystemInfor((int)SYSTEMINFOR.SAVOL_NAME, 0) != "") buildVolTable5();
                    break;
                case 12:
                    if (SystemInfor((int)SYSTEMINFOR.IOVOL_NAME, 0) != "") buildVolTable6();
                    break;
                case 14:
                    // Only id 14 builds vt.DDRRef; ids 15 to 17 use the same table in getVol,
                    // getVolCount and setVol.
                    if (SystemInfor((int)SYSTEMINFOR.DRAMRefVol1, 0) != "") buildRefVolTable();
                    break;
                case 18:
                    if (SystemInfor((int)SYSTEMINFOR.DRAMRefVol5_SUB, 0) != "") buildRefVolTable5();
                    break;
                case 19:
                    if (SystemInfor((int)SYSTEMINFOR.DRAMRefVol6_SUB, 0) != "") buildRefVolTable6();
                    break;
                case 20:
                    if (SystemInfor((int)SYSTEMINFOR.DRAMRefVol7_SUB, 0) != "") buildRefVolTable7();
                    break;
                case 24:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_CORE_OFFSET, 0) != "") buildVolOffsetTable1();
                    break;
                case 25:
                    if (SystemInfor((int)SYSTEMINFOR.RING_OFFSET, 0) != "") buildVolOffsetTable2();
                    break;
                case 26:
                    if (SystemInfor((int)SYSTEMINFOR.GT_OFFSET, 0) != "") buildVolOffsetTable3();
                    break;
                case 27:
                    if (SystemInfor((int)SYSTEMINFOR.SA_OFFSET, 0) != "") buildVolOffsetTable4();
                    break;
                case 28:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_IO_OFFSET, 0) != "") buildVolOffsetTable5();
                    break;
                case 29:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_2_5V_OFFSET, 0) != "") buildVolOffsetTable6();
                    break;

                case 60:
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                case 61:
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;
                case 30:
                    string fan;
                    // Fifty items, from 100 rpm to 5000 rpm in steps of 100.
                    for (int j = 1; j <= 50; j++)
                    {
                        fan = String.Format("{0} rpm", (j * 100));
                        csFanThreshold.Add(fan);
                    }
                    break;
                case 53:
                case 54:
                    // Ids 53 and 54 both target csFanCtl and can run at the same moment under
                    // Parallel.For. The lock together with the emptiness check lets only one of
                    // them add the four steps.
                    lock (csFanCtl)
                    {
                        if (csFanCtl.Count == 0)
                        {
                            csFanCtl.Add("100");
                            csFanCtl.Add("75");
                            csFanCtl.Add("50");
                            csFanCtl.Add("25");
                        }
                    }
                    break;

                default:
                    break;
            }
        }
        #endregion

        #region Handler Vol

        /// <summary>
        /// Codes 126 down to 0 give 12000 to 75000, and codes 129 to 254 give 75500 to 138000, in
        /// steps of 500 (5 mV). The list is in ascending voltage order and has no codes 127 or 128.
        /// Example: code 100 gives 12000 + 26×500 = 25000.
        /// </summary>
        private void buildRefVolTable()
        {
            int tcount = 126;
            int dif = 500; //5mV
            for (int j = tcount; j >= 0; j--)
            {
                vt.DDRRefToSMBVal.Add((byte)j);
                vt.DDRRef.Add(12000 + ((126 - j) * dif ));
            }

            for (int j = 129; j <= 254; j++)
            {
                vt.DDRRefToSMBVal.Add((byte)j);
                vt.DDRRef.Add(75500 + ((j - 129) * dif));
            }
        }

        /// <summary>
        /// Same layout as vt.Vol2: a -1 Auto entry first, then 80000 to 210000 in steps of 100.
        /// </summary>
        private void buildRefVolTable5()
        {
            long tcount = 1300;
            long vmax = 210000;

            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);

            for (int j = 0; j <= tcount; j++)
            {
                vt.DDRRef5ToSMBVal.Add(j);
                vt.DDRRef5.Add(80000 + Math.Abs(j * (vmax - 80000) / tcount));
            }
        }

        /// <summary>
        /// Code j from 0 to 127 gives 180000 + j×1000, up to 307000.
        /// </summary>
        private void buildRefVolTable6()
        {
            int tcount = 127;
            long vmax = 307000;

            for (int j = 0; j <= tcount; j++)
            {
                vt.DDRRef6ToSMBVal.Add(j);
                vt.DDRRef6.Add(180000 + Math.Abs(j * (vmax - 180000) / tcount));
            }
        }

        /// <summary>
        /// Code j from 0 to 127 gives 90000 + j×1000, up to 217000.
        /// </summary>
        private void buildRefVolTable7()
        {
            int tcount = 127;
            long vmax = 217000;

            for (int j = 0; j <= tcount; j++)
            {
                vt.DDRRef7ToSMBVal.Add(j);
                vt.DDRRef7.Add(90000 + Math.Abs(j * (vmax - 90000) / tcount));
            }
        }

        public override int getIndexFromMBTable(int Type, byte result)
        {
            return 0;
        }

        #endregion

        #region Fan Control
        /// <summary>
        /// Skips the hardware read while a fan write is in progress and returns the cached speed.
        /// Readings of 0x4444 or more are discarded too.
        /// </summary>
        public override int getCPUFan(bool bHWAction = false)
        {
            int speed = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPUFAN1_NAME, 0) != "")
                {
                    speed = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC2);
                    if (speed < 0x4444) m_CPUFan = speed;
                }
            }
            return m_CPUFan;
        }

        public override int getCPUFan2(bool bHWAction = false)
        {
            int speed = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPUFAN2_NAME, 0) != "")
                {
                    speed = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
                    if (speed < 0x4444) m_CPUFan2 = speed;
                }
            }
            return m_CPUFan2;
        }

        public override int getSYSFan1(bool bHWAction = false)
        {
            int speed = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSFAN1_NAME, 0) != "")
                {
                    speed = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
                    if (speed < 0x4444) m_SYSFan1 = speed;
                }
            }
            return m_SYSFan1;
        }

        public override int getSYSFan2(bool bHWAction = false)
        {
            int speed = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSFAN2_NAME, 0) != "")
                {
                    speed = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC4);
                    if (speed < 0x4444) m_SYSFan2 = speed;
                }
            }
            return m_SYSFan2;
        }

        public override int getSYSFan3(bool bHWAction = false)
        {
            int speed = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSFAN3_NAME, 0) != "")
                {
                    speed = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC8);
                    if (speed < 0x4444) m_SYSFan3 = speed;
                }
            }
            return m_SYSFan3;
        }

        public override int getSYSFan4(bool bHWAction = false)
        {
            // Reads and stores every reading, even during a fan write, and reports 0 when the
            // cached value is above 0x4444.
            if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSFAN4_NAME, 0) != "")
                m_SYSFan4 = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
            return m_SYSFan4 > 0x4444 ? 0 : m_SYSFan4;
        }

        public override int getSYSFan5(bool bHWAction = false)
        {
            return m_SYSFan5 = 0;
        }

        /// <summary> Get Current Fan Mode,D0 is Control_Dir,D1 is Step_Tim,D3 to D7 is Control_Step;
        /// 
        /// <value>
        /// Interger
        /// </value>
        /// 
        /// </summary>
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            // Blocks the calling thread in 50 ms steps until no fan write is in progress, then
            // reads the control value. Fan ids map to SuperIO channels 3, 1, 0x11 and 0x15, with
            // several ids sharing channel 1. Unknown ids return 0.
            while (bsetFanControl) { System.Threading.Thread.CurrentThread.Join(50); }
            int ret = 0;

            switch (Fan)
            {
                case 53:    //CPU Fan1_ Fan2
                    ret = Class_PELRAVELSuperIOService.hw_getnFanControl(3, ref CPUFanSpeed);
                    break;
                case 54:    //CPU Fan1_ Fan2
                    ret = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;
                case 55:    //System Fan1
                    ret = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;
                case 56:    //System Fan2
                    ret = Class_PELRAVELSuperIOService.hw_getnFanControl(0x11, ref CPUFanSpeed);
                    break;
                case 57:    //System Fan3
                    ret = Class_PELRAVELSuperIOService.hw_getnFanControl(0x15, ref CPUFanSpeed);
                    break;
                case 58:    //System Fan4
                    ret = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;
                default:
                    break;
            }
            return ret;
        }

        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int ret = 0;
            switch (Fan)
            {
                case 53:    //CPU Fan1_ Fan2
                    // Defaults come from fixed positions of DefaultValue loaded in the
                    // constructor; an unknown id returns 0.
                    ret = DefaultValue[46];
                    break;
                case 54:    //CPU Fan1_ Fan2
                    ret = DefaultValue[45];
                    break;
                case 55:    //System Fan1
                    ret = DefaultValue[45];
                    break;
                case 56:    //System Fan2
                    ret = DefaultValue[47];
                    break;
                case 57:    //System Fan3
                    ret = DefaultValue[49];
                    break;
                case 58:    //System Fan4
                    ret = DefaultValue[45];
                    break;
                default:
                    break;
            }
            return ret;
        }

        /// <summary> Set Current Fan Mode,D0 is Control_Dir,D1 is Step_Tim,D3 to D7 is Control_Step;
        /// 
        /// <value>
        /// Interger
        /// </value>
        /// 
        /// </summary>
        public override void setFanControl(int Fan, int pos)
        {
            // Marks a write in progress and maps pos to a percentage and a duty byte: 0 gives 100
            // and 255, 1 gives 75 and 191, 2 gives 50 and 127, 3 gives 25 and 63, anything else 50
            // and 127. It then programs the channel for the fan id and clears the flag.
            bsetFanControl = true;
            int ctlstep = 0;
            int fanspeed = 0;
            switch (pos)
            {
                case 0:
                    ctlstep = 100;
                    fanspeed = 255;
                    break;
                case 1:
                    ctlstep = 75;
                    fanspeed = 191;
                    break;
                case 2:
                    ctlstep = 50;
                    fanspeed = 127;
                    break;
                case 3:
                    ctlstep = 25;
                    fanspeed = 63;
                    break;
                default:
                    ctlstep = 50;
                    fanspeed = 127;
                    break;
            }
            switch (Fan)
            {
                case 53:    //CPU Fan1_ Fan2
                    // Each fan writes mode register 2, then registers 53 and 54, then the duty
                    // byte to register 55. It then calls hw_setFanTempControl with ctlstep twice
                    // and 32 three times. Only the channel, the mode value and the final argument
                    // differ between fans.
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 53, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 54, (1) & 0x00ff);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 55, fanspeed);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, ctlstep, ctlstep, 32, 32, 32, 0x79);
                    break;
                case 54:    //CPU Fan1_ Fan2
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 53, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 54, (1) & 0x00ff);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 55, fanspeed);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, ctlstep, ctlstep, 32, 32, 32, 0x79);
                    break;
                case 55:    //System Fan1
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 53, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 54, (1) & 0x00ff);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 55, fanspeed);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, ctlstep, ctlstep, 32, 32, 32, 0x79);
                    break;
                case 56:    //System Fan2
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 53, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 54, (1) & 0x00ff);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 55, fanspeed);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, ctlstep, ctlstep, 32, 32, 32, 0x77);
                    break;
                case 57:    //System Fan3
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 53, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 54, (1) & 0x00ff);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 55, fanspeed);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(9, ctlstep, ctlstep, 32, 32, 32, 0x77);
                    break;
                case 58:    //System Fan4
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 53, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 54, (1) & 0x00ff);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 55, fanspeed);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, ctlstep, ctlstep, 32, 32, 32, 0x77);
                    break;
                default:
                    break;
            }
            bsetFanControl = false;
        }

        public override string FanControlPosToValue(int pos)
        {
            string value = "";
            // pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as
            // setFanControl and csFanCtl.
            int _ctlstep = 100 - pos * 25;
            value = String.Format("{0}", _ctlstep);
            value += " %";
            return value;
        }
        /// <summary> Get Current Fan Control,7FH to 00H(Min to Max Speed),24.8~100%(Notice:Position 32 just is Full Speed(255)
        /// 
        /// <value>
        /// value is driver
        /// </value>
        /// 
        /// </summary>
        public override void getFanTempControl2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed, ref int LowTemp, ref int sLowTemp, ref int sHighTemp, ref int HighTemp, bool HW2 = false)
        {
            // Waits for any fan write to finish. Registers 39 to 42 are read as speed points and
            // converted from 0–255 to a rounded percentage; registers 33 to 36 are read as
            // temperature points unconverted. Example: 191/255×1000 = 749.0, and (749.0+5)/10
            // truncates to 75.
            while (bsetFanControl) { System.Threading.Thread.CurrentThread.Join(50); }

            byte ret = 0;

            switch (FanControl)
            {
                case 53:    //CPU Fan1_ Fan2
                    ret = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 39);
                    MinSpeed = (int)((ret / 255.0f * 1000 + 5) / 10);
                    ret = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 40);
                    sMinSpeed = (int)((ret / 255.0f * 1000 + 5) / 10);
                    ret = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 41);
                    sMaxSpeed = (int)((ret / 255.0f * 1000 + 5) / 10);
                    ret = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 42);
                    MaxSpeed = (int)((ret / 255.0f * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 33);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 34);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 35);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 36);
                    break;
                case 54:    //CPU Fan2
                    ret = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 39);
                    MinSpeed = (int)((ret / 255.0f * 1000 + 5) / 10);
                    ret = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 40);
                    sMinSpeed = (int)((ret / 255.0f * 1000 + 5) / 10);
                    ret = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 41);
                    sMaxSpeed = (int)((ret / 255.0f * 1000 + 5) / 10);
                    ret = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 42);
                    MaxSpeed = (int)((ret / 255.0f * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 33);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 34);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 35);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 36);
                    break;
                case 55:    //System Fan1
                    ret = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 39);
                    MinSpeed = (int)((ret / 255.0f * 1000 + 5) / 10);
                    ret = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 40);
                    sMinSpeed = (int)((ret / 255.0f * 1000 + 5) / 10);
                    ret = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 41);
                    sMaxSpeed = (int)((ret / 255.0f * 1000 + 5) / 10);
                    ret = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 42);
                    MaxSpeed = (int)((ret / 255.0f * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 33);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 34);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 35);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 36);
                    break;
                case 56:    //System Fan2
                    ret = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 39);
                    MinSpeed = (int)((ret / 255.0f * 1000 + 5) / 10);
                    ret = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 40);
                    sMinSpeed = (int)((ret / 255.0f * 1000 + 5) / 10);
                    ret = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 41);
                    sMaxSpeed = (int)((ret / 255.0f * 1000 + 5) / 10);
                    ret = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 42);
                    MaxSpeed = (int)((ret / 255.0f * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 33);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 34);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 35);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 36);
                    break;
                case 57:    //System Fan3
                    ret = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 39);
                    MinSpeed = (int)((ret / 255.0f * 1000 + 5) / 10);
                    ret = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 40);
                    sMinSpeed = (int)((ret / 255.0f * 1000 + 5) / 10);
                    ret = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 41);
                    sMaxSpeed = (int)((ret / 255.0f * 1000 + 5) / 10);
                    ret = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 42);
                    MaxSpeed = (int)((ret / 255.0f * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 33);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 34);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 35);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 36);
                    break;
                default:
                    break;
            }
        }

        public override void getAutoFan2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed)
        {
            // Uses the same id-to-channel map as getFanTempControl2; unknown ids leave the ref
            // values untouched.
            switch (FanControl)
            {
                case 53:    //CPU Fan1
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(2, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case 54:    //CPU Fan2
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case 55:    //System Fan1
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case 56:    //System Fan2
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(3, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case 57:    //System Fan3
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(9, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                default:
                    break;
            }
        }

        /// <summary> Get Default Fan Control
        /// </summary>
        public override void getDefaultFanTempControl2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed, ref int LowTemp, ref int sLowTemp, ref int sHighTemp, ref int HighTemp, bool HW2 = false)
        {
            // Same percentage conversion as getFanTempControl2, applied to the stored defaults
            // instead of live registers. Ids 54 and 55 read the same default block.
            byte ret = 0;

            switch (FanControl)
            {
                case 53:    //CPU Fan1
                    ret = (byte)DefaultValue[10];
                    MinSpeed = (int)((ret / 255.0f * 1000 + 5) / 10);
                    ret = (byte)DefaultValue[11];
                    sMinSpeed = (int)((ret / 255.0f * 1000 + 5) / 10);
                    ret = (byte)DefaultValue[12];
                    sMaxSpeed = (int)((ret / 255.0f * 1000 + 5) / 10);
                    ret = (byte)DefaultValue[13];
                    MaxSpeed = (int)((ret / 255.0f * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[14];
                    sLowTemp = (byte)DefaultValue[15];
                    sHighTemp = (byte)DefaultValue[16];
                    HighTemp = (byte)DefaultValue[17];
                    break;
                case 54:    //CPU Fan2
                    ret = (byte)DefaultValue[1];
                    MinSpeed = (int)((ret / 255.0f * 1000 + 5) / 10);
                    ret = (byte)DefaultValue[2];
                    sMinSpeed = (int)((ret / 255.0f * 1000 + 5) / 10);
                    ret = (byte)DefaultValue[3];
                    sMaxSpeed = (int)((ret / 255.0f * 1000 + 5) / 10);
                    ret = (byte)DefaultValue[4];
                    MaxSpeed = (int)((ret / 255.0f * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[5];
                    sLowTemp = (byte)DefaultValue[6];
                    sHighTemp = (byte)DefaultValue[7];
                    HighTemp = (byte)DefaultValue[8];
                    break;
                case 55:    //System Fan1
                    ret = (byte)DefaultValue[1];
                    MinSpeed = (int)((ret / 255.0f * 1000 + 5) / 10);
                    ret = (byte)DefaultValue[2];
                    sMinSpeed = (int)((ret / 255.0f * 1000 + 5) / 10);
                    ret = (byte)DefaultValue[3];
                    sMaxSpeed = (int)((ret / 255.0f * 1000 + 5) / 10);
                    ret = (byte)DefaultValue[4];
                    MaxSpeed = (int)((ret / 255.0f * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[5];
                    sLowTemp = (byte)DefaultValue[6];
                    sHighTemp = (byte)DefaultValue[7];
                    HighTemp = (byte)DefaultValue[8];
                    break;
                case 56:    //System Fan2
                    ret = (byte)DefaultValue[19];
                    MinSpeed = (int)((ret / 255.0f * 1000 + 5) / 10);
                    ret = (byte)DefaultValue[20];
                    sMinSpeed = (int)((ret / 255.0f * 1000 + 5) / 10);
                    ret = (byte)DefaultValue[21];
                    sMaxSpeed = (int)((ret / 255.0f * 1000 + 5) / 10);
                    ret = (byte)DefaultValue[22];
                    MaxSpeed = (int)((ret / 255.0f * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[23];
                    sLowTemp = (byte)DefaultValue[24];
                    sHighTemp = (byte)DefaultValue[25];
                    HighTemp = (byte)DefaultValue[26];
                    break;
                case 57:    //System Fan3
                    ret = (byte)DefaultValue[37];
                    MinSpeed = (int)((ret / 255.0f * 1000 + 5) / 10);
                    ret = (byte)DefaultValue[38];
                    sMinSpeed = (int)((ret / 255.0f * 1000 + 5) / 10);
                    ret = (byte)DefaultValue[39];
                    sMaxSpeed = (int)((ret / 255.0f * 1000 + 5) / 10);
                    ret = (byte)DefaultValue[40];
                    MaxSpeed = (int)((ret / 255.0f * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[41];
                    sLowTemp = (byte)DefaultValue[42];
                    sHighTemp = (byte)DefaultValue[43];
                    HighTemp = (byte)DefaultValue[44];
                    break;
                default:
                    break;
            }
        }

        public override void setFanTempControl2(int FanControl, int MinSpeed, int sMinSpeed, int sMaxSpeed, int MaxSpeed, int LowTemp, int sLowTemp, int sHighTemp, int HighTemp, bool HW2 = false)
        {
            // Holds off readers while it writes mode register 2, then the whole curve, then
            // register 53, waits 150 ms and writes register 54. Speeds and temperatures pass
            // through unconverted.
            bsetFanControl = true;
            switch (FanControl)
            {
                case 53:    //CPU Fan1
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 53, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 54, 0x00);
                    break;
                case 54:    //CPU Fan2
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 53, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 54, 0x00);
                    break;
                case 55:    //System Fan1
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 53, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 54, 0x00);
                    break;
                case 56:    //System Fan2
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 53, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 54, 0x00);
                    break;
                case 57:    //System Fan3
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(9, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 53, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 54, 0x00);
                    break;
                default:
                    break;
            }
            bsetFanControl = false;
        }

        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setnAutoFan4();
        }

        public override Boolean setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd4();
        }

        public override bool GetFanMode(int Fan)
        {
            // Returns false when the four speed registers 39 to 42 read back equal. For id 58 it
            // returns false when the upper nibble of register 2 is zero or register 36 is below
            // 40. It returns true otherwise, including for unknown ids.
            int CPUIns = 0;
            int CPUSpeed = 0;
            int CPUTemp = 0;
            int CPUSFTemp = 0;
            int CPUFFTemp = 0;
            int CPUFHTemp = 0;

            switch (Fan)
            {
                case 53:    //CPU Fan1_ Fan2
                    CPUTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 39);
                    CPUSFTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 40);
                    CPUFFTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 41);
                    CPUFHTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 42);
                    if (CPUTemp == CPUSFTemp && CPUSFTemp == CPUFFTemp && CPUFFTemp == CPUFHTemp)
                        return false;
                    break;
                case 54:    //CPU Fan1_ Fan2
                    CPUTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 39);
                    CPUSFTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 40);
                    CPUFFTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 41);
                    CPUFHTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 42);
                    if (CPUTemp == CPUSFTemp && CPUSFTemp == CPUFFTemp && CPUFFTemp == CPUFHTemp)
                        return false;
                    break;
                case 55:    //System Fan1
                    CPUTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 39);
                    CPUSFTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 40);
                    CPUFFTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 41);
                    CPUFHTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 42);
                    if (CPUTemp == CPUSFTemp && CPUSFTemp == CPUFFTemp && CPUFFTemp == CPUFHTemp)
                        return false;
                    break;
                case 56:    //System Fan2
                    CPUTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 39);
                    CPUSFTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 40);
                    CPUFFTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 41);
                    CPUFHTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 42);
                    if (CPUTemp == CPUSFTemp && CPUSFTemp == CPUFFTemp && CPUFFTemp == CPUFHTemp)
                        return false;
                    break;
                case 57:    //System Fan3
                    CPUTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 39);
                    CPUSFTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 40);
                    CPUFFTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 41);
                    CPUFHTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 42);
                    if (CPUTemp == CPUSFTemp && CPUSFTemp == CPUFFTemp && CPUFFTemp == CPUFHTemp)
                        return false;
                    break;
                case 58:    //System Fan4
                    CPUIns = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 2);
                    CPUSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 36);
                    if ((CPUIns & 0xf0) == 0 || CPUSpeed < 40)
                        return false;
                    break;
                default:
                    break;
            }
            return true;
        }

        public override bool GetDefaultFanMode(int Fan)
        {
            // Same test as GetFanMode, applied to the stored default values.
            int CPUIns = 0;
            int CPUSpeed = 0;
            int CPUTemp = 0;
            int CPUSFTemp = 0;
            int CPUFFTemp = 0;
            int CPUFHTemp = 0;
            switch (Fan)
            {
                case 53:    //CPU Fan1
                    CPUTemp = DefaultValue[10];
                    CPUSFTemp = DefaultValue[11];
                    CPUFFTemp = DefaultValue[12];
                    CPUFHTemp = DefaultValue[13];
                    if (CPUTemp == CPUSFTemp && CPUSFTemp == CPUFFTemp && CPUFFTemp == CPUFHTemp)
                        return false;
                    break;
                case 54:    //CPU Fan2
                    CPUTemp = DefaultValue[1];
                    CPUSFTemp = DefaultValue[2];
                    CPUFFTemp = DefaultValue[3];
                    CPUFHTemp = DefaultValue[4];
                    if (CPUTemp == CPUSFTemp && CPUSFTemp == CPUFFTemp && CPUFFTemp == CPUFHTemp)
                        return false;
                    break;
                case 55:    //System Fan1
                    CPUTemp = DefaultValue[1];
                    CPUSFTemp = DefaultValue[2];
                    CPUFFTemp = DefaultValue[3];
                    CPUFHTemp = DefaultValue[4];
                    if (CPUTemp == CPUSFTemp && CPUSFTemp == CPUFFTemp && CPUFFTemp == CPUFHTemp)
                        return false;
                    break;
                case 56:    //System Fan2
                    CPUTemp = DefaultValue[28];
                    CPUSFTemp = DefaultValue[29];
                    CPUFFTemp = DefaultValue[30];
                    CPUFHTemp = DefaultValue[31];
                    if (CPUTemp == CPUSFTemp && CPUSFTemp == CPUFFTemp && CPUFFTemp == CPUFHTemp)
                        return false;
                    break;
                case 57:    //System Fan3
                    CPUTemp = DefaultValue[37];
                    CPUSFTemp = DefaultValue[38];
                    CPUFFTemp = DefaultValue[39];
                    CPUFHTemp = DefaultValue[40];
                    if (CPUTemp == CPUSFTemp && CPUSFTemp == CPUFFTemp && CPUFFTemp == CPUFHTemp)
                        return false;
                    break;
                case 58:    //System Fan4
                    CPUIns = DefaultValue[0];
                    CPUSpeed = DefaultValue[8];
                    if ((CPUIns & 0xf0) == 0 || CPUSpeed < 40)
                        return false;
                    break;
                default:
                    break;

            }

            return true;
        }
        #region Fan Value

        public override double getPowerCardValue(int pw)
        {
            bool bHWAction = false;
            return 0.0;
        }
        public override string getPowerCardVoltValue(int pw)
        {
            String retstr = "";
            double value = getPowerCardValue(pw);
            retstr = (value * 8).ToString("#0.0000");
            return retstr;
        }
        public override string getPowerCardAmpValue()
        {
            // Sums a current figure for the three rails, each from its reading multiplied by 8 and
            // put through a fixed linear formula, and formats it as 00.00 A.
            double p33v = 0;
            double p5v = 0;
            double p12v = 0;
            double ret = 0;
            p33v = getPowerCardValue((int)POWERCARD.V1);
            p5v = getPowerCardValue((int)POWERCARD.V2);
            p12v = getPowerCardValue((int)POWERCARD.V3);

            p33v = (p33v * 8) / 54.2140d + 1;
            p5v = (p5v * 8) / 52.56959d;
            p12v = ((p12v * 8) - 80.832) / 88.9467d + 1;

            ret = (p33v + p5v + p12v);
            return String.Format("{0:00.00} A", ret);
        }
        public override string getPowerCardWattValue()
        {
            double p33v = 0;
            double p5v = 0;
            double p12v = 0;
            double ret = 0;

            p33v = getPowerCardValue((int)POWERCARD.V1);
            p5v = getPowerCardValue((int)POWERCARD.V2);
            p12v = getPowerCardValue((int)POWERCARD.V3);

            // Same per-rail figures as getPowerCardAmpValue, each multiplied by its rail voltage
            // (3.3, 5 or 12) before summing.
            p33v = ((p33v * 8) / 54.2140d + 1) * 3.3;
            p5v = (p5v * 8) / 52.56959d * 5;
            p12v = (((p12v * 8) - 80.832) / 88.9467d + 1) * 12;

            ret = (p33v + p5v + p12v);

            return String.Format("{0:00.00} W", ret);
        }

        public override string getPowerCardWattValue(int pw)
        {
            double p33v = 0;
            double p5v = 0;
            double p12v = 0;
            double ret = 0;

            // Converts one rail. A reading of zero or below reports 0.00 W, and an id outside the
            // three rails reports the raw reading unconverted.
            ret = getPowerCardValue(pw);
            if (ret > 0)
            {
                switch (pw)
                {
                    case (int)POWERCARD.V1:
                        p33v = ret;
                        ret = ((p33v * 8) / 54.2140d + 1) * 3.3;
                        break;
                    case (int)POWERCARD.V2:
                        p5v = ret;
                        ret = ((p5v * 8) / 52.56959d) * 5;

                        break;
                    case (int)POWERCARD.V3:
                        p12v = ret;
                        ret = (((p12v * 8) - 80.832) / 88.9467d + 1) * 12;
                        break;
                }
            }
            else
            {
                ret = 0;
            }
            return String.Format("{0:00.00} W", ret);
        }
        #endregion
        #endregion

        #region Mutilper GRAPHIC
        public override int getGPMode()
        {
            return GPMode;
        }

        public override void setGPMode(int _mode)
        {
            GPMode = _mode;
        }

        /// <summary>
        /// Mode 0 sets the CPU phase mode to the number SystemInfor gives for DR1_LED at index 8
        /// ("8") and each named DrMOS phase to 1; modes 1 and 2 set them all to 0. Every mode then
        /// writes the saved VTT position back, mode 2 one position lower, which needs vtt of at
        /// least 1. Each step is skipped when its feature is unnamed.
        /// </summary>
        public override void runGPMode()
        {
            switch (GPMode)
            {
                case 0:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE_MODE, 0) != ""){
                            setPhase((int)SYSTEMINFOR.CPU_PHASE_MODE, (int)Convert.ToDouble(SystemInfor((int)SYSTEMINFOR.DR1_LED, 8)));
                    }

                    if (SystemInfor((int)SYSTEMINFOR.DRMOSPHASE_READ1, 0) != "")
                    {
                        setPhase((int)SYSTEMINFOR.DRMOSPHASE_READ1, 1);
                    }

                    if (SystemInfor((int)SYSTEMINFOR.DRMOSPHASE_READ2, 0) != "")
                    {
                        setPhase((int)SYSTEMINFOR.DRMOSPHASE_READ2, 1);
                    }

                    if (SystemInfor((int)SYSTEMINFOR.DRMOSPHASE_READ3, 0) != "")
                    {
                        setPhase((int)SYSTEMINFOR.DRMOSPHASE_READ3, 1);
                    }

                    if (SystemInfor((int)SYSTEMINFOR.DRMOSPHASE_READ4, 0) != "")
                    {
                        setPhase((int)SYSTEMINFOR.DRMOSPHASE_READ4, 1);
                    }

                    if (SystemInfor((int)SYSTEMINFOR.DRMOSPHASE_READ5, 0) != "")
                    {
                        setPhase((int)SYSTEMINFOR.DRMOSPHASE_READ5, 1);
                    }
                    if (vttVol >= 0 && vtt >= 0)
                    {
                        setVol(vttVol, vtt);
                    }
                    break;
                case 1:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE_MODE, 0) != "")
                    {
                        setPhase((int)SYSTEMINFOR.CPU_PHASE_MODE, 0);
                    }

                    if (SystemInfor((int)SYSTEMINFOR.DRMOSPHASE_READ1, 0) != "")
                    {
                        setPhase((int)SYSTEMINFOR.DRMOSPHASE_READ1, 0);
                    }

                    if (SystemInfor((int)SYSTEMINFOR.DRMOSPHASE_READ2, 0) != "")
                    {
                        setPhase((int)SYSTEMINFOR.DRMOSPHASE_READ2, 0);
                    }

                    if (SystemInfor((int)SYSTEMINFOR.DRMOSPHASE_READ3, 0) != "")
                    {
                        setPhase((int)SYSTEMINFOR.DRMOSPHASE_READ3, 0);
                    }

                    if (SystemInfor((int)SYSTEMINFOR.DRMOSPHASE_READ4, 0) != "")
                    {
                        setPhase((int)SYSTEMINFOR.DRMOSPHASE_READ4, 0);
                    }

                    if (SystemInfor((int)SYSTEMINFOR.DRMOSPHASE_READ5, 0) != "")
                    {
                        setPhase((int)SYSTEMINFOR.DRMOSPHASE_READ5, 0);
                    }
                    if (vttVol >= 0 && vtt >= 0)
                    {
                        setVol(vttVol, vtt);
                    }
                    break;
                case 2:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE_MODE, 0) != "")
                    {
                        setPhase((int)SYSTEMINFOR.CPU_PHASE_MODE, 0);
                    }

                    if (SystemInfor((int)SYSTEMINFOR.DRMOSPHASE_READ1, 0) != "")
                    {
                        setPhase((int)SYSTEMINFOR.DRMOSPHASE_READ1, 0);
                    }

                    if (SystemInfor((int)SYSTEMINFOR.DRMOSPHASE_READ2, 0) != "")
                    {
                        setPhase((int)SYSTEMINFOR.DRMOSPHASE_READ2, 0);
                    }

                    if (SystemInfor((int)SYSTEMINFOR.DRMOSPHASE_READ3, 0) != "")
                    {
                        setPhase((int)SYSTEMINFOR.DRMOSPHASE_READ3, 0);
                    }

                    if (SystemInfor((int)SYSTEMINFOR.DRMOSPHASE_READ4, 0) != "")
                    {
                        setPhase((int)SYSTEMINFOR.DRMOSPHASE_READ4, 0);
                    }

                    if (SystemInfor((int)SYSTEMINFOR.DRMOSPHASE_READ5, 0) != "")
                    {
                        setPhase((int)SYSTEMINFOR.DRMOSPHASE_READ5, 0);
                    }
                    if (vttVol >= 0 && vtt >= 1)
                    {
                        setVol(vttVol, vtt - 1);
                    }
                    break;
            }
        }

        public override double getPowerSaving(bool bHWAction = false)
        {
            int iIout = (int)getIout(bHWAction);
            if (iIout > 100)
                iIout = 90;
            double retValue = getEfficiency(bHWAction);

            System.Random rnd = new System.Random();
            int iTmp = rnd.Next(1, 10);

            if (retValue < 0)
            {
                retValue = 2 / iTmp;
            }

            return retValue;
        }

        public override string getPowerSavingValue()
        {
            string retstr = "";
            retstr = string.Format("{0:00.0} %", getPowerSaving(false));
            return retstr;
        }

        #endregion

        #region Dr.Memory Method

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
            bool ret = false;
            if (bHWAction)
            {
                m_OCGenie = 0;
                ret = m_OCGenie == 1 ? false : true;
            }
            return ret;
        }

        /// <summary>
        /// Returns the inverse of the cached state. Only DR1_LED reads hardware: GPIO 5 bit 1,
        /// enabled first. setPhaseLED drives that pin to 0 for on, so on reads back as true.
        /// </summary>
        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool ret = false;
            switch (LED)
            {
                case (int)SYSTEMINFOR.CPU_PHASE_LED:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE_LED, 0) != "")
                        {
                            m_Led1 = true;
                        }
                    }
                    ret = !m_Led1;
                    break;
                case (int)SYSTEMINFOR.DR1_LED:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DR1_LED, 0) != "")
                        {
                            Class_PELRAVELSuperIOService.hw_enableGPIO(5, 1);
                            m_Led2 = System.Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(5, 1));
                        }
                    }
                    ret = !m_Led2;
                    break;
                case (int)SYSTEMINFOR.DR2_LED:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DR2_LED, 0) != "")
                        {
                            m_Led3 = true;
                        }
                    }
                    ret = !m_Led3;
                    break;
                case (int)SYSTEMINFOR.DR3_LED:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DR3_LED, 0) != "")
                        {
                            m_Led4 = true;
                        }
                    }
                    ret = !m_Led4;
                    break;
                case (int)SYSTEMINFOR.DR4_LED:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DR4_LED, 0) != "")
                        {
                            m_Led5 = true;
                        }
                    }
                    ret = !m_Led5;
                    break;
                case (int)SYSTEMINFOR.DR5_LED:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DR5_LED, 0) != "")
                        {
                            m_Led6 = true;
                        }
                    }
                    ret = !m_Led6;
                    break;
                case (int)SYSTEMINFOR.DR6_LED:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DR6_LED, 0) != "")
                        {
                            m_Led7 = true;
                        }
                    }
                    ret = !m_Led7;
                    break;
                default:
                    break;
            }

            return ret;
        }

        public override void setPhaseLED(int LED, bool ON)
        {
            switch (LED)
            {
                case (int)SYSTEMINFOR.CPU_PHASE_LED:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE_LED, 0) != "") { }
                    break;
                case (int)SYSTEMINFOR.DR1_LED:
                    if (SystemInfor((int)SYSTEMINFOR.DR1_LED, 0) != "")
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(5, 1, (ON) ? 0 : 1, -1, -1, -1);
                    break;
                case (int)SYSTEMINFOR.DR2_LED:
                    if (SystemInfor((int)SYSTEMINFOR.DR2_LED, 0) != "") { }
                    break;
                case (int)SYSTEMINFOR.DR3_LED:
                    if (SystemInfor((int)SYSTEMINFOR.DR3_LED, 0) != "") { }
                    break;
                case (int)SYSTEMINFOR.DR4_LED:
                    if (SystemInfor((int)SYSTEMINFOR.DR4_LED, 0) != "") { }
                    break;
                case (int)SYSTEMINFOR.DR5_LED:
                    if (SystemInfor((int)SYSTEMINFOR.DR5_LED, 0) != "") { }
                    break;
                case (int)SYSTEMINFOR.DR6_LED:
                    if (SystemInfor((int)SYSTEMINFOR.DR6_LED, 0) != "") { }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Converts a raw DrMOS byte to degrees with one quadratic below 128 and another from 128
        /// up, truncated to int. Example: 100 gives -13 + 88.32 + 60.623 = 135.94, returned as 135,
        /// and 0 gives 60.
        /// </summary>
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double fOmp_Temperature;

            if (MOSTemp < 128)
                fOmp_Temperature = (-0.0013 * (MOSTemp * MOSTemp) + 0.8832 * MOSTemp + 60.623);
            else
                fOmp_Temperature = (-0.0029 * (MOSTemp * MOSTemp) - 0.1207 * MOSTemp + 111.63 );

            return (int)fOmp_Temperature;
        }
        public override double getIin(bool bHWAction = false)
        {
            return Math.Max(m_Vin, 0);
        }

        /// <summary>
        /// Negative cached values report as 0.
        /// </summary>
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
        /// Pout/Pin as a percentage; results above 100 are reported as 90 and negative ones as 0.
        /// </summary>
        public override double getEfficiency(bool bHWAction = false)
        {
            double ret = 0.0;
            double Pin = getPin(bHWAction);
            double Pout = getPout(bHWAction);


            ret = ((Pout / Pin) * 100);
            if (ret > 100.0)
                ret = 90.0;
            return Math.Max(ret, 0);
        }

        public override string getPoutValue()
        {
            string retstr = "";
            retstr = string.Format("{0:00.000} W", getPout(false));
            return retstr;
        }

        public override string getEfficiencyValue()
        {
            string retstr = "";
            retstr = string.Format("{0:00.0} %", getEfficiency(false));
            return retstr;
        }

        public override bool checkCPUAutoPhase()
        {
            return uP1618.checkCPUAutoPhase((int)DEVICE_SLAVE_ADDRESS.CPU_PHASE, apsconfig);
        }

        /// <summary>
        /// For CPU_PHASE_MODE, the low nibble of m_Phase1 is the phase count shown in sPhase; for
        /// example, 0x14 gives "4 phase".
        /// </summary>
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int ret = 0;

            switch (Phase)
            {
                case (int)SYSTEMINFOR.CPU_PHASE_MODE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE_MODE, 0) != "")
                            m_Phase1 = getPhase1();
                    }
                    ret = m_Phase1;
                    sPhase = Convert.ToString(ret & 0xf) + " phase";
                    break;
                case (int)SYSTEMINFOR.DRMOSPHASE_READ1:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRMOSPHASE_READ1, 0) != "")
                            m_Phase2 = getPhase2();
                    }
                    ret = m_Phase2;
                    sPhase = csPhase2To6[(ret >> 4)];
                    break;
                case (int)SYSTEMINFOR.DRMOSPHASE_READ2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRMOSPHASE_READ2, 0) != "")
                            m_Phase3 = getPhase3();
                    }
                    ret = m_Phase3;
                    sPhase = csPhase2To6[(ret >> 4)];
                    break;
                case (int)SYSTEMINFOR.DRMOSPHASE_READ3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRMOSPHASE_READ3, 0) != "")
                            m_Phase4 = getPhase4();
                    }
                    ret = m_Phase4;
                    sPhase = csPhase2To6[(ret >> 4)];
                    break;
                case (int)SYSTEMINFOR.DRMOSPHASE_READ4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRMOSPHASE_READ4, 0) != "")
                            m_Phase5 = getPhase5();
                    }
                    ret = m_Phase5;
                    sPhase = csPhase2To6[(ret >> 4)];
                    break;
                case (int)SYSTEMINFOR.DRMOSPHASE_READ5:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRMOSPHASE_READ5, 0) != "")
                            m_Phase6 = getPhase6();
                    }
                    ret = m_Phase6;
                    sPhase = csPhase2To6[(ret >> 4)];
                    break;
                case 135:
                    {
                        if (bHWAction && (SystemInfor((int)SYSTEMINFOR.CPU_PHASE_MODE, 0) == "CPU Phase Mode" || SystemInfor((int)SYSTEMINFOR.CPU_PHASE_MODE, 0) == "CPU Phase"))
                        {
                            switch (ret)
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
                    ret = m_svid;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Bit 4 is 0 when the phase helper reports auto phase and 1 otherwise. The low nibble is 2
        /// plus the three values read from GPX7 bits 5 to 7. If those reads are 1, 1 and 0 with
        /// auto off, the result is 16 + 4 = 20 (0x14).
        /// </summary>
        private int getPhase1()
        {
            int ret = ((checkCPUAutoPhase() ? 0 : 1) << 4);
            int phase = 2;
            int bit6 = Class_PELRAVELSuperIOService.hw_getGPIO((int)IOExtender.GPX7, 5);
            int bit7 = Class_PELRAVELSuperIOService.hw_getGPIO((int)IOExtender.GPX7, 6);
            int bit8 = Class_PELRAVELSuperIOService.hw_getGPIO((int)IOExtender.GPX7, 7);
            phase += bit6 + bit7 + bit8;
            return ret + phase;
        }

        /// <summary>
        /// Bit 0 of I/O port 0x050c set gives 0; clear gives 1.
        /// </summary>
        private int getPhase2()
        {
            byte ret = (byte)Class_PELRAVELCommService.readIOPort(0x050c);
            ret &= 0x01;
            return (ret == 0x01) ? 0 : 1;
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
        /// Each target is written only when SystemInfor names it.
        /// </summary>
        public override void setPhase(int Phase, int PhaseNum)
        {

            switch (Phase)
            {
                case (int)SYSTEMINFOR.CPU_PHASE_MODE:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE_MODE, 0) != "")
                        setPhase1(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.DRMOSPHASE_READ1:
                    if (SystemInfor((int)SYSTEMINFOR.DRMOSPHASE_READ1, 0) != "")
                        setPhase2(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.DRMOSPHASE_READ2:
                    if (SystemInfor((int)SYSTEMINFOR.DRMOSPHASE_READ2, 0) != "")
                        setPhase3(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.DRMOSPHASE_READ3:
                    if (SystemInfor((int)SYSTEMINFOR.DRMOSPHASE_READ3, 0) != "")
                        setPhase4(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.DRMOSPHASE_READ4:
                    if (SystemInfor((int)SYSTEMINFOR.DRMOSPHASE_READ4, 0) != "")
                        setPhase5(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.DRMOSPHASE_READ5:
                    if (SystemInfor((int)SYSTEMINFOR.DRMOSPHASE_READ5, 0) != "")
                        setPhase6(PhaseNum);
                    break;
            }
        }

        private void setPhase1(int PhaseNum)
        {
            // Sends PhaseNum to the phase helper together with the CPU_PHASE slave address and the
            // apsconfig bytes.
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

        #region CMOS Function

        /// <summary>
        /// Reads bytes through readCMOS with first argument 0x72 and extracts fields. A BitArray
        /// built from a byte puts bit 0, the least significant, at index 0.
        /// </summary>
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            byte ret = 0;
            int sb = 0;

            switch (FuncType)
            {
                case (int)CMOSFUNCTION.CPU_PEG_VC_EN:
                    sb = 5;
                    // Returns bit 5 of byte 0xEC.
                    byte _i = System.Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    var bit = new System.Collections.BitArray(new[] { _i });
                    var value = bit[sb] ? 1 : 0;
                    ret = bit[sb] ? (byte)1 : (byte)0;
                    break;
                case (int)CMOSFUNCTION.REINIT_PCIE:
                    sb = 4;
                    // Returns bit 4 of byte 0xEC, taken from a 0/1 byte array built from the bits.
                    byte _i2 = System.Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    var bit2 = new System.Collections.BitArray(new[] { _i2 });
                    bool[] BooleanArray = new bool[bit2.Count];
                    bit2.CopyTo(BooleanArray, 0);
                    var _arr = BooleanArray.Select(flag => (byte)(flag ? 1 : 0)).ToArray();
                    ret = _arr[sb];
                    break;
                case (int)CMOSFUNCTION.PEG_VCORE:
                    //ECh [5:0]
                    ret = System.Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xED));
                    ret &= 0x3f;

                    string CPUModel = "";
                    string CPUClock = "";
                    string CPUName = "";
                    Class_MSICPUService.getCPUInfo_Name(ref CPUModel, ref CPUClock, ref CPUName); 
                    if (CPUClock.ToUpper() == "2600K")
                        if (ret <= 0x1b)
                            ret = 0x1b;
                    break;
                case (int)CMOSFUNCTION.PEG_VCORE_DIS:
                    //D8h [7:6]
                    int sb1 = 0x06;
                    int sb2 = 0x07;
                    // Bits 7:6 of byte 0xD8 pick the PLLOverride label: 0 Auto, 1 Disabled, 2
                    // Enabled. Value 3 has no label, so sFunc keeps Auto while 3 is still
                    // returned. The PLLOverride list must already be built.
                    sFunc = vt.PLLOverride[0];
                    byte _i3 = System.Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                    ret = (byte)(_i3 >> sb1);
                    if (ret < vt.PLLOverride.Count())
                        sFunc = vt.PLLOverride[ret];
                    break;
                case (int)CMOSFUNCTION.CC_PEG_VC_EN:
                    sb = 7;
                    int sb3 = 1;
                    // sFunc reports bit 1 of 0xEC as "1" or "0", while the return value is bit 7.
                    var _i1 = System.Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    var bit1 = new System.Collections.BitArray(new[] { _i1 });
                    var value1 = bit1[sb3];
                    sFunc = (value1) ? "1" : "0";
                    ret = bit1[sb] ? (byte)1 : (byte)0;
                    break;
                default:
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Performs read-modify-write on CMOS bytes. Most branches follow the byte write with a
        /// write of 0x86 to I/O port 0xB2.
        /// </summary>
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte DataByte0;
            switch (FuncType)
            {
                case (int)CMOSFUNCTION.CPU_PEG_VC_EN:
                    // Uses bit 3 unless the chipset name equals a fixed other string; with the
                    // name this class reports, it is bit 3.
                    int sb1 = (SystemInfor((int)SYSTEMINFOR.CHIPSET_NAME, 0).ToUpper() == "P67") ? 1 : 3;
                    int _reinitbit = 2;
                    DataByte0 = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE7);
                    var _data = new System.Collections.BitArray(new[] { DataByte0 });
                    bool[] BooleanArray = new bool[_data.Count];
                    _data.CopyTo(BooleanArray, 0);
                    var _arrvalue = BooleanArray.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    _arrvalue[sb1] = ValueToSet;
                    _arrvalue[_reinitbit] = 0x01;
                    // The bit array is least-significant first, so reversing it lets the
                    // left-shift fold rebuild the byte. Example: 0x05 is [1,0,1,0,0,0,0,0];
                    // setting indices 3 and 2 gives [1,0,1,1,0,0,0,0], which reversed and folded
                    // is 0x0D. ValueToSet must be 0 or 1, since larger values spill into other
                    // bits during the fold.
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(_arrvalue);
                    int data = _arrvalue.Aggregate(0, (acc, e) => (acc << 1) | e);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, data);
                    break;
                case (int)CMOSFUNCTION.REINIT_PCIE:
                    int _valuebit = 4;
                    int _flagbit = 5;
                    DataByte0 = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    var _reinitData = new System.Collections.BitArray(new[] { DataByte0 });
                    bool[] ReinitArray = new bool[_reinitData.Count];
                    _reinitData.CopyTo(ReinitArray, 0);
                    var _reinitValue = ReinitArray.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    // Sets bit 4 of 0xEC to the value and bit 5 to 1, then rebuilds the byte with
                    // the same reverse-and-fold step.
                    _reinitValue[_valuebit] = ValueToSet;
                    _reinitValue[_flagbit] = 0x01;
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(_reinitValue);
                    int reinitData = _reinitValue.Aggregate(0, (acc, e) => (acc << 1) | e);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, reinitData);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case (int)CMOSFUNCTION.PEG_VCORE:
                    int sbEnable = 7;
                    // Keeps ValueToSet in the low bits and forces bits 7 and 6 on; for example,
                    // 0x1b becomes 0xDB. A value above 0x3f would overlap those two bits.
                    int locvaltoset = (int)((double)ValueToSet);
                    locvaltoset = locvaltoset | (1 << sbEnable);
                    int sbOverride = 6;
                    locvaltoset = locvaltoset | (1 << sbOverride);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xED, locvaltoset);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case (int)CMOSFUNCTION.PEG_VCORE_DIS:
                    int sbDis = 6;
                    int sbDisHigh = 7;
                    DataByte0 = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xD8);
                    // Keeps bits 5:0 of 0xD8, puts ValueToSet in bits 7:6 and forces bit 0 on.
                    // Example: 0x12 with value 2 gives 0x12 | 0x80 | 0x01 = 0x93.
                    DataByte0 = (byte)(DataByte0 & 63);
                    int locvaltosetDis = (int)((double)ValueToSet);
                    locvaltosetDis = locvaltosetDis << sbDis;
                    locvaltosetDis = locvaltosetDis | DataByte0;
                    locvaltosetDis = locvaltosetDis | 1;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, locvaltosetDis);
                    break;
                case (int)CMOSFUNCTION.BCLKVCORE_EN:
                    int bitReinitPCIE = 4;
                    DataByte0 = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    // Sets bit 4 of 0xEC, then copies the eight bits into the low byte of an int
                    // for the write.
                    var pegData = new System.Collections.BitArray(new[] { DataByte0 });
                    pegData[bitReinitPCIE] = true;
                    int[] k = new int[1];
                    pegData.CopyTo(k, 0);

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, k[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case (int)CMOSFUNCTION.CC_PEG_VC_EN:
                    int BCLK_Type = 0;
                    int bitType = 1;
                    int bitBCLK_OVever = 2;
                    int bit101M = 4;
                    int bitBCLK_OVset = 5;
                    int bitReinit = 6;
                
                    // Rewrites byte 0xEC: bits 0 and 6 cleared, bits 2 and 4 set, bits 1 and 5 set
                    // to ValueToSet > 0, and bits 3 and 7 kept. Example: 0x00 with value 1 becomes
                    // 0x36; with value 0 it becomes 0x14.
                    DataByte0 = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    var data1 = new System.Collections.BitArray(new[] { DataByte0 });
                    data1[BCLK_Type] = false;
                    data1[bitType] = ValueToSet > 0;
                    data1[bitBCLK_OVever] = true;
                    data1[bit101M] = true;
                    data1[bitBCLK_OVset] = ValueToSet > 0;
                    data1[bitReinit] = false;
                    int[] k1 = new int[1];
                    data1.CopyTo(k1, 0);

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, k1[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region SYSTEM FUNCTIONS
        /// <summary>
        /// Turns a table position into a hardware write: mailbox items for the ratio and CPU-side
        /// voltages, SMBus bytes for the board regulators. pos must be a valid index of the
        /// matching table. Each write happens only when SystemInfor names the feature.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RING_RATIO:
                    if (SystemInfor((int)SYSTEMINFOR.RING_RATIO, 0) != "") setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)SYSTEMINFOR.CPUVOL_NAME:
                    if (SystemInfor((int)SYSTEMINFOR.CPUVOL_NAME, 0) != "") setSVIDVol((int)vt.Vol1[pos]);
                    break;
                case (int)SYSTEMINFOR.CPUVTT_NAME:
                    // CPU Core Voltage goes through setVol1 and the ring voltage through
                    // setRingVol; both write mailbox item 0x11, with selectors 0 and 2.
                    if (SystemInfor((int)SYSTEMINFOR.CPUVTT_NAME, 0) != "") setVol1((int)vt.Vol2[pos]);
                    break;
                case (int)SYSTEMINFOR.RINGVOL_NAME:
                    if (SystemInfor((int)SYSTEMINFOR.RINGVOL_NAME, 0) != "") setRingVol((int)vt.Vol3[pos]);
                    break;
                case (int)SYSTEMINFOR.GTVOL_NAME:
                    if (SystemInfor((int)SYSTEMINFOR.GTVOL_NAME, 0) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x02, vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.SAVOL_NAME:
                    if (SystemInfor((int)SYSTEMINFOR.SAVOL_NAME, 0) != "") 
                        Class_MSISMBService.ByteWrite(0x26, 0x03, vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.IOVOL_NAME:
                    if (SystemInfor((int)SYSTEMINFOR.IOVOL_NAME, 0) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x01, vt.Vol6ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAMRefVol1:
                    // The GPIO call comes before the SystemInfor check, so it runs even when the
                    // name is empty and the byte write is skipped.
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(4,1);
                    if (SystemInfor((int)SYSTEMINFOR.DRAMRefVol1, 0) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x03, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAMRefVol2:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(4, 1);
                    if (SystemInfor((int)SYSTEMINFOR.DRAMRefVol2, 0) != "")
                        Class_MSISMBService.ByteWrite(0xff, 0xff, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAMRefVol3:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(4, 1);
                    if (SystemInfor((int)SYSTEMINFOR.DRAMRefVol3, 0) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x01, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAMRefVol4:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(4, 1);
                    if (SystemInfor((int)SYSTEMINFOR.DRAMRefVol4, 0) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x02, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAMRefVol5_SUB:
                    if (SystemInfor((int)SYSTEMINFOR.DRAMRefVol5_SUB, 0) != "")setGTVol((int)vt.DDRRef5[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAMRefVol6_SUB:
                    if (SystemInfor((int)SYSTEMINFOR.DRAMRefVol6_SUB, 0) != "")Class_MSISMBService.ByteWrite(0x20, 0x01, vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAMRefVol7_SUB:
                    if (SystemInfor((int)SYSTEMINFOR.DRAMRefVol7_SUB, 0) != "")Class_MSISMBService.ByteWrite(0x20, 0x02, vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.CPU_CORE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_CORE_OFFSET, 0) != "") setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.RING_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.RING_OFFSET, 0) != "") setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.GT_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.GT_OFFSET, 0) != "") setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.SA_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.SA_OFFSET, 0) != "") setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.CPU_IO_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_IO_OFFSET, 0) != "") setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.CPU_2_5V_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_2_5V_OFFSET, 0) != "") setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        private void setVol1(int pos)
        {
            // Converts 10 µV units to 1/1024 V steps with rounding: 120000×1024/10000 = 12288,
            // then (12288+5)/10 = 1229. The -1 Auto entry sends 0. Intermediates stay within int
            // for entries up to 307000.
            Class_MSICPUService.setMailBoxData(0x11, 0, ((pos < 0) ? 0 : (pos * 1024 / 10000 + 5) / 10), false);
        }

        private void setSVIDVol(int Vol)
        {
            // Same conversion as setVol1, sent as mailbox item 0x13: 180000 gives 18432, then 1843
            // (0x733).
            Class_MSICPUService.setMailBoxData(0x13, 0, ((Vol < 0) ? 0 : (Vol * 1024 / 10000 + 5) / 10), false);
        }

        private void setRingVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 2, ((Vol < 0) ? 0 : (Vol * 1024 / 10000 + 5) / 10), false);
        }

        private void setGTVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 1, ((Vol < 0) ? 0 : (Vol * 1024 / 10000 + 5) / 10), false);
        }

        private void setVolOffset(int Vol, int Offset)
        {
            // Zero is sent as is. Any other offset is converted to 1/1024 V steps; for example,
            // 5000 gives 512, then 51.
            Class_MSICPUService.setMailBoxOffsetData(Vol, ((Offset == 0) ? Offset : (Offset * 1024 / 10000 + 5) / 10));
        }
        #endregion

        #region Z97 Security Information String
        /// <summary>
        /// Maps an info id, and for some ids an index, to a fixed string. An empty result means the
        /// feature is absent, and callers throughout the class gate on that. Ids with no case
        /// return an empty string.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string infor = "";

            switch (info)
            {
                #region Searching Index
                case (int)SYSTEMINFOR.CHIPSET_SEARCHING:
                    infor = "Intel";
                    break;
                case (int)SYSTEMINFOR.CHIPSET_NAME:
                    infor = "Z97";
                    break;
                case (int)SYSTEMINFOR.CPU_SEARCHING:
                    infor = "Intel";
                    break;

                case (int)SYSTEMINFOR.CPU_MODEL:
                    infor = "Z97";
                    break;

                case (int)SYSTEMINFOR.HWM_SEARCHING:
                    infor = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.HWM_MODEL:
                    infor = "NCT6792D";
                    break;
                #endregion

                #region Ratio
                case (int)SYSTEMINFOR.GPU_SetMulti_Supported:
                    infor = "1";
                    break;

                case (int)SYSTEMINFOR.RING_RATIO:
                    // Named only when the last vt.RingRatio entry is 80. This reads the list, so
                    // the list must already hold at least one entry or the index lookup fails.
                    infor = ((vt.RingRatio[vt.RingRatio.Count - 1] == 80) ? "Ring Ratio" : "");
                    break;

                case (int)SYSTEMINFOR.CPU_RATIO_NAME:
                    infor = "CPU Ratio";
                    break;

                case (int)SYSTEMINFOR.GPU_ENGINE_QUAN:
                    infor = "1";
                    break;
                case (int)SYSTEMINFOR.GPU_MEM_NAME:
                    infor = "100";
                    break;

                case (int)SYSTEMINFOR.FSB_NAME:
                    infor = "Base Clock (MHz)";
                    break;

                case (int)SYSTEMINFOR.PCIE_LINK_NAME:
                    infor = "1";
                    break;

                case (int)SYSTEMINFOR.QUICK_DEBUG:
                    infor = "1";
                    break;
                #endregion

                #region Voltage
                // Ids left empty here turn the matching feature off throughout the class,
                // including its table build in the constructor.
                case (int)SYSTEMINFOR.PLL_OVERRIDE:

                    break;

                case (int)SYSTEMINFOR.CPUVOL_NAME:
                    infor = "VCCIN Voltage";
                    break;

                case (int)SYSTEMINFOR.CPUVTT_NAME:
                    infor = "CPU Core Voltage";
                    break;

                case (int)SYSTEMINFOR.RINGVOL_NAME:
                    infor = "Ring Voltage";
                    break;

                case (int)SYSTEMINFOR.GTVOL_NAME:
                    infor = "PCH 1.05 Voltage";
                    break;

                case (int)SYSTEMINFOR.SAVOL_NAME:
                    infor = "PCH 1.5 Voltage";
                    break;

                case (int)SYSTEMINFOR.IOVOL_NAME:
                    infor = "DRAM Voltage";
                    break;

                case (int)SYSTEMINFOR.SINGLEN_VOL:
                    infor = "DDR VREF";
                    break;

                case (int)SYSTEMINFOR.DRAMRefVol1:
                    
                    break;

                case (int)SYSTEMINFOR.DRAMRefVol2:
                    
                    break;

                case (int)SYSTEMINFOR.DRAMRefVol3:
                    
                    break;

                case (int)SYSTEMINFOR.DRAMRefVol4:
                    
                    break;

                case (int)SYSTEMINFOR.DRAMRefVol5_SUB:
                    infor = "GT Voltage";
                    break;

                case (int)SYSTEMINFOR.DRAMRefVol6_SUB:
                    
                    break;

                case (int)SYSTEMINFOR.DRAMRefVol7_SUB:
                    
                    break;

                case (int)SYSTEMINFOR.CPU_CORE_OFFSET:
                    infor = "CPU Core Voltage Offset";
                    break;

                case (int)SYSTEMINFOR.RING_OFFSET:
                    infor = "Ring Voltage Offset";
                    break;

                case (int)SYSTEMINFOR.GT_OFFSET:
                    infor = "GT Voltage Offset";
                    break;

                case (int)SYSTEMINFOR.SA_OFFSET:
                    infor = "SA Voltage Offset";
                    break;

                case (int)SYSTEMINFOR.CPU_IO_OFFSET:
                    infor = "IO Analog Voltage Offset";
                    break;

                case (int)SYSTEMINFOR.CPU_2_5V_OFFSET:
                    infor =  "IO Digital Voltage Offset";
                    break;
                #endregion

                #region Hardware Monitor
                case (int)SYSTEMINFOR.HW_GTVOL_NAME:
                    infor = "GT Voltage";
                    break;
                case (int)SYSTEMINFOR.HW_DRAMVol_NAME_:
                    infor = "DRAM Voltage";
                    break;
                case (int)SYSTEMINFOR.HW_IOVOL_NAME:
                    infor = "CPU IO Voltage";
                    break;
                case (int)SYSTEMINFOR.HW_SAVOL_NAME:
                    infor = "CPU SA Voltage";
                    break;
                case (int)SYSTEMINFOR.HW_CPUVol_NAME:
                    infor = "VCCIN Voltage";
                    break;
                case (int)SYSTEMINFOR.HW_RINGVOL_NAME:
                    infor = "CPU Ring Voltage";
                    break;


                case (int)SYSTEMINFOR.PowerMeter_SUB:

                    break;
                #endregion

                #region Fan Control
                case (int)SYSTEMINFOR.TOLERNCE_NAME:

                    break;

                case (int)SYSTEMINFOR.FANVOLTAGE_NAME:

                    break;

                case (int)SYSTEMINFOR.CPUFAN1_NAME:
                    infor = "CPU Fan";
                    break;

                case (int)SYSTEMINFOR.CPUFAN2_NAME:

                    break;

                case (int)SYSTEMINFOR.SYSFAN1_NAME:
                    infor = "System Fan 1";
                    break;

                case (int)SYSTEMINFOR.SYSFAN2_NAME:

                    break;

                case (int)SYSTEMINFOR.SYSFAN3_NAME:

                    break;

                case (int)SYSTEMINFOR.SYSFAN4_NAME:

                    break;
                #endregion

                #region PhasePro  & LED
                case (int)SYSTEMINFOR.CPU_PHASE_MODE:
                    break;
                case (int)SYSTEMINFOR.DRMOSPHASE_READ1:

                    break;
                case (int)SYSTEMINFOR.DRMOSPHASE_READ2:

                    break;
                case (int)SYSTEMINFOR.DRMOSPHASE_READ3:

                    break;
                case (int)SYSTEMINFOR.DRMOSPHASE_READ4:

                    break;
                case (int)SYSTEMINFOR.DRMOSPHASE_READ5:

                    break;
                case (int)SYSTEMINFOR.CPU_PHASE_LED:
                    // Indices 2 to 5 select image paths; other indices return an empty string.
                    switch (index)
                    {
                        case 2:
                            infor = "image2\\LED\\AllD\\All_Default.bmp";
                            break;
                        case 3:
                            infor = "image2\\LED\\All\\All_Down.bmp";
                            break;
                        case 4:
                            infor = "image2\\LED\\All\\All_Over.bmp";
                            break;
                        case 5:
                            infor = "image2\\LED\\All\\All_Disable.bmp";
                            break;
                        case 15:
                            break;
                        default:
                            {
                                int LED_Sum = 0;
                                if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE_MODE, index) != "") LED_Sum += 1;
                                if (SystemInfor((int)SYSTEMINFOR.DRMOSPHASE_READ1, index) != "") LED_Sum += 1;
                                if (SystemInfor((int)SYSTEMINFOR.DRMOSPHASE_READ2, index) != "") LED_Sum += 1;
                                if (SystemInfor((int)SYSTEMINFOR.DRMOSPHASE_READ3, index) != "") LED_Sum += 1;
                                if (SystemInfor((int)SYSTEMINFOR.DRMOSPHASE_READ4, index) != "") LED_Sum += 1;
                                if (SystemInfor((int)SYSTEMINFOR.DRMOSPHASE_READ5, index) != "") LED_Sum += 1;
                            }
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.DR1_LED:
                    // Index 8 returns "8", which runGPMode uses as the phase number in mode 0. The
                    // default branch builds a label from the CPU phase mode name, which is empty
                    // in this class.
                    switch (index)
                    {
                        default:
                            infor = (SystemInfor((int)SYSTEMINFOR.CPU_PHASE_MODE, index) == "") ? "" : SystemInfor((int)SYSTEMINFOR.CPU_PHASE_MODE, index) + " LED";
                            break;
                        case 2:
                            if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE_MODE, index) != "") infor = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp";
                            break;
                        case 3:
                            infor = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Down.bmp";
                            break;
                        case 4:
                            infor = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Over.bmp";
                            break;
                        case 5:
                            infor = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Disable.bmp";
                            break;
                        case 6:
                            infor = "630";
                            break;
                        case 7:
                            infor = "14";
                            break;
                        case 8:
                            infor = "8";
                            break;
                        case 9:
                            infor = "557";
                            break;
                        case 10:
                            infor = "15";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.DR2_LED:
                    switch (index)
                    {
                        default:
                            infor = (SystemInfor((int)SYSTEMINFOR.DRMOSPHASE_READ1, index) == "") ? "" : SystemInfor((int)SYSTEMINFOR.DRMOSPHASE_READ1, index) + " LED";
                            break;
                        case 2:
                            if (SystemInfor((int)SYSTEMINFOR.DRMOSPHASE_READ1, index) != "") infor = "image2\\LED\\drmos\\DrMOS LED_(default).bmp";
                            break;
                        case 3:
                            infor = "image2\\LED\\drmos\\DrMOS LED_(down).bmp";
                            break;
                        case 4:
                            infor = "image2\\LED\\drmos\\DrMOS LED_(over).bmp";
                            break;
                        case 5:
                            infor = "image2\\LED\\drmos\\DrMOS LED_(disable).bmp";
                            break;
                        case 6:
                            infor = "458";
                            break;
                        case 7:
                            infor = "14";
                            break;
                        case 8:
                            infor = "1";
                            break;
                        case 17:
                            infor = "1";
                            break;
                        case 18:
                            infor = "1";
                            break;
                        case 9:
                            infor = "537";
                            break;
                        case 10:
                            infor = "15";
                            break;
                    }
                    break;

                case 102:
                    switch (index)
                    {
                        case 6:
                            infor = "686";
                            break;
                        case 7:
                            infor = "48";
                            break;
                        default:
                            infor = "1";
                            break;
                    }
                    break;
                case 101:
                    switch (index)
                    {
                        case 6:
                            infor = "430";
                            break;
                        case 7:
                            infor = "68";
                            break;
                        default:
                            infor = "image2\\LED\\N_CPU_Intel.bmp";
                            break;
                    }
                    break;
                case 104:
                    switch (index)
                    {
                        case 6:
                            infor = "589";
                            break;
                        case 7:
                            infor = "36";
                            break;
                        default:
                            infor = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case 105:
                    switch (index)
                    {
                        case 6:
                            infor = "630";
                            break;
                        case 7:
                            infor = "36";
                            break;
                        default:
                            infor = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case 109:
                    switch (index)
                    {
                        case 6:
                            infor = "686";
                            break;
                        case 7:
                            infor = "93";
                            break;
                        default:
                            infor = "1";
                            break;
                    }
                    break;
                #endregion

                #region CPU Function
                case (int)SYSTEMINFOR.PEG_REINIT:
                    break;
                #endregion

                #region Misc

                case (int)SYSTEMINFOR.NEW_BIOS:
                    break;

                case (int)SYSTEMINFOR.New_FLAG:
                    break;

                case 114:
                    infor = "1";
                    break;

                case 115:
                    infor = "1";
                    break;

                case 117:
                    break;

                case 118:
                    infor = "1";
                    break;

                case (int)SYSTEMINFOR.ALC892_DESIGN:
                    infor = "";
                    break;

                case (int)SYSTEMINFOR.CPUTEMP_IN:
                    infor = "CPU";
                    break;

                case (int)SYSTEMINFOR.SYSTEMP_IN:
                    infor = "System";
                    break;

                case (int)SYSTEMINFOR.PCH_2_NAME:
                    infor = "";
                    break;

                case (int)SYSTEMINFOR.GEN_SEARCHING:
                    infor = "";
                    break;

                case (int)SYSTEMINFOR.TTL_MODE_TITLE:
                    infor = "Killer";
                    break;
                #endregion

                case (int)SYSTEMINFOR.LOAD_DMDRAM:
                    infor = "1";
                    break;

                case (int)SYSTEMINFOR.SEARCH_NEW_BIOS:
                    {
                        // The flag is set when bit 7 of the value from get_NewBios is 1.
                        byte _DataByte0 = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                        _DataByte0 = (byte)(_DataByte0 >> 7);
                        infor = (_DataByte0 == 0x01) ? "1":"";                        
                    }
                    break;
                case (int)SYSTEMINFOR.SEARCH_NEWFLAG:
                    {
                        // The flag is set when bit 6 of the value from get_NewFlag is 1.
                        byte _DataByte0 = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                        _DataByte0 = (byte)(_DataByte0 & (0x01 << 6));
                        _DataByte0 = (byte)(_DataByte0 >> 6);
                        infor = (_DataByte0 == 0x01) ? "1" : "";
                    }
                    break;
            }
            return infor;
        }
        #endregion

        #region BIOS Table Funtionality
        /// <summary>
        /// Get  BIOSB Setting From TableA No Question
        /// </summary>
        /// <param name="ItemName"></param>
        /// <param name="HasItem"></param>
        /// <returns></returns>
        public override string GetBIOS(string ItemName, ref Boolean HasItem)
        {
            // GetBIOS and GetBIOSB both pass the same slTemp list by ref to the BIOS data service.
            return Class_MSIBIOSDataService.GetBIOS(ref slTemp, ItemName, ref HasItem);
        }
        /// <summary>
        /// Get BIOSB Setting From TableA No Question
        /// </summary>
        /// <param name="ItemName"></param>
        /// <param name="strbefore"></param>
        /// <param name="HasItem"></param>
        /// <returns></returns>
        public override string GetBIOSB(string ItemName, string strbefore, ref Boolean HasItem)
        {
            return Class_MSIBIOSDataService.GetBIOSB(ref slTemp, ItemName, strbefore, ref HasItem);
        }
        /// <summary>
        /// Get BIOSC Setting From TableA No Question
        /// </summary>
        /// <param name="timing"></param>
        /// <param name="ItemName"></param>
        /// <param name="HasItem"></param>
        /// <returns></returns>
        public override string GetBIOSC(ref List<string> timing, string ItemName, string Title, ref Boolean HasItem, string number = "", string Question = "")
        {
            return Class_MSIBIOSDataService.GetBIOSC(ref timing, ItemName, Title, ref HasItem, number, Question);
        }
        /// <summary>
        /// SetBIOS With Question
        /// </summary>
        /// <param name="ItemName"></param>
        /// <param name="DataStr"></param>
        /// <param name="Write"></param>
        /// <returns></returns>
        public override Boolean SetBIOS(string ItemName, string DataStr, string Write = "")
        {
            return Class_MSIBIOSDataService.SetBIOS(ItemName, DataStr, Write);
        }

        /// <summary>
        /// SetBIOSB With Question
        /// </summary>
        /// <param name="ItemName"></param>
        /// <param name="DataStr"></param>
        /// <param name="BeforeName"></param>
        /// <param name="Write"></param>
        /// <returns></returns>
        public override Boolean SetBIOSB(string ItemName, string DataStr, string BeforeName, string Write = "")
        {
            return Class_MSIBIOSDataService.SetBIOSB(ItemName, DataStr, BeforeName, Write);
        }
        /// <summary>
        /// SetBIOSC
        /// </summary>
        /// <param name="ItemName"></param>
        /// <param name="DataStr"></param>
        /// <param name="Title"></param>
        /// <param name="Write"></param>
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
        #endregion

        /// <summary>
        /// Ids for getCMOSFunc and setCMOSFunc, numbered consecutively from 28500000.
        /// </summary>
        public enum CMOSFUNCTION
        {
            CPU_PEG_VC_EN = 28500000,
            REINIT_PCIE,
            PEG_VCORE,
            PEG_VCORE_DIS,
            CC_PEG_VC_EN,
            BCLKVCORE_EN
        }
        /// <summary>
        /// GPX7 is the value getPhase1 passes to hw_getGPIO.
        /// </summary>
        public enum IOExtender
        {
            GPX7 = 28400000
        }
    }
}
