using System;
using System.ServiceProcess;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Threading;
using System.Diagnostics;
using System.Threading.Tasks;
using CommandCenter.CPU.Intel.HaswellCPU;
using CommandCenter.Class;
using CommandCenter.UPI;

namespace CommandCenter.MB.Z87
{
    /// <summary>
    /// Controller for one Z87 board: each override maps SYSTEMINFOR items to SMBus, Super I/O, MSR,
    /// CPU mailbox or CMOS access. An empty string from SystemInfor means "item not present", and
    /// most getters and setters skip hardware access in that case.
    /// </summary>
    class MS7821 : Mainboard
    {
        #region "Enumeration Declaration"
        /// <summary>
        /// SMBus slave addresses and register ports of the on-board devices. A pair marked 0xFF
        /// belongs to a rail this board does not drive over SMBus.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS : int
        {
            CLOCK_GEN = 0xD2,
            /*Voltage*/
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

            /*MoSFET*/
            CPU_PHASE = 0x8A,       // uP1618

            /*Power CARD*/
            POWER_METER = 0xB4,     // WT6670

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
            DRMOS10 = 0x1A,
        }

        private enum POWERCARD
        {
            V1 = 0X20,
            V2 = 0X21,
            V3 = 0X22,
        }

        /// <summary>
        /// Warning limits in the same fixed-point units as the voltage tables (100000 = 1 V). FSB
        /// limits are in MHz. IsWarningLevel and getWarningLevel use literal copies of these
        /// numbers, so change both places together.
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
            VolOffset6_Lower = 0,
        }
        #endregion

        #region "Initial Class Declaration"
        private Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        private Class_MSISMBService Class_MSISMBService = null;
        private Class_PELRAVELClockService Class_PELRAVELClockService = null;
        private Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        private Class_MSICPUService Class_MSICPUService = null;
        private Class_MSIDDRService Class_MSIDDRService = null;
        private DDR.Timing.DDRTIMING ddrtiming = null;
        private CPU.CPU CPU = null;
        private uP1618 uP1618 = null;
        #endregion

        #region "Volatage Parameter Declaration"
        /// <summary>
        /// Voltages are stored as integers where 100000 = 1.0000 V, so 120000 is 1.2 V.
        /// </summary>
        private const int VOLTAGE = 0;
        private const int OVERVOTAGE = 20000;//2.0000
        private const int VOLT_UNIT = 100000;
        private const int VOLT_STEP = 8;
        private long m_Vol1 = 0;   // SVID Load Line
        private long m_Vol2 = 0;   // VCore
        private long m_Vol3 = 0;   // Ring
        private long m_Vol4 = 0;   // 1.05V PCH
        private long m_Vol5 = 0;   // 1.5V PCH
        private long m_Vol6 = 0;   // VDDQ
        private long m_RefVol1 = 0;   // ref_CHA_B0
        private long m_RefVol2 = 0;   // ref_CHA_A1
        private long m_RefVol3 = 0;   // ref_CHB_B0
        private long m_RefVol4 = 0;   // ref_CHB_A1
        private long m_RefVol5 = 0;   // GT Voltage
        private long m_RefVol6 = 0;   // VTT
        private long m_VolOffset1 = 0;   // CPU Core Voltage Offset
        private long m_VolOffset2 = 0;   // Ring Voltage Offset
        private long m_VolOffset3 = 0;   // GT Voltage Offset
        private long m_VolOffset4 = 0;   // SA Voltage Offset
        private long m_VolOffset5 = 0;   // PLL IO Analog Voltage Offset
        private long m_VolOffset6 = 0;   // PLL IO Digital Voltage Offset

        private float m_GPUFrequency = 0;  // GPU Freq.

        private float m_HWVol1 = 0;   // GT Voltage(Current)
        private float m_HWVol2 = 0;   // DRAM Voltage(Current)
        private float m_HWVol3 = 0;   // CPU IO Voltage(Current)
        private float m_HWVol4 = 0;   // CPU SA Voltage(Current)
        private float m_HWVol5 = 0;   // VCCIN Voltage(Current)
        private float m_HWVol6 = 0;   // CPU Ring Voltage(Current)
        private float m_HWVol7 = 0;   // PCH 1.05Voltage(Current)
        #endregion

        #region "Fan Parameter Declaration"
        /// <summary>
        /// Set while a fan write is in progress. Fan readers skip or wait while it is set, so they
        /// never read registers that are half written.
        /// </summary>
        private bool bsetFanControl = false;
        #endregion

        #region "LED Parameter Declaration"
        private bool m_Led1 = false;
        private bool m_Led2 = false;
        private bool m_Led3 = false;
        private bool m_Led4 = false;
        private bool m_Led5 = false;
        private bool m_Led6 = false;
        private bool m_Led7 = false;
        #endregion

        #region "Voltage Parameter Declaration"
        private float m_CPUSensorVolt = 0;
        private float m_33SensorVolt = 0;
        private float m_5SensorVolt = 0;
        private float m_12SensorVolt = 0;
        private float m_GPUSensorVolt = 0;
        #endregion

        #region "Multiper Parameter"
        private float m_GTMutilper = 0;
        private float m_RingMutilper = 0;
        private float m_CPUMutilper = 0;
        #endregion

        #region "General Parameter Declaration"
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
        private int GPMode = 0;
        private int OCMode = 0;
        private int MBID = 0;
        private int MBVER = 0;
        /// <summary>
        /// vtt is the current position in the VTT list and vttVol is the SYSTEMINFOR index that
        /// holds it. -1 means no VTT item was found, and runGPMode then leaves VTT alone.
        /// </summary>
        private int vtt = -1;
        private int vttVol = -1;
        string sMB = "";   //主板名稱

        #endregion

        #region "Constructor/Destructor"
        public MS7821(string _sMB)
        {
            sMB = _sMB;
            Class_PELRAVELCommService = new
                Class_PELRAVELCommService("INTEL",
                                     "Z87",
                                     0, 0, 1, 0,
                                     (byte)DEVICE_SLAVE_ADDRESS.POWERGEN,
                                     (byte)DEVICE_SLAVE_ADDRESS.HW_MONITOR2,
                                     (byte)DEVICE_SLAVE_ADDRESS.HW_MONITOR3,
                                     4);
            Class_PELRAVELSuperIOService = new Class_PELRAVELSuperIOService();
            Class_MSISMBService = new Class_MSISMBService();
            Class_PELRAVELClockService = new Class_PELRAVELClockService("ICCPROXY_9", "");
            Class_MSICPUService = new Class_MSICPUService();
            Class_MSIBIOSDataService = new Class_MSIBIOSDataService();
            Class_MSIDDRService = new Class_MSIDDRService();
            CPU = new CommandCenter.CPU.Intel.HaswellCPU.HaswellCPU(Class_PELRAVELCommService, Class_MSICPUService);
            ddrtiming = new DDR.Timing.DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, SystemInfor((int)Mainboard.SYSTEMINFOR.PLATFORM), (int)TimingSlotCount.Slot_4, false);
            uP1618 = new uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);

            /************************/
            /*build Voltage Table */
            /************************/
            //取得電壓表格
            Parallel.For(0, 61, (i) =>
              {
                  Class_LogMessage.WriteLog(String.Format("Motherboard-{0}", ((Mainboard.SYSTEMINFOR)i).ToString()));
                  buildTable(i);
              });
            // Looks for an item whose label contains "VTT" among indices 7..12. If several match,
            // the last one wins. Its current position is read once so the GP modes can restore it.
            for (int i = 7; i <= 12; i++)
            {
                if (SystemInfor(i).ToUpper().IndexOf("VTT") > -1)
                {
                    getVol(i, ref vtt, true);
                    vttVol = i;
                }
            }
            //building CPU Phase Mode
            buildPhaseLimit();
            buildPhaseConfig();
            // DefaultValue is indexed by fixed positions below (0..49), so this read must fill at
            // least 50 entries.
            Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref DefaultValue);
        }
        /// <summary>
        /// The timing range build is expensive, so the caller runs it after the constructor.
        /// </summary>
        public override void DelayLoading()
        {
            ddrtiming.BuildTimingRange();
        }
        #endregion

        #region "Common Method"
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

        #endregion

        #region "Method for Build Up Table"

        #region "CPU Phase Limit Table"
        private void buildPhaseLimit()
        {
            apslimit.Add((byte)79);
            apslimit.Add((byte)56);
            apslimit.Add((byte)31);
            apslimit.Add((byte)8);
            apslimit.Add((byte)4);
        }
        #endregion

        #region "CPU Phase Config Table"
        private void buildPhaseConfig()
        {
            apsconfig.Add((byte)69);
            apsconfig.Add((byte)35);
            apsconfig.Add((byte)1);
        }
        #endregion

        #region "初始化 Fan Read Limit List"
        /// <summary>
        /// One entry per fan, index 0..4. getFanLimit and setFanLimit throw for any other fanid.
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

        #region "取得 Fan Read Limit Value"
        public override int getFanLimit(int fanid)
        {
            return FanLimit[fanid];
        }
        #endregion

        #region "save Fan Read Limit Value"
        public override void setFanLimit(int fanid, int fanrpm)
        {
            FanLimit[fanid] = fanrpm;
        }
        #endregion

        #region "Get DDR Timing Range"
        /// <summary>
        /// TREFI and channel selection come from the DDRTIMING object. Every other timing range
        /// comes from the DDR service.
        /// </summary>
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            if (Timing == (int)Mainboard.TIMING.TREFI || Timing == (int)Mainboard.TIMING.CHANNEL_SELECT)
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }
        #endregion

        #region "Get DDR Timing Value"
        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string sVolue = "";

            sVolue = ddrtiming.getHaswellTimingValue(Timing, Channel).ToString();

            return sVolue;
        }
        #endregion

        #region "Set DDR Timing Channel"
        public override void SetChannel(int iChannel)
        {
            ddrtiming.setchannel(iChannel);
        }
        #endregion

        #region "Set DDR Timing Value"
        public override void SetTimingValue(int Timing, string value, int Channel = 0)
        {
            ddrtiming.setHaswellTimingValue(Timing, value, Channel);
        }
        #endregion

        #region "Get DDR SPD Data"
        /// <summary>
        /// 取得DDR的SPD資訊
        /// </summary>
        public override ExtensionMethods.MyExtensions.DDRData GetDDRData(byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }
        #endregion

        #region "CPU Method"

        #region "Get DRAM Frequency"
        /// <summary>
        /// Low nibble of the register is the memory ratio and bit 4 picks the reference clock.
        /// Example with ratio 8 and blck 100: reference 0 gives (8*2*13333+5)*100/10000 = 2133;
        /// reference 1 gives 8*2*100 = 1600.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int iresult = 0;
            iresult = Class_PELRAVELCommService.readMemory(0xFED15E00);
            int iRefClock = (iresult & 0x10) >> 4;
            iresult = (iresult & 0x0F);
            ratio = iresult;
            if (iRefClock == 0)
                iresult = (int)Convert.ToDouble((iresult * 2 * 13333 + 5) * blck / 10000);
            else
                iresult = (int)Convert.ToDouble(iresult * 2 * 10000 * blck / 10000);
            return iresult;
        }
        #endregion

        #region "Get CPU Core Frequency"
        /// <summary>
        /// Both factors are truncated to int before multiplying, so 99.8 MHz times 39.0 gives 99*39
        /// = 3861.
        /// </summary>
        public override int getCPUCoreFreq()
        {
            int iResult = (int)getCPUClock() * (int)getCPUMutilper();
            return iResult;
        }
        #endregion

        #region "Get CPU Mutilper"
        /// <summary>
        /// With bHWAction false this returns the cached value from the last hardware read.
        /// getCPUsetMutilper writes the same cache field.
        /// </summary>
        public override float getCPUMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_CPUMutilper = Class_MSICPUService.getCPUMutilper();
            }
            return m_CPUMutilper;   //--需要使用的功能請自理
        }
        #endregion

        #region "Get Ring Mutilper"
        /// <summary>
        /// Shares m_RingMutilper with getRingMutilper, so whichever one ran last decides the cached
        /// value.
        /// </summary>
        public override float getRingsetMutilper(bool bHWAction = false)//OC option
        {
            if (bHWAction)
            {
                m_RingMutilper = Class_MSICPUService.GetRingsetMutilper();
            }
            return m_RingMutilper;   //--需要使用的功能請自理
        }
        #endregion

        #region "Get Ring Mutilper"
        public override float getRingMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_RingMutilper = Class_MSICPUService.getRingMutilper();
            }
            return m_RingMutilper;   //--需要使用的功能請自理
        }
        #endregion

        #region "Get GT Setting Frequency"
        public override float getGTSetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                UInt32 u1 = 0;
                // Writes the mailbox command to MSR 0x150 first, then reads the reply. The low
                // byte of the reply is the GT ratio.
                Class_PELRAVELCommService.writeMSR(0x150, 0x00000000, 0x80000110);
                int iWack = (int)Class_PELRAVELCommService.readMSR(0x150, ref u1);
                m_GTMutilper = iWack & 0x000000FF;
            }
            return m_GTMutilper;
        }
        #endregion

        #region "Get Default CPU Mutilper"
        public override float getDefaultCPUMutilper()
        {
            float ftemp = 0f;
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref ftemp);

            return ftemp;

        }
        #endregion

        #region "Get Default Ring Mutilper"

        public override float getDefaultRingMutilper()
        {
            float ftemp = 0f;
            Class_MSICPUService.GetDefaultValue("GetRingsetMutilper", ref ftemp);

            return ftemp;
        }
        #endregion

        #region "Get CPU Setting Mutilper"
        public override float getCPUsetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_CPUMutilper = Class_MSICPUService.GetCPUsetMutilper();
            }
            return m_CPUMutilper;   //--需要使用的功能請自理
        }

        #endregion

        #region "Get DEFAULT MAILBOX CPU MUTILPER"
        public override float getDMailboxCPUMutilper()
        {
            float ftemp = 0f;
            Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref ftemp);

            return ftemp;
        }
        #endregion

        #region "Get Default CPU Limit"
        public override void getDCPUlimit(ref List<float> value)
        {
            float ftemp = 0f;
            int iCoreNo = 0, iThreadNo = 0;
            getCPUCoreAndThreadNumber(ref iCoreNo, ref iThreadNo);
            // One default ratio limit per physical core, looked up by the names "Core1Raiolimit",
            // "Core2Raiolimit", and so on. The values are appended to the caller's list, which is
            // not cleared first.
            for (int i = 0; i < iCoreNo; i++)
            {
                Class_MSICPUService.GetDefaultValue("Core" + (i + 1) + "Raiolimit", ref ftemp);
                value.Add(ftemp);
            }
        }
        #endregion

        #region "Get CPU Core/Thread No."
        //getCPUCore&ThreadNo
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            // Also caches the core count. getCoreTemperature, the turbo ratio calls and
            // setCoreCPUMutilper use that cache, so this must run before them.
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }
        #endregion

        #region "Get CPU Core Temperature"
        public override List<int> getCoreTemperature()
        {
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }
        #endregion

        #region "Get CPU Current Core Ratio"
        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            int Currentnum = 0;
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref Currentnum, ref TurboRatioLimit, bHWAction);
            return (uint)Currentnum;
        }
        #endregion

        #region "Get DEFAULT CPU TURBO RATIO"
        public override void getDefaultCPUTurboRatio(ref List<int> TurboRatioLimit)
        {
            Class_MSICPUService.getDefaultCPUTurboRatio(m_CoreNo, ref TurboRatioLimit);
        }

        #endregion

        #region "Get Current Base Clock"
        public override double GetCurrentBaseClock()
        {
            return Class_PELRAVELClockService.GetCurrentBaseClock();
        }
        #endregion

        #region "Get Current Frequency"
        public override double GetCurrentFrequency()
        {
            return Class_PELRAVELClockService.GetCurrentFrequency();
        }
        #endregion

        #region "Get Current Core Ratio"
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> lsCoreRatio = new List<double>();
            lsCoreRatio = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);
            // When the clock service returns nothing or a negative first value, this falls back to
            // the turbo ratio limits. Index 5 is guarded by the list length instead of the core
            // count.
            if (lsCoreRatio.Count == 0 || lsCoreRatio[0] < 0)
            {
                lsCoreRatio.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (iCoreNo > 0) lsCoreRatio.Add(TurboRatio[0]);
                if (iCoreNo > 1) lsCoreRatio.Add(TurboRatio[1]);
                if (iCoreNo > 2) lsCoreRatio.Add(TurboRatio[2]);
                if (iCoreNo > 3) lsCoreRatio.Add(TurboRatio[3]);
                if (iCoreNo > 4) lsCoreRatio.Add(TurboRatio[4]);
                if (TurboRatio.Count > 5) lsCoreRatio.Add(TurboRatio[5]);
                if (iCoreNo > 6) lsCoreRatio.Add(TurboRatio[6]);
                if (iCoreNo > 7) lsCoreRatio.Add(TurboRatio[7]);
            }
            return lsCoreRatio;
        }
        #endregion

        #region "Get Current Core Frequency"
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> lsCoreFrequency = new List<double>();
            lsCoreFrequency = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);
            if (lsCoreFrequency.Count == 0 || lsCoreFrequency[0] < 0)
            {
                lsCoreFrequency.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                // The first entry refreshes the clock from hardware; the rest reuse that reading.
                if (iCoreNo > 0) lsCoreFrequency.Add(TurboRatio[0] * getCPUClock(true));
                if (iCoreNo > 1) lsCoreFrequency.Add(TurboRatio[1] * getCPUClock());
                if (iCoreNo > 2) lsCoreFrequency.Add(TurboRatio[2] * getCPUClock());
                if (iCoreNo > 3) lsCoreFrequency.Add(TurboRatio[3] * getCPUClock());
                if (iCoreNo > 4) lsCoreFrequency.Add(TurboRatio[4] * getCPUClock());
                if (TurboRatio.Count > 5) lsCoreFrequency.Add(TurboRatio[5] * getCPUClock());
                if (iCoreNo > 6) lsCoreFrequency.Add(TurboRatio[6] * getCPUClock());
                if (iCoreNo > 7) lsCoreFrequency.Add(TurboRatio[7] * getCPUClock());
            }
            return lsCoreFrequency;
        }
        #endregion

        #region "Check OV Switch"
        public override long checkOVSwitch()
        {
            long iResult = 0;
            return iResult;
        }

        #endregion

        #region "Get VCore VID"
        public override long getVCoreVID()
        {
            long iReg = 0;
            return iReg;
        }

        #endregion

        #region "Get VCore Offset"
        /// <summary>
        /// Mailbox value is in 1/1024 V. 0 means Auto and returns -1; other values are clamped to
        /// 819..1843. Example: 1229/1024 = 1.2002 V, then (12001.95+5)/10 = 1200, then *100 =
        /// 120000.
        /// </summary>
        public override long getVCoreOffset()
        {
            long iResult = 0;
            int iTemp = 0;

            Class_MSICPUService.getMailBoxData(0x10, 0x00, ref iTemp);

            iResult = (iTemp == 0) ? -1 : ((iTemp < 819) ? 819 : ((iTemp > 1843) ? 1843 : iTemp));
            if (iResult >= 0)
            {
                double dTemp = Convert.ToDouble(iResult) / 1024;
                iResult = (long)((dTemp * 10000 + 5) / 10);
            }
            return (iResult >= 0) ? iResult * 100 : iResult;
        }
        #endregion

        #region "Get SVID Max Voltage"
        public override long getSVIDMaxVol()
        {
            return getSVIDOffset();
        }
        #endregion

        #region "Get SVID Offset" //--Load line
        /// <summary>
        /// Values below 1229 map to 1843, not to the floor; values above 3112 are clamped. Example:
        /// 1843 gives 1.7998 V, then 1800, then 180000. 3112 gives 303900.
        /// </summary>
        public override long getSVIDOffset()
        {
            long iResult = 0;
            int iTemp = 0;

            Class_MSICPUService.getMailBoxData(0x12, 0x00, ref iTemp);

            iResult = (iTemp < 1229) ? 1843 : (iTemp > 3112) ? 3112 : iTemp;
            double dTemp = Convert.ToDouble(iResult) / 1024;
            iResult = (long)((dTemp * 10000 + 5) / 10);
            return iResult * 100;
        }
        #endregion

        #region "Get Ring Offset"
        public override long getRingOffset()
        {
            long iResult = 0;
            int iTemp = 0;

            Class_MSICPUService.getMailBoxData(0x10, 0x02, ref iTemp);

            iResult = (iTemp == 0) ? -1 : ((iTemp < 819) ? 819 : ((iTemp > 1843) ? 1843 : iTemp));
            if (iResult >= 0)
            {
                double dTemp = Convert.ToDouble(iResult) / 1024;
                iResult = (long)((dTemp * 10000 + 5) / 10);
            }
            return (iResult >= 0) ? iResult * 100 : iResult;
        }
        #endregion

        #region "Get GT Offset"
        public override long getGTOffset()
        {
            long iResult = 0;
            int iTemp = 0;

            Class_MSICPUService.getMailBoxData(0x10, 0x01, ref iTemp);

            iResult = (iTemp == 0) ? -1 : ((iTemp < 819) ? 819 : ((iTemp > 1843) ? 1843 : iTemp));
            if (iResult >= 0)
            {
                double dTemp = Convert.ToDouble(iResult) / 1024;
                iResult = (long)((dTemp * 10000 + 5) / 10);
            }
            return (iResult >= 0) ? iResult * 100 : iResult;
        }
        #endregion

        #region "Get CPU Voltage Offset"
        /// <summary>
        /// A negative mailbox value skips the conversion and is only multiplied by 100. Example:
        /// 512 gives 0.5 V, then (5000+5)/10 = 500, then 50000.
        /// </summary>
        public override long getVolOffset(int Vol)
        {
            long iResult = 0;
            int iTemp = 0;

            Class_MSICPUService.getMailBoxOffsetData(Vol, ref iTemp);
            iResult = iTemp;
            if (iResult >= 0)
            {
                double dTemp = Convert.ToDouble(iResult) / 1024;
                iResult = (long)((dTemp * 10000 + 5) / 10);
            }
            return iResult * 100;
        }
        #endregion

        #region "Check OC Switch"
        public override long checkCPUOVSwitch()
        {
            return 0L;
        }
        #endregion
        #endregion

        #region "Temperature Method"
        #region "Get Temperature"
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int Result = 0;
            switch (Temp)
            {
                case (int)Mainboard.SYSTEMINFOR.TEMPERATURE_CPU_TEMP:	//--CPU Temp
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.TEMPERATURE_CPU_TEMP) != "")
                        {
                            // A reading of 0 or 255 from the Super I/O is treated as invalid. The
                            // temperature is then Tjmax minus the core's distance-to-Tjmax
                            // reading.
                            m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(0xF0);
                            if (m_CPUTemp == 0 || m_CPUTemp == 255)
                                m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                        }
                    }
                    Result = m_CPUTemp;

                    break;
                case (int)Mainboard.SYSTEMINFOR.TEMPERATURE_SYSTEM_TEMP: // -- System temperature
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.TEMPERATURE_SYSTEM_TEMP) != "")
                        {
                            int i = Class_PELRAVELSuperIOService.hw_GetnVolt(0x90);
                            // 0xFF is treated as a failed read, so the last good value is kept.
                            m_SYSTemp = i < 0xFF ? i : m_SYSTemp;
                        }
                    }
                    Result = m_SYSTemp;
                    break;
                case (int)Mainboard.SYSTEMINFOR.TEMPERATURE_NB_TEMP:	//--North bridge temperature
                    Result = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.TEMPERATURE_CPU_CACULATION_TEMP:
                    Result = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case (int)Mainboard.SYSTEMINFOR.TEMPERATURE_CPU_CACULATION_TEMP_TJMAX:
                    Result = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                case (int)Mainboard.SYSTEMINFOR.TEMPERATURE_DrMOS1:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.TEMPERATURE_DrMOS1) != "")
                            m_MOSTemp1 = 20;
                    }
                    Result = m_MOSTemp1;
                    break;
                case (int)Mainboard.SYSTEMINFOR.TEMPERATURE_DrMOS2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.TEMPERATURE_DrMOS2) != "")
                            m_MOSTemp2 = 25;
                    }
                    Result = m_MOSTemp2;
                    break;
                case (int)Mainboard.SYSTEMINFOR.TEMPERATURE_DrMOS3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.TEMPERATURE_DrMOS3) != "")
                            m_MOSTemp3 = 30;
                    }
                    Result = m_MOSTemp3;
                    break;
                case (int)Mainboard.SYSTEMINFOR.TEMPERATURE_DrMOS4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.TEMPERATURE_DrMOS4) != "")
                            m_MOSTemp4 = 35;
                    }
                    Result = m_MOSTemp4;
                    break;
                case (int)Mainboard.SYSTEMINFOR.TEMPERATURE_DrMOS5:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.TEMPERATURE_DrMOS5) != "")
                            m_MOSTemp5 = 40;
                    }
                    Result = m_MOSTemp5;
                    break;
                case (int)Mainboard.SYSTEMINFOR.TEMPERATURE_DrMOS6:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.TEMPERATURE_DrMOS6) != "")
                            m_MOSTemp6 = 45;
                    }
                    Result = m_MOSTemp6;
                    break;
                case (int)Mainboard.SYSTEMINFOR.TEMPERATURE_DrMOS7:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.TEMPERATURE_DrMOS7) != "")
                            m_MOSTemp7 = 50;
                    }
                    Result = m_MOSTemp7;
                    break;
                case (int)Mainboard.SYSTEMINFOR.TEMPERATURE_DrMOS8:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.TEMPERATURE_DrMOS8) != "")
                            m_MOSTemp8 = 55;
                    }
                    Result = m_MOSTemp8;
                    break;
                case (int)Mainboard.SYSTEMINFOR.TEMPERATURE_DrMOS9:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.TEMPERATURE_DrMOS9) != "")
                            m_MOSTemp9 = 60;
                    }
                    Result = m_MOSTemp9;
                    break;
                case (int)Mainboard.SYSTEMINFOR.TEMPERATURE_DrMOS10:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.TEMPERATURE_DrMOS10) != "")
                            m_MOSTemp10 = 65;
                    }
                    Result = m_MOSTemp10;
                    break;
                default:
                    break;
            }
            return Result;
        }
        #endregion
        #endregion

        #region "Voltage Method"
        #region "取得電壓選項數量&值"
        /// <summary>
        /// 取得電壓列舉
        /// </summary>
        /// <param name="Vol">Vol: 電壓位置</param>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int iResult = 0;
            string strFormat;
            switch (Vol)
            {
                case (int)Mainboard.SYSTEMINFOR.OC_GPU_CORE_FRE:		//--GPU OC MODE
                    iResult = vt.GPURatio.Count();
                    for (int i = 0; i < iResult; i++)
                    {
                        strFormat = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, strFormat);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_PLL_OVERRIDE:		//--PLL OVERRIDE
                    for (int i = 0; i < vt.PLLOverride.Count(); i++)
                    {
                        csItem.Insert(i, vt.PLLOverride[i]);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_RING_RATIO_SETTING:		//--Ring Ratio Setting				
                    iResult = vt.RingRatio.Count();
                    for (int i = 0; i < iResult; i++)
                    {
                        if (vt.RingRatio[i] == -1.0f)
                            strFormat = "Auto";
                        else
                            strFormat = string.Format("{0:0.0}", vt.RingRatio[i]);
                        csItem.Insert(i, strFormat);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_CPU_RATIO:			//--OC MODE
                    iResult = vt.Multiplier.Count();
                    for (int i = 0; i < iResult; i++)
                    {
                        strFormat = string.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, strFormat);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_BCLK_FREQUENCY:		//--BCLK Freq.						
                    iResult = vt.FSB.Count();               //基頻 Range
                    for (int i = 0; i < iResult; i++)
                    {
                        strFormat = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, strFormat);
                    }
                    break;

                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_LOAD_ACTION_VnN:				//--Load line
                    iResult = vt.Vol1.Count();
                    for (int i = 0; i < iResult; i++)
                    {
                        if (vt.Vol1[i] == -1)
                            strFormat = string.Format("Auto", vt.Vol1[i] / 100000);
                        else
                            strFormat = string.Format("{0:0.0000}", vt.Vol1[i] / 100000.0); ;
                        csItem.Insert(i, strFormat);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_VCORE_VnN:				//--VCore
                    iResult = vt.Vol2.Count();
                    for (int i = 0; i < iResult; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            strFormat = string.Format("Auto", vt.Vol2[i] / 100000);
                        else
                            strFormat = string.Format("{0:0.0000}", vt.Vol2[i] / 100000.0);
                        csItem.Insert(i, strFormat);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_RING_VnN:			//--Ring
                    iResult = vt.Vol3.Count();
                    for (int i = 0; i < iResult; i++)
                    {
                        if (vt.Vol3[i] == -1)
                            strFormat = string.Format("Auto", vt.Vol3[i] / 100000);
                        else
                            strFormat = string.Format("{0:0.0000}", vt.Vol3[i] / 100000.0); ;
                        csItem.Insert(i, strFormat);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_CPU_PLL_VnN:				//--1.05V
                    iResult = vt.Vol4.Count();
                    for (int i = 0; i < iResult; i++)
                    {
                        strFormat = string.Format("{0:0.0000}", vt.Vol4[i] / 100000.0);
                        csItem.Insert(i, strFormat);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DRAM_VnN:				//--1.5V
                    iResult = vt.Vol5.Count();
                    for (int i = 0; i < iResult; i++)
                    {
                        strFormat = string.Format("{0:0.0000}", vt.Vol5[i] / 100000.0);
                        csItem.Insert(i, strFormat);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DRAM_REFERENCE_VnN:				//--VDDQ(Dram Reference Voltage)
                    iResult = vt.Vol6.Count();
                    for (int i = 0; i < iResult; i++)
                    {
                        strFormat = string.Format("{0:0.0000}", vt.Vol6[i] / 100000.0);
                        csItem.Insert(i, strFormat);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DDR_CHA_B0_VnN:
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DDR_CHA_A1_VnN:
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DDR_CHB_B0_VnN:
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DDR_CHB_A1_VnN:
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_VTT:
                    iResult = vt.DDRRef.Count();
                    for (int i = 0; i < iResult; i++)
                    {
                        strFormat = string.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, strFormat);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_GT_VnN:				//--GT Voltage
                    iResult = vt.DDRRef5.Count();
                    for (int i = 0; i < iResult; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            strFormat = string.Format("Auto", vt.DDRRef5[i] / 100000);
                        else
                            strFormat = string.Format("{0:0.0000}", vt.DDRRef5[i] / 100000.0); ;
                        csItem.Insert(i, strFormat);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_CORE_OFFSET_VnN:
                case (int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_RING_OFFSET_VnN:
                case (int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_GT_OFFSET_VnN:
                case (int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_SA_OFFSET_VnN:
                case (int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_IO_ANALOG_OFFSET_VnN:
                case (int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_IO_DIGITAL_OFFSET_VnN:
                    iResult = vt.VolOffset1.Count();
                    for (int i = 0; i < iResult; i++)
                    {
                        strFormat = string.Format("{0:0.0000}", vt.VolOffset1[i] / 100000.0);
                        csItem.Insert(i, strFormat);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_THRESHOLD:
                    for (int i = 0; i < csFanThreshold.Count(); i++)
                        csItem.Insert(i, csFanThreshold[i]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.PHASE1:	//--CPU Mosfet Count 
                    for (int i = 0; i < csPhase1.Count(); i++)
                        csItem.Insert(i, csPhase1[i]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.PHASE2:	//--DrMOS1 Phase Count
                case (int)Mainboard.SYSTEMINFOR.PHASE3:
                case (int)Mainboard.SYSTEMINFOR.PHASE4:
                case (int)Mainboard.SYSTEMINFOR.PHASE5:
                case (int)Mainboard.SYSTEMINFOR.PHASE6:
                    for (int i = 0; i < csPhase2To6.Count(); i++)
                        csItem.Insert(i, csPhase2To6[i]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_1:
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_2:
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_3:
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_4:
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_5:
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_6:
                    for (int i = 0; i < csFanCtl.Count(); i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;

                default:
                    break;
            }
            return iResult;
        }	//getVolCount(int)

        #endregion

        #region "Get CPU Clock"
        //--北橋時鐘
        public override double getCPUClock(bool bHWAction = false)
        {
            double iResult = 0;

            iResult = Class_PELRAVELClockService.GetClockValue();
            return iResult;
        }
        #endregion

        #region "Set CPU Core Clock"
        public override bool setCPUClock(double fsb, string blck = "")
        {
            // The blck argument is ignored, and this always returns false whether or not the clock
            // changed.
            Class_PELRAVELClockService.SetClockValue(fsb, "");
            return false;
        }
        #endregion

        #region "Set CPU Mutilper"
        public override void setCPUMutilper(float value, bool SetByBios = false)
        {
            Class_MSICPUService.setCPUMutilper(value, SetByBios);
        }

        #endregion

        #region "Set Ring Mutilper"
        public override void setRingMutilper(float value)
        {
            Class_MSICPUService.setRingMutilper(value);
        }

        #endregion

        #region "Set CPU Core Limit"
        public override void setCoreCPUMutilper(List<float> ratio)
        {
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }
        #endregion

        #region "Set CPU Ratio by Mailbox"
        public override void setCPUMutilperMailbox(float value)
        {
            // Reads the current mailbox value, clears its low byte and writes it back with the
            // write command. The value argument is not used.
            uint filsbwr = 0, filsbrd = 0;

            Class_PELRAVELCommService.writeMSR(0x150, 0x00000000, 0x80000010);
            filsbwr = Class_PELRAVELCommService.readMSR(0x150, ref filsbrd);
            filsbwr &= Convert.ToUInt32(0xFFFFFF00);
            Class_PELRAVELCommService.writeMSR(0x150, filsbwr, 0x80000011);
        }
        #endregion

        #region "Set CPU Core Limit"
        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }

        #endregion
        /*Fan Method*/
        #region "Get Fan CPU Fan"
        public override int getCPUFan(bool bHWAction = false)
        {
            int iTempRPM = 0;
            if (!bsetFanControl)
            {
                if (bHWAction)
                {
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.FAN_CPU_SPEED) != "")
                    {
                        iTempRPM = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC2);
                        // Readings of 17476 or more are treated as "no fan" or invalid, so the
                        // last good RPM is kept.
                        if (iTempRPM < 17476)
                            m_CPUFan = iTempRPM;
                    }
                }
            }
            return m_CPUFan;
        }
        #endregion

        #region "Get Fan CPUFan2"
        public override int getCPUFan2(bool bHWAction = false)
        {
            int iTempRPM = 0;
            if (!bsetFanControl)
            {
                if (bHWAction)
                {
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.FAN_CPU2_SPEED) != "")
                    {
                        iTempRPM = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
                        if (iTempRPM < 17476)
                            m_CPUFan2 = iTempRPM;
                    }
                }
            }
            return m_CPUFan2;
        }
        #endregion

        #region "Get Fan SYSTempFan1"
        public override int getSYSFan1(bool bHWAction = false)
        {
            int iTempRPM = 0;
            if (!bsetFanControl)
            {
                if (bHWAction)
                {
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.FAN_SYSTEM1_SPEED) != "")
                    {
                        iTempRPM = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC6);
                        if (iTempRPM < 17476)
                            m_SYSFan1 = iTempRPM;
                    }
                }
            }
            return m_SYSFan1;
        }
        #endregion

        #region "Get Fan SYSFan2"
        public override int getSYSFan2(bool bHWAction = false)
        {
            int iTempRPM = 0;
            if (!bsetFanControl)
            {
                if (bHWAction)
                {
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.FAN_SYSTEM2_SPEED) != "")
                    {
                        iTempRPM = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC4);
                        if (iTempRPM < 17476)
                            m_SYSFan2 = iTempRPM;
                    }
                }
            }
            return m_SYSFan2;
        }
        #endregion

        #region "Get Fan SYSFan3"
        public override int getSYSFan3(bool bHWAction = false)
        {
            int iTempRPM = 0;
            if (!bsetFanControl)
            {
                if (bHWAction)
                {
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.FAN_SYSTEM3_SPEED) != "")
                    {
                        iTempRPM = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC8);
                        if (iTempRPM < 17476)
                            m_SYSFan3 = iTempRPM;
                    }
                }
            }
            return m_SYSFan3;
        }
        #endregion

        #region "Get Fan SYSFan4"
        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction)
            {
                // This reads the same fan channel as getCPUFan2 (0xC0). It does not wait for
                // bsetFanControl, and it caps at read time instead of keeping the old value.
                if (SystemInfor((int)Mainboard.SYSTEMINFOR.FAN_SYSTEM4_SPEED) != "")
                    m_SYSFan4 = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
            }
            return m_SYSFan4 > 17476 ? 0 : m_SYSFan4;
        }
        #endregion

        #region "Get Fan SYSFan5"
        public override int getSYSFan5(bool bHWAction = false)
        {
            return m_SYSFan5 = 0;
        }
        #endregion
        #region "Get CPU Voltage"

        /// <summary>
        /// Returns volts (table units / 100000). pos1 gets the index of the current value in the
        /// item's table. pos1 can be -1 when the hardware value is not in the table, and it stays 0
        /// when no hardware read is done.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            pos1 = 0;
            float fVol = 0;
            byte bTemp = 0;
            switch (Vol)
            {
                case (int)Mainboard.SYSTEMINFOR.CPU_GPU_RATIO:			//--GPU Frequency
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_GPU_RATIO) != "")
                        {
                            int iTemp = 0;
                            iTemp = Class_PELRAVELCommService.readMemory(0xFED15949);
                            // Uses 100 MHz when the clock reads 0, so the GPU frequency is never
                            // zero because of a missing BCLK.
                            double dTemp = getCPUClock(true) == 0 ? 100 : getCPUClock();
                            m_GPUFrequency = (iTemp * (float)(dTemp / 2) * 100000);      //--標準Table
                        }
                    }
                    fVol = m_GPUFrequency;
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_GPU_CORE_FRE:	//--GPU OC MODE
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_GPU_RATIO) != "")
                        {
                            int iTemp = 0;
                            iTemp = Class_PELRAVELCommService.readMemory(0xFED15949);
                            pos1 = vt.GPURatio.IndexOf(iTemp);
                        }
                    }
                    fVol = pos1;
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_RING_RATIO_SETTING://--Ring Ratio Setting				
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.OC_RING_RATIO_SETTING) != "")
                        {
                            float iTemp = getRingsetMutilper(true);
                            // A ring ratio of 0 or 80 is shown as Auto, which is the -1 entry of
                            // the table.
                            float iTemp1 = (iTemp == 0 || iTemp == 80) ? -1 : iTemp;
                            pos1 = vt.RingRatio.IndexOf(iTemp1);
                        }
                    }
                    fVol = pos1;
                    break;

                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_LOAD_ACTION_VnN:				//--Load line
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_LOAD_ACTION_VnN) != "")
                        {
                            m_Vol1 = getSVIDOffset();
                            // Mailbox values do not land exactly on table steps, so the nearest
                            // table entry is used. OrderBy is stable, so on a tie the earlier
                            // entry wins.
                            pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                m_Vol1 = vt.Vol1[pos1];
                        }
                    }
                    fVol = m_Vol1;
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_VCORE_VnN:				//--VCore
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_VCORE_VnN) != "")
                        {
                            m_Vol2 = getVCoreVID() + getVCoreOffset();
                            pos1 = vt.Vol2.IndexOf(vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First());
                            if (pos1 >= 0 && pos1 < vt.Vol2.Count)
                                m_Vol2 = vt.Vol2[pos1];
                        }
                    }
                    fVol = m_Vol2;
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_RING_VnN:			//--Ring
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_RING_VnN) != "")
                        {
                            m_Vol3 = getRingOffset();
                            pos1 = vt.Vol3.IndexOf(vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, p)).First());
                            if (pos1 >= 0 && pos1 < vt.Vol3.Count)
                                m_Vol3 = vt.Vol3[pos1];
                        }
                    }
                    fVol = m_Vol3;
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_CPU_PLL_VnN:				//--1.05V	
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_CPU_PLL_VnN) != "")
                        {
                            bTemp = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                            // Register value 0x40 is treated the same as 0x00, the default code.
                            if (bTemp == 0x40) bTemp = 0x00;
                            pos1 = vt.Vol4ToSMBVal.IndexOf(bTemp);
                            if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                                m_Vol4 = vt.Vol4[pos1];
                        }
                    }
                    fVol = m_Vol4;
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DRAM_VnN:				//--1.5V
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DRAM_VnN) != "")
                        {
                            bTemp = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                            if (bTemp == 0x40) bTemp = 0x00;
                            pos1 = vt.Vol5ToSMBVal.IndexOf(bTemp);
                            if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                                m_Vol5 = vt.Vol5[pos1];
                        }
                    }
                    fVol = m_Vol5;
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DRAM_REFERENCE_VnN:				//--VDDQ
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DRAM_REFERENCE_VnN) != "")
                        {
                            bTemp = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                            if (bTemp == 0x40) bTemp = 0x00;
                            pos1 = vt.Vol6ToSMBVal.IndexOf(bTemp);
                            if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                                m_Vol6 = vt.Vol6[pos1];
                        }
                    }
                    fVol = m_Vol6;
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DDR_CHA_B0_VnN:		// -- Dram Ref. Voltage 
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DDR_CHA_B0_VnN) != "")
                        {
                            bTemp = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                            if (bTemp == 0x40) bTemp = 0x00;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(bTemp);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol1 = vt.DDRRef[pos1];
                        }
                    }
                    fVol = m_RefVol1;
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DDR_CHA_A1_VnN: // --Dram Ref. Voltage 
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DDR_CHA_A1_VnN) != "")
                        {
                            bTemp = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                            if (bTemp == 0x40) bTemp = 0x00;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(bTemp);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol2 = vt.DDRRef[pos1];
                        }
                    }
                    fVol = m_RefVol2;
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DDR_CHB_B0_VnN: // -- Dram Ref. Voltage 
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DDR_CHB_B0_VnN) != "")
                        {
                            bTemp = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                            if (bTemp == 0x40) bTemp = 0x00;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(bTemp);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol3 = vt.DDRRef[pos1];
                        }
                    }
                    fVol = m_RefVol3;
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DDR_CHB_A1_VnN: // --Dram Ref. Voltage
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DDR_CHB_A1_VnN) != "")
                        {
                            bTemp = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                            if (bTemp == 0x40) bTemp = 0x00;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(bTemp);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol4 = vt.DDRRef[pos1];
                        }
                    }
                    fVol = m_RefVol4;
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_GT_VnN:				//--GT Voltage
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_GT_VnN) != "")
                        {
                            m_RefVol5 = getGTOffset();
                            pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                                m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    }
                    fVol = m_RefVol5;
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_VTT:				//--VTT
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_VTT) != "")
                        {
                            bTemp = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                            if (bTemp == 0x40) bTemp = 0x00;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(bTemp);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol6 = vt.DDRRef[pos1];
                        }
                    }
                    fVol = m_RefVol6;
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_CORE_OFFSET_VnN: //--Core Voltage Offset
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_CORE_OFFSET_VnN) != "")
                        {
                            m_VolOffset1 = getVolOffset(0);
                            pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                        }
                    }
                    fVol = m_VolOffset1;
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_RING_OFFSET_VnN: //--Ring Voltage Offset
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_RING_OFFSET_VnN) != "")
                        {
                            m_VolOffset2 = getVolOffset(2);
                            pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                        }
                    }
                    fVol = m_VolOffset2;
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_GT_OFFSET_VnN: //--GT Voltage Offset
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_GT_OFFSET_VnN) != "")
                        {
                            m_VolOffset3 = getVolOffset(1);
                            pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                        }
                    }
                    fVol = m_VolOffset3;
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_SA_OFFSET_VnN: //--SA Voltage Offset
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_SA_OFFSET_VnN) != "")
                        {
                            m_VolOffset4 = getVolOffset(3);
                            pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                        }
                    }
                    fVol = m_VolOffset4;
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_IO_ANALOG_OFFSET_VnN: //--IO Analog Voltage Offset
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_IO_ANALOG_OFFSET_VnN) != "")
                        {
                            m_VolOffset5 = getVolOffset(4);
                            pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                        }
                    }
                    fVol = m_VolOffset5;
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_IO_DIGITAL_OFFSET_VnN: //--IO Digital Voltage Offset
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_IO_DIGITAL_OFFSET_VnN) != "")
                        {
                            m_VolOffset6 = getVolOffset(5);
                            pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                        }
                    }
                    fVol = m_VolOffset6;
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOLTAGE_SENSOR_GT: //--GT
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.VOLTAGE_SENSOR_GT) != "")
                        {
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                        }
                    }
                    fVol = m_HWVol1 * 100;
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOLTAGE_SENSOR_DRAM: //--DRAM
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.VOLTAGE_SENSOR_DRAM) != "")
                        {
                            int y = 0;
                            // Retries up to 7 reads while the value is zero or negative, then
                            // keeps whatever the last read was.
                            do
                            {
                                // The sensor value is halved by a divider on the board, so it is
                                // doubled here.
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                                if (y > 5) { break; }
                                y++;
                            }
                            while (m_HWVol2 <= 0);
                        }
                    }
                    fVol = m_HWVol2 * 100;
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOLTAGE_SENSOR_IO: //--CPU IO
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.VOLTAGE_SENSOR_IO) != "")
                        {
                            int y = 0;
                            do
                            {
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                                if (y > 5) { break; }
                                y++;
                            }
                            while (m_HWVol3 <= 0);
                        }
                    }
                    fVol = m_HWVol3 * 100;
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOLTAGE_SENSOR_CPU_SA: // -- SA
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.VOLTAGE_SENSOR_CPU_SA) != "")
                        {
                            int y = 0;
                            do
                            {
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x85);
                                if (y > 5) { break; }
                                y++;
                            }
                            while (m_HWVol4 <= 0);
                        }
                    }
                    fVol = m_HWVol4 * 100;
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOLTAGE_SENSOR_VCCIN: //--VCCIN
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.VOLTAGE_SENSOR_VCCIN) != "")
                        {
                            int y = 0;
                            do
                            {
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2; // HWMonitor have scaling 
                                if (y > 5) { break; }
                                y++;
                            }
                            while (m_HWVol5 <= 0);
                        }
                    }
                    fVol = m_HWVol5 * 100;
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOLTAGE_SENSOR_CPU_PLL:	//--Ring
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.VOLTAGE_SENSOR_CPU_PLL) != "")
                        {
                            int y = 0;
                            do
                            {
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8E);
                                if (y > 5) { break; }
                                y++;
                            }
                            while (m_HWVol6 <= 0);
                        }
                    }
                    fVol = m_HWVol6 * 100;
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOLTAGE_SENSOR_PCH_1P05:		// --1.05V PCH
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.VOLTAGE_SENSOR_PCH_1P05) != "")
                        {
                            int y = 0;
                            do
                            {
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (y > 5) { break; }
                                y++;
                            }
                            while (m_HWVol7 <= 0);
                        }
                    }
                    fVol = m_HWVol7 * 100;
                    break;
                default:
                    break;
            }

            return fVol / 100000;
        }
        #endregion

        #region "Get VDDOC Default Value"
        /// <summary>
        /// Returns an index into the item's table, not a voltage. -1 means the default is not in
        /// the table. Defaults: load line 1.8 V, VCore and ring 1.2 V, GT 1.0 V. These become -1
        /// (Auto) when the table starts with Auto.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double pos = -1;
            switch (Vol)
            {
                case (int)Mainboard.SYSTEMINFOR.OC_RING_RATIO_SETTING://--Ring Ratio Setting				
                    float ftemp = 0f;
                    ftemp = getDefaultRingMutilper(); 
                    // Ring default 0 or 80 means Auto, which is list position 0.
                    if ((int)ftemp == 0 || (int)ftemp == 80)
                    {
                        pos = 0;
                    }
                    else
                    {
                        pos = vt.RingRatio.IndexOf((int)ftemp);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_CPU_RATIO:			//--CPU OC MODE
                    int cpuCoreNo = 0;
                    int cpuThreadNo = 0;
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref cpuCoreNo, ref cpuThreadNo);
                    pos = vt.Multiplier.IndexOf((int)cpuCoreNo);
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_GPU_CORE_FRE:			//--GPU OC MODE
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_GPU_RATIO) != "")
                    {
                        int iTemp = 0;
                        iTemp = Class_PELRAVELCommService.readMemory(0xFED15998);
                        pos = Convert.ToDouble(vt.GPURatio.IndexOf(iTemp));
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_LOAD_ACTION_VnN:				//--Load line
                    long svidoffset = 180000;
                    if (vt.Vol1[0] < 0) svidoffset = -1;
                    pos = vt.Vol1.IndexOf(svidoffset);
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_VCORE_VnN:				//--VCore
                    long vidoffset = 120000;
                    if (vt.Vol2[0] < 0) vidoffset = -1;
                    pos = vt.Vol2.IndexOf(vidoffset);
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_RING_VnN:			//--Ring
                    long ringoffset = 120000;
                    if (vt.Vol3[0] < 0) ringoffset = -1;
                    pos = vt.Vol3.IndexOf(ringoffset);
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_CPU_PLL_VnN:	//--1.05V
                    // For SMBus rails the default is the entry whose register code is 0.
                    pos = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DRAM_VnN:
                    pos = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DRAM_REFERENCE_VnN:	//--VDDQ(Dram Reference Voltage)
                    pos = vt.Vol6ToSMBVal.IndexOf(0);
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DDR_CHA_B0_VnN:
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DDR_CHA_A1_VnN:
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DDR_CHB_B0_VnN:
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DDR_CHB_A1_VnN:
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_VTT:
                    pos = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_GT_VnN:
                    long DDRRef5 = 100000;
                    if (vt.DDRRef5[0] < 0) DDRRef5 = -1;
                    pos = vt.DDRRef5.IndexOf(DDRRef5);
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_CORE_OFFSET_VnN:
                case (int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_RING_OFFSET_VnN:
                case (int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_GT_OFFSET_VnN:
                case (int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_SA_OFFSET_VnN:
                case (int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_IO_ANALOG_OFFSET_VnN:
                case (int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_IO_DIGITAL_OFFSET_VnN:
                    pos = vt.VolOffset2.IndexOf(0);
                    break;

                default:
                    break;
            }
            return pos;
        }
        #endregion

        #region "Check abnormal voltage color"
        /// <summary>
        /// pos must be a valid index into the item's table; there is no range check. True marks
        /// values at or above the warning limits.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bRet = false;
            switch (Vtype)
            {
                case (int)Mainboard.SYSTEMINFOR.OC_BCLK_FREQUENCY:		//--FSB频率
                    if (((vt.FSB[pos]) > 103) || ((vt.FSB[pos]) < 97)) bRet = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_LOAD_ACTION_VnN:				//--Load line
                    if (vt.Vol1[pos] >= 230000) bRet = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_VCORE_VnN:				//--VCore
                    if (vt.Vol2[pos] >= 130000) bRet = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_RING_VnN:			//--Ring
                    if (vt.Vol3[pos] >= 120000) bRet = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_CPU_PLL_VnN:				//--1.05V
                    if (vt.Vol4[pos] >= 130000) bRet = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DRAM_VnN:				//--1.5V
                    if (vt.Vol5[pos] >= 180000) bRet = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DRAM_REFERENCE_VnN:				//--VDDQ
                    if (vt.Vol6[pos] >= 180000) bRet = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DDR_CHA_B0_VnN:		// -- Dram Ref. Voltage 
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DDR_CHA_A1_VnN: // --Dram Ref. Voltage 
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DDR_CHB_B0_VnN: // -- Dram Ref. Voltage 
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DDR_CHB_A1_VnN: // --Dram Ref. Voltage 
                    if (vt.DDRRef[pos] >= 80000) bRet = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_GT_VnN:				//--GT Voltage
                    if (vt.DDRRef5[pos] >= 120000) bRet = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_VTT:				//--VTT								
                    bRet = false;
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_CORE_OFFSET_VnN: // Core Voltage
                case (int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_RING_OFFSET_VnN: // Ring Voltage
                    if (vt.VolOffset2[pos] >= 5000) bRet = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_GT_OFFSET_VnN: // GT Voltage
                    if (vt.VolOffset3[pos] >= 10000) bRet = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_SA_OFFSET_VnN: // SA Voltage
                case (int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_IO_ANALOG_OFFSET_VnN: // IO Analog Voltage
                case (int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_IO_DIGITAL_OFFSET_VnN: // IO Digital Voltage
                    if (vt.VolOffset4[pos] >= 20000) bRet = true;
                    break;
                default:
                    bRet = false;
                    break;
            }
            return bRet;
        }

        #endregion

        #region "setWarningLevel"
        /// <summary>
        /// maxIndex is the table entry nearest the warning limit, so the UI can colour everything
        /// above it.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case (int)Mainboard.SYSTEMINFOR.OC_BCLK_FREQUENCY:		//--FSB频率
                    minIndex = vt.FSB.IndexOf(97) > -1 ? vt.FSB.IndexOf(97) : 0;
                    maxIndex = vt.FSB.IndexOf(103) > -1 ? vt.FSB.IndexOf(103) : vt.FSB.Count - 1;
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_LOAD_ACTION_VnN:				//--Load line
                    int svidLoadLine = ((int)vt.Vol1.OrderBy(p => GetVoltageDiscount(230000, p)).First());
                    if (vt.Vol1.IndexOf(svidLoadLine) > -1)
                        maxIndex = vt.Vol1.IndexOf(svidLoadLine);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_VCORE_VnN:				//--vCore
                    int vid = ((int)vt.Vol2.OrderBy(p => GetVoltageDiscount(130000, p)).First());
                    if (vt.Vol2.IndexOf(vid) > -1)
                        maxIndex = vt.Vol2.IndexOf(vid);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_RING_VnN:			//--Ring
                    int ringOffset = ((int)vt.Vol3.OrderBy(p => GetVoltageDiscount(120000, p)).First());
                    if (vt.Vol3.IndexOf(ringOffset) > -1)
                        maxIndex = vt.Vol3.IndexOf(ringOffset);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_CPU_PLL_VnN:			//--1.05V
                    int cpu = ((int)vt.Vol4.OrderBy(p => GetVoltageDiscount(130000, p)).First());
                    if (vt.Vol4.IndexOf(cpu) > -1)
                        maxIndex = vt.Vol4.IndexOf(cpu);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DRAM_VnN:				//--1.5V
                    int dram = ((int)vt.Vol5.OrderBy(p => GetVoltageDiscount(180000, p)).First());
                    if (vt.Vol5.IndexOf(dram) > -1)
                        maxIndex = vt.Vol5.IndexOf(dram);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DRAM_REFERENCE_VnN:				//--VDDQ
                    int vddq = ((int)vt.Vol6.OrderBy(p => GetVoltageDiscount(180000, p)).First());
                    if (vt.Vol6.IndexOf(vddq) > -1)
                        maxIndex = vt.Vol6.IndexOf(vddq);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DDR_CHA_B0_VnN:		// -- Dram Ref. Voltage 
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DDR_CHA_A1_VnN: // --Dram Ref. Voltage 
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DDR_CHB_B0_VnN: // -- Dram Ref. Voltage 
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DDR_CHB_A1_VnN: // --Dram Ref. Voltage 
                    int DDRRef = ((int)vt.DDRRef.OrderBy(p => GetVoltageDiscount(80000, p)).First());
                    if (vt.DDRRef.IndexOf(DDRRef) > -1)
                        maxIndex = vt.DDRRef.IndexOf(DDRRef);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_GT_VnN:				//--GT Voltage
                    int gtOffset = ((int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(120000, p)).First());
                    if (vt.DDRRef5.IndexOf(gtOffset) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(gtOffset);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_CORE_OFFSET_VnN: // Core Voltage
                case (int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_RING_OFFSET_VnN: // Ring Voltage
                    int volOffset2 = ((int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount(5000, p)).First());
                    if (vt.VolOffset1.IndexOf(volOffset2) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(volOffset2);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_GT_OFFSET_VnN: // GT Voltage
                    int volOffset3 = ((int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount(10000, p)).First());
                    if (vt.VolOffset3.IndexOf(volOffset3) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(volOffset3);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_SA_OFFSET_VnN: // SA Voltage
                case (int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_IO_ANALOG_OFFSET_VnN: // IO Analog Voltage
                case (int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_IO_DIGITAL_OFFSET_VnN: // IO Digital Voltage
                    int volOffset4 = ((int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount(20000, p)).First());
                    if (vt.VolOffset4.IndexOf(volOffset4) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(volOffset4);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region "GetVoltageDiscount"
        /// <summary>
        /// Returns |target - value|. For example, target 120000 and value 119900 give 100. Both
        /// values are cast to int first, so they must fit in Int32.
        /// </summary>
        private int GetVoltageDiscount(long target, long value)
        {
            int iDiff = (int)target - (int)value;
            double dSquare = Math.Pow((double)iDiff, 2);
            double dDistance = Math.Sqrt(dSquare);
            return (int)dDistance;
        }
        #endregion

        #region "Sensor Voltage"
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            // The raw reading is divided by 1000. The CPU, 3.3 V, 5 V and 12 V readers below also
            // scale by their board dividers: x1, x2, x5 and x11.
            if (bHWAction)
                m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B) / 1000f;
            return m_GPUSensorVolt;
        }

        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int y = 0;
                do
                {
                    m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A) / 1000f;
                    if (y > 5) { break; }
                    y++;
                }
                while (m_CPUSensorVolt <= 0);
            }
            return m_CPUSensorVolt;
        }

        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int y = 0;
                do
                {
                    m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x83) / 1000f * 2;
                    if (y > 5) { break; }
                    y++;
                }
                while (m_33SensorVolt <= 0);
            }
            return m_33SensorVolt;
        }

        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int y = 0;
                do
                {
                    m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x81) / 1000f * 5;
                    if (y > 5) { break; }
                    y++;
                }
                while (m_5SensorVolt <= 0);
            }
            return m_5SensorVolt;
        }

        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int y = 0;
                do
                {
                    m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x84) / 1000f * 11;
                    if (y > 5) { break; }
                    y++;
                }
                while (m_12SensorVolt <= 0);
            }
            return m_12SensorVolt;
        }
        #endregion
        /*各式各樣的Table*/
        #region "Voltage desired value Table"
        private void buildVolTable1()
        {
            // 1841 entries, from 1.2000 V to 3.0400 V in 0.001 V steps. Index i is also the
            // register value.
            for (long i = 0; i <= 1840; i++)
            {
                vt.Vol1ToSMBVal.Add((int)i);
                vt.Vol1.Add(120000 + Math.Abs(i * 184000 / 1840));
            }
        }
        private void buildVolTable2()
        {
            long iFinal = 1300;
            long iFinalVol = 210000;
            // Index 0 is Auto (-1). Entries 1..1301 run from 0.8 V to 2.1 V in 0.001 V steps.
            vt.Vol2.Add(-1L);
            vt.Vol2ToSMBVal.Add(-1);
            for (long i = 0; i <= iFinal; i++)
            {
                vt.Vol2ToSMBVal.Add((int)i);
                vt.Vol2.Add(80000 + Math.Abs(i * (iFinalVol - 80000) / iFinal));
            }
        }
        private void buildVolTable3()
        {
            long iFinal = 1300;
            long iFinalVol = 210000;
            vt.Vol3.Add(-1L);
            vt.Vol3ToSMBVal.Add(-1);
            for (long i = 0; i <= iFinal; i++)
            {
                vt.Vol3ToSMBVal.Add((int)i);
                vt.Vol3.Add(80000 + Math.Abs(i * (iFinalVol - 80000) / iFinal));
            }
        }
        private void buildVolTable4()
        {
            for (long i = 0; i <= 0x3F; i++)
            {
                vt.Vol4ToSMBVal.Add((int)(byte)i);
                // 64 codes, 0x00..0x3F, from 1.05 V to 1.68 V in 0.01 V steps.
                vt.Vol4.Add(105000 + (i * VOLT_UNIT / 100));
            }
        }
        private void buildVolTable5()
        {
            for (long i = 0; i <= 0x3F; i++)
            {
                vt.Vol5ToSMBVal.Add((int)(byte)i);
                vt.Vol5.Add(150000 + (i * VOLT_UNIT / 100));
            }
        }
        private void buildVolTable6()// required
        {
            int j = 0;
            // Codes 0x50 down to 0x41 give 0.3 V..1.425 V in 0.075 V steps. They come before codes
            // 0x00..0x3F (1.5 V..2.445 V, 0.015 V steps), so the list is in ascending voltage
            // order and not in code order.
            for (int i = 0x50; i >= 0x41; i--,j++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(30000 + Math.Abs(j * 112500 / 15));
            }

            for (long i = 0; i <= 0x3F; i++)
            {
                vt.Vol6ToSMBVal.Add((int)(byte)i);
                vt.Vol6.Add(150000 + Math.Abs(i * 94500 / 63));
            }
        }
        private void buildVolOffsetTable1()
        {
            // 991 entries from 0 to 495000 (0 to 4.95 V) in 500 steps (5 mV).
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
            switch (Vol)
            {
                case (int)Mainboard.SYSTEMINFOR.OC_GPU_CORE_FRE:		//--GPU OC MODE
                    // The ratio tables are built only when empty, so a second call does not add
                    // duplicate entries.
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_PLL_OVERRIDE:		//--PLL OVERRIDE
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_RING_RATIO_SETTING:		//--Ring Ratio Setting
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_CPU_RATIO:			//--CPU OC MODE
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_BCLK_FREQUENCY:		//--BCLK Freq.
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_LOAD_ACTION_VnN:				//--Load line
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_LOAD_ACTION_VnN) != "")
                        buildVolTable1();
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_VCORE_VnN:				//--VCore
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_VCORE_VnN) != "")
                        buildVolTable2();
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_RING_VnN:			//--Ring
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_RING_VnN) != "")
                        buildVolTable3();
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_CPU_PLL_VnN:				//--1.05V
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_CPU_PLL_VnN) != "")
                        buildVolTable4();
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DRAM_VnN:				//--1.5V
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DRAM_VnN) != "")
                        buildVolTable5();
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DRAM_REFERENCE_VnN:				//--VDDQ
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DRAM_REFERENCE_VnN) != "")
                        buildVolTable6();
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DDR_CHA_B0_VnN:		// -- Dram Ref. Voltage 
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DDR_CHA_B0_VnN) != "")
                        buildRefVolTable();
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_GT_VnN:		//--GT Voltage
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_GT_VnN) != "")
                        buildRefVolTable5();
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_CORE_OFFSET_VnN:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_CORE_OFFSET_VnN) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_RING_OFFSET_VnN:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_RING_OFFSET_VnN) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_GT_OFFSET_VnN:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_GT_OFFSET_VnN) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_SA_OFFSET_VnN:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_SA_OFFSET_VnN) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_IO_ANALOG_OFFSET_VnN:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_IO_ANALOG_OFFSET_VnN) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_IO_DIGITAL_OFFSET_VnN:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_IO_DIGITAL_OFFSET_VnN) != "")
                        buildVolOffsetTable6();
                    break;
                case (int)Mainboard.SYSTEMINFOR.PHASE1:	//--CPU Mosfet Count 
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                case (int)Mainboard.SYSTEMINFOR.PHASE2:	//--DrMOS1 Phase Count
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_THRESHOLD:// --Fan Speed Disable
                    String s;
                    for (int i = 1; i <= 50; i++)
                    {
                        s = (i * 100) + " rpm";
                        csFanThreshold.Add(s);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_1:
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_2:
                    // The order here must match the pos cases in setFanControl: 0 = 100 %, 1 = 75
                    // %, 2 = 50 %, 3 = 25 %.
                    csFanCtl.Add("100"); //--FULL
                    csFanCtl.Add("75");	//--SLOTH
                    csFanCtl.Add("50");	//--SILENT
                    csFanCtl.Add("25");	//--TOP SILENT
                    break;
                default:
                    break;
            }
        }
        private void buildRefVolTable()// required
        {
            int j = 0;
            // Codes 0x3F down to 0x00 give 0.435 V..0.75 V (0.005 V steps). Codes 0x41..0x50 then
            // give 0.775 V..1.15 V (0.025 V steps). All five DRAM reference and VTT items share
            // this one table.
            for (int i = 0x3F; i >= 0x00; i--, j++)
            {
                vt.DDRRefToSMBVal.Add((int)(byte)i);
                vt.DDRRef.Add(43500 + Math.Abs(j * 31500 / 63));
            }

            for (int i = 0x41; i <= 0x50; i++)
            {
                vt.DDRRefToSMBVal.Add((int)(byte)i);
                vt.DDRRef.Add(77500 + Math.Abs((i - 0x41) * 37500 / 15));
            }
        }
        private void buildRefVolTable5()
        {
            long iFinal = 1300;
            long iFinalVol = 210000;
            vt.DDRRef5.Add(-1L);
            vt.DDRRef5ToSMBVal.Add(-1);
            for (long i = 0; i <= iFinal; i++)
            {
                vt.DDRRef5ToSMBVal.Add((int)i);
                vt.DDRRef5.Add(80000 + Math.Abs(i * (iFinalVol - 80000) / iFinal));
            }
        }
        #endregion

        #region"Get Index from MB Table"
        public override int getIndexFromMBTable(int Type, byte result)
        {
            return 0;
        }
        #endregion

        #region "Set Fan Method"

        #region "getFanControl"
        /// <summary>
        /// 取得FNComm風扇控制速度
        /// </summary>
        /// <param name="Fan">Fan: 風扇位置</param>
        /// <param name="CPUFanSpeed">Fan: 風扇速度</param>
        /// <returns>回傳風扇控制速度</returns>
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            // Polls every 50 ms until any fan write on another thread has finished.
            if (bsetFanControl)
            {
                do
                {
                    Thread.CurrentThread.Join(50);
                }
                while (bsetFanControl);
            }
            int Result = 0;
            switch (Fan)
            {
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_1:
                    Result = Class_PELRAVELSuperIOService.hw_getnFanControl(0x03, ref CPUFanSpeed);
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_2:
                    Result = Class_PELRAVELSuperIOService.hw_getnFanControl(0x01, ref CPUFanSpeed);//cpu
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_3:
                    Result = Class_PELRAVELSuperIOService.hw_getnFanControl(0x13, ref CPUFanSpeed);//sys1
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_4:
                    Result = Class_PELRAVELSuperIOService.hw_getnFanControl(0x11, ref CPUFanSpeed);//sys2
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_5:
                    Result = Class_PELRAVELSuperIOService.hw_getnFanControl(0x15, ref CPUFanSpeed);//sys3
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_6:
                    Result = Class_PELRAVELSuperIOService.hw_getnFanControl(0x01, ref CPUFanSpeed);//nothing
                    break;
                default:
                    break;
            }
            return Result;
        }
        #endregion

        #region "getDefaultFanControl"
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int result = 0;
            switch (Fan)
            {
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_1:
                    // Fixed positions in the Super I/O default block that hold each fan's mode
                    // byte.
                    result = DefaultValue[46];//sys2
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_2:
                    result = DefaultValue[45];//cpu
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_3:
                    result = DefaultValue[48];//sys1
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_4:
                    result = DefaultValue[47];//sys2
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_5:
                    result = DefaultValue[49];//sys3
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_6:
                    result = DefaultValue[45];//nothing
                    break;
            }

            return result;
        }
        #endregion

        #region "setFanControl"
        public override void setFanControl(int Fan, int pos)
        {
            // Blocks the fan readers for the whole register sequence. The flag is cleared only at
            // the end, and an exception thrown inside leaves it set.
            bsetFanControl = true;
            int Speed = 0;//--風扇轉速
            int duty = 0;
            switch (pos)
            {
                case 0:		//--FULL
                    Speed = 100;
                    // The duty byte is the percentage of 0xFF: 0xBF is about 75 % and 0x7F about
                    // 50 %.
                    duty = 0xFF;
                    break;
                case 1:		//--SLOTH
                    Speed = 75;
                    duty = 0xBF;
                    break;
                case 2:		//--SILENT
                    Speed = 50;
                    duty = 0x7F;
                    break;
                case 3:		//--TOP SILENT
                    Speed = 25;
                    duty = 0x3F;
                    break;
                default:
                    Speed = 50;
                    duty = 0x7F;
                    break;
            }
            switch (Fan)
            {
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_1: // sys2
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x37, duty);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x02, Speed, Speed, 0x20, 0x20, 0x20, 0x79);
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_2: // cpu
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x37, duty);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01, Speed, Speed, 0x20, 0x20, 0x20, 0x79);
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_3: // sys1
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x37, duty);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x08, Speed, Speed, 0x20, 0x20, 0x20, 0x77);
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_4: // sys2
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x37, duty);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x03, Speed, Speed, 0x20, 0x20, 0x20, 0x77);
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_5: // sys3
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x37, duty);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x09, Speed, Speed, 0x20, 0x20, 0x20, 0x77);
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_6: // Nothing
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x35, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x36, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x37, duty);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01, Speed, Speed, 0x20, 0x20, 0x20, 0x77);
                    break;
                default:
                    break;
            }
            bsetFanControl = false;
        }
        #endregion

        #region "FanControlPosToValue"
        public override string FanControlPosToValue(int pos)
        {
            string value = "";
            // pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as
            // setFanControl and csFanCtl.
            int temp = 100 - (pos * 25);
            value = String.Format("{0}", temp);
            value += " %";
            return value;
        }
        #endregion

        #region "getFanTemp"
        /// <summary>
        /// 取得風扇控制
        /// </summary>
        /// <param name="FanControl"></param>
        /// <param name="MinSpeed"></param>
        /// <param name="MaxSpeed"></param>
        /// <param name="LowTemp"></param>
        /// <param name="HighTemp"></param>
        public override void getFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            if (bsetFanControl)
            {
                do
                {
                    Thread.CurrentThread.Join(50);
                }
                while (bsetFanControl);
            }
            byte Temp = 0;
            switch (FanControl)
            {
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_1:
                    Temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x27);
                    // Converts the 0..255 register value to a rounded percentage. 0xFF gives
                    // (1000+5)/10 = 100, and 0x7F gives 50.
                    MinSpeed = (int)(((((Temp / 255f) * 1000) + 5) / 10));
                    Temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x2a);
                    MaxSpeed = (int)(((((Temp / 255f) * 1000) + 5) / 10));
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x24);
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_2:
                    Temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x27);
                    MinSpeed = (int)(((((Temp / 255f) * 1000) + 5) / 10));
                    Temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x2a);
                    MaxSpeed = (int)(((((Temp / 255f) * 1000) + 5) / 10));
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_3:
                    Temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x27);
                    MinSpeed = (int)(((((Temp / 255f) * 1000) + 5) / 10));
                    Temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x2a);
                    MaxSpeed = (int)(((((Temp / 255f) * 1000) + 5) / 10));
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x24);
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_4:
                    Temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x27);
                    MinSpeed = (int)(((((Temp / 255f) * 1000) + 5) / 10));
                    Temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x2a);
                    MaxSpeed = (int)(((((Temp / 255f) * 1000) + 5) / 10));
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x24);
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_5:
                    Temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x27);
                    MinSpeed = (int)(((((Temp / 255f) * 1000) + 5) / 10));
                    Temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x2a);
                    MaxSpeed = (int)(((((Temp / 255f) * 1000) + 5) / 10));
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x24);
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_6:
                    Temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x27);
                    MinSpeed = (int)(((((Temp / 255f) * 1000) + 5) / 10));
                    Temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x2a);
                    MaxSpeed = (int)(((((Temp / 255f) * 1000) + 5) / 10));
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region "getAutoFan"
        public override void getAutoFan(int FanControl, ref int MinSpeed, ref int MaxSpeed)
        {
            switch (FanControl)
            {
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_1:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x02, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_2:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x01, ref MinSpeed, ref MaxSpeed);//cpu
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_3:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x08, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_4:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x03, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_5:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x09, ref MinSpeed, ref MaxSpeed);//sys3
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_6:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x01, ref MinSpeed, ref MaxSpeed);//nothing
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region "getDefaultFanTempControl"
        public override void getDefaultFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            byte Temp = 0;
            switch (FanControl)
            {
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_1:
                    Temp = (byte)DefaultValue[10];
                    MinSpeed = (int)(((((Temp / 255f) * 1000) + 5) / 10));
                    Temp = (byte)DefaultValue[13];
                    MaxSpeed = (int)(((((Temp / 255f) * 1000) + 5) / 10));
                    LowTemp = (byte)DefaultValue[15];
                    HighTemp = (byte)DefaultValue[17];
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_2:
                    Temp = (byte)DefaultValue[1];
                    MinSpeed = (int)(((((Temp / 255f) * 1000) + 5) / 10));
                    Temp = (byte)DefaultValue[4];
                    MaxSpeed = (int)(((((Temp / 255f) * 1000) + 5) / 10));
                    LowTemp = (byte)DefaultValue[6];
                    HighTemp = (byte)DefaultValue[8];
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_3:
                    Temp = (byte)DefaultValue[28];
                    MinSpeed = (int)(((((Temp / 255f) * 1000) + 5) / 10));
                    Temp = (byte)DefaultValue[31];
                    MaxSpeed = (int)(((((Temp / 255f) * 1000) + 5) / 10));
                    LowTemp = (byte)DefaultValue[33];
                    HighTemp = (byte)DefaultValue[35];
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_4:
                    Temp = (byte)DefaultValue[19];
                    MinSpeed = (int)(((((Temp / 255f) * 1000) + 5) / 10));
                    Temp = (byte)DefaultValue[22];
                    MaxSpeed = (int)(((((Temp / 255f) * 1000) + 5) / 10));
                    LowTemp = (byte)DefaultValue[24];
                    HighTemp = (byte)DefaultValue[26];
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_5:
                    Temp = (byte)DefaultValue[37];
                    MinSpeed = (int)(((((Temp / 255f) * 1000) + 5) / 10));
                    Temp = (byte)DefaultValue[40];
                    MaxSpeed = (int)(((((Temp / 255f) * 1000) + 5) / 10));
                    LowTemp = (byte)DefaultValue[42];
                    HighTemp = (byte)DefaultValue[44];
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_6:
                    Temp = (byte)DefaultValue[1];
                    MinSpeed = (int)(((((Temp / 255f) * 1000) + 5) / 10));
                    Temp = (byte)DefaultValue[4];
                    MaxSpeed = (int)(((((Temp / 255f) * 1000) + 5) / 10));
                    LowTemp = (byte)DefaultValue[6];
                    HighTemp = (byte)DefaultValue[8];
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region "setFanTempControl"
        public override void setFanTempControl(int FanControl, int MinSpeed, int MaxSpeed, int LowTemp, int HighTemp, bool HW2 = false)
        {
            bsetFanControl = true;
            switch (FanControl)
            {
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_1: // sys2
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x02, 0x42);
                    // LowTemp is passed for two curve points. The 150 ms pause lets the 0x35 write
                    // take effect before 0x36 is written.
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x02, (int)MinSpeed, (int)MaxSpeed, (int)LowTemp, (int)LowTemp, (int)HighTemp, 0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x35, (int)0x65);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x36, (int)0x00);
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_2: // cpu
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01, (int)MinSpeed, (int)MaxSpeed, (int)LowTemp, (int)LowTemp, (int)HighTemp, 0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x35, (int)0x65);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x36, (int)0x00);
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_3: // sys1
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x08, (int)MinSpeed, (int)MaxSpeed, (int)LowTemp, (int)LowTemp, (int)HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x35, (int)0x65);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x08, 0x36, (int)0x00);
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_4: // sys2
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x03, (int)MinSpeed, (int)MaxSpeed, (int)LowTemp, (int)LowTemp, (int)HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x35, (int)0x65);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x36, (int)0x00);
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_5: // sys3
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x09, (int)MinSpeed, (int)MaxSpeed, (int)LowTemp, (int)LowTemp, (int)HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x35, (int)0x65);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x36, (int)0x00);
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_6:// nothing
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01, (int)MinSpeed, (int)MaxSpeed, (int)LowTemp, (int)LowTemp, (int)HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x35, (int)0x65);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x36, (int)0x00);
                    break;
                default:
                    break;
            }
            bsetFanControl = false;
        }
        #endregion

        #region "setAutoFan"
        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setnAutoFan();
        }
        #endregion

        #region "setAutoFanEnd"
        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd();
        }
        #endregion

        #region "GetFanMode"
        public override bool GetFanMode(int Fan)
        {
            int iMode = 0, iSpeed = 0;
            switch (Fan)
            {
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_1:
                    iMode = Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x02);//SYSTEM 1
                    iSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x24);
                    // A fan counts as "smart" mode only when the high nibble of the mode byte is
                    // non-zero and the upper temperature is 40 or more.
                    if ((iMode & 0xF0) == 0x00 || iSpeed < 40) { return false; }
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_2:
                    iMode = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x02);//CPU
                    iSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
                    if ((iMode & 0xF0) == 0x00 || iSpeed < 40) { return false; }
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_3:
                    iMode = Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x02);//SYSTEM 2
                    iSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x08, 0x24);
                    if ((iMode & 0xF0) == 0x00 || iSpeed < 40) { return false; }
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_4:
                    iMode = Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x02);//pump
                    iSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x24);
                    if ((iMode & 0xF0) == 0x00 || iSpeed < 40) { return false; }
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_5:
                    iMode = Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x02);//SYSTEM 3
                    iSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x24);
                    if ((iMode & 0xF0) == 0x00 || iSpeed < 40) { return false; }
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_6:
                    iMode = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x02);//nothing
                    iSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
                    if ((iMode & 0xF0) == 0x00 || iSpeed < 40) { return false; }
                    break;
                default:
                    break;
            }
            return true;
        }
        #endregion

        #region "GetDefaultFanMode"
        public override bool GetDefaultFanMode(int Fan)
        {
            int iMode = 0, iSpeed = 0;
            switch (Fan)
            {
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_1:
                    iMode = DefaultValue[9];//SYSTEM 1
                    iSpeed = DefaultValue[17];
                    if ((iMode & 0xF0) == 0x00 || iSpeed < 40) { return false; }
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_2:
                    iMode = DefaultValue[0];//CPU
                    iSpeed = DefaultValue[8];
                    if ((iMode & 0xF0) == 0x00 || iSpeed < 40) { return false; }
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_3:
                    iMode = DefaultValue[27];//SYSTEM 2
                    iSpeed = DefaultValue[35];
                    if ((iMode & 0xF0) == 0x00 || iSpeed < 40) { return false; }
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_4:
                    iMode = DefaultValue[18];//pump
                    iSpeed = DefaultValue[26];
                    if ((iMode & 0xF0) == 0x00 || iSpeed < 40) { return false; }
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_5:
                    iMode = DefaultValue[36];//SYSTEM 3
                    iSpeed = DefaultValue[44];
                    if ((iMode & 0xF0) == 0x00 || iSpeed < 40) { return false; }
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROL_6:
                    iMode = DefaultValue[0];//nothing
                    iSpeed = DefaultValue[8];
                    if ((iMode & 0xF0) == 0x00 || iSpeed < 40) { return false; }
                    break;
                default:
                    break;
            }
            return true;
        }
        #endregion

        #endregion

        #region "getPowerCardValue"
        public override double getPowerCardValue(int pw)
        {
            bool bItem = false;
            double iValue = 0;
            return iValue;
        }
        #endregion

        #region "getVoltageValue"
        public override string getPowerCardVoltValue(int pw)
        {
            string strResult = "";
            double iValue;

            iValue = getPowerCardValue(pw);
            strResult = (iValue * 8).ToString("#0.0000"); //--動態8值取得失敗 hardcode


            return strResult;
        }
        #endregion

        #region "getPowerCardAmpValue"
        public override string getPowerCardAmpValue()
        {
            double iTotal = 0;
            double iValue_1 = 0, iValue_2 = 0, iValue_3 = 0;


            iValue_1 = getPowerCardValue((int)POWERCARD.V1);
            iValue_2 = getPowerCardValue((int)POWERCARD.V2);
            iValue_3 = getPowerCardValue((int)POWERCARD.V3);

            // Each channel is converted to amps with its own calibration; the watt versions then
            // multiply by 3.3, 5 and 12 V.
            iValue_1 = (iValue_1*8 / 54.214  + 1);
            iValue_2 = (iValue_2*8 / 52.56959);
            iValue_3 = ((iValue_3*8 - 80.832) / 88.9467 + 1);

            iTotal = iValue_1 + iValue_2 + iValue_3;

            string strResult = String.Format("{0:00.00} A", iTotal);
            return strResult;
        }
        #endregion

        #region "getPowerCardWattValue"
        public override string getPowerCardWattValue()
        {
            double iTotal = 0;
            double iValue_1 = 0, iValue_2 = 0, iValue_3 = 0;


            iValue_1 = getPowerCardValue((int)POWERCARD.V1);
            iValue_2 = getPowerCardValue((int)POWERCARD.V2);
            iValue_3 = getPowerCardValue((int)POWERCARD.V3);

            iValue_1 = (iValue_1*8 / 54.214  + 1) * 3.3;
            iValue_2 = (iValue_2*8 / 52.56959 ) * 5;
            iValue_3 = ((iValue_3*8 - 80.832) / 88.9467 + 1) * 12;

            iTotal = iValue_1 + iValue_2 + iValue_3;

            string strResult = String.Format("{0:00.00} W", iTotal);
            return strResult;
        }
        #endregion

        #region "getPowerCardWattValue"
        public override string getPowerCardWattValue(int pw)
        {

            double iValue = 0;


            iValue = getPowerCardValue(pw);
            // Negative or zero readings are reported as 0 W.
            if (iValue > 0)			//--公式已確認必須為+數字
            {
                switch (pw)
                {
                    case (int)POWERCARD.V1:
                        iValue = (iValue*8 / 54.214  + 1) * 3.3;
                        break;
                    case (int)POWERCARD.V2:
                        iValue = (iValue*8 / 52.56959 ) * 5;
                        break;
                    case (int)POWERCARD.V3:
                        iValue = ((iValue * 8 - 80.832) / 88.9467 + 1) * 12;
                        break;
                }

            }
            else
                iValue = 0;
            string strResult = String.Format("{0:00.00} W", iValue);
            return strResult;
        }
        #endregion

        #region "CPUGP"

        #region "set/get CPU GPMode"
        public override int getGPMode()
        {
            return GPMode;
        }

        public override void setGPMode(int _mode)
        {
            GPMode = _mode;
        }
        #endregion

        #region "run GP Mode"
        public override void runGPMode()
        {
            switch (GPMode)
            {
                case 0:		//--Full Power Mode
                    // Full power mode: CPU phase count taken from the PHASELED2506 RIGHT2506 value
                    // ("8"), drivers enabled, and VTT restored to its value at start-up.
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE1) != "") setPhase((int)Mainboard.SYSTEMINFOR.PHASE1, (int)Convert.ToDouble(SystemInfor((int)Mainboard.SYSTEMINFOR.PHASELED2506, (int)Mainboard.LED_INDEX.RIGHT2506)));
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE2) != "") setPhase((int)Mainboard.SYSTEMINFOR.PHASE2, (int)Mainboard.PHASE_COUNT.ENABLED);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE3) != "") setPhase((int)Mainboard.SYSTEMINFOR.PHASE3, (int)Mainboard.PHASE_COUNT.ENABLED);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE4) != "") setPhase((int)Mainboard.SYSTEMINFOR.PHASE4, (int)Mainboard.PHASE_COUNT.ENABLED);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE5) != "") setPhase((int)Mainboard.SYSTEMINFOR.PHASE5, (int)Mainboard.PHASE_COUNT.ENABLED);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE6) != "") setPhase((int)Mainboard.SYSTEMINFOR.PHASE6, (int)Mainboard.PHASE_COUNT.ENABLED);
                    if ((vttVol >= 0)&&(vtt>=0))
                    {
                        setVol(vttVol, vtt);
                    }
                    break;
                case 1:		//--Turbo Mode
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE1) != "") setPhase((int)Mainboard.SYSTEMINFOR.PHASE1, (int)Mainboard.PHASE_COUNT.AUTO);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE2) != "") setPhase((int)Mainboard.SYSTEMINFOR.PHASE2, (int)Mainboard.PHASE_COUNT.AUTO);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE3) != "") setPhase((int)Mainboard.SYSTEMINFOR.PHASE3, (int)Mainboard.PHASE_COUNT.AUTO);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE4) != "") setPhase((int)Mainboard.SYSTEMINFOR.PHASE4, (int)Mainboard.PHASE_COUNT.AUTO);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE5) != "") setPhase((int)Mainboard.SYSTEMINFOR.PHASE5, (int)Mainboard.PHASE_COUNT.AUTO);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE6) != "") setPhase((int)Mainboard.SYSTEMINFOR.PHASE6, (int)Mainboard.PHASE_COUNT.AUTO);
                    if ((vttVol >= 0)&&(vtt>=0))
                    {
                        setVol(vttVol, vtt); 
                    }
                    break;
                case 2:		//--Silent Mode
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE1) != "") setPhase((int)Mainboard.SYSTEMINFOR.PHASE1, (int)Mainboard.PHASE_COUNT.AUTO);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE2) != "") setPhase((int)Mainboard.SYSTEMINFOR.PHASE2, (int)Mainboard.PHASE_COUNT.AUTO);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE3) != "") setPhase((int)Mainboard.SYSTEMINFOR.PHASE3, (int)Mainboard.PHASE_COUNT.AUTO);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE4) != "") setPhase((int)Mainboard.SYSTEMINFOR.PHASE4, (int)Mainboard.PHASE_COUNT.AUTO);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE5) != "") setPhase((int)Mainboard.SYSTEMINFOR.PHASE5, (int)Mainboard.PHASE_COUNT.AUTO);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE6) != "") setPhase((int)Mainboard.SYSTEMINFOR.PHASE6, (int)Mainboard.PHASE_COUNT.AUTO);
                    // Silent mode sets VTT one table step below the start-up value, so vtt must be
                    // at least 1.
                    if ((vttVol >= 0) && (vtt >= 1))
                    {
                        setVol(vttVol, vtt - 1);
                    }
                    break;
            }
        }
        #endregion
        #endregion

        #region "CPUOC"
        #region "getPowerSaving"
        public override double getPowerSaving(bool bHWAction = false)
        {
            int iIout = (int)getIout(bHWAction);
            // Iout is capped to 90 when above 100.
            if (iIout > 100)
                iIout = 90;
            double dm_powersaving = getEfficiency(bHWAction);
            Random r = new Random();
            int iRan = r.Next(1, 10);
            // Integer division: 2/iRan is 2 for 1, 1 for 2 and 0 for 3..9.
            if (dm_powersaving < 0)
                dm_powersaving = 2/iRan;
            return dm_powersaving;
        }
        #endregion

        #region "getPowerSavingValue"
        public override string getPowerSavingValue()
        {
            string strPS = "";

            strPS = String.Format("{0:00.0} %", getPowerSaving());

            return strPS;
        }
        #endregion
        #region "set/get CPU OCMode"
        public override void setOCMode(int _mode)
		{
			OCMode = _mode;
		}
		
        public override int getOCMode()
		{
			return OCMode;
		}
        #endregion

        #region "getOCGenieFlag"
        public override bool checkOCGenie(bool bHWAction = false)
        {
            bool bResult = false;

            if (bHWAction)
            {
                m_OCGenie = 0;
                bResult = (m_OCGenie == 1) ? false : true;
            }
            return bResult;
        }
        #endregion

        #region "set/get PhaseLED"
        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool bItem = false;
            switch (LED)
            {
                case (int)Mainboard.SYSTEMINFOR.PHASELED1:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASELED1) != "")
                        {
                            m_Led1 = true;
                        }
                    }
                    bItem = !m_Led1;
                    break;
                case (int)Mainboard.SYSTEMINFOR.PHASELED2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASELED2) != "")
                        {
                            Class_PELRAVELSuperIOService.hw_enableGPIO(0x05, 0x01);
                            m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(0x05, 0x01));
                        }
                    }
                    bItem = !m_Led2;
                    break;
                case (int)Mainboard.SYSTEMINFOR.PHASELED3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASELED3) != "")
                        {
                            m_Led3 = true;
                        }
                    }
                    bItem = !m_Led3;
                    break;
                case (int)Mainboard.SYSTEMINFOR.PHASELED4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASELED4) != "")
                        {
                            m_Led4 = true;
                        }
                    }
                    bItem = !m_Led4;
                    break;
                case (int)Mainboard.SYSTEMINFOR.PHASELED5:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASELED5) != "")
                        {
                            m_Led5 = true;
                        }
                    }
                    bItem = !m_Led5;
                    break;
                case (int)Mainboard.SYSTEMINFOR.PHASELED6:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASELED6) != "")
                        {
                            m_Led6 = true;
                        }
                    }
                    bItem = !m_Led6;
                    break;
                case (int)Mainboard.SYSTEMINFOR.PHASELED7:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASELED7) != "")
                        {
                            m_Led7 = true;
                        }
                    }
                    bItem = !m_Led7;
                    break;
            }
            return bItem;
        }
        public override void setPhaseLED(int LED, bool ON)
        {
            switch (LED)
            {
                case (int)Mainboard.SYSTEMINFOR.PHASELED1:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASELED1) != "")
                    {
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.PHASELED2:		//--DrMOS1
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASELED2) != "")
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x05, 0x01, ON ? 0x00 : 0x01, -1, -1, -1);
                    break;
                case (int)Mainboard.SYSTEMINFOR.PHASELED3:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASELED3) != "")
                    {
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.PHASELED4:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASELED4) != "")
                    {
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.PHASELED5:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASELED5) != "")
                    {
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.PHASELED6:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASELED6) != "")
                    {
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.PHASELED7:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASELED7) != "")
                    {
                    }
                    break;
            }
        }
        #endregion

        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double val;
            // Two quadratic fits, split at raw value 0x80. Example: raw 64 gives -5.32 + 56.52 +
            // 60.62 = 111.
            if (MOSTemp < 0x80)
                val = -0.0013 * ((int)MOSTemp * (int)MOSTemp) + 0.8832 * (int)MOSTemp + 60.623;
            else
                val = -0.0029 * ((int)MOSTemp * (int)MOSTemp) - 0.1207 * (int)MOSTemp + 111.63;
            return (int)val;
        }

        #region "getIin/getVin"
        public override double getIin(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(m_Vin, 0);
        }
        #endregion

        #region "getIout/getVout"
        public override double getIout(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(m_Iout, 0);
        }
        #endregion

        #region "getVin"
        public override double getVin(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(m_Vin, 0);
        }
        #endregion

        #region "getVout"
        public override double getVout(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(m_Vout, 0);
        }
        #endregion

        #region "getPin"
        public override double getPin(bool bHWAction = false)
        {
            return (getVin(bHWAction) * getIin(bHWAction));
        }
        #endregion

        #region "getPout"
        public override double getPout(bool bHWAction = false)
        {
            return (getIout(bHWAction) * getVout(bHWAction));
        }
        #endregion

        #region "getEfficiency"
        public override double getEfficiency(bool bHWAction = false)
        {
            double iResult = 0.0;
            double iPin = getPin(bHWAction);
            double iPout = getPout(bHWAction);
            iResult = (iPout / iPin) * 100;
            // Efficiency above 100 % is reported as 90, and negative values as 0.
            if (iResult > 100) iResult = 90;

            return Math.Max(iResult, 0);
        }
        #endregion

        #region "getPoutValue"
        public override string getPoutValue()
        {
            string strPI = "";

            strPI = String.Format("{0:00.000} W", getPout());

            return strPI;
        }
        #endregion

        #region "getEfficiencyValue"
        public override string getEfficiencyValue()
        {
            string strPI = "";

            strPI = String.Format("{0:00.0} %", getEfficiency());

            return strPI;
        }
        #endregion

        #region"checkCPUAutoPhase"
        public override bool checkCPUAutoPhase()
        {
            return uP1618.checkCPUAutoPhase((int)DEVICE_SLAVE_ADDRESS.CPU_PHASE, apsconfig);
        }
        #endregion

        #region "setCPUOCModeIndex"
        #region "getPhase"
        /// <summary>
        /// 取得相位
        /// </summary>
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int iResult = 0;
            switch (Phase)
            {
                case (int)Mainboard.SYSTEMINFOR.PHASE1:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE1) != "") m_Phase1 = getPhase1();
                    }
                    iResult = m_Phase1;
                    // The low nibble is the phase count and bit 4 is the auto/disabled state.
                    sPhase = Convert.ToString((iResult & 0x0F)) + " phase";
                    break;
                case (int)Mainboard.SYSTEMINFOR.PHASE2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE2) != "") m_Phase2 = getPhase2();
                    }
                    iResult = m_Phase2;
                    // The high nibble indexes csPhase2To6 ("Auto", "Disable"), so it must be 0 or
                    // 1.
                    sPhase = csPhase2To6[(iResult >> 4)];
                    break;
                case (int)Mainboard.SYSTEMINFOR.PHASE3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE3) != "") m_Phase3 = getPhase3();
                    }
                    iResult = m_Phase3;
                    sPhase = csPhase2To6[(iResult >> 4)];
                    break;
                case (int)Mainboard.SYSTEMINFOR.PHASE4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE4) != "") m_Phase4 = getPhase4();
                    }
                    iResult = m_Phase4;
                    sPhase = csPhase2To6[(iResult >> 4)];
                    break;
                case (int)Mainboard.SYSTEMINFOR.PHASE5:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE5) != "") m_Phase5 = getPhase5();
                    }
                    iResult =m_Phase5;
                    sPhase = csPhase2To6[(iResult >> 4)];
                    break;
                case (int)Mainboard.SYSTEMINFOR.PHASE6:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE6) != "") m_Phase6 = getPhase6();
                    }
                    iResult = m_Phase6;
                    sPhase = csPhase2To6[(iResult >> 4)];
                    break;
                case (int)Mainboard.SYSTEMINFOR.SVID_STATUS:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE1) == "CPU Phase Mode"||
                            SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE1) == "CPU Phase")
                        {
                            // iResult is still 0 here, so this branch always reports Auto.
                            switch (iResult)
                            {
                                case 0: m_svid = 0; sPhase = "Auto"; break;
                                default: m_svid = 2; sPhase = "Disabled"; break;
                            }
                        }
                    }
                    iResult=m_svid;
                    break;
                default:
                    break;
            }
            return iResult;
        }
        #endregion


        private int getPhase1()
        {
            // Bit 4 is 0 for auto phase and 1 for disabled. The low nibble is 2 plus three GPIO
            // bits, so 2..5 phases.
            int iResult = (checkCPUAutoPhase() ? 0 : 1) << 4;//--phase control auto is 0 or disable is 1 
            
                int itemp = 2;
                int item1 = Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 0x05);
                int item2 = Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 0x06);
                int item3 = Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 0x07);
                itemp += item1 + item2 + item3;

                iResult = iResult + itemp;
            return iResult;
        }
        #region "CFGLock"
        private int getPhase2()
        {
            // Bit 0 of the port is inverted: 1 on the port reads as 0.
            byte iResult=(byte)Class_PELRAVELCommService.readIOPort(0x50C);
            iResult &= (byte)0x1;
            iResult = (byte)(iResult == 1 ? 0 : 1);
            return iResult;
        }
        #endregion
        #region "Dual BIOS"
        private int getPhase3()
        {
            return 1;
        }
        #endregion
        #region "PS4"
        private int getPhase4()
        {
            return 1;
        }
        #endregion
        #region "PS3"
        private int getPhase5()
        {
            return 1;
        }
        #endregion
        #region "RSMRT_PWRGD"
        private int getPhase6()
        {
            return 1;
        }
        #endregion
        #endregion

        #region "setPhase"
        public override void setPhase(int Phase, int PhaseNum)
        {
            switch (Phase)
            {
                case (int)Mainboard.SYSTEMINFOR.PHASE1:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE1) != "") setPhase1(PhaseNum);
                    break;
                case (int)Mainboard.SYSTEMINFOR.PHASE2:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE2) != "") setPhase2(PhaseNum);
                    break;
                case (int)Mainboard.SYSTEMINFOR.PHASE3:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE3) != "") setPhase3(PhaseNum);
                    break;
                case (int)Mainboard.SYSTEMINFOR.PHASE4:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE4) != "") setPhase4(PhaseNum);
                    break;
                case (int)Mainboard.SYSTEMINFOR.PHASE5:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE5) != "") setPhase5(PhaseNum);
                    break;
                case (int)Mainboard.SYSTEMINFOR.PHASE6:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE6) != "") setPhase6(PhaseNum);
                    break;
                default:
                    break;
            }
        }
        #region "setPhase1"
        private void setPhase1(int PhaseNum)
        {
            uP1618.setPhase((int)DEVICE_SLAVE_ADDRESS.CPU_PHASE, PhaseNum, apsconfig);
        }
        #endregion
        #region "CFGLock"
        private void setPhase2(int PhaseNum)
        {
        }
        #endregion
        #region "Dual BIOS"
        private void setPhase3(int PhaseNum)
        {
        }
        #endregion
        #region "PS4"
        private void setPhase4(int PhaseNum)
        {
        }
        #endregion
        #region "PS3"
        private void setPhase5(int PhaseNum)
        {
        }
        #endregion
        #region "RSMRT_PWRGD"
        private void setPhase6(int PhaseNum)
        {
        }
        #endregion
        #endregion
        #region "getCMOSFunc"
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            byte iResult = 0;
            int ibit;
            byte bCtl;
            switch (FuncType)
            {
                case 0:		//--stepping
                    ibit = 5;
                    bCtl = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    BitArray bReg = new BitArray(new byte[] { bCtl });
                    int iResult2 = bReg[ibit] ? 1 : 0;
                    // BitArray indexes bits from the least significant, so ibit 5 is mask 0x20.
                    iResult = bReg[ibit] ? (byte)1 : (byte)0;
                    break;

                case 1:		//--PLLOverride
                    ibit = 4;
                    bCtl = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    BitArray bReg_2 = new BitArray(new byte[] { bCtl });
                    bool[] bBit = new bool[bReg_2.Count];
                    bReg_2.CopyTo(bBit, 0);
                    byte[] bByte = bBit.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    iResult = bByte[ibit];
                    break;

                case 2:		//--FIRSTSECONDFLAG
                    iResult = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xED));
                    // Only the low 6 bits carry the value. For a 2600K CPU, values below 27 read
                    // as 27.
                    iResult &= 0x3F;
                    string strName1 = "";
                    string strName2 = "";
                    string strName3 = "";
                    Class_MSICPUService.getCPUInfo_Name(ref strName1, ref strName2, ref strName3);
                    if (strName2.ToUpper() == "2600K")
                        if (iResult <= 27) iResult = 27;
                    break;
                case 3:		//--BCLKOVERRIDE
                    int ibit1 = 6, ibit2 = 7;
                    sFunc = vt.PLLOverride[0];
                    bCtl = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                    // The top two bits select Auto, Disabled or Enabled in vt.PLLOverride. sFunc
                    // keeps "Auto" for an out-of-range value.
                    iResult = (byte)(bCtl >> ibit1);
                    if (iResult < vt.PLLOverride.Count())
                        sFunc = vt.PLLOverride[iResult];
                    break;
                case 5:		//--FREQSTEPENABLED
                    ibit = 7;
                    int ibit3 = 1;
                    bCtl = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    BitArray bReg_3 = new BitArray(new byte[] { bCtl });
                    bool bBit2 = bReg_3[ibit3];
                    sFunc = bBit2 ? "1" : "0";
                    iResult = bReg_3[ibit] ? (byte)1 : (byte)0;
                    break;
            }
            return iResult;
        }
        #endregion
        #region "setCMOSFunc"
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte bCtl;
            int ibit, iData;
            switch (FuncType)
            {
                case 0:		//--stepping
                    int ibitA = SystemInfor((int)Mainboard.SYSTEMINFOR.PLATFORM).ToUpper() == "P67" ? 1 : 3;
                    int ibitB = 2;
                    bCtl = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE7);
                    BitArray bReg = new BitArray(new byte[] { bCtl });
                    bool[] bBit = new bool[bReg.Count];
                    bReg.CopyTo(bBit, 0);
                    byte[] bByte = bBit.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    bByte[ibitA] = ValueToSet;
                    bByte[ibitB] = 1;
                    // The bit list is reversed before it is packed into an int for the CMOS write.
                    if (BitConverter.IsLittleEndian) Array.Reverse(bByte);
                    iData = bByte.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, iData);
                    break;

                case 1:		//--PLLOverride
                    int ibit1 = 4, ibit2 = 5;
                    bCtl = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    BitArray bReg1 = new BitArray(new byte[] { bCtl });
                    bool[] bBit1 = new bool[bReg1.Count];
                    bReg1.CopyTo(bBit1, 0);
                    byte[] bByte1 = bBit1.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    bByte1[ibit1] = ValueToSet;
                    bByte1[ibit2] = 1;
                    if (BitConverter.IsLittleEndian) Array.Reverse(bByte1);
                    iData = bByte1.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, iData);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;

                case 2:		//--FIRSTSECONDFLAG
                    ibit = 7;
                    int ibit1_2 = 6;
                    int iCtl = (int)Convert.ToDouble(ValueToSet);
                    // Bits 7 and 6 are always set together with the value, so ValueToSet must fit
                    // in the low 6 bits.
                    iCtl |= 1 << ibit;
                    iCtl |= 1 << ibit1_2;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xED, iCtl);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case 3:		//--BCLKOVERRIDE
                    ibit = 6;
                    int ibit1_3 = 7;
                    bCtl = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xD8);
                    // The low 6 bits are kept, the value goes into bits 6..7, and bit 0 is always
                    // set.
                    bCtl &= 0x3F;
                    iData = (int)Convert.ToDouble(ValueToSet);
                    iData = ((iData << ibit) | bCtl);
                    iData |= 0x01;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, iData);
                    break;
                case 4:		//--FREQSTEPENABLED
                    int ibit1_4 = 2, ibit2_2 = 4;
                    bCtl = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    BitArray bReg1_2 = new BitArray(new byte[] { bCtl });
                    bReg1_2[ibit2_2] = true;
                    BitArray bReg2 = bReg1_2;
                    int[] iBit = new int[1];
                    bReg2.CopyTo(iBit, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, iBit[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case 5:		//--freqstepenavolue
                    int ibit1_5 = 0, ibit2_3 = 1, ibit3 = 2, ibit4 = 4, ibit5 = 5, ibit2_4 = 6;
                    bCtl = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);

                    BitArray bReg2_2 = new BitArray(new byte[] { bCtl });
                    bReg2_2[ibit1_5] = false;
                    // Bits 1 and 5 follow ValueToSet > 0, bits 2 and 4 are forced on, and bits 0
                    // and 6 are forced off.
                    bReg2_2[ibit2_3] = (ValueToSet > 0) ? true : false;
                    bReg2_2[ibit3] = true;
                    bReg2_2[ibit4] = true;
                    bReg2_2[ibit5] = (ValueToSet > 0) ? true : false;
                    bReg2_2[ibit2_4] = false;
                    int[] iBit1 = new int[1];
                    bReg2_2.CopyTo(iBit1, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, iBit1[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                default:
                    break;
            }
        }
        #endregion
        #region "setVol"
        /// <summary>
        /// 設定電壓
        /// </summary>
        /// <param name="Vol">Vol: 電壓位置</param>
        /// <param name="pos">每項電壓對應index</param>
        public override void setVol(int Vol, int pos)
        {
            // pos is an index into the item's table from getVolCount and is not range-checked. The
            // table entry, not the index, is what gets written.
            switch (Vol)
            {
                case (int)Mainboard.SYSTEMINFOR.OC_RING_RATIO_SETTING:		//--Ring Ratio Setting
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.OC_RING_RATIO_SETTING) != "") setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_LOAD_ACTION_VnN:				//--Load line
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_LOAD_ACTION_VnN) != "") setSVIDVol((int)vt.Vol1[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_VCORE_VnN:				//--VCORE
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_VCORE_VnN) != "") setVol1((int)vt.Vol2[pos]); 
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_RING_VnN:			//--Ring
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_RING_VnN) != "") setRingVol((int)vt.Vol3[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_CPU_PLL_VnN:				//--1.05V
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_CPU_PLL_VnN) != "") Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DRAM_VnN:				//--1.5V
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DRAM_VnN) != "") Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DRAM_REFERENCE_VnN:				//--VDDQ(Dram Reference Voltage)
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DRAM_REFERENCE_VnN) != "") Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DDR_CHA_B0_VnN:		// -- Dram Ref. Voltage
                    
                    // The GPIO is driven before every DRAM reference write, even when the item is
                    // disabled.
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DDR_CHA_B0_VnN) != "") Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DDR_CHA_A1_VnN: // --Dram Ref. Voltage
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DDR_CHA_A1_VnN) != "") Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DDR_CHB_B0_VnN: // -- Dram Ref. Voltage 
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DDR_CHB_B0_VnN) != "") Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DDR_CHB_A1_VnN: // -- Dram Ref. Voltage
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DDR_CHB_A1_VnN) != "") Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_GT_VnN:				//--GT Voltage
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_GT_VnN) != "") setGTVol((int)vt.DDRRef5[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_VTT:				//--VTT
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_VTT) != "") Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_CORE_OFFSET_VnN: // Core Voltage
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_CORE_OFFSET_VnN) != "") setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_RING_OFFSET_VnN: // Ring Voltage
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_RING_OFFSET_VnN) != "") setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_GT_OFFSET_VnN: // GT Voltage
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_GT_OFFSET_VnN) != "") setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_SA_OFFSET_VnN: // SA Voltage
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_SA_OFFSET_VnN) != "") setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_IO_ANALOG_OFFSET_VnN: // IO Analog Voltage
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_IO_ANALOG_OFFSET_VnN) != "") setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_IO_DIGITAL_OFFSET_VnN: // IO Digital Voltage
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_IO_DIGITAL_OFFSET_VnN) != "") setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
                default:
                    break;
            }
        }
        private void setVol1(int pos)
        {
            // Inverse of the read conversion. Example: 120000*1024/10000 = 12288, then
            // (12288+5)/10 = 1229. A negative value (Auto) writes 0.
            Class_MSICPUService.setMailBoxData(0x11, 0x00, (pos < 0) ? 0 : ((int)(((pos) * 1024 / 10000) + 5) / 10), false);   //--offset
        }
        private void setSVIDVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x13, 0x00, (Vol < 0) ? 0 : ((int)(((Vol) * 1024 / 10000) + 5) / 10), false);   //--offset
        }        

        private void setRingVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0x02, (Vol < 0) ? 0 : ((int)((Vol * 1024 / 10000) + 5) / 10), false);   //--offset
        }
        private void setGTVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0x01, (Vol < 0) ? 0 : ((int)((Vol * 1024 / 10000) + 5) / 10), false);   //--offset
        }
        
        private void setVolOffset(int Vol, int Offset)
        {
            // An offset of 0 is passed through unchanged. Otherwise it uses the same 1/1024 V
            // conversion: 50000 gives 512.
            Class_MSICPUService.setMailBoxOffsetData(Vol, (Offset == 0) ? Offset : (int)(((Offset) * 1024 / 10000) + 5) / 10);
        }
        #endregion
        #region "SystemInfor"
        /// <summary>
        /// An empty string means the item is not present on this board. Callers use that to hide
        /// the item and to skip hardware access.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string strResult = "";
            byte val;
            switch (info)
            {

                case (int)Mainboard.SYSTEMINFOR.CPU_MODEL_NAME: // CPU name
                    strResult = "Intel";
                    break;
                case (int)Mainboard.SYSTEMINFOR.PLATFORM:  // Platform
                    strResult = "Z87";
                    break;
                case (int)Mainboard.SYSTEMINFOR.NORTHBRIDGE_NAME: // NB name
                    strResult = "Intel";
                    break;
                case (int)Mainboard.SYSTEMINFOR.NORTHBRIDGE_NUMBER: // NB number
                    strResult = "Z87";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SUPERIO_NAME: // SIO name
                    strResult = "Nuvoton";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SUPERIO_NUMBER: // SIO number
                    strResult = "NCT6779D";
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_PLL_OVERRIDE:
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_RING_RATIO_SETTING:		//--Ring Ratio Setting
                    // Ring ratio is offered only when the last ratio table entry is 80.
                    strResult = vt.RingRatio[vt.RingRatio.Count - 1] == 80.0f ? "Ring Ratio" : "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_CPU_RATIO:	//--OC CPU				
                    strResult = "CPU Ratio";
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_GPU_RATIO:
                    strResult = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.ADJUST_CPU_FREQ_RATIOS:
                    strResult = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.PCH_1V05_1:
                    strResult = "100";
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_BCLK_FREQUENCY:		//--BCLK Freq.	
                    strResult = "Base Clock (MHz)";
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DDR_CHA_B1_VnN:
                    strResult = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_GP_PCH:
                    strResult = "1";
                    break;


                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_LOAD_ACTION_VnN:				//--Load line
                    strResult = "VCCIN Voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_VCORE_VnN:				//--vCore
                    strResult = "CPU Core Voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_RING_VnN:			//--Ring
                    strResult = "Ring Voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_CPU_PLL_VnN:				//--1.05V
                    strResult = "PCH 1.05 Voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DRAM_VnN:				//--1.5V
                    strResult = "PCH 1.5 Voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DRAM_REFERENCE_VnN:				//--VDDQ
                    strResult = "DRAM Voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DDR_VREF_VnN:
                    strResult = "DDR VREF";
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DDR_CHA_B0_VnN:		// -- Dram Ref. Voltage 
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DDR_CHA_A1_VnN: // --Dram Ref. Voltage 
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DDR_CHB_B0_VnN: // -- Dram Ref. Voltage 
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_DDR_CHB_A1_VnN: // --Dram Ref. Voltage 
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_GT_VnN:				//--GT Voltage
                    strResult = "GT Voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_VOLTAGE_VTT:				//--VTT								
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_CORE_OFFSET_VnN: // Core Voltage
                    strResult = "CPU Core Voltage Offset";
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_RING_OFFSET_VnN: // Ring Voltage
                    strResult = "Ring Voltage Offset";
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_GT_OFFSET_VnN: // GT Voltage
                    strResult = "GT Voltage Offset";
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_SA_OFFSET_VnN: // SA Voltage
                    strResult = "SA Voltage Offset";
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_IO_ANALOG_OFFSET_VnN: // IO Analog Voltage
                    strResult = "IO Analog Voltage Offset";
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VOLTAGE_IO_DIGITAL_OFFSET_VnN: // IO Digital Voltage
                    strResult = "IO Digital Voltage Offset";
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOLTAGE_SENSOR_GT: // GT
                    strResult = "GT Voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOLTAGE_SENSOR_DRAM: // DRAM
                    strResult = "DRAM Voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOLTAGE_SENSOR_IO: // CPU IO
                    strResult = "CPU IO Voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOLTAGE_SENSOR_CPU_SA: // SA
                    strResult = "CPU SA Voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOLTAGE_SENSOR_VCCIN: // VCCIN
                    strResult = "VCCIN Voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOLTAGE_SENSOR_CPU_PLL:	//--Ring
                    strResult = "CPU Ring Voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOLTAGE_SENSOR_PCH_1P05:		// --1.05V PCH
                    strResult = "PCH 1.05 Voltage";
                    break;
                
                case (int)Mainboard.SYSTEMINFOR.FAN_THRESHOLD:
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CPU_SPEED: 	//--cpufan
                    strResult = "CPU Fan 1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CPU2_SPEED:	//--cpufan2
                    strResult = "CPU Fan 2";
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_SYSTEM1_SPEED:
                    strResult = "System Fan 1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_SYSTEM2_SPEED:
                    strResult = "System Fan 2";
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_SYSTEM3_SPEED:
                    strResult = "System Fan 3";
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_SYSTEM4_SPEED:						//--null
                    strResult = "";
                    break;

                case (int)Mainboard.SYSTEMINFOR.PHASE1:
                case (int)Mainboard.SYSTEMINFOR.PHASE2:
                case (int)Mainboard.SYSTEMINFOR.PHASE3:
                case (int)Mainboard.SYSTEMINFOR.PHASE4:
                case (int)Mainboard.SYSTEMINFOR.PHASE5:
                case (int)Mainboard.SYSTEMINFOR.PHASE6:
                    break;

                case (int)Mainboard.SYSTEMINFOR.PHASELED2509:
                    switch (index)
                    {
                        case (int)Mainboard.LED_INDEX.NORMAL:    //normal底圖
                            strResult = "image2\\LED\\AllD\\All_Default.bmp";
                            break;
                        case (int)Mainboard.LED_INDEX.DOWN: //down2509底圖
                            strResult = "image2\\LED\\All\\All_Down.bmp";
                            break;
                        case (int)Mainboard.LED_INDEX.OVER://over2509底圖
                            strResult = "image2\\LED\\All\\All_Over.bmp";
                            break;
                        case (int)Mainboard.LED_INDEX.DISABLE://disable2509底圖
                            strResult = "image2\\LED\\All\\All_Disable.bmp";
                            break;
                        case (int)Mainboard.LED_INDEX.BK2509://2509背景光
                            break;
                        default:	//normal+normal燈號
                            int iTemp = 0;
                            // Counts phase items present; the count is not used.
                            if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE1, index) != "") iTemp++;
                            if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE2, index) != "") iTemp++;
                            if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE3, index) != "") iTemp++;
                            if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE4, index) != "") iTemp++;
                            if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE5, index) != "") iTemp++;
                            if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE6, index) != "") iTemp++;
                            break;
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.PHASELED2506:
                    switch (index)
                    {
                        case (int)Mainboard.LED_INDEX.NORMAL: //normal2506底圖
                            if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE1, index) != "") strResult = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp";
                            break;
                        case (int)Mainboard.LED_INDEX.DOWN://down2506底圖
                            strResult = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Down.bmp";
                            break;
                        case (int)Mainboard.LED_INDEX.OVER://over2506底圖
                            strResult = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Over.bmp";
                            break;
                        case (int)Mainboard.LED_INDEX.DISABLE://disable2506底圖
                            strResult = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Disable.bmp";
                            break;
                        case (int)Mainboard.LED_INDEX.LEFT2506://2506左
                            strResult = "630";
                            break;
                        case (int)Mainboard.LED_INDEX.TOP2506://2506上
                            strResult = "14";
                            break;
                        case (int)Mainboard.LED_INDEX.RIGHT2506://2506右
                            strResult = "8";
                            break;
                        case (int)Mainboard.LED_INDEX.BOTTOM2506://2506下
                            strResult = "557";
                            break;
                        case (int)Mainboard.LED_INDEX.TITLECOLOR2506://2506title
                            strResult = "15";
                            break;
                        default:
                            strResult = SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE1, index) == "" ? "" : SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE1, index) + " LED";
                            break;
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.PHASELED25071:
                    switch (index)
                    {
                        case (int)Mainboard.LED_INDEX.NORMAL:	//normal+idle底圖	
                            if (SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE2, index) != "") strResult = "image2\\LED\\drmos\\DrMOS LED_(default).bmp";
                            break;
                        case (int)Mainboard.LED_INDEX.DOWN: //down+idle底圖
                            strResult = "image2\\LED\\drmos\\DrMOS LED_(down).bmp";
                            break;
                        case (int)Mainboard.LED_INDEX.OVER://over+idle底圖
                            strResult = "image2\\LED\\drmos\\DrMOS LED_(over).bmp";
                            break;
                        case (int)Mainboard.LED_INDEX.DISABLE://disable+idle底圖
                            strResult = "image2\\LED\\drmos\\DrMOS LED_(disable).bmp";
                            break;
                        case (int)Mainboard.LED_INDEX.LEFT25071://左
                            strResult = "458";
                            break;
                        case (int)Mainboard.LED_INDEX.TOP25071:	//上
                            strResult = "14";
                            break;
                        case (int)Mainboard.LED_INDEX.RIGHT25071://右
                            strResult = "1";
                            break;
                        case (int)Mainboard.LED_INDEX.BOTTOM25071://下
                            strResult = "1";
                            break;
                        case (int)Mainboard.LED_INDEX.LINECOLOR25071://normal+idle
                            strResult = "1";
                            break;
                        case (int)Mainboard.LED_INDEX.LCOLOR25071://normal+idle 左字體
                            strResult = "537";
                            break;
                        case (int)Mainboard.LED_INDEX.RCOLOR25071://normal+idle 右字體
                            strResult = "15";
                            break;
                        default:
                            strResult = SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE2, index) == "" ? "" : SystemInfor((int)Mainboard.SYSTEMINFOR.PHASE2, index) + " LED";
                            break;
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPUWORDAREACOLOR2506:
                    switch (index)
                    {
                        case (int)Mainboard.LED_INDEX.INBOTTOM2506://BOTTOM
                            strResult = "686";
                            break;
                        case (int)Mainboard.LED_INDEX.INRIGHT2506://RIGHT
                            strResult = "48";
                            break;
                        default:
                            strResult = "1";
                            break;
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPUOCWORDAREACOLOR2506:
                    switch (index)
                    {
                        case (int)Mainboard.LED_INDEX.OCLEFT2506://LEFT
                            strResult = "430";
                            break;
                        case (int)Mainboard.LED_INDEX.OCRIGHT2506://RIGHT
                            strResult = "68";
                            break;
                        default:
                            strResult = "image2\\LED\\N_CPU_Intel.bmp";
                            break;
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.DRAMWORDAREACOLOR2506:
                    switch (index)
                    {
                        case (int)Mainboard.LED_INDEX.DRAMLEFT2506://LEFT
                            strResult = "589";
                            break;
                        case (int)Mainboard.LED_INDEX.DRAMRIGHT2506://RIGHT
                            strResult = "36";
                            break;
                        default:
                            strResult = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.VRMWARNINGAREACOLOR2506:
                    switch (index)
                    {
                        case (int)Mainboard.LED_INDEX.VRMLEFT2506://LEFT
                            strResult = "630";
                            break;
                        case (int)Mainboard.LED_INDEX.VRMRIGHT2506://RIGHT
                            strResult = "36";
                            break;
                        default:
                            strResult = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYSTEMWORDAREACOLOR2506:
                    switch (index)
                    {
                        case (int)Mainboard.LED_INDEX.SYSLEFT2506://LEFT
                            strResult = "686";
                            break;
                        case (int)Mainboard.LED_INDEX.SYSRIGHT2506://RIGHT
                            strResult = "93";
                            break;
                        default:
                            strResult = "1";
                            break;
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAILSAFE_VOLUME:
                    strResult = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOLTAGE_SENSOR:
                    strResult = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SENSOR_AMP:
                    break;
                case (int)Mainboard.SYSTEMINFOR.SENSOR_WATT://power card
                    strResult = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.DIGIALPHASE:
                    strResult = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.TEMPERATURE_CPU_TEMP:	//--CPU Temp
                    strResult = "CPU";
                    break;
                case (int)Mainboard.SYSTEMINFOR.TEMPERATURE_SYSTEM_TEMP: // -- System temperature
                    strResult = "System";
                    break;
                case (int)Mainboard.SYSTEMINFOR.TEMPERATURE_NB_TEMP:	//--Null
                    strResult = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.BOARD_NAME:
                    strResult = "Killer";
                    break;
                case (int)Mainboard.SYSTEMINFOR.CMOS_LOCK:
                    strResult = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.CMOS_OC1:		//--checkflag
                    val = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // The flag is the top bit of the value; an empty string means not set.
                    strResult = ((val >> 7) == 1) ? "1" : "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.CMOS_OC2:		//--newflag
                    val = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    val &= 0x40;
                    strResult = ((val >> 6) == 1) ? "1" : "";
                    break;
            }
            return strResult;
        }
        #endregion
        #region "GetBIOS()"
        public override string GetBIOS(string ItemName, ref bool HasItem)
        {
            return Class_MSIBIOSDataService.GetBIOS(ref slTemp, ItemName, ref HasItem);
        }
        #endregion
        #region "GetBIOSB()"
        public override string GetBIOSB(string ItemName, string strbefore, ref bool HasItem)
        {
            return Class_MSIBIOSDataService.GetBIOSB(ref slTemp, ItemName, strbefore, ref HasItem);
        }
        #endregion
        #region "GetBIOSC()"
        public override string GetBIOSC(ref List<string> timing, string ItemName, string Title, ref bool HasItem, string number = "", string Question = "")
        {
            return Class_MSIBIOSDataService.GetBIOSC(ref timing, ItemName, Title, ref HasItem, number, Question);
        }
        #endregion
        #region "SetBIOS()"
        public override bool SetBIOS(string ItemName, string DataStr, string Write = "")
        {
            return Class_MSIBIOSDataService.SetBIOS(ItemName, DataStr, Write);
        }
        #endregion
        #region "SetBIOSB()"
        public override bool SetBIOSB(string ItemName, string DataStr, string BeforeName, string Write = "")
        {
            return Class_MSIBIOSDataService.SetBIOSB(ItemName, DataStr, BeforeName, Write);
        }
        #endregion
        #region "SetBIOSC()"
        public override void SetBIOSC(string ItemName, string DataStr, string Title, string number = "", string Write = "")
        {
            Class_MSIBIOSDataService.SetBIOSC(ItemName, DataStr, Title, number, Write);
        }
        #endregion
        #region "WriteBIOS()"
        public override void WriteBIOS()
        {
            Class_MSIBIOSDataService.WriteBIOS();
        }
        #endregion
        #region "SCEWinSetValue()"
        public override bool SCEWinSetValue()
        {
            return Class_MSIBIOSDataService.SetValue();
        }
        #endregion
        #endregion
        #endregion
        #endregion
        public enum TimingSlotCount
        {
            Slot_4 = 25100000
        }
    }
}
