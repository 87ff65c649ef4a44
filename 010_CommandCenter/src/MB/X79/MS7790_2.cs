/*
 * Maps the generic Mainboard calls onto one board's hardware: voltages, fans, temperatures, phase
 * control, CMOS flags, DDR timings and BIOS items are read and written through service objects
 * that the constructor creates. Each settable voltage is a pair of parallel lists, one holding
 * values and one holding register codes, so callers pass a list position and getVol, setVol and
 * getVolDefault translate it. Most getters cache their last reading in an m_ field and touch
 * hardware only when bHWAction is true and SystemInfor returns a non-empty label, which acts as
 * the feature switch. The per-core methods rely on m_CoreNo, which getCPUCoreAndThreadNumber
 * fills.
 */
using ExtensionMethods;
using CommandCenter.UPI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;

namespace CommandCenter.MB.X79
{
    /// <summary>
    /// Board implementation whose overrides share the service objects, cached readings and option
    /// lists declared below. The board string given to the constructor is kept in sMB.
    /// </summary>
    internal class MS7790_2 : Mainboard
    {
        /// <summary>
        /// SMBus device addresses (_SLV) and the register numbers used with them (_PORT). Several
        /// names share one value, which C# allows: VOL5_SLV, REFVOL1_SLV and REFVOL2_SLV all equal
        /// 0x26 and are told apart only by the register passed alongside. getVol and setVol pass
        /// the register numbers as literals that match the _PORT members, so a change here must be
        /// repeated there by hand.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,

            VOL1_SLV = 0x8A,
            VOL1_PORT = 0xFF,

            VOL2_SLV = 0x8A,
            VOL2_PORT = 0xFF,

            VOL3_SLV = 0x28,
            VOL3_PORT = 3,

            VOL4_SLV = 0x20,
            VOL4_PORT = 3,

            VOL5_SLV = 0x26,
            VOL5_PORT = 3,

            VOL6_SLV = 0x22,
            VOL6_PORT = 3,


            REFVOL1_SLV = 0x26,
            REFVOL1_PORT = 1,

            REFVOL2_SLV = 0x26,
            REFVOL2_PORT = 2,

            REFVOL3_SLV = 0x20,
            REFVOL3_PORT = 1,

            REFVOL4_SLV = 0x20,
            REFVOL4_PORT = 2,

            REFVOL5_SLV = 0x28,
            REFVOL5_PORT = 1,

            REFVOL6_SLV = 0x28,
            REFVOL6_PORT = 2,

            REFVOL7_SLV = 0x2A,
            REFVOL7_PORT = 1,

            REFVOL8_SLV = 0x2A,
            REFVOL8_PORT = 2,

            REFVOL9_SLV = 0x24,
            REFVOL9_PORT = 1,

            REFVOL10_SLV = 0x24,
            REFVOL10_PORT = 2,

            CPU_PHASE = 0x8A,
            POWER_METER = 0x5C,

            LED = 0x32,

            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
            POWERGEN = 0x00,
            GENIE4155 = 0x1C,
        }

        private enum DRMOSTEMP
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
            DRMOS10 = 26,
        }

        /// <summary>
        /// Rail selectors passed as pw to getPowerCardValue and to the watt and amp helpers; each
        /// one picks its own conversion formula in those helpers.
        /// </summary>
        private enum POWERCARD
        {
            V1 = 32,
            V2 = 33,
            V3 = 34,
        }

        /// <summary>
        /// Warning limits in the same units as the voltage lists, so Vol3_Upper 173500 is compared
        /// with list entries such as 172500 and 174000, which show as 1.7350-style values after
        /// division by VOLT_UNIT. The FSB limits are plain base clock values that are looked up in
        /// the FSB list. IsWarningLevel and getWarningLevel read the upper values.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            FSB_Upper = 110,
            FSB_Lower = 95,
            Vol1_Upper = 145000,
            Vol1_Lower = 0,
            Vol2_Upper = 145000,
            Vol2_Lower = 0,
            Vol3_Upper = 173500,
            Vol3_Lower = 0,
            Vol4_Upper = 173500,
            Vol4_Lower = 0,
            Vol5_Upper = 135000,
            Vol5_Lower = 0,
            Vol6_Upper = 210000,
            Vol6_Lower = 0,
            RefVol_Upper = 80000,
            RefVol_Lower = 0,
        }

        /// <summary>
        /// Cached readings of the six settable voltages, in list units. getVol refreshes one only
        /// on a hardware read and otherwise returns the cached value, which starts at 0.
        /// </summary>
        private long m_Vol1;
        private long m_Vol2;
        private long m_Vol3;
        private long m_Vol4;
        private long m_Vol5;
        private long m_Vol6;
        /// <summary>
        /// Cached reference voltages taken from the ten DDRRef lists, refreshed by getVol in the
        /// same way as m_Vol1 to m_Vol6.
        /// </summary>
        private float m_RefVol1;
        private float m_RefVol2;
        private float m_RefVol3;
        private float m_RefVol4;
        private float m_RefVol5;
        private float m_RefVol6;
        private float m_RefVol7;
        private float m_RefVol8;
        private float m_RefVol9;
        private float m_RefVol10;
        /// <summary>
        /// Last value computed by the GPUVol branch of getVol. It is stored already multiplied by
        /// 100000, so the shared division by VOLT_UNIT at the end of getVol cancels that factor.
        /// </summary>
        private float m_GPUFrequency;
        /// <summary>
        /// Raw hardware monitor voltages. getVol multiplies each by 100 before its final division
        /// by VOLT_UNIT, so a stored 1050 comes out as 1.05.
        /// </summary>
        private float m_HWVol1;
        private float m_HWVol2;
        private float m_HWVol3;
        private float m_HWVol4;
        private float m_HWVol5;
        private float m_HWVol6;
        /// <summary>
        /// Stored LED levels. getPhaseLED reports the inverse of each one, so true here means the
        /// LED reads as off.
        /// </summary>
        private bool m_Led1;
        private bool m_Led2;
        private bool m_Led3;
        private bool m_Led4;
        private bool m_Led5;
        private bool m_Led6;
        private bool m_Led7;

        /// <summary>
        /// Config file that records which of system fans 3 to 5 were put in temperature-controlled
        /// mode. setFanTempControl writes the flag and GetDefaultFanMode reads it back.
        /// </summary>
        private CommandCenter.Class.Class_INI read_INI = null;
        /// <summary>
        /// Hardware monitor access. The service exposes hw_, hw1_ and hw3_ method families, and
        /// each family takes its own register numbers, so the same number (0x75, for example) can
        /// mean different fans in different families.
        /// </summary>
        private CommandCenter.Class.Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        /// <summary>
        /// SMBus access used for the regulator codes in getVol and setVol. It is also handed to the
        /// DDR timing helper and to the regulator helper.
        /// </summary>
        private CommandCenter.Class.Class_MSISMBService Class_MSISMBService = null;
        private CommandCenter.Class.Class_PELRAVELClockService Class_PELRAVELClockService = null;
        private CommandCenter.Class.Class_MSICPUService Class_MSICPUService = null;
        private CommandCenter.Class.Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        private CommandCenter.Class.Class_MSIDDRService Class_MSIDDRService = null;
        /// <summary>
        /// DDR timing helper. The constructor creates it, DelayLoading fills its timing ranges, and
        /// the timing overrides below forward to it unchanged.
        /// </summary>
        private CommandCenter.DDR.Timing.DDRTIMING ddrtiming = null;
        /// <summary>
        /// CPU helper that buildTable uses to fill the GPU ratio, CPU ratio and FSB lists.
        /// </summary>
        private CommandCenter.CPU.CPU CPU = null;
        /// <summary>
        /// Regulator helper behind the core voltage, the second voltage and CPU phase control.
        /// Every call to it passes VOL1_SLV or VOL2_SLV as the device address.
        /// </summary>
        private uP1618 uP1618 = null;

        /// <summary>
        /// Last scaled sensor readings in volts. The get*SensorVolt methods refresh them when
        /// bHWAction is true and otherwise return them unchanged.
        /// </summary>
        private float m_CPUSensorVolt = (float)0.0;
        private float m_33SensorVolt = (float)0.0;
        private float m_5SensorVolt = (float)0.0;
        private float m_12SensorVolt = (float)0.0;
        private float m_GPUSensorVolt = (float)0.0;

        /// <summary>
        /// Cache shared by getCPUMutilper and getCPUsetMutilper. A hardware read through either
        /// method changes what the other returns and what getCPUCoreFreq multiplies by.
        /// </summary>
        private float m_CPUMutilper = (float)0.0;
        private int m_OCGenie = 0;
        /// <summary>
        /// Core and thread counts that getCPUCoreAndThreadNumber copies in. Core temperatures,
        /// turbo ratios and the ratio setters pass m_CoreNo on, so they see 0 cores until that
        /// method has run once.
        /// </summary>
        private int m_CoreNo = 0;
        private int m_ThreadNo = 0;
        /// <summary>
        /// Cached temperatures reported by getTemp. A hardware read replaces them, and otherwise
        /// the last value is returned, starting at 0.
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
        /// Last raw fan speeds. The getters report a raw 0xFFFF as 0 but leave 0xFFFF in the field.
        /// </summary>
        private int m_CPUFan = 0;
        private int m_SYSFan1 = 0;
        private int m_SYSFan2 = 0;
        private int m_SYSFan3 = 0;
        private int m_SYSFan4 = 0;
        private int m_SYSFan5 = 0;
        private double m_Iin = 0.0;
        private double m_Iout = 0.0;
        private double m_Vin = 0.0;
        private double m_Vout = 0.0;
        /// <summary>
        /// Cached phase codes from getPhase. Phase1 holds the auto flag in bit 4 and a count in the
        /// low nibble; the others hold a value whose upper nibble indexes csPhase2To6.
        /// </summary>
        private int m_Phase1 = 0;
        private int m_Phase2 = 0;
        private int m_Phase3 = 0;
        private int m_Phase4 = 0;
        private int m_Phase5 = 0;
        private int m_Phase6 = 0;
        /// <summary>
        /// SVID state reported by getPhase, holding one of the CPU_PHASE values.
        /// </summary>
        private int m_svid = 0;

        /// <summary>
        /// Power mode stored by setGPMode. Nothing happens on the hardware until runGPMode reads
        /// it.
        /// </summary>
        private int GPMode = 0;
        private int OCMode = 0;
        /// <summary>
        /// List position of the VTT voltage and the label index it was found under, both set by the
        /// constructor. A value of -1 in either means none was found, and runGPMode then skips the
        /// voltage restore.
        /// </summary>
        private int vtt = -1;
        private int vttVol = -1;

        private const int VOLTAGE = 0;
        private const int OVERVOTAGE = 20000;
        /// <summary>
        /// Divisor that turns list values into displayed numbers: 150000 / 100000 gives "1.5000" in
        /// getVolCount and 1.5 from getVol.
        /// </summary>
        private const int VOLT_UNIT = 100000; // 0.001 unit
        private const int VOLT_STEP = 8;

        /// <summary>
        /// Option text lists that buildTable fills and getVolCount copies out: fan thresholds, fan
        /// duty steps, and the Auto/Disable choices for the phases.
        /// </summary>
        private List<string> csFanThreshold = new List<string>();
        private List<string> csFanCtl = new List<string>();
        private List<string> csPhase1 = new List<string>();
        private List<string> csPhase2To6 = new List<string>();
        private List<string> csRatio = new List<string>();
        /// <summary>
        /// Fixed byte lists built by buildPhaseLimit and buildPhaseConfig. apsconfig is handed to
        /// the regulator helper whenever CPU phase mode is checked or set.
        /// </summary>
        private List<byte> apslimit = new List<byte>();
        private List<byte> apsconfig = new List<byte>();
        /// <summary>
        /// Per-fan limits in rpm, indexed with the CPU fan at 0 and system fans 1 to 4 at 1 to 4.
        /// initFanLimit must run before getFanLimit or setFanLimit, which index the list directly.
        /// A second initFanLimit call appends another five entries instead of resetting the list.
        /// </summary>
        private List<int> FanLimit = new List<int>();
        /// <summary>
        /// Default fan settings from the hardware monitor service. The methods below read index 0
        /// as the fan mode byte; 1 to 4 as the CPU fan's minimum duty, maximum duty, low
        /// temperature and high temperature; 5 to 8 and 9 to 12 as the same four values for system
        /// fans 1 and 2; and 13 to 15 as the fixed duty of those three fans.
        /// </summary>
        private List<int> DefaultValue = new List<int>();
        /// <summary>
        /// Default fixed duties for system fan 3 (index 0) and system fan 4 (index 1), taken from
        /// the hw1 family.
        /// </summary>
        private List<int> hw1DefaultValue = new List<int>();
        private List<int> hw3DefaultValue = new List<int>();
        /// <summary>
        /// Scratch list reused by GetCurrentCoreRatio and GetCurrentCoreFrequency. Each method
        /// clears it before refilling it, so its contents are valid only right after one of those
        /// calls.
        /// </summary>
        private List<int> TurboRatio = new List<int>();
        /// <summary>
        /// Working list passed by reference into every GetBIOS and GetBIOSB lookup, so all those
        /// lookups share it.
        /// </summary>
        private List<string> slTemp = new List<string>();
        private int MBID = 0;
        private int MBVER = 0;
        private string sMB = "";
        private string sCPUID = "";
        private string sMarketName = "";
        private string sCPUName = "";
        /// <summary>
        /// True when the CPU name contains a particular generation tag. buildVolTable5 uses it to
        /// shift the CPU I/O voltage range down by 5000.
        /// </summary>
        private bool bIvyBridge_E = false;
        /// <summary>
        /// Creates every service and helper, reads the CPU name, and then builds the option lists
        /// and looks for the VTT voltage. The order matters: the CPU, DDR and regulator helpers
        /// take services as arguments, so those services are created first, and bIvyBridge_E must
        /// be set before any list build that reads it.
        /// </summary>
        public MS7790_2(string _sMB)
        {
            sMB = _sMB;
            Class_PELRAVELCommService = new CommandCenter.Class.Class_PELRAVELCommService("INTEL", "X79", 0x01, 0x01, 0x00, 0x00, 0x00, 0x5C, 0x5A, 0x08);
            read_INI = new CommandCenter.Class.Class_INI("C:\\PELRAVEL\\Command Center\\PELRAVELSuperIO.cfg");
            Class_PELRAVELSuperIOService = new CommandCenter.Class.Class_PELRAVELSuperIOService();
            Class_MSISMBService = new CommandCenter.Class.Class_MSISMBService();
            Class_PELRAVELClockService = new CommandCenter.Class.Class_PELRAVELClockService("IDT9FGL1216", "");
            Class_MSICPUService = new CommandCenter.Class.Class_MSICPUService();
            Class_MSIBIOSDataService = new CommandCenter.Class.Class_MSIBIOSDataService();
            Class_MSIDDRService = new CommandCenter.Class.Class_MSIDDRService();

            CPU = new CommandCenter.CPU.Intel.SandyBridgeCPU_EP.SandyBridgeCPU_EP(Class_PELRAVELCommService, Class_MSICPUService);
            // SystemInfor has no case for 129, since every case value is in the millions, so the
            // DDR helper receives an empty string for this argument.
            ddrtiming = new CommandCenter.DDR.Timing.DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, SystemInfor(129), 8, false);
            uP1618 = new uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);
            // The service fills the ID, the market name and the full name by reference; only the
            // full name is tested on the next line.
            Class_MSICPUService.getCPUInfo_Name(ref sCPUID, ref sMarketName, ref sCPUName);
            bIvyBridge_E = (sCPUName.IndexOf("Intel Ivy Bridge-E") == -1) ? false : true;

            // Passes every integer from 0 to 60, cast to byte, to buildTable on the thread pool.
            // Parallel.For returns only after all calls finish, so whatever buildTable adds is in
            // place before the VTT scan below. buildTable compares its argument against VoltTable
            // values, which start at 17400000.
            Parallel.For(0x0, 61, i => { buildTable((byte)i); });

            // Checks SystemInfor labels 7 to 12 for one that contains VTT, ignoring case. On a
            // match, getVol performs a hardware read, stores the current list position in vtt, and
            // the loop records the label index in vttVol. A later match overwrites an earlier one.
            for (int i = 7; i <= 12; i++)
            {
                if (SystemInfor(i).ToUpper().IndexOf("VTT") > -1)
                {
                    getVol(i, ref vtt, true);
                    vttVol = i;
                }
            }

            // The phase bytes and fan defaults are loaded last. DefaultValue and hw1DefaultValue
            // must be filled before getDefaultFanControl, getDefaultFanTempControl or
            // GetDefaultFanMode runs, because those methods index the lists directly.
            buildPhaseLimit();
            buildPhaseConfig();
            Class_PELRAVELSuperIOService.hw_getDefaultValue(ref DefaultValue);
            Class_PELRAVELSuperIOService.hw1_getDefaultValue(ref hw1DefaultValue);
            sCPU = "X79";
        }

        /// <summary>
        /// 機板延遲讀項目
        /// </summary>
        public override void DelayLoading()
        {
            // Building the DDR timing ranges is left to this call instead of the constructor.
            // GetTimingRange reads the ranges from the same helper afterwards.
            ddrtiming.BuildTimingRange();
        }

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

        /// <summary>
        /// Appends five fixed bytes to apslimit. The constructor calls it once; another call would
        /// append the same five again.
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
        /// Appends three fixed bytes to apsconfig, which checkCPUAutoPhase and setPhase1 pass to
        /// the regulator helper at VOL1_SLV.
        /// </summary>
        private void buildPhaseConfig()
        {
            apsconfig.Add(0x45);
            apsconfig.Add(0x23);
            apsconfig.Add(0x01);
        }


        /// <summary>
        /// Appends 1000 rpm for five fans at indices 0 to 4. It does not clear the list first, so
        /// call it once per instance.
        /// </summary>
        public override void initFanLimit()
        {
            FanLimit.Add(1000);             //CPUFan
            FanLimit.Add(1000);             //SYSFan1
            FanLimit.Add(1000);             //SYSFan2
            FanLimit.Add(1000);             //SYSFan3
            FanLimit.Add(1000);             //SYSFan4
        }

        public override int getFanLimit(int fanid)
        {
            // Indexes the list directly: fanid 0 to 4 is valid after initFanLimit, and any other
            // value throws ArgumentOutOfRangeException.
            return FanLimit[fanid];
        }

        public override void setFanLimit(int fanid, int fanrpm)
        {
            FanLimit[fanid] = fanrpm;
        }

        /// <summary>
        /// Get DDR Timing Limit
        /// </summary>
        /// <param name="Timing"></param>
        /// <param name="csItem"></param>
        /// <param name="bDIMM"></param>
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<Byte> bDIMM)
        {
            ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
        }
        /// <summary>
        /// 取 DDR Timing 值
        /// </summary>
        /// <param name="Timing"></param>
        /// <returns></returns>
        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            // Channel is passed with each read. The helper also keeps its own channel, which
            // SetChannel sets.
            string data = "";
            data = ddrtiming.GetValueX79(Timing, Channel);
            return data;
        }

        public override void SetChannel(int iChannel)
        {
            ddrtiming.setchannel(iChannel);
        }

        /// <summary>
        /// 設置 DDR Timing
        /// </summary>
        /// <param name="Timing"></param>
        /// <param name="value"></param>
        public override void SetTimingValue(int Timing, string value, int Channel = 0)
        {
            ddrtiming.SetValueX79(Timing, value, Channel);
        }

        /// <summary>
        /// 取 DDR 資訊
        /// </summary>
        /// <param name="addr"></param>
        /// <returns></returns>
        public override MyExtensions.DDRData GetDDRData(Byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }

        /// <summary>
        /// 取 DRAM 頻率
        /// </summary>
        /// <param name="ratio"></param>
        /// <param name="blck"></param>
        /// <returns></returns>
        public override float GetDRAMFrequency(ref Double ratio, Double blck)
        {
            // Polls until the 6-bit ratio field is below 0x3F, waiting 100 ms between tries; if
            // the field stays at 0x3F the loop does not end. The frequency is (ratio × 13333 + 5)
            // × blck / 10000, truncated: ratio 12 at blck 100 gives 160001 × 100 / 10000 =
            // 1600.01, so 1600. The raw ratio is passed back through the ref parameter.
            int iDRAM = 0;
            do
            {
                // Writes an address to port 0xCF8 and reads the data from port 0xCFC, the standard
                // PCI configuration access. Only the low 6 bits of the result are kept.
                Class_PELRAVELCommService.writeIOPortByDWORD(0xCF8, 0x80FF5198);
                iDRAM = (int)Class_PELRAVELCommService.readIOPort(0xCFC);
                iDRAM = iDRAM & 0x3F;

                if (iDRAM < 0x3F)
                {
                    break;
                }
                // Join with a timeout on the current thread blocks for the full 100 ms and returns
                // false, because a thread cannot end while it waits on itself. Here it works as a
                // sleep.
                Thread.CurrentThread.Join(100);
            } while (true);

            ratio = iDRAM;
            iDRAM = (int)Convert.ToDouble((((iDRAM * 13333) + 5) * blck) / 10000);
            // Truncation can land one below a round figure: ratio 6 at blck 99.9 gives 80003 ×
            // 99.9 / 10000 = 799.23, so 799, which these lines raise to 800. Only 799, 1599 and
            // 2399 are adjusted.
            if (iDRAM == 799) iDRAM = 800;
            if (iDRAM == 1599) iDRAM = 1600;
            if (iDRAM == 2399) iDRAM = 2400;
            return iDRAM;
        }

        /// <summary>
        /// 取目前 CPU 倍頻
        /// </summary>
        /// <returns></returns>
        public override int getCPUCoreFreq()
        {
            // Both factors are truncated before multiplying, and the multiplier comes from the
            // cache: clock 100.4 and a cached multiplier of 34.0 give 100 × 34 = 3400. Before any
            // hardware multiplier read the cache is 0, and so is the result.
            int CPUFreq = ((int)getCPUClock(false) * (int)getCPUMutilper(false));
            return CPUFreq;
        }


        /// <summary>
        /// Reads the current multiplier only when bHWAction is true; otherwise returns the cache
        /// that getCPUsetMutilper also writes.
        /// </summary>
        public override float getCPUMutilper(Boolean bHWAction = false)
        {
            if (bHWAction)
            {
                m_CPUMutilper = Class_MSICPUService.getCPUMutilper();
            }
            return m_CPUMutilper;
        }

        /// <summary>
        /// Get CPU BIOS Mutilper
        /// </summary>
        /// <returns></returns>
        public override int getCPUBIOSsetMutilper()
        {
            // Reads a value from PCI configuration space through the comm service, passes it
            // through double and truncates it to int.
            int CPUMutilper = (int)Convert.ToDouble(Class_PELRAVELCommService.readPCICFG(0xFF, 10, 0x00, 216));
            return CPUMutilper;
        }

        public override float getDefaultCPUMutilper()
        {
            float DefaultMutilper = (float)0.0;
            // The result starts at 0.0 and holds whatever GetDefaultValue writes for the key
            // GetCPUsetMutilper.
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref DefaultMutilper);
            return DefaultMutilper;
        }

        /// <summary>
        /// Stores its hardware read in the same field as getCPUMutilper. After this call,
        /// getCPUCoreFreq multiplies by the set value until the next read through either method.
        /// </summary>
        public override float getCPUsetMutilper(Boolean bHWAction = false)
        {
            if (bHWAction)
            {
                m_CPUMutilper = Class_MSICPUService.GetCPUsetMutilper();
            }
            return m_CPUMutilper;
        }

        /// <summary>
        /// Unlike the other per-core calls, this one takes the core count from its caller instead
        /// of m_CoreNo.
        /// </summary>
        public override void getCPUCoreSetMutilper(int iCoreNo, ref List<int> CPUCorSetMutilper)
        {
            Class_MSICPUService.GetCoreRatioMutilper(iCoreNo, ref CPUCorSetMutilper);
        }

        public override void getDCPUlimit(ref List<float> value)
        {
            // Appends one default per core to value without clearing it first. The local m_CoreNo
            // hides the field, but getCPUCoreAndThreadNumber still updates the field as a side
            // effect.
            Single dDefault = (Single)0.0;

            int m_CoreNo = 0;
            int m_ThreadNo = 0;

            getCPUCoreAndThreadNumber(ref m_CoreNo, ref m_ThreadNo);

            for (int i = 0; i < m_CoreNo; i++)
            {
                // Keys are built from the one-based core number: i = 0 gives "Core1Raiolimit",
                // spelled as the service expects it.
                Class_MSICPUService.GetDefaultValue("Core" + (i + 1) + "Raiolimit", ref dDefault);
                value.Add(dDefault);
            }
        }

        /// <summary>
        /// Queries the CPU service every time, whatever bHWAction is, and copies the counts into
        /// the fields. Call it before core temperatures, turbo ratios or the ratio setters, since
        /// those read m_CoreNo.
        /// </summary>
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, Boolean bHWAction = false)
        {
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }

        /// <summary>
        /// 取 CPU 溫度
        /// </summary>
        /// <returns></returns>
        public override List<int> getCoreTemperature()
        {
            // Passes the cached core count, so the service is asked for 0 cores if
            // getCPUCoreAndThreadNumber has not run yet.
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }

        /// <summary>
        /// Fills TurboRatioLimit for m_CoreNo cores through the CPU service and returns the global
        /// ratio cast to uint. bHWAction is forwarded, so the service decides whether to read fresh
        /// values.
        /// </summary>
        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, Boolean bIsP67 = true, Boolean bHWAction = false)
        {
            int globalratio = 0;
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref globalratio, ref TurboRatioLimit, bHWAction);
            return (uint)globalratio;
        }

        public override void getDefaultCPUTurboRatio(ref List<int> TurboRatioLimit)
        {
            // Also depends on m_CoreNo having been set by getCPUCoreAndThreadNumber.
            Class_MSICPUService.getDefaultCPUTurboRatio(m_CoreNo, ref TurboRatioLimit);
        }

        /// <summary>
        /// Get Current Base Clock
        /// </summary>
        /// <returns></returns>
        public override double GetCurrentBaseClock()
        {
            return Class_PELRAVELClockService.GetCurrentBaseClock();
        }

        /// <summary>
        /// Get Frequency
        /// </summary>
        /// <returns></returns>
        public override double GetCurrentFrequency()
        {
            return Class_PELRAVELClockService.GetCurrentFrequency();
        }

        /// <summary>
        /// 取 Core Ratio
        /// </summary>
        /// <param name="iCoreNo"></param>
        /// <returns></returns>
        public override List<Double> GetCurrentCoreRatio(int iCoreNo)
        {
            // Uses the clock service first. An empty list, or a negative first entry, means there
            // is no live reading, and the list is then rebuilt from turbo ratio limits read fresh
            // from hardware.
            List<Double> listdBasic = new List<Double>();
            listdBasic = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);
            if (listdBasic.Count == 0 || listdBasic[0] < 0)
            {
                listdBasic.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                // Most lines add entry k when iCoreNo exceeds k, so TurboRatio must hold at least
                // that many entries or the indexer throws. The returned ratios come from the
                // limits, not from measured clocks.
                if (iCoreNo > 0) listdBasic.Add(TurboRatio[0]);
                if (iCoreNo > 1) listdBasic.Add(TurboRatio[1]);
                if (iCoreNo > 2) listdBasic.Add(TurboRatio[2]);
                if (iCoreNo > 3) listdBasic.Add(TurboRatio[3]);
                if (iCoreNo > 4) listdBasic.Add(TurboRatio[4]);
                if (TurboRatio.Count > 5) listdBasic.Add(TurboRatio[5]);
                if (iCoreNo > 6) listdBasic.Add(TurboRatio[6]);
                if (iCoreNo > 7) listdBasic.Add(TurboRatio[7]);
                if (iCoreNo > 8) listdBasic.Add(TurboRatio[8]);
                if (iCoreNo > 9) listdBasic.Add(TurboRatio[9]);
                if (iCoreNo > 10) listdBasic.Add(TurboRatio[10]);
                if (iCoreNo > 11) listdBasic.Add(TurboRatio[11]);
                if (TurboRatio.Count > 12) listdBasic.Add(TurboRatio[12]);
                if (iCoreNo > 13) listdBasic.Add(TurboRatio[13]);
                if (iCoreNo > 14) listdBasic.Add(TurboRatio[14]);
                if (iCoreNo > 15) listdBasic.Add(TurboRatio[15]);
            }
            return listdBasic;
        }

        /// <summary>
        /// Get CPU Frequency
        /// </summary>
        /// <param name="iCoreNo"></param>
        /// <returns></returns>
        public override List<Double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<Double> listdBasic = new List<Double>();
            // Same fallback as GetCurrentCoreRatio, but each ratio is multiplied by the base
            // clock: ratio 36 at a clock of 100.0 gives 3600. getCPUClock ignores its flag, so
            // every term queries the clock service again.
            listdBasic = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);
            if (listdBasic.Count == 0 || listdBasic[0] < 0)
            {
                listdBasic.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (iCoreNo > 0) listdBasic.Add(TurboRatio[0] * getCPUClock(true));
                if (iCoreNo > 1) listdBasic.Add(TurboRatio[1] * getCPUClock(false));
                if (iCoreNo > 2) listdBasic.Add(TurboRatio[2] * getCPUClock(false));
                if (iCoreNo > 3) listdBasic.Add(TurboRatio[3] * getCPUClock(false));
                if (iCoreNo > 4) listdBasic.Add(TurboRatio[4] * getCPUClock(false));
                if (TurboRatio.Count > 5) listdBasic.Add(TurboRatio[5] * getCPUClock(false));
                if (iCoreNo > 6) listdBasic.Add(TurboRatio[6] * getCPUClock(false));
                if (iCoreNo > 7) listdBasic.Add(TurboRatio[7] * getCPUClock(false));
                if (iCoreNo > 8) listdBasic.Add(TurboRatio[8] * getCPUClock(false));
                if (iCoreNo > 9) listdBasic.Add(TurboRatio[9] * getCPUClock(false));
                if (iCoreNo > 10) listdBasic.Add(TurboRatio[10] * getCPUClock(false));
                if (iCoreNo > 11) listdBasic.Add(TurboRatio[11] * getCPUClock(false));
                if (iCoreNo > 12) listdBasic.Add(TurboRatio[12] * getCPUClock(false));
                if (iCoreNo > 13) listdBasic.Add(TurboRatio[13] * getCPUClock(false));
                if (iCoreNo > 14) listdBasic.Add(TurboRatio[14] * getCPUClock(false));
                if (iCoreNo > 15) listdBasic.Add(TurboRatio[15] * getCPUClock(false));
            }
            return listdBasic;
        }

        /// <summary>
        /// 一般
        /// </summary>
        /// <returns></returns>
        public override Int64 checkOVSwitch()
        {
            // Returns 0, so setVol1 subtracts nothing for the OV switch.
            return 0;
        }
        public override Int64 getVCoreVID()
        {
            // Returns 0, so the core voltage read in getVol equals the regulator offset alone.
            return 0;
        }
        public override Int64 getVCoreOffset()
        {
            // Asks the regulator helper at VOL1_SLV. getVol adds this offset to getVCoreVID to
            // form the core voltage reading.
            return uP1618.getVCoreOffset((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV);
        }
        public override Int64 checkCPUOVSwitch()
        {
            return 0;
        }

        /// <summary>
        /// 取 溫度
        /// </summary>
        /// <param name="Temp"></param>
        /// <param name="bHWAction"></param>
        /// <returns></returns>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            // Each case returns its cached field and refreshes it only when bHWAction is true and
            // SystemInfor gives a non-empty label for that temperature entry. Core1 and Core2 skip
            // the cache and return the raw core reading and Tjmax on every call. Unknown Temp
            // values return 0.
            int iTemp = 0;
            switch (Temp)
            {
                case (int)TempTable.CPUTemp:
                    // The CPU value is Tjmax minus the core reading: 100 and 35 give 65.
                    if (bHWAction && SystemInfor((int)TempTable.CPUTemp) != "") m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                    iTemp = m_CPUTemp;
                    break;
                case (int)TempTable.SYSTemp:
                    // Register 0x76 is also passed to setAutoFan, so the automatic fan setup and
                    // this reading name the same register.
                    if (bHWAction && SystemInfor((int)TempTable.SYSTemp) != "") m_SYSTemp = Class_PELRAVELSuperIOService.hw_GetTemperature(0x76);
                    iTemp = m_SYSTemp;
                    break;
                case (int)TempTable.NBTemp:
                    iTemp = 0;
                    break;
                case (int)TempTable.Core1:
                    iTemp = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case (int)TempTable.Core2:
                    iTemp = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                case (int)TempTable.MOS1:
                    if (bHWAction && SystemInfor((int)TempTable.MOS1) != "") m_MOSTemp1 = 20;
                    iTemp = m_MOSTemp1;
                    break;
                case (int)TempTable.MOS2:
                    if (bHWAction && SystemInfor((int)TempTable.MOS2) != "") m_MOSTemp2 = 25;
                    iTemp = m_MOSTemp2;
                    break;
                case (int)TempTable.MOS3:
                    if (bHWAction && SystemInfor((int)TempTable.MOS3) != "") m_MOSTemp3 = 30;
                    iTemp = m_MOSTemp3;
                    break;
                case (int)TempTable.MOS4:
                    if (bHWAction && SystemInfor((int)TempTable.MOS4) != "") m_MOSTemp4 = 35;
                    iTemp = m_MOSTemp4;
                    break;
                case (int)TempTable.MOS5:
                    if (bHWAction && SystemInfor((int)TempTable.MOS5) != "") m_MOSTemp5 = 40;
                    iTemp = m_MOSTemp5;
                    break;
                case (int)TempTable.MOS6:
                    if (bHWAction && SystemInfor((int)TempTable.MOS6) != "") m_MOSTemp6 = 45;
                    iTemp = m_MOSTemp6;
                    break;
                case (int)TempTable.MOS7:
                    if (bHWAction && SystemInfor((int)TempTable.MOS7) != "") m_MOSTemp7 = 50;
                    iTemp = m_MOSTemp7;
                    break;
                case (int)TempTable.MOS8:
                    if (bHWAction && SystemInfor((int)TempTable.MOS8) != "") m_MOSTemp8 = 55;
                    iTemp = m_MOSTemp8;
                    break;
                case (int)TempTable.MOS9:
                    if (bHWAction && SystemInfor((int)TempTable.MOS9) != "") m_MOSTemp9 = 60;
                    iTemp = m_MOSTemp9;
                    break;
                case (int)TempTable.MOS10:
                    if (bHWAction && SystemInfor((int)TempTable.MOS10) != "") m_MOSTemp10 = 65;
                    iTemp = m_MOSTemp10;
                    break;
            }
            return iTemp;
        }

        /// <summary>
        /// 取 得指定項目列表與數量
        /// </summary>
        /// <param name="Vol"></param>
        /// <param name="csItem"></param>
        /// <returns></returns>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            // Clears csItem and fills it with display strings for the chosen list. The return
            // value is the list size only for the numeric lists (ratios, FSB, voltages and
            // references). The text lists are copied with count left at 0, so csItem.Count gives
            // their size. Unknown values return 0 and leave csItem empty.
            csItem.Clear();
            int count = 0;
            switch (Vol)
            {
                case (int)VoltTable.GPURatio:
                    count = Enumerable.Count(vt.GPURatio);
                    for (int i = 0; i < count; i++)
                    {
                        // Ratios and clocks are shown with one decimal, so 34 becomes "34.0".
                        string value = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, value);
                    }
                    break;
                case (int)VoltTable.PllOverride:
                    for (int i = 0; i < Enumerable.Count(vt.PLLOverride); i++)
                    {
                        csItem.Insert(i, vt.PLLOverride[i]);
                    }
                    break;
                case (int)VoltTable.Multiplier:
                    count = Enumerable.Count(vt.Multiplier);
                    for (int i = 0; i < count; i++)
                    {
                        string value = string.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, value);
                    }
                    break;
                case (int)VoltTable.FSB:
                    count = Enumerable.Count(vt.FSB);
                    for (int i = 0; i < count; i++)
                    {
                        string value = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, value);
                    }
                    break;
                case (int)VoltTable.Vol1:
                    count = Enumerable.Count(vt.Vol1);
                    for (int i = 0; i < count; i++)
                    {
                        string value = "";
                        // -1 marks the Auto entry. Other values are divided by VOLT_UNIT and shown
                        // with four decimals, so 120000 appears as "1.2000". The "Auto" format
                        // string has no placeholder, so the argument after it is ignored.
                        if (vt.Vol1[i] == -1)
                            value = string.Format("Auto", vt.Vol1[i] / (double)VOLT_UNIT);
                        else
                            value = string.Format("{0:0.0000}", vt.Vol1[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, value);
                    }
                    break;
                case (int)VoltTable.Vol2:
                    count = Enumerable.Count(vt.Vol2);
                    for (int i = 0; i < count; i++)
                    {
                        string value = "";
                        if (vt.Vol2[i] == -1)
                            value = string.Format("Auto", vt.Vol2[i] / (double)VOLT_UNIT);
                        else
                            value = string.Format("{0:0.0000}", vt.Vol2[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, value);
                    }
                    break;
                case (int)VoltTable.Vol3:
                    count = Enumerable.Count(vt.Vol3);
                    for (int i = 0; i < count; i++)
                    {
                        string value = "";
                        if (vt.Vol3[i] == -1)
                            value = string.Format("Auto", vt.Vol3[i] / (double)VOLT_UNIT);
                        else
                            value = string.Format("{0:0.0000}", vt.Vol3[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, value);
                    }
                    break;
                case (int)VoltTable.Vol4:
                    count = Enumerable.Count(vt.Vol4);
                    for (int i = 0; i < count; i++)
                    {
                        string value = "";
                        if (vt.Vol4[i] == -1)
                            value = string.Format("Auto", vt.Vol4[i] / (double)VOLT_UNIT);
                        else
                            value = string.Format("{0:0.0000}", vt.Vol4[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, value);
                    }
                    break;
                case (int)VoltTable.Vol5:
                    count = Enumerable.Count(vt.Vol5);
                    for (int i = 0; i < count; i++)
                    {
                        string value = "";
                        if (vt.Vol5[i] == -1)
                            value = string.Format("Auto", vt.Vol5[i] / (double)VOLT_UNIT);
                        else
                            value = string.Format("{0:0.0000}", vt.Vol5[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, value);
                    }
                    break;
                case (int)VoltTable.Vol6:
                    count = Enumerable.Count(vt.Vol6);
                    for (int i = 0; i < count; i++)
                    {
                        string value = "";
                        if (vt.Vol6[i] == -1)
                            value = string.Format("Auto", vt.Vol6[i] / (double)VOLT_UNIT);
                        else
                            value = string.Format("{0:0.0000}", vt.Vol6[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, value);
                    }
                    break;
                case (int)VoltTable.DDRRef:
                    count = Enumerable.Count(vt.DDRRef);
                    for (int i = 0; i < count; i++)
                    {
                        // Reference lists have no Auto entry: the lowest DDRRef value, 43500,
                        // shows as "0.4350".
                        string value = string.Format("{0:0.0000}", vt.DDRRef[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, value);
                    }
                    break;
                case (int)VoltTable.DDRRef2:
                    count = Enumerable.Count(vt.DDRRef2);
                    for (int i = 0; i < count; i++)
                    {
                        string value = string.Format("{0:0.0000}", vt.DDRRef2[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, value);
                    }
                    break;
                case (int)VoltTable.DDRRef3:
                    count = Enumerable.Count(vt.DDRRef3);
                    for (int i = 0; i < count; i++)
                    {
                        string value = string.Format("{0:0.0000}", vt.DDRRef3[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, value);
                    }
                    break;
                case (int)VoltTable.DDRRef4:
                    count = Enumerable.Count(vt.DDRRef4);
                    for (int i = 0; i < count; i++)
                    {
                        string value = string.Format("{0:0.0000}", vt.DDRRef4[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, value);
                    }
                    break;
                case (int)VoltTable.DDRRef5:
                    count = Enumerable.Count(vt.DDRRef5);
                    for (int i = 0; i < count; i++)
                    {
                        string value = string.Format("{0:0.0000}", vt.DDRRef5[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, value);
                    }
                    break;
                case (int)VoltTable.DDRRef6:
                    count = Enumerable.Count(vt.DDRRef6);
                    for (int i = 0; i < count; i++)
                    {
                        string value = string.Format("{0:0.0000}", vt.DDRRef6[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, value);
                    }
                    break;
                case (int)VoltTable.DDRRef7:
                    count = Enumerable.Count(vt.DDRRef7);
                    for (int i = 0; i < count; i++)
                    {
                        string value = string.Format("{0:0.0000}", vt.DDRRef7[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, value);
                    }
                    break;
                case (int)VoltTable.DDRRef8:
                    count = Enumerable.Count(vt.DDRRef8);
                    for (int i = 0; i < count; i++)
                    {
                        string value = string.Format("{0:0.0000}", vt.DDRRef8[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, value);
                    }
                    break;
                case (int)VoltTable.DDRRef9:
                    count = Enumerable.Count(vt.DDRRef9);
                    for (int i = 0; i < count; i++)
                    {
                        string value = string.Format("{0:0.0000}", vt.DDRRef9[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, value);
                    }
                    break;
                case (int)VoltTable.DDRRef10:
                    count = Enumerable.Count(vt.DDRRef10);
                    for (int i = 0; i < count; i++)
                    {
                        string value = string.Format("{0:0.0000}", vt.DDRRef10[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, value);
                    }
                    break;
                case (int)VoltTable.CPUFanThreshold:
                    // Insert at index i appends in order, so csItem ends up in the same order as
                    // the source list.
                    for (int i = 0; i < Enumerable.Count(csFanThreshold); i++) csItem.Insert(i, csFanThreshold[i]);
                    break;
                case (int)VoltTable.Phase1:
                    for (int i = 0; i < Enumerable.Count(csPhase1); i++) csItem.Insert(i, csPhase1[i]);
                    break;
                case (int)VoltTable.Phase2:
                case (int)VoltTable.Phase3:
                case (int)VoltTable.Phase4:
                case (int)VoltTable.Phase5:
                case (int)VoltTable.Phase6:
                    for (int i = 0; i < Enumerable.Count(csPhase2To6); i++) csItem.Insert(i, csPhase2To6[i]);
                    break;
                case (int)VoltTable.CPUFanControl:
                case (int)VoltTable.SYSFan1Ctrl:
                case (int)VoltTable.SYSFan2Ctrl:
                case (int)VoltTable.SYSFan3Ctrl:
                case (int)VoltTable.SYSFan4Ctrl:
                    for (int i = 0; i < Enumerable.Count(csFanCtl); i++) csItem.Insert(i, csFanCtl[i]);
                    break;
                

                // These entries have no option list and leave csItem empty.
                case (int)VoltTable.BusFreq: // 2 fixed item
                case (int)VoltTable.DDRRefVolt:   // 13
                case (int)VoltTable.TurboMode:  // 24
                case (int)VoltTable.CPUC3State: //25
                case (int)VoltTable.CPUC6State: //26
                case (int)VoltTable.CPUC7State: //27
                case (int)VoltTable.CIState:    //28
                case (int)VoltTable.ClockMode: //29
                case (int)VoltTable.MOSPhase:
                    break;

                 default:
                    break; // count = 0
            }
            return (count);
        }

        public override double getCPUClock(Boolean bHWAction = false)
        {
            // Queries the clock service on every call; bHWAction has no effect, and no clock value
            // is cached.
            double dClock = 0.0;
            dClock = Class_PELRAVELClockService.GetClockValue();
            return dClock;
        }

        /// <summary>
        /// CPU Clock 設置
        /// </summary>
        /// <param name="fsb"></param>
        /// <param name="blck"></param>
        /// <returns></returns>
        public override Boolean setCPUClock(double fsb, String blck = "")
        {
            // Chooses between writing the base clock live through the clock service and storing it
            // as a BIOS setup item. The BIOS path is used when the Direct OC item reads Enabled,
            // or when the change moves onto or off exactly 100. Returns true when the BIOS path
            // was taken.
            Boolean bSascleBase = false;
            Boolean bChange100 = false;
            double dBaseClock = Class_PELRAVELClockService.GetClockValue();
            String directOC = GetBIOS("Direct OC Button",ref bSascleBase);
            if (directOC == "Enabled") bChange100 = true;
            else
            {
                // The first test compares dBaseClock with 100 unrounded, and the second compares
                // it truncated. Current 100 with target 105 goes to BIOS; current 100.3 with
                // target 100 also counts as a move onto 100.
                if (((int)Convert.ToDouble(fsb) == 100 && dBaseClock != 100) ||
                     ((int)Convert.ToDouble(fsb) != 100 && (int)Convert.ToDouble(dBaseClock) == 100)) //检查是否有更动基频100
                    bChange100 = true;
                else if ((int)Convert.ToDouble(dBaseClock) < 110 && (int)Convert.ToDouble(fsb) < 110)
                    bChange100 = false;
                else if ((int)Convert.ToDouble(dBaseClock) < 140 && (int)Convert.ToDouble(fsb) < 140)
                    bChange100 = false;
                else if ((int)Convert.ToDouble(dBaseClock) >= 140 && (int)Convert.ToDouble(fsb) >= 140)
                    bChange100 = false;
            }

            // The BIOS item keeps one decimal, so 105.7 stays 105.7, while the live path truncates
            // it to 105.
            if (bChange100)
            {
                SetBIOS("CPU Base Clock (MHz)", fsb.ToString("0.0"),"");
            }
            else
                Class_PELRAVELClockService.SetClockValue((int)Convert.ToDouble(fsb));
            return bChange100;
        }

        /// <summary>
        /// Set CPU Mutilper
        /// </summary>
        /// <param name="value"></param>
        public override void setCPUMutilper(float value, Boolean SetByBios = false)
        {
            Class_MSICPUService.setCPUMutilper( value,  SetByBios);
        }

        public override void setCoreCPUMutilper(List<float> ratio)
        {
            // Both ratio setters pass the cached m_CoreNo, so getCPUCoreAndThreadNumber must have
            // run first.
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }

        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }

        /// <summary>
        /// 取風扇轉速
        /// </summary>
        /// <returns></returns>
        public override int getCPUFan(bool bHWAction = false)
        {
            // The hardware read happens only when bHWAction is true and the fan's SystemInfor
            // label is non-empty. Each fan has its own register: 0xA0, 0xB0 and 0xC0 in the first
            // family, 0x16 and 0x18 in the hw1 family, and 0x16 in the hw3 family.
            if (bHWAction && SystemInfor((int)FanTable.CPUFan) != "") m_CPUFan = Class_PELRAVELSuperIOService.hw_GetFanSpeed(0xa0);
            return m_CPUFan == 0xFFFF ? 0 : m_CPUFan;
        }
        public override int getSYSFan1(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((int)FanTable.SYSFan1) != "") m_SYSFan1 = Class_PELRAVELSuperIOService.hw_GetFanSpeed(0xB0);
            return m_SYSFan1 == 0xFFFF ? 0 : m_SYSFan1;
        }

        public override int getSYSFan2(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((int)FanTable.SYSFan2) != "") m_SYSFan2 = Class_PELRAVELSuperIOService.hw_GetFanSpeed(0xC0);
            return m_SYSFan2 == 0xFFFF ? 0 : m_SYSFan2;
        }

        public override int getSYSFan3(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((int)FanTable.SYSFan3) != "") m_SYSFan3 = Class_PELRAVELSuperIOService.hw1_GetFanSpeed(0x16);
            return m_SYSFan3 == 0xFFFF ? 0 : m_SYSFan3;
        }

        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((int)FanTable.SYSFan4) != "") m_SYSFan4 = Class_PELRAVELSuperIOService.hw1_GetFanSpeed(0x18);
            return m_SYSFan4 == 0xFFFF ? 0 : m_SYSFan4;
        }

        public override int getSYSFan5(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((int)FanTable.SYSFan5) != "") m_SYSFan5 = Class_PELRAVELSuperIOService.hw3_GetFanSpeed(0x16);
            return m_SYSFan5 == 0xFFFF ? 0 : m_SYSFan5;
        }


        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // pos1 is reset to 0 and is set only by a hardware read: to the reading's index in its
            // list, or to -1 when the reading is not in the list. The result is the chosen cached
            // value divided by VOLT_UNIT. Unknown Vol values return 0.
            pos1 = 0;
            float fVol = (float)0;
            byte smbVal = (byte)0;
            switch (Vol)
            {
                case (int)VoltTable.GPUVol: //VOLT_GPU
                    if (bHWAction && SystemInfor((int)VoltTable.GPUVol) != "")
                    {
                        int ratio = 0;
                        // The ratio is read from a fixed memory address. After the final division
                        // the result is ratio × clock / 2, so ratio 13 at clock 100 gives 650. A
                        // zero clock reading falls back to 100, and getCPUClock is queried twice,
                        // once to test and once for the value.
                        ratio = Class_PELRAVELCommService.readMemory(0xFED15949);
                        double hclk = getCPUClock(true) == 0 ? (double)100.000 : getCPUClock(false);//some error when enter bios.(for se12)
                        m_GPUFrequency = (float)(ratio * (float)((double)hclk / (double)2) * 100000);
                    }
                    fVol = m_GPUFrequency; // GPU
                    break;
                case (int)VoltTable.Vol1: //VOLT_CPU
                    if (bHWAction && SystemInfor((int)VoltTable.Vol1) != "")
                    {
                        // Core voltage is VID (0 here) plus the regulator offset. pos1 is found
                        // only if that sum matches a vt.Vol1 entry exactly.
                        m_Vol1 = getVCoreVID() + getVCoreOffset();
                        pos1 = vt.Vol1.IndexOf(m_Vol1);
                    }
                    fVol = m_Vol1; // CPU
                    break;
                case (int)VoltTable.Vol2: //VOLT_SA
                    if (bHWAction && SystemInfor((int)VoltTable.Vol2) != "")
                    {
                        // The second voltage comes as a value from the regulator helper at
                        // VOL2_SLV, not as an SMBus code, so it is looked up directly in vt.Vol2.
                        m_Vol2 = uP1618.getGPUVoltage((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV);
                        pos1 = vt.Vol2.IndexOf(m_Vol2);
                    }
                    fVol = m_Vol2; // SA
                    break;
                case (int)VoltTable.Vol3: //VOLT_DRAM
                    if (bHWAction && SystemInfor((int)VoltTable.Vol3) != "")
                    {
                        // The address literal 40 is 0x28, the same as VOL3_SLV, and register 3
                        // matches VOL3_PORT. Code 0x40 is not in the code list, so a read of 0x40
                        // is folded onto 0x00; both end at index 6, which holds 150000 (shown as
                        // 1.5). A code missing from the list leaves pos1 at -1 and m_Vol3
                        // unchanged.
                        smbVal = Convert.ToByte(Class_MSISMBService.ByteRead(40, 3));
                        if (smbVal == 0x40) smbVal = 0x00;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(smbVal);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count()) m_Vol3 = vt.Vol3[pos1];
                    }
                    fVol = m_Vol3; // DRAM
                    break;
                case (int)VoltTable.Vol4: //VOLT_DRAM2
                    if (bHWAction && SystemInfor((int)VoltTable.Vol4) != "")
                    {
                        // Same decoding as Vol3 at VOL4_SLV. The Vol4 lists are built with the
                        // same formula, so a given code yields the same value.
                        smbVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 3));
                        if (smbVal == 0x40) smbVal = 0x00;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(smbVal);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count()) m_Vol4 = vt.Vol4[pos1];
                    }
                    fVol = m_Vol4; // DRAM CH_C/D
                    break;
                case (int)VoltTable.Vol5: //VOLT_CPU_IO
                    if (bHWAction && SystemInfor((int)VoltTable.Vol5) != "")
                    {
                        // Code 0x00 sits at index 2, after 0x42 and 0x41, and maps to 105000, or
                        // 100000 when bIvyBridge_E is set.
                        smbVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, 3));
                        if (smbVal == 0x40) smbVal = 0x00;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(smbVal);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count()) m_Vol5 = vt.Vol5[pos1];
                    }
                    fVol = m_Vol5; // CPU I/O
                    break;
                case (int)VoltTable.Vol6: //VOLT_PLL
                    if (bHWAction && SystemInfor((int)VoltTable.Vol6) != "")
                    {
                        // Code 0x00 sits at index 4, after 0x44 down to 0x41, and maps to 180000.
                        smbVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, 3));
                        if (smbVal == 0x40) smbVal = 0x00;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(smbVal);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count()) m_Vol6 = vt.Vol6[pos1];
                    }
                    fVol = m_Vol6; // PLL
                    break;
                case (int)VoltTable.DDRRef: //VOLT_DDR_REF1_A
                    if (bHWAction && SystemInfor((int)VoltTable.DDRRef) != "")
                    {
                        // Reference voltages use register 1 or 2 on shared addresses: REFVOL1 and
                        // REFVOL2 are both 0x26 and differ only in this number. Code 0x00 maps to
                        // 75000 in the DDRRef list, at index 63, because that list starts at code
                        // 0x3F.
                        smbVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, 1));
                        if (smbVal == 0x40) smbVal = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(smbVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol1 = vt.DDRRef[pos1];
                    }
                    fVol = m_RefVol1; //VOLT_DDR_REF1_A
                    break;

                case (int)VoltTable.DDRRef2: //VOLT_DDR_REF1_B
                    if (bHWAction && SystemInfor((int)VoltTable.DDRRef2) != "")
                    {
                        // Register 2 on the same address 0x26 selects the second reference
                        // voltage, decoded through its own DDRRef2 lists.
                        smbVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, 2));
                        if (smbVal == 0x40) smbVal = 0x00;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(smbVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count()) m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    fVol = m_RefVol2; //VOLT_DDR_REF1_B
                    break;
                case (int)VoltTable.DDRRef3: //VOLT_DDR_REF2_A
                    if (bHWAction && SystemInfor((int)VoltTable.DDRRef3) != "")
                    {
                        smbVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, 1));
                        if (smbVal == 0x40) smbVal = 0x00;
                        pos1 = vt.DDRRef3ToSMBVal.IndexOf(smbVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef3.Count()) m_RefVol3 = vt.DDRRef3[pos1];
                    }
                    fVol = m_RefVol3; //VOLT_DDR_REF2_A
                    break;
                case (int)VoltTable.DDRRef4: //VOLT_DDR_REF2_B
                    if (bHWAction && SystemInfor((int)VoltTable.DDRRef4) != "")
                    {
                        smbVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, 2));
                        if (smbVal == 0x40) smbVal = 0x00;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(smbVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count()) m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    fVol = m_RefVol4; //VOLT_DDR_REF2_B
                    break;
                case (int)VoltTable.DDRRef5: //VOLT_DDR_REF3_A
                    if (bHWAction && SystemInfor((int)VoltTable.DDRRef5) != "")
                    {
                        smbVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, 1));
                        if (smbVal == 0x40) smbVal = 0x00;
                        pos1 = vt.DDRRef5ToSMBVal.IndexOf(smbVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count()) m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    fVol = m_RefVol5; //VOLT_DDR_REF3_A
                    break;
                case (int)VoltTable.DDRRef6: //VOLT_DDR_REF3_B
                    if (bHWAction && SystemInfor((int)VoltTable.DDRRef6) != "")
                    {
                        smbVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, 2));
                        if (smbVal == 0x40) smbVal = 0x00;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(smbVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count()) m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    fVol = m_RefVol6; //VOLT_DDR_REF3_B
                    break;
                case (int)VoltTable.DDRRef7: //VOLT_DDR_REF4_A
                    if (bHWAction && SystemInfor((int)VoltTable.DDRRef6) != "")
                    {
                        smbVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, 1));
                        if (smbVal == 0x40) smbVal = 0x00;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(smbVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count()) m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    fVol = m_RefVol7; //VOLT_DDR_REF4_A
                    break;
                case (int)VoltTable.DDRRef8: //VOLT_DDR_REF4_B
                    if (bHWAction && SystemInfor((int)VoltTable.DDRRef6) != "")
                    {
                        smbVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, 2));
                        if (smbVal == 0x40) smbVal = 0x00;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(smbVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count()) m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    fVol = m_RefVol8; //VOLT_DDR_REF4_B
                    break;
                case (int)VoltTable.DDRRef9: //VOLT_DDR_REF5
                    if (bHWAction && SystemInfor((int)VoltTable.DDRRef6) != "")
                    {
                        // This list is built by buildRefVolTable9 with its own range, so code 0x00
                        // maps to 110000 at index 2 here, not to 75000.
                        smbVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, 1));
                        if (smbVal == 0x40) smbVal = 0x00;
                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(smbVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count()) m_RefVol9 = vt.DDRRef9[pos1];
                    }
                    fVol = m_RefVol9; //VOLT_DDR_REF5
                    break;
                case (int)VoltTable.DDRRef10: //VOLT_DDR_REF6
                    if (bHWAction && SystemInfor((int)VoltTable.DDRRef6) != "")
                    {
                        smbVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, 2));
                        if (smbVal == 0x40) smbVal = 0x00;
                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(smbVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count()) m_RefVol10 = vt.DDRRef10[pos1];
                    }
                    fVol = m_RefVol10; //VOLT_DDR_REF6
                    break;
                case (int)VoltTable.VolSensor1:
                    if (bHWAction && SystemInfor((int)VoltTable.VolSensor1) != "")
                    {
                        // Hardware monitor readings are scaled by 100 and then divided by
                        // VOLT_UNIT, a net division by 1000: a stored 1050 returns 1.05.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetVolt(0x26);
                    }
                    fVol = m_HWVol1 * 100; // SA
                    break;
                case (int)VoltTable.VolSensor2:
                    if (bHWAction && SystemInfor((int)VoltTable.VolSensor2) != "")
                    {
                        // Sensors 2, 3 and 6 are doubled when stored, so a raw 750 on this sensor
                        // returns 1.5.
                        m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetVolt(0x25) * 2; // DDR CH_A/B
                    }
                    fVol = m_HWVol2 * 100;
                    break;
                case (int)VoltTable.VolSensor3:
                    if (bHWAction && SystemInfor((int)VoltTable.VolSensor3) != "")
                    {
                        m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetVolt(0x22) * 2; // DDR CH_C/D
                    }
                    fVol = m_HWVol3 * 100;
                    break;
                case (int)VoltTable.VolSensor4:
                    if (bHWAction && SystemInfor((int)VoltTable.VolSensor4) != "")
                    {
                        m_HWVol4 = Class_PELRAVELSuperIOService.hw1_GetVINVoltage(0x11); // VIN1 - PCH +1.05V
                    }
                    fVol = m_HWVol4 * 100;
                    break;
                case (int)VoltTable.VolSensor5:
                    if (bHWAction && SystemInfor((int)VoltTable.VolSensor5) != "")
                    {
                        m_HWVol5 = Class_PELRAVELSuperIOService.hw1_GetVINVoltage(0x12); // VIN2 - CPU IO +1.05V
                    }
                    fVol = m_HWVol5 * 100;
                    break;
                case (int)VoltTable.VolSensor6:
                    if (bHWAction && SystemInfor((int)VoltTable.VolSensor6) != "")
                    {
                        m_HWVol6 = Class_PELRAVELSuperIOService.hw1_GetVINVoltage(0x13) * 2;// VIN3 - PLL
                    }
                    fVol = m_HWVol6 * 100;
                    break;
            }
            // Every branch leaves its value in list units, so one division serves all of them:
            // m_Vol3 of 150000 returns 1.5.
            return fVol / VOLT_UNIT;
        }

        public override double getVolDefault(int Vol)
        {

            // Returns the list position of the default choice as a double. -1 means the list does
            // not contain the default, or Vol is not handled.
            double dDefault = -1;
            switch (Vol)
            {
					case (int)VoltTable.Multiplier:
                int CPUmultiMax = 0;
                int CPUmultiMin = 0;
                // The default is the position of the CPU's maximum non-turbo ratio in the
                // Multiplier list; a ratio missing from the list gives -1.
                Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref CPUmultiMax, ref CPUmultiMin);
                dDefault = vt.Multiplier.IndexOf((float)CPUmultiMax);
                break;
					case (int)VoltTable.Vol1:
                // The default is 120000 (shown "1.2000"), or the Auto entry -1 when the list
                // starts with a negative value. Either one is then looked up by position.
                long Vol1Default = 120000; //1.2
                    if (vt.Vol1[0] < 0) 
                        Vol1Default = -1;
                    dDefault = vt.Vol1.IndexOf(Vol1Default);
                    break;
					case (int)VoltTable.Vol2:
                // Position of the first entry, so 0 for any non-empty list; an empty list throws.
                dDefault = vt.Vol2.IndexOf(vt.Vol2[0]);
                break;
					case (int)VoltTable.Vol3:
                // For the code-based lists the default is the position of code 0x00: 6 for Vol3
                // and Vol4 (150000), 2 for Vol5, 4 for Vol6, 63 for DDRRef to DDRRef8, 2 for
                // DDRRef9 and 3 for DDRRef10.
                dDefault = vt.Vol3ToSMBVal.IndexOf(0);
					break;
					case (int)VoltTable.Vol4:
					    dDefault = vt.Vol4ToSMBVal.IndexOf(0);
					break;
					case (int)VoltTable.Vol5:
					    dDefault = vt.Vol5ToSMBVal.IndexOf(0);
					break;
					case (int)VoltTable.Vol6:
					    dDefault = vt.Vol6ToSMBVal.IndexOf(0);
					break;
					case (int)VoltTable.DDRRef:
					    dDefault = vt.DDRRefToSMBVal.IndexOf(0);
					break;
					case (int)VoltTable.DDRRef2:
					    dDefault = vt.DDRRef2ToSMBVal.IndexOf(0);
					break;
					case (int)VoltTable.DDRRef3:
					    dDefault = vt.DDRRef3ToSMBVal.IndexOf(0);
					break;
					case (int)VoltTable.DDRRef4:
					    dDefault = vt.DDRRef4ToSMBVal.IndexOf(0);
					break;
					case (int)VoltTable.DDRRef5:
					    dDefault = vt.DDRRef5ToSMBVal.IndexOf(0);
					break;
					case (int)VoltTable.DDRRef6:
					    dDefault = vt.DDRRef6ToSMBVal.IndexOf(0);
					break;
					case (int)VoltTable.DDRRef7:
					    dDefault = vt.DDRRef7ToSMBVal.IndexOf(0);
					break;
					case (int)VoltTable.DDRRef8:
					    dDefault = vt.DDRRef8ToSMBVal.IndexOf(0);
					break;
					case (int)VoltTable.DDRRef9:
					    dDefault = vt.DDRRef9ToSMBVal.IndexOf(0);
					break;
					case (int)VoltTable.DDRRef10:
					    dDefault = vt.DDRRef10ToSMBVal.IndexOf(0);
					break;
					default:
                break;
            }
            return dDefault;
        }

        public override Boolean IsWarningLevel(int pos, int Vtype)
        {
            // Looks up the value at pos in the matching list and warns when it is above the upper
            // threshold: for Vol3, position 22 (174000) is above 173500 and warns, while position
            // 21 (172500) does not. pos must be a valid index or the indexer throws. FSB and any
            // unlisted type return false.
            Boolean bWarning = false;
            switch (Vtype)
            {
					case (int)VoltTable.FSB:
                break;
					case (int)VoltTable.Vol1:
                if ((vt.Vol1[pos] > (long)VOLTAGE_THRESHOLD.Vol1_Upper) || (vt.Vol1[pos] < 0 && vt.Vol1[pos] > 0)) 
                    bWarning = true;
                break;
					case (int)VoltTable.Vol2:
                if ((vt.Vol2[pos] > (long)VOLTAGE_THRESHOLD.Vol2_Upper) ||
                    (vt.Vol2[pos] < 0 && vt.Vol2[pos] > 0)) 
                    bWarning = true;
                break;
					case (int)VoltTable.Vol3:
                if ((vt.Vol3[pos] > (long)VOLTAGE_THRESHOLD.Vol3_Upper) ||
                    (vt.Vol3[pos] < 0 && vt.Vol3[pos] > 0)) 
                    bWarning = true;
                break;
					case (int)VoltTable.Vol4:
                if ((vt.Vol4[pos] > (long)VOLTAGE_THRESHOLD.Vol4_Upper) ||
                    (vt.Vol4[pos] < 0 && vt.Vol4[pos] > 0)) 
                    bWarning = true;
                break;
					case (int)VoltTable.Vol5:
                if ((vt.Vol5[pos] > (long)VOLTAGE_THRESHOLD.Vol5_Upper) ||
                    (vt.Vol5[pos] < 0 && vt.Vol5[pos] > 0))
                    bWarning = true;
                break;
					case (int)VoltTable.Vol6:
                if ((vt.Vol6[pos] > (long)VOLTAGE_THRESHOLD.Vol6_Upper) ||
                    (vt.Vol6[pos] < 0 && vt.Vol6[pos] > 0))
                    bWarning = true;
                break;
					case (int)VoltTable.DDRRef:
					case (int)VoltTable.DDRRef2:
					case (int)VoltTable.DDRRef3:
					case (int)VoltTable.DDRRef4:
					case (int)VoltTable.DDRRef5:
					case (int)VoltTable.DDRRef6:
					case (int)VoltTable.DDRRef7:
					case (int)VoltTable.DDRRef8:
                // All eight reference cases read vt.DDRRef and compare it with RefVol_Upper,
                // 80000. A negative entry also warns.
                if ((vt.DDRRef[pos] > (long)VOLTAGE_THRESHOLD.RefVol_Upper) ||
                    (vt.DDRRef[pos] < 0))
                    bWarning = true;
                break;
            }
            return bWarning;
        }

        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                // The bounds are the positions of 95 and 110 in the FSB list, falling back to the
                // first and last entry when a value is absent.
                case (int)VoltTable.FSB:
                    minIndex = (vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1) ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = (vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1) ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count() - 1;
                    break;
                case (int)VoltTable.Vol1:
                    {
                        // Ordering by distance picks the value nearest the upper threshold, and
                        // because LINQ ordering is stable the earlier entry wins a tie. For Vol3,
                        // 174000 is 500 from 173500 and beats 172500 at 1000, so maxIndex is 22.
                        // First throws on an empty list; minIndex is always 0 for voltages.
                        long tmpMax = (from p in vt.Vol1 orderby GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p) select p).First();
                        if (vt.Vol1.IndexOf(tmpMax) > -1)
                            maxIndex = vt.Vol1.IndexOf(tmpMax);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)VoltTable.Vol2:
                    {
                        long tmpMax = (from p in vt.Vol2 orderby GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p) select p).First();
                        if (vt.Vol2.IndexOf(tmpMax) > -1)
                            maxIndex = vt.Vol2.IndexOf(tmpMax);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)VoltTable.Vol3:
                    {
                        long tmpMax = (from p in vt.Vol3 orderby GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p) select p).First();
                        if (vt.Vol3.IndexOf(tmpMax) > -1)
                            maxIndex = vt.Vol3.IndexOf(tmpMax);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)VoltTable.Vol4:
                    {
                        long tmpMax = (from p in vt.Vol4 orderby GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p) select p).First();
                        if (vt.Vol4.IndexOf(tmpMax) > -1)
                            maxIndex = vt.Vol4.IndexOf(tmpMax);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)VoltTable.Vol5:
                    {
                        long tmpMax = (from p in vt.Vol5 orderby GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p) select p).First();
                        if (vt.Vol5.IndexOf(tmpMax) > -1)
                            maxIndex = vt.Vol5.IndexOf(tmpMax);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)VoltTable.Vol6:
                    {
                        long tmpMax = (from p in vt.Vol6 orderby GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p) select p).First();
                        if (vt.Vol6.IndexOf(tmpMax) > -1)
                            maxIndex = vt.Vol6.IndexOf(tmpMax);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)VoltTable.DDRRef:
                case (int)VoltTable.DDRRef2:
                case (int)VoltTable.DDRRef3:
                case (int)VoltTable.DDRRef4:
                case (int)VoltTable.DDRRef5:
                case (int)VoltTable.DDRRef6:
                case (int)VoltTable.DDRRef7:
                case (int)VoltTable.DDRRef8:
                    {
                        long tmpMax = (from p in vt.DDRRef orderby GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p) select p).First();
                        if (vt.DDRRef.IndexOf(tmpMax) > -1)
                            maxIndex = vt.DDRRef.IndexOf(tmpMax);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
            }
        }

        private int GetVoltageDiscount(long a, long b)
        {
            // Absolute difference |a − b|, computed as the square root of the square: a = 173500
            // and b = 174000 give 500. Both values are cast to int first, and values of this size
            // square exactly in double.
            int c = (int)a - (int)b;
            double d = Math.Pow((double)c, 2);
            double e = Math.Sqrt(d);
            return (int)e;
        }

        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            // Each raw reading is divided by 1000 and then scaled: get33SensorVolt doubles it,
            // get5SensorVolt multiplies by 247/47 and get12SensorVolt by 220/20. Without bHWAction
            // the stored value is returned.
            if (bHWAction) m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(0x22) / 1000f;
            return m_GPUSensorVolt;
        }
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction) m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(0x21) / 1000f;
            return m_CPUSensorVolt;
        }
        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction) m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(0x27) / 1000f * 2f;
            return m_33SensorVolt;
        }
        public override float get5SensorVolt(bool bHWAction = false)
        {
            // A raw 1000 gives 1.0 × 247 / 47 ≈ 5.26; on the next method, a raw 1100 gives 1.1 ×
            // 11 = 12.1.
            if (bHWAction) m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(0x23) / 1000f * 247f / 47f;
            return m_5SensorVolt;
        }
        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction) m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(0x24) / 1000f * 220f / 20f;
            return m_12SensorVolt;
        }
        /// <summary>
        /// CPU Core Voltage Table Build
        /// </summary>
        private void buildVolTable1()
        {
            // The regulator helper fills the core voltage list itself, with no parallel code list,
            // so getVol and setVol1 work with the values directly.
            uP1618.BuildVcoreTable(ref vt.Vol1, false, 0x00);
        }

        /// <summary>
        /// Build GPU Voltage Table
        /// </summary>
        private void buildVolTable2()
        {
            // Filled by the regulator helper in the same way, with no code list; setVol passes the
            // chosen value to the helper.
            uP1618.BuildGPUVoltageTable(ref vt.Vol2, 0x0000, 0x00);
        }

        private void buildVolTable3() //CHA_AB
        {
            // Builds two parallel lists, codes in Vol3ToSMBVal and values in Vol3, in ascending
            // value order. Codes 0x46 down to 0x41 give 105000 up to 142500 in steps of 7500. For
            // 0x45, |−1 × 37500 / −5| = 7500, giving 112500.
            for (Int32 j = 0x46; j >= 0x41; j--)
            {
                vt.Vol3ToSMBVal.Add((byte)j);
                vt.Vol3.Add((Int64)(105000 + Math.Abs((j - 0x46) * 37500L / -5)));
            }

            // Codes 0x00 to 0x3F give 150000 + 1500 × code, up to 244500, for 70 entries in all
            // with code 0x00 at index 6. Code 0x10 lands at index 22 with 174000.
            for (Int32 j = 0x00; j <= 0x3f; j++)
            {
                vt.Vol3ToSMBVal.Add((byte)j);
                vt.Vol3.Add((Int64)(150000 + Math.Abs(j * 94500L / 63)));
            }
        }

        private void buildVolTable4() //CHC_CD
        {

            // Same formula as buildVolTable3, filling the Vol4 lists, so the two DDR channel pairs
            // offer identical choices.
            for (Int32 j = 0x46; j >= 0x41; j--)
            {
                vt.Vol4ToSMBVal.Add((byte)j);
                vt.Vol4.Add((Int64)(105000 + Math.Abs((j - 0x46) * 37500L / -5)));
            }

            for (Int32 j = 0x00; j <= 0x3f; j++)
            {
                vt.Vol4ToSMBVal.Add((byte)j);
                vt.Vol4.Add((Int64)(150000 + Math.Abs(j * 94500L / 63)));
            }
        }

        private void buildVolTable5()
        {
            // The four bounds shift down by 5000 when bIvyBridge_E is set. Codes 0x42 and 0x41
            // give 85000 and 95000 (80000 and 90000). Codes 0x00 to 0x20 then give min + code ×
            // 64000 / 32, which is 2000 per step, from 105000 to 169000 (100000 to 164000), for 35
            // entries.
            long max = bIvyBridge_E ? 80000 : 85000;
            long step = bIvyBridge_E ? 90000 : 95000;
            long min = bIvyBridge_E ? VOLT_UNIT : 105000;
            long last = bIvyBridge_E ? 164000 : 169000;


            for (Int32 j = 0x42; j >= 0x41; j--)
            {
                vt.Vol5ToSMBVal.Add((byte)j);
                // (j − 0x42) × (step − max) / −1 is 0 for 0x42, and step − max = 10000 for 0x41.
                vt.Vol5.Add((Int64)(max + Math.Abs((j - 0x42) * (step - max) / -1)));
            }

            for (Int32 j = 0x00; j <= 0x20; j++)
            {
                vt.Vol5ToSMBVal.Add((byte)j);
                vt.Vol5.Add((Int64)(min + Math.Abs(j * (last - min) / 32)));
            }
        }
        private void buildVolTable6() 
        {                

            // Codes 0x44 down to 0x41 give 140000 to 170000 in steps of 10000. Codes 0x00 to 0x23
            // then give 180000 + 2000 × code, up to 250000, for 40 entries with code 0x00 at index
            // 4.
            for (Int32 j = 0x44; j >= 0x41; j--)
            {
                vt.Vol6ToSMBVal.Add((byte)j);
                vt.Vol6.Add((Int64)(140000 + Math.Abs((j - 0x44) * 30000L / -3)));
            }

            for (Int32 j = 0x00; j <= 0x23; j++)
            {
                vt.Vol6ToSMBVal.Add((byte)j);
                vt.Vol6.Add((Int64)(180000 + Math.Abs(j * 70000L / 35)));
            }
        }

        private void buildTable(int Vol)
        {
            // Fills one option list per VoltTable value. Lists guarded by SystemInfor are built
            // only when that voltage has a label. Every case appends, so running a case twice
            // duplicates its list. The constructor calls this method from Parallel.For, so
            // different cases can run at the same time on different threads.
            switch (Vol)
            {
					case (int)VoltTable.GPURatio:
                    CPU.BuildGPURatioTable(ref vt.GPURatio);
					break;
					case (int)VoltTable.PllOverride:
					vt.PLLOverride.Add("Auto");
					vt.PLLOverride.Add("Disabled");
					vt.PLLOverride.Add("Enabled");
					break;
					case (int)VoltTable.Multiplier:
                     // SystemInfor(129) matches no case and returns an empty string, so the second
                     // argument is false.
                     CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor(129).ToUpper() == "Z68");
					break;
					case (int)VoltTable.FSB:
                    CPU.BuildFSBTable(ref vt.FSB);
					break;
					case (int)VoltTable.Vol1:
                    if (SystemInfor((int)VoltTable.Vol1) != "")
                        buildVolTable1();
					break;
					case (int)VoltTable.Vol2:
                    if (SystemInfor((int)VoltTable.Vol2) != "")
					    buildVolTable2();
					break;
					case (int)VoltTable.Vol3:
                    if (SystemInfor((int)VoltTable.Vol3) != "")
					    buildVolTable3();
					break;                              
					case (int)VoltTable.Vol4:           
                    if (SystemInfor((int)VoltTable.Vol4) != "")
					    buildVolTable4();
					break;                              
					case (int)VoltTable.Vol5:           
                    if (SystemInfor((int)VoltTable.Vol5) != "")
					    buildVolTable5();
					break;                              
					case (int)VoltTable.Vol6:           
                    if (SystemInfor((int)VoltTable.Vol6) != "")
					    buildVolTable6();
					break;                              
					case (int)VoltTable.DDRRef:           
                    if (SystemInfor((int)VoltTable.DDRRef) != "")
					    buildRefVolTable1();
					break;                              
					case (int)VoltTable.DDRRef2:           
                    if (SystemInfor((int)VoltTable.DDRRef2) != "")
					    buildRefVolTable2();
					break;                              
					case (int)VoltTable.DDRRef3:           
                    if (SystemInfor((int)VoltTable.DDRRef3) != "")
					    buildRefVolTable3();
					break;                              
					case (int)VoltTable.DDRRef4:  
                    if (SystemInfor((int)VoltTable.DDRRef4) != "")
					    buildRefVolTable4();
					break;                              
					case (int)VoltTable.DDRRef5:
                    if (SystemInfor((int)VoltTable.DDRRef5) != "")
					    buildRefVolTable5();
					break;                              
					case (int)VoltTable.DDRRef6:
                    if (SystemInfor((int)VoltTable.DDRRef6) != "")
					    buildRefVolTable6();
					break;                              
					case (int)VoltTable.DDRRef7:
                    if (SystemInfor((int)VoltTable.DDRRef7) != "")
					    buildRefVolTable7();
					break;                              
					case (int)VoltTable.DDRRef8:
                    if (SystemInfor((int)VoltTable.DDRRef8) != "")
					    buildRefVolTable8();
					break;
					case (int)VoltTable.DDRRef9:
                    if (SystemInfor((int)VoltTable.DDRRef9) != "")
					    buildRefVolTable9();
					break;
					case (int)VoltTable.DDRRef10:
                    if (SystemInfor((int)VoltTable.DDRRef10) != "")
					    buildRefVolTable10();
					break;
					// Phase1 gets its own Auto and Disable list, which getVolCount copies for the
					// Phase1 entry.
					case (int)VoltTable.Phase1:
					csPhase1.Add("Auto");
					csPhase1.Add("Disable");
					break;
					// csPhase2To6 serves Phase2 to Phase6. Position 0 is Auto and position 1 is
					// Disable, and this is the index getPhase takes from the upper nibble of a
					// phase code.
					case (int)VoltTable.Phase2:
					csPhase2To6.Add("Auto");
					csPhase2To6.Add("Disable");
					break;
					case (int)VoltTable.CPUFanThreshold:
                    string value;
                    // Gives 50 entries, from "100 rpm" to "5000 rpm" in steps of 100 rpm.
                    for (int i = 1; i <= 50; i++)
                    {
                        value = (i * 100) + " rpm";
                        csFanThreshold.Add(value);
                    }
					break;
					case (int)VoltTable.CPUFanControl:
					// Duty steps in the order FanControlPosToValue assumes: position 0 is 100 and
					// position 3 is 25.
					csFanCtl.Add("100");
					csFanCtl.Add("75");
					csFanCtl.Add("50");
					csFanCtl.Add("25");
					break;
					case (int)VoltTable.BusFreq: // 2 fixed item
					case (int)VoltTable.DDRRefVolt:   // 13
					case (int)VoltTable.TurboMode:  // 24
					case (int)VoltTable.CPUC3State: //25
					case (int)VoltTable.CPUC6State: //26
					case (int)VoltTable.CPUC7State: //27
					case (int)VoltTable.CIState:    //28
					case (int)VoltTable.ClockMode: //29
					default:
					break;
			}
		}
		
        private void buildRefVolTable1()
        {
			// Codes 0x3F down to 0x00 give 43500 + 500 × (0x3F − code), so 43500 at 0x3F and 75000
			// at 0x00, with code 0x00 at index 63.
			int j;

			for( j  = 0x3f ; j >= 0x00 ; j--)
			{
				vt.DDRRefToSMBVal.Add((byte)j);
				vt.DDRRef.Add((Int64)(43500 + Math.Abs((j - 0x3f) * 31500L / -63)));
			}
			
			// Codes 0x41 to 0x50 continue at 77500 + 2500 × (code − 0x41), up to 115000, for 80
			// entries in all. Code 0x40 is absent, and getVol folds a read of 0x40 onto 0x00.
			for (j = 0x41; j <= 0x50; j++)
			{
				vt.DDRRefToSMBVal.Add((byte)j);
				vt.DDRRef.Add((Int64)(77500 + Math.Abs((j - 0x41) * 37500L / 15)));
			}
        }
		
        private void buildRefVolTable2()
        {
            // Same two ranges as buildRefVolTable1, filling the DDRRef2 lists.
            int j;

            for (j = 0x3f; j >= 0x00; j-- )
            {
                vt.DDRRef2ToSMBVal.Add((byte)j);
                vt.DDRRef2.Add((Int64)(43500 + Math.Abs((j - 0x3f) * 31500L / -63)));
            }

            for (j = 0x41; j <= 0x50; j++ )
            {
                vt.DDRRef2ToSMBVal.Add((byte)j);
                vt.DDRRef2.Add((Int64)(77500 + Math.Abs((j - 0x41) * 37500L / 15)));
            }
        }
		
        private void buildRefVolTable3()
        {
			// Same ranges again, for the DDRRef3 lists.
			int j;

			for( j  = 0x3f ; j >= 0x00 ; j--)
			{
				vt.DDRRef3ToSMBVal.Add((byte)j);
				vt.DDRRef3.Add((Int64)(43500 + Math.Abs((j - 0x3f) * 31500L / -63)));
			}
			
			for (j = 0x41; j <= 0x50; j++)
			{
				vt.DDRRef3ToSMBVal.Add((byte)j);
				vt.DDRRef3.Add((Int64)(77500 + Math.Abs((j - 0x41) * 37500L / 15)));
			}
        }
		
        private void buildRefVolTable4()
        {
			// Same ranges again, for the DDRRef4 lists.
			int j;

			for( j  = 0x3f ; j >= 0x00 ; j--)
			{
				vt.DDRRef4ToSMBVal.Add((byte)j);
				vt.DDRRef4.Add((Int64)(43500 + Math.Abs((j - 0x3f) * 31500L / -63)));
			}
			
			for (j = 0x41; j <= 0x50; j++)
			{
				vt.DDRRef4ToSMBVal.Add((byte)j);
				vt.DDRRef4.Add((Int64)(77500 + Math.Abs((j - 0x41) * 37500L / 15)));
			}
        }
		
        private void buildRefVolTable5()
        {
			// Same ranges again, for the DDRRef5 lists.
			int j;

			for( j  = 0x3f ; j >= 0x00 ; j--)
			{
				vt.DDRRef5ToSMBVal.Add((byte)j);
				vt.DDRRef5.Add((Int64)(43500 + Math.Abs((j - 0x3f) * 31500L / -63)));
			}
			
			for (j = 0x41; j <= 0x50; j++)
			{
				vt.DDRRef5ToSMBVal.Add((byte)j);
				vt.DDRRef5.Add((Int64)(77500 + Math.Abs((j - 0x41) * 37500L / 15)));
			}
        }
		
        private void buildRefVolTable6()
        {
			// Same ranges again, for the DDRRef6 lists.
			int j;

			for( j  = 0x3f ; j >= 0x00 ; j--)
			{
				vt.DDRRef6ToSMBVal.Add((byte)j);
				vt.DDRRef6.Add((Int64)(43500 + Math.Abs((j - 0x3f) * 31500L / -63)));
			}
			
			for (j = 0x41; j <= 0x50; j++)
			{
				vt.DDRRef6ToSMBVal.Add((byte)j);
				vt.DDRRef6.Add((Int64)(77500 + Math.Abs((j - 0x41) * 37500L / 15)));
			}
        }
		
        private void buildRefVolTable7()
        {
			// Same ranges again, for the DDRRef7 lists.
			int j;

			for( j  = 0x3f ; j >= 0x00 ; j--)
			{
				vt.DDRRef7ToSMBVal.Add((byte)j);
				vt.DDRRef7.Add((Int64)(43500 + Math.Abs((j - 0x3f) * 31500L / -63)));
			}
			
			for (j = 0x41; j <= 0x50; j++)
			{
				vt.DDRRef7ToSMBVal.Add((byte)j);
				vt.DDRRef7.Add((Int64)(77500 + Math.Abs((j - 0x41) * 37500L / 15)));
			}
        }
		
        private void buildRefVolTable8()
        {
			// Same ranges again, for the DDRRef8 lists. IsWarningLevel and getWarningLevel judge
			// all eight through vt.DDRRef, which relies on these lists matching.
			int j;

			for( j  = 0x3f ; j >= 0x00 ; j--)
			{
				vt.DDRRef8ToSMBVal.Add((byte)j);
				vt.DDRRef8.Add((Int64)(43500 + Math.Abs((j - 0x3f) * 31500L / -63)));
			}
			
			for (j = 0x41; j <= 0x50; j++)
			{
				vt.DDRRef8ToSMBVal.Add((byte)j);
				vt.DDRRef8.Add((Int64)(77500 + Math.Abs((j - 0x41) * 37500L / 15)));
			}
        }
		
        private void buildRefVolTable9()
        {
			// Codes 0x42 and 0x41 give 90000 and 100000. Codes 0x00 to 0x28 then give 110000 +
			// 2000 × code, up to 190000, for 43 entries with code 0x00 at index 2.
			int j;

			for( j  = 0x42 ; j >= 0x41 ; j--)
			{
				vt.DDRRef9ToSMBVal.Add((byte)j);
				vt.DDRRef9.Add((Int64)(90000 + Math.Abs((j - 0x42) * 10000L / -1)));
			}
			
			for (j = 0x00; j <= 0x28; j++)
			{
				vt.DDRRef9ToSMBVal.Add((byte)j);
				vt.DDRRef9.Add((Int64)(110000 + Math.Abs(j * 80000L / 40)));
			}
        }
		
        private void buildRefVolTable10()
        {
			// Codes 0x43 down to 0x41 give 120000, 130000 and 140000. Codes 0x00 to 0x14 then give
			// 150000 + 2000 × code, up to 190000, for 24 entries with code 0x00 at index 3.
			int j;

			for( j  = 0x43 ; j >= 0x41 ; j--)
			{
				vt.DDRRef10ToSMBVal.Add((byte)j);
				vt.DDRRef10.Add((Int64)(120000 + Math.Abs((j - 0x43) * 20000L / -2)));
			}
			
			for (j = 0x00; j <= 0x14; j++)
			{
				vt.DDRRef10ToSMBVal.Add((byte)j);
				vt.DDRRef10.Add((Int64)(150000 + Math.Abs(j * 40000L / 20)));
			}
        }
        public override int getIndexFromMBTable(int Type, Byte result)
        {
            int hPos = 0;
            return hPos;
        }

        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            // Returns one fan's fixed duty and passes its speed back through CPUFanSpeed,
            // whichever fan is chosen. The register is per fan: 0xA3, 0xB3 and 0xC3 in the first
            // family, 0x75 and 0x85 in hw1, and 0x75 in hw3. Unknown values return 0.
            int CPUFanControl = 0;
            switch (Fan)
            {
                case (int)FanTable.CPUFanControl:
                    CPUFanControl = Class_PELRAVELSuperIOService.hw_getFanControl(0xA3, ref CPUFanSpeed);
                    break;
                case (int)FanTable.SYSFan1Ctrl:
                    CPUFanControl = Class_PELRAVELSuperIOService.hw_getFanControl(0xB3, ref CPUFanSpeed);
                    break;
                case (int)FanTable.SYSFan2Ctrl:
                    CPUFanControl = Class_PELRAVELSuperIOService.hw_getFanControl(0xC3, ref CPUFanSpeed);
                    break;
                case (int)FanTable.SYSFan3Ctrl:
                    CPUFanControl = Class_PELRAVELSuperIOService.hw1_getFanControl(0x75, ref CPUFanSpeed);
                    break;
                case (int)FanTable.SYSFan4Ctrl:
                    CPUFanControl = Class_PELRAVELSuperIOService.hw1_getFanControl(0x85, ref CPUFanSpeed);
                    break;
                case (int)FanTable.SYSFan5Ctrl:
                    CPUFanControl = Class_PELRAVELSuperIOService.hw3_getFanControl(0x75, ref CPUFanSpeed);
                    break;
            }
            return CPUFanControl;
        }

        public override void getAutoFan(int FanControl, ref int MinSpeed, ref int MaxSpeed)
        {
            // Reads the minimum and maximum speed of one fan's manual setting. The last argument
            // is true only for system fan 5.
            switch (FanControl)
            {
                case (int)FanTable.CPUFanManualSpeed:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0xA3, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)FanTable.SYSFan1ManualSpeed:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0xB3, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)FanTable.SYSFan2ManualSpeed:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0xC3, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)FanTable.SYSFan3ManualSpeed:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0x75, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)FanTable.SYSFan4ManualSpeed:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0x85, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)FanTable.SYSFan5ManualSpeed:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0x75, ref MinSpeed, ref MaxSpeed, true);
                    break;
            }
        }

        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            // Returns saved defaults instead of live registers: DefaultValue indices 13 to 15 for
            // the first three fans, and hw1DefaultValue 0 and 1 for fans 3 and 4. Fan 5 and
            // unknown values return 0 and leave CPUFanSpeed untouched.
            int CPUFanControl = 0;
            switch (Fan)
            {
                case (int)FanTable.CPUFanControl:
                    CPUFanControl = DefaultValue[13];
                    break;
                case (int)FanTable.SYSFan1Ctrl:
                    CPUFanControl = DefaultValue[14];
                    break;
                case (int)FanTable.SYSFan2Ctrl:
                    CPUFanControl = DefaultValue[15];
                    break;
                case (int)FanTable.SYSFan3Ctrl:
                    CPUFanControl = hw1DefaultValue[0];
                    break;
                case (int)FanTable.SYSFan4Ctrl:
                    CPUFanControl = hw1DefaultValue[1];
                    break;
                case (int)FanTable.SYSFan5Ctrl:
                    break;
            }
            return CPUFanControl;
        }

        public override void setFanControl(int Fan, int pos)
        {
            // Puts one fan in fixed-duty mode by setting its two-bit field in mode register 0x96
            // to binary 11, then writing pos as the duty. Reading the register first keeps the
            // other fans' fields: 0x15 with the CPU fan set becomes 0x14 | 0x03 = 0x17. Fans 3 to
            // 5 only have their duty written.
            byte FanMode = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0x96);
            switch (Fan)
            {
                case (int)FanTable.CPUFanControl:
                    FanMode = (byte)(FanMode & 0xFC);
                    FanMode = (byte)(FanMode | 0x03);
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, FanMode);
                    Class_PELRAVELSuperIOService.hw_setFanControl(0xA3, pos);
                    break;
                case (int)FanTable.SYSFan1Ctrl:
                    FanMode = (byte)(FanMode & 0xF3);
                    FanMode = (byte)(FanMode | 0x0C);
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, FanMode);
                    Class_PELRAVELSuperIOService.hw_setFanControl(0xB3, pos);
                    break;
                case (int)FanTable.SYSFan2Ctrl:
                    FanMode = (byte)(FanMode & 0xCF);
                    FanMode = (byte)(FanMode | 0x30);
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, FanMode);
                    Class_PELRAVELSuperIOService.hw_setFanControl(0xC3, pos);
                    break;
                case (int)FanTable.SYSFan3Ctrl:
                    Class_PELRAVELSuperIOService.hw1_setFanControl(0x75, pos);
                    break;
                case (int)FanTable.SYSFan4Ctrl:
                    Class_PELRAVELSuperIOService.hw1_setFanControl(0x85, pos);
                    break;
                case (int)FanTable.SYSFan5Ctrl:
                    Class_PELRAVELSuperIOService.hw3_setFanControl(0x75, pos);
                    break;
            }
        }

        public override string FanControlPosToValue(int pos)
        {
            string value = "";
            // pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as csFanCtl.
            int i = pos * 25;
            i = 100 - i;
            // Positions past 3 are not limited: pos 4 gives "0 %" and pos 5 gives "-25 %".
            value = String.Format("{0}", i);
            value += " %";
            return value;
        }

        public override void getFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            // Reads one fan's temperature curve. For the first three fans, four separate registers
            // hold the minimum duty, maximum duty, low temperature and high temperature. Fans 3 to
            // 5 are read through the service's combined calls, which also fill values this method
            // does not return.
            int LowSpeed = 0;
            int MediumSpeed = 0;
            int MedTemp = 0;

            int HighDtemp = 0;
            int HighLtemp = 0;

            byte tmpFanMode;
            switch (FanControl)
            {
                case (int)FanTable.CPUFanCtrlMinDuty:
                    tmpFanMode = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xAE);
                    // Turns a duty byte from 0 to 255 into a whole percentage rounded to the
                    // nearest: 128 gives 128 / 255 × 100 = 50.2, so 50, and 255 gives 100.
                    MinSpeed = (int)(((tmpFanMode / 255f * 1000f) + 5f) / 10f);
                    tmpFanMode = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xAA);
                    MaxSpeed = (int)(((tmpFanMode / 255f * 1000f) + 5f) / 10f);
                    // Temperatures are returned as raw register bytes, without scaling.
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xA9);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xA6);
                    break;
                case (int)FanTable.SYSFan1CrtlMinDuty:
                    tmpFanMode = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xBE);
                    MinSpeed = (int)(((tmpFanMode / 255f * 1000f) + 5f) / 10f);
                    tmpFanMode = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xBB);
                    MaxSpeed = (int)(((tmpFanMode / 255f * 1000f) + 5f) / 10f);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xB9);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xB6);
                    break;
                case (int)FanTable.SYSFan2CrtlMinDuty:
                    tmpFanMode = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xCE);
                    MinSpeed = (int)(((tmpFanMode / 255f * 1000f) + 5f) / 10f);
                    tmpFanMode = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xCB);
                    MaxSpeed = (int)(((tmpFanMode / 255f * 1000f) + 5f) / 10f);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xC9);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xC6);
                    break;
                case (int)FanTable.SYSFan3CrtlHighTemper:
                    // HighTemp and LowTemp come back from the first call, and MaxSpeed and
                    // MinSpeed from the second as raw bytes, before the percent conversion below.
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl(0x75, ref HighTemp, ref HighDtemp, ref HighLtemp, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl(0x75, ref MaxSpeed, ref MediumSpeed, ref MedTemp, ref LowSpeed, ref MinSpeed);
                    MinSpeed = (int)(((MinSpeed / 255f * 1000f) + 5f) / 10f);
                    MaxSpeed = (int)(((MaxSpeed / 255f * 1000f) + 5f) / 10f);
                    break;
                case (int)FanTable.SYSFan4CrtlHighTemper:
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl(0x85, ref HighTemp, ref HighDtemp, ref HighLtemp, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl(0x85, ref MaxSpeed, ref MediumSpeed, ref MedTemp, ref LowSpeed, ref MinSpeed);
                    MinSpeed = (int)(((MinSpeed / 255f * 1000f) + 5f) / 10f);
                    MaxSpeed = (int)(((MaxSpeed / 255f * 1000f) + 5f) / 10f);
                    break;
                case (int)FanTable.SYSFan5CrtlHighTemper:
                    Class_PELRAVELSuperIOService.hw3_getFanTempControl(0x75, ref HighTemp, ref HighDtemp, ref HighLtemp, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw3_getFanSpeedControl(0x75, ref MaxSpeed, ref MediumSpeed, ref MedTemp, ref LowSpeed, ref MinSpeed);
                    MinSpeed = (int)(((MinSpeed / 255f * 1000f) + 5f) / 10f);
                    MaxSpeed = (int)(((MaxSpeed / 255f * 1000f) + 5f) / 10f);
                    break;
            }
        }

        public override void getDefaultFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            // Same outputs as getFanTempControl. The first three fans take their values from
            // DefaultValue (indices 1–4, 5–8 and 9–12). Fans 3 to 5 read the live curve and return
            // the duties without the percent conversion.
            int LowSpeed = 0;
            int MediumSpeed = 0;
            int MedTemp = 0;

            int HighDtemp = 0;
            int HighLtemp = 0;

            byte tmpFanMode;
            switch (FanControl)
            {
                case (int)FanTable.CPUFanCtrlMinDuty:
                    // The saved duty goes through the same rounding as the live one: a saved 191
                    // gives 74.9, so 74.
                    tmpFanMode = (byte)DefaultValue[1];
                    MinSpeed = (int)(((tmpFanMode / 255f * 1000f) + 5f) / 10f);
                    tmpFanMode = (byte)DefaultValue[2];
                    MaxSpeed = (int)(((tmpFanMode / 255f * 1000f) + 5f) / 10f);
                    LowTemp = (byte)DefaultValue[3];
                    HighTemp = (byte)DefaultValue[4];
                    break;
                case (int)FanTable.SYSFan1CrtlMinDuty:
                    tmpFanMode = (byte)DefaultValue[5];
                    MinSpeed = (int)(((tmpFanMode / 255f * 1000f) + 5f) / 10f);
                    tmpFanMode = (byte)DefaultValue[6];
                    MaxSpeed = (int)(((tmpFanMode / 255f * 1000f) + 5f) / 10f);
                    LowTemp = (byte)DefaultValue[7];
                    HighTemp = (byte)DefaultValue[8];
                    break;
                case (int)FanTable.SYSFan2CrtlMinDuty:
                    tmpFanMode = (byte)DefaultValue[9];
                    MinSpeed = (int)(((tmpFanMode / 255f * 1000f) + 5f) / 10f);
                    tmpFanMode = (byte)DefaultValue[10];
                    MaxSpeed = (int)(((tmpFanMode / 255f * 1000f) + 5f) / 10f);
                    LowTemp = (byte)DefaultValue[11];
                    HighTemp = (byte)DefaultValue[12];
                    break;
                case (int)FanTable.SYSFan3CrtlHighTemper:
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl(0x75, ref HighTemp, ref HighDtemp, ref HighLtemp, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl(0x75, ref MaxSpeed, ref MediumSpeed, ref MedTemp, ref LowSpeed, ref MinSpeed);
                    break;
                case (int)FanTable.SYSFan4CrtlHighTemper:
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl(0x85, ref HighTemp, ref HighDtemp, ref HighLtemp, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl(0x85, ref MaxSpeed, ref MediumSpeed, ref MedTemp, ref LowSpeed, ref MinSpeed);
                    break;
                case (int)FanTable.SYSFan5CrtlHighTemper:
                    Class_PELRAVELSuperIOService.hw3_getFanTempControl(0x75, ref HighTemp, ref HighDtemp, ref HighLtemp, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw3_getFanSpeedControl(0x75, ref MaxSpeed, ref MediumSpeed, ref MedTemp, ref LowSpeed, ref MinSpeed);
                    break;
            }
        }

        public override void setFanTempControl(int FanControl, int MinSpeed, int MaxSpeed, int LowTemp, int HighTemp, bool HW2 = false)
        {
            // Puts one fan in temperature-controlled mode and writes its curve. For the first
            // three fans the two-bit field in register 0x96 becomes binary 01, the value
            // GetFanMode reports as true. Fans 3 to 5 have no field there; instead, after their
            // curve is written, a "1" is stored under DefaultFanMode in the config file.
            byte FanMode = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0x96);
            byte FanMode2 = (byte)Class_PELRAVELSuperIOService.hw1_getFanMode(0x60);
            switch (FanControl)
            {
                case (int)FanTable.CPUFanCtrlMinDuty:
                    FanMode = (byte)(FanMode & 0xFC);
                    FanMode = (byte)(FanMode | 0x01);
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, FanMode);
                    // LowTemp is passed for two temperature arguments, and 126 is a constant
                    // handed to the service.
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0xA3, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 126);
                    break;
                case (int)FanTable.SYSFan1CrtlMinDuty:
                    FanMode = (byte)(FanMode & 0xF3);
                    FanMode = (byte)(FanMode | 0x04);
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, FanMode);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0xB3, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 126);
                    break;
                case (int)FanTable.SYSFan2CrtlMinDuty:
                    FanMode = (byte)(FanMode & 0xCF);
                    FanMode = (byte)(FanMode | 0x10);
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, FanMode);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0xC3, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 126);
                    break;
                case (int)FanTable.SYSFan3CrtlHighTemper:
                    Class_PELRAVELSuperIOService.hw1_setFanTempControl(0x75, HighTemp, LowTemp);
                    Class_PELRAVELSuperIOService.hw1_setFanSpeedControl(0x75, MaxSpeed, MinSpeed);
                    // The smart fan call also receives the current system temperature, taken
                    // through getTemp with a hardware read.
                    Class_PELRAVELSuperIOService.hw1_setSmartFanSpeed(0x75, MinSpeed, MaxSpeed, LowTemp, HighTemp, getTemp((int)TempTable.SYSTemp, true));
                    // GetDefaultFanMode later reads this entry back to report fan 3 as
                    // temperature-controlled.
                    read_INI.IniWriteValue("DefaultFanMode", "FAN3", "1");
                    break;
                case (int)FanTable.SYSFan4CrtlHighTemper:
                    Class_PELRAVELSuperIOService.hw1_setFanTempControl(0x85, HighTemp, LowTemp);
                    Class_PELRAVELSuperIOService.hw1_setFanSpeedControl(0x85, MaxSpeed, MinSpeed);
                    Class_PELRAVELSuperIOService.hw1_setSmartFanSpeed(0x85, MinSpeed, MaxSpeed, LowTemp, HighTemp, getTemp((int)TempTable.SYSTemp, true));
                    read_INI.IniWriteValue("DefaultFanMode", "FAN4", "1");
                    break;
                case (int)FanTable.SYSFan5CrtlHighTemper:
                    Class_PELRAVELSuperIOService.hw3_setFanTempControl(0x75, HighTemp, LowTemp);
                    Class_PELRAVELSuperIOService.hw3_setFanSpeedControl(0x75, MaxSpeed, MinSpeed);
                    Class_PELRAVELSuperIOService.hw3_setSmartFanSpeed(0x75, MinSpeed, MaxSpeed, LowTemp, HighTemp, getTemp((int)TempTable.SYSTemp, true));
                    read_INI.IniWriteValue("DefaultFanMode", "FAN5", "1");
                    break;
            }
        }

        public override void setAutoFan()
        {
            // Hands three fixed register numbers to the service; 0x76 is also the register getTemp
            // reads for the system temperature.
            Class_PELRAVELSuperIOService.hw_setAutoFan(0x7E, 0x76, 0x76);
        }

        public override Boolean setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetAutoFanEnd();
        }

        public override Boolean GetFanMode(int Fan)
        {
            // Reads register 0x96 and reports true when the fan's two-bit field is 01, as written
            // by setFanTempControl; 11 from setFanControl reads false. With 0x17, the CPU field is
            // 11, so false, while system fan 1 gives (0x17 & 0x0C) >> 2 = 01, so true. Any other
            // fan, fans 3 to 5 included, returns true.
            int FanMode = 0;
            FanMode = Class_PELRAVELSuperIOService.hw_getFanMode(0x96);
            switch (Fan)
            {
                case (int)FanTable.CPUFanControl: //CPU_FAN
                    if ((FanMode & 0x03) == 0x01) return true;
                    break;
                case (int)FanTable.SYSFan1Ctrl: //SYSIN1_FAN
                    if (((FanMode & 0x0C) >> 2) == 0x01) return true;
                    break;
                case (int)FanTable.SYSFan2Ctrl: //SYSIN2_FAN
                    if (((FanMode & 0x30) >> 4) == 0x01) return true;
                    break;
                default:
                    return true;
            }
            return false;
        }

        public override Boolean GetDefaultFanMode(int Fan)
        {
            string dValue = "";
            int Value = 0;
            // Applies the same two-bit test to the saved mode byte, DefaultValue[0], for the first
            // three fans.
            Value = DefaultValue[0];
            switch (Fan)
            {
                case (int)FanTable.CPUFanControl:
                    if ((Value & 0x03) == 0x01) return true;
                    break;
                case (int)FanTable.SYSFan1Ctrl:
                    if (((Value & 0x0C) >> 2) == 0x01) return true;
                    break;
                case (int)FanTable.SYSFan2Ctrl:
                    if (((Value & 0x30) >> 4) == 0x01) return true;
                    break;
                case (int)FanTable.SYSFan3Ctrl:
                    // Fans 3 to 5 are true only when the config file holds "1" for them, as
                    // written by setFanTempControl. Unknown fans return false.
                    dValue = read_INI.IniReadValue("DefaultFanMode", "FAN3");
                    if (dValue == "1") return true;
                    break;
                case (int)FanTable.SYSFan4Ctrl:
                    dValue = read_INI.IniReadValue("DefaultFanMode", "FAN4");
                    if (dValue == "1") return true;
                    break;
                case (int)FanTable.SYSFan5Ctrl:
                    dValue = read_INI.IniReadValue("DefaultFanMode", "FAN5");
                    if (dValue == "1") return true;
                    break;
            }
            return false;
        }

        public override double getPowerCardValue(int pw)
        {
            bool Inited_PowerCard = false;
            return 0.0;
        }

        public override string getPowerCardVoltValue(int pw)
        {
            string strReturn = "";
            double power_value = getPowerCardValue(pw);
            // The raw value is multiplied by 8 and shown with four decimals.
            strReturn = (power_value * 8.0).ToString("#0.0000");
            return strReturn;
        }
        public override string getPowerCardAmpValue()
        {
            double power_value = 0;
            double power_value2 = 0;
            double power_value3 = 0;
            double ampValue = 0;
            power_value = getPowerCardValue((int)POWERCARD.V1);
            power_value2 = getPowerCardValue((int)POWERCARD.V2);
            power_value3 = getPowerCardValue((int)POWERCARD.V3);
            // Each rail converts its raw value with its own linear formula, and the three currents
            // are summed. A raw 0 on every rail gives 1 + 0 + (1 − 80.832 / 88.9467) ≈ 1.09, shown
            // as "01.09 A".
            power_value = (power_value * 8 / 54.214 + 1);
            power_value2 = (power_value2 * 8 / 52.56959);
            power_value3 = ((power_value3 * 8 - 80.832) / 88.9467 + 1);
            ampValue = power_value + power_value2 + power_value3;
            string strReturn = string.Format("{0:00.00} A", ampValue);
            return strReturn;
        }
        public override string getPowerCardWattValue()
        {
            double power_value = 0;
            double power_value2 = 0;
            double power_value3 = 0;
            double wattValue = 0;
            power_value = getPowerCardValue((int)POWERCARD.V1);
            power_value2 = getPowerCardValue((int)POWERCARD.V2);
            power_value3 = getPowerCardValue((int)POWERCARD.V3);
            // Same per-rail formulas as the amp sum, each multiplied by its rail voltage of 3.3,
            // 5.0 or 12.0. A raw 0 everywhere gives 3.3 + 0 + 0.0912 × 12 ≈ 4.39, shown as "04.39
            // W".
            power_value = (power_value * 8 / 54.214 + 1) * 3.3;
            power_value2 = (power_value2 * 8 / 52.56959) * 5.0;
            power_value3 = ((power_value3 * 8 - 80.832) / 88.9467 + 1) * 12.0;
            wattValue = power_value + power_value2 + power_value3;
            string strReturn = string.Format("{0:00.00} W", wattValue);
            return strReturn;
        }
        public override string getPowerCardWattValue(int pw)
        {
            double power_value = 0;
            power_value = getPowerCardValue(pw);
            // A raw value of 0 or below gives 0 W, without the constant offsets the formulas would
            // add. An unknown pw with a positive value is shown unscaled.
            if (power_value > 0)
            {
                switch (pw)
                {
                    case (int)POWERCARD.V1:
                        power_value = (power_value * 8 / 54.214 + 1) * 3.3;
                        break;
                    case (int)POWERCARD.V2:
                        power_value = (power_value * 8 / 52.56959) * 5.0;
                        break;
                    case (int)POWERCARD.V3:
                        power_value = ((power_value * 8 - 80.832) / 88.9467 + 1) * 12.0;
                        break;
                }
            }
            else
                power_value = 0;
            string strReturn = string.Format("{0:00.00} W", power_value);
            return strReturn;
        }

        public override int getGPMode()
        {
            return GPMode;
        }
        public override void setGPMode(int _mode)
        {
            GPMode = _mode;
        }

        public override void runGPMode()
        {
            // Applies the stored mode. Default sets the CPU phase to the number from
            // SystemInfor(CPU_Phase_LED, 8), which is "8", and the other phases to auto; Up and
            // Down set every phase to disable. Each phase is touched only when it has a
            // SystemInfor label, and all three modes then write back the VTT position the
            // constructor remembered.
            switch (GPMode)
            {
                case (int)GP_MODE.GP_DEFAULT:
                    if (SystemInfor((int)PhaseTable.Phase1) != "") setPhase((int)PhaseTable.Phase1, Convert.ToInt32(SystemInfor((int)PhaseLEDTable.CPU_Phase_LED, 8)));
                    if (SystemInfor((int)PhaseTable.Phase2) != "") setPhase((int)PhaseTable.Phase2, (int)PhaseMode.phase_auto);
                    if (SystemInfor((int)PhaseTable.Phase3) != "") setPhase((int)PhaseTable.Phase3, (int)PhaseMode.phase_auto);
                    if (SystemInfor((int)PhaseTable.Phase4) != "") setPhase((int)PhaseTable.Phase4, (int)PhaseMode.phase_auto);
                    if (SystemInfor((int)PhaseTable.Phase5) != "") setPhase((int)PhaseTable.Phase5, (int)PhaseMode.phase_auto);
                    if (SystemInfor((int)PhaseTable.Phase6) != "") setPhase((int)PhaseTable.Phase6, (int)PhaseMode.phase_auto);
                    if (vttVol >= 0 && vtt >= 0) setVol(vttVol, vtt);
                    break;
                case (int)GP_MODE.GP_UP:
                    if (SystemInfor((int)PhaseTable.Phase1) != "") setPhase((int)PhaseTable.Phase1, (int)PhaseMode.phase_disable);
                    if (SystemInfor((int)PhaseTable.Phase2) != "") setPhase((int)PhaseTable.Phase2, (int)PhaseMode.phase_disable);
                    if (SystemInfor((int)PhaseTable.Phase3) != "") setPhase((int)PhaseTable.Phase3, (int)PhaseMode.phase_disable);
                    if (SystemInfor((int)PhaseTable.Phase4) != "") setPhase((int)PhaseTable.Phase4, (int)PhaseMode.phase_disable);
                    if (SystemInfor((int)PhaseTable.Phase5) != "") setPhase((int)PhaseTable.Phase5, (int)PhaseMode.phase_disable);
                    if (SystemInfor((int)PhaseTable.Phase6) != "") setPhase((int)PhaseTable.Phase6, (int)PhaseMode.phase_disable);
                    if (vttVol >= 0 && vtt >= 0) setVol(vttVol, vtt);
                    break;
                case (int)GP_MODE.GP_DOWN:
                    if (SystemInfor((int)PhaseTable.Phase1) != "") setPhase((int)PhaseTable.Phase1, (int)PhaseMode.phase_disable);
                    if (SystemInfor((int)PhaseTable.Phase2) != "") setPhase((int)PhaseTable.Phase2, (int)PhaseMode.phase_disable);
                    if (SystemInfor((int)PhaseTable.Phase3) != "") setPhase((int)PhaseTable.Phase3, (int)PhaseMode.phase_disable);
                    if (SystemInfor((int)PhaseTable.Phase4) != "") setPhase((int)PhaseTable.Phase4, (int)PhaseMode.phase_disable);
                    if (SystemInfor((int)PhaseTable.Phase5) != "") setPhase((int)PhaseTable.Phase5, (int)PhaseMode.phase_disable);
                    if (SystemInfor((int)PhaseTable.Phase6) != "") setPhase((int)PhaseTable.Phase6, (int)PhaseMode.phase_disable);
                    // Down writes one position lower, so vtt 10 becomes 9. It requires vtt to be
                    // at least 1 so the position stays valid.
                    if (vttVol >= 0 && vtt >= 1) setVol(vttVol, vtt - 1);
                    break;
            }
        }

        public override Double getPowerSaving(Boolean bHWAction = false)
        {
            int iOut = (int)getIout(bHWAction);
            if (iOut > 100) iOut = 90;
            Double dEFF = getEfficiency(bHWAction);
            Random dRNum = new Random();
            int iRNum = dRNum.Next(1, 10);
            if (dEFF < 0) dEFF = 2 / iRNum;
            return dEFF;
        }

        public override string getPowerSavingValue()
        {
            string strReturn = "";
            strReturn = string.Format("{0:00.0} %", getPowerSaving(false));
            return strReturn;
        }

        public override void setOCMode(int _mode)
        {
            OCMode = _mode;
        }

        public override int getOCMode()
        {
            return OCMode;
        }

        public override Boolean checkOCGenie(Boolean bHWAction = false)
        {
            Boolean OCGenie = false;
            if (bHWAction)
            {
                // A GPIO level of 1 reports false and any other level true. Without bHWAction the
                // method returns false and does not consult m_OCGenie.
                m_OCGenie = Class_PELRAVELSuperIOService.hw_getGPIO(6, 1);
                OCGenie = m_OCGenie == 1 ? false : true;
            }
            return OCGenie;
        }

        public override Boolean getPhaseLED(int LED, Boolean bHWAction = false)
        {
            // Reports the inverse of the stored level, so a stored true means off. The other LEDs
            // are stored as true on a hardware read, so they report off.
            Boolean bOn = false;
            switch (LED)
            {
                case (int)PhaseLEDTable.Phase1_LED:
                    if (bHWAction && SystemInfor((int)PhaseLEDTable.Phase1_LED) != "")
                    {
                        m_Led1 = true;
                    }
                    bOn = !m_Led1;
                    break;
                case (int)PhaseLEDTable.CPU_Phase_LED:
                    if (bHWAction && SystemInfor((int)PhaseLEDTable.CPU_Phase_LED) != "")
                    {
                        // The CPU phase LED is the only one read from hardware: GPIO 5.1 is
                        // enabled and its output level read back. setPhaseLED drives that level
                        // low for on, so a level of 0 reports true here.
                        Class_PELRAVELSuperIOService.hw_enableGPIO(5, 1);
                        m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(5, 1));
                    }
                    bOn = !m_Led2;
                    break;
                case (int)PhaseLEDTable.Phase3_LED:
                    if (bHWAction && SystemInfor((int)PhaseLEDTable.Phase3_LED) != "")
                    {
                        m_Led3 = true;
                    }
                    bOn = !m_Led3;
                    break;
                case (int)PhaseLEDTable.Phase4_LED:
                    if (bHWAction && SystemInfor((int)PhaseLEDTable.Phase4_LED) != "")
                    {
                        m_Led4 = true;
                    }
                    bOn = !m_Led4;
                    break;

                case (int)PhaseLEDTable.Phase5_LED:
                    if (bHWAction && SystemInfor((int)PhaseLEDTable.Phase5_LED) != "")
                    {
                        m_Led5 = true;
                    }
                    bOn = !m_Led5;
                    break;

                case (int)PhaseLEDTable.Phase6_LED:
                    if (bHWAction && SystemInfor((int)PhaseLEDTable.Phase6_LED) != "")
                    {
                        m_Led6 = true;
                    }
                    bOn = !m_Led6;
                    break;
                case (int)PhaseLEDTable.Phase8_LED:
                    if (bHWAction && SystemInfor((int)PhaseLEDTable.Phase8_LED) != "")
                    {
                        m_Led7 = true;
                    }
                    bOn = !m_Led7;
                    break;
            }
            return bOn;
        }

        public override void setPhaseLED(int LED, Boolean ON)
        {
            switch (LED)
            {
                case (int)PhaseLEDTable.Phase1_LED:
                    if (SystemInfor((int)PhaseLEDTable.Phase1_LED) != "")
                    {
                    }
                    break;
                case (int)PhaseLEDTable.CPU_Phase_LED:
                    // Writes level 0 for on and 1 for off, the inversion that getPhaseLED undoes
                    // when reading. The trailing -1 arguments are passed as fixed values.
                    if (SystemInfor((int)PhaseLEDTable.CPU_Phase_LED) != "")
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x5, 0x1, ON ? 0x0 : 0x1, -1, -1, -1);
                    break;
                case (int)PhaseLEDTable.Phase3_LED:
                    if (SystemInfor((int)PhaseLEDTable.Phase3_LED) != "")
                    {
                    }
                    break;
                case (int)PhaseLEDTable.Phase4_LED:
                    if (SystemInfor((int)PhaseLEDTable.Phase4_LED) != "")
                    {
                    }
                    break;
                case (int)PhaseLEDTable.Phase5_LED:
                    if (SystemInfor((int)PhaseLEDTable.Phase5_LED) != "")
                    {
                    }
                    break;
                case (int)PhaseLEDTable.Phase6_LED:
                    if (SystemInfor((int)PhaseLEDTable.Phase6_LED) != "")
                    {
                    }
                    break;
                case (int)PhaseLEDTable.Phase8_LED:
                    if (SystemInfor((int)PhaseLEDTable.Phase8_LED) != "")
                    {
                    }
                    break;
            }
        }

        /// <summary>
        /// Get DR.MOS温
        /// </summary>
        /// <param name="MOSTemp"></param>
        /// <returns></returns>
        public int getgetDrMOSTemp(Byte MOSTemp)
        {
            // Converts a raw byte to a temperature with one quadratic below 128 and another from
            // 128 up. A byte of 100 gives −13 + 88.32 + 60.623 = 135.94, truncated to 135. A byte
            // of 200 gives −116 − 24.14 + 111.63 = −28.51, truncated toward zero to −28.
            double dMOSTemp;
            if (MOSTemp < 128)
            {
                dMOSTemp = -0.0013 * (MOSTemp * MOSTemp) + 0.8832 * MOSTemp + 60.623;
            }
            else
            {
                dMOSTemp = -0.0029 * (MOSTemp * MOSTemp) + -0.1207 * MOSTemp + 111.63;
            }

            return (int)dMOSTemp;
        }

        public override double getIin(Boolean bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(m_Vin, 0);
        }

        public override double getIout(Boolean bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(m_Iout, 0);
        }

        public override double getVin(Boolean bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(m_Vin, 0);
        }

        public override double getVout(Boolean bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(m_Vout, 0);
        }
        public override double getPin(Boolean bHWAction = false)
        {
            // Input power is getVin × getIin, each factor clamped at 0 by its own getter.
            return getVin(bHWAction) * getIin(bHWAction);
        }
        public override double getPout(Boolean bHWAction = false)
        {
            // Output power is getIout × getVout, clamped in the same way.
            return getIout(bHWAction) * getVout(bHWAction);
        }
        public override double getEfficiency(Boolean bHWAction = false)
        {
            double efficiency = 0;
            double Pin = getPin(bHWAction);
            double Pout = getPout(bHWAction);
            // Pout / Pin × 100, with results above 100 replaced by 90 and negatives raised to 0:
            // Pout 45 over Pin 50 gives 90.
            efficiency = Pout / Pin * 100;
            if (efficiency > 100) efficiency = 90;
            return Math.Max(efficiency, 0);
        }

        public override string getPoutValue()
        {
            string strReturn = "";
            strReturn = string.Format("{0:00.000} W", getPout(false));
            return strReturn;
        }

        public override string getEfficiencyValue()
        {
            string strReturn = "";
            strReturn = string.Format("{0:00.0} %", getEfficiency(false));
            return strReturn;
        }

        public override Boolean checkCPUAutoPhase()
        {
            // Asks the regulator at VOL1_SLV whether auto phase is on, using the bytes from
            // buildPhaseConfig. getPhase1 places the answer in bit 4 of its code.
            return uP1618.checkCPUAutoPhase((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, apsconfig);
        }

        /// <summary>
        /// Get Phase 取 相數
        /// </summary>
        /// <param name="Phase"></param>
        /// <param name="sPhase"></param>
        /// <param name="bHWAction"></param>
        /// <returns></returns>
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            // Returns the cached phase code and refreshes it on bHWAction when that phase has a
            // SystemInfor label. Unknown Phase values return 0 and leave sPhase unchanged.
            int iReturn = 0;
            switch (Phase)
            {
                case (int)PhaseTable.Phase1:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)PhaseTable.Phase1) != "") m_Phase1 = getPhase1();
                    }
                    iReturn = m_Phase1;
                    // The text is the low nibble plus " phase": code 0x15 shows "5 phase".
                    sPhase = Convert.ToString(iReturn & 0x0F) + " phase";
                    break;
                case (int)PhaseTable.Phase2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)PhaseTable.Phase2) != "") m_Phase2 = getPhase2();
                    }
                    iReturn = m_Phase2;
                    // The upper nibble indexes csPhase2To6, so codes 0 and 1 both read Auto.
                    // csPhase2To6 must already hold its entries, or the indexer throws.
                    sPhase = csPhase2To6[iReturn >> 4];
                    break;

                case (int)PhaseTable.Phase3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)PhaseTable.Phase3) != "") m_Phase3 = getPhase3();
                    }
                    iReturn = m_Phase3;
                    sPhase = csPhase2To6[iReturn >> 4];
                    break;
                case (int)PhaseTable.Phase4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)PhaseTable.Phase4) != "") m_Phase4 = getPhase4();
                    }
                    iReturn = m_Phase4;
                    sPhase = csPhase2To6[iReturn >> 4];
                    break;
                case (int)PhaseTable.Phase5:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)PhaseTable.Phase5) != "") m_Phase5 = getPhase5();
                    }
                    iReturn = m_Phase5;
                    sPhase = csPhase2To6[iReturn >> 4];
                    break;
                case (int)PhaseTable.Phase6:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)PhaseTable.Phase6) != "") m_Phase6 = getPhase6();
                    }
                    iReturn = m_Phase6;
                    sPhase = csPhase2To6[iReturn >> 4];
                    break;
                case (int)PhaseTable.SVID_Support:
                    if (bHWAction)
                    {
                        // The Phase1 label is "CPU Phase Mode", so this test passes. iReturn is
                        // still 0 at that point, which selects AUTO and the text Auto.
                        if (SystemInfor((int)PhaseTable.Phase1, 0) == "CPU Phase Mode" || SystemInfor((int)PhaseTable.Phase1, 0) == "CPU Phase")
                            if (iReturn == 0x00)
                            {
                                m_svid = (int)CPU_PHASE.AUTO;
                                sPhase = "Auto";
                            }
                            else
                            {
                                m_svid = (int)CPU_PHASE.DISABLE;
                                sPhase = "Disabled";
                            }
                    }
                    iReturn = m_svid;
                    break;
            }
            return iReturn;
        }

        private int getPhase1()
        {
            int bReturn = 0;
            // Bit 4 is 0 when auto phase is on and 1 otherwise, so the code packs the auto flag
            // above the count.
            int iRead = (checkCPUAutoPhase() ? 0x00 : 0x01) << 4;
            int iReadTmp = 0x02;

            int tmpVal = (int)Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 0x05);
            int tmpVal2 = (int)Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 0x06);
            int tmpVal3 = (int)Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 0x07);

            // The low nibble is 2 plus three GPIO levels. Auto on with levels 1, 1 and 0 gives
            // 0x04, shown as "4 phase"; auto off with all three high gives 0x15, shown as "5
            // phase".
            iReadTmp += tmpVal + tmpVal2 + tmpVal3;

            bReturn = iRead + iReadTmp;

            return bReturn;
        }

        private int getPhase2()
        {
            int bReturn = 0x00;
            // Bit 0 of I/O port 0x050C set gives 0 and clear gives 1. getPhase maps both values to
            // Auto through the upper nibble.
            byte TmpPhase = (byte)Class_PELRAVELCommService.readIOPort(0x050C);
            TmpPhase = (byte)(TmpPhase & 0x01);
            bReturn = TmpPhase == 0x01 ? 0 : 1;
            return bReturn;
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

        public override void setPhase(int Phase, int PhaseNum)
        {
            // Each phase is written only when it has a SystemInfor label, the same gate runGPMode
            // applies before calling.
            switch (Phase)
            {
                case (int)PhaseTable.Phase1:
                    if (SystemInfor((int)PhaseTable.Phase1) != "") setPhase1(PhaseNum);
                    break;
                case (int)PhaseTable.Phase2:
                    if (SystemInfor((int)PhaseTable.Phase2) != "") setPhase2(PhaseNum);
                    break;
                case (int)PhaseTable.Phase3:
                    if (SystemInfor((int)PhaseTable.Phase3) != "") setPhase3(PhaseNum);
                    break;
                case (int)PhaseTable.Phase4:
                    if (SystemInfor((int)PhaseTable.Phase4) != "") setPhase4(PhaseNum);
                    break;
                case (int)PhaseTable.Phase5:
                    if (SystemInfor((int)PhaseTable.Phase5) != "") setPhase5(PhaseNum);
                    break;
                case (int)PhaseTable.Phase6:
                    if (SystemInfor((int)PhaseTable.Phase6) != "") setPhase6(PhaseNum);
                    break;
            }
        }
        private void setPhase1(int PhaseNum)
        {
            // PhaseNum goes straight to the regulator at VOL1_SLV along with the apsconfig bytes;
            // runGPMode passes either 8 or the phase_disable value.
            uP1618.setPhase((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)PhaseNum, apsconfig);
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
        /// CMOS 功能讀取
        /// </summary>
        /// <param name="FuncType"></param>
        /// <param name="sFunc"></param>
        /// <param name="bHWAction"></param>
        /// <returns></returns>
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            // Reads one flag or field from a CMOS byte through readCMOS(0x72, offset) and returns
            // it, also setting sFunc in two cases. A BitArray built from a single byte maps index
            // 0 to the least significant bit, so bitTemp[3] of 0x08 is true.
            byte ReadVal = 0;
            int bitOffset;
            byte CMOS101_231;
            byte CMOS101_236;
            switch (FuncType)
            {
                case (int)CMOSTable.GP_CIR: /* CMOS 101h_231h */
                    // Bit 1 is used when the bus name equals the tested string or the OC gear flag
                    // is empty, and bit 3 otherwise.
                    bitOffset = ((SystemInfor((int)InforTable.BusFreqName) == "P67") || (SystemInfor((int)InforTable.OC_Gear) == "")) ? 0x01 : 0x03;
                    CMOS101_231 = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xE7));
                    byte[] bit1 = { CMOS101_231 };
                    // The value read is returned as 1 or 0, the same encoding setCMOSFunc takes as
                    // ValueToSet.
                    System.Collections.BitArray bitTemp1 = new System.Collections.BitArray(bit1);
                    bool bit = bitTemp1[bitOffset];
                    ReadVal = (bitTemp1[bitOffset] == true) ? (byte)0x01 : (byte)0x00;

                    break;
                case (int)CMOSTable.SPIFlash_GPIO:  /* CMOS 101h_236h */
                    bitOffset = 4;
                    CMOS101_236 = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    byte[] bit2 = { CMOS101_236 };
                    System.Collections.BitArray bitTemp2 = new System.Collections.BitArray(bit2);
                    int[] array = new int[1];
                    bitTemp2.CopyTo(array, 0);
                    ReadVal = bitTemp2[bitOffset] ? (byte)1 : (byte)0;

                    break;
                case (int)CMOSTable.OvCurrent:  /* CMOS 101h_237h */
                    ReadVal = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xED));
                    // Keeps the low 6 bits, 0 to 63, and drops bits 6 and 7, which setCMOSFunc
                    // uses as flags.
                    ReadVal = (byte)(ReadVal & 0x3F);
                    string cpuName = "", tempStr = "", pLevel3Str = "";
                    Class_MSICPUService.getCPUInfo_Name(ref cpuName, ref tempStr, ref pLevel3Str);
                    // For one CPU market name the value is raised to at least 27, so a stored 20
                    // is reported as 27.
                    if (tempStr.ToUpper() == "2600K")
                    {
                        if (ReadVal <= 27)
                            ReadVal = 27;
                    }
                    break;
                case (int)CMOSTable.PLLOverride:      /* CMOS 101h_1B8h */
                    const int POV_FLAG = 6;
                    const int POV_VAL = 7;
                    sFunc = vt.PLLOverride[(int)PLLMode.Auto];
                    CMOS101_236 = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                    // Bits 6 and 7, shifted down, give 0 to 3 and select the name when that number
                    // is inside the list.
                    ReadVal = (byte)(CMOS101_236 >> POV_FLAG);
                    if (ReadVal < Enumerable.Count(vt.PLLOverride)) sFunc = vt.PLLOverride[ReadVal];

                    break;
                case (int)CMOSTable.ModelName:       /* CMOS 101h_236h */
                    int POV_INDEX = 1;
                    bitOffset = 7;
                    // sFunc carries bit 1 as "1" or "0", and the return value is bit 7.
                    CMOS101_236 = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    byte[] bit3 = { CMOS101_236 };
                    System.Collections.BitArray bitTemp3 = new System.Collections.BitArray(bit3);
                    bool bit32 = bitTemp3[POV_INDEX];
                    sFunc = (bitTemp3[POV_INDEX] == true) ? "1" : "0";
                    ReadVal = (bitTemp3[bitOffset] == true) ? (byte)0x01 : (byte)0x00;
                    break;
                default:
                    break;
            }
            return ReadVal;
        }

        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            // Each case reads its CMOS byte, changes only its own bits and writes the byte back,
            // so other bits survive. BitArray.CopyTo into an int array packs the bits back with
            // index 0 as the lowest bit.
            byte ReadVal = 0;
            int[] writeVal;
            int writeData;
            byte CMOS101_231;
            byte CMOS101_236;
            int bitOffset;
            int bitOffset2;
            int index;

            switch (FuncType)
            {
                case (int)CMOSTable.GP_CIR: /* CMOS 101h_231h */
                    bitOffset = ((SystemInfor((int)InforTable.BusFreqName)).ToUpper() == "P67") ? 0x01 : 0x03;
                    bitOffset2 = 2;

                    CMOS101_231 = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE7);
                    byte[] bit = { CMOS101_231 };
                    System.Collections.BitArray bitTemp = new System.Collections.BitArray(bit);
                    bitTemp[bitOffset] = (ValueToSet > 0) ? true : false;
                    // Bit 2 is set on every write, alongside the chosen value bit.
                    bitTemp[bitOffset2] = true;
                    writeVal = new int[1];
                    bitTemp.CopyTo(writeVal, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, (int)writeVal[0]);
                    break;
                case (int)CMOSTable.SPIFlash_GPIO:  /* CMOS 101h_236h */
                    index = 4;
                    bitOffset = 5;

                    CMOS101_236 = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    byte[] bit2 = { CMOS101_236 };
                    System.Collections.BitArray bitTemp2 = new System.Collections.BitArray(bit2);
                    bitTemp2[index] = (ValueToSet > 0) ? true : false;
                    bitTemp2[bitOffset] = true;
                    writeVal = new int[1];
                    bitTemp2.CopyTo(writeVal, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, (int)writeVal[0]);
                    // After this byte changes, a fixed value is written to I/O port 0xB2.
                    // OvCurrent and ModelName do the same; GP_CIR, PLLOverride and NoEraseFlash do
                    // not.
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case (int)CMOSTable.OvCurrent:  /* CMOS 101h_237h */
                    bitOffset2 = 0x7;
                    // Bits 7 and 6 are set over the value, so 30 is written as 30 | 0x80 | 0x40 =
                    // 0xDE. getCMOSFunc masks them off again, so values up to 63 read back
                    // unchanged.
                    writeData = (int)Convert.ToDouble(ValueToSet);
                    writeData |= (1 << bitOffset2);
                    bitOffset = 6;
                    writeData |= (1 << bitOffset);

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xED, writeData);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case (int)CMOSTable.PLLOverride:      /* CMOS 101h_1B8h */
                    const int POV_FLAG = 6;        // flag for default value
                    const int POV_VAL = 7;        // value for default value
                    // Bits 6 and 7 take ValueToSet and bit 0 is forced on. An old byte of 0xC4
                    // with value 2 gives 0xC4 & 0x3F = 0x04, then 0x80 | 0x04 | 0x01 = 0x85. Only
                    // values 0 to 3 fit in the two bits.
                    ReadVal = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xD8);
                    ReadVal = (byte)(ReadVal & 0x3F); // clear 6,7
                    writeData = (int)Convert.ToDouble(ValueToSet);
                    writeData = (writeData << POV_FLAG) | ReadVal;
                    writeData |= 0x01;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, writeData);
                    break;
                case (int)CMOSTable.NoEraseFlash:  /* CMOS 101h_E5h */
                    bitOffset2 = 0x7;
                    // Sets bit 7 whatever ValueToSet is, and leaves the other seven bits as read.
                    ReadVal = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE5);
                    byte[] bit3 = { ReadVal };
                    System.Collections.BitArray bitTemp3 = new System.Collections.BitArray(bit3);
                    bitTemp3[bitOffset2] = true;
                    writeVal = new int[1];
                    bitTemp3.CopyTo(writeVal, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE5, (int)writeVal[0]);
                    break;
                case (int)CMOSTable.ModelName:       /* CMOS 101h_236h */
                    index = 0;
                    bitOffset = 1;
                    bitOffset2 = 2;
                    int bitOffset3 = 6;

                    // Bit 1 takes the value, bit 2 is set, and bits 0 and 6 are cleared: 0xFF with
                    // value 0 becomes 0xBC.
                    CMOS101_236 = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    byte[] bit4 = { CMOS101_236 };
                    System.Collections.BitArray bitTemp4 = new System.Collections.BitArray(bit4);
                    bitTemp4[index] = false;
                    bitTemp4[bitOffset] = (ValueToSet > 0) ? true : false;
                    bitTemp4[bitOffset2] = true;
                    bitTemp4[bitOffset3] = false;
                    writeVal = new int[1];
                    bitTemp4.CopyTo(writeVal, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, (int)writeVal[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                default:
                    break;
            }
        }

        public override void setVol(int Vol, int pos)
        {
            // pos is a position in the list for Vol. An out-of-range pos throws, and a voltage
            // without a SystemInfor label is left alone.
            switch (Vol)
            {
                case (int)VoltTable.Vol1:
                    if (SystemInfor((int)VoltTable.Vol1) != "") setVol1(pos);
                    break;
                case (int)VoltTable.Vol2:
                    // The second voltage goes to the regulator helper as a value, not as a code.
                    if (SystemInfor((int)VoltTable.Vol2) != "") uP1618.setGPUVoltage((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, vt.Vol2[pos]);
                    break;
                case (int)VoltTable.Vol3:
                    // Writes the code at pos to the address and register getVol reads, so
                    // setVol(Vol3, 22) writes code 0x10, the 174000 entry.
                    if (SystemInfor((int)VoltTable.Vol3) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, 3, vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)VoltTable.Vol4:
                    if (SystemInfor((int)VoltTable.Vol4) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 3, vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)VoltTable.Vol5:
                    if (SystemInfor((int)VoltTable.Vol5) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, 3, vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)VoltTable.Vol6:
                    if (SystemInfor((int)VoltTable.Vol6) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, 3, vt.Vol6ToSMBVal[pos]);
                    break;
                case (int)VoltTable.DDRRef:
                    // Reference voltages are written to register 1 or 2 on the shared addresses,
                    // matching the reads in getVol.
                    if (SystemInfor((int)VoltTable.DDRRef) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, 1, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)VoltTable.DDRRef2:
                    if (SystemInfor((int)VoltTable.DDRRef2) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, 2, vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)VoltTable.DDRRef3:
                    if (SystemInfor((int)VoltTable.DDRRef3) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, 1, vt.DDRRef3ToSMBVal[pos]);
                    break;
                case (int)VoltTable.DDRRef4:
                    if (SystemInfor((int)VoltTable.DDRRef4) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, 2, vt.DDRRef4ToSMBVal[pos]);
                    break;
                case (int)VoltTable.DDRRef5:
                    if (SystemInfor((int)VoltTable.DDRRef5) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, 1, vt.DDRRef5ToSMBVal[pos]);
                    break;
                case (int)VoltTable.DDRRef6:
                    if (SystemInfor((int)VoltTable.DDRRef6) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, 2, vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)VoltTable.DDRRef7:
                    if (SystemInfor((int)VoltTable.DDRRef7) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, 1, vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (int)VoltTable.DDRRef8:
                    if (SystemInfor((int)VoltTable.DDRRef8) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, 2, vt.DDRRef8ToSMBVal[pos]);
                    break;
                case (int)VoltTable.DDRRef9:
                    if (SystemInfor((int)VoltTable.DDRRef9) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, 1, vt.DDRRef9ToSMBVal[pos]);
                    break;
                case (int)VoltTable.DDRRef10:
                    if (SystemInfor((int)VoltTable.DDRRef10) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, 2, vt.DDRRef10ToSMBVal[pos]);
                    break;
            }
        }
        private void setVol1(int pos)
        {
            // Subtracts the VID and the OV switch value, both 0 here, so the list value at pos
            // goes to the regulator unchanged; an Auto entry passes -1.
            long value = vt.Vol1[pos] - getVCoreVID() - checkOVSwitch();
            uP1618.setVCore((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, value, 0, 0);
        }

        public override string SystemInfor(int info, int index = 0)
        {
            // Returns a fixed label or attribute for an enum value, and the empty string when
            // nothing matches; the rest of the class treats an empty result as "feature not
            // present". Values from several enums share this switch, which compiles only because
            // each enum starts in its own range. index selects sub-attributes for the LED and
            // description entries.
            string data = "";
            byte bData;
            switch (info)
            {
                case (int)InforTable.BusFreqSensorName:
                    data = "Intel";
                    break;
                case (int)InforTable.BusFreqName:
                    data = "X79";
                    break;
                case (int)InforTable.CPUSensorName:
                    data = "Intel";
                    break;
                case (int)InforTable.CPUVendor:
                    data = "X79";
                    break;
                case (int)InforTable.GPUVendor:
                    data = "Fintek";
                    break;
                case (int)InforTable.GPUChip:
                    data = "F71889AD";
                    break;
                case (int)VoltTable.PllOverride:
                    // BusFreqName returns a fixed string that differs from the one compared here,
                    // so this label is empty and the PLL override gates that test it stay closed.
                    data = (SystemInfor((int)InforTable.BusFreqName) == "P67") ? "PLL Voltage Override" : "";
                    break;
                case (int)VoltTable.Multiplier:
                    data = "CPU Ratio";
                    break;
                case (int)VoltTable.DDRRefVol:
                    data = "100";
                    break;
                case (int)VoltTable.FSB:
                    data = "Base Clock (MHz)";
                    break;
                case (int)VoltTable.DDRRefVol3:
                    data = "1";
                    break;
                case (int)VoltTable.Vol1:
                    data = "CPU Core Voltage";
                    break;
                case (int)VoltTable.Vol2:
                    data = "System Agent Voltage";
                    break;
                case (int)VoltTable.Vol3:
                    data = "DDR CH_A/B Voltage";
                    break;
                case (int)VoltTable.Vol4:
                    data = "DDR CH_C/D Voltage";
                    break;
                case (int)VoltTable.Vol5:
                    data = "CPU I/O Voltage";
                    break;
                case (int)VoltTable.Vol6:
                    data = "CPU PLL Voltage";
                    break;
                case (int)VoltTable.DDRRefVolt:
                    data = "DDR VREF";
                    break;
                case (int)VoltTable.DDRRef:
                    data = "DDR CH_A CA Vref Voltage";
                    break;
                case (int)VoltTable.DDRRef2:
                    data = "DDR CH_B CA Vref Voltage";
                    break;
                case (int)VoltTable.DDRRef3:
                    data = "DDR CH_C CA Vref Voltage";
                    break;
                case (int)VoltTable.DDRRef4:
                    data = "DDR CH_D CA Vref Voltage";
                    break;
                case (int)VoltTable.DDRRef5:
                    data = "DDR CH_A DQ Vref Voltage";
                    break;
                case (int)VoltTable.DDRRef6:
                    data = "DDR CH_B DQ Vref Voltage";
                    break;
                case (int)VoltTable.DDRRef7:
                    data = "DDR CH_C DQ Vref Voltage";
                    break;
                case (int)VoltTable.DDRRef8:
                    data = "DDR CH_D DQ Vref Voltage";
                    break;
                case (int)VoltTable.DDRRef9:
                    data = "PCH 1.1 Voltage";
                    break;
                case (int)VoltTable.DDRRef10:
                    data = "PCH 1.5 Voltage";
                    break;
                case (int)VoltTable.VolSensor1:
                    data = "System Agent Voltage";
                    break;
                case (int)VoltTable.VolSensor2:
                    data = "DDR CH_A/B Voltage";
                    break;
                case (int)VoltTable.VolSensor3:
                    data = "DDR CH_C/D Voltage";
                    break;
                case (int)VoltTable.VolSensor4:
                    data = "PCH 1.1 Voltage";
                    break;
                case (int)VoltTable.VolSensor5:
                    data = "CPU I/O Voltage";
                    break;
                case (int)VoltTable.VolSensor6:
                    data = "CPU PLL Voltage";
                    break;
                case (int)FanTable.CPUFanControl:
                    data = "CPU Fan";
                    break;
                case (int)FanTable.SYSFan1Ctrl:
                    data = "System Fan 1";
                    break;
                case (int)FanTable.SYSFan2Ctrl:
                    data = "System Fan 2";
                    break;
                case (int)FanTable.SYSFan3Ctrl:
                    data = "System Fan 3";
                    break;
                case (int)FanTable.SYSFan4Ctrl:
                    data = "System Fan 4";
                    break;
                case (int)PhaseTable.Phase1:
                    data = "CPU Phase Mode";
                    break;
                case (int)PhaseTable.Phase2:
                    data = "CPU I/O Phase";
                    break;
                case (int)PhaseTable.Phase3:
                    data = "DDR CH_A/B Phase";
                    break;
                case (int)PhaseTable.Phase4:
                    data = "DDR CH_C/D Phase";
                    break;
                case (int)PhaseTable.Phase6:
                    data = "DrMOS";
                    break;
                case (int)PhaseLEDTable.Phase1_LED:
                    // Indices 2 to 5 give the image paths for the default, down, over and disabled
                    // states. Index 15 and all other indices leave data empty.
                    switch (index)
                    {
                        case 2:
                            data = "image2\\LED\\AllD\\All_Default.bmp";
                            break;
                        case 3:
                            data = "image2\\LED\\All\\All_Down.bmp";
                            break;
                        case 4:
                            data = "image2\\LED\\All\\All_Over.bmp";
                            break;
                        case 5:
                            data = "image2\\LED\\All\\All_Disable.bmp";
                            break;
                        case 15:
                            break;
                        default:
                            int ledCount = 0;
                            if (SystemInfor((int)PhaseTable.Phase1, index) != "") ledCount++;
                            if (SystemInfor((int)PhaseTable.Phase2, index) != "") ledCount++;
                            if (SystemInfor((int)PhaseTable.Phase3, index) != "") ledCount++;
                            if (SystemInfor((int)PhaseTable.Phase4, index) != "") ledCount++;
                            if (SystemInfor((int)PhaseTable.Phase5, index) != "") ledCount++;
                            if (SystemInfor((int)PhaseTable.Phase6, index) != "") ledCount++;
                            break;
                    }
                    break;
                case (int)PhaseLEDTable.CPU_Phase_LED:
                    // Indices 6 to 10 return fixed numbers, and runGPMode reads index 8 as the
                    // phase count for default mode.
                    switch (index)
                    {
                        case 2:
                            // The default image is returned only when Phase1 has a label, which it
                            // does here.
                            if (SystemInfor((int)PhaseTable.Phase1, index) != "") data = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp";
                            break;
                        case 3:
                            data = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Down.bmp";
                            break;
                        case 4:
                            data = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Over.bmp";
                            break;
                        case 5:
                            data = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Disable.bmp";
                            break;
                        case 6:
                            data = "630";
                            break;
                        case 7:
                            data = "14";
                            break;
                        case 8:
                            data = "8";
                            break;
                        case 9:
                            data = "557";
                            break;
                        case 10:
                            data = "15";
                            break;
                        default:
                            // Any other index returns the Phase1 label followed by " LED", or
                            // empty when Phase1 has no label.
                            data = (SystemInfor((int)PhaseTable.Phase1, index) != "") ? SystemInfor((int)PhaseTable.Phase1, index) + " LED" : "";
                            break;
                    }
                    break;
                case (int)PhaseLEDTable.Phase3_LED:
                    // Same layout as the CPU phase LED but keyed on the Phase2 label. Indices 11
                    // to 16 are empty, and 17 and 18 return "1".
                    switch (index)
                    {
                        case 2:
                            if (SystemInfor((int)PhaseTable.Phase2, index) != "") data = "image2\\LED\\drmos\\DrMOS LED_(default).bmp";
                            break;
                        case 3:
                            data = "image2\\LED\\drmos\\DrMOS LED_(down).bmp";
                            break;
                        case 4:
                            data = "image2\\LED\\drmos\\DrMOS LED_(over).bmp";
                            break;
                        case 5:
                            data = "image2\\LED\\drmos\\DrMOS LED_(disable).bmp";
                            break;
                        case 6:
                            data = "458";
                            break;
                        case 7:
                            data = "14";
                            break;
                        case 8:
                            data = "1";
                            break;
                        case 9:
                            data = "537";
                            break;
                        case 10:
                            data = "15";
                            break;
                        case 11:
                        case 12:
                        case 13:
                        case 14:
                        case 15:
                        case 16:
                            break;
                        case 17:
                            data = "1";
                            break;
                        case 18:
                            data = "1";
                            break;
                        default:
                            data = (SystemInfor((int)PhaseTable.Phase2, index) != "") ? SystemInfor((int)PhaseTable.Phase2, index) + " LED" : "";
                            break;
                    }
                    break;
                case (int)InforTable.WattageDescription: //Wattage_Desc
                    // Indices 6 and 7 return fixed numbers and every other index returns "1". The
                    // description entries below follow the same pattern, some with an image path
                    // as the fallback.
                    switch (index)
                    {
                        case 6:
                            data = "686";
                            break;
                        case 7:
                            data = "48";
                            break;
                        default:
                            data = "1";
                            break;
                    }
                    break;
                // Indices 6 and 7 return numbers; any other index returns an image path rather
                // than "1".
                case (int)InforTable.PowerSensor_VoltDescription:
                    switch (index)
                    {
                        case 6:
                            data = "430";
                            break;
                        case 7:
                            data = "68";
                            break;
                        default:
                            data = "image2\\LED\\N_CPU_Intel.bmp";
                            break;
                    }
                    break;
                case (int)InforTable.HardwareMonitor2_to_TD2: //HW2_to_TD2
                    switch (index)
                    {
                        case 6:
                            data = "589";
                            break;
                        case 7:
                            data = "36";
                            break;
                        default:
                            data = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case (int)InforTable.HardwareMonitor1_to_TD2: //HW1_to_TD2
                    switch (index)
                    {
                        case 6:
                            data = "630";
                            break;
                        case 7:
                            data = "36";
                            break;
                        default:
                            data = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case (int)InforTable.EfficiencyDescription:
                    switch (index)
                    {
                        case 6:
                            data = "686";
                            break;
                        case 7:
                            data = "93";
                            break;
                        default:
                            data = "1";
                            break;
                    }
                    break;
                case (int)InforTable.CPU_Phase_LED_Exist: //CPU_Phase_LED_Exist
                    data = "1";
                    break;
                case (int)InforTable.CPU_Phase_LED_Display_Pos: //CPU_Phase_LED_Display_Pos
                    data = "1";
                    break;
                case (int)InforTable.NB_Temperature_Source: //NB_Temperature_Source
                    data = "1";
                    break;
                case (int)InforTable.HardwareMonitorName1: //HardwareMonitorName1
                    data = "CPU";
                    break;
                case (int)InforTable.HardwareMonitorName2: //HardwareMonitorName2
                    data = "System";
                    break;
                case (int)InforTable.HardwareMonitorName3: //HardwareMonitorName3
                    data = "";
                    break;
                case (int)InforTable.NB_Core_VoltageOffset: //NB_Core_VoltageOffset
                    data = "Realtek";
                    break;
                case (int)VoltTable.SVID_Support:
                    data = "1";
                    break;
                case (int)InforTable.OC_Gear:
                    // Bit 7 of the value from get_NewBios gives "1" when set and "" when clear, so
                    // a clear bit turns the OC gear features off through the empty-string rule.
                    bData = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    data = ((bData >> 7) == 0x01) ? "1" : "";
                    break;
                case (int)InforTable.OC_Gear_Function:
                    // Bit 6 of get_NewFlag, masked and shifted down, decides in the same way.
                    bData = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    bData &= 0x40;
                    data = ((bData >> 6) == 0x01) ? "1" : "";
                    break;
            }
            return data;
        }
        
        public override string GetBIOS(String ItemName, ref Boolean HasItem)
        {
            // setCPUClock reads the Direct OC item through this method, sharing slTemp with every
            // other lookup.
            return Class_MSIBIOSDataService.GetBIOS(ref slTemp, ItemName, ref HasItem);
        
        }
        public override string GetBIOSB(String ItemName, string strbefore, ref Boolean HasItem)
        {
            return Class_MSIBIOSDataService.GetBIOSB(ref slTemp, ItemName, strbefore, ref HasItem);
        }

        public override string GetBIOSC(ref List<string> timing, String ItemName, String Title, ref Boolean HasItem, string number = "", string Question = "")
        {
            return Class_MSIBIOSDataService.GetBIOSC(ref timing, ItemName, Title, ref HasItem, number, Question);
        }

        public override Boolean SetBIOS(String ItemName, String DataStr, String Write = "")
        {
            // setCPUClock stores the base clock through this method, with an empty Write argument.
            return Class_MSIBIOSDataService.SetBIOS(ItemName, DataStr, Write);
        }
        public override Boolean SetBIOSB(String ItemName, string DataStr, string BeforeName, String Write = "")
        {
            return Class_MSIBIOSDataService.SetBIOSB(ItemName, DataStr, BeforeName, Write);
        }

        public override void SetBIOSC(String ItemName, string DataStr, String Title, string number = "", String Write = "")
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
        /// Each public enum below starts at its own multiple of 100000, from FanTable at 17300000
        /// up to this one at 18200000. That keeps every value distinct, so SystemInfor and the
        /// other int switches can mix them. New members must stay within their enum's 100000 range.
        /// </summary>
        public enum PLLMode
        {
            Auto = 18200000
        }
        public enum InforTable
        {
            OC_Gear = 18100000,
            BusFreqName,
            BusFreqSensorName,
            CPUSensorName,
            CPUVendor,
            GPUVendor,
            GPUChip,
            WattageDescription,
            PowerSensor_VoltDescription,
            HardwareMonitor2_to_TD2,
            HardwareMonitor1_to_TD2,
            EfficiencyDescription,
            CPU_Phase_LED_Exist,
            CPU_Phase_LED_Display_Pos,
            NB_Temperature_Source,
            HardwareMonitorName1,
            HardwareMonitorName2,
            HardwareMonitorName3,
            NB_Core_VoltageOffset,
            OC_Gear_Function
        }
        /// <summary>
        /// FuncType values for getCMOSFunc and setCMOSFunc; NoEraseFlash is handled only by
        /// setCMOSFunc.
        /// </summary>
        public enum CMOSTable
        {
            GP_CIR = 18000000,
            SPIFlash_GPIO,
            OvCurrent,
            PLLOverride,
            ModelName,
            NoEraseFlash
        }
        /// <summary>
        /// States that getPhase stores in m_svid for SVID_Support.
        /// </summary>
        public enum CPU_PHASE
        {
            AUTO = 17900000,
            DISABLE
        }
        /// <summary>
        /// Values runGPMode passes to setPhase as PhaseNum.
        /// </summary>
        public enum PhaseMode
        {
            phase_auto = 17800000,
            phase_disable
        }
        /// <summary>
        /// Phase selectors for getPhase, setPhase, runGPMode and SystemInfor; SVID_Support is
        /// handled only by getPhase.
        /// </summary>
        public enum PhaseTable
        {
            Phase1 = 17700000,
            Phase2,
            Phase3,
            Phase4,
            Phase5,
            Phase6,
            SVID_Support
        }
        /// <summary>
        /// LED selectors. getPhaseLED and setPhaseLED switch on them, and SystemInfor returns their
        /// images and layout numbers by index.
        /// </summary>
        public enum PhaseLEDTable
        {
            CPU_Phase_LED = 17600000,
            Phase1_LED,
            Phase3_LED,
            Phase4_LED,
            Phase5_LED,
            Phase6_LED,
            Phase8_LED
        }
        /// <summary>
        /// Selectors for getTemp; each maps to one cached field, except Core1 and Core2, which read
        /// live.
        /// </summary>
        public enum TempTable
        {
            SYSTemp = 17500000,
            CPUTemp,
            NBTemp,
            Core1,
            Core2,
            MOS1,
            MOS2,
            MOS3,
            MOS4,
            MOS5,
            MOS6,
            MOS7,
            MOS8,
            MOS9,
            MOS10
        }
        /// <summary>
        /// Selectors that getVol, setVol, getVolCount, getVolDefault, the warning methods and
        /// buildTable all switch on. Several of them, such as Phase1, CPUFanThreshold and
        /// CPUFanControl, name option lists rather than voltages.
        /// </summary>
        public enum VoltTable
        {
            GPUVol = 17400000,
            Vol1,
            Vol2,
            Vol3,
            Vol4,
            Vol5,
            Vol6,
            DDRRef,
            DDRRef2,
            DDRRef3,
            DDRRef4,
            DDRRef5,
            DDRRef6,
            DDRRef7,
            DDRRef8,
            DDRRef9,
            DDRRef10,
            VolSensor1,
            VolSensor2,
            VolSensor3,
            VolSensor4,
            VolSensor5,
            VolSensor6,
            Multiplier,
            FSB,
            GPURatio,
            PllOverride,
            Phase1,
            Phase2,
            CPUFanThreshold,
            CPUFanControl,
            BusFreq,
            DDRRefVolt,
            TurboMode,
            CPUC3State,
            CPUC6State,
            CPUC7State,
            CIState,
            ClockMode,
            DDRRefVol,
            DDRRefVol3,
            SVID_Support,
            Phase3,
            Phase4,
            Phase5,
            Phase6,
            SYSFan1Ctrl,
            SYSFan2Ctrl,
            SYSFan3Ctrl,
            SYSFan4Ctrl,
            MOSPhase
        }
        /// <summary>
        /// Fan selectors in four groups of six: speed readings, fixed duty, manual speed limits and
        /// temperature curves. Each group runs from the CPU fan through system fans 1 to 5.
        /// </summary>
        public enum FanTable
        {
            CPUFan = 17300000,
            SYSFan1,
            SYSFan2,
            SYSFan3,
            SYSFan4,
            SYSFan5,
            CPUFanControl,
            SYSFan1Ctrl,
            SYSFan2Ctrl,
            SYSFan3Ctrl,
            SYSFan4Ctrl,
            SYSFan5Ctrl,
            CPUFanManualSpeed,
            SYSFan1ManualSpeed,
            SYSFan2ManualSpeed,
            SYSFan3ManualSpeed,
            SYSFan4ManualSpeed,
            SYSFan5ManualSpeed,
            CPUFanCtrlMinDuty,
            SYSFan1CrtlMinDuty,
            SYSFan2CrtlMinDuty,
            SYSFan3CrtlHighTemper,
            SYSFan4CrtlHighTemper,
            SYSFan5CrtlHighTemper
        }
    }
}
