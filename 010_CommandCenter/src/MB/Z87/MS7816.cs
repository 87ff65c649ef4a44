/*
 * Adapts one mainboard family to the program's Mainboard interface. It turns UI requests for
 * clocks, ratios, voltages, fans, phases, LEDs, CMOS options and BIOS items into calls on the
 * comm, Super I/O, SMBus, clock, CPU, DDR and BIOS-data services created in the constructor. The
 * constructor builds the vt value tables that the voltage getters, setters and warning checks
 * index into, so those tables exist before any position-based call. Most getters read hardware
 * into an m_ field when bHWAction is true and otherwise return that cached field. Voltages are
 * integers in 1/100000 V, converted to and from CPU mailbox units by the factor 1024/10000 with
 * rounding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CommandCenter.Class;
using CommandCenter.DDR.Timing;
using CommandCenter.CPU;
using CommandCenter.CPU.Intel.HaswellCPU;
using CommandCenter.UPI;
using System.Collections;
using ExtensionMethods;

namespace CommandCenter.MB.Z87
{
    /// <summary>
    /// SystemInfor acts as the feature switch for this class. A non-empty label for an item means
    /// the board offers it, and nearly every hardware read, write and table build checks that label
    /// before touching anything, so an item whose label is empty keeps its cached value and an
    /// empty table.
    /// </summary>
    class MS7816 : Mainboard
    {
        /// <summary>
        /// Service objects are created once in the constructor and used by every member.
        /// HaswellCPU, DDRTIMING and uP1618 receive the same instances, so they reach hardware
        /// through the same objects as this class.
        /// </summary>
        CommandCenter.Class.Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        CommandCenter.Class.Class_MSISMBService Class_MSISMBService = null;
        CommandCenter.Class.Class_PELRAVELClockService Class_PELRAVELClockService = null;
        CommandCenter.Class.Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        CommandCenter.Class.Class_MSICPUService Class_MSICPUService = null;
        CommandCenter.Class.Class_MSIWMIService Cass_MSIWMIService = null;
        CommandCenter.Class.Class_MSIDDRService Class_MSIDDRService = null;
        CommandCenter.DDR.Timing.DDRTIMING ddrtiming = null;
        CommandCenter.CPU.CPU CPU = null;
        CommandCenter.UPI.uP1618 uP1618 = null;

        /// <summary>
        /// Device and register numbers for SMBus access. Each VOLn_SLV/VOLn_PORT or
        /// REFVOLn_SLV/REFVOLn_PORT pair is passed, cast to int, as the two address arguments of
        /// Class_MSISMBService.ByteRead and ByteWrite. C# allows equal enum values, so several
        /// members share one number.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS : int
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0xFF, VOL1_PORT = 0xFF,
            VOL2_SLV = 0xFF, VOL2_PORT = 0xFF,
            VOL3_SLV = 0xFF, VOL3_PORT = 0xFF,
            VOL4_SLV = 0x20, VOL4_PORT = 0x1,
            VOL5_SLV = 0x20, VOL5_PORT = 0x2,
            VOL6_SLV = 0x26, VOL6_PORT = 0x1,
            REFVOL1_SLV = 0x26, REFVOL1_PORT = 0x2,
            REFVOL2_SLV = 0x26, REFVOL2_PORT = 0x3,
            REFVOL3_SLV = 0x28, REFVOL3_PORT = 0x1,
            REFVOL4_SLV = 0x28, REFVOL4_PORT = 0x2,
            REFVOL5_SLV = 0x8A, REFVOL5_PORT = 0xFF,
            REFVOL6_SLV = 0xFF, REFVOL6_PORT = 0xFF,
            /// <summary>
            /// Cast to byte and passed to uP1618 for both the auto-phase check and phase writes.
            /// </summary>
            CPU_PHASE = 0x8A,
            POWER_METER = 0xB4,
            POWERGEN = 0x00,
            /// <summary>
            /// HW_MONITOR2 and HW_MONITOR3 go only to the comm service constructor.
            /// </summary>
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        }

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
            DRMOS10 = 26
        }

        /// <summary>
        /// Channel numbers that the amp and watt readouts pass to getPowerCardValue. Each channel
        /// has its own linear conversion in those methods.
        /// </summary>
        private enum POWERCARD : int
        {
            V1 = 32,
            V2 = 33,
            V3 = 34
        }

        /// <summary>
        /// Limits used by IsWarningLevel and getWarningLevel. Voltage members use the same 1/100000
        /// V units as the vt tables, so Vol1_Upper 230000 is 2.3 V. The FSB members are compared
        /// directly with vt.FSB entries.
        /// </summary>
        private enum VOLTAGE_THRESHOLD : int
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

        /*OC Setting Constant*/
        private const int VOLTAGE = 0;
        private const int OVERVOTAGE = 20000;
        /// <summary>
        /// Divisor applied at the end of getVol, turning 1/100000 V into volts, e.g. 180000 /
        /// 100000 = 1.8.
        /// </summary>
        private const int VOLT_UNIT = 100000;
        private const int VOLT_STEP = 8;

        /// <summary>
        /// Last known value of each voltage item, in 1/100000 V. getVol overwrites one only when a
        /// hardware read finds a table match, so a failed lookup leaves the previous value in
        /// place.
        /// </summary>
        protected long m_Vol1, m_Vol2, m_Vol3, m_Vol4, m_Vol5, m_Vol6;
        protected long m_RefVol1, m_RefVol2, m_RefVol3, m_RefVol4, m_RefVol5, m_RefVol6;
        protected long m_VolOffset1, m_VolOffset2, m_VolOffset3, m_VolOffset4, m_VolOffset5, m_VolOffset6;
        /// <summary>
        /// Sensor voltages in volts, stored by the get*SensorVolt methods and returned unchanged
        /// when they are called without bHWAction.
        /// </summary>
        protected float m_CPUSensorVolt = 0, m_33SensorVolt = 0, m_5SensorVolt = 0, m_12SensorVolt = 0, m_GPUSensorVolt = 0;
        protected float m_GPUFrequency;
        /*OC DATA*/
        protected float m_GTMutilper = 0;
        /// <summary>
        /// Ratio caches. getRingMutilper and getRingsetMutilper both write m_RingMutilper, and
        /// getCPUMutilper and getCPUsetMutilper both write m_CPUMutilper. A call without bHWAction
        /// therefore returns whichever of the pair last read hardware.
        /// </summary>
        protected float m_RingMutilper = 0;
        protected float m_CPUMutilper = 0;
        protected int m_OCGenie = 0;
        /// <summary>
        /// Core and thread counts saved by getCPUCoreAndThreadNumber. m_CoreNo stays 0 until that
        /// call, and every per-core method passes it to the CPU service.
        /// </summary>
        protected int m_CoreNo = 0;
        protected int m_ThreadNo = 0;
        protected int m_CPUTemp = 0;
        protected int m_SYSTemp = 0;
        protected int m_NBTemp = 0;
        protected int m_MOSTemp1 = 0;
        protected int m_MOSTemp2 = 0;
        protected int m_MOSTemp3 = 0;
        protected int m_MOSTemp4 = 0;
        protected int m_MOSTemp5 = 0;
        protected int m_MOSTemp6 = 0;
        protected int m_MOSTemp7 = 0;
        protected int m_MOSTemp8 = 0;
        protected int m_MOSTemp9 = 0;
        protected int m_MOSTemp10 = 0;
        /// <summary>
        /// Last accepted fan speeds. The getters reject a reading of 0x4444 or more and keep the
        /// previous value, except getSYSFan4, which stores the raw reading and filters it on
        /// return.
        /// </summary>
        protected int m_CPUFan = 0;
        protected int m_CPUFan2 = 0;
        protected int m_SYSFan1 = 0;
        protected int m_SYSFan2 = 0;
        protected int m_SYSFan3 = 0;
        protected int m_SYSFan4 = 0;
        protected int m_SYSFan5 = 0;
        /// <summary>
        /// Hardware-monitor voltages as returned by hw_GetnVolt, doubled for two rails. getVol
        /// multiplies them by 100 and divides by VOLT_UNIT, so a raw 1050 is reported as 1.05.
        /// </summary>
        protected float m_HWVol1 = 0;
        protected float m_HWVol2 = 0;
        protected float m_HWVol3 = 0;
        protected float m_HWVol4 = 0;
        protected float m_HWVol5 = 0;
        protected float m_HWVol6 = 0;
        protected float m_HWVol7 = 0;

        /// <summary>
        /// LED flags; getPhaseLED returns the negation of each one.
        /// </summary>
        protected bool m_Led1 = false;
        protected bool m_Led2 = false;
        protected bool m_Led3 = false;
        protected bool m_Led4 = false;
        protected bool m_Led5 = false;
        protected bool m_Led6 = false;
        protected bool m_Led7 = false;

        /// <summary>
        /// Power-stage readings. getIin, getIout, getVin and getVout clamp them to zero or more
        /// before they are multiplied into power.
        /// </summary>
        protected double m_Iin = 0, m_Iout = 0, m_Vin = 0, m_Vout = 0;

        /// <summary>
        /// Packed phase values as getPhase reads them: bits above the low nibble, shifted right by
        /// 4, index csPhase2To6, and for phase 1 the low nibble is a count.
        /// </summary>
        protected int m_Phase1 = 0;
        protected int m_Phase2 = 0;
        protected int m_Phase3 = 0; /*RO*/
        protected int m_Phase4 = 0; /*RO*/
        protected int m_Phase5 = 0; /*RO*/
        protected int m_Phase6 = 0; /*RO*/
        /// <summary>
        /// Value that getPhase reports for SYSINFO_PLL_Override_Mode.
        /// </summary>
        protected int m_svid = 0;

        /// <summary>
        /// Mode numbers stored by setGPMode and setOCMode. runGPMode acts on GPMode 0, 1 and 2 and
        /// does nothing for any other value.
        /// </summary>
        protected int GPMode = 0;
        protected int OCMode = 0;
        /// <summary>
        /// VTT table position and the SYSINFO index it belongs to, both set in the constructor.
        /// They stay -1 when no voltage item in the scanned range has a label containing VTT, and
        /// runGPMode then skips its VTT write.
        /// </summary>
        protected int vtt = -1;
        protected int vttVol = -1;
        protected string bios = "";

        /// <summary>
        /// Display lists filled by buildTable and copied into csItem by getVolCount.
        /// </summary>
        List<string> csFanThreshold = new List<string>();
        List<string> csFanCtl = new List<string>();
        List<string> csPhase1 = new List<string>();
        List<string> csPhase2To6 = new List<string>();
        List<string> csRatio = new List<string>();
        /// <summary>
        /// Byte lists filled by buildPhaseLimit and buildPhaseConfig. apsconfig is passed to uP1618
        /// for the auto-phase check and for phase writes.
        /// </summary>
        List<byte> apslimit = new List<byte>();
        List<byte> apsconfig = new List<byte>();
        /// <summary>
        /// Per-fan RPM limits. The list is empty until initFanLimit adds five entries.
        /// </summary>
        List<int> FanLimit = new List<int>();
        /// <summary>
        /// Default Super I/O values loaded at the end of the constructor. The getDefault* fan
        /// methods read fixed indices up to 49, so the service must supply at least 50 entries or
        /// those methods throw.
        /// </summary>
        List<int> DefaultValue = new List<int>();

        /// <summary>
        /// Scratch list refilled from hardware by GetCurrentCoreRatio and GetCurrentCoreFrequency
        /// when the clock service has no per-core data.
        /// </summary>
        List<int> TurboRatio = new List<int>();

        /// <summary>
        /// Work list passed by reference to the BIOS data service by GetBIOS and GetBIOSB.
        /// </summary>
        List<string> slTemp = new List<string>();

        /// <summary>
        /// Board ID and version stored by setMBID and returned unchanged by the getters.
        /// </summary>
        int MBID = 0;
        int MBVER = 0;
        /// <summary>
        /// Board name from the constructor. Its substrings pick the chipset string passed to the
        /// comm service and returned by SystemInfor.
        /// </summary>
        string sMB = "";
        /// <summary>
        /// True while setFanControl or setFanTempControl is writing registers. Fan speed getters
        /// skip their hardware read while it is set, and getFanControl and getFanTempControl wait
        /// in 50 ms steps until it clears.
        /// </summary>
        bool bsetFanControl = false;

        /// <summary>
        /// Work runs in a fixed order: create the services and helpers, build the value tables,
        /// record the VTT position, fill the phase byte lists, then load fan defaults. Later steps
        /// depend on earlier ones; getVol, for example, looks positions up in tables that must
        /// already be built.
        /// </summary>
        public MS7816(string _sMB)
        {
            sMB = _sMB;
            // The chipset argument is the first of three strings whose text appears in sMB, with
            // the third as the fallback. SystemInfor applies the same rule, so both agree.
            Class_PELRAVELCommService = new CommandCenter.Class.Class_PELRAVELCommService("INTEL", (sMB.IndexOf("B85") != -1) ? "B85" : ((sMB.IndexOf("H87") != -1) ? "H87" : "Z87"), 
                0 /*driver*/, 0 /*PCIControl*/, 1 /*NBRoot*/, 0 /*NBSub*/, 0 /*iGFXRoot*/, (int)DEVICE_SLAVE_ADDRESS.HW_MONITOR2, (int)DEVICE_SLAVE_ADDRESS.HW_MONITOR3, 4);
            Class_PELRAVELSuperIOService = new CommandCenter.Class.Class_PELRAVELSuperIOService();
            Class_MSISMBService = new CommandCenter.Class.Class_MSISMBService();
            Class_PELRAVELClockService = new CommandCenter.Class.Class_PELRAVELClockService("ICCPROXY_9", "");
            Class_MSICPUService = new CommandCenter.Class.Class_MSICPUService();
            Class_MSIBIOSDataService = new CommandCenter.Class.Class_MSIBIOSDataService();
            Class_MSIDDRService = new CommandCenter.Class.Class_MSIDDRService();
            // HaswellCPU builds the ratio and FSB tables inside buildTable, so it must exist
            // before the Parallel.For below.
            CPU = new CommandCenter.CPU.Intel.HaswellCPU.HaswellCPU(Class_PELRAVELCommService, Class_MSICPUService);
            // DDRTIMING receives the chipset string from SystemInfor. That string depends only on
            // sMB, so it is ready here.
            ddrtiming = new CommandCenter.DDR.Timing.DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, SystemInfor((int)SYSTEMINFOR.SYSINFO_Chipset), 4, false);
            uP1618 = new CommandCenter.UPI.uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);


            // Parallel tasks introduced in .NET Framework 4
            int first = (int)SYSTEMINFOR.SYSINFO_GPU_Ratio;
            int last = (int)SYSTEMINFOR.SYSINFO_Phase2_Fix_Core;
            // Parallel.For treats last as exclusive, so buildTable runs once for each SYSINFO
            // value from first up to last minus one, in no fixed order. Each call logs the enum
            // name and fills the vt list or string list for that value.
            Parallel.For(first, last, i =>
            {
                Class_LogMessage.WriteLog("Motherboard-" + ((SYSTEMINFOR)i).ToString(), false);
                buildTable(i);
            });

            // Scans the voltage items between VCCIN and DRAM. For an item whose label contains VTT
            // in any case, getVol reads its current table position into vtt and vttVol records the
            // item index; runGPMode uses both later. If several items match, the last one wins.
            for (int i = (int)SYSTEMINFOR.SYSINFO_VCCIN_Vol; i <= (int)SYSTEMINFOR.SYSINFO_DRAM_Vol; i++)
			{
                if (SystemInfor(i).ToUpper().IndexOf("VTT") > -1)
                {
                    getVol(i, ref vtt, true);
                    vttVol = i;
                }
			}

            // The phase byte lists are filled here, once, before checkCPUAutoPhase or setPhase1
            // can read them.
            buildPhaseLimit();
            buildPhaseConfig();

            // Loads the Super I/O default fan register values that getDefaultFanControl,
            // getDefaultFanTempControl and GetDefaultFanMode read by index.
            Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref DefaultValue);
        }

        /// <summary>
        /// Builds the DDR timing range table inside DDRTIMING, work the constructor does not do.
        /// </summary>
        public override void DelayLoading()
        {
            // sync and get Timing-Range Table
            ddrtiming.BuildTimingRange();
        }

        /// <summary>
        /// Stores the board ID and version; the version is 1 when the caller omits it.
        /// </summary>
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
        /// Appends five limit bytes. Each call appends again, and the constructor is the only
        /// caller here.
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
        /// Appends the three configuration bytes that uP1618 receives with each phase call.
        /// </summary>
        private void buildPhaseConfig()
        {
            apsconfig.Add(0x45);
            apsconfig.Add(0x23);
            apsconfig.Add(0x01);
        }

		/// <summary>
		/// Appends five limits of 1000 RPM. getFanLimit and setFanLimit index this list, so before
		/// this runs they throw ArgumentOutOfRangeException for any fanid. After one call the valid
		/// ids are 0 to 4.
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
			return FanLimit[fanid];
		}

		public override void setFanLimit(int fanid, int fanrpm)
		{
			FanLimit[fanid] = fanrpm;
		}

        /// <summary>
        /// Routes range requests. The tCKE and tMRD values of the nested DynamicDataDisplay enum go
        /// to DDRTIMING.GetRange, and every other timing goes to the DDR service. Either way csItem
        /// and bDIMM are filled by reference.
        /// </summary>
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<Byte> bDIMM)
		{
                     if (((Timing == (int)DynamicDataDisplay.DataSet.SYSTEMINFOR.SYSINFO_Timing_tCKE) || 
                          (Timing == (int)DynamicDataDisplay.DataSet.SYSTEMINFOR.SYSINFO_Timing_tMRD)))
                         ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
                     else
                 	    Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
		}

        /// <summary>
        /// Reads the timing through DDRTIMING's getHaswellTimingValue and returns it as text.
        /// Channel defaults to 0.
        /// </summary>
        public override string GetTimingValue(int Timing, int Channel = 0)
		{
            string rv = "";
			rv = ddrtiming.getHaswellTimingValue((int)Timing, Channel).ToString();
            return rv;
		}

		public override void SetChannel(int iChannel)
		{
			ddrtiming.setchannel(iChannel);
		}

        public override void SetTimingValue(int Timing, string value, int Channel = 0)
        {
            ddrtiming.setHaswellTimingValue((int)Timing, value, Channel);
        }

        public override MyExtensions.DDRData GetDDRData(byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }

        /// <summary>
        /// Reads physical address 0xFED15E00. The low four bits are the ratio returned through
        /// ratio, and bit 4 picks the formula. With bit 4 clear, (ratio*2*13333+5)*blck/10000:
        /// ratio 8 at blck 100 gives 213333*100/10000 = 2133. With bit 4 set,
        /// ratio*2*10000*blck/10000: 8 and 100 give 1600. The result is truncated to an integer.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int ret = 0;
            ret = Class_PELRAVELCommService.readMemory(0xFED15E00);

            int bit4 = (ret & 0x0010) >> 4;
            ret = ret & 0x000F;
            ratio = ret;
            if (bit4 == 0)
                ret = (int)(System.Convert.ToDouble((ret * 2 * 13333 + 5) * blck / 10000));
            else
                ret = (int)(System.Convert.ToDouble((ret * 2 * 10000) * blck / 10000));

            return ret;
        }

        /// <summary>
        /// Multiplies the base clock by the cached multiplier after truncating each to int, so 99.8
        /// and 40 give 99*40 = 3960. It reads no ratio from hardware, so the multiplier is whatever
        /// the last getCPUMutilper or getCPUsetMutilper with bHWAction stored.
        /// </summary>
        public override int getCPUCoreFreq()
        {
            int coreFreq = (int)getCPUClock() * (int)getCPUMutilper();
            return coreFreq;
        }

        /// <summary>
        /// With bHWAction the CPU service value replaces the cache. Otherwise the cached value is
        /// returned, which is 0 before any hardware read.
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
        /// Reads the configured ring ratio. getVol's ring case calls this with true, which also
        /// overwrites the m_RingMutilper value shared with getRingMutilper.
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
        /// Reads the current ring ratio into the same m_RingMutilper cache that getRingsetMutilper
        /// uses.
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
        /// Writes command 0x80000110 to the high half of MSR 0x150 with a zero low half, then reads
        /// the MSR back. The low 8 bits of the value readMSR returns become the GT ratio. The write
        /// must come first because the read returns the answer to it.
        /// </summary>
        public override float getGTSetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                uint lo = 0, hi = 0;
                Class_PELRAVELCommService.writeMSR(0x150, lo, 0x80000110);
                hi = Class_PELRAVELCommService.readMSR(0x150, ref lo);
                m_GTMutilper = hi & 0xFF;
            }

            return m_GTMutilper;
        }

        /// <summary>
        /// Defaults come from the CPU service by key name. value stays 0 if the service does not
        /// set it.
        /// </summary>
        public override float getDefaultCPUMutilper()
        {
            float value = 0;
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref value);
            return value;
        }

        public override float getDefaultRingMutilper()
        {
            float value = 0;
            Class_MSICPUService.GetDefaultValue("GetRingsetMutilper", ref value);
            return value;
        }


        /// <summary>
        /// Reads the configured CPU ratio into m_CPUMutilper, the same cache getCPUMutilper and
        /// getCPUCoreFreq use.
        /// </summary>
        public override float getCPUsetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_CPUMutilper = Class_MSICPUService.GetCPUsetMutilper();
            }

            return m_CPUMutilper;
        }

        /// <summary>
        /// Reads the mailbox CPU ratio default under the key MailBoxData_CPURatio.
        /// </summary>
        public override float getDMailboxCPUMutilper()
        {
            float value = 0;
            Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref value);
            return value;
        }

        /// <summary>
        /// Appends one limit per core, read with the keys Core1Raiolimit, Core2Raiolimit and so on
        /// up to the core count. value is not cleared first, so a non-empty list gains entries
        /// after its existing ones.
        /// </summary>
        public override void getDCPUlimit(ref List<float> value)
        {
            float cpulimit = 0;
            int CoreNo = 0, ThreadNo = 0;

            getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            for (int i = 0; i < CoreNo; i++)
            {
                Class_MSICPUService.GetDefaultValue(string.Format("Core{0}Raiolimit", i + 1), ref cpulimit);
                value.Add(cpulimit);
            }
        }

        /// <summary>
        /// Besides filling the ref arguments, caches both counts. The per-core methods below use
        /// m_CoreNo, so this must run before them. bHWAction is not used.
        /// </summary>
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }

        /// <summary>
        /// Passes m_CoreNo to the service; with a count of 0 no cores are requested.
        /// </summary>
        public override List<int> getCoreTemperature()
        {
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }

        /// <summary>
        /// Passes m_CoreNo and bHWAction to the CPU service, which fills TurboRatioLimit and
        /// CPURatio. bIsP67 is not used. The ratio is returned unsigned.
        /// </summary>
        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            int CPURatio = 0;
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref CPURatio, ref TurboRatioLimit, bHWAction);

            return (uint)(CPURatio);//UI uses this to calculate clock.
        }

        /// <summary>
        /// Fills TurboRatioLimit with default turbo ratios for m_CoreNo cores.
        /// </summary>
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
        /// Returns the clock service's per-core ratios. When that list is empty or its first entry
        /// is negative, it clears the list and rebuilds it from the turbo ratio limits read from
        /// hardware, adding entries by core index.
        /// </summary>
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> CurrentCoreRatio = new List<double>();

            CurrentCoreRatio = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);

            // An empty list or a negative first entry is the sign that the clock service returned
            // no usable per-core data.
            if (CurrentCoreRatio.Count == 0 || CurrentCoreRatio[0] < 0)
            {
                CurrentCoreRatio.Clear();
                TurboRatio.Clear();
                // Refills TurboRatio from hardware. The indexing below needs the service to return
                // at least as many entries as the core indices requested, or it throws.
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (iCoreNo > 0)
                    CurrentCoreRatio.Add(TurboRatio[0]);
                if (iCoreNo > 1)
                    CurrentCoreRatio.Add(TurboRatio[1]);
                if (iCoreNo > 2)
                    CurrentCoreRatio.Add(TurboRatio[2]);
                if (iCoreNo > 3)
                    CurrentCoreRatio.Add(TurboRatio[3]);
                if (iCoreNo > 4)
                    CurrentCoreRatio.Add(TurboRatio[4]);
                if (TurboRatio.Count > 5)
                    CurrentCoreRatio.Add(TurboRatio[5]);
                if (iCoreNo > 6)
                    CurrentCoreRatio.Add(TurboRatio[6]);
                if (iCoreNo > 7)
                    CurrentCoreRatio.Add(TurboRatio[7]);
            }

            return CurrentCoreRatio;
        }

        /// <summary>
        /// Uses the same fallback as GetCurrentCoreRatio, but multiplies each turbo ratio by
        /// getCPUClock, which queries the clock service on every use. A ratio of 39 at a clock of
        /// 100 gives 3900.
        /// </summary>
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> CurrentCoreFrequency = new List<double>();

            CurrentCoreFrequency = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);

            // An empty list or a negative first frequency triggers the rebuild from turbo ratios.
            if (CurrentCoreFrequency.Count == 0 || CurrentCoreFrequency[0] < 0)
            {
                CurrentCoreFrequency.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (iCoreNo > 0)
                    CurrentCoreFrequency.Add(TurboRatio[0] * getCPUClock());
                if (iCoreNo > 1)
                    CurrentCoreFrequency.Add(TurboRatio[1] * getCPUClock());
                if (iCoreNo > 2)
                    CurrentCoreFrequency.Add(TurboRatio[2] * getCPUClock());
                if (iCoreNo > 3)
                    CurrentCoreFrequency.Add(TurboRatio[3] * getCPUClock());
                if (iCoreNo > 4)
                    CurrentCoreFrequency.Add(TurboRatio[4] * getCPUClock());
                if (TurboRatio.Count > 5)
                    CurrentCoreFrequency.Add(TurboRatio[5] * getCPUClock());
                if (iCoreNo > 6)
                    CurrentCoreFrequency.Add(TurboRatio[6] * getCPUClock());
                if (iCoreNo > 7)
                    CurrentCoreFrequency.Add(TurboRatio[7] * getCPUClock());
            }

            return CurrentCoreFrequency;
        }

        public override long checkOVSwitch()
        {
            return 0;
        }

        public override long getVCoreVID()
        {
           return 0;
        }

        /// <summary>
        /// Reads the mailbox with 0x10 and second argument 0 and converts the raw value to 1/100000
        /// V. A raw 0 becomes -1, the Auto marker. Other values are clamped to 819..1843, divided
        /// by 1024 and rounded to millivolts, then multiplied by 100. Raw 1024 gives 1.0, then
        /// (10000+5)/10 = 1000, returned as 100000. Raw 819 gives 800 and 80000.
        /// </summary>
        public override long getVCoreOffset()
        {
            long OFFSET = 0;
            int mailboxvalue=0;
            Class_MSICPUService.getMailBoxData(0x10, 0, ref mailboxvalue);

            OFFSET = mailboxvalue==0?-0x001:mailboxvalue < 819 ? 819 : (((mailboxvalue > 1843) ? 1843 : mailboxvalue));//-0.8V~0.8V
            if (OFFSET >= 0)
            {
                double result = System.Convert.ToDouble(OFFSET) / 1024;
                OFFSET = (Int32)((result * 10000 + 5) / 10.0);
            }
            // Negative results skip the scaling, so the Auto marker reaches getVol as -1, which
            // matches the -1 entry of the voltage table.
            return (OFFSET >= 0) ? OFFSET * 100 : OFFSET;
        }


        /// <summary>
        /// Returns getSVIDOffset's value unchanged.
        /// </summary>
        public override long getSVIDMaxVol()
        {
            return getSVIDOffset();
        }

        /// <summary>
        /// Reads the mailbox with 0x12, caps values above 3112 at 3112, then scales them like
        /// getVCoreOffset. Raw 2048 gives 2.0 V, 2000 mV and 200000. Raw 3112 gives 3.039 V, 3039
        /// mV and 303900.
        /// </summary>
        public override long getSVIDOffset() //mV
        {
            long SVIDOFFSET = 0;
            int  mailboxvalue=0;
            Class_MSICPUService.getMailBoxData(0x12, 0, ref mailboxvalue);

            SVIDOFFSET = ((mailboxvalue < 1229) ? 1843 : (((mailboxvalue > 3112) ? 3112 : mailboxvalue)));//1.2~3.112V

            double result = System.Convert.ToDouble(SVIDOFFSET) / 1024;
            SVIDOFFSET = (Int32)((result * 10000 + 5) / 10.0);

            return SVIDOFFSET * 100;
        }

        /// <summary>
        /// Ring variant of getVCoreOffset: the mailbox is read with 0x10 and second argument 2,
        /// using the same 0-to-minus-one rule, clamp and scaling.
        /// </summary>
        public override long getRingOffset()
        {
            long RINGOFFSET = 0;
            int mailboxvalue=0;
            Class_MSICPUService.getMailBoxData(0x10, 0x2, ref mailboxvalue);

            RINGOFFSET = (mailboxvalue==0)?-0x001:(mailboxvalue < 819 ? 819 : mailboxvalue > 1843 ? 1843 : mailboxvalue);//-0.8V~0.8V

            if (RINGOFFSET >= 0)
            {
                double result = System.Convert.ToDouble(RINGOFFSET) / 1024;
                RINGOFFSET = (Int32)((result * 10000 + 5) / 10.0);
            }

            return (RINGOFFSET >= 0) ? RINGOFFSET * 100 : RINGOFFSET;
        }

        /// <summary>
        /// GT variant of getVCoreOffset: the mailbox is read with 0x10 and second argument 1.
        /// </summary>
        public override long getGTOffset()
        {
            long GTOFFSET = 0;
            int  mailboxvalue=0;
            Class_MSICPUService.getMailBoxData(0x10, 0x1, ref mailboxvalue);

            GTOFFSET = (mailboxvalue == 0) ? -0x001 : (mailboxvalue < 819 ? 819 : mailboxvalue > 1843 ? 1843 : mailboxvalue);//-0.8V~0.8V

            if (GTOFFSET >= 0)
            {
                double result = System.Convert.ToDouble(GTOFFSET) / 1024;
                GTOFFSET = (Int32)((result * 10000 + 5) / 10.0);
            }     

            return (GTOFFSET >= 0) ? GTOFFSET * 100 : GTOFFSET;
        }

        
        /// <summary>
        /// Reads the offset for rail index Vol through getMailBoxOffsetData, with no clamping.
        /// getVol passes 0 for CPU, 1 for GT, 2 for ring, 3 for SA, 4 for IO analog and 5 for IO
        /// digital. Raw 51 gives 51/1024 = 0.0498 V, (498.05+5)/10 = 50 mV, returned as 5000.
        /// setVolOffset turns 5000 back into 51.
        /// </summary>
        public override long getVolOffset(int Vol)
        {
            long MAILBOXOFFSET = 0;
            int mailboxvalue=0;

            Class_MSICPUService.getMailBoxOffsetData(Vol, ref mailboxvalue);
            MAILBOXOFFSET = mailboxvalue;

            // Negative raw values skip the scaling below but are still multiplied by 100 on
            // return.
            if (MAILBOXOFFSET >= 0)
            {
                double result = System.Convert.ToDouble(MAILBOXOFFSET) / 1024;
                MAILBOXOFFSET = (Int32)((result * 10000 + 5) / 10.0);
            }

            return MAILBOXOFFSET * 100;
        }

        public override long checkCPUOVSwitch()
        {
            return 0;
        }

        /// <summary>
        /// Returns one temperature. With bHWAction and a non-empty label, the CPU and system cases
        /// refresh their caches. The MSR and TjMax cases read the CPU service on every call, and
        /// the NB case returns 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int rv = 0;
            switch (Temp)
            {
                // CPU temperature is TjMax minus the core reading; TjMax 100 and a reading of 35
                // give 65.
                case (int)SYSTEMINFOR.SYSINFO_Temp_CPU:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Temp_CPU) != "")
                            m_CPUTemp = (int)Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                    rv = m_CPUTemp;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Temp_SYS:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Temp_SYS) != "")
                        {
                            // A system reading of 255 or more is treated as invalid, and the
                            // previous m_SYSTemp is kept.
                            int nRet = Class_PELRAVELSuperIOService.hw_GetnVolt(0x90);
                            m_SYSTemp = (nRet < 255) ? nRet : m_SYSTemp;
                        }
                    rv = m_SYSTemp;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Temp_NB:
                    rv = 0;
                    break;
                // Reads the CPU service directly and caches nothing.
                case (int)SYSTEMINFOR.SYSINFO_Temp_CPU_MSR:
                    rv = (int)Class_MSICPUService.getCPUCoreTemp();
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Temp_CPU_Tj_Max:
                    rv = (int)Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Temp_MOS1:
                    if (bHWAction) if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Temp_MOS1) != "") { m_MOSTemp1 = 20; }
                    rv = m_MOSTemp1;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Temp_MOS2:
                    if (bHWAction) if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Temp_MOS2) != "") { m_MOSTemp2 = 25; }
                    rv = m_MOSTemp2;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Temp_MOS3:
                    if (bHWAction) if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Temp_MOS3) != "") { m_MOSTemp3 = 30; }
                    rv = m_MOSTemp3;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Temp_MOS4:
                    if (bHWAction) if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Temp_MOS4) != "") { m_MOSTemp4 = 35; }
                    rv = m_MOSTemp4;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Temp_MOS5:
                    if (bHWAction) if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Temp_MOS5) != "") { m_MOSTemp5 = 40; }
                    rv = m_MOSTemp5;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Temp_MOS6:
                    if (bHWAction) if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Temp_MOS6) != "") { m_MOSTemp6 = 45; }
                    rv = m_MOSTemp6;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Temp_MOS7:
                    if (bHWAction) if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Temp_MOS7) != "") { m_MOSTemp7 = 50; }
                    rv = m_MOSTemp7;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Temp_MOS8:
                    if (bHWAction) if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Temp_MOS8) != "") { m_MOSTemp8 = 55; }
                    rv = m_MOSTemp8;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Temp_MOS9:
                    if (bHWAction) if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Temp_MOS9) != "") { m_MOSTemp9 = 60; }
                    rv = m_MOSTemp9;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Temp_MOS10:
                    if (bHWAction) if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Temp_MOS10) != "") { m_MOSTemp10 = 65; }
                    rv = m_MOSTemp10;
                    break;
            }

            return rv;
        }

        /// <summary>
        /// Clears csItem and fills it with display text for the chosen item. Voltages are divided
        /// by 100000 and shown with four decimals (180000 gives 1.8000), ratios use one decimal,
        /// and -1 entries show as Auto. The returned iCounter is set only by the cases that walk a
        /// vt table.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int iCounter = 0;
            string valor = "";
            switch (Vol)
            {
                case (int)SYSTEMINFOR.SYSINFO_GPU_Ratio:
                    iCounter = vt.GPURatio.Count();
                    for (int j = 0; j < iCounter; j++)
                    {
                        valor = string.Format("{0:0.0}",vt.GPURatio[j]);
                        csItem.Insert(j, valor);
                    }
                    break;

                case (int)SYSTEMINFOR.SYSINFO_PLL_Override:
                    for (int j = 0; j < vt.PLLOverride.Count(); j++)
                    {
                        csItem.Insert(j, vt.PLLOverride[j]);
                    }
                    break;

                case (int)SYSTEMINFOR.SYSINFO_Ring_Ratio:
                    iCounter = vt.RingRatio.Count();
                    for (int j = 0; j < iCounter; j++)
                    {
                        // A -1 ring entry is the Auto choice, the same marker getVol stores when
                        // the ring ratio reads 0 or 80.
                        if (vt.RingRatio[j] == -1)
                            valor = "Auto";
                        else
                            valor = string.Format("{0:0.0}", vt.RingRatio[j]);

                        csItem.Insert(j, valor);
                    }
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU_Ratio:
                    iCounter = vt.Multiplier.Count();
                    for (int j = 0; j < iCounter; j++)
                    {
                        valor = string.Format("{0:0.0}", vt.Multiplier[j]);
                        csItem.Insert(j, valor);
                    }
                    break;
                case (int)SYSTEMINFOR.SYSINFO_BLCK:
                    iCounter = vt.FSB.Count();
                    for (int j = 0; j < iCounter; j++)
                    {
                        valor = string.Format("{0:0.0}", vt.FSB[j]);
                        csItem.Insert(j, valor);
                    }
                    break;
                case (int)SYSTEMINFOR.SYSINFO_VCCIN_Vol:
                    iCounter = vt.Vol1.Count();
                    for (int j = 0; j < iCounter; j++)
                    {
                        // string.Format with no placeholder returns the format text, so a -1 entry
                        // is shown as Auto and the argument is ignored.
                        if (vt.Vol1[j] == -1)
                            valor = string.Format("Auto", vt.Vol1[j] / (double)100000.0);
                        else
                            valor = string.Format("{0:0.0000}", vt.Vol1[j] / (double)100000.0);
                        csItem.Insert(j, valor);
                    }
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU_Core_Vol:
                    iCounter = vt.Vol2.Count();
                    for (int j = 0; j < iCounter; j++)
                    {
                        if (vt.Vol2[j] == -1)
                            valor = string.Format("Auto", vt.Vol2[j] / (double)100000.0);
                        else
                            valor = string.Format("{0:0.0000}", vt.Vol2[j] / (double)100000.0);
                        csItem.Insert(j, valor);
                    }
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Ring_Vol:
                    iCounter = vt.Vol3.Count();
                    for (int j = 0; j < iCounter; j++)
                    {
                        if (vt.Vol3[j] == -1)
                            valor = string.Format("Auto", vt.Vol3[j] / (double)100000.0);
                        else
                            valor = string.Format("{0:0.0000}", vt.Vol3[j] / (double)100000.0);
                        csItem.Insert(j, valor);
                    }
                    break;
                case (int)SYSTEMINFOR.SYSINFO_PCH_105_Vol:
                    iCounter = vt.Vol4.Count();
                    for (int j = 0; j < iCounter; j++)
                    {
                        valor = string.Format("{0:0.0000}", vt.Vol4[j] / (double)100000.0);
                        csItem.Insert(j, valor);
                    }
                    break;
                case (int)SYSTEMINFOR.SYSINFO_PCH_15_Vol:
                    iCounter = vt.Vol5.Count();
                    for (int j = 0; j < iCounter; j++)
                    {
                        valor = string.Format("{0:0.0000}", vt.Vol5[j] / (double)100000.0);
                        csItem.Insert(j, valor);
                    }
                    break;
                case (int)SYSTEMINFOR.SYSINFO_DRAM_Vol:
                    iCounter = vt.Vol6.Count();
                    for (int j = 0; j < iCounter; j++)
                    {
                        valor = string.Format("{0:0.0000}", vt.Vol6[j] / (double)100000.0);
                        csItem.Insert(j, valor);
                    }
                    break;
                // All four DDR reference channels and VTT share the DDRRef table, so their lists
                // are identical.
                case (int)SYSTEMINFOR.SYSINFO_CHA_REF_Vol:
				case (int)SYSTEMINFOR.SYSINFO_CHB_REF_Vol:
				case (int)SYSTEMINFOR.SYSINFO_CHC_REF_Vol:
				case (int)SYSTEMINFOR.SYSINFO_CHD_REF_Vol:
				case (int)SYSTEMINFOR.SYSINFO_VTT_Vol:
                    iCounter = vt.DDRRef.Count();
                    for (int j = 0; j < iCounter; j++)
                    {
                        valor = string.Format("{0:0.0000}", vt.DDRRef[j] / (double)100000.0);
                        csItem.Insert(j, valor);
                    }
                    break;
                case (int)SYSTEMINFOR.SYSINFO_GT_Vol:
                    iCounter = vt.DDRRef5.Count();
                    for (int j = 0; j < iCounter; j++)
                    {
                        if (vt.DDRRef5[j] == -1)
                            valor = string.Format("Auto", vt.DDRRef5[j] / (double)100000.0);
                        else
                            valor = string.Format("{0:0.0000}", vt.DDRRef5[j] / (double)100000.0);
                        csItem.Insert(j, valor);
                    }
                    break;

                // All six offsets list VolOffset1. The offset tables are built with equal values,
                // 0 to 495000 in steps of 500, so a position picked here lines up with each rail's
                // own table in setVol.
                case (int)SYSTEMINFOR.SYSINFO_CPU_Vol_Offset:
                case (int)SYSTEMINFOR.SYSINFO_Ring_Vol_Offset:
                case (int)SYSTEMINFOR.SYSINFO_GT_Vol_Offset:
                case (int)SYSTEMINFOR.SYSINFO_SA_Vol_Offset:
                case (int)SYSTEMINFOR.SYSINFO_IO_Analog_Vol_Offset:
                case (int)SYSTEMINFOR.SYSINFO_IO_Digital_Vol_Offset:
                      iCounter = vt.VolOffset1.Count();
                      for (var i = 0; i < iCounter; i++)
                      {
                          valor = string.Format("{0:0.0000}", vt.VolOffset1[i] / (double)100000.0);
                          csItem.Insert(i, valor);
                      }
                      break;

                // Fan threshold entries run from 100 rpm to 5000 rpm in steps of 100.
                case (int)SYSTEMINFOR.SYSINFO_FanThreshold:
					for (var i = 0; i < csFanThreshold.Count(); i++)
						csItem.Insert(i, csFanThreshold[i]);
					 break;
				// Phase lists hold Auto then Disable, so position 0 is Auto and position 1 is
				// Disable, which matches the numbers runGPMode passes to setPhase.
				case (int)SYSTEMINFOR.SYSINFO_Phase1_Fix_CPU:
					for (var i = 0; i < csPhase1.Count(); i++)
						csItem.Insert(i, csPhase1[i]);
					break;
                case (int)SYSTEMINFOR.SYSINFO_Phase2_Fix_Core:
                case (int)SYSTEMINFOR.SYSINFO_Phase3_Fix_GT:
                case (int)SYSTEMINFOR.SYSINFO_Phase4_Fix_LLC:
                case (int)SYSTEMINFOR.SYSINFO_Phase5_Fix_IO:
				case (int)SYSTEMINFOR.SYSINFO_Phase6_Fin_VTTDDR:
					for (var i = 0; i < csPhase2To6.Count(); i++)
						csItem.Insert(i, csPhase2To6[i]);
					break;
                case (int)SYSTEMINFOR.SYSINFO_CPUFan1_Ctl:
                case (int)SYSTEMINFOR.SYSINFO_CPUFan2_Ctl:
                case (int)SYSTEMINFOR.SYSINFO_SYSFan1_Ctl:
                case (int)SYSTEMINFOR.SYSINFO_SYSFan2_Ctl:
                case (int)SYSTEMINFOR.SYSINFO_SYSFan3_Ctl:
                case (int)SYSTEMINFOR.SYSINFO_SYSFan4_Ctl:
					for (var i = 0; i < csFanCtl.Count(); i++)
						csItem.Insert(i, csFanCtl[i]);
					break;
            }
            return iCounter;
        }
        /// <summary>
        /// Reads the base clock from the clock service on every call; bHWAction has no effect.
        /// </summary>
        public override double getCPUClock(bool bHWAction = false)
        {
            double baseclock = 0;
            baseclock = Class_PELRAVELClockService.GetClockValue();
            return baseclock;
        }

        /// <summary>
        /// Passes fsb to the clock service with an empty second argument. blck is not forwarded,
        /// and the method returns false in every case.
        /// </summary>
        public override bool setCPUClock(double fsb, string blck = "")
        {
            Class_PELRAVELClockService.SetClockValue(fsb, "");
            return false;
        }

        /// <summary>
        /// SetByBios is passed through to the CPU service unchanged.
        /// </summary>
        public override void setCPUMutilper(float value, bool SetByBios = false)
        {
            Class_MSICPUService.setCPUMutilper(value, SetByBios);
        }

        public override void setRingMutilper(float value)
        {
            Class_MSICPUService.setRingMutilper(value);
        }

        /// <summary>
        /// Uses the cached m_CoreNo, so getCPUCoreAndThreadNumber must have run first.
        /// </summary>
        public override void setCoreCPUMutilper(List<float> ratio)
        {
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }

        /// <summary>
        /// Writes command 0x80000010 through MSR 0x150 and reads the MSR back. It then clears the
        /// low byte of the value readMSR returns and writes the result with command 0x80000011. The
        /// read sits between the two writes so the second write carries the other bits as they were
        /// read.
        /// </summary>
        public override void setCPUMutilperMailbox(float value)
        {
            uint lo = 0, hi = 0;
            Class_PELRAVELCommService.writeMSR(0x150, 0, 0x80000010);
            lo = Class_PELRAVELCommService.readMSR(0x150, ref hi);
            // The mask keeps bits 8 to 31 and clears the low byte, e.g. 0x00001A2B becomes
            // 0x00001A00.
            lo &= Convert.ToUInt32(0xFFFFFF00);
            Class_PELRAVELCommService.writeMSR(0x150, lo, 0x80000011);
        }

        /// <summary>
        /// Passes m_CoreNo with the per-core ratio limits to the CPU service, so the core count
        /// must already be cached.
        /// </summary>
        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }

        /// <summary>
        /// Skips hardware while a fan write is in progress. Otherwise, with bHWAction and a
        /// non-empty label, it reads fan register 0xC2 and keeps the result only when it is below
        /// 0x4444.
        /// </summary>
        public override int getCPUFan(bool bHWAction = false)
        {
            int CPUFanSpeed = 0;
            if (!bsetFanControl)
            {
                if (bHWAction)
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_CPUFan1_Ctl) != "")
                    {
                        CPUFanSpeed = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC2);
                        m_CPUFan = (CPUFanSpeed < 0x4444) ? CPUFanSpeed : m_CPUFan;
                    }
            }

            return m_CPUFan;
        }

        /// <summary>
        /// Same pattern as getCPUFan, using fan register 0xC0.
        /// </summary>
        public override int getCPUFan2(bool bHWAction = false)
        {
            int CPUFanSpeed = 0;
            if (!bsetFanControl)
            {
                if (bHWAction)
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_CPUFan2_Ctl) != "")
                    {
                        CPUFanSpeed = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
                        m_CPUFan2 = (CPUFanSpeed < 0x4444) ? CPUFanSpeed : m_CPUFan2;
                    }
            }

            return m_CPUFan2;
        }

        /// <summary>
        /// Same pattern as getCPUFan, using fan register 0xC6.
        /// </summary>
        public override int getSYSFan1(bool bHWAction = false)
        {
            int CPUFanSpeed = 0;
            if (!bsetFanControl)
            {
                if (bHWAction)
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_SYSFan1_Ctl) != "")
                    {
                        CPUFanSpeed = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC6);
                        m_SYSFan1 = (CPUFanSpeed < 0x4444) ? CPUFanSpeed : m_SYSFan1;
                    }
            }

            return m_SYSFan1;
        }

        /// <summary>
        /// Same pattern as getCPUFan, using fan register 0xC8.
        /// </summary>
        public override int getSYSFan2(bool bHWAction = false)
        {
            int CPUFanSpeed = 0;
            if (!bsetFanControl)
            {
                if (bHWAction)
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_SYSFan2_Ctl) != "")
                    {
                        CPUFanSpeed = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC8);
                        m_SYSFan2 = (CPUFanSpeed < 0x4444) ? CPUFanSpeed : m_SYSFan2;

                    }
            }

            return m_SYSFan2;
        }

        /// <summary>
        /// Same pattern as getCPUFan, using fan register 0xC4.
        /// </summary>
        public override int getSYSFan3(bool bHWAction = false)
        {
            int CPUFanSpeed = 0;
            if (!bsetFanControl)
            {
                if (bHWAction)
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_SYSFan3_Ctl) != "")
                    {
                        CPUFanSpeed = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC4);
                        m_SYSFan3 = (CPUFanSpeed < 0x4444) ? CPUFanSpeed : m_SYSFan3;
                    }
            }

            return m_SYSFan3;
        }

        /// <summary>
        /// This getter does not check bsetFanControl. It stores the raw reading and returns 0 on
        /// any cached value above 0x4444.
        /// </summary>
        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction)
                if (SystemInfor((int)SYSTEMINFOR.SYSINFO_SYSFan4_Ctl) != "")
                    m_SYSFan4 = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
            return (m_SYSFan4 > 0x4444) ? 0 : m_SYSFan4;
        }

        /// <summary>
        /// Sets the cache to 0 and returns 0.
        /// </summary>
        public override int getSYSFan5(bool bHWAction = false)
        {
            return m_SYSFan5 = 0;
        }

        /// <summary>
        /// Returns a voltage in volts (rv / VOLT_UNIT) and, through pos1, the table position it
        /// matches, or -1 when there is none. Each case reads hardware only when bHWAction is set
        /// and the item's label is non-empty; otherwise it returns the cached m_ value.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float rv=0;
            byte result;

            // pos1 is reset to 0 first, so a call without bHWAction, or with an empty label,
            // reports position 0 together with the cached value.
            pos1 = 0;
            rv = 0;

            switch (Vol)
            {
                // The GPU frequency comes from the ratio at 0xFED15949 multiplied by half the base
                // clock, with 100 used when the clock reads 0. The multiplication by 100000
                // cancels the final division by VOLT_UNIT, so ratio 24 at 100 gives 1200.
                case (int)SYSTEMINFOR.SYSINFO_GPU_Freq:

                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSINFO_GPU_Freq) != "")
                        {
                            int GPFReq = 0;
                            GPFReq = Class_PELRAVELCommService.readMemory(0xFED15949);

                            double dclock = getCPUClock(true) == 0 ? 100 : getCPUClock(false);
                            m_GPUFrequency = GPFReq * (float)(dclock / 2) * 100000;
                        }
                    }

                    rv = m_GPUFrequency;
                    break;

                case (int)SYSTEMINFOR.SYSINFO_GPU_Ratio:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSINFO_GPU_Freq) != "")
                        {
                            int GPURATIO = 0;
                            GPURATIO = Class_PELRAVELCommService.readMemory(0xFED15949);
                            // pos1 is the index of the raw ratio in vt.GPURatio, or -1 if the
                            // ratio is not listed.
                            pos1 = vt.GPURatio.IndexOf(GPURATIO);
                        }
                    }
                    rv = pos1;
                 break;

                case (int)SYSTEMINFOR.SYSINFO_Ring_Ratio:
                   
                    if (bHWAction)
                    {
                         if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Ring_Ratio) != "")
                        {
                            float ret = getRingsetMutilper(true);
                            // A ring ratio of 0 or 80 is stored as -1 so that it matches the Auto
                            // entry of vt.RingRatio.
                            float RingRatio = (((ret == 0) || (ret == 80)) ? -1 : ret);
                            pos1 = vt.RingRatio.IndexOf(RingRatio);
                        }
                    }
                    rv = pos1;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_VCCIN_Vol:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VCCIN_Vol) != "")
                        {
                            // VCCIN comes from getSVIDOffset. The nearest vt.Vol1 entry by
                            // GetVoltageDiscount gives pos1, and m_Vol1 snaps to that entry.
                            // 183000 matches index 630 exactly, because vt.Vol1 is 120000 plus 100
                            // per position.
                            m_Vol1 = getSVIDOffset();
                            // OrderBy is stable, so when two entries are equally close the earlier
                            // one wins. Its value is cast to int and searched again with IndexOf
                            // to get the position.
                            pos1 = vt.Vol1.IndexOf((int)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                m_Vol1 = vt.Vol1[pos1];
                        }
                    }

                    rv = m_Vol1;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU_Core_Vol:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSINFO_CPU_Core_Vol) != "")
                        {
                            // Core voltage is VID plus offset. With getVCoreVID returning 0 and a
                            // raw mailbox value of 0, the sum is -1, which is nearest to the Auto
                            // entry at index 0.
                            m_Vol2 = getVCoreVID() + getVCoreOffset();
                            pos1 = vt.Vol2.IndexOf((int)vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First());
                            if (pos1 >= 0 && pos1 < vt.Vol2.Count) 
                                m_Vol2 = vt.Vol2[pos1];
                        }
                    }
                    rv = m_Vol2;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Ring_Vol:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Ring_Vol) != "")
                        {
                            // Ring voltage comes from getRingOffset and is matched to vt.Vol3 the
                            // same way, so a raw mailbox 0 again selects the Auto entry.
                            m_Vol3 = getRingOffset();
                            pos1 = vt.Vol3.IndexOf((int)vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, p)).First());
                            if (pos1 >= 0 && pos1 < vt.Vol3.Count)
                                m_Vol3 = vt.Vol3[pos1];
                        }
                    }
                    rv = m_Vol3;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_PCH_105_Vol: 
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSINFO_PCH_105_Vol) != "")
                        {
                            result = 0;
                            // The SMBus byte at VOL4's address pair is looked up in
                            // vt.Vol4ToSMBVal. A byte not in the table leaves pos1 at -1 and
                            // m_Vol4 unchanged. Byte 5 gives index 5 and 110000, or 1.10 V.
                            result = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                            // A read of 0x40 is handled as byte 0.
                            if (result == 0x40)
                                result = 0;
                            pos1 = vt.Vol4ToSMBVal.IndexOf((int)result);
                            if (pos1 >= 0 && pos1 < vt.Vol4.Count()) 
                                m_Vol4 = vt.Vol4[pos1];
                        }
                    }
                    rv = m_Vol4;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_PCH_15_Vol:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSINFO_PCH_15_Vol) != "")
                        {
                            result = 0;
                            // Same lookup with VOL5's address pair; byte 5 gives 155000.
                            result = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                            if (result == 0x40)
                                result = 0;
                            pos1 = vt.Vol5ToSMBVal.IndexOf((int)result);
                            if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                                m_Vol5 = vt.Vol5[pos1];
                        }
                    }
                    rv = m_Vol5;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_DRAM_Vol:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSINFO_DRAM_Vol) != "")
                        {
                            result = 0;
                            // Same lookup in vt.Vol6ToSMBVal. Its first 16 entries are bytes 0x50
                            // down to 0x41 and the rest are 0x00 to 0x3F, so byte 0 is index 16,
                            // with value 150000.
                            result = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                            if (result == 0x40)
                                result = 0;
                            pos1 = vt.Vol6ToSMBVal.IndexOf((int)result);
                            if (pos1 >= 0 && pos1 < vt.Vol6.Count()) 
                                m_Vol6 = vt.Vol6[pos1];
                        }
                    }
                    rv = m_Vol6;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CHA_REF_Vol:

                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSINFO_CHA_REF_Vol) != "")
                        {
                            result = 0;
                            // The reference channels share vt.DDRRefToSMBVal. Byte 0x3F is index 0
                            // (43500), byte 0 is index 63 (75000), and byte 0x50 is the last index
                            // (115000).
                            result = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                            if (result == 0x40)
                                result = 0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf((int)result);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol1 = vt.DDRRef[pos1];
                        }
                    }
                    rv = m_RefVol1;
                    break;

                case (int)SYSTEMINFOR.SYSINFO_CHB_REF_Vol:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSINFO_CHB_REF_Vol) != "")
                        {
                            result = 0;
                            // Same lookup as channel A, using REFVOL2's address pair.
                            result = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                            if (result == 0x40)
                                result = 0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf((int)result);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol2 = vt.DDRRef[pos1];
                        }
                    }
                    rv = m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CHC_REF_Vol:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSINFO_CHC_REF_Vol) != "")
                        {
                            result = 0;
                            result = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                            if (result == 0x40)
                                result = 0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf((int)result);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol3 = vt.DDRRef[pos1];
                        }
                    }
                    rv = m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CHD_REF_Vol:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSINFO_CHD_REF_Vol) != "")
                        {
                            result = 0;
                            result = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                            if (result == 0x40)
                                result = 0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf((int)result);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol4 = vt.DDRRef[pos1];
                        }
                    }
                    rv = m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_GT_Vol:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSINFO_GT_Vol) != "")
                        {
                            result = 0;
                            // GT voltage comes from getGTOffset and is matched to the nearest
                            // vt.DDRRef5 entry, the same way as the core voltage.
                            m_RefVol5 = getGTOffset();
                            pos1 = vt.DDRRef5.IndexOf((int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count())
                                m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    }
                    rv = m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_VTT_Vol:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VTT_Vol) != "")
                        {
                            result = 0;
                            // Same lookup as the reference channels, using REFVOL6's address pair.
                            result = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                            if (result == 0x40)
                                result = 0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf((int)result);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol6 = vt.DDRRef[pos1];
                        }
                    }
                    rv = m_RefVol6;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU_Vol_Offset:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSINFO_CPU_Vol_Offset) != "")
                        {
                            // Offsets need an exact match in their table. getVolOffset returns
                            // multiples of 100 while entries step by 500, so 5000 gives index 10,
                            // and 5100 gives -1 while m_VolOffset1 still holds 5100.
                            m_VolOffset1 = getVolOffset(0);
                            pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                        }
                    }
                    rv = m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Ring_Vol_Offset:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Ring_Vol_Offset) != "")
                        {
                            // Ring offset reads mailbox rail 2, the same number setVol writes for
                            // this item.
                            m_VolOffset2 = getVolOffset(2);
                            pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                        }
                    }
                    rv = m_VolOffset2;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_GT_Vol_Offset:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSINFO_GT_Vol_Offset) != "")
                        {
                            // GT offset reads mailbox rail 1.
                            m_VolOffset3 = getVolOffset(1);
                            pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                        }
                    }
                    rv = m_VolOffset3;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SA_Vol_Offset:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSINFO_SA_Vol_Offset) != "")
                        {
                            // SA offset reads rail 3; IO analog and IO digital below read rails 4
                            // and 5.
                            m_VolOffset4 = getVolOffset(3);
                            pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                        }
                    }
                    rv = m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_IO_Analog_Vol_Offset:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSINFO_IO_Analog_Vol_Offset) != "")
                        { 
                            m_VolOffset5 = getVolOffset(4); 
                            pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                        }
                    }
                    rv = m_VolOffset5;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_IO_Digital_Vol_Offset:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSINFO_IO_Digital_Vol_Offset) != "")
                        {
                            m_VolOffset6 = getVolOffset(5);
                            pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                        }
                    }
                    rv = m_VolOffset6;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_GPU_Vol:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSINFO_GPU_Vol) != "")
                        {
                            // Raw hardware-monitor reading with no retry. It is multiplied by 100
                            // below, so the final division turns 1050 into 1.05.
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                        }
                    }
                    rv = m_HWVol1 * 100;
                    break;

                case (int)SYSTEMINFOR.SYSINFO_DRAM_VDD_Vol:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSINFO_DRAM_VDD_Vol) != "")
                        {
                            // Reads again while the result is 0 or less, at most seven times. The
                            // last reading is kept even if it is still not positive. This rail's
                            // reading is doubled.
                            int initcount = 0;
                            do
                            {
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                                if (initcount > 5)
                                {
                                    break;
                                }
                                initcount++;
                            } while (m_HWVol2 <= 0);

                        }
                    }
                    rv = m_HWVol2 * 100;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPUGT_Vol:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSINFO_CPUGT_Vol) != "")
                        {
                            int initcount = 0;
                            do
                            {
                                // Same retry loop on register 0x8C, without doubling.
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                                if (initcount > 5)
                                {
                                    break;
                                }
                                initcount++;
                            } while (m_HWVol3 <= 0);

                        }
                    }
                    rv = m_HWVol3 * 100;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU_System_Agent_Vol:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSINFO_CPU_System_Agent_Vol) != "")
                        {
                            int initcount = 0;
                            do
                            {
                                // Same retry loop on register 0x85, without doubling.
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x85);
                                if (initcount > 5)
                                {
                                    break;
                                }
                                initcount++;
                            } while (m_HWVol4 <= 0);

                        }
                    }
                    rv = m_HWVol4 * 100;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Memory_Controller_Vol:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Memory_Controller_Vol) != "")
                        {
                            int initcount = 0;
                            do
                            {
                                // Same retry loop on register 0x80, doubled like the DRAM VDD
                                // reading.
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                                if (initcount > 5)
                                {
                                    break;
                                }
                                initcount++;
                            } while (m_HWVol5 <= 0);

                        }
                    }
                    rv = m_HWVol5 * 100;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_PCH_CORE_Vol:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSINFO_PCH_CORE_Vol) != "")
                        {
                            int initcount = 0;
                            do
                            {
                                // Same retry loop on register 0x8E, without doubling.
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8E);
                                if (initcount > 5)
                                {
                                    break;
                                }
                                initcount++;
                            } while (m_HWVol6 <= 0);

                        }
                    }
                    rv = m_HWVol6 * 100;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_VCCIN_VOL:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VCCIN_VOL) != "")
                        {
                            int initcount = 0;
                            do
                            {
                                // Same retry loop on register 0x86, without doubling.
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (initcount > 5)
                                {
                                    break;
                                }
                                initcount++;
                            } while (m_HWVol7 <= 0);

                        }
                    }
                    rv = m_HWVol7 * 100;
                    break;
            }

            // The division applies to every case, so values in 1/100000 V come out in volts.
            return rv / (float)(VOLT_UNIT);
        }

        /// <summary>
        /// Returns the table position of an item's default, or -1 when the item has no case or its
        /// default is not in the table. The GPU case also stays -1 when that item's label is empty.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double rv = -1;

            switch (Vol)
            {
                case (int)SYSTEMINFOR.SYSINFO_Ring_Ratio:
                    float RNRatio = 0;
                    RNRatio = getDefaultRingMutilper();
                    // A default ring ratio of 0 or 80 maps to position 0, the first entry of the
                    // list.
                    if (((int)RNRatio == 0) || ((int)RNRatio == 80))
                    {
                        rv = 0;
                    }
                    else
                    {
                        rv = vt.RingRatio.IndexOf((int)RNRatio);
                    }
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU_Ratio:
                    int defaultMaxVol = 0, defaultMinVol = 0;
                    // The default CPU ratio is the maximum non-turbo ratio, looked up as a float
                    // in vt.Multiplier.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref defaultMaxVol, ref defaultMinVol);
                    rv = vt.Multiplier.IndexOf((float)defaultMaxVol);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_GPU_Ratio:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_GPU_Freq) != "")
                    {
                        int GPUDefaultRatio = 0;
                        // The default GPU ratio is read from physical address 0xFED15998 and
                        // located in vt.GPURatio.
                        GPUDefaultRatio = Class_PELRAVELCommService.readMemory(0xFED15998);
                        rv = Convert.ToDouble(vt.GPURatio.IndexOf(GPUDefaultRatio));
                    }
                    break;
                case (int)SYSTEMINFOR.SYSINFO_VCCIN_Vol:
                    // 180000 sits at index (180000-120000)/100 = 600. The switch to -1 below
                    // applies only when the table's first entry is negative, which buildVolTable1
                    // does not produce.
                    Int64 defaultOVoltage = 180000;
                    if (vt.Vol1[0] < 0)
                        defaultOVoltage = -1;
                    rv = vt.Vol1.IndexOf((int)defaultOVoltage);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU_Core_Vol:
                    // vt.Vol2 starts with the -1 Auto entry, so the check sets the default to -1
                    // and the result is index 0. Without the check, 120000 would be index 1 + 400
                    // = 401.
                    Int64 defaultOVoltage2 = 120000;
                    if (vt.Vol2[0] < 0)
                        defaultOVoltage2 = -1;
                    rv = vt.Vol2.IndexOf((int)defaultOVoltage2);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Ring_Vol:
                    // Ring follows the same rule as the core voltage: vt.Vol3 starts with -1, so
                    // the default is index 0.
                    Int64 defaultOVoltage3 = 120000;
                    if (vt.Vol3[0] < 0)
                        defaultOVoltage3 = -1;
                    rv = vt.Vol3.IndexOf((int)defaultOVoltage3);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_PCH_105_Vol:
                    // For SMBus-written rails the default is the position whose register byte is
                    // 0. That is index 0 for PCH 1.05 (105000) and for PCH 1.5 (150000).
                    rv = vt.Vol4ToSMBVal.IndexOf(0);
                  break;

                case (int)SYSTEMINFOR.SYSINFO_PCH_15_Vol:
                    rv = vt.Vol5ToSMBVal.IndexOf(0);
                  break;

                // Byte 0 sits at index 16 of vt.Vol6ToSMBVal, after the sixteen bytes 0x50 to
                // 0x41, so the DRAM default is 150000.
                case (int)SYSTEMINFOR.SYSINFO_DRAM_Vol:
                    rv = vt.Vol6ToSMBVal.IndexOf(0);
                  break;
                case (int)SYSTEMINFOR.SYSINFO_CHA_REF_Vol:
                case (int)SYSTEMINFOR.SYSINFO_CHB_REF_Vol:
                case (int)SYSTEMINFOR.SYSINFO_CHC_REF_Vol:
                case (int)SYSTEMINFOR.SYSINFO_CHD_REF_Vol:
                case (int)SYSTEMINFOR.SYSINFO_VTT_Vol:
                    // Byte 0 sits at index 63 of the shared reference table, value 75000.
                    rv = vt.DDRRefToSMBVal.IndexOf(0);
                  break;
                case (int)SYSTEMINFOR.SYSINFO_GT_Vol:   
                    // GT follows the same Auto rule, since vt.DDRRef5 starts with -1.
                    Int64 defaultOVoltage4 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        defaultOVoltage4 = -1;
                    rv = vt.DDRRef5.IndexOf((int)defaultOVoltage4);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU_Vol_Offset:
                case (int)SYSTEMINFOR.SYSINFO_Ring_Vol_Offset:
                case (int)SYSTEMINFOR.SYSINFO_GT_Vol_Offset:
                case (int)SYSTEMINFOR.SYSINFO_SA_Vol_Offset:
                case (int)SYSTEMINFOR.SYSINFO_IO_Analog_Vol_Offset:
                case (int)SYSTEMINFOR.SYSINFO_IO_Digital_Vol_Offset:
                    // Every offset defaults to position 0, value 0.
                    rv = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return rv;
        }

        /// <summary>
        /// Reports whether the table entry at pos is at or above the item's upper limit; the base
        /// clock is also flagged below FSB_Lower. pos must be a valid index for that table or the
        /// lookup throws. VCCIN position 1100 holds 230000, equal to Vol1_Upper, so it is flagged.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool rv = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.SYSINFO_BLCK:
                    // The base clock is flagged outside the 97 to 103 band, checked against the
                    // vt.FSB entry itself.
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper
                    || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        rv = true;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_VCCIN_Vol:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        rv = true;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU_Core_Vol:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        rv = true;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Ring_Vol:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        rv = true;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_PCH_105_Vol:
                    // The PCH and DRAM rails use literal limits equal to the Vol4, Vol5 and Vol6
                    // upper values. PCH 1.05 reaches 130000 at position 25.
                    if (vt.Vol4[pos] >= 130000)
                        rv = true;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_PCH_15_Vol:
                    if (vt.Vol5[pos] >= 180000)
                        rv = true;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_DRAM_Vol:
                    if (vt.Vol6[pos] >= 180000)
                        rv = true;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CHA_REF_Vol:
                case (int)SYSTEMINFOR.SYSINFO_CHB_REF_Vol:
                case (int)SYSTEMINFOR.SYSINFO_CHC_REF_Vol:
                case (int)SYSTEMINFOR.SYSINFO_CHD_REF_Vol:
                    // The reference channels reach 80000 first at position 65, the entry for byte
                    // 0x42.
                    if (vt.DDRRef[pos] >= 80000)
                        rv = true;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_GT_Vol:
                    if (vt.DDRRef5[pos] >= 120000)
                        rv = true;
                    break;
				// VTT is never flagged.
				case (int)SYSTEMINFOR.SYSINFO_VTT_Vol:
					rv = false;
					break;
                // CPU and ring offsets both check vt.VolOffset2, which holds the same values as
                // vt.VolOffset1. The first flagged position is 10, value 5000.
                case (int)SYSTEMINFOR.SYSINFO_CPU_Vol_Offset:
                case (int)SYSTEMINFOR.SYSINFO_Ring_Vol_Offset:
                    if (vt.VolOffset2[pos] >= 5000)
                        rv = true;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_GT_Vol_Offset:
                    if (vt.VolOffset3[pos] >= 10000)
                        rv = true;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SA_Vol_Offset:
                case (int)SYSTEMINFOR.SYSINFO_IO_Analog_Vol_Offset:
                case (int)SYSTEMINFOR.SYSINFO_IO_Digital_Vol_Offset:
                    if (vt.VolOffset4[pos] >= 20000)
                        rv = true;
                    break;
            }
            return rv;
        }

        /// <summary>
        /// Sets maxIndex to the table position nearest the item's upper limit and minIndex to 0.
        /// The base clock instead uses the positions of FSB_Lower and FSB_Upper. VCCIN's 230000
        /// gives maxIndex 1100, and the core voltage's 130000 gives 1 + 500 = 501. Items with no
        /// case leave both arguments unchanged.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string valor;
            int maxVal1, maxVal2, maxVal3, maxVal4, maxVal5, maxVal6, maxRefVol, maxRefVol5, maxVolOffset, maxVolOffset3;

            switch (Vtype)
            {
                case (int)SYSTEMINFOR.SYSINFO_BLCK:
                    // Both base clock limits are exact IndexOf matches in vt.FSB. When one is
                    // missing, that side widens to the first or last index.
                    if (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1)
                        minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower);
                    else
                        minIndex = 0;

                    if (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1)
                        maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper);
                    else
                        maxIndex = vt.FSB.Count - 1;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_VCCIN_Vol:
                    // The nearest value is converted to text and parsed back before the IndexOf
                    // search. Both steps use the same culture, so it still matches the entry it
                    // came from.
                    valor = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    maxVal1 = (int)Convert.ToDouble(valor);

                    if (vt.Vol1.IndexOf(maxVal1) > -1)
                        maxIndex = vt.Vol1.IndexOf(maxVal1);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU_Core_Vol:
                    valor = vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First().ToString();
                    maxVal2 = (int)Convert.ToDouble(valor);

                    if (vt.Vol2.IndexOf(maxVal2) > -1)
                        maxIndex = vt.Vol2.IndexOf(maxVal2);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Ring_Vol:
                    valor = vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First().ToString();
                    maxVal3 = (int)Convert.ToDouble(valor);

                    if (vt.Vol3.IndexOf(maxVal3) > -1)
                        maxIndex = vt.Vol3.IndexOf(maxVal3);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_PCH_105_Vol:
                    // The entry nearest 130000 in the PCH 1.05 table is position 25.
                    valor = vt.Vol4.OrderBy(p => GetVoltageDiscount(130000, p)).First().ToString();
                    maxVal4 = (int)Convert.ToDouble(valor);

                    if (vt.Vol4.IndexOf(maxVal4) > -1)
                        maxIndex = vt.Vol4.IndexOf(maxVal4);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_PCH_15_Vol:
                    valor = vt.Vol5.OrderBy(p => GetVoltageDiscount(180000, p)).First().ToString();
                    maxVal5 = (int)Convert.ToDouble(valor);

                    if (vt.Vol5.IndexOf(maxVal5) > -1)
                        maxIndex = vt.Vol5.IndexOf(maxVal5);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_DRAM_Vol:
                    valor = vt.Vol6.OrderBy(p => GetVoltageDiscount(180000, p)).First().ToString();
                    maxVal6 = (int)Convert.ToDouble(valor);

                    if (vt.Vol6.IndexOf(maxVal6) > -1)
                        maxIndex = vt.Vol6.IndexOf(maxVal6);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CHA_REF_Vol:
                case (int)SYSTEMINFOR.SYSINFO_CHB_REF_Vol:
                case (int)SYSTEMINFOR.SYSINFO_CHC_REF_Vol:
                case (int)SYSTEMINFOR.SYSINFO_CHD_REF_Vol:
                    // For the reference channels, 80000 is exactly position 65.
                    valor = vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First().ToString();
                    maxRefVol = (int)Convert.ToDouble(valor);

                    if (vt.DDRRef.IndexOf(maxRefVol) > -1)
                        maxIndex = vt.DDRRef.IndexOf(maxRefVol);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_GT_Vol:
                    valor = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First().ToString();
                    maxRefVol5 = (int)Convert.ToDouble(valor);

                    if (vt.DDRRef5.IndexOf(maxRefVol5) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(maxRefVol5);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU_Vol_Offset:
                case (int)SYSTEMINFOR.SYSINFO_Ring_Vol_Offset:
                    // For offsets, a missing match falls back to the last index rather than 0.
                    // 5000 lies at index 10 of VolOffset1.
                    valor = vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First().ToString();
                    maxVolOffset = (int)Convert.ToDouble(valor);

                    if (vt.VolOffset1.IndexOf(maxVolOffset) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(maxVolOffset);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_GT_Vol_Offset:
                    valor = vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First().ToString();
                    maxVolOffset3 = (int)Convert.ToDouble(valor);

                    if (vt.VolOffset3.IndexOf(maxVolOffset3) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(maxVolOffset3);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SA_Vol_Offset:
                case (int)SYSTEMINFOR.SYSINFO_IO_Analog_Vol_Offset:
                case (int)SYSTEMINFOR.SYSINFO_IO_Digital_Vol_Offset:
                    // SA and IO offsets use VolOffset4's limit of 20000, which is index 40.
                    valor = vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First().ToString();
                    maxVolOffset3 = (int)Convert.ToDouble(valor);

                    if (vt.VolOffset4.IndexOf(maxVolOffset3) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(maxVolOffset3);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;

                    minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Returns the absolute difference of a and b, computed as the square root of its square
        /// and truncated to int. 183000 and 182950 give 50. Both arguments are cast to int first,
        /// so values outside the int range wrap before the subtraction.
        /// </summary>
        private int GetVoltageDiscount(long a, long b)
        {
            int discount = 0, delta = (int)a - (int)b;
             
            double SqrtOfDelta = Math.Pow(delta, 2);
            double temp = Math.Sqrt(SqrtOfDelta);
            discount = (int)temp;
             
            return discount;
        }

        /// <summary>
        /// Reads register 0x8B once and divides by 1000, so 1050 gives 1.05 V. There is no retry.
        /// </summary>
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B) / (float)1000;
            return m_GPUSensorVolt;
        }

        /// <summary>
        /// Reads register 0x8A, retrying up to seven times while the result is 0 or less, and
        /// divides by 1000.
        /// </summary>
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int initcount = 0;
                do
                {
                    m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A) / (float)1000;
                    if (initcount > 5)
                    {
                        break;
                    }
                    initcount++;
                } while (m_CPUSensorVolt <= 0);
            }

            return m_CPUSensorVolt;
        }

        /// <summary>
        /// Register 0x83 is divided by 1000 and doubled, so 1650 gives 3.3.
        /// </summary>
        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction) 
            {
                int initcount = 0;
                do
                {
                    m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x83) / (float)1000 * 2;
                    if (initcount > 5)
                    {
                        break;
                    }
                    initcount++;
                } while (m_33SensorVolt <= 0);
            }

            return m_33SensorVolt;
        }

        /// <summary>
        /// Register 0x81 is divided by 1000 and multiplied by 5, so 1000 gives 5.0.
        /// </summary>
        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int initcount = 0;
                do
                {
                    m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x81) / (float)1000 * 5;
                    if (initcount > 5)
                    {
                        break;
                    }
                    initcount++;
                } while (m_5SensorVolt <= 0);
            }

            return m_5SensorVolt;
        }

        /// <summary>
        /// Register 0x84 is divided by 1000 and multiplied by 11, so 1091 gives about 12.0.
        /// </summary>
        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int initcount = 0;
                do
                {
                    m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x84) / (float)1000 * 11;
                    if (initcount > 5)
                    {
                        break;
                    }
                    initcount++;
                } while (m_12SensorVolt <= 0);
            }

            return m_12SensorVolt;
        }

        /// <summary>
        /// Adds 1841 entries. Position k maps to register value k and to 120000 + 100k, so the
        /// table runs from 120000 to 304000 in steps of 100. Math.Abs has no effect on these
        /// non-negative terms.
        /// </summary>
        private void buildVolTable1()
        {
            for (int k = 0; k <= 1840; k++)
            {
                vt.Vol1ToSMBVal.Add(k);
                vt.Vol1.Add(120000 + Math.Abs(k * 184000L / 1840));
            }
        }

        /// <summary>
        /// Adds the -1 Auto entry first, then 1301 entries 80000 + 100k for k from 0 to 1300,
        /// ending at 210000. Position p &gt;= 1 therefore holds 80000 + 100(p-1).
        /// </summary>
        private void buildVolTable2()
        {
            long pos = 1300, end = 210000;

            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);
            for (int k = 0; k <= pos; k++)
            {
                vt.Vol2ToSMBVal.Add(k);
                vt.Vol2.Add(80000 + Math.Abs(k * (end - 80000) / pos));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable2, built for the ring voltage.
        /// </summary>
        private void buildVolTable3()
        {
            long pos = 1300, end = 210000;

            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);
            for (int k = 0; k <= pos; k++)
            {
                vt.Vol3ToSMBVal.Add(k);
                vt.Vol3.Add(80000 + Math.Abs(k * (end - 80000) / pos));
            }


        }

        /// <summary>
        /// 64 entries: register byte k maps to 105000 + 1000k, from 105000 to 168000.
        /// </summary>
        private void buildVolTable4()
        {
            for (int k = 0; k <= 0x3F; k++)
            {
                vt.Vol4ToSMBVal.Add((byte)k);
                vt.Vol4.Add(105000 + (k * 1000));
            }
        }

        /// <summary>
        /// 64 entries from 150000 to 213000, with register byte k at position k.
        /// </summary>
        private void buildVolTable5()
        {
            for (int k = 0; k <= 0x3F; k++)
            {
                vt.Vol5ToSMBVal.Add((byte)k);
                vt.Vol5.Add(150000 + (k * 1000));
            }
        }

        /// <summary>
        /// Two ranges. Bytes 0x50 down to 0x41 give 30000 plus 7500 per step (0x50 is 30000, 0x41
        /// is 142500). Bytes 0x00 to 0x3F then give 150000 + 1500k, up to 244500. Positions do not
        /// equal register bytes, so reads and writes go through vt.Vol6ToSMBVal.
        /// </summary>
        private void buildVolTable6()
        {
            for (int k = 0x50; k >= 0x41; k--)
            {
                vt.Vol6ToSMBVal.Add(k);
                vt.Vol6.Add(30000 + Math.Abs((k - 0x50) * 112500 / (-15)));
            }
            for (int k = 0x00; k <= 0x3F; k++)
            {
                vt.Vol6ToSMBVal.Add(k);
                vt.Vol6.Add(150000 + Math.Abs(k * 94500 / 0x3F));
            }
        }

        /// <summary>
        /// 991 entries from 0 to 495000 in steps of 500: position k holds k*500 and register value
        /// k.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int k = 0; k <= 990; k++)
            {
                vt.VolOffset1ToSMBVal.Add(k);
                vt.VolOffset1.Add(k * 500);
            }
        }

        /// <summary>
        /// Identical to the other offset tables, so a position means the same offset on every rail.
        /// </summary>
        private void buildVolOffsetTable2()
        {
            for (int k = 0; k <= 990; k++)
            {
                vt.VolOffset2ToSMBVal.Add(k);
                vt.VolOffset2.Add(k * 500);
            }
        }

        private void buildVolOffsetTable3()
        {
            for (int k = 0; k <= 990; k++)
            {
                vt.VolOffset3ToSMBVal.Add(k);
                vt.VolOffset3.Add(k * 500);
            }
        }

        private void buildVolOffsetTable4()
        {
            for (int k = 0; k <= 990; k++)
            {
                vt.VolOffset4ToSMBVal.Add(k);
                vt.VolOffset4.Add(k * 500);
            }
        }

        private void buildVolOffsetTable5()
        {
            for (int k = 0; k <= 990; k++)
            {
                vt.VolOffset5ToSMBVal.Add(k);
                vt.VolOffset5.Add(k * 500);
            }
        }

        private void buildVolOffsetTable6()
        {
            for (int k = 0; k <= 990; k++)
            {
                vt.VolOffset6ToSMBVal.Add(k);
                vt.VolOffset6.Add(k * 500);
            }
        }

        /// <summary>
        /// Fills the table for one SYSINFO value; called from the constructor's Parallel.For.
        /// Voltage tables are built only when SystemInfor gives the item a label, so an unlabelled
        /// item keeps an empty table. Values that need no work fall through.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.SYSINFO_GPU_Ratio:
                    // The CPU object fills the ratio list by reference, and only while it is
                    // empty, so a repeated call does not duplicate it.
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_PLL_Override:
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Ring_Ratio:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU_Ratio:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_BLCK:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_VCCIN_Vol:
                    // An empty label leaves the vt list empty. getVol's nearest-value search,
                    // which calls First and would throw on an empty list, is guarded by the same
                    // label check.
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VCCIN_Vol) != "")
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU_Core_Vol:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_CPU_Core_Vol) != "")
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Ring_Vol:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Ring_Vol) != "")
                        buildVolTable3();
                    break;

                case (int)SYSTEMINFOR.SYSINFO_PCH_105_Vol:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_PCH_105_Vol) != "")
                        buildVolTable4();
                    break;

                case (int)SYSTEMINFOR.SYSINFO_PCH_15_Vol:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_PCH_15_Vol) != "")
                        buildVolTable5();
                    break;

                case (int)SYSTEMINFOR.SYSINFO_DRAM_Vol:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_DRAM_Vol) != "")
                        buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CHA_REF_Vol:
                        // One reference table serves all channels and VTT. It is built under the
                        // channel A case when that label is non-empty.
                        if (SystemInfor((int)SYSTEMINFOR.SYSINFO_CHA_REF_Vol) != "")
                            buildRefVolTable();
					break;    
                case (int)SYSTEMINFOR.SYSINFO_GT_Vol:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_GT_Vol) != "")
                            buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU_Vol_Offset:
                        if (SystemInfor((int)SYSTEMINFOR.SYSINFO_CPU_Vol_Offset) != "")
                            buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Ring_Vol_Offset:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Ring_Vol_Offset) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.SYSINFO_GT_Vol_Offset:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_GT_Vol_Offset) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SA_Vol_Offset:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_SA_Vol_Offset) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.SYSINFO_IO_Analog_Vol_Offset:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_IO_Analog_Vol_Offset) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.SYSINFO_IO_Digital_Vol_Offset:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_IO_Digital_Vol_Offset) != "")
                        buildVolOffsetTable6();
                    break;
				// Phase lists get Auto at position 0 and Disable at position 1.
				case (int)SYSTEMINFOR.SYSINFO_Phase1_Fix_CPU:
					csPhase1.Add("Auto");
					csPhase1.Add("Disable");
					break;
				case (int)SYSTEMINFOR.SYSINFO_Phase2_Fix_Core:
					csPhase2To6.Add("Auto");
					csPhase2To6.Add("Disable");
					break;
				// Fifty entries, from 100 rpm to 5000 rpm.
				case (int)SYSTEMINFOR.SYSINFO_FanThreshold:
					string stFanThreshold;
					for (int j = 1; j <= 50; j++)
					{
						stFanThreshold = (j * 100).ToString() + " rpm";
						csFanThreshold.Add(stFanThreshold);
					}
					break;
				case (int)SYSTEMINFOR.SYSINFO_CPUFan1_Ctl:
				case (int)SYSTEMINFOR.SYSINFO_CPUFan2_Ctl:
                    // Percent strings in the same order as setFanControl's positions 0 to 3.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
					break;

                case (int)SYSTEMINFOR.SYSINFO_GPU_Freq:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_DDR_Ref_Vol:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CHB_REF_Vol:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CHC_REF_Vol:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CHD_REF_Vol:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_VTT_Vol:
                    break;
            }
        }

        /// <summary>
        /// Bytes 0x3F down to 0x00 map to 43500 plus 500 per step, so 43500 at byte 0x3F and 75000
        /// at byte 0. Bytes 0x41 to 0x50 then map to 77500 plus 2500 per step, up to 115000. That
        /// is 80 entries in all.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int k = 0x3F; k >= 0x00; k--)
            {
                vt.DDRRefToSMBVal.Add((byte)k);
                vt.DDRRef.Add(43500 + Math.Abs((k - 0x3F) * (75000 - 43500) / (-0x3F)));
            }
            for (int k = 0x41; k <= 0x50; k++)
            {
                vt.DDRRefToSMBVal.Add((byte)k);
                vt.DDRRef.Add(77500 + Math.Abs((k - 0x41) * (115000 - 77500) / (0x50 - 0x41)));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable2: the -1 Auto entry, then 80000 to 210000 in steps of 100.
        /// </summary>
        private void buildRefVolTable5()
        {
            long pos = 1300, end = 210000;

            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);
            for (int k = 0; k <= pos; k++)
            {
                vt.DDRRef5ToSMBVal.Add(k);
                vt.DDRRef5.Add(80000 + Math.Abs(k * (end - 80000) / pos));
            }



        }

        public override int getIndexFromMBTable(int Type, byte result)
        {
            return 0;
        }

        /// <summary>
        /// Waits in 50 ms steps while a fan write is in progress; Thread.Join with a timeout on the
        /// current thread blocks for that time. It then reads the control value for the fan's Super
        /// I/O channel: 3 for CPU fan 1, 1 for CPU fan 2 and system fan 4, and 19, 21 and 17 for
        /// system fans 1 to 3. Unknown fans return 0 and leave CPUFanSpeed untouched.
        /// </summary>
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            while (bsetFanControl) Thread.CurrentThread.Join(50);
            int CPUFanCtl=0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.SYSINFO_CPUFan1_Ctl:
                    CPUFanCtl = Class_PELRAVELSuperIOService.hw_getnFanControl(3, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPUFan2_Ctl:
                    CPUFanCtl = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYSFan1_Ctl:
                    CPUFanCtl = Class_PELRAVELSuperIOService.hw_getnFanControl(19, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYSFan2_Ctl:
                    CPUFanCtl = Class_PELRAVELSuperIOService.hw_getnFanControl(21, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYSFan3_Ctl:
                    CPUFanCtl = Class_PELRAVELSuperIOService.hw_getnFanControl(17, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYSFan4_Ctl:
                    CPUFanCtl = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;
            }
            return CPUFanCtl;
        }

		/// <summary>
		/// Reads the control defaults from DefaultValue indices 45 to 49 instead of from hardware.
		/// CPUFanSpeed is not set.
		/// </summary>
		public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
		{
			int CPUFanCtl = 0;
			switch (Fan)
			{
				case (int)SYSTEMINFOR.SYSINFO_CPUFan1_Ctl:
					CPUFanCtl = DefaultValue[46];
					break;
				case (int)SYSTEMINFOR.SYSINFO_CPUFan2_Ctl:
					CPUFanCtl = DefaultValue[45];
					break;
				case (int)SYSTEMINFOR.SYSINFO_SYSFan1_Ctl:
					CPUFanCtl = DefaultValue[48];
					break;
				case (int)SYSTEMINFOR.SYSINFO_SYSFan2_Ctl:
					CPUFanCtl = DefaultValue[49];
					break;
				case (int)SYSTEMINFOR.SYSINFO_SYSFan3_Ctl:
					CPUFanCtl = DefaultValue[47];
					break;
				case (int)SYSTEMINFOR.SYSINFO_SYSFan4_Ctl:
					CPUFanCtl = DefaultValue[45];
					break;
			}
			return CPUFanCtl;
		}

		/// <summary>
		/// Maps pos to a duty: 0 is 100 % with byte 0xFF, 1 is 75 % with 0xBF, 2 is 50 % with 0x7F,
		/// 3 is 25 % with 0x3F, and any other value is 50 %. For the chosen fan it writes mode
		/// register 2, then registers 0x35 to 0x37 with Speed in 0x37, then the temperature curve
		/// with Percent as both speeds.
		/// </summary>
		public override void setFanControl(int Fan, int pos)
		{
            // Raised before any register write, so fan speed reads are skipped and getFanControl
            // and getFanTempControl wait until the sequence ends.
            bsetFanControl = true;
			byte Percent = 0, Speed=0;
			switch (pos)
			{
				case 0:
					Percent = 100;
                    Speed = 0xFF;
					break;
				case 1:
					Percent = 75;
                    Speed = 0xBF;
					break;
				case 2:
					Percent = 50;
                    Speed = 0x7F;
					break;
                case 3:
                    Percent = 25;
                    Speed = 0x3F;
                    break;
				default:
					Percent = 50;
                    Speed = 0x7F;
					break;
			}

            // Channel numbers: CPU fan 1 uses 2, CPU fan 2 and system fan 4 use 1, and system fans
            // 1, 2 and 3 use 8, 9 and 3. CPU fans write mode 0x42 and pass 0x79 last; system fans
            // write 0x40 and pass 0x77.
            switch (Fan)
			{
				case (int)SYSTEMINFOR.SYSINFO_CPUFan1_Ctl:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x37, Speed);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, Percent, Percent, 0x20, 0x20, 0x20, 0x79);
					break;
				case (int)SYSTEMINFOR.SYSINFO_CPUFan2_Ctl:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x37, Speed);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, Percent, Percent, 0x20, 0x20, 0x20, 0x79);
                    break;
				case (int)SYSTEMINFOR.SYSINFO_SYSFan1_Ctl:
					Class_PELRAVELSuperIOService.hw_setnFanMode(8, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x37, Speed);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(8, Percent, Percent, 0x20, 0x20, 0x20, 0x77);
					break;
				case (int)SYSTEMINFOR.SYSINFO_SYSFan2_Ctl:
					Class_PELRAVELSuperIOService.hw_setnFanMode(9, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x37, Speed);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(9, Percent, Percent, 0x20, 0x20, 0x20, 0x77);
					break;
				case (int)SYSTEMINFOR.SYSINFO_SYSFan3_Ctl:
					Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x37, Speed);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, Percent, Percent, 0x20, 0x20, 0x20, 0x77);
					break;
				case (int)SYSTEMINFOR.SYSINFO_SYSFan4_Ctl:
					Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x37, Speed);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, Percent, Percent, 0x20, 0x20, 0x20, 0x77);
					break;
			}
            // Cleared only after every register write for the chosen fan, so waiting readers see
            // the finished configuration.
            bsetFanControl = false;
        }

        public override string FanControlPosToValue(int pos)
        {
            string valor = "";

            int Percent = 0;
            
            // pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as
            // setFanControl and csFanCtl.
            Percent = 100 - (pos * 25);

            // pos 1 yields the text "75 %".
            valor = string.Format("{0}", Percent);
            valor += " %";

            return valor;
        }

        /// <summary>
        /// Waits for any fan write to finish. It then reads registers 0x27 and 0x2A as duty bytes
        /// and 0x22 and 0x24 as temperatures, on the same channel numbers setFanControl uses.
        /// Unknown fans leave all four outputs unchanged. HW2 is not used.
        /// </summary>
        public override void getFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            while (bsetFanControl) Thread.CurrentThread.Join(50);
            byte pos = 0;
			switch (FanControl)
			{
                case (int)SYSTEMINFOR.SYSINFO_CPUFan1_Ctl:
					pos = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x27);
                    // Duty byte to percent with rounding: byte*100/255, plus 0.5, truncated. 127
                    // gives 49.8 and then 50; 191 gives 74.9 and then 75.
                    MinSpeed = (int)((((double)pos / 255 * 100) * 10 + 5) / 10.0);

                    pos = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x2a);
                    MaxSpeed = (int)((((double)pos / 255 * 100) * 10 + 5) / 10.0);

                    // The temperature registers are returned as plain byte values with no
                    // conversion.
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x24);
					break;
				case (int)SYSTEMINFOR.SYSINFO_CPUFan2_Ctl:	
					pos = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x27);
                    MinSpeed = (int)((((double)pos / 255 * 100) * 10 + 5) / 10.0);

                    pos = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x2a);
                    MaxSpeed = (int)((((double)pos / 255 * 100) * 10 + 5) / 10.0);

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
					break;
				case (int)SYSTEMINFOR.SYSINFO_SYSFan1_Ctl:	
					pos = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x27);
                    MinSpeed = (int)((((double)pos / 255 * 100) * 10 + 5) / 10.0);

                    pos = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x2a);
                    MaxSpeed = (int)((((double)pos / 255 * 100) * 10 + 5) / 10.0);

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x24);
					break;
				case (int)SYSTEMINFOR.SYSINFO_SYSFan2_Ctl:		
					pos = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x27);
                    MinSpeed = (int)((((double)pos / 255 * 100) * 10 + 5) / 10.0);

                    pos = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x2a);
                    MaxSpeed = (int)((((double)pos / 255 * 100) * 10 + 5) / 10.0);

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x24);
					break;
				case (int)SYSTEMINFOR.SYSINFO_SYSFan3_Ctl:
					pos = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x27);
                    MinSpeed = (int)((((double)pos / 255 * 100) * 10 + 5) / 10.0);

                    pos = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x2a);
                    MaxSpeed = (int)((((double)pos / 255 * 100) * 10 + 5) / 10.0);

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x24);
					break;
				case (int)SYSTEMINFOR.SYSINFO_SYSFan4_Ctl:
					pos = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x27);
                    MinSpeed = (int)((((double)pos / 255 * 100) * 10 + 5) / 10.0);

                    pos = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x2a);
                    MaxSpeed = (int)((((double)pos / 255 * 100) * 10 + 5) / 10.0);

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
					break;
			}
   
        }

        /// <summary>
        /// Asks the Super I/O service for the automatic fan range, using the same channel numbers
        /// as getFanTempControl.
        /// </summary>
        public override void getAutoFan(int FanControl, ref int MinSpeed, ref int MaxSpeed)
        {
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.SYSINFO_CPUFan1_Ctl:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(2, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPUFan2_Ctl:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYSFan1_Ctl:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(8, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYSFan2_Ctl:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(9, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYSFan3_Ctl:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(3, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYSFan4_Ctl:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref MaxSpeed);
                    break;
            }
        }
        
        /// <summary>
        /// Same conversion as getFanTempControl, taken from DefaultValue. Each fan has a block of
        /// nine entries, starting at 0 for CPU fan 2 and system fan 4, 9 for CPU fan 1, 18 for
        /// system fan 3, 27 for system fan 1 and 36 for system fan 2. Within a block, +1 is minimum
        /// duty, +4 maximum duty, +6 low and +8 high temperature.
        /// </summary>
        public override void getDefaultFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            byte pos = 0;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.SYSINFO_CPUFan1_Ctl:

                    pos = (byte)DefaultValue[10];
                    MinSpeed = (int)((((double)pos / 255 * 100) * 10 + 5) / 10.0);

                    pos = (byte)DefaultValue[13];
                    MaxSpeed = (int)((((double)pos / 255 * 100) * 10 + 5) / 10.0);

                    LowTemp = (byte)DefaultValue[15];
                    HighTemp = (byte)DefaultValue[17];
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPUFan2_Ctl:

                    pos = (byte)DefaultValue[1];
                    MinSpeed = (int)((((double)pos / 255 * 100) * 10 + 5) / 10.0);

                    pos = (byte)DefaultValue[4];
                    MaxSpeed = (int)((((double)pos / 255 * 100) * 10 + 5) / 10.0);

                    LowTemp = (byte)DefaultValue[6];
                    HighTemp = (byte)DefaultValue[8];
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYSFan1_Ctl:

                    pos = (byte)DefaultValue[28];
                    MinSpeed = (int)((((double)pos / 255 * 100) * 10 + 5) / 10.0);

                    pos = (byte)DefaultValue[31];
                    MaxSpeed = (int)((((double)pos / 255 * 100) * 10 + 5) / 10.0);

                    LowTemp = (byte)DefaultValue[33];
                    HighTemp = (byte)DefaultValue[35];
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYSFan2_Ctl:
                    
                    pos = (byte)DefaultValue[37];
                    MinSpeed = (int)((((double)pos / 255 * 100) * 10 + 5) / 10.0);

                    pos = (byte)DefaultValue[40];
                    MaxSpeed = (int)((((double)pos / 255 * 100) * 10 + 5) / 10.0);

                    LowTemp = (byte)DefaultValue[42];
                    HighTemp = (byte)DefaultValue[44];
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYSFan3_Ctl:

                    pos = (byte)DefaultValue[19];
                    MinSpeed = (int)((((double)pos / 255 * 100) * 10 + 5) / 10.0);

                    pos = (byte)DefaultValue[22];
                    MaxSpeed = (int)((((double)pos / 255 * 100) * 10 + 5) / 10.0);

                    LowTemp = (byte)DefaultValue[24];
                    HighTemp = (byte)DefaultValue[26];
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYSFan4_Ctl:
                    
                    pos = (byte)DefaultValue[1];
                    MinSpeed = (int)((((double)pos / 255 * 100) * 10 + 5) / 10.0);

                    pos = (byte)DefaultValue[4];
                    MaxSpeed = (int)((((double)pos / 255 * 100) * 10 + 5) / 10.0);

                    LowTemp = (byte)DefaultValue[6];
                    HighTemp = (byte)DefaultValue[8];
                    break;
            }

        }
 
        /// <summary>
        /// Holds bsetFanControl for the whole sequence. It sets the mode register, writes the
        /// curve, writes 0x65 to register 0x35, waits, then writes 0 to register 0x36. Channel
        /// numbers and mode bytes are the same as in setFanControl. HW2 is not used.
        /// </summary>
        public override void setFanTempControl(int FanControl, int MinSpeed, int MaxSpeed, int LowTemp, int HighTemp, bool HW2 = false)
        {
            bsetFanControl = true;
			switch (FanControl)
			{
				case (int)SYSTEMINFOR.SYSINFO_CPUFan1_Ctl:
					Class_PELRAVELSuperIOService.hw_setnFanMode(2, 2, 0x42);
					// LowTemp is passed for both middle temperature arguments and HighTemp after
					// them. Each value is cast to byte, so 300 would become 44.
					Class_PELRAVELSuperIOService.hw_setFanTempControl(2, (byte)MinSpeed, (byte)MaxSpeed, (byte)LowTemp, (byte)LowTemp, (byte)HighTemp, 0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x35, 0x65);
                    // The 150 ms pause sits between the 0x35 and 0x36 writes in every fan case.
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x36, 0x00);
                    break;
				case (int)SYSTEMINFOR.SYSINFO_CPUFan2_Ctl:	
					Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x42);
					Class_PELRAVELSuperIOService.hw_setFanTempControl(1, (byte)MinSpeed, (byte)MaxSpeed, (byte)LowTemp, (byte)LowTemp, (byte)HighTemp, 0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0x65);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 0x00);
                    break;
				case (int)SYSTEMINFOR.SYSINFO_SYSFan1_Ctl:	
					Class_PELRAVELSuperIOService.hw_setnFanMode(8, 2, 0x40);
					Class_PELRAVELSuperIOService.hw_setFanTempControl(8, (byte)MinSpeed, (byte)MaxSpeed, (byte)LowTemp, (byte)LowTemp, (byte)HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x35, 0x65);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x36, 0x00);
					break;
				case (int)SYSTEMINFOR.SYSINFO_SYSFan2_Ctl:		
					Class_PELRAVELSuperIOService.hw_setnFanMode(9, 2, 0x40);
					Class_PELRAVELSuperIOService.hw_setFanTempControl(9, (byte)MinSpeed, (byte)MaxSpeed, (byte)LowTemp, (byte)LowTemp, (byte)HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x35, 0x65);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x36, 0x00);
					break;
				case (int)SYSTEMINFOR.SYSINFO_SYSFan3_Ctl:
					Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, 0x40);
					Class_PELRAVELSuperIOService.hw_setFanTempControl(3, (byte)MinSpeed, (byte)MaxSpeed, (byte)LowTemp, (byte)LowTemp, (byte)HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 0x65);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 0x00);
					break;
				case (int)SYSTEMINFOR.SYSINFO_SYSFan4_Ctl:
					Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x40);
					Class_PELRAVELSuperIOService.hw_setFanTempControl(1, (byte)MinSpeed, (byte)MaxSpeed, (byte)LowTemp, (byte)LowTemp, (byte)HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0x65);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 0x00);
					break;
			}
            bsetFanControl = false;
        }
        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setnAutoFan();
        }

        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd();
        }

        /// <summary>
        /// Returns false when the upper nibble of mode register 2 is 0 or the 0x24 temperature is
        /// below 40, and true otherwise; fans with no case also return true. Mode 0x42 with 60
        /// gives true, and mode 0x02 gives false.
        /// </summary>
        public override bool GetFanMode(int Fan)
        {
            int FanCtl = 0, Temp = 0;
            switch (Fan)
			{
				case (int)SYSTEMINFOR.SYSINFO_CPUFan1_Ctl:
					FanCtl = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 2);
					Temp = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x24);
					if ((FanCtl & 0xF0) == 0x00 || Temp < 40)
						return false;
					break;
				case (int)SYSTEMINFOR.SYSINFO_CPUFan2_Ctl:
					FanCtl = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 2);
					Temp = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    if ((FanCtl & 0xF0) == 0x00 || Temp < 40)
						return false;
					break;
				case (int)SYSTEMINFOR.SYSINFO_SYSFan1_Ctl:
					FanCtl = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 2);
					Temp = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x24);
					if ((FanCtl & 0xF0) == 0x00 || Temp < 40)
						return false;
					break;
				case (int)SYSTEMINFOR.SYSINFO_SYSFan2_Ctl:
					FanCtl = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 2);
					Temp = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x24);
					if ((FanCtl & 0xF0) == 0x00 || Temp < 40)
						return false;
					break;
				case (int)SYSTEMINFOR.SYSINFO_SYSFan3_Ctl:
					FanCtl = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 2);
					Temp = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x24);
					if ((FanCtl & 0xF0) == 0x00 || Temp < 40)
						return false;
					break;
				case (int)SYSTEMINFOR.SYSINFO_SYSFan4_Ctl:
					FanCtl = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 2);
					Temp = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
					if ((FanCtl & 0xF0) == 0x00 || Temp < 40)
						return false;
					break;
			}
            return true;
        }

        /// <summary>
        /// Applies the same test to the default values, using entries +0 and +8 of each fan's
        /// nine-entry DefaultValue block.
        /// </summary>
        public override bool GetDefaultFanMode(int Fan)
        {
            int FanCtl = 0, Temp = 0;
            switch (Fan)
			{
				case (int)SYSTEMINFOR.SYSINFO_CPUFan1_Ctl:
                    FanCtl = DefaultValue[9];
					Temp = DefaultValue[17];
					if ((FanCtl & 0xF0) == 0x00 || Temp < 40)
						return false;
					break;
				case (int)SYSTEMINFOR.SYSINFO_CPUFan2_Ctl:
                    FanCtl = DefaultValue[0];
					Temp = DefaultValue[8];
                    if ((FanCtl & 0xF0) == 0x00 || Temp < 40)
						return false;
					break;
				case (int)SYSTEMINFOR.SYSINFO_SYSFan1_Ctl:
                    FanCtl = DefaultValue[27];
					Temp = DefaultValue[35];
					if ((FanCtl & 0xF0) == 0x00 || Temp < 40)
						return false;
					break;
				case (int)SYSTEMINFOR.SYSINFO_SYSFan2_Ctl:
                    FanCtl = DefaultValue[36];
					Temp = DefaultValue[44];
					if ((FanCtl & 0xF0) == 0x00 || Temp < 40)
						return false;
					break;
				case (int)SYSTEMINFOR.SYSINFO_SYSFan3_Ctl:
                    FanCtl = DefaultValue[18];
					Temp = DefaultValue[26];
					if ((FanCtl & 0xF0) == 0x00 || Temp < 40)
						return false;
					break;
				case (int)SYSTEMINFOR.SYSINFO_SYSFan4_Ctl:
                    FanCtl = DefaultValue[0];
					Temp = DefaultValue[8];
					if ((FanCtl & 0xF0) == 0x00 || Temp < 40)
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
        /// Formats eight times the channel reading with four decimals.
        /// </summary>
        public override string getPowerCardVoltValue(int pw)
        {
            string rst = "";

            double value = getPowerCardValue(pw);
            rst = (value * 8).ToString("#0.0000");

            return rst;
        }

        /// <summary>
        /// Scales each channel reading by eight, converts it with that channel's linear formula,
        /// and sums the three results as amps with two decimals.
        /// </summary>
        public override string getPowerCardAmpValue()
        {
            double vol1 = 0;
            double vol2 = 0;
            double vol3 = 0;
            double value = 0;

            vol1 = getPowerCardValue((int)POWERCARD.V1);
            vol2 = getPowerCardValue((int)POWERCARD.V2);
            vol3 = getPowerCardValue((int)POWERCARD.V3);

            vol1 = ((vol1 * 8) / 54.214) + 1;
            vol2 = (vol2 * 8) / 52.569590;
            vol3 = ((vol3 * 8) - 80.832) / 88.9467  + 1;

            value = (vol1) + (vol2) + (vol3);
            string rst = string.Format("{0:00.00} A", value);

            return rst;
        }

        /// <summary>
        /// Uses the same per-channel conversions multiplied by 3.3, 5 and 12 for V1, V2 and V3, and
        /// sums them as watts.
        /// </summary>
        public override string getPowerCardWattValue()
        {
            double vol1 = 0;
            double vol2 = 0;
            double vol3 = 0;
            double value = 0;

            vol1 = getPowerCardValue((int)POWERCARD.V1);
            vol2 = getPowerCardValue((int)POWERCARD.V2);
            vol3 = getPowerCardValue((int)POWERCARD.V3);

            vol1 = ((vol1 * 8) / 54.214 + 1) * 3.3;
            vol2 = (vol2 * 8) / 52.569590 * 5;
            vol3 = ((vol3 * 8 - 80.832) / 88.9467 + 1) * 12;

            value = (vol1) + (vol2) + (vol3);
            string rst = string.Format("{0:00.00} W", value);

            return rst;
        }

        /// <summary>
        /// Converts a single channel to watts. A reading of 0 or less gives 0 W instead of running
        /// the formula.
        /// </summary>
        public override string getPowerCardWattValue(int pw) //UI
        {
            double value = getPowerCardValue(pw);

            if (value > 0)
            {
                switch (pw)
                {
                    case (int)POWERCARD.V1:
                        value = ((value * 8) / 54.214 + 1) * 3.3;
                        break;
                    case (int)POWERCARD.V2:
                        value = (value * 8) / 52.569590 * 5;
                        break;
                    case (int)POWERCARD.V3:
                        value = ((value * 8 - 80.832) / 88.9467 + 1) * 12;
                        break;
                }
            }
            else
            {
                value = 0;
            }
        
            string rst = string.Format("{0:00.00} W", value);

            return rst;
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
        /// Mode 0 sets phase 1 to the number parsed from SystemInfor(ServiceLedCtrl, 8), which is
        /// "8", and the other phases to 1. Modes 1 and 2 set every phase to 0, and mode 2 also
        /// lowers VTT by one position. setPhase is reached only for phases with a non-empty label,
        /// and SystemInfor returns an empty label for each phase here.
        /// </summary>
        public override void runGPMode()
        {
            switch (GPMode)
            {
                case 0://NORMAL MODE
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Phase1_Fix_CPU) != "")
                        setPhase((int)SYSTEMINFOR.SYSINFO_Phase1_Fix_CPU, (int)Convert.ToDouble(SystemInfor((int)SYSTEMINFOR.SYSINFO_ServiceLedCtrl, 8)));
                    
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Phase2_Fix_Core) != "")
                        setPhase((int)SYSTEMINFOR.SYSINFO_Phase2_Fix_Core, 1);//Disable

                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Phase3_Fix_GT) != "")
                        setPhase((int)SYSTEMINFOR.SYSINFO_Phase3_Fix_GT, 1);//Disable

                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Phase4_Fix_LLC) != "")
                        setPhase((int)SYSTEMINFOR.SYSINFO_Phase4_Fix_LLC, 1);//Disable

                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Phase5_Fix_IO) != "")
                        setPhase((int)SYSTEMINFOR.SYSINFO_Phase5_Fix_IO, 1);//Disable

                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Phase6_Fin_VTTDDR) != "")
                        setPhase((int)SYSTEMINFOR.SYSINFO_Phase6_Fin_VTTDDR, 1);//Disable

                    // VTT is set back to the position read in the constructor.
                    if (vttVol >= 0 && vtt >= 0)
                    {
                        setVol(vttVol, vtt);
                    }

                    break;
                case 1://POWER SAVE
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Phase1_Fix_CPU) != "")
                        setPhase((int)SYSTEMINFOR.SYSINFO_Phase1_Fix_CPU, 0); //Auto

                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Phase2_Fix_Core) != "")
                        setPhase((int)SYSTEMINFOR.SYSINFO_Phase2_Fix_Core, 0); //Auto

                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Phase3_Fix_GT) != "")
                        setPhase((int)SYSTEMINFOR.SYSINFO_Phase3_Fix_GT, 0); //Auto

                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Phase4_Fix_LLC) != "")
                        setPhase((int)SYSTEMINFOR.SYSINFO_Phase4_Fix_LLC, 0); //Auto

                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Phase5_Fix_IO) != "")
                        setPhase((int)SYSTEMINFOR.SYSINFO_Phase5_Fix_IO, 0); //Auto

                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Phase6_Fin_VTTDDR) != "")
                        setPhase((int)SYSTEMINFOR.SYSINFO_Phase6_Fin_VTTDDR, 0); //Auto

                    if (vttVol >= 0 && vtt >= 0)
                    {
                        setVol(vttVol, vtt);
                    }


                    break;
                case 2://TURBO MODE
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Phase1_Fix_CPU) != "")
                        setPhase((int)SYSTEMINFOR.SYSINFO_Phase1_Fix_CPU, 0); //Auto

                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Phase2_Fix_Core) != "")
                        setPhase((int)SYSTEMINFOR.SYSINFO_Phase2_Fix_Core, 0); //Auto

                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Phase3_Fix_GT) != "")
                        setPhase((int)SYSTEMINFOR.SYSINFO_Phase3_Fix_GT, 0); //Auto

                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Phase4_Fix_LLC) != "")
                        setPhase((int)SYSTEMINFOR.SYSINFO_Phase4_Fix_LLC, 0); //Auto

                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Phase5_Fix_IO) != "")
                        setPhase((int)SYSTEMINFOR.SYSINFO_Phase5_Fix_IO, 0); //Auto

                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Phase6_Fin_VTTDDR) != "")
                        setPhase((int)SYSTEMINFOR.SYSINFO_Phase6_Fin_VTTDDR, 0); //Auto

                    // Turbo mode writes one position below the constructor's VTT reading, which is
                    // why vtt must be at least 1.
                    if (vttVol >= 0 && vtt >= 1)
                    {
                        setVol(vttVol, vtt - 1);
                    }
		
                    break;
            }
        }

        public override double getPowerSaving(bool bHWAction = false)
        {
            int Iout = (int)getIout(bHWAction);
            if (Iout > 100)
                Iout = 90;
            double Efficiency = getEfficiency(bHWAction);

            Random rnd = new Random();
            int rndvalue = rnd.Next(1, 10);
            if (Efficiency < 0)
                Efficiency = 2 / rndvalue;

            return Efficiency;
        }

        public override string getPowerSavingValue()
        {
            string valor = "";

            valor = string.Format("{0:00.0} %", getPowerSaving());
  
            return valor;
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
            bool rst = false;

            if (bHWAction)
            {
                m_OCGenie = 0;
                rst = ((m_OCGenie == 0x01) ? false : true);
            }

            return rst;
        }


        /// <summary>
        /// Returns the negation of the cached LED flag. With bHWAction and a non-empty label, the
        /// service LED is read from GPIO 0x05 bit 1, and the other LEDs are simply set true. A GPIO
        /// output of 0 therefore reports true, the same level setPhaseLED writes for ON.
        /// </summary>
        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool rv = false;
            switch (LED)
            {
                case (int)SYSTEMINFOR.SYSINFO_CPUPhaseLedCtrl:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSINFO_CPUPhaseLedCtrl) != "")
                        { 
                            m_Led1 = true;
                        }
                    }
                    rv = !m_Led1;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_ServiceLedCtrl:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSINFO_ServiceLedCtrl) != "")
                        {
                            // The GPIO is enabled before its output is read, and a non-zero output
                            // converts to true.
                            Class_PELRAVELSuperIOService.hw_enableGPIO(0x05, 1); 
                            m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(0x05, 1));
                        }
                    }
                    rv = !m_Led2;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_DrPhaseLedCtrl:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSINFO_DrPhaseLedCtrl) != "")
                        {
                            m_Led3 = true;
                        }
                    }
                    rv = !m_Led3;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_DrMOSLedCtrl:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSINFO_DrMOSLedCtrl) != "")
                        {
                            m_Led4 = true;
                        }
                    }
                    rv = !m_Led4;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_DamsLedCtrl:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSINFO_DamsLedCtrl) != "")
                        {
                            m_Led5 = true;
                        }
                    }
                    rv = !m_Led5;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_ExTPCtrl:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSINFO_ExTPCtrl) != "")
                        {
                            m_Led6 = true;
                        }
                    }
                    rv = !m_Led6;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_ExTGLedCtrl:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSINFO_ExTGLedCtrl) != "")
                        {
                            m_Led7 = true;
                        }
                    }
                    rv = !m_Led7;
                    break;
            }
            return rv;
        }

        /// <summary>
        /// Only the service LED writes hardware: GPIO 0x05 bit 1, with -1 for the remaining
        /// arguments.
        /// </summary>
        public override void setPhaseLED(int LED, bool ON)
        {
            switch (LED)
            {
                case (int)SYSTEMINFOR.SYSINFO_CPUPhaseLedCtrl:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_CPUPhaseLedCtrl) != "")
                    {

                    }
                    break;
                case (int)SYSTEMINFOR.SYSINFO_ServiceLedCtrl:
                    // ON writes 0 and off writes 1, the inverse level that getPhaseLED negates
                    // back.
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_ServiceLedCtrl) != "")
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x05, 1, ((ON == true) ? 0 : 1), -1, -1, -1);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_DrPhaseLedCtrl:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_DrPhaseLedCtrl) != "")
                    {

                    }
                    break;
                case (int)SYSTEMINFOR.SYSINFO_DrMOSLedCtrl:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_DrMOSLedCtrl) != "")
                    {

                    }
                    break;
                case (int)SYSTEMINFOR.SYSINFO_DamsLedCtrl:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_DamsLedCtrl) != "")
                    {

                    }
                    break;
                case (int)SYSTEMINFOR.SYSINFO_ExTPCtrl:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_ExTPCtrl) != "")
                    {

                    }
                    break;
                case (int)SYSTEMINFOR.SYSINFO_ExTGLedCtrl:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_ExTGLedCtrl) != "")
                    {

                    }
                    break;
            }
        }

        /// <summary>
        /// Converts a raw byte to degrees with two quadratics split at 128 and truncates the result
        /// to int. 100 gives -13 + 88.32 + 60.623 = 135.9, returned as 135.
        /// </summary>
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double DrMOSTemp = 0;

            if (MOSTemp < 128)
                DrMOSTemp = (-0.0013 * MOSTemp * MOSTemp) + (0.8832 * MOSTemp) + 60.623;
            else
                DrMOSTemp = (-0.0029 * MOSTemp * MOSTemp) - (0.1207 * MOSTemp) + 111.63;

            return (int)DrMOSTemp;
        }
        public override double getIin(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(m_Iin, 0);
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
        /// <summary>
        /// Input power is Vin times Iin, each clamped to zero or more: 12 V and 10 A give 120 W.
        /// </summary>
        public override double getPin(bool bHWAction = false)
        {
            return getVin(bHWAction) * getIin(bHWAction); //Unit =  W
        }
        public override double getPout(bool bHWAction = false)
        {
            return getIout(bHWAction) * getVout(bHWAction); //Unit =  W
        }
        /// <summary>
        /// Efficiency is Pout divided by Pin as a percent, with negatives raised to 0. 96 W out of
        /// 120 W in gives 80 %.
        /// </summary>
        public override double getEfficiency(bool bHWAction = false)
        {
            double Efficiency = 0;
            double Pin = getPin(bHWAction);
            double Pout = getPout(bHWAction);

            Efficiency = ((Pout / Pin) * 100);

            // Results above 100 are replaced by 90.
            if (Efficiency > 100)
                Efficiency = 90;

            return Math.Max(Efficiency, 0); //Unit = %
        }

        /// <summary>
        /// Formats getPout with three decimals. No flag is passed, so cached values are used.
        /// </summary>
        public override string getPoutValue()
        {
            string valor = "";

            valor = string.Format("{0:00.000} W", getPout());

            return valor;  //Unit = W
        }

        public override string getEfficiencyValue()
        {
            string valor = "";

            valor = string.Format("{0:00.0} %", getEfficiency());

            return valor;
        }

        /// <summary>
        /// Asks uP1618 at the CPU_PHASE address, with apsconfig, whether automatic phase switching
        /// is on. apsconfig must already be filled by buildPhaseConfig.
        /// </summary>
        public override bool checkCPUAutoPhase()
        {
 
            return uP1618.checkCPUAutoPhase((byte)DEVICE_SLAVE_ADDRESS.CPU_PHASE, apsconfig);
        }

        /// <summary>
        /// Returns the packed phase value and sets sPhase to display text. Hardware is read only
        /// with bHWAction and a non-empty label; otherwise the cached m_Phase value is used.
        /// </summary>
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int rv = 0;

            int type = Phase;
            switch (type)
            {
                case (int)SYSTEMINFOR.SYSINFO_Phase1_Fix_CPU:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Phase1_Fix_CPU) != "")
                           m_Phase1 = getPhase1();
                    }
                    rv = m_Phase1;
                    // Only the low nibble is shown, so 0x14 reads as "4 phase".
                    sPhase = Convert.ToString(rv & 0x0F) + " phase";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Phase2_Fix_Core:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Phase2_Fix_Core) != "")
                            m_Phase2 = getPhase2();
                    }
                    rv = m_Phase2;
                    // The value shifted right by 4 must be a valid index into csPhase2To6, which
                    // holds Auto and Disable. getPhase2 returns 0 or 1, and both shift to 0, which
                    // shows Auto.
                    sPhase = csPhase2To6[rv>>4];
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Phase3_Fix_GT:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Phase3_Fix_GT) != "")
                            m_Phase3 = getPhase3();
                    }

                    rv = m_Phase3;
                    sPhase = csPhase2To6[rv >> 4];
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Phase4_Fix_LLC:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Phase4_Fix_LLC) != "")
                            m_Phase4 = getPhase4();
                    }
                    rv = m_Phase4;
                    sPhase = csPhase2To6[rv >> 4];
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Phase5_Fix_IO:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Phase5_Fix_IO) != "")
                            m_Phase5 = getPhase5();
                    }
                    rv = m_Phase5;
                    sPhase = csPhase2To6[rv >> 4];
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Phase6_Fin_VTTDDR:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Phase6_Fin_VTTDDR) != "")
                            m_Phase6 = getPhase6();
                    }
                    rv = m_Phase6;
                    sPhase = csPhase2To6[rv >> 4];
                    break;
                case (int)SYSTEMINFOR.SYSINFO_PLL_Override_Mode:
                    if (bHWAction)
                    {
                        if ((SystemInfor((int)SYSTEMINFOR.SYSINFO_Phase1_Fix_CPU) == "CPU Phase Mode") ||
                            (SystemInfor((int)SYSTEMINFOR.SYSINFO_Phase1_Fix_CPU) == "CPU Phase"))
                        {
                            type = rv;
                            switch (type)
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
                    rv = m_svid;
                 break;
            }

            return rv;
        }

        /// <summary>
        /// Packs the auto-phase state and a count. Bit 4 is 1 when checkCPUAutoPhase is false. The
        /// low part is 2 plus GPIO 0x07 bits 5, 6 and 7, so auto on with bits 1, 0 and 1 gives 0 +
        /// 2 + 2 = 4.
        /// </summary>
        private int getPhase1()
        {

            int rv = (checkCPUAutoPhase()?0:1)<<4;
            int rv1 = 0x02;

            int phase1 = Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 5);
            int phase2 = Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 6);
            int phase3 = Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 7);

            rv1 += phase1 + phase2 + phase3;
            return rv + rv1;
        }

        /// <summary>
        /// Reads I/O port 0x50C and returns 0 when bit 0 is set and 1 when it is clear.
        /// </summary>
        private int getPhase2()
        {
            byte result = (byte)Class_PELRAVELCommService.readIOPort(0x50C);
            result &= 0x01;

            return (result == 0x01) ? 0 : 0x01;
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


        /// <summary>
        /// Dispatches to the per-phase writer when that phase's label is non-empty.
        /// </summary>
        public override void setPhase(int Phase, int PhaseNum)
        {
            switch (Phase)
            {
                case (int)SYSTEMINFOR.SYSINFO_Phase1_Fix_CPU:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Phase1_Fix_CPU) != "")
                        setPhase1(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Phase2_Fix_Core:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Phase2_Fix_Core) != "")
                        setPhase2(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Phase3_Fix_GT:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Phase3_Fix_GT) != "")
                        setPhase3(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Phase4_Fix_LLC:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Phase4_Fix_LLC) != "")
                        setPhase4(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Phase5_Fix_IO:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Phase5_Fix_IO) != "")
                        setPhase5(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Phase6_Fin_VTTDDR:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Phase6_Fin_VTTDDR) != "")
                        setPhase6(PhaseNum);
                    break;
            }
        }


        /// <summary>
        /// Passes PhaseNum to uP1618 at the CPU_PHASE address together with apsconfig.
        /// </summary>
        private void setPhase1(int PhaseNum)
        {
            uP1618.setPhase((byte)DEVICE_SLAVE_ADDRESS.CPU_PHASE, PhaseNum, apsconfig);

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
        /// Reads bits of CMOS bytes through readCMOS with 0x72 as the first argument. sFunc is set
        /// only by the PLL and PCIe cases. A byte wrapped in BitArray puts its least significant
        /// bit at index 0, so index 5 is the 0x20 bit.
        /// </summary>
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            byte rv = 0;

            int counter;
            byte result;
            BitArray tmpBits;
            int returntest;

            int fastestMem, switch2;
            BitArray bits;
            bool[] bitArray;
            byte[] valueArray;

            string newDataString;
            string addDataString;
            string xmpString;

            int pos1, pos2, pos3, pos4, pos5, func;
            bool result1, result2;
            byte[] x;

            switch (FuncType)
            {
                // Memory frequency is bit 5 of byte 0xEC, returned as 0 or 1.
                case (int)CMOSFunc.CMOS_Memory_Frequency:
                    fastestMem = 5;
                    result = System.Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xec));
                    x = new byte[1];
                    x[0] = result;

                    tmpBits = new BitArray(x);
                    returntest = tmpBits[fastestMem] ? 1 : 0;
                    rv = tmpBits[fastestMem] ? (byte)1 : (byte)0;

                    break;

                // DOCP is bit 4 of 0xEC, read through a bool array converted to 0/1 bytes.
                case (int)CMOSFunc.CMOS_DOCP_Function:
                    switch2 = 4;
                    result = System.Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xec));
                    x = new byte[1];
                    x[0] = result;

                    bits = new BitArray(x);
                    bitArray = new bool[bits.Count];
                    bits.CopyTo(bitArray, 0);

                    valueArray = bitArray.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    rv = valueArray[switch2];

                    break;

                case (int)CMOSFunc.CMOS_BCLK:
                    // Base clock is the low six bits of 0xED.
                    result = System.Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xed));
                    rv = (byte)(result & 63);

                    newDataString = "";
                    addDataString = "";
                    xmpString = "";
                    this.Class_MSICPUService.getCPUInfo_Name(ref newDataString, ref addDataString, ref xmpString);

                    // The clamp applies only when the CPU's additional name matches the one string
                    // compared here; values up to 0x1B become 0x1B.
                    if (addDataString.ToUpper() == "2600K")
                        if (rv <= 0x1B)
                            rv = 0x1B;

                    break;

                // The top two bits of 0xD8 give 0 to 3. Values 0 to 2 pick the PLLOverride text
                // (Auto, Disabled, Enabled), and 3 keeps Auto. A byte of 0x80 gives 2, Enabled.
                // vt.PLLOverride must be built first.
                case (int)CMOSFunc.CMOS_PLL_Override:
                    pos1 = 6;
                    pos2 = 7;

                    sFunc = vt.PLLOverride[0];
                    result = System.Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xd8));
                    rv = (byte)(result >> pos1);
                    if (rv < vt.PLLOverride.Count())
                        sFunc = vt.PLLOverride[rv];
                    break;

                // sFunc reports bit 1 of 0xEC as "1" or "0"; the return value is bit 7.
                case (int)CMOSFunc.CMOS_PowerON_By_PCIE:

                    pos3 = 7;
                    pos4 = 1;

                    result = System.Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xec));
                    x = new byte[1];
                    x[0] = result;

                    tmpBits = new BitArray(x);
                    result2 = tmpBits[pos4];

                    sFunc = (result2 == true) ? "1" : "0";
                    rv = tmpBits[pos3] ? (byte)1 : (byte)0;
                    break;
            }

            return rv;
        }

        /// <summary>
        /// Read-modify-write of CMOS bytes. Each case changes chosen bits of one byte and writes it
        /// back with writeCMOS. Every case except memory frequency and PLL then writes 0x86 to I/O
        /// port 0xB2.
        /// </summary>
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte result;
            int func;
            BitArray bits;
            bool[] bitArray;
            byte[] valueArray;

            int pos1, pos2;

            int pos3, pos4, pos5;
            BitArray tmpBits10;
            int[] bits2;

            int pos6, pos7;

            int pos8, pos9, pos10, pos11, pos12, pos13;
            byte[] x;
			int pos14 = 0, pos15 = 1, pos16 = 2, pos17, pos18, pos19;

            switch (FuncType)
            {
                case (int)CMOSFunc.CMOS_Memory_Frequency:
                    // The target bit of byte 0xE7 is 1 when the chipset string is the one compared
                    // here and 3 otherwise; bit 2 is always set. ValueToSet is written as a single
                    // bit, so only 0 or 1 leaves the other bits intact: a 2 is ORed into the next
                    // higher bit during packing.
                    pos14 = (SystemInfor((int)SYSTEMINFOR.SYSINFO_Chipset).ToUpper() == "P67") ? 1 : 3;
                    pos15 = 2;

                    result = System.Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xe7));
                    x = new byte[1];
                    x[0] = result;

                    bits = new BitArray(x);
                    bitArray = new bool[bits.Count];
                    bits.CopyTo(bitArray, 0);

                    valueArray = bitArray.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    valueArray[pos14] = ValueToSet;
                    valueArray[pos15] = 1;

                    // valueArray has 8 entries of 0 or 1 and is reversed before all eight are
                    // packed back into one byte value.
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(valueArray);

                    // Folding the reversed array shifts the bits in from most significant to
                    // least, which rebuilds the byte. 0x04 with bits 3 and 2 set gives 0x0C.
                    func = valueArray.Aggregate(0, (acc, bit) => (acc << 1) | bit);

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xe7, func);

                    break;
                case (int)CMOSFunc.CMOS_DOCP_Function:
                    // DOCP puts ValueToSet in bit 4 of 0xEC and sets bit 5; again only 0 or 1
                    // keeps the other bits intact.
                    pos1 = 4;
                    pos2 = 5;

                    result = System.Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xec));
                    x = new byte[1];
                    x[0] = result;

                    bits = new BitArray(x);
                    bitArray = new bool[bits.Count];
                    bits.CopyTo(bitArray, 0);

                    valueArray = bitArray.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    valueArray[pos1] = ValueToSet;
                    valueArray[pos2] = 1;

                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(valueArray);

                    func = valueArray.Aggregate(0, (acc, bit) => (acc << 1) | bit);

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xec, func);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);

                    break;
                case (int)CMOSFunc.CMOS_BCLK:
                    // Base clock is written to 0xED with bits 7 and 6 forced on, so 0x1B becomes
                    // 0xDB. Because << binds tighter than |, each step ORs in one shifted bit.
                    pos2 = 7;
                    func = (int)Convert.ToDouble(ValueToSet);
                    func = func | 1 << pos2;
                    pos3 = 6;
                    func = func | 1 << pos3;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xed, func);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;

                case (int)CMOSFunc.CMOS_PLL_Override:
                    // PLL keeps the low six bits of 0xD8, places ValueToSet in bits 6 and 7 and
                    // sets bit 0. An old byte of 0x12 and value 2 give 0x93.
                    pos16 = 6;
                    pos17 = 7;


                    result = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xd8);
                    result &= 0x3F;
                    func = (int)Convert.ToDouble(ValueToSet);
                    func = func << pos16 | result;
                    func = func | 0x01;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xd8, func);
                    break;

                case (int)CMOSFunc.CMOS_BCLK_Multiper:
                    // Sets bit 4 of 0xEC and keeps the rest. BitArray.CopyTo into an int array
                    // places the eight bits in the low byte of bits2[0].
                    pos3 = 4;
                    pos4 = 5;
                    result = System.Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xec));

                    x = new byte[1];
                    x[0] = result;

                    tmpBits10 = new BitArray(x);
                    tmpBits10[pos3] = true;
                    bits2 = new int[1];
                    tmpBits10.CopyTo(bits2, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xec, bits2[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;

                case (int)CMOSFunc.CMOS_PowerON_By_PCIE:
                    // Bits 0 and 6 are cleared, bits 2 and 4 are set, bits 1 and 5 follow
                    // ValueToSet > 0, and bits 3 and 7 keep their read values.
                    pos5 = 0;
                    pos6 = 1;
                    pos7 = 2;
                    pos9 = 4;
                    pos10 = 5;
                    pos11 = 6;

                    result = System.Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xec));
                    x = new byte[1];
                    x[0] = result;

                    tmpBits10 = new BitArray(x);
                    tmpBits10[pos5] = false;
                    tmpBits10[pos6] = (ValueToSet > 0) ? true : false;
                    tmpBits10[pos7] = true;
                    tmpBits10[pos9] = true;
                    tmpBits10[pos10] = (ValueToSet > 0) ? true : false;
                    tmpBits10[pos11] = false;

                    bits2 = new int[1];
                    tmpBits10.CopyTo(bits2, 0);

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xec, bits2[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);

                    break;
            }
        }

        /// <summary>
        /// Writes the table value at pos for an item whose label is non-empty; pos must be a valid
        /// index. Ratios and CPU voltages go through the mailbox setters. SMBus rails write the
        /// register byte from the item's ToSMBVal table, and offsets go to setVolOffset with the
        /// same rail numbers getVol reads.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.SYSINFO_Ring_Ratio:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Ring_Ratio) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_VCCIN_Vol:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VCCIN_Vol) != "")
                        setSVIDVol((int)vt.Vol1[pos]);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU_Core_Vol:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_CPU_Core_Vol) != "")
                        setVol1((int)vt.Vol2[pos]);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Ring_Vol:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Ring_Vol) != "")
                        setRingVol((int)vt.Vol3[pos]);
                    break;

                case (int)SYSTEMINFOR.SYSINFO_PCH_105_Vol:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_PCH_105_Vol) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, (byte)vt.Vol4ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.SYSINFO_PCH_15_Vol:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_PCH_15_Vol) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, (byte)vt.Vol5ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.SYSINFO_DRAM_Vol:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_DRAM_Vol) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (byte)vt.Vol6ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CHA_REF_Vol:
                    // GPIO 3 bit 5 is driven before the label check, so it runs even when the
                    // channel's SMBus write is skipped.
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5); //DIMM1 VCC
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_CHA_REF_Vol) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, (byte)vt.DDRRefToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.SYSINFO_CHB_REF_Vol:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5); //DIMM1 VCC
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_CHB_REF_Vol) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, (byte)vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CHC_REF_Vol:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5); //DIMM1 VCC
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_CHC_REF_Vol) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, (byte)vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CHD_REF_Vol:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5); //DIMM1 VCC
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_CHD_REF_Vol) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, (byte)vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_GT_Vol:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_GT_Vol) != "")
                        setGTVol((int)vt.DDRRef5[pos]);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_VTT_Vol:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VTT_Vol) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, (byte)vt.DDRRefToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.SYSINFO_CPU_Vol_Offset:
                     if (SystemInfor((int)SYSTEMINFOR.SYSINFO_CPU_Vol_Offset) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                     break;
                case (int)SYSTEMINFOR.SYSINFO_Ring_Vol_Offset:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Ring_Vol_Offset) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_GT_Vol_Offset:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_GT_Vol_Offset) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SA_Vol_Offset:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_SA_Vol_Offset) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_IO_Analog_Vol_Offset:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_IO_Analog_Vol_Offset) != "")
                         setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_IO_Digital_Vol_Offset:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_IO_Digital_Vol_Offset) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// Converts 1/100000 V to mailbox units: value*1024/10000, plus 5, divided by 10 and
        /// truncated. 100000 gives 10245/10 = 1024. A negative value such as the Auto -1 sends 0.
        /// Written with 0x11 and second argument 0; getVCoreOffset reads with 0x10.
        /// </summary>
        private void setVol1(int pos)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0, (pos < 0) ? 0 : (int)(((double)pos * 1024 / 10000 + 5) / 10.0), false);
        }

        /// <summary>
        /// Same conversion, written with 0x13; 180000 gives 18437/10 = 1843.
        /// </summary>
        private void setSVIDVol(int Vol)
        {      
            Class_MSICPUService.setMailBoxData(0x13, 0, (Vol < 0) ? 0 : (int)(((double)Vol * 1024 / 10000 + 5) / 10.0), false);
        }

        /// <summary>
        /// Ring voltage is written with 0x11 and second argument 2, matching getRingOffset's second
        /// argument.
        /// </summary>
        private void setRingVol(int Vol)
        {         
            Class_MSICPUService.setMailBoxData(0x11, 2, (Vol < 0) ? 0 : (int)(((double)Vol * 1024 / 10000 + 5) / 10.0), false);
        }

        /// <summary>
        /// GT voltage is written with 0x11 and second argument 1, matching getGTOffset.
        /// </summary>
        private void setGTVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 1, (Vol < 0) ? 0 : (int)(((double)Vol * 1024 / 10000 + 5) / 10.0), false); //OFFSET = SourceVoltage x (1024/10000) ,round process = offset+5/10
        }

        /// <summary>
        /// Offsets use the same scaling with no negative check: 5000 gives (512+5)/10 = 51, which
        /// getVolOffset turns back into 5000.
        /// </summary>
        private void setVolOffset(int Vol, int Offset)
        {
            Class_MSICPUService.setMailBoxOffsetData(Vol, (int)(((double)Offset * 1024 / 10000 + 5) / 10.0));
        }

        /// <summary>
        /// Returns display labels and fixed properties for SYSINFO values, and image paths or
        /// coordinate strings for LED items selected by index. Values with no case return an empty
        /// string, which the rest of the class reads as absent.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string rv = "";
            byte result;
            int port;
            int type = info;
            switch (type)
            {
                case (int)SYSTEMINFOR.SYSINFO_Chipset_Vendor:
                    rv = "Intel";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Chipset:
                    // Uses the same substring rule as the constructor, so the chipset string
                    // matches the one the comm service received.
                    rv = (sMB.IndexOf("B85") != -1) ? "B85" : ((sMB.IndexOf("H87") != -1) ? "H87" : "Z87");
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU_Vendor:
                    rv = "Intel";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU:
                    rv = (sMB.IndexOf("B85") != -1) ? "B85" : ((sMB.IndexOf("H87") != -1) ? "H87" : "Z87");
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SIO_Vendor:
                    rv = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SIO:
                    rv = "NCT6779D";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_PLL_Override:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Ring_Ratio:
                    // Depends on vt.RingRatio from buildTable: a last ratio of 80 gives the item a
                    // label. An empty table would throw on the index.
                    rv = (vt.RingRatio[vt.RingRatio.Count-1] == 80) ? "Ring Ratio" : "";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU_Ratio:
                    rv = "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU_Core_Override_En:
                    rv = "1";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_BIOS_FIX_CPU_RTO:
                    rv = "1";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_AMP:
                    rv = "100";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_BLCK:
                    // The base clock item appears only when sMB contains the text of the fallback
                    // chipset string.
                    rv = (sMB.IndexOf("Z87") != -1) ? "Base Clock (MHz)" : "";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_BIOS_FIX_BLCK:
                    rv = "1";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_MULTI:
                    rv = "1";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_VCCIN_Vol:
                    rv = "VCCIN Voltage";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU_Core_Vol:
                    rv = "CPU Core Voltage";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Ring_Vol:
                    rv = "Ring Voltage";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_PCH_105_Vol:
                    rv = "PCH 1.05 Voltage";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_PCH_15_Vol:
                    rv = "PCH 1.5 Voltage";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_DRAM_Vol:
                    rv = "DRAM Voltage";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_DDR_Ref_Vol:
                    rv = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CHA_REF_Vol:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CHB_REF_Vol:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CHC_REF_Vol:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CHD_REF_Vol:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_GT_Vol:
                    rv = "GT Voltage";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_VTT_Vol:
                    break;

                case (int)SYSTEMINFOR.SYSINFO_CPU_Vol_Offset:
                    rv = "CPU Core Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Ring_Vol_Offset:
                    rv = "Ring Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_GT_Vol_Offset:
                    rv = "GT Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SA_Vol_Offset:
                    rv = "SA Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_IO_Analog_Vol_Offset:
                    rv = "IO Analog Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_IO_Digital_Vol_Offset:
                    rv = "IO Digital Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_GPU_Vol:
                    rv = "GT Voltage";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_DRAM_VDD_Vol:
                    rv = "DRAM Voltage";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPUGT_Vol:
                    rv = "CPU IO Voltage";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU_System_Agent_Vol:
                    rv = "CPU SA Voltage";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Memory_Controller_Vol:
                    rv = "VCCIN Voltage";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_PCH_CORE_Vol:
                    rv = "CPU Ring Voltage";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_VCCIN_VOL:
                    rv = "PCH 1.05 Voltage";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_FanThreshold:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPUFan1_Ctl:
                    rv = "CPU Fan 1";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPUFan2_Ctl:
                    rv = "CPU Fan 2";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYSFan1_Ctl:
                    rv = "System Fan 1";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYSFan2_Ctl:
                    rv = "System Fan 2";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYSFan3_Ctl:
                    rv = "System Fan 3";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYSFan4_Ctl:
                    rv = "";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Phase1_Fix_CPU:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Phase2_Fix_Core:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Phase3_Fix_GT:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Phase4_Fix_LLC:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Phase5_Fix_IO:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Phase6_Fin_VTTDDR:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPUPhaseLedCtrl:
                    // index selects what is returned: 2 to 5 give image paths, 0x0F gives empty,
                    // and any other index falls to the default branch, which also returns empty.
                    switch (index)
                    {
                        case 0x02:
                            rv = "image2\\LED\\AllD\\All_Default.bmp";
                            break;
                        case 0x03:
                            rv = "image2\\LED\\All\\All_Down.bmp";
                            break;
                        case 0x04:
                            rv = "image2\\LED\\All\\All_Over.bmp";
                            break;
                        case 0x05:
                            rv = "image2\\LED\\All\\All_Disable.bmp";
                            break;
                        case 0x0F:
                            break;
                        default:
                            result = 0;
                            if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Phase1_Fix_CPU, index) != "")
                                result += 1;
                            if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Phase2_Fix_Core, index) != "")
                                result += 1;
                            if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Phase3_Fix_GT, index) != "")
                                result += 1;
                            if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Phase4_Fix_LLC, index) != "")
                                result += 1;
                            if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Phase5_Fix_IO, index) != "")
                                result += 1;
                            if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Phase6_Fin_VTTDDR, index) != "")
                                result += 1;

                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.SYSINFO_ServiceLedCtrl:
                    // Index 2 returns its image only when the phase 1 label is non-empty; the
                    // other listed indices return fixed strings.
                    switch (index)
                    {
                        case 0x02:
                            if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Phase1_Fix_CPU, index) != "")
                                rv = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp"; //CPU_POWER
                            break;
                        case 0x03:
                            rv = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Down.bmp";
                            break;
                        case 0x04:
                            rv = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Over.bmp";
                            break;
                        case 0x05:
                            rv = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Disable.bmp";
                            break;
                        case 0x06:
                            rv = "630";//x coordinate position
                            break;
                        case 0x07:
                            rv = "14";//y coordinate position
                            break;
                        case 0x08:
                            rv = "8";//image width
                            break;
                        case 0x09:
                            rv = "557";//x coordinate position
                            break;
                        case 0x0A:
                            rv = "15";//y coordinate position
                            break;
                        default:

                            // Other indices return the phase 1 label followed by " LED", or empty
                            // when that label is empty.
                            if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Phase1_Fix_CPU, index) == "")
                                rv = "";
                            else
                                rv = SystemInfor((int)SYSTEMINFOR.SYSINFO_Phase1_Fix_CPU, index) + " LED";

                            break;
                    }
                  break;
                case (int)SYSTEMINFOR.SYSINFO_DrPhaseLedCtrl:
                    switch (index)
                    {
                        case 0x02:
                            if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Phase2_Fix_Core, index) != "")
                                rv = "image2\\LED\\drmos\\DrMOS LED_(default).bmp"; //CPU_POWER
                            break;
                        case 0x03:
                            rv = "image2\\LED\\drmos\\DrMOS LED_(down).bmp";
                            break;
                        case 0x04:
                            rv = "image2\\LED\\drmos\\DrMOS LED_(over).bmp";
                            break;
                        case 0x05:
                            rv = "image2\\LED\\drmos\\DrMOS LED_(disable).bmp";
                            break;
                        case 0x06:
                            rv = "458";//x coordinate position
                            break;
                        case 0x07:
                            rv = "14";//y coordinate position
                            break;
                        case 0x08:
                            rv = "1";//image width
                            break;
                        case 0x09:
                            rv = "537";//x coordinate position
                            break;
                        case 0x0A:
                            rv = "15";//y coordinate position
                            break;
                        case 0x11:
                            rv = "1";
                            break;
                        case 0x12:
                            rv = "1";
                            break;
                        default:
                            if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Phase2_Fix_Core, index) == "")
                                rv = "";
                            else
                                rv = SystemInfor((int)SYSTEMINFOR.SYSINFO_Phase2_Fix_Core, index) + " LED";

                            break;
                    }
                  break;
                case (int)SYSTEMINFOR.SYSINFO_Pic_LED_X:
                    // These Pic_LED cases return distinct values for index 6 and 7 and one fixed
                    // value for any other index.
                    switch (index)
                    {
                        case 0x06:
                            rv = "686"; // x coordinate position
                            break;
                        case 0x07:
                            rv = "48";
                            break;
                        default:
                            rv = "1";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Pic_LED_Y:
                    switch (index)
                    {
                        case 0x06:
                            rv = "430"; // x coordinate position
                            break;
                        case 0x07:
                            rv = "68";
                            break;
                        default:
                            rv = "image2\\LED\\N_CPU_Intel.bmp";
                            break;
                    }
                  break;
                case (int)SYSTEMINFOR.SYSINFO_Pic_LED_W:
                    switch (index)
                    {
                        case 0x06:
                            rv = "589"; // y coordinate position
                            break;
                        case 0x07:
                            rv = "36";
                            break;
                        default:
                            rv = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                  break;
                case (int)SYSTEMINFOR.SYSINFO_Pic_LED_H:
                    switch (index)
                    {
                        case 0x06:
                            rv = "630"; // y coordinate position
                            break;
                        case 0x07:
                            rv = "36";
                            break;
                        default:
                            rv = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                  break;
                case (int)SYSTEMINFOR.SYSINFO_Pic_LED_Icon:
                    switch (index)
                    {
                        case 0x06:
                            rv = "686"; // y coordinate position
                            break;
                        case 0x07:
                            rv = "93";
                            break;
                        default:
                            rv = "1";
                            break;
                    }
                  break;
				case (int)SYSTEMINFOR.SYSINFO_Pic_LED_Name:
					break;
                case (int)SYSTEMINFOR.SYSINFO_Pic_LED_X_Off_Set:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Pic_LED_Y_Off_Set:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Pic_LED_W_Off_Set:
                    rv = "1";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Pic_LED_H_Off_Set:
                    rv = "1";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_ExTGLedOnOff:
                    rv = "";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Dams_Link_Mode:
                    rv = "1";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Dams_Model_Name:
                    rv = "";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Dams_Value:
                    rv = "";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Temp_CPU:
                    rv = "CPU";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Temp_SYS:
                    rv = "System";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Temp_NB:
                    rv = "";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Realtek:
                    rv = "Realtek";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Full_CPU_Fan:
                    rv = "1";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_Scope_Status:
                    // Bit 7 of get_NewBios gives "1"; otherwise the result is empty.
                    result = System.Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    rv = ((result >> 7) == 1) ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_OC_Sync_Mode:
                    // Bit 6 of get_NewFlag is kept, so 0x40 gives "1" and 0x00 gives empty.
                    result = System.Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    result &= 64;
                    rv = ((result >> 6) == 1) ? "1" : "";
                    break;
            }
            return rv;
        }

        /// <summary>
        /// GetBIOS and GetBIOSB forward to the BIOS data service, sharing slTemp as their work
        /// list.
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

        /// <summary>
        /// The set methods forward to the BIOS data service and return its result. WriteBIOS and
        /// SCEWinSetValue are separate calls on the same service.
        /// </summary>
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
            return;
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
        /// Selectors for getCMOSFunc and setCMOSFunc, numbered consecutively from 24900000.
        /// </summary>
        public enum CMOSFunc
        {
            CMOS_Memory_Frequency = 24900000,
            CMOS_DOCP_Function,
            CMOS_BCLK,
            CMOS_PLL_Override,
            CMOS_PowerON_By_PCIE,
            CMOS_BCLK_Multiper
        }
        /// <summary>
        /// Nested enum that GetTimingRange uses to pick the two timings DDRTIMING ranges itself.
        /// Inside this class the qualified name resolves to this type.
        /// </summary>
        public static class DynamicDataDisplay
        {
            public static class DataSet
            {
                public enum SYSTEMINFOR
                {
                    SYSINFO_Timing_tCKE = 40900000,
                    SYSINFO_Timing_tMRD
                }
            }
        }
    }
}
