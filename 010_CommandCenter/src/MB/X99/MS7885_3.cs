/*
 * Adapts the Mainboard base class to one board: list positions chosen in a user interface become
 * CPU mailbox writes, SMBus register codes, super I/O fan settings and CMOS bits, and hardware
 * reads become positions again. The constructor creates the hardware service objects and then
 * fills the vt lookup tables in parallel. Most voltage tables pair a value in 1/100000 V with the
 * register code at the same index, so getVol, setVol, getVolCount and the warning methods all work
 * on the same positions. Most getters cache readings in m_ fields and reach hardware only when
 * bHWAction is true. getCPUCoreAndThreadNumber must run before the per-core methods, because they
 * read the cached m_CoreNo.
 */
namespace CommandCenter.MB.X99
{
    #region Using Directives

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    #endregion

    /// <summary>
    /// SystemInfor also acts as a feature switch. An empty label makes buildTable skip a table, and
    /// it makes getVol, setVol and the phase and LED methods skip their hardware access. Enabling a
    /// feature on this board therefore starts with giving it a label there.
    /// </summary>
    internal class MS7885_3 : Mainboard
    {
        /// <summary>
        /// Pairs of bus address and register for the board's devices. CPU_PHASE is passed to the
        /// uP1618 calls, and HW_MONITOR2 and HW_MONITOR3 go to the comm service constructor. getVol
        /// and setVol write the VOL4 and REFVOL pairs as literal numbers, so editing an entry here
        /// does not move those accesses.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            //底層DRIVER
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x8A,
            VOL1_PORT = 0xda,
            VOL2_SLV = 0xFF,
            VOL2_PORT = 0xFF,
            VOL3_SLV = 0xFF,
            VOL3_PORT = 0xFF,
            VOL4_SLV = 0x2A,
            VOL4_PORT = 0x03,
            VOL5_SLV = 0x42,
            VOL5_PORT = 0x01,
            VOL6_SLV = 0x44,
            VOL6_PORT = 0x01,
            REFVOL1_SLV = 0x24,
            REFVOL1_PORT = 0x01,
            REFVOL2_SLV = 0x20,
            REFVOL2_PORT = 0x01,
            REFVOL3_SLV = 0x24,
            REFVOL3_PORT = 0x02,
            REFVOL4_SLV = 0x20,
            REFVOL4_PORT = 0x02,
            REFVOL5_SLV = 0xFF,
            REFVOL5_PORT = 0xFF,
            REFVOL6_SLV = 0x2A,
            REFVOL6_PORT = 0x01,
            REFVOL7_SLV = 0x2A,
            REFVOL7_PORT = 0x02,
            CPU_PHASE = 0x8A,
            POWER_METER = 0xB4,
            POWERGEN = 0x00,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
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
        /// Selectors passed to getPowerCardValue. The amp and watt methods apply a separate linear
        /// formula to each of V1, V2 and V3.
        /// </summary>
        private enum POWERCARD
        {
            V1 = 0x20,
            V2 = 0x21,
            V3 = 0x22,
        }

        /// <summary>
        /// Warning limits in the same 1/100000 V units as the vt tables, so 130000 means 1.30 V.
        /// The FSB limits are compared with vt.FSB entries directly. IsWarningLevel flags an entry
        /// at or above an _Upper value, and getWarningLevel looks up the table index nearest to it.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            //Clock
            FSB_Upper = 103,
            FSB_Lower = 97,
            //VCCIN
            Vol1_Upper = 230000,
            Vol1_Lower = 000000,
            //CPU Core Voltage
            Vol2_Upper = 130000,
            Vol2_Lower = 000000,
            //Ring Voltage
            Vol3_Upper = 120000,
            Vol3_Lower = 000000,
            Vol4_Upper = 130000,
            Vol4_Lower = 000000,
            Vol5_Upper = 180000,
            Vol5_Lower = 000000,
            Vol6_Upper = 180000,
            Vol6_Lower = 000000,
            RefVol_Upper = 280000,
            RefVol_Lower = 000000,
            RefVol2_Upper = 280000,
            RefVol2_Lower = 000000,
            /// <summary>
            /// The leading zero is only formatting. C# has no octal literals, so 065000 is decimal
            /// 65000 (0.65 V).
            /// </summary>
            RefVol3_Upper = 065000,
            RefVol3_Lower = 000000,
            RefVol4_Upper = 065000,
            RefVol4_Lower = 000000,
            RefVol5_Upper = 120000,
            RefVol5_Lower = 000000,
            //PCH 1.05 Voltage
            RefVol6_Upper = 130000,
            RefVol6_Lower = 000000,
            //PCH 1.5 Voltage
            RefVol7_Upper = 165000,
            RefVol7_Lower = 000000,
            //Offset不介入評估
            VolOffset1_Upper = 100000 - 95000,
            VolOffset1_Lower = 000000,
            VolOffset2_Upper = 100000 - 95000,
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

        private const int VOLTAGE = 0;
        private const int OVERVOTAGE = 20000;

        /// <summary>
        /// Table values are kept in 1/100000 V. Dividing by this gives volts for display, so 120000
        /// shows as 1.2000.
        /// </summary>
        private const int VOLT_UNIT = 100000;
        /// <summary>
        /// Every raw power-card reading is multiplied by this before the per-rail formulas are
        /// applied.
        /// </summary>
        private const int VOLT_STEP = 8;

        /// <summary>
        /// Hardware access objects, all created in the constructor. Class_PELRAVELCommService
        /// carries the MSR, PCI config, memory, I/O port and CMOS calls; it is an inherited field
        /// and is assigned in the constructor along with these.
        /// </summary>
        private Class.Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        private Class.Class_MSISMBService Class_MSISMBService = null;
        private Class.Class_PELRAVELClockService Class_PELRAVELClockService = null;
        private Class.Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        private Class.Class_MSICPUService Class_MSICPUService = null;
        private Class.Class_MSIWMIService Cass_MSIWMIService = null;
        private Class.Class_MSIDDRService Class_MSIDDRService = null;
        private DDR.Timing.DDRTIMING ddrtiming = null;
        /// <summary>
        /// A HaswellCPU instance. buildTable uses it to fill the GPU, ring, CPU-ratio and FSB
        /// tables, and SystemInfor calls its BoolKsku.
        /// </summary>
        private CPU.CPU CPU = null;
        /// <summary>
        /// Reports and sets the CPU phase mode through the CPU_PHASE address and the apsconfig
        /// bytes.
        /// </summary>
        private UPI.uP1618 uP1618 = null;
        /// <summary>
        /// Reads and writes registers 66 and 68, which back the VCC and VTTDDR items in getVol and
        /// setVol.
        /// </summary>
        private UPI.PV3203 pv3203 = null;

        /// <summary>
        /// Cached voltages in 1/100000 V. getVol refreshes one only when bHWAction is true and
        /// SystemInfor labels the item. It then snaps most of them to a table entry, so the cache
        /// holds a value that can be selected.
        /// </summary>
        private long m_Vol1 = 0;
        private long m_Vol2 = 0;
        private long m_Vol3 = 0;
        private long m_Vol4 = 0;
        private long m_Vol5 = 0;
        private long m_Vol6 = 0;
        private long m_RefVol1 = 0;
        private long m_RefVol2 = 0;
        private long m_RefVol3 = 0;
        private long m_RefVol4 = 0;
        private long m_RefVol5 = 0;
        private long m_RefVol6 = 0;
        private long m_RefVol7 = 0;
        /// <summary>
        /// Offset caches that hold getVolOffset results. getVol looks them up by exact value, so
        /// only multiples of 100 from 0 to 99000 find a position.
        /// </summary>
        private long m_VolOffset1 = 0;
        private long m_VolOffset2 = 0;
        private long m_VolOffset3 = 0;
        private long m_VolOffset4 = 0;
        private long m_VolOffset5 = 0;
        private long m_VolOffset6 = 0;

        private float m_GPUFrequency = 0;
        /// <summary>
        /// Super I/O readings after getVol's multiplier (2 for most channels). getVol scales them
        /// by 100 before the common division by VOLT_UNIT.
        /// </summary>
        private float m_HWVol1 = 0;
        private float m_HWVol2 = 0;
        private float m_HWVol3 = 0;
        private float m_HWVol4 = 0;
        private float m_HWVol5 = 0;
        private float m_HWVol6 = 0;
        private float m_HWVol7 = 0;

        /// <summary>
        /// Sensor voltages in volts. The get*SensorVolt methods divide the raw super I/O value by
        /// 1000 and apply a fixed factor per rail.
        /// </summary>
        private float m_CPUSensorVolt = 0f;
        private float m_GPUSensorVolt = 0f;
        private float m_33SensorVolt = 0f; //VCC 3.3
        private float m_5SensorVolt = 0f; //VCC 5
        private float m_12SensorVolt = 0f; //VCC 12

        /// <summary>
        /// getRingMutilper and getRingsetMutilper share m_RingMutilper, and getCPUMutilper and
        /// getCPUsetMutilper share m_CPUMutilper. A cached read returns whichever of the two was
        /// refreshed last.
        /// </summary>
        private float m_GTMutilper = 0f;
        private float m_RingMutilper = 0;
        private float m_CPUMutilper = 0;
        private int m_OCGenie = 0;

        /// <summary>
        /// Assigned only by getCPUCoreAndThreadNumber and 0 until then. While it is 0,
        /// getCPUSensorVolt takes the MSR path, SystemInfor shows the CPU ratio label, and the
        /// per-core service calls receive a count of 0.
        /// </summary>
        private int m_CoreNo = 0;
        private int m_ThreadNo = 0;

        /// <summary>
        /// GPIO states cached by getPhaseLED, which returns their inverse.
        /// </summary>
        private bool m_Led1 = false;
        private bool m_Led2 = false;
        private bool m_Led3 = false;
        private bool m_Led4 = false;
        private bool m_Led5 = false;
        private bool m_Led6 = false;
        private bool m_Led7 = false;

        /// <summary>
        /// Temperatures in whole degrees as returned by the super I/O service or by
        /// getgetDrMOSTemp.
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
        /// Last accepted fan speeds. getCPUFan through getSYSFan3 drop any reading of 0x4444 or
        /// more and keep the previous value.
        /// </summary>
        private int m_CPUFan = 0;
        private int m_CPUFan2 = 0;
        private int m_SYSFan1 = 0;
        private int m_SYSFan2 = 0;
        private int m_SYSFan3 = 0;
        private int m_SYSFan4 = 0;
        private int m_SYSFan5 = 0;

        /// <summary>
        /// Power values that are read through Math.Max(..., 0). getPin, getPout and getEfficiency
        /// combine them into power and efficiency.
        /// </summary>
        private double m_Iin = 0;
        private double m_Iout = 0;
        private double m_Vin = 0;
        private double m_Vout = 0;

        /// <summary>
        /// Raw phase values. For PHASE1 the low nibble is the phase count on display. For PHASE2 to
        /// PHASE6, value &gt;&gt; 4 indexes csPhase2To6.
        /// </summary>
        private int m_Phase1 = 0;
        private int m_Phase2 = 0;
        private int m_Phase3 = 0;
        private int m_Phase4 = 0;
        private int m_Phase5 = 0;
        private int m_Phase6 = 0;

        /// <summary>
        /// Set by getPhase: 0x00 when the SVID value reads as Auto and 0x02 otherwise.
        /// </summary>
        private int m_svid = 0x00;

        /// <summary>
        /// Display lists that buildTable fills once and getVolCount copies into the caller's list,
        /// with the same order as the positions the setters accept.
        /// </summary>
        private List<string> csFanThreshold = new List<string>();
        private List<string> csFanCtl = new List<string>();
        private List<string> csPhase1 = new List<string>();
        private List<string> csPhase2To6 = new List<string>();
        private List<string> csRatio = new List<string>();

        /// <summary>
        /// Only stored and returned here; runGPMode acts on GPMode values 0, 1 and 2.
        /// </summary>
        private int GPMode = 0;
        private int OCMode = 0;

        /// <summary>
        /// Byte lists filled by buildPhaseLimit and buildPhaseConfig. checkCPUAutoPhase and
        /// setPhase1 hand apsconfig to uP1618, so it is empty until buildPhaseConfig has run.
        /// </summary>
        private List<byte> apslimit = new List<byte>();
        private List<byte> apsconfig = new List<byte>();

        /// <summary>
        /// initFanLimit appends five entries of 1000, which makes indices 0 to 4 valid. Calling it
        /// again appends five more.
        /// </summary>
        private List<int> FanLimit = new List<int>();
        /// <summary>
        /// Filled by hw_getnDefaultValue in the constructor. The default fan methods read fixed
        /// indices up to 49, so the list must hold at least 50 entries.
        /// </summary>
        private List<int> DefaultValue = new List<int>();
        /// <summary>
        /// Scratch list that the GetCurrentCoreRatio and GetCurrentCoreFrequency fallbacks clear
        /// and refill from the turbo ratio limits.
        /// </summary>
        private List<int> TurboRatio = new List<int>();

        /// <summary>
        /// -1 means not set. runGPMode calls setVol(vttVol, vtt) only when both are non-negative.
        /// Mode 2 needs vtt of at least 1 because it applies the position below vtt.
        /// </summary>
        private int vtt = -1;
        private int vttVol = -1;

        private List<string> slTemp = new List<string>();
        /// <summary>
        /// Runs parallel to vt.Vol1: entry i is the SMBus code written together with Vol1[i],
        /// computed as 71 + i/10. Ten consecutive 0.001 V steps therefore share one code, and i =
        /// 800 (2.0 V) gives 151.
        /// </summary>
        private List<int> VCCINToSMBVal = new List<int>();
        /// <summary>
        /// Board ID and version, stored by setMBID and returned unchanged by getMBID and getMBVER.
        /// </summary>
        private int MBID = 0;
        private int MBVER = 0;
        private string bios = "";
        private string sMB = "";
        /// <summary>
        /// Set by DelayLoading from two mailbox replies and false until it runs.
        /// </summary>
        private bool bIOA = false;
        private bool bIOD = false;
        /// <summary>
        /// Order matters here. The services must exist before the HaswellCPU and DDRTIMING objects
        /// that receive them, and the CPU object must exist before the table build, whose ratio and
        /// FSB cases call it.
        /// </summary>
        public MS7885_3(string _sMB)
        {
            sMB = _sMB;

            Class_PELRAVELCommService = new CommandCenter.Class.Class_PELRAVELCommService("INTEL", "X99", 0, 0, 1, 0, 0, (int)DEVICE_SLAVE_ADDRESS.HW_MONITOR2, (int)DEVICE_SLAVE_ADDRESS.HW_MONITOR3, 8);
            Class_PELRAVELSuperIOService = new Class.Class_PELRAVELSuperIOService();
            Class_MSISMBService = new Class.Class_MSISMBService();
            Class_PELRAVELClockService = new Class.Class_PELRAVELClockService("ICCPROXY_9", "");
            Class_MSICPUService = new Class.Class_MSICPUService();
            Class_MSIBIOSDataService = new Class.Class_MSIBIOSDataService();
            Class_MSIDDRService = new Class.Class_MSIDDRService();
            this.CPU = new CommandCenter.CPU.Intel.HaswellCPU.HaswellCPU(Class_PELRAVELCommService, Class_MSICPUService);

            // Calling SystemInfor(CHIPSET) this early works because that case returns a constant
            // and does not read vt or any cached field.
            ddrtiming = new DDR.Timing.DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, SystemInfor((int)SYSTEMINFOR.CHIPSET), 8, false);
            uP1618 = new UPI.uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);
            pv3203 = new UPI.PV3203(Class_MSISMBService);

            int iStart = 0;
            int iCount = 61;
            // Logs the SYSTEMINFOR name for the index, then builds that item's table.
            Action<int> body = (i) =>
            {
                Class_LogMessage.WriteLog(String.Format("Motherboard-{0}", ((SYSTEMINFOR)i).ToString()));
                buildTable(i);
            };

            // Runs the body for every value from 0 to 60 (the upper bound is exclusive) on the
            // thread pool. Parallel.For returns only after all bodies finish, so the tables are
            // complete when the constructor continues, but the order in which they were built is
            // not fixed.
            System.Threading.Tasks.Parallel.For(iStart, iCount, body);

            // These reads come after the table build. The VOFFSET5 label that buildTable tests
            // therefore sees m_CPUName as it was before getCPUInfo_Name fills it.
            Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref DefaultValue);
            Class_MSICPUService.getCPUInfo_Name(ref m_CPU_ID, ref m_CPU_MARKET_NAME, ref m_CPUName);

            sCPU = "X99";
        }

        /// <summary>
        /// Work that is kept out of the constructor: it builds the DDR timing ranges and queries
        /// two mailbox flags. Each flag is read by writing a command to MSR 0x150 and then reading
        /// the same MSR back, so every read follows its own write.
        /// </summary>
        public override void DelayLoading()
        {
            ddrtiming.BuildTimingRange();
            Class_PELRAVELCommService.writeMSR(0x150, 0, 0x80000401);
            uint eax = 0;
            uint data = 0;
            eax = Class_PELRAVELCommService.readMSR(0x150, ref data);
            // True only when the reply shifted right by 10 equals exactly 1, meaning bit 10 is set
            // and no higher bit is. 0x400 and 0x7FF give true; 0xC00 gives 3 and so false.
            bIOA = (eax >> 10) == 0x01;
            Class_PELRAVELCommService.writeMSR(0x150, 0, 0x80000501);
            eax = 0;
            eax = Class_PELRAVELCommService.readMSR(0x150, ref data);
            bIOD = (eax >> 10) == 0x01;
        }

        /// <summary>
        /// Stores the ID and version that getMBID and getMBVER return. The version defaults to 1.
        /// </summary>
        public override void setMBID(int mbid,int mbver = 1)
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
        /// Appends five fixed bytes on every call, so calling it more than once grows the list
        /// instead of resetting it.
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
        /// Appends three fixed bytes on every call. Callers that need exactly these bytes must call
        /// it once.
        /// </summary>
        private void buildPhaseConfig()
        {
            apsconfig.Add(0x45);
            apsconfig.Add(0x23);
            apsconfig.Add(0x01);
        }

        /// <summary>
        /// Appends rather than replaces, so the indices accepted by getFanLimit and setFanLimit
        /// depend on how many times this has run.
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
        /// A fanid outside the entries added by initFanLimit throws ArgumentOutOfRangeException
        /// from the list indexer.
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
        /// Timing codes 0x51 and 0x00 are answered from the DDRTIMING ranges that DelayLoading
        /// builds. Every other code goes to Class_MSIDDRService.
        /// </summary>
        override public void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            if (Timing == 0x51 || Timing == 0x00)
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }

        /// <summary>
        /// Always read from the DDR service for the given channel, whatever the timing code.
        /// </summary>
        override public string GetTimingValue(int Timing, int Channel = 0)
        {
            string sValue = "";

            sValue = Class_MSIDDRService.GetValue(Timing, Channel);

            return sValue;
        }

        /// <summary>
        /// Changes the channel of the DDRTIMING object only. Class_MSIDDRService calls take their
        /// channel as an argument.
        /// </summary>
        override public void SetChannel(int iChannel)
        {
            ddrtiming.setchannel(iChannel);
        }

        override public void SetTimingValue(int Timing, int value, int Channel = 0)
        {
            Class_MSIDDRService.SetValue(Timing, value, Channel);
        }

        public override ExtensionMethods.MyExtensions.DDRData GetDDRData(byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }

        /// <summary>
        /// Reads one PCI config dword. Bits 8 to 11 choose the formula and bits 0 to 5 are the
        /// ratio, which is returned through ratio before any scaling.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            UInt32 msr = 0;
            msr = Class_PELRAVELCommService.readPCICFG(255, 1, 30, 0x98);
            // u is the 4-bit field at bits 8 to 11, so 0x0310 gives 3.
            uint u = (msr & 0x0F00) >> 8;
            msr &= 0x3F;

            ratio = msr;
            // When u is 0 the ratio is scaled by 1.3333: ratio 16 with blck 100 gives (16*13333 +
            // 5)*100/10000 = 2133.33, which Convert.ToUInt32 rounds to 2133. When u is nonzero the
            // result is ratio*blck, here 1600.
            if (u == 0)
                msr = System.Convert.ToUInt32(((msr * 13333) + 5) * blck / 10000);
            else
                msr = System.Convert.ToUInt32((msr * 10000) * blck / 10000);

            return (float)(msr);
        }

        /// <summary>
        /// Both factors are truncated to int before they are multiplied, so a clock of 100.8 and a
        /// multiplier of 35 give 3500. The multiplier is the cached value; the clock is read fresh.
        /// </summary>
        public override int getCPUCoreFreq()
        {
            int frequency = (int)getCPUClock() * (int)getCPUMutilper();
            return frequency;
        }


        public override float getCPUMutilper(bool bHWAction = false)
        {

            if (bHWAction)
            {
                m_CPUMutilper = Class_MSICPUService.getCPUMutilper();
            }

            return m_CPUMutilper;
        }

        /// <summary>
        /// getRingMutilper fills the same cache from a different service call.
        /// </summary>
        public override float getRingsetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_RingMutilper = Class_MSICPUService.GetRingsetMutilper();
            }
            return m_RingMutilper;
        }

        public override float getRingMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_RingMutilper = Class_MSICPUService.getRingMutilper();
            }
            return m_RingMutilper;
        }

        /// <summary>
        /// Sends command 0x80000110 through MSR 0x150 and keeps only the low byte of the reply as
        /// the GT multiplier.
        /// </summary>
        public override float getGTSetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                uint eax = 0;
                Class_PELRAVELCommService.writeMSR(0x150, 0, 0x80000110);
                uint data = 0;
                data = Class_PELRAVELCommService.readMSR(0x150, ref eax);
                m_GTMutilper = data & 0xFF;
            }
            return m_GTMutilper;
        }

        /// <summary>
        /// The defaults are fetched by string key. This class uses the keys GetCPUsetMutilper,
        /// GetRingsetMutilper, MailBoxData_CPURatio and Core{n}Raiolimit, so a renamed key changes
        /// what these methods return.
        /// </summary>
        public override float getDefaultCPUMutilper()
        {
            float ret = 0;
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref ret);
            return ret;
        }

        public override float getDefaultRingMutilper()
        {
            float ret = 0;
            Class_MSICPUService.GetDefaultValue("GetRingsetMutilper", ref ret);
            return ret;
        }

        public override float getCPUsetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_CPUMutilper = Class_MSICPUService.GetCPUsetMutilper();
            }
            return m_CPUMutilper;
        }

        public override float getDMailboxCPUMutilper()
        {
            float ret = 0;
            Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref ret);
            return ret;
        }

        /// <summary>
        /// Refreshes the cached core count as a side effect. It appends one default per core to
        /// value without clearing it first, so the caller must pass an empty list to get exactly
        /// one entry per core.
        /// </summary>
        public override void getDCPUlimit(ref List<float> value)
        {
            float ret = 0;
            int CoreNo = 0;
            int ThreadNo = 0;
            getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            for (int loopc = 0; loopc < CoreNo; loopc++)
            {
                // Keys are 1-based, so core 0 reads Core1Raiolimit.
                Class_MSICPUService.GetDefaultValue(String.Format("Core{0}Raiolimit", loopc + 1), ref ret);
                value.Add(ret);
            }
        }

        /// <summary>
        /// The only place m_CoreNo and m_ThreadNo are set. bHWAction is ignored and the service is
        /// always queried. Call this before getCoreTemperature, the turbo-ratio methods,
        /// setCoreCPUMutilper and setCPUlimit, because they pass m_CoreNo on.
        /// </summary>
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }

        /// <summary>
        /// Uses the cached core count, so it depends on an earlier getCPUCoreAndThreadNumber call.
        /// </summary>
        public override List<int> getCoreTemperature()
        {
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }

        /// <summary>
        /// The service fills the list through TurboRatioLimit and an int through coreTemp; that int
        /// is what this method returns, cast to uint. bIsP67 is not passed on.
        /// </summary>
        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            int coreTemp = 0;
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref coreTemp, ref TurboRatioLimit, bHWAction);
            return (uint)coreTemp;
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
        /// Falls back when the clock service returns no entries or a negative first entry. The
        /// fallback rereads the turbo ratio limits from hardware and copies at most the first 32 of
        /// them, so a 36-entry list gives 32 ratios and a 4-entry list gives 4.
        /// </summary>
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> rValue = new List<double>();

            rValue = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);

            // Only the first entry is tested; a valid first entry lets the list through even if a
            // later one is negative.
            if (rValue.Count == 0 || rValue[0] < 0)
            {
                rValue.Clear();

                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);

                if (TurboRatio.Count > 0) rValue.Add((double)TurboRatio[0]);
                if (TurboRatio.Count > 1) rValue.Add((double)TurboRatio[1]);
                if (TurboRatio.Count > 2) rValue.Add((double)TurboRatio[2]);
                if (TurboRatio.Count > 3) rValue.Add((double)TurboRatio[3]);
                if (TurboRatio.Count > 4) rValue.Add((double)TurboRatio[4]);
                if (TurboRatio.Count > 5) rValue.Add((double)TurboRatio[5]);
                if (TurboRatio.Count > 6) rValue.Add((double)TurboRatio[6]);
                if (TurboRatio.Count > 7) rValue.Add((double)TurboRatio[7]);
                if (TurboRatio.Count > 8) rValue.Add((double)TurboRatio[8]);
                if (TurboRatio.Count > 9) rValue.Add((double)TurboRatio[9]);
                if (TurboRatio.Count > 10) rValue.Add((double)TurboRatio[10]);
                if (TurboRatio.Count > 11) rValue.Add((double)TurboRatio[11]);
                if (TurboRatio.Count > 12) rValue.Add((double)TurboRatio[12]);
                if (TurboRatio.Count > 13) rValue.Add((double)TurboRatio[13]);
                if (TurboRatio.Count > 14) rValue.Add((double)TurboRatio[14]);
                if (TurboRatio.Count > 15) rValue.Add((double)TurboRatio[15]);
                if (TurboRatio.Count > 16) rValue.Add((double)TurboRatio[16]);
                if (TurboRatio.Count > 17) rValue.Add((double)TurboRatio[17]);
                if (TurboRatio.Count > 18) rValue.Add((double)TurboRatio[18]);
                if (TurboRatio.Count > 19) rValue.Add((double)TurboRatio[19]);
                if (TurboRatio.Count > 20) rValue.Add((double)TurboRatio[20]);
                if (TurboRatio.Count > 21) rValue.Add((double)TurboRatio[21]);
                if (TurboRatio.Count > 22) rValue.Add((double)TurboRatio[22]);
                if (TurboRatio.Count > 23) rValue.Add((double)TurboRatio[23]);
                if (TurboRatio.Count > 24) rValue.Add((double)TurboRatio[24]);
                if (TurboRatio.Count > 25) rValue.Add((double)TurboRatio[25]);
                if (TurboRatio.Count > 26) rValue.Add((double)TurboRatio[26]);
                if (TurboRatio.Count > 27) rValue.Add((double)TurboRatio[27]);
                if (TurboRatio.Count > 28) rValue.Add((double)TurboRatio[28]);
                if (TurboRatio.Count > 29) rValue.Add((double)TurboRatio[29]);
                if (TurboRatio.Count > 30) rValue.Add((double)TurboRatio[30]);
                if (TurboRatio.Count > 31) rValue.Add((double)TurboRatio[31]);
            }

            return rValue;
        }

        /// <summary>
        /// Uses the same fallback as GetCurrentCoreRatio, but multiplies each ratio by getCPUClock.
        /// That method ignores its flag, so the clock service is read once per entry: ratios 40 and
        /// 38 at clock 100 give 4000 and 3800.
        /// </summary>
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> rValue = new List<double>();

            rValue = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);

            if (rValue.Count == 0 || rValue[0] < 0)
            {
                rValue.Clear();

                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);

                if (TurboRatio.Count > 0) rValue.Add(TurboRatio[0] * getCPUClock(true));
                if (TurboRatio.Count > 1) rValue.Add(TurboRatio[1] * getCPUClock(false));
                if (TurboRatio.Count > 2) rValue.Add(TurboRatio[2] * getCPUClock(false));
                if (TurboRatio.Count > 3) rValue.Add(TurboRatio[3] * getCPUClock(false));
                if (TurboRatio.Count > 4) rValue.Add(TurboRatio[4] * getCPUClock(false));
                if (TurboRatio.Count > 5) rValue.Add(TurboRatio[5] * getCPUClock(false));
                if (TurboRatio.Count > 6) rValue.Add(TurboRatio[6] * getCPUClock(false));
                if (TurboRatio.Count > 7) rValue.Add(TurboRatio[7] * getCPUClock(false));
                if (TurboRatio.Count > 8) rValue.Add(TurboRatio[8] * getCPUClock(false));
                if (TurboRatio.Count > 9) rValue.Add(TurboRatio[9] * getCPUClock(false));
                if (TurboRatio.Count > 10) rValue.Add(TurboRatio[10] * getCPUClock(false));
                if (TurboRatio.Count > 11) rValue.Add(TurboRatio[11] * getCPUClock(false));
                if (TurboRatio.Count > 12) rValue.Add(TurboRatio[12] * getCPUClock(false));
                if (TurboRatio.Count > 13) rValue.Add(TurboRatio[13] * getCPUClock(false));
                if (TurboRatio.Count > 14) rValue.Add(TurboRatio[14] * getCPUClock(false));
                if (TurboRatio.Count > 15) rValue.Add(TurboRatio[15] * getCPUClock(false));
                if (TurboRatio.Count > 16) rValue.Add(TurboRatio[16] * getCPUClock(false));
                if (TurboRatio.Count > 17) rValue.Add(TurboRatio[17] * getCPUClock(false));
                if (TurboRatio.Count > 18) rValue.Add(TurboRatio[18] * getCPUClock(false));
                if (TurboRatio.Count > 19) rValue.Add(TurboRatio[19] * getCPUClock(false));
                if (TurboRatio.Count > 20) rValue.Add(TurboRatio[20] * getCPUClock(false));
                if (TurboRatio.Count > 21) rValue.Add(TurboRatio[21] * getCPUClock(false));
                if (TurboRatio.Count > 22) rValue.Add(TurboRatio[22] * getCPUClock(false));
                if (TurboRatio.Count > 23) rValue.Add(TurboRatio[23] * getCPUClock(false));
                if (TurboRatio.Count > 24) rValue.Add(TurboRatio[24] * getCPUClock(false));
                if (TurboRatio.Count > 25) rValue.Add(TurboRatio[25] * getCPUClock(false));
                if (TurboRatio.Count > 26) rValue.Add(TurboRatio[26] * getCPUClock(false));
                if (TurboRatio.Count > 27) rValue.Add(TurboRatio[27] * getCPUClock(false));
                if (TurboRatio.Count > 28) rValue.Add(TurboRatio[28] * getCPUClock(false));
                if (TurboRatio.Count > 29) rValue.Add(TurboRatio[29] * getCPUClock(false));
                if (TurboRatio.Count > 30) rValue.Add(TurboRatio[30] * getCPUClock(false));
                if (TurboRatio.Count > 31) rValue.Add(TurboRatio[31] * getCPUClock(false));
            }
            return rValue;
        }

        public override long checkOVSwitch()
        {
            return 0;
        }

        /// <summary>
        /// Always 0, so getVol's CPUCORE value is the offset from getVCoreOffset alone.
        /// </summary>
        public override long getVCoreVID()
        {
            return 0;
        }

        /// <summary>
        /// Reads mailbox 0x10 domain 0 and converts its 1/1024 V steps into table units. A raw 0
        /// returns -1, which getVol matches to the Auto entry. 0x400 (1024) gives (10000 + 5)/10 =
        /// 1000, times 100 = 100000 (1.0 V).
        /// </summary>
        public override long getVCoreOffset()
        {
            long value = 0x00;
            int data = 0;
            Class_MSICPUService.getMailBoxData(0x10, 0, ref data);
            // The clamp to 0x333..0x733 limits the result to 80000..180000: 819/1024*10000 = 7998,
            // and (7998 + 5)/10 = 800.
            value = (data) == 0 ? -1 : ((data < 0x333) ? 0x0333 : (((data > 0x733) ? 0x0733 : data)));
            if (value >= 0)
            {
                double v = System.Convert.ToDouble(value) / 1024;
                value = (int)((v * 10000 + 5) / 10);
            }
            return value >= 0 ? (value * 100) : value;
        }

        public override long getSVIDMaxVol()
        {
            return getSVIDOffset();
        }

        /// <summary>
        /// Uses the same conversion with mailbox 0x12 and no -1 case. A raw value below 0x04CD is
        /// replaced by 0x733 (180000), and values above 0x0C28 are capped: 0x04CD (1229) gives
        /// 120000 and 0x0C28 (3112) gives 303900.
        /// </summary>
        public override long getSVIDOffset()
        {
            long value = 0x00;
            int data = 0;
            Class_MSICPUService.getMailBoxData(0x12, 0, ref data);
            // Both results are multiples of 100 inside the Vol1 range, so getVol's nearest-entry
            // search lands exactly on them.
            value = (data) < 0x04CD ? 0x0733 : ((data > 0x0C28) ? 0x0C28 : data);
            double v = System.Convert.ToDouble(value) / 1024;
            value = (int)((v * 10000 + 5) / 10);

            return value * 100;
        }

        /// <summary>
        /// Uses the same conversion and clamp as getVCoreOffset, but for mailbox domain 2. That is
        /// the domain setRingVol writes through command 0x11.
        /// </summary>
        public override long getRingOffset()
        {
            long value = 0x00;
            int data = 0;
            Class_MSICPUService.getMailBoxData(0x10, 2, ref data);
            value = data == 0 ? -1 : (data < 0x333 ? 0x0333 : (data > 0x733 ? 0x0733 : data));
            if (value >= 0)
            {
                double v = System.Convert.ToDouble(value) / 1024;
                value = (int)((v * 10000 + 5) / 10);
            }
            return value >= 0 ? (value * 100) : value;
        }

        /// <summary>
        /// Uses the same conversion and clamp for mailbox domain 1. getVol and setVol use it for
        /// the DDRVREF5 item, together with setGTVol.
        /// </summary>
        public override long getGTOffset()
        {
            long value = 0x00;
            int data = 0;
            Class_MSICPUService.getMailBoxData(0x10, 1, ref data);

            value = data == 0 ? -1 : (data < 0x333 ? 0x0333 : (data > 0x733 ? 0x0733 : data));

            if (value >= 0)
            {
                double v = System.Convert.ToDouble(value) / 1024;
                value = (int)((v * 10000 + 5) / 10);
            }

            return value >= 0 ? (value * 100) : value;
        }

        /// <summary>
        /// No clamping here. Raw 51 gives 51/1024*10000 = 498.0, (498.0 + 5)/10 = 50, times 100 =
        /// 5000, and setVolOffset writes 5000 back as 51. The domain index follows the mapping in
        /// getVol.
        /// </summary>
        public override long getVolOffset(int Vol)
        {
            long value = 0x00;
            int data = 0;
            Class_MSICPUService.getMailBoxOffsetData(Vol, ref data);
            value = data;
            if (value >= 0)
            {
                double v = System.Convert.ToDouble(value) / 1024;
                value = (int)((v * 10000 + 5) / 10);
            }
            return value * 100;
        }

        public override long checkCPUOVSwitch()
        {
            return 0;
        }

        /// <summary>
        /// TEMP1 and TEMP2 refresh their caches from the super I/O only when bHWAction is true and
        /// the item is labelled. The other cases do not use the cache.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int temp = 0;

            switch ((SYSTEMINFOR)Temp)
            {
                case SYSTEMINFOR.TEMP1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.TEMP1) != "")
                        m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(0xF0);

                    temp = m_CPUTemp;
                    break;
                case SYSTEMINFOR.TEMP2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.TEMP2) != "")
                    {
                        int value = Class_PELRAVELSuperIOService.hw_GetnVolt(0x90);
                        // A reading of 255 or more counts as invalid, and the previous system
                        // temperature is kept.
                        m_SYSTemp = value < 255 ? value : m_SYSTemp;
                    }
                    temp = m_SYSTemp;
                    break;
                case SYSTEMINFOR.TEMP3:
                    temp = 0;
                    break;
                case SYSTEMINFOR.TEMP4:
                    // TEMP4 and TEMP5 ask the CPU service on every call, ignore bHWAction and
                    // cache nothing; TEMP3 is always 0.
                    temp = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case SYSTEMINFOR.TEMP5:
                    temp = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
            }
            return temp;
        }

        /// <summary>
        /// Rebuilds csItem with one display string per table entry, in table order, so a string's
        /// index is the position later passed to setVol and IsWarningLevel. The return value is the
        /// table count only for the numeric tables; the PLL override, fan threshold, phase and
        /// fan-control cases fill csItem but return 0.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int iCount = 0;
            string sSelect;

            switch ((SYSTEMINFOR)Vol)
            {
                case SYSTEMINFOR.GTCLOCK:
                    iCount = vt.GPURatio.Count();

                    for (int i = 0; i < iCount; i++)
                    {
                        sSelect = String.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, sSelect);
                    }
                    break;
                case SYSTEMINFOR.PLLOVERRIDE:
                    for (int i = 0; i < vt.PLLOverride.Count(); i++)
                    {
                        csItem.Insert(i, vt.PLLOverride[i]);
                    }
                    break;
                case SYSTEMINFOR.RINGCLOCK:
                    iCount = vt.RingRatio.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        if (vt.RingRatio[i] == -1)
                            sSelect = "Auto";
                        else
                            sSelect = String.Format("{0:0.0}", vt.RingRatio[i]);

                        csItem.Insert(i, sSelect);
                    }
                    break;
                case SYSTEMINFOR.CPURATIO:
                    iCount = vt.Multiplier.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sSelect = String.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, sSelect);
                    }
                    break;
                case SYSTEMINFOR.BCLOCK:
                    iCount = vt.FSB.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sSelect = String.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, sSelect);
                    }
                    break;
                case SYSTEMINFOR.VCCIO:
                    iCount = vt.Vol1.Count();

                    for (int i = 0; i < iCount; i++)
                    {
                        if (vt.Vol1[i] == -1)
                            sSelect = String.Format("Auto", vt.Vol1[i] / (double)VOLT_UNIT);
                        else
                            sSelect = String.Format("{0:0.0000}", vt.Vol1[i] / (double)VOLT_UNIT);

                        csItem.Insert(i, sSelect);
                    }

                    break;
                case SYSTEMINFOR.CPUCORE:
                    iCount = vt.Vol2.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            sSelect = String.Format("Auto", vt.Vol2[i] / (double)VOLT_UNIT);
                        else
                            sSelect = String.Format("{0:0.0000}", vt.Vol2[i] / (double)VOLT_UNIT);

                        csItem.Insert(i, sSelect);
                    }
                    break;
                case SYSTEMINFOR.RINGVOLTAGE:
                    iCount = vt.Vol3.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        if (vt.Vol3[i] == -1)
                            sSelect = String.Format("Auto", vt.Vol3[i] / (double)VOLT_UNIT);
                        else
                            sSelect = String.Format("{0:0.0000}", vt.Vol3[i] / (double)VOLT_UNIT);

                        csItem.Insert(i, sSelect);
                    }
                    break;
                case SYSTEMINFOR.VTT:
                    iCount = vt.Vol4.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sSelect = String.Format("{0:0.0000}", vt.Vol4[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sSelect);
                    }

                    break;
                case SYSTEMINFOR.VCC:
                    iCount = vt.Vol5.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sSelect = String.Format("{0:0.0000}", vt.Vol5[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sSelect);
                    }
                    break;
                case SYSTEMINFOR.VTTDDR:
                    iCount = vt.Vol6.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sSelect = String.Format("{0:0.0000}", vt.Vol6[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sSelect);
                    }
                    break;
                case SYSTEMINFOR.DDRVREF1:
                    iCount = vt.DDRRef.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sSelect = String.Format("{0:0.0000}", vt.DDRRef[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sSelect);
                    }
                    break;
                case SYSTEMINFOR.DDRVREF2:
                    iCount = vt.DDRRef2.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sSelect = String.Format("{0:0.0000}", vt.DDRRef2[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sSelect);
                    }
                    break;
                case SYSTEMINFOR.DDRVREF3:
                    iCount = vt.DDRRef3.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sSelect = String.Format("{0:0.0000}", vt.DDRRef3[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sSelect);
                    }
                    break;
                case SYSTEMINFOR.DDRVREF4:
                    iCount = vt.DDRRef4.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sSelect = String.Format("{0:0.0000}", vt.DDRRef4[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sSelect);
                    }
                    break;
                case SYSTEMINFOR.DDRVREF5:
                    iCount = vt.DDRRef5.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            sSelect = String.Format("Auto", vt.DDRRef5[i] / (double)VOLT_UNIT);
                        else
                            sSelect = String.Format("{0:0.0000}", vt.DDRRef5[i] / (double)VOLT_UNIT);

                        csItem.Insert(i, sSelect);
                    }
                    break;
                case SYSTEMINFOR.DDRVREF6:
                    iCount = vt.DDRRef6.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sSelect = String.Format("{0:0.0000}", vt.DDRRef6[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sSelect);
                    }
                    break;
                case SYSTEMINFOR.DDRVREF7:
                    iCount = vt.DDRRef7.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sSelect = String.Format("{0:0.0000}", vt.DDRRef7[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sSelect);
                    }
                    break;
                case SYSTEMINFOR.VOFFSET1:
                case SYSTEMINFOR.VOFFSET2:
                case SYSTEMINFOR.VOFFSET3:
                case SYSTEMINFOR.VOFFSET4:
                case SYSTEMINFOR.VOFFSET5:
                case SYSTEMINFOR.VOFFSET6:
                    // All six offset items list VolOffset1. Every offset table that gets built
                    // holds 0 to 99000 in steps of 100, so the strings match whichever table
                    // setVol indexes.
                    iCount = vt.VolOffset1.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sSelect = String.Format("{0:0.0000}", vt.VolOffset1[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sSelect);
                    }
                    break;
                case SYSTEMINFOR.FAN1THRESHOLD:
                    for (int i = 0; i < csFanThreshold.Count(); i++)
                        csItem.Insert(i, csFanThreshold[i]);
                    break;
                case SYSTEMINFOR.PHASE1:
                    for (int i = 0; i < csPhase1.Count(); i++)
                        csItem.Insert(i, csPhase1[i]);

                    break;
                case SYSTEMINFOR.PHASE2:
                case SYSTEMINFOR.PHASE3:
                case SYSTEMINFOR.PHASE4:
                case SYSTEMINFOR.PHASE5:
                case SYSTEMINFOR.PHASE6:
                    for (int i = 0; i < csPhase2To6.Count(); i++)
                        csItem.Insert(i, csPhase2To6[i]);

                    break;
                case SYSTEMINFOR.SYSFAN1:
                case SYSTEMINFOR.SYSFAN2:
                case SYSTEMINFOR.SYSFAN3:
                case SYSTEMINFOR.SYSFAN4:
                case SYSTEMINFOR.SYSFAN5:
                case SYSTEMINFOR.PUMP_FAN5:
                    for (int i = 0; i < csFanCtl.Count(); i++)
                        csItem.Insert(i, csFanCtl[i]);

                    break;
            }

            return iCount;
        }

        /// <summary>
        /// bHWAction is ignored; every call reads the clock service.
        /// </summary>
        public override double getCPUClock(bool bHWAction = false)
        {
            double iMBCLOCK = 0;
            iMBCLOCK = Class_PELRAVELClockService.GetClockValue();

            return iMBCLOCK;
        }

        /// <summary>
        /// Passes fsb to the clock service with an empty second argument. The method returns false
        /// whatever SetClockValue does.
        /// </summary>
        public override bool setCPUClock(double fsb, string blck = "")
        {
            Class_PELRAVELClockService.SetClockValue(fsb, "");

            return false;
        }

        public override void setCPUMutilper(float value, bool SetByBios=false)
        {
            Class_MSICPUService.setCPUMutilper(value, SetByBios);
        }

        public override void setRingMutilper(float value)
        {
            Class_MSICPUService.setRingMutilper(value);
        }

        public override void setCoreCPUMutilper(List<float> ratio)
        {
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }

        /// <summary>
        /// Reads the current mailbox data with command 0x80000010 and writes it back with command
        /// 0x80000011. The read comes first so that only the low byte changes.
        /// </summary>
        public override void setCPUMutilperMailbox(float value)
        {
            uint eax = 0;
            Class_PELRAVELCommService.writeMSR(0x150, 0, 0x80000010);
            uint data = 0;
            data = Class_PELRAVELCommService.readMSR(0x150, ref eax);
            // Clears bits 0 to 7 and keeps the upper 24 bits as read, so 0x00001F2C is written
            // back as 0x00001F00.
            data &= Convert.ToUInt32(0xFFFFFF00);
            Class_PELRAVELCommService.writeMSR(0x150, data, 0x80000011);
        }

        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }

        /// <summary>
        /// Skipped while bsetFanControl is set, so a fan write in progress does not interleave with
        /// a speed read; the cached value is returned instead. Availability is checked against the
        /// SYSFAN1 label, which SystemInfor names CPU Fan 1.
        /// </summary>
        public override int getCPUFan(bool bHWAction = false)
        {
            int fspeed = 0;
            if(!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSFAN1) != "")
                {

                    fspeed = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC2);
                    // A reading of 0x4444 or more is discarded and the previous speed kept.
                    if (fspeed < 0x4444)
                        m_CPUFan = fspeed;
                }
            }
            return m_CPUFan;
        }

        /// <summary>
        /// Uses the SYSFAN2 label and register 0xC0, with the same write guard and filter as
        /// getCPUFan.
        /// </summary>
        public override int getCPUFan2(bool bHWAction = false)
        {
            int fspeed = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && (SystemInfor((int)SYSTEMINFOR.SYSFAN2) != ""))
                {
                    fspeed = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
                    if (fspeed < 0x4444)
                        m_CPUFan2 = fspeed;
                }
            }
            return m_CPUFan2;
        }

        /// <summary>
        /// The SYS fan getters are two items behind the SYSTEMINFOR names: getSYSFan1 checks
        /// SYSFAN3 (System Fan 1) and reads register 0xC4. getSYSFan2 and getSYSFan3 follow the
        /// same pattern with 0xC6 and 0xC8.
        /// </summary>
        public override int getSYSFan1(bool bHWAction = false)
        {
            int fspeed = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && (SystemInfor((int)SYSTEMINFOR.SYSFAN3) != ""))
                {

                    fspeed = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC4);
                    if (fspeed < 0x4444)
                        m_SYSFan1 = fspeed;
                }
            }
            return m_SYSFan1;
        }

        public override int getSYSFan2(bool bHWAction = false)
        {
            int fspeed = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && (SystemInfor((int)SYSTEMINFOR.SYSFAN4) != ""))
                {

                    fspeed = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC6);
                    if (fspeed < 0x4444)
                        m_SYSFan2 = fspeed;
                }
            }
            return m_SYSFan2;
        }

        public override int getSYSFan3(bool bHWAction = false)
        {
            int fspeed = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && (SystemInfor((int)SYSTEMINFOR.SYSFAN5) != ""))
                {

                    fspeed = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC8);
                    if (fspeed < 0x4444)
                        m_SYSFan3 = fspeed;
                }
            }
            return m_SYSFan3;
        }

        /// <summary>
        /// This getter is not held off by bsetFanControl and filters when returning rather than
        /// when reading. The raw value is stored, and anything above 0x4444 comes back as 0.
        /// SystemInfor has no label for PUMP_FAN5, so the hardware read is skipped.
        /// </summary>
        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction && (SystemInfor((int)SYSTEMINFOR.PUMP_FAN5) != ""))
            {
                m_SYSFan4 = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
            }
            return m_SYSFan4 > 0x4444 ? 0 : m_SYSFan4;
        }

        /// <summary>
        /// Resets the cache and returns 0 on every call.
        /// </summary>
        public override int getSYSFan5(bool bHWAction = false)
        {
            return m_SYSFan5 = 0;
        }

        /// <summary>
        /// Returns the chosen item's value divided by VOLT_UNIT and reports the matching table
        /// index through pos1. pos1 is 0 when the item was not reread and -1 when an exact lookup
        /// finds nothing. Items are reread only when bHWAction is true and SystemInfor labels them;
        /// otherwise the cached m_ value is returned.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float fvol = 0;
            pos1 = 0;
            Byte current = 0;
            switch ((SYSTEMINFOR)Vol)
            {
                // GPU frequency is a value read from mapped memory times half the clock.
                // Multiplying by VOLT_UNIT cancels the final division, so data 22 at clock 100
                // returns 22*50 = 1100.
                case SYSTEMINFOR.GT:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.GT) != ""))
                    {
                        int data = 0;
                        data = Class_PELRAVELCommService.readMemory(0xFED15949);
                        // A clock reading of 0 is replaced by 100. Otherwise the clock is read a
                        // second time for the value actually used.
                        double clock = getCPUClock(true) == 0 ? 100 : getCPUClock();
                        m_GPUFrequency = data * (float)(clock / 2) * VOLT_UNIT;
                    }
                    fvol = m_GPUFrequency;
                    break;
                case SYSTEMINFOR.GTCLOCK: //0x00
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.GT) != ""))
                    {
                        int data = 0;
                        data = Class_PELRAVELCommService.readMemory(0xFED15949);
                        pos1 = vt.GPURatio.IndexOf(data);
                    }
                    // For ratio items the index is the result. fvol only carries pos1, and it
                    // comes out of the final division as pos1/100000.
                    fvol = pos1;
                    break;
                case SYSTEMINFOR.RINGCLOCK:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RINGCLOCK) != "")
                    {
                        float data = getRingsetMutilper(true);
                        // Set multipliers of 0 and 80 both map to the ring table's -1 (Auto)
                        // entry.
                        float d = (data == 0 || data == 80 ) ? -1 : data;
                        pos1 = vt.RingRatio.IndexOf(d);
                    }
                    fvol = pos1;
                    break;
                case SYSTEMINFOR.VCCIO: //0x07
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.VCCIO) != ""))
                    {
                        m_Vol1 = getSVIDOffset();
                        // getSVIDOffset already returns a multiple of 100 between 120000 and
                        // 303900, so the nearest-entry search returns that exact value: 120000 is
                        // index 0 and 200000 is index 800.
                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                        if (pos1 >= 0 && (pos1 < vt.Vol1.Count)) m_Vol1 = vt.Vol1[pos1];
                    }
                    fvol = m_Vol1;
                    break;
                case SYSTEMINFOR.CPUCORE: //0x08
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.CPUCORE) != ""))
                    {
                        // getVCoreVID is always 0, so this is the offset alone. -1 (unset) is
                        // nearest to the -1 Auto entry at index 0, and 100000 is index 201.
                        m_Vol2 = getVCoreVID() + getVCoreOffset();
                        pos1 = vt.Vol2.IndexOf(vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First());
                        if (pos1 >= 0 && (pos1 < vt.Vol2.Count)) m_Vol2 = vt.Vol2[pos1];
                    }
                    fvol = m_Vol2;
                    break;
                case SYSTEMINFOR.RINGVOLTAGE: //0x09
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.RINGVOLTAGE) != ""))
                    {
                        m_Vol3 = getRingOffset();
                        
                        pos1 = vt.Vol3.IndexOf(vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, p)).First());
                        if (pos1 >= 0 && (pos1 < vt.Vol3.Count)) m_Vol3 = vt.Vol3[pos1];
                    }
                    fvol = m_Vol3;
                    break;
                case SYSTEMINFOR.VTT: //0x0A
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.VTT) != ""))
                    {
                        // Turns the register byte into a position by searching Vol4ToSMBVal, which
                        // lists codes in the same order as vt.Vol4. Code 0 is index 35 (105000)
                        // and code 163 is index 0 (70000). An unknown code leaves pos1 at -1 and
                        // keeps the cache.
                        current = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x03));
                        pos1 = vt.Vol4ToSMBVal.IndexOf(current);
                        if (pos1 >= 0 && (pos1 < vt.Vol4.Count())) m_Vol4 = vt.Vol4[pos1];
                    }
                    fvol = m_Vol4;
                    break;
                case SYSTEMINFOR.VCC: //0x0B
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.VCC) != ""))
                    {
                        // Times 100 gives table units, so a register value of 1200 becomes 120000.
                        // The nearest 1000-step entry is then chosen, here index 60. setVol writes
                        // the inverse, table value / 100.
                        m_Vol5 = pv3203.getVolReg(66) * 100;
                        m_Vol5 = vt.Vol5.OrderBy(p => GetVoltageDiscount(m_Vol5, p)).First();
                        pos1 = vt.Vol5.IndexOf(m_Vol5);
                    }

                    fvol = m_Vol5;
                    break;
                case SYSTEMINFOR.VTTDDR: //0x0C
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.VTTDDR) != ""))
                    {
                        // Register 68 uses the same scaling and snapping as register 66 in the VCC
                        // case, against the Vol6 table.
                        m_Vol6 = pv3203.getVolReg(68) * 100;
                        m_Vol6 = vt.Vol6.OrderBy(p => GetVoltageDiscount(m_Vol6, p)).First();
                        pos1 = vt.Vol6.IndexOf(m_Vol6);
                    }

                    fvol = m_Vol6;
                    break;
                case SYSTEMINFOR.DDRVREF1: //0x0E
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.DDRVREF1) != ""))
                    {
                        // In DDRRefToSMBVal, code 0 maps to index 126 (250000) and code 254 to
                        // index 0 (124000).
                        current = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 0x01));
                        pos1 = vt.DDRRefToSMBVal.IndexOf(current);
                        if (pos1 >= 0 && (pos1 < vt.DDRRef.Count())) m_RefVol1 = vt.DDRRef[pos1];
                    }
                    fvol = m_RefVol1;
                    break;
                case SYSTEMINFOR.DDRVREF2: //0x0F
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.DDRVREF2) != ""))
                    {
                        current = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x01));
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(current);
                        if (pos1 >= 0 && (pos1 < vt.DDRRef2.Count())) m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    fvol = m_RefVol2;
                    break;
                case SYSTEMINFOR.DDRVREF3: //0x10
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.DDRVREF3) != ""))
                    {
                        // In this table, codes 96 down to 0 come first, so code 0 is index 96
                        // (60000) and code 129 is index 97 (60500).
                        current = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 0x02));
                        pos1 = vt.DDRRef3ToSMBVal.IndexOf(current);
                        if (pos1 >= 0 && (pos1 < vt.DDRRef3.Count())) m_RefVol3 = vt.DDRRef3[pos1];
                    }
                    fvol = m_RefVol3;
                    break;
                case SYSTEMINFOR.DDRVREF4: //0x11
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.DDRVREF4) != ""))
                    {
                        current = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x02));
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(current);
                        if (pos1 >= 0 && (pos1 < vt.DDRRef4.Count())) m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    fvol = m_RefVol4;
                    break;
                case SYSTEMINFOR.DDRVREF5: //0x12
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.DDRVREF5) != ""))
                    {
                        // Read through the GT mailbox domain. A raw 0 gives -1, which matches the
                        // Auto entry at index 0.
                        m_RefVol5 = getGTOffset(); 
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && (pos1 < vt.DDRRef5.Count())) m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    fvol = m_RefVol5;
                    break;
                case SYSTEMINFOR.DDRVREF6: //0x13
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.DDRVREF6) != ""))
                    {
                        // Code 0 is index 35 (105000) in DDRRef6ToSMBVal.
                        current = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x01));
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(current);
                        if (pos1 >= 0 && (pos1 < vt.DDRRef6.Count())) m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    fvol = m_RefVol6;
                    break;
                case SYSTEMINFOR.DDRVREF7: //0x14
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.DDRVREF7) != ""))
                    {
                        // Code 0 is index 70 (150000) in DDRRef7ToSMBVal.
                        current = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x02));
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(current);
                        if (pos1 >= 0 && (pos1 < vt.DDRRef7.Count())) m_RefVol7 = vt.DDRRef7[pos1];
                    }

                    fvol = m_RefVol7;
                    break;
                // The offset items map to mailbox domains 0, 2, 1, 3, 4 and 5 in order. setVol
                // uses the same mapping, so the two switches must change together.
                case SYSTEMINFOR.VOFFSET1:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.VOFFSET1) != ""))
                    {
                        m_VolOffset1 = getVolOffset(0); 
                        // Exact lookup: 5000 gives index 50, while a value that is not a multiple
                        // of 100 between 0 and 99000 gives -1.
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    fvol = m_VolOffset1;
                    break;
                case SYSTEMINFOR.VOFFSET2:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.VOFFSET2) != ""))
                    {
                        m_VolOffset2 = getVolOffset(2); 
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    fvol = m_VolOffset2;
                    break;
                case SYSTEMINFOR.VOFFSET3:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.VOFFSET3) != ""))
                    {
                        m_VolOffset3 = getVolOffset(1); 
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    fvol = m_VolOffset3;
                    break;
                case SYSTEMINFOR.VOFFSET4:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.VOFFSET4) != ""))
                    {
                        m_VolOffset4 = getVolOffset(3); 
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    fvol = m_VolOffset4;
                    break;
                case SYSTEMINFOR.VOFFSET5:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.VOFFSET5) != ""))
                    {
                        m_VolOffset5 = getVolOffset(4); 
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    fvol = m_VolOffset5;
                    break;
                case SYSTEMINFOR.VOFFSET6:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.VOFFSET6) != ""))
                    {
                        m_VolOffset6 = getVolOffset(5); 
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    fvol = m_VolOffset6;
                    break;
                case SYSTEMINFOR.SENSORVOL1: //0x27
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.SENSORVOL1) != ""))
                    {
                        // A raw 900 becomes 1800 here, and 1800*100/100000 returns 1.8.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                    }
                    fvol = m_HWVol1 * 100;
                    break;
                case SYSTEMINFOR.SENSORVOL2: //0x28
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.SENSORVOL2) != ""))
                    {
                        int i = 0;
                        // Retries while the reading is 0 or negative, with at most seven reads
                        // because the break comes after the read at i = 6. A reading that stays
                        // non-positive is kept as it is.
                        do 
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5) break; 
                            i++; 
                        } while (m_HWVol2 <= 0); 
                    }
                    fvol = m_HWVol2 * 100;
                    break;
                case SYSTEMINFOR.SENSORVOL3: //0x29
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.SENSORVOL3) != ""))
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                            if (i > 5) break;
                            i++;
                        } while (m_HWVol3 <= 0);
                    }
                    fvol = m_HWVol3 * 100;
                    break;
                case SYSTEMINFOR.SENSORVOL4: //0x2A
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.SENSORVOL4) != ""))
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C) * 2;
                            if (i > 5) break;
                            i++;
                        } while (m_HWVol4 <= 0);
                    }
                    fvol = m_HWVol4 * 100;
                    break;
                case SYSTEMINFOR.SENSORVOL5: //0x2B
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.SENSORVOL5) != ""))
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B) * 2;
                            if (i > 5) break;
                            i++;
                        } while (m_HWVol5 <= 0);
                    }
                    fvol = m_HWVol5 * 100;
                    break;
                case SYSTEMINFOR.SENSORVOL6: //0x2C
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.SENSORVOL6) != ""))
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x85) * 2;
                            if (i > 5) break;
                            i++;
                        } while (m_HWVol6 <= 0);
                    }
                    fvol = m_HWVol6 * 100;
                    break;
                case SYSTEMINFOR.SENSORVOL7: //0x2D
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.SENSORVOL7) != ""))
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5) break;
                            i++;
                        } while (m_HWVol7 <= 0);
                    }
                    // Multiplied by VOLT_UNIT instead of 100, so this item returns the raw reading
                    // unchanged.
                    fvol = m_HWVol7 * VOLT_UNIT;
                    break;
            }

            // One division covers every case. Each case scales its cache so that this division
            // gives volts, or the raw value for GT and SENSORVOL7.
            return fvol / VOLT_UNIT;
        }

        /// <summary>
        /// Returns the table index of each item's default, or -1 when the item has no default or
        /// the value is not in its table. Defaults are either fixed voltages or, for SMBus-coded
        /// items, the position of register code 0.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double pos = -1;
            switch ((SYSTEMINFOR)Vol)
            {
                case SYSTEMINFOR.RINGCLOCK:
                    float iRingSetMultiplier = 0;
                    iRingSetMultiplier = getDefaultRingMutilper();
                    // A default ring multiplier of 0 or 80 selects index 0, the Auto entry.
                    if ((Int32)iRingSetMultiplier == 0 || (Int32)iRingSetMultiplier == 80)
                    {
                        pos = 0;
                    }
                    else
                    {
                        pos = vt.RingRatio.IndexOf((Int32)iRingSetMultiplier);
                    }
                    break;
                case SYSTEMINFOR.CPURATIO:
                    Int32 minRatio = 0;
                    Int32 maxRatio = 0;
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref minRatio, ref maxRatio);
                    // The minimum non-turbo ratio is the default selection; maxRatio is fetched
                    // but not used.
                    pos = vt.Multiplier.IndexOf(minRatio);
                    break;
                case SYSTEMINFOR.GTCLOCK:
                    if(SystemInfor((int)SYSTEMINFOR.GT) != "")
                    {
                        int cpu = 0;
                        // Reads a different memory address from the one getVol uses for the
                        // current GT ratio.
                        cpu = Class_PELRAVELCommService.readMemory(0xFED15998);
                        pos = System.Convert.ToDouble(vt.GPURatio.IndexOf(cpu));
                    }
                    break;
                case SYSTEMINFOR.VCCIO:
                    // Vol1 has no Auto entry, so 180000 is looked up directly: (180000 -
                    // 120000)/100 = 600.
                    long ccore = 180000;
                    if (vt.Vol1[0] < 0) ccore = -1;
                    pos = vt.Vol1.IndexOf(ccore);
                    break;
                case SYSTEMINFOR.CPUCORE:
                    long ccore1 = 120000;
                    // A built Vol2 starts with -1, so the default becomes the Auto entry at index
                    // 0. The 120000 applies only when the first entry is not negative; the same
                    // pattern repeats for ring, VCC, VTTDDR and DDRVREF5.
                    if (vt.Vol2[0] < 0) ccore1 = -1;
                    pos = vt.Vol2.IndexOf(ccore1);
                    break;
                case SYSTEMINFOR.RINGVOLTAGE:
                    long ccore2 = 120000;
                    if (vt.Vol3[0] < 0) ccore2 = -1;
                    pos = vt.Vol3.IndexOf(ccore2);
                    break;
                case SYSTEMINFOR.VTT:
                    // Register code 0 sits at index 35, which is 105000.
                    pos = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case SYSTEMINFOR.VCC:
                    long ccore3 = 120000;
                    // Vol5 starts at 60000, so 120000 is index 60. VTTDDR gives the same index.
                    if (vt.Vol5[0] < 0) ccore3 = -1;
                    pos = vt.Vol5.IndexOf(ccore3);
                    break;
                case SYSTEMINFOR.VTTDDR:
                    long ccore4 = 120000;
                    if (vt.Vol6[0] < 0) ccore4 = -1;
                    pos = vt.Vol6.IndexOf(ccore4);
                    break;
                case SYSTEMINFOR.DDRVREF1:
                    // Code 0 is index 126 (250000); DDRVREF2 is built the same way.
                    pos = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case SYSTEMINFOR.DDRVREF2:
                    pos = vt.DDRRef2ToSMBVal.IndexOf(0);
                    break;
                case SYSTEMINFOR.DDRVREF3:
                    // Code 0 is index 96 (60000); DDRVREF4 is built the same way.
                    pos = vt.DDRRef3ToSMBVal.IndexOf(0);
                    break;
                case SYSTEMINFOR.DDRVREF4:
                    pos = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case SYSTEMINFOR.DDRVREF5:
                    long ccore5 = 100000;
                    if (vt.DDRRef5[0] < 0) ccore5 = -1;
                    pos = vt.DDRRef5.IndexOf(ccore5);
                    break;
                case SYSTEMINFOR.DDRVREF6:
                    // Code 0 is index 35 (105000).
                    pos = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case SYSTEMINFOR.DDRVREF7:
                    // Code 0 is index 70 (150000).
                    pos = vt.DDRRef7ToSMBVal.IndexOf(0);
                    break;
                case SYSTEMINFOR.VOFFSET1:
                case SYSTEMINFOR.VOFFSET2:
                case SYSTEMINFOR.VOFFSET3:
                case SYSTEMINFOR.VOFFSET4:
                case SYSTEMINFOR.VOFFSET5:
                case SYSTEMINFOR.VOFFSET6:
                    // A zero offset, index 0, is the default for all six offset items.
                    pos = vt.VolOffset2.IndexOf(0);
                    break;
                default:
                    break;
            }
            return pos;
        }

        /// <summary>
        /// True when the entry at pos reaches the item's _Upper threshold. pos must be a valid
        /// index into that item's table, or the list indexer throws.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bWarning = false;

            switch ((SYSTEMINFOR)Vtype)
            {
                case SYSTEMINFOR.BCLOCK:
                    // The base clock is the only item with a lower bound, and both comparisons are
                    // strict, so 97 and 103 themselves are not flagged.
                    if (vt.FSB[pos] > (int)(VOLTAGE_THRESHOLD.FSB_Upper) || vt.FSB[pos] < (int)(VOLTAGE_THRESHOLD.FSB_Lower))
                        bWarning = true;
                    break;
                case SYSTEMINFOR.VCCIO:
                    if(vt.Vol1[pos] >= (Int32)(VOLTAGE_THRESHOLD.Vol1_Upper))
                        bWarning = true;
                    break;
                case SYSTEMINFOR.CPUCORE:
                    // Index 501 is 130000 and is flagged; index 500 is 129900 and is not.
                    if (vt.Vol2[pos] >= (Int32)(VOLTAGE_THRESHOLD.Vol2_Upper))
                        bWarning = true;
                    break;
                case SYSTEMINFOR.RINGVOLTAGE:
                    if (vt.Vol3[pos] >= (Int32)(VOLTAGE_THRESHOLD.Vol3_Upper))
                        bWarning = true;
                    break;
                case SYSTEMINFOR.VTT:
                    if (vt.Vol4[pos] >= (Int32)(VOLTAGE_THRESHOLD.Vol4_Upper))
                        bWarning = true;
                    break;
                case SYSTEMINFOR.VCC:
                    if (vt.Vol5[pos] >= (Int32)(VOLTAGE_THRESHOLD.Vol5_Upper))
                        bWarning = true;
                    break;
                case SYSTEMINFOR.VTTDDR:
                    if (vt.Vol6[pos] >= (Int32)(VOLTAGE_THRESHOLD.Vol6_Upper))
                        bWarning = true;
                    break;
                case SYSTEMINFOR.DDRVREF1:
                    if (vt.DDRRef[pos] >= (Int32)(VOLTAGE_THRESHOLD.RefVol_Upper))
                        bWarning = true;
                    break;
                case SYSTEMINFOR.DDRVREF2:
                    if (vt.DDRRef2[pos] >= (Int32)(VOLTAGE_THRESHOLD.RefVol2_Upper))
                        bWarning = true;
                    break;
                case SYSTEMINFOR.DDRVREF3:
                    if (vt.DDRRef3[pos] >= (Int32)(VOLTAGE_THRESHOLD.RefVol3_Upper))
                        bWarning = true;
                    break;
                case SYSTEMINFOR.DDRVREF4:
                    if (vt.DDRRef4[pos] >= (Int32)(VOLTAGE_THRESHOLD.RefVol4_Upper))
                        bWarning = true;
                    break;
                case SYSTEMINFOR.DDRVREF5:
                    if (vt.DDRRef5[pos] >= (Int32)(VOLTAGE_THRESHOLD.RefVol5_Upper))
                        bWarning = true;
                    break;
                case SYSTEMINFOR.DDRVREF6:
                    if (vt.DDRRef6[pos] >= (Int32)(VOLTAGE_THRESHOLD.RefVol6_Upper))
                        bWarning = true;
                    break;
                case SYSTEMINFOR.DDRVREF7:
                    if (vt.DDRRef7[pos] >= (Int32)(VOLTAGE_THRESHOLD.RefVol7_Upper))
                        bWarning = true;
                    break;
                // The offset items share tables in pairs. VOFFSET1 and VOFFSET2 are judged on
                // VolOffset2 against 5000 (index 50), and VOFFSET4 to VOFFSET6 on VolOffset4
                // against 20000 (index 200).
                case SYSTEMINFOR.VOFFSET1:
                case SYSTEMINFOR.VOFFSET2:
                    if (vt.VolOffset2[pos] >= (Int32)(VOLTAGE_THRESHOLD.VolOffset2_Upper))
                        bWarning = true;
                    break;
                case SYSTEMINFOR.VOFFSET3:
                    if (vt.VolOffset3[pos] >= (Int32)(VOLTAGE_THRESHOLD.VolOffset3_Upper))
                        bWarning = true;
                    break;
                case SYSTEMINFOR.VOFFSET4:
                case SYSTEMINFOR.VOFFSET5:
                case SYSTEMINFOR.VOFFSET6:
                    if (vt.VolOffset4[pos] >= (Int32)(VOLTAGE_THRESHOLD.VolOffset4_Upper))
                        bWarning = true;
                    break;
            }
            return bWarning;
        }

        /// <summary>
        /// Reports the index range a caller can treat as normal. minIndex is 0 for every voltage
        /// item, and maxIndex is the entry nearest the _Upper threshold. When the lookup fails,
        /// voltage items fall back to 0 and offset items to the last index.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string v;
            switch ((SYSTEMINFOR)Vtype)
            {
                case SYSTEMINFOR.BCLOCK:
                    // Exact matches of 97 and 103 in vt.FSB. When a value is missing, the bound
                    // falls back to 0 or the last index.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case SYSTEMINFOR.VCCIO:
                    // The nearest value goes through a string and a double back to an int before
                    // IndexOf, which gives the same whole number for these integer tables. 230000
                    // is index 1100.
                    v = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    int vol1B = (int)(Convert.ToDouble(v));
                    if (vt.Vol1.IndexOf(vol1B) > -1) maxIndex = vt.Vol1.IndexOf(vol1B);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.CPUCORE:
                    // 130000 is index 501, after the Auto entry.
                    v = vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First().ToString();
                    int vol2B = (int)(Convert.ToDouble(v));
                    if (vt.Vol2.IndexOf(vol2B) > -1) maxIndex = vt.Vol2.IndexOf(vol2B);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.RINGVOLTAGE:
                    // 120000 is index 401.
                    v = vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First().ToString();
                    int vol3B = (int)(Convert.ToDouble(v));
                    if (vt.Vol3.IndexOf(vol3B) > -1) maxIndex = vt.Vol3.IndexOf(vol3B);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.VTT:
                    // 130000 lies in the second segment, so the index is 35 + 25 = 60.
                    v = vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First().ToString();
                    int vol4B = (int)(Convert.ToDouble(v));
                    if (vt.Vol4.IndexOf(vol4B) > -1) maxIndex = vt.Vol4.IndexOf(vol4B);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.VCC:
                    // 180000 is index 120. VTTDDR uses the same table shape and gives the same
                    // index.
                    v = vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First().ToString();
                    int vol5B = (int)(Convert.ToDouble(v));
                    if (vt.Vol5.IndexOf(vol5B) > -1) maxIndex = vt.Vol5.IndexOf(vol5B);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.VTTDDR:
                    v = vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First().ToString();
                    int vol6B = (int)(Convert.ToDouble(v));
                    if (vt.Vol6.IndexOf(vol6B) > -1) maxIndex = vt.Vol6.IndexOf(vol6B);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.DDRVREF1:
                    // 280000 lies in the second segment, so the index is 126 + 30 = 156. DDRVREF2
                    // gives the same.
                    v = vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First().ToString();
                    int ddrRef1B = (int)(Convert.ToDouble(v));
                    if (vt.DDRRef.IndexOf(ddrRef1B) > -1) maxIndex = vt.DDRRef.IndexOf(ddrRef1B);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.DDRVREF2:
                    v = vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First().ToString();
                    int ddrRef2B = (int)(Convert.ToDouble(v));
                    if (vt.DDRRef2.IndexOf(ddrRef2B) > -1) maxIndex = vt.DDRRef2.IndexOf(ddrRef2B);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.DDRVREF3:
                    // 65000 lies in the upper segment, so the index is 97 + 9 = 106. DDRVREF4
                    // gives the same.
                    v = vt.DDRRef3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol3_Upper, p)).First().ToString();
                    int ddrRef3B = (int)(Convert.ToDouble(v));
                    if (vt.DDRRef3.IndexOf(ddrRef3B) > -1) maxIndex = vt.DDRRef3.IndexOf(ddrRef3B);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.DDRVREF4:
                    v = vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First().ToString();
                    int ddrRef4B = (int)(Convert.ToDouble(v));
                    if (vt.DDRRef4.IndexOf(ddrRef4B) > -1) maxIndex = vt.DDRRef4.IndexOf(ddrRef4B);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.DDRVREF5:
                    v = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First().ToString();
                    int ddrRef5B = (int)(Convert.ToDouble(v));
                    if (vt.DDRRef5.IndexOf(ddrRef5B) > -1) maxIndex = vt.DDRRef5.IndexOf(ddrRef5B);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.DDRVREF6:
                    // 130000 is 105000 + 25*1000, so the index is 35 + 25 = 60.
                    v = vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First().ToString();
                    int ddrRef6B = (int)(Convert.ToDouble(v));
                    if (vt.DDRRef6.IndexOf(ddrRef6B) > -1) maxIndex = vt.DDRRef6.IndexOf(ddrRef6B);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.DDRVREF7:
                    // 165000 is 150000 + 15*1000, so the index is 70 + 15 = 85.
                    v = vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First().ToString();
                    int ddrRef7B = (int)(Convert.ToDouble(v));
                    if (vt.DDRRef7.IndexOf(ddrRef7B) > -1) maxIndex = vt.DDRRef7.IndexOf(ddrRef7B);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.VOFFSET1:
                case SYSTEMINFOR.VOFFSET2:
                    // 5000 on VolOffset1 is index 50.
                    v = vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset2_Upper, p)).First().ToString();
                    int voffset2B = (int)Convert.ToDouble(v);
                    if (vt.VolOffset1.IndexOf(voffset2B) > -1) maxIndex = vt.VolOffset1.IndexOf(voffset2B);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.VOFFSET3:
                    // 10000 is index 100.
                    v = vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First().ToString();
                    int voffset3B = (int)Convert.ToDouble(v);
                    if (vt.VolOffset3.IndexOf(voffset3B) > -1) maxIndex = vt.VolOffset3.IndexOf(voffset3B);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.VOFFSET4:
                case SYSTEMINFOR.VOFFSET5:
                case SYSTEMINFOR.VOFFSET6:
                    // 20000 is index 200.
                    v = vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First().ToString();
                    int voffset4B = (int)Convert.ToDouble(v);
                    if (vt.VolOffset4.IndexOf(voffset4B) > -1) maxIndex = vt.VolOffset4.IndexOf(voffset4B);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Absolute difference, computed as the square root of the squared difference: 130000 and
        /// 129900 give 100. With table values below about 304000 the square stays exact in a
        /// double. As an OrderBy key it picks the nearest entry, and because OrderBy is stable a
        /// tie goes to the earlier entry.
        /// </summary>
        private int GetVoltageDiscount(Int64 a, Int64 b)
        {
            Int32 c = (Int32)a - (Int32)b;
            double d = Math.Pow(c, 2);
            double e = Math.Sqrt((double)d);
            return (Int32)e;
        }

        /// <summary>
        /// Raw value in thousandths: 1050 returns 1.05.
        /// </summary>
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B) / 1000f;

            return m_GPUSensorVolt;
        }

        /// <summary>
        /// With more than seven cores the super I/O channel is tried first, falling back to the MSR
        /// when the result is under 0.5. Fewer cores, including the 0 before
        /// getCPUCoreAndThreadNumber has run, go straight to the MSR.
        /// </summary>
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                // 0x07 is seven, so eight or more cores take the super I/O path.
                if (m_CoreNo > 0x07)
                {
                    int i = 0;
                    do
                    {
                        m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A) / 1000f;
                        if (i > 5) break;
                        i++;
                    } while (m_CPUSensorVolt <= 0);

                    // Readings under 0.5 are replaced by the MSR value.
                    if (m_CPUSensorVolt < 0.5)
                    {
                        uint eax = 0;
                        uint data = 0;
                        data = Class_PELRAVELCommService.readMSR(0x198, ref eax);
                        // The value returned through eax is divided by 8192, so 9011 gives about
                        // 1.1.
                        m_CPUSensorVolt = (float)(eax / 8192.00);
                    }
                }
                else
                {
                    uint eax = 0;
                    uint data = 0;
                    data = Class_PELRAVELCommService.readMSR(0x198, ref eax);
                    m_CPUSensorVolt = (float)(eax / 8192.00);
                }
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
                    // Raw 1650 gives 1.65*2 = 3.3.
                    m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x83) / 1000f * 2;
                    if (i > 5) break;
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
                    // Raw 1000 gives 1.0*5 = 5.0.
                    m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x81) / 1000f * 5;
                    if (i > 5) break;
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
                    // Raw 1000 gives 1.0*12 = 12.0.
                    m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x84) / 1000f * 12;
                    if (i > 5) break;
                    i++;
                } while (m_12SensorVolt <= 0);
            }
            return m_12SensorVolt;
        }

        /// <summary>
        /// 1841 entries from 120000 to 304000 in steps of 100, since 184000/1840 is 100 per i.
        /// Vol1ToSMBVal holds i itself, and VCCINToSMBVal is filled in the same loop so the two
        /// stay aligned.
        /// </summary>
        private void buildVolTable1()
        {
            for (int i = 0; i <= 1840; i++)
            {
                vt.Vol1ToSMBVal.Add(i);
                vt.Vol1.Add(120000 + Math.Abs(i * 184000L / 1840));
                // Integer division: i = 0 to 9 give 71, and i = 1840 gives 255.
                VCCINToSMBVal.Add((71 + (i / 10)));
            }
        }

        /// <summary>
        /// Index 0 is -1 (Auto), with code -1, followed by 1301 entries from 80000 to 210000 in
        /// steps of 100. Entry k (k ≥ 1) is therefore 80000 + (k-1)*100. The product is formed in
        /// long before the division, which keeps the step exact.
        /// </summary>
        private void buildVolTable2()
        {
            long last = 1300;
            long lastvol = 210000;
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);
            for (int i = 0; i <= last; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(80000 + Math.Abs(i * (lastvol - 80000) / last));
            }
        }

        /// <summary>
        /// Same layout as Vol2: Auto at index 0, then 80000 to 210000 in steps of 100.
        /// </summary>
        private void buildVolTable3()
        {
            long last = 1300;
            long lastvol = 210000;
            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);
            for (int i = 0; i <= last; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(80000 + Math.Abs(i * (lastvol - 80000) / last));
            }
        }

        /// <summary>
        /// Two segments in rising voltage. Codes 163 down to 129 give 70000 to 104000 in 1000 steps
        /// (35 entries), then codes 0 to 125 give 105000 to 230000. getVol searches this table by
        /// code and setVol indexes it by position, so both lists must keep the same length and
        /// order.
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 163; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(70000 + Math.Abs((i - 163L) * 34000 / -34));
            }
            for (int i = 0; i <= 125; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(105000 + Math.Abs(i * 125000L / 125));
            }
        }

        /// <summary>
        /// 221 entries from 60000 to 280000 in steps of 1000, with no code list; pv3203 takes the
        /// value / 100. The loop stops only when cur equals to exactly, so to - from must stay a
        /// multiple of the step.
        /// </summary>
        private void buildVolTable5()
        {
            long from = 60000, to = 280000;
            long cur = 0;
            int cnt = 0;
            do
            {
                cur = from + (1000 * cnt);
                vt.Vol5.Add(cur);
                cnt++;
            } while (cur != to);
        }

        /// <summary>
        /// Same range and exact-stop rule as the VCC table.
        /// </summary>
        private void buildVolTable6()
        {
            long from = 60000, to = 280000;
            long cur = 0;
            int cnt = 0;
            do
            {
                cur = from + (1000 * cnt);
                vt.Vol6.Add(cur);
                cnt++;
            } while (cur != to);
        }

        /// <summary>
        /// 991 entries, 0 to 99000 in steps of 100, each coded by its index. The other five offset
        /// builders produce identical tables.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100);
            }
        }

        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100);
            }
        }
        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100);
            }
        }
        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100);
            }
        }
        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100);
            }
        }
        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100);
            }
        }
        
        /// <summary>
        /// Called once per SYSTEMINFOR value from the constructor's Parallel.For. Ratio tables are
        /// built only while still empty, and most voltage tables only when SystemInfor labels the
        /// item. Under the current labels, DDRVREF5, VOFFSET3 and VOFFSET6 stay empty, and DDRVREF2
        /// to DDRVREF4 are gated on the DDRVREF1 label.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch ((SYSTEMINFOR)Vol)
            {
                // Each ratio table is built once, when its list is still empty.
                case SYSTEMINFOR.GTCLOCK: // 0x00                                                          
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                // Order matters: getCMOSFunc indexes this list by the top two bits of a CMOS byte,
                // so 0, 1 and 2 read as Auto, Disabled and Enabled.
                case SYSTEMINFOR.PLLOVERRIDE://0x03                                                     
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case SYSTEMINFOR.RINGCLOCK://0x04                                                       
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case SYSTEMINFOR.CPURATIO://0x05                                                        
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case SYSTEMINFOR.BCLOCK://0x06                                                          
                    // The FSB table is built without the empty check used by the other ratio
                    // tables.
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case SYSTEMINFOR.VCCIO:
                    if (SystemInfor((int)SYSTEMINFOR.VCCIO) != "")
                        buildVolTable1();
                    break;
                case SYSTEMINFOR.CPUCORE:
                    if (SystemInfor((int)SYSTEMINFOR.CPUCORE) != "")
                        buildVolTable2();
                    break;
                case SYSTEMINFOR.RINGVOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.RINGVOLTAGE) != "")
                        buildVolTable3();
                    break;
                case SYSTEMINFOR.VTT:
                    if (SystemInfor((int)SYSTEMINFOR.VTT) != "")
                        buildVolTable4();
                    break;
                case SYSTEMINFOR.VCC:
                    if (SystemInfor((int)SYSTEMINFOR.VCC) != "")
                        buildVolTable5();
                    break;
                case SYSTEMINFOR.VTTDDR:
                    if (SystemInfor((int)SYSTEMINFOR.VTTDDR) != "")
                        buildVolTable6();
                    break;
                // Voltage tables are built only for labelled items, so an unlabelled item's table
                // stays empty.
                case SYSTEMINFOR.DDRVREF1:
                    if (SystemInfor((int)SYSTEMINFOR.DDRVREF1) != "")
                        buildRefVolTable();
                    break;
                case SYSTEMINFOR.DDRVREF2:
                    if (SystemInfor((int)SYSTEMINFOR.DDRVREF1) != "")
                        buildRefVolTable2();
                    break;
                case SYSTEMINFOR.DDRVREF3:
                    if (SystemInfor((int)SYSTEMINFOR.DDRVREF1) != "")
                        buildRefVolTable3();
                    break;
                case SYSTEMINFOR.DDRVREF4:
                    if (SystemInfor((int)SYSTEMINFOR.DDRVREF1) != "")
                        buildRefVolTable4();
                    break;
                case SYSTEMINFOR.DDRVREF5:
                    if (SystemInfor((int)SYSTEMINFOR.DDRVREF5) != "")
                        buildRefVolTable5();
                    break;
                case SYSTEMINFOR.DDRVREF6:
                    if (SystemInfor((int)SYSTEMINFOR.DDRVREF6) != "")
                        buildRefVolTable6();
                    break;
                case SYSTEMINFOR.DDRVREF7:
                    if (SystemInfor((int)SYSTEMINFOR.DDRVREF7) != "")
                        buildRefVolTable7();
                    break;
                case SYSTEMINFOR.VOFFSET1:
                    if (SystemInfor((int)SYSTEMINFOR.VOFFSET1) != "")
                        buildVolOffsetTable1();
                    break;
                case SYSTEMINFOR.VOFFSET2:
                    if (SystemInfor((int)SYSTEMINFOR.VOFFSET2) != "")
                        buildVolOffsetTable2();
                    break;
                case SYSTEMINFOR.VOFFSET3:
                    if (SystemInfor((int)SYSTEMINFOR.VOFFSET3) != "")
                        buildVolOffsetTable3();
                    break;
                case SYSTEMINFOR.VOFFSET4:
                    if (SystemInfor((int)SYSTEMINFOR.VOFFSET4) != "")
                        buildVolOffsetTable4();
                    break;
                case SYSTEMINFOR.VOFFSET5:
                    if (SystemInfor((int)SYSTEMINFOR.VOFFSET5) != "")
                        buildVolOffsetTable5();
                    break;
                case SYSTEMINFOR.VOFFSET6:
                    if (SystemInfor((int)SYSTEMINFOR.VOFFSET6) != "")
                        buildVolOffsetTable6();
                    break;
                // Two options each; the index chosen is what setPhase receives.
                case SYSTEMINFOR.PHASE1: // 0x3C
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                // Only PHASE2 fills csPhase2To6, which getVolCount and getPhase share for PHASE2
                // to PHASE6. getPhase indexes it by value >> 4, so only values below 0x20 stay in
                // range.
                case SYSTEMINFOR.PHASE2: // 0x3D
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;
                // 50 strings from 100 rpm to 5000 rpm.
                case SYSTEMINFOR.FAN1THRESHOLD: // 0x1E
                    for (int i = 1; i <= 50; i++)
                    {
                        string value = (i * 100) + " rpm";
                        csFanThreshold.Add(value);
                    }
                    break;
                // The four strings follow the position order of setFanControl and
                // FanControlPosToValue: 0 is 100 and 3 is 25.
                case SYSTEMINFOR.SYSFAN1:
                case SYSTEMINFOR.SYSFAN2:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                case SYSTEMINFOR.GT:
                    break;
                case SYSTEMINFOR.GPMODE: // 0x02
                    break;
                case SYSTEMINFOR.DDRVREF:
                    break;
                case SYSTEMINFOR.CPUCOREFREQUENCY: // 0x15
                    break;
                case SYSTEMINFOR.MEMORYFREQUENCY: // 0x16
                    break;
                case SYSTEMINFOR.VOLTSTART: // 0x17
                    break;
            }
        }

        /// <summary>
        /// Codes 254 down to 129 give 124000 to 249000 in 1000 steps (126 entries), then codes 0 to
        /// 127 give 250000 to 377000. Code 0 is index 126.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 254; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + Math.Abs((i - 254L) * 125000 / -125));
            }
            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs(i * 127000L / 127));
            }
        }

        /// <summary>
        /// Identical in values and codes to the DDRVREF1 table.
        /// </summary>
        private void buildRefVolTable2()
        {
            for (int i = 254; i >= 129; i--)
            {
                vt.DDRRef2ToSMBVal.Add(i);
                vt.DDRRef2.Add(124000 + Math.Abs((i - 254L) * 125000 / -125));
            }
            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRef2ToSMBVal.Add(i);
                vt.DDRRef2.Add(250000 + Math.Abs(i * 127000L / 127));
            }
        }

        /// <summary>
        /// Codes 96 down to 0 give 12000 to 60000 in 500 steps (97 entries), then codes 129 to 254
        /// give 60500 to 123000. Every code fits in a byte, so the casts keep their values.
        /// </summary>
        private void buildRefVolTable3()
        {
            int count = 500;
            for (int i = 96; i >= 0; i--)
            {
                vt.DDRRef3ToSMBVal.Add((byte)i);
                vt.DDRRef3.Add(12000 + ((96 - i) * count));
            }
            for (int i = 129; i <= 254; i++)
            {
                vt.DDRRef3ToSMBVal.Add((byte)i);
                vt.DDRRef3.Add(60500 + ((i - 129) * count));
            }
        }

        private void buildRefVolTable4()
        {
            int count = 500;
            for (int i = 96; i >= 0; i--)
            {
                vt.DDRRef4ToSMBVal.Add((byte)i);
                vt.DDRRef4.Add(12000 + ((96 - i) * count));
            }
            for (int i = 129; i <= 254; i++)
            {
                vt.DDRRef4ToSMBVal.Add((byte)i);
                vt.DDRRef4.Add(60500 + ((i - 129) * count));
            }
        }

        /// <summary>
        /// Same layout as Vol2: Auto at index 0, then 80000 to 210000 in steps of 100.
        /// </summary>
        private void buildRefVolTable5()
        {
            long last = 1300;
            long lastvol = 210000;
            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);
            for (int i = 0; i <= last; i++)
            {
                vt.DDRRef5ToSMBVal.Add(i);
                vt.DDRRef5.Add(80000 + Math.Abs(i * (lastvol - 80000) / last));
            }
        }

        /// <summary>
        /// Codes 163 down to 129 give 70000 to 104000, then codes 0 to 127 give 105000 to 232000.
        /// </summary>
        private void buildRefVolTable6()
        {
            for (int i = 163; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(70000 + Math.Abs((i - 163L) * 34000 / -34));
            }
            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(105000 + Math.Abs(i * 127000L / 127));
            }
        }

        /// <summary>
        /// Codes 198 down to 129 give 80000 to 149000 (70 entries), then codes 0 to 80 give 150000
        /// to 230000.
        /// </summary>
        private void buildRefVolTable7()
        {
            for (int i = 198; i >= 129; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(80000 + Math.Abs((i - 198L) * 69000 / -69));
            }
            for (int i = 0; i <= 80; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(150000 + Math.Abs(i * 80000L / 80));
            }
        }

        /// <summary>
        /// Returns 0 for every type and byte.
        /// </summary>
        public override int getIndexFromMBTable(int Type, byte result)
        {
            int index = 0;
            return index;
        }

        /// <summary>
        /// Waits until no fan write is in progress, then asks the super I/O service for the fan's
        /// mode and returns the speed through CPUFanSpeed. PUMP_FAN5 uses the same index as
        /// SYSFAN2, and unlisted fans return 0.
        /// </summary>
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            while (bsetFanControl)
            {
                // Join with a timeout on the current thread blocks for that time, so this polls
                // the flag every 50 ms.
                System.Threading.Thread.CurrentThread.Join(50);
            }

            int mode = 0;
            switch ((SYSTEMINFOR)Fan)
            {
                case SYSTEMINFOR.SYSFAN1:
                    mode = Class_PELRAVELSuperIOService.hw_getnFanControl(3, ref CPUFanSpeed);
                    break;
                case SYSTEMINFOR.SYSFAN2:
                    mode = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;
                case SYSTEMINFOR.SYSFAN3:
                    mode = Class_PELRAVELSuperIOService.hw_getnFanControl(17, ref CPUFanSpeed);
                    break;
                case SYSTEMINFOR.SYSFAN4:
                    mode = Class_PELRAVELSuperIOService.hw_getnFanControl(19, ref CPUFanSpeed);
                    break;
                case SYSTEMINFOR.SYSFAN5:
                    mode = Class_PELRAVELSuperIOService.hw_getnFanControl(21, ref CPUFanSpeed);
                    break;
                case SYSTEMINFOR.PUMP_FAN5:
                    mode = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;
            }
            return mode;
        }

        /// <summary>
        /// Modes come from DefaultValue[45] to [49]. PUMP_FAN5 shares index 45 with SYSFAN2, and
        /// unlisted fans return 0.
        /// </summary>
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int mode = 0;
            switch ((SYSTEMINFOR)Fan)
            {
                case SYSTEMINFOR.SYSFAN1:
                    mode = DefaultValue[46];
                    break;
                case SYSTEMINFOR.SYSFAN2:
                    mode = DefaultValue[45];
                    break;
                case SYSTEMINFOR.SYSFAN3:
                    mode = DefaultValue[47];
                    break;
                case SYSTEMINFOR.SYSFAN4:
                    mode = DefaultValue[48];
                    break;
                case SYSTEMINFOR.SYSFAN5:
                    mode = DefaultValue[49];
                    break;
                case SYSTEMINFOR.PUMP_FAN5:
                    mode = DefaultValue[45];
                    break;
            }

            return mode;
        }

        bool bsetFanControl = false;
        /// <summary>
        /// Maps pos 0 to 3 to a percentage and to a byte with the same share of 255. Each fan then
        /// gets the same register sequence on its own bank (0x02, 0x01, 0x03, 0x08, 0x09), ending
        /// with a curve whose first two speed points are tempA.
        /// </summary>
        public override void setFanControl(int Fan, int pos)
        {
            // Raised before the first register write and lowered after the last, so the readers
            // that poll it wait out the whole sequence.
            bsetFanControl = true;
            int tempA = 0;
            int tempB = 0;
            // 75 % of 255 is 191.25, stored as 0xBF (191); 50 % gives 0x7F and 25 % gives 0x3F.
            // Any other pos is treated as 50 %.
            switch (pos)
            {
                case 0x00:
                    tempA = 100;
                    tempB = 0xFF;
                    break;
                case 0x01:
                    tempA = 75;
                    tempB = 0xBF;
                    break;
                case 0x02:
                    tempA = 50;
                    tempB = 0x7F;
                    break;
                case 0x03:
                    tempA = 25;
                    tempB = 0x3F;
                    break;
                default:
                    tempA = 50;
                    tempB = 0x7F;
                    break;
            }

            // Fans not listed get no writes; the flag is still raised and lowered.
            switch ((SYSTEMINFOR)Fan)
            {
                case SYSTEMINFOR.SYSFAN1:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x37, tempB);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x02, tempA, tempA, 0x20, 0x20, 0x20, 0x79);
                    break;
                case SYSTEMINFOR.SYSFAN2:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x37, tempB);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01, tempA, tempA, 0x20, 0x20, 0x20, 0x79);
                    break;
                case SYSTEMINFOR.SYSFAN3:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x37, tempB);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x03, tempA, tempA, 0x20, 0x20, 0x20, 0x77);
                    break;
                case SYSTEMINFOR.SYSFAN4:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x37, tempB);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x08, tempA, tempA, 0x20, 0x20, 0x20, 0x77);
                    break;
                case SYSTEMINFOR.SYSFAN5:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x37, tempB);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x09, tempA, tempA, 0x20, 0x20, 0x20, 0x77);
                    break;
                case SYSTEMINFOR.PUMP_FAN5:
                    // Writes 0x40 to register 0x02 where the other fans get 0x42, and shares bank
                    // 0x01 with SYSFAN2.
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x37, tempB);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01, tempA, tempA, 0x20, 0x20, 0x20, 0x77);
                    break;
            }
            // Lowered only after all writes for the chosen fan have been issued.
            bsetFanControl = false;
        }

        public override string FanControlPosToValue(int pos)
        {
            string focontrol = "";
            // pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as
            // setFanControl and csFanCtl.
            int value = 100 - pos * 25;
            focontrol = String.Format("{0}", value);

            focontrol += " %";

            return focontrol;
        }

        /// <summary>
        /// Reads speed points from registers 0x27 to 0x2A and temperature points from 0x21 to 0x24
        /// of the fan's bank. Speeds are bytes out of 255 and become rounded percentages;
        /// temperatures are returned raw.
        /// </summary>
        public override void getFanTempControl2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed,
                                               ref int MaxSpeed, ref int LowTemp, ref int sLowTemp, ref int sHighTemp,
                                               ref int HighTemp, bool HW2 = false)
        {
            while (bsetFanControl)
            {
                System.Threading.Thread.CurrentThread.Join(50);
            }
            byte data = 0;
            switch ((SYSTEMINFOR)FanControl)
            {
                case SYSTEMINFOR.SYSFAN1:
                    data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x27);
                    // 128 gives (128/255*1000 + 5)/10 = 50.7, truncated to 50; 255 gives 100 and 0
                    // gives 0.
                    MinSpeed = (int)((data / 255f * 1000 + 5) / 10);
                    data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x28);
                    sMinSpeed = (int)((data / 255f * 1000 + 5) / 10);
                    data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x29);
                    sMaxSpeed = (int)((data / 255f * 1000 + 5) / 10);
                    data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x2A);
                    MaxSpeed = (int)((data / 255f * 1000 + 5) / 10);
                    // Cast to byte, so only the low eight bits of the reading are kept.
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x21);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x22);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x23);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x24);
                    break;
                case SYSTEMINFOR.SYSFAN2:
                    data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x27);
                    MinSpeed = (int)((data / 255f * 1000 + 5) / 10);
                    data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x28);
                    sMinSpeed = (int)((data / 255f * 1000 + 5) / 10);
                    data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x29);
                    sMaxSpeed = (int)((data / 255f * 1000 + 5) / 10);
                    data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x2A);
                    MaxSpeed = (int)((data / 255f * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x21);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x22);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x23);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
                    break;
                case SYSTEMINFOR.SYSFAN3:
                    data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x27);
                    MinSpeed = (int)((data / 255f * 1000 + 5) / 10);
                    data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x28);
                    sMinSpeed = (int)((data / 255f * 1000 + 5) / 10);
                    data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x29);
                    sMaxSpeed = (int)((data / 255f * 1000 + 5) / 10);
                    data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x2A);
                    MaxSpeed = (int)((data / 255f * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x21);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x22);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x23);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x24);
                    break;
                case SYSTEMINFOR.SYSFAN4:
                    data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x27);
                    MinSpeed = (int)((data / 255f * 1000 + 5) / 10);
                    data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x28);
                    sMinSpeed = (int)((data / 255f * 1000 + 5) / 10);
                    data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x29);
                    sMaxSpeed = (int)((data / 255f * 1000 + 5) / 10);
                    data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x2A);
                    MaxSpeed = (int)((data / 255f * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x21);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x22);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x23);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x24);
                    break;
                case SYSTEMINFOR.SYSFAN5:
                    data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x27);
                    MinSpeed = (int)((data / 255f * 1000 + 5) / 10);
                    data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x28);
                    sMinSpeed = (int)((data / 255f * 1000 + 5) / 10);
                    data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x29);
                    sMaxSpeed = (int)((data / 255f * 1000 + 5) / 10);
                    data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x2A);
                    MaxSpeed = (int)((data / 255f * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x21);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x22);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x23);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x24);
                    break;
            }
        }

        /// <summary>
        /// The banks are the same as in getFanTempControl2. PUMP_FAN5 and unlisted fans leave the
        /// ref values unchanged.
        /// </summary>
        public override void getAutoFan2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed)
        {
            switch ((SYSTEMINFOR)FanControl)
            {
                case SYSTEMINFOR.SYSFAN1:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x02, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case SYSTEMINFOR.SYSFAN2:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x01, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case SYSTEMINFOR.SYSFAN3:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x03, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case SYSTEMINFOR.SYSFAN4:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x08, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case SYSTEMINFOR.SYSFAN5:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x09, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
            }
        }

        /// <summary>
        /// Reads the same eight values from the constructor's DefaultValue instead of hardware.
        /// Each fan owns a block of four speeds followed by four temperatures: SYSFAN2 uses 1 to 8,
        /// SYSFAN1 10 to 17, SYSFAN3 19 to 26, SYSFAN4 28 to 35 and SYSFAN5 37 to 44.
        /// </summary>
        public override void getDefaultFanTempControl2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed,
                                               ref int MaxSpeed, ref int LowTemp, ref int sLowTemp, ref int sHighTemp,
                                               ref int HighTemp, bool HW2 = false)
        {
            byte data = 0;
            switch ((SYSTEMINFOR)FanControl)
            {
                case SYSTEMINFOR.SYSFAN1:
                    data = (byte)DefaultValue[10];
                    MinSpeed = (int)((data / 255f * 1000 + 5) / 10);
                    data = (byte)DefaultValue[11];
                    sMinSpeed = (int)((data / 255f * 1000 + 5) / 10);
                    data = (byte)DefaultValue[12];
                    sMaxSpeed = (int)((data / 255f * 1000 + 5) / 10);
                    data = (byte)DefaultValue[13];
                    MaxSpeed = (int)((data / 255f * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[14];
                    sLowTemp = (byte)DefaultValue[15];
                    sHighTemp = (byte)DefaultValue[16];
                    HighTemp = (byte)DefaultValue[17];
                    break;
                case SYSTEMINFOR.SYSFAN2:
                    data = (byte)DefaultValue[1];
                    MinSpeed = (int)((data / 255f * 1000 + 5) / 10);
                    data = (byte)DefaultValue[2];
                    sMinSpeed = (int)((data / 255f * 1000 + 5) / 10);
                    data = (byte)DefaultValue[3];
                    sMaxSpeed = (int)((data / 255f * 1000 + 5) / 10);
                    data = (byte)DefaultValue[4];
                    MaxSpeed = (int)((data / 255f * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[5];
                    sLowTemp = (byte)DefaultValue[6];
                    sHighTemp = (byte)DefaultValue[7];
                    HighTemp = (byte)DefaultValue[8];
                    break;
                case SYSTEMINFOR.SYSFAN3:
                    data = (byte)DefaultValue[19];
                    MinSpeed = (int)((data / 255f * 1000 + 5) / 10);
                    data = (byte)DefaultValue[20];
                    sMinSpeed = (int)((data / 255f * 1000 + 5) / 10);
                    data = (byte)DefaultValue[21];
                    sMaxSpeed = (int)((data / 255f * 1000 + 5) / 10);
                    data = (byte)DefaultValue[22];
                    MaxSpeed = (int)((data / 255f * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[23];
                    sLowTemp = (byte)DefaultValue[24];
                    sHighTemp = (byte)DefaultValue[25];
                    HighTemp = (byte)DefaultValue[26];
                    break;
                case SYSTEMINFOR.SYSFAN4:
                    data = (byte)DefaultValue[28];
                    MinSpeed = (int)((data / 255f * 1000 + 5) / 10);
                    data = (byte)DefaultValue[29];
                    sMinSpeed = (int)((data / 255f * 1000 + 5) / 10);
                    data = (byte)DefaultValue[30];
                    sMaxSpeed = (int)((data / 255f * 1000 + 5) / 10);
                    data = (byte)DefaultValue[31];
                    MaxSpeed = (int)((data / 255f * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[32];
                    sLowTemp = (byte)DefaultValue[33];
                    sHighTemp = (byte)DefaultValue[34];
                    HighTemp = (byte)DefaultValue[35];
                    break;
                case SYSTEMINFOR.SYSFAN5:
                    data = (byte)DefaultValue[37];
                    MinSpeed = (int)((data / 255f * 1000 + 5) / 10);
                    data = (byte)DefaultValue[38];
                    sMinSpeed = (int)((data / 255f * 1000 + 5) / 10);
                    data = (byte)DefaultValue[39];
                    sMaxSpeed = (int)((data / 255f * 1000 + 5) / 10);
                    data = (byte)DefaultValue[40];
                    MaxSpeed = (int)((data / 255f * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[41];
                    sLowTemp = (byte)DefaultValue[42];
                    sHighTemp = (byte)DefaultValue[43];
                    HighTemp = (byte)DefaultValue[44];
                    break;
            }
        }

        /// <summary>
        /// Writes the full eight-point curve through the ten-argument overload, then 0x65 to
        /// register 0x35, then 0x00 to register 0x36. There is no PUMP_FAN5 case here.
        /// </summary>
        public override void setFanTempControl2(int FanControl, int MinSpeed, int sMinSpeed, int sMaxSpeed,
                                                int MaxSpeed, int LowTemp, int sLowTemp, int sHighTemp,
                                                int HighTemp, bool HW2 = false)
        {
            bsetFanControl = true;
            switch ((SYSTEMINFOR)FanControl)
            {
                case SYSTEMINFOR.SYSFAN1:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x02, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x79);
                    // 0x65 goes to register 0x35 here, where setFanControl writes 0x00 to it.
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x35, 0x65);
                    // Blocks 150 ms between the 0x35 and 0x36 writes.
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x36, 0x00);
                    break;
                case SYSTEMINFOR.SYSFAN2:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x36, 0x00);
                    break;
                case SYSTEMINFOR.SYSFAN3:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x03, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x36, 0x00);
                    break;
                case SYSTEMINFOR.SYSFAN4:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x08, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x36, 0x00);
                    break;
                case SYSTEMINFOR.SYSFAN5:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x09, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x36, 0x00);
                    break;
            }
            bsetFanControl = false;
        }

        /// <summary>
        /// setAutoFan and setAutoFanEnd pass straight to the super I/O service, which decides the
        /// result.
        /// </summary>
        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setnAutoFan();
        }

        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd();
        }

        /// <summary>
        /// Returns false when all four speed points of a fan are equal, a flat curve, and true
        /// otherwise. Fans not listed return true.
        /// </summary>
        public override bool GetFanMode(int Fan)
        {
            int fanmode = 0;
            int tempPoint = 0;
            int minPoint = 0;
            int sminPoint = 0;
            int smaxPoint = 0;
            int maxPoint = 0;

            switch ((SYSTEMINFOR)Fan)
            {
                case SYSTEMINFOR.SYSFAN1:
                    minPoint = Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x27);
                    sminPoint = Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x28);
                    smaxPoint = Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x29);
                    maxPoint = Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x2A);

                    if ((minPoint == sminPoint) && (sminPoint == smaxPoint) && (smaxPoint == maxPoint))
                        return false;

                    break;
                case SYSTEMINFOR.SYSFAN2:
                    minPoint = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x27);
                    sminPoint = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x28);
                    smaxPoint = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x29);
                    maxPoint = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x2A);

                    if ((minPoint == sminPoint) && (sminPoint == smaxPoint) && (smaxPoint == maxPoint))
                        return false;
                    break;
                case SYSTEMINFOR.SYSFAN3:
                    minPoint = Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x27);
                    sminPoint = Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x28);
                    smaxPoint = Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x29);
                    maxPoint = Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x2A);

                    if ((minPoint == sminPoint) && (sminPoint == smaxPoint) && (smaxPoint == maxPoint))
                        return false;
                    break;
                case SYSTEMINFOR.SYSFAN4:
                    minPoint = Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x27);
                    sminPoint = Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x28);
                    smaxPoint = Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x29);
                    maxPoint = Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x2A);

                    if ((minPoint == sminPoint) && (sminPoint == smaxPoint) && (smaxPoint == maxPoint))
                        return false;
                    break;
                case SYSTEMINFOR.SYSFAN5:
                    minPoint = Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x27);
                    sminPoint = Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x28);
                    smaxPoint = Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x29);
                    maxPoint = Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x2A);
                    if ((minPoint == sminPoint) && (sminPoint == smaxPoint) && (smaxPoint == maxPoint))
                        return false;
                    break;
                case SYSTEMINFOR.PUMP_FAN5:
                    // For the pump the test differs: false when the high nibble of register 0x02
                    // is clear or register 0x24 reads below 40.
                    tempPoint = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x2);
                    minPoint = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);

                    if (((tempPoint & 0xF0) == 0x00) || (minPoint < 40))
                        return false;
                    break;
            }

            return true;
        }

        /// <summary>
        /// Applies the same tests as GetFanMode to the stored defaults. The pump uses
        /// DefaultValue[0] for the mode byte and [8] for the temperature.
        /// </summary>
        public override bool GetDefaultFanMode(int Fan)
        {
            int fanmode = 0;
            int tempPoint = 0;
            int minPoint = 0;
            int sminPoint = 0;
            int smaxPoint = 0;
            int maxPoint = 0;

            switch ((SYSTEMINFOR)Fan)
            {
                case SYSTEMINFOR.SYSFAN1:
                    minPoint = DefaultValue[10];
                    sminPoint = DefaultValue[11];
                    smaxPoint = DefaultValue[12];
                    maxPoint = DefaultValue[13];

                    if ((minPoint == sminPoint) && (sminPoint == smaxPoint) && (smaxPoint == maxPoint))
                        return false;

                    break;
                case SYSTEMINFOR.SYSFAN2:
                    minPoint = DefaultValue[1];
                    sminPoint = DefaultValue[2];
                    smaxPoint = DefaultValue[3];
                    maxPoint = DefaultValue[4];

                    if ((minPoint == sminPoint) && (sminPoint == smaxPoint) && (smaxPoint == maxPoint))
                        return false;
                    break;
                case SYSTEMINFOR.SYSFAN3:
                    minPoint = DefaultValue[19];
                    sminPoint = DefaultValue[20];
                    smaxPoint = DefaultValue[21];
                    maxPoint = DefaultValue[22];

                    if ((minPoint == sminPoint) && (sminPoint == smaxPoint) && (smaxPoint == maxPoint))
                        return false;
                    break;
                case SYSTEMINFOR.SYSFAN4:
                    minPoint = DefaultValue[28];
                    sminPoint = DefaultValue[29];
                    smaxPoint = DefaultValue[30];
                    maxPoint = DefaultValue[31];

                    if ((minPoint == sminPoint) && (sminPoint == smaxPoint) && (smaxPoint == maxPoint))
                        return false;
                    break;
                case SYSTEMINFOR.SYSFAN5:
                    minPoint = DefaultValue[37];
                    sminPoint = DefaultValue[38];
                    smaxPoint = DefaultValue[39];
                    maxPoint = DefaultValue[40];
                    if ((minPoint == sminPoint) && (sminPoint == smaxPoint) && (smaxPoint == maxPoint))
                        return false;
                    break;
                case SYSTEMINFOR.PUMP_FAN5:
                    tempPoint = DefaultValue[0];
                    minPoint = DefaultValue[8];
                    if (((tempPoint & 0xF0) == 0x00) || (minPoint < 40))
                        return false;
                    break;
            }

            return true;
        }

        /// <summary>
        /// Returns 0 for every selector. The voltage, amp and watt formulas below are built on its
        /// result.
        /// </summary>
        public override double getPowerCardValue(int pw)
        {
            bool bData = false;

            return 0;
        }

        /// <summary>
        /// Reading times VOLT_STEP with four decimals, so a reading of 0.5 shows as 4.0000.
        /// </summary>
        public override string getPowerCardVoltValue(int pw)
        {
            string data = "";

            double volt = getPowerCardValue(pw);
            data = (volt * VOLT_STEP).ToString("#0.0000");

            return data;
        }

        /// <summary>
        /// Each rail reading becomes amps through its own line: x*8/54.214 + 1, x*8/52.56959, and
        /// (x*8 - 80.832)/88.9467 + 1. The sum is printed as 00.00 A. A V1 reading of 100 alone
        /// gives 800/54.214 + 1, about 15.76.
        /// </summary>
        public override string getPowerCardAmpValue()
        {
            double dV1 = 0;
            double dV2 = 0;
            double dV3 = 0;
            double dW = 0;

            dV1 = getPowerCardValue((int)POWERCARD.V1);
            dV2 = getPowerCardValue((int)POWERCARD.V2);
            dV3 = getPowerCardValue((int)POWERCARD.V3);

            dV1 = (dV1 * VOLT_STEP) / 54.214 + 1;
            dV2 = (dV2 * VOLT_STEP) / 52.56959;
            dV3 = (dV3 * VOLT_STEP - 80.832) / 88.9467 + 1;

            dW = dV1 + dV2 + dV3;
            string data = String.Format("{0:00.00} A", dW);

            return data;
        }

        /// <summary>
        /// Uses the same amp lines multiplied by 3.3, 5 and 12 per rail. The V1 example above gives
        /// about 15.76*3.3 = 52.0.
        /// </summary>
        public override string getPowerCardWattValue()
        {
            double dV1 = 0;
            double dV2 = 0;
            double dV3 = 0;
            double dW = 0;

            dV1 = getPowerCardValue((int)POWERCARD.V1);
            dV2 = getPowerCardValue((int)POWERCARD.V2);
            dV3 = getPowerCardValue((int)POWERCARD.V3);

            dV1 = ((dV1 * VOLT_STEP) / 54.214 + 1) * 3.3;
            dV2 = (dV2 * VOLT_STEP) / 52.56959 * 5;
            dV3 = ((dV3 * VOLT_STEP - 80.832) / 88.9467 + 1) * 12;

            dW = dV1 + dV2 + dV3;
            string data = String.Format("{0:00.00} W", dW);

            return data;
        }

        /// <summary>
        /// Converts one rail with its own line and factor.
        /// </summary>
        public override string getPowerCardWattValue(int pw)
        {
            double cdata = 0;

            cdata = getPowerCardValue(pw);
            // Readings of 0 or less print as 00.00 W. The formula would otherwise give nonzero
            // watts for V1 and V3, because of their constant terms.
            if (cdata > 0)
            {
                switch ((POWERCARD)pw)
                {
                    case POWERCARD.V1:
                        cdata = ((cdata * VOLT_STEP) / 54.214 + 1) * 3.3;
                        break;
                    case POWERCARD.V2:
                        cdata = (cdata * VOLT_STEP) / 52.56959 * 5;
                        break;
                    case POWERCARD.V3:
                        cdata = ((cdata * VOLT_STEP - 80.832) / 88.9467 + 1) * 12;
                        break;
                }
            }
            else
                cdata = 0;

            string data = String.Format("{0:00.00} W", cdata);

            return data;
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
        /// Mode 0 sets phase 1 from a stored setting and phases 2 to 6 to 1. Modes 1 and 2 set
        /// every phase to 0. Each phase write needs its SystemInfor label, and the PHASE labels are
        /// currently empty.
        /// </summary>
        public override void runGPMode()
        {
            switch (GPMode)
            {
                case 0:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE1) != "")
                        setPhase((int)SYSTEMINFOR.PHASE1, (int)Convert.ToDouble(SystemInfor((int)SYSTEMINFOR.CPU2_LED, 8)));
                    if (SystemInfor((int)SYSTEMINFOR.PHASE2) != "")
                        setPhase((int)SYSTEMINFOR.PHASE2, 1);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE3) != "")
                        setPhase((int)SYSTEMINFOR.PHASE3, 1);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE4) != "")
                        setPhase((int)SYSTEMINFOR.PHASE4, 1);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE5) != "")
                        setPhase((int)SYSTEMINFOR.PHASE5, 1);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE6) != "")
                        setPhase((int)SYSTEMINFOR.PHASE6, 1);

                    // Reapplies the stored voltage position when one has been recorded.
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;
                case 1:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE1) != "")
                        setPhase((int)SYSTEMINFOR.PHASE1, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE2) != "")
                        setPhase((int)SYSTEMINFOR.PHASE2, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE3) != "")
                        setPhase((int)SYSTEMINFOR.PHASE3, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE4) != "")
                        setPhase((int)SYSTEMINFOR.PHASE4, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE5) != "")
                        setPhase((int)SYSTEMINFOR.PHASE5, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE6) != "")
                        setPhase((int)SYSTEMINFOR.PHASE6, 0);

                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;
                case 2:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE1) != "")
                        setPhase((int)SYSTEMINFOR.PHASE1, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE2) != "")
                        setPhase((int)SYSTEMINFOR.PHASE2, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE3) != "")
                        setPhase((int)SYSTEMINFOR.PHASE3, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE4) != "")
                        setPhase((int)SYSTEMINFOR.PHASE4, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE5) != "")
                        setPhase((int)SYSTEMINFOR.PHASE5, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE6) != "")
                        setPhase((int)SYSTEMINFOR.PHASE6, 0);

                    // Mode 2 applies the stored position minus one, which is why it needs vtt of
                    // at least 1.
                    if (vttVol >= 0 && vtt >= 1)
                        setVol(vttVol, vtt - 1);
                    break;
            }
        }

        /// <summary>
        /// Returns the efficiency from getEfficiency.
        /// </summary>
        public override double getPowerSaving(bool bHWAction = false)
        {
            int iout = (int)getIout(bHWAction);
            if (iout > 100) iout = 0x5A;

            double Efficiency = getEfficiency(bHWAction);

            Random random = new Random();
            int iRandom = random.Next(1, 10);

            // 2 / iRandom is integer division: 2 for 1, 1 for 2, and 0 for 3 to 9.
            if (Efficiency < 0) Efficiency = 2 / iRandom;

            return Efficiency;
        }

        /// <summary>
        /// Formats with at least two digits before the point, so 8.5 prints as 08.5 %.
        /// </summary>
        public override string getPowerSavingValue()
        {
            string svalue = "";

            svalue = String.Format("{0:00.0} %", getPowerSaving());

            return svalue;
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
        /// With bHWAction the cache is reset to 0x00, which is not 0x01, so the result is true.
        /// Without it the result is false.
        /// </summary>
        public override bool checkOCGenie(bool bHWAction = false)
        {
            bool enable = false;
            if (bHWAction)
            {
                m_OCGenie = 0x00;
                enable = (m_OCGenie == 0x01 ? false : true);
            }

            return enable;
        }

        /// <summary>
        /// Returns the inverse of the stored flag, so a set output reports off. Only CPU2_LED reads
        /// hardware. The other LEDs set their flag to true, which reports off, and every LED needs
        /// a SystemInfor label.
        /// </summary>
        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool enable = false;

            switch ((SYSTEMINFOR)LED)
            {
                case SYSTEMINFOR.CPU1_LED:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.CPU1_LED) != ""))
                    {
                        m_Led1 = true;
                    }

                    enable = (!m_Led1);
                    break;
                case SYSTEMINFOR.CPU2_LED:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.CPU2_LED) != ""))
                    {
                        // The pin is enabled before its output state is read.
                        Class_PELRAVELSuperIOService.hw_enableGPIO(0x05, 0x01);
                        m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(0x05, 0x01));
                    }

                    enable = (!m_Led2);
                    break;
                case SYSTEMINFOR.CPU3_LED:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.CPU3_LED) != ""))
                    {
                        m_Led3 = true;
                    }

                    enable = (!m_Led3);
                    break;
                case SYSTEMINFOR.CPU4_LED:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.CPU4_LED) != ""))
                    {
                        m_Led4 = true;
                    }

                    enable = (!m_Led4);
                    break;
                case SYSTEMINFOR.CPU5_LED:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.CPU5_LED) != ""))
                    {
                        m_Led5 = true;
                    }

                    enable = (!m_Led5);
                    break;
                case SYSTEMINFOR.CPU6_LED:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.CPU6_LED) != ""))
                    {
                        m_Led6 = true;
                    }

                    enable = (!m_Led6);
                    break;
                case SYSTEMINFOR.DRAM_LED:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.DRAM_LED) != ""))
                    {
                        m_Led7 = true;
                    }

                    enable = (!m_Led7);
                    break;
            }

            return enable;
        }

        /// <summary>
        /// Only CPU2_LED has an action.
        /// </summary>
        public override void setPhaseLED(int LED, bool ON)
        {
            switch ((SYSTEMINFOR)LED)
            {
                case SYSTEMINFOR.CPU1_LED:
                    if (SystemInfor((int)SYSTEMINFOR.CPU1_LED) != "")
                    {
                    }
                    break;
                case SYSTEMINFOR.CPU2_LED:
                    // ON writes 0 and off writes 1, the inversion that getPhaseLED undoes.
                    if (SystemInfor((int)SYSTEMINFOR.CPU2_LED) != "")
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x05, 0x01, (ON == true ? 0 : 1), -1, -1, -1);
                    break;
                case SYSTEMINFOR.CPU3_LED:
                    if (SystemInfor((int)SYSTEMINFOR.CPU3_LED) != "")
                    {
                    }
                    break;
                case SYSTEMINFOR.CPU4_LED:
                    if (SystemInfor((int)SYSTEMINFOR.CPU4_LED) != "")
                    {
                    }
                    break;
                case SYSTEMINFOR.CPU5_LED:
                    if (SystemInfor((int)SYSTEMINFOR.CPU5_LED) != "")
                    {
                    }
                    break;
                case SYSTEMINFOR.CPU6_LED:
                    if (SystemInfor((int)SYSTEMINFOR.CPU6_LED) != "")
                    {
                    }
                    break;
                case SYSTEMINFOR.DRAM_LED:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_LED) != "")
                    {
                    }
                    break;
            }
        }

        /// <summary>
        /// Converts a raw byte with one of two quadratics. Below 0x80, 64 gives -5.32 + 56.52 +
        /// 60.62 = 111. From 0x80 up, 128 gives -47.51 - 15.45 + 111.63 = 48. The result is
        /// truncated to int.
        /// </summary>
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double data;
            if (MOSTemp < 0x80)
                data = -0.0013 * (MOSTemp * MOSTemp) + 0.8832 * MOSTemp + 60.623;
            else
                data = -0.0029 * (MOSTemp * MOSTemp) - 0.1207 * MOSTemp + 111.63;

            return (int)data;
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

        public override double getPin(bool bHWAction = false)
        {
            double pin = getVin(bHWAction) * getIin(bHWAction);
            return pin;
        }

        public override double getPout(bool bHWAction = false)
        {
            double pout = getIout(bHWAction) * getVout(bHWAction);
            return pout;
        }

        /// <summary>
        /// Output over input power as a percentage.
        /// </summary>
        public override double getEfficiency(bool bHWAction = false)
        {
            double value = 0;

            double pin = getPin(bHWAction);
            double pout = getPout(bHWAction);

            value = pout / pin * 100;

            // A result over 100 becomes 90. With pin 0 and pout positive the division gives
            // infinity, which this line also turns into 90.
            if (value > 100) value = 90;

            return Math.Max(value, 0);
        }

        /// <summary>
        /// Three decimals with at least two integer digits, so 5.5 prints as 05.500 W.
        /// </summary>
        public override string getPoutValue()
        {
            string data = "";
            data = String.Format("{0:00.000} W", getPout());
            return data;
        }

        public override string getEfficiencyValue()
        {
            string data = "";
            data = String.Format("{0:00.0} %", getEfficiency());
            return data;
        }

        /// <summary>
        /// Passes the CPU_PHASE address and the apsconfig bytes to uP1618 and returns its answer.
        /// </summary>
        public override bool checkCPUAutoPhase()
        {
            return uP1618.checkCPUAutoPhase((int)DEVICE_SLAVE_ADDRESS.CPU_PHASE, apsconfig);
        }

        /// <summary>
        /// Phase items refresh their cache only when bHWAction is true and the item is labelled.
        /// </summary>
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int value = 0;
            int data = Phase;
            switch ((SYSTEMINFOR)Phase)
            {
                case SYSTEMINFOR.PHASE1:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE1) != "")
                            m_Phase1 = getPhase1();
                    }
                    value = m_Phase1;
                    // Shows the low nibble as the count, so 0x14 prints as 4 phase.
                    sPhase = Convert.ToString(value & 0x0F) + " phase";
                    break;
                case SYSTEMINFOR.PHASE2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE2) != "")
                            m_Phase2 = getPhase2();
                    }
                    value = m_Phase2;
                    // Cached values 0 and 1 both index the first entry, Auto.
                    sPhase = csPhase2To6[value >> 4];
                    break;
                case SYSTEMINFOR.PHASE3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE3) != "")
                            m_Phase3 = getPhase3();
                    }
                    value = m_Phase3;
                    sPhase = csPhase2To6[value >> 4];
                    break;
                case SYSTEMINFOR.PHASE4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE4) != "")
                            m_Phase4 = getPhase4();
                    }
                    value = m_Phase4;
                    sPhase = csPhase2To6[value >> 4];
                    break;
                case SYSTEMINFOR.PHASE5:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE5) != "")
                            m_Phase5 = getPhase5();
                    }
                    value = m_Phase5;
                    sPhase = csPhase2To6[value >> 4];
                    break;
                case SYSTEMINFOR.PHASE6:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE6) != "")
                            m_Phase6 = getPhase6();
                    }
                    value = m_Phase6;
                    sPhase = csPhase2To6[value >> 4];
                    break;
                case SYSTEMINFOR.SVID_VAL:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.PHASE1) == "CPU Phase Mode" || SystemInfor((int)SYSTEMINFOR.PHASE1) == "CPU Phase"))
                    {
                        // value is still 0 when copied into data, so the 0 case is taken and
                        // m_svid becomes 0x00 with Auto.
                        data = value;
                        switch (data)
                        {
                            case 0:
                                m_svid = 0x00;
                                sPhase = "Auto";
                                break;
                            default:
                                m_svid = 0x02;
                                sPhase = "Disabled";
                                break;
                        }
                    }
                    value = m_svid;
                    break;
            }

            return value;
        }

        /// <summary>
        /// Bit 4 is clear when uP1618 reports auto phase and set otherwise. The low bits are 2 plus
        /// three GPIO reads: auto phase with reads of 1, 0 and 1 gives 0x04, and the same reads
        /// without auto phase give 0x14.
        /// </summary>
        private int getPhase1()
        {
            int Phase1 = (checkCPUAutoPhase() == true ? 0 : 1) << 4;

            int Phase2 = 0x2;

            // The three GPIO values are added, not combined as bits, so they count towards the
            // phase number.
            int data1 = Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 0x05);
            int data2 = Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 0x06);
            int data3 = Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 0x07);
            Phase2 += data1 + data2 + data3;

            return Phase1 + Phase2;
        }

        /// <summary>
        /// Reads I/O port 0x050C and returns 0 when bit 0 is set and 1 when it is clear.
        /// </summary>
        private int getPhase2()
        {
            byte data = (byte)Class_PELRAVELCommService.readIOPort(0x050C);
            data &= 0x01;
            return data == 0x01 ? 0 : 1;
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
        /// Routes each phase to its helper when it is labelled. Only setPhase1 writes to hardware,
        /// through uP1618.
        /// </summary>
        public override void setPhase(int Phase, int PhaseNum)
        {
            switch ((SYSTEMINFOR)Phase)
            {
                case SYSTEMINFOR.PHASE1:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE1) != "")
                        setPhase1(PhaseNum);
                    break;
                case SYSTEMINFOR.PHASE2:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE2) != "")
                        setPhase2(PhaseNum);
                    break;
                case SYSTEMINFOR.PHASE3:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE3) != "")
                        setPhase3(PhaseNum);
                    break;
                case SYSTEMINFOR.PHASE4:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE4) != "")
                        setPhase4(PhaseNum);
                    break;
                case SYSTEMINFOR.PHASE5:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE5) != "")
                        setPhase5(PhaseNum);
                    break;
                case SYSTEMINFOR.PHASE6:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE6) != "")
                        setPhase6(PhaseNum);
                    break;
            }
        }

        /// <summary>
        /// Passes the requested phase number together with the CPU_PHASE address and apsconfig.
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

        /// <summary>
        /// Each case reads one CMOS byte through readCMOS and picks bits from it. A BitArray built
        /// from a byte puts the least significant bit at index 0, so index 5 tests mask 0x20.
        /// </summary>
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            byte value = 0;
            switch ((SYSTEMINFOR)FuncType)
            {
                case SYSTEMINFOR.LD_CHECK:
                    int ibpc = 0x05;
                    // current is declared in this case, but later cases reuse it because all
                    // sections of a switch share one scope. Moving or renaming it here breaks
                    // them.
                    byte current = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    BitArray bitArray = new BitArray(new byte[] { current });

                    int Data = (bitArray[ibpc] ? 1 : 0);
                    value = bitArray[ibpc] ? (byte)1 : (byte)0;
                    break;
                case SYSTEMINFOR.CPU_PVMODE:
                    int ibpc2 = 0x04;
                    byte current2 = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    BitArray bitArray2 = new BitArray(new byte[] { current2 });

                    // Copies the bits into a 0/1 byte array and takes index 4, which is the same
                    // as testing mask 0x10.
                    bool[] bpArr = new bool[bitArray2.Count];
                    bitArray2.CopyTo(bpArr, 0);
                    byte[] result2 = bpArr.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    value = result2[ibpc2];
                    break;
                case SYSTEMINFOR.CPU_FIDVID:
                    // Keeps the low six bits (0 to 63). For the one CPU type string the code
                    // compares against, values at or below 0x1B are raised to 0x1B (27).
                    value = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xED));
                    value &= 0x3F;
                    string CPUModel = ""; string CPUType = ""; string CPUCode = "";
                    Class_MSICPUService.getCPUInfo_Name(ref CPUModel, ref CPUType, ref CPUCode);
                    if (CPUType.ToUpper() == "2600K")
                        if (value <= 0x1B) value = 0x1B;
                    break;
                case SYSTEMINFOR.CPU_OVERRIDE_MODE:
                    int ibc = 6;
                    int ifc = 7;
                    // The top two bits of byte 0xD8 select the label: 0x80 >> 6 = 2 gives Enabled.
                    // A value of 3 is past the three-entry list, so sFunc keeps Auto.
                    sFunc = vt.PLLOverride[0];
                    current = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                    value = (byte)(current >> ibc);
                    if (value < vt.PLLOverride.Count())
                        sFunc = vt.PLLOverride[value];

                    break;
                case SYSTEMINFOR.CPU_PHASE_STATUS:
                    int ibp = 0x07;
                    int ibpc3 = 0x01;
                    current = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    // sFunc reports bit 1 and the return value reports bit 7 of the same byte.
                    BitArray bitArray3 = new BitArray(new byte[] { current });
                    bool bData = bitArray3[ibpc3];
                    sFunc = bData ? "1" : "0";
                    value = bitArray3[ibp] ? (byte)1 : (byte)0;
                    break;
            }
            return value;
        }

        /// <summary>
        /// Each case reads a CMOS byte, changes chosen bits and writes it back. The PVMODE, FIDVID,
        /// PHASE_MODE and PHASE_STATUS writes are followed by a write of 0x86 to I/O port 0xB2; the
        /// LD_CHECK and OVERRIDE_MODE writes are not.
        /// </summary>
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte bvalue;
            switch ((SYSTEMINFOR)FuncType)
            {
                case SYSTEMINFOR.LD_CHECK:
                    // The CHIPSET label returned by SystemInfor never equals the compared string,
                    // so bit 3 is the one used.
                    int ibpc = SystemInfor((int)SYSTEMINFOR.CHIPSET, 0).ToUpper() == "P67" ? 0x01 : 0x03;
                    int ibp2 = 2;
                    bvalue = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE7);
                    byte[] barr = new byte[] { bvalue };
                    BitArray bitArray = new BitArray(barr);
                    bool[] barr2 = new bool[bitArray.Count];
                    bitArray.CopyTo(barr2, 0);
                    byte[] bLD_CHECK = barr2.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    // ValueToSet replaces one bit, so only 0 and 1 keep it to one bit. The fold
                    // ORs each element in, so a larger value would also set bits above that
                    // position.
                    bLD_CHECK[ibpc] = ValueToSet;
                    bLD_CHECK[ibp2] = 1;
                    // BitArray order is least significant first. Reversing puts the most
                    // significant bit first, so the shift-and-OR fold rebuilds the byte: 0x00 with
                    // ValueToSet 1 sets bits 3 and 2 and writes 0x0C.
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(bLD_CHECK);

                    Int32 iBitValue = bLD_CHECK.Aggregate(0, (acc, bit) => (acc << 1) | bit);

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, iBitValue);
                    break;
                case SYSTEMINFOR.CPU_PVMODE:
                    int ibpc2 = 4;
                    int ibpc4 = 5;
                    bvalue = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    byte[] barr4 = new byte[] { bvalue };
                    BitArray bitArray4 = new BitArray(barr4);
                    bool[] bPVMODE = new bool[bitArray4.Count];
                    bitArray4.CopyTo(bPVMODE, 0);
                    byte[] bCPU_PVMODE = bPVMODE.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    // Bit 4 takes the value and bit 5 is always set, so 0x00 with 1 becomes 0x30.
                    bCPU_PVMODE[ibpc2] = ValueToSet;
                    bCPU_PVMODE[ibpc4] = 1;
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(bCPU_PVMODE);

                    Int32 iBitValue2 = bCPU_PVMODE.Aggregate(0, (acc, bit) => (acc << 1) | bit);

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, iBitValue2);
                    // Writes 0x86 to I/O port 0xB2 right after the CMOS update, as the FIDVID,
                    // PHASE_MODE and PHASE_STATUS cases also do.
                    Class_PELRAVELCommService.writeIOPort(0x00B2, 0x86);
                    break;
                case SYSTEMINFOR.CPU_FIDVID:
                    int icpu1 = 0x06, icpu2 = 0x07;
                    Int32 iFIDVID = (Int32)Convert.ToDouble(ValueToSet);
                    // Bits 6 and 7 are always set on top of the value, so 0x1B is written as 0xDB.
                    iFIDVID |= 1 << icpu2;
                    iFIDVID |= 1 << icpu1;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xED, iFIDVID);
                    Class_PELRAVELCommService.writeIOPort(0x00B2, 0x86);
                    break;
                case SYSTEMINFOR.CPU_OVERRIDE_MODE:
                    int icpu4 = 0x06, icpu5 = 0x07;
                    bvalue = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xD8);
                    // Keeps the low six bits, puts ValueToSet at bit 6 and up, and always sets bit
                    // 0: 0xC4 with 2 becomes 0x04 | 0x80 | 0x01 = 0x85.
                    bvalue &= 0x3F;
                    
                    Int32 iBitValue1 = Convert.ToInt32(Convert.ToDouble(ValueToSet));
                    iBitValue1 = iBitValue1 << icpu4 | bvalue;
                    iBitValue1 |= 1;

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, iBitValue1);
                    break;
                case SYSTEMINFOR.CPU_PHASE_MODE:
                    int ibpc3 = 0x04;
                    bvalue = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    byte[] barr3 = new byte[] { bvalue };
                    BitArray bitArray3 = new BitArray(barr3);
                    // Sets bit 4 and keeps the rest. CopyTo an int array packs the eight bits into
                    // the low byte of element 0, so 0x00 becomes 0x10.
                    bitArray3[ibpc3] = true;
                    int[] CPU_PHASE_MODE = new int[1];
                    bitArray3.CopyTo(CPU_PHASE_MODE, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, CPU_PHASE_MODE[0]);
                    Class_PELRAVELCommService.writeIOPort(0x00B2, 0x86);
                    break;
                case SYSTEMINFOR.CPU_PHASE_STATUS:

                    int ibp1 = 0x00;
                    int ibp3 = 0x01;
                    // This is the ibp2 declared in the LD_CHECK section, reassigned here because
                    // the switch sections share one scope.
                    ibp2 = 0x02;
                    int ibp4 = 0x04;
                    int ibp5 = 0x05;
                    int ibp6 = 0x06;
                    bvalue = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    byte[] barr5 = new byte[] { bvalue };
                    BitArray bitArray5 = new BitArray(barr5);
                    // Bits 0 and 6 are cleared, 2 and 4 are set, 1 and 5 follow ValueToSet > 0,
                    // and 3 and 7 are kept. 0xFF with 0 becomes 0x9C; with 1 it becomes 0xBE.
                    bitArray5[ibp1] = false;
                    bitArray5[ibp3] = (ValueToSet > 0) ? true : false;
                    bitArray5[ibp2] = true;
                    bitArray5[ibp4] = true;
                    bitArray5[ibp5] = (ValueToSet > 0) ? true : false;
                    bitArray5[ibp6] = false;

                    int[] CpuPhaseStatus1 = new int[1];
                    bitArray5.CopyTo(CpuPhaseStatus1, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, CpuPhaseStatus1[0]);
                    Class_PELRAVELCommService.writeIOPort(0x00B2, 0x86);
                    break;
            }
        }

        /// <summary>
        /// pos is a table index in getVolCount order, and each item is written only when labelled.
        /// Mailbox items go through the set* helpers, SMBus items write the code stored at pos in
        /// the matching ToSMBVal list, and the pv3203 items are changed in steps.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            int curpos = 0;
            switch ((SYSTEMINFOR)Vol)
            {
                case SYSTEMINFOR.RINGCLOCK:
                    if (SystemInfor((int)SYSTEMINFOR.RINGCLOCK) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case SYSTEMINFOR.VCCIO:
                    if (SystemInfor((int)SYSTEMINFOR.VCCIO) != "")
                    {
                        // Writes the value to the mailbox, then two fixed SMBus registers, then
                        // the VCCINToSMBVal code for the same position. Position 800 writes 200000
                        // to the mailbox and code 151.
                        setSVIDVol((int)vt.Vol1[pos]);
                        Class_MSISMBService.ByteWrite(0x8A, 0xD4, 0x21);
                        Class_MSISMBService.ByteWrite(0x8A, 0xD6, 0x03);
                        Class_MSISMBService.ByteWrite(0x8A, 0xDA, VCCINToSMBVal[pos]);
                    }
                    break;
                case SYSTEMINFOR.CPUCORE:
                    if (SystemInfor((int)SYSTEMINFOR.CPUCORE) != "")
                        setVol1((int)vt.Vol2[pos]);
                    break;
                case SYSTEMINFOR.RINGVOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.RINGVOLTAGE) != "")
                        setRingVol((int)vt.Vol3[pos]);
                    break;
                case SYSTEMINFOR.VTT:
                    if (SystemInfor((int)SYSTEMINFOR.VTT) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 0x03, vt.Vol4ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.VCC:
                    if (SystemInfor((int)SYSTEMINFOR.VCC) != "")
                    {
                        curpos = 0;
                        // Reads the current position first so the change can be made in steps.
                        // Each write moves at most five entries (0.05 V): going from index 60 to
                        // 73 writes 65, 70 and 73. The value written is the table value / 100, the
                        // inverse of getVol's * 100.
                        getVol((int)SYSTEMINFOR.VCC, ref curpos, true);

                        if (pos >= curpos)
                        {
                            while (true) //dead loop:DO NOT CHANGE!!!!!
                            {
                                curpos = ((pos - curpos) > 5) ? curpos + 5 : pos;
                                pv3203.setVolReg(66, (int)vt.Vol5[curpos] / 100);
                                if (pos == curpos) { break; }
                            }
                        }
                        else
                        {
                            while (true) //dead loop:DO NOT CHANGE!!!!!
                            {
                                // The downward branch moves in the same five-entry steps: from 73
                                // to 60 it writes 68, 63 and 60.
                                curpos = ((curpos - pos) > 5) ? curpos - 5 : pos;
                                pv3203.setVolReg(66, (int)vt.Vol5[curpos] / 100);
                                if (pos == curpos) { break; }
                            }
                        }
                    }
                    break;
                case SYSTEMINFOR.VTTDDR:
                    if (SystemInfor((int)SYSTEMINFOR.VTTDDR) != "")
                    {
                        curpos = 0;
                        getVol((int)SYSTEMINFOR.VTTDDR, ref curpos, true);

                        if (pos >= curpos)
                        {
                            while (true) //dead loop:DO NOT CHANGE!!!!!
                            {
                                curpos = ((pos - curpos) > 5) ? curpos + 5 : pos;
                                pv3203.setVolReg(68, (int)vt.Vol6[curpos] / 100);
                                if (pos == curpos) { break; }
                            }
                        }
                        else
                        {
                            while (true) //dead loop:DO NOT CHANGE!!!!!
                            {
                                curpos = ((curpos - pos) > 5) ? curpos - 5 : pos;
                                pv3203.setVolReg(68, (int)vt.Vol6[curpos] / 100);
                                if (pos == curpos) { break; }
                            }
                        }
                    }
                    break;
                case SYSTEMINFOR.DDRVREF1:
                    if (SystemInfor((int)SYSTEMINFOR.DDRVREF1) != "")
                        Class_MSISMBService.ByteWrite(0x24, 0x01, vt.DDRRefToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.DDRVREF2:
                    if (SystemInfor((int)SYSTEMINFOR.DDRVREF2) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x01, vt.DDRRef2ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.DDRVREF3:
                    if (SystemInfor((int)SYSTEMINFOR.DDRVREF3) != "")
                        Class_MSISMBService.ByteWrite(0x24, 0x02, vt.DDRRef3ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.DDRVREF4:
                    if (SystemInfor((int)SYSTEMINFOR.DDRVREF4) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x02, vt.DDRRef4ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.DDRVREF5:
                    // DDRVREF5 is written through the GT mailbox domain, the same one getGTOffset
                    // reads.
                    if (SystemInfor((int)SYSTEMINFOR.DDRVREF5) != "")
                        setGTVol((int)vt.DDRRef5[pos]);
                    break;
                case SYSTEMINFOR.DDRVREF6:
                    if (SystemInfor((int)SYSTEMINFOR.DDRVREF6) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 0x01, vt.DDRRef6ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.DDRVREF7:
                    if (SystemInfor((int)SYSTEMINFOR.DDRVREF7) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 0x02, vt.DDRRef7ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.VOFFSET1:
                    // The domain numbers 0, 2, 1, 3, 4 and 5 must stay in step with getVol's
                    // offset cases.
                    if (SystemInfor((int)SYSTEMINFOR.VOFFSET1) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case SYSTEMINFOR.VOFFSET2:
                    if (SystemInfor((int)SYSTEMINFOR.VOFFSET2) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case SYSTEMINFOR.VOFFSET3:
                    if (SystemInfor((int)SYSTEMINFOR.VOFFSET3) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case SYSTEMINFOR.VOFFSET4:
                    if (SystemInfor((int)SYSTEMINFOR.VOFFSET4) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case SYSTEMINFOR.VOFFSET5:
                    if (SystemInfor((int)SYSTEMINFOR.VOFFSET5) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case SYSTEMINFOR.VOFFSET6:
                    if (SystemInfor((int)SYSTEMINFOR.VOFFSET6) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// Converts table units to 1/1024 V steps for mailbox command 0x11 domain 0, which
        /// getVCoreOffset reads back with 0x10. 120000 gives (12288 + 5)/10 = 1229 (0x4CD), and
        /// 100000 gives 1024. A negative value, the Auto entry, writes 0.
        /// </summary>
        private void setVol1(int pos)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0, (pos) < 0 ? 0 : ((pos * 1024 / 10000) + 5) / 10);
        }

        /// <summary>
        /// Uses the same conversion with command 0x13, which getSVIDOffset reads back with 0x12.
        /// 200000 gives (20480 + 5)/10 = 2048.
        /// </summary>
        private void setSVIDVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x13, 0, (Vol) < 0 ? 0 : ((Vol * 1024 / 10000) + 5) / 10);
        }

        /// <summary>
        /// Domain 2, the ring domain that getRingOffset reads back.
        /// </summary>
        private void setRingVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 2, (Vol) < 0 ? 0 : ((Vol * 1024 / 10000) + 5) / 10);
        }

        /// <summary>
        /// Domain 1, the domain that getGTOffset reads back.
        /// </summary>
        private void setGTVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 1, (Vol) < 0 ? 0 : ((Vol * 1024 / 10000) + 5) / 10);
        }

        /// <summary>
        /// Zero is sent as 0. 5000 becomes (512 + 5)/10 = 51, which getVolOffset turns back into
        /// 5000.
        /// </summary>
        private void setVolOffset(int Vol, int Offset)
        {
            Class_MSICPUService.setMailBoxOffsetData(Vol, (Offset) == 0 ? Offset : ((Offset * 1024 / 10000) + 5) / 10);
        }

        /// <summary>
        /// Returns the display label for an item. Absent items and unlisted values get an empty
        /// string, which the rest of the class treats as not present. RINGCLOCK needs the built
        /// ring table, CPURATIO depends on m_CoreNo and VOFFSET5 on m_CPUName; the others are
        /// constants or flag reads.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string data = "";
            switch ((SYSTEMINFOR)info)
            {
                case SYSTEMINFOR.MCH:
                    data = "Intel";
                    break;
                case SYSTEMINFOR.CHIPSET:
                    data = "X99";
                    break;
                case SYSTEMINFOR.SB_VENDOR:
                    data = "Intel";
                    break;
                case SYSTEMINFOR.SB:
                    data = "X99";
                    break;
                case SYSTEMINFOR.SUPERIO_VENDOR:
                    data = "Nuvoton";
                    break;
                case SYSTEMINFOR.SUPERIO:
                    data = "NCT6792D";
                    break;
                case SYSTEMINFOR.PLLOVERRIDE:
                    break;
                case SYSTEMINFOR.RINGCLOCK:
                    // Labelled only when the ring table ends at 80. The table must be built and
                    // non-empty, or the index -1 throws.
                    data = (vt.RingRatio[vt.RingRatio.Count() - 1] == 80 ? "Ring Ratio" : "");
                    break;
                case SYSTEMINFOR.CPURATIO:
                    // Labelled unless the CPU has more than eight cores and BoolKsku is false, so
                    // a six-core CPU always shows the ratio item.
                    data = (!((m_CoreNo > 0x08) && !this.CPU.BoolKsku()) ? "CPU Ratio" : "");
                    break;
                case SYSTEMINFOR.GT:
                    break;
                case SYSTEMINFOR.GPMODE:
                    data = "1";
                    break;
                case SYSTEMINFOR.BASECLOCK:
                    data = "100";
                    break;
                case SYSTEMINFOR.BCLOCK:
                    data = "Base Clock (MHz)";
                    break;
                case SYSTEMINFOR.PLLOVERRIDE_CPU:
                    data = "1";
                    break;
                case SYSTEMINFOR.PHASE_DOC:
                    break;
                case SYSTEMINFOR.VCCIO:
                    data = "VCCIN Voltage";
                    break;
                case SYSTEMINFOR.CPUCORE:
                    data = "CPU Core Voltage";
                    break;
                case SYSTEMINFOR.RINGVOLTAGE:
                    data = "Ring Voltage";
                    break;
                case SYSTEMINFOR.VTT:
                    data = "CPU VCCIO Voltage";
                    break;
                case SYSTEMINFOR.VCC:
                    data = "DRAM CH_A/B (V)";
                    break;
                case SYSTEMINFOR.VTTDDR:
                    data = "DRAM CH_C/D (V)";
                    break;
                case SYSTEMINFOR.DDRVREF:
                    data = "DDR VREF";
                    break;
                case SYSTEMINFOR.DDRVREF1:
                    data = "DRAM VPP CH_A/B (V)";
                    break;
                case SYSTEMINFOR.DDRVREF2:
                    data = "DRAM VPP CH_C/D (V)";
                    break;
                case SYSTEMINFOR.DDRVREF3:
                    data = "DRAM VREF CH_A/B (V)";
                    break;
                case SYSTEMINFOR.DDRVREF4:
                    data = "DRAM VREF CH_C/D (V)";
                    break;
                case SYSTEMINFOR.DDRVREF5:
                    break;
                case SYSTEMINFOR.DDRVREF6:
                    data = "PCH 1.05 Voltage";
                    break;
                case SYSTEMINFOR.DDRVREF7:
                    data = "PCH 1.5 Voltage";
                    break;
                case SYSTEMINFOR.VOFFSET1:
                    data = "CPU Core Voltage Offset";
                    break;
                case SYSTEMINFOR.VOFFSET2:
                    data = "Ring Voltage Offset";
                    break;
                case SYSTEMINFOR.VOFFSET3:
                    break;
                case SYSTEMINFOR.VOFFSET4:
                    data = "SA Voltage Offset";
                    break;
                case SYSTEMINFOR.VOFFSET5:
                    // Labelled only when the cached CPU name contains the compared string.
                    data = m_CPUName.Contains("Broadwell") ? "IO Analog Voltage Offset" : "";
                    break;
                case SYSTEMINFOR.VOFFSET6:
                    break;
                case SYSTEMINFOR.SENSORVOL1:
                    data = "VCCIN Voltage";
                    break;
                case SYSTEMINFOR.SENSORVOL2:
                    data = "CPU VCCIO Voltage";
                    break;
                case SYSTEMINFOR.SENSORVOL3:
                    data = "DRAM CH_A/B Voltage";
                    break;
                case SYSTEMINFOR.SENSORVOL4:
                    data = "DRAM CH_C/D Voltage";
                    break;
                case SYSTEMINFOR.SENSORVOL5:
                    data = "DRAM VPP CH_A/B Voltage";
                    break;
                case SYSTEMINFOR.SENSORVOL6:
                    data = "DRAM VPP CH_C/D Voltage";
                    break;
                case SYSTEMINFOR.SENSORVOL7:
                    break;
                case SYSTEMINFOR.FAN1THRESHOLD:
                    break;
                case SYSTEMINFOR.SYSFAN1:
                    data = "CPU Fan 1";
                    break;
                case SYSTEMINFOR.SYSFAN2:
                    data = "CPU Fan 2";
                    break;
                case SYSTEMINFOR.SYSFAN3:
                    data = "System Fan 1";
                    break;
                case SYSTEMINFOR.SYSFAN4:
                    data = "System Fan 2";
                    break;
                case SYSTEMINFOR.SYSFAN5:
                    data = "System Fan 3";
                    break;
                case SYSTEMINFOR.PUMP_FAN5:
                    break;
                case SYSTEMINFOR.PHASE1:
                    break;
                case SYSTEMINFOR.PHASE2:
                    break;
                case SYSTEMINFOR.PHASE3:
                    break;
                case SYSTEMINFOR.PHASE4:
                    break;
                case SYSTEMINFOR.PHASE5:
                    break;
                case SYSTEMINFOR.PHASE6:
                    break;
                case SYSTEMINFOR.CLOCKOUT_DIRECTION:
                    break;
                case SYSTEMINFOR.PE1_CPU_MODE_ENABLE:
                    break;
                case SYSTEMINFOR.PE1_CPU_MODE:
                    break;
                case SYSTEMINFOR.SATA3_OVERCLOCK_MODE:
                    data = "1";
                    break;
                case SYSTEMINFOR.XTALKILLER:
                    data = "1";
                    break;
                case SYSTEMINFOR.PEG_LED:
                    break;
                case SYSTEMINFOR.PEG_LED1:
                    data = "1";
                    break;
                case SYSTEMINFOR.PEG_LED2:
                    data = "";
                    break;
                case SYSTEMINFOR.TEMP1:
                    data = "CPU";
                    break;
                case SYSTEMINFOR.TEMP2:
                    data = "System";
                    break;
                case SYSTEMINFOR.TEMP3:
                    data = "";
                    break;
                case SYSTEMINFOR.KILLER:
                    data = "Killer";
                    break;
                case SYSTEMINFOR.CPU_OVERRIDE:
                    data = "1";
                    break;
                case SYSTEMINFOR.CPU_MODE:
                    // Labelled when the top bit of the get_NewBios byte is set, so 0x80 gives "1".
                    data = (System.Convert.ToByte(Class_PELRAVELCommService.get_NewBios()) >> 7) == 0x01 ? "1" : "";
                    break;
                case SYSTEMINFOR.CPU_PHASE:
                    // Labelled when bit 6 of the get_NewFlag byte is set, so 0x40 gives "1".
                    data = ((Convert.ToByte(Class_PELRAVELCommService.get_NewFlag()) & 0x40) >> 6) == 0x01 ? "1" : "";
                    break;
                case SYSTEMINFOR.CPUCOREFREQUENCY:
                    break;
                case SYSTEMINFOR.MEMORYFREQUENCY:
                    break;
                case SYSTEMINFOR.VOLTSTART:
                    break;
                case SYSTEMINFOR.TEMP4:
                    break;
                case SYSTEMINFOR.TEMP5:
                    break;
                case SYSTEMINFOR.SVID_VAL:
                    break;
            }
            return data;
        }

        /// <summary>
        /// GetBIOS and GetBIOSB pass the same slTemp list by reference to the BIOS data service.
        /// </summary>
        public override string GetBIOS(string ItemName, ref bool HasItem)
        {
            return Class_MSIBIOSDataService.GetBIOS(ref slTemp, ItemName, ref HasItem);
        }

        public override string GetBIOSB(string ItemName, string strbefore, ref bool HasItem)
        {
            return Class_MSIBIOSDataService.GetBIOSB(ref slTemp, ItemName, strbefore, ref HasItem);
        }

        public override string GetBIOSC(ref List<string> timing, string ItemName,
                                        string Title, ref bool HasItem, string number = "", string Question = "")
        {
            return Class_MSIBIOSDataService.GetBIOSC(ref timing, ItemName, Title, ref HasItem, number, Question);
        }

        public override bool SetBIOS(string ItemName, string DataStr, string Write = "")
        {
            return Class_MSIBIOSDataService.SetBIOS(ItemName, DataStr, Write);
        }

        public override bool SetBIOSB(string ItemName, string DataStr,
                                      string BeforeName, string Write = "")
        {
            return Class_MSIBIOSDataService.SetBIOSB(ItemName, DataStr, BeforeName, Write);
        }

        public override void SetBIOSC(string ItemName, string DataStr,
                                      string Title, string number = "", string Write = "")
        {
            Class_MSIBIOSDataService.SetBIOSC(ItemName, DataStr, Title, number, Write);
        }


        /// <summary>
        /// Passes straight to the BIOS data service; SCEWinSetValue below does the same for its
        /// SetValue call.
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
