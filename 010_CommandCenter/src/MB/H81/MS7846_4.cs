/*
 * Maps the application's generic field IDs onto this board's hardware. CPU ratios and mailbox
 * voltages go through the CPU service and model-specific registers. SMBus regulators go through
 * the SMB service, fans, sensors and GPIO through the Super I/O service, and CMOS bits through the
 * comm service. The constructor creates the services, fills the vt option tables in parallel with
 * buildTable, looks for a VTT field that runGPMode later reuses, and snapshots the Super I/O
 * defaults. SystemInfor works as the feature switch: most table builds, reads and writes run only
 * when it returns a non-empty label for the field. Most getters read hardware into an m_ cache
 * field only when bHWAction is true, while setVol and getVol translate between positions in the vt
 * tables and register or mailbox values, and a shared bsetFanControl flag makes fan readers skip
 * or wait while a fan write is in progress.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using CommandCenter.DDR.Timing;
using CommandCenter.CPU;
using CommandCenter.UPI;
using ExtensionMethods;
using CommandCenter.Class;

namespace CommandCenter.MB.H81
{
    /// <summary>
    /// Keeps one instance of each hardware service and a cache field for each reading. Methods that
    /// take bHWAction refresh the cache only when it is true and the field is labelled. A call with
    /// false returns the last hardware value, or the field's initial zero if no read has happened
    /// yet.
    /// </summary>
    class MS7846_4 : Mainboard
    {
        #region "定義變數"
        /// <summary>
        /// 1618 Device Address
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xd2,
            VOL1_SLV = 0xff,
            VOL1_PORT = 0xff,
            VOL2_SLV = 0xff,
            VOL2_PORT = 0xff,
            VOL3_SLV = 0xff,
            VOL3_PORT = 0xff,
            /// <summary>
            /// Each VOLn/REFVOLn pair gives the SMBus device address (_SLV) and the register
            /// (_PORT) that getVol reads and setVol writes for one regulator. VOL4 and VOL5 share
            /// device 0x20, VOL6 and REFVOL1–2 share 0x26, and REFVOL3–4 share 0x28, each on its
            /// own register.
            /// </summary>
            VOL4_SLV = 0x20,
            VOL4_PORT = 0x01,
            VOL5_SLV = 0x20,
            VOL5_PORT = 0x02,
            VOL6_SLV = 0x26,
            VOL6_PORT = 0x01,
            REFVOL1_SLV = 0x26,
            REFVOL1_PORT = 0x02,
            REFVOL2_SLV = 0x26,
            REFVOL2_PORT = 0x03,
            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 0x01,
            REFVOL4_SLV = 0x28,
            REFVOL4_PORT = 0x02,
            REFVOL5_SLV = 0x8a,
            REFVOL5_PORT = 0xff,
            REFVOL6_SLV = 0xff,
            REFVOL6_PORT = 0xff,
            /// <summary>
            /// Same value as REFVOL5_SLV, which enum members may share. checkCPUAutoPhase and
            /// setPhase1 hand it to the uP1618 helper together with apsconfig.
            /// </summary>
            CPU_PHASE = 0x8a,
            POWER_METER = 0xb4,
            POWERGEN = 0x00,
            HW_MONITOR2 = 0x5c,
            HW_MONITOR3 = 0x5a
        }

        enum DRMOSTEMP
        {
            DRMOS1 = 17,
            DRMOS2 = 18,
            DRMOS3 = 19,
            DRMOS4 = 20,
            DRMOS5 = 21,
            DRMOS6 = 22,
            DRMOS7 = 23,
            DRMOS8 = 24,
            DRMOS9 = 25,
            DRMOS10 = 26
        }

        enum POWERCARD
        {
            /// <summary>
            /// Channel numbers that getPowerCardAmpValue and both getPowerCardWattValue overloads
            /// pass to getPowerCardValue. Each channel has its own conversion formula in those
            /// methods, chosen by these values.
            /// </summary>
            V1 = 32,
            V2 = 33,
            V3 = 34,
        }
        /// <summary>
        /// threshold
        /// </summary>
        enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// The FSB bounds are compared with vt.FSB entries directly, so they share that table's
            /// unit. IsWarningLevel flags an entry above 103 or below 97, and getWarningLevel looks
            /// for exactly 97 and 103 in the table.
            /// </summary>
            FSB_Upper = 103,
            FSB_Lower = 97,
            /// <summary>
            /// Voltage bounds use the table unit in which VOLT_UNIT (100000) is 1 V. For example,
            /// Vol1_Upper = 230 * 100000 / 100 = 230000, which getVolCount shows as 2.3000. Only
            /// the Upper members are compared anywhere; every Lower member is 0.
            /// </summary>
            Vol1_Upper = 230 * VOLT_UNIT / 100,
            Vol1_Lower = 0 * VOLT_UNIT,
            Vol2_Upper = 130 * VOLT_UNIT / 100,
            Vol2_Lower = 0 * VOLT_UNIT,
            Vol3_Upper = 120 * VOLT_UNIT / 100,
            Vol3_Lower = 0 * VOLT_UNIT,
            Vol4_Upper = 130 * VOLT_UNIT / 100,
            Vol4_Lower = 0 * VOLT_UNIT,
            Vol5_Upper = 180 * VOLT_UNIT / 100,
            Vol5_Lower = 0 * VOLT_UNIT,
            Vol6_Upper = 180 * VOLT_UNIT / 100,
            Vol6_Lower = 0 * VOLT_UNIT,
            /// <summary>
            /// RefVol_Upper = 80000 (0.80 V) covers the four DDR reference types that share
            /// vt.DDRRef. RefVol5_Upper = 120000 applies only to vt.DDRRef5.
            /// </summary>
            RefVol_Upper = 80 * VOLT_UNIT / 100,
            RefVol_Lower = 0 * VOLT_UNIT,
            RefVol5_Upper = 120 * VOLT_UNIT / 100,
            RefVol5_Lower = 0 * VOLT_UNIT,
            /// <summary>
            /// Offset bounds use the same unit: VolOffset1_Upper = 5 * 100000 / 100 = 5000, which
            /// is position 10 of the 500-step offset tables built below. VolOffset3_Upper is 10000
            /// (position 20), and VolOffset4 to VolOffset6 are 20000 (position 40).
            /// </summary>
            VolOffset1_Upper = 5 * VOLT_UNIT / 100,
            VolOffset1_Lower = 0 * VOLT_UNIT,
            VolOffset2_Upper = 5 * VOLT_UNIT / 100,
            VolOffset2_Lower = 0 * VOLT_UNIT,
            VolOffset3_Upper = 10 * VOLT_UNIT / 100,
            VolOffset3_Lower = 0 * VOLT_UNIT,
            VolOffset4_Upper = 20 * VOLT_UNIT / 100,
            VolOffset4_Lower = 0 * VOLT_UNIT,
            VolOffset5_Upper = 20 * VOLT_UNIT / 100,
            VolOffset5_Lower = 0 * VOLT_UNIT,
            VolOffset6_Upper = 20 * VOLT_UNIT / 100,
            VolOffset6_Lower = 0 * VOLT_UNIT
        }
        /// <summary>
        /// 其餘變數
        /// </summary>
        /// <returns></returns>

        private const int VOLTAGE = 0;
        private const int OVERVOTAGE = 20000;
        private const int VOLT_UNIT = 100000; //Sensor切換成Volt單位所需的除數
        private const int VOLT_STEP = 8; //Board上電壓元件造成差異的因數
        /// <summary>
        /// The m_Vol, m_RefVol and m_VolOffset fields cache the last value getVol resolved for each
        /// field, in table units where 100000 is 1 V. A field keeps its value until getVol runs
        /// again with bHWAction true on a labelled field.
        /// </summary>
        private long m_Vol1 = 0; //VCore
        private long m_Vol2 = 0; //VCORE_SA
        private long m_Vol3 = 0; //RING
        private long m_Vol4 = 0; //IGPU
        private long m_Vol5 = 0; //VCCST
        private long m_Vol6 = 0; //DRAM
        private long m_RefVol1 = 0; //VREFCA
        private long m_RefVol2 = 0; //VREFDQ_CHA
        private long m_RefVol3 = 0; //VREFDQ_CHB
        private long m_RefVol4 = 0; //VREF_DDR
        private long m_RefVol5 = 0; //VREF_IGD
        private long m_RefVol6 = 0;
        private long m_VolOffset1 = 0; //VCore Offset
        private long m_VolOffset2 = 0; //IGPU Offset
        private long m_VolOffset3 = 0; //RING Offset
        private long m_VolOffset4 = 0; //VCORE_SA Offset
        private long m_VolOffset5 = 0;
        private long m_VolOffset6 = 0;
        /// <summary>
        /// Stored pre-multiplied by VOLT_UNIT so that the common division at the end of getVol
        /// brings it back to ratio × base clock / 2.
        /// </summary>
        private float m_GPUFrequency = 0;
        /// <summary>
        /// Raw Super I/O voltage readings. getVol multiplies them by 100 before its final division
        /// by VOLT_UNIT, so a raw 1050 comes out as 1.05.
        /// </summary>
        private float m_HWVol1 = 0;
        private float m_HWVol2 = 0;
        private float m_HWVol3 = 0;
        private float m_HWVol4 = 0;
        private float m_HWVol5 = 0;
        private float m_HWVol6 = 0;
        private float m_HWVol7 = 0;
        /// <summary>
        /// getPhaseLED returns the inverse of these flags. Only m_Led2 comes from hardware (a GPIO
        /// output level); the others are set to true on a labelled hardware read.
        /// </summary>
        private bool m_Led1 = false;
        private bool m_Led2 = false;
        private bool m_Led3 = false;
        private bool m_Led4 = false;
        private bool m_Led5 = false;
        private bool m_Led6 = false;
        private bool m_Led7 = false;
        /// <summary>
        /// Sensor rail voltages cached in volts after the divider factors applied in the matching
        /// get*SensorVolt methods.
        /// </summary>
        private float m_CPUSensorVolt = 0;
        private float m_33SensorVolt = 0;
        private float m_5SensorVolt = 0;
        private float m_12SensorVolt = 0;
        private float m_GPUSensorVolt = 0;
        private float m_GTMutilper = 0;
        private float m_RingMutilper = 0;
        private float m_CPUMutilper = 0;
        private int m_OCGenie = 0;
        /// <summary>
        /// Set only by getCPUCoreAndThreadNumber. Until that runs, it is 0, and every per-core call
        /// below passes 0 to the CPU service as the core count: core temperatures, turbo ratios,
        /// core ratio and ratio-limit writes.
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
        private int m_CPUFan = 0;
        private int m_SYSFan1 = 0;
        private int m_SYSFan2 = 0;
        private int m_SYSFan3 = 0;
        private int m_SYSFan4 = 0;
        private int m_SYSFan5 = 0;
        /// <summary>
        /// Power-stage readings returned by the power getters, which report negative values as 0.
        /// </summary>
        private double m_Iin = 0;
        private double m_Iout = 0;
        private double m_Vin = 0;
        private double m_Vout = 0;
        private int m_Phase1 = 0;
        private int m_Phase2 = 0;
        private int m_Phase3 = 0;
        private int m_Phase4 = 0;
        private int m_Phase5 = 0;
        private int m_Phase6 = 0;
        private int m_svid = 0;
        /// <summary>
        /// Selects the branch that runGPMode runs: 0, 1 or 2. setGPMode stores any int, and other
        /// values make runGPMode do nothing.
        /// </summary>
        private int GPMode = 0;
        private int OCMode = 0;
        /// <summary>
        /// vtt is the DRAM voltage position found by the constructor, and vttVol is the field it
        /// belongs to. Both stay -1 when no field label in the scanned range contains "VTT", and
        /// runGPMode then skips its voltage step.
        /// </summary>
        private int vtt = -1;
        private int vttVol = -1;
        private string bios = "";
        /// <summary>
        /// Option lists filled once by buildTable and copied into csItem by getVolCount. getPhase
        /// also reads csPhase2To6 at index 0, so that list must be built before a VIN phase field
        /// is queried.
        /// </summary>
        private List<string> csFanThreshold = new List<string>();
        private List<string> csFanCtl = new List<string>();
        private List<string> csPhase1 = new List<string>();
        private List<string> csPhase2To6 = new List<string>();
        private List<string> csRatio = new List<string>();
        /// <summary>
        /// Filled in the constructor by buildPhaseLimit and buildPhaseConfig. apsconfig is passed
        /// to uP1618 on every auto-phase check and every CPU phase write.
        /// </summary>
        private List<byte> apslimit = new List<byte>();
        private List<byte> apsconfig = new List<byte>();
        /// <summary>
        /// Starts empty. initFanLimit must run before getFanLimit or setFanLimit, which index the
        /// list directly and throw ArgumentOutOfRangeException for a missing entry.
        /// </summary>
        private List<int> FanLimit = new List<int>();
        /// <summary>
        /// Snapshot of Super I/O default register values, read once at the end of the constructor.
        /// The default fan getters read fixed positions in it, up to index 49.
        /// </summary>
        private List<int> DefaultValue = new List<int>();
        /// <summary>
        /// Scratch list that the clock fallbacks in GetCurrentCoreRatio and GetCurrentCoreFrequency
        /// clear and refill on each use.
        /// </summary>
        private List<int> TurboRatio = new List<int>();
        /// <summary>
        /// Working list that the BIOS data service fills through GetBIOS and GetBIOSB.
        /// </summary>
        private List<string> slTemp = new List<string>();
        private int MBID = 0;
        private int MBVER = 0;
        /// <summary>
        /// Board name passed to the constructor. The chipset label is chosen by searching it for
        /// "H81", then "B85", and defaulting to "H87" when neither appears.
        /// </summary>
        private string sMB = "";
        /// <summary>
        /// True while setFanControl or setFanTempControl is writing fan registers. The fan speed
        /// getters then skip their hardware read and return cached speeds, and getFanControl and
        /// getFanTempControl poll in 50 ms steps until it clears.
        /// </summary>
        private bool bsetFanControl = false;
        #endregion

        #region "實例化"
        /// <summary>
        /// The service objects stay null until the constructor assigns them. Every hardware access
        /// in this class goes through one of them or through the inherited comm service.
        /// </summary>
        CommandCenter.Class.Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;

        CommandCenter.Class.Class_MSISMBService Class_MSISMBService = null;

        CommandCenter.Class.Class_PELRAVELClockService Class_PELRAVELClockService = null;

        CommandCenter.Class.Class_MSIBIOSDataService Class_MSIBIOSDataService = null;

        CommandCenter.Class.Class_MSICPUService Class_MSICPUService = null;

        CommandCenter.Class.Class_MSIWMIService Cass_MSIWMIService = null;

        Class_MSIDDRService Class_MSIDDRService = null;

        /// <summary>
        /// Provides DDR timing values for every timing ID, plus the tRFC and tCR ranges that
        /// DelayLoading builds.
        /// </summary>
        CommandCenter.DDR.Timing.DDRTIMING ddrtiming = null;
        CPU.CPU CPU = null;

        /// <summary>
        /// Drives the CPU phase controller at DEVICE_SLAVE_ADDRESS.CPU_PHASE through the SMB and
        /// Super I/O services it receives.
        /// </summary>
        uP1618 uP1618 = null;
        #endregion

        #region "建構子"
        /// <summary>
        /// Builds the services in dependency order. The CPU object and ddrtiming both take the comm
        /// service, so Class_PELRAVELCommService must be created first.
        /// </summary>
        public MS7846_4(string _sMB)
        {
            // sMB must be assigned first, because SystemInfor(CHIPSET_FIELD), used when ddrtiming
            // is built below, derives the chipset name from it.
            sMB = _sMB;
            //Select Clockgen for CPU and Chipset
            Class_PELRAVELCommService = new Class_PELRAVELCommService("INTEL", sMB.IndexOf("H81") != -1 ? "H81" : sMB.IndexOf("B85") != -1 ? "B85" : "H87", 0x00, 0x00, 0x01, 0x00, 0x00, (int)DEVICE_SLAVE_ADDRESS.HW_MONITOR2, 0x5a, 0x2);
            Class_PELRAVELSuperIOService = new Class_PELRAVELSuperIOService();

            Class_MSISMBService = new Class_MSISMBService();

            Class_PELRAVELClockService = new Class_PELRAVELClockService("ICCPROXY_9", "");

            Class_MSICPUService = new Class_MSICPUService();

            Class_MSIBIOSDataService = new Class_MSIBIOSDataService();

            Class_MSIDDRService = new Class_MSIDDRService();

            // buildTable calls this CPU object to fill the GPU ratio, ring ratio, CPU ratio and
            // FSB tables, so it has to exist before the Parallel.For below.
            this.CPU = new CommandCenter.CPU.Intel.HaswellCPU.HaswellCPU(Class_PELRAVELCommService, Class_MSICPUService);


            // SystemInfor(CHIPSET_FIELD) returns "H81", "B85" or "H87" here, following the same
            // search of sMB as the comm service arguments above.
            ddrtiming = new DDR.Timing.DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, SystemInfor((int)SYSTEMINFOR.CHIPSET_FIELD), 0x02, false);
            uP1618 = new uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);
            // Runs buildTable for every field index from 0 up to, but not including, RCOMP_FIELD
            // on thread-pool threads. Parallel.For returns only after every iteration has
            // finished, so all tables exist before the VTT scan below reads them. Each case of
            // buildTable appends to a different list.
            Parallel.For(0, (int)SYSTEMINFOR.RCOMP_FIELD, new Action<int>(
            (i) =>
            {
                // Lines from concurrent iterations may reach the log in any order.
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", (SYSTEMINFOR)i), false);
                buildTable(i);
            }
            ));

            // Scans the voltage fields from IGPUCORE_FIELD through DRAMVOLTAGE_FIELD for a label
            // containing "VTT", compared in upper case. When several fields match, the last one
            // wins.
            for (int i = (int)SYSTEMINFOR.IGPUCORE_FIELD; i <= (int)SYSTEMINFOR.DRAMVOLTAGE_FIELD; i++)
            {
                if (SystemInfor(i).ToUpper().IndexOf("VTT") > -1)
                {
                    // The hardware read stores the field's current table position in vtt and fills
                    // that field's cache. runGPMode later writes vtt, or vtt - 1, back through
                    // setVol.
                    getVol(i, ref vtt, true);//Show capcity for dram voltage selectable
                    vttVol = i;
                }
            }

            // apsconfig must be filled before checkCPUAutoPhase or setPhase1 pass it to uP1618.
            buildPhaseLimit();
            buildPhaseConfig();

            // Fills DefaultValue once. getDefaultFanControl, getDefaultFanTempControl and
            // GetDefaultFanMode index it at fixed positions up to 49, so the snapshot needs at
            // least 50 entries.
            Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref DefaultValue);
        }
        #endregion

        #region Target Class 
        /// <summary>
        /// Builds the DDR timing ranges outside the constructor. GetTimingRange for tRFC or tCR
        /// reads from ddrtiming, so it depends on this call having run first.
        /// </summary>
        public override void DelayLoading()
        {
            ddrtiming.BuildTimingRange();

        }
        # endregion

        #region Callback
        /// <summary>
        /// Stores the values that getMBID and getMBVER return. The version defaults to 1 when the
        /// caller omits it.
        /// </summary>
        public override void setMBID(int mbid, int mbver = 0x01)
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
        #endregion

        #region "Class MS7846_4 Function"


        /// <summary>
        /// Appends the five phase-limit bytes. It is called once from the constructor, and a second
        /// call would append another five rather than replace them.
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
        /// Appends the three configuration bytes that uP1618 receives with every auto-phase check
        /// and phase write.
        /// </summary>
        private void buildPhaseConfig()
        {
            apsconfig.Add(0x45);
            apsconfig.Add(0x23);
            apsconfig.Add(0x01);
        }

        /// <summary>
        /// Adds 1000 for each fan ID from 0 to 4. Calling it again appends five more entries
        /// instead of resetting the existing ones.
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
        /// fanid indexes FanLimit directly. Valid IDs are 0 to 4 after one initFanLimit call.
        /// </summary>
        public override int getFanLimit(int fanid)
        {
            return FanLimit[fanid];
        }

        /// <summary>
        /// Overwrites an existing entry only; the list never grows here, so fanid must already be
        /// present.
        /// </summary>
        public override void setFanLimit(int fanid, int fanrpm)
        {
            FanLimit[fanid] = fanrpm;
        }

        /// <summary>
        /// tRFC and tCR ranges come from ddrtiming, which DelayLoading prepares. Every other timing
        /// ID goes to the DDR service, and both fill csItem and bDIMM through their ref parameters.
        /// </summary>
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            if (Timing == (int)DDRINFORMATION.tRFC || Timing == (int)DDRINFORMATION.tCR)
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }



        /// <summary>
        /// Reads the value for the requested channel, defaulting to 0, from ddrtiming and returns
        /// its string form.
        /// </summary>
        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string str = "";

            str = ddrtiming.getHaswellTimingValue(Timing, Channel).ToString();
            return str;
        }
        public override void SetChannel(int iChannel)
        {
            ddrtiming.setchannel(iChannel);
        }
        /// <summary>
        /// Passes the value string to ddrtiming unchanged; this method does no parsing or range
        /// check of its own.
        /// </summary>
        public override void SetTimingValue(int Timing, string value, int Channel = 0)
        {
            ddrtiming.setHaswellTimingValue(Timing, value, Channel);

        }

        public override MyExtensions.DDRData GetDDRData(byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }

        /// <summary>
        /// Reads a message word from the memory-controller address. Bit 4 chooses the formula, and
        /// bits 0–3 are the ratio, which is also returned through the ratio parameter.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int nBuffer = 0;
            nBuffer = Class_PELRAVELCommService.readMemory((uint)SYSTEM_AGENT_MB.MC_BIOS_MESSAGE_ADDRESS);
            // The flag is taken before the mask is applied. After masking, only bits 0–3 remain,
            // so the ratio reported is always between 0 and 15.
            int fRatio = (nBuffer & 0x00000010) >> 4;
            nBuffer &= 0x0000000f;

            ratio = nBuffer;

            // Flag 0: ratio 8 at blck 100 gives (8*2*13333 + 5) * 100 / 10000 = 2133. Flag 1:
            // ratio 10 at blck 100 gives 10*2*10000*100/10000 = 2000. The result is truncated to
            // int in both branches.
            if (fRatio == 0)
                nBuffer = (int)System.Convert.ToDouble((nBuffer * 2 * 13333 + 5) * blck / 10000);  // QVL Ratio = 8 : DRAM Frequency : 1066(DDR)
            else
                nBuffer = (int)System.Convert.ToDouble(nBuffer * 2 * 10000 * blck / 10000);       // QVL Ratio = 36 : DRAM Frequency : 3600(DDR)
            // The value was truncated to int above, so the float returned never has a fractional
            // part.
            return nBuffer;
        }

        /// <summary>
        /// 實際使用的CPU Core頻率
        /// </summary>
        /// <returns></returns>
        public override int getCPUCoreFreq()
        {
            // Both factors are truncated to int before multiplying: a clock of 99.8 and a
            // multiplier of 35.0 give 99 * 35 = 3465, not 3493.
            int mcpufreq = 0;
            mcpufreq = (int)getCPUClock() * (int)getCPUMutilper();
            return mcpufreq;
        }

        /// <summary>
        /// 取得目前的CPU倍頻狀態
        /// </summary>
        /// <returns></returns>
        public override float getCPUMutilper(bool bHWAction = false)
        {
            // getCPUsetMutilper writes the same m_CPUMutilper cache. A call with false therefore
            // returns whichever of the two methods last read hardware.
            if (bHWAction)
            {
                m_CPUMutilper = Class_MSICPUService.getCPUMutilper();
            }
            return m_CPUMutilper;
        }

        /// <summary>
        /// Shares m_RingMutilper with getRingMutilper, so a cached read returns the last ring value
        /// from either method. getVol calls this one with true for the ring clock field.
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
        /// Reads the ring ratio through a different service call than getRingsetMutilper, but
        /// stores it in the same cache field.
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
        /// On a hardware read, writes the request word 0x80000110 (0x80000000 + 1 &lt;&lt; 8 +
        /// 0x10) to register 0x150 and reads the register back. Bits 0–7 of EAX become the cached
        /// ratio; EDX is read but not used.
        /// </summary>
        public override float getGTSetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                uint eax = 0, edx = 0;
                Class_PELRAVELCommService.writeMSR(0x150, 0, (0x80000000 + (1 << 8) + (0x10)));
                eax = Class_PELRAVELCommService.readMSR(0x150, ref edx);
                m_GTMutilper = (float)(eax & 0xFF);
            }
            return m_GTMutilper;
        }

        /// <summary>
        /// Reads the default through the CPU service's named-key lookup. defaultratio starts at 0
        /// and is returned as the service leaves it.
        /// </summary>
        public override float getDefaultCPUMutilper()
        {
            float defaultratio = 0;
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref defaultratio);
            return defaultratio;
        }

        public override float getDefaultRingMutilper()
        {
            float defaultratio = 0;
            Class_MSICPUService.GetDefaultValue("GetRingsetMutilper", ref defaultratio);
            return defaultratio;
        }

        /// <summary>
        /// 取得設定的CPU倍頻狀態
        /// </summary>
        /// <returns></returns>
        public override float getCPUsetMutilper(bool bHWAction = false)
        {
            // A hardware read here replaces the current ratio cached by getCPUMutilper with the
            // set ratio, because both use m_CPUMutilper.
            if (bHWAction)
            {
                m_CPUMutilper = Class_MSICPUService.GetCPUsetMutilper();
            }
            return m_CPUMutilper;
        }

        /// <summary>
        /// Same named-key lookup as the default ratio getters, under the key
        /// "MailBoxData_CPURatio".
        /// </summary>
        public override float getDMailboxCPUMutilper()
        {
            float dmailboxratio = 0;
            Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref dmailboxratio);
            return dmailboxratio;
        }

        /// <summary>
        /// 取得每個繼的RatioLimit (不可超過當下的RatioLimit)
        /// </summary>
        /// <returns></returns>
        public override void getDCPUlimit(ref List<Single> value)
        {
            // Calls getCPUCoreAndThreadNumber first, which also sets m_CoreNo. It then appends one
            // default limit per core under the keys "Core1Raiolimit", "Core2Raiolimit" and so on.
            // The caller's list is appended to, not cleared, and four cores add four entries.
            Single ret = 0;
            int CoreNo = 0, ThreadNo = 0;
            getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            for (int i = 0; i < CoreNo; i++)
            {
                Class_MSICPUService.GetDefaultValue(string.Format("Core{0}Raiolimit", i + 1),ref ret);
                value.Add(ret);
            }

        }

        /// <summary>
        /// 取得 Core Number 和 Thread Number
        /// </summary>
        /// <param name="CoreNo"></param>
        /// <param name="ThreadNo"></param>
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            // Fills both counts from the CPU service and records them. This is the only place
            // m_CoreNo and m_ThreadNo are assigned, so every per-core method depends on this
            // running first.
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            m_CoreNo = CoreNo; m_ThreadNo = ThreadNo;
        }

        /// <summary>
        /// 取得各繼的溫度
        /// </summary>
        /// <returns></returns>
        public override List<Int32> getCoreTemperature()
        {
            // Passes m_CoreNo, which is 0 until getCPUCoreAndThreadNumber has run.
            List<Int32> value = Class_MSICPUService.getCoreTemperature(m_CoreNo);

            return value;
        }

        /// <summary>
        /// Max Turbo Ratio讀出來的MSR，依繼別數決定各繼的Ratio
        /// </summary>
        /// <returns></returns>
        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<Int32> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            // The core count comes from m_CoreNo. The per-core limits arrive in TurboRatioLimit,
            // and the overall maximum, starting at 0, is returned as an unsigned value.
            int mTurboRatio = 0;
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref mTurboRatio, ref TurboRatioLimit, bHWAction);
            return (uint)mTurboRatio;
        }

        /// <summary>
        /// Also relies on m_CoreNo having been set by getCPUCoreAndThreadNumber.
        /// </summary>
        public override void getDefaultCPUTurboRatio(ref List<Int32> TurboRatioLimit)
        {
            Class_MSICPUService.getDefaultCPUTurboRatio(m_CoreNo, ref TurboRatioLimit);
        }

        #region GetClockValue

        public override double GetCurrentBaseClock()
        {
            return Class_PELRAVELClockService.GetCurrentBaseClock();
        }

        public override double GetCurrentFrequency()
        {
            return Class_PELRAVELClockService.GetCurrentFrequency();
        }

        /// <summary>
        /// Asks the clock service first. An empty list or a negative first entry counts as no live
        /// reading. In that case, the list is rebuilt from the maximum turbo ratios, read fresh
        /// from hardware with bHWAction true.
        /// </summary>
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<Double> dratio = new List<double>();
            dratio = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);
            if (dratio.Count == 0 || dratio[0] < 0)
            {
                dratio.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                // Appends turbo ratios in core order, one guard per entry, up to eight entries.
                // TurboRatio must hold an entry for every index that the guards admit.
                if (iCoreNo > 0)
                    dratio.Add(TurboRatio[0]);
                if (iCoreNo > 1)
                    dratio.Add(TurboRatio[1]);
                if (iCoreNo > 2)
                    dratio.Add(TurboRatio[2]);
                if (iCoreNo > 3)
                    dratio.Add(TurboRatio[3]);
                if (iCoreNo > 4)
                    dratio.Add(TurboRatio[4]);
                if (TurboRatio.Count > 5)
                    dratio.Add(TurboRatio[5]);
                if (iCoreNo > 6)
                    dratio.Add(TurboRatio[6]);
                if (iCoreNo > 7)
                    dratio.Add(TurboRatio[7]);
            }
            return dratio;
        }

        /// <summary>
        /// Same fallback as GetCurrentCoreRatio, but each ratio is multiplied by getCPUClock: ratio
        /// 39 at a clock of 100 gives 3900. getCPUClock queries the clock service on every call
        /// whatever its argument, so each entry triggers a fresh clock read.
        /// </summary>
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<Double> dClk = new List<Double>();
            dClk = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);
            if (dClk.Count == 0 || dClk[0] < 0)
            {
                dClk.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (iCoreNo > 0)
                    dClk.Add(TurboRatio[0] * getCPUClock(true));
                if (iCoreNo > 1)
                    dClk.Add(TurboRatio[1] * getCPUClock());
                if (iCoreNo > 2)
                    dClk.Add(TurboRatio[2] * getCPUClock());
                if (iCoreNo > 3)
                    dClk.Add(TurboRatio[3] * getCPUClock());
                if (iCoreNo > 4)
                    dClk.Add(TurboRatio[4] * getCPUClock());
                if (TurboRatio.Count > 5)
                    dClk.Add(TurboRatio[5] * getCPUClock());
                if (iCoreNo > 6)
                    dClk.Add(TurboRatio[6] * getCPUClock());
                if (iCoreNo > 7)
                    dClk.Add(TurboRatio[7] * getCPUClock());
            }
            return dClk;
        }
        #endregion

        /// <summary>
        /// 取得OV Switch的狀態
        /// </summary>
        /// <returns></returns>
        public override long checkOVSwitch()
        {
            // if aSwitch = 0 即非OC mode，1 則是OC mode - 以目前的 Bit-Mask, 故設定為 0 恆為 true
            return 0;
        }

        //###################################################################################
        //                                   CPU Offset
        //###################################################################################
        /// <summary>
        /// 取得CPU Vcore 設定的電壓
        /// </summary>
        /// <returns></returns>
        public override long getVCoreVID()
        {
            // Returns 0, so the VIN10 case in getVol resolves from getVCoreOffset alone.
            long vid = 0;
            return vid;
        }
        /// <summary>
        /// 取得CPU Vcore 設定 Offset後的電壓
        /// </summary>
        /// <returns></returns>
        public override long getVCoreOffset()
        {
            // Converts the mailbox reading into table units. A reading of 0 becomes the marker -1;
            // other readings are clamped to 819–1843 and scaled by 10000/1024 with rounding.
            long voffset = 0;
            int result = 0;
            Class_MSICPUService.getMailBoxData(0x10, 0x00, ref result);  // Get VCORE Offset
            // Clamp examples: 500 → 819 and 2000 → 1843; 1229 passes unchanged.
            voffset = result == 0 ? -1 :
                result < 819 ? 819 : (result > 1843 ? 1843 : result);
            if (voffset >= 0)
            {
                // Trace for 1229: 1229 / 1024 = 1.2002, then × 10000 = 12001.95, + 5 = 12006.95, /
                // 10 = 1200.7, truncated to 1200. The clamp limits map to 800 and 1800.
                double temp = Convert.ToDouble(voffset) / 1024;
                voffset = (int)((temp * 10000 + 5) / 10);
            }
            // Scaled by 100 into table units, so 1200 becomes 120000, or 1.2 V. The -1 marker
            // passes through unscaled, and getVol's nearest-entry lookup places it on the -1
            // "Auto" entry at position 0 of vt.Vol2.
            return voffset >= 0 ? voffset * 100 : voffset;
        }

        //###################################################################################
        //                                   System Agent Offset (QV1)
        //###################################################################################
        public override long getSVIDMaxVol()
        {
            // Returns the same converted mailbox value as getSVIDOffset.
            return getSVIDOffset();
        }

        public override long getSVIDOffset()
        {
            long voffset = 0;
            int mailboxData = 0;
            Class_MSICPUService.getMailBoxData(0x12, 0x00, ref mailboxData);
            // Readings below 1229 are replaced by 1843, and readings above 3112 become 3112, so a
            // 0 reading has no -1 marker here. With the same rounding as getVCoreOffset, 1843
            // gives 180000 and 3112 gives 303900.
            voffset = mailboxData < 1229 ? 1843 : (mailboxData > 3112 ? 3112 : mailboxData);
            double temp = Convert.ToDouble(voffset) / 1024;
            voffset = (int)((temp * 10000 + 5) / 10);
            return voffset * 100;
        }

        /// <summary>
        /// 取得Ring沸壓的Offset
        /// </summary>
        /// <returns></returns>
        public override long getRingOffset()
        {
            // Same conversion as getVCoreOffset, applied to the ring entry of the mailbox. A 0
            // reading gives -1; other readings are clamped to 819–1843, giving 80000–180000 after
            // scaling.
            long voffset = 0;
            int mailboxData = 0;
            Class_MSICPUService.getMailBoxData(0x10, 0x02, ref mailboxData);
            voffset = mailboxData == 0 ? -1 : (mailboxData < 819 ? 819 : (mailboxData > 1843 ? 1843 : mailboxData));
            if (voffset >= 0)
            {
                double temp = Convert.ToDouble(voffset) / 1024;
                voffset = (int)((temp * 10000 + 5) / 10);
            }
            return voffset >= 0 ? voffset * 100 : voffset;
        }

        /// <summary>
        /// Same conversion, applied to the GT entry of the mailbox. getVol uses the result for
        /// DRAMREF_FIELD10 and snaps it to the nearest vt.DDRRef5 entry.
        /// </summary>
        public override long getGTOffset()
        {
            long voffset = 0;
            int mailboxData = 0;
            Class_MSICPUService.getMailBoxData(0x10, 0x01, ref mailboxData);
            voffset = mailboxData == 0 ? -1 : (mailboxData < 819 ? 819 : (mailboxData > 1843 ? 1843 : mailboxData));
            if (voffset >= 0)
            {
                double temp = Convert.ToDouble(voffset) / 1024;
                voffset = (int)((temp * 10000 + 5) / 10);
            }
            return voffset >= 0 ? voffset * 100 : voffset;
        }

        /// <summary>
        /// 取得SA沸壓的Offset
        /// </summary>
        /// <returns></returns>
        public override long getVolOffset(int Vol)
        {
            // Vol selects an offset slot in the CPU service; setVolOffset uses the same slot for
            // each field (VOLOFFSET1→0, 2→2, 3→1, 4→3, 5→4, 6→5). For example, reading 51 gives
            // 51/1024 × 10000 = 498.05, + 5 → 503.05, / 10 → 50, × 100 → 5000, the inverse of
            // setVolOffset for 5000. Nothing is clamped, and a negative reading is returned
            // multiplied by 100.
            long voffset = 0;
            int mailboxData = 0;
            Class_MSICPUService.getMailBoxOffsetData(Vol, ref mailboxData);
            voffset = mailboxData;
            if (voffset >= 0)
            {
                double temp = Convert.ToDouble(voffset) / 1024;
                voffset = (int)((temp * 10000 + 5) / 10);
            }
            return voffset * 100;
        }


        /// <summary>
        /// 取得OV GPU的類型
        /// </summary>
        /// <returns></returns>
        public override long checkCPUOVSwitch()
        {
            return 0;
        }

        /// <summary>
        /// Dispatches on Temperature IDs. The CPU and system temperatures refresh only with
        /// bHWAction on a labelled field. CPUPKGTEMP and TJMAXTEMP query the CPU service on every
        /// call, and unknown IDs return 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int ret = 0;
            switch (Temp)
            {
                case (int)Temperature.CPUTEMP:
                    // The cached value is the Tjmax reading minus the service's core reading: 100
                    // and 65 give 35. The read is gated on CLOCKGENTEMP_FIELD, which is labelled
                    // "CPU".
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CLOCKGENTEMP_FIELD) != "")
                        m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                    ret = m_CPUTemp;
                    break;
                case (int)Temperature.SYSTEMTEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSTEMTEMP_FIELD) != "")
                    {
                        // Readings of 0xff or more are discarded, and the previous cached
                        // temperature is kept.
                        int ret2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x90);
                        m_SYSTemp = ret2 < 0xff ? ret2 : m_SYSTemp;
                    }
                    ret = m_SYSTemp;
                    break;
                case (int)Temperature.NORTHBRIDGETEMP:
                    ret = 0; // 因為現在的架構下沒有Northbridge, 故設 0
                    break;
                case (int)Temperature.CPUPKGTEMP:
                    ret = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case (int)Temperature.TJMAXTEMP:
                    ret = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                case (int)Temperature.DRMOSTEMP1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MOSTEMP1_FIELD) != "")
                        m_MOSTemp1 = 20;
                    ret = m_MOSTemp1;
                    break;
                case (int)Temperature.DRMOSTEMP2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MOSTEMP2_FIELD) != "")
                        m_MOSTemp2 = 25;
                    ret = m_MOSTemp2;
                    break;
                case (int)Temperature.DRMOSTEMP3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MOSTEMP3_FIELD) != "")
                        m_MOSTemp3 = 30;
                    ret = m_MOSTemp3;
                    break;
                case (int)Temperature.DRMOSTEMP4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MOSTEMP4_FIELD) != "")
                        m_MOSTemp4 = 35;
                    ret = m_MOSTemp4;
                    break;
                case (int)Temperature.DRMOSTEMP5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MOSTEMP5_FIELD) != "")
                        m_MOSTemp5 = 40;
                    ret = m_MOSTemp5;
                    break;
                case (int)Temperature.DRMOSTEMP6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MOSTEMP6_FIELD) != "")
                        m_MOSTemp6 = 45;
                    ret = m_MOSTemp6;
                    break;
                case (int)Temperature.DRMOSTEMP7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MOSTEMP7_FIELD) != "")
                        m_MOSTemp7 = 50;
                    ret = m_MOSTemp7;
                    break;
                case (int)Temperature.DRMOSTEMP8:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MOSTEMP8_FIELD) != "")
                        m_MOSTemp8 = 55;
                    ret = m_MOSTemp8;
                    break;
                case (int)Temperature.DRMOSTEMP9:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MOSTEMP9_FIELD) != "")
                        m_MOSTemp9 = 60;
                    ret = m_MOSTemp9;
                    break;
                case (int)Temperature.DRMOSTEMP10:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MOSTEMP10_FIELD) != "")
                        m_MOSTemp10 = 65;
                    ret = m_MOSTemp10;
                    break;
            }

            return ret;
        }


        /// <summary>
        /// Clears csItem and fills it with the display text for every option of the field, in table
        /// order. Inserting at position i on a list of length i appends, so csItem ends up in the
        /// same order as the table.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int index = 0;

            string ItemInfor;
            switch (Vol)
            {
                // Ratios are shown with one decimal: 36 becomes "36.0".
                case (int)SYSTEMINFOR.IGPUCLOCK_FIELD:
                    index = vt.GPURatio.Count();
                    for (int i = 0; i < index; i++)
                    {
                        ItemInfor = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, ItemInfor);
                    }
                    break;
                case (int)SYSTEMINFOR.PLLOVERRIDE_FIELD:
                    for (int i = 0; i < vt.PLLOverride.Count(); i++)
                        csItem.Insert(i, vt.PLLOverride[i]);
                    break;
                case (int)SYSTEMINFOR.CPURINGCLOCK_FIELD:
                    index = vt.RingRatio.Count();
                    for (int i = 0; i < index; i++)
                    {
                        // -1 entries in the ratio and voltage tables stand for automatic control
                        // and are listed as "Auto". Positions in csItem therefore match table
                        // positions, which setVol expects.
                        if (vt.RingRatio[i] == -1)
                            ItemInfor = "Auto";
                        else
                            ItemInfor = string.Format("{0:0.0}", vt.RingRatio[i]);
                        csItem.Insert(i, ItemInfor);
                    }
                    break;
                case (int)SYSTEMINFOR.CPUCLOCK_FIELD:
                    index = vt.Multiplier.Count();
                    for (int i = 0; i < index; i++)
                    {
                        ItemInfor = string.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, ItemInfor);
                    }
                    break;
                case (int)SYSTEMINFOR.BASECLOCK_FIELD:
                    index = vt.FSB.Count();
                    for (int i = 0; i < index; i++)
                    {
                        ItemInfor = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, ItemInfor);
                    }
                    break;
                // Voltages are shown with four decimals after dividing by VOLT_UNIT: 120000 →
                // "1.2000".
                case (int)SYSTEMINFOR.IGPUCORE_FIELD:
                    index = vt.Vol1.Count();
                    for (int i = 0; i < index; i++)
                    {
                        if (vt.Vol1[i] == -1)
                            ItemInfor = "Auto";
                        else
                            ItemInfor = string.Format("{0:0.0000}", (vt.Vol1[i] / (double)VOLT_UNIT));
                        csItem.Insert(i, ItemInfor);
                    }
                    break;
                case (int)SYSTEMINFOR.VIN10_FIELD:
                    index = vt.Vol2.Count();
                    for (int i = 0; i < index; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            ItemInfor = "Auto";
                        else
                            ItemInfor = string.Format("{0:0.0000}", (vt.Vol2[i] / (double)VOLT_UNIT));
                        csItem.Insert(i, ItemInfor);
                    }
                    break;
                case (int)SYSTEMINFOR.CPURINGVOLTAGE_FIELD:
                    index = vt.Vol3.Count();
                    for (int i = 0; i < index; i++)
                    {
                        if (vt.Vol3[i] == -1)
                            ItemInfor = "Auto";
                        else
                            ItemInfor = string.Format("{0:0.0000}", (vt.Vol3[i] / (double)VOLT_UNIT));
                        csItem.Insert(i, ItemInfor);
                    }
                    break;
                // The SMBus regulator tables hold no -1 entry, so there is no "Auto" check here.
                case (int)SYSTEMINFOR.VIN32_FIELD:
                    index = vt.Vol4.Count();
                    for (int i = 0; i < index; i++)
                    {
                        ItemInfor = string.Format("{0:0.0000}", (vt.Vol4[i] / (double)VOLT_UNIT));
                        csItem.Insert(i, ItemInfor);
                    }
                    break;
                case (int)SYSTEMINFOR.VIN37_FIELD:
                    index = vt.Vol5.Count();
                    for (int i = 0; i < index; i++)
                    {
                        ItemInfor = string.Format("{0:0.0000}", (vt.Vol5[i] / (double)VOLT_UNIT));
                        csItem.Insert(i, ItemInfor);
                    }
                    break;
                case (int)SYSTEMINFOR.DRAMVOLTAGE_FIELD://VIN38
                    index = vt.Vol6.Count();
                    for (int i = 0; i < index; i++)
                    {
                        ItemInfor = string.Format("{0:0.0000}", (vt.Vol6[i] / (double)VOLT_UNIT));
                        csItem.Insert(i, ItemInfor);
                    }
                    break;
                // All five of these DDR reference fields list vt.DDRRef, which is built only under
                // DRAMREF_FIELD6: 80 entries from "0.4350" to "1.1500".
                case (int)SYSTEMINFOR.DRAMREF_FIELD6:
                case (int)SYSTEMINFOR.DRAMREF_FIELD7:
                case (int)SYSTEMINFOR.DRAMREF_FIELD8:
                case (int)SYSTEMINFOR.DRAMREF_FIELD9:
                case (int)SYSTEMINFOR.DRAMREF_FIELD11:
                    index = vt.DDRRef.Count();
                    for (int i = 0; i < index; i++)
                    {
                        ItemInfor = string.Format("{0:0.0000}", (vt.DDRRef[i] / (double)VOLT_UNIT));
                        csItem.Insert(i, ItemInfor);
                    }
                    break;
                case (int)SYSTEMINFOR.DRAMREF_FIELD10:
                    index = vt.DDRRef5.Count();
                    for (int i = 0; i < index; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            ItemInfor = "Auto";
                        else
                            ItemInfor = string.Format("{0:0.0000}", (vt.DDRRef5[i] / (double)VOLT_UNIT));
                        csItem.Insert(i, ItemInfor);
                    }
                    break;
                // All six offset fields list vt.VolOffset1: 991 entries from "0.0000" to "4.9500"
                // in steps of 0.005. That table exists only if VOLOFFSET1_FIELD is labelled.
                case (int)SYSTEMINFOR.VOLOFFSET1_FIELD:
                case (int)SYSTEMINFOR.VOLOFFSET2_FIELD:
                case (int)SYSTEMINFOR.VOLOFFSET3_FIELD:
                case (int)SYSTEMINFOR.VOLOFFSET4_FIELD:
                case (int)SYSTEMINFOR.VOLOFFSET5_FIELD:
                case (int)SYSTEMINFOR.VOLOFFSET6_FIELD:
                    index = vt.VolOffset1.Count();
                    for (int i = 0; i < index; i++)
                    {
                        ItemInfor = string.Format("{0:0.0000}", (vt.VolOffset1[i] / (double)VOLT_UNIT));
                        csItem.Insert(i, ItemInfor);
                    }
                    break;
                // The list-only cases fill csItem but leave index at 0. The return value equals
                // the option count only for the vt table cases above; DRAMVOLTAGE_FIELD, for
                // example, returns 23.
                case (int)SYSTEMINFOR.FANLIMIT_FIELD:
                    for (int i = 0; i < csFanThreshold.Count(); i++)
                        csItem.Insert(i, csFanThreshold[i]);
                    break;
                case (int)SYSTEMINFOR.CPUPHASE_FIELD:
                    for (int i = 0; i < csPhase1.Count(); i++)
                        csItem.Insert(i, csPhase1[i]);
                    break;
                case (int)SYSTEMINFOR.CPUVIN1PHASE_FIELD:
                case (int)SYSTEMINFOR.CPUVIN2PHASE_FIELD:
                case (int)SYSTEMINFOR.CPUVIN3PHASE_FIELD:
                case (int)SYSTEMINFOR.CPUVIN4PHASE_FIELD:
                case (int)SYSTEMINFOR.CPUVIN5PHASE_FIELD:
                    for (int i = 0; i < csPhase2To6.Count(); i++)
                        csItem.Insert(i, csPhase2To6[i]);
                    break;
                case (int)SYSTEMINFOR.CASEFAN1CONTROL:
                case (int)SYSTEMINFOR.SYSTEMFAN1:
                case (int)SYSTEMINFOR.SYSTEMFAN2:
                case (int)SYSTEMINFOR.SYSTEMFAN3:
                case (int)SYSTEMINFOR.SYSTEMFAN4:
                    for (int i = 0; i < csFanCtl.Count(); i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
            }

            return index;
        }
        /// <summary>
        /// 取得目前的CPU時脈
        /// </summary>
        /// <returns></returns>
        public override double getCPUClock(bool bHWAction = false)
        {
            // Queries the clock service on every call; bHWAction does not change the result.
            double mcpuclock = 0;
            mcpuclock = Class_PELRAVELClockService.GetClockValue();
            return mcpuclock;

        }

        /// <summary>
        /// 設定CPU時脈
        /// </summary>
        /// <param name="fsb"></param>
        /// <param name="blck"></param>
        /// <returns></returns>
        public override bool setCPUClock(double fsb, string blck = "")
        {
            // Passes fsb to the clock service with an empty string in place of blck, and returns
            // false whatever that call does.
            Class_PELRAVELClockService.SetClockValue(fsb, "");

            return false;

        }
        /// <summary>
        /// 設定CPU Multier
        /// </summary>
        /// <param name="value"></param>
        public override void setCPUMutilper(float value, bool SetByBios = false)
        {
            Class_MSICPUService.setCPUMutilper(value, SetByBios);
        }

        /// <summary>
        /// 設定CPU Multier
        /// </summary>
        /// <param name="value"></param>
        public override void setRingMutilper(float value)
        {
            Class_MSICPUService.setRingMutilper(value);
        }

        /// <summary>
        /// 設定每個CPU的倍頻
        /// </summary>
        /// <param name="ratio"></param>
        public override void setCoreCPUMutilper(List<float> ratio)
        {
            // m_CoreNo, set by getCPUCoreAndThreadNumber, is passed as the core count along with
            // the ratio list.
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }


        /// <summary>
        /// 設定CPU MultierMailbox使倍頻真正改變
        /// </summary>
        /// <param name="value"></param>
        public override void setCPUMutilperMailbox(float value)
        {
            // Read-modify-write through register 0x150. It first writes request word 0x80000010
            // and reads the register back, then clears bits 0–7 of EAX and writes them back with
            // request word 0x80000011.
            uint peax = 0, pedx = 0;

            Class_PELRAVELCommService.writeMSR(0x150, 0, (0x80000000 + (0x00 << 8) + (0x10)));  // Ring Offset
            peax = Class_PELRAVELCommService.readMSR(0x150, ref pedx);
            peax &= Convert.ToUInt32(0xFFFFFF00);
            Class_PELRAVELCommService.writeMSR(0x150, peax, (0x80000000 + (0x00 << 8) + (0x11)));  // Ring Offset
        }

        /// <summary>
        /// Passes m_CoreNo with the ratio list, so getCPUCoreAndThreadNumber must have run first.
        /// </summary>
        public override void setCPUlimit(List<Int32> CurrentCoreRatio)
        {
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }

        /// <summary>
        /// 取得CPU風扇轉速
        /// </summary>
        /// <returns></returns>
        public override int getCPUFan(bool bHWAction = false)
        {
            // While bsetFanControl is true, the hardware read is skipped and the cached speed
            // returned. Readings of 0x4444 or more are discarded, keeping the previous speed; this
            // fan is read at Super I/O index 0xC2.
            int ret = 0;
            //Intel設定風扇手動模式時會停止轉動，恢復自動模式亦無法轉動，故鎖住
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPUFAN_FIELD) != "")
                {
                    ret = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC2);
                    if (ret < 0x4444)
                        m_CPUFan = ret;
                }
            }
            return m_CPUFan;
        }

        /// <summary>
        /// 取得系統風扇1轉速
        /// </summary>
        /// <returns></returns>
        public override int getSYSFan1(bool bHWAction = false)
        {
            // Same guard and 0x4444 filter as getCPUFan, reading index 0xc0.
            int ret = 0;
            //Intel設定風扇手動模式時會停止轉動，恢復自動模式亦無法轉動，故鎖住
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.CASEFAN1_FIELD) != "")
                {
                    ret = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc0);
                    if (ret < 0x4444)
                        m_SYSFan1 = ret;
                }
            }
            return m_SYSFan1;
        }

        /// <summary>
        /// 取得系統風扇2轉速
        /// </summary>
        /// <returns></returns>
        public override int getSYSFan2(bool bHWAction = false)
        {
            // Same guard and filter, reading index 0xC6. The read is gated on SYSFAN2_FIELD, whose
            // label is empty here.
            int ret = 0;
            //Intel設定風扇手動模式時會停止轉動，恢復自動模式亦無法轉動，故鎖住
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSFAN2_FIELD) != "")
                {
                    ret = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC6);
                    if (ret < 0x4444)
                        m_SYSFan2 = ret;
                }
            }
            return m_SYSFan2;
        }

        /// <summary>
        /// 取得系統風扇3轉速
        /// </summary>
        /// <returns></returns>
        public override int getSYSFan3(bool bHWAction = false)
        {
            // Same guard and filter, reading index 0xc4. The read is gated on SYSFAN3_FIELD, whose
            // label is empty here.
            int ret = 0;
            //Intel設定風扇手動模式時會停止轉動，恢復自動模式亦無法轉動，故鎖住
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSFAN3_FIELD) != "")
                {
                    ret = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc4);
                    if (ret < 0x4444)
                        m_SYSFan3 = ret;
                }
            }
            return m_SYSFan3;
        }

        /// <summary>
        /// 取得系統風扇4轉速
        /// </summary>
        /// <returns></returns>
        public override int getSYSFan4(bool bHWAction = false)
        {
            // Unlike the fans above, this does not check bsetFanControl and caches the raw reading
            // unfiltered. Values above 0x4444 are reported as 0 when returned.
            if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSFAN4_FIELD) != "")
                m_SYSFan4 = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc0);
            return m_SYSFan4 > 0x4444 ? 0 : m_SYSFan4;
        }

        /// <summary>
        /// 取得系統風扇5轉速
        /// </summary>
        /// <returns></returns>
        public override int getSYSFan5(bool bHWAction = false)
        {
            // Stores and returns 0.
            return m_SYSFan5 = 0;
        }

        /// <summary>
        /// 取得單一電壓設定值 vol為nct6776D的port1~8
        /// </summary>
        /// <returns></returns>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // Resolves one field to a table value, a position or a sensor reading, divides it by
            // VOLT_UNIT, and returns it. pos1 is reset to 0 first and receives the table position
            // found. With bHWAction false, or an unlabelled field, pos1 stays 0 and the cached
            // value is returned.
            float iGPU_freqvol = 0;
            pos1 = 0;
            float ret = 0;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.CPUBASECLOCK_FIELD:
                    // Reads the GPU ratio word and caches ratio × baseClk / 2, pre-multiplied by
                    // VOLT_UNIT. A ratio of 24 with a base clock of 100 caches 120000000, and the
                    // function returns 1200 after the final division.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPUBASECLOCK_FIELD) != "")
                    {
                        iGPU_freqvol = 0;
                        iGPU_freqvol = Class_PELRAVELCommService.readMemory((uint)SYSTEM_AGENT_MB.VIDEO_BIOS_MESSAGE_ADDRESS);
                        // A base clock reading of 0 is replaced by 100. Any other value is read a
                        // second time, since getCPUClock queries the service on each call.
                        double baseClk = (getCPUClock(true) == 0 ? 100 : getCPUClock());
                        m_GPUFrequency = iGPU_freqvol * (float)(baseClk / 2) * VOLT_UNIT;
                    }
                    ret = m_GPUFrequency;
                    break;
                case (int)SYSTEMINFOR.IGPUCLOCK_FIELD:
                    // Looks up the ratio read from hardware in vt.GPURatio and returns its
                    // position through pos1; a ratio missing from the table gives -1. The read is
                    // gated on CPUBASECLOCK_FIELD's label, not IGPUCLOCK_FIELD's.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPUBASECLOCK_FIELD) != "")
                    {
                        iGPU_freqvol = 0;
                        iGPU_freqvol = Class_PELRAVELCommService.readMemory((uint)SYSTEM_AGENT_MB.VIDEO_BIOS_MESSAGE_ADDRESS);
                        pos1 = vt.GPURatio.IndexOf((int)iGPU_freqvol);
                    }
                    ret = pos1;
                    break;
                case (int)SYSTEMINFOR.CPURINGCLOCK_FIELD:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPURINGCLOCK_FIELD) != "")
                    {
                        // A set ring ratio of 0 or 80 is treated as automatic and looked up as -1;
                        // any other ratio is looked up as itself. A value missing from
                        // vt.RingRatio leaves pos1 at -1.
                        float ringmutilper = getRingsetMutilper(true);
                        double data;
                        data = (ringmutilper == 0 || ringmutilper == 80) ? -1 : ringmutilper;
                        pos1 = vt.RingRatio.IndexOf((float)data);
                    }
                    ret = pos1;
                    break;
                case (int)SYSTEMINFOR.IGPUCORE_FIELD:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.IGPUCORE_FIELD) != "")
                    {
                        // Snaps the converted mailbox value to the nearest vt.Vol1 entry by
                        // absolute difference. Ties go to the earlier entry because LINQ OrderBy
                        // is stable. For example, 120037 is nearest to 120000 at position 0, and
                        // the cache becomes exactly 120000.
                        m_Vol1 = getSVIDOffset();
                        pos1 = vt.Vol1.IndexOf((int)(from p in vt.Vol1 orderby GetVoltageDiscount(m_Vol1, p) select p).First());
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count) m_Vol1 = vt.Vol1[pos1];
                    }
                    ret = m_Vol1;
                    break;
                case (int)SYSTEMINFOR.VIN10_FIELD:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VIN10_FIELD) != "")
                    {
                        // getVCoreVID returns 0, so only the offset is snapped. Its -1 marker
                        // lands on the "Auto" entry at position 0 of vt.Vol2.
                        m_Vol2 = getVCoreVID() + getVCoreOffset();
                        pos1 = vt.Vol2.IndexOf((int)(from p in vt.Vol2 orderby GetVoltageDiscount(m_Vol2, p) select p).First());
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count) m_Vol2 = vt.Vol2[pos1];
                    }

                    ret = m_Vol2;
                    break;
                case (int)SYSTEMINFOR.CPURINGVOLTAGE_FIELD:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPURINGVOLTAGE_FIELD) != "")
                    {
                        m_Vol3 = getRingOffset();
                        pos1 = vt.Vol3.IndexOf((int)(from p in vt.Vol3 orderby GetVoltageDiscount(m_Vol3, p) select p).First());
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count) m_Vol3 = vt.Vol3[pos1];
                    }
                    ret = m_Vol3;
                    break;
                case (int)SYSTEMINFOR.VIN32_FIELD:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VIN32_FIELD) != "")
                    {
                        // Reads the regulator register over SMBus, and a value of 0x40 is looked
                        // up as 0. A value absent from Vol4ToSMBVal sets pos1 to -1 and leaves
                        // m_Vol4 unchanged. For example, 0x05 → position 5 → 105000 + 5000 =
                        // 110000, returned as 1.1.
                        byte result = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        if (result == 0x40)
                            result = 0;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(result);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    ret = m_Vol4;
                    break;
                case (int)SYSTEMINFOR.VIN37_FIELD:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VIN37_FIELD) != "")
                    {
                        // Same lookup against vt.Vol5: 0x05 → 150000 + 5000 = 155000, returned as
                        // 1.55.
                        byte result = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (result == 0x40)
                            result = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(result);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    ret = m_Vol5;
                    break;
                case (int)SYSTEMINFOR.DRAMVOLTAGE_FIELD:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAMVOLTAGE_FIELD) != "")
                    {
                        // Register values map through vt.Vol6ToSMBVal: 66 → position 0 (1.35 V),
                        // 65 → position 1 (1.425 V), and 0x40 is read as 0 → position 2 (1.50 V).
                        // Other values from 0 to 20 map to positions 2–22.
                        byte result = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        if (result == 0x40)
                            result = 0;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(result);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    ret = m_Vol6;
                    break;
                case (int)SYSTEMINFOR.DRAMREF_FIELD6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAMREF_FIELD6) != "")
                    {
                        // Register 0 sits at position 63 of vt.DDRRef (75000, 0.75 V), and
                        // register 65 at position 64 (77500). There is no entry for 64, so that
                        // register value leaves the cache unchanged.
                        byte result = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (result == 0x40)
                            result = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(result);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    ret = m_RefVol1;
                    break;
                case (int)SYSTEMINFOR.DRAMREF_FIELD7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAMREF_FIELD7) != "")
                    {
                        byte result = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (result == 0x40)
                            result = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(result);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol2 = vt.DDRRef[pos1];
                    }
                    ret = m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.DRAMREF_FIELD8:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAMREF_FIELD8) != "")
                    {
                        byte result = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (result == 0x40)
                            result = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(result);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol3 = vt.DDRRef[pos1];
                    }
                    ret = m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.DRAMREF_FIELD9:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAMREF_FIELD9) != "")
                    {
                        byte result = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (result == 0x40)
                            result = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(result);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol4 = vt.DDRRef[pos1];
                    }
                    ret = m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.DRAMREF_FIELD10:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAMREF_FIELD10) != "")
                    {
                        // The GT offset is snapped to the nearest vt.DDRRef5 entry, as in the Vol1
                        // case. A 0 reading gives -1 and lands on the "Auto" entry at position 0.
                        m_RefVol5 = getGTOffset();
                        pos1 = vt.DDRRef5.IndexOf((int)(from p in vt.DDRRef5 orderby GetVoltageDiscount(m_RefVol5, p) select p).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count) m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    ret = m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.DRAMREF_FIELD11:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAMREF_FIELD11) != "")
                    {
                        byte result = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (result == 0x40)
                            result = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(result);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol6 = vt.DDRRef[pos1];
                    }
                    ret = m_RefVol6;
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET1_FIELD:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLOFFSET1_FIELD) != "")
                    {
                        // Offsets are matched exactly with IndexOf rather than snapped. A value
                        // off the 500 grid gives pos1 = -1, while the cache still takes the raw
                        // value. The slot argument matches the one setVol uses for the same field.
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    ret = m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET2_FIELD:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLOFFSET2_FIELD) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    ret = m_VolOffset2;
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET3_FIELD:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLOFFSET3_FIELD) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    ret = m_VolOffset3;
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET4_FIELD:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLOFFSET4_FIELD) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    ret = m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET5_FIELD:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLOFFSET5_FIELD) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    ret = m_VolOffset5;
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET6_FIELD:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLOFFSET6_FIELD) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    ret = m_VolOffset6;
                    break;
                case (int)SYSTEMINFOR.CPU_CORE_FIELD:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_CORE_FIELD) != "")
                    {
                        // Raw Super I/O reading. The × 100 here and the ÷ VOLT_UNIT at the end
                        // give reading / 1000, so 1050 becomes 1.05.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }
                    ret = m_HWVol1 * 100;
                    break;
                case (int)SYSTEMINFOR.CPU_Vdd2_FIELD:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_Vdd2_FIELD) != "")
                    {
                        int i = 0;
                        // Retries until the doubled reading is positive, for at most seven reads
                        // (i runs from 0 to 6). The last reading is kept even if it is still 0 or
                        // negative.
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8d) * 2;
                            
                            if (i > 5)
                                break;
                            else
                                i++;
                        } while (m_HWVol2 <= 0);
                    }
                    ret = m_HWVol2 * 100;
                    break;
                case (int)SYSTEMINFOR.VCCIO_FIELD:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCCIO_FIELD) != "")
                    {
                        int i = 0;
                        do
                        {
                            // Same retry limit as above, without the doubling.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                            if (i > 5)
                                break;
                            else
                                i++;
                        } while (m_HWVol3 <= 0);
                    }
                    ret = m_HWVol3 * 100;
                    break;
                case (int)SYSTEMINFOR.GT_FIELD:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GT_FIELD) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x85);
                            if (i > 5)
                                break;
                            else
                                i++;
                        } while (m_HWVol4 <= 0);
                    }
                    ret = m_HWVol4 * 100;
                    break;
                case (int)SYSTEMINFOR.DRAM_REF_FIELD:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_REF_FIELD) != "")
                    {
                        int i = 0;
                        do
                        {
                            // Doubled before caching, like CPU_Vdd2_FIELD, with the same
                            // seven-read retry.
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                            
                            if (i > 5)
                                break;
                            else
                                i++;
                        } while (m_HWVol5 <= 0);
                    }
                    ret = m_HWVol5 * 100;
                    break;
                case (int)SYSTEMINFOR.DRAM_VTT_FIELD:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_VTT_FIELD) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8E);
                            if (i > 5)
                                break;
                            else
                                i++;
                        } while (m_HWVol6 <= 0);
                    }
                    ret = m_HWVol6 * 100;
                    break;
                case (int)SYSTEMINFOR.DRAM_VP_FIELD:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_VP_FIELD) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5)
                                break;
                            else
                                i++;
                        } while (m_HWVol7 <= 0);
                    }
                    ret = m_HWVol7 * 100;
                    break;

            }
            // Every case's value is divided by VOLT_UNIT here. Table entries become volts, and the
            // CPUBASECLOCK value loses the factor it was multiplied by above.
            return ret / VOLT_UNIT;
        }
        /// <summary>
        /// 
        /// 取得單一電壓預設值 vol為nct6776D的port1~8
        /// </summary>
        /// <returns></returns>
        public override double getVolDefault(int Vol)
        {
            // Returns the table position of the field's default, as a double. It returns -1 when
            // the default value is missing from the table or the field has no case.
            double ret = -1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.CPURINGCLOCK_FIELD:
                    float defaultmultiper = 0;
                    defaultmultiper = getDefaultRingMutilper();
                    // A default ring ratio of 0 or 80 means automatic and maps to position 0.
                    if ((int)defaultmultiper == 0 || (int)defaultmultiper == 80)
                    {
                        ret = 0;
                    }
                    else
                    {
                        // Other defaults are looked up exactly. A ratio absent from vt.RingRatio
                        // gives -1.
                        ret = vt.RingRatio.IndexOf(((int)defaultmultiper));
                    }
                    break;
                case (int)SYSTEMINFOR.CPUCLOCK_FIELD:
                    int min = 0;
                    int max = 0;
                    // The default CPU ratio position is that of the maximum non-turbo ratio in
                    // vt.Multiplier; min is read but not used.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref max, ref min);
                    ret = vt.Multiplier.IndexOf((float)max);
                    break;
                case (int)SYSTEMINFOR.IGPUCLOCK_FIELD:
                    if (SystemInfor((int)SYSTEMINFOR.CPUBASECLOCK_FIELD) != "")
                    {
                        int result = 0;
                        // The default GPU ratio comes from the default-message address and is
                        // looked up exactly in vt.GPURatio. The lookup is gated on
                        // CPUBASECLOCK_FIELD's label.
                        result = Class_PELRAVELCommService.readMemory((uint)SYSTEM_AGENT_MB.VIDEO_BIOS_DEFAULT_MESSAGE_ADDRESS);
                        ret = Convert.ToDouble(vt.GPURatio.IndexOf(result));
                    }
                    break;
                case (int)SYSTEMINFOR.IGPUCORE_FIELD:
                    // The default is 180000 (1.8 V), or -1 when the table starts with an "Auto"
                    // entry. vt.Vol1 must not be empty, because [0] is read. In the table built
                    // here (120000 + 100·i), 180000 is at position 600.
                    long databuffer = 180000;
                    if (vt.Vol1[0] < 0)
                        databuffer = -1;
                    ret = vt.Vol1.IndexOf(databuffer);
                    break;
                case (int)SYSTEMINFOR.VIN10_FIELD:
                    // vt.Vol2, as built here, starts with -1, so the default becomes -1 and
                    // resolves to position 0, "Auto".
                    long databuffer1 = 120000;
                    if (vt.Vol2[0] < 0)
                        databuffer1 = -1;
                    ret = vt.Vol2.IndexOf(databuffer1);
                    break;
                case (int)SYSTEMINFOR.CPURINGVOLTAGE_FIELD:
                    long databuffer2 = 120000;
                    if (vt.Vol3[0] < 0)
                        databuffer2 = -1;
                    ret = vt.Vol3.IndexOf(databuffer2);
                    break;
                case (int)SYSTEMINFOR.VIN32_FIELD:
                    // For the SMBus regulators, the default is the position of register value 0.
                    // That is position 0 for Vol4 and Vol5 (1.05 V and 1.50 V), position 2 for
                    // Vol6 (1.50 V), and position 63 for vt.DDRRef (0.75 V).
                    ret = vt.Vol4ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.VIN37_FIELD:
                    ret = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.DRAMVOLTAGE_FIELD:
                    ret = vt.Vol6ToSMBVal.IndexOf(0x00);
                    break;

                case (int)SYSTEMINFOR.DRAMREF_FIELD6:
                case (int)SYSTEMINFOR.DRAMREF_FIELD7:
                case (int)SYSTEMINFOR.DRAMREF_FIELD8:
                case (int)SYSTEMINFOR.DRAMREF_FIELD9:
                case (int)SYSTEMINFOR.DRAMREF_FIELD11:
                    ret = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.DRAMREF_FIELD10:
                    // vt.DDRRef5, as built here, starts with -1, so the default is position 0,
                    // "Auto", not the 100000 entry.
                    long databuffer3 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        databuffer3 = -1;
                    ret = vt.DDRRef5.IndexOf(databuffer3);
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET1_FIELD:
                case (int)SYSTEMINFOR.VOLOFFSET2_FIELD:
                case (int)SYSTEMINFOR.VOLOFFSET3_FIELD:
                case (int)SYSTEMINFOR.VOLOFFSET4_FIELD:
                case (int)SYSTEMINFOR.VOLOFFSET5_FIELD:
                case (int)SYSTEMINFOR.VOLOFFSET6_FIELD:
                    ret = vt.VolOffset2.IndexOf(0);
                    break;


            }
            return ret;
        }

        /// <summary>
        /// 判斷需不需要變色
        /// </summary>
        /// <param name="pos"></param>
        /// <param name="Vtype"></param>
        /// <returns></returns>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            // pos is a position in the table for Vtype. The result is true when that entry reaches
            // the type's upper bound. For example, vt.Vol1[1100] = 230000 ≥ Vol1_Upper gives true,
            // and vt.Vol1[1099] = 229900 gives false. "Auto" (-1) entries never warn, and
            // VCCIN_VID always returns false.
            bool wyn = false;
            switch (Vtype)
            {
                case (int)VoltType.FSB:
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        wyn = true;
                    break;
                case (int)VoltType.VCore:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        wyn = true;
                    break;
                case (int)VoltType.VCCSA:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        wyn = true;
                    break;
                case (int)VoltType.RING:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        wyn = true;
                    break;
                case (int)VoltType.IGPU:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        wyn = true;
                    break;
                case (int)VoltType.VCCST:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        wyn = true;
                    break;
                case (int)VoltType.DRAM:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        wyn = true;
                    break;
                case (int)VoltType.VREFCA:
                case (int)VoltType.VREFDQ_CHA:
                case (int)VoltType.VREFDQ_CHB:
                case (int)VoltType.VREF_DDR:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        wyn = true;
                    break;
                case (int)VoltType.VREF_IGD:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        wyn = true;
                    break;
                case (int)VoltType.VCCIN_VID:
                    wyn = false;
                    break;
                case (int)VoltType.VCORE_OFFSET:
                case (int)VoltType.IGPU_OFFSET:
                    // The VCore and iGPU offsets are checked against vt.VolOffset2, with a bound
                    // of 5000. The VCCSA, VCCST and DRAM offsets are checked against
                    // vt.VolOffset4, with a bound of 20000, which is position 40.
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        wyn = true;
                    break;
                case (int)VoltType.RING_OFFSET:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        wyn = true;
                    break;
                case (int)VoltType.VCCSA_OFFSET:
                case (int)VoltType.VCCST_OFFSET:
                case (int)VoltType.DRAM_OFFSET:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        wyn = true;
                    break;

            }
            return wyn;
        }

        /// <summary>
        /// 避免當目前值不在標準值中導致變色不起來
        /// </summary>
        /// <param name="Vtype">類型</param>
        /// <param name="minIndex">FSB正常值中最小Index</param>
        /// <param name="maxIndex">FSB正常值中最大Index</param>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {

            // Returns the range of table positions that do not warn. minIndex is 0, and maxIndex
            // is the entry nearest the upper bound, so a range exists even when the bound itself
            // is not in the table. With the tables built here, VCore 230000 → 1100, VCCSA 130000 →
            // 501 (shifted by the -1 entry), DRAM 180000 → 22, VREF 80000 → 65, and VIN32 130000 →
            // 25. Unknown types leave both refs unchanged.
            switch (Vtype)
            {
                case (int)VoltType.FSB:
                    // FSB uses the exact entries 97 and 103, falling back to the first and last
                    // positions when either is missing.
                    minIndex = vt.FSB.IndexOf(97) > -1 ? vt.FSB.IndexOf(97) : 0;
                    maxIndex = vt.FSB.IndexOf(103) > -1 ? vt.FSB.IndexOf(103) : vt.FSB.Count() - 1;
                    break;
                case (int)VoltType.VCore:
                    // First() throws on an empty sequence, so the table for Vtype must have been
                    // built before this runs.
                    int temp = (int)(from p in vt.Vol1 orderby GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p) select p).First();
                    if (vt.Vol1.IndexOf(temp) > -1)
                        maxIndex = vt.Vol1.IndexOf(temp);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)VoltType.VCCSA:
                    int temp1 = (int)(from p in vt.Vol2 orderby GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p) select p).First();
                    if (vt.Vol2.IndexOf(temp1) > -1)
                        maxIndex = vt.Vol2.IndexOf(temp1);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)VoltType.RING:
                    int temp2 = (int)(from p in vt.Vol3 orderby GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p) select p).First();
                    if (vt.Vol3.IndexOf(temp2) > -1)
                        maxIndex = vt.Vol3.IndexOf(temp2);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)VoltType.IGPU:
                    int temp3 = (int)(from p in vt.Vol4 orderby GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p) select p).First();
                    if (vt.Vol4.IndexOf(temp3) > -1)
                        maxIndex = vt.Vol4.IndexOf(temp3);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)VoltType.VCCST:
                    int temp4 = (int)(from p in vt.Vol5 orderby GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p) select p).First();
                    if (vt.Vol5.IndexOf(temp4) > -1)
                        maxIndex = vt.Vol5.IndexOf(temp4);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)VoltType.DRAM:
                    int temp5 = (int)(from p in vt.Vol6 orderby GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p) select p).First();
                    if (vt.Vol6.IndexOf(temp5) > -1)
                        maxIndex = vt.Vol6.IndexOf(temp5);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)VoltType.VREFCA:
                case (int)VoltType.VREFDQ_CHA:
                case (int)VoltType.VREFDQ_CHB:
                case (int)VoltType.VREF_DDR:
                    int temp6 = (int)(from p in vt.DDRRef orderby GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p) select p).First();
                    if (vt.DDRRef.IndexOf(temp6) > -1)
                        maxIndex = vt.DDRRef.IndexOf(temp6);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)VoltType.VREF_IGD:
                    int temp7 = (int)(from p in vt.DDRRef5 orderby GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol5_Upper, p) select p).First();
                    if (vt.DDRRef5.IndexOf(temp7) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(temp7);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)VoltType.VCORE_OFFSET:
                case (int)VoltType.IGPU_OFFSET:
                    // For offset types, the fallback is the last position instead of 0.
                    // VolOffset1_Upper, 5000, resolves to position 10.
                    int temp8 = (int)(from p in vt.VolOffset1 orderby GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset1_Upper, p) select p).First();
                    if (vt.VolOffset1.IndexOf(temp8) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(temp8);
                    else
                        maxIndex = vt.VolOffset1.Count() - 1;
                    minIndex = 0;
                    break;
                case (int)VoltType.RING_OFFSET:
                    int temp9 = (int)(from p in vt.VolOffset3 orderby GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset3_Upper, p) select p).First();
                    if (vt.VolOffset3.IndexOf(temp9) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(temp9);
                    else
                        maxIndex = vt.VolOffset3.Count() - 1;
                    minIndex = 0;
                    break;
                case (int)VoltType.VCCSA_OFFSET:
                case (int)VoltType.VCCST_OFFSET:
                case (int)VoltType.DRAM_OFFSET:
                    int temp10 = (int)(from p in vt.VolOffset4 orderby GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset4_Upper, p) select p).First();
                    if (vt.VolOffset4.IndexOf(temp10) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(temp10);
                    else
                        maxIndex = vt.VolOffset4.Count() - 1;
                    minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Calc like Gauss distribution and get discountish result
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        private int GetVoltageDiscount(long a, long b)
        {
            // Squaring the difference and taking the square root gives |a − b| as an int: (120000,
            // 120100) → 100. Callers order table entries by this value to find the nearest one.
            // Both arguments are cast to int before subtracting.
            int minus = (int)a - (int)b;
            double pw = Math.Pow(minus, 2);
            double sqrt = Math.Sqrt(pw);
            return (int)sqrt;
        }

        /// <summary>
        /// 檢查Power
        /// </summary>
        /// <returns></returns>
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            // The reading is divided by 1000 to give volts, so 1050 becomes 1.05. There is no
            // retry, unlike the sensors below.
            if (bHWAction)
                m_GPUSensorVolt = (float)(Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B)) / 1000;

            return m_GPUSensorVolt;

        }
        /// <summary>
        /// 檢查Power
        /// </summary>
        /// <returns></returns>
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            // Retries until the result is positive, for at most seven reads. The reading is
            // divided by 1000 and doubled: 600 → 1.2.
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    m_CPUSensorVolt = (float)(Class_PELRAVELSuperIOService.hw_GetnVolt(0x80)) / 1000 * 2;
                    if (i > 5)
                        break;
                    else
                        i++;
                } while (m_CPUSensorVolt <= 0);
            }
            return m_CPUSensorVolt;

        }
        /// <summary>
        /// 檢查Power
        /// </summary>
        /// <returns></returns>
        public override float get33SensorVolt(bool bHWAction = false)
        {
            // Same retry; the reading is divided by 1000 and doubled, so 1650 gives 3.3.
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    m_33SensorVolt = (float)(Class_PELRAVELSuperIOService.hw_GetnVolt(0x83)) / 1000 * 2;
                    if (i > 5)
                        break;
                    else
                        i++;
                } while (m_33SensorVolt <= 0);
            }
            return m_33SensorVolt;

        }
        /// <summary>
        /// 檢查Power
        /// </summary>
        /// <returns></returns>
        public override float get5SensorVolt(bool bHWAction = false)
        {
            // Same retry; the reading is divided by 1000 and multiplied by 5, so 1000 gives 5.0.
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    m_5SensorVolt = (float)(Class_PELRAVELSuperIOService.hw_GetnVolt(0x81)) / 1000 * 5;
                    if (i > 5)
                        break;
                    else
                        i++;
                } while (m_5SensorVolt <= 0);
            }
            return m_5SensorVolt;

        }

        /// <summary>
        /// 檢查Power
        /// </summary>
        /// <returns></returns>
        public override float get12SensorVolt(bool bHWAction = false)
        {
            // Same retry; the reading is divided by 1000 and multiplied by 11, so 1090 gives
            // 11.99.
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    m_12SensorVolt = (float)(Class_PELRAVELSuperIOService.hw_GetnVolt(0x84)) / 1000 * 11;
                    if (i > 5)
                        break;
                    else
                        i++;
                } while (m_12SensorVolt <= 0);
            }
            return m_12SensorVolt;

        }

        /// <summary>
        /// Builds 1841 entries. Each register value i from 0 to 1840 gets the voltage 120000 +
        /// i·184000/1840 = 120000 + 100·i, from 1.20 V to 3.04 V, with no "Auto" entry. The
        /// intermediate product peaks at 1840·184000 = 338560000, which fits in an int.
        /// </summary>
        private void buildVolTable1()
        {
            for (int i = 0 * 184; i <= 10 * 184; i++)
            {
                vt.Vol1ToSMBVal.Add(i);
                vt.Vol1.Add(120000 + Math.Abs(i * 184000 / (10 * 184)));
            }
        }

        private void buildVolTable2()
        {
            // Adds a -1 "Auto" entry first, then 1301 entries of 80000 + i·130000/1300 = 80000 +
            // 100·i (0.80–2.10 V). Table positions are therefore one higher than the register
            // value.
            long volTbl2IndMax = 1300;
            long volTbl2High = 210000;

            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);

            for (int i = 0; i <= volTbl2IndMax; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(80000 + Math.Abs((i) * (volTbl2High - 80000) / volTbl2IndMax));
            }
        }

        private void buildVolTable3()
        {
            // Same layout as buildVolTable2: "Auto" at position 0, then 0.80–2.10 V in 0.001 V
            // steps.
            long volTbl3IndMax = 1300;
            long volTbl3High = 210000;

            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);

            for (int i = 0; i <= volTbl3IndMax; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(80000 + Math.Abs((i) * (volTbl3High - 80000) / volTbl3IndMax));
            }
        }

        private void buildVolTable4()
        {

            // Builds 64 entries, register value i with voltage 105000 + 1000·i (1.05–1.68 V), so
            // register value and table position coincide.
            for (int i = 0; i <= 0x3f; i++)
            {
                vt.Vol4ToSMBVal.Add((int)(byte)(i));
                vt.Vol4.Add(105000 + 1000 * i);
            }
        }

        private void buildVolTable5()
        {
            // Builds 64 entries of 150000 + 1000·i (1.50–2.13 V), with register value equal to
            // position.
            for (int i = 0; i <= 0x3f; i++)
            {
                vt.Vol5ToSMBVal.Add((int)(byte)(i));
                vt.Vol5.Add(150000 + 1000 * i);
            }
        }

        private void buildVolTable6()
        {

            // The first loop adds register 66 → 135000, then 65 → 135000 + (65−66)·7500/(−1) =
            // 142500.
            for (int i = 66; i >= 65; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(135000 + Math.Abs((i - 66) * (142500 - 135000) / (-1)));
            }
            // The second loop adds register i from 0 to 20 → 150000 + 1500·i, so positions 2–22
            // cover 1.50–1.80 V.
            for (int i = 0; i <= 20; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(150000 + Math.Abs((i) * (180000 - 150000) / (20)));
            }

        }

        private void buildVolOffsetTable1()
        {
            // Builds 991 entries in which register value i maps to offset i·500, from 0 to 495000
            // (0–4.95 V).
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i );
                vt.VolOffset1.Add(i * 500);
            }
        }
        private void buildVolOffsetTable2()
        {
            // Same layout as the first offset table. The other offset tables below repeat it for
            // their own fields.
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 500);
            }
        }

        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 500);
            }
        }

        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 500);
            }
        }

        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 500);
            }
        }

        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 500);
            }
        }

        /// <summary>
        /// Builds the option table or list for one field. The constructor's Parallel.For calls it
        /// once per field index, so each list is appended to only once. The CPU-derived tables are
        /// built only while still empty, and each voltage table only when SystemInfor labels its
        /// field; a field with an empty label gets no table.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.IGPUCLOCK_FIELD:
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.PLLOVERRIDE_FIELD:
                    // The order matters: getCMOSFunc maps the value of CMOS bits 6–7 (0, 1 or 2)
                    // to these three texts by position.
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case (int)SYSTEMINFOR.CPURINGCLOCK_FIELD:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.CPUCLOCK_FIELD:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.BASECLOCK_FIELD:
                    // Built unconditionally, unlike the ratio tables above.
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.IGPUCORE_FIELD:
                    if (SystemInfor((int)SYSTEMINFOR.IGPUCORE_FIELD) != "")
                        buildVolTable1();

                    break;
                case (int)SYSTEMINFOR.VIN10_FIELD:
                    if (SystemInfor((int)SYSTEMINFOR.VIN10_FIELD) != "")
                        buildVolTable2();

                    break;
                case (int)SYSTEMINFOR.CPURINGVOLTAGE_FIELD:
                    if (SystemInfor((int)SYSTEMINFOR.CPURINGVOLTAGE_FIELD) != "")
                        buildVolTable3();

                    break;
                case (int)SYSTEMINFOR.VIN32_FIELD:
                    if (SystemInfor((int)SYSTEMINFOR.VIN32_FIELD) != "")
                        buildVolTable4();

                    break;
                case (int)SYSTEMINFOR.VIN37_FIELD:
                    if (SystemInfor((int)SYSTEMINFOR.VIN37_FIELD) != "")
                        buildVolTable5();

                    break;
                case (int)SYSTEMINFOR.DRAMVOLTAGE_FIELD:
                    if (SystemInfor((int)SYSTEMINFOR.DRAMVOLTAGE_FIELD) != "")
                        buildVolTable6();
                    break;
                // DRAMREF_FIELD7–9 and 11 use the vt.DDRRef table built here, so FIELD6's label
                // alone decides whether the table exists.
                case (int)SYSTEMINFOR.DRAMREF_FIELD6:
                    if (SystemInfor((int)SYSTEMINFOR.DRAMREF_FIELD6) != "")
                        buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.DRAMREF_FIELD10:
                    if (SystemInfor((int)SYSTEMINFOR.DRAMREF_FIELD10) != "")
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET1_FIELD:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET1_FIELD) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET2_FIELD:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET2_FIELD) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET3_FIELD:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET3_FIELD) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET4_FIELD:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET4_FIELD) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET5_FIELD:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET5_FIELD) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET6_FIELD:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET6_FIELD) != "")
                        buildVolOffsetTable6();
                    break;
                case (int)SYSTEMINFOR.CPUPHASE_FIELD:
                    // The two phase lists are built separately. getPhase reads csPhase2To6 at
                    // index 0, so CPUVIN1PHASE_FIELD's entry must have run first.
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                case (int)SYSTEMINFOR.CPUVIN1PHASE_FIELD:
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;

                case (int)SYSTEMINFOR.FANLIMIT_FIELD:
                    string temp;
                    // Adds fifty entries, from "100 rpm" to "5000 rpm" in 100 rpm steps.
                    for (int i = 1; i <= 50; i++)
                    {
                        temp = (i * 100) + " rpm";
                        csFanThreshold.Add(temp);
                    }
                    break;
                case (int)SYSTEMINFOR.CASEFAN1CONTROL:
                    // The order matches setFanControl's pos values 0–3 and FanControlPosToValue's
                    // 100 − pos·25.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                case (int)SYSTEMINFOR.CPUBASECLOCK_FIELD://no action
                    break;
                case (int)SYSTEMINFOR.PCIEBASECLOCK_FIELD://no action
                    break;
                case (int)SYSTEMINFOR.DRAMREF_FIELD5://no action
                    break;
                case (int)SYSTEMINFOR.DRAMREF_FIELD7://move to  (int)SYSTEMINFOR.DRAMREF_FIELD6:
                    break;
                case (int)SYSTEMINFOR.DRAMREF_FIELD8://move to  (int)SYSTEMINFOR.DRAMREF_FIELD6:
                    break;
                case (int)SYSTEMINFOR.DRAMREF_FIELD9://move to  (int)SYSTEMINFOR.DRAMREF_FIELD6:
                    break;
                case (int)SYSTEMINFOR.DRAMREF_FIELD11://move to  (int)SYSTEMINFOR.DRAMREF_FIELD6:
                    break;
                case (int)SYSTEMINFOR.CPUSENSORVOLTAGE_FIELD://no action
                    break;
                case (int)SYSTEMINFOR.V3SENSORVOLTAGE_FIELD://no action
                    break;
                case (int)SYSTEMINFOR.V5SENSORVOLTAGE_FIELD://no action
                    break;
                case (int)SYSTEMINFOR.V12SENSORVOLTAGE_FIELD://no action
                    break;
            }
        }

        /// <summary>
        /// The first loop adds registers 63 down to 0 as 43500 + (63−i)·500. Position 0 is
        /// therefore 43500, and position 63 (register 0) is 75000.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 63; i >= 0; i--)
            {
                vt.DDRRefToSMBVal.Add((int)(byte)(i));
                vt.DDRRef.Add(43500 + Math.Abs((i - 63) * (75000 - 43500) / (-63)));
            }
            // The second loop adds registers 65 to 80 as 77500 + 2500·(i−65), filling positions
            // 64–79 up to 115000. Register 64 has no entry.
            for (int i = 65; i <= 80; i++)
            {
                vt.DDRRefToSMBVal.Add((int)(byte)(i));
                vt.DDRRef.Add(77500 + Math.Abs(((i) - 65) * (115000 - 77500) / (80 - 65)));
            }
        }

        private void buildRefVolTable5()
        {
            // Same layout as buildVolTable2 for vt.DDRRef5: "Auto" at position 0, then 0.80–2.10
            // V.
            long volTbl3IndMax = 1300;
            long volTbl3High = 210000;

            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);

            for (int i = 0; i <= volTbl3IndMax; i++)
            {
                vt.DDRRef5ToSMBVal.Add(i);
                vt.DDRRef5.Add(80000 + Math.Abs((i) * (volTbl3High - 80000) / volTbl3IndMax));
            }

        }





        /// <summary>
        ///  針對特定項目抓出Value
        /// </summary>
        /// <param name="Type"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public override int getIndexFromMBTable(int Type, byte result)
        {

            return 0;
        }
        /// <summary>
        /// 取得特定Fan Control c1c.因為MW需求改為傳回Speed
        /// </summary>
        /// <returns></returns>
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            // Polls every 50 ms until no fan write is in progress; Join on the current thread with
            // a timeout simply waits out that time. It then reads the fan's Super I/O channel,
            // with the speed returned through CPUFanSpeed. SYSTEMFAN4 reads the same channel as
            // SYSTEMFAN1, and an unknown fan returns 0.
            while (bsetFanControl)
            {
                System.Threading.Thread.CurrentThread.Join(50);
            }
            int ret = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CASEFAN1CONTROL:
                    ret = Class_PELRAVELSuperIOService.hw_getnFanControl(3, ref CPUFanSpeed);//c1d
                    break;
                case (int)SYSTEMINFOR.SYSTEMFAN1:
                    ret = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);//c1b
                    break;
                case (int)SYSTEMINFOR.SYSTEMFAN2:
                    ret = Class_PELRAVELSuperIOService.hw_getnFanControl(21, ref CPUFanSpeed);//d14
                    break;
                case (int)SYSTEMINFOR.SYSTEMFAN3:
                    ret = Class_PELRAVELSuperIOService.hw_getnFanControl(17, ref CPUFanSpeed);//d10
                    break;
                case (int)SYSTEMINFOR.SYSTEMFAN4:
                    ret = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);//c1b
                    break;
            }
            return ret;//json應該一次只Query一個fan的Control and speed
        }

        /// <summary>
        /// 取得特定Default Fan Control 因為MW需求改為傳回Speed
        /// </summary>
        /// <returns></returns>
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            // Reads the DefaultValue snapshot at fixed positions and does not touch hardware.
            // CPUFanSpeed is not written, and unknown fans return 0.
            int ret = 0;

            switch (Fan)
            {
                case (int)SYSTEMINFOR.CASEFAN1CONTROL:
                    ret = DefaultValue[46];//index 46 is 0xc1d
                    break;
                case (int)SYSTEMINFOR.SYSTEMFAN1:
                    ret = DefaultValue[45];//index 45 is 0xc1b
                    break;
                case (int)SYSTEMINFOR.SYSTEMFAN2:
                    ret = DefaultValue[49];//index 49 is d14
                    break;
                case (int)SYSTEMINFOR.SYSTEMFAN3:
                    ret = DefaultValue[47];//index 47 is d10
                    break;
                case (int)SYSTEMINFOR.SYSTEMFAN4:
                    ret = DefaultValue[45];//index 45 is 0xc1b
                    break;
            }
            return ret;

        }

        /// <summary>
        /// 設定特定Fan Control
        /// </summary>
        public override void setFanControl(int Fan, int pos)
        {
            // Sets bsetFanControl for the whole write. pos 0–3 selects 100, 75, 50 or 25 % with
            // duty bytes 0xFF, 0xBF, 0x7F and 0x3F, and any other pos is treated as 50 %. For the
            // chosen channel, the code writes registers 0x02, 0x35, 0x36 and then 0x37 (the duty
            // byte), followed by the temperature-control block with both speed limits at percent.
            bsetFanControl = true;
            int percent = 0;
            int setIndex = 0;
            switch (pos)
            {
                case 0: percent = 100; setIndex = 0xFF; break;
                case 1: percent = 75; setIndex = 0xBF; break;
                case 2: percent = 50; setIndex = 0x7F; break;
                case 3: percent = 25; setIndex = 0x3F; break;
                default: percent = 50; setIndex = 0x7F; break;
            }
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CASEFAN1CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2,0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2,0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2,0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x37, setIndex);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, percent, percent, 0x20, 0x20, 0x20, 0x79);
                    break;
                case (int)SYSTEMINFOR.SYSTEMFAN1:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1,0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1,0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1,0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x37, setIndex);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, percent, percent, 0x20, 0x20, 0x20, 0x77);
                    break;
                case (int)SYSTEMINFOR.SYSTEMFAN2:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x37, setIndex);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(9, percent, percent, 0x20, 0x20, 0x20, 0x77);
                    break;
                case (int)SYSTEMINFOR.SYSTEMFAN3:

                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x37, setIndex);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, percent, percent, 0x20, 0x20, 0x20, 0x77);
                    break;
                case (int)SYSTEMINFOR.SYSTEMFAN4:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x37, setIndex);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1,percent, percent, 0x20, 0x20, 0x20, 0x77);
                    break;
            }
            // Cleared only after every write for the channel has been issued, so waiting readers
            // resume on the new settings.
            bsetFanControl = false;
        }

        /// <summary>
        /// 設定目標風扇最大最小轉速ㄏ資訊
        /// </summary>
        /// <param name="pos"></param>
        /// <returns></returns>
        public override string FanControlPosToValue(int pos)
        {
            // Converts a position to text: pos 0 → "100 %", 1 → "75 %", 3 → "25 %". There is no
            // range check, so pos 4 gives "0 %".
            string ret = "";
            int index = 100 - pos * 25;
            ret = string.Format("{0}", index);
            ret += " %";
            return ret;
        }
        /// <summary>
        /// 取得特定Fan Temp Control
        /// </summary>
        public override void getFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            // Waits like getFanControl, then reads the channel's speed and temperature limits. Fan
            // IDs not listed leave all four refs unchanged.
            while (bsetFanControl)
            {
                System.Threading.Thread.CurrentThread.Join(50);
            }
            byte result = 0;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CASEFAN1CONTROL:
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x27);
                    // Converts a duty byte to a whole percent with rounding: 0x7F (127) →
                    // 127/255·1000 = 498.04, + 5 → 503, / 10 → 50; 0xFF → 100.
                    MinSpeed = (int)(result / 255.0f * 1000 + 5) / 10;
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x2A);
                    MaxSpeed = (int)(result / 255.0f * 1000 + 5) / 10;
                    // Temperature limits are returned as raw register bytes.
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x24);
                    break;
                case (int)SYSTEMINFOR.SYSTEMFAN1:
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x27);
                    MinSpeed = (int)(result / 255.0f * 1000 + 5) / 10;
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x2A);
                    MaxSpeed = (int)(result / 255.0f * 1000 + 5) / 10;
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    break;
                case (int)SYSTEMINFOR.SYSTEMFAN2:
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x27);
                    MinSpeed = (int)(result / 255.0f * 1000 + 5) / 10;
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x2A);
                    MaxSpeed = (int)(result / 255.0f * 1000 + 5) / 10;
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x24);
                    break;
                case (int)SYSTEMINFOR.SYSTEMFAN3:
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x27);
                    MinSpeed = (int)(result / 255.0f * 1000 + 5) / 10;
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x2A);
                    MaxSpeed = (int)(result / 255.0f * 1000 + 5) / 10;
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x24);
                    break;
                case (int)SYSTEMINFOR.SYSTEMFAN4:
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x27);
                    MinSpeed = (int)(result / 255.0f * 1000 + 5) / 10;
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x2A);
                    MaxSpeed = (int)(result / 255.0f * 1000 + 5) / 10;
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    break;
            }
        }

        /// <summary>
        /// 取得特定Auto風扇kk資訊
        /// </summary>
        public override void getAutoFan(int FanControl, ref int MinSpeed, ref int MaxSpeed)
        {
            // Reads the automatic-mode limits for the channel. Every fan method here uses the same
            // channel numbers: 2, 1, 9, 3 and 1 for SYSTEMFAN4.
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CASEFAN1CONTROL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(2, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSTEMFAN1:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSTEMFAN2:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(9, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSTEMFAN3:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(3, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSTEMFAN4:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref MaxSpeed);
                    break;
            }
        }



        /// <summary>
        /// 取得特定Default Fan Temp Control
        /// </summary>
        public override void getDefaultFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            // Same conversion as getFanTempControl, but from fixed DefaultValue positions. For
            // example, CASEFAN1CONTROL uses 10 and 13 for the speeds and 15 and 17 for the
            // temperatures.
            byte result = 0;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CASEFAN1CONTROL:
                    result = (byte)DefaultValue[10];
                    MinSpeed = (int)(result / 255.0f * 1000 + 5) / 10;
                    result = (byte)DefaultValue[13];
                    MaxSpeed = (int)(result / 255.0f * 1000 + 5) / 10;
                    LowTemp = (byte)DefaultValue[15];
                    HighTemp = (byte)DefaultValue[17];
                    break;
                case (int)SYSTEMINFOR.SYSTEMFAN1:
                    result = (byte)DefaultValue[1];
                    MinSpeed = (int)(result / 255.0f * 1000 + 5) / 10;
                    result = (byte)DefaultValue[4];
                    MaxSpeed = (int)(result / 255.0f * 1000 + 5) / 10;
                    LowTemp = (byte)DefaultValue[6];
                    HighTemp = (byte)DefaultValue[8];
                    break;
                case (int)SYSTEMINFOR.SYSTEMFAN2:
                    result = (byte)DefaultValue[37];
                    MinSpeed = (int)(result / 255.0f * 1000 + 5) / 10;
                    result = (byte)DefaultValue[40];
                    MaxSpeed = (int)(result / 255.0f * 1000 + 5) / 10;
                    LowTemp = (byte)DefaultValue[42];
                    HighTemp = (byte)DefaultValue[44];
                    break;
                case (int)SYSTEMINFOR.SYSTEMFAN3:
                    result = (byte)DefaultValue[19];
                    MinSpeed = (int)(result / 255.0f * 1000 + 5) / 10;
                    result = (byte)DefaultValue[22];
                    MaxSpeed = (int)(result / 255.0f * 1000 + 5) / 10;
                    LowTemp = (byte)DefaultValue[24];
                    HighTemp = (byte)DefaultValue[26];
                    break;
                case (int)SYSTEMINFOR.SYSTEMFAN4:
                    result = (byte)DefaultValue[1];
                    MinSpeed = (int)(result / 255.0f * 1000 + 5) / 10;
                    result = (byte)DefaultValue[4];
                    MaxSpeed = (int)(result / 255.0f * 1000 + 5) / 10;
                    LowTemp = (byte)DefaultValue[6];
                    HighTemp = (byte)DefaultValue[8];
                    break;
            }
        }

        /// <summary>
        /// 設定特定Fan Temp Control
        /// </summary>
        public override void setFanTempControl(int FanControl, int MinSpeed, int MaxSpeed, int LowTemp, int HighTemp, bool HW2 = false)
        {
            // Holds bsetFanControl during the sequence: mode register 0x02, then the temperature
            // block with LowTemp passed in two positions, then register 0x35. After a 150 ms wait,
            // it writes register 0x36 last.
            bsetFanControl = true;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CASEFAN1CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2,MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2,0x35, 0x65);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x36, 0x00);
                    break;
                case (int)SYSTEMINFOR.SYSTEMFAN1:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0x65);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 0x00);
                    break;
                case (int)SYSTEMINFOR.SYSTEMFAN2:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(9, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x35, 0x65);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x36, 0x00);
                    break;
                case (int)SYSTEMINFOR.SYSTEMFAN3:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 0x65);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 0x00);
                    break;
                case (int)SYSTEMINFOR.SYSTEMFAN4:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0x65);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 0x00);
                    break;
            }
            bsetFanControl = false;
        }
        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setnAutoFan4();//d14
        }

        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd4();
        }

        /// <summary>
        /// Returns false when register 0x02 has a zero high nibble or register 0x24 is below 40;
        /// otherwise it returns true. For example, 0x40 with 55 gives true and 0x0F with 55 gives
        /// false. Fan IDs not listed also return true.
        /// </summary>
        public override bool GetFanMode(int Fan)
        {
            int result = 0, ret = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CASEFAN1CONTROL:  //CPUFAN3 Control-c1c
                    result = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x02);
                    ret = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x24);
                    if ((result & 0xF0) == 0 || ret < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYSTEMFAN1: //SYSFAN1 Fan Control-c1b
                    result = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x02);
                    ret = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    if ((result & 0xF0) == 0 || ret < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYSTEMFAN2:  //SYSFAN2 Fan Control-d14
                    result = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x02);
                    ret = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x24);
                    if ((result & 0xF0) == 0 || ret < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYSTEMFAN3: //SYSFAN3 Fan Control-d14
                    result = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x02);
                    ret = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x24);
                    if ((result & 0xF0) == 0 || ret < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYSTEMFAN4:
                    result = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x02);
                    ret = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    if ((result & 0xF0) == 0 || ret < 40)
                        return false;
                    break;
            }
            return true;
        }
        /// <summary>
        /// Applies the GetFanMode test to positions in the DefaultValue snapshot instead of live
        /// registers.
        /// </summary>
        public override bool GetDefaultFanMode(int Fan)
        {
            int result = 0, ret = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CASEFAN1CONTROL:  //CPUFAN3 Control-c1c
                    result = DefaultValue[9];
                    ret = DefaultValue[17];
                    if ((result & 0xF0) == 0 || ret < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYSTEMFAN1: //SYSFAN1 Fan Control-c1b
                    result = DefaultValue[0];
                    ret = DefaultValue[8];
                    if ((result & 0xF0) == 0 || ret < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYSTEMFAN2:  //SYSFAN2 Fan Control-d14
                    result = DefaultValue[36];
                    ret = DefaultValue[44];
                    if ((result & 0xF0) == 0 || ret < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYSTEMFAN3: //SYSFAN3 Fan Control-d14
                    result = DefaultValue[18];
                    ret = DefaultValue[26];
                    if ((result & 0xF0) == 0 || ret < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYSTEMFAN4:
                    result = DefaultValue[0];
                    ret = DefaultValue[8];
                    if ((result & 0xF0) == 0 || ret < 40)
                        return false;
                    break;
            }
            return true;
        }

        public override double getPowerCardValue(int pw)
        {
            bool result = false;
            return 0;
        }

        /// <summary>
        /// Formats the channel reading multiplied by 8 with four decimals: 0.1 → "0.8000".
        /// </summary>
        public override string getPowerCardVoltValue(int pw)
        {
            string ret = "";
            double data = getPowerCardValue(pw);
            ret = (data * 8).ToString("#0.0000");
            return ret;
        }

        /// <summary>
        /// Sums the three channel currents. Each reading is multiplied by 8 and passed through its
        /// own linear formula, and the total is formatted as "00.00 A".
        /// </summary>
        public override string getPowerCardAmpValue()
        {
            double ret1 = 0, ret2 = 0, ret3 = 0, ret = 0;
            ret1 = getPowerCardValue((int)POWERCARD.V1);
            ret2 = getPowerCardValue((int)POWERCARD.V2);
            ret3 = getPowerCardValue((int)POWERCARD.V3);
            ret1 = ret1 * 8 / 54.214 + 1;
            ret2 = ret2 * 8 / 52.56959;
            ret3 = (ret3 * 8 - 80.832) / 88.9467 + 1;
            ret = ret1 + ret2 + ret3;
            string str = string.Format("{0:00.00} A", ret);
            return str;
        }

        /// <summary>
        /// Uses the same per-channel currents as getPowerCardAmpValue, each multiplied by 3.3, 5 or
        /// 12 before summing and formatted as "00.00 W".
        /// </summary>
        public override string getPowerCardWattValue()
        {
            double ret1 = 0, ret2 = 0, ret3 = 0, ret = 0;
            ret1 = getPowerCardValue((int)POWERCARD.V1);
            ret2 = getPowerCardValue((int)POWERCARD.V2);
            ret3 = getPowerCardValue((int)POWERCARD.V3);
            ret1 = (ret1 * 8 / 54.214 + 1) * 3.3;
            ret2 = ret2 * 8 / 52.56959 * 5;
            ret3 = ((ret3 * 8 - 80.832) / 88.9467 + 1) * 12;
            ret = ret1 + ret2 + ret3;
            string str = string.Format("{0:00.00} W", ret);
            return str;
        }

        /// <summary>
        /// Single-channel watts using the same formulas. A reading of 0 or less gives "00.00 W",
        /// and a positive reading on a channel not in POWERCARD is formatted unconverted.
        /// </summary>
        public override string getPowerCardWattValue(int pw)
        {
            double ret = 0;
            ret = getPowerCardValue(pw);
            if (ret > 0)
            {
                switch (pw)
                {
                    case (int)POWERCARD.V1:
                        ret = (ret * 8 / 54.214 + 1) * 3.3;
                        break;
                    case (int)POWERCARD.V2:
                        ret = ret * 8 / 52.56959 * 5;
                        break;
                    case (int)POWERCARD.V3:
                        ret = ((ret * 8 - 80.832) / 88.9467 + 1) * 12;
                        break;
                }
            }
            else
                ret = 0;
            string str = string.Format("{0:00.00} W", ret);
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
        /// Applies the mode chosen by setGPMode. Each phase write happens only when SystemInfor
        /// labels that phase field, and the VTT voltage is written only if the constructor found a
        /// VTT field.
        /// </summary>
        public override void runGPMode()
        {
            switch (GPMode)
            {
                // Mode 0 writes the CPU phase count from SystemInfor(CPUPHASE_LED, 8), which is
                // "8", and 0x01 to each VIN phase. It then reapplies the stored VTT position.
                case 0:
                    //當到High Power模式時，第一次將所有CPU Phase控制器重置為default           
                    if (SystemInfor((int)SYSTEMINFOR.CPUPHASE_FIELD) != "")
                        setPhase((int)SYSTEMINFOR.CPUPHASE_FIELD, (int)Convert.ToDouble(SystemInfor((int)SYSTEMINFOR.CPUPHASE_LED, 8)));
                    if (SystemInfor((int)SYSTEMINFOR.CPUVIN1PHASE_FIELD) != "")
                        setPhase((int)SYSTEMINFOR.CPUVIN1PHASE_FIELD, 0x01);
                    if (SystemInfor((int)SYSTEMINFOR.CPUVIN2PHASE_FIELD) != "")
                        setPhase((int)SYSTEMINFOR.CPUVIN2PHASE_FIELD, 0x01);
                    if (SystemInfor((int)SYSTEMINFOR.CPUVIN3PHASE_FIELD) != "")
                        setPhase((int)SYSTEMINFOR.CPUVIN3PHASE_FIELD, 0x01);
                    if (SystemInfor((int)SYSTEMINFOR.CPUVIN4PHASE_FIELD) != "")
                        setPhase((int)SYSTEMINFOR.CPUVIN4PHASE_FIELD, 0x01);
                    if (SystemInfor((int)SYSTEMINFOR.CPUVIN5PHASE_FIELD) != "")
                        setPhase((int)SYSTEMINFOR.CPUVIN5PHASE_FIELD, 0x01);
                    // Runs only when both vttVol and vtt were set by the constructor; the value
                    // written is position vtt of that field's table.
                    if (vttVol >= 0 && vtt >= 0) setVol(vttVol, vtt);//Turbo for VDimm
                    break;
                // Modes 1 and 2 set every phase to 0x00 and differ only in the VTT position they
                // write.
                case 1:
                    //還原為Auto          
                    if (SystemInfor((int)SYSTEMINFOR.CPUPHASE_FIELD) != "")
                        setPhase((int)SYSTEMINFOR.CPUPHASE_FIELD, 0x00);
                    if (SystemInfor((int)SYSTEMINFOR.CPUVIN1PHASE_FIELD) != "")
                        setPhase((int)SYSTEMINFOR.CPUVIN1PHASE_FIELD, 0x00);
                    if (SystemInfor((int)SYSTEMINFOR.CPUVIN2PHASE_FIELD) != "")
                        setPhase((int)SYSTEMINFOR.CPUVIN2PHASE_FIELD, 0x00);
                    if (SystemInfor((int)SYSTEMINFOR.CPUVIN3PHASE_FIELD) != "")
                        setPhase((int)SYSTEMINFOR.CPUVIN3PHASE_FIELD, 0x00);
                    if (SystemInfor((int)SYSTEMINFOR.CPUVIN4PHASE_FIELD) != "")
                        setPhase((int)SYSTEMINFOR.CPUVIN4PHASE_FIELD, 0x00);
                    if (SystemInfor((int)SYSTEMINFOR.CPUVIN5PHASE_FIELD) != "")
                        setPhase((int)SYSTEMINFOR.CPUVIN5PHASE_FIELD, 0x00);
                    if (vttVol >= 0 && vtt >= 0) setVol(vttVol, vtt);
                    break;
                case 2:
                    //還原為Auto          
                    if (SystemInfor((int)SYSTEMINFOR.CPUPHASE_FIELD) != "")
                        setPhase((int)SYSTEMINFOR.CPUPHASE_FIELD, 0x00);
                    if (SystemInfor((int)SYSTEMINFOR.CPUVIN1PHASE_FIELD) != "")
                        setPhase((int)SYSTEMINFOR.CPUVIN1PHASE_FIELD, 0x00);
                    if (SystemInfor((int)SYSTEMINFOR.CPUVIN2PHASE_FIELD) != "")
                        setPhase((int)SYSTEMINFOR.CPUVIN2PHASE_FIELD, 0x00);
                    if (SystemInfor((int)SYSTEMINFOR.CPUVIN3PHASE_FIELD) != "")
                        setPhase((int)SYSTEMINFOR.CPUVIN3PHASE_FIELD, 0x00);
                    if (SystemInfor((int)SYSTEMINFOR.CPUVIN4PHASE_FIELD) != "")
                        setPhase((int)SYSTEMINFOR.CPUVIN4PHASE_FIELD, 0x00);
                    if (SystemInfor((int)SYSTEMINFOR.CPUVIN5PHASE_FIELD) != "")
                        setPhase((int)SYSTEMINFOR.CPUVIN5PHASE_FIELD, 0x00);
                    // Mode 2 writes the position one below vtt, and only when vtt ≥ 1 so the index
                    // stays non-negative.
                    if (vttVol >= 0 && vtt >= 1) setVol(vttVol, vtt - 1);//Default for VDimm
                    break;
            }
        }

        public override double getPowerSaving(bool bHWAction = false)
        {
            int sIout = (int)getIout(bHWAction);
            if (sIout > 100)
                sIout = 90;

            double dEfficiency = getEfficiency(bHWAction);

            Random ran = new Random();
            int randomNumber = ran.Next(1, 10);

            if (dEfficiency < 0)
                dEfficiency = 2 / randomNumber;

            return dEfficiency;
        }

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
        public override bool checkOCGenie(bool bHWAction = false)
        {
            bool ret = false;
            if (bHWAction)
            {
                m_OCGenie = 0x00;
                ret = (m_OCGenie == 1 ? false : true);
            }
            return ret;
        }
        /// <summary>
        /// Returns the inverse of the LED flag. Only CPUPHASE_LED reads hardware; the other LEDs
        /// become true on a labelled hardware read and so return false. Unknown LED IDs return
        /// false.
        /// </summary>
        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool ret = false;

            switch (LED)
            {
                case (int)SYSTEMINFOR.PHASE1_LED:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PHASE1_LED) != "")
                    {
                        m_Led1 = true;
                    }
                    ret = !m_Led1;
                    break;
                case (int)SYSTEMINFOR.CPUPHASE_LED:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPUPHASE_LED) != "")
                    {
                        // Enables GPIO group 5, pin 1, before reading its output level. The level
                        // is cached and returned inverted.
                        Class_PELRAVELSuperIOService.hw_enableGPIO(5, 1);
                        m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(5, 1));
                    }
                    ret = !m_Led2;
                    break;
                case (int)SYSTEMINFOR.CPUVIN1PHASE_LED:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPUVIN1PHASE_LED) != "")
                    {
                        m_Led3 = true;

                    }
                    ret = !m_Led3;
                    break;
                case (int)SYSTEMINFOR.CPUVIN2_LED:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPUVIN2_LED) != "")
                    {
                        m_Led4 = true;
                    }
                    ret = !m_Led4;
                    break;
                case (int)SYSTEMINFOR.CPUVIN3_LED:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPUVIN3_LED) != "")
                    {
                        m_Led5 = true;
                    }
                    ret = !m_Led5;
                    break;
                case (int)SYSTEMINFOR.CPUVIN4_LED:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPUVIN4_LED) != "")
                    {
                        m_Led6 = true;
                    }
                    ret = !m_Led6;
                    break;
                case (int)SYSTEMINFOR.CPUVIN5_LED:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPUVIN5_LED) != "")
                    {
                        m_Led7 = true;
                    }
                    ret = !m_Led7;
                    break;
            }
            return ret;
        }
        /// <summary>
        /// Only CPUPHASE_LED drives hardware: ON writes 0 to GPIO group 5, pin 1, and off writes 1.
        /// This matches the inversion in getPhaseLED.
        /// </summary>
        public override void setPhaseLED(int LED, bool ON)
        {

            switch (LED)
            {
                case (int)SYSTEMINFOR.PHASE1_LED:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE1_LED) != "")
                    {
                    }
                    break;

                case (int)SYSTEMINFOR.CPUPHASE_LED:
                    if (SystemInfor((int)SYSTEMINFOR.CPUPHASE_LED) != "")
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(5, 1,ON ? 0x00 : 0x01, -1, -1, -1);
                    break;

                case (int)SYSTEMINFOR.CPUVIN1PHASE_LED:
                    if (SystemInfor((int)SYSTEMINFOR.CPUVIN1PHASE_LED) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.CPUVIN2_LED:
                    if (SystemInfor((int)SYSTEMINFOR.CPUVIN2_LED) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.CPUVIN3_LED:
                    if (SystemInfor((int)SYSTEMINFOR.CPUVIN3_LED) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.CPUVIN4_LED:
                    if (SystemInfor((int)SYSTEMINFOR.CPUVIN4_LED) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.CPUVIN5_LED:
                    if (SystemInfor((int)SYSTEMINFOR.CPUVIN5_LED) != "")
                    {
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Converts a raw byte with one of two quadratic formulas, split at 0x80. For example, 0 →
        /// 60.623 → 60, and 128 → −0.0029·16384 − 0.1207·128 + 111.63 = 48.67 → 48. The result is
        /// truncated to int.
        /// </summary>
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double result;
            if (MOSTemp < 0x80)
                result = -0.0013 * (MOSTemp * MOSTemp)+ 0.8832 * MOSTemp + 60.623;
            else
                result = -0.0029 * (MOSTemp * MOSTemp) - 0.1207 * MOSTemp + 111.63;
            return (int)result;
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
            // Negative values are reported as 0.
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
        /// Multiplies the two readings and passes bHWAction to both getters.
        /// </summary>
        public override double getPin(bool bHWAction = false)
        {
            return getVin(bHWAction) * getIin(bHWAction);
        }

        /// <summary>
        /// Product of the output current and output voltage getters.
        /// </summary>
        public override double getPout(bool bHWAction = false)
        {
            return getIout(bHWAction) * getVout(bHWAction);
        }
        /// <summary>
        /// Computes Pout / Pin × 100: Pout 85 and Pin 100 give 85. Results above 100 are reported
        /// as 90, and negative results as 0.
        /// </summary>
        public override double getEfficiency(bool bHWAction = false)
        {
            double efficiency = 0;
            double Pin = getPin(bHWAction);
            double Pout = getPout(bHWAction);

            efficiency = Pout / Pin * 100;
            if (efficiency > 100)
                efficiency = 90;
            return Math.Max(efficiency, 0);
        }
        /// <summary>
        /// Formats the cached output power as "00.000 W", without a hardware read.
        /// </summary>
        public override string getPoutValue()
        {
            string ret = "";
            ret = string.Format("{0:00.000} W", getPout());
            return ret;
        }
        /// <summary>
        /// Formats the cached efficiency with one decimal and a percent sign.
        /// </summary>
        public override string getEfficiencyValue()
        {
            string ret = "";
            ret = string.Format("{0:00.0} %", getEfficiency());
            return ret;
        }
        /// <summary>
        /// Asks uP1618 whether the controller at CPU_PHASE is in automatic mode, passing apsconfig.
        /// getPhase1 encodes the answer in bit 4.
        /// </summary>
        public override bool checkCPUAutoPhase()
        {
            return uP1618.checkCPUAutoPhase((int)DEVICE_SLAVE_ADDRESS.CPU_PHASE, apsconfig);
        }
        /// <summary>
        /// Returns the cached phase code for the field and sets sPhase to its text. Hardware is
        /// read only with bHWAction on a labelled field, and unknown fields return 0 and leave
        /// sPhase untouched.
        /// </summary>
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int ret = 0;
            int type = Phase;
            switch (type)
            {
                case (int)SYSTEMINFOR.CPUPHASE_FIELD:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPUPHASE_FIELD) != "") 
                            m_Phase1 = getPhase1();
                    }
                    ret = m_Phase1;
                    // The text uses bits 0–3, the phase count; bit 4, the non-auto flag, is left
                    // out. For example, 0x15 → "5 phase".
                    sPhase = (Convert.ToString(ret & 0x0F)) + " phase";
                    break;

                case (int)SYSTEMINFOR.CPUVIN1PHASE_FIELD:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPUVIN1PHASE_FIELD) != "") 
                            m_Phase2 = getPhase2();

                    }
                    ret = m_Phase2;
                    // getPhase2 to getPhase6 return 0 or 1, so ret >> 4 is 0 and the text is
                    // csPhase2To6[0], "Auto". The list must already have been built by buildTable.
                    sPhase = csPhase2To6[ret >> 4];
                    break;
                case (int)SYSTEMINFOR.CPUVIN2PHASE_FIELD:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPUVIN2PHASE_FIELD) != "")
                            m_Phase3 = getPhase3();
                    }
                    ret = m_Phase3;
                    sPhase = csPhase2To6[ret >> 4];
                    break;
                case (int)SYSTEMINFOR.CPUVIN3PHASE_FIELD:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPUVIN3PHASE_FIELD) != "") 
                            m_Phase4 = getPhase4();
                    }
                    ret = m_Phase4;
                    sPhase = csPhase2To6[ret >> 4];
                    break;
                case (int)SYSTEMINFOR.CPUVIN4PHASE_FIELD:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPUVIN4PHASE_FIELD) != "") 
                            m_Phase5 = getPhase5();
                    }
                    ret = m_Phase5;
                    sPhase = csPhase2To6[ret >> 4];
                    break;
                case (int)SYSTEMINFOR.CPUVIN5PHASE_FIELD:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPUVIN5PHASE_FIELD) != "") 
                            m_Phase6 = getPhase6();
                    }
                    ret = m_Phase6;
                    sPhase = csPhase2To6[ret >> 4];
                    break;
                case (int)SYSTEMINFOR.CPUPHASE_SVID:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.CPUPHASE_FIELD) == "CPU Phase Mode" || SystemInfor((int)SYSTEMINFOR.CPUPHASE_FIELD) == "CPU Phase"))
                    {
                        type = ret;
                        switch (type)
                        {
                            case 0:
                                m_svid = 0;//Auto
                                sPhase = "Auto";
                                break;
                            default:
                                m_svid = 2;//Disable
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
        /// Bit 4 is 0 when the controller reports automatic mode and 1 otherwise. The low bits are
        /// 2 plus the values read from GPIO group 7 at pins 5, 6 and 7. If each pin reads 1,
        /// automatic mode gives 0x05 and non-automatic mode gives 0x15.
        /// </summary>
        private int getPhase1()
        {
            int ret1 = ((checkCPUAutoPhase() ? 0x00 : 0x01) << 4);
            int ret2 = 0x02;
            int pgood_vco = Class_PELRAVELSuperIOService.hw_getGPIO(7, 0x05);
            int pgood_vcg = Class_PELRAVELSuperIOService.hw_getGPIO(7, 0x06);
            int pgood_ddrb = Class_PELRAVELSuperIOService.hw_getGPIO(7, 0x07);
            ret2 += pgood_vco + pgood_vcg + pgood_ddrb;
            return ret1 + ret2;
        }
        private int getPhase2()
        {
            // Bit 0 of I/O port 0x50c is inverted: set gives 0 and clear gives 1.
            byte temp = (byte)Class_PELRAVELCommService.readIOPort(0x50c);
            temp &= 0x01;
            return temp == 0x01 ? 0x00 : 0x01;
        }

        /// <summary>
        /// Returns a fixed 1, as do getPhase4 to getPhase6.
        /// </summary>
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
        /// Routes a phase write to the setter for the field. Each write runs only when SystemInfor
        /// labels the field, and unknown fields are ignored.
        /// </summary>
        public override void setPhase(int Phase, int PhaseNum)
        {
            switch (Phase)
            {
                case (int)SYSTEMINFOR.CPUPHASE_FIELD:
                    if (SystemInfor((int)SYSTEMINFOR.CPUPHASE_FIELD) != "")
                        setPhase1(PhaseNum);
                    break;

                case (int)SYSTEMINFOR.CPUVIN1PHASE_FIELD:
                    if (SystemInfor((int)SYSTEMINFOR.CPUVIN1PHASE_FIELD) != "")
                        setPhase2(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.CPUVIN2PHASE_FIELD:
                    if (SystemInfor((int)SYSTEMINFOR.CPUVIN2PHASE_FIELD) != "")
                        setPhase3(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.CPUVIN3PHASE_FIELD:
                    if (SystemInfor((int)SYSTEMINFOR.CPUVIN3PHASE_FIELD) != "")
                        setPhase4(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.CPUVIN4PHASE_FIELD:
                    if (SystemInfor((int)SYSTEMINFOR.CPUVIN4PHASE_FIELD) != "")
                        setPhase5(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.CPUVIN5PHASE_FIELD:
                    if (SystemInfor((int)SYSTEMINFOR.CPUVIN5PHASE_FIELD) != "")
                        setPhase6(PhaseNum);
                    break;
            }
        }
        /// <summary>
        /// Passes PhaseNum and apsconfig to uP1618 at CPU_PHASE. runGPMode sends 8 here in mode 0
        /// and 0 in modes 1 and 2.
        /// </summary>
        private void setPhase1(int PhaseNum)
        {
            uP1618.setPhase((int)DEVICE_SLAVE_ADDRESS.CPU_PHASE, PhaseNum, apsconfig);
        }
        private void setPhase2(int PhaseNum) { }
        private void setPhase3(int PhaseNum) { }
        private void setPhase4(int PhaseNum) { }
        private void setPhase5(int PhaseNum) { }
        private void setPhase6(int PhaseNum) { }
        /// <summary>
        /// Reads single bits or bit fields from CMOS bank 0x72. ret carries the value, and sFunc
        /// carries text for FCLK_SELECT and CPU_VDroop. Unknown function IDs return 0.
        /// </summary>
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            byte ret = 0;
            switch (FuncType)
            {
                case (int)CMOS_REG.MEMORY_DOSAGE:
                    // A BitArray built from one byte indexes bits from the least significant, so
                    // index 5 is mask 0x20.
                    int MEMORY_DOSAGE_BIT = 5;
                    byte tempMem = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xec));
                    BitArray b = new BitArray(new byte[] { tempMem });
                    int Mem = b[MEMORY_DOSAGE_BIT] ? 1 : 0;
                    ret = b[MEMORY_DOSAGE_BIT] == true ? (byte)1 : (byte)0;
                    break;
                case (int)CMOS_REG.IGPU_MULTIMONITOR:
                    int IGPU_MULTIMONITOR_BIT = 4;
                    // Bit 4 of the same CMOS byte. The bool-to-byte copy yields 0 or 1 for it.
                    byte tempgpu = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xec));
                    BitArray srcgpu = new BitArray(new byte[] { tempgpu });
                    bool[] bitsgpu = new bool[srcgpu.Count];
                    srcgpu.CopyTo(bitsgpu, 0);
                    byte[] resultgpu = bitsgpu.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    ret = resultgpu[IGPU_MULTIMONITOR_BIT];
                    break;
                case (int)CMOS_REG.CPU_MULTI:
                    // Keeps the low six bits of offset 0xed. When the CPU service reports the
                    // frequency text "2600K", values up to 27 are raised to 27.
                    ret = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xed));
                    ret &= 0x3f;
                    string CPUname = "";
                    string CPUfrequency = "";
                    string CPUcache = "";
                    Class_MSICPUService.getCPUInfo_Name(ref CPUname, ref CPUfrequency, ref CPUcache);

                    if (CPUfrequency.ToUpper() == "2600K")
                    {
                        if (ret <= 27) ret = 27;
                    }
                    break;
                case (int)CMOS_REG.FCLK_SELECT:

                    int FCLK_SELECT_BIT_4 = 0x6;
                    int FCLK_SELECT_BIT_5 = 0x7;
                    // sFunc defaults to the first PLLOverride entry. Bits 6–7 give 0–3, and 3 has
                    // no entry, so the default text is kept while ret is still 3.
                    sFunc = vt.PLLOverride[0];
                    byte temp = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xd8));
                    ret = (byte)(temp >> FCLK_SELECT_BIT_4);
                    if (ret < vt.PLLOverride.Count())
                        sFunc = vt.PLLOverride[ret];
                    break;
                case (int)CMOS_REG.CPU_VDroop:
                    int Vcore_VDIMM_BIT = 1;
                    int Vcore_VDroop_Enh_BIT = 7;
                    // Bit 1 goes to sFunc as "1" or "0", and bit 7 becomes the return value.
                    byte temp2 = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xec));
                    BitArray z = new BitArray(new byte[] { temp2 });
                    bool isVcore_VDIMM = z[Vcore_VDIMM_BIT];
                    sFunc = isVcore_VDIMM ? "1" : "0";
                    ret = z[Vcore_VDroop_Enh_BIT] == true ? (byte)1 : (byte)0;
                    break;
            }
            return ret;
        }
        /// <summary>
        /// Performs a read-modify-write of one CMOS byte in bank 0x72. After their CMOS write, the
        /// IGPU_MULTIMONITOR, CPU_MULTI, CPU_VDIMM_OV and CPU_VDroop cases also write 0x86 to I/O
        /// port 0xB2. MEMORY_DOSAGE and FCLK_SELECT do not.
        /// </summary>
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            switch (FuncType)
            {
                case (int)CMOS_REG.MEMORY_DOSAGE:
                    // CHIPSET_FIELD is always "H81", "B85" or "H87" here, so the bit index used is
                    // 3.
                    int MEMORY_DOSAGE_BIT64 = SystemInfor((int)SYSTEMINFOR.CHIPSET_FIELD).ToUpper() == "P67" ? 1 : 3;
                    int AllowedWrite_BIT53 = 0x2;
                    byte tempMem;
                    tempMem = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xe7);
                    byte[] bitTempMem = new byte[] { tempMem };
                    BitArray aMem = new BitArray(bitTempMem);
                    bool[] bitsMem = new bool[aMem.Count];
                    aMem.CopyTo(bitsMem, 0);
                    // Spreads the byte into one 0/1 entry per bit, least significant first, so
                    // that single bits can be replaced by index.
                    byte[] resultMem = bitsMem.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    resultMem[MEMORY_DOSAGE_BIT64] = ValueToSet;
                    resultMem[AllowedWrite_BIT53] = 1;
                    // Reversing puts bit 7 first, so Aggregate, which shifts left before ORing in
                    // each bit, rebuilds the byte. For example, 0x01 with bits 3 and 2 set becomes
                    // 0x0D. ValueToSet must be 0 or 1, because it is ORed in whole.
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(resultMem);
                    int iresultMem = resultMem.Aggregate(0, (acc, bit) => (acc << 1) | bit);

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xe7, iresultMem);
                    break;
                case (int)CMOS_REG.IGPU_MULTIMONITOR:
                    int IGPU_MULTIMONITOR_BIT = 4;
                    int AllowedWrite_BIT5 = 0x5;
                    byte tempIGPU;
                    tempIGPU = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xec);
                    byte[] bitTempIGPU = new byte[] { tempIGPU };
                    BitArray aIGPU = new BitArray(bitTempIGPU);
                    bool[] bitsIGPU = new bool[aIGPU.Count];
                    aIGPU.CopyTo(bitsIGPU, 0);
                    byte[] resultIGPU = bitsIGPU.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    // Bit 4 takes the value and bit 5 is forced to 1. The byte is then rebuilt the
                    // same way as MEMORY_DOSAGE.
                    resultIGPU[IGPU_MULTIMONITOR_BIT] = ValueToSet;
                    resultIGPU[AllowedWrite_BIT5] = 1;
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(resultIGPU);
                    int iresultIGPU = resultIGPU.Aggregate(0, (acc, bit) => (acc << 1) | bit);

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xec, iresultIGPU);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case (int)CMOS_REG.CPU_MULTI:
                    int CPU_MULTI_BIT7 = 7;
                    int CPU_MULTI_BIT6 = 6;
                    Int32 iresultCPUMULTI;
                    // Bits 7 and 6 are forced on, so ratio 36 (0x24) is written as 0xE4.
                    iresultCPUMULTI = Convert.ToInt32(ValueToSet);
                    iresultCPUMULTI |= 1 << CPU_MULTI_BIT7;
                    iresultCPUMULTI |= 1 << CPU_MULTI_BIT6;

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xed, iresultCPUMULTI);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case (int)CMOS_REG.FCLK_SELECT:
                    int FCLK_SELECT_BIT_46 = 0x6;
                    byte tmpFCLK_SELECT;
                    tmpFCLK_SELECT = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xd8);
                    // Keeps bits 0–5 of the old byte, puts ValueToSet in bits 6–7 and forces bit 0
                    // on. For example, old 0xA4 with value 2 gives 0x24 | 0x80 | 1 = 0xA5.
                    tmpFCLK_SELECT &= 0x3f;
                    uint temp32FCLK_SELECT = Convert.ToUInt32(ValueToSet);
                    temp32FCLK_SELECT = (uint)((temp32FCLK_SELECT << FCLK_SELECT_BIT_46) | tmpFCLK_SELECT);
                    temp32FCLK_SELECT |= 1;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xd8, (Int32)temp32FCLK_SELECT);
                    break;
                case (int)CMOS_REG.CPU_VDIMM_OV:
                    int CPU_VDIMM_OV_BIT4 = 0x04;
                    byte temp = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xec);
                    byte[] bitTemp = new byte[] { temp };
                    BitArray src2 = new BitArray(bitTemp);
                    // Sets bit 4. BitArray.CopyTo into an int packs index 0 as the least
                    // significant bit, so the rest of the byte is written back unchanged.
                    src2[CPU_VDIMM_OV_BIT4] = true;
                    int[] i32 = new int[1];
                    src2.CopyTo(i32, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xec, i32[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case (int)CMOS_REG.CPU_VDroop:
                    int CPU_VDroop_BIT1 = 0x0;
                    int CPU_VDroop_BIT2 = 0x1;
                    int CPU_VDroop_BIT3 = 0x2;
                    int CPU_VDroop_BIT4 = 0x04;
                    int CPU_VDroop_BIT5 = 0x05;
                    int CPU_VDroop_BIT6 = 0x06;
                    byte temp2 = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xec);
                    byte[] bitTemp2 = new byte[] { temp2 };
                    BitArray src = new BitArray(bitTemp2);
                    // Bits 0 and 6 are cleared and bits 2 and 4 set, bits 1 and 5 follow
                    // ValueToSet > 0, and bits 3 and 7 are kept. From 0x00, value 1 gives 0x36 and
                    // value 0 gives 0x14.
                    src[CPU_VDroop_BIT1] = false;
                    src[CPU_VDroop_BIT2] = (ValueToSet > 0 ? true : false);
                    src[CPU_VDroop_BIT3] = true;
                    src[CPU_VDroop_BIT4] = true;
                    src[CPU_VDroop_BIT5] = (ValueToSet > 0 ? true : false);
                    src[CPU_VDroop_BIT6] = false;

                    int[] i32Gbe = new int[1];
                    src.CopyTo(i32Gbe, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xec, i32Gbe[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
            }
        }

        /// <summary>
        /// pos indexes the field's vt table. Mailbox-backed fields convert the table voltage, while
        /// SMBus fields write the register value stored beside it at the same position. Unlabelled
        /// fields are ignored, except for the GPIO step in the DDR reference cases.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.CPURINGCLOCK_FIELD:
                    if (SystemInfor((int)SYSTEMINFOR.CPURINGCLOCK_FIELD) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)SYSTEMINFOR.IGPUCORE_FIELD:
                    if (SystemInfor((int)SYSTEMINFOR.IGPUCORE_FIELD) != "")
                        setSVIDVol((int)vt.Vol1[pos]);
                    break;
                case (int)SYSTEMINFOR.VIN10_FIELD:
                    if (SystemInfor((int)SYSTEMINFOR.VIN10_FIELD) != "")
                        setVol1((int)vt.Vol2[pos]);
                    break;
                case (int)SYSTEMINFOR.CPURINGVOLTAGE_FIELD:
                    if (SystemInfor((int)SYSTEMINFOR.CPURINGVOLTAGE_FIELD) != "")
                        setRingVol((int)vt.Vol3[pos]);
                    break;
                case (int)SYSTEMINFOR.VIN32_FIELD:
                    if (SystemInfor((int)SYSTEMINFOR.VIN32_FIELD) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VIN37_FIELD:
                    if (SystemInfor((int)SYSTEMINFOR.VIN37_FIELD) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAMVOLTAGE_FIELD:
                    if (SystemInfor((int)SYSTEMINFOR.DRAMVOLTAGE_FIELD) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAMREF_FIELD6:
                    // GPIO group 3, pin 5, is driven before the label check, so it runs even when
                    // no SMBus write follows.
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    if (SystemInfor((int)SYSTEMINFOR.DRAMREF_FIELD6) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAMREF_FIELD7:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    if (SystemInfor((int)SYSTEMINFOR.DRAMREF_FIELD7) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAMREF_FIELD8:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    if (SystemInfor((int)SYSTEMINFOR.DRAMREF_FIELD8) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAMREF_FIELD9:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    if (SystemInfor((int)SYSTEMINFOR.DRAMREF_FIELD9) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAMREF_FIELD10:
                    if (SystemInfor((int)SYSTEMINFOR.DRAMREF_FIELD10) != "")
                        setGTVol((int)vt.DDRRef5[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAMREF_FIELD11:
                    if (SystemInfor((int)SYSTEMINFOR.DRAMREF_FIELD11) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET1_FIELD:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET1_FIELD) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET2_FIELD:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET2_FIELD) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET3_FIELD:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET3_FIELD) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET4_FIELD:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET4_FIELD) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET5_FIELD:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET5_FIELD) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET6_FIELD:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET6_FIELD) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }
        /// <summary>
        /// Converts a table voltage to the mailbox value: 120000·1024/10000 = 12288, + 5 → 12293, /
        /// 10 → 1229, the inverse of getVCoreOffset's conversion. The -1 "Auto" entry and other
        /// negatives send 0, and 210000·1024 still fits in an int.
        /// </summary>
        private void setVol1(int pos)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0x00, pos < 0 ? 0 : (pos * 1024 / 10000 + 5) / 10, false);
        }
        private void setSVIDVol(int Vol)
        {
            // Same conversion for the SVID voltage: 180000 → 18432 + 5 → 1843.
            Class_MSICPUService.setMailBoxData(0x13, 0x00, Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
        }
        private void setRingVol(int Vol)
        {
            // Same conversion on the ring entry of the mailbox, mirroring getRingOffset.
            Class_MSICPUService.setMailBoxData(0x11, 0x02, Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
        }
        private void setGTVol(int Vol)
        {
            // Same conversion on the GT entry of the mailbox, mirroring getGTOffset.
            Class_MSICPUService.setMailBoxData(0x11, 0x01, Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
        }
        private void setVolOffset(int Vol, int Offset)
        {
            // Zero is sent as 0, and other offsets use the same conversion. For example, 5000 →
            // 5120000/10000 = 512, + 5 → 517, / 10 → 51, which getVolOffset turns back into 5000.
            Class_MSICPUService.setMailBoxOffsetData(Vol, (Offset == 0 ? Offset : (Offset * 1024 / 10000 + 5) / 10));
        }

        /// <summary>
        /// Returns the label or setting text for a field. An empty string marks the field as
        /// absent, and most methods here gate hardware access on that. index selects variants for
        /// the LED fields, such as image paths and numeric strings, and other fields ignore it.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string ret = "";
            byte data;
            switch (info)
            {
                case (int)SYSTEMINFOR.SUPERIO_MANUFACTURE_FIELD:
                    ret = "Intel";
                    break;
                case (int)SYSTEMINFOR.CHIPSET_FIELD:
                    // A board name containing neither "H81" nor "B85" is reported as "H87".
                    ret = sMB.IndexOf("H81") != -1 ? "H81" : sMB.IndexOf("B85") != -1 ? "B85" : "H87";
                    break;
                case (int)SYSTEMINFOR.SMB_MANUFACTURE_FIELD:
                    ret = "Intel";
                    break;
                case (int)SYSTEMINFOR.SMB_YPE_FIELD:
                    ret = sMB.IndexOf("H81") != -1 ? "H81" : sMB.IndexOf("B85") != -1 ? "B85" : "H87";
                    break;
                case (int)SYSTEMINFOR.HW_TEMPERATURE_FIELD:
                    ret = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.HW_TEMPERATURE_FIELD2:
                    ret = "NCT6779D";
                    break;
                case (int)SYSTEMINFOR.PLLOVERRIDE_FIELD:
                    break;
                case (int)SYSTEMINFOR.CPURINGCLOCK_FIELD:
                    // The ring and CPU ratio fields lose their labels while the CPU object reports
                    // its mailbox locked. LockMailBox is asked on every lookup.
                    ret = (this.CPU.LockMailBox()) ? "" : "Ring Ratio";
                    break;
                case (int)SYSTEMINFOR.CPUCLOCK_FIELD:
                    ret = (this.CPU.LockMailBox()) ? "" : "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.CPUBASECLOCK_FIELD:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.PCIEBASECLOCK_FIELD:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.SBCLOCK_FIELD:
                    ret = "100";
                    break;
                case (int)SYSTEMINFOR.BASECLOCK_FIELD:
                    break;
                case (int)SYSTEMINFOR.GRAPHVOLTAGE_FIELD:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.PCIECLOCK_FIELD:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.IGPUCORE_FIELD:
                    break;
                case (int)SYSTEMINFOR.VIN10_FIELD:
                    break;
                case (int)SYSTEMINFOR.CPURINGVOLTAGE_FIELD:
                    break;
                case (int)SYSTEMINFOR.VIN32_FIELD:
                    break;
                case (int)SYSTEMINFOR.VIN37_FIELD:
                    break;
                case (int)SYSTEMINFOR.DRAMVOLTAGE_FIELD:
                    ret = "DRAM Voltage";
                    break;
                case (int)SYSTEMINFOR.DRAMREF_FIELD5:
                    ret = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.DRAMREF_FIELD6:
                    break;
                case (int)SYSTEMINFOR.DRAMREF_FIELD7:
                    break;
                case (int)SYSTEMINFOR.DRAMREF_FIELD8:
                    break;
                case (int)SYSTEMINFOR.DRAMREF_FIELD9:
                    break;
                case (int)SYSTEMINFOR.DRAMREF_FIELD10:
                    break;
                case (int)SYSTEMINFOR.DRAMREF_FIELD11:
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET1_FIELD:
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET2_FIELD:
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET3_FIELD:
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET4_FIELD:
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET5_FIELD:
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET6_FIELD:
                    break;
                case (int)SYSTEMINFOR.CPU_CORE_FIELD:
                    break;
                case (int)SYSTEMINFOR.CPU_Vdd2_FIELD:
                    break;
                case (int)SYSTEMINFOR.VCCIO_FIELD:
                    break;
                case (int)SYSTEMINFOR.GT_FIELD:
                    break;
                case (int)SYSTEMINFOR.DRAM_REF_FIELD:
                    break;
                case (int)SYSTEMINFOR.DRAM_VTT_FIELD:
                    break;
                case (int)SYSTEMINFOR.DRAM_VP_FIELD:
                    break;
                case (int)SYSTEMINFOR.MINFANLIMIT_FIELD:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.FANLIMIT_FIELD:
                    break;
                case (int)SYSTEMINFOR.CPUFAN_FIELD:
                    ret = "CPU Fan";
                    break;
                case (int)SYSTEMINFOR.CASEFAN1_FIELD:
                    ret = "System Fan 1";
                    break;
                case (int)SYSTEMINFOR.SYSFAN2_FIELD:
                    break;
                case (int)SYSTEMINFOR.SYSFAN3_FIELD:
                    break;
                case (int)SYSTEMINFOR.SYSFAN4_FIELD:
                    break;
                case (int)SYSTEMINFOR.CPUPHASE_FIELD:
                    break;
                case (int)SYSTEMINFOR.CPUVIN1PHASE_FIELD:
                    break;
                case (int)SYSTEMINFOR.CPUVIN2PHASE_FIELD:
                    break;
                case (int)SYSTEMINFOR.CPUVIN3PHASE_FIELD:
                    break;
                case (int)SYSTEMINFOR.CPUVIN4PHASE_FIELD:
                    break;
                case (int)SYSTEMINFOR.CPUVIN5PHASE_FIELD:
                    break;
                case (int)SYSTEMINFOR.PHASE1_LED:
                    // Indexes 2–5 select the default, down, over and disable images; 15 and any
                    // other index return an empty string.
                    switch (index)
                    {
                        case 2://default
                            ret = "image2\\LED\\AllD\\All_Default.bmp";
                            break;
                        case 3://down
                            ret = "image2\\LED\\All\\All_Down.bmp";
                            break;
                        case 4://over
                            ret = "image2\\LED\\All\\All_Over.bmp";
                            break;
                        case 5://disable
                            ret = "image2\\LED\\All\\All_Disable.bmp";
                            break;
                        case 15:
                            break;
                        default:
                            int temp = 0;
                            if (SystemInfor((int)SYSTEMINFOR.CPUPHASE_FIELD, index) != "") temp++;
                            if (SystemInfor((int)SYSTEMINFOR.CPUVIN1PHASE_FIELD, index) != "") temp++;
                            if (SystemInfor((int)SYSTEMINFOR.CPUVIN2PHASE_FIELD, index) != "") temp++;
                            if (SystemInfor((int)SYSTEMINFOR.CPUVIN3PHASE_FIELD, index) != "") temp++;
                            if (SystemInfor((int)SYSTEMINFOR.CPUVIN4PHASE_FIELD, index) != "") temp++;
                            if (SystemInfor((int)SYSTEMINFOR.CPUVIN5PHASE_FIELD, index) != "") temp++;
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.CPUPHASE_LED:
                    switch (index)
                    {
                        case 2://default
                            if (SystemInfor((int)SYSTEMINFOR.CPUPHASE_FIELD, index) != "")
                                ret = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp";
                            break;
                        case 3://down
                            ret = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Down.bmp";
                            break;
                        case 4://over
                            ret = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Over.bmp";
                            break;
                        case 5://disable
                            ret = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Disable.bmp";
                            break;
                        case 6:
                            ret = "630";
                            break;
                        case 7:
                            ret = "14";
                            break;
                        case 8:
                            ret = "8";
                            break;
                        case 9:
                            ret = "557";
                            break;
                        case 10:
                            ret = "15";
                            break;
                        default:
                            // Any other index builds its text from CPUPHASE_FIELD's label. That
                            // label is empty here, so the result is empty.
                            ret = SystemInfor((int)SYSTEMINFOR.CPUPHASE_FIELD, index) == "" ? "" : SystemInfor((int)SYSTEMINFOR.CPUPHASE_FIELD, index) + " LED";
                            break;
                    }

                    break;
                case (int)SYSTEMINFOR.CPUVIN1PHASE_LED:
                    switch (index)
                    {
                        case 2://default
                            if (SystemInfor((int)SYSTEMINFOR.CPUVIN1PHASE_FIELD, index) != "")
                                ret = "image2\\LED\\drmos\\DrMOS LED_(default).bmp";
                            break;
                        case 3://down
                            ret = "image2\\LED\\drmos\\DrMOS LED_(down).bmp";
                            break;
                        case 4://over
                            ret = "image2\\LED\\drmos\\DrMOS LED_(over).bmp";
                            break;
                        case 5://disable
                            ret = "image2\\LED\\drmos\\DrMOS LED_(disable).bmp";
                            break;
                        case 6:
                            ret = "458";
                            break;
                        case 7:
                            ret = "14";
                            break;
                        case 8:
                            ret = "1";
                            break;
                        case 9:
                            ret = "537";
                            break;
                        case 10:
                            ret = "15";
                            break;
                        case 11:
                        case 12:
                        case 13:
                        case 14:
                        case 15:
                        case 16:
                            break;
                        case 17:
                            ret = "1";
                            break;
                        case 18:
                            ret = "1";
                            break;
                        default:
                            // Same pattern for CPUVIN1PHASE_FIELD, whose label is also empty, so
                            // the result is empty.
                            ret = SystemInfor((int)SYSTEMINFOR.CPUVIN1PHASE_FIELD, index) == "" ? "" : SystemInfor((int)SYSTEMINFOR.CPUVIN1PHASE_FIELD, index) + " LED";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.M_LED7X_FIELD:
                    switch (index)
                    {
                        case 6:
                            ret = "686";
                            break;
                        case 7:
                            ret = "48";
                            break;
                        default:
                            ret = "1";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.M_LED8X_FIELD:
                    switch (index)
                    {
                        case 6:
                            ret = "430";
                            break;
                        case 7:
                            ret = "68";
                            break;
                        default:
                            ret = "image2\\LED\\N_CPU_Intel.bmp";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.M_LED10X_FIELD:
                    switch (index)
                    {
                        case 6:
                            ret = "589";
                            break;
                        case 7:
                            ret = "36";
                            break;
                        default:
                            ret = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.M_LED11X_FIELD:
                    switch (index)
                    {
                        case 6:
                            ret = "630";
                            break;
                        case 7:
                            ret = "36";
                            break;
                        default:
                            ret = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.M_LED9X_FIELD:
                    switch (index)
                    {
                        case 6:
                            ret = "686";
                            break;
                        case 7:
                            ret = "93";
                            break;
                        default:
                            ret = "1";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.M_LED8YVR_FIELD:
                    break;
                case (int)SYSTEMINFOR.LLC_TONE_HELPTEXT:
                    break;
                case (int)SYSTEMINFOR.LLCVALUE_FIELD:
                    break;
                case (int)SYSTEMINFOR.M_TITLE_FIELD:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.M_VALUE1_FIELD:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.M_ENHANCEMENT_FIELD:
                    break;
                case (int)SYSTEMINFOR.ANALOGUE_FIELD:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.LED4_DEFAULT:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.CLOCKGENTEMP_FIELD:
                    ret = "CPU";
                    break;
                case (int)SYSTEMINFOR.SYSTEMTEMP_FIELD:
                    ret = "System";
                    break;
                case (int)SYSTEMINFOR.MISC_FIELD:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.REALTEKGBE_FIELD:
                    ret = "Realtek";
                    break;
                case (int)SYSTEMINFOR.PHASE_FIELD:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.UEFIBIOS_FIELD://LEO UEFI bakword
                    // data >> 7 on a byte is 1 exactly when bit 7 is set, giving "1"; otherwise
                    // the result is empty.
                    data = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    ret = data >> 7 == 1 ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.TUNIT_FIELD://N Unit in Tuning function, Bit 6 of M menu
                    // Bit 6 is masked and shifted down, giving "1" when it is set.
                    data = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    data &= 0x40;
                    ret = data >> 6 == 1 ? "1" : "";
                    break;
            }
            return ret;
        }

        public override string GetBIOS(string ItemName, ref bool HasItem)
        {
            // The BIOS data service reads items into slTemp, which the C variants replace with the
            // caller's list.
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
            // Commits the values staged by the Set calls through the BIOS data service.
            Class_MSIBIOSDataService.WriteBIOS();
        }
        public override bool SCEWinSetValue()
        {
            return Class_MSIBIOSDataService.SetValue();
        }
        #endregion
        /// <summary>
        /// IDs for getTemp. Each nested enum here starts at its own base (16600000, 16500000,
        /// 16400000, 16300000 and 16200000) with fewer than twenty members, so their values never
        /// overlap.
        /// </summary>
        public enum Temperature
        {
            CPUTEMP = 16600000,
            SYSTEMTEMP,
            NORTHBRIDGETEMP,
            CPUPKGTEMP,
            TJMAXTEMP,
            DRMOSTEMP1,
            DRMOSTEMP2,
            DRMOSTEMP3,
            DRMOSTEMP4,
            DRMOSTEMP5,
            DRMOSTEMP6,
            DRMOSTEMP7,
            DRMOSTEMP8,
            DRMOSTEMP9,
            DRMOSTEMP10
        }
        /// <summary>
        /// tRFC and tCR route GetTimingRange to ddrtiming; all other timing IDs go to the DDR
        /// service.
        /// </summary>
        public enum DDRINFORMATION
        {
            tRFC = 16500000,
            tCR
        }
        /// <summary>
        /// Function IDs for getCMOSFunc and setCMOSFunc. CPU_VDIMM_OV is handled only by
        /// setCMOSFunc.
        /// </summary>
        public enum CMOS_REG
        {
            MEMORY_DOSAGE = 16400000,
            IGPU_MULTIMONITOR,
            CPU_MULTI,
            FCLK_SELECT,
            CPU_VDroop,
            CPU_VDIMM_OV
        }
        /// <summary>
        /// Types for IsWarningLevel and getWarningLevel. VCCIN_VID never warns and has no range
        /// case.
        /// </summary>
        public enum VoltType
        {
            FSB = 16300000,
            VCore,
            VCCSA,
            RING,
            IGPU,
            VCCST,
            DRAM,
            VREFCA,
            VREFDQ_CHA,
            VREFDQ_CHB,
            VREF_DDR,
            VREF_IGD,
            VCCIN_VID,
            VCORE_OFFSET,
            IGPU_OFFSET,
            RING_OFFSET,
            VCCSA_OFFSET,
            VCCST_OFFSET,
            DRAM_OFFSET
        }
        /// <summary>
        /// These values are cast to uint and passed to readMemory by GetDRAMFrequency, getVol and
        /// getVolDefault.
        /// </summary>
        public enum SYSTEM_AGENT_MB
        {
            VIDEO_BIOS_MESSAGE_ADDRESS = 16200000,
            VIDEO_BIOS_DEFAULT_MESSAGE_ADDRESS,
            MC_BIOS_MESSAGE_ADDRESS
        }
    }
}
