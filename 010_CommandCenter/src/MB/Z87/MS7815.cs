/*
 * Exposes one mainboard model to the rest of the program. It turns SYSTEMINFOR item ids into reads
 * and writes on CPU mailbox and MSR services, SMBus voltage regulators, the Super I/O fan and
 * sensor controller, CMOS bytes and the clock service. The constructor creates the shared
 * services, builds the option tables in parallel, records where the VTT item currently sits and
 * takes one snapshot of Super I/O defaults. Getters keep cached fields and touch hardware only
 * when bHWAction is true and, for most items, when SystemInfor gives the item a non-empty label.
 * Setters take a position in the same tables that getVolCount turns into display strings, and the
 * fan writers raise bsetFanControl so that fan readers hold off until a write sequence has
 * finished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CommandCenter.CPU;
using CommandCenter.CPU.Intel.HaswellCPU;
using CommandCenter.DDR.Timing;
using CommandCenter.UPI;
using CommandCenter.Class;
using ExtensionMethods;
namespace CommandCenter.MB.Z87
{
    /// <summary>
    /// Most public members override Mainboard members. The class fills and reads the inherited vt
    /// member and Class_PELRAVELCommService without declaring them, so those two must be usable
    /// before the constructor body reaches the lines that assign or fill them.
    /// </summary>
    class MS7815 : Mainboard
    {
        /// <summary>
        /// SMBus slave address and port pairs passed to Class_MSISMBService.ByteRead and ByteWrite.
        /// getVol and setVol use the VOL4 to VOL6, REFVOL1 to REFVOL4 and REFVOL6 pairs, and
        /// CPU_PHASE is the address handed to uP1618. Several members share a numeric value
        /// (VOL4_SLV and VOL5_SLV are both 0x20 and differ only by port), so casting an int back to
        /// this enum does not pick out one member.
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
        };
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
            DRMOS10 = 26
        }
        /// <summary>
        /// Channel ids that the power-card methods pass to getPowerCardValue. V1, V2 and V3 also
        /// choose which conversion getPowerCardWattValue(int) applies to the reading.
        /// </summary>
        private enum POWERCARD
        {
            V1 = 32,
            V2 = 33,
            V3 = 34
        }
        /// <summary>
        /// Warning limits in the same units as the voltage tables, where 100000 stands for 1 V
        /// (Vol1_Upper 230000 is the entry shown as "2.3000"). The FSB pair is compared directly
        /// with FSB table entries. IsWarningLevel and getWarningLevel read the FSB pair and the
        /// _Upper members only, and every _Lower member except FSB_Lower is 0.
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
        }
        private const int VOLTAGE = 0;
        private const int OVERVOTAGE = 20000;
        private const int VOLT_UNIT = 100000;
        private const int VOLT_STEP = 8;
        /// <summary>
        /// Cached table-unit values for the voltage items (100000 = 1 V). getVol refreshes one only
        /// when bHWAction is true and the label is non-empty, and the CPU-side ones are snapped to
        /// the nearest table entry. Otherwise the last stored value is returned, which starts at 0.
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
        /// <summary>
        /// Cached offsets from getVolOffset, also in 1/100000 V. getVol looks these up in the
        /// offset tables by exact value, not by nearest value.
        /// </summary>
        private long m_VolOffset1;
        private long m_VolOffset2;
        private long m_VolOffset3;
        private long m_VolOffset4;
        private long m_VolOffset5;
        private long m_VolOffset6;
        private float m_GPUFrequency;
        /// <summary>
        /// Raw Super I/O voltage readings. getVol multiplies them by 100 and then divides by
        /// 100000, so the caller receives the raw value divided by 1000.
        /// </summary>
        private float m_HWVol1;
        private float m_HWVol2;
        private float m_HWVol3;
        private float m_HWVol4;
        private float m_HWVol5;
        private float m_HWVol6;
        private float m_HWVol7;
        /// <summary>
        /// LED flags. getPhaseLED returns the inverse of the flag, so a true flag reads as false.
        /// </summary>
        private bool m_Led1;
        private bool m_Led2;
        private bool m_Led3;
        private bool m_Led4;
        private bool m_Led5;
        private bool m_Led6;
        private bool m_Led7;
        /// <summary>
        /// Service objects created once in the constructor and used by every method afterwards. The
        /// CPU, DDRTIMING and uP1618 helpers receive these same instances, so hardware access from
        /// the helpers and from this class goes through one set of objects.
        /// </summary>
        private Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        private Class_MSISMBService Class_MSISMBService = null;
        private Class_PELRAVELClockService Class_PELRAVELClockService = null;
        private Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        private Class_MSICPUService Class_MSICPUService = null;
        private Class_MSIDDRService Class_MSIDDRService = null;
        private DDRTIMING ddrtiming = null;
        /// <summary>
        /// buildTable calls this helper to fill the GPU, ring, CPU ratio and FSB tables, so it is
        /// assigned before the constructor's Parallel.For runs.
        /// </summary>
        private CommandCenter.CPU.CPU CPU = null;
        /// <summary>
        /// Phase helper that shares the SMBus and Super I/O services. checkCPUAutoPhase and
        /// setPhase1 call it with the CPU_PHASE address and the apsconfig bytes.
        /// </summary>
        private uP1618 uP1618 = null;
        /// <summary>
        /// Sensor caches that the get*SensorVolt methods return between hardware reads. They start
        /// at 0.
        /// </summary>
        private float m_CPUSensorVolt = 0;
        private float m_33SensorVolt = 0;
        private float m_5SensorVolt = 0;
        private float m_12SensorVolt = 0;
        private float m_GPUSensorVolt = 0;
        private float m_GTMutilper = 0;
        private float m_RingMutilper = 0;
        private float m_CPUMutilper = 0;
        private int m_OCGenie = 0;
        /// <summary>
        /// Set by getCPUCoreAndThreadNumber. getCoreTemperature, the turbo ratio methods,
        /// setCoreCPUMutilper and setCPUlimit pass m_CoreNo to the CPU service, so they work with 0
        /// cores until that method has run at least once.
        /// </summary>
        private int m_CoreNo = 0;
        private int m_ThreadNo = 0;
        /// <summary>
        /// Temperature caches that getTemp returns when it does not refresh from hardware.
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
        /// Fan speed caches. The getters keep the previous value while bsetFanControl is set or
        /// when a reading is out of range.
        /// </summary>
        private int m_CPUFan = 0;
        private int m_CPUFan2 = 0;
        private int m_SYSFan1 = 0;
        private int m_SYSFan2 = 0;
        private int m_SYSFan3 = 0;
        private int m_SYSFan4 = 0;
        private int m_SYSFan5 = 0;
        /// <summary>
        /// Power values behind the input and output getters, which clamp them to at least 0 before
        /// returning.
        /// </summary>
        private double m_Iin = 0;
        private double m_Iout = 0;
        private double m_Vin = 0;
        private double m_Vout = 0;
        /*Phase*/
        private int m_Phase1 = 0;
        /// <summary>
        /// Cached phase codes from getPhase1 to getPhase6. In m_Phase1 the low nibble is the phase
        /// count and bit 4 is the auto-phase flag.
        /// </summary>
        private int m_Phase2 = 0;
        private int m_Phase3 = 0;
        private int m_Phase4 = 0;
        private int m_Phase5 = 0;
        private int m_Phase6 = 0;
        /// <summary>
        /// Value that getPhase returns for SYSTEM_OC_MODE.
        /// </summary>
        private int m_svid = 0;
        /*-------GP-------*/
        int GPMode = 0;
        /*-------OC-------*/
        int OCMode = 0;
        /*--------VTT--------*/
        int vtt = -1;
        /// <summary>
        /// vtt holds the VTT item's table position and vttVol holds its SYSTEMINFOR id. Both stay
        /// -1 when the constructor finds no label containing VTT, and runGPMode then skips its VTT
        /// write.
        /// </summary>
        int vttVol = -1;
        //Lists
        List<string> csFanThreshold = new List<string>();
        /// <summary>
        /// Option labels that buildTable fills and getVolCount copies into csItem. A label's
        /// position in its list is the pos value the matching setter expects; for example csFanCtl
        /// position 1 ("75") is setFanControl pos 1.
        /// </summary>
        List<string> csFanCtl = new List<string>();
        List<string> csPhase1 = new List<string>();
        List<string> csPhase2To6 = new List<string>();
        List<string> csRatio = new List<string>();
        /// <summary>
        /// Byte tables filled in the constructor. apsconfig is handed to uP1618 for phase checks
        /// and writes, and apslimit is filled by buildPhaseLimit.
        /// </summary>
        List<byte> apslimit = new List<byte>();
        List<byte> apsconfig = new List<byte>();
        /// <summary>
        /// Empty until initFanLimit runs. getFanLimit and setFanLimit index it directly and do not
        /// check it first.
        /// </summary>
        List<int> FanLimit = new List<int>();
        /// <summary>
        /// Super I/O defaults read once at the end of the constructor. The getDefault fan methods
        /// read fixed positions up to 49, so the snapshot needs at least 50 entries or those
        /// methods throw.
        /// </summary>
        List<int> DefaultValue = new List<int>();
        /// <summary>
        /// Scratch list that the core ratio and core frequency fallbacks clear and refill before
        /// reading it.
        /// </summary>
        List<int> TurboRatio = new List<int>();
        /// <summary>
        /// Working list passed by reference to GetBIOS and GetBIOSB, so both calls share its
        /// contents between calls.
        /// </summary>
        List<string> slTemp = new List<string>();

        /// <summary>
        /// Board id and version stored by setMBID and returned unchanged by getMBID and getMBVER.
        /// </summary>
        private int MBID = 0;
        private int MBVER = 0;
        private string sMB = "";
        /// <summary>
        /// True while setFanControl or setFanTempControl is writing a fan's registers.
        /// getFanControl and getFanTempControl wait in 50 ms steps until it clears, and most fan
        /// speed getters skip their hardware read while it is set.
        /// </summary>
        private bool bsetFanControl = false;
        /// <summary>
        /// The order of steps matters. The services must exist before the CPU and DDRTIMING helpers
        /// that take them, the CPU helper must exist before buildTable uses it, the tables must
        /// exist before getVol searches them for the VTT position, and DefaultValue is filled last.
        /// </summary>
        public MS7815(string _sMB)
        {
            sMB = _sMB;
            // This one instance is passed to the CPU and DDRTIMING helpers, so all memory, MSR,
            // CMOS and I/O port access in this class and those helpers goes through it.
            Class_PELRAVELCommService = new Class_PELRAVELCommService("INTEL", "Z87", 0, 0, 1, 0, 0, 0x5c, 0x5a, 0x04);
            Class_PELRAVELSuperIOService = new Class_PELRAVELSuperIOService();
            Class_MSISMBService = new Class_MSISMBService();
            Class_PELRAVELClockService = new Class_PELRAVELClockService("ICCPROXY_9", "");
            Class_MSICPUService = new Class_MSICPUService();
            Class_MSIBIOSDataService = new Class_MSIBIOSDataService();
            Class_MSIDDRService = new Class_MSIDDRService();
            this.CPU = new CommandCenter.CPU.Intel.HaswellCPU.HaswellCPU(Class_PELRAVELCommService, Class_MSICPUService);
            // DDRTIMING receives the KEYBOARD_CHIPSET label from SystemInfor together with the
            // shared services. SystemInfor returns a fixed string for that id, so the call needs
            // no table.
            this.ddrtiming = new DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, SystemInfor((int)SYSTEMINFOR.KEYBOARD_CHIPSET), 4);
            this.uP1618 = new uP1618(this.Class_MSISMBService, this.Class_PELRAVELSuperIOService);
            // Calls buildTable once for each SYSTEMINFOR id in the range. Parallel.For treats its
            // second bound as exclusive, so DRMOS_PWR_MUTLIPHASE_PHASE1 itself is not passed.
            // Iterations can run at the same time on pool threads, and all of them have finished
            // when Parallel.For returns.
            Parallel.For((int)SYSTEMINFOR.CHIPSET_GRAPHICS_FREQUENCY_CONTROL, (int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE1, (i) =>
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((SYSTEMINFOR)i).ToString()));
                buildTable(i);
            }
            );
            // Scans ids 7 to 12 for a label containing VTT, compared after ToUpper. On a match,
            // getVol with bHWAction true writes the item's current table position into vtt and
            // vttVol records the id. If several ids match, the last one wins.
            for (int i = 7; i <= 12; i++)
            {
                if (SystemInfor(i).ToUpper().IndexOf("VTT") > -1)
                {
                    getVol(i, ref vtt, true);
                    vttVol = i;
                }
            }
            // The phase byte tables are filled after the option tables. apsconfig must be filled
            // before checkCPUAutoPhase or setPhase reaches uP1618.
            buildPhaseLimit();
            buildPhaseConfig();
            // Takes the one DefaultValue snapshot. The getDefault fan methods only read this list
            // and never query the Super I/O again.
            Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref DefaultValue);
        }
        /// <summary>
        /// Builds the DDR timing ranges when the caller asks, outside the constructor. This is the
        /// only place the class calls BuildTimingRange.
        /// </summary>
        public override void DelayLoading()
        {
            this.ddrtiming.BuildTimingRange();
		}
		public override void setMBID(int mbid, int mbver = 1)
		{
			MBID = mbid;
			MBVER=mbver;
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
            apslimit.Add(0x4F);//79
            apslimit.Add(0x38);
            apslimit.Add(0x1F);//31
            apslimit.Add(0x08);
            apslimit.Add(0x04);
        }
        private void buildPhaseConfig()
        {
            apsconfig.Add(0x45);//69
            apsconfig.Add(0x23);//35
            apsconfig.Add(0x01);
        }
        /// <summary>
        /// Appends five 1000 entries, one for each fan id 0 to 4. It does not clear the list first,
        /// so a second call leaves ten entries and getFanLimit still reads the first five.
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
        /// A fanid outside the list throws ArgumentOutOfRangeException, and that includes every
        /// fanid before initFanLimit has run.
        /// </summary>
        public override int getFanLimit(int fanid)
        {
            return FanLimit[fanid];
        }
        /// <summary>
        /// Replaces the limit in place. It also needs initFanLimit to have created the entry first.
        /// </summary>
        public override void setFanLimit(int fanid, int fanrpm)
        {
            FanLimit[fanid] = fanrpm;
        }
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            // Timing 0 and DDR_Performance_Enhancement are answered by the DDRTIMING helper. Every
            // other timing id is answered by Class_MSIDDRService, and both write their results
            // into the same ref lists.
            if (Timing == (int)SYSTEMINFOR.DDR_Performance_Enhancement || Timing == 0)
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }
        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string val = "";
            // The helper's value is turned into text with ToString, so the result follows the
            // current culture's number format.
            val = ddrtiming.getHaswellTimingValue(Timing, Channel).ToString();
            return val;
        }
        public override void SetChannel(int iChannel) {
		ddrtiming.setchannel(iChannel);
        }
        public override void SetTimingValue(int Timing, string value, int Channel = 0)
        {
            ddrtiming.setHaswellTimingValue(Timing, value, Channel);
        }
        public override MyExtensions.DDRData GetDDRData(Byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }        
        //Intel Core processor registers
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int result;
            // Reads a 32-bit memory-mapped register. Bits 0 to 3 are the ratio, returned through
            // ratio, and bit 4 selects the formula. With bit 4 clear the value is ratio*2*13333
            // plus 5, times blck, over 10000; with bit 4 set it is ratio*2*blck. Example at blck
            // 100 with ratio 8: bit 4 clear gives 213333*100/10000 = 2133, bit 4 set gives 1600.
            // The int cast drops the fraction before the value is returned as a float.
            result = Class_PELRAVELCommService.readMemory(0xFED15E00);
            int temp1 = (result & 0x10) >> 4;
            result = result & 0xf;
            ratio = result;
            if (temp1 == 0)
            {
                result = (int)Convert.ToDouble((result * 2 * 13333 + 5) * blck / 10000);
            }
            else
            {
                result = (int)Convert.ToDouble(result * 2 * 10000 * blck / 10000);
            }
            return result;
        }        
        public override int getCPUCoreFreq()
        {
            // Both factors are truncated before they are multiplied: a 100.3 clock and a cached
            // multiplier of 35.5 give 100*35 = 3500. The multiplier is the cached one, so the
            // result reflects the last getCPUMutilper or getCPUsetMutilper refresh.
            int result = (int)this.getCPUClock() * (int)this.getCPUMutilper();
            return result;
        }        
        public override float getCPUMutilper(bool bHWAction = false)
        {
            // Only bHWAction true queries the CPU service; otherwise the cached multiplier is
            // returned. m_CPUMutilper is shared with getCPUsetMutilper, so a cached read returns
            // whichever method refreshed it last.
            if (bHWAction)
            {
                m_CPUMutilper = Class_MSICPUService.getCPUMutilper();
            }
            return m_CPUMutilper;
        }
        public override float getRingsetMutilper(bool bHWAction = false)
        {
            // getRingsetMutilper and getRingMutilper both store into m_RingMutilper, so without
            // bHWAction either one returns the value the other may have written.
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
        public override float getGTSetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                UInt32 temp = 0;
                // Writes MSR 0x150 first and then reads the same MSR, in that order. The low 8
                // bits of the value read become the cached GT multiplier; the upper bits are
                // dropped.
                Class_PELRAVELCommService.writeMSR(0x150, 0x00, 0x80000110);
                UInt32 result = Class_PELRAVELCommService.readMSR(0x150, ref temp);
                m_GTMutilper = (result & 0xFF);
            }
            return m_GTMutilper;
        }
        public override float getDefaultCPUMutilper()
        {
            float result = 0;
            // The stored default is looked up by a string key, and result starts at 0 before the
            // call fills it.
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper",ref result);
            return result;
        }
        public override float getDefaultRingMutilper()
        {
            float result = 0;
            Class_MSICPUService.GetDefaultValue("GetRingsetMutilper", ref result);
            return result;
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
            float result = 0;
            Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio",ref result);
            return result;
        }
        public override void getDCPUlimit(ref List<float> value)
        {
            float result = 0;
            // Rereads the core count, which also updates m_CoreNo, then appends one stored limit
            // per core under the keys Core1Raiolimit to CoreNRaiolimit. value is appended to, not
            // cleared, so the caller should pass an empty list.
            int CoreNo = 0;
            int ThreadNo = 0;
            this.getCPUCoreAndThreadNumber( ref CoreNo, ref ThreadNo);
            for (int i = 0; i < CoreNo; i++)
            {
                Class_MSICPUService.GetDefaultValue(string.Format("Core{0}Raiolimit", i + 1), ref result);
                value.Add(result);
            }

        }
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            // Besides returning the counts through the ref parameters, this caches them for the
            // per-core methods. bHWAction is not used, and the service is queried on every call.
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }
        public override List<int> getCoreTemperature()
        {
            // Uses the cached core count, so it depends on getCPUCoreAndThreadNumber having run.
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }
        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            int result = 0;
            // Passes the cached core count and bHWAction through. The turbo limits come back
            // through TurboRatioLimit and the maximum through the int result, which is cast to
            // uint. bIsP67 is not used.
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref result,ref TurboRatioLimit,bHWAction);
            return (uint)result;
        }
        public override void getDefaultCPUTurboRatio(ref List<int> TurboRatioLimit)
        {
            Class_MSICPUService.getDefaultCPUTurboRatio(m_CoreNo, ref TurboRatioLimit);
        }
        /*clock service*/
        public override double GetCurrentBaseClock()
        {
            // Both clock getters forward directly to the clock service and keep no cache.
            return Class_PELRAVELClockService.GetCurrentBaseClock();
        }
        public override double GetCurrentFrequency()
        {
            return Class_PELRAVELClockService.GetCurrentFrequency();
        }
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> CurRatio = new List<double>();
            CurRatio = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);
            // An empty list or a negative first ratio means the clock service gave no live data.
            // The list is then rebuilt from turbo ratio limits read with bHWAction true, adding
            // entries by index for up to eight cores. With iCoreNo 4 the result is TurboRatio[0]
            // to TurboRatio[3], so TurboRatio must hold at least as many entries as are read, or
            // the indexer throws.
            if (CurRatio.Count == 0 || CurRatio[0] < 0)
            {
                CurRatio.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (iCoreNo > 0)
                    CurRatio.Add(TurboRatio[0]);
                if (iCoreNo > 1)
                    CurRatio.Add(TurboRatio[1]);
                if (iCoreNo > 2)
                    CurRatio.Add(TurboRatio[2]);
                if (iCoreNo > 3)
                    CurRatio.Add(TurboRatio[3]);
                if (iCoreNo > 4)
                    CurRatio.Add(TurboRatio[4]);
                if (TurboRatio.Count > 5)
                    CurRatio.Add(TurboRatio[5]);
                if (iCoreNo > 6)
                    CurRatio.Add(TurboRatio[6]);
                if (iCoreNo > 7)
                    CurRatio.Add(TurboRatio[7]);
            }
            return CurRatio;
        }
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> CurFrequency = new List<double>();
            CurFrequency = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);
            // Same fallback as GetCurrentCoreRatio, except each turbo ratio is multiplied by
            // getCPUClock to give a frequency. getCPUClock queries the clock service on every call
            // whatever its flag, so each entry reads the clock again. Ratio 39 at a clock of 100.0
            // gives 3900.
            if (CurFrequency.Count == 0 || CurFrequency[0] < 0)
            {
                CurFrequency.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (iCoreNo > 0)
                    CurFrequency.Add(TurboRatio[0] * this.getCPUClock(true));
                if (iCoreNo > 1)
                    CurFrequency.Add(TurboRatio[1] * this.getCPUClock());
                if (iCoreNo > 2)
                    CurFrequency.Add(TurboRatio[2] * this.getCPUClock());
                if (iCoreNo > 3)
                    CurFrequency.Add(TurboRatio[3] * this.getCPUClock());
                if (iCoreNo > 4)
                    CurFrequency.Add(TurboRatio[4] * this.getCPUClock());
                if (TurboRatio.Count > 5)
                    CurFrequency.Add(TurboRatio[5] * this.getCPUClock());
                if (iCoreNo > 6)
                    CurFrequency.Add(TurboRatio[6] * this.getCPUClock());
                if (iCoreNo > 7)
                    CurFrequency.Add(TurboRatio[7] * this.getCPUClock());
            }
            return CurFrequency;
        }
        public override long checkOVSwitch()
        {
            return 0;
        }
        public override long getVCoreVID()
        {
            return 0;
        }
        public override long getVCoreOffset()
        {
            long result = 0;
            int value = 0;
            Class_MSICPUService.getMailBoxData(0x10, 0, ref value);
            // Mailbox read with arguments 0x10 and 0. A value of 0 becomes -1, which stands for no
            // value. Any other value is clamped to the range 0x333 to 0x733 before conversion.
            result = value == 0 ? -1 : value < 0x333 ? 0x333 : value > 0x733 ? 0x733 : value;
            if (result >= 0)
            {
                // Converts the mailbox value to table units: divide by 1024, round to thousandths
                // with +5 and /10, then multiply by 100. For example 1024 gives 1.0, then
                // (10000+5)/10 = 1000, then 100000, shown as "1.0000". The clamp limits 0x333 and
                // 0x733 come out as 80000 and 180000.
                double temp = Convert.ToDouble(result) / 1024;
                result = (int)(((temp * 10000) + 5) / 10);
            }
            // -1 is returned without scaling, so getVol can match it to the Auto entry at position
            // 0 of the Vol2 table.
            return result >= 0 ? result * 100 : result;
        }
        public override long getSVIDMaxVol()
        {
            return getSVIDOffset();
        }
        public override long getSVIDOffset()
        {
            long result = 0;
            int value = 0;
            Class_MSICPUService.getMailBoxData(0x12, 0, ref value);
            // Unlike the offset readers there is no -1 case. Values below 0x4CD become 0x733 and
            // values above 0xC28 are capped at 0xC28. 0x733 converts to 180000, which is also the
            // VOLTAGE_CONTROL default in getVolDefault. 0xC28 (3112) gives 3.0390625, then
            // (30390.6+5)/10 = 3039, then 303900.
            result = value < 0x4CD ? 0x733 : value > 0xC28 ? 0xC28 : value;
            double temp = Convert.ToDouble(result) / 1024;
            result = (int)(((temp * 10000) + 5) / 10);
            return result * 100;
        }
        public override long getRingOffset()
        {
            long result = 0;
            int value = 0;
            Class_MSICPUService.getMailBoxData(0x10, 2, ref value);
            // Same conversion as getVCoreOffset with mailbox arguments 0x10 and 2. getVol uses
            // this for the RING_VOLTAGE item.
            result = value == 0 ? -1 : value < 0x333 ? 0x333 : value > 0x733 ? 0x733 : value;
            if (result >= 0)
            {
                double temp = Convert.ToDouble(result) / 1024;
                result = (int)(((temp * 10000) + 5) / 10);
            }
            return result >= 0 ? result * 100 : result;
        }
        public override long getGTOffset()
        {
            long result = 0;
            int value = 0;
            Class_MSICPUService.getMailBoxData(0x10, 1, ref value);
            // Same conversion with mailbox arguments 0x10 and 1. getVol stores the result for the
            // SA_VOLTAGE item, whose label is "GT Voltage".
            result = value == 0 ? -1 : value < 0x333 ? 0x333 : value > 0x733 ? 0x733 : value;
            if (result >= 0)
            {
                double temp = Convert.ToDouble(result) / 1024;
                result = (int)(((temp * 10000) + 5) / 10);
            }
            return result >= 0 ? result * 100 : result;
        }
        public override long getVolOffset(int Vol)
        {
            long result = 0;
            int value = 0;
            Class_MSICPUService.getMailBoxOffsetData(Vol, ref value);
            result = value;
            // Non-negative values are converted as in getVCoreOffset, for example 51 gives 0.0498,
            // then (498.05+5)/10 = 50, then 5000, which is position 10 in an offset table. A
            // negative value skips the conversion but is still multiplied by 100, so -3 returns
            // -300.
            if (result >= 0)
            {
                double temp = Convert.ToDouble(result) / 1024;
                result = (int)(((temp * 10000) + 5) / 10);
            }
            return result * 100;
        }
        public override long checkCPUOVSwitch()
        {
            return 0;
        }
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int result = 0;
            switch (Temp)
            {
                case (int)SYSTEMINFOR.CPU_TEMP:
                    // Stored as the CPU service's Tjmax value minus its core temperature value. It
                    // is refreshed only when bHWAction is true and the CPU_TEMP label is
                    // non-empty.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_TEMP) != "")
                        m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                    result = m_CPUTemp;
                    break;
                case (int)SYSTEMINFOR.SYSTEM_TEMP1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSTEM_TEMP1) != "")
                    {
                        // The Super I/O value is accepted only below 255. A reading of 255 or more
                        // leaves the previous value cached, and that cached value is returned in
                        // both cases.
                        result = Class_PELRAVELSuperIOService.hw_GetnVolt(0x90);
                        m_SYSTemp = result < 255 ? result : m_SYSTemp;
                    }
                    result = m_SYSTemp;
                    break;
                case (int)SYSTEMINFOR.SYSTEM_TEMP2:
                    result = 0;
                    break;
                case (int)SYSTEMINFOR.SYSTEM_TEMP:
                    // SYSTEM_TEMP and CPU_TEMP1 bypass the caches and query the CPU service on
                    // every call, whatever bHWAction is. Ids with no case return 0.
                    result = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case (int)SYSTEMINFOR.CPU_TEMP1:
                    result = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                case (int)SYSTEMINFOR.VRM_TEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VRM_TEMP) != "")
                        m_MOSTemp1 = 20;
                    result = m_MOSTemp1;
                    break;
                case (int)SYSTEMINFOR.DrMOS1_TEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DrMOS1_TEMP) != "")
                        m_MOSTemp2 = 25;
                    result = m_MOSTemp2;
                    break;
                case (int)SYSTEMINFOR.DrMOS2_TEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DrMOS2_TEMP) != "")
                        m_MOSTemp3 = 30;
                    result = m_MOSTemp3;
                    break;
                case (int)SYSTEMINFOR.DrMOS3_TEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DrMOS3_TEMP) != "")
                        m_MOSTemp4 = 35;
                    result = m_MOSTemp4;
                    break;
                case (int)SYSTEMINFOR.DrMOS4_TEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DrMOS4_TEMP) != "")
                        m_MOSTemp5 = 40;
                    result = m_MOSTemp5;
                    break;
                case (int)SYSTEMINFOR.DrMOS5_TEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DrMOS5_TEMP) != "")
                        m_MOSTemp6 = 45;
                    result = m_MOSTemp6;
                    break;
                case (int)SYSTEMINFOR.DrMOS6_TEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DrMOS6_TEMP) != "")
                        m_MOSTemp7 = 50;
                    result = m_MOSTemp7;
                    break;
                case (int)SYSTEMINFOR.DrMOS7_TEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DrMOS7_TEMP) != "")
                        m_MOSTemp8 = 55;
                    result = m_MOSTemp8;
                    break;
                case (int)SYSTEMINFOR.DrMOS8_TEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DrMOS8_TEMP) != "")
                        m_MOSTemp9 = 60;
                    result = m_MOSTemp9;
                    break;
                case (int)SYSTEMINFOR.DrMOS9_TEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DrMOS9_TEMP) != "")
                        m_MOSTemp10 = 65;
                    result = m_MOSTemp10;
                    break;
            }
            return result;
        }
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            // Clears csItem and refills it with one display string per table entry. Position i in
            // csItem is the pos that setVol accepts for the same item. The return value is the
            // entry count only for table-backed items: the PLL, fan threshold, phase and fan
            // control cases leave Count at 0 and report only through csItem.
            csItem.Clear();
            int Count = 0;
            string value;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.CHIPSET_GRAPHICS_FREQUENCY_CONTROL:
                    Count = vt.GPURatio.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        // string.Format uses the current culture, so the decimal separator in
                        // these labels can be a comma as well as a point. A ratio of 22 is shown
                        // as "22.0" under an invariant-style format.
                        value = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, value);
                    }
                    break;
                case (int)SYSTEMINFOR.PLL_OVERVOLTAGE:
                    for (int i = 0; i < vt.PLLOverride.Count(); i++)
                    {
                        csItem.Insert(i, vt.PLLOverride[i]);
                    }
                    break;
                case (int)SYSTEMINFOR.RING_RATIO_CONTROL:
                    Count = vt.RingRatio.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        // An entry of -1 is the Auto choice and gets the text "Auto" instead of a
                        // number.
                        if (vt.RingRatio[i] == -1)
                            value = "Auto";
                        else
                            value = string.Format("{0:0.0}", vt.RingRatio[i]);
                        csItem.Insert(i, value);
                    }
                    break;
                case (int)SYSTEMINFOR.MULTIPLIER_CONTROL:
                    Count = vt.Multiplier.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        value = string.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, value);
                    }
                    break;
                case (int)SYSTEMINFOR.BASE_CLOCK_CONTROL:
                    Count = vt.FSB.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        value = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, value);
                    }
                    break;
                // Entries are stored in 1/100000 V, so dividing by 100000.0 and formatting to four
                // decimals turns 120000 into "1.2000". Vol1 has no -1 entry, but the Auto check
                // keeps the format the same as the other CPU voltage tables.
                case (int)SYSTEMINFOR.VOLTAGE_CONTROL://Vccin_Max                
                    Count = vt.Vol1.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        if (vt.Vol1[i] == -1)
                            value = "Auto";
                        else
			    value = string.Format("{0:0.0000}", vt.Vol1[i] / 100000.0);
                        csItem.Insert(i, value);
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_CORE_VOLTAGE:
                    Count = vt.Vol2.Count();
                    //Core Vol
                    for (int i = 0; i < Count; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            value = "Auto";
                        else
                            value = string.Format("{0:0.0000}", vt.Vol2[i] / 100000.0);
                        csItem.Insert(i, value);
                    }
                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE:
                    Count = vt.Vol3.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        if (vt.Vol3[i] == -1)
                            value = "Auto";
                        else
                            value = string.Format("{0:0.0000}", vt.Vol3[i] / 100000.0);
                        csItem.Insert(i, value);
                    }
                    break;
                case (int)SYSTEMINFOR.PCH10_VOLTAGE:
                    // The PCH and DRAM tables have no Auto entry, so every position is formatted
                    // as a voltage.
                    Count = vt.Vol4.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        value = string.Format("{0:0.0000}", vt.Vol4[i] / 100000.0);
                        csItem.Insert(i, value);
                    }
                    break;
                case (int)SYSTEMINFOR.PCH15_VOLTAGE:
                    Count = vt.Vol5.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        value = string.Format("{0:0.0000}", vt.Vol5[i] / 100000.0);
                        csItem.Insert(i, value);
                    }
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE:
                    Count = vt.Vol6.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        value = string.Format("{0:0.0000}", vt.Vol6[i] / 100000.0);
                        csItem.Insert(i, value);
                    }
                    break;
                case (int)SYSTEMINFOR.VDDR_REF:
                case (int)SYSTEMINFOR.D_VDDR_REF_CA:
                case (int)SYSTEMINFOR.D_VDDR_REF_DQ_A:
                case (int)SYSTEMINFOR.D_VDDR_REF_DQ_B:
                case (int)SYSTEMINFOR.VTT_VOLTAGE:
                    // The four DDR reference items and VTT all list the one DDRRef table: 80
                    // choices running upward from "0.4350" to "1.1500".
                    Count = vt.DDRRef.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        value = string.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, value);
                    }
                    break;
                case (int)SYSTEMINFOR.SA_VOLTAGE:
                    Count = vt.DDRRef5.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            value = "Auto";
                        else
                            value = string.Format("{0:0.0000}", vt.DDRRef5[i] / 100000.0);
                        csItem.Insert(i, value);
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_CORE_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.RING_OFFSET:
                case (int)SYSTEMINFOR.GT_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.SA_VOLATGE_OFFSET:
                case (int)SYSTEMINFOR.IO_ANALOG_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.IO_DIGITAL_VOLTAGE_OFFSET:
                    // All six offset items list the VolOffset1 entries, 991 choices from "0.0000"
                    // to "4.9500" in steps of 0.005. The six offset tables are built the same way,
                    // so these positions also fit whichever table the setter indexes.
                    Count = vt.VolOffset1.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        value = string.Format("{0:0.0000}", vt.VolOffset1[i] / 100000.0);
                        csItem.Insert(i, value);
                    }
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN_THRESHOLD:
                    // Copies the prebuilt label lists as they are. Their order is the pos order
                    // the fan and phase setters expect.
                    for (int i = 0; i < csFanThreshold.Count(); i++)
                        csItem.Insert(i, csFanThreshold[i]);
                    break;
                case (int)SYSTEMINFOR.PWR_MUTLIPHASE_PHASE:
                    for (int i = 0; i < csPhase1.Count(); i++)
                        csItem.Insert(i, csPhase1[i]);
                    break;
                case (int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE1:
                case (int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE2:
                case (int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE3:
                case (int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE4:
                case (int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE6:
                    for (int i = 0; i < csPhase2To6.Count(); i++)
                        csItem.Insert(i, csPhase2To6[i]);
                    break;
                case (int)SYSTEMINFOR.CPU_FAN1_FAN_CONTROL:
                case (int)SYSTEMINFOR.CPU_FAN2_FAN_CONTROL:
                case (int)SYSTEMINFOR.SYSTEM_FAN1_FAN_CONTROL:
                case (int)SYSTEMINFOR.SYSTEM_FAN2_FAN_CONTROL:
                case (int)SYSTEMINFOR.SYSTEM_FAN3_FAN_CONTROL:
                case (int)SYSTEMINFOR.SYSTEM_FAN4_FAN_CONTROL:
                    for (int i = 0; i < csFanCtl.Count(); i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
            }
            return Count;   //value of list
        }
        public override double getCPUClock(bool bHWAction = false)
        {
            // bHWAction is ignored, and every call queries the clock service.
            double result = 0;
            result = Class_PELRAVELClockService.GetClockValue();
            return result;
        }
        public override bool setCPUClock(double fsb, string blck = "")
        {
            // Passes fsb on with an empty string in place of blck, and returns false whatever the
            // service does.
            Class_PELRAVELClockService.SetClockValue(fsb, "");
            return false;
        }
        public override void setCPUMutilper(float value, bool SetByBios = false)
        {
            Class_MSICPUService.setCPUMutilper(value, SetByBios);
        }
        public override void setRingMutilper(float value)
        {
            Class_MSICPUService.setRingMutilper(value);
        }
        public override void setCoreCPUMutilper(List<float> ratio)
        {
            // Sends the cached core count with the per-core ratios, so getCPUCoreAndThreadNumber
            // should have run first.
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }
        
        public override void setCPUMutilperMailbox(float value)
        {
            UInt32 result = 0;
            UInt32 temp = 0;
            // Writes MSR 0x150 with third argument 0x80000010 and reads it back, clears the low 8
            // bits of the value read, then writes the result back with third argument 0x80000011.
            // A read of 0x1234 is written back as 0x1200.
            Class_PELRAVELCommService.writeMSR(0x150, 0x00, 0x80000010);
            result = Class_PELRAVELCommService.readMSR(0x150, ref temp);
            result = result & Convert.ToUInt32(0xFFFFFF00);
            Class_PELRAVELCommService.writeMSR(0x150, result, 0x80000011);
        }
        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            // Like setCoreCPUMutilper, this sends the cached core count along with the list.
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }
        public override int getCPUFan(bool bHWAction = false)
        {
	    int result = 0;
            // While a fan write is in progress the hardware is not read, and the cached speed is
            // returned.
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_FAN1_FAN_CONTROL) != "")
                {
                    result = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC2);
                    // Readings of 17476 or more are dropped, so the cache keeps the last accepted
                    // speed. The same rule applies in the CPU fan 2 and system fan 1 to 3 getters,
                    // which differ only in the argument passed to hw_GetnFanSpeed.
                    if (result < 17476)
                        m_CPUFan = result;
                }
            }
            return m_CPUFan;
        }
        public override int getCPUFan2(bool bHWAction = false)
        {
	    int result = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_FAN2_FAN_CONTROL) != "")
                {
                    result = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
                    if (result < 17476)
                        m_CPUFan2 = result;
                }
            }
            return m_CPUFan2;
        }
        public override int getSYSFan1(bool bHWAction = false)
        {
	    int result = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSTEM_FAN1_FAN_CONTROL) != "")
                {
                    result = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC4);
                    if (result < 17476)
                        m_SYSFan1 = result;
                }
            }
            return m_SYSFan1;
        }
        public override int getSYSFan2(bool bHWAction = false)
        {
	    int result = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSTEM_FAN2_FAN_CONTROL) != "")
                {
                    result = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC6);
                    if (result < 17476)
                        m_SYSFan2 = result;
                }
            }
            return m_SYSFan2;
        }
        public override int getSYSFan3(bool bHWAction = false)
        {
	    int result = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSTEM_FAN3_FAN_CONTROL) != "")
                {
                    result = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC8);
                    if (result < 17476)
                        m_SYSFan3 = result;
                }
            }
            return m_SYSFan3;
        }
        public override int getSYSFan4(bool bHWAction = false)
        {
            // This getter does not check bsetFanControl and caches every reading. It filters only
            // on return, giving 0 when the cached value is above 17476.
            if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSTEM_FAN4_FAN_CONTROL) != "")
                m_SYSFan4 = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
            return m_SYSFan4 > 17476 ? 0 : m_SYSFan4;
        }
        public override int getSYSFan5(bool bHWAction = false)
        {
            // Resets the cache to 0 and returns 0.
            return m_SYSFan5 = 0;
        }        
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float result = 0;
            // pos1 is reset to 0 first, so it reports 0 for any item not refreshed in this call.
            // For refreshed items it is the table position, or -1 when IndexOf finds no match.
            // Every case ends with the same division by 100000, so table values come back in
            // volts: 120000 returns 1.2.
            pos1 = 0;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.CHIPSET_GRAPHICS_FREQUENCY:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CHIPSET_GRAPHICS_FREQUENCY) != "")
                    {
                        int temp = 0;
                        temp = Class_PELRAVELCommService.readMemory(0xFED15949);
			// A clock reading of 0 falls back to 100, and getCPUClock may be queried twice here.
			// The value read times half the clock is multiplied by 100000 so that the shared
			// division at the end cancels it: 24 at a clock of 100 returns 1200.
			double cpuCLK = getCPUClock(true) == 0 ? 100 : getCPUClock();
                        m_GPUFrequency = temp * (float)(cpuCLK / 2) * 100000;
                    }
                    result = m_GPUFrequency;
                    break;
                case (int)SYSTEMINFOR.CHIPSET_GRAPHICS_FREQUENCY_CONTROL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CHIPSET_GRAPHICS_FREQUENCY) != "")
                    {
                        int temp = 0;
                        temp = Class_PELRAVELCommService.readMemory(0xFED15949);
                        // This case checks the CHIPSET_GRAPHICS_FREQUENCY label, not its own, and
                        // finds the raw register value's position in the GPU ratio table (-1 when
                        // absent).
                        pos1 = vt.GPURatio.IndexOf(temp);
                    }
                    result = pos1;
                    break;
                case (int)SYSTEMINFOR.RING_RATIO_CONTROL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RING_RATIO_CONTROL) != "")
                    {
                        float temp = getRingsetMutilper(true);
                        // Ring multipliers of 0 or 80 are looked up as -1, the Auto entry, instead
                        // of as a number.
                        float temp1 = temp == 0 || temp == 80 ? -1 : temp;
                        pos1 = vt.RingRatio.IndexOf(temp1);
                    }
                    result = pos1;
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_CONTROL://Vol1
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLTAGE_CONTROL) != "")
                    {
                        // Snaps the reading to the nearest Vol1 entry: OrderBy with
                        // GetVoltageDiscount sorts entries by distance and First takes the
                        // closest. OrderBy is stable, so on a tie the earlier entry wins. First
                        // throws on an empty table; buildTable builds the table under the same
                        // label check that guards this block. For example 180000 lands on position
                        // 600.
                        m_Vol1 = getSVIDOffset();
                        pos1 = vt.Vol1.IndexOf((int)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    result = m_Vol1;
                    break;
                case (int)SYSTEMINFOR.CPU_CORE_VOLTAGE://Vol2_VID
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_CORE_VOLTAGE) != "")
                    {
                        // getVCoreVID returns 0, so this is the core offset reading alone. A -1
                        // from getVCoreOffset matches the Auto entry at position 0.
                        m_Vol2 = getVCoreVID() + getVCoreOffset();
                        pos1 = vt.Vol2.IndexOf((int)vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count)
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    result = m_Vol2;
                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE://Vol3
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RING_VOLTAGE) != "")
                    {
                        m_Vol3 = getRingOffset();
                        pos1 = vt.Vol3.IndexOf((int)vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count)
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    result = m_Vol3;
                    break;
                case (int)SYSTEMINFOR.PCH10_VOLTAGE://Vol4
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PCH10_VOLTAGE) != "")
                    {
                        int byte0 = 0;
                        // The regulator byte is looked up in Vol4ToSMBVal, which holds the codes
                        // in the same order as the Vol4 voltages, and the voltage at that position
                        // is cached. Code 0x40 is in no code table and is read as 0. Code 5 gives
                        // position 5 and 110000, which is 1.1 V.
                        byte0 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        if (byte0 == 0x40)
                            byte0 = 0;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(byte0);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    result = m_Vol4;
                    break;
                case (int)SYSTEMINFOR.PCH15_VOLTAGE://Vol5
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PCH15_VOLTAGE) != "")
                    {
                        int byte0 = 0;
                        // Same code lookup as PCH10 but with the Vol5 tables, so code 0 gives
                        // position 0 and 150000.
                        byte0 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (byte0 == 0x40)//Resvered
                            byte0 = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(byte0);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    result = m_Vol5;
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE://Vol6
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE) != "")
                    {
                        int byte0 = 0;
                        // Vol6ToSMBVal lists codes 80 down to 65 and then 0 to 63. Code 70 is at
                        // position 10 (30000 + 10*7500 = 105000), and code 0 is at position 16
                        // (150000).
                        byte0 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        if (byte0 == 0x40)//Resvered
                            byte0 = 0;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(byte0);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    result = m_Vol6;
                    break;
                case (int)SYSTEMINFOR.VDDR_REF://Vol7
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VDDR_REF) != "")
                    {
                        int byte0 = 0;
                        // DDRRefToSMBVal lists 63 down to 0 and then 65 to 80. Code 63 is position
                        // 0 (43500), code 0 is position 63 (75000), and code 80 is position 79
                        // (115000).
                        byte0 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (byte0 == 0x40)//Resvered
                            byte0 = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(byte0);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    result = m_RefVol1;
                    break;
                case (int)SYSTEMINFOR.D_VDDR_REF_CA://Vol8
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.D_VDDR_REF_CA) != "")
                    {
                        int byte0 = 0;
                        // Same DDRRef lookup on the REFVOL2 pair. The D_VDDR_REF_CA label is empty
                        // in SystemInfor, so this branch does not read the hardware.
                        byte0 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (byte0 == 0x40)//Resvered
                            byte0 = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(byte0);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol2 = vt.DDRRef[pos1];
                    }
                    result = m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.D_VDDR_REF_DQ_A://Vol9
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.D_VDDR_REF_DQ_A) != "")
                    {
                        int byte0 = 0;
                        // Same DDRRef lookup on the REFVOL3 pair.
                        byte0 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));//M193
                        if (byte0 == 0x40)//Resvered
                            byte0 = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(byte0);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol3 = vt.DDRRef[pos1];
                    }
                    result = m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.D_VDDR_REF_DQ_B://Vol10
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.D_VDDR_REF_DQ_B) != "")
                    {
                        int byte0 = 0;
                        // Same DDRRef lookup on the REFVOL4 pair.
                        byte0 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));//M193
                        if (byte0 == 0x40)//Resvered
                            byte0 = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(byte0);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol4 = vt.DDRRef[pos1];
                    }
                    result = m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.SA_VOLTAGE://Vol11
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SA_VOLTAGE) != "")
                    {
                        // Takes the GT offset reading and snaps it to the nearest DDRRef5 entry,
                        // the same way as Vol1. A -1 reading lands on the Auto entry at position
                        // 0.
                        m_RefVol5 = getGTOffset();
                        pos1 = vt.DDRRef5.IndexOf((int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    result = m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.VTT_VOLTAGE://Vol12
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VTT_VOLTAGE) != "")
                    {
                        int byte0 = 0;
                        // Same DDRRef lookup on the REFVOL6 pair. The VTT_VOLTAGE label is empty
                        // in SystemInfor, so this branch does not read the hardware.
                        byte0 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));//M193
                        if (byte0 == 0x40)//Resvered
                            byte0 = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(byte0);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol6 = vt.DDRRef[pos1];
                    }
                    result = m_RefVol6;
                    break;
                case (int)SYSTEMINFOR.CPU_CORE_VOLTAGE_OFFSET://Vol13
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_CORE_VOLTAGE_OFFSET) != "")
                    {
                        // Offset items match by exact value, so a cached offset that is not a
                        // multiple of 500 gives pos1 -1. The mailbox index used here (0 core, 2
                        // ring, 1 GT, then 3, 4, 5) is the same one setVol writes for each item.
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    result = m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.RING_OFFSET://Vol14
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RING_OFFSET) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    result = m_VolOffset2;
                    break;
                case (int)SYSTEMINFOR.GT_VOLTAGE_OFFSET://Vol15
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GT_VOLTAGE_OFFSET) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    result = m_VolOffset3;
                    break;
                case (int)SYSTEMINFOR.SA_VOLATGE_OFFSET://Vol16
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SA_VOLATGE_OFFSET) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    result = m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.IO_ANALOG_VOLTAGE_OFFSET://Vol17
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.IO_ANALOG_VOLTAGE_OFFSET) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    result = m_VolOffset5;
                    break;
                case (int)SYSTEMINFOR.IO_DIGITAL_VOLTAGE_OFFSET://Vol18
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.IO_DIGITAL_VOLTAGE_OFFSET) != "")
                    {
					m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    result = m_VolOffset6;
                    break;
                case (int)SYSTEMINFOR.HW_CPU_GT_VOLTAGE://Vol19
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_CPU_GT_VOLTAGE) != "")
                    {
                        // Raw Super I/O reading with no retry. With the *100 below and the shared
                        // /100000, a raw 1200 returns 1.2.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }
                    result = m_HWVol1 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_CPU_DRAM_VOLTAGE://Vol20
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_CPU_DRAM_VOLTAGE) != "")
                    {
                        int nTemp = 0;
                        // Retries while the reading is 0 or negative: at most seven reads (nTemp 0
                        // to 6), after which the last value is kept even if it is still not
                        // positive. The DRAM reading is doubled before it is cached.
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                            if (nTemp > 5)
                            {
                                break;
                            }
                            nTemp++;
                        } while (m_HWVol2 <= 0);
                    }
                    result = m_HWVol2 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_CPU_IO_VOLTAGE://Vol21
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_CPU_IO_VOLTAGE) != "")
                    {
                        int nTemp = 0;
                        do
                        {
                            // Same retry loop for the IO, SA, ring and PCH readings, which are
                            // cached without scaling.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                            if (nTemp > 5)
                            {
                                break;
                            }
                            nTemp++;
                        } while (m_HWVol3 <= 0);
                    }
                    result = m_HWVol3 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_CPU_SA_VOLTAGE://Vol22
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_CPU_SA_VOLTAGE) != "")
                    {
                        int nTemp = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x85);
                            if (nTemp > 5)
                            {
                                break;
                            }
                            nTemp++;
                        } while (m_HWVol4 <= 0);
                    }
                    result = m_HWVol4 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_CPU_CPU_VOLTAGE://Vol23
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_CPU_CPU_VOLTAGE) != "")
                    {
                        int nTemp = 0;
                        do
                        {
                            // Doubled like the DRAM reading before it is cached.
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                            if (nTemp > 5)
                            {
                                break;
                            }
                            nTemp++;
                        } while (m_HWVol5 <= 0);
                    }
                    result = m_HWVol5 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_CPU_RING_VOLTAGE://Vol24
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_CPU_RING_VOLTAGE) != "")
                    {
                        int nTemp = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8E);
                            if (nTemp > 5)
                            {
                                break;
                            }
                            nTemp++;
                        } while (m_HWVol6 <= 0);
                    }
                    result = m_HWVol6 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_CPU_PCH105_VOLTAGE://Vol25
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_CPU_PCH105_VOLTAGE) != "")
                    {
                        int nTemp = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (nTemp > 5)
                            {
                                break;
                            }
                            nTemp++;
                        } while (m_HWVol7 <= 0);
                    }
                    result = m_HWVol7 * 100;
                    break;
            }
            return result / 100000;
        }
        public override double getVolDefault(int Vol)
        {
            // Returns a table position, not a voltage. It returns -1 for ids with no case here and
            // whenever IndexOf finds no match.
            double ret = -1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RING_RATIO_CONTROL:
                    float ratio = 0;
                    ratio = getDefaultRingMutilper();
                    // A default ring multiplier of 0 or 80 maps to position 0. Any other value is
                    // truncated to int and looked up in the ring table.
                    if ((int)ratio == 0 || (int)ratio == 80)
                    {
                        ret = 0;
                    }
                    else
                    {
                        ret = vt.RingRatio.IndexOf((int)ratio);
                    }
                    break;
                case (int)SYSTEMINFOR.MULTIPLIER_CONTROL:
                    int MaxCPURatio = 0;
                    int MinCPURatio = 0;
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref MaxCPURatio, ref MinCPURatio);
                    // The default CPU ratio is the position of the maximum non-turbo ratio in the
                    // multiplier table.
                    ret = vt.Multiplier.IndexOf(MaxCPURatio);
                    break;
                case (int)SYSTEMINFOR.CHIPSET_GRAPHICS_FREQUENCY_CONTROL:
                    if (SystemInfor((int)SYSTEMINFOR.CHIPSET_GRAPHICS_FREQUENCY) != "")
                    {
                        int temp = 0;
                        // The default GPU ratio is read from memory address 0xFED15998, not the
                        // 0xFED15949 address that getVol reads for the live value.
                        temp = Class_PELRAVELCommService.readMemory(0xFED15998);
                        ret = vt.GPURatio.IndexOf(temp);
                    }
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_CONTROL:
                    long temp0 = 180000;
                    // The Vol1 default is 180000 (1.8 V), position 600. The -1 branch applies only
                    // to a table whose first entry is the Auto entry.
                    if (vt.Vol1[0] < 0)
                        temp0 = -1;
                    ret = vt.Vol1.IndexOf(temp0);
                    break;
                case (int)SYSTEMINFOR.CPU_CORE_VOLTAGE:
                    long temp1 = 120000;
                    // The Vol2 table starts with -1, so temp1 becomes -1 and the default is the
                    // Auto entry at position 0. The same happens for Vol3 and DDRRef5.
                    if (vt.Vol2[0] < 0)
                        temp1 = -1;
                    ret = vt.Vol2.IndexOf(temp1);
                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE:
                    long temp2 = 120000;
                    if (vt.Vol3[0] < 0)
                        temp2 = -1;
                    ret = vt.Vol3.IndexOf(temp2);
                    break;
                case (int)SYSTEMINFOR.PCH10_VOLTAGE:
                    // Code 0 is position 0 in Vol4ToSMBVal (1.05 V) and in Vol5ToSMBVal (1.5 V),
                    // and position 16 in Vol6ToSMBVal (1.5 V).
                    ret = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.PCH15_VOLTAGE:
                    ret = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE:
                    ret = vt.Vol6ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.VDDR_REF:
                case (int)SYSTEMINFOR.D_VDDR_REF_CA:
                case (int)SYSTEMINFOR.D_VDDR_REF_DQ_A:
                case (int)SYSTEMINFOR.D_VDDR_REF_DQ_B:
                case (int)SYSTEMINFOR.VTT_VOLTAGE:
                    // Code 0 is position 63 of DDRRefToSMBVal, which is 75000 (0.75 V).
                    ret = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.SA_VOLTAGE://Vol11
                    long temp5 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        temp5 = -1;
                    ret = vt.DDRRef5.IndexOf(temp5);
                    break;
                case (int)SYSTEMINFOR.CPU_CORE_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.RING_OFFSET:
                case (int)SYSTEMINFOR.GT_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.SA_VOLATGE_OFFSET:
                case (int)SYSTEMINFOR.IO_ANALOG_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.IO_DIGITAL_VOLTAGE_OFFSET:
                    // Every offset table starts at 0, so position 0 is the default for all six
                    // offset items.
                    ret = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return ret;
        }
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            // Reads the table entry at pos and flags it when the entry reaches the upper
            // threshold, or for the base clock when it falls outside 97 to 103. pos must be a
            // valid position in that item's table or the indexer throws. The Auto entry -1 never
            // warns. Example: Vol1 position 1100 holds 230000, which equals Vol1_Upper, so it
            // warns.
            bool bRet = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.BASE_CLOCK_CONTROL:
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        bRet = true;
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_CONTROL:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bRet = true;
                    break;
                case (int)SYSTEMINFOR.CPU_CORE_VOLTAGE:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bRet = true;
                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bRet = true;
                    break;
                case (int)SYSTEMINFOR.PCH10_VOLTAGE:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bRet = true;
                    break;
                case (int)SYSTEMINFOR.PCH15_VOLTAGE:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bRet = true;
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bRet = true;
                    break;
                case (int)SYSTEMINFOR.VDDR_REF://Vol7
                case (int)SYSTEMINFOR.D_VDDR_REF_CA://Vol8
                case (int)SYSTEMINFOR.D_VDDR_REF_DQ_A://Vol9
                case (int)SYSTEMINFOR.D_VDDR_REF_DQ_B:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bRet = true;
                    break;
                case (int)SYSTEMINFOR.SA_VOLTAGE://Vol11
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        bRet = true;
                    break;
                case (int)SYSTEMINFOR.VTT_VOLTAGE://Vol12
                    bRet = false;
                    break;
                case (int)SYSTEMINFOR.CPU_CORE_VOLTAGE_OFFSET://Vol13
                // Core and ring offsets are tested against VolOffset2 and 5000 (position 10). The
                // SA and IO offsets below are tested against VolOffset4 and 20000 (position 40).
                // All offset tables hold the same entries.
                case (int)SYSTEMINFOR.RING_OFFSET://Vol14
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        bRet = true;
                    break;
                case (int)SYSTEMINFOR.GT_VOLTAGE_OFFSET://Vol15
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        bRet = true;
                    break;
                case (int)SYSTEMINFOR.SA_VOLATGE_OFFSET://Vol16
                case (int)SYSTEMINFOR.IO_ANALOG_VOLTAGE_OFFSET://Vol17
                case (int)SYSTEMINFOR.IO_DIGITAL_VOLTAGE_OFFSET://Vol18
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        bRet = true;
                    break;
            }
            return bRet;
        }
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.BASE_CLOCK_CONTROL:
                    // For the base clock the range runs from the position of 97 to the position of
                    // 103. When either value is missing from the table, the first or last position
                    // is used instead.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count() - 1;
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_CONTROL:
                    {
                        // maxIndex is the position of the entry nearest the upper threshold, and
                        // minIndex is 0. Vol1 gives position 1100 (230000). For Vol2, Vol3 and
                        // DDRRef5 the Auto entry shifts positions by one, so 130000 in Vol2 is
                        // position 501.
                        int nearest = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                        maxIndex = vt.Vol1.IndexOf(nearest) > -1 ? vt.Vol1.IndexOf(nearest) : 0;
                        minIndex = 0;
                        break;
                    }
                case (int)SYSTEMINFOR.CPU_CORE_VOLTAGE:
                    {
                        int nearest = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                        maxIndex = vt.Vol2.IndexOf(nearest) > -1 ? vt.Vol2.IndexOf(nearest) : 0;
                        minIndex = 0;
                        break;
                    }
                case (int)SYSTEMINFOR.RING_VOLTAGE:
                    {
                        int nearest = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                        maxIndex = vt.Vol3.IndexOf(nearest) > -1 ? vt.Vol3.IndexOf(nearest) : 0;
                        minIndex = 0;
                        break;
                    }
                case (int)SYSTEMINFOR.PCH10_VOLTAGE:
                    {
                        int nearest = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                        maxIndex = vt.Vol4.IndexOf(nearest) > -1 ? vt.Vol4.IndexOf(nearest) : 0;
                        minIndex = 0;
                        break;
                    }
                case (int)SYSTEMINFOR.PCH15_VOLTAGE:
                    {
                        int nearest = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                        maxIndex = vt.Vol5.IndexOf(nearest) > -1 ? vt.Vol5.IndexOf(nearest) : 0;
                        minIndex = 0;
                        break;
                    }
                case (int)SYSTEMINFOR.DRAM_VOLTAGE:
                    {
                        int nearest = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                        maxIndex = vt.Vol6.IndexOf(nearest) > -1 ? vt.Vol6.IndexOf(nearest) : 0;
                        minIndex = 0;
                        break;
                    }
                case (int)SYSTEMINFOR.VDDR_REF://Vol7
                case (int)SYSTEMINFOR.D_VDDR_REF_CA://Vol8
                case (int)SYSTEMINFOR.D_VDDR_REF_DQ_A://Vol9
                case (int)SYSTEMINFOR.D_VDDR_REF_DQ_B:
                    {
                        // For the DDR reference items, 80000 is the entry at position 65, in the
                        // second, 2500-step range of DDRRef.
                        int nearest = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                        maxIndex = vt.DDRRef.IndexOf(nearest) > -1 ? vt.DDRRef.IndexOf(nearest) : 0;
                        minIndex = 0;
                        break;
                    }
                case (int)SYSTEMINFOR.SA_VOLTAGE://Vol11
                    {
                        // The nearest DDRRef5 entry to 120000 is at position 401, one step higher
                        // than its raw step number because of the Auto entry.
                        int nearest = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                        maxIndex = vt.DDRRef5.IndexOf(nearest) > -1 ? vt.DDRRef5.IndexOf(nearest) : 0;
                        minIndex = 0;
                        break;
                    }
                case (int)SYSTEMINFOR.CPU_CORE_VOLTAGE_OFFSET://Vol13
                case (int)SYSTEMINFOR.RING_OFFSET://Vol14
                    {
                        // Both the core and ring offsets use VolOffset1 here, and 5000 sits at
                        // position 10. The SA and IO offsets use VolOffset4, where 20000 sits at
                        // position 40.
                        int nearest = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                        maxIndex = vt.VolOffset1.IndexOf(nearest) > -1 ? vt.VolOffset1.IndexOf(nearest) : vt.VolOffset1.Count - 1;
                        minIndex = 0;
                        break;
                    }
                case (int)SYSTEMINFOR.GT_VOLTAGE_OFFSET://Vol15
                    {
                        int nearest = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                        maxIndex = vt.VolOffset3.IndexOf(nearest) > -1 ? vt.VolOffset3.IndexOf(nearest) : vt.VolOffset3.Count - 1;
                        minIndex = 0;
                        break;
                    }
                case (int)SYSTEMINFOR.SA_VOLATGE_OFFSET://Vol16
                case (int)SYSTEMINFOR.IO_ANALOG_VOLTAGE_OFFSET://Vol17
                case (int)SYSTEMINFOR.IO_DIGITAL_VOLTAGE_OFFSET://Vol18
                    {
                        int nearest = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                        maxIndex = vt.VolOffset4.IndexOf(nearest) > -1 ? vt.VolOffset4.IndexOf(nearest) : vt.VolOffset4.Count - 1;
                        minIndex = 0;
                        break;
                    }
            }
        }
        /// <summary>
        /// Returns the absolute difference of the two values, computed as the square root of the
        /// square: 180000 and 179950 give 50. Both values are cast to int first, which holds every
        /// table value built in this class.
        /// </summary>
        private int GetVoltageDiscount(long a, long b)
        {
            int T = (int)a - (int)b;
            double temp = Math.Pow(T, 2);
            double s = Math.Sqrt(temp);
            return (int)s;
        }
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            // Divides the raw reading by 1000 with no retry. It reads the same argument, 0x8B, as
            // the HW_CPU_GT_VOLTAGE item in getVol.
            if (bHWAction)
                m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B) / 1000f;
            return m_GPUSensorVolt;
        }
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int nTemp = 0;
                // Retries while the value is 0 or negative, up to seven reads, as in getVol. The
                // last value is cached even if it is still not positive.
                do
                {
                    m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A) / 1000f;
                    if (nTemp > 5)
                    {
                        break;
                    }
                    nTemp++;
                } while (m_CPUSensorVolt <= 0);
            }
            return m_CPUSensorVolt;
        }
        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int nTemp = 0;
                do
                {
                    // The raw reading is divided by 1000 and multiplied by 2, so a raw 1650 gives
                    // 3.3. The 5 V and 12 V getters below use factors 5 and 11 in the same loop.
                    m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x83) / 1000f * 2;
                    if (nTemp > 5)
                    {
                        break;
                    }
                    nTemp++;
                } while (m_33SensorVolt <= 0);
            }
            return m_33SensorVolt;
        }
        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int nTemp = 0;
                do
                {
                    m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x81) / 1000f * 5;
                    if (nTemp > 5)
                    {
                        break;
                    }
                    nTemp++;
                } while (m_5SensorVolt <= 0);
            }
            return m_5SensorVolt;
        }
        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int nTemp = 0;
                do
                {
                    m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x84) / 1000f * 11;
                    if (nTemp > 5)
                    {
                        break;
                    }
                    nTemp++;
                } while (m_12SensorVolt <= 0);
            }
            return m_12SensorVolt;
        }
        private void buildVolTable1()
        {
            // Builds 1841 entries from 120000 to 304000 in steps of 100 (1.2000 V to 3.0400 V).
            // Vol1ToSMBVal holds the step number. i*184000/1840 is exactly i*100, and the table
            // has no Auto entry.
            for (long i = 0; i <= 1840; i++)
            {
                vt.Vol1ToSMBVal.Add((int)i);
		vt.Vol1.Add(120000 + (Math.Abs(i * 184000 / 1840)));
            }
        }
        private void buildVolTable2()
        {
            long steps = 1300;
            long voltTo = 210000;
            // Position 0 is the Auto entry, -1 in both lists. Positions 1 to 1301 run from 80000
            // to 210000 in steps of 100, so position k holds 80000 + 100*(k-1).
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);
            for (long i = 0; i <= steps; i++)
            {
                vt.Vol2ToSMBVal.Add((int)i);
                vt.Vol2.Add(80000 + (Math.Abs(i * (voltTo - 80000) / steps)));
            }
        }
        private void buildVolTable3()
        {
            long steps = 1300;
            long voltTo = 210000;
            // Same layout as buildVolTable2: Auto at position 0, then 80000 to 210000.
            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);
            for (long i = 0; i <= steps; i++)
            {
                vt.Vol3ToSMBVal.Add((int)i);
                vt.Vol3.Add(80000 + (Math.Abs(i * (voltTo - 80000) / steps)));
            }
        }
        private void buildVolTable4()
        {
            // 64 entries from 105000 to 168000 in steps of 1000, where the SMBus code equals the
            // position.
            for (long i = 0; i <= 63; i++)
            {
                vt.Vol4ToSMBVal.Add((int)(byte)i);
                vt.Vol4.Add(105000L + ((long)1000 * i));
            }
        }
        private void buildVolTable5()
        {
            // 64 entries from 150000 to 213000 in steps of 1000, where the code equals the
            // position.
            for (long i = 0; i <= 63; i++)
            {
                vt.Vol5ToSMBVal.Add((int)(byte)i);
                vt.Vol5.Add(150000L + ((long)1000 * i));
            }
        }
        private void buildVolTable6()
        {
            // Joins two ranges. Codes 80 down to 65 give 30000 to 142500 in steps of 7500, then
            // codes 0 to 63 give 150000 to 244500 in steps of 1500, for 80 entries rising in
            // voltage. The negative divisor (65 - 80) is cancelled by Math.Abs: code 72 gives
            // |(-8)*112500/(-15)| = 60000, so 90000.
            for (int i = 80; i >= 65; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(30000 + (Math.Abs((i - 80L) * (142500 - 30000) / (65 - 80))));
            }
            for (int i = 0; i <= 63; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(150000 + (Math.Abs(i * (244500 - 150000) / 63L)));
            }
        }
        private void buildVolOffsetTable1()
        {
            // 991 entries from 0 to 495000 in steps of 500, with the step number as the code. The
            // other five offset builders fill their own lists the same way.
            for (long i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add((int)i);
                vt.VolOffset1.Add(i * 500);
            }
        }
        private void buildVolOffsetTable2()
        {
            for (long i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add((int)i);
                vt.VolOffset2.Add(i * 500);
            }
        }
        private void buildVolOffsetTable3()
        {
            for (long i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add((int)i);
                vt.VolOffset3.Add(i * 500);
            }
        }
        private void buildVolOffsetTable4()
        {
            for (long i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add((int)i);
                vt.VolOffset4.Add(i * 500);
            }
        }
        private void buildVolOffsetTable5()
        {
            for (long i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add((int)i);
                vt.VolOffset5.Add(i * 500);
            }
        }
        private void buildVolOffsetTable6()
        {
            for (long i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add((int)i);
                vt.VolOffset6.Add(i * 500);
            }
        }        
        private void buildTable(int Vol)
        {
            // Called from the constructor's Parallel.For. The GPU, ring and CPU ratio tables are
            // built only while still empty, and the other cases append unconditionally. Voltage
            // tables are built only when SystemInfor gives the item a non-empty label, the same
            // test getVol and setVol apply before indexing them.
            switch (Vol)
            {
                case (int)SYSTEMINFOR.CHIPSET_GRAPHICS_FREQUENCY_CONTROL:
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.PLL_OVERVOLTAGE:
                    // The order Auto, Disabled, Enabled matches the two-bit value that getCMOSFunc
                    // reads for PLL_OVERVOLTAGE.
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case (int)SYSTEMINFOR.RING_RATIO_CONTROL:
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.MULTIPLIER_CONTROL:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.BASE_CLOCK_CONTROL:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_CONTROL:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_CONTROL) != "")
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.CPU_CORE_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_CORE_VOLTAGE) != "")
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.RING_VOLTAGE) != "")
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.PCH10_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.PCH10_VOLTAGE) != "")
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.PCH15_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.PCH15_VOLTAGE) != "")
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE) != "")
                        buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.VDDR_REF:
                    if (SystemInfor((int)SYSTEMINFOR.VDDR_REF) != "")
                        buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.SA_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.SA_VOLTAGE) != "")
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.CPU_CORE_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_CORE_VOLTAGE_OFFSET) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.RING_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.RING_OFFSET) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.GT_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.GT_VOLTAGE_OFFSET) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.SA_VOLATGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.SA_VOLATGE_OFFSET) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.IO_ANALOG_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.IO_ANALOG_VOLTAGE_OFFSET) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.IO_DIGITAL_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.IO_DIGITAL_VOLTAGE_OFFSET) != "")
                        buildVolOffsetTable6();
                    break;
                case (int)SYSTEMINFOR.PWR_MUTLIPHASE_PHASE:
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                case (int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE1:
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN_THRESHOLD:
                    string value;
                    // Adds 50 labels from "100 rpm" to "5000 rpm".
                    for (int i = 1; i <= 50; i++)
                    {
                        value = (i * 100) + " rpm";
                        csFanThreshold.Add(value);
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_FAN1_FAN_CONTROL:
                case (int)SYSTEMINFOR.CPU_FAN2_FAN_CONTROL:
                    // The order 100, 75, 50, 25 matches pos 0 to 3 in setFanControl and
                    // FanControlPosToValue.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }
        private void buildRefVolTable()
        {
            // The first loop counts codes down from 63 so that the voltages rise: code 63 gives
            // 43500 and code 0 gives 75000, in steps of 500. The second loop adds codes 65 to 80
            // as 77500 to 115000, in steps of 2500. Code 64 appears in neither loop.
            for (int i = 63; i >= 0; i--)
            {
                vt.DDRRefToSMBVal.Add((int)(byte)i);
                vt.DDRRef.Add(43500 + (Math.Abs((i - 63L) * (75000 - 43500) / (0 - 63))));
            }
            for (int i = 65; i <= 80; i++)
            {
                vt.DDRRefToSMBVal.Add((int)(byte)i);
                vt.DDRRef.Add(77500 + (Math.Abs((i - 65L) * (115000 - 77500) / (80 - 65))));
            }
        }
        private void buildRefVolTable5()
        {
            long steps = 1300;
            long voltTo = 210000;
            // Same layout as buildVolTable2: Auto at position 0, then 80000 to 210000.
            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);
            for (long i = 0; i <= steps; i++)
            {
                vt.DDRRef5ToSMBVal.Add((int)i);
                vt.DDRRef5.Add(80000 + (Math.Abs(i * (voltTo - 80000) / steps)));
            }
        }
        public override int getIndexFromMBTable(int Type, byte result)
        {
            return 0;
        }
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            // Waits in 50 ms steps while a fan write is in progress. Join with a timeout on the
            // current thread blocks for that time and then returns false. The first argument to
            // hw_getnFanControl depends on the fan: 0x03 for CPU fan 1, 0x01 for CPU fan 2 and
            // system fan 4, and 0x11, 0x13 and 0x15 for system fans 1 to 3. An unknown id returns
            // 0 and leaves CPUFanSpeed unchanged.
            while (bsetFanControl)
            {
                Thread.CurrentThread.Join(50);
            }
            int temp = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPU_FAN1_FAN_CONTROL:
                    temp = Class_PELRAVELSuperIOService.hw_getnFanControl(0x03, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2_FAN_CONTROL:
                    temp = Class_PELRAVELSuperIOService.hw_getnFanControl(0x01, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN1_FAN_CONTROL:
                    temp = Class_PELRAVELSuperIOService.hw_getnFanControl(0x11, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN2_FAN_CONTROL:
                    temp = Class_PELRAVELSuperIOService.hw_getnFanControl(0x13, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN3_FAN_CONTROL:
                    temp = Class_PELRAVELSuperIOService.hw_getnFanControl(0x15, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN4_FAN_CONTROL:
                    temp = Class_PELRAVELSuperIOService.hw_getnFanControl(0x01, ref CPUFanSpeed);
                    break;
            }
            return temp;
        }
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            // Reads DefaultValue positions 45 to 49, which come after the five nine-entry fan
            // groups the other default methods use. An unknown id returns 0, and CPUFanSpeed is
            // never written.
            int temp = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPU_FAN1_FAN_CONTROL:
                    temp = DefaultValue[46];
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2_FAN_CONTROL:
                    temp = DefaultValue[45];
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN1_FAN_CONTROL:
                    temp = DefaultValue[47];
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN2_FAN_CONTROL:
                    temp = DefaultValue[48];
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN3_FAN_CONTROL:
                    temp = DefaultValue[49];
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN4_FAN_CONTROL:
                    temp = DefaultValue[45];
                    break;
            }
            return temp;
        }
        public override void setFanControl(int Fan, int pos)
        {
            // The flag stays raised across the whole sequence, so readers wait or skip hardware
            // reads until the last write is done.
            bsetFanControl = true;
            int maxSpeed = 0;
            int minSpeed = 0;
            // pos selects a fixed duty. maxSpeed is the percent, and minSpeed is that percent
            // scaled to 0 to 255 and truncated (75 % gives 191, 25 % gives 63). Any other pos
            // falls back to 50 %.
            switch (pos)
            {
                case 0:
                    maxSpeed = 100;
                    minSpeed = 255;
                    break;
                case 1:
                    maxSpeed = 75;
                    minSpeed = 191;
                    break;
                case 2:
                    maxSpeed = 50;
                    minSpeed = 127;
                    break;
                case 3:
                    maxSpeed = 25;
                    minSpeed = 63;
                    break;
                default:
                    maxSpeed = 50;
                    minSpeed = 127;
                    break;
            }
            // Each fan gets the same write order: index 0x02 mode value, 0x35 = 0, 0x36 = 1, 0x37
            // = minSpeed, then the curve call. The curve call puts maxSpeed in both speed slots
            // and 0x20 in all three temperature slots. The mode value is 0x42 for the CPU fans and
            // 0x40 for the system fans, and the last curve argument differs the same way.
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPU_FAN1_FAN_CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x37, minSpeed);                    
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x02, maxSpeed, maxSpeed, 0x20, 0x20, 0x20, 0x79);
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2_FAN_CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x37, minSpeed);                  
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01, maxSpeed, maxSpeed, 0x20, 0x20, 0x20, 0x79);
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN1_FAN_CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x37, minSpeed);                    
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x03, maxSpeed, maxSpeed, 0x20, 0x20, 0x20, 0x77);
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN2_FAN_CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x37, minSpeed);                   
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x08, maxSpeed, maxSpeed, 0x20, 0x20, 0x20, 0x77);
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN3_FAN_CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x37, minSpeed);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x09, maxSpeed, maxSpeed, 0x20, 0x20, 0x20, 0x77);
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN4_FAN_CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x37, minSpeed);                    
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01, maxSpeed, maxSpeed, 0x20, 0x20, 0x20, 0x77);
                    break;
            }
            bsetFanControl = false; 
        }
        /// <summary>
        /// pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as
        /// setFanControl and csFanCtl.
        /// </summary>
        public override string FanControlPosToValue(int pos)
        {
            // pos is not checked: 4 gives "0 %" and -1 gives "125 %".
            string result = "";
            int value = 100 - pos * 25;
            result = string.Format("{0}", value);
            result += " %";
            return result;
        }
        public override void getFanTempControl(int FanControl, ref int MinSpeed,
                                                ref int MaxSpeed, ref int LowTemp,
                                                ref int HighTemp, bool HW2 = false)
        {
            while (bsetFanControl)
            {
                Thread.CurrentThread.Join(50);
            }
            byte value = 0;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPU_FAN1_FAN_CONTROL:
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x27);
                    // Speed bytes 0 to 255 become a rounded percent. For 191: 191/255*1000 =
                    // 749.0, plus 5 gives 754, and the int cast comes before the /10, so the
                    // integer division gives 75. A byte of 255 gives 100. Temperatures are
                    // returned as the raw bytes from indexes 0x22 and 0x24, and an unknown id
                    // leaves every ref value unchanged.
                    MinSpeed = (int)(((value / 255.0) * 1000) + 5) / 10;//2
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x2A);
                    MaxSpeed = (int)(((value / 255.0) * 1000) + 5) / 10;//2
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x24);
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2_FAN_CONTROL:
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x27);
                    MinSpeed = (int)(((value / 255.0) * 1000) + 5) / 10;//2
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x2A);
                    MaxSpeed = (int)(((value / 255.0) * 1000) + 5) / 10;//2
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN1_FAN_CONTROL:
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x27);
                    MinSpeed = (int)(((value / 255.0) * 1000) + 5) / 10;//2
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x2A);
                    MaxSpeed = (int)(((value / 255.0) * 1000) + 5) / 10;//2
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x24);
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN2_FAN_CONTROL:
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x27);
                    MinSpeed = (int)(((value / 255.0) * 1000) + 5) / 10;//2
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x2A);
                    MaxSpeed = (int)(((value / 255.0) * 1000) + 5) / 10;//2
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x24);
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN3_FAN_CONTROL:
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x27);
                    MinSpeed = (int)(((value / 255.0) * 1000) + 5) / 10;//2
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x2A);
                    MaxSpeed = (int)(((value / 255.0) * 1000) + 5) / 10;//2
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x24);
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN4_FAN_CONTROL:
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x27);
                    MinSpeed = (int)(((value / 255.0) * 1000) + 5) / 10;//2
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x2A);
                    MaxSpeed = (int)(((value / 255.0) * 1000) + 5) / 10;//2
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
                    break;
            }
        }
        public override void getAutoFan(int FanControl, ref int MinSpeed, ref int MaxSpeed)
        {
            // Uses the same per-fan first arguments as the mode methods: 0x02 for CPU fan 1, 0x01
            // for CPU fan 2 and system fan 4, and 0x03, 0x08 and 0x09 for system fans 1 to 3.
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPU_FAN1_FAN_CONTROL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x02, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2_FAN_CONTROL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x01, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN1_FAN_CONTROL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x03, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN2_FAN_CONTROL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x08, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN3_FAN_CONTROL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x09, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN4_FAN_CONTROL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x01, ref MinSpeed, ref MaxSpeed);
                    break;
            }
        }
        public override void getDefaultFanTempControl(int FanControl, ref int MinSpeed,
                                                ref int MaxSpeed, ref int LowTemp,
                                                ref int HighTemp, bool HW2 = false)
        {
            // DefaultValue is laid out in nine-entry groups: CPU fan 2 at 0, CPU fan 1 at 9, and
            // system fans 1 to 3 at 18, 27 and 36. Within a group, base+1 and base+4 are the min
            // and max speed bytes and base+6 and base+8 the low and high temperatures. These match
            // the live indexes 0x27, 0x2A, 0x22 and 0x24 that getFanTempControl reads.
            byte value = 0;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPU_FAN1_FAN_CONTROL:
                    value = (byte)DefaultValue[0x0A];
                    MinSpeed = (int)(((value / 255.0) * 1000) + 5) / 10;
                    value = (byte)DefaultValue[0x0D];
                    MaxSpeed = (int)(((value / 255.0) * 1000) + 5) / 10;
                    LowTemp = (byte)DefaultValue[0x0F];
                    HighTemp = (byte)DefaultValue[0x11];
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2_FAN_CONTROL:
                    value = (byte)DefaultValue[0x01];
                    MinSpeed = (int)(((value / 255.0) * 1000) + 5) / 10;
                    value = (byte)DefaultValue[0x04];
                    MaxSpeed = (int)(((value / 255.0) * 1000) + 5) / 10;
                    LowTemp = (byte)DefaultValue[0x06];
                    HighTemp = (byte)DefaultValue[0x08];
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN1_FAN_CONTROL:
                    value = (byte)DefaultValue[19];
                    MinSpeed = (int)(((value / 255.0) * 1000) + 5) / 10;
                    value = (byte)DefaultValue[22];
                    MaxSpeed = (int)(((value / 255.0) * 1000) + 5) / 10;
                    LowTemp = (byte)DefaultValue[24];
                    HighTemp = (byte)DefaultValue[26];
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN2_FAN_CONTROL:
                    value = (byte)DefaultValue[28];
                    MinSpeed = (int)(((value / 255.0) * 1000) + 5) / 10;
                    value = (byte)DefaultValue[31];
                    MaxSpeed = (int)(((value / 255.0) * 1000) + 5) / 10;
                    LowTemp = (byte)DefaultValue[33];
                    HighTemp = (byte)DefaultValue[35];
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN3_FAN_CONTROL:
                    value = (byte)DefaultValue[37];
                    MinSpeed = (int)(((value / 255.0) * 1000) + 5) / 10;
                    value = (byte)DefaultValue[40];
                    MaxSpeed = (int)(((value / 255.0) * 1000) + 5) / 10;
                    LowTemp = (byte)DefaultValue[42];
                    HighTemp = (byte)DefaultValue[44];
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN4_FAN_CONTROL:
                    value = (byte)DefaultValue[1];
                    MinSpeed = (int)(((value / 255.0) * 1000) + 5) / 10;
                    value = (byte)DefaultValue[4];
                    MaxSpeed = (int)(((value / 255.0) * 1000) + 5) / 10;
                    LowTemp = (byte)DefaultValue[6];
                    HighTemp = (byte)DefaultValue[8];
                    break;
            }
        }
        public override void setFanTempControl(int FanControl, int MinSpeed,
                                                       int MaxSpeed, int LowTemp,
                                                       int HighTemp, bool HW2 = false)
        {
            // LowTemp fills two curve slots. The sequence is: mode value, curve, index 0x35 =
            // 0x65, a 150 ms pause, then 0x36 = 0. Keeping bsetFanControl set across the pause
            // holds readers off until the final write. An unknown id writes nothing but still
            // raises and clears the flag.
            bsetFanControl = true;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPU_FAN1_FAN_CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x02, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x36, 0x00);
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2_FAN_CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x36, 0x00);
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN1_FAN_CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x03, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x36, 0x00);
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN2_FAN_CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x08, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x36, 0x00);
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN3_FAN_CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x09, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x36, 0x00);
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN4_FAN_CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x36, 0x00);
                    break;
                default:
                    break;
            }
            bsetFanControl = false; 
        }
        public override void setAutoFan()
        {
            
            // Both auto-fan calls forward straight to the Super I/O service, with no per-fan
            // choice and no flag handling.
            Class_PELRAVELSuperIOService.hw_setnAutoFan();
        }
        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd();
        }
        public override bool GetFanMode(int Fan)
        {
            // Returns false when the high nibble at index 0x02 is zero or when index 0x24 is below
            // 0x28, and true otherwise; unknown ids also return true. For example 0x42 with 0x50
            // gives true, and 0x02 with 0x50 gives false.
            int value = 0;
            int value1 = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPU_FAN1_FAN_CONTROL:
                    value = Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x02);
                    value1 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x24);
                    if ((value & 0xF0) == 0 || value1 < 0x28)
                        return false;
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2_FAN_CONTROL:
                    value = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x02);
                    value1 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
                    if ((value & 0xF0) == 0 || value1 < 0x28)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN1_FAN_CONTROL:
                    value = Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x02);
                    value1 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x24);
                    if ((value & 0xF0) == 0 || value1 < 0x28)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN2_FAN_CONTROL:
                    value = Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x02);
                    value1 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x24);
                    if ((value & 0xF0) == 0 || value1 < 0x28)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN3_FAN_CONTROL:
                    value = Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x02);
                    value1 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x24);
                    if ((value & 0xF0) == 0 || value1 < 0x28)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN4_FAN_CONTROL:
                    value = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x02);
                    value1 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
                    if ((value & 0xF0) == 0 || value1 < 0x28)
                        return false;
                    break;
            }
            return true;
        }
        public override bool GetDefaultFanMode(int Fan)
        {
            // Same test on the snapshot, using the group base for the mode byte and base+8 for the
            // second value. CPU fan 1, for example, reads positions 9 and 17.
            int value = 0;
            int value1 = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPU_FAN1_FAN_CONTROL:
                    value = DefaultValue[0x09];
                    value1 = DefaultValue[0x11];
                    if ((value & 0xF0) == 0 || value1 < 0x28)
                        return false;
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2_FAN_CONTROL:
                    value = DefaultValue[0x00];
                    value1 = DefaultValue[0x08];
                    if ((value & 0xF0) == 0 || value1 < 0x28)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN1_FAN_CONTROL:
                    value = DefaultValue[18];
                    value1 = DefaultValue[26];
                    if ((value & 0xF0) == 0 || value1 < 0x28)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN2_FAN_CONTROL:
                    value = DefaultValue[27];
                    value1 = DefaultValue[35];
                    if ((value & 0xF0) == 0 || value1 < 0x28)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN3_FAN_CONTROL:
                    value = DefaultValue[36];
                    value1 = DefaultValue[44];
                    if ((value & 0xF0) == 0 || value1 < 0x28)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN4_FAN_CONTROL:
                    value = DefaultValue[0];
                    value1 = DefaultValue[8];
                    if ((value & 0xF0) == 0 || value1 < 0x28)
                        return false;
                    break;
            }
            return true;
        }
        public override double getPowerCardValue(int pw)
        {
            return 0;
        }
        public override string getPowerCardVoltValue(int pw)
        {
            string result = "";
            double value = this.getPowerCardValue(pw);
            // Multiplies the channel value by 8 and formats it with four decimals, so a value of 0
            // gives "0.0000".
            result = ((value * 8)).ToString("#0.0000");
            return result;
        }
        public override string getPowerCardAmpValue()
        {
            double v1 = 0;
            double v2 = 0;
            double v3 = 0;
            double Current = 0;
            v1 = this.getPowerCardValue((int)POWERCARD.V1);
            v2 = this.getPowerCardValue((int)POWERCARD.V2);
            v3 = this.getPowerCardValue((int)POWERCARD.V3);
            // Turns each rail reading into a current with its own linear formula and adds the
            // three. With every reading at 0 the result is 1 + 0 + (1 - 80.832/88.9467) = 1.0912,
            // shown as "01.09 A".
            v1 = (v1 * 8 / 54.214) + 1;
            v2 = (v2 * 8 / 52.56959);
            v3 = ((v3 * 8) - 80.832) / 88.9467 + 1;
            Current = v1 + v2 + v3;
            String sCurrent = string.Format("{0:00.00} A", Current);
            return sCurrent;
        }
        public override string getPowerCardWattValue()
        {
            double v1 = 0;
            double v2 = 0;
            double v3 = 0;
            double Vin = 0;
            v1 = this.getPowerCardValue((int)POWERCARD.V1);
            v2 = this.getPowerCardValue((int)POWERCARD.V2);
            v3 = this.getPowerCardValue((int)POWERCARD.V3);
            v1 = (v1 * 8 / 54.214) + 1;
            v2 = (v2 * 8 / 52.56959);
            v3 = ((v3 * 8) - 80.832) / 88.9467 + 1;
            // Multiplies the same three currents by 3.3, 5 and 12 and adds them. With every
            // reading at 0 the result is 3.3 + 0 + 12*0.0912 = 4.39, shown as "04.39 W".
            v1 = v1 * 3.3;
            v2 = v2 * 5;
            v3 = v3 * 12;
            Vin = v1 + v2 + v3;
            String sVin = string.Format("{0:00.00} W", Vin);
            return sVin;
        }
        public override string getPowerCardWattValue(int pw)
        {
            double v = 0;
            v = this.getPowerCardValue(pw);
            // A reading of 0 or less gives "00.00 W". A positive reading for a pw that is not V1,
            // V2 or V3 is formatted without conversion.
            if (v > 0)
            {
                switch (pw)
                {
                    case (int)POWERCARD.V1:
                        v = (v * 8 / 54.214) + 1;
                        v = v * 3.3;
                        break;
                    case (int)POWERCARD.V2:
                        v = (v * 8 / 52.56959);
                        v = v * 5;
                        break;
                    case (int)POWERCARD.V3:
                        v = ((v * 8) - 80.832) / 88.9467 + 1;
                        v = v * 12;
                        break;
                }
            }
            else
                v = 0;
            string result = string.Format("{0:00.00} W", v);
            return result;
        }
        public override int getGPMode()
        {
            return GPMode;
        }
        public override void setGPMode(int _mode)
        {
            this.GPMode = _mode;
        }
        public override void runGPMode()
        {
            // Mode 0 sets the CPU phase to the count in SystemInfor(CPU_PHASE_LED, 8), which is
            // "8", and sets the DrMOS items to 1. Mode 1 sets all of them to 0. Mode 2 does the
            // same as mode 1 and also drops VTT one table step. Each write is skipped when the
            // item's label is empty, and modes 0 and 1 write back the VTT position found at
            // construction.
            switch (GPMode)
            {
                case 0:
                    if (SystemInfor((int)SYSTEMINFOR.PWR_MUTLIPHASE_PHASE) != "")
                        setPhase((int)SYSTEMINFOR.PWR_MUTLIPHASE_PHASE, (int)Convert.ToDouble(SystemInfor((int)SYSTEMINFOR.CPU_PHASE_LED, 8)));
                    if (SystemInfor((int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE1) != "")
                        setPhase((int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE1, 1);
                    if (SystemInfor((int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE2) != "")
                        setPhase((int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE2, 1);
                    if (SystemInfor((int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE3) != "")
                        setPhase((int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE3, 1);
                    if (SystemInfor((int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE4) != "")
                        setPhase((int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE4, 1);
                    if (SystemInfor((int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE6) != "")
                        setPhase((int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE6, 1);
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;
                case 1:
                    if (SystemInfor((int)SYSTEMINFOR.PWR_MUTLIPHASE_PHASE) != "")
                        setPhase((int)SYSTEMINFOR.PWR_MUTLIPHASE_PHASE, 0);
                    if (SystemInfor((int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE1) != "")
                        setPhase((int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE1, 0);
                    if (SystemInfor((int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE2) != "")
                        setPhase((int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE2, 0);
                    if (SystemInfor((int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE3) != "")
                        setPhase((int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE3, 0);
                    if (SystemInfor((int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE4) != "")
                        setPhase((int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE4, 0);
                    if (SystemInfor((int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE6) != "")
                        setPhase((int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE6, 0);
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;
                case 2:
                    if (SystemInfor((int)SYSTEMINFOR.PWR_MUTLIPHASE_PHASE) != "")
                        setPhase((int)SYSTEMINFOR.PWR_MUTLIPHASE_PHASE, 0);
                    if (SystemInfor((int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE1) != "")
                        setPhase((int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE1, 0);
                    if (SystemInfor((int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE2) != "")
                        setPhase((int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE2, 0);
                    if (SystemInfor((int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE3) != "")
                        setPhase((int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE3, 0);
                    if (SystemInfor((int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE4) != "")
                        setPhase((int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE4, 0);
                    if (SystemInfor((int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE6) != "")
                        setPhase((int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE6, 0);
                    // Requiring vtt >= 1 keeps vtt - 1 a valid table position.
                    if (vttVol >= 0 && vtt >= 1)
                        setVol(vttVol, vtt - 1);
                    break;
            }
        }
        public override double getPowerSaving(bool bHWAction = false)
        {
            int ubIout = (int)getIout(bHWAction);
            if (ubIout > 100)
                ubIout = 90;
            double val = getEfficiency(bHWAction);
            Random rgen = new Random();
            // Random.Next(1, 10) returns 1 to 9, and 2 / ubval is an integer division, so a
            // negative efficiency would be replaced by 2, 1 or 0.
            int ubval = rgen.Next(1, 10);
            if (val < 0)
                val = 2 / ubval;
            return val;
        }
        public override string getPowerSavingValue()
        {
            string result = "";
            result = string.Format("{0:00.0} %", this.getPowerSaving());
            return result;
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
            bool result = false;
            // Returns true only when bHWAction is true, because m_OCGenie is set to 0 just before
            // the test.
            if (bHWAction)
            {
                m_OCGenie = 0;
                result = (m_OCGenie == 1 ? false : true);
            }
            return result;
        }
        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool result = false;
            switch (LED)
            {
                case (int)SYSTEMINFOR.PHASE_LED:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PHASE_LED) != "")
                    {
                        m_Led1 = true;
                    }
                    result = !m_Led1;
                    break;
                case (int)SYSTEMINFOR.CPU_PHASE_LED:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_PHASE_LED) != "")
                    {
                        // Enables GPIO 0x05/0x01 and reads its output, and the method returns the
                        // inverse. setPhaseLED writes 0 for ON, so an LED set ON reads back as
                        // true.
                        Class_PELRAVELSuperIOService.hw_enableGPIO(0x05, 0x01);
                        m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(0x05, 0x01));
                    }
                    result = !m_Led2;
                    break;
                case (int)SYSTEMINFOR.PWR_1_LED:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PWR_1_LED) != "")
                    {
                        m_Led3 = true;
                    }
                    result = !m_Led3;
                    break;
                case (int)SYSTEMINFOR.PWR_2_PHASE_LED:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PWR_2_PHASE_LED) != "")
                    {
                        m_Led4 = true;
                    }
                    result = !m_Led4;
                    break;
                case (int)SYSTEMINFOR.PWR_3_PHASE_LED:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PWR_3_PHASE_LED) != "")
                    {
                        m_Led5 = true;
                    }
                    result = !m_Led5;
                    break;
                case (int)SYSTEMINFOR.PWR_4_PHASE_LED:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PWR_4_PHASE_LED) != "")
                    {
                        m_Led6 = true;
                    }
                    result = !m_Led6;
                    break;
                case (int)SYSTEMINFOR.PWR_6_PHASE_LED:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PWR_6_PHASE_LED) != "")
                    {
                        m_Led7 = true;
                    }
                    result = !m_Led7;
                    break;
            }
            return result;
        }
        public override void setPhaseLED(int LED, bool ON)
        {
            switch (LED)
            {
                case (int)SYSTEMINFOR.CPU_PHASE_LED:
                    // The GPIO is written only when the CPU_PHASE_LED label is non-empty; other
                    // LED ids are ignored.
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE_LED) != "")
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x05, 0x01, (ON ? 0 : 1), -1, -1, -1);
                    break;
            }
        }
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double result;
            // Converts a raw byte with one of two quadratics split at 0x80 and truncates toward
            // zero. 0x40 gives -5.32 + 56.52 + 60.62, which is 111, and 0x80 gives -47.51 - 15.45
            // + 111.63, which is 48. MOSTemp*MOSTemp is computed as an int before the double
            // multiply.
            if (MOSTemp < 0x80)
            {
                result = (-0.0013 * (MOSTemp * MOSTemp)) + (0.8832 * MOSTemp) + 60.623;
            }
            else
            {
                result = (-0.0029 * (MOSTemp * MOSTemp)) - (0.1207 * MOSTemp) + 111.63;
            }
            return (int)result;
        }

        public override double getIin(bool bHWAction = false)
        {
            return Math.Max(m_Vin, 0);
        }
        public override double getIout(bool bHWAction = false)
        {
            return Math.Max(m_Iout, 0);
        }
        public override double getVin(bool bHWAction = false)
        {
            return Math.Max(m_Vin, 0);
        }
        public override double getVout(bool bHWAction = false)
        {
            return Math.Max(m_Vout, 0);
        }
        public override double getPin(bool bHWAction = false)
        {
            return (getVin(bHWAction) * getIin(bHWAction));
        }
        public override double getPout(bool bHWAction = false)
        {
            return (getIout(bHWAction) * getVout(bHWAction));
        }
        public override double getEfficiency(bool bHWAction = false)
        {
            // Pout over Pin as a percent, with anything above 100 reported as 90. A Pin of 0 makes
            // the division give NaN or infinity. Infinity then becomes 90, while Math.Max passes
            // NaN through unchanged.
            double rc = 0;
            double cpuPin = getPin(bHWAction);
            double pcPout = getPout(bHWAction);
            rc = pcPout / cpuPin * 100;
            if (rc > 100)
                rc = 90;
            return Math.Max(rc, 0);
        }
        public override string getPoutValue()
        {
            string result = "";
            result = string.Format("{0:00.000} W", this.getPout());
            return result;
        }
        public override string getEfficiencyValue()
        {
            string result = "";
            result = string.Format("{0:00.0} %", this.getEfficiency());
            return result;
        }

        public override bool checkCPUAutoPhase()
        {
            // Passes the phase controller address and the apsconfig bytes to uP1618.
            return uP1618.checkCPUAutoPhase((int)DEVICE_SLAVE_ADDRESS.CPU_PHASE, apsconfig);
        }
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int result = 0;
            switch (Phase)
            {
                case (int)SYSTEMINFOR.PWR_MUTLIPHASE_PHASE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PWR_MUTLIPHASE_PHASE) != "")
                            m_Phase1 = getPhase1();
                    }
                    result = m_Phase1;
                    // Only the low nibble of the phase code is the count, so 0x14 is shown as "4
                    // phase".
                    sPhase = Convert.ToString(result & 0x0F) + " phase";
                    break;
                case (int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE1:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE1) != "")
                            m_Phase2 = getPhase2();
                    }
                    result = m_Phase2;
                    // For the DrMOS items the high nibble indexes csPhase2To6 (0 Auto, 1 Disable),
                    // so that list must already hold entries or the indexer throws.
                    sPhase = csPhase2To6[result >> 4];
                    break;
                case (int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE2) != "")
                            m_Phase3 = getPhase3();
                    }
                    result = m_Phase3;
                    sPhase = csPhase2To6[result >> 4];
                    break;
                case (int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE3) != "")
                            m_Phase4 = getPhase4();
                    }
                    result = m_Phase4;
                    sPhase = csPhase2To6[result >> 4];
                    break;
                case (int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE4) != "")
                            m_Phase5 = getPhase5();
                    }
                    result = m_Phase5;
                    sPhase = csPhase2To6[result >> 4];
                    break;
                case (int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE6:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE6) != "")
                            m_Phase6 = getPhase6();
                    }
                    result = m_Phase6;
                    sPhase = csPhase2To6[result >> 4];
                    break;
                case (int)SYSTEMINFOR.SYSTEM_OC_MODE:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.PWR_MUTLIPHASE_PHASE) == "CPU Phase Mode"
                                      || SystemInfor((int)SYSTEMINFOR.PWR_MUTLIPHASE_PHASE) == "CPU Phase"))
                    {
                        // result is still 0 at this point, so when the label matches, this takes
                        // case 0 and sets m_svid to 0 and sPhase to "Auto".
                        switch (result)
                        {
                            case 0:
                                m_svid = 0;
                                sPhase = "Auto";
                                break;
                            case 1:
                            default:
                                m_svid = 2;
                                sPhase = "Disabled";
                                break;
                        }
                    }
                    result = m_svid;
                    break;
            }
            return result;
        }
        private int getPhase1()
        {
            // Bit 4 is 0 when checkCPUAutoPhase is true and 1 otherwise. The low nibble is 2 plus
            // the three GPIO reads from group 0x7, bits 5 to 7. With auto phase off and reads of
            // 1, 0 and 1 the code is 0x10 + 4 = 0x14.
            int result = (checkCPUAutoPhase() ? 0 : 1) << 4;
            int temp = 2;
            int temp1 = Class_PELRAVELSuperIOService.hw_getGPIO(0x7, 5);
            int temp2 = Class_PELRAVELSuperIOService.hw_getGPIO(0x7, 6);
            int temp3 = Class_PELRAVELSuperIOService.hw_getGPIO(0x7, 7);
            temp = temp + temp1 + temp2 + temp3;
            return result + temp;
        }
        private int getPhase2()
        {
            // Inverts bit 0 of I/O port 0x50C, so 1 gives 0 and 0 gives 1.
            byte result = (byte)Class_PELRAVELCommService.readIOPort(0x50C);
            result = (byte)(result & 1);
            return (result == 1 ? 0 : 1);
        }
        private int getPhase3()
        {
            int result = 1;
            return result;
        }
        private int getPhase4()
        {
            int result = 1;
            return result;
        }
        private int getPhase5()
        {
            int result = 1;
            return result;
        }
        int getPhase6()
        {
            int result = 1;
            return result;
        }
        public override void setPhase(int Phase, int PhaseNum)
        {
            // Each call is forwarded to its setPhase helper only when the item's label is
            // non-empty. setPhase1 is the helper that reaches uP1618.
            switch (Phase)
            {
                case (int)SYSTEMINFOR.PWR_MUTLIPHASE_PHASE:
                    if (SystemInfor((int)SYSTEMINFOR.PWR_MUTLIPHASE_PHASE) != "")
                        setPhase1(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE1:
                    if (SystemInfor((int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE1) != "")
                        setPhase2(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE2:
                    if (SystemInfor((int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE2) != "")
                        setPhase3(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE3:
                    if (SystemInfor((int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE3) != "")
                        setPhase4(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE4:
                    if (SystemInfor((int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE4) != "")
                        setPhase5(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE6:
                    if (SystemInfor((int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE6) != "")
                        setPhase6(PhaseNum);
                    break;
            }
        }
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
        //CMOS
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            // Bytes are read through readCMOS(0x72, index). A BitArray built from one byte puts
            // the least significant bit at index 0.
            byte result = 0;
            switch (FuncType)
            {
                case (int)CMOSSERVICES.CPU_VID:
                    {
                        // CPU_VID returns bit 5 of byte 0xEC as 0 or 1.
                        int pos = 5;
                        byte aCMOSData = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                        System.Collections.BitArray bitsCMOS = new System.Collections.BitArray(new byte[] { aCMOSData });
                        int nTemp = bitsCMOS[pos] ? 1 : 0;
                        result = bitsCMOS[pos] ? (byte)1 : (byte)0;
                        break;
                    }
                case (int)CMOSSERVICES.CPU_FREQUENCY:
                    {
                        // CPU_FREQUENCY returns bit 4 of byte 0xEC. Going through a bool array and
                        // a byte-per-bit array gives the same value as bitsCMOS[4].
                        int pos = 4;
                        byte aCMOSData = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                        System.Collections.BitArray bitsCMOS = new System.Collections.BitArray(new byte[] { aCMOSData });
						bool[] bits = new bool[bitsCMOS.Count];
                        bitsCMOS.CopyTo(bits, 0);
						byte[] result1 = bits.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                        result = result1[pos];
                        break;
                    }
                case (int)CMOSSERVICES.CPU_VTT:
                    {
                        // The low six bits of byte 0xED. setCMOSFunc sets the top two bits when it
                        // writes this value.
                        result = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xED));
                        result &= (byte)(0x3F);

                        #region 12 Cores Bug Fix
                        string sCPU = "", sDescription = "", sFamily = "";
                        Class_MSICPUService.getCPUInfo_Name(ref sCPU, ref sDescription, ref sFamily);
                        // For one specific CPU description string, the value is raised to at least
                        // 0x1B.
                        if (sDescription.ToUpper() == "2600K")
                        {
                            if (result < 0x1B)
                                result = 0x1B;
                        }
                        #endregion
                        break;
                    }
                case (int)CMOSSERVICES.PLL_OVERVOLTAGE:
                    {
                        int pos = 6;
                        int pos1 = 7;
                        // The top two bits of byte 0xD8 index the PLL labels (0 Auto, 1 Disabled,
                        // 2 Enabled). A value of 3 has no label, so sFunc stays "Auto". Both
                        // lookups need vt.PLLOverride filled by buildTable first.
                        sFunc = vt.PLLOverride[0];
                        byte temp = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                        result = (byte)(temp >> pos);
                        if (result < vt.PLLOverride.Count())
                            sFunc = vt.PLLOverride[result];
                        break;
                    }
                case (int)CMOSSERVICES.ENABLE_MCH_1166:
                    {
                        int pos = 7;
                        int pos1 = 1;
                        // sFunc carries bit 1 as "1" or "0", and the return value is bit 7.
                        byte temp = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                        System.Collections.BitArray bitsCMOS = new System.Collections.BitArray(new byte[] { temp });
                        bool res = bitsCMOS[pos1];
                        sFunc = res ? "1" : "0";
                        result = bitsCMOS[pos] ? (byte)1 : (byte)0;
                        break;
                    }
            }
            return result;
        }
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            switch (FuncType)
            {
                case (int)CMOSSERVICES.CPU_VID:
                    {
                        int pos;
                        // This class never returns the compared chipset label, so pos is 3. Bit 2
                        // (set) is forced on as well.
                        if (SystemInfor((int)SYSTEMINFOR.KEYBOARD_CHIPSET).ToUpper() == "P67")
                            pos = 1;
                        else
                            pos = 3;
                        int set = 2;
                        byte temp = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE7);
                        System.Collections.BitArray bitsCMOS = new System.Collections.BitArray(new byte[] { temp });                        
                        bool[] bits = new bool[bitsCMOS.Count];
                        bitsCMOS.CopyTo(bits, 0);
						byte[] result = bits.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                        // This uses byte-per-bit packing. After the reverse, the eight bytes are
                        // packed back into one byte value, bit 7 first, so the written int is the
                        // original byte with the two bits changed.
                        result[pos] = ValueToSet;
                        result[set] = 1;
                        if (BitConverter.IsLittleEndian)
                            Array.Reverse(result);
                        // ValueToSet must be 0 or 1, because it is ORed into the packed value as
                        // one bit and a 2 would set the next higher bit instead. Example: byte
                        // 0x00 with ValueToSet 1 is written as 0x0C, with bits 2 and 3 set.
                        int v = result.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                        Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, v);
                        break;
                    }
                case (int)CMOSSERVICES.CPU_FREQUENCY:
                    {
                        int pos = 4;
                        int set = 5;
                        byte temp = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                        System.Collections.BitArray bitsCMOS = new System.Collections.BitArray(new byte[] { temp });
						bool[] bits = new bool[bitsCMOS.Count];
                        bitsCMOS.CopyTo(bits, 0);
						byte[] result = bits.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                        // Bit 4 takes ValueToSet and bit 5 is set, so 0x00 with 1 writes 0x30. The
                        // same 0-or-1 rule applies.
                        result[pos] = ValueToSet;
                        result[set] = 1;
                        if (BitConverter.IsLittleEndian)
                            Array.Reverse(result);
                        int v = result.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                        Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, v);
                        // After the CMOS write, 0x86 is written to I/O port 0xB2. The CPU_VTT,
                        // CPU_MAX_NON_TURBO_RATIO and ENABLE_MCH_1166 cases do the same.
                        Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);//DC Sleep
                        break;
                    }
                case (int)CMOSSERVICES.CPU_VTT:
                    {
                        int pos = 7;
                        int pos1 = 6;
                        // ValueToSet is written with bits 6 and 7 forced on, so 0x1B becomes 0xDB,
                        // and getCMOSFunc masks those bits off again.
                        int value1 = (int)Convert.ToDouble(ValueToSet);                        
                        value1 |= (1 << pos);
                        value1 |= (1 << pos1);
                        Class_PELRAVELCommService.writeCMOS(0x72, 0xED, value1);
                        Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);//DC Sleep
                        break;
                    }
                case (int)CMOSSERVICES.PLL_OVERVOLTAGE:
                    {
                        int pos = 6;
                        int pos1 = 7;
                        byte temp = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xD8);
                        // Keeps the low six bits, puts ValueToSet in bits 6 and 7 and forces bit 0
                        // on. An old byte of 0x12 with value 2 is written as 0x93.
                        temp &= 0x3F;
                        int value1 = (int)Convert.ToDouble(ValueToSet);
                        value1 = (value1 << pos) | temp;
                        value1 |= 1;
                        Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, value1);
                        break;
                    }
                case (int)CMOSSERVICES.CPU_MAX_NON_TURBO_RATIO:
                    {
                        int pos = 4;
                        byte temp = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                        System.Collections.BitArray bitsCMOS = new System.Collections.BitArray(new byte[] { temp });
                        // Sets only bit 4. BitArray.CopyTo into an int[] packs the eight bits into
                        // the low byte of value1[0], so the other bits are kept as read.
                        bitsCMOS[pos] = true;
                        int[] value1 = new int[1];
                        bitsCMOS.CopyTo(value1, 0);
                        Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, value1[0]);
                        Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);//DC Sleep
                        break;
                    }
                case (int)CMOSSERVICES.ENABLE_MCH_1166:
                    {
                        int pos = 4;
                        int pos1 = 5;
                        int pos2 = 2;
                        int pos3 = 0;
                        int pos4 = 1;
                        int pos5 = 6;

                        byte temp = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                        System.Collections.BitArray bitsCMOS = new System.Collections.BitArray(new byte[] { temp });
                        // Clears bits 0 and 6, sets bits 2 and 4, sets bits 1 and 5 to ValueToSet
                        // > 0, and keeps bits 3 and 7. A byte of 0x88 becomes 0xBE for a positive
                        // value and 0x9C for 0.
                        bitsCMOS[pos3] = false;
                        bitsCMOS[pos4] = ValueToSet > 0 ? true : false;
                        bitsCMOS[pos2] = true;
                        bitsCMOS[pos] = true;
                        bitsCMOS[pos1] = ValueToSet > 0 ? true : false;
                        bitsCMOS[pos5] = false;
                        int[] value1 = new int[1];
                        bitsCMOS.CopyTo(value1, 0);
                        Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, value1[0]);
                        Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);//DC Sleep
                        break;
                    }
            }
        }
        public override void setVol(int Vol, int pos)
        {
            // pos is a position in getVolCount's list for the item. The entry there is either
            // encoded as a mailbox value or written as an SMBus code. A pos outside the table
            // throws ArgumentOutOfRangeException, and an Auto entry (-1) is sent as mailbox value
            // 0.
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RING_RATIO_CONTROL:
                    if (SystemInfor((int)SYSTEMINFOR.RING_RATIO_CONTROL) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_CONTROL:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_CONTROL) != "")
                        setSVIDVol((int)vt.Vol1[pos]);
                    break;
                case (int)SYSTEMINFOR.CPU_CORE_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_CORE_VOLTAGE) != "")
                        setVol1((int)vt.Vol2[pos]);
                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE://Vol3
                    if (SystemInfor((int)SYSTEMINFOR.RING_VOLTAGE) != "")
                        setRingVol((int)vt.Vol3[pos]);
                    break;
                case (int)SYSTEMINFOR.PCH10_VOLTAGE://Vol4Byte
                    if (SystemInfor((int)SYSTEMINFOR.PCH10_VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.PCH15_VOLTAGE://Vol5Byte
                    if (SystemInfor((int)SYSTEMINFOR.PCH15_VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE://Vol6Byte
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VDDR_REF://Vol7Byte
                    // The GPIO call runs before the label check and regardless of its result.
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (SystemInfor((int)SYSTEMINFOR.VDDR_REF) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.D_VDDR_REF_CA://Vol8Byte
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (SystemInfor((int)SYSTEMINFOR.D_VDDR_REF_CA) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.D_VDDR_REF_DQ_A://Vol9Byte
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (SystemInfor((int)SYSTEMINFOR.D_VDDR_REF_DQ_A) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.D_VDDR_REF_DQ_B://Vol10Byte
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (SystemInfor((int)SYSTEMINFOR.D_VDDR_REF_DQ_B) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.SA_VOLTAGE://Vol11
                    if (SystemInfor((int)SYSTEMINFOR.SA_VOLTAGE) != "")
                        setGTVol((int)vt.DDRRef5[pos]);
                    break;
                case (int)SYSTEMINFOR.VTT_VOLTAGE://Vol12Byte
                    if (SystemInfor((int)SYSTEMINFOR.VTT_VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.CPU_CORE_VOLTAGE_OFFSET://Vol13
                    if (SystemInfor((int)SYSTEMINFOR.CPU_CORE_VOLTAGE_OFFSET) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.RING_OFFSET://Vol14
                    if (SystemInfor((int)SYSTEMINFOR.RING_OFFSET) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.GT_VOLTAGE_OFFSET://Vol15
                    if (SystemInfor((int)SYSTEMINFOR.GT_VOLTAGE_OFFSET) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.SA_VOLATGE_OFFSET://Vol16
                    if (SystemInfor((int)SYSTEMINFOR.SA_VOLATGE_OFFSET) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.IO_ANALOG_VOLTAGE_OFFSET://Vol17
                    if (SystemInfor((int)SYSTEMINFOR.IO_ANALOG_VOLTAGE_OFFSET) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.IO_DIGITAL_VOLTAGE_OFFSET://Vol18
                    if (SystemInfor((int)SYSTEMINFOR.IO_DIGITAL_VOLTAGE_OFFSET) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }
        /// <summary>
        /// Turns table units into a mailbox value with integer math, the inverse of getVCoreOffset:
        /// 120000*1024/10000 = 12288, then (12288+5)/10 = 1229, which reads back as 120000. The
        /// largest table value, 304000, times 1024 stays within int range.
        /// </summary>
        void setVol1(int pos)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0, pos < 0 ? 0 : ((pos * 1024 / 10000) + 5) / 10);
        }
        /// <summary>
        /// Same encoding sent with mailbox command 0x13. 180000 encodes to 1843, which is 0x733.
        /// </summary>
        void setSVIDVol(int Vol)//Vol1
        {

            Class_MSICPUService.setMailBoxData(0x13, 0, Vol < 0 ? 0 : ((Vol * 1024 / 10000) + 5) / 10);
        }
        /// <summary>
        /// Same encoding with mailbox arguments 0x11 and 2 for the ring voltage.
        /// </summary>
        void setRingVol(int Vol)//Vol3
        {
            Class_MSICPUService.setMailBoxData(0x11, 2, Vol < 0 ? 0 : ((Vol * 1024 / 10000) + 5) / 10);
        }
        /// <summary>
        /// Same encoding with mailbox arguments 0x11 and 1 for the SA_VOLTAGE item.
        /// </summary>
        void setGTVol(int Vol)//Vol11
        {
            Class_MSICPUService.setMailBoxData(0x11, 1, Vol < 0 ? 0 : ((Vol * 1024 / 10000) + 5) / 10);
        }
        /// <summary>
        /// An offset of 0 is sent as 0 without encoding. Other offsets use the same integer
        /// encoding: 5000 gives 512, then (512+5)/10 = 51, which getVolOffset reads back as 5000.
        /// </summary>
        void setVolOffset(int Vol, int Offset)
        {
            Class_MSICPUService.setMailBoxOffsetData(Vol, Offset == 0 ? Offset : ((Offset * 1024 / 10000) + 5) / 10);
        }
        public override string SystemInfor(int info, int index = 0)
        {
            // Returns the display label or flag for an id. An empty string means the board does
            // not offer the item, and other methods test for it before touching hardware or
            // tables. For the LED ids, index picks between image paths, numeric strings and the
            // label. Ids with no case return "".
            string value = "";
            byte temp;
            switch (info)
            {
                #region SYSTEM
                case (int)SYSTEMINFOR.BOARD_BRAND:
                    value = "Intel";
                    break;
                case (int)SYSTEMINFOR.KEYBOARD_CHIPSET:
                    value = "Z87";
                    break;
                case (int)SYSTEMINFOR.SOUTHBRIDGE:
                    value = "Intel";
                    break;
                case (int)SYSTEMINFOR.SOUTH_BRIDGE_MODEL:
                    value = "Z87";
                    break;
                case (int)SYSTEMINFOR.NORTHBRIDGE:
                    value = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.NORTHBRIDGE_MODEL:
                    value = "NCT6779D";
                    break;
                case (int)SYSTEMINFOR.RING_RATIO_CONTROL:
                    // Offered only when the ring table's last entry is 80. This reads the table by
                    // index, so it throws while RingRatio is still empty.
                    value = vt.RingRatio[vt.RingRatio.Count() - 1] == 80 ? "Ring Ratio" : "";
                    break;
                case (int)SYSTEMINFOR.MULTIPLIER_CONTROL:
                    value = "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.CHIPSET_GRAPHICS_FREQUENCY:
                    value = "1";
                    break;
                case (int)SYSTEMINFOR.CHIPSET_GRAPHICS_FREQUENCY_CONTROL_RATIO:
                    value = "1";
                    break;
                case (int)SYSTEMINFOR.HW_INTERNAL_CLOCK:
                    value = "100";
                    break;
                case (int)SYSTEMINFOR.BASE_CLOCK_CONTROL:
                    value = "Base Clock (MHz)";
                    break;
                case (int)SYSTEMINFOR.MONITOR_IN_1:
                    value = "1";
                    break;
                case (int)SYSTEMINFOR.MONITOR_IN_4:
                    value = "1";
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_CONTROL:
                    value = "VCCIN Voltage";
                    break;
                case (int)SYSTEMINFOR.CPU_CORE_VOLTAGE:
                    value = "CPU Core Voltage";
                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE://Vol3
                    value = "Ring Voltage";
                    break;
                case (int)SYSTEMINFOR.PCH10_VOLTAGE:
                    value = "PCH 1.05 Voltage";
                    break;
                case (int)SYSTEMINFOR.PCH15_VOLTAGE:
                    value = "PCH 1.5 Voltage";
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE:
                    value = "DRAM Voltage";
                    break;
                // DRAM_VOLTAGE + 1 relies on the enum's numeric order to label the id that follows
                // DRAM_VOLTAGE.
                case (int)SYSTEMINFOR.DRAM_VOLTAGE + 1:
                    value = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.VDDR_REF:
                    value = "DDR__VREF__CA (V)";
                    break;
                case (int)SYSTEMINFOR.D_VDDR_REF_CA:
                    break;
                case (int)SYSTEMINFOR.D_VDDR_REF_DQ_A:
                    value = "DDR__VREF__DQ__A (V)";
                    break;
                case (int)SYSTEMINFOR.D_VDDR_REF_DQ_B:
                    value = "DDR__VREF__DQ__B (V)";
                    break;
                case (int)SYSTEMINFOR.SA_VOLTAGE://Vol11
                    value = "GT Voltage";
                    break;
                case (int)SYSTEMINFOR.VTT_VOLTAGE://Vol12
                    break;
                case (int)SYSTEMINFOR.CPU_CORE_VOLTAGE_OFFSET://Vol13
                    value = "CPU Core Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.RING_OFFSET://Vol14
                    value = "Ring Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.GT_VOLTAGE_OFFSET://Vol15
                    value = "GT Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.SA_VOLATGE_OFFSET://Vol16
                    value = "SA Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.IO_ANALOG_VOLTAGE_OFFSET://Vol17
                    value = "IO Analog Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.IO_DIGITAL_VOLTAGE_OFFSET://Vol18
                    value = "IO Digital Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.HW_CPU_GT_VOLTAGE://Vol19
                    value = "GT Voltage";
                    break;
                case (int)SYSTEMINFOR.HW_CPU_DRAM_VOLTAGE://Vol20
                    value = "DRAM Voltage";
                    break;
                case (int)SYSTEMINFOR.HW_CPU_IO_VOLTAGE://Vol21
                    value = "CPU IO Voltage";
                    break;
                case (int)SYSTEMINFOR.HW_CPU_SA_VOLTAGE://Vol22
                    value = "CPU SA Voltage";
                    break;
                case (int)SYSTEMINFOR.HW_CPU_CPU_VOLTAGE://Vol23
                    value = "VCCIN Voltage";
                    break;
                case (int)SYSTEMINFOR.HW_CPU_RING_VOLTAGE://Vol24
                    value = "CPU Ring Voltage";
                    break;
                case (int)SYSTEMINFOR.HW_CPU_PCH105_VOLTAGE://Vol25
                    value = "PCH 1.05 Voltage";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN_THRESHOLD:
                    break;
                case (int)SYSTEMINFOR.CPU_FAN1_FAN_CONTROL:
                    value = "CPU Fan 1";
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2_FAN_CONTROL:
                    value = "CPU Fan 2";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN1_FAN_CONTROL:
                    value = "System Fan 1";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN2_FAN_CONTROL:
                    value = "System Fan 2";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN3_FAN_CONTROL:
                    value = "System Fan 3";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN4_FAN_CONTROL:
                    break;
                case (int)SYSTEMINFOR.PWR_MUTLIPHASE_PHASE:
                    break;
                case (int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE1:
                    break;
                case (int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE2:
                    break;
                case (int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE3:
                    break;
                case (int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE4:
                    break;
                case (int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE6:
                    break;
                case (int)SYSTEMINFOR.PHASE_LED:

                    switch (index)
                    {
                        case (int)SYSTEMINFOR.FUNCTION_TYPE_DEFAULT:
                            value = "image2\\LED\\AllD\\All_Default.bmp";
                            break;
                        case (int)SYSTEMINFOR.FUNCTION_TYPE_DOWN:
                            value = "image2\\LED\\All\\All_Down.bmp";
                            break;
                        case (int)SYSTEMINFOR.FUNCTION_TYPE_OVER:
                            value = "image2\\LED\\All\\All_Over.bmp";
                            break;
                        case (int)SYSTEMINFOR.FUNCTION_TYPE_DISABLE:
                            value = "image2\\LED\\All\\All_Disable.bmp";
                            break;
                        case (int)SYSTEMINFOR.FUNCTION_TYPE_INTERNAL:
                        default:
                            int pw1 = 0;
                            if (SystemInfor((int)SYSTEMINFOR.PWR_MUTLIPHASE_PHASE) != "")
                                pw1++;
                            if (SystemInfor((int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE1) != "")
                                pw1++;
                            if (SystemInfor((int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE2) != "")
                                pw1++;
                            if (SystemInfor((int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE3) != "")
                                pw1++;
                            if (SystemInfor((int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE4) != "")
                                pw1++;
                            if (SystemInfor((int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE6) != "")
                                pw1++;
                            break;
                    }

                    break;
                case (int)SYSTEMINFOR.CPU_PHASE_LED:
                    switch (index)
                    {
                        case 2:
                            if (SystemInfor((int)SYSTEMINFOR.PWR_MUTLIPHASE_PHASE) != "")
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
                            // Builds the LED label from the phase item's own label, or returns ""
                            // when that item has no label.
                            value = SystemInfor((int)SYSTEMINFOR.PWR_MUTLIPHASE_PHASE) == "" ? ""
                                                : SystemInfor((int)SYSTEMINFOR.PWR_MUTLIPHASE_PHASE)
                                                + " LED";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.PWR_1_LED:
                    switch (index)
                    {
                        case 2:
                            if (SystemInfor((int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE1) != "")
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
                        case 17:
                            value = "1";
                            break;
                        case 18:
                            value = "1";
                            break;
                        default:
                            // Same label rule, based on the first DrMOS phase item.
                            value = SystemInfor((int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE1) == "" ? ""
                                                : SystemInfor((int)SYSTEMINFOR.DRMOS_PWR_MUTLIPHASE_PHASE1)
                                                + " LED";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.PWR_2_PHASE_LED:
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
                case (int)SYSTEMINFOR.PWR_3_PHASE_LED:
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
                case (int)SYSTEMINFOR.PWR_4_PHASE_LED:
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
                case (int)SYSTEMINFOR.PWR_6_PHASE_LED:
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
                case (int)SYSTEMINFOR.PWR_CPU_CTR1:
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
                case (int)SYSTEMINFOR.PWR_CPU_CTR2:
                    break;
                case (int)SYSTEMINFOR.MONITOR_IN_3:
                    break;
                case (int)SYSTEMINFOR.MONITOR_IN_5:
                    break;
                case (int)SYSTEMINFOR.MONITOR_IN_8:
                    value = "1";
                    break;
                case (int)SYSTEMINFOR.MONITOR_IN_7:
                    value = "1";
                    break;
                // CPU_TEMP - 3 labels the id three below CPU_TEMP by numeric offset.
                case (int)SYSTEMINFOR.CPU_TEMP - 3:
                    value = "1";
                    break;
                case (int)SYSTEMINFOR.CPU_TEMP:
                    value = "CPU";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_TEMP1:
                    value = "System";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_TEMP2:
                    value = "";
                    break;
                case (int)SYSTEMINFOR.KILLER_MAC:
                    value = "Killer";
                    break;
                #endregion
            #region New BIOS Flag RS
                case (int)SYSTEMINFOR.MONITOR_IN_6:
                    value = "1";
                    break;
                case (int)SYSTEMINFOR.NEW_BIOS_RS:
                    temp = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // Reports "1" when bit 7 of the value read is set, and "" otherwise.
                    value = (temp >> 7 == 1) ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.NEW_BIOS_FLAG_RS:
                    temp = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Keeps bit 6 only and reports "1" when it is set.
                    temp &= 0x40;
                    value = (temp >> 6 == 1) ? "1" : "";
                    break;
	            #endregion
            }
                                    
            return value;
        }

        public override string GetBIOS(string ItemName, ref bool HasItem)
        {
            // GetBIOS and GetBIOSB pass the shared slTemp list, so the service sees what earlier
            // calls left in it.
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
        public override void SetBIOSC(string ItemName, string DataStr, string Title,
                                        string number = "", string Write = "")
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
        /// Ids for getCMOSFunc and setCMOSFunc, numbered consecutively from the first value.
        /// CPU_MAX_NON_TURBO_RATIO is handled only by setCMOSFunc.
        /// </summary>
        public enum CMOSSERVICES
        {
            CPU_VID = 24700000,
            CPU_FREQUENCY,
            CPU_VTT,
            PLL_OVERVOLTAGE,
            ENABLE_MCH_1166,
            CPU_MAX_NON_TURBO_RATIO
        }
    }
}
