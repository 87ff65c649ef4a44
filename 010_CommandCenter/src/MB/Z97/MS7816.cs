using System.Data;
using System.Linq;
using System.Linq.Expressions;
using CommandCenter.Class;
using CommandCenter.CPU;
using CommandCenter.DDR.Timing;
using CommandCenter.MB;
using CommandCenter.MB.Z97;
using CommandCenter.UPI;
using ExtensionMethods;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.ServiceProcess;

namespace CommandCenter.MB.Z97
{
    class MS7816 : Mainboard
    {
        private const int VOLTAGE = 0;
        private const int OVERVOTAGE = 20000;
        private const int VOLT_UNIT = 100000;
        private const int VOLT_STEP = 8;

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
        private long m_VolOffset1;
        private long m_VolOffset2;
        private long m_VolOffset3;
        private long m_VolOffset4;
        private long m_VolOffset5;
        private long m_VolOffset6;
        private float m_GPUFrequency;
        private float m_HWVol1;
        private float m_HWVol2;
        private float m_HWVol3;
        private float m_HWVol4;
        private float m_HWVol5;
        private float m_HWVol6;
        private float m_HWVol7;
        private bool m_Led1;
        private bool m_Led2;
        private bool m_Led3;
        private bool m_Led4;
        private bool m_Led5;
        private bool m_Led6;
        private bool m_Led7;

        #region Class Service
        private Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        private Class_MSISMBService Class_MSISMBService = null;
        private Class_PELRAVELClockService Class_PELRAVELClockService = null;
        private Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        private Class_MSICPUService Class_MSICPUService = null;
        private Class_MSIWMIService Cass_MSIWMIService = null;
        private Class_MSIDDRService Class_MSIDDRService = null;
        #endregion

        private DDRTIMING ddrtiming = null;
        private CPU.CPU CPU = null;
        private uP1618 uP1618 = null;
        private float m_CPUSensorVolt = 0.0f;
        private float m_33SensorVolt = 0.0f;
        private float m_5SensorVolt = 0.0f;
        private float m_12SensorVolt = 0.0f;
        private float m_GPUSensorVolt = 0.0f;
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
        private bool bsetFanControl = false;

        public MS7816(string _sMB)
        {
            sMB = _sMB;
            //initial service
            Class_PELRAVELCommService = new Class_PELRAVELCommService("INTEL", (sMB.IndexOf("B95") != -1) ? "B95" : (sMB.IndexOf("H97") != -1) ? "H97" : "Z97",
                                                            0, 0, 1, 0, 0, 0x5C, 0x5A, 0x4);
            Class_PELRAVELSuperIOService = new Class_PELRAVELSuperIOService();
            Class_MSISMBService = new Class_MSISMBService();
            Class_PELRAVELClockService = new Class_PELRAVELClockService("ICCPROXY_9", "");
            Class_MSICPUService = new Class_MSICPUService();
            Class_MSIBIOSDataService = new Class_MSIBIOSDataService();
            Class_MSIDDRService = new Class_MSIDDRService();
            CPU = new CPU.Intel.HaswellCPU.HaswellCPU(Class_PELRAVELCommService, Class_MSICPUService);
            ddrtiming = new DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService
                , SystemInfor((int)SYSTEMINFOR.Chipset), 0x4, false);
            uP1618 = new uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);
            //initial value table
            Action<int> task = delegate(int i) { Class_LogMessage.WriteLog("Motherboard-" + ((SYSTEMINFOR)i).ToString(),false); buildTable(i); };
            // Builds the value table for each SYSTEMINFOR index from 0 to 60 on worker threads.
            // Parallel.For returns only after all of them finish, which the VTT lookup below
            // depends on, because getVol looks up positions in these tables.
            Parallel.For(0, 61, task);
            // Finds the rail whose label contains "VTT" and stores its current table position.
            // runGPMode later writes this position back (mode 2 writes one step lower). If no
            // label matches, vttVol stays -1 and those writes are skipped.
            for (int i = (int)Mainboard.SYSTEMINFOR.Vol1; i <= (int)Mainboard.SYSTEMINFOR.Vol6; i++)
            {
                if (SystemInfor(i).ToUpper().IndexOf("VTT") > -1)
                {
                    //store initial vtt value
                    getVol(i, ref vtt, true);
                    vttVol = i;
                }
            }
            buildPhaseLimit();
            buildPhaseConfig();
      
            // DefaultValue is indexed by fixed slots later (for example 1..8, 10..17, 19..26,
            // 28..35, 37..44 and 45..49 for the fans). The list this call fills must be at least
            // 50 long before any of the fan default methods run.
            Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref DefaultValue);
        }
        public override void DelayLoading()
        {
            ddrtiming.BuildTimingRange();
        }

        public override void setMBID(int mbid, int mbver = 0x1)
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
            apslimit.Add(0x8);
            apslimit.Add(0x4);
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
            // Gear mode and index 0 come from the timing object, and every other timing comes from
            // the DDR service.
            if (Timing == (int)SYSTEMINFOR.GEAR_MODE || Timing == 0) 
            ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }
        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string stmp = "";
                stmp = ddrtiming.getHaswellTimingValue(Timing, Channel).ToString();
            return stmp;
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
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int iMemoryRatio = 0;
            iMemoryRatio = (int)Class_PELRAVELCommService.readMemory(0xFED15E00);
            // Bits 0..3 of the byte give the memory ratio. Bit 4 selects the reference: 0 uses a
            // 133.33 step, 1 uses a 100 step. Example: ratio 12, bit 4 = 0, blck 100 gives (12 * 2
            // * 13333 + 5) * 100 / 10000 = 3199. With bit 4 = 1 it gives 12 * 2 * 10000 * 100 /
            // 10000 = 2400.
            int iMemRatioAdd = (iMemoryRatio & 0x10) >> 4;
            iMemoryRatio = iMemoryRatio & 0x0F;
            ratio = iMemoryRatio;
            if (iMemRatioAdd == 0)
                iMemoryRatio = (int)Convert.ToDouble((iMemoryRatio * 2 * 13333 + 5) * blck / 10000);
            else
                iMemoryRatio = (int)Convert.ToDouble((iMemoryRatio * 2 * 10000) * blck / 10000);
            return (float)iMemoryRatio;
        }
        public override int getCPUCoreFreq()
        {
            // Both operands are cut to int before the multiply. Example: clock 100.4 and ratio
            // 40.0 give 4000, not 4016.
            int iFrequency = (int)getCPUClock() * (int)getCPUMutilper();
            return iFrequency;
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
        public override float getGTSetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                uint Result = 0;
                // This is a two-step mailbox on MSR 0x150: the command is written first, then the
                // reply is read back from the same MSR. The low byte of the reply is the ratio.
                // Reversing the order would read a stale reply.
                Class_PELRAVELCommService.writeMSR(0x150, 0x00, 0x80000110);
                UInt32 data = Class_PELRAVELCommService.readMSR(0x150, ref Result);
                m_GTMutilper = (float)(data & 0xFF);
            }
            return m_GTMutilper;
        }
        public override float getDefaultCPUMutilper()
        {
            float Value = 0;
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper",ref Value);
            return Value;
        }
        public override float getDefaultRingMutilper()
        {
            float Value = 0;
            Class_MSICPUService.GetDefaultValue("GetRingsetMutilper",ref Value);
            return Value;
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
            float Value = 0;
            Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio",ref Value);
            return Value;
        }
        public override void getDCPUlimit(ref List<float> value)
        {
            float Value = 0;
            int iCoreNo = 0;
            int Threadno = 0;
            getCPUCoreAndThreadNumber(ref iCoreNo, ref Threadno);
            for (int i = 0; i < iCoreNo; i++)
            {
                // Appends one default limit per core to the caller's list, without clearing it
                // first.
                Class_MSICPUService.GetDefaultValue(String.Format("Core{0}Raiolimit", i + 1),ref Value);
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
        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            int enable = 0;
            uint HighestEnabledTurboRatio =0;
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref enable, ref TurboRatioLimit, bHWAction);
            HighestEnabledTurboRatio = (uint)enable;
            return HighestEnabledTurboRatio;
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
            List<double> values = new List<double>();
            values = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);
            // An empty list or a negative first value from the clock service means no live ratios
            // are available. In that case the per-core turbo limits are reported instead, one
            // entry per core, for up to eight cores.
            if (values.Count == 0 || values[0]<0)//clock service doesn't work
            {
                values.Clear();
                TurboRatio.Clear();
                // TurboRatio is a shared field that is cleared and refilled here. Concurrent
                // callers of this method and GetCurrentCoreFrequency reuse the same list.
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                if (iCoreNo > 0)
                    values.Add(TurboRatio[0]);
                if (iCoreNo > 1)
                    values.Add(TurboRatio[1]);
                if (iCoreNo > 2)
                    values.Add(TurboRatio[2]);
                if (iCoreNo > 3)
                    values.Add(TurboRatio[3]);
                if (iCoreNo > 4)
                    values.Add(TurboRatio[4]);
                if (TurboRatio.Count > 5)
                    values.Add(TurboRatio[5]);
                if (iCoreNo > 6)
                    values.Add(TurboRatio[6]);
                if (iCoreNo > 7)
                    values.Add(TurboRatio[7]);
            }
            return values;
        }
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> values = new List<double>();
            values=Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);
            if (values.Count == 0 || values[0] < 0)//clock service doesn't work
            {
                values.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                // The first fallback entry re-reads the base clock from hardware. The rest reuse
                // the same call without the flag, so each core's frequency is its turbo ratio
                // times that clock.
                if (iCoreNo > 0)
                    values.Add(TurboRatio[0]*getCPUClock(true));
                if (iCoreNo > 1)
                    values.Add(TurboRatio[1]*getCPUClock());
                if (iCoreNo > 2)
                    values.Add(TurboRatio[2]*getCPUClock());
                if (iCoreNo > 3)
                    values.Add(TurboRatio[3]*getCPUClock());
                if (iCoreNo > 4)
                    values.Add(TurboRatio[4] * getCPUClock());
                if (TurboRatio.Count > 5)
                    values.Add(TurboRatio[5] * getCPUClock());
                if (iCoreNo > 6)
                    values.Add(TurboRatio[6] * getCPUClock());
                if (iCoreNo > 7)
                    values.Add(TurboRatio[7] * getCPUClock());
            }
            return values;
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
            long iValue = 0;
            int data = 0;
            Class_MSICPUService.getMailBoxData(0x10, 0x0, ref data);
            // The mailbox word counts 1/1024 V. Zero means no fixed value is set and is reported
            // as -1 (Auto). Other values are clamped to 0x333..0x737 (819..1847). Example: 0x4CD =
            // 1229 gives 1229/1024 = 1.2002 V, then (12001.95 + 5) / 10 = 1200, and 1200 * 100 =
            // 120000, which is 1.2 V in the 100000-per-volt scale.
            iValue = (data == 0) ? -1 : (data < 0x333) ? 0x333 : (data > 0x737) ? 0x737 : data;
            if (iValue >= 0)
            {
                double dTemp = Convert.ToDouble(iValue) / 1024;
                iValue = (int)((dTemp * 10000 + 5) / 10);
            }
            // A negative (Auto) result is passed through unscaled, so callers can still see -1.
            return (iValue >= 0) ? iValue * 100 : iValue;
        }
        public override long getSVIDMaxVol()
        {
            return getSVIDOffset();
        }
        public override long getSVIDOffset()
        {
            long iValue = 0;
            int data = 0;
            Class_MSICPUService.getMailBoxData(0x12, 0x0, ref data);
            // Readings below 0x4CD are replaced by 0x737 rather than clamped up, and the ceiling
            // is 0xC28. Example: 0x737 = 1847 gives 1.8037 V, which becomes 1804 and then 180400.
            iValue = (data < 0x4CD) ? 0x737 : (data > 0x0C28) ? 0x0C28 : data;
            double dTemp = Convert.ToDouble(iValue) / 1024;
            iValue = (int)((dTemp * 10000 + 5) / 10);
            return iValue * 100;
        }
        public override long getRingOffset()
        {
            long iValue = 0;
            int data = 0;
            Class_MSICPUService.getMailBoxData(0x10, 0x2, ref data);
            iValue = (data == 0) ? -1 : (data < 0x333) ? 0x333 : (data > 0x737) ? 0x737 : data;
            if (iValue >= 0)
            {
                double dTemp = Convert.ToDouble(iValue) / 1024;
                iValue = (int)((dTemp * 10000 + 5) / 10);
            }
            return (iValue >= 0) ? iValue * 100 : iValue;
        }
        public override long getGTOffset()
        {
            long iValue = 0;
            int data = 0;
            Class_MSICPUService.getMailBoxData(0x10, 0x1, ref data);
            iValue = (data == 0) ? -1 : (data < 0x333) ? 0x333 : (data > 0x737) ? 0x737 : data;
            if (iValue >= 0)
            {
                double dTemp = Convert.ToDouble(iValue) / 1024;
                iValue = (int)((dTemp * 10000 + 5) / 10);
            }
            return (iValue >= 0) ? iValue * 100 : iValue;
        }
        public override long getVolOffset(int Vol)
        {
            long iValue = 0;
            int data = 0;
            Class_MSICPUService.getMailBoxOffsetData(Vol, ref data);
            iValue = data;
            if (iValue >= 0)
            {
                double dTemp = Convert.ToDouble(iValue) / 1024;
                iValue = (int)((dTemp * 10000 + 5) / 10);
            }
            return iValue * 100;
        }
        public override long checkCPUOVSwitch()
        {
            return 0;
        }
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int m_Temperature = 0;

            switch (Temp)
            {
                case (int)SYSTEMINFOR.CPUTemp:
                {
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPUTemp) != "")
                        {
                            m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(0xf0);
                            // A Super I/O reading of 0 or 255 counts as no sensor. The temperature
                            // is then derived from Tjmax minus the core's distance-to-Tjmax
                            // reading.
                            if (m_CPUTemp == 0 || m_CPUTemp == 255)
                                m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                        }
                    }
                    m_Temperature = m_CPUTemp;
                    break;
                }
                case (int)SYSTEMINFOR.SYSTemp:
                {
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSTemp) != "")
                        {
                            int Value = Class_PELRAVELSuperIOService.hw_GetnVolt(0x90);
                            // A reading of 255 is ignored and the previous value is kept.
                            m_SYSTemp = (Value < 255) ? Value : m_SYSTemp;
                        }
                    }
                    m_Temperature = m_SYSTemp;
                    break;
                }
                case (int)SYSTEMINFOR.NBTemp:
                {
                    m_Temperature = 0;
                    break;
                }
                case (int)SYSTEMINFOR.CoreTemp:
                {
                    m_Temperature = Class_MSICPUService.getCPUCoreTemp();
                    break;
                }
                case (int)SYSTEMINFOR.Package:
                {
                    m_Temperature = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                }
                case (int)SYSTEMINFOR.MOSTemp1:
                {
                    if (bHWAction)
                    {
                        // These sensors report a fixed value (20..65 in steps of 5 across
                        // MOSTemp1..10) whenever the board lists them. No hardware is read.
                        if (SystemInfor((int)SYSTEMINFOR.MOSTemp1) != "")
                            m_MOSTemp1 = 20;
                    }
                    m_Temperature = m_MOSTemp1;
                    break;
                }
                case (int)SYSTEMINFOR.MOSTemp2:
                {
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.MOSTemp2) != "")
                            m_MOSTemp2 = 25;
                    }
                    m_Temperature = m_MOSTemp2;
                    break;
                }
                case (int)SYSTEMINFOR.MOSTemp3:
                {
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.MOSTemp3) != "")
                            m_MOSTemp3 = 30;
                    }
                    m_Temperature = m_MOSTemp3;
                    break;
                }
                case (int)SYSTEMINFOR.MOSTemp4:
                {
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.MOSTemp4) != "")
                            m_MOSTemp4 = 35;
                    }
                    m_Temperature = m_MOSTemp4;
                    break;
                }
                case (int)SYSTEMINFOR.MOSTemp5:
                {
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.MOSTemp5) != "")
                            m_MOSTemp5 = 40;
                    }
                    m_Temperature = m_MOSTemp5;
                    break;
                }
                case (int)SYSTEMINFOR.MOSTemp6:
                {
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.MOSTemp6) != "")
                            m_MOSTemp6 = 45;
                    }
                    m_Temperature = m_MOSTemp6;
                    break;
                }
                case (int)SYSTEMINFOR.MOSTemp7:
                {
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.MOSTemp7) != "")
                            m_MOSTemp7 = 50;
                    }
                    m_Temperature = m_MOSTemp7;
                    break;
                }
                case (int)SYSTEMINFOR.MOSTemp8:
                {
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.MOSTemp8) != "")
                            m_MOSTemp8 = 55;
                    }
                    m_Temperature = m_MOSTemp8;
                    break;
                }
                case (int)SYSTEMINFOR.MOSTemp9:
                {
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.MOSTemp9) != "")
                            m_MOSTemp9 = 60;
                    }
                    m_Temperature = m_MOSTemp9;
                    break;
                }
                case (int)SYSTEMINFOR.MOSTemp10:
                {
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.MOSTemp10) != "")
                            m_MOSTemp10 = 65;
                    }
                    m_Temperature = m_MOSTemp10;
                    break;
                }
            }
            return m_Temperature;
        }
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            string sItem = "";
            int iCount = 0;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPURatio:
                    {
                        iCount = vt.GPURatio.Count();
                        for (int i = 0; i < iCount; i++)
                        {
                            sItem = String.Format("{0:0.0}", vt.GPURatio[i]);
                            csItem.Insert(i, sItem);
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.PLLOVERVOLT:
                    {
                        for (int i = 0; i < vt.PLLOverride.Count(); i++)
                        {
                            csItem.Insert(i, vt.PLLOverride[i]);
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.RingBox:
                    {
                        iCount = vt.RingRatio.Count();
                        for (int i = 0; i < iCount; i++)
                        {
                            if (vt.RingRatio[i] == -1)
                                sItem = "Auto";
                            else
                                sItem = String.Format("{0:0.0}", vt.RingRatio[i]);
                            csItem.Insert(i, sItem);
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.CPURatio:
                    {
                        iCount = vt.Multiplier.Count();
                        for (int i = 0; i < iCount; i++)
                        {
                            sItem = String.Format("{0:0.0}", vt.Multiplier[i]);
                            csItem.Insert(i, sItem);
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.FSB:
                    {
                        iCount = vt.FSB.Count();
                        for (int i = 0; i < iCount; i++)
                        {
                            sItem = String.Format("{0:0.0}", vt.FSB[i]);
                            csItem.Insert(i, sItem);
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.Vol1:
                    {
                        iCount = vt.Vol1.Count();
                        for (int i = 0; i < iCount; i++)
                        {
                            if (vt.Vol1[i] == -1)
                                sItem = "Auto";
                            else
                                sItem = String.Format("{0:0.0000}", vt.Vol1[i] / 100000.0);
                            csItem.Insert(i, sItem);
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.Vol2:
                    {
                        iCount = vt.Vol2.Count();
                        for (int i = 0; i < iCount; i++)
                        {
                            if (vt.Vol2[i] == -1)
                                sItem = "Auto";
                            else
                                sItem = String.Format("{0:0.0000}", vt.Vol2[i] / 100000.0);
                            csItem.Insert(i, sItem);
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.Vol3:
                    {
                        iCount = vt.Vol3.Count();
                        for (int i = 0; i < iCount; i++)
                        {
                            if (vt.Vol3[i] == -1)
                                sItem = "Auto";
                            else
                                sItem = String.Format("{0:0.0000}", vt.Vol3[i] / 100000.0);
                            csItem.Insert(i, sItem);
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.Vol4:
                    {
                        iCount = vt.Vol4.Count();
                        for (int i = 0; i < iCount; i++)
                        {
                            sItem = String.Format("{0:0.0000}", vt.Vol4[i] / 100000.0);
                            csItem.Insert(i, sItem);
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.Vol5:
                    {
                        iCount = vt.Vol5.Count();
                        for (int i = 0; i < iCount; i++)
                        {
                            sItem = String.Format("{0:0.0000}", vt.Vol5[i] / 100000.0);
                            csItem.Insert(i, sItem);
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.Vol6:
                    {
                        iCount = vt.Vol6.Count();
                        for (int i = 0; i < iCount; i++)
                        {
                            sItem = String.Format("{0:0.0000}", vt.Vol6[i] / 100000.0);
                            csItem.Insert(i, sItem);
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.DDRRefVol:
                case (int)SYSTEMINFOR.DDRRefVol2:
                case (int)SYSTEMINFOR.DDRRefVol3:
                case (int)SYSTEMINFOR.DDRRefVol4:
                case (int)SYSTEMINFOR.DDRRefVol6:
                    {
                        iCount = vt.DDRRef.Count();
                        for (int i = 0; i < iCount; i++)
                        {
                            sItem = String.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);
                            csItem.Insert(i, sItem);
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.DDRRefVol5:
                    {
                        iCount = vt.DDRRef5.Count();
                        for (int i = 0; i < iCount; i++)
                        {
                            if (vt.DDRRef5[i] == -1)
                                sItem = "Auto";
                            else
                                sItem = String.Format("{0:0.0000}", vt.DDRRef5[i] / 100000.0);
                            csItem.Insert(i, sItem);
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.VolOffset1:
                case (int)SYSTEMINFOR.VolOffset2:
                case (int)SYSTEMINFOR.VolOffset3:
                case (int)SYSTEMINFOR.VolOffset4:
                case (int)SYSTEMINFOR.VolOffset5:
                case (int)SYSTEMINFOR.VolOffset6:
                    {
                        // All six offset lists are filled from the VolOffset1 table. This is valid
                        // only while all offset tables stay identical.
                        iCount = vt.VolOffset1.Count();
                        for (int i = 0; i < iCount; i++)
                        {
                            sItem = String.Format("{0:0.0000}", vt.VolOffset1[i] / 100000.0);
                            csItem.Insert(i, sItem);
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.FAN1Limit:
                    {
                        foreach (string value in csFanThreshold)
                            csItem.Insert(csItem.Count, value);

                        break;
                    }
                case (int)SYSTEMINFOR.Phase1:
                    {
                        foreach (string value in csPhase1)
                            csItem.Insert(csItem.Count, value);

                        break;
                    }
                case (int)SYSTEMINFOR.Phase2:
                case (int)SYSTEMINFOR.Phase3:
                case (int)SYSTEMINFOR.Phase4:
                case (int)SYSTEMINFOR.Phase5:
                case (int)SYSTEMINFOR.Phase6:
                    {
                        foreach (string value in csPhase2To6)
                            csItem.Insert(csItem.Count, value);

                        break;
                    }
                case (int)SYSTEMINFOR.CPUFanCtrl:
                case (int)SYSTEMINFOR.CPUOPTFanCtrl:
                case (int)SYSTEMINFOR.SYSFAN1Ctrl:
                case (int)SYSTEMINFOR.SYSFAN2Ctrl:
                case (int)SYSTEMINFOR.SYSFAN3Ctrl:
                case (int)SYSTEMINFOR.SYSFAN4Ctrl:
                    {
                        // fan setting: duty percentages
                        foreach (string Value in csFanCtl)
                            csItem.Insert(csItem.Count, Value);

                        break;
                    }
            }
            return iCount;
        }
        public override double getCPUClock(bool bHWAction = false)
        {
            double freq = 0;
            freq = Class_PELRAVELClockService.GetClockValue();
            return freq;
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
        public override void setCoreCPUMutilper(List<float> ratio)
        {
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }
        public override void setCPUMutilperMailbox(float value)
        {
            uint Result = 0;
            uint data = 0;
            // Reads the current mailbox word, clears its low byte and writes it back with the
            // 0x...11 command. The read must come first so the upper bits are preserved.
            Class_PELRAVELCommService.writeMSR(0x150, 0x00, 0x80000010);
            data = Class_PELRAVELCommService.readMSR(0x150, ref Result);
            data &= Convert.ToUInt32(0xFFFFFF00);
            Class_PELRAVELCommService.writeMSR(0x150, data, 0x80000011);
        }
        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }
        public override int getCPUFan(bool bHWAction = false)
        {
            int iValue = 0;
            if (bsetFanControl == false)
            {
                if (bHWAction)
                {
                    if (SystemInfor((int)SYSTEMINFOR.CPUFanCtrl) != "")
                    {
                        iValue = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC2);
                        // Readings of 0x4444 or more are treated as invalid, and the last good
                        // speed is kept. While a fan write is running (bsetFanControl), no reading
                        // is taken at all and the cached value is returned.
                        if (iValue < 0x4444)
                            m_CPUFan = iValue;
                    }
                }
            }
            return m_CPUFan;
        }
        public override int getCPUFan2(bool bHWAction = false)
        {
            int iValue = 0;
            if (bsetFanControl == false)
            {
                if (bHWAction)
                {
                    if (SystemInfor((int)SYSTEMINFOR.CPUOPTFanCtrl) != "")
                    {
                        iValue = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
                        if (iValue < 0x4444)
                            m_CPUFan2 = iValue;
                    }
                }
            }
            return m_CPUFan2;
        }
        public override int getSYSFan1(bool bHWAction = false)
        {
            int iValue = 0;
            if (bsetFanControl == false)
            {   
                if (bHWAction)
                {
                    if (SystemInfor((int)SYSTEMINFOR.SYSFAN1Ctrl) != "")
                    {
                        iValue = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc6);
                        if (iValue < 0x4444)
                            m_SYSFan1 = iValue;
                    }
                }
            }
            return m_SYSFan1;
        }
        public override int getSYSFan2(bool bHWAction = false)
        {
            int iValue = 0;
            if (bsetFanControl == false)
            {
                if (bHWAction)
                {
                    if (SystemInfor((int)SYSTEMINFOR.SYSFAN2Ctrl) != "")
                    {
                        iValue = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc8);
                        if (iValue < 0x4444)
                            m_SYSFan2 = iValue;
                    }
                }
            }
            return m_SYSFan2;
        }
        public override int getSYSFan3(bool bHWAction = false)
        {
            int iValue = 0;
            if (bsetFanControl == false)
            {
                if (bHWAction)
                {   
                    if (SystemInfor((int)SYSTEMINFOR.SYSFAN3Ctrl) != "")
                    {
                        iValue = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc4);
                        if (iValue < 0x4444)
                            m_SYSFan3 = iValue;
                    }
                }
            }
            return m_SYSFan3;
        }
        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction)
            {   
                if (SystemInfor((int)SYSTEMINFOR.SYSFAN4Ctrl) != "")
                m_SYSFan4 = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc0);
            }
            // Out-of-range readings are reported as 0 here, and the raw value is still cached.
            return m_SYSFan4 > 0x4444 ? 0 : m_SYSFan4;
        }
        public override int getSYSFan5(bool bHWAction = false)
        {
            // This fan always reports 0.
            return m_SYSFan5 = 0;
        }

        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            pos1 = 0;
            float mV = 0;
            byte iVol = 0;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPURatio:
                    {
                        // Get Ratio
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.GPUFreq) != "")
                            {
                                int data = 0;
                                data = (int)Class_PELRAVELCommService.readMemory(0xFED15949);
                                pos1 = vt.GPURatio.IndexOf(data);
                            }
                        }
                        mV = pos1;
                        break;
                    }
                case (int)SYSTEMINFOR.GPUFreq:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.GPUFreq) != "")
                            {
                                int data = 0;
                                data = (int)Class_PELRAVELCommService.readMemory(0xFED15949);
                                // A zero hardware clock is replaced by 100. The GPU frequency is
                                // data * clock / 2, stored scaled by 100000 to match the other
                                // values this method returns. Example: data 24 and clock 100 give
                                // 24 * 50 = 1200.
                                double cpuRatio = (getCPUClock(true) == 0) ? 100 : getCPUClock(false);
                                m_GPUFrequency = data * (float)(cpuRatio / 2.0) * 100000;
                            }
                        }
                        mV = m_GPUFrequency;
                        break;
                    }
                case (int)SYSTEMINFOR.RingBox:
                    {
                        if (bHWAction)
                        {   
                            if (SystemInfor((int)SYSTEMINFOR.RingBox) != "")
                            {
                                float Value = getRingsetMutilper(true);
                                // A ring ratio of 0 or 80 stands for Auto and is looked up as the
                                // -1 entry of the ring table.
                                float fValue =  (Value == 0 || Value == 80) ? -1 : Value; 
                                pos1 = vt.RingRatio.IndexOf(fValue);
                            }
                        }
                        mV = pos1;
                        break;
                    }
                case (int)SYSTEMINFOR.Vol1:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.Vol1) != "")
                            {
                                m_Vol1 = getSVIDOffset();
                                // The mailbox voltage seldom lands exactly on a table step, so the
                                // nearest entry is taken instead of an exact IndexOf. The stored
                                // value is then snapped to that entry, so the UI shows a
                                // selectable value.
                                pos1 = vt.Vol1.IndexOf(
                                       vt.Vol1.OrderBy(p => GetVoltageDiscount((int)m_Vol1, (int)p)).First()
                                       );
                                if (pos1 >= 0 && pos1 < (vt.Vol1.Count))
                                    m_Vol1 = vt.Vol1[pos1];
                            }
                        }
                        mV = m_Vol1;
                        break;
                    }
                case (int)SYSTEMINFOR.Vol2:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.Vol2) != "")
                            {
                                m_Vol2 = getVCoreVID() + getVCoreOffset();
                                pos1 = vt.Vol2.IndexOf(
                                       vt.Vol2.OrderBy(p => GetVoltageDiscount((int)m_Vol2, (int)p)).First());
                                if (pos1 >= 0 && pos1 < (vt.Vol2.Count))
                                    m_Vol2 = vt.Vol2[pos1];
                            }
                        }
                        mV = m_Vol2;
                        break;
                    }
                case (int)SYSTEMINFOR.Vol3:
                    {
                        if (bHWAction)
                        {   
                            if (SystemInfor((int)SYSTEMINFOR.Vol3) != "")
                            {
                                m_Vol3 = getRingOffset();
                                pos1 = vt.Vol3.IndexOf(
                                       vt.Vol3.OrderBy(p => GetVoltageDiscount((int)m_Vol3, (int)p)).First()
                                       );
                                if (pos1 >= 0 && pos1 < (vt.Vol3.Count))
                                    m_Vol3 = vt.Vol3[pos1];
                            }
                        }
                        mV = m_Vol3;
                        break;
                    }
                case (int)SYSTEMINFOR.Vol4:
                    {
                        if (bHWAction)
                        {   
                            if (SystemInfor((int)SYSTEMINFOR.Vol4) != "")
                            {
                                iVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x01));
                                // The code tables for this regulator skip 0x40. A readback of 0x40
                                // is folded to 0 so it still finds an index, and 0 is also the
                                // code used as the default.
                                if (iVol == 0x40)
                                    iVol = 0;
                                pos1 = vt.Vol4ToSMBVal.IndexOf(iVol);
                                if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                                    m_Vol4 = vt.Vol4[pos1];
                            }
                        }
                        mV = m_Vol4;
                        break;
                    }
                case (int)SYSTEMINFOR.Vol5:
                    {
                        if (bHWAction)
                        {  
                            if (SystemInfor((int)SYSTEMINFOR.Vol5) != "")
                            {
                                iVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x02));
                                if (iVol == 0x40)
                                    iVol = 0;
                                pos1 = vt.Vol5ToSMBVal.IndexOf(iVol);
                                if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                                    m_Vol5 = vt.Vol5[pos1];
                            }
                        }
                        mV = m_Vol5;
                        break;
                    }
                case (int)SYSTEMINFOR.Vol6:
                    {
                        if (bHWAction)
                        {   
                            if (SystemInfor((int)SYSTEMINFOR.Vol6) != "")
                            {
                                iVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x01));
                                if (iVol == 0x40)
                                    iVol = 0;
                                pos1 = vt.Vol6ToSMBVal.IndexOf(iVol);
                                if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                                    m_Vol6 = vt.Vol6[pos1];
                            }
                        }
                        mV = m_Vol6;
                        break;
                    }
                case (int)SYSTEMINFOR.DDRRefVol:
                    {
                        if (bHWAction)
                        {   
                            if (SystemInfor((int)SYSTEMINFOR.DDRRefVol) != "")
                            {
                                iVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x02));
                                if (iVol == 0x40)
                                    iVol = 0;
                                pos1 = vt.DDRRefToSMBVal.IndexOf(iVol);
                                if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                    m_RefVol1 = vt.DDRRef[pos1];
                            }
                        }
                        mV = m_RefVol1;
                        break;
                    }
                case (int)SYSTEMINFOR.DDRRefVol2:
                    {
                        if (bHWAction)
                        {   
                            if (SystemInfor((int)SYSTEMINFOR.DDRRefVol2) != "")
                            {
                                iVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x03));
                                if (iVol == 0x40)
                                    iVol = 0;
                                pos1 = vt.DDRRefToSMBVal.IndexOf(iVol);
                                if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                    m_RefVol2 = vt.DDRRef[pos1];
                            }
                        }
                        mV = m_RefVol2;
                        break;
                    }
                case (int)SYSTEMINFOR.DDRRefVol3:
                    {
                        if (bHWAction)
                        {   
                            if (SystemInfor((int)SYSTEMINFOR.DDRRefVol3) != "")
                            {
                                iVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x01));
                                if (iVol == 0x40)
                                    iVol = 0;
                                pos1 = vt.DDRRefToSMBVal.IndexOf(iVol);
                                if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                    m_RefVol3 = vt.DDRRef[pos1];
                            }
                        }
                        mV = m_RefVol3;
                        break;
                    }
                case (int)SYSTEMINFOR.DDRRefVol4:
                    {
                        if (bHWAction)
                        {   
                            if (SystemInfor((int)SYSTEMINFOR.DDRRefVol4) != "")
                            {
                                iVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x02));
                                if (iVol == 0x40)
                                    iVol = 0;
                                pos1 = vt.DDRRefToSMBVal.IndexOf(iVol);
                                if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                    m_RefVol4 = vt.DDRRef[pos1];
                            }
                        }
                        mV = m_RefVol4;
                        break;
                    }
                case (int)SYSTEMINFOR.DDRRefVol5:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.DDRRefVol5) != "")
                            {
                                m_RefVol5 = getGTOffset();
                                pos1 = vt.DDRRef5.IndexOf(
                                       vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)m_RefVol5, (int)p)).First());
                                if (pos1 >= 0 && pos1 < (vt.DDRRef5.Count()))
                                    m_RefVol5 = vt.DDRRef5[pos1];
                            }
                        }
                        mV = m_RefVol5;
                        break;
                    }
                case (int)SYSTEMINFOR.DDRRefVol6:
                    {
                        if (bHWAction)
                        {   
                            if (SystemInfor((int)SYSTEMINFOR.DDRRefVol6) != "")
                            {
                                iVol = Convert.ToByte(Class_MSISMBService.ByteRead(0xFF, 0xFF));
                                if (iVol == 0x40)
                                    iVol = 0;
                                pos1 = vt.DDRRefToSMBVal.IndexOf(iVol);
                                if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                    m_RefVol6 = vt.DDRRef[pos1];
                            }
                        }
                        mV = m_RefVol6;
                        break;
                    }
                case (int)SYSTEMINFOR.VolOffset1:
                    {
                        if (bHWAction)
                        {   
                            if (SystemInfor((int)SYSTEMINFOR.VolOffset1) != "")
                            {
                                m_VolOffset1 = getVolOffset(0);
                                pos1 = vt.VolOffset1.IndexOf(m_VolOffset1);
                            }
                        }
                        mV = m_VolOffset1;
                        break;
                    }
                case (int)SYSTEMINFOR.VolOffset2:
                    {
                        if (bHWAction)
                        {   
                            if (SystemInfor((int)SYSTEMINFOR.VolOffset2) != "")
                            {
                                m_VolOffset2 = getVolOffset(2);
                                pos1 = vt.VolOffset2.IndexOf(m_VolOffset2);
                            }
                        }
                        mV = m_VolOffset2;
                        break;
                    }
                case (int)SYSTEMINFOR.VolOffset3:
                    {
                        if (bHWAction)
                        {   
                            if (SystemInfor((int)SYSTEMINFOR.VolOffset3) != "")
                            {
                                m_VolOffset3 = getVolOffset(1);
                                pos1 = vt.VolOffset3.IndexOf(m_VolOffset3);
                            }
                        }
                        mV = m_VolOffset3;
                        break;
                    }
                case (int)SYSTEMINFOR.VolOffset4:
                    {
                        if (bHWAction)
                        {   
                            if (SystemInfor((int)SYSTEMINFOR.VolOffset4) != "")
                            {
                                m_VolOffset4 = getVolOffset(3);
                                pos1 = vt.VolOffset4.IndexOf(m_VolOffset4);
                            }
                        }
                        mV = m_VolOffset4;
                        break;
                    }
                case (int)SYSTEMINFOR.VolOffset5:
                    {
                        if (bHWAction)
                        {   
                            if (SystemInfor((int)SYSTEMINFOR.VolOffset5) != "")
                            {
                                m_VolOffset5 = getVolOffset(4);
                                pos1 = vt.VolOffset5.IndexOf(m_VolOffset5);
                            }
                        }
                        mV = m_VolOffset5;
                        break;
                    }
                case (int)SYSTEMINFOR.VolOffset6:
                    {
                        if (bHWAction)
                        {   
                            if (SystemInfor((int)SYSTEMINFOR.VolOffset6) != "")
                            {
                                m_VolOffset6 = getVolOffset(5);
                                pos1 = vt.VolOffset6.IndexOf(m_VolOffset6);
                            }
                        }
                        mV = m_VolOffset6;
                        break;
                    }
                case (int)SYSTEMINFOR.HWIMonitor1:
                     {
                         if (bHWAction)
                         {
                             if (SystemInfor((int)SYSTEMINFOR.HWIMonitor1) != "")
                             {
                                 m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8b);
                             }
                         }
                         mV = m_HWVol1 * 100;
                         break;
                     }
                case (int)SYSTEMINFOR.HWIMonitor2:
                     {
                         if (bHWAction)
                         {
                             int i = 0;
                             if (SystemInfor((int)SYSTEMINFOR.HWIMonitor2) != "")
                             {
                                 // Retries while the sensor returns zero or less, for up to seven
                                 // reads in total, then keeps whatever the last read gave. The
                                 // reading is doubled before it is stored.
                                 do
                                 {
                                     m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8d) * 2;
                                     if (i > 5)
                                     {
                                         break;
                                     }
                                     i++;
                                 } while (m_HWVol2 <= 0);
                             }
                         }
                         mV = m_HWVol2 * 100;
                         break;
                     }
                case (int)SYSTEMINFOR.HWIMonitor3:
                     {
                         if (bHWAction)
                         {
                             int i = 0;
                             if (SystemInfor((int)SYSTEMINFOR.HWIMonitor3) != "")
                             {
                                 do
                                 {
                                     m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                                     if (i > 5)
                                     {
                                         break;
                                     }
                                     i++;
                                 } while (m_HWVol3 <= 0);
                             }
                         }
                         mV = m_HWVol3 * 100;
                         break;
                     }
                case (int)SYSTEMINFOR.HWIMonitor4:
                     {
                         if (bHWAction)
                         {
                             int i = 0;
                             if (SystemInfor((int)SYSTEMINFOR.HWIMonitor4) != "")
                             {
                                 do
                                 {
                                     m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x85);
                                     if (i > 5)
                                     {
                                         break;
                                     }
                                     i++;
                                 } while (m_HWVol4 <= 0);
                             }
                         }
                         mV = m_HWVol4 * 100;
                         break;
                     }
                case (int)SYSTEMINFOR.HWIMonitor5:
                     {
                         if (bHWAction)
                         {
                             int i = 0;
                             if (SystemInfor((int)SYSTEMINFOR.HWIMonitor5) != "")
                             {
                                 do
                                 {
                                     m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                                     if (i > 5)
                                     {
                                         break;
                                     }
                                     i++;
                                 } while (m_HWVol5 <= 0);
                             }
                         }
                         mV = m_HWVol5 * 100;
                         break;
                     }
                case (int)SYSTEMINFOR.HWIMonitor6:
                     {
                         if (bHWAction)
                         {
                             int i = 0;
                             if (SystemInfor((int)SYSTEMINFOR.HWIMonitor6) != "")
                             {
                                 do
                                 {
                                     m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8E);
                                     if (i > 5)
                                     {
                                         break;
                                     }
                                     i++;
                                 } while (m_HWVol6 <= 0);
                             }
                         }
                         mV = m_HWVol6 * 100;
                         break;
                     }
                case (int)SYSTEMINFOR.HWIMonitor7:
                     {
                         if (bHWAction)
                         {
                             int i = 0;
                             if (SystemInfor((int)SYSTEMINFOR.HWIMonitor7) != "")
                             {
                                 do
                                 {
                                     m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                     if (i > 5)
                                     {
                                         break;
                                     }
                                     i++;
                                 } while (m_HWVol7 <= 0);
                             }
                         }
                         mV = m_HWVol7 * 100;
                         break;
                     }

            }
            // Every table and mailbox value is held in 100000 units per volt, so this division
            // returns volts. Example: 120000 becomes 1.2.
            return mV / 100000;
        }
        public override double getVolDefault(int Vol)
        {
            double Value = -1;

            switch (Vol)
            {
                case (int)SYSTEMINFOR.RingBox:
                    {
                        float tmpfloat = 0;
                        tmpfloat = getDefaultRingMutilper();
                        if ((int)tmpfloat == 0 || (int)tmpfloat == 80)
                        {
                            Value = 0;
                        }
                        else
                        {
                            // An Auto ring ratio (0 or 80) maps to position 0, which is the -1
                            // Auto entry of the ring table.
                            Value = vt.RingRatio.IndexOf((float)(int)tmpfloat);
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.CPURatio:
                    {
                        int Checksum = 0;
                        int Value2 = 0;
                        Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref Checksum, ref Value2);
                        Value = vt.Multiplier.IndexOf((float)Checksum);
                        break;
                    }
                case (int)SYSTEMINFOR.GPURatio:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.GPUFreq) != "")
                        {
                            int data = 0;
                            data = (int)Class_PELRAVELCommService.readMemory(0xFED15998);
                            Value = Convert.ToDouble(vt.GPURatio.IndexOf(data));
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.Vol1:
                    {
                        long iDefault = 180000;
                        // If the table starts with the Auto entry (-1), Auto is the default;
                        // otherwise it is the position of 180000. IndexOf returns -1 when the
                        // value is not in the table.
                        if (vt.Vol1[0] < 0)
                            iDefault = -1;
                        Value = vt.Vol1.IndexOf(iDefault);
                        break;
                    }
                case (int)SYSTEMINFOR.Vol2:
                    {
                        long iDefault = 120000;
                        if (vt.Vol2[0] < 0)
                            iDefault = -1;
                        Value = vt.Vol2.IndexOf(iDefault);
                        break;
                    }
                case (int)SYSTEMINFOR.Vol3:
                    {
                        long iDefault = 120000;
                        if (vt.Vol3[0] < 0)
                            iDefault = -1;
                        Value = vt.Vol3.IndexOf(iDefault);
                        break;
                    }
                case (int)SYSTEMINFOR.Vol4:
                    {
                        // For these rails the default is whichever position holds code 0.
                        Value = (double)vt.Vol4ToSMBVal.IndexOf(0);
                        break;
                    }
                case (int)SYSTEMINFOR.Vol5:
                    {
                        Value = (double)vt.Vol5ToSMBVal.IndexOf(0);
                        break;
                    }
                case (int)SYSTEMINFOR.Vol6:
                    {
                        Value = (double)vt.Vol6ToSMBVal.IndexOf(0);
                        break;
                    }
                case (int)SYSTEMINFOR.DDRRefVol:
                case (int)SYSTEMINFOR.DDRRefVol2:
                case (int)SYSTEMINFOR.DDRRefVol3:
                case (int)SYSTEMINFOR.DDRRefVol4:
                case (int)SYSTEMINFOR.DDRRefVol6:
                    {
                        Value = (double)vt.DDRRefToSMBVal.IndexOf(0);
                        break;
                    }
                case (int)SYSTEMINFOR.DDRRefVol5:
                    {
                        long iDefault = 100000;
                        if (vt.DDRRef5[0] < 0)
                            iDefault = -1;
                        Value = vt.DDRRef5.IndexOf(iDefault);
                        break;
                    }
                case (int)SYSTEMINFOR.VolOffset1:
                case (int)SYSTEMINFOR.VolOffset2:
                case (int)SYSTEMINFOR.VolOffset3:
                case (int)SYSTEMINFOR.VolOffset4:
                case (int)SYSTEMINFOR.VolOffset5:
                case (int)SYSTEMINFOR.VolOffset6:
                    {
                        Value = vt.VolOffset2.IndexOf(0);
                        break;
                    }
            }
            return Value;
        }
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bResult = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB:
                    {
                        // FSB is flagged outside 97..103. The other rails are flagged at or above
                        // their upper limit. pos must be a valid index into the matching table.
                        if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper ||
                            vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                            bResult = true;
                        break;
                    }
                case (int)SYSTEMINFOR.Vol1:
                    {
                        if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                            bResult = true;
                        break;
                    }
                case (int)SYSTEMINFOR.Vol2:
                    {
                        if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                            bResult = true;
                        break;
                    }
                case (int)SYSTEMINFOR.Vol3:
                    {
                        if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                            bResult = true;
                        break;
                    }
                case (int)SYSTEMINFOR.Vol4:
                    {
                        if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                            bResult = true;
                        break;
                    }
                case (int)SYSTEMINFOR.Vol5:
                    {
                        if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                            bResult = true;
                        break;
                    }
                case (int)SYSTEMINFOR.Vol6:
                    {
                        if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                            bResult = true;
                        break;
                    }
                case (int)SYSTEMINFOR.DDRRefVol:
                case (int)SYSTEMINFOR.DDRRefVol2:
                case (int)SYSTEMINFOR.DDRRefVol3:
                case (int)SYSTEMINFOR.DDRRefVol4:
                    {
                        if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                            bResult = true;
                        break;
                    }
                case (int)SYSTEMINFOR.DDRRefVol5:
                    {
                        if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                            bResult = true;
                        break;
                    }
                case (int)SYSTEMINFOR.DDRRefVol6:
                    {
                        bResult = false;
                        break;
                    }
                case (int)SYSTEMINFOR.VolOffset1:
                case (int)SYSTEMINFOR.VolOffset2:
                    {
                        if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                            bResult = true;
                        break;
                    }
                case (int)SYSTEMINFOR.VolOffset3:
                    {
                        if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                            bResult = true;
                        break;
                    }
                case (int)SYSTEMINFOR.VolOffset4:
                case (int)SYSTEMINFOR.VolOffset5:
                case (int)SYSTEMINFOR.VolOffset6:
                    {
                        if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                            bResult = true;
                        break;
                    }
            }
            return bResult;
        }

        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string sValue = "";
            int Value = 0;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB:
                    {
                        // If a threshold is missing from the FSB table, the whole table range is
                        // used.
                        minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) < 0 ?
                            0 : vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower);
                        maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) < 0 ?
                            vt.FSB.Count - 1 : vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper);
                        break;
                    }
                case (int)SYSTEMINFOR.Vol1:
                    {
                        // Takes the table entry nearest the threshold as the upper warning index,
                        // with 0 as the lower one. If the entry cannot be found, the upper index
                        // falls back to 0.
                        sValue = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, (int)p)).First().ToString();
                        Value = (int)Convert.ToDouble(sValue);
                        maxIndex = vt.Vol1.IndexOf(Value) < 0 ? 0 : vt.Vol1.IndexOf(Value);
                        minIndex = 0;
                        break;
                    }
                case (int)SYSTEMINFOR.Vol2:
                    {
                        sValue = vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, (int)p)).First().ToString();
                        Value = (int)Convert.ToDouble(sValue);
                        maxIndex = vt.Vol2.IndexOf(Value) < 0 ? 0 : vt.Vol2.IndexOf(Value);
                        minIndex = 0;
                        break;
                    }
                case (int)SYSTEMINFOR.Vol3:
                    {
                        sValue = vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, (int)p)).First().ToString();
                        Value = (int)Convert.ToDouble(sValue);
                        maxIndex = vt.Vol3.IndexOf(Value) < 0 ? 0 : vt.Vol3.IndexOf(Value);
                        minIndex = 0;
                        break;
                    }
                case (int)SYSTEMINFOR.Vol4:
                    {
                        sValue = vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, (int)p)).First().ToString();
                        Value = (int)Convert.ToDouble(sValue);
                        maxIndex = vt.Vol4.IndexOf(Value) < 0 ? 0 : vt.Vol4.IndexOf(Value);
                        minIndex = 0;
                        break;
                    }
                case (int)SYSTEMINFOR.Vol5:
                    {
                        sValue = vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, (int)p)).First().ToString();
                        Value = (int)Convert.ToDouble(sValue);
                        maxIndex = vt.Vol5.IndexOf(Value) < 0 ? 0 : vt.Vol5.IndexOf(Value);
                        minIndex = 0;
                        break;
                    }
                case (int)SYSTEMINFOR.Vol6:
                    {
                        sValue = vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, (int)p)).First().ToString();
                        Value = (int)Convert.ToDouble(sValue);
                        maxIndex = vt.Vol6.IndexOf(Value) < 0 ? 0 : vt.Vol6.IndexOf(Value);
                        minIndex = 0;
                        break;
                    }
                case (int)SYSTEMINFOR.DDRRefVol:
                case (int)SYSTEMINFOR.DDRRefVol2:
                case (int)SYSTEMINFOR.DDRRefVol3:
                case (int)SYSTEMINFOR.DDRRefVol4:
                    {
                        sValue = vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, (int)p)).First().ToString();
                        Value = (int)Convert.ToDouble(sValue);
                        maxIndex = vt.DDRRef.IndexOf(Value) < 0 ? 0 : vt.DDRRef.IndexOf(Value);
                        minIndex = 0;
                        break;
                    }
                case (int)SYSTEMINFOR.DDRRefVol5:
                    {
                        sValue = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, (int)p)).First().ToString();
                        Value = (int)Convert.ToDouble(sValue);
                        maxIndex = vt.DDRRef5.IndexOf(Value) < 0 ? 0 : vt.DDRRef5.IndexOf(Value);
                        minIndex = 0;
                        break;
                    }
                case (int)SYSTEMINFOR.VolOffset1:
                case (int)SYSTEMINFOR.VolOffset2:
                    {
                        sValue = vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset2_Upper, (int)p)).First().ToString();
                        Value = (int)Convert.ToDouble(sValue);
                        // For offsets, a missing entry falls back to the last index instead of 0.
                        maxIndex = vt.VolOffset1.IndexOf(Value) < 0 ? vt.VolOffset1.Count - 1 : vt.VolOffset1.IndexOf(Value);
                        minIndex = 0;
                        break;
                    }
                case (int)SYSTEMINFOR.VolOffset3:
                    {
                        sValue = vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, (int)p)).First().ToString();
                        Value = (int)Convert.ToDouble(sValue);
                        maxIndex = vt.VolOffset3.IndexOf(Value) < 0 ? vt.VolOffset3.Count - 1 : vt.VolOffset3.IndexOf(Value);
                        minIndex = 0;
                        break;
                    }
                case (int)SYSTEMINFOR.VolOffset4:
                case (int)SYSTEMINFOR.VolOffset5:
                case (int)SYSTEMINFOR.VolOffset6:
                    {
                        sValue = vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, (int)p)).First().ToString();
                        Value = (int)Convert.ToDouble(sValue);
                        maxIndex = vt.VolOffset4.IndexOf(Value) < 0 ? vt.VolOffset4.Count - 1 : vt.VolOffset4.IndexOf(Value);
                        minIndex = 0;
                        break;
                    }
            }
        }
        /// <summary>
        /// Returns the absolute distance |target - value| after both are cut to int. Callers sort a
        /// table by it to find the nearest entry. Because OrderBy is stable, a tie goes to the
        /// entry that comes first in the table.
        /// </summary>
        private int GetVoltageDiscount(long target, long value)
        {
            int diff = (int)target - (int)value;
            double square = Math.Pow((double)diff, 2.0);
            double distance = Math.Sqrt(square);
            return (int)distance;
        }
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8b) / (float)1000.0;
            return m_GPUSensorVolt;
        }
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    // Raw millivolts are divided by 1000 to get volts. Up to seven reads are tried
                    // while the result is not positive.
                    m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A) / (float)1000.0;
                    if (i > 5)
                    {
                        break;
                    }
                    i++;
                } while (m_CPUSensorVolt <= 0);
            }
            return m_CPUSensorVolt;
        }
        public override float get33SensorVolt(bool bHWAction = false)
        {
            
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    // The sensor sees half the rail, so the reading is doubled: 1650 mV reads as
                    // 3.3 V.
                    m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x83) / (float)1000.0 * 2;
                    if (i > 5)
                    {
                        break;
                    }
                    i++;
                } while (m_33SensorVolt <= 0);
            }
            return m_33SensorVolt;
        }
        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    // The divider factor is 5: 1000 mV reads as 5.0 V.
                    m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x81) / (float)1000 * 5;
                    if (i > 5)
                    {
                        break;
                    }
                    i++;
                } while (m_5SensorVolt <= 0);
            }
            return m_5SensorVolt;
        }
        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    // The divider factor is 11: 1091 mV reads as 12.0 V.
                    m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x84)/(float)1000 * 11;
                    if (i > 5)
                    {
                        break;
                    }
                    i++;
                } while (m_12SensorVolt <= 0);
            }
            return m_12SensorVolt;
        }

        /// <summary>
        /// Builds 1841 entries from 120000 to 304000 in steps of 100 (184000 / 1840), that is 1.200
        /// V to 3.040 V in 1 mV steps. The default of 180000 sits at index 600. This table has no
        /// Auto entry.
        /// </summary>
        private void buildVolTable1()
        {
            for (int i = 0; i <= 1840; i++)
            {
                vt.Vol1ToSMBVal.Add(i);
                vt.Vol1.Add(120000 + Math.Abs((i) * (304000 - 120000) / 1840));
            }
        }
        /// <summary>
        /// Index 0 is the Auto entry (-1) in both lists. It is followed by 1301 steps from 80000 to
        /// 210000, 100 apart, so entry n + 1 holds 80000 + 100n. The default of 120000 sits at
        /// index 401.
        /// </summary>
        private void buildVolTable2()
        {
            long iMaxCell = 1300;
            long iMax = 210000;
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);
            for (int i = 0; i <= iMaxCell; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(80000 + Math.Abs((i) * (iMax - 80000) / iMaxCell));
            }
        }
        private void buildVolTable3()
        {
            long iMaxCell = 1300;
            long iMax = 210000;
            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);
            for (int i = 0; i <= iMaxCell; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(80000 + Math.Abs(i * (iMax - 80000) / iMaxCell));
            }
        }
        /// <summary>
        /// Builds two code ranges for this rail. Codes 71 down to 65 map to 70000..100000 in 5000
        /// steps; for example, 68 gives 70000 + 3 * 30000 / 6 = 85000. Codes 0..63 map to
        /// 105000..168000 in 1000 steps. Vol4 and Vol4ToSMBVal must keep the same order, because a
        /// position is used to index both.
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 71; i >= 65; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(70000 + Math.Abs((i - 71) * (100000 - 70000) / (-6)));
            }

            for (int i = 0; i <= 63; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(105000 + Math.Abs((i) * (168000 - 105000) / (63)));
            }
        }
        /// <summary>
        /// Codes 78 down to 65 map to 80000..145000 in 5000 steps (65000 / 13). Codes 0..63 map to
        /// 150000..213000 in 1000 steps.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 78; i >= 65; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(80000 + Math.Abs((i - 78) * (145000 - 80000) / (-13)));
            }

            for (int i = 0; i <= 63; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(150000 + Math.Abs((i) * (213000 - 150000) / (63)));
            }
        }
        /// <summary>
        /// Codes 80 down to 65 map to 30000..142500 in 7500 steps (112500 / 15). Codes 0..63 map to
        /// 150000..244500 in 1500 steps.
        /// </summary>
        private void buildVolTable6()
        {
            for (int i = 80; i >= 65; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(30000 + Math.Abs((i - 80) * (142500 - 30000) / (-15)));
            }

            for (int i = 0; i <= 63; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(150000 + Math.Abs((i) * (244500 - 150000) / (63)));
            }
        }
        /// <summary>
        /// Builds 991 non-negative offsets from 0 to 495000 in 500 steps. Zero is at index 0, and
        /// getVolDefault returns that index for every offset.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * (500));
            }
        }
        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * (500));
            }
        }
        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * (500));
            }
        }
        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * (500));
            }
        }
        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * (500));
            }
        }
        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * (500));
            }
        }
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPURatio:
                    {
                        // Shared tables are filled only when empty, so a second board instance
                        // keeps the existing entries. The voltage tables are built only when the
                        // board lists that rail.
                        if (vt.GPURatio.Count == 0)
                            CPU.BuildGPURatioTable(ref vt.GPURatio);
                        break;
                    }
                case (int)SYSTEMINFOR.PLLOVERVOLT:
                    {
                        vt.PLLOverride.Add("Auto");
                        vt.PLLOverride.Add("Disabled");
                        vt.PLLOverride.Add("Enabled");

                        break;
                    }
                case (int)SYSTEMINFOR.RingBox:
                    {
                        if (vt.RingRatio.Count == 0)
                            CPU.BuildRingRatioTable(ref vt.RingRatio);
                        break;
                    }
                case (int)SYSTEMINFOR.CPURatio:
                    {
                        if (vt.Multiplier.Count == 0)
                            CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                        break;
                    }
                case (int)SYSTEMINFOR.FSB:
                    {
                        CPU.BuildFSBTable(ref vt.FSB);
                        break;
                    }
                case (int)SYSTEMINFOR.Vol1:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Vol1) != "")
                            buildVolTable1();
                        break;
                    }
                case (int)SYSTEMINFOR.Vol2:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Vol2) != "")
                            buildVolTable2();
                        break;
                    }
                case (int)SYSTEMINFOR.Vol3:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Vol3) != "")
                            buildVolTable3();
                        break;
                    }
                case (int)SYSTEMINFOR.Vol4:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Vol4) != "")
                            buildVolTable4();
                        break;
                    }
                case (int)SYSTEMINFOR.Vol5:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Vol5) != "")
                            buildVolTable5();
                        break;
                    }
                case (int)SYSTEMINFOR.Vol6:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Vol6) != "")
                            buildVolTable6();
                        break;
                    }
                case (int)SYSTEMINFOR.DDRRefVol:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DDRRefVol) != "")
                            buildRefVolTable();
                        break;
                    }
                case (int)SYSTEMINFOR.DDRRefVol5:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DDRRefVol5) != "")
                            buildRefVolTable5();
                        break;
                    }
                case (int)SYSTEMINFOR.VolOffset1:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VolOffset1) != "")
                        {
                            buildVolOffsetTable1();
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.VolOffset2:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VolOffset2) != "")
                        {
                            buildVolOffsetTable2();
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.VolOffset3:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VolOffset3) != "")
                        {
                            buildVolOffsetTable3();
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.VolOffset4:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VolOffset4) != "")
                        {
                            buildVolOffsetTable4();
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.VolOffset5:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VolOffset5) != "")
                        {
                            buildVolOffsetTable5();
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.VolOffset6:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VolOffset6) != "")
                        {
                            buildVolOffsetTable6();
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.Phase1:
                    {
                        csPhase1.Add("Auto");
                        csPhase1.Add("Disable");
                        break;
                    }
                case (int)SYSTEMINFOR.Phase2:
                    {
                            csPhase2To6.Add("Auto");
                            csPhase2To6.Add("Disable");
                            
                        break;
                    }
                case (int)SYSTEMINFOR.FAN1Limit:
                    {
                        string sValue;
                        // Builds fan thresholds from 100 to 5000 rpm in steps of 100.
                        for (int i = 1; i <= 50; i++)
                        {
                            sValue = i * 100 + " rpm";
                            csFanThreshold.Add(sValue);
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.CPUFanCtrl:
                case (int)SYSTEMINFOR.CPUOPTFanCtrl:
                    {
                        // fan setting: duty percentages
                        csFanCtl.Add("100");
                        csFanCtl.Add("75");
                        csFanCtl.Add("50");
                        csFanCtl.Add("25");
                        break;
                    }
            }

        }
        /// <summary>
        /// Codes 63 down to 0 map to 43500..75000 in 500 steps; code 63 is the lowest value and
        /// code 0 gives 75000. Codes 65..80 then run from 77500 to 115000 in 2500 steps. Code 0
        /// therefore sits at index 63, which is the default that getVolDefault returns.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 63; i >= 0; i--)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(43500 + Math.Abs((i - 63) * (75000 - 43500) / (-63)));
            }

            for (int i = 65; i <= 80; i++)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(77500 + Math.Abs((i - 65) * (115000 - 77500) / (15)));
            }
        }

        /// <summary>
        /// Uses the same layout as the Vol2 and Vol3 tables: Auto (-1) at index 0, then
        /// 80000..210000 in steps of 100. The default of 100000 sits at index 201.
        /// </summary>
        private void buildRefVolTable5()
        {
            long iMaxCell = 1300;
            long iMax = 210000;
            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);
            for (int i = 0; i <= iMaxCell; i++)
            {
                vt.DDRRef5ToSMBVal.Add(i);
                vt.DDRRef5.Add(80000 + Math.Abs(i * (iMax - 80000) / iMaxCell));
            }
        }

        public override int getIndexFromMBTable(int Type, byte result)
        {
            return 0;
        }
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            // Waits in 50 ms steps until a fan write finishes. The Super I/O registers are read
            // and written in several steps, and a read in the middle would see a half-written
            // state.
            while (bsetFanControl == true)
            {
                Thread.CurrentThread.Join(50);
            }
            int pos = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPUFanCtrl:
                    {
                        pos = Class_PELRAVELSuperIOService.hw_getnFanControl(3, ref CPUFanSpeed);
                        break;
                    }
                case (int)SYSTEMINFOR.CPUOPTFanCtrl:
                    {
                        pos = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                        break;
                    }
                case (int)SYSTEMINFOR.SYSFAN1Ctrl:
                    {
                        pos = Class_PELRAVELSuperIOService.hw_getnFanControl(19, ref CPUFanSpeed);
                        break;
                    }
                case (int)SYSTEMINFOR.SYSFAN2Ctrl:
                    {
                        pos = Class_PELRAVELSuperIOService.hw_getnFanControl(21, ref CPUFanSpeed);
                        break;
                    }
                case (int)SYSTEMINFOR.SYSFAN3Ctrl:
                    {
                        pos = Class_PELRAVELSuperIOService.hw_getnFanControl(17, ref CPUFanSpeed);
                        break;
                    }
                case (int)SYSTEMINFOR.SYSFAN4Ctrl:
                    {
                        pos = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                        break;
                    }
            }
            return pos;
        }
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int pos = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPUFanCtrl:
                    {
                        // The default fixed-duty positions sit at slots 45..49: 46 for CPU Fan 1,
                        // 45 for CPU Fan 2 and System Fan 4, then 48, 49 and 47 for System Fans
                        // 1..3.
                        pos = DefaultValue[46];
                        break;
                    }
                case (int)SYSTEMINFOR.CPUOPTFanCtrl:
                case (int)SYSTEMINFOR.SYSFAN4Ctrl:
                    {
                        pos = DefaultValue[45];
                        break;
                    }
                    
                case (int)SYSTEMINFOR.SYSFAN1Ctrl:
                    {
                        pos = DefaultValue[48];
                        break;
                    }
                case (int)SYSTEMINFOR.SYSFAN2Ctrl:
                    {
                        pos = DefaultValue[49];
                        break;
                    }
                case (int)SYSTEMINFOR.SYSFAN3Ctrl:
                    {
                        pos = DefaultValue[47];
                        break;
                    }
            }
            return pos;
        }
        public override void setFanControl(int Fan, int pos)
        {
            // Holds off fan reads and the fan getters for the whole register sequence. The flag is
            // not reset if a service call throws.
            bsetFanControl = true;
            int iFanPercent = 0;
  		    int iFanDuty = 0;      
            // Positions 0..3 give 100/75/50/25 % with duty bytes 0xFF/0xBF/0x7F/0x3F, which is
            // about percent * 255 / 100. Any other position falls back to 50 %.
            switch (pos)
            {
                case 0:
                    iFanPercent = 100;
                    iFanDuty = 0xFF;
                    break;
                case 1:
                    iFanPercent = 75;
                    iFanDuty = 0xBF;
                    break;
                case 2:
                    iFanPercent = 50;
                    iFanDuty = 0x7F;
                    break;
                case 3:
                    iFanPercent = 25;
                    iFanDuty = 0x3F;
                    break;
                default:
                    iFanPercent = 50;
                    iFanDuty = 0x7F;
                    break;
            }
            switch (Fan)
            {
                 case (int)SYSTEMINFOR.CPUFanCtrl:
                    {
                        // Sets the fan's mode register to 0x42, then writes 0x35..0x37 with the
                        // fixed duty in 0x37. A flat curve with both speed points equal to the
                        // chosen percent follows. The last argument selects the temperature
                        // source: 121 for the CPU fans and 119 for the system fans.
                        Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x2, 0x42);
						Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x35, 0x00);
						Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x36, 0x01);
						Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x37, iFanDuty);
						Class_PELRAVELSuperIOService.hw_setFanTempControl(2, iFanPercent, iFanPercent, 0x20, 0x20, 0x20, 121);
                        break;
                    }
                case (int)SYSTEMINFOR.CPUOPTFanCtrl:
                    {
                        Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x2, 0x42);
						Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0x00);
						Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 0x01);
						Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x37, iFanDuty);
                        Class_PELRAVELSuperIOService.hw_setFanTempControl(1, iFanPercent, iFanPercent, 0x20, 0x20, 0x20,121);
                        break;
                    }
                case (int)SYSTEMINFOR.SYSFAN1Ctrl:
                    {
                        Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x2, 0x42);
						Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x35, 0x00);
						Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x36, 0x01);
						Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x37, iFanDuty);
						Class_PELRAVELSuperIOService.hw_setFanTempControl(8, iFanPercent, iFanPercent, 0x20, 0x20, 0x20, 119);
                        break;
                    }
                case (int)SYSTEMINFOR.SYSFAN2Ctrl:
                    {
                        Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x2, 0x42);
						Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x35, 0x00);
						Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x36, 0x01);
						Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x37, iFanDuty);
						Class_PELRAVELSuperIOService.hw_setFanTempControl(9, iFanPercent, iFanPercent, 0x20, 0x20, 0x20, 119);
                        break;
                    }
                case (int)SYSTEMINFOR.SYSFAN3Ctrl:
                    {
                        Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x2, 0x42);
						Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 0x00);
						Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 0x01);
						Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x37, iFanDuty);
						Class_PELRAVELSuperIOService.hw_setFanTempControl(3, iFanPercent, iFanPercent, 0x20, 0x20, 0x20, 119);
                        break;
                    }
                case (int)SYSTEMINFOR.SYSFAN4Ctrl:
                    {
                        // This fan uses mode value 0x40 instead of 0x42 on the same channel 1 as
                        // CPU Fan 2.
                        Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x2, 0x40);
						Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0x00);
						Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 0x01);
						Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x37, iFanDuty);
						Class_PELRAVELSuperIOService.hw_setFanTempControl(1, iFanPercent, iFanPercent, 0x20, 0x20, 0x20, 119);
                        break;
                    }
            }
            bsetFanControl = false;
        }
        public override string FanControlPosToValue(int pos)
        {
            string Value = "";
            // pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as
            // setFanControl and csFanCtl.
            int value = 100 - pos * 25;
            Value = String.Format("{0}", value);
            Value += " %";

            return Value;
        }
        public override void getFanTempControl2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed, ref int LowTemp, ref int sLowTemp, ref int sHighTemp, ref int HighTemp, bool HW2 = false)
        {
            while (bsetFanControl == true)
            {
                Thread.CurrentThread.Join(50);
            }
            byte data = 0;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPUFanCtrl:
                    {
                        // Channels per fan are 2 for CPU Fan 1, 1 for CPU Fan 2, 8, 9 and 3 for
                        // System Fans 1..3. Registers 0x27..0x2A hold the four duty points and
                        // 0x21..0x24 the four temperature points.
                        data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x27);
                        // Converts a duty byte to a rounded percent. Example: 0x7F = 127 gives 127
                        // / 255 * 1000 = 498.0, then (498.0 + 5) / 10 = 50.
                        MinSpeed = (int)((data / (float)255 * 1000 + 5) / 10);
                        data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x28);
                        sMinSpeed = (int)((data / (float)255 * 1000 + 5) / 10);
                        data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x29);
                        sMaxSpeed = (int)((data / (float)255 * 1000 + 5) / 10);
                        data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x2A);
                        MaxSpeed = (int)((data / (float)255 * 1000 + 5) / 10);
                        LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x21);
                        sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x22);
                        sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x23);
                        HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x24);
                        break;
                    }
                case (int)SYSTEMINFOR.CPUOPTFanCtrl:
                    {
                        data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x27);
                        MinSpeed = (int)((data / (float)255 * 1000 + 5) / 10);
                        data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x28);
                        sMinSpeed = (int)((data / (float)255 * 1000 + 5) / 10);
                        data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x29);
                        sMaxSpeed = (int)((data / (float)255 * 1000 + 5) / 10);
                        data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x2A);
                        MaxSpeed = (int)((data / (float)255 * 1000 + 5) / 10);
                        LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x21);
                        sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x22);
                        sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x23);
                        HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                        break;
                    }
                    
                case (int)SYSTEMINFOR.SYSFAN1Ctrl:
                    {
                        data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x27);
                        MinSpeed = (int)((data / (float)255 * 1000 + 5) / 10);
                        data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x28);
                        sMinSpeed = (int)((data / (float)255 * 1000 + 5) / 10);
                        data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x29);
                        sMaxSpeed = (int)((data / (float)255 * 1000 + 5) / 10);
                        data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x2A);
                        MaxSpeed = (int)((data / (float)255 * 1000 + 5) / 10);
                        LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x21);
                        sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x22);
                        sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x23);
                        HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x24);
                        break;
                    }
                case (int)SYSTEMINFOR.SYSFAN2Ctrl:
                    {
                        data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x27);
                        MinSpeed = (int)((data / (float)255 * 1000 + 5) / 10);
                        data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x28);
                        sMinSpeed = (int)((data / (float)255 * 1000 + 5) / 10);
                        data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x29);
                        sMaxSpeed = (int)((data / (float)255 * 1000 + 5) / 10);
                        data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x2A);
                        MaxSpeed = (int)((data / (float)255 * 1000 + 5) / 10);
                        LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x21);
                        sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x22);
                        sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x23);
                        HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x24);
                        break;
                    }
                case (int)SYSTEMINFOR.SYSFAN3Ctrl:
                    {
                        data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x27);
                        MinSpeed = (int)((data / (float)255 * 1000 + 5) / 10);
                        data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x28);
                        sMinSpeed = (int)((data / (float)255 * 1000 + 5) / 10);
                        data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x29);
                        sMaxSpeed = (int)((data / (float)255 * 1000 + 5) / 10);
                        data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x2A);
                        MaxSpeed = (int)((data / (float)255 * 1000 + 5) / 10);
                        LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x21);
                        sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x22);
                        sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x23);
                        HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x24);
                        break;
                    }
            }
          
        }
        public override void getAutoFan2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed)
        {
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPUFanCtrl:
                    {
                        Class_PELRAVELSuperIOService.hw_getnAutoFan(2, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                        break;
                    }
                case (int)SYSTEMINFOR.CPUOPTFanCtrl:
                    {
                        Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                        break;
                    }
                case (int)SYSTEMINFOR.SYSFAN1Ctrl:
                    {
                        Class_PELRAVELSuperIOService.hw_getnAutoFan(8, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                        break;
                    }
                case (int)SYSTEMINFOR.SYSFAN2Ctrl:
                    {
                        Class_PELRAVELSuperIOService.hw_getnAutoFan(9, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                        break;
                    }
                case (int)SYSTEMINFOR.SYSFAN3Ctrl:
                    {
                        Class_PELRAVELSuperIOService.hw_getnAutoFan(3, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                        break;
                    }
            }
        }
        public override void getDefaultFanTempControl2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed, ref int LowTemp, ref int sLowTemp, ref int sHighTemp, ref int HighTemp, bool HW2 = false)
        {
            byte data = 0;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPUFanCtrl:
                    {
						// DefaultValue is laid out per fan: CPU Fan 1 at 10..17, CPU Fan 2 at
						// 1..8, System Fan 1 at 28..35, System Fan 2 at 37..44 and System Fan 3 at
						// 19..26. In each block the order is four duty bytes, then four
						// temperatures.
						data = (byte)DefaultValue[10];
						MinSpeed = (int)((data / (float)255 * 1000 + 5) / 10);
						data = (byte)DefaultValue[11];
						sMinSpeed = (int)((data / (float)255 * 1000 + 5) / 10);
						data = (byte)DefaultValue[12];
						sMaxSpeed = (int)((data / (float)255 * 1000 + 5) / 10);
						data = (byte)DefaultValue[13];
						MaxSpeed = (int)((data / (float)255 * 1000 + 5) / 10);
						LowTemp = (byte)DefaultValue[14];
						sLowTemp = (byte)DefaultValue[15];
						sHighTemp = (byte)DefaultValue[16];
						HighTemp = (byte)DefaultValue[17];
                        break;
                    }
                case (int)SYSTEMINFOR.CPUOPTFanCtrl:
                    {
						data = (byte)DefaultValue[1];
						MinSpeed = (int)((data / (float)255 * 1000 + 5) / 10);
						data = (byte)DefaultValue[2];
						sMinSpeed = (int)((data / (float)255 * 1000 + 5) / 10);
						data = (byte)DefaultValue[3];
						sMaxSpeed = (int)((data / (float)255 * 1000 + 5) / 10);
						data = (byte)DefaultValue[4];
						MaxSpeed = (int)((data / (float)255 * 1000 + 5) / 10);
						LowTemp = (byte)DefaultValue[5];
						sLowTemp = (byte)DefaultValue[6];
						sHighTemp = (byte)DefaultValue[7];
						HighTemp = (byte)DefaultValue[8];
                        break;
                    }
                    
                  case (int)SYSTEMINFOR.SYSFAN1Ctrl:
                    {
						data = (byte)DefaultValue[28];
						MinSpeed = (int)((data / (float)255 * 1000 + 5) / 10);
						data = (byte)DefaultValue[29];
						sMinSpeed = (int)((data / (float)255 * 1000 + 5) / 10);
						data = (byte)DefaultValue[30];
						sMaxSpeed = (int)((data / (float)255 * 1000 + 5) / 10);
						data = (byte)DefaultValue[31];
						MaxSpeed = (int)((data / (float)255 * 1000 + 5) / 10);
						LowTemp = (byte)DefaultValue[32];
						sLowTemp = (byte)DefaultValue[33];
						sHighTemp = (byte)DefaultValue[34];
						HighTemp = (byte)DefaultValue[35];

                        break;
                    }
                case (int)SYSTEMINFOR.SYSFAN2Ctrl:
                    {
						data = (byte)DefaultValue[37];
						MinSpeed = (int)((data / (float)255 * 1000 + 5) / 10);
						data = (byte)DefaultValue[38];
						sMinSpeed = (int)((data / (float)255 * 1000 + 5) / 10);
						data = (byte)DefaultValue[39];
						sMaxSpeed = (int)((data / (float)255 * 1000 + 5) / 10);
						data = (byte)DefaultValue[40];
						MaxSpeed = (int)((data / (float)255 * 1000 + 5) / 10);
						LowTemp = (byte)DefaultValue[41];
						sLowTemp = (byte)DefaultValue[42];
						sHighTemp = (byte)DefaultValue[43];
						HighTemp = (byte)DefaultValue[44];
                        break;
                    
                    }
                case (int)SYSTEMINFOR.SYSFAN3Ctrl:
                    {
						data = (byte)DefaultValue[19];
						MinSpeed = (int)((data / (float)255 * 1000 + 5) / 10);
						data = (byte)DefaultValue[20];
						sMinSpeed = (int)((data / (float)255 * 1000 + 5) / 10);
						data = (byte)DefaultValue[21];
						sMaxSpeed = (int)((data / (float)255 * 1000 + 5) / 10);
						data = (byte)DefaultValue[22];
						MaxSpeed = (int)((data / (float)255 * 1000 + 5) / 10);
						LowTemp = (byte)DefaultValue[23];
						sLowTemp = (byte)DefaultValue[24];
						sHighTemp = (byte)DefaultValue[25];
						HighTemp = (byte)DefaultValue[26];
                        break;
                    }
            }

        }
        public override void setFanTempControl2(int FanControl, int MinSpeed, int sMinSpeed, int sMaxSpeed, int MaxSpeed, int LowTemp, int sLowTemp, int sHighTemp, int HighTemp, bool HW2 = false)
        {
            bsetFanControl = true;
            int iFan = -1;
            // CPU fans follow temperature source 121 and system fans follow 119. An unknown fan
            // leaves iFan at -1, so nothing is written.
            int iTempSource = 121;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPUFanCtrl:
                    {
                        iFan = 2;
                        break;
                    }
                case (int)SYSTEMINFOR.CPUOPTFanCtrl:
                    {
                        iFan = 1;
                        break;
                    }
                case (int)SYSTEMINFOR.SYSFAN1Ctrl:
                    {
                        iFan = 8;
                        iTempSource = 119;
                        break;
                    }
                case (int)SYSTEMINFOR.SYSFAN2Ctrl:
                    {
                        iFan = 9;
                        iTempSource = 119;
                        break;
                    }
                case (int)SYSTEMINFOR.SYSFAN3Ctrl:
                    {
                        iFan = 3;
                        iTempSource = 119;
                        break;
                    }
            }
            if (iFan >= 0)
            {
                // The order matters. The mode is set to 0x42 first, then the curve is loaded, then
                // 0x35 is written. After a 150 ms pause, 0x36 is cleared. The pause gives the chip
                // time between the two writes.
                Class_PELRAVELSuperIOService.hw_setnFanMode(iFan, 0x2, 0x42);
                Class_PELRAVELSuperIOService.hw_setFanTempControl(iFan, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, iTempSource);
                Class_PELRAVELSuperIOService.hw_setnFanMode(iFan, 0x35, 0x65);
                Thread.CurrentThread.Join(150);
                Class_PELRAVELSuperIOService.hw_setnFanMode(iFan, 0x36, 0x00);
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
        public override bool GetFanMode(int Fan)
        {
            int data;
            int data1;
            int data2;
            int data3;
            int data4;
            int data5;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPUFanCtrl:
                    {
                        data1 = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x27);
                        data2 = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x28);
                        data3 = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x29);
                        data4 = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x2A);
                        // Four equal duty points mean a flat curve, which is reported as not in
                        // temperature-curve mode.
                        if (data1 == data2 && data2 == data3 && data3 == data4)
                            return false;
                        break;
                    }
                    
                case (int)SYSTEMINFOR.CPUOPTFanCtrl:
                    {
                        data1 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x27);
                        data2 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x28);
                        data3 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x29);
                        data4 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x2A);
                        if (data1 == data2 && data2 == data3 && data3 == data4)
                            return false;
                        break;
                    }
                    
                case (int)SYSTEMINFOR.SYSFAN1Ctrl:
                    {
                        data1 = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x27);
                        data2 = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x28);
                        data3 = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x29);
                        data4 = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x2A);
                        if (data1 == data2 && data2 == data3 && data3 == data4)
                            return false;
                        break;
                    }
                case (int)SYSTEMINFOR.SYSFAN2Ctrl:
                    {
                        data1 = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x27);
                        data2 = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x28);
                        data3 = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x29);
                        data4 = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x2A);
                        if (data1 == data2 && data2 == data3 && data3 == data4)
                            return false;
                        break;
                    }
                case (int)SYSTEMINFOR.SYSFAN3Ctrl:
                    {
                        data1 = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x27);
                        data2 = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x28);
                        data3 = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x29);
                        data4 = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x2A);
                        if (data1 == data2 && data2 == data3 && data3 == data4)
                            return false;
                        break;
                    }
                case (int)SYSTEMINFOR.SYSFAN4Ctrl:
                    {
                        data = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x02);
                        data5 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);

                        // Here the mode register's upper nibble being zero, or a top temperature
                        // under 40, counts as no curve.
                        if ((data & 0xF0) == 0 || data5 < 40)
                            return false;
                        break;
                    }
            }
            return true;
        }
        public override bool GetDefaultFanMode(int Fan)
        {
            int data;
            int data1;
            int data2;
            int data3;
            int data4;
            int data5;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPUFanCtrl:
                    {
                        data1 = DefaultValue[10];
                        data2 = DefaultValue[11];
                        data3 = DefaultValue[12];
                        data4 = DefaultValue[13];
                        if (data1 == data2 && data2 == data3 && data3 == data4)
                            return false;
                        break;
                    }
                case (int)SYSTEMINFOR.CPUOPTFanCtrl:
                    {
						data1 = DefaultValue[1];
						data2 = DefaultValue[2];
						data3 = DefaultValue[3];
						data4 = DefaultValue[4];
						if (data1 == data2 && data2 == data3 && data3 == data4)
							return false;
						break;
                    }
                case (int)SYSTEMINFOR.SYSFAN1Ctrl:
					data1 = DefaultValue[28];
					data2 = DefaultValue[29];
					data3 = DefaultValue[30];
					data4 = DefaultValue[31];
					if (data1 == data2 && data2 == data3 && data3 == data4)
						return false;
					break;
                    
                case (int)SYSTEMINFOR.SYSFAN2Ctrl:
                     {
						data1 = DefaultValue[37];
						data2 = DefaultValue[38];
						data3 = DefaultValue[39];
						data4 = DefaultValue[40];
						if (data1 == data2 && data2 == data3 && data3 == data4)
							return false;
						break;
                    
                    }
                case (int)SYSTEMINFOR.SYSFAN3Ctrl:
                    {
						data1 = DefaultValue[19];
						data2 = DefaultValue[20];
						data3 = DefaultValue[21];
						data4 = DefaultValue[22];
						if (data1 == data2 && data2 == data3 && data3 == data4)
							return false;
						break;
                    }
                case (int)SYSTEMINFOR.SYSFAN4Ctrl:
                    {
                        data = DefaultValue[0];
                        data5 = DefaultValue[8];

                        // Uses the same test as the live reading, with the mode byte and top
                        // temperature taken from default slots 0 and 8.
                        if ((data & 0xF0) == 0 || data5 < 40)
                            return false;
                        break;
                    }

            }
            return true;
        }

        #region HardCode 
        public override double getPowerCardValue(int pw)
        {
            return 0;
        }
        public override string getPowerCardVoltValue(int pw)
        {
            string sValue = "";
            double value = getPowerCardValue(pw);
            sValue = (value * 8).ToString("#0.0000");
            return sValue;
        }
        public override string getPowerCardAmpValue()
        {
            double V1A = 0, V2A = 0, V3A = 0, Value = 0;
            V1A = getPowerCardValue((int)POWERCARD.V1);
            V2A = getPowerCardValue((int)POWERCARD.V2);
            V3A = getPowerCardValue((int)POWERCARD.V3);

            // Each card reading is scaled by 8 before the fixed calibration. The current for 12 V
            // is (V * 8 - 80.832) / 88.9467 + 1; with a reading of 10.104 this gives 1.0 A. The
            // amps are multiplied by 3.3, 5 and 12 V to get watts.
            V1A = (V1A * 8 / 54.214) + 1;
            V2A = (V2A * 8 / 52.56959);
            V3A = ((V3A * 8 - 80.832) / 88.9467) + 1;

            Value = V1A + V2A + V3A;
            string sValue = String.Format("{0:00.00} A", Value);
            return sValue;
        }
        public override string getPowerCardWattValue()
        {
            double V1W = 0, V2W = 0, V3W = 0, Value = 0;
            V1W = getPowerCardValue((int)POWERCARD.V1);
            V2W = getPowerCardValue((int)POWERCARD.V2);
            V3W = getPowerCardValue((int)POWERCARD.V3);

            V1W = (V1W * 8 / 54.214 + 1) * 3.3;
            V2W = (V2W * 8 / 52.56959) * 5;
            V3W = ((V3W * 8 - 80.832) / 88.9467 + 1) * 12;

            Value = V1W + V2W + V3W;
            string sValue = String.Format("{0:00.00} W", Value);
            return sValue;
        }
        public override string getPowerCardWattValue(int pw)
        {
            double iWatt = 0;

            iWatt = getPowerCardValue(pw);
            // A non-positive reading is shown as 0 W instead of being run through the calibration.
            if (iWatt > 0)
            {
                switch (pw)
                {
                    case (int)POWERCARD.V1:
                        iWatt = (iWatt * 8 / 54.214 + 1) * 3.3;
                        break;
                    case (int)POWERCARD.V2:
                        iWatt = (iWatt * 8 / 52.56959) * 5;
                        break;
                    case (int)POWERCARD.V3:
                        iWatt = ((iWatt * 8 - 80.832) / 88.9467 + 1) * 12;
                        break;
                }
            }
            else
            {
                iWatt = 0;
            }
            string sValue = String.Format("{0:00.00} W", iWatt);
            return sValue;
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
                case 0:
                    {
                        // Mode 0 sets CPU phase from the value SystemInfor(Phase2_LED, 8) returns
                        // and the other phases to 1. Modes 1 and 2 set every phase to 0. Each mode
                        // then writes the VTT position back, and mode 2 writes one step lower. The
                        // VTT write needs vtt of at least 1 so the step does not go below index 0.
                        if (SystemInfor((int)SYSTEMINFOR.Phase1) != "")
                            setPhase((int)SYSTEMINFOR.Phase1, (int)Convert.ToDouble(SystemInfor((int)SYSTEMINFOR.Phase2_LED, 8)));
                        if (SystemInfor((int)SYSTEMINFOR.Phase2) != "")
                            setPhase((int)SYSTEMINFOR.Phase2, 1);
                        if (SystemInfor((int)SYSTEMINFOR.Phase3) != "")
                            setPhase((int)SYSTEMINFOR.Phase3, 1);
                        if (SystemInfor((int)SYSTEMINFOR.Phase4) != "")
                            setPhase((int)SYSTEMINFOR.Phase4, 1);
                        if (SystemInfor((int)SYSTEMINFOR.Phase5) != "")
                            setPhase((int)SYSTEMINFOR.Phase5, 1);
                        if (SystemInfor((int)SYSTEMINFOR.Phase6) != "")
                            setPhase((int)SYSTEMINFOR.Phase6, 1);
                        if (vttVol >= 0 && vtt >= 0)
                            setVol(vttVol, vtt);
                        break;
                    }
                case 1:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Phase1) != "")
                            setPhase((int)SYSTEMINFOR.Phase1, 0);
                        if (SystemInfor((int)SYSTEMINFOR.Phase2) != "")
                            setPhase((int)SYSTEMINFOR.Phase2, 0);
                        if (SystemInfor((int)SYSTEMINFOR.Phase3) != "")
                            setPhase((int)SYSTEMINFOR.Phase3, 0);
                        if (SystemInfor((int)SYSTEMINFOR.Phase4) != "")
                            setPhase((int)SYSTEMINFOR.Phase4, 0);
                        if (SystemInfor((int)SYSTEMINFOR.Phase5) != "")
                            setPhase((int)SYSTEMINFOR.Phase5, 0);
                        if (SystemInfor((int)SYSTEMINFOR.Phase6) != "")
                            setPhase((int)SYSTEMINFOR.Phase6, 0);
                        if (vttVol >= 0 && vtt >= 0)
                            setVol(vttVol, vtt);
                        break;
                    }
                case 2:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Phase1) != "")
                            setPhase((int)SYSTEMINFOR.Phase1, 0);
                        if (SystemInfor((int)SYSTEMINFOR.Phase2) != "")
                            setPhase((int)SYSTEMINFOR.Phase2, 0);
                        if (SystemInfor((int)SYSTEMINFOR.Phase3) != "")
                            setPhase((int)SYSTEMINFOR.Phase3, 0);
                        if (SystemInfor((int)SYSTEMINFOR.Phase4) != "")
                            setPhase((int)SYSTEMINFOR.Phase4, 0);
                        if (SystemInfor((int)SYSTEMINFOR.Phase5) != "")
                            setPhase((int)SYSTEMINFOR.Phase5, 0);
                        if (SystemInfor((int)SYSTEMINFOR.Phase6) != "")
                            setPhase((int)SYSTEMINFOR.Phase6, 0);
                        if (vttVol >= 0 && vtt >= 1)
                            setVol(vttVol, vtt-1);
                        break;
                    }
            }
        }
        public override double getPowerSaving(bool bHWAction = false)
        {
            int value = (int)getIout(bHWAction);
            if (value > 100)
                value = 90;

            double eff = getEfficiency(bHWAction);
            Random ra = new Random();
            int iran = ra.Next(1, 10);
            if (eff < 0)
                eff = 2 / iran;
            return eff;
        }
        public override string getPowerSavingValue()
        {
            string sValue = "";
            sValue = String.Format("{0:00.0} %", getPowerSaving());
            return sValue;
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
            bool retData = false;
            if (bHWAction)
            {
                // The OC Genie state is fixed at 0, so a hardware check always returns true.
                m_OCGenie = 0;
                retData = (m_OCGenie == 1) ? false : true;
            }
            return retData;
        }

        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool bResult = false;
            switch(LED)
            {
                case (int)SYSTEMINFOR.Phase1_LED:
                    {
                        
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.Phase1_LED) != "")
                            {
                                m_Led1 = true;
                            }
                        }
                        bResult = !m_Led1;
                        break;
                    }
                case (int)SYSTEMINFOR.Phase2_LED:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.Phase2_LED) != "")
                            {
                                // The GPIO must be enabled before its output level is read. The
                                // LED state is reported inverted, because the pin is active low,
                                // as setPhaseLED also shows (ON writes 0).
                                Class_PELRAVELSuperIOService.hw_enableGPIO(5, 1);
                                m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(5, 1));
                            }
                        }
                        bResult = !m_Led2;
                        break;
                    }
                case (int)SYSTEMINFOR.Phase3_LED:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.Phase3_LED) != "")
                            {
                                m_Led3 = true;
                            }
                        }
                        bResult = !m_Led3;
                        break;
                    }
                case (int)SYSTEMINFOR.Phase4_LED:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.Phase4_LED) != "")
                            {
                                m_Led4 = true;
                            }
                        }
                        bResult = !m_Led4;
                        break;
                    }
                case (int)SYSTEMINFOR.Phase5_LED:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.Phase5_LED) != "")
                            {
                                m_Led5 = true;
                            }
                        }
                        bResult = !m_Led5;
                        break;
                    }
                case (int)SYSTEMINFOR.Phase6_LED:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.Phase6_LED) != "")
                            {
                                m_Led6 = true;
                            }
                        }
                        bResult = !m_Led6;
                        break;
                    }
                case (int)SYSTEMINFOR.DrMOS_LED:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.DrMOS_LED) != "")
                            {
                                m_Led7 = true;
                            }
                        }
                        bResult = !m_Led7;
                        break;
                    }
            }
            return bResult;
        }

        public override void setPhaseLED(int LED, bool ON)
        {
            switch (LED)
            {
                case (int)SYSTEMINFOR.Phase2_LED:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Phase2_LED) != "")
                            Class_PELRAVELSuperIOService.hw_setOutputGPIO(5, 1, ON ? 0 : 1);
                        break;
                    }
            }
        }

        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double Value = 0;
            if (MOSTemp < 128)
            {
                // Converts a raw byte to °C with two quadratic fits split at 128. Example: 64
                // gives -0.0013 * 4096 + 0.8832 * 64 + 60.623 = 111.8, which is returned as 111.
                Value = -0.0013 * (MOSTemp * MOSTemp) + 0.8832 * MOSTemp + 60.623;
            }
            else
            {
                Value = -0.0029 * (MOSTemp * MOSTemp) - 0.1207 * MOSTemp + 111.63;
            }
            return (int) Value;
        }
        public override double getIin(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_Iin = 0;
            }
            return Math.Max(m_Vin, 0);
        }
        public override double getIout(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_Iout = 0;
            }
            return Math.Max(m_Iout, 0);
        }
        public override double getVin(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_Vin = 0;
            }
            return Math.Max(m_Vin, 0);
        }
        public override double getVout(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_Vout = 0;
            }
            return Math.Max(m_Vout, 0);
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
            double Value = 0;
            double dPin = getPin(bHWAction);
            double dPout = getPout(bHWAction);

            // A non-positive input or output power gives 0. A ratio above 100 % is reported as 90.
            if (dPin <= 0 || dPout <= 0)
                return 0;
            Value = dPout / dPin * 100;

            if (Value > 100)
                Value = 90;

            return Math.Max(Value, 0);
        }
        public override string getPoutValue()
        {
            string sValue = "";
            sValue = String.Format("{0:00.000} W", getPout());
            return sValue;
        }
        public override string getEfficiencyValue()
        {
            string sValue = "";
            sValue = String.Format("{0:00.0} %", getEfficiency());
            return sValue;
        }

        public override bool checkCPUAutoPhase()
        {
            return uP1618.checkCPUAutoPhase(0x8A, apsconfig);
        }
        #endregion
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int m_CPUPhase = 0;
            int iPhaseNum = Phase;
            switch (iPhaseNum)
            {
                case (int)SYSTEMINFOR.Phase1:
                    {
                        if(bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.Phase1) != "")
                                m_Phase1 = getPhase1();
                        }
                        m_CPUPhase = m_Phase1;
                        // Only the low nibble is shown, so the auto flag in bit 4 does not change
                        // the phase count.
                        sPhase = Convert.ToString((m_CPUPhase & 0xF)) + " phase";
                        break;
                    }
                case (int)SYSTEMINFOR.Phase2:
                    {   
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.Phase2) != "")
                                m_Phase2 = getPhase2();
                        }
                        m_CPUPhase = m_Phase2;
                        // The value shifted right by 4 indexes a two-entry list ("Auto",
                        // "Disable"). The stored value must stay below 0x20.
                        sPhase = csPhase2To6[m_CPUPhase >> 4];
                        break;
                    }
                case (int)SYSTEMINFOR.Phase3:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.Phase3) != "")
                                m_Phase3 = getPhase3();
                        }

                        m_CPUPhase = m_Phase3;
                        sPhase = csPhase2To6[m_CPUPhase >> 4];
                        break;
                    }
                case (int)SYSTEMINFOR.Phase4:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.Phase4) != "")
                                m_Phase4 = getPhase4();
                        }

                        m_CPUPhase = m_Phase4;
                        sPhase = csPhase2To6[m_CPUPhase >> 4];
                        break;
                    }
                case (int)SYSTEMINFOR.Phase5:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.Phase5) != "")
                                m_Phase5 = getPhase5();
                        }

                        m_CPUPhase = m_Phase5;
                        sPhase = csPhase2To6[m_CPUPhase >> 4];
                        break;
                    }
                case (int)SYSTEMINFOR.Phase6:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.Phase6) != "")
                                m_Phase6 = getPhase6();
                        }
                        m_CPUPhase = m_Phase6;
                        sPhase = csPhase2To6[m_CPUPhase >> 4];
                        break;
                    }
                case (int)SYSTEMINFOR.SVID:
                    {
                        if (bHWAction)
                        {

                            if (SystemInfor((int)SYSTEMINFOR.Phase1) == "CPU Phase Mode" ||
                                SystemInfor((int)SYSTEMINFOR.Phase1) == "CPU Phase")
                            {
                                iPhaseNum = m_CPUPhase;
                                switch (iPhaseNum)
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
                        m_CPUPhase = m_svid;
                        break;

                    }
            }
            return m_CPUPhase;
        }

        private int getPhase1()
        {
            // Bit 4 is set when auto phase is off. The low nibble is 2 plus three GPIO bits, which
            // gives 2..5 phases. Example: GPIO bits 1,0,1 with auto on give 4.
            int result = (checkCPUAutoPhase() ? 0 : 1 ) << 4;
            int iphase = 2;
            int bresult = (int)Class_PELRAVELSuperIOService.hw_getGPIO(7, 5);
            int iresult = (int)Class_PELRAVELSuperIOService.hw_getGPIO(7, 6);
            int oresult = (int)Class_PELRAVELSuperIOService.hw_getGPIO(7, 7);

            iphase += bresult + iresult + oresult;
            return result + iphase;
        }

        private int getPhase2()
        {
            // Bit 0 of I/O port 0x50C set reads as 0, clear reads as 1.
            byte data = (byte)Class_PELRAVELCommService.readIOPort(0x50C);
            data &= 0x1;
            return (data == 0x1) ? 0 : 1;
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
                case (int)SYSTEMINFOR.Phase1:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Phase1) != "")
                            setPhase1(PhaseNum);
                        break;
                    }
                case (int)SYSTEMINFOR.Phase2:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Phase2) != "")
                            setPhase2(PhaseNum);
                        break;
                    }
                case (int)SYSTEMINFOR.Phase3:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Phase3) != "")
                            setPhase3(PhaseNum);
                        break;
                    }
                case (int)SYSTEMINFOR.Phase4:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Phase4) != "")
                            setPhase4(PhaseNum);
                        break;
                    }
                case (int)SYSTEMINFOR.Phase5:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Phase5) != "")
                            setPhase5(PhaseNum);
                        break;
                    }
                case (int)SYSTEMINFOR.Phase6:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Phase6) != "")
                            setPhase6(PhaseNum);
                        break;
                    }
            }
        }
        private void setPhase1(int PhaseNum)
        {
            uP1618.setPhase(0x8A, PhaseNum, apsconfig);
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
            byte data = 0;
            switch (FuncType)
            {
                case (int)SYSTEMINFOR.SmartFan:
                    {
                        int nBit = 5;
                        data = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                        // BitArray numbers bits from the least significant one. Bit 5 of CMOS byte
                        // 0xEC is the smart fan flag and bit 4 is EPU.
                        BitArray b = new BitArray(new byte[] { data });
                        data = (b[nBit] ? (byte)1 : (byte)0);
                        break;
                    }
                case (int)SYSTEMINFOR.EPU:
                    {
                        int nBit = 4;
                        data = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                        BitArray b = new BitArray(new byte[] { data });
                        bool[] values = new bool[b.Count];
                        b.CopyTo(values, 0);
                        byte[] Temp = values.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                        data = Temp[nBit];
                        break;
                    }
                case (int)SYSTEMINFOR.PLL:
                    {
                        data = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xED));
                        data &= 0x3F;
                        string sBrand = "";
                        string sName = "";
                        string sSpeed = "";
                        Class_MSICPUService.getCPUInfo_Name(ref sBrand, ref sName, ref sSpeed);
                        // For a CPU named 2600K, the PLL value is never reported below 0x1B.
                        if (sName.ToUpper() == "2600K")
                            if (data < 0x1B)
                                data = 0x1B;
                        break;
                    }
                case (int)SYSTEMINFOR.PLLOVERVOLT:
                    {
                        int nBit = 6;
                        sFunc = vt.PLLOverride[0];
                        data = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                        // The top two bits of CMOS 0xD8 index the Auto/Disabled/Enabled list. A
                        // value past the list leaves the "Auto" text set above.
                        data = (byte)(data >> nBit);
                        if (data < vt.PLLOverride.Count())
                            sFunc = vt.PLLOverride[data];
                        break;
                       
                    }
                case (int)SYSTEMINFOR.Vcore:
                    {
                        int nBit = 7;
                        int nBit1 = 1;
                        data = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));

                        BitArray b = new BitArray(new byte[] { data });
                        bool[] values = new bool[b.Count];
                        b.CopyTo(values, 0);
                        // sFunc carries bit 1 as "1" or "0". The returned byte is bit 7.
                        sFunc = values[nBit1] ? "1" : "0";
                        data = (b[nBit] ? (byte)1 : (byte)0);
                        break;
                    }    
            }
            return data;
        }
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte data = 0;
            BitArray b;
            int[] result;
            switch (FuncType)
            {
                case (int)SYSTEMINFOR.SmartFan:
                    {
                        // On a P67 chipset label the flag lives in bit 1, otherwise in bit 3. Bit
                        // 2 is always set alongside it.
                        int iBit = (SystemInfor((int)SYSTEMINFOR.Chipset).ToUpper() == "P67" ) ? 0x1 : 0x3;
                        int setBit = 2;
                        data = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE7);
                        BitArray a = new BitArray(new byte[] { data });
                        bool[] values1 = new bool[a.Count];
                        a.CopyTo(values1, 0);
                        byte[] initData = values1.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                        initData[iBit] = ValueToSet;
                        initData[setBit] = 0x1;
                        if (BitConverter.IsLittleEndian)
                            Array.Reverse(initData);
                        int calculateData = initData.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                        Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, calculateData);
                        break;
                    }
                case (int)SYSTEMINFOR.EPU:
                    {
                        int iBit = 4;
                        int setBit = 5;
                        data = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                        BitArray a = new BitArray(new byte[] { data });
                        bool[] values1 = new bool[a.Count];
                        a.CopyTo(values1, 0);
                        byte[] initData = values1.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                        initData[iBit] = ValueToSet;
                        initData[setBit] = 0x1;
                        if (BitConverter.IsLittleEndian)
                            Array.Reverse(initData);
                        int calculateData = initData.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                        Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, calculateData);
                        // Writing 0x86 to port 0xB2 raises a software SMI after the CMOS byte
                        // changes, so the firmware acts on the new value during this session.
                        Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                        break;
                    }
                case (int)SYSTEMINFOR.PLL:
                    {
                        int setValueBit = 6;
                        int setBit = 7;
                        result = new int[] { (int)Convert.ToDouble(ValueToSet) };
                        // Bits 7 and 6 are always set on top of the value passed in. Callers must
                        // pass a value that fits in bits 0..5.
                        result[0] |= (0x1 << setBit);
                        result[0] |= (0x1<<setValueBit);
                        Class_PELRAVELCommService.writeCMOS(0x72, 0xED, result[0]);
                        Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                        break;
                    }
                case (int)SYSTEMINFOR.PLLOVERVOLT:
                    {
                        int iBit = 6;
                        data = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xD8);
                        data &= 0x3F;
                        result = new int[] { (int)Convert.ToDouble(ValueToSet) };
                        // Keeps the low six bits of 0xD8, puts the new index in bits 6..7 and
                        // always sets bit 0.
                        result[0] = result[0] << iBit | data;
                        result[0] |= (0x1);
                        Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, result[0]);
                        break;
                    }
                case (int)SYSTEMINFOR.Load:
                    {
                        int setBit = 4;
                        data = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                        b = new BitArray(new byte[] { data });
                        // Sets bit 4 of CMOS 0xEC and leaves the other bits as read. The BitArray
                        // is copied into an int, so the byte ends up in the low 8 bits.
                        b[setBit] = true;
                        result = new int[1];
                        b.CopyTo(result, 0);
                        Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, result[0]);
                        Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                        break;
                    }
                case (int)SYSTEMINFOR.Vcore:
                    {
                        data = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                        b = new BitArray(new byte[] { data });
                        // Bits 1 and 5 follow the requested value, bits 2 and 4 are forced on, and
                        // bits 0 and 6 are forced off. Bit 7 is kept as read.
                        b[0] = false;
                        b[1] = ValueToSet > 0;
                        b[2] = true;
                        b[4] = true;
                        b[5] = ValueToSet > 0;
                        b[6] = false;
                        result = new int[1];
                        b.CopyTo(result, 0);
                        Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, result[0]);
                        Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                        break;
                    }
            }
        }
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RingBox:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.RingBox) != "")
                            setRingMutilper((vt.RingRatio[pos]));
                        break;
                    }
                case (int)SYSTEMINFOR.Vol1:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Vol1) != "")
                            setSVIDVol((int)vt.Vol1[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.Vol2:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Vol2) != "")
                            setVol1((int)vt.Vol2[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.Vol3:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Vol3) != "")
                            setRingVol((int)vt.Vol3[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.Vol4:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Vol4) != "")
                            Class_MSISMBService.ByteWrite(0x20, 0x01, vt.Vol4ToSMBVal[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.Vol5:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Vol5) != "")
                            Class_MSISMBService.ByteWrite(0x20, 0x02, vt.Vol5ToSMBVal[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.Vol6:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Vol6) != "")
                            Class_MSISMBService.ByteWrite(0x26, 0x01, vt.Vol6ToSMBVal[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.DDRRefVol:
                    {
                        // The GPIO is driven before the regulator write. The enable call comes
                        // first even when the rail is not listed.
                        Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                        if (SystemInfor((int)SYSTEMINFOR.DDRRefVol) != "")
                            Class_MSISMBService.ByteWrite(0x26, 0x02, vt.DDRRefToSMBVal[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.DDRRefVol2:
                    {
                        Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                        if (SystemInfor((int)SYSTEMINFOR.DDRRefVol2) != "")
                            Class_MSISMBService.ByteWrite(0x26, 0x03, vt.DDRRefToSMBVal[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.DDRRefVol3:
                    {
                        Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                        if (SystemInfor((int)SYSTEMINFOR.DDRRefVol3) != "")
                            Class_MSISMBService.ByteWrite(0x28, 0x01, vt.DDRRefToSMBVal[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.DDRRefVol4:
                    {
                        Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                        if (SystemInfor((int)SYSTEMINFOR.DDRRefVol4) != "")
                            Class_MSISMBService.ByteWrite(0x28, 0x02, vt.DDRRefToSMBVal[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.DDRRefVol5:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DDRRefVol5) != "")
                            setGTVol((int)vt.DDRRef5[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.DDRRefVol6:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DDRRefVol6) != "")
                            Class_MSISMBService.ByteWrite(0xFF, 0xFF, vt.DDRRefToSMBVal[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.VolOffset1:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VolOffset1) != "")
                            setVolOffset(0, (int)vt.VolOffset1[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.VolOffset2:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VolOffset2) != "")
                            setVolOffset(2, (int)vt.VolOffset2[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.VolOffset3:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VolOffset3) != "")
                            setVolOffset(1, (int)vt.VolOffset3[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.VolOffset4:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VolOffset4) != "")
                            setVolOffset(3, (int)vt.VolOffset4[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.VolOffset5:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VolOffset5) != "")
                            setVolOffset(4, (int)vt.VolOffset5[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.VolOffset6:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VolOffset6) != "")
                            setVolOffset(5, (int)vt.VolOffset6[pos]);
                        break;
                    }
                    
            }
        }
        private void setVol1(int pos)
        {
            // This is the inverse of the mailbox read: the value goes from 100000-per-volt units
            // back to 1/1024 V with rounding. Example: 120000 * 1024 / 10000 = 12288, then (12288
            // + 5) / 10 = 1229 = 0x4CD. A negative table value (Auto) writes 0, which the read
            // side reports as Auto.
            Class_MSICPUService.setMailBoxData(0x11, 0x0, (pos < 0) ? 0 : (pos * 1024 / 10000 + 5) / 10, false);
        }

        private void setSVIDVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x13, 0x0, (Vol < 0) ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
        }
        private void setRingVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0x2, (Vol < 0) ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
        }
        private void setGTVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0x1, (Vol < 0) ? 0 : (Vol * 1024 / 10000 + 5) / 10,false);
        }
        private void setVolOffset(int Vol, int Offset)
        {
            // An offset of 0 is written as 0 directly. Other offsets use the same 1/1024 V
            // conversion as the absolute voltages. Example: 5000 gives 512, then (512 + 5) / 10 =
            // 51.
            Class_MSICPUService.setMailBoxOffsetData(Vol, (Offset == 0) ? Offset : (Offset * 1024 / 10000 + 5) / 10);
        }
        #region Get System Infor
        public override string SystemInfor(int info, int index = 0)
        {
            string str = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.CPU:
                    {
                        str = "Intel";
                        break;
                    }
                case (int)SYSTEMINFOR.Chipset:
                    {
                        // The chipset label searches the board string for B85/H87 and otherwise
                        // gives Z87. The chip type searches for B95/H97 and otherwise gives Z97.
                        str = (sMB.IndexOf("B85") != -1) ? "B85" :(sMB.IndexOf("H87") != -1) ? "H87" : "Z87"; 
                        break;
                    }
                case (int)SYSTEMINFOR.CHIPCORPORATION:
                    { 
                        str = "Intel";
                        break;
                    }
                case (int)SYSTEMINFOR.CHIPTYPE:
                    {
                        str = (sMB.IndexOf("B95") != -1) ? "B95" : (sMB.IndexOf("H97") != -1) ? "H97" : "Z97"; 
                        break;
                    }
                case (int)SYSTEMINFOR.HwMonitor:
                    {
                        str = "Nuvoton";
                        break;
                    }
                case (int)SYSTEMINFOR.HwMonitorChip:
                    {
                        str = "NCT6779D";
                        break;
                    }
                case (int)SYSTEMINFOR.RingBox:
                    {
                        // The ring setting is offered only when the last entry of the ring table
                        // is 80, the same value treated as Auto when reading.
                        str = vt.RingRatio[vt.RingRatio.Count - 1] == 80 ? "Ring Ratio" : "";
                        break;
                    }
                case (int)SYSTEMINFOR.CPURatio:
                    {
                        str = "CPU Ratio";
                        break;
                    }
                case (int)SYSTEMINFOR.GPUFreq:
                    {
                        str = "1";
                        break;
                    }
                case (int)SYSTEMINFOR.GPURatio_csItem:
                    {
                        str = "1";
                        break;
                    }
                case (int)SYSTEMINFOR.FSB_csItem:
                    {
                        str = "100";
                        break;
                    }
                case (int)SYSTEMINFOR.FSB:
                    {
                        str = (sMB.IndexOf("Z97") != -1) ? "Base Clock (MHz)" : "";
                        break;
                    }
                case (int)SYSTEMINFOR.NBCoreAdaptive:
                    {
                        str = "1";
                        break;
                    }
                case (int)SYSTEMINFOR.M2PCIEAdaptive:
                    {
                        str = "1";
                        break;
                    }
                case (int)SYSTEMINFOR.Vol1:
                    {
                        str = "VCCIN Voltage";
                        break;
                    }
                case (int)SYSTEMINFOR.Vol2:
                    {
                        str = "CPU Core Voltage";
                        break;
                    }
                case (int)SYSTEMINFOR.Vol3:
                    {
                        str = "Ring Voltage";
                        break;
                    }
                case (int)SYSTEMINFOR.Vol4:
                    {
                        str = "PCH 1.05 Voltage";
                        break;
                    }
                case (int)SYSTEMINFOR.Vol5:
                    {
                        str = "PCH 1.5 Voltage";
                        break;
                    }
                case (int)SYSTEMINFOR.Vol6:
                    {
                        str = "DRAM Voltage";
                        break;
                    }
                case (int)SYSTEMINFOR.GTVol:
                    {
                        str = "DDR VREF";
                        break;
                    }
                case (int)SYSTEMINFOR.DDRRefVol5:
                    {
                        str = "GT Voltage";
                        break;
                    }
                case (int)SYSTEMINFOR.VolOffset1:
                    {
                        str = "CPU Core Voltage Offset";
                        break;
                    }
                case (int)SYSTEMINFOR.VolOffset2:
                    {
                        str = "Ring Voltage Offset";
                        break;
                    }
                case (int)SYSTEMINFOR.VolOffset3:
                    {
                        str = "GT Voltage Offset";
                        break;
                    }
                case (int)SYSTEMINFOR.VolOffset4:
                    {
                        str = "SA Voltage Offset";
                        break;
                    }
                case (int)SYSTEMINFOR.VolOffset5:
                    {
                        str = "IO Analog Voltage Offset";
                        break;
                    }
                case (int)SYSTEMINFOR.VolOffset6:
                    {
                        str = "IO Digital Voltage Offset";
                        break;
                    }
                case (int)SYSTEMINFOR.HWIMonitor1:
                    {
                        str = "GT Voltage";
                        break;
                    }
                case (int)SYSTEMINFOR.HWIMonitor2:
                    {
                        str = "DRAM Voltage";
                        break;
                    }
                case (int)SYSTEMINFOR.HWIMonitor3:
                    {
                        str = "CPU IO Voltage";
                        break;
                    }
                case (int)SYSTEMINFOR.HWIMonitor4:
                    {
                        str = "CPU SA Voltage";
                        break;
                    }
                case (int)SYSTEMINFOR.HWIMonitor5:
                    {
                        str = "VCCIN Voltage";
                        break;
                    }
                case (int)SYSTEMINFOR.HWIMonitor6:
                    {
                        str = "CPU Ring Voltage";
                        break;
                    }
                case (int)SYSTEMINFOR.HWIMonitor7:
                    {
                        str = "PCH 1.05 Voltage";
                        break;
                    }
                case (int)SYSTEMINFOR.CPUFanCtrl:
                    {
                        str = "CPU Fan 1";
                        break;
                    }
                case (int)SYSTEMINFOR.CPUOPTFanCtrl:
                    {
                        str = "CPU Fan 2";
                        break;
                    }
                case (int)SYSTEMINFOR.SYSFAN1Ctrl:
                    {
                        str = "System Fan 1";
                        break;
                    }
                case (int)SYSTEMINFOR.SYSFAN2Ctrl:
                    {
                        str = "System Fan 2";
                        break;
                    }
                case (int)SYSTEMINFOR.SYSFAN3Ctrl:
                    {
                        str = "System Fan 3";
                        break;
                    }
                case (int)SYSTEMINFOR.Phase1_LED:
                    {
                        // index selects the asset to return: 2..5 are the default, down, over and
                        // disabled images, 6 and 7 a position, and 8..10 further per-board
                        // numbers. Any other index returns the label.
                        if (index == 2)
                            str = @"image2\LED\AllD\All_Default.bmp";
                        else if (index == 3)
                            str = @"image2\LED\All\All_Down.bmp";
                        else if (index == 4)
                            str = @"image2\LED\All\All_Over.bmp";
                        else if (index == 5)
                            str = @"image2\LED\All\All_Disable.bmp";
                        break;
                    }
                case (int)SYSTEMINFOR.Phase2_LED:
                    {
                        if (index == 2)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.Phase1) != "")
                                str = @"image2\LED\CPU Phase LED\CPU Phase LED_Default.bmp";
                        }
                        else if (index == 3)
                            str = @"image2\LED\CPU Phase LED\CPU Phase LED_Down.bmp";
                        else if (index == 4)
                            str = @"image2\LED\CPU Phase LED\CPU Phase LED_Over.bmp";
                        else if (index == 5)
                            str = @"image2\LED\CPU Phase LED\CPU Phase LED_Disable.bmp";
                        else if (index == 6)
                            str = "630";
                        else if (index == 7)
                            str = "14";
                        else if (index == 8)
                            str = "8";
                        else if (index == 9)
                            str = "557";
                        else if (index == 10)
                            str = "15";
                        else
                            str = (SystemInfor((int)SYSTEMINFOR.Phase1) == "") ? "" :
                            SystemInfor((int)SYSTEMINFOR.Phase1) + " LED";
                        break;
                    }
                case (int)SYSTEMINFOR.Phase3_LED:
                    {
                        if (index == 2)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.Phase2) != "")
                                str = @"image2\LED\drmos\DrMOS LED_(default).bmp";
                        }
                        else if (index == 3)
                            str = @"image2\LED\drmos\DrMOS LED_(down).bmp";
                        else if (index == 4)
                            str = @"image2\LED\drmos\DrMOS LED_(over).bmp";
                        else if (index == 5)
                            str = @"image2\LED\drmos\DrMOS LED_(disable).bmp";
                        else if (index == 6)
                            str = "458";
                        else if (index == 7)
                            str = "14";
                        else if (index == 8)
                            str = "1";
                        else if (index == 17)
                            str = "1";
                        else if (index == 18)
                            str = "1";
                        else if (index == 9)
                            str = "537";
                        else if (index == 10)
                            str = "15";
                        else
                            str = (SystemInfor((int)SYSTEMINFOR.Phase2) == "") ? "" :
                            SystemInfor((int)SYSTEMINFOR.Phase2) + " LED";
                        break;
                    }
                case (int)SYSTEMINFOR.DrMOS_Image:
                    {
                        if (index == 6)
                            str = "686";
                        else if (index == 7)
                            str = "48";
                        else
                            str = "1";
                        break;
                    }
                case (int)SYSTEMINFOR.CPU_Image:
                    {
                        if (index == 6)
                            str = "430";
                        else if (index == 7)
                            str = "68";
                        else
                            str = @"image2\LED\N_CPU_Intel.bmp";
                        break;
                    }
                case (int)SYSTEMINFOR.DDR1_Image:
                    {
                        if (index == 6)
                            str = "589";
                        else if (index == 7)
                            str = "36";
                        else
                            str = @"image2\LED\N_DDR2.bmp";
                        break;
                    }
                case (int)SYSTEMINFOR.DDR2_Image:
                    {
                        if (index == 6)
                            str = "630";
                        else if (index == 7)
                            str = "36";
                        else
                            str = @"image2\LED\N_DDR2.bmp";
                        break;
                    }
                case (int)SYSTEMINFOR.PCH_Image:
                    {
                        if (index == 6)
                            str = "686";
                        else if (index == 7)
                            str = "93";
                        else
                            str = "1";
                        break;
                    }
                case (int)SYSTEMINFOR.SYSFANSource:
                    {
                        str = "1";
                        break;
                    }
                case (int)SYSTEMINFOR.SecondFanSource:
                    {
                        str = "1";
                        break;
                    }
                case (int)SYSTEMINFOR.CPUFanControl:
                    {
                        str = "1";
                        break;
                    }
                case (int)SYSTEMINFOR.CPUTemp:
                    {
                        str = "CPU";
                        break;
                    }
                case (int)SYSTEMINFOR.SYSTemp:
                    {
                        str = "System";
                        break;
                    }
                case (int)SYSTEMINFOR.ONBOARD_FRONTAUDIO:
                    {
                        str = "Realtek";
                        break;
                    }
                case (int)SYSTEMINFOR.GPURatioLimit_csItem:
                    {
                        str = "1";
                        break;
                    }
                case (int)SYSTEMINFOR.OCNewFlashBIOS:
                    {
                        int value = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                        // Bit 7 of the new-BIOS byte means "1". An empty string means the bit is
                        // clear.
                        str = ((value >> 0x7) == 0x1) ? "1" : "";
                        break;
                    }
                case (int)SYSTEMINFOR.OCNewFlash:
                    {

                        int value = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                        // Bit 6 of the flag byte means "1", otherwise an empty string is returned.
                        value &= 0x40;
                        str = ((value >> 6) == 0x1) ? "1" : "";   
                        break;
                    }
            }
            return str;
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
            return  Class_MSIBIOSDataService.SetValue();
        }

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
            POWERGEN = 0x0,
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
            V1 = 0x20,
            V2 = 0x21,
            V3 = 0x22,
        }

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
    }
}
