using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;

using CommandCenter.Class;
using CommandCenter.CPU;
using CommandCenter.UPI;
using CommandCenter.DDR.Timing;
using ExtensionMethods;

namespace CommandCenter.MB.H81
{
    /// <summary>
    /// Board driver for one H81 mainboard. It maps the numeric item IDs the UI uses (voltages 7-29,
    /// fans 53-58, phases 60-65, LEDs 67-73, temperatures 91-125, info 128+) onto CPU mailbox,
    /// SMBus, Super I/O and CMOS accesses. Each item is shown only when SystemInfor returns a
    /// non-empty label for it.
    /// </summary>
    class MS7799_2 : Mainboard
    {
        #region CommandCenter Skip
        Class_PELRAVELSuperIOService     Class_PELRAVELSuperIOService = null;
        Class_MSISMBService         Class_MSISMBService = null;
        Class_PELRAVELClockService       Class_PELRAVELClockService = null;
        Class_MSIBIOSDataService    Class_MSIBIOSDataService = null;
        Class_MSICPUService         Class_MSICPUService = null;
        Class_MSIWMIService         Cass_MSIWMIService = null;
        Class_MSIDDRService         Class_MSIDDRService = null;

        DDRTIMING                   ddrtiming           = null;
        CommandCenter.CPU.CPU       CPU                 = null;

        uP1618                      uP1618              = null;

        private enum DEVICE_SLAVE_ADDRESS
        {
            /// <summary>
            /// Device addresses used with the SMBus service. Entries of 0xFF mark rails with no
            /// device on this board, but setVol/getVol still pass 0xFF,0xFF for item 19.
            /// </summary>
            CLOCK_GEN       = 0xD2,
            VOL1_SLV        = 0xFF,
            VOL1_PORT       = 0xFF,
            VOL2_SLV        = 0xFF,
            VOL2_PORT       = 0xFF,
            VOL3_SLV        = 0xFF,
            VOL3_PORT       = 0xFF,
            VOL4_SLV        = 0x20,
            VOL4_PORT       = 0x01,
            VOL5_SLV        = 0x20,
            VOL5_PORT       = 0x02,
            VOL6_SLV        = 0x26,
            VOL6_PORT       = 0x01,
            REFVOL1_SLV     = 0x26,
            REFVOL1_PORT    = 0x02,
            REFVOL2_SLV     = 0x26,
            REFVOL2_PORT    = 0x03,
            REFVOL3_SLV     = 0x28,
            REFVOL3_PORT    = 0x01,
            REFVOL4_SLV     = 0x28,
            REFVOL4_PORT    = 0x02,
            REFVOL5_SLV     = 0x8A,
            REFVOL5_PORT    = 0xFF,
            REFVOL6_SLV     = 0xFF,
            REFVOL6_PORT    = 0xFF,
            CPU_PHASE       = 0x8A,
            POWER_METER     = 0xB4,
            POWERGEN        = 0x00,
            HW_MONITOR2     = 0x5C,
            HW_MONITOR3     = 0x5A,
        }

        private enum DRMOSTEMP
        {
            DRMOS1   = 17,
            DRMOS2   = 18,
            DRMOS3   = 19,
            DRMOS4   = 20,
            DRMOS5   = 21,
            DRMOS6   = 22,
            DRMOS7   = 23,
            DRMOS8   = 24,
            DRMOS9   = 25,
            DRMOS10  = 26,
        }

        private enum POWERCARD
        {
            V1 = 32,
            V2 = 33,
            V3 = 34,
        }

        /// <summary>
        /// Voltage limits are in units of 10 µV, matching VOLT_UNIT (100000 = 1 V): Vol1_Upper
        /// 230000 is 2.3 V. FSB limits are in MHz.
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

        private const int VOLTAGE = 0;
        private const int OVERVOTAGE = 20000;
        /// <summary>
        /// Divisor that turns the table values and m_Vol* fields back into volts in getVol: 180000
        /// / 100000 = 1.8 V.
        /// </summary>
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

        private float m_CPUSensorVolt = 0.0f;
        private float m_33SensorVolt = 0.0f;
        private float m_5SensorVolt = 0.0f;
        private float m_12SensorVolt = 0.0f;
        private float m_GPUSensorVolt = 0.0f;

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

        private float m_GTMutilper = 0.0f;
        private float m_RingMutilper = 0.0f;
        private float m_CPUMutilper = 0.0f;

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

        private double m_Iin = 0.0;
        private double m_Iout = 0.0;
        private double m_Vin = 0.0;
        private double m_Vout = 0.0;
        private int m_Phase1 = 0;
        private int m_Phase2 = 0;
        private int m_Phase3 = 0;
        private int m_Phase4 = 0;
        private int m_Phase5 = 0;
        private int m_Phase6 = 0;

        private int m_svid = 0;
        #endregion

        /// <summary>
        /// GreenPower mode selected by setGPMode and applied only when runGPMode is called. Valid
        /// values are 0, 1 and 2; any other value does nothing.
        /// </summary>
        private int GPMode = 0;
        private int OCMode = 0;

        /// <summary>
        /// vtt holds the table index of the rail whose label contains "VTT", and vttVol holds that
        /// rail's item ID. Both stay -1 when no label in items 7-12 matches, and runGPMode then
        /// skips the rail.
        /// </summary>
        private int vtt = -1;
        private int vttVol = -1;

        string bios = "";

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

        /// <summary>
        /// Set for the length of setFanControl/setFanTempControl. Fan readers skip hardware reads
        /// and control readers spin while it is true, so a read never overlaps a multi-register
        /// write.
        /// </summary>
        private bool bsetFanControl = false;

        public MS7799_2(string _sMB)
        {
            sMB = _sMB;

            // Clock generator name and SMBus hardware-monitor addresses (0x5C, 0x5A) match
            // DEVICE_SLAVE_ADDRESS.HW_MONITOR2/3.
            Class_PELRAVELCommService         = new Class_PELRAVELCommService("INTEL", "H81", 0x00, 0x00, 0x00, 0x00, 0x01, 0x5C, 0x5A, 0x02);
            Class_PELRAVELSuperIOService      = new Class_PELRAVELSuperIOService();
            Class_MSISMBService          = new Class_MSISMBService();
            Class_PELRAVELClockService        = new Class_PELRAVELClockService("ICCPROXY_9", "");
            Class_MSICPUService          = new Class_MSICPUService();
            Class_MSIBIOSDataService     = new Class_MSIBIOSDataService();
            Class_MSIDDRService          = new Class_MSIDDRService();

            CPU = new CommandCenter.CPU.Intel.HaswellCPU.HaswellCPU(Class_PELRAVELCommService, Class_MSICPUService);
            // The DDR timing helper receives the series string from SystemInfor(129) ("H81"), so
            // SystemInfor must stay callable before the tables below exist.
            ddrtiming                    = new DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, SystemInfor(129), 2, false);
            uP1618 = new uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);

            int min = 0;
            int max = 60;
            // Builds every value table for item IDs 0-60 in parallel. Each ID fills only its own
            // lists, so no ordering between IDs is needed. IDs 60 and 61 both append to lists that
            // no other ID touches, and 53 and 54 share csFanCtl, which is filled once under a
            // lock.
            Parallel.For(min, max+1, (i) => 
            {
                buildTable(i);
            });

            // Must run after Parallel.For returns, because getVol reads the vt tables for the
            // matched rail to turn the reading into an index.
            for (int i = 7; i <= 12; i++)
                if (SystemInfor(i).ToUpper().IndexOf(("VTT").ToUpper()) > -1)
                {
                    getVol(i, ref vtt, true);
                    vttVol = i;
                }

            // Phase limit/config byte lists are consumed by uP1618 calls in checkCPUAutoPhase and
            // setPhase1. They have to be filled before any phase item is read or written.
            buildPhaseLimit();
            buildPhaseConfig();

            // DefaultValue is indexed by fixed positions (0-47) in the default fan methods. Those
            // methods assume this call filled at least 48 entries.
            Class_PELRAVELSuperIOService.hw4_getDefaultValue(ref DefaultValue);
        }      

        /// <summary>
        /// Timing ranges are built on a later call instead of in the constructor, so constructing
        /// the board object stays fast.
        /// </summary>
        public override void DelayLoading()
        {
            ddrtiming.BuildTimingRange();
        }

        #region CommandCenter Skip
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
        #region Phase
        /// <summary>
        /// Order matters: index 0 is the SVID mode byte and indexes 1-4 are PS0-PS3. Consumers read
        /// by position.
        /// </summary>
        void buildPhaseLimit()
        {
            apslimit.Add(0x4F); //SVID Mode
            apslimit.Add(0x38); //Power State PS0
            apslimit.Add(0x1F); //Power State PS1
            apslimit.Add(0x08); //Power State PS2
            apslimit.Add(0x04); //Power State PS3        
        }

        void buildPhaseConfig()
        {
            apsconfig.Add(0x45); //APS Cfg 1 Power State PS0
            apsconfig.Add(0x23); //APS Cfg 2 Power State PS1
            apsconfig.Add(0x01); //APS Cfg 3 Power State PS2  
        }
        #endregion

        #region Fan
        /// <summary>
        /// Index order is CPU Fan, CPU Fan2, System Fan 1-3. getFanLimit/setFanLimit take this
        /// 0-based index, not the 53-58 fan item ID, and throw if initFanLimit has not run.
        /// </summary>
        public override void initFanLimit()
        {
            FanLimit.Add(1000); //CPU Fan
            FanLimit.Add(1000); //CPU Fan2
            FanLimit.Add(1000); //SYSTEM Fan1
            FanLimit.Add(1000); //SYSTEM Fan2
            FanLimit.Add(1000); //SYSTEM Fan3
        }

        public override int getFanLimit(int fanid)
        {
            return FanLimit[fanid];
        }

        public override void setFanLimit(int fanid, int fanrpm)
        {
            FanLimit[fanid] = fanrpm;
        }
        #endregion

        #region DDR
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            // Timing IDs 0 and 81 come from the DDRTIMING helper; every other timing ID comes from
            // the DDR service.
            if (Timing == 81 || Timing == 0)
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }

        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string result = "";
            result = ddrtiming.getHaswellTimingValue(Timing, Channel).ToString();
            return result;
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
        /// Returns the DRAM frequency in MHz, truncated. Bit 4 of the MCHBAR byte selects the
        /// reference and the low nibble is the ratio, which is also returned through ratio. Example
        /// with ratio 8 and blck 100: with bit 4 clear, (8*2*13333+5)*100/10000 = 2133; with bit 4
        /// set, 8*2*10000*100/10000 = 1600.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
           
            int ratiodata = 0;
            ratiodata = Class_PELRAVELCommService.readMemory(0xFED15E00);
            int Enable = (ratiodata & 0x10) >> 4;
            ratiodata &= 0x0F;
            ratio = ratiodata;
            if (Enable == 0)
                ratiodata = (int)Convert.ToDouble(((ratiodata * 2 * 13333) +5) * blck / 10000.0 );
            else
                ratiodata = (int)Convert.ToDouble((ratiodata * 2 * 10000) * blck / 10000.0);
            return ratiodata;
        }
        #endregion

        #region CPU
        public override int getCPUCoreFreq()
        {
            int result = 0;

            // Both factors are truncated to int before multiplying, so a clock of 99.8 and ratio
            // 35 give 99*35 = 3465, not 3493.
            result = (int)getCPUClock() * (int)getCPUMutilper();

            return result;
        }

        /// <summary>
        /// Without bHWAction every ratio getter returns the cached field, which stays 0 until the
        /// first hardware read. getCPUMutilper and getCPUsetMutilper share m_CPUMutilper, and both
        /// ring getters share m_RingMutilper, so the cache holds whichever read ran last.
        /// </summary>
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
                uint eax = 0x0;

                // Mailbox read: writing the command into MSR 0x150 and then reading it back
                // returns the reply. The low byte of the returned high dword is taken as the GT
                // ratio.
                Class_PELRAVELCommService.writeMSR(0x150, 0x0, 0x80000110);
                uint result = Class_PELRAVELCommService.readMSR(0x150, ref eax);
                m_GTMutilper = result & 0xFF;
            }
            return m_GTMutilper;
        }

        public override float getDefaultCPUMutilper()
        {
            float defaultvalue = 0.0f;
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref defaultvalue);

            return defaultvalue;
        }

        public override float getDefaultRingMutilper()
        {
            float defaultvalue = 0.0f;
            Class_MSICPUService.GetDefaultValue("GetRingsetMutilper", ref defaultvalue);

            return defaultvalue;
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
            float defaultvalue = 0.0f;
            Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref defaultvalue);

            return defaultvalue;
        }

        /// <summary>
        /// Appends to value without clearing it, one entry per core as reported by the CPU service.
        /// The caller must pass an empty list.
        /// </summary>
        public override void getDCPUlimit(ref List<float> value)
        {
            float temp = 0.0f;

            int coreno = 0;
            int threadno = 0;
            getCPUCoreAndThreadNumber(ref coreno, ref threadno);

            for (int i = 0; i < coreno; i++)
            {
                Class_MSICPUService.GetDefaultValue(string.Format("Core{0}Raiolimit", i + 1), ref temp);
                value.Add(temp);
            }
        }

        /// <summary>
        /// Also caches the core count in m_CoreNo. getCoreTemperature, the turbo-ratio calls and
        /// setCoreCPUMutilper rely on this cache, so this must be called first or they see 0 cores.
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

        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {         
            int result = 0;
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref result, ref TurboRatioLimit ,bHWAction);

            return (uint)result;            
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
        /// Falls back to the programmed turbo limits when the clock service returns nothing or a
        /// negative first entry. One entry is added per core while iCoreNo allows it, except slot
        /// 5, which is added whenever the turbo list has more than five entries.
        /// </summary>
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> TurboRatioLimit = new List<double>();

            TurboRatioLimit = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);

            // TurboRatio is a shared field, so concurrent callers of this method and
            // GetCurrentCoreFrequency overwrite each other's list.
            if ((TurboRatioLimit.Count == 0) || (TurboRatioLimit[0] < 0))
            {
                TurboRatioLimit.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);

                if (iCoreNo > 0)
                    TurboRatioLimit.Add(TurboRatio[0]);
                if (iCoreNo > 1)
                    TurboRatioLimit.Add(TurboRatio[1]);
                if (iCoreNo > 2)
                    TurboRatioLimit.Add(TurboRatio[2]);
                if (iCoreNo > 3)
                    TurboRatioLimit.Add(TurboRatio[3]);
                if (iCoreNo > 4)
                    TurboRatioLimit.Add(TurboRatio[4]);
                if (TurboRatio.Count > 5)
                    TurboRatioLimit.Add(TurboRatio[5]);
                if (iCoreNo > 6)
                    TurboRatioLimit.Add(TurboRatio[6]);
                if (iCoreNo > 7)
                    TurboRatioLimit.Add(TurboRatio[7]);
            }
            return TurboRatioLimit;
        }

        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> TurboRatioLimit = new List<double>();

            TurboRatioLimit = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);

            if ((TurboRatioLimit.Count == 0) || (TurboRatioLimit[0] < 0))
            {
                TurboRatioLimit.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);

                // Only the first entry forces a fresh clock read; the rest reuse it. getCPUClock
                // here ignores the flag and queries the clock service on every call.
                if (iCoreNo > 0)
                    TurboRatioLimit.Add(TurboRatio[0] * getCPUClock(true));
                if (iCoreNo > 1)
                    TurboRatioLimit.Add(TurboRatio[1] * getCPUClock(false));
                if (iCoreNo > 2)
                    TurboRatioLimit.Add(TurboRatio[2] * getCPUClock(false));
                if (iCoreNo > 3)
                    TurboRatioLimit.Add(TurboRatio[3] * getCPUClock(false));
                if (iCoreNo > 4)
                    TurboRatioLimit.Add(TurboRatio[4] * getCPUClock(false));
                if (TurboRatio.Count > 5)
                    TurboRatioLimit.Add(TurboRatio[5] * getCPUClock(false));
                if (iCoreNo > 6)
                    TurboRatioLimit.Add(TurboRatio[6] * getCPUClock(false));
                if (iCoreNo > 7)
                    TurboRatioLimit.Add(TurboRatio[7] * getCPUClock(false));

            }

            return TurboRatioLimit;
        }
        #endregion

        #endregion

        #region CommandCenter Original Code
        public override long checkOVSwitch()
        {
            return 0;
        }

        #region CPU Vol
        public override long getVCoreVID()
        {
            return 0;
        }

        /// <summary>
        /// Mailbox 0x10 subfunction 0 holds the core voltage in 1/1024 V. A raw 0 becomes -1,
        /// meaning Auto; any other value is clamped to 819..1843 (about 0.8..1.8 V). Result is in
        /// 10 µV units. Example: raw 1024 gives 1.0 V, (10000+5)/10 = 1000, *100 = 100000.
        /// </summary>
        public override long getVCoreOffset()
        {
            long pos = (long)0;
            int result = 0;

            Class_MSICPUService.getMailBoxData(0x10, 0, ref result);
            // The -1 path skips both the conversion and the *100, so callers can tell Auto apart
            // from a voltage.
            pos = result == 0 ? -1 : (result < 819 ? 819 : (result > 1843 ? 1843 : result));

            if (pos >= 0)
            {
                double ratio = Convert.ToDouble(pos) / 1024.0;
                pos = (int)((ratio * 10000.0 + 5) / 10.0);
            }

            return pos < 0 ? pos : pos * 100; //Include two 0.
        }

        public override long getSVIDMaxVol()
        {
            return getSVIDOffset();
        }

        /// <summary>
        /// Same 1/1024 V encoding on mailbox 0x12. Raw values below 1229 are replaced by 1843
        /// (reported as 180000, 1.8 V) and values above 3112 are capped. Example: raw 3112 gives
        /// 3.039 V, which becomes 303900. There is no Auto result.
        /// </summary>
        public override long getSVIDOffset()
        {
            long pos = (long)0;
            int result = 0;

            Class_MSICPUService.getMailBoxData(0x12, 0, ref result);
            pos = result < 1229 ? 1843 : (result > 3112 ? 3112 : result);

            double ratio = Convert.ToDouble(pos) / 1024.0;
            pos = (int)((ratio * 10000.0 + 5) / 10.0);

            return pos * 100;
        }

        /// <summary>
        /// Ring voltage, read from mailbox 0x10 subfunction 2 with the same clamp and Auto rule as
        /// getVCoreOffset.
        /// </summary>
        public override long getRingOffset()
        {
            long pos = (long)0;
            int result = 0;

            Class_MSICPUService.getMailBoxData(0x10, 0x02, ref result);
            pos = result == 0 ? -1 : (result < 819 ? 819 : (result > 1843 ? 1843 : result));

            if (pos >= 0)
            {
                double ratio = Convert.ToDouble(pos) / 1024.0;
                pos = (int)((ratio * 10000.0 + 5) / 10.0);
            }

            return pos < 0 ? pos : pos * 100;  //Include two 0.
        }

        /// <summary>
        /// GT voltage, read from mailbox 0x10 subfunction 1 with the same clamp and Auto rule as
        /// getVCoreOffset.
        /// </summary>
        public override long getGTOffset()
        {
            long pos = (long)0;
            int result = 0;

            Class_MSICPUService.getMailBoxData(0x10, 0x01, ref result);
            pos = result == 0 ? -1 : (result < 819 ? 819 : (result > 1843 ? 1843 : result));

            if (pos >= 0)
            {
                double ratio = Convert.ToDouble(pos) / 1024.0;
                pos = (int)((ratio * 10000.0 + 5) / 10.0);
            }

            return pos < 0 ? pos : pos * 100; //Include two 0.
        }

        /// <summary>
        /// The offset domain number is passed straight to the CPU service. Non-negative raw values
        /// are converted from 1/1024 V; a negative raw value skips the conversion but is still
        /// multiplied by 100. Example: raw 51 gives 0.0498 V, (498+5)/10 = 50, *100 = 5000.
        /// </summary>
        public override long getVolOffset(int Vol)
        {
            long pos = 0;
            int result = 0;

            Class_MSICPUService.getMailBoxOffsetData(Vol, ref result);
            pos = result;

            if (pos >= 0)
            {
                double ratio = Convert.ToDouble(pos) / 1024.0;
                pos = (int)((ratio * 10000.0 + 5) / 10.0);
            }
            return pos * 100; //Include two 0.
        }

        public override long checkCPUOVSwitch()
        {
            return 0;
        }
        #endregion

        #region Temperature
        /// <summary>
        /// Each ID has its own cached field, refreshed only with bHWAction and a non-empty label.
        /// IDs 124 and 125 always read hardware.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int result = 0;

            switch (Temp)
            {
                case 121:
                    if (bHWAction && (SystemInfor(121) != ""))
                    {
                        // The CPU service reading is subtracted from Tjmax to give the temperature
                        // in °C.
                        m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                    }

                    result = m_CPUTemp;
                    break;
                case 122:
                    if (bHWAction && (SystemInfor(122) != ""))
                    {
                        m_SYSTemp = Class_PELRAVELSuperIOService.hw4_GetTemperature(0x02, 0x08);
                    }
                    result = m_SYSTemp;
                    break;
                case 123:
                    result = 0;
                    break;
                case 124:
                    result = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case 125:
                    result = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                case 91:
                    // The DrMOS IDs 91-100 store fixed values (20-65) instead of a sensor reading.
                    // With the labels in SystemInfor all empty for these IDs, they always return
                    // 0.
                    if (bHWAction && (SystemInfor(91) != ""))
                    {
                        m_MOSTemp1 = 20;
                    }
                    result = m_MOSTemp1;
                    break;
                case 92:
                    if (bHWAction && (SystemInfor(92) != ""))
                    {
                        m_MOSTemp2 = 25;
                    }
                    result = m_MOSTemp2;
                    break;
                case 93:
                    if (bHWAction && (SystemInfor(93) != ""))
                    {
                        m_MOSTemp3 = 30;
                    }
                    result = m_MOSTemp3;
                    break;
                case 94:
                    if (bHWAction && (SystemInfor(94) != ""))
                    {
                        m_MOSTemp4 = 35;
                    }
                    result = m_MOSTemp4;
                    break;
                case 95:
                    if (bHWAction && (SystemInfor(95) != ""))
                    {
                        m_MOSTemp5 = 40;
                    }
                    result = m_MOSTemp5;
                    break;
                case 96:
                    if (bHWAction && (SystemInfor(96) != ""))
                    {
                        m_MOSTemp6 = 45;
                    }
                    result = m_MOSTemp6;
                    break;
                case 97:
                    if (bHWAction && (SystemInfor(97) != ""))
                    {
                        m_MOSTemp7 = 50;
                    }
                    result = m_MOSTemp7;
                    break;
                case 98:
                    if (bHWAction && (SystemInfor(98) != ""))
                    {
                        m_MOSTemp8 = 55;
                    }
                    result = m_MOSTemp8;
                    break;
                case 99:
                    if (bHWAction && (SystemInfor(99) != ""))
                    {
                        m_MOSTemp9 = 60;
                    }
                    result = m_MOSTemp9;
                    break;
                case 100:
                    if (bHWAction && (SystemInfor(100) != ""))
                    {
                        m_MOSTemp10 = 65;
                    }
                    result = m_MOSTemp10;
                    break;              
            }

            return result;
        }
        #endregion

        #region Get Voltage List
        /// <summary>
        /// Refills csItem with display strings for the item's table and returns the number of
        /// entries. Only the cases that assign count return it. IDs 3, 30 and 53-65 fill csItem but
        /// return 0, so callers must use csItem.Count for them.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();

            int count = 0;
            string str = "";
            int i = 0;

            switch (Vol)
            {
                case 0:
                    count = vt.GPURatio.Count();
                    for (i = 0; i < count; i++)
                    {
                        str = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, str);
                    }
                    break;
                case 3:
                    for (i = 0; i < vt.PLLOverride.Count(); i++)
                    {
                        csItem.Insert(i, vt.PLLOverride[i]);
                    }
                    break;
                case 4:
                    count = vt.RingRatio.Count();
                    for (i = 0; i < count; i++)
                    {
                        if (vt.RingRatio[i] == -1.0f)
                            str = "Auto";
                        else
                            str = string.Format("{0:0.0}", vt.RingRatio[i]);
                        csItem.Insert(i, str);
                    }
                    break;
                case 5:
                    count = vt.Multiplier.Count();
                    for (i = 0; i < count; i++)
                    {
                        str = string.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, str);
                    }
                    break;
                case 6:
                    count = vt.FSB.Count();
                    for (i = 0; i < count; i++)
                    {
                        str = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, str);
                    }
                    break;
                case 7:
                    count = vt.Vol1.Count();
                    for (i = 0; i < count; i++)
                    {
                        if (vt.Vol1[i] == -1)
                            str = string.Format("Auto", vt.Vol1[i] / 100000.0);
                        else
                        str = string.Format("{0:0.0000}", vt.Vol1[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                case 8:
                    count = vt.Vol2.Count();
                    for (i = 0; i < count; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            str = string.Format("Auto", vt.Vol2[i] / 100000.0);
                        else
                            str = string.Format("{0:0.0000}", vt.Vol2[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                case 9:
                    count = vt.Vol3.Count();
                    for (i = 0; i < count; i++)
                    {
                        if (vt.Vol3[i] == -1)
                            str = string.Format("Auto", vt.Vol3[i] / 100000.0);
                        else
                            str = string.Format("{0:0.0000}", vt.Vol3[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                case 10:
                    count = vt.Vol4.Count();
                    for (i = 0; i < count; i++)
                    {
                        str = string.Format("{0:0.0000}", vt.Vol4[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                case 11:
                    count = vt.Vol5.Count();
                    for (i = 0; i < count; i++)
                    {
                        str = string.Format("{0:0.0000}", vt.Vol5[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                case 12:
                    count = vt.Vol6.Count();
                    for (i = 0; i < count; i++)
                    {
                        str = string.Format("{0:0.0000}", vt.Vol6[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                // IDs 14-17 and 19 share the single DDRRef table built under ID 14, so their lists
                // are identical.
                case 14:
                case 15:
                case 16:
                case 17:
                case 19:
                    count = vt.DDRRef.Count();
                    for (i = 0; i < count; i++)
                    {
                        str = string.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                case 18:
                    count = vt.DDRRef5.Count();
                    for (i = 0; i < count; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            str = string.Format("Auto", vt.DDRRef5[i] / 100000.0);
                        else
                            str = string.Format("{0:0.0000}", vt.DDRRef5[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                case 24:
                case 25:
                case 26:
                case 27:
                case 28:
                // All six offset IDs display VolOffset1. Every offset table is built with the same
                // 0..495000 step 500 values, so the strings match as long as the builders stay
                // identical.
                case 29:
                    count = vt.VolOffset1.Count();
                    for (i = 0; i < count; i++)
                    {
                        str = string.Format("{0:0.0000}", vt.VolOffset1[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                case 30:
                    for (i = 0; i < csFanThreshold.Count(); i++) csItem.Insert(i, csFanThreshold[i]);
                    break;
                case 60:
                    for (i = 0; i < csPhase1.Count(); i++) csItem.Insert(i, csPhase1[i]);
                    break;
                case 61:
                case 62:
                case 63:
                case 64:
                case 65:
                    for (i = 0; i < csPhase2To6.Count(); i++) csItem.Insert(i, csPhase2To6[i]);
                    break;
                case 53: //cpu fan
                case 54:
                case 55:
                case 56:
                case 57:
                case 58:
                    for (i = 0; i < csFanCtl.Count(); i++) csItem.Insert(i, csFanCtl[i]);
                    break;
            }
            return count;
        }
        #endregion

        #region CPU Clock and Ratios
        public override double getCPUClock(bool bHWAction = false)
        {
            double result = 0;
            result = Class_PELRAVELClockService.GetClockValue();

            return result;
        }

        /// <summary>
        /// Always returns false, whatever the clock service did with the value.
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

        /// <summary>
        /// Reads the current ratio word through the mailbox (command 0x80000010), clears its low
        /// byte and writes it back with command 0x80000011. The value argument does not feed into
        /// the write.
        /// </summary>
        public override void setCPUMutilperMailbox(float value)
        {
            uint HighResult = 0x0;
            uint LowResult = 0x0;

            Class_PELRAVELCommService.writeMSR(0x150, 0x0, 0x80000010);
            HighResult = Class_PELRAVELCommService.readMSR(0x150, ref LowResult);

            HighResult &= Convert.ToUInt32(0xFFFFFF00);
            Class_PELRAVELCommService.writeMSR(0x150, HighResult, 0x80000011);
        }

        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }
        #endregion

        #region Fan
        public override int getCPUFan(bool bHWAction = false)
        {
            int result = 0;

            // While a fan-control write is in progress the hardware is not touched and the
            // previous reading is returned.
            if (!bsetFanControl)
            {
                if (bHWAction && (SystemInfor(53) != ""))
                {
                    result = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC2);

                    // Readings of 17476 or more are dropped and the last good RPM is kept.
                    if (result < 17476)
                    {
                         m_CPUFan = result;
                    }
                }
            }
            return m_CPUFan;
        }

        public override int getCPUFan2(bool bHWAction = false)
        {
            int result = 0;

            if (!bsetFanControl)
            {
                if (bHWAction && (SystemInfor(54) != ""))
                {
                    result = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);

                    if (result < 17476)
                    {
                        m_CPUFan2 = result;
                    }
                }
            }
            return m_CPUFan2;
        }

        public override int getSYSFan1(bool bHWAction = false)
        {
            int result = 0;

            if (!bsetFanControl)
            {
                if (bHWAction && (SystemInfor(55) != ""))
                {
                    result = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);

                    if (result < 17476)
                    {
                        m_SYSFan1 = result;
                    }
                }
            }
            return m_SYSFan1;
        }

        public override int getSYSFan2(bool bHWAction = false)
        {
            int result = 0;

            if (!bsetFanControl)
            {
                if (bHWAction && (SystemInfor(56) != ""))
                {
                    result = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC2);

                    if (result < 17476)
                    {
                        m_SYSFan2 = result;
                    }
                }
            }
            return m_SYSFan2;
        }

        public override int getSYSFan3(bool bHWAction = false)
        {
            int result = 0;

            if (!bsetFanControl)
            {
                if (bHWAction && (SystemInfor(57) != ""))
                {
                    result = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC4);

                    if (result < 17476)
                    {
                        m_SYSFan3 = result;
                    }
                }
            }
            return m_SYSFan3;
        }

        /// <summary>
        /// Unlike the other fan getters, this one caches any reading and masks values above 17476
        /// to 0 on return. It does not check bsetFanControl.
        /// </summary>
        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction && (SystemInfor(58) != ""))
                m_SYSFan4 = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(192);

            return (m_SYSFan4 > 17476 ? 0 : m_SYSFan4);
        }

        public override int getSYSFan5(bool bHWAction = false)
        {
            return m_SYSFan5 = 0;
        }

        #endregion

        /// <summary>
        /// Returns volts for the rail items, dividing by VOLT_UNIT. For items 0 and 4 the
        /// pre-division value is a table index, so callers must use pos1 there. pos1 is reset to 0
        /// first and may come back -1 when a reading is not in the table.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float fVoltage = 0.0f;
            byte bSMBVal = 0x00;
            pos1 = 0;

            switch (Vol)
            {
                case 1:
                    if (bHWAction && (SystemInfor(1) != ""))
                    {
                        int r = 0;
                        r = Class_PELRAVELCommService.readMemory(0xFED15949);
                        // A 0 clock falls back to 100 MHz. Example: raw GT ratio 22 at 100 MHz
                        // gives 22*50*100000, which is 1100 after the final division.
                        double ddrratio = getCPUClock(true) == 0 ? 100.0 : getCPUClock();
                        m_GPUFrequency = ((float)r) * (float)(ddrratio / 2) * 100000;

                    }
                    fVoltage = m_GPUFrequency;
                    break;
                case 0:
                    if (bHWAction && (SystemInfor(1) != ""))
                    {
                        int r = 0;
                        r = Class_PELRAVELCommService.readMemory(0xFED15949);

                        pos1 = vt.GPURatio.IndexOf(r);
                    }
                    fVoltage = pos1;
                    break;
                case 4:
                    if (bHWAction && (SystemInfor(4) != ""))
                    {
                        float getvalue = getRingsetMutilper(true);
                        // A ring ratio of 0 or 80 is treated as Auto (-1), which maps to the Auto
                        // entry of RingRatio if the table has one.
                        float result = ((getvalue != 0 && getvalue != 80) ? getvalue : -1);
                        pos1 = vt.RingRatio.IndexOf(result);
                    }

                    fVoltage = pos1;
                    break;
                case 7:
                    if (bHWAction && (SystemInfor(7) != ""))
                    {
                        m_Vol1 = getSVIDOffset();
                        // Picks the table entry nearest the measured voltage. OrderBy is stable,
                        // so on a tie the lower index wins. The field is then snapped to that
                        // entry, so later cached reads return an exact table value.
                        pos1 = vt.Vol1.IndexOf( vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());

                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                    }

                    fVoltage = m_Vol1;
                    break;
                case 8:
                    if (bHWAction && (SystemInfor(8) != ""))
                    {
                        // getVCoreVID always returns 0, so this is the core voltage alone. An Auto
                        // reading (-1) snaps to the -1 Auto entry at index 0.
                        m_Vol2 = getVCoreVID() + getVCoreOffset();
                        pos1 = vt.Vol2.IndexOf(vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First());

                        if (pos1 >= 0 && pos1 < vt.Vol2.Count)
                            m_Vol2 = vt.Vol2[pos1];
                    }

                    fVoltage = m_Vol2;
                    break;
                case 9:
                    if (bHWAction && (SystemInfor(9) != ""))
                    {
                        m_Vol3 = getRingOffset();
                        pos1 = vt.Vol3.IndexOf(vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, p)).First());

                        if (pos1 >= 0 && pos1 < vt.Vol3.Count)
                            m_Vol3 = vt.Vol3[pos1];
                    }

                    fVoltage = m_Vol3;
                    break;
                case 10:
                    if (bHWAction && (SystemInfor(10) != ""))
                    {
                        bSMBVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x01));
                        // A register value of 0x40 is read as 0x00, so both land on the same table
                        // index.
                        if (bSMBVal == 0x40)
                            bSMBVal = 0x00;
                        // When the byte is not in the map, pos1 is -1 and the cached voltage keeps
                        // its previous value.
                        pos1 = vt.Vol4ToSMBVal.IndexOf((int)bSMBVal);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }

                    fVoltage = m_Vol4;
                    break;
                case 11:
                    if (bHWAction && (SystemInfor(11) != ""))
                    {
                        bSMBVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x02));
                        if (bSMBVal == 0x40)
                            bSMBVal = 0x00;
                        pos1 = vt.Vol5ToSMBVal.IndexOf((int)bSMBVal);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }

                    fVoltage = m_Vol5;
                    break;
                case 12:
                    if (bHWAction && (SystemInfor(12) != ""))
                    {
                        bSMBVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x01));
                        if (bSMBVal == 0x40)
                            bSMBVal = 0x00;
                        pos1 = vt.Vol6ToSMBVal.IndexOf((int)bSMBVal);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }

                    fVoltage = m_Vol6;
                    break;
                case 14:
                    if (bHWAction && (SystemInfor(14) != ""))
                    {
                        bSMBVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x02));
                        if (bSMBVal == 0x40)
                            bSMBVal = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)bSMBVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    fVoltage = m_RefVol1;
                    break;
                case 15:
                    if (bHWAction && (SystemInfor(15) != ""))
                    {
                        bSMBVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x03));
                        if (bSMBVal == 0x40)
                            bSMBVal = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)bSMBVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol2 = vt.DDRRef[pos1];
                    }
                    fVoltage = m_RefVol2;
                    break;
                case 16:
                    if (bHWAction && (SystemInfor(16) != ""))
                    {
                        bSMBVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x01));
                        if (bSMBVal == 0x40)
                            bSMBVal = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)bSMBVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol3 = vt.DDRRef[pos1];
                    }
                    fVoltage = m_RefVol3;
                    break;
                case 17:
                    if (bHWAction && (SystemInfor(17) != ""))
                    {
                        bSMBVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x02));
                        if (bSMBVal == 0x40)
                            bSMBVal = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)bSMBVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol4 = vt.DDRRef[pos1];
                    }
                    fVoltage = m_RefVol4;
                    break;
                case 18:
                    if (bHWAction && (SystemInfor(18) != ""))
                    {
                        m_RefVol5 = getGTOffset();
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count())
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    fVoltage = m_RefVol5;
                    break;
                case 19:
                    if (bHWAction && (SystemInfor(19) != ""))
                    {
                        bSMBVal = Convert.ToByte(Class_MSISMBService.ByteRead(0xFF, 0xFF));
                        if (bSMBVal == 0x40)
                            bSMBVal = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)bSMBVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol6 = vt.DDRRef[pos1];
                    }
                    fVoltage = m_RefVol6;
                    break;
                case 24:
                    if (bHWAction && (SystemInfor(24) != ""))
                    {
                        m_VolOffset1 = getVolOffset(0);
                        // Exact match only. An offset that is not a multiple of 500 gives pos1 =
                        // -1.
                        pos1 = vt.VolOffset1.IndexOf(m_VolOffset1);
                    }
                    fVoltage = m_VolOffset1;
                    break;
                case 25:
                    if (bHWAction && (SystemInfor(25) != ""))
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf(m_VolOffset2);
                    }
                    fVoltage = m_VolOffset2;
                    break;
                case 26:
                    if (bHWAction && (SystemInfor(26) != ""))
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf(m_VolOffset3);
                    }
                    fVoltage = m_VolOffset3;
                    break;
                case 27:
                    if (bHWAction && (SystemInfor(27) != ""))
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf(m_VolOffset4);
                    }
                    fVoltage = m_VolOffset4;
                    break;
                case 28:
                    if (bHWAction && (SystemInfor(28) != ""))
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf(m_VolOffset5);
                    }
                    fVoltage = m_VolOffset5;
                    break;
                case 29:
                    if (bHWAction && (SystemInfor(29) != ""))
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf(m_VolOffset6);
                    }
                    fVoltage = m_VolOffset6;
                    break;
                case 39:
                    if (bHWAction && (SystemInfor(39) != ""))
                    {
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                    }
                    fVoltage = m_HWVol1 * 100.0f;
                    break;
                case 40:
                    if (bHWAction && (SystemInfor(40) != ""))
                    {
                        int count = 0;
                        // Retries the Super I/O read while it returns 0 or less, with at most
                        // seven reads. A persistent non-positive value is kept as is.
                        do
                        {
                            // The factor 2 scales this input's reading; the same applies to item
                            // 43.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2.0f;
                            if (count > 5) break;
                            count++;
                        } while (m_HWVol2 <= 0.0f);
                    }
                    fVoltage = m_HWVol2 * 100.0f;
                    break;
                case 41:
                    if (bHWAction && (SystemInfor(41) != ""))
                    {
                        int count = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                            if (count > 5) break;
                            count++;
                        } while (m_HWVol3 <= 0.0f);
                    }
                    fVoltage = m_HWVol3 * 100.0f;
                    break;
                case 42:
                    if (bHWAction && (SystemInfor(42) != ""))
                    {
                        int count = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(133);
                            if (count > 5) break;
                            count++;
                        } while (m_HWVol4 <= 0.0f);
                    }
                    fVoltage = m_HWVol4 * 100.0f;
                    break;
                case 43:
                    if (bHWAction && (SystemInfor(43) != ""))
                    {
                        int count = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(128) * 2.0f;
                            if (count > 5) break;
                            count++;
                        } while (m_HWVol5 <= 0.0f);
                    }
                    fVoltage = m_HWVol5 * 100.0f;
                    break;
                case 44:
                    if (bHWAction && (SystemInfor(44) != ""))
                    {
                        int count = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(142);
                            if (count > 5) break;
                            count++;
                        } while (m_HWVol6 <= 0.0f);
                    }
                    fVoltage = m_HWVol6 * 100.0f;
                    break;
                case 45:
                    if (bHWAction && (SystemInfor(45) != ""))
                    {
                        int count = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (count > 5) break;
                            count++;
                        } while (m_HWVol7 <= 0.0f);
                    }
                    fVoltage = m_HWVol7 * 100.0f;
                    break;
            }
            return fVoltage / VOLT_UNIT;
        }

        /// <summary>
        /// Returns the table index of the default setting, or -1 when the default is not in the
        /// table. Item 0 stays -1 when its label is empty.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double value = -1;
            switch (Vol)
            {
                case 4:
                    float defaultvalue = 0.0f;
                    defaultvalue = getDefaultRingMutilper();
                    if ((int)defaultvalue == 0 || (int)defaultvalue == 80)
                    {
                        value = 0;
                    }
                    else
                    {
                        // The default ring ratio is truncated to a whole ratio before lookup; 0 or
                        // 80 selects index 0.
                        value = vt.RingRatio.IndexOf((float)((int)defaultvalue));

                    }
                    break;
                case 5:
                    int maxratio=0;
                    int minratio=0;
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref maxratio,ref minratio);
                    value=vt.Multiplier.IndexOf((float)maxratio);
                    break;
                case 0:
                    if (SystemInfor(1) != "")
                    {
                        int bit = 0;
                        bit = Class_PELRAVELCommService.readMemory(0xFED15998);
                        value = Convert.ToDouble(vt.GPURatio.IndexOf(bit));
                    }
                    break;
                case 7:
                    long vol007 = 180000;
                    // The Auto slot is chosen only when the table starts with -1. Vol1 has no Auto
                    // entry, so it looks up 180000 (1.8 V) at index 600.
                    if (vt.Vol1[0] < 0) vol007 = -1;
                    value = vt.Vol1.IndexOf(vol007);
                    break;
                case 8:
                    long vol01 = 120000;
                    if (vt.Vol2[0] < 0) vol01 = -1;
                    value = vt.Vol2.IndexOf(vol01);
                    break;
                case 9:
                    long vol02 = 120000;
                    if (vt.Vol3[0] < 0) vol02 = -1;                  
                    value = vt.Vol3.IndexOf(vol02);
                    break;
                case 10:
                    // The default for SMBus rails is whichever entry maps to register value 0:
                    // index 0 for Vol4/Vol5 and index 126 for Vol6.
                    value = vt.Vol4ToSMBVal.IndexOf(0x00);
                    break;
                case 11:
                    value = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                case 12:
                    value = vt.Vol6ToSMBVal.IndexOf(0x00);
                    break;
                case 14:
                case 15:
                case 16:
                case 17:
                case 19:
                    value = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case 18:
                    long vol05 = 100000;
                    if (vt.DDRRef5[0] < 0) vol05 = -1;                  
                    value = vt.DDRRef5.IndexOf(vol05);
                    break;
                case 24:
                case 25:
                case 26:
                case 27:
                case 28:
                case 29:
                    // All offset items use VolOffset2 for the default; value 0 is at index 0 in
                    // each offset table.
                    value = vt.VolOffset2.IndexOf(0x00);
                    break;
                default:
                    break;
            }

            return value;
        }

        /// <summary>
        /// pos indexes the table directly, so it must be a valid index for that item. Upper limits
        /// are inclusive: a value equal to the threshold already warns.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool result = false;

            switch (Vtype)
            {
                case 6:
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper ||  vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        result = true;
                    break;
                case 7:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        result = true;
                    break;
                case 8:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        result = true;
                    break;
                case 9:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        result = true;
                    break;
                case 10:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        result = true;
                    break;
                case 11:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        result = true;
                    break;
                case 12:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        result = true;
                    break;
                case 14:
                case 15:
                case 16:
                case 17:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        result = true;
                    break;
                case 18:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        result = true;
                    break;
                case 19:
                    result = false;
                    break;
                case 24:
                case 25:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        result = true;
                    break;
                case 26:
                    if( vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        result = true;
                    break;
                case 27:
                case 28:
                case 29:
                    if ( vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        result = true;
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// maxIndex is the entry nearest the threshold, found with the same distance rule as
        /// getVol. Items 24/25 share VolOffset2_Upper against VolOffset1, and items 27-29 share
        /// VolOffset4_Upper. Unknown types leave both refs untouched.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case 6:
                    // FSB looks for an exact match. A missing lower bound falls back to the first
                    // entry, and a missing upper bound falls back to the last.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count() - 1;
                    break;
                case 7:
                    minIndex = 0;
                    maxIndex = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First()) > -1 ? vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First()) : 0;
                    break;
                case 8:
                    minIndex = 0;
                    maxIndex = vt.Vol2.IndexOf(vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First()) > -1 ? vt.Vol2.IndexOf(vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First()) : 0;
                    break;
                case 9:
                    minIndex = 0;
                    maxIndex = vt.Vol3.IndexOf(vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First()) > -1 ? vt.Vol3.IndexOf(vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First()) : 0;
                    break;
                case 10:
                    minIndex = 0;
                    maxIndex = vt.Vol4.IndexOf(vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First()) > -1 ? vt.Vol4.IndexOf(vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First()) : 0;
                    break;
                case 11:
                    minIndex = 0;
                    maxIndex = vt.Vol5.IndexOf(vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First()) > -1 ? vt.Vol5.IndexOf(vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First()) : 0;
                    break;
                case 12:
                    minIndex = 0;
                    maxIndex = vt.Vol6.IndexOf(vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First()) > -1 ? vt.Vol6.IndexOf(vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First()) : 0;
                    break;
                case 14:
                case 15:
                case 16:
                case 17:
                    minIndex = 0;
                    maxIndex = vt.DDRRef.IndexOf(vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First()) > -1 ? vt.DDRRef.IndexOf(vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First()) : 0;         
                    break;
                case 18:
                    minIndex = 0;
                    maxIndex = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First()) > -1 ? vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First()) : 0;               
                    break;
                case 24:
                case 25:
                    minIndex = 0;
                    maxIndex = vt.VolOffset1.IndexOf(vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset2_Upper, p)).First()) > -1 ? vt.VolOffset1.IndexOf(vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset2_Upper, p)).First()) : vt.VolOffset1.Count() - 1;
                    break;
                case 26:
                    minIndex = 0;
                    maxIndex = vt.VolOffset3.IndexOf(vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First()) > -1 ? vt.VolOffset3.IndexOf(vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First()) : vt.VolOffset3.Count() - 1;
                    break;
                case 27:
                case 28:
                case 29:
                    minIndex = 0;
                    maxIndex = vt.VolOffset4.IndexOf(vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First()) > -1 ? vt.VolOffset4.IndexOf(vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First()) : vt.VolOffset4.Count() - 1;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Absolute difference |a - b| in the truncated int domain. Table values are far below int
        /// range, so the casts do not overflow.
        /// </summary>
        private int GetVoltageDiscount(long a, long b)
        {
            int discount = (int)a - (int)b;
            double powp = Math.Pow(discount, 2);
            double sqrt = Math.Sqrt(powp);
            return (int)sqrt;
        }

        #region R Rail
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            // hw_GetnVolt(139) is the same input as item 39; here it is scaled by /1000 instead of
            // *100 / VOLT_UNIT.
            if (bHWAction) m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(139) / 1000.0f;
            return m_GPUSensorVolt;
        }
        #endregion

        #region Sensor Rail
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int count = 0;
                do
                {
                    // The Super I/O returns millivolts. The factor 16 and the divider multiplier
                    // (2, 1, 5, 11 per rail) give the rail voltage. All four readers use the same
                    // seven-read retry while the reading is 0 or less.
                    m_CPUSensorVolt = (Class_PELRAVELSuperIOService.hw4_GetVINVoltage(0x01, 0x66) / 1000.0f) * 16 * 2;
                    if (count > 5) break;
                    count++;
                } while (m_CPUSensorVolt <= 0.0f);
            }
            return m_CPUSensorVolt;
        }

        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int count = 0;
                do
                {
                    m_33SensorVolt = (Class_PELRAVELSuperIOService.hw4_GetVINVoltage(0x02, 0x60) / 1000.0f) * 16;
                    if (count > 5) break;
                    count++;
                } while (m_33SensorVolt <= 0.0f);
            }
            return m_33SensorVolt;
        }

        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int count = 0;
                do
                {
                    m_5SensorVolt = (Class_PELRAVELSuperIOService.hw4_GetVINVoltage(0x03, 0x68) / 1000.0f) * 16 * 5;
                    if (count > 5) break;
                    count++;
                } while (m_5SensorVolt <= 0.0f);
            }
            return m_5SensorVolt;
        }

        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int count = 0;
                do
                {
                    m_12SensorVolt = (Class_PELRAVELSuperIOService.hw4_GetVINVoltage(0x04, 0x67) / 1000.0f) * 16 * 11;
                    if (count > 5) break;
                    count++;
                } while (m_12SensorVolt <= 0.0f);
            }
            return m_12SensorVolt;
        }
        #endregion
        #region Table
        /// <summary>
        /// 1841 entries, 120000 + i*100: 1.2 V to 3.04 V in 1 mV steps. The ToSMBVal list is the
        /// step count and has the same index as the voltage list.
        /// </summary>
        void buildVolTable1()
        {
            for (int i = 0; i <= 1840; i++)
            {
                vt.Vol1ToSMBVal.Add(i);
                vt.Vol1.Add(120000 + Math.Abs(i * 184000 / 1840));
            }
        }

        /// <summary>
        /// Index 0 is Auto (-1), followed by 1301 entries at 80000 + i*100: 0.8 V to 2.1 V in 1 mV
        /// steps. Table index = step + 1.
        /// </summary>
        void buildVolTable2()
        {
            long i_max = 1300;
            long v_max = 210000;
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);
            for (int i = 0; i <= i_max; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(80000 + Math.Abs(i * (v_max - 80000) / i_max));
            }
        }
        void buildVolTable3()
        { 
            long i_max = 1300;
            long v_max = 210000;
            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);
            for (int i = 0; i <= i_max; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(80000 + Math.Abs(i * (v_max - 80000) / i_max));
            }       
        }
        /// <summary>
        /// 64 entries, 1.05 V to 1.68 V in 10 mV steps. Index equals the SMBus register value.
        /// </summary>
        void buildVolTable4()
        {
            for (int i = 0; i <= 63; i++)
            {
                vt.Vol4ToSMBVal.Add((byte)i);
                vt.Vol4.Add(105000 + (1000 * i));
            }
        }
        void buildVolTable5()
        {
            for (int i = 0; i <= 63; i++)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(150000 + (1000 * i));
            }
        }
        /// <summary>
        /// Register values 254 down to 129 give 24000 + (254-i)*1000, that is 0.24 V to 1.49 V, at
        /// indexes 0-125. Register values 0-127 give 1.5 V to 2.77 V at indexes 126-253. Register
        /// values 128 and 255 are not in the map.
        /// </summary>
        void buildVolTable6()
        {
            for (int i = 254; i >= 129; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(24000 + Math.Abs((i - 254) * 125000 / (-125)));
            }

            for (int i = 0; i <= 127; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(150000 + Math.Abs(i * (127000 / 127)));
            }
        }

        /// <summary>
        /// 991 entries at i*500: 0 to 4.95 V of offset in 5 mV steps. The six offset tables must
        /// stay identical because display and default code use one table for all six.
        /// </summary>
        void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 500);
            }
        }

        void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 500);
            }
        }

        void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 500);
            }
        }

        void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 500);
            }
        }

        void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 500);
            }
        }

        void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 500);
            }
        }

        /// <summary>
        /// Runs on thread-pool threads from the constructor. Each case must write only lists no
        /// other case writes, and must not depend on another table being built first.
        /// </summary>
        void buildTable(int Vol)
        {
                switch (Vol)
                {
                    case 0:
                        // The GPU, ring and CPU ratio tables are built only when empty, so a table
                        // that already holds entries keeps its existing contents.
                        if (vt.GPURatio.Count() == 0) CPU.BuildGPURatioTable(ref vt.GPURatio);
                        break;

                    case 3:
                        vt.PLLOverride.Add("Auto");
                        vt.PLLOverride.Add("Disabled");
                        vt.PLLOverride.Add("Enabled");

                        break;

                    case 4:
                        if (vt.RingRatio.Count() == 0) CPU.BuildRingRatioTable(ref vt.RingRatio);
                        break;
                    case 5:
                        if (vt.Multiplier.Count() == 0)
                            CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                        break;
                    case 6:
                        // The FSB table is appended on every call, with no emptiness check.
                        CPU.BuildFSBTable(ref vt.FSB);
                        break;
                    case 7:
                        if (SystemInfor(7) != "") buildVolTable1();
                        break;
                    case 8:
                        if (SystemInfor(8) != "") buildVolTable2();
                        break;
                    case 9:
                        if (SystemInfor(9) != "") buildVolTable3();
                        break;                
                    case 10:
                        if (SystemInfor(10) != "") buildVolTable4();
                        break;
                    case 11:
                        if (SystemInfor(11) != "") buildVolTable5();
                        break;
                    case 12:
                        if (SystemInfor(12) != "") buildVolTable6();
                        break;
                    case 14:
                       if (SystemInfor(14) != "") buildRefVolTable();
                       break;
                    case 18:
                        if (SystemInfor(18) != "") buildRefVolTable5();
                        break;
                    case 24:
                        if (SystemInfor(24) != "") buildVolOffsetTable1();
                        break;
                    case 25:
                        if (SystemInfor(25) != "") buildVolOffsetTable2();
                        break;
                    case 26:
                        if (SystemInfor(26) != "") buildVolOffsetTable3();
                        break;
                    case 27:
                        if (SystemInfor(27) != "") buildVolOffsetTable4();
                        break;
                    case 28:
                        if (SystemInfor(28) != "") buildVolOffsetTable5();
                        break;
                    case 29:
                        if (SystemInfor(29) != "") buildVolOffsetTable6();
                        break;
                    case 60:
                        csPhase1.Add("Auto");
                        csPhase1.Add("Disable");
                        break;
                    case 61:
                        csPhase2To6.Add("Auto");
                        csPhase2To6.Add("Disable");
                        break;
                    case 30: //Fan Threshold
                        string t;
                        for (int i = 1; i <= 50; i++)
                        {
                            t = (i * 100) + " rpm";
                            csFanThreshold.Add(t);
                        }
                        break;
                    case 53: //CPU Fan
                    case 54: //CPU Fan2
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

                    case 1:
                        break;
                    case 2:
                        break;
                    case 13:
                        break;
                    case 15:
                        break;
                    case 16:
                        break;
                    case 17:
                        break;
                    case 19:
                        break;
                    case 20:
                        break;
                    case 21:
                        break;
                    case 22:
                        break;
                    case 23:
                        break;
                    default:
                        break;
                }
            
    
        }
        /// <summary>
        /// Register values 63 down to 0 give 43500 + (63-i)*500, that is 0.435 V to 0.75 V, at
        /// indexes 0-63. Register values 65-80 give 77500 + (i-65)*2500, that is 0.775 V to 1.15 V,
        /// at indexes 64-79. Register value 64 has no entry.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 63; i >= 0; i--)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(43500 + Math.Abs((i-63) * 31500 / (-63)));
            }

            for (int i = 65; i <= 80; i++)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(77500 + Math.Abs((i - 65) * 37500 / 15));
            }
        }

        /// <summary>
        /// Index 0 is Auto (-1), followed by 0.8 V to 2.1 V in 1 mV steps, the same layout as
        /// Vol2/Vol3.
        /// </summary>
        private void buildRefVolTable5()
        {
            long i_max = 1300;
            long v_max = 210000;
            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);
            for (int i = 0; i <= i_max; i++)
            {
                vt.DDRRef5ToSMBVal.Add(i);
                vt.DDRRef5.Add(80000 + Math.Abs(i * (v_max - 80000) / i_max));
            }
        }
        #endregion

        public override int getIndexFromMBTable(int Type, byte result)
        {
            return 0;
        }
        #endregion

        #region Fan Control
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            // Blocks the caller in 50 ms steps until a concurrent fan write finishes. The flag is
            // a plain bool, so this relies on the writer clearing it.
            while (bsetFanControl)
            {
                System.Threading.Thread.CurrentThread.Join(50);
            }

            int result = 0;
            switch (Fan)
            {
                case 53:
                    result = Class_PELRAVELSuperIOService.hw4_getFanControl(96, ref CPUFanSpeed);
                    break;
                case 54:
                    result = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;
                case 55:
                    result = Class_PELRAVELSuperIOService.hw4_getFanControl(97, ref CPUFanSpeed);
                    break;
                case 56:
                    result = Class_PELRAVELSuperIOService.hw4_getFanControl(98, ref CPUFanSpeed);
                    break;
                case 57:
                    result = Class_PELRAVELSuperIOService.hw_getnFanControl(17, ref CPUFanSpeed);
                    break;
                case 58:
                    result = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Fixed positions into the DefaultValue list loaded in the constructor. Items 54 and 58
        /// read the same slot.
        /// </summary>
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int result = 0;

            switch (Fan)
            {
                case 53:
                    result = DefaultValue[0];
                    break;
                case 54:
                    result = DefaultValue[45];
                    break;
                case 55:
                    result = DefaultValue[5];
                    break;
                case 56:
                    result = DefaultValue[10];
                    break;
                case 57:
                    result = DefaultValue[47];
                    break;
                case 58:
                    result = DefaultValue[45];
                    break;
            }

            return result;
        }

        /// <summary>
        /// pos 0-3 selects duty 100/75/50/25 %, with matching 8-bit PWM 255/191/127/63 (about
        /// duty*255/100). Out-of-range pos falls back to 50 %. The flag is cleared only on normal
        /// return, so an exception here leaves readers waiting.
        /// </summary>
        public override void setFanControl(int Fan, int pos)
        {
            bsetFanControl = true;

            int duty = 0;
            int pwm = 0;

            switch (pos)
            {
                case 0:
                    duty = 100;
                    pwm = 255;
                    break;
                case 1:
                    duty = 75;
                    pwm = 191;
                    break;
                case 2:
                    duty = 50;
                    pwm = 127;
                    break;
                case 3:
                    duty = 25;
                    pwm = 63;
                    break;
                default:
                    duty = 50;
                    pwm = 127;
                    break;
            }

            switch (Fan)
            {
                case 53://CPU Fan
                    // Fans 53, 55 and 56 use the hw4 interface: switch the fan to manual mode
                    // first, then write the duty.
                    Class_PELRAVELSuperIOService.hw4_setFanMode(0, 1);
                    Class_PELRAVELSuperIOService.hw4_setFanControl(40, duty);
                    break;
                case 54:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 53, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 54, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 55, pwm);
                    // Fans 54, 57 and 58 use register writes on the n-interface: mode byte,
                    // registers 53-55 and PWM, then a flat temperature curve with min = max =
                    // duty.
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, duty, duty, 0x20, 0x20, 0x20, 0x79);
                    break;
                case 55:
                    Class_PELRAVELSuperIOService.hw4_setFanMode(1, 1);
                    Class_PELRAVELSuperIOService.hw4_setFanControl(41, duty);
                    break;
                case 56:
                    Class_PELRAVELSuperIOService.hw4_setFanMode(2, 1);
                    Class_PELRAVELSuperIOService.hw4_setFanControl(42, duty);
                    break;
                case 57:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 53, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 54, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 55, pwm);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, duty, duty, 0x20, 0x20, 0x20, 0x77);
                    break;
                case 58://SideFan2
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 53, 0x00);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 54, 0x01);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 55, pwm);

                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, duty, duty, 0x20, 0x20, 0x20, 0x77);
                    break;
            }

            bsetFanControl = false;
        }

        public override string FanControlPosToValue(int pos)
        {
            string result = "";

            // pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as
            // setFanControl and csFanCtl.
            int duty = 100 - pos * 25;
            result = string.Format("{0}", duty);
            result += " %";

            return result;
        }

        public override void getFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            while (bsetFanControl)
            {
                System.Threading.Thread.CurrentThread.Join(50);
            }

            int low = 0, med = 0, mlow = 0, mhigh = 0, run = 0;
            byte result = 0;

            switch (FanControl)
            {
                case 53:
                    Class_PELRAVELSuperIOService.hw4_getFanTempControl(0x28, ref LowTemp, ref med, ref mlow, ref HighTemp);
                    Class_PELRAVELSuperIOService.hw4_getFanSpeedControl(0x28, ref MinSpeed, ref mlow, ref mhigh, ref run, ref MaxSpeed);
                    // Converts a 0-255 PWM byte to a whole percent. Example: 128 gives
                    // (501.96+5)/10 = 50.
                    MinSpeed = (int)(((MinSpeed / 255.0f) * 1000.0f + 5) / 10);
                    MaxSpeed = (int)(((MaxSpeed / 255.0f) * 1000.0f + 5) / 10);
                    break;
                case 54:
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x27);
                    MinSpeed = (int)(((result / 255.0f) * 1000.0f + 5) / 10);
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x2A);
                    MaxSpeed = (int)(((result / 255.0f) * 1000.0f + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    break;
                case 55:
                    Class_PELRAVELSuperIOService.hw4_getFanTempControl(0x29, ref LowTemp, ref med, ref mlow, ref HighTemp);
                    Class_PELRAVELSuperIOService.hw4_getFanSpeedControl(0x29, ref MinSpeed, ref mlow, ref mhigh, ref run, ref MaxSpeed);
                    MinSpeed = (int)(((MinSpeed / 255.0f) * 1000.0f + 5) / 10);
                    MaxSpeed = (int)(((MaxSpeed / 255.0f) * 1000.0f + 5) / 10);
                    break;
                case 56:
                    Class_PELRAVELSuperIOService.hw4_getFanTempControl(0x2A, ref LowTemp, ref med, ref mlow, ref HighTemp);
                    Class_PELRAVELSuperIOService.hw4_getFanSpeedControl(0x2A, ref MinSpeed, ref mlow, ref mhigh, ref run, ref MaxSpeed);
                    MinSpeed = (int)(((MinSpeed / 255.0f) * 1000.0f + 5) / 10);
                    MaxSpeed = (int)(((MaxSpeed / 255.0f) * 1000.0f + 5) / 10);
                    break;
                case 57:
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x27);
                    MinSpeed = (int)(((result / 255.0f) * 1000.0f + 5) / 10);
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x2A);
                    MaxSpeed = (int)(((result / 255.0f) * 1000.0f + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x24);
                    break;
                case 58://SideFan2
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x27);
                    MinSpeed = (int)(((result / 255.0f) * 1000.0f + 5) / 10);
                    result = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x2A);
                    MaxSpeed = (int)(((result / 255.0f) * 1000.0f + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    break;
            }
        }

        public override void getAutoFan(int FanControl, ref int MinSpeed, ref int MaxSpeed)
        {
            switch (FanControl)
            {
                case 53:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan3(0x28, ref MinSpeed, ref MaxSpeed);
                    break;
                case 54:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref MaxSpeed);
                    break;
                case 55:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan3(0x29, ref MinSpeed, ref MaxSpeed);
                    break;
                case 56:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan3(0x2A, ref MinSpeed, ref MaxSpeed);
                    break;
                case 57:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(3, ref MinSpeed, ref MaxSpeed);
                    break;
                case 58:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref MaxSpeed);
                    break;
            }
        }

        /// <summary>
        /// Default curve comes from fixed DefaultValue positions; the byte cast keeps only the low
        /// 8 bits of each entry. Items 54 and 58 read the same positions.
        /// </summary>
        public override void getDefaultFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            byte low = 0;

            switch (FanControl)
            {
                case 53:
                    low = (byte)DefaultValue[1];
                    MinSpeed = (int)((((float)low / 255.0f) * 1000.0f + 5) / 10);
                    low = (byte)DefaultValue[2];
                    MaxSpeed = (int)((((float)low / 255.0f) * 1000.0f + 5) / 10);
                    LowTemp = (byte)DefaultValue[3];
                    HighTemp = (byte)DefaultValue[4];
                    break;
                case 54:
                    low = (byte)DefaultValue[1];
                    MinSpeed = (int)((((float)low / 255.0f) * 1000.0f + 5) / 10);
                    low = (byte)DefaultValue[4];
                    MaxSpeed = (int)((((float)low / 255.0f) * 1000.0f + 5) / 10);
                    LowTemp = (byte)DefaultValue[6];
                    HighTemp = (byte)DefaultValue[8];
                    break;
                case 55:
                    low = (byte)DefaultValue[6];
                    MinSpeed = (int)((((float)low / 255.0f) * 1000.0f + 5) / 10);
                    low = (byte)DefaultValue[7];
                    MaxSpeed = (int)((((float)low / 255.0f) * 1000.0f + 5) / 10);
                    LowTemp = (byte)DefaultValue[8];
                    HighTemp = (byte)DefaultValue[9];
                    break;
                case 56:
                    low = (byte)DefaultValue[11];
                    MinSpeed = (int)((((float)low / 255.0f) * 1000.0f + 5) / 10);
                    low = (byte)DefaultValue[12];
                    MaxSpeed = (int)((((float)low / 255.0f) * 1000.0f + 5) / 10);
                    LowTemp = (byte)DefaultValue[13];
                    HighTemp = (byte)DefaultValue[14];
                    break;
                case 57:
                    low = (byte)DefaultValue[19];
                    MinSpeed = (int)((((float)low / 255.0f) * 1000.0f + 5) / 10);
                    low = (byte)DefaultValue[22];
                    MaxSpeed = (int)((((float)low / 255.0f) * 1000.0f + 5) / 10);
                    LowTemp = (byte)DefaultValue[24];
                    HighTemp = (byte)DefaultValue[26];
                    break;
                case 58:
                    low = (byte)DefaultValue[1];
                    MinSpeed = (int)((((float)low / 255.0f) * 1000.0f + 5) / 10);
                    low = (byte)DefaultValue[4];
                    MaxSpeed = (int)((((float)low / 255.0f) * 1000.0f + 5) / 10);
                    LowTemp = (byte)DefaultValue[6];
                    HighTemp = (byte)DefaultValue[8];
                    break;
            }
        }

        /// <summary>
        /// Sets bsetFanControl like setFanControl, with the same clear-on-return rule. Fans
        /// 53/55/56 switch to smart mode (mode 0) before loading the curve. On the n-interface
        /// fans, LowTemp is passed twice, as both the low and the middle point.
        /// </summary>
        public override void setFanTempControl(int FanControl, int MinSpeed, int MaxSpeed, int LowTemp, int HighTemp, bool HW2 = false)
        {
            bsetFanControl = true;

            switch (FanControl)
            {
                case 53:
                    Class_PELRAVELSuperIOService.hw4_setFanMode(0, 0);
                    Class_PELRAVELSuperIOService.hw4_setSmartFanSpeed(0x28, MinSpeed, MaxSpeed, LowTemp, HighTemp, 0x00);
                    break;
                case 54:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 53, 0x65);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 54, 0x00);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x79);
                    break;
                case 55:
                    Class_PELRAVELSuperIOService.hw4_setFanMode(1, 0);
                    Class_PELRAVELSuperIOService.hw4_setSmartFanSpeed(0x29, MinSpeed, MaxSpeed, LowTemp, HighTemp, 0x00);
                    break;
                case 56:
                    Class_PELRAVELSuperIOService.hw4_setFanMode(2, 0);
                    Class_PELRAVELSuperIOService.hw4_setSmartFanSpeed(0x2A, MinSpeed, MaxSpeed, LowTemp, HighTemp, 0x00);
                    break;
                case 57:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 53, 0x65);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 54, 0x00);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    break;
                case 58://SideFan2
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 53, 0x65);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 54, 0x00);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    break;
            }

            bsetFanControl = false;
        }

        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setnAutoFan3();
        }

        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetAutoFanEnd3();
        }

        /// <summary>
        /// For fans 53/55/56, bits 0/1/2 of hw4 register 0x0A are tested, and a set bit reports
        /// false. For the n-interface fans, an upper nibble of 0 in the mode register or a
        /// high-temperature point below 40 also reports false.
        /// </summary>
        public override bool GetFanMode(int Fan)
        {
            int type = Class_PELRAVELSuperIOService.hw4_getFanMode(0x0A, 0);
            int low = 0;
            switch (Fan)
            {
                case 53:
                    if ((type & 0x01) == 0x01) return false;
                    break;
                case 54:
                    type = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x02);
                    low = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    if ((type & 0xF0) == 0x00 || low < 40) return false;
                    break;
                case 55:
                    if (((type & 0x02) >> 1) == 0x01) return false;
                    break;
                case 56:
                    if (((type & 0x04) >> 2) == 0x01) return false;
                    break;
                case 57:
                    type = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x02);
                    low = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x24);
                    if ((type & 0xF0) == 0x00 || low < 40) return false;
                    break;
                case 58://SideFan2
                    type = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x02);
                    low = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    if ((type & 0xF0) == 0x00 || low < 40) return false;
                    break;
            }

            return true;
        }

        /// <summary>
        /// Mirrors GetFanMode using the stored defaults: DefaultValue[15] stands in for register
        /// 0x0A, and the listed positions stand in for the mode and temperature registers.
        /// </summary>
        public override bool GetDefaultFanMode(int Fan)
        {
            int type = DefaultValue[15];
            int low = 0;
            switch (Fan)
            {
                case 53:
                    if ((type & 0x01) == 0x01) return false;
                    break;
                case 54:
                    type = DefaultValue[0];
                    low = DefaultValue[8];
                    if ((type & 0xF0) == 0x00 || low < 40) return false;
                    break;
                case 55:
                    if (((type & 0x02) >> 1) == 0x01) return false;
                    break;
                case 56:
                    if (((type & 0x04) >> 2) == 0x01) return false;
                    break;
                case 57:
                    type = DefaultValue[18];
                    low = DefaultValue[26];
                    if ((type & 0xF0) == 0x00 || low < 40) return false;
                    break;
                case 58://SideFan2
                    type = DefaultValue[0];
                    low = DefaultValue[8];
                    if ((type & 0xF0) == 0x00 || low < 40) return false;
                    break;
            }

            return true;
        }
        #endregion

        #region Power
        public override double getPowerCardValue(int pw)
        {
            bool p = false;
            return 0;
        }

        public override string getPowerCardVoltValue(int pw)
        {
            string str = "";
            double value = getPowerCardValue(pw);
            str = (value * VOLT_STEP).ToString("#0.0000");
            return str;
        }

        public override string getPowerCardAmpValue()
        {
            double value1 = 0.0;
            double value2 = 0.0;
            double value3 = 0.0;
            double result = 0.0;

            value1 = getPowerCardValue((int)POWERCARD.V1);
            value2 = getPowerCardValue((int)POWERCARD.V2);
            value3 = getPowerCardValue((int)POWERCARD.V3);

            // Per-rail current conversion from the raw power-card reading times VOLT_STEP. The
            // watt versions multiply these by 3.3, 5 and 12 V.
            value1 = value1 * 8 / 54.214 + 1;
            value2 = value2 * 8 / 52.56959;
            value3 = (value3 * 8 - 80.832) / 88.9467 + 1;

            result = value1 + value2 + value3;

            string str = String.Format("{0:00.00} A", result);
            return str;
        }

        public override string getPowerCardWattValue()
        {
            double value1 = 0.0;
            double value2 = 0.0;
            double value3 = 0.0;
            double result = 0.0;

            value1 = getPowerCardValue((int)POWERCARD.V1);
            value2 = getPowerCardValue((int)POWERCARD.V2);
            value3 = getPowerCardValue((int)POWERCARD.V3);

            value1 = (value1 * 8 / 54.214 + 1) * 3.3;
            value2 = value2 * 8 / 52.56959 * 5;
            value3 = ((value3 * 8 - 80.832) / 88.9467 + 1) * 12;

            result = value1 + value2 + value3;

            string str = String.Format("{0:00.00} W", result);

            return str;
        }

        public override string getPowerCardWattValue(int pw)
        {
            double value = getPowerCardValue(pw);
            string str = "";
            // A non-positive reading is reported as 0 W instead of being run through the offset
            // formulas, which would give a non-zero value.
            if (value > 0)
            {
                switch (pw)
                {
                    case (int)POWERCARD.V1:
                        value = (value * 8 / 54.214 + 1) * 3.3;
                        break;
                    case (int)POWERCARD.V2:
                        value = value * 8 / 52.56959 * 5;
                        break;
                    case (int)POWERCARD.V3:
                        value = ((value * 8 - 80.832) / 88.9467 + 1) * 12;
                        break;
                }
            }
            else value = 0.0;

            str = String.Format("{0:00.00} W", value);

            return str;
        }

        #region GreenPower
        public override int getGPMode()
        {
            return GPMode;
        }

        public override void setGPMode(int _mode)
        {
            GPMode = _mode;
        }

        /// <summary>
        /// Mode 0 takes the CPU phase count from SystemInfor(68, 8) ("8") and sets phase items
        /// 61-65 to 1. Modes 1 and 2 set every phase to 0. Mode 2 additionally selects the rail one
        /// table step below vtt.
        /// </summary>
        public override void runGPMode()
        {
            switch (GPMode)
            {
                case 0:
                    if (SystemInfor(60) != "") setPhase(60, (int)Convert.ToDouble(SystemInfor(68, 8)));
                    if (SystemInfor(61) != "") setPhase(61, 1);
                    if (SystemInfor(62) != "") setPhase(62, 1);
                    if (SystemInfor(63) != "") setPhase(63, 1);
                    if (SystemInfor(64) != "") setPhase(64, 1);
                    if (SystemInfor(65) != "") setPhase(65, 1);
                    if (vttVol >= 0 && vtt >= 0) setVol(vttVol, vtt);
                    break;
                case 1:
                    if (SystemInfor(60) != "") setPhase(60, 0);
                    if (SystemInfor(61) != "") setPhase(61, 0);
                    if (SystemInfor(62) != "") setPhase(62, 0);
                    if (SystemInfor(63) != "") setPhase(63, 0);
                    if (SystemInfor(64) != "") setPhase(64, 0);
                    if (SystemInfor(65) != "") setPhase(65, 0);
                    if (vttVol >= 0 && vtt >= 0) setVol(vttVol, vtt);
                    break;
                case 2:
                    if (SystemInfor(60) != "") setPhase(60, 0);
                    if (SystemInfor(61) != "") setPhase(61, 0);
                    if (SystemInfor(62) != "") setPhase(62, 0);
                    if (SystemInfor(63) != "") setPhase(63, 0);
                    if (SystemInfor(64) != "") setPhase(64, 0);
                    if (SystemInfor(65) != "") setPhase(65, 0);
                    if (vttVol >= 0 && vtt >= 1) setVol(vttVol, vtt - 1);
                    break;
            }
        }

        /// <summary>
        /// Iout is clamped but not used further; the result is the efficiency alone.
        /// </summary>
        public override double getPowerSaving(bool bHWAction = false)
        {
            int Iout = (int)getIout(bHWAction);
            if (Iout > 100) Iout = 90;

            double efficiency = getEfficiency(bHWAction);

            System.Random random = new Random();
            int rand = random.Next(1, 10);
            if (efficiency < 0.0) efficiency = 2 / rand;

            return efficiency;
        }

        public override string getPowerSavingValue()
        {
            string result = "";

            result = string.Format("{0:00.0} %", getPowerSaving());

            return result;
        }
        #endregion
        #endregion

        #region Overclock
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
            if (bHWAction)
            {
                m_OCGenie = 0;
                // m_OCGenie is set to 0 just above, so a hardware check returns true; without
                // bHWAction it returns false.
                result = (m_OCGenie == 1 ? false : true);
            }
            return result;
        }
        #endregion
        #region Dr.Power Monitor
        #region LED
        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool result = false;
            switch (LED)
            {
                case 67:
                    if (bHWAction && (SystemInfor(67) != ""))
                    {
                        m_Led1 = true;
                    }
                    // LED results are inverted: the stored true means the LED reads as off. Only
                    // LED 68 has real hardware behind it (GPIO 5.1), which is enabled before being
                    // read.
                    result = !m_Led1;
                    break;
                case 68:
                    if (bHWAction && (SystemInfor(68) != ""))
                    {
                        Class_PELRAVELSuperIOService.hw_enableGPIO(5, 1);
                        m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(5, 1));
                    }
                    result = !m_Led2;
                    break;
                case 69:
                    if (bHWAction && (SystemInfor(69) != ""))
                    {
                        m_Led3 = true;
                    }
                    result = !m_Led3;
                    break;
                case 70:
                    if (bHWAction && (SystemInfor(70) != ""))
                    {
                        m_Led4 = true;
                    }
                    result = !m_Led4;
                    break;
                case 71:
                    if (bHWAction && (SystemInfor(71) != ""))
                    {
                        m_Led5 = true;
                    }
                    result = !m_Led5;
                    break;
                case 72:
                    if (bHWAction && (SystemInfor(72) != ""))
                    {
                        m_Led6 = true;
                    }
                    result = !m_Led6;
                    break;
                case 73:
                    if (bHWAction && (SystemInfor(73) != ""))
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
                case 67:
                    if (SystemInfor(67) != "") { }
                    break;
                case 68:
                    // Active-low: ON drives GPIO 5.1 to 0.
                    if (SystemInfor(68) != "") Class_PELRAVELSuperIOService.hw_setOutputGPIO(5, 1, ON ? 0 : 1, -1, -1, -1);
                    break;
                case 69:
                    if (SystemInfor(69) != "") { }
                    break;
                case 70:
                    if (SystemInfor(70) != "") { }
                    break;
                case 71:
                    if (SystemInfor(71) != "") { }
                    break;
                case 72:
                    if (SystemInfor(72) != "") { }
                    break;
                case 73:
                    if (SystemInfor(73) != "") { }
                    break;
            }
        }
        #endregion
        #region Temperature
        /// <summary>
        /// Converts a raw DrMOS byte to °C using one quadratic below 128 and another from 128 up.
        /// Example: 100 gives -13 + 88.32 + 60.623 = 135.
        /// </summary>
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double value = 0;
            if (MOSTemp < 128)
                value = -0.0013 * (MOSTemp * MOSTemp) + 0.8832 * MOSTemp + 60.623;
            else
                value = -0.0029 * (MOSTemp * MOSTemp) - 0.1207 * MOSTemp + 111.63;
            return (int)value;
        }
        #endregion
        #region Iout Vout PGood
        public override double getIin(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }

            // Returns m_Vin, the same field as getVin.
            return Math.Max(m_Vin, 0.0);
        }

        public override double getIout(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }

            return Math.Max(m_Iout, 0.0);
        }

        public override double getVin(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(m_Vin, 0.0);
        }

        public override double getVout(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }

            return Math.Max(m_Vout, 0.0);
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
            double result = 0.0;
            double pin = getPin(bHWAction);
            double pout = getPout(bHWAction);

            // pin of 0 gives an infinite or NaN ratio. Results above 100 % are reported as 90.
            result = pout / pin * 100;

            if (result > 100) result = 90;

            return Math.Max(result, 0.0);
        }

        public override string getPoutValue()
        {
            string result = "";

            result = string.Format("{0:00.000} W", getPout());

            return result;
        }

        public override string getEfficiencyValue()
        {
            string result = "";

            result = string.Format("{0:00.0} %", getEfficiency());

            return result;
        }
        #endregion
        #region Phase
        public override bool checkCPUAutoPhase()
        {
            return uP1618.checkCPUAutoPhase((byte)DEVICE_SLAVE_ADDRESS.CPU_PHASE, apsconfig);
        }
        #endregion
        #region Phase
        /// <summary>
        /// The phase value packs two nibbles: the upper nibble indexes csPhase2To6 (0 Auto, 1
        /// Disable) and the lower nibble is a phase count. Item 60 shows the count and items 61-65
        /// show the upper nibble. The csPhase2To6 index must be 0 or 1.
        /// </summary>
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int result = 0x00;
            switch (Phase)
            {
                case 60:
                    if (bHWAction)
                    {
                        if (SystemInfor(60) != "") m_Phase1 = getPhase1();
                    }
                    result = m_Phase1;
                    sPhase = Convert.ToString(result & 0x0F) + " phase";
                    break;
                case 61:
                    if (bHWAction)
                    {
                        if (SystemInfor(61) != "") m_Phase2 = getPhase2();
                    }
                    result = m_Phase2;
                    // getPhase2-6 return 0 or 1, so the upper nibble is always 0 and these always
                    // show "Auto".
                    sPhase = csPhase2To6[(result & 0xF0) >> 4];
                    break;
                case 62:
                    if (bHWAction)
                    {
                        if (SystemInfor(62) != "") m_Phase3 = getPhase3();
                    }
                    result = m_Phase3;
                    sPhase = csPhase2To6[(result & 0xF0) >> 4];
                    break;
                case 63:
                    if (bHWAction)
                    {
                        if (SystemInfor(63) != "") m_Phase4 = getPhase4();
                    }
                    result = m_Phase4;
                    sPhase = csPhase2To6[(result & 0xF0) >> 4];
                    break;
                case 64:
                    if (bHWAction)
                    {
                        if (SystemInfor(64) != "") m_Phase5 = getPhase5();
                    }
                    result = m_Phase5;
                    sPhase = csPhase2To6[(result & 0xF0) >> 4];
                    break;
                case 65:
                    if (bHWAction)
                    {
                        if (SystemInfor(65) != "") m_Phase6 = getPhase6();
                    }
                    result = m_Phase6;
                    sPhase = csPhase2To6[(result & 0xF0) >> 4];
                    break;
                case 135:
                    if (bHWAction && ((SystemInfor(60) == "CPU Phase Mode")||(SystemInfor(60) == "CPU Phase")))
                    {
                        // svidBit is fixed at 0, so this always reports Auto with m_svid 0 when
                        // the phase label matches.
                        int svidBit = 0;
                        switch (svidBit)
                        {
                            case 0x00:
                                m_svid = 0x00;
                                sPhase = "Auto";
                                break;
                            case 0x20:
                                m_svid = 0x02;
                                sPhase = "Disabled";
                                break;
                        }
                    }
                    result = m_svid;
                    break;
            }
            return result;
        }

        int getPhase1()
        { 
            // Upper nibble: 0 when auto phase is active, 1 otherwise. Lower nibble: 2 plus the
            // number of the three GPIOs 7.5-7.7 that read 1, giving 2-5 phases.
            int result = (checkCPUAutoPhase() == true ? 0x00 : 0x01) << 4;
            int bit = 0x02;
            int gpio5 = Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 0x05);
            int gpio6 = Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 0x06);
            int gpio7 = Class_PELRAVELSuperIOService.hw_getGPIO(0x07, 0x07);
            
            bit += gpio5 + gpio6 + gpio7;
            return result + bit;
        }

        int getPhase2()
        {
            short m = (short)Class_PELRAVELCommService.readIOPort(0x50C);
            m &= 1;
            // Inverts bit 0 of I/O port 0x50C: a set bit reports 0.
            return m == 0x01 ? 0x00 : 0x01;
        }

        int getPhase3()
        {
            return 1; //H81 don't have CCU3
        }

        int getPhase4()
        {
            return 1; //H81 don't have CCU4
        }

        int getPhase5()
        {
            return 1; //H81 don't have CCU5
        }

        int getPhase6()
        {
            return 1; //H81 don't have CCU6
        }


        public override void setPhase(int Phase, int PhaseNum)
        {
            switch (Phase)
            {
                case 60:
                    if (SystemInfor(60) != "") setPhase1(PhaseNum);
                    break;
                case 61:
                    if (SystemInfor(61) != "") setPhase2(PhaseNum);
                    break;
                case 62:
                    if (SystemInfor(62) != "") setPhase3(PhaseNum);
                    break;
                case 63:
                    if (SystemInfor(63) != "") setPhase4(PhaseNum);
                    break;
                case 64:
                    if (SystemInfor(64) != "") setPhase5(PhaseNum);
                    break;
                case 65:
                    if (SystemInfor(65) != "") setPhase6(PhaseNum);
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
        #endregion
        #region FreeControl
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            byte result = 0;
            switch (FuncType)
            {
                // CMOS 0xEC bit 5 is reported as the value. BitArray numbers bits from the least
                // significant, so bit 5 is the 0x20 mask.
                case 0: // CCU Control by BIOS
                    int bit = 0x05;
                    byte al = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC)); //01110010
                    BitArray loadBits = new BitArray(new byte[] { al });
                    int i = loadBits[bit] ? (int)1 : (int)0;
                    result = loadBits[bit] ? (byte)1 : (byte)0;
                    break;
                case 1: // CCU Control by GreenPower
                    int bit2 = 0x04;
                    byte al2 = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC)); //01110010
                    BitArray loadBits2 = new BitArray(new byte[] { al2 });
                    bool[] arBit = new bool[loadBits2.Count];
                    loadBits2.CopyTo(arBit, 0);
                    byte[] buffer = arBit.Select(bitValue => (byte)(bitValue ? 1 : 0)).ToArray();
                    result = buffer[bit2];
                    break;
                case 2: // CPU Loadline Calibration
                    // The low 6 bits hold the loadline level; the top two bits are written as
                    // flags by setCMOSFunc and masked off here.
                    result = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xED)); //01110010
                    result = (byte)(result & 0x3F);

                    string brand = "";
                    string name = "";
                    string bit_type = "";
                    Class_MSICPUService.getCPUInfo_Name(ref brand, ref name, ref bit_type);
                    if (name.ToUpper() == "2600K")
                        if (result <= 0x1B) result = 27;
                    break;
                case 3: // PLL Override Control
                    byte AF = 0x06;
                    byte BF = 0x07;
                    sFunc = vt.PLLOverride[0];
                    al = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8)); //01110010
                    // The PLL override mode lives in bits 6-7 of CMOS 0xD8 and indexes
                    // vt.PLLOverride (Auto, Disabled, Enabled). Index 3 has no entry and leaves
                    // sFunc as "Auto".
                    result = (byte)(al >> AF);
                    if (result < vt.PLLOverride.Count())
                        sFunc = vt.PLLOverride[result];
                    break;
                case 5:// IntelTU
                    byte CF = 0x07;
                   byte DF = 0x01;
                    al = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC)); //01110010
                    loadBits = new BitArray(new byte[] { al });
                    // sFunc carries bit 1 of 0xEC and the return value carries bit 7.
                    bool IntelTU = loadBits[DF];
                    sFunc = IntelTU ? "1" : "0";
                    result = loadBits[CF] ? (byte)1 : (byte)0;
                    break;
            }
            return result;
        }

        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte al;

            switch (FuncType)
            {
                case 0: // CCU Control by BIOS
                    // Writes ValueToSet into bit 3 (bit 1 on "P67"; here the series is "H81") and
                    // forces bit 2. ValueToSet must be 0 or 1, since each array slot stands for
                    // one bit.
                    int bit1 = SystemInfor(129).ToUpper() == "P67" ? 1 : 3;
                    int bit2 = 2;
                    al = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE7); //01110010
                    byte[] arBit0 = new byte[] { al };
                    BitArray loadBits0 = new BitArray(arBit0);
                    bool[] arrBit0 = new bool[loadBits0.Count];
                    loadBits0.CopyTo(arrBit0, 0);
                    byte[] buffer0 = arrBit0.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    buffer0[bit1] = ValueToSet;
                    buffer0[bit2] = 1;
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(buffer0);
                    int r0 = buffer0.Aggregate(0, (acc, e) => (acc << 1) | e);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, r0);
                    break;
                case 1: // CCU Control by GreenPower
                    int bit3 = 4;
                    int bit4 = 5;
                    al = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC); //01110010
                    byte[] arBit = new byte[] { al };
                    BitArray loadBits = new BitArray(arBit);
                    bool[] arrBit = new bool[loadBits.Count];
                    loadBits.CopyTo(arrBit, 0);
                    byte[] buffer = arrBit.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    buffer[bit3] = ValueToSet;
                    buffer[bit4] = 1;
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(buffer);
                    int r = buffer.Aggregate(0, (acc, e) => (acc << 1) | e);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, r);
                    // The CMOS byte is updated first; the 0x86 write to port 0xB2 follows it. The
                    // same order is kept in cases 2, 4 and 5.
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case 2: // CPU Loadline Calibration
                    byte AF = 0x07;
                    int r5 = (int)Convert.ToDouble(ValueToSet);
                    // Bits 7 and 6 are always set on write, and the level occupies bits 0-5.
                    // Example: level 10 is written as 0xCA.
                    r5 |= 1 << AF;
                    byte BF2 = 0x06;
                    r5 |= 1 << BF2;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xED, r5);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case 3: // PLL Override Control
                    byte AF2 = 0x06;
                    byte BF3 = 0x07;
                    al = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xD8);
                    // Keeps bits 0-5, puts the mode in bits 6-7 and sets bit 0. Example: mode 2
                    // over 0x00 is written as 0x81.
                    al &= 0x3F;
                    int r7 = (int)Convert.ToDouble(ValueToSet);
                    r7 = r7 << AF2 | al;
                    r7 |= 1;
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, r7);
                    break;
                case 4:// IVT EIST without turbo
                    int bit5 = 4;
                    al = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC); //01110010
                    System.Collections.BitArray BIT4 = new System.Collections.BitArray(new byte[] { al });
                    BIT4[bit5] = true;
                    int[] SelectedValue4 = new int[1];
                    // CopyTo into an int[] packs the eight bits into one int with bit 0 as the
                    // LSB, so SelectedValue4[0] is the updated byte.
                    BIT4.CopyTo(SelectedValue4, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, SelectedValue4[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case 5:
                    int bit12 = 0;
                    int bit13 = 1;
                    int bit14 = 2;
                    int bit15 = 4;
                    int bit16 = 5;
                    int bit17 = 6;


                    al = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC); //01110010
                    System.Collections.BitArray BIT0 = new System.Collections.BitArray(new byte[] { al });
                    BIT0[bit12] = false;
                    // Bits 1 and 5 follow ValueToSet (non-zero counts as set). Bits 2 and 4 are
                    // forced on, bits 0 and 6 are forced off, and bit 3 and bit 7 keep their
                    // current value.
                    BIT0[bit13] = (ValueToSet > 0 ? true : false);
                    BIT0[bit14] = true;
                    BIT0[bit15] = true;
                    BIT0[bit16] = (ValueToSet > 0 ? true : false);
                    BIT0[bit17] = false;
                    int[] SelectedValue0 = new int[1];
                    BIT0.CopyTo(SelectedValue0, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, SelectedValue0[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
            }
        }
        #endregion
        #endregion
        #region Voltage Control
        /// <summary>
        /// pos is a table index from getVolCount/getVol and must be in range for that item's table;
        /// it is not checked. Items 14-17 enable GPIO 3.5 even when the item's label is empty.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case 4:
                    if (SystemInfor(4) != "") setRingMutilper(vt.RingRatio[pos]);
                    break;
                case 7:
                    // Vol1 entries are voltages in 10 µV units, sent to the mailbox as 1/1024 V.
                    if (SystemInfor(7) != "") setSVIDVol((int)vt.Vol1[pos]);
                    break;
                case 8:
                    if (SystemInfor(8) != "") setVol1((int)vt.Vol2[pos]);
                    break;
                case 9:
                    if (SystemInfor(9) != "") setRingVol((int)vt.Vol3[pos]);
                    break;           
                case 10:
                    if (SystemInfor(10) != "") Class_MSISMBService.ByteWrite(0x20, 0x01, vt.Vol4ToSMBVal[pos]);
                    break;
                case 11:
                    if (SystemInfor(11) != "") Class_MSISMBService.ByteWrite(0x20, 0x02, vt.Vol5ToSMBVal[pos]);
                    break;
                case 12:
                    if ((SystemInfor(12) != "")) Class_MSISMBService.ByteWrite(0x26, 0x01, vt.Vol6ToSMBVal[pos]);
                    break;
                case 14:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    if (SystemInfor(14) != "") Class_MSISMBService.ByteWrite(0x26, 0x02, vt.DDRRefToSMBVal[pos]);
                    break;
                case 15:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    if (SystemInfor(15) != "") Class_MSISMBService.ByteWrite(0x26, 0x03, vt.DDRRefToSMBVal[pos]);
                    break;
                case 16:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    if (SystemInfor(16) != "") Class_MSISMBService.ByteWrite(0x28, 0x01, vt.DDRRefToSMBVal[pos]);
                    break;
                case 17:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    if (SystemInfor(17) != "") Class_MSISMBService.ByteWrite(0x28, 0x02, vt.DDRRefToSMBVal[pos]);
                    break;
                case 18:
                    if (SystemInfor(18) != "") setGTVol((int)vt.DDRRef5[pos]);
                    break;
                case 19:
                    if (SystemInfor(19) != "") Class_MSISMBService.ByteWrite(0xFF, 0xFF, vt.DDRRefToSMBVal[pos]);
                    break;
                case 24:
                    if (SystemInfor(24) != "") setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case 25:
                    if (SystemInfor(25) != "") setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case 26:
                    if (SystemInfor(26) != "") setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case 27:
                    if (SystemInfor(27) != "") setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case 28:
                    if (SystemInfor(28) != "") setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case 29:
                    if (SystemInfor(29) != "") setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// The parameter is a voltage in 10 µV, not an index; -1 (Auto) writes 0 to mailbox 0x11.
        /// Example: 100000 gives 10240, (10240+5)/10 = 1024, which is 1.0 V in 1/1024 V units.
        /// </summary>
        private void setVol1(int pos)
        {
            if (pos < 0)
                Class_MSICPUService.setMailBoxData(0x11, 0, 0, false);
            else
            {
                double ratio = Convert.ToDouble(pos) * 1024.0 / 10000.0;
                pos = (int)((ratio + 5) / 10.0);
                Class_MSICPUService.setMailBoxData(0x11, 0, pos, false);
            }
        }

        private void setSVIDVol(int Vol)
        {
            if (Vol < 0)
                Class_MSICPUService.setMailBoxData(0x13, 0, 0, false);
            else
            {
                // Same conversion in integer arithmetic: 180000*1024/10000 = 18432, (18432+5)/10 =
                // 1843. Intermediate values stay well within int range for the table maximum of
                // 304000.
                Vol = (Vol * 1024 / 10000 + 5) / 10;
                Class_MSICPUService.setMailBoxData(0x13, 0, Vol, false);
            }
        }

        private void setRingVol(int Vol)
        {
            if (Vol < 0)
                Class_MSICPUService.setMailBoxData(0x11, 2, 0, false);
            else
            {
                Vol = (Vol * 1024 / 10000 + 5) / 10;
                Class_MSICPUService.setMailBoxData(0x11, 2, Vol, false);
            }
        }

        private void setGTVol(int Vol)
        {
            if (Vol < 0)
                Class_MSICPUService.setMailBoxData(0x11, 1, 0, false);
            else
            {
                Vol = (Vol * 1024 / 10000 + 5) / 10;
                Class_MSICPUService.setMailBoxData(0x11, 1, Vol, false);
            }
        }

        private void setVolOffset(int Vol, int Offset)
        {
            // A zero offset is sent as 0; other offsets are converted to 1/1024 V. Example: 5000
            // gives 512, (512+5)/10 = 51.
            Class_MSICPUService.setMailBoxOffsetData(Vol, (Offset == 0 ? Offset : (Offset * 1024 / 10000 + 5) / 10));
        }
        #endregion
        #region System Information
        /// <summary>
        /// An empty string means the item does not exist on this board, and callers across the
        /// class skip hardware access for it. Items 4 and 5 become empty while the CPU mailbox is
        /// locked.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string result = "";

            switch (info)
            {
                case 128: //CPU Brand
                    result = "Intel";
                    break;
                case 129: //CPU Series
                    result = "H81";
                    break;
                case 130: //CHIPSET Brand
                    result = "Intel";
                    break;
                case 131: //CHIPSET Series
                    result = "H81";
                    break;
                case 132: //Monitor Series
                    result = "Nuvoton";
                    break;
                case 133: //Monitor IC
                    result = "NCT6779D";
                    break;
                case 4:
                    result = this.CPU.LockMailBox() == true ? "" : "Ring Ratio";
                    break;
                case 5:
                    result = this.CPU.LockMailBox() == true ? "" : "CPU Ratio";
                    break;
                case 1:
                    result = "1";
                    break;
                case 2:
                    result = "1";
                    break;
                case 134:
                    result = "100";
                    break;
                case 33:
                    result = "1";
                    break;
                case 36:
                    result = "1";
                    break;
                case 12:
                    result = "DRAM Voltage";
                    break;
                case 13:
                    result = "DDR VREF";
                    break;
                case 53:
                    result = "CPU Fan";
                    break;
                case 55:
                    result = "System Fan 1";
                    break;
                case 3:
                case 6:
                case 7:
                case 8:
                case 9:
                case 10:
                case 11:
                case 14:
                case 15:
                case 16:
                case 17:
                case 18:
                case 19:
                case 24:
                case 25:
                case 26:
                case 27:
                case 28:
                case 29:
                case 30:
                case 39:
                case 40:
                case 41:
                case 42:
                case 43:
                case 44:
                case 45:
                case 54:
                case 56:
                case 57:
                case 58:
                case 60:
                case 61:
                case 62:
                case 63:
                case 64:
                case 65:
                    break;
                case 67:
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
                            int i = 0;
                            // The count of present phase items is computed but not returned; this
                            // branch yields "".
                            if (SystemInfor(60, index) != "") i++;
                            if (SystemInfor(61, index) != "") i++;
                            if (SystemInfor(62, index) != "") i++;
                            if (SystemInfor(63, index) != "") i++;
                            if (SystemInfor(64, index) != "") i++;
                            if (SystemInfor(65, index) != "") i++;
                            break;
                    }
                    break;
                case 68:
                    switch (index)
                    {
                        default:
                            result = SystemInfor(60, index) == "" ? "" : SystemInfor(60, index) + " LED";
                            break;
                        case 2:
                            if (SystemInfor(60, index) != "")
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
                        case 6:
                            // For LED and info items, index 6 and 7 return what the UI uses as
                            // coordinates and index 8 returns a count. Item 68's "8" is the phase
                            // count runGPMode passes to setPhase.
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
                    }
                    break;

                case 69:
                    switch (index)
                    {
                        case 2:
                            if (SystemInfor(61, index) != "")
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
                            result = SystemInfor(61, index) == "" ? "" : SystemInfor(61, index) + " LED";
                            break;
                    }
                    break;

                case 102:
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

                case 101:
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
                case 104:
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
                case 105:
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
                case 109:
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
                case 110:
                case 112:
                case 113:
                case 117:
                    break;
                case 114:
                    result = "1";
                    break;
                case 115:
                    result = "1";
                    break;
                case 118:
                    result = "1";
                    break;
                case 119:
                    result = "";
                    break;
                case 121:
                    result = "CPU";
                    break;
                case 122:
                    result = "System";
                    break;
                case 123:
                    result = "";
                    break;
                case 126:
                    result = "Realtek";
                    break;
                case 138:
                    result = "1";
                    break;
                case 140:
                    byte temp1 = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // Reports "1" when bit 7 of the value from get_NewBios is set.
                    result = ((byte)(temp1 >> 7)) == 1 ? "1" : "";
                    break;
                case 139:
                    byte temp2 = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Reports "1" when bit 6 (mask 64) of the value from get_NewFlag is set.
                    temp2 &= 64;
                    result = ((byte)(temp2 >> 6)) == 1 ? "1" : "";
                    break;
            }
            return result;
        }
        #endregion  
        #region BIOS
        public override string GetBIOS(string ItemName, ref bool HasItem)
        {
            // slTemp is reused across calls as the service's working list.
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
        #endregion
    }
}
