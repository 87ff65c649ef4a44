/*
 * Adapts the generic Mainboard interface to one board: each override either answers from fixed
 * data or forwards to a hardware service created in the constructor. Those services cover CPU
 * mailbox and MSR access, SuperIO sensors and fan curves, SMBus voltage regulators, the base
 * clock, DDR timings and BIOS settings. The constructor builds the lookup tables in vt, and
 * callers pass positions in those tables around: getters report a position through pos1, and
 * setVol turns a position back into a raw SMBus byte or a mailbox value. Hardware getters keep
 * their last reading in m_ fields and touch the hardware only when bHWAction is true and the
 * item's SystemInfor label is non-empty. Fan writers raise bsetFanControl while they program the
 * SuperIO, and fan readers wait or fall back to cached values until it clears.
 */
using ExtensionMethods;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace CommandCenter.MB.Z97
{
    /// <summary>
    /// An item counts as present only when SystemInfor returns a non-empty label for it. Table
    /// builders, getVol, setVol, getTemp, getPhase and the fan readers all test that label first,
    /// so clearing a label disables the item everywhere at once. Call getCPUCoreAndThreadNumber
    /// before the per-core methods, because they read the core count it caches.
    /// </summary>
    class MS7922 : Mainboard
    {
        /// <summary>
        /// Each service is created once in the constructor and kept for the object's lifetime. The
        /// CPU, DDR timing and uP1618 helpers receive these same instances, so all hardware access
        /// for the board goes through one set of service objects.
        /// </summary>
        private CommandCenter.Class.Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        private CommandCenter.Class.Class_MSISMBService Class_MSISMBService = null;
        private CommandCenter.Class.Class_PELRAVELClockService Class_PELRAVELClockService = null;
        private CommandCenter.Class.Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        private CommandCenter.Class.Class_MSICPUService Class_MSICPUService = null;
        private CommandCenter.Class.Class_MSIWMIService Cass_MSIWMIService = null;
        private CommandCenter.Class.Class_MSIDDRService Class_MSIDDRService = null;
        /// <summary>
        /// DDR timing handler. GetTimingValue, SetTimingValue, SetChannel, GetDDRData and the CR
        /// and GPURATIO branches of GetTimingRange forward to it, and DelayLoading fills its timing
        /// ranges as a separate step after construction.
        /// </summary>
        private CommandCenter.DDR.Timing.DDRTIMING ddrtiming = null;
        /// <summary>
        /// CPU model object that buildTable uses to fill the GPU ratio, ring ratio, CPU ratio and
        /// FSB tables; it shares the command and CPU services with this class.
        /// </summary>
        private CommandCenter.CPU.CPU CPU = null;
        /// <summary>
        /// Phase controller helper; checkCPUAutoPhase and setPhase1 call it with the CPU_PHASE
        /// slave address and the apsconfig bytes.
        /// </summary>
        private CommandCenter.UPI.uP1618 uP1618 = null;

        #region Device address
        /// <summary>
        /// SMBus slave addresses paired with port numbers per regulator. getVol and setVol pass the
        /// same numbers as literals rather than these members: 0x26 with ports 1, 2 and 3 for
        /// VDRAM, VPCH1P05 and VPCH1P5; 0x28 with ports 1, 2 and 3 for SAVREF, VTT and CPUVREF; and
        /// 0x20 with ports 1 and 2 for VREFCA and VREFCS. CPU_PHASE is the member the code reads,
        /// through the uP1618 calls. Several members share a number, which C# enums allow.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,

            VOL1_SLV = 0xFF,
            VOL1_PORT = 0xFF,

            VOL2_SLV = 0xFF,
            VOL2_PORT = 0xFF,

            VOL3_SLV = 0xFF,
            VOL3_PORT = 0xFF,

            VOL4_SLV = 0x26,
            VOL4_PORT = 0x02,

            VOL5_SLV = 0x26,
            VOL5_PORT = 0x03,

            VOL6_SLV = 0x26,
            VOL6_PORT = 0x01,

            REFVOL1_SLV = 0x28,
            REFVOL1_PORT = 0x03,

            REFVOL2_SLV = 0xFF,
            REFVOL2_PORT = 0xFF,

            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 0x01,

            REFVOL4_SLV = 0x28,
            REFVOL4_PORT = 0x02,

            REFVOL5_SLV = 0xFF,
            REFVOL5_PORT = 0xFF,

            REFVOL6_SLV = 0x20,
            REFVOL6_PORT = 0x01,

            REFVOL7_SLV = 0x20,
            REFVOL7_PORT = 0x02,

            CPU_PHASE = 0x8A,
            POWER_METER = 0xB4,

            POWERGEN = 0,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A
        }

        /// <summary>
        /// CPU DrMOS Temperature Definition
        /// </summary>
        enum DRMOSTEMP
        {
            /// <summary>
            /// DRMOS1 is 0x11 and each later member counts up by one, so DRMOS10 is 0x1A.
            /// </summary>
            DRMOS1 = 0x11,
            DRMOS2, DRMOS3, DRMOS4, DRMOS5, DRMOS6, DRMOS7, DRMOS8, DRMOS9, DRMOS10
	    }

        /// <summary>
        /// Rail codes 0x20 to 0x22 are passed to getPowerCardValue; getPowerCardWattValue(int) also
        /// switches on them to choose the per-rail formula.
        /// </summary>
        enum POWERCARD
        {
            V1 = 0x20,
            V2 = 0x21,
            V3 = 0x22
        }

        /// <summary>
        /// Warning limits in the same units as the vt voltage tables, whose entries are shown
        /// divided by 100000, so Vol1_Upper 230000 appears as 2.3000. IsWarningLevel compares a
        /// table entry with an Upper member, and getWarningLevel finds the table position nearest
        /// to one. FSB_Lower is the only Lower member either method reads.
        /// </summary>
        enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// Compared directly with vt.FSB entries, so an FSB entry above 103 or below 97 counts
            /// as a warning. getWarningLevel uses the positions of 97 and 103 as its range.
            /// </summary>
            FSB_Upper = 103,
            FSB_Lower = 97,

            Vol1_Upper = 230000,
            Vol1_Lower =  0,

            Vol2_Upper = 130000,
            Vol2_Lower =  0,

            Vol3_Upper = 120000,
            Vol3_Lower =  0,

            Vol4_Upper = 130000,
            Vol4_Lower =  0,

            Vol5_Upper = 180000,
            Vol5_Lower =  0,

            Vol6_Upper = 180000,
            Vol6_Lower =  0,

            /// <summary>
            /// Shared by the four DDRRef-based types VREF1 to VREF4.
            /// </summary>
            RefVol_Upper = 80000,
            RefVol_Lower =  0,

            RefVol5_Upper = 120000,
            RefVol5_Lower =  0,

            RefVol6_Upper = 200000,
            RefVol6_Lower =  0,

            RefVol7_Upper = 110000,
            RefVol7_Lower =  0,

            /// <summary>
            /// IsWarningLevel checks core and ring offsets against VolOffset1_Upper and the SA and
            /// IO offsets against VolOffset6_Upper. getWarningLevel uses VolOffset2_Upper and
            /// VolOffset4_Upper for the same groups. The paired members hold equal numbers, so both
            /// methods agree.
            /// </summary>
            VolOffset1_Upper = 5000,
            VolOffset1_Lower =  0,

            VolOffset2_Upper = 5000,
            VolOffset2_Lower =  0,

            VolOffset3_Upper = 10000,
            VolOffset3_Lower =  0,

            VolOffset4_Upper = 20000,
            VolOffset4_Lower =  0,

            VolOffset5_Upper = 20000,
            VolOffset5_Lower =  0,

            VolOffset6_Upper = 20000,
            VolOffset6_Lower =  0
        }
        #endregion}

        #region variable
        private const int VOLTAGE = 0;
        private const int OVERVOTAGE = 20000;   //200mV

        private const int VOLT_UNIT = 100000;   //100UV
        /// <summary>
        /// Used twice: buildVolTable1 spans VOLT_STEP * 0xE6 = 1840 steps, and the power card
        /// formulas multiply each raw reading by it before scaling.
        /// </summary>
        private const int VOLT_STEP = 8;

        /// <summary>
        /// Cached voltage settings in table units, where a value is shown divided by 100000. getVol
        /// replaces one only when bHWAction is true and the item's label is non-empty; otherwise it
        /// returns the value stored last, which starts at 0.
        /// </summary>
        private long m_Vol1,m_Vol2,m_Vol3,m_Vol4,m_Vol5,m_Vol6;
        private long m_RefVol1, m_RefVol2, m_RefVol3, m_RefVol4, m_RefVol5, m_RefVol6, m_RefVol7;
        private long m_VolOffset1, m_VolOffset2, m_VolOffset3, m_VolOffset4, m_VolOffset5, m_VolOffset6;
        /// <summary>
        /// Stored as GTDIV * clock / 2 * 100000, so getVol's final division by 100000 leaves GTDIV
        /// * clock / 2.
        /// </summary>
        private float m_GPUFrequency;

        /// <summary>
        /// Raw SuperIO readings for the sensor items of getVol, some already doubled. getVol
        /// multiplies them by 100 and then divides by 100000, so a stored 1200 is returned as 1.2.
        /// </summary>
        private float m_HWVol1, m_HWVol2, m_HWVol3, m_HWVol4, m_HWVol5, m_HWVol6, m_HWVol7;
        
        /// <summary>
        /// Results of the get...SensorVolt methods, already divided by 1000 and multiplied by the
        /// rail factor, kept for calls made with bHWAction false.
        /// </summary>
        private float m_CPUSensorVolt = 0f;
        private float m_33SensorVolt = 0f;
        private float m_5SensorVolt = 0f;
        private float m_12SensorVolt = 0f;
        private float m_GPUSensorVolt = 0f;
        /// <summary>
        /// m_CPUMutilper is written by both getCPUMutilper and getCPUsetMutilper, and
        /// m_RingMutilper by both getRingMutilper and getRingsetMutilper. A cached read therefore
        /// returns whichever member of the pair refreshed last.
        /// </summary>
        private float m_GTMutilper = 0f;
        private float m_RingMutilper = 0f;
        private float m_CPUMutilper = 0f;
        private int m_OCGenie = 0;
        /// <summary>
        /// Written only by getCPUCoreAndThreadNumber. getCoreTemperature, the turbo ratio methods,
        /// setCoreCPUMutilper and setCPUlimit pass m_CoreNo on, so they see 0 cores until that
        /// method has run.
        /// </summary>
        private int m_CoreNo = 0,m_ThreadNo = 0;
        private int m_CPUTemp = 0, m_SYSTemp = 0, m_NBTemp = 0;
        /// <summary>
        /// Filled by getTemp; each MOS entry receives a fixed number when refreshed rather than a
        /// reading.
        /// </summary>
        private int m_MOSTemp1 = 0,m_MOSTemp2 = 0,m_MOSTemp3 = 0,m_MOSTemp4 = 0,m_MOSTemp5 = 0,m_MOSTemp6 = 0,m_MOSTemp7 = 0,m_MOSTemp8 = 0,m_MOSTemp9 = 0,m_MOSTemp10 = 0;
        /// <summary>
        /// Last accepted RPM per fan. The readers keep the old value when a reading fails their
        /// range check or while bsetFanControl is set.
        /// </summary>
        private int m_CPUFan = 0,m_CPUFan2 = 0, m_SYSFan1 = 0, m_SYSFan2 = 0, m_SYSFan3 = 0, m_SYSFan4 = 0, m_SYSFan5 = 0;

        /// <summary>
        /// Regulator values read by the phase technology getters, each returned clamped to at least
        /// 0.
        /// </summary>
        private double m_Iin = 0, m_Iout = 0, m_Vin = 0, m_Vout = 0;
        /// <summary>
        /// LED states for getPhaseLED. m_Led2 comes from a GPIO output read, and the others are set
        /// to true when refreshed.
        /// </summary>
        private bool m_Led1 = false, m_Led2 = false, m_Led3 = false, m_Led4 = false, m_Led5 = false, m_Led6 = false, m_Led7 = false;
        /// <summary>
        /// Encoded phase states from getPhase. For PHASE1 the low nibble is the phase count that is
        /// shown; for the other phases the value shifted right by 4 indexes csPhase2To6. m_svid
        /// holds 0 or 2 for the SVID item.
        /// </summary>
        private int m_Phase1 = 0,m_Phase2 = 0,m_Phase3 = 0,m_Phase4 = 0,m_Phase5 = 0,m_Phase6 = 0,m_svid = 0;
 
        /// <summary>
        /// Display choices that getVolCount copies into csItem. buildTable fills them during
        /// construction with fan thresholds from 100 to 5000 rpm, fan control percentages, and Auto
        /// or Disable phase options.
        /// </summary>
        private List<string> csFanThreshold = new List<string>();
        private List<string> csFanCtl = new List<string>();
        private List<string> csPhase1 = new List<string>();
        private List<string> csPhase2To6 = new List<string>();
        private List<string> csRatio = new List<string>();

        /// <summary>
        /// Board id and version as passed to setMBID; this class only stores and returns them.
        /// </summary>
        private int MBID = 0;
        private int MBVER = 0;
        private string sMB = "";

        /// <summary>
        /// Fixed byte lists filled once in the constructor by buildPhaseLimit and buildPhaseConfig;
        /// apsconfig is passed to each uP1618 call.
        /// </summary>
        private List<byte> apslimit = new List<byte>();
        private List<byte> apsconfig = new List<byte>();

        /// <summary>
        /// Mode numbers kept by setGPMode and setOCMode. runGPMode acts on GPMode 0, 1 and 2 and
        /// leaves the hardware alone for any other number.
        /// </summary>
        private int GPMode = 0;
        private int OCMode = 0;

        /// <summary>
        /// Per-fan RPM limits. The list is empty until initFanLimit adds five entries, so
        /// getFanLimit and setFanLimit throw ArgumentOutOfRangeException before that.
        /// </summary>
        private List<int> FanLimit = new List<int>();
        /// <summary>
        /// Filled by the SuperIO service at the end of the constructor. The fan default methods
        /// read fixed positions from 0 to 49, so the list must hold at least 50 entries.
        /// </summary>
        private List<int> DefaultValue = new List<int>();
        /// <summary>
        /// Scratch list that the GetCurrentCore fallbacks clear and refill with turbo ratio limits.
        /// </summary>
        private List<int> TurboRatio = new List<int>();

        /// <summary>
        /// Busy flag raised by setFanControl and setFanTempControl2 for the duration of their
        /// SuperIO writes. While it is set, getFanControl and getFanTempControl2 wait in 50 ms
        /// steps, and getCPUFan to getSYSFan3 skip the hardware read and return their cached RPM.
        /// </summary>
        private bool bsetFanControl = false;

        /// <summary>
        /// Shared buffer passed by reference to every GetBIOS and GetBIOSB call.
        /// </summary>
        List<string> slTemp = new List<string>();
        /// <summary>
        /// vttVol is the SYSTEMINFOR id of a voltage whose label contains VTT, and vtt is its table
        /// position read at construction. Both stay -1 when no label in the VCC to VDRAM range
        /// matches, and runGPMode applies the voltage only when both are non-negative.
        /// </summary>
        private int vtt = -1;
        private int vttVol = -1;
        #endregion

        private string bios = "";

        /// <summary>
        /// The services are created first because the CPU, DDR timing and uP1618 helpers take them
        /// as arguments. The tables are built after that, since buildTable needs this.CPU. The VTT
        /// search follows the tables because getVol looks positions up in them.
        /// </summary>
        public MS7922(string _sMB)
        {
            sMB = _sMB;
            // The 0x5C and 0x5A arguments are the same numbers as HW_MONITOR2 and HW_MONITOR3 in
            // DEVICE_SLAVE_ADDRESS.
            Class_PELRAVELCommService = new Class.Class_PELRAVELCommService("INTEL", "Z97", 0, 0, 1, 0, 0, 0x5C, 0x5A, 4);
            Class_PELRAVELSuperIOService = new Class.Class_PELRAVELSuperIOService();
            Class_MSISMBService = new Class.Class_MSISMBService();
            Class_PELRAVELClockService = new Class.Class_PELRAVELClockService("ICCPROXY_9", "");
            Class_MSICPUService = new CommandCenter.Class.Class_MSICPUService();
            Class_MSIBIOSDataService = new CommandCenter.Class.Class_MSIBIOSDataService();
            Class_MSIDDRService = new CommandCenter.Class.Class_MSIDDRService();
            this.CPU = new CommandCenter.CPU.Intel.HaswellCPU.HaswellCPU(Class_PELRAVELCommService, Class_MSICPUService);
            // SystemInfor(CHIPSETVER) returns a fixed label and reads no table, so it can be
            // called here before the tables exist.
            ddrtiming = new CommandCenter.DDR.Timing.DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, SystemInfor((int)Mainboard.SYSTEMINFOR.CHIPSETVER), 4, false);
            uP1618 = new CommandCenter.UPI.uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);

            // Builds one table or display list for each SYSTEMINFOR value from 0 through VDRAM, on
            // thread-pool threads and in no fixed order. Parallel.For returns only after every
            // iteration has finished, so all tables exist before the VTT search below runs.
            Parallel.For(0, (int)Mainboard.SYSTEMINFOR.VDRAM + 1, (i) =>
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((Mainboard.SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
		    });

            // Looks for a voltage whose label contains VTT, ignoring case. If several match, the
            // last one wins, because each match overwrites vtt and vttVol.
            for (int i = (int)Mainboard.SYSTEMINFOR.VCC; i <= (int)Mainboard.SYSTEMINFOR.VDRAM; i++)
            {
                if (SystemInfor(i).ToUpper().IndexOf("VTT") > -1)
                {
                    // bHWAction true makes getVol read the hardware now, and the position it finds
                    // is stored in vtt so runGPMode can set that position again later.
                    getVol(i, ref vtt, true);
                    vttVol = i;
                }
            }

            // buildPhaseLimit and buildPhaseConfig append to their lists, so they run only here.
            buildPhaseLimit();
            buildPhaseConfig();
            // Snapshot of SuperIO defaults that the getDefault fan methods and GetDefaultFanMode
            // read by fixed index.
            Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref DefaultValue);

        }

        /// <summary>
        /// Builds the DDR timing ranges as a separate step after construction, so the constructor
        /// does not pay that cost.
        /// </summary>
        public override void DelayLoading()
        {
            ddrtiming.BuildTimingRange();
        }

        /// <summary>
        /// mbver defaults to 1 when the caller gives only an id.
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

        #region Build arrangement table
        /// <summary>
        /// Five fixed bytes. The list is appended to, not reset, so a second call would duplicate
        /// them.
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
        /// Three fixed bytes that checkCPUAutoPhase and setPhase1 hand to the uP1618 helper.
        /// </summary>
        private void buildPhaseConfig()
        {
            apsconfig.Add(0x45);
            apsconfig.Add(0x23);
            apsconfig.Add(0x01);
        }
        #endregion}

        #region Fan limit
        /// <summary>
        /// Adds five 1000 rpm entries in the order CPU 1, CPU 2, SYS 1, SYS 2, SYS 3, which is the
        /// fanid order getFanLimit and setFanLimit use. It appends without clearing, so a second
        /// call makes the list ten entries long.
        /// </summary>
        public override void initFanLimit()
        {
            FanLimit.Add(1000);//CPU FAN1
            FanLimit.Add(1000);//CPU FAN2
            FanLimit.Add(1000);//SYS FAN1
            FanLimit.Add(1000);//SYS FAN2
            FanLimit.Add(1000);//SYS FAN3
        }

        /// <summary>
        /// fanid must be 0 to 4 once initFanLimit has run; other values throw
        /// ArgumentOutOfRangeException from the List indexer.
        /// </summary>
        public override int getFanLimit(int fanid)
        {
            return FanLimit[fanid];
        }

        /// <summary>
        /// Overwrites an existing slot only and cannot add a fan, so initFanLimit must have run
        /// first.
        /// </summary>
        public override void setFanLimit(int fanid, int fanrpm)
        {
            FanLimit[fanid] = fanrpm;
        }
        #endregion}

        #region Ddr timing
        /// <summary>
        /// CR and GPURATIO ranges come from ddrtiming; every other timing id is answered by the DDR
        /// service. Both fill csItem and bDIMM through the ref parameters.
        /// </summary>
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            if (Timing == (int)SYSTEMINFOR.CR || Timing == (int)SYSTEMINFOR.GPURATIO)
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }

        /// <summary>
        /// Reads through ddrtiming's getHaswellTimingValue and returns its ToString form, so the
        /// text format follows that method's return type.
        /// </summary>
        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string ret = "";
            ret = ddrtiming.getHaswellTimingValue(Timing, Channel).ToString();
            return ret;
        }

        /// <summary>
        /// Stores the channel inside ddrtiming; the Channel arguments of the get and set timing
        /// methods are passed separately.
        /// </summary>
        public override void SetChannel(int iChannel)
        {
            ddrtiming.setchannel(iChannel);
        }

        /// <summary>
        /// value is passed as text; parsing and the register write happen inside ddrtiming.
        /// </summary>
        public override void SetTimingValue(int Timing, string value, int Channel = 0)
        {
            ddrtiming.setHaswellTimingValue(Timing, value, Channel);
        }

        public override ExtensionMethods.MyExtensions.DDRData GetDDRData(byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }
		#endregion}

        /// <summary>
        /// Reads the value at 0xFED15E00 through the command service. The low 4 bits become ratio,
        /// and bit 4 selects the formula. With bit 4 clear the result is (ratio * 2 * 13333 + 5) *
        /// blck / 10000, so ratio 8 at blck 100 gives 213333 * 100 / 10000 = 2133. With bit 4 set
        /// it is ratio * 2 * 10000 * blck / 10000, so ratio 10 at blck 100 gives 2000. The result
        /// is truncated toward zero.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int data = 0;
            data = Class_PELRAVELCommService.readMemory(0xFED15E00);
            int data1 = (data & 0x10) >> 4;
            data &= 0xF;
            ratio = data;
            if (data1 == 0)
                data = (int)System.Convert.ToDouble((data * 2 * 13333 + 5) * blck / 10000);
            else
                data = (int)System.Convert.ToDouble(data * 2 * 10000 * blck / 10000);
            return data;
        }

        /// <summary>
        /// The live clock and the cached multiplier are each cast to int before multiplying, so
        /// 99.8 and 35 give 99 * 35 = 3465. The multiplier is the cached value, so it is 0 until a
        /// getter has refreshed it with bHWAction true.
        /// </summary>
        public override int getCPUCoreFreq()
        {
            int cpuFreq = (int)getCPUClock() * (int)getCPUMutilper(false);
            return cpuFreq;
        }

        #region Get mutilper
        /// <summary>
        /// With bHWAction false this returns the cached value, which getCPUsetMutilper may also
        /// have written.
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
        /// Reads the set ring ratio into the cache it shares with getRingMutilper.
        /// </summary>
        public override float getRingsetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_RingMutilper = Class_MSICPUService.GetRingsetMutilper();
            }
            return m_RingMutilper;
        }

        /// <summary>
        /// Reads the current ring ratio into the same cache that getRingsetMutilper writes.
        /// </summary>
        public override float getRingMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_RingMutilper = Class_MSICPUService.getRingMutilper();
            }
            return m_RingMutilper;
        }

        /// <summary>
        /// Writes the command word 2147483920 with data 0 to MSR 0x150, then reads the MSR back and
        /// keeps its low 8 bits as the GT ratio. With bHWAction false the last such ratio is
        /// returned.
        /// </summary>
        public override float getGTSetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                UInt32 mailboxResult = 0;
                Class_PELRAVELCommService.writeMSR(0x150, 0, 2147483920);
                UInt32 VolOffset = Class_PELRAVELCommService.readMSR(0x150, ref mailboxResult);
                m_GTMutilper = VolOffset & 0xFF;
            }
            return m_GTMutilper;
        }

        /// <summary>
        /// Default values come from the CPU service by key name. value starts at 0 and is returned
        /// as the service leaves it.
        /// </summary>
        public override float getDefaultCPUMutilper()
        {
            float value = 0;
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref value);
            return value;
        }

        public override float getDefaultRingMutilper()
        {
            float value = 0;
            Class_MSICPUService.GetDefaultValue("GetRingsetMutilper", ref value);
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
        /// Same key lookup as the other defaults, using the MailBoxData_CPURatio key.
        /// </summary>
        public override float getDMailboxCPUMutilper()
        {
            float value = 0;
            Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref value);
            return value;
        }

        /// <summary>
        /// Appends one default limit per core using the keys Core1Raiolimit, Core2Raiolimit and so
        /// on, so 4 cores add four values. value is not cleared first, so callers pass an empty
        /// list to get a one-to-one mapping between positions and cores.
        /// </summary>
        public override void getDCPUlimit(ref List<float> value)
        {
            float tmp = 0;
            int CoreNo = 0, ThreadNo = 0;

            // Refreshes the core count, which also updates the m_CoreNo cache the other per-core
            // methods use.
            getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            for (int i = 0; i < CoreNo; i++)
            {
                Class_MSICPUService.GetDefaultValue("Core" + (i + 1) + "Raiolimit", ref tmp);
                value.Add(tmp);
            }
        }

        /// <summary>
        /// Fills both counts from the CPU service and caches them. bHWAction has no effect, so
        /// every call queries the service.
        /// </summary>
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }

        /// <summary>
        /// Uses the cached core count, so it asks for 0 cores until getCPUCoreAndThreadNumber has
        /// run.
        /// </summary>
        public override List<int> getCoreTemperature()
        {
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }

        /// <summary>
        /// The maximum turbo ratio comes back through value and is returned as uint, while
        /// TurboRatioLimit receives the per-core limits. bHWAction is passed on to the CPU service.
        /// </summary>
        public override UInt32 getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            int value = 0;
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref value, ref TurboRatioLimit, bHWAction);
            return (uint)value;
        }

        /// <summary>
        /// Fills TurboRatioLimit with the default per-core turbo ratios for m_CoreNo cores.
        /// </summary>
        public override void getDefaultCPUTurboRatio(ref List<int> TurboRatioLimit)
        {
            Class_MSICPUService.getDefaultCPUTurboRatio(m_CoreNo, ref TurboRatioLimit);
        }


        #endregion}

        public override double GetCurrentBaseClock()
        {
            return Class_PELRAVELClockService.GetCurrentBaseClock();
        }

        public override double GetCurrentFrequency()
        {
            return Class_PELRAVELClockService.GetCurrentFrequency();
        }

        /// <summary>
        /// Prefers the clock service's live per-core ratios. When the service returns a failed
        /// read, the list is rebuilt from turbo ratio limits read fresh from the CPU with bHWAction
        /// true.
        /// </summary>
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> CurrentCoreRatio = new List<double>();
            CurrentCoreRatio = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);
            // An empty list or a negative first entry is treated as a failed read and triggers the
            // fallback below.
            if (CurrentCoreRatio.Count == 0 || CurrentCoreRatio[0] < 0)
            {
                CurrentCoreRatio.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                // TurboRatio entries 0 to 7 are copied in core order, each behind its own count
                // test. TurboRatio must hold as many entries as those tests admit, or the indexer
                // throws.
                if (iCoreNo > 0)
                    CurrentCoreRatio.Add(TurboRatio[0]);
                if (iCoreNo > 1)
                    CurrentCoreRatio.Add(TurboRatio[1]);
                if (iCoreNo > 2)
                    CurrentCoreRatio.Add(TurboRatio[2]);
                if (iCoreNo > 3)
                    CurrentCoreRatio.Add(TurboRatio[3]);

                if (iCoreNo > 4)
                    CurrentCoreRatio.Add(TurboRatio[4]);
                if (TurboRatio.Count > 5)
                    CurrentCoreRatio.Add(TurboRatio[5]);
                if (iCoreNo > 6)
                    CurrentCoreRatio.Add(TurboRatio[6]);
                if (iCoreNo > 7)
                    CurrentCoreRatio.Add(TurboRatio[7]);
            }
            return CurrentCoreRatio;
        }

        /// <summary>
        /// Same fallback as GetCurrentCoreRatio, except that each turbo ratio is multiplied by the
        /// base clock, so ratio 40 at 100 gives 4000. getCPUClock ignores its flag, so each term
        /// queries the clock service.
        /// </summary>
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> CurrentCoreRatio = new List<double>();
            CurrentCoreRatio = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);
            if (CurrentCoreRatio.Count == 0 || CurrentCoreRatio[0] < 0)
            {
                CurrentCoreRatio.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (iCoreNo > 0)
                    CurrentCoreRatio.Add(TurboRatio[0] * getCPUClock(true));
                if (iCoreNo > 1)
                    CurrentCoreRatio.Add(TurboRatio[1] * getCPUClock());
                if (iCoreNo > 2)
                    CurrentCoreRatio.Add(TurboRatio[2] * getCPUClock());
                if (iCoreNo > 3)
                    CurrentCoreRatio.Add(TurboRatio[3] * getCPUClock());

                if (iCoreNo > 4)
                    CurrentCoreRatio.Add(TurboRatio[4] * getCPUClock());
                if (TurboRatio.Count > 5)
                    CurrentCoreRatio.Add(TurboRatio[5] * getCPUClock());
                if (iCoreNo > 6)
                    CurrentCoreRatio.Add(TurboRatio[6] * getCPUClock());
                if (iCoreNo > 7)
                    CurrentCoreRatio.Add(TurboRatio[7] * getCPUClock());
            }
            return CurrentCoreRatio;
        }

        public override long checkOVSwitch()
        {
            return 0;
        }

        /// <summary>
        /// Returns 0, so getVol's VCORE reading equals getVCoreOffset alone.
        /// </summary>
        public override long getVCoreVID()
        {
            return 0;
        }

        #region Voltage List
        /// <summary>
        /// Reads mailbox command 0x10 for domain 0 and converts the raw value to table units: raw /
        /// 1024 is rounded to 4 decimals and multiplied by 100000. Raw 1024 gives (10000 + 5) / 10
        /// = 1000 after truncation, then 100000, shown as 1.0000.
        /// </summary>
        public override long getVCoreOffset()
        {
            long valOffsetACBit = 0;
            int mailboxResult = 0;
            Class_MSICPUService.getMailBoxData(0x10, 0, ref mailboxResult);

            // Raw 0 becomes -1, which skips the conversion and matches the -1 Auto entry at the
            // start of the Vol2 table. Other values are clamped to 819..1843, which convert to
            // 80000 and 180000 (0.8000 and 1.8000).
            valOffsetACBit = (mailboxResult == 0) ? -1 : (mailboxResult < 819) ? 819 : (mailboxResult > 1843) ? 1843 : mailboxResult;

            if (valOffsetACBit >= 0)
            {
                double tmp = Convert.ToDouble(valOffsetACBit) / 1024;
                valOffsetACBit = (int)((tmp * 10000 + 5) / 10);
            }
            return (valOffsetACBit >= 0) ? valOffsetACBit * 100 : valOffsetACBit;
        }

        /// <summary>
        /// Returns the same reading as getSVIDOffset.
        /// </summary>
        public override long getSVIDMaxVol()
        {
            return getSVIDOffset();
        }

        /// <summary>
        /// Reads mailbox command 0x12 for domain 0. Raw values below 1229 are replaced by 1843 and
        /// values above 3112 are capped at 3112, then converted as in getVCoreOffset. Raw 3112
        /// gives 3.0390625, then (30390.6 + 5) / 10 = 3039 after truncation, then 303900, shown as
        /// 3.0390. The replacement 1843 gives 180000.
        /// </summary>
        public override long getSVIDOffset()
        {
            long valOffsetACBit = 0;
            int mailboxResult = 0;
            Class_MSICPUService.getMailBoxData(0x12, 0, ref mailboxResult);

            valOffsetACBit = (mailboxResult < 1229) ? 1843 : (mailboxResult > 3112) ? 3112 : mailboxResult;

            double tmp = Convert.ToDouble(valOffsetACBit) / 1024;
            valOffsetACBit = (int)((tmp * 10000 + 5) / 10);

            return valOffsetACBit * 100;
        }

        /// <summary>
        /// Same conversion as getVCoreOffset for mailbox domain 2. getVol uses it for VRING, so raw
        /// 0 lands on the Auto entry of Vol3.
        /// </summary>
        public override long getRingOffset()
        {
            long valOffsetACBit = 0;
            int mailboxResult = 0;
            Class_MSICPUService.getMailBoxData(0x10, 2, ref mailboxResult);

            valOffsetACBit = (mailboxResult == 0) ? -1 : (mailboxResult < 819) ? 819 : (mailboxResult > 1843) ? 1843 : mailboxResult;

            if (valOffsetACBit >= 0)
            {
                double tmp = Convert.ToDouble(valOffsetACBit) / 1024;
                valOffsetACBit = (int)((tmp * 10000 + 5) / 10);
            }
            return (valOffsetACBit >= 0) ? valOffsetACBit * 100 : valOffsetACBit;
        }

        /// <summary>
        /// Same conversion for mailbox domain 1. getVol uses it for VTT2 and matches the result
        /// against DDRRef5, whose first entry is -1.
        /// </summary>
        public override long getGTOffset()
        {
            long valOffsetACBit = 0;
            int mailboxResult = 0;
            Class_MSICPUService.getMailBoxData(0x10, 1, ref mailboxResult);

            valOffsetACBit = (mailboxResult == 0) ? -1 : (mailboxResult < 819) ? 819 : (mailboxResult > 1843) ? 1843 : mailboxResult;

            if (valOffsetACBit >= 0)
            {
                double tmp = Convert.ToDouble(valOffsetACBit) / 1024;
                valOffsetACBit = (int)((tmp * 10000 + 5) / 10);
            }
            return (valOffsetACBit >= 0) ? valOffsetACBit * 100 : valOffsetACBit;
        }
        #endregion}

        /// <summary>
        /// Fetches the raw offset for a domain and converts it to table units. The domain numbers
        /// getVol passes are 0 for ACCORE, 2 for ACRING, 1 for ACGT, 3 for ACSA, 4 for ACIOA and 5
        /// for ACIOD. Raw 51 gives 0.0498, then (498.0 + 5) / 10 = 50, then 5000. A negative raw
        /// value skips the conversion and is only multiplied by 100, so -1 becomes -100.
        /// </summary>
        public override long getVolOffset(int Vol)
        {
            long valOffsetACBit = 0;
            int mailboxResult = 0;
            Class_MSICPUService.getMailBoxOffsetData(Vol, ref mailboxResult);
            valOffsetACBit = mailboxResult;

            if (valOffsetACBit >= 0)
            {
                double tmp = Convert.ToDouble(valOffsetACBit) / 1024;
                valOffsetACBit = (int)((tmp * 10000 + 5) / 10);
            }
            return valOffsetACBit * 100;
        }

        public override long checkCPUOVSwitch()
        {
            return 0;
        }

        /// <summary>
        /// Returns the cached temperature for the requested item, refreshing it first when
        /// bHWAction is true and the item has a label. CPU core and throttling temperatures are
        /// always read live, NB temperature is always 0, and unlisted ids return 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int value = 0;
            switch ((Mainboard.SYSTEMINFOR)Temp)
            {
                case Mainboard.SYSTEMINFOR.CPUTEMPERATURE:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.CPUTEMPERATURE) != "")
                    {
                        m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(0xF0);
                        // A SuperIO reading of 0 or 0xFF is treated as no data, and the value
                        // becomes Tjmax minus the core reading from the CPU service instead.
                        if (m_CPUTemp == 0 || m_CPUTemp == 0xFF)
                            m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                    }
                    value = m_CPUTemp;
                    break;
                case Mainboard.SYSTEMINFOR.SYSTEMPERATURE:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SYSTEMPERATURE) != "")
                    {
                        int tmp = Class_PELRAVELSuperIOService.hw_GetnVolt(0x90);
                        // Readings of 0xFF or more are dropped and the previous temperature is
                        // kept.
                        m_SYSTemp = (tmp < 0xFF) ? tmp : m_SYSTemp;
                    }
                    value = m_SYSTemp;
                    break;
                case Mainboard.SYSTEMINFOR.NBTEMPERATURE:
                    value = 0;
                    break;
                case Mainboard.SYSTEMINFOR.CPUCORETEMPERATURE:
                    value = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case Mainboard.SYSTEMINFOR.CPUCORETHROTTLINGTEMPERATURE:
                    value = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                // When refreshed, the MOS items store fixed numbers, 20 for MOS 1 rising by 5 to
                // 65 for MOS 10; no hardware is read.
                case Mainboard.SYSTEMINFOR.MOSTEMPERATURE1:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.MOSTEMPERATURE1) != "")
                        m_MOSTemp1 = 20;
                    value = m_MOSTemp1;
                    break;
                case Mainboard.SYSTEMINFOR.MOSTEMPERATURE2:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.MOSTEMPERATURE2) != "")
                        m_MOSTemp2 = 25;
                    value = m_MOSTemp2;
                    break;
                case Mainboard.SYSTEMINFOR.MOSTEMPERATURE3:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.MOSTEMPERATURE3) != "")
                        m_MOSTemp3 = 30;
                    value = m_MOSTemp3;
                    break;
                case Mainboard.SYSTEMINFOR.MOSTEMPERATURE4:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.MOSTEMPERATURE4) != "")
                        m_MOSTemp4 = 35;
                    value = m_MOSTemp4;
                    break;
                case Mainboard.SYSTEMINFOR.MOSTEMPERATURE5:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.MOSTEMPERATURE5) != "")
                        m_MOSTemp5 = 40;
                    value = m_MOSTemp5;
                    break;
                case Mainboard.SYSTEMINFOR.MOSTEMPERATURE6:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.MOSTEMPERATURE6) != "")
                        m_MOSTemp6 = 45;
                    value = m_MOSTemp6;
                    break;
                case Mainboard.SYSTEMINFOR.MOSTEMPERATURE7:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.MOSTEMPERATURE7) != "")
                        m_MOSTemp7 = 50;
                    value = m_MOSTemp7;
                    break;
                case Mainboard.SYSTEMINFOR.MOSTEMPERATURE8:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.MOSTEMPERATURE8) != "")
                        m_MOSTemp8 = 55;
                    value = m_MOSTemp8;
                    break;
                case Mainboard.SYSTEMINFOR.MOSTEMPERATURE9:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.MOSTEMPERATURE9) != "")
                        m_MOSTemp9 = 60;
                    value = m_MOSTemp9;
                    break;
                case Mainboard.SYSTEMINFOR.MOSTEMPERATURE10:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.MOSTEMPERATURE10) != "")
                        m_MOSTemp10 = 65;
                    value = m_MOSTemp10;
                    break;
            }
            return value;
        }

        /// <summary>
        /// Fills csItem with the display strings for an item's table and returns the number of
        /// voltage or ratio entries. Voltages are shown divided by 100000 with four decimals, so
        /// 120000 becomes 1.2000, and a -1 entry becomes Auto where the table has one. The PLL, fan
        /// and phase cases fill csItem but leave count at 0.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            // csItem is cleared first, so the caller's list holds only this item's choices.
            // Inserting at i into a list of length i appends.
            csItem.Clear();
            int count = 0;
            string sTemp;

            switch ((Mainboard.SYSTEMINFOR)Vol)
            {
                case Mainboard.SYSTEMINFOR.GPURATIO:
                    count = vt.GPURatio.Count();
                    for (int i = 0; i < count; i++)
                    {
                        sTemp = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, sTemp);
                    }
                    break;
                case Mainboard.SYSTEMINFOR.PLLOVERRIDE:
                    for (int i = 0; i < vt.PLLOverride.Count(); i++)
                    {
                        csItem.Insert(i, vt.PLLOverride[i]);
                    }
                    break;
                case Mainboard.SYSTEMINFOR.RINGRATIO:
                    count = vt.RingRatio.Count();
                    for (int i = 0; i < count; i++)
                    {
                        // -1 marks the Auto entry at the start of the ring ratio table.
                        if (vt.RingRatio[i] == -1) 
                            sTemp = "Auto";
                        else 
                            sTemp = string.Format("{0:0.0}", vt.RingRatio[i]);
                        csItem.Insert(i, sTemp);
                    }
                    break;
                case Mainboard.SYSTEMINFOR.CPUMULTIPLER:
                    count = vt.Multiplier.Count();
                    for (int i = 0; i < count; i++)
                    {
                        sTemp = string.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, sTemp);
                    }
                    break;
                case Mainboard.SYSTEMINFOR.FSB:
                    count = vt.FSB.Count();
                    for (int i = 0; i < count; i++)
                    {
                        sTemp = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, sTemp);
                    }
                    break;
                // Vol1 starts at 120000, so its first choice shows as 1.2000 and no entry shows as
                // Auto.
                case Mainboard.SYSTEMINFOR.VCC:
                    count = vt.Vol1.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.Vol1[i] == -1)
                            sTemp = "Auto";
                        else
                            sTemp = string.Format("{0:0.0000}", vt.Vol1[i] / (double)100000);
                        csItem.Insert(i, sTemp);
                    }
                    break;
                case Mainboard.SYSTEMINFOR.VCORE:
                    count = vt.Vol2.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.Vol2[i] == -1) 
                            sTemp = "Auto";
                        else 
                            sTemp = string.Format("{0:0.0000}", vt.Vol2[i] / (double)100000);
                        csItem.Insert(i, sTemp);
                    }
                    break;
                case Mainboard.SYSTEMINFOR.VRING:
                    count = vt.Vol3.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.Vol3[i] == -1) 
                            sTemp = "Auto";
                        else 
                            sTemp = string.Format("{0:0.0000}", vt.Vol3[i] / (double)100000);
                        csItem.Insert(i, sTemp);
                    }
                    break;
                // The PCH and DRAM choices appear in table position order, which follows the
                // ToSMBVal lists rather than the order of the raw bytes.
                case Mainboard.SYSTEMINFOR.VPCH1P05:
                    count = vt.Vol4.Count();
                    for (int i = 0; i < count; i++)
                    {
                        sTemp = string.Format("{0:0.0000}", vt.Vol4[i] / (double)100000);
                        csItem.Insert(i, sTemp);
                    }
                    break;
                case Mainboard.SYSTEMINFOR.VPCH1P5:
                    count = vt.Vol5.Count();
                    for (int i = 0; i < count; i++)
                    {
                        sTemp = string.Format("{0:0.0000}", vt.Vol5[i] / (double)100000);
                        csItem.Insert(i, sTemp);
                    }
                    break;
                case Mainboard.SYSTEMINFOR.VDRAM:
                    count = vt.Vol6.Count();
                    for (int i = 0; i < count; i++)
                    {
                        sTemp = string.Format("{0:0.0000}", vt.Vol6[i] / (double)100000);
                        csItem.Insert(i, sTemp);
                    }
                    break;
                // The four DDR reference items share one table, so they offer identical choices.
                case Mainboard.SYSTEMINFOR.CPUVREF:
                case Mainboard.SYSTEMINFOR.SAVREF:
                case Mainboard.SYSTEMINFOR.MCHVREF:
                case Mainboard.SYSTEMINFOR.VTT:
                    count = vt.DDRRef.Count();
                    for (int i = 0; i < count; i++)
                    {
                        sTemp = string.Format("{0:0.0000}", vt.DDRRef[i] / (double)100000);
                        csItem.Insert(i, sTemp);
                    }
                    break;
                case Mainboard.SYSTEMINFOR.VTT2:
                    count = vt.DDRRef5.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if(vt.DDRRef5[i] == -1) 
                            sTemp = "Auto";
                        else 
                            sTemp = string.Format("{0:0.0000}", vt.DDRRef5[i] / (double)100000);
                        csItem.Insert(i, sTemp);
                    }
                    break;
                case Mainboard.SYSTEMINFOR.VREFCA:
                    count = vt.DDRRef6.Count();
                    for (int i = 0; i < count; i++)
                    {
                        sTemp = string.Format("{0:0.0000}", vt.DDRRef6[i] / (double)100000);
                        csItem.Insert(i, sTemp);
                    }
                    break;
                case Mainboard.SYSTEMINFOR.VREFCS:
                    count = vt.DDRRef7.Count();
                    for (int i = 0; i < count; i++)
                    {
                        sTemp = string.Format("{0:0.0000}", vt.DDRRef7[i] / (double)100000);
                        csItem.Insert(i, sTemp);
                    }
                    break;
                // All six offset items display VolOffset1. Its entries equal those of the other
                // five offset tables: 0 to 99000 in steps of 100, shown as 0.0000 to 0.9900.
                case Mainboard.SYSTEMINFOR.ACCORE:
                case Mainboard.SYSTEMINFOR.ACRING:
                case Mainboard.SYSTEMINFOR.ACGT:
                case Mainboard.SYSTEMINFOR.ACSA:
                case Mainboard.SYSTEMINFOR.ACIOA:
                case Mainboard.SYSTEMINFOR.ACIOD:
                    count = vt.VolOffset1.Count();
                    for (int i = 0; i < count; i++)
                    {
                        sTemp = string.Format("{0:0.0000}", vt.VolOffset1[i] / (double)100000);
                        csItem.Insert(i, sTemp);
                    }
                    break;
                // Threshold, phase and fan control lists are copied as buildTable prepared them;
                // count stays 0 for these cases.
                case Mainboard.SYSTEMINFOR.FAN_LIMIT_SET:
                    for (int i = 0; i < csFanThreshold.Count; i++) csItem.Insert(i, csFanThreshold[i]);
                    break;
                case Mainboard.SYSTEMINFOR.PHASE1_DISABLE:
                    for (int i = 0; i < csPhase1.Count; i++) csItem.Insert(i, csPhase1[i]);
                    break;
                case Mainboard.SYSTEMINFOR.PHASE2_DISABLE:
                case Mainboard.SYSTEMINFOR.PHASE3_DISABLE:
                case Mainboard.SYSTEMINFOR.PHASE4_DISABLE:
                case Mainboard.SYSTEMINFOR.PHASE5_DISABLE:
                case Mainboard.SYSTEMINFOR.PHASE6_DISABLE:
                    for (int i = 0; i < csPhase2To6.Count; i++) csItem.Insert(i, csPhase2To6[i]);
                    break;
                case Mainboard.SYSTEMINFOR.CPU_FAN_CONTROL:
                case Mainboard.SYSTEMINFOR.CPU_FAN2_CONTROL:
                case Mainboard.SYSTEMINFOR.SYS_FAN_CONTROL1:
                case Mainboard.SYSTEMINFOR.SYS_FAN_CONTROL2:
                case Mainboard.SYSTEMINFOR.SYS_FAN_CONTROL3:
                case Mainboard.SYSTEMINFOR.SYS_FAN_CONTROL4:
                    for (int i = 0; i < csFanCtl.Count; i++) 
                        csItem.Insert(i, csFanCtl[i]);
                    break;
            }
            return count;
        }

        /// <summary>
        /// Always queries the clock service; bHWAction has no effect.
        /// </summary>
        public override double getCPUClock(bool bHWAction = false)
        {
            double value = 0;
            value = Class_PELRAVELClockService.GetClockValue();
            return value;
        }

        /// <summary>
        /// Passes fsb to the clock service with an empty second argument and always returns false.
        /// The blck argument is not passed on.
        /// </summary>
        public override bool setCPUClock(double fsb, string blck = "")
        {
            Class_PELRAVELClockService.SetClockValue(fsb, "");
            return false;
        }

        /// <summary>
        /// SetByBios is passed through to the CPU service unchanged.
        /// </summary>
        public override void setCPUMutilper(float value, bool SetByBios = false)
        {
            Class_MSICPUService.setCPUMutilper(value, SetByBios);
        }

        public override void setRingMutilper(float value)
        {
            Class_MSICPUService.setRingMutilper(value);
        }

        /// <summary>
        /// Passes the cached core count, so getCPUCoreAndThreadNumber must have run for the ratios
        /// to reach any core.
        /// </summary>
        public override void setCoreCPUMutilper(List<float> ratio)
        {
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }

        /// <summary>
        /// Sends the read command word 0x80000010 through MSR 0x150, clears the low 8 bits of the
        /// result and writes it back with command word 0x80000011. The word written therefore has 0
        /// in its lowest byte.
        /// </summary>
        public override void setCPUMutilperMailbox(float value)
        {
            UInt32 CPURatio = 0;
            UInt32 mailboxResult = 0;

            Class_PELRAVELCommService.writeMSR(0x150, 0, 0x80000010);
            CPURatio = Class_PELRAVELCommService.readMSR(0x150, ref mailboxResult);
            CPURatio &= 0xFFFFFF00;
            Class_PELRAVELCommService.writeMSR(0x150, CPURatio, 0x80000011);
        }

        /// <summary>
        /// Uses the cached core count, like setCoreCPUMutilper.
        /// </summary>
        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }

        /// <summary>
        /// Returns the cached RPM. A live read happens only when no fan write is in progress,
        /// bHWAction is true and the fan has a label. Readings of 17476 or more are discarded and
        /// the previous RPM is kept.
        /// </summary>
        public override int getCPUFan(bool bHWAction = false)
        {
            int value = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_FAN_CONTROL) != "")
                {
                    // Channel numbers used by the fan readers: 194 for CPU 1, 192 for CPU 2, 198
                    // for SYS 1, 196 for SYS 2 and 200 for SYS 3.
                    value = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(194);
                    if (value < 17476)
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
                if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_FAN2_CONTROL) != "")
                {
                    value = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(192);
                    if (value < 17476)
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
                if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SYS_FAN_CONTROL1) != "")
                {
                    value = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(198);
                    if (value < 17476)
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
                if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SYS_FAN_CONTROL2) != "")
                {
                    value = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(196);
                    if (value < 17476)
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
                if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SYS_FAN_CONTROL3) != "")
                {
                    value = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(200);
                    if (value < 17476)
                        m_SYSFan3 = value;
                }
            }
            return m_SYSFan3;
        }

        /// <summary>
        /// Unlike the other fan readers, this one ignores bsetFanControl, stores any reading and
        /// filters only on return: a value above 17476 reads as 0, while 17476 itself passes.
        /// Channel 0xC0 is 192, the same channel getCPUFan2 reads.
        /// </summary>
        public override int getSYSFan4(bool bHWAction = false)
        {
             if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SYS_FAN_CONTROL4) != "")
                 m_SYSFan4 = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
             return (m_SYSFan4 > 17476) ? 0 : m_SYSFan4;
        }

        /// <summary>
        /// Always sets and returns 0.
        /// </summary>
        public override int getSYSFan5(bool bHWAction = false)
        {
            return m_SYSFan5 = 0;
        }

        /// <summary>
        /// Returns an item's value divided by 100000 and sets pos1 to its table position. pos1 is
        /// reset to 0 first, so a cached call (bHWAction false) or an item without a label reports
        /// position 0 whatever the cached value. Regulator items read an SMBus byte and map it
        /// through a ToSMBVal table. Mailbox items snap the reading to the nearest table entry with
        /// GetVoltageDiscount. Sensor items return SuperIO readings, and unlisted ids return 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float value = 0f;
            pos1 = 0;
            switch ((Mainboard.SYSTEMINFOR)Vol)
            {
                // GT frequency comes out as GTDIV * clock / 2 once the scaling cancels, so GTDIV
                // 24 at clock 100 returns 1200. A clock of 0 is replaced by 100 so that the result
                // does not collapse to 0.
                case Mainboard.SYSTEMINFOR.GT_FREQUENCY:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.GT_FREQUENCY) != "")
                    {
                        int GTDIV = 0;
                        GTDIV = Class_PELRAVELCommService.readMemory(0xFED15949);
                        double tmpFreq = (getCPUClock(true) == 0)? 100: getCPUClock();
                        m_GPUFrequency = GTDIV * (float)((tmpFreq)/2) * 100000;
                    }
                    value = m_GPUFrequency;
                    break;
                // The GPU ratio position is looked up from the same address the frequency case
                // reads. The position goes out through pos1, and the returned float is that
                // position divided by 100000.
                case Mainboard.SYSTEMINFOR.GPURATIO:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.GT_FREQUENCY) != "")
                    {
                        int GTDIV = 0;
                        GTDIV = Class_PELRAVELCommService.readMemory(0xFED15949);
                        pos1 = vt.GPURatio.IndexOf(GTDIV);
                    }
                    value = pos1;
                    break;
                // A set ring ratio of 0 or 80 is mapped to -1, the Auto entry, before the lookup.
                // Any other ratio is searched as is, and pos1 is -1 when it is not in the table.
                case Mainboard.SYSTEMINFOR.RINGRATIO:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.RINGRATIO) != "")
                    {
                        float tmp = getRingsetMutilper(true);
                        float tmpValue = ((tmp == 0) || (tmp == 80)) ? -1f : tmp;
                        pos1 = vt.RingRatio.IndexOf(tmpValue);
                    }
                    value = pos1;
                    break;
                // The SVID reading is snapped to the closest Vol1 entry and then replaced by that
                // entry. For example, 180040 becomes position 600 and 180000, returned as 1.8.
                case Mainboard.SYSTEMINFOR.VCC:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.VCC) != "")
                    {
                        m_Vol1 = getSVIDOffset();
                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                        if ((pos1 >= 0) && (pos1 < vt.Vol1.Count))
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    value = m_Vol1;
                    break;
                // VID is 0 here, so the reading is the offset alone. A raw 0 offset arrives as -1
                // and snaps to the Auto entry at position 0, and the returned value is -1 /
                // 100000.
                case Mainboard.SYSTEMINFOR.VCORE:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.VCORE) != "")
                    {
                        m_Vol2 = getVCoreVID() + getVCoreOffset();
                        pos1 = vt.Vol2.IndexOf(vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First());
                        if ((pos1 >= 0) && (pos1 < vt.Vol2.Count))
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    value = m_Vol2;
                    break;
                case Mainboard.SYSTEMINFOR.VRING:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.VRING) != "")
                    {
                        m_Vol3 = getRingOffset();
                        pos1 = vt.Vol3.IndexOf(vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, p)).First());
                        if ((pos1 >= 0) && (pos1 < vt.Vol3.Count))
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    value = m_Vol3;
                    break;
                // The byte from slave 0x26 port 2 is looked up in Vol4ToSMBVal: 0x05 is position
                // 40 and 110000 (1.1), and 0x82 is position 33 and 103000 (1.03). 0x40 is read as
                // 0 and so shows the 105000 default. A byte missing from the table leaves pos1 at
                // -1 and keeps the cached value.
                case Mainboard.SYSTEMINFOR.VPCH1P05:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.VPCH1P05) != "")
                    {
                        // Convert.ToByte throws OverflowException if ByteRead returns a value
                        // outside 0 to 255.
                        byte bPCH10 = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x02));
                        if (bPCH10 == 0x40)
                            bPCH10 = 0;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(bPCH10);
                        if ((pos1 >= 0) && (pos1 < vt.Vol4.Count()))
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    value = m_Vol4;
                    break;
                // Same scheme on port 3 with the Vol5 tables: byte 0x00 is position 70 and 150000,
                // and bytes 198 down to 129 give 80000 to 149000.
                case Mainboard.SYSTEMINFOR.VPCH1P5:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.VPCH1P5) != "")
                    {
                        byte bPCH15 = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x03));
                        if (bPCH15 == 0x40)
                            bPCH15 = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(bPCH15);
                        if ((pos1 >= 0) && (pos1 < vt.Vol5.Count()))
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    value = m_Vol5;
                    break;
                // Same scheme on port 1 with the Vol6 tables: byte 0x00 is position 126 and
                // 150000, and bytes 254 down to 129 give 24000 to 149000.
                case Mainboard.SYSTEMINFOR.VDRAM:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.VDRAM) != "")
                    {
                        byte bDram = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x01));
                        if (bDram == 0x40)
                            bDram = 0;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(bDram);
                        if ((pos1 >= 0) && (pos1 < vt.Vol6.Count()))
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    value = m_Vol6;
                    break;
                // The DDR reference items read slave 0x28 (ports 3, 1 and 2 for CPUVREF, SAVREF
                // and VTT) and share the DDRRef tables. Byte 0x00 is position 126 and 75000; byte
                // 129 is position 127 and 75500.
                case Mainboard.SYSTEMINFOR.CPUVREF:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.CPUVREF) != "")
                    {
                        byte bCPUVREF = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x03));
                        if (bCPUVREF == 0x40)
                            bCPUVREF = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(bCPUVREF);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count()))
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    value = m_RefVol1;
                    break;
                case Mainboard.SYSTEMINFOR.MCHVREF:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.MCHVREF) != "")
                    {
                        byte bMCHVREF = Convert.ToByte(Class_MSISMBService.ByteRead(0xFF, 0xFF));
                        if (bMCHVREF == 0x40)
                            bMCHVREF = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(bMCHVREF);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count()))
                            m_RefVol2 = vt.DDRRef[pos1];
                    }
                    value = m_RefVol2;
                    break;
                case Mainboard.SYSTEMINFOR.SAVREF:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SAVREF) != "")
                    {
                        byte bSAVREF = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x01));
                        if (bSAVREF == 0x40)
                            bSAVREF = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(bSAVREF);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count()))
                            m_RefVol3 = vt.DDRRef[pos1];
                    }
                    value = m_RefVol3;
                    break;
                case Mainboard.SYSTEMINFOR.VTT:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.VTT) != "")
                    {
                        byte bSAVREF = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x02));
                        if (bSAVREF == 0x40)
                            bSAVREF = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(bSAVREF);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count()))
                            m_RefVol4 = vt.DDRRef[pos1];
                    }
                    value = m_RefVol4;
                    break;
                // GT voltage comes from the mailbox GT domain and is snapped to the nearest
                // DDRRef5 entry; a raw 0 lands on the -1 Auto entry at position 0.
                case Mainboard.SYSTEMINFOR.VTT2:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.VTT2) != "")
                    {
                        m_RefVol5 = getGTOffset();
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef5.Count))
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    value = m_RefVol5;
                    break;
                // VREFCA and VREFCS read slave 0x20 ports 1 and 2 and, unlike the other SMBus
                // items, do not treat 0x40 as 0. Byte 0x0A gives position 10, which is 190000 for
                // VREFCA and 100000 for VREFCS.
                case Mainboard.SYSTEMINFOR.VREFCA:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.VREFCA) != "")
                    {
                        byte bSAVREF = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x01));
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(bSAVREF);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef6.Count()))
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    value = m_RefVol6;
                    break;
                case Mainboard.SYSTEMINFOR.VREFCS:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.VREFCS) != "")
                    {
                        byte bSAVREF = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x02));
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(bSAVREF);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef7.Count()))
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    value = m_RefVol7;
                    break;
                // Offsets are whole multiples of 100, so IndexOf finds position offset / 100
                // directly: 5000 gives position 50. An offset above 99000 or below 0 gives -1.
                case Mainboard.SYSTEMINFOR.ACCORE:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.ACCORE) != "")
                    {
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    value = m_VolOffset1;
                    break;
                case Mainboard.SYSTEMINFOR.ACRING:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.ACRING) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    value = m_VolOffset2;
                    break;
                case Mainboard.SYSTEMINFOR.ACGT:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.ACGT) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    value = m_VolOffset3;
                    break;
                case Mainboard.SYSTEMINFOR.ACSA:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.ACSA) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    value = m_VolOffset4;
                    break;
                case Mainboard.SYSTEMINFOR.ACIOA:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.ACIOA) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    value = m_VolOffset5;
                    break;
                case Mainboard.SYSTEMINFOR.ACIOD:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.ACIOD) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    value = m_VolOffset6;
                    break;
                // Sensor items return the SuperIO reading divided by 1000, through the * 100 here
                // and the final / 100000, so a reading of 1200 returns 1.2. SENSORCPUVCORE reads
                // the same channel, 0x8B, as getGPUSensorVolt.
                case Mainboard.SYSTEMINFOR.SENSORCPUVCORE:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SENSORCPUVCORE) != "")
                    {
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }
                    value = m_HWVol1*100;
                    break;
                // Reads until the value is positive, at most 7 times, because i is tested after
                // each read and the loop stops once it exceeds 5. A value that stays at 0 or below
                // is kept as it is. SA voltage and PCH core voltage are doubled before caching.
                case Mainboard.SYSTEMINFOR.SAVOLTAGE:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SAVOLTAGE) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol2 <= 0);
                    }
                    value = m_HWVol2*100;
                    break;
                case Mainboard.SYSTEMINFOR.IOVOLTAGE:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.IOVOLTAGE) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol3 <= 0);
                    }
                    value = m_HWVol3 * 100;
                    break;
                case Mainboard.SYSTEMINFOR.IMCVOLTAGE:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.IMCVOLTAGE) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x85);
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol4 <= 0);
                    }
                    value = m_HWVol4 * 100;
                    break;
                case Mainboard.SYSTEMINFOR.PCHCOREVOLTAGE:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.PCHCOREVOLTAGE) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol5 <= 0);
                    }
                    value = m_HWVol5 * 100;
                    break;
                case Mainboard.SYSTEMINFOR.PCHIOVOLTAGE:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.PCHIOVOLTAGE) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol6 <= 0);
                    }
                    value = m_HWVol6 * 100;
                    break;
                case Mainboard.SYSTEMINFOR.VCC3V:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.VCC3V) != "")
                    {
                        int i = 0;
                        do
                        {
                            // VCC3V reads channel 0x86, the same channel as PCHIOVOLTAGE, and is
                            // not doubled.
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol7 <= 0);
                    }
                    value = m_HWVol7 * 100;
                    break;
            }
            // Every branch ends here, so all values, including positions stored in value, are
            // scaled down by 100000.
            return value / 100000.0f;
        }

        /// <summary>
        /// Returns the table position of an item's default value, or -1 for items without a default
        /// case. The voltage tables must already exist, because several cases read element 0 or
        /// search them.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double value = -1;
            switch ((Mainboard.SYSTEMINFOR)Vol)
            {
                // A default ring ratio of 0 or 80 maps to position 0. Any other ratio is searched
                // as an integer and gives -1 when absent.
                case Mainboard.SYSTEMINFOR.RINGRATIO:
                    float tmpRingV = 0f;
                    tmpRingV = getDefaultRingMutilper();
                    if ((int)tmpRingV == 0 || (int)tmpRingV == 80)
                    {
                        value = 0;
                    }
                    else
                    {
                        value = vt.RingRatio.IndexOf((int)tmpRingV);
                    }
                    break;
                // The default CPU ratio is the maximum non-turbo ratio reported by the CPU
                // service; cpuMin is fetched alongside, but only the maximum is searched.
                case Mainboard.SYSTEMINFOR.CPUMULTIPLER:
                    int cpuMin = 0, cpuDefRatio = 0;
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref cpuDefRatio, ref cpuMin);
                    value = vt.Multiplier.IndexOf(cpuDefRatio);
                    break;
                // Reads a different address from getVol's GPU ratio case, so the default ratio
                // comes from its own location. When GT_FREQUENCY has no label, the result stays
                // -1.
                case Mainboard.SYSTEMINFOR.GPURATIO:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.GT_FREQUENCY) != "")
                    {
                        int GTDIV = 0;
                        GTDIV = Class_PELRAVELCommService.readMemory(0xFED15998);
                        value = Convert.ToDouble(vt.GPURatio.IndexOf(GTDIV));
                    }
                    break;
                // Vol1 starts at 120000, so its first element is never negative and the default is
                // 180000 at position 600. For Vol2, Vol3 and DDRRef5 the first element is -1, so
                // their defaults are the Auto entry at position 0.
                case Mainboard.SYSTEMINFOR.VCC:
                    long refMinVal = 180000;
                    if (vt.Vol1[0] < 0)
                        refMinVal = -1;
                    value = vt.Vol1.IndexOf(refMinVal);
                    break;
                case Mainboard.SYSTEMINFOR.VCORE:
                    long vcorVal = 120000;
                    if (vt.Vol2[0] < 0)
                        vcorVal = -1;
                    value = vt.Vol2.IndexOf(vcorVal);
                    break;
                case Mainboard.SYSTEMINFOR.VRING:
                    long vringVal = 120000;
                    if (vt.Vol3[0] < 0)
                        vringVal = -1;
                    value = vt.Vol3.IndexOf(vringVal);
                    break;
                // SMBus items default to the position whose raw byte is 0x00: 35 (105000) for
                // VPCH1P05, 70 (150000) for VPCH1P5 and 126 (150000) for VDRAM.
                case Mainboard.SYSTEMINFOR.VPCH1P05:
                    value = vt.Vol4ToSMBVal.IndexOf(0x00);
                    break;
                case Mainboard.SYSTEMINFOR.VPCH1P5:
                    value = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                case Mainboard.SYSTEMINFOR.VDRAM:
                    value = vt.Vol6ToSMBVal.IndexOf(0x00);
                    break;
                // The four DDRRef items default to byte 0x00, which is position 126 and 75000.
                case Mainboard.SYSTEMINFOR.CPUVREF:
                case Mainboard.SYSTEMINFOR.SAVREF:
                case Mainboard.SYSTEMINFOR.MCHVREF:
                case Mainboard.SYSTEMINFOR.VTT:
                    value = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case Mainboard.SYSTEMINFOR.VTT2:
                    long vttval = 100000;
                    if (vt.DDRRef5[0] < 0)
                        vttval = -1;
                    value = vt.DDRRef5.IndexOf(vttval);
                    break;
                // VREFCA and VREFCS default to byte 0x00, which is position 0 (180000 and 90000).
                case Mainboard.SYSTEMINFOR.VREFCA:
                    value = vt.DDRRef6ToSMBVal.IndexOf(0x00);
                    break;
                case Mainboard.SYSTEMINFOR.VREFCS:
                    value = vt.DDRRef7ToSMBVal.IndexOf(0x00);
                    break;
                // All offset items default to position 0, the 0 offset. It is found in VolOffset2,
                // which has the same entries as the other offset tables.
                case Mainboard.SYSTEMINFOR.ACCORE:
                case Mainboard.SYSTEMINFOR.ACRING:
                case Mainboard.SYSTEMINFOR.ACGT:
                case Mainboard.SYSTEMINFOR.ACSA:
                case Mainboard.SYSTEMINFOR.ACIOA:
                case Mainboard.SYSTEMINFOR.ACIOD:
                    value = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return value;
        }

        /// <summary>
        /// Returns true when the table entry at pos reaches or exceeds the item's upper limit; FSB
        /// also flags values below its lower limit. pos must be a valid position in the table for
        /// Vtype, or the List indexer throws. Vtype is a VOLTAGE_TYPE value, not a SYSTEMINFOR id.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bRet = false;

            switch ((VOLTAGE_TYPE)Vtype)
            {
                case VOLTAGE_TYPE.VOLT_TYPE_FSB:
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        bRet = true;
                    break;
                // Vol1 entries are 120000 + 100 * pos, so positions from 1100 (230000) upward are
                // warnings.
                case VOLTAGE_TYPE.VOLT_TYPE_VCC://Vcc
                    if (vt.Vol1[pos] >= (long)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bRet = true;
                    break;
                // Vol2 has Auto at position 0, so 130000 sits at position 501, and the -1 Auto
                // entry never warns.
                case VOLTAGE_TYPE.VOLT_TYPE_VCORE://Vcore    
                    if (vt.Vol2[pos] >= (long)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bRet = true;
                    break;
                case VOLTAGE_TYPE.VOLT_TYPE_VRING:
                    if (vt.Vol3[pos] >= (long)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bRet = true;
                    break;
                case VOLTAGE_TYPE.VOLT_TYPE_PCH1P05:
                    if (vt.Vol4[pos] >= (long)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bRet = true;
                    break;
                case VOLTAGE_TYPE.VOLT_TYPE_PCH1P5:
                    if (vt.Vol5[pos] >= (long)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bRet = true;
                    break;
                case VOLTAGE_TYPE.VOLT_TYPE_VDRAM:
                    if (vt.Vol6[pos] >= (long)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bRet = true;
                    break;
                // DDRRef reaches 80000 at position 136 (75500 + 9 * 500), so positions from 136 on
                // are warnings.
                case VOLTAGE_TYPE.VOLT_TYPE_VREF1:
                case VOLTAGE_TYPE.VOLT_TYPE_VREF2:
                case VOLTAGE_TYPE.VOLT_TYPE_VREF3:
                case VOLTAGE_TYPE.VOLT_TYPE_VREF4:
                    if (vt.DDRRef[pos] >= (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bRet = true;
                    break;
                case VOLTAGE_TYPE.VOLT_TYPE_VREF5:
                    if (vt.DDRRef5[pos] >= (long)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        bRet = true;
                    break;
                case VOLTAGE_TYPE.VOLT_TYPE_VREF6:
                    if (vt.DDRRef6[pos] >= (long)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        bRet = true;
                    break;
                case VOLTAGE_TYPE.VOLT_TYPE_VREF7:
                    if (vt.DDRRef7[pos] >= (long)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        bRet = true;
                    break;
                // Core and ring both test the VolOffset2 table, so offsets of 5000 (position 50)
                // and above warn.
                case VOLTAGE_TYPE.VOLT_TYPE_ACCORE://Voffset1
                case VOLTAGE_TYPE.VOLT_TYPE_ACRING://Voffset2
                    if (vt.VolOffset2[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset1_Upper)
                        bRet = true;
                    break;
                // GT warns from 10000 (position 100). SA and IO warn from 20000 (position 200),
                // checked in VolOffset4.
                case VOLTAGE_TYPE.VOLT_TYPE_GT://Voffset3
                    if (vt.VolOffset3[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        bRet = true;
                    break;
                case VOLTAGE_TYPE.VOLT_TYPE_ACSA://Voffset4
                case VOLTAGE_TYPE.VOLT_TYPE_ACIOA://Voffset5
                case VOLTAGE_TYPE.VOLT_TYPE_ACIOD://Voffset6
                    if (vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset6_Upper)
                        bRet = true;
                    break;
                default:
                    break;
            }

            return bRet;
        }
        /// <summary>
        /// Returns the position range to treat as normal. For most types minIndex is 0 and maxIndex
        /// is the position closest to the upper limit. For VCC the limit 230000 is position 1100;
        /// for VCORE and VRING, 130000 and 120000 are positions 501 and 401; for the offsets, 5000,
        /// 10000 and 20000 are positions 50, 100 and 200.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch ((VOLTAGE_TYPE)Vtype)
            {
                // FSB uses exact matches for 97 and 103 and falls back to the ends of the table
                // when either value is missing.
                case VOLTAGE_TYPE.VOLT_TYPE_FSB:
                    minIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1) ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1) ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case VOLTAGE_TYPE.VOLT_TYPE_VCC://Vcc
                    int maxValue_V1 = 0;
                    int temp_V1 = (int)VOLTAGE_THRESHOLD.Vol1_Upper;
                    // OrderBy is stable, so when two entries are equally close to the limit the
                    // earlier one wins.
                    maxValue_V1 = Convert.ToInt32(vt.Vol1.OrderBy(p => GetVoltageDiscount(temp_V1, p)).First().ToString());
                    if (vt.Vol1.IndexOf(maxValue_V1) > -1)
                        maxIndex = vt.Vol1.IndexOf(maxValue_V1);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case VOLTAGE_TYPE.VOLT_TYPE_VCORE://Vcore
                    int maxValue_V2 = 0;
                    int temp_V2 = (int)VOLTAGE_THRESHOLD.Vol2_Upper;
                    maxValue_V2 = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount(temp_V2, p)).First();
                    if (vt.Vol2.IndexOf(maxValue_V2) > -1)
                        maxIndex = vt.Vol2.IndexOf(maxValue_V2);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case VOLTAGE_TYPE.VOLT_TYPE_VRING:
                    int maxValue_V3 = 0;
                    int temp_V3 = (int)VOLTAGE_THRESHOLD.Vol3_Upper;
                    maxValue_V3 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount(temp_V3, p)).First();
                    if (vt.Vol3.IndexOf(maxValue_V3) > -1)
                        maxIndex = vt.Vol3.IndexOf(maxValue_V3);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                // Vol4 places 130000 at position 60 (byte 25), Vol5 places 180000 at position 100,
                // and Vol6 places 180000 at position 156.
                case VOLTAGE_TYPE.VOLT_TYPE_PCH1P05:
                    int maxValue_V4 = 0;
                    int temp_V4 = (int)VOLTAGE_THRESHOLD.Vol4_Upper; ;
                    maxValue_V4 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount(temp_V4, p)).First();
                    if (vt.Vol4.IndexOf(maxValue_V4) > -1)
                        maxIndex = vt.Vol4.IndexOf(maxValue_V4);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case VOLTAGE_TYPE.VOLT_TYPE_PCH1P5:
                    int maxValue_V5 = 0;
                    int temp_V5 = (int)VOLTAGE_THRESHOLD.Vol5_Upper;;
                    maxValue_V5 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount(temp_V5, p)).First();
                    if (vt.Vol5.IndexOf(maxValue_V5) > -1)
                        maxIndex = vt.Vol5.IndexOf(maxValue_V5);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case VOLTAGE_TYPE.VOLT_TYPE_VDRAM:
                    int maxValue_V6 = 0;
                    int temp_V6 = (int)VOLTAGE_THRESHOLD.Vol6_Upper;
                    maxValue_V6 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount(temp_V6, p)).First();
                    if (vt.Vol6.IndexOf(maxValue_V6) > -1)
                        maxIndex = vt.Vol6.IndexOf(maxValue_V6);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                // DDRRef 80000 is position 136 and DDRRef5 120000 is position 401; DDRRef6 200000
                // and DDRRef7 110000 are both position 20.
                case VOLTAGE_TYPE.VOLT_TYPE_VREF1:
                case VOLTAGE_TYPE.VOLT_TYPE_VREF2:
                case VOLTAGE_TYPE.VOLT_TYPE_VREF3:
                case VOLTAGE_TYPE.VOLT_TYPE_VREF4:
                    int maxValue = 0;
                    int temp = (int)VOLTAGE_THRESHOLD.RefVol_Upper;
                    maxValue = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount(temp, p)).First();
                    if (vt.DDRRef.IndexOf(maxValue) > -1)
                        maxIndex = vt.DDRRef.IndexOf(maxValue);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case VOLTAGE_TYPE.VOLT_TYPE_VREF5:
                    int maxValue5 = 0;
                    int temp5 = (int)VOLTAGE_THRESHOLD.RefVol5_Upper;
                    maxValue5 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(temp5, p)).First();
                    if (vt.DDRRef5.IndexOf(maxValue5) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(maxValue5);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case VOLTAGE_TYPE.VOLT_TYPE_VREF6:
                    int maxValue6 = 0;
                    int temp6 = (int)VOLTAGE_THRESHOLD.RefVol6_Upper;
                    maxValue6 = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount(temp6, p)).First();
                    if (vt.DDRRef6.IndexOf(maxValue6) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(maxValue6);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case VOLTAGE_TYPE.VOLT_TYPE_VREF7:
                    int maxValue7 = 0;
                    int temp7 = (int)VOLTAGE_THRESHOLD.RefVol7_Upper;
                    maxValue7 = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount(temp7, p)).First();
                    if (vt.DDRRef7.IndexOf(maxValue7) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(maxValue7);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                // When IndexOf cannot find the nearest value, the offset cases fall back to the
                // last position, where the voltage cases above fall back to 0.
                case VOLTAGE_TYPE.VOLT_TYPE_ACCORE://Voffset2
                case VOLTAGE_TYPE.VOLT_TYPE_ACRING://Voffset2
                    int maxValue_Offset2 = 0;
                    int temp_Offset2 = (int)VOLTAGE_THRESHOLD.VolOffset2_Upper;
                    maxValue_Offset2 = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount(temp_Offset2, p)).First();
                    if (vt.VolOffset1.IndexOf(maxValue_Offset2) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(maxValue_Offset2);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;
                case VOLTAGE_TYPE.VOLT_TYPE_GT://Voffset3
                    int maxValue_Offset3 = 0;
                    int temp_Offset3 = (int)VOLTAGE_THRESHOLD.VolOffset3_Upper;
                    maxValue_Offset3 = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount(temp_Offset3, p)).First();
                    if (vt.VolOffset3.IndexOf(maxValue_Offset3) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(maxValue_Offset3);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;
                case VOLTAGE_TYPE.VOLT_TYPE_ACSA://Voffset4
                case VOLTAGE_TYPE.VOLT_TYPE_ACIOA://Voffset5
                case VOLTAGE_TYPE.VOLT_TYPE_ACIOD://Voffset6
                    int maxValue_Offset4 = 0;
                    int temp_Offset4 = (int)VOLTAGE_THRESHOLD.VolOffset4_Upper;
                    maxValue_Offset4 = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount(temp_Offset4, p)).First();
                    if (vt.VolOffset4.IndexOf(maxValue_Offset4) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(maxValue_Offset4);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns |a - b| after casting both to int, by squaring and taking the square root in
        /// double; 180000 against 180100 gives 100. getVol and getWarningLevel sort a table by this
        /// distance and take the first entry to find the nearest value.
        /// </summary>
        private int GetVoltageDiscount(long a, long b)
        {
            int val = (int)a - (int)b;
            double t1 = Math.Pow(val, 2);
            double t2 = Math.Sqrt(t1);
            return (int)t2;
        }

        #region Sensor 

        /// <summary>
        /// Returns the channel 0x8B reading divided by 1000 from a single read, without the retry
        /// used by the other sensor methods; 1200 gives 1.2.
        /// </summary>
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B) / 1000f;
            return m_GPUSensorVolt;
        }

        /// <summary>
        /// Reads channel 0x8A up to 7 times until the value is positive, then divides it by 1000. A
        /// reading that stays at 0 or below is returned as it is.
        /// </summary>
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A) / 1000f;
                    if (i > 5)
                    {
                        break;
                    }
                    i++;
                } while (m_CPUSensorVolt <= 0);
            }
            return m_CPUSensorVolt;
        }

        /// <summary>
        /// Channel 0x83 divided by 1000 and doubled, so 1650 gives 3.3; the retry rule matches
        /// getCPUSensorVolt.
        /// </summary>
        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x83) / 1000f * 2;
                    if (i > 5)
                    {
                        break;
                    }
                    i++;
                } while (m_33SensorVolt <= 0);
            }
            return m_33SensorVolt;
        }

        /// <summary>
        /// Channel 0x81 divided by 1000 and multiplied by 5, so 1000 gives 5.0.
        /// </summary>
        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x81) / 1000f * 5;
                    if (i > 5)
                    {
                        break;
                    }
                    i++;
                } while (m_5SensorVolt <= 0);
            }
            return m_5SensorVolt;
        }

        /// <summary>
        /// Channel 0x84 divided by 1000 and multiplied by 12, so 1000 gives 12.0.
        /// </summary>
        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x84) / 1000f * 12;
                    if (i > 5)
                    {
                        break;
                    }
                    i++;
                } while (m_12SensorVolt <= 0);
            }
            return m_12SensorVolt;
        }
        #endregion}

        #region Voltage table
        /// <summary>
        /// 1841 entries. Position i maps to raw i and to 120000 + i * 184000 / 1840 = 120000 + 100
        /// * i, so the table runs from 120000 to 304000 (1.2000 to 3.0400).
        /// </summary>
        private void buildVolTable1()
        {
            for (int index = 0; index <= VOLT_STEP * 0xE6; index++)
            {
                vt.Vol1ToSMBVal.Add(index);
                vt.Vol1.Add(120000L + Math.Abs(index * 184000L / (VOLT_STEP * 0xE6)));
            }
        }

        /// <summary>
        /// Position 0 is the -1 Auto entry with raw -1. It is followed by 1301 entries 80000 + i *
        /// 130000 / 1300 = 80000 + 100 * i for i from 0 to 1300, so position p &gt;= 1 holds 80000
        /// + 100 * (p - 1), up to 210000.
        /// </summary>
        private void buildVolTable2()
        {
            long maxV = 0x514,max = 210000;//0x514 = 1300
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);
            for (int index = 0; index <= maxV; index++)
            {
                vt.Vol2ToSMBVal.Add(index);
                vt.Vol2.Add(80000L + Math.Abs(index * (max - 80000L) / maxV));
            }
        }

        /// <summary>
        /// Same layout as Vol2: Auto at position 0, then 80000 to 210000 in steps of 100.
        /// </summary>
        private void buildVolTable3()
        {
            long maxV = 0x514, max = 210000;//0x514 = 1300
            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);
            for (int index = 0; index <= maxV; index++)
            {
                vt.Vol3ToSMBVal.Add(index);
                vt.Vol3.Add(80000L + Math.Abs(index * (max - 80000L) / maxV));
            }
        }

        /// <summary>
        /// Two runs in position order. Raw bytes 163 down to 129 give 70000 up to 104000 in steps
        /// of 1000 (positions 0 to 34), then raw 0 to 127 give 105000 up to 232000 (positions 35 to
        /// 162). Values rise with position while the raw bytes jump from 129 to 0, so lookups
        /// always go through Vol4ToSMBVal.
        /// </summary>
        private void buildVolTable4()
        {
            int indx = 163;
            for (; indx >= 129; indx--) 
            {
                vt.Vol4ToSMBVal.Add(indx);
                vt.Vol4.Add(70000L + Math.Abs((indx - 163L) * 34000L / (-34)));
            }

            for (indx = 0; indx <= 127; indx++)
            {
                vt.Vol4ToSMBVal.Add(indx);
                vt.Vol4.Add(105000L + Math.Abs(indx * 127000L / 127));
            }
        }

        /// <summary>
        /// Raw 198 down to 129 give 80000 to 149000 (positions 0 to 69), then raw 0 to 127 give
        /// 150000 to 277000 (positions 70 to 197).
        /// </summary>
        private void buildVolTable5()
        {
            int indx = 198;
            for (; indx >= 129; indx--)
            {
                vt.Vol5ToSMBVal.Add(indx);
                vt.Vol5.Add(80000L + Math.Abs((indx - 198L) * 69000L / (-69)));
            }

            for (indx = 0; indx <= 127; indx++)
            {
                vt.Vol5ToSMBVal.Add(indx);
                vt.Vol5.Add(150000L + Math.Abs(indx * 127000L / 127));
            }
        }

        /// <summary>
        /// Raw 254 down to 129 give 24000 to 149000 (positions 0 to 125), then raw 0 to 127 give
        /// 150000 to 277000 (positions 126 to 253).
        /// </summary>
        private void buildVolTable6()
        {
            int indx = 254;
            for (; indx >= 129; indx--)
            {
                vt.Vol6ToSMBVal.Add(indx);
                vt.Vol6.Add(24000L + Math.Abs((indx - 254L) * 125000L / (-125)));
            }

            for (indx = 0; indx <= 127; indx++)
            {
                vt.Vol6ToSMBVal.Add(indx);
                vt.Vol6.Add(150000L + Math.Abs(indx * 127000L / 127));
            }
        }

        /// <summary>
        /// 991 entries from 0 to 99000 in steps of 100, with the raw value equal to the position;
        /// the other five offset builders produce identical tables.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int indx = 0; indx <= 990; indx++)
            {
                vt.VolOffset1ToSMBVal.Add(indx);
                vt.VolOffset1.Add(indx * 100L);
            }
        }

        private void buildVolOffsetTable2()
        {
            for (int indx = 0; indx <= 990; indx++)
            {
                vt.VolOffset2ToSMBVal.Add(indx);
                vt.VolOffset2.Add(indx * 100L);
            }
        }

        private void buildVolOffsetTable3()
        {
            for (int indx = 0; indx <= 990; indx++)
            {
                vt.VolOffset3ToSMBVal.Add(indx);
                vt.VolOffset3.Add(indx * 100L);
            }
        }

        private void buildVolOffsetTable4()
        {
            for (int indx = 0; indx <= 990; indx++)
            {
                vt.VolOffset4ToSMBVal.Add(indx);
                vt.VolOffset4.Add(indx * 100L);
            }
        }

        private void buildVolOffsetTable5()
        {
            for (int indx = 0; indx <= 990; indx++)
            {
                vt.VolOffset5ToSMBVal.Add(indx);
                vt.VolOffset5.Add(indx * 100L);
            }
        }

        private void buildVolOffsetTable6()
        {
            for (int indx = 0; indx <= 990; indx++)
            {
                vt.VolOffset6ToSMBVal.Add(indx);
                vt.VolOffset6.Add(indx * 100L);
            }
        }

        /// <summary>
        /// Builds the table or display list for one item and runs on several threads at once from
        /// the constructor. Ratio tables are filled by this.CPU only while still empty, and voltage
        /// tables only when the item has a label. SAVREF, MCHVREF and VTT have no case because they
        /// share the table built under CPUVREF, so they have choices only when CPUVREF has a label.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch ((SYSTEMINFOR)Vol)
            {
                case SYSTEMINFOR.GPURATIO:
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case SYSTEMINFOR.PLLOVERRIDE:
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case SYSTEMINFOR.RINGRATIO:
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case SYSTEMINFOR.CPUMULTIPLER:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case SYSTEMINFOR.FSB:
                    // The FSB table is requested without the emptiness check the three ratio
                    // tables above use.
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case SYSTEMINFOR.VCC:
                    if (SystemInfor((int)SYSTEMINFOR.VCC) != "")
                        buildVolTable1();
                    break;
                case SYSTEMINFOR.VCORE:
                    if (SystemInfor((int)SYSTEMINFOR.VCORE) != "")
                        buildVolTable2();
                    break;
                case SYSTEMINFOR.VRING:
                    if (SystemInfor((int)SYSTEMINFOR.VRING) != "")
                        buildVolTable3();
                    break;
                case SYSTEMINFOR.VPCH1P05:
                    if (SystemInfor((int)SYSTEMINFOR.VPCH1P05) != "")
                        buildVolTable4();
                    break;
                case SYSTEMINFOR.VPCH1P5:
                    if (SystemInfor((int)SYSTEMINFOR.VPCH1P5) != "")
                        buildVolTable5();
                    break;
                case SYSTEMINFOR.VDRAM:
                    if (SystemInfor((int)SYSTEMINFOR.VDRAM) != "")
                        buildVolTable6();
                    break;
                case SYSTEMINFOR.CPUVREF:
                    if (SystemInfor((int)SYSTEMINFOR.CPUVREF) != "")
                        buildRefVolTable();
                    break;
                case SYSTEMINFOR.VTT2:
                    if (SystemInfor((int)SYSTEMINFOR.VTT2) != "")
                        buildRefVolTable5();
                    break;
                case SYSTEMINFOR.VREFCA:
                    if (SystemInfor((int)SYSTEMINFOR.VREFCA) != "")
                        buildRefVolTable6();
                    break;
                case SYSTEMINFOR.VREFCS:
                    if (SystemInfor((int)SYSTEMINFOR.VREFCS) != "")
                        buildRefVolTable7();
                    break;
                case SYSTEMINFOR.ACCORE:
                    if (SystemInfor((int)SYSTEMINFOR.ACCORE) != "")
                        buildVolOffsetTable1();
                    break;
                case SYSTEMINFOR.ACRING:
                    if (SystemInfor((int)SYSTEMINFOR.ACRING) != "")
                        buildVolOffsetTable2();
                    break;
                case SYSTEMINFOR.ACGT:
                    if (SystemInfor((int)SYSTEMINFOR.ACGT) != "")
                        buildVolOffsetTable3();
                    break;
                case SYSTEMINFOR.ACSA:
                    if (SystemInfor((int)SYSTEMINFOR.ACSA) != "")
                        buildVolOffsetTable4();
                    break;
                case SYSTEMINFOR.ACIOA:
                    if (SystemInfor((int)SYSTEMINFOR.ACIOA) != "")
                        buildVolOffsetTable5();
                    break;
                case SYSTEMINFOR.ACIOD:
                    if (SystemInfor((int)SYSTEMINFOR.ACIOD) != "")
                        buildVolOffsetTable6();
                    break;
                case SYSTEMINFOR.PHASE1_DISABLE:
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                case SYSTEMINFOR.PHASE2_DISABLE:
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;
                // Fifty entries, from "100 rpm" to "5000 rpm".
                case SYSTEMINFOR.FAN_LIMIT_SET:
                    string tmp;
                    for (int i = 1; i <= 50; i++)
                    {
                        tmp = i * 100 + " rpm";
                        csFanThreshold.Add(tmp);
                    }
                    break;
                // The four entries, 100 down to 25, follow the pos order that setFanControl and
                // FanControlPosToValue use.
                case SYSTEMINFOR.CPU_FAN_CONTROL:
                case SYSTEMINFOR.CPU_FAN2_CONTROL:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }
        #endregion}

        /// <summary>
        /// Two runs in position order. Raw 126 down to 0 give 12000 up to 75000 in steps of 500
        /// (positions 0 to 126), then raw 129 to 254 give 75500 to 138000 (positions 127 to 252).
        /// Raw 127 and 128 do not appear, so getVol does not find bytes with those values.
        /// </summary>
        private void buildRefVolTable()
        {
            int unit = 500;
            for (Int16 indx = 126; indx >= 0; indx--)
            {
                vt.DDRRefToSMBVal.Add((byte)indx);
                vt.DDRRef.Add(12000L + (126 - indx) * unit);
            }
            for (Int16 indx = 129; indx <= 254; indx++)
            {
                vt.DDRRefToSMBVal.Add((byte)indx);
                vt.DDRRef.Add(75500L + (indx - 129) * unit);
            }
        }

        /// <summary>
        /// Same layout as Vol2 and Vol3: Auto (-1) at position 0, then 80000 to 210000 in steps of
        /// 100.
        /// </summary>
        private void buildRefVolTable5()
        {
            long maxV = 0x514, max = 210000;//0x514 = 1300
            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);
            for (int index = 0; index <= maxV; index++)
            {
                vt.DDRRef5ToSMBVal.Add(index);
                vt.DDRRef5.Add(80000L + Math.Abs(index * (max - 80000L) / maxV));
            }
        }

        /// <summary>
        /// 128 entries with the raw value equal to the position, from 180000 to 307000 in steps of
        /// 1000.
        /// </summary>
        private void buildRefVolTable6()
        {
            for (int indx = 0; indx <= 127; indx++)
            {
                vt.DDRRef6ToSMBVal.Add(indx);
                vt.DDRRef6.Add(180000L + Math.Abs(indx * 127000L / 127));
            }
        }

        /// <summary>
        /// 128 entries with the raw value equal to the position, from 90000 to 217000 in steps of
        /// 1000.
        /// </summary>
        private void buildRefVolTable7()
        {
            for (int indx = 0; indx <= 127; indx++)
            {
                vt.DDRRef7ToSMBVal.Add(indx);
                vt.DDRRef7.Add(90000L + Math.Abs(indx * 127000L / 127));
            }
        }

        /// <summary>
        /// Returns 0 for any type and byte.
        /// </summary>
        public override int getIndexFromMBTable(int Type, byte result)
        {
            return 0;
        }

        #region FAN

        /// <summary>
        /// Waits while a fan write is in progress, then asks the SuperIO for one fan's control
        /// value, with the speed returned through CPUFanSpeed. The channels here are 3, 1, 19, 17,
        /// 21 and 1 for CPU 1, CPU 2 and SYS 1 to SYS 4, a different numbering from the bank
        /// numbers the curve methods use. Unlisted ids return 0 and leave CPUFanSpeed unchanged.
        /// </summary>
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            // Joining the current thread with a timeout just blocks for that time, so each pass of
            // the loop pauses 50 ms.
            while (bsetFanControl)
            {
                Thread.CurrentThread.Join(50);
            }
            int ret = 0;
            switch ((Mainboard.SYSTEMINFOR)Fan)
            {
                case Mainboard.SYSTEMINFOR.CPU_FAN_CONTROL:
                    ret = Class_PELRAVELSuperIOService.hw_getnFanControl(3, ref CPUFanSpeed);
                    break;
                case Mainboard.SYSTEMINFOR.CPU_FAN2_CONTROL:
                    ret = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;
                case Mainboard.SYSTEMINFOR.SYS_FAN_CONTROL1:
                    ret = Class_PELRAVELSuperIOService.hw_getnFanControl(19, ref CPUFanSpeed);
                    break;
                case Mainboard.SYSTEMINFOR.SYS_FAN_CONTROL2:
                    ret = Class_PELRAVELSuperIOService.hw_getnFanControl(17, ref CPUFanSpeed);
                    break;
                case Mainboard.SYSTEMINFOR.SYS_FAN_CONTROL3:
                    ret = Class_PELRAVELSuperIOService.hw_getnFanControl(21, ref CPUFanSpeed);
                    break;
                case Mainboard.SYSTEMINFOR.SYS_FAN_CONTROL4:
                    ret = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Answers from the DefaultValue snapshot instead of hardware: positions 46, 45, 48, 47 and
        /// 49 for CPU 1, CPU 2, SYS 1, SYS 2 and SYS 3, with SYS 4 sharing CPU 2's position 45.
        /// CPUFanSpeed is not touched.
        /// </summary>
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int ret = 0;
            switch ((Mainboard.SYSTEMINFOR)Fan)
            {
                case Mainboard.SYSTEMINFOR.CPU_FAN_CONTROL:
                    ret = DefaultValue[46];
                    break;
                case Mainboard.SYSTEMINFOR.CPU_FAN2_CONTROL:
                    ret = DefaultValue[45];
                    break;
                case Mainboard.SYSTEMINFOR.SYS_FAN_CONTROL1:
                    ret = DefaultValue[48];
                    break;
                case Mainboard.SYSTEMINFOR.SYS_FAN_CONTROL2:
                    ret = DefaultValue[47];
                    break;
                case Mainboard.SYSTEMINFOR.SYS_FAN_CONTROL3:
                    ret = DefaultValue[49];
                    break;
                case Mainboard.SYSTEMINFOR.SYS_FAN_CONTROL4:
                    ret = DefaultValue[45];
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Programs a fixed-percentage fan mode for one fan. pos picks a slope and intercept pair,
        /// which go to the curve call and to register 0x37. The slopes 0x64, 0x4B, 0x32 and 0x19
        /// are 100, 75, 50 and 25 in decimal, the same numbers as csFanCtl, and any pos outside 0
        /// to 3 uses the pos 2 pair. bsetFanControl stays raised for the whole write.
        /// </summary>
        public override void setFanControl(int Fan, int pos)
        {
            bsetFanControl = true;
            int Slope = 0, Intercept = 0;
            switch (pos)
            {
                case 0:
                    Slope = 0x64;
                    Intercept = 0xFF;
                    break;
                case 1:
                    Slope = 0x4B;
                    Intercept = 0xBF;
                    break;
                case 2:
                    Slope = 0x32;
                    Intercept = 0x7F;
                    break;
                case 3:
                    Slope = 0x19;
                    Intercept = 0x3F;
                    break;
                default:
                    Slope = 0x32;
                    Intercept = 0x7F;
                    break;
            }
            // Bank numbers per fan: CPU 1 is 2, CPU 2 is 1, SYS 1 is 8, SYS 2 is 3, SYS 3 is 9,
            // and SYS 4 reuses bank 1 with 0x40 instead of 0x42 in register 0x02. The last curve
            // argument is 121 for the CPU fans and 119 for the system fans, here and in
            // setFanTempControl2.
            switch ((Mainboard.SYSTEMINFOR)Fan)
            {
                case Mainboard.SYSTEMINFOR.CPU_FAN_CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x35, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x36, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x37, Intercept);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, Slope, Slope, 0x20, 0x20, 0x20, 121);
                    break;
                case Mainboard.SYSTEMINFOR.CPU_FAN2_CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x37, Intercept);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, Slope, Slope, 0x20, 0x20, 0x20, 121);
                    break;
                case Mainboard.SYSTEMINFOR.SYS_FAN_CONTROL1:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x35, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x36, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x37, Intercept);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(8, Slope, Slope, 0x20, 0x20, 0x20, 119);
                    break;
                case Mainboard.SYSTEMINFOR.SYS_FAN_CONTROL2:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x37, Intercept);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, Slope, Slope, 0x20, 0x20, 0x20, 119);
                    break;
                case Mainboard.SYSTEMINFOR.SYS_FAN_CONTROL3:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x35, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x36, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x37, Intercept);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(9, Slope, Slope, 0x20, 0x20, 0x20, 119);
                    break;
                case Mainboard.SYSTEMINFOR.SYS_FAN_CONTROL4:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x37, Intercept);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, Slope, Slope, 0x20, 0x20, 0x20, 119);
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
            // pos is not limited to 0 to 3: pos 4 gives "0 %" and pos -1 gives "125 %".
            string str = "";
            int i = 100 - pos * 25;
            str = string.Format("{0}", i);
            str += " %";
            return str;
        }

        /// <summary>
        /// Waits out any fan write, then reads one fan's curve from its SuperIO bank. Registers
        /// 0x27 to 0x2A give the four speed points and 0x21 to 0x24 the four temperature points, in
        /// parameter order. Speeds are raw 0 to 255 values turned into percentages rounded to the
        /// nearest whole number, and temperatures are returned raw. SYS 4 and unlisted ids leave
        /// every out value unchanged.
        /// </summary>
        public override void getFanTempControl2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed, ref int LowTemp, ref int sLowTemp, ref int sHighTemp, ref int HighTemp, bool HW2 = false)
        {
            while (bsetFanControl)
            {
                Thread.CurrentThread.Join(50);
            }
            byte ret = 0;
            switch ((Mainboard.SYSTEMINFOR)FanControl)
            {
                case Mainboard.SYSTEMINFOR.CPU_FAN_CONTROL:
                    ret = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x27);
                    // 255 gives (1000 + 5) / 10 = 100.5, truncated to 100; 191 gives (749.0 + 5) /
                    // 10 = 75.4, so 75; 128 gives 50.
                    MinSpeed = (int)(((ret / 255.0f) * 1000 + 5) / 10);
                    ret = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x28);
                    sMinSpeed = (int)(((ret / 255.0f) * 1000 + 5) / 10);
                    ret = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x29);
                    sMaxSpeed = (int)(((ret / 255.0f) * 1000 + 5) / 10);
                    ret = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x2A);
                    MaxSpeed = (int)(((ret / 255.0f) * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x21);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x22);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x23);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x24);
                    break;
                case Mainboard.SYSTEMINFOR.CPU_FAN2_CONTROL:
                    ret = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x27);
                    MinSpeed = (int)(((ret / 255.0f) * 1000 + 5) / 10);
                    ret = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x28);
                    sMinSpeed = (int)(((ret / 255.0f) * 1000 + 5) / 10);
                    ret = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x29);
                    sMaxSpeed = (int)(((ret / 255.0f) * 1000 + 5) / 10);
                    ret = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x2A);
                    MaxSpeed = (int)(((ret / 255.0f) * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x21);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x22);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x23);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    break;
                case Mainboard.SYSTEMINFOR.SYS_FAN_CONTROL1:
                    ret = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x27);
                    MinSpeed = (int)(((ret / 255.0f) * 1000 + 5) / 10);
                    ret = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x28);
                    sMinSpeed = (int)(((ret / 255.0f) * 1000 + 5) / 10);
                    ret = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x29);
                    sMaxSpeed = (int)(((ret / 255.0f) * 1000 + 5) / 10);
                    ret = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x2A);
                    MaxSpeed = (int)(((ret / 255.0f) * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x21);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x22);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x23);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x24);
                    break;
                case Mainboard.SYSTEMINFOR.SYS_FAN_CONTROL2:
                    ret = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x27);
                    MinSpeed = (int)(((ret / 255.0f) * 1000 + 5) / 10);
                    ret = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x28);
                    sMinSpeed = (int)(((ret / 255.0f) * 1000 + 5) / 10);
                    ret = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x29);
                    sMaxSpeed = (int)(((ret / 255.0f) * 1000 + 5) / 10);
                    ret = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x2A);
                    MaxSpeed = (int)(((ret / 255.0f) * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x21);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x22);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x23);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x24);
                    break;
                case Mainboard.SYSTEMINFOR.SYS_FAN_CONTROL3:
                    ret = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x27);
                    MinSpeed = (int)(((ret / 255.0f) * 1000 + 5) / 10);
                    ret = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x28);
                    sMinSpeed = (int)(((ret / 255.0f) * 1000 + 5) / 10);
                    ret = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x29);
                    sMaxSpeed = (int)(((ret / 255.0f) * 1000 + 5) / 10);
                    ret = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x2A);
                    MaxSpeed = (int)(((ret / 255.0f) * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x21);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x22);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x23);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x24);
                    break;
            }
        }

        /// <summary>
        /// Forwards to the SuperIO auto fan reader with bank numbers 2, 1, 8, 3 and 9 for CPU 1,
        /// CPU 2, SYS 1, SYS 2 and SYS 3. SYS 4 is not handled, and its out values stay unchanged.
        /// </summary>
        public override void getAutoFan2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed)
        {
            switch ((Mainboard.SYSTEMINFOR)FanControl)
            {
                case Mainboard.SYSTEMINFOR.CPU_FAN_CONTROL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(2, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case Mainboard.SYSTEMINFOR.CPU_FAN2_CONTROL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case Mainboard.SYSTEMINFOR.SYS_FAN_CONTROL1:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(8, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case Mainboard.SYSTEMINFOR.SYS_FAN_CONTROL2:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(3, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case Mainboard.SYSTEMINFOR.SYS_FAN_CONTROL3:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(9, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
            }
        }

        /// <summary>
        /// Same conversions as getFanTempControl2, but taken from the DefaultValue snapshot. Each
        /// fan uses eight consecutive positions in parameter order: CPU 1 from 10 to 17, CPU 2 from
        /// 1 to 8, SYS 1 from 28 to 35, SYS 2 from 19 to 26 and SYS 3 from 37 to 44. Each value is
        /// cast to byte first, so only its low 8 bits count.
        /// </summary>
        public override void getDefaultFanTempControl2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed, ref int LowTemp, ref int sLowTemp, ref int sHighTemp, ref int HighTemp, bool HW2 = false)
        {
            byte ret = 0;
            switch ((Mainboard.SYSTEMINFOR)FanControl)
            {
                case Mainboard.SYSTEMINFOR.CPU_FAN_CONTROL:
                    ret = (byte)DefaultValue[10];
                    MinSpeed = (int)(((ret / 255.0f) * 1000 + 5) / 10);
                    ret = (byte)DefaultValue[11];
                    sMinSpeed = (int)(((ret / 255.0f) * 1000 + 5) / 10);
                    ret = (byte)DefaultValue[12];
                    sMaxSpeed = (int)(((ret / 255.0f) * 1000 + 5) / 10);
                    ret = (byte)DefaultValue[13];
                    MaxSpeed = (int)(((ret / 255.0f) * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[14];
                    sLowTemp = (byte)DefaultValue[15];
                    sHighTemp = (byte)DefaultValue[16];
                    HighTemp = (byte)DefaultValue[17];
                    break;
                case Mainboard.SYSTEMINFOR.CPU_FAN2_CONTROL:
                    ret = (byte)DefaultValue[1]; ;
                    MinSpeed = (int)(((ret / 255.0f) * 1000 + 5) / 10);
                    ret = (byte)DefaultValue[2]; ;
                    sMinSpeed = (int)(((ret / 255.0f) * 1000 + 5) / 10);
                    ret = (byte)DefaultValue[3]; ;
                    sMaxSpeed = (int)(((ret / 255.0f) * 1000 + 5) / 10);
                    ret = (byte)DefaultValue[4]; ;
                    MaxSpeed = (int)(((ret / 255.0f) * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[5]; ;
                    sLowTemp = (byte)DefaultValue[6]; ;
                    sHighTemp = (byte)DefaultValue[7];
                    HighTemp = (byte)DefaultValue[8];
                    break;
                case Mainboard.SYSTEMINFOR.SYS_FAN_CONTROL1:
                    ret = (byte)DefaultValue[28];
                    MinSpeed = (int)(((ret / 255.0f) * 1000 + 5) / 10);
                    ret = (byte)DefaultValue[29];
                    sMinSpeed = (int)(((ret / 255.0f) * 1000 + 5) / 10);
                    ret = (byte)DefaultValue[30];
                    sMaxSpeed = (int)(((ret / 255.0f) * 1000 + 5) / 10);
                    ret = (byte)DefaultValue[31];
                    MaxSpeed = (int)(((ret / 255.0f) * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[32];
                    sLowTemp = (byte)DefaultValue[33];
                    sHighTemp = (byte)DefaultValue[34];
                    HighTemp = (byte)DefaultValue[35];
                    break;
                case Mainboard.SYSTEMINFOR.SYS_FAN_CONTROL2:
                    ret = (byte)DefaultValue[19];
                    MinSpeed = (int)(((ret / 255.0f) * 1000 + 5) / 10);
                    ret = (byte)DefaultValue[20];
                    sMinSpeed = (int)(((ret / 255.0f) * 1000 + 5) / 10);
                    ret = (byte)DefaultValue[21];
                    sMaxSpeed = (int)(((ret / 255.0f) * 1000 + 5) / 10);
                    ret = (byte)DefaultValue[22];
                    MaxSpeed = (int)(((ret / 255.0f) * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[23];
                    sLowTemp = (byte)DefaultValue[24];
                    sHighTemp = (byte)DefaultValue[25];
                    HighTemp = (byte)DefaultValue[26];
                    break;
                case Mainboard.SYSTEMINFOR.SYS_FAN_CONTROL3:
                    ret = (byte)DefaultValue[37];
                    MinSpeed = (int)(((ret / 255.0f) * 1000 + 5) / 10);
                    ret = (byte)DefaultValue[38];
                    sMinSpeed = (int)(((ret / 255.0f) * 1000 + 5) / 10);
                    ret = (byte)DefaultValue[39];
                    sMaxSpeed = (int)(((ret / 255.0f) * 1000 + 5) / 10);
                    ret = (byte)DefaultValue[40];
                    MaxSpeed = (int)(((ret / 255.0f) * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[41];
                    sLowTemp = (byte)DefaultValue[42];
                    sHighTemp = (byte)DefaultValue[43];
                    HighTemp = (byte)DefaultValue[44];
                    break;
            }
        }

        /// <summary>
        /// Writes a full eight-point curve to one fan's bank. The order is mode register 0x02
        /// first, then the curve, then register 0x35, a 150 ms pause, and register 0x36, all while
        /// bsetFanControl keeps the readers out. SYS 4 and unlisted ids change nothing but still
        /// raise and lower the flag.
        /// </summary>
        public override void setFanTempControl2(int FanControl, int MinSpeed, int sMinSpeed, int sMaxSpeed, int MaxSpeed, int LowTemp, int sLowTemp, int sHighTemp, int HighTemp, bool HW2 = false)
        {
            bsetFanControl = true;
            switch ((Mainboard.SYSTEMINFOR)FanControl)
            {
                case Mainboard.SYSTEMINFOR.CPU_FAN_CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 121);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x35, 0x65);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x36, 0);
                    break;
                case Mainboard.SYSTEMINFOR.CPU_FAN2_CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 121);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0x65);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 0);
                    break;
                case Mainboard.SYSTEMINFOR.SYS_FAN_CONTROL1:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(8, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 119);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x35, 0x65);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x36, 0);
                    break;
                case Mainboard.SYSTEMINFOR.SYS_FAN_CONTROL2:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 119);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 0x65);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 0);
                    break;
                case Mainboard.SYSTEMINFOR.SYS_FAN_CONTROL3:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(9, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 119);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x35, 0x65);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x36, 0);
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
        /// Returns false when the four speed points read from a fan's bank are all equal, and true
        /// otherwise. SYS 4 instead checks bank 1: it returns false when the upper nibble of
        /// register 0x02 is 0 or register 0x24 is below 40. Unlisted ids return true.
        /// </summary>
        public override bool GetFanMode(int Fan)
        {
            int ret = 0, ret4 = 0, ret2 = 0, ret3 = 0,ret5=0;
            switch ((Mainboard.SYSTEMINFOR)Fan)
            {
                case Mainboard.SYSTEMINFOR.CPU_FAN_CONTROL:
                    ret2 = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x27);
                    ret3 = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x28);
                    ret4 = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x29);
                    ret5 = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x2A);
                    if (ret2 == ret3 && ret3 == ret4 && ret4 == ret5)
                        return false;
                    break;
                case Mainboard.SYSTEMINFOR.CPU_FAN2_CONTROL:
                    ret2 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x27);
                    ret3 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x28);
                    ret4 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x29);
                    ret5 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x2A);
                    if (ret2 == ret3 && ret3 == ret4 && ret4 == ret5)
                        return false;
                    break;
                case Mainboard.SYSTEMINFOR.SYS_FAN_CONTROL1:
                    ret2 = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x27);
                    ret3 = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x28);
                    ret4 = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x29);
                    ret5 = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x2A);
                    if (ret2 == ret3 && ret3 == ret4 && ret4 == ret5)
                        return false;
                    break;
                case Mainboard.SYSTEMINFOR.SYS_FAN_CONTROL2:
                    ret2 = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x27);
                    ret3 = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x28);
                    ret4 = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x29);
                    ret5 = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x2A);
                    if (ret2 == ret3 && ret3 == ret4 && ret4 == ret5)
                        return false;
                    break;
                case Mainboard.SYSTEMINFOR.SYS_FAN_CONTROL3:
                    ret2 = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x27);
                    ret3 = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x28);
                    ret4 = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x29);
                    ret5 = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x2A);
                    if (ret2 == ret3 && ret3 == ret4 && ret4 == ret5)
                        return false;
                    break;
                case Mainboard.SYSTEMINFOR.SYS_FAN_CONTROL4:
                    ret = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x02);
                    ret2 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    if ((ret & 0xF0) == 0 || ret2 < 40)
                        return false;
                    break;
            }
            return true;
        }

        /// <summary>
        /// Same rules as GetFanMode, applied to the DefaultValue snapshot. The SYS 4 test reads
        /// positions 0 and 8 where GetFanMode reads registers 0x02 and 0x24 of bank 1.
        /// </summary>
        public override bool GetDefaultFanMode(int Fan)
        {
            int ret = 0, ret4 = 0, ret2 = 0, ret3 = 0,ret5=0;
            switch ((Mainboard.SYSTEMINFOR)Fan)
            {
                case Mainboard.SYSTEMINFOR.CPU_FAN_CONTROL:
                    ret2 = DefaultValue[10];
                    ret3 = DefaultValue[11];
                    ret4 = DefaultValue[12];
                    ret5 = DefaultValue[13];
                    if (ret2 == ret3 && ret3 == ret4 && ret4 == ret5)
                        return false;
                    break;
                case Mainboard.SYSTEMINFOR.CPU_FAN2_CONTROL:
                    ret2 = DefaultValue[1];
                    ret3 = DefaultValue[2];
                    ret4 = DefaultValue[3];
                    ret5 = DefaultValue[4];
                    if (ret2 == ret3 && ret3 == ret4 && ret4 == ret5)
                        return false;
                    break;
                case Mainboard.SYSTEMINFOR.SYS_FAN_CONTROL1:
                    ret2 = DefaultValue[28];
                    ret3 = DefaultValue[29];
                    ret4 = DefaultValue[30];
                    ret5 = DefaultValue[31];
                    if (ret2 == ret3 && ret3 == ret4 && ret4 == ret5)
                        return false;
                    break;
                case Mainboard.SYSTEMINFOR.SYS_FAN_CONTROL2:
                    ret2 = DefaultValue[19];
                    ret3 = DefaultValue[20];
                    ret4 = DefaultValue[21];
                    ret5 = DefaultValue[22];
                    if (ret2 == ret3 && ret3 == ret4 && ret4 == ret5)
                        return false;
                    break;
                case Mainboard.SYSTEMINFOR.SYS_FAN_CONTROL3:
                    ret2 = DefaultValue[37];
                    ret3 = DefaultValue[38];
                    ret4 = DefaultValue[39];
                    ret5 = DefaultValue[40];
                    if (ret2 == ret3 && ret3 == ret4 && ret4 == ret5)
                        return false;
                    break;
                case Mainboard.SYSTEMINFOR.SYS_FAN_CONTROL4:
                    ret = DefaultValue[0];
                    ret2 = DefaultValue[8];
                    if ((ret & 0xF0) == 0 || ret2 < 40)
                        return false;
                    break;
            }
            return true;
        }
        #endregion}

        #region Power card
        /// <summary>
        /// Returns 0 for every rail code, so the voltage, current and power strings below are
        /// computed from 0.
        /// </summary>
        public override double getPowerCardValue(int pw)
        {
            bool ItemHasIt = false;
            return 0;
        }

        /// <summary>
        /// The reading times VOLT_STEP is formatted with four decimals; a reading of 0 gives
        /// "0.0000".
        /// </summary>
        public override string getPowerCardVoltValue(int pw)
        {
            string ret = "";
            double Value = getPowerCardValue(pw);
            ret = (Value * VOLT_STEP).ToString("#0.0000");
            return ret;
        }

        /// <summary>
        /// Sums per-rail current estimates. The 3.3 V term is reading * 8 / 54.214 + 1, the 5 V
        /// term is reading * 8 / 52.56959, and the 12 V term is (reading * 8 - 80.832) / 88.9467 +
        /// 1. With all readings 0 the terms are 1, 0 and 0.0912, so the string is "01.09 A".
        /// </summary>
        public override string getPowerCardAmpValue()
        {
            double _3_3V = 0;
            double _5V = 0;
            double _12V = 0;
            double Total = 0;

            _3_3V = getPowerCardValue((int)POWERCARD.V1);
            _5V = getPowerCardValue((int)POWERCARD.V2);
            _12V = getPowerCardValue((int)POWERCARD.V3);

            _3_3V = (((((_3_3V) * VOLT_STEP) / 54.214) + 1));
            _5V = (((((_5V) * VOLT_STEP) / 52.56959)));
            _12V = ((((_12V) * VOLT_STEP - 80.832) / 88.9467) + 1);
            Total = _3_3V + _5V + _12V;
            string ret = string.Format("{0:00.00} A", Total);
            return ret;
        }

        /// <summary>
        /// Same per-rail estimates as getPowerCardAmpValue, each multiplied by its rail voltage
        /// (3.3, 5 or 12) before summing. With all readings 0 the total is 3.3 + 0 + 1.095 = 4.39,
        /// shown as "04.39 W".
        /// </summary>
        public override string getPowerCardWattValue()
        {

            double _3_3V = 0;
            double _5V = 0;
            double _12V = 0;
            double Total = 0;

            _3_3V = getPowerCardValue((int)POWERCARD.V1);
            _5V = getPowerCardValue((int)POWERCARD.V2);
            _12V = getPowerCardValue((int)POWERCARD.V3);

            _3_3V = (((((_3_3V) * VOLT_STEP) / 54.214) + 1)) * 3.3;
            _5V = (((((_5V) * VOLT_STEP) / 52.56959))) * 5;
            _12V = ((((_12V) * VOLT_STEP - 80.832) / 88.9467) + 1) * 12;
            Total = _3_3V + _5V + _12V;
            string ret = string.Format("{0:00.00} W", Total);
            return ret;
        }

        /// <summary>
        /// Converts one rail's reading to watts with that rail's formula. A reading of 0 or less
        /// gives "00.00 W" without applying any formula, and a code outside V1 to V3 leaves the raw
        /// reading in place.
        /// </summary>
        public override string getPowerCardWattValue(int pw)
        {
            double _3_3V;
            _3_3V = getPowerCardValue(pw);
            if (_3_3V > 0)
                switch ((POWERCARD)pw)
                {
                    case POWERCARD.V1:
                        _3_3V = (((((_3_3V) * VOLT_STEP) / 54.214) + 1)) * 3.3;
                        break;
                    case POWERCARD.V2:
                        _3_3V = (((((_3_3V) * VOLT_STEP) / 52.56959))) * 5;
                        break;
                    case POWERCARD.V3:
                        _3_3V = ((((_3_3V) * VOLT_STEP - 80.832) / 88.9467) + 1) * 12;
                        break;
                }
            else
                _3_3V = 0;
            string ret = string.Format("{0:00.00} W", _3_3V);
            return ret;
        }
        #endregion

        #region MS OC GP

        public override void setGPMode(int _mode)
        {
            GPMode = _mode;
        }

        public override int getGPMode()
        {
            return GPMode;
        }

        /// <summary>
        /// Applies a preset to the phase controller and the VTT voltage. Mode 0 sets PHASE1 to the
        /// number parsed from SystemInfor(PHASE_LED2, X_POS), which is 8 in this class, and the
        /// other phases to 1; modes 1 and 2 set every phase to 0. Modes 0 and 1 set the VTT voltage
        /// back to the position saved at construction, and mode 2 sets it one position lower.
        /// </summary>
        public override void runGPMode()
        {
            switch (GPMode)
            {
                case 0:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE1_DISABLE) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.PHASE1_DISABLE, (int)Convert.ToDouble(SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE_LED2, (int)Mainboard.MB_INFOR.X_POS)));
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE2_DISABLE) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.PHASE2_DISABLE, 1);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE3_DISABLE) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.PHASE3_DISABLE, 1);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE4_DISABLE) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.PHASE4_DISABLE, 1);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE5_DISABLE) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.PHASE5_DISABLE, 1);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE6_DISABLE) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.PHASE6_DISABLE, 1);
                    if ((vttVol >= 0) && (vtt >= 0))
                        setVol((int)vttVol, (int)vtt);
                    break;
                case 1:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE1_DISABLE) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.PHASE1_DISABLE, 0);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE2_DISABLE) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.PHASE2_DISABLE, 0);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE3_DISABLE) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.PHASE3_DISABLE, 0);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE4_DISABLE) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.PHASE4_DISABLE, 0);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE5_DISABLE) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.PHASE5_DISABLE, 0);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE6_DISABLE) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.PHASE6_DISABLE, 0);
                    if ((vttVol >= 0) && (vtt >= 0))
                        setVol((int)vttVol, (int)vtt);
                    break;
                case 2:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE1_DISABLE) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.PHASE1_DISABLE, 0);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE2_DISABLE) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.PHASE2_DISABLE, 0);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE3_DISABLE) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.PHASE3_DISABLE, 0);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE4_DISABLE) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.PHASE4_DISABLE, 0);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE5_DISABLE) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.PHASE5_DISABLE, 0);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE6_DISABLE) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.PHASE6_DISABLE, 0);
                    // vtt must be at least 1 here so that position vtt - 1 exists.
                    if ((vttVol >= 0) && (vtt >= 1))
                        setVol((int)vttVol, (int)vtt - 1);
                    break;
            }
        }

        /// <summary>
        /// Reads getIout and getEfficiency with the same bHWAction flag and returns getEfficiency's
        /// result, which that method already clamps to at least 0.
        /// </summary>
        public override double getPowerSaving(bool bHWAction = false)
        {
            int iout = (int)getIout(bHWAction);
            if ((double)iout > 100)
                iout = 90;
            double cpuEff = getEfficiency(bHWAction);
            Random rand = new Random();
            int randInt = rand.Next(1, 10);
            if (cpuEff < 0)
                cpuEff = (double)(2 / randInt);
            return cpuEff;
        }

        /// <summary>
        /// Formats getPowerSaving from cached values as a percentage with one decimal, for example
        /// "45.0 %".
        /// </summary>
        public override string getPowerSavingValue()
        {
            string ret = "";
            ret = string.Format("{0:00.0} %", getPowerSaving());
            return ret;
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
        /// With bHWAction true the switch state is set to 0 and the method returns true; with
        /// bHWAction false it returns false without reading anything.
        /// </summary>
        public override bool checkOCGenie(bool bHWAction = false)
        {
            bool bRet = false;
            if (bHWAction)
            {
                m_OCGenie = 0;
                bRet = (m_OCGenie == 1) ? false : true;
            }
            return bRet;
        }
        #endregion}

        #region Phase
        /// <summary>
        /// Each case refreshes its m_Led field when bHWAction is true and the LED has a label, then
        /// returns the field's negation. Only PHASE_LED2 reads hardware; the other LEDs become true
        /// when refreshed, so they then report false.
        /// </summary>
        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool Disable = false;
            switch ((Mainboard.SYSTEMINFOR)LED)
            {
                case Mainboard.SYSTEMINFOR.PHASE_LED:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE_LED) != "")
                    {
                        m_Led1 = true;
                    }
                    Disable = (m_Led1) ? false : true;
                    break;
                case Mainboard.SYSTEMINFOR.PHASE_LED2:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE_LED2) != "")
                    {
                        Class_PELRAVELSuperIOService.hw_enableGPIO(5, 1);
                        // GPIO (5, 1) is enabled and its output read. An output of 1 makes m_Led2
                        // true and the method return false, and 0 makes it return true.
                        // setPhaseLED writes 0 for ON and 1 for off on the same pin.
                        m_Led2 = System.Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(5, 1));
                    }
                    Disable = (m_Led2) ? false : true;
                    break;
                case Mainboard.SYSTEMINFOR.DRMOS_LED:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.DRMOS_LED) != "")
                    {
                        m_Led3 = true;
                    }
                    Disable = (m_Led3) ? false : true;
                    break;
                case Mainboard.SYSTEMINFOR.SOCTLN_LED:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SOCTLN_LED) != "")
                    {
                        m_Led4 = true;
                    }
                    Disable = (m_Led4) ? false : true;
                    break;
                case Mainboard.SYSTEMINFOR.VDD1P05_LED:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.VDD1P05_LED) != "")
                    {
                        m_Led5 = true;
                    }
                    Disable = (m_Led5) ? false : true;
                    break;
                case Mainboard.SYSTEMINFOR.CLOCK_LED:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.CLOCK_LED) != "")
                    {
                        m_Led6 = true;
                    }
                    Disable = (m_Led6) ? false : true;
                    break;
                case Mainboard.SYSTEMINFOR.MCH_LED:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.MCH_LED) != "")
                    {
                        m_Led7 = true;
                    }
                    Disable = (m_Led7) ? false : true;
                    break;
            }
            return Disable;
        }

        /// <summary>
        /// Only PHASE_LED2 drives hardware: ON writes output 0 and off writes 1 to GPIO (5, 1),
        /// with the three trailing -1 arguments passed as given. The other LED cases test their
        /// label and do nothing.
        /// </summary>
        public override void setPhaseLED(int LED, bool ON)
        {
            switch ((Mainboard.SYSTEMINFOR)LED)
            {
                case Mainboard.SYSTEMINFOR.PHASE_LED:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE_LED) != "")
                    {
                    }
                    break;
                case Mainboard.SYSTEMINFOR.PHASE_LED2:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE_LED2) != "")
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(5, 1, (ON) ? 0 : 1, -1, -1, -1);
                    break;
                case Mainboard.SYSTEMINFOR.DRMOS_LED:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.DRMOS_LED) != "")
                    {
                    }
                    break;
                case Mainboard.SYSTEMINFOR.SOCTLN_LED:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SOCTLN_LED) != "")
                    {
                    }
                    break;
                case Mainboard.SYSTEMINFOR.VDD1P05_LED:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VDD1P05_LED) != "")
                    {
                    }
                    break;
                case Mainboard.SYSTEMINFOR.CLOCK_LED:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.CLOCK_LED) != "")
                    {
                    }
                    break;
                case Mainboard.SYSTEMINFOR.MCH_LED:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.MCH_LED) != "")
                    {
                    }
                    break;
            }
        }

        /// <summary>
        /// Converts a raw temperature byte with two quadratic fits split at 128 and truncates
        /// toward zero. Raw 100 gives -13 + 88.32 + 60.623 = 135.9, returned as 135. MOSTemp *
        /// MOSTemp is computed in int, so it cannot overflow for a byte.
        /// </summary>
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double temp;
            if (MOSTemp < 128)
                temp = -0.0013 * (MOSTemp * MOSTemp) + 0.8832 * MOSTemp + 60.623;
            else
                temp = -0.0029 * (MOSTemp * MOSTemp) - 0.1207 * MOSTemp + 111.63;
            return (int)temp;
        }
        #endregion}

        #region phase technology

        /// <summary>
        /// bHWAction has no effect in the four getters below; each returns a cached field clamped
        /// to at least 0.
        /// </summary>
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
        /// Multiplies getVin by getIin, passing the same flag to both.
        /// </summary>
        public override double getPin(bool bHWAction = false)
        {
            return (double)(getVin(bHWAction) * getIin(bHWAction));
        }

        public override double getPout(bool bHWAction = false)
        {
            return (double)(getIout(bHWAction) * getVout(bHWAction));
        }

        /// <summary>
        /// Efficiency is Pout / Pin * 100; a result above 100 is replaced by 90, and a negative
        /// result is raised to 0. For example, Pout 90 and Pin 100 give 90.
        /// </summary>
        public override double getEfficiency(bool bHWAction = false)
        {
            double ret = 0.0;
            double dPin = getPin(bHWAction);
            double dPOut = getPout(bHWAction);
            ret = (double)(dPOut / dPin * 100);
            if (ret > 100)
                ret = 90;
            return Math.Max(ret, 0);
        }

        /// <summary>
        /// Formats the cached Pout with three decimals, so 0 becomes "00.000 W".
        /// </summary>
        public override string getPoutValue()
        {
            string ret = "";
            ret = string.Format("{0:00.000} W", this.getPout());
            return ret;
        }

        public override string getEfficiencyValue()
        {
            string ret = "";
            ret = string.Format("{0:00.0} %", getEfficiency());
            return ret;
        }

        /// <summary>
        /// Asks the phase controller at CPU_PHASE, with the apsconfig bytes, whether automatic
        /// phase control is active; getPhase1 uses the answer for its high nibble.
        /// </summary>
        public override bool checkCPUAutoPhase()
        {
            return uP1618.checkCPUAutoPhase((int)DEVICE_SLAVE_ADDRESS.CPU_PHASE, apsconfig);
        }

        /// <summary>
        /// Returns the encoded phase state of one item, refreshed when bHWAction is true and the
        /// item has a label, and fills sPhase with its display text. For PHASE1, sPhase is the low
        /// nibble plus " phase". For PHASE2 to PHASE6 it is csPhase2To6 at position state &gt;&gt;
        /// 4, which is 0, "Auto", for the 0 and 1 their getters return. Unlisted ids return 0 and
        /// leave sPhase unchanged.
        /// </summary>
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int ret = 0;
            int checkPhase = Phase;
            switch ((Mainboard.SYSTEMINFOR)checkPhase)
            {
                case Mainboard.SYSTEMINFOR.PHASE1_DISABLE:
                    if (bHWAction)
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE1_DISABLE) != "")
                            m_Phase1 = getPhase1();
                    ret = m_Phase1;
                    // With state 0x14, ret & 0x0F is 4 and sPhase becomes "4 phase".
                    sPhase = Convert.ToString(ret & 0x0F) + " phase";
                    break;
                case Mainboard.SYSTEMINFOR.PHASE2_DISABLE:
                    if (bHWAction)
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE2_DISABLE) != "")
                            m_Phase2 = getPhase2();
                    ret = m_Phase2;
                    sPhase = csPhase2To6[ret >> 4];
                    break;
                case Mainboard.SYSTEMINFOR.PHASE3_DISABLE:
                    if (bHWAction)
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE3_DISABLE) != "")
                            m_Phase3 = getPhase3();
                    ret = m_Phase3;
                    sPhase = csPhase2To6[ret >> 4];
                    break;
                case Mainboard.SYSTEMINFOR.PHASE4_DISABLE:
                    if (bHWAction)
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE4_DISABLE) != "")
                            m_Phase4 = getPhase4();
                    ret = m_Phase4;
                    sPhase = csPhase2To6[ret >> 4];
                    break;
                case Mainboard.SYSTEMINFOR.PHASE5_DISABLE:
                    if (bHWAction)
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE5_DISABLE) != "")
                            m_Phase5 = getPhase5();
                    ret = m_Phase5;
                    sPhase = csPhase2To6[ret >> 4];
                    break;
                case Mainboard.SYSTEMINFOR.PHASE6_DISABLE:
                    if (bHWAction)
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE6_DISABLE) != "")
                            m_Phase6 = getPhase6();
                    ret = m_Phase6;
                    sPhase = csPhase2To6[ret >> 4];
                    break;
                // ret is 0 at this point, so with a matching label the 0 branch runs: m_svid
                // becomes 0 and sPhase becomes "Auto". Without bHWAction or a matching label, the
                // cached m_svid is returned and sPhase is left as given.
                case Mainboard.SYSTEMINFOR.SVID:
                    if (bHWAction)
                        if ((SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE1_DISABLE) == "CPU Phase Mode") ||
                            (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE1_DISABLE) == "CPU Phase"))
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
                    ret = m_svid;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Packs two values into one int. Bit 4 is 0 when automatic phase control is active and 1
        /// otherwise, and the low nibble is 2 plus three GPIO reads from (7, 5), (7, 6) and (7, 7).
        /// With auto phase off and reads 1, 1 and 0, the result is 0x10 + 4 = 0x14.
        /// </summary>
        private int getPhase1()
        {
            int ret = ((checkCPUAutoPhase()) ? 0 : 0x01) << 4;
            int Phase = 2;
            int data9 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 5);
            int data10 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 6);
            int data11 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 7);
            Phase += (data9 + data10 + data11);
            ret += Phase;

            return ret;
        }

        /// <summary>
        /// Bit 0 of I/O port 0x50C set gives 0, and clear gives 1. getPhase shifts this right by 4,
        /// so either value selects the first csPhase2To6 entry.
        /// </summary>
        private int getPhase2()
        {
            byte d = (byte)Class_PELRAVELCommService.readIOPort(0x50C);
            d &= 0x01;
            return d == 1 ? 0 : 1;
        }

        /// <summary>
        /// The getters for phases 3 to 6 return 1 without reading hardware.
        /// </summary>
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
        /// Routes a phase setting to its setter when the phase has a label; for PHASE1, PhaseNum
        /// reaches the uP1618 helper through setPhase1.
        /// </summary>
        public override void setPhase(int Phase, int PhaseNum)
        {
            switch ((Mainboard.SYSTEMINFOR)Phase)
            {
                case Mainboard.SYSTEMINFOR.PHASE1_DISABLE:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE1_DISABLE) != "")
                        setPhase1(PhaseNum);
                    break;
                case Mainboard.SYSTEMINFOR.PHASE2_DISABLE:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE2_DISABLE) != "")
                        setPhase2(PhaseNum);
                    break;
                case Mainboard.SYSTEMINFOR.PHASE3_DISABLE:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE3_DISABLE) != "")
                        setPhase3(PhaseNum);
                    break;
                case Mainboard.SYSTEMINFOR.PHASE4_DISABLE:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE4_DISABLE) != "")
                        setPhase4(PhaseNum);
                    break;
                case Mainboard.SYSTEMINFOR.PHASE5_DISABLE:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE5_DISABLE) != "")
                        setPhase5(PhaseNum);
                    break;
                case Mainboard.SYSTEMINFOR.PHASE6_DISABLE:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE6_DISABLE) != "")
                        setPhase6(PhaseNum);
                    break;
            }
        }

        /// <summary>
        /// Sends PhaseNum to the phase controller at CPU_PHASE together with apsconfig; runGPMode
        /// passes 8 or 0 here through setPhase.
        /// </summary>
        private void setPhase1(int PhaseNum)
        {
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
        #endregion}

        #region CMOS Function
        /// <summary>
        /// Reads one feature from CMOS with readCMOS(0x72, offset) and returns it as a byte; sFunc
        /// receives text in cases 3 and 5 only. A BitArray built from one byte puts the least
        /// significant bit at index 0, so each index below is a bit number.
        /// </summary>
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            byte value = 0;
            switch (FuncType)
            {
                // Bit 5 of offset 0xEC; nReturn holds the same bit as an int.
                case 0: // IDA_EPU_Switch
                    {
                        const int INDEX_DMI_WIDTH = 5;
                        byte bData = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                        BitArray rbit = new BitArray(new byte[1] { bData });
                        int nReturn = rbit[INDEX_DMI_WIDTH] ? 1 : 0;
                        value = (rbit[INDEX_DMI_WIDTH]) ? (byte)1 : (byte)0;
                    }
                    break;
                // Bit 4 of offset 0xEC, reached by copying the bits into a bool array and then a
                // 0-or-1 byte array; this gives the same result as testing the bit directly.
                case 1: // IDA_TVB_fn
                    {
                        const int INDEX_TVB_WIDTH = 4;
                        byte bData = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                        BitArray ePrs = new BitArray(new byte[1] { bData });
                        bool[] bARR_RetData = new bool[ePrs.Count];

                        ePrs.CopyTo(bARR_RetData, 0);

                        byte[] RetData = bARR_RetData.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                        value = RetData[INDEX_TVB_WIDTH];
                    }
                    break;
                // Low 6 bits of offset 0xED, so 0 to 63. The value is raised to 27 when it is 27
                // or less and the CPU number reported by the CPU service equals one specific part
                // string.
                case 2: // Intel_Turbo_Priority
                    value = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xED));
                    value &= 0x3F;
                    string Name, Number, Data;
                    Name = Number = Data = "";
                    Class_MSICPUService.getCPUInfo_Name(ref Name, ref Number, ref Data);
                    if(Number.ToUpper() == "2600K")
                        if (value <= 27)
                                value = 27;
                    break;
                // The top two bits of offset 0xD8 (bData >> 6, 0 to 3) index PLLOverride, so 0x80
                // gives 2, "Enabled". The value 3 falls outside the three entries, and sFunc then
                // keeps "Auto" from position 0.
                case 3:// ID64_CPU_LIMIT
                    {
                        const int INDEX_PLL_OVRWR_WIDTH = 6;
                        const int INDEX_PLL_OVRWR_VAL_WIDTH = 7;
                        sFunc = vt.PLLOverride[0];
                        byte bData = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                        value = (byte)(bData >> INDEX_PLL_OVRWR_WIDTH);
                        if (value < vt.PLLOverride.Count())
                            sFunc = vt.PLLOverride[value];
                        break;
                    }
                // sFunc reflects bit 1 of offset 0xEC as "1" or "0", and the return value is bit
                // 7.
                case 5:
                    {
                        const int INDEX_MEMOVLPP_EN_WIDTH = 7;
                        const int INDEX_NONPOR_RST_B_WIDTH = 1;
                        byte bData = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                        BitArray ePrs = new BitArray(new byte[1] { bData });
                        sFunc = (ePrs[INDEX_NONPOR_RST_B_WIDTH]) ? "1" : "0";
                        value = (ePrs[INDEX_MEMOVLPP_EN_WIDTH]) ? (byte)1 : (byte)0;
                    }
                    break;
            }
            return value;
        }

        /// <summary>
        /// Writes one feature back to CMOS by read-modify-write on a single byte, so bits not named
        /// here keep their value. Cases 1, 2, 4 and 5 then write 0x86 to I/O port 0xB2; cases 0 and
        /// 3 do not. Unlisted FuncType values change nothing.
        /// </summary>
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte eESPMode;
            switch (FuncType)
            {
                // Rewrites offset 0xE7: bit iPinIndex gets ValueToSet and bit 2 is set. ValueToSet
                // is stored as one bit, so it is expected to be 0 or 1. Reading 0x00 with
                // ValueToSet 1 writes 0x0C; reading 0xFF with 0 writes 0xF7.
                case 0: // Async DMI function activation.
                    {
                        const int INDEX_ASYNC_DMI_WIDTH = 2;
                        // SystemInfor(CHIPSETVER) in this class always returns the same fixed
                        // label, which does not equal the compared string, so iPinIndex is 3 here.
                        int iPinIndex = (SystemInfor((int)Mainboard.SYSTEMINFOR.CHIPSETVER).ToUpper() == "P67") ? 1 : 3;
                        eESPMode = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE7);
                        BitArray bit = new BitArray(new byte[1] { eESPMode });
                        bool[] vbit = new bool[bit.Count];
                        bit.CopyTo(vbit, 0);
                        byte[] tmpArray = vbit.Select(b => (byte)(b ? 1 : 0)).ToArray();
                        tmpArray[iPinIndex] = ValueToSet;
                        tmpArray[INDEX_ASYNC_DMI_WIDTH] = 1;
                        // Reversing puts bit 7 first, and the Aggregate fold shifts each bit in
                        // from the right, which rebuilds the original bit order in an int.
                        if (BitConverter.IsLittleEndian)
                            Array.Reverse(tmpArray);
                        int iCmosWriteValue = tmpArray.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                        Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, iCmosWriteValue);
                        break;
                    }
                // Offset 0xEC: bit 4 gets ValueToSet and bit 5 is set, so reading 0x00 with
                // ValueToSet 1 writes 0x30.
                case 1: // TVB Priority
                    {
                        const int INDEX_SMART_TVB_MODE_WIDTH = 4;
                        const int INDEX_SMART_TVB_MODE_SELECT_WIDTH = 5;
                        eESPMode = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                        BitArray bit = new BitArray(new byte[1] { eESPMode });
                        bool[] vbit = new bool[bit.Count];
                        bit.CopyTo(vbit, 0);
                        byte[] tmpArray = vbit.Select(b => (byte)(b ? 1 : 0)).ToArray();
                        tmpArray[INDEX_SMART_TVB_MODE_WIDTH] = ValueToSet;
                        tmpArray[INDEX_SMART_TVB_MODE_SELECT_WIDTH] = 1;
                        if (BitConverter.IsLittleEndian)
                            Array.Reverse(tmpArray);
                        int iCmosWriteValue = tmpArray.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                        Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, iCmosWriteValue);
                        Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                        break;
                    }
                // Offset 0xED gets ValueToSet with bits 7 and 6 forced on, so 40 (0x28) is written
                // as 0xE8. ValueToSet should stay within 0 to 63, the range getCMOSFunc case 2
                // returns.
                case 2://Turbo Priority
                    {
                        const int INDEX_TRubo_EN_WIDTH = 7;
                        const int INDEX_PARTNO_WIDTH = 6;
                        int Temp = (int)Convert.ToDouble(ValueToSet);
                        Temp |= 1 << INDEX_TRubo_EN_WIDTH;
                        Temp |= 1 << INDEX_PARTNO_WIDTH;
                        Class_PELRAVELCommService.writeCMOS(0x72, 0xED, Temp);
                        Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                        break;
                    }
                // Offset 0xD8 keeps its low 6 bits, takes ValueToSet in bits 6 and up, and has bit
                // 0 set. Old 0x14 with ValueToSet 2 gives 0x80 | 0x14 | 1 = 0x95, which
                // getCMOSFunc case 3 reads back as 2.
                case 3: //PLL Override 
                    {
                        const int INDEX_PLL_OVRWR_WIDTH = 6;
                        const int INDEX_PLL_OVRWR_VAL_WIDTH = 7;
                        eESPMode = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xD8);
                        eESPMode &= 0x3F;
                        int Temp = (int)Convert.ToDouble(ValueToSet);
                        Temp = (Temp << INDEX_PLL_OVRWR_WIDTH) | eESPMode;
                        Temp |= 1;
                        Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, Temp);
                        break;
                    }
                // Sets bit 4 of offset 0xEC. BitArray.CopyTo into an int array packs the eight
                // bits into the low byte of retArray[0], so old 0x01 becomes 0x11.
                case 4:
                    {
                        const int INDEX_MEMOVLPP_EN_WIDTH = 4;
                        eESPMode = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                        BitArray rBitA = new BitArray(new byte[1] { eESPMode });
                        rBitA[INDEX_MEMOVLPP_EN_WIDTH] = true;
                        int[] retArray = new int[1];
                        rBitA.CopyTo(retArray, 0);
                        Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, retArray[0]);
                        Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                        break;
                    }
                // Offset 0xEC: bits 0 and 6 are cleared, bits 2 and 4 set, bits 1 and 5 set only
                // when ValueToSet is above 0, and bits 3 and 7 kept. Old 0x00 becomes 0x36 for
                // ValueToSet 1 and 0x14 for 0.
                case 5:
                    {
                        const int INDEX_BIT0_WIDTH = 0;
                        const int INDEX_NONPOR_RST_B_WIDTH = 1;
                        const int INDEX_PARTNO_WIDTH = 2;
                        const int INDEX_MEMOVLPP_EN_WIDTH = 4;
                        const int INDEX_SMART_TVB_MODE_SELECT_WIDTH = 5;
                        const int INDEX_BIT6_WIDTH = 6;
                        eESPMode = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                        BitArray rBitA = new BitArray(new byte[1] { eESPMode });
                        rBitA[INDEX_BIT0_WIDTH] = false;
                        rBitA[INDEX_NONPOR_RST_B_WIDTH] = ValueToSet > 0;
                        rBitA[INDEX_PARTNO_WIDTH] = true;
                        rBitA[INDEX_MEMOVLPP_EN_WIDTH] = true;
                        rBitA[INDEX_SMART_TVB_MODE_SELECT_WIDTH] = ValueToSet > 0;
                        rBitA[INDEX_BIT6_WIDTH] = false;
                        int[] retArray = new int[1];
                        rBitA.CopyTo(retArray, 0);
                        Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, retArray[0]);
                        Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                        break;
                    }
            }
        }
        #endregion}

        #region Voltage Get/Set
        /// <summary>
        /// Applies table position pos to an item; pos must be valid in that item's table, or the
        /// List indexer throws. Mailbox items pass the table value to a converter below, SMBus
        /// items write the raw byte from the matching ToSMBVal table, and the ring ratio item
        /// passes the ratio itself.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch ((Mainboard.SYSTEMINFOR)Vol)
            {
                case Mainboard.SYSTEMINFOR.RINGRATIO:
                    // A RingRatio entry of -1 is passed as is, so the Auto choice reaches
                    // setRingMutilper as -1.
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.RINGRATIO) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case Mainboard.SYSTEMINFOR.VCC:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCC) != "")
                        setSVIDVol((int)vt.Vol1[pos]);
                    break;
                case Mainboard.SYSTEMINFOR.VCORE:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCORE) != "")
                        setVol1((int)vt.Vol2[pos]);
                    break;
                case Mainboard.SYSTEMINFOR.VRING:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VRING) != "")
                        setRingVol((int)vt.Vol3[pos]);
                    break;
                case Mainboard.SYSTEMINFOR.VPCH1P05:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VPCH1P05) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x02, vt.Vol4ToSMBVal[pos]);
                    break;
                case Mainboard.SYSTEMINFOR.VPCH1P5:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VPCH1P5) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x03, vt.Vol5ToSMBVal[pos]);
                    break;
                case Mainboard.SYSTEMINFOR.VDRAM:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VDRAM) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x01, vt.Vol6ToSMBVal[pos]);
                    break;
                // The DDR reference items enable GPIO (4, 1) before the label test, so that GPIO
                // call happens even when the write itself is skipped.
                case Mainboard.SYSTEMINFOR.CPUVREF:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(4, 1);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPUVREF) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x03, vt.DDRRefToSMBVal[pos]);
                    break;
                case Mainboard.SYSTEMINFOR.SAVREF:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(4, 1);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SAVREF) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x01, vt.DDRRefToSMBVal[pos]);
                    break;
                case Mainboard.SYSTEMINFOR.MCHVREF:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(4, 1);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.MCHVREF) != "")
                        Class_MSISMBService.ByteWrite(0xFF, 0xFF, vt.DDRRefToSMBVal[pos]);
                    break;
                case Mainboard.SYSTEMINFOR.VTT:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(4, 1);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VTT) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x02, vt.DDRRefToSMBVal[pos]);
                    break;
                // GT voltage goes through the mailbox GT domain, and the Auto entry -1 is written
                // as 0.
                case Mainboard.SYSTEMINFOR.VTT2:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VTT2) != "")
                        setGTVol((int)vt.DDRRef5[pos]);
                    break;
                case Mainboard.SYSTEMINFOR.VREFCA:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VREFCA) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x01, vt.DDRRef6ToSMBVal[pos]);
                    break;
                case Mainboard.SYSTEMINFOR.VREFCS:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VREFCS) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x02, vt.DDRRef7ToSMBVal[pos]);
                    break;
                // Offsets use the same domain numbers getVol reads: 0 core, 2 ring, 1 GT, 3 SA, 4
                // IO analog, 5 IO digital.
                case Mainboard.SYSTEMINFOR.ACCORE:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.ACCORE) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case Mainboard.SYSTEMINFOR.ACRING:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.ACRING) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case Mainboard.SYSTEMINFOR.ACGT:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.ACGT) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case Mainboard.SYSTEMINFOR.ACSA:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.ACSA) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case Mainboard.SYSTEMINFOR.ACIOA:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.ACIOA) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case Mainboard.SYSTEMINFOR.ACIOD:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.ACIOD) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// Converts table units to the raw mailbox value, the inverse of getVCoreOffset, and writes
        /// it with command 0x11 for domain 0; negative values such as Auto (-1) become 0. 120000
        /// gives 120000 * 1024 / 10000 = 12288, then (12288 + 5) / 10 = 1229, which reads back as
        /// 120000. The int product stays below int.MaxValue for every table value.
        /// </summary>
        private void setVol1(int pos)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0, pos < 0 ? 0 : (pos * 1024 / 10000 + 5) / 10, false);
        }
        /// <summary>
        /// Same conversion sent with command 0x13, so 180000 becomes 1843; getSVIDOffset reads with
        /// command 0x12.
        /// </summary>
        private void setSVIDVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x13, 0, Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
        }
        /// <summary>
        /// Same conversion for domain 2, the ring domain that getRingOffset reads.
        /// </summary>
        private void setRingVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 2, Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
        }
        /// <summary>
        /// Same conversion for domain 1, the GT domain that getGTOffset reads.
        /// </summary>
        private void setGTVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 1, Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
        }

        /// <summary>
        /// A zero offset is sent as 0, and any other offset is converted like the voltages. 5000
        /// gives 5120000 / 10000 = 512, then (512 + 5) / 10 = 51, which getVolOffset reads back as
        /// 5000.
        /// </summary>
        private void setVolOffset(int Vol, int Offset)
        {
            Class_MSICPUService.setMailBoxOffsetData(Vol, Offset == 0 ? Offset : (Offset * 1024 / 10000 + 5) / 10);
        }
        #endregion}

        #region Information

        /// <summary>
        /// Returns the label or layout string for an item. An empty string means the item is absent
        /// here, which the rest of the class uses as its enable test. index matters only for the
        /// LED and image items, where it picks an image path or a screen coordinate from
        /// Mainboard.MB_INFOR; ids without a case return an empty string.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string str = "";
            byte tmpByte;
            switch ((Mainboard.SYSTEMINFOR)info)
            {
                case Mainboard.SYSTEMINFOR.MAINBOARDGENERATION1:
                case Mainboard.SYSTEMINFOR.MAINBOARDGENERATION2:
                    str = ("Intel");
                    break;
                case Mainboard.SYSTEMINFOR.CHIPSETVER1:
                case Mainboard.SYSTEMINFOR.CHIPSETVER:
                    str = "Z97";
                    break;
                case Mainboard.SYSTEMINFOR.CMOSCLEARDESCRIPITION1:
                    str = "Nuvoton";
                    break;
                case Mainboard.SYSTEMINFOR.CMOSCLEARDESCRIPITION:
                    str = ("NCT6792D");
                    break;

                // The ring ratio item exists only when the last RingRatio entry is 80, so the
                // RingRatio table must be built, and non-empty, before this case runs.
                case Mainboard.SYSTEMINFOR.RINGRATIO:
                    str = (vt.RingRatio[vt.RingRatio.Count - 1] == 80) ? "Ring Ratio" : "";
                    break;
                case Mainboard.SYSTEMINFOR.CPUMULTIPLER:
                    str = "CPU Ratio";
                    break;
                case Mainboard.SYSTEMINFOR.GT_FREQUENCY:
                    str = "1";
                    break;
                case Mainboard.SYSTEMINFOR.VIDSTEPPING:
                    str = "1";
                    break;
                case Mainboard.SYSTEMINFOR.CI_ROW2:
                    str = "100";
                    break;
                case Mainboard.SYSTEMINFOR.FSB:
                    str = "Base Clock (MHz)";
                    break;
                case Mainboard.SYSTEMINFOR.UCLOCKVALUE:
                    str = "1";
                    break;
                case Mainboard.SYSTEMINFOR.DDR3AMP:
                    str = "1";
                    break;
                case Mainboard.SYSTEMINFOR.VCC:
                    str = "VCCIN Voltage";
                    break;
                case Mainboard.SYSTEMINFOR.VCORE:
                    str = "CPU Core Voltage";
                    break;
                case Mainboard.SYSTEMINFOR.VRING:
                    str = "Ring Voltage";
                    break;
                case Mainboard.SYSTEMINFOR.VPCH1P05:
                    str = "PCH 1.05 Voltage";
                    break;
                case Mainboard.SYSTEMINFOR.VPCH1P5:
                    str = "PCH 1.5 Voltage";
                    break;
                case Mainboard.SYSTEMINFOR.VDRAM:
                    str = "DRAM Voltage";
                    break;
                case Mainboard.SYSTEMINFOR.DDRVREF:
                    str = "DDR VREF";
                    break;
                case Mainboard.SYSTEMINFOR.VTT2:
                    str = "GT Voltage";
                    break;
                case Mainboard.SYSTEMINFOR.ACCORE:
                    str = "CPU Core Voltage Offset";
                    break;
                case Mainboard.SYSTEMINFOR.ACRING:
                    str = "Ring Voltage Offset";
                    break;
                case Mainboard.SYSTEMINFOR.ACGT:
                    str = "GT Voltage Offset";
                    break;
                case Mainboard.SYSTEMINFOR.ACSA:
                    str = "SA Voltage Offset";
                    break;
                case Mainboard.SYSTEMINFOR.ACIOA:
                    str = "IO Analog Voltage Offset";
                    break;
                case Mainboard.SYSTEMINFOR.ACIOD:
                    str = "IO Digital Voltage Offset";
                    break;
                case Mainboard.SYSTEMINFOR.SENSORCPUVCORE:
                    str = "GT Voltage";
                    break;
                case Mainboard.SYSTEMINFOR.SAVOLTAGE:
                    str = "DRAM Voltage";
                    break;
                case Mainboard.SYSTEMINFOR.IOVOLTAGE:
                    str = "CPU IO Voltage";
                    break;
                case Mainboard.SYSTEMINFOR.IMCVOLTAGE:
                    str = "CPU SA Voltage";
                    break;
                case Mainboard.SYSTEMINFOR.PCHCOREVOLTAGE:
                    str = "VCCIN Voltage";
                    break;
                case Mainboard.SYSTEMINFOR.PCHIOVOLTAGE:
                    str = "CPU Ring Voltage";
                    break;
                case Mainboard.SYSTEMINFOR.CPU_FAN_CONTROL:
                    str = "CPU Fan 1";
                    break;
                case Mainboard.SYSTEMINFOR.CPU_FAN2_CONTROL:
                    str = "CPU Fan 2";
                    break;
                case Mainboard.SYSTEMINFOR.SYS_FAN_CONTROL1:
                    str = "System Fan 1";
                    break;
                case Mainboard.SYSTEMINFOR.SYS_FAN_CONTROL2:
                    str = "System Fan 2";
                    break;
                case Mainboard.SYSTEMINFOR.SYS_FAN_CONTROL3:
                    str = "System Fan 3";
                    break;
                case Mainboard.SYSTEMINFOR.PHASE_LED:
                    switch (index)
                    {
                        case (int)Mainboard.MB_INFOR.DEFAULT:
                            str = "image2\\LED\\AllD\\All_Default.bmp";
                            break;
                        case (int)Mainboard.MB_INFOR.LED_DOWN:
                            str = "image2\\LED\\All\\All_Down.bmp";
                            break;
                        case (int)Mainboard.MB_INFOR.LED_OVER_CLOCK:
                            str = "image2\\LED\\All\\All_Over.bmp";
                            break;
                        case (int)Mainboard.MB_INFOR.INVALLD_LED:
                            str = "image2\\LED\\All\\All_Disable.bmp";
                            break;
                        default:
                            int counter = 0;
                            if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE1_DISABLE, index) != "") counter++;
                            if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE2_DISABLE, index) != "") counter++;
                            if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE3_DISABLE, index) != "") counter++;
                            if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE4_DISABLE, index) != "") counter++;
                            if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE5_DISABLE, index) != "") counter++;
                            if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE6_DISABLE, index) != "") counter++;
                            break;
                    }
                    break;
                case Mainboard.SYSTEMINFOR.PHASE_LED2:
                    switch (index)
                    {
                        case (int)Mainboard.MB_INFOR.DEFAULT:
                            if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE1_DISABLE, index) != "")
                                str = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp";
                            break;
                        case (int)Mainboard.MB_INFOR.LED_DOWN:
                            str = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Down.bmp";
                            break;
                        case (int)Mainboard.MB_INFOR.LED_OVER_CLOCK:
                            str = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Over.bmp";
                            break;
                        case (int)Mainboard.MB_INFOR.INVALLD_LED:
                            str = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Disable.bmp";
                            break;
                        case (int)Mainboard.MB_INFOR.LED_X_POS:
                            str = "630";
                            break;
                        case (int)Mainboard.MB_INFOR.INVALLD:
                            str = "14";
                            break;
                        // runGPMode mode 0 parses this "8" and uses it as the PHASE1 setting.
                        case (int)Mainboard.MB_INFOR.X_POS:
                            str = "8";
                            break;
                        case (int)Mainboard.MB_INFOR.LED_Y_POS:
                            str = "557";
                            break;
                        case (int)Mainboard.MB_INFOR.INVALLD_Y_POS:
                            str = "15";
                            break;
                        default:
                            // Other indexes give the PHASE1 label plus " LED", or an empty string
                            // when PHASE1 has no label.
                            str = (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE1_DISABLE, index) != "") ? SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE1_DISABLE, index) + " LED" : "";
                            break;
                    }
                    break;
                case Mainboard.SYSTEMINFOR.DRMOS_LED:
                    switch (index)
                    {
                        case (int)Mainboard.MB_INFOR.DEFAULT:
                            if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE2_DISABLE, index) != "")
                                str = "image2\\LED\\drmos\\DrMOS LED_(default).bmp";
                            break;
                        case (int)Mainboard.MB_INFOR.LED_DOWN:
                            str = "image2\\LED\\drmos\\DrMOS LED_(down).bmp";
                            break;
                        case (int)Mainboard.MB_INFOR.LED_OVER_CLOCK:
                            str = "image2\\LED\\drmos\\DrMOS LED_(over).bmp";
                            break;
                        case (int)Mainboard.MB_INFOR.INVALLD_LED:
                            str = "image2\\LED\\drmos\\DrMOS LED_(disable).bmp";
                            break;
                        case (int)Mainboard.MB_INFOR.LED_X_POS:
                            str = "458";
                            break;
                        case (int)Mainboard.MB_INFOR.INVALLD:
                            str = "14";
                            break;
                        case (int)Mainboard.MB_INFOR.X_POS:
                            str = "1";
                            break;
                        case (int)Mainboard.MB_INFOR.LED_Y_POS:
                            str = "537";
                            break;
                        case (int)Mainboard.MB_INFOR.INVALLD_Y_POS:
                            str = "15";
                            break;
                        case (int)Mainboard.MB_INFOR.INVALLD_X_POS2_1:
                            str = "1";
                            break;
                        case (int)Mainboard.MB_INFOR.INVALLD_X_POS2_2:
                            str = "1";
                            break;
                        default:
                            str = (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE2_DISABLE, index) != "") ? SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE2_DISABLE, index) + " LED" : "";
                            break;
                    }
                    break;
                case Mainboard.SYSTEMINFOR.DCFUSE_FUNC_CHG:
                    switch (index)
                    {
                        case (int)Mainboard.MB_INFOR.Color00:
                            str = "686";
                            break;
                        case (int)Mainboard.MB_INFOR.Color01:
                            str = "48";
                            break;
                        default:
                            str = "1";
                            break;
                    }
                    break;
                case Mainboard.SYSTEMINFOR.SYSTEM_CHANGE_IMAGE:
                    switch (index)
                    {
                        case (int)Mainboard.MB_INFOR.Color00:
                            str = "430";
                            break;
                        case (int)Mainboard.MB_INFOR.Color01:
                            str = "68";
                            break;
                        default:
                            str = "image2\\LED\\N_CPU_Intel.bmp";
                            break;
                    }
                    break;
                case Mainboard.SYSTEMINFOR.DRAM_CHANGE_IMAGE:
                    switch (index)
                    {
                        case (int)Mainboard.MB_INFOR.Color00:
                            str = "589";
                            break;
                        case (int)Mainboard.MB_INFOR.Color01:
                            str = "36";
                            break;
                        default:
                            str = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case Mainboard.SYSTEMINFOR.CHIPSET_CHANGE_IMAGE:
                    switch (index)
                    {
                        case (int)Mainboard.MB_INFOR.Color00:
                            str = "630";
                            break;
                        case (int)Mainboard.MB_INFOR.Color01:
                            str = "36";
                            break;
                        default:
                            str = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case Mainboard.SYSTEMINFOR.UTILITY_CHANGE_IMAGE:
                    switch (index)
                    {
                        case (int)Mainboard.MB_INFOR.Color00:
                            str = "686";
                            break;
                        case (int)Mainboard.MB_INFOR.Color01:
                            str = "93";
                            break;
                        default:
                            str = "1";
                            break;
                    }
                    break;
                case Mainboard.SYSTEMINFOR.DEL_FUNC:
                    break;
                case Mainboard.SYSTEMINFOR.SEL_CLOCK:
                    break;
                case Mainboard.SYSTEMINFOR.STATUS_DISPLAY:
                    str = "1";
                    break;
                case Mainboard.SYSTEMINFOR.DCFUSE_CLOCK_CHG:
                    str = "";
                    break;
                case Mainboard.SYSTEMINFOR.HAS_BIOSFLASHBACK:
                    str = "1";
                    break;
                case Mainboard.SYSTEMINFOR.ACPI_CABABILITY:
                    str = "1";
                    break;
                // The top bit of the byte from get_NewBios decides the answer: 0x80 and above give
                // "1", and anything lower gives an empty string.
                case Mainboard.SYSTEMINFOR.HAS_WMI:
                    tmpByte = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    str = ((tmpByte >> 7) == 1) ? "1" : "";
                    break;
                // Bit 6 of get_NewFlag decides the answer: after masking with 0x40, 0x40 >> 6 is
                // 1, which gives "1".
                case Mainboard.SYSTEMINFOR.HAS_HWBAG:
                    tmpByte = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    tmpByte &= 0x40;
                    str = ((tmpByte >> 6) == 1) ? "1" : "";
                    break;
                case Mainboard.SYSTEMINFOR.CPUTEMPERATURE:
                    str = "CPU";
                    break;
                case Mainboard.SYSTEMINFOR.SYSTEMPERATURE:
                    str = "System";
                    break;
                case Mainboard.SYSTEMINFOR.FAN_LIMIT_SET:
                    str = "";
                    break;
                case Mainboard.SYSTEMINFOR.REALTEK_SMB_SUGGESTION:
                    str = "Realtek";
                    break;
                case Mainboard.SYSTEMINFOR.SMART_IDA_SWITCH:
                    str = "1";
                    break;
            }
            return str;
        }

        /// <summary>
        /// GetBIOS and GetBIOSB pass the shared slTemp list to the BIOS service by reference.
        /// </summary>
        public override string GetBIOS(string ItemName, ref bool HasItem)
        {
            return Class_MSIBIOSDataService.GetBIOS(ref slTemp, ItemName, ref HasItem);
        }

        public override string GetBIOSB(string ItemName, string strbefore, ref bool HasItem)
        {
            return Class_MSIBIOSDataService.GetBIOSB(ref slTemp, ItemName, strbefore, ref HasItem);
        }

        public override string GetBIOSC(ref System.Collections.Generic.List<string> timing, string ItemName, string Title, ref bool HasItem, string number = "", string Question = "")
        {
            return Class_MSIBIOSDataService.GetBIOSC(ref timing, ItemName, Title, ref HasItem, number, Question);
        }
        /// <summary>
        /// The Set and Write methods pass straight through to the BIOS service and return its
        /// result where they have one.
        /// </summary>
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

        #endregion
        /// <summary>
        /// Warning type codes for IsWarningLevel and getWarningLevel. They start at 28600000 and
        /// count up by one, so VOLT_TYPE_VCC is 28600001 and VOLT_TYPE_ACIOD is 28600019.
        /// </summary>
        public enum VOLTAGE_TYPE
        {
            VOLT_TYPE_FSB = 28600000,
            VOLT_TYPE_VCC,
            VOLT_TYPE_VCORE,
            VOLT_TYPE_VRING,
            VOLT_TYPE_PCH1P05,
            VOLT_TYPE_PCH1P5,
            VOLT_TYPE_VDRAM,
            VOLT_TYPE_VREF1,
            VOLT_TYPE_VREF2,
            VOLT_TYPE_VREF3,
            VOLT_TYPE_VREF4,
            VOLT_TYPE_VREF5,
            VOLT_TYPE_VREF6,
            VOLT_TYPE_VREF7,
            VOLT_TYPE_ACCORE,
            VOLT_TYPE_ACRING,
            VOLT_TYPE_GT,
            VOLT_TYPE_ACSA,
            VOLT_TYPE_ACIOA,
            VOLT_TYPE_ACIOD
        }
    }
}
