using System.Threading;
using System.Threading.Tasks;
using CommandCenter.Class;
using CommandCenter.CPU;
using System;
using System.Collections.Generic;
using System.Linq;
using CommandCenter.UPI;
using System.Collections;
using CommandCenter.DDR.Timing;
using ExtensionMethods;

namespace CommandCenter.MB.Z87
{

    class MS7887 : Mainboard
    {

        /// <summary>
        /// Voltages in this class use 1e-5 V units, so VOLT_UNIT 100000 is 1 V.
        /// </summary>
        const int VOLTAGE = 0;

        const int OVERVOTAGE = 20000;

        const int VOLT_UNIT = 100000;

        const int VOLT_STEP = 8;

        enum DEVICE_SLAVE_ADDRESS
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

            REFVOL5_SLV = 0x8a,
            REFVOL5_PORT = 0xFF,

            REFVOL6_SLV = 0xFF,
            REFVOL6_PORT = 0xFF,

            CPU_PHASE = 0x8a,

            POWER_METER = 0xb4,

            POWERGEN = 0x00,

            HW_MONITOR2 = 0x5c,
            HW_MONITOR3 = 0x5a,
        }

        enum DRMOSTEMP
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
            DRMOS10 = 26,
        }

        enum POWERCARD
        {
            V1 = 0x20,
            V2 = 0x21,
            V3 = 0x22,
        }

        /// <summary>
        /// Upper and lower warning limits, in 1e-5 V except the FSB pair, which are plain BCLK
        /// values.
        /// </summary>
        enum VOLTAGE_THRESHOLD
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
            RefVol_Upper = 080000,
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

        Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;

        Class_MSISMBService Class_MSISMBService = null;

        Class_PELRAVELClockService Class_PELRAVELClockService = null;

        Class_MSIBIOSDataService Class_MSIBIOSDataService = null;

        Class_MSICPUService Class_MSICPUService = null;

        Class_MSIWMIService Cass_MSIWMIService = null;

        Class_MSIDDRService Class_MSIDDRService = null;

        DDRTIMING ddrtiming = null;

        CommandCenter.CPU.CPU CPU = null;

        uP1618 uP1618 = null;

        float m_CPUSensorVolt = 0;

        float m_33SensorVolt = 0;

        float m_5SensorVolt = 0;

        float m_12SensorVolt = 0;

        float m_GPUSensorVolt = 0;

        float m_GPUFrequency = 0;

        float m_GTMutilper = 0;

        float m_RingMutilper = 0;

        float m_CPUMutilper = 0;

        float m_HWVol1 = 0;

        float m_HWVol2 = 0;

        float m_HWVol3 = 0;

        float m_HWVol4 = 0;

        float m_HWVol5 = 0;

        float m_HWVol6 = 0;

        float m_HWVol7 = 0;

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

        double m_Iin = 0;

        double m_Iout = 0;

        double m_Vin = 0;

        double m_Vout = 0;

        int m_Phase1 = 0;

        int m_Phase2 = 0;

        int m_Phase3 = 0;

        int m_Phase4 = 0;

        int m_Phase5 = 0;

        int m_Phase6 = 0;

        int m_svid = 0;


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


        bool m_Led1 = false;

        bool m_Led2 = false;

        bool m_Led3 = false;

        bool m_Led4 = false;

        bool m_Led5 = false;

        bool m_Led6 = false;

        bool m_Led7 = false;

        int GPMode = 0;

        int OCMode = 0;

        int vtt = -1;

        int vttVol = -1;

        string bios = "";

        List<string> csFanThreshold = new List<string>();

        List<string> csFanCtl = new List<string>();

        List<string> csPhase1 = new List<string>();

        List<string> csPhase2To6 = new List<string>();

        List<string> csRatio = new List<string>();

        #region HWMonitorSet1ToSMBVal

        /// <summary>
        /// Maps true to 1 and false to 0.
        /// </summary>
        static System.Func<bool, byte> aps = c => (byte)(c ? 0x01 : 0x00);

        #endregion

        #region HWMonitorSet2ToSMBVal

        static System.Func<bool, byte> apt = c => (byte)(c ? 0x01 : 0x00);

        #endregion

        #region HWMonitorSet3ToSMBVal

        static System.Func<bool, byte> apu = c => (byte)(c ? 0x01 : 0x00);

        #endregion


        List<byte> apslimit = new List<byte>();

        List<byte> apsconfig = new List<byte>();


        List<int> FanLimit = new List<int>();

        List<int> DefaultValue = new List<int>();

        List<int> TurboRatio = new List<int>();

        List<string> slTemp = new List<string>();

        int MBID = 0;
        int MBVER = 0;
        string sMB = "";

        bool bsetFanControl = false;

        #region MS7887
        public MS7887(string _sMB)
        {
            sMB = _sMB;
            // The chipset string is "B85" when the model name contains it, and "Z87" otherwise.
            // SystemInfor uses the same test.
            Class_PELRAVELCommService = new Class_PELRAVELCommService("INTEL", sMB.IndexOf("B85") != -1 ? "B85" : "Z87", 0, 0, 1, 0, 0, 0x5c, 0x5a, 0x02);
            Class_PELRAVELSuperIOService = new Class_PELRAVELSuperIOService();
            Class_MSISMBService = new Class_MSISMBService();
            Class_PELRAVELClockService = new Class_PELRAVELClockService("ICCPROXY_9", "");
            Class_MSICPUService = new Class_MSICPUService();
            Class_MSIBIOSDataService = new Class_MSIBIOSDataService();
            Class_MSIDDRService = new Class_MSIDDRService();

            this.CPU = new CommandCenter.CPU.Intel.HaswellCPU.HaswellCPU(Class_PELRAVELCommService, Class_MSICPUService);

            ddrtiming = new DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, SystemInfor((int)SYSTEMINFOR.MAINBOARD_CHIPSET), 2, false);
            uP1618 = new uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);


            int i = 0;
            // Tables are built in parallel, one SYSTEMINFOR item per iteration, from CPU_GPU
            // through CPU_PHASE. They must be complete before the VTT lookup below, because getVol
            // indexes them.
            Parallel.For((int)SYSTEMINFOR.CPU_GPU, (int)SYSTEMINFOR.CPU_PHASE + 1, vol =>
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((SYSTEMINFOR)vol).ToString()), false);
                buildTable(vol);
            });

            #region GET VTT

            // Finds the voltage item whose label contains "VTT" and saves its index and current
            // table position. If none is found, vtt and vttVol stay -1 and runGPMode skips the VTT
            // step.
            for (i = (int)SYSTEMINFOR.VCCIN_VOLTAGE; i <= (int)SYSTEMINFOR.DRAM_VOLTAGE; i++)
            {
                if (SystemInfor(i).ToUpper().IndexOf("VTT") > -1)
                {
                    getVol(i, ref vtt, true);
                    vttVol = i;
                }
            }

            #endregion

            buildPhaseLimit();

            buildPhaseConfig();

            // Loads the Super I/O defaults that the getDefault* fan methods index into.
            Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref DefaultValue);

        }
        #endregion

        #region DelayLoading
        public override void DelayLoading()
        {
            ddrtiming.BuildTimingRange();
        }
        #endregion

        #region setMBID
        public override void setMBID(int mbid, int mbver = 1)
        {
            MBID = mbid;
            MBVER = mbver;
        }
        #endregion

        #region getMBID
        public override int getMBID()
        {
            return MBID;
        }
        #endregion

        #region getMBVER
        public override int getMBVER()
        {
            return MBVER;
        }
        #endregion

        #region buildPhaseLimit
        void buildPhaseLimit()
        {
            apslimit.Add(0x4f);
            apslimit.Add(0x38);
            apslimit.Add(0x1f);
            apslimit.Add(0x08);
            apslimit.Add(0x04);
        }
        #endregion

        #region buildPhaseConfig
        void buildPhaseConfig()
        {
            apsconfig.Add(0x45);
            apsconfig.Add(0x23);
            apsconfig.Add(0x01);
        }
        #endregion
        #region initFanLimit
        /// <summary>
        /// Adds five limits of 1000 rpm. getFanLimit and setFanLimit index these 0..4, and a second
        /// call appends five more.
        /// </summary>
        public override void initFanLimit()
        {
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
        }
        #endregion

        #region getFanLimit
        public override int getFanLimit(int fanid)
        {
            return FanLimit[fanid];
        }
        #endregion

        #region setFanLimit
        public override void setFanLimit(int fanid, int fanrpm)
        {
            FanLimit[fanid] = fanrpm;
        }
        #endregion

        #region GetTimingRange
        public override void GetTimingRange(int Timing, ref System.Collections.Generic.List<string> csItem, ref System.Collections.Generic.List<byte> bDIMM)
        {
            // The DRAM reference ratio and timing 0 come from ddrtiming. All other timings come
            // from the DDR service.
            if (Timing == (int)PELRAVEL_TIMING.DRAM_REFERENCE_RATION || Timing == 0)
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }
        #endregion

        #region GetTimingValue
        public override string GetTimingValue(int Timing, int Channel = 0x00)
        {
            string value = "";
            value = ddrtiming.getHaswellTimingValue(Timing, Channel).ToString();
            return value;
        }
        #endregion


        #region SetChannel
        public override void SetChannel(int iChannel)
        {
            ddrtiming.setchannel(iChannel);
        }
        #endregion


        #region SetTimingValue
        public override void SetTimingValue(int Timing, string value, int Channel = 0x00)
        {
            ddrtiming.setHaswellTimingValue(Timing, value, Channel);
        }
        #endregion
        #region GetDDRData
        public override MyExtensions.DDRData GetDDRData(byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }
        #endregion
        #region GetDRAMFrequency
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int MemInfo = 0;
            // Bits 0..3 of this register are the memory ratio, and bit 4 selects the formula
            // below.
            MemInfo = Class_PELRAVELCommService.readMemory(0xfed15e00);
            int Dual = (MemInfo & 0x10) >> 4;
            MemInfo = MemInfo & 0xf;
            ratio = MemInfo;

            if (Dual == 0)
            {
                // With bit 4 clear, each ratio step is 133.33 times BCLK/100. Example: ratio 8 at
                // BCLK 100 gives (213328 + 5) * 100 / 10000 = 2133.
                MemInfo = (int)Convert.ToDouble((MemInfo * 2 * 13333 + 5) * blck / 10000);
            }
            else
            {
                // With bit 4 set, each ratio step is 200 times BCLK/100. Example: ratio 8 at BCLK
                // 100 gives 1600.
                MemInfo = (int)Convert.ToDouble(MemInfo * 2 * 10000 * blck / 10000);
            }

            return MemInfo;
        }
        #endregion
        #region getCPUCoreFreq
        public override int getCPUCoreFreq()
        {
            // Integer clock times integer multiplier. Example: 100 * 39 gives 3900.
            int iFreq = (int)getCPUClock() * (int)getCPUMutilper();
            return iFreq;
        }
        #endregion

        #region getCPUMutilper
        public override float getCPUMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_CPUMutilper = Class_MSICPUService.getCPUMutilper();
            }

            return m_CPUMutilper;
        }
        #endregion

        #region getRingsetMutilper
        public override float getRingsetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_RingMutilper = Class_MSICPUService.GetRingsetMutilper();
            }
            return m_RingMutilper;
        }
        #endregion

        #region getRingMutilper
        public override float getRingMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_RingMutilper = Class_MSICPUService.getRingMutilper();
            }

            return m_RingMutilper;

        }
        #endregion
        #region getGTSetMutilper
        public override float getGTSetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                uint iEAX = 0;
                // Writes a command word to MSR 0x150, then reads the reply. The GT ratio is the
                // low byte of the result.
                Class_PELRAVELCommService.writeMSR(0x150, 0, 0x80000110);
                uint iResult = Class_PELRAVELCommService.readMSR(0x150, ref iEAX);
                m_GTMutilper = (iResult & 0x000000FF);
            }


            return m_GTMutilper;
        }
        #endregion
        #region getDefaultCPUMutilper
        public override float getDefaultCPUMutilper()
        {
            float iValue = 0;
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref iValue);
            return iValue;
        }
        #endregion
        #region getDefaultRingMutilper
        public override float getDefaultRingMutilper()
        {
            float iValue = 0;
            Class_MSICPUService.GetDefaultValue("GetRingsetMutilper", ref iValue);
            return iValue;

        }
        #endregion

        #region getCPUsetMutilper
        public override float getCPUsetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_CPUMutilper = Class_MSICPUService.GetCPUsetMutilper();
            }

            return m_CPUMutilper;
        }
        #endregion
        #region getDMailboxCPUMutilper
        public override float getDMailboxCPUMutilper()
        {
            float iValue = 0;
            Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref iValue);
            return iValue;
        }
        #endregion
        #region getCPUlimit
        public override void getDCPUlimit(ref List<float> value)
        {
            float ival = 0;
            int CoreNo = 0;
            int ThreadNo = 0;
            getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            for (int i = 0; i < CoreNo; i++)
            {
                Class_MSICPUService.GetDefaultValue(string.Format("Core{0}Raiolimit", i + 1), ref ival);
                value.Add(ival);
            }
        }
        #endregion
        #region getCPUCoreThreadNumber
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }
        #endregion
        #region getCoreTemperature
        public override List<int> getCoreTemperature()
        {
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }
        #endregion
        #region getCPUMaxTurboRatio_CoreRatioLimit
        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            int iMaximumTurboRatio = 0;
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref iMaximumTurboRatio, ref TurboRatioLimit, bHWAction);
            return (uint)iMaximumTurboRatio;
        }
        #endregion getCPUMaxTurboRatio_CoreRatioLimit
        #region getDefaultCPUTurboRatio
        public override void getDefaultCPUTurboRatio(ref List<int> TurboRatioLimit)
        {
            Class_MSICPUService.getDefaultCPUTurboRatio(m_CoreNo, ref TurboRatioLimit);
        }
        #endregion
        #region GetCurrentCoreRatio
        public override double GetCurrentBaseClock()
        {
            return Class_PELRAVELClockService.GetCurrentBaseClock();
        }
        public override double GetCurrentFrequency()
        {
            return Class_PELRAVELClockService.GetCurrentFrequency();
        }
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> value = new List<double>();
            value = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);
            // If the clock service gives no list, or a negative first entry, the ratios fall back
            // to the turbo ratio limits. At most eight entries are added.
            if (value.Count == 0 || value[0] < 0)
            {
                value.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (iCoreNo > 0)
                    value.Add(TurboRatio[0]);
                if (iCoreNo > 1)
                    value.Add(TurboRatio[1]);
                if (iCoreNo > 2)
                    value.Add(TurboRatio[2]);
                if (iCoreNo > 3)
                    value.Add(TurboRatio[3]);
                if (iCoreNo > 4)
                    value.Add(TurboRatio[4]);
                if (TurboRatio.Count > 5)
                    value.Add(TurboRatio[5]);
                if (iCoreNo > 6)
                    value.Add(TurboRatio[6]);
                if (iCoreNo > 7)
                    value.Add(TurboRatio[7]);
            }

            return value;
        }
        #endregion

        #region GetCurrentCoreFrequency
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> value = new List<double>();
            value = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);
            if (value.Count == 0 || value[0] < 0)
            {
                value.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (iCoreNo > 0)
                    value.Add(TurboRatio[0] * getCPUClock(true));
                if (iCoreNo > 1)
                    value.Add(TurboRatio[1] * getCPUClock(false));
                if (iCoreNo > 2)
                    value.Add(TurboRatio[2] * getCPUClock(false));
                if (iCoreNo > 3)
                    value.Add(TurboRatio[3] * getCPUClock(false));
                if (iCoreNo > 4)
                    value.Add(TurboRatio[4] * getCPUClock(false));
                if (TurboRatio.Count > 5)
                    value.Add(TurboRatio[5] * getCPUClock(false));
                if (iCoreNo > 6)
                    value.Add(TurboRatio[6] * getCPUClock(false));
                if (iCoreNo > 7)
                    value.Add(TurboRatio[7] * getCPUClock(false));
            }
            return value;
        }
        #endregion
        #region checkOVSwitch
        public override long checkOVSwitch()
        {
            long iOV = 0x00;


            return iOV;
        }
        #endregion
        #region getVCoreVID
        public override long getVCoreVID()
        {
            long iVCore = 0x00;


            return iVCore;

        }
        #endregion
        #region getVCoreOffset

        public override long getVCoreOffset()
        {
            long iVOffset = 0;
            int iValue = 0;
            Class_MSICPUService.getMailBoxData(0x10, 0, ref iValue);
            // A mailbox reply of 0 marks Auto and gives -1. Any other reply is clamped to
            // 819..1843, which is about 0.80 V to 1.80 V in 1/1024 V steps.
            iVOffset = ((iValue == 0) ? -1 : (iValue < 819) ? 819 : (iValue > 1843) ? 1843 : iValue);

            if (iVOffset >= 0)
            {
                // Converts the 1/1024 V code to 1e-5 V units, rounded to the nearest millivolt.
                // Example: 1229 / 1024 = 1.20020, then (12002.0 + 5) / 10 = 1200, and 1200 * 100
                // gives 120000. The limits map as 819 to 80000 and 1843 to 179900.
                double dOffset = Convert.ToDouble(iVOffset) / 1024;
                iVOffset = (int)((dOffset * 10000 + 5) / 10);
            }

            // A return of -1 passes through unscaled, so callers can see Auto. Elsewhere in this
            // file, Auto entries in the tables are stored as -1.
            return (iVOffset >= 0) ? iVOffset * 100 : iVOffset;
        }
        #endregion

        #region getSVIDMaxVol
        public override long getSVIDMaxVol()
        {
            return getSVIDOffset();
        }
        #endregion
        #region getSVIDOffset
        public override long getSVIDOffset()
        {
            long iSVIDOffset = 0;



            int iValue = 0;
            Class_MSICPUService.getMailBoxData(0x12, 0, ref iValue);
            // Replies below 1229 are replaced by 1843. Replies above 3112 (0xC28) are capped at
            // 3112, which converts to 303900 (about 3.04 V).
            iSVIDOffset = (iValue < 1229) ? 1843 : (iValue > 3112) ? 0xc28 : iValue;
            double dOffset = Convert.ToDouble(iSVIDOffset) / 1024;
            iSVIDOffset = (int)((dOffset * 10000 + 5) / 10);

            return iSVIDOffset * 100;
        }
        #endregion
        #region getRingOffset
        public override long getRingOffset()
        {
            long iRingVOffset = 0;

            int iValue = 0;
            Class_MSICPUService.getMailBoxData(0x10, 2, ref iValue);
            iRingVOffset = ((iValue == 0) ? -1 : (iValue < 819) ? 819 : (iValue > 1843) ? 1843 : iValue);
            if (iRingVOffset >= 0)
            {
                double dOffset = Convert.ToDouble(iRingVOffset) / 1024;
                iRingVOffset = (int)((dOffset * 10000 + 5) / 10);
            }
            return (iRingVOffset >= 0) ? iRingVOffset * 100 : iRingVOffset;
        }
        #endregion
        #region getGTOffset
        public override long getGTOffset()
        {
            long iGTVOffset = 0;


            int iValue = 0;
            Class_MSICPUService.getMailBoxData(0x10, 1, ref iValue);
            iGTVOffset = ((iValue == 0) ? -1 : (iValue < 819) ? 819 : (iValue > 1843) ? 1843 : iValue);

            if (iGTVOffset >= 0)
            {
                double dOffset = Convert.ToDouble(iGTVOffset) / 1024;
                iGTVOffset = (int)((dOffset * 10000 + 5) / 10);
            }
            return (iGTVOffset >= 0) ? iGTVOffset * 100 : iGTVOffset;
        }
        #endregion
        #region getVolOffset
        /// <summary>
        /// Mailbox offsets are converted the same way as the voltage readings. The result is
        /// matched by exact value against the VolOffset tables, whose entries are multiples of 500.
        /// </summary>
        public override long getVolOffset(int Vol)
        {
            long iValue = 0;

            int iOffsetValue = 0;
            Class_MSICPUService.getMailBoxOffsetData(Vol, ref iOffsetValue);
            iValue = (iOffsetValue);

            if (iValue >= 0)
            {
                double dOffset = Convert.ToDouble(iValue) / 1024;
                iValue = (int)((dOffset * 10000 + 5) / 10);
            }

            return iValue * 100;

        }
        #endregion

        #region checkCPUOVSwitch
        public override long checkCPUOVSwitch()
        {
            long iOV = 0x00;


            return iOV;
        }
        #endregion

        #region getTemp
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int iValue = 0;


            switch (Temp)
            {
                case ((int)SYSTEMINFOR.CPU_TEMPERATURE):
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.CPU_TEMPERATURE) != "")
                            m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                    iValue = m_CPUTemp;
                    break;

                case ((int)SYSTEMINFOR.SYSTEM_TEMPERATURE):
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.SYSTEM_TEMPERATURE) != "")
                        {
                            int iTemp = 0;
                            iTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(0x90);
                            // Readings of 255 or more keep the previous value.
                            m_SYSTemp = iTemp < 255 ? iTemp : m_SYSTemp;
                        }
                    iValue = m_SYSTemp;
                    break;

                case ((int)SYSTEMINFOR.NB_TEMPERATURE):
                    iValue = 0;
                    break;

                case ((int)SYSTEMINFOR.CPU_CORE_TEMPERATURE):
                    iValue = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case ((int)SYSTEMINFOR.CPU_CORE_TEMPERATURE_MAX):
                    iValue = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                case ((int)SYSTEMINFOR.DRMOS_TEMPERATURE_NO1):
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.DRMOS_TEMPERATURE_NO1) != "")
                        {
                            // The DrMOS cases return fixed values and do not touch hardware.
                            m_MOSTemp1 = 20;
                        }
                    iValue = m_MOSTemp1;
                    break;

                case ((int)SYSTEMINFOR.DRMOS_TEMPERATURE_NO2):
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.DRMOS_TEMPERATURE_NO2) != "")
                        {
                            m_MOSTemp2 = 25;
                        }
                    iValue = m_MOSTemp2;
                    break;

                case ((int)SYSTEMINFOR.DRMOS_TEMPERATURE_NO3):
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.DRMOS_TEMPERATURE_NO3) != "")
                        {
                            m_MOSTemp3 = 30;
                        }
                    iValue = m_MOSTemp3;
                    break;

                case ((int)SYSTEMINFOR.DRMOS_TEMPERATURE_NO4):
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.DRMOS_TEMPERATURE_NO4) != "")
                        {
                            m_MOSTemp4 = 35;
                        }
                    iValue = m_MOSTemp4;
                    break;

                case ((int)SYSTEMINFOR.DRMOS_TEMPERATURE_NO5):
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.DRMOS_TEMPERATURE_NO5) != "")
                        {
                            m_MOSTemp5 = 40;
                        }
                    iValue = m_MOSTemp5;
                    break;

                case ((int)SYSTEMINFOR.DRMOS_TEMPERATURE_NO6):
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.DRMOS_TEMPERATURE_NO6) != "")
                        {
                            m_MOSTemp6 = 45;
                        }
                    iValue = m_MOSTemp6;
                    break;

                case ((int)SYSTEMINFOR.DRMOS_TEMPERATURE_NO7):
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.DRMOS_TEMPERATURE_NO7) != "")
                        {
                            m_MOSTemp7 = 50;
                        }
                    iValue = m_MOSTemp7;
                    break;

                case ((int)SYSTEMINFOR.DRMOS_TEMPERATURE_NO8):
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.DRMOS_TEMPERATURE_NO8) != "")
                        {
                            m_MOSTemp8 = 55;
                        }
                    iValue = m_MOSTemp8;
                    break;

                case ((int)SYSTEMINFOR.DRMOS_TEMPERATURE_NO9):
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.DRMOS_TEMPERATURE_NO9) != "")
                        {
                            m_MOSTemp9 = 60;
                        }
                    iValue = m_MOSTemp9;
                    break;

                case ((int)SYSTEMINFOR.DRMOS_TEMPERATURE_NO10):
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.DRMOS_TEMPERATURE_NO10) != "")
                        {
                            m_MOSTemp10 = 65;
                        }
                    iValue = m_MOSTemp10;
                    break;
            }

            return iValue;
        }
        #endregion
        #region getVolCount
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            // For the list-backed cases (fans, phases, threshold), csItem is filled but the return
            // value stays 0. Only table-backed cases return a count.
            csItem.Clear();
            int iCount = 0;
            string str;
            int i;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.CPU_GPU:
                    iCount = vt.GPURatio.Count();
                    for (i = 0; i < iCount; i++)
                    {
                        str = string.Format("{0:0.0}", (vt.GPURatio[i]));
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_OVERRIDE:
                    for (i = 0; i < vt.PLLOverride.Count(); i++)
                    {
                        csItem.Insert(i, vt.PLLOverride[i]);

                    }
                    break;
                case (int)SYSTEMINFOR.RING_SET:
                    iCount = vt.RingRatio.Count();
                    for (i = 0; i < iCount; i++)
                    {
                        if (vt.RingRatio[i] == -1)
                            str = "Auto";
                        else
                            str = string.Format("{0:0.0}", (vt.RingRatio[i]));
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:
                    iCount = vt.Multiplier.Count();
                    for (i = 0; i < iCount; i++)
                    {
                        str = string.Format("{0:0.0}", (vt.Multiplier[i]));
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)SYSTEMINFOR.DMI_PEG:
                    iCount = vt.FSB.Count();
                    for (i = 0; i < iCount; i++)
                    {
                        str = string.Format("{0:0.0}", (vt.FSB[i]));
                        csItem.Insert(i, str);
                    }
                    break;

                case (int)SYSTEMINFOR.VCCIN_VOLTAGE:
                    iCount = vt.Vol1.Count();
                    for (i = 0; i < iCount; i++)
                    {
                        if (vt.Vol1[i] == -1)
                            str = string.Format("Auto", vt.Vol1[i] / 100000.0);
                        else
                            str = string.Format("{0:0.0000}", vt.Vol1[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;

                case (int)SYSTEMINFOR.CPU_CORE_VOLTAGE:
                    iCount = vt.Vol2.Count();
                    for (i = 0; i < iCount; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            str = string.Format("Auto", vt.Vol2[i] / 100000.0);
                        else
                            str = string.Format("{0:0.0000}", vt.Vol2[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;

                case (int)SYSTEMINFOR.RING_VOLTAGE:
                    iCount = vt.Vol3.Count();
                    for (i = 0; i < iCount; i++)
                    {
                        if (vt.Vol3[i] == -1)
                            str = string.Format("Auto", vt.Vol3[i] / 100000.0);
                        else
                            str = string.Format("{0:0.0000}", vt.Vol3[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;

                case (int)SYSTEMINFOR.PCH_1P05_VOLTAGE:
                    iCount = vt.Vol4.Count();
                    for (i = 0; i < iCount; i++)
                    {
                        str = string.Format("{0:0.0000}", vt.Vol4[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;

                case (int)SYSTEMINFOR.PCH_1P5_VOLTAGE:
                    iCount = vt.Vol5.Count();
                    for (i = 0; i < iCount; i++)
                    {
                        str = string.Format("{0:0.0000}", vt.Vol5[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;

                case (int)SYSTEMINFOR.DRAM_VOLTAGE:
                    iCount = vt.Vol6.Count();
                    for (i = 0; i < iCount; i++)
                    {
                        str = string.Format("{0:0.0000}", vt.Vol6[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;

                case (int)SYSTEMINFOR.DRAM_VERF_DQ:
                case (int)SYSTEMINFOR.DRAM_VERF_CA:
                case (int)SYSTEMINFOR.DRAM_VERF_DQ2:
                case (int)SYSTEMINFOR.DRAM_VERF_CA2:
                case (int)SYSTEMINFOR.DRAM_VERF_DQ3:
                    iCount = vt.DDRRef.Count();
                    for (i = 0; i < iCount; i++)
                    {
                        str = string.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;

                case (int)SYSTEMINFOR.GT_VOLTAGE:
                    iCount = vt.DDRRef5.Count();
                    for (i = 0; i < iCount; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            str = string.Format("Auto", vt.DDRRef5[i] / 100000.0);
                        else
                            str = string.Format("{0:0.0000}", vt.DDRRef5[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;                

                case (int)SYSTEMINFOR.CPU_CORE_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.RING_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.GT_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.SA_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.IO_A_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.IO_D_VOLTAGE_OFFSET:
                    iCount = vt.VolOffset1.Count();
                    for (i = 0; i < iCount; i++)
                    {                        
                        str = string.Format("{0:0.0000}", vt.VolOffset1[i] / 100000.0);                        
                        csItem.Insert(i, str);
                    }
                    break;

                case (int)SYSTEMINFOR.FAN_THRESHOLD:
                    // Fifty entries from "100 rpm" to "5000 rpm", built in buildTable.
                    for (i = 0; i < csFanThreshold.Count(); i++) csItem.Insert(i, csFanThreshold[i]);
                    break;

                case (int)SYSTEMINFOR.CPU_FAN:
                case (int)SYSTEMINFOR.CPU_FAN2:
                case (int)SYSTEMINFOR.SYSTEM_FAN1:
                case (int)SYSTEMINFOR.SYSTEM_FAN2:
                case (int)SYSTEMINFOR.SYSTEM_FAN3:
                case (int)SYSTEMINFOR.SYSTEM_FAN4:
                    for (i = 0; i < csFanCtl.Count(); i++) csItem.Insert(i, csFanCtl[i]);
                    break;

                case (int)SYSTEMINFOR.CPU_PHASE:
                    for (i = 0; i < csPhase1.Count(); i++) csItem.Insert(i, csPhase1[i]);
                    break;

                case (int)SYSTEMINFOR.CPU_PHASE1:
                case (int)SYSTEMINFOR.CPU_PHASE2:
                case (int)SYSTEMINFOR.CPU_PHASE3:
                case (int)SYSTEMINFOR.CPU_PHASE4:
                case (int)SYSTEMINFOR.CPU_PHASE5:
                    for (i = 0; i < csPhase2To6.Count(); i++) csItem.Insert(i, csPhase2To6[i]);
                    break;
            }

            return iCount;
        }

        #endregion

        #region getCPUClock
        public override double getCPUClock(bool bHWAction = false)
        {
            double value = 0;
            value = Class_PELRAVELClockService.GetClockValue();
            return value;
        }

        #endregion
        #region setCPUClock
        public override bool setCPUClock(double fsb, string blck = "")
        {
            // Always returns false, whatever the clock service does.
            Class_PELRAVELClockService.SetClockValue(fsb, "");
            return false;
        }
        #endregion
        #region setCPUMutilper
        public override void setCPUMutilper(float value, bool SetByBios = false)
        {
            Class_MSICPUService.setCPUMutilper(value, SetByBios);
        }
        #endregion
        #region setRingMultilper
        public override void setRingMutilper(float value)
        {
            Class_MSICPUService.setRingMutilper(value);
        }
        #endregion
        #region setCoreCPUMutilper
        public override void setCoreCPUMutilper(List<float> ratio)
        {
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }
        #endregion
        #region setCPUMutilperMailbox
        public override void setCPUMutilperMailbox(float value)
        {
            uint iEAX = 0;
            uint iResult = 0;
            // Reads the current setting with command 0x80000010, clears its low byte, and writes
            // it back with command 0x80000011. The value argument does not enter the written word.
            Class_PELRAVELCommService.writeMSR(0x150, 0, 0x80000010);
            iResult = Class_PELRAVELCommService.readMSR(0x150, ref iEAX);
            iResult = iResult & (Convert.ToUInt32(0xFFFFFF00));
            Class_PELRAVELCommService.writeMSR(0x150, iResult, 0x80000011);
        }
        #endregion

        #region setCPUlimit
        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }
        #endregion

        #region getCPUFan
        public override int getCPUFan(bool bHWAction = false)
        {
            int iTemp = 0;
            if (!bsetFanControl)
            {
                if (bHWAction)
                    if (SystemInfor((int)SYSTEMINFOR.CPU_FAN) != "")
                    {

                        iTemp = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc2);
                        // A reading of 0x4444 or more keeps the last good speed. While
                        // bsetFanControl is set, no reading is taken and the cached value is
                        // returned.
                        if (iTemp < 0x4444)
                            m_CPUFan = iTemp;
                    }
            }
            return m_CPUFan;
        }
        #endregion

        #region getCPUFan2
        public override int getCPUFan2(bool bHWAction = false)
        {
            int iTemp = 0;
            if (!bsetFanControl)
            {
                if (bHWAction)
                    if (SystemInfor((int)SYSTEMINFOR.CPU_FAN2) != "")
                    {
                        iTemp = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc0);
                        if (iTemp < 0x4444)
                            m_CPUFan2 = iTemp;
                    }
            }
            return m_CPUFan2;
        }
        #endregion

        #region getSYSFan1
        public override int getSYSFan1(bool bHWAction = false)
        {
            int iTemp = 0;
            if (!bsetFanControl)
            {
                if (bHWAction)
                    if (SystemInfor((int)SYSTEMINFOR.SYSTEM_FAN1) != "")
                    {
                        iTemp = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc0);
                        if (iTemp < 0x4444)
                            m_SYSFan1 = iTemp;
                    }
            }
            return m_SYSFan1;
        }
        #endregion

        #region getSYSFan2
        public override int getSYSFan2(bool bHWAction = false)
        {
            int iTemp = 0;
            if (!bsetFanControl)
            {
                if (bHWAction)
                    if (SystemInfor((int)SYSTEMINFOR.SYSTEM_FAN2) != "")
                    {
                        iTemp = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc8);
                        if (iTemp < 0x4444)
                            m_SYSFan2 = iTemp;
                    }
            }
            return m_SYSFan2;
        }
        #endregion

        #region getSYSFan3
        public override int getSYSFan3(bool bHWAction = false)
        {
            int iTemp = 0;
            if (!bsetFanControl)
            {
                if (bHWAction)
                    if (SystemInfor((int)SYSTEMINFOR.SYSTEM_FAN3) != "")
                    {
                        iTemp = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc4);
                        if (iTemp < 0x4444)
                            m_SYSFan3 = iTemp;
                    }
            }
            return m_SYSFan3;
        }
        #endregion
        #region getSYSFan4
        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction)
                if (SystemInfor((int)SYSTEMINFOR.SYSTEM_FAN4) != "")
                    m_SYSFan4 = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc0);
            // Unlike the other fan getters, this one stores the raw reading and returns 0 when it
            // is above 0x4444.
            return m_SYSFan4 > 0x4444 ? 0x00 : m_SYSFan4;
        }
        #endregion
        #region getSYSFan5
        public override int getSYSFan5(bool bHWAction = false)
        {
            return m_SYSFan5 = 0;
        }
        #endregion


        #region Get VOL
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            pos1 = 0;
            float sVol = 0;
            byte sVID = 0;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.CPU_GPU_VALUE:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.CPU_GPU_VALUE) != "")
                        {
                            int iRatio = 0;
                            iRatio = Class_PELRAVELCommService.readMemory(0xfed15949);
                            double Clock = getCPUClock(true) == 0 ? 100 : getCPUClock();
                            // The GPU frequency is ratio * clock / 2 after the final /100000.
                            // Example: ratio 25 at 100 MHz gives 1250.
                            m_GPUFrequency = iRatio * (float)(Clock / 2.0) * 100000;
                        }
                    sVol = m_GPUFrequency;
                    break;
                case (int)SYSTEMINFOR.CPU_GPU:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.CPU_GPU_VALUE) != "")
                        {
                            int iRatio = 0;
                            iRatio = Class_PELRAVELCommService.readMemory(0xfed15949);
                            pos1 = vt.GPURatio.IndexOf(iRatio);
                        }
                    sVol = pos1;
                    break;
                case (int)SYSTEMINFOR.RING_SET:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.RING_SET) != "")
                        {
                            float iRing = getRingsetMutilper(true);
                            // A ring ratio of 0 or 80 is shown as Auto (-1), matching the Auto
                            // entry in RingRatio.
                            float ring = ((iRing == 0 || iRing == 80)) ? -1 : iRing;
                            pos1 = vt.RingRatio.IndexOf(ring);
                        }
                    sVol = pos1;
                    break;

                case (int)SYSTEMINFOR.VCCIN_VOLTAGE:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.VCCIN_VOLTAGE) != "")
                        {
                            m_Vol1 = getSVIDOffset();
                            // Picks the table entry closest to the read-back voltage. OrderBy is
                            // stable, so on a tie the earlier entry wins. Position 0 (-1, Auto)
                            // wins only when the reading is itself -1 or lies next to it.
                            pos1 = vt.Vol1.IndexOf((int)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());

                            if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                m_Vol1 = vt.Vol1[pos1];
                        }
                    sVol = m_Vol1;
                    break;

                case (int)SYSTEMINFOR.CPU_CORE_VOLTAGE:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.CPU_CORE_VOLTAGE) != "")
                        {
                            m_Vol2 = getVCoreVID() + getVCoreOffset();
                            pos1 = vt.Vol2.IndexOf((int)vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First());

                            if (pos1 >= 0 && pos1 < vt.Vol2.Count)
                                m_Vol2 = vt.Vol2[pos1];
                        }
                    sVol = m_Vol2;
                    break;

                case (int)SYSTEMINFOR.RING_VOLTAGE:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.RING_VOLTAGE) != "")
                        {
                            m_Vol3 = getRingOffset();
                            pos1 = vt.Vol3.IndexOf((int)vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, p)).First());

                            if (pos1 >= 0 && pos1 < vt.Vol3.Count)
                                m_Vol3 = vt.Vol3[pos1];
                        }
                    sVol = m_Vol3;
                    break;

                case (int)SYSTEMINFOR.PCH_1P05_VOLTAGE:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.PCH_1P05_VOLTAGE) != "")
                        {

                            sVID = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                            // 128 is read back as code 0, so it indexes the 0-based half of the
                            // table.
                            if (sVID == 128) sVID = 0;
                            pos1 = vt.Vol4ToSMBVal.IndexOf((int)sVID);
                            if (pos1 >= 0 && pos1 < vt.Vol4.Count()) m_Vol4 = vt.Vol4[pos1];
                        }
                    sVol = m_Vol4;
                    break;

                case (int)SYSTEMINFOR.PCH_1P5_VOLTAGE:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.PCH_1P5_VOLTAGE) != "")
                        {
                            sVID = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                            if (sVID == 128) sVID = 0;
                            pos1 = vt.Vol5ToSMBVal.IndexOf((int)sVID);
                            if (pos1 >= 0 && pos1 < vt.Vol5.Count()) m_Vol5 = vt.Vol5[pos1];
                        }
                    sVol = m_Vol5;
                    break;

                case (int)SYSTEMINFOR.DRAM_VOLTAGE:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE) != "")
                        {
                            sVID = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                            if (sVID == 128) sVID = 0;


                            pos1 = vt.Vol6ToSMBVal.IndexOf((int)sVID);
                            if (pos1 >= 0 && pos1 < vt.Vol6.Count()) m_Vol6 = vt.Vol6[pos1];
                        }
                    sVol = m_Vol6;
                    break;

                case (int)SYSTEMINFOR.DRAM_VERF_DQ:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.DRAM_VERF_DQ) != "")
                        {
                            sVID = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                            // 64 has no entry in DDRRefToSMBVal and is folded onto code 0.
                            if (sVID == 64) sVID = 0;

                            pos1 = vt.DDRRefToSMBVal.IndexOf((int)sVID);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol1 = vt.DDRRef[pos1];
                        }
                    sVol = m_RefVol1;
                    break;

                case (int)SYSTEMINFOR.DRAM_VERF_CA:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.DRAM_VERF_CA) != "")
                        {
                            sVID = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                            if (sVID == 64) sVID = 0;

                            pos1 = vt.DDRRefToSMBVal.IndexOf((int)sVID);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol2 = vt.DDRRef[pos1];
                        }
                    sVol = m_RefVol2;
                    break;

                case (int)SYSTEMINFOR.DRAM_VERF_DQ2:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.DRAM_VERF_DQ2) != "")
                        {
                            sVID = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                            if (sVID == 64) sVID = 0;


                            pos1 = vt.DDRRefToSMBVal.IndexOf((int)sVID);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol3 = vt.DDRRef[pos1];
                        }
                    sVol = m_RefVol3;
                    break;

                case (int)SYSTEMINFOR.DRAM_VERF_CA2:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.DRAM_VERF_CA2) != "")
                        {
                            sVID = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                            if (sVID == 64) sVID = 0;
                            
                            pos1 = vt.DDRRefToSMBVal.IndexOf((int)sVID);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol4 = vt.DDRRef[pos1];
                        }
                    sVol = m_RefVol4;
                    break;

                case (int)SYSTEMINFOR.GT_VOLTAGE:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.GT_VOLTAGE) != "")
                        {
                            m_RefVol5 = getGTOffset();
                            pos1 = vt.DDRRef5.IndexOf((int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());

                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count())                            
                                m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    sVol = m_RefVol5;
                    break;


                case (int)SYSTEMINFOR.DRAM_VERF_DQ3:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.DRAM_VERF_DQ3) != "")
                        {
                            sVID = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                            if (sVID == 64) sVID = 0;
                            
                            
                            pos1 = vt.DDRRefToSMBVal.IndexOf((int)sVID);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol6 = vt.DDRRef[pos1];
                        }
                    sVol = m_RefVol6;
                    break;

                case (int)SYSTEMINFOR.CPU_CORE_VOLTAGE_OFFSET:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.CPU_CORE_VOLTAGE_OFFSET) != "")
                        {
                            m_VolOffset1 = getVolOffset(0);
                            pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                        }
                    sVol = m_VolOffset1;
                    break;

                case (int)SYSTEMINFOR.RING_VOLTAGE_OFFSET:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.RING_VOLTAGE_OFFSET) != "")
                        {
                            m_VolOffset2 = getVolOffset(2);
                            pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                        }
                    sVol = m_VolOffset2;
                    break;

                case (int)SYSTEMINFOR.GT_VOLTAGE_OFFSET:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.GT_VOLTAGE_OFFSET) != "")
                        {
                            m_VolOffset3 = getVolOffset(1);
                            pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                        }
                    sVol = m_VolOffset3;
                    break;

                case (int)SYSTEMINFOR.SA_VOLTAGE_OFFSET:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.SA_VOLTAGE_OFFSET) != "")
                        {
                            m_VolOffset4 = getVolOffset(3);
                            pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                        }
                    sVol = m_VolOffset4;
                    break;

                case (int)SYSTEMINFOR.IO_A_VOLTAGE_OFFSET:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.IO_A_VOLTAGE_OFFSET) != "")
                        {
                            m_VolOffset5 = getVolOffset(4);
                            pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                        }
                    sVol = m_VolOffset5;
                    break;

                case (int)SYSTEMINFOR.IO_D_VOLTAGE_OFFSET:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.IO_D_VOLTAGE_OFFSET) != "")
                        {
                            m_VolOffset6 = getVolOffset(5);
                            pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                        }
                    sVol = m_VolOffset6;
                    break;

                case (int)SYSTEMINFOR.CPU_VCC_VOLTAGE:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.CPU_VCC_VOLTAGE) != "")
                        {
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8b);
                        }
                    sVol = m_HWVol1 * 100;
                    break;

                case (int)SYSTEMINFOR.GPU_VCC_VOLTAGE:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.GPU_VCC_VOLTAGE) != "")
                        {
                            int iTick = 0;
                            // Retries until the reading is positive, with at most seven reads.
                            // After the seventh read iTick is 6 and the loop stops even if the
                            // value is still 0.
                            do
                            {
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8d) * 2.0f;
                                if (iTick > 5) break;
                                iTick++;
                            }
                            while (m_HWVol2 <= (float)0);
                        }
                    sVol = m_HWVol2 * 100;
                    break;


                case (int)SYSTEMINFOR.GT_1_VCC_VOLTAGE:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.GT_1_VCC_VOLTAGE) != "")
                        {
                            int iTick = 0;
                            do
                            {
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8c);
                                if (iTick > 5) break;
                                iTick++;
                            }
                            while (m_HWVol3 <= (float)0);
                        }
                    sVol = m_HWVol3 * 100;
                    break;

                case (int)SYSTEMINFOR.VTT_VOLTAGE:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.VTT_VOLTAGE) != "")
                        {
                            int iTick = 0;
                            do
                            {
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x85);
                                if (iTick > 5) break;
                                iTick++;
                            }
                            while (m_HWVol4 <= (float)0);
                        }
                    sVol = m_HWVol4 * 100;
                    break;

                case (int)SYSTEMINFOR.VCCIN_VOLTAGE_INPUT:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.VCCIN_VOLTAGE_INPUT) != "")
                        {
                            int iTick = 0;
                            do
                            {
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2.0f;
                                if (iTick > 5) break;
                                iTick++;
                            }
                            while (m_HWVol5 <= (float)0);
                        }
                    sVol = m_HWVol5 * 100;
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_12:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_12) != "")
                        {
                            int iTick = 0;
                            do
                            {
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8e);
                                if (iTick > 5) break;
                                iTick++;
                            }
                            while (m_HWVol6 <= (float)0);
                        }
                    sVol = m_HWVol6 * 100;
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_15:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_15) != "")
                        {
                            int iTick = 0;
                            do
                            {
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (iTick > 5) break;
                                iTick++;
                            }
                            while (m_HWVol7 <= (float)0);
                        }
                    sVol = m_HWVol7 * 100;
                    break;

                default:
                    pos1 = 0;
                    sVol = 0;
                    break;

            }
            // Table values and hardware-monitor readings are both scaled so that 100000 means 1 V.
            // A raw reading of 1200 (times 100 above) therefore returns 1.2.
            return sVol / 100000;
        }
        #endregion

        #region getVolDefault
        public override double getVolDefault(int Vol)
        {
            double iPos = -1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RING_SET:
                    float rso = 0;
                    rso = getDefaultRingMutilper();
                    // A default ring ratio of 0 or 0x50 maps to position 0, the Auto entry.
                    if ((int)rso == 0 || (int)rso == 0x50)
                    {
                        iPos = 0;
                    }
                    else
                    {
                        iPos = vt.RingRatio.IndexOf((int)rso);
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:

                    int iCurrentRatio = 0, iLowRatio = 0;

                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref iCurrentRatio, ref iLowRatio);
                    iPos = vt.Multiplier.IndexOf(iCurrentRatio);
                    break;
                case (int)SYSTEMINFOR.CPU_GPU:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_GPU_VALUE) != "")
                    {
                        int iRatio = 0;
                        iRatio = Class_PELRAVELCommService.readMemory(0xfed15998);
                        iPos = Convert.ToDouble(vt.GPURatio.IndexOf(iRatio));
                    }
                    break;

                case (int)SYSTEMINFOR.VCCIN_VOLTAGE:
                    long iVol1 = 180000;
                    // Vol1 has no Auto entry, so this finds 180000 at position 600. For tables
                    // that start with -1, the Auto position 0 is chosen.
                    if (vt.Vol1[0] < 0) iVol1 = -1;
                    iPos = vt.Vol1.IndexOf(iVol1);

                    break;
                case (int)SYSTEMINFOR.CPU_CORE_VOLTAGE:
                    long iVol2 = 120000;
                    if (vt.Vol2[0] < 0) iVol2 = -1;
                    iPos = vt.Vol2.IndexOf(iVol2);
                    break;

                case (int)SYSTEMINFOR.RING_VOLTAGE:
                    long iVol3 = 120000;
                    if (vt.Vol3[0] < 0) iVol3 = -1;
                    iPos = vt.Vol3.IndexOf(iVol3);

                    break;

                case (int)SYSTEMINFOR.PCH_1P05_VOLTAGE:
                    // The default is the position of SMBus code 0 in each table.
                    iPos = vt.Vol4ToSMBVal.IndexOf(0x00);
                    break;

                case (int)SYSTEMINFOR.PCH_1P5_VOLTAGE:
                    iPos = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;

                case (int)SYSTEMINFOR.DRAM_VOLTAGE:
                    iPos = vt.Vol6ToSMBVal.IndexOf(0x00);
                    break;

                case (int)SYSTEMINFOR.DRAM_VERF_DQ:
                case (int)SYSTEMINFOR.DRAM_VERF_CA:
                case (int)SYSTEMINFOR.DRAM_VERF_DQ2:
                case (int)SYSTEMINFOR.DRAM_VERF_CA2:
                case (int)SYSTEMINFOR.DRAM_VERF_DQ3:
                    iPos = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;

                case (int)SYSTEMINFOR.GT_VOLTAGE:
                    long iRefVol4 = 100000;
                    if (vt.DDRRef5[0] < 0) iRefVol4 = -1;
                    iPos = vt.DDRRef5.IndexOf(iRefVol4);
                    break;
                   
                case (int)SYSTEMINFOR.CPU_CORE_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.RING_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.GT_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.SA_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.IO_A_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.IO_D_VOLTAGE_OFFSET:
                    // Every offset item uses VolOffset2 here. Offset 0 is at position 0.
                    iPos = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return iPos;
        }
        #endregion

        #region isWarningLevel
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool value = false;

            switch (Vtype)
            {
                case (int)SYSTEMINFOR.DMI_PEG:
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper ||
                        vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        value = true;
                    break;

                case (int)SYSTEMINFOR.VCCIN_VOLTAGE:
                    // Thresholds use the same 1e-5 V units, so 230000 is 2.30 V. The comparison is
                    // >=, so a value exactly at the limit warns.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        value = true;
                    break;

                case (int)SYSTEMINFOR.CPU_CORE_VOLTAGE:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        value = true;
                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        value = true;
                    break;
                case (int)SYSTEMINFOR.PCH_1P05_VOLTAGE:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        value = true;
                    break;
                case (int)SYSTEMINFOR.PCH_1P5_VOLTAGE:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        value = true;
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        value = true;
                    break;
                case (int)SYSTEMINFOR.DRAM_VERF_DQ:
                case (int)SYSTEMINFOR.DRAM_VERF_CA:
                case (int)SYSTEMINFOR.DRAM_VERF_DQ2:
                case (int)SYSTEMINFOR.DRAM_VERF_CA2:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        value = true;
                    break;
                case (int)SYSTEMINFOR.GT_VOLTAGE:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        value = true;
                    break;

                case (int)SYSTEMINFOR.DRAM_VERF_DQ3:
                    value = false;
                    break;
                case (int)SYSTEMINFOR.CPU_CORE_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.RING_VOLTAGE_OFFSET:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        value = true;
                    break;
                case (int)SYSTEMINFOR.GT_VOLTAGE_OFFSET:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        value = true;
                    break;
                case (int)SYSTEMINFOR.SA_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.IO_A_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.IO_D_VOLTAGE_OFFSET:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        value = true;
                    break;
            }
            return value;

        }
        #endregion

        #region getWarningLevel
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.DMI_PEG:
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ?
                               vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ?
                               vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count() - 1;
                    break;

                case (int)SYSTEMINFOR.VCCIN_VOLTAGE:
                    int index = -1;

                    // maxIndex is the entry nearest the upper threshold. When nothing matches, the
                    // fallback is 0 for voltage tables but the last index for offset tables.
                    index = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();

                    if (vt.Vol1.IndexOf(index) > -1)
                        maxIndex = vt.Vol1.IndexOf(index);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.CPU_CORE_VOLTAGE:
                    index = -1;

                    index = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();

                    if (vt.Vol2.IndexOf(index) > -1)
                        maxIndex = vt.Vol2.IndexOf(index);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE:
                    index = -1;

                    index = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();

                    if (vt.Vol3.IndexOf(index) > -1)
                        maxIndex = vt.Vol3.IndexOf(index);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.PCH_1P05_VOLTAGE:
                    index = -1;

                    index = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();

                    if (vt.Vol4.IndexOf(index) > -1)
                        maxIndex = vt.Vol4.IndexOf(index);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.PCH_1P5_VOLTAGE:
                    index = -1;

                    index = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();

                    if (vt.Vol5.IndexOf(index) > -1)
                        maxIndex = vt.Vol5.IndexOf(index);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE:

                    index = -1;

                    index = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();

                    if (vt.Vol6.IndexOf(index) > -1)
                        maxIndex = vt.Vol6.IndexOf(index);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DRAM_VERF_DQ:
                case (int)SYSTEMINFOR.DRAM_VERF_CA:
                case (int)SYSTEMINFOR.DRAM_VERF_DQ2:
                case (int)SYSTEMINFOR.DRAM_VERF_CA2:
                    index = -1;

                    index = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();

                    if (vt.DDRRef.IndexOf(index) > -1)
                        maxIndex = vt.DDRRef.IndexOf(index);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.GT_VOLTAGE:
                    index = -1;
                    index = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();

                    if (vt.DDRRef5.IndexOf(index) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(index);
                    else
                        maxIndex = 0;
                    minIndex = 0;

                    break;

                case (int)SYSTEMINFOR.CPU_CORE_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.RING_VOLTAGE_OFFSET:
                    index = -1;

                    index = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                    if (vt.VolOffset1.IndexOf(index) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(index);
                    else
                        maxIndex = vt.VolOffset1.Count() - 1;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.GT_VOLTAGE_OFFSET:
                    index = -1;

                    index = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    if (vt.VolOffset3.IndexOf(index) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(index);
                    else
                        maxIndex = vt.VolOffset3.Count() - 1;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.SA_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.IO_A_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.IO_D_VOLTAGE_OFFSET:
                    index = -1;

                    index = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    if (vt.VolOffset4.IndexOf(index) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(index);
                    else
                        maxIndex = vt.VolOffset4.Count() - 1;
                    minIndex = 0;
                    break;
            }
        }
        #endregion

        #region GetVoltageDiscount
        /// <summary>
        /// Returns the absolute difference |a - b|. It works by squaring and taking the root, so
        /// the difference must fit in an int.
        /// </summary>
        int GetVoltageDiscount(long a, long b)
        {
            int c = (int)a - (int)b;
            double cc = Math.Pow(c, 2);
            // Math.Sqrt of the square gives the absolute value.
            double ccc = Math.Sqrt(cc);
            return (int)ccc;
        }
        #endregion

        #region getGPUSensorVolt
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8b) / 1000.0f;
            return m_GPUSensorVolt;
        }
        #endregion

        #region getCPUSensorVolt
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int iTick = 0;
                do
                {
                    m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8a) / 1000.0f;
                    if (iTick > 5) break;
                    iTick++;
                }
                while (m_CPUSensorVolt <= (float)0);
            }
            return m_CPUSensorVolt;

        }
        #endregion

        #region get33SensorVolt
        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int iTick = 0;
                do
                {
                    // The raw reading is in millivolts and is doubled for the 3.3 V rail. Example:
                    // 1650 becomes 3.3.
                    m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x83) / 1000.0f * 2;
                    if (iTick > 5) break;
                    iTick++;
                }
                while (m_33SensorVolt <= (float)0);
            }
            return m_33SensorVolt;
        }
        #endregion

        #region get5SensorVolt
        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int iTick = 0;
                do
                {
                    m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x81) / 1000.0f * 5;
                    if (iTick > 5) break;
                    iTick++;
                }
                while (m_5SensorVolt <= (float)0);
            }
            return m_5SensorVolt;
        }
        #endregion

        #region get12SensorVolt
        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int iTick = 0;
                do
                {
                    // Scaled by 11. Example: a raw reading of 1100 gives 12.1 V.
                    m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x84) / 1000.0f * 11;
                    if (iTick > 5) break;
                    iTick++;
                }
                while (m_12SensorVolt <= (float)0);
            }
            return m_12SensorVolt;

        }
        #endregion

        #region buildVolTable1
        void buildVolTable1()
        {
            // Builds 1841 entries, 120000..304000 in steps of 100 (1.20 V to 3.04 V), with SMBus
            // value equal to the index. Position 600 is 180000, the default that getVolDefault
            // looks up.
            for (int i = 0; i <= 1840; i++)
            {
                vt.Vol1ToSMBVal.Add(i);
                vt.Vol1.Add(120000 + Math.Abs(i * 184000L / 1840));
            }
        }
        #endregion
        #region buildVolTable2
        void buildVolTable2()
        {
            long smsMaxVal = 1300;
            long voltMax = 210000;

            // Position 0 is Auto (-1 in both lists), so every real voltage sits one index later.
            // Entries run 80000..210000 in steps of 100; for example, position 401 is 120000.
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);
            for (int i = 0; i <= smsMaxVal; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(80000 + Math.Abs(i * (voltMax - 80000) / smsMaxVal));
            }
        }

        #endregion

        #region buildVolTable3
        void buildVolTable3()
        {
            long smsMaxVal = 1300;
            long voltMax = 210000;
            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);
            for (int i = 0; i <= smsMaxVal; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(80000 + Math.Abs(i * (voltMax - 80000) / smsMaxVal));
            }
        }

        #endregion

        #region buildVolTable4
        void buildVolTable4()
        {
            int smsMaxVal = 163;
            // SMBus codes 163 down to 129 give 70000..104000 in 1000 steps. Codes 0..75 then give
            // 105000..180000. Code 0 (105000) is the default position, and a read-back of 128 is
            // treated as code 0.
            for (int i = smsMaxVal; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add((byte)i);
                vt.Vol4.Add(70000 + Math.Abs((i - smsMaxVal) * 34000L / (129 - smsMaxVal)));
            }

            for (int i = 0; i <= 75; i++)
            {
                vt.Vol4ToSMBVal.Add((byte)i);
                vt.Vol4.Add(105000 + Math.Abs(i * (180000 - 105000) / 75));
            }
        }
        #endregion

        #region buildVolTable5
        void buildVolTable5()
        {
            int smsMaxVal = 198;
            // Codes 198 down to 129 give 80000..149000. Codes 0..80 give 150000..230000. Code 0 is
            // 150000.
            for (int i = smsMaxVal; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(80000 + Math.Abs((i - smsMaxVal) * 69000L / (129 - smsMaxVal)));
            }

            for (int i = 0; i <= 80; i++)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(150000 + Math.Abs(i * (230000 - 150000) / 80));
            }
        }
        #endregion

        #region buildVolTable6
        void buildVolTable6()
        {
            int smsMaxVal = 254;
            // Codes 254 down to 129 give 24000..149000 in 1000 steps. Codes 0..127 give
            // 150000..277000. Code 0 is 150000.
            for (int i = smsMaxVal; i >= 129; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(24000 + Math.Abs((i - smsMaxVal) * 125000L / (129 - smsMaxVal)));
            }

            for (int i = 0; i <= 127; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(150000 + Math.Abs(i * 127000 / 127));
            }
        }
        #endregion

        #region buildVolOffsetTable1
        void buildVolOffsetTable1()
        {
            // 0x3DE is 990, so the table holds offsets 0..495000 (0 to 4.95 V) in steps of 500.
            for (int i = 0; i <= 0x03DE; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(((long)i * 500));
            }
        }
        #endregion

        #region buildVolOffsetTable2
        void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 0x03DE; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add((long)i * 500);
            }
        }
        #endregion

        #region buildVolOffsetTable3
        void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 0x03DE; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 500);
            }
        }
        #endregion

        #region buildVolOffsetTable4
        void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 0x03DE; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 500);
            }
        }
        #endregion

        #region buildVolOffsetTable5
        void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 0x03DE; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 500);
            }
        }
        #endregion

        #region buildVolOffsetTable6
        void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 0x03DE; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 500);
            }
        }
        #endregion

        #region buildTable
        void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.CPU_GPU:
                    if (vt.GPURatio.Count() == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.CPU_OVERRIDE:
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;

                case (int)SYSTEMINFOR.RING_SET:
                    if (vt.RingRatio.Count() == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;

                case (int)SYSTEMINFOR.CPU_RATIO:
                    if (vt.Multiplier.Count() == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;

                case (int)SYSTEMINFOR.DMI_PEG:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;

                case (int)SYSTEMINFOR.VCCIN_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.VCCIN_VOLTAGE) != "")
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
                case (int)SYSTEMINFOR.PCH_1P05_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.PCH_1P05_VOLTAGE) != "")
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.PCH_1P5_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.PCH_1P5_VOLTAGE) != "")
                        buildVolTable5();
                    break;

                case (int)SYSTEMINFOR.DRAM_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE) != "")
                        buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.DRAM_VERF_DQ:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VERF_DQ) != "")
                        buildRefVolTable();
                    break;

                case (int)SYSTEMINFOR.GT_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.GT_VOLTAGE) != "")
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.CPU_CORE_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_CORE_VOLTAGE_OFFSET) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.RING_VOLTAGE_OFFSET) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.GT_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.GT_VOLTAGE_OFFSET) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.SA_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.SA_VOLTAGE_OFFSET) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.IO_A_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.IO_A_VOLTAGE_OFFSET) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.IO_D_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.IO_D_VOLTAGE_OFFSET) != "")
                        buildVolOffsetTable6();
                    break;

                case (int)SYSTEMINFOR.CPU_PHASE:
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                case (int)SYSTEMINFOR.CPU_PHASE1:
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;

                case (int)SYSTEMINFOR.FAN_THRESHOLD:
                    string str;
                    for (int i = 1; i <= 50; i++)
                    {
                        str = (i * 100) + " rpm";
                        csFanThreshold.Add(str);
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_FAN:
                case (int)SYSTEMINFOR.CPU_FAN2:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }
        #endregion

        #region buildRefVolTable
        void buildRefVolTable()
        {
            int smsMaxVal = 63;
            // Codes 63 down to 0 give 43500..75000 in 500 steps. Codes 65..80 give 77500..115000
            // in 2500 steps. Code 64 is not in the table, and a read-back of 64 is treated as code
            // 0 (75000 at index 63).
            for (int i = 63; i >= 0; i--)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(43500 + Math.Abs((i - smsMaxVal) * 31500 / (0 - smsMaxVal)));
            }

            smsMaxVal = 65;
            for (int i = 65; i <= 80; i++)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(77500 + Math.Abs((i - smsMaxVal) * 37500 / (15)));
            }           
            
        }
        #endregion

        #region buildRefVolTable5
        void buildRefVolTable5()
        {
            long smsMaxVal = 1300;
            long voltMax = 210000;
            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);
            for (int i = 0; i <= smsMaxVal; i++)
            {
                vt.DDRRef5ToSMBVal.Add(i);
                vt.DDRRef5.Add(80000 + Math.Abs(i * (voltMax - 80000) / smsMaxVal));
            }


        }
        #endregion

        #region getIndexFromMBTable
        public override int getIndexFromMBTable(int Type, byte result)
        {
            return 0;
        }
        #endregion

        #region getFanControl
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            // Waits in 50 ms steps while setFanControl or setFanTempControl is writing the Super
            // I/O. This keeps the two sequences from interleaving.
            while (bsetFanControl) { System.Threading.Thread.CurrentThread.Join(50); }
            int pos = 0;
            switch (Fan)
            {
                case ((int)SYSTEMINFOR.CPU_FAN):
                    pos = Class_PELRAVELSuperIOService.hw_getnFanControl(0x03, ref CPUFanSpeed);
                    break;
                case ((int)SYSTEMINFOR.CPU_FAN2):
                    pos = Class_PELRAVELSuperIOService.hw_getnFanControl(0x01, ref CPUFanSpeed);
                    break;
                case ((int)SYSTEMINFOR.SYSTEM_FAN1):
                    pos = Class_PELRAVELSuperIOService.hw_getnFanControl(0x01, ref CPUFanSpeed);
                    break;
                case ((int)SYSTEMINFOR.SYSTEM_FAN2):
                    pos = Class_PELRAVELSuperIOService.hw_getnFanControl(0x15, ref CPUFanSpeed);
                    break;
                case ((int)SYSTEMINFOR.SYSTEM_FAN3):
                    pos = Class_PELRAVELSuperIOService.hw_getnFanControl(0x11, ref CPUFanSpeed);
                    break;
                case ((int)SYSTEMINFOR.SYSTEM_FAN4):
                    pos = Class_PELRAVELSuperIOService.hw_getnFanControl(0x01, ref CPUFanSpeed);
                    break;
            }

            return pos;
        }
        #endregion

        #region getDefaultFanControl
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int pos = 0;
            switch (Fan)
            {
                case ((int)SYSTEMINFOR.CPU_FAN):
                    // DefaultValue is filled by hw_getnDefaultValue in the constructor and must
                    // hold at least 0x32 entries for these indexes.
                    pos = DefaultValue[0x2e];
                    break;
                case ((int)SYSTEMINFOR.CPU_FAN2):
                    pos = DefaultValue[0x2d];
                    break;
                case ((int)SYSTEMINFOR.SYSTEM_FAN1):
                    pos = DefaultValue[0x2d];
                    break;
                case ((int)SYSTEMINFOR.SYSTEM_FAN2):
                    pos = DefaultValue[0x31];
                    break;
                case ((int)SYSTEMINFOR.SYSTEM_FAN3):
                    pos = DefaultValue[0x2f];
                    break;
                case ((int)SYSTEMINFOR.SYSTEM_FAN4):
                    pos = DefaultValue[0x2d];
                    break;
            }
            return pos;
        }
        #endregion

        #region setFanControl
        public override void setFanControl(int Fan, int pos)
        {
            // The flag makes readers wait or use cached values until the register sequence below
            // finishes. It is cleared only at the end, so an exception in between leaves it set.
            bsetFanControl = true;
            int iPercent=0, iValue=0;
            // Position to duty cycle: 0 gives 0xFF (100%), 1 gives 0xBF (75%), 2 gives 0x7F (50%),
            // 3 gives 0x3F (25%). Any other position gives 50%.
            switch (pos)
            {
                case 0:
                    iPercent = 100;
                    iValue = 0xff;
                    break;
                case 1:
                    iPercent = 75;
                    iValue = 0xbf;
                    break;
                case 2:
                    iPercent = 50;
                    iValue = 0x7f;
                    break;
                case 3:
                    iPercent = 25;
                    iValue = 0x3f;
                    break;
                default:
                    iPercent = 50;
                    iValue = 0x7f;
                    break;
            }

            switch (Fan)
            {
                case ((int)SYSTEMINFOR.CPU_FAN):
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x37, iValue);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x02
                                       , iPercent
                                       , iPercent
                                       , 0x20
                                       , 0x20
                                       , 0x20
                                       , 0x79);
                    break;
                case ((int)SYSTEMINFOR.CPU_FAN2):
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x37, iValue);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01
                                       , iPercent
                                       , iPercent
                                       , 0x20
                                       , 0x20
                                       , 0x20
                                       , 0x79);

                    break;
                case ((int)SYSTEMINFOR.SYSTEM_FAN1):
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x37, iValue);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01
                                       , iPercent
                                       , iPercent
                                       , 0x20
                                       , 0x20
                                       , 0x20
                                       , 0x77);

                    break;
                case ((int)SYSTEMINFOR.SYSTEM_FAN2):
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x37, iValue);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x09
                                       , iPercent
                                       , iPercent
                                       , 0x20
                                       , 0x20
                                       , 0x20
                                       , 0x77);

                    break;
                case ((int)SYSTEMINFOR.SYSTEM_FAN3):
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x37, iValue);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x03
                                       , iPercent
                                       , iPercent
                                       , 0x20
                                       , 0x20
                                       , 0x20
                                       , 0x77);

                    break;
                case ((int)SYSTEMINFOR.SYSTEM_FAN4):
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x37, iValue);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01
                                       , iPercent
                                       , iPercent
                                       , 0x20
                                       , 0x20
                                       , 0x20
                                       , 0x77);

                    break;
            }
            bsetFanControl = false;
        }
        #endregion

        #region FanControlPosToValue
        public override string FanControlPosToValue(int pos)
        {
            string iValue = "";
            // pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as
            // setFanControl and csFanCtl.
            int iPercent = 100 - pos * 25;
            iValue = string.Format("{0}", iPercent);
            iValue += " %";
            return iValue;
        }
        #endregion

        #region getFanTempControl
        public override void getFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            while (bsetFanControl) { System.Threading.Thread.CurrentThread.Join(50); }
            byte iValue = 0;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPU_FAN:
                    iValue = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x27);
                    // Converts a 0..255 duty byte to a rounded percentage. Example: 127 gives
                    // (498.0 + 5) / 10 = 50.
                    MinSpeed = (int)((iValue / 255.0f * 1000 + 5) / 10.0f);
                    iValue = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x2a);
                    MaxSpeed = (int)((iValue / 255.0f * 1000 + 5) / 10.0f);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x24);
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2:
                    iValue = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x27);
                    MinSpeed = (int)((iValue / 255.0f * 1000 + 5) / 10.0f);
                    iValue = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x2a);
                    MaxSpeed = (int)((iValue / 255.0f * 1000 + 5) / 10.0f);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN1:
                    iValue = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x27);
                    MinSpeed = (int)((iValue / 255.0f * 1000 + 5) / 10.0f);
                    iValue = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x2a);
                    MaxSpeed = (int)((iValue / 255.0f * 1000 + 5) / 10.0f);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN2:
                    iValue = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x27);
                    MinSpeed = (int)((iValue / 255.0f * 1000 + 5) / 10.0f);
                    iValue = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x2a);
                    MaxSpeed = (int)((iValue / 255.0f * 1000 + 5) / 10.0f);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x24);
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN3:
                    iValue = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x27);
                    MinSpeed = (int)((iValue / 255.0f * 1000 + 5) / 10.0f);
                    iValue = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x2a);
                    MaxSpeed = (int)((iValue / 255.0f * 1000 + 5) / 10.0f);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x24);
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN4:
                    iValue = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x27);
                    MinSpeed = (int)((iValue / 255.0f * 1000 + 5) / 10.0f);
                    iValue = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x2a);
                    MaxSpeed = (int)((iValue / 255.0f * 1000 + 5) / 10.0f);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
                    break;
            }
        }
        #endregion

        #region getAutoFan
        public override void getAutoFan(int FanControl, ref int MinSpeed, ref int MaxSpeed)
        {
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPU_FAN:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x02, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x01, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN1:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x01, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN2:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x09, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN3:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x03, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN4:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x01, ref MinSpeed, ref MaxSpeed);
                    break;
            }
        }
        #endregion
        #region getDefaultFanTempControl
        public override void getDefaultFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            byte iValue = 0;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPU_FAN:

                    iValue = (byte)DefaultValue[0x0A];
                    MinSpeed = (int)((iValue / 255.0f * 1000 + 5) / 10.0f);
                    iValue = (byte)DefaultValue[0x0D];
                    MaxSpeed = (int)((iValue / 255.0f * 1000 + 5) / 10.0f);

                    LowTemp = (byte)DefaultValue[0x0F];
                    HighTemp = (byte)DefaultValue[0x11];
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2:
                    iValue = (byte)DefaultValue[0x01];
                    MinSpeed = (int)((iValue / 255.0f * 1000 + 5) / 10.0f);
                    iValue = (byte)DefaultValue[0x04];
                    MaxSpeed = (int)((iValue / 255.0f * 1000 + 5) / 10.0f);
                    LowTemp = (byte)DefaultValue[0x06];
                    HighTemp = (byte)DefaultValue[0x08];
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN1:
                    iValue = (byte)DefaultValue[0x01];
                    MinSpeed = (int)((iValue / 255.0f * 1000 + 5) / 10.0f);
                    iValue = (byte)DefaultValue[0x04];
                    MaxSpeed = (int)((iValue / 255.0f * 1000 + 5) / 10.0f);
                    LowTemp = (byte)DefaultValue[0x06];
                    HighTemp = (byte)DefaultValue[0x08];
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN2:
                    iValue = (byte)DefaultValue[0x25];
                    MinSpeed = (int)((iValue / 255.0f * 1000 + 5) / 10.0f);
                    iValue = (byte)DefaultValue[0x28];
                    MaxSpeed = (int)((iValue / 255.0f * 1000 + 5) / 10.0f);
                    LowTemp = (byte)DefaultValue[0x2A];
                    HighTemp = (byte)DefaultValue[0x2C];
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN3:
                    iValue = (byte)DefaultValue[0x13];
                    MinSpeed = (int)((iValue / 255.0f * 1000 + 5) / 10.0f);
                    iValue = (byte)DefaultValue[0x16];
                    MaxSpeed = (int)((iValue / 255.0f * 1000 + 5) / 10.0f);
                    LowTemp = (byte)DefaultValue[0x18];
                    HighTemp = (byte)DefaultValue[0x1A];
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN4:
                    iValue = (byte)DefaultValue[0x01];
                    MinSpeed = (int)((iValue / 255.0f * 1000 + 5) / 10.0f);
                    iValue = (byte)DefaultValue[0x04];
                    MaxSpeed = (int)((iValue / 255.0f * 1000 + 5) / 10.0f);
                    LowTemp = (byte)DefaultValue[0x06];
                    HighTemp = (byte)DefaultValue[0x08];
                    break;
            }
        }
        #endregion

        #region setFanTempControl
        public override void setFanTempControl(int FanControl, int MinSpeed, int MaxSpeed, int LowTemp, int HighTemp, bool HW2 = false)
        {
            bsetFanControl = true;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPU_FAN:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x02
                                       , MinSpeed
                                       , MaxSpeed
                                       , LowTemp
                                       , LowTemp
                                       , HighTemp
                                       , 0x79);
                    // 0x35 is written, followed by a 150 ms wait before 0x36 is cleared. The
                    // SYSTEM_FAN4 case below writes these before the curve and without the wait.
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x36, 0x00);
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01
                                       , MinSpeed
                                       , MaxSpeed
                                       , LowTemp
                                       , LowTemp
                                       , HighTemp
                                       , 0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x36, 0x00);
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN1:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01
                                       , MinSpeed
                                       , MaxSpeed
                                       , LowTemp
                                       , LowTemp
                                       , HighTemp
                                       , 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x36, 0x00);
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN2:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x09
                                       , MinSpeed
                                       , MaxSpeed
                                       , LowTemp
                                       , LowTemp
                                       , HighTemp
                                       , 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x36, 0x00);
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN3:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x03
                                       , MinSpeed
                                       , MaxSpeed
                                       , LowTemp
                                       , LowTemp
                                       , HighTemp
                                       , 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x36, 0x00);
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN4:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x35, 0x65);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x36, 0x00);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01
                                       , MinSpeed
                                       , MaxSpeed
                                       , LowTemp
                                       , LowTemp
                                       , HighTemp
                                       , 0x77);
                    break;

            }
            bsetFanControl = false;
        }
        #endregion

        #region setAutoFan
        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setnAutoFan4();
        }

        #endregion

        #region setAutoFanEnd
        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd4();
        }
        #endregion

        #region GetFanMode
        public override bool GetFanMode(int Fan)
        {

            int iValue = 0, iValue1 = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPU_FAN:
                    iValue = Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x02);
                    iValue1 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x24);
                    // Reports false (not automatic) when the upper nibble of register 0x02 is zero
                    // or register 0x24 is below 0x28 (40).
                    if ((iValue & 0xf0) == 0x00 || iValue1 < 0x28) return false;
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2:
                    iValue = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x02);
                    iValue1 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
                    if ((iValue & 0xf0) == 0x00 || iValue1 < 0x28) return false;
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN1:
                    iValue = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x02);
                    iValue1 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
                    if ((iValue & 0xf0) == 0x00 || iValue1 < 0x28) return false;
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN2:
                    iValue = Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x02);
                    iValue1 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x24);
                    if ((iValue & 0xf0) == 0x00 || iValue1 < 0x28) return false;
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN3:
                    iValue = Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x02);
                    iValue1 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x24);
                    if ((iValue & 0xf0) == 0x00 || iValue1 < 0x28) return false;
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN4:
                    iValue = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x02);
                    iValue1 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
                    if ((iValue & 0xf0) == 0x00 || iValue1 < 0x28) return false;
                    break;
            }
            return true;
        }

        #endregion

        #region GetDefaultFanMode
        public override bool GetDefaultFanMode(int Fan)
        {
            int iValue = 0, iValue1 = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPU_FAN:
                    // The same test as GetFanMode, applied to the stored default bytes for each
                    // fan.
                    iValue = DefaultValue[0x09];
                    iValue1 = DefaultValue[0x11];
                    if ((iValue & 0xf0) == 0x00 || iValue1 < 0x28) return false;
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2:
                    iValue = DefaultValue[0x00];
                    iValue1 = DefaultValue[0x08];
                    if ((iValue & 0xf0) == 0x00 || iValue1 < 0x28) return false;
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN1:
                    iValue = DefaultValue[0x00];
                    iValue1 = DefaultValue[0x08];
                    if ((iValue & 0xf0) == 0x00 || iValue1 < 0x28) return false;
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN2:
                    iValue = DefaultValue[0x24];
                    iValue1 = DefaultValue[0x2C];
                    if ((iValue & 0xf0) == 0x00 || iValue1 < 0x28) return false;
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN3:
                    iValue = DefaultValue[0x12];
                    iValue1 = DefaultValue[0x1A];
                    if ((iValue & 0xf0) == 0x00 || iValue1 < 0x28) return false;
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN4:
                    iValue = DefaultValue[0x00];
                    iValue1 = DefaultValue[0x08];
                    if ((iValue & 0xf0) == 0x00 || iValue1 < 0x28) return false;
                    break;
            }
            return true;
        }
        #endregion

        #region getPowerCardValue
        public override double getPowerCardValue(int pw)
        {
            bool bHWAction = false;
            return 0;
        }
        #endregion

        #region getPowerCardVoltValue
        public override string getPowerCardVoltValue(int pw)
        {
            string iValue = "";

            double dValue = getPowerCardValue(pw);
            iValue = (dValue * 8).ToString("#0.0000");

            return iValue;
        }

        #endregion

        #region getPowerCardAmpValue
        public override string getPowerCardAmpValue()
        {
            double iValue = 0;
            double iValue1 = 0;
            double iValue2 = 0;
            double sValue = 0;
            iValue = getPowerCardValue((int)POWERCARD.V1);
            iValue1 = getPowerCardValue((int)POWERCARD.V2);
            iValue2 = getPowerCardValue((int)POWERCARD.V3);
            // Each rail converts the raw value * 8 with its own linear fit, before scaling by 3.3,
            // 5 or 12 V in the watt methods.
            iValue = (iValue * 8) / 54.214 + 1;
            iValue1 = (iValue1 * 8) / 52.56959;
            iValue2 = (iValue2 * 8 - 80.832) / 88.9467 + 1;
            sValue = iValue + iValue1 + iValue2;
            string sValue1 = string.Format("{0:00.00} A", sValue);
            return sValue1;
        }
        #endregion

        #region getPowerCardWattValue
        public override string getPowerCardWattValue()
        {
            double iValue = 0;
            double iValue1 = 0;
            double iValue2 = 0;
            double sValue = 0;
            iValue = getPowerCardValue((int)POWERCARD.V1);
            iValue1 = getPowerCardValue((int)POWERCARD.V2);
            iValue2 = getPowerCardValue((int)POWERCARD.V3);
            iValue = (iValue * 8) / 54.214 + 1;
            iValue1 = (iValue1 * 8) / 52.56959;
            iValue2 = (iValue2 * 8 - 80.832) / 88.9467 + 1;
            sValue = iValue * 3.3 + iValue1 * 5 + iValue2 * 12;
            string sValue1 = string.Format("{0:00.00} W", sValue);
            return sValue1;
        }
        #endregion

        #region getPowerCardWattValue
        public override string getPowerCardWattValue(int pw)
        {
            double iValue = 0;
            iValue = getPowerCardValue(pw);
            if (iValue > 0)
                switch (pw)
                {
                    case (int)POWERCARD.V1:
                        iValue = (iValue * 8) / 54.214 + 1;
                        iValue = iValue * 3.3;
                        break;
                    case (int)POWERCARD.V2:
                        iValue = (iValue * 8) / 52.56959;
                        iValue = iValue * 5;
                        break;
                    case (int)POWERCARD.V3:
                        iValue = (iValue * 8 - 80.832) / 88.9467 + 1;
                        iValue = iValue * 12;
                        break;
                }
            else
                iValue = 0;
            string sValue = string.Format("{0:00.00} W", iValue);
            return sValue;
        }
        #endregion

        #region getGPModeIndex
        public override int getGPMode()
        {
            return GPMode;
        }

        #endregion
        #region setGPMode
        public override void setGPMode(int _mode)
        {
            GPMode = _mode;
        }
        #endregion
        #region runGPMode
        public override void runGPMode()
        {
            switch (GPMode)
            {
                case 0:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE) != "")
                        setPhase((int)SYSTEMINFOR.CPU_PHASE, (int)Convert.ToDouble(SystemInfor((int)SYSTEMINFOR.CPU_PHASE_POINT2, (int)STATUS.STPHASEY)));

                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE1) != "")
                        setPhase((int)SYSTEMINFOR.CPU_PHASE1, 1);
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE2) != "")
                        setPhase((int)SYSTEMINFOR.CPU_PHASE2, 1);
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE3) != "")
                        setPhase((int)SYSTEMINFOR.CPU_PHASE3, 1);
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE4) != "")
                        setPhase((int)SYSTEMINFOR.CPU_PHASE4, 1);
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE5) != "")
                        setPhase((int)SYSTEMINFOR.CPU_PHASE5, 1);
                    // Mode 0 sets the CPU phase to the STPHASEY value of CPU_PHASE_POINT2 ("8")
                    // and the others to 1. Modes 1 and 2 set all phases to 0. Mode 2 also lowers
                    // VTT by one table step, and only when vtt is at least 1.
                    if(vttVol >= 0 && vtt>=0)
                    setVol(vttVol, vtt);
                    break;

                case 1:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE) != "")
                        setPhase((int)SYSTEMINFOR.CPU_PHASE, 0);

                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE1) != "")
                        setPhase((int)SYSTEMINFOR.CPU_PHASE1, 0);
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE2) != "")
                        setPhase((int)SYSTEMINFOR.CPU_PHASE2, 0);
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE3) != "")
                        setPhase((int)SYSTEMINFOR.CPU_PHASE3, 0);
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE4) != "")
                        setPhase((int)SYSTEMINFOR.CPU_PHASE4, 0);
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE5) != "")
                        setPhase((int)SYSTEMINFOR.CPU_PHASE5, 0);
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;

                case 2:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE) != "")
                        setPhase((int)SYSTEMINFOR.CPU_PHASE, 0);

                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE1) != "")
                        setPhase((int)SYSTEMINFOR.CPU_PHASE1, 0);
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE2) != "")
                        setPhase((int)SYSTEMINFOR.CPU_PHASE2, 0);
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE3) != "")
                        setPhase((int)SYSTEMINFOR.CPU_PHASE3, 0);
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE4) != "")
                        setPhase((int)SYSTEMINFOR.CPU_PHASE4, 0);
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE5) != "")
                        setPhase((int)SYSTEMINFOR.CPU_PHASE5, 0);
                    if (vttVol >= 0 && vtt >= 1)
                        setVol(vttVol, vtt - 1);
                    break;
            }
        }
        #endregion
        #region getPowerSaving
        public override double getPowerSaving(bool bHWAction = false)
        {
            int iIlad = (int)getIout(bHWAction);
            if (iIlad > 100) iIlad = 90;
            double iEfficiency = getEfficiency(bHWAction);
            // Integer division: t = 1 gives 2, t = 2 gives 1, and t >= 3 gives 0. So the
            // substitute for a negative efficiency is one of those three values.
            Random r = new Random();
            int t = r.Next(1, 10);
            if (iEfficiency < 0) iEfficiency = 2 / t;
            return iEfficiency;

        }
        #endregion
        #region getPowerSavingValue
        public override string getPowerSavingValue()
        {
            string iValue = "";
            iValue = string.Format("{0:00.0} %", getPowerSaving());
            return iValue;
        }
        #endregion


        #region setOCMode
        public override void setOCMode(int _mode)
        {
            OCMode = _mode;
        }
        #endregion
        #region getOCMode
        public override int getOCMode()
        {
            return OCMode;
        }
        #endregion
        #region checkOCGenie
        public override bool checkOCGenie(bool bHWAction = false)
        {
            bool value = false;
            if (bHWAction)
            {
                m_OCGenie = 0;
                value = (m_OCGenie == 1 ? false : true);
            }

            return value;
        }
        #endregion
        #region getPhaseLED



        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool value = false;
            switch (LED)
            {
                case (int)SYSTEMINFOR.CPU_PHASE_POINT1:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE_POINT1) != "")
                        {
                            m_Led1 = true;
                        }
                    value = !m_Led1;
                    break;
                case (int)SYSTEMINFOR.CPU_PHASE_POINT2:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE_POINT2) != "")
                        {
                            // The GPIO is enabled before its output latch is read. The LED state
                            // returned is the inverse of the latch.
                            Class_PELRAVELSuperIOService.hw_enableGPIO(0x05, 0x01);
                            m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(0x05, 0x01));
                        }
                    value = !m_Led2;
                    break;
                case (int)SYSTEMINFOR.CPU_PHASE_POINT3:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE_POINT3) != "")
                        {
                            m_Led3 = true;
                        }
                    value = !m_Led3;
                    break;

                case (int)SYSTEMINFOR.CPU_PHASE_POINT4:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE_POINT4) != "")
                        {
                            m_Led4 = true;
                        }
                    value = !m_Led4;
                    break;
                case (int)SYSTEMINFOR.CPU_PHASE_POINT5:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE_POINT5) != "")
                        {
                            m_Led5 = true;
                        }
                    value = !m_Led5;
                    break;
                case (int)SYSTEMINFOR.CPU_PHASE_POINT6:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE_POINT6) != "")
                        {
                            m_Led6 = true;
                        }
                    value = !m_Led6;
                    break;

                case (int)SYSTEMINFOR.CPU_PHASE_POINT7:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE_POINT7) != "")
                        {
                            m_Led7 = true;
                        }
                    value = !m_Led7;
                    break;

            }
            return value;
        }
        #endregion

        #region setPhaseLED
        public override void setPhaseLED(int LED, bool ON)
        {
            switch (LED)
            {
                case (int)SYSTEMINFOR.CPU_PHASE_POINT1:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE_POINT1) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_PHASE_POINT2:
                    // On sets the GPIO output to 0, and off sets it to 1.
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE_POINT2) != "")
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x05, 0x01, ON ? 0x00 : 0x01, -1, -1, -1);
                    break;
                case (int)SYSTEMINFOR.CPU_PHASE_POINT3:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE_POINT3) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_PHASE_POINT4:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE_POINT4) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_PHASE_POINT5:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE_POINT5) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_PHASE_POINT6:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE_POINT6) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_PHASE_POINT7:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE_POINT7) != "")
                    {
                    }
                    break;
            }
        }
        #endregion

        #region getgetDrMOSTemp
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double iValue = 0;
            // A two-piece quadratic fit split at 128. Example: 64 gives -5.32 + 56.52 + 60.62 =
            // 111.
            if(MOSTemp < 128)
                iValue = ((-0.0013 * (MOSTemp * MOSTemp)) + (0.8832 * MOSTemp) + 60.623);
            else
                iValue = ((-0.0029 * (MOSTemp * MOSTemp)) - (0.1207 * MOSTemp) + 111.63);

            return (int)iValue;
        }

        #endregion

        #region getIin
        public override double getIin(bool bHWAction = false)
        {
            if (bHWAction)
            {

            }
            return Math.Max(m_Vin, 0);
        }
        #endregion
        #region getIout
        public override double getIout(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(m_Iout, 0);
        }
        #endregion
        #region getVin
        public override double getVin(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(m_Vin, 0);
        }
        #endregion
        #region getVout
        public override double getVout(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(m_Vout, 0);
        }

        #endregion
        #region getPin
        public override double getPin(bool bHWAction = false)
        {
            return getVin(bHWAction) * getIin(bHWAction);
        }
        #endregion
        #region getPout
        public override double getPout(bool bHWAction = false)
        {

            return getIout(bHWAction) * getVout(bHWAction);
        }
        #endregion
        #region getEfficiency
        public override double getEfficiency(bool bHWAction = false)
        {
            double d = 0;
            double pin = getPin(bHWAction);
            double pout = getPout(bHWAction);
            d = pout / pin * 100;
            // Results above 100 are reported as 90, and negative results as 0.
            if (d > 100) d = 90;
            return Math.Max(d, 0);
        }
        #endregion

        #region getPoutValue
        public override string getPoutValue()
        {
            string iValue = "";
            iValue = string.Format("{0:00.000} W", getPout());
            return iValue;
        }
        #endregion
        #region getEfficiencyValue
        public override string getEfficiencyValue()
        {
            string iValue = "";
            iValue = string.Format("{0:00.0} %", getEfficiency());
            return iValue;
        }
        #endregion

        #region checkCPUAutoPhase
        public override bool checkCPUAutoPhase()
        {
            // apsconfig is filled by buildPhaseConfig in the constructor and is passed unchanged
            // on every call.
            return uP1618.checkCPUAutoPhase(0x8a, apsconfig);
        }
        #endregion

        #region getPhase
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int iValue = 0;
            int iType = Phase;
            switch (iType)
            {
                case (int)SYSTEMINFOR.CPU_PHASE:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE) != "")
                            m_Phase1 = getPhase1();
                    iValue = m_Phase1;
                    sPhase = System.Convert.ToString(iValue & 0xf) + " phase";
                    break;
                case (int)SYSTEMINFOR.CPU_PHASE1:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE1) != "")
                            m_Phase2 = getPhase2();
                    iValue = m_Phase2;
                    // The value is shifted right by 4 to index the two-entry list. The values
                    // returned by getPhase2..6 (0 or 1) always land on index 0.
                    sPhase = csPhase2To6[iValue >> 4];
                    break;
                case (int)SYSTEMINFOR.CPU_PHASE2:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE2) != "")
                            m_Phase3 = getPhase3();
                    iValue = m_Phase3;
                    sPhase = csPhase2To6[iValue >> 4];
                    break;
                case (int)SYSTEMINFOR.CPU_PHASE3:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE3) != "")
                            m_Phase4 = getPhase4();
                    iValue = m_Phase4;
                    sPhase = csPhase2To6[iValue >> 4];
                    break;
                case (int)SYSTEMINFOR.CPU_PHASE4:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE4) != "")
                            m_Phase5 = getPhase5();
                    iValue = m_Phase5;
                    sPhase = csPhase2To6[iValue >> 4];
                    break;
                case (int)SYSTEMINFOR.CPU_PHASE5:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE5) != "")
                            m_Phase6 = getPhase6();
                    iValue = m_Phase6;
                    sPhase = csPhase2To6[iValue >> 4];
                    break;
                case (int)SYSTEMINFOR.CPU_PHASE_MAX:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.CPU_PHASE) == "CPU Phase Mode" ||
                             SystemInfor((int)SYSTEMINFOR.CPU_PHASE) == "CPU Phase"))
                    {
                        iType = iValue;
                        // iValue is still 0 here, so only the Auto branch can run.
                        switch (iType)
                        {
                            case 0x00: m_svid = 0x00; sPhase = "Auto"; break;
                            case 0x02: m_svid = 0x02; sPhase = "Disabled"; break;
                        }
                    }
                    iValue = m_svid;
                    break;
            }
            return iValue;
        }
        #endregion

        #region getPhase1
        int getPhase1()
        {
            // Bit 4 is set when auto phase is off. The low nibble is 2 plus the three CPUVR_ID
            // GPIO levels. getPhase shows only the low nibble.
            int PhaseOverrideMode = (checkCPUAutoPhase() == false ? (int)0x01 : (int)0x00) << 4;
            int Num = (int)0x02;
            int CPUVR_ID0 = Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 0x05);
            int CPUVR_ID1 = Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 0x06);
            int CPUVR_ID2 = Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 0x07);
            Num += CPUVR_ID0 + CPUVR_ID1 + CPUVR_ID2;
            return PhaseOverrideMode + Num;
        }
        #endregion
        #region getPhase2
        int getPhase2()
        {
            byte iValue = (byte)Class_PELRAVELCommService.readIOPort(0x50c);
            iValue = (byte)(iValue & 0x01);
            // Port 0x50C bit 0 set reads as 0, which indexes "Auto" in csPhase2To6. Bit 0 clear
            // reads as 1, which indexes "Disable".
            return (iValue == 1 ? 0x00 : 0x01);
        }
        #endregion
        #region getPhase3
        int getPhase3()
        {
            return 1;
        }
        #endregion
        #region getPhase4
        int getPhase4()
        {
            return 1;
        }
        #endregion
        #region getPhase5
        int getPhase5()
        {
            return 1;
        }
        #endregion
        #region getPhase6
        int getPhase6()
        {
            return 1;
        }
        #endregion

        #region setPhase
        public override void setPhase(int Phase, int PhaseNum)
        {
            switch (Phase)
            {
                case (int)SYSTEMINFOR.CPU_PHASE:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE) != "")
                        setPhase1(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.CPU_PHASE1:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE1) != "")
                        setPhase2(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.CPU_PHASE2:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE2) != "")
                        setPhase3(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.CPU_PHASE3:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE3) != "")
                        setPhase4(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.CPU_PHASE4:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE4) != "")
                        setPhase5(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.CPU_PHASE5:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE5) != "")
                        setPhase6(PhaseNum);
                    break;
            }
        }
        #endregion

        #region setPhase1
        void setPhase1(int PhaseNum)
        {
            uP1618.setPhase(0x8a, PhaseNum, apsconfig);

        }
        #endregion
        #region setPhase2
        void setPhase2(int PhaseNum)
        {
        }
        #endregion
        #region setPhase3
        void setPhase3(int PhaseNum)
        {
        }
        #endregion
        #region setPhase4
        void setPhase4(int PhaseNum)
        {
        }
        #endregion
        #region setPhase5
        void setPhase5(int PhaseNum)
        {
        }
        #endregion
        #region setPhase6
        void setPhase6(int PhaseNum)
        {
        }
        #endregion
        #region getCMOSFunc
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            byte iValue = 0;
            int pos;
            byte result;

            switch (FuncType)
            {
                case (int)PELRAVEL_FUNCTION.CMOS_CPU_CORE_OVERRIDE:
                    pos = 5;
                    // 114 is 0x72, the index port of the upper CMOS bank. Bit 5 of byte 236 holds
                    // this override.
                    result = Convert.ToByte(Class_PELRAVELCommService.readCMOS(114, 236));
                    BitArray readCMOSArray1 = new BitArray(new byte[] { result });
                    var rr1 = readCMOSArray1[pos] == true ? 1 : 0;
                    iValue = (byte)(readCMOSArray1[pos] == true ? 1 : 0);
                    break;
                case (int)PELRAVEL_FUNCTION.CMOS_CPU_GPU_OVERRIDE:
                    pos = 4;
                    result = Convert.ToByte(Class_PELRAVELCommService.readCMOS(114, 236));
                    BitArray readCMOSArray = new BitArray(new byte[] { result });
                    bool[] bitToBool = new bool[readCMOSArray.Count];
                    readCMOSArray.CopyTo(bitToBool, 0);
                    byte[] bitToBoolToInt = bitToBool.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    iValue = (byte)bitToBoolToInt[pos];
                    break;
                case (int)PELRAVEL_FUNCTION.CMOS_CPU_RATIO:
                    iValue = Convert.ToByte(Class_PELRAVELCommService.readCMOS(114, 237));
                    // The ratio is kept in bits 0..5. The write side sets bits 6 and 7, which are
                    // masked off here.
                    iValue = (byte)(iValue & 0x3F);
                    string ProcessorName1 = "";
                    string ProcessorName3 = "";
                    string ProcessorName2 = "";
                    Class_MSICPUService.getCPUInfo_Name(ref ProcessorName1, ref ProcessorName2, ref ProcessorName3);
                    // For this CPU name the reported ratio is raised to at least 0x1B (27).
                    if (ProcessorName2.ToUpper() == "2600K")
                        if (iValue <= 0x1b)
                            iValue = 0x1b;

                    break;
                case (int)PELRAVEL_FUNCTION.CMOS_PLL_OVERRIDE:
                    int shiftRatio = 6;
                    sFunc = vt.PLLOverride[0];
                    result = Convert.ToByte(Class_PELRAVELCommService.readCMOS(114, 216));
                    // Bits 6..7 hold the PLL override mode, which indexes Auto/Disabled/Enabled. A
                    // mode of 3 keeps the default "Auto" text.
                    iValue =(byte)(result >> shiftRatio);
                    if(iValue < vt.PLLOverride.Count())
                    sFunc = vt.PLLOverride[(int) iValue];
                    break;
                case (int)PELRAVEL_FUNCTION.CMOS_RING_CORE_OVERRIDE:
                    pos = 0x07;
                    int pos1 = 0x01;
                    result = Convert.ToByte(Class_PELRAVELCommService.readCMOS(114, 236));
                    BitArray readCMOSArray2 = new BitArray(new byte[] { result });
                    // sFunc carries bit 1 as "1" or "0", while the return value is bit 7.
                    bool temp = readCMOSArray2[pos1];
                    sFunc = temp == true ? "1" : "0";
                    iValue = (byte)(readCMOSArray2[pos] == true ? 1 : 0);
                    break;
            }
            return iValue;
        }
        #endregion
        #region setCMOSFunc
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            int pos4060;
            int pos;
            byte iValue = 0;
            byte result;
            switch (FuncType)
            {
                case (int)PELRAVEL_FUNCTION.CMOS_CPU_CORE_OVERRIDE:
                    // Bit 1 is used on P67 and bit 3 on other chipsets. Bit 2 is set with every
                    // write.
                    pos = (SystemInfor((int)SYSTEMINFOR.MAINBOARD_CHIPSET).ToUpper() == "P67" ? 0x01 : 0x03);
                    pos4060 = 0x02;
                    iValue = (byte)Class_PELRAVELCommService.readCMOS(114, 231);
                    BitArray readCMOSArray0 = new BitArray(new byte[] { iValue });
                    bool[] bitToBool0 = new bool[readCMOSArray0.Count];
                    readCMOSArray0.CopyTo(bitToBool0, 0);
                    // Each bit of the CMOS byte becomes one byte holding 0 or 1. Bit pos takes
                    // ValueToSet and bit pos4060 is set.
                    byte[] bitToBoolToInt0 = bitToBool0.Select(bit => (byte)(bit ? 0x01 : 0x00)).ToArray();
                    bitToBoolToInt0[pos] = ValueToSet;
                    bitToBoolToInt0[pos4060] = 0x01;
                    // On little-endian hosts the array is reversed before all eight bytes are
                    // packed back into the value written.
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(bitToBoolToInt0);
                    int resultRead = (int)bitToBoolToInt0.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                    Class_PELRAVELCommService.writeCMOS(114, 231, resultRead);
                    break;
                case (int)PELRAVEL_FUNCTION.CMOS_CPU_GPU_OVERRIDE:
                    pos = 0x04;
                    pos4060 = 0x05;
                    result = (byte)Class_PELRAVELCommService.readCMOS(114, 236);
                    BitArray readCMOSArray = new BitArray(new byte[] { result });
                    bool[] bitToBool = new bool[readCMOSArray.Count];
                    readCMOSArray.CopyTo(bitToBool, 0);
                    byte[] bitToBoolToInt = bitToBool.Select(bit => (byte)(bit ? 0x01 : 0x00)).ToArray();
                    bitToBoolToInt[pos] = ValueToSet;
                    bitToBoolToInt[pos4060] = 0x01;
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(bitToBoolToInt);
                    int resultRead1 = (int)bitToBoolToInt.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                    Class_PELRAVELCommService.writeCMOS(114, 236, resultRead1);
                    // A write to port 0xB2 raises a software SMI with command 0x86. It follows the
                    // CMOS writes so the handler sees the new byte.
                    Class_PELRAVELCommService.writeIOPort(0xb2, 0x86);
                    break;
                case (int)PELRAVEL_FUNCTION.CMOS_CPU_RATIO:
                    pos4060 = 0x07;
                    int iRatio = (int)System.Convert.ToDouble(ValueToSet);
                    // Bits 7 and 6 are set on top of the ratio. Example: 40 (0x28) is written as
                    // 0xE8.
                    iRatio = iRatio | 1 << pos4060;
                    int pos4061 = 0x06;
                    iRatio = iRatio | 1 << pos4061;

                    Class_PELRAVELCommService.writeCMOS(114, 237, iRatio);
                    Class_PELRAVELCommService.writeIOPort(0xb2, 0x86);
                    break;
                case (int)PELRAVEL_FUNCTION.CMOS_PLL_OVERRIDE:
                    int shiftRatio = 6;
                    int maskPLLOverride = 0x3F;
                    int bitPosition = 7;
                    iValue = (byte)Class_PELRAVELCommService.readCMOS(114, 216);
                    iValue = (byte)(iValue & maskPLLOverride);
                    int iValue1 = (int)Convert.ToDouble(ValueToSet);
                    // Keeps the low 6 bits, puts the mode at bit 6, and sets bit 0. Example: mode
                    // 2 over 0x04 gives 0x85.
                    iValue1 = (iValue1 << shiftRatio | iValue);
                    iValue1 = iValue1 | 1;
                    Class_PELRAVELCommService.writeCMOS(114, 216, iValue1);
                    break;
                case (int)PELRAVEL_FUNCTION.CMOS_PLL_OVERRIDE_MAX_RATIO:
                    pos4060 = 0x04;
                    result = (byte)Class_PELRAVELCommService.readCMOS(114, 236);
                    BitArray readCMOSArray2 = new BitArray(new byte[] { result });
                    readCMOSArray2[pos4060] = true;
                    int[] bitToInt = new int[1];
                    // BitArray.CopyTo into an int packs bit 0 into the lowest bit, so the write
                    // holds the edited byte.
                    readCMOSArray2.CopyTo(bitToInt, 0);
                    Class_PELRAVELCommService.writeCMOS(114, 236, bitToInt[0]);
                    Class_PELRAVELCommService.writeIOPort(0xb2, 0x86);
                    break;
                case (int)PELRAVEL_FUNCTION.CMOS_RING_CORE_OVERRIDE:
                    int pos4062 = 0;
                    int pos4063 = 0x01;
                    pos4060 = 0x02;
                    int pos4061Max = 0x04;
                    pos4061 = 0x05;
                    pos = 0x06;
                    result = (byte)Class_PELRAVELCommService.readCMOS(114, 236);
                    BitArray readCMOSArray1 = new BitArray(new byte[] { result });
                    // Bits 0 and 6 are cleared and bits 2 and 4 are set. Bits 1 and 5 follow
                    // ValueToSet.
                    readCMOSArray1[pos4062] = false;
                    readCMOSArray1[pos4063] = (ValueToSet > 0 ? true : false);
                    readCMOSArray1[pos4060] = true;
                    readCMOSArray1[pos4061Max] = true;
                    readCMOSArray1[pos4061] = (ValueToSet > 0 ? true : false);
                    readCMOSArray1[pos] = false;

                    int[] bitToInt0 = new int[1];
                    readCMOSArray1.CopyTo(bitToInt0, 0);
                    Class_PELRAVELCommService.writeCMOS(114, 236, bitToInt0[0]);

                    Class_PELRAVELCommService.writeIOPort(0xb2, 0x86);
                    break;
            }
        }
        #endregion

        #region setVol
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RING_SET:
                    if (SystemInfor((int)SYSTEMINFOR.RING_SET) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)SYSTEMINFOR.VCCIN_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.VCCIN_VOLTAGE) != "")
                        setSVIDVol((int)vt.Vol1[pos]);
                    break;

                case (int)SYSTEMINFOR.CPU_CORE_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_CORE_VOLTAGE) != "")
                        setVol1((int)vt.Vol2[pos]);
                    break;

                case (int)SYSTEMINFOR.RING_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.RING_VOLTAGE) != "")
                        setRingVol((int)vt.Vol3[pos]);
                    break;
                case (int)SYSTEMINFOR.PCH_1P05_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.PCH_1P05_VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT, (byte)vt.Vol4ToSMBVal[pos]);

                    break;

                case (int)SYSTEMINFOR.PCH_1P5_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.PCH_1P5_VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT, (byte)vt.Vol5ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DRAM_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (byte)vt.Vol6ToSMBVal[pos]);

                    break;
                case (int)SYSTEMINFOR.DRAM_VERF_DQ:
                    // The GPIO drive is enabled before any VREF write, even when the item is not
                    // shown.
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VERF_DQ) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, (byte)vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAM_VERF_CA:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VERF_CA) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, (byte)vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAM_VERF_DQ2:

                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VERF_DQ2) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, (byte)vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAM_VERF_CA2:

                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VERF_CA2) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, (byte)vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.GT_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.GT_VOLTAGE) != "")
                        setGTVol((int)vt.DDRRef5[pos]);

                    break;
                case (int)SYSTEMINFOR.DRAM_VERF_DQ3:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VERF_DQ3) != "")
                        Class_MSISMBService.ByteWrite(0xff, 0xff, (byte)vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.CPU_CORE_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_CORE_VOLTAGE_OFFSET) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.RING_VOLTAGE_OFFSET) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.GT_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.GT_VOLTAGE_OFFSET) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.SA_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.SA_VOLTAGE_OFFSET) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.IO_A_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.IO_A_VOLTAGE_OFFSET) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.IO_D_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.IO_D_VOLTAGE_OFFSET) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;

            }
        }
        #endregion

        #region setVol1
        void setVol1(int pos)
        {
            // Turns a table value in units of 1e-5 V into the mailbox code, which counts volts in
            // steps of 1/1024, rounded. Example: 120000 (1.2 V) gives 122880000 / 10000 = 12288,
            // then (12288 + 5) / 10 = 1229. A negative value is the Auto entry and sends 0.
            Class_MSICPUService.setMailBoxData(0x11, 0, (pos < 0) ? 0 : ((pos * 1024 / 10000) + 5) / 10, false);
        }
        #endregion

        #region setsetSVIDVol
        void setSVIDVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x13, 0, (Vol < 0) ? 0 : ((Vol * 1024 / 10000) + 5) / 10, false);
        }
        #endregion

        #region setRingVol
        void setRingVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 2, (Vol < 0) ? 0 : ((Vol * 1024 / 10000) + 5) / 10, false);
        }
        #endregion

        #region setGTVol
        void setGTVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0x01, (Vol < 0) ? 0 : ((Vol * 1024 / 10000) + 5) / 10, false);
        }
        #endregion

        #region setVolOffset
        void setVolOffset(int Vol, int Offset)
        {
            Class_MSICPUService.setMailBoxOffsetData(Vol, (Offset == 0) ? Offset : ((Offset * 1024 / 10000) + 5) / 10);
        }

        #endregion
        #region SystemInfor
        /// <summary>
        /// An empty string means the item is absent on this board. Many methods check for "" before
        /// touching hardware.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string iValue = "";
            byte CmosAre = 0;
            int iValue1;
            switch (info)
            {

                case ((int)SYSTEMINFOR.MAINBOARD_VENDOR):
                    iValue = "Intel";
                    break;
                case ((int)SYSTEMINFOR.MAINBOARD_CHIPSET):
                    iValue = ((sMB.IndexOf("B85") != -1) ? "B85" : "Z87");
                    break;
                case ((int)SYSTEMINFOR.CPU_VENDOR):
                    iValue = "Intel";
                    break;
                case ((int)SYSTEMINFOR.CPU_NAME):
                    iValue = ((sMB.IndexOf("B85") != -1) ? "B85":"Z87");
                    break;
                case ((int)SYSTEMINFOR.HW_MONITOR_VENDOR):
                    iValue = "Nuvoton";
                    break;
                case ((int)SYSTEMINFOR.HW_MONITOR_CHIPSET):
                    iValue = "NCT6779D";
                    break;


                case ((int)SYSTEMINFOR.CPU_OVERRIDE):
                    break;

                case ((int)SYSTEMINFOR.RING_SET):
                    // Ring ratio control is offered only when the last RingRatio entry is 0x50
                    // (80). RingRatio must be built first, or the index -1 throws.
                    iValue = (vt.RingRatio[vt.RingRatio.Count - 1] == 0x50 ? "Ring Ratio" : "");
                    break;

                case ((int)SYSTEMINFOR.CPU_RATIO):
                    iValue = "CPU Ratio";
                    break;

                case ((int)SYSTEMINFOR.CPU_GPU_VALUE):
                    iValue = "1";
                    break;
                case ((int)SYSTEMINFOR.CPU_RATIO_MAX):
                    iValue = "1";
                    break;
                case ((int)SYSTEMINFOR.CLOCK_GEN_FREQ):
                    iValue = "100";
                    break;
                case ((int)SYSTEMINFOR.CTRL_BASE_CLOCK):
                    iValue = (sMB.IndexOf("Z87") != -1 ? "Base Clock (MHz)" : "");
                    break;
                case ((int)SYSTEMINFOR.DMI_PEG_RATIO_MAX):
                    iValue = "1";
                    break;
                case ((int)SYSTEMINFOR.DRAM_REFERENCE_RATIO_MAX):
                    iValue = "1";
                    break;

                case ((int)SYSTEMINFOR.VCCIN_VOLTAGE):
                    iValue = "VCCIN Voltage";
                    break;

                case ((int)SYSTEMINFOR.CPU_CORE_VOLTAGE):
                    iValue = "CPU Core Voltage";
                    break;

                case ((int)SYSTEMINFOR.RING_VOLTAGE):
                    iValue = "Ring Voltage";
                    break;
                case ((int)SYSTEMINFOR.PCH_1P05_VOLTAGE):
                    iValue = "PCH 1.05 Voltage";
                    break;
                case ((int)SYSTEMINFOR.PCH_1P5_VOLTAGE):
                    iValue = "PCH 1.5 Voltage";
                    break;

                case ((int)SYSTEMINFOR.DRAM_VOLTAGE):
                    iValue = "DRAM Voltage";
                    break;
                case ((int)SYSTEMINFOR.DRAM_REFERENCE_RATIO):
                    iValue = "DDR VREF";
                    break;

                case ((int)SYSTEMINFOR.DRAM_VERF_DQ):
                    break;
                case ((int)SYSTEMINFOR.DRAM_VERF_CA):
                    break;
                case ((int)SYSTEMINFOR.DRAM_VERF_DQ2):
                    break;
                case ((int)SYSTEMINFOR.DRAM_VERF_CA2):
                    break;
                case ((int)SYSTEMINFOR.DRAM_VERF_DQ3):
                    break;
                case ((int)SYSTEMINFOR.GT_VOLTAGE):
                    iValue = "GT Voltage";
                    break;
                case ((int)SYSTEMINFOR.CPU_CORE_VOLTAGE_OFFSET):
                    iValue = "CPU Core Voltage Offset";
                    break;

                case ((int)SYSTEMINFOR.RING_VOLTAGE_OFFSET):
                    iValue = "Ring Voltage Offset";
                    break;

                case ((int)SYSTEMINFOR.GT_VOLTAGE_OFFSET):
                    iValue = "GT Voltage Offset";
                    break;

                case ((int)SYSTEMINFOR.SA_VOLTAGE_OFFSET):
                    iValue = "SA Voltage Offset";
                    break;

                case ((int)SYSTEMINFOR.IO_A_VOLTAGE_OFFSET):
                    iValue = "IO Analog Voltage Offset";
                    break;

                case ((int)SYSTEMINFOR.IO_D_VOLTAGE_OFFSET):
                    iValue = "IO Digital Voltage Offset";
                    break;

                case ((int)SYSTEMINFOR.CPU_VCC_VOLTAGE):
                    iValue = "GT Voltage";
                    break;
                case ((int)SYSTEMINFOR.GPU_VCC_VOLTAGE):
                    iValue = "DRAM Voltage";
                    break;
                case ((int)SYSTEMINFOR.GT_1_VCC_VOLTAGE):
                    iValue = "CPU IO Voltage";
                    break;
                case ((int)SYSTEMINFOR.VTT_VOLTAGE):
                    iValue = "CPU SA Voltage";
                    break;
                case ((int)SYSTEMINFOR.VCCIN_VOLTAGE_INPUT):
                    iValue = "VCCIN Voltage";
                    break;
                case ((int)SYSTEMINFOR.VOLTAGE_12):
                    iValue = "CPU Ring Voltage";
                    break;
                case ((int)SYSTEMINFOR.VOLTAGE_15):
                    iValue = "PCH 1.05 Voltage";
                    break;

                case ((int)SYSTEMINFOR.FAN_THRESHOLD):
                    break;

                case ((int)SYSTEMINFOR.CPU_FAN):
                    iValue = "CPU Fan";
                    break;

                case ((int)SYSTEMINFOR.CPU_FAN2):
                    break;

                case ((int)SYSTEMINFOR.SYSTEM_FAN1):
                    iValue = "System Fan 1";
                    break;

                case ((int)SYSTEMINFOR.SYSTEM_FAN2):
                    break;

                case ((int)SYSTEMINFOR.SYSTEM_FAN3):
                    break;

                case ((int)SYSTEMINFOR.SYSTEM_FAN4):
                    break;

                case ((int)SYSTEMINFOR.CPU_PHASE):
                    break;
                case ((int)SYSTEMINFOR.CPU_PHASE1):
                    break;
                case ((int)SYSTEMINFOR.CPU_PHASE2):
                    break;
                case ((int)SYSTEMINFOR.CPU_PHASE3):
                    break;
                case ((int)SYSTEMINFOR.CPU_PHASE4):
                    break;
                case ((int)SYSTEMINFOR.CPU_PHASE5):
                    break;

                case ((int)SYSTEMINFOR.CPU_PHASE_POINT1):
                    switch (index)
                    {
                        case (int)STATUS.CHECKINFORTYPEDEFAULT:
                            iValue = "image2\\LED\\AllD\\All_Default.bmp";
                            break;
                        case ((int)STATUS.CHECKINFORTYPE0):
                            iValue = "image2\\LED\\All\\All_Down.bmp";
                            break;
                        case ((int)STATUS.CHECKINFORTYPE1):
                            iValue = "image2\\LED\\All\\All_Over.bmp";
                            break;
                        case ((int)STATUS.CHECKINFORTYPE2):
                            iValue = "image2\\LED\\All\\All_Disable.bmp";
                            break;
                        case ((int)STATUS.STPHASE):
                            {
                                int pos = 0;
                                if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE) != "") pos++;
                                if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE1) != "") pos++;
                                if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE2) != "") pos++;
                                if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE3) != "") pos++;
                                if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE4) != "") pos++;
                                if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE5) != "") pos++;
                            }
                            break;
                    }
                    break;
                case ((int)SYSTEMINFOR.CPU_PHASE_POINT2):
                    switch (index)
                    {
                        default:
                            iValue = (SystemInfor((int)SYSTEMINFOR.CPU_PHASE) == "" ? "" : SystemInfor((int)SYSTEMINFOR.CPU_PHASE) + " LED");
                            break;
                        case ((int)STATUS.CHECKINFORTYPEDEFAULT):
                            if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE) != "")
                                iValue = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp";
                            break;
                        case ((int)STATUS.CHECKINFORTYPE0):
                            iValue = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Down.bmp";
                            break;
                        case ((int)STATUS.CHECKINFORTYPE1):
                            iValue = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Over.bmp";
                            break;
                        case ((int)STATUS.CHECKINFORTYPE2):
                            iValue = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Disable.bmp";
                            break;
                        case ((int)STATUS.STPHASEX):
                            iValue = "630";
                            break;
                        case ((int)STATUS.STPHASEX1):
                            iValue = "14";
                            break;
                        case ((int)STATUS.STPHASEY):
                            iValue = "8";
                            break;
                        case ((int)STATUS.STPHASEY1):
                            iValue = "557";
                            break;
                        case ((int)STATUS.STPHASEW):
                            iValue = "15";
                            break;
                    }
                    break;
                case ((int)SYSTEMINFOR.CPU_PHASE_POINT3):
                    switch (index)
                    {
                        default:
                            iValue = (SystemInfor((int)SYSTEMINFOR.CPU_PHASE1) == "" ? "" : SystemInfor((int)SYSTEMINFOR.CPU_PHASE1) + " LED");
                            break;
                        case ((int)STATUS.CHECKINFORTYPEDEFAULT):
                            if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE1) != "")
                                iValue = "image2\\LED\\drmos\\DrMOS LED_(default).bmp";
                            break;
                        case ((int)STATUS.CHECKINFORTYPE0):
                            iValue = "image2\\LED\\drmos\\DrMOS LED_(down).bmp";
                            break;
                        case ((int)STATUS.CHECKINFORTYPE1):
                            iValue = "image2\\LED\\drmos\\DrMOS LED_(over).bmp";
                            break;
                        case ((int)STATUS.CHECKINFORTYPE2):
                            iValue = "image2\\LED\\drmos\\DrMOS LED_(disable).bmp";
                            break;
                        case ((int)STATUS.STPHASEX):
                            iValue = "458";
                            break;
                        case ((int)STATUS.STPHASEX1):
                            iValue = "14";
                            break;
                        case ((int)STATUS.STPHASEY):
                            iValue = "1";
                            break;
                        case ((int)STATUS.STPHASEY1):
                            iValue = "537";
                            break;
                        case ((int)STATUS.STPHASEZ):
                            iValue = "1";
                            break;
                        case ((int)STATUS.STPHASEZ1):
                            iValue = "1";
                            break;
                        case ((int)STATUS.STPHASEW):
                            iValue = "15";
                            break;
                    }
                    break;

                case ((int)SYSTEMINFOR.PHASE_OFF1):
                    switch (index)
                    {
                        case ((int)STATUS.STPHASEX):
                            iValue = "686";
                            break;
                        case ((int)STATUS.STPHASEX1):
                            iValue = "48";
                            break;
                        default:
                            iValue = "1";
                            break;
                    }
                    break;
                case ((int)SYSTEMINFOR.PHASE_OFF2):
                    switch (index)
                    {
                        case ((int)STATUS.STPHASEX):
                            iValue = "430";
                            break;
                        case ((int)STATUS.STPHASEX1):
                            iValue = "68";
                            break;
                        default:
                            iValue = "image2\\LED\\N_CPU_Intel.bmp";
                            break;
                    }
                    break;
                case ((int)SYSTEMINFOR.PHASE_OFF3):
                    switch (index)
                    {
                        case ((int)STATUS.STPHASEX):
                            iValue = "589";
                            break;
                        case ((int)STATUS.STPHASEX1):
                            iValue = "36";
                            break;
                        default:
                            iValue = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case ((int)SYSTEMINFOR.PHASE_OFF4):
                    switch (index)
                    {
                        case ((int)STATUS.STPHASEX):
                            iValue = "630";
                            break;
                        case ((int)STATUS.STPHASEX1):
                            iValue = "36";
                            break;
                        default:
                            iValue = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case ((int)SYSTEMINFOR.PHASE_OFF5):
                    switch (index)
                    {
                        case ((int)STATUS.STPHASEX):
                            iValue = "686";
                            break;
                        case ((int)STATUS.STPHASEX1):
                            iValue = "93";
                            break;
                        default:
                            iValue = "1";
                            break;
                    }
                    break;
                case ((int)SYSTEMINFOR.PHASE_OFF6):
                    iValue = "";
                    break;
                case ((int)SYSTEMINFOR.FAN_SHIFT1):
                    iValue = "";
                    break;

                case ((int)SYSTEMINFOR.REJECT_ACTION):
                    iValue = "1";
                    break;

                case ((int)SYSTEMINFOR.POWER_CARD_SETTING):
                    iValue = "";
                    break;

                case ((int)SYSTEMINFOR.SECOND_WATCHDOG_TIMER):
                    iValue = "";
                    break;

                case ((int)SYSTEMINFOR.CHANGE_VID):
                    iValue = "1";
                    break;


                case ((int)SYSTEMINFOR.POWER_CIRCUIT):
                    iValue = "1";
                    break;

                case ((int)SYSTEMINFOR.CPU_TEMPERATURE):
                    iValue = "CPU";
                    break;

                case ((int)SYSTEMINFOR.SYSTEM_TEMPERATURE):
                    iValue = "System";
                    break;
                case ((int)SYSTEMINFOR.NB_TEMPERATURE):
                    iValue = "";
                    break;
                case ((int)SYSTEMINFOR.LAN_VENDOR):
                    iValue = "Killer";
                    break;
                case ((int)SYSTEMINFOR.XMP1):
                    iValue = "1";
                    break;
                case ((int)SYSTEMINFOR.CPU_ALTERNATE):
                    CmosAre = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // Bit 7 of the BIOS flag byte enables this item.
                    iValue = ((CmosAre >> 7) == 1 ? "1" : "");
                    break;
                case ((int)SYSTEMINFOR.LOW_VOL):
                    CmosAre = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    CmosAre = (byte)(CmosAre & 0x40);
                    // Bit 6 of the flag byte enables low-voltage mode.
                    iValue = ((CmosAre >> 6) == 1 ? "1" : "");
                    break;
                default:
                    iValue = "";
                    break;
            }
            return iValue;
        }
        #endregion


        public override string GetBIOS(string ItemName, ref bool HasItem)
        {
            return Class_MSIBIOSDataService.GetBIOS(ref slTemp, ItemName, ref HasItem);
        }

        public override string GetBIOSB(string ItemName, string strbefore, ref bool HasItem)
        {
            return Class_MSIBIOSDataService.GetBIOSB(ref slTemp, ItemName, strbefore, ref HasItem);
        }
        public override string GetBIOSC(ref System.Collections.Generic.List<string> timing, string ItemName, string Title, ref bool HasItem, string number = "", string Question = "")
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
        public enum PELRAVEL_TIMING
        {
            DRAM_REFERENCE_RATION = 27300000
        }
        public enum PELRAVEL_FUNCTION
        {
            CMOS_CPU_CORE_OVERRIDE = 27200000,
            CMOS_CPU_GPU_OVERRIDE,
            CMOS_CPU_RATIO,
            CMOS_PLL_OVERRIDE,
            CMOS_RING_CORE_OVERRIDE,
            CMOS_PLL_OVERRIDE_MAX_RATIO
        }
        public enum STATUS
        {
            STPHASEY = 27100000,
            CHECKINFORTYPEDEFAULT,
            CHECKINFORTYPE0,
            CHECKINFORTYPE1,
            CHECKINFORTYPE2,
            STPHASE,
            STPHASEX,
            STPHASEX1,
            STPHASEY1,
            STPHASEW,
            STPHASEZ,
            STPHASEZ1
        }
    }
}
