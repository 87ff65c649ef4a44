using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CommandCenter.Class;
using CommandCenter.CPU;

namespace CommandCenter.MB.H81
{
    class MS7817_8 : Mainboard
    {
        private Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        private Class_MSISMBService Class_MSISMBService = null;
        private Class_PELRAVELClockService Class_PELRAVELClockService = null;
        private Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        private Class_MSICPUService Class_MSICPUService = null;
        private Class_MSIWMIService Cass_MSIWMIService = null;
        private Class_MSIDDRService Class_MSIDDRService = null;

        private CommandCenter.DDR.Timing.DDRTIMING ddrtiming = null;
        private CommandCenter.CPU.CPU CPU = null;
        private CommandCenter.UPI.uP1618 uP1618 = null;

        const int VOLTAGE = 0;
        const int OVERVOTAGE = 20000;
        /// <summary>
        /// Voltage tables hold values in units of 1/100000 V. Divide by this to get volts.
        /// </summary>
        const int VOLT_UNIT = 100000;
        const int VOLT_STEP = 8;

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
        private float m_CPUSensorVolt = 0.0f;       // Vcore
        private float m_33SensorVolt = 0.0f;        // 3.3V Sensor
        private float m_5SensorVolt = 0.0f;         // 5V Sensor
        private float m_12SensorVolt = 0.0f;        // 12V Sensor
        private float m_GPUSensorVolt = 0.0f;        // GPU Vcore
        private bool m_Led1 = false;
        private bool m_Led2 = false;
        private bool m_Led3 = false;
        private bool m_Led4 = false;
        private bool m_Led5 = false;
        private bool m_Led6 = false;
        private bool m_Led7 = false;
        private float m_GTMutilper = 0.0f;
        private float m_RingMutilper = 0.0f;
        private float m_CPUMutilper = 0.0f;
        private int m_OCGenie = 0;
        private int m_CoreNo = 0;
        private int m_ThreadNo = 0;
        private int m_CPUTemp = 0;                    // CPU Temperature
        private int m_SYSTemp = 0;                    // System Temperature
        private int m_NBTemp = 0;                     // CPU NB/SA Temperature
        private int m_MOSTemp1 = 0;                   // M.O.S. #1
        private int m_MOSTemp2 = 0;                   // M.O.S. #2
        private int m_MOSTemp3 = 0;                   // M.O.S. #3
        private int m_MOSTemp4 = 0;                   // M.O.S. #4
        private int m_MOSTemp5 = 0;                   // M.O.S. #5
        private int m_MOSTemp6 = 0;                   // M.O.S. #6
        private int m_MOSTemp7 = 0;                   // M.O.S. #7
        private int m_MOSTemp8 = 0;                   // M.O.S. #8
        private int m_MOSTemp9 = 0;                   // M.O.S. #9
        private int m_MOSTemp10 = 0;                  // M.O.S. #10
        private int m_CPUFan = 0;                     // CPU Fan
        private int m_SYSFan1 = 0;                    // System Fan 1
        private int m_SYSFan2 = 0;                    // System Fan 2
        private int m_SYSFan3 = 0;                    // System Fan 3
        private int m_SYSFan4 = 0;                    // System Fan 4
        private int m_SYSFan5 = 0;                    // System Fan 5
        private double m_Iin = 0;                     // Iin
        private double m_Iout = 0;                    // Iout
        private double m_Vin = 0;                     // Vin
        private double m_Vout = 0;                    // Vout
        private int m_Phase1 = 0;                     // Phase 1
        private int m_Phase2 = 0;                     // Phase 2
        private int m_Phase3 = 0;                     // Phase 3
        private int m_Phase4 = 0;                     // Phase 4
        private int m_Phase5 = 0;                     // Phase 5
        private int m_Phase6 = 0;                     // Phase 6
        private int m_svid = 0;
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
        List<byte> apslimit = new List<byte>();
        List<byte> apsconfig = new List<byte>();
        List<int> FanLimit = new List<int>();
        List<int> DefaultValue = new List<int>();
        List<int> TurboRatio = new List<int>();
        List<string> slTemp = new List<String>();

        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// Voltage limits are in VOLT_UNIT (1/100000 V), so 230000 is 2.30 V. The FSB limits
            /// are plain numbers compared against FSB table entries.
            /// </summary>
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
            VolOffset6_Lower = 000000,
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
        };
        private enum POWERCARD
        {
            V1 = 32,
            V2 = 33,
            V3 = 34
        };
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 210,
            VOL1_SLV = 255,
            VOL1_PORT = 255,
            VOL2_SLV = 255,
            VOL2_PORT = 255,
            VOL3_SLV = 255,
            VOL3_PORT = 255,
            VOL4_SLV = 32,
            VOL4_PORT = 1,
            VOL5_SLV = 32,
            VOL5_PORT = 2,
            VOL6_SLV = 38,
            VOL6_PORT = 1,
            REFVOL1_SLV = 38,
            REFVOL1_PORT = 2,
            REFVOL2_SLV = 38,
            REFVOL2_PORT = 3,
            REFVOL3_SLV = 40,
            REFVOL3_PORT = 1,
            REFVOL4_SLV = 40,
            REFVOL4_PORT = 2,
            REFVOL5_SLV = 138,
            REFVOL5_PORT = 255,
            REFVOL6_SLV = 255,
            REFVOL6_PORT = 255,
            CPU_PHASE = 138,
            POWER_METER = 180,
            POWERGEN = 0,
            HW_MONITOR2 = 92,
            HW_MONITOR3 = 90,
        };

        private int MBID = 0;
        private int MBVER = 0;

        private string sMB = "";
        private bool bsetFanControl = false;

        public MS7817_8(string _sMB)
        {
            sMB = _sMB;
            Class_PELRAVELCommService = new Class_PELRAVELCommService("INTEL", (sMB.IndexOf( "H81") != -1) ? "H81" : (sMB.IndexOf( "H87") != -1 ? "H87" : "B85"), 
                0, 0, 1, 0, 0, (int)DEVICE_SLAVE_ADDRESS.HW_MONITOR2, (int)DEVICE_SLAVE_ADDRESS.HW_MONITOR3, 2);
            Class_PELRAVELSuperIOService = new Class_PELRAVELSuperIOService();
            Class_MSISMBService = new Class_MSISMBService();
            Class_PELRAVELClockService = new Class_PELRAVELClockService("ICCPROXY_9", "");
            Class_MSICPUService = new Class_MSICPUService();
            Class_MSIBIOSDataService = new Class_MSIBIOSDataService();
            Class_MSIDDRService = new Class_MSIDDRService();
            CPU = new CommandCenter.CPU.Intel.HaswellCPU.HaswellCPU(Class_PELRAVELCommService, Class_MSICPUService);
            ddrtiming = new DDR.Timing.DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService,
                SystemInfor((int)Mainboard.SYSTEMINFOR.PLATFORM_CHIPSET, 0), 2, false);
            uP1618 = new CommandCenter.UPI.uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);

            // Tables are built in parallel for every SYSTEMINFOR value below PHASE2. Each case
            // fills its own list, so no two iterations share a list. PHASE2 and later values are
            // not in this range.
            Parallel.For(0, (int)Mainboard.SYSTEMINFOR.PHASE2, delegate (int i)
            {
                Class_LogMessage.WriteLog(string.Format(@"Motherboard-{0}", ((Mainboard.SYSTEMINFOR)i).ToString()), false);
                buildTable((Mainboard.SYSTEMINFOR)i);
            });

            // This runs after the tables exist, because getVol searches them. vtt keeps the table
            // index of the last voltage whose label contains "VTT", and vttVol keeps which voltage
            // that was. Both stay -1 when no label matches, and runGPMode then leaves the voltage
            // alone.
            for (int i = (int)SYSTEMINFOR.VOL6; i <= (int)SYSTEMINFOR.VOL11; i++)
            {
                if (SystemInfor(i, 0).ToUpper().IndexOf("VTT") > -1)
                {
                    getVol(i, ref vtt, true);
                    vttVol = i;
                }
            }

            // These fill apslimit and apsconfig, which checkCPUAutoPhase and setPhase1 pass to the
            // phase controller.
            buildPhaseLimit();
            buildPhaseConfig();
            // DefaultValue must be filled here. The default fan getters index into it directly, at
            // indices up to 47.
            Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref DefaultValue);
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
            // Command rate and timing 0 come from ddrtiming, and every other timing comes from the
            // DDR service.
            if (Timing == (int)Mainboard.SYSTEMINFOR.TIMING_CMD_RATE || Timing == 0)
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }

        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string strResult = "";
            strResult = ddrtiming.getHaswellTimingValue(Timing, Channel).ToString();
            return strResult;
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

        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int iResult = 0;

            iResult = Class_PELRAVELCommService.readMemory(0xFED15E00);
            // Bit 4 selects the reference. When it is 0 each multiplier step is 2*13.333 of the
            // base clock, and when it is 1 each step is 2*10. For example, multiplier 8 at blck
            // 100 gives (8*2*13333+5)*100/10000 = 2133 when the bit is 0, and 8*2*10000*100/10000
            // = 1600 when it is 1.
            int halfFrequency = (iResult & 0x10) >> 4;//0:13.333 * 2=200, 1:13.333*1=100
            iResult &= 0xF;//DDR MULT
            // The caller receives the raw low 4 bits as the ratio, before any scaling.
            ratio = iResult;
            if (halfFrequency == 0)
                iResult = (int)Convert.ToDouble(((iResult * 2 * 13333) + 5) * blck / 10000);
            else
                iResult = (int)Convert.ToDouble((iResult * 2 * 10000) * blck / 10000);
            return iResult;
        }

        public override int getCPUCoreFreq()
        {
            // Both factors are truncated to int before they are multiplied, so fractional clock or
            // ratio parts are lost.
            int Result = (int)getCPUClock() * (int)getCPUMutilper();
            return Result;
        }

        public override float getCPUMutilper(bool bHWAction = false)
        {
            if (bHWAction) // Get Value form Mailbox
            {
                m_CPUMutilper = Class_MSICPUService.getCPUMutilper();
            }
            return m_CPUMutilper; // Return valuable directly
        }

        public override float getRingsetMutilper(bool bHWAction = false)
        {
            if (bHWAction) // Get Value form Mailbox
            {
                m_RingMutilper = Class_MSICPUService.GetRingsetMutilper();
            }
            return m_RingMutilper; // Return valuable directly
        }

        public override float getRingMutilper(bool bHWAction = false)
        {
            if (bHWAction) // Get Value form Mailbox
            {
                m_RingMutilper = Class_MSICPUService.getRingMutilper();
            }
            return m_RingMutilper; // Return valuable directly
        }

        public override float getGTSetMutilper(bool bHWAction = false)
        {
            if (bHWAction) // Get Value form Mailbox
            {
                UInt32 Data = 0;

                // The command is written to MSR 0x150 first. The low byte of the following read is
                // the ratio.
                Class_PELRAVELCommService.writeMSR(0x150, 0x0, 0x80000110);

                UInt32 TempMsr = Class_PELRAVELCommService.readMSR(0x150, ref Data);
                m_GTMutilper = (TempMsr & 0xFF);
            }
            return m_GTMutilper; // Return valuable directly
        }

        public override float getDefaultCPUMutilper()
        {
            float Result = 0;
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref Result);
            return Result;
        }

        public override float getDefaultRingMutilper()
        {
            float Result = 0;
            Class_MSICPUService.GetDefaultValue("GetRingsetMutilper", ref Result);
            return Result;
        }

        public override float getCPUsetMutilper(bool bHWAction = false)
        {
            if(bHWAction) // Get Value form Mailbox
            {
                m_CPUMutilper = Class_MSICPUService.GetCPUsetMutilper();
            }
            return m_CPUMutilper; // Return valuable directly
        }

        public override float getDMailboxCPUMutilper()
        {
            float Result = 0;
            Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref Result);
            return Result;
        }

        public override void getDCPUlimit(ref List<float> value)
        {
            float Value = 0;
            int CoreNo = 0;
            int ThreadNo = 0;
            getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);

            for (int i = 0; i < CoreNo; i++)
            {
                Class_MSICPUService.GetDefaultValue(string.Format("Core{0}Raiolimit", i+1), ref Value);
                value.Add(Value);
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

        public override UInt32 getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            int TurboRatio = 0;
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref TurboRatio, ref TurboRatioLimit, bHWAction);
            return (UInt32)TurboRatio;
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

        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> list = new List<double>();
            list = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);
            // This fallback is used when the clock service returns nothing or a negative first
            // ratio. It builds the list from the turbo ratio limits instead.
            if (list.Count == 0 || list[0] < 0)
            {
                list.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (iCoreNo > 0)
                    list.Add(TurboRatio[0]);
                if (iCoreNo > 1)
                    list.Add(TurboRatio[1]);
                if (iCoreNo > 2)
                    list.Add(TurboRatio[2]);
                if (iCoreNo > 3)
                    list.Add(TurboRatio[3]);
                if (iCoreNo > 4)
                    list.Add(TurboRatio[4]);
                if (TurboRatio.Count > 5)
                    list.Add(TurboRatio[5]);
                if (iCoreNo > 6)
                    list.Add(TurboRatio[6]);
                if (iCoreNo > 7)
                    list.Add(TurboRatio[7]);
            }
            return list;
        }
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> list = new List<double>();
            list = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);
            if (list.Count == 0 || list[0] < 0)
            {
                list.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                // Only the first element re-reads the clock from hardware. The others use the
                // value as it comes back from getCPUClock.
                if (iCoreNo > 0)
                    list.Add(TurboRatio[0] * getCPUClock(true));
                if (iCoreNo > 1)
                    list.Add(TurboRatio[1] * getCPUClock());
                if (iCoreNo > 2)
                    list.Add(TurboRatio[2] * getCPUClock());
                if (iCoreNo > 3)
                    list.Add(TurboRatio[3] * getCPUClock());
                if (iCoreNo > 4)
                    list.Add(TurboRatio[4] * getCPUClock());
                if (TurboRatio.Count > 5)
                    list.Add(TurboRatio[5] * getCPUClock());
                if (iCoreNo > 6)
                    list.Add(TurboRatio[6] * getCPUClock());
                if (iCoreNo > 7)
                    list.Add(TurboRatio[7] * getCPUClock());
            }
            return list;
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
            long Value = 0;
            int pos = 0;
            Class_MSICPUService.getMailBoxData(0x10, 0x0, ref pos);
            // A raw 0 means no override and is returned as -1, which the tables show as "Auto".
            // Any other value is clamped to 0x333..0x733 (about 0.80..1.80 V). For example, 0x400
            // = 1024 gives 1.0 V, then (10000+5)/10 = 1000, and times 100 gives 100000. That is
            // 1.0000 V at VOLT_UNIT.
            Value = pos == 0 ? -1 : pos < 0x333 ? 0x333 : pos > 0x733 ? 0x733 : pos;
            if (Value >= 0)
            {
                double volt = Convert.ToDouble(Value) / 1024;
                Value = (int)(((volt * 10000) + 5) / 10);
            }
            // Only a real reading is multiplied by 100. The -1 Auto marker is returned as it is,
            // so callers can still find the -1 entry in the table.
            return Value >= 0 ? Value * 100 : Value;
        }

        public override long getSVIDMaxVol()
        {
            return getSVIDOffset();
        }

        public override long getSVIDOffset()
        {
            long Value = 0;
            int pos = 0;
            Class_MSICPUService.getMailBoxData(0x12, 0x0, ref pos);
            // Values below 0x4CD are replaced with 0x733, not with 0x4CD, and values above 0xC28
            // are clamped to 0xC28. Unlike the other offsets, a raw 0 is not treated as Auto. For
            // example, 0xC28 = 3112 gives 3.039 V, which is returned as 303900.
            Value = pos < 0x4CD ? 0x733 : pos > 0xC28 ? 0xC28 : pos;
            double volt = Convert.ToDouble(Value) / 1024;
            Value = (int)(((volt * 10000) + 5) / 10);

            return Value * 100;
        }

        public override long getRingOffset()
        {
            long Value = 0;
            int pos = 0;
            Class_MSICPUService.getMailBoxData(0x10, 0x2, ref pos);
            Value = pos == 0 ? -1 : pos < 0x333 ? 0x333 : pos > 0x733 ? 0x733 : pos;
            if (Value >= 0)
            {
                double volt = Convert.ToDouble(Value) / 1024;
                Value = (int)(((volt * 10000) + 5) / 10);
            }

            return Value >= 0 ? Value * 100 : Value;
        }

        public override long getGTOffset()
        {
            long Value = 0;
            int pos = 0;
            Class_MSICPUService.getMailBoxData(0x10, 0x1, ref pos);
            Value = pos == 0 ? -1 : pos < 0x333 ? 0x333 : pos > 0x733 ? 0x733 : pos;
            if (Value >= 0)
            {
                double volt = Convert.ToDouble(Value) / 1024;
                Value = (int)(((volt * 10000) + 5) / 10);
            }

            return Value >= 0 ? Value * 100 : Value;
        }

        public override long getVolOffset(int Vol)
        {
            long Value = 0;
            int pos = 0;

            Class_MSICPUService.getMailBoxOffsetData(Vol, ref pos);
            Value = pos;
            if (Value >= 0)
            {
                double volt = Convert.ToDouble(Value) / 1024;
                Value = (int)(((volt * 10000) + 5) / 10);
            }
            return Value * 100;
        }

        public override long checkCPUOVSwitch()
        {
            return 0;
        }

        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int Result = 0;
            switch (Temp)
            {
                case (int)SYSTEMINFOR.TEMP1:
                    if (bHWAction)
                    {
                        // The sensor gives distance to TjMax, so subtracting it from TjMax gives
                        // the temperature.
                        if (SystemInfor((int)SYSTEMINFOR.TEMP1, 0) != "") // CPU Temperature
                        {
                            // CPU Temperature = TjMax - Current Temperature
                            m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                        }
                    }
                    Result = m_CPUTemp;
                    break;
                case (int)SYSTEMINFOR.TEMP2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.TEMP2, 0) != "") // System Temperature
                        {
                            int iTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(0x92);
                            // Readings of 0xFF or more are rejected, and the previous temperature
                            // is kept.
                            m_SYSTemp = iTemp < 0xFF ? iTemp : m_SYSTemp;
                        }
                    }
                    Result = m_SYSTemp;
                    break;
                case (int)SYSTEMINFOR.TEMP3:
                    Result = 0;
                    break;
                case (int)SYSTEMINFOR.TEMP4:
                    Result = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case (int)SYSTEMINFOR.TEMP5:// Tj Max
                    Result = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                case (int)SYSTEMINFOR.TEMP6:   // M.O.S. #1
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.TEMP6, 0) != "") // M.O.S. #1
                        {
                            m_MOSTemp1 = 20;
                        }
                    }
                    Result = m_MOSTemp1;
                    break;
                case (int)SYSTEMINFOR.TEMP7:   // M.O.S. #2
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.TEMP7, 0) != "") // M.O.S. #2
                        {
                            m_MOSTemp2 = 25;
                        }
                    }
                    Result = m_MOSTemp2;
                    break;
                case (int)SYSTEMINFOR.TEMP8:   // M.O.S. #3
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.TEMP8, 0) != "") // M.O.S. #3
                        {
                            m_MOSTemp3 = 30;
                        }
                    }
                    Result = m_MOSTemp3;
                    break;
                case (int)SYSTEMINFOR.TEMP9:   // M.O.S. #4
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.TEMP9, 0) != "") // M.O.S. #4
                        {
                            m_MOSTemp4 = 35;
                        }
                    }
                    Result = m_MOSTemp4;
                    break;
                case (int)SYSTEMINFOR.TEMP10:   // M.O.S. #5
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.TEMP10, 0) != "") // M.O.S. #5
                        {
                            m_MOSTemp5 = 40;
                        }
                    }
                    Result = m_MOSTemp5;
                    break;
                case (int)SYSTEMINFOR.TEMP11:   // M.O.S. #6
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.TEMP11, 0) != "") // M.O.S. #6
                        {
                            m_MOSTemp6 = 45;
                        }
                    }
                    Result = m_MOSTemp6;
                    break;
                case (int)SYSTEMINFOR.TEMP12:   // M.O.S. #7
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.TEMP12, 0) != "") // M.O.S. #7
                        {
                            m_MOSTemp7 = 50;
                        }
                    }
                    Result = m_MOSTemp7;
                    break;
                case (int)SYSTEMINFOR.TEMP13:   // M.O.S. #8
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.TEMP13, 0) != "") // M.O.S. #8
                        {
                            m_MOSTemp8 = 55;
                        }
                    }
                    Result = m_MOSTemp8;
                    break;
                case (int)SYSTEMINFOR.TEMP14:   // M.O.S. #9
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.TEMP14, 0) != "") // M.O.S. #9
                        {
                            m_MOSTemp9 = 60;
                        }
                    }
                    Result = m_MOSTemp9;
                    break;
                case (int)SYSTEMINFOR.TEMP15:   // M.O.S. #10
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.TEMP15, 0) != "") // M.O.S. #10
                        {
                            m_MOSTemp10 = 65;
                        }
                    }
                    Result = m_MOSTemp10;
                    break;
                default:
                    break;
            }
            return Result;
        }

        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();

            string sLable;
            int iResult = 0;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.VOLTYPE: // GPU Ratio
                    iResult = vt.GPURatio.Count();
                    for (int i = 0; i < iResult; i++)
                    {
                        sLable = string.Format(@"{0:0.0}", vt.GPURatio[i]);
                        // Labels are inserted at the same positions as the table, so a UI index is
                        // also a table index.
                        csItem.Insert(i, sLable);
                    }
                    break;
                case (int)SYSTEMINFOR.PLL_OVERRIDE:
                    for (int i = 0; i < vt.PLLOverride.Count(); i++)
                    {
                        csItem.Insert(i, vt.PLLOverride[i]);
                    }
                    break;
                case (int)SYSTEMINFOR.VOL3: // Ring Ratio
                    iResult = vt.RingRatio.Count();
                    for (int i = 0; i < iResult; i++)
                    {
                        if (vt.RingRatio[i] == -1)
                            sLable = "Auto";
                        else
                            sLable = string.Format(@"{0:0.0}", vt.RingRatio[i]);
                        csItem.Insert(i, sLable);
                    }
                    break;
                case (int)SYSTEMINFOR.VOL4: // CPU Ratio
                    iResult = vt.Multiplier.Count();
                    for (int i = 0; i < iResult; i++)
                    {
                        sLable = string.Format(@"{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, sLable);
                    }
                    break;
                case (int)SYSTEMINFOR.VOL5: // CPU Freq
                    iResult = vt.FSB.Count();
                    for (int i = 0; i < iResult; i++)
                    {
                        sLable = string.Format(@"{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, sLable);
                    }
                    break;
                case (int)SYSTEMINFOR.VOL6: //CPU Core Voltage Override
                    iResult = vt.Vol1.Count();
                    for (int i = 0; i < iResult; i++)
                    {
                        if (vt.Vol1[i] == -1)
                            sLable = string.Format("Auto", vt.Vol1[i] / (double)VOLT_UNIT);
                        else
                            sLable = string.Format(@"{0:0.0000}", vt.Vol1[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sLable);
                    }
                    break;
                case (int)SYSTEMINFOR.VOL7: //CPU System Agent Voltage Override
                    iResult = vt.Vol2.Count();
                    for (int i = 0; i < iResult; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            sLable = string.Format("Auto", vt.Vol2[i] / (double)VOLT_UNIT);
                        else
                            sLable = string.Format(@"{0:0.0000}", vt.Vol2[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sLable);
                    }
                    break;
                case (int)SYSTEMINFOR.VOL8: //Ring Voltage Override
                    iResult = vt.Vol3.Count();
                    for (int i = 0; i < iResult; i++)
                    {
                        if (vt.Vol3[i] == -1)
                            sLable = string.Format("Auto", vt.Vol3[i] / (double)VOLT_UNIT);
                        else
                            sLable = string.Format(@"{0:0.0000}", vt.Vol3[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sLable);
                    }
                    break;
                case (int)SYSTEMINFOR.VOL9:
                    iResult = vt.Vol4.Count();
                    for (int i = 0; i < iResult; i++)
                    {
                        sLable = string.Format(@"{0:0.0000}", vt.Vol4[i] / (double)VOLT_UNIT);

                        csItem.Insert(i, sLable);
                    }
                    break;
                case (int)SYSTEMINFOR.VOL10:
                    iResult = vt.Vol5.Count();
                    for (int i = 0; i < iResult; i++)
                    {
                        sLable = string.Format(@"{0:0.0000}", vt.Vol5[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sLable);
                    }
                    break;
                case (int)SYSTEMINFOR.VOL11:
                    iResult = vt.Vol6.Count();
                    for (int i = 0; i < iResult; i++)
                    {
                        sLable = string.Format(@"{0:0.0000}", vt.Vol6[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sLable);
                    }
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE: //DRAM Voltage
                case (int)SYSTEMINFOR.DDR_VREF: //DDR VREF
                case (int)SYSTEMINFOR.CHA_VREF: //DDR VREF Channel A
                case (int)SYSTEMINFOR.CHB_VREF: //DDR VREF Channel B
                case (int)SYSTEMINFOR.CHA_VREF_Offset:
                    iResult = vt.DDRRef.Count();
                    for (int i = 0; i < iResult; i++)
                    {
                        sLable = string.Format(@"{0:0.0000}", vt.DDRRef[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sLable);
                    }
                    break;
                case (int)SYSTEMINFOR.GT_VREF: //GT VREF
                    iResult = vt.DDRRef5.Count();
                    for (int i = 0; i < iResult; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            sLable = string.Format("Auto", vt.DDRRef5[i] / (double)VOLT_UNIT);
                        else
                            sLable = string.Format(@"{0:0.0000}", vt.DDRRef5[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sLable);
                    }
                    break;
                case (int)SYSTEMINFOR.OVERRIDE_OFFSET1:
                case (int)SYSTEMINFOR.OVERRIDE_OFFSET2:
                case (int)SYSTEMINFOR.OVERRIDE_OFFSET3:
                case (int)SYSTEMINFOR.OVERRIDE_OFFSET4:
                case (int)SYSTEMINFOR.OVERRIDE_OFFSET5:
                case (int)SYSTEMINFOR.OVERRIDE_OFFSET6:
                    // All six offset items share VolOffset1's labels. Their tables have the same
                    // layout.
                    iResult = vt.VolOffset1.Count();
                    for (int i = 0; i < iResult; i++)
                    {
                        sLable = string.Format(@"{0:0.0000}", vt.VolOffset1[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, sLable);
                    }
                    break;
                case (int)SYSTEMINFOR.FANSETTHRESHOLD:
                    for (int i = 0; i < csFanThreshold.Count(); i++)
                        csItem.Insert(i, csFanThreshold[i]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.PHASE1:
                    for (int i = 0; i < csPhase1.Count(); i++)
                        csItem.Insert(i, csPhase1[i]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.PHASE2:
                case (int)Mainboard.SYSTEMINFOR.PHASE3:
                case (int)Mainboard.SYSTEMINFOR.PHASE4:
                case (int)Mainboard.SYSTEMINFOR.PHASE5:
                case (int)Mainboard.SYSTEMINFOR.PHASE6:
                    for (int i = 0; i < csPhase2To6.Count(); i++)
                        csItem.Insert(i, csPhase2To6[i]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN1TEMPMODE:
                case (int)Mainboard.SYSTEMINFOR.FAN2TEMPMODE:
                case (int)Mainboard.SYSTEMINFOR.FAN3TEMPMODE:
                case (int)Mainboard.SYSTEMINFOR.FAN4TEMPMODE:
                case (int)Mainboard.SYSTEMINFOR.FAN5TEMPMODE:
                    for (int i = 0; i < csFanCtl.Count(); i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
                default:
                    break;
            }
            return iResult;
        }

        public override double getCPUClock(bool bHWAction = false)
        {
            double fsb = 0;
            fsb = Class_PELRAVELClockService.GetClockValue();
            return fsb;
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

        public override void setCoreCPUMutilper(List<float>  ratio)
        {
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }

        public override void setCPUMutilperMailbox(float value)
        {
            UInt32 Data = 0;
            UInt32 u32MiscPwrMgmt = 0;
            Class_PELRAVELCommService.writeMSR(0x150, 0x0, 0x80000010);
            u32MiscPwrMgmt = Class_PELRAVELCommService.readMSR(0x150, ref Data);
            // This is a read-modify-write of MSR 0x150 that clears the low byte and keeps the
            // upper bits.
            u32MiscPwrMgmt &= System.Convert.ToUInt32(0xFFFFFF00);
            Class_PELRAVELCommService.writeMSR(0x150, u32MiscPwrMgmt, 0x80000011);
        }

        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }

        public override int getCPUFan(bool bHWAction = false)
        {
            // No read happens while a fan setting is being written. The cached value is returned
            // instead.
            if (!bsetFanControl && bHWAction && (SystemInfor((int)SYSTEMINFOR.FAN1, 0) != ""))
            {
                int iFanSpeed = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC2);
                // A reading of 0x4444 or more is treated as invalid, and the last good speed is
                // kept.
                m_CPUFan = iFanSpeed < 0x4444 ? iFanSpeed : m_CPUFan;
            }
            return m_CPUFan;
        }

        public override int getSYSFan1(bool bHWAction = false)
        {
            if (!bsetFanControl && bHWAction && (SystemInfor((int)SYSTEMINFOR.FAN2, 0) != ""))
            {
                int iFanSpeed = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
                m_SYSFan1 = iFanSpeed < 0x4444 ? iFanSpeed : m_SYSFan1;
            }
            return m_SYSFan1;
        }

        public override int getSYSFan2(bool bHWAction = false)
        {
            if (!bsetFanControl && bHWAction && (SystemInfor((int)SYSTEMINFOR.FAN3, 0) != ""))
            {
                int iFanSpeed = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC4);
                m_SYSFan2 = iFanSpeed < 0x4444 ? iFanSpeed : m_SYSFan2;
            }
            return m_SYSFan2;
        }

        public override int getSYSFan3(bool bHWAction = false)
        {
            if (!bsetFanControl && bHWAction && (SystemInfor((int)SYSTEMINFOR.FAN4, 0) != ""))
            {
                int iFanSpeed = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC4);
                m_SYSFan3 = iFanSpeed < 0x4444 ? iFanSpeed : m_SYSFan3;
            }
            return m_SYSFan3;
        }

        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((int)SYSTEMINFOR.FAN5, 0) != "")
                m_SYSFan4 = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
            // This returns 0 instead of caching a fallback, and only for readings above 0x4444.
            return m_SYSFan4 > 0x4444 ? 0 : m_SYSFan4;
        }

        public override int getSYSFan5(bool bHWAction = false)
        {
            return m_SYSFan5 = 0;
        }

        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float Result = 0;
            pos1 = 0;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.VOL1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL1, 0) != "")
                    {
                        int gpuratio = 0;
                        gpuratio = Class_PELRAVELCommService.readMemory(0xFED15949);
                        double Freqval = getCPUClock(true) == 0 ? 100: getCPUClock();
                        // This is the GPU ratio times half the base clock, times 100000. When
                        // getCPUClock reads 0, 100 is used as the clock.
                        m_GPUFrequency = gpuratio * (float)(Freqval / 2) * 100000;
                    }
                    Result = m_GPUFrequency;
                    break;
                case (int)SYSTEMINFOR.VOLTYPE: // Index of Gpu ratio
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL1, 0) != "")
                    {
                        int gpuratio = 0;
                        gpuratio = Class_PELRAVELCommService.readMemory(0xFED15949);
                        // The index of the current GPU ratio in the table is -1 when the ratio is
                        // not in it.
                        pos1 = vt.GPURatio.IndexOf((int)gpuratio); // get gpu Ratio Index by Gpu Ratio
                    }
                    Result = pos1;
                    break;
                case (int)SYSTEMINFOR.VOL3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL3, 0) != "")
                    {
                        float RingRatio = getRingsetMutilper(true);
                        // A ring ratio of 0 or 80 is shown as the -1 "Auto" entry. If the ratio is
                        // not in the table, pos1 is -1.
                        float tmp = RingRatio != 0 && RingRatio != 80 ? RingRatio : -1;
                        pos1 = vt.RingRatio.IndexOf(tmp);
                    }
                    Result = pos1;
                    break;
                case (int)SYSTEMINFOR.VOL6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL6, 0) != "")
                    {
                        m_Vol1 = getSVIDOffset();
                        // The override read back from the CPU rarely equals a table entry exactly.
                        // The nearest entry by absolute difference is chosen and its value is
                        // cached. OrderBy is stable, so on a tie the lower index wins. First
                        // throws if the table is empty, that is, if buildVolTable1 never ran.
                        pos1 = vt.Vol1.IndexOf((int)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    Result = m_Vol1;
                    break;
                case (int)SYSTEMINFOR.VOL7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL7, 0) != "")
                    {
                        m_Vol2 = getVCoreVID() + getVCoreOffset();
                        // This snaps to the nearest Vol2 entry. The -1 Auto entry can only win
                        // when the reading is also -1, because getVCoreVID adds 0.
                        pos1 = vt.Vol2.IndexOf((int)vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count)
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    Result = m_Vol2;
                    break;
                case (int)SYSTEMINFOR.VOL8:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL8, 0) != "")
                    {
                        m_Vol3 = getRingOffset();
                        pos1 = vt.Vol3.IndexOf((int)vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count)
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    Result = m_Vol3;
                    break;
                case (int)SYSTEMINFOR.VOL9:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL9, 0) != "")
                    {
                        byte value = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x01));
                        // A raw 0x40 is folded to code 0, so it maps to the first table entry. Any
                        // code not in the table leaves pos1 at -1 and keeps the previous m_Vol4.
                        if (value == 0x40)
                            value = 0;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(value);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    Result = m_Vol4;
                    break;
                case (int)SYSTEMINFOR.VOL10:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL10, 0) != "")
                    {
                        byte value = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x02));
                        if (value == 0x40)
                            value = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(value);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    Result = m_Vol5;
                    break;
                case (int)SYSTEMINFOR.VOL11:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL11, 0) != "")
                    {
                        byte value = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x01));
                        // This register is folded on 0x80, not on 0x40. Code 0 then lands on the
                        // 1.50 V entry.
                        if (value == 0x80)
                            value = 0;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(value);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    Result = m_Vol6;
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE: // mSMBus 0x26/0x02
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE, 0) != "")
                    {
                        byte value = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x02));
                        if (value == 64)
                            value = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(value);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    Result = m_RefVol1;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF: // mSMBus 0x26/0x03
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF, 0) != "")
                    {
                        byte value = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x03));
                        if (value == 64)
                            value = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(value);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol2 = vt.DDRRef[pos1];
                    }
                    Result = m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.CHA_VREF: // mSMBus 0x28/0x01
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CHA_VREF, 0) != "")
                    {
                        byte value = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x01));
                        if (value == 64)
                            value = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(value);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol3 = vt.DDRRef[pos1];
                    }
                    Result = m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.CHB_VREF: // mSMBus 0x28/0x02
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CHB_VREF, 0) != "")
                    {
                        byte value = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x02));
                        if (value == 64)
                            value = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(value);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol4 = vt.DDRRef[pos1];
                    }
                    Result = m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.GT_VREF:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GT_VREF, 0) != "")
                    {
                        m_RefVol5 = getGTOffset();
                        pos1 = vt.DDRRef5.IndexOf((int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    Result = m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.CHA_VREF_Offset:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CHA_VREF_Offset, 0) != "")
                    {
                        byte value = Convert.ToByte(Class_MSISMBService.ByteRead(0xff, 0xff));
                        if (value == 64)
                            value = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(value);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol6 = vt.DDRRef[pos1];
                    }
                    Result = m_RefVol6;
                    break;
                case (int)SYSTEMINFOR.OVERRIDE_OFFSET1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.OVERRIDE_OFFSET1, 0) != "")
                    {
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    Result = m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.OVERRIDE_OFFSET2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.OVERRIDE_OFFSET2, 0) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    Result = m_VolOffset2;
                    break;
                case (int)SYSTEMINFOR.OVERRIDE_OFFSET3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.OVERRIDE_OFFSET3, 0) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    Result = m_VolOffset3;
                    break;
                case (int)SYSTEMINFOR.OVERRIDE_OFFSET4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.OVERRIDE_OFFSET4, 0) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    Result = m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.OVERRIDE_OFFSET5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.OVERRIDE_OFFSET5, 0) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    Result = m_VolOffset5;
                    break;
                case (int)SYSTEMINFOR.OVERRIDE_OFFSET6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.OVERRIDE_OFFSET6, 0) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    Result = m_VolOffset6;
                    break;
                case (int)SYSTEMINFOR.CPU_SENNSOR_VOLT:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_SENNSOR_VOLT, 0) != "")
                    {
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }
                    Result = m_HWVol1 * 100;
                    break;
                case (int)SYSTEMINFOR.DDR_SENNSOR_VOLT:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_SENNSOR_VOLT, 0) != "")
                    {
                        // The read is retried up to 7 times while it returns 0 or less. The last
                        // value is kept even if it is still 0.
                        for (int tryCatch = 0; ; tryCatch++)
                        {
                            // The raw reading is doubled before scaling.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2.0f;
                            if (tryCatch > 5 || m_HWVol2 > 0)
                                break;
                        }
                    }
                    Result = m_HWVol2 * 100;
                    break;
                case (int)SYSTEMINFOR.GPU_SENNSOR_VOLT:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GPU_SENNSOR_VOLT, 0) != "")
                    {
                        for (int tryCatch = 0; ; tryCatch++)
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                            if (tryCatch > 5 || m_HWVol3 > 0)
                                break;
                        }
                    }
                    Result = m_HWVol3 * 100;
                    break;
                case (int)SYSTEMINFOR.VOLT4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLT4, 0) != "")
                    {
                        for (int tryCatch = 0; ; tryCatch++)
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x85);
                            if (tryCatch > 5 || m_HWVol4 > 0)
                                break;
                        }
                    }
                    Result = m_HWVol4 * 100;
                    break;
                case (int)SYSTEMINFOR.FIVE_VOLT_SENSOR:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.FIVE_VOLT_SENSOR, 0) != "")
                    {
                        for (int tryCatch = 0; ; tryCatch++)
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2f;
                            if (tryCatch > 5 || m_HWVol5 > 0)
                                break;
                        }
                    }
                    Result = m_HWVol5 * 100;
                    break;
                case (int)SYSTEMINFOR.TWELVE_VOLT_SENSOR:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.TWELVE_VOLT_SENSOR, 0) != "")
                    {
                        for (int tryCatch = 0; ; tryCatch++)
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8E);
                            if (tryCatch > 5 || m_HWVol6 > 0)
                                break;
                        }
                    }
                    Result = m_HWVol6 * 100;
                    break;
                case (int)SYSTEMINFOR.IMDEPENDENT_5VSBSENESOR:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.IMDEPENDENT_5VSBSENESOR, 0) != "")
                    {
                        for (int tryCatch = 0; ; tryCatch++)
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (tryCatch > 5 || m_HWVol7 > 0)
                                break;
                        }
                    }
                    Result = m_HWVol7 * 100;
                    break;
                default:
                    break;
            }
            // Table voltages are kept in VOLT_UNIT (1/100000 V), so this returns volts. Sensor
            // readings were multiplied by 100 first. A sensor value of 1200 therefore becomes
            // 1200*100/100000 = 1.2. pos1 carries the table index, or -1 when the value is not in
            // the table.
            return Result / VOLT_UNIT;
        }

        public override double getVolDefault(int Vol)
        {
            double Result = -1;
            switch (Vol)
            { 
                case (int)SYSTEMINFOR.VOL3:
                    float dRingRatio = 0.0f;

                    dRingRatio = getDefaultRingMutilper();
                    // A default ring ratio of 0 or 80 maps to index 0, which is the Auto entry.
                    if ((int)dRingRatio == 0 || (int)dRingRatio == 80)
                    {
                        Result = 0;
                    }
                    else
                    {
                        Result = vt.RingRatio.IndexOf((int)dRingRatio);
                    }
                    break;
                case (int)SYSTEMINFOR.VOL4:
                    int coremax = 0;
                    int corelow = 0;
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref coremax, ref corelow);
                    Result = vt.Multiplier.IndexOf((int)coremax);
                    break;
                case (int)SYSTEMINFOR.VOLTYPE:
                    if (SystemInfor((int)SYSTEMINFOR.VOL1, 0) != "")
                    {
                        int gpuratio = 0;
                        gpuratio = Class_PELRAVELCommService.readMemory(0xFED15998);
                        Result = Convert.ToDouble(vt.GPURatio.IndexOf((int)gpuratio));
                    }
                    break;
                case (int)SYSTEMINFOR.VOL6:
                    long vol1 = 180000;
                    // The default index is 180000's position, or -1's position when the table
                    // starts with Auto. The result is -1 when neither value is present.
                    if (vt.Vol1[0] < 0)
                        vol1 = -1;
                    Result = vt.Vol1.IndexOf(vol1);
                    break;
                case (int)SYSTEMINFOR.VOL7:
                    long vol2 = 120000;
                    if (vt.Vol2[0] < 0)
                        vol2 = -1;
                    Result = vt.Vol2.IndexOf(vol2);
                    break;
                case (int)SYSTEMINFOR.VOL8:
                    long vol3 = 120000;
                    if (vt.Vol3[0] < 0)
                        vol3 = -1;
                    Result = vt.Vol3.IndexOf(vol3);
                    break;
                case (int)SYSTEMINFOR.VOL9:
                    Result = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.VOL10:
                    Result = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.VOL11:
                    Result = vt.Vol6ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE:
                case (int)SYSTEMINFOR.DDR_VREF:
                case (int)SYSTEMINFOR.CHA_VREF:
                case (int)SYSTEMINFOR.CHB_VREF:
                case (int)SYSTEMINFOR.CHA_VREF_Offset:
                    // Code 0 is the default. In the DDRRef table that is index 63, or 0.75 V.
                    Result = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.GT_VREF:
                    long vol5 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        vol5 = -1;
                    Result = vt.DDRRef5.IndexOf(vol5);
                    break;
                case (int)SYSTEMINFOR.OVERRIDE_OFFSET1:
                case (int)SYSTEMINFOR.OVERRIDE_OFFSET2:
                case (int)SYSTEMINFOR.OVERRIDE_OFFSET3:
                case (int)SYSTEMINFOR.OVERRIDE_OFFSET4:
                case (int)SYSTEMINFOR.OVERRIDE_OFFSET5:
                case (int)SYSTEMINFOR.OVERRIDE_OFFSET6:
                    // All six offsets share VolOffset2's table layout, so the default is index 0
                    // (no offset).
                    Result = vt.VolOffset2.IndexOf(0);
                    break;
                default:
                    break;
            }
            return Result;
        }

        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool Result = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.VOL5:
                    // The FSB warns outside 97..103. The other voltages warn at or above their
                    // upper threshold.
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        Result = true;
                    break;
                case (int)SYSTEMINFOR.VOL6:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        Result = true;
                    break;
                case (int)SYSTEMINFOR.VOL7:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        Result = true;
                    break;
                case (int)SYSTEMINFOR.VOL8:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        Result = true;
                    break;
                case (int)SYSTEMINFOR.VOL9:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        Result = true;
                    break;
                case (int)SYSTEMINFOR.VOL10:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        Result = true;
                    break;
                case (int)SYSTEMINFOR.VOL11:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        Result = true;
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE:
                case (int)SYSTEMINFOR.DDR_VREF:
                case (int)SYSTEMINFOR.CHA_VREF:
                case (int)SYSTEMINFOR.CHB_VREF:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        Result = true;
                    break;
                case (int)SYSTEMINFOR.GT_VREF:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        Result = true;
                    break;
                case (int)SYSTEMINFOR.CHA_VREF_Offset:
                    Result = false;
                    break;
                case (int)SYSTEMINFOR.OVERRIDE_OFFSET1:
                case (int)SYSTEMINFOR.OVERRIDE_OFFSET2:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset1_Upper)
                        Result = true;
                    break;
                case (int)SYSTEMINFOR.OVERRIDE_OFFSET3:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        Result = true;
                    break;
                case (int)SYSTEMINFOR.OVERRIDE_OFFSET4:
                case (int)SYSTEMINFOR.OVERRIDE_OFFSET5:
                case (int)SYSTEMINFOR.OVERRIDE_OFFSET6:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        Result = true;
                    break;
                default:
                    break;
            }
            return Result;
        }

        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.VOL5:
                    // When 97 or 103 is not in the FSB table, the range falls back to the first or
                    // last index.
                    minIndex = vt.FSB.IndexOf((int)97) > -1 ? vt.FSB.IndexOf((int)97) : 0;
                    maxIndex = vt.FSB.IndexOf((int)103) > -1 ? vt.FSB.IndexOf((int)103) : vt.FSB.Count -1;
                    break;
                case (int)SYSTEMINFOR.VOL6:
                    // maxIndex is the entry closest to the upper warning threshold, and minIndex
                    // is always 0.
                    var vol6 = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                    if (vt.Vol1.IndexOf((int)vol6) > -1)
                        maxIndex = vt.Vol1.IndexOf((int)vol6);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL7:
                    var vol7 = vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    if (vt.Vol2.IndexOf((int)vol7) > -1)
                        maxIndex = vt.Vol2.IndexOf((int)vol7);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL8:
                    var vol8 = vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf((int)vol8) > -1)
                        maxIndex = vt.Vol3.IndexOf((int)vol8);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL9:
                    var vol9 = vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf((int)vol9) > -1)
                        maxIndex = vt.Vol4.IndexOf((int)vol9);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL10:
                    var vol10 = vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf((int)vol10) > -1)
                        maxIndex = vt.Vol5.IndexOf((int)vol10);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL11:
                    var vol11 = vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf((int)vol11) > -1)
                        maxIndex = vt.Vol6.IndexOf((int)vol11);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE:
                case (int)SYSTEMINFOR.DDR_VREF:
                case (int)SYSTEMINFOR.CHA_VREF:
                case (int)SYSTEMINFOR.CHB_VREF:
                    var vol12 = vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf((int)vol12) > -1)
                        maxIndex = vt.DDRRef.IndexOf((int)vol12);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.GT_VREF:
                    var vol13 = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf((int)vol13) > -1)
                        maxIndex = vt.DDRRef5.IndexOf((int)vol13);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.OVERRIDE_OFFSET1:
                case (int)SYSTEMINFOR.OVERRIDE_OFFSET2:
                    var vol14 = vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                    if (vt.VolOffset1.IndexOf((int)vol14) > -1)
                        maxIndex = vt.VolOffset1.IndexOf((int)vol14);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.OVERRIDE_OFFSET3:
                    var vol15 = vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    if (vt.VolOffset3.IndexOf((int)vol15) > -1)
                        maxIndex = vt.VolOffset3.IndexOf((int)vol15);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.OVERRIDE_OFFSET4:
                case (int)SYSTEMINFOR.OVERRIDE_OFFSET5:
                case (int)SYSTEMINFOR.OVERRIDE_OFFSET6:
                    var vol16 = vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    if (vt.VolOffset4.IndexOf((int)vol16) > -1)
                        maxIndex = vt.VolOffset4.IndexOf((int)vol16);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;

                    minIndex = 0;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// This returns |a - b| truncated to int. It is the distance used to pick the nearest table
        /// entry. Both longs are cast to int first, so the values must stay within int range, which
        /// every table here does.
        /// </summary>
        private int GetVoltageDiscount(long a, long b)
        {
            int val = (int)a - (int)b;
            double valpow = Math.Pow(val, 2);
            double valuedbl = Math.Sqrt(valpow);

            return (int)valuedbl;
        }

        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B) / 1000f;
            return m_GPUSensorVolt;
        }

        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                for (int tryCatch = 0; ; tryCatch++)
                {
                    // The raw value is taken as millivolts and doubled. The loop retries up to 7
                    // times while the result is 0 or less.
                    m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) / 1000f * 2f;
                    if (tryCatch > 5 || m_CPUSensorVolt > 0)
                        break;
                }
            }
            return m_CPUSensorVolt;
        }

        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                for (int tryCatch = 0; ; tryCatch++)
                {
                    m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x83) / 1000f * 2f;
                    if (tryCatch > 5 || m_33SensorVolt > 0)
                        break;
                }
            }
            return m_33SensorVolt;
        }

        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                for (int tryCatch = 0; ; tryCatch++)
                {
                    // The 5 V reading is scaled by 5 here, while getVol's FIVE_VOLT_SENSOR case
                    // doubles its register.
                    m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C) / 1000f * 5f;
                    if (tryCatch > 5 || m_5SensorVolt > 0)
                        break;
                }
            }
            return m_5SensorVolt;
        }

        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                for (int tryCatch = 0; ; tryCatch++)
                {
                    // The 12 V rail reading is scaled by 11.
                    m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) / 1000f * 11f;
                    if (tryCatch > 5 || m_12SensorVolt > 0)
                        break;
                }
            }
            return m_12SensorVolt;
        }

        private void buildVolTable1()
        {
            for (int i = 000000; i <= 1840; i++)
            {
                vt.Vol1ToSMBVal.Add(i);
                // This gives 1841 entries in steps of 100, from 120000 (1.20 V) to 120000 +
                // 1840*100 = 304000 (3.04 V). The largest product, 1840*184000, still fits in int.
                // There is no Auto entry, so the Vol1[0] < 0 test in getVolDefault is false here.
                vt.Vol1.Add(120000 + Math.Abs(i * 184000 / 1840));
            }
        }

        private void buildVolTable2()
        {
            int iMax = 1300;
            long iMaxOver = 210000;
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);

            for (int i = VOLTAGE; i <= iMax; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                // Index 0 is the -1 Auto entry. After it come 1301 entries in steps of 100, from
                // 80000 (0.80 V) to 210000 (2.10 V). Each entry's SMB value equals its index minus
                // 1.
                vt.Vol2.Add(80000 + Math.Abs(i * (iMaxOver - 80000) / iMax));
            }
        }

        private void buildVolTable3()
        {
            int iMax = 1300;
            long iMaxOver = 210000;
            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);

            for (int i = VOLTAGE; i <= iMax; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(80000 + Math.Abs(i * (iMaxOver - 80000) / iMax));
            }
        }
        private void buildVolTable4()
        {
            for (byte i = 0x0; i <= 0x3F; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                // Codes 0x00..0x3F map to 105000 + 1000*i, which is 1.05..1.68 V. Index and SMB
                // code are the same.
                vt.Vol4.Add(105000 + 1000 * i);
            }
        }

        private void buildVolTable5()
        {
             for (byte i = 0x0; i <= 0x3F; i++)
             {
                vt.Vol5ToSMBVal.Add(i);
                // Codes 0x00..0x3F map to 1.50..2.13 V in steps of 10 mV.
                vt.Vol5.Add(150000 + 1000 * i);
             }
        }
        private void buildVolTable6()
        {
            for (int i = 143; i >= 129; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                // The first run covers codes 143 down to 129 and gives 135000 + 1000*(143-i),
                // which is 1.35..1.49 V. The second run covers codes 0..30 and gives 150000 +
                // 1000*i, which is 1.50..1.80 V. Code 0 sits at index 15, and getVolDefault uses
                // that as the default.
                vt.Vol6.Add(135000 + Math.Abs((i-143) * 14000/(129-143)));
            }
            for (int i = 0; i <= 30; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add((150000 + Math.Abs(i * 30000/ 30)));
            }
        }
        private void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                // There are 991 entries, from 0 to 495000 in steps of 500 (5 mV).
                vt.VolOffset1.Add(i * 500);
            }
        }
        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i*500);
            }
        }
        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i*500);
            }
        }
        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i*500);
            }
        }
        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i*500);
            }
        }
        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i*500);
            }
        }

        private void buildTable(Mainboard.SYSTEMINFOR Vol)
        {
            switch ((int)Vol)
            {
                case (int)SYSTEMINFOR.VOLTYPE:
                    // CPU-derived tables are built only once. An existing list is not refilled.
                    if (vt.GPURatio.Count==0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.PLL_OVERRIDE:
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case (int)SYSTEMINFOR.VOL3:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.VOL4:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.VOL5:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.VOL6:
                    if (SystemInfor((int)SYSTEMINFOR.VOL6, 0) != "")
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.VOL7:
                    if (SystemInfor((int)SYSTEMINFOR.VOL7, 0) != "")
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.VOL8:
                    if (SystemInfor((int)SYSTEMINFOR.VOL8, 0) != "")
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.VOL9:
                    if (SystemInfor((int)SYSTEMINFOR.VOL9, 0) != "")
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.VOL10:
                    if (SystemInfor((int)SYSTEMINFOR.VOL10, 0) != "")
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.VOL11:
                    if (SystemInfor((int)SYSTEMINFOR.VOL11, 0) != "")
                        buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE, 0) != "")
                        buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.GT_VREF:
                    if (SystemInfor((int)SYSTEMINFOR.GT_VREF, 0) != "")
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.OVERRIDE_OFFSET1:
                    if (SystemInfor((int)SYSTEMINFOR.OVERRIDE_OFFSET1, 0) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.OVERRIDE_OFFSET2:
                    if (SystemInfor((int)SYSTEMINFOR.OVERRIDE_OFFSET2, 0) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.OVERRIDE_OFFSET3:
                    if (SystemInfor((int)SYSTEMINFOR.OVERRIDE_OFFSET3, 0) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.OVERRIDE_OFFSET4:
                    if (SystemInfor((int)SYSTEMINFOR.OVERRIDE_OFFSET4, 0) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.OVERRIDE_OFFSET5:
                    if (SystemInfor((int)SYSTEMINFOR.OVERRIDE_OFFSET5, 0) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.OVERRIDE_OFFSET6:
                    if (SystemInfor((int)SYSTEMINFOR.OVERRIDE_OFFSET6, 0) != "")
                        buildVolOffsetTable6();
                    break;
                case (int)SYSTEMINFOR.PHASE1:
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                case (int)SYSTEMINFOR.PHASE2:
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;
                case (int)SYSTEMINFOR.FANSETTHRESHOLD:
                    string strResult;
                    for (int i = 1; i <= 50; i++)
                    {
                        // The thresholds run from 100 to 5000 rpm in 100 rpm steps.
                        strResult = (i * 100) + " rpm";
                        csFanThreshold.Add(strResult);
                    }
                    break;
                case (int)SYSTEMINFOR.FAN1TEMPMODE:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                case (int)SYSTEMINFOR.VOL1:
                    break;
                case (int)SYSTEMINFOR.DDR_CA_VREF:
                    break;
                case (int)SYSTEMINFOR.DDR_VREF:
                    break;
                case (int)SYSTEMINFOR.CHA_VREF:
                    break;
                case (int)SYSTEMINFOR.CHB_VREF:
                    break;
                case (int)SYSTEMINFOR.CHA_VREF_Offset:
                    break;
                default:
                    break;
            }
        }

        private void buildRefVolTable()
        {
            for (int i = 63; i >= VOLTAGE; i--)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                // Codes 63 down to 0 map to 43500 + 500*(63-i), which is 0.435..0.750 V. Code 0
                // comes last, at index 63. Codes 65..80 then map to 77500 + 2500*(i-65), which is
                // 0.775..1.150 V. Code 64 is skipped, and getVol reads a raw 64 as 0.
                vt.DDRRef.Add(43500 + Math.Abs((i - 63) * 31500/(0-63)));
            }
            for (int i = 65; i <= 80; i++)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(77500 + Math.Abs((i - 65) * 37500/(80-65)));
            }
        }

        private void buildRefVolTable5()
        {
            int iMax = 1300;
            long iMaxOver = 210000;

            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);

            for (int i = VOLTAGE; i <= iMax; i++)
            {
                vt.DDRRef5ToSMBVal.Add(i);
                vt.DDRRef5.Add(80000 + Math.Abs(i * (iMaxOver - 80000) / iMax));
            }
        }

        public override int getIndexFromMBTable(int Type, byte result)
        {
            return 0;
        }

        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            // This waits in 50 ms steps until a running setFanControl or setFanTempControl clears
            // bsetFanControl. That way the mode is not read halfway through a write.
            while(bsetFanControl)
            {
                Thread.CurrentThread.Join(50);
            }

            int sFanControl = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.FAN1TEMPMODE:
                    sFanControl = Class_PELRAVELSuperIOService.hw_getnFanControl(0x03, ref CPUFanSpeed);// = CPU Fan
                    break;
                case (int)SYSTEMINFOR.FAN2TEMPMODE:
                    sFanControl = Class_PELRAVELSuperIOService.hw_getnFanControl(0x01, ref CPUFanSpeed);// = System Fan 1
                    break;
                case (int)SYSTEMINFOR.FAN3TEMPMODE:
                    sFanControl = Class_PELRAVELSuperIOService.hw_getnFanControl(0x11, ref CPUFanSpeed);// = System Fan 2
                    break;
                case (int)SYSTEMINFOR.FAN4TEMPMODE:
                    sFanControl = Class_PELRAVELSuperIOService.hw_getnFanControl(0x11, ref CPUFanSpeed);// = System Fan 2
                    break;
                case (int)SYSTEMINFOR.FAN5TEMPMODE:
                    sFanControl = Class_PELRAVELSuperIOService.hw_getnFanControl(0x01, ref CPUFanSpeed);// = System Fan 1
                    break;
                default:
                    break;
            }
            return sFanControl;
        }

        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int sFanControl = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.FAN1TEMPMODE:
                    // These indices point into the list filled by hw_getnDefaultValue in the
                    // constructor. A shorter list throws here.
                    sFanControl = DefaultValue[46];// = CPU Fan
                    break;
                case (int)SYSTEMINFOR.FAN2TEMPMODE:
                    sFanControl = DefaultValue[45];// = System Fan 1
                    break;
                case (int)SYSTEMINFOR.FAN3TEMPMODE:
                    sFanControl = DefaultValue[47];// = System Fan 2
                    break;
                case (int)SYSTEMINFOR.FAN4TEMPMODE:
                    sFanControl = DefaultValue[47];// = System Fan 2
                    break;
                case (int)SYSTEMINFOR.FAN5TEMPMODE:
                    sFanControl = DefaultValue[45];// = System Fan 1
                    break;
                default:
                    break;
            }
            return sFanControl;
        }

        public override void setFanControl(int Fan, int pos)
        {
            // While this flag is set, the fan speed getters skip hardware reads and getFanControl
            // and getFanTempControl wait. The flag must be cleared on every path, so any new early
            // return has to clear it.
            bsetFanControl = true;
            int iTemp = 0 * 255 / 10 / 10;
            int iTemp1 = 0 * 255 / 10 / 10;
            // Positions 0..3 map to 100/75/50/25 % with PWM 0xFF/0xBF/0x7F/0x3F. Any other
            // position falls back to 50 % (0x7F).
            switch (pos)
            {
                case 0x00:
                    iTemp = 100;
                    iTemp1 = 0xff;
                    break;
                case 0x01:
                    iTemp = 75;
                    iTemp1 = 0xbf;
                    break;
                case 0x02:
                    iTemp = 50;
                    iTemp1 = 0x7f;
                    break;
                case 0x03:
                    iTemp = 25;
                    iTemp1 = 0x3f;
                    break;
                default:
                    iTemp = 50;
                    iTemp1 = 0x7f;
                    break;
            }

            switch (Fan)
            {
                case (int)SYSTEMINFOR.FAN1TEMPMODE:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x02, 0x42);// 66 = CPU Fan
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x36, 0x1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x37, iTemp1);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x02, iTemp, iTemp, 0x20, 0x20, 0x20, 0x79);// = CPU Fan
                    break;
                case (int)SYSTEMINFOR.FAN2TEMPMODE:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x40);// 64 = System Fan 1
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x36, 0x1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x37, iTemp1);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01, iTemp, iTemp, 0x20, 0x20, 0x20, 0x77);// = System Fan 1
                    break;
                case (int)SYSTEMINFOR.FAN3TEMPMODE:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x02, 0x40);// 64 = System Fan 2
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x36, 0x1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x37, iTemp1);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x03, iTemp, iTemp, 0x20, 0x20, 0x20, 0x77);// = System Fan 2
                    break;
                case (int)SYSTEMINFOR.FAN4TEMPMODE:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x02, 0x40);// 64 = System Fan 2
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x36, 0x1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x37, iTemp1);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x03, iTemp, iTemp, 0x20, 0x20, 0x20, 0x77);// = System Fan 2
                    break;
                case (int)SYSTEMINFOR.FAN5TEMPMODE:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x40);// 64 = System Fan 1
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x36, 0x1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x37, iTemp1);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01, iTemp, iTemp, 0x20, 0x20, 0x20, 0x77);// = System Fan 1
                    break;
                default:
                    break;
            }
            bsetFanControl = false;
        }

        public override string FanControlPosToValue(int pos)
        {
            string sResult = "";
            // pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as
            // setFanControl and csFanCtl.
            int iTemp = 100 - (pos * 25);
            sResult = string.Format("{0}", iTemp);
            sResult += " %";
            return sResult;
        }

        public override void getFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            while(bsetFanControl)
            {
                Thread.CurrentThread.Join(50);
            }
            byte fanspeed_low_limit = 0;
            byte fanspeed_high_limit = 0;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.FAN1TEMPMODE:
                    fanspeed_low_limit = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x27);
                    // The register holds 0..255 and is turned into a rounded percent. For example,
                    // 128 gives 128/255*1000 = 501.96, plus 5 is 506.96, which becomes 506 and
                    // then 50.
                    MinSpeed = (int)((fanspeed_low_limit / 255.0f) * 1000 + 5) / 10;
                    fanspeed_high_limit = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x2A);
                    MaxSpeed = (int)((fanspeed_high_limit / 255.0f) * 1000 + 5) / 10;
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x24);
                    break;
                case (int)SYSTEMINFOR.FAN2TEMPMODE:
                    fanspeed_low_limit = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x27);
                    MinSpeed = (int)((fanspeed_low_limit / 255.0f) * 1000 + 5) / 10;
                    fanspeed_high_limit = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x2A);
                    MaxSpeed = (int)((fanspeed_high_limit / 255.0f) * 1000 + 5) / 10;
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
                    break;
                case (int)SYSTEMINFOR.FAN3TEMPMODE:
                    fanspeed_low_limit = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x27);
                    MinSpeed = (int)((fanspeed_low_limit / 255.0f) * 1000 + 5) / 10;
                    fanspeed_high_limit = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x2A);
                    MaxSpeed = (int)((fanspeed_high_limit / 255.0f) * 1000 + 5) / 10;
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x24);
                    break;
                case (int)SYSTEMINFOR.FAN4TEMPMODE:
                    fanspeed_low_limit = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x27);
                    MinSpeed = (int)((fanspeed_low_limit / 255.0f) * 1000 + 5) / 10;
                    fanspeed_high_limit = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x2A);
                    MaxSpeed = (int)((fanspeed_high_limit / 255.0f) * 1000 + 5) / 10;
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x24);
                    break;
                case (int)SYSTEMINFOR.FAN5TEMPMODE:
                    fanspeed_low_limit = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x27);
                    MinSpeed = (int)((fanspeed_low_limit / 255.0f) * 1000 + 5) / 10;
                    fanspeed_high_limit = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x2A);
                    MaxSpeed = (int)((fanspeed_high_limit / 255.0f) * 1000 + 5) / 10;
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
                    break;
                default:
                    break;
            }
        }

        public override void getAutoFan(int FanControl, ref int MinSpeed, ref int MaxSpeed)
        {
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.FAN1TEMPMODE:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x02, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.FAN2TEMPMODE:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x01, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.FAN3TEMPMODE:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x03, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.FAN4TEMPMODE:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x03, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.FAN5TEMPMODE:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x01, ref MinSpeed, ref MaxSpeed);
                    break;
                default:
                    break;
            }
        }

        public override void getDefaultFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            byte fanspeed_low_limit = 0;
            byte fanspeed_high_limit = 0;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.FAN1TEMPMODE:
                    fanspeed_low_limit = (byte)DefaultValue[10];
                    MinSpeed = (int)((fanspeed_low_limit / 255.0f) * 1000 + 5) / 10;
                    fanspeed_high_limit = (byte)DefaultValue[13];
                    MaxSpeed = (int)((fanspeed_high_limit / 255.0f) * 1000 + 5) / 10;
                    LowTemp = (byte)DefaultValue[15];
                    HighTemp = (byte)DefaultValue[17];
                    break;
                case (int)SYSTEMINFOR.FAN2TEMPMODE:
                    fanspeed_low_limit = (byte)DefaultValue[1];
                    MinSpeed = (int)((fanspeed_low_limit / 255.0f) * 1000 + 5) / 10;
                    fanspeed_high_limit = (byte)DefaultValue[4];
                    MaxSpeed = (int)((fanspeed_high_limit / 255.0f) * 1000 + 5) / 10;
                    LowTemp = (byte)DefaultValue[6];
                    HighTemp = (byte)DefaultValue[8];
                    break;
                case (int)SYSTEMINFOR.FAN3TEMPMODE:
                    fanspeed_low_limit = (byte)DefaultValue[19];
                    MinSpeed = (int)((fanspeed_low_limit / 255.0f) * 1000 + 5) / 10;
                    fanspeed_high_limit = (byte)DefaultValue[22];
                    MaxSpeed = (int)((fanspeed_high_limit / 255.0f) * 1000 + 5) / 10;
                    LowTemp = (byte)DefaultValue[24];
                    HighTemp = (byte)DefaultValue[26];
                    break;
                case (int)SYSTEMINFOR.FAN4TEMPMODE:
                    fanspeed_low_limit = (byte)DefaultValue[19];
                    MinSpeed = (int)((fanspeed_low_limit / 255.0f) * 1000 + 5) / 10;
                    fanspeed_high_limit = (byte)DefaultValue[22];
                    MaxSpeed = (int)((fanspeed_high_limit / 255.0f) * 1000 + 5) / 10;
                    LowTemp = (byte)DefaultValue[24];
                    HighTemp = (byte)DefaultValue[26];
                    break;
                case (int)SYSTEMINFOR.FAN5TEMPMODE:
                    fanspeed_low_limit = (byte)DefaultValue[1];
                    MinSpeed = (int)((fanspeed_low_limit / 255.0f) * 1000 + 5) / 10;
                    fanspeed_high_limit = (byte)DefaultValue[4];
                    MaxSpeed = (int)((fanspeed_high_limit / 255.0f) * 1000 + 5) / 10;
                    LowTemp = (byte)DefaultValue[6];
                    HighTemp = (byte)DefaultValue[8];
                    break;
                default:
                    break;
            }
        }

        public override void setFanTempControl(int FanControl, int MinSpeed, int MaxSpeed, int LowTemp, int HighTemp, bool HW2 = false)
        {
            bsetFanControl = true;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.FAN1TEMPMODE:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x02, 0x42);
                    // LowTemp is passed in both of the first two temperature slots.
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x02, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x35, 0x65);
                    // The 150 ms pause separates the 0x35 write from the 0x36 write. Keep the
                    // pause and this order.
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x36, 0x00);
                    break;
                case (int)SYSTEMINFOR.FAN2TEMPMODE:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x36, 0x00);
                    break;
                case (int)SYSTEMINFOR.FAN3TEMPMODE:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x03, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x36, 0x00);
                    break;
                case (int)SYSTEMINFOR.FAN4TEMPMODE:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x03, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x36, 0x00);
                    break;
                case (int)SYSTEMINFOR.FAN5TEMPMODE:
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
            Class_PELRAVELSuperIOService.hw_setnAutoFan4();
        }

        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd4();
        }

        public override bool GetFanMode(int Fan)
        {
            int iTemp = 0;
            int iTemp1 = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.FAN1TEMPMODE:
                    iTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x02);
                    iTemp1 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x24);
                    // A fan counts as temperature-controlled only if the mode register's high
                    // nibble is non-zero and register 0x24 is at least 40. Otherwise the result is
                    // false.
                    if ((iTemp & 0xf0) == 0x00 || iTemp1 < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.FAN2TEMPMODE:
                    iTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x02);
                    iTemp1 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
                    if ((iTemp & 0xf0) == 0x00 || iTemp1 < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.FAN3TEMPMODE:
                    iTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x02);
                    iTemp1 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x24);
                    if ((iTemp & 0xf0) == 0x00 || iTemp1 < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.FAN4TEMPMODE:
                    iTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x02);
                    iTemp1 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x24);
                    if ((iTemp & 0xf0) == 0x00 || iTemp1 < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.FAN5TEMPMODE:
                    iTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x02);
                    iTemp1 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
                    if ((iTemp & 0xf0) == 0x00 || iTemp1 < 40)
                        return false;
                    break;
                default:
                    break;
            }
            return true;
        }

        public override bool GetDefaultFanMode(int Fan)
        {
            int iTemp = 0;
            int iTemp1 = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.FAN1TEMPMODE:
                    iTemp = DefaultValue[9];
                    iTemp1 = DefaultValue[17];
                    // This uses the same rule as GetFanMode, applied to the saved defaults. Index
                    // 9 holds the mode byte and index 17 the high temperature.
                    if ((iTemp & 0xf0) == 0x00 || iTemp1 < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.FAN2TEMPMODE:
                    iTemp = DefaultValue[0];
                    iTemp1 = DefaultValue[8];
                    if ((iTemp & 0xf0) == 0x00 || iTemp1 < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.FAN3TEMPMODE:
                    iTemp = DefaultValue[18];
                    iTemp1 = DefaultValue[26];
                    if ((iTemp & 0xf0) == 0x00 || iTemp1 < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.FAN4TEMPMODE:
                    iTemp = DefaultValue[18];
                    iTemp1 = DefaultValue[26];
                    if ((iTemp & 0xf0) == 0x00 || iTemp1 < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.FAN5TEMPMODE:
                    iTemp = DefaultValue[0];
                    iTemp1 = DefaultValue[8];
                    if ((iTemp & 0xf0) == 0x00 || iTemp1 < 40)
                        return false;
                    break;
                default:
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
            string sResult = "";
            double dResult = getPowerCardValue(pw);
            sResult = (dResult * 8).ToString("#0.0000");
            return sResult;
        }
        public override string getPowerCardAmpValue()
        {
            double dResultV1 = 0.0;
            double dResultV2 = 0.0;
            double dResultV3 = 0.0;
            double dResultG = 0.0;
            dResultV1 = getPowerCardValue((int)POWERCARD.V1);
            dResultV2 = getPowerCardValue((int)POWERCARD.V2);
            dResultV3 = getPowerCardValue((int)POWERCARD.V3);

            // These are fixed per-rail conversions of the raw card reading. The amps are then
            // multiplied by 3.3, 5 and 12 V for watts.
            dResultV1 = (dResultV1 * 8) / 54.214 + 1;
            dResultV2 = (dResultV2 * 8) / 52.56959;
            dResultV3 = (dResultV3 * 8 - 80.832) / 88.9467 + 1;

            dResultG = dResultV1 + dResultV2 + dResultV3;

            string sResult = string.Format("{0:00.00} A", dResultG);
            return sResult;
        }
        public override string getPowerCardWattValue()
        {
            double dResultV1 = 0.0;
            double dResultV2 = 0.0;
            double dResultV3 = 0.0;
            double dResultG = 0.0;
            dResultV1 = getPowerCardValue((int)POWERCARD.V1);
            dResultV2 = getPowerCardValue((int)POWERCARD.V2);
            dResultV3 = getPowerCardValue((int)POWERCARD.V3);

            dResultV1 = (dResultV1 * 8) / 54.214 + 1;
            dResultV2 = (dResultV2 * 8) / 52.56959;
            dResultV3 = (dResultV3 * 8 - 80.832) / 88.9467 + 1;

            dResultV1 *= 3.3;
            dResultV2 *= 5;
            dResultV3 *= 12;

            dResultG = dResultV1 + dResultV2 + dResultV3;

            string sResult = string.Format("{0:00.00} W", dResultG);
            return sResult;
        }
        public override string getPowerCardWattValue(int pw)
        {
            double dResultV1 = 0.0;

            dResultV1 = getPowerCardValue(pw);
            // Readings of 0 or less are reported as 0 W.
            if(dResultV1>0)
            switch (pw)
            {
                case (int)POWERCARD.V1:
                    dResultV1 = (dResultV1 * 8) / 54.214 + 1;
                    dResultV1 *= 3.3;
                    break;
                case (int)POWERCARD.V2:
                    dResultV1 = (dResultV1 * 8) / 52.56959;
                    dResultV1 *= 5;
                    break;
                case (int)POWERCARD.V3:
                    dResultV1 = (dResultV1 * 8 - 80.832) / 88.9467 + 1;
                        dResultV1 *= 12;
                    break;
                default:
                    break;
            }
            else
                dResultV1 = 0.0;

            string sResult = string.Format("{0:00.00} W", dResultV1);
            return sResult;
        }
        enum GPMODE
        {
            GPMODE_AUTO,
            GPMODE_MIN,
            GPMODE_MAX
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
                case (int)GPMODE.GPMODE_AUTO:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE1, 0) != "")
                        setPhase((int)SYSTEMINFOR.PHASE1, (int)Convert.ToDouble(SystemInfor((int)SYSTEMINFOR.PHASE2LED, 8)));
                    if (SystemInfor((int)SYSTEMINFOR.PHASE2, 0) != "")
                        setPhase((int)SYSTEMINFOR.PHASE2, 1);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE3, 0) != "")
                        setPhase((int)SYSTEMINFOR.PHASE3, 1);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE4, 0) != "")
                        setPhase((int)SYSTEMINFOR.PHASE4, 1);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE5, 0) != "")
                        setPhase((int)SYSTEMINFOR.PHASE5, 1);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE6, 0) != "")
                        setPhase((int)SYSTEMINFOR.PHASE6, 1);
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;
                case (int)GPMODE.GPMODE_MAX:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE1, 0) != "")
                        setPhase((int)SYSTEMINFOR.PHASE1, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE2, 0) != "")
                        setPhase((int)SYSTEMINFOR.PHASE2, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE3, 0) != "")
                        setPhase((int)SYSTEMINFOR.PHASE3, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE4, 0) != "")
                        setPhase((int)SYSTEMINFOR.PHASE4, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE5, 0) != "")
                        setPhase((int)SYSTEMINFOR.PHASE5, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE6, 0) != "")
                        setPhase((int)SYSTEMINFOR.PHASE6, 0);
                    // The MAX mode applies the VTT entry one index below the saved one. It needs
                    // vtt >= 1 so that the index stays valid.
                    if (vttVol >= 0 && vtt >= 1)
                        setVol(vttVol, vtt - 1);
                    break;
                case (int)GPMODE.GPMODE_MIN:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE1, 0) != "")
                        setPhase((int)SYSTEMINFOR.PHASE1, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE2, 0) != "")
                        setPhase((int)SYSTEMINFOR.PHASE2, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE3, 0) != "")
                        setPhase((int)SYSTEMINFOR.PHASE3, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE4, 0) != "")
                        setPhase((int)SYSTEMINFOR.PHASE4, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE5, 0) != "")
                        setPhase((int)SYSTEMINFOR.PHASE5, 0);
                    if (SystemInfor((int)SYSTEMINFOR.PHASE6, 0) != "")
                        setPhase((int)SYSTEMINFOR.PHASE6, 0);
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;
                default:
                    break;
            }
        }

        public override double getPowerSaving(bool bHWAction = false)
        {
            int iOut = (int)this.getIout(bHWAction);
            // A current above 100 is capped to 90.
            if (iOut > 100)
                iOut = 90;
            double dResult = this.getEfficiency(bHWAction);
            Random randam = new Random();
            // Next(1, 10) returns 1..9, and 2 / iRandam is an integer division. The fallback is
            // therefore 2, 1 or 0.
            int iRandam = randam.Next(1, 10);
            if (dResult < 0)
                dResult = 2 / iRandam;
            return dResult;
        }

        public override string getPowerSavingValue()
        {
            string sResult = "";
            sResult = string.Format("{0:00.0} %", getPowerSaving());
            return sResult;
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
            bool bResult = false;
            if (bHWAction)
            {
                m_OCGenie = 0;
                bResult = (m_OCGenie == 0x1) ? false : true ;
            }
            return bResult;
        }

        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool bResult = false;
            switch (LED)
            {
                case (int)SYSTEMINFOR.PHASE1LED:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PHASE1LED, 0) != "")
                    {
                        m_Led1 = true;
                    }
                    bResult = !m_Led1;
                    break;
                case (int)SYSTEMINFOR.PHASE2LED:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PHASE2LED, 0) != "")
                    {
                        Class_PELRAVELSuperIOService.hw_enableGPIO(0x05, 0x01);
                        m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(0x05, 0x01));
                    }
                    bResult = !m_Led2;
                    break;
                case (int)SYSTEMINFOR.PHASE3LED:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PHASE3LED, 0) != "")
                    {
                        m_Led3 = true;
                    }
                    bResult = !m_Led3;
                    break;
                case (int)SYSTEMINFOR.PHASE4LED:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PHASE4LED, 0) != "")
                    {
                        m_Led4 = true;
                    }
                    bResult = !m_Led4;
                    break;
                case (int)SYSTEMINFOR.PHASE5LED:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PHASE5LED, 0) != "")
                    {
                        m_Led5 = true;
                    }
                    bResult = !m_Led5;
                    break;
                case (int)SYSTEMINFOR.PHASE6LED:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PHASE6LED, 0) != "")
                    {
                        m_Led6 = true;
                    }
                    bResult = !m_Led6;
                    break;
                case (int)SYSTEMINFOR.PHASE7LED:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PHASE7LED, 0) != "")
                    {
                        m_Led7 = true;
                    }
                    bResult = !m_Led7;
                    break;
                default:
                    break;
            }
            return bResult;
        }

        public override void setPhaseLED(int LED, bool ON)
        {
            switch (LED)
            {
                case (int)SYSTEMINFOR.PHASE1LED:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE1LED, 0) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.PHASE2LED:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE2LED, 0) != "")
                    {
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x05, 0x01, ON ? 0x00 : 0x01);
                    }
                    break;
                case (int)SYSTEMINFOR.PHASE3LED:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE3LED, 0) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.PHASE4LED:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE4LED, 0) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.PHASE5LED:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE5LED, 0) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.PHASE6LED:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE6LED, 0) != "")
                    {
                    }
                    break;
                case (int)SYSTEMINFOR.PHASE7LED:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE7LED, 0) != "")
                    {
                    }
                    break;
                default:
                    break;
            }
        }

        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double TempResult = -1;
            // A separate quadratic fit is used below and above 0x80. For example, 64 gives
            // -0.0013*4096 + 0.8832*64 + 60.623 = 111.8, which is truncated to 111.
            if (MOSTemp < 0x80)
                TempResult = -0.0013 * (MOSTemp * MOSTemp) + 0.8832 * MOSTemp + 60.623;
            else
                TempResult = -0.0029 * (MOSTemp * MOSTemp) - 0.1207 * MOSTemp + 111.63;
            return (int)TempResult;
        }

        public override double getIin(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(m_Vin, 0); // Return valuable directly
        }

        public override double getIout(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(m_Iout, 0); // Return valuable directly
        }

        public override double getVin(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(m_Vin, 0); // Return valuable directly
        }

        public override double getVout(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(m_Vout, 0); // Return valuable directly
        }

        public override double getPin(bool bHWAction = false)
        {
            return getVin(bHWAction) * getIin(bHWAction); // Return valuable directly
        }

        public override double getPout(bool bHWAction = false)
        {
            return (getIout(bHWAction) * getVout(bHWAction)); // Return valuable directly
        }

        public override double getEfficiency(bool bHWAction = false)
        {
            double dResult = 0.0;
            double pIn = getPin(bHWAction);
            double pOut = getPout(bHWAction);
            dResult = pOut / pIn * 100;
            // Any ratio above 100 % is reported as 90. A negative result is clamped to 0.
            if (dResult > 100)
                dResult = 90;
            return Math.Max(dResult, 0);
        }

        public override string getPoutValue()
        {
            string sResult = "";
            sResult = string.Format("{0:00.000} W", getPout(false));
            return sResult;
        }

        public override string getEfficiencyValue()
        {
            string sResult = "";
            sResult = string.Format("{0:00.0} %", getEfficiency(false));
            return sResult;
        }

        public override bool checkCPUAutoPhase()
        {
            return uP1618.checkCPUAutoPhase((byte)DEVICE_SLAVE_ADDRESS.CPU_PHASE, apsconfig);
        }

        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int iResult = 0;
            switch (Phase)
            {
                case (int)SYSTEMINFOR.PHASE1:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE1, 0) != "")
                            m_Phase1 = getPhase1();
                    }
                    iResult = m_Phase1;
                    // Only the low nibble, the phase count, is shown.
                    sPhase = Convert.ToString(iResult & 0x0F) + " phase";
                    break;
                case (int)SYSTEMINFOR.PHASE2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE2, 0) != "")
                            m_Phase2 = getPhase2();
                    }
                    iResult = m_Phase2;
                    // The high nibble indexes the Auto/Disable labels. It must be 0 or 1, or the
                    // indexer throws.
                    sPhase = csPhase2To6[iResult >> 4];
                    break;
                case (int)SYSTEMINFOR.PHASE3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE3, 0) != "")
                            m_Phase3 = getPhase3();
                    }
                    iResult = m_Phase3;
                    sPhase = csPhase2To6[iResult >> 4];
                    break;
                case (int)SYSTEMINFOR.PHASE4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE4, 0) != "")
                            m_Phase4 = getPhase4();
                    }
                    iResult = m_Phase4;
                    sPhase = csPhase2To6[iResult >> 4];
                    break;
                case (int)SYSTEMINFOR.PHASE5:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE5, 0) != "")
                            m_Phase5 = getPhase5();
                    }
                    iResult = m_Phase5;
                    sPhase = csPhase2To6[iResult >> 4];
                    break;
                case (int)SYSTEMINFOR.PHASE6:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE6, 0) != "")
                            m_Phase6 = getPhase6();
                    }
                    iResult = m_Phase6;
                    sPhase = csPhase2To6[iResult >> 4];
                    break;
                case (int)SYSTEMINFOR.SVIDTYPE:
                    if (bHWAction && (this.SystemInfor((int)SYSTEMINFOR.PHASE1, 0) == "CPU Phase Mode" || this.SystemInfor((int)SYSTEMINFOR.PHASE1, 0) == "CPU Phase"))
                    {
                        Phase = iResult;
                        switch (Phase)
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
                    iResult = m_svid;
                    break;
                default:
                    break;
            }
            return iResult;
        }

        private int getPhase1()
        {
            // Bit 4 is 0 when the controller reports auto phase and 1 otherwise. The low nibble is
            // 2 plus the three GPIO levels, which is 2..5. For example, auto phase with all three
            // GPIOs high gives 0x05, shown as "5 phase".
            int Result = ((checkCPUAutoPhase()) ? 0 : 1) << 4;
            int Phase = 2;
            int uP1618_PSI0 = Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 0x05);
            int uP1618_PSI1 = Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 0x06);
            int uP1618_PSI2 = Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 0x07);
            Phase += uP1618_PSI0 + uP1618_PSI1 + uP1618_PSI2;
            return Result + Phase;
        }

        private int getPhase2()
        {
            byte u8val = (byte)Class_PELRAVELCommService.readIOPort(0x50C);
            u8val &= 0x01;
            // Bit 0 of the port set means index 0 ("Auto") and clear means index 1.
            return (u8val == 0x1) ? 0 : 1;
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
                case (int)SYSTEMINFOR.PHASE1:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE1, 0) != "")
                        setPhase1(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.PHASE2:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE2, 0) != "")
                        setPhase2(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.PHASE3:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE3, 0) != "")
                        setPhase3(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.PHASE4:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE4, 0) != "")
                        setPhase4(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.PHASE5:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE5, 0) != "")
                        setPhase5(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.PHASE6:
                    if (SystemInfor((int)SYSTEMINFOR.PHASE6, 0) != "")
                        setPhase6(PhaseNum);
                    break;
                default:
                    break;
            }
        }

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

        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            byte bResult = 0;
            int iPos;
            byte bTmp;
            BitArray bit0; 
            int iPos1;
            BitArray bit1;
            bool[] bit1Array;
            byte[] data;
            string sRatio, sModel, sVID;
            int SYSTM_COFIG_CHANGE_BIT, CFG_CMOS_CLEAR_BIT;
            byte[] bVal;
            switch (FuncType)
            {
                case (int)BIOSCMOSSETTING.PLLOVERRIDE:
                    iPos = 5;
                    // BitArray index 0 is the least significant bit, so iPos 5 tests bit 5 of CMOS
                    // 0xEC.
                    bTmp = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    bVal = new byte[1] { bTmp };
                    bit0 = new BitArray(bVal);
                    bResult = bit0[iPos] ? (byte)1 : (byte)0;
                    break;
                case (int)BIOSCMOSSETTING.CLOCK_SPREAD_SPECTRUM:
                    iPos1 = 4;
                    bTmp = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    bVal = new byte[1] { bTmp };
                    bit1 = new BitArray(bVal);
                    bit1Array = new bool[bit1.Count];
                    bit1.CopyTo(bit1Array, 0);
                    data = bit1Array.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    bResult = data[iPos1];
                    break;
                case (int)BIOSCMOSSETTING.RATIOLIMIT:
                    bResult = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xED));
                    // Only the low 6 bits hold the ratio. On write, bits 7 and 6 are set.
                    bResult &= 0x3f;
                    sRatio = "";sModel = ""; sVID = "";
                    Class_MSICPUService.getCPUInfo_Name(ref sRatio, ref sModel, ref sVID);
                    if (sModel.ToUpper() == "2600K")
                    {
                        // For this model, a stored ratio of 27 or less is reported as 27.
                        if (bResult <= 0x1b)
                            bResult = 27;
                    }
                    break;
                case (int)BIOSCMOSSETTING.PLLOVERRIDE_DETAIL:
                    int StrEndBit = 6;
                    sFunc = vt.PLLOverride[0];
                    bTmp = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                    // The top two bits index PLLOverride (Auto/Disabled/Enabled). When they point
                    // past the list, sFunc keeps "Auto".
                    bResult = (byte)(bTmp >> StrEndBit);
                    if (bResult < vt.PLLOverride.Count())
                        sFunc = vt.PLLOverride[bResult];
                    break;
                case (int)BIOSCMOSSETTING.CFGCMOSCLEAR:
                    SYSTM_COFIG_CHANGE_BIT = 7;
                    CFG_CMOS_CLEAR_BIT = 1;
                    bTmp = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    bVal = new byte[1] { bTmp };
                    bit0 = new BitArray(bVal);
                    bool val001 = bit0[CFG_CMOS_CLEAR_BIT] ? true : false;
                    sFunc = val001 ? "1" : "0";
                    bResult = bit0[SYSTM_COFIG_CHANGE_BIT] ? (byte)1 : (byte)0;
                    break;
            }
            return bResult;
        }

        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte bTmp;
            int iPos1, iPos2;
            BitArray bit;
            bool[] bit0;
            byte[] data;
            int data0;
            switch (FuncType)
            {
                case (int)BIOSCMOSSETTING.PLLOVERRIDE:
                    // Bit 1 is set on a P67 chipset and bit 3 otherwise. Bit 2 is always set
                    // alongside it.
                    int SET_CSS = SystemInfor((int)SYSTEMINFOR.PLATFORM_CHIPSET, 0).ToUpper() == "P67" ? 1 : 3;
                    int val = SET_CSS;
                    int val1 = 2;
                    bTmp = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xE7));
                    bit = new BitArray(new byte[1] { bTmp });
                    bit0 = new bool[bit.Count];

                    bit.CopyTo(bit0, 0);
                    data = bit0.Select(bit2 => (byte)(bit2 == true ? 1 : 0)).ToArray();
                    data[val] = ValueToSet;
                    data[val1] = 1;
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(data);
                    data0 = data.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, data0);
                    break;
                case (int)BIOSCMOSSETTING.CLOCK_SPREAD_SPECTRUM:
                    iPos1 = 4;
                    iPos2 = 5;
                    bTmp = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    bit = new BitArray(new byte[1] { bTmp });
                    bit0 = new bool[bit.Count];
                    bit.CopyTo(bit0, 0);
                    data = bit0.Select(bit1 => (byte)(bit1 == true ? 1 : 0)).ToArray();
                    data[iPos1] = ValueToSet;
                    data[iPos2] = 1;
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(data);
                    data0 = data.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, data0);
                    // This port write comes after the CMOS byte is written, in every case that
                    // issues it.
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case (int)BIOSCMOSSETTING.RATIOLIMIT:
                    int val3 = (int)Convert.ToDouble(ValueToSet);
                    // Bits 7 and 6 are set over the ratio. A ratio above 63 would spill into them.
                    val3 |= 1 << 7;
                    val3 |= 1 << 6;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xED, val3);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);

                    break;
                case (int)BIOSCMOSSETTING.PLLOVERRIDE_DETAIL:
                    int StrEndBit = 6;
                    bTmp = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                    bTmp &= 0x3f;
                    val = (int)Convert.ToDouble(ValueToSet);
                    // The new selector goes into bits 6..7. The low 6 bits are kept, and bit 0 is
                    // forced on.
                    val = (val << StrEndBit | bTmp);
                    val |= 1;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, val);
                    break;
                case (int)BIOSCMOSSETTING.SYSTM_COFIG_CHANGE_BIT:
                    int SYSTM_COFIG_CHANGE_BIT = 0x04;
                    bTmp = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    bit = new BitArray(new byte[1] { bTmp });
                    // BitArray index 4 here is bit 4 of the CMOS byte. getCMOSFunc reads the
                    // config-change flag from bit 7.
                    bit[(int)SYSTM_COFIG_CHANGE_BIT] = true;
                    int[] bit1Array = new int[1];
                    bit.CopyTo(bit1Array, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, bit1Array[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case (int)BIOSCMOSSETTING.CFGCMOSCLEAR:
                    int SETTING_FORCE = 0x00;
                    int SETTING_IN_CMOS = 0x01;
                    int ENABLE_STRAP_MOD = 0x02;
                    int CFG_CMOS_CLEAR = 0x04;
                    int CFG_STRAP_MOD = 0x05;
                    int RESERVED_DEFAULT_0 = 0x06;
                    bTmp = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    bit = new BitArray(new byte[1] { bTmp });
                    // The bits are set one by one by BitArray index (0 = LSB). Bits 3 and 7 keep
                    // their current values.
                    bit[(int)SETTING_FORCE] = false;
                    bit[(int)SETTING_IN_CMOS] = (ValueToSet > 0 ? true : false);
                    bit[(int)ENABLE_STRAP_MOD] = true;
                    bit[(int)CFG_CMOS_CLEAR] = true;
                    bit[(int)CFG_STRAP_MOD] = (ValueToSet > 0 ? true : false);
                    bit[(int)RESERVED_DEFAULT_0] = false;
                    int[] bit2Array = new int[1];
                    bit.CopyTo(bit2Array, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, bit2Array[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
            }
        }

        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.VOL3:
                    if (SystemInfor((int)SYSTEMINFOR.VOL3, 0) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL6:
                    if (SystemInfor((int)SYSTEMINFOR.VOL6, 0) != "")
                        setSVIDVol((int)vt.Vol1[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL7:
                    if (SystemInfor((int)SYSTEMINFOR.VOL7, 0) != "")
                        setVol1((int)vt.Vol2[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL8:
                    if (SystemInfor((int)SYSTEMINFOR.VOL8, 0) != "")
                        setRingVol((int)vt.Vol3[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL9:
                    if (SystemInfor((int)SYSTEMINFOR.VOL9, 0) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x01, vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL10:
                    if (SystemInfor((int)SYSTEMINFOR.VOL10, 0) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x02, vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL11:
                    if (SystemInfor((int)SYSTEMINFOR.VOL11, 0) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x01, vt.Vol6ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE:
                    // This GPIO is driven before the SMBus write on each memory voltage path, even
                    // when the item is hidden.
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE, 0) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x02, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDR_VREF:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF, 0) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x03, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.CHA_VREF:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (SystemInfor((int)SYSTEMINFOR.CHA_VREF, 0) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x01, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.CHB_VREF:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (SystemInfor((int)SYSTEMINFOR.CHB_VREF, 0) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x02, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.GT_VREF:
                    if (SystemInfor((int)SYSTEMINFOR.GT_VREF, 0) != "")
                        setGTVol((int)vt.DDRRef5[pos]);
                    break;
                case (int)SYSTEMINFOR.CHA_VREF_Offset:
                    if (SystemInfor((int)SYSTEMINFOR.CHA_VREF_Offset, 0) != "")
                        Class_MSISMBService.ByteWrite(0xff, 0xff, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.OVERRIDE_OFFSET1:
                    if (SystemInfor((int)SYSTEMINFOR.OVERRIDE_OFFSET1, 0) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.OVERRIDE_OFFSET2:
                    if (SystemInfor((int)SYSTEMINFOR.OVERRIDE_OFFSET2, 0) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.OVERRIDE_OFFSET3:
                    if (SystemInfor((int)SYSTEMINFOR.OVERRIDE_OFFSET3, 0) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.OVERRIDE_OFFSET4:
                    if (SystemInfor((int)SYSTEMINFOR.OVERRIDE_OFFSET4, 0) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.OVERRIDE_OFFSET5:
                    if (SystemInfor((int)SYSTEMINFOR.OVERRIDE_OFFSET5, 0) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.OVERRIDE_OFFSET6:
                    if (SystemInfor((int)SYSTEMINFOR.OVERRIDE_OFFSET6, 0) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
                default:
                    break;
            }
        }

        private void setVol1(int pos)
        {
            // This uses the same conversion as setSVIDVol. The -1 Auto entry at index 0 of the
            // table is sent as 0.
            Class_MSICPUService.setMailBoxData(0x11, 0x0, pos < 0 ? 0 : ((pos * 1024 / 10000) + 5) / 10, false);
        }

        private void setSVIDVol(int Vol)
        {
            // The millivolt-style value is scaled to 1/1024 V units with rounding. For example,
            // 180000 gives 180000*1024/10000 = 18432, then (18432+5)/10 = 1843. Reading 1843 back
            // gives 1843/1024 = 1.7998 V, which becomes 180000, so a table entry survives the
            // round trip. A negative value (Auto) is written as 0.
            Class_MSICPUService.setMailBoxData(0x13, 0x0, Vol < 0 ? 0 : ((Vol * 1024 / 10000) + 5) / 10, false);
        }

        private void setRingVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0x2, Vol < 0 ? 0 : ((Vol * 1024 / 10000) + 5) / 10, false);
        }

        private void setGTVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0x1, Vol < 0 ? 0 : ((Vol * 1024 / 10000) + 5) / 10, false);
        }

        private void setVolOffset(int Vol, int Offset)
        {
            // A zero offset is passed through unchanged, and any other value is scaled to 1/1024 V
            // units. For example, 5000 (0.05 V) gives 5000*1024/10000 = 512, then (512+5)/10 = 51.
            // getVolOffset turns 51 back into 5000.
            Class_MSICPUService.setMailBoxOffsetData(Vol, Offset == 0 ? Offset : ((Offset * 1024 / 10000) + 5) / 10);
        }

        public override string SystemInfor(int info, int index = 0)
        {

            string sResult = "";
            byte data;
            switch (info)
            {
                case (int)SYSTEMINFOR.PLATFORM_CHIPSET_GEN:
                    sResult = "Intel";
                    break;
                case (int)SYSTEMINFOR.PLATFORM_CHIPSET:
                    sResult = (sMB.IndexOf( "H81") != -1) ? "H81" : (sMB.IndexOf( "H87") != -1 ? "H87" : "B85");
                    break;
                case (int)SYSTEMINFOR.PLATFORM_BUILD_BRAND_GEN:
                    sResult = "Intel";
                    break;
                case (int)SYSTEMINFOR.PLATFORM_BUILD_BRAND:
                    sResult = (sMB.IndexOf( "H81") != -1) ? "H81" : (sMB.IndexOf( "H87") != -1 ? "H87" : "B85");
                    break;
                case (int)SYSTEMINFOR.PLATFORM_SENSOR_GEN:
                    sResult = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.PLATFORM_SENSOR:
                    sResult = "NCT5533D";
                    break;
                case (int)SYSTEMINFOR.PLL_OVERRIDE:
                    break;
                case (int)SYSTEMINFOR.VOL3:
                    // The ratio items are shown only when the mailbox is not locked. An empty
                    // string hides an item everywhere in this class.
                    sResult = CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;
                case (int)SYSTEMINFOR.VOL4:
                    sResult = CPU.LockMailBox() ? "" : "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.VOL1:
                    sResult = "1";
                    break;
                case (int)SYSTEMINFOR.VOL2:
                    sResult = "1";
                    break;
                case (int)SYSTEMINFOR.PHASECOUNT:
                    sResult = "100";
                    break;
                case (int)SYSTEMINFOR.VOL5:
                    break;
                case (int)SYSTEMINFOR.DI1:
                    sResult = "1";
                    break;
                case (int)SYSTEMINFOR.VOLDISPLAY:
                    sResult = "1";
                    break;
                case (int)SYSTEMINFOR.VOL6:
                    break;
                case (int)SYSTEMINFOR.VOL7:
                    break;
                case (int)SYSTEMINFOR.VOL8:
                    break;
                case (int)SYSTEMINFOR.VOL9:
                    break;
                case (int)SYSTEMINFOR.VOL10:
                    break;
                case (int)SYSTEMINFOR.VOL11:
                    sResult = "DRAM Voltage";
                    break;
                case (int)SYSTEMINFOR.DDR_CA_VREF:
                    sResult = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.DDR_VREF:
                    break;
                case (int)SYSTEMINFOR.CHA_VREF:
                    break;
                case (int)SYSTEMINFOR.CHB_VREF:
                    break;
                case (int)SYSTEMINFOR.GT_VREF:
                    break;
                case (int)SYSTEMINFOR.CHA_VREF_Offset:
                    break;
                case (int)SYSTEMINFOR.OVERRIDE_OFFSET1:
                    break;
                case (int)SYSTEMINFOR.OVERRIDE_OFFSET2:
                    break;
                case (int)SYSTEMINFOR.OVERRIDE_OFFSET3:
                    break;
                case (int)SYSTEMINFOR.OVERRIDE_OFFSET4:
                    break;
                case (int)SYSTEMINFOR.OVERRIDE_OFFSET5:
                    break;
                case (int)SYSTEMINFOR.OVERRIDE_OFFSET6:
                    break;
                case (int)SYSTEMINFOR.CPU_SENNSOR_VOLT:
                    break;
                case (int)SYSTEMINFOR.DDR_SENNSOR_VOLT:
                    break;
                case (int)SYSTEMINFOR.GPU_SENNSOR_VOLT:
                    break;
                case (int)SYSTEMINFOR.VOLT4:
                    break;
                case (int)SYSTEMINFOR.FIVE_VOLT_SENSOR:
                    break;
                case (int)SYSTEMINFOR.TWELVE_VOLT_SENSOR:
                    break;
                case (int)SYSTEMINFOR.IMDEPENDENT_5VSBSENESOR:
                    break;
                case (int)SYSTEMINFOR.VOL12:
                    sResult = "1";
                    break;
                case (int)SYSTEMINFOR.FANSETTHRESHOLD:
                    break;
                case (int)SYSTEMINFOR.FAN1:
                    sResult = "CPU Fan";
                    break;
                case (int)SYSTEMINFOR.FAN2:
                    sResult = "System Fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN3:
                    break;
                case (int)SYSTEMINFOR.FAN4:
                    break;
                case (int)SYSTEMINFOR.FAN5:
                    break;
                case (int)SYSTEMINFOR.PHASE1:
                    break;
                case (int)SYSTEMINFOR.PHASE2:
                    break;
                case (int)SYSTEMINFOR.PHASE3:
                    break;
                case (int)SYSTEMINFOR.PHASE4:
                    break;
                case (int)SYSTEMINFOR.PHASE5:
                    break;
                case (int)SYSTEMINFOR.PHASE6:
                    break;
                case (int)SYSTEMINFOR.PHASE1LED:
                    switch (index)
                    {
                        case 2: sResult = "image2\\LED\\AllD\\All_Default.bmp"; break;
                        case 3: sResult = "image2\\LED\\All\\All_Down.bmp"; break;
                        case 4: sResult = "image2\\LED\\All\\All_Over.bmp"; break;
                        case 5: sResult = "image2\\LED\\All\\All_Disable.bmp"; break;
                        case 15: break;
                        default:
                            int PhaseAll = 0;
                            if (SystemInfor((int)SYSTEMINFOR.PHASE1, index) != "")
                                PhaseAll++;
                            if (SystemInfor((int)SYSTEMINFOR.PHASE2, index) != "")
                                PhaseAll++;
                            if (SystemInfor((int)SYSTEMINFOR.PHASE3, index) != "")
                                PhaseAll++;
                            if (SystemInfor((int)SYSTEMINFOR.PHASE4, index) != "")
                                PhaseAll++;
                            if (SystemInfor((int)SYSTEMINFOR.PHASE5, index) != "")
                                PhaseAll++;
                            if (SystemInfor((int)SYSTEMINFOR.PHASE6, index) != "")
                                PhaseAll++;
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.PHASE2LED:
                    switch (index)
                    {
                        case 2: if (SystemInfor((int)SYSTEMINFOR.PHASE1, index) != "") sResult = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp"; break;
                        case 3: sResult = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Down.bmp"; break;
                        case 4: sResult = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Over.bmp"; break;
                        case 5: sResult = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Disable.bmp"; break;
                        case 6: sResult = "630"; break;
                        case 7: sResult = "14"; break;
                        case 8: sResult = "8"; break;
                        case 9: sResult = "557"; break;
                        case 10: sResult = "15"; break;
                        default: sResult = (SystemInfor((int)SYSTEMINFOR.PHASE1, index) == "") ? "" : SystemInfor((int)SYSTEMINFOR.PHASE1, index) + " LED"; break;
                    }
                    break;
                case (int)SYSTEMINFOR.PHASE3LED:
                    switch (index)
                    {
                        case 2: if (SystemInfor((int)SYSTEMINFOR.PHASE2, index) != "") sResult = "image2\\LED\\drmos\\DrMOS LED_(default).bmp"; break;
                        case 3: sResult = "image2\\LED\\drmos\\DrMOS LED_(down).bmp"; break;
                        case 4: sResult = "image2\\LED\\drmos\\DrMOS LED_(over).bmp"; break;
                        case 5: sResult = "image2\\LED\\drmos\\DrMOS LED_(disable).bmp"; break;
                        case 6: sResult = "458"; break;
                        case 7: sResult = "14"; break;
                        case 8: sResult = "1"; break;
                        case 9: sResult = "537"; break;
                        case 10: sResult = "15"; break;
                        case 17: sResult = "1"; break;
                        case 18: sResult = "1"; break;
                        default: sResult = (SystemInfor((int)SYSTEMINFOR.PHASE2, index) == "") ? "" : SystemInfor((int)SYSTEMINFOR.PHASE2, index) + " LED"; break;
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.GPUImage_HIGHCLOCK:
                    switch (index)
                    {
                        case 6: sResult = "686"; break;
                        case 7: sResult = "48"; break;
                        default: sResult = "1"; break;
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPUImage_OCPortal:
                    switch (index)
                    {
                        case 6: sResult = "430"; break;
                        case 7: sResult = "68"; break;
                        default: sResult = "image2\\LED\\N_CPU_Intel.bmp"; break;
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDRImage_OCPortal:
                    switch (index)
                    {
                        case 6: sResult = "589"; break;
                        case 7: sResult = "36"; break;
                        default: sResult = "image2\\LED\\N_DDR2.bmp"; break;
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDRImage_SupPI:
                    switch (index)
                    {
                        case 6: sResult = "630"; break;
                        case 7: sResult = "36"; break;
                        default: sResult = "image2\\LED\\N_DDR2.bmp"; break;
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.GPUImage_OCPortal:
                    switch (index)
                    {
                        case 6: sResult = "686"; break;
                        case 7: sResult = "93"; break;
                        default: sResult = "1"; break;
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.PWMImage_SupPI:
                    break;
                case (int)Mainboard.SYSTEMINFOR.PositionImage:
                    break;
                case (int)Mainboard.SYSTEMINFOR.PHASENUM1:
                    sResult = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.PHASENUM6:
                    sResult = "1";
                    break;
                case (int)SYSTEMINFOR.DDRIMG1:
                    break;
                case (int)SYSTEMINFOR.DDRIMG2:
                    sResult = "1";
                    break;
                case (int)SYSTEMINFOR.GPUIMG1:
                    sResult = "";
                    break;
                case (int)SYSTEMINFOR.TEMP1:
                    sResult = "CPU";
                    break;
                case (int)SYSTEMINFOR.TEMP2:
                    sResult = "System";
                    break;
                case (int)SYSTEMINFOR.TEMP3:
                    sResult = "";
                    break;
                case (int)SYSTEMINFOR.PLATFORM_AUDIO_GEN:
                    sResult = "Realtek";
                    break;
                case (int)SYSTEMINFOR.SVIDCHECK:
                    sResult = "1";//CheckBox
                    break;
                case (int)SYSTEMINFOR.BIOSSET:
                    data = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // The item is shown only when bit 7 of the value is set.
                    sResult = (data >> 7 == 0x01) ? "1" : ""; //exist else hide
                    break;
                case (int)SYSTEMINFOR.BIOSSETDDR:
                    data = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    data &= 0x40;
                    // The item is shown only when bit 6 of the flag is set.
                    sResult = (data >> 6 == 0x01) ? "1" : ""; //exist else hide
                    break;
            }
            return sResult;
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
        public enum BIOSCMOSSETTING
        {
            PLLOVERRIDE = 16000000,
            CLOCK_SPREAD_SPECTRUM,
            RATIOLIMIT,
            PLLOVERRIDE_DETAIL,
            CFGCMOSCLEAR,
            SYSTM_COFIG_CHANGE_BIT
        }
    }
}
