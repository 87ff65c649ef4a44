using System;
using System.Collections.Generic;
using System.Linq;
using ExtensionMethods;
using System.Threading;
using System.Collections;
using System.Threading.Tasks;
using CommandCenter.CPU;
using CommandCenter.CPU.AMD;
using CommandCenter;
using CommandCenter.Class;
using CommandCenter.UPI;
using CommandCenter.DDR;
using System.Management;
using System.Windows;
using CommandCenter.DDR.Timing;
using Microsoft.Win32;

namespace CommandCenter.MB.H81
{
    class MS7817_4 : Mainboard
    {
        #region -Const Variable-
        private const Int32 VOLTAGE = 0;
        private const Int32 OVERVOTAGE = 0x4E20;
        /// <summary>
        /// 100000 units per volt. All voltage tables, thresholds and mailbox conversions use this
        /// scale.
        /// </summary>
        private const Int32 VOLT_UNIT = 100000;
        private const Int32 VOLT_STEP = 8;

        /// <summary>
        /// SMBus slave addresses and command ports. 0xFF marks a rail that has no device on this
        /// board.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS : int
        {
            CLOCK_GEN = 0xD2,  //210

            VOL1_SLV = 0xFF,  //255
            VOL1_PORT = 0xFF, //255
            VOL2_SLV = 0xFF,  //255
            VOL2_PORT = 0xFF, //255
            VOL3_SLV = 0xFF,  //255
            VOL3_PORT = 0xFF, //255
            VOL4_SLV = 0x20,  //32
            VOL4_PORT = 0x01, //1
            VOL5_SLV = 0x20,  //32
            VOL5_PORT = 0x02, //2
            VOL6_SLV = 0x26,  //38
            VOL6_PORT = 0x01, //1
            
            REFVOL1_SLV = 0x26,  //38
            REFVOL1_PORT = 0x02, //2
            REFVOL2_SLV = 0x26,  //38
            REFVOL2_PORT = 0x03, //3
            REFVOL3_SLV = 0x28,  //40
            REFVOL3_PORT = 0x01, //1
            REFVOL4_SLV = 0x28,  //40
            REFVOL4_PORT = 0x02, //2
            REFVOL5_SLV = 0x8A,  //138
            REFVOL5_PORT = 0xFF, //255
            REFVOL6_SLV = 0xFF,  //255
            REFVOL6_PORT = 0xFF, //255

            CPU_PHASE = 0x8A,  //138
            POWER_METER = 0xB4,  //180
            POWERGEN = 0x00, //0
            HW_MONITOR2 = 0x5C,  //92
            HW_MONITOR3 = 0x5A,  //90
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
            DRMOS10 = 0x1A,
        }

        private enum POWERCARD
        {
            V1 = 32,
            V2 = 33,
            V3 = 34,
        }

        /// <summary>
        /// Limits in VOLT_UNIT (100000 = 1 V), except the FSB limits, which are in MHz. Only the
        /// Upper values are used for warnings; the Lower rail values are unused.
        /// </summary>
        private enum VOLTAGE_THRESHOLD : int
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
        #endregion
        private long m_Vol1, m_Vol2, m_Vol3, m_Vol4, m_Vol5, m_Vol6;
        private long m_RefVol1, m_RefVol2, m_RefVol3, m_RefVol4, m_RefVol5, m_RefVol6;
        private long m_VolOffset1, m_VolOffset2, m_VolOffset3, m_VolOffset4, m_VolOffset5, m_VolOffset6;
        private float m_GPUFrequency;
        private float m_HWVol1, m_HWVol2, m_HWVol3, m_HWVol4, m_HWVol5, m_HWVol6, m_HWVol7;
        private bool m_Led1, m_Led2, m_Led3, m_Led4, m_Led5, m_Led6, m_Led7;

        private Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        private Class_MSISMBService Class_MSISMBService = null;
        private Class_PELRAVELClockService Class_PELRAVELClockService = null;
        private Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        private Class_MSICPUService Class_MSICPUService = null;
        private Class_MSIWMIService Cass_MSIWMIService = null;
        private Class_MSIDDRService Class_MSIDDRService = null;

        private DDRTIMING ddrtiming = null;
        private CPU.CPU CPU = null;
        private uP1618 uP1618 = null;

        //Sensor Voltage
        private float m_CPUSensorVolt = 0.0f, m_33SensorVolt = 0.0f, m_5SensorVolt = 0.0f, m_12SensorVolt = 0.0f, m_GPUSensorVolt = 0.0f;
        //CPU overlock
        private float m_GTMutilper = 0, m_RingMutilper = 0, m_CPUMutilper = 0;
        private int m_OCGenie = 0, m_CoreNo = 0, m_ThreadNo = 0, m_CPUTemp = 0, m_SYSTemp = 0, m_NBTemp = 0, m_MOSTemp1 = 0, m_MOSTemp2 = 0, m_MOSTemp3 = 0, m_MOSTemp4 = 0, m_MOSTemp5 = 0, m_MOSTemp6 = 0, m_MOSTemp7 = 0, m_MOSTemp8 = 0, m_MOSTemp9 = 0, m_MOSTemp10 = 0, m_CPUFan = 0, m_SYSFan1 = 0, m_SYSFan2 = 0, m_SYSFan3 = 0, m_SYSFan4 = 0, m_SYSFan5 = 0;
        private double m_Iin = 0, m_Iout = 0, m_Vin = 0, m_Vout = 0;
        private int m_Phase1 = 0, m_Phase2 = 0, m_Phase3 = 0, m_Phase4 = 0, m_Phase5 = 0, m_Phase6 = 0, m_svid = 0;
        private int GPMode = 0, OCMode = 0, vtt = -1, vttVol = -1;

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
        
        //**********************************************************
        public MS7817_4(string _sMB)
        {
            sMB = _sMB;
            Class_PELRAVELCommService = new Class_PELRAVELCommService("INTEL", sMB.IndexOf("H81") != -1 ? "H81" : sMB.IndexOf("H87") != -1 ? "H87" : "B85", 0, 0, 1, 0, 0, (int)(DEVICE_SLAVE_ADDRESS.HW_MONITOR2), (int)(DEVICE_SLAVE_ADDRESS.HW_MONITOR3), 0x02);
            Class_PELRAVELSuperIOService = new Class_PELRAVELSuperIOService();
            Class_MSISMBService = new Class_MSISMBService();
            Class_PELRAVELClockService = new Class_PELRAVELClockService("ICCPROXY_9", "");
            
            Class_MSICPUService = new Class_MSICPUService();
            Class_MSIBIOSDataService = new Class_MSIBIOSDataService();
            Class_MSIDDRService = new Class_MSIDDRService();

            CPU = new CommandCenter.CPU.Intel.HaswellCPU.HaswellCPU(Class_PELRAVELCommService, Class_MSICPUService);

            ddrtiming = new DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, SystemInfor((int)SYSTEMINFOR.MBChipset), 2);
            uP1618 = new uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);

            // Builds every selection table for SYSTEMINFOR values below PhaseLimit2to6, in
            // parallel. Each buildTable case writes only its own list, so cases must not share a
            // list if they run concurrently. A rail whose SystemInfor label is empty gets no
            // table.
            Parallel.For(0, (int)SYSTEMINFOR.PhaseLimit2to6, i =>
            {
                Class_LogMessage.WriteLog(String.Format("Motherboard-{0}", ((SYSTEMINFOR)i).ToString()));
                buildTable(i);
            });

            // Looks for a rail labelled VTT and caches its current index. vtt and vttVol stay -1
            // when there is none, and runGPMode then skips the VTT step. This loop needs the
            // tables from the Parallel.For above.
            for (int i = (int)SYSTEMINFOR.Vol1; i <= (int)SYSTEMINFOR.Vol6; i++)
            {
                if (SystemInfor(i).ToUpper().IndexOf("VTT") > -1)
                {
                    getVol(i, ref vtt, true);
                    vttVol = i;
                }
            }

            // The phase limit and config byte lists are filled after the tables; checkCPUAutoPhase
            // and setPhase1 pass apsconfig through as is.
            buildPhaseLimit();
            buildPhaseConfig();

            // DefaultValue is filled by the monitor service. The default-fan methods index it
            // directly up to element 49, so it must hold at least 50 entries.
            Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref DefaultValue);
        }

        /// <summary>
        /// The timing range is built here, after construction, instead of in the constructor.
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
            apslimit.Add(0x4F);//79
            apslimit.Add(0x38);//56
            apslimit.Add(0x1F);//31
            apslimit.Add(0x08);//8
            apslimit.Add(0x04);//4
        }

        private void buildPhaseConfig()
        {
            apsconfig.Add(0x45);//69
            apsconfig.Add(0x23);//35
            apsconfig.Add(0x01);//1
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

        /// <summary>
        /// BList and TIMING1 ranges come from the DDR timing object; every other timing comes from
        /// the DDR service.
        /// </summary>
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            if (Timing == (int)SYSTEMINFOR.BList || Timing == (int)SYSTEMINFOR.TIMING1)
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }

        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string value = "";
            value = ddrtiming.getHaswellTimingValue(Timing, Channel).ToString();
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

        public override MyExtensions.DDRData GetDDRData(byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }

        /// <summary>
        /// Decodes the memory ratio from the MCHBAR word at 0xFED15E00. The low nibble is the
        /// ratio, returned via ref. Bit 4 selects the reference: clear means 133.33 MHz, set means
        /// 100 MHz, both scaled by blck/100 and doubled. Example: ratio 8, blck 100, bit 4 clear
        /// gives (8*2*13333 + 5) * 100 / 10000 = 2133. With bit 4 set it gives 8*2*100 = 1600.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int value = 0;
            value = Class_PELRAVELCommService.readMemory(0xFED15E00);
            int b1 = (value & 0x0010) >> 4;
            value &= 0x000F;
            // ratio receives the nibble before value is reused for the frequency.
            ratio = value;
            if (b1 == 0)
                value = (int)Convert.ToDouble((value * 2 * 13333 + 5) * blck / 10000);
            else
                value = (int)Convert.ToDouble(value * 2 * 10000 * blck / 10000);
            return (float)value;
        }

        /// <summary>
        /// Both factors are truncated to int before multiplying. Example: 99.8 MHz x 35.0 gives 99
        /// * 35 = 3465.
        /// </summary>
        public override int getCPUCoreFreq()
        {
            int t_result = (int)this.getCPUClock() * (int)this.getCPUMutilper();
            return t_result;
        }
        //******Haswell CPU/Ring************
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
        /// Sends mailbox request 0x80000110 through MSR 0x150, then reads the same MSR back. The GT
        /// ratio is the low byte of the returned value.
        /// </summary>
        public override float getGTSetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                uint eax = 0;
                Class_PELRAVELCommService.writeMSR(0x150, 0, 0x80000110);
                UInt32 value = Class_PELRAVELCommService.readMSR(0x150, ref eax);
                m_GTMutilper = (float)(value & 0xFF);
            }
            return m_GTMutilper;
        }
        public override float getDefaultCPUMutilper()
        {
            float temp = 0;
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref temp);
            return temp;
        }
        public override float getDefaultRingMutilper()
        {
            float temp = 0;
            Class_MSICPUService.GetDefaultValue("GetRingsetMutilper", ref temp);
            return temp;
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
            float temp = 0;
            Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref temp);
            return temp;
        }
        /// <summary>
        /// Appends one default ratio limit per core without clearing value first; callers pass an
        /// empty list.
        /// </summary>
        public override void getDCPUlimit(ref List<float> value)
        {
            float temp = 0;
            int coreno = 0, threadno = 0;
            getCPUCoreAndThreadNumber(ref coreno, ref threadno);
            for (int i = 0; i < coreno; i++)
            {
                Class_MSICPUService.GetDefaultValue(String.Format("Core{0}Raiolimit", i + 1), ref temp);
                value.Add(temp);
            }
        }
        /// <summary>
        /// Caches the core count in m_CoreNo. getCoreTemperature, the turbo-ratio calls and
        /// setCoreCPUMutilper all use this cache, so this must run before them or they see 0 cores.
        /// </summary>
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
        public override UInt32 getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            int MaxTurboRatio_CoreRatioLimit = 0;
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref MaxTurboRatio_CoreRatioLimit, ref TurboRatioLimit, bHWAction);
            return (UInt32)(MaxTurboRatio_CoreRatioLimit);
        }
        public override void getDefaultCPUTurboRatio(ref List<int> TurboRatioLimit)
        {
            Class_MSICPUService.getDefaultCPUTurboRatio(m_CoreNo, ref TurboRatioLimit);
        }

        //********************************************************
        public override double GetCurrentBaseClock()
        {
            return Class_PELRAVELClockService.GetCurrentBaseClock();
        }
        public override double GetCurrentFrequency()
        {
            return Class_PELRAVELClockService.GetCurrentFrequency();
        }
        /// <summary>
        /// When the clock service returns nothing or a negative first value, the per-core turbo
        /// limits read from hardware are returned instead, one per core up to eight. The list has
        /// as many entries as iCoreNo.
        /// </summary>
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> value = new List<double>();
            value = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);
            if (value.Count == 0 || value[0] < 0)
            {
                value.Clear();
                
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (iCoreNo > 0) value.Add(TurboRatio[0]);
                if (iCoreNo > 1) value.Add(TurboRatio[1]);
                if (iCoreNo > 2) value.Add(TurboRatio[2]);
                if (iCoreNo > 3) value.Add(TurboRatio[3]);
                if (iCoreNo > 4) value.Add(TurboRatio[4]);
                if (TurboRatio.Count > 5) value.Add(TurboRatio[5]);
                if (iCoreNo > 6) value.Add(TurboRatio[6]);
                if (iCoreNo > 7) value.Add(TurboRatio[7]);
            }

            return value;
        }
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> value = new List<double>();
            value = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);
            if (value.Count == 0 || value[0] < 0)
            {
                value.Clear();

                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                // The fallback frequency is turbo ratio x base clock, both in the units the clock
                // service returns.
                if (iCoreNo > 0) value.Add(TurboRatio[0] * getCPUClock(true));
                if (iCoreNo > 1) value.Add(TurboRatio[1] * getCPUClock());
                if (iCoreNo > 2) value.Add(TurboRatio[2] * getCPUClock());
                if (iCoreNo > 3) value.Add(TurboRatio[3] * getCPUClock());
                if (iCoreNo > 4) value.Add(TurboRatio[4] * getCPUClock());
                if (TurboRatio.Count > 5) value.Add(TurboRatio[5] * getCPUClock());
                if (iCoreNo > 6) value.Add(TurboRatio[6] * getCPUClock());
                if (iCoreNo > 7) value.Add(TurboRatio[7] * getCPUClock());
            }

            return value;
        }
        public override long checkOVSwitch()
        {
            return 0;
        }
        public override long getVCoreVID()
        {
            long value = 0;
            return value;
        }
        /// <summary>
        /// Reads the core voltage from mailbox command 0x10, domain 0. A raw 0 means Auto and
        /// returns -1. Any other raw value is clamped to 819..1843 and then treated as volts times
        /// 1024. The result is in VOLT_UNIT (100000 = 1 V). Example: raw 1229 gives 1229/1024 =
        /// 1.20019, (12001.95 + 5) / 10 = 1200, times 100 = 120000 (1.2000 V).
        /// </summary>
        public override long getVCoreOffset()
        {
            long value = 0;
            int item = 0;
            Class_MSICPUService.getMailBoxData(0x10, 0, ref item);
            // Zero is kept apart from the clamp so that Auto survives as -1 instead of being
            // raised to 819.
            value = (item == 0) ? -1 : (item < 819) ? 819 : item > 1843 ? 1843 : item;
            if (value >= 0)
            {
                double tmp = Convert.ToDouble(value) / 1024.0000;
                value = (int)((tmp * 10000.0000 + 5) / 10);
            }
            // The x100 applies only to real readings; -1 must stay -1 because the Vol2 table holds
            // -1 at index 0 for Auto.
            return (value >= 0) ? value * 100 : value;
        }
        /// <summary>
        /// Returns the same mailbox 0x12 reading as getSVIDOffset.
        /// </summary>
        public override long getSVIDMaxVol()
        {
            return getSVIDOffset();
        }
        /// <summary>
        /// Reads domain 0 of mailbox command 0x12. The clamp has no Auto branch: any raw value
        /// below 1229, including 0, becomes 1843. So a zero reading shows as 1843/1024 = 1.79980,
        /// giving (17998.05 + 5) / 10 = 1800, times 100 = 180000 (1.8000 V). Values above 3112 are
        /// capped (about 3.039 V).
        /// </summary>
        public override long getSVIDOffset()
        {
            long value = 0;
            int item = 0;
            Class_MSICPUService.getMailBoxData(0x12, 0, ref item);
            value = item < 1229 ? 1843 : item > 3112 ? 3112 : item;
            double tmp = Convert.ToDouble(value) / 1024.0000;
            value = (int)((tmp * 10000.0000 + 5) / 10);
            return value * 100;
        }

        /// <summary>
        /// Same conversion as getVCoreOffset, but for mailbox 0x10 domain 2, which feeds the Vol3
        /// slot. 0 maps to -1 (Auto), and anything else is clamped to 819..1843 before scaling to
        /// VOLT_UNIT.
        /// </summary>
        public override long getRingOffset()
        {
            long value = 0;
            int item = 0;
            Class_MSICPUService.getMailBoxData(0x10, 2, ref item);
            value = (item == 0) ? -1 : (item < 819) ? 819 : item > 1843 ? 1843 : item;
            if (value >= 0)
            {
                double tmp = Convert.ToDouble(value) / 1024.0000;
                value = (int)((tmp * 10000.0000 + 5) / 10);
            }
            return (value >= 0) ? value * 100 : value;
        }
        /// <summary>
        /// Same conversion for mailbox 0x10 domain 1, which feeds the DDRRef5 slot. 0 maps to -1
        /// (Auto).
        /// </summary>
        public override long getGTOffset()
        {
            long value = 0;
            int item = 0;
            Class_MSICPUService.getMailBoxData(0x10, 1, ref item);
            value = (item == 0) ? -1 : (item < 819) ? 819 : item > 1843 ? 1843 : item;
            if (value >= 0)
            {
                double tmp = Convert.ToDouble(value) / 1024.0000;
                value = (int)((tmp * 10000.0000 + 5) / 10);
            }
            return (value >= 0) ? value * 100 : value;
        }
        /// <summary>
        /// Offsets are read through getMailBoxOffsetData with no clamp. A non-negative raw value is
        /// scaled like the others: raw 512 gives 0.5, then (5000 + 5) / 10 = 500, times 100 =
        /// 50000. A negative raw value skips the scaling but is still multiplied by 100.
        /// </summary>
        public override long getVolOffset(int Vol)
        {
            long value = 0;
            int item = 0;
            Class_MSICPUService.getMailBoxOffsetData(Vol, ref item);
            value = item;
            if (value >= 0)
            {
                double tmp = Convert.ToDouble(value) / 1024.0000;
                value = (int)((tmp * 10000.0000 + 5) / 10);
            }
            return value * 100;
        }
        public override long checkCPUOVSwitch()
        {
            return 0;
        }
        //Temp
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int result = 0;
            switch (Temp)
            {
                // The core sensor reports distance below Tjmax, so Tjmax minus the reading gives
                // the temperature.
                case (int)SYSTEMINFOR.CPUTEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPUTEMP) != "") m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                    result = m_CPUTemp;
                    break;
                case (int)SYSTEMINFOR.SYSTEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSTEMP) != "")
                    {
                        // A reading of 0xFF or above is rejected and the previous system
                        // temperature is kept.
                        int temp = Class_PELRAVELSuperIOService.hw_GetnVolt(0x90);
                        m_SYSTemp = temp < 0xFF ? temp : m_SYSTemp;//0x90 temp    
                    }

                    result = m_SYSTemp;
                    break;
                case (int)SYSTEMINFOR.PCHTemp:
                    result = 0;
                    break;
                case (int)SYSTEMINFOR.Temp5:
                    result = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case (int)SYSTEMINFOR.Temp6:
                    result = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                // The MOS temperature slots are filled with fixed values, and only when their
                // label is non-empty.
                case (int)SYSTEMINFOR.CPUTEMP1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPUTEMP1) != "") m_MOSTemp1 = 20;
                    result = m_MOSTemp1;
                    break;

                case (int)SYSTEMINFOR.CPUTEMP2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPUTEMP2) != "") m_MOSTemp2 = 25;
                    result = m_MOSTemp2;
                    break;

                case (int)SYSTEMINFOR.CPUTEMP3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPUTEMP3) != "") m_MOSTemp3 = 30;
                    result = m_MOSTemp3;
                    break;

                case (int)SYSTEMINFOR.CPUTEMP4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPUTEMP4) != "") m_MOSTemp4 = 35;
                    result = m_MOSTemp4;
                    break;

                case (int)SYSTEMINFOR.CPUTEMP5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPUTEMP5) != "") m_MOSTemp5 = 40;
                    result = m_MOSTemp5;
                    break;

                case (int)SYSTEMINFOR.CPUTEMP6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPUTEMP6) != "") m_MOSTemp6 = 45;
                    result = m_MOSTemp6;
                    break;

                case (int)SYSTEMINFOR.Temp7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Temp7) != "") m_MOSTemp7 = 50;
                    result = m_MOSTemp7;
                    break;

                case (int)SYSTEMINFOR.Temp8:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Temp8) != "") m_MOSTemp8 = 55;
                    result = m_MOSTemp8;
                    break;

                case (int)SYSTEMINFOR.Temp9:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Temp9) != "") m_MOSTemp9 = 60;
                    result = m_MOSTemp9;
                    break;

                case (int)SYSTEMINFOR.Temp10:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Temp10) != "") m_MOSTemp10 = 65;
                    result = m_MOSTemp10;
                    break;
            }
            return result;
        }
        /// <summary>
        /// Returns the selection strings for one setting in table order, so the list position
        /// equals the table index used by getVol and setVol. The return value is the table count
        /// only for the voltage and ratio cases; the fan and phase cases return 0.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int t_count = 0;
            string t_s;

            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPURatio:
                    {
                        t_count = vt.GPURatio.Count();
                        for (int i = 0; i < t_count; i++)
                        {
                            t_s = String.Format("{0:0.0}", vt.GPURatio[i]);
                            csItem.Insert(i, t_s);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.PLLOverride:
                    {
                        for (int i = 0; i < vt.PLLOverride.Count(); i++)
                        {
                            csItem.Insert(i, vt.PLLOverride[i]);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.RingRatio:
                    {
                        t_count = vt.RingRatio.Count();
                        for (int i = 0; i < t_count; i++)
                        {
                            if (vt.RingRatio[i] == -1)
                                t_s = "Auto";
                            else
                                t_s = String.Format("{0:0.0}", vt.RingRatio[i]);
                            csItem.Insert(i, t_s);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.Multiplier:
                    {
                        t_count = vt.Multiplier.Count();
                        for (int i = 0; i < t_count; i++)
                        {
                            t_s = String.Format("{0:0.0}", vt.Multiplier[i]);
                            csItem.Insert(i, t_s);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.FSB:
                    {
                        t_count = vt.FSB.Count();
                        for (int i = 0; i < t_count; i++)
                        {
                            t_s = String.Format("{0:0.0}", vt.FSB[i]);
                            csItem.Insert(i, t_s);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.Vol1:
                    {
                        t_count = vt.Vol1.Count();
                        for (int i = 0; i < t_count; i++)
                        {
                            // The -1 Auto entry is shown as the text Auto; other entries are
                            // formatted as volts to four decimals. Example: 120000 shows as
                            // 1.2000.
                            if (vt.Vol1[i] == -1)
                                t_s = String.Format("Auto", vt.Vol1[i] / (double)VOLT_UNIT);
                            else 
                                t_s = String.Format("{0:0.0000}", vt.Vol1[i] / (double)VOLT_UNIT);
                            csItem.Insert(i, t_s);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.Vol2:
                    {
                        t_count = vt.Vol2.Count();
                        for (int i = 0; i < t_count; i++)
                        {
                            if (vt.Vol2[i] == -1)
                               t_s = String.Format("Auto", vt.Vol2[i] / (double)VOLT_UNIT);
                            else 
                                 t_s = String.Format("{0:0.0000}", vt.Vol2[i] / (double)VOLT_UNIT);
                            csItem.Insert(i, t_s);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.Vol3:
                    {
                        t_count = vt.Vol3.Count();
                        for (int i = 0; i < t_count; i++)
                        {
                            if (vt.Vol3[i] == -1)
                                t_s = String.Format("Auto", vt.Vol3[i] / (double)VOLT_UNIT);
                            else 
                                t_s = String.Format("{0:0.0000}", vt.Vol3[i] / (double)VOLT_UNIT);

                            csItem.Insert(i, t_s);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.Vol4:
                    {
                        t_count = vt.Vol4.Count();
                        for (int i = 0; i < t_count; i++)
                        {
                            t_s = String.Format("{0:0.0000}", vt.Vol4[i] / (double)VOLT_UNIT);
                            csItem.Insert(i, t_s);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.Vol5:
                    {
                        t_count = vt.Vol5.Count();
                        for (int i = 0; i < t_count; i++)
                        {
                            t_s = String.Format("{0:0.0000}", vt.Vol5[i] / (double)VOLT_UNIT);
                            csItem.Insert(i, t_s);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.Vol6:
                    {
                        t_count = vt.Vol6.Count();
                        for (int i = 0; i < t_count; i++)
                        {
                            t_s = String.Format("{0:0.0000}", vt.Vol6[i] / (double)VOLT_UNIT);
                            csItem.Insert(i, t_s);
                        }
                    }
                    break;
                // DDRRef1..4 and 6 share one table; DDRRef5 has its own table with an Auto entry.
                case (int)SYSTEMINFOR.DDRRef1:
                case (int)SYSTEMINFOR.DDRRef2:
                case (int)SYSTEMINFOR.DDRRef3:
                case (int)SYSTEMINFOR.DDRRef4:
                case (int)SYSTEMINFOR.DDRRef6:
                    {
                        t_count = vt.DDRRef.Count();

                        for (int i = 0; i < t_count; i++)
                        {
                            t_s = String.Format("{0:0.0000}", vt.DDRRef[i] / (double)VOLT_UNIT);
                            csItem.Insert(i, t_s);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.DDRRef5:
                    {
                        t_count = vt.DDRRef5.Count();
                        for (int i = 0; i < t_count; i++)
                        {
                            if (vt.DDRRef5[i] == -1)
                                t_s = String.Format("Auto", vt.DDRRef5[i] / (double)VOLT_UNIT);
                            else 
                               t_s = String.Format("{0:0.0000}", vt.DDRRef5[i] / (double)VOLT_UNIT);
                            csItem.Insert(i, t_s);
                        }
                    }
                    break;
                // All six offsets are listed from the VolOffset1 table; the six tables hold the
                // same values.
                case (int)SYSTEMINFOR.VolOffset1:
                case (int)SYSTEMINFOR.VolOffset2:
                case (int)SYSTEMINFOR.VolOffset3:
                case (int)SYSTEMINFOR.VolOffset4:
                case (int)SYSTEMINFOR.VolOffset5:
                case (int)SYSTEMINFOR.VolOffset6:
                    {
                        t_count = vt.VolOffset1.Count();
                        for (int i = 0; i < t_count; i++)
                        {
                            t_s = String.Format("{0:0.0000}", vt.VolOffset1[i] / (double)VOLT_UNIT);
                            csItem.Insert(i, t_s);
                        }
                    }
                    break;
                // 30 and 53..58 are used as raw numbers here; they match the fan IDs handled in
                // the fan-control region.
                case 30:
                    for (var i = 0; i < csFanThreshold.Count(); i++)
                        csItem.Insert(i, csFanThreshold[i]);
                    break;
                case (int)SYSTEMINFOR.PhaseLimit1:
                    for (var i = 0; i < csPhase1.Count(); i++)
                        csItem.Insert(i, csPhase1[i]);
                    break;
                case (int)SYSTEMINFOR.PhaseLimit2to6:
                case (int)SYSTEMINFOR.PhaseLimit3:
                case (int)SYSTEMINFOR.PhaseLimit4:
                case (int)SYSTEMINFOR.PhaseLimit5:
                case (int)SYSTEMINFOR.PhaseLimit6:
                    for (var i = 0; i < csPhase2To6.Count(); i++)
                        csItem.Insert(i, csPhase2To6[i]);
                    break;
                case 53:
                case 55:
                case 56:
                case 57:
                case 58:
                    for (var i = 0; i < csFanCtl.Count(); i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
            }

            return t_count;
        }
        public override double getCPUClock(bool bHWAction = false)
        {
            double value = 0;
            value = Class_PELRAVELClockService.GetClockValue();
            return value;
        }
        public override bool setCPUClock(double fsb, string blck = "")
        {
            Class_PELRAVELClockService.SetClockValue(fsb);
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
        /// <summary>
        /// Read-modify-write through MSR 0x150: command 0x80000010 reads, the low byte is cleared,
        /// and the result is written back with command 0x80000011.
        /// </summary>
        public override void setCPUMutilperMailbox(float value)
        {
            uint eax = 0;
            uint edx = 0;
            Class_PELRAVELCommService.writeMSR(0x150, 0, 0x80000010);
            eax = Class_PELRAVELCommService.readMSR(0x150, ref edx);
            eax &= Convert.ToUInt32(0xffffff00);
            Class_PELRAVELCommService.writeMSR(0x150, eax, 0x80000011);
        }
        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }
        //***********************************
        public override int getCPUFan(bool bHWAction = false)
        {
            // While a fan setting is being written, the cached speed is returned without touching
            // the monitor. Readings of 0x4444 or above are dropped and the previous speed is kept.
            int value = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPUFan) != "")
                {
                    value = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC2);
                    if (value < 0x4444)
                        m_CPUFan = value;
                }
            }
            return m_CPUFan;
        }
        public override int getSYSFan1(bool bHWAction = false)
        {
            int value = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSFan1) != "")
                {
                    value = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC4);
                    if (value < 0x4444)
                        m_SYSFan1 = value;
                }
            }
            return m_SYSFan1;
        }
        public override int getSYSFan2(bool bHWAction = false)
        {
            int value = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSFan2) != "")
                {
                    value = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC8);
                    if (value < 0x4444)
                        m_SYSFan2 = value;
                }
            }
            return m_SYSFan2;
        }
        public override int getSYSFan3(bool bHWAction = false)
        {
            int value = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSFan3) != "")
                {
                    // Reads register 0xC4, the same register as getSYSFan1.
                    value = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC4);
                    if (value < 0x4444)
                        m_SYSFan3 = value;
                }
            }
            return m_SYSFan3;
        }
        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((int)SYSTEMINFOR.GPUFAN) != "")
                m_SYSFan4 = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
            // m_SYSFan4 stores the raw reading; a value above 0x4444 is reported as 0.
            return (m_SYSFan4 > 0x4444) ? 0 : m_SYSFan4;
        }
        public override int getSYSFan5(bool bHWAction = false)
        {
            return m_SYSFan5 = 0;
        }
        //Get/Set Value
        //---------------
        public override float getVol(Int32 Vol, ref Int32 pos1, bool bHWAction = false)
        {
            float result = 0;
            byte item = 0;
            pos1 = 0;
            switch (Vol)
            {
                // The GPU ratio read from 0xFED15949 is multiplied by half the base clock. If the
                // clock service reports 0, 100 MHz is used. Example: ratio 24 at 100 MHz gives 24
                // * 50 * VOLT_UNIT, which is 1200 after the final division.
                case (int)SYSTEMINFOR.GPUFrequency:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GPUFrequency) != "")
                    {
                        int eax = 0;
                        eax = (Int32)Class_PELRAVELCommService.readMemory(0xFED15949);
                        // The first getCPUClock(true) call only tests for zero; the second
                        // supplies the value. The bHWAction argument is not used by getCPUClock.
                        double tmp = (getCPUClock(true) == 0) ? 100.0000 : getCPUClock();
                        m_GPUFrequency = eax * (float)(tmp / 2) * VOLT_UNIT;
                    }
                    result = m_GPUFrequency;
                    break;
                case (int)SYSTEMINFOR.GPURatio:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GPUFrequency) != "")
                    {
                        int eax = 0;
                        eax = (Int32)Class_PELRAVELCommService.readMemory(0xFED15949);
                        // Ratio values are looked up in the GPU ratio table; -1 means the value is
                        // not listed.
                        pos1 = vt.GPURatio.IndexOf(eax);
                    }
                    result = pos1;
                    break;
                case (int)SYSTEMINFOR.RingRatio:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RingRatio) != "")
                    {
                        float value = getRingsetMutilper(true);
                        // A ring ratio of 0 or 80 is shown as Auto, the -1 entry in the ring
                        // table.
                        float gh_ratio = ((value == 0) || (value == 80)) ? -1 : value;
                        pos1 = vt.RingRatio.IndexOf(gh_ratio);
                    }
                    result = pos1;
                    break;
                // Vol1, Vol2, Vol3 and DDRRef5 come from mailbox readings that need not land
                // exactly on a table step. The nearest entry is chosen and the cached value is
                // snapped to it, so result and pos1 always agree.
                case (int)SYSTEMINFOR.Vol1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol1) != "")
                    {
                        m_Vol1 = getSVIDOffset();
                        pos1 = vt.Vol1.IndexOf((int)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    result = m_Vol1;
                    break;
                case (int)SYSTEMINFOR.Vol2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol2) != "")
                    {
                        // getVCoreVID always returns 0 here, so Vol2 is the mailbox reading alone.
                        // A reading of -1 snaps to the Auto entry at index 0.
                        m_Vol2 = getVCoreVID() + getVCoreOffset();
                        pos1 = vt.Vol2.IndexOf((int)vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count)
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    result = m_Vol2;
                    break;
                case (int)SYSTEMINFOR.Vol3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol3) != "")
                    {
                        m_Vol3 = getRingOffset();
                        pos1 = vt.Vol3.IndexOf((int)vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count)
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    result = m_Vol3;
                    break;
                case (int)SYSTEMINFOR.Vol4:
                    // An SMBus read of 0x40 is treated as code 0 so it lands on the default entry.
                    // Any other code missing from the table gives pos1 = -1, and the cached m_Vol4
                    // is left unchanged.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol4) != "")
                    {
                        item = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        if (item == 0x40)
                            item = 0;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(item);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    result = m_Vol4;
                    break;
                case (int)SYSTEMINFOR.Vol5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol5) != "")
                    {
                        item = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (item == 0x40)
                            item = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(item);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    result = m_Vol5;
                    break;
                case (int)SYSTEMINFOR.Vol6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol6) != "")
                    {
                        // Vol6 codes 0x41..0x50 and 0x00..0x3F are in the table. 0x40 is folded to
                        // code 0 (index 16, 150000).
                        item = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        if (item == 0x40)
                            item = 0;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(item);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    result = m_Vol6;
                    break;
                case (int)SYSTEMINFOR.DDRRef1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRRef1) != "")
                    {
                        // Shared by DDRRef1..4 and 6: 0x40 becomes code 0 (index 63). A code
                        // outside both bands keeps the previous cached value.
                        item = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (item == 0x40)
                            item = 0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(item);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    result = m_RefVol1;
                    break;
                case (int)SYSTEMINFOR.DDRRef2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRRef2) != "")
                    {
                        item = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (item == 0x40)
                            item = 0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(item);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol2 = vt.DDRRef[pos1];
                    }
                    result = m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.DDRRef3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRRef3) != "")
                    {
                        item = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (item == 0x40)
                            item = 0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(item);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol3 = vt.DDRRef[pos1];
                    }
                    result = m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.DDRRef4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRRef4) != "")
                    {
                        item = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (item == 0x40)
                            item = 0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(item);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol4 = vt.DDRRef[pos1];
                    }
                    result = m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.DDRRef5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRRef5) != "")
                    {
                        m_RefVol5 = getGTOffset();
                        pos1 = vt.DDRRef5.IndexOf((int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    result = m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.DDRRef6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRRef6) != "")
                    {
                        item = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (item == 0x40)
                            item = 0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(item);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol6 = vt.DDRRef[pos1];
                    }
                    result = m_RefVol6;
                    break;
                case (int)SYSTEMINFOR.VolOffset1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset1) != "")
                    {
                        // The mailbox domain order is 0, 2, 1, 3, 4, 5 for VolOffset1..6; setVol
                        // uses the same mapping.
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf(m_VolOffset1);
                    }
                    result = m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.VolOffset2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset2) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf(m_VolOffset2);
                    }
                    result = m_VolOffset2;
                    break;
                case (int)SYSTEMINFOR.VolOffset3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset3) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf(m_VolOffset3);
                    }
                    result = m_VolOffset3;
                    break;
                case (int)SYSTEMINFOR.VolOffset4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset4) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf(m_VolOffset4);
                    }
                    result = m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.VolOffset5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset5) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf(m_VolOffset5);
                    }
                    result = m_VolOffset5;
                    break;
                case (int)SYSTEMINFOR.VolOffset6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset6) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf(m_VolOffset6);
                    }
                    result = m_VolOffset6;
                    break;
                // Monitor readings are taken as millivolts. The x100 here and the / VOLT_UNIT at
                // the end turn them into volts. Example: 600 * 2 = 1200, * 100 = 120000, / 100000
                // = 1.2.
                case (int)SYSTEMINFOR.PCH_3VSB:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PCH_3VSB) != "")
                    {
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }
                    result = m_HWVol1 * 100;
                    break;
                case (int)SYSTEMINFOR.Detector2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Detector2) != "")
                    {
                        // Up to five reads are made until one is positive. If all five are zero,
                        // the zero is kept.
                        int i = 0;
                        do
                        {
                            // The x2 scaling here and on 0x80 matches the other readers of these
                            // two inputs in this class.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                            if (m_HWVol2 > 0)
                            {
                                break;
                            }
                        } while (++i < 5);
                    }
                    result = m_HWVol2 * 100;
                    break;
                case (int)SYSTEMINFOR.Detector3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Detector3) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                            if (m_HWVol3 > 0)
                            {
                                break;
                            }
                        } while (++i < 5);
                    }
                    result = m_HWVol3 * 100;
                    break;
                case (int)SYSTEMINFOR.Detector4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Detector4) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x85);
                            if (m_HWVol4 > 0)
                            {
                                break;
                            }
                        } while (++i < 5);
                    }
                    result = m_HWVol4 * 100;
                    break;
                case (int)SYSTEMINFOR.CPUCore:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPUCore) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                            if (m_HWVol5 > 0)
                            {
                                break;
                            }
                        } while (++i < 5);
                    }
                    result = m_HWVol5 * 100;
                    break;
                case (int)SYSTEMINFOR.DRAM_VTT:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_VTT) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8E);
                            if (m_HWVol6 > 0)
                            {
                                break;
                            }
                        } while (++i < 5);
                    }
                    result = m_HWVol6 * 100;
                    break;
                case (int)SYSTEMINFOR.VCCSA:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCCSA) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (m_HWVol7 > 0)
                            {
                                break;
                            }
                        } while (++i < 5);
                    }
                    result = m_HWVol7 * 100;
                    break;
            }
            // Every case stores VOLT_UNIT-scaled values, so one division returns volts. The
            // table-index cases (GPURatio, RingRatio) return pos1 / 100000 instead, and callers
            // use the ref pos1 for those.
            return result / VOLT_UNIT;
        }

        /// <summary>
        /// Returns a table index, not a voltage. -1 means no match.
        /// </summary>
        public override double getVolDefault(Int32 Vol)
        {
            double t_result = -1;
            switch (Vol)
            {
                // A default ring ratio of 0 or 80 means Auto and maps to index 0.
                case (int)SYSTEMINFOR.RingRatio:
                    float ats = 0;
                    ats = this.getDefaultRingMutilper();
                    if ((int)ats == 0 || (int)ats == 80)
                    {
                        t_result = 0;
                    }
                    else
                    {
                        t_result = vt.RingRatio.IndexOf((int)ats);
                    }
                    break;
                case (int)SYSTEMINFOR.Multiplier:
                    Int32 max_ratio = 0, min_ratio = 0;
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref max_ratio, ref min_ratio);
                    t_result = vt.Multiplier.IndexOf(max_ratio);
                    break;
                case (int)SYSTEMINFOR.GPURatio:
                    if (SystemInfor((int)SYSTEMINFOR.GPUFrequency) != "")
                    {
                        int eax = 0;
                        eax = (Int32)Class_PELRAVELCommService.readMemory(0xFED15998);
                        t_result = Convert.ToDouble(vt.GPURatio.IndexOf(eax));
                    }
                    break;
                // The default is 180000 (index 600 in the Vol1 table), unless the table starts
                // with the Auto entry, in which case the default is Auto.
                case (int)SYSTEMINFOR.Vol1:
                    long tmp = 180000;
                    if (vt.Vol1[0] < 0)
                        tmp = -1; //Auto

                    t_result = vt.Vol1.IndexOf(tmp);
                    break;
                // The Vol2 table always starts with -1, so this always resolves to index 0 (Auto).
                // The same holds for Vol3 and DDRRef5.
                case (int)SYSTEMINFOR.Vol2:
                    long tmp1 = 120000;
                    if (vt.Vol2[0] < 0)
                        tmp1 = -1; //Auto

                    t_result = vt.Vol2.IndexOf(tmp1);
                    break;
                case (int)SYSTEMINFOR.Vol3:
                    long tmp2 = 120000;
                    if (vt.Vol3[0] < 0)
                        tmp2 = -1; //Auto
                    t_result = vt.Vol3.IndexOf(tmp2);
                    break;
                // The default for the SMBus-driven rails is SMBus code 0: index 0 (1.050 V) for
                // Vol4, index 16 (150000) for Vol6, and index 63 (75000) for the DDR reference
                // rails.
                case (int)SYSTEMINFOR.Vol4:
                    t_result = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.Vol5:
                    t_result = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.Vol6:
                    t_result = vt.Vol6ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.DDRRef1:
                case (int)SYSTEMINFOR.DDRRef2:
                case (int)SYSTEMINFOR.DDRRef3:
                case (int)SYSTEMINFOR.DDRRef4:
                    t_result = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.DDRRef5:
                    long tmp3 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        tmp3 = -1;//Auto
                    t_result = vt.DDRRef5.IndexOf(tmp3);
                    break;
                case (int)SYSTEMINFOR.DDRRef6:
                    t_result = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.VolOffset1:
                case (int)SYSTEMINFOR.VolOffset2:
                case (int)SYSTEMINFOR.VolOffset3:
                case (int)SYSTEMINFOR.VolOffset4:
                case (int)SYSTEMINFOR.VolOffset5:
                case (int)SYSTEMINFOR.VolOffset6:
                    // The VolOffset2 index is used for all six offsets; the tables are identical,
                    // with 0 at index 0.
                    t_result = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return t_result;
        }
        /*
         *  Get Voltage Warning Level
         */
        public override bool IsWarningLevel(Int32 pos, Int32 Vtype)
        {
            bool t_result = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB:
                    if (vt.FSB[pos] > (float)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (float)VOLTAGE_THRESHOLD.FSB_Lower)
                        t_result = true;
                    break;
                case (int)SYSTEMINFOR.Vol1:
                    // 230000 is index 1100 in the Vol1 table, so indices 1100..1840 are flagged.
                    if (vt.Vol1[pos] >= (long)VOLTAGE_THRESHOLD.Vol1_Upper)
                        t_result = true;
                    break;
                case (int)SYSTEMINFOR.Vol2:
                    if (vt.Vol2[pos] >= (long)VOLTAGE_THRESHOLD.Vol2_Upper)
                        t_result = true;
                    break;
                case (int)SYSTEMINFOR.Vol3:
                    if (vt.Vol3[pos] >= (long)VOLTAGE_THRESHOLD.Vol3_Upper)
                        t_result = true;
                    break;
                case (int)SYSTEMINFOR.Vol4:
                    if (vt.Vol4[pos] >= (long)VOLTAGE_THRESHOLD.Vol4_Upper)
                        t_result = true;
                    break;
                case (int)SYSTEMINFOR.Vol5:
                    if (vt.Vol5[pos] >= (long)VOLTAGE_THRESHOLD.Vol5_Upper)
                        t_result = true;
                    break;
                case (int)SYSTEMINFOR.Vol6:
                    if (vt.Vol6[pos] >= (long)VOLTAGE_THRESHOLD.Vol6_Upper)
                        t_result = true;
                    break;
                case (int)SYSTEMINFOR.DDRRef1:
                case (int)SYSTEMINFOR.DDRRef2:
                case (int)SYSTEMINFOR.DDRRef3:
                case (int)SYSTEMINFOR.DDRRef4:
                    if (vt.DDRRef[pos] >= (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                        t_result = true;
                    break;
                case (int)SYSTEMINFOR.DDRRef5:
                    if (vt.DDRRef5[pos] >= (long)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        t_result = true;
                    break;
                case (int)SYSTEMINFOR.DDRRef6:
                    t_result = false;
                    break;
                // VolOffset1 and 2 share the 5000 limit, so entries from index 10 upward are
                // flagged. VolOffset4..6 share 20000, so entries from index 40 upward are flagged.
                case (int)SYSTEMINFOR.VolOffset1:
                case (int)SYSTEMINFOR.VolOffset2:
                    if (vt.VolOffset2[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        t_result = true;
                    break;
                case (int)SYSTEMINFOR.VolOffset3:
                    if (vt.VolOffset3[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        t_result = true;
                    break;
                case (int)SYSTEMINFOR.VolOffset4:
                case (int)SYSTEMINFOR.VolOffset5:
                case (int)SYSTEMINFOR.VolOffset6:
                    if (vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        t_result = true;
                    break;
            }

            return t_result;
        }
        /*
         *  Get Voltage Warning Level Position using Vtype  ,position(Output)
         */
        public override void getWarningLevel(Int32 Vtype, ref Int32 minIndex, ref Int32 maxIndex)
        {
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB:
                    // The FSB range uses the exact table entries for 97 and 103, falling back to
                    // the table ends when those values are absent.
                    minIndex = (vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1) ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = (vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1) ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (int)SYSTEMINFOR.Vol1:
                    {
                        var result = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                        if (vt.Vol1.IndexOf(result) > -1)
                            maxIndex = vt.Vol1.IndexOf(result);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.Vol2:
                    {
                        var result = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                        if (vt.Vol2.IndexOf(result) > -1)
                            maxIndex = vt.Vol2.IndexOf(result);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.Vol3:
                    {
                        var result = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                        if (vt.Vol3.IndexOf(result) > -1)
                            maxIndex = vt.Vol3.IndexOf(result);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.Vol4:
                    {
                        var result = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                        if (vt.Vol4.IndexOf(result) > -1)
                            maxIndex = vt.Vol4.IndexOf(result);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.Vol5:
                    {
                        var result = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                        if (vt.Vol5.IndexOf(result) > -1)
                            maxIndex = vt.Vol5.IndexOf(result);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.Vol6:
                    {
                        var result = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                        if (vt.Vol6.IndexOf(result) > -1)
                            maxIndex = vt.Vol6.IndexOf(result);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.DDRRef1:
                case (int)SYSTEMINFOR.DDRRef2:
                case (int)SYSTEMINFOR.DDRRef3:
                case (int)SYSTEMINFOR.DDRRef4:
                    {
                        var result = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                        if (vt.DDRRef.IndexOf(result) > -1)
                            maxIndex = vt.DDRRef.IndexOf(result);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.DDRRef5:
                    {
                        var result = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                        if (vt.DDRRef5.IndexOf(result) > -1)
                            maxIndex = vt.DDRRef5.IndexOf(result);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.VolOffset1:
                case (int)SYSTEMINFOR.VolOffset2:
                    {
                        var result = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset2_Upper, p)).First();
                        if (vt.VolOffset1.IndexOf(result) > -1)
                            maxIndex = vt.VolOffset1.IndexOf(result);
                        else
                            maxIndex = vt.VolOffset1.Count - 1;

                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.VolOffset3:
                    {
                        var result = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                        if (vt.VolOffset3.IndexOf(result) > -1)
                            maxIndex = vt.VolOffset3.IndexOf(result);
                        else
                            maxIndex = vt.VolOffset3.Count - 1;

                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.VolOffset4:
                case (int)SYSTEMINFOR.VolOffset5:
                case (int)SYSTEMINFOR.VolOffset6:
                    {
                        var result = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                        if (vt.VolOffset4.IndexOf(result) > -1)
                            maxIndex = vt.VolOffset4.IndexOf(result);
                        else
                            maxIndex = vt.VolOffset4.Count - 1;

                        minIndex = 0;
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns the absolute difference |a - b| through square and square root, truncated to
        /// int. Both arguments are cast to int first, so table values must stay within int range.
        /// The OrderBy(...).First() callers use it to pick the table entry nearest a target; on a
        /// tie, OrderBy is stable, so the earlier entry wins.
        /// </summary>
        private int GetVoltageDiscount(long a, long b)
        {
            int sub = (int)a - (int)b;
            double pow = Math.Pow(sub, 2);
            double sqrt = Math.Sqrt(pow);
            return (int)sqrt;
        }

        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B) / 1000f;

            return m_GPUSensorVolt;
        }
        /// <summary>
        /// Retries while the reading is not positive; at most seven reads are made (anTry 0..6).
        /// The sensors are scaled from mV with divider factors: x2 for CPU and 3.3 V, x5 for 5 V,
        /// x11 for 12 V. Example: 1100 mV on the 12 V input gives 1.1 * 11 = 12.1 V.
        /// </summary>
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int anTry = 0;
                do
                {
                    m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) / 1000f * 2;
                    if (anTry > 5)
                        break;
                    anTry++;
                }
                while (m_CPUSensorVolt <= 0);
            }

            return m_CPUSensorVolt;
        }
        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int anTry = 0;
                do
                {
                    m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x83) / 1000f * 2;
                    if (anTry > 5)
                        break;
                    anTry++;
                }
                while (m_33SensorVolt <= 0);
            }

            return m_33SensorVolt;
        }
        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int anTry = 0;
                do
                {
                    m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C) / 1000f * 5;
                    if (anTry > 5)
                        break;
                    anTry++;
                }
                while (m_5SensorVolt <= 0);
            }
            return m_5SensorVolt;
        }
        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int anTry = 0;
                do
                {
                    m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x84) / 1000f * 11;
                    if (anTry > 5)
                        break;
                    anTry++;
                }
                while (m_12SensorVolt <= 0);
            }
            return m_12SensorVolt;
        }
        /// <summary>
        /// 1841 entries from 120000 to 304000 in steps of 100 (0.001 V): entry i = 120000 + 100*i.
        /// There is no Auto entry, so index = (volts - 120000) / 100. Example: 180000 sits at index
        /// 600. The peak product i*184000 = 338560000 fits in Int32.
        /// </summary>
        private void buildVolTable1()
        {
            for (Int32 i = 0; i <= 1840; i++)
            {
                vt.Vol1ToSMBVal.Add(i);
                vt.Vol1.Add(120000 + (Math.Abs(i * (304000 - 120000) / 1840)));
            }
        }
        /// <summary>
        /// Index 0 is the Auto marker -1 in both lists. Indices 1..1301 hold 80000 + 100*(index-1),
        /// i.e. 0.8000 V to 2.1000 V. All index-based code must allow for this one-entry shift.
        /// </summary>
        private void buildVolTable2()
        {
            // Vol2 setup   Step 0.001 [80000~210000]
            var stepnum = 1300;
            var upper = 210000;

            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);
            for (Int32 i = 0; i <= stepnum; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(80000 + (Math.Abs(i * (upper - 80000) / stepnum)));
            }
        }
        /// <summary>
        /// Same layout as the Vol2 table: -1 (Auto) first, then 80000..210000 in steps of 100.
        /// </summary>
        private void buildVolTable3()
        {
            var stepnum = 1300;
            var upper = 210000;
            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);
            for (Int32 i = 0; i <= 1300; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(80000 + (Math.Abs(i * (upper - 80000) / stepnum)));
            }
        }
        /// <summary>
        /// 64 SMBus codes 0x00..0x3F mapped one to one: code i is 105000 + 1000*i, i.e. 1.050 V to
        /// 1.680 V. Code 0 is the default.
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 0; i <= 0x3F; i++)
            {
                vt.Vol4ToSMBVal.Add((byte)i);
                vt.Vol4.Add(105000 + 1000 * i);
            }
             
        }
        private void buildVolTable5()
        {
            for (int i = 0; i <= 0x3F; i++)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(150000 + 1000 * i);
            }
        }
       
        /// <summary>
        /// Two bands, in ascending voltage order. First, codes 0x50 down to 0x41 (16 entries):
        /// 30000 + (0x50 - i) * 112500 / 15, i.e. 30000, 37500 … 142500. Then codes 0x00..0x3F (64
        /// entries): 150000 + 1500*i, up to 244500. Code 0 therefore sits at index 16. Codes 0x40
        /// and above 0x50 are not in the table.
        /// </summary>
        private void buildVolTable6()
        {
            for (int i = 0x50; i >= 0x41; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                // The divisor 0x41 - 0x50 is negative; Math.Abs turns the step positive again.
                // Example: i = 0x41 gives 15*112500/15 = 112500, so 142500.
                vt.Vol6.Add(30000 + (Math.Abs((i - 0x50) * 112500 / (0x41 - 0x50))));
            }

            for (int i = 0; i <= 0x3F; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(150000 + (Math.Abs(i * 94500 / 0x3F)));
            }
        }

        /// <summary>
        /// 991 entries, 0..495000 in steps of 500 (0.005 V), with a parallel code list 0..990. The
        /// offset tables 2..6 are identical.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (Int32 i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 500);
            }
        }
        private void buildVolOffsetTable2()
        {
            for (Int32 i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 500);
            }
        }
        private void buildVolOffsetTable3()
        {
            for (Int32 i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 500);
            }
        }
        private void buildVolOffsetTable4()
        {
            for (Int32 i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 500);
            }
        }
        private void buildVolOffsetTable5()
        {
            for (Int32 i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 500);
            }
        }
        private void buildVolOffsetTable6()
        {
            for (Int32 i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 500);
            }
        }

        /// <summary>
        /// A table is built only when its rail has a label. The ratio tables are built only if
        /// still empty. The PLLOverride, phase and fan lists are appended on every call.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPURatio:
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.PLLOverride:
                    // The PLLOverride order fixes the 2-bit CMOS field: 0 = Auto, 1 = Disabled, 2
                    // = Enabled.
                    vt.PLLOverride.Add("Auto");//0
                    vt.PLLOverride.Add("Disabled");//1
                    vt.PLLOverride.Add("Enabled");//2
                    break;
                case (int)SYSTEMINFOR.RingRatio:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.Multiplier:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier);
                    break;
                case (int)SYSTEMINFOR.FSB:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.Vol1:
                    if (SystemInfor((int)SYSTEMINFOR.Vol1) != "")
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.Vol2:
                    if (SystemInfor((int)SYSTEMINFOR.Vol2) != "")
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.Vol3:
                    if (SystemInfor((int)SYSTEMINFOR.Vol3) != "")
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.Vol4:
                    if (SystemInfor((int)SYSTEMINFOR.Vol4) != "")
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.Vol5:
                    if (SystemInfor((int)SYSTEMINFOR.Vol5) != "")
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.Vol6:
                    if (SystemInfor((int)SYSTEMINFOR.Vol6) != "")
                        buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.DDRRef1:
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef1) != "")
                        buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.DDRRef5:
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef5) != "")
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.VolOffset1:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset1) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.VolOffset2:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset2) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.VolOffset3:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset3) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.VolOffset4:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset4) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.VolOffset5:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset5) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.VolOffset6:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset6) != "")
                        buildVolOffsetTable6();
                    break;
                case (int)SYSTEMINFOR.PhaseLimit1:
                    csPhase1.Add("Auto");//0
                    csPhase1.Add("Disable");//1
                    break;
                case (int)SYSTEMINFOR.PhaseLimit2to6:
                    csPhase2To6.Add("Auto");//0
                    csPhase2To6.Add("Disable");//1
                    break;
                case (int)SYSTEMINFOR.FanLimit:
                    string str;
                    // Fan thresholds run from 100 to 5000 rpm in steps of 100; list index i means
                    // (i+1)*100 rpm.
                    for (int i = 1; i <= 50; i++)
                    {
                        str = (i * 100) + " rpm";
                        csFanThreshold.Add(str);
                    }
                    break;
                // The order 100, 75, 50, 25 matches the pos values 0..3 in setFanControl.
                case (int)SYSTEMINFOR.FanCtl:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Also two bands in ascending voltage. Codes 0x3F down to 0 give 43500 + (63 - i) * 500,
        /// i.e. 43500 to 75000; code 0 is index 63 (75000). Codes 0x41..0x50 give 77500 + (i -
        /// 0x41) * 2500, i.e. 77500 to 115000.
        /// </summary>
        private void buildRefVolTable()
        {
            for (var i = 0x3F; i >= 0; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(43500 + (Math.Abs((i - 0x3F) * 31500 / (0 - 0x3F))));
            }
            for (var i = 0x41; i <= 0x50; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(77500 + (Math.Abs((i - 0x41) * 37500 / (0x50 - 0x41))));
            }
        }

        /// <summary>
        /// Same layout as the Vol2 table: -1 (Auto), then 80000..210000 in steps of 100. It backs
        /// the GT-voltage slot, which is labelled DDRRef5.
        /// </summary>
        private void buildRefVolTable5()
        {
            var stepnum = 1300;
            var upper = 210000;

            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);
            for (Int32 i = 0; i <= stepnum; i++)
            {
                vt.DDRRef5ToSMBVal.Add(i);
                vt.DDRRef5.Add(80000 + (Math.Abs(i * (upper - 80000) / stepnum)));
            }
        }

        public override int getIndexFromMBTable(int Type, byte result)
        {
            return 0;
        }

        #region Fan control
        /// <summary>
        /// Waits in 50 ms steps until no fan write is in progress. Fan IDs map to monitor banks: 53
        /// maps to 2, 55 and 57 both to 3, 56 to 9, and 58 to 1. The selector passed here differs
        /// from the bank number.
        /// </summary>
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            while (bsetFanControl)
            {
                Thread.CurrentThread.Join(50);
            }
            int t_reslt = 0;
            switch (Fan)
            {
                case 53:
                    t_reslt = Class_PELRAVELSuperIOService.hw_getnFanControl(3, ref CPUFanSpeed);
                    break;
                case 55:
                    t_reslt = Class_PELRAVELSuperIOService.hw_getnFanControl(17, ref CPUFanSpeed);
                    break;
                case 56:
                    t_reslt = Class_PELRAVELSuperIOService.hw_getnFanControl(21, ref CPUFanSpeed);
                    break;
                case 57:
                    t_reslt = Class_PELRAVELSuperIOService.hw_getnFanControl(17, ref CPUFanSpeed);
                    break;
                case 58:
                    t_reslt = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;
                default:
                    break;
            }

            return t_reslt;
        }

        /// <summary>
        /// The indices into DefaultValue are fixed per fan; 55 and 57 read the same entries because
        /// they share bank 3.
        /// </summary>
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int t_result = 0;
            switch (Fan)
            {
                case 53:
                    t_result = DefaultValue[46];
                    break;
                case 55:
                    t_result = DefaultValue[47];
                    break;
                case 56:
                    t_result = DefaultValue[49];
                    break;
                case 57:
                    t_result = DefaultValue[47];
                    break;
                case 58:
                    t_result = DefaultValue[45];
                    break;
                default:
                    break;
            }
            return t_result;
        }

        /// <summary>
        /// bsetFanControl is set for the whole write, so the speed getters and the fan readers wait
        /// or return cached values until it is cleared at the end.
        /// </summary>
        public override void setFanControl(int Fan, int pos)
        {
            bsetFanControl = true;
            int a, b;
            // pos selects a duty percentage and the matching PWM byte, a*255/100 rounded down (75%
            // becomes 191). Any other pos falls back to 50% (127).
            switch (pos)
            {
                case 0:
                    a = 100;
                    b = 255;
                    break;
                case 1:
                    a = 75;
                    b = 191;
                    break;
                case 2:
                    a = 50;
                    b = 127;
                    break;
                case 3:
                    a = 25;
                    b = 63;
                    break;
                default:
                    a = 50;
                    b = 127;
                    break;
            }

            switch (Fan)
            {
                case 53:
                    // Bank 2 (fan 53) takes mode 0x42 and curve flag 0x79; the other banks take
                    // 0x40 and 0x77. The curve is written flat: minimum and maximum speed are both
                    // a, and all three temperatures are 0x20.
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x35, 0);//SETPOINT
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x36, 1);//TOUT
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x37, b);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, a, a, 0x20, 0x20, 0x20, 0x79);
                    break;
                case 55:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 0);//SETPOINT
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 1);//TOUT
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x37, b);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, a, a, 0x20, 0x20, 0x20, 0x77);
                    break;
                case 56:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x35, 0);//SETPOINT
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x36, 1);//TOUT
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x37, b);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(9, a, a, 0x20, 0x20, 0x20, 0x77);
                    break;
                case 57:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 0);//SETPOINT
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 1);//TOUT
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x37, b);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, a, a, 0x20, 0x20, 0x20, 0x77);
                    break;
                case 58:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0);//SETPOINT
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 1);//TOUT
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x37, b);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, a, a, 0x20, 0x20, 0x20, 0x77);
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
            string t_s = "";
            var value = 100 - (pos * 25);
            t_s = String.Format("{0}", value);
            t_s += " %";
            return t_s;
        }

        /// <summary>
        /// Duty bytes 0x27 (minimum) and 0x2A (maximum) are converted to rounded percent; 0x22 and
        /// 0x24 are the low and high temperatures. Example: 191 gives 191/255 * 1000 = 749.0, + 5 =
        /// 754.0, / 10 = 75 %.
        /// </summary>
        public override void getFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            while (bsetFanControl)
            {
                Thread.CurrentThread.Join(50);
            }
            Byte value = 0;
            switch (FanControl)
            {
                case 53:
                    value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x27);
                    MinSpeed = (int)(((value / 255.00) * 1000 + 5) / 10);
                    value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x2A);
                    MaxSpeed = (int)(((value / 255.00) * 1000 + 5) / 10);
                    LowTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x22);
                    HighTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x24);
                    break;
                case 55:
                    value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x27);
                    MinSpeed = (int)(((value / 255.00) * 1000 + 5) / 10);
                    value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x2A);
                    MaxSpeed = (int)(((value / 255.00) * 1000 + 5) / 10);
                    LowTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x22);
                    HighTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x24);
                    break;
                case 56:
                    value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x27);
                    MinSpeed = (int)(((value / 255.00) * 1000 + 5) / 10);
                    value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x2A);
                    MaxSpeed = (int)(((value / 255.00) * 1000 + 5) / 10);
                    LowTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x22);
                    HighTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x24);
                    break;
                case 57:
                    value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x27);
                    MinSpeed = (int)(((value / 255.00) * 1000 + 5) / 10);
                    value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x2A);
                    MaxSpeed = (int)(((value / 255.00) * 1000 + 5) / 10);
                    LowTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x22);
                    HighTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x24);
                    break;
                case 58:
                    value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x27);
                    MinSpeed = (int)(((value / 255.00) * 1000 + 5) / 10);
                    value = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x2A);
                    MaxSpeed = (int)(((value / 255.00) * 1000 + 5) / 10);
                    LowTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x22);
                    HighTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    break;
                default:
                    break;
            }
        }

        public override void getAutoFan(int FanControl, ref int MinSpeed, ref int MaxSpeed)
        {
            switch (FanControl)
            {
                case 53:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(2, ref MinSpeed, ref MaxSpeed);
                    break;
                case 55:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(3, ref MinSpeed, ref MaxSpeed);
                    break;
                case 56:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(9, ref MinSpeed, ref MaxSpeed);
                    break;
                case 57:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(3, ref MinSpeed, ref MaxSpeed);
                    break;
                case 58:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref MaxSpeed);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Same conversions as getFanTempControl, but from the stored DefaultValue bytes. Each fan
        /// uses its own fixed indices.
        /// </summary>
        public override void getDefaultFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            Byte value = 0;
            switch (FanControl)
            {
                case 53:
                    value = (Byte)(DefaultValue[10]);
                    MinSpeed = (int)(((value / 255.00) * 1000 + 5) / 10);
                    value = (Byte)(DefaultValue[13]);
                    MaxSpeed = (int)(((value / 255.00) * 1000 + 5) / 10);
                    LowTemp = (Byte)(DefaultValue[15]);
                    HighTemp = (Byte)(DefaultValue[17]);
                    break;
                case 55:
                    value = (Byte)(DefaultValue[19]);
                    MinSpeed = (int)(((value / 255.00) * 1000 + 5) / 10);
                    value = (Byte)(DefaultValue[22]);
                    MaxSpeed = (int)(((value / 255.00) * 1000 + 5) / 10);
                    LowTemp = (Byte)(DefaultValue[24]);
                    HighTemp = (Byte)(DefaultValue[26]);
                    break;
                case 56:
                    value = (Byte)(DefaultValue[37]);
                    MinSpeed = (int)(((value / 255.00) * 1000 + 5) / 10);
                    value = (Byte)(DefaultValue[40]);
                    MaxSpeed = (int)(((value / 255.00) * 1000 + 5) / 10);
                    LowTemp = (Byte)(DefaultValue[42]);
                    HighTemp = (Byte)(DefaultValue[44]);
                    break;
                case 57:
                    value = (Byte)(DefaultValue[19]);
                    MinSpeed = (int)(((value / 255.00) * 1000 + 5) / 10);
                    value = (Byte)(DefaultValue[22]);
                    MaxSpeed = (int)(((value / 255.00) * 1000 + 5) / 10);
                    LowTemp = (Byte)(DefaultValue[24]);
                    HighTemp = (Byte)(DefaultValue[26]);
                    break;
                case 58:
                    value = (Byte)(DefaultValue[1]);
                    MinSpeed = (int)(((value / 255.00) * 1000 + 5) / 10);
                    value = (Byte)(DefaultValue[4]);
                    MaxSpeed = (int)(((value / 255.00) * 1000 + 5) / 10);
                    LowTemp = (Byte)(DefaultValue[6]);
                    HighTemp = (Byte)(DefaultValue[8]);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The order matters: mode, then curve, then SETPOINT 0x65, a 150 ms pause, then TOUT 0.
        /// LowTemp is passed twice, as both the first and the middle temperature point.
        /// </summary>
        public override void setFanTempControl(int FanControl, int MinSpeed, int MaxSpeed, int LowTemp, int HighTemp, bool HW2 = false)
        {
            bsetFanControl = true;
            switch (FanControl)
            {
                case 53:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x35, 0x65);//SETPOINT
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x36, 0);//TOUT
                    break;
                case 55:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 0x65);//SETPOINT
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 0);//TOUT
                    break;
                case 56:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(9, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x35, 0x65);//SETPOINT
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x36, 0);//TOUT
                    break;
                case 57:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 0x65);//SETPOINT
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 0);//TOUT
                    break;
                case 58:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0x65);//SETPOINT
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 0);//TOUT
                    break;
                default:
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
        /// A fan counts as not in automatic mode when the upper nibble of register 2 is zero or its
        /// high temperature (register 0x24) is below 40.
        /// </summary>
        public override bool GetFanMode(int Fan)
        {
            int bCPUFanMode = 0;
            int bCPUFanModePW = 0;
            switch (Fan)
            {
                case 53:
                    bCPUFanMode = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x2);
                    bCPUFanModePW = (Int32)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x24);
                    if (((bCPUFanMode & 0xF0) == 0) || bCPUFanModePW < 40)
                        return false;
                    break;
                case 55:
                    bCPUFanMode = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x2);
                    bCPUFanModePW = (Int32)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x24);
                    if (((bCPUFanMode & 0xF0) == 0) || bCPUFanModePW < 40)
                        return false;
                    break;
                case 56:
                    bCPUFanMode = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x2);
                    bCPUFanModePW = (Int32)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x24);
                    if (((bCPUFanMode & 0xF0) == 0) || bCPUFanModePW < 40)
                        return false;
                    break;
                case 57:
                    bCPUFanMode = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x2);
                    bCPUFanModePW = (Int32)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x24);
                    if (((bCPUFanMode & 0xF0) == 0) || bCPUFanModePW < 40)
                        return false;
                    break;
                case 58:
                    bCPUFanMode = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x2);
                    bCPUFanModePW = (Int32)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    if (((bCPUFanMode & 0xF0) == 0) || bCPUFanModePW < 40)
                        return false;
                    break;
                default:
                    break;
            }
            return true;
        }

        /// <summary>
        /// Same test as GetFanMode, applied to the stored default bytes.
        /// </summary>
        public override bool GetDefaultFanMode(int Fan)
        {
            int bCPUFanMode = 0;
            int bCPUFanModePW = 0;
            switch (Fan)
            {
                case 53:
                    bCPUFanMode = DefaultValue[9];
                    bCPUFanModePW = DefaultValue[17];
                    if (((bCPUFanMode & 0xF0) == 0) || bCPUFanModePW < 40)
                        return false;
                    break;
                case 55:
                    bCPUFanMode = DefaultValue[18];
                    bCPUFanModePW = DefaultValue[26];
                    if (((bCPUFanMode & 0xF0) == 0) || bCPUFanModePW < 40)
                        return false;
                    break;
                case 56:
                    bCPUFanMode = DefaultValue[36];
                    bCPUFanModePW = DefaultValue[44];
                    if (((bCPUFanMode & 0xF0) == 0) || bCPUFanModePW < 40)
                        return false;
                    break;
                case 57:
                    bCPUFanMode = DefaultValue[18];
                    bCPUFanModePW = DefaultValue[26];
                    if (((bCPUFanMode & 0xF0) == 0) || bCPUFanModePW < 40)
                        return false;
                    break;
                case 58:
                    bCPUFanMode = DefaultValue[0];
                    bCPUFanModePW = DefaultValue[8];
                    if (((bCPUFanMode & 0xF0) == 0) || bCPUFanModePW < 40)
                        return false;
                    break;
                default:
                    break;
            }
            return true;
        }
        #endregion

        #region Power Saving

        /// <summary>
        /// Get Power Card Effeciency
        /// </summary>
        /// <param name="pw"></param>
        /// <returns></returns>
        public override double getPowerCardValue(int pw)
        {
            bool status = false;
            return 0;
        }

        /// <summary>
        /// Get Power Save Volt
        /// </summary>
        /// <param name="pw"></param>
        /// <returns></returns>
        public override string getPowerCardVoltValue(int pw)
        {
            string result = "";
            double vol = getPowerCardValue(pw);
            result = (vol * 8.0000).ToString("#0.0000");
            return result;
        }

        /// <summary>
        /// Get Power Save Curret
        /// </summary>
        /// <returns></returns>
        public override string getPowerCardAmpValue()
        {
            double v3p3stb, v5, v1p5, total;
            v3p3stb = getPowerCardValue((int)POWERCARD.V1);
            v5 = getPowerCardValue((int)POWERCARD.V2);
            v1p5 = getPowerCardValue((int)POWERCARD.V3);

            // Each rail is scaled by 8 and mapped to amps by its own linear fit. The 3.3 V and 1.5
            // V fits add a 1 A offset.
            v3p3stb = ((v3p3stb * 8.00) / 54.214) + 1;
            v5 = (v5 * 8.00) / 52.56959;
            v1p5 = ((v1p5 * 8.00) - 80.832) / 88.9467 + 1;

            total = v3p3stb + v5 + v1p5;

            string result = String.Format("{0:00.00} A", total);
            return result;
        }

        /// <summary>
        /// Get Power Save Watt
        /// </summary>
        /// <returns></returns>
        public override string getPowerCardWattValue()
        {
            double v3p3stb, v5, v1p5, total;
            v3p3stb = getPowerCardValue((int)POWERCARD.V1);
            v5 = getPowerCardValue((int)POWERCARD.V2);
            v1p5 = getPowerCardValue((int)POWERCARD.V3);

            v3p3stb = ((v3p3stb * 8.00) / 54.214) + 1;
            v5 = (v5 * 8.00) / 52.56959;
            v1p5 = ((v1p5 * 8.00) - 80.832) / 88.9467 + 1;

            // Watts are amps times the rail's nominal voltage. The third rail is multiplied by 12.
            v3p3stb = v3p3stb * 3.3;
            v5 = v5 * 5;
            v1p5 = v1p5 * 12;

            total = v3p3stb + v5 + v1p5;

            string result = String.Format("{0:00.00} W", total);
            return result;
        }
        
        public override string getPowerCardWattValue(int pw)
        {
            double value = 0;

            value = getPowerCardValue(pw);
            if (value > 0)
                switch (pw)
                {
                    case 32:
                        value = (value * 8.00) / 54.214 + 1;
                        value = value * 3.3;
                        break;
                    case 33:
                        value = (value * 8.00) / 52.56959;
                        value = value * 5;
                        break;
                    case 34:
                        value = ((value * 8.00) - 80.832) / 88.9467 + 1;
                        value = value * 12;
                        break;
                }
            else
            {
                value = 0;
            }

            string result = String.Format("{0:00.00} W", value);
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

        /// <summary>
        /// Mode 0 sets PhaseLimit1 to the number that SystemInfor(D_PHASE2, 8) returns ("8") and
        /// disables the other phase limits. Modes 1 and 2 set all of them to Auto. Mode 2 also
        /// lowers the VTT rail by one table step, and only when vtt &gt;= 1 so the index cannot go
        /// negative.
        /// </summary>
        public override void runGPMode()
        {
            switch (GPMode)
            {
                case 0:
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLimit1) != "")
                        setPhase((int)SYSTEMINFOR.PhaseLimit1, Convert.ToInt32(SystemInfor((int)SYSTEMINFOR.D_PHASE2, 8)));
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLimit2to6) != "")
                        setPhase((int)SYSTEMINFOR.PhaseLimit2to6, 1);
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLimit3) != "")
                        setPhase((int)SYSTEMINFOR.PhaseLimit3, 1);
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLimit4) != "")
                        setPhase((int)SYSTEMINFOR.PhaseLimit4, 1);
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLimit5) != "")
                        setPhase((int)SYSTEMINFOR.PhaseLimit5, 1);
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLimit6) != "")
                        setPhase((int)SYSTEMINFOR.PhaseLimit6, 1);
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;
                case 1:
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLimit1) != "")
                        setPhase((int)SYSTEMINFOR.PhaseLimit1, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLimit2to6) != "")
                        setPhase((int)SYSTEMINFOR.PhaseLimit2to6, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLimit3) != "")
                        setPhase((int)SYSTEMINFOR.PhaseLimit3, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLimit4) != "")
                        setPhase((int)SYSTEMINFOR.PhaseLimit4, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLimit5) != "")
                        setPhase((int)SYSTEMINFOR.PhaseLimit5, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLimit6) != "")
                        setPhase((int)SYSTEMINFOR.PhaseLimit6, 0);
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;
                case 2:
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLimit1) != "")
                        setPhase((int)SYSTEMINFOR.PhaseLimit1, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLimit2to6) != "")
                        setPhase((int)SYSTEMINFOR.PhaseLimit2to6, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLimit3) != "")
                        setPhase((int)SYSTEMINFOR.PhaseLimit3, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLimit4) != "")
                        setPhase((int)SYSTEMINFOR.PhaseLimit4, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLimit5) != "")
                        setPhase((int)SYSTEMINFOR.PhaseLimit5, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLimit6) != "")
                        setPhase((int)SYSTEMINFOR.PhaseLimit6, 0);
                    if (vttVol >= 0 && vtt >= 1)
                        setVol(vttVol, vtt - 1);
                    break;
            }
        }

        /// <summary>
        /// Get Power Saving
        /// </summary>
        /// <param name="bHWAction"></param>
        /// <returns></returns>
        public override double getPowerSaving(bool bHWAction = false)
        {
            // The current reading is computed, and capped at 90 when above 100, but only the
            // efficiency is returned.
            int i = (int)getIout(bHWAction);
            if (i > 100)
                i = 90;

            double psu = getEfficiency(bHWAction);

            Random rnd = new Random();
            int num = rnd.Next(1, 10);
            if (psu < 0)
                psu = 2 / num;

            return psu;
        }

        public override string getPowerSavingValue()
        {
            string result = "";
            result = String.Format("{0:00.0} %", getPowerSaving(false));
            return result;
        }
        #endregion

        #region Show Phase
        /// <summary>
        /// Set OCMode
        /// </summary>
        /// <param name="_mode"></param>
        public override void setOCMode(int _mode)
        {
            OCMode = _mode;
        }

        /// <summary>
        /// Get OCMode
        /// </summary>
        /// <returns></returns>
        public override int getOCMode()
        {
            return OCMode;
        }

        public override bool checkOCGenie(bool bHWAction = false)
        {
            bool value = false;
            if (bHWAction)
            {
                m_OCGenie = 0;
                value = ((m_OCGenie == 1) ? 0 : 1) != 0;
            }
            return value;
        }

        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool value = false;
            switch (LED)
            {
                case (int)SYSTEMINFOR.D_PHASE1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.D_PHASE1) != "")
                    {
                        m_Led1 = true;
                    }
                    value = !m_Led1;
                    break;
                case (int)SYSTEMINFOR.D_PHASE2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.D_PHASE2) != "")
                    {
                        Class_PELRAVELSuperIOService.hw_enableGPIO(5, 1);
                        m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(5, 1));
                    }
                    value = !m_Led2;
                    break;
                case (int)SYSTEMINFOR.PH_PHASE3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PH_PHASE3) != "")
                    {
                        m_Led3 = true;
                    }
                    value = !m_Led3;
                    break;
                case (int)SYSTEMINFOR.D_PHASE4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.D_PHASE4) != "")
                    {
                        m_Led4 = true;
                    }
                    value = !m_Led4;
                    break;
                case (int)SYSTEMINFOR.D_PHASE5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.D_PHASE5) != "")
                    {
                        m_Led5 = true;
                    }
                    value = !m_Led5;
                    break;
                case (int)SYSTEMINFOR.D_PHASE6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.D_PHASE6) != "")
                    {
                        m_Led6 = true;
                    }
                    value = !m_Led6;
                    break;
                case (int)SYSTEMINFOR.PH_PHASE7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PH_PHASE7) != "")
                    {
                        m_Led7 = true;
                    }
                    value = !m_Led7;
                    break;
            }
            return value;
        }

        public override void setPhaseLED(int LED, bool ON)
        {
            switch (LED)
            {
                case (int)SYSTEMINFOR.D_PHASE1:
                    if (SystemInfor((int)SYSTEMINFOR.D_PHASE1) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.D_PHASE2:
                    if (SystemInfor((int)SYSTEMINFOR.D_PHASE2) != "")
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(5, 1, (ON ? 0 : 1), -1, -1, -1);
                    break;
                case (int)SYSTEMINFOR.PH_PHASE3:
                    if (SystemInfor((int)SYSTEMINFOR.PH_PHASE3) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.D_PHASE4:
                    if (SystemInfor((int)SYSTEMINFOR.D_PHASE4) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.D_PHASE5:
                    if (SystemInfor((int)SYSTEMINFOR.D_PHASE5) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.D_PHASE6:
                    if (SystemInfor((int)SYSTEMINFOR.D_PHASE6) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.PH_PHASE7:
                    if (SystemInfor((int)SYSTEMINFOR.PH_PHASE7) != "")
                    {
                    }
                    break;
            }
        }

        /// <summary>
        /// Piecewise quadratic from a raw byte to degrees. Raw values below 128 use the first
        /// curve, the rest the second. Example: raw 100 gives -13 + 88.32 + 60.623 = 135.9,
        /// truncated to 135.
        /// </summary>
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double result;
            if (MOSTemp < 128)
                result = (-0.0013) * (MOSTemp * MOSTemp) + 0.8832 * MOSTemp + 60.623;
            else
                result = (-0.0029) * (MOSTemp * MOSTemp) - 0.1207 * MOSTemp + 111.63;
            return (int)result;
        }

        public override double getIin(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return (Math.Max(m_Vin, 0));
        }

        public override double getIout(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return (Math.Max(m_Iout, 0));
        }

        public override double getVin(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return (Math.Max(m_Vin, 0));
        }

        public override double getVout(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return (Math.Max(m_Vout, 0));
        }

        public override double getPin(bool bHWAction = false)
        {
            return (getVin(bHWAction) * getIin(bHWAction));
        }

        public override double getPout(bool bHWAction = false)
        {
            return (getIout(bHWAction) * getVout(bHWAction));
        }

        /// <summary>
        /// Pout/Pin as a percentage. A result above 100 is reported as 90, and a negative result as
        /// 0.
        /// </summary>
        public override double getEfficiency(bool bHWAction = false)
        {
            double result = 0;
            var Pin = getPin(bHWAction);
            var Pout = getPout(bHWAction);
            result = (Pout / Pin) * 100;

            if (result > 100)
                result = 90;

            return (Math.Max(result, 0));
        }

        public override string getPoutValue()
        {
            string result = "";
            result = String.Format("{0:00.000} W", getPout());
            return result;
        }

        public override string getEfficiencyValue()
        {
            string result = "";
            result = String.Format("{0:00.0} %", getEfficiency());
            return result;
        }

        //**************************  CPU & Ring relative Phase control  *********************************
        public override bool checkCPUAutoPhase()
        {
            return uP1618.checkCPUAutoPhase((int)DEVICE_SLAVE_ADDRESS.CPU_PHASE, apsconfig);
        }

        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int value = 0;
            var t_phase = Phase;

            switch (t_phase)
            {
                case (int)SYSTEMINFOR.PhaseLimit1:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PhaseLimit1) != "")
                            m_Phase1 = getPhase1();
                    }
                    value = m_Phase1;
                    sPhase = Convert.ToString(value & 0x0F) + " phase";
                    break;
                case (int)SYSTEMINFOR.PhaseLimit2to6:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PhaseLimit2to6) != "")
                            m_Phase2 = getPhase2();
                    }
                    value = m_Phase2;
                    sPhase = csPhase2To6[value >> 4];
                    break;
                case (int)SYSTEMINFOR.PhaseLimit3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PhaseLimit3) != "")
                            m_Phase3 = getPhase3();
                    }
                    value = m_Phase3;
                    sPhase = csPhase2To6[value >> 4];
                    break;
                case (int)SYSTEMINFOR.PhaseLimit4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PhaseLimit4) != "")
                            m_Phase4 = getPhase4();
                    }
                    value = m_Phase4;
                    sPhase = csPhase2To6[value >> 4];
                    break;
                case (int)SYSTEMINFOR.PhaseLimit5:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PhaseLimit5) != "")
                            m_Phase5 = getPhase5();
                    }
                    value = m_Phase5;
                    sPhase = csPhase2To6[value >> 4];
                    break;
                case (int)SYSTEMINFOR.PhaseLimit6:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PhaseLimit6) != "")
                            m_Phase6 = getPhase6();
                    }
                    value = m_Phase6;
                    sPhase = csPhase2To6[value >> 4];
                    break;
                // value is still 0 here, so only the Auto branch can be taken.
                case (int)SYSTEMINFOR.VCCSACurrent:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PhaseLimit1) == "CPU Phase Mode" ||
                            SystemInfor((int)SYSTEMINFOR.PhaseLimit1) == "CPU Phase")
                        {
                            switch (value)
                            {
                                case 0:
                                    m_svid = 0; //Auto
                                    sPhase = "Auto";
                                    break;
                                case 1:
                                    m_svid = 2;
                                    sPhase = "Disabled";
                                    break;
                            }
                        }
                    }
                    value = m_svid;
                    break;
            }

            return value;
        }

        /// <summary>
        /// Bit 4 is 1 when the phase controller is not in auto-phase mode. The low nibble is 2 plus
        /// three GPIO bits, so 2..5. getPhase prints only the low nibble.
        /// </summary>
        private int getPhase1()
        {
            int value = (checkCPUAutoPhase() ? 0 : 1) << 4;
            int t_value = 2;
            int t_curChg67 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 5);
            int t_curChg141 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 6);
            int t_curChg74 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 7);
            t_value += t_curChg67 + t_curChg141 + t_curChg74;
            return value + t_value;
        }
        /// <summary>
        /// Port 0x50C bit 0 set reads as 0 (Auto), clear as 1 (Disable). getPhase indexes
        /// csPhase2To6 with value &gt;&gt; 4, which is 0 for both.
        /// </summary>
        private int getPhase2()
        {
            byte value = 0;
            value = (byte)Class_PELRAVELCommService.readIOPort(0x50C);
            value &= 0x01;
            return value == 1 ? 0 : 1;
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
        /// Set Phase
        /// </summary>
        /// <param name="Phase"></param>
        /// <param name="PhaseNum"></param>
        public override void setPhase(int Phase, int PhaseNum)
        {
            switch (Phase)
            {
                case (int)SYSTEMINFOR.PhaseLimit1:
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLimit1) != "")
                        setPhase1(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.PhaseLimit2to6:
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLimit2to6) != "")
                        setPhase2(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.PhaseLimit3:
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLimit3) != "")
                        setPhase3(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.PhaseLimit4:
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLimit4) != "")
                        setPhase4(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.PhaseLimit5:
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLimit5) != "")
                        setPhase5(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.PhaseLimit6:
                    if (SystemInfor((int)SYSTEMINFOR.PhaseLimit6) != "")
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
        #endregion
        //CMOS/Function/Misc
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            // CMOS byte 0xEC (bank 0x72) holds several flags. Case 0 returns bit 5 and case 1
            // returns bit 4.
            byte value = 0;
            switch (FuncType)
            {
                case 0:
                    int pos = 5;
                    var temp = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    var rslt = new BitArray(new byte[] { temp });
                    value = rslt[pos] ? (byte)0x01 : (byte)0x00;
                    break;
                case 1:
                    pos = 4;
                    temp = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));

                    var results = new BitArray(new byte[] { temp });
                    var bits = new bool[results.Count];
                    results.CopyTo(bits, 0);
                    var rslt1 = bits.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    value = rslt1[pos];
                    break;
                // The low 6 bits of 0xED hold the value; bits 6 and 7 are flags set by setCMOSFunc
                // case 2. For a 2600K the value is raised to at least 27.
                case 2:
                    value = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xED));
                    value &= 0x3F;

                    string serlist1 = "";
                    string serlist2 = "";
                    string serlist3 = "";
                    Class_MSICPUService.getCPUInfo_Name(ref serlist1, ref serlist2, ref serlist3);
                    if (serlist2.ToUpper() == "2600K")
                    {
                        if (value <= 27)
                            value = 27;
                    }
                    break;
                // Bits 6..7 of 0xD8 index the PLLOverride list. An index of 3 has no entry, and
                // sFunc then stays Auto.
                case 3:
                    int loc = 6;
                    int end = 7;
                    sFunc = vt.PLLOverride[0];
                    temp = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                    value = (byte)(temp >> loc);
                    if (value < vt.PLLOverride.Count())
                        sFunc = vt.PLLOverride[value];
                    break;
                // sFunc carries bit 1 of 0xEC as "1"/"0", and the return value is bit 7.
                case 5:
                    int poss = 7;
                    int flagPos = 1;
                    temp = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    results = new BitArray(new byte[] { temp });
                    bool sbool = results[flagPos];
                    sFunc = sbool ? "1" : "0";
                    value = results[poss] ? (byte)1 : (byte)0;
                    break;
                default:
                    break;
            }
            return value;
        }


        /// <summary>
        /// Set CmosValue
        /// </summary>
        /// <param name="FuncType"></param>
        /// <param name="ValueToSet"></param>
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte temp;
            int pos, type;
            switch (FuncType)
            {
                case 0:
                    pos = (SystemInfor((int)SYSTEMINFOR.MBChipset).ToUpper() == "P67") ? 0x01 : 0x03;
                    type = 0x02;
                    temp = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE7);

                    var results = new BitArray(new byte[] { temp });
                    var bits = new bool[results.Count];
                    results.CopyTo(bits, 0);
                    var rslt1 = bits.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    rslt1[pos] = ValueToSet;
                    rslt1[type] = 0x01;
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(rslt1);

                    var val = rslt1.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, val);
                    break;
                case 1:
                    pos = 4;
                    type = 0x05;
                    temp = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);

                    results = new BitArray(new byte[] { temp });
                    bits = new bool[results.Count];
                    results.CopyTo(bits, 0);
                    rslt1 = bits.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    rslt1[pos] = ValueToSet;
                    rslt1[type] = 0x01;
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(rslt1);
                    val = rslt1.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, val);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                // Stores the 6-bit value with bits 7 and 6 set. Example: 20 becomes 0x14 | 0x80 |
                // 0x40 = 0xD4. Port 0xB2 is written with 0x86 after the CMOS update, as in cases
                // 1, 4 and 5.
                case 2:
                    type = 7;
                    var vccio = (int)Convert.ToDouble(ValueToSet);
                    vccio |= 1 << type;
                    pos = 6;
                    vccio |= 1 << pos;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xED, vccio);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                // Keeps the low 6 bits, puts the PLLOverride index in bits 6..7 and sets bit 0.
                // Example: index 2 with low bits 0 gives 0x81.
                case 3:
                    int loc = 6;
                    int end = 7;
                    temp = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xD8);
                    temp &= 0x3F;
                    var valg = (int)Convert.ToDouble(ValueToSet);
                    valg = (valg << loc) | temp;
                    valg |= 0x01;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, valg);
                    break;
                // BitArray.CopyTo into an int[] puts the 8 flag bits in the low byte of
                // t_return[0], with bit order kept.
                case 4:
                    pos = 4;
                    temp = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);

                    results = new BitArray(new byte[] { temp });
                    results[pos] = true;
                    var t_return = new int[1];
                    results.CopyTo(t_return, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, t_return[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);

                    break;
                // Sets bits 2 and 4, clears bits 0 and 6, and copies ValueToSet > 0 into both bit
                // 1 and bit 5. Other bits keep their CMOS value.
                case 5:
                    pos = 0;
                    type = 1;
                    int type1 = 2;
                    int pos1 = 4;
                    int type3 = 5;
                    int type2 = 6;
                    temp = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);

                    results = new BitArray(new byte[] { temp });
                    results[pos] = false;
                    results[type] = (ValueToSet > 0) ? true : false;
                    results[type1] = true;
                    results[pos1] = true;
                    results[type3] = (ValueToSet > 0) ? true : false;
                    results[type2] = false;
                    t_return = new int[1];
                    results.CopyTo(t_return, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, t_return[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
            }
        }

        //**************************  Advanced Voltage relative Phase control  *********************************
        public override void setVol(Int32 Vol, Int32 pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RingRatio:
                    if (SystemInfor((int)SYSTEMINFOR.RingRatio) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)SYSTEMINFOR.Vol1:
                    if (SystemInfor((int)SYSTEMINFOR.Vol1) != "")
                        setSVIDVol((int)vt.Vol1[pos]);
                    break;
                case (int)SYSTEMINFOR.Vol2:
                    if (SystemInfor((int)SYSTEMINFOR.Vol2) != "")
                        setVol1((int)vt.Vol2[pos]);
                    break;
                case (int)SYSTEMINFOR.Vol3:
                    if (SystemInfor((int)SYSTEMINFOR.Vol3) != "")
                        setRingVol((int)vt.Vol3[pos]);
                    break;
                case (int)SYSTEMINFOR.Vol4:
                    if (SystemInfor((int)SYSTEMINFOR.Vol4) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Vol5:
                    if (SystemInfor((int)SYSTEMINFOR.Vol5) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Vol6:
                    if (SystemInfor((int)SYSTEMINFOR.Vol6) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDRRef1:
                    // The GPIO enable is issued for DDRRef1..4 even when the rail's label is empty
                    // and no SMBus write follows.
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 0x05);
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef1) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDRRef2:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 0x05);
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef2) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDRRef3:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 0x05);
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef3) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDRRef4:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 0x05);
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef4) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDRRef5:
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef5) != "")
                        setGTVol((int)vt.DDRRef5[pos]);
                    break;
                case (int)SYSTEMINFOR.DDRRef6:
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef6) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset1:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset1) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset2:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset2) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset3:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset3) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset4:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset4) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset5:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset5) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset6:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset6) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        //CPU Core Voltage
        private void setVol1(int pos)
        {
            // Inverse of getVCoreOffset: VOLT_UNIT is converted to 1/1024 V with rounding.
            // Example: 120000 * 1024 / 10000 = 12288, then (12288 + 5) / 10 = 1229, which reads
            // back as 120000. A negative pos (the Auto entry -1) is sent as 0, and the reader
            // turns 0 back into -1. The largest table value, 304000 * 1024 = 311296000, still fits
            // in Int32.
            Class_MSICPUService.setMailBoxData(0x11, 0, (pos < 0) ? 0 : ((pos * 1024 / 10000) + 5) / 10);
        }

        private void setSVIDVol(int Vol)
        {
            // SVID voltage goes to mailbox 0x13 domain 0, with the same 1/1024 V encoding.
            // Example: 180000 becomes (18432 + 5) / 10 = 1843.
            Class_MSICPUService.setMailBoxData(0x13, 0, (Vol < 0) ? 0 : ((Vol * 1024 / 10000) + 5) / 10);
        }
        //Ring Voltage
        private void setRingVol(int Vol)
        {
            // Ring voltage goes to mailbox 0x11 domain 2, read back through 0x10 domain 2. -1
            // (Auto) is written as 0.
            Class_MSICPUService.setMailBoxData(0x11, 2, (Vol < 0) ? 0 : ((Vol * 1024 / 10000) + 5) / 10);
        }

        //GT Voltage
        private void setGTVol(int Vol)
        {
            // GT voltage goes to mailbox 0x11 domain 1, read back through 0x10 domain 1. -1 (Auto)
            // is written as 0.
            Class_MSICPUService.setMailBoxData(0x11, 1, (Vol < 0) ? 0 : ((Vol * 1024 / 10000) + 5) / 10);
        }

        //**************************  Advanced Offset relative Phase control  *********************************
        private void setVolOffset(int Vol, int Offset)
        {
            // Offset 0 is passed as 0 without rounding. Otherwise the same 1/1024 encoding
            // applies. Example: 5000 becomes (512 + 5) / 10 = 51.
            Class_MSICPUService.setMailBoxOffsetData(Vol, ((Offset == 0) ? Offset : ((Offset * 1024 / 10000) + 5) / 10));
        }

        /// <summary>
        /// An empty result means the item is absent on this board. Most getters and setters here
        /// skip an item whose label is empty. RingRatio and Multiplier are hidden while the CPU
        /// mailbox is locked.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string result = "";

            switch (info)
            {
                case (int)SYSTEMINFOR.MBVendor:
                    result = "Intel";
                    break;
                case (int)SYSTEMINFOR.MBChipset:
                    result = sMB.IndexOf("H81") != -1 ? "H81" : sMB.IndexOf("H87") != -1 ? "H87" : "B85";
                    break;
                case (int)SYSTEMINFOR.HWMonitorVendor:
                    result = "Intel";
                    break;
                case (int)SYSTEMINFOR.HWMonitorChip:
                    result = sMB.IndexOf("H81") != -1 ? "H81" : sMB.IndexOf("H87") != -1 ? "H87" : "B85";
                    break;
                case (int)SYSTEMINFOR.SIOVendor:
                    result = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.SIOChip:
                    result = "NCT6779D";
                    break;

                case (int)SYSTEMINFOR.PLLOverride:
                    break;
                case (int)SYSTEMINFOR.RingRatio:
                    result = CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;
                case (int)SYSTEMINFOR.Multiplier:
                    result = CPU.LockMailBox() ? "" : "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.GPUFrequency:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.SystemMemorySpeed:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.BCLK_FSB_Str:
                    result = "100";
                    break;
                case (int)SYSTEMINFOR.FSB:
                    break;
                case (int)SYSTEMINFOR.CPU_VCCIO:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.ACTINAL_DRAM_FREQUENCY:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.Vol1:
                    break;
                case (int)SYSTEMINFOR.Vol2:
                    break;
                case (int)SYSTEMINFOR.Vol3:
                    break;
                case (int)SYSTEMINFOR.Vol4:
                    break;
                case (int)SYSTEMINFOR.Vol5:
                    break;
                case (int)SYSTEMINFOR.Vol6:
                    result = "DRAM Voltage";
                    break;
                case (int)SYSTEMINFOR.DDRRef:
                    result = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.DDRRef1:
                    break;
                case (int)SYSTEMINFOR.DDRRef2:
                    break;
                case (int)SYSTEMINFOR.DDRRef3:
                    break;
                case (int)SYSTEMINFOR.DDRRef4:
                    break;
                case (int)SYSTEMINFOR.DDRRef5:
                    break;
                case (int)SYSTEMINFOR.DDRRef6:
                    break;
                case (int)SYSTEMINFOR.VolOffset1:
                    break;
                case (int)SYSTEMINFOR.VolOffset2:
                    break;
                case (int)SYSTEMINFOR.VolOffset3:
                    break;
                case (int)SYSTEMINFOR.VolOffset4:
                    break;
                case (int)SYSTEMINFOR.VolOffset5:
                    break;
                case (int)SYSTEMINFOR.VolOffset6:
                    break;
                case (int)SYSTEMINFOR.PCH_3VSB:
                    result = "GT Voltage";
                    break;
                case (int)SYSTEMINFOR.Detector2:
                    break;
                case (int)SYSTEMINFOR.Detector3:
                    break;
                case (int)SYSTEMINFOR.Detector4:
                    break;
                case (int)SYSTEMINFOR.CPUCore:
                    break;
                case (int)SYSTEMINFOR.DRAM_VTT:
                    break;
                case (int)SYSTEMINFOR.VCCSA:
                    break;
                case (int)SYSTEMINFOR.SpreadSpectrum:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.FanLimit:
                    break;
                case (int)SYSTEMINFOR.CPUFan:
                    result = "CPU Fan";
                    break;
                case (int)SYSTEMINFOR.SYSFan1:
                    result = "System Fan 1";
                    break;
                case (int)SYSTEMINFOR.SYSFan2:
                    break;
                case (int)SYSTEMINFOR.SYSFan3:
                    break;
                case (int)SYSTEMINFOR.GPUFAN:
                    break;
                case (int)SYSTEMINFOR.PhaseLimit1:
                    break;
                case (int)SYSTEMINFOR.PhaseLimit2to6:
                    break;
                case (int)SYSTEMINFOR.PhaseLimit3:
                    break;
                case (int)SYSTEMINFOR.PhaseLimit4:
                    break;
                case (int)SYSTEMINFOR.PhaseLimit5:
                    break;
                case (int)SYSTEMINFOR.PhaseLimit6:
                    break;
                case (int)SYSTEMINFOR.D_PHASE1:
                    switch (index)
                    {
                        case 2:
                            result = "image2\\LED\\AllD\\All_Default.bmp";
                            break;
                        case 3:
                            result = "image2\\LED\\All\\All_Down.bmp";
                            break;
                        case 4:
                            result = "image2\\LED\\All\\All_Over.bmp";
                            break;
                        case 5:
                            result = "image2\\LED\\All\\All_Disable.bmp";
                            break;
                        case 15:
                            break;
                        default:
                            // s counts the phase limits with labels, but it is not returned; for
                            // index 15 and other unlisted indices D_PHASE1 yields "".
                            int s = 0;
                            if (SystemInfor((int)SYSTEMINFOR.PhaseLimit1, index) != "") s++;
                            if (SystemInfor((int)SYSTEMINFOR.PhaseLimit2to6, index) != "") s++;
                            if (SystemInfor((int)SYSTEMINFOR.PhaseLimit3, index) != "") s++;
                            if (SystemInfor((int)SYSTEMINFOR.PhaseLimit4, index) != "") s++;
                            if (SystemInfor((int)SYSTEMINFOR.PhaseLimit5, index) != "") s++;
                            if (SystemInfor((int)SYSTEMINFOR.PhaseLimit6, index) != "") s++;
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.D_PHASE2:
                    switch (index)
                    {
                        case 2:
                            if (SystemInfor((int)SYSTEMINFOR.PhaseLimit1, index) != "")
                                result = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp";
                            break;
                        case 3:
                            result = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Down.bmp";
                            break;
                        case 4:
                            result = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Over.bmp";
                            break;
                        case 5:
                            result = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Disable.bmp";
                            break;
                        // Indices 6..10 and 17..18 return plain numbers as strings rather than
                        // labels or image paths.
                        case 6:
                            result = "630";
                            break;
                        case 7:
                            result = "14";
                            break;
                        case 8:
                            result = "8";
                            break;
                        case 9:
                            result = "557";
                            break;
                        case 10:
                            result = "15";
                            break;
                        default:
                            result = (SystemInfor((int)SYSTEMINFOR.PhaseLimit1, index) == "") ? "" : SystemInfor((int)SYSTEMINFOR.PhaseLimit1, index) + " LED";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.PH_PHASE3:
                    switch (index)
                    {
                        case 2:
                            if (SystemInfor((int)SYSTEMINFOR.PhaseLimit2to6, index) != "")
                                result = "image2\\LED\\drmos\\DrMOS LED_(default).bmp";
                            break;
                        case 3:
                            result = "image2\\LED\\drmos\\DrMOS LED_(down).bmp";
                            break;
                        case 4:
                            result = "image2\\LED\\drmos\\DrMOS LED_(over).bmp";
                            break;
                        case 5:
                            result = "image2\\LED\\drmos\\DrMOS LED_(disable).bmp";
                            break;
                        case 6:
                            result = "458";
                            break;
                        case 7:
                            result = "14";
                            break;
                        case 8:
                            result = "1";
                            break;
                        case 9:
                            result = "537";
                            break;
                        case 10:
                            result = "15";
                            break;
                        case 17:
                            result = "1";
                            break;
                        case 18:
                            result = "1";
                            break;
                        default:
                            result = (SystemInfor((int)SYSTEMINFOR.PhaseLimit2to6, index) == "") ? "" : SystemInfor((int)SYSTEMINFOR.PhaseLimit2to6, index) + " LED";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.N_PCIE_CLK:
                    switch (index)
                    {
                        case 6:
                            result = "686";
                            break;
                        case 7:
                            result = "48";
                            break;
                        default:
                            result = "1";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.N_CPU:
                    switch (index)
                    {
                        case 6:
                            result = "430";
                            break;
                        case 7:
                            result = "68";
                            break;
                        default:
                            result = "image2\\LED\\N_CPU_Intel.bmp";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.PCH_1P5:
                    switch (index)
                    {
                        case 6:
                            result = "589";
                            break;
                        case 7:
                            result = "36";
                            break;
                        default:
                            result = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.PCH_PWR:
                    switch (index)
                    {
                        case 6:
                            result = "630";
                            break;
                        case 7:
                            result = "36";
                            break;
                        default:
                            result = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.PCH_PCIE:
                    switch (index)
                    {
                        case 6:
                            result = "686";
                            break;
                        case 7:
                            result = "93";
                            break;
                        default:
                            result = "1";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.PCH_USB:
                    break;
                case (int)SYSTEMINFOR.SPI_ROM:
                    break;
                case (int)SYSTEMINFOR.PCH_24:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.PCH_13a:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.SLIAndCFX3x8:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.M_ATX:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.CPUTEMP:
                    result = "CPU";
                    break;
                case (int)SYSTEMINFOR.SYSTEMP:
                    result = "System";
                    break;
                case (int)SYSTEMINFOR.PCHTemp:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.RealTek:
                    result = "Realtek";
                    break;
                case (int)SYSTEMINFOR.GPIO141:
                    result = "1";
                    break;
                // NewBIOS is "1" when bit 7 of the returned byte is set; NewFlag is "1" when bit 6
                // is set.
                case (int)SYSTEMINFOR.NewBIOS:
                    byte temp = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    result = ((temp >> 7) == 1) ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.NewFlag:
                    temp = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    temp &= 0x40;
                    result = ((temp >> 6) == 1) ? "1" : "";
                    break;
            }
            return result;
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
    }
}
