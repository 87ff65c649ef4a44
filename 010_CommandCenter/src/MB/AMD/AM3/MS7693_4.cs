/*
 * Board-specific layer of a hardware tuning tool. It reads and writes rail voltages over SMBus;
 * fan, temperature and GPIO state through a Super I/O service; CPU ratios and clocks through CPU
 * and clock services; and settings in CMOS, BIOS items and DDR timings through further services.
 * Most getters take a bHWAction flag: true reads hardware into a private m_ field, false returns
 * that cached field, so a refresh call must come before cached reads mean anything. Voltages
 * travel as table positions: build methods fill lists such as vt.Vol1 with values and the parallel
 * vt.Vol1ToSMBVal with raw codes, getVol maps a read code to a position and value, and setVol maps
 * a position back to a code. SystemInfor acts as the board's capability table, where an empty
 * string means the item is absent, and nearly every read, write and table build checks it first.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace CommandCenter.MB.AMD.AM3
{
    /// <summary>
    /// Every override routes hardware access through the service objects created in the
    /// constructor, so none of them may be used before construction has finished.
    /// </summary>
    class MS7693_4 : Mainboard
    {
        #region Define

        enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 210,
            VOL1_SLV = 34,
            VOL1_PORT = 1,
            VOL2_SLV = 34,
            VOL2_PORT = 2,
            VOL3_SLV = 80,
            VOL3_PORT = 2,
            VOL4_SLV = 80,
            VOL4_PORT = 1,
            VOL5_SLV = 80,
            VOL5_PORT = 3,
            VOL6_SLV = 255,
            VOL6_PORT = 255,
            REFVOL1_SLV = 34,
            REFVOL1_PORT = 2,
            REFVOL2_SLV = 34,
            REFVOL2_PORT = 3,
            REFVOL3_SLV = 36,
            REFVOL3_PORT = 1,
            REFVOL4_SLV = 36,
            REFVOL4_PORT = 2,
            REFVOL5_SLV = 32,
            REFVOL5_PORT = 3,
            REFVOL6_SLV = 255,
            REFVOL6_PORT = 255,
            CPU_PHASE = 138,
            POWER_METER = 180,
            POWERGEN = 0,
            /// <summary>
            /// Passed together with HW_MONITOR3 to the comm service constructor; the trailing
            /// comments repeat the hex values in decimal.
            /// </summary>
            HW_MONITOR2 = 0x5C, //92,
            HW_MONITOR3 = 0x5A, //90,
        }

        /// <summary>
        /// Raw SMBus code that stands for the default setting. getVol rewrites the read-back codes
        /// 0x40 or 0x80 to it, and getVolDefault looks it up in each code table to find the default
        /// position.
        /// </summary>
        const int VOLTAGE = 0;
        const int OVERVOTAGE = 20000;
        /// <summary>
        /// Voltage tables hold integers in hundred-thousandths of a volt, so 150000 is 1.5000 V.
        /// getVol divides every result by this, which is why frequencies and sensor readings are
        /// scaled up before they reach that division.
        /// </summary>
        const int VOLT_UNIT = 100000;
        /// <summary>
        /// Multiplier applied to each raw power-card reading before the per-rail conversion in the
        /// power-card methods.
        /// </summary>
        const int VOLT_STEP = 8;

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
            DRMOS10 = 26,
        }

        /// <summary>
        /// Item ids for the three power-card rails. getPowerCardWattValue(int) matches the literal
        /// values 32, 33 and 34, so these numbers and those case labels must change together.
        /// </summary>
        enum POWERCARD
        {
            V1 = 32,
            V2 = 33,
            V3 = 34,
        }


        /// <summary>
        /// Bounds used by IsWarningLevel and getWarningLevel. Voltage bounds are in the tables'
        /// hundred-thousandths of a volt (Vol1_Upper 203650 is 2.0365 V), and FSB bounds compare
        /// directly with FSB table entries; each member is cast before comparison.
        /// </summary>
        enum VOLTAGE_THRESHOLD
        {
            FSB_Upper = 220,
            FSB_Lower = 0,
            Vol1_Upper = 203650,
            Vol1_Lower = 103900,
            Vol2_Upper = 179510,
            Vol2_Lower = 74600,
            Vol3_Upper = 999999,
            Vol3_Lower = 0,
            Vol4_Upper = 999999,
            Vol4_Lower = 0,
            Vol5_Upper = 999999,
            Vol5_Lower = 0,
            Vol6_Upper = 180000,
            Vol6_Lower = 0,
            RefVol_Upper = 990000,
            RefVol_Lower = 10000,
            IGD_Upper = 9999,
            IGD_Lower = 99,
        }

        /// <summary>
        /// Last table values read by getVol for each rail. They are returned unchanged when
        /// bHWAction is false or when the read code is not in the matching code table.
        /// </summary>
        private long m_Vol1 = 0;
        private long m_Vol2 = 0;
        private long m_Vol3 = 0;
        private long m_Vol4 = 0;
        private long m_Vol5 = 0;
        private long m_Vol6 = 0;
        /// <summary>
        /// Cached reference-rail values taken from the shared DDRRef table, kept as float but in
        /// the same hundred-thousandths units.
        /// </summary>
        private float m_RefVol1 = 0.0f;
        private float m_RefVol2 = 0.0f;
        private float m_RefVol3 = 0.0f;
        private float m_RefVol4 = 0.0f;
        private float m_RefVol5 = 0.0f;
        private float m_RefVol6 = 0.0f;
        /// <summary>
        /// Stored already multiplied by VOLT_UNIT, so getVol's final division returns the plain
        /// frequency figure.
        /// </summary>
        private float m_GPUFrequency = 0.0f;
        /// <summary>
        /// Raw Super I/O voltage readings in thousandths of a volt; getVol multiplies by 100 and
        /// divides by VOLT_UNIT, which nets a division by 1000.
        /// </summary>
        private float m_HWVol1 = 0.0f;
        private float m_HWVol2 = 0.0f;
        private float m_HWVol3 = 0.0f;
        private float m_HWVol4 = 0.0f;

        /// <summary>
        /// Cached LED flags for getPhaseLED, which returns the inverse of each.
        /// </summary>
        private bool m_Led1 = false;
        private bool m_Led2 = false;
        private bool m_Led3 = false;
        private bool m_Led4 = false;
        private bool m_Led5 = false;
        private bool m_Led6 = false;
        private bool m_Led7 = false;

        /// <summary>
        /// INI store opened in the constructor; setFanTempControl writes DefaultFanMode entries
        /// that GetDefaultFanMode reads back.
        /// </summary>
        private Class.Class_INI read_INI = null;
        private Class.Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        private Class.Class_MSISMBService Class_MSISMBService = null;
        private Class.Class_PELRAVELClockService Class_PELRAVELClockService = null;
        private Class.Class_MSICPUService Class_MSICPUService = null;
        private Class.Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        private Class.Class_MSIDDRService Class_MSIDDRService = null;
        /// <summary>
        /// Used only in the constructor, to fetch the board product string into mb.
        /// </summary>
        private Class.Class_MSIWMIService Cass_MSIWMIService = null;
        private CommandCenter.DDR.Timing.DDRTIMING ddrtiming = null;
        private CommandCenter.CPU.CPU CPU = null;

        /// <summary>
        /// Super I/O sensor voltages in volts. Each is refreshed only when its getter is called
        /// with bHWAction true; the CPU one is also refreshed while it is still 0.
        /// </summary>
        private float m_CPUSensorVolt = 0;
        private float m_33SensorVolt = 0;
        private float m_5SensorVolt = 0;
        private float m_12SensorVolt = 0;
        private float m_GPUSensorVolt = 0;
        private float m_CPUMutilper = 0;

        private int m_OCGenie = 0;
        /// <summary>
        /// Set only by getCPUCoreAndThreadNumber. getCoreTemperature, the turbo-ratio methods,
        /// setCoreCPUMutilper and setCPUlimit pass it on, so until that method runs they work with
        /// zero cores.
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
        /// <summary>
        /// Fan speeds as read from the Super I/O; the getters report a stored 0xFFFF as 0.
        /// </summary>
        private int m_CPUFan = 0;
        private int m_SYSFan1 = 0;
        private int m_SYSFan2 = 0;
        private int m_SYSFan3 = 0;
        private int m_SYSFan4 = 0;
        private int m_SYSFan5 = 0;

        private double m_Iin = 0;
        private double m_Iout = 0;
        private double m_Vin = 0;
        private double m_Vout = 0;
        /// <summary>
        /// Packed phase values from getPhase1 to getPhase6. getPhase reads the low nibble of
        /// m_Phase1 as a phase count and uses the high nibble of the others as an index into
        /// csPhase2To6.
        /// </summary>
        private int m_Phase1 = 0;
        private int m_Phase2 = 0;
        private int m_Phase3 = 0;
        private int m_Phase4 = 0;
        private int m_Phase5 = 0;
        private int m_Phase6 = 0;
        /// <summary>
        /// Cached SVID mode that getPhase returns for the CPUSVID item: 0 together with the text
        /// Auto, or 2 together with Disabled.
        /// </summary>
        private int m_svid = 0;

        /// <summary>
        /// Power mode chosen by setGPMode and applied by runGPMode; only 0, 1 and 2 have an effect
        /// there.
        /// </summary>
        private int GPMode = 0;
        private int OCMode = 0;
        /// <summary>
        /// vtt holds the table position of the rail found at construction whose label contains VTT,
        /// and vttVol holds that rail's item id. Both stay -1 when no such rail exists, and
        /// runGPMode then skips its voltage write.
        /// </summary>
        private int vtt = -1;
        private int vttVol = -1;

        /// <summary>
        /// Product string read through the WMI service at construction.
        /// </summary>
        private string mb = "";
        #endregion
        #region Variable
        /// <summary>
        /// Option lists that getVolCount copies into the caller's list: fan-threshold texts,
        /// fan-duty texts, and the phase choices for the CPU phase and for the other phase items.
        /// </summary>
        List<string> csFanThreshold = new List<string>();
        List<string> csFanCtl = new List<string>();
        List<string> csPhase1 = new List<string>();
        List<string> csPhase2To6 = new List<string>();

        List<string> csRatio = new List<string>();
        /// <summary>
        /// Byte sets appended once by buildPhaseLimit and buildPhaseConfig in the constructor.
        /// </summary>
        List<byte> apslimit = new List<byte>();
        List<byte> apsconfig = new List<byte>();
        /// <summary>
        /// Per-fan rpm limits, index 0 for the CPU fan and 1 to 4 for system fans. The list is
        /// empty until initFanLimit runs, so getFanLimit and setFanLimit throw before that.
        /// </summary>
        List<int> FanLimit = new List<int>();
        /// <summary>
        /// Super I/O defaults read once in the constructor. Going by the readers: index 0 is the
        /// fan-mode byte; 1-4, 5-8 and 9-12 are min duty, max duty, low and high temperature for
        /// the CPU fan and the first two system fans; 13-15 are their default control positions.
        /// </summary>
        List<int> DefaultValue = new List<int>();
        /// <summary>
        /// Defaults from the second monitor; entries 0 and 1 are the default fan-control positions
        /// for the third and fourth system fans.
        /// </summary>
        List<int> hw1DefaultValue = new List<int>();
        /// <summary>
        /// Scratch list refilled by GetCurrentCoreRatio and GetCurrentCoreFrequency whenever the
        /// clock service gives no usable ratios.
        /// </summary>
        List<int> TurboRatio = new List<int>();
        /// <summary>
        /// Working list passed by reference to the BIOS data service by GetBIOS and GetBIOSB.
        /// </summary>
        List<string> slTemp = new List<string>();

        /// <summary>
        /// Board id and revision, only stored and returned; setMBID defaults the revision to 1.
        /// </summary>
        int MBID = 0x00;
        int MBVER = 0x00;
        /// <summary>
        /// Board string passed to the constructor, kept as given.
        /// </summary>
        string sMB = "";
        /// <summary>
        /// Text consulted by getVol's GPU-frequency branch. A value such as 600MHz is parsed when
        /// it is set and is not Auto.
        /// </summary>
        string GPUEngine = "";
        #endregion
        #region Method

        /// <summary>
        /// Builds every service before any table work, because the CPU object, the DDR timing
        /// object and the table builders all go through them. Order matters: the comm service must
        /// exist before the CPU and DDR timing objects that receive it, and the Super I/O service
        /// before the default-value reads at the end.
        /// </summary>
        public MS7693_4(string _sMB)
        {
            sMB = _sMB;

            Cass_MSIWMIService = new Class.Class_MSIWMIService();
            mb = Cass_MSIWMIService.get_MotherBoardProduct();
            // Single comm object used here for PCI config, MSR, CMOS and I/O port access, and also
            // handed to the CPU and DDR timing objects. The two monitor addresses come from
            // DEVICE_SLAVE_ADDRESS.
            Class_PELRAVELCommService = new Class.Class_PELRAVELCommService("AMD", "AMD", 1, 0, 0, 0, 0, (int)DEVICE_SLAVE_ADDRESS.HW_MONITOR2, (int)DEVICE_SLAVE_ADDRESS.HW_MONITOR3, 4);
            read_INI = new Class.Class_INI("C:\\PELRAVEL\\Command Center\\PELRAVELSuperIO.cfg");

            Class_PELRAVELSuperIOService = new Class.Class_PELRAVELSuperIOService();
            Class_MSISMBService = new Class.Class_MSISMBService();
            Class_PELRAVELClockService = new Class.Class_PELRAVELClockService("RTM880N793", "AMD AM3");
            Class_MSICPUService = new Class.Class_MSICPUService();
            Class_MSIBIOSDataService = new Class.Class_MSIBIOSDataService();
            Class_MSIDDRService = new Class.Class_MSIDDRService();
            this.CPU = new CommandCenter.CPU.AMD.AM3.AM3CPU.AM3CPU(Class_PELRAVELCommService, Class_MSICPUService, "7693", "4", "AMD");
            // Receives the vendor string from SystemInfor(128) and the service objects; its timing
            // ranges are built later by DelayLoading.
            ddrtiming = new DDR.Timing.DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, SystemInfor(128), 4, false);
            
            sCPU = "AM3";
            bool bIsP67 = false;
            // Runs buildTable for each id 0x00 through 0x3C on the thread pool. The iterations run
            // in no fixed order, so no table build may depend on another.
            Parallel.For(0x00, 0x3d, i => {

                buildTable(i);

            });
            // Scans items 7 to 12 for one whose SystemInfor label contains VTT. For a match,
            // getVol with bHWAction true reads the rail and leaves its table position in vtt, and
            // the item id goes to vttVol; a later match overwrites an earlier one.
            for(int iloop = 0x07; iloop <= 0x0C; iloop ++)
            if (SystemInfor(iloop).ToUpper().IndexOf("VTT") > -1)
            {
                getVol(iloop, ref vtt, true);
                vttVol = iloop;
            }

            buildPhaseLimit();
            buildPhaseConfig();
            // Snapshots the Super I/O defaults now, so the getDefault methods report start-up
            // values rather than values after later fan changes.
            Class_PELRAVELSuperIOService.hw_getDefaultValue(ref DefaultValue);
            Class_PELRAVELSuperIOService.hw1_getDefaultValue(ref hw1DefaultValue);
        }

        /// <summary>
        /// Deferred step that builds the DDR timing ranges outside the constructor.
        /// </summary>
        public override void DelayLoading()
        {
            ddrtiming.BuildTimingRange();
        }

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
        /// Appends five 1000 rpm limits. A second call appends five more, leaving indexes 0 to 4
        /// unchanged.
        /// </summary>
        public override void initFanLimit()
        {
            FanLimit.Add(1000);//CPU Fan
            FanLimit.Add(1000);//SYS Fan 1
            FanLimit.Add(1000);//SYS Fan 2
            FanLimit.Add(1000);//SYS Fan 3
            FanLimit.Add(1000);//SYS Fan 4
        }

        /// <summary>
        /// Plain list access: fanid must be 0 to FanLimit.Count - 1, or List indexing throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public override int getFanLimit(int fanid)
        {
            return FanLimit[fanid];
        }

        public override void setFanLimit(int fanid, int fanrpm)
        {
            FanLimit[fanid] = fanrpm;
        }

        /// <summary>
        /// AC timing and CPC ranges come from the DDR timing object; every other timing id is
        /// answered by the DDR service.
        /// </summary>
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            if (Timing == (int)TIMING.AC_TIMING || Timing == (int)TIMING.CPC)
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }
        /// <summary>
        /// Every timing value, whatever the id, comes from the DDR timing object for the given
        /// channel.
        /// </summary>
        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string sValue = "";

            sValue = ddrtiming.GetValue(Timing, Channel);

            return sValue;
        }
        /// <summary>
        /// Changes the channel used by the DDR timing object, which the get and set timing calls
        /// also reach.
        /// </summary>
        public override void SetChannel(int iChannel)
        {
            ddrtiming.setchannel(iChannel);
        }
        /// <summary>
        /// Writes through the DDR timing object, the same object GetTimingValue reads from.
        /// </summary>
        public override void SetTimingValue(int Timing, string value, int Channel = 0)
        {
            ddrtiming.setHaswellTimingValue(Timing, value, Channel);
        }
        public override ExtensionMethods.MyExtensions.DDRData GetDDRData(byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }
        #endregion

        /// <summary>
        /// Reads the memory clock code and turns it into a frequency for the given base clock, also
        /// returning the ratio by reference. Codes without a case leave ratio untouched and return
        /// 0.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            // Read-modify-write of config register 0x10C at (0, 1, 24), clearing its low three
            // bits before register 0x94 is read.
            uint data = Class_PELRAVELCommService.readPCICFG(0, 1, 24, 0x10C);
            data &= 0xF8;
            Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10C, data);
            uint t = 0x00;

            // Only the low five bits of config register 0x94 at (0, 2, 24) select the case below.
            data = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x94);
            data &= 0x1F;

            int iFrequency = 0;
            try
            {
                // Two formulas. Plain cases give ratio × blck, so code 0x06 with blck 200 gives
                // 800. The others use ratio × 13333 + 5, scaled by blck / 10000: code 0x0A with
                // blck 200 gives (53332 + 5) × 200 / 10000 = 1066.74, truncated to 1066.
                switch (data)
                {
                    case 0x02:
                        ratio = 1;
                        iFrequency = (int)Convert.ToDouble(ratio * 10000 * blck / 10000);
                        break;
                    case 0x04:
                        ratio = 2.5;
                        iFrequency = (int)Convert.ToDouble(((ratio * 13333) + 5) * blck / 10000);
                        break;
                    case 0x06:
                        ratio = 4;
                        iFrequency = (int)Convert.ToDouble(ratio * 10000 * blck / 10000);
                        break;
                    case 0x0A:
                        ratio = 4;
                        iFrequency = (int)Convert.ToDouble(((ratio * 13333) + 5) * blck / 10000);
                        break;
                    case 0x0E:
                        ratio = 5;
                        iFrequency = (int)Convert.ToDouble(((ratio * 13333) + 5) * blck / 10000);
                        break;
                    case 0x12:
                        ratio = 8;
                        iFrequency = (int)Convert.ToDouble(ratio * 10000 * blck / 10000);
                        break;
                    case 0x16:
                        ratio = 7;
                        iFrequency = (int)Convert.ToDouble(((ratio * 13333) + 5) * blck / 10000);
                        break;
                    case 0x19:
                        ratio = 10.5;
                        iFrequency = (int)Convert.ToDouble(ratio * 10000 * blck / 10000);
                        break;
                    case 0x1A:
                        ratio = 8;
                        iFrequency = (int)Convert.ToDouble(((ratio * 13333) + 5) * blck / 10000);
                        break;
                    // Sets ratio to 12 but computes no frequency, so the method returns 0 for this
                    // code.
                    case 0x1F:
                        ratio = 12;
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any failure while converting yields a frequency of 0.
                iFrequency = 0;
            }
            return iFrequency;
        }

        /// <summary>
        /// Reads MSR 0xC0010071 and tests bits 17 to 22 of the value returned through the ref
        /// argument; any non-zero value there returns true.
        /// </summary>
        public override bool LockMAXCPURatio()
        {
            uint tmp = 0;
            uint dwEax = 0;

            dwEax = Class_PELRAVELCommService.readMSR(0xC0010071, ref tmp);
            int result = (int)tmp;
            int data = (result >> 17) & 0x3F;

            return (data > 0x00);
        }

        /// <summary>
        /// Both factors are cast to int before multiplying, so a 200.0 clock and a 16.5 multiplier
        /// give 200 × 16 = 3200, not 3300. Neither call refreshes hardware, so the multiplier is
        /// the cached one.
        /// </summary>
        public override int getCPUCoreFreq()
        {
            int dwFrequency = 0;
            
            dwFrequency = (int)getCPUClock(false) * (int)getCPUMutilper(false); 

            return dwFrequency;
        }

        /// <summary>
        /// Shares m_CPUMutilper with getCPUsetMutilper: whichever was last called with bHWAction
        /// true decides what both return when called with false.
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
        /// Asks the CPU service for its stored default under the key GetCPUsetMutilper; fPMCR stays
        /// 0 if the service fills nothing in.
        /// </summary>
        public override float getDefaultCPUMutilper()
        {
            float fPMCR = 0;
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref fPMCR);
            return fPMCR;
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
        /// Refreshes the core count first, then appends one limit per core, read under keys
        /// Core1Raiolimit, Core2Raiolimit and so on. The list is not cleared, so entries add to
        /// whatever the caller passed.
        /// </summary>
        public override void getDCPUlimit(ref List<float> value)
        {
            float currentlimit = 0.0f;
            int iCoreNo = 0, iThreadNo = 0;
            getCPUCoreAndThreadNumber(ref iCoreNo, ref iThreadNo, false);
            for (int iloop = 0; iloop < iCoreNo; iloop++)
            {
                Class_MSICPUService.GetDefaultValue(string.Format("Core{0}Raiolimit", iloop+1), ref currentlimit);
                value.Add(currentlimit);
            }
        }
        /// <summary>
        /// bHWAction is ignored. Every call asks the CPU service and updates m_CoreNo and
        /// m_ThreadNo, which the per-core methods depend on.
        /// </summary>
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }

        /// <summary>
        /// Passes the cached core count, so getCPUCoreAndThreadNumber must have run for any core to
        /// be reported.
        /// </summary>
        public override List<int> getCoreTemperature()
        {
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }

        /// <summary>
        /// bIsP67 plays no part. The CPU service fills TurboRatioLimit for m_CoreNo cores, and the
        /// maximum it reports is returned as uint.
        /// </summary>
        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            int iMaxRatioLimit = 0;
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref iMaxRatioLimit, ref TurboRatioLimit, bHWAction);
            return (uint)iMaxRatioLimit;
        }

        /// <summary>
        /// Clears the list first, then adds one entry per core counted in m_CoreNo, each the
        /// multiplier at the position getVolDefault gives for the CPU ratio id.
        /// </summary>
        public override void getDefaultCPUTurboRatio(ref List<float> TurboRatioLimit)
        {
            TurboRatioLimit.Clear();
            for (int iCount = 0; iCount < m_CoreNo; iCount++)
            {
                TurboRatioLimit.Add(vt.Multiplier[(int)getVolDefault((int)Const.Oc.CPURATIO)]);
            }
        }

        /// <summary>
        /// Passes true, but getCPUClock asks the clock service on every call regardless.
        /// </summary>
        public override double GetCurrentBaseClock()
        {
            return getCPUClock(true);
        }

        public override double GetCurrentFrequency()
        {
            return Class_PELRAVELClockService.GetCurrentFrequency();
        }

        /// <summary>
        /// Returns the clock service's per-core ratios. When that list is empty or its first entry
        /// is negative, it falls back to a fresh hardware read of the turbo ratio limits into
        /// TurboRatio and copies up to eight of them.
        /// </summary>
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> slCoreRatio = new List<double>();
            slCoreRatio = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);
            if (slCoreRatio.Count == 0 || slCoreRatio[0] < 0)
            {
                slCoreRatio.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);

                // TurboRatio must hold at least as many entries as are copied here, or List
                // indexing throws.
                if (iCoreNo > 0) slCoreRatio.Add(TurboRatio[0]);
                if (iCoreNo > 1) slCoreRatio.Add(TurboRatio[1]);
                if (iCoreNo > 2) slCoreRatio.Add(TurboRatio[2]);
                if (iCoreNo > 3) slCoreRatio.Add(TurboRatio[3]);
                if (iCoreNo > 4) slCoreRatio.Add(TurboRatio[4]);
                if (TurboRatio.Count > 5) slCoreRatio.Add(TurboRatio[5]);
                if (iCoreNo > 6) slCoreRatio.Add(TurboRatio[6]);
                if (iCoreNo > 7) slCoreRatio.Add(TurboRatio[7]);
            }
            return slCoreRatio;
        }

        /// <summary>
        /// Same fallback as GetCurrentCoreRatio, except each copied turbo ratio is multiplied by
        /// the current base clock, giving frequencies instead of ratios; a ratio of 16 at 200 gives
        /// 3200.
        /// </summary>
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> slCoreRatio = new List<double>();
            slCoreRatio = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);
            if (slCoreRatio.Count == 0 || slCoreRatio[0] < 0)
            {
                slCoreRatio.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);

                if (iCoreNo > 0) slCoreRatio.Add(TurboRatio[0] * getCPUClock(true));
                if (iCoreNo > 1) slCoreRatio.Add(TurboRatio[1] * getCPUClock());
                if (iCoreNo > 2) slCoreRatio.Add(TurboRatio[2] * getCPUClock());
                if (iCoreNo > 3) slCoreRatio.Add(TurboRatio[3] * getCPUClock());
                if (iCoreNo > 4) slCoreRatio.Add(TurboRatio[4] * getCPUClock());
                if (TurboRatio.Count > 5) slCoreRatio.Add(TurboRatio[5] * getCPUClock());
                if (iCoreNo > 6) slCoreRatio.Add(TurboRatio[6] * getCPUClock());
                if (iCoreNo > 7) slCoreRatio.Add(TurboRatio[7] * getCPUClock());
            }
            return slCoreRatio;
        }

        /// <summary>
        /// These four queries have nothing to report on this board and return 0.
        /// </summary>
        public override long checkOVSwitch()
        {
            return 0x00;
        }

        public override long getVCoreVID()
        {
            return 0x00;
        }
        public override long getVCoreOffset()
        {
            return 0x00;
        }

        public override long checkCPUOVSwitch()
        {
            return 0x00;
        }

        /************************************************************
         *          getTemp(int Temp)
           Function : 
                get CPU、System、Power、CPU core、Tjmax、MB、BP temperature
         *************************************************************/
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            // Unknown ids and id 123 return 0. Ids 121 and 122 refresh from Super I/O temperature
            // registers 0x72 and 0x76, but only with bHWAction set and a non-empty label; ids 124
            // and 125 ask the CPU service on every call.
            int temp = 0;

            switch (Temp)
            {
                case 121:
                    if (bHWAction)
                    if (SystemInfor(121) != "")
                        m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetTemperature(0x72);
                    temp = m_CPUTemp;
                    break;
                case 122:
                    if (bHWAction)
                    if (SystemInfor(122) != "")
                        m_SYSTemp = Class_PELRAVELSuperIOService.hw_GetTemperature(0x76);
                    temp = m_SYSTemp;
                    break;
                case 123:
                    temp = 0;
                    break;
                case 124:
                    temp = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case 125:
                    temp = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                case 91:
                    if (bHWAction)
                    if (SystemInfor(91) != "")
                        m_MOSTemp1 = 20;
                    temp = m_MOSTemp1;
                    break;
                case 92:
                    if (bHWAction)
                    if (SystemInfor(92) != "")
                        m_MOSTemp2 = 25;
                    temp = m_MOSTemp2;
                    break;
                case 93:
                    if (bHWAction)
                    if (SystemInfor(93) != "")
                        m_MOSTemp3 = 30;
                    temp = m_MOSTemp3;
                    break;
                case 94:
                    if (bHWAction)
                    if (SystemInfor(94) != "")
                        m_MOSTemp4 = 35;
                    temp = m_MOSTemp4;
                    break;
                case 95:
                    if (bHWAction)
                    if (SystemInfor(95) != "")
                        m_MOSTemp5 = 40;
                    temp = m_MOSTemp5;
                    break;
                case 96:
                    if (bHWAction)
                    if (SystemInfor(96) != "")
                        m_MOSTemp6 = 45;
                    temp = m_MOSTemp6;
                    break;
                case 97:
                    if (bHWAction)
                    if (SystemInfor(97) != "")
                        m_MOSTemp7 = 50;
                    temp = m_MOSTemp7;
                    break;
                case 98:
                    if (bHWAction)
                    if (SystemInfor(98) != "")
                        m_MOSTemp8 = 55;
                    temp = m_MOSTemp8;
                    break;
                case 99:
                    if (bHWAction)
                    if (SystemInfor(99) != "")
                        m_MOSTemp9 = 60;
                    temp = m_MOSTemp9;
                    break;
                case 100:
                    if (bHWAction)
                    if (SystemInfor(100) != "")
                        m_MOSTemp10 = 65;
                    temp = m_MOSTemp10;
                    break;
            }
            return temp;
        }
        /************************************************************
         *          getVolCount(int Vol, string[] ItemName)
                Funciton : 
                    get CPU、device、memory、PCH、Clock voltage count
                
         *************************************************************/
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            // Fills csItem with display strings for an item's positions and returns the count.
            // Voltage tables are shown in volts to four places after dividing by VOLT_UNIT, and
            // ratio and clock tables to one place. Insert at index i on a cleared list acts as an
            // append.
            csItem.Clear();
            int count = 0;            
            string s="1";
            switch (Vol)
            {
                // Ratio and clock entries print with one decimal, so 16.5 shows as 16.5 and 200 as
                // 200.0.
                case 0:
                    count = vt.GPURatio.Count();
                    for (int i = 0; i < count; i++)
                    {
                        s = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, s);
                    }
                    break;
                case 3://PLL Voltage Override part
                    for (int i = 0; i < vt.PLLOverride.Count(); i++)
                    {
                        csItem.Insert(i, vt.PLLOverride[i]);
                    }
                    break;
                case 5://CPU Ratio
                    count = vt.Multiplier.Count();
                    for (int i = 0; i < count; i++)
                    {
                        s = string.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, s);
                    }
                    break;
                case 6://Base Freqeuncy
                    count = vt.FSB.Count();
                    for (int i = 0; i < count; i++)
                    {
                        s = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, s);
                    }
                    break;
                // Entries equal to -1 show as Auto, and the format string ignores the extra
                // argument. Other entries print like 1.3675 for 136750.
                case 7://CPU Voltage Part
                    count = vt.Vol1.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.Vol1[i] == -1)
                            s = string.Format("Auto", vt.Vol1[i] / (double)VOLT_UNIT); 
                        else
                            s = string.Format("{0:0.0000}", vt.Vol1[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, s);
                    }
                    break;
                case 8://CPU Integrated Voltage Part
                    count = vt.Vol2.Count();
                    for (int i = 0; i < count; i++)
                    {
                        s = string.Format("{0:0.0000}", vt.Vol2[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, s);
                    }
                    break;
                case 9://GPU Voltage Part
                    count = vt.Vol3.Count();
                    for (int i = 0; i < count; i++)
                    {
                        s = string.Format("{0:0.0000}", vt.Vol3[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, s);                    
                    }
                    break;
                case 10://DDR High Voltage Part
                    count = vt.Vol4.Count();
                    for (int i = 0; i < count; i++)
                    {
                        s = string.Format("{0:0.0000}", vt.Vol4[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, s);
                    }
                    break;
                case 11://GPU Reference Voltage Part
                    count = vt.Vol5.Count();
                    for (int i = 0; i < count; i++)
                    {
                        s = string.Format("{0:0.0000}", vt.Vol5[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, s);
                    }
                    break;
                case 12://SB(PCH) Voltage Part
                    count = vt.Vol6.Count();
                    for (int i = 0; i < count; i++)
                    {
                        s = string.Format("{0:0.0000}", vt.Vol6[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, s);
                    }
                    break;
                // All these reference items share the one DDRRef table, so they offer identical
                // positions.
                case 14://DRAM VREF(cha0)
                case 15://DRAM VREF(cha1)
                case 16://DRAM VREF(cha2)
                case 17://DRAM VREF(cha3)
                case 19:
                    count = vt.DDRRef.Count();
                    for (int i = 0; i < count; i++)
                    {
                        s = string.Format("{0:0.0000}", vt.DDRRef[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, s);
                    }
                    break;
                case 18://DRAM ch2and3 VREF
                    count = vt.DDRRef5.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            s = string.Format("Auto", vt.DDRRef5[i] / (double)VOLT_UNIT);
                        else
                            s = string.Format("{0:0.0000}", vt.DDRRef5[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, s);
                    }
                    break;
                // For the list-copy cases count stays 0; the options are only in csItem.
                case 30://CPU FAN Threshold
                    for (int i = 0; i < csFanThreshold.Count(); i++)
                        csItem.Insert(i, csFanThreshold[i]);
                    break;
                case 53://CPU Fan speed controller part
                case 55://SYS Smart Fan
                case 56:
                case 57:
                case 58:
                    for (int i = 0; i < csFanCtl.Count(); i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
                case 60://CPU Phase part
                    for (int i = 0; i < csPhase1.Count(); i++)
                        csItem.Insert(i, csPhase1[i]);
                    break;
                case 61:
                case 62:
                case 63:
                case 64:
                case 65:
                    for (int i = 0; i < csPhase2To6.Count(); i++)
                        csItem.Insert(i, csPhase2To6[i]);
                    break;
            }
            return count;
        }

        /************************************************************
 *           getCPUClock()               
         *************************************************************/
        public override double getCPUClock(bool bHWAction = false)
        {
            // bHWAction is ignored; the clock service is asked every time.
            double dwEax = 0.0;
            dwEax = Class_PELRAVELClockService.GetClockValue();
            return dwEax;
        }

        /************************************************************
         *           setCPUClock()               
         *************************************************************/

        public override bool setCPUClock(double fsb, string blck = "")
        {
            // Forwards the base clock to the clock service and returns false whatever happens; the
            // blck string plays no part.
            Class_PELRAVELClockService.SetClockValue(fsb);
            return false;
        }
        /************************************************************
         *          setCPUMutilper(float Mutilper)
                Function:  
                    set CPU Mutilper

         *************************************************************/
        public override void setCPUMutilper(float value, bool SetByBios = false)
        {
            // The setters pass straight to the CPU service. The per-core ones send m_CoreNo, so it
            // must be set first.
            Class_MSICPUService.setCPUMutilper(value, SetByBios);
        }
        public override void setCoreCPUMutilper(List<float> ratio)
        {
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }
        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }
        /************************************************************
         *           getFan(int Fan)
                Function:
                    get CPU、system1/2 fan speed

         *************************************************************/
        public override int getCPUFan(bool bHWAction = false)
        {
            // Reads Super I/O fan register 0xA0 only when bHWAction is set and item 53 has a
            // label; a value of 0xFFFF is reported as 0.
            if (bHWAction)
            if (SystemInfor(53) != "")
                m_CPUFan = Class_PELRAVELSuperIOService.hw_GetFanSpeed(0xA0);
            return m_CPUFan == 0xFFFF ? 0 : m_CPUFan;
        }

        public override int getSYSFan1(bool bHWAction = false)
        {
            if (bHWAction)
            if (SystemInfor(55) != "")
                m_SYSFan1 = Class_PELRAVELSuperIOService.hw_GetFanSpeed(0xB0);
            return m_SYSFan1 == 0xFFFF ? 0 : m_SYSFan1;
        }

        public override int getSYSFan2(bool bHWAction = false)
        {
            if (bHWAction)
            if (SystemInfor(56) != "")
                m_SYSFan2 = Class_PELRAVELSuperIOService.hw_GetFanSpeed(0xC0);
            return m_SYSFan2 == 0xFFFF ? 0 : m_SYSFan2;
        }

        public override int getSYSFan3(bool bHWAction = false)
        {
            // Fans 3 and 4 use the second monitor's fan-speed call with registers 0x16 and 0x18.
            // The CPU fan and fans 1 and 2 use the first monitor at 0xA0, 0xB0 and 0xC0.
            if (bHWAction)
            if (SystemInfor(57) != "")
                m_SYSFan3 = Class_PELRAVELSuperIOService.hw1_GetFanSpeed(0x16);
            return m_SYSFan3 == 0xFFFF ? 0 : m_SYSFan3;
        }

        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction)
            if (SystemInfor(58) != "")
                m_SYSFan4 = Class_PELRAVELSuperIOService.hw1_GetFanSpeed(0x18);
            return m_SYSFan4 == 0xFFFF ? 0 : m_SYSFan4;
        }

        public override int getSYSFan5(bool bHWAction = false)
        {
            // Always 0; the call also resets the cached value.
            return m_SYSFan5 = 0;
        }
        
        /************************************************************
         *          getVol(int Vol)
           Function:
                get CPU、device、memory、PCH、Clock voltage
         *************************************************************/
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // Returns the item's value in volts (or the GPU frequency figure) and, for SMBus
            // rails, the table position through pos1. pos1 is reset to 0 first and ends as -1 when
            // a read code is not in the table. With bHWAction false nothing is read and the cached
            // field is returned.
            pos1 = 0;
            float dwResult = 0.0f;
            byte data = 0;
            switch (Vol)
            {
                // GPU frequency comes from one of three sources. It is computed from the CMOS
                // divider when that value is between 1 and 126, parsed from the GPUEngine text
                // when that is set and not Auto, and otherwise taken from the CPU service.
                case 1://GPU frequency
                    if (bHWAction)
                    if (SystemInfor(1) != "")
                    {
                        try
                        {
                            string sReadbuf = "";
                            // The VCC_OFFSET case of getCMOSFunc returns the low seven bits of
                            // CMOS offset 0xAF, so 0 to 127; here 127 and 0 both fall through to
                            // the other sources.
                            int getIGDMultiperValue = getCMOSFunc((int)Const.EZT.VCC_OFFSET, ref sReadbuf);
                            sReadbuf = GPUEngine;
                            if (getIGDMultiperValue != 127 && getIGDMultiperValue > 0)
                            {
                                uint[] abcd = new uint[4];
                                Class_MSICPUService.CPUID(ref abcd, 0x001);
                                int RevOffset = 0;
                                uint FamModExt = 0;
                                if (abcd != null)
                                {
                                    // Masks the first word of CPUID leaf 1 with 0xFF0FF0, clearing
                                    // bits 0-3 and 12-15 so that values differing only there
                                    // compare equal. A null result leaves 0, which matches no
                                    // group below.
                                    FamModExt = (abcd[0] & 0xFF0FF0);
                                }
                                // Maps the masked value to a group from 1 to 4; other values stay
                                // at 0.
                                if (FamModExt == 0x610F00)
                                    RevOffset = 1;
                                else if (FamModExt == 0x610F30)
                                    RevOffset = 2;
                                else if (FamModExt == 0x630F00 || FamModExt == 0x630F80)
                                    RevOffset = 3;
                                else if (FamModExt == 0x700F00)
                                    RevOffset = 4;

                                // Groups 3 and 4 read the frequency id from a different READ_SMU
                                // address than the other groups.
                                uint NBOSFID = 0xFF000000;
                                if (RevOffset == 3 || RevOffset == 4)
                                    NBOSFID = 0xC0500000;
                                // Shift binds tighter than &, so this keeps bits 1 to 6 of the
                                // READ_SMU value.
                                uint NBFid = Class_MSICPUService.READ_SMU(NBOSFID) >> 1 & 0x3F;
                                // Adds 0x10 to the id and multiplies by the base clock; id 4 at
                                // 200 gives 20 × 200 = 4000.
                                float CPUFrequency = (NBFid + 0x10) * (float)getCPUClock(true);
                                uint GfxDiv = 0;

                                if (RevOffset == 1 || RevOffset == 2)
                                    GfxDiv = (Class_MSICPUService.READ_SMU(0xE0107060) & 0x3F800000) >> 23;
                                else if (RevOffset == 3)
                                    GfxDiv = Class_MSICPUService.READ_SMU(0xC010706C) & 0x7F;
                                else if (RevOffset == 4)
                                {
                                    uint GfxPstate0Lo = (Class_MSICPUService.READ_SMU(0xC0107064) >> 24) & 0xFF;
                                    GfxPstate0Lo |= (Class_MSICPUService.READ_SMU(0xC0107068) << 8) & 0xFFFFFF00;
                                    GfxDiv = ((GfxPstate0Lo & 0x3F80) >> 7);
                                }
                                // Divides by the CMOS value times 25, keeping two extra decimal
                                // digits, then rounds half up to a whole number. For example, 4000
                                // × 10000 / (24 × 25) = 66666; the last two digits 66 round up to
                                // 66766, and dividing by 100 gives 667.
                                int dwFrequency = (int)CPUFrequency * 10000 / (getIGDMultiperValue * 25);
                                int digit = dwFrequency % 100;
                                if (digit >= 50)
                                {
                                    dwFrequency += 100;
                                }
                                dwFrequency = dwFrequency / 100;
                                // Scaled by VOLT_UNIT so that the division at the end of getVol
                                // gives back 667.
                                m_GPUFrequency = dwFrequency * VOLT_UNIT;
                            }
                            else if (sReadbuf != "Auto" && !string.IsNullOrEmpty(sReadbuf))
                            {
                                // Text such as 600MHz becomes 600, scaled by 100000 (equal to
                                // VOLT_UNIT) for the same reason.
                                sReadbuf = sReadbuf.Replace("MHz", "");
                                m_GPUFrequency = float.Parse(sReadbuf) * 100000;
                            }
                            else
                                m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * 100000;
                        }
                        catch (Exception ex)
                        {
                            // Any failure in the lookups or parsing leaves a frequency of 0.
                            m_GPUFrequency = 0;
                        }
                    }
                    dwResult = m_GPUFrequency;
                    break;
                case 7://CPU Voltage Part
                    if (bHWAction)
                    if (SystemInfor(7) != "")
                    {
                        // Reads the rail's register from the SMBus device named in
                        // DEVICE_SLAVE_ADDRESS; Convert.ToByte throws if the service returns a
                        // value above 255.
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT));
                        // 0x40 is rewritten to VOLTAGE (0) so that the reading lands on the
                        // default position in the code table.
                        if (data == 0x40)
                            data = (byte)VOLTAGE;
                        // A code's position in the code table is also the position of its voltage
                        // in vt.Vol1. Codes not in the table give -1 and leave m_Vol1 as it was.
                        pos1 = vt.Vol1ToSMBVal.IndexOf((int)data);
                        // The bounds test guards the value lookup, since the code list and the
                        // value list are filled together but are separate lists.
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count())
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    dwResult = m_Vol1;
                    break;
                case 8://CPU Integrated Voltage Part
                    if (bHWAction)
                    if (SystemInfor(8) != "")
                    {
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        if (data == 0x40)
                            data = (byte)VOLTAGE;
                        pos1 = vt.Vol2ToSMBVal.IndexOf((int)data);
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    dwResult = m_Vol2;
                    break;
                case 9://GPU VOltage Part
                    if (bHWAction)
                    if (SystemInfor(9) != "")
                    {
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        // This rail and the next two use 0x80 rather than 0x40 for the default.
                        // 128 is absent from their tables, so without this step the read would
                        // match nothing. Code 0 then lands at position 31, which holds 90000, so
                        // getVol returns 0.9.
                        if (data == 0x80)
                            data = (byte)VOLTAGE;
                        pos1 = vt.Vol3ToSMBVal.IndexOf((int)data);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    dwResult = m_Vol3;
                    break;
                case 10://DDR High Voltage Part

                    if (bHWAction)
                    if (SystemInfor(10) != "")
                    {
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        if (data == 0x80)
                            data = (byte)VOLTAGE;
                        pos1 = vt.Vol4ToSMBVal.IndexOf((int)data);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    dwResult = m_Vol4;
                    break;
                case 11://GPU Reference Voltage Part
                    if (bHWAction)
                    if (SystemInfor(11) != "")
                    {
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (data == 0x80)
                            data = (byte)VOLTAGE;
                        pos1 = vt.Vol5ToSMBVal.IndexOf((int)data);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    dwResult = m_Vol5;
                    break;
                case 12://SB(PCH) voltage part
                    if (bHWAction)
                    if (SystemInfor(12) != "")
                    {
                        // The VRAM read is retried while it returns 0, at most seven reads in all.
                        // The result is looked up directly, because this table stores codes above
                        // 255.
                        pos1 = 0;
                        int tryCount = 0;
                        while (pos1 == 0)
                        {
                            pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
                            if (tryCount > 5)
                                break;
                            tryCount++;
                        }
                        // A value still 0 after the retries matches no code, since the codes run
                        // from 146 to 334, and m_Vol6 stays unchanged.
                        pos1 = vt.Vol6ToSMBVal.IndexOf(pos1);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    dwResult = m_Vol6;
                    break;
                case 14://DDR Reference Voltage
                    if (bHWAction)
                    if (SystemInfor(14) != "")
                    {
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (data == 0x40)
                            data = (byte)VOLTAGE;
                        // All reference rails share the DDRRef code and value tables. Code 0 is at
                        // position 63 with value 75000, so the default reads back as 0.75.
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)data);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    dwResult = m_RefVol1;
                    break;
                case 15://DDR Reference Voltage2
                    if (bHWAction)
                    if (SystemInfor(15) != "")
                    {
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (data == 0x40)
                            data = (byte)VOLTAGE;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)data);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol2 = vt.DDRRef[pos1];
                    }
                    dwResult = m_RefVol2;
                    break;
                case 16://DDR Reference Voltage3
                    if (bHWAction)
                    if (SystemInfor(16) != "")
                    {
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (data == 0x40)
                            data = (byte)VOLTAGE;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)data);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol3 = vt.DDRRef[pos1];
                    }
                    dwResult = m_RefVol3;
                    break;
                case 17://DDR Reference Voltage4
                    if (bHWAction)
                    if (SystemInfor(17) != "")
                    {
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (data == 0x40)
                            data = (byte)VOLTAGE;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)data);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol4 = vt.DDRRef[pos1];
                    }
                    dwResult = m_RefVol4;
                    break;
                case 18://DDR Reference Voltage 5
                    if (bHWAction)
                    if (SystemInfor(18) != "")
                    { }
                    dwResult = m_RefVol5;
                    break;
                case 19://DDR Reference Voltage6
                    if (bHWAction)
                    if (SystemInfor(19) != "")
                    {
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (data == 0x40)
                            data = (byte)VOLTAGE;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)data);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol6 = vt.DDRRef[pos1];
                    }
                    dwResult = m_RefVol6;
                    break;
                case 39://IGP Macro Voltage
                    if (bHWAction)
                    if (SystemInfor(39) != "")
                    {
                        // Raw Super I/O reading kept in m_HWVol1. The ×100 and the final VOLT_UNIT
                        // division together divide it by 1000, so 1100 becomes 1.1.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetVolt(0x25);
                    }
                    dwResult = m_HWVol1 * 100;
                    break;
                case 40://System DRAM Voltage
                    if (bHWAction)
                    if (SystemInfor(40) != "")
                    {
                        m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetVolt(0x22);
                    }
                    dwResult = m_HWVol2 * 100;
                    break;
                case 41://Sensor Voltage2
                    if (bHWAction)
                    if (SystemInfor(41) != "")
                    {
                        m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetVolt(0x26);
                    }
                    dwResult = m_HWVol3 * 100;
                    break;
                case 42://Sensor Voltage3
                    if (bHWAction)
                    if (SystemInfor(42) != "")
                    {
                        // Second-monitor VIN reading, scaled by 995/1000 before the common
                        // scaling: a raw 1200 becomes 1194, then 1.194.
                        m_HWVol4 = Class_PELRAVELSuperIOService.hw1_GetVINVoltage(0x11) / 1000.0f * 995 ;
                    }
                    dwResult = m_HWVol4 * 100;
                    break;
                // These items have no reading here and return 0.
                case 2://GPUEngine part
                    break;
                case 3://FSB Strap
                    break;
                case 4://System memory multiplier part
                    break;
                case 5://CPU Ratio
                    break;
                case 6://Base clock
                    break;
                case 13://DDR VREF
                    break;
            }

            // Every branch's value is divided by VOLT_UNIT here, which is why branch results are
            // stored scaled up.
            return (float)(dwResult / (double)VOLT_UNIT);
        }
        /************************************************************
 *          getVolDefault(int Vol)
         *************************************************************/
        public override double getVolDefault(int Vol)
        {
            // Returns the table position of an item's default setting, or -1 for ids without a
            // case or a default missing from the table; callers index the value list with it.
            double dwResult = -1;
            
            switch (Vol)
            {
                case 5://CPU Ratio
                    string sReadbuf = "";
                    // The DRAM_VOLTAGE case of getCMOSFunc returns the low six bits of CMOS 0xAA
                    // plus 0x10, so 16 to 79. Halving gives the default multiplier: a stored 0x0E
                    // becomes 30 and then 15.0, which is looked up in the multiplier table.
                    float CPUMutilper = getCMOSFunc((int)Const.EZT.DRAM_VOLTAGE, ref sReadbuf);
                    CPUMutilper = CPUMutilper / 2;
                    if (CPUMutilper > 60)
                        dwResult = vt.Multiplier.IndexOf(getCPUMutilper());
                    else
                        dwResult = vt.Multiplier.IndexOf(CPUMutilper);
                    break;
                case 7://CPU Voltage Part
                    // For the SMBus rails the default is the position holding code 0: 22 in Vol1
                    // and Vol2, 31 in Vol3 and Vol5, and 28 in Vol4.
                    dwResult = vt.Vol1ToSMBVal.IndexOf(VOLTAGE);
                    break;
                case 8://CPU Integrated Voltage Part
                    dwResult = vt.Vol2ToSMBVal.IndexOf(VOLTAGE);
                    break;
                case 9://GPU VOltage Part
                    dwResult = vt.Vol3ToSMBVal.IndexOf(VOLTAGE);
                    break;
                case 10://DDR High Voltage Part
                    dwResult = vt.Vol4ToSMBVal.IndexOf(VOLTAGE);
                    break;
                case 11://GPU Reference Voltage Part
                    dwResult = vt.Vol5ToSMBVal.IndexOf(VOLTAGE);
                    break;
                case 12://SB(PCH) voltage part
                    // The Vol6 table uses codes 146 to 334, and code 200 marks the default:
                    // position 54, value 110800 + 54 × 725 = 149950.
                    dwResult = vt.Vol6ToSMBVal.IndexOf(200);
                    break;
                case 14://DDR Reference Voltage
                case 15://DDR Reference Voltage2
                case 16://DDR Reference Voltage3
                case 17://DDR Reference Voltage4
                case 19://DDR Reference Voltage6
                    // Code 0 sits at position 63 in the shared DDRRef table.
                    dwResult = vt.DDRRefToSMBVal.IndexOf(VOLTAGE);
                    break;
                case 18://DDR Reference Voltage 5
                    dwResult = vt.DDRRef5ToSMBVal.IndexOf(VOLTAGE);
                    break;
            }
            return dwResult;
        }
        /************************************************************
*          IsWarningLevel(int pos, int Vtype)
        *************************************************************/
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            // Returns true when the value at pos lies outside that item's threshold band. pos is
            // not checked, so an index outside the list throws ArgumentOutOfRangeException;
            // unknown types return false.
            bool bResult = false;

            switch (Vtype)
            {
                case 6:
                    if ((vt.FSB[pos] > (float)VOLTAGE_THRESHOLD.FSB_Upper) || (vt.FSB[pos] < (float)VOLTAGE_THRESHOLD.FSB_Lower))
                        bResult = true;
                    break;
                case 7:
                    // Values of 0 or below are never flagged as low, so a -1 Auto entry passes.
                    // Only entries above 0 and under 103900, or above 203650, warn.
                    if ((vt.Vol1[pos] > (float)VOLTAGE_THRESHOLD.Vol1_Upper) ||
                        (vt.Vol1[pos] < (float)VOLTAGE_THRESHOLD.Vol1_Lower && vt.Vol1[pos] > 0))
                        bResult = true;
                    break;
                case 8:
                    // Only the upper bound is tested for these rails; for example, a Vol2 entry of
                    // 179750 exceeds 179510 and warns.
                    if (vt.Vol2[pos] > (float)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bResult = true;
                    break;
                case 9:
                    if (vt.Vol3[pos] > (float)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bResult = true;
                    break;
                case 10:
                    if (vt.Vol4[pos] > (float)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bResult = true;
                    break;
                case 11:
                    if (vt.Vol5[pos] > (float)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bResult = true;
                    break;
                case 12:
                    if (vt.Vol6[pos] > (float)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bResult = true;
                    break;
                case 14://DDR Reference Voltage
                case 15://DDR Reference Voltage2
                case 16://DDR Reference Voltage3
                case 17://DDR Reference Voltage4
                    if (vt.DDRRef[pos] > (float)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bResult = true;
                    break;
                case 18://DDR Reference Voltage 5
                    if (vt.DDRRef5[pos] > (float)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bResult = true;
                    break;
            }
            return bResult;
        }

        /************************************************************
*          getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        *************************************************************/
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            // Sets minIndex and maxIndex to the positions of the table entries closest to the
            // item's lower and upper thresholds. Ids without a case leave both refs unchanged.
            switch (Vtype)
            {
                case 6:
                    // FSB uses exact matches for 0 and 220, falling back to the first and last
                    // positions.
                    minIndex = (vt.FSB.IndexOf(0) > -1) ? vt.FSB.IndexOf(0) : 0;
                    maxIndex = (vt.FSB.IndexOf(220) > -1) ? vt.FSB.IndexOf(220) : vt.FSB.Count - 1;
                    break;
                case 7:
                    {
                        bool b1;
                        b1 = vt.Vol1.Count() > 0;
                        // OrderBy on the absolute difference keeps the original order among ties,
                        // so the earlier of two equally close entries wins, and IndexOf turns the
                        // value back into a position. The cast to int works because these table
                        // values fit in int.
                        int nClosest1 = (int)((b1) ? ((vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First())) : (vt.Vol1[0]));
                        maxIndex = (vt.Vol1.IndexOf(nClosest1) > -1) ? vt.Vol1.IndexOf(nClosest1) : 0;
                        bool b2;
                        b2 = vt.Vol1.Count() > 0;
                        int nClosest2 = (int)((b2) ? ((vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Lower, p)).First())) : (vt.Vol1[0]));
                        minIndex = (vt.Vol1.IndexOf(nClosest2) > -1) ? vt.Vol1.IndexOf(nClosest2) : 0;
                        break;
                    }
                case 8:{
                    bool b1;
                    b1 = vt.Vol2.Count() > 0;
                    int nClosest1 = (int)((b1) ? ((vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First())) : (vt.Vol2[0]));
                    maxIndex = (vt.Vol2.IndexOf(nClosest1) > -1) ? vt.Vol2.IndexOf(nClosest1) : 0;
                    bool b2;
                    b2 = vt.Vol2.Count() > 0;
                    int nClosest2 = (int)((b2) ? ((vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Lower, p)).First())) : (vt.Vol2[0]));
                    minIndex = (vt.Vol2.IndexOf(nClosest2) > -1) ? vt.Vol2.IndexOf(nClosest2) : 0;
                    break;}
                // These three rails get 0 for both bounds.
                case 9:
                    maxIndex = 0;
                    minIndex = 0;
                    break;
                case 10:
                    maxIndex = 0;
                    minIndex = 0;
                    break;
                case 11:
                    maxIndex = 0;
                    minIndex = 0;
                    break;
                case 12:
                    {
                        bool b1;
                        b1 = vt.Vol6.Count() > 0;
                        // Vol6 entries step by 725 from 110800. The entry closest to 180000 is
                        // 179675 (difference 325) at position 95, ahead of 180400 (difference
                        // 400); minIndex is fixed at 0.
                        int nClosest1 = (int)((b1) ? ((vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First())) : (vt.Vol6[0]));
                        maxIndex = (vt.Vol6.IndexOf(nClosest1) > -1) ? vt.Vol6.IndexOf(nClosest1) : 0;
                        minIndex = 0;
                        break;
                    }
                case 14://DDR Reference Voltage
                case 15://DDR Reference Voltage2
                case 16://DDR Reference Voltage3
                case 17://DDR Reference Voltage4
                    {
                        bool b1;
                        b1 = vt.DDRRef.Count() > 0;
                        // With the DDRRef table, upper bound 990000 is nearest the largest entry,
                        // 112500 at position 78, and lower bound 10000 is nearest 43500 at
                        // position 0, so the range covers the whole table.
                        int nClosest1 = (int)((b1) ? ((vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First())) : (vt.DDRRef[0]));
                        maxIndex = (vt.DDRRef.IndexOf(nClosest1) > -1) ? vt.DDRRef.IndexOf(nClosest1) : 0;
                        bool b2;
                        b2 = vt.DDRRef.Count() > 0;
                        int nClosest2 = (int)((b2) ? ((vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Lower, p)).First())) : (vt.DDRRef[0]));
                        minIndex = (vt.DDRRef.IndexOf(nClosest2) > -1) ? vt.DDRRef.IndexOf(nClosest2) : 0;
                        break;
                    }
                case 18://DDR Reference Voltage 5
                    {
                        bool b1;
                        b1 = vt.DDRRef5.Count() > 0;
                        int nClosest1 = (int)((b1) ? ((vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First())) : (vt.DDRRef5[0]));
                        maxIndex = (vt.DDRRef5.IndexOf(nClosest1) > -1) ? vt.DDRRef5.IndexOf(nClosest1) : 0;
                        bool b2;
                        b2 = vt.DDRRef5.Count() > 0;
                        int nClosest2 = (int)((b2) ? ((vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First())) : (vt.DDRRef5[0]));
                        minIndex = (vt.DDRRef5.IndexOf(nClosest2) > -1) ? vt.DDRRef5.IndexOf(nClosest2) : 0;
                        break;
                    }
            }
        }


        /// <summary>
        /// Absolute difference of the two values after casting each to int, computed as the square
        /// root of the square; 180000 and 179675 give 325.
        /// </summary>
        private int GetVoltageDiscount(long a, long b)
        {
            int diff = (int)a - (int)b;
            double pow = System.Math.Pow(diff, 2.0);
            double sqrt = System.Math.Sqrt(pow);
            return (int)sqrt;
        }
        /// <summary>
        /// Thousandths from Super I/O register 0x22 converted to volts and cached between
        /// refreshes.
        /// </summary>
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(0x22) / 1000.0f;
            return m_GPUSensorVolt;
        }
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            // Also reads when the cache is still 0, so the first call gets a real value even with
            // bHWAction false.
            if (bHWAction || m_CPUSensorVolt == 0)
                m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(0x21) / 1000.0f;
            return m_CPUSensorVolt;
        }
        /// <summary>
        /// Register 0x27 reading doubled after converting to volts; 1650 gives 3.3.
        /// </summary>
        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(0x27) / 1000.0f * 2;
            return m_33SensorVolt;
        }

        /// <summary>
        /// Register 0x23 reading scaled by 247/47: 950 gives 0.95 × 247 / 47 ≈ 4.99.
        /// </summary>
        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(0x23) / 1000.0f * 247 / 47;
            return m_5SensorVolt;
        }

        /// <summary>
        /// Register 0x24 reading scaled by 220/20, that is ×11: 1090 gives 11.99.
        /// </summary>
        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetVolt(0x24) / 1000.0f * 220 / 20;
            return m_12SensorVolt;
        }
        /// <summary>
        /// Fills Vol1ToSMBVal and Vol1 together, so each position holds a code and its voltage.
        /// Four code ranges map onto four rising voltage bands around a base value and are appended
        /// lowest band first, so Vol1 rises with position while the codes jump. The bands are 14
        /// codes from 208 down to 195, 8 even codes from 80 down to 66, 7 codes from 0 to 60 in
        /// tens, and 60 codes from 132 to 191: 89 entries in all.
        /// </summary>
        private void buildVolTable1()
        {
            // The base offset comes from CMOS offset 0xBC, unless that reads 0xFF, in which case
            // it is taken from an MSR.
            int mVcpuOffset = Class_PELRAVELCommService.readCMOS(0x72, 0xBC);
            if (mVcpuOffset == 0xFF)
            {
                uint dwMSR = 0xC0010064;
                uint[] abcd = new uint[4];
                // When bit 9 of the fourth CPUID 0x80000007 result word is set, the next MSR is
                // read instead of 0xC0010064.
                Class_MSICPUService.CPUID(ref abcd, 0x80000007);
                if (((abcd[3] & 0x200) >> 9) != 0)
                    dwMSR++;
                uint tmp = 0;
                uint rEax = Class_PELRAVELCommService.readMSR(dwMSR, ref tmp);
                int r = (int)rEax;
                // Bits 9 to 15 of the MSR's returned value, giving 0 to 127.
                mVcpuOffset = (r & 0xFE00) >> 9;
            }
            int mVcpuTDP = Class_MSICPUService.getTDP();
            // Base value for code 0; with an offset of 20 it is 155000 - 25000 + 6750 = 136750,
            // that is 1.3675 V.
            long sub1VCpuOffsetDefault = 155000 - 1250 * mVcpuOffset + 6750;

            // High-code band: with base 136750 it runs from 104750 at code 208 to 130750 at code
            // 195, in steps of 2000.
            long highPosStart = 208;
            long highPosEnd = 195;
            long highVolStart = sub1VCpuOffsetDefault - 32000;
            long highVolEnd = sub1VCpuOffsetDefault - 6000;

            // Second band: 132750 at code 80 up to 136250 at code 66, 500 per even code.
            long midPosStart = 80;
            long midPosEnd = 66;
            long midVolStart = sub1VCpuOffsetDefault - 4000;
            long midVolEnd = sub1VCpuOffsetDefault - 500;

            // Band holding the default code 0: 136750 at code 0 up to 139750 at code 60, 500 per
            // step of ten.
            long lowPosStart = 0;
            long lowPosEnd = 60;
            long lowVolStart = sub1VCpuOffsetDefault;
            long lowVolEnd = sub1VCpuOffsetDefault + 3000;

            // Top band: 140750 at code 132 up to 199750 at code 191, 1000 per code.
            long overPosStart = 132;
            long overPosEnd = 191;
            long overVolStart = sub1VCpuOffsetDefault + 4000;
            long overVolEnd = sub1VCpuOffsetDefault + 63000;

            // Each band interpolates linearly as start + |(i - posStart) × (volEnd - volStart) /
            // (posEnd - posStart)|, with integer division after the multiply. Code 207 gives
            // 104750 + |(-1 × 26000) / (-13)| = 106750; Math.Abs makes the direction of the code
            // range irrelevant.
            for (int i = (int)highPosStart; i >= highPosEnd; i--)
            {
                vt.Vol1ToSMBVal.Add(i);
                vt.Vol1.Add(highVolStart + Math.Abs((i - highPosStart) * (highVolEnd - highVolStart) / (highPosEnd - highPosStart)));
            }
            for (int i = (int)midPosStart; i >= midPosEnd; i -= 2)
            {
                vt.Vol1ToSMBVal.Add(i);
                vt.Vol1.Add(midVolStart + Math.Abs((i - midPosStart) * (midVolEnd - midVolStart) / (midPosEnd - midPosStart)));
            }
            for (int i = (int)lowPosStart; i <= lowPosEnd; i += 10)
            {
                vt.Vol1ToSMBVal.Add(i);
                vt.Vol1.Add(lowVolStart + Math.Abs((i - lowPosStart) * (lowVolEnd - lowVolStart) / (lowPosEnd - lowPosStart)));
            }
            for (int i = (int)overPosStart; i <= overPosEnd; i++)
            {
                vt.Vol1ToSMBVal.Add(i);
                vt.Vol1.Add(overVolStart + Math.Abs((i - overPosStart) * (overVolEnd - overVolStart) / (overPosEnd - overPosStart)));
            }
        }

        /// <summary>
        /// Same four-band layout as buildVolTable1, filling Vol2ToSMBVal and Vol2, but the base
        /// comes from an MSR frequency id.
        /// </summary>
        private void buildVolTable2()
        {
            uint rAddr = 0xC0010071;
            uint data = 0;
            uint rEax = 0;
            rEax = Class_PELRAVELCommService.readMSR(rAddr, ref data);
            int r = (int)rEax;
            // Takes the bits from 25 up of the value returned by the MSR 0xC0010071 read.
            int CpuNBFid = r >> 25;

            // Base for code 0. An id of 10 gives 155000 - 12500 + 2500 = 145000, and the bands
            // follow as in buildVolTable1, so the high band runs from 113000 to 139000.
            long sub1VCpuOffsetDefault = 155000 - 1250 * CpuNBFid + 2500;

            long highPosStart = 208;
            long highPosEnd = 195;
            long highVolStart = sub1VCpuOffsetDefault - 32000;
            long highVolEnd = sub1VCpuOffsetDefault - 6000;

            long midPosStart = 80;
            long midPosEnd = 66;
            long midVolStart = sub1VCpuOffsetDefault - 4000;
            long midVolEnd = sub1VCpuOffsetDefault - 500;

            long lowPosStart = 0;
            long lowPosEnd = 60;
            long lowVolStart = sub1VCpuOffsetDefault;
            long lowVolEnd = sub1VCpuOffsetDefault + 3000;

            long overPosStart = 132;
            long overPosEnd = 191;
            long overVolStart = sub1VCpuOffsetDefault + 4000;
            long overVolEnd = sub1VCpuOffsetDefault + 63000;

            for (int i = (int)highPosStart; i >= highPosEnd; i--)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(highVolStart + Math.Abs((i - highPosStart) * (highVolEnd - highVolStart) / (highPosEnd - highPosStart)));
            }
            for (int i = (int)midPosStart; i >= midPosEnd; i -= 2)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(midVolStart + Math.Abs((i - midPosStart) * (midVolEnd - midVolStart) / (midPosEnd - midPosStart)));
            }
            for (int i = (int)lowPosStart; i <= lowPosEnd; i += 10)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(lowVolStart + Math.Abs((i - lowPosStart) * (lowVolEnd - lowVolStart) / (lowPosEnd - lowPosStart)));
            }
            for (int i = (int)overPosStart; i <= overPosEnd; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(overVolStart + Math.Abs((i - overPosStart) * (overVolEnd - overVolStart) / (overPosEnd - overPosStart)));
            }
        }

        /// <summary>
        /// Codes 159 down to 129 give 59000 to 89000 and codes 0 to 127 give 90000 to 217000, each
        /// step 1000. The 159 entries rise with position, and code 0 sits at position 31.
        /// </summary>
        private void buildVolTable3()
        {
            int BIT7_BIT2 = (159);
            while (BIT7_BIT2 >= 129)
            {
                vt.Vol3ToSMBVal.Add((int)(byte)BIT7_BIT2);//
                // 30000 / -30 is -1000 in integer math and Math.Abs restores the sign, so code 150
                // gives 59000 + 9 × 1000 = 68000.
                int result = (int)(59000 + Math.Abs(((159 - BIT7_BIT2) * (30000 / -30))));
                vt.Vol3.Add(result);
                BIT7_BIT2--;
            }
            BIT7_BIT2 = (0);
            while (BIT7_BIT2 <= 127)
            {
                vt.Vol3ToSMBVal.Add((int)(byte)BIT7_BIT2);//
                // 127000 / 127 is 1000 per code, so code 10 gives 100000, that is 1.0 V.
                int result = (int)(90000 + Math.Abs(((BIT7_BIT2) * 127000) / 127));
                vt.Vol3.Add(result);
                BIT7_BIT2++;
            }
        }

        /// <summary>
        /// Codes 156 down to 129 give 122000 to 149000, and codes 0 to 127 give 150000 to 277000,
        /// each 1000 apart. That is 156 entries, with code 0 at position 28.
        /// </summary>
        private void buildVolTable4()
        {
            int BIT7_BIT2 = 156;
            while (BIT7_BIT2 >= 129)
            {
                vt.Vol4ToSMBVal.Add((int)(byte)BIT7_BIT2);//
                int result = (int)(122000 + Math.Abs(((156 - BIT7_BIT2) * (27000 / -27))));
                vt.Vol4.Add(result);
                BIT7_BIT2--;
            }
            BIT7_BIT2 = 0;
            while (BIT7_BIT2 <= 127)
            {
                vt.Vol4ToSMBVal.Add((int)(byte)BIT7_BIT2);//
                int result = (int)(150000 + Math.Abs(((BIT7_BIT2) * 127000) / 127));
                vt.Vol4.Add(result);
                BIT7_BIT2++;
            }
        }

        /// <summary>
        /// Codes 159 down to 129 give 89000 to 119000, then codes 0 to 127 give 120000 to 247000;
        /// code 0 is at position 31.
        /// </summary>
        private void buildVolTable5()
        {
            int BIT6_BIT0 = 159;
            while (BIT6_BIT0 >= 129)
            {
                vt.Vol5ToSMBVal.Add((int)(byte)BIT6_BIT0);//
                int result = (int)(89000 + Math.Abs((159 - BIT6_BIT0) * (30000 / -30)));
                vt.Vol5.Add(result);
                BIT6_BIT0--;
            }

            BIT6_BIT0 = 0;
            while (BIT6_BIT0 <= 127)
            {
                vt.Vol5ToSMBVal.Add((int)(byte)BIT6_BIT0);//
                int result = (int)(120000 + Math.Abs(((BIT6_BIT0) * 127000) / 127));
                vt.Vol5.Add(result);
                BIT6_BIT0 += 1;
            }
        }

        /// <summary>
        /// 189 codes from 146 to 334, each 725 above the last, starting at 110800 (136300 / 188 is
        /// exactly 725) and ending at 247100. The codes go to hw_setVRAM as int, since they exceed
        /// a byte.
        /// </summary>
        private void buildVolTable6()
        {
            int BIT7_BIT0 = (146);
            while (BIT7_BIT0 <= 334)
            {
                vt.Vol6ToSMBVal.Add(BIT7_BIT0);
                // Code 200 gives 110800 + 54 × 725 = 149950.
                int result = (int)(110800 + Math.Abs((BIT7_BIT0 - 146) * (136300 / 188)));
                vt.Vol6.Add(result);
                BIT7_BIT0 += 1;
            }
        }

        /// <summary>
        /// Dispatches on a Const.Oc item id and fills the matching list. The table-filling cases
        /// append, so a second call for the same id would duplicate entries.
        /// </summary>
        private void buildTable(int Vol)
        {
            string sValue = "";
            switch (Vol)
            {
                // Ratio and clock tables are filled by the CPU object.
                case (int)Const.Oc.GPURATIO:
                    this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)Const.Oc.PLL:  //3
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case (int)Const.Oc.CPURATIO:
                    // The flag passed tells whether the chipset label from SystemInfor(129) equals
                    // one particular chipset name.
                    this.CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor(129).ToUpper() == "Z68");
                    break;
                case (int)Const.Oc.FSB:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)Const.Oc.VOL1:
                    // Voltage and reference tables are built only for items that SystemInfor
                    // labels; an unlabelled rail keeps empty lists.
                    if (SystemInfor((int)Const.Oc.VOL1) != "")
                    buildVolTable1();
                    break;
                case (int)Const.Oc.VOL2:
                    if (SystemInfor((int)Const.Oc.VOL2) != "")
                    buildVolTable2();
                    break;
                case (int)Const.Oc.VOL3:
                    if (SystemInfor((int)Const.Oc.VOL3) != "")
                    buildVolTable3();
                    break;
                case (int)Const.Oc.VOL4:
                    if (SystemInfor((int)Const.Oc.VOL4) != "")
                    buildVolTable4();
                    break;
                case (int)Const.Oc.VOL5:
                    if (SystemInfor((int)Const.Oc.VOL5) != "")
                    buildVolTable5();
                    break;
                case (int)Const.Oc.VOL6:
                    if (SystemInfor((int)Const.Oc.VOL6) != "")
                    buildVolTable6();
                    break;
                case (int)Const.Oc.REFVOL1:
                    if (SystemInfor((int)Const.Oc.REFVOL1) != "")
                    buildRefVolTable();
                    break;
                case (int)Const.Oc.REFVOL5:
                    if (SystemInfor((int)Const.Oc.REFVOL5) != "")
                    buildRefVolTable5();
                    break;
                case (int)Const.Oc.CPUFANTABLE:
                    // Fifty entries, from 100 rpm to 5000 rpm in steps of 100.
                    for (int i = 0x01; i <= 0x32; i++)
                    {
                        sValue = string.Format("{0} rpm", i * 100);
                        csFanThreshold.Add(sValue);
                    }
                    break;
                case (int)Const.Oc.CPUFAN:
                    // The order matches FanControlPosToValue: position 0 is 100 and position 3 is 25.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                // Both phase option lists hold Auto at position 0 and Disable at position 1, and
                // getPhase indexes csPhase2To6 with these positions.
                case (int)Const.Oc.CPUPHASE:
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                case (int)Const.Oc.DRMOS1:
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;
            }
        }

        /// <summary>
        /// Codes 63 down to 0 give 43500 to 75000 in steps of 500, then codes 65 to 79 give 77500
        /// to 112500 in steps of 2500. The 79 entries rise with position, and there is no entry for
        /// code 64.
        /// </summary>
        private void buildRefVolTable()
        {
            int BIT5_BIT0 = 63;
            while (BIT5_BIT0 >= 0)
            {
                vt.DDRRefToSMBVal.Add((int)(byte)BIT5_BIT0);//
                // (b - 63) is never positive and 31500 / -63 is -500, so the product is (63 - b) ×
                // 500; code 0 gives 43500 + 31500 = 75000.
                int result = (int)(43500 + Math.Abs((BIT5_BIT0 - 63) * (31500 / -63)));
                vt.DDRRef.Add(result);
                BIT5_BIT0--;
            }
            BIT5_BIT0 = 65;
            while (BIT5_BIT0 <= 79)
            {
                vt.DDRRefToSMBVal.Add((int)(byte)BIT5_BIT0);//
                // 35000 / 14 is 2500, so code 70 gives 77500 + 5 × 2500 = 90000.
                int result = (int)(77500 + Math.Abs((BIT5_BIT0 - 65) * (35000 / 14)));
                vt.DDRRef.Add(result);
                BIT5_BIT0++;
            }
        }

        private void buildRefVolTable5()
        {
        }
        public override int getIndexFromMBTable(int Type, byte result)
        {
            int pos = 0;
            return pos;
        }
        /************************************************************
         *           getFanControl(int Fan)
                Funciton : get FAN controller
         *************************************************************/
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            // Returns the current fan-control position from the Super I/O and writes the fan speed
            // to CPUFanSpeed. The first three fans use first-monitor bases 0xA3, 0xB3 and 0xC3,
            // the next two use the second monitor's 0x75 and 0x85. Other ids return 0 and leave
            // CPUFanSpeed as it was.
            int posRet = 0;

            switch (Fan)
            {
                case (int)Const.Oc.CPUFAN:
                    posRet = Class_PELRAVELSuperIOService.hw_getFanControl(0xA3, ref CPUFanSpeed);
                    break;
                case (int)Const.Oc.SMARTFAN1:
                    posRet = Class_PELRAVELSuperIOService.hw_getFanControl(0xB3, ref CPUFanSpeed);
                    break;
                case (int)Const.Oc.SMARTFAN2:
                    posRet = Class_PELRAVELSuperIOService.hw_getFanControl(0xC3, ref CPUFanSpeed);
                    break;
                case (int)Const.Oc.SMARTFAN3:
                    posRet = Class_PELRAVELSuperIOService.hw1_getFanControl(0x75, ref CPUFanSpeed);
                    break;
                case (int)Const.Oc.SMARTFAN4:
                    posRet = Class_PELRAVELSuperIOService.hw1_getFanControl(0x85, ref CPUFanSpeed);
                    break;
                    
                default:
                    break;
            }
            return posRet;
        }

        /// <summary>
        /// Fills the auto-fan speed range from the matching Super I/O base. SMARTFAN5 reuses base
        /// 0x75 with the last flag true; all others pass false.
        /// </summary>
        public override void getAutoFan(int FanControl, ref int MinSpeed, ref int MaxSpeed)
        {
            switch (FanControl)
            {
                case (int)Const.Oc.CPUFAN:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0xA3, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)Const.Oc.SMARTFAN1:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0xB3, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)Const.Oc.SMARTFAN2:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0xC3, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)Const.Oc.SMARTFAN3:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0x75, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)Const.Oc.SMARTFAN4:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0x85, ref MinSpeed, ref MaxSpeed, false);
                    break;
                case (int)Const.Oc.SMARTFAN5:
                    Class_PELRAVELSuperIOService.hw_getAutoFan(0x75, ref MinSpeed, ref MaxSpeed, true);
                    break;
            }
        }
        /// <summary>
        /// Answers from the defaults captured at construction rather than from the chip, and
        /// CPUFanSpeed is not touched. Ids without a case give 0.
        /// </summary>
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int posRet = 0;

            switch (Fan)
            {
                case (int)Const.Oc.CPUFAN:
                    posRet = DefaultValue[13];
                    break;
                case (int)Const.Oc.SMARTFAN1:
                    posRet = DefaultValue[14];
                    break;
                case (int)Const.Oc.SMARTFAN2:
                    posRet = DefaultValue[15];
                    break;
                case (int)Const.Oc.SMARTFAN3:
                    posRet = hw1DefaultValue[0];
                    break;
                case (int)Const.Oc.SMARTFAN4:
                    posRet = hw1DefaultValue[1];
                    break;
            }
            return posRet;
        }
        /************************************************************
         *           setAutoFan()
                Funciton : set Auto Fan
         *************************************************************/
        public override void setAutoFan()
        {
            // Passes 0x72 three times to the Super I/O auto-fan setup, the same value that getTemp
            // passes for id 121 and that setFanTempControl passes last.
            Class_PELRAVELSuperIOService.hw_setAutoFan(0x72, 0x72, 0x72);
        }
        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetAutoFanEnd();
        }
        /************************************************************
         *           setFanControl(int Fan,int pos)
                Funciton : Set FAN controller
         *************************************************************/
        public override void setFanControl(int Fan, int pos)
        {
            // Puts a fan into manual mode. It reads mode register 0x96, sets that fan's two-bit
            // field to 3 while keeping the others, writes it back, then writes the duty position.
            // The fields are bits 0-1 for the CPU fan, 2-3 for system fan 1 and 4-5 for system fan
            // 2; with 0x15 and the CPU fan, 0x14 | 0x03 gives 0x17.
            byte data = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0x96);

            switch (Fan)
            {
                case (int)Const.Oc.CPUFAN:
                    data &= 0xFC;
                    data |= 0x03;
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, data);
                    Class_PELRAVELSuperIOService.hw_setFanControl(0xA3, pos);
                    break;
                case (int)Const.Oc.SMARTFAN1:
                    data &= 0xF3;
                    data |= 0x0C;
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, data);
                    Class_PELRAVELSuperIOService.hw_setFanControl(0xB3, pos);
                    break;
                case (int)Const.Oc.SMARTFAN2:
                    data &= 0xCF;
                    data |= 0x30;
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, data);
                    Class_PELRAVELSuperIOService.hw_setFanControl(0xC3, pos);
                    break;
                // No write is done for these two fans here.
                case (int)Const.Oc.SMARTFAN3:
                    break;
                case (int)Const.Oc.SMARTFAN4:
                    break;
                    
                default:
                    break;
            }
        }
        /************************************************************
         *           FanControlPosToValue(int pos)
         Funciton : get FAN controller speed text
         *************************************************************/
        public override string FanControlPosToValue(int pos)
        {
            string sValue = "";
            int value;

            // pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as csFanCtl.
            value = 100 - pos * 25;
            // Appends a space and a percent sign to the number.
            sValue = string.Format("{0}", value);
            sValue += " %";

            return sValue;
        }

        /// <summary>
        /// Reads the smart-fan curve. For the first three fans, duty bytes are converted from 0-255
        /// to a rounded percentage and temperature bytes are returned raw. The second monitor's
        /// fans use its own calls, which also fill scratch values that are discarded; HW2 plays no
        /// part.
        /// </summary>
        public override void getFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed,
            ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            int iTarget = 0;
            int iTemp = 0;
            int iLow = 0;
            int iHigh = 0;
            int bR = 0;
            uint dwData;
            switch (FanControl)
            {
                case (int)Const.Oc.CPUFAN:
                    dwData = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xAE);
                    // ((raw × 1000) / 255 + 5) / 10 rounds to the nearest percent: 128 gives (501
                    // + 5) / 10 = 50, and 255 gives 100.
                    MinSpeed = (((int)dwData * 1000) / 0xFF + 5) / 10;
                    dwData = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xAA);
                    MaxSpeed = (((int)dwData * 1000) / 0xFF + 5) / 10;
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xA9);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xA6);
                    break;
                case (int)Const.Oc.SMARTFAN1:
                    dwData = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xBE);
                    MinSpeed = (((int)dwData * 1000) / 0xFF + 5) / 10;
                    dwData = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xBB);
                    MaxSpeed = (((int)dwData * 1000) / 0xFF + 5) / 10;
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xB9);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xB6);
                    break;
                case (int)Const.Oc.SMARTFAN2:
                    dwData = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xCE);
                    MinSpeed = (((int)dwData * 1000) / 0xFF + 5) / 10;
                    dwData = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xCB);
                    MaxSpeed = (((int)dwData * 1000) / 0xFF + 5) / 10;
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xC9);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0xC6);
                    break;
                case (int)Const.Oc.SMARTFAN3:
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl(0x75, ref HighTemp, ref iTarget, ref iTemp, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl(0x75, ref MaxSpeed, ref iLow, ref iHigh, ref bR, ref MinSpeed);
                    break;
                case (int)Const.Oc.SMARTFAN4:
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl(0x85, ref HighTemp, ref iTarget, ref iTemp, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl(0x85, ref MaxSpeed, ref iLow, ref iHigh, ref bR, ref MinSpeed);
                    break;
            }
        }
        /************************************************************
         *           getDefaultFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed,
                    ref int LowTemp, ref int HighTemp, bool HW2 = false)
         *************************************************************/
        public override void getDefaultFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed,
            ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            // Same conversion as getFanTempControl, fed from DefaultValue slots 1-4, 5-8 and 9-12.
            // For the second monitor's fans it reads the live registers just as getFanTempControl
            // does.
            int iTarget = 0;
            int iTemp = 0;
            int iLow = 0;
            int iHigh = 0;
            int bR = 0;
            uint dwData;

            switch (FanControl)
            {
                case (int)Const.Oc.CPUFAN:
                    dwData = (byte)DefaultValue[1];
                    MinSpeed = (((int)dwData * 1000) / 0xFF + 5) / 10;
                    dwData = (byte)DefaultValue[2];
                    MaxSpeed = (((int)dwData * 1000) / 0xFF + 5) / 10;
                    LowTemp = (byte)DefaultValue[3];
                    HighTemp = (byte)DefaultValue[4];
                    break;
                case (int)Const.Oc.SMARTFAN1:
                    dwData = (byte)DefaultValue[5];
                    MinSpeed = (((int)dwData * 1000) / 0xFF + 5) / 10;
                    dwData = (byte)DefaultValue[6];
                    MaxSpeed = (((int)dwData * 1000) / 0xFF + 5) / 10;
                    LowTemp = (byte)DefaultValue[7];
                    HighTemp = (byte)DefaultValue[8];
                    break;
                case (int)Const.Oc.SMARTFAN2:
                    dwData = (byte)DefaultValue[9];
                    MinSpeed = (((int)dwData * 1000) / 0xFF + 5) / 10;
                    dwData = (byte)DefaultValue[10];
                    MaxSpeed = (((int)dwData * 1000) / 0xFF + 5) / 10;
                    LowTemp = (byte)DefaultValue[11];
                    HighTemp = (byte)DefaultValue[12];
                    break;
                case (int)Const.Oc.SMARTFAN3:
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl(0x75, ref HighTemp, ref iTarget, ref iTemp, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl(0x75, ref MaxSpeed, ref iLow, ref iHigh, ref bR, ref MinSpeed);
                    break;
                case (int)Const.Oc.SMARTFAN4:
                    Class_PELRAVELSuperIOService.hw1_getFanTempControl(0x85, ref HighTemp, ref iTarget, ref iTemp, ref LowTemp);
                    Class_PELRAVELSuperIOService.hw1_getFanSpeedControl(0x85, ref MaxSpeed, ref iLow, ref iHigh, ref bR, ref MinSpeed);
                    break;
            }
        }
        /************************************************************
         *           setFanTempControl(int FanControl, int MinSpeed, int MaxSpeed,
                    int LowTemp, int HighTemp, bool HW2 = false)
         *************************************************************/
        public override void setFanTempControl(int FanControl, int MinSpeed, int MaxSpeed,
            int LowTemp, int HighTemp, bool HW2 = false)
        {
            // Switches a fan to temperature mode and writes its curve. For the first three fans,
            // the fan's field in register 0x96 is set to 1 (setFanControl uses 3), and LowTemp is
            // passed twice with 0x72 as the last argument.
            byte data = (byte)Class_PELRAVELSuperIOService.hw_getFanMode(0x96);
            switch (FanControl)
            {
                case (int)Const.Oc.CPUFAN:
                    data &= 0xFC;
                    data |= 0x01;
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, data);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0xA3,
                        MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x72);
                    break;
                case (int)Const.Oc.SMARTFAN1:
                    data &= 0xF3;
                    data |= 0x04;
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, data);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0xB3,
                        MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x72);
                    break;
                case (int)Const.Oc.SMARTFAN2:
                    data &= 0xCF;
                    data |= 0x10;
                    Class_PELRAVELSuperIOService.hw_setFanMode(0x96, data);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0xC3,
                        MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x72);
                    break;
                case (int)Const.Oc.SMARTFAN3:
                    // Second-monitor fans get their temperature and speed limits, then a
                    // smart-speed update that also receives the value getTemp returns for the
                    // SYSTEMP id.
                    Class_PELRAVELSuperIOService.hw1_setFanTempControl(0x75, HighTemp, LowTemp);
                    Class_PELRAVELSuperIOService.hw1_setFanSpeedControl(0x75, MaxSpeed, MinSpeed);
                    Class_PELRAVELSuperIOService.hw1_setSmartFanSpeed(0x75, MinSpeed,
                                                                MaxSpeed, LowTemp, HighTemp,
                                                                getTemp((int)Const.Oc.SYSTEMP, true));
                    // Records the choice in the INI file, since GetDefaultFanMode reads fans 3 and
                    // 4 from there rather than from the chip.
                    read_INI.IniWriteValue("DefaultFanMode", "FAN3", "1");
                    break;
                case (int)Const.Oc.SMARTFAN4:
                    Class_PELRAVELSuperIOService.hw1_setFanTempControl(0x85, HighTemp, LowTemp);
                    Class_PELRAVELSuperIOService.hw1_setFanSpeedControl(0x85, MaxSpeed, MinSpeed);
                    Class_PELRAVELSuperIOService.hw1_setSmartFanSpeed(0x85, MinSpeed,
                                                                    MaxSpeed, LowTemp, HighTemp,
                                                                    getTemp((int)Const.Oc.SYSTEMP, true));
                    read_INI.IniWriteValue("DefaultFanMode", "FAN4", "1");
                    break;
                    
                default:
                    break;
            }
        }

        /************************************************************
         *           GetFanMode(int Fan)
         Funciton : Get Fan Controller mode (manual or smart)
         *************************************************************/
        public override bool GetFanMode(int Fan)
        {
            
            // True when the fan's two-bit field in register 0x96 is 1, the value setFanTempControl
            // writes. With 0x1D the CPU field is 1 (true), fan 1's is 3 (false) and fan 2's is 1
            // (true).
            int data = 0;
            data = Class_PELRAVELSuperIOService.hw_getFanMode(0x96);
            switch (Fan)
            {
                case (int)Const.Oc.CPUFAN:
                    if ((data & 0x03) == 0x01)  
                        return true;
                    break;
                case (int)Const.Oc.SMARTFAN1:
                    if (((data & 0x0C) >> 2) == 0x01) 
                        return true;
                    break;
                case (int)Const.Oc.SMARTFAN2:
                    if (((data & 0x30) >> 4) == 0x01) 
                        return true;
                    break;
                // Every other fan id is reported as true without reading the register.
                default:
                    return true;
            }
            return false;
        }
        /************************************************************
         *           GetDefaultFanMode(int Fan)
         Funciton : Get Fan Controller mode (manual or smart)
         *************************************************************/
        public override bool GetDefaultFanMode(int Fan)
        {
            // Applies the same decoding as GetFanMode to the start-up byte DefaultValue[0]. Fans 3
            // to 5 count as temperature mode only when their INI entry is exactly 1, and unknown
            // ids give false.
            string sValue = "";
            int data = 0;
            data = DefaultValue[0];
            switch (Fan)
            {
                case (int)Const.Oc.CPUFAN:
                    if ((data & 0x03) == 0x01) 
                        return true;
                    break;
                case (int)Const.Oc.SMARTFAN1:
                    if (((data & 0x0C) >> 2) == 0x01) 
                        return true;
                    break;
                case (int)Const.Oc.SMARTFAN2:
                    if (((data & 0x30) >> 4) == 0x01) 
                        return true;
                    break;
                case (int)Const.Oc.SMARTFAN3:
                    sValue = read_INI.IniReadValue("DefaultFanMode", "FAN3");
                    if (sValue == "1")
                        return true;
                    break;
                case (int)Const.Oc.SMARTFAN4:
                    sValue = read_INI.IniReadValue("DefaultFanMode", "FAN4");
                    if (sValue == "1")
                        return true;
                    break;
                case (int)Const.Oc.SMARTFAN5:
                    sValue = read_INI.IniReadValue("DefaultFanMode", "FAN5");
                    if (sValue == "1")
                        return true;
                    break;
            }
            return false;
        }
        /************************************************************
         *          getPowerCardValue(int pw)
         *************************************************************/

        public override double getPowerCardValue(int pw)
        {
            bool bHot = false;
            return 0;
        }

        /// <summary>
        /// Raw reading times 8, as text with four decimals.
        /// </summary>
        public override string getPowerCardVoltValue(int pw)
        {
            string sValue = "";
            double dwWidth = getPowerCardValue(pw);
            sValue = (dwWidth * 8).ToString("#0.0000");

            return sValue;
        }

        /// <summary>
        /// Total current across the three rails. Each raw reading is multiplied by VOLT_STEP and
        /// put through its own linear fit; for example, a 3.3 V reading of 13.5535 gives 13.5535 ×
        /// 8 / 54.214 + 1 = 3 A. The sum is printed with two decimals and the unit A.
        /// </summary>
        public override string getPowerCardAmpValue()
        {
            double dwAvg0 = 0;
            double dwAvg1 = 0;
            double dwAvg2 = 0;
            double sum = 0;

            dwAvg0 = getPowerCardValue((int)POWERCARD.V1);
            dwAvg1 = getPowerCardValue((int)POWERCARD.V2);
            dwAvg2 = getPowerCardValue((int)POWERCARD.V3);
            dwAvg0 = dwAvg0 * VOLT_STEP / 54.214 + 1;//3v3
            dwAvg1 = dwAvg1 * VOLT_STEP / 52.56959;//5v
            dwAvg2 = ((dwAvg2 * VOLT_STEP) - 80.832) / 88.9467 + 1;//12v
            sum = dwAvg0 + dwAvg1 + dwAvg2;

            string sValue = string.Format("{0:00.00} A", sum);
            return sValue;
        }

        /// <summary>
        /// The same per-rail currents, each multiplied by its rail voltage before summing, so the 3
        /// A example above adds 9.9 W.
        /// </summary>
        public override string getPowerCardWattValue()
        {
            double dwAvg0 = 0;
            double dwAvg1 = 0;
            double dwAvg2 = 0;
            double sum = 0;

            dwAvg0 = getPowerCardValue((int)POWERCARD.V1);
            dwAvg1 = getPowerCardValue((int)POWERCARD.V2);
            dwAvg2 = getPowerCardValue((int)POWERCARD.V3);
            dwAvg0 = (dwAvg0 * VOLT_STEP / 54.214 + 1) * 3.3;//3v3
            dwAvg1 = (dwAvg1 * VOLT_STEP / 52.56959) * 5;//5v
            dwAvg2 = (((dwAvg2 * VOLT_STEP) - 80.832) / 88.9467 + 1) * 12;//12v
            sum = dwAvg0 + dwAvg1 + dwAvg2;
            string sValue = string.Format("{0:00.00} W", sum);
            return sValue;
        }

        /// <summary>
        /// Power for one rail. Readings of 0 or below give 0.00 W, and ids other than 32, 33 and 34
        /// return the raw reading unconverted.
        /// </summary>
        public override string getPowerCardWattValue(int pw)
        {
            double dwAvg = 0;
            dwAvg = getPowerCardValue(pw);
            if (dwAvg > 0)
            {
                switch (pw)
                {
                    case 32:
                        dwAvg = (dwAvg * VOLT_STEP / 54.214 + 1) * 3.3;//3v3
                        break;
                    case 33:
                        dwAvg = (dwAvg * VOLT_STEP / 52.56959) * 5;//5v
                        break;
                    case 34:
                        dwAvg = (((dwAvg * VOLT_STEP) - 80.832) / 88.9467 + 1) * 12;//12v
                        break;
                }
            }
            else
            {
                dwAvg = 0;
            }

            string sValue = string.Format("{0:00.00} W", dwAvg);
            return sValue;
        }
        /************************************************************
         *           getGPMode()
         *************************************************************/
        public override int getGPMode()
        {
            return GPMode;
        }
        /************************************************************
         *           setGPMode()
         *************************************************************/
        public override void setGPMode(int _mode)
        {
            GPMode = _mode;
        }
        /************************************************************
         *           runGPMode()
         *************************************************************/
        public override void runGPMode()
        {
            // Applies the stored mode to the phase items and the VTT rail, calling setPhase only
            // for labelled items. Mode 0 sets the CPU phase from the number in SystemInfor(68, 8)
            // and the rest to 1; modes 1 and 2 set all of them to 0. Modes 0 and 1 write the VTT
            // position found at construction, and mode 2 writes one position lower.
            switch (GPMode)
            {
                case 0:
                    if(SystemInfor(60) != "")
                        setPhase(60, (int)Convert.ToDouble(SystemInfor(68, 8)));
                    if (SystemInfor(61) != "")
                        setPhase(61, 1);
                    if (SystemInfor(62) != "")
                        setPhase(62, 1);
                    if (SystemInfor(63) != "")
                        setPhase(63, 1);
                    if (SystemInfor(64) != "")
                        setPhase(64, 1);
                    if (SystemInfor(65) != "")
                        setPhase(65, 1);
                    // -1 in either field means no VTT rail was found, so nothing is written.
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;
                case 1:
                    if (SystemInfor(60) != "")
                        setPhase(60, 0);
                    if (SystemInfor(61) != "")
                        setPhase(61, 0);
                    if (SystemInfor(62) != "")
                        setPhase(62, 0);
                    if (SystemInfor(63) != "")
                        setPhase(63, 0);
                    if (SystemInfor(64) != "")
                        setPhase(64, 0);
                    if (SystemInfor(65) != "")
                        setPhase(65, 0);
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;
                case 2:
                    if (SystemInfor(60) != "")
                        setPhase(60, 0);
                    if (SystemInfor(61) != "")
                        setPhase(61, 0);
                    if (SystemInfor(62) != "")
                        setPhase(62, 0);
                    if (SystemInfor(63) != "")
                        setPhase(63, 0);
                    if (SystemInfor(64) != "")
                        setPhase(64, 0);
                    if (SystemInfor(65) != "")
                        setPhase(65, 0);
                    // vtt ≥ 1 keeps vtt - 1 a valid position; a vtt of 22 sets the rail to
                    // position 21.
                    if (vttVol >= 0 && vtt >= 1)
                        setVol(vttVol, vtt - 1);
                    break;
            }
        }
        /************************************************************
         *           getPowerSaving()
         *************************************************************/
        public override double getPowerSaving(bool bHWAction = false)
        {
            int iOut = (int)getIout(bHWAction);
            if(iOut>100)
                iOut = 90;
            double dEfficiency = getEfficiency(bHWAction);
            Random rd = new Random();
            int iRoot = rd.Next(1, 10);
            if (dEfficiency < 0)
                dEfficiency = 2 / iRoot;
            return dEfficiency;
        }

        /// <summary>
        /// Formats what getPowerSaving returns from cached readings, with one decimal and a percent
        /// sign.
        /// </summary>
        public override string getPowerSavingValue()
        {
            double dValue = 0.0;
            string sValue = "";

            dValue = getPowerSaving(false);

            sValue = string.Format("{0:00.0} %", dValue);
            return sValue;
        }
        /************************************************************
         *           setOCMode(int _mode)
         *************************************************************/
        public override void setOCMode(int _mode)
        {
            // Stored only; nothing in this class acts on OCMode.
            OCMode = _mode;
        }
        public override int getOCMode()
        {
            return OCMode;
        }

        /// <summary>
        /// With bHWAction it reads GPIO (6, 1) and returns true unless that reads 1. Without
        /// bHWAction it returns false, not the cached m_OCGenie.
        /// </summary>
        public override bool checkOCGenie(bool bHWAction = false)
        {
            bool bRet = false;

            if (bHWAction)
            {
                m_OCGenie = Class_PELRAVELSuperIOService.hw_getGPIO(6, 1);
                bRet = (m_OCGenie == 1 ? false : true);
            }
            return bRet;
        }

        /// <summary>
        /// Returns the inverse of the cached LED flag. Only TPU_LED1 reads hardware: it enables
        /// GPIO (5, 1) and reads its output level, so a level of 0 reports true.
        /// </summary>
        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool ret = false;
            switch (LED)
            {
                case (int)Const.Oc.TPU_LED0:
                    if (bHWAction)
                    if (SystemInfor(67) != "")
                    {
                        m_Led1 = true;
                    }
                    ret = !m_Led1;
                    break;
                case (int)Const.Oc.TPU_LED1:
                    if (bHWAction)
                    if (SystemInfor(68) != "")
                    {
                        Class_PELRAVELSuperIOService.hw_enableGPIO(5, 1);
                        // Convert.ToBoolean turns any non-zero level into true.
                        m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(5, 1));
                    }
                    ret = !m_Led2;
                    break;
                case (int)Const.Oc.TPU_LED2:
                    if (bHWAction)
                    if (SystemInfor(69) != "")
                    {
                        m_Led3 = true;
                    }
                    ret = !m_Led3;
                    break;
                case (int)Const.Oc.TPU_LED3:
                    if (bHWAction)
                    if (SystemInfor(70) != "")
                    {
                        m_Led4 = true;
                    }
                    ret = !m_Led4;
                    break;
                case (int)Const.Oc.TPU_LED4:
                    if (bHWAction)
                    if (SystemInfor(71) != "")
                    {
                        m_Led5 = true;
                    }
                    ret = !m_Led5;
                    break;
                case (int)Const.Oc.TPU_LEDALL:
                    if (bHWAction)
                    if (SystemInfor(72) != "")
                    {
                        m_Led6 = true;
                    }
                    ret = !m_Led6;
                    break;
                case (int)Const.Oc.TPU_LEDQPI:
                    if (bHWAction)
                    if (SystemInfor(73) != "")
                    {
                        m_Led7 = true;
                    }
                    ret = !m_Led7;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Only TPU_LED1 has an output: ON writes 0 and OFF writes 1 to GPIO (5, 1). This matches
        /// getPhaseLED, which reports true for a level of 0.
        /// </summary>
        public override void setPhaseLED(int LED, bool ON)
        {
            switch(LED)
            {
                case (int)Const.Oc.TPU_LED1:
                    if (SystemInfor(68) != "")
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(5, 1,ON ? 0x00 : 0x01,-1,-1,-1);
                    break;
            }
        }

        /// <summary>
        /// Converts a raw byte to a temperature with one of two quadratic fits, split at 128, and
        /// truncates toward zero: 50 gives -3.25 + 44.16 + 60.623 = 101.533, returned as 101.
        /// </summary>
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double result1;
            if (MOSTemp < 128)
                result1 = (-0.0013 * MOSTemp * MOSTemp + 0.8832 * MOSTemp + 60.623);
            else
                result1 = (-0.0029 * MOSTemp * MOSTemp - 0.1207 * (MOSTemp) + 111.630);
            return (int)result1;
        }

        public override double getIin(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(m_Vin,0);
        }

        public override double getIout(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(m_Iout,0);
        }

        public override double getVin(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(m_Vin,0);
        }

        public override double getVout(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(m_Vout,0);
        }

        /// <summary>
        /// Products of the cached voltage and current getters, with bHWAction passed through.
        /// </summary>
        public override double getPin(bool bHWAction = false)
        {
            return getVin(bHWAction) * getIin(bHWAction);
        }

        public override double getPout(bool bHWAction = false)
        {
            return getIout(bHWAction) * getVout(bHWAction);
        }

        /// <summary>
        /// Output power over input power, as a percent. Results above 100 are reported as 90 and
        /// negative results as 0.
        /// </summary>
        public override double getEfficiency(bool bHWAction = false)
        {
            double dEfficiency = 0.0;
            double pin = getPin(bHWAction);
            double pout = getPout(bHWAction);
            dEfficiency = (pout / pin) * 100;
            if(dEfficiency>100)
            {
                dEfficiency = 90;
            }
            return Math.Max(dEfficiency,0);
        }

        /// <summary>
        /// Formats the cached output power with three decimals and the unit W.
        /// </summary>
        public override string getPoutValue()
        {
            string sValue = "";

            sValue = string.Format("{0:00.000} W", getPout(false));
            return sValue;
        }

        public override string getEfficiencyValue()
        {
            string sValue = "";

            sValue = string.Format("{0:00.0} %", getEfficiency(false));
            return sValue;
        }

        public override bool checkCPUAutoPhase()
        {
            bool RetVal = false;
            return RetVal;
        }

        /// <summary>
        /// Returns the cached packed value for the phase item and sets sPhase to its text. Hardware
        /// is read first only with bHWAction set and a non-empty label. Ids without a case return 0
        /// and leave sPhase unchanged.
        /// </summary>
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int pos = 0;
            switch (Phase)
            {
                case (int)Const.Oc.CPUPHASE:
                    if (bHWAction)
                    if (SystemInfor((int)Const.Oc.CPUPHASE) != "")
                        m_Phase1 = getPhase1();
                    pos = m_Phase1;
                    // The low nibble is the phase count, so 0x15 gives 5 phase.
                    sPhase = Convert.ToString(pos & 0x0F) + " phase";
                    break;
                case (int)Const.Oc.DRMOS1:
                    if (bHWAction)
                    if (SystemInfor((int)Const.Oc.DRMOS1) != "")
                        m_Phase2 = getPhase2();
                    pos = m_Phase2;
                    // The high nibble picks Auto (0) or Disable (1) from csPhase2To6.
                    sPhase = csPhase2To6[pos>>0x04];
                    break;
                case (int)Const.Oc.DRMOS2:
                    if (bHWAction)
                    if (SystemInfor((int)Const.Oc.DRMOS2) != "")
                        m_Phase3 = getPhase3();
                    pos = m_Phase3;
                    sPhase = csPhase2To6[pos >> 0x04];
                    break;
                case (int)Const.Oc.DRMOS3:
                    if (bHWAction)
                    if (SystemInfor((int)Const.Oc.DRMOS3) != "")
                        m_Phase4 = getPhase4();
                    pos = m_Phase4;
                    sPhase = csPhase2To6[pos >> 0x04];
                    break;
                case (int)Const.Oc.DRMOS4:
                    if (bHWAction)
                    if (SystemInfor((int)Const.Oc.DRMOS4) != "")
                        m_Phase5 = getPhase5();
                    pos = m_Phase5;
                    sPhase = csPhase2To6[pos >> 0x04];
                    break;
                case (int)Const.Oc.DRMOS5:
                    if (bHWAction)
                    if (SystemInfor((int)Const.Oc.DRMOS5) != "")
                        m_Phase6 = getPhase6();
                    pos = m_Phase6;
                    sPhase = csPhase2To6[pos >> 0x04];
                    break;
                // Refreshes only when bHWAction is set and the CPU phase label is one of the two
                // phase labels; the method returns the cached m_svid.
                case (int)Const.Oc.CPUSVID:
                if (bHWAction && (SystemInfor((int)Const.Oc.CPUPHASE) == "CPU Phase Mode" || 
                    SystemInfor((int)Const.Oc.CPUPHASE) == "CPU Phase"))
                {
                    switch (pos)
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
                pos = m_svid;
                break;
            }
            return pos;
        }

        /// <summary>
        /// Packs the auto-phase flag into bit 4 (set when checkCPUAutoPhase is false) and, into the
        /// low nibble, a phase count of 2 plus the GPIO (7, 5), (7, 6) and (7, 7) readings.
        /// </summary>
        private int getPhase1()
        {
            int svID = (checkCPUAutoPhase() ? 0 : 0x01) << 0x04;
            int phaseNumber = 0x02;
            int gpio75 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 5);
            int gpio76 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 6);
            int gpio77 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 7);
            // With all three GPIOs reading 1 and auto phase off, the result is 0x10 + 5 = 0x15.
            phaseNumber += gpio75 + gpio76 + gpio77;
            return svID + phaseNumber;
        }

        /// <summary>
        /// Bit 0 of I/O port 0x50C set gives 0; clear gives 1.
        /// </summary>
        private int getPhase2()
        {
            int data = 0;
            data = (byte)Class_PELRAVELCommService.readIOPort(0x50C);
            data &= 0x01;
            return data == 0x01 ? 0 : 0x01;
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
        /************************************************************
         *           setPhase()
         *************************************************************/
        public override void setPhase(int Phase, int PhaseNum)
        {
            // Forwards to the per-item setter only when SystemInfor gives the item a label; other
            // ids do nothing.
            switch (Phase)
            {
                case (int)Const.Oc.CPUPHASE:
                    if (SystemInfor((int)Const.Oc.CPUPHASE) != "")
                        setPhase1(PhaseNum);
                    break;
                case (int)Const.Oc.DRMOS1:
                    if (SystemInfor((int)Const.Oc.DRMOS1) != "")
                        setPhase2(PhaseNum);
                    break;
                case (int)Const.Oc.DRMOS2:
                    if (SystemInfor((int)Const.Oc.DRMOS2) != "")
                        setPhase3(PhaseNum);
                    break;
                case (int)Const.Oc.DRMOS3:
                    if (SystemInfor((int)Const.Oc.DRMOS3) != "")
                        setPhase4(PhaseNum);
                    break;
                case (int)Const.Oc.DRMOS4:
                    if (SystemInfor((int)Const.Oc.DRMOS4) != "")
                        setPhase5(PhaseNum);
                    break;
                case (int)Const.Oc.DRMOS5:
                    if (SystemInfor((int)Const.Oc.DRMOS5) != "")
                        setPhase6(PhaseNum);
                    break;
            }
        }
        private void setPhase1(int PhaseNum)
        {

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
        /************************************************************
         *          getCMOSFunc(int FuncType)
            Function : 
                get overvoltage、FSB strap、CPU multiper、DRAM voltage、 PLL voltage、IGP multiper、VCore offset
         *
         *************************************************************/
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            // Reads one CMOS-backed setting, all from bank 0x72, and returns it as a byte, putting
            // extra text in sFunc for some types. bHWAction plays no part, and ids without a case
            // return 0 and leave sFunc unchanged.
            byte result = 0x00;
            System.Collections.BitArray ba;
            switch (FuncType)
            {
                case (int)Const.EZT.PLL_OVERVOLTAGE:
                    // Bit 1 of offset 0xE7 is used when item 140 has no label or item 129 names
                    // one particular chipset; bit 3 is used otherwise.
                    int pos = ((SystemInfor(140) == "") || (SystemInfor(129) == "P67")) ? 1 : 3;
                    byte data = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xE7));
                    // A BitArray built from one byte puts the least significant bit at index 0, so
                    // ba[3] is the 0x08 bit.
                    ba = new System.Collections.BitArray(new byte[] { data });
                    int tmp1 = ba[pos] ? 1 : 0;
                    result = ba[pos] ? (byte)1 : (byte)0;
                    break;
                case (int)Const.EZT.DRAM_VOLTAGE:
                    // Low six bits plus 0x10, so 0 to 63 become 16 to 79; a stored 0xCE keeps 0x0E
                    // and gives 30.
                    result = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xAA));
                    result &= 0x3F;
                    result += 0x10;
                    break;
                case (int)Const.EZT.VCC_OFFSET:
                    // Low seven bits of offset 0xAF, so 0 to 127; getVol treats 0 and 127 as
                    // unset.
                    result = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xAF));
                    result &= 0x7F;
                    break;
                case (int)Const.EZT.FSB_STRAP:
                    int FsbPos = 6;
                    int PllPos = 7;
                    // sFunc starts as the first PLLOverride entry. It becomes the entry named by
                    // the top two bits of offset 0xD8 when that index exists, so 0x84 gives 2 and
                    // sFunc comes from entry 2.
                    sFunc = vt.PLLOverride[0];
                    data = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                    result = (byte)(data >> FsbPos);
                    if (result < vt.PLLOverride.Count())
                        sFunc = vt.PLLOverride[result];
                    break;
                case (int)Const.EZT.PLL_VOLTAGE:
                    int PllVoltagePos = 1;
                    int PllOverridePos = 7;
                    // Bit 1 of offset 0xEC comes back as the text 1 or 0 in sFunc, and bit 7 as
                    // the return value.
                    data = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    ba = new System.Collections.BitArray(new byte[] { data });
                    bool bPllVoltage = ba[PllVoltagePos];
                    if (bPllVoltage)
                        sFunc = "1";
                    else
                        sFunc = "0";
                    result = ba[PllOverridePos] ? (byte)1 : (byte)0;
                    break;
            }
            return result;
        }
        /************************************************************
         *          setCMOSFunc(int FuncType)
         *************************************************************/
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            // Writes one CMOS-backed setting in bank 0x72. The DRAM voltage, VCC offset and PLL
            // voltage types then write 0x86 to I/O port 0xB2 after the CMOS write.
            System.Collections.BitArray ba;
            switch (FuncType)
            {
                case (int)Const.EZT.PLL_OVERVOLTAGE:
                    int PllOvervoltagePos = 4;
                    int PllOvervoltagePos2 = 5;
                    uint tmp = 0;

                    tmp = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xE5));
                    ba = new System.Collections.BitArray(new byte[] { (byte)tmp });
                    // Once either bit 4 or bit 5 of offset 0xE5 is set, the call returns without
                    // writing. A write always sets exactly one of them, so only the first call
                    // after both are clear takes effect: value 1 on 0x00 writes 0x10, and value 0
                    // writes 0x20.
                    if (ba[PllOvervoltagePos] || ba[PllOvervoltagePos2])
                        return;
                    ba[PllOvervoltagePos] = ValueToSet > 0;
                    ba[PllOvervoltagePos2] = (ValueToSet == 0);
                    int[] array = new int[1];
                    // CopyTo packs the eight bits into the low byte of array[0], with index 0 as
                    // the least significant bit.
                    ba.CopyTo(array, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE5, array[0]);
                    break;
                case (int)Const.EZT.DRAM_VOLTAGE:
                    int DramVoltagePos = 4;
                    int DramVoltagePos2 = 5;
                    byte result = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    ba = new System.Collections.BitArray(new byte[] { result });
                    // Bit 4 follows ValueToSet and bit 5 is always set; the rest of offset 0xEC is
                    // kept.
                    ba[DramVoltagePos] = ValueToSet > 0;
                    ba[DramVoltagePos2] = true;
                    array = new int[1];
                    ba.CopyTo(array, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, array[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case (int)Const.EZT.VCC_OFFSET:
                    int VccOffsetPos = 7;
                    // Writes the value to offset 0xED with bits 7 and 6 forced on, without reading
                    // it first, so 0x10 becomes 0xD0. Values that use bits 6 or 7 lose them to the
                    // flags.
                    int pos2 = Convert.ToInt32(ValueToSet);
                    pos2 |= (1 << VccOffsetPos);
                    int VccOffsetPos2 = 6;
                    pos2 |= (1 << VccOffsetPos2);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xED, pos2);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case (int)Const.EZT.FSB_STRAP:
                    int FsbPos = 6;
                    int PllPos = 7;
                    // Keeps the low six bits of offset 0xD8, places the value from bit 6 up and
                    // sets bit 0. 0x84 with value 1 gives 0x40 | 0x04 | 0x01 = 0x45, which
                    // getCMOSFunc reads back as 1.
                    result = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xD8);
                    result &= 0x3F;
                    int pos = Convert.ToInt32(ValueToSet);
                    pos = (pos << FsbPos) | result;
                    pos |= 0x01;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, pos);
                    break;
                case (int)Const.EZT.IGD_FREQUENCY:
                    int IGDFrequencyPos = 7;
                    int IGDFrequencyPos2 = 6;
                    // Leaves offset 0xE5 alone if bit 6 is set; otherwise bit 7 follows
                    // ValueToSet.
                    result = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE5);
                    ba = new System.Collections.BitArray(new byte[] { result });
                    if (ba[IGDFrequencyPos2])
                        return;
                    ba[IGDFrequencyPos] = ValueToSet > 0;
                    array = new int[1];
                    ba.CopyTo(array, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE5, array[0]);
                    break;
                case (int)Const.EZT.PLL_VOLTAGE:
                    int PllOffsetPos = 0;
                    int PllVoltagePos = 1;
                    int PllOverridePos = 2;
                    int PllOverridePos2 = 6;
                    // Clears bits 0 and 6, sets bit 2 and puts ValueToSet into bit 1 of offset
                    // 0xEC, so 0x41 with value 1 becomes 0x06.
                    result = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    ba = new System.Collections.BitArray(new byte[] { (byte)result });
                    ba[PllOffsetPos] = false;
                    ba[PllVoltagePos] = ValueToSet > 0 ? true : false;
                    ba[PllOverridePos] = true;
                    ba[PllOverridePos2] = false;
                    array = new int[1];
                    ba.CopyTo(array, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, array[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
            }
        }
        /************************************************************
         *          setVol(int Vol, int pos)
                Function :
                    set CPU voltage、device voltage、memory voltage、PCH voltage、Clock voltage
         *************************************************************/
        public override void setVol(int Vol, int pos)
        {
            // Turns a table position into its raw code and writes it, but only when the item has a
            // label. SMBus rails use the slave and port from DEVICE_SLAVE_ADDRESS, and the Vol6
            // rail goes through the Super I/O. pos must be a valid index into the code table or
            // List indexing throws. For example, VOL3 position 31 writes code 0, which getVol maps
            // back to 0.9.
            switch (Vol)
            {
                case (int)Const.Oc.VOL1:
                    if (SystemInfor((int)Const.Oc.VOL1) != "")
                    Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT, (byte)vt.Vol1ToSMBVal[pos]);
                    break;
                case (int)Const.Oc.VOL2:
                    if (SystemInfor((int)Const.Oc.VOL2) != "")
                    Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, (byte)vt.Vol2ToSMBVal[pos]);
                    break;
                case (int)Const.Oc.VOL3:
                    if (SystemInfor((int)Const.Oc.VOL3) != "")
                    Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, (byte)vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)Const.Oc.VOL4:
                    if (SystemInfor((int)Const.Oc.VOL4) != "")
                    Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, (byte)vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)Const.Oc.VOL5:
                    if (SystemInfor((int)Const.Oc.VOL5) != "")
                    Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, (byte)vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)Const.Oc.VOL6:
                    if (SystemInfor((int)Const.Oc.VOL6) != "")
                    Class_PELRAVELSuperIOService.hw_setVRAM(vt.Vol6ToSMBVal[pos]);
                    break;
                case (int)Const.Oc.REFVOL1:
                    // All reference rails index the one DDRRef code table.
                    if (SystemInfor((int)Const.Oc.REFVOL1) != "")
                    Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, (byte)vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)Const.Oc.REFVOL2:
                    if (SystemInfor((int)Const.Oc.REFVOL2) != "")
                    Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, (byte)vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)Const.Oc.REFVOL3:
                    if (SystemInfor((int)Const.Oc.REFVOL3) != "")
                    Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, (byte)vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)Const.Oc.REFVOL4:
                    if (SystemInfor((int)Const.Oc.REFVOL4) != "")
                    Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, (byte)vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)Const.Oc.REFVOL6:
                    if (SystemInfor((int)Const.Oc.REFVOL6) != "")
                    Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, (byte)vt.DDRRefToSMBVal[pos]);
                    break;
            }
        }

        private void setVol1(int pos)
        {
            
        }
        /************************************************************
         *          SystemInfor(int info, int index = 0)
                Function :
                    get system information
         *************************************************************/
        public override string SystemInfor(int info, int index = 0)
        {
            // Capability table: returns the label or fixed text for an item id, or an empty string
            // when the board lacks the item, which the rest of the class tests before reading or
            // writing. index selects among variants for the LED items.
            string sValue = "";
            switch (info)
            {
                case 128:
                    sValue = "AMD";
                    break;
                case (int)Const.BOARD.CHIPSETNAME:
                    sValue = "AMD 970";
                    break;
                case (int)Const.BOARD.CPUMFR:
                    sValue = "AMD";
                    break;
                case (int)Const.BOARD.SBNAME:
                    sValue = "AMD SB950";
                    break; 
                case (int)Const.BOARD.SUPERIO:
                    sValue = "Fintek";
                    break;
                case (int)Const.BOARD.SH:
                    sValue = "F71878AD";
                    break;
                // Labelled only when the chipset name equals one particular value, so the fixed
                // chipset name returned above decides the outcome.
                case (int)Const.Oc.PLL:
                    sValue = (SystemInfor((int)Const.BOARD.CHIPSETNAME) == "P67") ? "PLL Voltage Override" : "";
                    break;
                // The CPU ratio and the first two voltage items get an empty label when the CPU
                // service reports a TDP above 200.
                case (int)Const.Oc.CPURATIO:
                    sValue = (Class_MSICPUService.getTDP() > 200) ?  "" : "CPU Ratio";
                    break;
                case 134:
                    sValue = "200";
                    break;
                case (int)Const.Oc.FSB:
                    sValue = "Base Clock (MHz)";
                    break;
                case (int)Const.Oc.VOL1:
                    sValue =  (Class_MSICPUService.getTDP() > 200) ? "" : "CPU Voltage" ;
                    break;
                case (int)Const.Oc.VOL2:
                    sValue = (Class_MSICPUService.getTDP() > 200) ? "" : "CPU NB Voltage";
                    break;
                case (int)Const.Oc.VOL3:
                    sValue = "SB Voltage";
                    break;
                case (int)Const.Oc.VOL4:
                    sValue = "DRAM Voltage";
                    break;
                case (int)Const.Oc.VOL5:
                    sValue = "NB Voltage";
                    break;
                case 13://DDR VREF
                    sValue = "DDR VREF";
                    break;
                case (int)Const.Oc.SENSORVOLT1:
                    sValue = "CPU NB Voltage";
                    break;
                case (int)Const.Oc.SENSORVOLT2:
                    sValue = "DRAM Voltage";
                    break;
                case (int)Const.Oc.CPUFAN:
                    sValue = "CPU Fan";
                    break;
                case (int)Const.Oc.SMARTFAN1:
                    sValue = "System Fan 1";
                    break;
                case (int)Const.Oc.SMARTFAN2:
                    sValue = "System Fan 2";
                    break;
                // LED items use index 2 to 5 for the default, down, over and disabled images named
                // in the paths; where present, index 6 and up give fixed numeric strings.
                case (int)Const.Oc.TPU_LED0:
                    switch (index)
                    {
                        case 2:
                            sValue = "image2\\LED\\AllD\\All_Default.bmp";
                            break;
                        case 3:
                            sValue = "image2\\LED\\All\\All_Down.bmp";
                            break;
                        case 4:
                            sValue = "image2\\LED\\All\\All_Over.bmp";
                            break;
                        case 5:
                            sValue = "image2\\LED\\All\\All_Disable.bmp";
                            break;
                    }
                    break;
                case (int)Const.Oc.TPU_LED1:
                    switch (index)
                    {
                        case 2:
                            if (SystemInfor((int)Const.Oc.CPUPHASE, index) != "")
                                sValue = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp";
                            break;
                        case 3:
                            sValue = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Down.bmp";
                            break;
                        case 4:
                            sValue = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Over.bmp";
                            break;
                        case 5:
                            sValue = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Disable.bmp";
                            break;
                        case 6:
                            sValue = "630";
                            break;
                        case 7:
                            sValue = "14";
                            break;
                        case 8:
                            sValue = "8";
                            break;
                        case 9:
                            sValue = "557";
                            break;
                        case 10:
                            sValue = "15";
                            break;
                        // Other indexes return the CPU phase label with LED appended, or an empty
                        // string when that label is empty; the lookup recurses with the same
                        // index.
                        default:
                            sValue = SystemInfor((int)Const.Oc.CPUPHASE, index) == "" ? "" : SystemInfor((int)Const.Oc.CPUPHASE, index) + " LED";
                            break;
                    }
                    break;
                case (int)Const.Oc.TPU_LED2:
                    switch (index)
                    {
                        case 2:
                            if (SystemInfor((int)Const.Oc.DRMOS1, index) != "")
                                sValue = "image2\\LED\\drmos\\DrMOS LED_(default).bmp";
                            break;
                        case 3:
                            sValue = "image2\\LED\\drmos\\DrMOS LED_(down).bmp";
                            break;
                        case 4:
                            sValue = "image2\\LED\\drmos\\DrMOS LED_(over).bmp";
                            break;
                        case 5:
                            sValue = "image2\\LED\\drmos\\DrMOS LED_(disable).bmp";
                            break;
                        case 6:
                            sValue = "458";
                            break;
                        case 7:
                            sValue = "14";
                            break;
                        case 8:
                            sValue = "1";
                            break;
                        case 9:
                            sValue = "537";
                            break;
                        case 10:
                            sValue = "15";
                            break;
                        case 17:
                            sValue = "1";
                            break;
                        case 18:
                            sValue = "1";
                            break;
                        default:
                            sValue = SystemInfor((int)Const.Oc.DRMOS1, index) == "" ? "" : SystemInfor((int)Const.Oc.DRMOS1, index) + " LED";
                            break;
                    }
                    break;
                // Ids 101 to 109 give numeric strings for index 6 and 7, and a fixed text or image
                // path for every other index.
                case 101:
                    switch (index)
                    {
                        case 6:
                            sValue = "430";
                            break;
                        case 7:
                            sValue = "68";
                            break;
                        default:
                            sValue = "image2\\LED\\N_CPU_Intel.bmp";
                            break;
                    }
                    break;
                case 102:
                    switch (index)
                    {
                        case 6:
                            sValue = "686";
                            break;
                        case 7:
                            sValue = "48";
                            break;
                        default:
                            sValue = "1";
                            break;
                    }
                    break;
                case 104:
                    switch (index)
                    {
                        case 6:
                            sValue = "589";
                            break;
                        case 7:
                            sValue = "36";
                            break;
                        default:
                            sValue = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case 105:
                    switch (index)
                    {
                        case 6:
                            sValue = "630";
                            break;
                        case 7:
                            sValue = "36";
                            break;
                        default:
                            sValue = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case 109:
                    switch (index)
                    {
                        case 6:
                            sValue = "686";
                            break;
                        case 7:
                            sValue = "93";
                            break;
                        default:
                            sValue = "1";
                            break;
                    }
                    break;
                // These ids are marked present by the non-empty text 1.
                case 114:
                    sValue = "1";
                    break;
                case 115:
                    sValue = "1";
                    break;
                case 118:
                    sValue = "1";
                    break;
                case (int)Const.Oc.OCGSENSORA:
                    sValue = "CPU";
                    break;
                case (int)Const.Oc.OCGSENSORB:
                    sValue = "System";
                    break;
                case (int)Const.Oc.NB:
                    sValue = "Killer";
                    break;
                case 138:
                    sValue = "1";
                    break;
            }
            return sValue;
        }

        /************************************************************
        *          GetBIOS()
        *************************************************************/
        public override string GetBIOS(string ItemName, ref bool HasItem)
        {
            // GetBIOS and GetBIOSB share slTemp as the service's working list.
            return Class_MSIBIOSDataService.GetBIOS(ref slTemp, ItemName, ref HasItem);
        }
        public override string GetBIOSB(string ItemName, string strbefore, ref bool HasItem)
        {
            return Class_MSIBIOSDataService.GetBIOSB(ref slTemp, ItemName, strbefore, ref HasItem);
        }
        public override string GetBIOSC(ref List<string> timing, string ItemName, string Title, ref bool HasItem, string number = "", string Question = "")
        {
            // Passes the caller's own list instead of slTemp.
            return Class_MSIBIOSDataService.GetBIOSC(ref timing, ItemName, Title, ref HasItem, number, Question);
        }
        /************************************************************
        *           SetBIOS()
        *************************************************************/
        public override bool SetBIOS(string ItemName, string DataStr, string Write = "")
        {
                // This and the setters and writers below forward their arguments to the BIOS data
                // service unchanged and return its result where there is one.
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
        /// <summary>
        /// Timing ids checked by GetTimingRange; CPC follows AC_TIMING and is 5700001.
        /// </summary>
        public enum TIMING
        {
            AC_TIMING = 5700000,
            CPC
        }
        /// <summary>
        /// Item ids used across the class. Each enum starts at its own base (5600000, 5600044,
        /// 5600051) and counts up, so Oc ends at 5600042 before EZT begins. SystemInfor switches on
        /// members of all three plus small literals, and C# rejects duplicate case values, so new
        /// members must not run into another range.
        /// </summary>
        public static class Const
        {
            public enum Oc
            {
                /// <summary>
                /// Members are numbered by position, so inserting one in the middle renumbers every
                /// later id.
                /// </summary>
                CPURATIO = 5600000,
                GPURATIO,
                PLL,
                FSB,
                VOL1,
                VOL2,
                VOL3,
                VOL4,
                VOL5,
                VOL6,
                REFVOL1,
                REFVOL5,
                CPUFANTABLE,
                CPUFAN,
                CPUPHASE,
                DRMOS1,
                SMARTFAN1,
                SMARTFAN2,
                SMARTFAN3,
                SMARTFAN4,
                SMARTFAN5,
                SYSTEMP,
                TPU_LED0,
                TPU_LED1,
                TPU_LED2,
                TPU_LED3,
                TPU_LED4,
                TPU_LEDALL,
                TPU_LEDQPI,
                DRMOS2,
                DRMOS3,
                DRMOS4,
                DRMOS5,
                CPUSVID,
                REFVOL2,
                REFVOL3,
                REFVOL4,
                REFVOL6,
                SENSORVOLT1,
                SENSORVOLT2,
                OCGSENSORA,
                OCGSENSORB,
                NB
            }
            public enum EZT
            {
                /// <summary>
                /// Setting types handled by getCMOSFunc and setCMOSFunc.
                /// </summary>
                VCC_OFFSET = 5600044,
                DRAM_VOLTAGE,
                PLL_OVERVOLTAGE,
                FSB_STRAP,
                PLL_VOLTAGE,
                IGD_FREQUENCY
            }
            public enum BOARD
            {
                /// <summary>
                /// Board description ids answered by SystemInfor.
                /// </summary>
                CHIPSETNAME = 5600051,
                CPUMFR,
                SBNAME,
                SUPERIO,
                SH
            }
        }
    }
}
