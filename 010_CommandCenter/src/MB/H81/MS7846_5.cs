/*
 * Hardware layer for one mainboard family: it turns menu positions into chip writes and raw chip
 * readings into the numbers and labels the program shows. The constructor creates the hardware
 * services and helpers, builds every option table through buildTable in parallel, then reads the
 * start position of any voltage whose label contains VTT, fills the uP1618 byte sets and loads the
 * SuperIO default block. Voltages are longs where VOLT_UNIT (100000) is one volt, and each
 * SMB-driven table pairs its display values with the raw codes in a ToSMBVal list, so getVol turns
 * a register read into a position and setVol turns a position back into a write. SystemInfor also
 * acts as a capability switch: an empty string means the item is not offered, and most getters and
 * setters test it before touching hardware. Many getters return the value cached by their last
 * hardware read unless bHWAction is true, and fan readers hold their caches while bsetFanControl
 * marks a fan write in progress.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Collections;
using CommandCenter.Class;

namespace CommandCenter.MB.H81
{
    class MS7846_5 : Mainboard
    {
        /// <summary>
        /// Slave address and register pairs for the SMB-driven rails. getVol and setVol use the
        /// same pairs as literals: VOL4 (0x20/0x01) for OC_GTVCore001, VOL5 (0x20/0x02) for
        /// OC_GTVCore002, VOL6 (0x26/0x01) for OC_GTVCore003, REFVOL1 to REFVOL4 for OC_DDRRef1 to
        /// OC_DDRRef4, and the 0xFF/0xFF pair for OC_DDRRef6. C# allows several members to share a
        /// value, so the repeated 0xFF entries compile. CPU_PHASE has the same value as the 0x8A
        /// address passed to uP1618.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0xFF,
            VOL1_PORT = 0xFF,

            VOL2_SLV = 0xFF,
            VOL2_PORT = 0xFF,

            VOL3_SLV = 0xFF,
            VOL3_PORT = 0xFF,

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

            REFVOL5_SLV = 0x8A,
            REFVOL5_PORT = 0xFF,

            REFVOL6_SLV = 0xFF,
            REFVOL6_PORT = 0xFF,

            CPU_PHASE = 0x8A,
            POWER_METER = 0xB4,
            POWERGEN = 0x00,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A
        }

        /// <summary>
        /// Warning limits used by IsWarningLevel and getWarningLevel. Voltage limits are in the
        /// table scale of 100000 per volt, so Vol1_Upper 230000 is 2.3 V, RefVol_Upper 80000 is 0.8
        /// V and VolOffset1_Upper 5000 is 0.05 V. The FSB limits are compared directly with vt.FSB
        /// entries.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            FSB_Upper = 103, FSB_Lower = 97,
            Vol1_Upper = 230000, Vol1_Lower = 0,
            Vol2_Upper = 130000, Vol2_Lower = 0,
            Vol3_Upper = 120000, Vol3_Lower = 0,
            Vol4_Upper = 130000, Vol4_Lower = 0,
            Vol5_Upper = 180000, Vol5_Lower = 0,
            Vol6_Upper = 180000, Vol6_Lower = 0,
            RefVol_Upper = 80000, RefVol_Lower = 0,
            RefVol5_Upper = 120000, RefVol5_Lower = 0,
            VolOffset1_Upper = 5000, VolOffset1_Lower = 0,
            VolOffset2_Upper = 5000, VolOffset2_Lower = 0,
            VolOffset3_Upper = 10000, VolOffset3_Lower = 0,
            VolOffset4_Upper = 20000, VolOffset4_Lower = 0,
            VolOffset5_Upper = 20000, VolOffset5_Lower = 0,
            VolOffset6_Upper = 20000, VolOffset6_Lower = 0,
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
            DRMOS10 = 0x1a,
        }

        /// <summary>
        /// Identifiers passed to getPowerCardValue by the power-card amp and watt methods;
        /// getPowerCardWattValue(int) also uses them to choose its per-rail formula.
        /// </summary>
        private enum POWERCARD
        {
            V1 = 0x20,
            V2 = 0x21,
            V3 = 0x22
        }

        /// <summary>
        /// Selector for getCMOSFunc and setCMOSFunc. Each value picks one CMOS byte (0xEC, 0xED,
        /// 0xD8 or 0xE7, all read with 0x72 as first argument) and the bits used inside it.
        /// HW_OCAPI has a write case only, so getCMOSFunc returns 0 for it.
        /// </summary>
        private enum CMOSFUNC
        {
            HW_GTVOffset = 0,
            HW_OCTuning = 1,
            HW_GTVRatio = 2,
            HW_BCLK = 3,
            HW_OCAPI = 4,
            Fast_OC = 5
        }

        private const int VOLTAGE = 0;
        private const int OVERVOTAGE = 20000;
        /// <summary>
        /// Scale for every voltage table and mailbox conversion: 100000 stands for 1 V. A table
        /// entry of 120000 is shown by getVolCount as 1.2000 and returned by getVol as 1.2f.
        /// </summary>
        private const int VOLT_UNIT = 100000;
        private const int VOLT_STEP = 8;

        //Voltage
        private long m_Vol1;
        /// <summary>
        /// m_Vol1 through m_RefVol6 hold the value getVol last settled for each rail, already
        /// replaced by the matching table entry when a lookup succeeds. With bHWAction false getVol
        /// returns them unchanged, so they read 0 until the first hardware read.
        /// </summary>
        private long m_Vol2;
        private long m_Vol3;
        private long m_Vol4;
        private long m_Vol5;
        private long m_Vol6;
        private long m_RefVol1;
        private long m_RefVol2;
        private long m_RefVol3;
        private long m_RefVol4;
        private long m_RefVol5;
        private long m_RefVol6;
        private long m_VolOffset1;
        private long m_VolOffset2;
        private long m_VolOffset3;
        private long m_VolOffset4;
        private long m_VolOffset5;
        private long m_VolOffset6;
        /// <summary>
        /// Kept multiplied by 100000 so that getVol's shared division by VOLT_UNIT gives back the
        /// plain ratio times half the bus clock.
        /// </summary>
        private float m_GPUFrequency;
        /// <summary>
        /// Raw readings from the SuperIO service for HW_OutputVolt1 to 7; getVol multiplies by 100
        /// and divides by VOLT_UNIT, so a raw 1200 is returned as 1.2. Rails 2 and 5 are stored
        /// already doubled.
        /// </summary>
        private float m_HWVol1;
        private float m_HWVol2;
        private float m_HWVol3;
        private float m_HWVol4;
        private float m_HWVol5;
        private float m_HWVol6;
        private float m_HWVol7;

        //LED
        private bool m_Led1;
        /// <summary>
        /// LED flags cached by getPhaseLED, which reports the inverse of each flag: a flag set to
        /// true is shown as the LED being off.
        /// </summary>
        private bool m_Led2;
        private bool m_Led3;
        private bool m_Led4;
        private bool m_Led5;
        private bool m_Led6;
        private bool m_Led7;

        /// <summary>
        /// Hardware services created in the constructor. Sensor, fan and GPIO work goes through the
        /// SuperIO service, rail codes through the SMB service, ratios and mailbox fields through
        /// the CPU service, bus clock through the clock service, and BIOS items through the BIOS
        /// data service.
        /// </summary>
        CommandCenter.Class.Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        CommandCenter.Class.Class_MSISMBService Class_MSISMBService = null;
        CommandCenter.Class.Class_PELRAVELClockService Class_PELRAVELClockService = null;
        CommandCenter.Class.Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        CommandCenter.Class.Class_MSICPUService Class_MSICPUService = null;
        CommandCenter.Class.Class_MSIWMIService Cass_MSIWMIService = null;
        CommandCenter.Class.Class_MSIDDRService Class_MSIDDRService = null;

        /// <summary>
        /// Helpers built on the services: ddrtiming answers the memory timing calls, CPU builds the
        /// ratio and FSB tables and reports the mailbox lock used by SystemInfor, and uP1618
        /// performs the phase check and phase write at address 0x8A.
        /// </summary>
        CommandCenter.DDR.Timing.DDRTIMING ddrtiming = null;
        CommandCenter.CPU.CPU CPU = null;
        CommandCenter.UPI.uP1618 uP1618 = null;

        //Sensor
        private float m_CPUSensorVolt = 0;
        private float m_33SensorVolt = 0;
        private float m_5SensorVolt = 0;
        private float m_12SensorVolt = 0;
        private float m_GPUSensorVolt = 0;

        //CPU
        private float m_GTMutilper = 0;
        /// <summary>
        /// m_RingMutilper is shared by getRingsetMutilper and getRingMutilper, so whichever did the
        /// last hardware read decides what the other returns from cache; m_CPUMutilper is shared
        /// the same way by getCPUMutilper and getCPUsetMutilper.
        /// </summary>
        private float m_RingMutilper = 0;
        private float m_CPUMutilper = 0;

        //OCP
        private int m_OCGenie = 0;

        //CPU
        private int m_CoreNo = 0;
        /// <summary>
        /// m_CoreNo is set only by getCPUCoreAndThreadNumber and sizes the per-core calls (core
        /// temperatures, turbo ratio limits, per-core ratio writes). It stays 0 until that method
        /// has run.
        /// </summary>
        private int m_ThreadNo = 0;

        //temperature
        private int m_CPUTemp = 0;
        /// <summary>
        /// Temperature caches returned by getTemp when no fresh read is requested or the item is
        /// not offered.
        /// </summary>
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

        //Fan
        private int m_CPUFan = 0;
        /// <summary>
        /// Fan speeds from the last accepted read. CPU and system fans 1 to 3 drop any reading of
        /// 0x4444 or more and keep the previous value, and none of them is re-read while
        /// bsetFanControl is true.
        /// </summary>
        private int m_SYSFan1 = 0;
        private int m_SYSFan2 = 0;
        private int m_SYSFan3 = 0;
        private int m_SYSFan4 = 0;
        private int m_SYSFan5 = 0;



        //Power Gen
        private double m_Iin = 0;
        private double m_Iout = 0;
        private double m_Vin = 0;
        private double m_Vout = 0;

        /// <summary>
        /// Phase words cached by getPhase: the low nibble of m_Phase1 is shown as a phase count,
        /// and for m_Phase2 to m_Phase6 the value shifted right by four indexes csPhase2To6.
        /// </summary>
        private int m_Phase1 = 0;
        private int m_Phase2 = 0;
        private int m_Phase3 = 0;
        private int m_Phase4 = 0;
        private int m_Phase5 = 0;
        private int m_Phase6 = 0;
        private int m_svid=0;
        /// <summary>
        /// GPMode holds a GP_GearMode value stored by setGPMode and acted on by runGPMode; OCMode
        /// is stored by setOCMode and returned by getOCMode.
        /// </summary>
        private int GPMode = 0;
        private int OCMode = 0;
        /// <summary>
        /// vtt is a table position and vttVol the SYSTEMINFOR id of the voltage whose label
        /// contains VTT. Both stay -1 when the constructor finds no such item, and runGPMode then
        /// skips its voltage write.
        /// </summary>
        private int vtt=-1;
        private int vttVol=-1;

        private string bios = "";

        /// <summary>
        /// Option lists appended by buildTable and copied into menus by getVolCount: csFanThreshold
        /// for OC_HWLimit, csFanCtl for the fan controls, csPhase1 and csPhase2To6 for the phase
        /// items.
        /// </summary>
        private List<string> csFanThreshold = new List<string>();
        private List<string> csFanCtl = new List<string>();
        private List<string> csPhase1 = new List<string>();
        private List<string> csPhase2To6 = new List<string>();
        private List<string> csRatio = new List<string>();

        //uP1618
        private List<byte> apslimit = new List<byte>();
        /// <summary>
        /// Byte set filled by buildPhaseConfig and passed unchanged to uP1618 by checkCPUAutoPhase
        /// and setPhase1.
        /// </summary>
        private List<byte> apsconfig = new List<byte>();

        /// <summary>
        /// One RPM limit per fan id 0 to 4, created by initFanLimit; getFanLimit and setFanLimit
        /// index it directly, so initFanLimit has to run first.
        /// </summary>
        private List<int> FanLimit = new List<int>();

        /// <summary>
        /// Default register block loaded from the SuperIO service at the end of the constructor.
        /// The default fan methods read each fan's values at a fixed base: 9 for FanControl1, 0 for
        /// FanControl2 and FanControl5, 36 for FanControl3 and 18 for FanControl4;
        /// getDefaultFanControl reads entries 45 to 49.
        /// </summary>
        private List<int> DefaultValue = new List<int>();
        /// <summary>
        /// Scratch list cleared and refilled by GetCurrentCoreRatio and GetCurrentCoreFrequency
        /// when the clock service returns no usable data.
        /// </summary>
        private List<int> TurboRatio = new List<int>();

        /// <summary>
        /// Working list passed by reference to the BIOS data service by GetBIOS and GetBIOSB, so
        /// both calls see what the other left in it.
        /// </summary>
        private List<string> slTemp = new List<string>();

        /// <summary>
        /// Board id and version stored by setMBID and returned by getMBID and getMBVER; both are 0
        /// until setMBID runs.
        /// </summary>
        private int MBID = 0;
        private int MBVER = 0;

        /// <summary>
        /// Board string from the constructor. SystemInfor and the comm service choose the chipset
        /// name by searching it for H81 first, then B85, and fall back to H87 when neither is
        /// found, so a string holding both of the first two counts as H81.
        /// </summary>
        private string sMB = "";

        /// <summary>
        /// True while setFanControl or setFanTempControl is writing. The fan speed getters then
        /// return their caches without reading, and getFanControl and getFanTempControl wait in 50
        /// ms steps until it clears.
        /// </summary>
        private bool bsetFanControl = false;

        /// <summary>
        /// Builds in a fixed order: services, then CPU and ddrtiming, then the option tables, the
        /// VTT lookup, the uP1618 byte sets and the SuperIO defaults. Each step relies on the ones
        /// before it.
        /// </summary>
        public MS7846_5(string _sMB)
        {
            // sMB is set first because SystemInfor(HW_CPUChipset), called below for ddrtiming,
            // answers from this string.
            sMB = _sMB;
            // The chipset argument uses the same H81, B85, H87 test as SystemInfor, so a board
            // string containing B85 but not H81 passes B85.
            Class_PELRAVELCommService = new Class_PELRAVELCommService("INTEL", sMB.IndexOf("H81") != -1 ? "H81":(sMB.IndexOf("B85") != -1)?"B85":"H87", 0, 0, 1, 0, 0, 0x5C, 0x5A, 2);
            
            
            Class_PELRAVELSuperIOService = new Class_PELRAVELSuperIOService();
            Class_MSISMBService = new Class_MSISMBService();
            Class_PELRAVELClockService = new Class_PELRAVELClockService("ICCPROXY_9", "");
            Class_MSICPUService = new Class_MSICPUService();

            Class_MSIBIOSDataService = new Class_MSIBIOSDataService();
            Class_MSIDDRService = new Class_MSIDDRService();
            // CPU must exist before the table pass, since buildTable asks it for the GPU ratio,
            // ring ratio, CPU ratio and FSB tables.
            CPU = new CPU.Intel.HaswellCPU.HaswellCPU(Class_PELRAVELCommService, Class_MSICPUService);
            // SystemInfor(HW_CPUChipset) only reads sMB, so it can already be answered here even
            // though the tables are not built yet.
            ddrtiming = new DDR.Timing.DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, SystemInfor((int)SYSTEMINFOR.HW_CPUChipset), 2);
            uP1618 = new CommandCenter.UPI.uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);
            // All table builders run in parallel for ids up to and including OC_GTVCore003, the
            // highest buildTable case, each case filling its own list. Any new case that touches
            // a list shared with another id must account for this.
            Parallel.For(0, (int)SYSTEMINFOR.OC_GTVCore003 + 1, i =>
            {
                // One log line per id, written from whichever worker runs that id, so the lines
                // appear in no fixed order.
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((SYSTEMINFOR)i).ToString()));
                buildTable(i);
            }
            );

            // Runs after Parallel.For has returned, so every table exists. getVol is reached only
            // for ids whose label is non-empty and contains VTT in any letter case, and getVol
            // re-checks the same SystemInfor label that decided whether buildTable filled the list
            // it searches.
            for (int i = (int)SYSTEMINFOR.OC_SVIDVCore; i <= (int)SYSTEMINFOR.OC_GTVCore003; ++i)
            {
                if (SystemInfor(i).ToUpper().IndexOf("VTT") > -1)
                {
                    // With bHWAction true getVol stores the current table position in vtt through
                    // pos1; the float it returns is not kept. If several ids match, the last one
                    // wins.
                    getVol(i, ref vtt, true);
                    vttVol = i;
                }
            }
            // apslimit and apsconfig are appended to, not reset, so these builders are meant to
            // run once per instance.
            buildPhaseLimit();
            buildPhaseConfig();
            // Fills DefaultValue, which the default fan methods index at fixed positions up to 49.
            Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref DefaultValue);


        }
        /// <summary>
        /// Builds ddrtiming's timing ranges on a separate call after construction rather than in
        /// the constructor.
        /// </summary>
        public override void DelayLoading()
        {
            ddrtiming.BuildTimingRange();
        }

        /// <summary>
        /// mbver defaults to 1 when only the id is given.
        /// </summary>
        public override void setMBID(int mbid, int mbver = 1) { MBID = mbid; MBVER = mbver; }

        /// <summary>
        /// 回傳主機板ID
        /// </summary>
        /// <returns>主機板ID</returns>
        public override int getMBID()
        {
            return MBID;
        }

        /// <summary>
        /// 回傳主機板Ver
        /// </summary>
        /// <returns>主機板Ver</returns>
        public override int getMBVER()
        {
            return MBVER;
        }

        /// <summary>
        /// Fills apslimit with a fixed five-byte set; repeated calls append another copy.
        /// </summary>
        private void buildPhaseLimit()
        {
            apslimit.Add(0x4f);
            apslimit.Add(0x38);
            apslimit.Add(0x1f);
            apslimit.Add(0x8);
            apslimit.Add(0x4);
        }
        /// <summary>
        /// Fills apsconfig with the three bytes handed to uP1618 for the auto-phase check and for
        /// CPU phase writes.
        /// </summary>
        private void buildPhaseConfig()
        {
            apsconfig.Add(0x45);
            apsconfig.Add(0x23);
            apsconfig.Add(0x1);
        }
        /// <summary>
        /// 初始化Fan設定
        /// </summary>
        public override void initFanLimit()
        {
            // Appends rather than resets, so each call adds five more entries of 1000 rpm; fan ids
            // 0 to 4 always address the first five.
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
        }

        /// <summary>
        /// 取得Fan設定
        /// </summary>
        /// <param name="fanid"></param>
        public override int getFanLimit(int fanid)
        {
            // No range check: a fanid outside the list, or any call before initFanLimit, throws
            // ArgumentOutOfRangeException.
            return FanLimit[fanid];
        }

        /// <summary>
        /// 設定Fan設定
        /// </summary>
        /// <param name="fanid"></param>
        /// <param name="fanrpm"></param>
        public override void setFanLimit(int fanid, int fanrpm)
        {
            // Same indexing rule as getFanLimit; the new limit replaces the entry in place.
            FanLimit[fanid] = fanrpm;
        }

        /// <summary>
        /// 取得記憶體時序
        /// </summary>
        /// <param name="Timing">時序Index</param>
        /// <param name="csItem">選單內容</param>
        /// <param name="bDIMM"><0,3>配合MaxDIMM使用，當MaxDIMM=0時，則設定第一根DIMM為0、第二根DIMM為1，依此類推，當MaxDIMM=1時，則設定第一根DIMM和第二根DIMM皆為0，當MaxDIMM=2時，則設定第一根DIMM為0、第二根DIMM為2</param>
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            // Timing id 0 and TxRxRecovery take their ranges from ddrtiming, every other timing id
            // from the DDR service; both fill csItem and bDIMM through the references.
            if (Timing == (int)SYSTEMINFOR.TxRxRecovery || Timing == 0)
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }

        /// <summary>
        /// 取得記憶體時序
        /// </summary>
        /// <param name="Timing">時序Index</param>
        /// <returns>時序Value</returns>
        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string value = "";
            // Channel picks which channel's timing ddrtiming reports; the number is returned in
            // its string form.
            value = ddrtiming.getHaswellTimingValue(Timing, Channel).ToString();
            return value;
        }

        /// <summary>
        /// 設定記憶體時序內容
        /// </summary>
        /// <param name="iChannel">Channel1,Channel2</param>
        public override void SetChannel(int iChannel)
        {
            ddrtiming.setchannel(iChannel);
        }

        /// <summary>
        /// 設定記憶體時序
        /// </summary>
        /// <param name="Timing">時序Index</param>
        /// <param name="value">時序Value</param>
        public override void SetTimingValue(int Timing, string value, int Channel = 0)
        {
            ddrtiming.setHaswellTimingValue(Timing, value,Channel);
        }

        /// <summary>
        /// 取得真實的DDR(DataRate/2)
        /// </summary>
        /// <param name="addr"></param>
        /// <returns></returns>
        public override ExtensionMethods.MyExtensions.DDRData GetDDRData(byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }

        /// <summary>
        /// 回應DDR Frequency
        /// </summary>
        /// <param name="blck"></param>
        /// <returns></returns>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int ddrData = 0;
            ddrData = Class_PELRAVELCommService.readMemory(0xfed15e00);

            // Bit 4 of the word picks the base clock: per the comment below, 0 means the 133.33
            // MHz base and 1 the 100 MHz base.
            int whichMRC = (ddrData & 0x10) >> 4;

            // The low four bits are the multiplier, handed back through ratio before the frequency
            // is computed.
            ddrData &= 0xf;

            //按照時鐘速度的倍率得出等效時鐘速度
            //MRC 0 is 133.33MHz, MRC 1 is 100MHz
            ratio = ddrData;
            // With blck 100 and multiplier 8, base 0 gives ((8*2*13333)+5)*100/10000 = 2133.33,
            // truncated to 2133; base 1 gives 8*2*10000*100/10000 = 1600. The blck argument scales
            // the result linearly.
            if (whichMRC == 0)
                ddrData = (int)Convert.ToDouble(((ddrData * 2 * 13333) + 5) * blck / 10000);
            else
                ddrData = (int)Convert.ToDouble(ddrData * 2 * 10000 * blck / 10000);
            return ddrData;
        }

        /// <summary>
        /// 回傳CPU時脈
        /// </summary>
        /// <returns>CPU時脈</returns>
        public override int getCPUCoreFreq()
        {
            // Both factors are cast to int before multiplying, so 99.8 MHz with a multiplier of
            // 35.0 gives 99*35 = 3465, not 3493.
            int ratio = (int)getCPUClock() * (int)getCPUMutilper();
            return ratio;
        }

        //CPU
        /// <summary>
        /// 回傳CPU倍頻
        /// </summary>
        /// <param name="bHWAction"></param>
        /// <returns></returns>
        public override float getCPUMutilper(bool bHWAction = false)
        {
            // Without bHWAction this returns what the last hardware read stored, 0 if none has
            // happened yet; getCPUsetMutilper writes the same field.
            if (bHWAction)
            {
                //interface for HW action
                m_CPUMutilper = Class_MSICPUService.getCPUMutilper();
            }
            return m_CPUMutilper;
        }

        /// <summary>
        /// 回傳Ring Mutilper
        /// </summary>
        /// <param name="bHWAction"></param>
        /// <returns></returns>
        public override float getRingsetMutilper(bool bHWAction = false)
        {
            // Shares m_RingMutilper with getRingMutilper, so a value cached here is what
            // getRingMutilper returns next without bHWAction, and the other way round.
            if (bHWAction)
                m_RingMutilper = Class_MSICPUService.GetRingsetMutilper();
            return m_RingMutilper;
        }

        /// <summary>
        /// 回傳Ring倍頻
        /// </summary>
        /// <param name="bHWAction"></param>
        /// <returns></returns>
        public override float getRingMutilper(bool bHWAction = false)
        {
            if (bHWAction)
                m_RingMutilper = Class_MSICPUService.getRingMutilper();
            return m_RingMutilper;
        }

        /// <summary>
        /// 回傳GT倍頻
        /// </summary>
        /// <param name="bHWAction"></param>
        /// <returns></returns>
        public override float getGTSetMutilper(bool bHWAction = false)
        {
            // The request word goes to MSR 0x150 before the read, and the value read straight
            // after it carries the GT ratio.
            if (bHWAction)
            {
                
                UInt32 ddrData = 0;                
                Class_PELRAVELCommService.writeMSR(0x150, 0, 0x80000110);
                ddrData = Class_PELRAVELCommService.readMSR(0x150, ref ddrData);

                // Only the low eight bits are kept; a read of 0x00000023 caches 35.
                m_GTMutilper = ddrData & 0xff;
            }
            return m_GTMutilper;
        }

        public override float getDefaultCPUMutilper()
        {
            float value = 0;
            // Looks the value up by key name in the CPU service's default set; value stays 0 if
            // the service does not assign it.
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
                //interface for HW action
                m_CPUMutilper = Class_MSICPUService.GetCPUsetMutilper();
            }
            return m_CPUMutilper;
        }

        public override float getDMailboxCPUMutilper()
        {
            float value = 0;
            Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref value);
            return value;
        }

        /// <summary>
        /// Appends one value per core to the caller's list without clearing it, with keys built as
        /// Core1Raiolimit, Core2Raiolimit and so on. It also refreshes m_CoreNo through
        /// getCPUCoreAndThreadNumber, and ratio carries over between iterations if the service
        /// leaves it unchanged.
        /// </summary>
        public override void getDCPUlimit(ref List<float> value)
        {
            float ratio = 0f;
            int iCoreNo = 0, iThreadNo = 0;
            getCPUCoreAndThreadNumber(ref iCoreNo, ref iThreadNo);
            for (int i = 0; i < iCoreNo; ++i)
            {
                Class_MSICPUService.GetDefaultValue(string.Format("Core{0}Raiolimit",i+1), ref ratio);
                value.Add(ratio);
            }
        }

        /// <summary>
        /// 回傳CPU Core number and Threads number
        /// </summary>
        /// <param name="ThreadNo"></param>
        /// <param name="CoreNo"></param>
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            // This is the only place m_CoreNo is assigned; call it before the per-core methods
            // below, or they receive a core count of 0.
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }

        /// <summary>
        /// 回傳各核溫度
        /// </summary>
        /// <returns></returns>
        public override List<int> getCoreTemperature()
        {
            // Uses the cached m_CoreNo, so the CPU service is asked for zero cores until
            // getCPUCoreAndThreadNumber has run.
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }

        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            int MaxTurboRatio = 0;
            // The CPU service fills MaxTurboRatio and the per-core TurboRatioLimit list; the
            // maximum is returned as an unsigned number.
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref MaxTurboRatio, ref TurboRatioLimit, bHWAction);
            return (uint)MaxTurboRatio;
        }

        public override void getDefaultCPUTurboRatio(ref List<int> TurboRatioLimit)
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

        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> cs = new List<double>();
            cs = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);
            // An empty list or a negative first entry counts as no data, and the list is then
            // rebuilt in core order from turbo ratio limits read fresh from hardware.
            if (cs.Count == 0 || cs[0] < 0)  
            {
                cs.Clear();
                TurboRatio.Clear();
                // The false and true arguments are bIsP67 and bHWAction, so the limits are re-read
                // rather than taken from cache.
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (iCoreNo > 0)
                    cs.Add((double)TurboRatio[0]);
                if (iCoreNo > 1)
                    cs.Add((double)TurboRatio[1]);
                if (iCoreNo > 2)
                    cs.Add((double)TurboRatio[2]);
                if (iCoreNo > 3)
                    cs.Add((double)TurboRatio[3]);
                if (iCoreNo > 4)
                    cs.Add((double)TurboRatio[4]);
                if (TurboRatio.Count > 5)
                    cs.Add((double)TurboRatio[5]);
                if (iCoreNo > 6)
                    cs.Add((double)TurboRatio[6]);
                if (iCoreNo > 7)
                    cs.Add((double)TurboRatio[7]);
            }

            return cs;
        }

        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> cs = new List<double>();
            cs = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);
            // Same fallback as GetCurrentCoreRatio, but each limit is multiplied by the bus clock,
            // so a limit of 39 with a 100 MHz clock gives 3900.
            if (cs.Count == 0 || cs[0] < 0)  
            {
                cs.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (iCoreNo > 0)
                    cs.Add((double)TurboRatio[0]*getCPUClock(true));
                if (iCoreNo > 1)
                    cs.Add((double)TurboRatio[1]*getCPUClock());
                if (iCoreNo > 2)
                    cs.Add((double)TurboRatio[2]*getCPUClock());
                if (iCoreNo > 3)
                    cs.Add((double)TurboRatio[3]*getCPUClock());
                if (iCoreNo > 4)
                    cs.Add((double)TurboRatio[4]*getCPUClock());
                if (TurboRatio.Count > 5)
                    cs.Add((int)TurboRatio[5]*getCPUClock());
                if (iCoreNo > 6)
                    cs.Add((int)TurboRatio[6]*getCPUClock());
                if (iCoreNo > 7)
                    cs.Add((int)TurboRatio[7]*getCPUClock());
            }

            return cs;
        }

        //Volt
        public override long checkOVSwitch()
        {
            return 0;
        }
        public override long getVCoreVID()
        {
            return 0;
        }

        /// <summary>
        /// Reads mailbox field 16/0, which setVol1 writes as 17/0. The raw field is divided by 1024
        /// and rounded to the nearest thousandth, then scaled to VOLT_UNIT: 1229 gives 1229/1024 =
        /// 1.2002, *10000 + 5 = 12006.9, /10 = 1200, *100 = 120000, that is 1.2 V.
        /// </summary>
        public override long getVCoreOffset()
        {
            long value = 0;
            int result = 0;

            //field value 819~1843
            Class_MSICPUService.getMailBoxData(16, 0, ref result);
            // Zero is mapped to -1 before the clamp, so an empty field is reported as -1 instead
            // of being raised to 819; other values are held to 819..1843, which convert to 80000
            // and 180000.
            value = result == 0 ? -1 : result < 819 ? 819 : result > 1843 ? 1843 : result;

            if (value >= 0)
            {
                double d_result = Convert.ToDouble(value) / 1024;
                value = (int)(((d_result * 10000) + 5) / 10);
            }

            // -1 passes through unscaled so a missing value stays distinct from any voltage.
            return value >= 0 ? value * 100 : value;
        }

        public override long getSVIDMaxVol()
        {
            return getSVIDOffset();
        }

        /// <summary>
        /// Reads mailbox field 18/0, which setSVIDVol writes as 19/0, and converts with the same
        /// /1024 rounding as getVCoreOffset. The cap of 3112 converts to 3039 thousandths, returned
        /// as 303900. There is no -1 case here.
        /// </summary>
        public override long getSVIDOffset()
        {
            long value = 0;
            int result = 0;

            Class_MSICPUService.getMailBoxData(18, 0, ref result);
            value = result < 1229 ? 1843 : result > 3112 ? 3112 : result;
            double d_result = Convert.ToDouble(value) / 1024;
            value = (int)(((d_result * 10000) + 5) / 10);
            return value * 100;
        }

        /// <summary>
        /// Same conversion and 819..1843 clamp as getVCoreOffset on mailbox field 16/2; setRingVol
        /// writes the matching field 17/2.
        /// </summary>
        public override long getRingOffset()
        {
            long value = 0;
            int result = 0;

            //field value 819~1843
            Class_MSICPUService.getMailBoxData(16, 2, ref result);
            value = result == 0 ? -1 : result < 819 ? 819 : result > 1843 ? 1843 : result;
            if (value >= 0)
            {
                double d_result = Convert.ToDouble(value) / 1024;
                value = (int)(((d_result * 10000) + 5) / 10);
            }
            return value >= 0 ? value * 100 : value;
        }

        /// <summary>
        /// Same conversion on mailbox field 16/1; setGTVol writes the matching field 17/1, and
        /// getVol uses this reading for OC_DDRRef5.
        /// </summary>
        public override long getGTOffset()
        {
            long value = 0;
            int result = 0;

            //field value 819~1843
            Class_MSICPUService.getMailBoxData(16, 1, ref result);
            value = result == 0 ? -1 : result < 819 ? 819 : result > 1843 ? 1843 : result;
            if (value >= 0)
            {
                double d_result = Convert.ToDouble(value) / 1024;
                value = (int)(((d_result * 10000) + 5) / 10);
            }
            return value >= 0 ? value * 100 : value;
        }
        
        /// <summary>
        /// Converts the offset for slot Vol with the same /1024 rounding: 102 gives 0.0996*10000 +
        /// 5 = 1001.1, /10 = 100, *100 = 10000, matching setVolOffset, which encodes 10000 as 102.
        /// A negative raw value skips the conversion and is only multiplied by 100.
        /// </summary>
        public override long getVolOffset(int Vol)
        {
            long value = 0;
            int result = 0;

            Class_MSICPUService.getMailBoxOffsetData(Vol, ref result);
            value = result;
            if (value >= 0)
            {
                double d_result = Convert.ToDouble(value) / 1024;
                value = (int)(((d_result * 10000) + 5) / 10);
            }

            return value*100;
        }
        public override long checkCPUOVSwitch() { return 0; }
        /// <summary>
        /// Returns the cached reading for each sensor unless bHWAction asks for a fresh one and
        /// SystemInfor offers the item; ids without a case return 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int iTemp = 0;

            switch (Temp)
            {
                case (int)SYSTEMINFOR.Temp_CPU:
                    if(bHWAction && SystemInfor((int)SYSTEMINFOR.Temp_CPU)!="")
                        m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(0xf0);
                    iTemp = m_CPUTemp;
                    break;
                case (int)SYSTEMINFOR.Temp_System:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Temp_System) != "")
                    {
                        // A system reading of 255 or more is rejected and the previous value kept,
                        // so one bad read does not replace the cache.
                        iTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(0x92);
                        m_SYSTemp = iTemp < 255 ? iTemp : m_SYSTemp;

                    }
                    iTemp = m_SYSTemp;
                    break;
                case (int)SYSTEMINFOR.Temp_PCH:
                    iTemp = 0;
                    break;
                case (int)SYSTEMINFOR.Temp_CPUCore:
                    // Core and TjMax temperatures come from the CPU service on every call; they
                    // have no cache and ignore bHWAction.
                    iTemp = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case (int)SYSTEMINFOR.Temp_CPUTjMax:
                    iTemp = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                case (int)SYSTEMINFOR.Temp_MOS_1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Temp_MOS_1) != "")
                        m_MOSTemp1 = 20;
                    iTemp = m_MOSTemp1;
                    break;
                case (int)SYSTEMINFOR.Temp_MOS_2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Temp_MOS_2) != "")
                        m_MOSTemp2 = 25;
                    iTemp = m_MOSTemp2;
                    break;
                case (int)SYSTEMINFOR.Temp_MOS_3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Temp_MOS_3) != "")
                        m_MOSTemp3 = 30;
                    iTemp = m_MOSTemp3;
                    break;
                case (int)SYSTEMINFOR.Temp_MOS_4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Temp_MOS_4) != "")
                        m_MOSTemp4 = 35;
                    iTemp = m_MOSTemp4;
                    break;
                case (int)SYSTEMINFOR.Temp_MOS_5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Temp_MOS_5) != "")
                        m_MOSTemp5 = 40;
                    iTemp = m_MOSTemp5;
                    break;
                case (int)SYSTEMINFOR.Temp_MOS_6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Temp_MOS_6) != "")
                        m_MOSTemp6 = 45;
                    iTemp = m_MOSTemp6;
                    break;
                case (int)SYSTEMINFOR.Temp_MOS_7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Temp_MOS_7) != "")
                        m_MOSTemp7 = 50;
                    iTemp = m_MOSTemp7;
                    break;
                case (int)SYSTEMINFOR.Temp_MOS_8:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Temp_MOS_8) != "")
                        m_MOSTemp8 = 55;
                    iTemp = m_MOSTemp8;
                    break;
                case (int)SYSTEMINFOR.Temp_MOS_9:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Temp_MOS_9) != "")
                        m_MOSTemp9 = 60;
                    iTemp = m_MOSTemp9;
                    break;
                case (int)SYSTEMINFOR.Temp_MOS_10:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Temp_MOS_10) != "")
                        m_MOSTemp10 = 65;
                    iTemp = m_MOSTemp10;
                    break;
            }
            return iTemp;
        }
        /// <summary>
        /// Rebuilds csItem as the display strings of one menu and returns the number of table
        /// entries. The list-copy cases at the end (PLL override, fan limits, phases, fan control)
        /// fill csItem but leave Count at 0, so their length is csItem.Count.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            // Cleared first, so the Insert calls at position i simply append in table order.
            csItem.Clear();
            int Count = 0;
            string value = "";

            switch (Vol)
            {
                case (int)SYSTEMINFOR.OC_GPURatioLimit:
                    // Ratios are shown with one decimal, so 35 becomes 35.0.
                    Count = vt.GPURatio.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        value = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, value);
                    }
                    break;
                case (int)SYSTEMINFOR.OC_PLLOverride:
                    for (int i = 0; i < vt.PLLOverride.Count(); i++)
                    {
                        csItem.Insert(i, vt.PLLOverride[i]);
                    }
                    break;
                case (int)SYSTEMINFOR.OC_RingRatio:
                    Count = vt.RingRatio.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        // A -1 entry in the ring ratio table is shown as Auto; getVol looks ring
                        // multipliers of 0 or 80 up as -1, which selects this entry.
                        if (vt.RingRatio[i] == -1)
                            value = "Auto";
                        else
                            value = string.Format("{0:0.0}", vt.RingRatio[i]);
                        csItem.Insert(i, value);
                    }
                    break;
                case (int)SYSTEMINFOR.OC_CPURatio:
                    Count = vt.Multiplier.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        value = string.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, value);
                    }
                    break;
                case (int)SYSTEMINFOR.OC_CPUFSB:
                    Count = vt.FSB.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        value = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, value);
                    }
                    break;
                case (int)SYSTEMINFOR.OC_SVIDVCore:
                    Count = vt.Vol1.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        if (vt.Vol1[i] == -1)
                            value = string.Format("Auto", vt.Vol1[i] / (double)VOLT_UNIT);
                        else
                            value = string.Format("{0:0.0000}", vt.Vol1[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, value);
                    }
                    break;
                case (int)SYSTEMINFOR.OC_CPUVCore:
                    Count = vt.Vol2.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            value = string.Format("Auto", vt.Vol2[i] / (double)VOLT_UNIT);
                        else
                            value = string.Format("{0:0.0000}", vt.Vol2[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, value);
                    }
                    break;
                case (int)SYSTEMINFOR.OC_RingVoltage:
                    Count = vt.Vol3.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        if (vt.Vol3[i] == -1)
                            value = string.Format("Auto", vt.Vol3[i] / (double)VOLT_UNIT);
                        else
                            value = string.Format("{0:0.0000}", vt.Vol3[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, value);
                    }
                    break;
                case (int)SYSTEMINFOR.OC_GTVCore001:
                    Count = vt.Vol4.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        value = string.Format("{0:0.0000}", vt.Vol4[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, value);
                    }
                    break;
                case (int)SYSTEMINFOR.OC_GTVCore002:
                    Count = vt.Vol5.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        value = string.Format("{0:0.0000}", vt.Vol5[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, value);
                    }
                    break;
                case (int)SYSTEMINFOR.OC_GTVCore003:
                    Count = vt.Vol6.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        value = string.Format("{0:0.0000}", vt.Vol6[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, value);
                    }
                    break;
                case (int)SYSTEMINFOR.OC_DDRRef1:
                case (int)SYSTEMINFOR.OC_DDRRef2:
                case (int)SYSTEMINFOR.OC_DDRRef3:
                case (int)SYSTEMINFOR.OC_DDRRef4:
                case (int)SYSTEMINFOR.OC_DDRRef6:
                    // These five DDR reference items share one table, built only under OC_DDRRef1,
                    // so they show the same list.
                    Count = vt.DDRRef.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        value = string.Format("{0:0.0000}", vt.DDRRef[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, value);
                    }
                    break;
                case (int)SYSTEMINFOR.OC_DDRRef5:
                    Count = vt.DDRRef5.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            value = string.Format("Auto", vt.DDRRef5[i] / (double)VOLT_UNIT);
                        else
                            value = string.Format("{0:0.0000}", vt.DDRRef5[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, value);
                    }
                    break;
                case (int)SYSTEMINFOR.OC_VoltageOffset1:
                case (int)SYSTEMINFOR.OC_VoltageOffset2:
                case (int)SYSTEMINFOR.OC_VoltageOffset3:
                case (int)SYSTEMINFOR.OC_VoltageOffset4:
                case (int)SYSTEMINFOR.OC_VoltageOffset5:
                case (int)SYSTEMINFOR.OC_VoltageOffset6:
                    // All six offset menus show vt.VolOffset1; the six offset builders produce the
                    // same 0 to 495000 list in steps of 500, so 500 shows as 0.0050.
                    Count = vt.VolOffset1.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        value = string.Format("{0:0.0000}", vt.VolOffset1[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, value);
                    }
                    break;
                case (int)SYSTEMINFOR.OC_HWLimit:
                    // Fan threshold, phase and fan-control menus are copied from the string lists
                    // buildTable filled.
                    for (int i = 0; i < csFanThreshold.Count(); i++)
                        csItem.Insert(i, csFanThreshold[i]);
                    break;
                case (int)SYSTEMINFOR.LED_Phase_CPU:
                    for (int i = 0; i < csPhase1.Count(); i++)
                        csItem.Insert(i, csPhase1[i]);
                    break;
                case (int)SYSTEMINFOR.LED_Phase_Vcore:
                case (int)SYSTEMINFOR.LED_Phase_CPU1:
                case (int)SYSTEMINFOR.LED_Phase_Ring:
                case (int)SYSTEMINFOR.LED_Phase_SA:
                case (int)SYSTEMINFOR.LED_Phase_GT:
                    for (int i = 0; i < csPhase2To6.Count(); i++)
                        csItem.Insert(i, csPhase2To6[i]);
                    break;
                case (int)SYSTEMINFOR.Advance_FanControl2:
                case (int)SYSTEMINFOR.Advance_FanControl3:
                case (int)SYSTEMINFOR.Advance_FanControl4:
                case (int)SYSTEMINFOR.Advance_FanControl5:
                case (int)SYSTEMINFOR.Advance_FanControl1:
                    for (int i = 0; i < csFanCtl.Count(); i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
            }
            return Count;
        }

        /// <summary>
        /// 回傳CPU bus時脈
        /// </summary>
        /// <param name="bHWAction"></param>
        /// <returns></returns>
        public override double getCPUClock(bool bHWAction = false)
        {
            double value = 0;
            // Each call asks the clock service for the current bus clock.
            value= Class_PELRAVELClockService.GetClockValue();
            return value;
        }

        /// <summary>
        /// 設定CPU bus時脈
        /// </summary>
        /// <param name="fsb"></param>
        /// <param name="blck"></param>
        /// <returns></returns>
        public override bool setCPUClock(double fsb, string blck = "")
        {
            Class_PELRAVELClockService.SetClockValue(fsb, "");
            return false;
        }

        /// <summary>
        /// CPU倍頻設定
        /// </summary>
        /// <param name="value"></param>
        public override void setCPUMutilper(float value,bool SetByBios = false)
        {
            Class_MSICPUService.setCPUMutilper(value, SetByBios);
        }

        public override void setRingMutilper(float value)
        {
            Class_MSICPUService.setRingMutilper(value);
        }
        /// <summary>
        /// Passes the cached m_CoreNo, so getCPUCoreAndThreadNumber has to run first for the ratios
        /// to be applied per core.
        /// </summary>
        public override void setCoreCPUMutilper(List<float> ratio)
        {
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }

        public override void setCPUMutilperMailbox(float value)
        {
            uint ddrData = 0x00;
            uint edx = 0;
            // Sends a read request to MSR 0x150, clears the low eight bits of the value read back
            // and writes it again with a second command word.
            Class_PELRAVELCommService.writeMSR(0x150, 0, 0x80000010);
            ddrData = Class_PELRAVELCommService.readMSR(0x150, ref edx);
            ddrData &= 0xffffff00;

            Class_PELRAVELCommService.writeMSR(0x150, ddrData, 0x80000011);
        }
        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }

        /// <summary>
        /// 取得Fan轉速
        /// </summary>
        /// <param name="bHWAction"></param>
        /// <returns></returns>
        public override int getCPUFan(bool bHWAction = false)
        {
            // While a fan write is in progress the cached speed is returned without a read. A
            // fresh reading of 0x4444 or more is dropped and the last accepted speed kept; the
            // other system fan getters follow the same rules with their own registers.
            int RPS = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.Fan_CPU) != "")
                {
                    RPS = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc2);
                    if (RPS < 0x4444)
                        m_CPUFan = RPS;
                }
            }
            return m_CPUFan;
        }

        /// <summary>
        /// 回傳System Fan 1轉速
        /// </summary>
        /// <param name="bHWAction"></param>
        /// <returns></returns>
        public override int getSYSFan1(bool bHWAction = false)
        {
            int RPS = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.Fan_System1) != "")
                {
                    RPS = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc0);
                    if (RPS < 0x4444)
                        m_SYSFan1 = RPS;
                }
            }
            return m_SYSFan1;
        }

        /// <summary>
        /// 回傳System Fan 2轉速
        /// </summary>
        /// <param name="bHWAction"></param>
        /// <returns></returns>
        public override int getSYSFan2(bool bHWAction = false)
        {
            int RPS = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.Fan_System2) != "")
                {
                    RPS = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc6);
                    if (RPS < 0x4444)
                        m_SYSFan2 = RPS;
                }
            }
            return m_SYSFan2;
        }

        /// <summary>
        /// 回傳System Fan 3轉速
        /// </summary>
        /// <param name="bHWAction"></param>
        /// <returns></returns>
        public override int getSYSFan3(bool bHWAction = false)
        {
            int RPS = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.Fan_System3) != "")
                {
                    RPS = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc4);
                    if (RPS < 0x4444)
                        m_SYSFan3 = RPS;
                }
            }
            return m_SYSFan3;
        }

        /// <summary>
        /// 回傳System Fan 4轉速
        /// </summary>
        /// <param name="bHWAction"></param>
        /// <returns></returns>
        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((int)SYSTEMINFOR.Fan_System4) != "")
            {
                m_SYSFan4 = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc0);
            }
            // Unlike fans 1 to 3, this one has no bsetFanControl check and stores every reading;
            // speeds above 0x4444 are reported as 0, while 0x4444 itself passes.
            return m_SYSFan4 > 0x4444 ? 0:m_SYSFan4;
        }

        /// <summary>
        /// 回傳System Fan 5轉速
        /// </summary>
        /// <param name="bHWAction"></param>
        /// <returns></returns>
        public override int getSYSFan5(bool bHWAction = false)
        {
            return m_SYSFan5 = 0;
        }

        /// <summary>
        /// 取用GetVol(0x01:iChannel)
        /// </summary>
        /// <param name="Vol"></param>
        /// <returns></returns>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // pos1 is reset first, so it stays 0 for an item that is not offered or read without
            // bHWAction, and becomes -1 when a reading matches no table entry.
            pos1 = 0;

            float index = 0;
            byte iDutyCode = 0;
            int word = 0;


            switch (Vol)
            {
                case (int)SYSTEMINFOR.OC_CPUGraphicsRatio:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.OC_CPUGraphicsRatio) != "")
                    {
                        word = 0;
                        // The GPU ratio read from memory times half the bus clock, stored times
                        // 100000; with ratio 25 and a 100 MHz clock the return is 25*50 = 1250.
                        word = Class_PELRAVELCommService.readMemory(0xfed15949);
                        // A bus clock of 0 is replaced by 100 so the result does not collapse to
                        // 0.
                        double cpuClock = (getCPUClock(true) == 0)?100.00: getCPUClock();
                        m_GPUFrequency = word * (float)(cpuClock / 2) * 100000;
                    }
                    index = m_GPUFrequency;
                    break;
                case (int)SYSTEMINFOR.OC_GPURatioLimit:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.OC_CPUGraphicsRatio) != "")
                    {
                        word = 0;
                        word = Class_PELRAVELCommService.readMemory(0xfed15949);
                        // pos1 is the ratio's position in vt.GPURatio, or -1 when the value read
                        // is not in the table.
                        pos1 = vt.GPURatio.IndexOf(word);
                    }
                    index = pos1;
                    break;
                case (int)SYSTEMINFOR.OC_RingRatio:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.OC_RingRatio) != "")
                    {                        
                        float curMutilper = getRingsetMutilper(true);
                        // A ring multiplier of 0 or 80 is looked up as -1, the entry getVolCount
                        // shows as Auto.
                        float modifyMutilper = (curMutilper == 0 || curMutilper == 80) ? -1 : curMutilper;
                        pos1 = vt.RingRatio.IndexOf(modifyMutilper);
                    }
                    index = pos1;
                    break;
                case (int)SYSTEMINFOR.OC_SVIDVCore:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.OC_SVIDVCore) != "")
                    {
                        // The reading is snapped to the nearest table entry: OrderBy on the
                        // absolute difference puts the closest first, and its stable order keeps
                        // the earlier entry on a tie. A reading of 120060 picks 120100 (difference
                        // 40) over 120000 (difference 60), and m_Vol1 becomes that entry.
                        m_Vol1 = getSVIDOffset();
                        pos1 = vt.Vol1.IndexOf((int)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count())
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    index = m_Vol1;
                    break;
                case (int)SYSTEMINFOR.OC_CPUVCore:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.OC_CPUVCore) != "")
                    {
                        // getVCoreVID returns 0, so the sum is the offset alone; a -1 from
                        // getVCoreOffset is nearest to the leading -1 Auto entry that
                        // buildVolTable2 puts first.
                        m_Vol2 = getVCoreVID() + getVCoreOffset();
                        pos1 = vt.Vol2.IndexOf((int)vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    index = m_Vol2;
                    break;
                case (int)SYSTEMINFOR.OC_RingVoltage:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.OC_RingVoltage) != "")
                    {
                        // Same nearest-entry snapping as the SVID case, using the ring voltage
                        // from mailbox field 16/2.
                        m_Vol3 = getRingOffset();
                        pos1 = vt.Vol3.IndexOf((int)vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    index = m_Vol3;
                    break;
                case (int)SYSTEMINFOR.OC_GTVCore001:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.OC_GTVCore001) != "")
                    {
                        // Reads the rail code from SMB 0x20 register 1, the pair setVol writes. A
                        // read of 0x40 is folded to 0, so it lands on code 0, position 0, which is
                        // 105000 in buildVolTable4's table.
                        iDutyCode = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x1));
                        if (iDutyCode == 0x40)
                            iDutyCode = 0;
                        pos1 = vt.Vol4ToSMBVal.IndexOf((int)iDutyCode);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];

                    }
                    index = m_Vol4;
                    break;
                case (int)SYSTEMINFOR.OC_GTVCore002:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.OC_GTVCore002) != "")
                    {
                        iDutyCode = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x2));
                        if (iDutyCode == 0x40)
                            iDutyCode = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf((int)iDutyCode);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    index = m_Vol5;
                    break;
                case (int)SYSTEMINFOR.OC_GTVCore003:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.OC_GTVCore003) != "")
                    {
                        iDutyCode = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x1));
                        if (iDutyCode == 0x40)
                            iDutyCode = 0;
                        // Vol6ToSMBVal starts with 0x42 and 0x41, so code 0 sits at position 2
                        // (150000) and 0x42 at position 0.
                        pos1 = vt.Vol6ToSMBVal.IndexOf((int)iDutyCode);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];

                    }
                    index = m_Vol6;
                    break;
                case (int)SYSTEMINFOR.OC_DDRRef1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.OC_DDRRef1) != "")
                    {
                        iDutyCode = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x2));
                        if (iDutyCode == 0x40)
                            iDutyCode = 0;
                        // DDRRefToSMBVal runs 0x3F down to 0 and then 0x41 to 0x50, so code 0 is
                        // at position 63 (75000) and 0x41 at position 64 (77500); the 0x40 fold
                        // above matters because 0x40 has no entry.
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)iDutyCode);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    index = m_RefVol1;
                    break;
                case (int)SYSTEMINFOR.OC_DDRRef2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.OC_DDRRef2) != "")
                    {
                        iDutyCode = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x3));
                        if (iDutyCode == 0x40)
                            iDutyCode = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)iDutyCode);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol2 = vt.DDRRef[pos1];
                    }
                    index = m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.OC_DDRRef3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.OC_DDRRef3) != "")
                    {
                        iDutyCode = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x1));
                        if (iDutyCode == 0x40)
                            iDutyCode = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)iDutyCode);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol3 = vt.DDRRef[pos1];
                    }
                    index = m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.OC_DDRRef4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.OC_DDRRef4) != "")
                    {
                        iDutyCode = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x2));
                        if (iDutyCode == 0x40)
                            iDutyCode = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)iDutyCode);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol4 = vt.DDRRef[pos1];
                    }
                    index = m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.OC_DDRRef5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.OC_DDRRef5) != "")
                    {
                        m_RefVol5 = getGTOffset();
                        // OC_DDRRef5 is read from the GT offset field 16/1 and snapped like the
                        // SVID case; setVol writes it back through setGTVol.
                        pos1 = vt.DDRRef5.IndexOf((int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count())
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    index = m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.OC_DDRRef6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.OC_DDRRef6) != "")
                    {
                        // Uses the 0xFF/0xFF pair, the REFVOL6 entry of DEVICE_SLAVE_ADDRESS, with
                        // the same lookup as the other DDR reference items.
                        iDutyCode = Convert.ToByte(Class_MSISMBService.ByteRead(0xFF, 0xFF));
                        if (iDutyCode == 0x40)
                            iDutyCode = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)iDutyCode);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol6 = vt.DDRRef[pos1];
                    }
                    index = m_RefVol6;
                    break;
                case (int)SYSTEMINFOR.OC_VoltageOffset1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.OC_VoltageOffset1) != "")
                    {
                        // Offset items map to mailbox slots out of order: Offset1 to slot 0,
                        // Offset2 to 2, Offset3 to 1, then Offset4 to 3, Offset5 to 4 and Offset6
                        // to 5. setVol uses the same mapping, and the two must stay in step. The
                        // lookup is exact, so a value between table steps of 500 leaves pos1 at
                        // -1.
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    index = m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.OC_VoltageOffset2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.OC_VoltageOffset2) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    index = m_VolOffset2;
                    break;
                case (int)SYSTEMINFOR.OC_VoltageOffset3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.OC_VoltageOffset3) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    index = m_VolOffset3;
                    break;
                case (int)SYSTEMINFOR.OC_VoltageOffset4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.OC_VoltageOffset4) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    index = m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.OC_VoltageOffset5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.OC_VoltageOffset5) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    index = m_VolOffset5;
                    break;
                case (int)SYSTEMINFOR.OC_VoltageOffset6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.OC_VoltageOffset6) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    index = m_VolOffset6;
                    break;
                case (int)SYSTEMINFOR.HW_OutputVolt1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_OutputVolt1) != "")
                    {
                        // Raw SuperIO reading, no retry; index multiplies by 100 and the shared
                        // return divides by VOLT_UNIT, so 1200 comes back as 1.2.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8b);
                    }
                    index = m_HWVol1*100;
                    break;
                case (int)SYSTEMINFOR.HW_OutputVolt2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_OutputVolt2) != "")
                    {
                        // Re-reads while the value is 0 or less, at most seven reads: the counter
                        // is tested after each read and breaks once it had already reached 6.
                        // After seven failed reads the last value, 0 or less, is kept. Rails 3 to
                        // 7 use the same loop.
                        int LoopCount = 0;
                        do
                        {

                            // This rail's reading is doubled before caching, as is
                            // HW_OutputVolt5's.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8d) * 2;
                            if (LoopCount++ > 5)
                            {
                                break;
                            }
                        } while (m_HWVol2 <= 0);
                    }
                    index = m_HWVol2*100;
                    break;
                case (int)SYSTEMINFOR.HW_OutputVolt3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_OutputVolt3) != "")
                    {
                        int LoopCount = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8c);
                            if (LoopCount++ > 5)
                            {
                                break;
                            }
                        } while (m_HWVol3 <= 0);
                    }
                    index = m_HWVol3 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_OutputVolt4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_OutputVolt4) != "")
                    {
                        int LoopCount = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x85);
                            if (LoopCount++ > 5)
                            {
                                break;
                            }
                        } while (m_HWVol4 <= 0);
                    }
                    index = m_HWVol4 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_OutputVolt5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_OutputVolt5) != "")
                    {
                        int LoopCount = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                            if (LoopCount++ > 5)
                            {
                                break;
                            }
                        } while (m_HWVol5 <= 0);
                    }
                    index = m_HWVol5 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_OutputVolt6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_OutputVolt6) != "")
                    {
                        int LoopCount = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8e);
                            if (LoopCount++ > 5)
                            {
                                break;
                            }
                        } while (m_HWVol6 <= 0);
                    }
                    index = m_HWVol6 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_OutputVolt7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_OutputVolt7) != "")
                    {
                        int LoopCount = 0;
                        do
                        {

                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (LoopCount++ > 5)
                            {
                                break;
                            }
                        } while (m_HWVol7 <= 0);
                    }
                    index = m_HWVol7 * 100;
                    break;
            }
            // All branches share this division: voltage caches come back in volts, HW readings
            // (already times 100) come back divided by 1000, and the position cases return
            // pos1/100000, so their useful result is pos1.
            return ((float)index / VOLT_UNIT);
        }

        /// <summary>
        /// Returns the menu position of each item's default, or -1 when the id has no case or the
        /// default value is not in its table. It reads hardware for the ring, CPU and GPU ratio
        /// defaults only.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double value = -1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.OC_RingRatio:
                    float ratio = 0;
                    ratio = getDefaultRingMutilper();                   
                    // A default ring multiplier of 0 or 80 gives position 0; otherwise the
                    // multiplier is looked up directly in vt.RingRatio.
                    if((int)ratio==0 || (int)ratio==80)                        
                        value = 0;
                    else
                    {
                        value = vt.RingRatio.IndexOf((int)ratio);
                    }
                    break;
                case (int)SYSTEMINFOR.OC_CPURatio:
                {
                    int iNonTurboRatio = 0;
                    int iMinRatio = 0;
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref iNonTurboRatio, ref iMinRatio);
                    // The maximum non-turbo ratio from the CPU service is the CPU ratio default;
                    // iMinRatio is read but not used for the result.
                    value = vt.Multiplier.IndexOf((int)iNonTurboRatio);
                }
                    break;
                case (int)SYSTEMINFOR.OC_GPURatioLimit:
                    if (SystemInfor((int)SYSTEMINFOR.OC_CPUGraphicsRatio) != "")
                    {
                        int index = 0;
                        // The default GPU ratio is read from a different memory address than the
                        // current ratio read in getVol, then looked up in vt.GPURatio.
                        index = Class_PELRAVELCommService.readMemory(0xfed15998);
                        value = Convert.ToDouble(vt.GPURatio.IndexOf(index));
                    }
                    break;
                case (int)SYSTEMINFOR.OC_SVIDVCore:
                    long vol1 = 180000;
                    if (vt.Vol1[0] < 0)
                        vol1 = -1;
                    // With buildVolTable1's table the first entry is 120000, so 180000 is looked
                    // up and found at position (180000 - 120000)/100 = 600.
                    value = vt.Vol1.IndexOf((long)vol1);
                    break;
                case (int)SYSTEMINFOR.OC_CPUVCore:
                    long vol2 = 120000;
                    if (vt.Vol2[0] < 0)
                        vol2 = -1;
                    // buildVolTable2 puts -1 first, so the default is the Auto entry at position
                    // 0; the ring voltage and DDRRef5 cases work the same way.
                    value = vt.Vol2.IndexOf(vol2);
                    break;

                case (int)SYSTEMINFOR.OC_RingVoltage:
                    long vol3 = 120000;
                    if (vt.Vol3[0] < 0)
                        vol3 = -1;
                    value = vt.Vol3.IndexOf(vol3);
                    break;
                case (int)SYSTEMINFOR.OC_GTVCore001:
                    // The default of each SMB rail is the entry whose code is 0: position 0 for
                    // Vol4 and Vol5, position 2 for Vol6.
                    value = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.OC_GTVCore002:
                    value = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.OC_GTVCore003:
                    value = vt.Vol6ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.OC_DDRRef1:
                case (int)SYSTEMINFOR.OC_DDRRef2:
                case (int)SYSTEMINFOR.OC_DDRRef3:
                case (int)SYSTEMINFOR.OC_DDRRef4:
                case (int)SYSTEMINFOR.OC_DDRRef6:
                    // Code 0 is at position 63 in DDRRefToSMBVal, which is 75000 (0.75 V) in
                    // DDRRef.
                    value = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.OC_DDRRef5:
                    long ref5 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        ref5 = -1;
                    value = vt.DDRRef5.IndexOf((long)ref5);
                    break;
                case (int)SYSTEMINFOR.OC_VoltageOffset1:
                case (int)SYSTEMINFOR.OC_VoltageOffset2:
                case (int)SYSTEMINFOR.OC_VoltageOffset3:
                case (int)SYSTEMINFOR.OC_VoltageOffset4:
                case (int)SYSTEMINFOR.OC_VoltageOffset5:
                case (int)SYSTEMINFOR.OC_VoltageOffset6:
                    value = vt.VolOffset2.IndexOf((int)0);
                    break;
            }
            return value;
        }

        /// <summary>
        /// pos is a menu position in the table behind Vtype and is not range-checked. Vol1 position
        /// 1100 holds 230000, which reaches Vol1_Upper and warns. The FSB case tests both bounds;
        /// the voltage cases test the upper limit alone, SA_Volt never warns, and ids without a
        /// case return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool Warning = false;
            switch (Vtype)
            {
                case (int)CommonUtility.RankComBoxTemm.FSB_Speed:
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        Warning = true;
                    break;
                case (int)CommonUtility.RankComBoxTemm.CPU_VCore:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        Warning = true;
                    break;
                case (int)CommonUtility.RankComBoxTemm.SVID_Volt:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        Warning = true;
                    break;
                case (int)CommonUtility.RankComBoxTemm.RingPowerDownVoltage:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        Warning = true;
                    break;
                case (int)CommonUtility.RankComBoxTemm.GT_VCore:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        Warning = true;
                    break;
                case (int)CommonUtility.RankComBoxTemm.SVID_Volt2:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        Warning = true;
                    break;
                case (int)CommonUtility.RankComBoxTemm.IPU_Volt:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        Warning = true;
                    break;
                case (int)CommonUtility.RankComBoxTemm.DDR_Volt:
                case (int)CommonUtility.RankComBoxTemm.DDR_VREF1:
                case (int)CommonUtility.RankComBoxTemm.DDR_VREF2:
                case (int)CommonUtility.RankComBoxTemm.DDR_VREF3:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        Warning = true;
                    break;
                case (int)CommonUtility.RankComBoxTemm.DDR_VREF5:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        Warning = true;
                    break;
                case (int)CommonUtility.RankComBoxTemm.SA_Volt:
                    Warning = false;
                    break;
                case (int)CommonUtility.RankComBoxTemm.CPU_VCoreOffset:
                case (int)CommonUtility.RankComBoxTemm.CPU_COREVCore:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        Warning = true;
                    break;
                case (int)CommonUtility.RankComBoxTemm.CPU_COREVCore1:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        Warning = true;
                    break;
                case (int)CommonUtility.RankComBoxTemm.RING_VCORE:
                case (int)CommonUtility.RankComBoxTemm.IPU_SFR:
                case (int)CommonUtility.RankComBoxTemm.SVID_Volt_SA_CH1_CH2:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        Warning = true;
                    break;
            }
            return Warning;
        }

        /// <summary>
        /// Sets minIndex to 0 and maxIndex to the position of the entry nearest the upper limit.
        /// With this class's tables: Vol1 230000 at 1100, Vol4 130000 at 25, Vol5 180000 at 30,
        /// Vol6 180000 at 22 (the last), DDRRef 80000 at 65, DDRRef5 120000 at 401, and offsets
        /// 5000, 10000 and 20000 at 10, 20 and 40. Ids without a case leave both indexes as passed
        /// in.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case (int)CommonUtility.RankComBoxTemm.FSB_Speed:
                    // FSB uses exact lookups of 97 and 103; when one is missing the bound falls
                    // back to the first or last position.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count -1;
                    break;
                case (int)CommonUtility.RankComBoxTemm.CPU_VCore:
                    {
                        // OrderBy(...).First() throws InvalidOperationException on an empty table,
                        // so the item's table has to have been built.
                        var nearest = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                        if (vt.Vol1.IndexOf(nearest) > -1)
                            maxIndex = vt.Vol1.IndexOf(nearest);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)CommonUtility.RankComBoxTemm.SVID_Volt:
                    {
                        var nearest = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                        if (vt.Vol2.IndexOf(nearest) > -1)
                            maxIndex = vt.Vol2.IndexOf(nearest);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)CommonUtility.RankComBoxTemm.RingPowerDownVoltage:
                    {
                        var nearest = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                        if (vt.Vol3.IndexOf(nearest) > -1)
                            maxIndex = vt.Vol3.IndexOf(nearest);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)CommonUtility.RankComBoxTemm.GT_VCore:
                    {
                        var nearest = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                        if (vt.Vol4.IndexOf(nearest) > -1)
                            maxIndex = vt.Vol4.IndexOf(nearest);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)CommonUtility.RankComBoxTemm.SVID_Volt2:
                    {
                        var nearest = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                        if (vt.Vol5.IndexOf(nearest) > -1)
                            maxIndex = vt.Vol5.IndexOf(nearest);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)CommonUtility.RankComBoxTemm.IPU_Volt:
                    {
                        var nearest = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                        if (vt.Vol6.IndexOf(nearest) > -1)
                            maxIndex = vt.Vol6.IndexOf(nearest);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)CommonUtility.RankComBoxTemm.DDR_Volt:
                case (int)CommonUtility.RankComBoxTemm.DDR_VREF1:
                case (int)CommonUtility.RankComBoxTemm.DDR_VREF2:
                case (int)CommonUtility.RankComBoxTemm.DDR_VREF3:
                    {
                        var nearest = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                        if (vt.DDRRef.IndexOf(nearest) > -1)
                            maxIndex = vt.DDRRef.IndexOf(nearest);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;

                case (int)CommonUtility.RankComBoxTemm.DDR_VREF5:
                    {
                        var nearest = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                        if (vt.DDRRef5.IndexOf(nearest) > -1)
                            maxIndex = vt.DDRRef5.IndexOf(nearest);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;

                case (int)CommonUtility.RankComBoxTemm.CPU_VCoreOffset:
                case (int)CommonUtility.RankComBoxTemm.CPU_COREVCore:
                    {
                        // Both ids share vt.VolOffset1 but the VolOffset2 limit; both tables have
                        // the same contents, so the nearest entry to 5000 is position 10.
                        var nearest = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset2_Upper, p)).First();
                        if (vt.VolOffset1.IndexOf(nearest) > -1)
                            maxIndex = vt.VolOffset1.IndexOf(nearest);
                        else
                            maxIndex = vt.VolOffset1.Count()-1;
                        minIndex = 0;


                    }
                    break;
                case (int)CommonUtility.RankComBoxTemm.CPU_COREVCore1:
                    {
                        var nearest = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                        if (vt.VolOffset3.IndexOf(nearest) > -1)
                            maxIndex = vt.VolOffset3.IndexOf(nearest);
                        else
                            maxIndex = vt.VolOffset3.Count()-1;
                        minIndex = 0;


                    }
                    break;
                case (int)CommonUtility.RankComBoxTemm.RING_VCORE:
                case (int)CommonUtility.RankComBoxTemm.IPU_SFR:
                case (int)CommonUtility.RankComBoxTemm.SVID_Volt_SA_CH1_CH2:
                    {
                        var nearest = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                        if (vt.VolOffset4.IndexOf(nearest) > -1)
                            maxIndex = vt.VolOffset4.IndexOf(nearest);
                        else
                            maxIndex = vt.VolOffset4.Count()-1;
                        minIndex = 0;


                    }
                    break;
            }
        }
        /// <summary>
        /// Absolute difference of a and b, taken through the square and its root; both are cast to
        /// int first, so values must fit in int, and the double result is truncated back. It serves
        /// as the OrderBy key for the nearest-entry searches: a = 120060 and b = 120100 give 40.
        /// </summary>
        private int GetVoltageDiscount(long a, long b)
        {
            var result = (int)a - (int)b;
            var result2 = Math.Pow(result, 2);
            var result3 = Math.Sqrt(result2);
            return (int)result3;
        }

        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                // Raw reading divided by 1000 to volts, read once, with no retry and no
                // multiplier.
                m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8b)/ 1000.0f;
            }
            return m_GPUSensorVolt;
        }

        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int LoopCount = 0;
                do
                {
                    // Raw reading divided by 1000 and doubled, with the same seven-read retry as
                    // getVol while the result is 0 or less.
                    m_CPUSensorVolt = (Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) / 1000.0f) * 2;
                    if (LoopCount++ > 5)
                    {
                        break;
                    }
                } while (m_CPUSensorVolt <= 0);
            }
            return m_CPUSensorVolt;
        }

        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int LoopCount = 0;
                do
                {
                    m_33SensorVolt = (Class_PELRAVELSuperIOService.hw_GetnVolt(0x83) / 1000.0f) * 2;
                    if (LoopCount++ > 5)
                    {
                        break;
                    }
                } while (m_33SensorVolt <= 0);
            }
            return m_33SensorVolt;
        }

        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int LoopCount = 0;
                do
                {
                    // Multiplied by 5 after the division by 1000; a raw 1000 gives 5.0.
                    m_5SensorVolt = (Class_PELRAVELSuperIOService.hw_GetnVolt(0x8c) / 1000.0f) * 5;
                    if (LoopCount++ > 5)
                    {
                        break;
                    }
                } while (m_5SensorVolt <= 0);
            }
            return m_5SensorVolt;
        }

        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int LoopCount = 0;
                do
                {

                    // Multiplied by 11 after the division by 1000; a raw 1100 gives 12.1.
                    m_12SensorVolt = (Class_PELRAVELSuperIOService.hw_GetnVolt(0x8d) / 1000.0f) * 11;
                    if (LoopCount++ > 5)
                    {//No value ,To return
                        break;
                    }
                } while (m_12SensorVolt <= 0);
            }
            return m_12SensorVolt;
        }

        /// <summary>
        /// 1841 entries from 120000 to 304000 in steps of 100 (1.2 V to 3.04 V): entry Loop is
        /// 120000 + Loop*184000/1840, so Loop 600 is 180000. Vol1ToSMBVal receives Loop itself, and
        /// there is no Auto entry.
        /// </summary>
        private void buildVolTable1()
        {
            for (int Loop = 0; Loop <= 1840; ++Loop)
            {
                vt.Vol1ToSMBVal.Add(Loop);
                vt.Vol1.Add(1200L * VOLT_UNIT / 1000 + Math.Abs(Loop * 184000L / 1840));
            }
        }

        /// <summary>
        /// A leading -1 Auto entry in both lists, then 1301 entries from 80000 to 210000 in steps
        /// of (210000 - 80000)/1300 = 100. A voltage v therefore sits at position 1 + (v -
        /// 80000)/100, e.g. 120000 at 401.
        /// </summary>
        private void buildVolTable2()
        {
            int iEnd = 1300;
            long iMax = 2100L * VOLT_UNIT / 1000;
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);
            for (int Loop = 0; Loop <= iEnd; ++Loop)
            {
                vt.Vol2ToSMBVal.Add(Loop);
                vt.Vol2.Add(800L * VOLT_UNIT / 1000 + Math.Abs(Loop * (iMax - 800L * VOLT_UNIT / 1000) / iEnd));
            }
        }

        /// <summary>
        /// Same shape as buildVolTable2 for the ring voltage: -1 Auto first, then 80000 to 210000
        /// in steps of 100.
        /// </summary>
        private void buildVolTable3()
        {
            int iEnd = 1300;
            long iMax = 2100L * VOLT_UNIT / 1000;
            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);
            for (int Loop = 0; Loop <= iEnd; ++Loop)
            {
                vt.Vol3ToSMBVal.Add(Loop);
                vt.Vol3.Add(800L * VOLT_UNIT / 1000 + Math.Abs(Loop * (iMax - 800L * VOLT_UNIT / 1000) / iEnd));
            }
        }

        //VR_Control = Power
        private void buildVolTable4()
        {
            // 64 entries for codes 0 to 0x3F: (1050 + 10*Loop)*100, so code 0 is 105000 (1.05 V),
            // code 25 is 130000 and 0x3F is 168000, 1000 per code step.
            for (int Loop = 0; Loop <= 0x3F; ++Loop)
            {
                vt.Vol4ToSMBVal.Add((byte)Loop);
                vt.Vol4.Add((int)(1050 + (10 * Loop)) * VOLT_UNIT / 1000);
            }
        }

        //VR_Control = Power
        private void buildVolTable5()
        {
            // 64 entries for codes 0 to 0x3F: (1500 + 10*Loop)*100, from 150000 at code 0 to
            // 213000 at 0x3F.
            for (int Loop = 0; Loop <= 0x3F; ++Loop)
            {
                vt.Vol5ToSMBVal.Add((byte)Loop);
                vt.Vol5.Add((int)(1500 + (10 * Loop)) * VOLT_UNIT / 1000);
            }
        }

        /// <summary>
        /// Two lower entries first, for codes 0x42 and 0x41: 1350*100 = 135000, and (1350 + 75)*100
        /// = 142500 because (0x41 - 0x42)*75 / -1 = 75. Then codes 0 to 0x14 give (1500 +
        /// 15*Loop)*100, from 150000 to 180000; 23 entries in all, with code 0 at position 2.
        /// </summary>
        private void buildVolTable6()
        {
            //For Offset
            for (int Loop = 0x42; Loop >= 0x41; --Loop)
            {
                vt.Vol6ToSMBVal.Add(Loop);
                vt.Vol6.Add((int)(1350 + (Math.Abs(((Loop - 0x42) * 75 / (-1))))) * VOLT_UNIT / 1000);
            }

            for (int Loop = 0; Loop <= 0x14; ++Loop)
            {
                vt.Vol6ToSMBVal.Add(Loop);
                vt.Vol6.Add((int)(1500 + (Math.Abs(Loop * 300 / 20))) * VOLT_UNIT / 1000);
            }
        }


        /// <summary>
        /// 991 entries from 0 to 495000 in steps of 500 (0 V to 4.95 V), with codes 0 to 990;
        /// buildVolOffsetTable2 to 6 build the same shape for their own lists.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int Loop = 0; Loop <= 990; ++Loop)
            {
                vt.VolOffset1ToSMBVal.Add(Loop);
                vt.VolOffset1.Add(Loop * 500);
            }
        }

        private void buildVolOffsetTable2()
        {
            for (int Loop = 0; Loop <= 990; ++Loop)
            {
                vt.VolOffset2ToSMBVal.Add(Loop);
                vt.VolOffset2.Add(Loop * 500);
            }
        }


        private void buildVolOffsetTable3()
        {
            for (int Loop = 0; Loop <= 990; ++Loop)
            {
                vt.VolOffset3ToSMBVal.Add(Loop);
                vt.VolOffset3.Add(Loop * 500);
            }
        }


        private void buildVolOffsetTable4()
        {
            for (int Loop = 0; Loop <= 990; ++Loop)
            {
                vt.VolOffset4ToSMBVal.Add(Loop);
                vt.VolOffset4.Add(Loop * 500);
            }
        }

        private void buildVolOffsetTable5()
        {
            for (int Loop = 0; Loop <= 990; ++Loop)
            {
                vt.VolOffset5ToSMBVal.Add(Loop);
                vt.VolOffset5.Add(Loop * 500);
            }
        }

        private void buildVolOffsetTable6()
        {
            for (int Loop = 0; Loop <= 990; ++Loop)
            {
                vt.VolOffset6ToSMBVal.Add(Loop);
                vt.VolOffset6.Add(Loop * 500);
            }
        }

        /// <summary>
        /// Builds the option table for one SYSTEMINFOR id; the constructor calls it for every id in
        /// parallel, and each case appends to a different list, so no two calls share one. Voltage
        /// tables are built only when SystemInfor offers the item and the CPU-built ratio tables
        /// only when still empty, while the PLL, FSB, phase, fan and threshold lists are appended
        /// each time, so a second call for those ids duplicates their entries.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.OC_GPURatioLimit:
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.OC_PLLOverride:
                    // Order Auto, Disabled, Enabled is the 0 to 2 order that getCMOSFunc uses to
                    // turn the two-bit HW_BCLK field into text.
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case (int)SYSTEMINFOR.OC_RingRatio:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.OC_CPURatio:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier);
                    break;
                case (int)SYSTEMINFOR.OC_CPUFSB:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.OC_SVIDVCore:
                    if (SystemInfor((int)SYSTEMINFOR.OC_SVIDVCore) != "")
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.OC_CPUVCore:
                    if (SystemInfor((int)SYSTEMINFOR.OC_CPUVCore) != "")
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.OC_RingVoltage:
                    if (SystemInfor((int)SYSTEMINFOR.OC_RingVoltage) != "")
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.OC_GTVCore001:
                    if (SystemInfor((int)SYSTEMINFOR.OC_GTVCore001) != "")
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.OC_GTVCore002:
                    if (SystemInfor((int)SYSTEMINFOR.OC_GTVCore002) != "")
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.OC_GTVCore003:
                    if (SystemInfor((int)SYSTEMINFOR.OC_GTVCore003) != "")
                        buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.OC_DDRRef1:
                    // Only OC_DDRRef1 builds the DDRRef table shared by OC_DDRRef1 to 4 and
                    // OC_DDRRef6, so those menus need OC_DDRRef1 to be offered.
                    if (SystemInfor((int)SYSTEMINFOR.OC_DDRRef1) != "")
                        buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.OC_DDRRef5:
                    if (SystemInfor((int)SYSTEMINFOR.OC_DDRRef5) != "")
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.OC_VoltageOffset1:
                    if (SystemInfor((int)SYSTEMINFOR.OC_VoltageOffset1) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.OC_VoltageOffset2:
                    if (SystemInfor((int)SYSTEMINFOR.OC_VoltageOffset2) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.OC_VoltageOffset3:
                    if (SystemInfor((int)SYSTEMINFOR.OC_VoltageOffset3) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.OC_VoltageOffset4:
                    if (SystemInfor((int)SYSTEMINFOR.OC_VoltageOffset4) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.OC_VoltageOffset5:
                    if (SystemInfor((int)SYSTEMINFOR.OC_VoltageOffset5) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.OC_VoltageOffset6:
                    if (SystemInfor((int)SYSTEMINFOR.OC_VoltageOffset6) != "")
                        buildVolOffsetTable6();
                    break;
                case (int)SYSTEMINFOR.LED_Phase_CPU:
                    // csPhase1 and csPhase2To6 each get Auto then Disable; getPhase reads
                    // csPhase2To6 at value >> 4, so a word below 0x10 shows Auto.
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                case (int)SYSTEMINFOR.LED_Phase_Vcore:
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;

                case (int)SYSTEMINFOR.OC_HWLimit:
                    string csvalue;
                    // Fifty entries from 100 rpm to 5000 rpm in steps of 100.
                    for (int i = 1; i <= 50; ++i)
                    {
                        csvalue = (i*100) + " rpm";
                        csFanThreshold.Add(csvalue);
                    }
                    break;
                case (int)SYSTEMINFOR.Advance_FanControl1:
                    // The order 100, 75, 50, 25 matches the pos values 0 to 3 decoded by
                    // setFanControl and FanControlPosToValue.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }
        /// <summary>
        /// Codes 0x3F down to 0 give (435 + (63 - Loop)*5)*100, from 43500 at 0x3F up by 500 per
        /// code to 75000 at code 0. Codes 0x41 to 0x50 then give (775 + 25*(Loop - 0x41))*100, from
        /// 77500 to 115000. 80 entries; code 0x40 has none, and getVol folds a 0x40 read to 0
        /// before its lookup.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int Loop = 0x3F; Loop >= 0; --Loop)
            {
                vt.DDRRefToSMBVal.Add((byte)Loop);
                vt.DDRRef.Add((int)(435 + (Math.Abs((Loop - 63) * 315 / (-63)))) * VOLT_UNIT / 1000);
            }

            for (int Loop = 0x41; Loop <= 0x50; ++Loop)
            {
                vt.DDRRefToSMBVal.Add((byte)Loop);
                vt.DDRRef.Add((int)(775 + (Math.Abs(((Loop - 0x41) * 375 / 15)))) * VOLT_UNIT / 1000);
            }
        }
        /// <summary>
        /// Same shape as buildVolTable2 for DDRRef5: -1 Auto first, then 80000 to 210000 in steps
        /// of 100, with 120000 at position 401.
        /// </summary>
        private void buildRefVolTable5()
        {
            int iEnd = 1300;
            long iMax = 2100L * VOLT_UNIT / 1000;
            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);
            for (int Loop = 0; Loop <= iEnd; ++Loop)
            {
                vt.DDRRef5ToSMBVal.Add(Loop);
                vt.DDRRef5.Add(800L * VOLT_UNIT / 1000 + Math.Abs(Loop * (iMax - 800L * VOLT_UNIT / 1000) / iEnd));
            }
        }
        public override int getIndexFromMBTable(int Type, byte result)
        {
            return 0;
        }

        /// <summary>
        /// Waits in 50 ms steps while a fan write is in progress, then reads the duty of the
        /// SuperIO channel for the fan: 3, 1, 21, 17 and 1 for FanControl1 to 5. Joining the
        /// current thread with a timeout just blocks for that time. Unknown ids return 0 and leave
        /// CPUFanSpeed untouched.
        /// </summary>
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            while (bsetFanControl)
            {
                System.Threading.Thread.CurrentThread.Join(50);
            }
            int value = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.Advance_FanControl1:
                    value = Class_PELRAVELSuperIOService.hw_getnFanControl(3,ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.Advance_FanControl2:
                    value = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.Advance_FanControl3:
                    value = Class_PELRAVELSuperIOService.hw_getnFanControl(21, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.Advance_FanControl4:
                    value = Class_PELRAVELSuperIOService.hw_getnFanControl(17, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.Advance_FanControl5:
                    value = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;
            }
            return value;
        }

        /// <summary>
        /// Reads DefaultValue at 46, 45, 49, 47 and 45 for FanControl1 to 5; CPUFanSpeed is not
        /// written and unknown ids return 0.
        /// </summary>
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int value = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.Advance_FanControl1:
                    value = DefaultValue[46];
                    break;
                case (int)SYSTEMINFOR.Advance_FanControl2:
                    value = DefaultValue[45];
                    break;
                case (int)SYSTEMINFOR.Advance_FanControl3:
                    value = DefaultValue[49];
                    break;
                case (int)SYSTEMINFOR.Advance_FanControl4:
                    value = DefaultValue[47];
                    break;
                case (int)SYSTEMINFOR.Advance_FanControl5:
                    value = DefaultValue[45];
                    break;
            }
            
            return value;
        }

        /// <summary>
        /// Maps pos to a percentage and an 8-bit PWM value: 0 gives 100 % and 255, 1 gives 75 % and
        /// 191, 2 gives 50 % and 127, 3 gives 25 % and 63, anything else 50 % and 127.
        /// bsetFanControl stays raised for the whole write sequence so readers wait or use their
        /// caches.
        /// </summary>
        public override void setFanControl(int Fan, int pos)
        {
            bsetFanControl = true;

            int CPUFanSpeed = 0;
            int PWMValue = 0;
            switch (pos)
            {
                case 0:
                    CPUFanSpeed = 100;
                    PWMValue = 255;
                    break;
                case 1:
                    CPUFanSpeed = 75;
                    PWMValue = (int)(255 * 0.75);
                    break;
                case 2:
                    CPUFanSpeed = 50;
                    PWMValue = (int)(255 * 0.5);
                    break;
                case 3:
                    CPUFanSpeed = 25;
                    PWMValue = (int)(255 * 0.25);
                    break;
                default:
                    CPUFanSpeed = 50;
                    PWMValue = (int)(255 * 0.5);
                    break;
            }
            switch (Fan)
            {
                case (int)SYSTEMINFOR.Advance_FanControl1:
                    // Every fan uses the same order: mode register 0x02, registers 0x35 and 0x36,
                    // the PWM value in 0x37, then the temperature curve with both speed arguments
                    // set to the chosen percentage. FanControl1 uses bank 2 with mode 0x42 and
                    // last argument 0x79; the others use banks 1, 9, 3 and 1 with mode 0x40 and
                    // 0x77.
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x35, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x36, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x37, PWMValue);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, CPUFanSpeed, CPUFanSpeed, 0x20, 0x20, 0x20,0x79);
                    break;
                case (int)SYSTEMINFOR.Advance_FanControl2:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x37, PWMValue);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, CPUFanSpeed, CPUFanSpeed, 0x20, 0x20, 0x20,0x77);
                    break;
                case (int)SYSTEMINFOR.Advance_FanControl3:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x35, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x36, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x37, PWMValue);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(9, CPUFanSpeed, CPUFanSpeed, 0x20, 0x20, 0x20,0x77);
                    break;
                case (int)SYSTEMINFOR.Advance_FanControl4:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x37, PWMValue);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, CPUFanSpeed, CPUFanSpeed, 0x20, 0x20, 0x20,0x77);
                    break;
                case (int)SYSTEMINFOR.Advance_FanControl5:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x37, PWMValue);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, CPUFanSpeed, CPUFanSpeed, 0x20, 0x20, 0x20,0x77);
                    break;

            }
            bsetFanControl = false;
        }

        public override string FanControlPosToValue(int pos)
        {
            string value = "";
            // pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as
            // setFanControl and csFanCtl.
            int CPUFanSpeed = 100-pos * 25;
            value = string.Format("{0}", CPUFanSpeed);
            value += " %";
            return value;
        }

        /// <summary>
        /// Waits out any fan write, then reads registers 0x27 and 0x2A as minimum and maximum duty
        /// and turns them into rounded percentages, (v/255*1000 + 5)/10: 191 gives 75 and 255 gives
        /// 100. 0x22 and 0x24 are returned as the low and high temperatures. Banks are 2, 1, 9, 3
        /// and 1 for FanControl1 to 5, as in setFanTempControl.
        /// </summary>
        public override void getFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp,bool HW2=false)
        {
            while (bsetFanControl)
            {
                System.Threading.Thread.CurrentThread.Join(50);
            }
            byte value = 0;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.Advance_FanControl1:
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x27);
                    MinSpeed = (int)(((value / 255.0f * 1000) + 5) / 10);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x2a);
                    MaxSpeed = (int)(((value / 255.0f * 1000) + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x24);
                    break;
                case (int)SYSTEMINFOR.Advance_FanControl2:
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x27);
                    MinSpeed = (int)(((value / 255.0f * 1000) + 5) / 10);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x2A);
                    MaxSpeed = (int)(((value / 255.0f * 1000) + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    break;
                case (int)SYSTEMINFOR.Advance_FanControl3:
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x27);
                    MinSpeed = (int)(((value / 255.0f * 1000) + 5) / 10);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x2A);
                    MaxSpeed = (int)(((value / 255.0f * 1000) + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x24);
                    break;
                case (int)SYSTEMINFOR.Advance_FanControl4:
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x27);
                    MinSpeed = (int)(((value / 255.0f * 1000) + 5) / 10);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x2A);
                    MaxSpeed = (int)(((value / 255.0f * 1000) + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x24);
                    break;
                case (int)SYSTEMINFOR.Advance_FanControl5:
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x27);
                    MinSpeed = (int)(((value / 255.0f * 1000) + 5) / 10);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x2A);
                    MaxSpeed = (int)(((value / 255.0f * 1000) + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    break;
            }
          
        }

        /// <summary>
        /// Asks the SuperIO service for the automatic speeds of the bank behind each fan control,
        /// with the same bank mapping as the other fan methods.
        /// </summary>
        public override void getAutoFan(int FanControl, ref int MinSpeed,ref int MaxSpeed)
        {
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.Advance_FanControl1:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(2, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.Advance_FanControl2:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.Advance_FanControl3:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(9, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.Advance_FanControl4:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(3, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.Advance_FanControl5:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref MaxSpeed);
                    break;
            }
        }

        /// <summary>
        /// Same percentage conversion as getFanTempControl, on DefaultValue entries at base + 1 and
        /// base + 4 for the speeds and base + 6 and base + 8 for the temperatures, with base 9, 0,
        /// 36, 18 and 0 for FanControl1 to 5.
        /// </summary>
        public override void getDefaultFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            byte value = 0;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.Advance_FanControl1:
                    value = (byte)DefaultValue[10];
                    MinSpeed = (int)(((value / 255.0f * 1000) + 5) / 10);
                    value = (byte)DefaultValue[13];
                    MaxSpeed = (int)(((value / 255.0f * 1000) + 5) / 10);
                    LowTemp = (byte)DefaultValue[15];
                    HighTemp = (byte)DefaultValue[17];
                    break;
                case (int)SYSTEMINFOR.Advance_FanControl2:
                    value = (byte)DefaultValue[1];
                    MinSpeed = (int)(((value / 255.0f * 1000) + 5) / 10);
                    value = (byte)DefaultValue[4];
                    MaxSpeed = (int)(((value / 255.0f * 1000) + 5) / 10);
                    LowTemp = (byte)DefaultValue[6];
                    HighTemp = (byte)DefaultValue[8];
                    break;
                case (int)SYSTEMINFOR.Advance_FanControl3:
                    value = (byte)DefaultValue[37];
                    MinSpeed = (int)(((value / 255.0f * 1000) + 5) / 10);
                    value = (byte)DefaultValue[40];
                    MaxSpeed = (int)(((value / 255.0f * 1000) + 5) / 10);
                    LowTemp = (byte)DefaultValue[42];
                    HighTemp = (byte)DefaultValue[44];
                    break;
                case (int)SYSTEMINFOR.Advance_FanControl4:
                    value = (byte)DefaultValue[19];
                    MinSpeed = (int)(((value / 255.0f * 1000) + 5) / 10);
                    value = (byte)DefaultValue[22];
                    MaxSpeed = (int)(((value / 255.0f * 1000) + 5) / 10);
                    LowTemp = (byte)DefaultValue[24];
                    HighTemp = (byte)DefaultValue[26];
                    break;
                case (int)SYSTEMINFOR.Advance_FanControl5:
                    value = (byte)DefaultValue[1];
                    MinSpeed = (int)(((value / 255.0f * 1000) + 5) / 10);
                    value = (byte)DefaultValue[4];
                    MaxSpeed = (int)(((value / 255.0f * 1000) + 5) / 10);
                    LowTemp = (byte)DefaultValue[6];
                    HighTemp = (byte)DefaultValue[8];
                    break;
            }
        }

        /// <summary>
        /// Writes the mode register, then the curve with LowTemp passed for both low points, then
        /// 0x65 to register 0x35 and, after a pause, 0 to 0x36. bsetFanControl is held for the
        /// whole sequence.
        /// </summary>
        public override void setFanTempControl(int FanControl, int MinSpeed, int MaxSpeed, int LowTemp, int HighTemp, bool HW2 = false)
        {
            bsetFanControl = true;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.Advance_FanControl1:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x35, 0x65);
                    // Keeps 150 ms between the 0x35 and 0x36 writes by blocking the calling
                    // thread.
                    System.Threading.Thread.CurrentThread.Join(150); 
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x36, 0);
                    break;
                case (int)SYSTEMINFOR.Advance_FanControl2:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150); 
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 0);
                    break;
                case (int)SYSTEMINFOR.Advance_FanControl3:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(9, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150); 
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x36, 0);
                    break;
                case (int)SYSTEMINFOR.Advance_FanControl4:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150); 
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 0);
                    break;
                case (int)SYSTEMINFOR.Advance_FanControl5:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150); 
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 0);
                    break;
            }
            bsetFanControl = false;
        }

        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setnAutoFan4();
        }

        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd4();
        }

        /// <summary>
        /// Returns false when the upper nibble of mode register 0x02 is 0 or register 0x24 reads
        /// below 40, and true otherwise, including for unknown ids. Mode 0x40 with 0x24 at 60 gives
        /// true; mode 0x05 gives false.
        /// </summary>
        public override bool GetFanMode(int Fan)
        {
            int result = 0;
            int speed = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.Advance_FanControl1:
                    result = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x02);
                    speed = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x24);
                    if ((result & 0xF0) == 0 || speed<40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.Advance_FanControl2:
                    result = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x02);
                    speed = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    if ((result & 0xF0) == 0 || speed < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.Advance_FanControl3:
                    result = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x02);
                    speed = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x24);
                    if ((result & 0xF0) == 0 || speed < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.Advance_FanControl4:
                    result = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x02);
                    speed = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x24);
                    if ((result & 0xF0) == 0 || speed < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.Advance_FanControl5:
                    result = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x02);
                    speed = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    if ((result & 0xF0) == 0 || speed < 40)
                        return false;
                    break;
            }
            return true;
        }

        /// <summary>
        /// Same test as GetFanMode on DefaultValue: base for the mode byte and base + 8 for the
        /// value that stands in for register 0x24.
        /// </summary>
        public override bool GetDefaultFanMode(int Fan)
        {
            int result = 0;
            int speed = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.Advance_FanControl1:
                    result = DefaultValue[9];
                    speed = DefaultValue[17];
                    if ((result & 0xF0) == 0 || speed < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.Advance_FanControl2:
                    result = DefaultValue[0];
                    speed = DefaultValue[8];
                    if ((result & 0xF0) == 0 || speed < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.Advance_FanControl3:
                    result = DefaultValue[36];
                    speed = DefaultValue[44];
                    if ((result & 0xF0) == 0 || speed < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.Advance_FanControl4:
                    result = DefaultValue[18];
                    speed = DefaultValue[26];
                    if ((result & 0xF0) == 0 || speed < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.Advance_FanControl5:
                    result = DefaultValue[0];
                    speed = DefaultValue[8];
                    if ((result & 0xF0) == 0 || speed < 40)
                        return false;
                    break;
            }
            return true;
        }

        public override double getPowerCardValue(int pw)
        {
            bool en = false;
            return 0;
        }

        /// <summary>
        /// The raw card value times 8, with four decimals; a raw 1.5 gives 12.0000.
        /// </summary>
        public override string getPowerCardVoltValue(int pw)
        {
            string value = "";
            double ret = getPowerCardValue(pw);
            value = (ret * 8).ToString("#0.0000");
            return value;
        }

        /// <summary>
        /// Each rail's raw value is multiplied by 8 and scaled with its own divisor and offset,
        /// then the three rails are summed and shown with two decimals and A.
        /// </summary>
        public override string getPowerCardAmpValue()
        {
            double ret = 0;
            double ret1 = 0;
            double ret2 = 0;
            double final = 0;
            ret = getPowerCardValue((int)POWERCARD.V1);
            ret1 = getPowerCardValue((int)POWERCARD.V2);
            ret2 = getPowerCardValue((int)POWERCARD.V3);
            ret = ((ret * 8) / 54.214) + 1;
            ret1 = ((ret1 * 8) / 52.56959);
            ret2 = ((((ret2 * 8) - 80.832) / 88.9467) + 1);
            final = ret + ret1 + ret2;
            string value = string.Format("{0:00.00} A", final);
            return value;
        }

        /// <summary>
        /// Same per-rail results as getPowerCardAmpValue, each multiplied by 3.3, 5 or 12 before
        /// the sum.
        /// </summary>
        public override string getPowerCardWattValue()
        {
            double ret = 0;
            double ret1 = 0;
            double ret2 = 0;
            double final = 0;
            ret = getPowerCardValue((int)POWERCARD.V1);
            ret1 = getPowerCardValue((int)POWERCARD.V2);
            ret2 = getPowerCardValue((int)POWERCARD.V3);
            ret = (((ret * 8) / 54.214) + 1) * (3.3);
            ret1 = ((ret1 * 8) / 52.56959) * (5);
            ret2 = ((((ret2 * 8) - 80.832) / 88.9467) + 1) * (12);
            final = ret + ret1 + ret2;
            string value = string.Format("{0:00.00} W", final);
            return value;
        }
        /// <summary>
        /// A raw value of 0 or less shows as 00.00 W; otherwise the rail id picks the same formula
        /// as in the summing version.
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
                        ret = (((ret * 8) / 54.214) + 1) * (3.3);
                        break;
                    case (int)POWERCARD.V2:
                        ret = ((ret * 8) / 52.56959) * (5);
                        break;
                    case (int)POWERCARD.V3:
                        ret = ((((ret * 8) - 80.832) / 88.9467) + 1) * (12);
                        break;
                }
            }
            else
                ret = 0;
            string value = string.Format("{0:00.00} W", ret);
            return value;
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
        /// Fast_GP sets the CPU phase to the number SystemInfor(LED_CPUPhase, 8) returns, 8 here,
        /// and the other phase items to 1; Lazy_GP and Power_Save_Mode set them all to 0. Each
        /// phase write is skipped when SystemInfor leaves the item empty. The VTT voltage is then
        /// written back at the position read during construction, or one position lower in
        /// Power_Save_Mode.
        /// </summary>
        public override void runGPMode()
        {
            switch (GPMode)
            {
                case (int)GP_GearMode.Fast_GP:
                    if (SystemInfor((int)SYSTEMINFOR.LED_Phase_CPU) != "")
                        setPhase((int)SYSTEMINFOR.LED_Phase_CPU, (int)Convert.ToDouble(SystemInfor((int)SYSTEMINFOR.LED_CPUPhase, 8)));
                    if (SystemInfor((int)SYSTEMINFOR.LED_Phase_Vcore) != "")
                        setPhase((int)SYSTEMINFOR.LED_Phase_Vcore, 1);
                    if (SystemInfor((int)SYSTEMINFOR.LED_Phase_CPU1) != "")
                        setPhase((int)SYSTEMINFOR.LED_Phase_CPU1, 1);
                    if (SystemInfor((int)SYSTEMINFOR.LED_Phase_Ring) != "")
                        setPhase((int)SYSTEMINFOR.LED_Phase_Ring, 1);
                    if (SystemInfor((int)SYSTEMINFOR.LED_Phase_SA) != "")
                        setPhase((int)SYSTEMINFOR.LED_Phase_SA, 1);
                    if (SystemInfor((int)SYSTEMINFOR.LED_Phase_GT) != "")
                        setPhase((int)SYSTEMINFOR.LED_Phase_GT, 1);
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;
                case (int)GP_GearMode.Lazy_GP:
                    if (SystemInfor((int)SYSTEMINFOR.LED_Phase_CPU) != "")
                        setPhase((int)SYSTEMINFOR.LED_Phase_CPU, 0);
                    if (SystemInfor((int)SYSTEMINFOR.LED_Phase_Vcore) != "")
                        setPhase((int)SYSTEMINFOR.LED_Phase_Vcore, 0);
                    if (SystemInfor((int)SYSTEMINFOR.LED_Phase_CPU1) != "")
                        setPhase((int)SYSTEMINFOR.LED_Phase_CPU1, 0);
                    if (SystemInfor((int)SYSTEMINFOR.LED_Phase_Ring) != "")
                        setPhase((int)SYSTEMINFOR.LED_Phase_Ring, 0);
                    if (SystemInfor((int)SYSTEMINFOR.LED_Phase_SA) != "")
                        setPhase((int)SYSTEMINFOR.LED_Phase_SA, 0);
                    if (SystemInfor((int)SYSTEMINFOR.LED_Phase_GT) != "")
                        setPhase((int)SYSTEMINFOR.LED_Phase_GT, 0);
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;
                case (int)GP_GearMode.Power_Save_Mode:
                    if (SystemInfor((int)SYSTEMINFOR.LED_Phase_CPU) != "")
                        setPhase((int)SYSTEMINFOR.LED_Phase_CPU, 0);
                    if (SystemInfor((int)SYSTEMINFOR.LED_Phase_Vcore) != "")
                        setPhase((int)SYSTEMINFOR.LED_Phase_Vcore, 0);
                    if (SystemInfor((int)SYSTEMINFOR.LED_Phase_CPU1) != "")
                        setPhase((int)SYSTEMINFOR.LED_Phase_CPU1, 0);
                    if (SystemInfor((int)SYSTEMINFOR.LED_Phase_Ring) != "")
                        setPhase((int)SYSTEMINFOR.LED_Phase_Ring, 0);
                    if (SystemInfor((int)SYSTEMINFOR.LED_Phase_SA) != "")
                        setPhase((int)SYSTEMINFOR.LED_Phase_SA, 0);
                    if (SystemInfor((int)SYSTEMINFOR.LED_Phase_GT) != "")
                        setPhase((int)SYSTEMINFOR.LED_Phase_GT, 0);
                    // Requires vtt of at least 1 so that the lowered position does not fall below
                    // 0.
                    if (vttVol >= 0 && vtt >= 1)
                        setVol(vttVol, vtt-1);
                    break;
            }
        }

        public override double getPowerSaving(bool bHWAction = false)
        {
            int iout = (int)getIout(bHWAction);
            if (iout > 100)
                iout = 90;
            double effi = getEfficiency(bHWAction);
            System.Random randomRatio = new Random();
            int idrate = randomRatio.Next(1, 10);
            if (effi < 0)
                effi = 2 / idrate;
            return effi;
        }

        public override string getPowerSavingValue()
        {
            string value = "";
            value = string.Format("{0:00.0} %", getPowerSaving());
            return value;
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
            bool value = false;

            if (bHWAction)
            {
                m_OCGenie = 0;
                value = (m_OCGenie == 0x01) ? false : true;
            }

            return value;
        }

        /// <summary>
        /// Returns the inverse of the cached flag. Only LED_CPUPhase reads hardware: it enables
        /// GPIO 0x05/0x01 and reads its output level, and a non-zero level is reported as the LED
        /// being off, which matches setPhaseLED driving 0 for on.
        /// </summary>
        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool value = false;

            switch (LED)
            {
                case (int)SYSTEMINFOR.LED_All:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.LED_All) != "")
                    {
                        m_Led1 = true;
                    }
                    value = (m_Led1) ? false : true;
                    break;
                case (int)SYSTEMINFOR.LED_CPUPhase:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.LED_CPUPhase) != "")
                    {
                        Class_PELRAVELSuperIOService.hw_enableGPIO(0x05, 0x01);
                        // Convert.ToBoolean gives true for any non-zero output level.
                        m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(0x05, 0x01));
                    }
                    value = (m_Led2) ? false : true;
                    break;
                case (int)SYSTEMINFOR.LED_DrMOS1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.LED_DrMOS1) != "")
                    {
                        m_Led3 = true;
                    }
                    value = (m_Led3) ? false : true;
                    break;
                case (int)SYSTEMINFOR.LED_DrMOS2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.LED_DrMOS2) != "")
                    {
                        m_Led4 = true;
                    }
                    value = (m_Led4) ? false : true;
                    break;
                case (int)SYSTEMINFOR.LED_DrMOS3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.LED_DrMOS3) != "")
                    {
                        m_Led5 = true;
                    }
                    value = (m_Led5) ? false : true;
                    break;
                case (int)SYSTEMINFOR.LED_DrMOS4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.LED_DrMOS4) != "")
                    {
                        m_Led6 = true;
                    }
                    value = (m_Led6) ? false : true;
                    break;
                case (int)SYSTEMINFOR.LED_DrMOS5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.LED_DrMOS5) != "")
                    {
                        m_Led7 = true;
                    }
                    value = (m_Led7) ? false : true;
                    break;
            }
            return value;
        }

        public override void setPhaseLED(int LED, bool ON)
        {
            switch (LED)
            {
                case (int)SYSTEMINFOR.LED_CPUPhase:
                    if (SystemInfor((int)SYSTEMINFOR.LED_CPUPhase) != "")
                    {
                        // Active low: ON writes 0 and OFF writes 1 to GPIO 0x05/0x01.
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x05, 0x01, (ON) ? 0 : 1, -1, -1, -1);
                    }
                    break;
            }
        }

        /// <summary>
        /// Converts a raw byte with one of two quadratics split at 128 and truncates to int;
        /// MOSTemp*MOSTemp is computed in int after byte promotion. 0 gives 60; 100 gives -13 +
        /// 88.32 + 60.623 = 135.9, so 135; 128 takes the second formula, -47.5 - 15.4 + 111.63 =
        /// 48.7, so 48.
        /// </summary>
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double calTemp;
            if (MOSTemp < 128)
                calTemp = (-0.0013 * (MOSTemp * MOSTemp)) + (0.8832 * MOSTemp) + 60.623;
            else
                calTemp = (-0.0029 * (MOSTemp * MOSTemp)) + (-0.1207 * MOSTemp) + 111.63;

            return (int)calTemp;
        }


        public override double getIin(bool bHWAction = false)
        {
            if (bHWAction)
            {
                //interface for HW action
            }

            return Math.Max(m_Vin, 0);
        }

        public override double getIout(bool bHWAction = false)
        {
            if (bHWAction)
            {
                //interface for HW action
            }

            return Math.Max(m_Iout, 0);
        }

        public override double getVin(bool bHWAction = false)
        {
            if (bHWAction)
            {
                //interface for HW action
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
        public override double getPin(bool bHWAction = false)
        {
            return getVin(bHWAction) * getIin(bHWAction);
        }

        public override double getPout(bool bHWAction = false)
        {
            return getIout(bHWAction) * getVout(bHWAction);
        }

        /// <summary>
        /// Pout over Pin as a percentage; a Pin of 0 gives 0 instead of a division by zero, and
        /// negative results are raised to 0.
        /// </summary>
        public override double getEfficiency(bool bHWAction = false)
        {
            double value = 0;

            double Pin = getPin(bHWAction);
            double Pout = getPout(bHWAction);
            value = Pin != 0 ? Pout / Pin * 100 : 0;

            if (value > 100)
                value = 90;

            return Math.Max(value, 0);
        }

        public override string getPoutValue()
        {
            string value = "";
            value = string.Format("{0:00.000} W", getPout());
            return value;
        }

        public override string getEfficiencyValue()
        {
            string value = "";
            value = string.Format("{0:00.0} %", getEfficiency());
            return value;
        }

        /// <summary>
        /// Asks uP1618 at address 0x8A using apsconfig, which the constructor fills through
        /// buildPhaseConfig.
        /// </summary>
        public override bool checkCPUAutoPhase()
        {
            return uP1618.checkCPUAutoPhase(0x8A, apsconfig);
        }

        /// <summary>
        /// Returns the phase word for an item and writes its label into sPhase; the word comes from
        /// the cache unless bHWAction asks for a fresh read and the item is offered. Unknown ids
        /// return 0 and leave sPhase as passed in.
        /// </summary>
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int value = 0;
            int criteria = Phase;

            switch (criteria)
            {
                case (int)SYSTEMINFOR.LED_Phase_CPU:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.LED_Phase_CPU) != "")
                        {
                            m_Phase1 = getPhase1();
                        }
                    }
                    value = m_Phase1;
                    // Only the low nibble is shown, so 0x14 appears as "4 phase" and the mode bit
                    // in the upper nibble does not reach the text.
                    sPhase = (value & 0x0F).ToString() + " phase";
                    break;
                case (int)SYSTEMINFOR.LED_Phase_Vcore:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.LED_Phase_Vcore) != "")
                        {
                            m_Phase2 = getPhase2();
                        }
                    }
                    value = m_Phase2;
                    // value >> 4 must be 0 or 1, the two entries of csPhase2To6, or the index
                    // throws.
                    sPhase = csPhase2To6[value >> 4];
                    break;
                case (int)SYSTEMINFOR.LED_Phase_CPU1:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.LED_Phase_CPU1) != "")
                        {
                            m_Phase3 = getPhase3();
                        }
                    }
                    value = m_Phase3;
                    sPhase = csPhase2To6[value >> 4];
                    break;
                case (int)SYSTEMINFOR.LED_Phase_Ring:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.LED_Phase_Ring) != "")
                        {
                            m_Phase4 = getPhase4();
                        }
                    }
                    value = m_Phase4;
                    sPhase = csPhase2To6[value >> 4];
                    break;
                case (int)SYSTEMINFOR.LED_Phase_SA:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.LED_Phase_SA) != "")
                        {
                            m_Phase5 = getPhase5();
                        }
                    }
                    value = m_Phase5;
                    sPhase = csPhase2To6[value >> 4];
                    break;
                case (int)SYSTEMINFOR.LED_Phase_GT:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.LED_Phase_GT) != "")
                        {
                            m_Phase6 = getPhase6();
                        }
                    }
                    value = m_Phase6;
                    sPhase = csPhase2To6[value >> 4];
                    break;
                case (int)SYSTEMINFOR.LED_SVID:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.LED_Phase_CPU) == "CPU Phase Mode" || SystemInfor((int)SYSTEMINFOR.LED_Phase_CPU) == "CPU Phase"))
                    {
                        if (value == 0)
                        {
                            m_svid = 0;
                            sPhase = "Auto";
                        }
                        else
                        {
                            m_svid = 2;
                            sPhase = "Disabled";
                        }
                    }
                    value = m_svid;
                    break;
            }

            return value;
        }

        /// <summary>
        /// Builds the word getPhase shows: bit 4 is set when checkCPUAutoPhase returns false, and
        /// the low part is 2 plus the three GPIO reads at (0x07,0x05), (0x07,0x06) and (0x07,0x07).
        /// With auto phase on and reads 1, 1 and 0 the word is 0x04, shown as "4 phase".
        /// </summary>
        private int getPhase1()
        {
            //upper nibble: auto phase mode
            int iAutoPhaseMode = (checkCPUAutoPhase() ? 0x00 : 0x01) << 4;
            //Base phase
            int value = 0x02;
            //clk
            int clk = Class_PELRAVELSuperIOService.hw_getGPIO(0x07,0x05);
            //data
            int dat = Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 0x06);
            int Phase6 = Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 0x07);

            value += clk + dat + Phase6;
            return iAutoPhaseMode + value;
        }

        /// <summary>
        /// Bit 0 of I/O port 0x50C set gives 0 and clear gives 1; both are below 0x10, so getPhase
        /// shows either as the first entry of csPhase2To6.
        /// </summary>
        private int getPhase2()
        {
            byte reg = (byte)Class_PELRAVELCommService.readIOPort(0x50C);

            reg &= 0x01;

            return reg == 0x01 ? 0 : 1;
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
        /// Routes each phase item to its writer only when SystemInfor offers the item; unknown ids
        /// do nothing.
        /// </summary>
        public override void setPhase(int Phase, int PhaseNum)
        {
            switch (Phase)
            {
                case (int)SYSTEMINFOR.LED_Phase_CPU:
                    if (SystemInfor((int)SYSTEMINFOR.LED_Phase_CPU) != "")
                        setPhase1(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.LED_Phase_Vcore:
                    if (SystemInfor((int)SYSTEMINFOR.LED_Phase_Vcore) != "")
                        setPhase2(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.LED_Phase_CPU1:
                    if (SystemInfor((int)SYSTEMINFOR.LED_Phase_CPU1) != "")
                        setPhase3(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.LED_Phase_Ring:
                    if (SystemInfor((int)SYSTEMINFOR.LED_Phase_Ring) != "")
                        setPhase4(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.LED_Phase_SA:
                    if (SystemInfor((int)SYSTEMINFOR.LED_Phase_SA) != "")
                        setPhase5(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.LED_Phase_GT:
                    if (SystemInfor((int)SYSTEMINFOR.LED_Phase_GT) != "")
                        setPhase6(PhaseNum);
                    break;
            }
        }

        /// <summary>
        /// Passes the phase number to uP1618 at address 0x8A with apsconfig; runGPMode sends 8 for
        /// Fast_GP and 0 for the other modes.
        /// </summary>
        private void setPhase1(int PhaseNum)
        {
            uP1618.setPhase(0x8a, PhaseNum, apsconfig);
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
        /// Decodes one option from a CMOS byte read with 0x72 as first argument. A BitArray built
        /// from a byte puts the least significant bit at index 0, so bits[5] is mask 0x20. HW_OCAPI
        /// has no case here and returns 0 with sFunc unchanged.
        /// </summary>
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            byte value = 0;
            switch (FuncType)
            {
                case (int)CMOSFUNC.HW_GTVOffset:
                    int eist = 5;
                    byte ddrData;
                    ddrData = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xec));
                    BitArray bits = new BitArray(new byte[] { ddrData });
                    // HW_GTVOffset is bit 5 of byte 0xEC; 0x24 gives 1.
                    value = (byte)(bits[eist] ? 1 : 0);
                    break;
                case (int)CMOSFUNC.HW_OCTuning:
                    int tvb = 4;
                    byte state;
                    state = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xec));
                    BitArray bits1 = new BitArray(new byte[] { state });
                    bool[] values = new bool[bits1.Count];
                    bits1.CopyTo(values, 0);
                    byte[] result = values
                                 .Select(bit => (byte)(bit ? 1 : 0))
                                 .ToArray();

                    // HW_OCTuning is bit 4 of the same byte, taken through a 0/1 byte array; 0x24
                    // gives 0.
                    value = result[tvb];
                    break;
                case (int)CMOSFUNC.HW_GTVRatio:
                    value = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xed));
                    // Low six bits of byte 0xED; when the CPU type string equals the one tested
                    // below, values of 27 or less are reported as 27.
                    value &= 0x3F;

                    string brand = "", type = "", capability = "";
                    Class_MSICPUService.getCPUInfo_Name(ref brand, ref type, ref capability);
                    if (type.ToUpper() == "2600K")
                        if (value <= 27)
                            value = 27;
                    break;
                case (int)CMOSFUNC.HW_BCLK:
                    int iBclkBaseBit = 6;
                    sFunc = vt.PLLOverride[0];
                    byte cols = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xd8));
                    // The top two bits of byte 0xD8 give 0 to 3 and index PLLOverride (Auto,
                    // Disabled, Enabled); 3 has no entry and leaves sFunc at the first entry. 0x80
                    // gives 2, Enabled.
                    value = (byte)(cols >> iBclkBaseBit);
                    if (value < vt.PLLOverride.Count())
                        sFunc = vt.PLLOverride[(int)value];
                    break;
                case (int)CMOSFUNC.Fast_OC:
                    int iFastOCBitCnt = 7;
                    int iFastOCBitVal = 1;//bit1

                    state = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    bits1 = new BitArray(new byte[] { state });
                    // sFunc reports bit 1 of byte 0xEC as "1" or "0", and the return value is bit
                    // 7.
                    bool FOCP = bits1[iFastOCBitVal];
                    sFunc = (FOCP == true) ? "1" : "0";
                    value = (bits1[iFastOCBitCnt] == true) ? (byte)1 : (byte)0;
                    break;
            }
            return value;
        }

        /// <summary>
        /// Read-modify-write of the CMOS bytes getCMOSFunc decodes. The cases writing 0xEC or 0xED
        /// then write 0x86 to I/O port 0xB2; the 0xE7 and 0xD8 cases do not.
        /// </summary>
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte value;
            int iStepBit;
            int incremental;
            BitArray bits;
            bool[] ddrData;
            byte[] ddrData1;
            int[] newVals;
            switch (FuncType)
            {
                case (int)CMOSFUNC.HW_GTVOffset:
                    // The target bit is 1 for the chipset name tested here and 3 for any other;
                    // the names this class's SystemInfor returns give 3.
                    int iBclkBaseBit = (SystemInfor((int)SYSTEMINFOR.HW_CPUChipset).ToUpper() == "P67") ? 1 : 3;
                    iStepBit = 2;

                    value = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE7);
                    bits = new BitArray(new byte[] { value });
                    ddrData = new bool[bits.Count];
                    bits.CopyTo(ddrData, 0);
                    ddrData1 = ddrData.Select(bit => (byte)(bit ? 1 : 0)).ToArray();

                    // ValueToSet is stored as a whole byte in one slot and bit 2 is forced to 1;
                    // only 0 or 1 keeps the fold below within eight bits. A read of 0x00 with
                    // ValueToSet 1 and target bit 3 is written as 0x0C.
                    ddrData1[iBclkBaseBit] = ValueToSet;
                    ddrData1[iStepBit] = 1;

                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(ddrData1);

                    // Each element of ddrData1 is a whole byte holding 0 or 1, not a packed bit.
                    // The elements are folded into one byte, most significant bit first after the
                    // reversal above.
                    int cvb = ddrData1.Aggregate(0, (acc, b) => (acc << 1) | b);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, cvb);
                    break;
                case (int)CMOSFUNC.HW_OCTuning:
                    int tvb = 4;
                    iStepBit = 5;

                    value = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    bits = new BitArray(new byte[] { value });
                    ddrData = new bool[bits.Count];
                    bits.CopyTo(ddrData, 0);
                    ddrData1 = ddrData.Select(bit => (byte)(bit ? 1 : 0)).ToArray();

                    // Bit 4 of byte 0xEC takes ValueToSet and bit 5 is forced to 1, so 0x24 with
                    // ValueToSet 1 becomes 0x34.
                    ddrData1[tvb] = ValueToSet;
                    ddrData1[iStepBit] = 1;

                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(ddrData1);

                    int tuning = ddrData1.Aggregate(0, (acc, b) => (acc << 1) | b);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, tuning);
                    // The I/O write follows the CMOS write, so the byte is already updated when it
                    // happens.
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case (int)CMOSFUNC.HW_GTVRatio:
                    int iGTVOffsetStepBit = 7;
                    int iGTVOffsetBaseBit = 6;
                    // Bits 7 and 6 are forced on top of the ratio, so ValueToSet has to fit in six
                    // bits, the width getCMOSFunc reads back: 30 is written as 0xDE.
                    incremental = System.Convert.ToInt32(ValueToSet);
                    incremental |= 1 << iGTVOffsetStepBit;
                    incremental |= 1 << iGTVOffsetBaseBit;

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xED, incremental);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case (int)CMOSFUNC.HW_BCLK:
                    int iPLLBaseBit = 6;

                    value = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xD8);
                    // Keeps the low six bits, places ValueToSet in bits 6 and 7 and sets bit 0: an
                    // old 0x12 with ValueToSet 2 becomes 0x93. A ValueToSet above 3 would spill
                    // past eight bits.
                    value &= 0x3F;
                    incremental = System.Convert.ToInt32(ValueToSet);
                    incremental = incremental << iPLLBaseBit | value;
                    incremental |= 1;

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, incremental);
                    break;
                case (int)CMOSFUNC.HW_OCAPI:
                    int iOCAPIBit = 4;

                    value = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    bits = new BitArray(new byte[] { value });
                    // Sets bit 4 of byte 0xEC; CopyTo into an int array packs the eight bits back
                    // into the low byte of newVals[0].
                    bits[iOCAPIBit] = true;
                    newVals = new int[1];
                    bits.CopyTo(newVals, 0);

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, newVals[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case (int)CMOSFUNC.Fast_OC:
                    int iBit0 = 0;
                    int iFastOCBitVal = 1;
                    int iBit2 = 2;
                    int iFastOCBitCnt = 4;
                    int center = 5;
                    int tia = 6;

                    value = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);

                    // Clears bits 0 and 6, sets bits 2 and 4, sets bits 1 and 5 when ValueToSet is
                    // above 0 and clears them otherwise, and keeps bits 3 and 7. 0x00 with
                    // ValueToSet 1 becomes 0x36.
                    bits = new BitArray(new byte[] { value });
                    bits[iBit0] = false;
                    bits[iFastOCBitVal] = ValueToSet > 0 ? true : false;
                    bits[iBit2] = true;
                    bits[iFastOCBitCnt] = true;
                    bits[center] = ValueToSet > 0 ? true : false;
                    bits[tia] = false;
                    newVals = new int[1];
                    bits.CopyTo(newVals, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, newVals[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
            }
        }

        /// <summary>
        /// Applies the table entry at pos for one item: mailbox items pass the table voltage to a
        /// converter below, and SMB items write the raw code from the matching ToSMBVal list to the
        /// address and register getVol reads. pos is not range-checked, and items that are not
        /// offered are skipped.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.OC_RingRatio:
                    if (SystemInfor((int)SYSTEMINFOR.OC_RingRatio) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)SYSTEMINFOR.OC_SVIDVCore:
                    if (SystemInfor((int)SYSTEMINFOR.OC_SVIDVCore) != "")
                        setSVIDVol((int)vt.Vol1[pos]);
                    break;
                case (int)SYSTEMINFOR.OC_CPUVCore:
                    if (SystemInfor((int)SYSTEMINFOR.OC_CPUVCore) != "")
                        setVol1((int)vt.Vol2[pos]);
                    break;
                case (int)SYSTEMINFOR.OC_RingVoltage:
                    if (SystemInfor((int)SYSTEMINFOR.OC_RingVoltage) != "")
                        setRingVol((int)vt.Vol3[pos]);
                    break;
                case (int)SYSTEMINFOR.OC_GTVCore001:
                    if (SystemInfor((int)SYSTEMINFOR.OC_GTVCore001) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x1, vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.OC_GTVCore002:
                    if (SystemInfor((int)SYSTEMINFOR.OC_GTVCore002) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x2, vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.OC_GTVCore003:
                    if (SystemInfor((int)SYSTEMINFOR.OC_GTVCore003) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x1, vt.Vol6ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.OC_DDRRef1:
                    // The DDRRef1 to 4 cases enable GPIO (0x03, 0x05) before the SystemInfor test,
                    // so that write happens even when the item is not offered.
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (SystemInfor((int)SYSTEMINFOR.OC_DDRRef1) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x2, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.OC_DDRRef2:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (SystemInfor((int)SYSTEMINFOR.OC_DDRRef2) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x3, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.OC_DDRRef3:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (SystemInfor((int)SYSTEMINFOR.OC_DDRRef3) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x1, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.OC_DDRRef4:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (SystemInfor((int)SYSTEMINFOR.OC_DDRRef4) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x2, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.OC_DDRRef5:
                    if (SystemInfor((int)SYSTEMINFOR.OC_DDRRef5) != "")
                        setGTVol((int)vt.DDRRef5[pos]);
                    break;
                case (int)SYSTEMINFOR.OC_DDRRef6:
                    if (SystemInfor((int)SYSTEMINFOR.OC_DDRRef6) != "")
                        Class_MSISMBService.ByteWrite(0xFF, 0xFF, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.OC_VoltageOffset1:
                    if (SystemInfor((int)SYSTEMINFOR.OC_VoltageOffset1) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.OC_VoltageOffset2:
                    if (SystemInfor((int)SYSTEMINFOR.OC_VoltageOffset2) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.OC_VoltageOffset3:
                    if (SystemInfor((int)SYSTEMINFOR.OC_VoltageOffset3) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.OC_VoltageOffset4:
                    if (SystemInfor((int)SYSTEMINFOR.OC_VoltageOffset4) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.OC_VoltageOffset5:
                    if (SystemInfor((int)SYSTEMINFOR.OC_VoltageOffset5) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.OC_VoltageOffset6:
                    if (SystemInfor((int)SYSTEMINFOR.OC_VoltageOffset6) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }

        }

        /// <summary>
        /// Converts a VOLT_UNIT voltage into the 1/1024 mailbox form with rounding and writes field
        /// 17/0, which getVCoreOffset reads back as 16/0. Negative values such as the -1 Auto entry
        /// are written as 0. 120000*1024/10000 = 12288, (12288 + 5)/10 = 1229, and getVCoreOffset
        /// turns 1229 back into 120000.
        /// </summary>
        private void setVol1(int pos)
        {
            Class_MSICPUService.setMailBoxData(17, 0, pos < 0 ? 0 : (pos * 1024 / 10000  + 5) / 10, false);
        }

        /// <summary>
        /// Same conversion into field 19/0, read back by getSVIDOffset as 18/0; 180000 becomes
        /// (18432 + 5)/10 = 1843, and the largest table value 304000*1024 still fits in int.
        /// </summary>
        private void setSVIDVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(19, 0, Vol < 0 ? 0 : (Vol * 1024 / 10000  + 5) / 10, false);
        }

        /// <summary>
        /// Same conversion into field 17/2, read back by getRingOffset as 16/2.
        /// </summary>
        private void setRingVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(17, 2, Vol < 0 ? 0 : (Vol * 1024 / 10000  + 5) / 10, false);
        }

        /// <summary>
        /// Same conversion into field 17/1, read back by getGTOffset as 16/1; setVol uses it for
        /// OC_DDRRef5.
        /// </summary>
        private void setGTVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(17, 1, (Vol < 0) ? 0 : ((Vol * 1024 / 10000) + 05) / 10, false);
        }

        /// <summary>
        /// 0 is written as 0, other offsets with the same conversion: 10000 becomes (1024 + 5)/10 =
        /// 102. Vol is the slot number chosen by setVol's Offset mapping.
        /// </summary>
        private void setVolOffset(int Vol,int Offset)
        {
            Class_MSICPUService.setMailBoxOffsetData(Vol, (Offset == 0) ? Offset : (Offset * 1024 / 10000 + 5) / 10);
        }

        /// <summary>
        /// Answers board facts and capability labels; a non-empty answer means the item is offered,
        /// and ids without a case return an empty string. For LED and image items index selects
        /// further answers: 2 to 5 give bitmap paths, 6 and 7 give numbers, and the LED items have
        /// more.
        /// </summary>
        public override string SystemInfor(int info,int index = 0)
        {
            string value = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.Num_SouthBridge:
                    value = "Intel";
                    break;
                case (int)SYSTEMINFOR.HW_CPUChipset:
                    // Same H81, B85, H87 substring test as the constructor, so SystemInfor and the
                    // comm service agree on the chipset.
                    value = (sMB.IndexOf("H81") != -1) ? "H81" : ((sMB.IndexOf("B85") != -1) ? "B85" : "H87");
                    break;
                case (int)SYSTEMINFOR.Chip_SouthBridge:
                    value = "Intel";
                    break;
                case (int)SYSTEMINFOR.DDR_CHIP:
                    value = (sMB.IndexOf("H81") != -1) ? "H81" : ((sMB.IndexOf("B85") != -1) ? "B85" : "H87");
                    break;
                case (int)SYSTEMINFOR.Chip_uP1618:
                    value = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.Chip_HMonitor1:
                    value = "NCT6779D";
                    break;
                case (int)SYSTEMINFOR.OC_RingRatio:
                    // The ring and CPU ratio items become empty, and so are not offered, while
                    // CPU.LockMailBox() returns true; the call is made on each query.
                    value = CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;
                case (int)SYSTEMINFOR.OC_CPURatio:
                    value = CPU.LockMailBox() ? "" : "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.OC_CPUGraphicsRatio:
                case (int)SYSTEMINFOR.OC_CPUGraphicsVoltage:
                    value = "1";
                    break;
                case (int)SYSTEMINFOR.HW_BCLK:
                    value = "100";
                    break;
                case (int)SYSTEMINFOR.OC_DRAMTiming:
                case (int)SYSTEMINFOR.OC_DRAMFrequency:
                    value = "1";
                    break;
                case (int)SYSTEMINFOR.OC_GTVCore003:
                    value = "DRAM Voltage";
                    break;
                case (int)SYSTEMINFOR.OC_DRAMVoltage:
                    value = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.HW_OutputVolt8:
                    value = "1";
                    break;
                case (int)SYSTEMINFOR.Fan_CPU:
                    value = "CPU Fan";
                    break;
                case (int)SYSTEMINFOR.Fan_System1:
                    value = "System Fan 1";
                    break;
                case (int)SYSTEMINFOR.LED_All:
                    // Indexes without a case, including 0, leave the answer empty.
                    switch (index)
                    {
                        case 2:
                            value = "image2\\LED\\AllD\\All_Default.bmp";
                            break;
                        case 3:
                            value = "image2\\LED\\All\\All_Down.bmp";
                            break;
                        case 4:
                            value = "image2\\LED\\All\\All_Over.bmp";
                            break;
                        case 5:
                            value = "image2\\LED\\All\\All_Disable.bmp";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.LED_CPUPhase:
                    switch (index)
                    {
                        case 2:
                            // The default image is offered only when LED_Phase_CPU has a label;
                            // the default branch returns that label plus " LED", or an empty
                            // string.
                            if (SystemInfor((int)SYSTEMINFOR.LED_Phase_CPU, index) != "")
                                value = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp";
                            break;
                        case 3:
                            value = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Down.bmp";
                            break;
                        case 4:
                            value = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Over.bmp";
                            break;
                        case 5:
                            value = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Disable.bmp";
                            break;
                        case 6:
                            value = "630";
                            break;
                        case 7:
                            value = "14";
                            break;
                        case 8:
                            value = "8";
                            break;
                        case 9:
                            value = "557";
                            break;
                        case 10:
                            value = "15";
                            break;
                        default:
                            value = SystemInfor((int)SYSTEMINFOR.LED_Phase_CPU, index) == "" ? "" : SystemInfor((int)SYSTEMINFOR.LED_Phase_CPU, index) + " LED";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.LED_DrMOS1:
                    switch (index)
                    {
                        case 2:
                            if (SystemInfor((int)SYSTEMINFOR.LED_Phase_Vcore, index) != "")
                                value = "image2\\LED\\drmos\\DrMOS LED_(default).bmp";
                            break;
                        case 3:
                            value = "image2\\LED\\drmos\\DrMOS LED_(down).bmp";
                            break;
                        case 4:
                            value = "image2\\LED\\drmos\\DrMOS LED_(over).bmp";
                            break;
                        case 5:
                            value = "image2\\LED\\drmos\\DrMOS LED_(disable).bmp";
                            break;
                        case 6:
                            value = "458";
                            break;
                        case 7:
                            value = "14";
                            break;
                        case 8:
                            value = "1";
                            break;
                        case 9:
                            value = "537";
                            break;
                        case 10:
                            value = "15";
                            break;
                        case 11:
                        case 12:
                        case 13:
                        case 14:
                        case 15:
                        case 16:
                            break;
                        case 17:
                        case 18:
                            value = "1";
                            break;
                        default:
                            value = SystemInfor((int)SYSTEMINFOR.LED_Phase_Vcore, index) == "" ? "" : SystemInfor((int)SYSTEMINFOR.LED_Phase_Vcore, index) + " LED";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.Image_Chipset:
                    switch (index)
                    {
                        case 6:
                            value = "686";
                            break;
                        case 7:
                            value = "48";
                            break;
                        default:
                            value = "1";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.Image_CPU:
                    switch (index)
                    {
                        case 6:
                            value = "430";
                            break;
                        case 7:
                            value = "68";
                            break;
                        default:
                            value = "image2\\LED\\N_CPU_Intel.bmp";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.Image_DDR1:
                    switch (index)
                    {
                        case 6:
                            value = "589";
                            break;
                        case 7:
                            value = "36";
                            break;
                        default:
                            value = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.Image_DDR2:
                    switch (index)
                    {
                        case 6:
                            value = "630";
                            break;
                        case 7:
                            value = "36";
                            break;
                        default:
                            value = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.Image_Power:
                    switch (index)
                    {
                        case 6:
                            value = "686";
                            break;
                        case 7:
                            value = "93";
                            break;
                        default:
                            value = "1";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.Support_FanControl:
                    value = "1";
                    break;
                case (int)SYSTEMINFOR.Support_Voltage:
                    value = "1";
                    break;
                case (int)SYSTEMINFOR.Support_Phase:
                    value = "1";
                    break;
                case (int)SYSTEMINFOR.Temp_CPU:
                    value = "CPU";
                    break;
                case (int)SYSTEMINFOR.Temp_System:
                    value = "System";
                    break;
                case (int)SYSTEMINFOR.Temp_PCH:
                    value = "";
                    break;
                case (int)SYSTEMINFOR.HW_OCSetting:
                    value = "Realtek";
                    break;
                case (int)SYSTEMINFOR.Support_BIOS:
                    value = "1";
                    break;
                case (int)SYSTEMINFOR.HW_OCOption1:
                    // Bit 7 of the byte from get_NewBios: a byte of 0x80 or more gives "1", a
                    // lower one an empty string.
                    byte uefi = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    value = ((uefi >> 7) == 1) ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.HW_OCTurboLimitId:
                    // Bit 6 of the byte from get_NewFlag: set gives "1", clear an empty string.
                    byte kn = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    kn &= 0x40;
                    value = ((kn >> 6) == 1) ? "1" : "";
                    
                    break;
            }
            return value;
        }

        /// <summary>
        /// BIOS item calls are passed through to the BIOS data service, with slTemp as the list
        /// shared by GetBIOS and GetBIOSB.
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

        public override void WriteBIOS()
        {
            Class_MSIBIOSDataService.WriteBIOS();
        }

        public override bool SCEWinSetValue()
        {
            return Class_MSIBIOSDataService.SetValue();
        }
        /// <summary>
        /// Values start at 16800000 and count up, so Fast_GP, Lazy_GP and Power_Save_Mode are
        /// 16800000 to 16800002; setGPMode stores one and runGPMode switches on it.
        /// </summary>
        public enum GP_GearMode
        {
            Fast_GP = 16800000,
            Lazy_GP,
            Power_Save_Mode
        }
        public static class CommonUtility
        {
            /// <summary>
            /// Vtype ids for IsWarningLevel and getWarningLevel, numbered from 16700000 in
            /// declaration order; inserting a member shifts every later value.
            /// </summary>
            public enum RankComBoxTemm
            {
                FSB_Speed = 16700000,
                CPU_VCore,
                SVID_Volt,
                RingPowerDownVoltage,
                GT_VCore,
                SVID_Volt2,
                IPU_Volt,
                DDR_Volt,
                DDR_VREF1,
                DDR_VREF2,
                DDR_VREF3,
                DDR_VREF5,
                SA_Volt,
                CPU_VCoreOffset,
                CPU_COREVCore,
                CPU_COREVCore1,
                RING_VCORE,
                IPU_SFR,
                SVID_Volt_SA_CH1_CH2
            }
        }
    }
}
