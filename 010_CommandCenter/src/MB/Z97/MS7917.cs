using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CommandCenter.Class;


namespace CommandCenter.MB.Z97
{
    /// <summary>
    /// 內部的 value 是 Index 對照，因為在 Win 與 Bios都沒有去取得實際值所以直接使用了 Index，但會無法判別實際值
    /// </summary>
    class MS7917 : CommandCenter.MB.Mainboard
    {
        #region DEFINE_CONST

        /// <summary>
        /// Voltage limits are in 1/100000 V, the same unit as the vt tables. For example,
        /// Vol1_Upper 230000 is 2.3 V. The FSB limits are in MHz.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            FSB_Upper = 103,//BCLK 即時監控漲到103就會調降
            FSB_Lower = 97,

            Vol1_Upper = 0000 + 230000,
            Vol1_Lower = 0000 + 0,

            Vol2_Upper = 0000 + 130000,
            Vol2_Lower = 0000 + 000000,

            Vol3_Upper = 0000 + 120000,
            Vol3_Lower = 0000 + 000000,

            Vol4_Upper = 0000 + 130000,
            Vol4_Lower = 0000 + 000000,

            Vol5_Upper = 0000 + 180000,
            Vol5_Lower = 0000 + 000000,

            Vol6_Upper = 0000 + 180000,
            Vol6_Lower = 0000 + 000000,

            RefVol_Upper = 0000 + 80000,
            RefVol_Lower = 0000 + 000000,

            RefVol5_Upper = 0000 + 120000,
            RefVol5_Lower = 0000 + 000000,

            RefVol6_Upper = 0000 + 200000,
            RefVol6_Lower = 0000 + 000000,

            RefVol7_Upper = 0000 + 110000,
            RefVol7_Lower = 0000 + 000000,

            VolOffset1_Upper = 0000 + 5000,
            VolOffset1_Lower = 0000 + 0,

            VolOffset2_Upper = 0000 + 5000,
            VolOffset2_Lower = 0000 + 0,

            VolOffset3_Upper = 0000 + 10000,
            VolOffset3_Lower = 0000 + 0,

            VolOffset4_Upper = 0000 + 20000,
            VolOffset4_Lower = 0000 + 0,

            VolOffset5_Upper = 0000 + 20000,
            VolOffset5_Lower = 0000 + 0,

            VolOffset6_Upper = 0000 + 20000,
            VolOffset6_Lower = 0000 + 0
        }

        /// <summary>
        /// Members follow on from 17, so DRMOS10 is 26.
        /// </summary>
        private enum DRMOSTEMP
        {
            DRMOS1 = 17,
            DRMOS2,
            DRMOS3,
            DRMOS4,
            DRMOS5,
            DRMOS6,
            DRMOS7,
            DRMOS8,
            DRMOS9,
            DRMOS10
        }
        private enum POWERCARD
        {
            V1 = 32,
            V2,
            V3
        }

        /// <summary>
        /// getVol and setVol use these slave and port pairs as literal numbers.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,

            VOL1_SLV = (int)0xFF,
            VOL1_PORT = (int)0xFF,

            VOL2_SLV = (int)0xFF,
            VOL2_PORT = (int)0xFF,

            VOL3_SLV = (int)0xFF,
            VOL3_PORT = (int)0xFF,

            VOL4_SLV = 0x20,
            VOL4_PORT = 1,

            VOL5_SLV = 0x20,
            VOL5_PORT = 2,

            VOL6_SLV = 0x26,
            VOL6_PORT = 1,

            REFVOL1_SLV = 0x26,
            REFVOL1_PORT = 2,

            REFVOL2_SLV = 0x26,
            REFVOL2_PORT = 3,

            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 1,

            REFVOL4_SLV = 0x28,
            REFVOL4_PORT = 2,

            REFVOL5_SLV = (int)0xFF,
            REFVOL5_PORT = (int)0xFF,


            REFVOL6_SLV = 0x20,
            REFVOL6_PORT = 1,


            REFVOL7_SLV = 0x20,
            REFVOL7_PORT = 2,


            CPU_PHASE = 0x008A,
            POWER_METER = 0x00B4,

            POWERGEN = 0x00,

            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A
        }

        private Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        private Class_MSISMBService Class_MSISMBService = null;
        private Class_PELRAVELClockService Class_PELRAVELClockService = null;
        private Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        private Class_MSICPUService Class_MSICPUService = null;
        private Class_MSIWMIService Cass_MSIWMIService = null;
        private Class_MSIDDRService Class_MSIDDRService = null; //Add for Z97

        private CommandCenter.DDR.Timing.DDRTIMING ddrtiming = null;
        private CommandCenter.CPU.CPU CPU = null;
        private CommandCenter.UPI.uP1618 uP1618 = null;


        private float m_CPUSensorVolt = 0.0f;
        private float m_33SensorVolt = 0.0f;
        private float m_5SensorVolt = 0.0f;
        private float m_12SensorVolt = 0.0f;
        float m_GPUSensorVolt = 0.0f;
        private float m_GTMutilper = 0;
        private float m_RingMutilper = 0;
        private float m_CPUMutilper = 0.0f;


        private const int VOLTAGE = 0;
        private const int OVERVOTAGE = 20000;
        /// <summary>
        /// Table voltages are integers in 1/100000 V. Dividing by VOLT_UNIT gives volts for
        /// display, so 120000 is shown as "1.2000".
        /// </summary>
        private const int VOLT_UNIT = 100000;
        /// <summary>
        /// Gain that getPowerCardVoltValue and the power card formulas multiply raw readings by.
        /// </summary>
        private const int VOLT_STEP = 8;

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
        long m_RefVol7 = 0;

        long m_VolOffset1 = 0;
        long m_VolOffset2 = 0;
        long m_VolOffset3 = 0;
        long m_VolOffset4 = 0;
        long m_VolOffset5 = 0;
        long m_VolOffset6 = 0;

        float m_GPUFrequency = 0.0f;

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

        int m_CPUTemp =0 ;
        int m_SYSTemp = 0 ;
        int m_NBTemp = 0 ;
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

        bool m_Led1 = false;
        bool m_Led2 = false;
        bool m_Led3 = false;
        bool m_Led4 = false;
        bool m_Led5 = false;
        bool m_Led6 = false;
        bool m_Led7 = false;

        int m_svid = 0;

        #endregion

        int GPMode = 0;

        int OCMode = 0;

        int vtt = -1;
        int vttVol = -1;

        string bios = "";

        #region VALUE_CONTAINER
        //Phase data list
        List<string> csFanThreshold = new List<string>();
        List<string> csFanCtl = new List<string>();
        List<string> csPhase1 = new List<string>();     //index 60
        List<string> csPhase2To6 = new List<string>(); //index from 61 to 65  
        List<string> csRatio = new List<string>();   
        List<Byte> apslimit = new List<byte>();
        List<Byte> apsconfig = new List<byte>();
        List<int> FanLimit = new List<int>();
        List<int> DefaultValue = new List<int>();
        List<int> TurboRatio = new List<int>();

        List<string> slTemp = new List<string>();
        #endregion

        #region MOTHERBOARD

        int MBID = 0;
        int MBVER = 0;

        string sMB = "";
        bool bsetFanControl = false;

        public MS7917(string _sMB)
        {
            sMB = _sMB;

            this.Class_PELRAVELCommService = new CommandCenter.Class.Class_PELRAVELCommService("INTEL", "Z97", 0, 0, 1, 0, 0, (int)DEVICE_SLAVE_ADDRESS.HW_MONITOR2, (int)DEVICE_SLAVE_ADDRESS.HW_MONITOR3, 4);
            this.Class_PELRAVELSuperIOService = new CommandCenter.Class.Class_PELRAVELSuperIOService();
            this.Class_MSISMBService = new CommandCenter.Class.Class_MSISMBService();
            this.Class_PELRAVELClockService = new CommandCenter.Class.Class_PELRAVELClockService("ICCPROXY_9", "");
            this.Class_MSICPUService = new CommandCenter.Class.Class_MSICPUService();
            this.Class_MSIBIOSDataService = new CommandCenter.Class.Class_MSIBIOSDataService();
            this.Class_MSIDDRService = new CommandCenter.Class.Class_MSIDDRService();
            this.CPU = new CommandCenter.CPU.Intel.HaswellCPU.HaswellCPU(this.Class_PELRAVELCommService, this.Class_MSICPUService);

            this.ddrtiming = new CommandCenter.DDR.Timing.DDRTIMING(this.Class_PELRAVELCommService, this.Class_MSISMBService,  this.Class_PELRAVELSuperIOService, this.Class_MSIBIOSDataService, SystemInfor((int)SYSTEMINFOR.CPU), 4,false);         
            this.uP1618 = new CommandCenter.UPI.uP1618(this.Class_MSISMBService, this.Class_PELRAVELSuperIOService);

            // Builds each table for SYSTEMINFOR values 0 to 60 in parallel, one buildTable call
            // per value. The tables must exist before the VTT scan below and before any getVol,
            // setVol or SystemInfor(RINGRATIO) call.
            int i = 0;
            var count = 61;
            Action<int> act = new Action<int>((int value) =>
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((SYSTEMINFOR)value).ToString()));
                buildTable(value);
            });
            Parallel.For(i, count, act);

            // Records the position and index of any voltage item between VCORE and DRAM whose
            // label contains "VTT". runGPMode restores it from vtt and vttVol. Both stay -1 when
            // no label matches, and runGPMode then skips the restore.
            i = (int)SYSTEMINFOR.VCORE;
            for (; i <= (int)SYSTEMINFOR.DRAM; i++)
            {//for loop
                if (SystemInfor(i).ToUpper().IndexOf("VTT") > -1)
                {
                    getVol(i, ref vtt, true);
                    vttVol = i;
                }

            }

            // DefaultValue is filled here. getDefaultFanControl, getDefaultFanTempControl2 and
            // GetDefaultFanMode index it at fixed positions (0 to 49) and need it to hold at least
            // 50 entries.
            buildPhaseLimit();
            buildPhaseConfig();
            Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref DefaultValue);


        }
        #endregion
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
        public override int getFanLimit(int fanid)
        {
            return FanLimit[fanid];
        }

        public override void setFanLimit(int fanid, int fanrpm)
        {
            FanLimit[fanid] = fanrpm;
        }

        #region DDR
        /// <summary>
        /// Timing 0x51 and 0 come from the DDR timing module. Every other timing comes from the
        /// board data service.
        /// </summary>
        public override void GetTimingRange(int Timing, ref List<string> csItem,ref List<byte> bDIMM)
        {
            switch (Timing)
            {
                case 0x51:  //TCL
                case 0:
                    this.ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
                    break;
                default:
                    //read value from mb data
                    this.Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
                    break;
            }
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

        public override ExtensionMethods.MyExtensions.DDRData GetDDRData(byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }
        #endregion


        /// <summary>
        /// The low nibble of the register is the DRAM ratio. Bit 4 selects the reference: 0 uses
        /// 133.33 per step, 1 uses 100. Example: ratio 12 with bit 4 = 0 at BCLK 100 gives
        /// (12*2*13333+5)*100/10000 = 3199. Ratio 8 with bit 4 = 1 gives 1600.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int iFreq = 0;
            iFreq = this.Class_PELRAVELCommService.readMemory(0xFED15E00);
            int iRatio = (iFreq >> 4) & 0x1; // 1 = 1:1
            iFreq &= 0xF;
            ratio = iFreq;
            if (iRatio == 0)
                iFreq = (int)Convert.ToDouble((iFreq * 2 * 13333 + 5) * blck / 10000d);
            else
                iFreq = (int)Convert.ToDouble(iFreq * 2 * 10000 * blck / 10000d);
            return iFreq;
        }

        /// <summary>
        /// Clock and multiplier are each truncated to int before multiplying. A 100.8 MHz clock
        /// therefore counts as 100.
        /// </summary>
        public override int getCPUCoreFreq()
        {
            int Freq = (int)getCPUClock() * (int)getCPUMutilper();
            return Freq;
        }

        #region FREQUENCY
        public override float getCPUMutilper(bool bHWAction = false)
        {

            if (bHWAction)
            {
                m_CPUMutilper = this.Class_MSICPUService.getCPUMutilper();
            }

            return m_CPUMutilper;
        }
		
        public override float getRingsetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_RingMutilper = this.Class_MSICPUService.GetRingsetMutilper();
            }
            return m_RingMutilper;
        }

        public override float getRingMutilper(bool bHWAction = false)
        {

            if (bHWAction)
            {
                m_RingMutilper = this.Class_MSICPUService.getRingMutilper();
            }

            return m_RingMutilper;
        }

        public override float getGTSetMutilper(bool bHWAction = false)
        {

            if (bHWAction)
            {
                UInt32 Rlow = 0;                
                // Writes command 0x80000110 to MSR 0x150 and reads the reply from the same MSR.
                // The GT ratio is the low byte of the high dword that readMSR returns.
                this.Class_PELRAVELCommService.writeMSR(0x150, 0x0, 0x80000110);
                UInt32 Rhigh = Class_PELRAVELCommService.readMSR(0x150, ref Rlow);
                m_GTMutilper = Rhigh & 0xFF;
            }

            return m_GTMutilper;
        }

        public override float getDefaultCPUMutilper()
        {
            float value = 0.0f;
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref value);
            return value;
        }

        public override float getDefaultRingMutilper()
        {
            float value = 0.0f;
            Class_MSICPUService.GetDefaultValue("GetRingsetMutilper", ref value);
            return value;
        }

        public override float getCPUsetMutilper(bool bHWAction = false)
        {

            if (bHWAction)
            {
                m_CPUMutilper = this.Class_MSICPUService.GetCPUsetMutilper();
            }

            return m_CPUMutilper;
        }

        public override float getDMailboxCPUMutilper()
        {
            float value = 0.0f;
            Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref value);
            return value;
        }

        /// <summary>
        /// Appends one default ratio limit per core to value without clearing it first.
        /// </summary>
        public override void getDCPUlimit(ref List<float> value)
        {
            float tmp = 0.0f;

            int coreNo = 0;
            int threadNo = 0;

            this.getCPUCoreAndThreadNumber(ref coreNo, ref threadNo);

            for (int i = 0; i < coreNo; i++)
            {
                Class_MSICPUService.GetDefaultValue(string.Format("Core{0}Raiolimit", i + 1), ref tmp);
                value.Add(tmp);
            }
        }
        #endregion

        #region CPU
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            this.Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);

            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }

        public override List<int> getCoreTemperature()
        {
            return this.Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }

        public override UInt32 getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            int value = 0;
            // m_CoreNo must already be set by getCPUCoreAndThreadNumber, otherwise 0 cores are
            // passed.
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref value, ref TurboRatioLimit, bHWAction);
            return (uint)value;
        }

        public override void getDefaultCPUTurboRatio(ref System.Collections.Generic.List<int> TurboRatioLimit)
        {
            Class_MSICPUService.getDefaultCPUTurboRatio(m_CoreNo, ref TurboRatioLimit);
        }

        #endregion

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
            List<double> ratio = new List<double>();
            ratio = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);

            // When the clock service returns no ratios, or a negative first ratio, the ratios are
            // rebuilt from the turbo ratio limits. This needs TurboRatio to hold an entry for each
            // index it reads.
            if (ratio.Count == 0 || ratio[0]<0) //For bclk Command Line fail
            {
                ratio.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (iCoreNo > 0)
                    ratio.Add(TurboRatio[0]);
                if (iCoreNo > 1)
                    ratio.Add(TurboRatio[1]);
                if (iCoreNo > 2)
                    ratio.Add(TurboRatio[2]);
                if (iCoreNo > 3)
                    ratio.Add(TurboRatio[3]);
                if (iCoreNo > 4)
                    ratio.Add(TurboRatio[4]);
                if (TurboRatio.Count > 5)
                    ratio.Add(TurboRatio[5]);
                if (iCoreNo > 6)
                    ratio.Add(TurboRatio[6]);
                if (iCoreNo > 7)
                    ratio.Add(TurboRatio[7]);
            }

            return ratio;
        }

        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> cf = new List<double>();
            cf = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);

            // Same fallback as GetCurrentCoreRatio. Each frequency is the turbo ratio × CPU clock.
            if (cf.Count > 0 && cf[0] >= 0) return cf;
            cf.Clear();
            TurboRatio.Clear();
            getCPUMaxTurboRatio_CoreRatioLimit(ref  TurboRatio, false, true);
            if (iCoreNo > 0 )
            cf.Add(TurboRatio[0] * getCPUClock(true));
            if (iCoreNo > 1)
                cf.Add(TurboRatio[1] * getCPUClock());
            if (iCoreNo > 2 )
                cf.Add(TurboRatio[2] * getCPUClock());
            if (iCoreNo > 3 )
                cf.Add(TurboRatio[3] * getCPUClock());
            if (iCoreNo > 4)
                cf.Add(TurboRatio[4] * getCPUClock());
            if (TurboRatio.Count > 5 )
                cf.Add(TurboRatio[5] * getCPUClock());
            if (iCoreNo > 6 )
                cf.Add(TurboRatio[6] * getCPUClock());
            if (iCoreNo > 7 )
                cf.Add(TurboRatio[7] * getCPUClock());

            return cf;
        }

        #region OVERCLOCK
        public override long checkOVSwitch()
        {
            return 0;
        }
        #endregion

        #region VOLTAGE

        public override long getVCoreVID()
        {
            return 0;
        }

        /// <summary>
        /// Reads mailbox 0x10 domain 0 and returns the value in 1/100000 V. Zero from the mailbox
        /// means Auto and returns -1. Any other code is clamped to 0x333..0x733, divided by 1024
        /// and rounded to 1 mV. Example: 0x4CD = 1229 gives 1.20020 V, then (12002.0+5)/10 = 1200
        /// mV, so 120000 is returned.
        /// </summary>
        public override long getVCoreOffset()
        {
            // This call return the mailbox value which don't include VID value
            long value = 0;
            Int32 vol = 0;
            Class_MSICPUService.getMailBoxData(0x10, 0, ref vol);
            if (Convert.ToBoolean(vol))
            {
                // Clamp before converting, so the result always lies between about 0.8 V (80000)
                // and 1.8 V (180000).
                value = vol < 0x333 ? 0x333 : vol > 0x733 ? 0x733 : vol;
                double dValue = Convert.ToDouble(value) / 1024;
                value = (int)(((dValue * 10000) + 5) / 10);
            }
            else
                value = -1;

           
            // Scale mV back to 1/100000 V so the result matches the vt tables. The -1 Auto marker
            // passes through unscaled.
            return (value >= 0) ? value * 100 : value;
        }

        public override long getSVIDMaxVol()
        {
            return getSVIDOffset();
        }

        /// <summary>
        /// Unlike the other mailbox readers, zero is not treated as Auto here. Any code below 0x4CD
        /// becomes 0x733. The upper clamp is 0xC28.
        /// </summary>
        public override long getSVIDOffset()
        {
            // This call return the mailbox value which don't include VID value
            long value = 0;
            Int32 vol = 0;
            Class_MSICPUService.getMailBoxData(0x12, 0, ref vol);

            // Example: 0x733 = 1843 gives 1.7998 V, then 1800 mV, so 180000 is returned. This is
            // the same value getVolDefault uses as the VCORE default. 0xC28 = 3112 gives 303900.
            value = vol < 0x4CD ? 0x733 : vol > 0xC28 ? 0xC28 : vol;
            
            double dValue = Convert.ToDouble(value) / 1024;
            value = (int)(((dValue * 10000) + 5) / 10);
            return value * 100;
        }

        public override long getRingOffset()
        {
            long value = 0;
            Int32 vol = 0;
            Class_MSICPUService.getMailBoxData(0x10, 2, ref vol);
            if (Convert.ToBoolean(vol))
            {
                value = vol < 0x333 ? 0x333 : vol > 0x733 ? 0x733 : vol;
                double dValue = Convert.ToDouble(value) / 1024;
                value = (int)(((dValue * 10000) + 5) / 10);
            }
            else
                value = -1;

           
            return (value >= 0) ? value * 100 : value;
        }

        public override long getGTOffset()
        {
            // This call return the mailbox value which don't include VID value
            long value = 0;
            Int32 vol = 0;
            Class_MSICPUService.getMailBoxData(0x10, 1, ref vol);
            if (Convert.ToBoolean(vol))
            {
                value = vol < 0x333 ? 0x333 : vol > 0x733 ? 0x733 : vol;
                double dValue = Convert.ToDouble(value) / 1024;
                value = (int)(((dValue * 10000) + 5) / 10);
            }
            else
                value = -1;

           
            return (value >= 0) ? value * 100 : value;
        }

        /// <summary>
        /// Returns the offset for mailbox domain Vol in 1/100000 V. Non-negative codes are rounded
        /// through 1/1024 V to mV. A negative code is not converted and is only multiplied by 100.
        /// </summary>
        public override long getVolOffset(int Vol)
        {
            // This call return the mailbox value which don't include VID value
            long value = 0;
            Int32 vol = 0;
            Class_MSICPUService.getMailBoxOffsetData(Vol, ref vol);

            value = vol;

            if (value >= 0)
            {
                double dValue = Convert.ToDouble(value) / 1024;
                value = (int)(((dValue * 10000) + 5) / 10);
            }

            return value * 100;
        }
        #endregion

        #region EPU
        public override long checkCPUOVSwitch()
        {
            return 0;
        }
        #endregion

        #region THERMAL

        /// <summary>
        /// CPU temperature: a register reading of 0 or 255 falls back to Tjmax minus
        /// getCPUCoreTemp. System temperature: a reading of 255 or more keeps the previous value.
        /// The DrMOS cases store fixed numbers.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int value = 0;
            var intTemp = Temp;
            switch (intTemp)
            {
            case (int)SYSTEMINFOR.CPUTMP:
                if (bHWAction)
                {
                    if (SystemInfor((int)SYSTEMINFOR.CPUTMP) != "")
                    {
                        m_CPUTemp = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0xF0);
                        if (m_CPUTemp == 0 || m_CPUTemp == 255)
                            m_CPUTemp = this.Class_MSICPUService.getCPUCoreTempTjmax() - this.Class_MSICPUService.getCPUCoreTemp();
                    }
                }
                value = m_CPUTemp;
                break;
            case (int)SYSTEMINFOR.SYSTMP:
                if (bHWAction)
                {
                    if (SystemInfor((int)SYSTEMINFOR.SYSTMP) != "")
                    {
                        int SystmpValue = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x90);
                        m_SYSTemp = SystmpValue < 255 ? SystmpValue : m_SYSTemp;
                    }
                }
                value = m_SYSTemp;
                break;
            case (int)SYSTEMINFOR.NBTTMP:
                value = 0;
                break;

            case (int)SYSTEMINFOR.CPUCORETEMP:
                value = this.Class_MSICPUService.getCPUCoreTemp();
                break;
            case (int)SYSTEMINFOR.CPUCORETJMAX:
                value = this.Class_MSICPUService.getCPUCoreTempTjmax();
                break;

            case (int)SYSTEMINFOR.DRMOS_TEMP1:
                if (bHWAction)
                {
                    if (SystemInfor(intTemp) != "")
                       m_MOSTemp1 = 20;  //temp remove for sst
                }
                value = m_MOSTemp1;
                break;
            case (int)SYSTEMINFOR.DRMOS_TEMP2:
                if (bHWAction)
                {
                    if (SystemInfor(intTemp) != "")
                       m_MOSTemp2 = 25;
                }
                value = m_MOSTemp2;
                break;
            case (int)SYSTEMINFOR.DRMOS_TEMP3:
                if (bHWAction)
                {
                    if (SystemInfor(intTemp) != "")
                       m_MOSTemp3 = 30;
                }
                value = m_MOSTemp3;
                break;
            case (int)SYSTEMINFOR.DRMOS_TEMP4:
                if (bHWAction)
                {
                    if (SystemInfor(intTemp) != "")
                       m_MOSTemp4 = 35;
                }
                value = m_MOSTemp4;
                break;
            case (int)SYSTEMINFOR.DRMOS_TEMP5:
                if (bHWAction)
                {
                    if (SystemInfor(intTemp) != "")
                       m_MOSTemp5 = 40;
                }
                value = m_MOSTemp5;
                break;
            case (int)SYSTEMINFOR.DRMOS_TEMP6:
                if (bHWAction)
                {
                    if (SystemInfor(intTemp) != "")
                       m_MOSTemp6 = 45;
                }
                value = m_MOSTemp6;
                break;
            case (int)SYSTEMINFOR.DRMOS_TEMP7:
                if (bHWAction)
                {
                    if (SystemInfor(intTemp) != "")
                       m_MOSTemp7 = 50;
                }
                value = m_MOSTemp7;
                break;
            case (int)SYSTEMINFOR.DRMOS_TEMP8:
                if (bHWAction)
                {
                    if (SystemInfor(intTemp) != "")
                       m_MOSTemp8 = 55;
                }
                value = m_MOSTemp8;
                break;
            case (int)SYSTEMINFOR.DRMOS_TEMP9:
                if (bHWAction)
                {
                    if (SystemInfor(intTemp) != "")
                       m_MOSTemp9 = 60;
                }
                value = m_MOSTemp9;
                break;
            case (int)SYSTEMINFOR.DRMOS_TEMP10:
                if (bHWAction)
                {
                    if (SystemInfor(intTemp) != "")
                       m_MOSTemp10 = 65;
                }
                value = m_MOSTemp10;
                break;
            }
            return value;
        }

        /// <summary>
        /// Fills csItem with display strings and returns the entry count only for vt-table items.
        /// The list-based items (PLL override, fan threshold, phases, fan control) fill csItem but
        /// return 0. A table value of -1 is shown as "Auto".
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int value = 0;
            int intVol = Vol;
            string sTemp ;
            switch (intVol)
            {
                case (int)SYSTEMINFOR.GPURATIO:
                    value = vt.GPURatio.Count();
                    for (int i = 0; i < value; i++)
                    {
                        sTemp = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, sTemp);
                    }                    
                    break;
                case (int)SYSTEMINFOR.PLLOVERRIDE:
                    for (int i = 0; i < vt.PLLOverride.Count(); i++)
                    {
                        csItem.Insert(i, vt.PLLOverride[i]);
                    }
                    break;
                case (int)SYSTEMINFOR.RINGRATIO:
                    value = vt.RingRatio.Count();
                    for (int i = 0; i < value; i++)
                    {
                        if (vt.RingRatio[i] == -1)
                            sTemp = "Auto";
                        else
                            sTemp = string.Format("{0:0.0}", vt.RingRatio[i]);
                        csItem.Insert(i, sTemp);
                    }
                    break;
                case (int)SYSTEMINFOR.RATIO:
                    value = vt.Multiplier.Count();
                    for (int i = 0; i < value; i++)
                    {
                        sTemp = string.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, sTemp);
                    }
                    break;
                case (int)SYSTEMINFOR.BCLK:
                    value = vt.FSB.Count();
                    for (int i = 0; i < value; i++)
                    {
                        sTemp = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, sTemp);
                    }
                    break;
                case (int)SYSTEMINFOR.VCORE:
                    value = vt.Vol1.Count();
                    for (int i = 0; i < value; i++)
                    {
                        if (vt.Vol1[i] == -1)
                            sTemp = string.Format("Auto", vt.Vol1[i] / (double)VOLT_UNIT);
                        else
                            sTemp = string.Format("{0:0.0000}", vt.Vol1[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sTemp);
                    }
                    break;
                case (int)SYSTEMINFOR.CPUCORE:
                    value = vt.Vol2.Count();
                    for (int i = 0; i < value; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            sTemp = string.Format("Auto", vt.Vol2[i] / (double)VOLT_UNIT);
                        else
                            sTemp = string.Format("{0:0.0000}", vt.Vol2[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sTemp);
                    }
                    break;
                case (int)SYSTEMINFOR.RINGCORE:
                    value = vt.Vol3.Count();
                    for (int i = 0; i < value; i++)
                    {
                        if (vt.Vol3[i] == -1)
                            sTemp = string.Format("Auto", vt.Vol3[i] / (double)VOLT_UNIT);
                        else
                            sTemp = string.Format("{0:0.0000}", vt.Vol3[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sTemp);
                    }
                    break;
                case (int)SYSTEMINFOR.PCH10:
                    value = vt.Vol4.Count();
                    for (int i = 0; i < value; i++)
                    {
                        sTemp = string.Format("{0:0.0000}", vt.Vol4[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sTemp);
                    }
                    break;
                case (int)SYSTEMINFOR.PCH15:
                    value = vt.Vol5.Count();
                    for (int i = 0; i < value; i++)
                    {
                        sTemp = string.Format("{0:0.0000}", vt.Vol5[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sTemp);
                    }
                    break;
                case (int)SYSTEMINFOR.DRAM:
                    value = vt.Vol6.Count();
                    for (int i = 0; i < value; i++)
                    {
                        sTemp = string.Format("{0:0.0000}", vt.Vol6[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sTemp);
                    }
                    break;
                case (int)SYSTEMINFOR.DDRREF:
                case (int)SYSTEMINFOR.DDRREF2:
                case (int)SYSTEMINFOR.DDRREF3:
                case (int)SYSTEMINFOR.DDRREF4:
                    value = vt.DDRRef.Count();
                    for (int i = 0; i < value; i++)
                    {
                        sTemp = string.Format("{0:0.0000}", vt.DDRRef[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sTemp);
                    }
                    break;
                case (int)SYSTEMINFOR.CPUDGT:
                    value = vt.DDRRef5.Count();
                    for (int i = 0; i < value; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            sTemp = string.Format("Auto", vt.DDRRef5[i] / (double)VOLT_UNIT);
                        else
                            sTemp = string.Format("{0:0.0000}", vt.DDRRef5[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sTemp);
                    }
                    break;
                case (int)SYSTEMINFOR.CPUDSA:
                    value = vt.DDRRef6.Count();
                    for (int i = 0; i < value; i++)
                    {
                        sTemp = string.Format("{0:0.0000}", vt.DDRRef6[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sTemp);
                    }
                    break;
                case (int)SYSTEMINFOR.CPUDIO:
                    value = vt.DDRRef7.Count();
                    for (int i = 0; i < value; i++)
                    {
                        sTemp = string.Format("{0:0.0000}", vt.DDRRef7[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sTemp);
                    }
                    break;
                case (int)SYSTEMINFOR.VCOREOFFSET:
                case (int)SYSTEMINFOR.SVIDOFFSET:
                case (int)SYSTEMINFOR.CPUDGTOFFSET:
                case (int)SYSTEMINFOR.CPUDSAOFFSET:
                case (int)SYSTEMINFOR.CPUDIOOFFSET:
                case (int)SYSTEMINFOR.CPUDIO2OFFSET:
                    value = vt.VolOffset1.Count();
                    for (int i = 0; i < value; i++)
                    {
                        sTemp = string.Format("{0:0.0000}", vt.VolOffset1[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sTemp);
                    }
                    break;
                case (int)SYSTEMINFOR.CPUFAN1_THLD:
                    for (int i = 0; i < csFanThreshold.Count(); i++)
                        csItem.Insert(i, csFanThreshold[i]);
                    break;
                case (int)SYSTEMINFOR.PHASE1:
                    for (int i = 0; i < csPhase1.Count(); i++)
                        csItem.Insert(i, csPhase1[i]);
                    break;
                case (int)SYSTEMINFOR.PHASE2:
                case (int)SYSTEMINFOR.PHASE3:
                case (int)SYSTEMINFOR.PHASE4:
                case (int)SYSTEMINFOR.PHASE5:
                case (int)SYSTEMINFOR.PHASE6:
                    for (int i = 0; i < csPhase2To6.Count(); i++)
                        csItem.Insert(i, csPhase2To6[i]);
                    break;
                case (int)SYSTEMINFOR.CPUFAN1_CTL:
                case (int)SYSTEMINFOR.CPUFAN2_CTL:
                case (int)SYSTEMINFOR.SYSFAN1_CTL:
                case (int)SYSTEMINFOR.SYSFAN2_CTL:
                case (int)SYSTEMINFOR.SYSFAN3_CTL:
                case (int)SYSTEMINFOR.SYSFAN4_CTL:
                    for (int i = 0; i < csFanCtl.Count(); i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
            }

            return value;
        }

        public override double getCPUClock(bool bHWAction = false)
        {
            double value = 0;
            value = this.Class_PELRAVELClockService.GetClockValue();


            return value;
        }
        
        public override bool setCPUClock(double fsb, string blck = "")
        {
            this.Class_PELRAVELClockService.SetClockValue(fsb);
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

        public override void setCoreCPUMutilper(List<float> ratio)
        {
            // Uses the core count cached by getCPUCoreAndThreadNumber.
            this.Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }

        public override void setCPUMutilperMailbox(float value)
        {
            UInt32 ratio = 0x0;
            UInt32 mr = 0x0;

            //readMSR         
            this.Class_PELRAVELCommService.writeMSR(0x150, 0x0, 0x80000010);
            // Reads the current value through MSR 0x150 command 0x80000010. It then writes it back
            // with the low byte cleared, using command 0x80000011. The value parameter is not
            // used.
            ratio = this.Class_PELRAVELCommService.readMSR(0x150, ref mr);

            ratio &= Convert.ToUInt32(0xFFFFFF00);
            this.Class_PELRAVELCommService.writeMSR(0x150, ratio, 0x80000011);
        }

        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            this.Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }

        /// <summary>
        /// While setFanControl or setFanTempControl2 is writing (bsetFanControl true), no read is
        /// done and the last cached speed is returned. Readings of 0x4444 or more are discarded and
        /// the previous value is kept.
        /// </summary>
        public override int getCPUFan(bool bHWAction = false)
        {
            int value = 0;
            if(bsetFanControl == false)
            {
                if (bHWAction)
                {
                    if (SystemInfor((int)SYSTEMINFOR.CPUFAN1) != "")
                    {
                        value = this.Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC2);
                        m_CPUFan = value < 0x4444 ? value : m_CPUFan;
                    }
                }
            }
            return m_CPUFan;
        }

        public override int getCPUFan2(bool bHWAction = false)
        {
            int value = 0;
            if (bsetFanControl == false)
            {
                if (bHWAction)
                {
                    if (SystemInfor((int)SYSTEMINFOR.CPUFAN2) != "")
                    {
                        value = this.Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
                        m_CPUFan2 = value < 0x4444 ? value : m_CPUFan2;
                    }
                }
            }
            return m_CPUFan2;
        }

        public override int getSYSFan1(bool bHWAction = false)
        {
            int value = 0;
            if (bsetFanControl == false)
            {
                if (bHWAction)
                {
                    if (SystemInfor((int)SYSTEMINFOR.SYSFAN1) != "")
                    {
                        value = this.Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC6);
                        m_SYSFan1 = value < 0x4444 ? value : m_SYSFan1;
                    }
                }
            }
            return m_SYSFan1;
        }

        public override int getSYSFan2(bool bHWAction = false)
        {
            int value = 0;
            if (bsetFanControl == false)
            {
                if (bHWAction)
                {
                    if (SystemInfor((int)SYSTEMINFOR.SYSFAN2) != "")
                    {
                        value = this.Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC4);
                        m_SYSFan2 = value < 0x4444 ? value : m_SYSFan2;
                    }
                }
            }
            return m_SYSFan2;
        }

        public override int getSYSFan3(bool bHWAction = false)
        {
            int value = 0;
            if (bsetFanControl == false)
            {
                if (bHWAction)
                {
                    if (SystemInfor((int)SYSTEMINFOR.SYSFAN3) != "")
                    {
                        value = this.Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC8);
                        m_SYSFan3 = value < 0x4444 ? value : m_SYSFan3;
                    }
                }
            }
            return m_SYSFan3;
        }

        /// <summary>
        /// Reads the same register (0xC0) as getCPUFan2 and does not check bsetFanControl. Readings
        /// above 0x4444 are reported as 0.
        /// </summary>
        public override int getSYSFan4(bool bHWAction = false)
        {
            if( bHWAction )
            {
                if (SystemInfor((int)SYSTEMINFOR.SYSFAN4) != "")
                    m_SYSFan4 = this.Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
            }
            return m_SYSFan4 > 0x4444 ? 0 : m_SYSFan4;
        }

        public override int getSYSFan5(bool bHWAction = false)
        {
            return ( m_SYSFan5 = 0);
        }

        #endregion

        #region VOLTAGE
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float value = 0, m_tempvalue;
            byte m_temp;
            pos1 = 0;
            var intVol = Vol;
            switch (intVol)
            {
            case (int)SYSTEMINFOR.GPUFREQUENCY:
                if (bHWAction)
                {
                    if (SystemInfor((int)SYSTEMINFOR.GPUFREQUENCY) != "")
                    {
                        int GPURatio = 0;
                        GPURatio = this.Class_PELRAVELCommService.readMemory(0xFED15949);
                        double coreRatio = (getCPUClock(true) == 0) ? 100 : getCPUClock();	//for bclk 99/66 core ratio shows 0
                        // GPU frequency = GPU ratio × BCLK / 2. Example: ratio 22 at 100 MHz gives
                        // 1100 MHz. A clock read of 0 is replaced by 100.
                        m_GPUFrequency = GPURatio * (float)((coreRatio) / 2.0f) * VOLT_UNIT;
                    }
                }
                value = m_GPUFrequency;
                break;
            case (int)SYSTEMINFOR.GPURATIO:
                if (bHWAction)
                {
                    if (SystemInfor((int)SYSTEMINFOR.GPUFREQUENCY) != "")
                    {
                        int GPURatio = 0;
                        GPURatio = this.Class_PELRAVELCommService.readMemory(0xFED15949);

                        // pos1 is -1 when the hardware ratio is not in vt.GPURatio.
                        pos1 = vt.GPURatio.IndexOf(GPURatio);
                    }
                }
                value = pos1;
                break;
            case (int)SYSTEMINFOR.RINGRATIO:
                if (bHWAction)
                {
                    if (SystemInfor((int)SYSTEMINFOR.RINGRATIO) != "")
                    {
                        float coreRatio = getRingsetMutilper(true);
                        // Ring ratios of 0 and 80 both map to the -1 Auto entry of vt.RingRatio.
                        float coreRatio2 = ((coreRatio == 0.0f) || (coreRatio == 80.0f)) ? -1 : coreRatio;  //add 80.0 fot haswell
                        pos1 = vt.RingRatio.IndexOf(coreRatio2);
                    }
                }
                value = pos1;
                break;
            case (int)SYSTEMINFOR.VCORE:
                if (bHWAction)
                {
                    if (SystemInfor((int)SYSTEMINFOR.VCORE) != "")
                    {
                        m_Vol1 = this.getSVIDOffset();
                        // Snap the mailbox voltage to the nearest Vol1 entry. pos1 is then its
                        // index and m_Vol1 becomes the exact table value. This needs a non-empty
                        // Vol1, otherwise First() throws.
                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                    }
                }
                value = m_Vol1;
                break;
            case (int)SYSTEMINFOR.CPUCORE:
                if (bHWAction)
                {
                    if (SystemInfor((int)SYSTEMINFOR.CPUCORE) != "")
                    {
                        m_Vol2 = (this.getVCoreVID() + this.getVCoreOffset());
                        // getVCoreVID returns 0, so this is the mailbox offset alone. When that
                        // offset is -1 (Auto), the nearest entry is the -1 Auto entry at index 0.
                        pos1 = vt.Vol2.IndexOf(vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count)
                            m_Vol2 = vt.Vol2[pos1];
                    }
                }
                value = m_Vol2;
                break;
            case (int)SYSTEMINFOR.RINGCORE:
                if (bHWAction)
                {
                    if (SystemInfor((int)SYSTEMINFOR.RINGCORE) != "")
                    {
                        m_Vol3 = this.getRingOffset();
                        pos1 = vt.Vol3.IndexOf(vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count)
                            m_Vol3 = vt.Vol3[pos1];
                    }
                }
                value = m_Vol3;
                break;
            case (int)SYSTEMINFOR.PCH10:
                if (bHWAction)
                {
                    if (SystemInfor((int)SYSTEMINFOR.PCH10) != "")
                    {
                        m_temp = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 1));
                        // A register reading of 0x40 is treated as code 0 before the table lookup.
                        // A code that is not in the table leaves pos1 at -1 and keeps the previous
                        // m_Vol4.
                        if (m_temp == 0x40) m_temp = 0x00;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(m_temp);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];                        
                    }
                }
                value = m_Vol4;
                break;
            case (int)SYSTEMINFOR.PCH15:
                if (bHWAction)
                {
                    if (SystemInfor((int)SYSTEMINFOR.PCH15) != "")
                    {
                        m_temp = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 2));
                        if (m_temp == 0x40) m_temp = 0x00;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(m_temp);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                }
                value = m_Vol5;
                break;
            case (int)SYSTEMINFOR.DRAM:
                if (bHWAction)
                {
                    if (SystemInfor((int)SYSTEMINFOR.DRAM) != "")
                    {
                        m_temp = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 1));
                        if (m_temp == 0x40) m_temp = 0x00;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(m_temp);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];                        
                    }
                }
                value = m_Vol6;
                break;
            case (int)SYSTEMINFOR.DDRREF:
                if (bHWAction)
                {
                    if (SystemInfor((int)SYSTEMINFOR.DDRREF) != "")
                    {
                        m_temp = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 2));
                        if (m_temp == 0x40) m_temp = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(m_temp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];                        
                    }
                }
                value = m_RefVol1;
                break;
            case (int)SYSTEMINFOR.DDRREF2:
                if (bHWAction)
                {
                    if (SystemInfor((int)SYSTEMINFOR.DDRREF2) != "")
                    {
                        m_temp = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 3));
                        if (m_temp == 0x40) m_temp = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(m_temp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol2 = vt.DDRRef[pos1];
                    }
                }
                value = m_RefVol2;
                break;
            case (int)SYSTEMINFOR.DDRREF3:
                if (bHWAction)
                {
                    if (SystemInfor((int)SYSTEMINFOR.DDRREF3) != "")
                    {
                        m_temp = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 1));
                        if (m_temp == 0x40) m_temp = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(m_temp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol3 = vt.DDRRef[pos1];
                    }
                }
                value = m_RefVol3;
                break;
            case (int)SYSTEMINFOR.DDRREF4:
                if (bHWAction)
                {
                    if (SystemInfor((int)SYSTEMINFOR.DDRREF4) != "")
                    {
                        m_temp = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 2));
                        if (m_temp == 0x40) m_temp = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(m_temp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol4 = vt.DDRRef[pos1];
                    }
                }
                value = m_RefVol4;
                break;
            case (int)SYSTEMINFOR.CPUDGT:
                if (bHWAction)
                {
                    if (SystemInfor((int)SYSTEMINFOR.CPUDGT) != "")
                    {
                        m_RefVol5 = this.getGTOffset();
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                }
                value = m_RefVol5;
                break;
            case (int)SYSTEMINFOR.CPUDSA:
                if (bHWAction)
                {
                    if (SystemInfor((int)SYSTEMINFOR.CPUDSA) != "")
                    {
                        // CPUDSA and CPUDIO read the same SMBus registers as PCH10 and PCH15 (0x20
                        // ports 1 and 2). Unlike those cases, 0x40 is not remapped here.
                        m_temp = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 1));
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(m_temp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                }
                value = m_RefVol6;
                break;
            case (int)SYSTEMINFOR.CPUDIO:
                if (bHWAction)
                {
                    if (SystemInfor((int)SYSTEMINFOR.CPUDIO) != "")
                    {
                        m_temp = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 2));
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(m_temp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                }
                value = m_RefVol7;
                break;
            case (int)SYSTEMINFOR.VCOREOFFSET:
                if (bHWAction)
                {
                    if (SystemInfor((int)SYSTEMINFOR.VCOREOFFSET) != "")
                    {
                        m_VolOffset1 = this.getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf(m_VolOffset1);
                    }
                }
                value = m_VolOffset1;
                break;
            case (int)SYSTEMINFOR.SVIDOFFSET:
                if (bHWAction)
                {
                    if (SystemInfor((int)SYSTEMINFOR.SVIDOFFSET) != "")
                    {
                        m_VolOffset2 = this.getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf(m_VolOffset2);
                    }
                }
                value = m_VolOffset2;
                break;
            case (int)SYSTEMINFOR.CPUDGTOFFSET:
                if (bHWAction)
                {
                    if (SystemInfor((int)SYSTEMINFOR.CPUDGTOFFSET) != "")
                    {
                        m_VolOffset3 = this.getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf(m_VolOffset3);
                    }
                }
                value = m_VolOffset3;
                break;
            case (int)SYSTEMINFOR.CPUDSAOFFSET:
                if (bHWAction)
                {
                    if (SystemInfor((int)SYSTEMINFOR.CPUDSAOFFSET) != "")
                    {
                        m_VolOffset4 = this.getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf(m_VolOffset4);
                    }
                }
                value = m_VolOffset4;
                break;
            case (int)SYSTEMINFOR.CPUDIOOFFSET:
                if (bHWAction)
                {
                    if (SystemInfor((int)SYSTEMINFOR.CPUDIOOFFSET) != "")
                    {
                        m_VolOffset5 = this.getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf(m_VolOffset5);
                    }
                }
                value = m_VolOffset5;
                break;
            case (int)SYSTEMINFOR.CPUDIO2OFFSET:
                if (bHWAction)
                {
                    if (SystemInfor((int)SYSTEMINFOR.CPUDIO2OFFSET) != "")
                    {
                        m_VolOffset6 = this.getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf(m_VolOffset6);
                    }
                }
                value = m_VolOffset6;
                break;
            case (int)SYSTEMINFOR.HW_VCORE:
                if (bHWAction)
                {
                    if (SystemInfor((int)SYSTEMINFOR.HW_VCORE) != "")
                        m_HWVol1 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                }
                // hw_GetnVolt is scaled by 100 and then divided by VOLT_UNIT at the end. A reading
                // of 1200 therefore returns 1.2.
                value = m_HWVol1 * 100;
                break;
            case (int)SYSTEMINFOR.HW_CPU33:
                if (bHWAction)
                {
                    if (SystemInfor((int)SYSTEMINFOR.HW_CPU33) != "")
                    {
                        int CallCount = 0;
                        // Retries while the reading is zero or negative, up to 7 reads in total.
                        // The last reading is kept even if it is still not positive. The factor 2
                        // doubles every raw reading.
                        do
                        {
                            m_HWVol2 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                            if (CallCount > 5) // 終止死迴圈
                                break;

                            CallCount++;
                        } while (m_HWVol2 <= 0);
                    }
                }
                value = m_HWVol2 * 100;
                break;
            case (int)SYSTEMINFOR.HW_CPU5:
                if (bHWAction)
                {
                    if (SystemInfor((int)SYSTEMINFOR.HW_CPU5) != "")
                    {
                        int CallCount = 0;
                        do
                        {
                            m_HWVol3 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                            if (CallCount > 5) // 終止死迴圈
                                break;

                            CallCount++;
                        } while (m_HWVol3 <= 0);
                    }
                }
                value = m_HWVol3 * 100;
                break;
            case (int)SYSTEMINFOR.HW_CPUGT:
                if (bHWAction)
                {
                    if (SystemInfor((int)SYSTEMINFOR.HW_CPUGT) != "")
                    {
                        int CallCount = 0;
                        do
                        {
                            m_HWVol4 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x85);
                            if (CallCount > 5) // 終止死迴圈
                                break;

                            CallCount++;
                        } while (m_HWVol4 <= 0);
                    }
                }
                value = m_HWVol4 * 100;
                break;
            case (int)SYSTEMINFOR.HW_CPUDRAM:
                if (bHWAction)
                {
                    if (SystemInfor((int)SYSTEMINFOR.HW_CPUDRAM) != "")
                    {
                        int CallCount = 0;
                        do
                        {
                            m_HWVol5 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                            if (CallCount > 5) // 終止死迴圈
                                break;

                            CallCount++;
                        } while (m_HWVol5 <= 0);
                    }
                }
                value = m_HWVol5 * 100;
                break;
            case (int)SYSTEMINFOR.HW_CPUIO:
                if (bHWAction)
                {
                    if (SystemInfor((int)SYSTEMINFOR.HW_CPUIO) != "")
                    {
                        int CallCount = 0;
                        do
                        {
                            m_HWVol6 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (CallCount > 5) // 終止死迴圈
                                break;

                            CallCount++;
                        } while (m_HWVol6 <= 0);
                    }
                }
                value = m_HWVol6 * 100;
                break;
            case (int)SYSTEMINFOR.HW_VCOREIO:
                if (bHWAction)
                {
                    if (SystemInfor((int)SYSTEMINFOR.HW_VCOREIO) != "")
                    {
                        int CallCount = 0;
                        do
                        {
                            m_HWVol7 = this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (CallCount > 5) // 終止死迴圈
                                break;

                            CallCount++;
                        } while (m_HWVol7 <= 0);
                    }
                }
                value = m_HWVol7 * 100;
                break;

            default:
                break;
            }

            // Every case stores its value in 1/100000 V, so dividing by VOLT_UNIT gives volts. The
            // GPU frequency is multiplied by VOLT_UNIT beforehand so that this division leaves
            // MHz. Ratio cases return a table index, which this division shrinks.
            return value / VOLT_UNIT;
        }
        /// <summary>
        /// Returns the table index of the default setting, or -1 when it is not found or the item
        /// is not handled. Mailbox voltages default to a fixed voltage (VCORE 1.8 V) unless the
        /// table starts with Auto. SMBus items default to the index of register code 0.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double value = -1;
            int intVol = Vol;
            switch (intVol)
            {
                case (int)SYSTEMINFOR.RINGRATIO:
                    float Ring_value = 0;
                    Ring_value = this.getDefaultRingMutilper();
                    // A ring default of 0 or 80 maps to index 0, which is the Auto entry.
                    if (((int)Ring_value == 0) || ((int)Ring_value == 80))
                        value = 0;
                    else
                        value = vt.RingRatio.IndexOf(((int)Ring_value));
                    break;
            case (int)SYSTEMINFOR.RATIO:
                int ratio = 0;
                int GearRatio = 0;
                this.Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref ratio, ref GearRatio);
                value = vt.Multiplier.IndexOf(ratio);
                break;
            case (int)SYSTEMINFOR.GPURATIO:
                if (SystemInfor((int)SYSTEMINFOR.GPUFREQUENCY) != "")
                {
                    int GPURatio = 0;
                    GPURatio = this.Class_PELRAVELCommService.readMemory(0xFED15998);
                    value = vt.GPURatio.IndexOf(GPURatio);
                }
                break;
            case (int)SYSTEMINFOR.VCORE:
                long volt1 = 180000;
                if (vt.Vol1[0] < 0)
                    volt1 = -1;
                value = vt.Vol1.IndexOf(volt1);
                break;
            case (int)SYSTEMINFOR.CPUCORE:
                long volt2 = 120000;
                if (vt.Vol2[0] < 0)
                    volt2 = -1;
                value = vt.Vol2.IndexOf(volt2);
                break;
            case (int)SYSTEMINFOR.RINGCORE:
                long volt3 = 120000;
                if (vt.Vol3[0] < 0)
                    volt3 = -1;
                    value = vt.Vol3.IndexOf(volt3);
                break;
            case (int)SYSTEMINFOR.PCH10:
                value = vt.Vol4ToSMBVal.IndexOf(0);
                break;
            case (int)SYSTEMINFOR.PCH15:
                value = vt.Vol5ToSMBVal.IndexOf(0);
                break;
            case (int)SYSTEMINFOR.DRAM:
                value = vt.Vol6ToSMBVal.IndexOf(0);
                break;
            case (int)SYSTEMINFOR.DDRREF:
            case (int)SYSTEMINFOR.DDRREF2:
            case (int)SYSTEMINFOR.DDRREF3:
            case (int)SYSTEMINFOR.DDRREF4:
                value = vt.DDRRefToSMBVal.IndexOf(0);
                break;
            case (int)SYSTEMINFOR.CPUDGT:
                long volt5 = 100000;
                if (vt.DDRRef5[0] < 0)
                    volt5 = -1;
                value = vt.DDRRef5.IndexOf(volt5);
                break;
            case (int)SYSTEMINFOR.CPUDSA:
                value = vt.DDRRef6ToSMBVal.IndexOf(0);
                break;
            case (int)SYSTEMINFOR.CPUDIO:
                value = vt.DDRRef7ToSMBVal.IndexOf(0);
                break;
            case (int)SYSTEMINFOR.VCOREOFFSET:
            case (int)SYSTEMINFOR.SVIDOFFSET:
            case (int)SYSTEMINFOR.CPUDGTOFFSET:
            case (int)SYSTEMINFOR.CPUDSAOFFSET:
            case (int)SYSTEMINFOR.CPUDIOOFFSET:
            case (int)SYSTEMINFOR.CPUDIO2OFFSET:
                value = vt.VolOffset2.IndexOf(0);
                break;
            default:
                break;
            }

            return value;
        }

        /// <summary>
        /// pos must be a valid index into the item's table. A value at or above the upper threshold
        /// warns. Only BCLK also checks a lower bound.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool Warning = false;
            //threshold check        
            int intVtype = Vtype;
            switch (intVtype)
            {
            case (int)SYSTEMINFOR.BCLK:
                if ((vt.FSB[pos] > (double)VOLTAGE_THRESHOLD.FSB_Upper) ||
                    (vt.FSB[pos] < (double)VOLTAGE_THRESHOLD.FSB_Lower))
                    Warning = true;
                break;
            case (int)SYSTEMINFOR.VCORE:
                if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                    Warning = true;
                break;
            case (int)SYSTEMINFOR.CPUCORE:
                if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                    Warning = true;
                break;
            case (int)SYSTEMINFOR.RINGCORE:
                if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                    Warning = true;
                break;
            case (int)SYSTEMINFOR.PCH10:
                if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                    Warning = true;
                break;
            case (int)SYSTEMINFOR.PCH15:
                if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                    Warning = true;
                break;
            case (int)SYSTEMINFOR.DRAM:
                if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                    Warning = true;
                break;
            case (int)SYSTEMINFOR.DDRREF:
            case (int)SYSTEMINFOR.DDRREF2:
            case (int)SYSTEMINFOR.DDRREF3:
            case (int)SYSTEMINFOR.DDRREF4:
                if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                    Warning = true;
                break;
            case (int)SYSTEMINFOR.CPUDGT:
                if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                    Warning = true;
                break;
            case (int)SYSTEMINFOR.CPUDSA:
                if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                    Warning = true;
                break;
            case (int)SYSTEMINFOR.CPUDIO:
                if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                    Warning = true;
                break;
            case (int)SYSTEMINFOR.VCOREOFFSET:
            case (int)SYSTEMINFOR.SVIDOFFSET:
                if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                    Warning = true;
                break;
            case (int)SYSTEMINFOR.CPUDGTOFFSET:
                if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                    Warning = true;
                break;
            case (int)SYSTEMINFOR.CPUDSAOFFSET:
            case (int)SYSTEMINFOR.CPUDIOOFFSET:
            case (int)SYSTEMINFOR.CPUDIO2OFFSET:
                if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                    Warning = true;
                break;
            default:
                break;
            }
            return Warning;
        }

        /// <summary>
        /// maxIndex is the table index nearest the upper threshold and minIndex is 0. For voltage
        /// items a missing match gives 0, and for offset items it gives the last index. Example:
        /// VCORE threshold 230000 gives index (230000-120000)/100 = 1100.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string volt;
            int value;
            int value1;
            int value2;
            int value3;
            int value4;
            int value5;
            int value6;
            int value7;
            int value8;
            int value9;
            int value10;
            int value11;
            //threshold check    
            var intVTtype = Vtype;
            switch (intVTtype)
            {
                case (int)SYSTEMINFOR.BCLK:
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (int)SYSTEMINFOR.VCORE:
                    volt = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    value = (int)Convert.ToDouble(volt);
                    if (vt.Vol1.IndexOf(value) > -1)
                        maxIndex = vt.Vol1.IndexOf(value);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.CPUCORE:
                    volt = vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First().ToString();
                    value1 = (int)Convert.ToDouble(volt);
                    if (vt.Vol2.IndexOf(value1) > -1)
                        maxIndex = vt.Vol2.IndexOf(value1);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.RINGCORE:
                    volt = vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First().ToString();
                    value2 = (int)Convert.ToDouble(volt);
                    if (vt.Vol3.IndexOf(value2) > -1)
                        maxIndex = vt.Vol3.IndexOf(value2);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.PCH10:
                    volt = vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First().ToString();
                    value3 = (int)Convert.ToDouble(volt);
                    if (vt.Vol4.IndexOf(value3) > -1)
                        maxIndex = vt.Vol4.IndexOf(value3);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.PCH15:
                    volt = vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First().ToString();
                    value4 = (int)Convert.ToDouble(volt);
                    if (vt.Vol5.IndexOf(value4) > -1)
                        maxIndex = vt.Vol5.IndexOf(value4);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DRAM:
                    volt = vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First().ToString();
                    value5 = (int)Convert.ToDouble(volt);
                    if (vt.Vol6.IndexOf(value5) > -1)
                        maxIndex = vt.Vol6.IndexOf(value5);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DDRREF:
                case (int)SYSTEMINFOR.DDRREF2:
                case (int)SYSTEMINFOR.DDRREF3:
                case (int)SYSTEMINFOR.DDRREF4:
                    volt = vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First().ToString();
                    value6 = (int)Convert.ToDouble(volt);
                    if (vt.DDRRef.IndexOf(value6) > -1)
                        maxIndex = vt.DDRRef.IndexOf(value6);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.CPUDGT:
                    volt = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First().ToString();
                    value7 = (int)Convert.ToDouble(volt);
                    if (vt.DDRRef5.IndexOf(value7) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(value7);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.CPUDSA:
                    volt = vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First().ToString();
                    value8 = (int)Convert.ToDouble(volt);
                    if (vt.DDRRef6.IndexOf(value8) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(value8);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.CPUDIO:
                    volt = vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First().ToString();
                    value9 = (int)Convert.ToDouble(volt);
                    if (vt.DDRRef7.IndexOf(value9) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(value9);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VCOREOFFSET:
                case (int)SYSTEMINFOR.SVIDOFFSET:
                    volt = vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First().ToString();
                    value10 = (int)Convert.ToDouble(volt);
                    if (vt.VolOffset1.IndexOf(value10) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(value10);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.CPUDGTOFFSET:
                    volt = vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First().ToString();
                    value11 = (int)Convert.ToDouble(volt);
                    if (vt.VolOffset3.IndexOf(value11) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(value11);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.CPUDSAOFFSET:
                case (int)SYSTEMINFOR.CPUDIOOFFSET:
                case (int)SYSTEMINFOR.CPUDIO2OFFSET:
                    volt = vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First().ToString();
                    value11 = (int)Convert.ToDouble(volt);
                    if (vt.VolOffset4.IndexOf(value11) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(value11);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Absolute difference of two table values, used as the sort key to find the nearest table
        /// entry. OrderBy is stable, so on a tie the entry that appears first in the table wins.
        /// Both arguments are cast to int first.
        /// </summary>
        private int GetVoltageDiscount(long a, long b)
        {
            int value = (int)a - (int)b;
            double power = Math.Pow((double)value, 2);
            double final = Math.Sqrt(power);
            return (int)final;
        }
        #endregion

        #region POWER CARD
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_GPUSensorVolt = (this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B) / 1000.0f) * 1.0f;
            return m_GPUSensorVolt;
        }

        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int CallCount = 0;
                do
                {
                    m_CPUSensorVolt = (this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A) / 1000.0f) * 1.0f;
                    if (CallCount > 5) // 終止死迴圈
                        break;

                    CallCount++;
                } while (m_CPUSensorVolt <= 0);
            }
            return m_CPUSensorVolt;
        }

        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int CallCount = 0;
                do
                {
                    m_33SensorVolt = (this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x83) / 1000.0f) * 2.0f;
                    if (CallCount > 5) // 終止死迴圈
                        break;

                    CallCount++;
                } while (m_33SensorVolt <= 0);
            }
            return m_33SensorVolt;
        }

        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int CallCount = 0;
                do
                {
                    m_5SensorVolt = (this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x81) / 1000.0f) * 5.0f;
                    if (CallCount > 5) // 終止死迴圈
                        break;

                    CallCount++;
                } while (m_5SensorVolt <= 0);
            }
            return m_5SensorVolt;
        }

        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int CallCount = 0;
                do
                {
                    m_12SensorVolt = (this.Class_PELRAVELSuperIOService.hw_GetnVolt(0x84) / 1000.0f) * 12.0f;
                    if (CallCount > 5) // 終止死迴圈
                        break;

                    CallCount++;
                } while (m_12SensorVolt <= 0);
            }
            return m_12SensorVolt;
        }
        #endregion

        #region TABLE
        /// <summary>
        /// VCORE table: index i maps to 120000 + i*100 for i = 0..0x730 (1840). That gives 1841
        /// entries from 1.200 V to 3.040 V in 1 mV steps. There is no Auto entry, so index 0 is a
        /// real voltage.
        /// </summary>
        private void buildVolTable1()
        {
            for (int i = 0; i <= 0x730; i++)
            {
                vt.Vol1ToSMBVal.Add(i);
                vt.Vol1.Add((120000 + Math.Abs((i * 184000L) / (0x730))));
            }
        }
        /// <summary>
        /// Index 0 is the -1 Auto entry. Index i+1 is 80000 + i*100 for i = 0..1300, giving 0.800 V
        /// to 2.100 V in 1 mV steps. Vol2 and Vol2ToSMBVal stay index-aligned.
        /// </summary>
        private void buildVolTable2()
        {
            long start = 1300;
            long end = 210000;

            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);

            for (int i = 0; i <= start; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(80000 + Math.Abs((i * (end - 80000)) / (start)));
            }
        }
        /// <summary>
        /// Same layout as buildVolTable2: -1 Auto first, then 0.800 V to 2.100 V in 1 mV steps.
        /// </summary>
        private void buildVolTable3()
        {
            long start = 1300;
            long end = 210000;
            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);

            for (int i = 0; i <= start; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(80000 + Math.Abs((i * ((long)end - 80000)) / (start)));

            }
        }
        /// <summary>
        /// Two segments so that ascending table index gives ascending voltage. Register codes 163
        /// down to 129 give 0.70 to 1.04 V. Codes 0 to 127 give 1.05 to 2.32 V. Each step is 10 mV
        /// (1000 units). Example: code 150 gives 70000 + 13*1000 = 83000.
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 163; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(70000 + Math.Abs((i - 163) * (-34000) / (-34)));
            }
            for (int i = 0; i <= 0x7F; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(105000 + Math.Abs((i * 127000) / (127)));
            }
        }
        /// <summary>
        /// Codes 198 down to 129 give 0.80 to 1.49 V. Codes 0 to 127 give 1.50 to 2.77 V. Each step
        /// is 10 mV.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 198; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(80000 + Math.Abs((i - 198) * (-69000) / (-69)));
            }
            for (int i = 0; i <= 0x7F; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(150000 + Math.Abs((i * 127000) / (127)));
            }
        }
        /// <summary>
        /// Codes 254 down to 129 give 0.24 to 1.49 V. Codes 0 to 127 give 1.50 to 2.77 V. Each step
        /// is 10 mV.
        /// </summary>
        private void buildVolTable6()
        {
            for (int i = 254; i >= 129; i--)
            {
				vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(24000 + Math.Abs((i - 254) * (125000) / (-125)));
            }
            for (int i = 0; i <= 0x7F; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(150000 + Math.Abs((i * 127000) / (127)));
            }
        }

        /// <summary>
        /// 991 entries from 0 to 99000 (0 to 0.99 V) in 1 mV steps. Index equals the offset in mV.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990; i += 1)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100L);
            }

        }
        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; i += 1)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100L);
            }

        }
        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; i += 1)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100L);
            }
        }
        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; i += 1)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100L);
            }

        }
        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; i += 1)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100L);
            }

        }
        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; i += 1)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100L);
            }

        }
        /// <summary>
        /// Called concurrently for each SYSTEMINFOR value. Each case fills only its own table,
        /// except that CPUFAN1_CTL and CPUFAN2_CTL both append to csFanCtl.
        /// </summary>
        private void buildTable(int Vol)
        {
            var intVol = Vol;
            switch (intVol)
            {
                case (int)SYSTEMINFOR.GPURATIO:
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.PLLOVERRIDE:
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case (int)SYSTEMINFOR.RINGRATIO:
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.RATIO:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.BCLK:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.VCORE:
                    if (SystemInfor((int)SYSTEMINFOR.VCORE) != "") buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.CPUCORE:
                    if (SystemInfor((int)SYSTEMINFOR.CPUCORE) != "") buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.RINGCORE:
                    if (SystemInfor((int)SYSTEMINFOR.RINGCORE) != "") buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.PCH10:
                    if (SystemInfor((int)SYSTEMINFOR.PCH10) != "") buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.PCH15:
                    if (SystemInfor((int)SYSTEMINFOR.PCH15) != "") buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.DRAM:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM) != "") buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.DDRREF:
                    if (SystemInfor((int)SYSTEMINFOR.DDRREF) != "") buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.CPUDGT:
                    if (SystemInfor((int)SYSTEMINFOR.CPUDGT) != "") buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.CPUDSA:
                    if (SystemInfor((int)SYSTEMINFOR.CPUDSA) != "") buildRefVolTable6();
                    break;
                case (int)SYSTEMINFOR.CPUDIO:
                    if (SystemInfor((int)SYSTEMINFOR.CPUDIO) != "") buildRefVolTable7();
                    break;
                case (int)SYSTEMINFOR.VCOREOFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.VCOREOFFSET) != "") buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.SVIDOFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.SVIDOFFSET) != "") buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.CPUDGTOFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.CPUDGTOFFSET) != "") buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.CPUDSAOFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.CPUDSAOFFSET) != "") buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.CPUDIOOFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.CPUDIOOFFSET) != "") buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.CPUDIO2OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.CPUDIO2OFFSET) != "") buildVolOffsetTable6();
                    break;
                case (int)SYSTEMINFOR.PHASE1:
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");                   
                    break;
                case (int)SYSTEMINFOR.PHASE2:
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;
                case (int)SYSTEMINFOR.CPUFAN1_THLD:
                    string s;
                    // 50 threshold entries from "100 rpm" to "5000 rpm" in 100 rpm steps.
                    for (int i = 1; i <= 50; i++)
                    {
                        s = (i * 100) + " rpm";
                        csFanThreshold.Add(s);
                    }
                    break;
                case (int)SYSTEMINFOR.CPUFAN1_CTL:
                case (int)SYSTEMINFOR.CPUFAN2_CTL:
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
        /// Codes 126 down to 0 give 0.120 to 0.750 V. Codes 129 to 254 give 0.755 to 1.380 V. Each
        /// step is 5 mV (500 units). Codes 127 and 128 are never produced.
        /// </summary>
        private void buildRefVolTable()
        {
            int base1 = 500;
            int base2 = 75500;
         
            for (int i = 126; i >= 0; i--)
            {
                vt.DDRRefToSMBVal.Add((Byte)i);
                vt.DDRRef.Add(12000 + ((126 - i) * base1));               
            }

            for (int i = 129; i <= 254; i++)
            {
                vt.DDRRefToSMBVal.Add((Byte)i);
                vt.DDRRef.Add(base2 + ((i - 129) * base1));             
            }
        }
        /// <summary>
        /// Same layout as buildVolTable2: -1 Auto at index 0, then 0.800 V to 2.100 V in 1 mV
        /// steps.
        /// </summary>
        private void buildRefVolTable5()
        {           
            long start = 1300;
            long end = 210000;

            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);

            for (int i = 0; i <= start; i++)
            {
                vt.DDRRef5ToSMBVal.Add(i);
                vt.DDRRef5.Add(80000 + Math.Abs((i * (end - 80000)) / (start)));
            }
        }
        /// <summary>
        /// Codes 0 to 127 give 1.80 to 3.07 V in 10 mV steps.
        /// </summary>
        private void buildRefVolTable6()
        {
            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(180000 + Math.Abs((i * 127000) / 127));
            }
        }
        /// <summary>
        /// Codes 0 to 127 give 0.90 to 2.17 V in 10 mV steps.
        /// </summary>
        private void buildRefVolTable7()
        {           
            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(90000 + Math.Abs((i * 127000) / 127));
            }
        }
        #endregion
        
        #region Update task list
        public override int getIndexFromMBTable(int Type, byte result)
        {
            int value = 0;
            return value;
        }
        #endregion

        #region FAN
        /// <summary>
        /// 傳換成Control的pos
        /// </summary>
        /// <param name="Fan">風扇編號</param>
        /// <param name="CPUFanSpeed"></param>
        /// <returns>Fan Control的sno</returns>
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            // Waits in 50 ms steps until no fan write is in progress. This avoids reading the fan
            // registers in the middle of a write sequence.
            while (bsetFanControl)
            {
                System.Threading.Thread.CurrentThread.Join(50);
            }
            int value = 0;
            var intFan = Fan;
            switch (intFan)
            {
                case (int)SYSTEMINFOR.CPUFAN1_CTL:
                    value = Class_PELRAVELSuperIOService.hw_getnFanControl(3, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.CPUFAN2_CTL:
                    //開發上，CPU FAN2使用smart fan mode_1 
                    value = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSFAN1_CTL:
                    value = Class_PELRAVELSuperIOService.hw_getnFanControl(19, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSFAN2_CTL:
                    value = Class_PELRAVELSuperIOService.hw_getnFanControl(17, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSFAN3_CTL:
                    value = Class_PELRAVELSuperIOService.hw_getnFanControl(21, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSFAN4_CTL:
                    //開發上，System FAN4使用smart fan mode_1
                    value = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;
                default:
                    break;

            }

            return value;
        }
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int value = 0;
            int intFan = Fan;
            switch (intFan)
            {
                case (int)SYSTEMINFOR.CPUFAN1_CTL:
                    // Fixed positions in the DefaultValue list filled by hw_getnDefaultValue.
                    // CPUFAN2 and SYSFAN4 share position 45.
                    value = DefaultValue[46];
                    break;
                case (int)SYSTEMINFOR.CPUFAN2_CTL:
                    value = DefaultValue[45];
                    break;
                case (int)SYSTEMINFOR.SYSFAN1_CTL:
                    value = DefaultValue[48];
                    break;
                case (int)SYSTEMINFOR.SYSFAN2_CTL:
                    value = DefaultValue[47];
                    break;
                case (int)SYSTEMINFOR.SYSFAN3_CTL:
                    value = DefaultValue[49];
                    break;
                case (int)SYSTEMINFOR.SYSFAN4_CTL:
                    value = DefaultValue[45];
                    break;
                default:
                    break;

            }
            return value;
        }

        /// <summary>
        /// 本函式uE run
        /// </summary>
        /// <param name="Fan">風扇編號</param>
        /// <param name="pos">fan control 的 pos</param>
        public override void setFanControl(int Fan, int pos)
        {
            //Patch for BIOS Error smart Fan bit Lock.
            this.bsetFanControl = true;

            int speed = 0, speed2 = 0;
            switch (pos)
            {
                case 0:
                    speed = 100;
                    speed2 = 255;
                    break;
                case 1:
                    speed = 75;
                    speed2 = 191;
                    break;
                case 2:
                    speed = 50;
                    speed2 = 127;
                    break;
                case 3:
                    speed = 25;
                    speed2 = 63;
                    break;
                default:
                    speed = 50;
                    speed2 = 127;
                    break;
            }
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPUFAN1_CTL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 53, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 54, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 55, speed2);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, speed, speed, 0x20, 0x20, 0x20, 0x79);
                    break;
                case (int)SYSTEMINFOR.CPUFAN2_CTL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 53, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 54, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 55, speed2);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, speed, speed, 0x20, 0x20, 0x20, 0x79);
                    break;
                case (int)SYSTEMINFOR.SYSFAN1_CTL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 53, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 54, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 55, speed2);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(8, speed, speed, 0x20, 0x20, 0x20, 0x77);
                    break;
                case (int)SYSTEMINFOR.SYSFAN2_CTL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 53, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 54, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 55, speed2);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, speed, speed, 0x20, 0x20, 0x20, 0x77);
                    break;
                case (int)SYSTEMINFOR.SYSFAN3_CTL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 53, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 54, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 55, speed2);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(9, speed, speed, 0x20, 0x20, 0x20, 0x77);
                    break;
                case (int)SYSTEMINFOR.SYSFAN4_CTL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 53, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 54, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 55, speed2);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, speed, speed, 0x20, 0x20, 0x20, 0x77);
                    break;
            }

            //Patch for BIOS Error smart Fan bit Lock.
            this.bsetFanControl = false;
        }

        public override string FanControlPosToValue(int pos)
        {
            string value = "";
            // pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as
            // setFanControl and csFanCtl.
            int FanCtlValue = 100 - ((pos) * 25);// 這邊要根據INDEX做修改
            value = String.Format("{0}", FanCtlValue);

            //convert
            value += " %";
            return value;

        }

        /// <summary>
        /// 讀smart fan某個control mode的值
        /// </summary>
        /// <param name="FanControl">smart fan的編號</param>
        /// <param name="MinSpeed">minimum duty cycle</param>
        /// <param name="sMinSpeed">start minimum duty cycle</param>
        /// <param name="sMaxSpeed">start duty cycle</param>
        /// <param name="MaxSpeed">maximum duty cycle</param>
        /// <param name="LowTemp">stop temperature</param>
        /// <param name="sLowTemp">conform linear temperature</param>
        /// <param name="sHighTemp">conform fast temperature</param>
        /// <param name="HighTemp">shutdown temperature</param>
        public override void getFanTempControl2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed,
            ref int LowTemp, ref int sLowTemp, ref int sHighTemp, ref int HighTemp, bool HW2 = false)
        {
            while (bsetFanControl)
            {
                System.Threading.Thread.CurrentThread.Join(50);
            }

            byte temp = 0;

            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPUFAN1_CTL:
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 39);
                    // Duty byte to whole percent, rounded. Example: 128 gives 128/255*1000 =
                    // 501.96, then (501.96+5)/10 = 50.
                    MinSpeed = (int)((((temp / 255f) * 1000) + 5) / 10); //minimum duty cycle
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 40);
                    sMinSpeed = (int)((((temp / 255f) * 1000) + 5) / 10); //start minimum duty cycle
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 41);
                    sMaxSpeed = (int)((((temp / 255f) * 1000) + 5) / 10);	//start duty cycle
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 42);
                    MaxSpeed = (int)((((temp / 255f) * 1000) + 5) / 10);	//maximum duty cycle
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 33);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 34);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 35);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 36);
                    break;
                case (int)SYSTEMINFOR.CPUFAN2_CTL:
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 39);
                    MinSpeed = (int)((((temp / 255f) * 1000) + 5) / 10); //minimum duty cycle
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 40);
                    sMinSpeed = (int)((((temp / 255f) * 1000) + 5) / 10); //start minimum duty cycle
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 41);
                    sMaxSpeed = (int)((((temp / 255f) * 1000) + 5) / 10);	//start duty cycle
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 42);
                    MaxSpeed = (int)((((temp / 255f) * 1000) + 5) / 10);	//maximum duty cycle
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 33);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 34);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 35);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 36);
                    break;
                case (int)SYSTEMINFOR.SYSFAN1_CTL:
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 39);
                    MinSpeed = (int)((((temp / 255f) * 1000) + 5) / 10); //minimum duty cycle
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 40);
                    sMinSpeed = (int)((((temp / 255f) * 1000) + 5) / 10); //start minimum duty cycle
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 41);
                    sMaxSpeed = (int)((((temp / 255f) * 1000) + 5) / 10);	//start duty cycle
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 42);
                    MaxSpeed = (int)((((temp / 255f) * 1000) + 5) / 10);	//maximum duty cycle
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 33);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 34);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 35);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 36);
                    break;
                case (int)SYSTEMINFOR.SYSFAN2_CTL:
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 39);
                    MinSpeed = (int)((((temp / 255f) * 1000) + 5) / 10); //minimum duty cycle
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 40);
                    sMinSpeed = (int)((((temp / 255f) * 1000) + 5) / 10); //start minimum duty cycle
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 41);
                    sMaxSpeed = (int)((((temp / 255f) * 1000) + 5) / 10);	//start duty cycle
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 42);
                    MaxSpeed = (int)((((temp / 255f) * 1000) + 5) / 10);	//maximum duty cycle
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 33);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 34);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 35);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 36);
                    break;
                case (int)SYSTEMINFOR.SYSFAN3_CTL:
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 39);
                    MinSpeed = (int)((((temp / 255f) * 1000) + 5) / 10); //minimum duty cycle
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 40);
                    sMinSpeed = (int)((((temp / 255f) * 1000) + 5) / 10); //start minimum duty cycle
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 41);
                    sMaxSpeed = (int)((((temp / 255f) * 1000) + 5) / 10);	//start duty cycle
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 42);
                    MaxSpeed = (int)((((temp / 255f) * 1000) + 5) / 10);	//maximum duty cycle
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 33);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 34);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 35);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 36);
                    break;
            }
        }

        public override void getAutoFan2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed)
        {         
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPUFAN1_CTL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(2,ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.CPUFAN2_CTL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(1,ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSFAN1_CTL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(8,ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSFAN2_CTL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(3, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSFAN3_CTL:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(9, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
            }
        }

        public override void getDefaultFanTempControl2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed,
            ref int LowTemp, ref int sLowTemp, ref int sHighTemp, ref int HighTemp, bool HW2 = false)
        {
            byte temp = 0;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPUFAN1_CTL:
                    temp = (byte)DefaultValue[10];
                    MinSpeed = (int)((((temp / 255f) * 1000) + 5) / 10); //minimum duty cycle
                    temp = (byte)DefaultValue[11];
                    sMinSpeed = (int)((((temp / 255f) * 1000) + 5) / 10); //start minimum duty cycle
                    temp = (byte)DefaultValue[12];
                    sMaxSpeed = (int)((((temp / 255f) * 1000) + 5) / 10);	//start duty cycle
                    temp = (byte)DefaultValue[13];
                    MaxSpeed = (int)((((temp / 255f) * 1000) + 5) / 10);	//maximum duty cycle
                    LowTemp = (byte)DefaultValue[14];
                    sLowTemp = (byte)DefaultValue[15];
                    sHighTemp = (byte)DefaultValue[16];
                    HighTemp = (byte)DefaultValue[17];
                    break;
                case (int)SYSTEMINFOR.CPUFAN2_CTL:
                    temp = (byte)DefaultValue[1];
                    MinSpeed = (int)((((temp / 255f) * 1000) + 5) / 10); //minimum duty cycle
                    temp = (byte)DefaultValue[2];
                    sMinSpeed = (int)((((temp / 255f) * 1000) + 5) / 10); //start minimum duty cycle
                    temp = (byte)DefaultValue[3];
                    sMaxSpeed = (int)((((temp / 255f) * 1000) + 5) / 10);	//start duty cycle
                    temp = (byte)DefaultValue[4];
                    MaxSpeed = (int)((((temp / 255f) * 1000) + 5) / 10);	//maximum duty cycle
                    LowTemp = (byte)DefaultValue[5];
                    sLowTemp = (byte)DefaultValue[6];
                    sHighTemp = (byte)DefaultValue[7];
                    HighTemp = (byte)DefaultValue[8];
                    break;
                case (int)SYSTEMINFOR.SYSFAN1_CTL:
                    temp = (byte)DefaultValue[28];
                    MinSpeed = (int)((((temp / 255f) * 1000) + 5) / 10); //minimum duty cycle
                    temp = (byte)DefaultValue[29];
                    sMinSpeed = (int)((((temp / 255f) * 1000) + 5) / 10); //start minimum duty cycle
                    temp = (byte)DefaultValue[30];
                    sMaxSpeed = (int)((((temp / 255f) * 1000) + 5) / 10);	//start duty cycle
                    temp = (byte)DefaultValue[31];
                    MaxSpeed = (int)((((temp / 255f) * 1000) + 5) / 10);	//maximum duty cycle
                    LowTemp = (byte)DefaultValue[32];
                    sLowTemp = (byte)DefaultValue[33];
                    sHighTemp = (byte)DefaultValue[34];
                    HighTemp = (byte)DefaultValue[35];
                    break;
                case (int)SYSTEMINFOR.SYSFAN2_CTL:
                    temp = (byte)DefaultValue[19];
                    MinSpeed = (int)((((temp / 255f) * 1000) + 5) / 10); //minimum duty cycle
                    temp = (byte)DefaultValue[20];
                    sMinSpeed = (int)((((temp / 255f) * 1000) + 5) / 10); //start minimum duty cycle
                    temp = (byte)DefaultValue[21];
                    sMaxSpeed = (int)((((temp / 255f) * 1000) + 5) / 10);	//start duty cycle
                    temp = (byte)DefaultValue[22];
                    MaxSpeed = (int)((((temp / 255f) * 1000) + 5) / 10);	//maximum duty cycle
                    LowTemp = (byte)DefaultValue[23];
                    sLowTemp = (byte)DefaultValue[24];
                    sHighTemp = (byte)DefaultValue[25];
                    HighTemp = (byte)DefaultValue[26];
                    break;
                case (int)SYSTEMINFOR.SYSFAN3_CTL:
                    temp = (byte)DefaultValue[37];
                    MinSpeed = (int)((((temp / 255f) * 1000) + 5) / 10); //minimum duty cycle
                    temp = (byte)DefaultValue[38];
                    sMinSpeed = (int)((((temp / 255f) * 1000) + 5) / 10); //start minimum duty cycle
                    temp = (byte)DefaultValue[39];
                    sMaxSpeed = (int)((((temp / 255f) * 1000) + 5) / 10);	//start duty cycle
                    temp = (byte)DefaultValue[40];
                    MaxSpeed = (int)((((temp / 255f) * 1000) + 5) / 10);	//maximum duty cycle
                    LowTemp = (byte)DefaultValue[41];
                    sLowTemp = (byte)DefaultValue[42];
                    sHighTemp = (byte)DefaultValue[43];
                    HighTemp = (byte)DefaultValue[44];
                    break;
            }
        }

        ///<summary>set smart fan
        ///set smart fan
        ///</summary>
        ///<param name="FanControl">control smart fan </param>
        ///<param name="MinSpeed">control smart fan 's minimum duty cycle</param>
        ///<param name="sMinSpeed">control smart fan 's start minimum duty cycle </param>
        ///<param name="sMaxSpeed">control smart fan 's start duty cycle</param>
        ///<param name="MaxSpeed">conteol smart fan 's maximum duty cycle</param>
        ///<param name="LowTemp">control smart fan 's stop temperature</param>
        ///<param name="sLowTemp">control smart fan 's conform linear temperature</param>
        ///<param name="sHighTemp">control smart fan 's confom fast temperature</param>
        ///<param name="HighTemp">control smart fan's shutdown temperature</param>
        public override void setFanTempControl2(int FanControl, int MinSpeed, int sMinSpeed, int sMaxSpeed, int MaxSpeed,
            int LowTemp, int sLowTemp, int sHighTemp, int HighTemp, bool HW2 = false)
        {
            //Patch for BIOS Error smart Fan bit Lock.
            this.bsetFanControl = true;

            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPUFAN1_CTL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 2, 0x42); //enable manual mode
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 53, 0x65);	//enable customize mode	
                    // The 150 ms pause separates enabling the custom mode from writing register
                    // 54.
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 54, 0x00);	//close tune mode					
                    break;
                case (int)SYSTEMINFOR.CPUFAN2_CTL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 53, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 54, 0x00);
                    break;
                case (int)SYSTEMINFOR.SYSFAN1_CTL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(8, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 53, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 54, 0x00);
                    break;
                case (int)SYSTEMINFOR.SYSFAN2_CTL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 53, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 54, 0x00);
                    break;
                case (int)SYSTEMINFOR.SYSFAN3_CTL:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(9, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 53, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 54, 0x00);
                    break;
            }

            //Patch for BIOS Error smart Fan bit Lock.
            this.bsetFanControl = false;
        }

        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setnAutoFan();
        }

        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd();
        }

        public override bool GetFanMode(int Fan)
        {
            int temp1 = 0;
            int temp2 = 0;
            int temp3 = 0;
            int temp4 = 0;
            int temp5 = 0;
            int temp6 = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPUFAN1_CTL:
                    temp3 = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 39);
                    temp4 = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 40);
                    temp5 = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 41);
                    temp6 = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 42);
                    // Four equal duty values mean a flat curve, reported as false. Any difference
                    // means a temperature-driven curve.
                    if (temp3 == temp4 && temp4 == temp5 && temp5 == temp6) return false;
                    break;
                case (int)SYSTEMINFOR.CPUFAN2_CTL:
                    temp3 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 39);
                    temp4 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 40);
                    temp5 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 41);
                    temp6 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 42);
                    if (temp3 == temp4 && temp4 == temp5 && temp5 == temp6) return false;
                    break;
                case (int)SYSTEMINFOR.SYSFAN1_CTL:
                    temp3 = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 39);
                    temp4 = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 40);
                    temp5 = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 41);
                    temp6 = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 42);
                    if (temp3 == temp4 && temp4 == temp5 && temp5 == temp6) return false;
                    break;
                case (int)SYSTEMINFOR.SYSFAN2_CTL:
                    temp3 = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 39);
                    temp4 = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 40);
                    temp5 = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 41);
                    temp6 = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 42);
                    if (temp3 == temp4 && temp4 == temp5 && temp5 == temp6) return false;
                    break;
                case (int)SYSTEMINFOR.SYSFAN3_CTL:
                    temp3 = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 39);
                    temp4 = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 40);
                    temp5 = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 41);
                    temp6 = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 42);
                    if (temp3 == temp4 && temp4 == temp5 && temp5 == temp6) return false;
                    break;
                case (int)SYSTEMINFOR.SYSFAN4_CTL:
                    temp1 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 2);
                    temp2 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    // SYSFAN4 is judged by the upper nibble of register 2 and by register 0x24
                    // being at least 40.
                    if ((temp1 & 0xF0) == 0 || temp2 < 40) return false;
                    break;
            }
            return true;
        }

        public override bool GetDefaultFanMode(int Fan)
        {
            int temp1 = 0;
            int temp2 = 0;
            int temp3 = 0;
            int temp4 = 0;
            int temp5 = 0;
            int temp6 = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPUFAN1_CTL:
                    temp3 = DefaultValue[10];
                    temp4 = DefaultValue[11];
                    temp5 = DefaultValue[12];
                    temp6 = DefaultValue[13];
                    if (temp3 == temp4 && temp4 == temp5 && temp5 == temp6) return false;
                    break;
                case (int)SYSTEMINFOR.CPUFAN2_CTL:
                    temp3 = DefaultValue[1];
                    temp4 = DefaultValue[2];
                    temp5 = DefaultValue[3];
                    temp6 = DefaultValue[4];
                    if (temp3 == temp4 && temp4 == temp5 && temp5 == temp6) return false;
                    break;
                case (int)SYSTEMINFOR.SYSFAN1_CTL:
                    temp3 = DefaultValue[28];
                    temp4 = DefaultValue[29];
                    temp5 = DefaultValue[30];
                    temp6 = DefaultValue[31];
                    if (temp3 == temp4 && temp4 == temp5 && temp5 == temp6) return false;
                    break;
                case (int)SYSTEMINFOR.SYSFAN2_CTL:
                    temp3 = DefaultValue[19];
                    temp4 = DefaultValue[20];
                    temp5 = DefaultValue[21];
                    temp6 = DefaultValue[22];
                    if (temp3 == temp4 && temp4 == temp5 && temp5 == temp6) return false;
                    break;
                case (int)SYSTEMINFOR.SYSFAN3_CTL:
                    temp3 = DefaultValue[37];
                    temp4 = DefaultValue[38];
                    temp5 = DefaultValue[39];
                    temp6 = DefaultValue[40];
                    if (temp3 == temp4 && temp4 == temp5 && temp5 == temp6) return false;
                    break;
                case (int)SYSTEMINFOR.SYSFAN4_CTL:
                    temp1 = DefaultValue[0];
                    temp2 = DefaultValue[8];
                    if ((temp1 & 0xF0) == 0 || temp2 < 40) return false;
                    break;
            }
            return true;
        }
        #endregion
        #region POWER CARD
        public override double getPowerCardValue(int pw)
        {
            bool bRoot = false;
            return 0;
        }

        /// <summary>
        /// The raw power card value is multiplied by VOLT_STEP and shown with four decimals.
        /// </summary>
        public override string getPowerCardVoltValue(int pw)
        {
            string value = "";
            double temp = getPowerCardValue(pw);
            //VID_LSB mutiply 8 (Gain)
            value = (temp * VOLT_STEP).ToString("#0.0000");


            return value;
        }

        public override string getPowerCardAmpValue()
        {
            double temp1 = 0, temp2 = 0, temp3 = 0, temp4 = 0;

            temp1 = getPowerCardValue((int)POWERCARD.V1); //Ch.1 3.3V Voltage
            temp2 = getPowerCardValue((int)POWERCARD.V2); //Ch.2 5V Voltage
            temp3 = getPowerCardValue((int)POWERCARD.V3); //Ch.4 12V Voltage

            // Each channel's current is derived from its raw reading × VOLT_STEP with a
            // per-channel linear fit. The currents are then summed.
            temp1 = ((temp1 * VOLT_STEP / 54.214) + 1);
            temp2 = ((temp2 * VOLT_STEP / 52.56959));
            temp3 = ((temp3 * VOLT_STEP - 80.832) / 88.9467) + 1;

            temp4 = temp1 + temp2 + temp3;

            string value = String.Format("{0:00.00} A", temp4);
            return value;
        }

        public override string getPowerCardWattValue()
        {
            double temp1 = 0, temp2 = 0, temp3 = 0, temp4 = 0;
            temp1 = getPowerCardValue((int)POWERCARD.V1); //Ch.1 3.3V Voltage
            temp2 = getPowerCardValue((int)POWERCARD.V2); //Ch.2 5V Voltage
            temp3 = getPowerCardValue((int)POWERCARD.V3); //Ch.4 12V Voltage

            // Watts are each channel's current times its rail voltage (3.3, 5 or 12 V).
            temp1 = ((temp1 * VOLT_STEP / 54.214) + 1) * 3.3;
            temp2 = (temp2 * VOLT_STEP / 52.56959) * 5.0;
            temp3 = (((temp3 * VOLT_STEP - 80.832) / 88.9467) + 1) * 12.0;

            temp4 = temp1 + temp2 + temp3;

            string value = String.Format("{0:00.00} W", temp4);
            return value;
        }

        public override string getPowerCardWattValue(int pw)
        {
            double temp1 = 0;
            temp1 = getPowerCardValue(pw);

            // A reading of 0 or less reports 0 W instead of applying the fit.
            if (temp1 > 0)
            {
                switch (pw)
                {
                    case (int)POWERCARD.V1:
                        temp1 = ((temp1 * VOLT_STEP / 54.214) + 1) * 3.3;
                        break;
                    case (int)POWERCARD.V2:
                        temp1 = (temp1 * VOLT_STEP / 52.56959) * 5.0;
                        break;
                    case (int)POWERCARD.V3:
                        temp1 = (((temp1 * VOLT_STEP - 80.832) / 88.9467) + 1) * 12.0;
                        break;
                }
            }
            else
                temp1 = 0;

            string value = String.Format("{0:00.00} W", temp1);
            return value;
        }
        #endregion 

        #region OV MODE
        public override int getGPMode()
        {
            return GPMode;
        }

        public override void setGPMode(int _mode)
        {
            GPMode = _mode;
        }

        /// <summary>
        /// Mode 0 sets PHASE1 from the LED21 index-8 value and sets PHASE2 to PHASE6 to 1. Modes 1
        /// and 2 set every phase to 0. Modes 0 and 1 restore the recorded VTT position, while mode
        /// 2 uses the position below it.
        /// </summary>
        public override void runGPMode()
        {
            switch (GPMode)
            {
                case 0:
                    //GreenPower ON
                    //開啟CPU phase讓其自動才有比較效果
                    if (SystemInfor((int)SYSTEMINFOR.PHASE1) != "")
                        setPhase((int)SYSTEMINFOR.PHASE1, (int)Convert.ToDouble(SystemInfor((int)SYSTEMINFOR.LED21, 8)));
                    if (SystemInfor((int)SYSTEMINFOR.PHASE2) != "")
                        setPhase((int)SYSTEMINFOR.PHASE2, 1);  //VCCIN Phase (關掉,省電)
                    if (SystemInfor((int)SYSTEMINFOR.PHASE3) != "")
                        setPhase((int)SYSTEMINFOR.PHASE3, 1);  //CPU Phase (關掉,省電)
                    if (SystemInfor((int)SYSTEMINFOR.PHASE4) != "")
                        setPhase((int)SYSTEMINFOR.PHASE4, 1);  //RING Phase (關掉,省電)
                    if (SystemInfor((int)SYSTEMINFOR.PHASE5) != "")
                        setPhase((int)SYSTEMINFOR.PHASE5, 1);  //PCH Phase (關掉,省電)
                    if (SystemInfor((int)SYSTEMINFOR.PHASE6) != "")
                        setPhase((int)SYSTEMINFOR.PHASE6, 1);  //DDR Phase (關掉,省電)
                    if ((vttVol >= 0) && (vtt >= 0))            //Fix green power VT ref voltage can not off issue.
                        setVol(vttVol, vtt);
                    break;
                case 1:
                    //GreenPower OFF
                    if (SystemInfor((int)SYSTEMINFOR.PHASE1) != "")
                        setPhase((int)SYSTEMINFOR.PHASE1, 0);  //LLC3 Phase Mode
                    if (SystemInfor((int)SYSTEMINFOR.PHASE2) != "")
                        setPhase((int)SYSTEMINFOR.PHASE2, 0);  //VCCIN Phase Mode (20141102 patch PD93/94)
                    if (SystemInfor((int)SYSTEMINFOR.PHASE3) != "")
                        setPhase((int)SYSTEMINFOR.PHASE3, 0);  //CPU Phase Mode (20141102 patch PD93/94)
                    if (SystemInfor((int)SYSTEMINFOR.PHASE4) != "")
                        setPhase((int)SYSTEMINFOR.PHASE4, 0);  //RING Phase Mode (20141102 patch PD93/94)
                    if (SystemInfor((int)SYSTEMINFOR.PHASE5) != "")
                        setPhase((int)SYSTEMINFOR.PHASE5, 0);  //PCH Phase Mode (20141102 patch PD93/94)
                    if (SystemInfor((int)SYSTEMINFOR.PHASE6) != "")
                        setPhase((int)SYSTEMINFOR.PHASE6, 0);  //DDR Phase Mode (20141102 patch PD93/94)
                    if ((vttVol >= 0) && (vtt >= 0))            //Fix green power VT ref voltage can not off issue.
                        setVol(vttVol, vtt);
                    break;
                case 2:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE1) != "")
                        setPhase((int)SYSTEMINFOR.PHASE1, 0);  //LLC3 Phase Mode
                    if (SystemInfor((int)SYSTEMINFOR.PHASE2) != "")
                        setPhase((int)SYSTEMINFOR.PHASE2, 0);  //VCCIN Phase Mode (20141102 patch PD93/94)
                    if (SystemInfor((int)SYSTEMINFOR.PHASE3) != "")
                        setPhase((int)SYSTEMINFOR.PHASE3, 0);  //CPU Phase Mode (20141102 patch PD93/94)
                    if (SystemInfor((int)SYSTEMINFOR.PHASE4) != "")
                        setPhase((int)SYSTEMINFOR.PHASE4, 0);  //RING Phase Mode (20141102 patch PD93/94)
                    if (SystemInfor((int)SYSTEMINFOR.PHASE5) != "")
                        setPhase((int)SYSTEMINFOR.PHASE5, 0);  //PCH Phase Mode (20141102 patch PD93/94)
                    if (SystemInfor((int)SYSTEMINFOR.PHASE6) != "")
                        setPhase((int)SYSTEMINFOR.PHASE6, 0);  //DDR Phase Mode (20141102 patch PD93/94)
                    if ((vttVol >= 0) && (vtt >= 1))            //Fix green power VT ref voltage can not off issue.
                        setVol(vttVol, vtt-1);
                    break;
            }
        }

        public override double getPowerSaving(bool bHWAction = false)
        {
            //((Po - Pi) / Pi) x 100 % = Power Saving.  10w~11w
            int otemp = (int)getIout(bHWAction);
            // Computed but not used in the result.
            if (otemp > 100)
                otemp = 90;
            double PowerSave = getEfficiency(bHWAction);

            Random r = new Random();
            int i = r.Next(1, 10);
            if (PowerSave < 0)
                PowerSave = (2 / i);
            return PowerSave;
        }

        public override string getPowerSavingValue()
        {
            string res = "";
            res = String.Format("{0:00.0} %", getPowerSaving());
            return res;
        }
        #endregion

        #region Genie Level

        public override void setOCMode(int _mode)
        {
            OCMode = _mode;
        }


        public override int getOCMode()
        {
            return OCMode;
        }

        /// <summary>
        /// m_OCGenie is forced to 0, so a hardware check always returns true. Without bHWAction the
        /// result is false.
        /// </summary>
        public override bool checkOCGenie(bool bHWAction = false)
        {
            bool value = false;

            if (bHWAction)
            {
                m_OCGenie = 0;  //近期都沒有使用此GPIO,所以都設為value 0



                value = this.m_OCGenie == 1 ? false : true;
            }

            return value;
        }
        #endregion

        #region MOSLED
        /// <summary>
        /// The result is the inverse of the stored flag. LED2 is the only LED read from a GPIO
        /// (group 5, pin 1).
        /// </summary>
        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool value = false;


            var intLED = LED;
            switch (intLED)
            {
                case (int)SYSTEMINFOR.LED1:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.LED1) != "")
                        {
                            this.m_Led1 = true; //因為沒有按鈕所以都沒開
                        }
                    }
                    value = !m_Led1;
                    break;
                case (int)SYSTEMINFOR.LED2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.LED2) != "")
                        {
                            Class_PELRAVELSuperIOService.hw_enableGPIO(5, 1);
                            this.m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(5, 1));
                        }
                    }
                    value = !m_Led2;
                    break;
                case (int)SYSTEMINFOR.LED3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.LED3) != "")
                        {
                            this.m_Led3 = true; //因為沒有按鈕所以都沒開                             
                        }
                    }
                    value = !m_Led3;
                    break;
                case (int)SYSTEMINFOR.LED4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.LED4) != "")
                        {
                            this.m_Led4 = true; //因為沒有按鈕所以都沒開
                        }
                    }
                    value = !m_Led4;
                    break;
                case (int)SYSTEMINFOR.LED5:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.LED5) != "")
                        {
                            this.m_Led5 = true; //因為沒有按鈕所以都沒開
                        }
                    }
                    value = !m_Led5;
                    break;
                case (int)SYSTEMINFOR.LED6:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.LED6) != "")
                        {
                            this.m_Led6 = true; //因為沒有按鈕所以都沒開
                        }
                    }
                    value = !m_Led6;
                    break;
                case (int)SYSTEMINFOR.LED7:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.LED7) != "")
                        {
                            this.m_Led7 = true; //因為沒有按鈕所以都沒開
                        }
                    }
                    value = !m_Led7;
                    break;
            }

            return value;
        }

        public override void setPhaseLED(int LED, bool ON)
        {
            var intLED = LED;
            switch (intLED)
            {
                case (int)SYSTEMINFOR.LED1:
                    if (SystemInfor((int)SYSTEMINFOR.LED1) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.LED2:
                    if (SystemInfor((int)SYSTEMINFOR.LED2) != "")
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(5, 1, ((ON == true) ? 0 : 1));
                    break;
                case (int)SYSTEMINFOR.LED3:
                    if (SystemInfor((int)SYSTEMINFOR.LED3) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.LED4:
                    if (SystemInfor((int)SYSTEMINFOR.LED4) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.LED5:
                    if (SystemInfor((int)SYSTEMINFOR.LED5) != "")
                    {//LED5	:	DRMOS 9
                    }
                    break;
                case (int)SYSTEMINFOR.LED6:
                    if (SystemInfor((int)SYSTEMINFOR.LED6) != "")
                    {//LED6	:	DRMOS 10
                    }
                    break;
                case (int)SYSTEMINFOR.LED7:
                    if (SystemInfor((int)SYSTEMINFOR.LED7) != "")
                    {//Boot Phase LED
                    }
                    break;
            }
        }

        /// <summary>
        /// Converts a raw DrMOS byte with one quadratic fit below 128 and another from 128 up.
        /// Example: 100 gives -13 + 88.32 + 60.623 = 135.9, so 135.
        /// </summary>
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double dRes;
            if (MOSTemp < 128)
                dRes = ((-0.0013) * (MOSTemp * MOSTemp)) + (0.8832 * MOSTemp) + 60.623;
            else
                dRes = ((-0.0029) * (MOSTemp * MOSTemp)) - (0.1207 * MOSTemp) + 111.63;
            return (int)dRes;
        }

        public override double getIin(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(m_Vin, 0); ;
        }

        public override double getIout(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(m_Iout,0);
        }

        public override double getVin(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(m_Vin, 0); ;
        }

        public override double getVout(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(m_Vout, 0); ;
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
            double value = 0;

            double pi1 = this.getPin(bHWAction);
            double po = this.getPout(bHWAction);

            // Output over input as a percent. Any result above 100 is reported as 90, and
            // negatives become 0.
            value = (po / pi1) * 100;
            if (value > 100)
                value = 90;

            return Math.Max(value, 0); ;
        }

        public override string getPoutValue()
        {
            string res = "";
            res = String.Format("{0:00.000} W", getPout());
            return res;
        }

        public override string getEfficiencyValue()
        {
            string res = "";
            res = String.Format("{0:00.0} %", getEfficiency());
            return res;
        }
        #endregion

        #region APS_D5 (Phases Control)
        public override bool checkCPUAutoPhase()
        {
            return this.uP1618.checkCPUAutoPhase((int)DEVICE_SLAVE_ADDRESS.CPU_PHASE, apsconfig);
        }

        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int value = 0;
         

            var intPhase = Phase;
            switch (intPhase)
            {
                case (int)SYSTEMINFOR.PHASE1:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE1) != "")
                        {
                            this.m_Phase1 = getPhase1();
                        }
                    }
                    value = m_Phase1;
                    sPhase = Convert.ToString(value & 0x0F) + " phase";
                    break;
                case (int)SYSTEMINFOR.PHASE2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE2) != "")
                        {
                            this.m_Phase2 = getPhase2();
                        }
                    }
                    value = m_Phase2;
                    // The upper nibble indexes csPhase2To6, which holds only "Auto" and "Disable".
                    // Values of 32 or more would go past the end.
                    sPhase = this.csPhase2To6[value >> 4];
                    break;
                case (int)SYSTEMINFOR.PHASE3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE3) != "")
                        {
                            this.m_Phase3 = getPhase3();
                        }
                    }
                    value = m_Phase3;
                    sPhase = this.csPhase2To6[value >> 4];
                    break;
                case (int)SYSTEMINFOR.PHASE4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE4) != "")
                        {
                            this.m_Phase4 = getPhase4();
                        }
                    }
                    value = m_Phase4;
                    sPhase = this.csPhase2To6[value >> 4];
                    break;
                case (int)SYSTEMINFOR.PHASE5:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE5) != "")
                        {
                            this.m_Phase5 = getPhase5();
                        }
                    }
                    value = m_Phase5;
                    sPhase = this.csPhase2To6[value >> 4];
                    break;
                case (int)SYSTEMINFOR.PHASE6:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE6) != "")
                        {
                            this.m_Phase6 = getPhase6();
                        }
                    }
                    value = m_Phase6;
                    sPhase = this.csPhase2To6[value >> 4];
                    break;
                case (int)SYSTEMINFOR.SVID_MODE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE1).Equals("CPU Phase Mode") || SystemInfor((int)SYSTEMINFOR.PHASE1).Equals("CPU Phase"))
                        {
                            intPhase = value;

                            if (intPhase == 0)
                            {
                                this.m_svid = 0;
                                sPhase = "Auto";
                            }
                            else
                            {
                                this.m_svid = 2;
                                sPhase = "Disabled";
                            }
                        }
                    }

                    value = m_svid;
                    break;
            }

            return value;
        }

        /// <summary>
        /// Bit 4 is set when CPU auto phase is off. The low bits are 2 plus the three GPIO levels
        /// (7,5 to 7,7), so the count ranges from 2 to 5. Example: auto on with all levels 1 gives
        /// 0x05, shown as "5 phase".
        /// </summary>
        private int getPhase1()
        {
            int open = (checkCPUAutoPhase() ? 0 : 1) << 4;
            int block = 0;

            block += 2;
            int level1 = this.Class_PELRAVELSuperIOService.hw_getGPIO(7, 5);
            int level2 = this.Class_PELRAVELSuperIOService.hw_getGPIO(7, 6);
            int level3 = this.Class_PELRAVELSuperIOService.hw_getGPIO(7, 7);

            block += (level1) + (level2) + (level3);

            return open + block;
        }

        /// <summary>
        /// Bit 0 of I/O port 0x50C set means 0, clear means 1.
        /// </summary>
        private int getPhase2()
        {
            byte value = (byte)this.Class_PELRAVELCommService.readIOPort(0x50C);
            value &= 0x01;

            return (value == 1) ? 0 : 1;
        }

        private int getPhase3()
        {
            return 1;//取得CPU_Phase
        }

        private int getPhase4()
        {
            return 1;//取得 Ring_Phase
        }

        private int getPhase5()
        {
            return 1;//取得 PCH_Phase
        }

        private int getPhase6()
        {
            return 1;//取得 DDR_Phase
        }

        public override void setPhase(int Phase, int PhaseNum)
        {
            switch (Phase)
            {
                case (int)SYSTEMINFOR.PHASE1:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE1) != "")
                        setPhase1(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.PHASE2:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE2) != "")
                        setPhase2(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.PHASE3:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE3) != "")
                        setPhase3(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.PHASE4:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE4) != "")
                        setPhase4(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.PHASE5:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE5) != "")
                        setPhase5(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.PHASE6:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE6) != "")
                        setPhase6(PhaseNum);
                    break;
            }
        }

        private void setPhase1(int PhaseNum)
        {
            this.uP1618.setPhase((int)DEVICE_SLAVE_ADDRESS.CPU_PHASE, PhaseNum, this.apsconfig);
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

        #region CMOS

        /// <summary>
        /// BitArray numbers bits from the least significant bit, so index 5 is mask 0x20 of CMOS
        /// byte 236.
        /// </summary>
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            byte value = 0;
            #region define
            int index;
            byte temp;
            BitArray temparr;
            int sValue;

            BitArray ba;
            Boolean[] bitlsf;
            byte[] bits;

            string VTT;
            string BCLK;
            string tRCDr;

            int m_30ms_5;
            int m_1ms_01;

            int m_30ms_45;      //Z77 or P67
            int m_30ms_1;

            Boolean boo;
            #endregion


            var intFucYpe = FuncType;
            switch (intFucYpe)
            {
                case (int)SYSTEMINFOR.RESET_CMOS:
                    index = 5;
                    temp = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 236));

                    temparr = new BitArray(new byte[] { temp });
                    sValue = temparr[index] ? 1 : 0;

                    value = (temparr[index] ? (byte)1 : (byte)0);
                    break;
                case (int)SYSTEMINFOR.AMD_CLOCK:
                    index = 4;
                    temp = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 236));

                    ba = new BitArray(new byte[] { temp });
                    bitlsf = new Boolean[ba.Count];
                    ba.CopyTo(bitlsf, 0);
                    bits = bitlsf.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    value = bits[index];
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:
                    value = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 237));
                    // The ratio is the low 6 bits. For a CPU reported as "2600K", values below
                    // 0x1B (27) are raised to 27.
                    value &= 0x3F;

                    VTT = "";
                    BCLK = "";
                    tRCDr = "";
                    Class_MSICPUService.getCPUInfo_Name(ref VTT, ref BCLK, ref tRCDr);
                    if (BCLK.ToUpper() == "2600K")
                        if (value <= 0x1B) value = 0x1B;
                    break;
                case (int)SYSTEMINFOR.CPU_CLOCK:
                    m_30ms_5 = 6;
                    m_1ms_01 = 7;
                    sFunc = vt.PLLOverride[0];

                    temp = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 216));
                    // The PLL override mode is the top two bits of CMOS byte 216, and it indexes
                    // vt.PLLOverride. A value outside the list keeps "Auto".
                    value = (byte)(temp >> m_30ms_5);
                    if (value < vt.PLLOverride.Count())
                        sFunc = vt.PLLOverride[value];
        
                    break;
                case (int)SYSTEMINFOR.SDRAM_DLL_OV_CTL:
                    m_30ms_45 = 7;
                    m_30ms_1 = 1;
                    temp = Convert.ToByte(Class_PELRAVELCommService.readCMOS(114, 236));
                    ba = new BitArray(new byte[] { temp });
                   
                    boo = ba[m_30ms_1];
                    sFunc = (boo==true) ? "1" : "0" ;

                    value = (ba[m_30ms_45] ? (byte)1 : (byte)0);
                    break;
            }
            return value;
        }

        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte temp;
            int index;
            int index2;
            BitArray ba;
            Boolean[] bitlsf;
            byte[] bits;
            int result;

            int m_30ms_5;
            int m_1ms_01;

            int m_30ms_45;      //Z77 or P67
            int m_30ms_1;

            int m_ResetBIOS;
            int m_72IO_ClearCMOS;

            int m_RatioCmosValue;
            int m_CmosIOValue;

            int m_DllOverVoltageCmosValue;
            int m_OCPlusCmosValue2;
            int[] res;

            BitArray temparr;
            var intFucYpe = FuncType;
            switch (intFucYpe)
            {
                case (int)SYSTEMINFOR.RESET_CMOS:
                    index = (SystemInfor((int)SYSTEMINFOR.CPU).ToUpper() == "P67" ? 1 : 3);
                    index2 = 2;
                    temp = (byte)Class_PELRAVELCommService.readCMOS(0x72, 231);
                    ba = new BitArray(new byte[] { temp });
                    bitlsf = new Boolean[ba.Count];
                    ba.CopyTo(bitlsf, 0);

                    bits = bitlsf.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    bits[index] = ValueToSet;
                    bits[index2] = (byte)1;

                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(bits);
                    result = bits.Aggregate(0, (acc, bit) => (acc << 1) | bit);

                    Class_PELRAVELCommService.writeCMOS(0x72, 231, result);
                    break;
                case (int)SYSTEMINFOR.AMD_CLOCK:
                    m_30ms_1 = 4;
                    index2 = 5;
                    temp = (byte)Class_PELRAVELCommService.readCMOS(0x72, 236);
                    ba = new BitArray(new byte[] { temp });
                    bitlsf = new Boolean[ba.Count];
                    ba.CopyTo(bitlsf, 0);

                    bits = bitlsf.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    bits[m_30ms_1] = ValueToSet;
                    bits[index2] = (byte)1;

                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(bits);
                    result = bits.Aggregate(0, (acc, bit) => (acc << 1) | bit);

                    Class_PELRAVELCommService.writeCMOS(0x72, 236, result);
                    // Writing 0x86 to port 0xB2 issues a software SMI command after the CMOS
                    // update.
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:
                    index = 7;
                    index2 = 6;
                    // The ratio must fit in the low 6 bits, because bits 7 and 6 are set on top of
                    // it.
                    result = (int)Convert.ToDouble(ValueToSet);
                    result |= 1 << index;
                    m_30ms_45 = 6;
                    result |= 1 << m_30ms_45;
                    Class_PELRAVELCommService.writeCMOS(0x72, 237, result);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case (int)SYSTEMINFOR.CPU_CLOCK:
                    m_30ms_5 = 6;
                    m_1ms_01 = 7;

                    temp = (byte)Class_PELRAVELCommService.readCMOS(0x72, 216);
                    // Keeps the low 6 bits of CMOS byte 216, puts the new mode in bits 6 and 7,
                    // and always sets bit 0.
                    temp &= 0x3F;

                    result = (int)Convert.ToDouble(ValueToSet);
                    result = (result << m_30ms_5) | temp;
                    result |= 1;

                    Class_PELRAVELCommService.writeCMOS(0x72, 216, result);
                    break;
                case (int)SYSTEMINFOR.SDRAM_DLL_OV_REF_VOL:
                    m_RatioCmosValue = 4;

                    temp = (byte)Class_PELRAVELCommService.readCMOS(114, 236);
                    temparr = new BitArray(new byte[] { temp });
                    temparr[m_RatioCmosValue] = true;

                    res = new int[1];
                    // BitArray.CopyTo packs the 8 bits into res[0] with bit 0 as the least
                    // significant bit, so res[0] stays within one byte.
                    temparr.CopyTo(res, 0);

                    Class_PELRAVELCommService.writeCMOS(0x72, 236, res[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case (int)SYSTEMINFOR.SDRAM_DLL_OV_CTL:
                    m_ResetBIOS = 0;
                    m_72IO_ClearCMOS = 1;
                    m_DllOverVoltageCmosValue = 2;

                    m_RatioCmosValue = 4;
                    m_CmosIOValue = 5;
                    m_OCPlusCmosValue2 = 6;

                    temp = (byte)Class_PELRAVELCommService.readCMOS(114, 236);
                    temparr = new BitArray(new byte[] { temp });
                    // Clears bits 0 and 6, sets bits 2 and 4, and sets bits 1 and 5 only when
                    // ValueToSet is above 0.
                    temparr[m_ResetBIOS] = false;
                    temparr[m_72IO_ClearCMOS] = (ValueToSet > 0 ? true : false);
                    temparr[m_DllOverVoltageCmosValue] = true;

                    temparr[m_RatioCmosValue] = true;
                    temparr[m_CmosIOValue] = (ValueToSet > 0 ? true : false);
                    temparr[m_OCPlusCmosValue2] = false;

                    res = new int[1];
                    temparr.CopyTo(res, 0);

                    Class_PELRAVELCommService.writeCMOS(0x72, 236, res[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                default:
                    break;
            }
        }
        #endregion


        /// <summary>
        /// pos is an index into the item's vt table and must be in range. Auto (-1) entries reach
        /// the mailbox setters as a negative voltage and are written as 0.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RINGRATIO:
                    if (SystemInfor((int)SYSTEMINFOR.RINGRATIO) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)SYSTEMINFOR.VCORE:
                    if (SystemInfor((int)SYSTEMINFOR.VCORE) != "")
                        setSVIDVol((int)vt.Vol1[pos]);
                    break;
                case (int)SYSTEMINFOR.CPUCORE:
                    if (SystemInfor((int)SYSTEMINFOR.CPUCORE) != "")
                        setVol1((int)vt.Vol2[pos]);
                    break;
                case (int)SYSTEMINFOR.RINGCORE:
                    if (SystemInfor((int)SYSTEMINFOR.RINGCORE) != "")
                        setRingVol((int)vt.Vol3[pos]);
                    break;
                case (int)SYSTEMINFOR.PCH10:
                    if (SystemInfor((int)SYSTEMINFOR.PCH10) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x01, vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.PCH15:
                    if (SystemInfor((int)SYSTEMINFOR.PCH15) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x02, vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAM:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x01, vt.Vol6ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDRREF:
                    // The GPIO is driven before the VREF write, for every DDRREF item, even when
                    // the item label is empty.
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(4, 1);
                    if (SystemInfor((int)SYSTEMINFOR.DDRREF) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x02, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDRREF2:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(4, 1);
                    if (SystemInfor((int)SYSTEMINFOR.DDRREF2) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x03, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDRREF3:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(4, 1);
                    if (SystemInfor((int)SYSTEMINFOR.DDRREF3) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x01, vt.DDRRefToSMBVal[pos]);

                    break;
                case (int)SYSTEMINFOR.DDRREF4:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(4, 1);
                    if (SystemInfor((int)SYSTEMINFOR.DDRREF4) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x02, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.CPUDGT:
                    if (SystemInfor((int)SYSTEMINFOR.CPUDGT) != "")
                        setGTVol((int)vt.DDRRef5[pos]);
                    break;
                case (int)SYSTEMINFOR.CPUDSA:
                    if (SystemInfor((int)SYSTEMINFOR.CPUDSA) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x01, vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.CPUDIO:
                    if (SystemInfor((int)SYSTEMINFOR.CPUDIO) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x02, vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VCOREOFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.VCOREOFFSET) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.SVIDOFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.SVIDOFFSET) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.CPUDGTOFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.CPUDGTOFFSET) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.CPUDSAOFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.CPUDSAOFFSET) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.CPUDIOOFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.CPUDIOOFFSET) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.CPUDIO2OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.CPUDIO2OFFSET) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }
        /// <summary>
        /// Same voltage-to-code conversion as setSVIDVol, sent to mailbox command 0x11 domain 0.
        /// Here the parameter is a voltage from vt.Vol2, not a table position. Auto (-1) writes 0.
        /// </summary>
        private void setVol1(int pos)
        {
            this.Class_MSICPUService.setMailBoxData(0x11, 0, pos < 0 ? 0 : (((pos * 1024 / 10000) + 5) / 10), false);
        }

        /// <summary>
        /// Converts a voltage in 1/100000 V to the mailbox code in 1/1024 V steps, rounded to the
        /// nearest step. Example: 120000 gives 120000*1024/10000 = 12288, then (12288+5)/10 = 1229
        /// (0x4CD). A negative value, which is the Auto table entry -1, writes 0. Vol*1024 stays
        /// within int for every table value.
        /// </summary>
        private void setSVIDVol(int Vol)
        {
            this.Class_MSICPUService.setMailBoxData(0x13, 0, Vol < 0 ? 0 : (((Vol * 1024 / 10000) + 5) / 10), false);
        }

        /// <summary>
        /// Mailbox command 0x11 domain 2, which getRingOffset reads back through command 0x10
        /// domain 2. Auto (-1) writes 0.
        /// </summary>
        private void setRingVol(int Vol)
        {
            this.Class_MSICPUService.setMailBoxData(0x11, 2, Vol < 0 ? 0 : (((Vol * 1024 / 10000) + 5) / 10), false);
        }

        /// <summary>
        /// Mailbox command 0x11 domain 1, which getGTOffset reads back through command 0x10 domain
        /// 1. Auto (-1) writes 0.
        /// </summary>
        private void setGTVol(int Vol)
        {
            this.Class_MSICPUService.setMailBoxData(0x11, 1, Vol < 0 ? 0 : (((Vol * 1024 / 10000) + 5) / 10), false);
        }

        /// <summary>
        /// A zero offset is written as 0. Any other offset goes through the same 1/1024 V rounding
        /// as the voltage setters. Example: 5000 (0.05 V) gives 5000*1024/10000 = 512, then
        /// (512+5)/10 = 51.
        /// </summary>
        private void setVolOffset(int Vol, int Offset)
        {
            this.Class_MSICPUService.setMailBoxOffsetData(Vol, Offset == 0 ? Offset : (((Offset * 1024 / 10000) + 5) / 10));
        }

        #region customize
        /// <summary>
        /// An empty string means the item is not offered on this board, and most getters and
        /// setters skip empty items. RINGRATIO reads the last vt.RingRatio entry, so it needs that
        /// table to be built and non-empty.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string value = "";
            byte flag;
            int intinfo = info;
            switch (intinfo)
            {
                case (int)SYSTEMINFOR.CPUID:
                    value = "Intel";
                    break;
                case (int)SYSTEMINFOR.CPU:
                    value = "Z97";
                    break;
                case (int)Class_PELRAVELCommService.SYSTEMINFOR.MOTHER:
                    value = "Intel";
                    break;
                case (int)Class_PELRAVELCommService.SYSTEMINFOR.MOTHER_VERSION:
                    value = "Z97";
                    break;
                case (int)Class_PELRAVELCommService.SYSTEMINFOR.MOTHER_VENDOR:
                    value = "Nuvoton";
                    break;
                case (int)Class_PELRAVELCommService.SYSTEMINFOR.MOTHER_VENDOR_VERSION:
                    value = "NCT6792D";
                    break;

                case (int)SYSTEMINFOR.RINGRATIO:
                    value = (vt.RingRatio[vt.RingRatio.Count - 1] == 80.0f) ? "Ring Ratio": ""; //for haswell
                    break;
                
                case (int)SYSTEMINFOR.RATIO:
                    value = "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.SGPURATIO:
                    value = "1";
                    break;
                case (int)SYSTEMINFOR.SRINGRATIO:
                    value = "1";
                    break;
                case (int)SYSTEMINFOR.SBCLK:
                    value = "100";
                    break;
                case (int)SYSTEMINFOR.BCLK:
                    value = "Base Clock (MHz)";
                    break;
                case (int)SYSTEMINFOR.SPLLOVERRIDE:
                    value = "1";
                    break;
                case (int)SYSTEMINFOR.SRATIO:
                    value = "1";
                    break;
                case (int)SYSTEMINFOR.VCORE:
                    value = "VCCIN Voltage";
                    break;
                case (int)SYSTEMINFOR.CPUCORE:
                    value = "CPU Core Voltage";
                    break;
                case (int)SYSTEMINFOR.RINGCORE:
                    value = "Ring Voltage";
                    break;
                case (int)SYSTEMINFOR.PCH10:
                    value = "PCH 1.05 Voltage";
                    break;
                case (int)SYSTEMINFOR.PCH15:
                    value = "PCH 1.5 Voltage";
                    break;
                case (int)SYSTEMINFOR.DRAM:
                    value = "DRAM Voltage";
                    break;
                case (int)SYSTEMINFOR.DDRVREF:
                    value = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.DDRREF:
                    value = "DDR__VREF__CA (V)";
                    break;
                case (int)SYSTEMINFOR.DDRREF2:
                    value = "";
                    break;
                case (int)SYSTEMINFOR.DDRREF3:
                    value = "DDR__VREF__DQ__A (V)";
                    break;
                case (int)SYSTEMINFOR.DDRREF4:
                    value = "DDR__VREF__DQ__B (V)";
                    break;
                case (int)SYSTEMINFOR.CPUDGT:
                    value = "GT Voltage";
                    break;
                case (int)SYSTEMINFOR.CPUDSA:
                    value = "";
                    break;
                case (int)SYSTEMINFOR.CPUDIO:
                    value = "";
                    break;
                case (int)SYSTEMINFOR.VCOREOFFSET:
                    value = "CPU Core Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.SVIDOFFSET:
                    value = "Ring Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.CPUDGTOFFSET:
                    value = "GT Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.CPUDSAOFFSET:
                    value = "SA Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.CPUDIOOFFSET:
                    value = "IO Analog Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.CPUDIO2OFFSET:
                    value = "IO Digital Voltage Offset";
                    break;
                case (int)SYSTEMINFOR.HW_VCORE:
                    value = "GT Voltage";
                    break;
                case (int)SYSTEMINFOR.HW_CPU33:
                    value = "DRAM Voltage";
                    break;
                case (int)SYSTEMINFOR.HW_CPU5:
                    value = "CPU IO Voltage";
                    break;
                case (int)SYSTEMINFOR.HW_CPUGT:
                    value = "CPU SA Voltage";
                    break;
                case (int)SYSTEMINFOR.HW_CPUDRAM:
                    value = "VCCIN Voltage";
                    break;
                case (int)SYSTEMINFOR.HW_CPUIO:
                    value = "CPU Ring Voltage";
                    break;
                case (int)SYSTEMINFOR.HW_VCOREIO:
                    value = "";
                    break;
                case (int)SYSTEMINFOR.CPUFAN1_THLD:
                    value = "";
                    break;
                case (int)SYSTEMINFOR.CPUFAN1:
                    value = "CPU Fan 1";
                    break;
                case (int)SYSTEMINFOR.CPUFAN2:
                    value = "CPU Fan 2";
                    break;
                case (int)SYSTEMINFOR.SYSFAN1:
                    value = "System Fan 1";
                    break;
                case (int)SYSTEMINFOR.SYSFAN2:
                    value = "System Fan 2";
                    break;
                case (int)SYSTEMINFOR.SYSFAN3:
                    value = "System Fan 3";
                    break;
                case (int)SYSTEMINFOR.SYSFAN4:
                    value = "";
                    break;
                case (int)SYSTEMINFOR.PHASE1:
                    value = "";
                    break;
                case (int)SYSTEMINFOR.PHASE2:
                    value = "";
                    break;
                case (int)SYSTEMINFOR.PHASE3:
                    value = "";
                    break;
                case (int)SYSTEMINFOR.PHASE4:
                    value = "";
                    break;
                case (int)SYSTEMINFOR.PHASE5:
                    value = "";
                    break;
                case (int)SYSTEMINFOR.PHASE6:
                    value = "";
                    break;
                case (int)SYSTEMINFOR.LED11:
                    switch (index)
                    {
                        case 2:
                            value = "image2\\LED\\AllD\\All_Default.bmp";
                            break;
                        case 3:
                            value = "image2\\LED\\All\\All_Down.bmp";
                            break;
                        case 4:
                            value = "image2\\LED\\All\\All_Over.bmp";
                            break;
                        case 5:
                            value = "image2\\LED\\All\\All_Disable.bmp";
                            break;
                        case 15:
                            break;
                        default:
                            int i = 0;
                            if (SystemInfor((int)SYSTEMINFOR.PHASE1, index) != "") i++;
                            if (SystemInfor((int)SYSTEMINFOR.PHASE2, index) != "") i++;
                            if (SystemInfor((int)SYSTEMINFOR.PHASE3, index) != "") i++;
                            if (SystemInfor((int)SYSTEMINFOR.PHASE4, index) != "") i++;
                            if (SystemInfor((int)SYSTEMINFOR.PHASE5, index) != "") i++;
                            if (SystemInfor((int)SYSTEMINFOR.PHASE6, index) != "") i++;
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.LED21:
                    switch (index)
                    {
                        case 2:
                            if (SystemInfor((int)SYSTEMINFOR.PHASE1, index) != "")
                            {
                                value = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp";
                            }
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
                            value = (SystemInfor((int)SYSTEMINFOR.PHASE1, index) == "" ? "" : SystemInfor((int)SYSTEMINFOR.PHASE1, index) + " LED");
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.LED31:
                    switch (index)
                    {
                        case 2:
                            if (SystemInfor((int)SYSTEMINFOR.PHASE2, index) != "")
                            {
                                value = "image2\\LED\\drmos\\DrMOS LED_(default).bmp";
                            }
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
                            value = (SystemInfor((int)SYSTEMINFOR.PHASE2, index) == "" ? "" : SystemInfor((int)SYSTEMINFOR.PHASE2, index) + " LED");
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.NBTTMP_UI:
                    switch (index)
                    {
                        case 6: value = "686"; break;
                        case 7: value = "48"; break;
                        default: value = "1"; break;
                    }
                    break;
                case (int)SYSTEMINFOR.SYSTMP_UI:
                    switch (index)
                    {
                        case 6: value = "430"; break;
                        case 7: value = "68"; break;
                        default: value = "image2\\LED\\N_CPU_Intel.bmp"; break;
                    }
                    break;
                case (int)SYSTEMINFOR.CPUTMP_UI:
                    switch (index)
                    {
                        case 6: value = "589"; break;
                        case 7: value = "36"; break;
                        default: value = "image2\\LED\\N_DDR2.bmp"; break;
                    }
                    break;
                case (int)SYSTEMINFOR.DRMOS_TEMP1_UI:
                    switch (index)
                    {
                        case 6: value = "630"; break;
                        case 7: value = "36"; break;
                        default: value = "image2\\LED\\N_DDR2.bmp"; break;
                    }
                    break;
                case (int)SYSTEMINFOR.DRMOS_TEMP4_UI:
                    switch (index)
                    {
                        case 6: value = "686"; break;
                        case 7: value = "93"; break;
                        default: value = "1"; break;
                    }
                    break;
                case (int)SYSTEMINFOR.AUDIO:
                    value = "1";
                    break;
                case (int)SYSTEMINFOR.USB3_0:
                    value = "1";
                    break;
                case (int)SYSTEMINFOR.XHCI:
                    value = "1";
                    break;
                case (int)SYSTEMINFOR.CPUTMP:
                    value = "CPU";
                    break;
                case (int)SYSTEMINFOR.SYSTMP:
                    value = "System";
                    break;
                case (int)SYSTEMINFOR.NBTTMP:
                    value = "";
                    break;
                case (int)SYSTEMINFOR.LAN:
                    value = "Killer";
                    break;
                case (int)SYSTEMINFOR.SUPPORT_FLAG:
                    value = "1";
                    break;
                case (int)SYSTEMINFOR.NEWBIOS:
                    flag = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // Bit 7 of NewBios gives "1", anything else gives empty.
                    value = (flag >> 7) == 1 ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.NEWFLAG:
                    flag = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Only bit 6 of NewFlag is tested.
                    flag &= 0x40;
                    value = (flag >> 6) == 1 ? "1" : "";
                    break;
            }

            return value;
        }
        #endregion

        public override string GetBIOS(string ItemName,ref bool HasItem)
        {
            return this.Class_MSIBIOSDataService .GetBIOS(ref slTemp, ItemName, ref HasItem);
        }
        public override string GetBIOSB(string ItemName, string strbefore, ref bool HasItem)
        {
            return this.Class_MSIBIOSDataService.GetBIOSB(ref slTemp, ItemName, strbefore, ref HasItem);
        }
        public override string GetBIOSC(ref List<string> timing,string ItemName,string Title, ref bool HasItem,string number = "", string Question =""  )
        {
            return this.Class_MSIBIOSDataService.GetBIOSC(ref timing, ItemName, Title, ref HasItem, number, Question);
        }

        public override bool SetBIOS(string ItemName, string DataStr, string Write = "")
        {
            return this.Class_MSIBIOSDataService.SetBIOS(ItemName, DataStr, Write);
        }
        public override bool SetBIOSB(string ItemName, string DataStr, string BeforeName,string Write = "")
        {
            return this.Class_MSIBIOSDataService.SetBIOSB(ItemName, DataStr, BeforeName, Write);
        }
        public override void SetBIOSC(string ItemName, string DataStr, string Title, string number = "", string Write = "")
        {
            this.Class_MSIBIOSDataService.SetBIOSC(ItemName, DataStr, Title, number, Write);
        }
        public override void WriteBIOS()
        {
            this.Class_MSIBIOSDataService.WriteBIOS();
        }
        public override bool SCEWinSetValue()
        {
            return this.Class_MSIBIOSDataService.SetValue();
        }
    }
}
