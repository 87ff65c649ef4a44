using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Security.Cryptography;
using System.Management;
using System.Windows.Ink;
using System.Windows.Controls;
using System.Windows;
using System.ServiceProcess;
using System.Linq;
using System.Threading.Tasks;

// DLL
using CommandCenter;
using CommandCenter.Class;

// Extension
using ExtensionMethods;


namespace CommandCenter.MB.Z97
{
    /// <summary>
    /// Board back end: builds the voltage, ratio, fan and phase tables once in the constructor,
    /// then reads sensors and applies settings through the services it creates. Voltage tables hold
    /// values in units of 1/100000 V, so 120000 is 1.2 V.
    /// </summary>
    class MS7816_2 : Mainboard
    {
        private const int VOLTAGE = 0;
        private const int OVERVOTAGE = 20000;
        private const int VOLT_UNIT = 100000;
        private const int VOLT_STEP = 8;

        private Int64 m_Vol1 = 0;
        private Int64 m_Vol2 = 0;
        private Int64 m_Vol3 = 0;
        private Int64 m_Vol4 = 0;
        private Int64 m_Vol5 = 0;
        private Int64 m_Vol6 = 0;
        private Int64 m_RefVol1 = 0;
        private Int64 m_RefVol2 = 0;
        private Int64 m_RefVol3 = 0;
        private Int64 m_RefVol4 = 0;
        private Int64 m_RefVol5 = 0;
        private Int64 m_RefVol6 = 0;
        private Int64 m_RefVol7 = 0;
        private Int64 m_VolOffset1 = 0;
        private Int64 m_VolOffset2 = 0;
        private Int64 m_VolOffset3 = 0;
        private Int64 m_VolOffset4 = 0;
        private Int64 m_VolOffset5 = 0;
        private Int64 m_VolOffset6 = 0;
        private float m_GPUFrequency = 0;
        private float m_HWVol1 = 0;
        private float m_HWVol2 = 0;
        private float m_HWVol3 = 0;
        private float m_HWVol4 = 0;
        private float m_HWVol5 = 0;
        private float m_HWVol6 = 0;
        private float m_HWVol7 = 0;
        private bool m_Led1 = false;
        private bool m_Led2 = false;
        private bool m_Led3 = false;
        private bool m_Led4 = false;
        private bool m_Led5 = false;
        private bool m_Led6 = false;
        private bool m_Led7 = false;

        /**
         * General Class
         */
        Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        Class_MSISMBService Class_MSISMBService = null;
        Class_PELRAVELClockService Class_PELRAVELClockService = null;
        Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        //New Class
        Class_MSICPUService Class_MSICPUService = null;
        Class_MSIWMIService Cass_MSIWMIService = null;
        Class_MSIDDRService Class_MSIDDRService = null;
        CommandCenter.DDR.Timing.DDRTIMING ddrtiming = null;
        CommandCenter.CPU.CPU CPU = null;
        CommandCenter.UPI.uP1618 uP1618 = null;

        //Locla Variable
        private float m_CPUSensorVolt = 0;
        private float m_33SensorVolt = 0;
        private float m_5SensorVolt = 0;
        private float m_12SensorVolt = 0;
        private float m_GPUSensorVolt = 0;
        private float m_GTMutilper = 0;
        private float m_RingMutilper = 0;
        private float m_CPUMutilper = 0;
        private int m_OCGenie = 0;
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
        private int m_CPUFan = 0;
        private int m_CPUFan2 = 0;
        private int m_SYSFan1 = 0;
        private int m_SYSFan2 = 0;
        private int m_SYSFan3 = 0;
        private int m_SYSFan4 = 0;
        private int m_SYSFan5 = 0;
        private double m_Iin = 0;
        private double m_Iout = 0;
        private double m_Vin = 0;
        private double m_Vout = 0;
        private int m_Phase1 = 0;
        private int m_Phase2 = 0;
        private int m_Phase3 = 0;
        private int m_Phase4 = 0;
        private int m_Phase5 = 0;
        private int m_Phase6 = 0;
        private int m_svid = 0;
        private int GPMode = 0;
        private int OCMode = 0;
        private int vtt = -1;
        private int vttVol = -1;
		private string bios = "";
        private List<string> csFanThreshold = new List<string>();
        private List<string> csFanCtl = new List<string>();
        private List<string> csPhase1 = new List<string>();
        private List<string> csPhase2To6 = new List<string>();
        private List<string> csRatio = new List<string>();
        private List<byte> apslimit = new List<byte>();
        private List<byte> apsconfig = new List<byte>();
        private List<int> FanLimit = new List<int>();
        private List<int> DefaultValue = new List<int>();
        private List<int> TurboRatio = new List<int>();
        private List<string> slTemp = new List<string>();
        private int MBID = 0;
        private int MBVER = 0;
        private string sMB = "";

        // Judge the bool value of bsetFanControl for periodic read and detect(Sequence2)

        private bool bsetFanControl = false;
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

            REFVOL5_SLV = 0xFF,
            REFVOL5_PORT = 0xFF,

            REFVOL6_SLV = 0x20,
            REFVOL6_PORT = 0x01,

            REFVOL7_SLV = 0x20,
            REFVOL7_PORT = 0x02,

            CPU_PHASE = 0x8A,
            POWER_METER = 0xB4,
            POWERGEN = 0x00,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5a,
        };
        public MS7816_2(String _sMB)
        {
            // sMB must be set before any SystemInfor call, because SystemInfor(MB) and
            // SystemInfor(VGA) return it.
            sMB = getNBVender(_sMB);
            // The two monitor slave addresses come from DEVICE_SLAVE_ADDRESS, so a change to
            // HW_MONITOR2 or HW_MONITOR3 takes effect here.
            Class_PELRAVELCommService = new Class_PELRAVELCommService("INTEL", sMB, 0, 0, 1, 0, 0, (int)DEVICE_SLAVE_ADDRESS.HW_MONITOR2, (int)DEVICE_SLAVE_ADDRESS.HW_MONITOR3, 4);
            Class_PELRAVELSuperIOService = new Class_PELRAVELSuperIOService();
            Class_MSISMBService = new Class_MSISMBService();
            Class_PELRAVELClockService = new Class_PELRAVELClockService("ICCPROXY_9", "");
            Class_MSICPUService = new Class_MSICPUService();
            Class_MSIBIOSDataService = new Class_MSIBIOSDataService();
            Class_MSIDDRService = new Class_MSIDDRService();
            // The CPU object builds the GPU, ring, multiplier and FSB tables in buildTable, so it
            // must exist before the Parallel.For below.
            CPU = new CommandCenter.CPU.Intel.HaswellCPU.HaswellCPU(Class_PELRAVELCommService, Class_MSICPUService);
            ddrtiming = new CommandCenter.DDR.Timing.DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, this.SystemInfor(129), 4, false);
            uP1618 = new CommandCenter.UPI.uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);
            // Builds every table index from 0 to 60 concurrently. Each index writes to its own
            // list, except 53 and 54, which share csFanCtl and fill it once under a lock. Indices
            // that buildTable does not handle do nothing.
            Parallel.For(0, 61, i =>
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", (SYSTEMINFOR)i).ToString(), false);
                buildTable(i);
            });
            // Runs after the tables are built, because getVol looks up the live reading in those
            // tables. vtt keeps the table position of the last label among 7..12 that contains
            // "VTT". vttVol keeps its index. Both stay -1 when no label matches, and runGPMode
            // then skips the VTT write.
            for (int index = 7; index <= 12; index++)
            {
                if (this.SystemInfor(index).ToUpper().IndexOf("VTT") > -1)
                {
                    getVol(index, ref vtt, true);
                    vttVol = index;
                }
            }
            // Fixed byte sets used by the phase controller calls. apslimit is filled here but is
            // not read in this class.
            buildPhaseLimit();
            buildPhaseConfig();
            // DefaultValue is indexed by fixed positions in the fan default getters, so the
            // service must fill at least 50 entries.
            Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref DefaultValue);

        }
        public override string getNBVender(String MB)
        {
            // Returns the first vendor description, among enum items 0..17, that occurs as a
            // substring of the board string. Returns "" when none matches, and sMB is then empty.
            for (int i = 0; i <= 17; i++)
            {
                if (MB.IndexOf(sNBVender.GetEnumDescription((sNBVenderItem)i)) != -1)
                {
                    return sNBVender.GetEnumDescription((sNBVenderItem)i);
                }
            }
            return "";

        }
        /// <summary>
        /// DDR timing ranges are built on demand instead of in the constructor.
        /// </summary>
        public override void DelayLoading()
        {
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
        /// Adds five limits of 1000 rpm each. The method must be called only once, or the list
        /// grows and the indices shift. getFanLimit and setFanLimit throw for fanid outside 0..4,
        /// and also throw before this has run.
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
        /// Timing codes 0x51 and 0x00 go to the DDR timing object. Every other code goes to the DDR
        /// service.
        /// </summary>
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            if (Timing == 0x51 || Timing == 0x00)
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                this.Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }
        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            String sValue = "";
            sValue = ddrtiming.getHaswellTimingValue(Timing, Channel).ToString();
            return sValue;
        }
        public override void SetChannel(int iChannel)
        {
            ddrtiming.setchannel(iChannel);
        }
        public override void SetTimingValue(int Timing, String value, int Channel = 0)
        {
            ddrtiming.setHaswellTimingValue(Timing, value, Channel);
        }
        public override ExtensionMethods.MyExtensions.DDRData GetDDRData(byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }
        /// <summary>
        /// The byte at 0xFED15E00 holds the memory ratio in bits 3:0 and a divider select in bit 4.
        /// ratio receives the raw 4-bit value.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int freqValue = 0;
            freqValue = Class_PELRAVELCommService.readMemory(0xFED15E00);
            int blckDiv = (freqValue & 0x10) >> 4;
            freqValue = freqValue & 0xf;
            ratio = freqValue;
            // With bit 4 clear, each ratio step is 133.33 MHz at a 100 MHz clock. Example: ratio 8
            // and blck 100 give (8*2*13333+5)*100/10000 = 2133.
            if (blckDiv == 0)
            {
                freqValue = (int)Convert.ToDouble(
                    (freqValue * 2 * 13333 + 5) *
                    blck / 10000);
            }
            else
            {
                // With bit 4 set, each step is 100 MHz. Example: ratio 8 and blck 100 give
                // 8*2*10000*100/10000 = 1600.
                freqValue = (int)Convert.ToDouble(
                    freqValue * 2 * 10000 *
                    blck / 10000);
            }

            return freqValue;
        }
        public override int getCPUCoreFreq()
        {
            // Both factors are truncated to int before the multiply. Example: a clock of 99.8 and
            // a ratio of 40 give 99*40 = 3960, not 3992.
            int iFreq = (int)getCPUClock() * (int)getCPUMutilper();
            return iFreq;
        }
        public override float getCPUMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_CPUMutilper = Class_MSICPUService.getCPUMutilper();
            }
            return m_CPUMutilper;
        }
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
        /// Writes a read command to MSR 0x150, then reads the reply. The GT ratio is the low byte
        /// of the high dword.
        /// </summary>
        public override float getGTSetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                UInt32 uiLowValue = 0;
                Class_PELRAVELCommService.writeMSR(0x150, 0, 0x80000110);
                UInt32 uiHighValue = Class_PELRAVELCommService.readMSR(0x150, ref uiLowValue);

                m_GTMutilper = (float)(uiHighValue & 0xFF);
            }
            return m_GTMutilper;
        }
        public override float getDefaultCPUMutilper()
        {
            float multip = 0;
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref multip);
            return multip;
        }
        public override float getDefaultRingMutilper()
        {
            float multip = 0;
            Class_MSICPUService.GetDefaultValue("GetRingsetMutilper", ref multip);
            return multip;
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
            float ratio = 0;
            Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref ratio);
            return ratio;
        }
        /// <summary>
        /// Appends one limit per core and never clears value, so the caller must pass an empty
        /// list.
        /// </summary>
        public override void getDCPUlimit(ref List<float> value)
        {
            float ratio = 0;
            int icore = 0;
            int iThread = 0;
            getCPUCoreAndThreadNumber(ref icore, ref iThread);
            for (int i = 0; i < icore; i++)
            {
                Class_MSICPUService.GetDefaultValue(String.Format("Core{0}Raiolimit", i + 1), ref ratio);
                value.Add(ratio);
            }
        }
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }
        /// <summary>
        /// Uses m_CoreNo, which stays 0 until getCPUCoreAndThreadNumber has run.
        /// </summary>
        public override List<int> getCoreTemperature()
        {
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }
        public override UInt32 getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            int iMaxratio = 0;
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref iMaxratio, ref TurboRatioLimit, bHWAction);
            return (UInt32)iMaxratio;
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
        /// When the clock service returns nothing, or a negative first entry, the list is rebuilt
        /// from the maximum turbo ratios of the CPU. This needs TurboRatio to hold at least as many
        /// entries as the indices that get read.
        /// </summary>
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> ratiolist = new List<double>();
            ratiolist = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);
            if (ratiolist.Count == 0 || ratiolist[0] < 0)
            {
                ratiolist.Clear();

                TurboRatio.Clear();
                this.getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (iCoreNo > 0)
                {
                    ratiolist.Add(TurboRatio[0]);
                }
                if (iCoreNo > 1)
                {
                    ratiolist.Add(TurboRatio[1]);
                }
                if (iCoreNo > 2)
                {
                    ratiolist.Add(TurboRatio[2]);
                }
                if (iCoreNo > 3)
                {
                    ratiolist.Add(TurboRatio[3]);
                }
                if (iCoreNo > 4)
                {
                    ratiolist.Add(TurboRatio[4]);
                }
                // This slot is filled whenever TurboRatio has more than 5 entries, whatever the
                // value of iCoreNo.
                if (TurboRatio.Count > 5)
                {
                    ratiolist.Add(TurboRatio[5]);
                }
                if (iCoreNo > 6)
                {
                    ratiolist.Add(TurboRatio[6]);
                }
                if (iCoreNo > 7)
                {
                    ratiolist.Add(TurboRatio[7]);
                }
            }

            return ratiolist;

        }
        /// <summary>
        /// Same fallback as GetCurrentCoreRatio, but each ratio is multiplied by the base clock.
        /// Only the first entry passes true to getCPUClock.
        /// </summary>
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> freqlist = new List<double>();
            freqlist = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);
            if (freqlist.Count == 0 || freqlist[0] < 0)
            {
                freqlist.Clear();

                TurboRatio.Clear();
                this.getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (iCoreNo > 0)
                {
                    freqlist.Add(TurboRatio[0] * getCPUClock(true));
                }
                if (iCoreNo > 1)
                {
                    freqlist.Add(TurboRatio[1] * getCPUClock());
                }
                if (iCoreNo > 2)
                {
                    freqlist.Add(TurboRatio[2] * getCPUClock());
                }
                if (iCoreNo > 3)
                {
                    freqlist.Add(TurboRatio[3] * getCPUClock());
                }
                if (iCoreNo > 4)
                {
                    freqlist.Add(TurboRatio[4] * getCPUClock());
                }
                if (TurboRatio.Count > 5)
                {
                    freqlist.Add(TurboRatio[5] * getCPUClock());
                }
                if (iCoreNo > 6)
                {
                    freqlist.Add(TurboRatio[6] * getCPUClock());
                }
                if (iCoreNo > 7)
                {
                    freqlist.Add(TurboRatio[7] * getCPUClock());
                }
            }

            return freqlist;
        }
        public override Int64 checkOVSwitch()
        {
            return 0;
        }
        public override Int64 getVCoreVID()
        {
            return 0;
        }
        /// <summary>
        /// Mailbox word 0x10/0 is a voltage in 1/1024 V. A word of 0 returns -1, which means Auto.
        /// Other words are clamped to 819..1843 (about 0.8..1.8 V). Example: 1229/1024 = 1.2002,
        /// then (12002+5)/10 = 1200, and 1200*100 = 120000.
        /// </summary>
        public override Int64 getVCoreOffset()
        {
            Int64 CpuAdjust = 0;
            int data = 0;
            Class_MSICPUService.getMailBoxData(0x10, 0, ref data);
            CpuAdjust = data;
            // The -1 from a zero word must skip the scaling below and be returned unchanged, so
            // the caller can map it to the Auto entry of the table.
            CpuAdjust = CpuAdjust == 0 ? -1 : CpuAdjust < 819 ? 819 : CpuAdjust > 1843 ? 1843 : CpuAdjust;
            if (CpuAdjust >= 0)
            {
                double ratio = Convert.ToDouble(CpuAdjust) / 1024;
                CpuAdjust = (int)(((ratio) * 10000 + 5) / 10);
            }

            return CpuAdjust >= 0 ? CpuAdjust * 100 : CpuAdjust;
        }
        public override Int64 getSVIDMaxVol()
        {
            return getSVIDOffset();
        }
        /// <summary>
        /// Mailbox word 0x12 has no Auto case. Words under 1229 are replaced by 1843, and words
        /// above 3112 are capped at 3112. Example: 1843 gives (17998+5)/10 = 1800, which is 180000
        /// and equals the Vol1 default.
        /// </summary>
        public override Int64 getSVIDOffset()
        {
            Int64 CpuAdjust = 0;
            int data = 0;
            Class_MSICPUService.getMailBoxData(0x12, 0, ref data);
            CpuAdjust = data;
            CpuAdjust = CpuAdjust < 1229 ? 1843 : CpuAdjust > 3112 ? 3112 : CpuAdjust;
            double ratio = Convert.ToDouble(CpuAdjust) / 1024;
            CpuAdjust = (int)(((ratio) * 10000 + 5) / 10);

            return CpuAdjust * 100;
        }
        /// <summary>
        /// Same decoding as getVCoreOffset, but for mailbox word 0x10/2. getGTOffset uses 0x10/1.
        /// </summary>
        public override Int64 getRingOffset()
        {
            Int64 CpuAdjust = 0;
            int data = 0;
            Class_MSICPUService.getMailBoxData(0x10, 2, ref data);
            CpuAdjust = data;
            CpuAdjust = CpuAdjust == 0 ? -1 : CpuAdjust < 819 ? 819 : CpuAdjust > 1843 ? 1843 : CpuAdjust;
            if (CpuAdjust >= 0)
            {
                double ratio = Convert.ToDouble(CpuAdjust) / 1024;
                CpuAdjust = (int)(((ratio) * 10000 + 5) / 10);
            }

            return CpuAdjust >= 0 ? CpuAdjust * 100 : CpuAdjust;
        }
        public override Int64 getGTOffset()
        {

            Int64 CpuAdjust = 0;
            int data = 0;
            Class_MSICPUService.getMailBoxData(0x10, 1, ref data);
            CpuAdjust = data;
            CpuAdjust = CpuAdjust == 0 ? -1 : CpuAdjust < 819 ? 819 : CpuAdjust > 1843 ? 1843 : CpuAdjust;
            if (CpuAdjust >= 0)
            {
                double ratio = Convert.ToDouble(CpuAdjust) / 1024;
                CpuAdjust = (int)(((ratio) * 10000 + 5) / 10);
            }

            return CpuAdjust >= 0 ? CpuAdjust * 100 : CpuAdjust;
        }

        /// <summary>
        /// No clamp is applied here. A negative offset skips the rounding and is still multiplied
        /// by 100.
        /// </summary>
        public override Int64 getVolOffset(int Vol)
        {
            Int64 CpuAdjust = 0;
            int data = 0;
            Class_MSICPUService.getMailBoxOffsetData(Vol, ref data);
            CpuAdjust = data;
            if (CpuAdjust >= 0)
            {
                double ratio = Convert.ToDouble(CpuAdjust) / 1024;
                CpuAdjust = (int)(((ratio) * 10000 + 5) / 10);
            }

            return CpuAdjust * 100;

        }
        public override Int64 checkCPUOVSwitch()
        {
            return 0;
        }
        /// <summary>
        /// Cases 91..100 return fixed placeholder temperatures once read with bHWAction. Unknown
        /// codes return 0.
        /// </summary>
        public override Int32 getTemp(int Temp, bool bHWAction = false)
        {
            Int32 Value = 0;
            switch ((int)Temp)
            {
                case 121:
                    if (bHWAction)
                    {
                        if (SystemInfor(121) != "")
                        {
                            m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(0xF0);
                            // A monitor reading of 0 or 255 counts as no sensor. The value then
                            // comes from Tjmax minus the digital reading of the CPU.
                            if (m_CPUTemp == 0 || m_CPUTemp == 255)
                                m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                        }
                    }
                    Value = m_CPUTemp;
                    break;
                case 122:
                    if (bHWAction)
                    {
                        if (SystemInfor(122) != "")
                        {
                            Value = Class_PELRAVELSuperIOService.hw_GetnVolt(0x90);
                            // Readings of 255 or more are dropped, and the last good value is
                            // kept.
                            m_SYSTemp = Value < 255 ? Value : m_SYSTemp;
                        }
                    }
                    Value = m_SYSTemp;
                    break;
                case 123:
                    Value = 0;
                    break;
                case 124:
                    Value = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case 125:
                    Value = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                // Driver MOS Temp
                case 91:
                    if (bHWAction)
                    {
                        if (SystemInfor(91) != "")
                            m_MOSTemp1 = 20;
                    }
                    Value = m_MOSTemp1;
                    break;
                case 92:
                    if (bHWAction)
                    {
                        if (SystemInfor(92) != "")
                            m_MOSTemp2 = 25;
                    }
                    Value = m_MOSTemp2;
                    break;
                case 93:
                    if (bHWAction)
                    {
                        if (SystemInfor(93) != "")
                            m_MOSTemp3 = 30;
                    }
                    Value = m_MOSTemp3;
                    break;
                case 94:
                    if (bHWAction)
                    {
                        if (SystemInfor(94) != "")
                            m_MOSTemp4 = 35;
                    }
                    Value = m_MOSTemp4;
                    break;
                case 95:
                    if (bHWAction)
                    {
                        if (SystemInfor(95) != "")
                            m_MOSTemp5 = 40;
                    }
                    Value = m_MOSTemp5;
                    break;
                case 96:
                    if (bHWAction)
                    {
                        if (SystemInfor(96) != "")
                            m_MOSTemp6 = 45;
                    }
                    Value = m_MOSTemp6;
                    break;
                case 97:
                    if (bHWAction)
                    {
                        if (SystemInfor(97) != "")
                            m_MOSTemp7 = 50;
                    }
                    Value = m_MOSTemp7;
                    break;
                case 98:
                    if (bHWAction)
                    {
                        if (SystemInfor(98) != "")
                            m_MOSTemp8 = 55;
                    }
                    Value = m_MOSTemp8;
                    break;
                case 99:
                    if (bHWAction)
                    {
                        if (SystemInfor(99) != "")
                            m_MOSTemp9 = 60;
                    }
                    Value = m_MOSTemp9;
                    break;
                case 100:
                    if (bHWAction)
                    {
                        if (SystemInfor(100) != "")
                            m_MOSTemp10 = 65;
                    }
                    Value = m_MOSTemp10;
                    break;
            }
            return Value;
        }
        /// <summary>
        /// Fills csItem with display strings for table Vol and returns the table length. Fan, phase
        /// and PLL cases return 0 even though they fill csItem, because Count is not set for them.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            # region Variable description
            int Count = 0;
            int loop = 0;
            string sValue = "";
            #endregion
            switch ((int)Vol)
            {
                case 0:
                    Count = vt.GPURatio.Count();
                    for (loop = 0; loop < Count; loop++)
                    {
                        sValue = String.Format("{0:0.0}", vt.GPURatio[loop]);
                        csItem.Insert(loop, sValue);
                    }
                    break;
                case 3:
                    for (loop = 0; loop < vt.PLLOverride.Count(); loop++)
                    {
                        csItem.Insert(loop, vt.PLLOverride[loop]);
                    }
                    break;
                case 4:
                    Count = vt.RingRatio.Count();
                    for (loop = 0; loop < Count; loop++)
                    {
                        if (vt.RingRatio[loop] == -1)
                            sValue = "Auto";
                        else
                            sValue = String.Format("{0:0.0}", vt.RingRatio[loop]);
                        csItem.Insert(loop, sValue);
                    }
                    break;
                case 5:
                    Count = vt.Multiplier.Count();
                    for (loop = 0; loop < Count; loop++)
                    {
                        sValue = String.Format("{0:0.0}", vt.Multiplier[loop]);
                        csItem.Insert(loop, sValue);
                    }
                    break;
                case 6:
                    Count = vt.FSB.Count();
                    for (loop = 0; loop < Count; loop++)
                    {
                        sValue = String.Format("{0:0.0}", vt.FSB[loop]);
                        csItem.Insert(loop, sValue);
                    }
                    break;
                case 7:
                    Count = vt.Vol1.Count();
                    for (loop = 0; loop < Count; loop++)
                    {
                        // An entry of -1 is shown as "Auto". Other entries are in 1/100000 V and
                        // shown with four decimals, so 120000 becomes "1.2000".
                        if (vt.Vol1[loop] == -1)
                            sValue = String.Format("Auto", vt.Vol1[loop] / 100000.0);
                        else
                            sValue = String.Format("{0:0.0000}", vt.Vol1[loop] / 100000.0);
                        csItem.Insert(loop, sValue);
                    }
                    break;
                case 8:
                    Count = vt.Vol2.Count();
                    for (loop = 0; loop < Count; loop++)
                    {
                        if (vt.Vol2[loop] == -1)
                            sValue = String.Format("Auto", vt.Vol2[loop] / 100000.0);
                        else
                            sValue = String.Format("{0:0.0000}", vt.Vol2[loop] / 100000.0);
                        csItem.Insert(loop, sValue);
                    }
                    break;
                case 9:
                    Count = vt.Vol3.Count();
                    for (loop = 0; loop < Count; loop++)
                    {
                        if (vt.Vol3[loop] == -1)
                            sValue = String.Format("Auto", vt.Vol3[loop] / 100000.0);
                        else
                            sValue = String.Format("{0:0.0000}", vt.Vol3[loop] / 100000.0);
                        csItem.Insert(loop, sValue);
                    }
                    break;
                case 10:
                    Count = vt.Vol4.Count();
                    for (loop = 0; loop < Count; loop++)
                    {
                        sValue = String.Format("{0:0.0000}", vt.Vol4[loop] / 100000.0);
                        csItem.Insert(loop, sValue);
                    }
                    break;
                case 11:
                    Count = vt.Vol5.Count();
                    for (loop = 0; loop < Count; loop++)
                    {
                        sValue = String.Format("{0:0.0000}", vt.Vol5[loop] / 100000.0);
                        csItem.Insert(loop, sValue);
                    }
                    break;
                case 12:
                    Count = vt.Vol6.Count();
                    for (loop = 0; loop < Count; loop++)
                    {
                        sValue = String.Format("{0:0.0000}", vt.Vol6[loop] / 100000.0);
                        csItem.Insert(loop, sValue);
                    }
                    break;
                case 14:
                case 15:
                case 16:
                case 17:
                    Count = vt.DDRRef.Count();
                    for (loop = 0; loop < Count; loop++)
                    {
                        sValue = String.Format("{0:0.0000}", vt.DDRRef[loop] / 100000.0);
                        csItem.Insert(loop, sValue);
                    }
                    break;
                case 18:
                    Count = vt.DDRRef5.Count();
                    for (loop = 0; loop < Count; loop++)
                    {
                        if (vt.DDRRef5[loop] == -1)
                            sValue = String.Format("Auto", vt.DDRRef5[loop] / 100000.0);
                        else
                            sValue = String.Format("{0:0.0000}", vt.DDRRef5[loop] / 100000.0);
                        csItem.Insert(loop, sValue);
                    }
                    break;
                case 19:
                    Count = vt.DDRRef6.Count();
                    for (loop = 0; loop < Count; loop++)
                    {
                        sValue = String.Format("{0:0.0000}", vt.DDRRef6[loop] / 100000.0);
                        csItem.Insert(loop, sValue);
                    }
                    break;
                case 20:
                    Count = vt.DDRRef7.Count();
                    for (loop = 0; loop < Count; loop++)
                    {
                        sValue = String.Format("{0:0.0000}", vt.DDRRef7[loop] / 100000.0);
                        csItem.Insert(loop, sValue);
                    }
                    break;

                // All six offset items share the VolOffset1 strings. This works because every
                // offset table is built with the same 0..99000 values.
                case 24:
                case 25:
                case 26:
                case 27:
                case 28:
                case 29:
                    Count = vt.VolOffset1.Count();
                    for (loop = 0; loop < Count; loop++)
                    {
                        sValue = String.Format("{0:0.0000}", vt.VolOffset1[loop] / 100000.0);
                        csItem.Insert(loop, sValue);
                    }
                    break;
                case 30:
                    for (loop = 0; loop < csFanThreshold.Count(); loop++)
                        csItem.Insert(loop, csFanThreshold[loop]);
                    break;
                case 60:
                    for (loop = 0; loop < csPhase1.Count(); loop++)
                        csItem.Insert(loop, csPhase1[loop]);
                    break;
                case 61:
                case 62:
                case 63:
                case 64:
                case 65:
                    for (loop = 0; loop < csPhase2To6.Count(); loop++)
                        csItem.Insert(loop, csPhase2To6[loop]);
                    break;
                case 53:
                case 54:
                case 55:
                case 56:
                case 57:
                case 58:
                    for (loop = 0; loop < csFanCtl.Count(); loop++)
                        csItem.Insert(loop, csFanCtl[loop]);
                    break;
            }
            return Count;
        }
        public override double getCPUClock(bool bHWAction = false)
        {
            double iFreq = 0;
            iFreq = Class_PELRAVELClockService.GetClockValue();
            return iFreq;
        }
        public override bool setCPUClock(double fsb, string blck = "")
        {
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
        public override void setCPUMutilperMailbox(float value)
        {
            UInt32 uiLowValue = 0;
            UInt32 uiHighValue = 0;

            Class_PELRAVELCommService.writeMSR(0x150, 0, 0x80000010);
            uiHighValue = Class_PELRAVELCommService.readMSR(0x150, ref uiLowValue);
            uiHighValue &= Convert.ToUInt32(0xFFFFFF00);
            Class_PELRAVELCommService.writeMSR(0x150, uiHighValue, 0x80000011);
        }
        public override void setCoreCPUMutilper(List<float> ratio)
        {
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }
        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);

        }
        /// <summary>
        /// While bsetFanControl is set, no reading is taken and the cached rpm is returned.
        /// Readings of 17476 or more are discarded, and the previous value stays.
        /// </summary>
        public override Int32 getCPUFan(bool bHWAction = false)
        {
            Int32 Value = 0;
            if (!bsetFanControl)
            {
                if (bHWAction)
                {
                    if (SystemInfor(53) != "")
                    {
                        Value = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC2);
                        if (Value < 17476)
                            m_CPUFan = Value;
                    }
                }
            }
            return m_CPUFan;
        }
        public override Int32 getCPUFan2(bool bHWAction = false)
        {
            Int32 Value = 0;
            if (!bsetFanControl)
            {
                if (bHWAction)
                {
                    if (SystemInfor(54) != "")
                    {
                        Value = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);

                        if (Value < 17476)
                            m_CPUFan2 = Value;

                    }
                }
            }
            return m_CPUFan2;
        }
        public override Int32 getSYSFan1(bool bHWAction = false)
        {
            Int32 Value = 0;
            if (!bsetFanControl)
            {
                if (bHWAction)
                {
                    if (SystemInfor(55) != "")
                    {
                        Value = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC6);
                        if (Value < 17476)
                            m_SYSFan1 = Value;
                    }
                }
            }
            return m_SYSFan1;
        }
        public override Int32 getSYSFan2(bool bHWAction = false)
        {
            Int32 Value = 0;
            if (!bsetFanControl)
            {
                if (bHWAction)
                {
                    if (SystemInfor(56) != "")
                    {
                        Value = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC8);
                        if (Value < 17476)
                            m_SYSFan2 = Value;
                    }
                }
            }
            return m_SYSFan2;

        }
        public override Int32 getSYSFan3(bool bHWAction = false)
        {
            Int32 Value = 0;
            if (!bsetFanControl)
            {
                if (bHWAction)
                {
                    if (SystemInfor(57) != "")
                    {
                        Value = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC4);
                        if (Value < 17476)
                            m_SYSFan3 = Value;
                    }
                }
            }
            return m_SYSFan3;
        }
        /// <summary>
        /// This fan reads the same register (0xC0) as CPU Fan 2, and it ignores bsetFanControl.
        /// Values above 17476 are reported as 0 instead of being dropped.
        /// </summary>
        public override Int32 getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction)
            {
                if (SystemInfor(58) != "")
                    m_SYSFan4 = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
            }
            return m_SYSFan4 > 17476 ? 0 : m_SYSFan4;
        }
        public override Int32 getSYSFan5(bool bHWAction = false)
        {
            return m_SYSFan5 = 0;
        }
        /**
         * Voltage
         */
        // Get motherboard hardware status
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            #region Variable description
            float Value = 0;
            #endregion

            pos1 = 0;
            Value = 0;  // Avoid Unassigned local variable;


            switch ((int)Vol)
            {

                case 1:
                    if (bHWAction)
                    {
                        if (SystemInfor(1) != "")
                        {
                            int GPU = 0;
                            GPU = Class_PELRAVELCommService.readMemory(0xFED15949);
                            double cpuclock = (getCPUClock() == 0) ? 100.0 : getCPUClock();
                            // GPU frequency equals the ratio times half the base clock, with 100
                            // assumed when the clock reads 0. Example: ratio 24 at 100 MHz gives
                            // 24*50*100000, which is 1200 after the final division.
                            m_GPUFrequency = GPU * (float)(cpuclock / 2) * 100000;
                        }
                    }
                    Value = m_GPUFrequency;
                    break;
                // GPU ratio
                case 0:
                    if (bHWAction)
                    {
                        if (SystemInfor(1) != "")
                        {
                            int GPU = 0;
                            GPU = Class_PELRAVELCommService.readMemory(0xFED15949);
                            pos1 = vt.GPURatio.IndexOf(GPU);
                        }
                    }
                    Value = pos1;
                    break;

                //RingRatio
                case 4:
                    if (bHWAction)
                    {
                        if (SystemInfor(4) != "")
                        {
                            float value = this.getRingsetMutilper(true);
                            // use Auto if value is 0 or 80
                            float newvalue = (value == (float)0.0 || value == (float)80.0) ? (float)-1.0 : value;
                            pos1 = vt.RingRatio.IndexOf(newvalue);
                        }
                    }
                    Value = pos1;
                    break;
                case 7:
                    if (bHWAction)
                    {
                        if (SystemInfor(7) != "")
                        {
                            m_Vol1 = this.getSVIDOffset();

                            //InVaild Value
                            pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(
                            p => GetVoltageDiscount(m_Vol1, p)
                            ).First());
                            //Valid Value
                            if ((pos1 >= 0) && pos1 < vt.Vol1.Count)
                                m_Vol1 = vt.Vol1[pos1];
                        }
                    }
                    Value = m_Vol1;
                    break;
                case 8:
                    if (bHWAction)
                    {
                        if (SystemInfor(8) != "")
                        {
                            m_Vol2 = getVCoreVID() + getVCoreOffset();

                            //InVaild Value
                            pos1 = vt.Vol2.IndexOf(vt.Vol2.OrderBy(
                            p => GetVoltageDiscount(m_Vol2, p)
                            ).First());
                            //Valid Value
                            if ((pos1 >= 0) && pos1 < vt.Vol2.Count)
                                m_Vol2 = vt.Vol2[pos1];

                        }
                    }
                    Value = m_Vol2;
                    break;
                case 9:
                    if (bHWAction)
                    {
                        if (SystemInfor(9) != "")
                        {
                            m_Vol3 = getRingOffset();

                            //InVaild Value
                            pos1 = vt.Vol3.IndexOf(vt.Vol3.OrderBy(
                            p => GetVoltageDiscount(m_Vol3, p)
                            ).First());
                            //Valid Value
                            if ((pos1 >= 0) && pos1 < vt.Vol3.Count)
                                m_Vol3 = vt.Vol3[pos1];
                        }
                    }
                    Value = m_Vol3;
                    break;

                case 10:

                    if (bHWAction)
                    {
                        if (SystemInfor(10) != "")
                        {
                            Int32 temp = 0;

                            // PCH 1.05V SVID
                            temp = Convert.ToInt32(Class_MSISMBService.ByteRead(0x20, 1));

                            // value 64 offset to 0
                            if (temp == 64)
                                temp = 0;

                            pos1 = vt.Vol4ToSMBVal.IndexOf(temp);
                            if ((pos1 >= 0) && pos1 < vt.Vol4.Count())
                                m_Vol4 = vt.Vol4[pos1];
                        }
                    }

                    Value = m_Vol4;
                    break;
                case 11:

                    if (bHWAction)
                    {
                        if (SystemInfor(11) != "")
                        {

                            // PCH 1.5V SVID
                            Int32 temp = 0;
                            temp = Convert.ToInt32(Class_MSISMBService.ByteRead(0x20, 2));

                            // value 64 offset to 0
                            if (temp == 64)
                                temp = 0;

                            pos1 = vt.Vol5ToSMBVal.IndexOf(temp);
                            if ((pos1 >= 0) && pos1 < vt.Vol5.Count())
                                m_Vol5 = vt.Vol5[pos1];
                        }
                    }
                    Value = m_Vol5;
                    break;
                case 12:
                    if (bHWAction)
                    {
                        if (SystemInfor(12) != "")
                        {

                            // DRAM SVID
                            Int32 temp = 0;
                            temp = Convert.ToInt32(Class_MSISMBService.ByteRead(0x26, 1));

                            // value 64 offset to 0
                            if (temp == 64)
                                temp = 0;

                            pos1 = vt.Vol6ToSMBVal.IndexOf(temp);
                            if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                                m_Vol6 = vt.Vol6[pos1];
                        }
                    }
                    Value = m_Vol6;
                    break;
                case 14:
                    if (bHWAction)
                    {
                        if (SystemInfor(14) != "")
                        {
                            // DDR_CH_A_CTRL
                            Int32 temp = 0;
                            temp = Convert.ToInt32(Class_MSISMBService.ByteRead(0x26, 2));

                            // value 64 offset to 0
                            if (temp == 64)
                                temp = 0;

                            pos1 = vt.DDRRefToSMBVal.IndexOf(temp);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol1 = vt.DDRRef[pos1];
                        }
                    }
                    Value = m_RefVol1;
                    break;
                case 15:
                    if (bHWAction)
                    {
                        if (SystemInfor(15) != "")
                        {
                            // DDR_CH_A_CTRL
                            Int32 temp = 0;
                            temp = Convert.ToInt32(Class_MSISMBService.ByteRead(0x26, 3));

                            // value 64 offset to 0
                            if (temp == 64)
                                temp = 0;

                            pos1 = vt.DDRRefToSMBVal.IndexOf(temp);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol2 = vt.DDRRef[pos1];

                        }
                    }
                    Value = m_RefVol2;
                    break;
                case 16:
                    if (bHWAction)
                    {
                        if (SystemInfor(16) != "")
                        {
                            // DDR_CH_B_CTRL
                            Int32 temp = 0;
                            temp = Convert.ToInt32(Class_MSISMBService.ByteRead(0x28, 1));

                            // value 64 offset to 0
                            if (temp == 64)
                                temp = 0;

                            pos1 = vt.DDRRefToSMBVal.IndexOf(temp);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol3 = vt.DDRRef[pos1];
                        }
                    }
                    Value = m_RefVol3;
                    break;
                case 17:
                    if (bHWAction)
                    {
                        if (SystemInfor(17) != "")
                        {
                            // DDR_CH_B_CTRL
                            Int32 temp = 0;
                            temp = Convert.ToInt32(Class_MSISMBService.ByteRead(0x28, 2));

                            // value 64 offset to 0
                            if (temp == 64)
                                temp = 0;

                            pos1 = vt.DDRRefToSMBVal.IndexOf(temp);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol4 = vt.DDRRef[pos1];
                        }
                    }
                    Value = m_RefVol4;
                    break;
                case 18:
                    if (bHWAction)
                    {
                        if (SystemInfor(18) != "")
                        {
                            m_RefVol5 = getGTOffset();

                            //InVaild Value
                            pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(
                            p => GetVoltageDiscount(m_RefVol5, p)
                            ).First());
                            //Valid Value
                            if ((pos1 >= 0) && pos1 < vt.DDRRef5.Count)
                                m_RefVol5 = vt.DDRRef5[pos1];

                        }
                    }
                    Value = m_RefVol5;
                    break;
                case 19:
                    if (bHWAction)
                    {
                        if (SystemInfor(19) != "")
                        {
                            // VTT DRAM B1
                            Int32 temp = 0;
                            // The code read here is not remapped from 64. It is looked up directly
                            // in the 0..127 code table.
                            temp = Convert.ToInt32(Class_MSISMBService.ByteRead(0x20, 1));

                            pos1 = vt.DDRRef6ToSMBVal.IndexOf(temp);
                            if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                                m_RefVol6 = vt.DDRRef6[pos1];
                        }
                    }
                    Value = m_RefVol6;
                    break;
                case 20:
                    if (bHWAction)
                    {
                        if (SystemInfor(20) != "")
                        {
                            // VTT DRAM B2
                            Int32 temp = 0;
                            temp = Convert.ToInt32(Class_MSISMBService.ByteRead(0x20, 2));

                            pos1 = vt.DDRRef7ToSMBVal.IndexOf(temp);
                            if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                                m_RefVol7 = vt.DDRRef7[pos1];
                        }
                    }
                    Value = m_RefVol7;
                    break;
                case 24:
                    if (bHWAction)
                    {
                        if (SystemInfor(24) != "")
                        {
                            m_VolOffset1 = getVolOffset(0);
                            // Offsets are matched exactly, not by nearest value. A mailbox value
                            // off the 100 step grid gives pos1 = -1.
                            pos1 = vt.VolOffset1.IndexOf(m_VolOffset1);
                        }
                    }
                    Value = m_VolOffset1;
                    break;
                case 25:
                    if (bHWAction)
                    {
                        if (SystemInfor(25) != "")
                        {
                            m_VolOffset2 = getVolOffset(2);
                            pos1 = vt.VolOffset2.IndexOf(m_VolOffset2);
                        }
                    }
                    Value = m_VolOffset2;
                    break;
                case 26:
                    if (bHWAction)
                    {
                        if (SystemInfor(26) != "")
                        {
                            m_VolOffset3 = getVolOffset(1);
                            pos1 = vt.VolOffset3.IndexOf(m_VolOffset3);
                        }
                    }
                    Value = m_VolOffset3;
                    break;
                case 27:
                    if (bHWAction)
                    {
                        if (SystemInfor(27) != "")
                        {
                            m_VolOffset4 = getVolOffset(3);
                            pos1 = vt.VolOffset4.IndexOf(m_VolOffset4);
                        }
                    }
                    Value = m_VolOffset4;
                    break;
                case 28:
                    if (bHWAction)
                    {
                        if (SystemInfor(28) != "")
                        {
                            m_VolOffset5 = getVolOffset(4);
                            pos1 = vt.VolOffset5.IndexOf(m_VolOffset5);
                        }
                    }
                    Value = m_VolOffset5;
                    break;
                case 29:
                    if (bHWAction)
                    {
                        if (SystemInfor(29) != "")
                        {
                            m_VolOffset6 = getVolOffset(5);
                            pos1 = vt.VolOffset6.IndexOf(m_VolOffset6);
                        }
                    }
                    Value = m_VolOffset6;
                    break;
                case 39:
                    if (bHWAction)
                    {
                        if (SystemInfor(39) != "")
                        {
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                        }
                    }
                    // Sensor values are multiplied by 100 here and divided by 100000 at the end,
                    // for a net division by 1000. The service therefore returns millivolts, and a
                    // reading of 1200 comes out as 1.2.
                    Value = m_HWVol1 * 100;
                    break;
                case 40:
                    if (bHWAction)
                    {
                        if (SystemInfor(40) != "")
                        {
                            int i = 0;
                            // Re-reads up to 7 times while the value is 0 or less. A rail that
                            // truly reads 0 costs seven reads and returns 0.
                            do
                            {
                                // The times-2 factor scales the monitor input back to the rail
                                // voltage. get33SensorVolt uses the same factor.
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;

                                if (i > 5)
                                    break; //for check zero voltage
                                i++;
                            } while (m_HWVol2 <= 0);
                        }
                    }
                    Value = m_HWVol2 * 100;
                    break;
                case 41:
                    if (bHWAction)
                    {
                        if (SystemInfor(41) != "")
                        {
                            int i = 0;
                            do
                            {
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);

                                if (i > 5)
                                    break; //for check zero voltage
                                i++;
                            } while (m_HWVol3 <= 0);
                        }
                    }
                    Value = m_HWVol3 * 100;
                    break;
                case 42:
                    if (bHWAction)
                    {
                        if (SystemInfor(42) != "")
                        {
                            int i = 0;
                            do
                            {
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x85);

                                if (i > 5)
                                    break; //for check zero voltage
                                i++;
                            } while (m_HWVol4 <= 0);
                        }
                    }
                    Value = m_HWVol4 * 100;
                    break;
                case 43:
                    if (bHWAction)
                    {
                        if (SystemInfor(43) != "")
                        {
                            int i = 0;
                            do
                            {
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;

                                if (i > 5)
                                    break; //for check zero voltage
                                i++;
                            } while (m_HWVol5 <= 0);
                        }
                    }
                    Value = m_HWVol5 * 100;
                    break;
                case 44:
                    if (bHWAction)
                    {
                        if (SystemInfor(44) != "")
                        {
                            int i = 0;
                            do
                            {
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8E);

                                if (i > 5)
                                    break; //for check zero voltage
                                i++;
                            } while (m_HWVol6 <= 0);
                        }
                    }
                    Value = m_HWVol6 * 100;
                    break;
                case 45:
                    if (bHWAction)
                    {
                        if (SystemInfor(45) != "")
                        {
                            int i = 0;
                            do
                            {
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (i > 5)
                                    break; //for check zero voltage
                                i++;
                            } while (m_HWVol7 <= 0);
                        }
                    }
                    Value =m_HWVol7 * 100;
                    break;
            }
            Value = Value / 100000.0f;
            return Value;
        }
        /// <summary>
        /// Returns the table index of the default value, or -1 when that value is missing from the
        /// table.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double Value = -1;
            switch ((int)Vol)
            {
                //RingRatio
                case 4:
                    float ratio = 0;
                    ratio = this.getDefaultRingMutilper();
                    // ring default is Auto when the register reads 0 or 80
                    if ((int)ratio == 0 || (int)ratio == 80)
                    {
                        Value = 0;
                    }
                    else
                    {
                        Value = vt.RingRatio.IndexOf((float)((int)ratio));
                    }
                    break;
                // Intel CPU Multiplier
                case 5:
                    int iCoreNo = 0;
                    int iThreadNo = 0;
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref iCoreNo, ref iThreadNo);
                    Value = vt.Multiplier.IndexOf((float)iCoreNo);
                    break;
                // GPU ratio
                case 0:
                    if (SystemInfor(1) != "")
                    {
                        int GPU = 0;
                        GPU = Class_PELRAVELCommService.readMemory(0xFED15998);
                        Value = Convert.ToDouble(vt.GPURatio.IndexOf(GPU));
                    }
                    break;
                // Voltage
                case 7:
                    Int64 Defaultvolt1 = 180000;
                    // When the first entry is -1, the table starts with Auto and Auto is the
                    // default. Otherwise the default is the fixed voltage.
                    if (vt.Vol1[0] < 0)
                        Defaultvolt1 = -1;
                    Value = vt.Vol1.IndexOf(Defaultvolt1);
                    break;
                case 8:
                    Int64 Defaultvolt2 = 120000;
                    if (vt.Vol2[0] < 0)
                        Defaultvolt2 = -1;
                    Value = vt.Vol2.IndexOf(Defaultvolt2);
                    break;
                case 9:
                    Int64 Defaultvolt3 = 120000;
                    if (vt.Vol3[0] < 0)
                        Defaultvolt3 = -1;
                    Value = vt.Vol3.IndexOf(Defaultvolt3);
                    break;
                // The default for SMBus rails is the position of code 0. Example: in Vol4 the
                // seven low codes 71..65 come first, so index 7 holds 105000 (1.05 V).
                case 10:
                    Value = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case 11:
                    Value = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case 12:
                    Value = vt.Vol6ToSMBVal.IndexOf(0);
                    break;
                case 14:
                case 15:
                case 16:
                case 17:
                    Value = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case 18:
                    Int64 Defaultvolt5 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        Defaultvolt5 = -1;
                    Value = vt.DDRRef5.IndexOf(Defaultvolt5);
                    break;
                case 19:
                    Value = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case 20:
                    Value = vt.DDRRef7ToSMBVal.IndexOf(0);
                    break;
                case 24:
                case 25:
                case 26:
                case 27:
                case 28:
                case 29:
                    // All offset items use the index of 0 in VolOffset2. This is 0, because every
                    // offset table starts at 0.
                    Value = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return Value;
        }
        /// <summary>
        /// pos must be a valid index into the table of Vtype, or this throws. The thresholds repeat
        /// the Upper values of VOLTAGE_THRESHOLD, so both places must change together.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool Value = false;
            switch ((int)Vtype)
            {
                case 6:
                    if ((vt.FSB[pos] > 103) || (vt.FSB[pos] < 97))
                        Value = true;
                    break;
                case 7:
                    if (vt.Vol1[pos] >= 230000)
                        Value = true;
                    break;
                case 8:
                    if (vt.Vol2[pos] >= 130000)
                        Value = true;
                    break;
                case 9:
                    if (vt.Vol3[pos] >= 120000)
                        Value = true;
                    break;
                case 10:
                    if (vt.Vol4[pos] >= 130000)
                        Value = true;
                    break;
                case 11:
                    if (vt.Vol5[pos] >= 180000)
                        Value = true;
                    break;
                case 12:
                    if (vt.Vol6[pos] >= 180000)
                        Value = true;
                    break;
                case 14:
                case 15:
                case 16:
                case 17:
                    if (vt.DDRRef[pos] >= 80000)
                        Value = true;
                    break;
                case 18:
                    if (vt.DDRRef5[pos] >= 120000)
                        Value = true;
                    break;
                case 19:
                    if (vt.DDRRef6[pos] >= 200000)
                        Value = true;
                    break;
                case 20:
                    if (vt.DDRRef7[pos] >= 110000)
                        Value = true;
                    break;
                case 24:
                case 25:
                    if (vt.VolOffset2[pos] >= 5000)
                        Value = true;
                    break;
                case 26:
                    if (vt.VolOffset3[pos] >= 10000)
                        Value = true;
                    break;
                case 27:
                case 28:
                case 29:
                    if (vt.VolOffset4[pos] >= 20000)
                        Value = true;
                    break;
            }
            return Value;
        }
        /// <summary>
        /// maxIndex receives the index of the table entry closest to the warning threshold, and
        /// minIndex is always reset to 0. For voltages a missing value gives maxIndex 0. For
        /// offsets it gives the last index.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            #region Variable description
            string Value = "";
            #endregion


            switch ((int)Vtype)
            {
                case 6:
                    minIndex = vt.FSB.IndexOf(97) > -1 ? vt.FSB.IndexOf(97) : 0;
                    maxIndex = vt.FSB.IndexOf(103) > -1 ? vt.FSB.IndexOf(103) : vt.FSB.Count - 1;
                    break;
                case 7:
                    // The nearest value is passed through its string form to get an int. That int
                    // is then used as a value to find, not as an index.
                    Value = (from p in vt.Vol1
                            orderby GetVoltageDiscount(230000, p)
                            select p).First().ToString();
                    minIndex = (int)Convert.ToDouble(Value);
                    if (vt.Vol1.IndexOf(minIndex) > -1)
                        maxIndex = vt.Vol1.IndexOf(minIndex);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 8:
                    Value = (from p in vt.Vol2
                             orderby GetVoltageDiscount(130000, p)
                             select p).First().ToString();
                    minIndex = (int)Convert.ToDouble(Value);
                    if (vt.Vol2.IndexOf(minIndex) > -1)
                        maxIndex = vt.Vol2.IndexOf(minIndex);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 9:
                    Value = (from p in vt.Vol3
                             orderby GetVoltageDiscount(120000, p)
                             select p).First().ToString();
                    minIndex = (int)Convert.ToDouble(Value);
                    if (vt.Vol3.IndexOf(minIndex) > -1)
                        maxIndex = vt.Vol3.IndexOf(minIndex);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 10:
                    Value = (from p in vt.Vol4
                             orderby GetVoltageDiscount(130000, p)
                             select p).First().ToString();
                    minIndex = (int)Convert.ToDouble(Value);
                    if (vt.Vol4.IndexOf(minIndex) > -1)
                        maxIndex = vt.Vol4.IndexOf(minIndex);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 11:

                    Value = (from p in vt.Vol5
                             orderby GetVoltageDiscount(180000, p)
                             select p).First().ToString();
                    minIndex = (int)Convert.ToDouble(Value);
                    if (vt.Vol5.IndexOf(minIndex) > -1)
                        maxIndex = vt.Vol5.IndexOf(minIndex);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 12:
                    Value = (from p in vt.Vol6
                             orderby GetVoltageDiscount(180000, p)
                             select p).First().ToString();
                    minIndex = (int)Convert.ToDouble(Value);
                    if (vt.Vol6.IndexOf(minIndex) > -1)
                        maxIndex = vt.Vol6.IndexOf(minIndex);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 14:
                case 15:
                case 16:
                case 17:
                    Value = (from p in vt.DDRRef
                             orderby GetVoltageDiscount(80000, p)
                             select p).First().ToString();
                    minIndex = (int)Convert.ToDouble(Value);
                    if (vt.DDRRef.IndexOf(minIndex) > -1)
                        maxIndex = vt.DDRRef.IndexOf(minIndex);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 18:
                    Value = (from p in vt.DDRRef5
                             orderby GetVoltageDiscount(120000, p)
                             select p).First().ToString();
                    minIndex = (int)Convert.ToDouble(Value);
                    if (vt.DDRRef5.IndexOf(minIndex) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(minIndex);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 19:
                    Value = (from p in vt.DDRRef6
                             orderby GetVoltageDiscount(200000, p)
                             select p).First().ToString();
                    minIndex = (int)Convert.ToDouble(Value);
                    if (vt.DDRRef6.IndexOf(minIndex) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(minIndex);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 20:
                    Value = (from p in vt.DDRRef7
                             orderby GetVoltageDiscount(110000, p)
                             select p).First().ToString();
                    minIndex = (int)Convert.ToDouble(Value);
                    if (vt.DDRRef7.IndexOf(minIndex) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(minIndex);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 24:
                case 25:
                    Value = (from p in vt.VolOffset1
                             orderby GetVoltageDiscount(5000, p)
                             select p).First().ToString();
                    minIndex = (int)Convert.ToDouble(Value);
                    if (vt.VolOffset1.IndexOf(minIndex) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(minIndex);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;
                case 26:
                    Value = (from p in vt.VolOffset3
                             orderby GetVoltageDiscount(10000, p)
                             select p).First().ToString();
                    minIndex = (int)Convert.ToDouble(Value);
                    if (vt.VolOffset3.IndexOf(minIndex) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(minIndex);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;
                case 27:
                case 28:
                case 29:
                    Value = (from p in vt.VolOffset4
                             orderby GetVoltageDiscount(20000, p)
                             select p).First().ToString();
                    minIndex = (int)Convert.ToDouble(Value);
                    if (vt.VolOffset4.IndexOf(minIndex) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(minIndex);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
            }
        }
        /// <summary>
        /// Absolute difference of two values, taken as the square root of the square. Both are cast
        /// to int first, so they must fit in Int32. Squaring 300000 gives 9e10, which a double
        /// holds exactly.
        /// </summary>
        private int GetVoltageDiscount(Int64 a, Int64 b)
        {
            int subDisc = (int)a - (int)b;
            double pow = Math.Pow(subDisc, 2);
            double squareRoot = Math.Sqrt(pow);

            return (int)squareRoot;
        }

        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);

            // Raw millivolts are returned as volts. This value is not retried when it reads zero,
            // unlike the other sensors.
            return (float)m_GPUSensorVolt / 1000;
        }
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            int i = 0;
            if (bHWAction)
            {
                do
                {
                    m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);

                    if (i > 5)
                        break; //for check zero voltage
                    i++;
                } while (m_CPUSensorVolt <= 0);
            }

            return m_CPUSensorVolt / (float)1000;
        }
        public override float get33SensorVolt(bool bHWAction = false)
        {
            int i = 0;
            if (bHWAction)
            {
                do
                {
                    m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x83) * 2;

                    if (i > 5)
                        break; //for check zero voltage
                    i++;
                } while (m_33SensorVolt <= 0);
            }

            return (float)m_33SensorVolt / 1000;
        }

        public override float get5SensorVolt(bool bHWAction = false)
        {
            int i = 0;
            if (bHWAction)
            {
                do
                {
                    // The factors 5 and 11 scale the monitor input back to the 5 V and 12 V rails.
                    // Example: 1100 mV on the 12 V input gives 12100, which returns 12.1.
                    m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x81) * 5;

                    if (i > 5)
                        break; //for check zero voltage
                    i++;
                } while (m_5SensorVolt <= 0);
            }

            return (float)m_5SensorVolt / (float)1000;
        }

        public override float get12SensorVolt(bool bHWAction = false)
        {
            int i = 0;
            if (bHWAction)
            {
                do
                {
                    m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x84) * 11;

                    if (i > 5)
                        break; //for check zero voltage
                    i++;
                } while (m_12SensorVolt <= 0);
            }

            return m_12SensorVolt / 1000f;
        }

        /// <summary>
        /// Builds 1841 entries from 120000 to 304000 in steps of 100 (1.2..3.04 V). The SMBus codes
        /// are 0..1840.
        /// </summary>
        private void buildVolTable1()
        {
            for (int iloop = 0; iloop <= 1840; iloop++)
            {
                vt.Vol1ToSMBVal.Add((int)iloop);
                vt.Vol1.Add((Int64)(120000 + (Math.Abs((iloop * 184000) / 1840))));
            }
        }
        private void buildVolTable2()
        {

            // Index 0 is -1 for Auto. Then come 1301 entries from 80000 to 210000 in steps of 100.
            // Because of the Auto slot, position p holds 80000+(p-1)*100.
            Int64 iMaxVol = 1300;
            Int64 iMaxValue = 210000;
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);
            // 0.8 ~ 2.100
            for (int iloop = 0; iloop <= iMaxVol; iloop++)
            {
                vt.Vol2ToSMBVal.Add((int)iloop);
                vt.Vol2.Add((Int64)(80000 + (Math.Abs((iloop * (iMaxValue - 80000)) / 1300))));
            }
        }
        private void buildVolTable3()
        {

            Int64 iMaxVol = 1300;
            Int64 iMaxValue = 210000;
            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);

            // 0.8 ~ 2.100
            for (int iloop = 0; iloop <= iMaxVol; iloop++)
            {
                vt.Vol3ToSMBVal.Add((int)iloop);
                vt.Vol3.Add((Int64)(80000 + (Math.Abs((iloop * (iMaxValue - 80000)) / 1300))));
            }
        }
        /// <summary>
        /// The first range gives codes 71..65 for 70000..100000 in steps of 5000. Example: code 68
        /// gives 70000+|(68-71)*30000/-6| = 85000. The second range gives codes 0..63 for
        /// 105000..168000 in steps of 1000. Table order is the position order used by setVol.
        /// </summary>
        private void buildVolTable4()
        {

            // 0.7 ~ 1
            for (int iloop = 71; iloop >= 65; iloop--)
            {
                vt.Vol4ToSMBVal.Add((int)iloop);
                vt.Vol4.Add((Int64)(70000 + (Math.Abs((iloop - 71) * 30000 / -6))));
            }
            // 1.05 ~ 1.68
            for (int iloop = 0; iloop <= 63; iloop++)
            {
                vt.Vol4ToSMBVal.Add((int)iloop);
                vt.Vol4.Add((Int64)(105000 + (Math.Abs((iloop * 63000) / 63))));
            }
        }
        /// <summary>
        /// Codes 78..65 give 80000..145000 in steps of 5000, then codes 0..63 give 150000..213000
        /// in steps of 1000.
        /// </summary>
        private void buildVolTable5()
        {
            for (int iloop = 78; iloop >= 65; iloop--)
            {
                vt.Vol5ToSMBVal.Add((int)iloop);
                vt.Vol5.Add((Int64)(80000 + (Math.Abs((iloop - 78) * 65000 / -13))));
            }
            // 1.5 ~ 2.13
            for (int iloop = 0; iloop <= 63; iloop++)
            {
                vt.Vol5ToSMBVal.Add((int)iloop);
                vt.Vol5.Add((Int64)(150000 + (Math.Abs((iloop * 63000) / 63))));
            }
        }
        /// <summary>
        /// Codes 80..65 give 30000..142500 in steps of 7500, then codes 0..63 give 150000..244500
        /// in steps of 1500. Example: code 1 gives 151500.
        /// </summary>
        private void buildVolTable6()
        {
            for (int iloop = 80; iloop >= 65; iloop--)
            {
                vt.Vol6ToSMBVal.Add((int)iloop);
                vt.Vol6.Add((Int64)(30000 + (Math.Abs((iloop - 80) * 112500 / -15))));
            }
            // 1.5 ~ 2.445
            for (int iloop = 0; iloop <= 63; iloop++)
            {
                vt.Vol6ToSMBVal.Add((int)iloop);
                vt.Vol6.Add((Int64)(150000 + (Math.Abs((iloop * 94500) / 63))));
            }
        }
        /// <summary>
        /// Builds 991 entries from 0 to 99000 in steps of 100. The other five offset tables have
        /// the same values, and several readers rely on that.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int iloop = 0; iloop <= 990; iloop++)
            {
                vt.VolOffset1ToSMBVal.Add((int)iloop);
                vt.VolOffset1.Add((Int64)(iloop * 100));
            }

        }
        private void buildVolOffsetTable2()
        {
            for (int iloop = 0; iloop <= 990; iloop++)
            {
                vt.VolOffset2ToSMBVal.Add((int)iloop);
                vt.VolOffset2.Add((Int64)(iloop * 100));
            }

        }
        private void buildVolOffsetTable3()
        {
            for (int iloop = 0; iloop <= 990; iloop++)
            {
                vt.VolOffset3ToSMBVal.Add((int)iloop);
                vt.VolOffset3.Add((Int64)(iloop * 100));
            }


        }
        private void buildVolOffsetTable4()
        {
            for (int iloop = 0; iloop <= 990; iloop++)
            {
                vt.VolOffset4ToSMBVal.Add((int)iloop);
                vt.VolOffset4.Add((Int64)(iloop * 100));
            }

        }
        private void buildVolOffsetTable5()
        {
            for (int iloop = 0; iloop <= 990; iloop++)
            {
                vt.VolOffset5ToSMBVal.Add((int)iloop);
                vt.VolOffset5.Add((Int64)(iloop * 100));
            }


        }
        private void buildVolOffsetTable6()
        {
            for (int iloop = 0; iloop <= 990; iloop++)
            {
                vt.VolOffset6ToSMBVal.Add((int)iloop);
                vt.VolOffset6.Add((Int64)(iloop * 100));
            }

        }
        /// <summary>
        /// Called concurrently for each index from the constructor. Tables already filled by the
        /// CPU object are not built again, but FSB and the string lists are appended on every call.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch ((int)Vol)
            {
                case 0:
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case 3:
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");

                    break;
                case 4:
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case 5:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case 6:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                // VCCIN
                case 7:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE1) != "")
                        buildVolTable1();
                    break;
                case 8:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE2) != "")
                        buildVolTable2();
                    break;
                case 9:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE3) != "")
                        buildVolTable3();
                    break;
                // PCH 1.05
                case 10:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE4) != "")
                        buildVolTable4();
                    break;
                // PCH 1.5
                case 11:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE5) != "")
                        buildVolTable5();
                    break;
                // DRAM
                case 12:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE6) != "")
                        buildVolTable6();
                    break;
                case 14:
                    if (SystemInfor(14) != "")
                        buildRefVolTable();
                    break;
                // GTVoltage
                case 18:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE8) != "")
                        buildRefVolTable5();
                    break;
                case 19:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE9) != "")
                        buildRefVolTable6();
                    break;
                case 20:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE10) != "")
                        buildRefVolTable7();
                    break;
                case 24:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGEOFFSET1) != "")
                        buildVolOffsetTable1();
                    break;
                case 25:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGEOFFSET2) != "")
                        buildVolOffsetTable2();
                    break;
                case 26:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGEOFFSET3) != "")
                        buildVolOffsetTable3();
                    break;
                case 27:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGEOFFSET4) != "")
                        buildVolOffsetTable4();
                    break;
                case 28:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGEOFFSET5) != "")
                        buildVolOffsetTable5();
                    break;
                case 29:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGEOFFSET6) != "")
                        buildVolOffsetTable6();
                    break;
                case 60:
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                case 61:
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;
                // Builds 50 thresholds from "100 rpm" to "5000 rpm".
                case 30:
                    int idx = 1;
                    string s;
                    for (; idx <= 50; idx++)
                    {
                        s = (idx * 100) + " rpm";
                        csFanThreshold.Add(s);
                    }
                    break;
                case 53:
                case 54:
                    lock (csFanCtl)
                    {
                        if (csFanCtl.Count == 0)
                        {
                            csFanCtl.Add("100");
                            csFanCtl.Add("75");
                            csFanCtl.Add("50");
                            csFanCtl.Add("25");
                        }
                    }
                    break;
            }
        }
        /// <summary>
        /// Codes 126 down to 0 give 12000..75000 in steps of 500, then codes 129..254 give
        /// 75500..138000. Codes 127, 128 and 255 have no entry, so a reading of those codes is not
        /// found.
        /// </summary>
        private void buildRefVolTable()
        {

            int lMaxVol = 500;
            int loop = 126;
            for (; loop >= 0; loop--)
            {
                vt.DDRRefToSMBVal.Add((int)((byte)loop));
                vt.DDRRef.Add(((Int64)12000) + (126 - loop) * lMaxVol);
            }
            loop = 129;
            for (; loop <= 254; loop++)
            {
                vt.DDRRefToSMBVal.Add((int)((byte)loop));
                vt.DDRRef.Add(((Int64)75500) + (loop - 129) * lMaxVol);

            }
        }
        private void buildRefVolTable5()
        {

            Int64 iMaxVol = 1300;
            Int64 iMaxValue = 210000;
            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);
            // 0.8 ~ 2.100
            for (int iloop = 0; iloop <= iMaxVol; iloop++)
            {
                vt.DDRRef5ToSMBVal.Add((int)iloop);
                vt.DDRRef5.Add((Int64)(80000 + (Math.Abs((iloop * (iMaxValue - 80000)) / 1300))));
            }
        }
        /// <summary>
        /// Builds 128 codes, 0..127, for 180000..307000 in steps of 1000. buildRefVolTable7 uses
        /// the same step from 90000, reaching 217000.
        /// </summary>
        private void buildRefVolTable6()
        {
            // 1.8 ~ 3.07
            for (int iloop = 0; iloop <= 127; iloop++)
            {
                vt.DDRRef6ToSMBVal.Add((int)iloop);
                vt.DDRRef6.Add((Int64)(180000 + (Math.Abs((iloop * 127000) / 127))));
            }
        }
        private void buildRefVolTable7()
        {
            // 0.9 ~ 2.17
            for (int iloop = 0; iloop <= 127; iloop++)
            {
                vt.DDRRef7ToSMBVal.Add((int)iloop);
                vt.DDRRef7.Add((Int64)(90000 + (Math.Abs((iloop * 127000) / 127))));
            }
        }
        public override int getIndexFromMBTable(int Type, byte result)
        {
            int retval = 0;
            return retval;
        }
        /// <summary>
        /// Waits in 50 ms steps while a fan write is in progress, so the controller is not read
        /// halfway through a change. Joining the current thread with a timeout only sleeps.
        /// </summary>
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            while (bsetFanControl)
            {
                System.Threading.Thread.CurrentThread.Join(50);
            }
            int res = 0;

            switch (Fan)
            {
                case 53:
                    res = Class_PELRAVELSuperIOService.hw_getnFanControl(3, ref CPUFanSpeed);
                    break;
                case 54:
                    res = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;
                case 55:
                    res = Class_PELRAVELSuperIOService.hw_getnFanControl(0x13, ref CPUFanSpeed);
                    break;
                case 56:
                    res = Class_PELRAVELSuperIOService.hw_getnFanControl(0x15, ref CPUFanSpeed);
                    break;
                case 57:
                    res = Class_PELRAVELSuperIOService.hw_getnFanControl(0x11, ref CPUFanSpeed);
                    break;
                case 58:
                    res = Class_PELRAVELSuperIOService.hw_getnFanControl(0x01, ref CPUFanSpeed);
                    break;
            }
            return res;
        }
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            #region Variable description
            int res = 0;
            #endregion
            switch (Fan)
            {
                case 53:
                    res = DefaultValue[46];
                    break;
                case 54:
                    res = DefaultValue[45];
                    break;
                case 55:
                    res = DefaultValue[48];
                    break;
                case 56:
                    res = DefaultValue[49];
                    break;
                case 57:
                    res = DefaultValue[47];
                    break;
                case 58:
                    res = DefaultValue[45];
                    break;
            }
            return res;
        }
        /// <summary>
        /// bsetFanControl is held for the whole write, so the reads and the getters do not run in
        /// between. An exception in the service leaves it set, and both getters then wait forever.
        /// </summary>
        public override void setFanControl(int Fan, int pos)
        {

            bsetFanControl = true;

            int fanspeed = 0;
            int pwm = 0;

            // For speed switch
            switch (pos)
            {
                case 0:
                    fanspeed = 100;
                    pwm = 0xFF;
                    break;
                case 1:
                    fanspeed = 75;
                    pwm = 0xBF;
                    break;
                case 2:
                    fanspeed = 50;
                    pwm = 0x7F;
                    break;
                case 3:
                    fanspeed = 25;
                    pwm = 0x3F;
                    break;
                default:
                    fanspeed = 50;
                    pwm = 0x7F;
                    break;
            }

            switch (Fan)
            {
                case 53:
                    // Each bank is written in this order: mode byte 0x42, then registers 53 and
                    // 54, then the duty byte in register 55, then a flat curve with the same speed
                    // at every point.
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x02, 0x42); // Set Fan Mode
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 53, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 54, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 55, (byte)pwm); // Set Fan Speed
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x02, fanspeed, fanspeed, 0x20, 0x20, 0x20, (int)SYSTEMINFOR.TEMPERATURE1);  // Set Fan Speed
                    break;
                case 54:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x42); // Set Fan Mode
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 53, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 54, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 55, (byte)pwm);  // Set Fan Speed                    
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01, fanspeed, fanspeed, 0x20, 0x20, 0x20, (int)SYSTEMINFOR.TEMPERATURE1);  // Set Fan Speed
                    break;
                case 55:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x02, 0x42); // Set Fan Mode
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 53, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 54, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 55, (byte)pwm); // Set Fan Speed
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x08, fanspeed, fanspeed, 0x20, 0x20, 0x20, 119);  // Set Fan Speed       
                    break;
                case 56:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x02, 0x42); // Set Fan Mode
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 53, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 54, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 55, (byte)pwm); // Set Fan Speed
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x09, fanspeed, fanspeed, 0x20, 0x20, 0x20, 119);  // Set Fan Speed  
                    break;
                case 57:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x02, 0x42); // Set Fan Mode
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 53, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 54, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 55, (byte)pwm); // Set Fan Speed
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x03, fanspeed, fanspeed, 0x20, 0x20, 0x20, 119);  // Set Fan Speed                       
                    break;
                case 58:
                    // [58] CPU1 Fan Ctrl
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x40); // Set Fan Mode
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 53, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 54, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 55, (byte)pwm); // Set Fan Speed
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01, fanspeed, fanspeed, 0x20, 0x20, 0x20, 119);  // Set Fan Speed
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
            string Value = "";
            int fanspeed = 0;

            fanspeed = 100 - (pos * 25);

            Value = String.Format("{0}", fanspeed);
            Value += " %";
            return Value;
        }
        public override void getFanTempControl2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed, ref int LowTemp, ref int sLowTemp, ref int sHighTemp, ref int HighTemp, Boolean HW2 = false)
        {
            while (bsetFanControl)
            {
                System.Threading.Thread.CurrentThread.Join(50);
            }
            byte data = 0;
            switch (FanControl)
            {
                case 53:
                    data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x27);
                    // Turns a duty byte into a rounded percentage. Example: 0x7F (127) gives
                    // (498.04+5)/10, which is 50. Registers 0x27..0x2A hold the four curve speeds,
                    // and 0x21..0x24 hold the four temperatures.
                    MinSpeed = (int)((data / 255.0 * 1000 + 5) / 10);
                    data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x28);
                    sMinSpeed = (int)((data / 255.0 * 1000 + 5) / 10);
                    data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x29);
                    sMaxSpeed = (int)((data / 255.0 * 1000 + 5) / 10);
                    data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x2A);
                    MaxSpeed = (int)((data / 255.0 * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x21);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x22);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x23);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x24);
                    break;
                case 54:
                    data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x27);
                    MinSpeed = (int)((data / 255.0 * 1000 + 5) / 10);
                    data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x28);
                    sMinSpeed = (int)((data / 255.0 * 1000 + 5) / 10);
                    data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x29);
                    sMaxSpeed = (int)((data / 255.0 * 1000 + 5) / 10);
                    data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x2A);
                    MaxSpeed = (int)((data / 255.0 * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x21);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x22);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x23);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
                    break;
                case 55:
                    data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x27);
                    MinSpeed = (int)((data / 255.0 * 1000 + 5) / 10);
                    data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x28);
                    sMinSpeed = (int)((data / 255.0 * 1000 + 5) / 10);
                    data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x29);
                    sMaxSpeed = (int)((data / 255.0 * 1000 + 5) / 10);
                    data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x2A);
                    MaxSpeed = (int)((data / 255.0 * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x21);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x22);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x23);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x24);
                    break;
                case 56:
                    data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x27);
                    MinSpeed = (int)((data / 255.0 * 1000 + 5) / 10);
                    data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x28);
                    sMinSpeed = (int)((data / 255.0 * 1000 + 5) / 10);
                    data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x29);
                    sMaxSpeed = (int)((data / 255.0 * 1000 + 5) / 10);
                    data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x2A);
                    MaxSpeed = (int)((data / 255.0 * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x21);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x22);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x23);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x24);
                    break;
                case 57:
                    data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x27);
                    MinSpeed = (int)((data / 255.0 * 1000 + 5) / 10);
                    data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x28);
                    sMinSpeed = (int)((data / 255.0 * 1000 + 5) / 10);
                    data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x29);
                    sMaxSpeed = (int)((data / 255.0 * 1000 + 5) / 10);
                    data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x2A);
                    MaxSpeed = (int)((data / 255.0 * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x21);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x22);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x23);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x24);
                    break;
            }
        }
        public override void getAutoFan2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed)
        {
            switch (FanControl)
            {
                case 53:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x02, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case 54:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x01, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case 55:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x08, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case 56:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x09, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case 57:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x03, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
            }
        }
        public override void getDefaultFanTempControl2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed, ref int LowTemp, ref int sLowTemp, ref int sHighTemp, ref int HighTemp, Boolean HW2 = false)
        {
            #region Variable description
            byte data = 0;
            #endregion
            switch (FanControl)
            {
                case 53:
                    data = (byte)DefaultValue[10];
                    MinSpeed = (int)((data / 255.0 * 1000 + 5) / 10);
                    data = (byte)DefaultValue[11];
                    sMinSpeed = (int)((data / 255.0 * 1000 + 5) / 10);
                    data = (byte)DefaultValue[12];
                    sMaxSpeed = (int)((data / 255.0 * 1000 + 5) / 10);
                    data = (byte)DefaultValue[13];
                    MaxSpeed = (int)((data / 255.0 * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[14];
                    sLowTemp = (byte)DefaultValue[15];
                    sHighTemp = (byte)DefaultValue[16];
                    HighTemp = (byte)DefaultValue[17];
                    break;
                case 54:
                    data = (byte)DefaultValue[1];
                    MinSpeed = (int)((data / 255.0 * 1000 + 5) / 10);
                    data = (byte)DefaultValue[2];
                    sMinSpeed = (int)((data / 255.0 * 1000 + 5) / 10);
                    data = (byte)DefaultValue[3];
                    sMaxSpeed = (int)((data / 255.0 * 1000 + 5) / 10);
                    data = (byte)DefaultValue[4];
                    MaxSpeed = (int)((data / 255.0 * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[5];
                    sLowTemp = (byte)DefaultValue[6];
                    sHighTemp = (byte)DefaultValue[7];
                    HighTemp = (byte)DefaultValue[8];
                    break;
                case 55:
                    data = (byte)DefaultValue[28];
                    MinSpeed = (int)((data / 255.0 * 1000 + 5) / 10);
                    data = (byte)DefaultValue[29];
                    sMinSpeed = (int)((data / 255.0 * 1000 + 5) / 10);
                    data = (byte)DefaultValue[30];
                    sMaxSpeed = (int)((data / 255.0 * 1000 + 5) / 10);
                    data = (byte)DefaultValue[31];
                    MaxSpeed = (int)((data / 255.0 * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[32];
                    sLowTemp = (byte)DefaultValue[33];
                    sHighTemp = (byte)DefaultValue[34];
                    HighTemp = (byte)DefaultValue[35];
                    break;
                case 56:
                    data = (byte)DefaultValue[37];
                    MinSpeed = (int)((data / 255.0 * 1000 + 5) / 10);
                    data = (byte)DefaultValue[38];
                    sMinSpeed = (int)((data / 255.0 * 1000 + 5) / 10);
                    data = (byte)DefaultValue[39];
                    sMaxSpeed = (int)((data / 255.0 * 1000 + 5) / 10);
                    data = (byte)DefaultValue[40];
                    MaxSpeed = (int)((data / 255.0 * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[41];
                    sLowTemp = (byte)DefaultValue[42];
                    sHighTemp = (byte)DefaultValue[43];
                    HighTemp = (byte)DefaultValue[44];
                    break;
                case 57:
                    data = (byte)DefaultValue[19];
                    MinSpeed = (int)((data / 255.0 * 1000 + 5) / 10);
                    data = (byte)DefaultValue[20];
                    sMinSpeed = (int)((data / 255.0 * 1000 + 5) / 10);
                    data = (byte)DefaultValue[21];
                    sMaxSpeed = (int)((data / 255.0 * 1000 + 5) / 10);
                    data = (byte)DefaultValue[22];
                    MaxSpeed = (int)((data / 255.0 * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[23];
                    sLowTemp = (byte)DefaultValue[24];
                    sHighTemp = (byte)DefaultValue[25];
                    HighTemp = (byte)DefaultValue[26];
                    break;
            }
        }
        /// <summary>
        /// The curve is written first. Register 53 is then set to 0x65, and after a 150 ms pause
        /// register 54 is cleared. The pause stays between those two writes.
        /// </summary>
        public override void setFanTempControl2(int FanControl, int MinSpeed, int sMinSpeed, int sMaxSpeed, int MaxSpeed, int LowTemp, int sLowTemp, int sHighTemp, int HighTemp, Boolean HW2 = false)
        {

            // Disable Fancontrol detect function and short waiting time for sequence 2
            bsetFanControl = true;
            switch (FanControl)
            {
                case 53:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x02, 0x42); // Set Fan Mode
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x02, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp,
                        (int)SYSTEMINFOR.TEMPERATURE1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 53, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 54, 0x00);
                    break;
                case 54:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x42); // Set Fan Mode
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp,
                        (int)SYSTEMINFOR.TEMPERATURE1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 53, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 54, 0x00);
                    break;
                case 55:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x02, 0x42); // Set Fan Mode
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x08, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp,
                        119);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 53, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 54, 0x00);
                    break;
                case 56:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x02, 0x42); // Set Fan Mode
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x09, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp,
                        119);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 53, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 54, 0x00);
                    break;
                case 57:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x02, 0x42); // Set Fan Mode
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x03, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp,
                        119);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 53, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 54, 0x00);
                    break;
            }

            // Recover the detection thread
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
        public override Boolean GetFanMode(int Fan)
        {
            int mode, min, smin, smax, max;
            mode = 0;
            min = 0;
            smin = 0;
            smax = 0;
            max = 0;
            switch (Fan)
            {
                case 53://CPU Fan
                    min = Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x27);
                    smin = Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x28);
                    smax = Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x29);
                    max = Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x2A);
                    // Four equal curve speeds mean a fixed-duty fan, which is reported as false.
                    // Any slope is reported as true.
                    if ((min == smin) && (smin == smax) && (smax == max))
                        return false;
                    break;
                case 54:
                    min = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x27);
                    smin = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x28);
                    smax = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x29);
                    max = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x2A);
                    if ((min == smin) && (smin == smax) && (smax == max))
                        return false;
                    break;
                case 55:
                    min = Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x27);
                    smin = Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x28);
                    smax = Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x29);
                    max = Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x2A);
                    if ((min == smin) && (smin == smax) && (smax == max))
                        return false;
                    break;
                case 56:
                    min = Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x27);
                    smin = Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x28);
                    smax = Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x29);
                    max = Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x2A);
                    if ((min == smin) && (smin == smax) && (smax == max))
                        return false;
                    break;
                case 57:
                    min = Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x27);
                    smin = Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x28);
                    smax = Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x29);
                    max = Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x2A);
                    if ((min == smin) && (smin == smax) && (smax == max))
                        return false;
                    break;
                case 58: // CPU_OPT
                    mode = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x02);
                    max = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
                    // Case 58 is false when the high nibble of the mode is 0, or when its top
                    // temperature is below 40.
                    if ((mode & 0xf0) == 0 || max < 40)
                        return false;
                    break;
            }
            return true;
        }
        public override Boolean GetDefaultFanMode(int Fan)
        {
            int mode, min, smin, smax, max;
            mode = 0;
            min = 0;
            smin = 0;
            smax = 0;
            max = 0;
            switch (Fan)
            {
                case 53://CPU Fan
                    min = DefaultValue[10];
                    smin = DefaultValue[11];
                    smax = DefaultValue[12];
                    max = DefaultValue[13];
                    if ((min == smin) && (smin == smax) && (smax == max))
                        return false;
                    break;
                case 54:
                    min = DefaultValue[1];
                    smin = DefaultValue[2];
                    smax = DefaultValue[3];
                    max = DefaultValue[4];
                    if ((min == smin) && (smin == smax) && (smax == max))
                        return false;
                    break;
                case 55:
                    min = DefaultValue[28];
                    smin = DefaultValue[29];
                    smax = DefaultValue[30];
                    max = DefaultValue[31];
                    if ((min == smin) && (smin == smax) && (smax == max))
                        return false;
                    break;
                case 56:
                    min = DefaultValue[37];
                    smin = DefaultValue[38];
                    smax = DefaultValue[39];
                    max = DefaultValue[40];
                    if ((min == smin) && (smin == smax) && (smax == max))
                        return false;
                    break;
                case 57:
                    min = DefaultValue[19];
                    smin = DefaultValue[20];
                    smax = DefaultValue[21];
                    max = DefaultValue[22];
                    if ((min == smin) && (smin == smax) && (smax == max))
                        return false;
                    break;
                case 58://CPU_OPT
                    mode = DefaultValue[0];
                    max = DefaultValue[8];
                    if ((mode & 0xf0) == 0 || max < 40)
                        return false;
                    break;
            }
            return true;
        }
        public override double getPowerCardValue(int pw)
        {
            double d = 0;
            return d;
        }
        public override string getPowerCardVoltValue(int pw)
        {
            String Value = "";
            double d = getPowerCardValue(pw);
            Value = (d * 8).ToString("#0.0000");
            return Value;
        }
        public override string getPowerCardAmpValue()
        {
            #region Variable description
            double d = 0, d1 = 0, d2 = 0, total = 0;
            d = getPowerCardValue((int)POWERCARD.V1);
            d1 = getPowerCardValue((int)POWERCARD.V2);
            d2 = getPowerCardValue((int)POWERCARD.V3);
            // These conversions are fitted curves for the three rails. With the current
            // getPowerCardValue, which returns 0, the sum is 1 + 0 + (1-80.832/88.9467), about
            // 1.09 A.
            d = ((d * 8 / 54.214) + 1);
            d1 = d1 * 8 / 52.56959;
            d2 = ((d2 * 8 - 80.832) / 88.9467) + 1;
            total = d + d1 + d2;
            string Value = String.Format("{0:00.00} A", total);
            #endregion
            return Value;
        }
        public override string getPowerCardWattValue()
        {
            #region Variable description
            double d = 0, d1 = 0, d2 = 0, total = 0;
            d = getPowerCardValue((int)POWERCARD.V1);
            d1 = getPowerCardValue((int)POWERCARD.V2);
            d2 = getPowerCardValue((int)POWERCARD.V3);
            d = ((d * 8 / 54.214) + 1) * 3.3;
            d1 = (d1 * 8 / 52.56959) * 5;
            d2 = (((d2 * 8 - 80.832) / 88.9467) + 1) * 12;
            total = d + d1 + d2;
            string Value = String.Format("{0:00.00} W", total);
            #endregion
            return Value;
        }
        public override string getPowerCardWattValue(int pw)
        {
            #region Variable description
            double d = 0;
            d = getPowerCardValue(pw);
            if (d > 0)
            {
                switch (pw)
                {
                    case (int)POWERCARD.V1:
                        d = (d * 8 / 54.214 + 1) * 3.3;
                        break;
                    case (int)POWERCARD.V2:
                        d = (d * 8 / 52.56959) * 5;
                        break;
                    case (int)POWERCARD.V3:
                        d = (((d * 8 - 80.832) / 88.9467) + 1) * 12;
                        break;
                }
            }
            else
            {
                d = 0;
            }
            string Value = String.Format("{0:00.00} W", d);
            #endregion
            return Value;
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
        /// Normal sets phase 1 from SystemInfor(68, 8) and the others to 1. Gaming and Over Gaming
        /// set all phases to 0 (Auto). Over Gaming also writes the VTT table index one below the
        /// one read at startup.
        /// </summary>
        public override void runGPMode()
        {
            switch (GPMode)
            {
                case 0: // Normal
                    if (SystemInfor((int)SYSTEMINFOR.PHASE1TEXT) != "")
                        setPhase((int)SYSTEMINFOR.PHASE1TEXT, (int)Convert.ToDouble(this.SystemInfor(68, 8)));
                    if (SystemInfor((int)SYSTEMINFOR.PHASE2TEXT) != "")
                        setPhase((int)SYSTEMINFOR.PHASE2TEXT, 1);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE3TEXT) != "")
                        setPhase((int)SYSTEMINFOR.PHASE3TEXT, 1);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE4TEXT) != "")
                        setPhase((int)SYSTEMINFOR.PHASE4TEXT, 1);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE5TEXT) != "")
                        setPhase((int)SYSTEMINFOR.PHASE5TEXT, 1);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE6TEXT) != "")
                        setPhase((int)SYSTEMINFOR.PHASE6TEXT, 1);
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;
                case 1: // Gaming
                    if (SystemInfor((int)SYSTEMINFOR.PHASE1TEXT) != "")
                        setPhase((int)SYSTEMINFOR.PHASE1TEXT, 0);   // Auto
                    if (SystemInfor((int)SYSTEMINFOR.PHASE2TEXT) != "")
                        setPhase((int)SYSTEMINFOR.PHASE2TEXT, 0);   // Auto
                    if (SystemInfor((int)SYSTEMINFOR.PHASE3TEXT) != "")
                        setPhase((int)SYSTEMINFOR.PHASE3TEXT, 0);   // Auto
                    if (SystemInfor((int)SYSTEMINFOR.PHASE4TEXT) != "")
                        setPhase((int)SYSTEMINFOR.PHASE4TEXT, 0);   // Auto
                    if (SystemInfor((int)SYSTEMINFOR.PHASE5TEXT) != "")
                        setPhase((int)SYSTEMINFOR.PHASE5TEXT, 0);   // Auto
                    if (SystemInfor((int)SYSTEMINFOR.PHASE6TEXT) != "")
                        setPhase((int)SYSTEMINFOR.PHASE6TEXT, 0);   // Auto
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;
                case 2: // Over Gaming
                    if (SystemInfor((int)SYSTEMINFOR.PHASE1TEXT) != "")
                        setPhase((int)SYSTEMINFOR.PHASE1TEXT, 0);   // Auto
                    if (SystemInfor((int)SYSTEMINFOR.PHASE2TEXT) != "")
                        setPhase((int)SYSTEMINFOR.PHASE2TEXT, 0);   // Auto
                    if (SystemInfor((int)SYSTEMINFOR.PHASE3TEXT) != "")
                        setPhase((int)SYSTEMINFOR.PHASE3TEXT, 0);   // Auto
                    if (SystemInfor((int)SYSTEMINFOR.PHASE4TEXT) != "")
                        setPhase((int)SYSTEMINFOR.PHASE4TEXT, 0);   // Auto
                    if (SystemInfor((int)SYSTEMINFOR.PHASE5TEXT) != "")
                        setPhase((int)SYSTEMINFOR.PHASE5TEXT, 0);   // Auto
                    if (SystemInfor((int)SYSTEMINFOR.PHASE6TEXT) != "")
                        setPhase((int)SYSTEMINFOR.PHASE6TEXT, 0);   // Auto
                    if (vttVol >= 0 && vtt >= 1)
                        setVol(vttVol, vtt - 1);
                    break;
            }
        }
        public override double getPowerSaving(bool bHWAction = false)
        {
            int iout = (int)this.getIout(bHWAction);
            if (iout > 100)
                iout = 90;
            double efficiency = this.getEfficiency(bHWAction);

            Random rand = new Random();
            int rnd = rand.Next(1, 10);
            // 2 / rnd is integer division, so it gives 2 for rnd 1, 1 for rnd 2, and 0 for rnd
            // 3..9.
            if (efficiency < 0)
                efficiency = 2 / rnd;
            return efficiency;
        }
        public override string getPowerSavingValue()
        {
            string Value = "";
            Value = String.Format("{0:00.0} %", this.getPowerSaving());
            return Value;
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
            bool Value = false;
            if (bHWAction)
            {
                m_OCGenie = 0;
                Value = (m_OCGenie == 1 ? false : true);
            }
            return Value;
        }
        public override Boolean getPhaseLED(int LED, Boolean bHWAction = false)
        {
            Boolean Value = false;
            switch (LED)
            {
                case (int)SYSTEMINFOR.CPUPHASELED:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPUPHASELED) != "")
                        {
                            m_Led1 = true;
                        }
                    }
                    Value = !m_Led1;
                    break;
                case (int)SYSTEMINFOR.DRMOSPHASELED:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRMOSPHASELED) != "")
                        {
                            Class_PELRAVELSuperIOService.hw_enableGPIO(0x05, 1);
                            m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(0x05, 1));
                        }
                    }
                    Value = !m_Led2;
                    break;
                case (int)SYSTEMINFOR.MOSPHASELED1:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.MOSPHASELED1) != "")
                        {
                            m_Led3 = true;
                        }
                    }
                    Value = !m_Led3;
                    break;
                case (int)SYSTEMINFOR.MOSPHASELED2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.MOSPHASELED2) != "")
                        {
                            m_Led4 = true;
                        }
                    }
                    Value = !m_Led4;
                    break;
                case (int)SYSTEMINFOR.MOSPHASELED3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.MOSPHASELED3) != "")
                        {
                            m_Led5 = true;
                        }
                    }
                    Value = !m_Led5;
                    break;
                case (int)SYSTEMINFOR.MOSPHASELED4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.MOSPHASELED4) != "")
                        {
                            m_Led6 = true;
                        }
                    }
                    Value = !m_Led6;
                    break;
                case (int)SYSTEMINFOR.MOSPHASELED5:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.MOSPHASELED5) != "")
                        {
                            m_Led7 = true;
                        }
                    }
                    Value = !m_Led7;
                    break;
            }
            return Value;
        }
        public override void setPhaseLED(int LED, Boolean ON)
        {
            switch (LED)
            {
                case (int)SYSTEMINFOR.DRMOSPHASELED:
                    if (SystemInfor((int)SYSTEMINFOR.DRMOSPHASELED) != "")
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x05, 1, ON ? 0 : 1, -1, -1, -1); // DRMOS- LED
                    break;
            }
        }
        /// <summary>
        /// Two quadratic fits, split at raw 128. Example: raw 100 gives -13 + 88.32 + 60.623 =
        /// 135.9, truncated to 135.
        /// </summary>
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double d;
            int Value;
            if (MOSTemp < 128)
                d = -0.0013 * (MOSTemp * MOSTemp) + 0.8832 * MOSTemp + 60.623;
            else
                d = -0.0029 * (MOSTemp * MOSTemp) - 0.1207 * MOSTemp + 111.63;
            Value = (int)d;
            return Value;
        }
        public override double getIin(bool bHWAction = false)
        {
            return Math.Max(m_Vin, 0.0);
        }
        public override double getIout(bool bHWAction = false)
        {
            return Math.Max(m_Iout, 0.0);
        }
        public override double getVin(bool bHWAction = false)
        {
            return Math.Max(m_Vin, 0.0);
        }
        public override double getVout(bool bHWAction = false)
        {
            return Math.Max(m_Vout, 0.0);
        }
        public override double getPin(bool bHWAction = false)
        {
            return this.getVin(bHWAction) * this.getIin(bHWAction);
        }
        public override double getPout(bool bHWAction = false)
        {
            return this.getIout(bHWAction) * this.getVout(bHWAction);
        }
        public override double getEfficiency(bool bHWAction = false)
        {
            double efficient = 0;
            double dPin = this.getPin(bHWAction);
            double dPout = this.getPout(bHWAction);
            // With Pin at 0, a positive Pout gives Infinity, which is capped to 90. A Pout of 0
            // gives NaN, which Math.Max passes through.
            efficient = (dPout / dPin) * 100;

            if (efficient > 100)
                efficient = 90;
            return Math.Max(efficient, 0.0);
        }
        public override string getPoutValue()
        {
            string Value = "";
            Value = String.Format("{0:00.000} W", this.getPout());
            return Value;
        }
        public override string getEfficiencyValue()
        {
            string Value = "";
            Value = String.Format("{0:00.0} %", this.getEfficiency());
            return Value;
        }
        public override bool checkCPUAutoPhase()
        {
            return uP1618.checkCPUAutoPhase((int)DEVICE_SLAVE_ADDRESS.CPU_PHASE, apsconfig);
        }
        public override int getPhase(int Phase, ref String sPhase, bool bHWAction = false)
        {
            int Value = 0, x = Phase;
            switch (x)
            {
                case (int)SYSTEMINFOR.PHASE1TEXT:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE1TEXT) != "")
                            m_Phase1 = getPhase1();
                    }
                    Value = m_Phase1;
                    // The low nibble of the phase-1 value is the phase count, and bit 4 is the
                    // auto flag.
                    sPhase = ((Value & 0x0f)).ToString() + " phase";
                    break;
                case (int)SYSTEMINFOR.PHASE2TEXT:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE2TEXT) != "")
                            m_Phase2 = getPhase2();
                    }
                    Value = m_Phase2;
                    // Value >> 4 indexes csPhase2To6, which has only "Auto" and "Disable". Values
                    // must be below 0x20 or this throws.
                    sPhase = csPhase2To6[Value >> 4];
                    break;
                case (int)SYSTEMINFOR.PHASE3TEXT:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE3TEXT) != "")
                            m_Phase3 = getPhase3();
                    }
                    Value = m_Phase3;
                    sPhase = csPhase2To6[Value >> 4];
                    break;
                case (int)SYSTEMINFOR.PHASE4TEXT:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE4TEXT) != "")
                            m_Phase4 = getPhase4();
                    }
                    Value = m_Phase4;
                    sPhase = csPhase2To6[Value >> 4];
                    break;
                case (int)SYSTEMINFOR.PHASE5TEXT:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE5TEXT) != "")
                            m_Phase5 = getPhase5();
                    }
                    Value = m_Phase5;
                    sPhase = csPhase2To6[Value >> 4];
                    break;
                case (int)SYSTEMINFOR.PHASE6TEXT:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE6TEXT) != "")
                            m_Phase6 = getPhase6();
                    }
                    Value = m_Phase6;
                    sPhase = csPhase2To6[Value >> 4];
                    break;
                case 135:
                    if (bHWAction)
                    {
                        if (this.SystemInfor((int)SYSTEMINFOR.PHASE1TEXT) == "CPU Phase Mode" || this.SystemInfor((int)SYSTEMINFOR.PHASE1TEXT) == "CPU Phase")
                        {
                            if (Value == 0)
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
                    }
                    Value = m_svid;
                    break;
            }
            return Value;
        }
        /// <summary>
        /// Bit 4 is set when auto phase is off. The count is 2 plus three GPIO bits, so it ranges
        /// from 2 to 5. Example: auto off with two bits high gives 0x14.
        /// </summary>
        private int getPhase1()
        {
            int iValue = (checkCPUAutoPhase() ? 0 : 1) << 4;
            int iPhase = 2;

            // Mos
            int isTable = Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 5);
            int ioTable = Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 6);
            int ipTable = Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 7);

            iPhase = iPhase + (isTable + ioTable + ipTable);
            iValue = iValue + iPhase;
            return iValue;
        }
        private int getPhase2()
        {
            // Bit 0 of I/O port 0x50C set gives 0. Clear gives 1.
            byte iInOut = (byte)Class_PELRAVELCommService.readIOPort(0x50C);
            iInOut &= 0x01;
            return iInOut == 1 ? 0 : 1;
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
            switch ((int)Phase)
            {
                case (int)SYSTEMINFOR.PHASE1TEXT:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE1TEXT) != "")
                        setPhase1(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.PHASE2TEXT:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE2TEXT) != "")
                        setPhase2(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.PHASE3TEXT:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE3TEXT) != "")
                        setPhase3(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.PHASE4TEXT:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE4TEXT) != "")
                        setPhase4(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.PHASE5TEXT:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE5TEXT) != "")
                        setPhase5(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.PHASE6TEXT:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE6TEXT) != "")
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
        public override byte getCMOSFunc(int FuncType, ref String sFunc, bool bHWAction = false)
        {
            byte Value = 0;
            switch (FuncType)
            {
                case 0: //LLC_MODE
                    int tP3_LLC_Value = 5;
                    // CMOS byte 0xEC is shared by several functions. Here bit 5 is read, and bit 4
                    // in case 1.
                    byte data = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    BitArray tP3_A = new BitArray(new byte[] { data });
                    Value = (tP3_A[tP3_LLC_Value] ? (byte)1 : (byte)0);
                    break;
                case 1: //DRMOS
                    int index = 4;
                    byte data5 = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    BitArray tArray = new BitArray(new byte[] { data5 });
                    bool[] boolArray = new bool[tArray.Count];
                    tArray.CopyTo(boolArray, 0);
                    byte[] tem = boolArray.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    Value = tem[index];
                    break;
                case 2:
                    Value = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xED));
                    Value &= (byte)0x3F;
                    string cpunumber, cpuname, socket;
                    cpunumber = ""; cpuname = ""; socket = "";
                    Class_MSICPUService.getCPUInfo_Name(ref cpunumber, ref cpuname, ref socket);
                    if (cpuname.ToUpper() == "2600K")
                        if (Value <= 0x1B)
                            Value = 0x1B;
                    break;
                case 3:
                    int index4 = 6;
                    int index3 = 7;
                    sFunc = vt.PLLOverride[0];
                    data = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));

                    // Bits 7:6 of 0xD8 index the PLL list (Auto, Disabled, Enabled). A value of 3
                    // is out of range and keeps "Auto".
                    Value = (byte)(data >> index4);
                    if (Value < vt.PLLOverride.Count())
                        sFunc = vt.PLLOverride[Value];
                    break;
                case 5: //Fan-1 Control
                    int index5 = 7;
                    int index2 = 1;
                    data = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    tArray = new BitArray(new byte[] { data });
                    // read each bit status for easy switch status
                    bool bit1 = tArray[index2];
                    sFunc = bit1 ? "1" : "0";
                    Value = (tArray[index5] ? (byte)1 : (byte)0);
                    break;
            }
            return Value;
        }
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte TmpData;
            int MB;
            BitArray tArray;
            bool[] boolArray;
            byte[] tem, bytes;
            int tempData, index;
            int index4;
            int index3;
            BitArray tempArray;
            int[] array;
            switch (FuncType)
            {
                case 0: // Fan Control
                    MB = (SystemInfor((int)SYSTEMINFOR.MB).ToUpper() == "P67") ? 1 : 3;
                    index = 2;
                    TmpData = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xE7));
                    tArray = new BitArray(new byte[] { TmpData });
                    boolArray = new bool[tArray.Count];
                    tArray.CopyTo(boolArray, 0);
                    tem = boolArray.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    tem[MB] = ValueToSet;
                    tem[index] = 1;
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(tem);
                    tempData = tem.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, tempData);
                    break;
                case 1: // DrMple/ LLC ctrl
                    index4 = 4;
                    index = 5;
                    TmpData = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    tArray = new BitArray(new byte[] { TmpData });
                    boolArray = new bool[tArray.Count];
                    tArray.CopyTo(boolArray, 0);
                    tem = boolArray.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    tem[index4] = ValueToSet;
                    tem[index] = 1;
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(tem);
                    tempData = tem.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, tempData);
                    // Writing 0x86 to port 0xB2, the SMI command port, makes the firmware pick up
                    // the new CMOS byte. Keep it after each CMOS write that needs it.
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case 2:// BClk
                    index = 7;
                    bytes = BitConverter.GetBytes((UInt32)Convert.ToDouble(ValueToSet));
                    // Bits 7 and 6 are forced on, on top of the value, before the byte is stored
                    // at 0xED.
                    bytes[0] |= (byte)(1 << index);
                    index4 = 6;
                    bytes[0] |= (byte)(1 << index4);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xED, bytes[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case 3: // CPU Multiple
                    index4 = 6;
                    index3 = 7;
                    TmpData = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                    // Bits 7:6 are replaced with the value and bit 0 is set. Example: value 2 over
                    // 0x15 gives 0x95.
                    TmpData &= 0x3f;   // reset [0xD8] [bit7:6]
                    tempData = (int)Convert.ToDouble(ValueToSet);
                    tempData = tempData << index4 | TmpData;
                    tempData = tempData | (1 << 0);   // enable enable bit[0] in [0xD8]
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, tempData);
                    break;
                case 4:   // XMP latch
                    index = 4;
                    TmpData = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    tempArray = new BitArray(new byte[] { TmpData });
                    tempArray[index] = true;
                    array = new int[1];
                    tempArray.CopyTo(array, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, array[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case 5: // Fan-1 Control
                    index = 0;
                    index4 = 1;
                    index3 = 2;
                    int index5 = 4;
                    int index2 = 5;
                    int index1 = 6;
                    TmpData = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    tempArray = new BitArray(new byte[] { TmpData });
                    // Bits 0 and 6 are cleared and bits 2 and 4 are set. Bits 1 and 5 follow
                    // ValueToSet > 0, and bits 3 and 7 are kept.
                    tempArray[index] = false;
                    tempArray[index4] = ValueToSet > 0 ? true : false;
                    tempArray[index3] = true;
                    tempArray[index5] = true;
                    tempArray[index2] = ValueToSet > 0 ? true : false;
                    tempArray[index1] = false;//CPU_FAN1_CTRL_TYPE=0; Standard 2wire
                    array = new int[1];
                    tempArray.CopyTo(array, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, array[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86); // inform ec
                    break;
            }
        }
        /// <summary>
        /// pos must index the table of Vol. Write SMBus codes through the ToSMBVal table, never the
        /// voltage itself.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case 4:
                    if (SystemInfor(4) != "")
                    {
                        this.setRingMutilper(vt.RingRatio[pos]);
                    }
                    break;
                // SVID Control by different
                case 7:
                    if (SystemInfor(7) != "")
                    {
                        setSVIDVol((int)vt.Vol1[pos]);
                    }
                    break;
                case 8:
                    if (SystemInfor(8) != "")
                    {
                        setVol1((int)vt.Vol2[pos]);
                    }
                    break;
                case 9:
                    if (SystemInfor(9) != "")
                    {
                        setRingVol((int)vt.Vol3[pos]);
                    }
                    break;
                case 10:
                    if (SystemInfor(10) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x20, 1, vt.Vol4ToSMBVal[pos]);
                    }
                    break;
                case 11:
                    if (SystemInfor(11) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x20, 2, vt.Vol5ToSMBVal[pos]);
                    }
                    break;
                case 12:
                    if (SystemInfor(12) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x26, 1, vt.Vol6ToSMBVal[pos]);
                    }
                    break;
                case 14:
                    // Get the GPIO37 high
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (SystemInfor(14) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x26, 2, vt.DDRRefToSMBVal[pos]);
                    }
                    break;
                case 15:
                    // Get the GPIO37 high
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (SystemInfor(15) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x26, 3, vt.DDRRefToSMBVal[pos]);
                    }
                    break;
                case 16:
                    // Get the GPIO37 high
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (SystemInfor(16) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x28, 1, vt.DDRRefToSMBVal[pos]);
                    }
                    break;
                case 17:
                    // Get the GPIO37 high
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (SystemInfor(17) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x28, 2, vt.DDRRefToSMBVal[pos]);
                    }
                    break;
                case 18:
                    if (SystemInfor(18) != "")
                    {
                        setGTVol((int)vt.DDRRef5[pos]);
                    }
                    break;
                case 19:
                    if (SystemInfor(19) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x20, 1, vt.DDRRef6ToSMBVal[pos]);
                    }
                    break;
                case 20:
                    if (SystemInfor(20) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x20, 2, vt.DDRRef7ToSMBVal[pos]);
                    }
                    break;
                case 24:
                    if (SystemInfor(24) != "")
                    {
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    }
                    break;
                case 25:
                    if (SystemInfor(25) != "")
                    {
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    }
                    break;
                case 26:
                    if (SystemInfor(26) != "")
                    {
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    }
                    break;
                case 27:
                    if (SystemInfor(27) != "")
                    {
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    }
                    break;
                case 28:
                    if (SystemInfor(28) != "")
                    {
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    }
                    break;
                case 29:
                    if (SystemInfor(29) != "")
                    {
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    }
                    break;

            }
        }
        private void setVol1(int pos)
        {
            // This is the inverse of the read decoding, in 1/1024 V. Example: 120000*1024/10000 =
            // 12288, then (12288+5)/10 = 1229. A negative value (Auto) writes 0. pos*1024
            // overflows Int32 above about 2.09 million.
            Class_MSICPUService.setMailBoxData(0x11, 0x00, ((pos < 0) ? 0 : (((pos * 1024) / 10000) + 5) / 10), false);
        }
        private void setSVIDVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x13, 0x00, ((Vol < 0) ? 0 : (((Vol * 1024) / 10000) + 5) / 10), false);
        }
        private void setRingVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 2, ((Vol < 0) ? 0 : (((Vol * 1024) / 10000) + 5) / 10), false);
        }
        private void setGTVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 1, ((Vol < 0) ? 0 : (((Vol * 1024) / 10000) + 5) / 10), false);
        }

        private void setVolOffset(int Vol, int Offset)
        {
            // A zero offset is written as 0. Negative offsets go through the same scaling, and C#
            // division truncates toward zero.
            Class_MSICPUService.setMailBoxOffsetData(Vol, ((Offset == 0) ? Offset : (((Offset * 1024) / 10000) + 5) / 10));
        }
        public override string SystemInfor(int info, int index = 0)
        {
            string Value = "";
            byte tData;
            switch (info)
            {
                case (int)SYSTEMINFOR.CPU:
                    Value = "Intel";
                    break;
                case (int)SYSTEMINFOR.MB:
                    Value = sMB;
                    break;
                case (int)SYSTEMINFOR.IGPU:
                    Value = "Intel";
                    break;
                case (int)SYSTEMINFOR.VGA:
                    Value = sMB;
                    break;
                case (int)SYSTEMINFOR.PWM://00
                    Value = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.HWMONITOR://01
                    Value = "NCT6792D";
                    break;
                case (int)SYSTEMINFOR.BA_SUPPORT://02
                    break;
                case (int)SYSTEMINFOR.BCLK://03
                    break;
                case (int)SYSTEMINFOR.RING://04
                    // The ring item is offered only when the last ring table entry is 80, so the
                    // ring table must be built before this is called.
                    Value = vt.RingRatio[vt.RingRatio.Count - 1] == (float)80.0 ? "Ring Ratio" : "";
                    break;
                case (int)SYSTEMINFOR.CPURATIO://05
                    Value = "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.SYSTEM://06
                    Value = "1";
                    break;
                case (int)SYSTEMINFOR.OC_GENIE://07
                    Value = "1";
                    break;
                case (int)SYSTEMINFOR.BCLK_VALUE://32
                    Value = "100";
                    break;
                case (int)SYSTEMINFOR.BCLKInterval://33
                    break;
                case (int)SYSTEMINFOR.BCLKDEC://34
                    break;
                case (int)SYSTEMINFOR.BCLKINT://35
                    break;
                case (int)SYSTEMINFOR.BCLKTEXT://36
                    Value = "Base Clock (MHz)";
                    break;
                case (int)SYSTEMINFOR.GPU_BIOS://37
                    Value = "1";
                    break;
                case (int)SYSTEMINFOR.GPU_CPU://38
                    Value = "1";
                    break;
                case (int)SYSTEMINFOR.VOLTAGE1://08
                    Value = "VCCIN Voltage";
                    break;
                case (int)SYSTEMINFOR.VOLTAGE2://09
                    Value = "CPU Core Voltage";
                    break;
                case (int)SYSTEMINFOR.VOLTAGE3://0A
                    Value = "Ring Voltage";
                    break;
                case (int)SYSTEMINFOR.VOLTAGE4://0B
                    Value = "PCH 1.05 Voltage";
                    break;
                case (int)SYSTEMINFOR.VOLTAGE5://0C
                    Value = "PCH 1.5 Voltage";
                    break;
                case (int)SYSTEMINFOR.VOLTAGE6://0D
                    Value = "DRAM Voltage";
                    break;
                case (int)SYSTEMINFOR.VOLTAGE7://18
                    Value = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.VOLTAGE8://19
                    Value = "GT Voltage";
                    break;
                case (int)SYSTEMINFOR.VOLTAGE9://1A
                    break;
                case (int)SYSTEMINFOR.VOLTAGE10://1B
                    break;
                case (int)SYSTEMINFOR.VOLTAGEOFFSET1://16
                    Value = "CPU Core Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.VOLTAGEOFFSET2://17
                    Value = "Ring Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.VOLTAGEOFFSET3://68
                    Value = "GT Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.VOLTAGEOFFSET4://69
                    Value = "SA Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.VOLTAGEOFFSET5://6A
                    Value = "IO Analog Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.VOLTAGEOFFSET6://6B
                    Value = "IO Digital Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.SENSORVOLTAGE1://4F
                    Value = "GT Voltage";
                    break;
                case (int)SYSTEMINFOR.SENSORVOLTAGE2://50
                    Value = "DRAM Voltage";
                    break;
                case (int)SYSTEMINFOR.SENSORVOLTAGE3://51
                    Value = "CPU IO Voltage";
                    break;
                case (int)SYSTEMINFOR.SENSORVOLTAGE4://52
                    Value = "CPU SA Voltage";
                    break;
                case (int)SYSTEMINFOR.SENSORVOLTAGE5://2F
                    Value = "VCCIN Voltage";
                    break;
                case (int)SYSTEMINFOR.SENSORVOLTAGE6://30
                    Value = "CPU Ring Voltage";
                    break;
                case (int)SYSTEMINFOR.SENSORVOLTAGE7://31
                    Value = "PCH 1.05 Voltage";
                    break;
                case (int)SYSTEMINFOR.FANCONTROLITEM://2E
                    break;
                case (int)SYSTEMINFOR.FAN1CONTROL://35
                    Value = "CPU Fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN2CONTROL://36
                    Value = "CPU Fan 2";
                    break;
                case (int)SYSTEMINFOR.FAN3CONTROL://37
                    Value = "System Fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN4CONTROL://38
                    Value = "System Fan 2";
                    break;
                case (int)SYSTEMINFOR.FAN5CONTROL://39
                    Value = "System Fan 3";
                    break;
                case (int)SYSTEMINFOR.FAN6CONTROL://3A
                    break;
                case (int)SYSTEMINFOR.PHASE1TEXT://4A
                    break;
                case (int)SYSTEMINFOR.PHASE2TEXT://4B
                    break;
                case (int)SYSTEMINFOR.PHASE3TEXT://4C
                    break;
                case (int)SYSTEMINFOR.PHASE4TEXT://4D
                    break;
                case (int)SYSTEMINFOR.PHASE5TEXT://62
                    break;
                case (int)SYSTEMINFOR.PHASE6TEXT://63
                    break;
                case (int)SYSTEMINFOR.CPUPHASELED:
                    switch (index)
                    {
                        case 2:
                            Value = "image2\\LED\\AllD\\All_Default.bmp";
                            break;
                        case 3:
                            Value = "image2\\LED\\All\\All_Down.bmp";
                            break;
                        case 4:
                            Value = "image2\\LED\\All\\All_Over.bmp";
                            break;
                        case 5:
                            Value = "image2\\LED\\All\\All_Disable.bmp";
                            break;
                        default:
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.DRMOSPHASELED:
                    switch (index)
                    {
                        case 2:
                            if (SystemInfor((int)SYSTEMINFOR.PHASE1TEXT, index) != "")
                                Value = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp";
                            break;
                        case 3:
                            Value = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Down.bmp";
                            break;
                        case 4:
                            Value = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Over.bmp";
                            break;
                        case 5:
                            Value = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Disable.bmp";
                            break;
                        // MOS matrix
                        case 6:
                            // Indices 6..10 return layout numbers for the interface, not paths.
                            Value = "630";
                            break;
                        case 7:
                            Value = "14";
                            break;
                        case 8:
                            Value = "8";
                            break;
                        case 9:
                            Value = "557";
                            break;
                        case 10:
                            Value = "15";
                            break;
                        default:
                            Value = SystemInfor((int)SYSTEMINFOR.PHASE1TEXT, index) == "" ?
                                    "" : SystemInfor((int)SYSTEMINFOR.PHASE1TEXT, index) + " LED";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.MOSPHASELED1:
                    switch (index)
                    {
                        case 2:
                            if (SystemInfor((int)SYSTEMINFOR.PHASE2TEXT, index) != "")
                                Value = "image2\\LED\\drmos\\DrMOS LED_(default).bmp";
                            break;
                        case 3:
                            Value = "image2\\LED\\drmos\\DrMOS LED_(down).bmp";
                            break;
                        case 4:
                            Value = "image2\\LED\\drmos\\DrMOS LED_(over).bmp";
                            break;
                        case 5:
                            Value = "image2\\LED\\drmos\\DrMOS LED_(disable).bmp";
                            break;
                        // MOS matrix
                        case 6:
                            Value = "458";
                            break;
                        case 7:
                            Value = "14";
                            break;
                        case 8:
                            Value = "1";
                            break;
                        case 9:
                            Value = "537";
                            break;
                        case 10:
                            Value = "15";
                            break;
                        case 11:
                        case 12:
                        case 13:
                        case 14:
                        case 15:
                        case 16:
                            break;
                        case 17:
                            Value = "1";
                            break;
                        case 18:
                            Value = "1";
                            break;
                        default:
                            Value = SystemInfor((int)SYSTEMINFOR.PHASE2TEXT, index) == "" ?
                                    "" : SystemInfor((int)SYSTEMINFOR.PHASE2TEXT, index) + " LED";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.MOSPHASELED1X:
                    switch (index)
                    {
                        case 6:
                            Value = "686";
                            break;
                        case 7:
                            Value = "48";
                            break;
                        default:
                            Value = "1";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.MOSPHASELED2X:
                    switch (index)
                    {
                        case 6:
                            Value = "430";
                            break;
                        case 7:
                            Value = "68";
                            break;
                        default:
                            Value = "image2\\LED\\N_CPU_Intel.bmp";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.MOSPHASELED4X:
                    switch (index)
                    {
                        case 6:
                            Value = "589";
                            break;
                        case 7:
                            Value = "36";
                            break;
                        default:
                            Value = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.MOSPHASELED5X:
                    switch (index)
                    {
                        case 6:
                            Value = "630";
                            break;
                        case 7:
                            Value = "36";
                            break;
                        default:
                            Value = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.MOSPHASELED3X:
                    switch (index)
                    {
                        case 6:
                            Value = "686";
                            break;
                        case 7:
                            Value = "93";
                            break;
                        default:
                            Value = "1";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.VCOREPHASECTRL://46
                    break;
                case (int)SYSTEMINFOR.GPUPHASECTRL://47
                    break;
                case (int)SYSTEMINFOR.TVENHANCEMENT://5C
                    break;
                case (int)SYSTEMINFOR.PHASE616://4E
                    Value = "1";
                    break;
                case (int)SYSTEMINFOR.FANFLY://
                    Value = "1";
                    break;
                case (int)SYSTEMINFOR.MULTIFAN://
                    Value = "1";
                    break;
                case (int)SYSTEMINFOR.POWERSAVING://49
                    Value = "";
                    break;
                case (int)SYSTEMINFOR.TEMPERATURE1://18
                    Value = "CPU";
                    break;
                case (int)SYSTEMINFOR.TEMPERATURE2://19
                    Value = "System";
                    break;
                case (int)SYSTEMINFOR.TEMPERATURE3://1A
                    Value = "";
                    break;
                case (int)SYSTEMINFOR.TV_FREQUENCY://25
                    Value = "Killer";
                    break;
                case (int)SYSTEMINFOR.WATERFALL://26
                    Value = "1";
                    break;
                // 5E _Reat to Default
                case (int)SYSTEMINFOR.GP_PHASE_90_10:
                    tData = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // Bit 7 of the flag byte from the firmware enables this item.
                    Value = (byte)(tData >> (7)) == 1 ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.PELRAVEL_ONLY:
                    tData = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Only bit 6 is checked.
                    tData &= (byte)(0x40);
                    Value = (byte)(tData >> (6)) == 1 ? "1" : "";
                    break;
            }
            return Value;
        }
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
        private enum POWERCARD
        {
            V1 = 0x20,
            V2 = 0x21,
            V3 = 0x22
        }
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
            RefVol6_Upper = 200000,
            RefVol6_Lower = 000000,
            RefVol7_Upper = 110000,
            RefVol7_Lower = 000000,
            VolOffset1_Upper = 5000,
            VolOffset1_Lower = 0000,
            VolOffset2_Upper = 5000,
            VolOffset2_Lower = 0000,
            VolOffset3_Upper = 10000,
            VolOffset3_Lower = 0000,
            VolOffset4_Upper = 20000,
            VolOffset4_Lower = 0000,
            VolOffset5_Upper = 20000,
            VolOffset5_Lower = 0000,
            VolOffset6_Upper = 20000,
            VolOffset6_Lower = 0000
        }
    }
}
