/*
 * Drives one motherboard model through the shared Mainboard interface. The constructor creates the
 * hardware services, fills the selection lists in parallel, records the current VTT position and
 * takes a snapshot of the fan defaults; later calls read or write the hardware through those
 * services. Most settings are positions in paired lists: one list holds values in 1/100000 V
 * (VOLT_UNIT), and for SMBus rails a second holds the raw code, so getVol turns a reading into a
 * position and setVol turns a position into a mailbox, SMBus or register write. Many readings are
 * cached in m_ fields and refreshed only when bHWAction is true and SystemInfor gives the item a
 * non-empty string. Fan writes raise bsetFanControl, and some fan readers wait or return cached
 * speeds while it is set. Call getCPUCoreAndThreadNumber before the per-core methods, because they
 * take their core count from m_CoreNo.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CommandCenter.MB.H81
{
    /// <summary>
    /// Hardware adapter for one board family. The platform name (H81, then H87, else B85) is picked
    /// from the constructor string, and the constructor and SystemInfor(PLATFORM) use the same
    /// test.
    /// </summary>
    class MS7817_6 : Mainboard
    {
        #region 资料
        const int VOLTAGE = 0;

        const int OVERVOTAGE = 20000;
        /// <summary>
        /// Divisor between table values and volts: 120000 / VOLT_UNIT is 1.2 V. getVol divides its
        /// result by this, and getVolCount divides by it when it formats display strings.
        /// </summary>
        const int VOLT_UNIT = 100000;
        const int VOLT_STEP = 8;

        /// <summary>
        /// Last values for CPU_VOLTAGE, SVID_VOLTAGE, RING_VOLTAGE, CPUVTT, CPUVCCSAONLY and
        /// DRAM_CPUIO, as table entries in 1/100000 V. getVol replaces them only on a hardware read
        /// and otherwise returns them unchanged.
        /// </summary>
        long m_Vol1;
        long m_Vol2;
        long m_Vol3;
        long m_Vol4;
        long m_Vol5;
        long m_Vol6;

        /// <summary>
        /// Cached values for the DRAM reference items (1 to 4), the VTT_VOLTAGE item (m_RefVol5)
        /// and SPARE (m_RefVol6). m_RefVol5 comes from the GT mailbox domain through getGTOffset,
        /// not from SMBus.
        /// </summary>
        long m_RefVol1;
        long m_RefVol2;
        long m_RefVol3;
        long m_RefVol4;
        long m_RefVol5;
        long m_RefVol6;

        /// <summary>
        /// Cached mailbox offsets, each in the form getVolOffset returns, already multiplied by
        /// 100, so 500 is one step of the offset lists.
        /// </summary>
        long m_VolOffset1;
        long m_VolOffset2;
        long m_VolOffset3;
        long m_VolOffset4;
        long m_VolOffset5;
        long m_VolOffset6;

        /// <summary>
        /// GPU frequency pre-multiplied by VOLT_UNIT, so getVol's final division yields ratio ×
        /// half the base clock.
        /// </summary>
        float m_GPUFrequency;

        /// <summary>
        /// Raw Super I/O readings for SENSOR1..7 (SENSOR2 and SENSOR5 doubled). getVol returns
        /// reading × 100 / VOLT_UNIT, which is reading / 1000.
        /// </summary>
        float m_HWVol1;
        float m_HWVol2;
        float m_HWVol3;
        float m_HWVol4;
        float m_HWVol5;
        float m_HWVol6;
        float m_HWVol7;

        /// <summary>
        /// Service objects created once in the constructor. CPU, ddrtiming and uP1618 are given
        /// these same instances, so every path in this class talks to the hardware through one set
        /// of service objects.
        /// </summary>
        Class.Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        Class.Class_MSISMBService Class_MSISMBService = null;
        Class.Class_PELRAVELClockService Class_PELRAVELClockService = null;
        Class.Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        Class.Class_MSICPUService Class_MSICPUService = null;
        Class.Class_MSIWMIService Cass_MSIWMIService = null;
        Class.Class_MSIDDRService Class_MSIDDRService = null;
        CommandCenter.DDR.Timing.DDRTIMING ddrtiming = null;
        CommandCenter.CPU.CPU CPU = null;
        CommandCenter.UPI.uP1618 uP1618 = null;

        /// <summary>
        /// Cached results of the get*SensorVolt methods; each is replaced only when its method is
        /// called with bHWAction true.
        /// </summary>
        private float m_CPUSensorVolt = default(float);
        private float m_33SensorVolt = default(float);
        private float m_5SensorVolt = default(float);
        private float m_12SensorVolt = default(float);
        private float m_GPUSensorVolt = default(float);
        /// <summary>
        /// getCPUMutilper and getCPUsetMutilper share m_CPUMutilper, and getRingMutilper and
        /// getRingsetMutilper share m_RingMutilper. Whichever of a pair last ran with bHWAction
        /// true decides what the other returns from cache.
        /// </summary>
        private float m_GTMutilper = default(float);
        private float m_RingMutilper = default(float);
        private float m_CPUMutilper = default(float);
        /// <summary>
        /// LED flags; getPhaseLED returns the inverse of these.
        /// </summary>
        private Boolean m_Led1 = default(Boolean);
        private Boolean m_Led2 = default(Boolean);
        private Boolean m_Led3 = default(Boolean);
        private Boolean m_Led4 = default(Boolean);
        private Boolean m_Led5 = default(Boolean);
        private Boolean m_Led6 = default(Boolean);
        private Boolean m_Led7 = default(Boolean);
        private int m_OCGenie = default(int);
        /// <summary>
        /// Core and thread counts cached by getCPUCoreAndThreadNumber. The turbo, temperature and
        /// per-core setters pass m_CoreNo, which stays 0 until that method has run.
        /// </summary>
        private int m_CoreNo = default(int);
        private int m_ThreadNo = default(int);
        /// <summary>
        /// Cached temperatures that getTemp returns, refreshed only on a labelled hardware read.
        /// </summary>
        private int m_CPUTemp = default(int);
        private int m_SYSTemp = default(int);
        private int m_NBTemp = default(int);
        private int m_MOSTemp1 = default(int);
        private int m_MOSTemp2 = default(int);
        private int m_MOSTemp3 = default(int);
        private int m_MOSTemp4 = default(int);
        private int m_MOSTemp5 = default(int);
        private int m_MOSTemp6 = default(int);
        private int m_MOSTemp7 = default(int);
        private int m_MOSTemp8 = default(int);
        private int m_MOSTemp9 = default(int);
        private int m_MOSTemp10 = default(int);
        /// <summary>
        /// Cached fan speeds. getCPUFan and getSYSFan1..3 keep the old value when a reading reaches
        /// 0x4444.
        /// </summary>
        private int m_CPUFan = default(int);
        private int m_SYSFan1 = default(int);
        private int m_SYSFan2 = default(int);
        private int m_SYSFan3 = default(int);
        private int m_SYSFan4 = default(int);
        private int m_SYSFan5 = default(int);
        private double m_Iin = default(double);
        private double m_Iout = default(double);
        private double m_Vin = default(double);
        private double m_Vout = default(double);
        private int m_Phase1 = default(int);
        private int m_Phase2 = default(int);
        private int m_Phase3 = default(int);
        private int m_Phase4 = default(int);
        private int m_Phase5 = default(int);
        private int m_Phase6 = default(int);
        private int m_svid = default(int);
        /// <summary>
        /// Display lists filled by buildTable: fan thresholds, duty labels and phase choices.
        /// getVolCount copies them into the caller's list.
        /// </summary>
        private List<string> csFanThreshold = new List<string>();
        private List<string> csFanCtl = new List<string>();
        private List<string> csPhase1 = new List<string>();
        private List<string> csPhase2To6 = new List<string>();
        private List<string> csRatio = new List<string>();
        /// <summary>
        /// Phase byte lists filled by buildPhaseLimit and buildPhaseConfig in the constructor.
        /// apsconfig goes to uP1618 for both the auto-phase check and phase writes.
        /// </summary>
        private List<byte> apslimit = new List<byte>();
        private List<byte> apsconfig = new List<byte>();
        /// <summary>
        /// Per-fan rpm limits indexed by fan id, filled by initFanLimit.
        /// </summary>
        private List<int> FanLimit = new List<int>();
        /// <summary>
        /// Fan register snapshot from hw_getnDefaultValue at construction. The default fan methods
        /// read fixed slots between 0 and 47, so the snapshot must hold at least 48 entries.
        /// </summary>
        private List<int> DefaultValue = new List<int>();
        /// <summary>
        /// Scratch list that GetCurrentCoreRatio and GetCurrentCoreFrequency clear and refill when
        /// the clock service gives no usable answer.
        /// </summary>
        private List<int> TurboRatio = new List<int>();
        /// <summary>
        /// List passed by ref to both GetBIOS and GetBIOSB.
        /// </summary>
        private List<string> slTemp = new List<string>();

        private int MBID = default(int);
        private int MBVER = default(int);

        #endregion
        /// <summary>
        /// Board name from the constructor. Its substrings select the platform string.
        /// </summary>
        string sMB="";
        /// <summary>
        /// Green-power mode stored by setGPMode and applied by runGPMode; OCMode is only stored and
        /// returned.
        /// </summary>
        int GPMode;
        int OCMode;
        /// <summary>
        /// vtt is the table position of the VTT item read at construction, and vttVol is that
        /// item's SYSTEMINFOR index. Both stay -1 when no item matches, and runGPMode then skips
        /// the voltage write.
        /// </summary>
        int vtt = -1;
        int vttVol = -1;
        String bios = "";

        /// <summary>
        /// SMBus slave addresses and register numbers in _SLV/_PORT pairs, used with ByteRead and
        /// ByteWrite. HW_MONITOR2 and HW_MONITOR3 go to the communication service constructor, and
        /// CPU_PHASE is the phase controller address.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS : int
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
            HW_MONITOR3 = 0x5A,
        }

        enum DRMOSTEMP : int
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
            DRMOS10 = 0x1A,
        }

        /// <summary>
        /// Selectors passed to getPowerCardValue by the power-card amp and watt methods.
        /// </summary>
        enum POWERCARD : int
        {
            V1 = 0x20,
            V2 = 0x21,
            V3 = 0x22,
        }

        /// <summary>
        /// Warning limits in the tables' 1/100000 V units (Vol1_Upper 230000 is 2.3 V) and base
        /// clock bounds 97 and 103 checked against vt.FSB. IsWarningLevel uses the upper values,
        /// and getWarningLevel repeats them as literals, so a change here must be mirrored there.
        /// </summary>
        enum VOLTAGE_THRESHOLD : int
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
            VolOffset6_Lower = 0,
        }

        /// <summary>
        /// Creates services and helpers in dependency order. CPU, ddrtiming and uP1618 take the
        /// services built above them, and ddrtiming also asks SystemInfor for the platform, which
        /// needs only sMB, already set on the first line.
        /// </summary>
        public MS7817_6(string _sMB)
        {
            sMB = _sMB;
            // The platform argument follows the same test as SystemInfor(PLATFORM). A name
            // containing both H81 and H87 yields H81, because H81 is checked first.
            Class_PELRAVELCommService = new Class.Class_PELRAVELCommService("INTEL", (sMB.IndexOf("H81") != -1? "H81" : sMB.IndexOf("H87") != -1? "H87" : "B85"), 0, 0, 1, 0, 0, (int)DEVICE_SLAVE_ADDRESS.HW_MONITOR2, (int)DEVICE_SLAVE_ADDRESS.HW_MONITOR3, 2);
            Class_PELRAVELSuperIOService = new Class.Class_PELRAVELSuperIOService();
            Class_MSISMBService = new Class.Class_MSISMBService();
            Class_PELRAVELClockService = new Class.Class_PELRAVELClockService("ICCPROXY_9", "");
            Class_MSICPUService = new Class.Class_MSICPUService();
            Class_MSIBIOSDataService = new Class.Class_MSIBIOSDataService();
            Class_MSIDDRService = new Class.Class_MSIDDRService();
            CPU = new CommandCenter.CPU.Intel.HaswellCPU.HaswellCPU(Class_PELRAVELCommService, Class_MSICPUService);
            ddrtiming = new CommandCenter.DDR.Timing.DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, (string)SystemInfor((int)SYSTEMINFOR.PLATFORM), 2, false);
            uP1618 = new CommandCenter.UPI.uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);

            #region BuildTable
            // Builds the tables for every index from 0 to PHASE_FUNC1 concurrently; each shown
            // case writes its own lists. Parallel.For returns only after all iterations finish, so
            // the VTT scan below sees complete tables.
            System.Threading.Tasks.Parallel.For(0, (int)SYSTEMINFOR.PHASE_FUNC1 + 1, (i) =>
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((SYSTEMINFOR)i).ToString()), false);
                this.buildTable(i);
            });
            #endregion

            // Scans the voltage items for one whose SystemInfor string contains VTT, ignoring
            // case. It reads that item's current table position from hardware into vtt and records
            // the item in vttVol; if several match, the last one wins. runGPMode later restores or
            // lowers this position.
            for (int i = (int)SYSTEMINFOR.CPU_VOLTAGE; i <= (int)SYSTEMINFOR.DRAM_CPUIO_VOLTAGE; i++)
            {
                if (((string)SystemInfor(i)).ToUpper().IndexOf("VTT") > -1)
                {
                    getVol(i, ref vtt, true);
                    vttVol = i;
                }
            }

            // The phase byte lists and the fan default snapshot are filled after the tables. The
            // fan default methods index DefaultValue directly, so the snapshot must be taken
            // before any of them is called.
            buildPhaseLimit();
            buildPhaseConfig();
            Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref DefaultValue);
        }

        /// <summary>
        /// Fills ddrtiming's timing ranges outside the constructor, when the caller chooses.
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

        /// <summary>
        /// Appends five fixed bytes. Nothing clears the list, so a second call would append them
        /// again.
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
        /// Appends three fixed bytes that uP1618 receives with every auto-phase check and phase
        /// write.
        /// </summary>
        private void buildPhaseConfig()
        {
            apsconfig.Add(0x45);
            apsconfig.Add(0x23);
            apsconfig.Add(0x01);
        }

        /// <summary>
        /// Appends five 1000 rpm limits, one for each fan id 0 to 4. Each call appends five more,
        /// so it should run once, before getFanLimit or setFanLimit index the list.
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
            // Ids outside the entries added by initFanLimit throw ArgumentOutOfRangeException.
            return FanLimit[fanid];
        }

        public override void setFanLimit(int fanid, int fanrpm)
        {
            FanLimit[fanid] = fanrpm;
        }

        /// <summary>
        /// Timing ids 0 and 81 are served by ddrtiming and every other id by the DDR service. Both
        /// fill csItem and bDIMM through ref.
        /// </summary>
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            if (Timing == 81 || Timing == 0)
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }

        /// <summary>
        /// Channel is passed through to ddrtiming, and the result is converted with ToString.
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

        public override ExtensionMethods.MyExtensions.DDRData GetDDRData(byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }

        /// <summary>
        /// Reads the register at physical address 0xFED15E00. Bits 0 to 3 are the ratio (also
        /// returned through ratio) and bit 4 picks the formula. With blck 100, 0x08 gives
        /// (8×2×13333+5)×100/10000 = 2133 and 0x18 gives 8×2×10000×100/10000 = 1600.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int txr = 0;
            txr = Class_PELRAVELCommService.readMemory((UInt32)(0xFED15E00));

            // nm holds bit 4; the next line keeps only the four ratio bits.
            int nm = (txr & 0x10) >> 0x04;
            txr &= 0x0F;

            ratio = txr;
            if (nm == 0x00)
                //1:1  13333 is : BCLK 99.996800236799434918231816358301  *133.3333333333 = 13333
                txr = (int)Convert.ToDouble((txr * 2 * 13333 + 5) * blck / 10000.0f);
            else
                //2:1  10000 is : BCLK 99.996800236799434918231816358301 * 100 = 
                txr = (int)Convert.ToDouble(txr * 2 * 10000 * blck / 10000.0f);

            // The cast to int truncates, so the returned float has no fraction.
            return txr;
        }

        /// <summary>
        /// Both factors are cast to int before multiplying, so a clock of 99.8 and ratio 35 give 99
        /// × 35 = 3465 rather than 3493.
        /// </summary>
        public override int getCPUCoreFreq()
        {
            int iCoreFreq = (int)getCPUClock() * (int)getCPUMutilper();
            return iCoreFreq;
        }

        /// <summary>
        /// With bHWAction false this returns the cache, which getCPUsetMutilper also writes.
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
        /// Reads the set ring ratio when bHWAction is true. getVol(RING_RATIO) calls it that way,
        /// then treats 0 or 80 as Auto.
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
        /// Reads the current ring ratio into the same cache that getRingsetMutilper uses.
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
        /// Writes the request word 0x80000110 to MSR 0x150, reads the MSR back and keeps the low
        /// byte of the returned value, 0 to 255, as the GT multiplier. The answer is taken from
        /// this read-back, so the read must follow the write.
        /// </summary>
        public override float getGTSetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                UInt32 idial32 = default(UInt32);
                Class_PELRAVELCommService.writeMSR(0x150, 0x0, 0x80000110);        //Write mailbox offset
                uint temp = Class_PELRAVELCommService.readMSR(0x150, ref idial32);
                m_GTMutilper = (float)(temp & 0xFF);
            }
            return m_GTMutilper;
        }

        /// <summary>
        /// Asks the CPU service for a stored default by key name. alue stays 0 if the service
        /// leaves it unchanged.
        /// </summary>
        public override float getDefaultCPUMutilper()
        {
            float alue = 0;
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref alue);
            return alue;
        }

        /// <summary>
        /// Same lookup with the ring key; getVolDefault treats 0 or 0x50 from here as Auto.
        /// </summary>
        public override float getDefaultRingMutilper()
        {
            float alue = 0;
            Class_MSICPUService.GetDefaultValue("GetRingsetMutilper", ref alue);
            return alue;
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
        /// Same lookup with the mailbox CPU ratio key.
        /// </summary>
        public override float getDMailboxCPUMutilper()
        {
            float alue = 0;
            Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref alue);
            return alue;
        }

        /// <summary>
        /// Refreshes the core count, then appends one default ratio limit per core using keys
        /// Core1Raiolimit, Core2Raiolimit and so on. value is not cleared first, so entries already
        /// in it remain ahead of the new ones.
        /// </summary>
        public override void getDCPUlimit(ref List<float> value)
        {
            float alue = 0;
            int CoreNo = 0;
            int ThreadNo = 0;
            getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);

            for (int i = 0; i < CoreNo; i++)
            {
                Class_MSICPUService.GetDefaultValue(string.Format("Core{0}Raiolimit", i + 1), ref alue);
                value.Add(alue);
            }
        }

        /// <summary>
        /// Fills both counts from the CPU service and caches them. bHWAction is not consulted, so
        /// every call queries the service.
        /// </summary>
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }

        /// <summary>
        /// Passes the cached m_CoreNo, which is 0 until getCPUCoreAndThreadNumber has run.
        /// </summary>
        public override List<int> getCoreTemperature()
        {
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }

        /// <summary>
        /// Returns the maximum turbo ratio as unsigned and lets the CPU service fill
        /// TurboRatioLimit for m_CoreNo cores; bHWAction is forwarded to the service.
        /// </summary>
        public override UInt32 getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, Boolean bIsP67 = true, bool bHWAction = false)
        {
            int MaxTurboRatio = 0;
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref MaxTurboRatio, ref TurboRatioLimit, bHWAction);
            return (UInt32)MaxTurboRatio;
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

        /// <summary>
        /// Uses the clock service's per-core ratios when it returns at least one entry with a
        /// non-negative first value. Otherwise it rereads the turbo ratio limits with a hardware
        /// read and copies entries chosen by the iCoreNo checks. The turbo list must then hold
        /// every index those checks admit, or indexing throws.
        /// </summary>
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> lsCoreRatio = new List<double>();
            lsCoreRatio = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);
            if (lsCoreRatio.Count == 0 || lsCoreRatio[0] < 0)
            {
                lsCoreRatio.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (iCoreNo > 0)
                    lsCoreRatio.Add(TurboRatio[0]);
                if (iCoreNo > 1)
                    lsCoreRatio.Add(TurboRatio[1]);
                if (iCoreNo > 2)
                    lsCoreRatio.Add(TurboRatio[2]);
                if (iCoreNo > 3)
                    lsCoreRatio.Add(TurboRatio[3]);
                if (iCoreNo > 4)
                    lsCoreRatio.Add(TurboRatio[4]);
                if (TurboRatio.Count > 5)
                    lsCoreRatio.Add(TurboRatio[5]);
                if (iCoreNo > 6)
                    lsCoreRatio.Add(TurboRatio[6]);
                if (iCoreNo > 7)
                    lsCoreRatio.Add(TurboRatio[7]);
            }
            return lsCoreRatio;
        }

        /// <summary>
        /// Same fallback as GetCurrentCoreRatio, with each ratio multiplied by getCPUClock; ratio
        /// 35 at 100 gives 3500. The true/false argument makes no difference, because getCPUClock
        /// queries the clock service on every call.
        /// </summary>
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> lsCoreFreq = new List<double>(); 
            lsCoreFreq = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);
            if (lsCoreFreq.Count == 0 || lsCoreFreq[0] < 0)
            {
                lsCoreFreq.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (iCoreNo > 0)
                    lsCoreFreq.Add(TurboRatio[0] * getCPUClock(true));
                if (iCoreNo > 1)
                    lsCoreFreq.Add(TurboRatio[1] * getCPUClock(false));
                if (iCoreNo > 2)
                    lsCoreFreq.Add(TurboRatio[2] * getCPUClock(false));
                if (iCoreNo > 3)
                    lsCoreFreq.Add(TurboRatio[3] * getCPUClock(false));
                if (iCoreNo > 4)
                    lsCoreFreq.Add(TurboRatio[4] * getCPUClock(false));
                if (TurboRatio.Count > 5)
                    lsCoreFreq.Add(TurboRatio[5] * getCPUClock(false));
                if (iCoreNo > 6)
                    lsCoreFreq.Add(TurboRatio[6] * getCPUClock(false));
                if (iCoreNo > 7)
                    lsCoreFreq.Add(TurboRatio[7] * getCPUClock(false));
            }
            return lsCoreFreq;
        }

        public override long checkOVSwitch()
        {
            long value = 0;
            return value;
        }

        /// <summary>
        /// Returns 0, so getVol's SVID_VOLTAGE reading is just getVCoreOffset's result.
        /// </summary>
        public override long getVCoreVID()
        {
            long value = 0;
            return value;
        }

        /// <summary>
        /// Reads mailbox data (0x10, domain 0x00) and turns counts of 1/1024 V into 1/100000 V with
        /// rounding. Raw 1229 gives 1229/1024 = 1.2002, then (12001.95 + 5)/10 = 1200, and × 100 =
        /// 120000. setVol1 writes the same pair's counterpart, 0x11.
        /// </summary>
        public override long getVCoreOffset()
        {
            long value = 0;
            int iValue = 0;
            double result = 0;
            Class_MSICPUService.getMailBoxData(0x10, 0x00, ref iValue);
            // A raw 0 becomes -1. Values below 819 become 819 (result 80000), and values above
            // 1843 become 1843 (result 180000).
            value = iValue == 0 ? -1 : iValue < 819 ? 819 : iValue > 1843 ? 1843 : iValue;
            if (value >= 0)
            {
                result = (Convert.ToDouble(value) / 1024.0f);
                value = (int)((result * 10000 + 5) / 10.0f);
            }
            // The × 100 step is skipped for -1, so the Auto marker reaches getVol unchanged and
            // snaps to the -1 entry of vt.Vol2.
            if (value >= 0)
                value = value * 100;
            return value;
        }

        /// <summary>
        /// Returns the same reading as getSVIDOffset.
        /// </summary>
        public override long getSVIDMaxVol()
        {
            return getSVIDOffset();
        }

        /// <summary>
        /// Reads mailbox (0x12, 0x00). Raw values below 1229, zero included, are replaced by 1843
        /// (180000), and values above 3112 are capped, giving 3039 × 100 = 303900. Unlike
        /// getVCoreOffset there is no -1 result. getVol uses this for CPU_VOLTAGE.
        /// </summary>
        public override long getSVIDOffset()
        {
            long value = 0;
            int iValue = 0;
            double result = 0;

            Class_MSICPUService.getMailBoxData(0x12, 0x00, ref iValue);

            value = iValue < 1229 ? 1843 : iValue > 3112 ? 3112 : iValue;
            result = (Convert.ToDouble(value) / 1024.0f);
            value = (int)((result * 10000 + 5) / 10.0f);
            
            return value * 100;
        }

        /// <summary>
        /// Same conversion as getVCoreOffset, from mailbox domain 0x02; getVol uses it for
        /// RING_VOLTAGE, and setRingVol writes the same domain.
        /// </summary>
        public override long getRingOffset()
        {
            long value = 0;
            int iValue = 0;
            double result = 0;
            Class_MSICPUService.getMailBoxData(0x10, 0x02, ref iValue);
            value = iValue == 0 ? -1 : iValue < 819 ? 819 : iValue > 1843 ? 1843 : iValue;
            if (value >= 0)
            {
                result = (Convert.ToDouble(value) / 1024.0f);
                value = (int)((result * 10000 + 5) / 10.0f);
            }
            if (value >= 0)
                value = value * 100;
            return value;
        }

        /// <summary>
        /// Same conversion from mailbox domain 0x01; getVol uses it for VTT_VOLTAGE, and setGTVol
        /// writes the same domain.
        /// </summary>
        public override long getGTOffset()
        {
            long value = 0;
            int iValue = 0;
            double result = 0;
            Class_MSICPUService.getMailBoxData(0x10, 0x01, ref iValue);
            value = iValue == 0 ? -1 : iValue < 819 ? 819 : iValue > 1843 ? 1843 : iValue;
            if (value >= 0)
            {
                result = (Convert.ToDouble(value) / 1024.0f);
                value = (int)((result * 10000 + 5) / 10.0f);
            }
            if (value >= 0)
                value = value * 100;
            return value;
        }

        /// <summary>
        /// Reads offset slot Vol (0 to 5, mapped in getVol) and scales counts of 1/1024 into the
        /// offset lists' units. Raw 5 gives (48.83 + 5)/10 = 5, and × 100 = 500, the second offset
        /// entry. A negative raw value skips the scaling but is still multiplied by 100.
        /// </summary>
        public override long getVolOffset(int Vol)
        {
            int iValue = 0;
            long value = 0;
            double result = 0;
            Class_MSICPUService.getMailBoxOffsetData(Vol, ref iValue);
            value = iValue;
            if (value >= 0)
            {
                result = (Convert.ToDouble(value) / 1024.0f);
                value = (int)((result * 10000 + 5) / 10.0f);
            }
            return value * 100;
        }

        public override long checkCPUOVSwitch()
        {
            long value = 0;
            return value;
        }

        /// <summary>
        /// Returns a cached or directly read temperature. TEMPERATUR_EXTRA1 and any unlisted item
        /// return 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int value = 0;
            switch (Temp)
            {
                case (int)SYSTEMINFOR.TEMPERATUR_CPU:
                    // The CPU value is Tjmax minus the core reading, for example 100 - 60 = 40.
                    if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.TEMPERATUR_CPU) != "")
                        m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                    value = m_CPUTemp;
                    break;
                case (int)SYSTEMINFOR.TEMPERATUR_SYS:
                    if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.TEMPERATUR_SYS) != "")
                    {
                        // Readings of 255 or more keep the previous m_SYSTemp.
                        int temp = Class_PELRAVELSuperIOService.hw_GetnVolt(0x92);
                        m_SYSTemp = temp < 255 ? temp : m_SYSTemp;
                    }
                    value = m_SYSTemp;
                    break;
                case (int)SYSTEMINFOR.TEMPERATUR_EXTRA1:
                    value = 0;
                    break;
                case (int)SYSTEMINFOR.TEMPERATUR_CPU_CORE:
                    // Core reading and Tjmax come straight from the CPU service without caching,
                    // whatever bHWAction says.
                    value = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case (int)SYSTEMINFOR.TEMPERATUR_CPU_CRITICAL:
                    value = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                case (int)SYSTEMINFOR.TEMPERATUR_DRMOS1:
                    if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.TEMPERATUR_DRMOS1) != "")
                         m_MOSTemp1 = 20;
                    value = m_MOSTemp1;
                    break;
                case (int)SYSTEMINFOR.TEMPERATUR_DRMOS2:
                    if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.TEMPERATUR_DRMOS2) != "")
                        m_MOSTemp2 = 25;
                    value = m_MOSTemp2;
                    break;
                case (int)SYSTEMINFOR.TEMPERATUR_DRMOS3:
                    if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.TEMPERATUR_DRMOS3) != "")
                        m_MOSTemp3 = 30;
                    value = m_MOSTemp3;
                    break;
                case (int)SYSTEMINFOR.TEMPERATUR_DRMOS4:
                    if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.TEMPERATUR_DRMOS4) != "")
                        m_MOSTemp4 = 35;
                    value = m_MOSTemp4;
                    break;
                case (int)SYSTEMINFOR.TEMPERATUR_DRMOS5:
                    if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.TEMPERATUR_DRMOS5) != "")
                        m_MOSTemp5 = 40;
                    value = m_MOSTemp5;
                    break;
                case (int)SYSTEMINFOR.TEMPERATUR_DRMOS6:
                    if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.TEMPERATUR_DRMOS6) != "")
                        m_MOSTemp6 = 45;
                    value = m_MOSTemp6;
                    break;
                case (int)SYSTEMINFOR.TEMPERATUR_DRMOS7:
                    if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.TEMPERATUR_DRMOS7) != "")
                        m_MOSTemp7 = 50;
                    value = m_MOSTemp7;
                    break;
                case (int)SYSTEMINFOR.TEMPERATUR_DRMOS8:
                    if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.TEMPERATUR_DRMOS8) != "")
                        m_MOSTemp8 = 55;
                    value = m_MOSTemp8;
                    break;
                case (int)SYSTEMINFOR.TEMPERATUR_DRMOS9:
                    if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.TEMPERATUR_DRMOS9) != "")
                        m_MOSTemp9 = 60;
                    value = m_MOSTemp9;
                    break;
                case (int)SYSTEMINFOR.TEMPERATUR_DRMOS10:
                    if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.TEMPERATUR_DRMOS10) != "")
                        m_MOSTemp10 = 65;
                    value = m_MOSTemp10;
                    break;
                default:
                    break;
            }
            return value;
        }

        /// <summary>
        /// Rebuilds csItem with the display strings for one item and returns the count of numeric
        /// entries. Cases that copy a prepared string list (PLL, fan limit, phase, fan duty) leave
        /// _limit at 0, and unlisted items return 0 with csItem empty. Insert at i on the cleared
        /// list appends in order.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int _limit = 0;
            string sbuild;

            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPU_RATIO:
                    _limit = vt.GPURatio.Count();
                    for (int i = 0; i < _limit; i++)
                    {
                        sbuild = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, sbuild);
                    }
                    break;
                case (int)SYSTEMINFOR.PLL_OVER_VOLTAGE:
                    for (int i = 0; i < vt.PLLOverride.Count(); i++)
                    {
                        csItem.Insert(i, vt.PLLOverride[i]);
                    }
                    break;
                case (int)SYSTEMINFOR.RING_RATIO:
                    _limit = vt.RingRatio.Count();
                    for (int i = 0; i < _limit; i++)
                    {
                        // The -1 entry in the ring list is shown as Auto.
                        if (vt.RingRatio[i] == -1)
                            sbuild = ("Auto");
                        else
                            sbuild = string.Format("{0:0.0}", vt.RingRatio[i]);
                        csItem.Insert(i, sbuild);
                    }

                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:
                    _limit = vt.Multiplier.Count();
                    for (int i = 0; i < _limit; i++)
                    {
                        sbuild = string.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, sbuild);
                    }
                    break;
                case (int)SYSTEMINFOR.BASE_CLOCK:
                    _limit = vt.FSB.Count();
                    for (int i = 0; i < _limit; i++)
                    {

                        sbuild = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, sbuild);
                    }


                    break;
                case (int)SYSTEMINFOR.CPU_VOLTAGE:
                    _limit = vt.Vol1.Count();
                    for (int i = 0; i < _limit; i++)
                    {
                        // The -1 entry is Auto. Other entries print as volts with four decimals,
                        // so 120000 / 100000 gives 1.2000.
                        if (vt.Vol1[i] == -1)
                            sbuild = string.Format("Auto", vt.Vol1[i] / (double)VOLT_UNIT);
                        else
                            sbuild = string.Format("{0:0.0000}", vt.Vol1[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sbuild);
                    }
                    break;
                case (int)SYSTEMINFOR.SVID_VOLTAGE:
                    _limit = vt.Vol2.Count();
                    for (int i = 0; i < _limit; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            sbuild = string.Format("Auto", vt.Vol2[i] / (double)VOLT_UNIT);
                        else
                            sbuild = string.Format("{0:0.0000}", vt.Vol2[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sbuild);
                    }
                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE:
                    _limit = vt.Vol3.Count();
                    for (int i = 0; i < _limit; i++)
                    {
                        if (vt.Vol3[i] == -1)
                            sbuild = string.Format("Auto", vt.Vol3[i] / (double)VOLT_UNIT);
                        else
                            sbuild = string.Format("{0:0.0000}", vt.Vol3[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sbuild);
                    }
                    break;
                case (int)SYSTEMINFOR.CPUVTT_VOLTAGE:
                    _limit = vt.Vol4.Count();
                    for (int i = 0; i < _limit; i++)
                    {
                        // SMBus rails have no Auto entry, so every entry prints as a voltage, for
                        // example 110000 as 1.1000.
                        sbuild = string.Format("{0:0.0000}", vt.Vol4[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sbuild);
                    }
                    break;
                case (int)SYSTEMINFOR.CPUVCCSAONLY_VOLTAGE:
                    _limit = vt.Vol5.Count();
                    for (int i = 0; i < _limit; i++)
                    {
                        sbuild = string.Format("{0:0.0000}", vt.Vol5[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sbuild);
                    }
                    break;
                case (int)SYSTEMINFOR.DRAM_CPUIO_VOLTAGE:
                    _limit = vt.Vol6.Count();
                    for (int i = 0; i < _limit; i++)
                    {
                        sbuild = string.Format("{0:0.0000}", vt.Vol6[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sbuild);
                    }
                    break;
                // The four DRAM reference items and SPARE share the DDRRef list, as getVol and
                // setVol do.
                case (int)SYSTEMINFOR.DRAMA_CTRLA_VOLTAGE:
                case (int)SYSTEMINFOR.DRAMA_CTRLB_VOLTAGE:
                case (int)SYSTEMINFOR.DRAMB_CTRLA_VOLTAGE:
                case (int)SYSTEMINFOR.DRAMB_CTRLB_VOLTAGE:
                case (int)SYSTEMINFOR.SPARE_VOLTAGE:
                    _limit = vt.DDRRef.Count();
                    for (int i = 0; i < _limit; i++)
                    {
                        sbuild = string.Format("{0:0.0000}", vt.DDRRef[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sbuild);
                    }
                    break;

                case (int)SYSTEMINFOR.VTT_VOLTAGE:
                    _limit = vt.DDRRef5.Count();
                    for (int i = 0; i < _limit; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            sbuild = string.Format("Auto", vt.DDRRef5[i] / (double)VOLT_UNIT);
                        else
                            sbuild = string.Format("{0:0.0000}", vt.DDRRef5[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sbuild);
                    }
                    break;
                // All six offset items display vt.VolOffset1. The six offset builders produce
                // identical lists (0 to 495000 in steps of 500), so the strings match each item's
                // own list.
                case (int)SYSTEMINFOR.VOLTAGE_OFFSET1:
                case (int)SYSTEMINFOR.VOLTAGE_OFFSET2:
                case (int)SYSTEMINFOR.VOLTAGE_OFFSET3:
                case (int)SYSTEMINFOR.VOLTAGE_OFFSET4:
                case (int)SYSTEMINFOR.VOLTAGE_OFFSET5:
                case (int)SYSTEMINFOR.VOLTAGE_OFFSET6:
                    _limit = vt.VolOffset1.Count();
                    for (int i = 0; i < _limit; i++)
                    {
                        sbuild = string.Format("{0:0.0000}", vt.VolOffset1[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sbuild);
                    }
                    break;
                // Fan thresholds come from csFanThreshold, 100 rpm to 5000 rpm, built under
                // FAN_LIMIT.
                case (int)SYSTEMINFOR.FAN_LIMIT:
                    for (int i = 0; i < csFanThreshold.Count(); i++)
                        csItem.Insert(i, csFanThreshold[i]);
                    break;
                case (int)SYSTEMINFOR.PHASE_FUNC1:
                    for (int i = 0; i < csPhase1.Count(); i++)
                        csItem.Insert(i, csPhase1[i]);
                    break;
                case (int)SYSTEMINFOR.PHASE_FUNC2:
                case (int)SYSTEMINFOR.PHASE_FUNC3:
                case (int)SYSTEMINFOR.PHASE_FUNC4:
                case (int)SYSTEMINFOR.PHASE_FUNC5:
                case (int)SYSTEMINFOR.PHASE_FUNC6:
                    for (int i = 0; i < csPhase2To6.Count(); i++)
                        csItem.Insert(i, csPhase2To6[i]);
                    break;
                // The duty strings 100, 75, 50 and 25 are in the order of setFanControl's pos
                // argument.
                case (int)SYSTEMINFOR.FAN_CTL1:
                case (int)SYSTEMINFOR.FAN_CTL3:
                case (int)SYSTEMINFOR.FAN_CTL4:
                case (int)SYSTEMINFOR.FAN_CTL5:
                case (int)SYSTEMINFOR.FAN_CTL6:
                    for (int i = 0; i < csFanCtl.Count(); i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
                default:
                    break;
            }
            return _limit;
        }

        /// <summary>
        /// bHWAction is not consulted; every call asks the clock service.
        /// </summary>
        public override double getCPUClock(bool bHWAction = false)
        {
            double value = 0;

            value = Class_PELRAVELClockService.GetClockValue();

            return value;
            
        }

        /// <summary>
        /// Sends fsb to the clock service with an empty second argument. The result is false on
        /// every path.
        /// </summary>
        public override Boolean setCPUClock(double fsb, string blck="")
        {
            Class_PELRAVELClockService.SetClockValue(fsb, "");
            return false;
        }

        public override void setCPUMutilper(float value, bool SetByBios = false)
        {
            // SetByBios is forwarded to the CPU service unchanged.
            Class_MSICPUService.setCPUMutilper(value, SetByBios);
            return;
        }

        public override void setRingMutilper(float value)
        {
            Class_MSICPUService.setRingMutilper(value);
            return;
        }

        /// <summary>
        /// Passes the cached core count, so getCPUCoreAndThreadNumber must run first.
        /// </summary>
        public override void setCoreCPUMutilper(List<float> ratio)
        {
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
            return;
        }

        /// <summary>
        /// Sends mailbox command 0x80000010 through MSR 0x150, reads the reply, clears the low byte
        /// of the returned value and writes it back with command 0x80000011. The write depends on
        /// the read that precedes it.
        /// </summary>
        public override void setCPUMutilperMailbox(float value)
        {
            UInt32 idial32 = default(UInt32);
            UInt32 iLow32 = default(UInt32);
            Class_PELRAVELCommService.writeMSR(0x150, 0x00, 0x80000010);

            idial32 = Class_PELRAVELCommService.readMSR(0x150, ref iLow32);

            idial32 &= System.Convert.ToUInt32(0xFFFFFF00);

            Class_PELRAVELCommService.writeMSR(0x150, idial32, 0x80000011);
            return;
        }

        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            // Passes the cached core count with the caller's ratio list.
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
            return;
        }

        /// <summary>
        /// While a fan write is in progress (bsetFanControl) the cached speed is returned without a
        /// read. A reading of 0x4444 or more is discarded and the old speed kept.
        /// </summary>
        public override int getCPUFan(bool bHWAction = false)
        {
            if (!bsetFanControl)
            {
                if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.FAN_CTL1) != "")
                {
                    int iValue = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC2);
                    if (iValue < 0x4444)
                        m_CPUFan = iValue;
                }
            }
            return m_CPUFan;
        }

        public override int getSYSFan1(bool bHWAction = false)
        {
            if (!bsetFanControl)
            {
                // Same rule as getCPUFan, reading register 0xC0.
                if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.FAN_SYSTEM1) != "")
                {
                    int iValue = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
                    if (iValue < 0x4444)
                        m_SYSFan1 = iValue;
                }
            }
            return m_SYSFan1;
        }

        public override int getSYSFan2(bool bHWAction = false)
        {
            if (!bsetFanControl)
            {
                if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.FAN_SYSTEM2) != "")
                {
                    int iValue = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc4);
                    if (iValue < 0x4444)
                        m_SYSFan2 = iValue;
                }
            }
            return m_SYSFan2;
        }

        public override int getSYSFan3(bool bHWAction = false)
        {
            if (!bsetFanControl)
            {
                if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.FAN_SYSTEM3) != "")
                {
                    int iValue = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc4);
                    if (iValue < 0x4444)
                        m_SYSFan3 = iValue;
                }
            }
            return m_SYSFan3;
        }

        /// <summary>
        /// Does not check bsetFanControl. Any reading is stored, and the method reports 0 only when
        /// the stored value exceeds 0x4444, so exactly 0x4444 is passed through.
        /// </summary>
        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.FAN_SYSTEM4) != "")
                m_SYSFan4 = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);

            return m_SYSFan4 > 0x4444 ? 0 : m_SYSFan4;
        }

        /// <summary>
        /// Resets the cache to 0 and returns 0.
        /// </summary>
        public override int getSYSFan5(bool bHWAction = false)
        {
            return m_SYSFan5 = 0;
        }

        /// <summary>
        /// get voltage value(use template index ! not use real hw read value) 
        /// </summary>
        /// <param name="Vol"></param>
        /// <returns></returns>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // Returns volts (value / VOLT_UNIT) and, for list-based items, the table position in
            // pos1. pos1 starts at 0 and stays 0 when no hardware read happens, so a call without
            // bHWAction gets position 0 together with the cached value.
            float value = default(float);
            pos1 = 0;
            byte bSMBVal;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPU_FREQ:
                    if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.GPU_FREQ) != "")
                    {
                        int iValue = default(int);
                        // Reads the GPU ratio at physical address 0xFED15949 and multiplies it by
                        // half the base clock, using 100 when the clock reads 0. Ratio 24 at clock
                        // 100 gives 24 × 50 = 1200 after the final division.
                        iValue = Class_PELRAVELCommService.readMemory((UInt32)(0xFED15949));
                        double freq = getCPUClock(true) == 0.0f ? 100.0f : getCPUClock(false);
                        m_GPUFrequency = (float)((float)iValue * (float)(freq / 2.0f) * (float)VOLT_UNIT);
                    }
                    value = m_GPUFrequency;

                    break;
                case (int)SYSTEMINFOR.GPU_RATIO:
                    if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.GPU_FREQ) != "")
                    {
                        int iValue = default(int);
                        iValue = Class_PELRAVELCommService.readMemory((UInt32)(0xFED15949));
                        // pos1 is the ratio's index in vt.GPURatio, or -1 when it is not listed.
                        // This case is gated by the GPU_FREQ string, not the GPU_RATIO one.
                        pos1 = vt.GPURatio.IndexOf(iValue);
                    }
                    value = (float)pos1;

                    break;
                case (int)SYSTEMINFOR.RING_RATIO:
                    if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.RING_RATIO) != "")
                    {
                        float rratio = getRingsetMutilper(true);
                        // Hardware ratios 0 and 80 are treated as Auto (-1), matching the -1 entry
                        // in the ring list and the 0/0x50 test in getVolDefault.
                        float realratio = (rratio == 0.0f || rratio == 80.0f) ? -1 : rratio;
                        pos1 = vt.RingRatio.IndexOf(realratio);
                    }
                    value = (float)pos1;

                    break;
                case (int)SYSTEMINFOR.CPU_VOLTAGE:
                    if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.CPU_VOLTAGE) != "")
                    {
                        // CPU_VOLTAGE is read through getSVIDOffset (mailbox 0x12) and written by
                        // setVol through setSVIDVol (0x13), so both directions use the same
                        // mailbox pair.
                        m_Vol1 = getSVIDOffset();

                        // Picks the list entry nearest the reading and looks up its index.
                        // GetVoltageDiscount is the absolute difference, and OrderBy keeps the
                        // first of equal distances. With buildVolTable1's steps of 100, 120123
                        // snaps to 120100. First throws on an empty list.
                        pos1 = vt.Vol1.IndexOf((int)(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First()));

                        // After a successful lookup the cache is set to the list value, so the
                        // returned voltage is one of the selectable entries.
                        if (pos1 >= 0 & pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];

                    }
                    value = m_Vol1;

                    break;
                case (int)SYSTEMINFOR.SVID_VOLTAGE:
                    if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.SVID_VOLTAGE) != "")
                    {
                        // getVCoreVID adds 0, so this is getVCoreOffset's value. A raw 0 gives -1,
                        // which snaps to the Auto entry that buildVolTable2 places first.
                        m_Vol2 = getVCoreVID() + getVCoreOffset();

                        pos1 = vt.Vol2.IndexOf((int)(vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First()));

                        if (pos1 >= 0 & pos1 < vt.Vol2.Count)
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    value = m_Vol2;

                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE:
                    if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.RING_VOLTAGE) != "")
                    {
                        m_Vol3 = getRingOffset();

                        pos1 = vt.Vol3.IndexOf((int)(vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, p)).First()));

                        if (pos1 >= 0 & pos1 < vt.Vol3.Count)
                            m_Vol3 = vt.Vol3[pos1];


                    }
                    value = m_Vol3;

                    break;
                case (int)SYSTEMINFOR.CPUVTT_VOLTAGE:
                    if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.CPUVTT_VOLTAGE) != "")
                    {
                        // Reads the rail's byte from its SMBus register, folds 0x40 onto 0x00 and
                        // finds the code's position. With buildVolTable4, code 0x05 is position 5
                        // with value 110000, returned as 1.1.
                        bSMBVal = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));

                        if (bSMBVal == 0x40)
                            bSMBVal = 0x00;

                        // An unknown code gives pos1 -1 and leaves the cached m_Vol4 unchanged.
                        pos1 = vt.Vol4ToSMBVal.IndexOf(bSMBVal);

                        if (pos1 >= 0 & pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];

                    }
                    value = m_Vol4;

                    break;
                case (int)SYSTEMINFOR.CPUVCCSAONLY_VOLTAGE:
                    if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.CPUVCCSAONLY_VOLTAGE) != "")
                    {
                        bSMBVal = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (bSMBVal == 0x40)
                            bSMBVal = 0x00;

                        pos1 = vt.Vol5ToSMBVal.IndexOf(bSMBVal);

                        if (pos1 >= 0 & pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    value = m_Vol5;

                    break;
                case (int)SYSTEMINFOR.DRAM_CPUIO_VOLTAGE:
                    if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.DRAM_CPUIO_VOLTAGE) != "")
                    {
                        // For this rail 0x80 is the code folded onto 0x00. buildVolTable6 puts
                        // 0x00 at position 15, value 150000.
                        bSMBVal =System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        if (bSMBVal == 0x80)
                            bSMBVal = 0x00;

                        pos1 = vt.Vol6ToSMBVal.IndexOf(bSMBVal);

                        if (pos1 >= 0 & pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    value = m_Vol6;

                    break;
                case (int)SYSTEMINFOR.DRAMA_CTRLA_VOLTAGE:
                    if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.DRAMA_CTRLA_VOLTAGE) != "")
                    {
                        // The DRAM reference items read their own SMBus registers but share
                        // DDRRefToSMBVal and DDRRef. Code 0x3F is position 0 (43500) and 0x00 is
                        // position 63 (75000).
                        bSMBVal =System.Convert.ToByte( Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (bSMBVal == 0x40)
                            bSMBVal = 0x00;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(bSMBVal);

                        if (pos1 >= 0 & pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    value = m_RefVol1;

                    break;
                case (int)SYSTEMINFOR.DRAMA_CTRLB_VOLTAGE:
                    if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.DRAMA_CTRLB_VOLTAGE) != "")
                    {
                        bSMBVal = System.Convert.ToByte( Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (bSMBVal == 0x40)
                            bSMBVal = 0x00;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(bSMBVal);

                        if (pos1 >= 0 & pos1 < vt.DDRRef.Count())
                            m_RefVol2 = vt.DDRRef[pos1];
                    }
                    value = m_RefVol2;

                    break;
                case (int)SYSTEMINFOR.DRAMB_CTRLA_VOLTAGE:
                    if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.DRAMB_CTRLA_VOLTAGE) != "")
                    {
                        bSMBVal = System.Convert.ToByte( Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (bSMBVal == 0x40)
                            bSMBVal = 0x00;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(bSMBVal);

                        if (pos1 >= 0 & pos1 < vt.DDRRef.Count())
                            m_RefVol3 = vt.DDRRef[pos1];
                    }
                    value = m_RefVol3;

                    break;
                case (int)SYSTEMINFOR.DRAMB_CTRLB_VOLTAGE:
                    if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.DRAMB_CTRLB_VOLTAGE) != "")
                    {
                        bSMBVal =System.Convert.ToByte( Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (bSMBVal == 0x40)
                            bSMBVal = 0x00;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(bSMBVal);

                        if (pos1 >= 0 & pos1 < vt.DDRRef.Count())
                            m_RefVol4 = vt.DDRRef[pos1];
                    }
                    value = m_RefVol4;

                    break;
                case (int)SYSTEMINFOR.VTT_VOLTAGE:
                    if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.VTT_VOLTAGE) != "")
                    {
                        // VTT_VOLTAGE is read from the GT mailbox domain through getGTOffset,
                        // written back by setGTVol, and snapped to vt.DDRRef5 the same way as the
                        // CPU items.
                        m_RefVol5 = getGTOffset();

                        pos1 = vt.DDRRef5.IndexOf((int)(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First()));
                        if (pos1 >= 0 & pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];

                    }
                    value = m_RefVol5;

                    break;
                case (int)SYSTEMINFOR.SPARE_VOLTAGE:
                    if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.SPARE_VOLTAGE) != "")
                    {
                        // SPARE uses the REFVOL6 pair, whose address and register entries are both
                        // 0xFF in DEVICE_SLAVE_ADDRESS.
                        bSMBVal = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));

                        if (bSMBVal == 0x40)
                            bSMBVal = 0x00;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(bSMBVal);

                        if (pos1 >= 0 & pos1 < vt.DDRRef.Count())
                            m_RefVol6 = vt.DDRRef[pos1];

                    }
                    value = m_RefVol6;

                    break;
                case (int)SYSTEMINFOR.VOLTAGE_OFFSET1:
                    if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.VOLTAGE_OFFSET1) != "")
                    {
                        // Offset items map to mailbox slots 0, 2, 1, 3, 4 and 5 for OFFSET1 to
                        // OFFSET6, and setVol uses the same mapping. pos1 is the exact index of
                        // the value, or -1 when absent, with no nearest-match step.
                        m_VolOffset1 = getVolOffset(0);

                        pos1 = vt.VolOffset1.IndexOf((long)((int)m_VolOffset1));
                    }

                    value = m_VolOffset1;

                    break;
                case (int)SYSTEMINFOR.VOLTAGE_OFFSET2:
                    if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.VOLTAGE_OFFSET2) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((long)((int)m_VolOffset2));
                    }

                    value = m_VolOffset2;

                    break;
                case (int)SYSTEMINFOR.VOLTAGE_OFFSET3:
                    if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.VOLTAGE_OFFSET3) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((long)((int)m_VolOffset3));
                    }

                    value = m_VolOffset3;

                    break;
                case (int)SYSTEMINFOR.VOLTAGE_OFFSET4:
                    if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.VOLTAGE_OFFSET4) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((long)((int)m_VolOffset4));
                    }

                    value = m_VolOffset4;

                    break;
                case (int)SYSTEMINFOR.VOLTAGE_OFFSET5:
                    if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.VOLTAGE_OFFSET5) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((long)((int)m_VolOffset5));
                    }

                    value = m_VolOffset5;

                    break;
                case (int)SYSTEMINFOR.VOLTAGE_OFFSET6:
                    if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.VOLTAGE_OFFSET6) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((long)((int)m_VolOffset6));
                    }

                    value = m_VolOffset6;

                    break;
                case (int)SYSTEMINFOR.SENSOR1_VOLTAGE:
                    if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.SENSOR1_VOLTAGE) != "")
                    {
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }

                    // Sensor items are not list-based: pos1 stays 0 and the result is reading ×
                    // 100 / 100000, so 1200 gives 1.2.
                    value = m_HWVol1 * 100;

                    break;
                case (int)SYSTEMINFOR.SENSOR2_VOLTAGE:
                    if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.SENSOR2_VOLTAGE) != "")
                    {
                        int i = 0;
                        // Retries while the reading is zero or negative. The check runs after each
                        // read, so a sensor that never reports a positive value costs seven reads
                        // and returns the last one.
                        do
                        {
                            // SENSOR2 and SENSOR5 double the raw reading before caching it.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8d) * 2.0f;
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol2 <= 0);
                    }

                    value = m_HWVol2 * 100;

                    break;
                case (int)SYSTEMINFOR.SENSOR3_VOLTAGE:
                    if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.SENSOR3_VOLTAGE) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol3 <= 0);
                    }

                    value = m_HWVol3 * 100;

                    break;
                case (int)SYSTEMINFOR.SENSOR4_VOLTAGE:
                    if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.SENSOR4_VOLTAGE) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x85);
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol4 <= 0);
                    }

                    value = m_HWVol4 * 100;

                    break;
                case (int)SYSTEMINFOR.SENSOR5_VOLTAGE:
                    if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.SENSOR5_VOLTAGE) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2.0f;
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol5 <= 0);
                    }

                    value = m_HWVol5 * 100;

                    break;
                case (int)SYSTEMINFOR.SENSOR6_VOLTAGE:
                    if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.SENSOR6_VOLTAGE) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8E);
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol6 <= 0);
                    }

                    value = m_HWVol6 * 100;

                    break;
                case (int)SYSTEMINFOR.SENSOR7_VOLTAGE:
                    if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.SENSOR7_VOLTAGE) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol7 <= 0);
                    }

                    value = m_HWVol7 * 100;

                    break;
                default:
                    break;
            }
            // Every case ends here. Position-only items (GPU_RATIO, RING_RATIO) return their
            // answer in pos1, and the returned number is that position divided by 100000.
            return value / VOLT_UNIT;
        }

        public override double getVolDefault(int Vol)
        {
            // Returns the default position in the item's list as a double. It returns -1 for
            // unlisted items or when the default is not in the list.
            double value = -1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RING_RATIO:
                    float idial32 = default(float);
                    idial32 = getDefaultRingMutilper();
                    // A default ring ratio of 0 or 0x50 (80) means Auto and gives position 0,
                    // where the ring list keeps its Auto entry.
                    if ((int)idial32 == 0x00 || (int)idial32 == 0x50)
                    {
                        value = 0.0f;
                    }
                    else
                    {
                        value = vt.RingRatio.IndexOf((float)((int)idial32));
                    }

                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:
                    int iMAX = default(int);
                    int iMIN = default(int);
                    // The CPU ratio default is the position of the maximum non-turbo ratio in
                    // vt.Multiplier.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref iMAX, ref iMIN);
                    value = vt.Multiplier.IndexOf((float)(iMAX));
                    break;
                case (int)SYSTEMINFOR.GPU_RATIO:
                    if ((string)SystemInfor((int)SYSTEMINFOR.GPU_FREQ) != "")
                    {
                        int iValue = default(int);
                        // The default GPU ratio is read from 0xFED15998, a different address from
                        // the live ratio that getVol reads.
                        iValue = Class_PELRAVELCommService.readMemory((UInt32)(0xFED15998));
                        value = System.Convert.ToDouble(vt.GPURatio.IndexOf((int)iValue));
                    }

                    break;
                case (int)SYSTEMINFOR.CPU_VOLTAGE:
                    // The default CPU voltage is 180000 (1.8 V), which is position 600 in
                    // buildVolTable1's list. When the list starts with a negative entry, the Auto
                    // marker -1 is looked up instead.
                    long value1 = 180000;
                    if (vt.Vol1[0] < 0)
                        value1 = -1;
                    value = vt.Vol1.IndexOf(value1);
                    break;
                case (int)SYSTEMINFOR.SVID_VOLTAGE:
                    // buildVolTable2 starts its list with -1, so the default here resolves to
                    // position 0, Auto; the ring and VTT cases below behave the same way.
                    long value2 = 120000;
                    if (vt.Vol2[0] < 0)
                        value2 = -1;
                    value = vt.Vol2.IndexOf(value2);
                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE:
                    long value3 = 120000;
                    if (vt.Vol3[0] < 0)
                        value3 = -1;
                    value = vt.Vol3.IndexOf(value3);
                    break;
                case (int)SYSTEMINFOR.CPUVTT_VOLTAGE:
                    // SMBus rails default to the position of code 0x00: 0 for buildVolTable4 and
                    // 5, and 15 (150000) for buildVolTable6.
                    value = vt.Vol4ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.CPUVCCSAONLY_VOLTAGE:
                    value = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.DRAM_CPUIO_VOLTAGE:
                    value = vt.Vol6ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.DRAMA_CTRLA_VOLTAGE:
                case (int)SYSTEMINFOR.DRAMA_CTRLB_VOLTAGE:
                case (int)SYSTEMINFOR.DRAMB_CTRLA_VOLTAGE:
                case (int)SYSTEMINFOR.DRAMB_CTRLB_VOLTAGE:
                case (int)SYSTEMINFOR.SPARE_VOLTAGE:
                    // Code 0x00 is position 63 in buildRefVolTable's list, value 75000.
                    value = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.VTT_VOLTAGE:
                    long value4 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        value4 = -1;
                    value = vt.DDRRef5.IndexOf(value4);
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_OFFSET1:
                case (int)SYSTEMINFOR.VOLTAGE_OFFSET2:
                case (int)SYSTEMINFOR.VOLTAGE_OFFSET3:
                case (int)SYSTEMINFOR.VOLTAGE_OFFSET4:
                case (int)SYSTEMINFOR.VOLTAGE_OFFSET5:
                case (int)SYSTEMINFOR.VOLTAGE_OFFSET6:
                    // All offset items default to the position of 0 in vt.VolOffset2, which is
                    // position 0.
                    value = vt.VolOffset2.IndexOf((long)0);
                    break;
                default:
                    break;
            }
            return value;
        }


        /// <summary>
        /// True when the value at pos reaches the item's upper limit (&gt;=), or for base clock
        /// when it lies outside 97..103. Lower voltage limits are not checked, and pos must be a
        /// valid index. In buildVolTable1's list, position 1100 (230000) is the first warned
        /// position.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool Warning = false;
            switch (Vtype)   //vol
            {
                case (int)SYSTEMINFOR.BASE_CLOCK:
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        Warning = true;

                    break;
                case (int)SYSTEMINFOR.CPU_VOLTAGE:
                    if (vt.Vol1[pos] >= (long)VOLTAGE_THRESHOLD.Vol1_Upper)
                        Warning = true;
                    break;
                case (int)SYSTEMINFOR.SVID_VOLTAGE:
                    if (vt.Vol2[pos] >= (long)VOLTAGE_THRESHOLD.Vol2_Upper)
                        Warning = true;
                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE:
                    if (vt.Vol3[pos] >= (long)VOLTAGE_THRESHOLD.Vol3_Upper)
                        Warning = true;
                    break;
                case (int)SYSTEMINFOR.CPUVTT_VOLTAGE:
                    if (vt.Vol4[pos] >= (long)VOLTAGE_THRESHOLD.Vol4_Upper)
                        Warning = true;
                    break;
                case (int)SYSTEMINFOR.CPUVCCSAONLY_VOLTAGE:
                    if (vt.Vol5[pos] >= (long)VOLTAGE_THRESHOLD.Vol5_Upper)
                        Warning = true;
                    break;
                case (int)SYSTEMINFOR.DRAM_CPUIO_VOLTAGE:
                    if (vt.Vol6[pos] >= (long)VOLTAGE_THRESHOLD.Vol6_Upper)
                        Warning = true;
                    break;
                case (int)SYSTEMINFOR.DRAMA_CTRLA_VOLTAGE:
                case (int)SYSTEMINFOR.DRAMA_CTRLB_VOLTAGE:
                case (int)SYSTEMINFOR.DRAMB_CTRLA_VOLTAGE:
                case (int)SYSTEMINFOR.DRAMB_CTRLB_VOLTAGE:
                    if (vt.DDRRef[pos] >= (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                        Warning = true;
                    break;
                case (int)SYSTEMINFOR.VTT_VOLTAGE:
                    if (vt.DDRRef5[pos] >= (long)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        Warning = true;
                    break;
                case (int)SYSTEMINFOR.SPARE_VOLTAGE:
                    Warning = false;
                    break;
                // OFFSET1 and OFFSET2 compare vt.VolOffset2 with 5000; with steps of 500, position
                // 10 is the first warned.
                case (int)SYSTEMINFOR.VOLTAGE_OFFSET1:
                case (int)SYSTEMINFOR.VOLTAGE_OFFSET2:
                    if (vt.VolOffset2[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        Warning = true;
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_OFFSET3:
                    if (vt.VolOffset3[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        Warning = true;
                    break;
                // OFFSET4 to 6 compare vt.VolOffset4 with 20000, first reached at position 40.
                case (int)SYSTEMINFOR.VOLTAGE_OFFSET4:
                case (int)SYSTEMINFOR.VOLTAGE_OFFSET5:
                case (int)SYSTEMINFOR.VOLTAGE_OFFSET6:
                    if (vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        Warning = true;
                    break;
            }
            return Warning;
        }

        /// <summary>
        /// Sets minIndex to 0 and maxIndex to the position nearest each item's upper limit.
        /// Unlisted items leave both refs as given.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            int index;
            switch (Vtype)   //vol
            {
                case (int)SYSTEMINFOR.BASE_CLOCK:
                    // The float thresholds 97 and 103 must be exact entries of vt.FSB; otherwise
                    // the range falls back to 0 and the last index.
                    minIndex = vt.FSB.IndexOf((float)((int)VOLTAGE_THRESHOLD.FSB_Lower)) > -1 ? vt.FSB.IndexOf((float)((int)VOLTAGE_THRESHOLD.FSB_Lower)) : 0;
                    maxIndex = vt.FSB.IndexOf((float)((int)VOLTAGE_THRESHOLD.FSB_Upper)) > -1 ? vt.FSB.IndexOf((float)((int)VOLTAGE_THRESHOLD.FSB_Upper)) : vt.FSB.Count - 1;
                    break;
                case (int)SYSTEMINFOR.CPU_VOLTAGE:
                    {

                        // Finds the entry nearest 230000 and takes its position, which is 1100
                        // with buildVolTable1. If the position is not found, voltage items fall
                        // back to 0 while offset items fall back to their last index.
                        index = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount(230000, p)).First();
                        if (vt.Vol1.IndexOf(index) > -1)
                            maxIndex = vt.Vol1.IndexOf(index);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.SVID_VOLTAGE:
                    {

                        index = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount(130000, p)).First();
                        if (vt.Vol2.IndexOf(index) > -1)
                            maxIndex = vt.Vol2.IndexOf(index);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE:
                    {

                        index = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount(120000, p)).First();
                        if (vt.Vol3.IndexOf(index) > -1)
                            maxIndex = vt.Vol3.IndexOf(index);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.CPUVTT_VOLTAGE:
                    {

                        index = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount(130000, p)).First();
                        if (vt.Vol4.IndexOf(index) > -1)
                            maxIndex = vt.Vol4.IndexOf(index);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.CPUVCCSAONLY_VOLTAGE:
                    {

                        index = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount(180000, p)).First();
                        if (vt.Vol5.IndexOf(index) > -1)
                            maxIndex = vt.Vol5.IndexOf(index);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.DRAM_CPUIO_VOLTAGE:
                    {

                        index = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount(180000, p)).First();
                        if (vt.Vol6.IndexOf(index) > -1)
                            maxIndex = vt.Vol6.IndexOf(index);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.DRAMA_CTRLA_VOLTAGE:
                case (int)SYSTEMINFOR.DRAMA_CTRLB_VOLTAGE:
                case (int)SYSTEMINFOR.DRAMB_CTRLA_VOLTAGE:
                case (int)SYSTEMINFOR.DRAMB_CTRLB_VOLTAGE:
                    {

                        index = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount(80000, p)).First();
                        if (vt.DDRRef.IndexOf(index) > -1)
                            maxIndex = vt.DDRRef.IndexOf(index);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.VTT_VOLTAGE:
                    {

                        index = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(120000, p)).First();
                        if (vt.DDRRef5.IndexOf(index) > -1)
                            maxIndex = vt.DDRRef5.IndexOf(index);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_OFFSET1:
                case (int)SYSTEMINFOR.VOLTAGE_OFFSET2:
                    {

                        index = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount(5000, p)).First();
                        if (vt.VolOffset1.IndexOf(index) > -1)
                            maxIndex = vt.VolOffset1.IndexOf(index);
                        else
                            maxIndex = vt.VolOffset1.Count - 1;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_OFFSET3:
                    {

                        index = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount(10000, p)).First();
                        if (vt.VolOffset3.IndexOf(index) > -1)
                            maxIndex = vt.VolOffset3.IndexOf(index);
                        else
                            maxIndex = vt.VolOffset3.Count - 1;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_OFFSET4:
                case (int)SYSTEMINFOR.VOLTAGE_OFFSET5:
                case (int)SYSTEMINFOR.VOLTAGE_OFFSET6:
                    {

                        index = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount(20000, p)).First();
                        if (vt.VolOffset4.IndexOf(index) > -1)
                            maxIndex = vt.VolOffset4.IndexOf(index);
                        else
                            maxIndex = vt.VolOffset4.Count - 1;
                        minIndex = 0;
                    }
                    break;
            }

        }

        /// <summary>
        /// Absolute difference after casting both values to int, computed as the square root of the
        /// square; 230000 and 229900 give 100. It serves as the sort key for every nearest-entry
        /// lookup.
        /// </summary>
        private int GetVoltageDiscount(long a, long b)
        {
            int temp = (int)a - (int)b;
            double dtemp = Math.Pow(temp, 2);
            double second = Math.Sqrt(dtemp);
            return (int)second;
        }

        /// <summary>
        /// Reading 0x8B divided by 1000, with no retry, unlike the other sensor getters.
        /// </summary>
        public override float getGPUSensorVolt(bool bHWAction = false)
        {

            if (bHWAction)
                m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B) / 1000.0f;
            return m_GPUSensorVolt;
        }

        /// <summary>
        /// Retries up to seven reads while the result is zero or negative, then scales by reading /
        /// 1000 × 2, so 600 gives 1.2.
        /// </summary>
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) / 1000.0f  * 2.0f ;
                    if (i > 5)
                        break;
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
                    // Same retry, reading 0x83 × 2 / 1000, so 1650 gives 3.3.
                    m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x83) / 1000.0f * 2.0f;
                    if (i > 5)
                        break;
                    i++;
                } while (m_33SensorVolt <= 0);
            }
            return m_33SensorVolt;
        }

        /// <summary>
        /// Scale is × 5, so a reading of 1000 gives 5.0.
        /// </summary>
        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C) / 1000.0f * 5.0f;
                    if (i > 5)
                        break;
                    i++;
                } while (m_5SensorVolt <= 0);
            }
            return m_5SensorVolt;
        }

        /// <summary>
        /// Scale is × 11, so a reading of 1100 gives 12.1.
        /// </summary>
        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) / 1000.0f * 11.0f;
                    if (i > 5)
                        break;
                    i++;
                } while (m_12SensorVolt <= 0);
            }
            return m_12SensorVolt;
        }

        /// <summary>
        /// builder Voltage Slave table : SA, DA and IMC 
        /// </summary>
        void buildVolTable1()
        {
            // Builds 1841 entries with code i and value 120000 + 100 × i, from 120000 (1.2 V) to
            // 304000. There is no Auto entry, so getVolDefault looks up 180000 at position 600.
            for (int i = 0; i <= 1840; i++)
            {
                vt.Vol1ToSMBVal.Add(i);
                vt.Vol1.Add(120000 + Math.Abs((i) * 184000L / 1840 ));
            }

        }

        /// <summary>
        /// Puts Auto (-1) first in both lists, then 1301 entries 80000 + 100 × i up to 210000.
        /// Position p ≥ 1 holds 80000 + 100 × (p − 1).
        /// </summary>
        void buildVolTable2()
        {
            long dev_val = 1300;
            long max = 210000;
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);
            for (int i = 0; i <= dev_val; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(80000 + Math.Abs((i) * (max - 80000) / dev_val));
            }

        }

        /// <summary>
        /// Same layout as buildVolTable2, for the ring voltage list.
        /// </summary>
        void buildVolTable3()
        {
            long dev_val = 1300;
            long max = 210000;
            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);
            for (int i = 0; i <= dev_val; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(80000 + Math.Abs((i) * (max - 80000) / dev_val));
            }

        }

        /// <summary>
        /// Builds 64 entries with codes 0x00..0x3F and values 105000 + 1000 × code (105000 to
        /// 168000). getVol and setVol translate between the two lists by shared position.
        /// </summary>
        void buildVolTable4()
        {
            for (int i = 0; i <= 0x3f; i++)
            {
                vt.Vol4ToSMBVal.Add((int)(byte)i);
                vt.Vol4.Add(105000 + 1000 * i);
            }

        }

        /// <summary>
        /// Codes 0x00..0x3F with values 150000 to 213000 in steps of 1000.
        /// </summary>
        void buildVolTable5()
        {
            for (int i = 0; i <= 0x3f; i++)
            {
                vt.Vol5ToSMBVal.Add((int)(byte)i);
                vt.Vol5.Add(150000 + 1000 * i);
            }

        }

        /// <summary>
        /// Builds two runs in one list. Codes 0x8F down to 0x81 map to 135000..149000 (0x8F is
        /// 135000, 0x81 is 149000), then codes 0x00..0x1E map to 150000..180000. Values rise with
        /// position while the codes do not, so lookups go through the code list.
        /// </summary>
        void buildVolTable6()
        {
            int j = 0x8F;
            int i;
            for (i = j; i >= 0x81; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(135000 + Math.Abs((i - 143) * (149000 - 135000) / -14));
            }

            for (i = 0; i <= 0x1E; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(150000 + Math.Abs((i) * (180000 - 150000) / 30));
            }

        }

        /// <summary>
        /// Builds 991 entries, code i and value 500 × i, from 0 to 495000. The other five offset
        /// builders produce the same lists.
        /// </summary>
        void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 0x3de; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 500);
            }
        }

        void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 0x3de; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 500);
            }
        }

        void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 0x3de; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 500);
            }
        }

        void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 0x3de; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 500);
            }
        }

        void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 0x3de; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 500);
            }
        }

        void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 0x3de; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 500);
            }
        }


        /// <summary>
        /// Fills the lists for one SYSTEMINFOR index; the constructor's parallel loop calls it once
        /// per index. Ratio lists are filled by the CPU object only while still empty, and voltage
        /// builders run only when SystemInfor gives the item a non-empty string.
        /// </summary>
        void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPU_RATIO:
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.PLL_OVER_VOLTAGE:
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case (int)SYSTEMINFOR.RING_RATIO:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.BASE_CLOCK:
                    // The FSB list is built without the empty check used for the ratio lists.
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.CPU_VOLTAGE:
                    if ((string)SystemInfor((int)SYSTEMINFOR.CPU_VOLTAGE) != "")
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.SVID_VOLTAGE:
                    if ((string)SystemInfor((int)SYSTEMINFOR.SVID_VOLTAGE) != "")
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE:
                    if ((string)SystemInfor((int)SYSTEMINFOR.RING_VOLTAGE) != "")
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.CPUVTT_VOLTAGE:
                    if ((string)SystemInfor((int)SYSTEMINFOR.CPUVTT_VOLTAGE) != "")
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.CPUVCCSAONLY_VOLTAGE:
                    if ((string)SystemInfor((int)SYSTEMINFOR.CPUVCCSAONLY_VOLTAGE) != "")
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.DRAM_CPUIO_VOLTAGE:
                    if ((string)SystemInfor((int)SYSTEMINFOR.DRAM_CPUIO_VOLTAGE) != "")
                        buildVolTable6();
                    break;
                // One DDRRef list serves all four DRAM reference items and SPARE, and it is built
                // only under DRAMA_CTRLA_VOLTAGE.
                case (int)SYSTEMINFOR.DRAMA_CTRLA_VOLTAGE:
                    if ((string)SystemInfor((int)SYSTEMINFOR.DRAMA_CTRLA_VOLTAGE) != "")
                        buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.VTT_VOLTAGE:
                    if ((string)SystemInfor((int)SYSTEMINFOR.VTT_VOLTAGE) != "")
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_OFFSET1:
                    if ((string)SystemInfor((int)SYSTEMINFOR.VOLTAGE_OFFSET1) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_OFFSET2:
                    if ((string)SystemInfor((int)SYSTEMINFOR.VOLTAGE_OFFSET2) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_OFFSET3:
                    if ((string)SystemInfor((int)SYSTEMINFOR.VOLTAGE_OFFSET3) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_OFFSET4:
                    if ((string)SystemInfor((int)SYSTEMINFOR.VOLTAGE_OFFSET4) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_OFFSET5:
                    if ((string)SystemInfor((int)SYSTEMINFOR.VOLTAGE_OFFSET5) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_OFFSET6:
                    if ((string)SystemInfor((int)SYSTEMINFOR.VOLTAGE_OFFSET6) != "")
                        buildVolOffsetTable6();
                    break;
                case (int)SYSTEMINFOR.PHASE_FUNC1:
                    // PHASE_FUNC1's list has Auto and Disable; getPhase for that item builds its
                    // own string instead of indexing this list.
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                case (int)SYSTEMINFOR.PHASE_FUNC2:
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;
                case (int)SYSTEMINFOR.FAN_LIMIT:
                    string slable;
                    int r = 1;
                    // Adds 50 labels, from 100 rpm to 5000 rpm in steps of 100.
                    while (r <= 50)
                    {
                        slable = r * 100 + " rpm";
                        csFanThreshold.Add(slable);
                        r++;
                    }
                    break;
                case (int)SYSTEMINFOR.FAN_CTL1:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;

            }
        }

        /// <summary>
        /// Codes 0x3F down to 0x00 give 43500..75000 in steps of 500 (code c is 43500 + 500 × (63 −
        /// c)). Then codes 0x41..0x50 give 77500..115000 in steps of 2500, for 80 entries in all.
        /// Code 0x40 does not appear, and getVol reads it as 0x00.
        /// </summary>
        void buildRefVolTable()
        {
            for (int i = 0x3F; i >= 0x00; i--)
            {
                vt.DDRRefToSMBVal.Add((int)(byte)i);
                vt.DDRRef.Add(43500 + Math.Abs((i - 0x3F) * (75000 - 43500) / -63));
            }

            for (int i = 0x41; i <= 0x50; i++)
            {
                vt.DDRRefToSMBVal.Add((int)(byte)i);
                vt.DDRRef.Add(77500 + Math.Abs((i - 0x41) * (115000 - 77500) / 15));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable2: Auto first, then 80000..210000 in steps of 100, so
        /// getVolDefault picks Auto.
        /// </summary>
        void buildRefVolTable5()
        {
            long dev_val = 1300;
            long max = 210000;
            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);
            for (int i = 0; i <= dev_val; i++)
            {
                vt.DDRRef5ToSMBVal.Add(i);
                vt.DDRRef5.Add(80000 + Math.Abs((i) * (max - 80000) / dev_val));
            }

        }

        public override int getIndexFromMBTable(int Type, byte result)
        {
            return 0;
        }


        /// <summary>
        /// True while setFanControl or setFanTempControl is writing. getFanControl and
        /// getFanTempControl wait in 50 ms steps until it clears, and getCPUFan and getSYSFan1..3
        /// return cached speeds meanwhile.
        /// </summary>
        Boolean bsetFanControl = false;
        /// <summary>
        /// Waits for any running fan write, then reads the control value. The selectors used here
        /// (0x03, 0x01, 0x11) differ from the bank numbers the setters use (0x02, 0x01, 0x03). An
        /// unlisted fan returns 0 and leaves CPUFanSpeed unchanged.
        /// </summary>
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            while (bsetFanControl)
            {
                // Joining the current thread with a timeout just sleeps for 50 ms, because a
                // thread cannot finish while it waits on itself.
                System.Threading.Thread.CurrentThread.Join(50);
            }
            
            int value = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.FAN_CTL1:
                    value = Class_PELRAVELSuperIOService.hw_getnFanControl(0x03, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.FAN_CTL3:
                    value = Class_PELRAVELSuperIOService.hw_getnFanControl(0x01, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.FAN_CTL4:
                    value = Class_PELRAVELSuperIOService.hw_getnFanControl(0x11, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.FAN_CTL5:
                    value = Class_PELRAVELSuperIOService.hw_getnFanControl(0x11, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.FAN_CTL6:
                    value = Class_PELRAVELSuperIOService.hw_getnFanControl(0x01, ref CPUFanSpeed);
                    break;
            }
            
            return value;
        }

        /// <summary>
        /// Returns values from the construction snapshot: slot 46 for FAN_CTL1, 45 for FAN_CTL3 and
        /// 6, and 47 for FAN_CTL4 and 5.
        /// </summary>
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int value = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.FAN_CTL1:
                    value = DefaultValue[46];
                    break;
                case (int)SYSTEMINFOR.FAN_CTL3:
                    value = DefaultValue[45];
                    break;
                case (int)SYSTEMINFOR.FAN_CTL4:
                    value = DefaultValue[47];
                    break;
                case (int)SYSTEMINFOR.FAN_CTL5:
                    value = DefaultValue[47];
                    break;
                case (int)SYSTEMINFOR.FAN_CTL6:
                    value = DefaultValue[45];
                    break;
            }
            return value;
        }

        /// <summary>
        /// Sets a fixed duty. pos 0..3 become 100, 75, 50 and 25 % with duty bytes 0xFF, 0xBF, 0x7F
        /// and 0x3F, and any other pos is treated as 50 %. The chosen bank's registers 0x02, 0x35,
        /// 0x36 and 0x37 are written in that order, then the temperature curve with the duty as
        /// both minimum and maximum.
        /// </summary>
        public override void setFanControl(int Fan, int pos)
        {
            // Raised before the first write and cleared after the last, so getFanControl and
            // getFanTempControl wait until the whole bank is written.
            bsetFanControl = true;
            int nfan;
            int nvalue;
            switch (pos)
            {
                case 0:
                    nfan = 100;
                    nvalue = 0xff;
                    break;
                case 1:
                    // 0xBF is 191 and 191/255 ≈ 75 %; likewise 0x7F (127) ≈ 50 % and 0x3F (63) ≈
                    // 25 %.
                    nfan = 75;
                    nvalue = 0xbf;
                    break;
                case 2:
                    nfan = 50;
                    nvalue = 0x7f;
                    break;
                case 3:
                    nfan = 25;
                    nvalue = 0x3f;
                    break;
                default:
                    nfan = 50;
                    nvalue = 0x7f;
                    break;
            }
            switch (Fan)
            {
                case (int)SYSTEMINFOR.FAN_CTL1:
                    // FAN_CTL1 uses bank 0x02 with mode 0x42 and final argument 0x79; the others
                    // use bank 0x01 or 0x03 with 0x40 and 0x77. FAN_CTL3 shares bank 0x01 with
                    // FAN_CTL6, and FAN_CTL4 shares 0x03 with FAN_CTL5, so setting one also
                    // changes its partner.
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x37, (byte)nvalue);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x02, nfan, nfan, 0x20, 0x20, 0x20, 0x79);
                    break;
                case (int)SYSTEMINFOR.FAN_CTL3:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x37, (byte)nvalue);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01, nfan, nfan, 0x20, 0x20, 0x20, 0x77);
                    break;
                case (int)SYSTEMINFOR.FAN_CTL4:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x37, (byte)nvalue);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x03, nfan, nfan, 0x20, 0x20, 0x20, 0x77);
                    break;
                case (int)SYSTEMINFOR.FAN_CTL5:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x37, (byte)nvalue);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x03, nfan, nfan, 0x20, 0x20, 0x20, 0x77);
                    break;
                case (int)SYSTEMINFOR.FAN_CTL6:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x37, (byte)nvalue);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01, nfan, nfan, 0x20, 0x20, 0x20, 0x77);
                    break;
            }
            bsetFanControl = false;
        }

        public override string FanControlPosToValue(int pos)
        {
            string value = "";
            // pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as
            // setFanControl and csFanCtl. Every branch below formats the same number.
            int tmp = 100 - (pos * 25);
            if (tmp == 75)
            {
                value = string.Format("{0}", tmp);
            }
            else if (tmp == 50)
            {
                value = string.Format("{0}", tmp);
            }
            else if (tmp == 25)
            {
                value = string.Format("{0}", tmp);
            }
            else
            {
                value = string.Format("{0}", tmp);

            }
            value += " %";
            return value;
        }

        /// <summary>
        /// Waits for any fan write, then reads registers 0x27 and 0x2A as duty bytes converted to
        /// rounded percent, and 0x22 and 0x24 as low and high temperatures. A duty byte of 0x7F
        /// gives (127/255 × 1000 + 5)/10 = 50. Unlisted fans leave all refs unchanged.
        /// </summary>
        public override void getFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, Boolean HW2 = false)
        {
            while (bsetFanControl)
            {
                System.Threading.Thread.CurrentThread.Join(50);
            }

            byte value = 0;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.FAN_CTL1:
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x27);
                    MinSpeed = (int)(((float)value / 255.0f * 1000.0f + 5.0f) / 10.0f);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x2A);
                    MaxSpeed = (int)(((float)value / 255.0f * 1000.0f + 5.0f) / 10.0f);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x24);
                    break;
                case (int)SYSTEMINFOR.FAN_CTL3:
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x27);
                    MinSpeed = (int)(((float)value / 255.0f * 1000.0f + 5.0f) / 10.0f);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x2A);
                    MaxSpeed = (int)(((float)value / 255.0f * 1000.0f + 5.0f) / 10.0f);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
                    break;
                case (int)SYSTEMINFOR.FAN_CTL4:
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x27);
                    MinSpeed = (int)(((float)value / 255.0f * 1000.0f + 5.0f) / 10.0f);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x2A);
                    MaxSpeed = (int)(((float)value / 255.0f * 1000.0f + 5.0f) / 10.0f);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x24);
                    break;
                case (int)SYSTEMINFOR.FAN_CTL5:
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x27);
                    MinSpeed = (int)(((float)value / 255.0f * 1000.0f + 5.0f) / 10.0f);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x2A);
                    MaxSpeed = (int)(((float)value / 255.0f * 1000.0f + 5.0f) / 10.0f);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x24);
                    break;
                case (int)SYSTEMINFOR.FAN_CTL6:
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x27);
                    MinSpeed = (int)(((float)value / 255.0f * 1000.0f + 5.0f) / 10.0f);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x2A);
                    MaxSpeed = (int)(((float)value / 255.0f * 1000.0f + 5.0f) / 10.0f);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
                    break;
            }
        }

        /// <summary>
        /// Fills min and max from the bank's automatic fan settings, using the same bank numbers as
        /// setFanControl.
        /// </summary>
        public override void getAutoFan(int FanControl, ref int MinSpeed, ref int MaxSpeed)
        {
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.FAN_CTL1:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x02, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.FAN_CTL3:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x01, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.FAN_CTL4:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x03, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.FAN_CTL5:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x03, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.FAN_CTL6:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x01, ref MinSpeed, ref MaxSpeed);
                    break;
            }
        }

        /// <summary>
        /// Same conversion as getFanTempControl, applied to the construction snapshot. FAN_CTL1
        /// uses slots 10, 13, 15 and 17; FAN_CTL3/6 use 1, 4, 6 and 8; FAN_CTL4/5 use 19, 22, 24
        /// and 26. A slot value of 255 gives 100.
        /// </summary>
        public override void getDefaultFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, Boolean HW2 = false)
        {
            byte value = 0;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.FAN_CTL1:
                    value = (byte)DefaultValue[10];
                    MinSpeed = (int)(((float)value / 255.0f * 1000.0f + 5.0f) / 10.0f);
                    value = (byte)DefaultValue[13];
                    MaxSpeed = (int)(((float)value / 255.0f * 1000.0f + 5.0f) / 10.0f);
                    LowTemp = (byte)DefaultValue[15];
                    HighTemp = (byte)DefaultValue[17];
                    break;
                case (int)SYSTEMINFOR.FAN_CTL3:
                    value = (byte)DefaultValue[1];
                    MinSpeed = (int)(((float)value / 255.0f * 1000.0f + 5.0f) / 10.0f);
                    value = (byte)DefaultValue[4];
                    MaxSpeed = (int)(((float)value / 255.0f * 1000.0f + 5.0f) / 10.0f);
                    LowTemp = (byte)DefaultValue[6];
                    HighTemp = (byte)DefaultValue[8];
                    break;
                case (int)SYSTEMINFOR.FAN_CTL4:
                    value = (byte)DefaultValue[19];
                    MinSpeed = (int)(((float)value / 255.0f * 1000.0f + 5.0f) / 10.0f);
                    value = (byte)DefaultValue[22];
                    MaxSpeed = (int)(((float)value / 255.0f * 1000.0f + 5.0f) / 10.0f);
                    LowTemp = (byte)DefaultValue[24];
                    HighTemp = (byte)DefaultValue[26];
                    break;
                case (int)SYSTEMINFOR.FAN_CTL5:
                    value = (byte)DefaultValue[19];
                    MinSpeed = (int)(((float)value / 255.0f * 1000.0f + 5.0f) / 10.0f);
                    value = (byte)DefaultValue[22];
                    MaxSpeed = (int)(((float)value / 255.0f * 1000.0f + 5.0f) / 10.0f);
                    LowTemp = (byte)DefaultValue[24];
                    HighTemp = (byte)DefaultValue[26];
                    break;
                case (int)SYSTEMINFOR.FAN_CTL6:
                    value = (byte)DefaultValue[1];
                    MinSpeed = (int)(((float)value / 255.0f * 1000.0f + 5.0f) / 10.0f);
                    value = (byte)DefaultValue[4];
                    MaxSpeed = (int)(((float)value / 255.0f * 1000.0f + 5.0f) / 10.0f);
                    LowTemp = (byte)DefaultValue[6];
                    HighTemp = (byte)DefaultValue[8];
                    break;
            }
        }

        /// <summary>
        /// Writes a user curve: the mode byte, then the curve with LowTemp passed in two argument
        /// positions, then register 0x35 = 0x65, a 150 ms pause, and register 0x36 = 0. The writes
        /// run in this order, with the pause between the last two.
        /// </summary>
        public override void setFanTempControl(int FanControl, int MinSpeed, int MaxSpeed, int LowTemp, int HighTemp, Boolean HW2 = false)
        {
            bsetFanControl = true;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.FAN_CTL1:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x02, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x36, 0x00);
                    break;
                case (int)SYSTEMINFOR.FAN_CTL3:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x36, 0x00);
                    break;
                case (int)SYSTEMINFOR.FAN_CTL4:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x03, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x36, 0x00);
                    break;
                case (int)SYSTEMINFOR.FAN_CTL5:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x03, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x36, 0x00);
                    break;
                case (int)SYSTEMINFOR.FAN_CTL6:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x36, 0x00);
                    break;
            }
            bsetFanControl = false;
        }

        public override void setAutoFan()
        {
            // Hands automatic fan setup to the Super I/O service; setAutoFanEnd returns that
            // service's result for the follow-up step.
            this.Class_PELRAVELSuperIOService.hw_setnAutoFan4();
        }

        public override bool setAutoFanEnd()
        {
            return this.Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd4();
        }

        /// <summary>
        /// Returns false when the bank's register 0x02 has a zero high nibble or register 0x24 is
        /// below 0x28 (40), and true otherwise, including for unlisted fans. Mode 0x42 with 0x24 =
        /// 0x3C gives true.
        /// </summary>
        public override bool GetFanMode(int Fan)
        {
            int nvalue = 0;
            int nvalue2 = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.FAN_CTL1:
                    nvalue = Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x02);
                    nvalue2 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x24);
                    if ((nvalue & 0xF0) == 0x00 || nvalue2 < 0x28)
                        return false;
                    break;
                case (int)SYSTEMINFOR.FAN_CTL3:
                    nvalue = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x02);
                    nvalue2 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
                    if ((nvalue & 0xF0) == 0x00 || nvalue2 < 0x28)
                        return false;
                    break;
                case (int)SYSTEMINFOR.FAN_CTL4:
                    nvalue = Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x02);
                    nvalue2 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x24);
                    if ((nvalue & 0xF0) == 0x00 || nvalue2 < 0x28)
                        return false;
                    break;
                case (int)SYSTEMINFOR.FAN_CTL5:
                    nvalue = Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x02);
                    nvalue2 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x24);
                    if ((nvalue & 0xF0) == 0x00 || nvalue2 < 0x28)
                        return false;
                    break;
                case (int)SYSTEMINFOR.FAN_CTL6:
                    nvalue = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x02);
                    nvalue2 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
                    if ((nvalue & 0xF0) == 0x00 || nvalue2 < 0x28)
                        return false;
                    break;
            }
            return true;
        }

        /// <summary>
        /// Same test on the snapshot: FAN_CTL1 uses slots 9 and 17, FAN_CTL3/6 slots 0 and 8, and
        /// FAN_CTL4/5 slots 18 and 26.
        /// </summary>
        public override bool GetDefaultFanMode(int Fan)
        {
            int nvalue = 0;
            int nvalue2 = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.FAN_CTL1:
                    nvalue = DefaultValue[9];
                    nvalue2 = DefaultValue[17];
                    if ((nvalue & 0xF0) == 0x00 || nvalue2 < 0x28)
                        return false;
                    break;
                case (int)SYSTEMINFOR.FAN_CTL3:
                    nvalue = DefaultValue[0];
                    nvalue2 = DefaultValue[8];
                    if ((nvalue & 0xF0) == 0x00 || nvalue2 < 0x28)
                        return false;
                    break;
                case (int)SYSTEMINFOR.FAN_CTL4:
                    nvalue = DefaultValue[18];
                    nvalue2 = DefaultValue[26];
                    if ((nvalue & 0xF0) == 0x00 || nvalue2 < 0x28)
                        return false;
                    break;
                case (int)SYSTEMINFOR.FAN_CTL5:
                    nvalue = DefaultValue[18];
                    nvalue2 = DefaultValue[26];
                    if ((nvalue & 0xF0) == 0x00 || nvalue2 < 0x28)
                        return false;
                    break;
                case (int)SYSTEMINFOR.FAN_CTL6:
                    nvalue = DefaultValue[0];
                    nvalue2 = DefaultValue[8];
                    if ((nvalue & 0xF0) == 0x00 || nvalue2 < 0x28)
                        return false;
                    break;
            }
            return true;
        }

        public override double getPowerCardValue(int pw)
        {
            // Returns 0 for any selector.
            return 0;
        }

        public override string getPowerCardVoltValue(int pw)
        {
            string str = "";
            double iValue = getPowerCardValue(pw);
            // Formats eight times the raw value with four decimals, so raw 1.5 gives 12.0000.
            str = (iValue * 8).ToString("#0.0000");
            return str;
        }

        /// <summary>
        /// Converts each channel with its own scale and offset, then sums them: V1 = raw × 8 /
        /// 54.214 + 1, V2 = raw × 8 / 52.56959, and V3 = (raw × 8 − 80.832) / 88.9467 + 1. Raw 0 on
        /// all three gives 1 + 0 + 0.0912 = 1.09, shown as 01.09 A.
        /// </summary>
        public override string getPowerCardAmpValue()
        {
            double Value1 = 0;
            double Value2 = 0;
            double Value3 = 0;
            double Value = 0;

            Value1 = getPowerCardValue((int)POWERCARD.V1);
            Value2 = getPowerCardValue((int)POWERCARD.V2);
            Value3 = getPowerCardValue((int)POWERCARD.V3);
            Value1 = (Value1 * 8 / 54.214 +1);
            Value2 = (Value2 * 8 / 52.56959);
            Value3 = (Value3 * 8 - 80.832) / 88.9467+1;

            Value = Value1 + Value2 + Value3;

            string str = string.Format("{0:00.00} A", Value);
            return str;
        }

        /// <summary>
        /// Uses the same channel formulas, multiplied by 3.3, 5 and 12 before summing. Raw 0
        /// everywhere gives 3.3 + 0 + 1.095, shown as 04.39 W.
        /// </summary>
        public override string getPowerCardWattValue()
        {
            double Value1 = 0;
            double Value2 = 0;
            double Value3 = 0;
            double Value = 0;

            Value1 = getPowerCardValue((int)POWERCARD.V1);
            Value2 = getPowerCardValue((int)POWERCARD.V2);
            Value3 = getPowerCardValue((int)POWERCARD.V3);
            Value1 = (Value1 * 8 / 54.214 + 1) * 3.3;
            Value2 = (Value2 * 8 / 52.56959) * 5;
            Value3 = ((Value3 * 8 - 80.832) / 88.9467 + 1) * 12;

            Value = Value1 + Value2 + Value3;

            string str = string.Format("{0:00.00} W", Value);
            return str;
        }


        /// <summary>
        /// Converts one channel. A raw value of 0 or less gives 00.00 W without the offset terms,
        /// and an unknown selector keeps the raw value unconverted.
        /// </summary>
        public override string getPowerCardWattValue(int pw)
        {
            double Value = 0;

            Value = getPowerCardValue(pw);
            if (Value > 0)
            switch (pw)
            {
                case (int)POWERCARD.V1:
                    Value = (Value * 8 / 54.214 + 1) * 3.3;
                    break;
                case (int)POWERCARD.V2:
                    Value = (Value * 8 / 52.56959) * 5;
                    break;
                case (int)POWERCARD.V3:
                    Value = ((Value * 8 - 80.832) / 88.9467 + 1) * 12;
                    break;
                default:
                    break;
            }
            else
                Value = 0;

            string str = string.Format("{0:00.00} W", Value);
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
        /// Applies phase settings and the VTT position recorded by the constructor. Default sets
        /// PHASE_FUNC1 to the number SystemInfor(PHASE_FUNC2_LED, SETTING_POS) returns, 8, and the
        /// other phases to 1. Green and Silent set every phase to 0, and Silent also lowers the VTT
        /// item by one position when vtt is at least 1. Each phase write is skipped when its item
        /// has an empty string.
        /// </summary>
        public override void runGPMode()
        {
            switch (GPMode)
            {
                case (int)GreenPowerMode.Default:
                    if ((string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC1) != "")
                        setPhase((int)SYSTEMINFOR.PHASE_FUNC1, (int)Convert.ToDouble(SystemInfor((int)SYSTEMINFOR.PHASE_FUNC2_LED, (int)BitMap.SETTING_POS)));
                    if ((string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC2) != "")
                        setPhase((int)SYSTEMINFOR.PHASE_FUNC2, 1);
                    if ((string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC3) != "")
                        setPhase((int)SYSTEMINFOR.PHASE_FUNC3, 1);
                    if ((string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC4) != "")
                        setPhase((int)SYSTEMINFOR.PHASE_FUNC4, 1);
                    if ((string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC5) != "")
                        setPhase((int)SYSTEMINFOR.PHASE_FUNC5, 1);
                    if ((string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC6) != "")
                        setPhase((int)SYSTEMINFOR.PHASE_FUNC6, 1);
                    // Default and Green write the recorded position back unchanged, undoing an
                    // earlier Silent step.
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, (int)vtt);
                    break;
                case (int)GreenPowerMode.GreenMode:
                    if ((string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC1) != "")
                        setPhase((int)SYSTEMINFOR.PHASE_FUNC1, 0);
                    if ((string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC2) != "")
                        setPhase((int)SYSTEMINFOR.PHASE_FUNC2, 0);
                    if ((string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC3) != "")
                        setPhase((int)SYSTEMINFOR.PHASE_FUNC3, 0);
                    if ((string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC4) != "")
                        setPhase((int)SYSTEMINFOR.PHASE_FUNC4, 0);
                    if ((string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC5) != "")
                        setPhase((int)SYSTEMINFOR.PHASE_FUNC5, 0);
                    if ((string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC6) != "")
                        setPhase((int)SYSTEMINFOR.PHASE_FUNC6, 0);
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, (int)vtt);
                    break;
                case (int)GreenPowerMode.SilentMode:
                    if ((string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC1) != "")
                        setPhase((int)SYSTEMINFOR.PHASE_FUNC1, 0);
                    if ((string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC2) != "")
                        setPhase((int)SYSTEMINFOR.PHASE_FUNC2, 0);
                    if ((string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC3) != "")
                        setPhase((int)SYSTEMINFOR.PHASE_FUNC3, 0);
                    if ((string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC4) != "")
                        setPhase((int)SYSTEMINFOR.PHASE_FUNC4, 0);
                    if ((string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC5) != "")
                        setPhase((int)SYSTEMINFOR.PHASE_FUNC5, 0);
                    if ((string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC6) != "")
                        setPhase((int)SYSTEMINFOR.PHASE_FUNC6, 0);
                    if (vttVol >= 0 && vtt >= 1)
                        setVol(vttVol, (int)vtt - 1);
                    break;
            }
        }

        public override double getPowerSaving(bool bHWAction = false)
        {
            // Random.Next(1, 10) returns a value from 1 to 9; the method's result is the
            // percentage from getEfficiency.
            int Iout = (int)getIout(bHWAction);

            if (Iout > 100)
                Iout = 90;

            double Efficiency = getEfficiency(bHWAction);

            Random rdm = new Random();
            int iDivider = rdm.Next(1, 10);

            if (Efficiency < 0)
                Efficiency = 2 / iDivider;

            return Efficiency;
        }

        public override string getPowerSavingValue()
        {
            string strValue = "";

            // One decimal place, so 85.27 gives 85.3 %.
            strValue = string.Format("{0:00.0} %", getPowerSaving());

            return strValue;
        }

        public override void setOCMode(int _mode)
        {
            OCMode = _mode;
        }

        public override int getOCMode()
        {
            return OCMode;
        }

        public override Boolean checkOCGenie(bool bHWAction = false)
        {
            bool bValue = false;

            // With bHWAction true m_OCGenie is reset to 0 just before the test, so the result is
            // true; with false the result is false.
            if (bHWAction)
            {
                m_OCGenie = 0;

                bValue = (m_OCGenie == 1) ? false : true;

            }
            return bValue;
        }

        /// <summary>
        /// Returns the inverse of the stored flag. PHASE_FUNC2_LED reads hardware: it enables GPIO
        /// (0x05, 0x01) and reads the output, so an output of 0 reports the LED as on, which
        /// matches setPhaseLED writing 0 for ON.
        /// </summary>
        public override Boolean getPhaseLED(int LED, bool bHWAction = false)
        {
            bool bValue = false;
            switch (LED)
            {
                case (int)SYSTEMINFOR.PHASE_FUNC1_LED:
                    if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC1_LED) != "")
                    {
                        m_Led1 = true;
                    }       
                    bValue = !m_Led1;

                    break;

                case (int)SYSTEMINFOR.PHASE_FUNC2_LED:
                    if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC2_LED) != "")
                    {
                            Class_PELRAVELSuperIOService.hw_enableGPIO(0x05, 0x01);
                            m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(0x05, 0x01));
                    }
                    bValue = !m_Led2;
                    break;

                case (int)SYSTEMINFOR.PHASE_FUNC3_LED:
                    if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC3_LED) != "")
                    {
                        m_Led3 = true;
                    }
                  
                    bValue = !m_Led3;
                    break;

                case (int)SYSTEMINFOR.PHASE_FUNC4_LED:
                    if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC4_LED) != "")
                    {
                        m_Led4 = true;
                    }
                   
                    bValue = !m_Led4;
                    break;

                case (int)SYSTEMINFOR.PHASE_FUNC5_LED:
                    if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC5_LED) != "")
                    {
                        m_Led5 = true;
                    }
                    bValue = !m_Led5;
                    break;

                case (int)SYSTEMINFOR.PHASE_FUNC6_LED:
                    if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC6_LED) != "")
                    {
                        m_Led6 = true;
                    }
                   
                    bValue = !m_Led6;
                    break;

                case (int)SYSTEMINFOR.PHASE_FUNC7_LED:
                    if (bHWAction && (string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC7_LED) != "")
                    {
                        m_Led7 = true;
                    }
                    bValue = !m_Led7;
                    break;
            }

            return bValue;
        }

        /// <summary>
        /// T  PhaseLED，  ON = true  open! , ON = false  close!
        /// </summary>
        /// <param name="LED"></param>
        /// <param name="ON">true is on, fase is off</param>
        public override void setPhaseLED(int LED, bool ON)
        {
            switch (LED)
            {
                case (int)SYSTEMINFOR.PHASE_FUNC1_LED:

                   
                    break;

                case (int)SYSTEMINFOR.PHASE_FUNC2_LED:

                    // Writes 0 to GPIO (0x05, 0x01) to turn the LED on and 1 to turn it off; the
                    // three -1 arguments are passed through to the service.
                    if ((string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC2_LED) != "")
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x05, 0x01, ((ON) ? 0 : 1),-1,-1,-1);

                    break;

                case (int)SYSTEMINFOR.PHASE_FUNC3_LED:

                    break;

                case (int)SYSTEMINFOR.PHASE_FUNC4_LED:

                    break;

                case (int)SYSTEMINFOR.PHASE_FUNC5_LED:

                    break;

                case (int)SYSTEMINFOR.PHASE_FUNC6_LED:
    
                    break;

                case (int)SYSTEMINFOR.PHASE_FUNC7_LED:

                   break;
            }
        }

        /// <summary>
        /// Converts a raw byte with one of two quadratic fits, split at 128, and truncates the
        /// result. Raw 100 gives −13 + 88.32 + 60.623 = 135.9, returned as 135; raw 128 gives
        /// −47.51 − 15.45 + 111.63 = 48.67, returned as 48.
        /// </summary>
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double iResult;
            if (MOSTemp < 128)
                iResult = (-0.0013 * (MOSTemp * MOSTemp)) + (0.8832 * MOSTemp) + 60.623;
            else
                iResult = (-0.0029 * (MOSTemp * MOSTemp)) - (0.1207 * MOSTemp) + 111.63;
            return (int)iResult;
        }

        public override double getIin(bool bHWAction = false)
        {
            return Math.Max(m_Vin, 0);
        }

        /// <summary>
        /// Negative cached values are reported as 0; the same clamp applies to getVout.
        /// </summary>
        public override double getIout(bool bHWAction = false)
        {
            return Math.Max(m_Iout, 0);
        }

        public override double getVin(bool bHWAction = false)
        {
            return Math.Max(m_Vin,0);
        }

        public override double getVout(bool bHWAction = false)
        {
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
        /// Pout over Pin as a percentage. Results above 100 are replaced by 90 and negatives by 0,
        /// so 45 W out of 50 W gives 90.
        /// </summary>
        public override double getEfficiency(bool bHWAction = false)
        {
            double iValue = 0;
            double Pin = getPin(bHWAction);
            double Pout = getPout(bHWAction);

            iValue = Pout / Pin * 100;

            if (iValue > 100)
                iValue = 90;

            return Math.Max((iValue),0);
        }

        public override string getPoutValue()
        {
            string strValue = "";

            // Three decimal places, so 12.5 gives 12.500 W.
            strValue = string.Format("{0:00.000} W", getPout());

            return strValue;
        }

        public override string getEfficiencyValue()
        {
            string strValue = "";

            strValue = string.Format("{0:00.0} %", getEfficiency());

            return strValue;
        }

        public override Boolean checkCPUAutoPhase()
        {
            // Queries the phase controller at CPU_PHASE (0x8A) with the apsconfig bytes; getPhase1
            // turns the answer into bit 4 of its result.
            return uP1618.checkCPUAutoPhase((int)DEVICE_SLAVE_ADDRESS.CPU_PHASE, apsconfig);
        }

        /// <summary>
        /// Returns a phase state and fills sPhase with a display string. Values are cached per item
        /// and read from hardware only when bHWAction is true and the item has a non-empty string.
        /// </summary>
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {

            int value = 0;
            int ptr = Phase;
            switch (Phase)
            {
                case (int)SYSTEMINFOR.PHASE_FUNC1:
                    if (bHWAction)
                    {
                        if ((string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC1) != "")
                            m_Phase1 = getPhase1();
                    }

                    value = m_Phase1;
                    // The low four bits give the phase count, so 0x14 shows as "4 phase".
                    sPhase = Convert.ToString(value & 0x0F) + " phase";

                    break;
                case (int)SYSTEMINFOR.PHASE_FUNC2:
                    if (bHWAction)
                    {
                        if ((string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC2) != "")
                            m_Phase2 = getPhase2();
                    }

                    value = m_Phase2;
                    // The high nibble indexes the two-entry list Auto/Disable, so value >> 4 must
                    // be 0 or 1.
                    sPhase = csPhase2To6[value >> 4];
                    break;
                case (int)SYSTEMINFOR.PHASE_FUNC3:
                    if (bHWAction)
                    {
                        if ((string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC3) != "")
                            m_Phase3 = getPhase3();
                    }

                    value = m_Phase3;
                    sPhase = csPhase2To6[value >> 4];
                    break;
                case (int)SYSTEMINFOR.PHASE_FUNC4:
                    if (bHWAction)
                    {
                        if ((string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC4) != "")
                            m_Phase4 = getPhase4();
                    }

                    value = m_Phase4;
                    sPhase = csPhase2To6[value >> 4];
                    break;
                case (int)SYSTEMINFOR.PHASE_FUNC5:
                    if (bHWAction)
                    {
                        if ((string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC5) != "")
                            m_Phase5 = getPhase5();
                    }

                    value = m_Phase5;
                    sPhase = csPhase2To6[value >> 4];
                    break;
                case (int)SYSTEMINFOR.PHASE_FUNC6:
                    if (bHWAction)
                    {
                        if ((string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC6) != "")
                            m_Phase6 = getPhase6();
                    }

                        value = m_Phase6;
                        sPhase = csPhase2To6[value >> 4];

                    break;
                case (int)SYSTEMINFOR.CELLMENU_SVID:
                    if (bHWAction && ((string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC1) == "CPU Phase Mode" || (string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC1) == "CPU Phase"))
                    {
                        ptr = value;

                        if ((ptr == 0))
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
        /// Bit 4 is 0 when auto phase is on and 1 otherwise. The low bits are 2 plus the three GPIO
        /// readings at (0x07, 0x05..0x07). Auto off with GPIOs 1, 0 and 1 gives 0x10 + 4 = 0x14.
        /// </summary>
        int getPhase1()
        {
            int _Phase1 = ((checkCPUAutoPhase()) ? 0 : 1) << 4;
            int _Common = 2;

            int _nGPIO011 = Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 0x05);
            int _nGPIO012 = Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 0x06);
            int _nGPIO013 = Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 0x07);

            _Common += _nGPIO011 + _nGPIO012 + _nGPIO013;

            return _Phase1 + _Common;
        }

        /// <summary>
        /// Bit 0 of I/O port 0x50C is inverted: 1 gives 0 and 0 gives 1.
        /// </summary>
        int getPhase2()
        {
            byte value = (byte)Class_PELRAVELCommService.readIOPort(0x50C);
            value &= 0x01;

            return (value == 1) ? 0 : 1;
        }

        int getPhase3()
        {

            return 1;
        }

        int getPhase4()
        {

            return 1;
        }
        int getPhase5()
        {

            return 1;
        }

        int getPhase6()
        {

            return 1;
        }

        /// <summary>
        /// Dispatches to the per-item writer only when the item has a non-empty string. PHASE_FUNC1
        /// goes through setPhase1 to uP1618 together with apsconfig.
        /// </summary>
        public override void setPhase(int Phase, int PhaseNum)
        {
            switch (Phase)
            {
                case (int)SYSTEMINFOR.PHASE_FUNC1:
                    if ((string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC1) != "")
                        setPhase1(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.PHASE_FUNC2:
                    if ((string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC2) != "")
                        setPhase2(PhaseNum);
                    break;

                case (int)SYSTEMINFOR.PHASE_FUNC3:
                    if ((string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC3) != "")
                        setPhase3(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.PHASE_FUNC4:
                    if ((string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC4) != "")
                        setPhase4(PhaseNum);
                    break;


                case (int)SYSTEMINFOR.PHASE_FUNC5:
                    if ((string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC5) != "")
                        setPhase5(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.PHASE_FUNC6:
                    if ((string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC6) != "")
                        setPhase6(PhaseNum);
                    break;
            }
        }


        void setPhase1(int PhaseNum)
        {
             // 0x8A is the same address as DEVICE_SLAVE_ADDRESS.CPU_PHASE, which checkCPUAutoPhase
             // uses.
             uP1618.setPhase(0x8A, PhaseNum, apsconfig);
        }

        void setPhase2(int PhaseNum)
        {
        }

        void setPhase3(int PhaseNum)
        {

        }

        void setPhase4(int PhaseNum)
        {

        }

        void setPhase5(int PhaseNum)
        {

        }

        void setPhase6(int PhaseNum)
        {

        }

        /// <summary>
        /// Reads bits or fields from CMOS bytes 0xEC, 0xED and 0xD8 and returns the selected one.
        /// sFunc is written only by the PLL and RTSM cases, and unlisted types return 0.
        /// </summary>
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
    
            byte value = 0;
            switch (FuncType)
            {
                case (int)SYSTEMINFOR.CELLMENU_CPU_VCCPLLOV:        // CPU "Option Voltage"  0113
                    int nCPU_VCCPLLOV = 5;
                    byte _nCPU_VCCPLLOV_byte = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    var input1 = new byte[1];
                    input1[0] = _nCPU_VCCPLLOV_byte;
                    System.Collections.BitArray words1 = new System.Collections.BitArray(input1);

                    // BitArray indexes bit 0 as the least significant bit, so index 5 is the 0x20
                    // bit of CMOS 0xEC.
                    value = (byte)(words1[nCPU_VCCPLLOV] ? 1 : 0);

                    break;
                case (int)SYSTEMINFOR.CELLMENU_CPU_VCCIO_PD:        // CPU "Option Voltage"  0113
                    int nCPU_VCCIO_PD = 4;
                    byte _nCPU_VCCIO_PD_byte = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    var input2 = new byte[1];
                    input2[0] = _nCPU_VCCIO_PD_byte;
                    System.Collections.BitArray words2 = new System.Collections.BitArray(input2);
                    var wordBits2 = new bool[words2.Count];
                    words2.CopyTo(wordBits2, 0);
                    var wordBytes2 = wordBits2.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    // Bit 4 of the same byte, read through a 0/1 byte array; 0x10 set gives 1.
                    var DataByteHigh2 = wordBytes2[nCPU_VCCIO_PD];

                    value = DataByteHigh2;
                    
                    break;
                case (int)SYSTEMINFOR.CELLMENU_CPU_GROUP2_CURRENT_VALUE:        // CPU "Option 2"   0114


                    byte _nCPU_GROUP2_CURRENT_VALUE = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xED));
                    // Keeps the low six bits, 0 to 63. When the second part of the CPU name is
                    // 2600K, values of 27 or less become 27.
                    value = (byte)(_nCPU_GROUP2_CURRENT_VALUE & 0x3F);

                    string cpuName = "";
                    string cpuName1 = "";
                    string cpuName2 = "";

                    Class_MSICPUService.getCPUInfo_Name(ref cpuName, ref cpuName1, ref cpuName2);
                    if (cpuName1.ToUpper() == "2600K")
                        if (value <= 27)
                            value = 27;


                    break;
                case (int)SYSTEMINFOR.CELLMENU_PLLOV_FLAG:       // PLL OV Flag
                    int PLL_FLAG_BIT1 = 6;
                    sFunc = vt.PLLOverride[0];
                    byte _pllFlag = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));

                    // The top two bits give 0..3. 0, 1 and 2 select Auto, Disabled or Enabled,
                    // while 3 lies beyond the list and leaves Auto in sFunc.
                    value = (byte)(_pllFlag >> PLL_FLAG_BIT1);

                    if (value < vt.PLLOverride.Count())
                        sFunc = vt.PLLOverride[value];

                    break;
                case (int)SYSTEMINFOR.CELLMENU_RTSM: //RTSM        0110
                    int nRTSM_BIT = 7;
                    int nEnableBit = 1;
                    byte nCMOS = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    var input = new byte[1];
                    input[0] = nCMOS;
                    System.Collections.BitArray words = new System.Collections.BitArray(input);
                    bool Enabled = words[nEnableBit];

                    // sFunc reports bit 1 as "1" or "0", and the return value is bit 7.
                    sFunc = Enabled ? "1" : "0";
                    value = (byte)(words[nRTSM_BIT] ? 1 : 0);
                    break;
               
            }
            return value;
        }

        /// <summary>
        /// Each case reads a CMOS byte, changes chosen bits and writes the byte back. The VCCIO_PD,
        /// GROUP2, OPTION_ENABLE and RTSM cases then write 0x86 to I/O port 0xB2.
        /// </summary>
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte _cpucore;
            switch (FuncType)
            {
                case (int)SYSTEMINFOR.CELLMENU_CPU_VCCPLLOV:        // CPU VCCPLLOV       office funtion 
                    int PLL_BIT_NUM;
                    // SystemInfor(PLATFORM) in this class returns H81, H87 or B85, so the bit
                    // index is 3.
                    PLL_BIT_NUM = (SystemInfor((int)SYSTEMINFOR.PLATFORM).ToUpper() == "P67") ? 1 : 3;
                    int FeatureValue = 2;          // Default enable

                    byte _cpucore23 = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE7);
                    var input1 = new byte[1];
                    input1[0] = _cpucore23;
                    System.Collections.BitArray words1 = new System.Collections.BitArray(input1);
                    var wordBits1 = new bool[words1.Count];
                    words1.CopyTo(wordBits1, 0);
                    // The byte is expanded to eight 0/1 bytes in bit order (bit 0 first). One bit
                    // and bit 2 are set, then the array is reversed and packed back into one
                    // byte, bit 7 first.
                    byte[] cmosTemp23 = wordBits1.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    cmosTemp23[PLL_BIT_NUM] = ValueToSet;
                    cmosTemp23[FeatureValue] = 1;
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(cmosTemp23);
                    // On a little-endian host the reversed array starts at bit 7, so the fold
                    // rebuilds the byte: 0x00 with ValueToSet 1 sets bits 3 and 2 and writes 0x0C.
                    // ValueToSet must be 0 or 1, or it spills into neighbouring bits during the
                    // fold.
                    var OVTemp = cmosTemp23.Aggregate(0, (acc, b) => (acc << 1) | b);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, OVTemp);

                    break;
                case (int)SYSTEMINFOR.CELLMENU_CPU_VCCIO_PD:         // CPU VCCIO_PD
                    int VCCIO_PD_BIT_NUM = 4;
                    int FEATURE_NUM = 5;

                    byte _VCCIO_PD = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);


                    var input2 = new byte[1];
                    input2[0] = _VCCIO_PD;
                    System.Collections.BitArray words2 = new System.Collections.BitArray(input2);
                    var wordBits2 = new bool[words2.Count];
                    words2.CopyTo(wordBits2, 0);
                    byte[] _VCCIO_PD_Temp = wordBits2.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    // Bit 4 takes ValueToSet and bit 5 is forced to 1; with the same packing, 0x00
                    // with 1 becomes 0x30.
                    _VCCIO_PD_Temp[VCCIO_PD_BIT_NUM] = ValueToSet;
                    _VCCIO_PD_Temp[FEATURE_NUM] = 1;
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(_VCCIO_PD_Temp);
                    var _VCCIO_PD_Temp1 = _VCCIO_PD_Temp.Aggregate(0, (acc, b) => (acc << 1) | b);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, _VCCIO_PD_Temp1);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);

                    break;

                case (int)SYSTEMINFOR.CELLMENU_CPU_GROUP2_CURRENT_VALUE:        // CPU "Option 2"
                    int Bit = 7;
                    int _AutoOC = Convert.ToInt32(ValueToSet);
                    // Bits 7 and 6 are forced on over the value, so 27 (0x1B) is written as 0xDB.
                    _AutoOC |= (1 << Bit);

                    int _readPD = 6;
                    _AutoOC |= (1 << _readPD);

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xED, _AutoOC);


                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);     // For CMOS SCAN

                    break;

                case (int)SYSTEMINFOR.CELLMENU_PLLOV_FLAG:      // PLL OV Flag 
                    int MSB_BIT = 6;
                    _cpucore = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xD8);
                    _cpucore &= 0x3F;
                    _AutoOC = Convert.ToInt32(ValueToSet);
                    // Keeps the low six bits, puts the new flag in bits 6 and 7 and forces bit 0.
                    // Old 0xFF with 2 gives 0x80 | 0x3F | 1 = 0xBF.
                    _AutoOC = (_AutoOC << MSB_BIT) | _cpucore;
                    _AutoOC |= (0x01);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, _AutoOC);

                    break;

                case (int)SYSTEMINFOR.CELLMENU_OPTION_ENABLE:
                    int OPTION_BIT = 4;

                    byte _option = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);

                    var input4 = new byte[1];
                    input4[0] = _option;
                    System.Collections.BitArray words4 = new System.Collections.BitArray(input4);
                    // Sets bit 4 and keeps the rest. CopyTo into an int array packs bit 0 as the
                    // least significant bit, so 0x01 becomes 0x11.
                    words4[OPTION_BIT] = true;
                    int[] optionValue = new int[1];
                    words4.CopyTo(optionValue, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, optionValue[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);

                    break;

                case (int)SYSTEMINFOR.CELLMENU_RTSM:    // RTSM
                    int RTSM_CLEAR_BIT = 0;
                    int RTSM_ENABLE_BIT = 1;
                    int RTSM_SET_BIT = 2;
                    int RTSM_FEATURE = 4;
                    int RTSM_VALUE_BIT = 5;
                    int RTSM_RESERVED_BIT = 6;

                    byte RTSM = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);


                    var input = new byte[1];
                    input[0] = RTSM;
                    System.Collections.BitArray words = new System.Collections.BitArray(input);
                    // Clears bits 0 and 6, sets bits 2 and 4, copies the enable choice into bits 1
                    // and 5 and keeps bits 3 and 7. From 0x00 this writes 0x36 to enable and 0x14
                    // to disable.
                    words[RTSM_CLEAR_BIT] = false;
                    words[RTSM_ENABLE_BIT] = ValueToSet > 0;
                    words[RTSM_SET_BIT] = true;
                    words[RTSM_FEATURE] = true;
                    words[RTSM_VALUE_BIT] = ValueToSet > 0;
                    words[RTSM_RESERVED_BIT] = false;
                    int[] rtsmFuncValue = new int[1];
                    words.CopyTo(rtsmFuncValue, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, rtsmFuncValue[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);

                    break; 
            }
        }

        /// <summary>
        /// Writes the entry at list position pos, which must be valid for that item's list. Mailbox
        /// items send the table value, while SMBus items send the code at the same position.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RING_RATIO:
                    if ((string)SystemInfor((int)SYSTEMINFOR.RING_RATIO) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)SYSTEMINFOR.CPU_VOLTAGE:
                    if ((string)SystemInfor((int)SYSTEMINFOR.CPU_VOLTAGE) != "")
                        setSVIDVol((int)vt.Vol1[pos]);
                    break;
                case (int)SYSTEMINFOR.SVID_VOLTAGE:
                    if ((string)SystemInfor((int)SYSTEMINFOR.SVID_VOLTAGE) != "")
                        setVol1((int)vt.Vol2[pos]);
                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE:
                    if ((string)SystemInfor((int)SYSTEMINFOR.RING_VOLTAGE) != "")
                        setRingVol((int)vt.Vol3[pos]);
                    break;
                case (int)SYSTEMINFOR.CPUVTT_VOLTAGE:
                    if ((string)SystemInfor((int)SYSTEMINFOR.CPUVTT_VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.CPUVCCSAONLY_VOLTAGE:
                    if ((string)SystemInfor((int)SYSTEMINFOR.CPUVCCSAONLY_VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAM_CPUIO_VOLTAGE:
                    if ((string)SystemInfor((int)SYSTEMINFOR.DRAM_CPUIO_VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAMA_CTRLA_VOLTAGE:
                    // The GPIO enable runs before the string check, so it happens even when the
                    // SMBus write is skipped.
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);

                    if ((string)SystemInfor((int)SYSTEMINFOR.DRAMA_CTRLA_VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAMA_CTRLB_VOLTAGE:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);

                    if ((string)SystemInfor((int)SYSTEMINFOR.DRAMA_CTRLB_VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAMB_CTRLA_VOLTAGE:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);

                    if ((string)SystemInfor((int)SYSTEMINFOR.DRAMB_CTRLA_VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAMB_CTRLB_VOLTAGE:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);

                    if ((string)SystemInfor((int)SYSTEMINFOR.DRAMB_CTRLB_VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VTT_VOLTAGE:
                    if ((string)SystemInfor((int)SYSTEMINFOR.VTT_VOLTAGE) != "")
                        setGTVol((int)vt.DDRRef5[pos]);
                    break;
                case (int)SYSTEMINFOR.SPARE_VOLTAGE:
                    if ((string)SystemInfor((int)SYSTEMINFOR.SPARE_VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRefToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_OFFSET1:
                    if ((string)SystemInfor((int)SYSTEMINFOR.VOLTAGE_OFFSET1) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_OFFSET2:
                    if ((string)SystemInfor((int)SYSTEMINFOR.VOLTAGE_OFFSET2) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_OFFSET3:
                    if ((string)SystemInfor((int)SYSTEMINFOR.VOLTAGE_OFFSET3) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_OFFSET4:
                    if ((string)SystemInfor((int)SYSTEMINFOR.VOLTAGE_OFFSET4) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);

                    break;
                case (int)SYSTEMINFOR.VOLTAGE_OFFSET5:
                    if ((string)SystemInfor((int)SYSTEMINFOR.VOLTAGE_OFFSET5) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);

                    break;
                case (int)SYSTEMINFOR.VOLTAGE_OFFSET6:
                    if ((string)SystemInfor((int)SYSTEMINFOR.VOLTAGE_OFFSET6) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }
        /// <summary>
        /// Converts 1/100000 V back to 1/1024 V counts with rounding: 120000 gives (12288 + 5)/10 =
        /// 1229, which getVCoreOffset turns back into 120000. Negative input, such as the Auto
        /// entry, sends 0.
        /// </summary>
        private void setVol1(int pos)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0x00, (pos < 0) ? 0 : ((pos * 1024 / 10000) + 5) / 10, false);
        }

        /// <summary>
        /// Same conversion to mailbox 0x13. 180000 sends 1843 and 303900 sends 3112, the two ends
        /// of getSVIDOffset's clamp.
        /// </summary>
        private void setSVIDVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x13, 0x00, (Vol < 0) ? 0 : ((Vol * 1024 / 10000) + 5) / 10, false);
        }

        private void setRingVol(int Vol)
        {
            // Same conversion to mailbox domain 0x02, which getRingOffset reads.
            Class_MSICPUService.setMailBoxData(0x11, 0x02, (Vol < 0) ? 0 : ((Vol * 1024 / 10000) + 5) / 10, false);
        }

        private void setGTVol(int Vol)
        {
            // Same conversion to mailbox domain 0x01, which getGTOffset reads.
            Class_MSICPUService.setMailBoxData(0x11, 0x01, (Vol < 0) ? 0 : ((Vol * 1024 / 10000) + 5) / 10, false);
        }
        
        private void setVolOffset(int Vol,int Offset)
        { 
            // Offset 0 is sent as 0. 500 becomes 512000/10000 = 51, then (51 + 5)/10 = 5, and
            // getVolOffset reads 5 back as 500.
            Class_MSICPUService.setMailBoxOffsetData(Vol, (Offset == 0) ? Offset : ((Offset * 1024 / 10000) + 5) / 10);
        }

        /// <summary>
        /// Returns the string for an item; an empty string marks the item absent, and many read and
        /// write paths check for it. For LED items, index selects a bitmap path, a screen
        /// coordinate or a flag instead of a name.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string value = "";

            switch (info)
            {
                case (int)SYSTEMINFOR.CHIP_VENDOR:
                    value = "Intel";
                    break;
                case (int)SYSTEMINFOR.PLATFORM:
                    value = (sMB.IndexOf("H81") != -1) ? "H81" : (sMB.IndexOf("H87") != -1) ? "H87" : "B85";
                    break;
                case (int)SYSTEMINFOR.NB_VENDOR:
                    value = "Intel";
                    break;
                case (int)SYSTEMINFOR.NB_PRODUCT:
                    value = (sMB.IndexOf("H81") != -1) ? "H81" : (sMB.IndexOf("H87") != -1) ? "H87" : "B85";
                    break;
                case (int)SYSTEMINFOR.SB_VENDOR:
                    value = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.SB_PRODUCT:
                    value = "NCT5533D";
                    break;
                case (int)SYSTEMINFOR.PLL_OVER_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.RING_RATIO:
                    // Ring and CPU ratio are hidden, returned as empty, while CPU.LockMailBox()
                    // returns true.
                    value = (CPU.LockMailBox()) ? "" : "Ring Ratio";
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:
                    value = (CPU.LockMailBox()) ? "" : "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.PCIE_RATIO:
                    value = "1";
                    break;
                case (int)SYSTEMINFOR.DMI_RATIO:
                    value = "1";
                    break;
                case (int)SYSTEMINFOR.BSEL_RATIO0:
                    value = "100";
                    break;
                case (int)SYSTEMINFOR.BASE_CLOCK:
                    break;
                case (int)SYSTEMINFOR.CPU_LLC:
                    value = "1";
                    break;
                case (int)SYSTEMINFOR.ESKSU_SKU:
                    value = "1";
                    break;
                case (int)SYSTEMINFOR.CPU_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.SVID_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.CPUVTT_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.CPUVCCSAONLY_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.DRAM_CPUIO_VOLTAGE:
                    value = "DRAM Voltage";
                    break;
                case (int)SYSTEMINFOR.DDR_VREF:
                    value = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.DRAMA_CTRLA_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.DRAMA_CTRLB_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.DRAMB_CTRLA_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.DRAMB_CTRLB_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.VTT_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.SPARE_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_OFFSET1:
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_OFFSET2:
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_OFFSET3:
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_OFFSET4:
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_OFFSET5:
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_OFFSET6:
                    break;
                case (int)SYSTEMINFOR.SENSOR1_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.SENSOR2_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.SENSOR3_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.SENSOR4_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.SENSOR5_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.SENSOR6_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.SENSOR7_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.PMU_VOLTAGE:
                    value = "1";
                    break;
                case (int)SYSTEMINFOR.FAN_LIMIT:
                    break;
                case (int)SYSTEMINFOR.FAN_CTL1:
                    value = "CPU Fan";
                    break;
                case (int)SYSTEMINFOR.FAN_SYSTEM1:
                    value = "System Fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN_SYSTEM2:
                    value = "System Fan 2";
                    break;
                case (int)SYSTEMINFOR.FAN_SYSTEM3:
                    break;
                case (int)SYSTEMINFOR.FAN_SYSTEM4:
                    break;
                case (int)SYSTEMINFOR.PHASE_FUNC1:
                    break;
                case (int)SYSTEMINFOR.PHASE_FUNC2:
                    break;
                case (int)SYSTEMINFOR.PHASE_FUNC3:
                    break;
                case (int)SYSTEMINFOR.PHASE_FUNC4:
                    break;
                case (int)SYSTEMINFOR.PHASE_FUNC5:
                    break;
                case (int)SYSTEMINFOR.PHASE_FUNC6:
                    break;
                case (int)SYSTEMINFOR.PHASE_FUNC1_LED:
                        switch (index)
                        {
                            case (int)BitMap.ALL_OFF:
                                value = "image2\\LED\\AllD\\All_Default.bmp";
                                break;
                            case (int)BitMap.ALL_DOWN:
                                value = "image2\\LED\\All\\All_Down.bmp";
                                break;
                            case (int)BitMap.ALL_UP:
                                value = "image2\\LED\\All\\All_Over.bmp";
                                break;
                            case (int)BitMap.ALL_DISABLE:
                                value = "image2\\LED\\All\\All_Disable.bmp";
                                break;
                            case (int)BitMap.OTHER:
                                break;
                            default:
                                int phaseCount = 0;
                                if ((string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC1, index) != "")
                                    phaseCount++;
                                if ((string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC2, index) != "")
                                    phaseCount++;
                                if ((string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC3, index) != "")
                                    phaseCount++;
                                if ((string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC4, index) != "")
                                    phaseCount++;
                                if ((string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC5, index) != "")
                                    phaseCount++;
                                if ((string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC6, index) != "")
                                    phaseCount++;
                                break;
                        }
                    break;
                case (int)SYSTEMINFOR.PHASE_FUNC2_LED:
                    switch (index)
                    {
                        default:
                            // The default branch names the LED after PHASE_FUNC1, so it is empty
                            // whenever that item is.
                            value = (string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC1, index) == "" ? "" : (string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC1, index) + " LED";
                            break;
                        case (int)BitMap.ALL_OFF:
                            if ((string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC1, index) != "")
                                value = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp";
                            break;

                        case (int)BitMap.ALL_DOWN:
                            value = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Down.bmp";
                            break;

                        case (int)BitMap.ALL_UP:
                            value = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Over.bmp";
                            break;

                        case (int)BitMap.ALL_DISABLE:
                            value = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Disable.bmp";
                            break;

                        case (int)BitMap.TARGET_X:
                            value = "630";
                            break;

                        case (int)BitMap.TARGET_Y:
                            value = "14";
                            break;

                        // runGPMode parses this "8" as the Default-mode setting for PHASE_FUNC1.
                        case (int)BitMap.SETTING_POS:
                            value = "8";
                            break;

                        case (int)BitMap.CELL_SETTING:
                            value = "557";
                            break;

                        case (int)BitMap.CELL_SETTING_Y:
                            value = "15";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.PHASE_FUNC3_LED:
                    switch (index)
                    {
                        default:
                            value = (string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC2, index) == "" ? "" : (string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC2, index) + " LED";
                            break;

                        case (int)BitMap.ALL_OFF:
                            if ((string)SystemInfor((int)SYSTEMINFOR.PHASE_FUNC2, index) != "")
                                value = "image2\\LED\\drmos\\DrMOS LED_(default).bmp";
                            break;

                        case (int)BitMap.ALL_DOWN:
                            value = "image2\\LED\\drmos\\DrMOS LED_(down).bmp";

                            break;

                        case (int)BitMap.ALL_UP:
                            value = "image2\\LED\\drmos\\DrMOS LED_(over).bmp";
                            break;

                        case (int)BitMap.ALL_DISABLE:
                            value = "image2\\LED\\drmos\\DrMOS LED_(disable).bmp";
                            break;

                        case (int)BitMap.TARGET_X:
                            value = "458";
                            break;

                        case (int)BitMap.TARGET_Y:
                            value = "14";
                            break;

                        case (int)BitMap.SETTING_POS:
                            value = "1";
                            break;

                        case (int)BitMap.CELL_SETTING:
                            value = "537";
                            break;

                        case (int)BitMap.CELL_SETTING_Y:
                            value = "15";
                            break;

                        case (int)BitMap.CELL_WIDTH:
                        case (int)BitMap.CELL_HEIGHT:
                        case (int)BitMap.TARGET_WIDTH:
                        case (int)BitMap.TARGET_HEIGHT:
                        case (int)BitMap.OTHER:
                        case (int)BitMap.TOOLTIP:
                            break;

                        case (int)BitMap.SHOW_VALUE:
                        case (int)BitMap.SHOW_LABEL:
                            value = "1";
                            break;

                   }
                   break;
                case (int)SYSTEMINFOR.VCORE_LED:
                   switch (index)
                   {
                       case (int)BitMap.TARGET_X:
                           value = "686";
                           break;

                       case (int)BitMap.TARGET_Y:
                           value = "48";
                           break;

                       default:
                           value = "1";
                           break;
                   }
                   break;

                case (int)SYSTEMINFOR.CPU_LED:
                   switch (index)
                   {
                       case (int)BitMap.TARGET_X:
                           value = "430";
                           break;

                       case (int)BitMap.TARGET_Y:
                           value = "68";
                           break;

                       default:
                           value = "image2\\LED\\N_CPU_Intel.bmp";
                           break;
                   }
                   break;

                case (int)SYSTEMINFOR.DDR1_LED:
                   switch (index)
                   {
                       case (int)BitMap.TARGET_X:
                           value = "589";
                           break;

                       case (int)BitMap.TARGET_Y:
                           value = "36";
                           break;

                       default:
                           value = "image2\\LED\\N_DDR2.bmp";
                           break;
                   }
                   break;

               case (int)SYSTEMINFOR.DDR2_LED:
                   switch (index)
                   {
                       case (int)BitMap.TARGET_X:
                           value = "630";
                           break;

                       case (int)BitMap.TARGET_Y:
                           value = "36";
                           break;

                       default:
                           value = "image2\\LED\\N_DDR2.bmp";
                           break;
                   }
                   break;

               case (int)SYSTEMINFOR.VDDR_LED:
                   switch (index)
                   {
                       case (int)BitMap.TARGET_X:
                           value = "686";
                           break;

                       case (int)BitMap.TARGET_Y:
                           value = "93";
                           break;

                       default:
                           value = "1";
                           break;
                   }
                   break;

               case (int)SYSTEMINFOR.VDDR1_LED:
                   break;

               case (int)SYSTEMINFOR.VDDR2_LED:
                   break;

               case (int)SYSTEMINFOR.ISENSE_LED:
                   break;

               case (int)SYSTEMINFOR.VSENSE_LED:
                   value = "1";
                   break;

               case (int)SYSTEMINFOR.VSENSE_IN_LED:
                   value = "1";
                   break;

               case (int)SYSTEMINFOR.VSENSE_OUT_LED:
                   value = "";
                   break;

               case (int)SYSTEMINFOR.ISENSE_IN_LED:
                   value = "1";
                   break;

               case (int)SYSTEMINFOR.TEMP_CPU:
                   value = "CPU";
                   break;

               case (int)SYSTEMINFOR.TEMP_SB:
                   value = "System";
                   break;

               case (int)SYSTEMINFOR.TEMP_PMU:
                   value = "";
                   break;

               case (int)SYSTEMINFOR.PCERESET:
                   value = "Realtek";
                   break;

               case (int)SYSTEMINFOR.RTSM:
                   value = "1";
                   break;

               case (int)SYSTEMINFOR.CELL_BIOSMODE:
                   byte mode = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                   // "1" when the top bit of the get_NewBios byte is set (0x80 and above), empty
                   // otherwise.
                   value = ((mode >> 7) == 1) ? "1" : "";
                   break;

               case (int)SYSTEMINFOR.CELL_KEY:
                   byte pkey = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                   // Bit 6 of get_NewFlag, so 0x40 gives "1".
                   pkey &= 0x40;
                   value = ((pkey >> 6) == 1) ? "1" : "";
                   break;
            }

            return value;
        }

        public override string GetBIOS(string ItemName, ref bool HasItem)
        {
            // slTemp is passed by ref, and GetBIOSB passes the same list.
            return Class_MSIBIOSDataService.GetBIOS(ref slTemp, ItemName, ref HasItem);
        }

        public override string GetBIOSB(string ItemName, string strbefore, ref bool HasItem)
        {
            return Class_MSIBIOSDataService.GetBIOSB(ref slTemp, ItemName, strbefore, ref HasItem);
        }

        public override string GetBIOSC(ref List<string> timing, String ItemName, String Title, ref bool HasItem, String number = "", String Question = "")
        {
            return Class_MSIBIOSDataService.GetBIOSC(ref timing, ItemName, Title, ref HasItem, number, Question);
        }

        public override Boolean SetBIOS(string ItemName, string DataStr, string Write = "")
        {
            return Class_MSIBIOSDataService.SetBIOS(ItemName, DataStr, Write);
        }

        public override Boolean SetBIOSB(string ItemName, string DataStr, String BeforeName, string Write = "")
        {
            return Class_MSIBIOSDataService.SetBIOSB(ItemName, DataStr, BeforeName, Write);
        }

        public override void SetBIOSC(string ItemName, string DataStr, String Title, String number = "", string Write = "")
        {
            Class_MSIBIOSDataService.SetBIOSC(ItemName, DataStr, Title, number, Write);
        }

        public override void WriteBIOS()
        {
            Class_MSIBIOSDataService.WriteBIOS();
        }

        public override Boolean SCEWinSetValue()
        {
            return Class_MSIBIOSDataService.SetValue();
        }

        /// <summary>
        /// Index values for SystemInfor's LED items, numbered consecutively from 15900000, so
        /// ALL_OFF is 15900001. runGPMode passes SETTING_POS.
        /// </summary>
        public enum BitMap
        {
            SETTING_POS = 15900000,
            ALL_OFF,
            ALL_DOWN,
            ALL_UP,
            ALL_DISABLE,
            OTHER,
            TARGET_X,
            TARGET_Y,
            CELL_SETTING,
            CELL_SETTING_Y,
            CELL_WIDTH,
            CELL_HEIGHT,
            TARGET_WIDTH,
            TARGET_HEIGHT,
            TOOLTIP,
            SHOW_VALUE,
            SHOW_LABEL
        }
        /// <summary>
        /// Mode values for setGPMode and runGPMode, numbered consecutively from 15800000.
        /// </summary>
        public enum GreenPowerMode
        {
            Default = 15800000,
            GreenMode,
            SilentMode
        }
    }
}
