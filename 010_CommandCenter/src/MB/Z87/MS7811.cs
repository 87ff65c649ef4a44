using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using ExtensionMethods;
using System.Threading.Tasks;

namespace CommandCenter.MB.Z87
{
    class MS7811 : Mainboard
    {
        Class.Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        Class.Class_MSISMBService Class_MSISMBService = null;
        Class.Class_PELRAVELClockService Class_PELRAVELClockService = null;
        Class.Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        Class.Class_MSICPUService Class_MSICPUService = null;
        Class.Class_MSIDDRService Class_MSIDDRService = null;
        DDR.Timing.DDRTIMING ddrtiming = null;

        CPU.CPU CPU = null;
        UPI.uP1618 uP1618 = null;

        float m_CPUSensorVolt = 0.0000f;
        float m_33SensorVolt = 0.0000f;
        float m_5SensorVolt = 0.0000f;
        float m_12SensorVolt = 0.0000f;
        float m_GPUSensorVolt = 0.0000f;

        float m_GTMutilper = 0.0f;
        float m_RingMutilper = 0.0f;
        float m_CPUMutilper = 0.0f;

        int m_OCGenie = 0;
        int m_CoreNo = 0;
        int m_ThreadNo = 0;
        int m_CPUTemp = 0;
        int m_SYSTemp = 0;
        int m_NBTemp = 0;
        int m_MOSTemp1 = 0;
        int m_MOSTemp2 = 0;
        int m_MOSTemp3 = 0;
        int m_MOSTemp4 = 0;
        int m_MOSTemp5 = 0;
        int m_MOSTemp6 = 0;
        int m_MOSTemp7 = 0;
        int m_MOSTemp8 = 0;
        int m_MOSTemp9 = 0;
        int m_MOSTemp10 = 0;
        int m_CPUFan = 0;
        int m_CPUFan2 = 0;
        int m_SYSFan1 = 0;
        int m_SYSFan2 = 0;
        int m_SYSFan3 = 0;
        int m_SYSFan4 = 0;
        int m_SYSFan5 = 0;
        double m_Iin = 0.0;
        double m_Iout = 0.0;
        double m_Vin = 0.0;
        double m_Vout = 0.0;
        int m_Phase1 = 0;
        int m_Phase2 = 0;
        int m_Phase3 = 0;
        int m_Phase4 = 0;
        int m_Phase5 = 0;
        int m_Phase6 = 0;
        int m_svid = 0;

        List<string> csFanThreshold = new List<string>();
        List<string> csFanCtl = new List<string>();
        List<string> csPhase1 = new List<string>();
        List<string> csPhase2To6 = new List<string>();

        List<string> csRatio = new List<string>();

        List<byte> apslimit = new List<byte>();
        List<byte> apsconfig = new List<byte>();
        List<Int32> FanLimit = new List<Int32>();
        List<int> DefaultValue = new List<int>();
        List<int> DefaultValue2 = new List<int>();
        List<int> TurboRatio = new List<int>();
        List<string> slTemp = new List<string>();

        int GPMode = 0;
        int OCMode = 0;
        //for VTT use only
        int vtt = -1;
        int vttVol = -1;
        int MBID = 0;
        int MBVER = 0;
        string sMB = "";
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
            VOL4_SLV = 0x18,
            VOL4_PORT = 0x6A,
            VOL5_SLV = 0x20,
            VOL5_PORT = 0x02,
            VOL6_SLV = 0x14,
            VOL6_PORT = 0x6A,
            REFVOL1_SLV = 0x26,
            REFVOL1_PORT = 0x02,
            REFVOL2_SLV = 0x26,
            REFVOL2_PORT = 0x03,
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
            Vol1_Upper = 2300 * 100,
            Vol1_Lower = 0,
            Vol2_Upper = 1300 * 100,
            Vol2_Lower = 0,
            Vol3_Upper = 1200 * 100,
            Vol3_Lower = 0,
            Vol4_Upper = 1300 * 100,
            Vol4_Lower = 0,
            Vol5_Upper = 1800 * 100,
            Vol5_Lower = 0,
            Vol6_Upper = 1800 * 100,
            Vol6_Lower = 0,
            RefVol_Upper = 800 * 100,
            RefVol_Lower = 0,
            RefVol5_Upper = 1200 * 100,
            RefVol5_Lower = 0,
            VolOffset1_Upper = 50 * 100,
            VolOffset1_Lower = 0,
            VolOffset2_Upper = 50 * 100,
            VolOffset2_Lower = 0,
            VolOffset3_Upper = 100 * 100,
            VolOffset3_Lower = 0,
            VolOffset4_Upper = 200 * 100,
            VolOffset4_Lower = 0,
            VolOffset5_Upper = 200 * 100,
            VolOffset5_Lower = 0,
            VolOffset6_Upper = 200 * 100,
            VolOffset6_Lower = 0
        }

        const int VOLTAGE = 0x00;
        const int OVERVOTAGE = 20000;
        const int VOLT_UNIT = 100000;
        const int VOLT_STEP = 8;

        long m_Vol1 = 0;
        long m_Vol2 = 0;
        long m_Vol3 = 0;
        long m_Vol4 = 0;
        long m_Vol5 = 0;
        long m_Vol6 = 0;
        long m_RefVol1 = 0;
        long m_RefVol2 = 0;
        long m_RefVol3 = 0;
        long m_RefVol4 = 0;
        long m_RefVol5 = 0;
        long m_RefVol6 = 0;
        long m_VolOffset1 = 0;
        long m_VolOffset2 = 0;
        long m_VolOffset3 = 0;
        long m_VolOffset4 = 0;
        long m_VolOffset5 = 0;
        long m_VolOffset6 = 0;

        float m_GPUFrequency = 0.0f;
        float m_HWVol1 = 0.00f;
        float m_HWVol2 = 0.00f;
        float m_HWVol3 = 0.00f;
        float m_HWVol4 = 0.00f;
        float m_HWVol5 = 0.00f;
        float m_HWVol6 = 0.00f;
        float m_HWVol7 = 0.00f;

        bool m_Led1 = false;
        bool m_Led2 = false;
        bool m_Led3 = false;
        bool m_Led4 = false;
        bool m_Led5 = false;
        bool m_Led6 = false;
        bool m_Led7 = false;

        public MS7811(string _sMB)
        {
            sMB = _sMB;
            Class_PELRAVELCommService = new Class.Class_PELRAVELCommService("INTEL", "Z87", 0, 0, 1, 1, 0, (int)DEVICE_SLAVE_ADDRESS.HW_MONITOR2, (int)DEVICE_SLAVE_ADDRESS.HW_MONITOR3, 4);
            Class_PELRAVELSuperIOService = new Class.Class_PELRAVELSuperIOService();
            Class_MSISMBService = new Class.Class_MSISMBService();
            Class_PELRAVELClockService = new Class.Class_PELRAVELClockService("ICCPROXY_9", "");
            Class_MSICPUService = new Class.Class_MSICPUService();
            Class_MSIBIOSDataService = new Class.Class_MSIBIOSDataService();
            Class_MSIDDRService = new Class.Class_MSIDDRService();
            this.CPU = new CPU.Intel.HaswellCPU.HaswellCPU(Class_PELRAVELCommService, Class_MSICPUService);
           
            ddrtiming = new DDR.Timing.DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, SystemInfor((int)SYSTEMINFOR.MB_CHIP_SET, 0), 4, false);
            uP1618 = new UPI.uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);
            // Builds all choice tables in parallel, one SYSTEMINFOR index per iteration. The VTT
            // scan below reads these tables, so it must stay after this call.
            Parallel.For(0, 61, i =>
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });
            // Scans indices 7..12 for a label containing "VTT". The last match wins: its current
            // position goes into vtt and its index into vttVol. Both stay -1 when nothing matches,
            // and runGPMode skips VTT then.
            for (int i = 7; i <= 12; i++)
            {
                if (SystemInfor(i).ToUpper().IndexOf("VTT") > -1)
                {
                    getVol(i, ref vtt, true);
                    vttVol = i;
                }
            }
            // apslimit and apsconfig are filled here. apsconfig is passed to the phase controller
            // in checkCPUAutoPhase and setPhase1.
            buildPhaseLimit();
            buildPhaseConfig();
            
            // DefaultValue and DefaultValue2 are filled once here. The getDefault* fan methods
            // index into them by fixed positions.
            Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref DefaultValue);
            Class_PELRAVELSuperIOService.hw2_getDefaultValue(ref DefaultValue2);
        }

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


        public override void initFanLimit()
        {
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
        }

        /// <summary>
        /// fanid indexes FanLimit directly. initFanLimit must have run first, giving 5 entries of
        /// 1000 rpm.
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
        /// Channel and whole-timing requests go to ddrtiming. All other timings come from the DDR
        /// service.
        /// </summary>
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            if(Timing == (Int32)ExtensionMethods.MyExtensions.DDRTiming.DDRCHANNEL1 || Timing == (int)ExtensionMethods.MyExtensions.DDRTiming.DDRMEMORYTIMING)
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }

        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string sTiming = "";
            sTiming = ddrtiming.getHaswellTimingValue(Timing, Channel).ToString();
            return sTiming;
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
        /// Bit 4 of the register picks the reference and the low 4 bits are the multiplier. Example
        /// with blck = 100 and num = 8: when the bit is clear, (8 * 2 * 13333 + 5) * 100 / 10000 =
        /// 2133. When it is set, 8 * 2 * 10000 * 100 / 10000 = 1600. ratio receives the raw
        /// multiplier.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {

            int num = 0;
            int Low = 0;
            num = Class_PELRAVELCommService.readMemory(0xFED15E00);
            Low = (num & 0x10) >> 4;
            num = num & 0xF;
            ratio = num;
            if (Low == 0)
                num = (int)Convert.ToDouble(((((num * 2 * 13333) + 5) * blck) / 10000.00));
            else
                num = (int)Convert.ToDouble((num * 2 * 10000 * blck) / 10000.00);

            return ((float)num);

        }
        /// <summary>
        /// Both factors are truncated to int before multiplying. A 99.8 clock with ratio 35 gives
        /// 99 * 35 = 3465.
        /// </summary>
        public override int getCPUCoreFreq()
        {
            int iratio = (int)getCPUClock() * (int)getCPUMutilper();
            return iratio;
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
        /// Writes a request to MSR 0x150 and reads the reply. The low 8 bits of the reply are the
        /// GT ratio. The write must come before the read.
        /// </summary>
        public override float getGTSetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                UInt32 tmp = 0;
                UInt32 iret = 0;
                Class_PELRAVELCommService.writeMSR(0x150, 0x0, 0x80000110);
                iret = Class_PELRAVELCommService.readMSR(0x150, ref tmp);
                m_GTMutilper = iret & 0xFF;
            }
            return m_GTMutilper;
        }
        public override float getDefaultCPUMutilper()
        {
            float m_iDefaultCPUMutilper = 0;
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref m_iDefaultCPUMutilper);
            return m_iDefaultCPUMutilper;
        }
        public override float getDefaultRingMutilper()
        {
            float m_iDefaultRingMutilper = 0;
            Class_MSICPUService.GetDefaultValue("GetRingsetMutilper", ref m_iDefaultRingMutilper);
            return m_iDefaultRingMutilper;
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
            float m_iMailboxDefaultCPUMutilper = 0;
            Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref m_iMailboxDefaultCPUMutilper);
            return m_iMailboxDefaultCPUMutilper;
        }
        public override void getDCPUlimit(ref List<float> value)
        {
            float m_icorelimit = 0;
            int CoreNo = 0,
                ThreadNo = 0;
            getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            for (int i = 0; i < CoreNo; i++)
            {
                Class_MSICPUService.GetDefaultValue(string.Format("Core{0}Raiolimit", i + 1), ref m_icorelimit);
                value.Add(m_icorelimit);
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
            int iValue = 0;
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref iValue, ref TurboRatioLimit, bHWAction);

            return (uint)iValue;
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
        /// When the clock service returns nothing or a negative first value, the list is rebuilt
        /// from the per-core turbo ratio limits, one entry per core up to 8. The sixth entry
        /// depends on the limit list holding more than 5 values rather than on iCoreNo.
        /// </summary>
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> ratios = new List<double>();
            ratios = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);
            if (ratios.Count == 0 || ratios[0] < 0)
            {

                ratios.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (iCoreNo > 0)
                    ratios.Add((double)TurboRatio[0]);
                if (iCoreNo > 1)
                    ratios.Add((double)TurboRatio[1]);
                if (iCoreNo > 2)
                    ratios.Add((double)TurboRatio[2]);
                if (iCoreNo > 3)
                    ratios.Add((double)TurboRatio[3]);
                if (iCoreNo > 4)
                    ratios.Add((double)TurboRatio[4]);
                if (TurboRatio.Count > 5)
                    ratios.Add((double)TurboRatio[5]);
                if (iCoreNo > 6)
                    ratios.Add((double)TurboRatio[6]);
                if (iCoreNo > 7)
                    ratios.Add((double)TurboRatio[7]);
            }
            return ratios;
        }
        /// <summary>
        /// Same fallback as GetCurrentCoreRatio, with each limit multiplied by the base clock. The
        /// first getCPUClock call passes true.
        /// </summary>
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> freqs = new List<double>();
            freqs = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);
            if (freqs.Count == 0 || freqs[0] < 0)
            {

                freqs.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (iCoreNo > 0)
                    freqs.Add(TurboRatio[0] * getCPUClock(true));
                if (iCoreNo > 1)
                    freqs.Add(TurboRatio[1] * getCPUClock());
                if (iCoreNo > 2)
                    freqs.Add(TurboRatio[2] * getCPUClock());
                if (iCoreNo > 3)
                    freqs.Add(TurboRatio[3] * getCPUClock());
                if (iCoreNo > 4)
                    freqs.Add(TurboRatio[4] * getCPUClock());
                if (TurboRatio.Count > 5)
                    freqs.Add(TurboRatio[5] * getCPUClock());
                if (iCoreNo > 6)
                    freqs.Add(TurboRatio[6] * getCPUClock());
                if (iCoreNo > 7)
                    freqs.Add(TurboRatio[7] * getCPUClock());
            }
            return freqs;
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
        /// Mailbox value 0 means "not overridden" and returns -1, which matches the "Auto" entry of
        /// the voltage tables. Other values are clamped to 0x333..0x733 and converted from 1/1024 V
        /// steps to table units (100000 per volt). Example: 0x4CD = 1229 gives 1229/1024 = 1.2002
        /// V, then (12002 + 5) / 10 = 1200 mV, then 120000.
        /// </summary>
        public override long getVCoreOffset()
        {
            long m_OffsetVol = 0;
            int Validend = 0;
            Class_MSICPUService.getMailBoxData(0x10, 0x0, ref Validend);
            m_OffsetVol = Validend == 0 ? -1 :
                Validend < 0x333 ? 0x333 :
                Validend > 0x733 ? 0x733 : Validend;
            if (m_OffsetVol >= 0)
            {
                double volt = Convert.ToDouble(((long)m_OffsetVol) / 1024.0);
                m_OffsetVol = (long)(((volt * 10000.00) + 5.00) / 10.00);
            }
            return m_OffsetVol >= 0 ? m_OffsetVol * 100 : m_OffsetVol;
        }
        public override long getSVIDMaxVol()
        {
            return getSVIDOffset();
        }
        /// <summary>
        /// Unlike the other mailbox getters, 0 gives no "Auto" here. Anything below 0x4CD reads as
        /// 0x733 and anything above 0xC28 is clamped to it. 0x733 = 1843 gives 1843/1024 = 1.7998
        /// V, which rounds to 1800 mV, so the result is 180000. That equals the 1.8 V default in
        /// getVolDefault.
        /// </summary>
        public override long getSVIDOffset()
        {
            long m_OffsetVol = 0;
            int Validend = 0;
            Class_MSICPUService.getMailBoxData(0x12, 0x0, ref Validend);
            m_OffsetVol = Validend < 0x4CD ? 0x733 : Validend > 0xC28 ? 0xC28 : Validend;
            double volt = Convert.ToDouble(((long)m_OffsetVol) / 1024.0);
            m_OffsetVol = (long)(((volt * 10000.00) + 5.00) / 10.00);
            return m_OffsetVol * 100;
        }
        public override long getRingOffset()
        {
            long m_OffsetVol = 0;
            int Validend = 0;
            Class_MSICPUService.getMailBoxData(0x10, 0x2, ref Validend);
            m_OffsetVol = Validend == 0 ? -1 :
                Validend < 0x333 ? 0x333 :
                Validend > 0x733 ? 0x733 : Validend;
            if (m_OffsetVol >= 0)
            {
                double volt = Convert.ToDouble(((long)m_OffsetVol) / 1024.0);
                m_OffsetVol = (long)(((volt * 10000.00) + 5.00) / 10.00);
            }
            return m_OffsetVol >= 0 ? m_OffsetVol * 100 : m_OffsetVol;
        }
        public override long getGTOffset()
        {
            long m_OffsetVol = 0;
            int Validend = 0;
            Class_MSICPUService.getMailBoxData(0x10, 0x1, ref Validend);
            m_OffsetVol = Validend == 0 ? -1 :
                Validend < 0x333 ? 0x333 :
                Validend > 0x733 ? 0x733 : Validend;
            if (m_OffsetVol >= 0)
            {
                double volt = Convert.ToDouble(((long)m_OffsetVol) / 1024.0);
                m_OffsetVol = (long)(((volt * 10000.00) + 5.00) / 10.00);
            }
            return m_OffsetVol >= 0 ? m_OffsetVol * 100 : m_OffsetVol;
        }
        /// <summary>
        /// The offset comes back in 1/1024 V steps and is returned in table units (100000 per
        /// volt). Example: 52 gives 52/1024 = 0.0508 V, then (508 + 5) / 10 = 51 mV, then 5100.
        /// Only values that land on a multiple of 500 are found by IndexOf in the 500-step offset
        /// tables.
        /// </summary>
        public override long getVolOffset(int Vol)
        {
            long m_OffsetVol = 0;
            int Validend = 0;
            Class_MSICPUService.getMailBoxOffsetData(Vol, ref Validend);
            m_OffsetVol = Validend;
            if (m_OffsetVol >= 0)
            {
                double volt = Convert.ToDouble(((long)m_OffsetVol) / 1024.0);
                m_OffsetVol = (long)(((volt * 10000.00) + 5.00) / 10.00);
            }
            return m_OffsetVol * 100;
        }
        public override long checkCPUOVSwitch()
        {
            return 0;
        }

        /// <summary>
        /// Values are cached. Hardware is read only when bHWAction is set and the sensor has a
        /// non-empty SystemInfor label. Otherwise the last value is returned.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int result = 0;
            switch (Temp)
            {
                case (int)Mainboard.SYSTEMINFOR.CPU_TEMP:
                    // The core sensor reports the distance below Tjmax, so temperature = Tjmax -
                    // reading.
                    if (bHWAction && SystemInfor(Temp, 0) != "")
                        m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                    result = m_CPUTemp;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYSTEM_TEMP:
                    if (bHWAction && SystemInfor(Temp, 0) != "")
                    {
                        int iSys = 0;
                        iSys = Class_PELRAVELSuperIOService.hw_GetnVolt(0x90);//System
                        // A reading of 255 or more is treated as invalid, and the previous
                        // temperature is kept.
                        m_SYSTemp = iSys < 255 ? iSys : m_SYSTemp;

                    }
                    result = m_SYSTemp;
                    break;
                case (int)Mainboard.SYSTEMINFOR.NB_TEMP:
                    {
                        m_NBTemp = 0;
                    }
                    result = m_NBTemp;
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_CORE__TEMP:
                    result = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_CORE_TJMAX:
                    result = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                case (int)Mainboard.SYSTEMINFOR.DRMOS1_TEMP:
                    if (bHWAction && SystemInfor(Temp, 0) != "")
                        m_MOSTemp1 = 20;
                    result = m_MOSTemp1;
                    break;
                case (int)Mainboard.SYSTEMINFOR.DRMOS2_TEMP:
                    if (bHWAction && SystemInfor(Temp, 0) != "")
                        m_MOSTemp2 = 25;
                    result = m_MOSTemp2;
                    break;
                case (int)Mainboard.SYSTEMINFOR.DRMOS3_TEMP:
                    if (bHWAction && SystemInfor(Temp, 0) != "")
                        m_MOSTemp3 = 30;
                    result = m_MOSTemp3;
                    break;
                case (int)Mainboard.SYSTEMINFOR.DRMOS4_TEMP:
                    if (bHWAction && SystemInfor(Temp, 0) != "")
                        m_MOSTemp4 = 35;
                    result = m_MOSTemp4;
                    break;
                case (int)Mainboard.SYSTEMINFOR.DRMOS5_TEMP:
                    if (bHWAction && SystemInfor(Temp, 0) != "")
                        m_MOSTemp5 = 40;
                    result = m_MOSTemp5;
                    break;
                case (int)Mainboard.SYSTEMINFOR.DRMOS6_TEMP:
                    if (bHWAction && SystemInfor(Temp, 0) != "")
                        m_MOSTemp6 = 45;
                    result = m_MOSTemp6;
                    break;
                case (int)Mainboard.SYSTEMINFOR.DRMOS7_TEMP:
                    if (bHWAction && SystemInfor(Temp, 0) != "")
                        m_MOSTemp7 = 50;
                    result = m_MOSTemp7;
                    break;
                case (int)Mainboard.SYSTEMINFOR.DRMOS8_TEMP:
                    if (bHWAction && SystemInfor(Temp, 0) != "")
                        m_MOSTemp8 = 55;
                    result = m_MOSTemp8;
                    break;
                case (int)Mainboard.SYSTEMINFOR.DRMOS9_TEMP:
                    if (bHWAction && SystemInfor(Temp, 0) != "")
                        m_MOSTemp9 = 60;
                    result = m_MOSTemp9;
                    break;
                case (int)Mainboard.SYSTEMINFOR.DRMOS10_TEMP:
                    if (bHWAction && SystemInfor(Temp, 0) != "")
                        m_MOSTemp10 = 65;
                    result = m_MOSTemp10;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Fills csItem from the matching table in display form: voltages in volts with 4 decimals,
        /// ratios with 1 decimal, and -1 entries as "Auto". The return value is Count, which stays
        /// 0 for the list-based cases (PLL, phases, fans).
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            string vol;
            int i;
            int Count = 0;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPU_RATIO:
                    {
                        Count = vt.GPURatio.Count();
                        for (i = 0; i < Count; i++)
                        {
                            vol = string.Format("{0:0.0}", (float)vt.GPURatio[i]);
                            csItem.Insert(i, vol);
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.PLL:
                    {
                        for (i = 0; i < vt.PLLOverride.Count(); i++)
                        {
                            csItem.Insert(i, (string)vt.PLLOverride[i]);
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.RING_RATIO:
                    {
                        Count = vt.RingRatio.Count();
                        for (i = 0; i < Count; i++)
                        {
                            if (vt.RingRatio[i] == -1)
                                vol = "Auto";
                            else
                                vol = string.Format("{0:0.0}", (float)vt.RingRatio[i]);
                            csItem.Insert(i, vol);
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.CPU_RATIO:
                    {
                        Count = vt.Multiplier.Count();
                        for (i = 0; i < Count; i++)
                        {
                            vol = string.Format("{0:0.0}", (float)vt.Multiplier[i]);
                            csItem.Insert(i, vol);
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.FSB:
                    {
                        Count = vt.FSB.Count();
                        for (i = 0; i < Count; i++)
                        {
                            vol = string.Format("{0:0.0}", (float)vt.FSB[i]);
                            csItem.Insert(i, vol);
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.VCCIN_VOL:
                    {
                        Count = vt.Vol1.Count();
                        for (i = 0; i < Count; i++)
                        {
                            if (vt.Vol1[i] == -1)
                                vol = string.Format("Auto", ((double)vt.Vol1[i] / VOLT_UNIT));
                            else
                                vol = string.Format("{0:0.0000}", ((double)vt.Vol1[i] / VOLT_UNIT));
                            csItem.Insert(i, vol);
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.VCORE_VOL:
                    {
                        Count = vt.Vol2.Count();
                        for (i = 0; i < Count; i++)
                        {
                            if (vt.Vol2[i] == -1)
                                vol = string.Format("Auto", ((double)vt.Vol2[i] / VOLT_UNIT));
                            else
                                vol = string.Format("{0:0.0000}", ((double)vt.Vol2[i] / VOLT_UNIT));
                            csItem.Insert(i, vol);
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.RING_VOL:
                    {
                        Count = vt.Vol3.Count();
                        for (i = 0; i < Count; i++)
                        {
                            if (vt.Vol3[i] == -1)
                                vol = string.Format("Auto", ((double)vt.Vol3[i] / VOLT_UNIT));
                            else
                                vol = string.Format("{0:0.0000}", ((double)vt.Vol3[i] / VOLT_UNIT));
                            csItem.Insert(i, vol);
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.PCH105_VOL:
                    {
                        Count = vt.Vol4.Count();
                        for (i = 0; i < Count; i++)
                        {
                            vol = string.Format("{0:0.0000}", ((double)vt.Vol4[i] / VOLT_UNIT));
                            csItem.Insert(i, vol);
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.PCH15_VOL:
                    {
                        Count = vt.Vol5.Count();
                        for (i = 0; i < Count; i++)
                        {
                            vol = string.Format("{0:0.0000}", ((double)vt.Vol5[i] / VOLT_UNIT));
                            csItem.Insert(i, vol);
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.DRAM_VOL:
                    {
                        Count = vt.Vol6.Count();
                        for (i = 0; i < Count; i++)
                        {
                            vol = string.Format("{0:0.0000}", ((double)vt.Vol6[i] / VOLT_UNIT));
                            csItem.Insert(i, vol);
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.DDR_VREF:
                case (int)SYSTEMINFOR.DDR_REFCA_VOL:
                case (int)SYSTEMINFOR.DDR_REFDQ_VOL_A:
                case (int)SYSTEMINFOR.DDR_REFDQ_VOL_B:
                case (int)SYSTEMINFOR.DDR_REFMC_VOL:
                    {
                        Count = vt.DDRRef.Count();
                        for (i = 0; i < Count; i++)
                        {
                            vol = string.Format("{0:0.0000}", ((double)vt.DDRRef[i] / VOLT_UNIT));
                            csItem.Insert(i, vol);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.GT_VOL:
                    {
                        Count = vt.DDRRef5.Count();
                        for (i = 0; i < Count; i++)
                        {
                            if (vt.DDRRef5[i] == -1)
                                vol = string.Format("Auto", ((double)vt.DDRRef5[i] / VOLT_UNIT));
                            else
                                vol = string.Format("{0:0.0000}", ((double)vt.DDRRef5[i] / VOLT_UNIT));
                            csItem.Insert(i, vol);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.VCORE_OFFSET:
                case (int)SYSTEMINFOR.RING_OFFSET:
                case (int)SYSTEMINFOR.GT_OFFSET:
                case (int)SYSTEMINFOR.SA_OFFSET:
                case (int)SYSTEMINFOR.IO_ANALOG_OFFSET:
                case (int)SYSTEMINFOR.IO_DIGITAL_OFFSET:
                    {
                        // All six offset types display VolOffset1, and they share the same
                        // 0..0.495 V layout.
                        Count = vt.VolOffset1.Count();
                        for (i = 0; i < Count; i++)
                        {
                            vol = string.Format("{0:0.0000}", ((Double)vt.VolOffset1[i] / VOLT_UNIT));
                            csItem.Insert(i, vol);
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.CPU_FANTHRESHOLD:
                    {
                        for (i = 0; i < csFanThreshold.Count(); i++)
                            csItem.Insert(i, (string)csFanThreshold[i]);
                        break;
                    }
                case (int)SYSTEMINFOR.CPU_PHASE:
                    {
                        for (i = 0; i < csPhase1.Count(); i++)
                            csItem.Insert(i, (string)csPhase1[i]);
                        break;
                    }
                case (int)SYSTEMINFOR.DRMOS1_PHASE:
                case (int)SYSTEMINFOR.DRMOS2_PHASE:
                case (int)SYSTEMINFOR.DRMOS3_PHASE:
                case (int)SYSTEMINFOR.DRMOS4_PHASE:
                case (int)SYSTEMINFOR.DRMOS5_PHASE:
                    {
                        for (i = 0; i < csPhase2To6.Count(); i++)
                            csItem.Insert(i, (string)csPhase2To6[i]);
                        break;
                    }
                case (int)SYSTEMINFOR.CPU_FAN1:
                case (int)SYSTEMINFOR.CPU_FAN2:
                case (int)SYSTEMINFOR.SYS_FAN1:
                case (int)SYSTEMINFOR.SYS_FAN2:
                case (int)SYSTEMINFOR.SYS_FAN3:
                case (int)SYSTEMINFOR.OPT_FAN1:
                case (int)SYSTEMINFOR.OPT_FAN2:
                    {
                        for (i = 0; i < csFanCtl.Count(); i++)
                            csItem.Insert(i, (string)csFanCtl[i]);
                        break;
                    }
            }

            return Count;
        }





        public override double getCPUClock(bool bHWAction = false)
        {
            double m_CPUFSB = 0;
            m_CPUFSB = (double)Class_PELRAVELClockService.GetClockValue();
            return m_CPUFSB;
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
        /// Reads through MSR 0x150, clears the low byte of the reply, then writes it back with a
        /// second command. The read-modify-write order matters.
        /// </summary>
        public override void setCPUMutilperMailbox(float value)
        {
            UInt32 m_idata = 0;
            UInt32 m_ifdata = 0;

            Class_PELRAVELCommService.writeMSR(0x150, 0x0, 0x80000010);
            m_idata = Class_PELRAVELCommService.readMSR(0x150, ref m_ifdata);
            m_idata = m_idata & Convert.ToUInt32(0xFFFFFF00);

            Class_PELRAVELCommService.writeMSR(0x150, m_idata, 0x80000011);

        }
        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }
        /// <summary>
        /// While setFanControl or setFanTempControl is running, the hardware is not read and the
        /// cached speed is returned.
        /// </summary>
        public override int getCPUFan(bool bHWAction = false)
        {
            int iCPUFan = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_FAN1, 0) != "")
                {
                    iCPUFan = Class_PELRAVELSuperIOService.hw_GetnFanSpeed((int)Class.Class_PELRAVELSuperIOService.DEVICE_ADDRESS.SYSTEM_FAN);
                    // Readings of 0x444E (17486) or more are discarded, and the previous value is
                    // kept.
                    if (iCPUFan < 0x444E)
                        m_CPUFan = iCPUFan;
                }

            }
            return m_CPUFan;
        }

        public override int getCPUFan2(bool bHWAction = false)
        {
            int iCPUFan = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_FAN2, 0) != "")
                {
                    iCPUFan = Class_PELRAVELSuperIOService.hw_GetnFanSpeed((int)Class.Class_PELRAVELSuperIOService.DEVICE_ADDRESS.POWERIC);
                    if (iCPUFan < 0x444E)
                        m_CPUFan2 = iCPUFan;
                }
            }
            return m_CPUFan2;
        }

        public override int getSYSFan1(bool bHWAction = false)
        {
            int iSysFan = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SYS_FAN1, 0) != "")
                {
                    iSysFan = Class_PELRAVELSuperIOService.hw_GetnFanSpeed((int)Class.Class_PELRAVELSuperIOService.DEVICE_ADDRESS.PUMP_FAN);
                    if (iSysFan < 0x444E)
                        m_SYSFan1 = iSysFan;
                }
            }
            return m_SYSFan1;
        }

        public override int getSYSFan2(bool bHWAction = false)
        {
            int iSysFan = 0;
            if (!bsetFanControl)
            {

                if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SYS_FAN2, 0) != "")
                {
                    iSysFan = Class_PELRAVELSuperIOService.hw_GetnFanSpeed((int)Class.Class_PELRAVELSuperIOService.DEVICE_ADDRESS.FAN4);
                    if (iSysFan < 0x444E)
                        m_SYSFan2 = iSysFan;
                }
            }
            return m_SYSFan2;
        }

        public override int getSYSFan3(bool bHWAction = false)
        {
            int iSysFan = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SYS_FAN3, 0) != "")
                {
                    iSysFan = Class_PELRAVELSuperIOService.hw_GetnFanSpeed((int)Class.Class_PELRAVELSuperIOService.DEVICE_ADDRESS.FAN_LIQUID);
                    if (iSysFan < 0x444E)
                        m_SYSFan3 = iSysFan;
                }
            }
            return m_SYSFan3;
        }
        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.OPT_FAN1, 0) != "")
                m_SYSFan4 = Class_PELRAVELSuperIOService.hw2_GetFanSpeed((int)Class.Class_PELRAVELSuperIOService.HW2_FAN_ADDRESS.FANCTRL4);
            // Raw readings above 0x444E are cached but reported as 0.
            return m_SYSFan4 > 0x444E ? 0 : m_SYSFan4;
        }
        public override int getSYSFan5(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.OPT_FAN2, 0) != "")
                m_SYSFan5 = Class_PELRAVELSuperIOService.hw2_GetFanSpeed((int)Class.Class_PELRAVELSuperIOService.HW2_FAN_ADDRESS.FANCTRL5);
            return m_SYSFan5 > 0x444E ? 0 : m_SYSFan5;
        }



        /// <summary>
        /// Every voltage case leaves fret in table units (100000 per volt), and the return divides
        /// by VOLT_UNIT. The ratio cases return pos1 through fret, so callers need pos1 for the
        /// index. pos1 is reset to 0 first, so a case that skips the hardware read reports index 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float fret = 0.0f;
            byte iret = 0;
            pos1 = 0;
            switch (Vol)
            {
                case (int)Mainboard.SYSTEMINFOR.GPU_FREQUENCY:
                    // The GPU ratio times half the base clock gives MHz. The base clock falls back
                    // to 100 when it reads 0. Example: ratio 24 gives 24 * 50 = 1200 MHz. The
                    // value is scaled by VOLT_UNIT so the common division at the end cancels it.
                    if (bHWAction && SystemInfor(1, 0) != "")
                    {
                        int frequency = 0;
                        frequency = Class_PELRAVELCommService.readMemory(0xFED15949);
                        double gpubaseclock = getCPUClock(true) == 0.0d ? 100.0d : getCPUClock();
                        m_GPUFrequency = frequency * (float)(gpubaseclock / 2.0f) * (float)(VOLT_UNIT);
                    }
                    fret = m_GPUFrequency;
                    break;

                case (int)Mainboard.SYSTEMINFOR.GPU_RATIO:
                    if (bHWAction && SystemInfor(1, 0) != "")
                    {
                        int ratio = 0;
                        ratio = Class_PELRAVELCommService.readMemory(0xFED15949);
                        pos1 = vt.GPURatio.IndexOf(ratio);
                    }
                    fret = pos1;
                    break;

                case (int)Mainboard.SYSTEMINFOR.RING_RATIO:
                    if (bHWAction && SystemInfor(4, 0) != "")
                    {
                        float RingMutilper = getRingsetMutilper(true);
                        // A ring setting of 0 or 80 is shown as the -1 "Auto" entry of the ring
                        // table.
                        float iring = RingMutilper == 0 || RingMutilper == 80 ? -1 : RingMutilper;
                        pos1 = vt.RingRatio.IndexOf(iring);
                    }
                    fret = pos1;
                    break;
                case (int)Mainboard.SYSTEMINFOR.VCCIN_VOL:
                    if (bHWAction && SystemInfor(7, 0) != "")
                    {
                        m_Vol1 = getSVIDOffset();
                        // Picks the table entry nearest to the mailbox reading. OrderBy is stable,
                        // so on a tie the lower index wins. A reading of -1 (mailbox value 0)
                        // matches the -1 "Auto" entry exactly when the table has one.
                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, (long)p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    fret = m_Vol1;
                    break;
                case (int)Mainboard.SYSTEMINFOR.VCORE_VOL:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.VCORE_VOL, 0) != "")
                    {
                        m_Vol2 = getVCoreVID() + getVCoreOffset();
                        pos1 = vt.Vol2.IndexOf(vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, (long)p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count)
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    fret = m_Vol2;
                    break;
                case (int)Mainboard.SYSTEMINFOR.RING_VOL:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.RING_VOL, 0) != "")
                    {
                        m_Vol3 = getRingOffset();
                        pos1 = vt.Vol3.IndexOf(vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, (long)p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count)
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    fret = m_Vol3;
                    break;
                case (int)Mainboard.SYSTEMINFOR.PCH105_VOL:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.PCH105_VOL, 0) != "")
                    {
                        // The read is wrapped in writes of 0x82/0x27 to port+0x8C/+0x8D and then
                        // 0xFF/0xFF. setVol writes the same pair, so keep both sequences identical
                        // and in this order.
                        Class_MSISMBService.ByteWrite(0x18, ((int)DEVICE_SLAVE_ADDRESS.VOL4_PORT + 0x8C), 0x82);
                        Class_MSISMBService.ByteWrite(0x18, ((int)DEVICE_SLAVE_ADDRESS.VOL4_PORT + 0x8D), 0x27);
                        iret = Convert.ToByte(Class_MSISMBService.ByteRead(0x18, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        Class_MSISMBService.ByteWrite(0x18, ((int)DEVICE_SLAVE_ADDRESS.VOL4_PORT + 0x8C), 0xFF);
                        Class_MSISMBService.ByteWrite(0x18, ((int)DEVICE_SLAVE_ADDRESS.VOL4_PORT + 0x8D), 0xFF);
                        // A raw 0 is taken as code 0x38, the first entry of Vol4ToSMBVal (1.05 V),
                        // which is also the default in getVolDefault.
                        if (iret == 0) iret = 0x38;
                        pos1 = vt.Vol4ToSMBVal.IndexOf((int)iret);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    fret = m_Vol4;
                    break;
                case (int)Mainboard.SYSTEMINFOR.PCH15_VOL:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.PCH15_VOL, 0) != "")
                    {
                        iret = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        // 0x40 lies just past the 0x00..0x3F range of Vol5ToSMBVal. It is remapped
                        // to 0x00 (1.50 V) so IndexOf finds an entry.
                        if (iret == 0x40) iret = 0x00;
                        pos1 = vt.Vol5ToSMBVal.IndexOf((int)iret);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    fret = m_Vol5;
                    break;
                case (int)Mainboard.SYSTEMINFOR.DRAM_VOL:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.DRAM_VOL, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT + 0x8C, 0x82);
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT + 0x8D, 0x27);
                        iret = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT + 0x8C, 0xFF);
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT + 0x8D, 0xFF);
                        // Code 0x65 has no entry in Vol6ToSMBVal. 1.50 V is stored as 0x00, so a
                        // read of 0x65 is remapped to 0x00 to land on 1.50 V.
                        if (iret == 0x65) iret = 0x00;
                        pos1 = vt.Vol6ToSMBVal.IndexOf((int)iret);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    fret = m_Vol6;
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.DDR_VREF, 0) != "")
                    {
                        iret = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        // Code 0x40 (64) has no entry in DDRRefToSMBVal, which covers 63..0 and
                        // 65..80. It is remapped to 0x00, the 0.75 V entry.
                        if (iret == 0x40) iret = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)iret);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    fret = m_RefVol1;
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDR_REFCA_VOL:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.DDR_REFCA_VOL, 0) != "")
                    {
                        iret = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (iret == 0x40) iret = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)iret);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol2 = vt.DDRRef[pos1];
                    }
                    fret = m_RefVol2;
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDR_REFDQ_VOL_A:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.DDR_REFDQ_VOL_A, 0) != "")
                    {
                        iret = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (iret == 0x40) iret = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)iret);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol3 = vt.DDRRef[pos1];
                    }
                    fret = m_RefVol3;
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDR_REFDQ_VOL_B:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.DDR_REFDQ_VOL_B, 0) != "")
                    {
                        iret = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (iret == 0x40) iret = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)iret);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol4 = vt.DDRRef[pos1];
                    }
                    fret = m_RefVol4;
                    break;
                case (int)Mainboard.SYSTEMINFOR.GT_VOL:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.GT_VOL, 0) != "")
                    {
                        m_RefVol5 = getGTOffset();
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, (long)p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    fret = m_RefVol5;
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDR_REFMC_VOL:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.DDR_REFMC_VOL, 0) != "")
                    {
                        iret = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (iret == 0x40) iret = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)iret);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol6 = vt.DDRRef[pos1];
                    }
                    fret = m_RefVol6;
                    break;
                case (int)Mainboard.SYSTEMINFOR.RING_OFFSET:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.RING_OFFSET, 0) != "")
                    {
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    fret = m_VolOffset1;
                    break;



                case (int)Mainboard.SYSTEMINFOR.VCORE_OFFSET:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.VCORE_OFFSET, 0) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    fret = m_VolOffset2;
                    break;

                case (int)Mainboard.SYSTEMINFOR.GT_OFFSET:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.GT_OFFSET, 0) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    fret = m_VolOffset3;
                    break;

                case (int)Mainboard.SYSTEMINFOR.SA_OFFSET:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SA_OFFSET, 0) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    fret = m_VolOffset4;
                    break;

                case (int)Mainboard.SYSTEMINFOR.IO_ANALOG_OFFSET:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.IO_ANALOG_OFFSET, 0) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    fret = m_VolOffset5;
                    break;
                case (int)Mainboard.SYSTEMINFOR.IO_DIGITAL_OFFSET:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.IO_DIGITAL_OFFSET, 0) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    fret = m_VolOffset6;
                    break;
                case (int)Mainboard.SYSTEMINFOR.GPU_VOLTAGE:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.GPU_VOLTAGE, 0) != "")
                    {
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)Class.Class_PELRAVELSuperIOService.DEVICE_ADDRESS.GT);
                    }
                    fret = m_HWVol1 * 100;
                    break;
                case (int)Mainboard.SYSTEMINFOR.DRAM_VOLTAGE:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.DRAM_VOLTAGE, 0) != "")
                    {
                        // Retries while the reading is not positive. The do/while with icount++ <=
                        // 5 allows at most 7 reads in total. A negative result is kept if every
                        // read fails.
                        int icount = 0;
                        do
                        {
                            // Multiplied by 2 because this sensor input reads half of the real
                            // voltage.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)Class.Class_PELRAVELSuperIOService.DEVICE_ADDRESS.DRAM) * 2.0f;
                        } while (m_HWVol2 <= 0.0f && icount++ <= 5);
                    }
                    fret = m_HWVol2 * 100;
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_IO_VOL:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_IO_VOL, 0) != "")
                    {

                        int icount = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)Class.Class_PELRAVELSuperIOService.DEVICE_ADDRESS.CPU_IO);
                        } while (m_HWVol3 <= 0.0f && icount++ <= 5);

                    }
                    fret = m_HWVol3 * 100;
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_SA_VOL:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_SA_VOL, 0) != "")
                    {
                        int icount = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)Class.Class_PELRAVELSuperIOService.DEVICE_ADDRESS.CPU_SA);
                        } while (m_HWVol4 <= 0.0f && icount++ <= 5);
                    }
                    fret = m_HWVol4 * 100;
                    break;
                case (int)Mainboard.SYSTEMINFOR.VCCIN_VOLTAGE:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.VCCIN_VOLTAGE, 0) != "")
                    {
                        int icount = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)Class.Class_PELRAVELSuperIOService.DEVICE_ADDRESS.VCCIN) * 2.0f;
                        } while (m_HWVol5 <= 0.0f && icount++ <= 5);
                    }
                    fret = m_HWVol5 * 100;
                    break;
                case (int)Mainboard.SYSTEMINFOR.RING_VOLTAGE:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.RING_VOLTAGE, 0) != "")
                    {
                        int icount = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)Class.Class_PELRAVELSuperIOService.DEVICE_ADDRESS.CPU_RING);
                        } while (m_HWVol6 <= 0.0f && icount++ <= 5);
                    }
                    fret = m_HWVol6 * 100;
                    break;
                case (int)Mainboard.SYSTEMINFOR.PCH105_VOLTAGE:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.PCH105_VOLTAGE, 0) != "")
                    {
                        int icount = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)Class.Class_PELRAVELSuperIOService.DEVICE_ADDRESS.PCH);
                        } while (m_HWVol7 <= 0.0f && icount++ <= 5);
                    }
                    fret = m_HWVol7 * 100;
                    break;
            }
            return fret / VOLT_UNIT;
        }

        /// <summary>
        /// Returns a table index, not a voltage. It is -1 when the default is missing from the
        /// table or the type is not handled.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            Double Default = -1;

            switch (Vol)
            {
                case (int)Mainboard.SYSTEMINFOR.RING_RATIO:
                    {
                        float m_iDefaultRingMutilper = 0;
                        m_iDefaultRingMutilper = getDefaultRingMutilper();
                        // A default ring ratio of 0 or 80 means "Auto", which is index 0 of the
                        // ring table.
                        if ((int)m_iDefaultRingMutilper == 0 || (int)m_iDefaultRingMutilper == 80)
                        {
                            Default = 0;
                        }
                        else
                        {
                            Default = vt.RingRatio.IndexOf((float)((int)m_iDefaultRingMutilper));
                        }
                    }
                    break;

                case (int)Mainboard.SYSTEMINFOR.CPU_RATIO:
                    int Hi = 0;
                    int Lo = 0;
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref Hi, ref Lo);
                    Default = vt.Multiplier.IndexOf((float)(Hi));
                    break;

                case (int)Mainboard.SYSTEMINFOR.GPU_RATIO:
                    if (SystemInfor(1, 0) != "")
                    {
                        int Value = 0;
                        Value = Class_PELRAVELCommService.readMemory(0xFED15998);
                        Default = Convert.ToDouble(vt.GPURatio.IndexOf(Value));
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.VCCIN_VOL:
                    {
                        // The 1.8 V default (180000). When the table starts with the -1 "Auto"
                        // entry, "Auto" is chosen instead. Vol1 has no such entry, so IndexOf
                        // finds 180000 at index 600.
                        long volSVID = 18L * VOLT_UNIT / 10;
                        if (vt.Vol1[0] < 0) volSVID = -1;
                        Default = vt.Vol1.IndexOf((long)volSVID);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.VCORE_VOL:
                    {
                        long volSVID = 12L * VOLT_UNIT / 10;
                        if (vt.Vol2[0] < 0) volSVID = -1;
                        Default = vt.Vol2.IndexOf((long)volSVID);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.RING_VOL:
                    {
                        long volSVID = 12L * VOLT_UNIT / 10;
                        if (vt.Vol3[0] < 0) volSVID = -1;
                        Default = vt.Vol3.IndexOf((long)volSVID);
                    }
                    break;

                // Code 0x38 is the first PCH 1.05 entry, so the default index is 0.
                case (int)Mainboard.SYSTEMINFOR.PCH105_VOL:
                    Default = vt.Vol4ToSMBVal.IndexOf((int)0x38);
                    break;
                case (int)Mainboard.SYSTEMINFOR.PCH15_VOL:
                    Default = vt.Vol5ToSMBVal.IndexOf((int)0x00);
                    break;
                // Code 0x00 sits between the 1.49 V and 1.51 V entries, so the default resolves to
                // 1.50 V.
                case (int)Mainboard.SYSTEMINFOR.DRAM_VOL:
                    Default = vt.Vol6ToSMBVal.IndexOf((int)0x00);
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF:
                case (int)Mainboard.SYSTEMINFOR.DDR_REFCA_VOL:
                case (int)Mainboard.SYSTEMINFOR.DDR_REFDQ_VOL_A:
                case (int)Mainboard.SYSTEMINFOR.DDR_REFDQ_VOL_B:
                case (int)Mainboard.SYSTEMINFOR.DDR_REFMC_VOL:
                    Default = vt.DDRRefToSMBVal.IndexOf((int)0x00);
                    break;

                case (int)Mainboard.SYSTEMINFOR.GT_VOL:
                    {
                        long volSVID = VOLT_UNIT;
                        if (vt.DDRRef5[0] < 0) volSVID = -1;
                        Default = vt.DDRRef5.IndexOf((long)volSVID);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.RING_OFFSET:
                case (int)Mainboard.SYSTEMINFOR.VCORE_OFFSET:
                case (int)Mainboard.SYSTEMINFOR.GT_OFFSET:
                case (int)Mainboard.SYSTEMINFOR.SA_OFFSET:
                case (int)Mainboard.SYSTEMINFOR.IO_ANALOG_OFFSET:
                case (int)Mainboard.SYSTEMINFOR.IO_DIGITAL_OFFSET:
                    Default = vt.VolOffset2.IndexOf((int)0x00);
                    break;
            }
            return Default;
        }

        /// <summary>
        /// pos indexes straight into the table without a range check. Thresholds are in table units
        /// (100000 per volt), for example Vol1_Upper 230000 = 2.3 V. A value counts as a warning at
        /// or above the upper limit.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bvalue = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB:
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper ||
                        vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        bvalue = true;
                    break;
                case (int)SYSTEMINFOR.VCCIN_VOL:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bvalue = true;
                    break;
                case (int)SYSTEMINFOR.VCORE_VOL:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bvalue = true;
                    break;
                case (int)SYSTEMINFOR.RING_VOL:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bvalue = true;
                    break;
                case (int)SYSTEMINFOR.PCH105_VOL:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bvalue = true;
                    break;
                case (int)SYSTEMINFOR.PCH15_VOL:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bvalue = true;
                    break;
                case (int)SYSTEMINFOR.DRAM_VOL:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bvalue = true;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF:
                case (int)SYSTEMINFOR.DDR_REFCA_VOL:
                case (int)SYSTEMINFOR.DDR_REFDQ_VOL_A:
                case (int)SYSTEMINFOR.DDR_REFDQ_VOL_B:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bvalue = true;
                    break;
                case (int)SYSTEMINFOR.GT_VOL:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        bvalue = true;
                    break;
                case (int)SYSTEMINFOR.DDR_REFMC_VOL:
                    bvalue = false;
                    break;
                case (int)SYSTEMINFOR.RING_OFFSET:
                case (int)SYSTEMINFOR.VCORE_OFFSET:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        bvalue = true;
                    break;
                case (int)SYSTEMINFOR.GT_OFFSET:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        bvalue = true;
                    break;
                case (int)SYSTEMINFOR.SA_OFFSET:
                case (int)SYSTEMINFOR.IO_ANALOG_OFFSET:
                case (int)SYSTEMINFOR.IO_DIGITAL_OFFSET:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        bvalue = true;
                    break;
            }
            return bvalue;
        }

        /// <summary>
        /// For voltages, maxIndex is the entry closest to the upper threshold and minIndex is
        /// always 0. The voltage tables fall back to 0 if the closest value is not found. The
        /// offset tables fall back to their last index.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB:
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (int)SYSTEMINFOR.VCCIN_VOL:
                    {
                        var idisValue = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, (long)p)).First();
                        if (vt.Vol1.IndexOf((long)idisValue) > -1)
                            maxIndex = vt.Vol1.IndexOf((long)idisValue);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.VCORE_VOL:
                    {
                        var idisValue1 = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, (long)p)).First();
                        if (vt.Vol2.IndexOf((long)idisValue1) > -1)
                            maxIndex = vt.Vol2.IndexOf((long)idisValue1);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.RING_VOL:
                    {
                        var idisValue2 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, (long)p)).First();
                        if (vt.Vol3.IndexOf((long)idisValue2) > -1)
                            maxIndex = vt.Vol3.IndexOf((long)idisValue2);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.PCH105_VOL:
                    {
                        var idisValue3 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, (long)p)).First();
                        if (vt.Vol4.IndexOf((long)idisValue3) > -1)
                            maxIndex = vt.Vol4.IndexOf((long)idisValue3);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.PCH15_VOL:
                    {
                        var idisValue4 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, (long)p)).First();
                        if (vt.Vol5.IndexOf((long)idisValue4) > -1)
                            maxIndex = vt.Vol5.IndexOf((long)idisValue4);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.DRAM_VOL:
                    {
                        var idisValue5 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, (long)p)).First();
                        if (vt.Vol6.IndexOf((long)idisValue5) > -1)
                            maxIndex = vt.Vol6.IndexOf((long)idisValue5);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.DDR_VREF:
                case (int)SYSTEMINFOR.DDR_REFCA_VOL:
                case (int)SYSTEMINFOR.DDR_REFDQ_VOL_A:
                case (int)SYSTEMINFOR.DDR_REFDQ_VOL_B:
                    {
                        var idisValue6 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, (long)p)).First();
                        if (vt.DDRRef.IndexOf((long)idisValue6) > -1)
                            maxIndex = vt.DDRRef.IndexOf((long)idisValue6);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.GT_VOL:
                    {
                        var idisValue7 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, (long)p)).First();
                        if (vt.DDRRef5.IndexOf((long)idisValue7) > -1)
                            maxIndex = vt.DDRRef5.IndexOf((long)idisValue7);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.RING_OFFSET:
                case (int)SYSTEMINFOR.VCORE_OFFSET:
                    {
                        var idiValue8 = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset2_Upper, (long)p)).First();
                        if (vt.VolOffset1.IndexOf((long)idiValue8) > -1)
                            maxIndex = vt.VolOffset1.IndexOf((long)idiValue8);
                        else
                            maxIndex = vt.VolOffset1.Count - 1;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.GT_OFFSET:
                    {
                        var idiValue9 = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, (long)p)).First();
                        if (vt.VolOffset3.IndexOf((long)idiValue9) > -1)
                            maxIndex = vt.VolOffset3.IndexOf((long)idiValue9);
                        else
                            maxIndex = vt.VolOffset3.Count - 1;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.SA_OFFSET:
                case (int)SYSTEMINFOR.IO_ANALOG_OFFSET:
                case (int)SYSTEMINFOR.IO_DIGITAL_OFFSET:
                    {
                        var idiValue10 = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, (long)p)).First();
                        if (vt.VolOffset4.IndexOf((long)idiValue10) > -1)
                            maxIndex = vt.VolOffset4.IndexOf((long)idiValue10);
                        else
                            maxIndex = vt.VolOffset4.Count - 1;
                        minIndex = 0;
                    }
                    break;
            }
        }

        /// <summary>
        /// Absolute difference of the two values, used to rank table entries by closeness. Both are
        /// cast to int first, which holds for table values up to a few hundred thousand.
        /// </summary>
        private int GetVoltageDiscount(long a, long b)
        {
            int Temp = (int)a - (int)b;
            double Power = Math.Pow((double)Temp, 2.00);
            double SquareRoot = Math.Sqrt(Power);
            return (int)SquareRoot;
        }

        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_GPUSensorVolt = (float)Class_PELRAVELSuperIOService.hw_GetnVolt((int)(Class.Class_PELRAVELSuperIOService.DEVICE_ADDRESS.GT)) / 1000.0f;
            return m_GPUSensorVolt;
        }

        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int icount = 0;
                do
                {
                    // The raw sensor value is divided by 1000. Zero or negative readings are
                    // retried, with at most 7 reads.
                    m_CPUSensorVolt = (float)Class_PELRAVELSuperIOService.hw_GetnVolt((int)(Class.Class_PELRAVELSuperIOService.DEVICE_ADDRESS.CPU)) / 1000.0f;
                } while (m_CPUSensorVolt <= 0.0f && icount++ <= 5);
            }
            return m_CPUSensorVolt;
        }

        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int icount = 0;
                do
                {
                    // The factors 2, 5 and 11 in these rail readers scale the sensor input back up
                    // to the rail voltage.
                    m_33SensorVolt = (float)Class_PELRAVELSuperIOService.hw_GetnVolt((int)(Class.Class_PELRAVELSuperIOService.DEVICE_ADDRESS.VOLT_3V3)) / 1000.0f * 2.0f;
                } while (m_33SensorVolt <= 0.0f && icount++ <= 5);
            }

            return m_33SensorVolt;
        }

        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int icount = 0;
                do
                {
                    m_5SensorVolt = (float)Class_PELRAVELSuperIOService.hw_GetnVolt((int)(Class.Class_PELRAVELSuperIOService.DEVICE_ADDRESS.VOLT_5V)) / 1000.0f * 5.0f;
                } while (m_5SensorVolt <= 0.0f && icount++ <= 5);
            }
            return m_5SensorVolt;
        }

        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int icount = 0;
                do
                {

                    m_12SensorVolt = (float)Class_PELRAVELSuperIOService.hw_GetnVolt((int)(Class.Class_PELRAVELSuperIOService.DEVICE_ADDRESS.VOLT_12V)) / 1000.0f * 11.00f;
                } while (m_12SensorVolt <= 0.0f && icount++ <= 5);
            }
            return m_12SensorVolt;
        }

        /// <summary>
        /// 1841 entries from 1.20 V to 3.04 V. (ToVol - FromVol) / maxSVID = 184000 / 1840 = 100,
        /// so entry i is exactly 120000 + 100 * i (0.001 V steps). There is no "Auto" entry, so
        /// getVolDefault looks up 180000 directly.
        /// </summary>
        private void buildVolTable1()
        {
            const long FromVol = 120000;
            const long ToVol = 304000;
            const long maxSVID = 1840;

            for (int i = 0; i <= maxSVID; i++)
            {
                vt.Vol1ToSMBVal.Add(i);
                vt.Vol1.Add(FromVol + Math.Abs(i * (ToVol - FromVol) / maxSVID));
            }
        }

        /// <summary>
        /// Entry 0 is -1 ("Auto") in both lists, so the index of step i is i + 1. It is followed by
        /// 1301 entries from 0.80 V to 2.10 V: 130000 / 1300 = 100 per step. getVolDefault relies
        /// on entry 0 being negative to pick "Auto".
        /// </summary>
        private void buildVolTable2()
        {
            long maxSVID = 0x514;
            long FromVol = 8 * VOLT_UNIT / 10;
            long ToVol = 21 * VOLT_UNIT / 10;

            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);
            for (int i = 0; i <= maxSVID; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(FromVol + Math.Abs(i * (ToVol - FromVol) / maxSVID));
            }

        }

        private void buildVolTable3()
        {
            long maxSVID = 0x514;
            long FromVol = 8 * VOLT_UNIT / 10;
            long ToVol = 21 * VOLT_UNIT / 10;

            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);
            for (int i = 0; i <= maxSVID; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(FromVol + Math.Abs(i * (ToVol - FromVol) / maxSVID));
            }

        }

        /// <summary>
        /// Codes 0x38..0x83 give 76 entries, 1.05 V to 1.80 V in 0.01 V steps. For example, 0x83
        /// gives 105000 + 1000 * 75 = 180000.
        /// </summary>
        private void buildVolTable4()
        {
            const long FromVol = 105000;
            const long VolStep = 1000;

            for (int i = 0x38; i <= 0x83; i++)
            {
                vt.Vol4ToSMBVal.Add((byte)i);
                vt.Vol4.Add(FromVol + VolStep * (i - 0x38));
            }

        }

        /// <summary>
        /// Codes 0x00..0x3F give 64 entries, 1.50 V to 2.13 V in 0.01 V steps.
        /// </summary>
        private void buildVolTable5()
        {
            const long FromVol = 150000;
            const long VolStep = 1000;

            for (int i = 0x00; i <= 0x3F; i++)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(FromVol + VolStep * i);
            }
        }

        /// <summary>
        /// The list keeps ascending voltage rather than ascending code. Codes 0x47..0x64 give
        /// 1.20..1.49 V (30 entries). Code 0x00 stands for 1.50 V. Codes 0x66..0xBF give 1.51..2.40
        /// V (90 entries). Code 0x65 is deliberately absent; getVol maps it to 0x00.
        /// </summary>
        private void buildVolTable6()
        {
            const long VolStep = 1000;

            int i;
            for (i = 0x47; i <= 0x64; i++)
            {
                vt.Vol6ToSMBVal.Add((byte)i);
                vt.Vol6.Add(120000 + VolStep * (i - 0x47));
            }
            vt.Vol6ToSMBVal.Add(0x00);
            vt.Vol6.Add(150000);
            for (i = 0x66; i <= 0xBF; i++)
            {
                vt.Vol6ToSMBVal.Add((byte)i);
                vt.Vol6.Add(151000 + VolStep * (i - 0x66));
            }
        }

        /// <summary>
        /// 991 entries, 0 to 0.495 V in 0.005 V steps (500 table units each). The index equals the
        /// raw step number.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(500L * i);
            }
        }

        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(500L * i);
            }
        }

        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(500L * i);
            }
        }

        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(500L * i);
            }
        }

        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(500L * i);
            }
        }

        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(500L * i);
            }
        }

        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPU_RATIO:
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.PLL:
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case (int)SYSTEMINFOR.RING_RATIO:
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.FSB:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.VCCIN_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.VCCIN_VOL, 0) != "")
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.VCORE_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.VCORE_VOL, 0) != "")
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.RING_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.RING_VOL, 0) != "")
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.PCH105_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.PCH105_VOL, 0) != "")
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.PCH15_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.PCH15_VOL, 0) != "")
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.DRAM_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VOL, 0) != "")
                        buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.DDR_VREF:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF, 0) != "")
                        buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.GT_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.GT_VOL, 0) != "")
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.RING_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.RING_OFFSET, 0) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.VCORE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.VCORE_OFFSET, 0) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.GT_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.GT_OFFSET, 0) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.SA_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.SA_OFFSET, 0) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.IO_ANALOG_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.IO_ANALOG_OFFSET, 0) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.IO_DIGITAL_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.IO_DIGITAL_OFFSET, 0) != "")
                        buildVolOffsetTable6();
                    break;
                case (int)SYSTEMINFOR.CPU_PHASE:
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                case (int)SYSTEMINFOR.DRMOS1_PHASE:
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;
                // 50 entries: "100 rpm" to "5000 rpm" in 100 rpm steps.
                case (int)SYSTEMINFOR.CPU_FANTHRESHOLD:
                    string item;
                    for (int i = 1; i <= 50; i++)
                    {
                        item = (i * 100) + " rpm";
                        csFanThreshold.Add(item);
                    }
                    break;
                // CPU_FAN1 and CPU_FAN2 both append to csFanCtl. The four entries match positions
                // 0..3 in setFanControl.
                case (int)SYSTEMINFOR.CPU_FAN1:
                case (int)SYSTEMINFOR.CPU_FAN2:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;

            }
        }

        /// <summary>
        /// Codes run downward 63..0 so that voltages rise. The formula reduces to 43500 + (63 - i)
        /// * 500 exactly: code 63 is 0.435 V and code 0 is 0.750 V. Code 64 is skipped.
        /// </summary>
        private void buildRefVolTable()
        {
            int i;
            for (i = 63; i >= 0; i--)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(435 * VOLT_UNIT / 1000 + Math.Abs((i - 63) * 315L * VOLT_UNIT / (1000 * (-63))));
            }

            // Codes 65..80 continue upward at 77500 + (i - 65) * 2500, from 0.775 V to 1.150 V.
            for (i = 65; i <= 80; i++)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(775 * VOLT_UNIT / 1000 + Math.Abs((i - 65) * 375L * VOLT_UNIT / (1000 * (15))));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable2: a leading -1 "Auto" entry, then 0.80..2.10 V in 0.001 V
        /// steps.
        /// </summary>
        private void buildRefVolTable5()
        {
            long maxSVID = 0x514;
            long FromVol = 8 * VOLT_UNIT / 10;
            long ToVol = 21 * VOLT_UNIT / 10;

            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);
            for (int i = 0; i <= maxSVID; i++)
            {
                vt.DDRRef5ToSMBVal.Add(i);
                vt.DDRRef5.Add(FromVol + Math.Abs(i * (ToVol - FromVol) / maxSVID));
            }
        }

        public override int getIndexFromMBTable(int Type, byte result)
        {
            return 0;
        }

        /// <summary>
        /// Waits in 50 ms steps while a fan write is in progress, so registers are not read halfway
        /// through setFanControl or setFanTempControl.
        /// </summary>
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            while (bsetFanControl)
                System.Threading.Thread.CurrentThread.Join(50);
            int fanmode = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPU_FAN1:
                    fanmode = Class_PELRAVELSuperIOService.hw_getnFanControl((int)Class.Class_PELRAVELSuperIOService.FAN_ADDRESS.FAN3, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2:
                    fanmode = Class_PELRAVELSuperIOService.hw_getnFanControl((int)Class.Class_PELRAVELSuperIOService.FAN_ADDRESS.FAN1, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN1:
                    fanmode = Class_PELRAVELSuperIOService.hw_getnFanControl((int)Class.Class_PELRAVELSuperIOService.FAN_ADDRESS.FAN5, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN2:
                    fanmode = Class_PELRAVELSuperIOService.hw_getnFanControl((int)Class.Class_PELRAVELSuperIOService.FAN_ADDRESS.FAN7, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN3:
                    fanmode = Class_PELRAVELSuperIOService.hw_getnFanControl((int)Class.Class_PELRAVELSuperIOService.FAN_ADDRESS.FAN9, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.OPT_FAN1:
                    fanmode = Class_PELRAVELSuperIOService.hw2_getFanControl((int)Class.Class_PELRAVELSuperIOService.HW2_TEMP_ADDRESS.FANCTRL4, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.OPT_FAN2:
                    fanmode = Class_PELRAVELSuperIOService.hw2_getFanControl((int)Class.Class_PELRAVELSuperIOService.HW2_TEMP_ADDRESS.FANCTRL5, ref CPUFanSpeed);
                    break;
            }
            return fanmode;
        }
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int fanmode = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPU_FAN1:
                    fanmode = DefaultValue[46];
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2:
                    fanmode = DefaultValue[45];
                    break;
                case (int)SYSTEMINFOR.SYS_FAN1:
                    fanmode = DefaultValue[47];
                    break;
                case (int)SYSTEMINFOR.SYS_FAN2:
                    fanmode = DefaultValue[48];
                    break;
                case (int)SYSTEMINFOR.SYS_FAN3:
                    fanmode = DefaultValue[49];
                    break;
                case (int)SYSTEMINFOR.OPT_FAN1:
                    fanmode = DefaultValue2[0];
                    break;
                case (int)SYSTEMINFOR.OPT_FAN2:
                    fanmode = DefaultValue2[1];
                    break;
            }
            return fanmode;
        }
        /// <summary>
        /// bsetFanControl is raised for the whole write. Readers then skip or wait, and it is
        /// cleared at the end. An exception in between leaves it raised.
        /// </summary>
        public override void setFanControl(int Fan, int pos)
        {
            bsetFanControl = true;
            int temp = 0;
            int speed = 0;
            // Position to duty: 0 gives 255 (100 %), 1 gives 191, 2 gives 127, 3 gives 63. Any
            // other value gives 127.
            switch (pos)
            {
                case 0:
                    temp = 100;
                    speed = 255;
                    break;
                case 1:
                    temp = 75;
                    speed = 191;
                    break;
                case 2:
                    temp = 50;
                    speed = 127;
                    break;
                case 3:
                    temp = 25;
                    speed = 63;
                    break;
                default:
                    temp = 50;
                    speed = 127;
                    break;
            } 
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPU_FAN1:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, (int)Class.Class_PELRAVELSuperIOService.FAN_MODE.FAN_MODE_3, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, (int)Class.Class_PELRAVELSuperIOService.FAN_REG.FAN_LOW_TEMP, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, (int)Class.Class_PELRAVELSuperIOService.FAN_REG.FAN_HIGH_TEMP, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, (int)Class.Class_PELRAVELSuperIOService.FAN_REG.FAN_FULL_SPEED, speed);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x02, temp, temp, 32, 32, 32, 0x79);
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, (int)Class.Class_PELRAVELSuperIOService.FAN_MODE.FAN_MODE_3, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, (int)Class.Class_PELRAVELSuperIOService.FAN_REG.FAN_LOW_TEMP, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, (int)Class.Class_PELRAVELSuperIOService.FAN_REG.FAN_HIGH_TEMP, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, (int)Class.Class_PELRAVELSuperIOService.FAN_REG.FAN_FULL_SPEED, speed);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01, temp, temp, 32, 32, 32, 0x79);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN1:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, (int)Class.Class_PELRAVELSuperIOService.FAN_MODE.FAN_MODE_3, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, (int)Class.Class_PELRAVELSuperIOService.FAN_REG.FAN_LOW_TEMP, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, (int)Class.Class_PELRAVELSuperIOService.FAN_REG.FAN_HIGH_TEMP, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, (int)Class.Class_PELRAVELSuperIOService.FAN_REG.FAN_FULL_SPEED, speed);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x03, temp, temp, 32, 32, 32, 0x77);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN2:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, (int)Class.Class_PELRAVELSuperIOService.FAN_MODE.FAN_MODE_3, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, (int)Class.Class_PELRAVELSuperIOService.FAN_REG.FAN_LOW_TEMP, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, (int)Class.Class_PELRAVELSuperIOService.FAN_REG.FAN_HIGH_TEMP, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, (int)Class.Class_PELRAVELSuperIOService.FAN_REG.FAN_FULL_SPEED, speed);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x08, temp, temp, 32, 32, 32, 0x77);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN3:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, (int)Class.Class_PELRAVELSuperIOService.FAN_MODE.FAN_MODE_3, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, (int)Class.Class_PELRAVELSuperIOService.FAN_REG.FAN_LOW_TEMP, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, (int)Class.Class_PELRAVELSuperIOService.FAN_REG.FAN_HIGH_TEMP, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, (int)Class.Class_PELRAVELSuperIOService.FAN_REG.FAN_FULL_SPEED, speed);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x09, temp, temp, 32, 32, 32, 0x77);
                    break;
                case (int)SYSTEMINFOR.OPT_FAN1:
                    Class_PELRAVELSuperIOService.hw2_setSmartFanSpeed((int)Class.Class_PELRAVELSuperIOService.HW2_TEMP_ADDRESS.FANCTRL4, temp, temp, 1, 1, 1);
                    break;
                case (int)SYSTEMINFOR.OPT_FAN2:
                    Class_PELRAVELSuperIOService.hw2_setSmartFanSpeed((int)Class.Class_PELRAVELSuperIOService.HW2_TEMP_ADDRESS.FANCTRL5, temp, temp, 1, 1, 1);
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
            string value = "";
            int val = 100 - (pos * 25);
            value = string.Format("{0}", val);
            value += " %";
            return value;
        }

        public override void getFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            while (bsetFanControl)
                System.Threading.Thread.CurrentThread.Join(50);
            byte ispeed = 0;
            int speed1 = 0, speed2 = 0;
            int temp1 = 0, temp2 = 0;
            int sum1 = 0, sum2 = 0;
            int ref1 = 0, ref2 = 0;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPU_FAN1:
                    ispeed = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x27);
                    // Converts a 0..255 duty to a rounded percent. Example: 127 gives (127 / 255 *
                    // 1000 + 5) / 10 = 50.
                    MinSpeed = (int)((((double)ispeed / 0xFF) * 1000 + 5) / 10);
                    ispeed = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x2A);
                    MaxSpeed = (int)((((double)ispeed / 0xFF) * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x24);
                   break;
                case (int)SYSTEMINFOR.CPU_FAN2:
                    ispeed = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x27);
                    MinSpeed = (int)((((double)ispeed / 0xFF) * 1000 + 5) / 10);
                    ispeed = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x2A);
                    MaxSpeed = (int)((((double)ispeed / 0xFF) * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN1:
                    ispeed = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x27);
                    MinSpeed = (int)((((double)ispeed / 0xFF) * 1000 + 5) / 10);
                    ispeed = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x2A);
                    MaxSpeed = (int)((((double)ispeed / 0xFF) * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x24);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN2:
                    ispeed = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x27);
                    MinSpeed = (int)((((double)ispeed / 0xFF) * 1000 + 5) / 10);
                    ispeed = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x2A);
                    MaxSpeed = (int)((((double)ispeed / 0xFF) * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x24);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN3:
                    ispeed = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x27);
                    MinSpeed = (int)((((double)ispeed / 0xFF) * 1000 + 5) / 10);
                    ispeed = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x2A);
                    MaxSpeed = (int)((((double)ispeed / 0xFF) * 1000 + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x22);
                    HighTemp  =(byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x24);
                    break;
                case (int)SYSTEMINFOR.OPT_FAN1:
                    Class_PELRAVELSuperIOService.hw2_getFanSpeedControl((int)Class.Class_PELRAVELSuperIOService.HW2_TEMP_ADDRESS.FANCTRL4, ref speed1, ref speed2, ref sum1, ref sum2);
                    MinSpeed = (int)((((double)speed1 / 0xFF) * 1000 + 5) / 10);
                    MaxSpeed = (int)((((double)sum2 / 0xFF) * 1000 + 5) / 10);
                    Class_PELRAVELSuperIOService.hw2_getFanTempControl((int)Class.Class_PELRAVELSuperIOService.HW2_TEMP_ADDRESS.FANCTRL4, ref temp1, ref temp2, ref ref1, ref ref2);
                    LowTemp = temp1;
                    HighTemp = ref2;
                    break;
                case (int)SYSTEMINFOR.OPT_FAN2:
                    Class_PELRAVELSuperIOService.hw2_getFanSpeedControl((int)Class.Class_PELRAVELSuperIOService.HW2_TEMP_ADDRESS.FANCTRL5, ref speed1, ref speed2, ref sum1, ref sum2);
                    MinSpeed = (int)((((double)speed1 / 0xFF) * 1000 + 5) / 10);
                    MaxSpeed = (int)((((double)sum2 / 0xFF) * 1000 + 5) / 10);
                    Class_PELRAVELSuperIOService.hw2_getFanTempControl((int)Class.Class_PELRAVELSuperIOService.HW2_TEMP_ADDRESS.FANCTRL5, ref temp1, ref temp2, ref ref1, ref ref2);
                    LowTemp = temp1;
                    HighTemp = ref2;
                    break;
            }
        }

        public override void getAutoFan(int FanControl, ref int MinSpeed, ref int MaxSpeed)
        {
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPU_FAN1:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan2(0x02, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan2(0x01, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN1:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan2(0x03, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN2:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan2(0x08, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN3:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan2(0x09, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.OPT_FAN1:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan2((int)Class.Class_PELRAVELSuperIOService.HW2_TEMP_ADDRESS.FANCTRL4, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.OPT_FAN2:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan2((int)Class.Class_PELRAVELSuperIOService.HW2_TEMP_ADDRESS.FANCTRL5, ref MinSpeed, ref MaxSpeed);
                    break;

            }
        }

        public override void getDefaultFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            byte ispeed = 0;

            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPU_FAN1:
                    // The positions in DefaultValue follow a 9-entry block per fan: +0 mode, +1
                    // minimum duty, +4 maximum duty, +6 low temperature, +8 high temperature. The
                    // blocks start at 0, 9, 18, 27 and 36.
                    ispeed = (byte)DefaultValue[10];
                    MinSpeed = (int)((((double)ispeed / 0xFF) * 1000 + 5) / 10);
                    ispeed = (byte)DefaultValue[13];
                    MaxSpeed = (int)((((double)ispeed / 0xFF) * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[15];
                    HighTemp = (byte)DefaultValue[17];
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2:
                    ispeed = (byte)DefaultValue[1];
                    MinSpeed = (int)((((double)ispeed / 0xFF) * 1000 + 5) / 10);
                    ispeed = (byte)DefaultValue[4];
                    MaxSpeed = (int)((((double)ispeed / 0xFF) * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[6];
                    HighTemp = (byte)DefaultValue[8];
                    break;
                case (int)SYSTEMINFOR.SYS_FAN1:
                    ispeed = (byte)DefaultValue[19];
                    MinSpeed = (int)((((double)ispeed / 0xFF) * 1000 + 5) / 10);
                    ispeed = (byte)DefaultValue[22];
                    MaxSpeed = (int)((((double)ispeed / 0xFF) * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[24];
                    HighTemp = (byte)DefaultValue[26];
                    break;
                case (int)SYSTEMINFOR.SYS_FAN2:
                    ispeed = (byte)DefaultValue[28];
                    MinSpeed = (int)((((double)ispeed / 0xFF) * 1000 + 5) / 10);
                    ispeed = (byte)DefaultValue[31];
                    MaxSpeed = (int)((((double)ispeed / 0xFF) * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[33];
                    HighTemp = (byte)DefaultValue[35];
                    break;
                case (int)SYSTEMINFOR.SYS_FAN3:
                    ispeed = (byte)DefaultValue[37];
                    MinSpeed = (int)((((double)ispeed / 0xFF) * 1000 + 5) / 10);
                    ispeed = (byte)DefaultValue[40];
                    MaxSpeed = (int)((((double)ispeed / 0xFF) * 1000 + 5) / 10);
                    LowTemp = (byte)DefaultValue[42];
                    HighTemp = (byte)DefaultValue[44];
                    break;
                case (int)SYSTEMINFOR.OPT_FAN1:
                    ispeed = (byte)DefaultValue2[0];
                    MinSpeed = (int)((((double)ispeed / 0xFF) * 1000 + 5) / 10);
                    MaxSpeed = MinSpeed;
                    LowTemp = 1;
                    HighTemp = 1;
                    break;
                case (int)SYSTEMINFOR.OPT_FAN2:
                    ispeed = (byte)DefaultValue2[1];
                    MinSpeed = (int)((((double)ispeed / 0xFF) * 1000 + 5) / 10);
                    MaxSpeed = MinSpeed;
                    LowTemp = 1;
                    HighTemp = 1;
                    break;
            }
        }

        public override void setFanTempControl(int FanControl, int MinSpeed, int MaxSpeed, int LowTemp, int HighTemp, bool HW2 = false)
        {
            bsetFanControl = true;

            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPU_FAN1:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x02, 0x42);
                    // LowTemp is passed twice, as the first two temperature points, followed by
                    // HighTemp.
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x02, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x35, 0x65);
                    // The 150 ms pause separates the two writes to registers 0x35 and 0x36. Keep
                    // it between them.
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x36, (int)Class.Class_PELRAVELSuperIOService.PROTECT_DUTY.FANDUTY_0);
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x36, (int)Class.Class_PELRAVELSuperIOService.PROTECT_DUTY.FANDUTY_0);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN1:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x03, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x36, (int)Class.Class_PELRAVELSuperIOService.PROTECT_DUTY.FANDUTY_0);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN2:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x08, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x36, (int)Class.Class_PELRAVELSuperIOService.PROTECT_DUTY.FANDUTY_0);
                    break;
                case (int)SYSTEMINFOR.SYS_FAN3:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x09, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x36, (int)Class.Class_PELRAVELSuperIOService.PROTECT_DUTY.FANDUTY_0);
                    break;
                case (int)SYSTEMINFOR.OPT_FAN1:
                    Class_PELRAVELSuperIOService.hw2_setSmartFanSpeed((int)Class.Class_PELRAVELSuperIOService.HW2_TEMP_ADDRESS.FANCTRL4,
                        MinSpeed, MaxSpeed, LowTemp, HighTemp, LowTemp);
                    break;
                case (int)SYSTEMINFOR.OPT_FAN2:
                    Class_PELRAVELSuperIOService.hw2_setSmartFanSpeed((int)Class.Class_PELRAVELSuperIOService.HW2_TEMP_ADDRESS.FANCTRL5,
                        MinSpeed, MaxSpeed, LowTemp, HighTemp, LowTemp);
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
        /// A fan counts as in manual mode (false) when the high nibble of register 0x02 is 0 or
        /// register 0x24 reads below 40. The OPT fans count as manual when the first temperature
        /// point is 1.
        /// </summary>
        public override bool GetFanMode(int Fan)
        {
            int ispeed = 0;
            int lowtemp = 0;
            int temp1 = 0, temp2 = 0, ref1 = 0, ref2 = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPU_FAN1:
                    ispeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x02);
                    lowtemp = Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x24);
                    if ((ispeed & 0xF0) == 0x00 || lowtemp < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2:
                    ispeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x02);
                    lowtemp = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
                    if ((ispeed & 0xF0) == 0x00 || lowtemp < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYS_FAN1:
                    ispeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x02);
                    lowtemp = Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x24);
                    if ((ispeed & 0xF0) == 0x00 || lowtemp < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYS_FAN2:
                    ispeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x02);
                    lowtemp = Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x24);
                    if ((ispeed & 0xF0) == 0x00 || lowtemp < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYS_FAN3:
                    ispeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x02);
                    lowtemp = Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x24);
                    if ((ispeed & 0xF0) == 0x00 || lowtemp < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.OPT_FAN1:
                    Class_PELRAVELSuperIOService.hw2_getFanTempControl((int)Class.Class_PELRAVELSuperIOService.HW2_TEMP_ADDRESS.FANCTRL4, ref temp1, ref temp2, ref ref1, ref ref2);
                    if (temp1 == 0x01)
                        return false;
                    break;
                case (int)SYSTEMINFOR.OPT_FAN2:
                    Class_PELRAVELSuperIOService.hw2_getFanTempControl((int)Class.Class_PELRAVELSuperIOService.HW2_TEMP_ADDRESS.FANCTRL5, ref temp1, ref temp2, ref ref1, ref ref2);
                    if (temp1 == 0x01)
                        return false;
                    break;
            }
            return true;
        }


        /// <summary>
        /// Uses the same rule as GetFanMode, applied to the stored defaults. The OPT fans always
        /// report false.
        /// </summary>
        public override bool GetDefaultFanMode(int Fan)
        {
            int ispeed = 0;
            int lowtemp = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPU_FAN1:
                    ispeed = DefaultValue[9];
                    lowtemp = DefaultValue[17];
                    if ((ispeed & 0xF0) == 0x00 || lowtemp < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2:
                    ispeed = DefaultValue[0];
                    lowtemp = DefaultValue[8];
                    if ((ispeed & 0xF0) == 0x00 || lowtemp < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYS_FAN1:
                    ispeed = DefaultValue[18];
                    lowtemp = DefaultValue[26];
                    if ((ispeed & 0xF0) == 0x00 || lowtemp < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYS_FAN2:
                    ispeed = DefaultValue[27];
                    lowtemp = DefaultValue[35];
                    if ((ispeed & 0xF0) == 0x00 || lowtemp < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYS_FAN3:
                    ispeed = DefaultValue[36];
                    lowtemp = DefaultValue[44];
                    if ((ispeed & 0xF0) == 0x00 || lowtemp < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.OPT_FAN1:
                    return false;
                case (int)SYSTEMINFOR.OPT_FAN2:
                    return false;
            }
            return true;
        }
        public override double getPowerCardValue(int pw)
        {
            bool result = false;
            return ((double)0);
        }
        public override string getPowerCardVoltValue(int pw)
        {
            string value = "";
            double result = getPowerCardValue(pw);
            value = (result * 8.0000).ToString("#0.0000");
            return value;
        }



        public override string getPowerCardAmpValue()
        {
            double value1 = 0.00;
            double value2 = 0.00; 
            double value3 = 0.00;
            double dtotal = 0.00;
             value1 = getPowerCardValue((int)POWERCARD.V1);
             value2 = getPowerCardValue((int)POWERCARD.V2);
             value3 = getPowerCardValue((int)POWERCARD.V3);
            // Per-rail conversion of the raw readings to amps. Example with a raw value of 0: rail
            // 1 gives 1.00, rail 2 gives 0, rail 3 gives (0 - 80.832) / 88.9467 + 1 = 0.09.
            value1 = value1 * 8.0000 / 54.214 + 1.00;
            value2 = value2 * 8.0000 / 52.56959;
            value3 = (value3 * 8.0000 - 80.832) / 88.9467 + 1.000;
            dtotal = value1 + value2 + value3;
            string value = string.Format("{0:00.00} A", dtotal);
            return value;
        }
        public override string getPowerCardWattValue()
        {
            double value1z = 0.00;
            double value2z = 0.00;
            double value3z = 0.00;
            double value1 = 0.00;
            double value2 = 0.00;
            double value3 = 0.00;
            double dtotal = 0.00;
             value1 = getPowerCardValue((int)POWERCARD.V1);
             value2 = getPowerCardValue((int)POWERCARD.V2);
             value3 = getPowerCardValue((int)POWERCARD.V3);
            value1 = value1 * 8.0000 / 54.214 + 1.00;
            value2 = value2 * 8.0000 / 52.56959;
            value3 = (value3 * 8.0000 - 80.832) / 88.9467 + 1.000;
            // Each rail's amps are multiplied by its nominal voltage (3.3, 5 and 12) to give
            // watts.
            value1z = value1 * 3.3;
            value2z = value2 * 5;
            value3z = value3 * 12;
            dtotal = value1z + value2z + value3z;
            string value = string.Format("{0:00.00} W", dtotal);
            return value;
        }
        public override string getPowerCardWattValue(int pw)
        {
            double value = 0.00;
            double dtotal = 0.00;
            value = getPowerCardValue((int)pw);
            
            if (value > 0)
            {
                switch (pw)
                {
                    case (int)POWERCARD.V1:
                        value = value * 8.0000 / 54.214 + 1.00;
                        value = value * 3.3;
                        break;
                    case (int)POWERCARD.V2:
                        value = value * (double)(8.0000 / 52.56959);
                        value = value * 5;
                        break;
                    case (int)POWERCARD.V3:
                        value = (value * 8.0000 - 80.832) / 88.9467 + 1.000;
                        value = value * 12;
                        break;
                }
            }
            else
                value = 0.00;
            dtotal = value;
            string svalue = string.Format("{0:00.00} W", dtotal);
            return svalue;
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
        /// Mode 0 sets the CPU phase from the number stored under LED_POWER2 index 8, and sets the
        /// DrMOS phases to 1. Modes 1 and 2 set every phase to 0. Mode 2 also sets VTT one position
        /// below the value read at construction, and needs vtt &gt;= 1 for that.
        /// </summary>
        public override void runGPMode()
        {
            switch (GPMode)
            {
                case 0:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE, 0) != "")
                        setPhase((int)SYSTEMINFOR.CPU_PHASE, (int)(Convert.ToDouble(SystemInfor((int)SYSTEMINFOR.LED_POWER2, 8))));
                    if (SystemInfor((int)SYSTEMINFOR.DRMOS1_PHASE, 0) != "")
                        setPhase((int)SYSTEMINFOR.DRMOS1_PHASE, 1);
                    if (SystemInfor((int)SYSTEMINFOR.DRMOS2_PHASE, 0) != "")
                        setPhase((int)SYSTEMINFOR.DRMOS2_PHASE, 1);
                    if (SystemInfor((int)SYSTEMINFOR.DRMOS3_PHASE, 0) != "")
                        setPhase((int)SYSTEMINFOR.DRMOS3_PHASE, 1);
                    if (SystemInfor((int)SYSTEMINFOR.DRMOS4_PHASE, 0) != "")
                        setPhase((int)SYSTEMINFOR.DRMOS4_PHASE, 1);
                    if (SystemInfor((int)SYSTEMINFOR.DRMOS5_PHASE, 0) != "")
                        setPhase((int)SYSTEMINFOR.DRMOS5_PHASE, 1);
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;
                case 1:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE, 0) != "")
                        setPhase((int)SYSTEMINFOR.CPU_PHASE, (0));
                    if (SystemInfor((int)SYSTEMINFOR.DRMOS1_PHASE, 0) != "")
                        setPhase((int)SYSTEMINFOR.DRMOS1_PHASE, 0);
                    if (SystemInfor((int)SYSTEMINFOR.DRMOS2_PHASE, 0) != "")
                        setPhase((int)SYSTEMINFOR.DRMOS2_PHASE, 0);
                    if (SystemInfor((int)SYSTEMINFOR.DRMOS3_PHASE, 0) != "")
                        setPhase((int)SYSTEMINFOR.DRMOS3_PHASE, 0);
                    if (SystemInfor((int)SYSTEMINFOR.DRMOS4_PHASE, 0) != "")
                        setPhase((int)SYSTEMINFOR.DRMOS4_PHASE, 0);
                    if (SystemInfor((int)SYSTEMINFOR.DRMOS5_PHASE, 0) != "")
                        setPhase((int)SYSTEMINFOR.DRMOS5_PHASE, 0);
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;
                case 2:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE, 0) != "")
                        setPhase((int)SYSTEMINFOR.CPU_PHASE, (0));
                    if (SystemInfor((int)SYSTEMINFOR.DRMOS1_PHASE, 0) != "")
                        setPhase((int)SYSTEMINFOR.DRMOS1_PHASE, 0);
                    if (SystemInfor((int)SYSTEMINFOR.DRMOS2_PHASE, 0) != "")
                        setPhase((int)SYSTEMINFOR.DRMOS2_PHASE, 0);
                    if (SystemInfor((int)SYSTEMINFOR.DRMOS3_PHASE, 0) != "")
                        setPhase((int)SYSTEMINFOR.DRMOS3_PHASE, 0);
                    if (SystemInfor((int)SYSTEMINFOR.DRMOS4_PHASE, 0) != "")
                        setPhase((int)SYSTEMINFOR.DRMOS4_PHASE, 0);
                    if (SystemInfor((int)SYSTEMINFOR.DRMOS5_PHASE, 0) != "")
                        setPhase((int)SYSTEMINFOR.DRMOS5_PHASE, 0);
                    if (vttVol >= 0 && vtt >= 1)
                        setVol(vttVol, vtt - 1);
                    break;

            }

        }

        public override double getPowerSaving(bool bHWAction = false)
        {
            int loading = (int)getIout(bHWAction);
            if (loading > 100)
                loading = 90;
            double tmp = getEfficiency(bHWAction);
            Random pr = new Random();
            int timer = pr.Next(1, 10);
            if (tmp < 0)
                tmp = 2 / timer;
            return ((double)tmp);
        }
        public override string getPowerSavingValue()
        {
            string tmp = "";
            tmp = string.Format("{0:00.0} %", getPowerSaving());
            return (tmp);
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
        /// With bHWAction, m_OCGenie is set to 0 and the result is true. Without it, the result is
        /// false.
        /// </summary>
        public override bool checkOCGenie(bool bHWAction = false)
        {
            bool iRet = false;
            if (bHWAction)
            {
                m_OCGenie = 0;
                iRet = (m_OCGenie == 1 ? false : true);
            }
            return iRet;
        }
        /// <summary>
        /// The result is the inverse of the cached state. Only LED_POWER2 reads real hardware (GPIO
        /// 5/1). The others are set to true on a hardware read, so they report false.
        /// </summary>
        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool result = false;
            switch (LED)
            {
                case (int)SYSTEMINFOR.LED_POWER1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.LED_POWER1, 0) != "")
                    {

                        m_Led1 = true;
                    }
                    result = !m_Led1;
                    break;
                case (int)SYSTEMINFOR.LED_POWER2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.LED_POWER2, 0) != "")
                    {
                        Class_PELRAVELSuperIOService.hw_enableGPIO(5, 1);
                        m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(5, 1));

                    }
                    result = !m_Led2;
                    break;
                case (int)SYSTEMINFOR.LED_POWER3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.LED_POWER3, 0) != "")
                    {
                        m_Led3 = true;

                    }
                    result = !m_Led3;
                    break;
                case (int)SYSTEMINFOR.LED_POWER4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.LED_POWER4, 0) != "")
                    {
                        m_Led4 = true;
                    }
                    result = !m_Led4;
                    break;
                case (int)SYSTEMINFOR.LED_POWER5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.LED_POWER5, 0) != "")
                    {
                        m_Led5 = true;
                    }
                    result = !m_Led5;
                    break;
                case (int)SYSTEMINFOR.LED_POWER6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.LED_POWER6, 0) != "")
                    {
                        m_Led6 = true;
                    }
                    result = !m_Led6;
                    break;
                case (int)SYSTEMINFOR.LED_POWER7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.LED_POWER7, 0) != "")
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
                case (int)SYSTEMINFOR.LED_POWER1:
                    if (SystemInfor((int)SYSTEMINFOR.LED_POWER1, 0) != "")
                    {

                    }
                    break;
                case (int)SYSTEMINFOR.LED_POWER2:
                    // Writes GPIO 5/1 low when ON is true and high when ON is false, which matches
                    // the inversion in getPhaseLED.
                    if (SystemInfor((int)SYSTEMINFOR.LED_POWER2, 0) != "")
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(5, 1, ON == true ? 0 : 1, -1, -1, -1);
                    break;
                case (int)SYSTEMINFOR.LED_POWER3:
                    if (SystemInfor((int)SYSTEMINFOR.LED_POWER3, 0) != "")
                    {

                    }
                    break;
                case (int)SYSTEMINFOR.LED_POWER4:
                    if (SystemInfor((int)SYSTEMINFOR.LED_POWER4, 0) != "")
                    {

                    }
                    break;
                case (int)SYSTEMINFOR.LED_POWER5:
                    if (SystemInfor((int)SYSTEMINFOR.LED_POWER5, 0) != "")
                    {

                    }
                    break;
                case (int)SYSTEMINFOR.LED_POWER6:
                    if (SystemInfor((int)SYSTEMINFOR.LED_POWER6, 0) != "")
                    {

                    }
                    break;
                case (int)SYSTEMINFOR.LED_POWER7:
                    if (SystemInfor((int)SYSTEMINFOR.LED_POWER7, 0) != "")
                    {
                    }
                    break;
            }
        }
        /// <summary>
        /// Piecewise quadratic fit from the raw byte to degrees. The curve changes at 128. Example:
        /// 0 gives 60 and 100 gives 135.
        /// </summary>
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double temp;
            if (MOSTemp < 128)
                temp = -0.0013 * (MOSTemp * MOSTemp) + 0.8832 * MOSTemp + 60.623;
            else
                temp = -0.0029 * (MOSTemp * MOSTemp) - 0.1207 * MOSTemp + 111.63;

            return (int)temp;
        }

        public override double getIin(bool bHWAction = false)
        {
            if (bHWAction)
            {

            }

            return Math.Max(m_Vin, 0.0f);
        }
        public override double getIout(bool bHWAction = false)
        {
            if (bHWAction)
            {

            }
            return Math.Max(m_Iout, 0.0f);
        }
        public override double getVin(bool bHWAction = false)
        {
            if (bHWAction)
            {

            }
            return Math.Max(m_Vin, 0.0f);
        }
        public override double getVout(bool bHWAction = false)
        {
            if (bHWAction)
            {

            }
            return Math.Max(m_Vout, 0.0f);
        }
        public override double getPin(bool bHWAction = false)
        {
            return getVin(bHWAction) * getIin(bHWAction);
        }
        public override double getPout(bool bHWAction = false)
        {
            return getIout(bHWAction) * getVout(bHWAction);
        }
        public override double getEfficiency(bool bHWAction = false)
        {
            double efficiency = 0.00;
            double winput = getPin(bHWAction);
            double woutput = getPout(bHWAction);

            efficiency = (woutput / winput) * 100;
            if (efficiency > 100)
                efficiency = 90.00;
            return Math.Max(efficiency, 0.0f);
        }

        public override string getPoutValue()
        {
            string Value = "";
            Value = string.Format("{0:00.000} W", getPout());
            return Value;
        }
        public override string getEfficiencyValue()
        {
            string Value = "";
            Value = string.Format("{0:00.0} %", getEfficiency());
            return Value;
        }

        public override bool checkCPUAutoPhase()
        {
            return uP1618.checkCPUAutoPhase((int)DEVICE_SLAVE_ADDRESS.CPU_PHASE, this.apsconfig);
        }

        /// <summary>
        /// The high nibble of a phase value indexes csPhase2To6 ("Auto"/"Disable"). The low nibble
        /// is the phase count.
        /// </summary>
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int iphase = 0;
            switch (Phase)
            {
                case (int)SYSTEMINFOR.CPU_PHASE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_PHASE, 0) != "")
                        m_Phase1 = getPhase1();
                    iphase = m_Phase1;
                    sPhase = Convert.ToString(iphase & 0xF) + " phase";
                    break;
                case (int)SYSTEMINFOR.DRMOS1_PHASE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRMOS1_PHASE, 0) != "")
                        m_Phase2 = getPhase2();
                    iphase = m_Phase2;
                    sPhase = csPhase2To6[(int)(iphase >> 4)];
                    break;
                case (int)SYSTEMINFOR.DRMOS2_PHASE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRMOS2_PHASE, 0) != "")
                        m_Phase3 = getPhase3();
                    iphase = m_Phase3;
                    sPhase = csPhase2To6[(int)(iphase >> 4)];
                    break;
                case (int)SYSTEMINFOR.DRMOS3_PHASE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRMOS3_PHASE, 0) != "")
                        m_Phase4 = getPhase4();
                    iphase = m_Phase4;
                    sPhase = csPhase2To6[(int)(iphase >> 4)];
                    break;
                case (int)SYSTEMINFOR.DRMOS4_PHASE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRMOS4_PHASE, 0) != "")
                        m_Phase5 = getPhase5();
                    iphase = m_Phase5;
                    sPhase = csPhase2To6[(int)(iphase >> 4)];
                    break;
                case (int)SYSTEMINFOR.DRMOS5_PHASE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRMOS5_PHASE, 0) != "")
                        m_Phase6 = getPhase6();
                    iphase = m_Phase6;
                    sPhase = csPhase2To6[(int)(iphase >> 4)];
                    break;
                // Index 135 has no SYSTEMINFOR name here. iphase is still 0 when the inner switch
                // runs, so the hardware path always takes the "Auto" branch.
                case 135:
                    if (bHWAction && (SystemInfor((int)(SYSTEMINFOR.CPU_PHASE), 0) == "CPU Phase Mode" || SystemInfor((int)(SYSTEMINFOR.CPU_PHASE), 0) == "CPU Phase"))
                        switch (iphase)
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
                    iphase = m_svid;
                    break;
            }
            return iphase;
        }

        /// <summary>
        /// The high nibble is 0 when auto phase is on and 1 otherwise. The low nibble is 2 plus
        /// three GPIO bits. With 0/1 bits that gives 2..5 phases.
        /// </summary>
        private int getPhase1()
        {
            int firstloadon = (checkCPUAutoPhase() == true ? 0 : 1) << 4;
            int phaendex = 2;
            phaendex += Class_PELRAVELSuperIOService.hw_getGPIO(7, 5);
            phaendex += Class_PELRAVELSuperIOService.hw_getGPIO(7, 6);
            phaendex += Class_PELRAVELSuperIOService.hw_getGPIO(7, 7);
            return firstloadon + phaendex;
        }

        /// <summary>
        /// A set bit 0 of port 0x50C reads as 0, and a clear bit reads as 1.
        /// </summary>
        private int getPhase2()
        {
            byte phasegpio = (byte)Class_PELRAVELCommService.readIOPort(0x50C);
            phasegpio &= 0x1;
            return phasegpio == 1 ? 0 : 1;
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

        public override void setPhase(int Phase, int PhaseNum)
        {
            switch (Phase)
            {
                case (int)SYSTEMINFOR.CPU_PHASE:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE, 0) != "")
                        setPhase1(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.DRMOS1_PHASE:
                    if (SystemInfor((int)SYSTEMINFOR.DRMOS1_PHASE, 0) != "")
                        setPhase2(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.DRMOS2_PHASE:
                    if (SystemInfor((int)SYSTEMINFOR.DRMOS2_PHASE, 0) != "")
                        setPhase3(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.DRMOS3_PHASE:
                    if (SystemInfor((int)SYSTEMINFOR.DRMOS3_PHASE, 0) != "")
                        setPhase4(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.DRMOS4_PHASE:
                    if (SystemInfor((int)SYSTEMINFOR.DRMOS4_PHASE, 0) != "")
                        setPhase5(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.DRMOS5_PHASE:
                    if (SystemInfor((int)SYSTEMINFOR.DRMOS5_PHASE, 0) != "")
                        setPhase6(PhaseNum);
                    break;
            }
        }

        private void setPhase1(int PhaseNum)
        {
            uP1618.setPhase((int)DEVICE_SLAVE_ADDRESS.CPU_PHASE, PhaseNum, this.apsconfig);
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
            byte bret = 0x00;
            int nOffset;
            byte cmosdata;
            BitArray cpuinf;
            int num;
            BitArray ft;
            bool[] bits;
            byte[] bytes;

            switch (FuncType)
            {
                // Bit 5 of CMOS 0xEC.
                case 0x00:
                    nOffset = 5;
                    cmosdata = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    cpuinf = new BitArray(new byte[] { cmosdata });
                    num = cpuinf.Get(nOffset) ? 1 : 0;
                    bret = (byte)(cpuinf.Get(nOffset) ? 1 : 0);
                    break;
                case 0x01:
                    nOffset = 4;
                    cmosdata = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    ft = new BitArray(new byte[] { cmosdata });
                    bits = new bool[ft.Count];
                    ft.CopyTo(bits, 0);
                    bytes = bits.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    bret = (byte)(bytes[nOffset]);
                    break;
                // Keeps the low 6 bits of CMOS 0xED. For a CPU whose speed string is "2600K", the
                // value is raised to at least 0x1B.
                case 0x02:
                    bret = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xED));

                    bret = (byte)(bret & (int)0x3F);

                    string sModel = "";
                    string sSpeed = "";
                    string sGraphics = "";

                    Class_MSICPUService.getCPUInfo_Name(ref sModel, ref sSpeed, ref sGraphics);
                    if (sSpeed.ToUpper() == "2600K")
                    {
                        if (bret <= 0x1B)
                            bret = 0x1B;
                    }
                    break;
                // The top two bits of CMOS 0xD8 index the PLL list. Index 3 is beyond the three
                // entries, so sFunc then stays "Auto".
                case 0x03:
                    int nDRMOSG1V3OffsetValue = 6;
                    int nDRMOSG1V3IndexValue = 7;
                    sFunc = (string)vt.PLLOverride[0];
                    cmosdata = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xd8));
                    bret = (byte)((int)cmosdata >> nDRMOSG1V3OffsetValue);
                    if (bret < vt.PLLOverride.Count())
                        sFunc = (string)vt.PLLOverride[bret];
                    break;

                // sFunc receives bit 1 of CMOS 0xEC as "1" or "0". The return value is bit 7.
                case 0x05:
                    int nBCLKOffset = 7;
                    int iEnable100MhzBCLKOffset = 1;
                    cmosdata = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    cpuinf = new BitArray(new byte[] { cmosdata });
                    bool bEnable100MhzBCLK = cpuinf.Get(iEnable100MhzBCLKOffset);
                    sFunc = (bEnable100MhzBCLK) ? "1" : "0";
                    bret = (byte)(cpuinf.Get(nBCLKOffset) ? 1 : 0);
                    break;
            }
            return bret;
        }

        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte cmosdata;
            int nOffset, nOffset1;
            BitArray cpuinf;
            bool[] bits;
            byte[] bytes;
            int setvalue;
            int iModeTypeOffset, icTypeOffset;
            BitArray state;
            int[] setVale;
           
            switch (FuncType)
            {

                case 0x00:
                    iModeTypeOffset = ((SystemInfor((int)SYSTEMINFOR.MB_CHIP_SET,0).ToUpper() == "P67") ? 1 : 3);
                    icTypeOffset = 2;

                    cmosdata = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE7);
                    cpuinf = new BitArray(new byte[] { cmosdata });

                    // The byte is unpacked into one byte per bit (bit 0 first), two positions are
                    // changed, and the array is reversed. It is then packed back into one byte
                    // value, bit 7 first.
                    bits = new bool[cpuinf.Count];
                    cpuinf.CopyTo(bits, 0);
                    bytes = bits.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    bytes[iModeTypeOffset] = ValueToSet;
                    bytes[icTypeOffset] = (byte)1;

                    if (BitConverter.IsLittleEndian)
                    {
                        Array.Reverse(bytes);
                    }

                    setvalue = bytes.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, setvalue);
                    break;
                case 0x01:
                    nOffset = 4;
                    nOffset1 = 5;
                    cmosdata = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    cpuinf = new BitArray(new byte[] { cmosdata });

                    bits = new bool[cpuinf.Count];
                    cpuinf.CopyTo(bits, 0);
                    bytes = bits.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    bytes[nOffset] = ValueToSet;
                    bytes[nOffset1] = (byte)1;

                    if (BitConverter.IsLittleEndian)
                    {
                        Array.Reverse(bytes);
                    }

                    setvalue = bytes.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, setvalue);
                    // Each CMOS change that ends with this write sends 0x86 to I/O port 0xB2, the
                    // x86 software SMI command port, after the CMOS write. Keep the order.
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;

                case 0x02:
                    // The low bits carry the value, and bits 7 and 6 are always set alongside it.
                    nOffset = 7;
                    setvalue = (int)Convert.ToDouble(ValueToSet);
                    setvalue = setvalue | (1 << nOffset);
                    int nOffset6 = 6;
                    setvalue = setvalue | (1 << nOffset6);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xED, setvalue);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case 0x03:
                    int nDRMOSG1V3OffsetValue = 6;
                    int nDRMOSG1V3IndexValue = 7;
                    // Keeps the low 6 bits of CMOS 0xD8, puts the value into the top two bits, and
                    // sets bit 0.
                    cmosdata = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xd8);
                    cmosdata &= 0x3F;
                    setvalue = (int)Convert.ToDouble(ValueToSet);
                    setvalue = setvalue << nDRMOSG1V3OffsetValue | cmosdata;
                    setvalue = setvalue | 1;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xd8, setvalue);

                    break;
                case 0x04:
                    nOffset = 4;
                    cmosdata = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    state = new BitArray(new byte[] { cmosdata });
                    // BitArray.CopyTo into an int[] packs the 8 bits into the low byte of
                    // setVale[0].
                    setVale = new int[1];
                    state[nOffset] = true;
                    state.CopyTo(setVale, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, setVale[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;

                // Rewrites six flag bits of CMOS 0xEC at once. Bits 1 and 5 follow ValueToSet > 0,
                // bits 2 and 4 are set, and bits 0 and 6 are cleared. Bit 3 and bit 7 are kept.
                case 0x05:
                    int nCpuOkBypassOffest = 0;
                    int nEnable100MhzBCLKOffest = 1;
                    int nEnhanceSensitivityOffest = 2;
                    int nShowLogoOffest = 4;
                    int nMarginModeOffest = 5;
                    int nFBIConfigOffset = 6;

                    cmosdata = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    state = new BitArray(new byte[] { cmosdata });
                    state[nCpuOkBypassOffest] = false;
                    state[nEnable100MhzBCLKOffest] = ValueToSet > 0 ? true : false;
                    state[nEnhanceSensitivityOffest] = true;
                    state[nShowLogoOffest] = true;
                    state[nMarginModeOffest] = ValueToSet > 0 ? true : false;
                    state[nFBIConfigOffset] = false;
                    setVale = new int[1];
                    state.CopyTo(setVale, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, setVale[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
            }
        }

        /// <summary>
        /// pos is an index into the matching table and is not range-checked. Each case writes only
        /// when the item has a non-empty label.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)Mainboard.SYSTEMINFOR.RING_RATIO:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.RING_RATIO, 0) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.VCCIN_VOL:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCCIN_VOL, 0) != "")
                        setSVIDVol((int)vt.Vol1[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.VCORE_VOL:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCORE_VOL, 0) != "")
                        setVol1((int)vt.Vol2[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.RING_VOL:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.RING_VOL, 0) != "")
                        setRingVol((int)vt.Vol3[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.PCH105_VOL:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PCH105_VOL, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x18, ((int)DEVICE_SLAVE_ADDRESS.VOL4_PORT + 0x8C), 0x82);
                        Class_MSISMBService.ByteWrite(0x18, ((int)DEVICE_SLAVE_ADDRESS.VOL4_PORT + 0x8D), 0x27);
                        // The code written is the table's SMBus value at pos, not the voltage. It
                        // is bracketed by the same 0x82/0x27 and 0xFF/0xFF writes as in getVol.
                        Class_MSISMBService.ByteWrite(0x18, ((int)DEVICE_SLAVE_ADDRESS.VOL4_PORT), vt.Vol4ToSMBVal[pos]);
                        Class_MSISMBService.ByteWrite(0x18, ((int)DEVICE_SLAVE_ADDRESS.VOL4_PORT + 0x8C), 0xFF);
                        Class_MSISMBService.ByteWrite(0x18, ((int)DEVICE_SLAVE_ADDRESS.VOL4_PORT + 0x8D), 0xFF);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.PCH15_VOL:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PCH15_VOL, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.DRAM_VOL:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.DRAM_VOL, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT + 0x8C, 0x82);
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT + 0x8D, 0x27);
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[pos]);
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT + 0x8C, 0xFF);
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT + 0x8D, 0xFF);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF:
                    // This GPIO write runs before the label check, so it happens even when the
                    // item has no label.
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.DDR_VREF, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDR_REFCA_VOL:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.DDR_REFCA_VOL, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDR_REFDQ_VOL_A:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.DDR_REFDQ_VOL_A, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDR_REFDQ_VOL_B:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.DDR_REFDQ_VOL_B, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.GT_VOL:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.GT_VOL, 0) != "")
                        setGTVol((int)vt.DDRRef5[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDR_REFMC_VOL:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.DDR_REFMC_VOL, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.RING_OFFSET:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.RING_OFFSET, 0) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.VCORE_OFFSET:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCORE_OFFSET, 0) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.GT_OFFSET:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.GT_OFFSET, 0) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SA_OFFSET:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SA_OFFSET, 0) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.IO_ANALOG_OFFSET:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.IO_ANALOG_OFFSET, 0) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.IO_DIGITAL_OFFSET:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.IO_DIGITAL_OFFSET, 0) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// Turns table units (100000 per volt) into 1/1024 V mailbox steps, rounded. Example:
        /// 120000 gives 120000 * 1024 / 10000 = 12288, then (12288 + 5) / 10 = 1229 = 0x4CD. A
        /// negative value (the "Auto" entry, -1) writes 0, which the getters read back as "Auto".
        /// The largest table value, 304000, gives about 311 million, which still fits in int.
        /// </summary>
        private void setVol1(int pos)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0x0, pos < 0 ? 0 : ((pos * 1024 / 10000 + 5) / 10));
        }
        private void setSVIDVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x13, 0x0, Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10);
        }

        private void setRingVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0x2, Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10);
        }

        private void setGTVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0x1, Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10);
        }

        /// <summary>
        /// Zero is written as 0 directly. Other offsets use the same table-unit to 1/1024 V
        /// conversion as setVol1. Example: 5000 (0.05 V) gives 512, then (512 + 5) / 10 = 51.
        /// </summary>
        private void setVolOffset(int Vol, int Offset)
        {
            Class_MSICPUService.setMailBoxOffsetData(Vol, Offset == 0 ? Offset : (Offset * 1024 / 10000 + 5) / 10);
        }

        public override string SystemInfor(int info, int index = 0)
        {
            string sInfo = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.CHIPSET:
                    sInfo = "Intel";
                    break;
                case (int)SYSTEMINFOR.MB_CHIP_SET:
                    sInfo = "Z87";
                    break;
                case (int)SYSTEMINFOR.CPU_VENDOR:
                    sInfo = "Intel";
                    break;
                case (int)SYSTEMINFOR.SB_CHIP_SET:
                    sInfo = "Z87";
                    break;
                case (int)SYSTEMINFOR.SIO:
                    sInfo = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.SIO_CHIP:
                    sInfo = "NCT6779D";
                    break;

                case (int)SYSTEMINFOR.PLL:
                    break;
                case (int)SYSTEMINFOR.RING_RATIO:
                    // The ring ratio item is shown only when the last entry of the ring table is
                    // 80.
                    sInfo = ((float)vt.RingRatio[(vt.RingRatio.Count - 1)] == 80f) ? "Ring Ratio" : "";
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:
                    sInfo = "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.GPU_FREQUENCY:
                case (int)SYSTEMINFOR.LED_LIMITFREQUENCY:
                    sInfo = "1";
                    break;
                case (int)SYSTEMINFOR.BASE_CLOCK:
                    sInfo = "100";
                    break;
                case (int)SYSTEMINFOR.FSB:
                    sInfo = "Base Clock (MHz)";
                    break;
                case (int)SYSTEMINFOR.LED_SENSOR1:
                case (int)SYSTEMINFOR.LED_SENSOR2:
                    sInfo = "1";
                    break;
                case (int)SYSTEMINFOR.VCCIN_VOL:
                    sInfo = "VCCIN Voltage";
                    break;
                case (int)SYSTEMINFOR.VCORE_VOL:
                    sInfo = "CPU Core Voltage";
                    break;
                case (int)SYSTEMINFOR.RING_VOL:
                    sInfo = "Ring Voltage";
                    break;
                case (int)SYSTEMINFOR.PCH105_VOL:
                    sInfo = "PCH 1.05 Voltage";
                    break;
                case (int)SYSTEMINFOR.PCH15_VOL:
                    sInfo = "PCH 1.5 Voltage";
                    break;
                case (int)SYSTEMINFOR.DRAM_VOL:
                    sInfo = "DRAM Voltage";
                    break;
                case (int)SYSTEMINFOR.DDR_REFTARGET_VOL:
                    sInfo = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.DDR_VREF:
                    sInfo = "DDR__VREF__CA (V)";
                    break;
                case (int)SYSTEMINFOR.DDR_REFCA_VOL:
                    break;
                case (int)SYSTEMINFOR.DDR_REFDQ_VOL_A:
                    sInfo = "DDR__VREF__DQ__A (V)";
                    break;
                case (int)SYSTEMINFOR.DDR_REFDQ_VOL_B:
                    sInfo = "DDR__VREF__DQ__B (V)";
                    break;
                case (int)SYSTEMINFOR.GT_VOL:
                    sInfo = "GT Voltage";
                    break;
                case (int)SYSTEMINFOR.DDR_REFMC_VOL:
                    break;
                case (int)SYSTEMINFOR.RING_OFFSET:
                    sInfo = "CPU Core Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.VCORE_OFFSET:
                    sInfo = "Ring Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.GT_OFFSET:
                    sInfo = "GT Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.SA_OFFSET:
                    sInfo = "SA Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.IO_ANALOG_OFFSET:
                    sInfo = "IO Analog Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.IO_DIGITAL_OFFSET:
                    sInfo = "IO Digital Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.GPU_VOLTAGE:
                    sInfo = "GT Voltage";
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE:
                    sInfo = "DRAM Voltage";
                    break;
                case (int)SYSTEMINFOR.CPU_IO_VOL:
                    sInfo = "CPU IO Voltage";
                    break;
                case (int)SYSTEMINFOR.CPU_SA_VOL:
                    sInfo = "CPU SA Voltage";
                    break;
                case (int)SYSTEMINFOR.VCCIN_VOLTAGE:
                    sInfo = "VCCIN Voltage";
                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE:
                    sInfo = "CPU Ring Voltage";
                    break;
                case (int)SYSTEMINFOR.PCH105_VOLTAGE:
                    sInfo = "PCH 1.05 Voltage";
                    break;

                case (int)SYSTEMINFOR.CPU_FANTHRESHOLD:
                    break;
                case (int)SYSTEMINFOR.CPU_FAN1:
                    sInfo = "CPU Fan 1";
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2:
                    sInfo = "CPU Fan 2";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN1:
                    sInfo = "System Fan 1";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN2:
                    sInfo = "System Fan 2";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN3:
                    sInfo = "System Fan 3";
                    break;
                case (int)SYSTEMINFOR.OPT_FAN1:
                    sInfo = "OPT Fan 1";
                    break;
                case (int)SYSTEMINFOR.OPT_FAN2:
                    sInfo = "OPT Fan 2";
                    break;

                case (int)SYSTEMINFOR.CPU_PHASE:
                    break;
                case (int)SYSTEMINFOR.DRMOS1_PHASE:
                    break;
                case (int)SYSTEMINFOR.DRMOS2_PHASE:
                    break;
                case (int)SYSTEMINFOR.DRMOS3_PHASE:
                    break;
                case (int)SYSTEMINFOR.DRMOS4_PHASE:
                    break;
                case (int)SYSTEMINFOR.DRMOS5_PHASE:
                    break;
                case (int)SYSTEMINFOR.LED_POWER1:
                    switch (index)
                    {
                        case 2:
                            sInfo = "image2\\LED\\AllD\\All_Default.bmp";
                            break;
                        case 3:
                            sInfo = "image2\\LED\\All\\All_Down.bmp";
                            break;
                        case 4:
                            sInfo = "image2\\LED\\All\\All_Over.bmp";
                            break;
                        case 5:
                            sInfo = "image2\\LED\\All\\All_Disable.bmp";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.LED_POWER2:
                    switch (index)
                    {
                        default:
                            // For the default index, the label is the CPU phase label with " LED"
                            // appended, or empty when that label is empty.
                            sInfo = SystemInfor((int)SYSTEMINFOR.CPU_PHASE, index) == "" ? "" : SystemInfor((int)SYSTEMINFOR.CPU_PHASE, index) + " LED";
                            break;
                        case 2:
                            if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE, index) != "")
                                sInfo = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp";
                            break;
                        case 3:
                            sInfo = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Down.bmp";
                            break;
                        case 4:
                            sInfo = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Over.bmp";
                            break;
                        case 5:
                            sInfo = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Disable.bmp";
                            break;
                        case 6:
                            sInfo = "630";
                            break;
                        case 7:
                            sInfo = "14";
                            break;
                        case 8:
                            sInfo = "8";
                            break;
                        case 9:
                            sInfo = "557";
                            break;
                        case 10:
                            sInfo = "15";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.LED_POWER3:
                    switch (index)
                    {
                        case 2:
                            if (SystemInfor((int)SYSTEMINFOR.DRMOS1_PHASE, index) != "")
                                sInfo = "image2\\LED\\drmos\\DrMOS LED_(default).bmp";
                            break;
                        case 3:
                            sInfo = "image2\\LED\\drmos\\DrMOS LED_(down).bmp";
                            break;
                        case 4:
                            sInfo = "image2\\LED\\drmos\\DrMOS LED_(over).bmp";
                            break;
                        case 5:
                            sInfo = "image2\\LED\\drmos\\DrMOS LED_(disable).bmp";
                            break;
                        case 6:
                            sInfo = "458";
                            break;
                        case 7:
                            sInfo = "14";
                            break;
                        case 8:
                        case 17:
                        case 18:
                            sInfo = "1";
                            break;
                        case 9:
                            sInfo = "537";
                            break;
                        case 10:
                            sInfo = "15";
                            break;
                        default:
                            sInfo = SystemInfor((int)SYSTEMINFOR.DRMOS1_PHASE, index) == "" ? "" : SystemInfor((int)SYSTEMINFOR.DRMOS1_PHASE, index) + " LED";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.LED_DRMOS:
                    switch (index)
                    {
                        case 6:
                            sInfo = "686";
                            break;
                        case 7:
                            sInfo = "48";
                            break;
                        default:
                            sInfo = "1";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.LED_CPU:
                    switch (index)
                    {
                        case 6:
                            sInfo = "430";
                            break;
                        case 7:
                            sInfo = "68";
                            break;
                        default:
                            sInfo = "image2\\LED\\N_CPU_Intel.bmp";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.LED_DRAM:
                    switch (index)
                    {
                        case 6:
                            sInfo = "589";
                            break;
                        case 7:
                            sInfo = "36";
                            break;
                        default:
                            sInfo = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.LED_CHIPSET:
                    switch (index)
                    {
                        case 6:
                            sInfo = "630";
                            break;
                        case 7:
                            sInfo = "36";
                            break;
                        default:
                            sInfo = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.LED_POWER:
                    switch (index)
                    {
                        case 6:
                            sInfo = "686";
                            break;
                        case 7:
                            sInfo = "93";
                            break;
                        default:
                            sInfo = "1";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.SENSOR1:
                case (int)SYSTEMINFOR.SENSOR2:
                    sInfo = "1";
                    break;
                case (int)SYSTEMINFOR.LED_7_SEGMENT:
                    sInfo = "1";
                    break;
                case (int)SYSTEMINFOR.CPU_TEMP:
                    sInfo = "CPU";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_TEMP:
                    sInfo = "System";
                    break;
                case (int)SYSTEMINFOR.NB_TEMP:
                    sInfo = "";
                    break;
                case (int)SYSTEMINFOR.LED_DEBUGERROR:
                    sInfo = "Killer";
                    break;
                case (int)SYSTEMINFOR.BCLK100:
                    sInfo = "1";
                    break;
                case (int)SYSTEMINFOR.BIOS_100BCLKOFFSET:
                    // Bit 7 of this flag byte marks 100 MHz BCLK support.
                    byte ibios = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    sInfo = ((ibios >> 7) == 1) ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.BIOS_MARGINOFFSET:
                    // Bit 6 of this flag byte marks margin mode support.
                    byte idata = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    idata = (byte)(idata & 0x40);
                    sInfo = ((idata >> 6) == 1) ? "1" : "";
                    break;
            }
            return sInfo;
        }


        public override string GetBIOS(string ItemName, ref bool HasItem)
        {
            return (Class_MSIBIOSDataService.GetBIOS(ref slTemp, ItemName, ref HasItem));
        }

        public override string GetBIOSB(string ItemName, string strbefore, ref bool HasItem)
        {
            return (Class_MSIBIOSDataService.GetBIOSB(ref slTemp, ItemName, strbefore, ref HasItem));
        }

        public override string GetBIOSC(ref List<string> timing, string ItemName, string Title, ref bool HasItem, string number = "", string Question = "")
        {

            return (Class_MSIBIOSDataService.GetBIOSC(ref timing,ItemName, Title, ref HasItem, number, Question));           
        }

        public override bool SetBIOS(string ItemName, string DataStr, string Write = "")
        {
            return Class_MSIBIOSDataService.SetBIOS(ItemName, DataStr, Write);
        }

        public override bool SetBIOSB(string ItemName, string DataStr, string BeforeName, string Write = "")
        {
            return Class_MSIBIOSDataService.SetBIOSB( ItemName, DataStr, BeforeName, Write);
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
