/*
 * Drives one mainboard model through a set of hardware service objects for port, SuperIO, SMBus,
 * clock, CPU, BIOS data and DDR access. The constructor creates those services, builds the
 * selection tables for each SYSTEMINFOR id in parallel, looks up the VTT voltage and loads the
 * SuperIO fan defaults. Most getters follow one pattern: with bHWAction true they read hardware
 * into an m_ field, otherwise they return that cached field. Voltage settings are handled as
 * indices into parallel lists such as vt.Vol4 and vt.Vol4ToSMBVal, which getVol, getVolCount,
 * getVolDefault, IsWarningLevel and setVol all share. SystemInfor gives an empty string for ids
 * without a label, and most getters and setters then skip hardware access for that id.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Diagnostics;
using System.Collections;
using System.ComponentModel;
using ExtensionMethods;
using CommandCenter.Class;
namespace CommandCenter.MB.H81
{
    /// <summary>
    /// Every override reads or writes hardware through the service fields below. The state kept in
    /// this class is the m_ caches, the selection lists and the bsetFanControl flag, all instance
    /// fields, so two instances do not share cached readings.
    /// </summary>
    class MS7846_3 : Mainboard
    {
        #region interface

        /// <summary>
        /// use for delay loading
        /// </summary>
        public override void DelayLoading()
        {
            // Building the timing ranges is kept out of the constructor and runs only when this is
            // called.
            ddrtiming.BuildTimingRange();
        }
        #endregion
        #region Variable Declaration
        
        /// <summary>
        /// Each service is created once in the constructor. CPU, ddrtiming and uP1618 are built
        /// from these same instances, so those helpers and this class use the same service objects.
        /// </summary>
        private Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        private Class_MSISMBService Class_MSISMBService = null;
        private Class_PELRAVELClockService Class_PELRAVELClockService = null;
        private Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        private Class_MSICPUService Class_MSICPUService = null;
        private Class_MSIWMIService Cass_MSIWMIService = null;
        private Class_MSIDDRService Class_MSIDDRService = null;
        

        /// <summary>
        /// Helper objects built in the constructor from the services above. CPU builds the ratio,
        /// GPU and FSB tables, ddrtiming answers the DDR timing calls, and uP1618 checks and sets
        /// the CPU phase.
        /// </summary>
        private CommandCenter.DDR.Timing.DDRTIMING ddrtiming = null;
        private CommandCenter.CPU.CPU CPU = null;
        private CommandCenter.UPI.uP1618 uP1618 = null;

        /// <summary>
        /// These are returned when a getter is called with bHWAction false. They start at zero and
        /// change only on a call with bHWAction true.
        /// </summary>
        private float m_CPUSensorVolt = 0.0f;
        private float m_33SensorVolt = 0.0f;
        private float m_5SensorVolt = 0.0f;
        private float m_12SensorVolt = 0.0f;
        private float m_GPUSensorVolt = 0.0f;
        private float m_GTMutilper = 0.0f;
        private float m_RingMutilper = 0.0f;
        private float m_CPUMutilper = 0.0f;

        private Int32 m_OCGenie = 0;
        /// <summary>
        /// Set only by getCPUCoreAndThreadNumber, which getDCPUlimit also calls.
        /// getCoreTemperature, the turbo ratio methods, setCoreCPUMutilper and setCPUlimit pass it
        /// on, so before that call they work with a core count of zero.
        /// </summary>
        private Int32 m_CoreNo = 0;
        private Int32 m_ThreadNo = 0;
        private Int32 m_CPUTemp = 0;
        private Int32 m_SYSTemp = 0;
        private Int32 m_NBTemp = 0;
        private Int32 m_MOSTemp1 = 0;
        private Int32 m_MOSTemp2 = 0;
        private Int32 m_MOSTemp3 = 0;
        private Int32 m_MOSTemp4 = 0;
        private Int32 m_MOSTemp5 = 0;
        private Int32 m_MOSTemp6 = 0;
        private Int32 m_MOSTemp7 = 0;
        private Int32 m_MOSTemp8 = 0;
        private Int32 m_MOSTemp9 = 0;
        private Int32 m_MOSTemp10 = 0;
        private Int32 m_CPUFan = 0;
        private Int32 m_SYSFan1 = 0;
        private Int32 m_SYSFan2 = 0;
        private Int32 m_SYSFan3 = 0;
        private Int32 m_SYSFan4 = 0;
        private Int32 m_SYSFan5 = 0;
        private Double m_Iin = 0.0d;
        private Double m_Iout = 0.0d;
        private Double m_Vin = 0.0d;
        private Double m_Vout = 0.0d;
        private Int32 m_Phase1 = 0;
        private Int32 m_Phase2 = 0;
        private Int32 m_Phase3 = 0;
        private Int32 m_Phase4 = 0;
        private Int32 m_Phase5 = 0;
        private Int32 m_Phase6 = 0;
        private Int32 m_svid = 0;
        private Int32 GPMode = 0;
        private Int32 OCMode = 0;
        /// <summary>
        /// vtt holds the table index read for the voltage whose label contains VTT, and vttVol
        /// holds that voltage's SYSTEMINFOR id. Both stay -1 when no Vol1 to Vol6 label contains
        /// VTT, and runGPMode then skips its voltage write.
        /// </summary>
        private Int32 vtt = -1;
        private Int32 vttVol = -1;

        private String bios = "";
        /// <summary>
        /// Display lists filled once by buildTable and copied into the caller's list by
        /// getVolCount. csFanCtl serves all five fan ids.
        /// </summary>
        private List<string> csFanThreshold = new List<string>();
        private List<string> csFanCtl = new List<string>();

        private List<string> csPhase1 = new List<string>();
        /// <summary>
        /// Serves Phase2 through Phase6. getPhase indexes it with the phase value shifted right by
        /// four, so it must hold its two entries before getPhase runs for those ids.
        /// </summary>
        private List<string> csPhase2To6 = new List<string>();

        private List<string> csRatio = new List<string>();

        private List<byte> apslimit = new List<byte>();
        /// <summary>
        /// Filled by buildPhaseConfig in the constructor and passed to uP1618 with every
        /// checkCPUAutoPhase and setPhase1 call.
        /// </summary>
        private List<byte> apsconfig = new List<byte>();

        /// <summary>
        /// Empty until initFanLimit runs. getFanLimit and setFanLimit index it directly and throw
        /// ArgumentOutOfRangeException before then.
        /// </summary>
        private List<int> FanLimit = new List<int>();
        /// <summary>
        /// Filled by the SuperIO service at the end of the constructor. The default fan methods
        /// read fixed positions up to index 49, so the service must return at least fifty entries
        /// or those methods throw.
        /// </summary>
        private List<int> DefaultValue = new List<int>();
        /// <summary>
        /// Scratch list shared by GetCurrentCoreRatio and GetCurrentCoreFrequency. Each clears and
        /// refills it before reading, so it carries nothing from one call to the next.
        /// </summary>
        private List<int> TurboRatio = new List<int>();

        /// <summary>
        /// The same list instance is passed by reference to every GetBIOS and GetBIOSB call.
        /// </summary>
        private List<string> slTemp = new List<String>();

        /// <summary>
        /// Set only by setMBID. Both read back as zero before the first call, and setMBID stores a
        /// version of 1 when none is given.
        /// </summary>
        private int MBID = 0;
        private int MBVER = 0;

        /// <summary>
        /// Board name from the constructor. The label given to the comm service and returned for
        /// cboMB and cboSB is the first of two fixed names found in it, with a third name used when
        /// neither occurs.
        /// </summary>
        private String sMB = "";

        /// <summary>
        /// SMBus slave addresses and register ports used by getVol, setVol, checkCPUAutoPhase and
        /// setPhase1. Many members share a numeric value, among them 0xFF, 0x20, 0x26, 0x28 and
        /// 0x8A. Converting a value back to a member name with Enum.ToString or Enum.Parse
        /// therefore does not give a unique result.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0xFF,  // Only class1/class2.1 profile need this support ( VCCSA Offset ), 
            VOL1_PORT = 0xFF,
            VOL2_SLV = 0xFF,    //FF = VCS is controlled by CPU VID directly ( Most case ) 20 = VCCSA is controlled by 0x38
            VOL2_PORT = 0xFF,    // 50=SSID
            VOL3_SLV = 0xFF,    // RING is controlled by CPU VID directly
            VOL3_PORT = 0xFF,    // RING VID Port, 
            VOL4_SLV = 0x20,    // 0x20 = Vol2+Vcore2 DRMOS1
            VOL4_PORT = 0x1,    // VDDQ 
            VOL5_SLV = 0x20,    // 0x20 = Vol1+Vcore1 DRMOS234
            VOL5_PORT = 0x2,    // CPU DDR VID, DRMOS1-4, class0/some class1
            VOL6_SLV = 0x26,    // Mainboard common, SVID
            VOL6_PORT = 0x1,   // Control Vol3+ : SVID=0x1,
            REFVOL1_SLV = 0x26,
            REFVOL1_PORT = 0x2,
            REFVOL2_SLV = 0x26,
            REFVOL2_PORT = 0x3,
            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 0x1,
            REFVOL4_SLV = 0x28,
            REFVOL4_PORT = 0x2,
            REFVOL5_SLV = 0x8A,
            REFVOL5_PORT = 0xFF,
            REFVOL6_SLV = 0xFF,
            REFVOL6_PORT = 0xFF,
            CPU_PHASE = 0x8A,
            POWER_METER = 0xB4,
            POWERGEN =0x00,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A
        };

        /// <summary>
        /// Limits in the voltage table unit, where VOLT_UNIT (100000) is one volt: Vol1_Upper
        /// 230000 is 2.3 V and VolOffset1_Upper 5000 is 0.05 V. IsWarningLevel tests the Upper
        /// members, and both bounds for FSB. getWarningLevel writes the same numbers as literals,
        /// so a change here must be repeated there.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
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
            VolOffset6_Lower = 0
        };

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
        /// Ids passed to getPowerCardValue. The single-card watt method also picks its conversion
        /// formula by them.
        /// </summary>
        private enum POWERCARD
        {
            V1 = 0x20,
            V2 = 0x21,
            V3 = 0x22
        }

        private const int VOLTAGE = 0;
        private const int OVERVOTAGE = 20000;
        /// <summary>
        /// Divisor between table units and volts. getVol returns its value divided by this, so a
        /// table entry of 120000 comes back as 1.2, and getVolCount prints it as 1.2000.
        /// </summary>
        private const int VOLT_UNIT = 1000 * 100;
        /// <summary>
        /// Each power card reading is multiplied by this before the amp, volt and watt formulas are
        /// applied.
        /// </summary>
        private const int VOLT_STEP = 8;
        /// <summary>
        /// Cached getVol results in table units. For the nearest-match and SMBus cases the stored
        /// value is the matched table entry. The offset cases keep the converted mailbox reading
        /// even when it matches no entry.
        /// </summary>
        private long m_Vol1, m_Vol2 , m_Vol3 , m_Vol4 , m_Vol5, m_Vol6 , m_RefVol1, m_RefVol2 , m_RefVol3 , m_RefVol4, m_RefVol5 , m_RefVol6 , m_VolOffset1 , m_VolOffset2 , m_VolOffset3 , m_VolOffset4, m_VolOffset5 , m_VolOffset6;
        private float m_GPUFrequency;
        /// <summary>
        /// Raw SuperIO voltage readings. getVol multiplies them by 100 and divides by VOLT_UNIT, so
        /// it returns the reading divided by 1000.
        /// </summary>
        private float m_HWVol1, m_HWVol2, m_HWVol3, m_HWVol4, m_HWVol5, m_HWVol6, m_HWVol7;
        /// <summary>
        /// Stored LED states; getPhaseLED returns the inverse of each.
        /// </summary>
        private bool m_Led1, m_Led2, m_Led3, m_Led4, m_Led5, m_Led6, m_Led7;
        /// <summary>
        /// True while setFanControl or setFanTempControl programs the SuperIO. While it is set,
        /// getCPUFan and getSYSFan1 to getSYSFan3 skip their read and return the cached speed.
        /// getFanControl and getFanTempControl poll every 50 ms until it clears. It is a plain
        /// field, not a lock.
        /// </summary>
        private bool bsetFanControl = false;
        #endregion
        #region Constructor
        /// <summary>
        /// The order of steps matters. The services must exist before CPU, ddrtiming and uP1618 are
        /// built from them. The tables must be built before the VTT scan, because getVol's
        /// nearest-match lookups call First on a table and throw when it is empty.
        /// </summary>
        public MS7846_3(String _sMB)
        {
            sMB = _sMB;
            // The label passed here is chosen from sMB the same way SystemInfor chooses cboMB.
            // Among the numeric arguments, 0x5C and 0x5A equal HW_MONITOR2 and HW_MONITOR3.
            this.Class_PELRAVELCommService = new CommandCenter.Class.Class_PELRAVELCommService("INTEL", sMB.IndexOf("H81") != -1 ? "H81" : sMB.IndexOf("B85") != -1 ? "B85" : "H87", 0, 0, 1, 0, 0, 0x5C, 0x5A, 2);
            Class_PELRAVELSuperIOService = new CommandCenter.Class.Class_PELRAVELSuperIOService();
            Class_MSISMBService = new CommandCenter.Class.Class_MSISMBService();
            Class_PELRAVELClockService = new CommandCenter.Class.Class_PELRAVELClockService("ICCPROXY_9", "");
            Class_MSICPUService = new CommandCenter.Class.Class_MSICPUService();
            Class_MSIBIOSDataService = new CommandCenter.Class.Class_MSIBIOSDataService();
            Class_MSIDDRService = new CommandCenter.Class.Class_MSIDDRService();
            // CPU is given the same comm and CPU service objects this class uses.
            this.CPU = new CommandCenter.CPU.Intel.HaswellCPU.HaswellCPU(this.Class_PELRAVELCommService, this.Class_MSICPUService);

            // SystemInfor(129) is evaluated here, before the tables are built, and its text is
            // passed to ddrtiming. The raw id goes through the same switch as any SYSTEMINFOR
            // value.
            ddrtiming = new DDR.Timing.DDRTIMING(this.Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, SystemInfor(129), 2, false);
            uP1618 = new CommandCenter.UPI.uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);

            // Builds the selection tables for SYSTEMINFOR ids up to and including FSBVol, the
            // highest buildTable case, in parallel. In buildTable each id touches only its own
            // list, so the builds do not share a list.
            Parallel.For(0, (int)Mainboard.SYSTEMINFOR.FSBVol + 1, i =>
                {
                    // The builds run in parallel, so these log lines can appear in any order.
                    Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((Mainboard.SYSTEMINFOR)i).ToString()), false);
                    buildTable(i);
                });
            
            // Scans Vol1 through Vol6 for a label containing VTT, ignoring case, and the last
            // match wins. getVol runs with bHWAction true, so this reads hardware during
            // construction. It leaves the current index in vtt for runGPMode to write back.
            for (int i = (int)Mainboard.SYSTEMINFOR.Vol1; i < (int)Mainboard.SYSTEMINFOR.Vol6 + 1; i++)
            {
                if (SystemInfor(i).ToUpper().IndexOf("VTT") > -1)
                {
                    getVol(i, ref vtt, true);
                    vttVol = i;
                }
            }
            // apsconfig must be filled before checkCPUAutoPhase or setPhase1 hands it to uP1618.
            // Calling either builder again appends a second copy of its bytes.
            buildPhaseLimit();
            buildPhaseConfig();

            // Loads the defaults that getDefaultFanControl, getDefaultFanTempControl and
            // GetDefaultFanMode read by fixed index.
            Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref DefaultValue);
        }
        #endregion

        #region interface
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

        private void buildPhaseLimit()
        {
            apslimit.Add(0x4f);
            apslimit.Add(0x38);
            apslimit.Add(0x1f); 
            apslimit.Add(0x8);
            apslimit.Add(0x4); 
        }

        private void buildPhaseConfig()
        {
            apsconfig.Add(0x45);
            apsconfig.Add(0x23);
            apsconfig.Add(0x01);
        }

        /// <summary>
        /// Appends five limits of 1000, one for each fan id 0 to 4. It appends rather than resets,
        /// so a second call leaves ten entries, and ids 0 to 4 still read the first five.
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
        /// fanid is used directly as the list index, so valid ids run from 0 to FanLimit.Count - 1.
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
        /// Timing ids 0 and 81 are answered by ddrtiming; every other id goes to the DDR service.
        /// </summary>
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            if (Timing == 81 || Timing == 0)
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }

        /// <summary>
        /// The value is ddrtiming's reading for the channel, returned as its ToString text.
        /// </summary>
        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string sValue = "";
            sValue = ddrtiming.getHaswellTimingValue(Timing, Channel).ToString();

            return sValue;
        }
        public override void SetChannel(int iChannel)
        {
            ddrtiming.setchannel(iChannel);
        }

        public override void SetTimingValue(int Timing, string value, int Channel = 0)
        {
            ddrtiming.setHaswellTimingValue(Timing, value, Channel);
        }

        public override MyExtensions.DDRData GetDDRData(byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }

        /// <summary>
        /// Returns the DRAM frequency as a whole number and hands the raw ratio back through ratio.
        /// The result scales linearly with blck, so doubling blck doubles it.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int result = 0;
            
            // The value read from memory holds the ratio in its low four bits and the reference
            // selector in bit 4.
            result = this.Class_PELRAVELCommService.readMemory(0xFED15E00);
            int bit = (result & 0x10) >> 4;
            result &= 0xF;
            ratio = result;
            // Worked example with ratio 8 and blck 100. Bit 0 gives (8*2*13333+5)*100/10000 =
            // 2133.33, truncated to 2133. Bit 1 gives 8*2*10000*100/10000 = 1600. After the shift
            // and mask the bit is 0 or 1, so one of the two branches always runs.
            if (bit == 0) //133Mhz Base Clock
                result = (int)Convert.ToDouble((result * 2 * 13333 + 5) * blck / 10000.0d);
            else if (bit == 1) //100Mhz Base Clock
                result = (int)Convert.ToDouble((result * 2 * 10000) * blck / 10000.0d);
       
            return result;
        }

        /// <summary>
        /// Both factors are truncated to int before multiplying, so a clock of 100.3 and a
        /// multiplier of 36.0 give 3600. The multiplier comes from the cache, so it is zero until
        /// getCPUMutilper or getCPUsetMutilper has run with bHWAction true.
        /// </summary>
        public override int getCPUCoreFreq()
        {
            int cpucorefreq = (int)getCPUClock() * (int)getCPUMutilper();
            return cpucorefreq;
        }

        /// <summary>
        /// m_CPUMutilper is shared with getCPUsetMutilper, so the cached value comes from whichever
        /// of the two last read hardware.
        /// </summary>
        public override float getCPUMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                this.m_CPUMutilper = this.Class_MSICPUService.getCPUMutilper();
            }
            return m_CPUMutilper;
        }

        /// <summary>
        /// getRingsetMutilper and getRingMutilper share m_RingMutilper. A cached read returns the
        /// result of whichever service call last ran with bHWAction true.
        /// </summary>
        public override float getRingsetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                this.m_RingMutilper = this.Class_MSICPUService.GetRingsetMutilper();
            }
            return this.m_RingMutilper;
        }

        public override float getRingMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                this.m_RingMutilper = this.Class_MSICPUService.getRingMutilper();
            }
            return this.m_RingMutilper;
        }

        /// <summary>
        ///  OS only
        /// </summary>
        /// <param name="bHWAction"></param>
        /// <returns></returns>
        public override float getGTSetMutilper(bool bHWAction = false)
        {
            // The request word is written to MSR 0x150 first, and the same register is then read.
            // The multiplier is the low byte of the value read, so 0x00000022 gives 34.0. Without
            // bHWAction the last cached value is returned, which is zero at first.
            if (bHWAction)
            {
                uint result = 0;
                this.Class_PELRAVELCommService.writeMSR(0x150, 0x00, 0x80000110);
                uint _result = this.Class_PELRAVELCommService.readMSR(0x150, ref result);
                m_GTMutilper = ((float)(_result & 0xff));
            }
            return m_GTMutilper;
        }

        /// <summary>
        /// output starts at zero and is returned as the CPU service leaves it. The default is
        /// looked up by a fixed name.
        /// </summary>
        public override float getDefaultCPUMutilper()
        {
            float output = 0.0f;
            this.Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref output);
            return output;
        }

        public override float getDefaultRingMutilper()
        {
            float output = 0.0f;
            this.Class_MSICPUService.GetDefaultValue("GetRingsetMutilper", ref output);
            return output;
        }

        //HWM
        public override float getCPUsetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                this.m_CPUMutilper = this.Class_MSICPUService.GetCPUsetMutilper();
            }
            return m_CPUMutilper;
        }

        public override float getDMailboxCPUMutilper()
        {
            float output = 0.0f;
            this.Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref output);
            return output;
        }

        /// <summary>
        /// Refreshes the core count first, which also updates m_CoreNo, then appends one default
        /// per core under the names Core1Raiolimit, Core2Raiolimit and so on. The list is appended
        /// to, so any entries already in value stay in front.
        /// </summary>
        public override void getDCPUlimit(ref List<float> value)
        {
            float output = 0.0f;
            int _CoreNo = 0;
            int _ThreadNo = 0;

            getCPUCoreAndThreadNumber(ref _CoreNo, ref _ThreadNo);

            for (int i = 0; i < _CoreNo; i++)
            {
                this.Class_MSICPUService.GetDefaultValue(string.Format("Core{0}Raiolimit", (i + 1)), ref output);
                value.Add(output);
            }

        }

        /// <summary>
        /// Queries the CPU service on every call, whatever bHWAction is. It stores the counts for
        /// the per-core methods that use m_CoreNo.
        /// </summary>
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            this.Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }

        /// <summary>
        /// Uses the cached core count, so the list reflects the count from the last
        /// getCPUCoreAndThreadNumber call.
        /// </summary>
        public override List<int> getCoreTemperature()
        {
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }

        /// <summary>
        /// The CPU service fills TurboRatioLimit for m_CoreNo cores, and the maximum ratio is
        /// returned as unsigned. The second parameter is not passed on.
        /// </summary>
        public override UInt32 getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true,bool bHWAction = false)
        {
            int CPUMaxTurboRatio_CoreRatioLimit = 0;
            this.Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref CPUMaxTurboRatio_CoreRatioLimit, ref TurboRatioLimit, bHWAction);
            return (uint)CPUMaxTurboRatio_CoreRatioLimit;
        }

        public override void getDefaultCPUTurboRatio(ref List<int> TurboRatioLimit)
        {
            this.Class_MSICPUService.getDefaultCPUTurboRatio(m_CoreNo, ref TurboRatioLimit);
        }

        public override double GetCurrentBaseClock()
        {
            return this.Class_PELRAVELClockService.GetCurrentBaseClock();
        }

        public override double GetCurrentFrequency()
        {
            return this.Class_PELRAVELClockService.GetCurrentFrequency();
        }

        /// <summary>
        /// Uses the clock service's per-core ratios when it returns a list whose first value is not
        /// negative. Otherwise it rereads the turbo ratio limits from hardware and builds the list
        /// from them, so the fallback depends on how many entries the CPU service put in
        /// TurboRatio.
        /// </summary>
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> list = new List<double>();
            list = this.Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);

            // An empty list and a negative first value both take the fallback path.
            if (list.Count == 0 || list[0] < 0)
            {
                list.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio,false,true);


                // Each guard compares against a COREID member and, when it passes, appends the
                // TurboRatio entry at that slot's index. That read throws if the CPU service
                // returned fewer entries.
                if (iCoreNo > (int)MainboardConst.COREID.CORE_1)
                    list.Add((double)TurboRatio[0]);

                if (iCoreNo > (int)MainboardConst.COREID.CORE_2)
                    list.Add((double)TurboRatio[1]);

                if (iCoreNo > (int)MainboardConst.COREID.CORE_3)
                    list.Add((double)TurboRatio[2]);

                if (iCoreNo > (int)MainboardConst.COREID.CORE_4)
                    list.Add((double)TurboRatio[3]);

                if (iCoreNo > (int)MainboardConst.COREID.CORE_5)
                    list.Add((double)TurboRatio[4]);

                if (TurboRatio.Count > (int)MainboardConst.COREID.CORE_6)
                    list.Add((double)TurboRatio[5]);

                if (iCoreNo > (int)MainboardConst.COREID.CORE_7)
                    list.Add((double)TurboRatio[6]);

                if (iCoreNo > (int)MainboardConst.COREID.CORE_8)
                    list.Add((double)TurboRatio[7]);
 
            }
            return list;
        }

        /// <summary>
        /// Same fallback as GetCurrentCoreRatio, but each ratio is multiplied by the clock.
        /// getCPUClock ignores its argument and reads the clock service for every entry.
        /// </summary>
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> list = new List<double>();
            list = this.Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);

            if (list.Count == 0 || list[0] < 0)
            {
                list.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);


                // A ratio of 36 with a clock of 100.0 gives 3600.0.
                if (iCoreNo > (int)MainboardConst.COREID.CORE_1)
                    list.Add(TurboRatio[0] * getCPUClock(true));

                if (iCoreNo > (int)MainboardConst.COREID.CORE_2)
                    list.Add(TurboRatio[1] * getCPUClock(false));

                if (iCoreNo > (int)MainboardConst.COREID.CORE_3)
                    list.Add(TurboRatio[2] * getCPUClock(false));

                if (iCoreNo > (int)MainboardConst.COREID.CORE_4)
                    list.Add(TurboRatio[3] * getCPUClock(false));

                if (iCoreNo > (int)MainboardConst.COREID.CORE_5)
                    list.Add(TurboRatio[4] * getCPUClock(false));

                if (TurboRatio.Count > (int)MainboardConst.COREID.CORE_6)
                    list.Add(TurboRatio[5] * getCPUClock(false));

                if (iCoreNo > (int)MainboardConst.COREID.CORE_7)
                    list.Add(TurboRatio[6] * getCPUClock(false));

                if (iCoreNo > (int)MainboardConst.COREID.CORE_8)
                    list.Add(TurboRatio[7] * getCPUClock(false));

            }

            return list;

        }
        
        public override long checkOVSwitch()
        {
            return 0;
        }

        /// <summary>
        /// Returns 0, so getVol's Vol2 value is getVCoreOffset alone.
        /// </summary>
        public override long getVCoreVID()
        {
            return 0;
        }

        /// <summary>
        /// Reads the voltage word for mailbox index 0 and converts it to table units of VOLT_UNIT
        /// per volt. A raw 0 returns -1, which getVol matches to the Auto entry of the Vol2 table.
        /// </summary>
        public override long getVCoreOffset()
        {
            long result = 0;

            int nCPUSVIDVoltageOffset = 0;

            this.Class_MSICPUService.getMailBoxData((int)MainboardConst.MAILBOX_COMMAND.READ_VOL_COMMAND, 0, ref nCPUSVIDVoltageOffset);

            // 0 becomes -1; other values are clamped to 819..1843 before conversion.
            result = (nCPUSVIDVoltageOffset == 0) ? (-1) : (nCPUSVIDVoltageOffset < 819) ? (819) : ((nCPUSVIDVoltageOffset > 1843) ? (1843) : (nCPUSVIDVoltageOffset));

            if (result >= 0)
            {
                // The conversion divides by 1024 and rounds to a thousandth of a volt. 1024 gives
                // (1.0*10000+5)/10 = 1000.5, truncated to 1000, then multiplied by 100 to 100000
                // (1.0 V). 819 gives 80000 and 1843 gives 180000.
                double temp1 = Convert.ToDouble(result) / 1024;
                result = (int)((temp1 * 10000 + 5) / 10);
            }

            // -1 is returned unchanged; every other value is multiplied by 100.
            return (result < 0) ? (result) : (result * 100);
        }

        /// <summary>
        /// Returns the same value as getSVIDOffset.
        /// </summary>
        public override long getSVIDMaxVol()
        {
            return getSVIDOffset();
        }

        /// <summary>
        /// Reads the SVID word from the mailbox and converts it the same way as getVCoreOffset, but
        /// with a different clamp and no -1 result.
        /// </summary>
        public override long getSVIDOffset()
        {
            long result = 0;
            int SVIDVoltageOffset = 0;

            this.Class_MSICPUService.getMailBoxData((int)MainboardConst.MAILBOX_COMMAND.READ_SVID_BACK_DOOR, 0, ref SVIDVoltageOffset);
            // Readings below 1229 become 1843, not 1229, so a zero reply comes back as 180000 (1.8
            // V), the value getVolDefault uses as the Vol1 default. Readings above 3112 become
            // 3112, which converts to 303900.
            result = (SVIDVoltageOffset < 1229) ? (1843) : (SVIDVoltageOffset > 3112) ? (3112) : SVIDVoltageOffset;
            double temp1 = Convert.ToDouble(result) / 1024;
            // 1229 gives (1.2002*10000+5)/10 = 1200.7, truncated to 1200 and returned as 120000,
            // the first Vol1 entry. setSVIDVol encodes 120000 back to 1229.
            result = (int)((temp1 * 10000 + 5) / 10);

            return result * 100;
        }

        /// <summary>
        /// Same as getVCoreOffset but reads mailbox index 2, the index setRingVol writes.
        /// </summary>
        public override long getRingOffset()
        {
            long result = 0;
            int RingVoltageOffset = 0;

            this.Class_MSICPUService.getMailBoxData((int)MainboardConst.MAILBOX_COMMAND.READ_VOL_COMMAND, 2, ref RingVoltageOffset);

            result = (RingVoltageOffset == 0) ? (-1) : ((RingVoltageOffset < 819) ? (819) : ((RingVoltageOffset > 1843) ? (1843) : (RingVoltageOffset)));
            
            if (result >= 0)
            {
                double temp1 = Convert.ToDouble(result) / 1024;
                result = (int)((temp1 * 10000 + 5) / 10);
            }

            return (result < 0) ? (result) : (result * 100);

        }

        /// <summary>
        /// Same as getVCoreOffset but reads mailbox index 1, the index setGTVol writes.
        /// </summary>
        public override long getGTOffset()
        {
            long result = 0;
            int RingVoltageOffset = 0;

            this.Class_MSICPUService.getMailBoxData((int)MainboardConst.MAILBOX_COMMAND.READ_VOL_COMMAND, 1, ref RingVoltageOffset);
            result = (RingVoltageOffset == 0) ? (-1) : ((RingVoltageOffset < 819) ? (819) : ((RingVoltageOffset > 1843) ? (1843) : (RingVoltageOffset)));
            
            if (result >= 0)
            {
                double temp1 = Convert.ToDouble(result) / 1024;
                result = (int)((temp1 * 10000 + 5) / 10);
            }

            return (result < 0) ? (result) : (result * 100);
        }

        /// <summary>
        /// Reads the offset for the given mailbox index without clamping. A reply of 5 gives
        /// (5/1024*10000+5)/10 = 5.38, truncated to 5 and returned as 500, which is entry 1 of the
        /// offset tables. setVolOffset encodes 500 back to 5.
        /// </summary>
        public override long getVolOffset(int Vol)
        {
            long result = 0;
            int VoltageOffset = 0;

            this.Class_MSICPUService.getMailBoxOffsetData(Vol, ref  VoltageOffset);
            result = VoltageOffset;

            // A negative reply skips the conversion but is still multiplied by 100, so -1 comes
            // back as -100.
            if (result >= 0)
            {
                double temp1 = Convert.ToDouble(result) / 1024;
                result = (int)((temp1 * 10000 + 5) / 10);
            }

            return result * 100;
        }

        public override long checkCPUOVSwitch()
        {
            return 0;
        }

        /// <summary>
        /// Returns a temperature for the id. CPUTemp, SYSTemp and the MOS ids use cached fields
        /// that are refreshed only with bHWAction true and a label. CPURTemp and CPUTjunction ask
        /// the CPU service on every call, and unknown ids return 0.
        /// </summary>
        public override Int32 getTemp(Int32 Temp, bool bHWAction = false)
        {
            int ret = 0;
            switch (Temp)
            {
                case (int)Mainboard.SYSTEMINFOR.CPUTemp:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.CPUTemp) != "")
                    {
                        // A reading of 0 or 255 is taken as no sensor value. It is replaced by
                        // Tjmax minus the CPU service's core reading, so Tjmax 100 and a reading
                        // of 62 give 38.
                        m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(0xF0);
                        if (m_CPUTemp == 0 || m_CPUTemp == 255)
                        {
                            m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                        }
                    }
                    ret = m_CPUTemp;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYSTemp:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SYSTemp) != "")
                    {
                        // A reading of 255 or more is dropped and the previous cached value kept.
                        ret = Class_PELRAVELSuperIOService.hw_GetnVolt(0x90);
                        m_SYSTemp = ret < 255 ? ret : m_SYSTemp;
                    }
                    ret = m_SYSTemp;
                    break;
                case (int)Mainboard.SYSTEMINFOR.NBTemp:
                    ret = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPURTemp:
                    ret = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPUTjunction:
                    ret = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;


                // The MOS cases store fixed values, 20 through 65 in steps of five, and only when
                // SystemInfor gives the id a label. SystemInfor has no case for these ids, so they
                // stay zero.
                case (int)Mainboard.SYSTEMINFOR.MOSTemp1:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.MOSTemp1) != "")
                        m_MOSTemp1 = 20;
                    ret = m_MOSTemp1;
                    break;
                case (int)Mainboard.SYSTEMINFOR.MOSTemp2:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.MOSTemp2) != "")
                        m_MOSTemp2 = 25;
                    ret = m_MOSTemp2;
                    break;
                case (int)Mainboard.SYSTEMINFOR.MOSTemp3:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.MOSTemp3) != "")
                        m_MOSTemp3 = 30;
                    ret = m_MOSTemp3;
                    break;
                case (int)Mainboard.SYSTEMINFOR.MOSTemp4:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.MOSTemp4) != "")
                        m_MOSTemp4 = 35;
                    ret = m_MOSTemp4;
                    break;
                case (int)Mainboard.SYSTEMINFOR.MOSTemp5:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.MOSTemp5) != "")
                        m_MOSTemp5 = 40;
                    ret = m_MOSTemp5;
                    break;
                case (int)Mainboard.SYSTEMINFOR.MOSTemp6:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.MOSTemp6) != "")
                        m_MOSTemp6 = 45;
                    ret = m_MOSTemp6;
                    break;
                case (int)Mainboard.SYSTEMINFOR.MOSTemp7:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.MOSTemp7) != "")
                        m_MOSTemp7 = 50;
                    ret = m_MOSTemp7;
                    break;
                case (int)Mainboard.SYSTEMINFOR.MOSTemp8:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.MOSTemp8) != "")
                        m_MOSTemp8 = 55;
                    ret = m_MOSTemp8;
                    break;
                case (int)Mainboard.SYSTEMINFOR.MOSTemp9:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.MOSTemp9) != "")
                        m_MOSTemp9 = 60;
                    ret = m_MOSTemp9;
                    break;
                case (int)Mainboard.SYSTEMINFOR.MOSTemp10:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.MOSTemp10) != "")
                        m_MOSTemp10 = 65;
                    ret = m_MOSTemp10;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Clears csItem and fills it with display strings for the id in table order, so the string
        /// at index i matches the table index i used by getVol and setVol. Count is set only for
        /// list-backed cases. PLLOverride and the fan, threshold and phase cases fill csItem but
        /// return 0, and unknown ids leave it empty.
        /// </summary>
        public override Int32 getVolCount(Int32 Vol, ref List<string> csItem)
        {
            csItem.Clear();

            int Count = 0;
            string strTemp;

            switch (Vol)
            {
                case (int)Mainboard.SYSTEMINFOR.GPUVol:
                    Count = vt.GPURatio.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        strTemp = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, strTemp);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.PLLOverride:
                    for (int i = 0; i < vt.PLLOverride.Count(); i++)
                    {
                        csItem.Insert(i, vt.PLLOverride[i]);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.RingVol:
                    Count = vt.RingRatio.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        // -1 marks the Auto entry. Any other ratio prints with one decimal, so 40
                        // shows as 40.0.
                        if (vt.RingRatio[i] == -1)
                            strTemp = "Auto";
                        else
                            strTemp = string.Format("{0:0.0}", vt.RingRatio[i]);
                        csItem.Insert(i, strTemp);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPURatio:
                    Count = vt.Multiplier.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        strTemp = string.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, strTemp);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.FSBVol:
                    Count = vt.FSB.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        strTemp = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, strTemp);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.Vol1:
                    Count = vt.Vol1.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        // Vol1 as built here has no -1 entry. Vol2, Vol3 and DDRRef5 start with
                        // one, so their index 0 shows Auto.
                        if (vt.Vol1[i] == -1)
                            strTemp = string.Format("Auto", vt.Vol1[i] / VOLT_UNIT);
                        else
                            strTemp = string.Format("{0:0.0000}", vt.Vol1[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, strTemp);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.Vol2:
                    Count = vt.Vol2.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            strTemp = string.Format("Auto", vt.Vol2[i] / VOLT_UNIT);
                        else
                            strTemp = string.Format("{0:0.0000}", vt.Vol2[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, strTemp);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.Vol3:
                    Count = vt.Vol3.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        if (vt.Vol3[i] == -1)
                            strTemp = string.Format("Auto", vt.Vol3[i] / VOLT_UNIT);
                        else
                            strTemp = string.Format("{0:0.0000}", vt.Vol3[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, strTemp);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.Vol4:
                    Count = vt.Vol4.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        strTemp = string.Format("{0:0.0000}", vt.Vol4[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, strTemp);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.Vol5:
                    Count = vt.Vol5.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        strTemp = string.Format("{0:0.0000}", vt.Vol5[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, strTemp);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.Vol6:
                    Count = vt.Vol6.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        strTemp = string.Format("{0:0.0000}", vt.Vol6[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, strTemp);
                    }
                    break;

                // These ids share the DDRRef list, so they offer the same choices, and one index
                // means the same voltage for each.
                case (int)Mainboard.SYSTEMINFOR.RefVol1:      // VCC
                case (int)Mainboard.SYSTEMINFOR.RefVol2:   // VCCSSC
                case (int)Mainboard.SYSTEMINFOR.RefVol3:   // VTT
                case (int)Mainboard.SYSTEMINFOR.RefVol4:   // VAXG
                case (int)Mainboard.SYSTEMINFOR.RefVol6:   // VDDQ
                    Count = vt.DDRRef.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        strTemp = string.Format("{0:0.0000}", vt.DDRRef[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, strTemp);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.RefVol5:   // VAXG
                    Count = vt.DDRRef5.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            strTemp = string.Format("Auto", vt.DDRRef5[i] / VOLT_UNIT);
                        else
                            strTemp = string.Format("{0:0.0000}", vt.DDRRef5[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, strTemp);
                    }
                    break;

                // All six offset ids show VolOffset1's strings. The six offset tables are built
                // identically, so the indices still match each id's own table.
                case (int)Mainboard.SYSTEMINFOR.VolOffset1:
                case (int)Mainboard.SYSTEMINFOR.VolOffset2:
                case (int)Mainboard.SYSTEMINFOR.VolOffset3:
                case (int)Mainboard.SYSTEMINFOR.VolOffset4:
                case (int)Mainboard.SYSTEMINFOR.VolOffset5:
                case (int)Mainboard.SYSTEMINFOR.VolOffset6:
                    Count = vt.VolOffset1.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        strTemp = string.Format("{0:0.0000}", vt.VolOffset1[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, strTemp);
                    }
                    break;
                // These cases copy lists built once in the constructor. Count is not set, so the
                // return value stays 0.
                case (int)Mainboard.SYSTEMINFOR.FanThreshold:
                    for (int i = 0; i < csFanThreshold.Count(); i++)
                        csItem.Insert(i, csFanThreshold[i]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.Phase1:
                    for (int i = 0; i < csPhase1.Count(); i++)
                        csItem.Insert(i, csPhase1[i]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.Phase2:
                case (int)Mainboard.SYSTEMINFOR.Phase3:
                case (int)Mainboard.SYSTEMINFOR.Phase4:
                case (int)Mainboard.SYSTEMINFOR.Phase5:
                case (int)Mainboard.SYSTEMINFOR.Phase6:
                    for (int i = 0; i < csPhase2To6.Count(); i++)
                        csItem.Insert(i, csPhase2To6[i]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPUFan:
                case (int)Mainboard.SYSTEMINFOR.SYSFan1:
                case (int)Mainboard.SYSTEMINFOR.SYSFan2:
                case (int)Mainboard.SYSTEMINFOR.SYSFan3:
                case (int)Mainboard.SYSTEMINFOR.SYSFan4:
                    for (int i = 0; i < csFanCtl.Count(); i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
            }
            return Count;
        }
        
        /// <summary>
        /// bHWAction is not used; the clock service is queried on every call.
        /// </summary>
        public override double getCPUClock(bool bHWAction = false)
        {
            double dCPUclock = 0;
            dCPUclock = this.Class_PELRAVELClockService.GetClockValue();
            return dCPUclock;
        }
        /// <summary>
        /// fsb goes to the clock service with an empty second argument whatever blck holds, and
        /// false is returned regardless of the outcome.
        /// </summary>
        public override bool setCPUClock(double fsb,string blck = "")
        {
            Class_PELRAVELClockService.SetClockValue(fsb, "");
            return false;
        }

        public override void setCPUMutilper(float value, bool SetByBios = false)
        {
            this.Class_MSICPUService.setCPUMutilper(value, SetByBios);
        }

        public override void setRingMutilper(float value)
        {
            this.Class_MSICPUService.setRingMutilper(value);
        }


        /// <summary>
        /// Passes m_CoreNo, so the core count must have been read first for every core to be
        /// covered.
        /// </summary>
        public override void setCoreCPUMutilper(List<float> ratio)
        {
            this.Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);  
           
        }

        /// <summary>
        /// Follows the getGTSetMutilper pattern on MSR 0x150: write a request word and read the
        /// register. It then clears the low byte of the value read and writes it back with a second
        /// command word.
        /// </summary>
        public override void setCPUMutilperMailbox(float value)
        {

            UInt32 result = 0;
            UInt32 _result = 0;

            this.Class_PELRAVELCommService.writeMSR(0x150, 0x00, 0x80000010);
            result = this.Class_PELRAVELCommService.readMSR(0x150, ref _result);
            // Only the low byte is cleared, so a read of 0x12345628 is written back as 0x12345600.
            result &= Convert.ToUInt32(0xFFFFFF00);
            this.Class_PELRAVELCommService.writeMSR(0x150, result, 0x80000011);

        }

        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            this.Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }

        /// <summary>
        /// While a fan write is in progress the read is skipped and the cached speed returned.
        /// Readings of 0x4444 or more are discarded, so such a reading leaves the last stored speed
        /// in place.
        /// </summary>
        public override int getCPUFan(bool bHWAction = false)
        {
            int CPU_FAN_Speed = 0;

            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.CPUFan) != "")
                {
                    CPU_FAN_Speed = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC2);
                    if (CPU_FAN_Speed < 0x4444)
                    {
                        m_CPUFan = CPU_FAN_Speed;
                    }
                }
            }

            return m_CPUFan;
        }

        /// <summary>
        /// Same pattern as getCPUFan on SuperIO register 0xC0.
        /// </summary>
        public override int getSYSFan1(bool bHWAction = false)
        {
            int CPU_FAN_Speed = 0;

            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SYSFan1) != "")
                {
                    CPU_FAN_Speed = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
                    if (CPU_FAN_Speed < 0x4444)
                    {
                        m_SYSFan1 = CPU_FAN_Speed;
                    }
                }
            }

            return m_SYSFan1;

        }

        /// <summary>
        /// Same pattern as getCPUFan on register 0xC6.
        /// </summary>
        public override int getSYSFan2(bool bHWAction = false)
        {
            int CPU_FAN_Speed = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SYSFan2) != "")
                {
                    CPU_FAN_Speed = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC6);
                    if (CPU_FAN_Speed < 0x4444)
                    {
                        m_SYSFan2 = CPU_FAN_Speed;
                    }
                }
            }
            return m_SYSFan2;


        }

        /// <summary>
        /// Same pattern as getCPUFan on register 0xC4.
        /// </summary>
        public override int getSYSFan3(bool bHWAction = false)
        {
            int CPU_FAN_Speed = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SYSFan3 ) != "")
                {
                    CPU_FAN_Speed = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC4);
                    if (CPU_FAN_Speed < 0x4444)
                    {
                        m_SYSFan3 = CPU_FAN_Speed;
                    }
                }
            }
            return m_SYSFan3;

        }

        /// <summary>
        /// Reads register 0xC0, the one getSYSFan1 reads, without checking bsetFanControl. Any
        /// reading is cached. The result is 0 when the cached value exceeds 0x4444 (17476), so
        /// 0x4444 itself is returned unchanged.
        /// </summary>
        public override int getSYSFan4(bool bHWAction = false)
        {

            if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SYSFan4) != "")
            {
                this.m_SYSFan4 = this.Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
            }

            return (this.m_SYSFan4 > 0x4444) ? 0 : m_SYSFan4; // > 17476
        }

        /// <summary>
        /// Always returns 0; nothing is read.
        /// </summary>
        public override int getSYSFan5(bool bHWAction = false)
        {
            this.m_SYSFan5 = 0;
         
            return m_SYSFan5;
        }

        /// <summary>
        /// Returns the selected value divided by VOLT_UNIT and reports the table index in pos1. For
        /// voltage ids the result is in volts. For GPUVol and RingVol it is the index divided by
        /// VOLT_UNIT, and for GPUFVol a frequency. Each case reads hardware only with bHWAction
        /// true and a label, otherwise it returns the cached value.
        /// </summary>
        public override float getVol(Int32 Vol, ref Int32 pos1, bool bHWAction = false)
        {
            // pos1 is reset on entry, so a call without hardware access always reports index 0,
            // whatever index the cached value came from.
            pos1 = 0;
            float result = 0.0f;
            byte result1 = 0;
            switch (Vol)
            {
                case (int)Mainboard.SYSTEMINFOR.GPUFVol:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.GPUFVol) != "")
                    {
                        int GPURatio = 0;
                        GPURatio = Class_PELRAVELCommService.readMemory(0xFED15949);
                        // A first clock reading of zero is replaced by 100. Otherwise the clock is
                        // read a second time and that value is used.
                        double temp = getCPUClock(true) == 0 ? 100 : getCPUClock(false);
                        // Stored multiplied by VOLT_UNIT, so the final division returns the ratio
                        // times half the clock: ratio 24 with a clock of 100 gives 1200.
                        m_GPUFrequency = GPURatio * ((float)(temp / 2)) * VOLT_UNIT;
                    }
                    result = m_GPUFrequency;
                    break;
                case (int)Mainboard.SYSTEMINFOR.GPUVol:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.GPUFVol) != "")
                    {
                        int GPURatio = 0;
                        GPURatio = Class_PELRAVELCommService.readMemory(0xFED15949);
                        // This case is guarded by the GPUFVol label. A ratio not in vt.GPURatio
                        // gives pos1 -1.
                        pos1 = vt.GPURatio.IndexOf((int)GPURatio);
                    }
                    result = pos1;
                    break;
                case (int)Mainboard.SYSTEMINFOR.RingVol:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.RingVol) != "")
                    {
                        float ringRatio = this.getRingsetMutilper(true);
                        // Ratios 0 and 80 are looked up as -1, the entry getVolCount shows as
                        // Auto. A ratio missing from vt.RingRatio gives pos1 -1.
                        float _ringRatio = (ringRatio == 0 || ringRatio == 80) ? (-1.0f) : (ringRatio);
                        pos1 = vt.RingRatio.IndexOf(_ringRatio);
                    }
                    result = pos1;
                    break;

                case (int)Mainboard.SYSTEMINFOR.Vol1:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.Vol1) != "")
                    {
                        // The mailbox value comes through getSVIDOffset, so it is already clamped
                        // and in table units.
                        m_Vol1 = getSVIDOffset();
                        // Nearest-match lookup: OrderBy sorts the table by distance to the
                        // reading, First takes the closest entry, and IndexOf turns it into an
                        // index. Vol1 steps by 100, so 180050 is 50 from both 180000 and 180100.
                        // The stable sort keeps the earlier entry, 180000 at index 600. First
                        // throws on an empty table.
                        pos1 = vt.Vol1.IndexOf((int)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    result = m_Vol1;
                    break;

                case (int)Mainboard.SYSTEMINFOR.Vol2:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.Vol2) != "")
                    {
                        // getVCoreVID returns 0, so this is the offset alone. A mailbox reply of 0
                        // gives -1, which matches the leading -1 entry of Vol2 at index 0 (Auto).
                        m_Vol2 = getVCoreVID() + getVCoreOffset();
                        pos1 = vt.Vol2.IndexOf((int)vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count)
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    result = m_Vol2;
                    break;

                case (int)Mainboard.SYSTEMINFOR.Vol3:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.Vol3) != "")
                    {
                        // Same nearest match against Vol3, using the ring reading.
                        m_Vol3 = getRingOffset();
                        pos1 = vt.Vol3.IndexOf((int)vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count)
                            m_Vol3 = vt.Vol3[pos1];

                    }
                    result = m_Vol3;
                    break;
                case (int)Mainboard.SYSTEMINFOR.Vol4:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.Vol4) != "")
                    {
                        // Reads the register byte from the SMBus device and maps it back to an
                        // index through the code list built alongside the value list.
                        result1 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        // 0x40 is read as 0 and maps to the code-0 entry. None of the code lists
                        // built here contains 0x40.
                        if (result1 == 0x40) result1 = 0;
                        // A code missing from the list gives -1, and the range check then leaves
                        // m_Vol4 at its previous value. Code 5 gives index 5 and 105000 + 5*1000 =
                        // 110000 (1.1 V).
                        pos1 = vt.Vol4ToSMBVal.IndexOf((int)result1);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    result = m_Vol4;
                    break;
                case (int)Mainboard.SYSTEMINFOR.Vol5:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.Vol5) != "")
                    {
                        result1 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (result1 == 0x40) result1 = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf((int)result1);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    result = m_Vol5;
                    break;
                case (int)Mainboard.SYSTEMINFOR.Vol6:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.Vol6) != "")
                    {
                        result1 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        if (result1 == 0x40) result1 = 0;
                        pos1 = vt.Vol6ToSMBVal.IndexOf((int)result1);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    result = m_Vol6;
                    break;
                case (int)Mainboard.SYSTEMINFOR.RefVol1:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.RefVol1) != "")
                    {
                        result1 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (result1 == 0x40) result1 = 0;
                        // DDRRefToSMBVal runs from 0x3F down to 0, so a code c at or below 0x3F
                        // sits at index 63 - c. Code 0 gives index 63 and 75000 (0.75 V); code
                        // 0x3F gives index 0 and 43500.
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)result1);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    result = m_RefVol1;
                    break;
                case (int)Mainboard.SYSTEMINFOR.RefVol2:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.RefVol2) != "")
                    {
                        result1 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (result1 == 0x40) result1 = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)result1);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol2 = vt.DDRRef[pos1];
                    }
                    result = m_RefVol2;
                    break;
                case (int)Mainboard.SYSTEMINFOR.RefVol3:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.RefVol3) != "")
                    {
                        result1 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (result1 == 0x40) result1 = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)result1);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol3 = vt.DDRRef[pos1];
                    }
                    result = m_RefVol3;
                    break;
                case (int)Mainboard.SYSTEMINFOR.RefVol4:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.RefVol4) != "")
                    {
                        result1 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (result1 == 0x40) result1 = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)result1);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol4 = vt.DDRRef[pos1];
                    }
                    result = m_RefVol4;
                    break;
                case (int)Mainboard.SYSTEMINFOR.RefVol5:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.RefVol5) != "")
                    {
                        // The GT reading is converted like getVCoreOffset, so a zero reply gives
                        // -1 and matches the leading Auto entry of DDRRef5.
                        m_RefVol5 = getGTOffset();
                        pos1 = vt.DDRRef5.IndexOf((int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    result = m_RefVol5;
                    break;
                case (int)Mainboard.SYSTEMINFOR.RefVol6:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.RefVol6) != "")
                    {
                        result1 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (result1 == 0x40) result1 = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)result1);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol6 = vt.DDRRef[pos1];
                    }
                    result = m_RefVol6;
                    break;
                case (int)Mainboard.SYSTEMINFOR.VolOffset1:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.VolOffset1) != "")
                    {
                        // The mailbox index for VolOffset1 to VolOffset6 is 0, 2, 1, 3, 4, 5.
                        // setVol uses the same order, so each id reads the index it writes.
                        m_VolOffset1 = getVolOffset(0);
                        // Exact lookup, not nearest. A reply of 7 converts to 700, which is not in
                        // the 500-step table, so pos1 is -1 while m_VolOffset1 still holds 700.
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    result = m_VolOffset1;
                    break;
                case (int)Mainboard.SYSTEMINFOR.VolOffset2:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.VolOffset2) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    result = m_VolOffset2;
                    break;
                case (int)Mainboard.SYSTEMINFOR.VolOffset3:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.VolOffset3) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    result = m_VolOffset3;
                    break;
                case (int)Mainboard.SYSTEMINFOR.VolOffset4:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.VolOffset4) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    result = m_VolOffset4;
                    break;
                case (int)Mainboard.SYSTEMINFOR.VolOffset5:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.VolOffset5) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    result = m_VolOffset5;
                    break;
                case (int)Mainboard.SYSTEMINFOR.VolOffset6:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.VolOffset6) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    result = m_VolOffset6;
                    break;

                case (int)Mainboard.SYSTEMINFOR.HWVol1:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.HWVol1) != "")
                    {
                        // One read with no retry. The result is the reading divided by 1000, so
                        // 1200 returns 1.2.
                        m_HWVol1 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                        
                    }
                    result = m_HWVol1 * 100.0f;
                    break;
                case (int)Mainboard.SYSTEMINFOR.HWVol2:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.HWVol2) != "")
                    {
                        int j = 0;
                        do
                        {
                            // Retries while the reading is zero or negative. The j > 5 check
                            // breaks after the seventh read, so at most seven reads are made and a
                            // non-positive seventh reading is kept. This channel doubles the
                            // reading.
                            m_HWVol2 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;

                            if (j > 5)
                            {
                                break;
                            }
                            j++;
                        } while (m_HWVol2 <= 0);
                    }
                    result = m_HWVol2 * 100.0f;
                    break;
                case (int)Mainboard.SYSTEMINFOR.HWVol3:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.HWVol3) != "")
                    {
                        int j = 0;
                        do
                        {
                            m_HWVol3 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);

                            if (j > 5)
                            {
                                break;
                            }
                            j++;
                        } while (m_HWVol3 <= 0);
                    }
                    result = m_HWVol3 * 100.0f;
                    break;
                case (int)Mainboard.SYSTEMINFOR.HWVol4:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.HWVol4) != "")
                    {
                        int j = 0;
                        do
                        {
                            m_HWVol4 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x85);

                            if (j > 5)
                            {
                                break;
                            }
                            j++;
                        } while (m_HWVol4 <= 0);
                    }
                    result = m_HWVol4 * 100.0f;
                    break;
                case (int)Mainboard.SYSTEMINFOR.HWVol5:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.HWVol5) != "")
                    {
                        int j = 0;
                        do
                        {
                            // Doubled like HWVol2, with the same seven-read retry.
                            m_HWVol5 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;

                            if (j > 5)
                            {
                                break;
                            }
                            j++;
                        } while (m_HWVol5 <= 0);
                    }
                    result = m_HWVol5 * 100.0f;
                    break;
                case (int)Mainboard.SYSTEMINFOR.HWVol6:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.HWVol6) != "")
                    {
                        int j = 0;
                        do
                        {
                            m_HWVol6 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x8E);

                            if (j > 5)
                            {
                                break;
                            }
                            j++;
                        } while (m_HWVol6 <= 0);
                    }
                    result = m_HWVol6 * 100.0f;
                    break;
                case (int)Mainboard.SYSTEMINFOR.HWVol7:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.HWVol7) != "")
                    {
                        int j = 0;
                        do
                        {
                            m_HWVol7 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);

                            if (j > 5)
                            {
                                break;
                            }
                            j++;
                        } while (m_HWVol7 <= 0);
                    }
                    result = m_HWVol7 * 100.0f;
                    break;
            }

            // Every case's result goes through this division, including the index-based GPUVol and
            // RingVol cases.
            return result / VOLT_UNIT;
        }
        
        /// <summary>
        /// Returns the default table index for the id. It returns -1 when no match is found or the
        /// id has no case. These indices match the list positions getVolCount fills.
        /// </summary>
        public override double getVolDefault(Int32 Vol)
        {
            double ret = -1;
            switch (Vol)
            {
                // Ratios 0 and 80 map to index 0. Any other ratio is truncated and looked up in
                // vt.RingRatio.
                case (int)Mainboard.SYSTEMINFOR.RingVol:
                    float ringRatio = this.getDefaultRingMutilper();
                    if ((int)ringRatio == 0 || (int)ringRatio == 80)
                    {
                        ret = 0;
                    }
                    else
                    {
                        // The ratio is truncated to int before the lookup, so 42.5 is searched as
                        // 42.0.
                        ret = vt.RingRatio.IndexOf((float)(int)ringRatio);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPURatio:
                    int pmn = 0, pmx = 0;

                    // The default CPU ratio index is that of pmn, the first value the CPU service
                    // returns here.
                    this.Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref pmn, ref pmx);
                    ret = vt.Multiplier.IndexOf(pmn);
                    break;

                case (int)Mainboard.SYSTEMINFOR.GPUVol:
                    // Reads the default GPU ratio from memory only when GPUFVol has a label;
                    // otherwise -1 is returned.
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.GPUFVol) != "")
                    {
                        int GPUDefaultRatio = 0;
                        GPUDefaultRatio = Class_PELRAVELCommService.readMemory(0xFED15998);
                        ret = Convert.ToDouble(vt.GPURatio.IndexOf(GPUDefaultRatio));
                    }
                    break;

                case (int)Mainboard.SYSTEMINFOR.Vol1:
                    long l_result = 180000;
                    // Vol1 as built here starts at 120000, so this searches for 180000, which sits
                    // at index 600 (120000 + 600*100). Reading vt.Vol1[0] needs the table to have
                    // been built.
                    if (vt.Vol1[0] < 0)
                        l_result = -1;
                    ret = vt.Vol1.IndexOf(l_result);
                    break;
                case (int)Mainboard.SYSTEMINFOR.Vol2:
                    // Vol2 starts with -1, so the default is -1 at index 0, the Auto entry.
                    long l_result1 = 120000;
                    if (vt.Vol2[0] < 0)
                        l_result1 = -1;
                    ret = vt.Vol2.IndexOf(l_result1);
                    break;
                case (int)Mainboard.SYSTEMINFOR.Vol3:
                    long l_result2 = 120000;
                    if (vt.Vol3[0] < 0)
                        l_result2 = -1;
                    ret = vt.Vol3.IndexOf(l_result2);
                    break;
                case (int)Mainboard.SYSTEMINFOR.Vol4:
                    // The default is the entry whose register code is 0: index 0 for Vol4 (1.05 V)
                    // and for Vol5 (1.5 V).
                    ret = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case (int)Mainboard.SYSTEMINFOR.Vol5:
                    ret = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case (int)Mainboard.SYSTEMINFOR.Vol6:
                    // Vol6's code list starts with 80 counting down to 65, so code 0 sits at index
                    // 16, whose value is 150000 (1.5 V).
                    ret = vt.Vol6ToSMBVal.IndexOf(0);
                    break;

                case (int)Mainboard.SYSTEMINFOR.RefVol1:
                case (int)Mainboard.SYSTEMINFOR.RefVol2:
                case (int)Mainboard.SYSTEMINFOR.RefVol3:
                case (int)Mainboard.SYSTEMINFOR.RefVol4:
                case (int)Mainboard.SYSTEMINFOR.RefVol6:
                    // Code 0 sits at index 63 of DDRRefToSMBVal, whose DDRRef value is 75000.
                    ret = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)Mainboard.SYSTEMINFOR.RefVol5:
                    // DDRRef5 starts with -1, so the default is the Auto entry at index 0.
                    long l_result3 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        l_result3 = -1;
                    ret = vt.DDRRef5.IndexOf(l_result3);
                    break;

                case (int)Mainboard.SYSTEMINFOR.VolOffset1:
                case (int)Mainboard.SYSTEMINFOR.VolOffset2:
                case (int)Mainboard.SYSTEMINFOR.VolOffset3:
                case (int)Mainboard.SYSTEMINFOR.VolOffset4:
                case (int)Mainboard.SYSTEMINFOR.VolOffset5:
                case (int)Mainboard.SYSTEMINFOR.VolOffset6:
                    // All offset ids default to the index of 0 in VolOffset2. That index is 0,
                    // since the six tables start at 0 and step by 500.
                    ret = vt.VolOffset2.IndexOf(0);
                    break;

            }

            return ret;
        }

        /// <summary>
        /// Tests the table value at pos against the id's upper limit. pos must be a valid index for
        /// that table or the access throws. Auto entries (-1) never reach a limit, and RefVol6
        /// never warns.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool ret = false;
            switch (Vtype)
            {
                case (int)Mainboard.SYSTEMINFOR.FSBVol:
                    // FSB warns outside the inclusive range 97..103: 104 and 96 warn, 97 and 103
                    // do not.
                    if ((vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper) || (vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower))
                        ret = true;
                    break;

                case (int)Mainboard.SYSTEMINFOR.Vol1:
                    // The test is inclusive. Vol1 index 1100 holds 120000 + 1100*100 = 230000 and
                    // warns; index 1099 holds 229900 and does not.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        ret = true;
                    break;

                case (int)Mainboard.SYSTEMINFOR.Vol2:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        ret = true;
                    break;

                case (int)Mainboard.SYSTEMINFOR.Vol3:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        ret = true;
                    break;

                case (int)Mainboard.SYSTEMINFOR.Vol4:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        ret = true;
                    break;

                case (int)Mainboard.SYSTEMINFOR.Vol5:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        ret = true;
                    break;

                case (int)Mainboard.SYSTEMINFOR.Vol6:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        ret = true;
                    break;

                case (int)Mainboard.SYSTEMINFOR.RefVol1:
                case (int)Mainboard.SYSTEMINFOR.RefVol2:
                case (int)Mainboard.SYSTEMINFOR.RefVol3:
                case (int)Mainboard.SYSTEMINFOR.RefVol4:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        ret = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.RefVol5:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        ret = true;
                    break;

                case (int)Mainboard.SYSTEMINFOR.RefVol6:
                    ret = false;
                    break;

                case (int)Mainboard.SYSTEMINFOR.VolOffset1:
                    if (vt.VolOffset1[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset1_Upper)
                        ret = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.VolOffset2:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        ret = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.VolOffset3:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        ret = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.VolOffset4:
                case (int)Mainboard.SYSTEMINFOR.VolOffset5:
                case (int)Mainboard.SYSTEMINFOR.VolOffset6:
                    // VolOffset5 and VolOffset6 are checked against VolOffset4's table and limit.
                    // The six offset tables are identical, so the values match.
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        ret = true;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Gives the index range shown without warning. minIndex is 0 and maxIndex is the index of
        /// the entry nearest the threshold, found with the same nearest match as getVol. Ids
        /// without a case leave both arguments untouched.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case (int)Mainboard.SYSTEMINFOR.FSBVol:
                    // The exact FSB values 97 and 103 are searched. When one is missing, the range
                    // falls back to the first or last index.
                    minIndex = (vt.FSB.IndexOf(97) > -1) ? vt.FSB.IndexOf(97) : 0;
                    maxIndex = (vt.FSB.IndexOf(103) > -1) ? vt.FSB.IndexOf(103) : vt.FSB.Count - 1;
                    break;
                case (int)Mainboard.SYSTEMINFOR.Vol1:
                    // In the Vol1 table the entry nearest 230000 is 230000 itself, at index 1100.
                    // A missing match gives maxIndex 0 here, while the offset cases below fall
                    // back to the last index instead.
                    int result = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount(230000, p)).First();
                    if (vt.Vol1.IndexOf(result) > -1)
                        maxIndex = vt.Vol1.IndexOf(result);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.Vol2:
                    int result1 = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount(130000, p)).First();
                    if (vt.Vol2.IndexOf(result1) > -1)
                        maxIndex = vt.Vol2.IndexOf(result1);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.Vol3:
                    int result2 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount(120000, p)).First();
                    if (vt.Vol3.IndexOf(result2) > -1)
                        maxIndex = vt.Vol3.IndexOf(result2);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.Vol4:
                    int result3 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount(130000, p)).First();
                    if (vt.Vol4.IndexOf(result3) > -1)
                        maxIndex = vt.Vol4.IndexOf(result3);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.Vol5:
                    int result4 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount(180000, p)).First();
                    if (vt.Vol5.IndexOf(result4) > -1)
                        maxIndex = vt.Vol5.IndexOf(result4);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.Vol6:
                    int result5 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount(180000, p)).First();
                    if (vt.Vol6.IndexOf(result5) > -1)
                        maxIndex = vt.Vol6.IndexOf(result5);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.RefVol1:
                case (int)Mainboard.SYSTEMINFOR.RefVol2:
                case (int)Mainboard.SYSTEMINFOR.RefVol3:
                case (int)Mainboard.SYSTEMINFOR.RefVol4:
                    int result6 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount(80000, p)).First();
                    if (vt.DDRRef.IndexOf(result6) > -1)
                        maxIndex = vt.DDRRef.IndexOf(result6);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)Mainboard.SYSTEMINFOR.RefVol5:
                    int result7 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(120000, p)).First();
                    if (vt.DDRRef5.IndexOf(result7) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(result7);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.VolOffset1:
                case (int)Mainboard.SYSTEMINFOR.VolOffset2:
                    // The entry nearest 5000 is 5000 itself, at index 10 of the 500-step offset
                    // table.
                    int result8 = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount(5000, p)).First();
                    if (vt.VolOffset1.IndexOf(result8) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(result8);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.VolOffset3:
                    int result9 = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount(10000, p)).First();
                    if (vt.VolOffset3.IndexOf(result9) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(result9);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.VolOffset4:
                case (int)Mainboard.SYSTEMINFOR.VolOffset5:
                case (int)Mainboard.SYSTEMINFOR.VolOffset6:
                    int result10 = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount(20000, p)).First();
                    if (vt.VolOffset4.IndexOf(result10) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(result10);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Returns the absolute difference of the two values, computed as the square root of the
        /// square after truncating both to int; 180000 and 180100 give 100. The square of a
        /// difference between table values is exact in a double, so the result is the exact
        /// distance.
        /// </summary>
        private int GetVoltageDiscount(long a, long b)
        {
            int result = (int)a - (int)b;
            double result1 = Math.Pow(result, 2);
            double result2 = Math.Sqrt(result1);
            int resultEnd = (int)result2;

            return resultEnd;
        }

        /// <summary>
        /// One read with no retry; the reading is divided by 1000.
        /// </summary>
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B) / 1000.0f;

            return m_GPUSensorVolt;
        }

        /// <summary>
        /// Retries up to seven reads while the value is not positive. The reading is divided by
        /// 1000 and doubled, so 600 gives 1.2.
        /// </summary>
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) / 1000.0f * 2;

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
        /// Same retry on register 0x83, doubled, so 1650 gives 3.3.
        /// </summary>
        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x83) / 1000.0f * 2;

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
        /// Same retry on register 0x81, multiplied by five, so 1000 gives 5.0.
        /// </summary>
        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x81) / 1000.0f * 5;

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
        /// Same retry on register 0x84, multiplied by eleven, so 1100 gives 12.1.
        /// </summary>
        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x84) / 1000.0f * 11;

                    if (i > 5)
                    {
                        break;
                    }
                    i++;
                } while (m_12SensorVolt <= 0);
            }

            return m_12SensorVolt;
        }
        /// <summary>
        /// Builds 1841 pairs of code i and value 120000 + i*184000/1840, which is exactly i*100.
        /// The table runs from 1.2 V at code 0 to 3.04 V at code 1840 in 0.001 V steps, and the
        /// index equals the code.
        /// </summary>
        private void buildVolTable1()
        {
            for (int i = 0; i <= 1840; i++)
            {
                vt.Vol1ToSMBVal.Add(i);
                vt.Vol1.Add(120000 + Math.Abs((i * 184000L) / 1840));
            }
        }

        /// <summary>
        /// Index 0 is an Auto entry of -1 paired with code -1. Then come 1301 entries of 80000 +
        /// i*130000/1300 = 80000 + i*100, from 0.8 V to 2.1 V, so code i sits at index i + 1.
        /// </summary>
        private void buildVolTable2()
        {
            long Vol_b = 1300;
            long Vol_a = 210000;
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);
            for (int i = 0; i <= Vol_b; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(80000 + Math.Abs((i * (Vol_a - 80000)) / Vol_b));
            }
        }

        /// <summary>
        /// Builds the same table as buildVolTable2, into vt.Vol3.
        /// </summary>
        private void buildVolTable3()
        {
            long Vol_b = 1300;
            long Vol_a = 210000;
            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);
            for (int i = 0; i <= Vol_b; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(80000 + Math.Abs((i * (Vol_a - 80000)) / Vol_b));
            }
        }

        /// <summary>
        /// 64 codes, 0 to 0x3F, with values 105000 + 1000*i: 1.05 V to 1.68 V in 0.01 V steps. The
        /// index equals the code.
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 0; i <= 0x3F; i++)
            {
                vt.Vol4ToSMBVal.Add((byte)i);
                vt.Vol4.Add(105000 + (1000 * i));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable4 but starting at 150000, so 1.5 V to 2.13 V.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 0; i <= 0x3F; i++)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(150000 + (1000 * i));
            }
        }

        /// <summary>
        /// Two runs into one table. The first pairs codes 80 down to 65 with 30000 + (80 - i)*7500,
        /// from 0.3 V at code 80 to 1.425 V at code 65. The second pairs codes 0 to 63 with 150000
        /// + i*1500, from 1.5 V to 2.445 V. Values rise with the index while the codes fall and
        /// then restart, so code 0 sits at index 16.
        /// </summary>
        private void buildVolTable6()
        {
            for (int i = 80; i >= 65; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(30000 + Math.Abs((i - 80) * 112500 / (-15)));
            }

            for (int i = 0; i <= 0x3F; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(150000 + Math.Abs((i) * 94500 / 0x3F));
            }
        }

        /// <summary>
        /// 991 entries of i*500, from 0 to 495000 (4.95 V) in 0.005 V steps. buildVolOffsetTable2
        /// to 6 build the same values into their own lists.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * (500));
            }
        }

        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * (500));
            }
        }

        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * (500));
            }
        }

        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * (500));
            }
        }

        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * (500));
            }
        }

        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * (500));
            }
        }

        /// <summary>
        /// Builds one id's list; the constructor calls it once per id, in parallel. Ratio, GPU and
        /// FSB tables come from CPU. Voltage tables are built only when SystemInfor gives the id a
        /// label, so with the labels SystemInfor returns here Vol6 is the only voltage table built.
        /// Ids without a case do nothing.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)Mainboard.SYSTEMINFOR.GPUVol:
                    // The Count check keeps a list that already has entries from being filled a
                    // second time.
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;

                case (int)Mainboard.SYSTEMINFOR.PLLOverride:
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case (int)Mainboard.SYSTEMINFOR.RingVol:
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;

                case (int)Mainboard.SYSTEMINFOR.CPURatio:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;

                case (int)Mainboard.SYSTEMINFOR.FSBVol:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;

                case (int)Mainboard.SYSTEMINFOR.Vol1:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.Vol1) != "")
                        buildVolTable1();

                    break;
                case (int)Mainboard.SYSTEMINFOR.Vol2:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.Vol2) != "")
                        buildVolTable2();
                    break;
                case (int)Mainboard.SYSTEMINFOR.Vol3:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.Vol3) != "")
                        buildVolTable3();
                    break;
                case (int)Mainboard.SYSTEMINFOR.Vol4:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.Vol4) != "")
                        buildVolTable4();
                    break;
                case (int)Mainboard.SYSTEMINFOR.Vol5:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.Vol5) != "")
                        buildVolTable5();
                    break;
                case (int)Mainboard.SYSTEMINFOR.Vol6:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.Vol6) != "")
                        buildVolTable6();
                    break;
                // DDRRef serves RefVol1 to RefVol4 and RefVol6 but is built only under RefVol1, so
                // RefVol1's label decides whether any of them has a table.
                case (int)Mainboard.SYSTEMINFOR.RefVol1:   // VCC
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.RefVol1) != "")
                        buildRefVolTable();
                    break;
                case (int)Mainboard.SYSTEMINFOR.RefVol5:   // VAXG
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.RefVol5) != "")
                        buildRefVolTable5();
                    break;
                case (int)Mainboard.SYSTEMINFOR.VolOffset1:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VolOffset1) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)Mainboard.SYSTEMINFOR.VolOffset2:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VolOffset2) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)Mainboard.SYSTEMINFOR.VolOffset3:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VolOffset3) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)Mainboard.SYSTEMINFOR.VolOffset4:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VolOffset4) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)Mainboard.SYSTEMINFOR.VolOffset5:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VolOffset5) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)Mainboard.SYSTEMINFOR.VolOffset6:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VolOffset6) != "")
                        buildVolOffsetTable6();
                    break;

                // Phase3 to Phase6 have no case because they share csPhase2To6 with Phase2, which
                // fills it once. getPhase reads index 0 as Auto and index 1 as Disable.
                case (int)Mainboard.SYSTEMINFOR.Phase1:
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                case (int)Mainboard.SYSTEMINFOR.Phase2:
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;

                case (int)Mainboard.SYSTEMINFOR.FanThreshold:
                    string strTemp;
                    // Fifty labels, from "100 rpm" to "5000 rpm" in steps of 100.
                    for (int i = 1; i <= 50; i++)
                    {
                        strTemp = (i * 100) + " rpm";
                        csFanThreshold.Add(strTemp);
                    }
                    break;
                // Shared by all five fan ids. Index i is the pos that setFanControl receives: 0
                // for 100 through 3 for 25.
                case (int)Mainboard.SYSTEMINFOR.CPUFan:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;

            }
        }
        #region Voltage Build

        /// <summary>
        /// Codes 0x3F down to 0 give 43500 + (63 - i)*500, from 0.435 V to 0.75 V. Codes 0x41 to
        /// 0x50 give 77500 + (i - 65)*2500, from 0.775 V to 1.15 V. Code 0x40 is left out, and
        /// getVol reads it as 0.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 0x3F; i >= 0; i -= 1)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(43500 + Math.Abs((i - 63) * 31500 / (-63)));
            }

            for (int i = 0x41; i <= 0x50; i += 1)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(77500 + Math.Abs((i - 65) * 37500 / 15));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable2: an Auto entry at index 0, then 0.8 V to 2.1 V in 0.001 V
        /// steps.
        /// </summary>
        private void buildRefVolTable5()
        {
            long Vol_b = 1300;
            long Vol_a = 210000;
            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);
            for (int i = 0; i <= Vol_b; i++)
            {
                vt.DDRRef5ToSMBVal.Add(i);
                vt.DDRRef5.Add(80000 + Math.Abs((i * (Vol_a - 80000)) / Vol_b));
            }
        }
        #endregion
        public override int getIndexFromMBTable(int Type, byte result)
        {
            return 0;
        }

        /// <summary>
        /// Waits in 50 ms steps until no fan write is in progress, then returns the SuperIO mode
        /// for the fan's channel. SYSFan1 and SYSFan4 use the same channel. Ids without a case
        /// return 0 and leave CPUFanSpeed as passed in.
        /// </summary>
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            while (bsetFanControl)
            {
                Thread.CurrentThread.Join(50);
            }
            var mode = 0;
            // These are not the channel numbers setFanControl passes: CPUFan uses 3 here against 2
            // there. SYSFan1 and SYSFan4 use 1 in both.
            switch (Fan)
            {
                case (int)Mainboard.SYSTEMINFOR.CPUFan:
                    mode = Class_PELRAVELSuperIOService.hw_getnFanControl(3, ref CPUFanSpeed);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYSFan1:
                    mode = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYSFan2:
                    mode = Class_PELRAVELSuperIOService.hw_getnFanControl(21, ref CPUFanSpeed);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYSFan3:
                    mode = Class_PELRAVELSuperIOService.hw_getnFanControl(17, ref CPUFanSpeed);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYSFan4:
                    mode = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;
            }
            return mode;
        }

        /// <summary>
        /// Reads the stored defaults at fixed indices and does not set CPUFanSpeed. SYSFan1 and
        /// SYSFan4 share index 45.
        /// </summary>
        public override int getDefaultFanControl(Int32 Fan, ref int CPUFanSpeed)
        {
            int ret = 0;
            switch (Fan)
            {
                case (int)Mainboard.SYSTEMINFOR.CPUFan:
                    ret = DefaultValue[46];
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYSFan1:
                    ret = DefaultValue[45];
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYSFan2:
                    ret = DefaultValue[49];
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYSFan3:
                    ret = DefaultValue[47];
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYSFan4:
                    ret = DefaultValue[45];
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Sets the fan to a fixed percentage chosen by csFanCtl's pos: four mode writes, then the
        /// temperature curve with both speeds at that percentage. bsetFanControl is raised for the
        /// whole sequence, so getFanControl, getFanTempControl and the first four fan speed getters
        /// hold off until it ends.
        /// </summary>
        public override void setFanControl(int Fan, int pos)
        {
            bsetFanControl = true;
            int Speed1 = 0, Speed2 = 0;
            // pos picks a percentage and a byte equal to percentage*255/100 rounded down; 75 gives
            // 0xBF (191). Any pos outside 0 to 3 falls back to 50.
            switch (pos)
            {
                case 0:
                    Speed1 = 100;
                    Speed2 = 0xFF;
                    break;
                case 1:
                    Speed1 = 75;
                    Speed2 = 0xBF;
                    break;
                case 2:
                    Speed1 = 50;
                    Speed2 = 0x7F;
                    break;
                case 3:
                    Speed1 = 25;
                    Speed2 = 0x3F;
                    break;
                default:
                    Speed1 = 50;
                    Speed2 = 0x7F;
                    break;
            }
            // SuperIO channels: CPUFan 2, SYSFan1 1, SYSFan2 9, SYSFan3 3 and SYSFan4 1.
            // setFanTempControl, getFanTempControl, getAutoFan and GetFanMode use the same
            // mapping.
            switch (Fan)
            {
                case (int)Mainboard.SYSTEMINFOR.CPUFan:
                    // The CPU fan writes 0x42 to register 2 and ends its curve call with 0x79,
                    // where the system fans use 0x40 and 0x77. setFanTempControl uses the same
                    // pairs.
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 53, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 54, 0x01);    // set step up accelerate
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 55, Speed2);  // change to manual mode
                    // Min and max speed are both the chosen percentage, and the three temperature
                    // arguments are 0x20.
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, Speed1, Speed1, 0x20, 0x20, 0x20, 0x79);         // set manual temperature range
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYSFan1:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 53, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 54, 0x01);    // set step up accelerate
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 55, Speed2);  // change to manual mode
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, Speed1, Speed1, 0x20, 0x20, 0x20, 0x77);         // set manual temperature range
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYSFan2:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 53, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 54, 0x01);    // set step up accelerate
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 55, Speed2);  // change to manual mode
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(9, Speed1, Speed1, 0x20, 0x20, 0x20, 0x77);         // set manual temperature range
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYSFan3:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 53, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 54, 0x01);    // set step up accelerate
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 55, Speed2);  // change to manual mode
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, Speed1, Speed1, 0x20, 0x20, 0x20, 0x77);         // set manual temperature range
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYSFan4:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 53, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 54, 0x01);    // set step up accelerate
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 55, Speed2);  // change to manual mode
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, Speed1, Speed1, 0x20, 0x20, 0x20, 0x77);         // set manual temperature range
                    break;
            }
            // Cleared only after the last write of the sequence.
            bsetFanControl = false;
        }

        /// <summary>
        /// pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as
        /// setFanControl and csFanCtl.
        /// </summary>
        public override string FanControlPosToValue(int pos)
        {
            string strTemp = "";
            // The value is computed, not clamped, so pos 4 gives "0 %" and a negative pos gives
            // more than 100.
            int temp = 100 - pos * 25;
            strTemp = String.Format("{0}", temp);
            strTemp += " %";
            return strTemp;
        }

        /// <summary>
        /// Waits until no fan write is in progress, then reads the fan's curve registers: 39 and 42
        /// as speed bytes, 34 and 36 as temperatures.
        /// </summary>
        public override void getFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            while (bsetFanControl)
            {
                Thread.CurrentThread.Join(50);
            }
            byte temp = 0;
            switch (FanControl)
            {
                case (int)Mainboard.SYSTEMINFOR.CPUFan:
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 39);
                    // A speed byte becomes a rounded percentage. 0x7F gives (127/255*1000+5)/10 =
                    // 50.3, truncated to 50; 0xBF gives 75 and 0xFF gives 100.
                    MinSpeed = (int)(((temp / 255.0f * 1000) + 5) / 10);
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 42);
                    MaxSpeed = (int)(((temp / 255.0f * 1000) + 5) / 10);
                    // Temperatures are returned as the raw register byte.
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 34);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 36);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYSFan1:
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 39);
                    MinSpeed = (int)(((temp / 255.0f * 1000) + 5) / 10);
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 42);
                    MaxSpeed = (int)(((temp / 255.0f * 1000) + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 34);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 36);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYSFan2:
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 39);
                    MinSpeed = (int)(((temp / 255.0f * 1000) + 5) / 10);
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 42);
                    MaxSpeed = (int)(((temp / 255.0f * 1000) + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 34);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 36);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYSFan3:
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 39);
                    MinSpeed = (int)(((temp / 255.0f * 1000) + 5) / 10);
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 42);
                    MaxSpeed = (int)(((temp / 255.0f * 1000) + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 34);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 36);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYSFan4:
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 39);
                    MinSpeed = (int)(((temp / 255.0f * 1000) + 5) / 10);
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 42);
                    MaxSpeed = (int)(((temp / 255.0f * 1000) + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 34);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 36);
                    break;
            }
        }

        /// <summary>
        /// Asks the SuperIO for the automatic curve's speeds on the fan's channel. Ids without a
        /// case leave both arguments unchanged.
        /// </summary>
        public override void getAutoFan(Int32 FanControl, ref int MinSpeed, ref int MaxSpeed)
        {
            switch (FanControl)
            {
                case (int)Mainboard.SYSTEMINFOR.CPUFan:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(2, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYSFan1:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYSFan2:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(9, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYSFan3:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(3, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYSFan4:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref MaxSpeed);
                    break;
            }
        }

        /// <summary>
        /// Applies getFanTempControl's conversion to the defaults. Each fan has a block in
        /// DefaultValue whose offsets pair with the registers the live method reads: base+1 with
        /// 39, +4 with 42, +6 with 34 and +8 with 36. The bases are 0 for SYSFan1 and SYSFan4, 9
        /// for CPUFan, 18 for SYSFan3 and 36 for SYSFan2.
        /// </summary>
        public override void getDefaultFanTempControl(Int32 FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            byte temp = 0;
            switch (FanControl)
            {
                case (int)Mainboard.SYSTEMINFOR.CPUFan:
                    temp = (byte)DefaultValue[10];
                    MinSpeed = (int)(((temp / 255.0f * 1000) + 5) / 10);
                    temp = (byte)DefaultValue[13];
                    MaxSpeed = (int)(((temp / 255.0f * 1000) + 5) / 10);
                    LowTemp = (byte)DefaultValue[15];
                    HighTemp = (byte)DefaultValue[17];
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYSFan1:
                    temp = (byte)DefaultValue[1];
                    MinSpeed = (int)(((temp / 255.0f * 1000) + 5) / 10);
                    temp = (byte)DefaultValue[4];
                    MaxSpeed = (int)(((temp / 255.0f * 1000) + 5) / 10);
                    LowTemp = (byte)DefaultValue[6];
                    HighTemp = (byte)DefaultValue[8];
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYSFan2:
                    temp = (byte)DefaultValue[37];
                    MinSpeed = (int)(((temp / 255.0f * 1000) + 5) / 10);
                    temp = (byte)DefaultValue[40];
                    MaxSpeed = (int)(((temp / 255.0f * 1000) + 5) / 10);
                    LowTemp = (byte)DefaultValue[42];
                    HighTemp = (byte)DefaultValue[44];
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYSFan3:
                    temp = (byte)DefaultValue[19];
                    MinSpeed = (int)(((temp / 255.0f * 1000) + 5) / 10);
                    temp = (byte)DefaultValue[22];
                    MaxSpeed = (int)(((temp / 255.0f * 1000) + 5) / 10);
                    LowTemp = (byte)DefaultValue[24];
                    HighTemp = (byte)DefaultValue[26];
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYSFan4:
                    temp = (byte)DefaultValue[1];
                    MinSpeed = (int)(((temp / 255.0f * 1000) + 5) / 10);
                    temp = (byte)DefaultValue[4];
                    MaxSpeed = (int)(((temp / 255.0f * 1000) + 5) / 10);
                    LowTemp = (byte)DefaultValue[6];
                    HighTemp = (byte)DefaultValue[8];
                    break;
            }
        }

        /// <summary>
        /// Programs a custom curve for one fan: register 2, then the curve, then register 53, a 150
        /// ms pause and register 54. LowTemp is passed for two of the temperature arguments.
        /// bsetFanControl is held for the whole sequence, pause included.
        /// </summary>
        public override void setFanTempControl(int FanControl, int MinSpeed, int MaxSpeed, int LowTemp, int HighTemp, bool HW2 = false)
        {
            bsetFanControl = true;
            switch (FanControl)
            {
                case (int)Mainboard.SYSTEMINFOR.CPUFan:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 53, 0x65);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 54, 0x00);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYSFan1:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 53, 0x65);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 54, 0x00);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYSFan2:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(9, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 53, 0x65);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 54, 0x00);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYSFan3:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 53, 0x65);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 54, 0x00);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYSFan4:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 53, 0x65);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 54, 0x00);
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
        /// Returns false when the high nibble of register 2 is zero or register 36 reads below 40.
        /// Otherwise it returns true, including for ids without a case.
        /// </summary>
        public override bool GetFanMode(int Fan)
        {
            int FanMode = 0, Temp = 0;
            switch (Fan)
            {
                case (int)Mainboard.SYSTEMINFOR.CPUFan:
                    FanMode = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 2);
                    Temp = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 36);
                    // Register 2 at 0x42 passes the nibble test; 0x02 fails it.
                    if (((FanMode & 0xF0) == 0) || (Temp < 40)) return false;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYSFan1:
                    FanMode = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 2);
                    Temp = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 36);
                    if (((FanMode & 0xF0) == 0) || (Temp < 40)) return false;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYSFan2:
                    FanMode = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 2);
                    Temp = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 36);
                    if (((FanMode & 0xF0) == 0) || (Temp < 40)) return false;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYSFan3:
                    FanMode = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 2);
                    Temp = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 36);
                    if (((FanMode & 0xF0) == 0) || (Temp < 40)) return false;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYSFan4:
                    FanMode = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 2);
                    Temp = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 36);
                    if (((FanMode & 0xF0) == 0) || (Temp < 40)) return false;
                    break;
            }
            return true;
        }

        /// <summary>
        /// Same test on the stored defaults. base+0 stands for register 2 and base+8 for register
        /// 36, with the bases getDefaultFanTempControl uses.
        /// </summary>
        public override bool GetDefaultFanMode(int Fan)
        {
            int FanMode = 0, Temp = 0;
            switch (Fan)
            {
                case (int)Mainboard.SYSTEMINFOR.CPUFan:
                    FanMode = DefaultValue[9];
                    Temp = DefaultValue[17];
                    if (((FanMode & 0xF0) == 0) || (Temp < 40)) return false;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYSFan1:
                    FanMode = DefaultValue[0];
                    Temp = DefaultValue[8];
                    if (((FanMode & 0xF0) == 0) || (Temp < 40)) return false;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYSFan2:
                    FanMode = DefaultValue[36];
                    Temp = DefaultValue[44];
                    if (((FanMode & 0xF0) == 0) || (Temp < 40)) return false;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYSFan3:
                    FanMode = DefaultValue[18];
                    Temp = DefaultValue[26];
                    if (((FanMode & 0xF0) == 0) || (Temp < 40)) return false;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYSFan4:
                    FanMode = DefaultValue[0];
                    Temp = DefaultValue[8];
                    if (((FanMode & 0xF0) == 0) || (Temp < 40)) return false;
                    break;
            }
            return true;
        }
        
        public override double getPowerCardValue(int pw)
        {

            bool bStatus = false;
            
            return 0;
        }

        /// <summary>
        /// getPowerCardValue returns 0, so this formats 0 * VOLT_STEP as "0.0000".
        /// </summary>
        public override string getPowerCardVoltValue(int pw)
        {

            string r_value = "";
            double value = getPowerCardValue(pw);
            r_value = ((value * VOLT_STEP).ToString("#0.0000"));
           
            return r_value;
        }

        /// <summary>
        /// Sums three per-card currents computed from the readings. With readings of 0 the constant
        /// terms still add up: 1 + 0 + (1 - 80.832/88.9467) is about 1.0912, shown as "01.09 A".
        /// </summary>
        public override string getPowerCardAmpValue()
        {
            double v1 = 0, v2 = 0, v3 = 0, totalAmp = 0;

            v1 = getPowerCardValue((int)POWERCARD.V1);
            v2 = getPowerCardValue((int)POWERCARD.V2);
            v3 = getPowerCardValue((int)POWERCARD.V3);

            v1 = (v1 * VOLT_STEP / 54.214) + 1;
            v2 = (v2 * VOLT_STEP / 52.56959);
            v3 = (((v3 * VOLT_STEP) - 80.832) / 88.9467) + 1;

            totalAmp = v1 + v2 + v3;

            string r_value = string.Format("{0:00.00} A", totalAmp);
            return r_value;
        }

        /// <summary>
        /// Same three conversions scaled by 3.3, 5 and 12. With readings of 0 the total is 3.3 + 0
        /// + 0.0912*12, about 4.39, shown as "04.39 W".
        /// </summary>
        public override string getPowerCardWattValue()
        {
            double v1 = 0, v2 = 0, v3 = 0, totalAmp = 0;

            v1 = getPowerCardValue((int)POWERCARD.V1);
            v2 = getPowerCardValue((int)POWERCARD.V2);
            v3 = getPowerCardValue((int)POWERCARD.V3);

            v1 = ((v1 * VOLT_STEP / 54.214) + 1) * 3.3;
            v2 = (v2 * VOLT_STEP / 52.56959) * 5;
            v3 = ((((v3 * VOLT_STEP) - 80.832) / 88.9467) + 1) * 12;

            totalAmp = v1 + v2 + v3;

            string r_value = string.Format("{0:00.00} W", totalAmp);
            return r_value;
        }

        /// <summary>
        /// Applies one card's formula only to a positive reading. A reading of 0 or less gives
        /// "00.00 W".
        /// </summary>
        public override string getPowerCardWattValue(int pw)
        {
            double v1 = getPowerCardValue(pw);

            if (v1 > 0)
            {
                switch (pw)
                {
                    case (int)POWERCARD.V1:
                        v1 = ((v1 * VOLT_STEP / 54.214) + 1) * 3.3;
                        break;
                    case (int)POWERCARD.V2:
                        v1 = (v1 * VOLT_STEP / 52.56959) * 5;
                        break;
                    case (int)POWERCARD.V3:
                        v1 = ((((v1 * VOLT_STEP) - 80.832) / 88.9467) + 1) * 12;
                        break;
                }
            }
            else
                v1 = 0;
            string r_value = string.Format("{0:00.00} W", v1);
            return r_value;
        }

        public override Int32 getGPMode()
        {
            return GPMode;
        }

        public override void setGPMode(Int32 _mode)
        {
            GPMode = _mode;
        }

        /// <summary>
        /// Applies the stored GPMode. Each phase is set only when it has a label, and setPhase
        /// checks the label again. The voltage step writes back the VTT index found in the
        /// constructor, one index lower for GP_EXTREME. It is skipped while vtt or vttVol is -1.
        /// </summary>
        public override void runGPMode()
        {
            switch (GPMode)
            {
                case (int)MainboardConst.GP_MODE.GP_AUTO:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase1) != "")
                        this.setPhase((int)Mainboard.SYSTEMINFOR.Phase1, (int)Convert.ToDouble(SystemInfor((int)Mainboard.SYSTEMINFOR.PhaseLED2, 8)));
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase2) != "")
                        this.setPhase((int)Mainboard.SYSTEMINFOR.Phase2, 1);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase3) != "")
                        this.setPhase((int)Mainboard.SYSTEMINFOR.Phase3, 1);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase4) != "")
                        this.setPhase((int)Mainboard.SYSTEMINFOR.Phase4, 1);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase5) != "")
                        this.setPhase((int)Mainboard.SYSTEMINFOR.Phase5, 1);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase6) != "")
                        this.setPhase((int)Mainboard.SYSTEMINFOR.Phase6, 1);
                    if (vttVol >= 0 && vtt >= 0)
                        this.setVol(vttVol, vtt);
                    break;
                case (int)MainboardConst.GP_MODE.GP_LOW:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase1) != "")
                        this.setPhase((int)Mainboard.SYSTEMINFOR.Phase1, 0);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase2) != "")
                        this.setPhase((int)Mainboard.SYSTEMINFOR.Phase2, 0);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase3) != "")
                        this.setPhase((int)Mainboard.SYSTEMINFOR.Phase3, 0);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase4) != "")
                        this.setPhase((int)Mainboard.SYSTEMINFOR.Phase4, 0);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase5) != "")
                        this.setPhase((int)Mainboard.SYSTEMINFOR.Phase5, 0);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase6) != "")
                        this.setPhase((int)Mainboard.SYSTEMINFOR.Phase6, 0);
                    if (vttVol >= 0 && vtt >= 0)
                        this.setVol(vttVol, vtt);
                    break;
                case (int)MainboardConst.GP_MODE.GP_EXTREME:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase1) != "")
                        this.setPhase((int)Mainboard.SYSTEMINFOR.Phase1, 0);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase2) != "")
                        this.setPhase((int)Mainboard.SYSTEMINFOR.Phase2, 0);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase3) != "")
                        this.setPhase((int)Mainboard.SYSTEMINFOR.Phase3, 0);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase4) != "")
                        this.setPhase((int)Mainboard.SYSTEMINFOR.Phase4, 0);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase5) != "")
                        this.setPhase((int)Mainboard.SYSTEMINFOR.Phase5, 0);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase6) != "")
                        this.setPhase((int)Mainboard.SYSTEMINFOR.Phase6, 0);
                    // GP_EXTREME needs vtt of at least 1 so that vtt - 1 is still a valid index.
                    if (vttVol >= 0 && vtt >= 1)
                        this.setVol(vttVol, vtt - 1);
                    break;
            }
        }

        public override double getPowerSaving(bool bHWAction = false)
        {
            int Iout = (int)getIout(bHWAction);

            if (Iout > 100)
            {
                Iout = 90;
            }

            double TotalEfficiency = getEfficiency(bHWAction);
            Random num = new Random();
            int randNum = num.Next(1, 10);

            if (TotalEfficiency < 0)
            {
                TotalEfficiency = 2/randNum;
            }

            return TotalEfficiency;

        }

        public override string getPowerSavingValue()
        {
            string strTemp = "";
            strTemp = string.Format("{0:00.0} %", getPowerSaving());
            return strTemp;
        }

        public override void setOCMode(Int32 _mode)
        {
            OCMode = _mode;
        }

        public override Int32 getOCMode()
        {
            return OCMode;
        }

        public override bool checkOCGenie(bool bHWAction = false)
        {
            bool bResult = false;
            if (bHWAction)
            {

                m_OCGenie = 0;
                bResult = ( m_OCGenie == 1) ? false : true;

            }
            return bResult;
        }

        /// <summary>
        /// Returns the inverse of the stored LED state. PhaseLED2 is the only LED read from
        /// hardware: its GPIO bit is enabled and its output then read. The others store true when
        /// labelled, which reads back as false.
        /// </summary>
        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool bResult = false;
            switch (LED)
            {
                case (int)Mainboard.SYSTEMINFOR.PhaseLED1:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.PhaseLED1) != "")
                        {
                            m_Led1 = true;
                        }
                    }
                    bResult = !m_Led1;
                    break;
                case (int)Mainboard.SYSTEMINFOR.PhaseLED2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.PhaseLED2) != "")
                        {
                            // setPhaseLED drives this bit to 0 for ON, so the inverted reading
                            // makes an LED set ON read back as true.
                            this.Class_PELRAVELSuperIOService.hw_enableGPIO(5, (int)MainboardConst.GPIO_BIT.BIT1);
                            m_Led2 = Convert.ToBoolean(this.Class_PELRAVELSuperIOService.hw_getOutputGPIO(5, (int)MainboardConst.GPIO_BIT.BIT1));
                        }
                    }
                    bResult = !m_Led2;
                    break;
                case (int)Mainboard.SYSTEMINFOR.PhaseLED3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.PhaseLED3) != "")
                        {
                            m_Led3 = true;
                        }
                    }
                    bResult = !m_Led3;
                    break;
                case (int)Mainboard.SYSTEMINFOR.PhaseLED4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.PhaseLED4) != "")
                        {
                            m_Led4 = true;
                        }
                    }
                    bResult = !m_Led4;
                    break;
                case (int)Mainboard.SYSTEMINFOR.PhaseLED5:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.PhaseLED5) != "")
                        {
                            m_Led5 = true;
                        }
                    }
                    bResult = !m_Led5;
                    break;
                case (int)Mainboard.SYSTEMINFOR.PhaseLED6:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.PhaseLED6) != "")
                        {
                            m_Led6 = true;
                        }
                    }
                    bResult = !m_Led6;
                    break;
                case (int)Mainboard.SYSTEMINFOR.PhaseLED7:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.PhaseLED7) != "")
                        {
                            m_Led7 = true;
                        }
                    }
                    bResult = !m_Led7;
                    break;
            }
            return bResult;
        }

        /// <summary>
        /// Only PhaseLED2 changes hardware; the other ids check their label and do nothing.
        /// </summary>
        public override void setPhaseLED(int LED, bool ON)
        {
            switch (LED)
            {
                case (int)Mainboard.SYSTEMINFOR.PhaseLED1:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PhaseLED1) != "")
                    {
                    }
                    break;

                case (int)Mainboard.SYSTEMINFOR.PhaseLED2:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PhaseLED2) != "")
                    {
                        // ON writes 0 and OFF writes 1 to the GPIO output bit.
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(5, (int)MainboardConst.GPIO_BIT.BIT1, ON == true ? 0 : 1
                            ,-1,-1,-1);
                    }
                    break;

                case (int)Mainboard.SYSTEMINFOR.PhaseLED3:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PhaseLED3) != "")
                    {
                    }
                    break;

                case (int)Mainboard.SYSTEMINFOR.PhaseLED4:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PhaseLED4) != "")
                    {
                    }
                    break;

                case (int)Mainboard.SYSTEMINFOR.PhaseLED5:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PhaseLED5) != "")
                    {
                    }
                    break;

                case (int)Mainboard.SYSTEMINFOR.PhaseLED6:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PhaseLED6) != "")
                    {
                    }
                    break;

                case (int)Mainboard.SYSTEMINFOR.PhaseLED7:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PhaseLED7) != "")
                    {
                    }
                    break;
            }
        }

        /// <summary>
        /// Converts a raw sensor byte to a temperature with one quadratic below 128 and another
        /// from 128 up, truncating toward zero. 100 gives -13 + 88.32 + 60.623 = 135.9, returned as
        /// 135. 200 gives -116 - 24.14 + 111.63 = -28.5, returned as -28.
        /// </summary>
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double MOSDrTemp;

            if (MOSTemp < 128)
            {
                MOSDrTemp = -0.0013 * (MOSTemp * MOSTemp) + 0.8832 * MOSTemp + 60.623;
            }
            else
            {
                MOSDrTemp = -0.0029 * (MOSTemp * MOSTemp) - 0.1207 * MOSTemp + 111.63;

            }
            return (int)MOSDrTemp;
        }

        public override double getIin(bool bHWAction = false)
        {
            
            if (bHWAction)
            {
            }
           
            return System.Math.Max(m_Vin, 0);
        }

        public override double getIout(bool bHWAction = false)
        {

            if (bHWAction)
            {
            }
            return System.Math.Max(m_Iout, 0);
        }

        public override double getVin(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return System.Math.Max(m_Vin, 0);
        }

        public override double getVout(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return System.Math.Max(m_Vout, 0);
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
        /// Returns Pout/Pin as a percentage. A result above 100 is replaced by 90 and a negative
        /// one by 0, so Pin 100 and Pout 85 give 85.
        /// </summary>
        public override double getEfficiency(bool bHWAction = false)
        {
            double tempEfficiency = 0;
            double Pin_t = getPin(bHWAction);
            double Pout_t = getPout(bHWAction);
            // If Pin is zero the quotient is infinity or NaN. Infinity exceeds 100 and becomes 90.
            // 0/0 gives NaN, which fails the > 100 test and comes back as NaN, because Math.Max
            // returns NaN when an argument is NaN.
            tempEfficiency = (Pout_t / Pin_t) * 100;
            if (tempEfficiency > 100)
            {
                tempEfficiency = 90;
            }
            return System.Math.Max(tempEfficiency, 0);
        }

        public override string getPoutValue()
        {
            string strTemp = "";
            strTemp = string.Format("{0:00.000} W", getPout());
            return strTemp;
        }

        public override string getEfficiencyValue()
        {
            string strTemp = "";
            strTemp = string.Format("{0:00.0} %", getEfficiency());
            return strTemp;
        }

        /// <summary>
        /// Returns uP1618's answer for the CPU_PHASE device address and the apsconfig bytes;
        /// getPhase1 turns it into its auto flag.
        /// </summary>
        public override bool checkCPUAutoPhase()
        {
            return uP1618.checkCPUAutoPhase((byte)DEVICE_SLAVE_ADDRESS.CPU_PHASE, this.apsconfig);
        }

        /// <summary>
        /// Returns the phase value for the id and its display text in sPhase. Hardware is read only
        /// with bHWAction true and a label; otherwise cached values are used.
        /// </summary>
        public override Int32 getPhase(Int32 Phase, ref string sPhase, bool bHWAction = false)
        {
            int result = 0;
            switch (Phase)
            {
                case (int)Mainboard.SYSTEMINFOR.Phase1:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase1) != "")
                            m_Phase1 = getPhase1();
                    }
                    result = m_Phase1;
                    // Only the low four bits of the Phase1 value are shown, followed by " phase".
                    sPhase = Convert.ToString(result & 0xF) + " phase";
                    break;
                case (int)Mainboard.SYSTEMINFOR.Phase2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase2) != "")
                            m_Phase2 = getPhase2();
                    }
                    result = m_Phase2;
                    // The value shifted right by four indexes csPhase2To6. getPhase2 to getPhase6
                    // return 0 or 1, both of which shift to 0, so the text is "Auto".
                    sPhase = csPhase2To6[result >> 4];

                    break;
                case (int)Mainboard.SYSTEMINFOR.Phase3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase3) != "")
                            m_Phase3 = getPhase3();
                    }
                    result = m_Phase3;
                    sPhase = csPhase2To6[result >> 4];

                    break;
                case (int)Mainboard.SYSTEMINFOR.Phase4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase4) != "")
                            m_Phase4 = getPhase4();
                    }
                    result = m_Phase4;
                    sPhase = csPhase2To6[result >> 4];

                    break;
                case (int)Mainboard.SYSTEMINFOR.Phase5:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase5) != "")
                            m_Phase5 = getPhase5();
                    }
                    result = m_Phase5;
                    sPhase = csPhase2To6[result >> 4];

                    break;
                case (int)Mainboard.SYSTEMINFOR.Phase6:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase6) != "")
                            m_Phase6 = getPhase6();
                    }
                    result = m_Phase6;
                    sPhase = csPhase2To6[result >> 4];

                    break;
                // For this id, Phase is overwritten with result, which is still 0. A call that
                // passes the label test therefore sets m_svid to 0 and sPhase to "Auto".
                case 0x87:
                    if (bHWAction && (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase1) == "CPU Phase Mode" || SystemInfor((int)Mainboard.SYSTEMINFOR.Phase1) == "CPU Phase"))
                    {
                        Phase = result;
                        switch (Phase)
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
                    result = (int)m_svid;

                    break;
            }
            return result;
        }

        /// <summary>
        /// Packs the auto flag, shifted left by four, together with a phase count: the default
        /// count plus the three GPIO bits read from GPIO7.
        /// </summary>
        private int getPhase1()
        {
            // The flag is 0 when checkCPUAutoPhase returns true and AUTO_FLAG_CPU otherwise.
            int result = ((checkCPUAutoPhase() ? 0 : (int)MainboardConst.AUTO_FLAG.AUTO_FLAG_CPU) << 4);

            int count = (int)MainboardConst.PHASE_WITH_SETTING_CONSTS.CPU_DEFAULT_PHASE;

            // dr.mos type temp detection
            int rs1 = Class_PELRAVELSuperIOService.hw_getGPIO((int)MainboardConst.GPIO.GPIO7, (int)MainboardConst.GPIO_BIT.BIT5);
            int rs2 = Class_PELRAVELSuperIOService.hw_getGPIO((int)MainboardConst.GPIO.GPIO7, (int)MainboardConst.GPIO_BIT.BIT6);
            int rs3 = Class_PELRAVELSuperIOService.hw_getGPIO((int)MainboardConst.GPIO.GPIO7, (int)MainboardConst.GPIO_BIT.BIT7);

            // Each GPIO reading adds to the count, so three set bits add three.
            count += rs1 + rs2 + rs3;

            return result + count;
        }

        /// <summary>
        /// Bit 0 of the I/O port value read as 1 gives 0, and read as 0 gives 1.
        /// </summary>
        private int getPhase2()
        {
            byte result = (byte)this.Class_PELRAVELCommService.readIOPort(0x50C);
            result &= 0x01;
            return result == 1 ? 0 : 1;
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
        /// Passes PhaseNum to the setter for the id when the id has a label. Only setPhase1 writes
        /// hardware.
        /// </summary>
        public override void setPhase(Int32 Phase, Int32 PhaseNum)
        {
            switch (Phase)
            {
                case (int)Mainboard.SYSTEMINFOR.Phase1:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase1) != "")
                        setPhase1(PhaseNum);

                    break;
                case (int)Mainboard.SYSTEMINFOR.Phase2:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase2) != "")
                        setPhase2(PhaseNum);

                    break;
                case (int)Mainboard.SYSTEMINFOR.Phase3:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase3) != "")
                        setPhase3(PhaseNum);

                    break;
                case (int)Mainboard.SYSTEMINFOR.Phase4:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase4) != "")
                        setPhase4(PhaseNum);

                    break;
                case (int)Mainboard.SYSTEMINFOR.Phase5:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase5) != "")
                        setPhase5(PhaseNum);

                    break;
                case (int)Mainboard.SYSTEMINFOR.Phase6:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase6) != "")
                        setPhase6(PhaseNum);

                    break;
                // Unknown ids print "!!!" through Debug.Print, which runs only in debug builds.
                default:
                    Debug.Print("!!!");
                    break;
            }
        }

        /// <summary>
        /// Writes the phase setting to uP1618 at the CPU_PHASE address together with apsconfig.
        /// </summary>
        private void setPhase1(int PhaseNum)
        {
            this.uP1618.setPhase((byte)DEVICE_SLAVE_ADDRESS.CPU_PHASE, PhaseNum, this.apsconfig);
           
        }

        private void setPhase2(int PhaseNum)
        {
            // HW don't has fun
        }

        private void setPhase3(int PhaseNum)
        {
            // HW don't has fun
        }

        private void setPhase4(int PhaseNum)
        {
            // HW don't has fun
        }

        private void setPhase5(int PhaseNum)
        {

            // HW don't has fun
        }

        private void setPhase6(int PhaseNum)
        {
            // HW don't has fun
        }

        /// <summary>
        /// Reads one CMOS setting from bank 0x72 and returns it as a byte, with extra text in sFunc
        /// for PLLOverride and LLC. BitArray numbers bits from the least significant, so q[5] is
        /// bit 5 of the byte read. Ids without a case, CMOS_TYPE_Multiple among them, return 0.
        /// </summary>
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            byte ret = 0;
            byte result;
            switch (FuncType)
            {
                
                case (int)MainboardConst.CMOS_TYPE.CMOS_TYPE_DrMOSTempDetection:
                    int DrMOSTempDetectionBit = 5;
                    // Register 0xEC holds several flags. A read of 0x22 has bits 1 and 5 set: this
                    // case gives 1, PCIeFrequency gives 0, and LLC gives sFunc "1" with a return
                    // of 0.
                    result = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    byte[] Data = { (byte)result };
                    var q = new BitArray(Data);
                    ret = q[DrMOSTempDetectionBit] ? (byte)1 : (byte)0;
                    break;

                case (int)MainboardConst.CMOS_TYPE.CMOS_TYPE_PCIeFrequency:
                    int PCIeFrequencyBit = 4;
                    result = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    byte[] Data1 = { (byte)result };
                    var q1 = new BitArray(Data1);
                    bool[] bits = new bool[q1.Count];
                    q1.CopyTo(bits, 0);

                    // The bits are copied to a byte array in the same order, so index 4 is bit 4
                    // of the register.
                    var q2 = from bit in bits select (byte)(bit ? 1 : 0);

                    var result1 = q2.ToArray();

                    ret = result1[PCIeFrequencyBit];
                    break;

                case (int)MainboardConst.CMOS_TYPE.CMOS_TYPE_DRAMVoltage:
                    // Only the low six bits are the value. setCMOSFunc sets bits 6 and 7 when
                    // writing, and this mask removes them.
                    ret = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xED));
                    ret &= 0x3f;
                    string f1 = "";
                    string f2 = "";
                    string f3 = "";
                    Class_MSICPUService.getCPUInfo_Name(ref f1, ref f2, ref  f3);

                    // When the second name part from the CPU service equals one fixed model
                    // string, values up to 27 are raised to 27.
                    if (f2.ToUpper() == "2600K")
                    {
                        if (ret <= 27)
                            ret = 27;
                    }
                    break;

                case (int)MainboardConst.CMOS_TYPE.CMOS_TYPE_PLLOverride:
                    int pllDownSpreadBit = 6;
                    int pllDownSpreadSharedBit = 7;

                    // sFunc starts as the first PLLOverride entry and keeps it when the index is
                    // out of range.
                    sFunc = vt.PLLOverride[0];
                    result = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                    // The top two bits of 0xD8 give 0 to 3. 0x80 gives 2, the third entry. 0xC0
                    // gives 3, which is past the three entries, so sFunc stays at the first one.
                    ret = (byte)(result >> pllDownSpreadBit);

                    if (ret < vt.PLLOverride.Count())
                        sFunc = vt.PLLOverride[ret];
                    break;
                case (int)MainboardConst.CMOS_TYPE.CMOS_TYPE_LLC:
                    int Override1BClockBit = 7;
                    int Override1BClockBit1 = 1;
                    result = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    byte[] Data2 = { (byte)result };
                    var q3 = new BitArray(Data2);

                    // Bit 1 fills sFunc and bit 7 is returned; setCMOSFunc's LLC case writes bit 1
                    // from its value.
                    bool OverrideBit = q3[Override1BClockBit1];
                    sFunc = OverrideBit ? "1" : "0";
                    ret = q3[Override1BClockBit] ? (byte)1 : (byte)0;
                    break;
                
            }
            return ret;
        }

        /// <summary>
        /// Changes one CMOS setting in bank 0x72 by read-modify-write, keeping the register's other
        /// bits. The PCIeFrequency, DRAMVoltage, Multiple and LLC cases then write 0x86 to I/O port
        /// 0xB2. DrMOSTempDetection and PLLOverride do not.
        /// </summary>
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte result;
            switch (FuncType)
            {
                case (int)MainboardConst.CMOS_TYPE.CMOS_TYPE_DrMOSTempDetection:

                    // Bit 1 is used when the cboMB label equals one fixed name, and bit 3
                    // otherwise. None of the three labels cboMB can return here matches it, so bit
                    // 3 is used.
                    int _0 = (SystemInfor((int)Mainboard.SYSTEMINFOR.cboMB).ToUpper() == "P67") ? 1 : 3;
                    int EnablePCIECompreseContorl =  2;

                    result = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE7);
                    int PhaseTypeCompreseContorlH = ValueToSet;
                    byte[] Data = {(byte)result};
                    var q = new BitArray(Data);
                    bool[] bits = new bool[q.Count];
                    q.CopyTo(bits, 0);
                    var q1 = from bit in bits select (byte)(bit ? 1 : 0);
                    var result1 = q1.ToArray();
                    // ValueToSet is stored as a whole byte in one bit slot and shifted by its
                    // position, so only 0 or 1 changes just that bit: 2 at slot 3 becomes 2 << 3
                    // and sets bit 4. Bit 2 is always set.
                    result1[_0] = (byte)PhaseTypeCompreseContorlH;
                    result1[EnablePCIECompreseContorl] = 1;

                    int _Data = 0;
                    // The register value is rebuilt from the slots, slot k shifted by k. A read of
                    // 0x00 with ValueToSet 1 writes 0x0C.
                    for (int k = 0; k < result1.Length; k++)
                        _Data |= result1[k] << k;
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(result1);       // for little endian

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, _Data);
                    break;
                // Sets bit 4 of 0xEC from ValueToSet and always sets bit 5, so a read of 0x00 with
                // 1 writes 0x30.
                case (int)MainboardConst.CMOS_TYPE.CMOS_TYPE_PCIeFrequency:
                    int MCHVOLT_OVERRUN_SETTING = 4;
                    int EnablePCIECompreseContorl1 = 5;

                    result = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    byte[] Data1 = { (byte)result };
                    var q2 = new BitArray(Data1);
                    bool[] bits1 = new bool[q2.Count];
                    q2.CopyTo(bits1, 0);
                    var q3 = from bit in bits1 select (byte)(bit ? 1 : 0);
                    var result2 = q3.ToArray();

                    result2[MCHVOLT_OVERRUN_SETTING] = ValueToSet;
                    result2[EnablePCIECompreseContorl1] = 1;
                    int value2 = 0;
                    for (int k = 0; k < result2.Length; k++)
                        value2 |= result2[k] << k;
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(result2);       // for little endian
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, value2);

                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;

                // Writes ValueToSet with bits 6 and 7 set, so 27 (0x1B) becomes 0xDB. getCMOSFunc
                // masks with 0x3F and reads 27 back. Values above 63 run into bits 6 and 7, which
                // are set anyway.
                case (int)MainboardConst.CMOS_TYPE.CMOS_TYPE_DRAMVoltage:
                    int DramVoltSetBit = 7;
                    int DramVoltValue = (int)Convert.ToDouble(ValueToSet);
                    DramVoltValue |= (1 << DramVoltSetBit);
                    int DramVoltEnableBit = 6;
                    DramVoltValue |= (1 << DramVoltEnableBit);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xED, DramVoltValue);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;

                // Keeps the low six bits, puts ValueToSet into bits 6 and 7 and sets bit 0. A read
                // of 0x14 with 2 writes 0x95, which getCMOSFunc reads back as index 2.
                case (int)MainboardConst.CMOS_TYPE.CMOS_TYPE_PLLOverride:
                    int pllDownSpreadBit = 6;
                    int pllDownSpreadSharedBit = 7;
                    result = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xD8);
                    result &= 0x3f;
                    int FanSpeedCompreseContorlH1 = (int)Convert.ToDouble(ValueToSet);
                    // A ValueToSet above 3 shifts into bits above 7, so the written int no longer
                    // fits in a byte.
                    FanSpeedCompreseContorlH1 = (FanSpeedCompreseContorlH1 << pllDownSpreadBit) | result;
                    FanSpeedCompreseContorlH1 |= (1 << 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, FanSpeedCompreseContorlH1);

                    break;
                // Sets bit 4 of 0xEC and keeps the rest, so 0x22 becomes 0x32. BitArray.CopyTo
                // packs the eight bits into values[0], least significant first.
                case (int)MainboardConst.CMOS_TYPE.CMOS_TYPE_Multiple:
                    int Override1BClockBit = 4;

                    result = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    byte[] Data2 = { (byte)result };
                    var q4 = new BitArray(Data2);
                    q4[Override1BClockBit] = true;
                    int[] values = new int[1];
                    q4.CopyTo(values, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, values[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                // Rewrites fixed bits of 0xEC: bits 0 and 6 cleared, 2 and 4 set, and 1 and 5 set
                // when ValueToSet is positive. Bits 3 and 7 are kept. A read of 0x41 writes 0x36
                // for a positive value and 0x14 for 0.
                case (int)MainboardConst.CMOS_TYPE.CMOS_TYPE_LLC:
                    int bit0 = 0;
                    int bit1 = 1;
                    int bit2 = 2;
                    int bit4 = 4;
                    int bit5 = 5;
                    int bit6 = 6;
                    result = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    byte[] Data3 = { (byte)result };
                    var q5 = new BitArray(Data3);
                    q5[bit0] = false;
                    q5[bit1] = (ValueToSet > 0) ? true : false;
                    q5[bit2] = true;
                    q5[bit4] = true;
                    q5[bit5] = (ValueToSet > 0) ? true : false;
                    q5[bit6] = false;
                    int[] values1 = new int[1];
                    q5.CopyTo(values1, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, values1[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                    
            }
        }


        /// <summary>
        /// Applies table index pos to the id. Ratio, CPU voltage and offset ids pass the table
        /// value to the CPU service; the other ids write the register code over SMBus. Each write
        /// is skipped when the id has no label, and pos must be a valid index for the id's table or
        /// the access throws.
        /// </summary>
        public override void setVol(Int32 Vol, Int32 pos)
        {
            switch (Vol)
            {
                case (int)Mainboard.SYSTEMINFOR.RingVol:
                    // pos indexes vt.RingRatio, and a -1 Auto entry is passed on as the ratio.
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.RingVol) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.Vol1:
                    // Vol1 goes to setSVIDVol and Vol2 to setVol1, which use different mailbox
                    // commands.
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.Vol1) != "")
                        setSVIDVol((int)vt.Vol1[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.Vol2:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.Vol2) != "")
                        setVol1((int)vt.Vol2[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.Vol3:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.Vol3) != "")
                        setRingVol((int)vt.Vol3[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.Vol4:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.Vol4) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT, ((byte)vt.Vol4ToSMBVal[pos]));
                    break;
                case (int)Mainboard.SYSTEMINFOR.Vol5:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.Vol5) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT, ((byte)vt.Vol5ToSMBVal[pos]));
                    break;
                case (int)Mainboard.SYSTEMINFOR.Vol6:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.Vol6) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (byte)vt.Vol6ToSMBVal[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.RefVol1:
                    // The GPIO is enabled before the label check, so it is driven even when the
                    // write is skipped.
                    this.Class_PELRAVELSuperIOService.hw_Drive_enableGPIO((int)MainboardConst.GPIO.GPIO3, (int)MainboardConst.GPIO_BIT.BIT5);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.RefVol1) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, (byte)vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.RefVol2:
                    this.Class_PELRAVELSuperIOService.hw_Drive_enableGPIO((int)MainboardConst.GPIO.GPIO3, (int)MainboardConst.GPIO_BIT.BIT5);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.RefVol2) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, (byte)vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.RefVol3:
                    this.Class_PELRAVELSuperIOService.hw_Drive_enableGPIO((int)MainboardConst.GPIO.GPIO3, (int)MainboardConst.GPIO_BIT.BIT5);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.RefVol3) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, (byte)vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.RefVol4:
                    this.Class_PELRAVELSuperIOService.hw_Drive_enableGPIO((int)MainboardConst.GPIO.GPIO3, (int)MainboardConst.GPIO_BIT.BIT5);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.RefVol4) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, (byte)vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.RefVol5:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.RefVol5) != "")
                        setGTVol((int)vt.DDRRef5[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.RefVol6:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.RefVol6) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, (byte)vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.VolOffset1:
                    // Offset ids map to mailbox indices 0, 2, 1, 3, 4, 5, the same order getVol
                    // reads them in.
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VolOffset1) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.VolOffset2:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VolOffset2) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.VolOffset3:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VolOffset3) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.VolOffset4:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VolOffset4) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.VolOffset5:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VolOffset5) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.VolOffset6:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VolOffset6) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// Encodes a table value for the mailbox as the inverse of getVCoreOffset's conversion:
        /// 100000 becomes (100000*1024/10000 + 5)/10 = 1024, which reads back as 100000. A negative
        /// value, the Auto entry, is written as 0, and getVCoreOffset reads that back as -1.
        /// </summary>
        private void setVol1(int pos)
        {
            this.Class_MSICPUService.setMailBoxData((int)MainboardConst.MAILBOX_COMMAND.READ_VOL_COMMAND_WRITE, 0, pos < 0 ? 0 : (pos*1024/10000 + 5)/10,false);
        }

        /// <summary>
        /// Same encoding for the SVID command: 120000 becomes 1229, the lower clamp bound of
        /// getSVIDOffset. Table values up to 304000 keep Vol*1024 within int range.
        /// </summary>
        private void setSVIDVol(int Vol)
        {
            this.Class_MSICPUService.setMailBoxData((int)MainboardConst.MAILBOX_COMMAND.READ_SVID_BACK_DOOR_WRITE, 0, Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10,false);
        }

        /// <summary>
        /// Same encoding on mailbox index 2, the index getRingOffset reads.
        /// </summary>
        private void setRingVol(int Vol)
        {

            this.Class_MSICPUService.setMailBoxData((int)MainboardConst.MAILBOX_COMMAND.READ_VOL_COMMAND_WRITE, 2, Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
        }
        /// <summary>
        /// Same encoding on mailbox index 1, the index getGTOffset reads.
        /// </summary>
        private void setGTVol(int Vol)
        {
            this.Class_MSICPUService.setMailBoxData((int)MainboardConst.MAILBOX_COMMAND.READ_VOL_COMMAND_WRITE, 1, Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
        }

        private void setVolOffset(int Vol, int Offset)
        {
            // 0 is written unchanged. 500 becomes (500*1024/10000 + 5)/10 = 5, which getVolOffset
            // reads back as 500.
            this.Class_MSICPUService.setMailBoxOffsetData(Vol, Offset == 0 ? Offset : (Offset * 1024 / 10000 + 5) / 10);
        }

        #region
        /// <summary>
        /// index picks sub-values. For the LED ids, indices 2 to 5 give image paths. For the
        /// picture ids, 6 and 7 give the height and font-size numbers. Ids without a case return
        /// the empty string.
        /// </summary>
        public override string SystemInfor(Int32 info, Int32 index = 0)
        {
            string retval = "";
            byte tempbiosdata;
            int i = 0;

            switch (info)
            {
                case (int)Mainboard.SYSTEMINFOR.cboProduct:
                    retval = "Intel";
                    break;
                case (int)Mainboard.SYSTEMINFOR.cboMB:
                    retval = sMB.IndexOf("H81") != -1 ? "H81" : sMB.IndexOf("B85") != -1 ? "B85" : "H87";
                    break;
                case (int)Mainboard.SYSTEMINFOR.cboSBSKU:
                    retval = "Intel";
                    break;
                case (int)Mainboard.SYSTEMINFOR.cboSB:
                    retval = sMB.IndexOf("H81") != -1 ? "H81" : sMB.IndexOf("B85") != -1 ? "B85" : "H87";
                    break;
                case (int)Mainboard.SYSTEMINFOR.cboLAN:
                    retval = "Nuvoton";
                    break;
                case (int)Mainboard.SYSTEMINFOR.cboLANChip:
                    retval = "NCT6779D";
                    break;
                
                case (int)Mainboard.SYSTEMINFOR.PLLOverride:
                    break;
                case (int)Mainboard.SYSTEMINFOR.RingVol:
                    // Ring and CPU ratio get their labels only while CPU.LockMailBox returns
                    // false. The RingVol cases of getVol and setVol skip hardware when the label
                    // is empty.
                    retval = (this.CPU.LockMailBox())? "":"Ring Ratio";
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPURatio:
                    retval = (this.CPU.LockMailBox()) ? "" : "CPU Ratio";
                    break;
                case (int)Mainboard.SYSTEMINFOR.DMICycle:
                    retval = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.DMIRTClk:
                    retval = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.BCLK:   
                    retval = "100";
                    break;
                case (int)Mainboard.SYSTEMINFOR.FSBVol:
                    break;
                case (int)Mainboard.SYSTEMINFOR.MCHClk:
                    retval = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.VCCSSCdetect:
                    retval = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.Vol1:
                    break;
                case (int)Mainboard.SYSTEMINFOR.Vol2:
                    break;
                case (int)Mainboard.SYSTEMINFOR.Vol3:
                    break;
                case (int)Mainboard.SYSTEMINFOR.Vol4:
                    break;
                case (int)Mainboard.SYSTEMINFOR.Vol5:
                    break;
                case (int)Mainboard.SYSTEMINFOR.Vol6:
                    retval = "DRAM Voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDRVref:
                    retval = "DDR VREF";
                    break;
                case (int)Mainboard.SYSTEMINFOR.RefVol1:
                    break;
                case (int)Mainboard.SYSTEMINFOR.RefVol2:
                    break;
                case (int)Mainboard.SYSTEMINFOR.RefVol3:
                    break;
                case (int)Mainboard.SYSTEMINFOR.RefVol4:
                    break;
                case (int)Mainboard.SYSTEMINFOR.RefVol5:
                    break;
                case (int)Mainboard.SYSTEMINFOR.RefVol6:
                    break;
                case (int)Mainboard.SYSTEMINFOR.VolOffset1:
                    break;
                case (int)Mainboard.SYSTEMINFOR.VolOffset2:
                    break;
                case (int)Mainboard.SYSTEMINFOR.VolOffset3:
                    break;
                case (int)Mainboard.SYSTEMINFOR.VolOffset4:
                    break;
                case (int)Mainboard.SYSTEMINFOR.VolOffset5:
                    break;
                case (int)Mainboard.SYSTEMINFOR.VolOffset6:
                    break;
                case (int)Mainboard.SYSTEMINFOR.HWVol1:
                    break;
                case (int)Mainboard.SYSTEMINFOR.HWVol2:
                    break;
                case (int)Mainboard.SYSTEMINFOR.HWVol3:
                    break;
                case (int)Mainboard.SYSTEMINFOR.HWVol4:
                    break;
                case (int)Mainboard.SYSTEMINFOR.HWVol5:
                    break;
                case (int)Mainboard.SYSTEMINFOR.HWVol6:
                    break;
                case (int)Mainboard.SYSTEMINFOR.HWVol7:
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPUFanMode:
                    retval = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.FanThreshold:
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPUFan:
                    retval = "CPU Fan";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYSFan1:
                    retval = "System Fan 1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYSFan2:
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYSFan3:
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYSFan4:
                    break;
                case (int)Mainboard.SYSTEMINFOR.Phase1:
                    break;
                case (int)Mainboard.SYSTEMINFOR.Phase2:
                    break;
                case (int)Mainboard.SYSTEMINFOR.Phase3:
                    break;
                case (int)Mainboard.SYSTEMINFOR.Phase4:
                    break;
                case (int)Mainboard.SYSTEMINFOR.Phase5:
                    break;
                case (int)Mainboard.SYSTEMINFOR.Phase6:
                    break;
                case (int)Mainboard.SYSTEMINFOR.PhaseLED1:
                    switch (index)
                    {
                        case 2: // default
                            retval = @"image2\LED\AllD\All_Default.bmp";
                            break;
                        case 3:
                            retval = @"image2\LED\All\All_Down.bmp";
                            break;
                        case 4:
                            retval = @"image2\LED\All\All_Over.bmp";
                            break;
                        case 5:
                            retval = @"image2\LED\All\All_Disable.bmp";
                            break;
                        case 15:
                            retval = "";
                            break;
                        default:

                            i = 0;
                            if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase1, index) != "")
                                i++;
                            if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase2, index) != "")
                                i++;
                            if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase3, index) != "")
                                i++;
                            if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase4, index) != "")
                                i++;
                            if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase5, index) != "")
                                i++;
                            if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase6, index) != "")
                                i++;
                            break;
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.PhaseLED2:
                    switch (index)
                    {
                        
                        default:
                            // For other indices the text is the Phase1 label plus " LED", or ""
                            // when Phase1 has no label, as here. PhaseLED3 does the same with
                            // Phase2.
                            retval = SystemInfor((int)Mainboard.SYSTEMINFOR.Phase1, index) == "" ? "" : SystemInfor((int)Mainboard.SYSTEMINFOR.Phase1, index) + " LED";
                            break;
                        case 2: // default
                            if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase1, index) != "")
                                retval = @"image2\LED\CPU Phase LED\CPU Phase LED_Default.bmp";
                            break;
                        case 3:
                            retval = @"image2\LED\CPU Phase LED\CPU Phase LED_Down.bmp";
                            break;
                        case 4:
                            retval = @"image2\LED\CPU Phase LED\CPU Phase LED_Over.bmp";
                            break;
                        case 5:
                            retval = @"image2\LED\CPU Phase LED\CPU Phase LED_Disable.bmp";
                            break;
                        case 6:
                            retval = "630";//No need, 630 just to avoid check null
                            break;
                        case 7:
                            retval = "14";//No need, 14 just to avoid check null
                            break;
                        case 8:
                            retval = "8";//No need, 8 just to avoid check null
                            break;
                        case 9:
                            retval = "557";//No need, 557 just to avoid check null
                            break;
                        case 10:
                            retval = "15"; //No need, 15 just to avoid check null
                            break;
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.PhaseLED3:
                    switch (index)
                    {
                        case 2: // default
                            if (SystemInfor((int)Mainboard.SYSTEMINFOR.Phase2, index) != "")
                                retval = @"image2\LED\drmos\DrMOS LED_(default).bmp";
                            break;
                        case 3:
                            retval = @"image2\LED\drmos\DrMOS LED_(down).bmp";
                            break;
                        case 4:
                            retval = @"image2\LED\drmos\DrMOS LED_(over).bmp";
                            break;
                        case 5:
                            retval = @"image2\LED\drmos\DrMOS LED_(disable).bmp";
                            break;
                        case 6:
                            retval = "458"; //No need, 458 just to avoid check null
                            break;
                        case 7:
                            retval = "14"; //No need, 14 just to avoid check null
                            break;
                        case 8:
                            retval = "1"; //No need, 1 just to avoid check null
                            break;
                        case 9:
                            retval = "537"; //No need, 537 just to avoid check null
                            break;
                        case 10:
                            retval = "15"; //No need, 15 just to avoid check null
                            break;
                        case 17:
                            retval = "1";
                            break;
                        case 18:
                            retval = "1";
                            break;
                        default:
                            retval = SystemInfor((int)Mainboard.SYSTEMINFOR.Phase2, index) == "" ? "" : SystemInfor((int)Mainboard.SYSTEMINFOR.Phase2, index) + " LED";
                            break;
                    }
                    break;

                case (int)Mainboard.SYSTEMINFOR.Picture2:
                    switch (index)
                    {
                        case 6:
                            retval = "686"; // height
                            break;
                        case 7:
                            retval = "48"; // font size
                            break;
                        default:
                            retval = "1";
                            break;
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.Picture1:
                    switch (index)
                    {
                        case 6:
                            retval = "430"; // height
                            break;
                        case 7:
                            retval = "68"; // font size
                            break;
                        default:
                            retval = @"image2\LED\N_CPU_Intel.bmp";
                            break;
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.Picture4:
                    switch (index)
                    {
                        case 6:
                            retval = "589"; // height
                            break;
                        case 7:
                            retval = "36"; // font size
                            break;
                        default:
                            retval = @"image2\LED\N_DDR2.bmp";
                            break;
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.Picture5:
                    switch (index)
                    {
                        case 6:
                            retval = "630"; // height
                            break;
                        case 7:
                            retval = "36"; // font size
                            break;
                        default:
                            retval = @"image2\LED\N_DDR2.bmp";
                            break;
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.Picture9:
                    switch (index)
                    {
                        case 6:
                            retval = "686"; // height
                            break;
                        case 7:
                            retval = "93"; // font size
                            break;
                        default:
                            retval = "1";
                            break;
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.mos1temp:
                    break;
                case (int)Mainboard.SYSTEMINFOR.mos2temp:
                    break;
                case (int)Mainboard.SYSTEMINFOR.PinVolt:
                    break;
                case (int)Mainboard.SYSTEMINFOR.MBTemp1:
                    retval = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.MBTemp2:
                    retval = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPUDTS:
                    break;
                case (int)Mainboard.SYSTEMINFOR.PECI:
                    retval = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.TpwrUltra:
                    retval = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPUTemp:
                    retval = "CPU";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYSTemp:
                    retval = "System";
                    break;
                case (int)Mainboard.SYSTEMINFOR.NBTemp:
                    retval = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.cboAUDIO:
                    retval = "Realtek";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SPD:
                    retval = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.NewBios:
                    // Only bit 7 of the byte counts: 0x80 and above give "1", anything lower gives
                    // "".
                    tempbiosdata = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    retval = ((tempbiosdata >> 7) == 1) ? "1" : "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.NewFlag:
                    // Only bit 6 counts, so 0x40 gives "1".
                    tempbiosdata = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    tempbiosdata &= 0x40;
                    retval = ((tempbiosdata >> 6) == 1) ? "1" : "";
                    break;

            }
            return retval;
        }
        #endregion

        /// <summary>
        /// The BIOS methods pass their arguments straight to the BIOS data service. GetBIOS and
        /// GetBIOSB hand it the same slTemp list.
        /// </summary>
        public override string GetBIOS(string ItemName, ref bool HasItem)
        {
            return Class_MSIBIOSDataService.GetBIOS(ref this.slTemp, ItemName, ref HasItem);
        }

        public override string GetBIOSB(String ItemName, String strbefore, ref bool HasItem)
        {
            return Class_MSIBIOSDataService.GetBIOSB(ref this.slTemp, ItemName, strbefore, ref HasItem);
        }

        public override string GetBIOSC(ref List<string> timing, String ItemName, String Title,ref bool HasItem, String number="",String Question="")
        {
            return Class_MSIBIOSDataService.GetBIOSC(ref timing,ItemName, Title, ref HasItem,number,Question);
        }

        public override bool SetBIOS(String ItemName, String DataStr, string Write = "")
        {
            return Class_MSIBIOSDataService.SetBIOS(ItemName, DataStr, Write);
        }

        public override bool SetBIOSB(String ItemName, String DataStr, String BeforeName, string Write = "")
        {
            return Class_MSIBIOSDataService.SetBIOSB(ItemName, DataStr, BeforeName, Write);
        }

        public override void SetBIOSC(String ItemName, String DataStr, String Title, String number = "", string Write = "") 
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
        /// Constants compared against ids supplied by callers and passed to the services. Across
        /// all the enums the values form one increasing run with a gap of one between enums, so no
        /// two members share a value.
        /// </summary>
        public static class MainboardConst
        {
            public enum COREID
            {
                CORE_1 = 16100000,
                CORE_2,
                CORE_3,
                CORE_4,
                CORE_5,
                CORE_6,
                CORE_7,
                CORE_8
            }
            public enum MAILBOX_COMMAND
            {
                READ_VOL_COMMAND = 16100009,
                READ_SVID_BACK_DOOR,
                READ_VOL_COMMAND_WRITE,
                READ_SVID_BACK_DOOR_WRITE
            }
            public enum GP_MODE
            {
                GP_AUTO = 16100014,
                GP_LOW,
                GP_EXTREME
            }
            public enum GPIO_BIT
            {
                BIT1 = 16100018,
                BIT5,
                BIT6,
                BIT7
            }
            public enum AUTO_FLAG
            {
                AUTO_FLAG_CPU = 16100023
            }
            public enum PHASE_WITH_SETTING_CONSTS
            {
                CPU_DEFAULT_PHASE = 16100025
            }
            public enum GPIO
            {
                GPIO7 = 16100027,
                GPIO3
            }
            public enum CMOS_TYPE
            {
                CMOS_TYPE_DrMOSTempDetection = 16100030,
                CMOS_TYPE_PCIeFrequency,
                CMOS_TYPE_DRAMVoltage,
                CMOS_TYPE_PLLOverride,
                CMOS_TYPE_LLC,
                CMOS_TYPE_Multiple
            }
        }
    }
}
