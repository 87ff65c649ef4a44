/*
 * Implements the Mainboard contract for one board model that serves three chipset variants: B85 if
 * the board string contains it, else H87, else Z87. The constructor creates the hardware service
 * objects, fills the selectable value lists in vt through buildTable and reads the fan defaults.
 * Getters refresh their cached m_ fields from hardware only when bHWAction is true and SystemInfor
 * gives the item a non-empty name; otherwise they return the cache. Voltages travel as integers in
 * hundred-thousandths (VOLT_UNIT). Mailbox values are converted in both directions with the same
 * (x*1024/10000+5)/10 rounding. Fan writers raise bsetFanControl, so fan readers wait for the
 * write or skip their hardware read while it runs.
 */
using CommandCenter;
using CommandCenter.Class;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Collections;
using System.Threading;


namespace CommandCenter.MB.Z87
{
    /// <summary>
    /// Mainboard override for this board. Most public members either forward to one of the service
    /// objects or read and write hardware through them. The table positions shown in the user
    /// interface are tied to SMBus codes or mailbox values through the vt lists.
    /// </summary>
    class MS7851 : Mainboard 
    {
        #region user define
        const int VOLTAGE = 0,OVERVOTAGE = 20000;
        /// <summary>
        /// Divisor that turns the integer table values into the volts shown and returned. For
        /// example, 120000 / 100000 is formatted as "1.2000" in getVolCount, and getVol divides its
        /// result by the same number.
        /// </summary>
        const int VOLT_UNIT = 100000;
        const int VOLT_STEP = 8;

        /// <summary>
        /// Warning limits in the same integer units as the vt voltage lists, so Vol1_Upper 230000
        /// is 2.3 after VOLT_UNIT. The FSB limits are compared with vt.FSB entries directly.
        /// IsWarningLevel reads only the _Upper members for voltages. getWarningLevel snaps each
        /// upper limit to the nearest table entry to find an index.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            FSB_Upper = 103,
            FSB_Lower = 97,
            Vol1_Upper = 230000,
            Vol1_Lower = 000000,
            Vol2_Upper = 130000,
            Vol2_Lower = 000000,
            Vol3_Upper = 120000,
            Vol3_Lower = 000000,
            Vol4_Upper = 130000,
            Vol4_Lower = 000000,
            Vol5_Upper = 180000,
            Vol5_Lower = 000000,
            Vol6_Upper = 180000,
            Vol6_Lower = 000000,
            RefVol_Upper = 80000,
            RefVol_Lower = 000000,
            RefVol5_Upper = 120000,
            RefVol5_Lower = 000000,
            VolOffset1_Upper = 5000,
            VolOffset1_Lower = 000000,
            VolOffset2_Upper = 5000,
            VolOffset2_Lower = 000000,
            VolOffset3_Upper = 10000,
            VolOffset3_Lower = 000000,
            VolOffset4_Upper = 20000,
            VolOffset4_Lower = 000000,
            VolOffset5_Upper = 20000,
            VolOffset5_Lower = 000000,
            VolOffset6_Upper = 20000,
            VolOffset6_Lower = 000000
        }
        #endregion

        #region hardware values
        /// <summary>
        /// Cached readings in table units. getVol overwrites one of these only during a hardware
        /// read of that item and otherwise returns the stored value, so a plain read before any
        /// hardware read returns 0.
        /// </summary>
        private long m_Vol1;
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
        /// Stored as level * clock / 2 * 100000, so getVol's final division by VOLT_UNIT yields
        /// level * clock / 2. For example, level 25 at clock 100 gives 1250.
        /// </summary>
        private float m_GPUFrequency;
        /// <summary>
        /// Raw sensor readings. getVol multiplies them by 100 and then divides by VOLT_UNIT, a net
        /// division by 1000, so a raw 1050 is returned as 1.05 (times the divider factor where one
        /// is applied).
        /// </summary>
        private float m_HWVol1;
        private float m_HWVol2;
        private float m_HWVol3;
        private float m_HWVol4;
        private float m_HWVol5;
        private float m_HWVol6;
        private float m_HWVol7;
        /// <summary>
        /// getPhaseLED returns the negation of these flags, so true stored here is reported as off.
        /// </summary>
        private bool m_Led1;
        private bool m_Led2;
        private bool m_Led3;
        private bool m_Led4;
        private bool m_Led5;
        private bool m_Led6;
        private bool m_Led7;
        #endregion

        /// <summary>
        /// Service objects created once in the constructor. ddrtiming, CPU and uP1618 are built
        /// from these same instances, so every helper shares one set of hardware access objects.
        /// </summary>
        private Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        private Class_MSISMBService Class_MSISMBService = null;
        private Class_PELRAVELClockService Class_PELRAVELClockService = null;
        private Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        private Class_MSICPUService Class_MSICPUService = null;
        private Class_MSIWMIService Cass_MSIWMIService = null;
        private Class_MSIDDRService Class_MSIDDRService = null;

        private CommandCenter.DDR.Timing.DDRTIMING ddrtiming = null;
        private CommandCenter.CPU.CPU CPU = null;
        private CommandCenter.UPI.uP1618 uP1618 = null;
        

        #region extra field
        #region sensor volt
        /// <summary>
        /// Cached sensor voltages in volts. They are refreshed only when the matching getter runs
        /// with bHWAction true.
        /// </summary>
        private float m_CPUSensorVolt = 0;
        private float m_33SensorVolt = 0;
        private float m_5SensorVolt = 0;
        private float m_12SensorVolt = 0;
        private float m_GPUSensorVolt = 0;
        #endregion
        #region multiper
        /// <summary>
        /// getCPUMutilper and getCPUsetMutilper both write m_CPUMutilper, and getRingMutilper and
        /// getRingsetMutilper both write m_RingMutilper. A cached read therefore returns whichever
        /// of the pair last ran with bHWAction.
        /// </summary>
        private float m_GTMutilper = 0;
        private float m_RingMutilper = 0;
        private float m_CPUMutilper = 0;

        private int m_OCGenie = 0;
        #endregion
        #region cpu core
        /// <summary>
        /// Set only by getCPUCoreAndThreadNumber. getCoreTemperature, the turbo ratio methods,
        /// setCoreCPUMutilper and setCPUlimit all pass m_CoreNo on, so that method must run first
        /// or those calls see 0 cores.
        /// </summary>
        private int m_CoreNo = 0;
        private int m_ThreadNo = 0;
        #endregion
        #region noslider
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
        private int m_CPUFan2 = 0;
        private int m_SYSFan1 = 0;
        private int m_SYSFan2 = 0;
        private int m_SYSFan3 = 0;
        private int m_SYSFan4 = 0;
        private int m_SYSFan5 = 0;

        /// <summary>
        /// getIout, getVin and getVout return these clamped at 0 through Math.Max.
        /// </summary>
        private double m_Iin  = 0;
        private double m_Iout = 0;
        private double m_Vin = 0;
        private double m_Vout = 0;

        private int m_Phase1 = 0;
        private int m_Phase2 = 0;
        private int m_Phase3 = 0;
        private int m_Phase4 = 0;
        private int m_Phase5 = 0;
        private int m_Phase6 = 0;
     
        /// <summary>
        /// Value returned by getPhase for CMOS_PLL_OVERRIDE: 0 goes with the label "Auto" and 2
        /// with "Disabled".
        /// </summary>
        private int m_svid = 0;

        /// <summary>
        /// runGPMode acts on GPMode values 0, 1 and 2; any other value makes it do nothing. OCMode
        /// is only stored and returned.
        /// </summary>
        private int GPMode = 0;
        private int OCMode = 0;

        /// <summary>
        /// The value -1 means "not found". The constructor sets vttVol to the Vol1..Vol6 item whose
        /// name contains VTT and vtt to that item's current table position, and runGPMode writes
        /// vtt back. Unless such a name exists, both stay -1 and runGPMode skips that write.
        /// </summary>
        private int vtt = -1,vttVol=-1;
        #endregion


        private string bios = "";

        /// <summary>
        /// csFanThreshold receives 50 labels from "100 rpm" to "5000 rpm". csFanCtl receives "100",
        /// "75", "50", "25" in the same order as the pos values of setFanControl and
        /// FanControlPosToValue.
        /// </summary>
        private List<string> csFanThreshold = new List<string>();
        private List<string> csFanCtl = new List<string>();

        /// <summary>
        /// Each list holds "Auto" then "Disable". getPhase uses the high nibble of a phase value as
        /// the index into csPhase2To6.
        /// </summary>
        private List<string> csPhase1 = new List<string>();
        private List<string> csPhase2To6 = new List<string>();

        private List<string> csRatio = new List<string>();

        /// <summary>
        /// Bytes appended by buildPhaseLimit and buildPhaseConfig in the constructor. apsconfig is
        /// handed to uP1618 in checkCPUAutoPhase and setPhase1.
        /// </summary>
        private List<byte> apslimit = new List<byte>();
        private List<byte> apsconfig = new List<byte>();
        /// <summary>
        /// Empty until initFanLimit adds five 1000 rpm entries. getFanLimit and setFanLimit index
        /// it directly, so calling them before initFanLimit throws ArgumentOutOfRangeException.
        /// </summary>
        private List<int> FanLimit = new List<int>();

        /// <summary>
        /// Filled once by hw_getnDefaultValue at the end of the constructor. Each fan bank's
        /// defaults sit nine entries apart: base+0 mode, +1 minimum duty, +4 maximum duty, +6 low
        /// temperature, +8 high temperature. The bank bases are 0x0, 0x9, 0x12 and 0x24.
        /// </summary>
        private List<int> DefaultValue = new List<int>();

        /// <summary>
        /// Scratch list that GetCurrentCoreRatio and GetCurrentCoreFrequency clear and refill
        /// before using it as a fallback. It holds nothing between calls that anything else relies
        /// on.
        /// </summary>
        private List<int> TurboRatio = new List<int>();

        /// <summary>
        /// Working list passed by ref to GetBIOS and GetBIOSB, so both calls share it.
        /// </summary>
        private List<string> slTemp = new List<string>();

        /// <summary>
        /// Identifiers set only by setMBID. Both start at 0, so getMBVER returns 0 until setMBID
        /// runs, even though the setter's mbver defaults to 1.
        /// </summary>
        private int MBID = 0;
        private int MBVER = 0;

        /// <summary>
        /// Board string from the constructor. SystemInfor and the constructor search it for "B85",
        /// "H87" and "Z87" to pick the chipset label, and only a string containing "Z87" gets a
        /// CPUFSB name.
        /// </summary>
        private string sMB = "";
        #endregion
        /// <summary>
        /// True while setFanControl or setFanTempControl is writing fan registers. getCPUFan
        /// through getSYSFan3 skip their hardware read while it is set, and getFanControl and
        /// getFanTempControl wait in 50 ms steps until it clears.
        /// </summary>
        private bool bsetFanControl = false;
        /// <summary>
        /// Setup order matters. The services come first, then the CPU, DDR timing and phase helpers
        /// built on them, then the value tables, then the VTT search that reads the Vol tables,
        /// then the phase bytes and finally the fan defaults that DefaultValue-based getters index.
        /// </summary>
        public MS7851(string _sMB)
        {
            sMB = _sMB;
            // The chipset argument uses the same B85/H87/Z87 choice as SystemInfor(MB), so the
            // communication service and the labels agree on the variant.
            Class_PELRAVELCommService = new Class.Class_PELRAVELCommService("INTEL", (sMB.IndexOf("B85") != -1) ? "B85" : (sMB.IndexOf("H87") != -1) ? "H87" : "Z87", 0, 0, 1, 0, 0, 0x5C, 0x5A, 2);
            Class_PELRAVELSuperIOService = new Class.Class_PELRAVELSuperIOService();
            Class_MSISMBService = new Class.Class_MSISMBService();
            Class_PELRAVELClockService = new Class.Class_PELRAVELClockService("ICCPROXY_9", "");
            Class_MSICPUService = new Class.Class_MSICPUService();
            Class_MSIBIOSDataService = new Class.Class_MSIBIOSDataService();
            Class_MSIDDRService = new Class.Class_MSIDDRService();
            CPU = new CPU.Intel.HaswellCPU.HaswellCPU(Class_PELRAVELCommService, Class_MSICPUService);

            // Receives the board label from SystemInfor(MB) and the DDR_TYPE.DDR3 constant.
            // Building the timing ranges is left to DelayLoading.
            this.ddrtiming = new DDR.Timing.DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService,
                this.SystemInfor((int)Mainboard.SYSTEMINFOR.MB, 0), DDR.Timing.DDR_TYPE.DDR3, false);
            this.uP1618 = new CommandCenter.UPI.uP1618(this.Class_MSISMBService, this.Class_PELRAVELSuperIOService);

            // Calls buildTable once for every SYSTEMINFOR value from 0 through Phase1, in
            // parallel. Each call logs its item name and fills the lists for that item; the
            // completion order of the calls is not fixed.
            Parallel.For(
                0,
                (int)(Mainboard.SYSTEMINFOR.Phase1 + 1),
                (i) =>
                {
                    Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((SYSTEMINFOR)i).ToString()));
                    this.buildTable(i);
                }
            );

            // Runs after the tables exist, because getVol with bHWAction reads hardware and looks
            // the value up in the Vol tables. If several names contained VTT, the last one found
            // would win.
            for (int i = (int)SYSTEMINFOR.Vol1; i <= (int)SYSTEMINFOR.Vol6; ++i)
            {
                if (this.SystemInfor(i, 0).ToUpper().IndexOf("VTT") > -1)
                {
                    getVol(i, ref vtt,true);
                    vttVol = i;
                }
            }
            // Phase bytes and fan defaults are read last. Nothing in the table building above
            // depends on them.
            this.buildPhaseLimit();

            this.buildPhaseConfig();

            this.Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref this.DefaultValue);


        }

        /// <summary>
        /// Runs ddrtiming.BuildTimingRange, which the constructor leaves out. The timing range work
        /// therefore happens only when the caller asks for it after construction.
        /// </summary>
        public override void DelayLoading()
        {
            this.ddrtiming.BuildTimingRange();
        }

        public override void setMBID(int mbid,int mbver = 1)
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
        /// <summary>
        /// Appends five bytes in a fixed order. Each call appends again, so the constructor is the
        /// only caller expected.
        /// </summary>
        private void buildPhaseLimit()
        {
            apslimit.Add(0x4F);
            apslimit.Add(0x38); 
            apslimit.Add(0x1F);
            apslimit.Add(0x8);
            apslimit.Add(0x4);
        }

        /// <summary>
        /// Appends the three bytes passed to uP1618 for phase reads and writes. Their order is the
        /// order uP1618 receives.
        /// </summary>
        private void buildPhaseConfig()
        {
            apsconfig.Add(0x45); 
            apsconfig.Add(0x23);
            apsconfig.Add(0x1);
        }
        /// <summary>
        /// Appends five limits of 1000. Calling it twice leaves ten entries, with the new ones
        /// after the first five.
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
        /// fanid is a direct index into FanLimit, so after one initFanLimit call the valid range is
        /// 0..4.
        /// </summary>
        public override int getFanLimit(int fanid)
        {
            return FanLimit[fanid];
        }
        public override void setFanLimit(int fanid,int fanrpm)
        {
           FanLimit[fanid] = fanrpm;
        }

        /// <summary>
        /// The command-rate item and item 0 are served by ddrtiming.GetRange. Every other timing
        /// number goes to Class_MSIDDRService.GetRange. Both fill the caller's csItem and bDIMM
        /// lists.
        /// </summary>
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            if (Timing == (int)DDR3_TIMING_DEF.DDR_NINFO_COMMAND_RATE || Timing == 0)
                this.ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                this.Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }

        /// <summary>
        /// Returns the ToString of ddrtiming's value for the given timing and channel; Channel
        /// defaults to 0.
        /// </summary>
        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string str = "";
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

        /// <summary>
        /// Reads one word at a fixed memory address. Its low four bits are the ratio, returned
        /// through ratio, and bit 4 picks one of two formulas. With bit 4 clear, ratio 8 and blck
        /// 100: (8*2*13333+5)*100/10000 = 2133.33, truncated to 2133. With bit 4 set:
        /// 8*2*10000*100/10000 = 1600.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int rdata = 0;
            rdata = Class_PELRAVELCommService.readMemory(0xFED15E00);
            int rdata2 = (rdata & 0x10) >> 4;

            // Masking happens after bit 4 has been copied out. Otherwise the formula selector
            // would be lost.
            rdata &= 0xF;
            ratio = rdata;
            if (rdata2 == 0)
                rdata = (int)Convert.ToDouble((rdata * 2 * 13333 + 5) * blck / 10000);
            else
                rdata = (int)Convert.ToDouble(rdata * 2 * 10000 * blck / 10000);


            return (float)rdata;
        }

        /// <summary>
        /// Both factors are truncated to int before multiplying: a clock of 100.3 with a cached
        /// multiplier of 39.5 gives 100 * 39 = 3900. The multiplier comes from the cache, not from
        /// hardware.
        /// </summary>
        public override int getCPUCoreFreq()
        {
            int fsbValue = (int)this.getCPUClock() * (int)this.getCPUMutilper();
            return fsbValue;
        }

        #region multiper

        /// <summary>
        /// With bHWAction true, reads the current multiplier from Class_MSICPUService into the
        /// cache shared with getCPUsetMutilper. Otherwise it returns that cache unchanged.
        /// </summary>
        public override float getCPUMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_CPUMutilper = this.Class_MSICPUService.getCPUMutilper();
            }
            return m_CPUMutilper;
        }

        /// <summary>
        /// Reads the set ring multiplier when bHWAction is true and shares m_RingMutilper with
        /// getRingMutilper. getVol's RingRatio case calls this with true.
        /// </summary>
        public override float getRingsetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_RingMutilper = this.Class_MSICPUService.GetRingsetMutilper();
            }
            return m_RingMutilper;
        }

        public override float getRingMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_RingMutilper = this.Class_MSICPUService.getRingMutilper();
            }
            return m_RingMutilper;
        }

        /// <summary>
        /// With bHWAction, writes a request word to MSR 0x150, reads the reply from the same MSR
        /// and keeps its low eight bits as m_GTMutilper. The write must come first because the read
        /// returns the reply to that request.
        /// </summary>
        public override float getGTSetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                uint value = 0;

                Class_PELRAVELCommService.writeMSR(0x150, 0, 0x80000110);
                uint rMailboxData = Class_PELRAVELCommService.readMSR(0x150, ref value);
                m_GTMutilper = (float)(rMailboxData & 0xFF);
            }
            return m_GTMutilper;
        }

        /// <summary>
        /// The three default getters read named entries through
        /// Class_MSICPUService.GetDefaultValue. value stays 0 if the service does not set it.
        /// </summary>
        public override float getDefaultCPUMutilper()
        {
            float value = 0;
            this.Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref value);
            return value;
        }

        public override float getDefaultRingMutilper()
        {
            float value = 0;
            this.Class_MSICPUService.GetDefaultValue("GetRingsetMutilper", ref value);
            return value;
        }

        /// <summary>
        /// Reads the set CPU multiplier into m_CPUMutilper, the same cache getCPUMutilper uses.
        /// </summary>
        public override float getCPUsetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_CPUMutilper = this.Class_MSICPUService.GetCPUsetMutilper();
            }
            return m_CPUMutilper;
        }

        public override float getDMailboxCPUMutilper()
        {
            float value = 0;
            this.Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref value);
            return value;
        }

        /// <summary>
        /// Appends one limit per core, with keys "Core1Raiolimit", "Core2Raiolimit" and so on. The
        /// caller's list is not cleared, so repeated calls add to it. The core count comes from
        /// getCPUCoreAndThreadNumber, which also refreshes m_CoreNo.
        /// </summary>
        public override void getDCPUlimit(ref List<float> value)
        {
            float cpulimit = 0;
            int CoreNo = 0, ThreadNo = 0;
            this.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            for (int i = 0; i < CoreNo; i++)
            {
                this.Class_MSICPUService.GetDefaultValue(string.Format("Core{0}Raiolimit", i + 1), ref cpulimit);
                value.Add(cpulimit);
            }
        }


        #endregion
        #region cpu core and freq
        /// <summary>
        /// Always queries the service whatever bHWAction is. It also caches both counts; m_CoreNo
        /// is what the other core-dependent methods rely on.
        /// </summary>
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }
       
        /// <summary>
        /// Uses the cached m_CoreNo, so it depends on getCPUCoreAndThreadNumber having run.
        /// </summary>
        public override List<int> getCoreTemperature()
        {

            return Class_MSICPUService.getCoreTemperature(m_CoreNo);

        }

        /// <summary>
        /// The service fills TurboRatioLimit and the maximum ratio for m_CoreNo cores; the maximum
        /// is returned as uint. bHWAction is passed through to the service.
        /// </summary>
        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            int MaxTurboRatio = 0;
            this.Class_MSICPUService.getCPUMaxTurboRatio(this.m_CoreNo, ref MaxTurboRatio, ref TurboRatioLimit, bHWAction);
            return (uint)MaxTurboRatio;
            
        }

        public override void getDefaultCPUTurboRatio(ref List<int> TurboRatioLimit)
        {
            this.Class_MSICPUService.getDefaultCPUTurboRatio(this.m_CoreNo, ref TurboRatioLimit);
        }

        public override double GetCurrentBaseClock()
        {
            return Class_PELRAVELClockService.GetCurrentBaseClock();
        }

        public override double GetCurrentFrequency()
        {
            return Class_PELRAVELClockService.GetCurrentFrequency();
        }

        /// <summary>
        /// Uses the clock service's per-core ratios when it returns any. An empty list or a
        /// negative first entry triggers the fallback below.
        /// </summary>
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> Freq = new List<double>();

            Freq = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);

            if (Freq.Count == 0 || Freq[0] < 0)
            {
                Freq.Clear();
                // TurboRatio is cleared so the service fills it fresh. It is read with bHWAction
                // true so the fallback reflects hardware, not a cache.
                TurboRatio.Clear();
                this.getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                // Each entry is added only while the core count allows it, so core 0 gets
                // TurboRatio[0], core 1 gets TurboRatio[1] and so on. TurboRatio must hold at
                // least that many entries or the indexing throws.
                if (iCoreNo > 0)
                    Freq.Add((double)TurboRatio[0]);
                if (iCoreNo > 1)
                    Freq.Add((double)TurboRatio[1]);
                if (iCoreNo > 2)
                    Freq.Add((double)TurboRatio[2]);
                if (iCoreNo > 3)
                    Freq.Add((double)TurboRatio[3]);
                if (iCoreNo > 4)
                    Freq.Add((double)TurboRatio[4]);
                if (TurboRatio.Count > 5)
                    Freq.Add((double)TurboRatio[5]);
                if (iCoreNo > 6)
                    Freq.Add((double)TurboRatio[6]);
                if (iCoreNo > 7)
                    Freq.Add((double)TurboRatio[7]);
            }

            return Freq;
        }


        /// <summary>
        /// Same fallback rule as GetCurrentCoreRatio, but each turbo ratio is multiplied by the
        /// base clock. A ratio of 39 at 100 gives 3900.
        /// </summary>
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> Freq = new List<double>();

            Freq = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);
            if (Freq.Count == 0 || Freq[0] < 0)
            {
                Freq.Clear();
                TurboRatio.Clear();
                this.getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                // Only the first product calls getCPUClock(true). getCPUClock reads the clock
                // service on every call regardless of the flag.
                if (iCoreNo > 0)
                    Freq.Add((double)((double)TurboRatio[0] * this.getCPUClock(true)));
                if (iCoreNo > 1)
                    Freq.Add((double)((double)TurboRatio[1] * this.getCPUClock()));
                if (iCoreNo > 2)
                    Freq.Add((double)((double)TurboRatio[2] * this.getCPUClock()));
                if (iCoreNo > 3)
                    Freq.Add((double)((double)TurboRatio[3] * this.getCPUClock()));
                if (iCoreNo > 4)
                    Freq.Add((double)((double)TurboRatio[4] * this.getCPUClock()));
                if (TurboRatio.Count > 5)
                    Freq.Add((double)((double)TurboRatio[5] * this.getCPUClock()));
                if (iCoreNo > 6)
                    Freq.Add((double)((double)TurboRatio[6] * this.getCPUClock()));
                if (iCoreNo > 7)
                    Freq.Add((double)((double)TurboRatio[7] * this.getCPUClock()));
            }
            return Freq;
        }
        #endregion
        #region volt
        public override long checkOVSwitch()
        {
            return 0;
        }
        /// <summary>
        /// Returning 0 makes getVol's Vol2 reading equal to getVCoreOffset alone.
        /// </summary>
        public override long getVCoreVID()
        {
            return 0;
        }

        /// <summary>
        /// Reads mailbox entry 0x10 index 0. A zero reply becomes -1, the "Auto" marker. Any other
        /// reply is clamped to 819..1843 and converted from 1/1024 units into table units. setVol1
        /// writes the same index with command 0x11 using the inverse conversion.
        /// </summary>
        public override long getVCoreOffset()
        {
            
            long rvalue = 0;

            int MailBoxData = 0;
            this.Class_MSICPUService.getMailBoxData(0x10, 0, ref MailBoxData);
            // 0 maps to -1 before clamping, so "Auto" survives. For example, 500 becomes 819 and
            // 2000 becomes 1843.
            rvalue = MailBoxData == 0 ? -1 : (long)(MailBoxData < 819 ? 819 : MailBoxData > 1843 ? 1843 : MailBoxData);
            if (rvalue >= 0)
            {
                double fvalue = Convert.ToDouble(rvalue) / 1024;
                // Rounds to thousandths: 1024 gives 1.0*10000+5 = 10005, divided by 10 and
                // truncated = 1000. 819 gives 7998.05+5 = 8003.05, divided by 10 and truncated =
                // 800.
                rvalue = (long)((fvalue * 10000 + 5) / 10);           
            }
            

            // Multiplies by 100 into table units, so 1000 becomes 100000 (1.0 V after VOLT_UNIT)
            // and 800 becomes 80000. -1 is returned unchanged so getVol can match the "Auto"
            // entry.
            return rvalue >= 0 ? rvalue * 100 : rvalue;
        }

        /// <summary>
        /// Same value as getSVIDOffset.
        /// </summary>
        public override long getSVIDMaxVol()
        {
            return this.getSVIDOffset();
        }

        /// <summary>
        /// Reads mailbox entry 0x12 index 0, caps it at 3112 and converts like getVCoreOffset.
        /// 3112/1024 = 3.0390625, which gives (30390.6+5)/10 = 3039 and then 303900, inside
        /// vt.Vol1's 120000..304000 range. setSVIDVol writes back with command 0x13.
        /// </summary>
        public override long getSVIDOffset()
        {
            long rvalue = 0;

            int MailBoxData = 0;
            this.Class_MSICPUService.getMailBoxData(0x12, 0, ref MailBoxData);
            rvalue = (long)(MailBoxData < 1229 ? 1843 : MailBoxData > 3112 ? 3112 : MailBoxData);
            double fvalue = Convert.ToDouble(rvalue) / 1024;
            rvalue = (long)((fvalue * 10000 + 5) / 10);
            return rvalue * 100;
        }

        /// <summary>
        /// Same conversion as getVCoreOffset on mailbox entry 0x10 index 2. setRingVol writes index
        /// 2 with command 0x11, so the Vol3 read and write use the same slot.
        /// </summary>
        public override long getRingOffset()
        {
            long rvalue = 0;

            int MailBoxData = 0;
            this.Class_MSICPUService.getMailBoxData(0x10, 2, ref MailBoxData);
            rvalue = MailBoxData == 0 ? -1 : (long)(MailBoxData < 819 ? 819 : MailBoxData > 1843 ? 1843 : MailBoxData);
            if (rvalue >= 0)
            {
                double fvalue = Convert.ToDouble(rvalue) / 1024;
                rvalue = (long)((fvalue * 10000 + 5) / 10);
            }

            return rvalue >= 0 ? rvalue * 100 : rvalue;
        }

        /// <summary>
        /// Same conversion on mailbox entry 0x10 index 1. getVol's Ref_Vol5 case reads through it,
        /// and setGTVol writes index 1 with command 0x11.
        /// </summary>
        public override long getGTOffset()
        {
            long rvalue = 0;

            int MailBoxData = 0;
            this.Class_MSICPUService.getMailBoxData(0x10, 1, ref MailBoxData);
            rvalue = MailBoxData == 0 ? -1 : (long)(MailBoxData < 819 ? 819 : MailBoxData > 1843 ? 1843 : MailBoxData);
            if (rvalue >= 0)
            {
                double fvalue = Convert.ToDouble(rvalue) / 1024;
                rvalue = (long)((fvalue * 10000 + 5) / 10);
            }

            return rvalue >= 0 ? rvalue * 100 : rvalue;
        }

        /// <summary>
        /// The Vol argument is passed straight to getMailBoxOffsetData. A reply of 5 gives
        /// 5/1024*10000 = 48.8, then (48.8+5)/10 = 5 and then 500 after *100, one step of the
        /// offset tables. Negative replies skip the rounding but are still multiplied by 100.
        /// </summary>
        public override long getVolOffset(int Vol)
        {
            long rvalue = 0;

            int MailBoxData = 0;
            this.Class_MSICPUService.getMailBoxOffsetData(Vol, ref MailBoxData);
            rvalue = (long)MailBoxData;
            if (rvalue >= 0)
            {
                double fvalue = Convert.ToDouble(rvalue) / 1024;
                rvalue = (long)((fvalue * 10000 + 5) / 10);
            }

            return rvalue * 100;
        }

        #endregion
        #region OverVolt

        public override long checkCPUOVSwitch()
        {
            return 0;
        }
        #endregion
        #region temp
        /// <summary>
        /// CPUTemp and SYSTemp touch hardware only with bHWAction and a non-empty name. MBTempOut
        /// and Tjmax query the CPU service on every call. NBTemp and unknown items give 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int rValue = 0;           
            switch (Temp)
            {
                case (int)SYSTEMINFOR.CPUTemp:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.CPUTemp, 0) != "")
                    {
                        #region hardware
                        // The value read at 0xF0 is used unless it is 0 or 0xFF. In those cases
                        // the result is getCPUCoreTempTjmax() minus getCPUCoreTemp(), for example
                        // 100 - 35 = 65.
                        m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(0xF0);
                        if (m_CPUTemp == 0 || m_CPUTemp == 0xff)
                            m_CPUTemp = (int)this.Class_MSICPUService.getCPUCoreTempTjmax() - this.Class_MSICPUService.getCPUCoreTemp();
                        #endregion
                    }
                    rValue = m_CPUTemp;
                    break;
                case (int)SYSTEMINFOR.SYSTemp:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.SYSTemp, 0) != "")
                    {
                        #region hardware
                        // A reading of 255 or more is ignored and the previous m_SYSTemp is kept.
                        int rTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(0x90);
                        m_SYSTemp = rTemp < 255 ? rTemp : m_SYSTemp;
                        #endregion
                    }
                    rValue = m_SYSTemp;
                    break;
                case (int)SYSTEMINFOR.NBTemp:
                    rValue = 0;
                    break;
                case (int)SYSTEMINFOR.MBTempOut:
                    rValue = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case (int)SYSTEMINFOR.Tjmax:
                    rValue = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                case (int)SYSTEMINFOR.MOS_Temp1:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.MOS_Temp1, 0) != "")
                        m_MOSTemp1 = 20;
                    rValue = m_MOSTemp1;
                    break;
                case (int)SYSTEMINFOR.MOS_Temp2:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.MOS_Temp2, 0) != "")
                        m_MOSTemp2 = 25;
                    rValue = m_MOSTemp2;
                    break;
                case (int)SYSTEMINFOR.MOS_Temp3:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.MOS_Temp3, 0) != "")
                        m_MOSTemp3 = 30;
                    rValue = m_MOSTemp3;
                    break;
                case (int)SYSTEMINFOR.MOS_Temp4:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.MOS_Temp4, 0) != "")
                        m_MOSTemp4 = 35;
                    rValue = m_MOSTemp4;
                    break;
                case (int)SYSTEMINFOR.MOS_Temp5:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.MOS_Temp5, 0) != "")
                        m_MOSTemp5 = 40;
                    rValue = m_MOSTemp5;
                    break;
                case (int)SYSTEMINFOR.MOS_Temp6:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.MOS_Temp6, 0) != "")
                        m_MOSTemp6 = 45;
                    rValue = m_MOSTemp6;
                    break;
                case (int)SYSTEMINFOR.MOS_Temp7:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.MOS_Temp7, 0) != "")
                        m_MOSTemp7 = 50;
                    rValue = m_MOSTemp7;
                    break;
                case (int)SYSTEMINFOR.MOS_Temp8:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.MOS_Temp8, 0) != "")
                        m_MOSTemp8 = 55;
                    rValue = m_MOSTemp8;
                    break;
                case (int)SYSTEMINFOR.MOS_Temp9:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.MOS_Temp9, 0) != "")
                        m_MOSTemp9 = 60;
                    rValue = m_MOSTemp9;
                    break;
                case (int)SYSTEMINFOR.MOS_Temp10:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.MOS_Temp10, 0) != "")
                        m_MOSTemp10 = 65;
                    rValue = m_MOSTemp10;
                    break;
            }
            return rValue;
        }
        #endregion
        /// <summary>
        /// Clears csItem and refills it with display strings for the item's table. For CPU_PLL and
        /// the fan and phase lists, iCount is not set, so the return is 0 even though csItem
        /// receives entries.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int iCount = 0;
            string szTemp;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPURatio:
                    iCount = vt.GPURatio.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        szTemp = string.Format("{0:0.0}", vt.GPURatio[i]);
                        // Insert at i on a list just cleared and filled in ascending i appends, so
                        // csItem keeps the table order.
                        csItem.Insert(i, szTemp);
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_PLL:
                    for (int i = 0; i < vt.PLLOverride.Count(); i++)
                    {
                        csItem.Insert(i, vt.PLLOverride[i].ToString());
                    }
                    break;
                case (int)SYSTEMINFOR.RingRatio:
                    iCount = vt.RingRatio.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        if (vt.RingRatio[i] == (-1))
                            szTemp = "Auto";
                        else
                            szTemp = string.Format("{0:0.0}", vt.RingRatio[i]);
                        csItem.Insert(i, szTemp);
                    }
                    break;
                case (int)SYSTEMINFOR.CPURatio:
                    iCount = vt.Multiplier.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        szTemp = string.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, szTemp);
                    }
                    break;
                case (int)SYSTEMINFOR.CPUFSB:
                    iCount = vt.FSB.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        szTemp = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, szTemp);
                    }
                    break;
                case (int)SYSTEMINFOR.Vol1:
                    iCount = vt.Vol1.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        // The -1 entry at the start of a table is shown as "Auto"; the format
                        // ignores its argument. Every other value is divided by VOLT_UNIT with
                        // four decimals: 180000 gives "1.8000".
                        if (vt.Vol1[i] == (-1))
                            szTemp = string.Format("Auto", vt.Vol1[i] / (double)VOLT_UNIT);
                        else
                            szTemp = string.Format("{0:0.0000}", vt.Vol1[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, szTemp);
                    }
                    break;
                case (int)SYSTEMINFOR.Vol2:
                    iCount = vt.Vol2.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        if (vt.Vol2[i] == (-1))
                            szTemp = string.Format("Auto", vt.Vol2[i] / (double)VOLT_UNIT);
                        else
                            szTemp = string.Format("{0:0.0000}", vt.Vol2[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, szTemp);
                    }
                    break;
                case (int)SYSTEMINFOR.Vol3:
                    iCount = vt.Vol3.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        if (vt.Vol3[i] == (-1))
                            szTemp = string.Format("Auto", vt.Vol3[i] / (double)VOLT_UNIT);
                        else
                            szTemp = string.Format("{0:0.0000}", vt.Vol3[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, szTemp);
                    }
                    break;
                case (int)SYSTEMINFOR.Vol4:
                    iCount = vt.Vol4.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        szTemp = string.Format("{0:0.0000}", vt.Vol4[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, szTemp);
                    }
                    break;
                case (int)SYSTEMINFOR.Vol5:
                    iCount = vt.Vol5.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        szTemp = string.Format("{0:0.0000}", vt.Vol5[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, szTemp);
                    }
                    break;
                case (int)SYSTEMINFOR.Vol6:
                    iCount = vt.Vol6.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        szTemp = string.Format("{0:0.0000}", vt.Vol6[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, szTemp);
                    }
                    break;
                // Ref_Vol1..4 and Ref_Vol6 share the single DDRRef list. Ref_Vol5 has its own
                // DDRRef5 list with an "Auto" entry.
                case (int)SYSTEMINFOR.Ref_Vol1:
                case (int)SYSTEMINFOR.Ref_Vol2:
                case (int)SYSTEMINFOR.Ref_Vol3:
                case (int)SYSTEMINFOR.Ref_Vol4:
                case (int)SYSTEMINFOR.Ref_Vol6:
                    iCount = vt.DDRRef.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        szTemp = string.Format("{0:0.0000}", vt.DDRRef[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, szTemp);
                    }
                    break;
                case (int)SYSTEMINFOR.Ref_Vol5:
                    iCount = vt.DDRRef5.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        if (vt.DDRRef5[i] == (-1))
                            szTemp = string.Format("Auto", vt.DDRRef5[i] / (double)VOLT_UNIT);
                        else
                            szTemp = string.Format("{0:0.0000}", vt.DDRRef5[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, szTemp);
                    }
                    break;
                case (int)SYSTEMINFOR.VolOffset1:
                case (int)SYSTEMINFOR.VolOffset2:
                case (int)SYSTEMINFOR.VolOffset3:
                case (int)SYSTEMINFOR.VolOffset4:
                case (int)SYSTEMINFOR.VolOffset5:
                case (int)SYSTEMINFOR.VolOffset6:
                    // All six offset items show the VolOffset1 entries. The six offset tables are
                    // built identically.
                    iCount = vt.VolOffset1.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        szTemp = string.Format("{0:0.0000}", vt.VolOffset1[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, szTemp);
                    }
                    break;
                    #region Fan
                case (int)SYSTEMINFOR.CPUFanSP:
                    for (int i = 0; i < csFanThreshold.Count(); i++)
                        csItem.Insert(i, csFanThreshold[i]);
                    break;
                case (int)SYSTEMINFOR.Phase1:
                    for (int i = 0; i < this.csPhase1.Count(); i++)
                    {
                        csItem.Insert(i, csPhase1[i]);
                    }
                    break;
                case(int)SYSTEMINFOR.Phase2:
                case (int)SYSTEMINFOR.Phase3:
                case (int)SYSTEMINFOR.Phase4:
                case (int)SYSTEMINFOR.Phase5:
                case (int)SYSTEMINFOR.Phase6:
                    for (int i = 0; i < this.csPhase2To6.Count(); i++)
                    {
                        csItem.Insert(i, csPhase2To6[i]);
                    }
                    break;
                case (int)SYSTEMINFOR.CPUFanCTL:
                case (int)SYSTEMINFOR.CPUFan2CTL:
                case (int)SYSTEMINFOR.SYSFan1CTL:
                case (int)SYSTEMINFOR.SYSFan2CTL:
                case (int)SYSTEMINFOR.SYSFan3CTL:
                case (int)SYSTEMINFOR.SYSFan4CTL:
                    for (int i = 0; i < this.csFanCtl.Count(); i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
                    #endregion
            }
            return iCount;
        }

        /// <summary>
        /// bHWAction is ignored: every call asks the clock service, so loops that call this once
        /// per core query hardware each time.
        /// </summary>
        public override double getCPUClock(bool bHWAction = false)
        {
            double rFSB = 0;
            rFSB = Class_PELRAVELClockService.GetClockValue();

            return rFSB;
        }

        /// <summary>
        /// Passes fsb to the clock service with an empty string for the second argument. The result
        /// is false on every path.
        /// </summary>
        public override bool setCPUClock(double fsb,string blck = "")
        {
            this.Class_PELRAVELClockService.SetClockValue(fsb, "");
            return false; 
        }

        #region multiper

        public override void setCPUMutilper(float value, bool SetByBios = false)
        {
            this.Class_MSICPUService.setCPUMutilper(value, SetByBios);
        }

        public override void setRingMutilper(float value)
        {
            this.Class_MSICPUService.setRingMutilper(value);
        }

        /// <summary>
        /// Uses the cached m_CoreNo, so the ratio list is applied for the core count last read by
        /// getCPUCoreAndThreadNumber.
        /// </summary>
        public override void setCoreCPUMutilper(List<float> ratio)
        {
            this.Class_MSICPUService.setCoreCPUMutilper(this.m_CoreNo, ratio);
        }

        #region MailBoxData setcpuratio
        /// <summary>
        /// Reads the current word with request 0x80000010 on MSR 0x150, zeroes its low byte and
        /// writes the remaining bits back with request 0x80000011. The read must come first so that
        /// the upper bits are preserved.
        /// </summary>
        public override void setCPUMutilperMailbox(float value)
        {
            uint ratio = 0;
            uint EAX = 0;
            Class_PELRAVELCommService.writeMSR(0x150, 0, 0x80000010);
            ratio = Class_PELRAVELCommService.readMSR(0x150, ref EAX);
            ratio &= Convert.ToUInt32(0xFFFFFF00);
            Class_PELRAVELCommService.writeMSR(0x150, ratio, 0x80000011);
        }
        #endregion

        #endregion

        /// <summary>
        /// Forwards the per-core ratio limits together with the cached m_CoreNo.
        /// </summary>
        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            this.Class_MSICPUService.setCoreCPURatiolimit(this.m_CoreNo, CurrentCoreRatio);
        }

        /// <summary>
        /// A hardware read happens only with bHWAction, a non-empty item name and no fan write in
        /// progress. Readings of 0x4444 or more are discarded and the previous m_CPUFan is kept.
        /// </summary>
        public override int getCPUFan(bool bHWAction = false)
        {
            if (!this.bsetFanControl)
            {
                if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.CPUFanCTL, 0) != "")
                {
                    #region hardware
                    int rSpeed = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC2);
                    if (rSpeed < 0x4444)
                        m_CPUFan = rSpeed;
                    #endregion
                }
            }
            return m_CPUFan;
        }
        /// <summary>
        /// Same rules as getCPUFan for the second CPU fan cache.
        /// </summary>
        public override int getCPUFan2(bool bHWAction = false)
        {
            if (!this.bsetFanControl)
            {
                if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.CPUFan2CTL, 0) != "")
                {
                    #region hardware
                    int rSpeed = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
                    if(rSpeed < 0x4444)
                        m_CPUFan2 = rSpeed;
                    #endregion
                }
            }
            return m_CPUFan2;
        }
        /// <summary>
        /// Same rules as getCPUFan for the first system fan cache.
        /// </summary>
        public override int getSYSFan1(bool bHWAction = false)
        {
            if (!this.bsetFanControl)
            {
                if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.SYSFan1CTL, 0) != "")
                {
                    #region hardware
                    int rSpeed = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
                    if (rSpeed < 0x4444)
                        m_SYSFan1 = rSpeed;
                    #endregion
                }
            }
            return m_SYSFan1;
        }
        /// <summary>
        /// Same rules as getCPUFan, reading the speed at 0xC8.
        /// </summary>
        public override int getSYSFan2(bool bHWAction = false)
        {
            if (!this.bsetFanControl)
            {
                if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.SYSFan2CTL, 0) != "")
                {
                    #region hardware
                    int rSpeed = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC8);
                    if (rSpeed < 0x4444)
                        m_SYSFan2 = rSpeed;
                    #endregion
                }
            }
            return m_SYSFan2;
        }
        /// <summary>
        /// Same rules as getCPUFan, reading the speed at 0xC4.
        /// </summary>
        public override int getSYSFan3(bool bHWAction = false)
        {
            if (!this.bsetFanControl)
            {
                if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.SYSFan3CTL, 0) != "")
                {
                    #region hardware
                    int rSpeed = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC4);
                    if (rSpeed < 0x4444)
                        m_SYSFan3 = rSpeed;
                    #endregion
                }
            }
            return m_SYSFan3;
        }
        /// <summary>
        /// Does not wait on bsetFanControl. The raw reading is stored as is and filtered on return
        /// instead: above 0x4444 gives 0, while exactly 0x4444 is returned.
        /// </summary>
        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.SYSFan4CTL, 0) != "")
            {
                #region hardware
                m_SYSFan4 = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
                #endregion
            }
            return m_SYSFan4 > 0x4444 ? 0 : m_SYSFan4;
        }
        public override int getSYSFan5(bool bHWAction = false)
        {
            #region hardware
            // Always stores and returns 0.
            return m_SYSFan5 = 0;
            #endregion
        }
        #region vol
        /// <summary>
        /// Returns the item's value divided by VOLT_UNIT and passes its table position out through
        /// pos1. The cached m_ value is returned when no hardware read happens. Mailbox items are
        /// snapped to the nearest table entry, while SMBus items are looked up by their raw code.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // pos1 starts at 0, so calls without a hardware read, and items not handled here,
            // report position 0.
            pos1 = 0;
            float ret = 0;
            byte rdata = 0;
            int level = 0;
            double rFSB = 0;
  
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPU_CLOCK:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.GPU_CLOCK, 0) != "")
                    {
                        level = 0;
                        #region hardware
                        level = Class_PELRAVELCommService.readMemory(0xFED15949);
                        // A clock of 0 is replaced with 100 so the frequency is never computed
                        // from a zero clock.
                        rFSB = (getCPUClock(true) == 0) ? 100 : getCPUClock();
                        m_GPUFrequency = level * (float)(rFSB / 2) * 100000;
                        #endregion
                    }
                    ret = m_GPUFrequency;
                    break;
                case (int)SYSTEMINFOR.GPURatio:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.GPU_CLOCK, 0) != "")
                    {
                        level = 0;
                        #region hardware
                        level = Class_PELRAVELCommService.readMemory(0xFED15949);
                        #endregion
                        // IndexOf gives -1 when the level read is not in vt.GPURatio.
                        pos1 = vt.GPURatio.IndexOf(level);
                    }
                    ret = pos1;
                    break;
                case (int)SYSTEMINFOR.RingRatio:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.RingRatio, 0) != "")
                    {
                        #region hardware
                        float rRing = getRingsetMutilper(true);
                        // Ring values 0 and 80 are mapped to -1, the "Auto" entry of vt.RingRatio.
                        float mRing = (rRing == 0 || rRing == 80) ? (-1) : rRing;
                        #endregion

                        pos1 = vt.RingRatio.IndexOf(mRing);
                    }
                    ret = pos1;
                    break;
                case (int)SYSTEMINFOR.Vol1:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.Vol1, 0) != "")
                    {
                        #region hardware
                        m_Vol1 = getSVIDOffset();
                        // Picks the entry with the smallest absolute distance to the reading
                        // through GetVoltageDiscount, then finds its position. A reading of 180040
                        // snaps to 180000 at position 600.
                        pos1 = vt.Vol1.IndexOf((int)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                        // The cache takes the snapped table value, so later cached reads match an
                        // exact entry.
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                        #endregion
                    }
                    ret = m_Vol1;
                    break;
                case (int)SYSTEMINFOR.Vol2:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.Vol2, 0) != "")
                    {
                        #region hardware
                        // A -1 from getVCoreOffset stays -1 and snaps at distance 0 to the "Auto"
                        // entry at position 0 of vt.Vol2.
                        m_Vol2 = (getVCoreVID() + getVCoreOffset());
                        pos1 = vt.Vol2.IndexOf((int)vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count)
                            m_Vol2 = vt.Vol2[pos1];
                        #endregion
                    }
                    ret = m_Vol2;
                    break;
                case (int)SYSTEMINFOR.Vol3:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.Vol3, 0) != "")
                    {
                        #region hardware
                        m_Vol3 = getRingOffset();
                        pos1 = vt.Vol3.IndexOf((int)vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count)
                            m_Vol3 = vt.Vol3[pos1];
                        #endregion
                    }
                    ret = m_Vol3;
                    break;
                case (int)SYSTEMINFOR.Vol4:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.Vol4, 0) != "")
                    {
                        #region hardware
                        rdata = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 1));
                        // 0x40 is the one code between 0x00..0x3F and 0x41..0x50 that no SMBus
                        // table contains, so it is read as code 0.
                        if (rdata == 0x40)
                            rdata = 0;
                        // An unknown code gives pos1 = -1 and leaves m_Vol4 unchanged.
                        pos1 = vt.Vol4ToSMBVal.IndexOf((int)rdata);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                        #endregion
                    }
                    ret = m_Vol4;
                    break;
                case (int)SYSTEMINFOR.Vol5:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.Vol5, 0) != "")
                    {
                        #region hardware
                        rdata = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 2));
                        if (rdata == 0x40)
                            rdata = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf((int)rdata);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                        #endregion
                    }
                    ret = m_Vol5;
                    break;
                case (int)SYSTEMINFOR.Vol6:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.Vol6, 0) != "")
                    {
                        #region hardware
                        // vt.Vol6ToSMBVal holds 0x50 down to 0x41, then 0x00..0x3F. The lookup
                        // therefore works for both ranges, with 0x40 folded to 0 as above.
                        rdata = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 1));
                        if (rdata == 0x40)
                            rdata = 0;
                        pos1 = vt.Vol6ToSMBVal.IndexOf((int)rdata);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                        #endregion
                    }
                    ret = m_Vol6;
                    break;
                case (int)SYSTEMINFOR.Ref_Vol1:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.Ref_Vol1, 0) != "")
                    {
                        #region hardware
                        // Ref_Vol1..4 read different bus/register pairs but all look up the shared
                        // DDRRef code list.
                        rdata = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 2));
                        if (rdata == 0x40)
                            rdata = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)rdata);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                        #endregion
                    }
                    ret = m_RefVol1;
                    break;
                case (int)SYSTEMINFOR.Ref_Vol2:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.Ref_Vol2, 0) != "")
                    {
                        #region hardware
                        rdata = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 3));
                        if (rdata == 0x40)
                            rdata = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)rdata);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol2 = vt.DDRRef[pos1];
                        #endregion
                    }
                    ret = m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.Ref_Vol3:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.Ref_Vol3, 0) != "")
                    {
                        #region hardware
                        rdata = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 1));
                        if (rdata == 0x40)
                            rdata = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)rdata);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol3 = vt.DDRRef[pos1];
                        #endregion
                    }
                    ret = m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.Ref_Vol4:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.Ref_Vol4, 0) != "")
                    {
                        #region hardware
                        rdata = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 2));
                        if (rdata == 0x40)
                            rdata = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)rdata);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol4 = vt.DDRRef[pos1];
                        #endregion
                    }
                    ret = m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.Ref_Vol5:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.Ref_Vol5, 0) != "")
                    {
                        #region hardware
                        // Ref_Vol5 is read through getGTOffset and snapped to vt.DDRRef5 like the
                        // mailbox voltages above, so -1 lands on its "Auto" entry.
                        m_RefVol5 = getGTOffset();
                        pos1 = vt.DDRRef5.IndexOf((int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];
                        #endregion
                    }
                    ret = m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.Ref_Vol6:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.Ref_Vol6, 0) != "")
                    {
                        #region hardware
                        rdata = Convert.ToByte(Class_MSISMBService.ByteRead(0xFF, 0xFF));
                        if (rdata == 0x40)
                            rdata = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)rdata);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol6 = vt.DDRRef[pos1];
                        #endregion
                    }
                    ret = m_RefVol6;
                    break;
                case (int)SYSTEMINFOR.VolOffset1:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VolOffset1, 0) != "")
                    {
                        #region hardware
                        // The offset items map to getVolOffset indexes 0, 2, 1, 3, 4, 5 for
                        // VolOffset1..6. setVol uses the same mapping, so both must change
                        // together.
                        m_VolOffset1 = this.getVolOffset(0);
                        // An exact IndexOf with no snapping: an offset that is not a multiple of
                        // 500 in the table gives pos1 = -1.
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                        #endregion
                    }
                    ret = m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.VolOffset2:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VolOffset2, 0) != "")
                    {
                        #region hardware
                        m_VolOffset2 = this.getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                        #endregion
                    }
                    ret = m_VolOffset2;
                    break;
                case (int)SYSTEMINFOR.VolOffset3:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VolOffset3, 0) != "")
                    {
                        #region hardware
                        m_VolOffset3 = this.getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                        #endregion
                    }
                    ret = m_VolOffset3;
                    break;
                case (int)SYSTEMINFOR.VolOffset4:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VolOffset4, 0) != "")
                    {
                        #region hardware
                        m_VolOffset4 = this.getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                        #endregion
                    }
                    ret = m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.VolOffset5:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VolOffset5, 0) != "")
                    {
                        #region hardware
                        m_VolOffset5 = this.getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                        #endregion
                    }
                    ret = m_VolOffset5;
                    break;
                case (int)SYSTEMINFOR.VolOffset6:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VolOffset6, 0) != "")
                    {
                        #region hardware
                        m_VolOffset6 = this.getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                        #endregion
                    }
                    ret = m_VolOffset6;
                    break;
                    #region Sensor Volt
                case (int)SYSTEMINFOR.CPU_VccIO:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.CPU_VccIO, 0) != "")
                    {
                        #region hardware
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                        #endregion
                    }
                    // The raw reading times 100, divided by VOLT_UNIT at the end, so a raw 1050 is
                    // returned as 1.05.
                    ret = m_HWVol1 * 100;
                    break;
                case (int)SYSTEMINFOR.Power_DRAM:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.Power_DRAM, 0) != "")
                    {
                        int i = 0;
                        // Reads until the value is positive, at most seven times. The reads run
                        // for i = 0..6 and the loop stops after the read where i exceeds 5, even
                        // if that value is still 0.
                        do
                        {
                            #region hardware
                            // The doubling scales the raw reading: a raw 675 is returned as
                            // 675*2*100/100000 = 1.35.
                            m_HWVol2 = (Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D)) * 2;
                            #endregion
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol2 <= 0);
                    }
                    ret = m_HWVol2 * 100;
                    break;
                case (int)SYSTEMINFOR.CPU_IO:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.CPU_IO, 0) != "")
                    {
                        int i = 0;
                        do
                        {
                            #region hardware
                            m_HWVol3 = (Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C));
                            #endregion
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol3 <= 0);
                    }
                    ret = m_HWVol3 * 100;
                    break;
                case (int)SYSTEMINFOR.GT_Power:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.GT_Power, 0) != "")
                    {
                        int i = 0;
                        do
                        {
                            #region hardware
                            m_HWVol4 = (Class_PELRAVELSuperIOService.hw_GetnVolt(0x85));
                            #endregion
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol4 <= 0);
                    }
                    ret = m_HWVol4 * 100;

                    break;
                case (int)SYSTEMINFOR.PowerVin:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.PowerVin, 0) != "")
                    {
                        int i = 0;
                        do
                        {
                            #region hardware
                            // Also doubled, like Power_DRAM.
                            m_HWVol5 = (Class_PELRAVELSuperIOService.hw_GetnVolt(0x80)) * 2;
                            #endregion
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol5 <= 0);
                    }
                    ret = m_HWVol5 * 100;
                    break;
                case (int)SYSTEMINFOR.cpupll:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.cpupll, 0) != "")
                    {
                        int i = 0;
                        do
                        {
                            #region hardware
                            m_HWVol6 = (Class_PELRAVELSuperIOService.hw_GetnVolt(0x8E));
                            #endregion
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol6 <= 0);
                    }
                    ret = m_HWVol6 * 100;
                    break;
                case (int)SYSTEMINFOR.HD_VCCIN:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.HD_VCCIN, 0) != "")
                    {
                        int i = 0;
                        do
                        {
                            #region hardware                          
                            m_HWVol7 = (Class_PELRAVELSuperIOService.hw_GetnVolt(0x86));
                            #endregion
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol7 <= 0);
                    }
                    ret = m_HWVol7 * 100;

                    break;
                    #endregion
            }
            // The single division for every case. Items that stored table units or scaled raw
            // readings both end up in volts here.
            return ret / VOLT_UNIT;
        }

        /// <summary>
        /// Returns the table position of the default value for an item as a double, or -1 when the
        /// value is not in the table or the item is not handled.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double index = (-1);
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RingRatio:
                    #region RingRatio
                    float ratio = 0;
                    ratio = getDefaultRingMutilper();
                    // Default ring ratios 0 and 80 mean "Auto", which is position 0.
                    if ((int)ratio == 0 || (int)ratio == 80)
                    {
                        index = (0);
                    }
                    else
                    {
                        index = vt.RingRatio.IndexOf((float)((int)ratio));
                    }
                    #endregion
                    break;
                case (int)SYSTEMINFOR.CPURatio:
                    #region CPURatio
                    int maxRatio = 0, minRatio = 0;
                    // The default CPU ratio position is that of the maximum non-turbo ratio
                    // reported by the CPU service.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref maxRatio, ref minRatio);
                    index = vt.Multiplier.IndexOf(maxRatio);
                    #endregion
                    break;
                case (int)SYSTEMINFOR.GPURatio:
                    if (this.SystemInfor((int)SYSTEMINFOR.GPU_CLOCK, 0) != "")
                    {
                        #region GPURatio
                        int rdata;
                        // Reads the default GPU level at a fixed address and returns its position
                        // in vt.GPURatio.
                        rdata = Class_PELRAVELCommService.readMemory(0xFED15998);
                        index = Convert.ToDouble(vt.GPURatio.IndexOf(rdata));
                        #endregion
                    }
                    break;
                case (int)SYSTEMINFOR.Vol1:
                    #region Vol1
                    // vt.Vol1 has no "Auto" entry. 180000 sits at (180000-120000)/100 = 600.
                    long vol1 = 180000;
                    if (vt.Vol1[0] < 0)
                        vol1 = -1;
                    index = (vt.Vol1.IndexOf(vol1));
                    #endregion
                    break;
                case (int)SYSTEMINFOR.Vol2:
                    #region Vol2
                    // vt.Vol2 starts with -1, so the default becomes the "Auto" entry at position
                    // 0. The same holds for Vol3 and Ref_Vol5.
                    long vol2 = 120000;
                    if (vt.Vol2[0] < 0)
                        vol2 = -1;
                    index = (vt.Vol2.IndexOf(vol2));
                    #endregion
                    break;
                case (int)SYSTEMINFOR.Vol3:
                    #region Vol3
                    long vol3 = 120000;
                    if (vt.Vol3[0] < 0)
                        vol3 = -1;
                    index = (vt.Vol3.IndexOf(vol3));
                    #endregion
                    break;
                case (int)SYSTEMINFOR.Vol4:
                    #region Vol4
                    // Code 0 is position 0, which is 105000. For Vol5 it is 150000, and for Vol6
                    // code 0 is at position 16, which is 150000.
                    index = (vt.Vol4ToSMBVal.IndexOf(0x0));
                    #endregion
                    break;
                case (int)SYSTEMINFOR.Vol5:
                    #region Vol5
                    index = (vt.Vol5ToSMBVal.IndexOf(0x0));
                    #endregion
                    break;
                case (int)SYSTEMINFOR.Vol6:
                    #region Vol6
                    index = (vt.Vol6ToSMBVal.IndexOf(0x0));
                    #endregion
                    break;
                case (int)SYSTEMINFOR.Ref_Vol1:
                case (int)SYSTEMINFOR.Ref_Vol2:
                case (int)SYSTEMINFOR.Ref_Vol3:
                case (int)SYSTEMINFOR.Ref_Vol4:
                case (int)SYSTEMINFOR.Ref_Vol6:
                    #region RefVol
                    // Code 0 sits at position 63 of DDRRefToSMBVal, which is 75000.
                    index = (vt.DDRRefToSMBVal.IndexOf(0));
                    #endregion
                    break;
                case (int)SYSTEMINFOR.Ref_Vol5:
                    #region RefVol5
                    long refvol5 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        refvol5 = -1;
                    index = (vt.DDRRef5.IndexOf(refvol5));
                    #endregion
                    break;
                case (int)SYSTEMINFOR.VolOffset1:
                case (int)SYSTEMINFOR.VolOffset2:
                case (int)SYSTEMINFOR.VolOffset3:
                case (int)SYSTEMINFOR.VolOffset4:
                case (int)SYSTEMINFOR.VolOffset5:
                case (int)SYSTEMINFOR.VolOffset6:
                    #region VolOffset
                    // Offset 0 is position 0 in every offset table, so the default is looked up in
                    // VolOffset2 for all six offset items.
                    index = (vt.VolOffset2.IndexOf(0x00000));
                    #endregion
                    break;
            }
            return index;
        }
        /// <summary>
        /// pos indexes the item's table directly and must be in range. FSB warns outside the open
        /// range 97..103. Voltages warn at or above their upper limit. Ref_Vol6 never warns.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool warning = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.CPUFSB:
                    // The comparison is strict, so 103 and 97 themselves do not warn but 104 does.
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper ||
                        vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        warning = true;
                    break;
                case (int)SYSTEMINFOR.Vol1:
                    // The comparison is >=, so 230000, at position 1100, warns.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        warning = true;
                    break;
                case (int)SYSTEMINFOR.Vol2:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        warning = true;
                    break;
                case (int)SYSTEMINFOR.Vol3:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        warning = true;
                    break;
                case (int)SYSTEMINFOR.Vol4:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        warning = true;
                    break;
                case (int)SYSTEMINFOR.Vol5:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        warning = true;
                    break;
                case (int)SYSTEMINFOR.Vol6:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        warning = true;
                    break;
                case (int)SYSTEMINFOR.Ref_Vol1:
                case (int)SYSTEMINFOR.Ref_Vol2:
                case (int)SYSTEMINFOR.Ref_Vol3:
                case (int)SYSTEMINFOR.Ref_Vol4:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        warning = true;
                    break;
                case (int)SYSTEMINFOR.Ref_Vol5:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        warning = true;
                    break;
                case (int)SYSTEMINFOR.Ref_Vol6:
                    warning = false;
                    break;
                // VolOffset1 shares VolOffset2's table and limit, and VolOffset5/6 share
                // VolOffset4's. The limits equal their own _Upper values (5000 and 20000), so the
                // outcome is the same.
                case (int)SYSTEMINFOR.VolOffset1:
                case (int)SYSTEMINFOR.VolOffset2:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        warning = true;
                    break;
                case (int)SYSTEMINFOR.VolOffset3:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        warning = true;
                    break;
                case (int)SYSTEMINFOR.VolOffset4:
                case (int)SYSTEMINFOR.VolOffset5:
                case (int)SYSTEMINFOR.VolOffset6:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        warning = true;
                    break;
            }
            return warning;
        }
        /// <summary>
        /// Sets the index range a slider can use before warning, from the table entry nearest each
        /// limit. When a lookup fails, voltages fall back to index 0 while FSB and offsets fall
        /// back to the last index.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            int warninglevel;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.CPUFSB:
                    // FSB needs exact entries 97 and 103. Without them the range becomes
                    // 0..Count-1.
                    minIndex = (vt.FSB.IndexOf((float)(int)VOLTAGE_THRESHOLD.FSB_Lower) > (-1)) ? vt.FSB.IndexOf((float)(int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = (vt.FSB.IndexOf((float)(int)VOLTAGE_THRESHOLD.FSB_Upper) > (-1)) ? vt.FSB.IndexOf((float)(int)VOLTAGE_THRESHOLD.FSB_Upper) : (vt.FSB.Count - 1);
                    break;
                case (int)SYSTEMINFOR.Vol1:
                    // Vol1_Upper 230000 is an exact entry, so maxIndex = 1100. For Vol2, 130000
                    // sits at 1 + 500 = 501 because of the leading "Auto".
                    warninglevel = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                    maxIndex = (vt.Vol1.IndexOf(warninglevel) > (-1)) ? vt.Vol1.IndexOf(warninglevel) : 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Vol2:
                    warninglevel = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    maxIndex = (vt.Vol2.IndexOf(warninglevel) > (-1)) ? vt.Vol2.IndexOf(warninglevel) : 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Vol3:
                    warninglevel = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    maxIndex = (vt.Vol3.IndexOf(warninglevel) > (-1)) ? vt.Vol3.IndexOf(warninglevel) : 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Vol4:
                    warninglevel = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    maxIndex = (vt.Vol4.IndexOf(warninglevel) > (-1)) ? vt.Vol4.IndexOf(warninglevel) : 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Vol5:
                    warninglevel = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    maxIndex = (vt.Vol5.IndexOf(warninglevel) > (-1)) ? vt.Vol5.IndexOf(warninglevel) : 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Vol6:
                    warninglevel = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    maxIndex = (vt.Vol6.IndexOf(warninglevel) > (-1)) ? vt.Vol6.IndexOf(warninglevel) : 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Ref_Vol1:
                case (int)SYSTEMINFOR.Ref_Vol2:
                case (int)SYSTEMINFOR.Ref_Vol3:
                case (int)SYSTEMINFOR.Ref_Vol4:
                    // RefVol_Upper 80000 is the second entry of the upper DDRRef segment, after
                    // the 64 entries of the lower one, so maxIndex = 65.
                    warninglevel = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    maxIndex = (vt.DDRRef.IndexOf(warninglevel) > (-1)) ? vt.DDRRef.IndexOf(warninglevel) : 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Ref_Vol5:
                    warninglevel = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    maxIndex = (vt.DDRRef5.IndexOf(warninglevel) > (-1)) ? vt.DDRRef5.IndexOf(warninglevel) : 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VolOffset1:
                case (int)SYSTEMINFOR.VolOffset2:
                    warninglevel = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                    maxIndex = (vt.VolOffset1.IndexOf(warninglevel) > (-1)) ? vt.VolOffset1.IndexOf(warninglevel) : vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VolOffset3:
                    warninglevel = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    maxIndex = (vt.VolOffset3.IndexOf(warninglevel) > (-1)) ? vt.VolOffset3.IndexOf(warninglevel) : vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VolOffset4:
                case (int)SYSTEMINFOR.VolOffset5:
                case (int)SYSTEMINFOR.VolOffset6:
                    warninglevel = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    maxIndex = (vt.VolOffset4.IndexOf(warninglevel) > (-1)) ? vt.VolOffset4.IndexOf(warninglevel) : vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
            }
        }
        /// <summary>
        /// Absolute difference of the two values, computed as the square root of the square after
        /// both are cast to int. 180000 against 179950 gives 50. With OrderBy, ties keep list
        /// order, so the earlier entry wins.
        /// </summary>
        private int GetVoltageDiscount(long a, long b)
        {
            int tmp = (int)a - (int)b;
            double pow = Math.Pow(tmp, 2);
            double sqrt = Math.Sqrt(pow);
            return (int)sqrt;
        }
        #endregion
        #region sensor volt
        /// <summary>
        /// A single read with no retry, scaled by 1/1000.
        /// </summary>
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B) / 1000f;
            return m_GPUSensorVolt;
        }
        /// <summary>
        /// Up to seven reads until the value is positive, scaled by 1/1000.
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
        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    // Doubled after scaling: a raw 1650 gives 3.3.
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
        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    // Multiplied by 5 after scaling: a raw 1000 gives 5.0.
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
        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    // Multiplied by 11 after scaling: a raw 1100 gives 12.1.
                    m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x84) / 1000f * 11;
                    if (i > 5)
                    {
                        break;
                    }
                    i++;
                } while (m_12SensorVolt <= 0);
            }
            return m_12SensorVolt;
        }
        #endregion
        #region extra
        #region table
        /// <summary>
        /// Positions and codes match one to one: code i gives 120000 + i*184000/1840 = 120000 +
        /// 100*i. That is 1841 entries from 120000 to 304000, so position 600 is 180000.
        /// </summary>
        private void buildVolTable1()
        {
            for (int i = 0x0; i <= 0x730; i++)
            {
                this.vt.Vol1ToSMBVal.Add(i);
                this.vt.Vol1.Add(120000 + (Math.Abs((i * (304000 - 120000) / 0x730))));
            }

        }
        /// <summary>
        /// Position 0 is the "Auto" pair (-1, -1), then codes 0..1300 give 80000 + 100*i up to
        /// 210000. A value's position is therefore its code plus 1.
        /// </summary>
        private void buildVolTable2()
        {
            long maxint= 0x514,maxvol = 210000;
            vt.Vol2.Add(-1); vt.Vol2ToSMBVal.Add(-1);
            for (int i = 0x0; i <= maxint; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(80000 + (Math.Abs((i * (maxvol - 80000) / maxint))));
            }
        }
        /// <summary>
        /// Same layout as buildVolTable2.
        /// </summary>
        private void buildVolTable3()
        {
            long maxint = 0x514, maxvol = 210000;
            vt.Vol3.Add(-1); vt.Vol3ToSMBVal.Add(-1);
            for (int i = 0x0; i <= maxint; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(80000 + (Math.Abs((i * (maxvol - 80000) / maxint))));
            }
        }
        /// <summary>
        /// 64 entries: code i gives 105000 + 1000*i, from 105000 to 168000.
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 0x0; i <= 0x3F; i++)
            {
                this.vt.Vol4ToSMBVal.Add((int)((byte)i));
                this.vt.Vol4.Add(105000 + (1000 * i));
            }
        }
        /// <summary>
        /// 64 entries: code i gives 150000 + 1000*i, from 150000 to 213000.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 0x0; i <= 0x3F; i++)
            {                            
                this.vt.Vol5ToSMBVal.Add((int)((byte)i));
                this.vt.Vol5.Add(150000 + (1000 * i));
            }
        }
        /// <summary>
        /// First segment: codes 0x50 down to 0x41 give 30000 + |i-80|*112500/15, from 30000 up to
        /// 142500 in steps of 7500 (16 entries).
        /// </summary>
        private void buildVolTable6()
        {
            long x1 = 30000, x2 = 142500, y1 = 0x50, y2 = 0x41;
            for (int i = 0x50; i >= 0x41; i--)
            {
                this.vt.Vol6ToSMBVal.Add(i);
                this.vt.Vol6.Add(x1 + Math.Abs((i - y1) * (x2 - x1) / (y2 - y1)));
            }
            // Second segment: codes 0..0x3F give 150000 + 1500*i, up to 244500. The voltages
            // ascend across both segments, while the codes do not.
            x1 = 150000; x2 = 244500; y1 = 0x0; y2 = 0x3F;
            for (int i = 0x0; i <= 0x3F; i++)
            {
                this.vt.Vol6ToSMBVal.Add(i);
                this.vt.Vol6.Add(x1 + Math.Abs((i - y1) * (x2 - x1) / (y2 - y1)));
            }
        }
        /// <summary>
        /// 991 entries: code i gives 500*i, from 0 to 495000, so a table value's position is value
        /// / 500. The other five offset tables are built the same way.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0x0; i <= 0x3DE; i++)
            {
                this.vt.VolOffset1ToSMBVal.Add(i);
                this.vt.VolOffset1.Add((i * 500));
            }
        }
        private void buildVolOffsetTable2()
        {
            for (int i = 0x0; i <= 0x3DE; i++)
            {
                this.vt.VolOffset2ToSMBVal.Add(i);
                this.vt.VolOffset2.Add((i * 500));
            }
        }
        private void buildVolOffsetTable3()
        {
            for (int i = 0x0; i <= 0x3DE; i++)
            {
                this.vt.VolOffset3ToSMBVal.Add(i);
                this.vt.VolOffset3.Add((i * 500));
            }
        }
        private void buildVolOffsetTable4()
        {
            for (int i = 0x0; i <= 0x3DE; i++)
            {
                this.vt.VolOffset4ToSMBVal.Add(i);
                this.vt.VolOffset4.Add((i * 500));
            }
        }
        private void buildVolOffsetTable5()
        {
            for (int i = 0x0; i <= 0x3DE; i++)
            {
                this.vt.VolOffset5ToSMBVal.Add(i);
                this.vt.VolOffset5.Add((i * 500));
            }
        }
        private void buildVolOffsetTable6()
        {
            for (int i = 0x0; i <= 0x3DE; i++)
            {
                this.vt.VolOffset6ToSMBVal.Add(i);
                this.vt.VolOffset6.Add((i * 500));
            }
        }
        /// <summary>
        /// Called concurrently from the constructor's Parallel.For. Each case appends to the lists
        /// for its item. The GPU, ring and CPU ratio lists are filled only when empty, while the
        /// FSB list is rebuilt without that check.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPURatio:
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.CPU_PLL:
                    this.vt.PLLOverride.Add("Auto");
                    this.vt.PLLOverride.Add("Disabled");
                    this.vt.PLLOverride.Add("Enabled");
                    break;
                case (int)SYSTEMINFOR.RingRatio:
                    if (vt.RingRatio.Count == 0) 
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.CPURatio:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.CPUFSB:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                // Each voltage table is built only when SystemInfor gives the item a name. With
                // the names given here, Vol3, the Ref_Vol items and the offsets stay empty.
                case (int)SYSTEMINFOR.Vol1:
                    if(SystemInfor((int)SYSTEMINFOR.Vol1,0) != "")
                        this.buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.Vol2:
                    if (SystemInfor((int)SYSTEMINFOR.Vol2, 0) != "")
                        this.buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.Vol3:
                    if (SystemInfor((int)SYSTEMINFOR.Vol3, 0) != "")
                        this.buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.Vol4:
                    if (SystemInfor((int)SYSTEMINFOR.Vol4, 0) != "")
                        this.buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.Vol5:
                    if (SystemInfor((int)SYSTEMINFOR.Vol5, 0) != "")
                        this.buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.Vol6:
                    if (SystemInfor((int)SYSTEMINFOR.Vol6, 0) != "")
                        this.buildVolTable6();
                    break;
                // The one DDRRef table serves Ref_Vol1..4 and Ref_Vol6, so only Ref_Vol1 builds
                // it.
                case (int)SYSTEMINFOR.Ref_Vol1:
                    if (SystemInfor((int)SYSTEMINFOR.Ref_Vol1, 0) != "")
                        this.buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.Ref_Vol5:
                    if (SystemInfor((int)SYSTEMINFOR.Ref_Vol5, 0) != "")
                        this.buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.VolOffset1:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset1, 0) != "")
                        this.buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.VolOffset2:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset2, 0) != "")
                        this.buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.VolOffset3:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset3, 0) != "")
                        this.buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.VolOffset4:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset4, 0) != "")
                        this.buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.VolOffset5:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset5, 0) != "")
                        this.buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.VolOffset6:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset6, 0) != "")
                        this.buildVolOffsetTable6();
                    break;
                case (int)SYSTEMINFOR.Phase1:
                    this.csPhase1.Add("Auto");
                    this.csPhase1.Add("Disable");
                    break;
                case (int)SYSTEMINFOR.Phase2:
                    this.csPhase2To6.Add("Auto");
                    this.csPhase2To6.Add("Disable");
                    break;
                case (int)SYSTEMINFOR.CPUFanSP:
                    string szCPUFanTrip;
                    // Fifty labels: i = 1 gives "100 rpm" and i = 50 gives "5000 rpm".
                    for (int i = 1; i <= 50; ++i)
                    {
                        szCPUFanTrip = ((i * 100).ToString()) + " rpm";
                        this.csFanThreshold.Add(szCPUFanTrip);
                    }                 
                    break;
                case (int)SYSTEMINFOR.CPUFanCTL:
                case (int)SYSTEMINFOR.CPUFan2CTL:
                    // The order 100, 75, 50, 25 matches setFanControl's pos 0..3.
                    this.csFanCtl.Add("100");
                    this.csFanCtl.Add("75");
                    this.csFanCtl.Add("50");
                    this.csFanCtl.Add("25");
                    break;      
            }
        }

        /// <summary>
        /// First segment: codes 0x3F down to 0 give 43500 + (63-i)*500, from 43500 to 75000. Second
        /// segment: codes 0x41..0x50 give 77500 + 2500*(i-65), up to 115000. The voltages ascend,
        /// and code 0 sits at position 63.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 0x3f; i >= 0x0; i--)
            {
                this.vt.DDRRefToSMBVal.Add((int)((byte)i));
                this.vt.DDRRef.Add(43500 + (Math.Abs((i - 0x3f) * (75000 - 43500) / (0x0 - 0x3f))));
            }
            for (int i = 0x41; i <= 0x50; i++)
            {
                this.vt.DDRRefToSMBVal.Add((int)((byte)i));
                this.vt.DDRRef.Add(77500 + (Math.Abs((i - 0x41) * (115000 - 77500) / (0x50 - 0x41))));
            }
        }
        /// <summary>
        /// Same layout as buildVolTable2: "Auto" at position 0, then 80000..210000 in steps of 100.
        /// </summary>
        private void buildRefVolTable5()
        {
            long maxint = 0x514, maxvol = 210000;
            vt.DDRRef5.Add(-1); vt.DDRRef5ToSMBVal.Add(-1);
            for (int i = 0x0; i <= maxint; i++)
            {
                vt.DDRRef5ToSMBVal.Add(i);
                vt.DDRRef5.Add(80000 + (Math.Abs((i * (maxvol - 80000) / maxint))));
            }
        }
        #endregion

        #region fan control
        public override int getIndexFromMBTable(int Type, byte result)
        {
            return 0;
        }

        /// <summary>
        /// Waits while a fan write is in progress, then asks the Super I/O service for the control
        /// value of the requested fan. Unknown fans return 0 and leave CPUFanSpeed untouched.
        /// </summary>
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            while (this.bsetFanControl)
            {
                // Joining the current thread with a timeout blocks for 50 ms each turn, so the
                // loop polls the flag every 50 ms.
                Thread.CurrentThread.Join(50);
            }
            int rValue = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPUFanCTL:
                    rValue = Class_PELRAVELSuperIOService.hw_getnFanControl(0x3, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.CPUFan2CTL:
                    rValue = Class_PELRAVELSuperIOService.hw_getnFanControl(0x1, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSFan1CTL:
                    rValue = Class_PELRAVELSuperIOService.hw_getnFanControl(0x1, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSFan2CTL:
                    rValue = Class_PELRAVELSuperIOService.hw_getnFanControl(0x15, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSFan3CTL:
                    rValue = Class_PELRAVELSuperIOService.hw_getnFanControl(0x11, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSFan4CTL:
                    rValue = Class_PELRAVELSuperIOService.hw_getnFanControl(0x1, ref CPUFanSpeed);
                    break;
            }
            return rValue;
        }

        /// <summary>
        /// Reads stored defaults only, never hardware. The indexes 0x2D..0x31 lie past the four
        /// nine-entry fan banks in DefaultValue. CPUFanSpeed is not written.
        /// </summary>
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int rValue = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPUFanCTL:
                    rValue = DefaultValue[0x2E];
                    break;
                case (int)SYSTEMINFOR.CPUFan2CTL:
                    rValue = DefaultValue[0x2D];
                    break;
                case (int)SYSTEMINFOR.SYSFan1CTL:
                    rValue = DefaultValue[0x2D];
                    break;
                case (int)SYSTEMINFOR.SYSFan2CTL:
                    rValue = DefaultValue[0x31];
                    break;
                case (int)SYSTEMINFOR.SYSFan3CTL:
                    rValue = DefaultValue[0x2F];
                    break;
                case (int)SYSTEMINFOR.SYSFan4CTL:
                    rValue = DefaultValue[0x2D];
                    break;
            }
            return rValue;
        }

        /// <summary>
        /// Maps pos to a duty percentage and a byte of about that share of 255: 0xFF = 100%, 0xBF =
        /// 191 ≈ 75%, 0x7F = 127 ≈ 50%, 0x3F = 63 ≈ 25%. Any other pos is treated as 50%. The bytes
        /// are then written to the fan's bank while bsetFanControl is raised.
        /// </summary>
        public override void setFanControl(int Fan, int pos)
        {
            this.bsetFanControl = true;
        
            int iSpeed = 0,Flag = 0;
            switch (pos)
            {
                case 0x0://Full On
                    iSpeed = 100;
                    Flag = 0xFF;
                    break;
                case 0x1://0.75
                    iSpeed = 75;
                    Flag = 0xBF;
                    break;
                case 0x2://0.50
                    iSpeed = 50;
                    Flag = 0x7F;
                    break;
                case 0x3://0.25
                    iSpeed = 25;
                    Flag = 0x3F;
                    break;
                default:
                    iSpeed = 50;
                    Flag = 0x7F;
                    break;
            }
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPUFanCTL:
                    // Each fan is written in the same order: mode register 0x02, then 0x35, 0x36
                    // and the duty byte in 0x37, then the temperature curve. The CPU banks use
                    // 0x42 and 0x79 where the system fans use 0x40 and 0x77.
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x36, 0x1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x37, (byte)Flag);
                    // The same iSpeed is passed as both speeds, with all three temperature points
                    // at 0x20.
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x02, iSpeed, iSpeed, 0x20, 0x20, 0x20, 0x79);
                    break;
                case (int)SYSTEMINFOR.CPUFan2CTL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x36, 0x1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x37, (byte)Flag);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01, iSpeed, iSpeed, 0x20, 0x20, 0x20, 0x79);
                    break;
                case (int)SYSTEMINFOR.SYSFan1CTL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x36, 0x1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x37, (byte)Flag);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01, iSpeed, iSpeed, 0x20, 0x20, 0x20, 0x77);
                    break;
                   case (int)SYSTEMINFOR.SYSFan2CTL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x36, 0x1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x37, (byte)Flag);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x09, iSpeed, iSpeed, 0x20, 0x20, 0x20, 0x77);
                    break;
                case (int)SYSTEMINFOR.SYSFan3CTL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x36, 0x1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x37, (byte)Flag);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x03, iSpeed, iSpeed, 0x20, 0x20, 0x20, 0x77);
                    break;
                 case (int)SYSTEMINFOR.SYSFan4CTL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x36, 0x1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x37, (byte)Flag);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01, iSpeed, iSpeed, 0x20, 0x20, 0x20, 0x77);
                    break;
            }
            // Cleared only after every register for the fan is written. Waiting readers resume
            // from here.
            this.bsetFanControl = false;
        }

        /// <summary>
        /// pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as
        /// setFanControl and csFanCtl.
        /// </summary>
        public override string FanControlPosToValue(int pos)
        {
            // pos is not range-checked: pos 4 gives "0 %" and pos 5 gives "-25 %".
            string szTemp = "";
            int i = 100 - (pos * 25);
            szTemp = string.Format("{0}", i);
            szTemp += " %";
            return szTemp;
        }

        /// <summary>
        /// Waits for any fan write to finish, then reads the live registers of the fan's bank: duty
        /// bytes 0x27 and 0x2A as percentages and temperature bytes 0x22 and 0x24 as they are.
        /// </summary>
        public override void getFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            while (this.bsetFanControl)
            {
                Thread.CurrentThread.Join(50);
            }
            byte rdata = 0;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPUFanCTL:

                    rdata = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x27);
                    // Converts 0..255 to a rounded percentage: 191 gives 749.0+5 = 754, divided by
                    // 10 and truncated = 75. 255 gives 100.
                    MinSpeed = (int)(((float)rdata / 255 * 1000 + 5) / 10);
                    rdata = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x2A);
                    MaxSpeed = (int)(((float)rdata / 255 * 1000 + 5) / 10);

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x22);

                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x24);
                    break;
                case (int)SYSTEMINFOR.CPUFan2CTL:
                    rdata = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x27);
                    MinSpeed = (int)(((float)rdata / 255 * 1000 + 5) / 10);
                    rdata = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x2A);
                    MaxSpeed = (int)(((float)rdata / 255 * 1000 + 5) / 10);

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x22);

                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
                    break;
                case (int)SYSTEMINFOR.SYSFan1CTL:
                    rdata = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x27);
                    MinSpeed = (int)(((float)rdata / 255 * 1000 + 5) / 10);
                    rdata = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x2A);
                    MaxSpeed = (int)(((float)rdata / 255 * 1000 + 5) / 10);

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x22);

                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
                    break;
                case (int)SYSTEMINFOR.SYSFan2CTL:
                    rdata = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x27);
                    MinSpeed = (int)(((float)rdata / 255 * 1000 + 5) / 10);
                    rdata = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x2A);
                    MaxSpeed = (int)(((float)rdata / 255 * 1000 + 5) / 10);

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x22);

                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x24);
                    break;
                case (int)SYSTEMINFOR.SYSFan3CTL:
                    rdata = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x27);
                    MinSpeed = (int)(((float)rdata / 255 * 1000 + 5) / 10);
                    rdata = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x2A);
                    MaxSpeed = (int)(((float)rdata / 255 * 1000 + 5) / 10);

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x22);

                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x24);
                    break;
                case (int)SYSTEMINFOR.SYSFan4CTL:
                    rdata = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x27);
                    MinSpeed = (int)(((float)rdata / 255 * 1000 + 5) / 10);
                    rdata = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x2A);
                    MaxSpeed = (int)(((float)rdata / 255 * 1000 + 5) / 10);

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x22);

                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
                    break;
            }
        }

        /// <summary>
        /// Forwards to hw_getnAutoFan for the fan's bank (2, 1, 9 or 3). Unknown fans leave both
        /// refs unchanged.
        /// </summary>
        public override void getAutoFan(int FanControl, ref int MinSpeed, ref int MaxSpeed)
        {
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPUFanCTL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x02, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.CPUFan2CTL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x01, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSFan1CTL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x01, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSFan2CTL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x09, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSFan3CTL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x03, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSFan4CTL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x01, ref MinSpeed, ref MaxSpeed);
                    break;
            }    
        }

        /// <summary>
        /// Reads the same four values as getFanTempControl from DefaultValue instead of hardware.
        /// Bank base + 1 and + 4 are the duties, converted to percent the same way, and + 6 and + 8
        /// are the temperatures.
        /// </summary>
        public override void getDefaultFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            byte rdata = 0;
            switch (FanControl)
            {                                         
                case (int)SYSTEMINFOR.CPUFanCTL:
                    rdata = (byte)this.DefaultValue[0xA];
                    MinSpeed = (int)(((float)rdata / 255 * 1000 + 5) / 10);
                    rdata = (byte)this.DefaultValue[0xD];
                    MaxSpeed = (int)(((float)rdata / 255 * 1000 + 5) / 10);

                    LowTemp = (byte)this.DefaultValue[0xF];
                    HighTemp = (byte)this.DefaultValue[0x11];
                    break;
                case (int)SYSTEMINFOR.CPUFan2CTL:
                    rdata = (byte)this.DefaultValue[0x1];
                    MinSpeed = (int)(((float)rdata / 255 * 1000 + 5) / 10);
                    rdata = (byte)this.DefaultValue[0x4];
                    MaxSpeed = (int)(((float)rdata / 255 * 1000 + 5) / 10);

                    LowTemp = (byte)this.DefaultValue[0x6];
                    HighTemp = (byte)this.DefaultValue[0x8];
                    break;
                case (int)SYSTEMINFOR.SYSFan1CTL:
                    rdata = (byte)this.DefaultValue[0x1];
                    MinSpeed = (int)(((float)rdata / 255 * 1000 + 5) / 10);
                    rdata = (byte)this.DefaultValue[0x4];
                    MaxSpeed = (int)(((float)rdata / 255 * 1000 + 5) / 10);

                    LowTemp = (byte)this.DefaultValue[0x6];
                    HighTemp = (byte)this.DefaultValue[0x8];
                    break;
                case (int)SYSTEMINFOR.SYSFan2CTL:
                    rdata = (byte)this.DefaultValue[0x25];
                    MinSpeed = (int)(((float)rdata / 255 * 1000 + 5) / 10);
                    rdata = (byte)this.DefaultValue[0x28];
                    MaxSpeed = (int)(((float)rdata / 255 * 1000 + 5) / 10);

                    LowTemp = (byte)this.DefaultValue[0x2A];
                    HighTemp = (byte)this.DefaultValue[0x2C];
                    break;
                case (int)SYSTEMINFOR.SYSFan3CTL:
                    rdata = (byte)this.DefaultValue[0x13];
                    MinSpeed = (int)(((float)rdata / 255 * 1000 + 5) / 10);
                    rdata = (byte)this.DefaultValue[0x16];
                    MaxSpeed = (int)(((float)rdata / 255 * 1000 + 5) / 10);

                    LowTemp = (byte)this.DefaultValue[0x18];
                    HighTemp = (byte)this.DefaultValue[0x1A];
                    break;
                case (int)SYSTEMINFOR.SYSFan4CTL:
                    rdata = (byte)this.DefaultValue[0x1];
                    MinSpeed = (int)(((float)rdata / 255 * 1000 + 5) / 10);
                    rdata = (byte)this.DefaultValue[0x4];
                    MaxSpeed = (int)(((float)rdata / 255 * 1000 + 5) / 10);

                    LowTemp = (byte)this.DefaultValue[0x6];
                    HighTemp = (byte)this.DefaultValue[0x8];
                    break;
            }
        }


        /// <summary>
        /// Writes a temperature curve for one fan with bsetFanControl raised. LowTemp is passed for
        /// both of the first two temperature points.
        /// </summary>
        public override void setFanTempControl(int FanControl, int MinSpeed, int MaxSpeed, int LowTemp, int HighTemp, bool HW2 = false)
        {
            this.bsetFanControl = true;

            switch (FanControl)
            {                         
                case (int)SYSTEMINFOR.CPUFanCTL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x02, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x35, 0x65);
                    // A 150 ms pause separates the 0x35 and 0x36 writes.
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x36, 0x00);
                    break;
                case (int)SYSTEMINFOR.CPUFan2CTL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x35, 0x65);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x36, 0x00);
                    break;
                case (int)SYSTEMINFOR.SYSFan1CTL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x35, 0x65);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x36, 0x00);
                    break;
                case (int)SYSTEMINFOR.SYSFan2CTL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x09, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x35, 0x65);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x36, 0x00);
                    break;
                case (int)SYSTEMINFOR.SYSFan3CTL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x03, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x35, 0x65);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x36, 0x00);
                    break;
                case (int)SYSTEMINFOR.SYSFan4CTL:
                    // For SYSFan4CTL the mode bytes are written before the curve and without the
                    // pause.
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x35, 0x65);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x36, 0x00);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    break;
            }

            this.bsetFanControl = false;
        }

        /// <summary>
        /// setAutoFan and setAutoFanEnd forward to the Super I/O service's auto-fan calls.
        /// </summary>
        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setnAutoFan4();
        }

        public override bool setAutoFanEnd()
         {
             return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd4();
         }

        /// <summary>
        /// Reports false when the high nibble of the bank's mode register 0x02 is zero or its
        /// register 0x24 is below 0x28. Anything else, including fans not listed, gives true.
        /// </summary>
        public override bool GetFanMode(int Fan)
         {
             int rdata = 0;
             int rdata2 = 0;
             switch (Fan)
             {  
                 case (int)SYSTEMINFOR.CPUFanCTL:
                     rdata = Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x02);
                     rdata2 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x24);
                     if ((rdata & 0xF0) == 0 || rdata2 < 0x28) return false;
                     break;
                 case (int)SYSTEMINFOR.CPUFan2CTL:
                     rdata = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x02);
                     rdata2 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
                     if ((rdata & 0xF0) == 0 || rdata2 < 0x28) return false;
                     break;
                 case (int)SYSTEMINFOR.SYSFan1CTL:
                     rdata = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x02);
                     rdata2 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
                     if ((rdata & 0xF0) == 0 || rdata2 < 0x28) return false;
                     break;
                 case (int)SYSTEMINFOR.SYSFan2CTL:
                     rdata = Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x02);
                     rdata2 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x24);
                     if ((rdata & 0xF0) == 0 || rdata2 < 0x28) return false;
                     break;
                 case (int)SYSTEMINFOR.SYSFan3CTL:
                     rdata = Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x02);
                     rdata2 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x24);
                     if ((rdata & 0xF0) == 0 || rdata2 < 0x28) return false;
                     break;
                 case (int)SYSTEMINFOR.SYSFan4CTL:
                     rdata = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x02);
                     rdata2 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
                     if ((rdata & 0xF0) == 0 || rdata2 < 0x28) return false;
                     break;
             }
             return true;
         }

        /// <summary>
        /// Same test as GetFanMode on the stored defaults: bank base + 0 stands in for register
        /// 0x02 and base + 8 for register 0x24.
        /// </summary>
        public override bool GetDefaultFanMode(int Fan)
         {
             int rdata = 0;
             int rdata2 = 0;
             switch (Fan)
             { 
                 case (int)SYSTEMINFOR.CPUFanCTL:
                     rdata = this.DefaultValue[0x9];
                     rdata2 = this.DefaultValue[0x11];
                     if ((rdata & 0xF0) == 0 || rdata2 < 0x28) return false;
                     break;
                 case (int)SYSTEMINFOR.CPUFan2CTL:
                     rdata = this.DefaultValue[0x0];
                     rdata2 = this.DefaultValue[0x8];
                     if ((rdata & 0xF0) == 0 || rdata2 < 0x28) return false;
                     break;
                 case (int)SYSTEMINFOR.SYSFan1CTL:
                     rdata = this.DefaultValue[0x0];
                     rdata2 = this.DefaultValue[0x8];
                     if ((rdata & 0xF0) == 0 || rdata2 < 0x28) return false;
                     break;
                 case (int)SYSTEMINFOR.SYSFan2CTL:
                     rdata = this.DefaultValue[0x24];
                     rdata2 = this.DefaultValue[0x2C];
                     if ((rdata & 0xF0) == 0 || rdata2 < 0x28) return false;
                     break;
                 case (int)SYSTEMINFOR.SYSFan3CTL:
                     rdata = this.DefaultValue[0x12];
                     rdata2 = this.DefaultValue[0x1A];
                     if ((rdata & 0xF0) == 0 || rdata2 < 0x28) return false;
                     break;
                 case (int)SYSTEMINFOR.SYSFan4CTL:
                     rdata = this.DefaultValue[0x0];
                     rdata2 = this.DefaultValue[0x8];
                     if ((rdata & 0xF0) == 0 || rdata2 < 0x28) return false;
                     break;
             }
             return true;
         }

        #endregion
        #region power
        /// <summary>
        /// Returns 0 for every rail, and the power card formulas below take this value as their
        /// input.
        /// </summary>
        public override double getPowerCardValue(int pw)
        {
            return 0;
        }
        public override string getPowerCardVoltValue(int pw)
        {
            string szVal = "";
            double db = getPowerCardValue(pw);

            
            // Scales the reading by 8 with four decimals, so 0 gives "0.0000".
            szVal = (db * 8).ToString("#0.0000");
            return szVal;
        }
        public override string getPowerCardAmpValue()
        {
            double v1 = 0;
            double v2 = 0;
            double v3 = 0;
            double result = 0;

            v1 = getPowerCardValue((int)POWERCARD.V1);
            v2 = getPowerCardValue((int)POWERCARD.V2);
            v3 = getPowerCardValue((int)POWERCARD.V3);

            // 兩相 1 + 8*IOUT /54.214
            v1 = v1 * 8 / 54.21400 + 1;
            // 單相 8*IOUT /52.56959
            v2 = v2 * 8 / 52.56959;
            // Worked example with a reading of 20: (160-80.832)/88.9467+1 ≈ 1.89.
            v3 = (v3 * 8 - 80.832) / 88.9467 + 1;

            result = v1 + v2 + v3;

            // The three rail currents are summed and formatted with two integer digits, for
            // example 3.5 becomes "03.50 A".
            string szResult = string.Format("{0:00.00} A", result);


            return szResult;
        }
        public override string getPowerCardWattValue()
        {
            double v1 = 0;
            double v2 = 0;
            double v3 = 0;
            double result = 0;

            v1 = getPowerCardValue((int)POWERCARD.V1);
            v2 = getPowerCardValue((int)POWERCARD.V2);
            v3 = getPowerCardValue((int)POWERCARD.V3);

            // 3.3V雙相：[1 + 8*IOUT /54.21400]*3.3 V
            v1 = (v1 * 8 / 54.21400 + 1) * 3.3;
            // 5V單相 ：8*IOUT /52.56959*5 V
            v2 = v2 * 8 / 52.56959 * 5;
            // Worked example with a reading of 20: 1.89 * 12 ≈ 22.68 W for this rail.
            v3 = ((v3 * 8 - 80.832) / 88.9467 + 1) * 12;

            result = v1 + v2 + v3;

            string szResult = string.Format("{0:00.00} W", result);


            return szResult;
        }
        /// <summary>
        /// Applies only the requested rail's watt formula. A reading of 0 or less gives "00.00 W"
        /// without evaluating any formula.
        /// </summary>
        public override string getPowerCardWattValue(int pw)
        {
            double val = 0;           
            val = getPowerCardValue(pw);
            if (val > 0)
            {
                switch (pw)
                {
                    case (int)POWERCARD.V1:
                        val = (val * 8 / 54.21400 + 1) * 3.3;
                        break;
                    case (int)POWERCARD.V2:
                        val = val * 8 / 52.56959 * 5;
                        break;
                    case (int)POWERCARD.V3:
                        val = ((val * 8 - 80.832) / 88.9467 + 1) * 12;
                        break;
                    default:
                        break;
                }
            }
            else
                val = 0;

            string szResult = string.Format("{0:00.00} W", val);
            return szResult;
        }

        public override int getGPMode()
        {
            return this.GPMode;
        }
        public override void setGPMode(int _mode)
        {
            this.GPMode = _mode;
        }
        /// <summary>
        /// Applies a preset to the phase items and the VTT voltage. Every step is guarded by
        /// SystemInfor giving that item a name, so the name table decides which steps run.
        /// </summary>
        public override void runGPMode()
        {
            switch (this.GPMode)
            {
                case 0://GP I
                    // Phase1's value comes from SystemInfor(PhaseLED, 8), which is "8", so the
                    // call is setPhase(Phase1, 8).
                    if (this.SystemInfor((int)SYSTEMINFOR.Phase1, 0) != "")
                        this.setPhase((int)SYSTEMINFOR.Phase1, (int)(Convert.ToDouble(this.SystemInfor((int)SYSTEMINFOR.PhaseLED, 8))));
                    if (this.SystemInfor((int)SYSTEMINFOR.Phase2, 0) != "")
                        this.setPhase((int)SYSTEMINFOR.Phase2, 1);
                    if (this.SystemInfor((int)SYSTEMINFOR.Phase3, 0) != "")
                        this.setPhase((int)SYSTEMINFOR.Phase3, 1);
                    if (this.SystemInfor((int)SYSTEMINFOR.Phase4, 0) != "")
                        this.setPhase((int)SYSTEMINFOR.Phase4, 1);
                    if (this.SystemInfor((int)SYSTEMINFOR.Phase5, 0) != "")
                        this.setPhase((int)SYSTEMINFOR.Phase5, 1);
                    if (this.SystemInfor((int)SYSTEMINFOR.Phase6, 0) != "")
                        this.setPhase((int)SYSTEMINFOR.Phase6, 1);
                    if (vttVol >= 0 && vtt >=0)
                        this.setVol(vttVol, vtt);                        
                    break;
                case 1://GP II
                    if (this.SystemInfor((int)SYSTEMINFOR.Phase1, 0) != "")
                        this.setPhase((int)SYSTEMINFOR.Phase1, 0);
                    if (this.SystemInfor((int)SYSTEMINFOR.Phase2, 0) != "")
                        this.setPhase((int)SYSTEMINFOR.Phase2, 0);
                    if (this.SystemInfor((int)SYSTEMINFOR.Phase3, 0) != "")
                        this.setPhase((int)SYSTEMINFOR.Phase3, 0);
                    if (this.SystemInfor((int)SYSTEMINFOR.Phase4, 0) != "")
                        this.setPhase((int)SYSTEMINFOR.Phase4, 0);
                    if (this.SystemInfor((int)SYSTEMINFOR.Phase5, 0) != "")
                        this.setPhase((int)SYSTEMINFOR.Phase5, 0);
                    if (this.SystemInfor((int)SYSTEMINFOR.Phase6, 0) != "")
                        this.setPhase((int)SYSTEMINFOR.Phase6, 0);
                    if (vttVol >= 0 && vtt >= 0)
                        this.setVol(vttVol, vtt);      
                    break;
                case 2://GP III
                    if (this.SystemInfor((int)SYSTEMINFOR.Phase1, 0) != "")
                        this.setPhase((int)SYSTEMINFOR.Phase1, 0);
                    if (this.SystemInfor((int)SYSTEMINFOR.Phase2, 0) != "")
                        this.setPhase((int)SYSTEMINFOR.Phase2, 0);
                    if (this.SystemInfor((int)SYSTEMINFOR.Phase3, 0) != "")
                        this.setPhase((int)SYSTEMINFOR.Phase3, 0);
                    if (this.SystemInfor((int)SYSTEMINFOR.Phase4, 0) != "")
                        this.setPhase((int)SYSTEMINFOR.Phase4, 0);
                    if (this.SystemInfor((int)SYSTEMINFOR.Phase5, 0) != "")
                        this.setPhase((int)SYSTEMINFOR.Phase5, 0);
                    if (this.SystemInfor((int)SYSTEMINFOR.Phase6, 0) != "")
                        this.setPhase((int)SYSTEMINFOR.Phase6, 0);
                    // Preset III writes the VTT position one step below the one saved at
                    // construction, which is why it needs vtt of at least 1.
                    if (vttVol >= 0 && vtt >= 1)
                        this.setVol(vttVol, vtt-1);
                    break;
            }
        }

        /// <summary>
        /// The result is getEfficiency's value for the same read mode.
        /// </summary>
        public override double getPowerSaving(bool bHWAction = false)
        {
            int iOut = (int)this.getIout(bHWAction);
            if (iOut > 100) iOut = 90;
            Random rand = new Random();
            int iTemp = rand.Next(1,10);
            double rEfficiency = this.getEfficiency(bHWAction);
            if (rEfficiency < 0) rEfficiency = 2/iTemp;
            
            return rEfficiency;
        }

        public override string getPowerSavingValue()
        {
            string sSavingValue = "";

            // Formats with one decimal and a percent sign, for example 87.46 becomes "87.5 %".
            sSavingValue = string.Format("{0:00.0} %", this.getPowerSaving());
            return sSavingValue;
        }

        public override void setOCMode(int _mode)
        {
            this.OCMode = _mode;
        }
        public override int getOCMode()
        {
            return OCMode;
        }

        #region OCGenie
        public override bool checkOCGenie(bool bHWAction = false)
        {
            // With bHWAction it returns true; without it, false.
            bool rValue = false;
            if (bHWAction)
            {
                #region hardware
                m_OCGenie = 0;
                rValue = (m_OCGenie == 1 ? false : true);
                #endregion

            }
            return rValue;
        }
        #endregion

        #region LED
        /// <summary>
        /// Returns the negation of the cached state. The PhaseLED case reads GPIO group 5 bit 1
        /// after enabling it; the other LEDs set their cache to true, which reads as false.
        /// </summary>
        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool rValue = false;
            switch (LED)
            {
                case (int)SYSTEMINFOR.VLED:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.VLED, 0) != "")
                    {
                        #region hardware
                        m_Led1 = true;
                        #endregion
                    }
                    rValue = !(m_Led1);
                    break;
                case (int)SYSTEMINFOR.PhaseLED:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.PhaseLED, 0) != "")
                    {
                        #region hardware
                        // The GPIO is enabled before its output is read.
                        Class_PELRAVELSuperIOService.hw_enableGPIO(0x5, 1);
                        m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(0x5, 1));
                        #endregion
                    }
                    rValue = !(m_Led2);
                    break;
                case (int)SYSTEMINFOR.DrLED:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.DrLED, 0) != "")
                    {
                        #region hardware
                        m_Led3 = true;
                        #endregion
                    }
                    rValue = !(m_Led3);
                    break;
                case (int)SYSTEMINFOR.DrLED + 1:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.DrLED + 1, 0) != "")
                    {
                        #region hardware
                        m_Led4 = true;
                        #endregion
                    }
                    rValue = !(m_Led4);
                    break;
                case (int)SYSTEMINFOR.DrLED + 2:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.DrLED + 2, 0) != "")
                    {
                        #region hardware
                        m_Led5 = true;
                        #endregion
                    }
                    rValue = !(m_Led5);
                    break;
                case (int)SYSTEMINFOR.DrLED + 3:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.DrLED + 3, 0) != "")
                    {
                        #region hardware
                        m_Led6 = true;
                        #endregion
                    }
                    rValue = !(m_Led6);
                    break;
                case (int)SYSTEMINFOR.DrLED + 4:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.DrLED + 4, 0) != "")
                    {
                        #region hardware
                        m_Led7 = true;
                        #endregion
                    }
                    rValue = !(m_Led7);
                    break;
            }

            return rValue;
        }
        /// <summary>
        /// Only PhaseLED writes hardware. The other LED items have a name check and nothing inside
        /// it.
        /// </summary>
        public override void setPhaseLED(int LED, bool ON)
        {
            switch (LED)
            {
                case (int)SYSTEMINFOR.VLED:
                    if (this.SystemInfor((int)SYSTEMINFOR.VLED, 0) != "")
                    {
                        #region hardware

                        #endregion
                    }
                    break;
                case (int)SYSTEMINFOR.PhaseLED:
                    if (this.SystemInfor((int)SYSTEMINFOR.PhaseLED, 0) != "")
                    {
                        #region hardware
                        // ON writes output 0 and off writes 1. Because getPhaseLED negates the
                        // read, a pin set to 0 here reads back as true there.
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x5, 1, (ON) ? 0 : 1, -1, -1, -1);
                        #endregion
                    }
                    break;
                case (int)SYSTEMINFOR.DrLED:
                    if (this.SystemInfor((int)SYSTEMINFOR.DrLED, 0) != "")
                    {
                        #region hardware

                        #endregion
                    }
                    break;
                case (int)SYSTEMINFOR.DrLED + 1:
                    if (this.SystemInfor((int)SYSTEMINFOR.DrLED + 1, 0) != "")
                    {
                        #region hardware

                        #endregion
                    }
                    break;
                case (int)SYSTEMINFOR.DrLED + 2:
                    if (this.SystemInfor((int)SYSTEMINFOR.DrLED + 2, 0) != "")
                    {
                        #region hardware

                        #endregion
                    }
                    break;
                case (int)SYSTEMINFOR.DrLED + 3:
                    if (this.SystemInfor((int)SYSTEMINFOR.DrLED + 3, 0) != "")
                    {
                        #region hardware

                        #endregion
                    }
                    break;
                case (int)SYSTEMINFOR.DrLED + 4:
                    if (this.SystemInfor((int)SYSTEMINFOR.DrLED + 4, 0) != "")
                    {
                        #region hardware

                        #endregion
                    }
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Turns a raw byte into a temperature with one of two quadratics, split at 0x80. 64 gives
        /// -5.32 + 56.52 + 60.62 = 111.8, truncated to 111. 128 gives -47.51 - 15.45 + 111.63 =
        /// 48.67, truncated to 48.
        /// </summary>
        public int getgetDrMOSTemp(byte MOSTemp)
        {            
            double r;
            if (MOSTemp < 0x80)
                r = (-0.0013 * (MOSTemp * MOSTemp)) + (0.8832 * MOSTemp) + 60.623;
            else
                r = (-0.0029 * (MOSTemp * MOSTemp)) - (0.1207 * MOSTemp) + 111.63;
            return (int)r;
        }

        public override double getIin(bool bHWAction = false)
        {
            if (bHWAction)
            {
                #region hardware
 
                #endregion
            }
            return Math.Max(this.m_Vin, 0);
        }
        /// <summary>
        /// Clamped at 0 through Math.Max.
        /// </summary>
        public override double getIout(bool bHWAction = false)
        {
            if (bHWAction)
            {
                #region hardware

                #endregion
            }
            return Math.Max(this.m_Iout, 0);
        }
        public override double getVin(bool bHWAction = false)
        {
            if (bHWAction)
            {
                #region hardware

                #endregion
            }
            return Math.Max(this.m_Vin, 0);
        }
        public override double getVout(bool bHWAction = false)
        {
            if (bHWAction)
            {
                #region hardware

                #endregion
            }
            return Math.Max(this.m_Vout, 0);
        }

        public override double getPin(bool bHWAction = false)
        {
            return ((double)this.getVin(bHWAction) * (double)this.getIin(bHWAction));
        }
        public override double getPout(bool bHWAction = false)
        {
            return this.getIout(bHWAction) * (double)this.getVout(bHWAction);
        }

        /// <summary>
        /// Percentage of output power over input power. Values above 100 are replaced by 90, and
        /// negative values by 0.
        /// </summary>
        public override double getEfficiency(bool bHWAction = false)
        {
            double rEfficiency = 0;
            double rPin = this.getPin(bHWAction);
            double rPout = this.getPout(bHWAction);
            rEfficiency = (rPout / rPin * 100);
            if (rEfficiency > 100) rEfficiency = 90;
            return Math.Max(rEfficiency, 0);
        }

        public override string getPoutValue()
        {
            string rValue = "";
            rValue = string.Format("{0:00.000} W", this.getPout());
            return rValue;
        }

        public override string getEfficiencyValue()
        {
            string rValue = "";
            rValue = string.Format("{0:00.0} %", this.getEfficiency());
            return rValue;
        }


        #region Phase
        /// <summary>
        /// Forwards the phase controller check for address 0x8A, passing apsconfig.
        /// </summary>
        public override bool checkCPUAutoPhase()
        {
            return this.uP1618.checkCPUAutoPhase(0x8A, apsconfig);
        }

        /// <summary>
        /// Returns the phase item's value and writes a label into sPhase. Values are refreshed from
        /// hardware only with bHWAction and a non-empty item name.
        /// </summary>
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int iValue = 0;
            int tmp = Phase;
            switch (tmp)
            {
                case (int)SYSTEMINFOR.Phase1:
                    #region Phase1
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int)SYSTEMINFOR.Phase1, 0) != "")
                            m_Phase1 = this.getPhase1();
                    }
                    iValue = m_Phase1;
                    // Phase1's label comes from the low nibble: a value of 21 (0x15) gives "5
                    // phase".
                    sPhase = Convert.ToString(iValue & 0x0F) + " phase";
                    #endregion
                    break;
                case (int)SYSTEMINFOR.Phase2:
                    #region Phase2
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int)SYSTEMINFOR.Phase2, 0) != "")
                            m_Phase2 = this.getPhase2();
                    }
                    iValue = m_Phase2;
                    // The high nibble of the stored value indexes csPhase2To6, which holds two
                    // labels.
                    sPhase = csPhase2To6[iValue >> 4].ToString();
                    #endregion
                    break;
                case (int)SYSTEMINFOR.Phase3:
                    #region Phase3
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int)SYSTEMINFOR.Phase3, 0) != "")
                            m_Phase3 = this.getPhase3();
                    }
                    iValue = m_Phase3;
                    sPhase = csPhase2To6[iValue >> 4].ToString();
                    #endregion
                    break;
                case (int)SYSTEMINFOR.Phase4:
                    #region Phase4
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int)SYSTEMINFOR.Phase4, 0) != "")
                            m_Phase4 = this.getPhase4();
                    }
                    iValue = m_Phase4;
                    sPhase = csPhase2To6[iValue >> 4].ToString();
                    #endregion
                    break;
                case (int)SYSTEMINFOR.Phase5:
                    #region Phase5
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int)SYSTEMINFOR.Phase5, 0) != "")
                            m_Phase5 = this.getPhase5();
                    }
                    iValue = m_Phase5;
                    sPhase = csPhase2To6[iValue >> 4].ToString();
                    #endregion
                    break;
                case (int)SYSTEMINFOR.Phase6:
                    #region Phase6
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int)SYSTEMINFOR.Phase6, 0) != "")
                            m_Phase6 = this.getPhase6();
                    }
                    iValue = m_Phase6;
                    sPhase = csPhase2To6[iValue >> 4].ToString();
                    #endregion
                    break;
                case (int)SYSTEMINFOR.CMOS_PLL_OVERRIDE:
                    #region cmos pll override
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int)SYSTEMINFOR.Phase1, 0) == "CPU Phase Mode" || this.SystemInfor((int)SYSTEMINFOR.Phase1, 0) == "CPU Phase")
                        {
                            tmp = iValue;
                            switch (tmp)
                            {
                                case 0:
                                    this.m_svid = 0;
                                    sPhase = "Auto";
                                    break;
                                default:
                                    this.m_svid = 2;
                                    sPhase = "Disabled";
                                    break;
                            }
                            
                        }
                    }
                    // iValue takes m_svid whether or not the hardware branch ran.
                    iValue = this.m_svid;
                    #endregion
                    break;
            }
            return iValue;
        }

        private int getPhase1()
        {
            // Bit 4 holds the auto-phase state: 0 when checkCPUAutoPhase is true, 16 when false.
            // The low nibble is 2 plus three GPIO bits, so all three set with auto-phase off gives
            // 16 + 5 = 21.
            int r1 = (this.checkCPUAutoPhase() ? 0x00 : 1) << 4;
            int r2 = 2;
            int W1 = this.Class_PELRAVELSuperIOService.hw_getGPIO(7, 5);
            int W2 = this.Class_PELRAVELSuperIOService.hw_getGPIO(7, 6);
            int W3 = this.Class_PELRAVELSuperIOService.hw_getGPIO(7, 7);

            r2 += W1 + W2 + W3;
            return r1 + r2;
        }
        private int getPhase2()
        {
            // Bit 0 of IO port 0x50C set gives 0, clear gives 1.
            byte rdata = (byte)this.Class_PELRAVELCommService.readIOPort(0x50C);
            rdata &= 0x1;
            return (rdata == 0x1 ? 0 : 1);
        }
       
        /// <summary>
        /// Phases 3 to 6 report a fixed 1.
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
        /// Dispatches to the per-phase writer only when the item has a name. Unknown phase numbers
        /// are ignored.
        /// </summary>
        public override void setPhase(int Phase, int PhaseNum)
        {
            switch (Phase)
            {
                case (int)SYSTEMINFOR.Phase1:
                    if (this.SystemInfor((int)SYSTEMINFOR.Phase1, 0) != "")
                        this.setPhase1(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.Phase2:
                    if (this.SystemInfor((int)SYSTEMINFOR.Phase2, 0) != "")
                        this.setPhase2(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.Phase3:
                    if (this.SystemInfor((int)SYSTEMINFOR.Phase3, 0) != "")
                        this.setPhase3(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.Phase4:
                    if (this.SystemInfor((int)SYSTEMINFOR.Phase4, 0) != "")
                        this.setPhase4(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.Phase5:
                    if (this.SystemInfor((int)SYSTEMINFOR.Phase5, 0) != "")
                        this.setPhase5(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.Phase6:
                    if (this.SystemInfor((int)SYSTEMINFOR.Phase6, 0) != "")
                        this.setPhase6(PhaseNum);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Only Phase1 reaches hardware, through uP1618 at 0x8A with apsconfig.
        /// </summary>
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

        /// <summary>
        /// Reads single bits or fields from the CMOS bank at 0x72. BitArray built from one byte
        /// numbers bit 0 as the least significant, so offsets are bit positions. Unknown types
        /// return 0 and leave sFunc unchanged.
        /// </summary>
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            byte rValue = 0;
            switch (FuncType)
            {
                case 0:
                    #region LoadLine
                    int iOffset4 = 0x5;

                    #region hardware
                    byte recordByte3 = Convert.ToByte(this.Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    byte[] recordBit3 = new byte[1] { recordByte3 };
                    BitArray ba3 = new BitArray(recordBit3);
                    // Bit 5 of CMOS 0xEC: 0x20 set gives 1.
                    rValue = ba3[iOffset4] ? (byte)1 : (byte)0;
                    #endregion
                    #endregion
                    break;
                case 1:
                    #region Phase4
                    int iOffset = 0x04;

                    #region hardware
                    byte recordByte1 = Convert.ToByte(this.Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    byte[] recordBit1 = new byte[1] { recordByte1 };
                    BitArray ba1 = new BitArray(recordBit1);
                    bool[] arrBit1 = new bool[ba1.Count];
                    ba1.CopyTo(arrBit1, 0);

                    // Reaches bit 4 through a 0/1 byte array; the result equals reading ba1[4]
                    // directly.
                    byte[] a1 = arrBit1.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    rValue = a1[iOffset];
                    #endregion
                    #endregion
                    break;
                case 2:
                    #region CPUVCCIO
                    rValue = Convert.ToByte(this.Class_PELRAVELCommService.readCMOS(0x72, 0xED));
                    // Keeps the low six bits. setCMOSFunc case 2 puts its flags in bits 6 and 7,
                    // so this read returns only the value.
                    rValue &= 0x3F;
                    string szMB = "";
                    string szModel = "";
                    string sCodeName = "";
                    Class_MSICPUService.getCPUInfo_Name(ref szMB, ref szModel, ref sCodeName);
                    // For that one model string the value is raised to at least 27.
                    if (szModel.ToUpper() == "2600K")
                    {
                        if (rValue <= 27)
                            rValue = 27;
                    }
                    #endregion
                    break;
                case 3:
                    #region PLL Override
                    int iOffsetPhase = 6;
                    sFunc = vt.PLLOverride[0];
                    byte recordByteNPhase = Convert.ToByte(this.Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                    // The top two bits of CMOS 0xD8, 0..3, index vt.PLLOverride. Value 3 has no
                    // entry, so sFunc keeps "Auto".
                    rValue = (byte)(recordByteNPhase >> iOffsetPhase);
                    if (rValue < vt.PLLOverride.Count())
                        sFunc = vt.PLLOverride[rValue];
                    #endregion
                    break;
                case 5:
                    #region NPhase2
                    int iOffsetPhase2 = 7, iOffsetPhase2En = 1;
                    byte recordByteNPhase2 = Convert.ToByte(this.Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    byte[] recordBitNPhase2 = new byte[1] { recordByteNPhase2 };
                    BitArray baP2 = new BitArray(recordBitNPhase2);
                    // sFunc carries bit 1 of CMOS 0xEC as "1" or "0", and the return carries bit
                    // 7.
                    sFunc = baP2[iOffsetPhase2En] ? "1" : "0";
                    rValue = baP2[iOffsetPhase2] ? (byte)1 : (byte)0;
                    #endregion
                    break;   

                default:
                    break;
            }
            return rValue;
        }

        /// <summary>
        /// Writes CMOS fields in the bank at 0x72. Cases 1, 2, 4 and 5 follow the write with 0x86
        /// to IO port 0xB2. Unknown types do nothing.
        /// </summary>
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte recordByte;
            int offset, offsetEn;
            BitArray ba;
            bool[] arrBit;
            byte[] ret;
            int iret;
            int s;
            int[] mask;
            switch (FuncType)
            {
                case 0:
                    #region LoadLine
                    // SystemInfor(MB) returns only B85, H87 or Z87 here, so the offset used is 3.
                    offset = (this.SystemInfor((int)SYSTEMINFOR.MB, 0).ToUpper() == "P67" ? 0x01 : 0x03);
                    offsetEn = 0x02;

                    #region hardware
                    recordByte = (byte)this.Class_PELRAVELCommService.readCMOS(0x72, 0xE7);
                    byte[] recordBit = new byte[1] { recordByte };
                    ba = new BitArray(recordBit);
                    arrBit = new bool[ba.Count];
                    ba.CopyTo(arrBit, 0);
                    ret = arrBit.Select(bit => (byte)(bit ? 1 : 0)).ToArray();

                    // ValueToSet is meant to be 0 or 1. A larger byte in one slot is ORed in by
                    // the fold below and reaches higher bits.
                    ret[offset] = ValueToSet;
                    ret[offsetEn] = 1;
                    // The array is least significant bit first, so it is reversed before the fold
                    // shifts each bit in from the left. A byte of 0x00 with ValueToSet 1 ends as
                    // bits 3 and 2 set, 0x0C.
                    if (BitConverter.IsLittleEndian) Array.Reverse(ret);
                    iret = ret.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                    this.Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, iret);
                    #endregion
                    #endregion
                    break;
                case 1:
                    #region Phase4
                    offset = 0x04;
                    offsetEn = 0x05;

                    #region hardware
                    recordByte = (byte)this.Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    byte[] recordBit3 = new byte[1] { recordByte };
                    ba = new BitArray(recordBit3);
                    arrBit = new bool[ba.Count];
                    ba.CopyTo(arrBit, 0);

                    ret = arrBit.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    ret[offset] = ValueToSet;
                    ret[offsetEn] = 1;

                    if (BitConverter.IsLittleEndian) Array.Reverse(ret);
                    iret = ret.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                    this.Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, iret);
                    this.Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    #endregion
                    #endregion
                    break;
                case 2:
                    #region CPUVCCIO
                    offset = 0x07;
                    s = Convert.ToInt32(ValueToSet);
                    // Sets bits 7 and 6 above the six-bit value: 27 (0x1B) is written as 0xDB,
                    // which getCMOSFunc case 2 reads back as 27.
                    s |= 1 << offset;
                    offsetEn = 0x06;
                    s |= 1 << offsetEn;
                    this.Class_PELRAVELCommService.writeCMOS(0x72, 0xED, s);
                    this.Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    #endregion
                    break;
                case 3:
                    #region PLL Override
                    offset = 6;
                    recordByte = (byte)this.Class_PELRAVELCommService.readCMOS(0x72, 0xD8);
                    // Keeps the low six bits, puts ValueToSet in bits 6..7 and forces bit 0. Old
                    // byte 0x12 with value 2 gives 0x80 | 0x12 | 1 = 0x93.
                    recordByte &= 0x3F;
                    s = Convert.ToInt32(ValueToSet);
                    s = (s << offset) | recordByte;
                    s |= 1;
                    this.Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, s);
                    #endregion
                    break;
                case 4:
                    #region Enable
                    offset = 4;
                    recordByte = (byte)this.Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    ba = new BitArray(new byte[1] { recordByte });
                    ba[offset] = true;
                    mask = new int[1];
                    // Copying a BitArray into an int array packs bit 0 into the least significant
                    // bit, so mask[0] is the updated byte as an int.
                    ba.CopyTo(mask, 0);
                    this.Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, mask[0]);
                    this.Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    #endregion
                    break;
                case 5:
                    #region VCCIO
                    recordByte = (byte)this.Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    ba = new BitArray(new byte[1] { recordByte });
                    // Bits 0 and 6 are cleared, bits 2 and 4 set, and bits 1 and 5 follow
                    // ValueToSet > 0. Bits 3 and 7 keep their old values.
                    ba[0] = false;
                    ba[1] = ValueToSet > 0 ? true : false;
                    ba[2] = true;
                    ba[4] = true;
                    ba[5] = ValueToSet > 0 ? true : false;
                    ba[6] = false;
                    mask = new int[1];
                    ba.CopyTo(mask, 0);
                    this.Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, mask[0]);
                    this.Class_PELRAVELCommService.writeIOPort(0xb2, 0x86);
                    #endregion
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// pos is a table position from getVolCount, and its entry is written through the channel
        /// the item uses: a mailbox for Vol1..3 and Ref_Vol5, SMBus for the rest. Every write is
        /// guarded by a non-empty name, and pos must lie within the item's table.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch(Vol)
            {
                case (int)SYSTEMINFOR.RingRatio:
                    if (this.SystemInfor((int)SYSTEMINFOR.RingRatio, 0) != "")
                        this.setRingMutilper(this.vt.RingRatio[pos]);
                    break;
                case (int)SYSTEMINFOR.Vol1:
                    if (this.SystemInfor((int)SYSTEMINFOR.Vol1, 0) != "")
                        this.setSVIDVol((int)this.vt.Vol1[pos]);
                    break;
                case (int)SYSTEMINFOR.Vol2:
                    if (this.SystemInfor((int)SYSTEMINFOR.Vol2, 0) != "")
                        this.setVol1((int)this.vt.Vol2[pos]);
                    break;
                case (int)SYSTEMINFOR.Vol3:
                    if (this.SystemInfor((int)SYSTEMINFOR.Vol3, 0) != "")
                        this.setRingVol((int)this.vt.Vol3[pos]);
                    break;
                case (int)SYSTEMINFOR.Vol4:
                    if (this.SystemInfor((int)SYSTEMINFOR.Vol4, 0) != "")
                        this.Class_MSISMBService.ByteWrite(0x20, 1, this.vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Vol5:
                    if (this.SystemInfor((int)SYSTEMINFOR.Vol5, 0) != "")
                        this.Class_MSISMBService.ByteWrite(0x20, 2, this.vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Vol6:
                    if (this.SystemInfor((int)SYSTEMINFOR.Vol6, 0) != "")
                        this.Class_MSISMBService.ByteWrite(0x26, 1, this.vt.Vol6ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Ref_Vol1:
                    // The GPIO drive is enabled before the name check, so it runs even for an
                    // unnamed Ref item.
                    this.Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x3, 0x5);
                    if (this.SystemInfor((int)SYSTEMINFOR.Ref_Vol1, 0) != "")
                        this.Class_MSISMBService.ByteWrite(0x26, 2, this.vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Ref_Vol2:
                    this.Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x3, 0x5);
                    if (this.SystemInfor((int)SYSTEMINFOR.Ref_Vol2, 0) != "")
                        this.Class_MSISMBService.ByteWrite(0x26, 3, this.vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Ref_Vol3:
                    this.Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x3, 0x5);
                    if (this.SystemInfor((int)SYSTEMINFOR.Ref_Vol3, 0) != "")
                        this.Class_MSISMBService.ByteWrite(0x28, 1, this.vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Ref_Vol4:
                    this.Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x3, 0x5);
                    if (this.SystemInfor((int)SYSTEMINFOR.Ref_Vol4, 0) != "")
                        this.Class_MSISMBService.ByteWrite(0x28, 2, this.vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Ref_Vol5:
                    if (this.SystemInfor((int)SYSTEMINFOR.Ref_Vol5, 0) != "")
                        this.setGTVol((int)this.vt.DDRRef5[pos]);
                    break;
                case (int)SYSTEMINFOR.Ref_Vol6:
                    if (this.SystemInfor((int)SYSTEMINFOR.Ref_Vol6, 0) != "")
                        this.Class_MSISMBService.ByteWrite(0xFF, 0xFF, this.vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset1:
                    // Same offset index mapping as getVol (1→0, 2→2, 3→1, 4→3, 5→4, 6→5), so a
                    // value written here is read back by the same getVol item.
                    if (this.SystemInfor((int)SYSTEMINFOR.VolOffset1, 0) != "")
                        this.setVolOffset(0, (int)this.vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset2:
                    if (this.SystemInfor((int)SYSTEMINFOR.VolOffset2, 0) != "")
                        this.setVolOffset(2, (int)this.vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset3:
                    if (this.SystemInfor((int)SYSTEMINFOR.VolOffset3, 0) != "")
                        this.setVolOffset(1, (int)this.vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset4:
                    if (this.SystemInfor((int)SYSTEMINFOR.VolOffset4, 0) != "")
                        this.setVolOffset(3, (int)this.vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset5:
                    if (this.SystemInfor((int)SYSTEMINFOR.VolOffset5, 0) != "")
                        this.setVolOffset(4, (int)this.vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset6:
                    if (this.SystemInfor((int)SYSTEMINFOR.VolOffset6, 0) != "")
                        this.setVolOffset(5, (int)this.vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// Inverse of getVCoreOffset, written to mailbox 0x11 index 0: 120000 gives
        /// 120000*1024/10000 = 12288, then +5 = 12293 and /10 = 1229. "Auto" (-1) is written as 0,
        /// which getVCoreOffset reads back as -1.
        /// </summary>
        private void setVol1(int pos)
        {
            this.Class_MSICPUService.setMailBoxData(0x11, 0, (pos < 0)?0:((pos * 1024 / 10000) + 5) / 10,false);
        }
        /// <summary>
        /// 180000 gives 18432, then +5 and /10 = 1843, which getSVIDOffset converts back to 180000.
        /// The product fits in int for the whole vt.Vol1 range: 304000*1024 = 311296000.
        /// </summary>
        private void setSVIDVol(int Vol)
        {
            this.Class_MSICPUService.setMailBoxData(0x13, 0, (Vol < 0)?0:((Vol * 1024 / 10000) + 5) / 10,false);
        }
        private void setRingVol(int Vol)
        {
            this.Class_MSICPUService.setMailBoxData(0x11, 2, (Vol<0)?0:((Vol * 1024 / 10000) + 5) / 10, false);
        }
        private void setGTVol(int Vol)
        {
            this.Class_MSICPUService.setMailBoxData(0x11, 1, (Vol < 0) ? 0 : ((Vol * 1024 / 10000) + 5) / 10, false);
        }

        /// <summary>
        /// Offset 0 is written as 0. Otherwise 500 gives 500*1024/10000 = 51, then +5 and /10 = 5,
        /// which getVolOffset turns back into 500.
        /// </summary>
        private void setVolOffset(int Vol, int Offset)
        {        
            this.Class_MSICPUService.setMailBoxOffsetData(Vol, (Offset == 0) ? Offset : ((Offset * 1024 / 10000) + 5) / 10);
        }
        #region BIOS Info
        /// <summary>
        /// Returns the label or setting for an item. The empty string means the board has no such
        /// item, and almost every other method here uses that as its feature switch. index selects
        /// sub-values for the LED items.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string rValue = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.VendorCore:
                    rValue = "Intel";
                    break;
                case (int)SYSTEMINFOR.MB:
                    // Same B85/H87/Z87 choice as the constructor, so MB and BCLK report the
                    // chipset the services were set up for.
                    rValue = sMB.IndexOf("B85") != -1 ? "B85" : sMB.IndexOf("H87") != -1 ? "H87" : "Z87";
                    break;
                case (int)SYSTEMINFOR.VendorBCLK:
                    rValue = "Intel";
                    break;
                case (int)SYSTEMINFOR.BCLK:
                    rValue = sMB.IndexOf("B85") != -1 ? "B85" : sMB.IndexOf("H87") != -1 ? "H87" : "Z87";
                    break;
                case (int)SYSTEMINFOR.VendorSIO:
                    rValue = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.SIO:
                    rValue = "NCT6779D";
                    break;
                case (int)SYSTEMINFOR.RingRatio:
                    // The ring item is named only when the last vt.RingRatio entry is 80, so this
                    // case needs the ring table to be filled first.
                    rValue = (this.vt.RingRatio[this.vt.RingRatio.Count - 1] == 80) ? "Ring Ratio" : "";
                    break;
                case (int)SYSTEMINFOR.CPURatio:
                    rValue = "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.GPU_CLOCK:
                    rValue = "1";
                    break;
                case (int)SYSTEMINFOR.CPU_TYPE:
                    rValue = "1";
                    break;
                case (int)SYSTEMINFOR.BCK_BaseClock:
                    rValue = "100";
                    break;
                case (int)SYSTEMINFOR.CPUFSB:
                    // Only a board string containing "Z87" names the base clock item, so base
                    // clock features appear only for that variant.
                    rValue = (this.sMB.IndexOf("Z87") != -1) ? "Base Clock (MHz)" : "";
                    break;
                case (int)SYSTEMINFOR.MEM_SIZE:
                    rValue = "1";
                    break;
                case (int)SYSTEMINFOR.MEM_TYPE:
                    rValue = "1";
                    break;
                case (int)SYSTEMINFOR.Vol1:
                    rValue = "VCCIN Voltage";
                    break;
                case (int)SYSTEMINFOR.Vol2:
                    rValue = "CPU Core Voltage";
                    break;
                case (int)SYSTEMINFOR.Vol3:
                    rValue = "";
                    break;
                case (int)SYSTEMINFOR.Vol4:
                    rValue = "PCH 1.05 Voltage";
                    break;
                case (int)SYSTEMINFOR.Vol5:
                    rValue = "PCH 1.5 Voltage";
                    break;
                case (int)SYSTEMINFOR.Vol6:
                    rValue = "DRAM Voltage";
                    break;
                // The item after Vol6 gets its own label.
                case (int)SYSTEMINFOR.Vol6 + 1:
                    rValue = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.Ref_Vol1:
                case (int)SYSTEMINFOR.Ref_Vol2:
                case (int)SYSTEMINFOR.Ref_Vol3:
                case (int)SYSTEMINFOR.Ref_Vol4:
                case (int)SYSTEMINFOR.Ref_Vol5:
                case (int)SYSTEMINFOR.Ref_Vol6:
                case (int)SYSTEMINFOR.VolOffset1:
                case (int)SYSTEMINFOR.VolOffset2:
                case (int)SYSTEMINFOR.VolOffset3:
                case (int)SYSTEMINFOR.VolOffset4:
                case (int)SYSTEMINFOR.VolOffset5:
                case (int)SYSTEMINFOR.VolOffset6:
                    rValue = "";
                    break;
                case (int)SYSTEMINFOR.CPU_VccIO:
                    rValue = "GT Voltage";
                    break;
                case (int)SYSTEMINFOR.Power_DRAM:
                    rValue = "DRAM Voltage";
                    break;
                case (int)SYSTEMINFOR.CPU_IO:
                    rValue = "CPU IO Voltage";
                    break;
                case (int)SYSTEMINFOR.GT_Power:
                    rValue = "";
                    break;
                case (int)SYSTEMINFOR.PowerVin:
                    rValue = "VCCIN Voltage";
                    break;
                case (int)SYSTEMINFOR.HD_VCCIN:
                    rValue = "PCH 1.05 Voltage";
                    break;
                case (int)SYSTEMINFOR.CPUFanSP:
                    rValue = "";
                    break;
                case (int)SYSTEMINFOR.CPUFanCTL:
                    rValue = "CPU Fan";
                    break;
                case (int)SYSTEMINFOR.CPUFan2CTL:
                    rValue = "";
                    break;
                case (int)SYSTEMINFOR.SYSFan1CTL:
                    rValue = "System Fan 1";
                    break;
                case (int)SYSTEMINFOR.SYSFan2CTL:
                    rValue = "";
                    break;
                case (int)SYSTEMINFOR.SYSFan3CTL:
                    rValue = "";
                    break;
                case (int)SYSTEMINFOR.SYSFan4CTL:
                    rValue = "";
                    break;
                case (int)SYSTEMINFOR.Phase1:
                    rValue = "";
                    break;
                case (int)SYSTEMINFOR.Phase2:
                    rValue = "";
                    break;
                case (int)SYSTEMINFOR.Phase3:
                    rValue = "";
                    break;
                case (int)SYSTEMINFOR.Phase4:
                    rValue = "";
                    break;
                case (int)SYSTEMINFOR.Phase5:
                    rValue = "";
                    break;
                case (int)SYSTEMINFOR.Phase6:
                    rValue = "";
                    break;
                case (int)SYSTEMINFOR.MEM_CHA:
                    rValue = "1";
                    break;
                case (int)SYSTEMINFOR.VLED:
                    // Indexes 2..5 give image paths, 15 gives nothing, and other indexes count the
                    // named phase items while rValue stays "".
                    switch (index)
                    {
                        case 2:
                            rValue = "image2\\LED\\AllD\\All_Default.bmp";//Default                      
                            break;
                        case 3:
                            rValue = "image2\\LED\\All\\All_Down.bmp";//Down
                            break;
                        case 4:
                            rValue = "image2\\LED\\All\\All_Over.bmp";//Over
                            break;
                        case 5:
                            rValue = "image2\\LED\\All\\All_Disable.bmp";//Disable
                            break;
                        case 15:
                            break;
                        default:
                            int iCount = 0;
                            if (this.SystemInfor((int)SYSTEMINFOR.Phase1, index) != "") iCount++;
                            if (this.SystemInfor((int)SYSTEMINFOR.Phase2, index) != "") iCount++;
                            if (this.SystemInfor((int)SYSTEMINFOR.Phase3, index) != "") iCount++;
                            if (this.SystemInfor((int)SYSTEMINFOR.Phase4, index) != "") iCount++;
                            if (this.SystemInfor((int)SYSTEMINFOR.Phase5, index) != "") iCount++;
                            if (this.SystemInfor((int)SYSTEMINFOR.Phase6, index) != "") iCount++;
                            break;

                    }
                    break;
                case (int)SYSTEMINFOR.PhaseLED:
                    // Indexes 2..5 give image paths. 6..10 give fixed numeric strings. Other
                    // indexes give Phase1's label plus " LED", or "" when Phase1 has no name.
                    switch (index)
                    {
                        case 2:
                            if (this.SystemInfor((int)SYSTEMINFOR.Phase1, index) != "") rValue = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp";
                            break;
                        case 3:
                            rValue = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Down.bmp";//Down
                            break;
                        case 4:
                            rValue = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Over.bmp";//Over
                            break;
                        case 5:
                            rValue = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Disable.bmp";//Disable
                            break;
                        case 6:
                            rValue = "630";
                            break;
                        case 7:
                            rValue = "14";
                            break;
                        case 8:
                            rValue = "8";
                            break;
                        case 9:
                            rValue = "557";
                            break;
                        case 0xa:
                            rValue = "15";
                            break;
                        default:
                            rValue = (this.SystemInfor((int)SYSTEMINFOR.Phase1, index) == "") ? "" : this.SystemInfor((int)SYSTEMINFOR.Phase1, index) + " LED";
                            break;

                    }
                    break;
                case (int)SYSTEMINFOR.DrLED:
                    // Laid out like the PhaseLED case but keyed to Phase2. It adds fixed "1"
                    // values at 0x11 and 0x12 and empty results for 0xB..0x10.
                    switch (index)
                    {
                        case 2:
                            if (this.SystemInfor((int)SYSTEMINFOR.Phase2, index) != "") rValue = "image2\\LED\\drmos\\DrMOS LED_(default).bmp";
                            break;
                        case 3:
                            rValue = "image2\\LED\\drmos\\DrMOS LED_(down).bmp";//Down
                            break;
                        case 4:
                            rValue = "image2\\LED\\drmos\\DrMOS LED_(over).bmp";//Over
                            break;
                        case 5:
                            rValue = "image2\\LED\\drmos\\DrMOS LED_(disable).bmp";//Disable
                            break;
                        case 6:
                            rValue = "458";
                            break;
                        case 7:
                            rValue = "14";
                            break;
                        case 8:
                            rValue = "1";
                            break;
                        case 9:
                            rValue = "537";
                            break;
                        case 0xa:
                            rValue = "15";
                            break;
                        case 0xB:
                        case 0xC:
                        case 0xD:
                        case 0xE:
                        case 0xF:
                        case 0x10:
                            break;
                        case 0x11:
                            rValue = "1";
                            break;
                        case 0x12:
                            rValue = "1";
                            break;
                        default:
                            rValue = (this.SystemInfor((int)SYSTEMINFOR.Phase2, index) == "") ? "" : this.SystemInfor((int)SYSTEMINFOR.Phase2, index) + " LED";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.MB_LED:
                    // Indexes 6 and 7 give fixed numbers; any other index gives "1". CPU_LED,
                    // DDR_CHA_LED, DDR_CHB_LED and VGA_LED use the same layout with their own
                    // defaults.
                    switch (index)
                    {
                        case 6:
                            rValue = "686";
                            break;
                        case 7:
                            rValue = "48";
                            break;
                        default:
                            rValue = "1";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_LED:
                    switch (index)
                    {
                        case 6:
                            rValue = "430";
                            break;
                        case 7:
                            rValue = "68";
                            break;
                        default:
                            rValue = "image2\\LED\\N_CPU_Intel.bmp";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.DDR_CHA_LED:
                    switch (index)
                    {
                        case 6:
                            rValue = "589";
                            break;
                        case 7:
                            rValue = "36";
                            break;
                        default:
                            rValue = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.DDR_CHB_LED:
                    switch (index)
                    {
                        case 6:
                            rValue = "630";
                            break;
                        case 7:
                            rValue = "36";
                            break;
                        default:
                            rValue = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.VGA_LED:
                    switch (index)
                    {
                        case 6:
                            rValue = "686";
                            break;
                        case 7:
                            rValue = "93";
                            break;
                        default:
                            rValue = "1";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.Dr_CtrlLogic:
                    break;
                case (int)SYSTEMINFOR.GPU_Type:
                    break;
                case (int)SYSTEMINFOR.LGA_PCE:
                    rValue = "1";
                    break;
                case (int)SYSTEMINFOR.HT_Link:
                    rValue = "1";
                    break;
                case (int)SYSTEMINFOR.PowerIout:
                    break;
                case (int)SYSTEMINFOR.PowerLogic:
                    break;
                case (int)SYSTEMINFOR.CPUTemp:
                    rValue = "CPU";
                    break;
                case (int)SYSTEMINFOR.SYSTemp:
                    rValue = "System";
                    break;
                case (int)SYSTEMINFOR.NBTemp:
                    rValue = "";
                    break;
                case (int)SYSTEMINFOR.AudioVendor:
                    rValue = "Realtek";
                    break;
                case (int)SYSTEMINFOR.LLC:
                    rValue = "1";
                    break;
                case (int)SYSTEMINFOR.BIOS_NEWFlash:
                    byte bh = Convert.ToByte(this.Class_PELRAVELCommService.get_NewBios());
                    // Only the top bit of the byte counts: 0x80 or above gives "1".
                    bh = (byte)(bh >> 7);
                    rValue = (bh == 1) ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.BIOS_NEWFlashEx:
                    byte bs = Convert.ToByte(this.Class_PELRAVELCommService.get_NewFlag());
                    // Only bit 6 counts: 0x40 set gives "1".
                    bs &= (0x40); bs = (byte)(bs >> 6);
                    rValue = (bs == 1) ? "1" : "";
                    break;
            }
            return rValue;
        }

        /// <summary>
        /// Passes the shared slTemp list, so GetBIOS and GetBIOSB work on the same list.
        /// </summary>
        public override string GetBIOS(string ItemName, ref bool HasItem)
        {
            return this.Class_MSIBIOSDataService.GetBIOS(ref slTemp, ItemName, ref HasItem);
        }

        public override string GetBIOSB(string ItemName, string strbefore, ref bool HasItem)
        {
            return this.Class_MSIBIOSDataService.GetBIOSB(ref slTemp, ItemName, strbefore, ref HasItem);
        }

        /// <summary>
        /// Uses the caller's timing list instead of slTemp.
        /// </summary>
        public override string GetBIOSC(ref List<string> timing, string ItemName, string Title, ref bool HasItem, string number = "", string Question = "")
        {
            return this.Class_MSIBIOSDataService.GetBIOSC(ref timing, ItemName, Title, ref HasItem, number, Question);
        }

        /// <summary>
        /// The setters forward to Class_MSIBIOSDataService and return its result.
        /// </summary>
        public override bool SetBIOS(string ItemName, string DataStr, string Write = "")
        {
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

        /// <summary>
        /// Forwards the write call to Class_MSIBIOSDataService.
        /// </summary>
        public override void WriteBIOS()
        {
            this.Class_MSIBIOSDataService.WriteBIOS();
        }

        public override bool SCEWinSetValue()
        {
            return this.Class_MSIBIOSDataService.SetValue();
        }

        #endregion
        #endregion
        #endregion
        
        /// <summary>
        /// The bus and port pairs here match the ones passed to ByteRead and ByteWrite in getVol
        /// and setVol (VOL4 0x20/0x01, REFVOL1 0x26/0x02 and so on), and CPU_PHASE matches the 0x8A
        /// given to uP1618.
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
            DRMOS10 = 0x1A
        }
        /// <summary>
        /// Rail selectors passed to getPowerCardValue by the power card methods.
        /// </summary>
        private enum POWERCARD
        {
            V1 = 0x20,
            V2 = 0x21,
            V3 = 0x22
        }
        /// <summary>
        /// GetTimingRange compares its Timing argument with this value to send command rate
        /// requests to ddrtiming.
        /// </summary>
        public enum DDR3_TIMING_DEF
        {
            DDR_NINFO_COMMAND_RATE = 27000000
        }
    }
}

namespace CommandCenter.DDR.Timing
{
    /// <summary>
    /// The constant is passed as the memory type when the constructor builds ddrtiming.
    /// </summary>
    public static class DDR_TYPE
    {
        public const int DDR3 = 32600000;
    }
}
