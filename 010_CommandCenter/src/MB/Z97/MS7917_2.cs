/*
 * Adapts one motherboard to the shared Mainboard interface by turning numeric item ids into
 * hardware reads and writes: sensor and fan channels, byte registers on bus slaves, CPU mailbox
 * data, model-specific registers, CMOS bytes and GPIO lines. The constructor creates the service
 * objects, builds value tables in parallel, finds the VTT item and loads the fan defaults, and
 * every other member relies on that. Getters take bHWAction: true reads hardware into a cached m_
 * field, false returns the cache. Setters turn a table position back into a raw register or
 * mailbox value, and bsetFanControl makes fan readers wait or skip while a fan write runs.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using System.Windows;
using CommandCenter.CPU;
using CommandCenter.UPI;
using CommandCenter.Class;
using CommandCenter.DDR.Timing;
using CommandCenter.CPU.Intel.HaswellCPU;
using CommandCenter.CPU.Intel.SandyBridgeCPU;
using System.Threading.Tasks;
namespace CommandCenter.MB.Z97
{
    /// <summary>
    /// This class is to define the motherboard Z97-G45 GAMING
    /// </summary>
    class MS7917_2 : Mainboard
    {   //Config value
        #region <Config value>

        //VOL1 : Vcore voltage
        //VOL2 : VCCIN Voltage
        //VOL3 : VCCIO Voltage
        //VOL4 : VCCSA Voltage
        //VOL5 : PCH 1.05 Voltage
        //VOL6 : DRAM Voltage

        #endregion

        enum DEVICE_SLAVE_ADDRESS
        {
            /// <summary>
            /// Bus slave addresses and register ports for the regulators and monitors. C# allows
            /// repeated enum values, so several names share one number. getVol and setVol use the
            /// literals 0x26, 0x28 and 0x20 with ports 1 to 3, which match the VOL4 to VOL6 and
            /// REFVOL rows, so changing a row here does not move those calls. HW_MONITOR2 and
            /// HW_MONITOR3 go to the comm service in the constructor, and CPU_PHASE has the same
            /// value as the 0x8A passed to uP1618.
            /// </summary>
            CLOCK_GEN = 0xD2, //Clock Gen  
            VOL1_SLV = 0xFF, VOL1_PORT = 0xFF, //Vcore
            VOL2_SLV = 0xFF, VOL2_PORT = 0xFF, //VCCIN
            VOL3_SLV = 0xFF, VOL3_PORT = 0xFF, //Ring
            VOL4_SLV = 0x26, VOL4_PORT = 0X2, //VCCSA
            VOL5_SLV = 0x26, VOL5_PORT = 0X3, //PCH1.05V
            VOL6_SLV = 0x26, VOL6_PORT = 0X1, //DRAM Voltage
            REFVOL1_SLV = 0x26, REFVOL1_PORT = 0x2,   //DDR VREF_CA
            REFVOL2_SLV = 0x26, REFVOL2_PORT = 0x3,     //DDR VREF_DQ
            REFVOL3_SLV = 0x28, REFVOL3_PORT = 0x1, //DRAMVDDQ
            REFVOL4_SLV = 0x28, REFVOL4_PORT = 0x2, //DRAMVTT
            REFVOL5_SLV = 0xFF, REFVOL5_PORT = 0XFF,     //GT Voltage
            REFVOL6_SLV = 0x20, REFVOL6_PORT = 0X1,     //GT Voltage 2
            REFVOL7_SLV = 0x20, REFVOL7_PORT = 0X2,     //GT Voltage 3
            CPU_PHASE = 0x8A,   //CPU_PHASE (AMPS)
            POWER_METER = 0xB4, //iPower Meter
            POWERGEN = 0x00,     //iPower Gen
            HW_MONITOR2 = 0x5C, //HW Monitor Address2:0x5C 
            HW_MONITOR3 = 0x5A, //HW Monitor Address3:0x5A 
        }

        enum DRMOSTEMP
        {
            DRMOS1 = 0x11, DRMOS2 = 0x12, DRMOS3 = 0x13, DRMOS4 = 0x14, 
            DRMOS5 = 0x15, DRMOS6 = 0x16, DRMOS7 = 0x17, DRMOS8 = 0x18, 
            DRMOS9 = 0x19, DRMOS10 = 0x1a, 
        }

        /// <summary>
        /// Register ids of the three power-card rails. getPowerCardAmpValue and
        /// getPowerCardWattValue read all three, and getPowerCardWattValue(int) matches them in its
        /// switch as 32, 33 and 34, which are 0x20 to 0x22 written in decimal.
        /// </summary>
        enum POWERCARD
        {//Power Card Voltage
            V1 = 0x20,//3.3V
            V2 = 0x21,//5V
            V3 = 0x22,//12V
        }

        /// <summary>
        /// Warning limits in the unit of the vt voltage tables, where 100000 is one volt, so
        /// Vol1_Upper of 230000 is 2.3 V. FSB limits are compared directly with FSB table values.
        /// IsWarningLevel flags a position whose value reaches the upper limit. getWarningLevel
        /// repeats the same figures as literals, so a changed limit must be changed in both places.
        /// Only the FSB pair uses its lower bound.
        /// </summary>
        enum VOLTAGE_THRESHOLD
        {
            //1~6 Voltage  
            FSB_Upper = 103, FSB_Lower = 97, // Upper : 103  Lower:97 
            Vol1_Upper = 230000, Vol1_Lower = 00000, // Upper : 2.3V  Lower:0V
            Vol2_Upper = 130000, Vol2_Lower = 00000, // Upper : 1.3V  Lower:0V
            Vol3_Upper = 120000, Vol3_Lower = 00000, // Upper : 1.2V  Lower:0V
            Vol4_Upper = 130000, Vol4_Lower = 00000, // Upper : 1.3V  Lower:0V
            Vol5_Upper = 180000, Vol5_Lower = 00000, // Upper : 1.8V  Lower:0V
            Vol6_Upper = 180000, Vol6_Lower = 00000, // Upper : 1.8V  Lower:0V
            RefVol_Upper = 80000, RefVol_Lower = 00000, // Upper : 0.8V  Lower:0V

            RefVol5_Upper = 120000, RefVol5_Lower = 00000, // Upper : 1.2V  Lower:0V
            RefVol6_Upper = 200000, RefVol6_Lower = 00000, // Upper : 2.0V  Lower:0V
            RefVol7_Upper = 110000, RefVol7_Lower = 00000, // Upper : 1.1V  Lower:0V

            //12~18 Offset
            VolOffset1_Upper = 5000, VolOffset1_Lower = 00000,
            VolOffset2_Upper = 5000, VolOffset2_Lower = 00000,
            VolOffset3_Upper = 10000, VolOffset3_Lower = 00000,
            VolOffset4_Upper = 20000, VolOffset4_Lower = 00000,
            VolOffset5_Upper = 20000, VolOffset5_Lower = 00000,
            VolOffset6_Upper = 20000, VolOffset6_Lower = 00000,
        }

        /// <summary>
        /// Service objects created once in the constructor and kept for the life of the board
        /// object. The hw_* calls (sensors, fans, GPIO, fan defaults) go to the SuperIO service,
        /// ByteRead and ByteWrite on slave and port pairs go to the SMB service, and ratios,
        /// temperatures and mailbox data go to the CPU service.
        /// </summary>
        private Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        private Class_MSISMBService Class_MSISMBService = null;
        private Class_PELRAVELClockService Class_PELRAVELClockService = null;
        private Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        private Class_MSICPUService Class_MSICPUService = null;
        private Class_MSIWMIService Cass_MSIWMIService = null;
        private Class_MSIDDRService Class_MSIDDRService = null;
        /// <summary>
        /// Timing helper built in the constructor from the comm, byte, hw_* and BIOS services.
        /// GetTimingValue, SetTimingValue, SetChannel, GetDDRData and part of GetTimingRange
        /// forward to it, and DelayLoading makes it build its ranges.
        /// </summary>
        private DDRTIMING ddrtiming = null;
        /// <summary>
        /// CPU model object whose only use in this class is to fill the GPU, ring, CPU ratio and
        /// FSB tables in buildTable, so it must exist before the parallel table build starts.
        /// </summary>
        private CommandCenter.CPU.CPU CPU = null;
        /// <summary>
        /// Phase helper. checkCPUAutoPhase and setPhase1 pass it address 0x8A together with
        /// apsconfig, so buildPhaseConfig must have run before either is called.
        /// </summary>
        private uP1618 uP1618 = null;
        private const int VOLTAGE = 0; //Unit: uV
        private const int OVERVOTAGE = 20000;    // 0.20 V
        /// <summary>
        /// getVol divides its result by this value, so a table value of 120000 comes out as 1.2.
        /// Case 1 of getVol multiplies by it first, so there the two cancel.
        /// </summary>
        private const int VOLT_UNIT = 100000; //0.1 mV
        private const int VOLT_STEP = 8;   // 0.2 mV
        /// <summary>
        /// Cached results returned when a getter runs with bHWAction false. getVol stores table
        /// values here (100000 per volt), or -1 for an Auto entry. It refreshes one only when
        /// called with bHWAction true and that item's SystemInfor text is non-empty.
        /// </summary>
        private long m_Vol1 = 0; //Processor Core Voltage
        private long m_Vol2 = 0;//VCCIN Voltage 
        private long m_Vol3 = 0;//VCCIO
        private long m_Vol4 = 0;//VCCSA
        private long m_Vol5 = 0;//1.05 PCH VCC
        private long m_Vol6 = 0;//1.50 DIMM VDD
        private long m_RefVol1 = 0;//DDR VREF_CA
        private long m_RefVol2 = 0;//DDR VREF_DQ
        private long m_RefVol3 = 0;//DRAMVDDQ
        private long m_RefVol4 = 0;//DRAMVTT
        private long m_RefVol5 = 0; //GT Voltage
        private long m_RefVol6 = 0; //GT Voltage
        private long m_RefVol7 = 0; //GT Voltage
        private long m_VolOffset1 = 0;//offset
        private long m_VolOffset2 = 0;//offset
        private long m_VolOffset3 = 0;//offset
        private long m_VolOffset4 = 0;//offset
        private long m_VolOffset5 = 0;//offset
        private long m_VolOffset6 = 0;//offset
        /// <summary>
        /// Holds the raw GPU reading times half the base clock times VOLT_UNIT, so the division at
        /// the end of getVol leaves raw × clock / 2.
        /// </summary>
        private float m_GPUFrequency = 0;//Unit:Hz  X.X Mhz
        /// <summary>
        /// Sensor readings in volts: the raw value divided by 1000 and multiplied by the rail's
        /// divider factor. They are refreshed by the get*SensorVolt methods when bHWAction is true.
        /// </summary>
        private float m_CPUSensorVolt = 0f;  //Unit: voltage
        private float m_33SensorVolt = 0f;  //Unit: voltage
        private float m_5SensorVolt = 0f;  //Unit: voltage
        private float m_12SensorVolt = 0f;  //Unit: voltage
        private float m_GPUSensorVolt = 0f;  //Unit: voltage
        /// <summary>
        /// Raw hw_GetnVolt readings, some already doubled. getVol multiplies them by 100 and then
        /// divides by VOLT_UNIT, a net division by 1000.
        /// </summary>
        private float m_HWVol1 = 0;//CPU Core Voltage
        private float m_HWVol2 = 0;//PCH Core Voltage
        private float m_HWVol3 = 0;//MC Voltage
        private float m_HWVol4 = 0;//CPU VCCIO Voltage
        private float m_HWVol5 = 0;//System Agent Voltage
        private float m_HWVol6 = 0;//1.8V Voltage
        private float m_HWVol7 = 0;//1.05V Voltage
        /// <summary>
        /// LED flags. getPhaseLED returns the negation of each flag, not the flag itself.
        /// </summary>
        private bool m_Led1 = false;
        private bool m_Led2 = false;
        private bool m_Led3 = false;
        private bool m_Led4 = false;
        private bool m_Led5 = false;
        private bool m_Led6 = false;
        private bool m_Led7 = false;
        /// <summary>
        /// m_CPUMutilper is shared by getCPUMutilper and getCPUsetMutilper, and m_RingMutilper by
        /// getRingMutilper and getRingsetMutilper. A cached read therefore returns whichever
        /// hardware query of the pair ran last.
        /// </summary>
        private float m_GTMutilper = 0f;
        private float m_RingMutilper = 0f;
        private float m_CPUMutilper = 0f;
        private int m_OCGenie = 0;
        /// <summary>
        /// Filled by getCPUCoreAndThreadNumber. getCoreTemperature, the turbo ratio calls,
        /// setCoreCPUMutilper and setCPUlimit pass m_CoreNo on, so they see 0 cores until that
        /// method has run.
        /// </summary>
        private int m_CoreNo = 0;
        private int m_ThreadNo = 0;
        private int m_CPUTemp = 0;
        private int m_SYSTemp = 0;
        private int m_NBTemp = 0;
        private int m_MOSTemp1 = 0;//DrMOS Temperature1
        private int m_MOSTemp2 = 0;//DrMOS Temperature2
        private int m_MOSTemp3 = 0;//DrMOS Temperature3
        private int m_MOSTemp4 = 0;//DrMOS Temperature4
        private int m_MOSTemp5 = 0;//DrMOS Temperature5
        private int m_MOSTemp6 = 0;//DrMOS Temperature6
        private int m_MOSTemp7 = 0;//DrMOS Temperature7
        private int m_MOSTemp8 = 0;//DrMOS Temperature8
        private int m_MOSTemp9 = 0;//DrMOS Temperature9
        private int m_MOSTemp10 = 0;//DrMOS Temperature10
        /// <summary>
        /// Last accepted fan speeds. The getters store a new reading only when it is below 0x4444,
        /// so a larger reading keeps the previous value.
        /// </summary>
        private int m_CPUFan = 0;
        private int m_CPUFan2 = 0;//CPU Fan2
        private int m_SYSFan1 = 0;
        private int m_SYSFan2 = 0;
        private int m_SYSFan3 = 0;
        private int m_SYSFan4 = 0;
        private int m_SYSFan5 = 0;
        private double m_Iin = 0;//Over Current
        private double m_Iout = 0;//Current
        private double m_Vin = 0;//Input Voltage
        private double m_Vout = 0;//Output Voltage
        /// <summary>
        /// Cached phase codes from getPhase. m_Phase1 carries an auto-phase flag in bit 4 and a
        /// phase count in the low nibble. The others are shifted right by four and used as indexes
        /// into csPhase2To6.
        /// </summary>
        private int m_Phase1 = 0;//CPU Phase
        private int m_Phase2 = 0;//VCCIN Phase
        private int m_Phase3 = 0;//VCOI Phase
        private int m_Phase4 = 0;//VCCSA
        private int m_Phase5 = 0;//PCH 1.05V
        private int m_Phase6 = 0;//DRAM Voltage
        private int m_svid = 0;
        /// <summary>
        /// GPMode selects the branch that runGPMode executes. OCMode is only stored by setOCMode
        /// and returned by getOCMode.
        /// </summary>
        private int GPMode = 0;
        private int OCMode = 0;
        /// <summary>
        /// vtt holds the table position of the VTT item found in the constructor, and vttVol holds
        /// its item id, from 7 to 12. Both stay -1 when no item text contains VTT, and runGPMode
        /// then skips its voltage step.
        /// </summary>
        private int vtt = -1;
        private int vttVol = -1;
        private string bios = "";
        /// <summary>
        /// Display lists, each filled by one buildTable case and copied out by getVolCount: rpm
        /// thresholds, fan duty steps and the phase choices. List positions are the pos values that
        /// the matching setters accept.
        /// </summary>
        private List<string> csFanThreshold = new List<string>();
        private List<string> csFanCtl = new List<string>();
        private List<string> csPhase1 = new List<string>();
        private List<string> csPhase2To6 = new List<string>();
        private List<string> csRatio = new List<string>();

        /// <summary>
        /// Phase tuning bytes built by buildPhaseLimit and buildPhaseConfig. apsconfig is passed
        /// whole to uP1618 on every phase check and phase write.
        /// </summary>
        private List<byte> apslimit = new List<byte>();
        private List<byte> apsconfig = new List<byte>();
        /// <summary>
        /// One rpm limit per fan, index 0 to 4. getFanLimit and setFanLimit index the list
        /// directly, so initFanLimit must have run and the index must be below five.
        /// </summary>
        private List<int> FanLimit = new List<int>();
        /// <summary>
        /// Fan register defaults loaded from the hw_* service at the end of the constructor. The
        /// default fan methods read fixed entries up to index 49, so at least 50 entries are
        /// needed.
        /// </summary>
        private List<int> DefaultValue = new List<int>();
        /// <summary>
        /// Scratch list refilled by GetCurrentCoreRatio and GetCurrentCoreFrequency when the clock
        /// service gives no usable data.
        /// </summary>
        private List<int> TurboRatio = new List<int>();
        /// <summary>
        /// List passed by reference to the BIOS service by GetBIOS and GetBIOSB, so both calls work
        /// on the same list.
        /// </summary>
        private List<string> slTemp = new List<string>();
        private int MBID = 0;
        private int MBVER = 0;
        private string sMB = "";
        /// <summary>
        /// True while setFanControl or setFanTempControl2 is writing. During that time the fan
        /// speed getters return cached values, and getFanControl and getFanTempControl2 wait in 50
        /// ms steps until it clears.
        /// </summary>
        private bool bsetFanControl = false;

        /// <summary>
        /// Builds everything the other members need, in a fixed order: first the services, then the
        /// CPU and timing helpers that take them, then the value tables, then the VTT search that
        /// reads those tables, and last the phase data and fan defaults. Reordering these steps
        /// leaves later steps reading empty lists.
        /// </summary>
        public MS7917_2(string _sMB)
        {
            sMB = _sMB;
            // Created first because the CPU object and ddrtiming below both receive it. The two
            // HW_MONITOR addresses from the enum are handed over here.
            Class_PELRAVELCommService = new CommandCenter.Class.Class_PELRAVELCommService("INTEL", "Z97", 0, 0, 1, 0, 0, (int)DEVICE_SLAVE_ADDRESS.HW_MONITOR2, (int)DEVICE_SLAVE_ADDRESS.HW_MONITOR3, 0x04);
            Class_PELRAVELSuperIOService = new CommandCenter.Class.Class_PELRAVELSuperIOService();
            Class_MSISMBService = new CommandCenter.Class.Class_MSISMBService();
            Class_PELRAVELClockService = new CommandCenter.Class.Class_PELRAVELClockService("ICCPROXY_9","");
            Class_MSICPUService = new CommandCenter.Class.Class_MSICPUService();
            Class_MSIBIOSDataService = new CommandCenter.Class.Class_MSIBIOSDataService();
            Class_MSIDDRService = new CommandCenter.Class.Class_MSIDDRService();

            // Must exist before Parallel.For, since buildTable cases 0, 4, 5 and 6 ask this object
            // to fill the ratio and clock tables.
            this.CPU = new CommandCenter.CPU.Intel.HaswellCPU.HaswellCPU(Class_PELRAVELCommService, Class_MSICPUService);
            ddrtiming = new DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, this.SystemInfor(129, 0), 4, false); //VGA:Intel(128,130),NVIDIA(129,131)
            uP1618 = new uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);
            //Parallel
            int s = (int)0;
            // The end index is exclusive, so buildTable runs for 0..60 in parallel and 61 and
            // above are not built here. Each case fills its own list, except cases 53 and 54,
            // which share csFanCtl and fill it once under a lock.
            int e = 61;

            // The log line prints the SYSTEMINFOR member name for i. When i has no named member,
            // the enum's ToString yields the bare number instead.
            Action<int> action = i =>
            {
                // fork one thread per step
                Class_LogMessage.WriteLog(String.Format("Motherboard-{0}",((Mainboard.SYSTEMINFOR)i).ToString()),false);
                this.buildTable(i);
            };
            // wait until all threads are complete
            Parallel.For(s, e, action);  // param: start index, end index, function
            // Runs after Parallel.For has returned because getVol with bHWAction true looks the
            // hardware reading up in the tables just built. When several items from 7 to 12
            // contain VTT, the last one wins, because each match overwrites vtt and vttVol.
            for (int k = 7; k <= 12; k++)
            {   //Vtt DDR_REF Voltage
                if (SystemInfor(k, 0).ToUpper().IndexOf("VTT") > -1)
                {
                    this.getVol(k, ref vtt, true);
                    vttVol = k;
                }
            }
            // apslimit and apsconfig are filled before any phase call can use them. DefaultValue
            // is loaded last, and the default fan methods index it.
            this.buildPhaseLimit();
            this.buildPhaseConfig();
            Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref this.DefaultValue);
        }

        /// <summary>
        /// Builds ddrtiming's timing ranges when the caller asks, rather than in the constructor.
        /// </summary>
        public override void DelayLoading()
        {
            ddrtiming.BuildTimingRange();
        }

        /// <summary>
        /// Stores the board id and version that getMBID and getMBVER return. mbver is 1 when not
        /// given.
        /// </summary>
        public override void setMBID(int mbid,int mbver = 1)
        {
            this.MBID = mbid;
            this.MBVER = mbver;
        }

        public override int getMBID() { return MBID; }

        public override int getMBVER() { return MBVER; }

        private void buildPhaseLimit()
        {
            this.apslimit.Add(0x4f);
            this.apslimit.Add(0x38);
            this.apslimit.Add(0x1f);
            this.apslimit.Add(0x08);
            this.apslimit.Add(0x04);
        }

        /// <summary>
        /// Keeps the order 0x45, 0x23, 0x01, which the notes below list from the highest to the
        /// lowest frequency. uP1618 receives the whole list, so adding or reordering entries
        /// changes what it is given.
        /// </summary>
        private void buildPhaseConfig()
        {
            //600KHz,350uA
            //AVG: On = 2uS Off = 3uS
            //CPU: On = R_ADD + (0-5)mS Off = F_DROP - (0-5)mS
            this.apsconfig.Add(0x45);

            //300KHz,350uA
            //AVG: On = 3uS Off = 5uS
            //CPU: On = R_ADD Off = F_ADD
            this.apsconfig.Add(0x23);

            //200KHz,350uA
            //AVG: On = 5uS Off = 7uS
            //CPU: On = R_ADD + (0-11.25)uS Off = F_ADD - (0-11.25)uS
            this.apsconfig.Add(0x01);
        }

        /// <summary>
        /// Appends rather than resets: each call adds five more entries of 1000 rpm, so after a
        /// second call indexes 0 to 4 still hold the values from before.
        /// </summary>
        public override void initFanLimit()
        {
            this.FanLimit.Add(1000);
            this.FanLimit.Add(1000);
            this.FanLimit.Add(1000);
            this.FanLimit.Add(1000);
            this.FanLimit.Add(1000);
        }

        /// <summary>
        /// The List indexer throws ArgumentOutOfRangeException for a fanid outside the list, and
        /// that includes any call made before initFanLimit.
        /// </summary>
        public override int getFanLimit(int fanid)
        {
            return this.FanLimit[fanid];
        }

        /// <summary>
        /// Overwrites one existing entry. It cannot grow the list, so the same index rules as
        /// getFanLimit apply.
        /// </summary>
        public override void setFanLimit(int fanid, int fanrpm)
        {
            this.FanLimit[fanid] = fanrpm;
        }
        /// <summary>
        /// Timing ids 0x51 and 0 are served by ddrtiming, and every other id by the DDR service.
        /// Both fill csItem and bDIMM through the references.
        /// </summary>
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            if (Timing == 0x51 || Timing == 0)
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }

        /// <summary>
        /// Returns ddrtiming's value for the id and channel as text, produced by ToString.
        /// </summary>
        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string strTiming = "";
            strTiming = ddrtiming.getHaswellTimingValue(Timing, Channel).ToString();
            return strTiming;
        }
        public override void SetChannel(int iChannel)
        {
            this.ddrtiming.setchannel(iChannel);
        }

        public override void SetTimingValue(int Timing, string value, int Channel = 0)
        {
            ddrtiming.setHaswellTimingValue(Timing, value, Channel);
        }
        public override ExtensionMethods.MyExtensions.DDRData GetDDRData(byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }

        /// <summary>
        /// Reads one dword at 0xFED15E00 through the comm service's readMemory and turns it into a
        /// whole-number frequency for the given base clock.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int dividedichotomy = 0;
            dividedichotomy = Class_PELRAVELCommService.readMemory(0xFED15E00);

            // Bit 4 picks the formula below. Bits 0 to 3 are the ratio, which is also handed back
            // through ratio.
            int intBDAT = (dividedichotomy & 0x00000010) >> 4;
            dividedichotomy = dividedichotomy & 0x0000000f;
            ratio = dividedichotomy;

            // With bit 4 clear, the ratio is multiplied by 2 × 13333, 5 is added, and the sum is
            // scaled by blck / 10000: ratio 8 at blck 100 gives (213328 + 5) × 100 / 10000 =
            // 2133.33, truncated to 2133. With bit 4 set, the same ratio gives 8 × 2 × 10000 × 100
            // / 10000 = 1600.
            if (intBDAT == 0)
                dividedichotomy = (int)Convert.ToDouble((dividedichotomy * 2 * 13333 + 5) * blck / 10000d);
            else
                dividedichotomy = (int)Convert.ToDouble(dividedichotomy * 2 * 10000 * blck / 10000d);
            return dividedichotomy;
        }

        /// <summary>
        /// Get CPU clock X multiper
        /// </summary>
        /// <returns></returns>
        public override int getCPUCoreFreq()
        {
            // Both factors are cast to int before multiplying, so fractions are dropped: a clock
            // of 100.4 and a ratio of 39.0 give 100 × 39 = 3900. The ratio comes from the cache,
            // not from hardware.
            int CPUFrequency = 0;
            CPUFrequency = (int)getCPUClock() * (int)getCPUMutilper();
            return CPUFrequency;
        }
        /// <summary>
        /// Core multiper
        /// </summary>
        /// <returns></returns>
        public override float getCPUMutilper(bool bHWAction = false)
        {
            // With bHWAction true, the CPU service value replaces the cache shared with
            // getCPUsetMutilper. Otherwise the last stored value is returned, which is 0 before
            // any read.
            if (bHWAction)
            {
                m_CPUMutilper = Class_MSICPUService.getCPUMutilper();
            }
            return m_CPUMutilper;
        }
        /// <summary>
        /// Ring ,VccSa(Vcc System Agent ), VccIo multiper
        /// </summary>
        /// <returns></returns>
        public override float getRingsetMutilper(bool bHWAction = false)
        {
            // Shares m_RingMutilper with getRingMutilper, so a cached call returns whichever of
            // the two read hardware last. getVol case 4 calls this method with true.
            if (bHWAction)
            {
                m_RingMutilper = Class_MSICPUService.GetRingsetMutilper();
            }
            return m_RingMutilper;
        }
        /// <summary>
        /// Ring multiper
        /// </summary>
        /// <returns></returns>
        public override float getRingMutilper(bool bHWAction = false)
        {
            // Same cache as getRingsetMutilper, but it is refreshed from the CPU service's
            // getRingMutilper.
            if (bHWAction)
            {
                m_RingMutilper = Class_MSICPUService.getRingMutilper();
            }
            return m_RingMutilper;
        }
        /// <summary>
        /// GT multiper
        /// </summary>
        /// <returns></returns>
        public override float getGTSetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                uint uValue = 0;
                // Writes the command pair 0x00000000 and 0x80000110 to MSR 0x150, then reads the
                // register back. Only the low byte of the value read becomes the GT ratio, so
                // 0x12340016 gives 22.
                Class_PELRAVELCommService.writeMSR(0x150, 0x00000000, 0x80000110);
                uint dHex = Class_PELRAVELCommService.readMSR(0x150, ref uValue);
                m_GTMutilper = (float)(dHex & 0xFF);
            }

            return m_GTMutilper;
        }
        /// <summary>
        /// CPU default multiper
        /// </summary>
        /// <returns></returns>
        public override float getDefaultCPUMutilper()
        {
            // Asks the CPU service for the default stored under the key GetCPUsetMutilper. The
            // local starts at 0 and is returned as the service leaves it.
            float DefaultMutilper = 0;
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref DefaultMutilper);
            return DefaultMutilper;
        }
        /// <summary>
        /// Ring default multiper
        /// </summary>
        /// <returns></returns>
        public override float getDefaultRingMutilper()
        {
            // Same lookup as getDefaultCPUMutilper, under the key GetRingsetMutilper.
            // getVolDefault case 4 turns the result into a RingRatio position.
            float DefaultMutilper = 0;
            this.Class_MSICPUService.GetDefaultValue("GetRingsetMutilper", ref DefaultMutilper);
            return DefaultMutilper;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override float getCPUsetMutilper(bool bHWAction = false)
        {
            // Refreshes the same m_CPUMutilper cache that getCPUMutilper uses, this time from the
            // service's GetCPUsetMutilper.
            if (bHWAction)
            {
                m_CPUMutilper = Class_MSICPUService.GetCPUsetMutilper();
            }
            return m_CPUMutilper;

        }
        /// <summary>
        /// Dynamic default cpu multiper
        /// </summary>
        /// <returns></returns>
        public override float getDMailboxCPUMutilper()
        {
            // Reads the default stored under the key MailBoxData_CPURatio.
            float fDefault = 0;
            Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref fDefault);
            return fDefault;
        }
        /// <summary>
        /// Dynamic default core cpu multiper
        /// </summary>
        /// <returns></returns>
        public override void getDCPUlimit(ref List<float> value)
        {
            // Calls getCPUCoreAndThreadNumber first, which also refreshes m_CoreNo. It then
            // appends one default per core under the keys Core1Raiolimit, Core2Raiolimit and so
            // on. The value list is not cleared, so a caller wanting exactly one entry per core
            // passes an empty list.
            float fDefault = 0;
            int iCoreNo = 0;
            int iThreadNo = 0;
            this.getCPUCoreAndThreadNumber(ref iCoreNo, ref iThreadNo);
            for (int i = 0; i < iCoreNo; i++)
            {
                string sItemName = String.Format("Core{0}Raiolimit", i + 1);
                Class_MSICPUService.GetDefaultValue(sItemName, ref fDefault);
                value.Add(fDefault);
            }

        }
        /// <summary>
        /// Get CPU number of cores and threads
        /// </summary>
        /// <param name="CoreNo"> core number</param>
        /// <param name="ThreadNo">Thread number</param>
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            // Besides filling the references, this stores the counts in m_CoreNo and m_ThreadNo,
            // which the later core-indexed calls depend on. bHWAction is not consulted, so the
            // service is asked on every call.
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }

        /// <summary>
        /// Get Core Temperature
        /// </summary>
        /// <returns></returns>
        public override List<int> getCoreTemperature()
        {
            // Requests one temperature per cached core. While m_CoreNo is still 0, the service is
            // asked for zero cores.
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }

        /// <summary>
        /// Get Max Non Turbo Ratio and Core Ratio Limit(p67)
        /// </summary>
        /// <param name="TurboRatioLimit"></param>
        /// <returns></returns>
        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            // Passes m_CoreNo and bHWAction to the CPU service, which fills TurboRatioLimit
            // through the reference. The maximum ratio it writes into the local is returned as
            // uint.
            int TurboRatio = 0;
            Class_MSICPUService.getCPUMaxTurboRatio(this.m_CoreNo, ref TurboRatio, ref TurboRatioLimit, bHWAction);
            return (uint)TurboRatio;
        }

        /// <summary>
        /// Fills TurboRatioLimit with the service's default turbo ratios for the cached core count.
        /// </summary>
        public override void getDefaultCPUTurboRatio(ref List<int> TurboRatioLimit)
        {
            Class_MSICPUService.getDefaultCPUTurboRatio(m_CoreNo, ref TurboRatioLimit);
        }

        /// <summary>
        /// Both clock queries go straight to the clock service created with the name ICCPROXY_9.
        /// Nothing is cached here.
        /// </summary>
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
            List<double> Ratio = new List<double>();
            Ratio = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);
            // Falls back when the clock service returns no entries or a negative first entry. The
            // turbo ratio limits are then reread from hardware, and for up to eight cores each
            // entry is taken from the same index of TurboRatio, so the caller still gets a ratio
            // list.
            if (Ratio.Count == 0 || Ratio[0] < 0)
            {
                // TurboRatio is cleared first so that a lookup which adds to the list it is given
                // starts from empty rather than after the results of an earlier fallback.
                Ratio.Clear();
                this.TurboRatio.Clear();
                this.getCPUMaxTurboRatio_CoreRatioLimit(ref this.TurboRatio, false, true);
                if (iCoreNo > 0)
                    Ratio.Add(this.TurboRatio[0]);
                if (iCoreNo > 1)
                    Ratio.Add(this.TurboRatio[1]);
                if (iCoreNo > 2)
                    Ratio.Add(this.TurboRatio[2]);
                if (iCoreNo > 3)
                    Ratio.Add(this.TurboRatio[3]);
                if (iCoreNo > 4)
                    Ratio.Add(this.TurboRatio[4]);
                if (this.TurboRatio.Count > 5)
                    Ratio.Add(this.TurboRatio[5]);
                if (iCoreNo > 6)
                    Ratio.Add(this.TurboRatio[6]);
                if (iCoreNo > 7)
                    Ratio.Add(this.TurboRatio[7]);
            }
            return Ratio;
        }

        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> Frequency = new List<double>();
            Frequency = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);
            // Same fallback as GetCurrentCoreRatio, except each ratio is multiplied by the base
            // clock, so ratio 39 at 100 gives 3900. getCPUClock queries the clock service whatever
            // flag it receives.
            if (Frequency.Count == 0 || Frequency[0] < 0)
            {
                Frequency.Clear();
                this.TurboRatio.Clear();
                this.getCPUMaxTurboRatio_CoreRatioLimit(ref this.TurboRatio, false, true);
                if (iCoreNo > 0)
                    Frequency.Add(this.TurboRatio[0] * this.getCPUClock(true));
                if (iCoreNo > 1)
                    Frequency.Add(this.TurboRatio[1] * this.getCPUClock(false));
                if (iCoreNo > 2)
                    Frequency.Add(this.TurboRatio[2] * this.getCPUClock(false));
                if (iCoreNo > 3)
                    Frequency.Add(this.TurboRatio[3] * this.getCPUClock(false));
                if (iCoreNo > 4)
                    Frequency.Add(this.TurboRatio[4] * this.getCPUClock(false));
                if (this.TurboRatio.Count > 5)
                    Frequency.Add(this.TurboRatio[5] * this.getCPUClock(false));
                if (iCoreNo > 6)
                    Frequency.Add(this.TurboRatio[6] * this.getCPUClock(false));
                if (iCoreNo > 7)
                    Frequency.Add(this.TurboRatio[7] * this.getCPUClock(false));
            }
            return Frequency;
        }

        /// <summary>
        /// Get VCore Offset from 
        /// </summary>
        /// <returns></returns>
        public override long checkOVSwitch() { return 0; }

        /// <summary>
        /// Contributes 0 to the VCCIN value that getVol case 8 assembles, so that value is the
        /// mailbox reading alone.
        /// </summary>
        public override long getVCoreVID()
        {
            return 0;
        }

        public override long getVCoreOffset()
        {
            long Offset = 0;
            int intOffset = 0;
            // Reads mailbox command 0x10 for domain 0. The matching write, setVol1, uses command
            // 0x11 on the same domain.
            Class_MSICPUService.getMailBoxData(0x10, 0x00, ref intOffset);
            // A raw 0 stands for Auto and becomes -1. Every other raw value is clamped to the
            // range 819 to 1843 before scaling.
            Offset = intOffset == 0 ? -1 : intOffset < 819 ? 819 : intOffset > 1843 ? 1843 : intOffset;
            if (Offset >= 0)
            {
                // raw / 1024 gives volts, then × 10000, + 5 and / 10 rounds to whole millivolts,
                // and the final × 100 restores the table unit. Example: 1229 → 1.2002 V →
                // (12001.95 + 5) / 10 = 1200 → 120000. The clamp bounds 819 and 1843 come out as
                // 80000 and 180000.
                double dOffset = Convert.ToDouble(Offset) / 1024;
                Offset = (int)((dOffset * 10000d + 5) / 10);
            }
            // -1 is returned unscaled, so getVol can match it exactly with the Auto entry at
            // position 0 of Vol2.
            return Offset >= 0 ? Offset * 100 : Offset;
        }
        /// <summary>
        /// Returns the same reading as getSVIDOffset; there is no separate maximum query.
        /// </summary>
        public override long getSVIDMaxVol()
        {
            return getSVIDOffset();
        }

        public override long getSVIDOffset()
        {
            long Offset = 0;
            int intOffset = 0;
            // Reads mailbox command 0x12 for domain 0, the read side of setSVIDVol's 0x13. There
            // is no Auto value on this path.
            Class_MSICPUService.getMailBoxData(0x12, 0x00, ref intOffset);
            // Raw values above 3112 are capped at 3112, which scales to 3112 / 1024 = 3.039 V →
            // (30390.6 + 5) / 10 = 3039 → 303900, the Vol1 entry just below the table's top.
            Offset = intOffset < 1229 ? 1843 : intOffset > 3112 ? 3112 : intOffset;
            double dOffset = Convert.ToDouble(Offset) / 1024;
            Offset = (int)((dOffset * 10000d + 5) / 10);
            return Offset * 100;
        }

        public override long getRingOffset()
        {
            long Offset = 0;
            int intOffset = 0;
            // Ring reading on mailbox command 0x10, domain 2, paired with setRingVol's 0x11 on
            // domain 2. Clamp, Auto value and scaling are the same as in getVCoreOffset.
            Class_MSICPUService.getMailBoxData(0x10, 0x02, ref intOffset);
            Offset = intOffset == 0 ? -1 : intOffset < 819 ? 819 : intOffset > 1843 ? 1843 : intOffset;
            if (Offset >= 0)
            {
                double dOffset = Convert.ToDouble(Offset) / 1024;
                Offset = (int)((dOffset * 10000d + 5) / 10);
            }
            return Offset >= 0 ? Offset * 100 : Offset;
        }

        public override long getGTOffset()
        {
            long Offset = 0;
            int intOffset = 0;
            // GT reading on mailbox command 0x10, domain 1, paired with setGTVol. getVol case 18
            // matches the result in DDRRef5, whose position 0 is the Auto entry for -1.
            Class_MSICPUService.getMailBoxData(0x10, 0x01, ref intOffset);
            Offset = intOffset == 0 ? -1 : intOffset < 819 ? 819 : intOffset > 1843 ? 1843 : intOffset;
            if (Offset >= 0)
            {
                double dOffset = Convert.ToDouble(Offset) / 1024;
                Offset = (int)((dOffset * 10000d + 5) / 10);
            }
            return Offset >= 0 ? Offset * 100 : Offset;
        }

        public override long getVolOffset(int Vol)
        {
            long Offset = 0;
            int intOffset = 0;
            // Offsets have no clamp and no Auto value. The raw number is scaled like the other
            // readings: 51 → 0.0498 V → (498.05 + 5) / 10 = 50 → 5000, which setVolOffset turns
            // back into 51. A negative raw value skips the scaling and is only multiplied by 100.
            Class_MSICPUService.getMailBoxOffsetData(Vol, ref intOffset);
            Offset = intOffset;
            if (Offset >= 0)
            {
                double dOffset = Convert.ToDouble(Offset) / 1024;
                Offset = (int)((dOffset * 10000d + 5) / 10);
            }
            return Offset * 100;
        }

        /// <summary>
        /// CPU over current setting:Max180A,Min 20A 
        /// </summary>
        /// <returns></returns>
        public override long checkCPUOVSwitch() { return 0; }

        /// <summary>
        /// Get CPU Temperature
        /// </summary>
        /// <returns>x.x  C</returns>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int dData = 0;
            switch (Temp)
            {
                // 0x79 reads hw_* channel 0xF0. A result of 0 or 0xFF is replaced by Tjmax minus
                // the core reading, both taken from the CPU service. With bHWAction false, the
                // cached value is returned.
                case 0x79:
                    if (bHWAction)
                    {
                        if (SystemInfor(121, 0) != "")
                        {//CPUTemp  
                            this.m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(0xF0);
                            if (m_CPUTemp == 0 || m_CPUTemp == 0xFF)
                                this.m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                        }
                    }
                    dData = this.m_CPUTemp;
                    break;
                case 0x7a:
                    if (bHWAction)
                    {
                        if (SystemInfor(122, 0) != "")
                        {//SYS Temp  
                            // A system temperature reading of 255 or more is ignored, and the
                            // previous value is kept and returned.
                            dData = Class_PELRAVELSuperIOService.hw_GetnVolt(0x90);
                            m_SYSTemp = dData < 255 ? dData : m_SYSTemp;
                        }
                    }
                    dData = this.m_SYSTemp;
                    break;
                case 0x7b:
                    dData = 0;
                    break;
                case 0x7c:
                    // 0x7c and 0x7d always go to the CPU service and do not look at bHWAction or
                    // the cache.
                    dData = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case 0x7d:
                    dData = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                // Cases 0x5B to 0x64 read no hardware. When bHWAction is true and the item text
                // exists, they store the constants 20 to 65 in steps of 5 and return that cache.
                case 0x5B:
                    if (bHWAction)
                    {
                        if (SystemInfor(91, 0) != "")
                            this.m_MOSTemp1 = 20;
                    }
                    dData = m_MOSTemp1;
                    break;
                case 0x5C:
                    if (bHWAction)
                    {
                        if (SystemInfor(92, 0) != "")
                            this.m_MOSTemp2 = 25;
                    }
                    dData = m_MOSTemp2;
                    break;
                case 0x5D:
                    if (bHWAction)
                    {
                        if (SystemInfor(93, 0) != "")
                            this.m_MOSTemp3 = 30;
                    }
                    dData = this.m_MOSTemp3;
                    break;
                case 0x5E:
                    if (bHWAction)
                    {
                        if (SystemInfor(94, 0) != "")
                            this.m_MOSTemp4 = 35;
                    }
                    dData = this.m_MOSTemp4;
                    break;
                case 0x5F:
                    if (bHWAction)
                    {
                        if (SystemInfor(95, 0) != "")
                            this.m_MOSTemp5 = 40;
                    }
                    dData = this.m_MOSTemp5;
                    break;
                case 0x60:
                    if (bHWAction)
                    {
                        if (SystemInfor(96, 0) != "")
                            this.m_MOSTemp6 = 45;
                    }
                    dData = this.m_MOSTemp6;
                    break;
                case 0x61:
                    if (bHWAction)
                    {
                        if (SystemInfor(97, 0) != "")
                            this.m_MOSTemp7 = 50;
                    }
                    dData = this.m_MOSTemp7;
                    break;
                case 0x62:
                    if (bHWAction)
                    {
                        if (SystemInfor(98, 0) != "")
                            this.m_MOSTemp8 = 55;
                    }
                    dData = this.m_MOSTemp8;
                    break;
                case 0x63:
                    if (bHWAction)
                    {
                        if (SystemInfor(99, 0) != "")
                            this.m_MOSTemp9 = 60;
                    }
                    dData = this.m_MOSTemp9;
                    break;
                case 0x64:
                    if (bHWAction)
                    {
                        if (SystemInfor(100, 0) != "")
                            this.m_MOSTemp10 = 65;
                    }
                    dData = this.m_MOSTemp10;
                    break;
            }
            return dData;
        }

        /// <summary>
        /// Replaces csItem with display strings for item Vol. Voltages are the table value divided
        /// by 100000 with four decimals, so 120000 shows as 1.2000, an offset of 5000 as 0.0500,
        /// and -1 as Auto. Items that share a table (14 to 17, 24 to 29) get the same list.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            // Each Insert at index j on the cleared list acts as an append in table order, so list
            // position j is exactly the pos that setVol later takes for that item.
            csItem.Clear();
            int i = 0; string s = "";
            switch (Vol)
            {
                case 0:
                    i = this.vt.GPURatio.Count();
                    for(int j=0;j<i;j++)
                    {
                        // GPU ratios are shown with one decimal, in the order the CPU object built
                        // them, so position j matches the GPURatio index used by getVol case 0.
                        s = String.Format("{0:0.0}",this.vt.GPURatio[j]);
                        csItem.Insert(j, s);
                    }
                    break;
                case 3:
                    for (int j = 0; j < this.vt.PLLOverride.Count(); j++)
                    {
                        csItem.Insert(j, this.vt.PLLOverride[j]);
                    }
                    break;
                case 4:
                    i = this.vt.RingRatio.Count();
                    for (int j = 0; j < i; j++)
                    {
                        // -1 marks the Auto entry of the ring table, the same value getVol case 4
                        // looks up for ratios 0 and 80.
                        if (this.vt.RingRatio[j] == -1)
                            s = "Auto";
                        else
                            s = String.Format("{0:0.0}", this.vt.RingRatio[j]);
                        csItem.Insert(j, s);
                    }
                    break;
                case 5:
                    i = this.vt.Multiplier.Count();
                    for (int j = 0; j < i; j++)
                    {
                        s = String.Format("{0:0.0}", this.vt.Multiplier[j]);
                        csItem.Insert(j, s);
                    }
                    break;
                case 6:
                    i = this.vt.FSB.Count();
                    for (int j = 0; j < i; j++)
                    {
                        s = String.Format("{0:0.0}", this.vt.FSB[j]);
                        csItem.Insert(j, s);
                    }
                    break;
                case 7:
                    i = this.vt.Vol1.Count();
                    for (int j = 0; j < i; j++)
                    {
                        if (this.vt.Vol1[j] == -1)
                            s = String.Format("Auto", this.vt.Vol1[j] / 100000d);
                        else
                            s = String.Format("{0:0.0000}", this.vt.Vol1[j] / 100000d);

                        csItem.Insert(j, s);
                    }
                    break;
                case 8:
                    i = this.vt.Vol2.Count();
                    for (int j = 0; j < i; j++)
                    {
                        if (this.vt.Vol2[j] == -1)
                            s = String.Format("Auto", this.vt.Vol2[j] / 100000d);
                        else
                            s = String.Format("{0:0.0000}", this.vt.Vol2[j] / 100000d);
                        csItem.Insert(j, s);
                    }
                    break;
                case 9:
                    i = this.vt.Vol3.Count();
                    for (int j = 0; j < i; j++)
                    {
                        if (this.vt.Vol3[j] == -1)
                            s = String.Format("Auto", this.vt.Vol3[j] / 100000d);
                        else
                            s = String.Format("{0:0.0000}", this.vt.Vol3[j] / 100000d);
                        csItem.Insert(j, s);
                    }
                    break;
                case 10:
                    i = this.vt.Vol4.Count();
                    for (int j = 0; j < i; j++)
                    {
                        s = String.Format("{0:0.0000}", this.vt.Vol4[j] / 100000d);
                        csItem.Insert(j, s);
                    }
                    break;
                case 11:
                    i = this.vt.Vol5.Count();
                    for (int j = 0; j < i; j++)
                    {
                        s = String.Format("{0:0.0000}", this.vt.Vol5[j] / 100000d);
                        csItem.Insert(j, s);
                    }
                    break;
                case 12:
                    i = this.vt.Vol6.Count();
                    for (int j = 0; j < i; j++)
                    {
                        s = String.Format("{0:0.0000}", this.vt.Vol6[j] / 100000d);
                        csItem.Insert(j, s);
                    }
                    break;
                // All four DDR reference items show DDRRef, which buildTable builds only for item
                // 14.
                case 14:
                case 15:
                case 16:
                case 17:
                    i = this.vt.DDRRef.Count();
                    for (int j = 0; j < i; j++)
                    {
                        s = String.Format("{0:0.0000}", this.vt.DDRRef[j] / 100000d);
                        csItem.Insert(j, s);
                    }
                    break;
                case 18:
                    i = this.vt.DDRRef5.Count();
                    for (int j = 0; j < i; j++)
                    {
                        if (this.vt.DDRRef5[j] == -1)
                            s = String.Format("Auto", this.vt.DDRRef5[j] / 100000d);
                        else
                            s = String.Format("{0:0.0000}", this.vt.DDRRef5[j] / 100000d);
                        csItem.Insert(j, s);
                    }
                    break;
                case 19:
                    i = this.vt.DDRRef6.Count();
                    for (int j = 0; j < i; j++)
                    {
                        s = String.Format("{0:0.0000}", this.vt.DDRRef6[j] / 100000d);
                        csItem.Insert(j, s);
                    }
                    break;
                case 20:
                    i = this.vt.DDRRef7.Count();
                    for (int j = 0; j < i; j++)
                    {
                        s = String.Format("{0:0.0000}", this.vt.DDRRef7[j] / 100000d);
                        csItem.Insert(j, s);
                    }
                    break;
                // Six offset items share the VolOffset1 strings. Every offset table, when built,
                // holds the same values 0 to 99000 in steps of 100, so a position means the same
                // offset in VolOffset2 to VolOffset6, which setVol reads.
                case 24:
                case 25:
                case 26:
                case 27:
                case 28:
                case 29:
                    i = this.vt.VolOffset1.Count();
                    for (int j = 0; j < i; j++)
                    {
                        s = String.Format("{0:0.0000}", this.vt.VolOffset1[j] / 100000d);
                        csItem.Insert(j, s);
                    }
                    break;
                case 30:
                    // Shows the rpm steps from buildTable case 30, where position p stands for (p
                    // + 1) × 100 rpm.
                    for (int j = 0; j < this.csFanThreshold.Count(); j++)
                        csItem.Insert(j, this.csFanThreshold[j]);
                    break;

                case 60:
                    for (int j = 0; j < this.csPhase1.Count(); j++)
                        csItem.Insert(j, this.csPhase1[j]);
                    break;
                case 61:
                case 62:
                case 63:
                case 64:
                case 65:
                    for (int j = 0; j < this.csPhase2To6.Count(); j++)
                        csItem.Insert(j, this.csPhase2To6[j]);
                    break;
                // The fan items 53 to 58 all show the four duty steps in csFanCtl, in the order
                // setFanControl interprets pos.
                case 53:
                case 54:
                case 55:
                case 56:
                case 57:
                case 58:
                    for (int j = 0; j < this.csFanCtl.Count(); j++)
                        csItem.Insert(j, this.csFanCtl[j]);
                    break;
            }
            return i;
        }

        /// <summary>
        /// bHWAction is not consulted: every call queries the clock service, and nothing is cached.
        /// </summary>
        public override double getCPUClock(bool bHWAction = false)
        {
            double dFSB = 0;
            dFSB = Class_PELRAVELClockService.GetClockValue();
            return dFSB;
        }

        /// <summary>
        /// Set CPU Clock
        /// </summary>
        /// <param name="fsb"></param>
        /// <param name="blck"></param>
        /// <returns></returns>
        public override bool setCPUClock(double fsb, string blck = "")
        {
            // Only fsb is passed to the clock service, with an empty string in place of blck, and
            // the method returns false in every case.
            Class_PELRAVELClockService.SetClockValue(fsb, "");
            return false;
        }

        public override void setCPUMutilper(float value, bool SetByBios = false)
        {
            // SetByBios is passed through to the CPU service along with the ratio, and the local
            // cache is not updated here.
            this.Class_MSICPUService.setCPUMutilper(value, SetByBios);
        }

        /// <summary>
        /// ring cpu multiper
        /// </summary>
        /// <param name="value"></param>
        public override void setRingMutilper(float value)
        {
            this.Class_MSICPUService.setRingMutilper(value);
        }

        public override void setCoreCPUMutilper(List<float> ratio)
        {
            // Uses the cached core count, so getCPUCoreAndThreadNumber must have run for the ratio
            // list to be read for every core.
            this.Class_MSICPUService.setCoreCPUMutilper(this.m_CoreNo, ratio);
        }

        /// <summary>
        /// Set CPU Mutilper by mailbox
        /// </summary>
        /// <param name="value"></param>
        public override void setCPUMutilperMailbox(float value)
        {
            // Reads the current mailbox word with command 0x80000010, clears its low byte with the
            // mask 0xFFFFFF00 and writes it back with command 0x80000011. A word of 0x00002A27 is
            // written back as 0x00002A00.
            uint uValue = 0;
            uint dhexValueAcode = 0;
            this.Class_PELRAVELCommService.writeMSR(0x150, 0x00000000, 0x80000010);
            uValue = this.Class_PELRAVELCommService.readMSR(0x150, ref dhexValueAcode);
            uValue = uValue & Convert.ToUInt32(0xFFFFFF00);
            this.Class_PELRAVELCommService.writeMSR(0x150, uValue, 0x80000011);
        }

        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            // Forwards the per-core ratio limits with the cached core count m_CoreNo.
            this.Class_MSICPUService.setCoreCPURatiolimit(this.m_CoreNo, CurrentCoreRatio);
        }
        public override int getCPUFan(bool bHWAction = false)
        {
            int dFan = 0;
            // Hardware is read only when no fan write is in progress, bHWAction is true and the
            // item text for 53 exists. In all other cases the cached rpm is returned.
            if (!this.bsetFanControl)
            {
                if (bHWAction)
                {
                    if (SystemInfor(53, 0) != "")
                    {
                        dFan = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC2);
                        // Readings of 0x4444 or more are dropped, so the last accepted rpm stays
                        // in the cache.
                        if (dFan < 0x4444)
                        this.m_CPUFan = dFan;
                    }
                }
            }
            return this.m_CPUFan;
        }
        public override int getCPUFan2(bool bHWAction = false)
        {
            // Same rules as getCPUFan, for item 54 on channel 0xC0.
            int dFan = 0;
            if (!this.bsetFanControl)
            {
                if (bHWAction)
                {
                    if (SystemInfor(54, 0) != "")
                    {
                        dFan = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
                        if (dFan < 0x4444)
                            this.m_CPUFan2 = dFan;
                    }
                }
            }
            return this.m_CPUFan2;
        }
        public override int getSYSFan1(bool bHWAction = false)
        {
            // Same rules for item 55 on channel 0xC6; getSYSFan2 and getSYSFan3 below use channels
            // 0xC4 and 0xC8.
            int dFan = 0;
            if (!this.bsetFanControl)
            {
                if (bHWAction)
                {
                    if (SystemInfor(55, 0) != "")
                    {
                        dFan = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc6);
                        if (dFan < 0x4444)
                            this.m_SYSFan1 = dFan;
                    }
                }
            }
            return this.m_SYSFan1;
        }
        public override int getSYSFan2(bool bHWAction = false)
        {
            int dFan = 0;
            if (!this.bsetFanControl)
            {
                if (bHWAction)
                {
                    if (SystemInfor(56, 0) != "")
                    {
                        dFan = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC4);
                        if (dFan < 0x4444)
                            this.m_SYSFan2 = dFan;
                    }
                }
            }
            return this.m_SYSFan2;
        }
        public override int getSYSFan3(bool bHWAction = false)
        {
            int dFan = 0;
            if (!this.bsetFanControl)
            {
                if (bHWAction)
                {
                    if (SystemInfor(57, 0) != "")
                    {
                        dFan = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc8);
                        if (dFan < 0x4444)
                            this.m_SYSFan3 = dFan;
                    }
                }
            }
            return this.m_SYSFan3;
        }
        public override int getSYSFan4(bool bHWAction = false)
        {
            // Unlike the other fan getters, this one does not wait for bsetFanControl and stores
            // every reading. The 0x4444 check is applied on return, where a value above it is
            // returned as 0.
            if (bHWAction)
            {
                if (SystemInfor(58, 0) != "")
                    this.m_SYSFan4 = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
            }
            return this.m_SYSFan4 > 0x4444 ? 0 : this.m_SYSFan4;
        }
        public override int getSYSFan5(bool bHWAction = false)
        {
            // Sets the cache to 0 and returns that value.
            return (this.m_SYSFan5 = 0);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // Dispatches on the item id. With bHWAction true and the item's SystemInfor text
            // present, it reads hardware into the cache and sets pos1 to the matching table
            // position; otherwise it returns the cache. The result is the value divided by
            // VOLT_UNIT, which turns table units into volts. pos1 starts at 0 for items that do
            // not look a position up.
            pos1 = 0;
            float dVol = 0;
            byte ptr = 0;
            switch (Vol)
            {
                #region GPU

                case 1:
                    if (bHWAction)
                    {
                        if (SystemInfor(1, 0) != "")
                        {
                            int GPUFrequency = 0;
                            // Raw GPU value from 0xFED15949 times half the base clock. Example:
                            // raw 24 at clock 100 stores 24 × 50 × 100000, and getVol returns
                            // 1200.
                            GPUFrequency = Class_PELRAVELCommService.readMemory(0xFED15949);
                            // A clock reading of 0 is replaced by 100. Otherwise the clock service
                            // is queried a second time for the value actually used.
                            double intTurboRatio = this.getCPUClock(true) == 0 ? 100 : this.getCPUClock();
                            m_GPUFrequency = GPUFrequency * (float)(intTurboRatio / 2) * VOLT_UNIT;
                        }
                    }
                    dVol = m_GPUFrequency;
                    break;
                case 0:
                    if (bHWAction)
                    {
                        if (SystemInfor(1, 0) != "")
                        {
                            int GPUFrequency = 0;
                            GPUFrequency = Class_PELRAVELCommService.readMemory(0xFED15949);
                            // Case 0 finds the raw value's position in GPURatio. The position goes
                            // out through pos1 and, divided by VOLT_UNIT, as the result, and it is
                            // -1 when the value is not in the table.
                            pos1 = vt.GPURatio.IndexOf(GPUFrequency);
                        }
                    }
                    dVol = pos1;
                    break;
                #endregion


                case 4:
                    if (bHWAction)
                    {
                        if (SystemInfor(4, 0) != "")
                        {
                            float dVolPos = 0;
                            float Volvalue = this.getRingsetMutilper(true);
                            // Ratios 0 and 80 are mapped to -1, whose position in RingRatio is the
                            // Auto entry. Any other ratio must appear in the table as the same
                            // float to be found.
                            dVolPos = Volvalue != 0 && Volvalue != 80 ? Volvalue : -1;
                            pos1 = vt.RingRatio.IndexOf(dVolPos);
                        }
                    }
                    dVol = pos1;
                    break;
                case 7:  //Vcore  
                    if (bHWAction)
                    {
                        if (SystemInfor(7, 0) != "")
                        {
                            // The mailbox value is compared with every Vol1 entry, and the entry
                            // with the smallest absolute difference wins. OrderBy is stable, so on
                            // a tie the earlier, lower entry is kept: 120050 lies 50 from both
                            // 120000 and 120100 and resolves to 120000. The cache is then snapped
                            // to the table value.
                            m_Vol1 = getSVIDOffset();
                            pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => this.GetVoltageDiscount(m_Vol1,p)).First());
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                m_Vol1 = vt.Vol1[pos1];
                        }
                    }
                    dVol = m_Vol1;
                    break;
                case 8:  //Vccin  
                    if (bHWAction)
                    {
                        if (SystemInfor(8, 0) != "")
                        {
                            // getVCoreVID adds 0, so m_Vol2 is the VCCIN mailbox reading. Its Auto
                            // value of -1 matches the -1 entry at position 0 of Vol2 exactly.
                            double input = getVCoreVID();
                            m_Vol2 = (int)input + getVCoreOffset();
                            pos1 = vt.Vol2.IndexOf(vt.Vol2.OrderBy(p => this.GetVoltageDiscount(m_Vol2, p)).First());

                            if (pos1 >= 0 && pos1 < vt.Vol2.Count)
                                m_Vol2 = vt.Vol2[pos1];
                        }
                    }
                    dVol = m_Vol2;
                    break;
                case 9:  //VccSA  
                    if (bHWAction)
                    {
                        if (SystemInfor(9, 0) != "")
                        {
                            // Ring voltage through getRingOffset, snapped to the nearest Vol3
                            // entry in the same way as Vcore.
                            m_Vol3 = getRingOffset();
                            pos1 = vt.Vol3.IndexOf(vt.Vol3.OrderBy(p => this.GetVoltageDiscount(m_Vol3, p)).First());
                            if (pos1 >= 0 && pos1 < vt.Vol3.Count)
                                m_Vol3 = vt.Vol3[pos1];
                        }
                    }
                    dVol = m_Vol3;
                    break;
                case 10:  //PCH  
                    if (bHWAction)
                    {
                        if (SystemInfor(10, 0) != "")
                        {
                            // Reads the byte at slave 0x26, port 2, the same pair setVol writes
                            // for this item. A raw 0x40 is looked up as 0. The byte's position in
                            // Vol4ToSMBVal indexes Vol4, so raw 0 gives position 35 and 105000,
                            // which is 1.05 V.
                            ptr = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x02));
                            if (ptr == 0x40)
                                ptr = 0x00;
                            pos1 = vt.Vol4ToSMBVal.IndexOf((int)ptr);
                            if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                                m_Vol4 = vt.Vol4[pos1];
                        }
                    }
                    dVol = m_Vol4;
                    break;
                case 11:  //PCH 1.5V
                    if (bHWAction)
                    {
                        if (SystemInfor(11, 0) != "")
                        {
                            // Same scheme at port 3 against the Vol5 tables: raw 0 is position 70
                            // and 150000, and raw 198 is position 0 and 80000.
                            ptr = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x03));
                            if (ptr == 0x40)
                                ptr = 0x00;
                            pos1 = vt.Vol5ToSMBVal.IndexOf((int)ptr);
                            if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                                m_Vol5 = vt.Vol5[pos1];
                        }
                    }
                    dVol = m_Vol5;
                    break;
                case 12:
                    if (bHWAction)
                    {
                        if (SystemInfor(12, 0) != "")
                        {
                            // Port 1 against the Vol6 tables: raw 0 is position 126 and 150000,
                            // and raw 254 is position 0 and 24000.
                            ptr = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x01));
                            if (ptr == 0x40)
                                ptr = 0x00;
                            pos1 = vt.Vol6ToSMBVal.IndexOf((int)ptr);
                            if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                                m_Vol6 = vt.Vol6[pos1];
                        }
                    }
                    dVol = m_Vol6;
                    break;
                case 14://DDR VREF
                    if (bHWAction)
                    {
                        if (SystemInfor(14, 0) != "")
                        {
                            // Same slave and port as item 10, but looked up in the shared DDRRef
                            // table: raw 0 is position 126 and 75000, and raw 129 is position 127
                            // and 75500.
                            ptr = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x02));
                            if (ptr == 0x40)
                                ptr = 0x00;
                            pos1 = vt.DDRRefToSMBVal.IndexOf((int)ptr);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol1 = vt.DDRRef[pos1];
                        }
                    }
                    dVol = m_RefVol1;
                    break;
                case 15:
                    if (bHWAction)
                    {//DDR_VREF_DQ
                        if (SystemInfor(15, 0) != "")
                        {
                            ptr = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x03));
                            if (ptr == 0x40)
                                ptr = 0x00;
                            pos1 = vt.DDRRefToSMBVal.IndexOf((int)ptr);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol2 = vt.DDRRef[pos1];
                        }
                    }
                    dVol = m_RefVol2;
                    break;
                case 16:
                    if (bHWAction)
                    {//DRAMVDDQ
                        if (SystemInfor(16, 0) != "")
                        {
                            // Items 16 and 17 read slave 0x28, ports 1 and 2, against the same
                            // DDRRef table as items 14 and 15.
                            ptr = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x01));
                            if (ptr == 0x40)
                                ptr = 0x00;
                            pos1 = vt.DDRRefToSMBVal.IndexOf((int)ptr);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol3 = vt.DDRRef[pos1];
                        }
                    }
                    dVol = m_RefVol3;
                    break;
                case 17:
                    if (bHWAction)
                    {//DRAMVTT
                        if (SystemInfor(17, 0) != "")
                        {
                            ptr = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x02));
                            if (ptr == 0x40)
                                ptr = 0x00;
                            pos1 = vt.DDRRefToSMBVal.IndexOf((int)ptr);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol4 = vt.DDRRef[pos1];
                        }
                    }
                    dVol = m_RefVol4;
                    break;
                case 18:
                    if (bHWAction)
                    {//VTT DDR Voltage
                        if (SystemInfor(18, 0) != "")
                        {
                            // GT reading from getGTOffset, snapped to the nearest DDRRef5 entry,
                            // where -1 for Auto is matched by position 0.
                            m_RefVol5 = getGTOffset();
                            pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => this.GetVoltageDiscount(m_RefVol5, p)).First());
                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            {
                                m_RefVol5 = vt.DDRRef5[pos1];
                            }
                        }
                    }
                    dVol = m_RefVol5;
                    break;
                case 19:
                    if (bHWAction)
                    {//DIMM
                        if (SystemInfor(19, 0) != "")
                        {
                            // No 0x40 mapping here. Raw i sits at position i and maps to 180000 +
                            // 1000 × i, so 20 gives 200000.
                            ptr = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x01));
                            pos1 = vt.DDRRef6ToSMBVal.IndexOf((int)ptr);
                            if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                                m_RefVol6 = vt.DDRRef6[pos1];
                        }
                    }
                    dVol = m_RefVol6;
                    break;
                case 20:
                    if (bHWAction)
                    {//PCH
                        if (SystemInfor(20, 0) != "")
                        {
                            // Raw i at slave 0x20, port 2 maps to 90000 + 1000 × i, so 10 gives
                            // 100000.
                            ptr = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x02));
                            pos1 = vt.DDRRef7ToSMBVal.IndexOf((int)ptr);
                            if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                                m_RefVol7 = vt.DDRRef7[pos1];
                        }
                    }
                    dVol = m_RefVol7;
                    break;
                //Offset Voltage
                case 24:          //Vcore1
                    if (bHWAction)
                    {
                        if (SystemInfor(24, 0) != "")
                        {
                            // Offsets are matched exactly with IndexOf rather than by nearest
                            // value. getVolOffset produces multiples of 100, so pos1 is -1 only
                            // for values outside 0 to 99000. Items 24 to 29 use mailbox domains 0,
                            // 2, 1, 3, 4 and 5, the same mapping as setVol.
                            m_VolOffset1 = getVolOffset(0);
                            pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                        }
                    }
                    dVol = m_VolOffset1;
                    break;
                case 25:          //Ring
                    if (bHWAction)
                    {
                        if (SystemInfor(25, 0) != "")
                        {
                            m_VolOffset2 = getVolOffset(2);
                            pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                        }
                    }
                    dVol = m_VolOffset2;
                    break;
                case 26:          //GT
                    if (bHWAction)
                    {
                        if (SystemInfor(26, 0) != "")
                        {
                            m_VolOffset3 = getVolOffset(1);
                            pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                        }
                    }
                    dVol = m_VolOffset3;
                    break;
                case 27:          //SA
                    if (bHWAction)
                    {
                        if (SystemInfor(27, 0) != "")
                        {
                            m_VolOffset4 = getVolOffset(3);
                            pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                        }
                    }
                    dVol = m_VolOffset4;
                    break;
                case 28:          //IO Analog
                    if (bHWAction)
                    {
                        if (SystemInfor(28, 0) != "")
                        {
                            m_VolOffset5 = getVolOffset(4);
                            pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                        }
                    }
                    dVol = m_VolOffset5;
                    break;
                case 29:         //IO Digital
                    if (bHWAction)
                    {
                        if (SystemInfor(29, 0) != "")
                        {
                            m_VolOffset6 = getVolOffset(5);
                            pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                        }
                    }
                    dVol = m_VolOffset6;
                    break;
                case 39:
                    if (bHWAction)
                    {
                        if (SystemInfor(39, 0) != "")
                        {
                            // Channel 0x8B is read once. × 100 and then / VOLT_UNIT is a net
                            // division by 1000, so a raw 1200 returns 1.2. getGPUSensorVolt reads
                            // the same channel.
                            m_HWVol1 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                        }
                    }
                    dVol = (float)m_HWVol1 * 100;
                    break;
                case 40:
                    if (bHWAction)
                    {
                        if (SystemInfor(40, 0) != "")
                        {
                            // 0.25 Multiper: x2
                            int i = 0;
                            // Retries while the reading is not positive. The break comes only
                            // after the seventh read, so there are at most seven reads, and a
                            // reading that stays 0 returns 0. The doubled value of 530 is 1060,
                            // which returns 1.06.
                            do
                            {
                                m_HWVol2 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                                if (i > 5)
                                {   //test 5 times
                                    break;
                                }
                                i++;
                            } while (m_HWVol2 <= 0);
                        }
                    }
                    dVol = (float)m_HWVol2 * 100;
                    break;
                case 41:
                    if (bHWAction)
                    {
                        if (SystemInfor(41, 0) != "")
                        {
                            int i = 0;
                            do
                            {
                                // Channel 0x8C, with the same retry loop and no factor.
                                m_HWVol3 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                                if (i > 5)
                                {   //test 5 times
                                    break;
                                }
                                i++;
                            } while (m_HWVol3 <= 0);
                        }
                    }
                    dVol = (float)m_HWVol3 * 100;
                    break;
                case 42:
                    if (bHWAction)
                    {
                        if (SystemInfor(42, 0) != "")
                        {
                            int i = 0;
                            do
                            {
                                // Channel 0x85, with the same retry loop and no factor.
                                m_HWVol4 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x85); ////Voltage 
                                if (i > 5)
                                {   //test 5 times
                                    break;
                                }
                                i++;
                            } while (m_HWVol4 <= 0);
                        }
                    }
                    dVol = (float)m_HWVol4 * 100;
                    break;
                case 43:
                    if (bHWAction)
                    {
                        if (SystemInfor(43, 0) != "")
                        {
                            int i = 0;
                            do
                            { // 0.5 Vulocity:X2
                                // Channel 0x80, doubled after each read inside the retry loop, so
                                // the doubled value is what must be positive.
                                m_HWVol5 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;  //Voltage 
                                if (i > 5)
                                {   //test 5 times
                                    break;
                                }
                                i++;
                            } while (m_HWVol5 <= 0);
                        }
                    }
                    dVol = (float)m_HWVol5 * 100;
                    break;
                case 44:
                    if (bHWAction)
                    {
                        if (SystemInfor(44, 0) != "")
                        {
                            int i = 0;
                            do
                            {
                                // Channel 0x86, with the same retry loop. Item 45 below reads the
                                // same channel into its own cache.
                                m_HWVol6 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);   //Voltage 
                                if (i > 5)
                                {   //test 5 times
                                    break;
                                }
                                i++;

                            } while (m_HWVol6 <= 0);
                        }
                    }
                    dVol = (float)m_HWVol6 * 100;
                    break;
                case 45:
                    if (bHWAction)
                    {
                        if (SystemInfor(45, 0) != "")
                        {
                            int i = 0;
                            do
                            {
                                m_HWVol7 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);  //Voltage 
                                if (i > 5)
                                {   //test 5 times
                                    break;
                                }
                                i++;
                            } while (m_HWVol7 <= 0);
                        }
                    }
                    dVol = (float)m_HWVol7 * 100;
                    break;
            }
            // Float division. For items 0 and 4, dVol holds a table position, so the returned
            // number is that position / 100000, and pos1 carries the position itself.
            return (float)dVol / VOLT_UNIT;
        }

        /// <summary>
        /// Returns the default as a table position, not a voltage. It is -1 when the switch has no
        /// case for Vol or IndexOf finds nothing.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double dRet = -1;
            switch (Vol)
            {
                case 4:
                    float Ratio = 0;
                    Ratio = getDefaultRingMutilper();
                    // A default ring ratio of 0 or 80 gives position 0. Any other ratio is
                    // truncated, so 38.6 is looked up as 38.
                    if ((int)Ratio == 0 || (int)Ratio == 80)
                    {
                        dRet = 0;
                    }
                    else
                    {
                        dRet = vt.RingRatio.IndexOf((float)(int)Ratio);
                    }
                    break;
                case 5:
                    int CoreNo = 0;
                    int ThreadNo = 0;
                    // getCPUMaxMinNonTurboRatio fills the first reference, named CoreNo here, and
                    // its position in the Multiplier table is the default.
                    this.Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref CoreNo, ref ThreadNo);
                    dRet = vt.Multiplier.IndexOf((float)(int)CoreNo);
                    break;

                case 0:   //Gpu Ratio
                    if (this.SystemInfor(1, 0) != "")
                    {
                        int dHex = 0;
                        // The default GPU value is read from 0xFED15998, and its position in
                        // GPURatio is returned.
                        dHex = Class_PELRAVELCommService.readMemory(0xFED15998);
                        dRet = Convert.ToDouble(vt.GPURatio.IndexOf(dHex));
                    }
                    break;
                case 7://Processor Core Voltage
                    // Vol1 has no Auto entry, so the default is the position of 180000: (180000 -
                    // 120000) / 100 = 600.
                    long DefaultValue = 180000;
                    if (vt.Vol1[0] < 0)
                        DefaultValue = -1;
                    dRet = vt.Vol1.IndexOf(DefaultValue);
                    break;
                case 8://VCCIN Voltage 
                    // Vol2 starts with -1, so the lookup switches to -1 and the default is the
                    // Auto entry at position 0.
                    long dVCCINDefault = 120000;
                    if (vt.Vol2[0] < 0)
                        dVCCINDefault = -1;
                    dRet = vt.Vol2.IndexOf(dVCCINDefault);
                    break;
                case 9://VCCIO 
                    // Same rule for Vol3: position 0, the Auto entry.
                    long dVCCIODefault = 120000;
                    if (vt.Vol3[0] < 0)
                        dVCCIODefault = -1;
                    dRet = vt.Vol3.IndexOf(dVCCIODefault);

                    break;
                case 10://VCCSA
                    // Positions of raw byte 0: 35 in Vol4, 70 in Vol5 and 126 in Vol6, which are
                    // 1.05 V, 1.50 V and 1.50 V.
                    dRet = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case 11://1.05 PCH VCC
                    dRet = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case 12://1.50 DIMM VDD
                    dRet = vt.Vol6ToSMBVal.IndexOf(0);
                    break;
                case 14://DDR VREF A 
                case 15://DDR VREF DQ 
                case 16://DRAMVDDQ
                case 17://DRAMVTT
                    // Raw 0 is position 126 of DDRRef, holding 75000.
                    dRet = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case 18://GT Voltage 

                    // DDRRef5 starts with -1, so the default becomes the Auto entry at position 0.
                    long dGTVoltageDefault = 100000;
                    if (vt.DDRRef5[0] < 0)
                        dGTVoltageDefault = -1;
                    dRet = vt.DDRRef5.IndexOf(dGTVoltageDefault);
                    break;
                case 19://GT Voltage 2
                    // Raw 0 is position 0 in both tables, which holds 180000 for item 19 and 90000
                    // for item 20.
                    dRet = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case 20://GT Voltage 3
                    dRet = vt.DDRRef7ToSMBVal.IndexOf(0);
                    break;
                case 24://CPU core 1
                case 25://CPU core1 ring
                case 26://GT
                case 27://SA
                case 28://IO Analog
                case 29://IO Digitaial
                    // Every offset item defaults to position 0, the zero offset, read from
                    // VolOffset2 for all six items.
                    dRet = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return dRet;

        }

        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bReturn = false;
            switch (Vtype)
            {
                case 6://FSB Clock
                    // pos must be a valid position in the item's table, because the List indexer
                    // throws otherwise. FSB is flagged outside the band from 97 to 103.
                    if (vt.FSB[pos] > (float)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (float)VOLTAGE_THRESHOLD.FSB_Lower)
                        bReturn = true;
                    break;
                case 7://Processor Core Voltage
                    // Voltages are flagged once they reach the upper limit. For Vol1, position
                    // 1100 holds 230000 and is the first position flagged.
                    if (vt.Vol1[pos] >= (long)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bReturn = true;
                    break;
                case 8://VCCIN Voltage
                    if (vt.Vol2[pos] >= (long)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bReturn = true;
                    break;
                case 9://VCCIO Voltage
                    if (vt.Vol3[pos] >= (long)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bReturn = true;
                    break;
                case 10://VCCSA
                    if (vt.Vol4[pos] >= (long)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bReturn = true;
                    break;
                case 11://1.05 PCH VCC
                    if (vt.Vol5[pos] >= (long)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bReturn = true;
                    break;
                case 12://1.50 DIMM VDD
                    if (vt.Vol6[pos] >= (long)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bReturn = true;
                    break;
                case 14://DDR VREF CA 
                case 15://DDR VREF DQ 
                case 16://DRAMVDDQ
                case 17://DRAMVTT
                    if (vt.DDRRef[pos] >= (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bReturn = true;
                    break;
                case 18://VTT DDR Voltage
                    if (vt.DDRRef5[pos] >= (long)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        bReturn = true;
                    break;
                case 19://GT Voltage 2
                    if (vt.DDRRef6[pos] >= (long)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        bReturn = true;
                    break;
                case 20://GT Voltage 3
                    if (vt.DDRRef7[pos] >= (long)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        bReturn = true;
                    break;
                case 24://CPU Core 1
                case 25://Ring
                    // Items 24 and 25 test VolOffset2 against 5000, item 26 tests VolOffset3
                    // against 10000, and items 27 to 29 test VolOffset4 against 20000. With steps
                    // of 100, positions 50, 100 and 200 are the first flagged.
                    if (vt.VolOffset2[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        bReturn = true;
                    break;
                case 26://GT
                    if (vt.VolOffset3[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        bReturn = true;
                    break;
                case 27://CPU VccSA
                case 28://CPU VCCIO
                case 29://CPU 1.05V
                    if (vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        bReturn = true;
                    break;
            }
            return bReturn;
        }

        /// <summary>
        /// Get Warning Level for limit Voltage option, which will modify max, min in combox display
        /// </summary>
        /// <param name="Vtype">Comobox ID of voltage item</param>
        /// <param name="minIndex">The new value of Min</param>
        /// <param name="maxIndex">The new value of Max</param>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            // Narrows a combo range. minIndex becomes 0, or for FSB the position of 97 when
            // present. maxIndex becomes the position of the table entry nearest the item's upper
            // limit. For Vol1, 230000 is itself a table value, so maxIndex is 1100; for Vol2,
            // 130000 sits at position 501, after the Auto entry.
            switch (Vtype)
            {
                case 6://FSB Clock
                    // FSB positions are matched exactly on float values. A missing 97 gives
                    // minIndex 0, and a missing 103 gives the last position.
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case 7://Processor Core Voltage
                    minIndex = 0;
                    string item = vt.Vol1.OrderBy(p => this.GetVoltageDiscount(230000, p)).First().ToString();
                    int iMaxVol1 = (int)Convert.ToDouble(item);
                    maxIndex = vt.Vol1.IndexOf(iMaxVol1) > -1 ? vt.Vol1.IndexOf(iMaxVol1) : 0;
                    break;
                case 8://VCCIN Voltage
                    minIndex = 0;
                    // The nearest entry is found with the same absolute-difference ordering that
                    // getVol uses, then located again with IndexOf. A lookup that fails gives 0
                    // here.
                    int iMaxVol2 = (int)vt.Vol2.OrderBy(p => this.GetVoltageDiscount(130000, p)).First();
                    maxIndex = vt.Vol2.IndexOf(iMaxVol2) > -1 ? vt.Vol2.IndexOf(iMaxVol2) : 0;
                    break;
                case 9://VCCIO Voltage
                    minIndex = 0;
                    int iMaxVol3 = (int)vt.Vol3.OrderBy(p => this.GetVoltageDiscount(120000, p)).First();
                    maxIndex = vt.Vol3.IndexOf(iMaxVol3) > -1 ? vt.Vol3.IndexOf(iMaxVol3) : 0;
                    break;
                case 10://VCCSA
                    minIndex = 0;
                    int iMaxVol4 = (int)vt.Vol4.OrderBy(p => this.GetVoltageDiscount(130000, p)).First();
                    maxIndex = vt.Vol4.IndexOf(iMaxVol4) > -1 ? vt.Vol4.IndexOf(iMaxVol4) : 0;
                    break;
                case 11://1.05 PCH VCC
                    minIndex = 0;
                    int iMaxVol5 = (int)vt.Vol5.OrderBy(p => this.GetVoltageDiscount(180000, p)).First();
                    maxIndex = vt.Vol5.IndexOf(iMaxVol5) > -1 ? vt.Vol5.IndexOf(iMaxVol5) : 0;
                    break;
                case 12://1.50 DIMM VDD
                    minIndex = 0;
                    int iMaxVol6 = (int)vt.Vol6.OrderBy(p => this.GetVoltageDiscount(180000, p)).First();
                    maxIndex = vt.Vol6.IndexOf(iMaxVol6) > -1 ? vt.Vol6.IndexOf(iMaxVol6) : 0;
                    break;
                case 14://DDR VREF CA 
                case 15://DDR VREF DQ 
                case 16://DRAMVDDQ
                case 17://DRAMVTT
                    minIndex = 0;
                    int iMaxRef = (int)vt.DDRRef.OrderBy(p => this.GetVoltageDiscount(80000, p)).First();
                    maxIndex = vt.DDRRef.IndexOf(iMaxRef) > -1 ? vt.DDRRef.IndexOf(iMaxRef) : 0;
                    break;
                case 18://VDDQ DDR Voltage
                    minIndex = 0;
                    int iMaxRef5 = (int)vt.DDRRef5.OrderBy(p => this.GetVoltageDiscount(120000, p)).First();
                    maxIndex = vt.DDRRef5.IndexOf(iMaxRef5) > -1 ? vt.DDRRef5.IndexOf(iMaxRef5) : 0;
                    break;
                case 19://GT Voltage 2
                    minIndex = 0;
                    int iMaxRef6 = (int)vt.DDRRef6.OrderBy(p => this.GetVoltageDiscount(200000, p)).First();
                    maxIndex = vt.DDRRef6.IndexOf(iMaxRef6) > -1 ? vt.DDRRef6.IndexOf(iMaxRef6) : 0;
                    break;
                case 20://GT Voltage 3
                    minIndex = 0;
                    int iMaxRef7 = (int)vt.DDRRef7.OrderBy(p => this.GetVoltageDiscount(110000, p)).First();
                    maxIndex = vt.DDRRef7.IndexOf(iMaxRef7) > -1 ? vt.DDRRef7.IndexOf(iMaxRef7) : 0;
                    break;
                case 24://CPU Core 1
                case 25://Ring
                    minIndex = 0;
                    int iMaxOffset2 = (int)vt.VolOffset1.OrderBy(p => this.GetVoltageDiscount(5000, p)).First();
                    // For offsets, a failed lookup falls back to the last position instead of 0.
                    maxIndex = vt.VolOffset1.IndexOf(iMaxOffset2) > -1 ? vt.VolOffset1.IndexOf(iMaxOffset2) : vt.VolOffset1.Count - 1;
                    break;
                case 26://GT
                    minIndex = 0;
                    int iMaxOffset3 = (int)vt.VolOffset3.OrderBy(p => this.GetVoltageDiscount(10000, p)).First();
                    maxIndex = vt.VolOffset3.IndexOf(iMaxOffset3) > -1 ? vt.VolOffset3.IndexOf(iMaxOffset3) : vt.VolOffset3.Count - 1;
                    break;
                case 27://CPU VccSA
                case 28://CPU VCCIO
                case 29://CPU 1.05V
                    minIndex = 0;
                    int iMaxOffset4 = (int)vt.VolOffset4.OrderBy(p => this.GetVoltageDiscount(20000, p)).First();
                    maxIndex = vt.VolOffset4.IndexOf(iMaxOffset4) > -1 ? vt.VolOffset4.IndexOf(iMaxOffset4) : vt.VolOffset4.Count - 1;
                    break;
            }
        }

        private int GetVoltageDiscount(long a, long b)
        {
            // Computes |a - b| as the square root of the squared difference. For a = 120000 and b
            // = 120300 the result is 300. It serves as the OrderBy key for nearest-entry searches,
            // and both arguments are cast to int first.
            int Discont = (int)a - (int)b;
            double c = Math.Pow((double)Discont, 2);
            double d = Math.Sqrt(c);
            return (int)d;

        }

        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            // Channel 0x8B is divided by 1000 and read once without retry, so 1250 gives 1.25.
            if (bHWAction)
                m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B) / 1000F;
            return m_GPUSensorVolt;
        }
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                // Channel 0x8A divided by 1000, retried while not positive, for at most seven
                // reads.
                int i = 0;
                do
                {
                    m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A) / 1000F;
                    if (i > 5)
                    {   //test 5 times
                        break;
                    }
                    i++;
                } while (m_CPUSensorVolt <= 0);
            }
            return m_CPUSensorVolt;
        }

        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do
                {// 0.33 Multiper: x2
                    // Channel 0x83 in volts, times 2: a raw 1650 gives 3.30.
                    m_33SensorVolt = (Class_PELRAVELSuperIOService.hw_GetnVolt(0x83) / 1000F) * 2;
                    if (i > 5)
                    {   //test 5 times
                        break;
                    }
                    i++;
                } while (m_33SensorVolt <= 0);
            }
            return m_33SensorVolt;
        }

        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do
                {// 5 Multiper: x5
                    // Channel 0x81 in volts, times 5: a raw 1000 gives 5.0.
                    m_5SensorVolt = (Class_PELRAVELSuperIOService.hw_GetnVolt(0x81) / 1000F) * 5;
                    if (i > 5)
                    {   //test 5 times
                        break;
                    }
                    i++;
                } while (m_5SensorVolt <= 0);
            }
            return m_5SensorVolt;
        }

        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do
                {//12 Multiper: x12
                    // Channel 0x84 in volts, times 12: a raw 1000 gives 12.0.
                    m_12SensorVolt = (Class_PELRAVELSuperIOService.hw_GetnVolt(0x84) / 1000F) * 12;
                    if (i > 5)
                    {   //test 5 times
                        break;
                    }
                    i++;
                } while (m_12SensorVolt <= 0);
            }
            return m_12SensorVolt;
        }
        #region Build Voltage Array

        //1:Vcore
        private void buildVolTable1()
        {
            // 1841 entries from 120000 to 304000 in steps of 100, that is 1.2 V to 3.04 V in 1 mV
            // steps. i × 184000 / 1840 divides exactly because 184000 / 1840 = 100. There is no
            // Auto entry.
            for (int i = 0; i <= 1840; i++)
            {
                vt.Vol1ToSMBVal.Add(i);
                vt.Vol1.Add(120000 + Math.Abs(i * 184000 / 1840));
            }

        }
        //2:Vccin
        private void buildVolTable2()
        {
            // Position 0 is the Auto entry -1, which getVolCount shows as Auto and setVol1 sends
            // as 0. It is followed by 1301 values from 80000 to 210000 in steps of 100, so a value
            // v sits at position 1 + (v - 80000) / 100.
            long OffsetR = 1300;
            long OffsetP = 210000;
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);
            for (int i = 0; i <= OffsetR; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(80000 + Math.Abs(i * (OffsetP - 80000) / OffsetR));
            }
        }
        //3:Ring
        private void buildVolTable3()
        {
            // Same layout as Vol2: Auto at position 0, then 80000 to 210000 in steps of 100.
            long OffsetR = 1300;
            long OffsetP = 210000;
            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);
            for (int i = 0; i <= OffsetR; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(80000 + Math.Abs(i * (OffsetP - 80000) / OffsetR));
            }
        }
        //4:VCCSA
        private void buildVolTable4()
        {
            // Two runs. Raw bytes 163 down to 129 give 70000 up to 104000 in steps of 1000. Raw
            // bytes 0 to 127 then give 105000 to 232000. Each Vol4ToSMBVal entry is the byte
            // setVol writes for that position, so position 1 is raw 162 and 71000.
            int i = 163;
            while (i >= 129)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(70000 + Math.Abs((i - 163) * 34000 / (129 - 163)));
                i--;
            }
            i = 0;
            while (i <= 127)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(105000 + Math.Abs(i * 127000 / 127));
                i++;
            }
        }
        //4:PCH1.05V
        private void buildVolTable5()
        {
            // Raw 198 down to 129 gives 80000 to 149000, and raw 0 to 127 gives 150000 to 277000,
            // so position 70 holds raw 0 and 150000.
            int i = 198;
            while (i >= 129)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(80000 + Math.Abs((i - 198) * 69000 / (129 - 198)));
                i--;
            }
            i = 0;
            while (i <= 127)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(150000 + Math.Abs(i * 127000 / 127));
                i++;
            }
        }
        //5:CPU 1.5V IMC
        private void buildVolTable6()
        {
            // Raw 254 down to 129 gives 24000 to 149000, and raw 0 to 127 gives 150000 to 277000,
            // so position 126 holds raw 0.
            int i = 254;
            while (i >= 129)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(24000 + Math.Abs((i - 254) * 125000 / (129 - 254)));
                i--;
            }
            i = 0;
            while (i <= 127)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(150000 + Math.Abs(i * 127000 / 127));
                i++;
            }
        }

        //12:Vcore1 
        private void buildVolOffsetTable1()
        {
            // 991 offsets from 0 to 99000 in steps of 100. The SMBVal list only records the index.
            // The five tables below are built the same way, which keeps positions interchangeable
            // across offset items.
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100);
            }
        }

        //13:ring 
        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100);
            }
        }

        //14:gt
        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100);
            }
        }

        //15:sa
        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100);
            }
        }

        //16:VccIO
        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100);
            }
        }

        //17:VccIO
        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100);
            }
        }
        /// <summary>
        /// Runs concurrently for the item ids from the constructor's Parallel.For. Voltage tables
        /// are built only when the item's SystemInfor text is non-empty and stay empty otherwise.
        /// Items 15 to 17 rely on the DDRRef table built by case 14, and ids 1, 2, 13 and 21 to 23
        /// build nothing.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case 0://IGD Freq
                    // The Count checks make cases 0, 4 and 5 fill their tables only once, so a
                    // repeated call does not duplicate them. Case 6 has no such check.
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref this.vt.GPURatio);
                    break;

                case 3://CPU Mode
                    // This order gives the CMOS PLL bits their text: 0 is Auto, 1 is Disabled and
                    // 2 is Enabled.
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case 4://Ring Ratio
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref this.vt.RingRatio);
                    break;
                case 5://cpu clock
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref this.vt.Multiplier, true);
                    break;
                case 6://fsb 
                    this.CPU.BuildFSBTable(ref this.vt.FSB);
                    break;
                case 7://CPU VIN
                    if (SystemInfor(7, 0) != "")
                        buildVolTable1();
                    break;
                case 8://CPU core1
                    if (SystemInfor(8, 0) != "")
                        buildVolTable2();
                    break;
                case 9://Ring
                    if (SystemInfor(9, 0) != "")
                        buildVolTable3();
                    break;
                case 10://VCCSA
                    if (SystemInfor(10, 0) != "")
                        buildVolTable4();
                    break;
                case 11://1.05 PCH VCC
                    if (SystemInfor(11, 0) != "")
                        buildVolTable5();
                    break;
                case 12://1.50 DIMM VDD
                    if (SystemInfor(12, 0) != "")
                        buildVolTable6();
                    break;
                case 14:
                    if (SystemInfor(14, 0) != "")
                        buildRefVolTable();
                    break;
                case 18://DRAMVTT
                    if (SystemInfor(18, 0) != "")
                        buildRefVolTable5();
                    break;
                case 19://DRAM2
                    if (SystemInfor(19, 0) != "")
                        buildRefVolTable6();
                    break;
                case 20://VTT2
                    if (SystemInfor(20, 0) != "")
                        buildRefVolTable7();
                    break;
                case 24:
                    if (SystemInfor(24, 0) != "")
                        buildVolOffsetTable1();
                    break;
                case 25:
                    if (SystemInfor(25, 0) != "")
                        buildVolOffsetTable2();
                    break;
                case 26:
                    if (SystemInfor(26, 0) != "")
                        buildVolOffsetTable3();
                    break;
                case 27:
                    if (SystemInfor(27, 0) != "")
                        buildVolOffsetTable4();
                    break;
                case 28:
                    if (SystemInfor(28, 0) != "")
                        buildVolOffsetTable5();
                    break;
                case 29:
                    if (SystemInfor(29, 0) != "")
                        buildVolOffsetTable6();
                    break;

                case 60:  //Phase1
                    // Position 0 is Auto and position 1 is Disable. getPhase indexes csPhase2To6
                    // with the phase code shifted right by four.
                    this.csPhase1.Add("Auto");
                    this.csPhase1.Add("Disable");
                    break;
                case 61:  //Phase2
                    this.csPhase2To6.Add("Auto");
                    this.csPhase2To6.Add("Disable");
                    break;
                case 30://CPUFanSpeed 
                    string s;
                    // 50 entries from 100 rpm to 5000 rpm, so position p stands for (p + 1) × 100
                    // rpm.
                    for (int i = 1; i <= 50; i++)
                    {
                        s = (i * 100) + " rpm";
                        this.csFanThreshold.Add(s);
                    }
                    break;
                case 53://CPUFan
                case 54://CPU2Fan
                    lock (this.csFanCtl)
                    {
                        if (this.csFanCtl.Count == 0)
                        {
                            // The four steps follow the pos order of setFanControl and
                            // FanControlPosToValue, so position 2 means 50 %.
                            this.csFanCtl.Add("100");
                            this.csFanCtl.Add("75");
                            this.csFanCtl.Add("50");
                            this.csFanCtl.Add("25");
                        }
                    }
                    break;
                case 1://GPUFrequency
                case 2://GPUVolt
                case 13://DDRVREF
                case 15:
                case 16:
                case 17:
                case 21://CPU2Volt
                case 22://SA2Volt
                case 23://VCCIO2Volt
                    break;
            }
        }

        /// <summary>
        /// Two runs in steps of 500. Raw 126 down to 0 gives 12000 up to 75000, and raw 129 up to
        /// 254 gives 75500 up to 138000. Raw 127 and 128 have no entry. The resulting 253 values
        /// serve items 14 to 17.
        /// </summary>
        private void buildRefVolTable()
        {
            int i = 500;
            int m = 126;
            while (m >= 0)
            {
                vt.DDRRefToSMBVal.Add((byte)m);
                vt.DDRRef.Add(12000 + (126 - m) * i);
                m--;
            }
            m = 129;
            while (m <= 254)
            {
                vt.DDRRefToSMBVal.Add((byte)m);
                vt.DDRRef.Add(75500 + (m - 129) * i);
                m++;
            }
        }

        private void buildRefVolTable5()
        {
            // Same layout as Vol2: the Auto entry -1 at position 0, then 80000 to 210000 in steps
            // of 100.
            long OffsetR = 1300;
            long OffsetP = 210000;
            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);
            for (int i = 0; i <= OffsetR; i++)
            {
                vt.DDRRef5ToSMBVal.Add(i);
                vt.DDRRef5.Add(80000 + Math.Abs(i * (OffsetP - 80000) / OffsetR));
            }
        }

        private void buildRefVolTable6()
        {
            // Raw 0 to 127 maps to 180000 to 307000 in steps of 1000.
            int i;
            for (i = 0; i <= 127; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(180000 + Math.Abs(i * 127000 / 127));
            }
        }

        private void buildRefVolTable7()
        {
            // Raw 0 to 127 maps to 90000 to 217000 in steps of 1000.
            int i = 0;
            for (i = 0; i <= 127; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(90000 + Math.Abs(i * 127000 / 127));
            }
        }


        #endregion
        /// <summary>
        /// 0.01 temp
        /// 0.02 pwmout
        /// 0.03 fan
        /// 0.04 volt
        /// 0.05 drmos
        /// 0.06 spread
        /// </summary>
        /// <param name="Type"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public override int getIndexFromMBTable(int Type, byte result)
        {
            return 0;
        }

        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            // Thread.CurrentThread.Join with a timeout cannot finish early on the calling thread,
            // so each pass of the loop is a 50 ms sleep until no fan write is running.
            while (this.bsetFanControl)
                Thread.CurrentThread.Join(50);

            int ret = 0;
            // Fan ids map to control channels 53 → 0x3, 54 → 0x1, 55 → 0x13, 56 → 0x11, 57 → 0x15
            // and 58 → 0x1. An unknown id returns 0 and leaves CPUFanSpeed untouched.
            switch (Fan)
            {
                case 53:
                    ret = Class_PELRAVELSuperIOService.hw_getnFanControl(0x3, ref CPUFanSpeed);
                    break;
                case 54:
                    ret = Class_PELRAVELSuperIOService.hw_getnFanControl(0x1, ref CPUFanSpeed);
                    break;
                case 55:
                    ret = Class_PELRAVELSuperIOService.hw_getnFanControl(0x13, ref CPUFanSpeed);
                    break;
                case 56:
                    ret = Class_PELRAVELSuperIOService.hw_getnFanControl(0x11, ref CPUFanSpeed);
                    break;
                case 57:
                    ret = Class_PELRAVELSuperIOService.hw_getnFanControl(0x15, ref CPUFanSpeed);
                    break;
                case 58:
                    ret = Class_PELRAVELSuperIOService.hw_getnFanControl(0x1, ref CPUFanSpeed);
                    break;
            }
            return ret;
        }

        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            // Reads entries 45 to 49 of DefaultValue: 54 and 58 both use 45, 53 uses 46, 56 uses
            // 47, 55 uses 48 and 57 uses 49. An unknown id returns 0.
            int dRet = 0;
            switch (Fan)
            {
                case 53:
                    dRet = this.DefaultValue[46];
                    break;
                case 54:
                    dRet = this.DefaultValue[45];
                    break;
                case 55:
                    dRet = this.DefaultValue[48];
                    break;
                case 56:
                    dRet = this.DefaultValue[47];
                    break;
                case 57:
                    dRet = this.DefaultValue[49];
                    break;
                case 58:
                    dRet = this.DefaultValue[45];
                    break;
            }
            return dRet;
        }

        public override void setFanControl(int Fan, int pos)
        {
            // Raised before the writes so that fan readers wait or return cached values while the
            // registers change. It is cleared after the last write.
            bsetFanControl = true;

            int fantemp1 = 0;
            int fanpwm1 = 0;

            // pos becomes a percentage and an 8-bit duty of 255 × percent / 100, truncated: 75 %
            // is 191, 50 % is 127 and 25 % is 63. Any other pos falls back to 50 %.
            switch (pos)
            {
                case 0://100%
                    fantemp1 = 100;
                    fanpwm1 = 255;
                    break;
                case 1://75%
                    fantemp1 = 75;
                    fanpwm1 = 191;
                    break;
                case 2://50%
                    fantemp1 = 50;
                    fanpwm1 = 127;
                    break;
                case 3://25%
                    fantemp1 = 25;
                    fanpwm1 = 63;
                    break;
                default://50%
                    fantemp1 = 50;
                    fanpwm1 = 127;
                    break;
            }
            // The fan id selects the hw_* channel: 53 → 2, 54 and 58 → 1, 55 → 8, 56 → 3 and 57 →
            // 9. getFanTempControl2 and setFanTempControl2 use the same numbers.
            switch (Fan)
            {
                case 53:
                    // Each channel gets the same sequence: registers 2, 53, 54 and 55, with the
                    // duty going to 55, followed by a curve write that repeats the percentage in
                    // its first two places. The last argument is 0x79 for the CPU channels and
                    // 0x77 for the others.
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 53, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 54, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 55, fanpwm1);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, (byte)fantemp1, (byte)fantemp1, 0x20, 0x20, 0x20, 0x79);
                    break;
                case 54:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 53, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 54, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 55, fanpwm1);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, (byte)fantemp1, (byte)fantemp1, 0x20, 0x20, 0x20, 0x79);
                    break;
                case 55:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 53, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 54, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 55, fanpwm1);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(8, (byte)fantemp1, (byte)fantemp1, 0x20, 0x20, 0x20, 0x77);
                    break;
                case 56:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 53, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 54, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 55, fanpwm1);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, (byte)fantemp1, (byte)fantemp1, 0x20, 0x20, 0x20, 0x77);
                    break;
                case 57:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 53, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 54, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 55, fanpwm1);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(9, (byte)fantemp1, (byte)fantemp1, 0x20, 0x20, 0x20, 0x77);
                    break;
                case 58:
                    // Id 58 drives the same channel as 54, but writes 0x40 to register 2 where the
                    // other ids write 0x42.
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 53, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 54, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 55, fanpwm1);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, (byte)fantemp1, (byte)fantemp1, 0x20, 0x20, 0x20, 0x77);
                    break;
            }
            bsetFanControl = false;
        }

        public override string FanControlPosToValue(int pos)
        {
            string str = "";
            // pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as
            // setFanControl and csFanCtl.
            int fantemp1 = 100 - pos * 25;
            str = string.Format("{0}", fantemp1);
            str += " %";
            return str;
        }

        public override void getFanTempControl2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed, ref int LowTemp, ref int sLowTemp, ref int sHighTemp, ref int HighTemp, bool HW2 = false)
        {
            while (this.bsetFanControl)
                Thread.CurrentThread.Join(50);

            // Waits for any fan write to finish, then reads registers 39 to 42 as four speed
            // points in percent and registers 33 to 36 as four raw temperatures.
            byte result = 0;
            switch (FanControl)
            {
                case 53: //CPU 1
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 39);
                    // (r / 255 × 1000 + 5) / 10 rounds to the nearest percent: 191 gives 754.0 /
                    // 10 = 75.4, stored as 75, and 255 gives 100.5, stored as 100.
                    MinSpeed = (byte)(((float)result / 255f * 1000f + 5 ) / 10);
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 40);
                    sMinSpeed = (byte)((result / 255f * 1000f + 5 ) / 10);
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 41);
                    sMaxSpeed = (byte)((result / 255f * 1000f + 5 ) / 10);
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 42);
                    MaxSpeed = (byte)((result / 255f * 1000f + 5 ) / 10);

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 33);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 34);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 35);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 36);

                    break;
                case 54: //CPU2
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 39);
                    MinSpeed = (byte)(((float)result / 255f * 1000f + 5 ) / 10);
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 40);
                    sMinSpeed = (byte)((result / 255f * 1000f + 5 ) / 10);
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 41);
                    sMaxSpeed = (byte)((result / 255f * 1000f + 5 ) / 10);
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 42);
                    MaxSpeed = (byte)((result / 255f * 1000f + 5 ) / 10);

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 33);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 34);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 35);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 36);
                    break;
                case 55://Chasiss 1
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 39);
                    MinSpeed = (byte)(((float)result / 255f * 1000f + 5 ) / 10);
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 40);
                    sMinSpeed = (byte)((result / 255f * 1000f + 5 ) / 10);
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 41);
                    sMaxSpeed = (byte)((result / 255f * 1000f + 5 ) / 10);
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 42);
                    MaxSpeed = (byte)((result / 255f * 1000f + 5 ) / 10);

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 33);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 34);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 35);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 36);
                    break;
                case 56://Chasiss 2
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 39);
                    MinSpeed = (byte)(((float)result / 255f * 1000f + 5 ) / 10);
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 40);
                    sMinSpeed = (byte)((result / 255f * 1000f + 5 ) / 10);
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 41);
                    sMaxSpeed = (byte)((result / 255f * 1000f + 5 ) / 10);
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 42);
                    MaxSpeed = (byte)((result / 255f * 1000f + 5 ) / 10);

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 33);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 34);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 35);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 36);
                    break;
                case 57:
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 39);
                    MinSpeed = (byte)(((float)result / 255f * 1000f + 5 ) / 10);
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 40);
                    sMinSpeed = (byte)((result / 255f * 1000f + 5 ) / 10);
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 41);
                    sMaxSpeed = (byte)((result / 255f * 1000f + 5 ) / 10);
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 42);
                    MaxSpeed = (byte)((result / 255f * 1000f + 5 ) / 10);

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 33);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 34);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 35);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 36);
                    break;
            }
        }


        public override void getAutoFan2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed)
        {
            // Channel numbers match setFanControl: 53 → 2, 54 → 1, 55 → 8, 56 → 3 and 57 → 9.
            // Other ids leave the references unchanged.
            switch (FanControl)
            {
                case 53://CPU 1
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(2, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case 54://CPU 2
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case 55://CHASSIS 1
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(8, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case 56://CHASSIS 2
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(3, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case 57://CHASSIS 3
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(9, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
            }
        }

        public override void getDefaultFanTempControl2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed, ref int LowTemp, ref int sLowTemp, ref int sHighTemp, ref int HighTemp, bool HW2 = false)
        {
            // Applies the same percent conversion to saved defaults. Each fan has a block of eight
            // DefaultValue entries, four speeds then four temperatures: 1–8 for 54, 10–17 for 53,
            // 19–26 for 56, 28–35 for 55 and 37–44 for 57. Ids outside 53 to 57 leave the
            // references unchanged.
            byte result = 0;
            switch (FanControl)
            {
                case 53: //CPU 1
                    result = (byte)DefaultValue[10];
                    MinSpeed = (byte)(((float)result / 255f * 1000f + 5 ) / 10);
                    result = (byte)DefaultValue[11];
                    sMinSpeed = (byte)(((float)result / 255f * 1000f + 5 ) / 10);
                    result = (byte)DefaultValue[12];
                    sMaxSpeed = (byte)(((float)result / 255f * 1000f + 5 ) / 10);
                    result = (byte)DefaultValue[13];
                    MaxSpeed = (byte)(((float)result / 255f * 1000f + 5 ) / 10);

                    LowTemp = (byte)DefaultValue[14];
                    sLowTemp = (byte)DefaultValue[15];
                    sHighTemp = (byte)DefaultValue[16];
                    HighTemp = (byte)DefaultValue[17];

                    break;
                case 54: //CPU2
                    result = (byte)DefaultValue[1];
                    MinSpeed = (byte)(((float)result / 255f * 1000f + 5 ) / 10);
                    result = (byte)DefaultValue[2];
                    sMinSpeed = (byte)(((float)result / 255f * 1000f + 5 ) / 10);
                    result = (byte)DefaultValue[3];
                    sMaxSpeed = (byte)(((float)result / 255f * 1000f + 5 ) / 10);
                    result = (byte)DefaultValue[4];
                    MaxSpeed = (byte)(((float)result / 255f * 1000f + 5 ) / 10);

                    LowTemp = (byte)DefaultValue[5];
                    sLowTemp = (byte)DefaultValue[6];
                    sHighTemp = (byte)DefaultValue[7];
                    HighTemp = (byte)DefaultValue[8];
                    break;
                case 55://Chasiss 1
                    result = (byte)DefaultValue[28];
                    MinSpeed = (byte)(((float)result / 255f * 1000f + 5 ) / 10);
                    result = (byte)DefaultValue[29];
                    sMinSpeed = (byte)(((float)result / 255f * 1000f + 5 ) / 10);
                    result = (byte)DefaultValue[30];
                    sMaxSpeed = (byte)(((float)result / 255f * 1000f + 5 ) / 10);
                    result = (byte)DefaultValue[31];
                    MaxSpeed = (byte)(((float)result / 255f * 1000f + 5 ) / 10);

                    LowTemp = (byte)DefaultValue[32];
                    sLowTemp = (byte)DefaultValue[33];
                    sHighTemp = (byte)DefaultValue[34];
                    HighTemp = (byte)DefaultValue[35];
                    break;
                case 56://Chasiss 2
                    result = (byte)DefaultValue[19];
                    MinSpeed = (byte)(((float)result / 255f * 1000f + 5 ) / 10);
                    result = (byte)DefaultValue[20];
                    sMinSpeed = (byte)(((float)result / 255f * 1000f + 5 ) / 10);
                    result = (byte)DefaultValue[21];
                    sMaxSpeed = (byte)(((float)result / 255f * 1000f + 5 ) / 10);
                    result = (byte)DefaultValue[22];
                    MaxSpeed = (byte)(((float)result / 255f * 1000f + 5 ) / 10);

                    LowTemp = (byte)DefaultValue[23];
                    sLowTemp = (byte)DefaultValue[24];
                    sHighTemp = (byte)DefaultValue[25];
                    HighTemp = (byte)DefaultValue[26];
                    break;
                case 57:
                    result = (byte)DefaultValue[37];
                    MinSpeed = (byte)(((float)result / 255f * 1000f + 5 ) / 10);
                    result = (byte)DefaultValue[38];
                    sMinSpeed = (byte)(((float)result / 255f * 1000f + 5 ) / 10);
                    result = (byte)DefaultValue[39];
                    sMaxSpeed = (byte)(((float)result / 255f * 1000f + 5 ) / 10);
                    result = (byte)DefaultValue[40];
                    MaxSpeed = (byte)(((float)result / 255f * 1000f + 5 ) / 10);

                    LowTemp = (byte)DefaultValue[41];
                    sLowTemp = (byte)DefaultValue[42];
                    sHighTemp = (byte)DefaultValue[43];
                    HighTemp = (byte)DefaultValue[44];
                    break;
            }
        }

        public override void setFanTempControl2(int FanControl, int MinSpeed, int sMinSpeed, int sMaxSpeed, int MaxSpeed, int LowTemp, int sLowTemp, int sHighTemp, int HighTemp, bool HW2 = false)
        {
            // Brackets the whole sequence with bsetFanControl. Each channel gets mode 0x42 in
            // register 2, then the eight curve bytes, then 101 in register 53, a 150 ms pause, and
            // 0 in register 54. Values are cast to byte, so 300 wraps to 44.
            bsetFanControl = true;
            switch (FanControl)
            {
                case 53:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, (byte)MinSpeed, (byte)sMinSpeed, (byte)sMaxSpeed, (byte)MaxSpeed, (byte)LowTemp, (byte)sLowTemp, (byte)sHighTemp, (byte)HighTemp, 0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 53, 101);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 54, 0);
                    break;
                case 54:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, (byte)MinSpeed, (byte)sMinSpeed, (byte)sMaxSpeed, (byte)MaxSpeed, (byte)LowTemp, (byte)sLowTemp, (byte)sHighTemp, (byte)HighTemp, 0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 53, 101);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 54, 0);
                    break;
                case 55:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(8, (byte)MinSpeed, (byte)sMinSpeed, (byte)sMaxSpeed, (byte)MaxSpeed, (byte)LowTemp, (byte)sLowTemp, (byte)sHighTemp, (byte)HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 53, 101);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 54, 0);
                    break;
                case 56:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, (byte)MinSpeed, (byte)sMinSpeed, (byte)sMaxSpeed, (byte)MaxSpeed, (byte)LowTemp, (byte)sLowTemp, (byte)sHighTemp, (byte)HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 53, 101);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 54, 0);
                    break;
                case 57:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(9, (byte)MinSpeed, (byte)sMinSpeed, (byte)sMaxSpeed, (byte)MaxSpeed, (byte)LowTemp, (byte)sLowTemp, (byte)sHighTemp, (byte)HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 53, 101);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 54, 0);
                    break;
            }
            bsetFanControl = false;
        }

        public override void setAutoFan()
        {
            // Both automatic-fan calls go straight to the hw_* service.
            Class_PELRAVELSuperIOService.hw_setnAutoFan();
        }

        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd();
        }
        public override bool GetFanMode(int Fan)
        {
            int d2E = 0;
            int d2B = 0;
            int d28 = 0;
            int d29 = 0;
            int d2A = 0;
            int d2C = 0;
            // Returns false when the four speed points in registers 39 to 42 are all equal, and
            // true otherwise. For id 58 it is false when the high nibble of register 2 is 0 or
            // register 36 of channel 1 is below 40. Unknown ids return true.
            switch (Fan)
            {
                case 53://CPU 1
                    d28 = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 39);
                    d29 = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 40);
                    d2A = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 41);
                    d2C = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 42);
                    if (d28 == d29 && d29 == d2A && d2A == d2C)
                        return false;
                    break;
                case 54://CPU 2
                    d28 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 39);
                    d29 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 40);
                    d2A = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 41);
                    d2C = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 42);
                    if (d28 == d29 && d29 == d2A && d2A == d2C)
                        return false;
                    break;
                case 55://CHASSIS 1
                    d28 = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 39);
                    d29 = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 40);
                    d2A = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 41);
                    d2C = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 42);
                    if (d28 == d29 && d29 == d2A && d2A == d2C)
                        return false;
                    break;
                case 56://CHASSIS 2
                    d28 = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 39);
                    d29 = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 40);
                    d2A = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 41);
                    d2C = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 42);
                    if (d28 == d29 && d29 == d2A && d2A == d2C)
                        return false;
                    break;
                case 57:
                    d28 = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 39);
                    d29 = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 40);
                    d2A = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 41);
                    d2C = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 42);
                    if (d28 == d29 && d29 == d2A && d2A == d2C)
                        return false;
                    break;
                case 58://Cooler
                    d2E = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 2);
                    d2B = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 36);
                    if ((d2E & 0xF0) == 0x00 || d2B < 40)
                        return false;
                    break;
            }
            return true;
        }
        public override bool GetDefaultFanMode(int Fan)
        {
            int d2E = 0;
            int d2B = 0;
            int d28 = 0;
            int d29 = 0;
            int d2A = 0;
            int d2C = 0;
            // Runs the same test on saved defaults, using the blocks of getDefaultFanTempControl2.
            // For id 58, entry 0 takes the place of register 2, and entry 8, the last temperature
            // of channel 1's block, takes the place of register 36, which getFanTempControl2 reads
            // as HighTemp.
            switch (Fan)
            {
                case 53://CPU 1
                    d28 = DefaultValue[10];
                    d29 = DefaultValue[11];
                    d2A = DefaultValue[12];
                    d2C = DefaultValue[13];
                    if (d28 == d29 && d29 == d2A && d2A == d2C)
                        return false;
                    break;
                case 54://CPU 2
                    d28 = DefaultValue[1];
                    d29 = DefaultValue[2];
                    d2A = DefaultValue[3];
                    d2C = DefaultValue[4];
                    if (d28 == d29 && d29 == d2A && d2A == d2C)
                        return false;
                    break;
                case 55://CHASSIS 1
                    d28 = DefaultValue[28];
                    d29 = DefaultValue[29];
                    d2A = DefaultValue[30];
                    d2C = DefaultValue[31];
                    if (d28 == d29 && d29 == d2A && d2A == d2C)
                        return false;
                    break;
                case 56://CHASSIS 2
                    d28 = DefaultValue[19];
                    d29 = DefaultValue[20];
                    d2A = DefaultValue[21];
                    d2C = DefaultValue[22];
                    if (d28 == d29 && d29 == d2A && d2A == d2C)
                        return false;
                    break;
                case 57:
                    d28 = DefaultValue[37];
                    d29 = DefaultValue[38];
                    d2A = DefaultValue[39];
                    d2C = DefaultValue[40];
                    if (d28 == d29 && d29 == d2A && d2A == d2C)
                        return false;
                    break;
                case 58://Cooler
                    d2E = DefaultValue[0];
                    d2B = DefaultValue[8];
                    if ((d2E & 0xF0) == 0x00 || d2B < 40)
                        return false;
                    break;
            }
            return true;
        }
        /// <summary>
        /// Power Card Voltage
        /// </summary>
        /// <param name="pw"></param>
        /// <returns></returns>
        public override double getPowerCardValue(int pw)
        {
            bool blockStatus = false;
            return 0;
        }

        public override string getPowerCardVoltValue(int pw)
        {
            string sRet = "";
            double ptr = getPowerCardValue(pw);
            // Scales the raw card value by 8 and prints four decimals, so 0.4125 shows as 3.3000.
            sRet = (ptr * 8).ToString("#0.0000");
            return sRet;
        }

        public override string getPowerCardAmpValue()
        {
            double idata = 0;
            double idata1 = 0;
            double idata2 = 0;

            idata = getPowerCardValue((byte)POWERCARD.V1); //3.3
            idata1 = getPowerCardValue((byte)POWERCARD.V2); //5.0voltage 
            idata2 = getPowerCardValue((byte)POWERCARD.V3); //12.0voltage 

            // Each rail reading is scaled by 8 and turned into amps by its own linear formula. The
            // 3.3 V rail divides by 54.214 and adds 1, the 5 V rail divides by 52.56959, and the
            // 12 V rail subtracts 80.832, divides by 88.9467 and adds 1. The three results are
            // summed and printed as 00.00 A.
            idata = (((double)(idata * 8) / 54.214) + 1);
            idata1 = (((double)(idata1 * 8)) / 52.56959);
            idata2 = (((double)(idata2 * 8) - 80.832) / 88.9467) + 1;

            double dRet = idata + idata1 + idata2;
            string s = string.Format("{0:00.00} A", dRet);
            return s;
        }

        public override string getPowerCardWattValue()
        {
            double idata = 0;
            double idata1 = 0;
            double idata2 = 0;
            double idataTotal = 0;
            idata = getPowerCardValue((int)POWERCARD.V1); //3.3voltage   
            idata1 = getPowerCardValue((int)POWERCARD.V2); //5.0voltage 
            idata2 = getPowerCardValue((int)POWERCARD.V3); //12.0voltage 

            // Uses the same per-rail formulas as getPowerCardAmpValue, with each current
            // multiplied by its nominal 3.3, 5 or 12 V before summing.
            idata = (((double)(idata * 8) / 54.214) + 1) * 3.3;
            idata1 = (((double)(idata1 * 8)) / 52.56959) * 5;
            idata2 = (((double)(idata2 * 8) - 80.832) / 88.9467 + 1) * 12;

            idataTotal = idata + idata1 + idata2;
            String s = String.Format("{0:00.00} W", idataTotal);
            return s;
        }

        public override string getPowerCardWattValue(int  pw)
        {
            double idata = 0;
            idata = getPowerCardValue(pw); 
            // A reading of 0 or below gives 0 W without running any formula. Cases 32 to 34 are
            // the POWERCARD values 0x20 to 0x22.
            if (idata > 0)
            switch (pw)
            {   
                case 32://3.3voltage   
                    idata = (((double)(idata * 8) / 54.214) + 1) * 3.3;
                    break;
                case 33: //5.0voltage 
                    idata = ( (double)(idata * 8) / 52.56959) * 5;
                    break;
                case 34: //12.0voltage 
                    idata = (((double)(idata * 8) - 80.832) / 88.9467 + 1) * 12;
                    break;
            }
            else
                idata = 0;
            string s = String.Format("{0:00.00} W", idata);
            return s;
        }

        public override int getGPMode()
        {
            return this.GPMode;
        }

        public override void setGPMode(int _mode)
        {
            this.GPMode = _mode;
        }
        public override void runGPMode()
        {
            // Mode 0 writes the value parsed from SystemInfor(68, 8) to phase 60 and 1 to items 61
            // to 65, while modes 1 and 2 write 0 to all six. Each mode then writes the VTT item
            // found in the constructor again, mode 2 at one table position lower, and only when
            // vttVol and vtt were found. Any other mode does nothing.
            switch (this.GPMode)
            {
                case 0:
                    //Phase
                    if (SystemInfor(60, 0) != "")
                        setPhase(60, (int)Convert.ToDouble(SystemInfor(68, 8)));
                    if (SystemInfor(61, 0) != "")
                        setPhase(61, 1);
                    if (SystemInfor(62, 0) != "")
                        setPhase(62, 1);
                    if (SystemInfor(63, 0) != "")
                        setPhase(63, 1);
                    if (SystemInfor(64, 0) != "")
                        setPhase(64, 1);
                    if (SystemInfor(65, 0) != "")
                        setPhase(65, 1);
                    //Voltage
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;
                case 1:
                    //Phase
                    if (SystemInfor(60, 0) != "")
                        setPhase(60, 0);
                    if (SystemInfor(61, 0) != "")
                        setPhase(61, 0);
                    if (SystemInfor(62, 0) != "")
                        setPhase(62, 0);
                    if (SystemInfor(63, 0) != "")
                        setPhase(63, 0);
                    if (SystemInfor(64, 0) != "")
                        setPhase(64, 0);
                    if (SystemInfor(65, 0) != "")
                        setPhase(65, 0);
                    //Voltage
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;
                case 2:
                    //Phase
                    if (SystemInfor(60, 0) != "")
                        setPhase(60, 0);
                    if (SystemInfor(61, 0) != "")
                        setPhase(61, 0);
                    if (SystemInfor(62, 0) != "")
                        setPhase(62, 0);
                    if (SystemInfor(63, 0) != "")
                        setPhase(63, 0);
                    if (SystemInfor(64, 0) != "")
                        setPhase(64, 0);
                    if (SystemInfor(65, 0) != "")
                        setPhase(65, 0);
                    //Voltage
                    if (vttVol >= 0 && vtt >= 1)
                        setVol(vttVol, vtt - 1);
                    break;
            }
        }

        public override double getPowerSaving(bool bHWAction = false)
        {
            int iout = (int)this.getIout(bHWAction);
            if (iout > 100)
                iout = 90;
            //Efficiency 
            double dout = this.getEfficiency(bHWAction);
            Random rdm = new Random();
            int iEffi = rdm.Next(1, 10);

            if (dout < 0)
                dout = 2 / iEffi;
            return dout;
        }

        public override string getPowerSavingValue()
        {
            string sVal = "";

            // Formats with one decimal and at least two integer digits, so 5.2 becomes "05.2 %".
            sVal = String.Format("{0:00.0} %", getPowerSaving());
            return sVal;
        }
        /// <summary>
        /// OC MODE
        /// 0 : Default
        /// 1 : ByPass
        /// 2 : 2Phase->1 Phase
        /// </summary>
        /// <param name="_mode"></param>
        /// <returns></returns>
        public override void setOCMode(int _mode)
        {
            this.OCMode = _mode;
        }

        public override int getOCMode()
        {
            return this.OCMode;
        }

        public override bool checkOCGenie(bool bHWAction = false)
        {
            bool bRet = false;
            if (bHWAction)
            {
                m_OCGenie = 0;
                bRet = (m_OCGenie == 0x01 ? 0 : 1) != 0;
            }
            return bRet;
        }

        #region LED


        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            // Only LED 68 reads hardware: it enables GPIO 5 bit 1 and reads its output. The other
            // LEDs set their flag to true when their item text exists. The negated flag is
            // returned, so a low output reads back as true.
            bool dled = false;
            switch (LED)
            {
                case 67:// CPU Phase LED1
                    if (bHWAction)
                    {
                        if (SystemInfor(67, 0) != "")
                        {
                            this.m_Led1 = true;
                        }
                    }
                    dled = !this.m_Led1;
                    break;
                case 68:// CPU Phase LED2
                    if (bHWAction)
                    {
                        if (SystemInfor(68, 0) != "")
                        {
                            this.Class_PELRAVELSuperIOService.hw_enableGPIO(5, 1);
                            m_Led2 = Convert.ToBoolean( this.Class_PELRAVELSuperIOService.hw_getOutputGPIO(5,1));
                        }
                    }
                    dled = !this.m_Led2;
                    break;
                case 69:// CPU Phase LED3
                    if (bHWAction)
                    {
                        if (SystemInfor(69, 0) != "")
                        {
                            this.m_Led3 = true;
                        }
                    }
                    dled = !this.m_Led3;
                    break;
                case 70:// CPU Phase LED4
                    if (bHWAction)
                    {
                        if (SystemInfor(70, 0) != "")
                        {
                            this.m_Led4 = true;
                        }
                    }
                    dled = !this.m_Led4;
                    break;
                case 71:// CPU Phase LED5
                    if (bHWAction)
                    {
                        if (SystemInfor(71, 0) != "")
                        {
                            this.m_Led5 = true;
                        }
                    }
                    dled = !this.m_Led5;
                    break;
                case 72:// CPU Phase LED6
                    if (bHWAction)
                    {
                        if (SystemInfor(72, 0) != "")
                        {
                            this.m_Led6 = true;
                        }
                    }
                    dled = !this.m_Led6;
                    break;
                case 73:// CPU Phase LED7
                    if (bHWAction)
                    {
                        if (SystemInfor(73, 0) != "")
                        {
                            this.m_Led7 = true;
                        }
                    }
                    dled = !this.m_Led7;
                    break;
            }
            return dled;
        }

        public override void setPhaseLED(int LED, bool ON)
        {
            // Only LED 68 writes: ON drives GPIO 5 bit 1 to 0 and off drives it to 1. This matches
            // getPhaseLED, which reports true for a low output.
            switch (LED)
            {
                case 67:  //CPU Phase LED1
                    if (SystemInfor(67, 0) != "")
                    {
                    }
                    break;
                case 68:  //CPU Phase LED2
                    if (SystemInfor(68, 0) != "")
                    {
                        // Set power LED
                        this.Class_PELRAVELSuperIOService.hw_setOutputGPIO(5, 1, ON ? 0 : 1, -1, -1, -1);
                    }
                    break;
                case 69:  //CPU Phase LED3
                    if (SystemInfor(69, 0) != "")
                    {
                    }
                    break;
                case 70:  //CPU Phase LED4
                    if (SystemInfor(70, 0) != "")
                    {
                    }
                    break;
                case 71:  //CPU Phase LED5
                    if (SystemInfor(71, 0) != "")
                    {
                    }
                    break;
                case 72:  //CPU Phase LED6
                    if (SystemInfor(72, 0) != "")
                    {
                    }
                    break;
                case 73:  //CPU Phase LED7
                    if (SystemInfor(73, 0) != "")
                    {
                    }
                    break;
            }
        }

        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double dvlaue;
            // Two quadratic formulas split at 128, with the result truncated to int. Example: 100
            // gives -13 + 88.32 + 60.623 = 135.943, returned as 135.
            if (MOSTemp < 128)
                dvlaue = (-0.0013 * MOSTemp * MOSTemp + 0.8832 * MOSTemp + 60.623);
            else
                dvlaue = (-0.0029 * MOSTemp * MOSTemp - 0.1207 * MOSTemp + 111.63);
            return (int)dvlaue;
        }
        #endregion

        #region Over Current Usage

        /// <summary>
        /// Get Input Current Usage
        /// </summary>
        /// <param name="bHWAction"></param>
        /// <returns></returns>
        public override double getIin(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(this.m_Vin, 0);
        }

        public override double getIout(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(this.m_Iout, 0);
        }
        #endregion

        #region OUT OC Usage

        /// <summary>
        /// To read power in volt
        /// </summary>
        /// <param name="bHWAction"></param>
        /// <returns></returns>
        public override double getVin(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(this.m_Vin, 0);
        }

        public override double getVout(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(this.m_Vout, 0);
        }

        /// <summary>
        /// Get Power
        /// </summary>
        /// <param name="bHWAction"></param>
        /// <returns></returns>
        public override double getPin(bool bHWAction = false)
        {
            return this.getVin(bHWAction) * this.getIin(bHWAction);
        }

        public override double getPout(bool bHWAction = false)
        {
            return this.getIout(bHWAction) * this.getVout(bHWAction);
        }

        public override double getEfficiency(bool bHWAction = false)
        {
            double deffi = 0;
            double input = this.getPin(bHWAction);
            double output = this.getPout(bHWAction);
            // Output power over input power as a percentage. A result above 100 is reported as 90
            // and a negative one as 0, so Pout 45 over Pin 50 gives 90.
            deffi = output / input * 100;
            if (deffi > 100)
                deffi = 90;
            return Math.Max(deffi, 0);
        }

        public override string getPoutValue()
        {
            string sRet = "";
            // Formats with three decimals and two integer digits, so 3.5 becomes "03.500 W".
            sRet = String.Format("{0:00.000} W", getPout());
            return sRet;
        }

        public override string getEfficiencyValue()
        {
            string sRet = "";
            sRet = String.Format("{0:00.0} %", getEfficiency());
            return sRet;
        }
        #endregion
        #region Phase

        public override bool checkCPUAutoPhase()
        {
            // The uP1618 answer depends on apsconfig, passed here together with address 0x8A.
            return this.uP1618.checkCPUAutoPhase(0x8A, this.apsconfig);
        }

        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int ret = 0;
            // With bHWAction false, the cached codes are used. For item 60, the text is the low
            // nibble of the code followed by " phase". For items 61 to 65, the code shifted right
            // by four indexes csPhase2To6.
            switch (Phase)
            {
                case 60:
                    if (bHWAction)
                    {
                        if (SystemInfor(60, 0) != "")
                            this.m_Phase1 = getPhase1();
                    }
                    ret = m_Phase1;
                    sPhase = Convert.ToString(ret & 0x0F) + " phase";
                    break;
                case 61:
                    if (bHWAction)
                    {
                        if (SystemInfor(61, 0) != "")
                            this.m_Phase2 = getPhase2();
                    }
                    ret = m_Phase2;
                    sPhase = this.csPhase2To6[(ret >> 4)];
                    break;
                case 62:
                    if (bHWAction)
                    {
                        if (SystemInfor(62, 0) != "")
                            this.m_Phase3 = getPhase3();
                    }
                    ret = m_Phase3;
                    sPhase = this.csPhase2To6[(ret >> 4)];
                    break;
                case 63:
                    if (bHWAction)
                    {
                        if (SystemInfor(63, 0) != "")
                            this.m_Phase4 = getPhase4();
                    }
                    ret = m_Phase4;
                    sPhase = this.csPhase2To6[(ret >> 4)];
                    break;
                case 64:
                    if (bHWAction)
                    {
                        if (SystemInfor(64, 0) != "")
                            this.m_Phase5 = getPhase5();
                    }
                    ret = m_Phase5;
                    sPhase = this.csPhase2To6[(ret >> 4)];
                    break;
                case 65:
                    if (bHWAction)
                    {
                        if (SystemInfor(65, 0) != "")
                            this.m_Phase6 = getPhase6();
                    }
                    ret = m_Phase6;
                    sPhase = this.csPhase2To6[(ret >> 4)];
                    break;
                case 0x87:
                    if (bHWAction)
                    {
                        if ((SystemInfor(60, 0) == "CPU Phase Mode" || SystemInfor(60, 0) == "CPU Phase"))
                        {
                            switch (ret)
                            {
                                //Auto
                                case 0:
                                    m_svid = 0;
                                    sPhase = "Auto";
                                    break;
                                default:
                                    //Disable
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
        /// Packs two facts into one code. Bit 4 is 0 when uP1618 reports auto phase and 1
        /// otherwise. The low bits hold 2 plus the three GPIO readings. Example: auto phase with
        /// readings 1, 1 and 0 gives 0x00 + 4 = 4, shown as "4 phase"; without auto phase the same
        /// readings give 0x14.
        /// </summary>
        private int getPhase1()
        {
            //1 phase
            int Cphase = (checkCPUAutoPhase() ? 0 : 1) << 4;
            //Other phase
            int OthPhase = 2;

            int p0 = Class_PELRAVELSuperIOService.hw_getGPIO(0x7, 5);//bit OFF - 2phase :On - 1phase
            int p1 = Class_PELRAVELSuperIOService.hw_getGPIO(0x7, 6);//bit OFF - 3phase : On - 2phase
            int p2 = Class_PELRAVELSuperIOService.hw_getGPIO(0x7, 7);//bit OFF - 4phase : On - 3phase
            OthPhase = OthPhase + p0 + p1 + p2;
            return Cphase + OthPhase;
        }

        private int getPhase2()
        {
            // Reads I/O port 0x50C and returns 0 when bit 0 is set and 1 when it is clear.
            byte Giga = (byte)this.Class_PELRAVELCommService.readIOPort(0x50c);

            int p0 = Giga & 1;//bit OFF - 2phase :On - 1phase

            return p0 == 1 ? 0 : 1;//1 phase
        }
        private int getPhase3()
        {
            return 1;//1 phase
        }
        private int getPhase4()
        {
            return 1;//1 phase
        }
        private int getPhase5()
        {
            return 1;//1 phase
        }
        private int getPhase6()
        {
            return 1;//1 phase
        }
        public override void setPhase(int Phase, int PhaseNum)
        {
            // Each item is written only when its SystemInfor text is non-empty. Item 60 goes
            // through uP1618 at 0x8A with apsconfig.
            switch (Phase)
            {
                case 60:
                    if (SystemInfor(60, 0) != "")
                        setPhase1(PhaseNum);
                    break;
                case 61:
                    if (SystemInfor(61, 0) != "")
                        setPhase2(PhaseNum);
                    break;
                case 62:
                    if (SystemInfor(62, 0) != "")
                        setPhase3(PhaseNum);
                    break;
                case 63:
                    if (SystemInfor(63, 0) != "")
                        setPhase4(PhaseNum);
                    break;
                case 64:
                    if (SystemInfor(64, 0) != "")
                        setPhase5(PhaseNum);
                    break;
                case 65:
                    if (SystemInfor(65, 0) != "")
                        setPhase6(PhaseNum);
                    break;
            }
        }
        private void setPhase1(int PhaseNum)
        {
            this.uP1618.setPhase(0x8A, PhaseNum, apsconfig);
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

        #region CMOS

        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            // Each function reads one byte with readCMOS(0x72, offset) and extracts bits. In a
            // BitArray built from a byte, index 0 is the least significant bit.
            byte ret = 0;
            switch (FuncType)
            {
                case (int)CommandCenter.MB.CMOS_FUNCTION.VDDQ_UpSettings:
                    int OffsetValue = 5;
                    // Offset 236 is 0xEC. VDDQ_UpSettings returns bit 5 of it.
                    byte indata = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 236));
                    BitArray bits = new BitArray(new byte[] { indata });
                    int i = bits[OffsetValue] ? 1 : 0;
                    ret = bits[OffsetValue] ? (byte)1 : (byte)0;//First;
                    break;
                case (int)CommandCenter.MB.CMOS_FUNCTION.VDDQ_UpEN:
                    int OffevsetValue = 0x04;
                    // The bits are copied out in BitArray order, so bytes[4] is bit 4 of 0xEC.
                    byte indatastart = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    BitArray bitse = new BitArray(new byte[] { indatastart });
                    Boolean[] bits2te = new Boolean[bitse.Count];
                    bitse.CopyTo(bits2te, 0);
                    Byte[] bytes = bits2te.Select(b => (Byte)(b ? 1 : 0)).ToArray();
                    ret = bytes[OffevsetValue];
                    break;
                case (int)CommandCenter.MB.CMOS_FUNCTION.MEMEOK:
                    // The low six bits of 0xED, which strips the two top bits that setCMOSFunc
                    // adds. When the CPU name part reads 2600K, values of 27 or less become 27.
                    ret = Convert.ToByte(this.Class_PELRAVELCommService.readCMOS(0x72, 0xED));
                    ret = (byte)(ret & 0x3F);
                    string sHaswell_PCHE = "", sHaswell_PC = "", sHaswell_PCL = "";
                    this.Class_MSICPUService.getCPUInfo_Name(ref sHaswell_PCHE, ref sHaswell_PC, ref sHaswell_PCL);
                    if (sHaswell_PC.ToUpper() == "2600K")
                        if (ret <= 27)
                            ret = 27;
                    break;
                case (int)CommandCenter.MB.CMOS_FUNCTION.CPU_PLL:
                    int iStart = 6;
                    int iTotal = 7;
                    sFunc = vt.PLLOverride[0];
                    // Offset 216 is 0xD8. Bits 6 and 7 give 0 to 3, and 0 to 2 name the PLL text,
                    // while 3 keeps the text at position 0, Auto.
                    indata = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 216));
                    ret = (byte)(indata >> iStart);
                    if (ret < vt.PLLOverride.Count())
                        sFunc = vt.PLLOverride[ret];
                    break;
                case (int)CommandCenter.MB.CMOS_FUNCTION.GT_CacheHit_ASPM:
                    int OffsetValueCPU = 7;
                    int OffsetValue0 = 1;
                    // sFunc reports bit 1 of 0xEC and the return value reports bit 7, the same
                    // byte that setCMOSFunc rewrites for GT_CacheHit_ASPM.
                    indata = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 236));
                    BitArray bit = new BitArray(new byte[] { indata });
                    bool tt = bit[OffsetValue0];
                    sFunc = tt ? "1" : "0";
                    ret = bit[OffsetValueCPU] ? (byte)1 : (byte)0;//First;
                    break;
            }
            return ret;
        }

        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte dret;
            switch (FuncType)
            {
                case (int)CommandCenter.MB.CMOS_FUNCTION.VDDQ_UpSettings:
                    // Bit 1 is used when SystemInfor(129, 0) is P67 and bit 3 otherwise, and bit 2
                    // is set as well.
                    int ivddqupsettings = this.SystemInfor(129, 0).ToUpper() == "P67" ? 1 : 3;
                    int ivddqupsettings1 = 2;
                    dret = (byte)this.Class_PELRAVELCommService.readCMOS(0x72, 0xE7);
                    BitArray bitse = new BitArray(new byte[] { dret });
                    Boolean[] bits2te = new Boolean[bitse.Count];
                    bitse.CopyTo(bits2te, 0);
                    Byte[] bytes = bits2te.Select(b => (Byte)(b ? 1 : 0)).ToArray();
                    bytes[ivddqupsettings] = ValueToSet;
                    bytes[ivddqupsettings1] = 1;
                    // BitArray order puts bit 0 first. On little-endian hosts, reversing moves bit
                    // 7 to the front so the left-shifting Aggregate rebuilds the byte: 0x00 with
                    // bits 3 and 2 set gives 00001100, which is 12.
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(bytes);
                    int value = bytes.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                    this.Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, value);
                    break;
                case (int)CommandCenter.MB.CMOS_FUNCTION.VDDQ_UpEN:
                    int ivddqupensettings = 0x04;
                    int ivddqupensettings1 = 5;
                    dret = (byte)this.Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    bitse = new BitArray(new byte[] { dret });
                    bits2te = new Boolean[bitse.Count];
                    bitse.CopyTo(bits2te, 0);
                    bytes = bits2te.Select(b => (Byte)(b ? 1 : 0)).ToArray();
                    // Bit 4 takes ValueToSet and bit 5 is set. The byte is rebuilt the same way
                    // and followed by the 0x86 write to I/O port 0xB2.
                    bytes[ivddqupensettings] = ValueToSet;
                    bytes[ivddqupensettings1] = 1;
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(bytes);
                    value = bytes.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                    this.Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, value);
                    this.Class_PELRAVELCommService.writeIOPort(0xb2, 0x86);
                    break;
                case (int)CommandCenter.MB.CMOS_FUNCTION.MEMEOK:
                    int startOffsetff = 7;
                    dret = (byte)((int)Convert.ToDouble(ValueToSet));
                    // Bits 7 and 6 are forced on top of the value, so 27 is stored as 27 | 0x80 |
                    // 0x40 = 0xDB. getCMOSFunc masks them off again with 0x3F.
                    dret = (byte)(dret | (1 << startOffsetff));
                    int startOffset = 6;
                    dret = (byte)(dret | (1 << startOffset));
                    this.Class_PELRAVELCommService.writeCMOS(0x72, 0xED, dret);
                    this.Class_PELRAVELCommService.writeIOPort(0xb2, 0x86);
                    break;
                case (int)CommandCenter.MB.CMOS_FUNCTION.CPU_PLL:
                    int startOffsetCPU = 6;
                    int totalOffset = 7;
                    dret = (byte)this.Class_PELRAVELCommService.readCMOS(0x72, 0xD8);
                    // Keeps bits 0 to 5, places the value in bits 6 and 7, and sets bit 0. An old
                    // 0x10 with value 2 becomes 0x80 | 0x10 | 0x01 = 0x91, which getCMOSFunc reads
                    // back as 2, Enabled.
                    dret = (byte)(dret & 0x3F);
                    value = (int)Convert.ToDouble(ValueToSet);
                    value = (value << startOffsetCPU) | dret;
                    value = value | 0x01;
                    this.Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, value);
                    break;
                case (int)CommandCenter.MB.CMOS_FUNCTION.CPU_CACHE_HIT:
                    int startOffsetCPU_Cache = 0x04;
                    dret = (byte)this.Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    BitArray bit = new BitArray(new byte[] { dret });
                    // Sets only bit 4. BitArray.CopyTo into an int array packs the eight bits into
                    // the low byte of i[0].
                    bit[startOffsetCPU_Cache] = true;
                    int[] i = new int[1];
                    bit.CopyTo(i, 0);
                    this.Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, i[0]);
                    this.Class_PELRAVELCommService.writeIOPort(0xb2, 0x86);
                    break;
                case (int)CommandCenter.MB.CMOS_FUNCTION.GT_CacheHit_ASPM:
                    int startOffsetGT = 0;
                    int startOffsetGT_Cache = 0x01;
                    int startOffsetGT_ASPM = 0x02;
                    int startOffset_GT = 0x04;
                    int startOffsetGT_ASPMVal = 0x05;
                    int startOffsetGTVal = 0x06;
                    dret = (byte)this.Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    bit = new BitArray(new byte[] { dret });
                    // Clears bits 0 and 6, sets bits 2 and 4, and sets bits 1 and 5 to whether
                    // ValueToSet is positive. Bits 3 and 7 keep their old values.
                    bit[startOffsetGT] = false;
                    bit[startOffsetGT_Cache] = ValueToSet > 0 ? true : false;
                    bit[startOffsetGT_ASPM] = true;
                    bit[startOffset_GT] = true;
                    bit[startOffsetGT_ASPMVal] = ValueToSet > 0 ? true : false;
                    bit[startOffsetGTVal] = false;
                    i = new int[1];
                    bit.CopyTo(i, 0);
                    this.Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, i[0]);
                    this.Class_PELRAVELCommService.writeIOPort(0xb2, 0x86);
                    break;
            }

        }
        #endregion

        #region CPU Speed


        public override void setVol(int Vol, int pos)
        {
            // Inverse of getVol: pos is a position from the list getVolCount built. Each item
            // writes either the raw byte recorded for that position or the table value converted
            // for the mailbox. Items 14 to 17 call hw_Drive_enableGPIO(4, 1) before their text
            // check, so that call happens even when the item is absent.
            switch (Vol)
            {
                case 4://Ring Ratio
                    if (SystemInfor(4, 0) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case 7://Vcore
                    // Vcore goes to setSVIDVol, mailbox 0x13, and is read back through 0x12.
                    // VCCIN, ring and GT use 0x11 with domains 0, 2 and 1 and are read through
                    // 0x10 on the same domain.
                    if (SystemInfor(7, 0) != "")
                        setSVIDVol((int)(vt.Vol1[pos]));
                    break;
                case 8://VCCIN
                    if (SystemInfor(8, 0) != "")
                        setVol1((int)(vt.Vol2[pos]));
                    break;
                case 9://Ring
                    if (SystemInfor(9, 0) != "")
                        setRingVol((int)vt.Vol3[pos]);
                    break;
                case 10://VCCSA
                    // The byte from Vol4ToSMBVal at pos is the byte getVol case 10 looks up again,
                    // so pos 35 writes 0, which is 1.05 V.
                    if (SystemInfor(10, 0) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x2, vt.Vol4ToSMBVal[pos]);
                    break;
                case 11://1.05 PCH VCC
                    if (SystemInfor(11, 0) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x3, vt.Vol5ToSMBVal[pos]);
                    break;
                case 12://1.50 DIMM VDD
                    if (SystemInfor(12, 0) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x1, vt.Vol6ToSMBVal[pos]);
                    break;
                case 14://DDR_VREF_CA
                    this.Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(4, 1);
                    if (SystemInfor(14, 0) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x2, vt.DDRRefToSMBVal[pos]);
                    break;
                case 15://DDR VREF DQ
                    this.Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(4, 1);
                    if (SystemInfor(15, 0) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x3, vt.DDRRefToSMBVal[pos]);
                    break;
                case 16://DRAMVDDQ
                    this.Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(4, 1);
                    if (SystemInfor(16, 0) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x1, vt.DDRRefToSMBVal[pos]);
                    break;
                case 17://DRAMVTT
                    this.Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(4, 1);
                    if (SystemInfor(17, 0) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x2, vt.DDRRefToSMBVal[pos]);
                    break;
                case 18://VTT DDR
                    if (SystemInfor(18, 0) != "")
                        setGTVol((int)vt.DDRRef5[pos]);
                    break;
                case 19://Func2
                    if (SystemInfor(19, 0) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x1, vt.DDRRef6ToSMBVal[pos]);
                    break;
                case 20://Func3
                    if (SystemInfor(20, 0) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x2, vt.DDRRef7ToSMBVal[pos]);
                    break;
                case 24://Processor Core Voltage offset
                    // Offset items 24 to 29 use mailbox domains 0, 2, 1, 3, 4 and 5, the same
                    // mapping that getVol reads.
                    if (SystemInfor(24, 0) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case 25://Ring Voltage offset
                    if (SystemInfor(25, 0) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case 26://GT Voltage offset
                    if (SystemInfor(26, 0) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case 27://SA Voltage offset
                    if (SystemInfor(27, 0) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case 28://IO Analog Voltage offset
                    if (SystemInfor(28, 0) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case 29://IO digital Voltage offset
                    if (SystemInfor(29, 0) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;

            }
        }

        /// <summary>
        /// setcpuvoltage 电压设定指令(new)(以下为note表中的地址)
        /// </summary>
        private void setVol1(int pos)
        {
            // Converts table units back to the mailbox value: v × 1024 / 10000 with integer
            // division, plus 5, divided by 10. 120000 gives 12288 + 5 = 12293, then 1229, which
            // getVCoreOffset turns back into 120000. Auto (-1) is sent as 0, the value
            // getVCoreOffset reads as Auto.
            Class_MSICPUService.setMailBoxData(0x11, 0x0, pos < 0 ? 0 : (int)(pos * 1024 / 10000 + 5) / 10);
        }

        private void setSVIDVol(int Vol)
        {
            // The top step 303900 gives 311193600 / 10000 = 31119, then + 5 and / 10 gives 3112,
            // the cap used by getSVIDOffset.
            Class_MSICPUService.setMailBoxData(0x13, 0x0, Vol < 0 ? 0 : (int)(Vol * 1024 / 10000 + 5) / 10);
        }

        private void setRingVol(int Vol)
        {
            // Same conversion for the ring domain on command 0x11, with Auto sent as 0.
            Class_MSICPUService.setMailBoxData(0x11, 0x2, Vol < 0 ? 0 : (int)(Vol * 1024 / 10000 + 5) / 10);
        }

        private void setGTVol(int Vol)
        {
            // Same conversion for the GT domain on command 0x11, with Auto sent as 0.
            Class_MSICPUService.setMailBoxData(0x11, 0x1, Vol < 0 ? 0 : (int)(Vol * 1024 / 10000 + 5) / 10);
        }

        private void setVolOffset(int Vol, int Offset)
        {
            // A zero offset is sent as 0 directly. 5000 gives 512 + 5, then 51.
            Class_MSICPUService.setMailBoxOffsetData((int)Vol, Offset == 0 ? 0 : (int)(Offset * 1024 / 10000 + 5) / 10);
        }

        #endregion
        public override string SystemInfor(int info, int index = 0)
        {
            // Answers capability and label queries by id. An empty string means the feature is
            // absent, and most getters and setters check for it before touching hardware. Results
            // are captions, flags such as "1", image paths, or layout numbers chosen by index.
            // Only CPU_AUTO_PHASE and CPU_PHASE_ENABLE read hardware, and RING_RATIO depends on
            // the ring table.
            string str = "";
            byte d2E;
            int iii;
            switch (info)
            {
                case (int)SYSTEMINFOR.MSDOS:
                    str = "Intel";
                    break;
                case (int)SYSTEMINFOR.CPU:
                    str = "Z97";
                    break;
                case (int)SYSTEMINFOR.GPU:
                    str = "Intel";
                    break;
                case (int)SYSTEMINFOR.MMVGA:
                    str = "Z97";
                    break;
                case (int)SYSTEMINFOR.SMBIOSMSI:
                    str = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.SMBIOSCHIP:
                    str = "NCT6792D"; //MS-7917
                    break;
                case (int)SYSTEMINFOR.HPETTIMER:
                    break;
                case (int)SYSTEMINFOR.RING_RATIO:
                    // The ring caption is given only when the last RingRatio entry is 80, so the
                    // ring table must be built before this id is asked.
                    str = vt.RingRatio[vt.RingRatio.Count - 1] == 80 ? "Ring Ratio" : "";
                    break;
                case (int)SYSTEMINFOR.CPU_MULTIPLIER:
                    str = "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.IGDCLK:
                    str = "1";
                    break;
                case (int)SYSTEMINFOR.IGDVCC:
                    str = "1";
                    break;
                case (int)SYSTEMINFOR.BASECLOCK:
                    str = "100";
                    break;
                case (int)SYSTEMINFOR.BASECLOCK_CAPTION:
                    str = "Base Clock (MHz)";
                    break;
                case (int)SYSTEMINFOR.CPU_Current:
                    str = "1";
                    break;
                case (int)SYSTEMINFOR.Temp_Alert_Over_Temp:
                    str = "1";
                    break;
                case (int)SYSTEMINFOR.VCCIN:
                    str = "VCCIN Voltage";
                    break;
                case (int)SYSTEMINFOR.VCCIO:
                    str = "CPU Core Voltage";
                    break;
                case (int)SYSTEMINFOR.VCCSA:
                    str = "Ring Voltage";
                    break;
                case (int)SYSTEMINFOR.PCH_105:
                    str = "PCH 1.05 Voltage";
                    break;
                case (int)SYSTEMINFOR.PCH_15:
                    str = "PCH 1.5 Voltage";
                    break;
                case (int)SYSTEMINFOR.DRAM:
                    str = "DRAM Voltage";
                    break;
                case (int)SYSTEMINFOR.DDR_VREF:
                    str = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_CA:
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_DQ:
                    break;
                case (int)SYSTEMINFOR.DDR_VDDQ:
                    break;
                case (int)SYSTEMINFOR.DDR_VTTR:
                    str = "GT Voltage";
                    break;
                case (int)SYSTEMINFOR.GTVoltage:
                    break;
                case (int)SYSTEMINFOR.GTVoltage2:
                    break;
                case (int)SYSTEMINFOR.VCore_Oc_OffSet:
                    str = "CPU Core Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.Ring_Oc_OffSet:
                    str = "Ring Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.GT_Oc_OffSet:
                    str = "GT Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.SA_Oc_OffSet:
                    str = "SA Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.IA_Analog_Oc_OffSet:
                    str = "IO Analog Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.IA_Digital_Oc_OffSet:
                    str = "IO Digital Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.VGT:
                    str = "GT Voltage";
                    break;
                case (int)SYSTEMINFOR.HWVOL_DDR_Vref:
                    str = "DRAM Voltage";
                    break;
                case (int)SYSTEMINFOR.HWVOL_CPU_VCCIO:
                    str = "CPU IO Voltage";
                    break;
                case (int)SYSTEMINFOR.HWVOL_VCCSA:
                    str = "CPU SA Voltage";
                    break;
                case (int)SYSTEMINFOR.HWVOL_VCCIN_Reg:
                    str = "VCCIN Voltage";
                    break;
                case (int)SYSTEMINFOR.HWVOL_CPU_RingGT:
                    str = "CPU Ring Voltage";
                    break;
                case (int)SYSTEMINFOR.CPUFanSpeed:  //CPUFanSpeed
                    break;
                case (int)SYSTEMINFOR.CPUFanMode:
                    str = "CPU Fan 1";
                    break;
                case (int)SYSTEMINFOR.CPU2FanMode:
                    str = "CPU Fan 2";
                    break;
                case (int)SYSTEMINFOR.SystemFanMode:
                    str = "System Fan 1";
                    break;
                case (int)SYSTEMINFOR.SystemFanMode2:
                    str = "System Fan 2";
                    break;
                case (int)SYSTEMINFOR.SystemFanMode3:
                    str = "System Fan 3";
                    break;
                case (int)SYSTEMINFOR.PWMMode:
                    str = "";
                    break;
                case (int)SYSTEMINFOR.Phase1_Mode:
                    str = "";
                    break;
                case (int)SYSTEMINFOR.Phase2_Mode:
                    str = "";
                    break;
                case (int)SYSTEMINFOR.Phase3_Mode:
                    str = "";
                    break;
                case (int)SYSTEMINFOR.Phase4_Mode:
                    str = "";
                    break;
                case (int)SYSTEMINFOR.Phase5_Mode:
                    str = "";
                    break;
                case (int)SYSTEMINFOR.Phase6_Mode:
                    str = "";
                    break;
                case (int)SYSTEMINFOR.LED1_Pic:
                    switch (index)
                    {
                        case 2:
                            str = @"image2\LED\AllD\All_Default.bmp";
                            break;
                        case 3:
                            str = @"image2\LED\All\All_Down.bmp";
                            break;
                        case 4:
                            str = @"image2\LED\All\All_Over.bmp";
                            break;
                        case 5:
                            str = @"image2\LED\All\All_Disable.bmp";
                            break;
                        case 15:
                            break;
                        case 0:
                        default:
                            iii = 0;
                            if (SystemInfor(60, index) != "")
                                iii++;
                            if (SystemInfor(61, index) != "")
                                iii++;
                            if (SystemInfor(62, index) != "")
                                iii++;
                            if (SystemInfor(63, index) != "")
                                iii++;
                            if (SystemInfor(64, index) != "")
                                iii++;
                            if (SystemInfor(65, index) != "")
                                iii++;
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.LED1_Word:
                    // For the LED word ids, index 0 and unknown indexes give a caption, 2 to 5
                    // give image paths for four states, and 6 to 10 give numbers as text.
                    switch (index)
                    {
                        case 0:
                        default:
                            str = SystemInfor(60, index) == "" ? "" : SystemInfor(60, index) + " LED";
                            break;
                        case 2:
                            if (SystemInfor(60, index) != "")
                                str = @"image2\LED\CPU Phase LED\CPU Phase LED_Default.bmp";
                            break;
                        case 3:
                            str = @"image2\LED\CPU Phase LED\CPU Phase LED_Down.bmp";
                            break;
                        case 4:
                            str = @"image2\LED\CPU Phase LED\CPU Phase LED_Over.bmp";
                            break;
                        case 5:
                            str = @"image2\LED\CPU Phase LED\CPU Phase LED_Disable.bmp";
                            break;
                        case 6:
                            str = "630";
                            break;
                        case 7:
                            str = "14";
                            break;
                        case 8:
                            str = "8";
                            break;
                        case 9:
                            str = "557";
                            break;
                        case 10:
                            str = "15";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.LED2_Word:
                    switch (index)
                    {
                        case 0:
                        default:
                            str = SystemInfor(61, index) == "" ? "" : SystemInfor(61, index) + " LED";
                            break;
                        case 2:
                            if (SystemInfor(61, index) != "")
                                str = @"image2\LED\drmos\DrMOS LED_(default).bmp";
                            break;
                        case 3:
                            str = @"image2\LED\drmos\DrMOS LED_(down).bmp";
                            break;
                        case 4:
                            str = @"image2\LED\drmos\DrMOS LED_(over).bmp";
                            break;
                        case 5:
                            str = @"image2\LED\drmos\DrMOS LED_(disable).bmp";
                            break;
                        case 6:
                            str = "458";
                            break;
                        case 7:
                            str = "14";
                            break;
                        case 8:
                            str = "1";
                            break;
                        case 9:
                            str = "537";
                            break;
                        case 10:
                            str = "15";
                            break;
                        case 17:
                            str = "1";
                            break;
                        case 18:
                            str = "1";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.LED3_Word:
                    switch (index)
                    {
                        case 6:
                            str = "686";
                            break;
                        case 7:
                            str = "48";
                            break;
                        default:
                            str = "1";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.LED4_Pic:
                    switch (index)
                    {
                        case 6:
                            str = "430";
                            break;
                        case 7:
                            str = "68";
                            break;
                        default:
                            str = @"image2\LED\N_CPU_Intel.bmp";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.LED5_Pic:
                    switch (index)
                    {
                        case 6:
                            str = "589";
                            break;
                        case 7:
                            str = "36";
                            break;
                        default:
                            str = @"image2\LED\N_DDR2.bmp";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.LED6_Pic:
                    switch (index)
                    {
                        case 6:
                            str = "630";
                            break;
                        case 7:
                            str = "36";
                            break;
                        default:
                            str = @"image2\LED\N_DDR2.bmp";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.LED7_Pic:
                    switch (index)
                    {
                        case 6:
                            str = "686";
                            break;
                        case 7:
                            str = "93";
                            break;
                        default:
                            str = "1";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.LED8_Pic:
                    break;
                case 114:
                    str = "1";
                    break;
                case 115:
                    str = "1";
                    break;
                case 118:
                    str = "1";
                    break;
                case 119:
                    str = "";
                    break;
                case (int)SYSTEMINFOR.FAN1:
                    str = "CPU";
                    break;
                case (int)SYSTEMINFOR.FAN2:
                    str = "System";
                    break;
                case (int)SYSTEMINFOR.FAN3:
                    str = "";
                    break;
                case 126:
                    str = "Killer";
                    break;
                case 138:
                    str = "1";
                    break;
                case (int)SYSTEMINFOR.CPU_AUTO_PHASE:
                    // Uses bit 7 of the get_NewBios byte, so any value of 0x80 or more gives "1".
                    d2E = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    str = d2E >> 7 == 0x01 ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.CPU_PHASE_ENABLE:
                    // Masks bit 6 of get_NewFlag and gives "1" when it is set.
                    d2E = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    d2E = (byte)(d2E & 0x40);
                    str = d2E >> 6 == 0x01 ? "1" : "";
                    break;
            }
            return str;
        }

        /// <summary>
        /// Get BIOS Before Flag Item 的数据 
        /// </summary>
        /// <param name="ItemName">要获得的项目名称</param>
        /// <param name="HasItem">是否获得</param>
        /// <returns></returns>
        public override string GetBIOS(string ItemName, ref bool HasItem)
        {
            // slTemp is passed by reference, so any change the BIOS service makes to it is shared
            // by GetBIOS and GetBIOSB.
            return Class_MSIBIOSDataService.GetBIOS(ref slTemp, ItemName, ref HasItem);
        }
        /// <summary>
        /// Get BIOS Before 位置 Item 的数据
        /// </summary>
        /// <param name="ItemName">要获得的项目名称</param>
        /// <param name="strbefore">前标志</param>
        /// <param name="HasItem">是否获得</param>
        /// <returns></returns>
        public override string GetBIOSB(string ItemName, string strbefore, ref bool HasItem)
        {
            return Class_MSIBIOSDataService.GetBIOSB(ref slTemp, ItemName, strbefore, ref HasItem);
        }
        /// <summary>
        /// Get BIOS Item At 复合位置 Item 的数据
        /// </summary>
        /// <param name="ItemName">要获得的项目名称</param>
        /// <param name="Title">标志</param>
        /// <param name="HasItem">是否获得</param>
        /// <param name="number">标志数</param>
        /// <returns></returns>
        public override string GetBIOSC(ref  List<string> timing, string ItemName, string Title, ref bool HasItem, string number = "", string Question = "")
        {
            // Unlike GetBIOS and GetBIOSB, this works on the caller's list rather than slTemp.
            return Class_MSIBIOSDataService.GetBIOSC(ref timing, ItemName, Title, ref HasItem, number, Question);
        }
        /// <summary>
        /// 设定 BIOS 前标志 Item 的数据
        /// </summary>
        /// <param name="ItemName">要获得的项目名称</param>
        /// <param name="DataStr">参数值</param>
        /// <param name="Write">如果不为""，那么在这里执行写入操作</param>
        /// <returns></returns>
        public override bool SetBIOS(string ItemName, string DataStr, string Write = "")
        {
            return Class_MSIBIOSDataService.SetBIOS(ItemName, DataStr, Write);
        }
        /// <summary>
        /// 设定 BIOS Item 位置 Item 的数据
        /// </summary>
        /// <param name="ItemName">Item 的的项目名称</param>
        /// <param name="DataStr">参数值</param>
        /// <param name="BeforeName">前标志</param>
        /// <param name="Write">如果不为""，那么在这里执行写入操作</param>
        /// <returns></returns>
        public override bool SetBIOSB(string ItemName, string DataStr, string BeforeName, string Write = "")
        {
            return Class_MSIBIOSDataService.SetBIOSB(ItemName, DataStr, BeforeName, Write);
        }
        /// <summary>
        /// 设定 BIOS Item 位置 Item 的数据
        /// </summary>
        /// <param name="ItemName">要获得的项目名称</param>
        /// <param name="DataStr">参数值</param>
        /// <param name="Title">标志</param>
        /// <param name="number">标志数</param>
        /// <param name="Write">如果不为""，那么在这里执行写入操作</param>
        /// <returns></returns>
        public override void SetBIOSC(string ItemName, string DataStr, string Title, string number = "", string Write = "")
        {
            Class_MSIBIOSDataService.SetBIOSC(ItemName, DataStr, Title, number, Write);
        }
        /// <summary>
        /// 写入，哪里SetBIOS,SetBIOSB,SetBIOSC传入的Write的不为""，那么就在那里执行
        /// </summary>
        public override void WriteBIOS()
        {
            Class_MSIBIOSDataService.WriteBIOS();
        }

        public override bool SCEWinSetValue()
        {
            return Class_MSIBIOSDataService.SetValue();
        }
    }


}

namespace CommandCenter.MB
{
    /// <summary>
    /// Function ids for getCMOSFunc and setCMOSFunc, numbered 32700000 to 32700005 in declaration
    /// order, so inserting a member shifts the ones after it. setCMOSFunc handles all six, and
    /// getCMOSFunc handles all but CPU_CACHE_HIT.
    /// </summary>
    public enum CMOS_FUNCTION
    {
        VDDQ_UpSettings = 32700000,
        VDDQ_UpEN,
        MEMEOK,
        CPU_PLL,
        GT_CacheHit_ASPM,
        CPU_CACHE_HIT
    }
}
