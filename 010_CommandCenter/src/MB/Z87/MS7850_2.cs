using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CommandCenter.CPU;
using CommandCenter.DDR.Timing;
using CommandCenter.UPI;
using System.Threading;
using System.Threading.Tasks;

namespace CommandCenter.MB.Z87
{
    class MS7850_2 : Mainboard
    {
        #region private member
        private Class.Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        private Class.Class_MSISMBService Class_MSISMBService = null;
        private Class.Class_PELRAVELClockService Class_PELRAVELClockService = null;
        private Class.Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        private Class.Class_MSICPUService Class_MSICPUService = null;
        private Class.Class_MSIWMIService Cass_MSIWMIService = null;
        private Class.Class_MSIDDRService Class_MSIDDRService = null;

        private CommandCenter.DDR.Timing.DDRTIMING ddrtiming = null;
        private CommandCenter.CPU.CPU CPU = null;
        private CommandCenter.UPI.uP1618 uP1618 = null;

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
            HW_MONITOR3 = 0x5A,
        };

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
        };

        private enum DRMOSTEMP
        { DRMOS1 = 0x11, DRMOS2, DRMOS3, DRMOS4, DRMOS5, DRMOS6, DRMOS7, DRMOS8, DRMOS9, DRMOS10 };

        private enum POWERCARD
        { V1 = 32, V2, V3 };



        private const int VOLTAGE = 0x00;
        private const int OVERVOTAGE = 20000;
        private const int VOLT_UNIT = 100000;
        private const int VOLT_STEP = 8;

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

        private long m_VolOffset1 = 0;
        private long m_VolOffset2 = 0;
        private long m_VolOffset3 = 0;
        private long m_VolOffset4 = 0;
        private long m_VolOffset5 = 0;
        private long m_VolOffset6 = 0;

        private float m_GPUFrequency = 0;

        private float m_HWVol1 = 0;
        private float m_HWVol2 = 0;
        private float m_HWVol3 = 0;
        private float m_HWVol4 = 0;
        private float m_HWVol5 = 0;
        private float m_HWVol6 = 0;
        private float m_HWVol7 = 0;

        private float m_CPUSensorVolt = 0;
        private float m_33SensorVolt = 0;
        private float m_5SensorVolt = 0;
        private float m_12SensorVolt = 0;
        private float m_GPUSensorVolt = 0;
        private float m_GTMutilper = 0;
        private float m_RingMutilper = 0;
        private float m_CPUMutilper = 0;

        private int m_OCGenie = 0;
        private int m_CoreNo;
        private int m_ThreadNo;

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

        private bool m_Led1 = false;
        private bool m_Led2 = false;
        private bool m_Led3 = false;
        private bool m_Led4 = false;
        private bool m_Led5 = false;
        private bool m_Led6 = false;
        private bool m_Led7 = false;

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
        private bool bsetFanControl = false;
        #endregion

        public MS7850_2(string _sMB)
        {
            sMB = _sMB;
            Class_PELRAVELCommService = new CommandCenter.Class.Class_PELRAVELCommService("INTEL", "Z87", 0, 0, 1, 0, 0, 0x5C, 0x5A, 0x04);
            Class_PELRAVELSuperIOService = new Class.Class_PELRAVELSuperIOService();
            Class_MSISMBService = new Class.Class_MSISMBService();
            Class_PELRAVELClockService = new Class.Class_PELRAVELClockService("ICCPROXY_9", "");
            Class_MSICPUService = new Class.Class_MSICPUService();
            Class_MSIBIOSDataService = new Class.Class_MSIBIOSDataService();
            Cass_MSIWMIService = new Class.Class_MSIWMIService();
            Class_MSIDDRService = new Class.Class_MSIDDRService();

            CPU = new CommandCenter.CPU.Intel.HaswellCPU.HaswellCPU(Class_PELRAVELCommService, Class_MSICPUService);
            ddrtiming = new DDR.Timing.DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, SystemInfor((int)INFOR.DDR_MBID), (int)CURRENTBOARD.HASWELL, false);
            uP1618 = new CommandCenter.UPI.uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);

            // Builds the option tables in parallel, one INFOR index per iteration. Each index
            // fills its own list, except FAN1_CONTROL and FAN2_CONTROL, which share csFanCtl and
            // fill it once under a lock. Indices at or above PHASE_DMOS2 are never built here, so
            // their lists stay empty.
            Parallel.For(0, (int)INFOR.PHASE_DMOS2,
                                               i =>
                                               {
                                                   Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((SYSTEMINFOR)i).ToString()));
                                                   buildTable(i);
                                               });

            // Searches the voltage items 7 to 12 for one whose label contains "VTT". It records
            // that item's id and its current table position so runGPMode can restore or lower it
            // later. If no label matches, vtt and vttVol stay -1 and runGPMode skips the VTT
            // write.
            for (int i = 7; i <= 12; i++)
            {
                if (SystemInfor(i).ToUpper().IndexOf("VTT") > -1)
                {
                    getVol(i, ref vtt, true);
                    vttVol = i;
                }
            }

            buildPhaseLimit();
            buildPhaseConfig();

            Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref DefaultValue);

            bios = Cass_MSIWMIService.get_BIOSVersion();
        }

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

        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            // Timing ids 81 and 0 come from the DDR timing object; all other ids come from the DDR
            // service.
            if (Timing == 81 || Timing == 0)
            {                                                                           
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            }
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }

        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string value = "";

            value = ddrtiming.getHaswellTimingValue((int)Timing, Channel).ToString();

            return value;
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
        /// Bits 0-3 at this address are the memory ratio and bit 4 selects the reference clock.
        /// Example with ratio 8 and blck 100: if bit 4 is 0, (8*2*13333+5)*100/10000 = 2133; if bit
        /// 4 is 1, 8*2*10000*100/10000 = 1600. The ratio is written to the ref parameter before the
        /// conversion.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int data = 0;
            int pll_ref_freq_sel;

            data = Class_PELRAVELCommService.readMemory(0xFED15E00);
            pll_ref_freq_sel = (data & 0x10) >> 4;
            data &= 0xF;

            ratio = data ;                                                  // for display

            // The integer part (data*2*13333+5) is computed in int and only then multiplied by the
            // double blck. The final cast truncates rather than rounds.
            if (pll_ref_freq_sel == 0)
                data = (int)Convert.ToDouble((data * 2 * 13333 + 5) * blck / 10000);
            else
                data = (int)Convert.ToDouble(data * 2 * 10000 * blck / 10000);

            return data;
        }

        /// <summary>
        /// Both factors are truncated to int before multiplying. Example: 100.3 MHz at ratio 39
        /// gives 100*39 = 3900.
        /// </summary>
        public override int getCPUCoreFreq()
        {
            int _Freq = (int)getCPUClock() * (int)getCPUMutilper();

            return _Freq;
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
        /// Writes the mailbox command to MSR 0x150 and then reads the reply. The low byte is the
        /// GPU ratio.
        /// </summary>
        public override float getGTSetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                uint MSR = 0;

                Class_PELRAVELCommService.writeMSR(0x150, 0x0, 0x80000000 | 0x00000110);
                uint result = Class_PELRAVELCommService.readMSR(0x150, ref MSR);
                m_GTMutilper = Convert.ToSingle(result & 0x000000FF);
            }

            return m_GTMutilper;
        }

        public override float getDefaultCPUMutilper()
        {
            float Ratio = 0;

            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref Ratio);

            return Ratio;
        }

        public override float getDefaultRingMutilper()
        {
            float Ratio = 0;

            Class_MSICPUService.GetDefaultValue("GetRingsetMutilper", ref Ratio);

            return Ratio;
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
            float Ratio = 0;

            Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref Ratio);

            return Ratio;
        }

        /// <summary>
        /// Appends one limit per core to the caller's list without clearing it first.
        /// </summary>
        public override void getDCPUlimit(ref List<float> value)
        {
            float _value = 0;
            int CoreNo = 0, ThreadNo = 0;


            getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);

            for (int i = 0; i < CoreNo; i++)
            {
                Class_MSICPUService.GetDefaultValue(string.Format("Core{0}Raiolimit", i + 1), ref _value);

                value.Add(_value);
            }
        }

        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);

            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }

        public override List<int> getCoreTemperature()
        {
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }

        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            int CPUMaxTurboRatio = 0;

            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref CPUMaxTurboRatio, ref TurboRatioLimit, bHWAction);

            return (uint)CPUMaxTurboRatio;
        }

        public override void getDefaultCPUTurboRatio(ref List<int> TurboRatioLimit)
        {
            Class_MSICPUService.getDefaultCPUTurboRatio(m_CoreNo, ref TurboRatioLimit);
        }

        public override double GetCurrentBaseClock()
        {
            return (Class_PELRAVELClockService.GetCurrentBaseClock());
        }

        public override double GetCurrentFrequency()
        {
            return (Class_PELRAVELClockService.GetCurrentFrequency());
        }

        /// <summary>
        /// If the clock service returns nothing or a negative first ratio, the method falls back to
        /// the turbo ratio limits, read with a hardware refresh.
        /// </summary>
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> CurrentCoreRatio = new List<double>();

            CurrentCoreRatio = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);

            if ((CurrentCoreRatio.Count == 0) || (CurrentCoreRatio[0] < 0))
            {
                CurrentCoreRatio.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (iCoreNo > 0) CurrentCoreRatio.Add(TurboRatio[0]);
                if (iCoreNo > 1) CurrentCoreRatio.Add(TurboRatio[1]);
                if (iCoreNo > 2) CurrentCoreRatio.Add(TurboRatio[2]);
                if (iCoreNo > 3) CurrentCoreRatio.Add(TurboRatio[3]);
                if (iCoreNo > 4) CurrentCoreRatio.Add(TurboRatio[4]);
                if (TurboRatio.Count > 5) CurrentCoreRatio.Add(TurboRatio[5]);
                if (iCoreNo > 6) CurrentCoreRatio.Add(TurboRatio[6]);
                if (iCoreNo > 7) CurrentCoreRatio.Add(TurboRatio[7]);
            }
            return (CurrentCoreRatio);
        }

        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> CurrentCoreFrequency = new List<double>();

            CurrentCoreFrequency = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);

            if ((CurrentCoreFrequency.Count == 0) || (CurrentCoreFrequency[0] < 0))
            {
                CurrentCoreFrequency.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (iCoreNo > 0) CurrentCoreFrequency.Add(TurboRatio[0] * (double)getCPUClock(true));
                if (iCoreNo > 1) CurrentCoreFrequency.Add(TurboRatio[1] * (double)getCPUClock());
                if (iCoreNo > 2) CurrentCoreFrequency.Add(TurboRatio[2] * (double)getCPUClock());
                if (iCoreNo > 3) CurrentCoreFrequency.Add(TurboRatio[3] * (double)getCPUClock());
                if (iCoreNo > 4) CurrentCoreFrequency.Add(TurboRatio[4] * (double)getCPUClock());
                if (TurboRatio.Count > 5) CurrentCoreFrequency.Add(TurboRatio[5] * (double)getCPUClock());
                if (iCoreNo > 6) CurrentCoreFrequency.Add(TurboRatio[6] * (double)getCPUClock());
                if (iCoreNo > 7) CurrentCoreFrequency.Add(TurboRatio[7] * (double)getCPUClock());
            }
            return (CurrentCoreFrequency);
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
        /// The mailbox value is in 1/1024 V. A raw 0 means no value was read, and the method
        /// returns -1 unscaled. Any other value is clamped to 819..1843 and converted to the
        /// 1/100000 V units of the tables. Example: 1229/1024 = 1.2002, (12002+5)/10 = 1200, and
        /// 1200*100 = 120000, which is 1.2 V.
        /// </summary>
        public override long getVCoreOffset()
        {
            long Offset = 0;
            int value = 0;

            Class_MSICPUService.getMailBoxData((int)0x10, 0, ref value);

            Offset = (value == 0) ? -1 : (value < 000819) ? 000819 : (value > 1843) ? 1843 : value;

            if (Offset >= 0)
            {
                double _offset = Convert.ToDouble(Offset) / 1024;
                Offset = (int)((_offset * 10000 + 5) / 10);
            }
            return (Offset >= 0) ? Offset * 100 : Offset;
        }

        public override long getSVIDMaxVol()
        {
            return getSVIDOffset();
        }

        public override long getSVIDOffset()
        {
            long Offset = 0;
            int value = 0;

            Class_MSICPUService.getMailBoxData((int)0x12, 0, ref value);

            // Readings below 1229 are replaced by 1843, not by the lower bound; readings above
            // 3112 are capped. Example for 1843: 1843/1024 = 1.7998, (17998+5)/10 = 1800, giving
            // 180000.
            Offset = (value < 1229) ? 001843 : (value > 3112) ? 3112 : value;
            double _offset = Convert.ToDouble(Offset) / 1024;
            Offset = (int)((_offset * 10000 + 5) / 10);

            return Offset * 100;
        }

        /// <summary>
        /// Same conversion as getVCoreOffset, read from mailbox sub-index 2.
        /// </summary>
        public override long getRingOffset()
        {
            long Offset = 0;
            int value = 0;

            Class_MSICPUService.getMailBoxData((int)0x10, 2, ref value);

            Offset = (value == 0) ? -1 : (value < 000819) ? 000819 : (value > 1843) ? 1843 : value;

            if (Offset >= 0)
            {
                double _offset = Convert.ToDouble(Offset) / 1024;
                Offset = (int)((_offset * 10000 + 5) / 10);
            }
            return (Offset >= 0) ? Offset * 100 : Offset;
        }

        /// <summary>
        /// Same conversion as getVCoreOffset, read from mailbox sub-index 1.
        /// </summary>
        public override long getGTOffset()
        {
            long Offset = 0;
            int value = 0; ;

            Class_MSICPUService.getMailBoxData((int)0x10, 1, ref value);

            Offset = (value == 0) ? -1 : (value < 000819) ? 000819 : (value > 1843) ? 1843 : value;

            if (Offset >= 0)
            {
                double _offset = Convert.ToDouble(Offset) / 1024;
                Offset = (int)((_offset * 10000 + 5) / 10);
            }
            return (Offset >= 0) ? Offset * 100 : Offset;
        }

        /// <summary>
        /// A negative mailbox value skips the 1/1024 conversion but is still multiplied by 100. The
        /// result is looked up by exact match in the VolOffset tables, which only hold multiples of
        /// 500.
        /// </summary>
        public override long getVolOffset(int Vol)
        {
            long Offset = 0;
            int value = 0; ;

            Class_MSICPUService.getMailBoxOffsetData(Vol, ref value);
            Offset = value;

            if (Offset >= 0)
            {
                double _offset = Convert.ToDouble(Offset) / 1024;
                Offset = (int)((_offset * 10000 + 5) / 10);
            }
            return Offset * 100;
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
                case (int)INFOR.CPU_TEMP:
                    // The sensor reports distance below Tjmax, so the temperature is Tjmax minus
                    // the reading.
                    if(bHWAction)
                        if (SystemInfor((int)INFOR.CPU_TEMP) != "") m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                    
                    result = m_CPUTemp;

                    break;
                case (int)INFOR.SYSTEM_TEMP:
                    if(bHWAction)
                        if (SystemInfor((int)INFOR.SYSTEM_TEMP) != "")
                        {
                            result = Class_PELRAVELSuperIOService.hw_GetnVolt((int)HWMON2.SYSTEM_TEMP);
                            // Readings of 255 or more are discarded and the previous value is
                            // kept.
                            m_SYSTemp = (result < 255) ? result : m_SYSTemp;
                        }
                    
                    result = m_SYSTemp;

                    break;
                case (int)INFOR.NB_TEMP:
                    result = 0;

                    break;
                case (int)INFOR.CPU_RAW_TEMP:
                    result = Class_MSICPUService.getCPUCoreTemp();

                    break;
                case (int)INFOR.TJ_MAX_TEMP:
                    result = Class_MSICPUService.getCPUCoreTempTjmax();

                    break;
                case (int)INFOR.MOSFET_1_TEMP:
                    if(bHWAction)
                    if (SystemInfor((int)INFOR.MOSFET_1_TEMP) != "") m_MOSTemp1 = 20;
                    result = m_MOSTemp1;

                    break;
                case (int)INFOR.MOSFET_2_TEMP:
                    if(bHWAction)
                    if (SystemInfor((int)INFOR.MOSFET_2_TEMP) != "") m_MOSTemp2 = 25;
                    result = m_MOSTemp2;

                    break;
                case (int)INFOR.MOSFET_3_TEMP:
                    if(bHWAction)
                    if (SystemInfor((int)INFOR.MOSFET_3_TEMP) != "") m_MOSTemp3 = 30;
                    result = m_MOSTemp3;

                    break;
                case (int)INFOR.MOSFET_4_TEMP:
                    if(bHWAction)
                    if (SystemInfor((int)INFOR.MOSFET_4_TEMP) != "") m_MOSTemp4 = 35;
                    result = m_MOSTemp4;

                    break;
                case (int)INFOR.MOSFET_5_TEMP:
                    if(bHWAction)
                    if (SystemInfor((int)INFOR.MOSFET_5_TEMP) != "") m_MOSTemp5 = 40;
                    result = m_MOSTemp5;

                    break;
                case (int)INFOR.MOSFET_6_TEMP:
                    if(bHWAction)
                    if (SystemInfor((int)INFOR.MOSFET_6_TEMP) != "") m_MOSTemp6 = 45;
                    result = m_MOSTemp6;

                    break;
                case (int)INFOR.MOSFET_7_TEMP:
                    if(bHWAction)
                    if (SystemInfor((int)INFOR.MOSFET_7_TEMP) != "") m_MOSTemp7 = 50;
                    result = m_MOSTemp7;

                    break;
                case (int)INFOR.MOSFET_8_TEMP:
                    if(bHWAction)
                    if (SystemInfor((int)INFOR.MOSFET_8_TEMP) != "") m_MOSTemp8 = 55;
                    result = m_MOSTemp8;

                    break;
                case (int)INFOR.MOSFET_9_TEMP:
                    if(bHWAction)
                    if (SystemInfor((int)INFOR.MOSFET_9_TEMP) != "") m_MOSTemp9 = 60;
                    result = m_MOSTemp9;

                    break;
                case (int)INFOR.MOSFET_10_TEMP:
                    if(bHWAction)
                    if (SystemInfor((int)INFOR.MOSFET_10_TEMP) != "") m_MOSTemp10 = 65;
                    result = m_MOSTemp10;

                    break;
            }

            return result;
        }

        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            int count = 0;
            String item = "";
            csItem.Clear();

            switch (Vol)
            {
                case (int)INFOR.GPU_RATIO:
                    count = vt.GPURatio.Count();
                    for (int i = 0; i < count; i++)
                    {
                        item = String.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, item);
                    }

                    break;
                case (int)INFOR.PLLOVERRIDE:
                    for (int i = 0; i < vt.PLLOverride.Count(); i++)
                    {
                        csItem.Insert(i, vt.PLLOverride[i]);
                    }
                    break;
                case (int)INFOR.RING_RATIO:
                    count = vt.RingRatio.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.RingRatio[i] == -1)
                            item = "Auto";
                        else
                            item = String.Format("{0:0.0}", vt.RingRatio[i]);

                        csItem.Insert(i, item);
                    }

                    break;
                case (int)INFOR.CPU_RATIO:
                    count = vt.Multiplier.Count();
                    for (int i = 0; i < count; i++)
                    {
                        item = String.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, item);
                    }

                    break;
                case (int)INFOR.BASE_CLOCK:
                    count = vt.FSB.Count();
                    for (int i = 0; i < count; i++)
                    {
                        item = String.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, item);
                    }

                    break;
                case (int)INFOR.CORE1_VID:
                    count = vt.Vol1.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.Vol1[i] == -1)
                            item = String.Format("Auto", vt.Vol1[i] / (double)100000);
                        else                           
                            item = String.Format("{0:0.0000}", vt.Vol1[i] / (double)100000);
                        csItem.Insert(i, item);
                    }

                    break;
                case (int)INFOR.CORE2_CR_VID:
                    count = vt.Vol2.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            item = String.Format("Auto", vt.Vol2[i] / (double)100000);
                        else 
                            item = String.Format("{0:0.0000}", vt.Vol2[i] / (double)100000);
                        csItem.Insert(i, item);
                    }

                    break;
                case (int)INFOR.RING_VID:
                    count = vt.Vol3.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.Vol3[i] == -1)
                            item = String.Format("Auto", vt.Vol3[i] / (double)100000);
                        else 
                            item = String.Format("{0:0.0000}", vt.Vol3[i] / (double)100000);
                        csItem.Insert(i, item);
                    }

                    break;
                case (int)INFOR.SYSTEM_AGENT_VID:
                    count = vt.Vol4.Count();
                    for (int i = 0; i < count; i++)
                    {
                        item = String.Format("{0:0.0000}", vt.Vol4[i] / (double)100000);
                        csItem.Insert(i, item);
                    }

                    break;
                case (int)INFOR.GTCORE_VID:
                    count = vt.Vol5.Count();
                    for (int i = 0; i < count; i++)
                    {
                        item = String.Format("{0:0.0000}", vt.Vol5[i] / (double)100000);
                        csItem.Insert(i, item);
                    }

                    break;
                case (int)INFOR.DRAM_SVID:
                    count = vt.Vol6.Count();
                    for (int i = 0; i < count; i++)
                    {
                        item = String.Format("{0:0.0000}", vt.Vol6[i] / (double)100000);
                        csItem.Insert(i, item);
                    }

                    break;
                case (int)INFOR.DDR_VREF_CHA1:
                case (int)INFOR.DDR_VREF_CHA2:
                case (int)INFOR.DDR_VREF_CHB1:
                case (int)INFOR.DDR_VREF_CHB2:
                case (int)INFOR.DDR_VREF_USER:
                    count = vt.DDRRef.Count();
                    for (int i = 0; i < count; i++)
                    {
                        item = String.Format("{0:0.0000}", vt.DDRRef[i] / (double)100000);
                        csItem.Insert(i, item);
                    }

                    break;
                case (int)INFOR.DDR_VREF_GT5:
                    count = vt.DDRRef5.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            item = String.Format("Auto", vt.DDRRef5[i] / (double)100000);
                        else
                            item = String.Format("{0:0.0000}", vt.DDRRef5[i] / (double)100000);
                        csItem.Insert(i, item);
                    }

                    break;
                case (int)INFOR.CORE1_VID_OFFSET:
                case (int)INFOR.CORE2_VID_OFFSET:
                case (int)INFOR.RING_VID_OFFSET:
                case (int)INFOR.SYSTEM_AGENT_VID_OFFSET:
                case (int)INFOR.GT_VID_OFFSET:
                case (int)INFOR.VTT_VID_OFFSET:
                    count = vt.VolOffset1.Count();
                    for (int i = 0; i < count; i++)
                    {
                        item = String.Format("{0:0.0000}", vt.VolOffset1[i] / (double)100000);
                        csItem.Insert(i, item);
                    }

                    break;
                case (int)INFOR.FanThreshold:
                    for (int i = 0; i < csFanThreshold.Count(); i++)
                        csItem.Insert(i, csFanThreshold[i]);

                    break;
                case (int)INFOR.PHASE_CMC:
                    for (int i = 0; i < csPhase1.Count(); i++)
                        csItem.Insert(i, csPhase1[i]);

                    break;
                case (int)INFOR.PHASE_DMOS2:
                case (int)INFOR.PHASE_DMOS3:
                case (int)INFOR.PHASE_DMOS4:
                case (int)INFOR.PHASE_DMOS5:
                case (int)INFOR.PHASE_DMOS6:
                    for (int i = 0; i < csPhase2To6.Count(); i++)
                        csItem.Insert(i, csPhase2To6[i]);

                    break;
                case (int)INFOR.FAN1_CONTROL:
                case (int)INFOR.FAN2_CONTROL:
                case (int)INFOR.FAN3_CONTROL:
                case (int)INFOR.FAN4_CONTROL:
                case (int)INFOR.FAN5_CONTROL:
                case (int)INFOR.FAN_CONTROL_4:
                    for (int i = 0; i < csFanCtl.Count(); i++)
                        csItem.Insert(i, csFanCtl[i]);

                    break;
                default:
                    break;
            }

            return count;
        }

        public override double getCPUClock(bool bHWAction = false)
        {
            double Freq = 0;

            Freq = Class_PELRAVELClockService.GetClockValue();

            return Freq;
        }

        /// <summary>
        /// Always returns false, whatever the clock service did.
        /// </summary>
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

        public override void setCoreCPUMutilper(List<float> ratio)
        {
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }

        public override void setCPUMutilperMailbox(float value)
        {
            uint result = 0;
            uint MSR = 0;

            // Reads through command 0x10, clears the low byte, and writes the rest back with
            // command 0x11. The value argument is not used.
            Class_PELRAVELCommService.writeMSR(0x150, 0x0, 0x80000000 | 0x00000010);
            result = Class_PELRAVELCommService.readMSR(0x150, ref MSR);
            result &= Convert.ToUInt32(0xFFFFFF00);
            Class_PELRAVELCommService.writeMSR(0x150, result, 0x80000000 | 0x00000011);
        }

        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }

        public override int getCPUFan(bool bHWAction = false)
        {
            int result = 0;
            if (bsetFanControl == false)
            {
                if (bHWAction)
                    if (SystemInfor((int)INFOR.FAN1_CONTROL) != "")
                    {
                        result = Class_PELRAVELSuperIOService.hw_GetnFanSpeed((int)FanSensor.fan_cpu1);
                        // Readings of 17476 or more are discarded as invalid and the last good
                        // speed is kept. Nothing is read while a fan write is running.
                        m_CPUFan = (result < 17476) ? result : m_CPUFan;
                    }
            }
            return m_CPUFan;
        }

        public override int getCPUFan2(bool bHWAction = false)
        {
            int result = 0;
            if (bsetFanControl == false)
            {
                if (bHWAction)
                    if (SystemInfor((int)INFOR.FAN2_CONTROL) != "")
                    {
                        result = Class_PELRAVELSuperIOService.hw_GetnFanSpeed((int)FanSensor.fan_cpu2);
                        m_CPUFan2 = (result < 17476) ? result : m_CPUFan2;
                    }
            }
            return m_CPUFan2;
        }

        public override int getSYSFan1(bool bHWAction = false)
        {
            int result = 0;
            if (bsetFanControl == false)
            {
                if (bHWAction)
                    if (SystemInfor((int)INFOR.FAN3_CONTROL) != "") 
                    { 
                        result = Class_PELRAVELSuperIOService.hw_GetnFanSpeed((int)FanSensor.fan_cpu2);
                        m_SYSFan1 = (result < 17476) ? result : m_SYSFan1;
                    }
            }
            return m_SYSFan1;
        }

        public override int getSYSFan2(bool bHWAction = false)
        {
            int result = 0;
            if (bsetFanControl == false)
            {
                if (bHWAction)
                    if (SystemInfor((int)INFOR.FAN4_CONTROL) != "") 
                    { 
                        result = Class_PELRAVELSuperIOService.hw_GetnFanSpeed((int)FanSensor.fan_hsw1); 
                        m_SYSFan2 = (result < 17476) ? result : m_SYSFan2;
                    }
            }

            return m_SYSFan2;
        }

        public override int getSYSFan3(bool bHWAction = false)
        {
            int result = 0;
            if (bsetFanControl == false)
            {
                if (bHWAction)
                    if (SystemInfor((int)INFOR.FAN5_CONTROL) != "") 
                    { 
                        result = Class_PELRAVELSuperIOService.hw_GetnFanSpeed((int)FanSensor.fan_hsw2);
                        m_SYSFan3 = (result < 17476) ? result : m_SYSFan3;
                    }
            }
            return m_SYSFan3;
        }

        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction)
                if (SystemInfor((int)INFOR.FAN_CONTROL_4) != "") m_SYSFan4 = Class_PELRAVELSuperIOService.hw_GetnFanSpeed((int)FanSensor.fan_cpu2);

            // Here an out-of-range reading is reported as 0 instead of being discarded.
            return (m_SYSFan4 > 17476) ? 0 : m_SYSFan4;
        }

        public override int getSYSFan5(bool bHWAction = false)
        {
            return m_SYSFan5 = 0;
        }

        /// <summary>
        /// Returns volts. Table values are stored in 1/100000 V and are divided by VOLT_UNIT at the
        /// end. Sensor readings are multiplied by 100 first, so the net effect is reading/1000.
        /// pos1 receives the table index, or -1 when the hardware value has no match.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float result = 0;
            byte Value = 0;

            pos1 = 0;
            switch (Vol)
            {
                // The GPU ratio read here is multiplied by half the base clock. The final division
                // by VOLT_UNIT cancels the 100000 factor. Example: ratio 24 at 100 MHz gives 24*50
                // = 1200.
                case (int)INFOR.GPU_FREQ:
                    if (bHWAction)
                        if (SystemInfor((int)INFOR.GPU_FREQ) != "")
                        {
                            int gRatio = 0;
                            gRatio = Class_PELRAVELCommService.readMemory(0xFED15949);
                            // A base clock that reads as 0 falls back to 100. Otherwise the clock
                            // is read twice: once with a hardware refresh and once without.
                            double blck = (getCPUClock(true) == 0) ? 100 : getCPUClock();
                            m_GPUFrequency = gRatio * (float)(blck / 2) * 100000;
                        }

                    result = m_GPUFrequency;


                    break;
                case (int)INFOR.GPU_RATIO:
                    if (bHWAction)
                        if (SystemInfor((int)INFOR.GPU_FREQ) != "")
                        {
                            int gRatio = 0;
                            gRatio = Class_PELRAVELCommService.readMemory(0xFED15949);
                            pos1 = vt.GPURatio.IndexOf(gRatio);

                        }

                    result = pos1;

                    break;
                case (int)INFOR.RING_RATIO:
                    if (bHWAction)
                        if (SystemInfor((int)INFOR.RING_RATIO) != "")
                        {
                            float Ring = getRingsetMutilper(true);
                            // A ring ratio of 0 or 80 is shown as the "Auto" entry, which the ring
                            // table stores as -1.
                            float dRing = (Ring != 0 && Ring != 80) ? Ring : -1;
                            pos1 = vt.RingRatio.IndexOf(dRing);
                        }

                    result = pos1;

                    break;
                case (int)INFOR.CORE1_VID:
                    if (bHWAction)
                        if (SystemInfor((int)INFOR.CORE1_VID) != "")
                        {
                            m_Vol1 = getSVIDOffset();
                            // The decoded voltage rarely equals a table entry exactly, so the
                            // entry with the smallest absolute difference is chosen. OrderBy is
                            // stable, so on a tie the lower index wins. The cached value is then
                            // replaced by that table value.
                            pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                            if(pos1>= 0 && pos1 < vt.Vol1.Count)
                                m_Vol1 = vt.Vol1[pos1];
                        }

                    result = m_Vol1;

                    break;
                case (int)INFOR.CORE2_CR_VID:
                    if (bHWAction)
                        if (SystemInfor((int)INFOR.CORE2_CR_VID) != "")
                        {
                            m_Vol2 = getVCoreVID() + getVCoreOffset();
                            pos1 = vt.Vol2.IndexOf(vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First());
                            if(pos1>= 0 && pos1 < vt.Vol2.Count)
                                m_Vol2 = vt.Vol2[pos1];
                        }

                    result = m_Vol2;

                    break;
                case (int)INFOR.RING_VID:
                    if (bHWAction)
                        if (SystemInfor((int)INFOR.RING_VID) != "")
                        {
                            m_Vol3 = getRingOffset();
                            pos1 = vt.Vol3.IndexOf(vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, p)).First());
                            if(pos1>= 0 && pos1 < vt.Vol3.Count)
                                m_Vol3 = vt.Vol3[pos1];
                        }

                    result = m_Vol3;

                    break;
                case (int)INFOR.SYSTEM_AGENT_VID:
                    if (bHWAction)
                        if (SystemInfor((int)INFOR.SYSTEM_AGENT_VID) != "")
                        {
                            Value = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                            // The regulator reports 0x40 for the default code. It is mapped to 0
                            // so it finds the table entry for code 0.
                            if (Value == 0x40) Value = 0;
                            // The SMB value is the table index only for Vol4 and Vol5. The Vol6
                            // and DDRRef tables start with the 65..80 or 63..0 codes, so an
                            // IndexOf lookup is required.
                            pos1 = vt.Vol4ToSMBVal.IndexOf(Value);
                            
                            if(pos1>= 0 && pos1 < vt.Vol4.Count())
                                m_Vol4 = vt.Vol4[pos1];
                        }
                    
                    result = m_Vol4;

                    break;
                case (int)INFOR.GTCORE_VID:
                    if (bHWAction)
                        if (SystemInfor((int)INFOR.GTCORE_VID) != "")
                        {
                            Value = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                            if (Value == 0x40) Value = 0;
                            pos1 = vt.Vol5ToSMBVal.IndexOf(Value);

                            if(pos1>= 0 && pos1 < vt.Vol5.Count())
                                m_Vol5 = vt.Vol5[pos1];
                        }

                    result = m_Vol5;

                    break;
                case (int)INFOR.DRAM_SVID:
                    if (bHWAction)
                        if (SystemInfor((int)INFOR.DRAM_SVID) != "")
                        {
                            Value = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                            if (Value == 0x40) Value = 0;
                            pos1 = vt.Vol6ToSMBVal.IndexOf(Value);

                            if(pos1>= 0 && pos1 < vt.Vol6.Count())
                                m_Vol6 = vt.Vol6[pos1];
                        }
                    
                    result = m_Vol6;

                    break;
                case (int)INFOR.DDR_VREF_CHA1:
                    if (bHWAction)
                        if (SystemInfor((int)INFOR.DDR_VREF_CHA1) != "")
                        {
                            Value = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                            if (Value == 0x40) Value = 0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(Value);

                            if(pos1>= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol1 = vt.DDRRef[pos1];
                        }
                    
                    result = m_RefVol1;

                    break;
                case (int)INFOR.DDR_VREF_CHA2:
                    if (bHWAction)
                        if (SystemInfor((int)INFOR.DDR_VREF_CHA2) != "")
                        {
                            Value = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                            if (Value == 0x40) Value = 0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(Value);

                            if(pos1>= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol2 = vt.DDRRef[pos1];
                        }
                    
                    result = m_RefVol2;

                    break;
                case (int)INFOR.DDR_VREF_CHB1:
                    if (bHWAction)
                        if (SystemInfor((int)INFOR.DDR_VREF_CHB1) != "")
                        {
                            Value = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                            if (Value == 0x40) Value = 0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(Value);

                            if(pos1>= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol3 = vt.DDRRef[pos1];
                        }
                   
                    result = m_RefVol3;

                    break;
                case (int)INFOR.DDR_VREF_CHB2:
                    if (bHWAction)
                        if (SystemInfor((int)INFOR.DDR_VREF_CHB2) != "")
                        {
                            Value = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                            if (Value == 0x40) Value = 0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(Value);

                            if(pos1>= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol4 = vt.DDRRef[pos1];
                        }
                    
                    result = m_RefVol4;

                    break;
                case (int)INFOR.DDR_VREF_GT5:
                    if (bHWAction)
                        if (SystemInfor((int)INFOR.DDR_VREF_GT5) != "")
                        {
                            m_RefVol5 = getGTOffset();
                            pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());

                            if(pos1>= 0 && pos1 < vt.DDRRef5.Count())
                                m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    
                    result = m_RefVol5;

                    break;
                case (int)INFOR.DDR_VREF_USER:
                    if (bHWAction)
                        if (SystemInfor((int)INFOR.DDR_VREF_USER) != "")
                        {
                            Value = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                            if (Value == 0x40) Value = 0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(Value);

                            if(pos1>= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol6 = vt.DDRRef[pos1];
                        }
                    
                    result = m_RefVol6;

                    break;
                case (int)INFOR.CORE1_VID_OFFSET:
                    if (bHWAction)
                        if (SystemInfor((int)INFOR.CORE1_VID_OFFSET) != "")
                        {
                            m_VolOffset1 = getVolOffset((int)Class.Class_MSICPUService.MAILBOX_OFFSET_INDEX.CPU_CORE);
                            pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                        }

                    result = m_VolOffset1;

                    break;
                case (int)INFOR.CORE2_VID_OFFSET:
                    if (bHWAction)
                        if (SystemInfor((int)INFOR.CORE2_VID_OFFSET) != "")
                        {
                            m_VolOffset2 = getVolOffset((int)Class.Class_MSICPUService.MAILBOX_OFFSET_INDEX.DRAM_SVID);
                            pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                        }
                    result = m_VolOffset2;

                    break;
                case (int)INFOR.RING_VID_OFFSET:
                    if (bHWAction)
                        if (SystemInfor((int)INFOR.RING_VID_OFFSET) != "")
                        {
                            m_VolOffset3 = getVolOffset((int)Class.Class_MSICPUService.MAILBOX_OFFSET_INDEX.GT_AND_RING);
                            pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                        }

                    result = m_VolOffset3;

                    break;
                case (int)INFOR.SYSTEM_AGENT_VID_OFFSET:
                    if (bHWAction)
                        if (SystemInfor((int)INFOR.SYSTEM_AGENT_VID_OFFSET) != "")
                        {
                            m_VolOffset4 = getVolOffset((int)Class.Class_MSICPUService.MAILBOX_OFFSET_INDEX.CPU_SA);
                            pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                        }

                    result = m_VolOffset4;

                    break;
                case (int)INFOR.GT_VID_OFFSET:
                    if (bHWAction)
                        if (SystemInfor((int)INFOR.GT_VID_OFFSET) != "")
                        {
                            m_VolOffset5 = getVolOffset((int)Class.Class_MSICPUService.MAILBOX_OFFSET_INDEX.ANALOG_IO);
                            pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                        }

                    result = m_VolOffset5;

                    break;
                case (int)INFOR.VTT_VID_OFFSET:
                    if (bHWAction)
                        if (SystemInfor((int)INFOR.VTT_VID_OFFSET) != "")
                        {
                            m_VolOffset6 = getVolOffset((int)Class.Class_MSICPUService.MAILBOX_OFFSET_INDEX.PCH);
                            pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                        }

                    result = m_VolOffset6;

                    break;
                case (int)INFOR.VCC_IN:
                    if (bHWAction)
                        if (SystemInfor((int)INFOR.VCC_IN) != "") m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)HWMON1.VCCIN) ;

                    result = m_HWVol1 * 100;

                    break;
                case (int)INFOR.CPU_IO_VOLT:
                    if (bHWAction)
                        if (SystemInfor((int)INFOR.CPU_IO_VOLT) != "")
                        {
                            int j = 0;
                            // Retries while the sensor returns zero or less, for at most seven
                            // reads. The last reading is kept even if it is still not positive.
                            do
                            {
                                // This input is read through a divider, hence the factor 2.
                                m_HWVol2 = (Class_PELRAVELSuperIOService.hw_GetnVolt((int)HWMON1.CC5V) * 2);
                                if (j > 5)
                                {
                                    break;
                                }
                                j++;
                            }
                            while (m_HWVol2 <= 0);
                        }

                    result = m_HWVol2 * 100;

                    break;
                case (int)INFOR.DRAM_VOLT:
                    if (bHWAction)
                        if (SystemInfor((int)INFOR.DRAM_VOLT) != "")
                        {
                            int j = 0;
                            do
                            {
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)HWMON1.CC112); 
                                if (j > 5)
                                {
                                    break;
                                }
                                j++;
                            }
                            while (m_HWVol3 <= 0);
                        }       

                    result = m_HWVol3 * 100;

                    break;
                case (int)INFOR.GT_VOLT:
                    if (bHWAction)
                        if (SystemInfor((int)INFOR.GT_VOLT) != "")
                        {
                            int j = 0;
                            do
                            {
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)HWMON1.CC5) * 2;
                                if (j > 5)
                                {
                                    break;
                                }
                                j++;
                            }
                            while (m_HWVol5 <= 0);
                        }

                    result = m_HWVol5 * 100;

                    break;
                case (int)INFOR.VCH:
                    if (bHWAction)
                        if (SystemInfor((int)INFOR.VCH) != "")
                        {
                            int j = 0;
                            do
                            {
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)HWMON1.CCVSB);
                                if (j > 5)
                                {
                                    break;
                                }
                                j++;
                            }
                            while (m_HWVol4 <= 0);
                        }

                    result = m_HWVol4 * 100;

                    break;
                case (int)INFOR.VTT_VID:
                    if (bHWAction)
                        if (SystemInfor((int)INFOR.VTT_VID) != "")
                        {
                            int j = 0;
                            do
                            {
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)HWMON1.VTT);
                                if (j > 5)
                                {
                                    break;
                                }
                                j++;
                            }
                            while (m_HWVol6 <= 0);
                        }

                    result = m_HWVol6 * 100;

                    break;
                case (int)INFOR.VBAT_VOLT:
                    if (bHWAction)
                        if (SystemInfor((int)INFOR.VBAT_VOLT) != "")
                        {
                            int j = 0;
                            do
                            {
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)HWMON1.VBAT);
                                if (j > 5)
                                {
                                    break;
                                }
                                j++;
                            }
                            while (m_HWVol7 <= 0);
                        }

                    result = m_HWVol7 * 100;

                    break;
            }

            return result / VOLT_UNIT;
        }

        /// <summary>
        /// Returns a table index, not a voltage. -1 means no default is known. Items whose table
        /// has an "Auto" entry at index 0 return the index of -1 instead of the numeric default.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double result = -1;
            switch (Vol)
            {
                case (int)INFOR.RING_RATIO:
                    float ring = 0;
                    ring = getDefaultRingMutilper();

                    // Ring defaults of 0 or 80 mean Auto, which is index 0.
                    if ((int)ring == 0 || (int)ring == 80)
                    {
                        result = 0;
                    }
                    else
                    {
                        result = vt.RingRatio.IndexOf((int)ring);
                    }
                    break;
                case (int)INFOR.CPU_RATIO:
                    int iMin = 0, iMax = 0;

                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref iMin, ref iMax);

                    result = vt.Multiplier.IndexOf(iMin);

                    break;
                case (int)INFOR.GPU_RATIO:
                    if (SystemInfor((int)INFOR.GPU_FREQ) != "")
                    {
                        int gRatio = 0;
                        gRatio = this.Class_PELRAVELCommService.readMemory(0xFED15998);
                        result = Convert.ToDouble(vt.GPURatio.IndexOf(gRatio));
                    }
                    break;
                case (int)INFOR.CORE1_VID:
                    // Example: 180000 lies at i = (180000-120000)/100 = 600 in buildVolTable1.
                    long vol1 = 180000;
                    if (vt.Vol1[0] < 0)
                        vol1 = -1;
                    result = vt.Vol1.IndexOf(vol1);
                    break;
                case (int)INFOR.CORE2_CR_VID:
                    // Example: 120000 comes from i = 40000*1300/130000 = 400, which is index 401
                    // because "Auto" occupies index 0.
                    long vol2 = 120000;
                    if (vt.Vol2[0] < 0)
                        vol2 = -1;
                    result = vt.Vol2.IndexOf(vol2);
                    break;
                case (int)INFOR.RING_VID:
                    long vol3 = 120000;
                    if (vt.Vol3[0] < 0)
                        vol3 = -1;
                    result = vt.Vol3.IndexOf(vol3);
                    break;
                case (int)INFOR.SYSTEM_AGENT_VID:
                    // These tables use SMB code 0 as the default, whatever voltage sits at that
                    // index.
                    result = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case (int)INFOR.GTCORE_VID:
                    result = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case (int)INFOR.DRAM_SVID:
                    result = vt.Vol6ToSMBVal.IndexOf(0);
                    break;
                case (int)INFOR.DDR_VREF_CHA1:
                case (int)INFOR.DDR_VREF_CHA2:
                case (int)INFOR.DDR_VREF_CHB1:
                case (int)INFOR.DDR_VREF_CHB2:
                case (int)INFOR.DDR_VREF_USER:
                    result = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)INFOR.DDR_VREF_GT5:
                    long vol4 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        vol4 = -1;
                    result = vt.DDRRef5.IndexOf(vol4);
                    break;
                case (int)INFOR.CORE1_VID_OFFSET:
                case (int)INFOR.CORE2_VID_OFFSET:
                case (int)INFOR.RING_VID_OFFSET:
                case (int)INFOR.SYSTEM_AGENT_VID_OFFSET:
                case (int)INFOR.GT_VID_OFFSET:
                case (int)INFOR.VTT_VID_OFFSET:
                    result = vt.VolOffset2.IndexOf(0);
                    break;
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Vtype numbers select the table: 6 is base clock in MHz, 7-12 are Vol1-Vol6, 14-17 are
        /// DDR VREF, 18 is DDRRef5, and 24-29 are offsets. Values at or above the upper threshold
        /// are warnings. For base clock, anything outside 97..103 is a warning. pos must be a valid
        /// index into the chosen table.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool rst = false;
            switch (Vtype)
            {
                case 6:
                	if(vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                    	rst = true;
                    break;
                case 7:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        rst = true;
                    break;
                case 8:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        rst = true;
                    break;
                case 9:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        rst = true;
                    break;
                case 10:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        rst = true;
                    break;
                case 11:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        rst = true;
                    break;
                case 12:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        rst = true;
                    break;
                case 14:
                case 15:
                case 16:
                case 17:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        rst = true;
                    break;
                case 18:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        rst = true;
                    break;
                case 19:
                    rst = false;
                    break;
                case 24:
                case 25:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        rst = true;
                    break;
                case 26:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        rst = true;
                    break;
                case 27:
                case 28:
                case 29:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        rst = true;
                    break;
            }

            return rst;
        }

        /// <summary>
        /// maxIndex is the index of the table entry nearest the upper threshold, found with
        /// GetVoltageDiscount. For voltages, minIndex is always 0. For base clock, a bound missing
        /// from the table falls back to the first or last index.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case 6:
                    minIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1) ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1) ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case 7:
                    int value1 = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                    if (vt.Vol1.IndexOf(value1) > -1)
                        maxIndex = vt.Vol1.IndexOf(value1);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 8:
                    int value2 = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    if (vt.Vol2.IndexOf(value2) > -1)
                        maxIndex = vt.Vol2.IndexOf(value2);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 9:
                    int value3 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(value3) > -1)
                        maxIndex = vt.Vol3.IndexOf(value3);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 10:
                    int value4 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(value4) > -1)
                        maxIndex = vt.Vol4.IndexOf(value4);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 11:
                    int value5 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(value5) > -1)
                        maxIndex = vt.Vol5.IndexOf(value5);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 12:
                    int value6 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(value6) > -1)
                        maxIndex = vt.Vol6.IndexOf(value6);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 14:
                case 15:
                case 16:
                case 17:
                    int value7 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(value7) > -1)
                        maxIndex = vt.DDRRef.IndexOf(value7);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 18:
                    int value8 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(value8) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(value8);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 24:
                case 25:
                    int value12 = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                    if (vt.VolOffset1.IndexOf(value12) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(value12);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;
                case 26:
                    int value14 = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    if (vt.VolOffset3.IndexOf(value14) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(value14);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;
                case 27:
                case 28:
                case 29:
                    int value15 = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    if (vt.VolOffset4.IndexOf(value15) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(value15);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
            }

        }

        /// <summary>
        /// Absolute difference |a-b|, truncated to int. Both inputs are narrowed to int first, so
        /// values beyond int range wrap.
        /// </summary>
        private int GetVoltageDiscount(long a, long b)
        {
            int c = (int)a - (int)b;
            double d = Math.Pow(c, 2);
            double dis = Math.Sqrt(d);

            return (int)dis;
        }

        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt((int)HWMON1.VCCIN) / (float)1000;

            return m_GPUSensorVolt;
        }

        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int j = 0;
                do
                {
                    // This input is read through a divider, hence the factor 2. Same retry rule as
                    // in getVol: at most seven reads.
                    m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt((int)HWMON1.CC5) / (float)1000 *2;
                    if (j > 5)
                    {
                        break;
                    }
                    j++;
                }
                while (m_CPUSensorVolt <= 0);
            }

            return m_CPUSensorVolt;
        }

        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int j = 0;
                do
                {
                    m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt((int)HWMON1.VCC33SB) / (float)1000 * 2;
                    if (j > 5)
                    {
                        break;
                    }
                    j++;
                }
                while (m_33SensorVolt <= 0);
            }

            return m_33SensorVolt;

        }

        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int j = 0;
                do
                {
                    // The 5 V rail is scaled by 5 and the 12 V rail by 11 in get12SensorVolt.
                    // These are the divider ratios applied to the raw reading in mV.
                    m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt((int)HWMON1.VDDIO) / (float)1000 * 5;
                    if (j > 5)
                    {
                        break;
                    }
                    j++;
                }
                while (m_5SensorVolt <= 0);
            }

            return m_5SensorVolt;
        }

        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int j = 0;
                do
                {
                    m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt((int)HWMON1.CC12) / (float)1000 * 11;
                    if (j > 5)
                    {
                        break;
                    }
                    j++;
                }
                while (m_12SensorVolt <= 0);
            }

            return m_12SensorVolt;
        }

        #region buildVolTable
        /// <summary>
        /// 1841 entries from 120000 to 304000 in steps of 100, where i is the SMB code. Example: i
        /// = 920 gives 120000 + 920*184000/1840 = 212000.
        /// </summary>
        private void buildVolTable1()
        {
            for (int i = 0; i <= 1840L; i++)
            {
                vt.Vol1ToSMBVal.Add(i);
                vt.Vol1.Add(120000 + Math.Abs((i * 184000L) / 1840L));
            }
        }

        /// <summary>
        /// Index 0 is "Auto" (-1). It is followed by 1301 entries from 80000 to 210000 in steps of
        /// 100, so table index = code + 1. The variable named lower holds the top value.
        /// </summary>
        private void buildVolTable2()
        {

            int upper = 1300;
            int lower = 210000;
            vt.Vol2.Add(-1L);
            vt.Vol2ToSMBVal.Add(-1);

            for (int i = 0; i <= upper; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(80000 + Math.Abs((i * (lower - 80000)) / upper));
            }
        }

        private void buildVolTable3()
        {
            vt.Vol3.Add(-1L);
            vt.Vol3ToSMBVal.Add(-1);

            int upper = 1300;
            int lower = 210000;

            for (int i = 0; i <= upper; i += 1)
            {
                vt.Vol3ToSMBVal.Add( i);
                vt.Vol3.Add(80000 + Math.Abs((i * (lower - 80000)) / upper));
            }
        }


        /// <summary>
        /// 64 entries, 105000 to 168000 in steps of 1000. The SMB code equals the index.
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 0; i <= 0x3f; i += 1)
            {
                vt.Vol4ToSMBVal.Add((byte)i);
                vt.Vol4.Add(105000 + 1000 * i);
            }
        }

        private void buildVolTable5()
        {
            for (int i = 0; i <= 0x3f; i += 1)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(150000 + 1000 * i);
            }
        }

        /// <summary>
        /// The first 16 entries use codes 80 down to 65 and run from 30000 to 142500 in steps of
        /// 7500. Next come codes 0..63, running from 150000 to 244500 in steps of 1500. Code 0 is
        /// therefore at index 16.
        /// </summary>
        private void buildVolTable6()
        {
            int i;
            for (i = 80; i >= 65; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(30000 + Math.Abs(((i - 80) * 112500L) / -15));
            }

            for (i = 0; i <= 0x3f; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(150000 + Math.Abs((i * 94500L) / 0x3f));
            }
        }

        /// <summary>
        /// 991 entries, 0 to 495000 in steps of 500. All six offset tables have the same shape.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990; i += 1)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add((long)i * 500);
            }
        }

        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; i += 1)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add((long)i * 500);
            }
        }

        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; i += 1)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add((long)i * 500);
            }
        }

        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; i += 1)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add((long)i * 500);
            }
        }

        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; i += 1)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add((long)i * 500);
            }
        }

        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; i += 1)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add((long)i * 500);
            }
        }

        /// <summary>
        /// Called concurrently from the constructor. Each case may only touch its own list. Tables
        /// for items whose SystemInfor label is empty stay empty, and lookups into them return -1.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)INFOR.GPU_RATIO:

                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)INFOR.PLLOVERRIDE:
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case (int)INFOR.RING_RATIO:

                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)INFOR.CPU_RATIO:

                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)INFOR.BASE_CLOCK:

                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)INFOR.CORE1_VID:
                    if (SystemInfor((int)INFOR.CORE1_VID) != "")
                        buildVolTable1();
                    break;
                case (int)INFOR.CORE2_CR_VID:
                    if (SystemInfor((int)INFOR.CORE2_CR_VID) != "")
                        buildVolTable2();
                    break;
                case (int)INFOR.RING_VID:
                    if (SystemInfor((int)INFOR.RING_VID) != "")
                        buildVolTable3();
                    break;
                case (int)INFOR.SYSTEM_AGENT_VID:
                    if (SystemInfor((int)INFOR.SYSTEM_AGENT_VID) != "")
                        buildVolTable4();
                    break;
                case (int)INFOR.GTCORE_VID:
                    if (SystemInfor((int)INFOR.GTCORE_VID) != "")
                        buildVolTable5();
                    break;
                case (int)INFOR.DRAM_SVID:
                    if (SystemInfor((int)INFOR.DRAM_SVID) != "")
                        buildVolTable6();
                    break;
                case (int)INFOR.DDR_VREF_CHA1:
                    if (SystemInfor((int)INFOR.DDR_VREF_CHA1) != "")
                        buildRefVolTable();
                    break;
                case (int)INFOR.DDR_VREF_GT5:
                    if (SystemInfor((int)INFOR.DDR_VREF_GT5) != "")
                        buildRefVolTable5();
                    break;
                case (int)INFOR.CORE1_VID_OFFSET:
                    if (SystemInfor((int)INFOR.CORE1_VID_OFFSET) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)INFOR.CORE2_VID_OFFSET:
                    if (SystemInfor((int)INFOR.CORE2_VID_OFFSET) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)INFOR.RING_VID_OFFSET:
                    if (SystemInfor((int)INFOR.RING_VID_OFFSET) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)INFOR.SYSTEM_AGENT_VID_OFFSET:
                    if (SystemInfor((int)INFOR.SYSTEM_AGENT_VID_OFFSET) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)INFOR.GT_VID_OFFSET:
                    if (SystemInfor((int)INFOR.GT_VID_OFFSET) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)INFOR.VTT_VID_OFFSET:
                    if (SystemInfor((int)INFOR.VTT_VID_OFFSET) != "")
                        buildVolOffsetTable6();
                    break;
                case (int)INFOR.PHASE_CMC:
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                case (int)INFOR.PHASE_DMOS2:
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;
                case (int)INFOR.FanThreshold:
                    string item;
                    for (int i = 1; i <= 50; i += 1)
                    {
                        item = i * 100 + " rpm";
                        csFanThreshold.Add(item);
                    }
                    break;
                case (int)INFOR.FAN1_CONTROL:
                case (int)INFOR.FAN2_CONTROL:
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
        /// Codes 63 down to 0 map to 43500 up to 75000 in steps of 500. Codes 65..80 map to 77500
        /// up to 115000 in steps of 2500. Code 0 is therefore at index 63.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 63; i >= 0; i--)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(43500 + Math.Abs((i - 63) * (75000 - 43500) / -63));
            }

            for (int i = 65; i <= 80; i++)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(77500 + Math.Abs(((i-65) * (115000 - 77500) / 15)));
            }
        }
        /// <summary>
        /// Same layout as buildVolTable2: "Auto" at index 0, then 80000..210000 in steps of 100.
        /// </summary>
        private void buildRefVolTable5()
        {
            int upper = 1300;
            int lower = 210000;

            vt.DDRRef5.Add(-1L);
            vt.DDRRef5ToSMBVal.Add(-1);

            for (int i = 0; i <= upper; i += 1)
            {
                vt.DDRRef5ToSMBVal.Add(i);
                vt.DDRRef5.Add(80000 + Math.Abs((i * (lower - 80000)) / upper));
            }
        }
        #endregion

        public override int getIndexFromMBTable(int Type, byte result)
        {
            return 0;
        }

        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            // Waits in 50 ms steps while a fan write is running, so registers are not read halfway
            // through a change. The flag is a plain bool, not a lock.
            while (bsetFanControl)
            {
                System.Threading.Thread.CurrentThread.Join(System.TimeSpan.FromMilliseconds(50));
            }

            int level = 0;
            switch (Fan)
            {
                case (int)INFOR.FAN1_CONTROL:
                    level = Class_PELRAVELSuperIOService.hw_getnFanControl((int)FanSensor.fan_cpu1, ref CPUFanSpeed);
                    break;
                case (int)INFOR.FAN2_CONTROL:
                    level = Class_PELRAVELSuperIOService.hw_getnFanControl((int)FanSensor.fan_cpu2, ref CPUFanSpeed);
                    break;
                case (int)INFOR.FAN3_CONTROL:
                    level = Class_PELRAVELSuperIOService.hw_getnFanControl((int)FanSensor.fan_cpu2, ref CPUFanSpeed);
                    break;
                case (int)INFOR.FAN4_CONTROL:
                    level = Class_PELRAVELSuperIOService.hw_getnFanControl((int)FanSensor.fan_hsw1, ref CPUFanSpeed);
                    break;
                case (int)INFOR.FAN5_CONTROL:
                    level = Class_PELRAVELSuperIOService.hw_getnFanControl((int)FanSensor.fan_hsw2, ref CPUFanSpeed);
                    break;
                case (int)INFOR.FAN_CONTROL_4:
                    level = Class_PELRAVELSuperIOService.hw_getnFanControl((int)FanSensor.fan_cpu2, ref CPUFanSpeed);
                    break;
            }

            return level;
        }

        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int level = 0;
            switch (Fan)
            {
                case (int)INFOR.FAN1_CONTROL:
                    level = DefaultValue[46];
                    break;
                case (int)INFOR.FAN2_CONTROL:
                    level = DefaultValue[45];
                    break;
                case (int)INFOR.FAN3_CONTROL:
                    level = DefaultValue[45];
                    break;
                case (int)INFOR.FAN4_CONTROL:
                    level = DefaultValue[47];
                    break;
                case (int)INFOR.FAN5_CONTROL:
                    level = DefaultValue[48];
                    break;
                case (int)INFOR.FAN_CONTROL_4:
                    level = DefaultValue[45];
                    break;
            }

            return level;
        }

        /// <summary>
        /// Positions 0-3 give 100/75/50/25 % with critical levels 255/191/127/63, about
        /// speed*255/100. Any other position behaves like 2. bsetFanControl stays set for all
        /// register writes so that readers wait.
        /// </summary>
        public override void setFanControl(int Fan, int pos)
        {
            bsetFanControl = true;
            int speed = 0;
            int critical = 0;            

            switch (pos)
            {
                case 0:
                    speed = 100;
                    critical = 255;
                    break;
                case 1:
                    speed = 75;
                    critical = 191;
                    break;
                case 2:
                    speed = 50;
                    critical = 127;
                    break;
                case 3:
                    speed = 25;
                    critical = 63;
                    break;
                default:
                    speed = 50;
                    critical = 127;
                    break;

            }

            switch (Fan)
            {
                case (int)INFOR.FAN1_CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)FanSensor.fan_cpu1, (int)FanReg.Mode, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)FanSensor.fan_cpu1, (int)FanReg.CPU_fan1_mode, 0x0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)FanSensor.fan_cpu1, (int)FanReg.CPU_fan2_mode, 0x1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)FanSensor.fan_cpu1, (int)FanReg.Critical_temperature, critical);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((int)FanSensor.fan_cpu1, speed, speed, 0x20, 0x20, 0x20, 121);
                    break;
                case (int)INFOR.FAN2_CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)FanSensor.fan_cpu2, (int)FanReg.Mode, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)FanSensor.fan_cpu2, (int)FanReg.CPU_fan1_mode, 0x0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)FanSensor.fan_cpu2, (int)FanReg.CPU_fan2_mode, 0x1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)FanSensor.fan_cpu2, (int)FanReg.Critical_temperature, critical);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((int)FanSensor.fan_cpu2, speed, speed, 0x20, 0x20, 0x20, 121);
                    break;
                case (int)INFOR.FAN3_CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)FanSensor.fan_cpu2, (int)FanReg.Mode, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)FanSensor.fan_cpu2, (int)FanReg.CPU_fan1_mode, 0x0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)FanSensor.fan_cpu2, (int)FanReg.CPU_fan2_mode, 0x1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)FanSensor.fan_cpu2, (int)FanReg.Critical_temperature, critical);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((int)FanSensor.fan_cpu2, speed, speed, 0x20, 0x20, 0x20, 119);
                    break;
                case (int)INFOR.FAN4_CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)FanSensor.fan_hsw1, (int)FanReg.Mode, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)FanSensor.fan_hsw1, (int)FanReg.CPU_fan1_mode, 0x0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)FanSensor.fan_hsw1, (int)FanReg.CPU_fan2_mode, 0x1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)FanSensor.fan_hsw1, (int)FanReg.Critical_temperature, critical);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((int)FanSensor.fan_hsw1, speed, speed, 0x20, 0x20, 0x20, 119);
                    break;
                case (int)INFOR.FAN5_CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)FanSensor.fan_hsw2, (int)FanReg.Mode, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)FanSensor.fan_hsw2, (int)FanReg.CPU_fan1_mode, 0x0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)FanSensor.fan_hsw2, (int)FanReg.CPU_fan2_mode, 0x1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)FanSensor.fan_hsw2, (int)FanReg.Critical_temperature, critical);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((int)FanSensor.fan_hsw2, speed, speed, 0x20, 0x20, 0x20, 119);
                    break;
                case (int)INFOR.FAN_CONTROL_4:
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)FanSensor.fan_cpu2, (int)FanReg.Mode, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)FanSensor.fan_cpu2, (int)FanReg.CPU_fan1_mode, 0x0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)FanSensor.fan_cpu2, (int)FanReg.CPU_fan2_mode, 0x1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)FanSensor.fan_cpu2, (int)FanReg.Critical_temperature, critical);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((int)FanSensor.fan_cpu2, speed, speed, 0x20, 0x20, 0x20, 119);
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
            string str = "";
            int value = 100 - pos * 25;

            str = string.Format("{0}", value);
            str += " %";

            return str;
        }

        public override void getFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            while (bsetFanControl)
            {
                System.Threading.Thread.CurrentThread.Join(System.TimeSpan.FromMilliseconds(50));
            }

            byte value = 0;
            switch (FanControl)
            {
                case (int)INFOR.FAN1_CONTROL:
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((int)FanSensor.fan_cpu1, 39);
                    // The register is 0..255 and is scaled to percent. Example: 191/255*100 =
                    // 74.9, and (749+5)/10 = 75.
                    MinSpeed = (int)((value / 255.0f * 100 * 10 + 5) / 10);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((int)FanSensor.fan_cpu1, 42);
                    MaxSpeed = (int)((value / 255.0f * 100 * 10 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((int)FanSensor.fan_cpu1, 34);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((int)FanSensor.fan_cpu1, 36);
                    break;                                                                          
                case (int)INFOR.FAN2_CONTROL:
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((int)FanSensor.fan_cpu2, 39);
                    MinSpeed = (int)((value / 255.0f * 100 * 10 + 5) / 10);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((int)FanSensor.fan_cpu2, 42);
                    MaxSpeed = (int)((value / 255.0f * 100 * 10 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((int)FanSensor.fan_cpu2, 34);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((int)FanSensor.fan_cpu2, 36);
                    break;
                case (int)INFOR.FAN3_CONTROL:
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((int)FanSensor.fan_cpu2, 39);
                    MinSpeed = (int)((value / 255.0f * 100 * 10 + 5) / 10);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((int)FanSensor.fan_cpu2, 42);
                    MaxSpeed = (int)((value / 255.0f * 100 * 10 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((int)FanSensor.fan_cpu2, 34);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((int)FanSensor.fan_cpu2, 36);
                    break;                                                                          
                case (int)INFOR.FAN4_CONTROL:
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((int)FanSensor.fan_hsw1, 39);
                    MinSpeed = (int)((value / 255.0f * 100 * 10 + 5) / 10);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((int)FanSensor.fan_hsw1, 42);
                    MaxSpeed = (int)((value / 255.0f * 100 * 10 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((int)FanSensor.fan_hsw1, 34);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((int)FanSensor.fan_hsw1, 36);
                    break;                                                                          
                case (int)INFOR.FAN5_CONTROL:
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((int)FanSensor.fan_hsw2, 39);
                    MinSpeed = (int)((value / 255.0f * 100 * 10 + 5) / 10);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((int)FanSensor.fan_hsw2, 42);
                    MaxSpeed = (int)((value / 255.0f * 100 * 10 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((int)FanSensor.fan_hsw2, 34);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((int)FanSensor.fan_hsw2, 36);
                    break;
                case (int)INFOR.FAN_CONTROL_4:
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((int)FanSensor.fan_cpu2, 39);
                    MinSpeed = (int)((value / 255.0f * 100 * 10 + 5) / 10);
                    value = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((int)FanSensor.fan_cpu2, 42);
                    MaxSpeed = (int)((value / 255.0f * 100 * 10 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((int)FanSensor.fan_cpu2, 34);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((int)FanSensor.fan_cpu2, 36);
                    break;
            }
        }

        public override void getAutoFan(int FanControl, ref int MinSpeed, ref int MaxSpeed)
        {
            switch (FanControl)
            {
                case (int)INFOR.FAN1_CONTROL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan((int)FanSensor.fan_cpu1, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)INFOR.FAN2_CONTROL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan((int)FanSensor.fan_cpu2, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)INFOR.FAN3_CONTROL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan((int)FanSensor.fan_cpu2, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)INFOR.FAN4_CONTROL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan((int)FanSensor.fan_hsw1, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)INFOR.FAN5_CONTROL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan((int)FanSensor.fan_hsw2, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)INFOR.FAN_CONTROL_4:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan((int)FanSensor.fan_cpu2, ref MinSpeed, ref MaxSpeed);
                    break;

            }
        }

        public override void getDefaultFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            byte value = 0;
            switch (FanControl)
            {
                case (int)INFOR.FAN1_CONTROL:
                    value = (byte)DefaultValue[10];
                    MinSpeed = (int)((value / 255.0f * 100 * 10 + 5) / 10);
                    value = (byte)DefaultValue[13];
                    MaxSpeed = (int)((value / 255.0f * 100 * 10 + 5) / 10);
                    LowTemp = (byte)DefaultValue[15];
                    HighTemp = (byte)DefaultValue[17];
                    break;
                case (int)INFOR.FAN2_CONTROL:
                    value = (byte)DefaultValue[1];
                    MinSpeed = (int)((value / 255.0f * 100 * 10 + 5) / 10);
                    value = (byte)DefaultValue[4];
                    MaxSpeed = (int)((value / 255.0f * 100 * 10 + 5) / 10);
                    LowTemp = (byte)DefaultValue[6];
                    HighTemp = (byte)DefaultValue[8];
                    break;
                case (int)INFOR.FAN3_CONTROL:
                    value = (byte)DefaultValue[1];
                    MinSpeed = (int)((value / 255.0f * 100 * 10 + 5) / 10);
                    value = (byte)DefaultValue[4];
                    MaxSpeed = (int)((value / 255.0f * 100 * 10 + 5) / 10);
                    LowTemp = (byte)DefaultValue[6];
                    HighTemp = (byte)DefaultValue[8];
                    break;
                case (int)INFOR.FAN4_CONTROL:
                    value = (byte)DefaultValue[19];
                    MinSpeed = (int)((value / 255.0f * 100 * 10 + 5) / 10);
                    value = (byte)DefaultValue[22];
                    MaxSpeed = (int)((value / 255.0f * 100 * 10 + 5) / 10);
                    LowTemp = (byte)DefaultValue[24];
                    HighTemp = (byte)DefaultValue[26];
                    break;
                case (int)INFOR.FAN5_CONTROL:
                    value = (byte)DefaultValue[28];
                    MinSpeed = (int)((value / 255.0f * 100 * 10 + 5) / 10);
                    value = (byte)DefaultValue[31];
                    MaxSpeed = (int)((value / 255.0f * 100 * 10 + 5) / 10);
                    LowTemp = (byte)DefaultValue[33];
                    HighTemp = (byte)DefaultValue[35];
                    break;
                case (int)INFOR.FAN_CONTROL_4:
                    value = (byte)DefaultValue[1];
                    MinSpeed = (int)((value / 255.0f * 100 * 10 + 5) / 10);
                    value = (byte)DefaultValue[4];
                    MaxSpeed = (int)((value / 255.0f * 100 * 10 + 5) / 10);
                    LowTemp = (byte)DefaultValue[6];
                    HighTemp = (byte)DefaultValue[8];
                    break;

            }
        }

        public override void setFanTempControl(int FanControl, int MinSpeed, int MaxSpeed, int LowTemp, int HighTemp, bool HW2 = false)
        {
            bsetFanControl = true;

            switch (FanControl)
            {
                case (int)INFOR.FAN1_CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)FanSensor.fan_cpu1, (int)FanReg.Mode, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((int)FanSensor.fan_cpu1, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 121);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)FanSensor.fan_cpu1, (int)FanReg.Fan_mode, 101);
                    // Waits 150 ms after switching the fan mode before clearing the second mode
                    // register.
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)FanSensor.fan_cpu1, (int)FanReg.CPU_fan2_mode, 0x00);
                    break;
                case (int)INFOR.FAN2_CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)FanSensor.fan_cpu2, (int)FanReg.Mode, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((int)FanSensor.fan_cpu2, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 121);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)FanSensor.fan_cpu2, (int)FanReg.Fan_mode, 101);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)FanSensor.fan_cpu2, (int)FanReg.CPU_fan2_mode, 0x00);

                    break;
                case (int)INFOR.FAN3_CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)FanSensor.fan_cpu2, (int)FanReg.Mode, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((int)FanSensor.fan_cpu2, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 119);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)FanSensor.fan_cpu2, (int)FanReg.Fan_mode, 101);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)FanSensor.fan_cpu2, (int)FanReg.CPU_fan2_mode, 0x00);
                    break;
                case (int)INFOR.FAN4_CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)FanSensor.fan_hsw1, (int)FanReg.Mode, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((int)FanSensor.fan_hsw1, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 119);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)FanSensor.fan_hsw1, (int)FanReg.Fan_mode, 101);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)FanSensor.fan_hsw1, (int)FanReg.CPU_fan2_mode, 0x00);
                    break;
                case (int)INFOR.FAN5_CONTROL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)FanSensor.fan_hsw2, (int)FanReg.Mode, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((int)FanSensor.fan_hsw2, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 119);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)FanSensor.fan_hsw2, (int)FanReg.Fan_mode, 101);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)FanSensor.fan_hsw2, (int)FanReg.CPU_fan2_mode, 0x00);
                    break;
                case (int)INFOR.FAN_CONTROL_4:
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)FanSensor.fan_cpu2, (int)FanReg.Mode, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)FanSensor.fan_cpu2, (int)FanReg.Fan_mode, 101);
                    Class_PELRAVELSuperIOService.hw_setnFanMode((int)FanSensor.fan_cpu2, (int)FanReg.CPU_fan2_mode, 0x00);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl((int)FanSensor.fan_cpu2, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 119);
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

        public override bool GetFanMode(int Fan)
        {
            int level = 0;
            int temp = 0;
            switch (Fan)
            {
                case (int)INFOR.FAN1_CONTROL:
                    level = Class_PELRAVELSuperIOService.hw_getnFanMode((int)FanSensor.fan_cpu1, (int)FanReg.Target);
                    temp = Class_PELRAVELSuperIOService.hw_getnFanMode((int)FanSensor.fan_cpu1, 36);
                    // Reports false, meaning not in the user curve, when the high nibble of Target
                    // is zero or the high temperature is below 0x28.
                    if ((level & 0xF0) == 0 || temp < 0x28)
                        return false;
                    break;
                case (int)INFOR.FAN2_CONTROL:
                    level = Class_PELRAVELSuperIOService.hw_getnFanMode((int)FanSensor.fan_cpu2, (int)FanReg.Target);
                    temp = Class_PELRAVELSuperIOService.hw_getnFanMode((int)FanSensor.fan_cpu2, 36);
                    if ((level & 0xF0) == 0 || temp < 0x28)
                        return false;
                    break;
                case (int)INFOR.FAN3_CONTROL:
                    level = Class_PELRAVELSuperIOService.hw_getnFanMode((int)FanSensor.fan_cpu2, (int)FanReg.Target);
                    temp = Class_PELRAVELSuperIOService.hw_getnFanMode((int)FanSensor.fan_cpu2, 36);
                    if ((level & 0xF0) == 0 || temp < 0x28)
                        return false;
                    break;
                case (int)INFOR.FAN4_CONTROL:
                    level = Class_PELRAVELSuperIOService.hw_getnFanMode((int)FanSensor.fan_hsw1, (int)FanReg.Target);
                    temp = Class_PELRAVELSuperIOService.hw_getnFanMode((int)FanSensor.fan_hsw1, 36);
                    if ((level & 0xF0) == 0 || temp < 0x28)
                        return false;
                    break;
                case (int)INFOR.FAN5_CONTROL:
                    level = Class_PELRAVELSuperIOService.hw_getnFanMode((int)FanSensor.fan_hsw2, (int)FanReg.Target);
                    temp = Class_PELRAVELSuperIOService.hw_getnFanMode((int)FanSensor.fan_hsw2, 36);
                    if ((level & 0xF0) == 0 || temp < 0x28)
                        return false;
                    break;
                case (int)INFOR.FAN_CONTROL_4:
                    level = Class_PELRAVELSuperIOService.hw_getnFanMode((int)FanSensor.fan_cpu2, (int)FanReg.Target);
                    temp = Class_PELRAVELSuperIOService.hw_getnFanMode((int)FanSensor.fan_cpu2, 36);
                    if ((level & 0xF0) == 0 || temp < 0x28)
                        return false;
                    break;
            }

            return true;
        }

        /// <summary>
        /// The same test as GetFanMode, applied to the saved power-on register copy. DefaultValue
        /// indices 0-48 are assumed to be filled by hw_getnDefaultValue.
        /// </summary>
        public override bool GetDefaultFanMode(int Fan)
        {
            int level = 0;
            int temp = 0;
            switch (Fan)
            {
                case (int)INFOR.FAN1_CONTROL:
                    level = DefaultValue[9];
                    temp = DefaultValue[17];
                    if ((level & 0xF0) == 0 || temp < 0x28)
                        return false;
                    break;
                case (int)INFOR.FAN2_CONTROL:
                    level = DefaultValue[0];
                    temp = DefaultValue[8];
                    if ((level & 0xF0) == 0 || temp < 0x28)
                        return false;
                    break;
                case (int)INFOR.FAN3_CONTROL:
                    level = DefaultValue[0];
                    temp = DefaultValue[8];
                    if ((level & 0xF0) == 0 || temp < 0x28)
                        return false;
                    break;
                case (int)INFOR.FAN4_CONTROL:
                    level = DefaultValue[18];
                    temp = DefaultValue[26];
                    if ((level & 0xF0) == 0 || temp < 0x28)
                        return false;
                    break;
                case (int)INFOR.FAN5_CONTROL:
                    level = DefaultValue[27];
                    temp = DefaultValue[35];
                    if ((level & 0xF0) == 0 || temp < 0x28)
                        return false;
                    break;
                case (int)INFOR.FAN_CONTROL_4:
                    level = DefaultValue[0];
                    temp = DefaultValue[8];
                    if ((level & 0xF0) == 0 || temp < 0x28)
                        return false;
                    break;

            }

            return true;
        }

        public override double getPowerCardValue(int pw)
        {
            bool status = false;

            return 0;
        }

        public override string getPowerCardVoltValue(int pw)
        {
            string value = "";
            double power = getPowerCardValue(pw);

            value = (power * 8).ToString("#0.0000");

            return value;

        }

        public override string getPowerCardAmpValue()
        {
            double a5v = 0;
            double aCPU = 0;
            double a12v = 0;
            double value = 0;


            a5v = getPowerCardValue((int)POWERCARD.V1);
            aCPU = getPowerCardValue((int)POWERCARD.V2);
            a12v = getPowerCardValue((int)POWERCARD.V3);

            // With a raw value of 0, this line gives 1, and the 12 V term gives
            // (0-80.832)/88.9467+1 = 0.091.
            a5v = (a5v * 8) / 54.214 + 1;
            aCPU = aCPU * 8 / 52.56959;
            a12v = ((a12v * 8) - 80.832) / 88.9467 + 1;


            value = a5v + aCPU + a12v;
            string result = string.Format("{0:00.00} A", value);

            return result;
        }

        public override string getPowerCardWattValue()
        {
            double _3volt = 0;
            double _cpuvolt = 0;
            double _12volt = 0;
            double value = 0;


            _3volt = getPowerCardValue((int)POWERCARD.V1);
            _cpuvolt = getPowerCardValue((int)POWERCARD.V2);
            _12volt = getPowerCardValue((int)POWERCARD.V3);

            _3volt = ((_3volt * 8.0) / 54.214 + 1) * 3.3;
            _cpuvolt = (_cpuvolt * 8.0 /52.56959) * 5;
            _12volt = (((_12volt * 8.0) - 80.832) / 88.9467 + 1) * 12;

            value = _3volt + _cpuvolt + _12volt;

            string result = string.Format("{0:00.00} W", value);

            return result;
        }

        /// <summary>
        /// Non-positive readings are reported as 0 W instead of going through the offset formulas.
        /// </summary>
        public override string getPowerCardWattValue(int pw)
        {
            double value = 0;
            value = getPowerCardValue(pw);

            if (value > 0)
            {
                switch (pw)
                {
                    case (int)POWERCARD.V1:
                        value = ((value * 8) / 54.214 + 1) * 3.3;
                        break;
                    case (int)POWERCARD.V2:
                        value = (value * 8 / 52.56959) * 5;
                        break;
                    case (int)POWERCARD.V3:
                        value = (((value * 8) - 80.832) / 88.9467 + 1) * 12;
                        break;
                }
            }
            else
                value = 0;

            string result = string.Format("{0:00.00} W", value);

            return result;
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

            switch (GPMode)
            {
                case (int)GP_Option_Choice.GP_SILENT:

                    // Silent mode sets the CPU phase from item group 8 and sets the other phases
                    // to 1. Normal mode writes the VTT position one step below the value captured
                    // at construction, but only when that position is at least 1.
                    if (SystemInfor((int)INFOR.PHASE_CMC) != "") setPhase((int)INFOR.PHASE_CMC, (int)Convert.ToDouble(SystemInfor((int)INFOR.CPU_ITEM_GROUP, 8)));
                    if (SystemInfor((int)INFOR.PHASE_DMOS2) != "") setPhase((int)INFOR.PHASE_DMOS2, 1);
                    if (SystemInfor((int)INFOR.PHASE_DMOS3) != "") setPhase((int)INFOR.PHASE_DMOS3, 1);
                    if (SystemInfor((int)INFOR.PHASE_DMOS4) != "") setPhase((int)INFOR.PHASE_DMOS4, 1);
                    if (SystemInfor((int)INFOR.PHASE_DMOS5) != "") setPhase((int)INFOR.PHASE_DMOS5, 1);
                    if (SystemInfor((int)INFOR.PHASE_DMOS6) != "") setPhase((int)INFOR.PHASE_DMOS6, 1);
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;
                case (int)GP_Option_Choice.GP_PERFORMANCE:

                    if (SystemInfor((int)INFOR.PHASE_CMC) != "") setPhase((int)INFOR.PHASE_CMC, 0);
                    if (SystemInfor((int)INFOR.PHASE_DMOS2) != "") setPhase((int)INFOR.PHASE_DMOS2, 0);
                    if (SystemInfor((int)INFOR.PHASE_DMOS3) != "") setPhase((int)INFOR.PHASE_DMOS3, 0);
                    if (SystemInfor((int)INFOR.PHASE_DMOS4) != "") setPhase((int)INFOR.PHASE_DMOS4, 0);
                    if (SystemInfor((int)INFOR.PHASE_DMOS5) != "") setPhase((int)INFOR.PHASE_DMOS5, 0);
                    if (SystemInfor((int)INFOR.PHASE_DMOS6) != "") setPhase((int)INFOR.PHASE_DMOS6, 0);
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;
                case (int)GP_Option_Choice.GP_NORMAL:

                    if (SystemInfor((int)INFOR.PHASE_CMC) != "") setPhase((int)INFOR.PHASE_CMC, 0);
                    if (SystemInfor((int)INFOR.PHASE_DMOS2) != "") setPhase((int)INFOR.PHASE_DMOS2, 0);
                    if (SystemInfor((int)INFOR.PHASE_DMOS3) != "") setPhase((int)INFOR.PHASE_DMOS3, 0);
                    if (SystemInfor((int)INFOR.PHASE_DMOS4) != "") setPhase((int)INFOR.PHASE_DMOS4, 0);
                    if (SystemInfor((int)INFOR.PHASE_DMOS5) != "") setPhase((int)INFOR.PHASE_DMOS5, 0);
                    if (SystemInfor((int)INFOR.PHASE_DMOS6) != "") setPhase((int)INFOR.PHASE_DMOS6, 0);
                    if (vttVol >= 0 && vtt >= 1)
                        setVol(vttVol, vtt - 1);
                    break;
            }
        }

        public override double getPowerSaving(bool bHWAction = false)
        {
            int pos = (int)getIout(bHWAction);
            pos = (pos > 100) ? 90 : pos;
            double value = getEfficiency(bHWAction);

            // 2/adv is integer division: adv 1 gives 2, adv 2 gives 1, and 3..9 give 0.
            Random rnd = new Random();
            int adv = rnd.Next(1, 10);
            if (value < 0)
                value = 2 / adv;

            return value;
        }

        public override string getPowerSavingValue()
        {
            string value = "";

            value = string.Format("{0:00.0} %",getPowerSaving());

            return value;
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
        /// With a hardware refresh this always returns true, because m_OCGenie is reset to 0 first.
        /// Without a refresh it returns false.
        /// </summary>
        public override bool checkOCGenie(bool bHWAction = false)
        {
            bool bRet = false;

            if (bHWAction)
            {
                m_OCGenie = 0;

                bRet = (m_OCGenie == 1) ? false : true;
            }

            return bRet;
        }

        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool state = false;
            switch (LED)
            {
                case (int)INFOR.LED_CPU_PHASE:
                    if (bHWAction)
                        if (SystemInfor((int)INFOR.LED_CPU_PHASE) != "") m_Led1 = true;

                    // The returned state is the inverse of the cached flag.
                    state = !m_Led1;
                    break;
                case (int)INFOR.LED_CPU_VRDY:
                    if (bHWAction)
                        if (SystemInfor((int)INFOR.LED_CPU_VRDY) != "")
                        {
                            Class_PELRAVELSuperIOService.hw_enableGPIO(5, 1);
                            m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(5, 1));
                        }
                    state = !m_Led2;

                    break;
                case (int)INFOR.LED_MOSFET02:
                    if (bHWAction)
                        if (SystemInfor((int)INFOR.LED_MOSFET02) != "") m_Led3 = true;

                    state = !m_Led3;

                    break;
                case (int)INFOR.LED_MOSFET035:
                    if (bHWAction)
                        if (SystemInfor((int)INFOR.LED_MOSFET035) != "") m_Led4 = true;

                    state = !m_Led4;

                    break;
                case (int)INFOR.LED_MOSFET46:
                    if (bHWAction)
                        if (SystemInfor((int)INFOR.LED_MOSFET46) != "") m_Led5 = true;

                    state = !m_Led5;

                    break;
                case (int)INFOR.LED_MOSFET710:
                    if (bHWAction)
                        if (SystemInfor((int)INFOR.LED_MOSFET710) != "") m_Led6 = true;

                    state = !m_Led6;

                    break;
                case (int)INFOR.LED_ROG:
                    if (bHWAction)
                        if (SystemInfor((int)INFOR.LED_ROG) != "") m_Led7 = true;

                    state = !m_Led7;

                    break;
            }

            return state;
        }

        public override void setPhaseLED(int LED, bool ON)
        {
            switch (LED)
            {
                case (int)INFOR.LED_CPU_PHASE:
                    if (SystemInfor((int)INFOR.LED_CPU_PHASE) != "") { }
                    break;
                case (int)INFOR.LED_CPU_VRDY:
                    // ON drives the GPIO low (0) and OFF drives it high.
                    if (SystemInfor((int)INFOR.LED_CPU_VRDY) != "") Class_PELRAVELSuperIOService.hw_setOutputGPIO(5, 1,(ON)?(byte)0: (byte)1,-1,-1,-1);
                    break;
                case (int)INFOR.LED_MOSFET02:
                    if (SystemInfor((int)INFOR.LED_MOSFET02) != "") { }
                    break;
                case (int)INFOR.LED_MOSFET035:
                    if (SystemInfor((int)INFOR.LED_MOSFET035) != "") { }
                    break;
                case (int)INFOR.LED_MOSFET46:
                    if (SystemInfor((int)INFOR.LED_MOSFET46) != "") { }
                    break;
                case (int)INFOR.LED_MOSFET710:
                    if (SystemInfor((int)INFOR.LED_MOSFET710) != "") { }
                    break;
                case (int)INFOR.LED_ROG:
                    if (SystemInfor((int)INFOR.LED_ROG) != "") { }
                    break; 
            }
        }

        /// <summary>
        /// Piecewise quadratic from the raw DrMOS byte to degrees, truncated. Example: 100 gives
        /// -13 + 88.32 + 60.623 = 135.9, so 135.
        /// </summary>
        public int getgetDrMOSTemp(byte  MOSTemp)
        {
            double temp;

            if (MOSTemp < 128)
                temp = ((-0.0013 * (MOSTemp * MOSTemp)) + (0.8832 * MOSTemp) + 60.623);
            else
                temp = ((-0.0029 * (MOSTemp * MOSTemp)) - (0.1207 * MOSTemp) + 111.63);

            return (int)temp;
        }

        public override double getIin(bool bHWAction = false)
        {
            return System.Math.Max(m_Vin, 0);
        }

        public override double getIout(bool bHWAction = false)
        {
            return System.Math.Max(m_Iout, 0);
        }

        public override double getVin(bool bHWAction = false)
        {
            return System.Math.Max(m_Vin, 0);
        }

        public override double getVout(bool bHWAction = false)
        {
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
        /// Efficiency above 100 % is reported as 90. With zero input power the division yields NaN
        /// or infinity rather than throwing.
        /// </summary>
        public override double getEfficiency(bool bHWAction = false)
        {
            double valueE = 0;

            double pin = getPin(bHWAction);
            double pout = getPout(bHWAction);

            valueE = (pout / pin) * 100;

            if (valueE > 100)
                valueE = 90;

            return System.Math.Max(valueE, 0);
        }

        public override string getPoutValue()
        {
            string value = "";

            value = string.Format("{0:00.000} W", getPout());

            return value;
        }

        public override string getEfficiencyValue()
        {
            string value = "";

            value = string.Format("{0:00.0} %", getEfficiency());

            return value;
        }

        public override bool checkCPUAutoPhase()
        {
            return uP1618.checkCPUAutoPhase((int)DEVICE_SLAVE_ADDRESS.CPU_PHASE, apsconfig);
        }

        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int result = 0;

            switch (Phase)
            {
                case (int)INFOR.PHASE_CMC:
                    if (bHWAction)
                        if (SystemInfor((int)INFOR.PHASE_CMC) != "")
                            m_Phase1 = getPhase1();

                    result = m_Phase1;

                    // Only the low nibble is shown; the auto-phase bit is masked off.
                    sPhase = Convert.ToString(result & 0x0F) + " phase";
                    break;
                case (int)INFOR.PHASE_DMOS2:
                    if (bHWAction)
                        if (SystemInfor((int)INFOR.PHASE_DMOS2) != "")
                            m_Phase2 = getPhase2();

                    result = m_Phase2;
                    // The high nibble indexes the two-entry list, so it must be 0 or 1.
                    sPhase = csPhase2To6[(result >> 4)];
                    break;
                case (int)INFOR.PHASE_DMOS3:
                    if (bHWAction)
                        if (SystemInfor((int)INFOR.PHASE_DMOS3) != "")
                            m_Phase3 = getPhase3();

                    result = m_Phase3;
                    sPhase = csPhase2To6[(result >> 4)];
                    break;
                case (int)INFOR.PHASE_DMOS4:
                    if (bHWAction)
                        if (SystemInfor((int)INFOR.PHASE_DMOS4) != "")
                            m_Phase4 = getPhase4();

                    result = m_Phase4;
                    sPhase = csPhase2To6[(result >> 4)];
                    break;
                case (int)INFOR.PHASE_DMOS5:
                    if (bHWAction && SystemInfor((int)INFOR.PHASE_DMOS5) != "")
                        m_Phase5 = getPhase5();

                    result = m_Phase5;
                    sPhase = csPhase2To6[(result >> 4)];
                    break;
                case (int)INFOR.PHASE_DMOS6:
                    if (bHWAction)
                        if (SystemInfor((int)INFOR.PHASE_DMOS6) != "")
                            m_Phase6 = getPhase6();

                    result = m_Phase6;
                    sPhase = csPhase2To6[(result >> 4)];
                    break;
                case (int)INFOR.PHASE_svid:
                    int i = 0;
                    if (bHWAction)
                        if ((SystemInfor((int)INFOR.PHASE_CMC) == "CPU Phase Mode" ||
                            (SystemInfor((int)INFOR.PHASE_CMC) == "CPU Phase")))
                        {
                            i = result;
                            switch (i)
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

                    result = m_svid;

                    break;
            }

            return result;
        }

        /// <summary>
        /// Bit 4 is 1 when auto phase is off. The low nibble is 2 plus three GPIO bits, so 2..5
        /// phases.
        /// </summary>
        private int getPhase1()
        {
            int result = (checkCPUAutoPhase() ? 0 : 1) << 4;

            int phase = 2;
            int resultPhase1, resultPhase2, resultPhase3;

            resultPhase1 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 5);
            resultPhase2 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 6);
            resultPhase3 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 7);

            phase = phase + resultPhase1 + resultPhase2 + resultPhase3;

            return result + phase;
        }

        private int getPhase2()
        {
            byte result = 0;
            result = (byte)Class_PELRAVELCommService.readIOPort(0x50C);
            result &= 0x01;

            return (result == 0x01) ? 0 : 1;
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
            switch (Phase)
            {
                case (int)INFOR.PHASE_CMC:
                    if (SystemInfor((int)INFOR.PHASE_CMC) != "")
                        setPhase1(PhaseNum);
                    break;
                case (int)INFOR.PHASE_DMOS2:
                    if (SystemInfor((int)INFOR.PHASE_DMOS2) != "")
                        setPhase2(PhaseNum);
                    break;
                case (int)INFOR.PHASE_DMOS3:
                    if (SystemInfor((int)INFOR.PHASE_DMOS3) != "")
                        setPhase3(PhaseNum);
                    break;
                case (int)INFOR.PHASE_DMOS4:
                    if (SystemInfor((int)INFOR.PHASE_DMOS4) != "")
                        setPhase4(PhaseNum);
                    break;
                case (int)INFOR.PHASE_DMOS5:
                    if (SystemInfor((int)INFOR.PHASE_DMOS5) != "")
                        setPhase5(PhaseNum);
                    break;
                case (int)INFOR.PHASE_DMOS6:
                    if (SystemInfor((int)INFOR.PHASE_DMOS6) != "")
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

        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            byte value = 0;
            switch (FuncType)
            {
                case (int)INFOR.EXTREME64_ENABLE:
                    int key = 5;
                    // Bit 5 of the A1 CMOS byte.
                    byte valueKey = Convert.ToByte(Class_PELRAVELCommService.readCMOS((int)addrCMOSConfig.CMOSConfig_A1, (int)addrCMOSOffset.CMOSOffset_A1));
                    BitArray bitsKey = new BitArray(new byte[] { valueKey });
                    int Keyvalue = bitsKey[key] ? 1 : 0;
                    value = (bitsKey[key]) ? (byte)1 : (byte)0;
                    break;
                case (int)INFOR.XMP_ENABLE:
                    int element = 4;
                    byte valueXMP = Convert.ToByte(Class_PELRAVELCommService.readCMOS((int)addrCMOSConfig.CMOSConfig_A1, (int)addrCMOSOffset.CMOSOffset_A1));
                    BitArray bits = new BitArray(new byte[] { valueXMP });
                    
                    bool[] boolArray1 = new bool[bits.Count];
                    bits.CopyTo(boolArray1, 0);
                    byte[] bNewFlag = boolArray1.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                                        
                    // Bit 4 of the A1 CMOS byte, copied out as 0 or 1.
                    value = bNewFlag[element]; 
                    break;
                case (int)INFOR.TDC:
                    value = Convert.ToByte(Class_PELRAVELCommService.readCMOS((int)addrCMOSConfig.CMOSConfig_A0, (int)addrCMOSOffset.CMOSOffset_A0));
                    // The low 6 bits hold the value. For that CPU name, values up to 0x1B are
                    // reported as 0x1B.
                    value &= 0x3F;
                    string sCPUName = "", sCPUName1 = "", sCPUName2 = "";

                    Class_MSICPUService.getCPUInfo_Name(ref sCPUName, ref sCPUName1, ref sCPUName2);
                    if (sCPUName1.ToUpper() == "2600K")
                        if (value <= 0x1B)
                            value = 0x1B;

                    break;
                case (int)INFOR.PLLOVERRIDE:
                    int type = 6; int size = 7;
                    // Starts as "Auto" so a value of 3 in the top two bits, which has no name,
                    // still shows "Auto".
                    sFunc = vt.PLLOverride[0];              // for load default value can't read pll_override in CMOS

                    byte nMPLLoverride = Convert.ToByte(Class_PELRAVELCommService.readCMOS((int)addrCMOSConfig.CMOSConfig_A0, 0xD8));
                    // The top two bits of CMOS offset 0xD8, giving a value of 0..3.
                    value = (byte)(nMPLLoverride >> type);
                    if (value < vt.PLLOverride.Count())
                        sFunc = vt.PLLOverride[value];
                    break;
                case (int)INFOR.VTT:
                    int iPos = 7, vPos = 1; 
                    byte _VTT1 = Convert.ToByte(Class_PELRAVELCommService.readCMOS((int)addrCMOSConfig.CMOSConfig_A1, (int)addrCMOSOffset.CMOSOffset_A1));

                    BitArray bits3 = new BitArray(new byte[] { _VTT1 });
                    bool[] boolArray = new bool[bits3.Count];
                    bits3.CopyTo(boolArray, 0);
                    // sFunc reflects bit 1 and the return value reflects bit 7 of the same byte.
                    bool tvtt = boolArray[vPos];

                    sFunc = (tvtt) ? "1" : "0";
                    value = bits3[iPos] ? (byte)1 : (byte)0;
                    break;
                default:
                    break;

            }

            return value;
        }

        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte _CPUConfigNew1 = 0;
            int element = 2; int setElement = 1; int SETKEY = 1;
            int iNewValue = 0;
            bool[] boolArray;
            byte[] bNewFlag;
            int bit = 0, vtt = 1, avr = 2, le = 4, tlPos = 5, slPos = 6;
            switch (FuncType)
            {
                case (int)INFOR.EXTREME64_ENABLE:
                    setElement = SystemInfor((int)INFOR.CPU_NAME).ToUpper() == "P67" ? 1 : 3;

                    _CPUConfigNew1 = (byte)Class_PELRAVELCommService.readCMOS((int)addrCMOSConfig.CMOSConfig_A1, 0xE7);
                    BitArray bitsNew1 = new BitArray(new byte[] { _CPUConfigNew1 });
                    boolArray = new bool[bitsNew1.Count];
                    bitsNew1.CopyTo(boolArray, 0);
                    bNewFlag = boolArray.Select(bit1 => (byte)(bit1 ? 1 : 0)).ToArray();
                                        
                    bNewFlag[setElement] = ValueToSet;
                    bNewFlag[element] = (byte)SETKEY;
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(bNewFlag);
                    iNewValue = bNewFlag.Aggregate(0, (acc, e) => (acc << 1) | e);
                    Class_PELRAVELCommService.writeCMOS((int)addrCMOSConfig.CMOSConfig_A1, 0xE7, iNewValue);
                    break;
                case (int)INFOR.XMP_ENABLE:
                    setElement = 4;
                    element = 5;
                    _CPUConfigNew1 = (byte)Class_PELRAVELCommService.readCMOS((int)addrCMOSConfig.CMOSConfig_A1, (int)addrCMOSOffset.CMOSOffset_A1);
                    BitArray bitsNew2 = new BitArray(new byte[] { _CPUConfigNew1 });
                    boolArray = new bool[bitsNew2.Count];
                    bitsNew2.CopyTo(boolArray, 0);
                    bNewFlag = boolArray.Select(bit2 => (byte)(bit2 ? 1 : 0)).ToArray();
                   
                    bNewFlag[setElement] = ValueToSet;
                    bNewFlag[element] = (byte)SETKEY;
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(bNewFlag);
                    iNewValue = bNewFlag.Aggregate(0, (acc, e) => (acc << 1) | e);
                    Class_PELRAVELCommService.writeCMOS((int)addrCMOSConfig.CMOSConfig_A1, (int)addrCMOSOffset.CMOSOffset_A1, iNewValue);
                    // Writing 0x86 to I/O port 0xB2, the SMI command port, follows the CMOS write
                    // so the firmware acts on the new flags.
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case (int)INFOR.TDC:
                    element = 7;
                    byte sValueToSet = (byte)(Convert.ToDouble(ValueToSet));
                    // Bits 7 and 6 are both set along with the value, so only values below 0x40
                    // survive intact.
                    sValueToSet |= (byte)(0x1 << element);   // Bit 7 1 is on
                    int bitValue1_High = 6;
                    sValueToSet |= (byte)(0x1 << bitValue1_High);   // Bit 6 1 is on

                    Class_PELRAVELCommService.writeCMOS((int)addrCMOSConfig.CMOSConfig_A0, (int)addrCMOSOffset.CMOSOffset_A0, sValueToSet);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case (int)INFOR.PLLOVERRIDE:
                    int iPos = 6, vPos = 7;

                    byte _val2 = (byte)Class_PELRAVELCommService.readCMOS((int)addrCMOSConfig.CMOSConfig_A0, (int)0xD8);
                    _val2 &= 0x3F;
                    byte sValueToSet1 = (byte)(Convert.ToDouble(ValueToSet));
                    // The value goes into bits 6-7, the old low 6 bits are kept, and bit 0 is
                    // forced on. Example: value 2 over old 0x14 gives 0x80|0x14|1 = 0x95.
                    sValueToSet1 = (byte)(sValueToSet1 << iPos | _val2);
                    sValueToSet1 |= (1);
                    Class_PELRAVELCommService.writeCMOS((int)addrCMOSConfig.CMOSConfig_A0, (int)0xD8, sValueToSet1);
                    break;
                case (int)INFOR.C1E_SUPPORTCTL:
                    setElement = 4;
                    byte _CPUConfigNew3 = (byte)Class_PELRAVELCommService.readCMOS((int)addrCMOSConfig.CMOSConfig_A1, (int)addrCMOSOffset.CMOSOffset_A1);

                    BitArray bitsNew3 = new BitArray(new byte[] { _CPUConfigNew3 });
                    // Always sets bit 4, whatever ValueToSet holds.
                    bitsNew3[setElement] = true;
                    int[] iNew3 = new int[1];
                    bitsNew3.CopyTo(iNew3, 0);
                    Class_PELRAVELCommService.writeCMOS((int)addrCMOSConfig.CMOSConfig_A1, (int)addrCMOSOffset.CMOSOffset_A1, iNew3[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case (int)INFOR.VTT:
                    _CPUConfigNew1 = (byte)Class_PELRAVELCommService.readCMOS((int)addrCMOSConfig.CMOSConfig_A1, (int)addrCMOSOffset.CMOSOffset_A1);

                    BitArray ba1 = new BitArray(new byte[] { _CPUConfigNew1 });
                    // Bits 0 and 6 are cleared, bits 2 and 4 are set, bits 1 and 5 follow
                    // ValueToSet > 0, and bit 7 is kept.
                    ba1[bit] = false;
                    ba1[vtt] = (ValueToSet > 0) ? true : false;
                    ba1[avr] = true;
                    ba1[le] = true;
                    ba1[tlPos] = (ValueToSet > 0) ? true : false;
                    ba1[slPos] = false;
                    int[] iNew4 = new int[1];
                    ba1.CopyTo(iNew4, 0);
                    Class_PELRAVELCommService.writeCMOS((int)addrCMOSConfig.CMOSConfig_A1, (int)addrCMOSOffset.CMOSOffset_A1, iNew4[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                default:
                    break;

            }
        }

        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)INFOR.RING_RATIO:
                    if (SystemInfor((int)INFOR.RING_RATIO) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)INFOR.CORE1_VID:
                    if (SystemInfor((int)INFOR.CORE1_VID) != "")
                        setSVIDVol((int)vt.Vol1[pos]);
                    break;
                case (int)INFOR.CORE2_CR_VID:
                    if (SystemInfor((int)INFOR.CORE2_CR_VID) != "")
                        setVol1((int)vt.Vol2[pos]);
                    break;
                case (int)INFOR.RING_VID:
                    if (SystemInfor((int)INFOR.RING_VID) != "")
                        setRingVol((int)vt.Vol3[pos]);
                    break;
                case (int)INFOR.SYSTEM_AGENT_VID:
                    if (SystemInfor((int)INFOR.SYSTEM_AGENT_VID) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)INFOR.GTCORE_VID:
                    if (SystemInfor((int)INFOR.GTCORE_VID) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)INFOR.DRAM_SVID:
                    if (SystemInfor((int)INFOR.DRAM_SVID) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[pos]);
                    break;
                case (int)INFOR.DDR_VREF_CHA1:
                    // The GPIO is enabled before every VREF write, even when the item is not
                    // listed for the board.
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO((int)GPIOGroup.GPIO30, (int)GPIOPort.PIN37);
                    if (SystemInfor((int)INFOR.DDR_VREF_CHA1) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
                    
                    break;
                case (int)INFOR.DDR_VREF_CHA2:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO((int)GPIOGroup.GPIO30, (int)GPIOPort.PIN37);
                    if (SystemInfor((int)INFOR.DDR_VREF_CHA2) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRefToSMBVal[pos]);
                    
                    break;
                case (int)INFOR.DDR_VREF_CHB1:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO((int)GPIOGroup.GPIO30, (int)GPIOPort.PIN37);
                    if (SystemInfor((int)INFOR.DDR_VREF_CHB1) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRefToSMBVal[pos]);
                  
                    break;
                case (int)INFOR.DDR_VREF_CHB2:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO((int)GPIOGroup.GPIO30, (int)GPIOPort.PIN37);
                    if (SystemInfor((int)INFOR.DDR_VREF_CHB2) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
                   
                    break;
                case (int)INFOR.DDR_VREF_GT5:
                    if (SystemInfor((int)INFOR.DDR_VREF_GT5) != "")
                        setGTVol((int)vt.DDRRef5[pos]);
                    break;
                case (int)INFOR.DDR_VREF_USER:
                    if (SystemInfor((int)INFOR.DDR_VREF_USER) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRefToSMBVal[pos]);

                    break;
                case (int)INFOR.CORE1_VID_OFFSET:
                    if (SystemInfor((int)INFOR.CORE1_VID_OFFSET) != "")
                        setVolOffset((int)Class.Class_MSICPUService.MAILBOX_OFFSET_INDEX.CPU_CORE, (int)vt.VolOffset1[pos]);
                    break;
                case (int)INFOR.CORE2_VID_OFFSET:
                    if (SystemInfor((int)INFOR.CORE2_VID_OFFSET) != "")
                        setVolOffset((int)Class.Class_MSICPUService.MAILBOX_OFFSET_INDEX.DRAM_SVID, (int)vt.VolOffset2[pos]);
                    break;
                case (int)INFOR.RING_VID_OFFSET:
                    if (SystemInfor((int)INFOR.RING_VID_OFFSET) != "")
                        setVolOffset((int)Class.Class_MSICPUService.MAILBOX_OFFSET_INDEX.GT_AND_RING, (int)vt.VolOffset3[pos]);
                    break;
                case (int)INFOR.SYSTEM_AGENT_VID_OFFSET:
                    if (SystemInfor((int)INFOR.SYSTEM_AGENT_VID_OFFSET) != "")
                        setVolOffset((int)Class.Class_MSICPUService.MAILBOX_OFFSET_INDEX.CPU_SA, (int)vt.VolOffset4[pos]);
                    break;
                case (int)INFOR.GT_VID_OFFSET:
                    if (SystemInfor((int)INFOR.GT_VID_OFFSET) != "")
                        setVolOffset((int)Class.Class_MSICPUService.MAILBOX_OFFSET_INDEX.ANALOG_IO, (int)vt.VolOffset5[pos]);
                    break;
                case (int)INFOR.VTT_VID_OFFSET:
                    if (SystemInfor((int)INFOR.VTT_VID_OFFSET) != "")
                        setVolOffset((int)Class.Class_MSICPUService.MAILBOX_OFFSET_INDEX.PCH, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// Inverse of the getter conversion: 1/100000 V becomes 1/1024 V units. Example:
        /// 120000*1024/10000 = 12288, and (12288+5)/10 = 1229. The "Auto" entry (-1) is sent as 0.
        /// </summary>
        private void setVol1(int pos)
        {
            Class_MSICPUService.setMailBoxData((int)Class.Class_MSICPUService.MAILBOX_CMD_CODE.set_volt_if, (int)Class.Class_MSICPUService.MAILBOX_CMD_SUB.sub_vcore, (pos < 0) ? 0 : ((pos * 1024 / 10000 + 5) / 10), false);
        }

        /// <summary>
        /// Example: 180000 gives 18432, and (18432+5)/10 = 1843, matching the value getSVIDOffset
        /// decodes back to 180000. Every table entry times 1024 stays well inside int range.
        /// </summary>
        private void setSVIDVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData((int)Class.Class_MSICPUService.MAILBOX_CMD_CODE.set_vsid, 0, (Vol < 0) ? 0 : ((Vol * 1024 / 10000 + 5) / 10), false);
        }

        private void setRingVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData((int)Class.Class_MSICPUService.MAILBOX_CMD_CODE.set_volt_if, (int)Class.Class_MSICPUService.MAILBOX_CMD_SUB.sub_v_ring, (Vol < 0) ? 0 : ((Vol * 1024 / 10000 + 5) / 10), false);
        }

        private void setGTVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData((int)Class.Class_MSICPUService.MAILBOX_CMD_CODE.set_volt_if, (int)Class.Class_MSICPUService.MAILBOX_CMD_SUB.sub_gfxvcore, (Vol < 0) ? 0 : ((Vol * 1024 / 10000 + 5) / 10), false);
        }


        /// <summary>
        /// A zero offset is sent as is; others are converted to 1/1024 units. Example:
        /// 500*1024/10000 = 51, and (51+5)/10 = 5.
        /// </summary>
        private void setVolOffset(int Vol, int Offset)
        {
            Class_MSICPUService.setMailBoxOffsetData(Vol, (Offset == 0) ? Offset : ((Offset * 1024 / 10000 + 5) / 10));
        }

        /// <summary>
        /// An empty string means the item does not exist on this board. Most getters and setters
        /// check for it before touching hardware. index selects the sub-field, such as image path,
        /// x/y position or flag.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string str = "";
            byte value;

            switch (info)
            {
                case 128:
                    str = "Intel";
                    break;
                case 129:
                    str = "Z87";
                    break;
                case 130:
                    str = "Intel";
                    break;
                case 131:
                    str = "Z87";
                    break;
                case 132:
                    str = "Nuvoton";
                    break;
                case 133:
                    str = "NCT6779D";
                    break;
                case (int)INFOR.RING_RATIO:
                    // The ring ratio control appears only when the ring table ends at 80.
                    str = (vt.RingRatio[vt.RingRatio.Count - 1] == 80) ? "Ring Ratio" : "";
                    break;
                case (int)INFOR.CPU_RATIO:
                    str = "CPU Ratio";
                    break;
                case (int)INFOR.GPU_FREQ:
                    str = "1";
                    break;
                case 2:
                    str = "1";
                    break;
                case 134:
                    str = "100";
                    break;
                case (int)INFOR.BASE_CLOCK:
                    str = "Base Clock (MHz)";
                    break;
                case 33:
                    str = "1";
                    break;
                case 36:
                    str = "1";
                    break;
                case (int)INFOR.CORE1_VID:
                    str = "VCCIN Voltage";
                    break;
                case (int)INFOR.CORE2_CR_VID:
                    str = "CPU Core Voltage";
                    break;
                case (int)INFOR.DRAM_SVID:
                    str = "DRAM Voltage";
                    break;
                case 13:
                    str = "DDR VREF";
                    break;
                case (int)INFOR.VCC_IN:
                    str = "GT Voltage";
                    break;
                case (int)INFOR.CPU_IO_VOLT:
                    str = "DRAM Voltage";
                    break;
                case (int)INFOR.DRAM_VOLT:
                    str = "CPU IO Voltage";
                    break;
                case 46:
                    str = "1";
                    break;
                case (int)INFOR.FAN1_CONTROL:
                    str = "CPU Fan";
                    break;
                case (int)INFOR.FAN3_CONTROL:
                    str = "System Fan 1";
                    break;
                case (int)INFOR.FAN4_CONTROL:
                    str = "System Fan 2";
                    break;
                case (int)INFOR.FAN5_CONTROL:
                    str = "System Fan 3";
                    break;
                case (int)INFOR.LED_CPU_PHASE:
                    switch (index)
                    {
                        case 2:
                            str = "image2\\LED\\AllD\\All_Default.bmp";
                            break;
                        case 3:
                            str = "image2\\LED\\All\\All_Down.bmp";
                            break;
                        case 4:
                            str = "image2\\LED\\All\\All_Over.bmp";
                            break;
                        case 5:
                            str = "image2\\LED\\All\\All_Disable.bmp";
                            break;
                        case 15:
                            break;
                        default:
                            int count = 0;
                            if (SystemInfor((int)INFOR.PHASE_CMC, index) != "") count++;
                            if (SystemInfor((int)INFOR.PHASE_DMOS2, index) != "") count++;
                            if (SystemInfor((int)INFOR.PHASE_DMOS3, index) != "") count++;
                            if (SystemInfor((int)INFOR.PHASE_DMOS4, index) != "") count++;
                            if (SystemInfor((int)INFOR.PHASE_DMOS5, index) != "") count++;
                            if (SystemInfor((int)INFOR.PHASE_DMOS6, index) != "") count++;
                            break;
                    }
                    break;
                case (int)INFOR.LED_CPU_VRDY:
                    switch (index)
                    {
                        case 2:
                            if (SystemInfor((int)INFOR.PHASE_CMC, index) != "") str = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp";
                            break;
                        case 3:
                            str = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Down.bmp";
                            break;
                        case 4:
                            str = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Over.bmp";
                            break;
                        case 5:
                            str = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Disable.bmp";
                            break;
                        case 6:
                            str = "630";
                            break;
                        case 7:
                            str = "14";
                            break;
                        case 8:
                            str = "8";
                            break;
                        case 9:
                            str = "557";
                            break;
                        case 10:
                            str = "15";
                            break;
                        default:
                            str = (SystemInfor((int)INFOR.PHASE_CMC, index) == "") ? "" : SystemInfor((int)INFOR.PHASE_CMC, index) + " LED";
                            break;
                    }
                    break;
                case (int)INFOR.LED_MOSFET02:
                    switch (index)
                    {
                        case 2:
                            if (SystemInfor((int)INFOR.PHASE_DMOS2, index) != "") str = "image2\\LED\\drmos\\DrMOS LED_(default).bmp";
                            break;
                        case 3:
                            str = "image2\\LED\\drmos\\DrMOS LED_(down).bmp";
                            break;
                        case 4:
                            str = "image2\\LED\\drmos\\DrMOS LED_(over).bmp";
                            break;
                        case 5:
                            str = "image2\\LED\\drmos\\DrMOS LED_(disable).bmp";
                            break;
                        case 6:
                            str = "458";
                            break;
                        case 7:
                            str = "14";
                            break;
                        case 8:
                            str = "1";
                            break;
                        case 9:
                            str = "537";
                            break;
                        case 10:
                            str = "15";
                            break;
                        case 11:
                        case 12:
                        case 13:
                        case 14:
                        case 15:
                        case 16:
                            break;
                        case 17:
                            str = "1";
                            break;
                        case 18:
                            str = "1";
                            break;
                        default:
                            str = (SystemInfor((int)INFOR.PHASE_DMOS2, index) == "") ? "" : SystemInfor((int)INFOR.PHASE_DMOS2, index) + " LED";
                            break;
                    }
                    break;
                case 102:
                    switch (index)
                    {
                        case 6:
                            str = "686";
                            break;
                        case 7:
                            str = "48";
                            break;
                        default:
                            str = "1";
                            break;
                    }
                    break;
                case 101:
                    switch (index)
                    {
                        case 6:
                            str = "430";
                            break;
                        case 7:
                            str = "68";
                            break;
                        default:
                            str = "image2\\LED\\N_CPU_Intel.bmp";
                            break;
                    }
                    break;
                case 104:
                    switch (index)
                    {
                        case 6:
                            str = "589";
                            break;
                        case 7:
                            str = "36";
                            break;
                        default:
                            str = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case 105:
                    switch (index)
                    {
                        case 6:
                            str = "630";
                            break;
                        case 7:
                            str = "36";
                            break;
                        default:
                            str = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case 109:
                    switch (index)
                    {
                        case 6:
                            str = "686";
                            break;
                        case 7:
                            str = "93";
                            break;
                        default:
                            str = "1";
                            break;
                    }
                    break;
                case 114:
                    str = "1";
                    break;
                case 115:
                    str = "1";
                    break;
                case 118:
                    str = "1";
                    break;
                case 119:
                    str = "";
                    break;
                case (int)INFOR.CPU_TEMP:
                    str = "CPU";
                    break;
                case (int)INFOR.SYSTEM_TEMP:
                    str = "System";
                    break;
                case (int)INFOR.NB_TEMP:
                    str = "";
                    break;
                case 126:
                    str = "Realtek";
                    break;
                case 138:
                    str = "1";
                    break;
                case 140:
                    value = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // Bit 7 of the BIOS flag byte.
                    str = (value >> 7 == 1) ? "1" : "";
                    break;
                case 139:
                    value = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Bit 6 of the flag byte.
                    value &= 0x40;
                    str = (value >> 6 == 1) ? "1" : "";
                    break;
            }

            return str;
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

        public enum HWMON2
        {
            SYSTEM_TEMP = 26900000
        }
        public enum GPIOPort
        {
            PIN37 = 26800000
        }
        public enum GPIOGroup
        {
            GPIO30 = 26700000
        }
        public enum addrCMOSConfig
        {
            CMOSConfig_A1 = 26600000,
            CMOSConfig_A0
        }
        public enum addrCMOSOffset
        {
            CMOSOffset_A1 = 26500000,
            CMOSOffset_A0
        }
        public enum GP_Option_Choice
        {
            GP_SILENT = 26400000,
            GP_PERFORMANCE,
            GP_NORMAL
        }
        public enum FanReg
        {
            Mode = 26300000,
            CPU_fan1_mode,
            CPU_fan2_mode,
            Critical_temperature,
            Fan_mode,
            Target
        }
        public enum CURRENTBOARD
        {
            HASWELL = 26200000
        }
        public enum HWMON1
        {
            VCCIN = 26100000,
            CC5V,
            CC112,
            CC5,
            CCVSB,
            VTT,
            VBAT,
            VCC33SB,
            VDDIO,
            CC12
        }
        public enum FanSensor
        {
            fan_cpu1 = 26000000,
            fan_cpu2,
            fan_hsw1,
            fan_hsw2
        }
        public enum INFOR
        {
            FAN1_CONTROL = 25900000,
            FAN2_CONTROL,
            FAN3_CONTROL,
            FAN4_CONTROL,
            FAN5_CONTROL,
            FAN_CONTROL_4,
            GPU_FREQ,
            GPU_RATIO,
            RING_RATIO,
            CORE1_VID,
            CORE2_CR_VID,
            RING_VID,
            SYSTEM_AGENT_VID,
            GTCORE_VID,
            DRAM_SVID,
            DDR_VREF_CHA1,
            DDR_VREF_CHA2,
            DDR_VREF_CHB1,
            DDR_VREF_CHB2,
            DDR_VREF_GT5,
            DDR_VREF_USER,
            CORE1_VID_OFFSET,
            CORE2_VID_OFFSET,
            RING_VID_OFFSET,
            SYSTEM_AGENT_VID_OFFSET,
            GT_VID_OFFSET,
            VTT_VID_OFFSET,
            VCC_IN,
            CPU_IO_VOLT,
            DRAM_VOLT,
            GT_VOLT,
            VCH,
            VTT_VID,
            VBAT_VOLT,
            CPU_RATIO,
            PLLOVERRIDE,
            BASE_CLOCK,
            PHASE_CMC,
            PHASE_DMOS2,
            FanThreshold,
            DDR_MBID,
            CPU_ITEM_GROUP,
            PHASE_DMOS3,
            PHASE_DMOS4,
            PHASE_DMOS5,
            PHASE_DMOS6,
            LED_CPU_PHASE,
            LED_CPU_VRDY,
            LED_MOSFET02,
            LED_MOSFET035,
            LED_MOSFET46,
            LED_MOSFET710,
            LED_ROG,
            PHASE_svid,
            EXTREME64_ENABLE,
            XMP_ENABLE,
            TDC,
            VTT,
            CPU_NAME,
            C1E_SUPPORTCTL,
            CPU_TEMP,
            SYSTEM_TEMP,
            NB_TEMP,
            CPU_RAW_TEMP,
            TJ_MAX_TEMP,
            MOSFET_1_TEMP,
            MOSFET_2_TEMP,
            MOSFET_3_TEMP,
            MOSFET_4_TEMP,
            MOSFET_5_TEMP,
            MOSFET_6_TEMP,
            MOSFET_7_TEMP,
            MOSFET_8_TEMP,
            MOSFET_9_TEMP,
            MOSFET_10_TEMP
        }
    }
}
