using ExtensionMethods;
using CommandCenter.CPU;
using CommandCenter.CPU.AMD.FM2;
using CommandCenter.CPU.AMD.FM2.FM2CPU;
using CommandCenter.DDR.Timing;
using CommandCenter.UPI;
using System;
using System.Threading.Tasks;

using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Controls;

using System.IO;
using CommandCenter.Class;
using System.Threading;

namespace CommandCenter.MB.AMD.FM2
{
    /// <summary>
    /// Board-specific Mainboard implementation; nearly every public override answers one UI query
    /// or action, and most are switches over the integer ids declared in the nested enums at the
    /// bottom of the class.
    /// </summary>
    class MS7793_2 : Mainboard
    {
        /// <summary>
        /// Zero used by getVol as the starting position and reading before its switch picks a case,
        /// so an unmatched Vol returns position 0 and reading 0.
        /// </summary>
        const int VOLTAGE = 0;
        #region Voltage Threshold Define
        const int OVERVOTAGE = 20000;
        /// <summary>
        /// Scale of every voltage table entry: a stored 121250 stands for 121250 / 100000 = 1.2125
        /// when getVolCount formats it, and getVol divides by this before returning. m_GPUFrequency
        /// is also stored multiplied by this, so the same final division gives back the unscaled
        /// frequency.
        /// </summary>
        const int VOLT_UNIT = 100000;
        const int VOLT_STEP = 8;
        #endregion

        #region Define

        /// <summary>
        /// SMBus targets as slave and register pairs used by setVol and the phase methods. Several
        /// names share one value, which C# enums allow; the code only casts members to int, so the
        /// shared values cause no ambiguity there.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS : int
        {
            CLOCK_GEN = 210,
            VOL1_SLV = 0x20,
            VOL1_PORT = 1,

            VOL2_SLV = 0x20,
            VOL2_PORT = 2,

            VOL3_SLV = 0xFF,
            VOL3_PORT = 0xFF,

            VOL4_SLV = 0x20,
            VOL4_PORT = 0x03,

            VOL5_SLV = 0xFF,
            VOL5_PORT = 0xFF,

            VOL6_SLV = 0xFF,
            VOL6_PORT = 0xFF,

            REFVOL1_SLV = 0x26,
            REFVOL1_PORT = 1,

            REFVOL2_SLV = 0x26,
            REFVOL2_PORT = 2,

            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 1,

            REFVOL4_SLV = 0x28,
            REFVOL4_PORT = 2,

            REFVOL5_SLV = 0x2A,
            REFVOL5_PORT = 1,

            REFVOL6_SLV = 0x2A,
            REFVOL6_PORT = 2,

            CPU_PHASE = 138,

            POWER_METER = 180,

            POWERGEN = 0x00,

            HW_MONITOR2 = 0x5C,

            UP1601 = 64,

            HW_MONITOR3 = 0x5A,
        }
        #endregion
        #region P67 Power Meter Equation

        private enum DRMOSTEMP : int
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
        /// Rail selectors for getPowerCardValue; V2 and V3 follow V1 by auto-increment, so they are
        /// 33 and 34.
        /// </summary>
        private enum POWERCARD : int
        {
            V1 = 32,
            V2,
            V3,
        }
        #endregion
        #region Voltage Threshold Define
        /// <summary>
        /// Warning bounds in table units (see VOLT_UNIT). IsWarningLevel and getWarningLevel write
        /// the same numbers as literals instead of using these members, so editing a member here
        /// moves neither method's threshold.
        /// </summary>
        private enum VOLTAGE_THRESHOLD : int
        {
            FSB_Upper = 130,
            FSB_Lower = 100,
            Vol1_Upper = 150000,
            Vol1_Lower = 0,
            Vol2_Upper = 145000,
            Vol2_Lower = 0,
            Vol3_Upper = 140400,
            Vol3_Lower = 0,
            Vol4_Upper = 999999,
            Vol4_Lower = 0,
            Vol5_Upper = 140800,
            Vol5_Lower = 0,
            Vol6_Upper = 180000,
            Vol6_Lower = 0,
            RefVol_Upper = 999999,
            RefVol_Lower = 50000,
            IGD_Upper = 9999,
            IGD_Lower = 99

        }



        #endregion
        #region Define Local Variables
        #region Voltage
        /// <summary>
        /// Last values found by getVol, in table units. getVol returns these unchanged when
        /// bHWAction is false, when the item's label is empty, or when a reading maps to no table
        /// position.
        /// </summary>
        private long m_Vol1 = 0;
        private long m_Vol2 = 0;
        private long m_Vol3 = 0;
        private long m_Vol4 = 0;
        private long m_Vol5 = 0;
        private long m_Vol6 = 0;

        /// <summary>
        /// Cached DDR reference readings in table units, refreshed only by getVol with bHWAction
        /// true and a label present; the DDRRef5 cache is never refreshed by getVol.
        /// </summary>
        private float m_RefVol1 = 0;
        private float m_RefVol2 = 0;
        private float m_RefVol3 = 0;
        private float m_RefVol4 = 0;
        private float m_RefVol5 = 0;
        private float m_RefVol6 = 0;
        #endregion
        /// <summary>
        /// Last GPU engine frequency found by getVol, kept multiplied by VOLT_UNIT so getVol's
        /// shared final division returns it unscaled; a failure during the read sets it to 0.
        /// </summary>
        private float m_GPUFrequency = 0;
        #region Sensor
        private float m_HWVol1 = 0;
        private float m_HWVol2 = 0;
        private float m_HWVol3 = 0;
        private float m_HWVol4 = 0;

        private float m_CPUSensorVolt = 0;
        private float m_33SensorVolt = 0;
        private float m_5SensorVolt = 0;
        private float m_12SensorVolt = 0;
        private float m_GPUSensorVolt = 0;
        #endregion

        #region CPU FSB AND RATIO
        /// <summary>
        /// Shared by getCPUMutilper and getCPUsetMutilper: whichever of them last ran with
        /// bHWAction true decides what both return afterwards, and getCPUCoreFreq reads it without
        /// refreshing.
        /// </summary>
        private float m_CPUMutilper = 0;
        #endregion
        /// <summary>
        /// Last raw GPIO reading taken by checkOCGenie.
        /// </summary>
        private int m_OCGenie = 0;
        #region system info  
        /// <summary>
        /// Core count from the last getCPUCoreAndThreadNumber call. Core temperature, turbo ratio
        /// and ratio-setting calls pass it on, so they see 0 cores until that method has run once.
        /// </summary>
        private int m_CoreNo = 0;
        private int m_ThreadNo = 0;
        #endregion
        #region temperature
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
        #region Fan Speed
        private int m_CPUFan = 0;
        private int m_SYSFan1 = 0;
        private int m_SYSFan2 = 0;
        private int m_SYSFan3 = 0;
        private int m_SYSFan4 = 0;
        private int m_SYSFan5 = 0;
        #endregion

        #region P67 Power Meter Equation
        /// <summary>
        /// Read by getIin, getIout, getVin and getVout, each clamped below at 0; they start at 0
        /// and the bHWAction branches of those getters do nothing with them.
        /// </summary>
        private double m_Iin = 0;
        private double m_Iout = 0;
        private double m_Vin = 0;
        private double m_Vout = 0;
        #endregion

        #region Phase Number
        /// <summary>
        /// Cached phase values from getPhase1 to getPhase6; getPhase returns these when no hardware
        /// read happens on a call.
        /// </summary>
        private int m_Phase1 = 0;
        private int m_Phase2 = 0;
        private int m_Phase3 = 0;
        private int m_Phase4 = 0;
        private int m_Phase5 = 0;
        private int m_Phase6 = 0;
        #endregion

        /// <summary>
        /// Cached SVID setting that getPhase returns for the VID item.
        /// </summary>
        private int m_svid = 0;
        #region LED Indicator    
        /// <summary>
        /// Cached LED states, kept inverted: getPhaseLED reports !m_LedN, so true here means the
        /// LED is reported off.
        /// </summary>
        private bool m_Led1 = false;
        private bool m_Led2 = false;
        private bool m_Led3 = false;
        private bool m_Led4 = false;
        private bool m_Led5 = false;
        private bool m_Led6 = false;
        private bool m_Led7 = false;

        #endregion
        #endregion

        #region Declare Class

        /// <summary>
        /// Assigned twice in the constructor; the second assignment, to the BIOS data configuration
        /// file, is the object every later IniReadValue and IniWriteValue in this class uses,
        /// including the per-fan default mode flags.
        /// </summary>
        CommandCenter.Class.Class_INI read_INI = null;
        CommandCenter.Class.Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        CommandCenter.Class.Class_MSISMBService Class_MSISMBService = null;
        CommandCenter.Class.Class_PELRAVELClockService Class_PELRAVELClockService = null;
        CommandCenter.Class.Class_MSICPUService Class_MSICPUService = null;
        CommandCenter.Class.Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        CommandCenter.Class.Class_MSIDDRService Class_MSIDDRService = null;
        CommandCenter.Class.Class_MSIWMIService Cass_MSIWMIService = null;

        CommandCenter.DDR.Timing.DDRTIMING ddrtiming = null;

        CommandCenter.CPU.CPU CPU = null;

        CommandCenter.UPI.uP1618 uP1618 = null;

        #endregion




        /// <summary>
        /// One list object passed by reference into the constructor's BIOS lookups and into GetBIOS
        /// and GetBIOSB, so all those calls work on the same list.
        /// </summary>
        List<string> slTemp = new List<string>();
        int MBID = 0;
        int MBVER = 0;
        /// <summary>
        /// Display lists filled by buildTable and copied into csItem by getVolCount for the fan
        /// threshold, fan control and phase items.
        /// </summary>
        List<string> csFanThreshold = new List<string>();
        List<string> csFanCtl = new List<string>();
        List<string> csPhase1 = new List<string>();
        List<string> csPhase2To6 = new List<string>();
        List<string> csRatio = new List<string>();
        List<byte> apslimit = new List<byte>();
        /// <summary>
        /// Filled once by buildPhaseConfig and handed to the uP1618 object on each phase query and
        /// change.
        /// </summary>
        List<byte> apsconfig = new List<byte>();
        /// <summary>
        /// Per-fan limits, empty until initFanLimit adds five entries; getFanLimit and setFanLimit
        /// index it directly, so fan ids 0 to 4 are valid only after that call.
        /// </summary>
        List<int> FanLimit = new List<int>();
        /// <summary>
        /// Default register values read once at construction from the first and second monitoring
        /// chip; the default fan methods index these lists instead of reading hardware.
        /// </summary>
        List<int> DefaultValue = new List<int>();
        List<int> hw1DefaultValue = new List<int>();
        /// <summary>
        /// Scratch list cleared and refilled from hardware by the fallback paths of
        /// GetCurrentCoreRatio and GetCurrentCoreFrequency.
        /// </summary>
        List<int> TurboRatio = new List<int>();

        /// <summary>
        /// Board product name from WMI; its substrings pick the chipset label used by the
        /// constructor and by SystemInfor.
        /// </summary>
        string mb = "";
        
        /// <summary>
        /// Table position of the voltage item found during construction whose label contains VTT,
        /// with that item's id in vttVol; both stay -1 when nothing matches, and runGPMode then
        /// skips its voltage step.
        /// </summary>
        int vtt = -1;
        int vttVol = -1;
        /// <summary>
        /// Preset chosen by setGPMode and applied by runGPMode; only 0, 1 and 2 have an effect.
        /// </summary>
        int GPMode = 0;//nGUIMode
        int OCMode = 0;
        /// <summary>
        /// Board string passed to the constructor and stored as given.
        /// </summary>
        string sMB = "";
        /// <summary>
        /// BIOS version string from WMI; whether it contains "V3." chooses start values in
        /// buildVolTable5 and buildRefVolTable2, the Vol5 default, and some SystemInfor labels.
        /// </summary>
        string bios = "";

        /// <summary>
        /// BIOS setup values read in the constructor: the CPU and CPU-NB voltage strings (a hex
        /// code or "Auto") are getVol's fallback when no saved voltage file exists, and GPUEngine
        /// is the GPU frequency text getVol parses.
        /// </summary>
        string sCPUVoltage = "";
        string sCPUNBVoltage = "";
        string GPUEngine = "";

        /// <summary>
        /// Creates every service object, reads BIOS setup values, fills the tables and caches
        /// hardware defaults. The order matters: the CPU object must exist before buildTable asks
        /// it for ratio tables, and the tables are filled before the VTT scan looks up a position
        /// in them.
        /// </summary>
        public MS7793_2(string _sMB)
        {
            sMB = _sMB;

            Cass_MSIWMIService = new CommandCenter.Class.Class_MSIWMIService();

            mb = Cass_MSIWMIService.get_MotherBoardProduct();
            this.bios = Cass_MSIWMIService.get_BIOSVersion();

            // The chipset label is the first of four substrings found in the WMI product name,
            // with the last label as fallback; the same choice is repeated for the CPU object and
            // in SystemInfor, so all copies should change together.
            Class_PELRAVELCommService = new CommandCenter.Class.Class_PELRAVELCommService("AMD", mb.IndexOf("A88") != -1 ? "A88X" : mb.IndexOf("A85") != -1 ? "A85X" : mb.IndexOf("A75") != -1 ? "A75" : "A55", 1, 0, 0, 0, 0, 0x5C, 0x5A, 4);

            read_INI = new CommandCenter.Class.Class_INI(@"C:\PELRAVEL\Command Center\PELRAVELSuperIO.cfg");

            Class_PELRAVELSuperIOService = new CommandCenter.Class.Class_PELRAVELSuperIOService();

            Class_MSISMBService = new CommandCenter.Class.Class_MSISMBService();

            Class_PELRAVELClockService = new CommandCenter.Class.Class_PELRAVELClockService("IDT9LRS4850", "AMD");

            Class_MSICPUService = new CommandCenter.Class.Class_MSICPUService();

            Class_MSIBIOSDataService = new CommandCenter.Class.Class_MSIBIOSDataService();

            Class_MSIDDRService = new CommandCenter.Class.Class_MSIDDRService();

            Cass_MSIWMIService = new CommandCenter.Class.Class_MSIWMIService();

            // The CPU object gets the comm and CPU services plus the chipset label; buildTable
            // later calls it to fill the GPU ratio, CPU ratio and base clock lists.
            this.CPU = new CommandCenter.CPU.AMD.FM2.FM2CPU.FM2CPU(Class_PELRAVELCommService, Class_MSICPUService, "7793", "2",mb.IndexOf("A88")!=-1?"A88X":mb.IndexOf("A85")!=-1?"A85X":mb.IndexOf("A75")!=-1?"A75":"A55");
            // SystemInfor(128, 0) is passed as the timing object's argument; its timing ranges are
            // built later by DelayLoading rather than here.
            this.ddrtiming = new CommandCenter.DDR.Timing.DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, this.SystemInfor(128, 0), 4, false);

            this.uP1618 = new CommandCenter.UPI.uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);

            // HasItem is shared by all three retry loops and never reset between them, so once one
            // lookup finds its item the next loop keeps going only while its own string is empty.
            bool HasItem = false;
            read_INI = new CommandCenter.Class.Class_INI(@"C:\PELRAVEL\Command Center\MSIBIOSData.cfg");

            int time = 0;
            // The BIOS lookups run only when the configuration file marks support with the text
            // "1"; otherwise the three strings stay empty and getVol falls back to other sources.
            if (read_INI.IniReadValue("MSIBIOSData_CC", "ScewinSupport") == "1")
            {
                // Retries until the item is found with a non-empty value. time counts 0 to 6
                // before the break, so at most seven lookups about 100 ms apart run before the
                // loop gives up with whatever the last call returned.
                while (!HasItem || sCPUVoltage == "")
                {
                    // Asks first with the extra "0" and "1" arguments and, when that reports no
                    // item, asks again without them.
                    sCPUVoltage = Class_MSIBIOSDataService.GetBIOSC(ref slTemp, "CPU Voltage", "Overclocking", ref HasItem, "0", "1");
                    if (!HasItem)
                        sCPUVoltage = Class_MSIBIOSDataService.GetBIOSC(ref slTemp, "CPU Voltage", "Overclocking", ref HasItem);
                    // Join on the current thread with a timeout returns after about 100 ms,
                    // serving as a pause between attempts.
                    System.Threading.Thread.CurrentThread.Join(100);
                    if (time > 5)
                        break;
                    time++;
                }
                time = 0;
                while (!HasItem || sCPUNBVoltage == "")
                {
                    sCPUNBVoltage = Class_MSIBIOSDataService.GetBIOSC(ref slTemp, "CPU-NB Voltage", "Overclocking", ref HasItem, "0", "1");
                    if (!HasItem)
                        sCPUNBVoltage = Class_MSIBIOSDataService.GetBIOSC(ref slTemp, "CPU-NB Voltage", "Overclocking", ref HasItem);
                    System.Threading.Thread.CurrentThread.Join(100);
                    if (time > 5)
                        break;
                    time++;
                }
                time = 0;
                // The GPU frequency text uses the plain lookup, with no second form.
                while (!HasItem || GPUEngine == "")
                {
                    GPUEngine = Class_MSIBIOSDataService.GetBIOS(ref slTemp, "Adjust GPU Engine Frequency", ref HasItem);
                    System.Threading.Thread.CurrentThread.Join(100);
                    if (time > 5)
                        break;
                    time++;
                }
            }

            // Calls buildTable for every integer 0 to 60 on thread-pool threads, in no fixed
            // order; each case shown in buildTable appends only to lists of its own, so no two
            // cases write the same list.
            Parallel.For(0, 61, i => buildTable(i));

            // Scans items 7 to 12 for a label containing VTT; the last match wins, and getVol with
            // bHWAction true supplies its current table position.
            for (int i = 7; i <= 12; i++)
            {
                if (SystemInfor(i).ToUpper().IndexOf("VTT") > -1)
                {
                    getVol(i, ref vtt, true);
                    vttVol = i;
                }
            }
            // Fixed byte lists for the phase controller; see buildPhaseConfig for where apsconfig
            // goes.
            buildPhaseLimit();
            buildPhaseConfig();
            // Default values are read once here; the default fan methods later index these lists
            // and never re-read hardware.
            Class_PELRAVELSuperIOService.hw_getDefaultValue(ref DefaultValue);
            Class_PELRAVELSuperIOService.hw1_getDefaultValue(ref hw1DefaultValue);
        }

        #region VCore Reading Helper Functions
        /// <summary>
        /// Parses a hexadecimal string into its value. Characters with codes above '@' count as
        /// letters (code minus 55, so 'A' is 10) and the rest as digits (code minus 48); input is
        /// upper-cased first so 'c' and 'C' agree. Example: "4C" gives 4 × 16 + 12 = 76. An empty
        /// string gives 0. Characters are not validated, so callers keep "Auto" away from it.
        /// </summary>
        private double StringToInt(string String2)
        {
            String2 = String2.ToUpper();

            int iTimeStamp = 0;
            double nIP4 = 0;

            byte[] array;
            array = Encoding.ASCII.GetBytes(String2);

            // Walks from the last character back, weighting each by 16 raised to its distance from
            // the end of the string.
            for (iTimeStamp = array.Length - 1; iTimeStamp >= 0; iTimeStamp--)
                nIP4 += array[iTimeStamp] > 64 ? (array[iTimeStamp] - 55) * Math.Pow(16F, array.Length - 1 - iTimeStamp) : (array[iTimeStamp] - 48) * Math.Pow(16F, array.Length - 1 - iTimeStamp);
            return nIP4;
        }

        #endregion

        /// <summary>
        /// Builds the DDR timing ranges outside the constructor, on the timing object created
        /// there.
        /// </summary>
        public override void DelayLoading()
        {
            ddrtiming.BuildTimingRange();
        }

        #region MB Common Methods

        /// <summary>
        /// Stores the board id and version for getMBID and getMBVER; the version defaults to 1.
        /// </summary>
        public override void setMBID(int mbid, int mbver = 1)
        {
            this.MBID = mbid;
            this.MBVER = mbver;

        }

        public override int getMBID()
        {
            return this.MBID;
        }

        public override int getMBVER()
        {
            return this.MBVER;
        }




        #endregion

        /// <summary>
        /// Appends five fixed bytes; the constructor calls it once, and another call would append a
        /// second copy.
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
        /// Appends three fixed bytes that checkCPUAutoPhase and setPhase1 pass to the uP1618
        /// object; the constructor calls it once, and another call would append a second copy.
        /// </summary>
        private void buildPhaseConfig()
        {
            apsconfig.Add(0x45);
            apsconfig.Add(0x23);
            apsconfig.Add(0x01);
        }

        #region CPU Clocking

        /// <summary>
        /// AMD only
        /// </summary>
        public override void initFanLimit()
        {
            // Must run before getFanLimit or setFanLimit: it appends five limits of 1000, making
            // fan ids 0 to 4 valid; a second call appends five more.
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
        }

        public override int getFanLimit(int fanid)
        {
            // Fan ids outside the filled range throw ArgumentOutOfRangeException from the list
            // indexer; setFanLimit has the same rule.
            return FanLimit[fanid];
        }

        public override void setFanLimit(int fanid, int fanrpm)
        {
            FanLimit[fanid] = fanrpm;
        }

        /// <summary>
        /// //get the dram timing ranges
        /// </summary>
        /// <param name="Timing">timing index</param>
        /// <param name="csItem">return the current selected item</param>
        /// <param name="bDIMM">if it is dram, indicate which DIMM are in the current system</param>
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            // Timing 0 and 81 come from the DDR timing object, whose ranges DelayLoading builds;
            // every other index goes to the DDR service.
            if (Timing == 81 || Timing == 0)
                ddrtiming.GetRange(Timing, ref csItem,ref bDIMM);
            else
                this.Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }
        /// <summary>
        /// //get the dram timing setting value
        /// </summary>
        /// <param name="Timing">timing index</param>
        /// <param name="Channel">indicate if Timing index is from the setting table or channel B</param>
        /// <returns>return the dram timing setting value</returns>
        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string value = "";
            // Returns whatever string the timing object gives for the index and channel; nothing
            // is cached here.
            value = ddrtiming.GetValue(Timing, Channel);
            return value;
        }

        public override void SetChannel(int iChannel)
        {
            ddrtiming.setchannel(iChannel);
        }


        public override void SetTimingValue(int Timing, string value, int Channel = 0)
        {
            // Writes through the timing object's setHaswellTimingValue for every timing index,
            // forwarding Channel unchanged.
            ddrtiming.setHaswellTimingValue(Timing, value, Channel);
        }

        public override ExtensionMethods.MyExtensions.DDRData GetDDRData(byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }

        /// <summary>
        /// Get DRAM Clock
        /// </summary>
        /// <param name="ratio"></param>
        /// <returns></returns>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            // Works out the memory clock from a divider code in PCI config space and writes the
            // matching multiplier into ratio. CPUID leaf 1 EAX masked with 0x00FF0FF0 keeps the
            // family and model fields and drops the stepping; four masked values select package
            // types 1 to 4, and any other leaves 0.
            uint[] info = new uint[4];
            Class_MSICPUService.CPUID(ref info, 1);
            int PackageType = 0;
            uint iFamilyModel = 0;
            if (info != null)
            {
                iFamilyModel = (uint)(info[0] & 0x00FF0FF0);
            }

            if (iFamilyModel == 0x610F00)
            {
                PackageType = 1;
            }
            else if (iFamilyModel == 0x610F30)
            {
                PackageType = 2;
            }
            else if (iFamilyModel == 0x630F00 || iFamilyModel == 0x630F80)
            {
                PackageType = 3;
            }
            else if (iFamilyModel == 0x700F00)
            {
                PackageType = 4;
            }
            uint uResult;
            // Clears the low three bits of register 268 on the first config target and writes it
            // back before the divider is read; the zero-code path below sets some of those bits
            // again to retry.
            uResult = Class_PELRAVELCommService.readPCICFG(0, 1, 0x18, 268);
            uResult &= 248;
            Class_PELRAVELCommService.writePCICFG(0, 1, 0x18, 268, uResult);

            uint uFID;
            // The divider code is the low five bits of register 148, so it lies in 0 to 31.
            uFID = (uint)Class_PELRAVELCommService.readPCICFG(0, 2, 0x18, 148);
            uFID &= 0x001F;
            // A zero code triggers one retry: package type 2 sets bit 0 and reads register 404
            // instead; every other type sets bits 0 and 1 and reads register 148 again. The retry
            // result is masked the same way and not checked again.
            if (uFID == 0)
            {
                if (PackageType == 2)
                {
                    uResult |= 0x0001;
                    Class_PELRAVELCommService.writePCICFG(0, 1, 0x18, 268, uResult);
                    uFID = (uint)Class_PELRAVELCommService.readPCICFG(0, 2, 0x18, 404);
                }
                else
                {
                    uResult |= 0x0003;
                    Class_PELRAVELCommService.writePCICFG(0, 1, 0x18, 268, uResult);
                    uFID = (uint)Class_PELRAVELCommService.readPCICFG(0, 2, 0x18, 148);
                }
                uFID &= 0x001F;
            }
            int dFrequency = 0;
            try
            {
                // Each known code sets ratio and computes the frequency in one of two forms, both
                // scaled by blck. With blck 100: code 0x12 sets ratio 8 and gives 8 × 2 × 10000 ×
                // 100 / 10000 = 1600; code 0x0A sets ratio 4 and gives (8 × 13333 + 5) × 100 /
                // 10000 = 1066.69, truncated to 1066. An unknown code leaves ratio as passed and
                // returns 0.
                switch (uFID)
                {
                    case 0x02: ratio = 1;
                        dFrequency = (int)Convert.ToDouble((ratio * 2) * 10000 * blck / 10000); break;
                    case 0x04: ratio = 2.5;
                        dFrequency = (int)Convert.ToDouble(((ratio * 2) * 13333 + 5) * blck / 10000); break;
                    case 0x06: ratio = 4;
                        dFrequency = (int)Convert.ToDouble((ratio * 2) * 10000 * blck / 10000); break;
                    case 0x0A: ratio = 4;
                        dFrequency = (int)Convert.ToDouble(((ratio * 2) * 13333 + 5) * blck / 10000); break;
                    case 0x0E: ratio = 5;
                        dFrequency = (int)Convert.ToDouble(((ratio * 2) * 13333 + 5) * blck / 10000); break;
                    case 0x12: ratio = 8;
                        dFrequency = (int)Convert.ToDouble((ratio * 2) * 10000 * blck / 10000); break;
                    case 0x16: ratio = 7;
                        dFrequency = (int)Convert.ToDouble(((ratio * 2) * 13333 + 5) * blck / 10000); break;
                    case 0x19: ratio = 10.5;
                        dFrequency = (int)Convert.ToDouble((ratio * 2) * 10000 * blck / 10000); break;
                    case 0x1A: ratio = 8;
                        dFrequency = (int)Convert.ToDouble(((ratio * 2) * 13333 + 5) * blck / 10000); break;
                    case 0x1F: ratio = 12;
                        break;
                    default:
                        break;
                }
            }
            catch (System.Exception)
            {
                // Any exception from the arithmetic returns 0; ratio may already have been changed
                // by then.
                dFrequency = 0;
            }
            return dFrequency;
        }

        public override bool LockMAXCPURatio()
        {
            uint proFlag = 0;
            uint eax = 0;
            // Reads the MSR's low half into eax and tests the six bits starting at bit 17; any
            // nonzero field returns true. Example: eax 0x00040000 gives (0x40000 >> 17) & 0x3F =
            // 2, so true.
            proFlag = Class_PELRAVELCommService.readMSR(0xC0010071, ref eax);
            int b = (int)eax;
            int temp = (b >> 17 & 0x3F);
            return temp > 0;
        }

        /// <summary>
        /// Method that return CPU Core Frequency
        /// </summary>
        /// <returns></returns>
        public override int getCPUCoreFreq()
        {
            // Both factors are truncated to int before multiplying, so a clock of 100.2 and a
            // cached multiplier of 38.5 give 100 × 38 = 3800. The multiplier is the cached one;
            // call getCPUMutilper(true) first for a fresh value.
            int Frequency = (int)getCPUClock() * (int)getCPUMutilper();
            return Frequency;
        }
        /// <summary>
        /// Method that return CPU Multiper Ratio
        /// </summary>
        /// <param name="bHWAction"></param>
        /// <returns></returns>
        public override float getCPUMutilper(bool bHWAction = false)
        {
            //if the parameter is set true, it will set a action to read the value from chipset register.
            if (bHWAction)
            {
                // Hardware is read only when asked; otherwise the cached value, shared with
                // getCPUsetMutilper, is returned.
                m_CPUMutilper = Class_MSICPUService.getCPUMutilper();
            }
            return m_CPUMutilper;
        }

        public override float getDefaultCPUMutilper()
        {
            float ratio = 0;
            // ratio starts at 0 and holds whatever the CPU service writes into it for the named
            // default.
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref ratio);
            return ratio;
        }

        public override float getCPUsetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                // Same cache as getCPUMutilper, filled here from the service's set multiplier
                // instead of the current one.
                m_CPUMutilper = Class_MSICPUService.GetCPUsetMutilper();
            }
            return m_CPUMutilper;
        }

        public override void getDCPUlimit(ref List<float> value)
        {
            float ratio = 0;
            int CoreNo = 0, ThreadNo = 0;
            // Refreshes the core count, which also updates m_CoreNo, and appends one default limit
            // per core, looked up under the keys Core1Raiolimit, Core2Raiolimit and so on as
            // spelled. ratio is reused between iterations, so a lookup that writes nothing repeats
            // the previous core's value. value is appended to, not cleared.
            this.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            for (int i = 0; i < CoreNo; i++)
            {
                Class_MSICPUService.GetDefaultValue(String.Format("Core{0}Raiolimit", i + 1), ref ratio);
                value.Add(ratio);
            }
        }

        /// <summary>
        /// Method that return CPU CoreNo, ThreadNo
        /// </summary>
        /// <param name="CoreNo"></param>
        /// <param name="ThreadNo"></param>
        /// <param name="bHWAction"></param>
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            // bHWAction is ignored; every call asks the CPU service and stores the counts in
            // m_CoreNo and m_ThreadNo for the per-core methods that follow.
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            //Pass the value to Local Variable
            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }
        public override List<int> getCoreTemperature()
        {
            // Passes the cached core count, so it depends on getCPUCoreAndThreadNumber having run
            // first.
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }

        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            int TurboRatio = 0;
            // The CPU service fills TurboRatioLimit for m_CoreNo cores and sets the maximum, which
            // is returned as uint; bIsP67 is not passed on.
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref TurboRatio, ref TurboRatioLimit, bHWAction);
            //Return max turbo ratio value
            return (uint)TurboRatio;
        }

        public override void getDefaultCPUTurboRatio(ref List<float> TurboRatioLimit)
        {
            // Replaces the list with m_CoreNo copies of one multiplier: the vt.Multiplier entry at
            // the CPU ratio default position from getVolDefault. If that position is -1 because
            // the ratio is not in the list, the indexer throws.
            TurboRatioLimit.Clear();
            for (int i = 0; i < m_CoreNo; i++)
            {
                TurboRatioLimit.Add(vt.Multiplier[(int)getVolDefault((int)VioceTable.VoiceTableList.CPURatio)]);
            }
        }

        /// <summary>
        /// Method that return the Current Base Frequency
        /// </summary>
        /// <returns></returns>
        public override double GetCurrentBaseClock()
        {
            // getCPUClock reads the clock service on every call, whatever the flag says.
            return getCPUClock(true);
        }

        public override double GetCurrentFrequency()
        {
            // Straight pass-through to the clock service; no caching.
            return this.Class_PELRAVELClockService.GetCurrentFrequency();

        }

        public override System.Collections.Generic.List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> ratio = new List<double>();
            // Uses the clock service's per-core ratios whenever it returns at least one entry and
            // the first is not negative.
            ratio = this.Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);
            // Fallback for an empty list or a negative first ratio: the list and the shared
            // TurboRatio are cleared, TurboRatio is refilled from hardware, and its entries are
            // appended one per index the guards allow, up to eight. An index past the refilled
            // list's end throws from the indexer.
            if (ratio.Count == 0 || ratio[0] < 0)
            {
                ratio.Clear();
                TurboRatio.Clear();
                this.getCPUMaxTurboRatio_CoreRatioLimit(ref this.TurboRatio, false, true);
                if (iCoreNo > 0) ratio.Add(TurboRatio[0]);
                if (iCoreNo > 1) ratio.Add(TurboRatio[1]);
                if (iCoreNo > 2) ratio.Add(TurboRatio[2]);
                if (iCoreNo > 3) ratio.Add(TurboRatio[3]);
                if (iCoreNo > 4) ratio.Add(TurboRatio[4]);
                if (TurboRatio.Count > 5) ratio.Add(TurboRatio[5]);
                if (iCoreNo > 6) ratio.Add(TurboRatio[6]);
                if (iCoreNo > 7) ratio.Add(TurboRatio[7]);
            }
            return ratio;
        }

        public override System.Collections.Generic.List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> ratio = new List<double>();
            // Same fallback as GetCurrentCoreRatio, except each turbo ratio is multiplied by a
            // fresh base clock read, so a ratio of 38 at a clock of 100.0 gives 3800.
            ratio = this.Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);
            if (ratio.Count == 0 || ratio[0] < 0)
            {
                ratio.Clear();
                TurboRatio.Clear();
                this.getCPUMaxTurboRatio_CoreRatioLimit(ref this.TurboRatio, false, true);
                if (iCoreNo > 0) ratio.Add(TurboRatio[0] * getCPUClock(true));
                if (iCoreNo > 1) ratio.Add(TurboRatio[1] * getCPUClock(false));
                if (iCoreNo > 2) ratio.Add(TurboRatio[2] * getCPUClock(false));
                if (iCoreNo > 3) ratio.Add(TurboRatio[3] * getCPUClock(false));
                if (iCoreNo > 4) ratio.Add(TurboRatio[4] * getCPUClock(false));
                if (TurboRatio.Count > 5) ratio.Add(TurboRatio[5] * getCPUClock(false));
                if (iCoreNo > 6) ratio.Add(TurboRatio[6] * getCPUClock(false));
                if (iCoreNo > 7) ratio.Add(TurboRatio[7] * getCPUClock(false));
            }
            return ratio;
        }

        /// <summary>
        /// CPU Voltage
        /// </summary>
        public override long checkOVSwitch()
        {
            // This method, getVCoreVID and checkCPUOVSwitch return 0 without touching hardware.
            return 0;
        }

        public override long getVCoreVID()
        {
            return 0;
        }
        public override long getVCoreOffset()
        {
            // Asks the uP1618 object for the offset with the fixed arguments 0x20 and 0; nothing
            // is cached.
            return uP1618.getVCoreOffset(0x20, 0);
        }

        public override long checkCPUOVSwitch()
        {
            return 0;
        }


        #region Temperature
        /// <summary>
        /// Method that return Temperature in Integer type
        /// </summary>
        /// <param name="Temp"></param>
        /// <param name="bHWAction"></param>
        /// <returns></returns>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            // CPU and system temperatures come from the first monitoring chip only when bHWAction
            // is true and the label from SystemInfor(121 or 122) is non-empty; otherwise the last
            // cached value returns. The diode and maximum cases read the CPU service on every
            // call, the north bridge case is always 0, and an unknown Temp returns 0.
            int iTemperature = 0;
            switch (Temp)
            {
                //System
                case (int)SiSoftware.SystemInfo.TEMP_MONITOR_TYPE.TYPE_CPU_TEMP:
                    if (bHWAction && SystemInfor(121) != "")
                        m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetTemperature((int)HardWareMoniter.MS7693_2.HardWareTemperature.ADCPU);
                    iTemperature = m_CPUTemp;
                    break;
                case (int)SiSoftware.SystemInfo.TEMP_MONITOR_TYPE.TYPE_SSYS_TEMP:
                    if (bHWAction && SystemInfor(122) != "")
                        m_SYSTemp = Class_PELRAVELSuperIOService.hw_GetTemperature((int)HardWareMoniter.MS7693_2.HardWareTemperature.ADSYSTEM);
                    iTemperature = m_SYSTemp;
                    break;
                case (int)SiSoftware.SystemInfo.TEMP_MONITOR_TYPE.TYPE_NBC_TEMP:
                    iTemperature = 0;
                    break;

                //MOS Temperature 
                case 91: if (bHWAction && SystemInfor(91) != "") m_MOSTemp1 = 20; iTemperature = m_MOSTemp1; break;
                case 92: if (bHWAction && SystemInfor(92) != "") m_MOSTemp2 = 25; iTemperature = m_MOSTemp2; break;
                case 93: if (bHWAction && SystemInfor(93) != "") m_MOSTemp3 = 30; iTemperature = m_MOSTemp3; break;
                case 94: if (bHWAction && SystemInfor(94) != "") m_MOSTemp4 = 35; iTemperature = m_MOSTemp4; break;
                case 95: if (bHWAction && SystemInfor(95) != "") m_MOSTemp5 = 40; iTemperature = m_MOSTemp5; break;
                case 96: if (bHWAction && SystemInfor(96) != "") m_MOSTemp6 = 45; iTemperature = m_MOSTemp6; break;
                case 97: if (bHWAction && SystemInfor(97) != "") m_MOSTemp7 = 50; iTemperature = m_MOSTemp7; break;
                case 98: if (bHWAction && SystemInfor(98) != "") m_MOSTemp8 = 55; iTemperature = m_MOSTemp8; break;
                case 99: if (bHWAction && SystemInfor(99) != "") m_MOSTemp9 = 60; iTemperature = m_MOSTemp9; break;
                case 100: if (bHWAction && SystemInfor(100) != "") m_MOSTemp10 = 65; iTemperature = m_MOSTemp10; break;

                case (int)SiSoftware.SystemInfo.TEMP_MONITOR_TYPE.TYPE_CPU_TEMP_DIO:
                    iTemperature = Class_MSICPUService.getCPUCoreTemp();
                    break;

                case (int)SiSoftware.SystemInfo.TEMP_MONITOR_TYPE.TYPE_MAX_CPU_TEMP:
                    iTemperature = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;

            }

            return iTemperature;
        }
        #endregion
        #region Voltage Method
        /// <summary>
        /// Method that return Different voltage type item(s) count
        /// </summary>
        /// <param name="Vol"></param>
        /// <param name="csItem"></param>
        /// <returns></returns>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            // csItem is cleared and rebuilt with one display string per entry, at the same
            // positions as the source list, so a position chosen in the UI indexes both.
            csItem.Clear();
            int ItemCount = 0;
            switch (Vol)
            {
                #region CPU
                // GPU ratio, CPU multiplier and base clock entries format with one decimal, e.g.
                // 38 becomes "38.0"; the return value is the source list's count.
                case (int)VioceTable.VoiceTableList.GPURatio:
                    ItemCount = vt.GPURatio.Count();
                    for (int pos = 0; pos < ItemCount; pos++)
                    {
                        string voltage = string.Format("{0:0.0}", vt.GPURatio[pos]);
                        csItem.Insert(pos, voltage);
                    }
                    break;
                // PLL entries are copied as text and ItemCount stays 0, so callers wanting the
                // count read csItem.Count; the fan threshold, phase and fan control cases below
                // behave the same way.
                case (int)VioceTable.VoiceTableList.PLLOverride:
                    for (int pos = 0; pos < vt.PLLOverride.Count(); pos++)
                    {
                        csItem.Insert(pos, vt.PLLOverride[pos]);
                    }
                    break;
                case (int)VioceTable.VoiceTableList.CPURatio:
                    ItemCount = vt.Multiplier.Count();
                    for (int pos = 0; pos < ItemCount; pos++)
                    {
                        string voltage = string.Format("{0:0.0}", vt.Multiplier[pos]);
                        csItem.Insert(pos, voltage);
                    }
                    break;
                case (int)VioceTable.VoiceTableList.FSB:
                    ItemCount = vt.FSB.Count();
                    for (int pos = 0; pos < ItemCount; pos++)
                    {
                        string voltage = string.Format("{0:0.0}", vt.FSB[pos]);
                        csItem.Insert(pos, voltage);
                    }
                    break;
                // An entry of -1 shows as "Auto", since a numeric format string has no effect on a
                // string argument; other entries divide by VOLT_UNIT with four decimals, so 121250
                // shows as "1.2125". Vol2, Vol3 and DDRRef5 use the same rule.
                case (int)VioceTable.VoiceTableList.Vol1:
                    ItemCount = vt.Vol1.Count();
                    for (int pos = 0; pos < ItemCount; pos++)
                    {
                        string voltage;
                        if (vt.Vol1[pos] == -1)
                            voltage = string.Format("{0:0.0000}", "Auto");
                        else
                            voltage = string.Format("{0:0.0000}", vt.Vol1[pos] / (double)VOLT_UNIT);
                        csItem.Insert(pos, voltage);
                    }
                    break;
                case (int)VioceTable.VoiceTableList.Vol2:
                    ItemCount = vt.Vol2.Count();
                    for (int pos = 0; pos < ItemCount; pos++)
                    {
                        string voltage;
                        if (vt.Vol2[pos] == -1)
                            voltage = string.Format("{0:0.0000}", "Auto");
                        else
                            voltage = string.Format("{0:0.0000}", vt.Vol2[pos] / (double)VOLT_UNIT);
                        csItem.Insert(pos, voltage);
                    }
                    break;
                    #endregion
                case (int)VioceTable.VoiceTableList.Vol3:
                    ItemCount = vt.Vol3.Count();
                    for (int pos = 0; pos < ItemCount; pos++)
                    {
                        string voltage;
                        if (vt.Vol3[pos] == -1)
                            voltage = string.Format("{0:0.0000}", "Auto");
                        else
                            voltage = string.Format("{0:0.0000}", vt.Vol3[pos] / (double)VOLT_UNIT);
                        csItem.Insert(pos, voltage);
                    }
                    break;
                case (int)VioceTable.VoiceTableList.Vol4:
                    ItemCount = vt.Vol4.Count();
                    for (int pos = 0; pos < ItemCount; pos++)
                    {
                        // Vol4 to Vol6 and the DDR reference lists other than DDRRef5 format every
                        // entry numerically, with no Auto case.
                        string voltage = string.Format("{0:0.0000}", vt.Vol4[pos] / (double)VOLT_UNIT);
                        csItem.Insert(pos, voltage);
                    }
                    break;
                case (int)VioceTable.VoiceTableList.Vol5:
                    ItemCount = vt.Vol5.Count();
                    for (int pos = 0; pos < ItemCount; pos++)
                    {
                        string voltage = string.Format("{0:0.0000}", vt.Vol5[pos] / (double)VOLT_UNIT);
                        csItem.Insert(pos, voltage);
                    }
                    break;
                case (int)VioceTable.VoiceTableList.Vol6:
                    ItemCount = vt.Vol6.Count();
                    for (int pos = 0; pos < ItemCount; pos++)
                    {
                        string voltage = string.Format("{0:0.0000}", vt.Vol6[pos] / (double)VOLT_UNIT);
                        csItem.Insert(pos, voltage);
                    }
                    break;
                case (int)VioceTable.VoiceTableList.DDRRef:
                    ItemCount = vt.DDRRef.Count();
                    for (int pos = 0; pos < ItemCount; pos++)
                    {
                        string voltage = string.Format("{0:0.0000}", vt.DDRRef[pos] / (double)VOLT_UNIT);
                        csItem.Insert(pos, voltage);
                    }
                    break;
                case (int)VioceTable.VoiceTableList.DDRRef2:
                    ItemCount = vt.DDRRef2.Count();
                    for (int pos = 0; pos < ItemCount; pos++)
                    {
                        string voltage = string.Format("{0:0.0000}", vt.DDRRef2[pos] / (double)VOLT_UNIT);
                        csItem.Insert(pos, voltage);
                    }
                    break;
                case (int)VioceTable.VoiceTableList.DDRRef3:
                    ItemCount = vt.DDRRef3.Count();
                    for (int pos = 0; pos < ItemCount; pos++)
                    {
                        string voltage = string.Format("{0:0.0000}", vt.DDRRef3[pos] / (double)VOLT_UNIT);
                        csItem.Insert(pos, voltage);
                    }
                    break;
                case (int)VioceTable.VoiceTableList.DDRRef4:
                    ItemCount = vt.DDRRef4.Count();
                    for (int pos = 0; pos < ItemCount; pos++)
                    {
                        string voltage = string.Format("{0:0.0000}", vt.DDRRef4[pos] / (double)VOLT_UNIT);
                        csItem.Insert(pos, voltage);
                    }
                    break;
                case (int)VioceTable.VoiceTableList.DDRRef6:
                    ItemCount = vt.DDRRef6.Count();
                    for (int pos = 0; pos < ItemCount; pos++)
                    {
                        string voltage = string.Format("{0:0.0000}", vt.DDRRef6[pos] / (double)VOLT_UNIT);
                        csItem.Insert(pos, voltage);
                    }
                    break;
                case (int)VioceTable.VoiceTableList.DDRRef5:
                    ItemCount = vt.DDRRef5.Count();
                    for (int pos = 0; pos < ItemCount; pos++)
                    {
                        string voltage;
                        if (vt.DDRRef5[pos] == -1)
                            voltage = string.Format("{0:0.0000}", "Auto");
                        else
                            voltage = string.Format("{0:0.0000}", vt.DDRRef5[pos] / (double)VOLT_UNIT);
                        csItem.Insert(pos, voltage);
                    }
                    break;
                // These cases copy the lists buildTable filled: all five DrMOS items share
                // csPhase2To6 and all five fan control items share csFanCtl.
                case (int)VioceTable.VoiceTableList.FAN_TH:
                    for (int pos = 0; pos < csFanThreshold.Count; pos++)
                        csItem.Insert(pos, csFanThreshold[pos]);
                    break;
                case (int)VioceTable.VoiceTableList.CPU_Phase:
                    for (int pos = 0; pos < csPhase1.Count; pos++)
                        csItem.Insert(pos, csPhase1[pos]);
                    break;
                case (int)VioceTable.VoiceTableList.DrMOS1:
                case (int)VioceTable.VoiceTableList.DrMOS2:
                case (int)VioceTable.VoiceTableList.DrMOS3:
                case (int)VioceTable.VoiceTableList.DrMOS4:
                case (int)VioceTable.VoiceTableList.DrMOS5:
                    for (int pos = 0; pos < csPhase2To6.Count; pos++)
                        csItem.Insert(pos, csPhase2To6[pos]);
                    break;
                case (int)VioceTable.VoiceTableList.CPUFanCtrl:
                case (int)VioceTable.VoiceTableList.SYSFan1Ctrl:
                case (int)VioceTable.VoiceTableList.SYSFan2Ctrl:
                case (int)VioceTable.VoiceTableList.SYSFan3Ctrl:
                case (int)VioceTable.VoiceTableList.SYSFan4Ctrl:
                    for (int pos = 0; pos < csFanCtl.Count; pos++)
                        csItem.Insert(pos, csFanCtl[pos]);
                    break;
            }
            return ItemCount;
        }




        /// <summary>
        /// AMD Only
        /// </summary>
        /// <returns></returns>
        public override double getCPUClock(bool bHWAction = false)
        {
            // Reads the clock service every time; bHWAction is ignored.
            double CLOCK = 0;

            CLOCK = Class_PELRAVELClockService.GetClockValue();

            return CLOCK;
        }

        public override bool setCPUClock(double fsb, string blck="")
        {            
            // Forwards fsb with an empty second argument, ignoring blck, and returns false
            // whatever the clock service does.
            Class_PELRAVELClockService.SetClockValue(fsb,"");
            return false;
        }
        
        public override void setCPUMutilper(float value, bool SetByBios = false)
        {
            // Writes through the CPU service without touching the cached multiplier, so
            // getCPUMutilper needs bHWAction true to see the change.
            Class_MSICPUService.setCPUMutilper(value, SetByBios);
        }

        public override void setCoreCPUMutilper(List<float> ratio)
        {
            // Passes m_CoreNo with the ratios, so if getCPUCoreAndThreadNumber has not run the
            // service is told there are 0 cores.
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }
        /// <summary>
        /// Method that setting CPU Ratio Limit
        /// </summary>
        /// <param name="CurrentCoreRatio"></param>
        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            // Same core-count rule as setCoreCPUMutilper.
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }
        /// <summary>
        /// Method that Get CPU Fan Speed
        /// </summary>
        /// <param name="bHWAction"></param>
        /// <returns></returns>
        public override int getCPUFan(bool bHWAction = false)
        {

            // Hardware is read only with bHWAction and a non-empty label; a reading of 65535 is
            // reported as 0 while the raw value stays cached. The CPU fan and system fans 1 to 4
            // all follow this pattern.
            if (bHWAction && SystemInfor(53) != "")
                m_CPUFan = Class_PELRAVELSuperIOService.hw_GetFanSpeed((int)HardWareMoniter_Define.MS7793F.AD1SPEED);
            return (m_CPUFan == 65535) ? 0 : m_CPUFan;
        }
        /// <summary>
        /// Method that Get System Fan1 Speed
        /// </summary>
        /// <param name="bHWAction"></param>
        /// <returns></returns>
        public override int getSYSFan1(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor(55) != "")
                m_SYSFan1 = Class_PELRAVELSuperIOService.hw_GetFanSpeed((int)HardWareMoniter_Define.MS7793F.AD2SPEED);
            return (m_SYSFan1 == 65535) ? 0 : m_SYSFan1;
        }
        /// <summary>
        /// Method that Get System Fan2 Speed
        /// </summary>
        /// <param name="bHWAction"></param>
        /// <returns></returns>
        public override int getSYSFan2(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor(56) != "")
                m_SYSFan2 = Class_PELRAVELSuperIOService.hw_GetFanSpeed((int)HardWareMoniter_Define.MS7793F.AD3SPEED);
            return (m_SYSFan2 == 65535) ? 0 : m_SYSFan2;
        }
        /// <summary>
        /// Method that Get System Fan3 Speed
        /// </summary>
        /// <param name="bHWAction"></param>
        /// <returns></returns>
        public override int getSYSFan3(bool bHWAction = false)
        {
            // System fans 3 and 4 are read from the second monitoring chip through the hw1_ calls;
            // the CPU fan and system fans 1 and 2 use the first chip.
            if (bHWAction && SystemInfor(57) != "")
                m_SYSFan3 = Class_PELRAVELSuperIOService.hw1_GetFanSpeed((int)HardWareMoniter_Define.MS7793F.AD4SPEED);
            return (m_SYSFan3 == 65535) ? 0 : m_SYSFan3;
        }
        /// <summary>
        /// Method that Get System Fan4 Speed
        /// </summary>
        /// <param name="bHWAction"></param>
        /// <returns></returns>
        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor(58) != "")
                m_SYSFan4 = Class_PELRAVELSuperIOService.hw1_GetFanSpeed((int)HardWareMoniter_Define.MS7793F.AD5SPEED);
            return (m_SYSFan4 == 65535) ? 0 : m_SYSFan4;
        }
        /// <summary>
        /// Method that Get System Fan5 Speed
        /// </summary>
        /// <param name="bHWAction"></param>
        /// <returns></returns>
        public override int getSYSFan5(bool bHWAction = false)
        {
            // Always stores and returns 0.
            return m_SYSFan5 = 0;
        }

        /// <summary>
        /// Method that return 1 voltage value 
        /// </summary>
        /// <param name="Vol"></param>
        /// <param name="pos1"></param>
        /// <param name="bHWAction"></param>
        /// <returns></returns>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // Returns a reading for item Vol in display units and, on hardware reads of table
            // items, sets pos1 to the matching table position, or -1 when the reading is not in
            // the list. pos1 starts at 0 and stays 0 for cases that only return a cached value, so
            // it is meaningful only after a call with bHWAction true.
            pos1 = (int)VOLTAGE;
            float Voltage = (int)VOLTAGE;
            byte temp;
            switch (Vol)
            {
                #region Vol
                // The GPU item returns a frequency rather than a voltage, taken from hardware
                // registers, BIOS text or the CPU service, in that order of preference.
                case (int)VioceTable.VoiceTableList.GPU:
                    if (bHWAction && SystemInfor(1) != "")
                    {
                        try
                        {
                            string sFunc = "";
                            // iType is the low seven bits of a CMOS byte; the computed path runs
                            // only when it is between 1 and 126, and 0 or 127 fall through to the
                            // BIOS text or the service query.
                            int iType = getCMOSFunc((int)VioceTable.FunctionType.GPUVoltEnable, ref sFunc);
                            // sFunc filled by getCMOSFunc is replaced by the GPU text read in the
                            // constructor, so that call contributes only iType.
                            sFunc = GPUEngine;
                            if (iType != 0x7F && iType > 0)
                            {
                                uint[] info = new uint[4];
                                // Same CPUID family-model decoding as GetDRAMFrequency; here it
                                // only decides which SMU address to read.
                                Class_MSICPUService.CPUID(ref info, 1);
                                int PackageType = 0;
                                uint iFamilyModel = 0;
                                if (info != null)
                                {
                                    iFamilyModel = (uint)(info[0] & 0x00FF0FF0);
                                }

                                if (iFamilyModel == 0x610F00)
                                {
                                    PackageType = 1;
                                }
                                else if (iFamilyModel == 0x610F30)
                                {
                                    PackageType = 2;
                                }
                                else if (iFamilyModel == 0x630F00 || iFamilyModel == 0x630F80)
                                {
                                    PackageType = 3;
                                }
                                else if (iFamilyModel == 0x700F00)
                                {
                                    PackageType = 4;
                                }

                                // Package types 3 and 4 read the SMU at the second address; every
                                // other type, including 0, uses the first.
                                uint uAddress = 0xFF000000;

                                if (PackageType == 3 || PackageType == 4)
                                {
                                    uAddress = 0xC0500000;
                                }


                                uint uIFID;
                                // Bits 1 to 6 of the SMU value give a code; adding 16 and
                                // multiplying by the base clock gives iGPU.
                                uIFID = ((uint)Class_MSICPUService.READ_SMU(uAddress) >> 1) & 0x3F;

                                float iGPU = (float)(uIFID + (uint)16) * (float)getCPUClock(true);

                                // Divides by iType × 25 and rounds to hundredths before dropping
                                // them. With code 24, clock 100 and iType 16: iGPU is 4000, 4000 ×
                                // 10000 / 400 = 100000, the remainder 0 is below 50, and 100000 /
                                // 100 = 1000 is stored as 1000 × VOLT_UNIT, so getVol returns
                                // 1000.
                                int dResult = (int)iGPU * 10000 / (iType * 25);
                                if ((dResult % 100) >= 50)
                                    dResult += 100;
                                dResult /= 100;
                                m_GPUFrequency = dResult * VOLT_UNIT;


                                uint uiCPUFrequency2 = 0;
                                if(PackageType == 1 || PackageType == 2)//Richland
                                    uiCPUFrequency2 = (uint)(Class_MSICPUService.READ_SMU(0xE0107060) & 0x3F800000) >> 23;
                                else if (PackageType == 3)//Kabini
                                    uiCPUFrequency2 = (uint)Class_MSICPUService.READ_SMU(0xC010706C) & 0x00007F;
                                else if (PackageType == 4)//Temash
                                {
                                    uint uiTemp = (uint)Class_MSICPUService.READ_SMU(0xC0107064) >> 24 & 0xFF;
                                    uiTemp |= ((uint)Class_MSICPUService.READ_SMU(0xC0107068) << 8 & 0xFFFFFF00);
                                    uiCPUFrequency2 = ((uiTemp & 0x3F80) >> 7);
                                }
                            }
                            else if (sFunc != "Auto" && !String.IsNullOrEmpty(sFunc))
                            {
                                sFunc = sFunc.Replace("MHz", "");
                                m_GPUFrequency = float.Parse(sFunc) * VOLT_UNIT;
                            }
                            else
                                m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * VOLT_UNIT;
                        }
                        catch (Exception)
                        {
                            m_GPUFrequency = 0;
                        }
                    }
                    Voltage = m_GPUFrequency;
                    break;
                case (int)VioceTable.VoiceTableList.Vol1:
                    // CPU voltage prefers the hidden file setVol1 writes, then the BIOS string. A
                    // file line holds a code N; for N > 0 the value is (N + 1) × 625, so 191 gives
                    // 120000, position 1 in vt.Vol1 (position 0 is the -1 Auto entry). A stored -1
                    // stays -1 and finds Auto at position 0.
                    if (bHWAction && SystemInfor(7) != "")
                    {
                        int value = 0;
                        if (File.Exists(@"C:\PELRAVEL\Command Center\AMDCPUVol.amdv"))
                        {
                            FileStream fs = File.Open(@"C:\PELRAVEL\Command Center\AMDCPUVol.amdv",
                                System.IO.FileMode.Open,
                                FileAccess.Read,
                                FileShare.Read);
                            StreamReader rtv = new StreamReader(fs, Encoding.Default);
                            String GetTemp = "";
                            String RealTemp = "";
                            while ((GetTemp = rtv.ReadLine()) != null)
                            {
                                if (GetTemp.IndexOf("CPU Voltage") != -1)
                                {
                                    RealTemp = GetTemp.Replace("CPU Voltage = ", "");
                                    int num = (int)Convert.ToDouble(RealTemp);
                                    value = (num > 0) ? ((num + 1) * 625) : num;
                                    break;
                                }
                            }
                            rtv.Close();
                        }
                        // value is 0 when there is no file, no matching line or a stored 0. The
                        // BIOS string is then parsed as hex and multiplied by 10 before the
                        // lookup; "Auto" or a parsed 0 selects position 0, and a value absent from
                        // vt.Vol1 gives -1.
                        if (value == 0)
                        {
                            value = sCPUVoltage == "Auto" ? 0 : (int)StringToInt(sCPUVoltage);
                            value *= 10;
                            if (value == 0)
                                pos1 = 0;
                            else
                                pos1 = vt.Vol1.IndexOf(value);
                        }
                        else
                        {
                            pos1 = vt.Vol1.IndexOf(value);
                        }
                        // Only a position inside the list updates the cache, so a -1 from IndexOf
                        // keeps the previous reading while pos1 still comes back as -1.
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count())
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    Voltage = m_Vol1;
                    break;
                case (int)VioceTable.VoiceTableList.Vol2:
                    // CPU-NB voltage uses the same file-then-BIOS logic as Vol1, against the file
                    // setVol2 writes and the list vt.Vol2.
                    if (bHWAction && SystemInfor(8) != "")
                    {
                        int value = 0;

                        if (File.Exists(@"C:\PELRAVEL\Command Center\AMDCPUNBVol.amdv"))
                        {
                            FileStream fs = File.Open(@"C:\PELRAVEL\Command Center\AMDCPUNBVol.amdv",
                                System.IO.FileMode.Open,
                                FileAccess.Read,
                                FileShare.Read);
                            StreamReader rtv = new StreamReader(fs, Encoding.Default);
                            String GetTemp = "";
                            String RealTemp = "";
                            while ((GetTemp = rtv.ReadLine()) != null)
                            {
                                if (GetTemp.IndexOf("CPU-NB Voltage") != -1)
                                {
                                    RealTemp = GetTemp.Replace("CPU-NB Voltage = ", "");
                                    int num = (int)Convert.ToDouble(RealTemp);
                                    value = (num > 0) ? ((num + 1) * 625) : num;
                                    break;
                                }
                            }
                            rtv.Close();
                        }
                        if (value == 0)
                        {
                            value = sCPUNBVoltage == "Auto" ? 0 : (int)StringToInt(sCPUNBVoltage);
                            value *= 10;
                            if (value == 0)
                                pos1 = 0;
                            else
                                pos1 = vt.Vol2.IndexOf(value);
                        }
                        else
                        {
                            pos1 = vt.Vol2.IndexOf(value);
                        }
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    Voltage = m_Vol2;
                    break;
                case (int)VioceTable.VoiceTableList.Vol3:
                    // Reads a raw code from the first monitoring chip and finds it in
                    // vt.Vol3ToSMBVal, whose positions line up with vt.Vol3; raw 200 pairs with
                    // the -1 Auto entry.
                    if (bHWAction && SystemInfor(9) != "")
                    {
                        int value = 0;
                        // Repeats the read until it is nonzero, with no retry limit, unlike the
                        // Vol5 and Vol6 loops below.
                        while (value == 0)
                            value = Class_PELRAVELSuperIOService.hw_getVSYS();
                        pos1 = vt.Vol3ToSMBVal.IndexOf(value);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    Voltage = m_Vol3;
                    break;
                case (int)VioceTable.VoiceTableList.Vol4:
                    if (bHWAction && SystemInfor(10) != "")
                    {
                        // Reads register 0x03 of SMBus slave 0x20, the pair setVol writes for
                        // Vol4; a reading of 0x80 is treated as raw 0, which maps to the 150000
                        // entry.
                        temp = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x03));
                        if (temp == 0x80)
                            temp = 0;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(temp);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    Voltage = m_Vol4;
                    break;
                case (int)VioceTable.VoiceTableList.Vol5:
                    if (bHWAction && SystemInfor(11) != "")
                    {
                        pos1 = 0;
                        int times = 0;
                        // Retries while the read returns 0, at most seven reads; a zero after that
                        // makes pos1 -82, so the cache is left as it was.
                        while (pos1 == 0)
                        {
                            pos1 = Class_PELRAVELSuperIOService.hw_getVTT2();
                            if (times > 5)//null read
                                break;
                            times++;
                        }
                        // Raw code 82 is position 0, and setVol adds the same 82 back. Example:
                        // raw 100 gives position 18, the 111000 or 111100 entry depending on the
                        // BIOS string.
                        pos1 = pos1 - 82;
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count)
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    Voltage = m_Vol5;
                    break;
                case (int)VioceTable.VoiceTableList.Vol6:
                    // Same as Vol5 with offset 86: raw 100 gives position 14, the 150000 entry.
                    if (bHWAction && SystemInfor(12) != "")
                    {
                        pos1 = 0;
                        int times = 0;
                        while (pos1 == 0)
                        {
                            pos1 = Class_PELRAVELSuperIOService.hw_getVRAM2();
                            if (times > 5)//null read
                                break;
                            times++;
                        }
                        pos1 = pos1 - 86;
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count)
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    Voltage = m_Vol6;
                    break;
                //for voltage
                case (int)VioceTable.VoiceTableList.DDRRef:
                    // DDR reference reads use the same SMBus slave and register pairs that setVol
                    // writes through DEVICE_SLAVE_ADDRESS; a reading of 0x40 is treated as raw 0,
                    // and the raw code is matched in the ToSMBVal list whose positions line up
                    // with the value list.
                    if (bHWAction && SystemInfor(14) != "")
                    {
                        temp = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x01));
                        if (temp == 0x40) temp = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(temp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    Voltage = m_RefVol1;
                    break;
                case (int)VioceTable.VoiceTableList.DDRRef2:
                    if (bHWAction && SystemInfor(15) != "")
                    {
                        temp = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x02));
                        if (temp == 0x40) temp = 0;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(temp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    Voltage = m_RefVol2;
                    break;
                case (int)VioceTable.VoiceTableList.DDRRef3:
                    if (bHWAction && SystemInfor(16) != "")
                    {
                        temp = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x01));
                        if (temp == 0x40) temp = 0;
                        pos1 = vt.DDRRef3ToSMBVal.IndexOf(temp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef3.Count())
                            m_RefVol3 = vt.DDRRef3[pos1];
                    }
                    Voltage = m_RefVol3;
                    break;
                case (int)VioceTable.VoiceTableList.DDRRef4:
                    if (bHWAction && SystemInfor(17) != "")
                    {
                        temp = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x02));
                        if (temp == 0x40) temp = 0;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(temp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    Voltage = m_RefVol4;
                    break;
                case (int)VioceTable.VoiceTableList.DDRRef5:
                    // This case performs no hardware read, so it always returns the cached
                    // m_RefVol5.
                    if (bHWAction && SystemInfor(18) != "")
                    {
                    }
                    Voltage = m_RefVol5;
                    break;
                case (int)VioceTable.VoiceTableList.DDRRef6:
                    if (bHWAction && SystemInfor(19) != "")
                    {
                        temp = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x02));
                        if (temp == 0x40)
                            temp = 0;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf((int)temp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    Voltage = m_RefVol6;
                    break;
                #region Sensor Reading
                case (int)VioceTable.VoiceTableList.Sensor1:
                    // Sensor readings are multiplied by 100 here and divided by VOLT_UNIT at the
                    // end, so the result is the stored reading divided by 1000; Sensor2 doubles
                    // the raw reading before storing and Sensor4 scales it by 995/1000.
                    if (bHWAction && SystemInfor(39) != "")
                    {
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetVolt((int)HardWareMoniter_Define.MS7793F.AD6VALUE); }
                    Voltage = m_HWVol1 * 100;
                    break;
                case (int)VioceTable.VoiceTableList.Sensor2:
                    if (bHWAction && SystemInfor(40) != "")
                    { m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetVolt(37) * 2; }
                    Voltage = m_HWVol2 * 100;
                    break;
                case (int)VioceTable.VoiceTableList.Sensor3:
                    if (bHWAction && SystemInfor(41) != "")
                    { m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetVolt(38); }
                    Voltage = m_HWVol3 * 100;
                    break;
                case (int)VioceTable.VoiceTableList.Sensor4:
                    if (bHWAction && SystemInfor(42) != "")
                    { m_HWVol4 = Class_PELRAVELSuperIOService.hw1_GetVINVoltage((int)HardWareMoniter_Define.MS7793F.AD11VALUE) / 1000 * 995; }
                    Voltage = m_HWVol4 * 100;
                    break;
                #endregion
                case (int)VioceTable.VoiceTableList.FAN_TH:
                    break;
                    #endregion
            }
            // Every case ends here, so table items come back divided by VOLT_UNIT: a stored 121250
            // returns 1.2125.
            return Voltage / (float)VOLT_UNIT;
        }
        #region Get Default
        /// <summary>
        /// Voltage default seting
        /// </summary>
        /// <param name="Vol"></param>
        /// <returns></returns>
        public override double getVolDefault(int Vol)
        {
            // Returns the default position in the item's list as a double, or -1 for items without
            // a default case and for values IndexOf cannot find.
            double iDef = -1;
            switch (Vol)
            {
                case (int)VioceTable.VoiceTableList.CPURatio:
                    string str_multiplier = "";
                    // The CPU ratio default comes from CMOS (low six bits plus 16, so 16 to 79);
                    // above 60 the cached current multiplier is looked up instead, without a
                    // hardware refresh.
                    byte multiplier = this.getCMOSFunc((int)VioceTable.FunctionType.CPURatio, ref str_multiplier);
                    if (multiplier > 60)
                        iDef = vt.Multiplier.IndexOf(getCPUMutilper());
                    else
                        iDef = vt.Multiplier.IndexOf(multiplier);
                    break;
                case (int)VioceTable.VoiceTableList.Vol1:
                    iDef = 0;
                    break;
                case (int)VioceTable.VoiceTableList.Vol2:
                    iDef = 0;
                    break;
                case (int)VioceTable.VoiceTableList.Vol3:
                    // Vol3's default is the position of raw 200, which is 0, the Auto entry.
                    iDef = vt.Vol3ToSMBVal.IndexOf(200);
                    break;
                case (int)VioceTable.VoiceTableList.Vol4:
                    // Raw 0 follows the 31 codes 0x9F down to 0x81, so this default is position
                    // 31, the 150000 entry.
                    iDef = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case (int)VioceTable.VoiceTableList.Vol5:
                    // The default value follows the BIOS string the same way buildVolTable5 chose
                    // its start values, so either way it is position 18.
                    iDef = vt.Vol5.IndexOf(bios.IndexOf("V3.") == -1 ? 111000 : 111100);
                    break;
                case (int)VioceTable.VoiceTableList.Vol6:
                    // 150000 is position 14, after the 14 entries for raw 86 to 99.
                    iDef = vt.Vol6.IndexOf(150000);
                    break;
                case (int)VioceTable.VoiceTableList.DDRRef:
                    // Each DDR reference default is the position of raw 0: position 55 for DDRRef,
                    // 63 for DDRRef2 to DDRRef5, and 1 for DDRRef6, whose list starts with the
                    // 0x41 entry.
                    iDef = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)VioceTable.VoiceTableList.DDRRef2:
                    iDef = vt.DDRRef2ToSMBVal.IndexOf(0);
                    break;
                case (int)VioceTable.VoiceTableList.DDRRef3:
                    iDef = vt.DDRRef3ToSMBVal.IndexOf(0);
                    break;
                case (int)VioceTable.VoiceTableList.DDRRef4:
                    iDef = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case (int)VioceTable.VoiceTableList.DDRRef6:
                    iDef = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case (int)VioceTable.VoiceTableList.DDRRef5:
                    iDef = vt.DDRRef5ToSMBVal.IndexOf(0);
                    break;

            }
            return iDef;
        }
        #endregion Get Default
        #region Get Warning Level
        /// <summary>
        /// Voltage Warning if value is larger than threshold
        /// </summary>
        /// <param name="pos"></param>
        /// <param name="Vtype"></param>
        /// <returns></returns>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            // Tests one list entry against a fixed bound; pos must be a valid index into that list
            // or the indexer throws. FSB warns outside 100 to 130, the Vol items above their upper
            // bounds, and the DDR references below 50000 except DDRRef6, which uses an upper
            // bound.
            bool bIsWarning = false;
            switch (Vtype)
            {
                case (int)VioceTable.VoiceTableList.FSB:
                    if (vt.FSB[pos] > 130 || vt.FSB[pos] < 100)
                        bIsWarning = true;
                    break;
                case (int)VioceTable.VoiceTableList.Vol1:
                    if (vt.Vol1[pos] > 150000 || (vt.Vol1[pos] < 0 && vt.Vol1[pos] > 0))
                        bIsWarning = true;
                    break;
                case (int)VioceTable.VoiceTableList.Vol2:
                    if (vt.Vol2[pos] > 145000)
                        bIsWarning = true;
                    break;
                case (int)VioceTable.VoiceTableList.Vol3:
                    if (vt.Vol3[pos] > 140400)
                        bIsWarning = true;
                    break;
                case (int)VioceTable.VoiceTableList.Vol4:
                    if (vt.Vol4[pos] > 999999)
                        bIsWarning = true;
                    break;
                case (int)VioceTable.VoiceTableList.Vol5:
                    if (vt.Vol5[pos] > 140800)
                        bIsWarning = true;
                    break;
                case (int)VioceTable.VoiceTableList.Vol6:
                    if (vt.Vol6[pos] > 180000)
                        bIsWarning = true;
                    break;
                case (int)VioceTable.VoiceTableList.DDRRef:
                    if (vt.DDRRef[pos] < 50000)
                        bIsWarning = true;
                    break;
                case (int)VioceTable.VoiceTableList.DDRRef2:
                    if (vt.DDRRef2[pos] < 50000)
                        bIsWarning = true;
                    break;
                case (int)VioceTable.VoiceTableList.DDRRef3:
                    if (vt.DDRRef3[pos] < 50000)
                        bIsWarning = true;
                    break;
                case (int)VioceTable.VoiceTableList.DDRRef4:
                    if (vt.DDRRef4[pos] < 50000)
                        bIsWarning = true;
                    break;
                case (int)VioceTable.VoiceTableList.DDRRef5:
                    if (vt.DDRRef5[pos] < 50000)
                        bIsWarning = true;
                    break;
                case (int)VioceTable.VoiceTableList.DDRRef6:
                    if (vt.DDRRef6[pos] > 999999)
                        bIsWarning = true;
                    break;
            }
            return bIsWarning;
        }

        /// <summary>
        /// Voltage Warning if value is larger than threshold
        /// </summary>
        /// <param name="Vtype"></param>
        /// <param name="minIndex"></param>
        /// <param name="maxIndex"></param>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            // Sets, by ref, the positions nearest each bound. For the Vol items the list is
            // ordered by distance to the bound and the first element taken; OrderBy is stable, so
            // of two equally close entries the earlier wins, and an empty list makes First throw.
            // Example: 150000 is an exact vt.Vol1 entry (120000 + 24 × 1250) at position 25, one
            // past 24 because of the leading Auto entry.
            int iMinIndex, iMaxIndex, nearvar, temp;

            switch (Vtype)
            {
                case (int)VioceTable.VoiceTableList.FSB:
                    // FSB bounds are found by exact value; if 100 or 130 is absent, the first or
                    // last position is used instead.
                    minIndex = (vt.FSB.IndexOf(100) > -1) ? vt.FSB.IndexOf(100) : (int)0;
                    maxIndex = (vt.FSB.IndexOf(130) > -1) ? vt.FSB.IndexOf(130) : vt.FSB.Count - 1;
                    break;
                case (int)VioceTable.VoiceTableList.Vol1:
                    iMaxIndex = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount(150000, p)).First();
                    maxIndex = (vt.Vol1.IndexOf(iMaxIndex) > -1) ? vt.Vol1.IndexOf(iMaxIndex) : 0;
                    minIndex = 0;
                    break;
                case (int)VioceTable.VoiceTableList.Vol2:
                    iMaxIndex = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount(145000, p)).First();
                    maxIndex = (vt.Vol2.IndexOf(iMaxIndex) > -1) ? vt.Vol2.IndexOf(iMaxIndex) : 0;
                    minIndex = 0;
                    break;
                case (int)VioceTable.VoiceTableList.Vol3:
                    iMaxIndex = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount(140400, p)).First();
                    maxIndex = (vt.Vol3.IndexOf(iMaxIndex) > -1) ? vt.Vol3.IndexOf(iMaxIndex) : 0;
                    minIndex = 0;
                    break;
                case (int)VioceTable.VoiceTableList.Vol4:
                    // Vol4 reports 0 for both positions.
                    maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)VioceTable.VoiceTableList.Vol5:
                    iMaxIndex = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount(140800, p)).First();
                    maxIndex = (vt.Vol5.IndexOf(iMaxIndex) > -1) ? vt.Vol5.IndexOf(iMaxIndex) : 0;
                    minIndex = 0;
                    break;
                case (int)VioceTable.VoiceTableList.Vol6:
                    iMaxIndex = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount(180000, p)).First();
                    maxIndex = (vt.Vol6.IndexOf(iMaxIndex) > -1) ? vt.Vol6.IndexOf(iMaxIndex) : 0;
                    minIndex = 0;
                    break;


                case (int)VioceTable.VoiceTableList.DDRRef:
                case (int)VioceTable.VoiceTableList.DDRRef2:
                case (int)VioceTable.VoiceTableList.DDRRef3:
                case (int)VioceTable.VoiceTableList.DDRRef4:
                    maxIndex = 0;
                    // All four DDR reference items are measured against vt.DDRRef and set minIndex
                    // only, with maxIndex 0.
                    iMinIndex = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount(50000, p)).First();
                    minIndex = (vt.DDRRef.IndexOf(iMinIndex) > -1) ? vt.DDRRef.IndexOf(iMinIndex) : 0;
                    break;
                case (int)VioceTable.VoiceTableList.DDRRef5:
                    maxIndex = 0;
                    // DDRRef5's minimum is the entry nearest 999999, which is its largest value,
                    // 115000 at the last position.
                    iMinIndex = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(999999, p)).First();
                    minIndex = (vt.DDRRef5.IndexOf(iMinIndex) > -1) ? vt.DDRRef5.IndexOf(iMinIndex) : 0;
                    break;

            }
            return;
        }

        private int GetVoltageDiscount(long a, long b)
        {
            // Absolute difference of the two values after truncating both to int: a = 150000 and b
            // = 148750 give c = 1250, squared 1562500, root 1250.
            int c = (int)a - (int)b;
            double d = Math.Pow(c, 2);
            double e = Math.Sqrt(d);

            return (int)e;
        }

        /// <summary>
        /// System/Processor HW Monitoring, include Temp, Voltage and FAN Speed detecting
        /// </summary>
        /// <param name="bHWAction"></param>
        /// <returns></returns>
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            
            if(bHWAction)
                m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt((int)HardWareMoniter_Define.MS7793F.AD6VALUE) / 1000;
            return m_GPUSensorVolt;
        }
        public override float getCPUSensorVolt(bool bHWAction = false)
        {

            if (bHWAction)
                m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt((int)HardWareMoniter_Define.MS7793F.AD7VALUE) / 1000;
            return m_CPUSensorVolt;
        }

        public override float get33SensorVolt(bool bHWAction = false)
        {

            if (bHWAction)
                m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(39) / 1000 * 2;
            return m_33SensorVolt;
        }

        public override float get5SensorVolt(bool bHWAction = false)
        {

            if (bHWAction)
                m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt((int)HardWareMoniter_Define.MS7793F.AD8VALUE) / 1000 * 247 / 47;
            return m_5SensorVolt;
        }

        public override float get12SensorVolt(bool bHWAction = false)
        {

            if (bHWAction)
                m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(36) / 1000 * 220 / 20;
            return m_12SensorVolt;
        }


        private void buildVolTable1()
        {
            // vt.Vol1 gets -1 for Auto, then 33 values from 120000 to 160000 in steps of 1250 (i ×
            // 40000 / 32); vt.Vol1ToSMBVal gets only 0 to 32, so it is one entry shorter and its
            // positions sit one before the matching vt.Vol1 entries.
            vt.Vol1.Add(-1);
            for (int i = 0; i <= 32; i++)
            {
                vt.Vol1ToSMBVal.Add(i);
                vt.Vol1.Add((long)120000 + Math.Abs(i * (long)40000 / 32));

            }
        }

        private void buildVolTable2()
        {
            // Same layout as table 1: -1, then 41 values from 100000 to 150000 in steps of 1250 (i
            // × 50000 / 40).
            vt.Vol2.Add(-1);
            for (int i = 0; i <= 40; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add((long)100000 + Math.Abs(i * (long)50000 / 40));

            }
        }

        private void buildVolTable3()
        {
            // Raw codes 200, 202, ..., 250 (26 in all) pair with -1 for Auto and then 121200 to
            // 150000 in steps of 1200, since each raw step of 2 adds 2 × 28800 / 48.
            vt.Vol3ToSMBVal.Add(200);
            vt.Vol3.Add(-1);

            for (int i = 202; i <= 250; i += 2)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add((long)121200 + Math.Abs((i - 202) * (long)28800 / 48));

            }
        }

        private void buildVolTable4()
        {
            // First loop: raw 0x9F down to 0x81 (31 codes) give 119000 to 149000 in steps of 1000,
            // the Math.Abs undoing the negative divisor. Second loop: raw 0 to 0x7F give 150000 to
            // 277000, again 1000 apart. Both lists grow together, which getVol and setVol rely on.
            for (int i = 0x9F; i >= 0x81; i--)
            {

                vt.Vol4ToSMBVal.Add((int)(byte)i);
                vt.Vol4.Add((long)119000 + Math.Abs((i - 0x9F) * (long)30000 / -30));//119 - 150

            }

            for (int i = 0; i <= 0x7F; i++)
            {
                vt.Vol4ToSMBVal.Add((int)(byte)i);
                vt.Vol4.Add((long)150000 + Math.Abs(i * (long)127000 / 127));
            }
        }

        private void buildVolTable5()
        {
            // Builds values only; position plus 82 is the raw code. Raw 82 to 99 give start1 minus
            // 17 × 1100 up to start1, and raw 100 to 136 give start2 upward in steps of 1100;
            // without "V3." in the BIOS string that is 91000 to 109700, then 111000 to 150600, 55
            // entries.
            long start1 = bios.IndexOf("V3.") == -1 ? 109700 : 110000;
            long start2 = bios.IndexOf("V3.") == -1 ? 111000 : 111100;
            for (int i = 82; i < 100; i++)
            {
                long value1 = (long)(i - 99) * 1100 + start1;
                vt.Vol5.Add(value1);

            }
            for (int i = 100; i < 137; i++)
            {
                long value2 = (long)(i - 100) * 1100 + start2;
                vt.Vol5.Add(value2);

            }
        }

        private void buildVolTable6()
        {
            // Raw 86 to 99 give 129000 to 148500 and raw 100 to 134 give 150000 to 201000, all
            // 1500 apart, 49 entries; position plus 86 is the raw code.
            for (int i = 86; i < 100; i++)
            {
                long value1 = (long)(i - 99) * 1500 + 148500;
                vt.Vol6.Add(value1);

            }
            for (int i = 100; i < 135; i++)
            {
                long value2 = (long)(i - 100) * 1500 + 150000;
                vt.Vol6.Add(value2);

            }
        }

        private void buildTable(int Vol)
        {
            // Fills one display list per case value. Voltage tables are built only when the item's
            // label from SystemInfor is non-empty, so an item with no label keeps an empty list
            // and getVolCount reports 0 for it.
            switch (Vol)
            {
                case (int)VioceTable.VoiceTableList.GPURatio:
                    this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)VioceTable.VoiceTableList.PLLOverride:
                    // Positions 0 to 2 are what getCMOSFunc's two-bit PLL field selects; a field
                    // value of 3 is past the end and leaves sFunc at its default.
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case (int)VioceTable.VoiceTableList.CPURatio:
                    // The CPU object fills the multiplier list, with a flag set when
                    // SystemInfor(129) matches one fixed chipset string.
                    this.CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor(129).ToUpper()=="Z68");
                    break;
                case (int)VioceTable.VoiceTableList.FSB:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)VioceTable.VoiceTableList.Vol1:
                    if (SystemInfor(7) != "")
                        buildVolTable1();
                    break;
                case (int)VioceTable.VoiceTableList.Vol2:
                    if (SystemInfor(8) != "")
                        buildVolTable2();
                    break;
                case (int)VioceTable.VoiceTableList.Vol3:
                    if (SystemInfor(9) != "")
                        buildVolTable3();
                    break;
                case (int)VioceTable.VoiceTableList.Vol4:
                    if (SystemInfor(10) != "")
                        buildVolTable4();
                    break;
                case (int)VioceTable.VoiceTableList.Vol5:
                    if (SystemInfor(11) != "")
                        buildVolTable5();
                    break;
                case (int)VioceTable.VoiceTableList.Vol6:
                    if (SystemInfor(12) != "")
                        buildVolTable6();
                    break;
                case (int)VioceTable.VoiceTableList.DDRRef:
                    if (SystemInfor(14) != "")
                        buildRefVolTable1();
                    break;
                case (int)VioceTable.VoiceTableList.DDRRef2:
                    if (SystemInfor(15) != "")
                        buildRefVolTable2();
                    break;
                case (int)VioceTable.VoiceTableList.DDRRef3:
                    if (SystemInfor(16) != "")
                        buildRefVolTable3();
                    break;
                case (int)VioceTable.VoiceTableList.DDRRef4:
                    if (SystemInfor(17) != "")
                        buildRefVolTable4();
                    break;
                case (int)VioceTable.VoiceTableList.DDRRef5:
                    if (SystemInfor(18) != "")
                        buildRefVolTable5();
                    break;
                case (int)VioceTable.VoiceTableList.DDRRef6:
                    if (SystemInfor(19) != "")
                        buildRefVolTable6();
                    break;


                // Two-entry lists whose positions are phase settings, 0 for "Auto" and 1 for
                // "Disable"; getPhase indexes csPhase2To6 with its shifted value.
                case (int)VioceTable.VoiceTableList.CPU_Phase:
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                case (int)VioceTable.VoiceTableList.DrMOS1:
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;
                case (int)VioceTable.VoiceTableList.FAN_TH:
                    string sTH;
                    // Fifty thresholds, "100 rpm" to "5000 rpm"; position p stands for (p + 1) ×
                    // 100.
                    for (int i = 1; i <= 50; i++)
                    {
                        sTH = i * 100 + " rpm";
                        csFanThreshold.Add(sTH);
                    }
                    break;
                case (int)VioceTable.VoiceTableList.CPUFanCtrl:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;

            }
        }

        private void buildRefVolTable1()
        {
            // Raw 55 down to 0 pair with 48500 up to 76000 in steps of 500, so raw 0 ends the list
            // at position 55.
            int nStep = 500;

            for (int j = 55; j >= 0; j--)
            {
                vt.DDRRefToSMBVal.Add(j);
                vt.DDRRef.Add((long)48500 + (long)(55 - j) * nStep);
            }
        }

        private void buildRefVolTable2()
        {
            // Start and step depend on the BIOS string, and both choices end at 75000 for raw 0:
            // 44445 + 63 × 485 and 44760 + 63 × 480 both equal 75000.
            long value1 = bios.IndexOf("V3.") == -1 ? (long)44445 : (long)44760;
            int value2 = bios.IndexOf("V3.") == -1 ? 485 : 480;
            for (int j = 63; j >= 0; j--)
            {
                vt.DDRRef2ToSMBVal.Add(j);
                vt.DDRRef2.Add(value1 + (long)(63 - j) * value2);
            }
        }

        private void buildRefVolTable3()
        {
            // Raw 63 down to 0 give 43500 up to 75000 in steps of 500.
            int nStep = 500;
            for (int j = 63; j >= 0; j--)
            {
                vt.DDRRef3ToSMBVal.Add(j);
                vt.DDRRef3.Add((long)43500 + (long)(63 - j) * nStep);
            }
        }

        private void buildRefVolTable4()
        {
            // Same as table 3 but starting at 44200, so raw 0 is 75700.
            int nStep = 500;

            for (int j = 63; j >= 0; j--)
            {
                vt.DDRRef4ToSMBVal.Add(j);
                vt.DDRRef4.Add((long)44200 + (long)(63 - j) * nStep);
            }
        }

        private void buildRefVolTable5()
        {
            // First loop: raw 63 down to 0 give 43500 to 75000 in steps of 500. Second loop: raw
            // 65 to 0x50 give 77500 to 115000 in steps of 2500. Raw 64 has no entry, so reading it
            // maps to no position.
            for (int j = 63; j >= 0; j--)
            {
                vt.DDRRef5ToSMBVal.Add((int)(byte)j);
                vt.DDRRef5.Add((long)43500 + Math.Abs((j - 63) * (long)31500 / -63));
            }
            for (int j = 65; j <= 0x50; j++)
            {
                vt.DDRRef5ToSMBVal.Add((int)(byte)j);
                vt.DDRRef5.Add((long)77500 + Math.Abs((j - 65) * (long)37500 / 15));

            }
        }

        private void buildRefVolTable6()
        {
            int nStep = 2000;

            // Raw 0x41 pairs with 242000 at position 0, then raw 0 to 9 give 252000 to 270000 in
            // steps of 2000, so raw 0 is position 1.
            vt.DDRRef6ToSMBVal.Add(0x41);
            vt.DDRRef6.Add(242000);

            for (int j = 0; j <= 9; j++)
            {
                vt.DDRRef6ToSMBVal.Add(j);
                vt.DDRRef6.Add((long)252000 + (long)j * (long)nStep);
            }
        }
        #endregion

        #endregion

        #endregion
        #region FouFunction
        /// <summary>
        /// mb table info about FM2 not used here
        /// </summary>
        /// <param name="Type"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public override int getIndexFromMBTable(int Type, byte result)
        {
            return 0;
        }



        /// <summary>
        /// AMD and Intel
        /// </summary>
        /// <param name="Fan"></param>
        /// <returns></returns>
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            // Returns the duty position for the chosen fan and sets CPUFanSpeed by ref: the CPU
            // fan and system fans 1 and 2 use the first monitoring chip, system fans 3 and 4 the
            // second, and any other value returns 0.
            int FanPos = 0;
            switch (Fan)
            {
                case (int)VioceTable.VoiceTableList.CPUFanCtrl:
                    FanPos = Class_PELRAVELSuperIOService.hw_getFanControl((int)HardWareMoniter_Define.MS7793F.FAN1DUTY, ref CPUFanSpeed);
                    break;
                case (int)VioceTable.VoiceTableList.SYSFan1Ctrl:
                    FanPos = Class_PELRAVELSuperIOService.hw_getFanControl((int)HardWareMoniter_Define.MS7793F.FAN2DUTY, ref CPUFanSpeed);
                    break;
                case (int)VioceTable.VoiceTableList.SYSFan2Ctrl:
                    FanPos = Class_PELRAVELSuperIOService.hw_getFanControl((int)HardWareMoniter_Define.MS7793F.FAN3DUTY, ref CPUFanSpeed);
                    break;
                case (int)VioceTable.VoiceTableList.SYSFan3Ctrl:
                    FanPos = Class_PELRAVELSuperIOService.hw1_getFanControl((int)HardWareMoniter_Define.MS7793F.FAN4DUTY, ref CPUFanSpeed);
                    break;
                case (int)VioceTable.VoiceTableList.SYSFan4Ctrl:
                    FanPos = Class_PELRAVELSuperIOService.hw1_getFanControl((int)HardWareMoniter_Define.MS7793F.FAN5DUTY, ref CPUFanSpeed);
                    break;

            }
            return FanPos; 
        }

        public override void getAutoFan(int FanControl, ref int MinSpeed, ref int MaxSpeed)
        {
            // Fills the minimum and maximum speeds for automatic control; SYSFan5Ctrl reuses the
            // fan 4 duty register with an extra true argument, and unknown values leave both refs
            // as passed.
            switch (FanControl)
            {
                case (int)VioceTable.VoiceTableList.CPUFanCtrl:
                    Class_PELRAVELSuperIOService.hw_getAutoFan((int)HardWareMoniter_Define.MS7793F.FAN1DUTY, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)VioceTable.VoiceTableList.SYSFan1Ctrl:
                    Class_PELRAVELSuperIOService.hw_getAutoFan((int)HardWareMoniter_Define.MS7793F.FAN2DUTY, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)VioceTable.VoiceTableList.SYSFan2Ctrl:
                    Class_PELRAVELSuperIOService.hw_getAutoFan((int)HardWareMoniter_Define.MS7793F.FAN3DUTY, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)VioceTable.VoiceTableList.SYSFan3Ctrl:
                    Class_PELRAVELSuperIOService.hw_getAutoFan((int)HardWareMoniter_Define.MS7793F.FAN4DUTY, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)VioceTable.VoiceTableList.SYSFan4Ctrl:
                    Class_PELRAVELSuperIOService.hw_getAutoFan((int)HardWareMoniter_Define.MS7793F.FAN5DUTY, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)VioceTable.VoiceTableList.SYSFan5Ctrl:
                    Class_PELRAVELSuperIOService.hw_getAutoFan((int)HardWareMoniter_Define.MS7793F.FAN4DUTY, ref MinSpeed, ref MaxSpeed, true);
                    break;

            }
        }

        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            // Returns the stored default duty without reading hardware: the CPU fan and system
            // fans 1 and 2 index DefaultValue, system fans 3 and 4 index hw1DefaultValue, and any
            // other fan returns 0.
            int FanPos = 0;
            switch (Fan)
            {
                case (int)VioceTable.VoiceTableList.CPUFanCtrl:
                    FanPos = DefaultValue[(int)HardWareMoniter_Define.MS7793F.FAN1DUTYDEF];
                    break;
                case (int)VioceTable.VoiceTableList.SYSFan1Ctrl:
                    FanPos = DefaultValue[(int)HardWareMoniter_Define.MS7793F.FAN2DUTYDEF];
                    break;
                case (int)VioceTable.VoiceTableList.SYSFan2Ctrl:
                    FanPos = DefaultValue[(int)HardWareMoniter_Define.MS7793F.FAN3DUTYDEF];
                    break;
                case (int)VioceTable.VoiceTableList.SYSFan3Ctrl:
                    // hw1DefaultValue is indexed 25 below the shared MS7793F enum, so the
                    // second-chip entries start at index 0.
                    FanPos = hw1DefaultValue[(int)HardWareMoniter_Define.MS7793F.FAN4DUTYDEF - 25];
                    break;
                case (int)VioceTable.VoiceTableList.SYSFan4Ctrl:
                    FanPos = hw1DefaultValue[(int)HardWareMoniter_Define.MS7793F.FAN5DUTYDEF - 25];
                    break;

            }
            return FanPos;
        }

        public override void setAutoFan()
        {
            // Passes the fixed arguments 118 and 118 for the first PWM output.
            Class_PELRAVELSuperIOService.hw_setAutoFan((int)HardWareMoniter_Define.MS7793F.PWM1OUTPUT, 118, 118);
        }

        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetAutoFanEnd();
        }
        public override void setFanControl(int Fan, int pos)
        {
            // The active-bank byte keeps a two-bit mode field per fan: bits 0–1 for the CPU fan,
            // 2–3 for system fan 1, 4–5 for system fan 2. This method sets the chosen field to 3
            // and then writes the duty; setFanTempControl sets the field to 1 instead.
            byte mode = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)HardWareMoniter_Define.MS7793F.ACTIVEBANK);
            switch (Fan)
            {
                case (int)VioceTable.VoiceTableList.CPUFanCtrl:
                    // Example: a bank byte of 0x15 with the CPU fan chosen becomes (0x15 & 0xFC) |
                    // 0x03 = 0x17, leaving the other fans' fields unchanged.
                    mode &= 0xFC;
                    mode |= 0x03;
                    Class_PELRAVELSuperIOService.hw_setFanMode((int)HardWareMoniter_Define.MS7793F.ACTIVEBANK, mode);
                    Class_PELRAVELSuperIOService.hw_setFanControl((int)HardWareMoniter_Define.MS7793F.FAN1DUTY, pos);
                    break;
                case (int)VioceTable.VoiceTableList.SYSFan1Ctrl:
                    mode &= 0xF3;
                    mode |= 0x0C;
                    Class_PELRAVELSuperIOService.hw_setFanMode((int)HardWareMoniter_Define.MS7793F.ACTIVEBANK, mode);
                    Class_PELRAVELSuperIOService.hw_setFanControl((int)HardWareMoniter_Define.MS7793F.FAN2DUTY, pos);
                    break;
                case (int)VioceTable.VoiceTableList.SYSFan2Ctrl:
                    mode &= 0xCF;
                    mode |= 0x30;
                    Class_PELRAVELSuperIOService.hw_setFanMode((int)HardWareMoniter_Define.MS7793F.ACTIVEBANK, mode);
                    Class_PELRAVELSuperIOService.hw_setFanControl((int)HardWareMoniter_Define.MS7793F.FAN3DUTY, pos);
                    break;
                case (int)VioceTable.VoiceTableList.SYSFan3Ctrl:
                    break;
                case (int)VioceTable.VoiceTableList.SYSFan4Ctrl:
                    break;
            }
        }
        public override string FanControlPosToValue(int pos)
        {
            string ssfan = "";

            // pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as csFanCtl.
            int fanValue = 100 - pos * 25;
            ssfan = String.Format("{0}", fanValue);
            ssfan += " %";
            return ssfan;
        }
        public override void getFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            // th and the shutdown variables only receive values from the hw1_ calls and are then
            // discarded.
            int th = 0, CPUShutDown = 0, MOSShutDown = 0, SystemShutDown = 0;
            byte spd;
            switch (FanControl)
            {
                case (int)VioceTable.VoiceTableList.CPUFanCtrl:
                    spd = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)HardWareMoniter_Define.MS7793F.FAN1STOP);
                    // Stored bytes 0 to 255 become percentages rounded to nearest: 128 gives (128
                    // / 255 × 1000 + 5) / 10 = 50.7, truncated to 50, and 255 gives 100.
                    // Temperatures are returned as the raw bytes.
                    MinSpeed = (int)(((float)spd / 255.0f * 1000.0f + 5) / 10);
                    spd = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)HardWareMoniter_Define.MS7793F.FAN1DUTYMAX);
                    MaxSpeed = (int)(((float)spd / 255.0f * 1000.0f + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)HardWareMoniter_Define.MS7793F.FAN1THERMALSTARTTEMP);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)HardWareMoniter_Define.MS7793F.FAN1THERMALENDTEMP);
                    break;
                case (int)VioceTable.VoiceTableList.SYSFan1Ctrl:
                    spd = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)HardWareMoniter_Define.MS7793F.FAN2STOP);
                    MinSpeed = (int)(((float)spd / 255.0f * 1000.0f + 5) / 10);
                    spd = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)HardWareMoniter_Define.MS7793F.FAN2DUTYMAX);
                    MaxSpeed = (int)(((float)spd / 255.0f * 1000.0f + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)HardWareMoniter_Define.MS7793F.FAN2THERMALSTARTTEMP);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)HardWareMoniter_Define.MS7793F.FAN2THERMALENDTEMP);
                    break;
                case (int)VioceTable.VoiceTableList.SYSFan2Ctrl:
                    spd = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)HardWareMoniter_Define.MS7793F.FAN3STOP);
                    MinSpeed = (int)(((float)spd / 255.0f * 1000.0f + 5) / 10);
                    spd = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)HardWareMoniter_Define.MS7793F.FAN3DUTYMAX);
                    MaxSpeed = (int)(((float)spd / 255.0f * 1000.0f + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)HardWareMoniter_Define.MS7793F.FAN3THERMALSTARTTEMP);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)HardWareMoniter_Define.MS7793F.FAN3THERMALENDTEMP);
                    break;

                case (int)VioceTable.VoiceTableList.SYSFan3Ctrl:
                    // System fans 3 and 4 come from the second chip through two calls that share
                    // the th scratch variable.
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl((int)HardWareMoniter_Define.MS7793F.FAN4DUTY, ref HighTemp, ref th, ref CPUShutDown, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl((int)HardWareMoniter_Define.MS7793F.FAN4DUTY, ref MaxSpeed, ref th, ref SystemShutDown, ref MOSShutDown, ref MinSpeed);
                    break;
                case (int)VioceTable.VoiceTableList.SYSFan4Ctrl:
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl((int)HardWareMoniter_Define.MS7793F.FAN5DUTY, ref HighTemp, ref th, ref CPUShutDown, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl((int)HardWareMoniter_Define.MS7793F.FAN5DUTY, ref MaxSpeed, ref th, ref SystemShutDown, ref MOSShutDown, ref MinSpeed);
                    break;
            }
        }

        public override void getDefaultFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            int th = 0, CPUShutDown = 0, MOSShutDown = 0, SystemShutDown = 0;
            byte spd;
            switch (FanControl)
            {
                case (int)VioceTable.VoiceTableList.CPUFanCtrl:
                    // Same percentage conversion as getFanTempControl, applied to the defaults
                    // stored at construction.
                    spd = (byte)DefaultValue[(int)HardWareMoniter_Define.MS7793F.FAN1STOPDEF];
                    MinSpeed = (int)(((float)spd / 255.0f * 1000.0f + 5) / 10);
                    spd = (byte)DefaultValue[(int)HardWareMoniter_Define.MS7793F.FAN1DUTYMAXDEF];
                    MaxSpeed = (int)(((float)spd / 255.0f * 1000.0f + 5) / 10);
                    LowTemp = (byte)DefaultValue[(int)HardWareMoniter_Define.MS7793F.FAN1THERMALSTARTTEMPDEF];
                    HighTemp = (byte)DefaultValue[(int)HardWareMoniter_Define.MS7793F.FAN1THERMALENDTEMPDEF];
                    break;
                case (int)VioceTable.VoiceTableList.SYSFan1Ctrl:
                    spd = (byte)DefaultValue[(int)HardWareMoniter_Define.MS7793F.FAN2STOPDEF];
                    MinSpeed = (int)(((float)spd / 255.0f * 1000.0f + 5) / 10);
                    spd = (byte)DefaultValue[(int)HardWareMoniter_Define.MS7793F.FAN2DUTYMAXDEF];
                    MaxSpeed = (int)(((float)spd / 255.0f * 1000.0f + 5) / 10);
                    LowTemp = (byte)DefaultValue[(int)HardWareMoniter_Define.MS7793F.FAN2THERMALSTARTTEMPDEF];
                    HighTemp = (byte)DefaultValue[(int)HardWareMoniter_Define.MS7793F.FAN2THERMALENDTEMPDEF];
                    break;
                case (int)VioceTable.VoiceTableList.SYSFan2Ctrl:
                    spd = (byte)DefaultValue[(int)HardWareMoniter_Define.MS7793F.FAN3STOPDEF];
                    MinSpeed = (int)(((float)spd / 255.0f * 1000.0f + 5) / 10);
                    spd = (byte)DefaultValue[(int)HardWareMoniter_Define.MS7793F.FAN3DUTYMAXDEF];
                    MaxSpeed = (int)(((float)spd / 255.0f * 1000.0f + 5) / 10);
                    LowTemp = (byte)DefaultValue[(int)HardWareMoniter_Define.MS7793F.FAN3THERMALSTARTTEMPDEF];
                    HighTemp = (byte)DefaultValue[(int)HardWareMoniter_Define.MS7793F.FAN3THERMALENDTEMPDEF];
                    break;

                // System fans 3 and 4 read the second chip's current settings, the same calls
                // getFanTempControl makes.
                case (int)VioceTable.VoiceTableList.SYSFan3Ctrl:
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl((int)HardWareMoniter_Define.MS7793F.FAN4DUTY, ref HighTemp, ref th, ref CPUShutDown, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl((int)HardWareMoniter_Define.MS7793F.FAN4DUTY, ref MaxSpeed, ref th, ref SystemShutDown, ref MOSShutDown, ref MinSpeed);
                    break;
                case (int)VioceTable.VoiceTableList.SYSFan4Ctrl:
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl((int)HardWareMoniter_Define.MS7793F.FAN5DUTY, ref HighTemp, ref th, ref CPUShutDown, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl((int)HardWareMoniter_Define.MS7793F.FAN5DUTY, ref MaxSpeed, ref th, ref SystemShutDown, ref MOSShutDown, ref MinSpeed);
                    break;
            }
        }
        public override void setFanTempControl(int FanControl, int MinSpeed, int MaxSpeed, int LowTemp, int HighTemp, bool HW2 = false)
        {
            // Sets the fan's mode field to 1 (see setFanControl for the bit layout) and writes the
            // curve, after which GetFanMode reports true for that fan.
            byte mode = (byte)Class_PELRAVELSuperIOService.hw_getFanMode((int)HardWareMoniter_Define.MS7793F.ACTIVEBANK);
            switch (FanControl)
            {

                case (int)VioceTable.VoiceTableList.CPUFanCtrl:
                    mode &= 0xFC;
                    mode |= 0x01;
                    Class_PELRAVELSuperIOService.hw_setFanMode((int)HardWareMoniter_Define.MS7793F.ACTIVEBANK, mode);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((int)HardWareMoniter_Define.MS7793F.FAN1DUTY, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, (int)HardWareMoniter_Define.MS7793F.PWM1OUTPUT);
                    break;
                case (int)VioceTable.VoiceTableList.SYSFan1Ctrl:
                    mode &= 0xF3;
                    mode |= 0x04;
                    Class_PELRAVELSuperIOService.hw_setFanMode((int)HardWareMoniter_Define.MS7793F.ACTIVEBANK, mode);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((int)HardWareMoniter_Define.MS7793F.FAN2DUTY, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, (int)HardWareMoniter_Define.MS7793F.PWM1OUTPUT);
                    break;
                case (int)VioceTable.VoiceTableList.SYSFan2Ctrl:
                    mode &= 0xCF;
                    mode |= 0x10;
                    Class_PELRAVELSuperIOService.hw_setFanMode((int)HardWareMoniter_Define.MS7793F.ACTIVEBANK, mode);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((int)HardWareMoniter_Define.MS7793F.FAN3DUTY, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, (int)HardWareMoniter_Define.MS7793F.PWM1OUTPUT);
                    break;
                case (int)VioceTable.VoiceTableList.SYSFan3Ctrl:
                    // System fans 3 and 4 are written to the second chip in three steps, the last
                    // using a fresh system temperature read through getTemp, and then marked "1"
                    // in the INI so GetDefaultFanMode reports true for them.
                    Class_PELRAVELSuperIOService.hw1_setFanTempControl((int)HardWareMoniter_Define.MS7793F.FAN4DUTY, HighTemp, LowTemp);
                    Class_PELRAVELSuperIOService.hw1_setFanSpeedControl((int)HardWareMoniter_Define.MS7793F.FAN4DUTY, MaxSpeed, MinSpeed);
                    Class_PELRAVELSuperIOService.hw1_setSmartFanSpeed((int)HardWareMoniter_Define.MS7793F.FAN4DUTY, MinSpeed, MaxSpeed, LowTemp, HighTemp, getTemp((int)SiSoftware.SystemInfo.TEMP_MONITOR_TYPE.TYPE_SSYS_TEMP, true));

                    read_INI.IniWriteValue("DefaultFanMode", "FAN3", "1");
                    break;
                case (int)VioceTable.VoiceTableList.SYSFan4Ctrl:
                    Class_PELRAVELSuperIOService.hw1_setFanTempControl((int)HardWareMoniter_Define.MS7793F.FAN5DUTY, HighTemp, LowTemp);
                    Class_PELRAVELSuperIOService.hw1_setFanSpeedControl((int)HardWareMoniter_Define.MS7793F.FAN5DUTY, MaxSpeed, MinSpeed);
                    Class_PELRAVELSuperIOService.hw1_setSmartFanSpeed((int)HardWareMoniter_Define.MS7793F.FAN5DUTY, MinSpeed, MaxSpeed, LowTemp, HighTemp, getTemp((int)SiSoftware.SystemInfo.TEMP_MONITOR_TYPE.TYPE_SSYS_TEMP, true));

                    read_INI.IniWriteValue("DefaultFanMode", "FAN4", "1");
                    break;
            }
        }
        public override bool GetFanMode(int Fan)
        {
            int mode = 0;
            // True when the fan's two-bit field equals 1, the value setFanTempControl writes.
            // Example: bank 0x1D gives CPU field 01 (true), system fan 1 field 11 (false), system
            // fan 2 field 01 (true). Fans with no field here, such as system fans 3 and 4, return
            // true.
            mode = Class_PELRAVELSuperIOService.hw_getFanMode((int)HardWareMoniter_Define.MS7793F.ACTIVEBANK);
            switch (Fan)
            {
                case (int)VioceTable.VoiceTableList.CPUFanCtrl:
                    if ((mode & 0x03) == 0x01)
                        return true;
                    break;
                case (int)VioceTable.VoiceTableList.SYSFan1Ctrl:
                    if (((mode & 0x0C) >> 2) == 0x01)
                        return true;
                    break;
                case (int)VioceTable.VoiceTableList.SYSFan2Ctrl:
                    if (((mode & 0x30) >> 4) == 0x01)
                        return true;
                    break;
                default:
                    return true;
            }
            return false;
        }

        public override bool GetDefaultFanMode(int Fan)
        {
            string sTemp = "";
            int active = 0;
            // Applies the same field test to the default bank byte saved at construction for the
            // first three fans; system fans 3 to 5 use the INI flags, true only for the exact text
            // "1".
            active = DefaultValue[(int)HardWareMoniter_Define.MS7793F.ACTIVEBANKDEF];
            switch (Fan)
            {
                case (int)VioceTable.VoiceTableList.CPUFanCtrl:
                    if ((active & 0x03) == 0x01)
                        return true;
                    break;
                case (int)VioceTable.VoiceTableList.SYSFan1Ctrl:
                    if (((active & 0x0C) >> 2) == 0x01)
                        return true;
                    break;
                case (int)VioceTable.VoiceTableList.SYSFan2Ctrl:
                    if (((active & 0x30) >> 4) == 0x01)
                        return true;
                    break;
                case (int)VioceTable.VoiceTableList.SYSFan3Ctrl:
                    sTemp = read_INI.IniReadValue("DefaultFanMode", "FAN3");
                    if (sTemp == "1")
                        return true;
                    break;
                case (int)VioceTable.VoiceTableList.SYSFan4Ctrl:
                    sTemp = read_INI.IniReadValue("DefaultFanMode", "FAN4");
                    if (sTemp == "1")
                        return true;
                    break;
                case (int)VioceTable.VoiceTableList.SYSFan5Ctrl:
                    sTemp = read_INI.IniReadValue("DefaultFanMode", "FAN5");
                    if (sTemp == "1")
                        return true;


                    break;
            }

            return false;
        }

        #region Power Meter
        /// <summary>
        /// AMD Only
        /// </summary>
        /// <param name="pw"></param>
        /// <returns></returns>
        public override double getPowerCardValue(int pw)
        {
            bool ret = false;
            // Returns 0 for every rail, so the power card figures below are computed from zero
            // readings.
            return 0;
        }

        public override string getPowerCardVoltValue(int pw)
        {
            string Str = "";
            double volt = this.getPowerCardValue(pw);
            // Scales the rail reading by 8 and formats it with four decimals.
            Str = (volt * 8).ToString("#0.0000");
            return Str;
        }

        public override string getPowerCardAmpValue()
        {
            double volt1 = 0;
            double volt2 = 0;
            double volt3 = 0;
            double fValue = 0;
            // Sums three rail currents, each a linear function of the reading times 8. With zero
            // readings it gives 1 + 0 + (1 − 80.832 / 88.9467) ≈ 1.09, shown as "01.09 A".
            volt1 = this.getPowerCardValue((int)POWERCARD.V1);
            volt2 = this.getPowerCardValue((int)POWERCARD.V2);
            volt3 = this.getPowerCardValue((int)POWERCARD.V3);
            volt1 = volt1 * 8 / 54.2140 + 1; //Output 3.3 volt current
            volt2 = volt2 * 8 / 52.56959;    //Output 5 volt current
            volt3 = (volt3 * 8 - 80.832) / 88.9467 + 1;  //Output 12 volt current
            fValue = volt1 + volt2 + volt3;
            string Str = String.Format("{0:00.00} A", fValue);
            return Str;
        }

        public override string getPowerCardWattValue()
        {
            double volt1 = 0;
            double volt2 = 0;
            double volt3 = 0;
            double fValue = 0;
            volt1 = this.getPowerCardValue((int)POWERCARD.V1);
            volt2 = this.getPowerCardValue((int)POWERCARD.V2);
            volt3 = this.getPowerCardValue((int)POWERCARD.V3);
            // Same currents multiplied by their rail voltage: with zero readings 3.3 + 0 + 0.0912
            // × 12 ≈ 4.39, shown as "04.39 W".
            volt1 = (volt1 * 8 / 54.2140 + 1) * 3.3; //Output 3.3 volt current
            volt2 = (volt2 * 8 / 52.56959) * 5;    //Output 5 volt current
            volt3 = ((volt3 * 8 - 80.832) / 88.9467 + 1) * 12;  //Output 12 volt current
            fValue = volt1 + volt2 + volt3;
            string Str = String.Format("{0:00.00} W", fValue);
            return Str;
        }

        public override string getPowerCardWattValue(int pw)
        {
            double volt = 0;

            volt = this.getPowerCardValue(pw);
            // Only positive readings are converted; zero or negative gives "00.00 W", and an
            // unknown pw with a positive reading is formatted unconverted.
            if (volt > 0)
                switch (pw)
                {
                    case (int)POWERCARD.V1: volt = (volt * 8 / 54.2140 + 1) * 3.3; break; //Output 3.3 volt current
                    case (int)POWERCARD.V2: volt = (volt * 8 / 52.56959) * 5; break;     //Output 5 volt current
                    case (int)POWERCARD.V3: volt = ((volt * 8 - 80.832) / 88.9467 + 1) * 12; break;  //Output 12 volt current
                }
            else
                volt = 0;
            string Str = String.Format("{0:00.00} W", volt);
            return Str;
        }
        #endregion

        #region Fackloading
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
            // Applies a preset to the labelled phase items and to the VTT voltage found during
            // construction. Mode 0 sets the CPU phase from a SystemInfor value and the DrMOS items
            // to 1, then restores VTT to its construction-time position; mode 1 sets every phase
            // item to 0 and restores VTT; mode 2 does the same but moves VTT one position lower,
            // only when that position is at least 1.
            switch (GPMode)
            {
                //CPU
                case 0:

                    if (SystemInfor(60) != "")
                        setPhase((int)VioceTable.VoiceTableList.CPU_Phase, (int)Convert.ToDouble(SystemInfor(68, 8)));
                    if (SystemInfor(61) != "")
                        setPhase((int)VioceTable.VoiceTableList.DrMOS1, 1);
                    if (SystemInfor(62) != "")
                        setPhase((int)VioceTable.VoiceTableList.DrMOS2, 1);
                    if (SystemInfor(63) != "")
                        setPhase((int)VioceTable.VoiceTableList.DrMOS3, 1);
                    if (SystemInfor(64) != "")
                        setPhase((int)VioceTable.VoiceTableList.DrMOS4, 1);
                    if (SystemInfor(65) != "")
                        setPhase((int)VioceTable.VoiceTableList.DrMOS5, 1);
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;
                case 1:

                    if (SystemInfor(60) != "")
                        setPhase((int)VioceTable.VoiceTableList.CPU_Phase, 0);
                    if (SystemInfor(61) != "")
                        setPhase((int)VioceTable.VoiceTableList.DrMOS1, 0);
                    if (SystemInfor(62) != "")
                        setPhase((int)VioceTable.VoiceTableList.DrMOS2, 0);
                    if (SystemInfor(63) != "")
                        setPhase((int)VioceTable.VoiceTableList.DrMOS3, 0);
                    if (SystemInfor(64) != "")
                        setPhase((int)VioceTable.VoiceTableList.DrMOS4, 0);
                    if (SystemInfor(65) != "")
                        setPhase((int)VioceTable.VoiceTableList.DrMOS5, 0);
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;
                case 2:

                    if (SystemInfor(60) != "")
                        setPhase((int)VioceTable.VoiceTableList.CPU_Phase, 0);
                    if (SystemInfor(61) != "")
                        setPhase((int)VioceTable.VoiceTableList.DrMOS1, 0);
                    if (SystemInfor(62) != "")
                        setPhase((int)VioceTable.VoiceTableList.DrMOS2, 0);
                    if (SystemInfor(63) != "")
                        setPhase((int)VioceTable.VoiceTableList.DrMOS3, 0);
                    if (SystemInfor(64) != "")
                        setPhase((int)VioceTable.VoiceTableList.DrMOS4, 0);
                    if (SystemInfor(65) != "")
                        setPhase((int)VioceTable.VoiceTableList.DrMOS5, 0);
                    if (vttVol >= 0 && vtt >= 1)
                        setVol(vttVol, vtt - 1);
                    break;
            }
        }

        #endregion

        #region Power Saving Main
        /// <summary>
        /// 
        /// </summary>
        /// <param name="bHWAction"></param>
        /// <returns></returns>
        public override double getPowerSaving(bool bHWAction = false)
        {
            // Returns the VR efficiency from getEfficiency; the clamped current and the random
            // number leave the result unchanged whenever the efficiency is zero or more.
            int Iout = (int)getIout(bHWAction);
            if (Iout > 100) Iout = 90;

            double efc = getEfficiency(bHWAction);

            Random rand = new Random();
            int RandomIout = rand.Next(1, 10);

            if (efc < 0)
                efc = 2 / RandomIout;
            return efc;
        }
        public override string getPowerSavingValue()
        {
            string Value = "";

            Value = String.Format("{0:00.0} %", getPowerSaving());
            return Value;
        }
        #endregion
        #region OCMode
        public override void setOCMode(int _mode)
        {
            // Stores the mode for getOCMode; nothing is written to hardware.
            OCMode = _mode;
        }
        public override int getOCMode()
        {
            return OCMode;
        }
        public override bool checkOCGenie(bool bHWAction = false)
        {
            bool IsOn = false;
            if (bHWAction)
            {
                // A GPIO reading of 1 means off and any other value on. Without bHWAction the
                // method returns false without consulting m_OCGenie.
                m_OCGenie = Class_PELRAVELSuperIOService.hw_getGPIO(6, 1);
                IsOn = m_OCGenie == 1 ? false : true;
            }
            return IsOn;
        }
        #endregion 

        #region Phase Indicator
        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            // Reports !m_LedN. Led2 is the only LED read from hardware: its GPIO is enabled and
            // read back, and since setPhaseLED drives 0 for on, a 0 read gives m_Led2 false and a
            // true result. The other LEDs set their field to true on a hardware read, so they
            // report false.
            bool IsOn = false;
            switch (LED)
            {
                case (int)VioceTable.VoiceTableList.Led1:
                    if (bHWAction && SystemInfor(67) != "")
                    {
                        m_Led1 = true;
                    }
                    IsOn = !m_Led1;

                    break;
                case (int)VioceTable.VoiceTableList.Led2:
                    if (bHWAction && SystemInfor(68) != "")
                    {
                        Class_PELRAVELSuperIOService.hw_enableGPIO(5, 1);
                        m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(5, 1));
                    }
                    IsOn = !m_Led2;

                    break;
                case (int)VioceTable.VoiceTableList.Led3:
                    if (bHWAction && SystemInfor(69) != "")
                    {
                        m_Led3 = true;
                    }
                    IsOn = !m_Led3;

                    break;
                case (int)VioceTable.VoiceTableList.Led4:
                    if (bHWAction && SystemInfor(70) != "")
                    {
                        m_Led4 = true;
                    }
                    IsOn = !m_Led4;

                    break;
                case (int)VioceTable.VoiceTableList.Led5:
                    if (bHWAction && SystemInfor(71) != "")
                    {
                        m_Led5 = true;
                    }
                    IsOn = !m_Led5;

                    break;
                case (int)VioceTable.VoiceTableList.Led6:
                    if (bHWAction && SystemInfor(72) != "")
                    {
                        m_Led6 = true;
                    }
                    IsOn = !m_Led6;

                    break;
                case (int)VioceTable.VoiceTableList.Led7:
                    if (bHWAction && SystemInfor(73) != "")
                    {
                        m_Led7 = true;
                    }
                    IsOn = !m_Led7;

                    break;
            }
            return IsOn;
        }

        public override void setPhaseLED(int LED, bool ON)
        {
            switch (LED)
            {
                case (int)VioceTable.VoiceTableList.Led1:
                    if (SystemInfor(67) != "")
                    {
                    }
                    break;
                case (int)VioceTable.VoiceTableList.Led2:
                    if (SystemInfor(68) != "")
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(5, 1, ON ? 0 : 1, -1, -1, -1);
                    break;
                case (int)VioceTable.VoiceTableList.Led3:
                    if (SystemInfor(69) != "")
                    {
                    }
                    break;
                case (int)VioceTable.VoiceTableList.Led4:
                    if (SystemInfor(70) != "")
                    {
                    }
                    break;
                case (int)VioceTable.VoiceTableList.Led5:
                    if (SystemInfor(71) != "")
                    {
                    }
                    break;
                case (int)VioceTable.VoiceTableList.Led6:
                    if (SystemInfor(72) != "")
                    {
                    }
                    break;
                case (int)VioceTable.VoiceTableList.Led7:
                    if (SystemInfor(73) != "")
                    {
                    }
                    break;
            }
        }

        /// <summary>
        /// DrMOS temperature from the raw sensor value
        /// </summary>
        /// <param name="MOSTemp"></param>
        /// <returns></returns>
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double Temp = 0;
            // Converts a raw byte to degrees with one of two quadratics split at 128, truncating
            // toward zero. Example: 100 gives -13 + 88.32 + 60.623 = 135.943, returned as 135.
            // MOSTemp × MOSTemp is computed as int, so even 255 squared fits.
            if (MOSTemp < 128)
                Temp = -0.0013 * (MOSTemp * MOSTemp) + 0.8832 * MOSTemp + 60.623;
            else
                Temp = -0.0029 * (MOSTemp * MOSTemp) - 0.1207 * MOSTemp + 111.63;
            return (int)Temp;
        }

        #endregion

        #region Power information Main
        /// <summary>
        /// VR In Intel Current
        /// </summary>
        /// <returns></returns>
        public override double getIin(bool bHWAction = false)
        {
            if (bHWAction)
            { }
            // bHWAction does nothing here or in the three getters below; each returns a cached
            // field clamped below at 0.
            return Math.Max(m_Vin, 0);
        }

        /// <summary>
        /// VR Out Intel Current
        /// </summary>
        /// <returns></returns>
        public override double getIout(bool bHWAction = false)
        {
            if (bHWAction)
            { }
            return Math.Max(m_Iout, 0);
        }

        /// <summary>
        /// Method that rturn VR In Voltage
        /// </summary>
        /// <returns></returns>
        public override double getVin(bool bHWAction = false)
        {
            if (bHWAction)
            { }
            return Math.Max(m_Vin, 0);
        }

        /// <summary>
        /// Method that return VR Out Voltage
        /// </summary>
        /// <returns></returns>
        public override double getVout(bool bHWAction = false)
        {
            if (bHWAction)
            { }
            return Math.Max(m_Vout, 0);
        }

        /// <summary>
        /// Method that return VR In Power
        /// </summary>
        /// <returns></returns>
        public override double getPin(bool bHWAction = false)
        {
            // Power in is the voltage getter times the current getter, both from cached fields.
            return this.getVin(bHWAction) * this.getIin(bHWAction);
        }

        /// <summary>
        /// Method that return VR Out Power
        /// </summary>
        /// <returns></returns>
        public override double getPout(bool bHWAction = false)
        {
            return this.getIout(bHWAction) * this.getVout(bHWAction);
        }



        /// <summary>
        /// Method that return Efficiency 
        /// </summary>
        /// <returns></returns>
        public override double getEfficiency(bool bHWAction = false)
        {
            double m_Efficiency = 0;
            double VRInPower = this.getPin(bHWAction);
            double VROutPower = this.getPout(bHWAction);
            // Efficiency is output over input as a percentage; above 100 it is replaced by 90.
            // With both powers 0 the division gives NaN, which Math.Max passes through rather than
            // clamping.
            m_Efficiency = ((double)VROutPower / (double)VRInPower) * 100;

            if (m_Efficiency > 100)
                m_Efficiency = 90;
            return Math.Max(m_Efficiency, 0);
        }

        public override string getPoutValue()
        {

            string Value = "";
            // Formats getPout with at least two integer and three decimal digits, e.g. 5.5 becomes
            // "05.500 W".
            Value = String.Format("{0:00.000} W", getPout());
            return Value;
        }

        public override string getEfficiencyValue()
        {
            string Value = "";

            Value = String.Format("{0:00.0} %", getEfficiency());
            return Value;
        }




        #endregion
        #region Phase Select
        /// <summary>
        /// AMD Only
        /// </summary>
        /// <returns></returns>
        public override bool checkCPUAutoPhase()
        {
            // Asks the uP1618 object at the CPU_PHASE address (138), with apsconfig, whether
            // automatic phase control is active.
            return uP1618.checkCPUAutoPhase((int)DEVICE_SLAVE_ADDRESS.CPU_PHASE, apsconfig);
        }

        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int pos = 0;

            int iPhase = Phase;
            switch (iPhase)
            {
                // CPU phase: the cached value packs the auto flag at bit 4 and the phase count in
                // the low four bits (see getPhase1), and sPhase shows only the count.
                case (int)VioceTable.VoiceTableList.CPU_Phase:
                    if (bHWAction)
                    {
                        if (SystemInfor(60) != "")
                            m_Phase1 = getPhase1();
                    }
                    pos = m_Phase1;
                    // Example: a cached 0x14 shows "4 phase".
                    sPhase = Convert.ToString(pos & 0x0F) + " phase";
                    break;
                case (int)VioceTable.VoiceTableList.DrMOS1:
                    if (bHWAction)
                    {
                        if (SystemInfor(61) != "")
                            m_Phase2 = getPhase2();
                    }
                    pos = m_Phase2;
                    // The DrMOS items index csPhase2To6 with pos >> 4, so any value below 16
                    // selects position 0.
                    sPhase = csPhase2To6[pos >> 4];
                    break;
                case (int)VioceTable.VoiceTableList.DrMOS2:
                    if (bHWAction)
                    {
                        if (SystemInfor(62) != "")
                            m_Phase3 = getPhase3();
                    }
                    pos = m_Phase3;
                    sPhase = csPhase2To6[pos >> 4];
                    break;
                case (int)VioceTable.VoiceTableList.DrMOS3:
                    if (bHWAction)
                    {
                        if (SystemInfor(63) != "")
                            m_Phase4 = getPhase4();
                    }
                    pos = m_Phase4;
                    sPhase = csPhase2To6[pos >> 4];
                    break;
                case (int)VioceTable.VoiceTableList.DrMOS4:
                    if (bHWAction)
                    {
                        if (SystemInfor(64) != "")
                            m_Phase5 = getPhase5();
                    }
                    pos = m_Phase5;
                    sPhase = csPhase2To6[pos >> 4];
                    break;
                case (int)VioceTable.VoiceTableList.DrMOS5:
                    if (bHWAction)
                    {
                        if (SystemInfor(65) != "")
                            m_Phase6 = getPhase6();
                    }
                    pos = m_Phase6;
                    sPhase = csPhase2To6[pos >> 4];
                    break;
                case (int)VioceTable.VoiceTableList.VID:
                    if (bHWAction)
                    {
                        // The SVID item is refreshed only when the CPU phase label is one of two
                        // exact strings; otherwise the cached m_svid is returned.
                        if (SystemInfor(60) == "CPU Phase Mode" || SystemInfor(60) == "CPU Phase")
                        {

                            iPhase = pos;
                            switch (iPhase)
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
                    pos = m_svid;
                    break;

            }

            return pos;
        }

        private int getPhase1()
        {
            // Bit 4 is set when automatic phase control is off; the count starts at 2 and adds
            // three GPIO readings. Example: auto off with readings 1, 0 and 1 gives 0x10 + 4 =
            // 0x14.
            int value = (checkCPUAutoPhase() ? 0 : 1) << 4;
            int phase = 2;
            int gpio5 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 5);
            int gpio6 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 6);
            int gpio7 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 7);
            phase += gpio5 + gpio6 + gpio7;
            return value + phase;
        }

        private int getPhase2()
        {
            // Bit 0 of I/O port 0x50C, inverted: 1 gives 0 and 0 gives 1.
            byte iBool = (byte)Class_PELRAVELCommService.readIOPort(0x50C);
            iBool &= 0x01;
            return (iBool == 1 ? 0 : 1);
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
            // Writes a phase setting only for items whose label is non-empty; of the six, only the
            // CPU phase reaches hardware, through setPhase1.
            switch (Phase)
            {
                case (int)VioceTable.VoiceTableList.CPU_Phase:
                    if (SystemInfor(60) != "")
                        setPhase1(PhaseNum);
                    break;
                case (int)VioceTable.VoiceTableList.DrMOS1:
                    if (SystemInfor(61) != "")
                        setPhase2(PhaseNum);
                    break;
                case (int)VioceTable.VoiceTableList.DrMOS2:
                    if (SystemInfor(62) != "")
                        setPhase3(PhaseNum);
                    break;
                case (int)VioceTable.VoiceTableList.DrMOS3:
                    if (SystemInfor(63) != "")
                        setPhase4(PhaseNum);
                    break;
                case (int)VioceTable.VoiceTableList.DrMOS4:
                    if (SystemInfor(64) != "")
                        setPhase5(PhaseNum);
                    break;
                case (int)VioceTable.VoiceTableList.DrMOS5:
                    if (SystemInfor(65) != "")
                        setPhase6(PhaseNum);
                    break;
            }
        }

        private void setPhase1(int PhaseNum)
        {
            // PhaseNum goes to the uP1618 object at the CPU_PHASE address together with apsconfig.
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
       

        #endregion

        #region OC Common setting

        /// <summary>
        /// All MB and CPU support
        /// </summary>
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            // Decodes one BIOS option from CMOS bank 0x72. The byte result is the main value, and
            // some cases also put text in sFunc; an unknown FuncType returns 0 and leaves sFunc
            // alone. bHWAction is not used.
            byte iFunc = 0;
            switch (FuncType)
            {
                case (int)VioceTable.FunctionType.OverclockingEnabled:
                    // The bit tested depends on two SystemInfor answers: bit 1 when
                    // SystemInfor(129) matches a fixed chipset string or item 140 has no label,
                    // otherwise bit 3.
                    int bit = (SystemInfor(129) == "P67" || SystemInfor(140) == "") ? 1 : 3;
                    byte cmos = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xE7));
                    // A BitArray built from one byte holds bit 0 as the least significant bit, so
                    // flag[bit] tests that bit of the CMOS byte.
                    BitArray flag = new BitArray(new byte[] { cmos });
                    int iji = (flag[bit]) ? 1 : 0;
                    iFunc = (flag[bit]) ? (byte)1 : (byte)0;
                    break;
                case (int)VioceTable.FunctionType.CPURatio:
                    // Low six bits plus 16: a stored 0x12 gives 18 + 16 = 34.
                    iFunc = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xaa));
                    iFunc &= 0x3F;
                    iFunc += 16;
                    break;
                case (int)VioceTable.FunctionType.GPUVoltEnable:
                    iFunc = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xAF));
                    iFunc &= 0x7F;
                    break;
                case (int)VioceTable.FunctionType.OverclockPLLDefault:
                    int bit1 = 6;
                    int bit2 = 7;
                    sFunc = vt.PLLOverride[(int)VioceTable.func_pll.Auto];
                    cmos = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                    // The top two bits give 0 to 3; values below the PLL list's length replace
                    // sFunc with that entry.
                    iFunc = (byte)(cmos >> bit1);
                    if (iFunc < vt.PLLOverride.Count())
                        sFunc = vt.PLLOverride[(int)iFunc];
                    break;
                case (int)VioceTable.FunctionType.Load_Line:
                    int bit3 = 7;
                    int bit4 = 1;
                    // sFunc reports bit 1 as "1" or "0", and the return value reports bit 7.
                    cmos = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    BitArray cmosBits = new BitArray(new byte[] { cmos });
                    bool bits=cmosBits[bit4];
                    sFunc = bits?"1":"0";
                    iFunc = (cmosBits[bit3]) ? (byte)1 : (byte)0;
                    break;
            }
            return iFunc;
        }

        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            // Writes one BIOS option to CMOS bank 0x72, mostly by reading a byte, changing named
            // bits and writing it back, so bits a case does not name keep their values.
            byte test;
            int a1, a2;
            BitArray flag;
            int[] buffer;
            switch (FuncType)
            {
                case (int)VioceTable.FunctionType.OverclockingEnabled:

                    // The chosen bit follows ValueToSet > 0 and bit 2 is always set; here the bit
                    // choice tests the chipset string alone.
                    int bit = (SystemInfor(129).ToUpper() == "P67") ? 1 : 3;
                    int bit2 = 2;
                    test = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE7);
                    flag = new BitArray(new byte[] { test});
                    flag[bit] = ((ValueToSet > 0) ? 1 : 0) == 1;
                    flag[bit2] = true;
                    buffer = new int[1];
                    // BitArray.CopyTo into an int array packs the eight bits into buffer[0], so it
                    // holds the modified byte value.
                    flag.CopyTo(buffer, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, buffer[0]);
                    break;
                case (int)VioceTable.FunctionType.CPURatio:
                    int bit1 = 4;
                    int bit3 = 5;
                    // Register 0xEC: bit 4 follows ValueToSet > 0 and bit 5 is always set; the
                    // write is followed by writing 0x86 to port 0xB2, as in the GPU voltage and
                    // load line cases.
                    test = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    flag = new BitArray(new byte[] { test});
                    flag[bit1] = (ValueToSet>0?1:0)==1;
                    flag[bit3] = true;
                    buffer = new int[1];
                    flag.CopyTo(buffer, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, buffer[0]);

                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);

                    break;
                case (int)VioceTable.FunctionType.GPUVoltEnable:
                    int bit27 = 7;
                    // The stored byte is ValueToSet with bits 7 and 6 forced on, replacing the old
                    // content rather than merging with it: 0x10 becomes 0xD0. A ValueToSet above
                    // 0x3F overlaps those two bits.
                    a1 = (int)Convert.ToDouble(ValueToSet);

                    a1 |= 0x1 << bit27;
                    int bit30 = 6;
                    a1 |= 0x1 << bit30;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xED, a1);

                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;

                case (int)VioceTable.FunctionType.OverclockPLLDefault:
                    int bit7 = 6;
                    int bit8 = 7;
                    // Keeps the low six bits, places ValueToSet from bit 6 upward and sets bit 0:
                    // old 0x24 with value 2 gives (2 << 6) | 0x24 | 1 = 0xA5. Values above 3 reach
                    // past bit 7 in the int passed to writeCMOS.
                    test = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xD8);

                    test &= 0x3F;
                    a1 = (int)Convert.ToDouble(ValueToSet);

                    a1 = (a1 << bit7) | test;
                    a1 |= 0x1;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, a1);
                    break;
                case (int)VioceTable.FunctionType.GPUVoltDisable:
                    int bit6 = 7;
                    int bit14 = 6;
                    // Leaves CMOS untouched when bit 6 is already set; otherwise bit 7 follows
                    // ValueToSet > 0.
                    test = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE5);

                    BitArray gpuVoltBits = new BitArray(new byte[] { test});
                    if (gpuVoltBits[bit14])
                        return;
                    gpuVoltBits[bit6] = (ValueToSet > 0 ? true : false);
                    buffer = new int[1];
                    gpuVoltBits.CopyTo(buffer, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE5, buffer[0]);

                    break;
                case (int)VioceTable.FunctionType.Load_Line:
                    int bit9 = 0;
                    int bit10 = 1;
                    int bit12 = 2;
                    int bit15 = 6;
                    // Clears bits 0 and 6, sets bit 1 from ValueToSet > 0 and sets bit 2, then
                    // writes the same port value as the CPU ratio case.
                    test = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);

                    BitArray loadLineBits = new BitArray(new byte[] { test});
                    loadLineBits[bit9] = false;
                    loadLineBits[bit10] = ((ValueToSet > 0 ? 1 : 0) == 1);
                    loadLineBits[bit12] = true;
                    loadLineBits[bit15] = false;
                    buffer = new int[1];
                    loadLineBits.CopyTo(buffer, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, buffer[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);

                    break;

            }
            return;
        }

        #endregion OC Common setting
        #region TABLE Function
        /// <summary>
        /// - Write OC parameter value here
        /// </summary>
        /// <param name="Vol"></param>
        /// <param name="pos"></param>
        public override void setVol(int Vol, int pos)
        {
            // Writes the raw code for position pos of the item's list, only for items with a
            // label; pos must be a valid index or the indexer throws. Vol1 and Vol2 go through
            // setVol1 and setVol2, which also save the value for getVol.
            switch (Vol)
            {
                case (int)VioceTable.VoiceTableList.Vol1:
                    if (SystemInfor(7) != "")
                        setVol1(pos);
                    break;
                case (int)VioceTable.VoiceTableList.Vol2:
                    if (SystemInfor(8) != "")
                        setVol2(pos);
                    break;
                case (int)VioceTable.VoiceTableList.Vol3:
                    if (SystemInfor(9) != "")
                        Class_PELRAVELSuperIOService.hw_setVSYS(vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)VioceTable.VoiceTableList.Vol4:
                    if (SystemInfor(10) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0x03, vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)VioceTable.VoiceTableList.Vol5:
                    // Adds the offsets getVol subtracts (82 here, 86 for Vol6), so position 18 of
                    // Vol5 is written as raw 100.
                    pos = pos + 82;
                    if (SystemInfor(11) != "")
                        Class_PELRAVELSuperIOService.hw_setVTT2(pos);
                    break;
                case (int)VioceTable.VoiceTableList.Vol6:
                    pos = pos + 86;
                    if (SystemInfor(12) != "")
                        Class_PELRAVELSuperIOService.hw_setVRAM2(pos);

                    break;
                case (int)VioceTable.VoiceTableList.DDRRef:
                    // Each reference writes its raw code to the slave and register pair from
                    // DEVICE_SLAVE_ADDRESS that getVol reads back.
                    if (SystemInfor(14) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)VioceTable.VoiceTableList.DDRRef2:
                    if (SystemInfor(15) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)VioceTable.VoiceTableList.DDRRef3:
                    if (SystemInfor(16) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef3ToSMBVal[pos]);
                    break;
                case (int)VioceTable.VoiceTableList.DDRRef4:
                    if (SystemInfor(17) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos]);
                    break;
                case (int)VioceTable.VoiceTableList.DDRRef5:
                    if (SystemInfor(18) != "")
                        uP1618.setGPUVoltage((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, vt.DDRRef5[pos]);
                    break;
                case (int)VioceTable.VoiceTableList.DDRRef6:
                    if (SystemInfor(19) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos]);
                    break;
            }



        }




        /// <summary>
        /// Programs the CPU voltage over SMBus and saves its code for getVol. The steps sit between
        /// writing 0 and then 1 to register 228 of device 16. Register 61 of that device holds a
        /// range nibble for this voltage in its upper half and for setVol2 in its lower half, so
        /// each method keeps the other's nibble.
        /// </summary>
        private void setVol1(int pos)
        {
            Class_MSISMBService.ByteWrite(16, 228, 0);
            long Value = vt.Vol1[pos];
            int ciaMode;
            ciaMode = 0;
            int nBlank1 = Class_MSISMBService.ByteRead(16, 61);
            nBlank1 &= 0x000f;
            // Range nibble by target: 130000 is at or below 136250 and sets 0x50, Auto sets 0x70,
            // and values above 210000 fall back to 0x40.
            if (Value == -1) nBlank1 |= 0x0070;
            else if (Value <= 125000) nBlank1 |= 0x0040;
            else if (Value <= 136250) nBlank1 |= 0x0050;
            else if (Value <= 147500) nBlank1 |= 0x0060;
            else if (Value <= 158750) nBlank1 |= 0x0070;
            else if (Value <= 170000) nBlank1 |= 0x0080;
            else if (Value <= 181250) nBlank1 |= 0x0090;
            else if (Value <= 192500) nBlank1 |= 0x00a0;
            else if (Value <= 203750) nBlank1 |= 0x00b0;
            else if (Value <= 210000) nBlank1 |= 0x00c0;
            else nBlank1 |= 0x0040;

            Class_MSISMBService.ByteWrite(16, 61, nBlank1);


            // For Auto the code comes from register 147: 155000 − 625 × reading, divided by 625,
            // minus 1. A reading of 56 gives 120000 and code 191, sent as 191 << 8 | 0x28 =
            // 0xBF28.
            int HW_VINNB = Class_MSISMBService.ByteRead(16, 147);
            int actuallyv = (155000 - 625 * HW_VINNB);
            int dwVINVDC = actuallyv / 625 - 1;
            int setdat;
            if (Value == -1)
            {
                ciaMode = dwVINVDC;
                setdat = ciaMode << 8 | 0x0028;
                Class_MSISMBService.WordOfBlockWrite2(0xE0, 0xD2, setdat);
            }
            else
            {
                // A fixed target gives code Value / 625 − 1: 130000 gives 207, sent as 207 << 8 |
                // 0x30 = 0xCF30 to the same device and register as the Auto case.
                ciaMode = (int)Value / 625 - 1;
                setdat = ciaMode << 8 | 0x0030;
                Class_MSISMBService.WordOfBlockWrite2(0xE0, 0xD2, setdat);
            }

            Class_MSISMBService.ByteWrite(16, 228, 1);


            // The file is recreated on each set: a fixed target stores its code and Auto stores
            // -1, and getVol turns a code N back into (N + 1) × 625, so 207 reads back as 130000.
            if (File.Exists(@"C:\PELRAVEL\Command Center\AMDCPUVol.amdv"))
                File.Delete(@"C:\PELRAVEL\Command Center\AMDCPUVol.amdv");
            FileStream fs2 = File.Create(@"C:\PELRAVEL\Command Center\AMDCPUVol.amdv");
            StreamWriter sw2 = new StreamWriter(fs2, Encoding.Default);
            sw2.WriteLine("CPU Voltage = {0}", Value > 0 ? ciaMode : Value);
            sw2.Close();
            fs2.Close();
            if (File.Exists(@"C:\PELRAVEL\Command Center\AMDCPUVol.amdv"))
                File.SetAttributes("C:\\PELRAVEL\\Command Center\\AMDCPUVol.amdv", FileAttributes.Hidden);
        }

        /// <summary>
        /// Same sequence as setVol1 for the CPU-NB voltage: the lower nibble of register 61,
        /// register 148 for Auto, target device 0xE2, and its own saved file for getVol.
        /// </summary>
        private void setVol2(int pos)
        {
            Class_MSISMBService.ByteWrite(16, 228, 0);
            long Value = vt.Vol2[pos];
            int ciaMode;
            ciaMode = 0;
            int nBlank1 = Class_MSISMBService.ByteRead(16, 61);

            // Keeps the upper bits that setVol1 owns and sets the low nibble; 130000 sets 0x05.
            nBlank1 &= 0xfff0;
            if (Value == -1) nBlank1 |= 0x0007;
            else if (Value <= 125000) nBlank1 |= 0x0004;
            else if (Value <= 136250) nBlank1 |= 0x0005;
            else if (Value <= 147500) nBlank1 |= 0x0006;
            else if (Value <= 158750) nBlank1 |= 0x0007;
            else if (Value <= 170000) nBlank1 |= 0x0008;
            else if (Value <= 181250) nBlank1 |= 0x0009;
            else if (Value <= 192500) nBlank1 |= 0x000a;
            else if (Value <= 203750) nBlank1 |= 0x000b;
            else if (Value <= 210000) nBlank1 |= 0x000c;
            else nBlank1 |= 0x0004;
            Class_MSISMBService.ByteWrite(16, 61, nBlank1);
            int HW_VINNB = Class_MSISMBService.ByteRead(16, 148);
            int actuallyv = (155000 - 625 * HW_VINNB);
            int dwVINVDC = actuallyv / 625 - 1;
            int setdat;
            if (Value == -1)
            {
                ciaMode = dwVINVDC;
                setdat = ciaMode << 8 | 0x0028;
                Class_MSISMBService.WordOfBlockWrite2(0xE2, 0xD2, setdat);
            }
            else
            {
                ciaMode = (int)Value / 625 - 1;
                setdat = ciaMode << 8 | 0x0030;
                Class_MSISMBService.WordOfBlockWrite2(0xE2, 0xD2, setdat);
            }

            Class_MSISMBService.ByteWrite(16, 228, 1);

            if (File.Exists(@"C:\PELRAVEL\Command Center\AMDCPUNBVol.amdv"))
                File.Delete(@"C:\PELRAVEL\Command Center\AMDCPUNBVol.amdv");
            FileStream fs2 = File.Create(@"C:\PELRAVEL\Command Center\AMDCPUNBVol.amdv");
            StreamWriter sw2 = new StreamWriter(fs2, Encoding.Default);
            sw2.WriteLine("CPU-NB Voltage = {0}", Value > 0 ? ciaMode : Value);
            sw2.Close();
            fs2.Close();
            if (File.Exists(@"C:\PELRAVEL\Command Center\AMDCPUNBVol.amdv"))
                File.SetAttributes("C:\\PELRAVEL\\Command Center\\AMDCPUNBVol.amdv", FileAttributes.Hidden);
        }

        #endregion


        /// <summary>
        /// BIOS
        /// 
        /// </summary>
        /// <param name="info"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public override string SystemInfor(int info, int index = 0)
        {
            // Maps an item id to a label, image path or fixed string; an unmatched id returns the
            // empty string, which most methods take to mean the item is absent. index selects
            // among variants for the LED and icon items.
            string s = "";
            switch (info)
            {
                case (int)SystemStatus.cpuvendor:
                    s = "AMD";
                    break;
                case (int)SystemStatus.cpumodel:
                    // Same four-way chipset label the constructor builds from the product name.
                    s = mb.IndexOf("A88") != -1 ? "A88X" : mb.IndexOf("A85") != -1 ? "A85X" : mb.IndexOf("A75") != -1 ? "A75" : "A55";
                    break;
                case (int)SystemStatus.Phasetitle:
                    s = "AMD";
                    break;
                case (int)SystemStatus.Phasemodel:
                    s = mb.IndexOf("A88") != -1 ? "A88X" : mb.IndexOf("A85") != -1 ? "A85X" : mb.IndexOf("A75") != -1 ? "A75" : "A55";
                    break;
                case (int)SystemStatus.hw1:
                    s = "Fintek";
                    break;
                case (int)SystemStatus.hw2:
                    s = "F71889AD";
                    break;
                #region CPU Global Setting
                case (int)VioceTable.VoiceTableList.PLLOverride:
                    s = (SystemInfor(129) == "P67") ? "PLL Voltage Override" : "";
                    break;
                case (int)VioceTable.VoiceTableList.CPURatio:
                    // The CPU ratio item is hidden, with an empty label, when the OS name from WMI
                    // contains "10".
                    s = Cass_MSIWMIService.get_OS().Contains("10") ? "" : "CPU Ratio";
                    break;
                case (int)VioceTable.VoiceTableList.CPURatioFn:
                    s = "1";
                    break;
                case (int)VioceTable.VoiceTableList.CPURatioExtreme:
                    break;
                case (int)VioceTable.VoiceTableList.CPURatioInitial:
                    s = "100";
                    break;
                case (int)VioceTable.VoiceTableList.FSB:
                    s = "Base Clock (MHz)";
                    break;
                case (int)VioceTable.VoiceTableList.FSBFn:
                    break;
                case (int)VioceTable.VoiceTableList.FSBInitial:
                    break;
                #endregion
                #region CPU Voltage Option
                case (int)VioceTable.VoiceTableList.Vol1:
                    s = "CPU Voltage";
                    break;
                case (int)VioceTable.VoiceTableList.Vol2:
                    s = "CPU NB Voltage";
                    break;
                case (int)VioceTable.VoiceTableList.Vol3:
                    s = "CPU 1.2 Voltage";
                    break;
                case (int)VioceTable.VoiceTableList.Vol4:
                    break;
                case (int)VioceTable.VoiceTableList.Vol5:
                    s = bios.IndexOf("3.") == -1 ? "FCH 1.1V Voltage" : "";
                    break;
                case (int)VioceTable.VoiceTableList.Vol6:
                    s = "DRAM Voltage";
                    break;
                case 13:
                    s = "DDR VREF";
                    break;
                case (int)VioceTable.VoiceTableList.DDRRef:
                    s = "MEM__VREFA__CA";
                    break;
                case (int)VioceTable.VoiceTableList.DDRRef2:
                    s = "MEM__VREFB__CA";
                    break;
                case (int)VioceTable.VoiceTableList.DDRRef3:
                    s = "MEM__VREFA__DQ";
                    break;
                case (int)VioceTable.VoiceTableList.DDRRef4:
                    s = "MEM__VREFB__DQ";
                    break;
                case (int)VioceTable.VoiceTableList.DDRRef5:
                    break;
                case (int)VioceTable.VoiceTableList.DDRRef6:
                    s = bios.IndexOf("V3.") == -1?"CPU_PLL DAC":"";
                    break;
                #endregion
                //Sensor Reading
                case (int)VioceTable.VoiceTableList.Sensor1:
                    s = "DRAM Voltage";
                    break;
                case (int)VioceTable.VoiceTableList.Sensor2:
                    s = bios.IndexOf("V3.") == -1 ? "CPU NB Voltage" : "";
                    break;
                case (int)VioceTable.VoiceTableList.Sensor3:
                    break;
                case (int)VioceTable.VoiceTableList.Sensor4:
                    break;
                #region Fan Info
                case (int)VioceTable.VoiceTableList.FAN_TH:
                    break;
                case (int)VioceTable.VoiceTableList.CPUFanCtrl:
                    s = "CPU Fan";
                    break;
                case (int)VioceTable.VoiceTableList.SYSFan1Ctrl:
                    s = "System Fan 1";
                    break;
                case (int)VioceTable.VoiceTableList.SYSFan2Ctrl:
                    s = "System Fan 2";
                    break;
                case (int)VioceTable.VoiceTableList.SYSFan3Ctrl:
                    break;
                case (int)VioceTable.VoiceTableList.SYSFan4Ctrl:
                    break;
                #endregion
                #region Phase Info

                case (int)VioceTable.VoiceTableList.CPU_Phase:
                    break;
                case (int)VioceTable.VoiceTableList.DrMOS1:
                    break;
                case (int)VioceTable.VoiceTableList.DrMOS2:
                    break;
                case (int)VioceTable.VoiceTableList.DrMOS3:
                    break;
                case (int)VioceTable.VoiceTableList.DrMOS4:
                    break;
                case (int)VioceTable.VoiceTableList.DrMOS5:
                    break;

                #endregion
                #region Phase LED
                //LED picture
                case (int)VioceTable.VoiceTableList.Led1:
                    // Indexes 2 to 5 return image paths and 15 returns empty; every other index
                    // counts the labelled phase items into a local and returns empty.
                    switch (index)
                    {
                        #region img
                        case 2:
                            s = "image2\\LED\\AllD\\All_Default.bmp";
                            break;
                        case 3:
                            s = "image2\\LED\\All\\All_Down.bmp";
                            break;
                        case 4:
                            s = "image2\\LED\\All\\All_Over.bmp";
                            break;
                        case 5:
                            s = "image2\\LED\\All\\All_Disable.bmp";
                            break;
                            #endregion

                        case 15:
                            break;
                        
                        default:
                            int PHASE = 0;
                            if (SystemInfor(60, index) != "") PHASE += 1;
                            if (SystemInfor(61, index) != "") PHASE += 1;
                            if (SystemInfor(62, index) != "") PHASE += 1;
                            if (SystemInfor(63, index) != "") PHASE += 1;
                            if (SystemInfor(64, index) != "") PHASE += 1;
                            if (SystemInfor(65, index) != "") PHASE += 1;
                            break;
                    }
                    break;

                #region CPU pic
                case (int)VioceTable.VoiceTableList.Led2:
                    switch (index)
                    {
                        // The default sits first in the switch, which C# allows; it returns the
                        // CPU phase label with " LED" appended, or empty when that label is empty.
                        // Indexes 6 to 10 return fixed numeric strings.
                        default: s = SystemInfor(60, index) == "" ? "" : SystemInfor(60, index) + " LED"; break;
                        #region img
                        case 2:
                            if (SystemInfor(60, index) != "") s = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp";
                            break;
                        case 3:
                            s = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Down.bmp";
                            break;
                        case 4:
                            s = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Over.bmp";
                            break;
                        case 5:
                            s = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Disable.bmp";
                            break;
                            #endregion
                        case 6: s = "630"; break;
                        case 7: s = "14"; break;
                        case 8: s = "8"; break;
                        case 9: s = "557"; break;
                        case 10: s = "15"; break;
                    }
                    break;


                #endregion
                #region Drmos
                case (int)VioceTable.VoiceTableList.Led3:
                    switch (index)
                    {
                        #region img

                        case 2:
                            if (SystemInfor(61, index) != "") s = "image2\\LED\\drmos\\DrMOS LED_(default).bmp";
                            break;
                        case 3:
                            s = "image2\\LED\\drmos\\DrMOS LED_(down).bmp";
                            break;
                        case 4:
                            s = "image2\\LED\\drmos\\DrMOS LED_(over).bmp";
                            break;
                        case 5:
                            s = "image2\\LED\\drmos\\DrMOS LED_(disable).bmp";
                            break;
                            #endregion

                        case 11:
                        case 12:
                        case 13:
                        case 14:
                        case 15:
                        case 16:
                            break;
                        // Case order does not matter in a C# switch; indexes 11 to 16 return
                        // empty, and the remaining numeric indexes return fixed strings.
                        default: s = SystemInfor(61, index) == "" ? "" : SystemInfor(61, index) + " LED"; break;
                        case 6: s = "458"; break;
                        case 7: s = "14"; break;
                        case 8: s = "1"; break;
                        case 17: s = "1"; break;
                        case 18: s = "1"; break;
                        case 9: s = "537"; break;
                        case 10: s = "15"; break;


                    }
                    break;
                #endregion
                #region CPUIcon
                // Ids 101, 102, 104, 105 and 109 give fixed strings by index: indexes 6 and 7
                // return numbers and others an image path or "1"; ids 110 and 112 return empty.
                case 102:
                    switch (index)
                    {
                        case 6: s = "686"; break;
                        case 7: s = "48"; break;
                        default: s = "1"; break;
                    }
                    break;
                #endregion
                #region Pll
                case 101:
                    switch (index)
                    {
                        case 6: s = "430"; break;
                        case 7: s = "68"; break;
                        default: s = "image2\\LED\\N_CPU_Intel.bmp"; break;
                    }
                    break;
                #endregion
                #region DDR
                case 104:
                    switch (index)
                    {
                        case 6: s = "589"; break;
                        case 7: s = "36"; break;
                        default: s = "image2\\LED\\N_DDR2.bmp"; break;
                    }
                    break;
                #endregion
                #region Memory
                case 105:
                    switch (index)
                    {
                        case 6: s = "630"; break;
                        case 7: s = "36"; break;
                        default: s = "image2\\LED\\N_DDR2.bmp"; break;
                    }
                    break;
                #endregion
                #region Cfg
                case 109:
                    switch (index)
                    {

                        case 6: s = "686"; break;
                        case 7: s = "93"; break;
                        default: s = "1"; break;
                    }
                    break;
                #endregion
                #region Storage picture
                case 110:
                    break;
                #endregion
                #region ProBot LED
                case 112:
                    break;
                #endregion
                #endregion
                //-----
                case (int)SystemStatus.Smartdebug:
                    // Flag items return "1" when present and empty when not.
                    s = "1";
                    break;
                case (int)SystemStatus.A_Dot:
                    break;
                case (int)SystemStatus.HWMonitoritem1:
                    s = "1";
                    break;
                case (int)SystemStatus.HWMonitoritem2:
                    break;
                case (int)SystemStatus.HWMonitoritem3:
                    break;
                case (int)SystemStatus.HWMonitoritem4:
                    break;
                case (int)SystemStatus.HWMonitoritem5:
                    break;
                #region Truepower
                #region img

                #region Truepower_Pic
                case (int)SystemStatus.TruepowerPic1:
                    break;
                case (int)SystemStatus.TruepowerPic2:
                    break;
                case (int)SystemStatus.TruepowerPic3:
                    break;
                case (int)SystemStatus.TruepowerPic4:
                    break;
                case (int)SystemStatus.TruepowerPic5:
                    break;
                #endregion

                #region Truepower_Pic5
                case (int)SystemStatus.TruepowerPic5_1:
                    break;
                case (int)SystemStatus.TruepowerPic5_2:
                    break;
                case (int)SystemStatus.TruepowerPic5_3:
                    break;
                case (int)SystemStatus.TruepowerPic5_4:
                    break;
                #endregion
                #endregion
                #region Truepower_CPU_Icon                
                case (int)SystemStatus.Truepower_CPU_Icon_PLUS_1:
                    break;
                case (int)SystemStatus.Truepower_CPU_Icon_MINUS_1:
                    break;
                case (int)SystemStatus.Truepower_CPU_Icon_PLUS_2:
                    break;
                case (int)SystemStatus.Truepower_CPU_Icon_MINUS_2:
                    break;
                #endregion

                #region Truepower_DrMOS
                case (int)SystemStatus.Truepower_DrMOS_PLUS_1:
                    break;
                case (int)SystemStatus.Truepower_DrMOS_MINUS_1:
                    break;
                case (int)SystemStatus.Truepower_DrMOS_PLUS_2:
                    break;
                case (int)SystemStatus.Truepower_DrMOS_MINUS_2:
                    break;

                #endregion

                #region Truepower_MOSFET
                case (int)SystemStatus.Truepower_MOSFET_PLUS_1:
                    break;
                case (int)SystemStatus.Truepower_MOSFET_MINUS_1:
                    break;
                case (int)SystemStatus.Truepower_MOSFET_PLUS_2:
                    break;
                case (int)SystemStatus.Truepower_MOSFET_MINUS_2:

                    break;
                #endregion

                #region Truepower_Soc
                case (int)SystemStatus.Truepower_Soc_PLUS_1:
                    break;
                case (int)SystemStatus.Truepower_Soc_MINUS_1:
                    break;
                case (int)SystemStatus.Truepower_Soc_PLUS_2:
                    break;
                case (int)SystemStatus.Truepower_Soc_MINUS_2:

                    break;
                #endregion

                #region Include Function
                #region Truepower_Efficiwnt_Include
                case (int)SystemStatus.TruepowerEfficiwntInclude1:
                    break;
                case (int)SystemStatus.TruepowerEfficiwntInclude2:
                    break;
                case (int)SystemStatus.TruepowerEfficiwntInclude3:
                    break;
                #endregion


                #region Truepower_Indicator_Include
                case (int)SystemStatus.TruepowerIndicatorInclude1:
                    break;
                case (int)SystemStatus.TruepowerIndicatorInclude2:
                    break;
                case (int)SystemStatus.TruepowerIndicatorInclude3:
                    break;
                #endregion

                #region Truepower_Power_meter_Include
                case (int)SystemStatus.TruepowerPowerMeterInclude1:
                    break;
                case (int)SystemStatus.TruepowerPowerMeterInclude2:
                    break;
                case (int)SystemStatus.TruepowerPowerMeterInclude3:
                    break;

                #endregion

                #region Truepower_3D_Vcore
                case (int)SystemStatus.Truepower3DVcoreInclude1:
                    break;
                case (int)SystemStatus.Truepower3DVcoreInclude2:
                    break;
                case (int)SystemStatus.Truepower3DVcoreInclude3:
                    break;
                #endregion
                #endregion
                #endregion
                #region SmartBoost
                case (int)SystemStatus.SmartBoost:


                    break;
                #endregion

                //---Temperature names
                case (int)SiSoftware.SystemInfo.TEMP_MONITOR_TYPE.TYPE_CPU_TEMP:
                    s = "CPU";
                    break;
                case (int)SiSoftware.SystemInfo.TEMP_MONITOR_TYPE.TYPE_SSYS_TEMP:
                    s = "System";
                    break;
                case (int)SiSoftware.SystemInfo.TEMP_MONITOR_TYPE.TYPE_NBC_TEMP:
                    s = "";
                    break;

                //---PCH
                case (int)SystemStatus.PCHtitle:
                    break;
                case (int)VioceTable.VoiceTableList.PCH:
                    break;
                case (int)SystemStatus.PCH1:
                    s = "Realtek";
                    break;
                case (int)SystemStatus.PCH2:
                    break;
                case (int)SystemStatus.StagingOnPcbButton:
                    s = "1";
                    break;
                case (int)SystemStatus.CMOSMode:
                    // "1" when the top bit of the comm service's byte is set, so 0x80 gives "1"
                    // and 0x7F gives empty.
                    byte iRes = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    s = (iRes >> 7) == 1 ? "1" : "";
                    break;
                case (int)SystemStatus.Containers:
                    // Bit 6 of the flag byte: 0x40 gives "1".
                    iRes = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    iRes &=0x40;
                    s = (iRes >> 6) == 1 ? "1" : "";
                    break;
                //-----

                case (int)VioceTable.VoiceTableList.SmartFasttune:
                    break;
                case (int)VioceTable.VoiceTableList.PCIE_Load_Line:
                    break;
                case (int)VioceTable.VoiceTableList.CHxNB_Load_Line:
                    break;
                case (int)VioceTable.VoiceTableList.Load_VRM_Efficiency:
                    break;
                case (int)VioceTable.VoiceTableList.Load_Line:
                    break;
                case (int)VioceTable.VoiceTableList.CPU_Icon:
                    break;
                case (int)VioceTable.VoiceTableList.Soc:
                    break;
                case (int)VioceTable.VoiceTableList.DrMOS_MOSFET:
                    break;
                case (int)VioceTable.VoiceTableList.DrMOS_ANALOG:
                    break;
                case (int)VioceTable.VoiceTableList.SPI_LED:
                    break;
                case (int)VioceTable.VoiceTableList.Voltage_Calibration:
                    break;
            }
            return s;
        }


        #region BIOS

        /// <summary>
        /// The BIOS methods pass straight through to the BIOS data service; GetBIOS and GetBIOSB
        /// share slTemp with the constructor's lookups.
        /// </summary>
        public override string GetBIOS(string ItemName, ref bool HasItem)
        {
            return Class_MSIBIOSDataService.GetBIOS(ref slTemp, ItemName, ref HasItem);
        }

        public override string GetBIOSB(string ItemName, string strbefore, ref bool HasItem)
        {
            return Class_MSIBIOSDataService.GetBIOSB(ref slTemp, ItemName, strbefore, ref HasItem);
        }

        /// <summary>
        /// Unlike GetBIOS, the caller supplies the list the service works on.
        /// </summary>
        public override string GetBIOSC(ref List<string> timing, string ItemName, string Title, ref bool HasItem, string number = "", string Question = "")
        {
            return Class_MSIBIOSDataService.GetBIOSC(ref timing, ItemName, Title, ref HasItem, number, Question);
        }

        public override bool SetBIOS(string ItemName, string DataStr, string Write = "")
        {
            return Class_MSIBIOSDataService.SetBIOS(ItemName,DataStr,Write);
        }

        public override bool SetBIOSB(string ItemName, string DataStr, string BeforeName, string Write = "")
        {
            return Class_MSIBIOSDataService.SetBIOSB(ItemName,DataStr,BeforeName,Write);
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
        /// Nested enums supply the integer ids passed to getTemp, SystemInfor and the monitoring
        /// service. Each starts from its own base (92000, 7600000, 91000, 7400000, 7300000,
        /// 7300060, 7300067), so one int parameter can carry members of several enums without
        /// clashes; values follow declaration order, so inserting a member shifts every later one.
        /// </summary>
        public static class HardWareMoniter
        {
            public static class MS7693_2
            {
                public enum HardWareTemperature
                {
                    ADCPU = 92000,
                    /// <summary>
                    /// ADSYSTEM is 92001 by auto-increment.
                    /// </summary>
                    ADSYSTEM
                }
            }
        }
        /// <summary>
        /// Ids from 7600000 upward; SystemInfor's switch mixes these with VoiceTableList ids,
        /// temperature ids and small literal ids, none of which overlap.
        /// </summary>
        public enum SystemStatus
        {
            cpuvendor = 7600000,
            cpumodel,
            Phasetitle,
            Phasemodel,
            hw1,
            hw2,
            Smartdebug,
            A_Dot,
            HWMonitoritem1,
            HWMonitoritem2,
            HWMonitoritem3,
            HWMonitoritem4,
            HWMonitoritem5,
            TruepowerPic1,
            TruepowerPic2,
            TruepowerPic3,
            TruepowerPic4,
            TruepowerPic5,
            TruepowerPic5_1,
            TruepowerPic5_2,
            TruepowerPic5_3,
            TruepowerPic5_4,
            Truepower_CPU_Icon_PLUS_1,
            Truepower_CPU_Icon_MINUS_1,
            Truepower_CPU_Icon_PLUS_2,
            Truepower_CPU_Icon_MINUS_2,
            Truepower_DrMOS_PLUS_1,
            Truepower_DrMOS_MINUS_1,
            Truepower_DrMOS_PLUS_2,
            Truepower_DrMOS_MINUS_2,
            Truepower_MOSFET_PLUS_1,
            Truepower_MOSFET_MINUS_1,
            Truepower_MOSFET_PLUS_2,
            Truepower_MOSFET_MINUS_2,
            Truepower_Soc_PLUS_1,
            Truepower_Soc_MINUS_1,
            Truepower_Soc_PLUS_2,
            Truepower_Soc_MINUS_2,
            TruepowerEfficiwntInclude1,
            TruepowerEfficiwntInclude2,
            TruepowerEfficiwntInclude3,
            TruepowerIndicatorInclude1,
            TruepowerIndicatorInclude2,
            TruepowerIndicatorInclude3,
            TruepowerPowerMeterInclude1,
            TruepowerPowerMeterInclude2,
            TruepowerPowerMeterInclude3,
            Truepower3DVcoreInclude1,
            Truepower3DVcoreInclude2,
            Truepower3DVcoreInclude3,
            SmartBoost,
            PCHtitle,
            PCH1,
            PCH2,
            StagingOnPcbButton,
            CMOSMode,
            Containers
        }
        public static class SiSoftware
        {
            public static class SystemInfo
            {
                public enum TEMP_MONITOR_TYPE
                {
                    /// <summary>
                    /// Ids 91000 to 91004; getTemp's literal cases 91 to 100 do not collide with
                    /// them.
                    /// </summary>
                    TYPE_CPU_TEMP = 91000,
                    TYPE_SSYS_TEMP,
                    TYPE_NBC_TEMP,
                    TYPE_CPU_TEMP_DIO,
                    TYPE_MAX_CPU_TEMP
                }
            }
        }
        public static class HardWareMoniter_Define
        {
            /// <summary>
            /// Ids from 7400000 upward in declaration order; AD11VALUE sits between AD6VALUE and
            /// AD7VALUE, so AD7VALUE is 7400007.
            /// </summary>
            public enum MS7793F
            {
                AD1SPEED = 7400000,
                AD2SPEED,
                AD3SPEED,
                AD4SPEED,
                AD5SPEED,
                AD6VALUE,
                AD11VALUE,
                AD7VALUE,
                AD8VALUE,
                FAN1DUTY,
                FAN2DUTY,
                FAN3DUTY,
                FAN4DUTY,
                FAN5DUTY,
                FAN1DUTYDEF,
                FAN2DUTYDEF,
                FAN3DUTYDEF,
                FAN4DUTYDEF,
                FAN5DUTYDEF,
                PWM1OUTPUT,
                ACTIVEBANK,
                FAN1STOP,
                FAN1DUTYMAX,
                FAN1THERMALSTARTTEMP,
                FAN1THERMALENDTEMP,
                FAN2STOP,
                FAN2DUTYMAX,
                FAN2THERMALSTARTTEMP,
                FAN2THERMALENDTEMP,
                FAN3STOP,
                FAN3DUTYMAX,
                FAN3THERMALSTARTTEMP,
                FAN3THERMALENDTEMP,
                FAN1STOPDEF,
                FAN1DUTYMAXDEF,
                FAN1THERMALSTARTTEMPDEF,
                FAN1THERMALENDTEMPDEF,
                FAN2STOPDEF,
                FAN2DUTYMAXDEF,
                FAN2THERMALSTARTTEMPDEF,
                FAN2THERMALENDTEMPDEF,
                FAN3STOPDEF,
                FAN3DUTYMAXDEF,
                FAN3THERMALSTARTTEMPDEF,
                FAN3THERMALENDTEMPDEF,
                ACTIVEBANKDEF
            }
        }
        public static class VioceTable
        {
            /// <summary>
            /// Ids from 7300000 upward, used as switch cases throughout the class.
            /// </summary>
            public enum VoiceTableList
            {
                CPURatio = 7300000,
                GPURatio,
                PLLOverride,
                FSB,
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
                /// <summary>
                /// DDRRef6 is declared before DDRRef5, so DDRRef6 is 7300014 and DDRRef5 is
                /// 7300015.
                /// </summary>
                DDRRef6,
                DDRRef5,
                FAN_TH,
                CPU_Phase,
                DrMOS1,
                DrMOS2,
                DrMOS3,
                DrMOS4,
                DrMOS5,
                CPUFanCtrl,
                SYSFan1Ctrl,
                SYSFan2Ctrl,
                SYSFan3Ctrl,
                SYSFan4Ctrl,
                GPU,
                Sensor1,
                Sensor2,
                Sensor3,
                Sensor4,
                SYSFan5Ctrl,
                Led1,
                Led2,
                Led3,
                Led4,
                Led5,
                Led6,
                Led7,
                VID,
                CPURatioFn,
                CPURatioExtreme,
                CPURatioInitial,
                FSBFn,
                FSBInitial,
                PCH,
                SmartFasttune,
                PCIE_Load_Line,
                CHxNB_Load_Line,
                Load_VRM_Efficiency,
                Load_Line,
                CPU_Icon,
                Soc,
                DrMOS_MOSFET,
                DrMOS_ANALOG,
                SPI_LED,
                Voltage_Calibration
            }
            public enum FunctionType
            {
                /// <summary>
                /// Starts at 7300060, just past VoiceTableList's last value, 7300058.
                /// </summary>
                GPUVoltEnable = 7300060,
                CPURatio,
                OverclockingEnabled,
                OverclockPLLDefault,
                Load_Line,
                GPUVoltDisable
            }
            public enum func_pll
            {
                Auto = 7300067
            }
        }
    }
}
