using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;


namespace CommandCenter.MB.H81
{
    /// <summary>
    /// Tuning back end for one board family whose chipset (H81, B85 or H87) is picked from the
    /// board name string. Voltages are kept as integers in units of 0.00001 V, so 120000 means 1.2
    /// V. Table positions returned to the screens index the shared vt lists built in the
    /// constructor.
    /// </summary>
    class MS7846:Mainboard
    {

        /// <summary>
        /// SMBus slave addresses and register ports of the board's voltage and clock devices.
        /// Entries of 0xFF mark rails that are read or written some other way on this board.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN=0xD2,
            VOL1_SLV=0xFF,
            VOL1_PORT=0xFF,
            VOL2_SLV=0xFF,
            VOL2_PORT=0xFF,
            VOL3_SLV=0xFF,
            VOL3_PORT=0xFF,
            VOL4_SLV=0x20,
            VOL4_PORT=0x01,
            VOL5_SLV=0x20,
            VOL5_PORT=0x02,
            VOL6_SLV=0x26,
            VOL6_PORT=0x01,
            REFVOL1_SLV=0x26,
            REFVOL1_PORT=0x02,
            REFVOL2_SLV=0x26,
            REFVOL2_PORT=0x03,
            REFVOL3_SLV=0x28,
            REFVOL3_PORT=0x01,
            REFVOL4_SLV=0x28,
            REFVOL4_PORT=0x02,
            REFVOL5_SLV=0x8A,
            REFVOL5_PORT=0xFF,
            REFVOL6_SLV=0xFF,
            REFVOL6_PORT=0xFF,
            CPU_PHASE=0x8A,
            POWER_METER=0xB4,
            POWERGEN=0x00,
            HW_MONITOR2=0x5C,
            HW_MONITOR3=0x5A

        }
        private enum DRMOSTEMP
        {
            DRMOS1=0x11,
            DRMOS2=0x12,
            DRMOS3=0x13,
            DRMOS4=0x14,
            DRMOS5=0x15,
            DRMOS6=0x16,
            DRMOS7=0x17,
            DRMOS8=0x18,
            DRMOS9=0x19,
            DRMOS10=0x1A
        }

        enum POWERCARD
        {
            V1 = 0x20,
            V2 = 0x21,
            V3 = 0x22
        }

        /// <summary>
        /// Warning limits in the same 0.00001 V units as the voltage tables, except the FSB pair,
        /// which is in MHz. IsWarningLevel and getWarningLevel compare table entries against these.
        /// </summary>
        enum VOLTAGE_THRESHOLD
        {
            // ******** FSB ********
            FSB_Upper = 103,								// 103.0MHz				
            FSB_Lower = 97,								// 97.0MHz

            // ******** VCore1 ********
            Vol1_Upper = 230000,                   // 2.3V
            Vol1_Lower = 0,						   // 0V

            // ******** VCore2 ********
            Vol2_Upper = 130000,			        // 1.3V
            Vol2_Lower = 0,						// 0V

            // ******** VRing ********
            Vol3_Upper = 120000,			        // 1.2V
            Vol3_Lower = 0000,						// 0V

            // ******** VGTCore1 ********
            Vol4_Upper = 130000,			        // 1.3V
            Vol4_Lower = 0000,						// 0V

            // ******** VGTCore2 ********
            Vol5_Upper = 180000,			        // 1.8V
            Vol5_Lower = 0000,						// 0V

            // ******** VTT ********
            Vol6_Upper = 180000,			        // 1.8V
            Vol6_Lower = 0000,						// 0V

            // ******** VRef-> ********
            RefVol_Upper = 80000,			        //  0.8V
            RefVol_Lower = 0000,					//  0V

            // ******** VDDR ********
            RefVol5_Upper = 120000,		            //  1.2V
            RefVol5_Lower = 0000,					//  0V	

            // ******** VCore1 ********
            VolOffset1_Upper = 5000,                // 0.05V
            VolOffset1_Lower = 0,					// 0V

            // ******** VCore2 ********
            VolOffset2_Upper = 5000,                // 0.05V
            VolOffset2_Lower = 0000,				// 0V

            // ******** VRing ********
            VolOffset3_Upper = 10000,               // 0.1V
            VolOffset3_Lower = 0000,				// 0V

            // ******** VGTCore1 ********
            VolOffset4_Upper = 20000,               // 0.2V
            VolOffset4_Lower = 0000,				// 0V

            // ******** VGTCore2 ********
            VolOffset5_Upper = 20000,		        // 0.2V
            VolOffset5_Lower = 0000,				// 0V

            // ******** VTT ********
            VolOffset6_Upper = 20000,		        // 0.2V
            VolOffset6_Lower = 0000					// 0V
        }

        private const int VOLTAGE = 0;
        private const int OVERVOTAGE = 20000;
        /// <summary>
        /// Divisor that turns a stored voltage into volts: 120000 / 100000 = 1.2.
        /// </summary>
        private const int VOLT_UNIT = 100000;
        private const int VOLT_STEP = 8;

        #region Definition 
        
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

        private Class.Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        private Class.Class_MSISMBService Class_MSISMBService = null;
        private Class.Class_PELRAVELClockService Class_PELRAVELClockService = null;
        private Class.Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        private Class.Class_MSICPUService Class_MSICPUService = null;
        private Class.Class_MSIWMIService Cass_MSIWMIService = null;
        private Class.Class_MSIDDRService Class_MSIDDRService = null;

        private DDR.Timing.DDRTIMING ddrtiming = null;
        private CPU.CPU CPU = null;
        private UPI.uP1618 uP1618 = null;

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

        /// <summary>
        /// Bit 0 is the manual/disable state and bit 1 says whether SVID is supported, so 2 means
        /// supported but disabled.
        /// </summary>
        private int m_svid = 0;		//bit0=0: disable, bit0=1: Manual bit1=0: Not support, bit1=1: Support 


        private List<string> csFanThreshold = new List<string>();
        private List<string> csFanCtl = new List<string>();
        private List<string> csPhase1 = new List<string>();
        private List<string> csPhase2To6 = new List<string>();
        private List<string> csRatio = new List<string>();

        private List<byte> apslimit=new List<byte>();
        private List<byte> apsconfig = new List<byte>();

        private List<int> FanLimit = new List<int>();
        private List<int> DefaultValue = new List<int>();

        private int GPMode = 0;
        private int OCMode = 0;

        /// <summary>
        /// Table position and table number of the VTT-labelled rail, captured once at construction.
        /// Both stay -1 when no rail in 7..12 carries a VTT label, and runGPMode then leaves VTT
        /// alone.
        /// </summary>
        private int vtt = -1;
        private int vttVol = -1;

        private List<int> TurboRatio = new List<int>();
        private List<string> slTemp = new List<string>();

        private string bios = "";

        private int MBID = 0;
        private int MBVER = 0;
        private String sMB = "";

        /// <summary>
        /// Set for the whole span of a fan write. Fan reads return their cached value, and
        /// fan-config reads poll, while it is true, so a read never lands between the register
        /// writes of one change.
        /// </summary>
        private bool bsetFanControl = false;

        #endregion        

        #region MS7846(string _sMB)

        public MS7846(String _sMB)
            : base()
        {
            sMB = _sMB;
            // The chipset name is chosen by substring, H81 first, then B85, with H87 as the
            // fallback for any other name. SystemInfor repeats the same rule, so the two must
            // change together.
            Class_PELRAVELCommService = new CommandCenter.Class.Class_PELRAVELCommService("INTEL", (sMB.IndexOf("H81") != -1) ? "H81" : (sMB.IndexOf("B85") != -1) ? "B85" : "H87",
                                0, 0,
                                1, 0,
                                0,
                                0x5C, 0x5A, 2);
            Class_PELRAVELSuperIOService = new Class.Class_PELRAVELSuperIOService();
            Class_MSISMBService = new Class.Class_MSISMBService();
            Class_PELRAVELClockService = new Class.Class_PELRAVELClockService(@"ICCPROXY_9", "");
            Class_MSICPUService = new Class.Class_MSICPUService();
            Class_MSIBIOSDataService = new Class.Class_MSIBIOSDataService();
            Class_MSIDDRService = new Class.Class_MSIDDRService();            

            CPU = new CPU.Intel.HaswellCPU.HaswellCPU(Class_PELRAVELCommService, Class_MSICPUService);
            ddrtiming = new DDR.Timing.DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService,
                 this.SystemInfor((int)SYSTEMINFOR.SYSINFO_NB_CHIPSET), 2, false);
            uP1618 = new UPI.uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);

            // Builds every selectable-value table for indices 0..60 at once. Each index touches
            // its own vt lists, which is what lets them fill in parallel. Parallel.For returns
            // only after every iteration has finished, so the tables are complete before the VTT
            // scan below reads them.
            var result = Parallel.For(0, 61, (i) =>
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });

            // Finds the rail labelled VTT among voltage indices 7..12 and records its current
            // table position. runGPMode later restores or lowers VTT from this snapshot. If
            // several match, the last one wins.
            int itemp = 7;
            for (; itemp <= 12; itemp++)
            {
                if (SystemInfor(itemp).ToUpper().IndexOf("VTT") > -1)
                {
                    getVol(itemp, ref vtt, true);
                    vttVol = itemp;
                }
            }
            
            // The phase limit and config bytes must be in place before any phase call, because
            // checkCPUAutoPhase and setPhase1 pass apsconfig straight to the phase controller.
            buildPhaseLimit();
            buildPhaseConfig();
            // Reads the power-on fan register defaults once. The getDefault* fan methods index
            // this list at fixed offsets, so it must hold at least 0x32 entries.
            Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref DefaultValue);
        }
        #endregion

        #region  GetDRAMFrequency
        /// <summary>
        /// Memory frequency from the memory-controller ratio register. Bit 4 selects the reference
        /// clock and the low nibble is the ratio.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int DRAMRatio = 0;
            //RatioISBlck
            DRAMRatio = Class_PELRAVELCommService.readMemory(0xFED15E00);
            // With bit 4 clear the 133.33 MHz reference applies, for example ratio 8 at blck 100
            // gives (8*2*13333+5)*100/10000 = 2133. With bit 4 set the 100 MHz reference applies,
            // for example 8*2*10000*100/10000 = 1600.
            int isblck = (DRAMRatio & 0x10) >> 4;
            //Ratio
            DRAMRatio = (DRAMRatio & 0x0F);
            // The caller gets the raw ratio, not the frequency.
            ratio = DRAMRatio;
            if (isblck == 0)
                DRAMRatio = (int)Convert.ToDouble((DRAMRatio * 2 * 13333 + 5) * blck / 10000.0);
            else
                DRAMRatio = (int)Convert.ToDouble(DRAMRatio * 2 * 10000 * blck / 10000.0);
            return DRAMRatio;
        }        
        #endregion
		
        #region Timing functions
        public override void DelayLoading()
        {
            ddrtiming.BuildTimingRange();
        }

        #endregion

        #region public override void setMBID(int mbid, int mbver = 1)
        public override void setMBID(int mbid, int mbver = 1)
        {
            MBID = mbid;
            MBVER = mbver;
        }
        #endregion

        #region public override int getMBID()
        public override int getMBID()
        {
            return this.MBID;
        }
        #endregion

        #region public override int getMBVER()
        public override int getMBVER()
        {
            return this.MBVER;
        }
        #endregion

        #region CPU_Power Mosfet function

        #region buildPhaseLimit()
        void buildPhaseLimit()
        {
            this.apslimit.Add(0x4F);
            this.apslimit.Add(0x38);
            this.apslimit.Add(0x1F);
            this.apslimit.Add(0x08);
            this.apslimit.Add(0x04);
        }

        #endregion

        #region buildPhaseConfig()
        void buildPhaseConfig()
        {
            this.apsconfig.Add(0x45);
            this.apsconfig.Add(0x23);
            this.apsconfig.Add(0x01);
        }

        #endregion
        #endregion

        #region Change FanLimit

        #region initFanLimit
        /// <summary>
        /// One entry per fan, indices 0..4. getFanLimit and setFanLimit index this list directly,
        /// so they throw if called before this method or with an id above 4.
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

        #endregion

        #region public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)

        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            // Index 0x51 and index 0 come from the DDR timing object, and every other index comes
            // from the DDR service.
            if (Timing == 0x51 || Timing == 0)
            {
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            }
            else
            {
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
            }
        }
        #endregion

        #region public override string GetTimingValue(int Timing, int Channel = 0)
        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            String value = "";
            value = ddrtiming.getHaswellTimingValue(Timing, Channel).ToString();

            return value;
        }
        #endregion

        #region public override void SetChannel(int iChannel)
        public override void SetChannel(int iChannel)
        {
             ddrtiming.setchannel(iChannel);
        }
        #endregion
        
        #region public override void SetTimingValue(int Timing, string value, int Channel = 0)
        public override void SetTimingValue(int Timing, string value, int Channel = 0)
        {
            ddrtiming.setHaswellTimingValue(Timing, value, Channel);
        }
        #endregion

        #region public override ExtensionMethods.MyExtensions.DDRData GetDDRData(byte addr)
        public override ExtensionMethods.MyExtensions.DDRData GetDDRData(byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }
        #endregion

        #region CPU Function
        #region public override int getCPUCoreFreq()
        public override int getCPUCoreFreq()
        {
            // Both factors are truncated to int before the multiply, so a 100.4 MHz clock times a
            // 35 ratio gives 3500.
            int cpuCoreFreg = (int)getCPUClock() * (int)getCPUMutilper();
            return cpuCoreFreg;
        }
        #endregion

        #region public override float getCPUMutilper(bool bHWAction=false)
        /// <summary>
        /// When bHWAction is false this returns the last value read, which is 0 until the first
        /// hardware read. The other get...(bHWAction) members follow the same cache rule.
        /// </summary>
        public override float getCPUMutilper(bool bHWAction=false)
        {
            if (bHWAction)
            {
                m_CPUMutilper = Class_MSICPUService.getCPUMutilper();
            }
            return m_CPUMutilper;
        }
        #endregion

        #region getRingsetMutilper()
        /// <summary>
        /// getRingsetMutilper and getRingMutilper share the same cache field, so whichever read ran
        /// last decides what a non-hardware call returns.
        /// </summary>
        public override float getRingsetMutilper(bool bHWAction=false)
        {
            if (bHWAction)
            {
                m_RingMutilper = Class_MSICPUService.GetRingsetMutilper();
            }
            return m_RingMutilper;
        }
        #endregion

        #region public override float getRingMutilper(bool bHWAction=false)
        public override float getRingMutilper(bool bHWAction=false)
        {
            if (bHWAction)
            {
                m_RingMutilper = Class_MSICPUService.getRingMutilper();                
            }
            return m_RingMutilper;
        }
        #endregion

        #region public override float getGTSetMutilper(bool bHWAction=false)

        public override float getGTSetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                uint h = 0;

                // The mailbox command must be written to MSR 0x150 before the read, because the
                // read returns the reply to that command. The GT ratio is taken from the low byte
                // of the reply.
                Class_PELRAVELCommService.writeMSR(0x150, 0x00000000, 0x80000110);
                uint result = Class_PELRAVELCommService.readMSR(0x150, ref h);
                m_GTMutilper = (int)(result & 0xFF);
            }
            return m_GTMutilper;
        }
       #endregion
       
       #region public override float getDefaultCPUMutilper()
        public override float getDefaultCPUMutilper()
        {
            float iGetMutilper = 0;
            Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref iGetMutilper);
            return iGetMutilper;
        }
        #endregion

        #region public override float getDefaultRingMutilper()
        public override float getDefaultRingMutilper()
        {

            float iGetMutilper = 0;
            Class_MSICPUService.GetDefaultValue("GetRingsetMutilper", ref iGetMutilper);
            return iGetMutilper;
 
        }
        #endregion
       
        #region public override float getCPUsetMutilper(bool bHWAction=false)
        public override float getCPUsetMutilper(bool bHWAction=false)
        {
            
                if (bHWAction)
                {
                    m_CPUMutilper = Class_MSICPUService.GetCPUsetMutilper();
                }
                return m_CPUMutilper;
            
        }
        #endregion

        #region public override float getDMailboxCPUMutilper()
        public override float getDMailboxCPUMutilper()
        {
            float fTDPLimit = 0;
            Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref fTDPLimit);
            return fTDPLimit;
        }
        #endregion  

        #region getDCPUlimit
        /// <summary>
        /// Appends one default ratio limit per physical core to value and never clears it. The
        /// caller must pass an empty list.
        /// </summary>
        public override void getDCPUlimit(ref List<float> value)
        {
            float fTDPLimit = 0;
            int coreNo = 0;
            int threadNo = 0;
            getCPUCoreAndThreadNumber(ref coreNo, ref threadNo);
            for (int i = 0; i < coreNo; i++)
            {
                Class_MSICPUService.GetDefaultValue(string.Format("Core{0}Raiolimit", i + 1), ref fTDPLimit);
                value.Add(fTDPLimit);
            }
        }

        #endregion

        #region public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            // The core count is cached here for later per-core calls such as getCoreTemperature
            // and setCPUlimit. Those calls see 0 cores until this method has run once.
            this.m_CoreNo = CoreNo;
            this.m_ThreadNo = ThreadNo;
        }
        #endregion

        #region public override List<int> getCoreTemperature()
        public override List<int> getCoreTemperature()
        {
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }
        #endregion

        #region public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit,bool bIsP67 = true,bool bHWAction = false)
        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            int iTurboLimit = 0;
            Class_MSICPUService.getCPUMaxTurboRatio(this.m_CoreNo, ref iTurboLimit, ref TurboRatioLimit, bHWAction);
            return (uint)iTurboLimit;
        }
        #endregion

        #region public override void getDefaultCPUTurboRatio(ref List<int> TurboRatioLimit)
        public override void getDefaultCPUTurboRatio(ref List<int> TurboRatioLimit)
        {
            Class_MSICPUService.getDefaultCPUTurboRatio(this.m_CoreNo, ref TurboRatioLimit);
        }
        #endregion

        #region public override double GetCurrentBaseClock()
        public override double GetCurrentBaseClock()
        {
            return Class_PELRAVELClockService.GetCurrentBaseClock();
        }
        #endregion

        #region public override double GetCurrentFrequency()
        public override double GetCurrentFrequency()
        {
            return Class_PELRAVELClockService.GetCurrentFrequency();
        }
        #endregion

        #region public override List<double> GetCurrentCoreRatio(int iCoreNo)
        /// <summary>
        /// Falls back to the turbo ratio limits when the clock service returns no data or a
        /// negative first value. It adds one entry per core, up to eight.
        /// </summary>
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> TurboRatio = new List<double>();
            TurboRatio = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);
            if (TurboRatio.Count == 0 || TurboRatio[0] < 0)
            {
                TurboRatio.Clear();
                this.TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref this.TurboRatio, false, true);
                if (iCoreNo > 0)
                    TurboRatio.Add(this.TurboRatio[0]);
                if (iCoreNo > 1)
                    TurboRatio.Add(this.TurboRatio[1]);
                if (iCoreNo > 2)
                    TurboRatio.Add(this.TurboRatio[2]);
                if (iCoreNo > 3)
                    TurboRatio.Add(this.TurboRatio[3]);
                if (iCoreNo > 4)
                    TurboRatio.Add(this.TurboRatio[4]);
                // This entry is guarded by the length of the ratio list rather than by the core
                // count.
                if (this.TurboRatio.Count > 5)
                    TurboRatio.Add(this.TurboRatio[5]);
                if (iCoreNo > 6)
                    TurboRatio.Add(this.TurboRatio[6]);
                if (iCoreNo > 7)
                    TurboRatio.Add(this.TurboRatio[7]);
            }
            return TurboRatio;
        }
        #endregion

        #region public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        /// <summary>
        /// Same fallback as GetCurrentCoreRatio, multiplied by the base clock. Only the first term
        /// asks the hardware for the clock; the rest use the value that follows it.
        /// </summary>
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> Frequency = new List<double>();
            Frequency = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);
            if (Frequency.Count == 0 || Frequency[0] < 0)
            {
                Frequency.Clear();
                this.TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref this.TurboRatio, false, true);
                if (iCoreNo > 0) Frequency.Add((this.TurboRatio[0] * getCPUClock(true)));
                if (iCoreNo > 1) Frequency.Add((this.TurboRatio[1] * getCPUClock()));
                if (iCoreNo > 2) Frequency.Add((this.TurboRatio[2] * getCPUClock()));
                if (iCoreNo > 3) Frequency.Add((this.TurboRatio[3] * getCPUClock()));
                if (iCoreNo > 4) Frequency.Add((this.TurboRatio[4] * getCPUClock()));
                if (this.TurboRatio.Count > 5) Frequency.Add((this.TurboRatio[5] * getCPUClock()));
                if (iCoreNo > 6) Frequency.Add((this.TurboRatio[6] * getCPUClock()));
                if (iCoreNo > 7) Frequency.Add((this.TurboRatio[7] * getCPUClock()));                
            }
            return Frequency;
        }
        #endregion
        
        #region public override long checkOVSwitch()
        public override long checkOVSwitch()
        {
            return 0;
        }
        #endregion
        
        #region public override long getVCoreVID()
        public override long getVCoreVID()
        {
            long value = 0;
            return value;
        }
        #endregion

        #region public override long getVCoreOffset()
        /// <summary>
        /// Reads the mailbox value for domain 0 in 1/1024 V steps. A reply of 0 yields -1. Anything
        /// else is clamped to 0x333..0x733 (819..1843) and converted to 0.00001 V.
        /// </summary>
        public override long getVCoreOffset()
        {
            long value = 0;
            int iTP = 0;
            Class_MSICPUService.getMailBoxData(0x10, 0, ref iTP);
            // Example: 0x400 = 1024 gives 1.0 V, then (10000+5)/10 = 1000 mV, returned as 100000.
            value = (iTP == 0) ? -1 : (iTP < 0x333) ? 0x333 : iTP > 0x733 ? 0x733 : iTP;
            if (value > -1)
            {
                double tvalue = Convert.ToDouble(value) / 1024.0;
                value = (int)(((tvalue * 10000) + 5) / 10);
            }
            return (value >= 0) ? (value * 100) : value;
        }
        #endregion

        #region public override long getSVIDMaxVol()
        public override long getSVIDMaxVol()
        {
            return getSVIDOffset();
        }
        #endregion

        #region public override long getSVIDOffset()
        /// <summary>
        /// Replies below 0x4CD are replaced by 0x733 rather than clamped up to 0x4CD. The upper
        /// clamp is 0xC28. The result is in the same units as getVCoreOffset, for example 0x733 =
        /// 1843 gives 1.7998 V, returned as 180000.
        /// </summary>
        public override long getSVIDOffset()
        {
            long value = 0;
            int iTP = 0;

            Class_MSICPUService.getMailBoxData(0x12, 0, ref iTP);
            value = (iTP<0x4CD)?0x733:(iTP > 0xC28)?0xC28:iTP;
            double tvalue = System.Convert.ToDouble(value) / 1024.0;
            value = (int)(((tvalue * 10000) + 5) / 10);
            return value * 100;
        }
        #endregion

        #region public override long getRingOffset()
        public override long getRingOffset()
        {
            long value = 0;
            int iTP = 0;
            Class_MSICPUService.getMailBoxData(0x10, 2, ref iTP);
            value = (iTP == 0) ? -1 : (iTP < 0x333) ? 0x333 : iTP > 0x733 ? 0x733 : iTP;
            if (value > -1)
            {
                double tvalue = System.Convert.ToDouble(value) / 1024.0;
                value = (int)(((tvalue * 10000) + 5) / 10);
            }
            return (value >= 0) ? (value * 100) : value;
        }
        #endregion

        #region public override long getGTOffset()
        public override long getGTOffset()
        {
            long value = 0;
            int iTP = 0;
            Class_MSICPUService.getMailBoxData(0x10, 1, ref iTP);
            value = (iTP == 0) ? -1 : (iTP < 0x333) ? 0x333 : iTP > 0x733 ? 0x733 : iTP;

            if (value > -1)
            {
                double tvalue = System.Convert.ToDouble(value) / 1024.0;
                value = (int)(((tvalue * 10000) + 5) / 10);
            }
            return (value >= 0) ? (value * 100) : value;
        }
        #endregion

        #region public override long getVolOffset(int Vol)
        /// <summary>
        /// Reports no "absent" value: a negative mailbox reply passes through unconverted and is
        /// then multiplied by 100.
        /// </summary>
        public override long getVolOffset(int Vol)
        {
            long value = 0;
            int iTP = 0;
            Class_MSICPUService.getMailBoxOffsetData(Vol, ref iTP);
            value = iTP;

            if (value > -1)
            {
                double tvalue = System.Convert.ToDouble(value) / 1024.0;
                value = (int)(((tvalue * 10000) + 5) / 10);
            }
            return value * 100;
        }
        #endregion

        #region public override long checkCPUOVSwitch()
        public override long checkCPUOVSwitch()
        {
            long value = 0;
            return value;
        }
        #endregion        
        #endregion

        #region MainboardSensor Function

        #region public override int getTemp(int Temp, bool bHWAction = false)
        /// <summary>
        /// Temperatures in degrees Celsius. A sensor whose SystemInfor label is empty is never read
        /// and keeps its last value, which starts at 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int result=0;
            switch (Temp)
            { 
                case (int)SYSTEMINFOR.SYSINFO_MB_CPU_TEMP:               
                    if (bHWAction && (this.SystemInfor((int)SYSTEMINFOR.SYSINFO_MB_CPU_TEMP) != ""))
                    {
                        // The core sensor reports distance below Tjmax, so subtracting it from
                        // Tjmax gives the temperature.
                        m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                    }
                    result = m_CPUTemp;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_MB_SYSTEM_TEMP:
                    if (bHWAction && (this.SystemInfor((int)SYSTEMINFOR.SYSINFO_MB_SYSTEM_TEMP) != ""))
                    {
                        result = Class_PELRAVELSuperIOService.hw_GetnVolt(0x90);
                        // Readings of 0xFF or above are treated as invalid, and the previous value
                        // is kept.
                        m_SYSTemp = (result < 0xFF) ? result : m_SYSTemp;
                    }
                    result = m_SYSTemp;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_MB_CHIPSET_TEMP:
                    result = 0;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_MB_CPU_CORE:
                    result = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case (int)SYSTEMINFOR.SYSINFO_MB_CPU_CORE_T:
                    result = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                #region DRMOS Temperature
                case (int)SYSTEMINFOR.SYSINFO_MB_MOS1_TEMP:
                    if (bHWAction && (this.SystemInfor((int)SYSTEMINFOR.SYSINFO_MB_MOS1_TEMP) != ""))
                    {
                        m_MOSTemp1 = 20;
                    }
                    result = m_MOSTemp1;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_MB_MOS2_TEMP:
                    if (bHWAction && (this.SystemInfor((int)SYSTEMINFOR.SYSINFO_MB_MOS2_TEMP) != ""))
                    {
                        m_MOSTemp2 = 25;
                    }
                    result = m_MOSTemp2;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_MB_MOS3_TEMP:
                    if (bHWAction && (this.SystemInfor((int)SYSTEMINFOR.SYSINFO_MB_MOS3_TEMP) != ""))
                    {
                        m_MOSTemp3 = 30;
                    }
                    result = m_MOSTemp3;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_MB_MOS4_TEMP:
                    if (bHWAction && (this.SystemInfor((int)SYSTEMINFOR.SYSINFO_MB_MOS4_TEMP) != ""))
                    {
                        m_MOSTemp4 = 35;
                    }
                    result = m_MOSTemp4;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_MB_MOS5_TEMP:
                    if (bHWAction && (this.SystemInfor((int)SYSTEMINFOR.SYSINFO_MB_MOS5_TEMP) != ""))
                    {
                        m_MOSTemp5 = 40;
                    }
                    result = m_MOSTemp5;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_MB_MOS6_TEMP:
                    if (bHWAction && (this.SystemInfor((int)SYSTEMINFOR.SYSINFO_MB_MOS6_TEMP) != ""))
                    {
                        m_MOSTemp6 = 45;
                    }
                    result = m_MOSTemp6;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_MB_MOS7_TEMP:
                    if (bHWAction && (this.SystemInfor((int)SYSTEMINFOR.SYSINFO_MB_MOS7_TEMP) != ""))
                    {
                        m_MOSTemp7 = 50;
                    }
                    result = m_MOSTemp7;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_MB_MOS8_TEMP:
                    if (bHWAction && (this.SystemInfor((int)SYSTEMINFOR.SYSINFO_MB_MOS8_TEMP) != ""))
                    {
                        m_MOSTemp8 = 55;
                    }
                    result = m_MOSTemp8;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_MB_MOS9_TEMP:
                    if (bHWAction && (this.SystemInfor((int)SYSTEMINFOR.SYSINFO_MB_MOS9_TEMP) != ""))
                    {
                        m_MOSTemp9 = 60;
                    }
                    result = m_MOSTemp9;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_MB_MOS10_TEMP:
                    if (bHWAction && (this.SystemInfor((int)SYSTEMINFOR.SYSINFO_MB_MOS10_TEMP) != ""))
                    {
                        m_MOSTemp10 = 65;
                    }
                    result = m_MOSTemp10;
                    break;
                #endregion
            }
            return result;
        }
        #endregion

        #region public override int getVolCount(int Vol, ref List<string> csItem)
        /// <summary>
        /// Fills csItem with the display strings for one setting's value table and returns the
        /// entry count. The count stays 0 for the list types that only fill csItem, such as 0x03
        /// and 0x1E onward. A -1 entry is shown as "Auto". Voltages are printed in volts with four
        /// decimals, for example 120000 shows as 1.2000.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int count = 0;
            string result;
            switch (Vol)
            {
                case 0x00:
                    count = vt.GPURatio.Count();
                    for (int n = 0; n < count; n++)
                    {
                        result = String.Format("{0:0.0}", vt.GPURatio[n]);
                        csItem.Insert(n, result);
                    }
                    break;
                case 0x03:
                    for (int n = 0; n < vt.PLLOverride.Count(); n++)
                    {
                        csItem.Insert(n, vt.PLLOverride[n]);
                    }
                    break;
                case 0x04:
                    count = vt.RingRatio.Count();
                    for (int n = 0; n < count; n++)
                    {
                        if (vt.RingRatio[n] == -1)
                            result = "Auto";
                        else
                            result = String.Format("{0:0.0}", vt.RingRatio[n]);
                        csItem.Insert(n, result);
                    }
                    break;
                case 0x05:
                    count = vt.Multiplier.Count();
                    for (int n = 0; n < count; n++)
                    {
                        result = String.Format("{0:0.0}", vt.Multiplier[n]);
                        csItem.Insert(n, result);
                    }
                    break;
                case 0x06:                    
                    count = vt.FSB.Count();
                    for (int n = 0; n < count; n++)
                    {
                        result = String.Format("{0:0.0}", vt.FSB[n]);
                        csItem.Insert(n, result);
                    }
                    break;
                case 0x07:
                    count = vt.Vol1.Count();
                    for (int n = 0; n < count; n++)
                    {
                        if (vt.Vol1[n] == -1)
                            result = String.Format("Auto", vt.Vol1[n] / 100000.0);
                        else
                            result = String.Format("{0:0.0000}", vt.Vol1[n] / 100000.0);
                        csItem.Insert(n, result);
                    }
                    break;
                case 0x08:
                    count = vt.Vol2.Count();
                    for (int n = 0; n < count; n++)
                    {
                        if (vt.Vol2[n] == -1)
                            result = String.Format("Auto", vt.Vol2[n] / 100000.0);
                        else
                            result = String.Format("{0:0.0000}", vt.Vol2[n] / 100000.0);
                        csItem.Insert(n, result);
                    }
                    break;
                case 0x09:
                    count = vt.Vol3.Count();
                    for (int n = 0; n < count; n++)
                    {
                        if (vt.Vol3[n] == -1)
                            result = String.Format("Auto", vt.Vol3[n] / 100000.0);
                        else
                            result = String.Format("{0:0.0000}", vt.Vol3[n] / 100000.0);
                        csItem.Insert(n, result);
                    }
                    break;
                case 0x0A:
                    count = vt.Vol4.Count();
                    for (int n = 0; n < count; n++)
                    {
                        result = String.Format("{0:0.0000}", vt.Vol4[n] / 100000.0);
                        csItem.Insert(n, result);
                    }
                    break;
                case 0x0B:
                    count = vt.Vol5.Count();
                    for (int n = 0; n < count; n++)
                    {
                        result = String.Format("{0:0.0000}", vt.Vol5[n] / 100000.0);
                        csItem.Insert(n, result);
                    }
                    break;
                case 0x0C:
                    count = vt.Vol6.Count();
                    for (int n = 0; n < count; n++)
                    {
                        result = String.Format("{0:0.0000}", vt.Vol6[n] / 100000.0);
                        csItem.Insert(n, result);
                    }
                    break;
                // These reference-voltage indices share the single DDRRef table built under 0x0E,
                // because buildTable fills nothing for 0x0F..0x11 or 0x13.
                case 0x0E:
                case 0x0F:
                case 0x10:
                case 0x11:
                case 0x13:
                    count = vt.DDRRef.Count();
                    for (int n = 0; n < count; n++)
                    {
                        result = String.Format("{0:0.0000}", vt.DDRRef[n] / 100000.0);
                        csItem.Insert(n, result);
                    }
                    break;
                case 0x12:
                    count = vt.DDRRef5.Count();
                    for (int n = 0; n < count; n++)
                    {
                        if (vt.DDRRef5[n] == -1)
                            result = String.Format("Auto", vt.DDRRef5[n] / 100000.0);
                        else
                            result = String.Format("{0:0.0000}", vt.DDRRef5[n] / 100000.0);
                        csItem.Insert(n, result);
                    }
                    break;
                // All six offset indices list VolOffset1. That is valid only while the six offset
                // tables hold identical values, which buildVolOffsetTable1..6 currently guarantee.
                case 0x18:
                case 0x19:
                case 0x1A:
                case 0x1B:
                case 0x1C:
                case 0x1D:
                    count = vt.VolOffset1.Count();
                    for (int n = 0; n < count; n++)
                    {
                        result = String.Format("{0:0.0000}", vt.VolOffset1[n] / 100000.0);
                        csItem.Insert(n, result);
                    }
                    break;
                case 0x1E:
                    for (int n = 0; n < csFanThreshold.Count(); n++)
                        csItem.Insert(n, csFanThreshold[n]);
                    break;
                case 0x3C:
                    for (int n = 0; n < csPhase1.Count(); n++)
                        csItem.Insert(n, csPhase1[n]);
                    break;
                case 0x3D:
                case 0x3E:
                case 0x3F:
                case 0x40:
                case 0x41:
                    for (int n = 0; n < csPhase2To6.Count(); n++)
                        csItem.Insert(n, csPhase2To6[n]);
                    break;
                case 0x35:
                case 0x37:
                case 0x38:
                case 0x39:
                case 0x3A:
                    for (int n = 0; n < csFanCtl.Count(); n++)
                        csItem.Insert(n, csFanCtl[n]);
                    break;
                default:
                    break;
            }
            return count;
        }
        #endregion

        #region CPU Clock and Multiplier

        #region public override double getCPUClock(bool bHWAction=false)
        public override double getCPUClock(bool bHWAction=false)
        {
            double result = 0.0;
            result = Class_PELRAVELClockService.GetClockValue();
            return result;
        }
		#endregion		

        #region public override bool setCPUClock(double fsb, string blck = "")
        public override bool setCPUClock(double fsb, string blck = "")
        {
            Class_PELRAVELClockService.SetClockValue(fsb);
            return false;
        }
        #endregion

        #region public override void setCPUMutilper(float value, bool SetByBios = false)
        public override void setCPUMutilper(float value, bool SetByBios = false)
        {
            Class_MSICPUService.setCPUMutilper(value, SetByBios);
                     
        }
        #endregion

        #region public override void setRingMutilper(float value)
        public override void setRingMutilper(float value)
        {
            Class_MSICPUService.setRingMutilper(value);
        }
        #endregion
        #region public override void setCoreCPUMutilper(List<float> ratio)
        public override void setCoreCPUMutilper(List<float> ratio)
        {
            Class_MSICPUService.setCoreCPUMutilper(this.m_CoreNo, ratio);
        }
        #endregion
        #region public override void setCPUMutilperMailbox(float value)
        public override void setCPUMutilperMailbox(float value)
        {
            UInt32 MSRVal = 0;
            UInt32 Retnewvalue = 0;
            Class_PELRAVELCommService.writeMSR(0x150, 0,0x80000010);
            MSRVal = Class_PELRAVELCommService.readMSR(0x150, ref Retnewvalue);
            MSRVal = MSRVal & System.Convert.ToUInt32(0xFFFFFFFF - 0xFF);
            Class_PELRAVELCommService.writeMSR(0x150, MSRVal, 0x80000011);
        }
        #endregion

        #region public override void setCPUlimit(List<int> CurrentCoreRatio)
        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            Class_MSICPUService.setCoreCPURatiolimit(this.m_CoreNo, CurrentCoreRatio);
        }
        #endregion

        #endregion     
     
        #region CPUFan

        #region public override int getCPUFan(bool bHWAction = false)
        /// <summary>
        /// A raw reading of 0x4444 or more is discarded and the last good speed is returned. No
        /// hardware read happens while a fan write is in progress.
        /// </summary>
        public override int getCPUFan(bool bHWAction = false)
        {
            int result = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && (this.SystemInfor((int)SYSTEMINFOR.SYSINFO_CPU_FAN_MODE) != ""))
                {
                    result = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC2);
                    if (result < 0x4444)
                        m_CPUFan = result;
                }
            }
            return m_CPUFan;
        }
        #endregion

        #region public override int getSYSFan1(bool bHWAction = false)
        public override int getSYSFan1(bool bHWAction = false)
        {
            int result = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && (this.SystemInfor((int)SYSTEMINFOR.SYSINFO_SYS_FAN1_MODE) != ""))
                {
                    result = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
                    if (result < 0x4444)
                        m_SYSFan1 = result;
                }
            }
            return m_SYSFan1;
        }
        #endregion

        #region public override int getSYSFan2(bool bHWAction = false)
        public override int getSYSFan2(bool bHWAction = false)
        {
            int result = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && (this.SystemInfor((int)SYSTEMINFOR.SYSINFO_SYS_FAN2_MODE) != ""))
                {
                    result = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC6);
                    if (result < 0x4444)
                        m_SYSFan2 = result;
                }
            }
            return m_SYSFan2;
        }
        #endregion

        #region public override int getSYSFan3(bool bHWAction = false)
        public override int getSYSFan3(bool bHWAction = false)
        {
            int result = 0;
            
                if (!bsetFanControl)
                {
                    if (bHWAction && (this.SystemInfor((int)SYSTEMINFOR.SYSINFO_SYS_FAN3_MODE) != ""))
                    {
                        result = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC4);
                        if (result < 0x4444)
                            m_SYSFan3 = result;
                    }
                }
            
            return m_SYSFan3;
        }
        #endregion

        #region public override int getSYSFan4(bool bHWAction = false)
        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction && (this.SystemInfor((int)SYSTEMINFOR.SYSINFO_SYS_FAN4_MODE) != ""))
                m_SYSFan4 = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
            // Unlike the other fans, an out-of-range reading is stored and then reported as 0.
            return (m_SYSFan4 > 0x4444) ? 0x00 : m_SYSFan4;
        }
        #endregion

        #region public override int getSYSFan5(bool bHWAction = false)
        public override int getSYSFan5(bool bHWAction = false)
        {
            return m_SYSFan5 = 0x00;
        }
        #endregion
        #endregion

        #region Vol Function

        #region public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        /// <summary>
        /// Returns either a voltage in volts (stored value / VOLT_UNIT) or, for the ratio indices
        /// 0x00 and 0x04, a table position. Every value passes through the same divisor before
        /// return. pos1 receives the table position and is reset to 0 first.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            pos1 = 0;
            float result = 0;
            Byte tiVol = 0x00;
            switch (Vol)
            {
                #region GPUFrequency
                case 0x01:
                    if (bHWAction && (this.SystemInfor((int)SYSTEMINFOR.SYSINFO_GPU_OVERRIDE) != ""))
                    {
                        int tiGPUFrequency = 0;
                        tiGPUFrequency = Class_PELRAVELCommService.readMemory(0xFED15949);
                        double cpuclock = ((getCPUClock(true) == 0) ? 100 : getCPUClock());
                        // If the first clock read reports 0, 100 MHz is assumed. The raw GT ratio
                        // is scaled by half the base clock.
                        m_GPUFrequency = tiGPUFrequency * (float)(cpuclock / 2) * 100000;
                    }
                    result = this.m_GPUFrequency;
                    break;
                #endregion

                #region GPUVoltage

                case 0x00:
                    if (bHWAction && (this.SystemInfor((int)SYSTEMINFOR.SYSINFO_GPU_OVERRIDE) != ""))
                    {
                        int tiGPUMultiplier = 0;
                        tiGPUMultiplier = Class_PELRAVELCommService.readMemory(0xFED15949);
                        pos1 = vt.GPURatio.IndexOf(tiGPUMultiplier);
                    }
                    result = pos1;
                    break;
                #endregion

                #region RingMutilper
                case 0x04:
                    if (bHWAction && (this.SystemInfor((int)SYSTEMINFOR.SYSINFO_RING_RATIO) != ""))
                    {
                        float CPURingRatio = getRingsetMutilper(true);
                        // A ring ratio of 0 or 80 is treated as automatic and maps to the -1
                        // "Auto" entry.
                        float RingRatio = (CPURingRatio == 0 || CPURingRatio == 80) ? -1 : CPURingRatio;
                        pos1 = vt.RingRatio.IndexOf((float)RingRatio);
                    }
                    result = pos1;
                    break;
                #endregion

                #region Vol1
                case 0x07:
                    if (bHWAction && (this.SystemInfor((int)SYSTEMINFOR.SYSINFO_VCORE1) != ""))
                    {
                        m_Vol1 = getSVIDOffset();
                        // The mailbox value seldom matches a table step exactly. The nearest table
                        // entry by absolute difference is chosen, and on ties the earliest entry
                        // wins because OrderBy is stable.
                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count())
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    result = m_Vol1;
                    break;
                #endregion

                #region Vol2
                case 0x08:

                    if (bHWAction && (this.SystemInfor((int)SYSTEMINFOR.SYSINFO_VCORE2) != ""))
                    {
                        m_Vol2 = getVCoreVID() + getVCoreOffset();
                        pos1 = vt.Vol2.IndexOf(vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];                      
                    }
                    result = m_Vol2;
                    break;
                #endregion

                #region Vol3
                case 0x09:

                    if (bHWAction && (this.SystemInfor((int)SYSTEMINFOR.SYSINFO_VRING) != ""))
                    {
                        m_Vol3 = getRingOffset();
                        pos1 = vt.Vol3.IndexOf(vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    result = m_Vol3;
                    break;
                #endregion

                #region Vol4
                case 0x0A:

                    if (bHWAction && (this.SystemInfor((int)SYSTEMINFOR.SYSINFO_VGTCORE1) != ""))
                    {
                        tiVol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        // A raw 0x40 from the regulator is read as setting 0. Positions that are
                        // not found leave pos1 at -1 and the cached voltage unchanged.
                        tiVol = (tiVol == 0x40) ? (byte)0x00 : tiVol;
                        pos1 = vt.Vol4ToSMBVal.IndexOf((int)tiVol);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    result = m_Vol4;
                    break;
                #endregion

                #region Vol5
                case 0x0B:

                    if (bHWAction && (this.SystemInfor((int)SYSTEMINFOR.SYSINFO_VGTCORE2) != ""))
                    {

                        //SMBus Read Word Command
                        tiVol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        tiVol = (tiVol == 0x40) ? (byte)0x00 : tiVol;
                        pos1 = vt.Vol5ToSMBVal.IndexOf((int)tiVol);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    result = m_Vol5;
                    break;
                #endregion

                #region Vol6
                case 0x0C:

                    if (bHWAction && (this.SystemInfor((int)SYSTEMINFOR.SYSINFO_VTT) != ""))
                    {
                        tiVol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        tiVol = (tiVol == 0x40) ? (byte)0x00 : tiVol;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(tiVol);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                           m_Vol6 = vt.Vol6[pos1];
                    }
                    result = m_Vol6;
                    break;
                #endregion

                #region RefVol1
                case 0x0E:

                    if (bHWAction && (this.SystemInfor((int)SYSTEMINFOR.SYSINFO_VDIMML) != ""))
                    {
                        tiVol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        tiVol = (tiVol == 0x40) ? (byte)0x00 : tiVol;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)tiVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    result = m_RefVol1;
                    break;
                #endregion

                #region RefVol2
                case 0x0F:

                    if (bHWAction && (this.SystemInfor((int)SYSTEMINFOR.SYSINFO_VDIMMR) != ""))
                    {
                        tiVol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        tiVol = (tiVol == 0x40) ? (byte)0x00 : tiVol;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)tiVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol2 = vt.DDRRef[pos1];
                    }
                    result = m_RefVol2;
                    break;
                #endregion

                #region RefVol3
                case 0x10:

                    if (bHWAction && (this.SystemInfor((int)SYSTEMINFOR.SYSINFO_MC_VDIMML) != ""))
                    {
                        tiVol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        tiVol = (tiVol == 0x40) ? (byte)0x00 : tiVol;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)tiVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol3 = vt.DDRRef[pos1];
                    }
                    result = m_RefVol3;
                    break;
                #endregion

                #region RefVol4
                case 0x11:

                    if (bHWAction && (this.SystemInfor((int)SYSTEMINFOR.SYSINFO_MC_VDIMMR) != ""))
                    {
                        tiVol = Convert.ToByte(Class_MSISMBService.ByteRead(
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        tiVol = (tiVol == 0x40) ? (byte)0x00 : tiVol;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)tiVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol4 = vt.DDRRef[pos1];
                    }
                    result = m_RefVol4;

                    break;
                #endregion

                #region RefVol5
                case 0x12:
                    if (bHWAction && (this.SystemInfor((int)SYSTEMINFOR.SYSINFO_VDDQ) != ""))
                    {
                        /*by CPU*/
                        m_RefVol5 = getGTOffset();
                        // Despite the DDR name, this value comes from the GT mailbox domain
                        // (getGTOffset) and is written back through setGTVol.
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count())
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    result = m_RefVol5;
                    break;
                #endregion

                #region RefVol6
                case 0x13:
                    if (bHWAction && (this.SystemInfor((int)SYSTEMINFOR.SYSINFO_VCCSA) != ""))
                    {
                        tiVol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        tiVol = (tiVol == 0x40) ? (byte)0x00 : tiVol;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)tiVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol6 = vt.DDRRef[pos1];
                    }
                    result = m_RefVol6;
                    break;
                #endregion

                #region VolOffset1
                case 0x18:

                    if (bHWAction && (this.SystemInfor((int)SYSTEMINFOR.SYSINFO_VCORE_OFFSET) != ""))
                    {
                        m_VolOffset1 = getVolOffset(0);
                        // Exact match only. Offsets are multiples of 500, so a mailbox value off
                        // that grid gives pos1 = -1.
                        pos1 = vt.VolOffset1.IndexOf((Int32)m_VolOffset1);
                    }
                    result = m_VolOffset1;
                    break;
                #endregion

                #region VolOffset2
                case 0x19:

                    if (bHWAction && (this.SystemInfor((int)SYSTEMINFOR.SYSINFO_VCORE_OFFSET2) != ""))
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((Int32)m_VolOffset2);
                    }
                    result = m_VolOffset2;
                    break;
                #endregion

                #region VolOffset3
                case 0x1A:
                    if (bHWAction && (this.SystemInfor((int)SYSTEMINFOR.SYSINFO_VRING_OFFSET) != ""))
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((Int32)m_VolOffset3);
                    }
                    result = m_VolOffset3;
                    break;
                #endregion

                #region VolOffset4
                case 0x1B:

                    if (bHWAction && (this.SystemInfor((int)SYSTEMINFOR.SYSINFO_VGTCORE1_OFFSET) != ""))
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((Int32)m_VolOffset4);
                    }
                    result = m_VolOffset4;
                    break;
                #endregion

                #region VolOffset5
                case 0x1C:

                    if (bHWAction && (this.SystemInfor((int)SYSTEMINFOR.SYSINFO_VGTCORE2_OFFSET) != ""))
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((Int32)m_VolOffset5);
                    }
                    result = m_VolOffset5;
                    break;
                #endregion

                #region VolOffset6
                case 0x1D:
                    if (bHWAction && (this.SystemInfor((int)SYSTEMINFOR.SYSINFO_VTT_OFFSET) != ""))
                    {
                        m_VolOffset6 = getVolOffset(5);                        
                        pos1 = vt.VolOffset6.IndexOf((Int32)m_VolOffset6);
                    }
                    result = m_VolOffset6;
                    break;
                #endregion

                #region Superio
                case 0x27:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.SYSINFO_CPU_OVERRIDE) != "")
                    {
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }
                    result = m_HWVol1 * 100;
                    break;
                case 0x28:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.SYSINFO_VCORE) != "")
                    {
                        int i = 0;
                        // Re-reads while the sensor reports zero or less, for at most 7 reads.
                        // After that the last reading is kept even if it is still non-positive.
                        // The same pattern is used by the sensor-voltage getters below.
                        do
                        {
                            // Readings on this input and on 0x80 are doubled.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        }
                        while (m_HWVol2 <= 0);
                    }
                    result = m_HWVol2 * 100;
                    break;
                case 0x29:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.SYSINFO_HW_VCORE2) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        }
                        while (m_HWVol3 <= 0);
                    }
                    result = m_HWVol3 * 100;
                    break;
                case 0x2A:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.SYSINFO_VGTCORE) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x85);
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        }
                        while (m_HWVol4 <= 0);
                    }
                    result = m_HWVol4 * 100;
                    break;
                case 0x2B:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.SYSINFO_HW_VGTCORE2) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        }
                        while (m_HWVol5 <= 0);
                    }
                    result = m_HWVol5 * 100;
                    break;
                case 0x2C:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.SYSINFO_VSA) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8E);
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        }
                        while (m_HWVol6 <= 0);
                    }
                    result = m_HWVol6 * 100;
                    break;
                case 0x2D:
                    if (bHWAction && this.SystemInfor((int)SYSTEMINFOR.SYSINFO_DRAMOC) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        }
                        while (m_HWVol7 <= 0);
                    }
                    result = m_HWVol7 * 100;
                    break;
                #endregion

            }
            return result / VOLT_UNIT;
        }
        #endregion

        #region public override double getVolDefault(int Vol)
        /// <summary>
        /// Returns the table position of the default value for a setting, or -1 when the default is
        /// not in the table.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double result = -1;
            switch (Vol)
            {               
                case 0x04:
                    float f = 0;
                    f = getDefaultRingMutilper();
                    // A default ring ratio of 0 or 80 maps to position 0, the "Auto" entry.
                    if ((int)f == 0 || (int)f == 80)
                    {
                        result = 0;
                    }
                    else
                    {
                        result = vt.RingRatio.IndexOf((int)f);
                    }
                    break;
                case 0x05:
                    int i = 0, j = 0;
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref i, ref j);
                    result = vt.Multiplier.IndexOf((float)i);
                    break;
                case 0x00:
                    if (this.SystemInfor((int)SYSTEMINFOR.SYSINFO_GPU_OVERRIDE) != "")
                    {
                        int tiGPUMultiplier = 0;
                        tiGPUMultiplier = Class_PELRAVELCommService.readMemory(0xFED15998);
                        result = Convert.ToDouble(vt.GPURatio.IndexOf(tiGPUMultiplier));
                    }
                    break;
                case 0x07:
                    // Default 1.8 V, or the "Auto" entry (-1) when the table begins with one. The
                    // same rule applies to 0x08 and 0x09 with 1.2 V and to 0x12 with 1.0 V.
                    long l7 = 180000;
                    if (vt.Vol1[0] < 0)
                        l7 = -1;
                    result = vt.Vol1.IndexOf(l7);
                    break;
                case 0x08:
                    long l8 = 120000;
                    if (vt.Vol2[0] < 0)
                        l8 = -1;
                    result = vt.Vol2.IndexOf(l8);
                    break;
                case 0x09:
                    long l9 = 120000;
                    if (vt.Vol3[0] < 0)
                        l9 = -1;
                    result = vt.Vol3.IndexOf(l9);
                    break;
                case 0x0A:
                    result = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case 0x0B:
                    result = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case 0x0C:
                    result = vt.Vol6ToSMBVal.IndexOf(0);
                    break;
                case 0x0E:
                case 0x0F:
                case 0x10:
                case 0x11:
                case 0x13:
                    result = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case 0x12:
                    long l = 100000;
                    if (vt.DDRRef5[0] < 0)
                        l = -1;
                    result = vt.DDRRef5.IndexOf(l);
                    break;
                case 0x18:
                case 0x19:
                case 0x1A:
                case 0x1B:
                case 0x1C:
                case 0x1D:
                    result = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return result;
        }
        #endregion

        #region public override bool IsWarningLevel(int pos, int Vtype)
        /// <summary>
        /// True when the value at table position pos lies at or above the warning limit. FSB alone
        /// also warns below its lower limit. pos must be a valid index into the matching table.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool result = false;
            switch (Vtype)
            {
                case 6:
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper ||
                        vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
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
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        result = true;
                    break;
                case 27:
                case 28:
                case 29:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        result = true;
                    break;
            }
            return result;
        }
        #endregion

        #region public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        /// <summary>
        /// Gives the index range of a setting that lies inside the warning limits. maxIndex is the
        /// table entry nearest the limit. When that search finds nothing, voltages fall back to 0
        /// and offsets fall back to the last entry.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            int i7, i8, i9, i10, i11, i12, i14, i18, i24, i25, i27;
            switch (Vtype)
            {
                case 6:
                    minIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1) ?
                        vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1) ?
                        vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count() - 1;
                    break;
                case 7:
                    i7 = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount(230000, p)).First();
                    if (vt.Vol1.IndexOf(i7) > -1)
                        maxIndex = vt.Vol1.IndexOf(i7);
                    else
                        maxIndex = 0;
                    minIndex = 0;

                    break;
                case 8:
                    i8 = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount(130000, p)).First();
                    if (vt.Vol2.IndexOf(i8) > -1)
                        maxIndex = vt.Vol2.IndexOf(i8);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 9:
                    i9 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount(120000, p)).First();
                    if (vt.Vol3.IndexOf(i9) > -1)
                        maxIndex = vt.Vol3.IndexOf(i9);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 10:
                    i10 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount(130000, p)).First();
                    if (vt.Vol4.IndexOf(i10) > -1)
                        maxIndex = vt.Vol4.IndexOf(i10);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 11:
                    i11 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount(180000, p)).First();
                    if (vt.Vol5.IndexOf(i11) > -1)
                        maxIndex = vt.Vol5.IndexOf(i11);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 12:
                    i12 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount(180000, p)).First();
                    if (vt.Vol6.IndexOf(i12) > -1)
                        maxIndex = vt.Vol6.IndexOf(i12);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 14:
                case 15:
                case 16:
                case 17:
                    i14 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount(80000, p)).First();
                    if (vt.DDRRef.IndexOf(i14) > -1)
                        maxIndex = vt.DDRRef.IndexOf(i14);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 18:
                    i18 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(120000, p)).First();
                    if (vt.DDRRef5.IndexOf(i18) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(i18);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 24:
                case 25:
                    i24 = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount(5000, p)).First();
                    if (vt.VolOffset1.IndexOf(i24) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(i24);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;
                case 26:
                    i25 = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount(10000, p)).First();
                    if (vt.VolOffset3.IndexOf(i25) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(i25);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;
                case 27:
                case 28:
                case 29:
                    i27 = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount(20000, p)).First();
                    if (vt.VolOffset4.IndexOf(i27) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(i27);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region GetVoltageDiscount
        /// <summary>
        /// Absolute difference of two voltages; |120000 - 121000| = 1000. Both values are cast to
        /// int first.
        /// </summary>
        private int GetVoltageDiscount(long a, long b)
        {
            int c = (int)a - (int)b;
            double d = Math.Pow(c, 2);
            double e = Math.Sqrt(d);
            return (int)e;
        }
        #endregion GetVoltageDiscount

        #region V_SENSOR

        #region public override float getGPUSensorVolt(bool bHWAction = false)
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B) / 1000f;
                
            return m_GPUSensorVolt;
        }
        #endregion

        #region public override float getCPUSensorVolt(bool bHWAction = false)
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    // Each sensor's raw reading (mV) is multiplied by that input's divider ratio
                    // to give volts: ×2 here and for 3.3 V, ×5 for 5 V, and ×11 for 12 V. For
                    // example, a raw 1100 on the 12 V input reads 12.1 V.
                    m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) / 1000f * 2f;
                    if (i > 5)
                    {
                        break;
                    }
                    i++;
                }
                while (m_CPUSensorVolt <= 0);
            }
            return m_CPUSensorVolt;
        }
        #endregion

        #region public override float get33SensorVolt(bool bHWAction = false)
        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x83) / 1000f * 2f;
                    if (i > 5)
                    {
                        break;
                    }
                    i++;
                }
                while (m_33SensorVolt <= 0);
            }
            return m_33SensorVolt;
        }
        #endregion

        #region public override float get5SensorVolt(bool bHWAction = false)
        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x81) / 1000f * 5f;
                    if (i > 5)
                    {
                        break;
                    }
                    i++;
                }
                while (m_5SensorVolt <= 0);
            }
            return m_5SensorVolt;
        }
        #endregion

        #region public override float get12SensorVolt(bool bHWAction = false)
        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x84) / 1000f * 11f;
                    if (i > 5)
                    {
                        break;
                    }
                    i++;
                }
                while (m_12SensorVolt <= 0);
            }
            return m_12SensorVolt;
        }
        #endregion
        #endregion

        #endregion
        #endregion

        #region BuildTable
        /// <summary>
        /// VCore1 table with 1841 steps of 0.001 V from 1.2 V to 3.04 V: 120000 + i*100. The
        /// register value equals the index.
        /// </summary>
        void buildVolTable1()
        {
            for (int i = 0; i <= 1840; i++)
            {
                vt.Vol1ToSMBVal.Add(i);
                vt.Vol1.Add(120000+Math.Abs(i * (304000-120000) / 1840));
            }

        }

        /// <summary>
        /// Entry 0 is "Auto" (-1). Then 1301 steps of 0.001 V from 0.8 V to 2.1 V: 80000 + i*100.
        /// Table positions are therefore one higher than the step number.
        /// </summary>
        void buildVolTable2()
        {
            long llow = 1300;
            long lhigh = 210000;
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);
            for (int i = 0; i <= llow; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(80000 + Math.Abs(i * (lhigh - 80000) / llow));
            }
        }

        void buildVolTable3()
        {
            long llow = 1300;
            long lhigh = 210000;
            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);
            for (int i = 0; i <= llow; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(80000 + Math.Abs(i * (lhigh - 80000) / llow));
            }
        }

        /// <summary>
        /// 64 settings, 1.05 V to 1.68 V in 0.01 V steps. The register value equals the position.
        /// </summary>
        void buildVolTable4()
        {
            for (int i = 0; i <= 63; i++)
            {
                vt.Vol4ToSMBVal.Add((byte)i);
                vt.Vol4.Add(105000 + (1000 * i));
            }
        }

        /// <summary>
        /// 64 settings, 1.5 V to 2.13 V in 0.01 V steps.
        /// </summary>
        void buildVolTable5()
        {
            for (int i = 0; i <= 63; i++)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(150000 + (1000 * i));
            }
        }

        /// <summary>
        /// Two segments with distinct register codes. Codes 80 down to 65 give 0.30 V to 1.425 V in
        /// 0.075 V steps (i=79 gives 37500). Codes 0..63 give 1.5 V to 2.445 V in 0.015 V steps.
        /// Positions 0..15 are the first segment and 16..79 the second.
        /// </summary>
        void buildVolTable6()
        {
            for (int i = 80; i >= 65; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(30000 + Math.Abs((i - 80) * (142500-30000) / -15));
            }
            for (int i = 0; i <= 63; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(150000 + Math.Abs(i * (244500-150000) / 63));
            }
        }

        /// <summary>
        /// 991 offsets from 0 to 0.495 V in 0.005 V steps: i*500. The other five offset tables are
        /// identical.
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
        /// Fills the value tables for one setting index. A table is built only when the board
        /// labels that setting, so an unlabelled setting keeps an empty table and must not be
        /// indexed. The CPU-derived tables are skipped when already filled.
        /// </summary>
        void buildTable(int Vol)
        {
            switch (Vol)
            {
                case 0x00:
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case 0x03:
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case 0x04:
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case 0x05:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case 0x06:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case 0x07:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VCORE1) != "")
                        this.buildVolTable1();
                    break;
                case 0x08:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VCORE2) != "")
                        this.buildVolTable2();
                    break;
                case 0x09:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VRING) != "")
                        this.buildVolTable3();
                    break;
                case 0x0A:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VGTCORE1) != "")
                        this.buildVolTable4();
                    break;
                case 0x0B:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VGTCORE2) != "")
                        this.buildVolTable5();
                    break;
                case 0x0C:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VTT) != "")
                        this.buildVolTable6();
                    break;
                case 0x0E:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VDIMML) != "")
                        this.buildRefVolTable();
                    break;
                case 0x12:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VDDQ) != "")
                        this.buildRefVolTable5();
                    break;
                case 0x18:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VCORE_OFFSET) != "")
                        buildVolOffsetTable1();
                    break;
                case 0x19:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VCORE_OFFSET2) != "")
                        this.buildVolOffsetTable2();
                    break;
                case 0x1A:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VRING_OFFSET) != "")
                        this.buildVolOffsetTable3();
                    break;
                case 0x1B:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VGTCORE1_OFFSET) != "")
                        this.buildVolOffsetTable4();
                    break;
                case 0x1C:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VGTCORE2_OFFSET) != "")
                        this.buildVolOffsetTable5();
                    break;
                case 0x1D:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VTT_OFFSET) != "")
                        this.buildVolOffsetTable6();
                    break;
                case 0x3C:
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                case 0x3D:
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;
                case 0x1E:
                    string s;
                    int iFan=1;
                    for (; iFan <= 50; iFan++)
                    {
                        // Fan thresholds from 100 rpm to 5000 rpm in steps of 100.
                        s = iFan * 100 + " rpm";
                        this.csFanThreshold.Add(s);
                    }
                    break;
                case 0x35:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                case 0x01:
                    break;
                case 0x02:
                    break;
                case 0x0D:
                    break;
                case 0x0F:
                    break;
                case 0x10:
                    break;
                case 0x11:
                    break;
                case 0x13:
                    break;
                case 0x14:
                    break;
                case 0x15:
                    break;
                case 0x16:
                    break;
                case 0x17:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Two segments. Codes 63 down to 0 give 0.435 V to 0.75 V (0.005 V steps). Codes 65..80
        /// give 0.775 V to 1.15 V (0.025 V steps). Code 64 is absent, so raw readings of 64 find no
        /// position.
        /// </summary>
        void buildRefVolTable()
        {
            for (int i = 63; i >= 0; i--)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(43500+Math.Abs((i -63) * (75000-43500) / -63));
            }
            for (int i = 65; i <= 80; i++)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(77500 + Math.Abs((i - 65) * (115000 - 77500) / 15));
            }
        }

        void buildRefVolTable5()
        {
            long llow = 1300;
            long lhigh = 210000;
            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);
            for (int i = 0; i <= llow; i++)
            {
                vt.DDRRef5ToSMBVal.Add(i);
                vt.DDRRef5.Add(80000 + Math.Abs(i * (lhigh - 80000) / llow));
            }
        }
        #endregion 

        #region getIndexFromMBTable

        public override int getIndexFromMBTable(int Type, byte result)
        {
            return 0;
        }
        #endregion 

        #region Set Fan Control

        #region public override int getFanControl(int Fan, ref int CPUFanSpeed)

        /// <summary>
        /// Waits in 50 ms steps until no fan write is running, so the mode is not read halfway
        /// through a change.
        /// </summary>
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            while (this.bsetFanControl)
            {
                Thread.CurrentThread.Join(50);
            }
            int result = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.SYSINFO_CPU_FAN_MODE:
                    result = Class_PELRAVELSuperIOService.hw_getnFanControl(3, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYS_FAN1_MODE:
                    result = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYS_FAN2_MODE:
                    result = Class_PELRAVELSuperIOService.hw_getnFanControl(21, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYS_FAN3_MODE:
                    result = Class_PELRAVELSuperIOService.hw_getnFanControl(17, ref CPUFanSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYS_FAN4_MODE:
                    result = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;
            }
            return result;
        }
        #endregion

        #region public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int result = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.SYSINFO_CPU_FAN_MODE:
                    // Fixed offsets into the register defaults captured at construction. SYS_FAN4
                    // shares SYS_FAN1's entries.
                    result = DefaultValue[0x2E];
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYS_FAN1_MODE:
                    result = DefaultValue[0x2D];
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYS_FAN2_MODE:
                    result = DefaultValue[0x31];
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYS_FAN3_MODE:
                    result = DefaultValue[0x2F];
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYS_FAN4_MODE:
                    result = DefaultValue[0x2D];
                    break;
            }
            return result;
        }
        #endregion

        #region public override void setFanControl(int Fan, int pos)
        /// <summary>
        /// Sets a fixed duty: positions 0..3 mean 100/75/50/25 %, and any other position means 50
        /// %. The PWM byte scales 0..255, so 0xBF = 191 is about 75 %. Writes register 0x02 first
        /// and the duty last, then the temperature curve with equal minimum and maximum so the
        /// speed stays flat.
        /// </summary>
        public override void setFanControl(int Fan, int pos)
        {
            this.bsetFanControl = true;
            int iPWM = 0;
            int pwm = 0;
            switch (pos)
            {
                case 0:
                    iPWM=100;
                    pwm = 0xFF;
                    break;
                case 1:
                    iPWM=75;
                    pwm = 0xBF;
                    break;
                case 2:
                    iPWM=50;
                    pwm = 0x7F;
                    break;
                case 3:
                    iPWM=25;
                    pwm = 0x3F;
                    break;
                default:
                    iPWM=50;
                    pwm = 0x7F;
                    break;
            }

            switch (Fan)
            {
                case (int)SYSTEMINFOR.SYSINFO_CPU_FAN_MODE:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x02, 0x42);    //0x02
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x35, 0x00);    //0x35
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x36, 0x01);    //0x36
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x37, pwm);    //0x37
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x02, iPWM, iPWM,
                                                                0x20, 0x20, 0x20, 0x79);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYS_FAN1_MODE:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x40);    //0x02
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x35, 0x00);    //0x35
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x36, 0x01);    //0x36
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x37, pwm);    //0x37
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01, iPWM, iPWM,
                                                                0x20, 0x20, 0x20, 0x77);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYS_FAN2_MODE:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x02, 0x40);    //0x02
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x35, 0x00);    //0x35
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x36, 0x01);    //0x36
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x37, pwm);    //0x37
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x09, iPWM, iPWM,
                                                                0x20, 0x20, 0x20, 0x77);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYS_FAN3_MODE:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x02, 0x40);    //0x02
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x35, 0x00);    //0x35
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x36, 0x01);    //0x36
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x37, pwm);    //0x37
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x03, iPWM, iPWM,
                                                                0x20, 0x20, 0x20, 0x77);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYS_FAN4_MODE:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x40);    //0x02
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x35, 0x00);    //0x35
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x36, 0x01);    //0x36
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x37, pwm);    //0x37
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01, iPWM, iPWM,
                                                                0x20, 0x20, 0x20, 0x77);
                    break;
            }
            bsetFanControl = false;
        }
        #endregion
                
        #region public string FanControlPosToValue(int pos)
        /// <summary>
        /// pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as
        /// setFanControl and csFanCtl.
        /// </summary>
        public override string FanControlPosToValue(int pos)
        {
            string result = "";

            int tp=100-pos*25;

            result=String.Format("{0}",tp);
            result += " %";
            return result;
        }
        #endregion
        #endregion

        #region Change Auto Fan
        #region public override void getFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        public override void getFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {

            while (bsetFanControl)
            {
                Thread.CurrentThread.Join(50);
            }
            byte config = 0;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.SYSINFO_CPU_FAN_MODE:
                    config = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((byte)2, 0x27);
                    // Register byte 0..255 to a rounded percentage: 255 gives (1000+5)/10 = 100,
                    // and 128 gives 50.
                    MinSpeed = (int)((((float)(config * 1000f / 255f)) + 5) / 10);
                    config = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((byte)2, 0x2A);
                    MaxSpeed = (int)((((float)(config * 1000f / 255f)) + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x24);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYS_FAN1_MODE:
                    config = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((byte)1, 0x27);
                    MinSpeed = (int)((((float)(config * 1000f / 255f)) + 5) / 10);
                    config = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((byte)1, 0x2A);
                    MaxSpeed = (int)((((float)(config * 1000f / 255f)) + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYS_FAN2_MODE:
                    config = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((byte)9, 0x27);
                    MinSpeed = (int)((((float)(config * 1000f / 255f)) + 5) / 10);
                    config = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((byte)9, 0x2A);
                    MaxSpeed = (int)((((float)(config * 1000f / 255f)) + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x24);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYS_FAN3_MODE:
                    config = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((byte)3, 0x27);
                    MinSpeed = (int)((((float)(config * 1000f / 255f)) + 5) / 10);
                    config = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((byte)3, 0x2A);
                    MaxSpeed = (int)((((float)(config * 1000f / 255f)) + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x24);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYS_FAN4_MODE:
                    config = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((byte)1, 0x27);
                    MinSpeed = (int)((((float)(config * 1000f / 255f)) + 5) / 10);
                    config = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((byte)1, 0x2A);
                    MaxSpeed = (int)((((float)(config * 1000f / 255f)) + 5) / 10);
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
                    break;
                
            }
        }
        #endregion

        #region public override void getAutoFan(int FanControl, ref int MinSpeed, ref int MaxSpeed)
        public override void getAutoFan(int FanControl, ref int MinSpeed, ref int MaxSpeed)
        {
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.SYSINFO_CPU_FAN_MODE:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x02, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYS_FAN1_MODE:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x01, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYS_FAN2_MODE:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x09, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYS_FAN3_MODE:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x03, ref MinSpeed, ref MaxSpeed);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYS_FAN4_MODE:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(0x01, ref MinSpeed, ref MaxSpeed);
                    break;
            }
        }
        #endregion

        #region public override void getDefaultFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        public override void getDefaultFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            byte config = 0;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.SYSINFO_CPU_FAN_MODE:
                    config = (byte)DefaultValue[0x0A];
                    MinSpeed = (int)((((float)(config * 1000f / 255f)) + 5) / 10);
                    config = (byte)DefaultValue[0x0D];
                    MaxSpeed = (int)((((float)(config * 1000f / 255f)) + 5) / 10);
                    LowTemp = (byte)DefaultValue[0x0F];
                    HighTemp = (byte)DefaultValue[0x11];
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYS_FAN1_MODE:
                    config = (byte)DefaultValue[0x01];
                    MinSpeed = (int)((((float)(config * 1000f / 255f)) + 5) / 10);
                    config = (byte)DefaultValue[0x04];
                    MaxSpeed = (int)((((float)(config * 1000f / 255f)) + 5) / 10);
                    LowTemp = (byte)DefaultValue[0x06];
                    HighTemp = (byte)DefaultValue[0x08];
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYS_FAN2_MODE:
                    config = (byte)DefaultValue[0x25];
                    MinSpeed = (int)((((float)(config * 1000f / 255f)) + 5) / 10);
                    config = (byte)DefaultValue[0x28];
                    MaxSpeed = (int)((((float)(config * 1000f / 255f)) + 5) / 10);
                    LowTemp = (byte)DefaultValue[0x2A];
                    HighTemp = (byte)DefaultValue[0x2C];
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYS_FAN3_MODE:
                    config = (byte)DefaultValue[0x13];
                    MinSpeed = (int)((((float)(config * 1000f / 255f)) + 5) / 10);
                    config = (byte)DefaultValue[0x16];
                    MaxSpeed = (int)((((float)(config * 1000f / 255f)) + 5) / 10);
                    LowTemp = (byte)DefaultValue[0x18];
                    HighTemp = (byte)DefaultValue[0x1A];
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYS_FAN4_MODE:
                    config = (byte)DefaultValue[0x01];
                    MinSpeed = (int)((((float)(config * 1000f / 255f)) + 5) / 10);
                    config = (byte)DefaultValue[0x04];
                    MaxSpeed = (int)((((float)(config * 1000f / 255f)) + 5) / 10);
                    LowTemp = (byte)DefaultValue[0x06];
                    HighTemp = (byte)DefaultValue[0x08];
                    break;
            }
        }
        #endregion

        #region public override void setFanTempControl(int FanControl, int MinSpeed, int MaxSpeed, int LowTemp, int HighTemp, bool HW2 = false)
        /// <summary>
        /// The 150 ms pause between the 0x35 and 0x36 writes lets the controller take the first
        /// write before the second. LowTemp is passed for two of the three temperature points.
        /// </summary>
        public override void setFanTempControl(int FanControl, int MinSpeed, int MaxSpeed, int LowTemp, int HighTemp, bool HW2 = false)
        {
            this.bsetFanControl = true;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.SYSINFO_CPU_FAN_MODE:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x02, 0x42);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x02, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x79);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x35, 0x65);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x02, 0x36, 0x00);

                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYS_FAN1_MODE:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x35, 0x65);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x36, 0x00);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYS_FAN2_MODE:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x09, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x35, 0x65);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x09, 0x36, 0x00);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYS_FAN3_MODE:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x03, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x35, 0x65);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x03, 0x36, 0x00);
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYS_FAN4_MODE:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x02, 0x40);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(0x01, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x35, 0x65);
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(0x01, 0x36, 0x00);
                    break;
            }
            bsetFanControl = false;
        }
        #endregion

        #region public override void setAutoFan()
        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setnAutoFan4();
        }
        #endregion

        #region public override bool setAutoFanEnd()
        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd4();
        }
        #endregion
        #endregion         

        #region public override bool GetFanMode(int Fan)
        /// <summary>
        /// A fan is in smart mode only when the upper nibble of register 0x02 is non-zero and its
        /// high-temperature point is at least 40. Otherwise it is treated as manual.
        /// </summary>
        public override bool GetFanMode(int Fan)
        {
            int tpVar1 = 0;
            int tpVar2 = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.SYSINFO_CPU_FAN_MODE:
                    tpVar1 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x02);
                    tpVar2 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x02, 0x24);
                    if ((tpVar1 & 0xF0) == 0 || tpVar2 < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYS_FAN1_MODE:
                    tpVar1 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x02);
                    tpVar2 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
                    if ((tpVar1 & 0xF0) == 0 || tpVar2 < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYS_FAN2_MODE:
                    tpVar1 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x02);
                    tpVar2 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x09, 0x24);
                    if ((tpVar1 & 0xF0) == 0 || tpVar2 < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYS_FAN3_MODE:
                    tpVar1 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x02);
                    tpVar2 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x03, 0x24);
                    if ((tpVar1 & 0xF0) == 0 || tpVar2 < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYS_FAN4_MODE:
                    tpVar1 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x02);
                    tpVar2 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x01, 0x24);
                    if ((tpVar1 & 0xF0) == 0 || tpVar2 < 40)
                        return false;
                    break;
            }
            return true;
        }
        #endregion

        #region public override bool GetDefaultFanMode(int Fan)
        public override bool GetDefaultFanMode(int Fan)
        {
            int tpVar1 = 0;
            int tpVar2 = 0;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.SYSINFO_CPU_FAN_MODE:
                    tpVar1 = DefaultValue[0x09];
                    tpVar2 = DefaultValue[0x11];
                    if ((tpVar1 & 0xF0) == 0 || tpVar2 < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYS_FAN1_MODE:
                    tpVar1 = DefaultValue[0x00];
                    tpVar2 = DefaultValue[0x08];
                    if ((tpVar1 & 0xF0) == 0 || tpVar2 < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYS_FAN2_MODE:
                    tpVar1 = DefaultValue[0x24];
                    tpVar2 = DefaultValue[0x2C];
                    if ((tpVar1 & 0xF0) == 0 || tpVar2 < 40)
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYS_FAN3_MODE:
                    tpVar1 = DefaultValue[0x12];
                    tpVar2 = DefaultValue[0x1A];
                    if ((tpVar1 & 0xF0) == 0 || tpVar2 < 40) 
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYS_FAN4_MODE:
                    tpVar1 = DefaultValue[0x00];
                    tpVar2 = DefaultValue[0x08];
                    if ((tpVar1 & 0xF0) == 0 || tpVar2 < 40)
                        return false;
                    break;
            }
            return true;
        }
        #endregion

        #region Set Power Meter
        #region public override double getPowerCardValue(int pw)
        public override double getPowerCardValue(int pw)
        {
            bool bIsOK = false;

            return 0;
        }
        #endregion

        #region public override string getPowerCardVoltValue(int pw)
        public override string getPowerCardVoltValue(int pw)
        {
            string strResult = "";
            double result = getPowerCardValue(pw);
            // Each card reading is scaled by 8 before display. getPowerCardValue currently always
            // returns 0.
            strResult = (result * 8).ToString("#0.0000");
            return strResult;
        }
        #endregion

        #region public override string getPowerCardAmpValue()
        public override string getPowerCardAmpValue()
        {
            double res1 = 0;
            double res2 = 0;
            double res3 = 0;
            double result = 0;
            res1 = getPowerCardValue((int)POWERCARD.V1);
            res2 = getPowerCardValue((int)POWERCARD.V2);
            res3 = getPowerCardValue((int)POWERCARD.V3);
            res1 = res1 * 8 / 54.214 + 1;
            res2 = res2 * 8 / 52.56959;
            res3 = (res3 * 8 - 80.832) / 88.9467 + 1;
            result = res1 + res2 + res3;
            string strRes = string.Format("{0:00.00} A", result);
            return strRes;
        }
        #endregion

        #region public override string getPowerCardWattValue()
        public override string getPowerCardWattValue()
        {
            double res1 = 0;
            double res2 = 0;
            double res3 = 0;
            double result = 0;
            res1 = getPowerCardValue((int)POWERCARD.V1);
            res2 = getPowerCardValue((int)POWERCARD.V2);
            res3 = getPowerCardValue((int)POWERCARD.V3);
            res1 = (res1 * 8 / 54.214 + 1) * 3.3;
            res2 = res2 * 8 / 52.56959 * 5;
            res3 = ((res3 * 8 - 80.832) / 88.9467 + 1) * 12;
            result = res1 + res2 + res3;
            string strRes = string.Format("{0:00.00} W", result);
            return strRes;
        }
        #endregion

        #region public override string getPowerCardWattValue(int pw)
        public override string getPowerCardWattValue(int pw)
        {
            double result = 0;
            result = getPowerCardValue(pw);
            if (result > 0)
            {
                switch (pw)
                {
                    case (int)POWERCARD.V1:
                        result = (result * 8 / 54.214 + 1) * 3.3;
                        break;
                    case (int)POWERCARD.V2:
                        result = result * 8 / 52.56959 * 5;
                        break;
                    case (int)POWERCARD.V3:
                        result = ((result * 8 - 80.832) / 88.9467 + 1) * 12;
                        break;
                }
            }
            else
            {
                result = 0;
            }
            string strRes = string.Format("{0:00.00} W", result);
            return strRes;
        }
        #endregion 
        #endregion
                
        #region GP Mode, OC Mode

        #region public override int getGPMode()
        public override int getGPMode()
        {
            return GPMode;
        }
        #endregion

        #region public override void setGPMode(int _mode)
        public override void setGPMode(int _mode)
        {
            this.GPMode = _mode;
        }
        #endregion

        #region public override void runGPMode()
        /// <summary>
        /// Mode 0 sets the named CPU phase count and enables every other phase group. Mode 1 sets
        /// all of them to 0. Modes 0 and 1 restore VTT to its value at startup. Mode 2 also sets
        /// all phase groups to 0, and lowers VTT one table step below the startup value when that
        /// step exists.
        /// </summary>
        public override void runGPMode()
        {
            switch (GPMode)
            {
                case 0:
                    if (SystemInfor((int)SYSTEMINFOR.SYS_INFO_CHION_PHASE) != "")
                        setPhase((int)SYSTEMINFOR.SYS_INFO_CHION_PHASE, (int)Convert.ToDouble(SystemInfor((int)SYSTEMINFOR.SYS_INFO_CHION_PHASE_NAME, 8)));
                    if (SystemInfor((int)SYSTEMINFOR.SYS_INFO_CHIONA1_PHASE) != "") setPhase((int)SYSTEMINFOR.SYS_INFO_CHIONA1_PHASE, 1);
                    if (SystemInfor((int)SYSTEMINFOR.SYS_INFO_CHIONB1_PHASE) != "") setPhase((int)SYSTEMINFOR.SYS_INFO_CHIONB1_PHASE, 1);
                    if (SystemInfor((int)SYSTEMINFOR.SYS_INFO_CHIONA2_PHASE) != "") setPhase((int)SYSTEMINFOR.SYS_INFO_CHIONA2_PHASE, 1);
                    if (SystemInfor((int)SYSTEMINFOR.SYS_INFO_CHIONB2_PHASE) != "") setPhase((int)SYSTEMINFOR.SYS_INFO_CHIONB2_PHASE, 1);
                    if (SystemInfor((int)SYSTEMINFOR.SYS_INFO_DRMOS_PHASE) != "") setPhase((int)SYSTEMINFOR.SYS_INFO_DRMOS_PHASE, 1);
                    if (this.vttVol >= 0 && this.vtt >= 0) setVol(this.vttVol, this.vtt);
                    break;
                case 1:
                    if (SystemInfor((int)SYSTEMINFOR.SYS_INFO_CHION_PHASE) != "") setPhase((int)SYSTEMINFOR.SYS_INFO_CHION_PHASE, 0);
                    if (SystemInfor((int)SYSTEMINFOR.SYS_INFO_CHIONA1_PHASE) != "") setPhase((int)SYSTEMINFOR.SYS_INFO_CHIONA1_PHASE, 0);
                    if (SystemInfor((int)SYSTEMINFOR.SYS_INFO_CHIONB1_PHASE) != "") setPhase((int)SYSTEMINFOR.SYS_INFO_CHIONB1_PHASE, 0);
                    if (SystemInfor((int)SYSTEMINFOR.SYS_INFO_CHIONA2_PHASE) != "") setPhase((int)SYSTEMINFOR.SYS_INFO_CHIONA2_PHASE, 0);
                    if (SystemInfor((int)SYSTEMINFOR.SYS_INFO_CHIONB2_PHASE) != "") setPhase((int)SYSTEMINFOR.SYS_INFO_CHIONB2_PHASE, 0);
                    if (SystemInfor((int)SYSTEMINFOR.SYS_INFO_DRMOS_PHASE) != "") setPhase((int)SYSTEMINFOR.SYS_INFO_DRMOS_PHASE, 0);
                    if (this.vttVol >= 0 && this.vtt >= 0) setVol(this.vttVol, this.vtt);
                    break;
                case 2:
                    if (SystemInfor((int)SYSTEMINFOR.SYS_INFO_CHION_PHASE) != "") setPhase((int)SYSTEMINFOR.SYS_INFO_CHION_PHASE, 0);
                    if (SystemInfor((int)SYSTEMINFOR.SYS_INFO_CHIONA1_PHASE) != "") setPhase((int)SYSTEMINFOR.SYS_INFO_CHIONA1_PHASE, 0);
                    if (SystemInfor((int)SYSTEMINFOR.SYS_INFO_CHIONB1_PHASE) != "") setPhase((int)SYSTEMINFOR.SYS_INFO_CHIONB1_PHASE, 0);
                    if (SystemInfor((int)SYSTEMINFOR.SYS_INFO_CHIONA2_PHASE) != "") setPhase((int)SYSTEMINFOR.SYS_INFO_CHIONA2_PHASE, 0);
                    if (SystemInfor((int)SYSTEMINFOR.SYS_INFO_CHIONB2_PHASE) != "") setPhase((int)SYSTEMINFOR.SYS_INFO_CHIONB2_PHASE, 0);
                    if (SystemInfor((int)SYSTEMINFOR.SYS_INFO_DRMOS_PHASE) != "") setPhase((int)SYSTEMINFOR.SYS_INFO_DRMOS_PHASE, 0);
                    if (this.vttVol >= 0 && this.vtt >= 1) setVol(this.vttVol, this.vtt - 1);
                    break;
            }
        }
        #endregion

        #region public override double getPowerSaving(bool bHWAction = false)
        /// <summary>
        /// Output current above 100 is replaced by 90. A negative efficiency is replaced by 2 /
        /// iPS, which uses integer division, so it yields 2 for iPS = 1 and 0 for iPS from 2 to 9.
        /// </summary>
        public override double getPowerSaving(bool bHWAction = false)
        {
            int iIout = (int)getIout(bHWAction);
            if (iIout > 100)
            {
                iIout = 90;
            }
            double dMosefficiency = getEfficiency(bHWAction);
            Random randomPS = new Random();
            int iPS = randomPS.Next(1, 10);
            if (dMosefficiency < 0)
            {
                dMosefficiency = 2 / iPS;
            }
            return dMosefficiency;
        }
        #endregion
        
        #region public override string getPowerSavingValue()
        public override string getPowerSavingValue()
        {
            string strResult = "";
            strResult = string.Format("{0:00.0} %", getPowerSaving(false));
            return strResult;
        }      
        #endregion

        #region public override void setOCMode(int _mode)
        public override void setOCMode(int _mode)
        {
            this.OCMode = _mode;
        }

        #endregion

        #region public override int getOCMode()
        public override int getOCMode()
        {
            return this.OCMode;
        }

        #endregion

        #region OCGenie

        #region public override bool checkOCGenie(bool bHWAction = false)

        public override bool checkOCGenie(bool bHWAction = false)
        {
            bool bret = false;
            if (bHWAction)
            {
                m_OCGenie = (int)0;
                bret = ((m_OCGenie == 1) ? false : true);
            }
            return bret;
        }
        #endregion
        #endregion        
        
        #endregion

        #region Phase LED
        #region public override bool getPhaseLED(int LED, bool bHWAction = false)
        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool result = false;
            switch (LED)
            {
                case (int)SYSTEMINFOR.SYS_INFO_ALL_PHASE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYS_INFO_ALL_PHASE) != "")
                    {
                        m_Led1 = true;
                    }
                    result = !m_Led1;
                    break;
                case (int)SYSTEMINFOR.SYS_INFO_CHION_PHASE_NAME:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYS_INFO_CHION_PHASE_NAME) != "")
                    {
                        Class_PELRAVELSuperIOService.hw_enableGPIO((byte)5, 1);
                        m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO((byte)5, 1));
                    }
                    result = !m_Led2;
                    break;
                case (int)SYSTEMINFOR.SYS_INFO_CHIONA1_PHASE_NAME:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYS_INFO_CHIONA1_PHASE_NAME) != "")
                    {
                        m_Led3 = true;
                    }
                    result = !m_Led3;
                    break;
                case (int)SYSTEMINFOR.SYS_INFO_CHIONB1_PHASE_NAME:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYS_INFO_CHIONB1_PHASE_NAME) != "")
                    {
                        m_Led4 = true;
                    }
                    result = !m_Led4;
                    break;
                case (int)SYSTEMINFOR.SYS_INFO_CHIONA2_PHASE_NAME:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYS_INFO_CHIONA2_PHASE_NAME) != "")
                    {
                        m_Led5 = true;
                    }
                    result = !m_Led5;
                    break;
                case (int)SYSTEMINFOR.SYS_INFO_CHIONB2_PHASE_NAME:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYS_INFO_CHIONB2_PHASE_NAME) != "")
                    {
                        m_Led6 = true;
                    }
                    result = !m_Led6;
                    break;
                case (int)SYSTEMINFOR.SYS_INFO_DRMOS_PHASE_NAME:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYS_INFO_DRMOS_PHASE_NAME) != "")
                    {
                        m_Led7 = true;
                    }
                    result = !m_Led7;
                    break;
            }
            return result;
        }
        #endregion

        #region public override void setPhaseLED(int LED, bool ON)
        public override void setPhaseLED(int LED, bool ON)
        {
            switch ((SYSTEMINFOR)LED)
            {
                case SYSTEMINFOR.SYS_INFO_ALL_PHASE:
                    break;
                case SYSTEMINFOR.SYS_INFO_CHION_PHASE_NAME:
                    if (SystemInfor((int)SYSTEMINFOR.SYS_INFO_CHION_PHASE_NAME) != "")
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO((byte)5, (byte)1, (byte)(ON ? 0 : 1));
                    break;
                case SYSTEMINFOR.SYS_INFO_CHIONA1_PHASE_NAME:
                    break;
                case SYSTEMINFOR.SYS_INFO_CHIONB1_PHASE_NAME:
                    break;
                case SYSTEMINFOR.SYS_INFO_CHIONA2_PHASE_NAME:
                    break;
                case SYSTEMINFOR.SYS_INFO_CHIONB2_PHASE_NAME:
                    break;
                case SYSTEMINFOR.SYS_INFO_DRMOS_PHASE_NAME:
                    break;
            }
        } 
        #endregion
        #endregion

        #region DrMOStemp
        /// <summary>
        /// Converts a raw power-stage sensor byte to °C with one quadratic curve below 0x80 and
        /// another from 0x80 up. Example: 0x40 = 64 gives -5.32 + 56.52 + 60.62 = 111.
        /// </summary>
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double result;
            if (MOSTemp < 0x80)
                result = (((-0.0013) * (MOSTemp * MOSTemp)) + (0.8832 * MOSTemp) + 60.623);
            else
                result = (((-0.0029) * (MOSTemp * MOSTemp)) - (0.1207 * MOSTemp) + 111.63);
            return (int)result;
        }
        #endregion

        #region Power Function

        #region public override double getIin(bool bHWAction = false)
        public override double getIin(bool bHWAction = false)
        {
            return Math.Max(m_Vin, 0);
        }
        #endregion

        #region public override double getIout(bool bHWAction = false)
        public override double getIout(bool bHWAction = false)
        {
            return Math.Max(m_Iout, 0);
        }
        #endregion

        #region public override double getVin(bool bHWAction = false)
        public override double getVin(bool bHWAction = false)
        {
            return Math.Max(m_Vin, 0);
        }
        #endregion

        #region public override double getVout(bool bHWAction = false)
        public override double getVout(bool bHWAction = false)
        {
            return Math.Max(m_Vout, 0);
        }
        #endregion

        #region public override double getPin(bool bHWAction = false)
        public override double getPin(bool bHWAction = false)
        {
            return getVin(bHWAction) * getIin(bHWAction);
        }
        #endregion

        #region public override double getPout(bool bHWAction = false)
        public override double getPout(bool bHWAction = false)
        {
            return getIout(bHWAction) * getVout(bHWAction);
        }
        #endregion

        #region public override double getEfficiency(bool bHWAction = false)
        public override double getEfficiency(bool bHWAction = false)
        {
            double ret = 0;
            double pin = getPin(bHWAction);
            double pout = getPout(bHWAction);
            ret = pout / pin * 100;
            // Efficiency above 100 % is reported as 90. Negative results become 0.
            if (ret > 100)
            {
                ret = 90;
            }
            return Math.Max(ret, 0);
        }
        #endregion

        #region public override string getPoutValue()
        public override string getPoutValue()
        {
            string strResult = "";
            strResult = string.Format("{0:00.000} W", getPout(false));
            return strResult;
        }
        #endregion

        #region public override string getEfficiencyValue()
        public override string getEfficiencyValue()
        {
            string strResult = "";
            strResult = string.Format("{0:00.0} %", getEfficiency(false));
            return strResult;
        }
        #endregion
        #endregion

        #region checkCPUAutoPhase
        public override bool checkCPUAutoPhase()
        {
            return uP1618.checkCPUAutoPhase(0x8A, apsconfig);
        }
        #endregion
        		
        #region GetPhaseSetting
        /// <summary>
        /// Returns the raw phase state and a display string. The CPU phase uses its low nibble as
        /// the phase count. The other groups index csPhase2To6 with the upper nibble, so their
        /// values 0 or 1 always show "Auto".
        /// </summary>
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int result = 0;
            int tempPhase = Phase;

            switch (tempPhase)
            {
                case (int)SYSTEMINFOR.SYS_INFO_CHION_PHASE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYS_INFO_CHION_PHASE) != "")
                        {
                            m_Phase1 = getPhase1();
                        }
                    }
                    result = m_Phase1;
                    sPhase = Convert.ToString(result & 0x0F) + " phase";
                    break;
                case (int)SYSTEMINFOR.SYS_INFO_CHIONA1_PHASE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYS_INFO_CHIONA1_PHASE) != "")
                            m_Phase2 = getPhase2();
                    }
                    result = m_Phase2;
                    sPhase = csPhase2To6[result >> 4];
                    break;
                case (int)SYSTEMINFOR.SYS_INFO_CHIONB1_PHASE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYS_INFO_CHIONB1_PHASE) != "")
                            m_Phase3 = getPhase3();
                    }
                    result = m_Phase3;
                    sPhase = csPhase2To6[result >> 4];
                    break;
                case (int)SYSTEMINFOR.SYS_INFO_CHIONA2_PHASE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYS_INFO_CHIONA2_PHASE) != "")
                            m_Phase4 = getPhase4();
                    }
                    result = m_Phase4;
                    sPhase = csPhase2To6[result >> 4];
                    break;
                case (int)SYSTEMINFOR.SYS_INFO_CHIONB2_PHASE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYS_INFO_CHIONB2_PHASE) != "")
                            m_Phase5 = getPhase5();
                    }
                    result = m_Phase5;
                    sPhase = csPhase2To6[result >> 4];
                    break;
                case (int)SYSTEMINFOR.SYS_INFO_DRMOS_PHASE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYS_INFO_DRMOS_PHASE) != "")
                            m_Phase6 = getPhase6();
                    }
                    result = m_Phase6;
                    sPhase = csPhase2To6[result >> 4];
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SVID:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.SYS_INFO_CHION_PHASE) == "CPU Phase Mode" ||
                                        SystemInfor((int)SYSTEMINFOR.SYS_INFO_CHION_PHASE) == "CPU Phase"))
                    {
                        switch(result){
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
        #endregion

        #region TestGetPhase
        int getPhase1()
        {
            // Bit 4 is set when automatic phase switching is off. The low nibble is 2 plus three
            // GPIO bits, giving a count from 2 to 5.
            int tiTmp = ((checkCPUAutoPhase()) ? 0 : 1)<<4;
            int tiTmp1 = 2;
            int ret1 = (Class_PELRAVELSuperIOService.hw_getGPIO(7, 5));
            int ret2 = (Class_PELRAVELSuperIOService.hw_getGPIO(7, 6));
            int ret3 = (Class_PELRAVELSuperIOService.hw_getGPIO(7, 7));
            tiTmp1 += ret1 + ret2 + ret3;
            return (tiTmp) + tiTmp1;
        }
        int getPhase2()
        {
            // Only bit 0 of I/O port 0x50C is used, and set means 0.
            byte tiTmp = (byte)Class_PELRAVELCommService.readIOPort(0x50C);
            tiTmp &= 0x01;
            return (tiTmp == 0x01) ? 0 : 1;
        }
        int getPhase3()
        {
            return 1;
        }
        int getPhase4()
        {
            return 1;
        }
        int getPhase5()
        {
            return 1;
        }
        int getPhase6()
        {
            return 1;
        }      
        #endregion

        #region setPhaseSetting
        public override void setPhase(int Phase, int PhaseNum)
        {
            switch (Phase)
            {
                case (int)SYSTEMINFOR.SYS_INFO_CHION_PHASE:
                    if (SystemInfor((int)SYSTEMINFOR.SYS_INFO_CHION_PHASE) != "")
                        setPhase1(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.SYS_INFO_CHIONA1_PHASE:
                    if (SystemInfor((int)SYSTEMINFOR.SYS_INFO_CHIONA1_PHASE) != "")
                        setPhase2(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.SYS_INFO_CHIONB1_PHASE:
                    if (SystemInfor((int)SYSTEMINFOR.SYS_INFO_CHIONB1_PHASE) != "")
                        setPhase3(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.SYS_INFO_CHIONA2_PHASE:
                    if (SystemInfor((int)SYSTEMINFOR.SYS_INFO_CHIONA2_PHASE) != "")
                        setPhase4(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.SYS_INFO_CHIONB2_PHASE:
                    if (SystemInfor((int)SYSTEMINFOR.SYS_INFO_CHIONB2_PHASE) != "")
                        setPhase5(PhaseNum);
                    break;
                case (int)SYSTEMINFOR.SYS_INFO_DRMOS_PHASE:
                    if (SystemInfor((int)SYSTEMINFOR.SYS_INFO_DRMOS_PHASE) != "")
                        setPhase6(PhaseNum);
                    break;
            }
        }
        #endregion

        #region TestSetPhase
        void setPhase1(int PhaseNum)
        {
            uP1618.setPhase(0x8A, PhaseNum,apsconfig);
        }
        void setPhase2(int PhaseNum)
        {
        }
        void setPhase3(int PhaseNum)
        {
        }
        void setPhase4(int PhaseNum)
        {
        }
        void setPhase5(int PhaseNum)
        {
        }

        void setPhase6(int PhaseNum)
        {
        }     
        #endregion

        #region GetCMOSFunc
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            byte set = 0;
            switch (FuncType)
            {
                case 0:
                    int tpMCPC = 5;
                    // CMOS bank 0x72, byte 0xEC: bit 5 is reported for type 0 and bit 4 for type
                    // 1. BitArray numbers bits from the least significant, so Get(5) tests the
                    // 0x20 bit.
                    byte tmp = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    System.Collections.BitArray ba = new System.Collections.BitArray(new byte[] { tmp });
                    int set1 = (ba.Get(tpMCPC)) ? 1 : 0;
                    set = (ba.Get(tpMCPC)) ? (byte)0x01 : (byte)0x00;
                    break;
                case 1:
                    int tpAMCPC = 4;
                    byte tmpOv = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    System.Collections.BitArray baOv = new System.Collections.BitArray(new byte[] { tmpOv });
                    bool[] bitOverride = new bool[baOv.Count];
                    baOv.CopyTo(bitOverride, 0);
                    byte[] valueOverride = bitOverride.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    set = valueOverride[tpAMCPC];
                    break;
                case 2:
                    set = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xED));
                    set &= 0x3F;
                    string tpCPUBaseName = "", tpCPUAddName = "", tpCPUFName = "";
                    Class_MSICPUService.getCPUInfo_Name(ref tpCPUBaseName, ref tpCPUAddName, ref tpCPUFName);
                    // The low 6 bits hold the value. For a 2600K the reported value is never below
                    // 27.
                    if (tpCPUAddName.ToUpper()== "2600K" && set <= 27) set = 27;
                    break;
                case 3:
                    int tiPositon = 0x06;
                    int tiPositon1 = 0x07;
                    sFunc = vt.PLLOverride[0];
                    byte tipllvalue = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                    // The top two bits of byte 0xD8 select the PLL override entry. Value 3 has no
                    // entry and leaves the label at "Auto".
                    set = (byte)(tipllvalue >> tiPositon);
                    if (set < vt.PLLOverride.Count())
                        sFunc = vt.PLLOverride[set];
                    
                    break;
                case 5:
                    int tpF16S = 7;
                    int tpPOE = 1;
                    byte tmpF16S = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    System.Collections.BitArray baF16S = new System.Collections.BitArray(new byte[] { tmpF16S });
                    bool bitF16S = baF16S.Get(tpPOE);
                    // sFunc carries bit 1 and the return value carries bit 7.
                    sFunc = (bitF16S) ? "1" : "0";
                    set = (baF16S.Get(tpF16S)) ? (byte)0x01 : (byte)0x00;
                    break;
            }
            return set;
        }
        #endregion

        #region SetCmosFunc
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte ret;
            switch (FuncType)
            {
                case 0:
                    int temMCPC = ((SystemInfor((int)SYSTEMINFOR.SYSINFO_NB_CHIPSET).ToUpper() == "P67") ? 1 : 3);
                    int temEOV = 2;
                    ret = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE7);
                    byte[] temvalue = new byte[] { ret };
                    bool[] bitMCPC = new System.Collections.BitArray(temvalue).Cast<bool>().ToArray();
                    byte[] temvalue1 = bitMCPC.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    temvalue1[temMCPC] = ValueToSet;
                    temvalue1[temEOV] = 1;
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(temvalue1);
                    int temendvalue = temvalue1.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, temendvalue);
                    break;
                case 1:
                    int temPos1 = 4;
                    int temPos2 = 5;
                    ret = (byte)Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    byte[] temvalueOver = new byte[] { ret };
                    bool[] bitOverride = new System.Collections.BitArray(temvalueOver).Cast<bool>().ToArray();
                    byte[] temvalueOver1 = bitOverride.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    temvalueOver1[temPos1] = ValueToSet;
                    temvalueOver1[temPos2] = 1;
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(temvalueOver1);
                    int temendvalueOver = temvalueOver1.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, temendvalueOver);
                    // Writing 0x86 to port 0xB2, the software SMI command port, follows each CMOS
                    // write in types 1, 2, 4 and 5. The firmware handler then picks up the new
                    // CMOS byte.
                    Class_PELRAVELCommService.writeIOPort(0xB2,0x86);
                    break;
                case 2:
                    int tpEOV1 = 7;
                    int tmp = (int)(Convert.ToDouble(ValueToSet));
                    // Bits 7 and 6 are forced on above the value, so 40 is written as 40 | 0xC0 =
                    // 232.
                    tmp |= (1 << tpEOV1);
                    int tpEOV2 = 6;
                    tmp |= (1 << tpEOV2);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xED, tmp);
                    Class_PELRAVELCommService.writeIOPort(0xB2,0x86);
                    break;
                case 3:
                    int tpShiftPos = 6;
                    int tpExistPos = 7;
                    ret = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                    ret &= 0x3f;
                    tmp = (int)(Convert.ToDouble(ValueToSet));
                    // Keeps the low 6 bits, puts the override choice in bits 6..7, and sets bit 0.
                    // Choice 2 with 0x05 kept gives 0x85.
                    tmp = (tmp << tpShiftPos) | ret;
                    tmp |= (1 << 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, tmp);
                    break;
                case 4:
                    int tPos = 4;
                    ret = (byte)Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    temvalue = new byte[] { ret };
                    bool[] tpBitF16S = new System.Collections.BitArray(temvalue).Cast<bool>().ToArray();
                    tpBitF16S[tPos] = true;
                    int[] temendarray = new int[] { 0x00 };
                    new System.Collections.BitArray(tpBitF16S).CopyTo(temendarray, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, temendarray[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case 5:
                    int temPLLE = 0, temF16S = 1, temNoApply = 2, tempPLLEO = 4, temF16SE = 5, tempF16SO = 6;
                    ret = (byte)Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    temvalue = new byte[] { ret };
                    bool[] tempbitOverride = new System.Collections.BitArray(temvalue).Cast<bool>().ToArray();
                    
                    // Rebuilds all seven flags in byte 0xEC for this setting. Bits 1 and 5 follow
                    // ValueToSet, bits 2 and 4 are forced on, and bits 0 and 6 are cleared.
                    // BitArray.CopyTo then packs bit 0 as the least significant.
                    tempbitOverride[temPLLE]=false;

                    tempbitOverride[temF16S] = (ValueToSet > 0);

                    tempbitOverride[temNoApply] =true;

                    tempbitOverride[tempPLLEO] =true;

                    tempbitOverride[temF16SE] =(ValueToSet > 0);

                    tempbitOverride[tempF16SO] =false;
                    
                    temendarray = new int[] { 0x00 };
                    new System.Collections.BitArray(tempbitOverride).CopyTo(temendarray, 0);

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, temendarray[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
            }
        }
        #endregion

        #region SetVol
        /// <summary>
        /// Writes the setting at table position pos. pos must be a valid index into that setting's
        /// table, because no range check is made here. Each write is skipped when the board leaves
        /// the setting unlabelled.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case 0x04:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_RING_RATIO) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case 0x07:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VCORE1) != "")
                        setSVIDVol((int)vt.Vol1[pos]);
                    break;
                case 0x08:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VCORE2) != "")
                        setVol1((int)vt.Vol2[pos]);
                    break;
                case 0x09:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VRING) != "")
                        setRingVol((int)vt.Vol3[pos]);
                    break;
                case 0x0A:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VGTCORE1) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    break;
                case 0x0B:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VGTCORE2) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
                    break;
                case 0x0C:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VTT) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[pos]);
                    break;
                case 0x0E:
                    // The GPIO driver is enabled before each reference-voltage write, even when
                    // the write itself is then skipped.
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VDIMML) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case 0x0F:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VDIMMR) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case 0x10:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_MC_VDIMML) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case 0x11:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(0x03, 0x05);
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_MC_VDIMMR) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case 0x12:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VDDQ) != "")
                        setGTVol((int)vt.DDRRef5[pos]);
                    break;
                case 0x13:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VCCSA) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case 0x18:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VCORE_OFFSET) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case 0x19:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VCORE_OFFSET2) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case 0x1A:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VRING_OFFSET) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case 0x1B:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VGTCORE1_OFFSET) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case 0x1C:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VGTCORE2_OFFSET) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case 0x1D:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VTT_OFFSET) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }
        #endregion
        
        #region set Vol
        #region setVol1
        void setVol1(int pos)
        {
            // Converts 0.00001 V to the mailbox's 1/1024 V steps with rounding: 120000 gives
            // (12288+5)/10 = 1229. A negative value (the "Auto" entry) sends 0.
            Class_MSICPUService.setMailBoxData(0x11, 0, (pos<0)?0:(pos*1024/10000+5)/10);
        }
        #endregion

        #region setSVIDVol
        void setSVIDVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x13, 0, (Vol<0)?0x00:(Vol*1024/10000+5)/10);
        }
        #endregion

        #region setRingVol
        void setRingVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0x02, (Vol<0)?0x00:(Vol*1024/10000+5)/10);
        }
        #endregion

        #region setGTVol
        void setGTVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0x01, (Vol<0)?0x00:(Vol*1024/10000+5)/10);
        }
        #endregion

        #region setVolOffset
        void setVolOffset(int Vol, int Offset)
        {
            // Offset 0 is sent unchanged. Otherwise 5000 (0.05 V) becomes (512+5)/10 = 51 steps.
            Class_MSICPUService.setMailBoxOffsetData(Vol, (Offset==0)?Offset:(Offset*1024/10000+5)/10);
        }
        #endregion
        #endregion
        
        #region Get System Information

        #region public override string SystemInfor(int info)
        /// <summary>
        /// Returns the label or data for one feature index. An empty string means the board has no
        /// such feature, and most getters and setters skip hardware access in that case. Layout
        /// entries return numbers as strings by index; the caller decides what each index means.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string sResult = "";
            byte bCMOSVGA;
            switch (info)
            {
                #region SYSTEMINFOR
                case (int)SYSTEMINFOR.SYSINFO_NB_VENDOR:
                    sResult = "Intel";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_NB_CHIPSET:
                    sResult = (sMB.IndexOf("H81") != -1) ? "H81" : (sMB.IndexOf("B85") != -1) ? "B85" : "H87";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SB_VENDOR:
                    sResult = "Intel";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SB_CHIPSET:
                    sResult = (sMB.IndexOf("H81") != -1) ? "H81" : (sMB.IndexOf("B85") != -1) ? "B85" : "H87";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_HW_VENDOR:
                    sResult = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_HW_CHIPSET:
                    sResult = "NCT6779D";
                    break;
                
                #endregion

                #region OVERCLOCKING
                case (int)SYSTEMINFOR.SYSINFO_PLLOVERRIDE:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_RING_RATIO:
                    // Ratio controls are hidden while the CPU mailbox is locked.
                    sResult = this.CPU.LockMailBox()?"":"Ring Ratio";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU_MULTIPLIER:
                    sResult = this.CPU.LockMailBox() ? "" : "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_GPU_OVERRIDE:
                    sResult = "1";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_OC_MODE:
                    sResult = "1";
                    break;
                #endregion

                #region VOLTAGE
                case (int)SYSTEMINFOR.SYSINFO_FSBBASED:
                    sResult = "100";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_FSB:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_GPMODE_VCORE:
                    sResult = "1";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_GPMODE_VGT:
                    sResult = "1";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_VCORE1:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_VCORE2:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_VRING:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_VGTCORE1:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_VGTCORE2:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_VTT:
                    sResult = "DRAM Voltage";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_VDIMMH:
                    sResult = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_VDIMML:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_VDIMMR:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_MC_VDIMML:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_MC_VDIMMR:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_VDDQ:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_VCCSA:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_VCORE_OFFSET:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_VCORE_OFFSET2:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_VRING_OFFSET:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_VGTCORE1_OFFSET:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_VGTCORE2_OFFSET:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_VTT_OFFSET:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU_OVERRIDE:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_VCORE:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_HW_VCORE2:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_VGTCORE:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_HW_VGTCORE2:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_VSA:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_DRAMOC:
                    break;


                #endregion VOLTAGE

                #region FAN
                case (int)SYSTEMINFOR.SYSINFO_PORT_NUM:
                    sResult = "1";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_FAN_NUM:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU_FAN_MODE:
                    sResult = "CPU Fan";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYS_FAN1_MODE:
                    sResult = "System Fan 1";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYS_FAN2_MODE:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYS_FAN3_MODE:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYS_FAN4_MODE:
                    break;
                #endregion FAN

                #region PHASE
                case (int)SYSTEMINFOR.SYS_INFO_CHION_PHASE:
                    break;
                case (int)SYSTEMINFOR.SYS_INFO_CHIONA1_PHASE:
                    break;
                case (int)SYSTEMINFOR.SYS_INFO_CHIONB1_PHASE:
                    break;
                case (int)SYSTEMINFOR.SYS_INFO_CHIONA2_PHASE:
                    break;
                case (int)SYSTEMINFOR.SYS_INFO_CHIONB2_PHASE:
                    break;
                case (int)SYSTEMINFOR.SYS_INFO_DRMOS_PHASE:
                    break;
                #endregion PHASE

                #region LED

                case (int)SYSTEMINFOR.SYS_INFO_ALL_PHASE:
                    switch (index)
                    {
                        case 2:
                            sResult = "image2\\LED\\AllD\\All_Default.bmp";
                            break;
                        case 3:
                            sResult = "image2\\LED\\All\\All_Down.bmp";
                            break;
                        case 4:
                            sResult = "image2\\LED\\All\\All_Over.bmp";
                            break;
                        case 5:
                            sResult = "image2\\LED\\All\\All_Disable.bmp";
                            break;
                        default:
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.SYS_INFO_CHION_PHASE_NAME:
                    switch (index)
                    {
                        case 2:
                            if (SystemInfor((int)SYSTEMINFOR.SYS_INFO_CHION_PHASE, index) != "")
                                sResult = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp";
                            break;
                        case 3:
                            sResult = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Down.bmp";
                            break;
                        case 4:
                            sResult = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Over.bmp";
                            break;
                        case 5:
                            sResult = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Disable.bmp";
                            break;
                        case 6:
                            sResult = "630";
                            break;
                        case 7:
                            sResult = "14";
                            break;
                        case 8:
                            sResult = "8";
                            break;
                        case 9:
                            sResult = "557";
                            break;
                        case 10:
                            sResult = "15";
                            break;
                        default:
                            // Any index without its own case falls back to the phase label plus "
                            // LED", or "" when there is no phase label.
                            sResult = (SystemInfor((int)SYSTEMINFOR.SYS_INFO_CHION_PHASE, index) == "") ? "" : SystemInfor((int)SYSTEMINFOR.SYS_INFO_CHION_PHASE, index) + " LED";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.SYS_INFO_CHIONA1_PHASE_NAME:
                    switch (index)
                    {
                        case 2:
                            if (SystemInfor((int)SYSTEMINFOR.SYS_INFO_CHIONA1_PHASE, index) != "")
                                sResult = "image2\\LED\\drmos\\DrMOS LED_(default).bmp";
                            break;
                        case 3:
                            sResult = "image2\\LED\\drmos\\DrMOS LED_(down).bmp";
                            break;
                        case 4:
                            sResult = "image2\\LED\\drmos\\DrMOS LED_(over).bmp";
                            break;
                        case 5:
                            sResult = "image2\\LED\\drmos\\DrMOS LED_(disable).bmp";
                            break;
                        case 6:
                            sResult = "458";
                            break;
                        case 7:
                            sResult = "14";
                            break;
                        case 8:
                            sResult = "1";
                            break;
                        case 9:
                            sResult = "537";
                            break;
                        case 10:
                            sResult = "15";
                            break;
                        case 17:
                            sResult = "1";
                            break;
                        case 18:
                            sResult = "1";
                            break;
                        default:
                            sResult = (SystemInfor((int)SYSTEMINFOR.SYS_INFO_CHIONA1_PHASE, index) == "") ? "" : SystemInfor((int)SYSTEMINFOR.SYS_INFO_CHIONA1_PHASE, index) + " LED";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.SYS_INFO_PHASE_LED:
                    switch (index)
                    {
                        case 6:
                            sResult = "686";
                            break;
                        case 7:
                            sResult = "48";
                            break;
                        default:
                            sResult = "1";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.SYS_INFO_LED:
                    switch (index)
                    {
                        case 6:
                            sResult = "430";
                            break;
                        case 7:
                            sResult = "68";
                            break;
                        default:
                            sResult = "image2\\LED\\N_CPU_Intel.bmp";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.SYS_INFO_DIMMA_LED:
                    switch (index)
                    {
                        case 6:
                            sResult = "589";
                            break;
                        case 7:
                            sResult = "36";
                            break;
                        default:
                            sResult = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.SYS_INFO_DIMMB_LED:
                    switch (index)
                    {
                        case 6:
                            sResult = "630";
                            break;
                        case 7:
                            sResult = "36";
                            break;
                        default:
                            sResult = "image2\\LED\\N_DDR2.bmp";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.SYS_INFO_DMIRROR_LED:
                    switch (index)
                    {
                        case 6:
                            sResult = "686";
                            break;
                        case 7:
                            sResult = "93";
                            break;
                        default:
                            sResult = "1";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.SYS_INFO_PCIEx1_LED:
                    break;
                case (int)SYSTEMINFOR.SYS_INFO_PCIEx16_LED:
                    break;
                #endregion LED

                #region SYSTEM INFO
                case (int)SYSTEMINFOR.SYSINFO_PCI:
                    break;
                case (int)SYSTEMINFOR.SYS_INFO_DIMMA:
                    sResult = "1";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SVID_RESET:
                    sResult = "1";
                    break;
                case (int)SYSTEMINFOR.SYS_INFO_PCIE:
                    break;
                #endregion

                #region TEMPERATURE
                case (int)SYSTEMINFOR.SYSINFO_MB_CPU_TEMP:
                    sResult = "CPU";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_MB_SYSTEM_TEMP:
                    sResult = "System";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_MB_CHIPSET_TEMP:
                    sResult = "";
                    break;
                #endregion

                #region OTHER

                case (int)SYSTEMINFOR.SYSINFO_OEM_ID:
                    sResult = "Realtek";
                    break;
                case (int)SYSTEMINFOR.SYS_GPIO:
                    sResult = "1";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU_OV:
                    sResult = "";
                    break;

                #endregion

                #region SYSUPDATE

                case (int)SYSTEMINFOR.SYSINFO_ENHC:
                    sResult = "1";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_UPDATEMODE:
                    bCMOSVGA = System.Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // Bit 7 of the returned byte selects the update mode.
                    if ((bCMOSVGA >> 7) == 0x01)//new or old BIOS
                        sResult = "1";
                    else
                        sResult = "";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_UEIHC:
                    bCMOSVGA = System.Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    bCMOSVGA &= 0x40;
                    // Only bit 6 is checked.
                    if ((bCMOSVGA >> 6) == 0x01)
                        sResult = "1";
                    else
                        sResult = "";
                    break;

                #endregion
            }
            return sResult;
        }
        #endregion

        #region public override string GetBIOS(string ItemName, ref bool HasItem)
        public override string GetBIOS(string ItemName, ref bool HasItem)
        {
            return Class_MSIBIOSDataService.GetBIOS(ref slTemp, ItemName, ref HasItem);
        }
        #endregion GetBIOS

        #region public override string GetBIOSB(string ItemName, string strbefore, ref bool HasItem)
        public override string GetBIOSB(string ItemName, string strbefore, ref bool HasItem)
        {
            return Class_MSIBIOSDataService.GetBIOSB(ref slTemp, ItemName, strbefore, ref HasItem);
        }
        #endregion GetBIOSB
        #region GetBIOSC
        public override string GetBIOSC(ref List<string> timing, string ItemName, string Title, ref bool HasItem, string number = "", string Question = "")
        {
            return Class_MSIBIOSDataService.GetBIOSC(ref timing, ItemName, Title, ref HasItem, number, Question);
        }
        #endregion

        #region public override bool SetBIOS(string ItemName, string DataStr, string Write = "")
        public override bool SetBIOS(string ItemName, string DataStr, string Write = "")
        {
            return Class_MSIBIOSDataService.SetBIOS(ItemName, DataStr, Write);
        }
        #endregion public override bool SetBIOS(string ItemName, string DataStr, string Write = "")

        #region public override bool SetBIOSB(string ItemName, string DataStr, string BeforeName, string Write = "")
        public override bool SetBIOSB(string ItemName, string DataStr, string BeforeName, string Write = "")
        {
            return Class_MSIBIOSDataService.SetBIOSB(ItemName, DataStr, BeforeName, Write);
        }
        #endregion public override bool SetBIOSB(string ItemName, string DataStr, string BeforeName, string Write = "")

        #region public override void SetBIOSC(string ItemName, string DataStr, string Title, string number = "", string Write = "")
        public override void SetBIOSC(string ItemName, string DataStr, string Title, string number = "", string Write = "")
        {
            Class_MSIBIOSDataService.SetBIOSC(ItemName, DataStr, Title, number, Write);
        }
        #endregion

        #region public override void WriteBIOS()
        public override void WriteBIOS()
        {
            Class_MSIBIOSDataService.WriteBIOS();
        }
        #endregion public override void WriteBIOS()

        #region public override bool SCEWinSetValue()
        public override bool SCEWinSetValue()
        {
            return Class_MSIBIOSDataService.SetValue();
        }
        #endregion
        #endregion

    }
}
