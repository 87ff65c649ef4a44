/*
 * Board driver built on the Mainboard base class. It answers hardware queries and applies settings
 * by sending each request id to a helper service, an MSR or mailbox call, an SMB device byte, a
 * CMOS bit field or a SuperIO register. The constructor creates the services first and then fills
 * the selectable-value tables in parallel through buildTable. After that it reads the current
 * position of any option whose label contains VTT, which needs those tables to exist. Most getters
 * return the last reading kept in an m_ field and touch hardware only when bHWAction is true. An
 * empty string from SystemInfor marks an option as absent and gates the table builders and most
 * read and write paths. Voltages travel as positions in the vt tables, in units where VOLT_UNIT
 * (100000) is 1.0, and fan writes raise bsetFanControl so that readers wait or reuse cached
 * speeds.
 */
namespace CommandCenter.MB.H81
{
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.Linq;
    using CommandCenter.CPU.Intel.HaswellCPU;
    using System.Threading;
    using CommandCenter.CPU;
    using CommandCenter.UPI;
    using System.Threading.Tasks;

    /// <summary>
    /// Callers pass SYSTEMINFOR ids, or the nested GPMODES and DDR_SECURE_TIMING values, and get
    /// back either a cached reading or a fresh one when bHWAction is true. Settings such as
    /// voltages are exchanged as positions in lists that getVolCount publishes, not as raw values.
    /// </summary>
    class MS7817_3 : Mainboard
    {
        /// <summary>
        /// setVol uses the _SLV/_PORT pairs for SMB byte writes, and getVol reads the same devices
        /// with literal numbers that match the VOL4 to REFVOL4 pairs, so a change here must be made
        /// in both places. CPU_PHASE is the address handed to uP1618 for phase checks and writes.
        /// The REFVOL6 pair is where VOLTAGE_7_DDR2 writes.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xd2,
            VOL1_SLV = 0xff,
            VOL1_PORT = 0xff,
            VOL2_SLV = 0xff,
            VOL2_PORT = 0xff,
            VOL3_SLV = 0xff,
            VOL3_PORT = 0xff,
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
            REFVOL5_PORT = 0xff,
            REFVOL6_SLV = 0xff,
            REFVOL6_PORT = 0xff,
            CPU_PHASE = 0x8A,
            POWER_METER = 0xB4,
            POWERGEN = 0x00,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        }

        /// <summary>
        /// Channel ids passed to getPowerCardValue; the amp and watt formatters choose each
        /// channel's scale factors by these values.
        /// </summary>
        private enum POWERCARD
        {
            V1 = 0x20,
            V2 = 0x21,
            V3 = 0x22,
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
            DRMOS10 = 0x1a,
        }

        /// <summary>
        /// NAME : VOLTAGE THRESHOLD
        /// USAGE  : Setup Voltage Threshold Value
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// The FSB bounds are compared against vt.FSB entries. The voltage bounds use the same
            /// units as the vt voltage tables, so Vol2_Upper 130000 is 1.3 after division by
            /// VOLT_UNIT. Only the FSB pair uses its lower bound; IsWarningLevel and
            /// getWarningLevel read just the _Upper value for every other option.
            /// </summary>
            FSB_Upper = 103,
            FSB_Lower = 97,
            /// <summary>
            /// Worked position: vt.Vol1 runs 120000 plus 100 per step, so 230000 sits at index
            /// 1100. getWarningLevel reports that index as maxIndex, and IsWarningLevel flags it
            /// and every position above it.
            /// </summary>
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
            /// <summary>
            /// This bound lands at index 65 of vt.DDRRef: indexes 0 to 63 run from 43500 to 75000,
            /// index 64 holds 77500 and index 65 holds 80000.
            /// </summary>
            RefVol_Upper = 80000,
            RefVol_Lower = 0,
            /// <summary>
            /// In vt.DDRRef5, index 0 is the -1 Auto entry and index i+1 holds 80000 + 100*i, so
            /// 120000 is index 401.
            /// </summary>
            RefVol5_Upper = 120000,
            RefVol5_Lower = 0,
            /// <summary>
            /// The offset tables step by 500 from 0, so the offset bounds 5000, 10000 and 20000
            /// fall at indexes 10, 20 and 40.
            /// </summary>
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

        /// <summary>
        /// CMOS function types
        /// </summary>
        private enum CMOSFUNC
        {
            /// <summary>
            /// Function ids that getCMOSFunc and setCMOSFunc switch on; OPTIMUS_ENABLE is handled
            /// only by the setter.
            /// </summary>
            PCIE_Gen1 = 0,
            OPTIMUS = 1,
            AMDBURSTMODE = 2,
            PLL_OVERRIDE = 3,
            OPTIMUS_ENABLE = 4,
            GPU_MODE = 5,
        }

        #region -- Constant --
        const Int32 VOLTAGE = 0;
        const Int32 OVERVOTAGE = 20000;
        /// <summary>
        /// VOLT_UNIT is the divisor between stored table units and the numbers getVol returns and
        /// getVolCount prints: 120000 becomes 1.2 and is printed as "1.2000".
        /// </summary>
        const Int32 VOLT_UNIT = 100000;
        const Int32 VOLT_STEP = 8;
        #endregion

        #region -- Variable --

        /// <summary>
        /// Class declare
        /// </summary>
        Class.Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        /// <summary>
        /// The service objects are created once in the constructor. CPU, ddrtiming and uP1618
        /// receive some of them as constructor arguments, so those three must be created after the
        /// services they take.
        /// </summary>
        Class.Class_MSISMBService Class_MSISMBService = null;
        Class.Class_PELRAVELClockService Class_PELRAVELClockService = null;
        Class.Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        Class.Class_MSICPUService Class_MSICPUService = null;
        Class.Class_MSIWMIService Cass_MSIWMIService = null;
        Class.Class_MSIDDRService Class_MSIDDRService = null;
        DDR.Timing.DDRTIMING ddrtiming = null;
        CommandCenter.CPU.CPU CPU = null;
        /// <summary>
        /// uP1618 is built from the SMB and SuperIO services. checkCPUAutoPhase and setPhase1 call
        /// it with the CPU_PHASE address and the apsconfig bytes.
        /// </summary>
        uP1618 uP1618 = null;

        /// <summary>
        /// variable declare
        /// </summary>
        Int64 m_Vol1;
        /// <summary>
        /// m_Vol*, m_RefVol* and m_VolOffset* cache the last value getVol resolved, in table units.
        /// Without bHWAction, getVol returns them unchanged, so they read 0 until the first
        /// hardware read for that option.
        /// </summary>
        Int64 m_Vol2;
        Int64 m_Vol3;
        Int64 m_Vol4;
        Int64 m_Vol5;
        Int64 m_Vol6;
        Int64 m_RefVol1;
        Int64 m_RefVol2;
        Int64 m_RefVol3;
        Int64 m_RefVol4;
        Int64 m_RefVol5;
        Int64 m_RefVol6;
        Int64 m_VolOffset1;
        Int64 m_VolOffset2;
        Int64 m_VolOffset3;
        Int64 m_VolOffset4;
        Int64 m_VolOffset5;
        Int64 m_VolOffset6;
        Single m_GPUFrequency;
        /// <summary>
        /// m_HWVol1 to m_HWVol7 hold raw SuperIO readings. getVol multiplies them by 100 and then
        /// divides by VOLT_UNIT, so a reading of 1200 comes back as 1.2.
        /// </summary>
        Single m_HWVol1;
        Single m_HWVol2;
        Single m_HWVol3;
        Single m_HWVol4;
        Single m_HWVol5;
        Single m_HWVol6;
        Single m_HWVol7;
        /// <summary>
        /// getPhaseLED returns the inverse of these flags. Only m_Led2 is filled from hardware,
        /// through a GPIO read.
        /// </summary>
        Boolean m_Led1;
        Boolean m_Led2;
        Boolean m_Led3;
        Boolean m_Led4;
        Boolean m_Led5;
        Boolean m_Led6;
        Boolean m_Led7;

        Single m_CPUSensorVolt = 0.0f;
        Single m_33SensorVolt = 0.0f;
        Single m_5SensorVolt = 0.0f;
        Single m_12SensorVolt = 0.0f;
        Single m_GPUSensorVolt = 0.0f;

        /// <summary>
        /// m_RingMutilper is shared by getRingsetMutilper and getRingMutilper, and m_CPUMutilper by
        /// getCPUMutilper and getCPUsetMutilper. A cached read therefore returns whichever of the
        /// two queries refreshed the field last.
        /// </summary>
        Single m_GTMutilper = 0.0f;
        Single m_RingMutilper = 0.0f;
        Single m_CPUMutilper = 0.0f;

        Int32 m_OCGenie = 0x00;
        /// <summary>
        /// m_CoreNo is set only by getCPUCoreAndThreadNumber. getCoreTemperature, the turbo ratio
        /// methods, setCoreCPUMutilper and setCPUlimit pass it on, so they see 0 cores until that
        /// method has run once.
        /// </summary>
        Int32 m_CoreNo = 0;
        Int32 m_ThreadNo = 0;
        Int32 m_CPUTemp = 0;
        Int32 m_SYSTemp = 0;
        Int32 m_NBTemp = 0;
        Int32 m_MOSTemp1 = 0;
        Int32 m_MOSTemp2 = 0;
        Int32 m_MOSTemp3 = 0;
        Int32 m_MOSTemp4 = 0;
        Int32 m_MOSTemp5 = 0;
        Int32 m_MOSTemp6 = 0;
        Int32 m_MOSTemp7 = 0;
        Int32 m_MOSTemp8 = 0;
        Int32 m_MOSTemp9 = 0;
        Int32 m_MOSTemp10 = 0;
        /// <summary>
        /// Fan speed caches. The getters keep the old value when a read is 0x4444 or more, and they
        /// skip hardware entirely while bsetFanControl is set.
        /// </summary>
        Int32 m_CPUFan = 0;
        Int32 m_SYSFan1 = 0;
        Int32 m_SYSFan2 = 0;
        Int32 m_SYSFan3 = 0;
        Int32 m_SYSFan4 = 0;
        Int32 m_SYSFan5 = 0;
        /// <summary>
        /// These power-source values are returned through Math.Max(..., 0) by getIin, getIout,
        /// getVin and getVout. Nothing in those getters assigns them, so they keep whatever was
        /// last stored.
        /// </summary>
        Double m_Iin = 0.0;
        Double m_Iout = 0.0;
        Double m_Vin = 0.0;
        Double m_Vout = 0.0;
        /// <summary>
        /// Cached phase states. For m_Phase1, the high nibble is 0 when auto phase is on and 1
        /// otherwise, and the low nibble is the phase count (see getPhase1).
        /// </summary>
        Int32 m_Phase1 = 0x00;
        Int32 m_Phase2 = 0x00;
        Int32 m_Phase3 = 0x00;
        Int32 m_Phase4 = 0x00;
        Int32 m_Phase5 = 0x00;
        Int32 m_Phase6 = 0x00;
        int m_svid = 0;
        /// <summary>
        /// Stored modes. runGPMode acts on GPMode, while OCMode is only stored by setOCMode and
        /// returned by getOCMode.
        /// </summary>
        Int32 GPMode = 0x00;
        Int32 OCMode = 0x00;
        /// <summary>
        /// vttVol is the info id (7 to 12) whose label contains VTT, and vtt is that option's table
        /// position read at start-up. If either is -1 (no match, or a lookup miss for vtt),
        /// runGPMode skips the VTT write.
        /// </summary>
        int vtt = -1;
        int vttVol = -1;

        String bios = "";
        /// <summary>
        /// Option labels that buildTable fills once and getVolCount copies out. csFanThreshold
        /// holds "100 rpm" to "5000 rpm". csFanCtl holds duty percents in the same pos order as
        /// setFanControl. csPhase1 and csPhase2To6 hold the Auto and Disable choices.
        /// </summary>
        List<String> csFanThreshold = new List<String>();
        List<String> csFanCtl = new List<string>();
        List<String> csPhase1 = new List<string>();
        List<String> csPhase2To6 = new List<string>();
        List<String> csRatio = new List<String>();
        /// <summary>
        /// Byte lists that buildPhaseLimit and buildPhaseConfig fill in the constructor; apsconfig
        /// is handed to uP1618 for phase checks and writes.
        /// </summary>
        List<Byte> apslimit = new List<Byte>();
        List<Byte> apsconfig = new List<Byte>();
        /// <summary>
        /// Empty until initFanLimit adds five entries. getFanLimit and setFanLimit index it
        /// directly, so fan ids 0 to 4 are valid only after that call.
        /// </summary>
        List<Int32> FanLimit = new List<Int32>();
        /// <summary>
        /// Filled by the SuperIO service's default-value read at the end of the constructor. The
        /// default fan methods index it at fixed positions: a nine-entry block per fan starting at
        /// 0, 9, 18 or 36, plus single entries at 0x2d to 0x31.
        /// </summary>
        List<Int32> DefaultValue = new List<Int32>();
        /// <summary>
        /// Scratch list cleared and refilled from hardware by the fallback paths of
        /// GetCurrentCoreRatio and GetCurrentCoreFrequency.
        /// </summary>
        List<Int32> TurboRatio = new List<Int32>();
        /// <summary>
        /// Passed by reference to the BIOS data service on every GetBIOS and GetBIOSB call, so both
        /// calls share whatever that service keeps in it.
        /// </summary>
        List<String> slTemp = new List<String>();
        Int32 MBID = 0;
        Int32 MBVER = 0;
        string sMB = "";
        /// <summary>
        /// Raised while setFanControl or setFanTempControl writes SuperIO registers. getFanControl
        /// and getFanTempControl wait in 50 ms steps until it clears, and getCPUFan and getSYSFan1
        /// to 3 fall back to their cached speeds.
        /// </summary>
        bool bsetFanControl = false;
        #endregion

        #region -- Constructor --
        /// <summary>
        /// sMB is kept for SystemInfor, which picks the topology tag from it by the same substring
        /// search used to set up the comm service. Construction order matters: services, then the
        /// objects built from them, then the tables, then the VTT scan that reads those tables,
        /// then the phase byte lists and DefaultValue.
        /// </summary>
        public MS7817_3(string _sMB)
        {
            sMB = _sMB;
            
            /// <summary>
            /// Declare service classes
            /// </summary>
            Class_PELRAVELCommService = new CommandCenter.Class.Class_PELRAVELCommService("INTEL", sMB.IndexOf("H81") != -1 ? "H81" : sMB.IndexOf("H87") != -1 ? "H87" : "B85", 0x00, 0x00, 0x01, 0x00, 0x00, 0x5C, 0x5A, 0x02);
            Class_PELRAVELSuperIOService = new CommandCenter.Class.Class_PELRAVELSuperIOService();
            Class_MSISMBService = new CommandCenter.Class.Class_MSISMBService();
            Class_PELRAVELClockService = new CommandCenter.Class.Class_PELRAVELClockService("ICCPROXY_9", "");
            Class_MSICPUService = new CommandCenter.Class.Class_MSICPUService();
            Class_MSIBIOSDataService = new CommandCenter.Class.Class_MSIBIOSDataService();
            Class_MSIDDRService = new CommandCenter.Class.Class_MSIDDRService();
            // CPU and ddrtiming take the services created on the lines above, so these lines must
            // stay after them. ddrtiming also receives the topology string from SystemInfor.
            this.CPU = new HaswellCPU(Class_PELRAVELCommService, Class_MSICPUService);
            ddrtiming = new DDR.Timing.DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, SystemInfor((int)SYSTEMINFOR.SYSTEM_TOPOLOGY), 2, false);
            uP1618 = new uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);
            /// <summary>
            /// build volt table
            /// </summary> 
            Parallel.For(0, (int)SYSTEMINFOR.NCT6791_FAN_THRESHOLD + 1, i => { Class_LogMessage.WriteLog(String.Format("Motherboard-{0}", ((SYSTEMINFOR)i).ToString()), false); buildTable(i); });
            // The Parallel.For above runs buildTable once for every id from 0 through the
            // fan-threshold id. The buildTable cases append to separate lists, and Parallel.For
            // returns only after all iterations finish, so this scan sees complete tables. The
            // scan checks info ids 7 through 12, and if several labels contain VTT the last one
            // wins. getVol resets its pos argument to 0, but an SMB lookup miss can still leave
            // vtt at -1.
            for (int i = 7; i <= 12; i++)
            {
				if(SystemInfor(i, 0).ToUpper().IndexOf("VTT") > -1)
				{
					getVol(i, ref vtt, true);
					vttVol = i;
				}
            }
            /// <summary>
            /// build UPI limit and config table
            /// </summary>
            buildPhaseLimit();
            buildPhaseConfig();

            ///<summary>
            ///get default value
            /// </summary>
            Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref DefaultValue);
            
        }

        /// <summary>
        /// Building ddrtiming's timing ranges is the only step here; it is kept out of the
        /// constructor and runs when the caller invokes DelayLoading.
        /// </summary>
        public override void DelayLoading()
        {
            ddrtiming.BuildTimingRange();
        }
        #endregion

        #region -- Public Method --
        /// <summary>
        /// Stores the id and version that getMBID and getMBVER return. The version parameter
        /// defaults to 1, but the field starts at 0, so getMBVER reads 0 until setMBID runs.
        /// </summary>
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

        /// <summary>
        /// Appends five fixed bytes to apslimit. The list is never cleared, so a second call would
        /// append another five.
        /// </summary>
        private void buildPhaseLimit()
        {
            apslimit.Add(0x4F);
            apslimit.Add(0x38);
            apslimit.Add(0x1F);
            apslimit.Add(0x08);
            apslimit.Add(0x04);
        }

        /// <summary>
        /// Appends three fixed bytes to apsconfig, which is passed to every uP1618 call.
        /// </summary>
        private void buildPhaseConfig()
        {
            apsconfig.Add(0x45);
            apsconfig.Add(0x23);
            apsconfig.Add(0x01);
        }

        /// <summary>
        /// Appends rather than sets, so each call adds five more entries of 1000. Only indexes 0 to
        /// 4 are used by getFanLimit and setFanLimit.
        /// </summary>
        public override void initFanLimit()
        {
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000);
            FanLimit.Add(1000); 
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException for a fanid outside the list, which includes every id
        /// before initFanLimit has run.
        /// </summary>
        public override int getFanLimit(int fanid)
        {
            return FanLimit[fanid];
        }

        public override void setFanLimit(int fanid, int fanrpm)
        {
            FanLimit[fanid] = fanrpm;
        }

        #region public override Secure Timing
        /// <summary>
        /// Only the RAS-to-CAS delay and MC-lock ids (the nested DDR_SECURE_TIMING values) go to
        /// ddrtiming; every other timing id is answered by the DDR service. Both fill csItem and
        /// bDIMM through the ref arguments.
        /// </summary>
        public override void GetTimingRange(int Timing, ref List<String> csItem, ref List<byte> bDIMM)
        {
            if(Timing == (int)DDR_SECURE_TIMING.DDR_RAS_TO_CAS_DELAY || Timing == (int)DDR_SECURE_TIMING.DDR_MC_LOCK)
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }

        /// <summary>
        /// Asks ddrtiming for the value on the given channel and converts it with ToString, so the
        /// text format is whatever that value's type prints.
        /// </summary>
        public override String GetTimingValue(int Timing, int Channel = 0)
        {
            String sHaswellTiming = "";
            sHaswellTiming = this.ddrtiming.getHaswellTimingValue(Timing, Channel).ToString();
            return sHaswellTiming;
        }

        public override void SetChannel(int iChannel)
        {
            ddrtiming.setchannel(iChannel);
        }

        public override void SetTimingValue(int Timing, String value, int Channel = 0)
        {
            ddrtiming.setHaswellTimingValue(Timing, value, Channel);
        }

        public override ExtensionMethods.MyExtensions.DDRData GetDDRData(byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }
        #endregion

        /// <summary>
        /// GetDRAMFrequency
        /// </summary>
        /// <param name="ratio"></param>
        /// <param name="blck"></param>
        /// <returns></returns>
        public override Single GetDRAMFrequency(ref Double ratio, Double blck)
        {
            Int32 ucCurrentRatio = 0;

            // Reads one memory-mapped value. Bit 4 picks which formula applies, and bits 0 to 3
            // give the ratio, which is returned through ratio before it is doubled.
            ucCurrentRatio = Class_PELRAVELCommService.readMemory(0xFED15E00);
            ///<summary>
            ///Get if_clk 
            ///</summary>
            Int32 if_clk = (ucCurrentRatio & 0x10) >> 4;
            ///<summary>
            ///Real ratio = reported ratio * 2
            ///</summary>
            ucCurrentRatio = ucCurrentRatio & 0x0F;
            ratio = ucCurrentRatio;

            // Worked example with blck 100 and a ratio nibble of 8. With bit 4 clear, (8*2*13333 +
            // 5) * 100 / 10000 = 2133.33, truncated to 2133. With bit 4 set, the result is 8*2*100
            // = 1600. Both results are cast to Int32, so fractions are dropped.
            if (if_clk == 0)
                ucCurrentRatio = (Int32)Convert.ToDouble((ucCurrentRatio * 2 * 13333 + 5) * blck / 10000.0);
            else
                ucCurrentRatio = (Int32)Convert.ToDouble(ucCurrentRatio * 2 * 10000 * blck / 10000.0);
           
            return ucCurrentRatio;
        }

        /// <summary>
        /// Both factors are cast to Int32 before they are multiplied, so fractions are dropped
        /// first: a clock of 100.4 and a multiplier of 35.5 give 100 * 35 = 3500. The multiplier is
        /// the cached one, so it is 0 until some call refreshes it.
        /// </summary>
        public override int getCPUCoreFreq()
        {
            Int32 f = (Int32)getCPUClock() * (Int32)getCPUMutilper();
            return f;
        }
        /// <summary>
        /// Get CPU Ratio
        /// </summary>
        /// <returns></returns>
        public override Single getCPUMutilper(bool bHWAction = false)
        {
            ///<summary>
            ///Get CPU Mutilper
            ///</summary>
            if (bHWAction) {
                // Only a hardware call refreshes m_CPUMutilper, and getCPUsetMutilper writes the
                // same field with a different query.
                m_CPUMutilper = Class_MSICPUService.getCPUMutilper();
            }

            return m_CPUMutilper;
        }

        public override Single getRingsetMutilper(bool bHWAction = false)
        {
            ///<summary>
            ///Get Ring set Mutilper
            ///</summary>
            if (bHWAction) {
                // Refreshes the same m_RingMutilper that getRingMutilper uses, so the two getters
                // overwrite each other's cached value.
                m_RingMutilper = Class_MSICPUService.GetRingsetMutilper();
            }

            return m_RingMutilper;
        }

        public override Single getRingMutilper(bool bHWAction = false)
        {
            ///<summary>
            ///Get Ring Mutilper
            ///</summary>
            if (bHWAction) { 
                m_RingMutilper = Class_MSICPUService.getRingMutilper();
            }

            return m_RingMutilper;
        }

        public override Single getGTSetMutilper(bool bHWAction = false)
        {
            ///<summary>
            ///Get GT Mutilper
            ///</summary>
            if (bHWAction)
            {
                // The write to MSR 0x150 comes before the read of the same MSR, and only bits 0 to
                // 7 of the read's return value are kept. A raw result of 0x1A2B therefore gives
                // 0x2B, which is 43.
                UInt32 edx = 0;
                this.Class_PELRAVELCommService.writeMSR(0x00000150, 0x00000000, 0x80000110);
                UInt32 Mutilper = this.Class_PELRAVELCommService.readMSR(0x00000150, ref edx);
                m_GTMutilper = (Mutilper & (UInt32)(0xFF));
            }

            return m_GTMutilper;
        }
        /// <summary>
        /// f starts at 0.0 and ends as whatever the CPU service stores for the named default; the
        /// ring and mailbox defaults below follow the same pattern with other keys.
        /// </summary>
        public override Single getDefaultCPUMutilper(){
			Single f = 0.0f;
			Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref f);
            return f;
        }
        public override Single getDefaultRingMutilper()
        {
			Single f = 0.0f;
			Class_MSICPUService.GetDefaultValue("GetRingsetMutilper", ref f);
            return f;
        }
        
        public override Single getCPUsetMutilper(bool bHWAction = false)
        {
            ///<summary>
            ///Get CPU SET Mutilper
            ///</summary>
            if (bHWAction)
                m_CPUMutilper = Class_MSICPUService.GetCPUsetMutilper();
            
            return m_CPUMutilper;
        }

        public override Single getDMailboxCPUMutilper()
        {
            ///<summary>
            ///Get mailbox CPU Mutilper
            ///</summary>
            Single f = 0.0f;
            Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref f);

            return f;
        }

        /// <summary>
        /// Refreshes the core count first, which also sets m_CoreNo, then appends one default per
        /// core under the keys Core1Raiolimit, Core2Raiolimit and so on. The caller's list is not
        /// cleared, so pass an empty list to get exactly one entry per core.
        /// </summary>
        public override void getDCPUlimit(ref List<Single> value)
        {
            Single f = 0.0f;
            Int32 nCoreNo = 0, nThreadNo = 0;
            
            getCPUCoreAndThreadNumber(ref nCoreNo, ref nThreadNo);
            
            for (int i = 0; i < nCoreNo; i++)
            {
                Class_MSICPUService.GetDefaultValue(String.Format("Core{0}Raiolimit", (i + 1)), ref f);
                value.Add(f);
            }
        }

        #region public override CPU Core
        /// <summary>
        /// Asks the CPU service on every call, whatever bHWAction is, and stores the counts in
        /// m_CoreNo and m_ThreadNo for the per-core methods.
        /// </summary>
        public override void getCPUCoreAndThreadNumber(ref Int32 CoreNo, ref Int32 ThreadNo, bool bHWAction = false)
        {
            //CPUID
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }

        /// <summary>
        /// Uses the cached m_CoreNo, so getCPUCoreAndThreadNumber must have run first; otherwise
        /// the service is asked for 0 cores.
        /// </summary>
        public override List<Int32> getCoreTemperature()
        {
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }
        #endregion


        public override UInt32 getCPUMaxTurboRatio_CoreRatioLimit(ref List<Int32> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            Int32 MaxTurboRatio = 0;
            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref MaxTurboRatio, ref TurboRatioLimit,bHWAction);
            return (UInt32)MaxTurboRatio;
        }

        public override void getDefaultCPUTurboRatio(ref List<Int32> TurboRatioLimit)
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
        /// The clock service's list is used as it is unless it is empty or its first entry is
        /// negative. In that case the method re-reads the turbo limits from hardware into
        /// TurboRatio and builds the result from them by core position. TurboRatio must then have
        /// an entry for each position read, or the indexer throws.
        /// </summary>
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> CurrentCoreRatio = new List<double>();

            CurrentCoreRatio = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);

            if (CurrentCoreRatio.Count == 0 || CurrentCoreRatio[0] < 0)
            {
                CurrentCoreRatio.Clear();
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false,true);
                if (iCoreNo > 0) CurrentCoreRatio.Add(TurboRatio[0]);
                if (iCoreNo > 1) CurrentCoreRatio.Add(TurboRatio[1]);
                if (iCoreNo > 2) CurrentCoreRatio.Add(TurboRatio[2]);
                if (iCoreNo > 3) CurrentCoreRatio.Add(TurboRatio[3]);
                if (iCoreNo > 4) CurrentCoreRatio.Add(TurboRatio[4]);
                if (TurboRatio.Count > 5) CurrentCoreRatio.Add(TurboRatio[5]);
                if (iCoreNo > 6) CurrentCoreRatio.Add(TurboRatio[6]);
                if (iCoreNo > 7) CurrentCoreRatio.Add(TurboRatio[7]);
            }

            return CurrentCoreRatio;
        }

        /// <summary>
        /// Same fallback as GetCurrentCoreRatio, but each turbo ratio is multiplied by getCPUClock:
        /// a ratio of 35 at a clock of 100.0 becomes 3500. The first call passes true and the later
        /// ones false, but getCPUClock queries the clock service in both cases.
        /// </summary>
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> CurrentCoreFrequency = new List<double>();


            CurrentCoreFrequency = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);
    
            if (CurrentCoreFrequency.Count == 0 || CurrentCoreFrequency[0] < 0)
            {
                CurrentCoreFrequency.Clear(); 
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);
                
                if (iCoreNo > 0) CurrentCoreFrequency.Add(TurboRatio[0] * getCPUClock(true));
                if (iCoreNo > 1) CurrentCoreFrequency.Add(TurboRatio[1] * getCPUClock(false));
                if (iCoreNo > 2) CurrentCoreFrequency.Add(TurboRatio[2] * getCPUClock(false));
                if (iCoreNo > 3) CurrentCoreFrequency.Add(TurboRatio[3] * getCPUClock(false));
                if (iCoreNo > 4) CurrentCoreFrequency.Add(TurboRatio[4] * getCPUClock(false));
                if (TurboRatio.Count > 5) CurrentCoreFrequency.Add(TurboRatio[5] * getCPUClock(false));
                if (iCoreNo > 6) CurrentCoreFrequency.Add(TurboRatio[6] * getCPUClock(false));
                if (iCoreNo > 7) CurrentCoreFrequency.Add(TurboRatio[7] * getCPUClock(false));
            }

            return CurrentCoreFrequency;
        }

#region public override Voltage
        public override Int64 checkOVSwitch()
        {
            return 0;
        }

        /// <summary>
        /// getVol adds this value to getVCoreOffset for VOLTAGE_2; because it is 0, the offset
        /// reading alone decides that voltage.
        /// </summary>
        public override Int64 getVCoreVID()
        {
           return 0;
        }

        public override Int64 getVCoreOffset()
        {
            Int64 value = 0;

            int ofs = 0;
            // Mailbox item 0x10, index 0 (the ring and GT readers below use indexes 2 and 1). A
            // raw 0 becomes -1. Any other raw value is clamped to the range 0x333 to 0x733 and
            // scaled from 1/1024 steps into table units.
            this.Class_MSICPUService.getMailBoxData(0x10, 0, ref ofs);
            value = (ofs == 0) ? -1 : (ofs < 0x333) ? 0x333 : (ofs > 0x733) ? 0x733 : ofs;
            if (!(value < 0))
            {
                // Worked example: raw 0x400 (1024) gives val 1.0, then (10000 + 5) / 10 = 1000.5,
                // cast to 1000, times 100 = 100000, which getVol divides to 1.0. The clamp ends
                // give 819 -> 80000 and 1843 -> 180000, both entries of vt.Vol2.
                double val = Convert.ToDouble(value) / 1024;
                value = (Int32)(((val * 10000.0) + 5) / 10.0);
            }
            // -1 passes through unscaled. getVol matches it to the -1 Auto entry at index 0 of
            // vt.Vol2, and setVol1 writes that entry back as 0, which reads as -1 again.
            return (value >= 0) ? value * 100 : value;
        }
        
        /// <summary>
        /// getSVIDMaxVol
        /// </summary>
        /// <returns></returns>
        public override Int64 getSVIDMaxVol()
        {
            return getSVIDOffset();
        }
        /// <summary>
        /// getSVIDOffset
        /// </summary>
        /// <returns></returns>
        public override Int64 getSVIDOffset()
        {
            Int64 value = 0;

            int ofs = 0;
            this.Class_MSICPUService.getMailBoxData(0x12, 0, ref ofs);
            value = (ofs < 0x4CD) ? 0x733 : (ofs > 0xC28) ? 0xC28 : ofs;

            double val = Convert.ToDouble(value) / 1024;
            value = (Int32)(((val * 10000.0) + 5) / 10.0);

            return value * 100;
        }

        /// <summary>
        /// Same decoding as getVCoreOffset, on mailbox item 0x10 with index 2; getVol matches the
        /// result against vt.Vol3.
        /// </summary>
        public override Int64 getRingOffset()
        {
            Int64 value = 0;
            int ofs = 0;
            this.Class_MSICPUService.getMailBoxData(0x10, 2, ref ofs);
            value = (ofs == 0) ? -1 : (ofs < 0x333) ? 0x333 : (ofs > 0x733) ? 0x733 : ofs;
            if (!(value < 0))
            {
                double val = Convert.ToDouble(value) / 1024;
                value = (Int32)(((val * 10000.0) + 5) / 10.0);
            }
            return (value >= 0) ? value * 100 : value;
        }

        /// <summary>
        /// Same decoding as getVCoreOffset, on mailbox item 0x10 with index 1; getVol matches the
        /// result against vt.DDRRef5 under VOLTAGE_6_VTT.
        /// </summary>
        public override Int64 getGTOffset()
        {
            Int64 value = 0;
            int ofs = 0;
            this.Class_MSICPUService.getMailBoxData(0x10, 1, ref ofs);
            value = (ofs == 0) ? -1 : (ofs < 0x333) ? 0x333 : (ofs > 0x733) ? 0x733 : ofs;
            if (!(value < 0))
            {
                double val = Convert.ToDouble(value) / 1024;
                value = (Int32)(((val * 10000.0) + 5) / 10.0);
            }
            return (value >= 0 ) ? value * 100 : value;
        }

        /// <summary>
        /// getVolOffset
        /// </summary>
        /// <param name="Vol"></param>
        /// <returns></returns>
        public override Int64 getVolOffset(Int32 Vol)
        {
            Int64 value = 0;
            int ofs = 0;
            this.Class_MSICPUService.getMailBoxOffsetData(Vol, ref ofs);
            value = ofs;
            if (!(value < 0))
            {
                double val = Convert.ToDouble(value) / 1024;
                value = (Int32)(((val * 10000.0) + 5) / 10.0);
            }
            return value * 100;
        }


        public override Int64 checkCPUOVSwitch()
        {
            return 0;
        }
        #endregion

        #region public override Temperature
        /// <summary>
        /// CPU_TEMP, MAINSENSOR_TEMP and the DRMOS ids return cached fields. CPU_PACKAGE_TEMP and
        /// CPU_PACKAGE_TJMAX query the CPU service on every call, SYSTEM_TEMP returns 0, and ids
        /// without a case return 0.
        /// </summary>
        public override Int32 getTemp(Int32 Temp, bool bHWAction = false)
        {
            Int32 Value = 0x00;

            switch (Temp)
            {
                #region Temp
                case (int)SYSTEMINFOR.CPU_TEMP:
                    // The value is the Tjmax reading minus the service's core reading: a Tjmax of
                    // 100 and a reading of 35 give 65.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_TEMP)!="")
                        m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                    Value = m_CPUTemp;
                    break;

                case (int)SYSTEMINFOR.MAINSENSOR_TEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MAINSENSOR_TEMP) != "")
                    {
                        // SuperIO reading 146 is taken as the system temperature. A result of 0xff
                        // or more is treated as invalid, and the previous reading is kept.
                        Int32 temp = Class_PELRAVELSuperIOService.hw_GetnVolt(146);
                        m_SYSTemp = temp < 0xff ? temp : m_SYSTemp;
                    }
                    Value = m_SYSTemp;
                    break;

                case (int)SYSTEMINFOR.SYSTEM_TEMP:
                    Value = 0x00;
                    break;

                case (int)SYSTEMINFOR.CPU_PACKAGE_TEMP:
                    Value = Class_MSICPUService.getCPUCoreTemp();
                    break;

                case (int)SYSTEMINFOR.CPU_PACKAGE_TJMAX:
                    Value = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;

                case (int)SYSTEMINFOR.DRMOS1_TEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRMOS1_TEMP) != "")
					    m_MOSTemp1 = 0x14;
                    Value = m_MOSTemp1;
                     break;
                case (int)SYSTEMINFOR.DRMOS2_TEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRMOS2_TEMP) != "")
                        m_MOSTemp2 = 0x19;
                    Value = m_MOSTemp2;
                    break;
                case (int)SYSTEMINFOR.DRMOS3_TEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRMOS3_TEMP) != "")
                        m_MOSTemp3 = 0x1e;
                    Value = m_MOSTemp3;
                    break;
                case (int)SYSTEMINFOR.DRMOS4_TEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRMOS4_TEMP) != "")
                        m_MOSTemp4 = 0x23;
                    Value = m_MOSTemp4;
                    break;
                case (int)SYSTEMINFOR.DRMOS5_TEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRMOS5_TEMP) != "")
                        m_MOSTemp5 = 0x28;
                    Value = m_MOSTemp5;
                    break;
                case (int)SYSTEMINFOR.DRMOS6_TEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRMOS6_TEMP) != "")
                        m_MOSTemp6 = 0x2d;
                    Value = m_MOSTemp6;
                    break;
                case (int)SYSTEMINFOR.DRMOS7_TEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRMOS7_TEMP) != "")
                        m_MOSTemp7 = 0x32;
                    Value = m_MOSTemp7;
                    break;
                case (int)SYSTEMINFOR.DRMOS8_TEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRMOS8_TEMP) != "")
                        m_MOSTemp8 = 0x37;
                    Value = m_MOSTemp8;
                    break;
                case (int)SYSTEMINFOR.DRMOS9_TEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRMOS9_TEMP) != "")
                        m_MOSTemp9 = 0x3c;
                    Value = m_MOSTemp9;
                    break;
                case (int)SYSTEMINFOR.DRMOS10_TEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRMOS10_TEMP) != "")
                        m_MOSTemp10 = 0x41;
                    Value = m_MOSTemp10;
                    break;
                #endregion
            }

            return Value;
        }
        #endregion

        #region  public override Voltage Adjuest Related
        /// <summary>
        /// Clears csItem and refills it with one display string per table position, so the index a
        /// user picks maps back to the same position in getVol, setVol and IsWarningLevel. The
        /// returned count is set only for the table-backed ids. For the PLL override, fan
        /// threshold, phase and fan mode ids it stays 0, and the caller must use csItem.Count.
        /// </summary>
        public override Int32 getVolCount(Int32 Vol, ref List<String> csItem)
        {
		    csItem.Clear();
            Int32 tCount = 0;

            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPU_RATIO:
                    tCount = vt.GPURatio.Count();

                    for (int i = 0; i < tCount; i++)
                    {
                        String s = String.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, s);
                    }
                    break;
                case (int)SYSTEMINFOR.PLL_OVERRIDE:
                    for (int i = 0; i < vt.PLLOverride.Count(); i++)
                    {
                        csItem.Insert(i, vt.PLLOverride[i]);
                    }
                    break;
                case (int)SYSTEMINFOR.RING_RATIO:
                    tCount = vt.RingRatio.Count();

                    for (int i = 0; i < tCount; i++)
                    {
                        String s;
						// A ring ratio of -1 is the Auto entry; getVol maps a hardware ratio of 0
						// or 80 to that same -1.
						if(vt.RingRatio[i] == -1)
							s  = "Auto";
						else
							s = String.Format("{0:0.0}", vt.RingRatio[i]);
                        csItem.Insert(i, s); 
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:
                    tCount = vt.Multiplier.Count();

                    for (int i = 0; i < tCount; i++)
                    {
                        String s = String.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, s); 
                    }
                    break;
                case (int)SYSTEMINFOR.FSB_ADJUST:
                    tCount = vt.FSB.Count();
                    
                    for (int i = 0; i < tCount; i++)
                    {
                        String s = String.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, s); 
                    }
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_1:
                    tCount = vt.Vol1.Count();
                    
                    for (int i = 0; i < tCount ; i++)
                    {
						String s;
						// Only Vol1, Vol2, Vol3 and DDRRef5 check for -1. buildVolTable2,
						// buildVolTable3 and buildRefVolTable5 put a -1 first, while
						// buildVolTable1 does not, so vt.Vol1 shows no Auto entry.
						if(vt.Vol1[i] == -1)
							s  = "Auto";
						else
							s = String.Format("{0:0.0000}", (vt.Vol1[i] / (double)VOLT_UNIT));
                        csItem.Insert(i, s);
                    }
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_2:
                    tCount = vt.Vol2.Count();
                    
                    for (int i = 0; i < tCount; i++)
                    {
						String s;
						if(vt.Vol2[i] == -1)
							s  = "Auto";
						else
							s = String.Format("{0:0.0000}", (vt.Vol2[i] / (double)VOLT_UNIT));
                        csItem.Insert(i, s);
                    }
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_3:
                    tCount = vt.Vol3.Count();
                   
                    for (int i = 0; i < tCount; i++)
                    {
						String s;
						if(vt.Vol3[i] == -1)
							s  = "Auto";
						else
							s = String.Format("{0:0.0000}", (vt.Vol3[i] / (double)VOLT_UNIT));
                        csItem.Insert(i, s);
                    }
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_4:
                    tCount = vt.Vol4.Count();
                    
                    for (int i = 0; i < tCount; i++)
                    {
                        // buildVolTable4, 5 and 6 add no -1 entry, so these lists are formatted
                        // directly: 105000 prints as "1.0500".
                        String s = String.Format("{0:0.0000}", (vt.Vol4[i] / (double)VOLT_UNIT));
                        csItem.Insert(i, s); 
                    }
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_5:
                    tCount = vt.Vol5.Count();
                    
                    for (int i = 0; i < tCount; i++)
                    {
                        String s = String.Format("{0:0.0000}", (vt.Vol5[i] / (double)VOLT_UNIT));
                        csItem.Insert(i, s); 
                    }
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_6:
                    tCount = System.Linq.Enumerable.Count(vt.Vol6);
                    
                    for (int i = 0; i < tCount; i++)
                    {
                        String s = String.Format("{0:0.0000}", (vt.Vol6[i] / (double)VOLT_UNIT));
                        csItem.Insert(i, s); 
                    }
                    break;
                // VOLTAGE_7 to VOLTAGE_10 and VOLTAGE_7_DDR2 share vt.DDRRef, which buildTable
                // fills only under VOLTAGE_7.
                case (int)SYSTEMINFOR.VOLTAGE_7:
                case (int)SYSTEMINFOR.VOLTAGE_8:
                case (int)SYSTEMINFOR.VOLTAGE_9:
                case (int)SYSTEMINFOR.VOLTAGE_10:
                case (int)SYSTEMINFOR.VOLTAGE_7_DDR2:
                    tCount = vt.DDRRef.Count();
                    
                    for (int i = 0; i < tCount; i++)
                    {
                        String s = String.Format("{0:0.0000}", (vt.DDRRef[i] / (double)VOLT_UNIT));
                        csItem.Insert(i, s);
                    }
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_6_VTT:
                    tCount = vt.DDRRef5.Count();

                    for (int i = 0; i < tCount; i++)
                    {
						String s;
						if(vt.DDRRef5[i] == -1)
							s  = "Auto";
						else
							s = String.Format("{0:0.0000}", (vt.DDRRef5[i] / (double)VOLT_UNIT));
                        csItem.Insert(i, s);
                    }
                    break;
                // All six offset ids list vt.VolOffset1. The six offset builders produce the same
                // values (0 to 495000 in steps of 500), so a position means the same offset in
                // every offset table.
                case (int)SYSTEMINFOR.VOLT_OFFSET1:
                case (int)SYSTEMINFOR.VOLT_OFFSET2:
                case (int)SYSTEMINFOR.VOLT_OFFSET3:
                case (int)SYSTEMINFOR.VOLT_OFFSET4:
                case (int)SYSTEMINFOR.VOLT_OFFSET5:
                case (int)SYSTEMINFOR.VOLT_OFFSET6:
                    tCount = vt.VolOffset1.Count();
                    for (int i = 0; i < tCount; i++)
                    {
                        String s = String.Format("{0:0.0000}", (vt.VolOffset1[i] / (double)VOLT_UNIT));
                        csItem.Insert(i, s);
                    }
                    break;
                // The lists below come from buildTable: PHASE3 to PHASE6 reuse csPhase2To6, built
                // once under PHASE2, and the system fan modes reuse csFanCtl, built under
                // CPU_FAN_MODE.
                case (int)SYSTEMINFOR.NCT6791_FAN_THRESHOLD:
                    for (int i = 0; i < csFanThreshold.Count(); i++)
                        csItem.Insert(i, csFanThreshold[i]);
                    break;
                case (int)SYSTEMINFOR.CPU_PHASE_CONFIG:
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

                case (int)SYSTEMINFOR.CPU_FAN_MODE:
                case (int)SYSTEMINFOR.SYSTEM_FAN1_MODE:
                case (int)SYSTEMINFOR.SYSTEM_FAN2_MODE:
                case (int)SYSTEMINFOR.SYSTEM_FAN3_MODE:
                case (int)SYSTEMINFOR.SYSTEM_FAN4_MODE:
                    for (int i = 0; i < csFanCtl.Count(); i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
            }

            return tCount;
        }
        #endregion



        /// <summary>
        /// bHWAction is not read; every call goes to the clock service.
        /// </summary>
        public override double getCPUClock(bool bHWAction = false)
        {
            Double value = 0;
            
            //Get CPU Frequency
            value = Class_PELRAVELClockService.GetClockValue();

            return value;
        }

        /// <summary>
        /// Passes fsb to the clock service with an empty second argument and returns false on every
        /// call, so a caller cannot learn from the return value whether the clock changed.
        /// </summary>
        public override Boolean setCPUClock(Double fsb , String blck = "")
        {
            ///<summary>
            ///Set CPU Frequency
            ///</summary>
            Class_PELRAVELClockService.SetClockValue(fsb, "");

            return false;

        }

        public override void setCPUMutilper(Single value, Boolean SetByBios = false)
        {
            ///<summary>
            ///Set Ratio
            ///</summary>
            Class_MSICPUService.setCPUMutilper(value, SetByBios);

        }

        public override void setRingMutilper(Single value)
        {
            Class_MSICPUService.setRingMutilper(value);
        }

        public override void setCoreCPUMutilper(List<Single> ratio)
        {
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }
        /// <summary>
        /// Reads MSR 0x150 through a write-then-read pair, clears bits 0 to 7 of the result and
        /// writes it back with a different high argument (0x80000011 instead of 0x80000010).
        /// </summary>
        public override void setCPUMutilperMailbox(Single value)
        {
            UInt32 edx = 0;
            this.Class_PELRAVELCommService.writeMSR(0x00000150, 0x00000000, 0x80000010);
            UInt32 Mutilper = this.Class_PELRAVELCommService.readMSR(0x00000150, ref edx);
            Mutilper &= Convert.ToUInt32(0xffffff00);
            this.Class_PELRAVELCommService.writeMSR(0x00000150, Mutilper, 0x80000011);
        }

        public override void setCPUlimit(List<Int32> CurrentCoreRatio)
        {
          Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }

        /// <summary>
        /// Reads SuperIO fan register 0xc2 only when bHWAction is set, the CPU fan label exists and
        /// no fan write is in progress. A reading of 0x4444 or more keeps the previous value, so
        /// the cache never takes that out-of-range number.
        /// </summary>
        public override Int32 getCPUFan(bool bHWAction = false)
        {
            Int32 value = 0;

            if(!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_FAN_MODE) != "")
                {
                    value = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc2);
                    m_CPUFan = value < 0x4444 ? value : m_CPUFan;
                }
            }
            return m_CPUFan;
            
        }

        /// <summary>
        /// Same pattern as getCPUFan with register 0xc0; getSYSFan2 and getSYSFan3 use 0xc8 and
        /// 0xc4.
        /// </summary>
        public override Int32 getSYSFan1(bool bHWAction = false)
        {
            Int32 value = 0;
            if(!bsetFanControl)
            {
                 if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSTEM_FAN1_MODE) != "")
                {
                    value = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc0);
                    m_SYSFan1 = value < 0x4444 ? value : m_SYSFan1;
                }
            }
            return m_SYSFan1;
        }

        public override Int32 getSYSFan2(bool bHWAction = false)
        {
            Int32 value = 0;

            if(!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSTEM_FAN2_MODE) != "")
                {     
                    value = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc8);
                    m_SYSFan2 = value < 0x4444 ? value : m_SYSFan2;
                }   
            }
            return m_SYSFan2;
        }

        public override Int32 getSYSFan3(bool bHWAction = false)
        {
            Int32 value = 0;
            if(!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSTEM_FAN3_MODE) != "")
                {
                    value = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc4);
                    m_SYSFan3 = value < 0x4444 ? value : m_SYSFan3;
                }
            }
            return m_SYSFan3;
        }

        /// <summary>
        /// Unlike the other fan getters, this one does not check bsetFanControl and stores the raw
        /// reading even when it is large. Values above 0x4444 are turned into 0 only on return, so
        /// the field can hold a value the caller never sees.
        /// </summary>
        public override Int32 getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSTEM_FAN4_MODE) != "")
                m_SYSFan4 = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xc0);

            return m_SYSFan4 > 0x4444 ? 0 : m_SYSFan4;
        }

        public override Int32 getSYSFan5(bool bHWAction = false)
        {
            return m_SYSFan5 = 0;
            
        }

        /// <summary>
        /// Returns the chosen reading divided by VOLT_UNIT. pos1 is reset to 0 first and, for
        /// table-backed ids, set to a table position only on a hardware read. Mailbox-backed
        /// voltages pick the nearest table entry with GetVoltageDiscount and snap the cache to it.
        /// SMB-backed voltages read a device byte and look it up in the matching ToSMBVal list,
        /// whose positions match the value list.
        /// </summary>
        public override Single getVol(Int32 Vol, ref Int32 pos1, bool bHWAction = false)
        {
            Single value = 0;
            Int32 result = 0;
			pos1 = 0;

            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPU_FREQ:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GPU_FREQ) != "")
                    {
                        result = Class_PELRAVELCommService.readMemory(0xFED15949);
                        Double clock = getCPUClock(true) == 0.00 ? 100.0 : getCPUClock(false);
                        // A clock reading of 0 falls back to 100. The final division by VOLT_UNIT
                        // cancels the 100000f factor, so the result is the memory value times half
                        // the clock: 22 at a clock of 100 gives 1100.
                        m_GPUFrequency = result * (Single)(clock / 2.0) * 100000f;
                    }
                    value = m_GPUFrequency;
                    break;

                case (int)SYSTEMINFOR.GPU_RATIO:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GPU_FREQ) != "")
                    {
                        result = Class_PELRAVELCommService.readMemory(0xFED15949);
                        // The useful output here is pos1, vt.GPURatio's position of the memory
                        // value (-1 if it is absent). The return value is that position divided by
                        // VOLT_UNIT. The gate checks the GPU_FREQ label, not a GPU_RATIO one.
                        pos1 = vt.GPURatio.IndexOf(result);
                    }
                    value = pos1;
                    break;
                case (int)SYSTEMINFOR.RING_RATIO:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RING_RATIO) != "")
                    {    
						Single ratio = getRingsetMutilper(true);
                        // Ratios 0 and 80 are read as Auto and matched to the -1 entry. A ratio
                        // that is not in vt.RingRatio leaves pos1 at -1.
                        Single r = ((ratio == 0.0f) || (ratio == 80.0f)) ? -1.0f : ratio;
                        pos1 = vt.RingRatio.IndexOf(r);
                    }
                    value = pos1;
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_1:

					if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLTAGE_1) != "")
						{
							m_Vol1 = getSVIDOffset();
							// OrderBy by absolute difference sorts every entry by its distance to
							// the reading, First takes the nearest, and IndexOf turns that value
							// back into its position. The mailbox readers return multiples of 100
							// and these tables step by 100, so within range the nearest entry is
							// the exact one. A tie would go to the earlier entry because OrderBy
							// is stable, and an empty table would make First throw.
							pos1 = vt.Vol1.IndexOf((int)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
							if (pos1 >= 0 && pos1 < vt.Vol1.Count)
							    m_Vol1 = vt.Vol1[pos1];
						}

						value = m_Vol1;
					break;

                case (int)SYSTEMINFOR.VOLTAGE_2:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLTAGE_2) != "")
                        {
							// getVCoreVID contributes 0, so the offset reading alone decides. Its
							// -1 Auto result matches the -1 entry at index 0, and the cache then
							// holds -1 as well.
							m_Vol2 = getVCoreVID() + getVCoreOffset();
							pos1 = vt.Vol2.IndexOf((int)vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First());
							if (pos1 >= 0 && pos1 < vt.Vol2.Count)
							    m_Vol2 = vt.Vol2[pos1];
                        }
                    value = m_Vol2;
                    break;

				case (int)SYSTEMINFOR.VOLTAGE_3:

					if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLTAGE_3) != "")
					{

						m_Vol3 = getRingOffset();
						pos1 = vt.Vol3.IndexOf((int)vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, p)).First());
						if (pos1 >= 0 && pos1 < vt.Vol3.Count)
						    m_Vol3 = vt.Vol3[pos1];
					}
					value = m_Vol3;
					break;

                case (int)SYSTEMINFOR.VOLTAGE_4:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLTAGE_4) != "")
                    {
                        // The device byte comes from the VOL4 pair in DEVICE_SLAVE_ADDRESS, and a
                        // byte of 0x40 is treated as 0. buildVolTable4 appends to both lists
                        // together, so the byte's position in vt.Vol4ToSMBVal is also its position
                        // in vt.Vol4: byte 5 gives index 5 and 110000. A byte with no entry leaves
                        // pos1 at -1 and the cache unchanged.
                        Byte Result = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x01));
                        if (Result == 0x40)
                            Result = 0;

                        pos1 = vt.Vol4ToSMBVal.IndexOf((int)Result);
						if (pos1 >= 0 && pos1 < vt.Vol4.Count())
						    m_Vol4 = vt.Vol4[pos1];
                    }

                    value = m_Vol4;
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_5:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLTAGE_5) != "")
                    {
                        // Same lookup on the VOL5 pair: byte n maps to index n and the value
                        // 150000 + 1000*n.
                        Byte Result = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x02));
                        if (Result == 0x40)
                            Result = 0;

                        pos1 = vt.Vol5ToSMBVal.IndexOf((int)Result);
						if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }

                    value = m_Vol5;
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_6:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLTAGE_6) != "")
                    {
                        // vt.Vol6ToSMBVal holds 80 down to 65 and then 0 to 63. Byte 0 is
                        // therefore index 16 (150000) and byte 80 is index 0 (30000).
                        Byte Result = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x01));
                        if (Result == 0x40)
                            Result = 0;

                        pos1 = vt.Vol6ToSMBVal.IndexOf((int)Result);
						if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }

                    value = m_Vol6;
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_7:

                   if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLTAGE_7) != "")
                    {
                        // vt.DDRRefToSMBVal runs 63 down to 0 and then 65 to 80. Byte 63 is index
                        // 0 (43500), byte 0 is index 63 (75000) and byte 65 is index 64 (77500).
                        // VOLTAGE_8 to VOLTAGE_10 below use the same list with their own device
                        // pairs.
                        Byte Result = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x02));
                        if (Result == 0x40)
                            Result = 0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)Result);
						if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }

                    value = m_RefVol1;
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_8:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLTAGE_8) != "")
                    {
                        Byte Result = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x03));
                        if (Result == 0x40)
                            Result = 0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)Result);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol2 = vt.DDRRef[pos1];
                    }

                    value = m_RefVol2;
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_9:

                     if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLTAGE_9) != "")
                     {
                        Byte Result = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x01));
                        if (Result == 0x40)
                            Result = 0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)Result);
						if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol3 = vt.DDRRef[pos1];
                     }

                    value = m_RefVol3;
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_10:

                     if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLTAGE_10) != "")
                     {
                        Byte Result = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x02));
                        if (Result == 0x40)
                            Result = 0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)Result);
						if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol4 = vt.DDRRef[pos1];
                     }

                    value = m_RefVol4;
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_6_VTT:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLTAGE_6_VTT) != "")
                    {
						// The GT offset is matched to the nearest entry of vt.DDRRef5, whose
						// layout (a -1 Auto entry, then 80000 to 210000 in steps of 100) matches
						// vt.Vol2.
						m_RefVol5 = getGTOffset();
                        pos1 = vt.DDRRef5.IndexOf((int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
						if (pos1 >= 0 && pos1 < vt.DDRRef5.Count())
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }

                    value = m_RefVol5;
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_7_DDR2:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLTAGE_7_DDR2) != "")
                    {
                        // Reads the 0xFF/0xFF pair, which is the REFVOL6 pair that setVol writes
                        // for this id.
                        Byte Result = Convert.ToByte(Class_MSISMBService.ByteRead(0xFF, 0xFF));
                        if (Result == 0x40)
                            Result = 0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)Result);
						if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol6 = vt.DDRRef[pos1];
                    }

                    value = m_RefVol6;
                    break;

                case (int)SYSTEMINFOR.VOLT_OFFSET1:

                
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLT_OFFSET1) != "")
                    {
                        // Offsets are looked up exactly, not by nearest entry, so a reading that
                        // is not a multiple of 500 leaves pos1 at -1 while the cache still takes
                        // the reading.
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }

                    value = m_VolOffset1;
                    break;

                case (int)SYSTEMINFOR.VOLT_OFFSET2:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLT_OFFSET2) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }

                    value = m_VolOffset2;
                    break;

                case (int)SYSTEMINFOR.VOLT_OFFSET3:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLT_OFFSET3) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }

                    value = m_VolOffset3;
                    break;

                case (int)SYSTEMINFOR.VOLT_OFFSET4:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLT_OFFSET4) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }

                    value = m_VolOffset4;
                    break;

                case (int)SYSTEMINFOR.VOLT_OFFSET5:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLT_OFFSET5) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }

                    value = m_VolOffset5;
                    break;

                case (int)SYSTEMINFOR.VOLT_OFFSET6:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLT_OFFSET6) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }

                    value = m_VolOffset6;
                    break;

                case (int)SYSTEMINFOR.GPU_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GPU_VOL) != "")
                    {
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }
                    // Multiplying by 100 and later dividing by VOLT_UNIT returns the SuperIO
                    // reading divided by 1000: 1050 becomes 1.05. This case reads once, with no
                    // retry.
                    value = m_HWVol1 * 100;
                    break;
                case (int)SYSTEMINFOR.CPU_S_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_S_VOL) != "")
                    {
                        Int32 time = 0;
                        // Retries while the reading is 0 or less. Reads happen with time at 0
                        // through 6, so there are at most seven reads, and a last non-positive
                        // reading is kept. CPU_S_VOL and AC_5_VOL double the reading before the
                        // scaling.
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2.0f;
                            if (time > 5)
                                break;
                            time++;
                        } while (m_HWVol2 <= 0);
                    }
                    value = m_HWVol2 * 100;
                    break;
                case (int)SYSTEMINFOR.AC_33_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.AC_33_VOL) != "")
                    {
                        Int32 time = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                            if (time > 5)
                                break;
                            time++;
                        } while (m_HWVol3 <= 0);
                    }
                    value = m_HWVol3 * 100;
                    break;
                case (int)SYSTEMINFOR.CPU_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_VOL) != "")
                    {
                        Int32 time = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x85);
                            if (time > 5)
                                break;
                            time++;
                        } while (m_HWVol4 <= 0);
                    }
                    value = m_HWVol4 * 100;
                    break;
                case (int)SYSTEMINFOR.AC_5_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.AC_5_VOL) != "")
                    {
                        Int32 time = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2.0f;
                            if (time > 5)
                                break;
                            time++;
                        } while (m_HWVol5 <= 0);
                    }
                    value = m_HWVol5 * 100;
                    break;
                case (int)SYSTEMINFOR.AC_12_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.AC_12_VOL) != "")
                    {
                        Int32 time = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8E);
                            if (time > 5)
                                break;
                            time++;
                        } while (m_HWVol6 <= 0);
                    }
                    value = m_HWVol6 * 100;
                    break;
                case (int)SYSTEMINFOR.VTT_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VTT_VOL) != "")
                    {
                        Int32 time = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (time > 5)
                                break;
                            time++;
                        } while (m_HWVol7 <= 0);
                    }
                    value = m_HWVol7 * 100;
                    break;
            }
            // Every case ends here, so ratio positions, table voltages and raw sensor readings all
            // leave divided by VOLT_UNIT.
            return value / (float)VOLT_UNIT;
        }

        /// <summary>
        /// Returns the table position of an option's default value. It returns -1 when the id has
        /// no case or the value is missing from its table, which is what IndexOf returns on a miss.
        /// Voltages whose table starts with a -1 Auto entry default to index 0, and SMB-backed
        /// voltages default to the position of device byte 0.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double val = -1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RING_RATIO:
                    {
                        float c = 0.0f;
                        c = getDefaultRingMutilper();
                        // A default of 0 or 80 means Auto and maps to index 0, the -1 entry; other
                        // values are looked up exactly.
                        if (((int)c == 0) || ((int)c == 80))
                        {
                            val = 0;
                        }
                        else
                        {
                            val = vt.RingRatio.IndexOf((int)c);
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.CPU_RATIO:
                    {
                        Int32 x = 0;
                        Int32 min = 0;
                        // The maximum non-turbo ratio is the default, and its position in
                        // vt.Multiplier is returned.
                        Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref x, ref min);
                        val = vt.Multiplier.IndexOf(x);
                        break;
                    }
                case (int)SYSTEMINFOR.GPU_RATIO:
                    if (SystemInfor((int)SYSTEMINFOR.GPU_FREQ) != "")
                    {
                        Int32 ratio = 0;
                        ratio = Class_PELRAVELCommService.readMemory(0xFED15998);
                        val = System.Convert.ToDouble(vt.GPURatio.IndexOf(ratio));
                    }
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_1:
                    long VID1 = 0x2BF20;
                    // Only a table whose first entry is negative (the Auto layout) switches the
                    // default to -1. buildVolTable1 adds no such entry, so the fixed value is
                    // looked up.
                    if (vt.Vol1[0] < 0)
                    {
                        VID1 = -1;
                    }
                    val = vt.Vol1.IndexOf(VID1);
                    break;


                case (int)SYSTEMINFOR.VOLTAGE_2:
                    long VID2 = 0x1D4C0;
                    if (vt.Vol2[0] < 0)
                    {
                        VID2 = -1;
                    }
                    val = vt.Vol2.IndexOf(VID2);
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_3:
                    long VID3 = 0x1D4C0;
                    if (vt.Vol3[0] < 0)
                    {
                        VID3 = -1;
                    }
                    val = vt.Vol3.IndexOf(VID3);
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_4:
                    // Byte 0 sits at index 0 of vt.Vol4ToSMBVal and vt.Vol5ToSMBVal, at index 16
                    // of vt.Vol6ToSMBVal and at index 63 of vt.DDRRefToSMBVal.
                    val = vt.Vol4ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_5:
                    val = vt.Vol5ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_6:
                    val = vt.Vol6ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_7:
                case (int)SYSTEMINFOR.VOLTAGE_7_DDR2:
                case (int)SYSTEMINFOR.VOLTAGE_8:
                case (int)SYSTEMINFOR.VOLTAGE_9:
                    val = vt.DDRRefToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_6_VTT:
                    long VID7 = 0x186A0;
                    if (vt.DDRRef5[0] < 0)
                    {
                        VID7 = -1;
                    }
                    val = vt.DDRRef5.IndexOf(VID7);
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_10:
                    val = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.VOLT_OFFSET1:
                case (int)SYSTEMINFOR.VOLT_OFFSET2:
                case (int)SYSTEMINFOR.VOLT_OFFSET3:
                case (int)SYSTEMINFOR.VOLT_OFFSET4:
                case (int)SYSTEMINFOR.VOLT_OFFSET5:
                case (int)SYSTEMINFOR.VOLT_OFFSET6:
                    // Every offset id defaults to the position of 0, which is index 0 of each
                    // offset table.
                    val = vt.VolOffset2.IndexOf(0x0);
                    break;
            }

            return val;
        }

        /// <summary>
        /// Check the selected FSB or voltage, if out of range, return ture
        /// Otherwise return false
        /// </summary>
        /// <param name="pos"></param>
        /// <param name="Vtype"></param>
        /// <returns></returns>
        public override Boolean IsWarningLevel(Int32 pos, Int32 Vtype)
        {
            Boolean result = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB_ADJUST:
                    if ((vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper) || (vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower))
                        result = true;
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_1:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        result = true;
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_2:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_3:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        result = true;
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_4:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        result = true;
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_5:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        result = true;
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_6:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        result = true;
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_7:
                case (int)SYSTEMINFOR.VOLTAGE_8:
                case (int)SYSTEMINFOR.VOLTAGE_9:
                case (int)SYSTEMINFOR.VOLTAGE_10:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        result = true;
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_6_VTT:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_7_DDR2:
                    result = false;
                    break;
                case (int)SYSTEMINFOR.VOLT_OFFSET1:
                case (int)SYSTEMINFOR.VOLT_OFFSET2:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset1_Upper)
                        result = true;
                    break;

                case (int)SYSTEMINFOR.VOLT_OFFSET3:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.VOLT_OFFSET4:
                case (int)SYSTEMINFOR.VOLT_OFFSET5:
                case (int)SYSTEMINFOR.VOLT_OFFSET6:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        result = true;
                    break;
            }

            return result;
        }

        /// <summary>
        /// maxIndex becomes the position of the table entry nearest the upper bound, which is the
        /// first warning position when the bound is in the table, and minIndex is 0. FSB instead
        /// uses exact matches of its two bounds and falls back to the table ends. First throws if a
        /// table is empty.
        /// </summary>
        public override void getWarningLevel(Int32 Vtype, ref Int32 minIndex, ref Int32 maxIndex)
        {
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB_ADJUST:
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_1:
                    int i = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                    if (vt.Vol1.IndexOf(i) > -1)
                        maxIndex = vt.Vol1.IndexOf(i);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_2:
                    // Example: the Vol2 bound 130000 is entry 501, because index 0 is -1, index 1
                    // is 80000 and each later entry adds 100.
                    int t = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    if (vt.Vol2.IndexOf(t) > -1)
                        maxIndex = vt.Vol2.IndexOf(t);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_3:
                    int v = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(v) > -1)
                        maxIndex = vt.Vol3.IndexOf(v);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_4:
                    int l = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(l) > -1)
                        maxIndex = vt.Vol4.IndexOf(l);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_5:
                    int n = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(n) > -1)
                        maxIndex = vt.Vol5.IndexOf(n);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_6:
                    int x = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(x) > -1)
                        maxIndex = vt.Vol6.IndexOf(x);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_7:
                case (int)SYSTEMINFOR.VOLTAGE_8:
                case (int)SYSTEMINFOR.VOLTAGE_9:
                case (int)SYSTEMINFOR.VOLTAGE_10:
                    int z = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(z) > -1)
                        maxIndex = vt.DDRRef.IndexOf(z);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_6_VTT:
                    int m = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(m) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(m);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOLT_OFFSET1:
                case (int)SYSTEMINFOR.VOLT_OFFSET2:
                    int o = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
		    if (vt.VolOffset1.IndexOf(o) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(o);
		    else
                        maxIndex = vt.VolOffset1.Count() - 1;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOLT_OFFSET3:
                    int p3 = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
		    if (vt.VolOffset3.IndexOf(p3) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(p3);
		    else
                        maxIndex = vt.VolOffset3.Count() - 1;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOLT_OFFSET4:
                case (int)SYSTEMINFOR.VOLT_OFFSET5:
                case (int)SYSTEMINFOR.VOLT_OFFSET6:
                    int p4 = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
		    if (vt.VolOffset4.IndexOf(p4) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(p4);
		    else
                        maxIndex = vt.VolOffset4.Count() - 1;
                    minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Squaring and then taking the square root gives the absolute difference: a = 100000 and b
        /// = 99500 yield 500, as does the reverse order. Both inputs are cast to Int32 first, and
        /// the result is truncated to Int32.
        /// </summary>
        Int32 GetVoltageDiscount(Int64 a, Int64 b)
        {
        	Int32 re = (Int32)a - (Int32)b;
            Double p = Math.Pow(re, 2);
            Double s = Math.Sqrt(p);
            return (Int32)s;
        }

        /// <summary>
        /// Raw SuperIO reading 0x8B divided by 1000, with no retry; getVol's GPU_VOL case reads the
        /// same register.
        /// </summary>
        public override Single getGPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B) / 1000.0f;

            return m_GPUSensorVolt;
        }

        /// <summary>
        /// Uses the same retry loop as getVol (at most seven reads while the result is 0 or less).
        /// It reads SuperIO 0x80 and scales by 2/1000, so a raw 600 gives 1.2.
        /// </summary>
        public override Single getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                Int32 time = 0;
                do
                {
                    m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) / 1000.0f * 2.0f; 
                    if (time > 5)
                        break;
                    time++;
                } while (m_CPUSensorVolt <= 0);
            }

            return m_CPUSensorVolt;
        }

        public override Single get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                Int32 time = 0;
                do
                {
                    // Register 0x83 scaled by 2/1000: a raw 1650 gives 3.3.
                    m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x83) / 1000.0f * 2.0f; 
                    if (time > 5)
                        break;
                    time++;
                } while (m_33SensorVolt <= 0);
            }

            return m_33SensorVolt;
        }

        public override Single get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                Int32 time = 0;
                do
                {
                    // Register 0x8C scaled by 5/1000: a raw 1000 gives 5.0.
                    m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C) / 1000.0f * 5.0f;
                    if (time > 5)
                        break;
                    time++;
                } while (m_5SensorVolt <= 0);
            }
            
            return m_5SensorVolt;
        }

        public override Single get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                Int32 time = 0;
                do
                {
                    // Register 0x8D scaled by 11/1000: a raw 1100 gives 12.1.
                    m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) / 1000.0f * 11.0f;
                    if (time > 5)
                        break;
                    time++;
                } while (m_12SensorVolt <= 0);
            }

            return m_12SensorVolt;
        }

        #region -- Build Voltage Table --
        /// <summary>
        /// Builds 1841 entries from 120000 to 304000 in steps of 184000/1840 = 100, with the step
        /// number as the paired code. This table has no -1 Auto entry.
        /// </summary>
        private void buildVolTable1()
        {
            for (Int64 steps = 0; steps <= 1840; steps++)
            {
                vt.Vol1ToSMBVal.Add((int)steps);
                vt.Vol1.Add(120000 + Math.Abs(steps * 184000 / 1840));
            }
        }

        /// <summary>
        /// Index 0 is the -1 Auto entry, paired with -1. It is followed by 1301 entries from 80000
        /// to 210000 in steps of 130000/1300 = 100, so the integer division stays exact.
        /// </summary>
        private void buildVolTable2()
        {
            Int64 steps = 1300;
            Int64 Top = 210000;
            
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add((-1));
            
            for (Int64 i = 0; i <= steps; i++)
            {
                vt.Vol2ToSMBVal.Add((int)i);
                vt.Vol2.Add(80000 + Math.Abs(i * (Top - 80000) / steps));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable2, written into vt.Vol3 and its code list.
        /// </summary>
        private void buildVolTable3()
        {
            Int64 steps = 1300;
            Int64 Top = 210000;
            
            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add((-1));
            
            for (Int64 i = 0; i <= steps; i++)
            {
                vt.Vol3ToSMBVal.Add((int)i);
                vt.Vol3.Add(80000 + Math.Abs(i * (Top - 80000) / steps));
            }
        }

        /// <summary>
        /// Builds 64 entries from 105000 to 168000 in steps of 1000, each paired with device byte 0
        /// to 63. getVol and setVol rely on both lists growing together, so one position serves
        /// both.
        /// </summary>
        private void buildVolTable4()
        {
            for (Int64 steps = 0; steps <= 63; steps++)
            {
                vt.Vol4ToSMBVal.Add((Int32)((Byte)(steps)));
                vt.Vol4.Add(105000 + 1000 * steps);
            }
        }

        /// <summary>
        /// Same layout as buildVolTable4 but starting at 150000, so the entries run to 213000.
        /// </summary>
        private void buildVolTable5()
        {
            for (Int64 steps = 0; steps <= 63; steps++)
            {
                vt.Vol5ToSMBVal.Add((Int32)((Byte)(steps)));
                vt.Vol5.Add(150000 + 1000 * steps);
            }
        }

        /// <summary>
        /// First loop: bytes 80 down to 65 give 30000 + |(Index-80)*112500/-15|, so 80 -&gt; 30000,
        /// 79 -&gt; 37500 and 65 -&gt; 142500, in steps of 7500. Second loop: bytes 0 to 63 give
        /// 150000 + 1500*Index, up to 244500. The values rise across both parts, 80 entries in all.
        /// </summary>
        private void buildVolTable6()
        {
            Int32 Index = 80;

            for (; Index >= 65; Index--)
            {
                vt.Vol6ToSMBVal.Add(Index);
                vt.Vol6.Add(30000 + Math.Abs((Index - 80) * 112500 / (65 - 80)));
            }

            for (Index = 0; Index <= 63; Index++)
            {
                vt.Vol6ToSMBVal.Add(Index);
                vt.Vol6.Add(150000 + Math.Abs(Index * 94500 / 63));
            }
        }

        /// <summary>
        /// Builds 991 entries from 0 to 495000 in steps of 500, with the step number as the code.
        /// buildVolOffsetTable2 to 6 build the same values into their own lists.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (Int64 steps = 0; steps <= 990; steps++)
            {
                vt.VolOffset1ToSMBVal.Add((Int32)steps);
                vt.VolOffset1.Add(steps * 500);
            }
        }

        private void buildVolOffsetTable2()
        {
            for (Int64 steps = 0; steps <= 990; steps++)
            {
                vt.VolOffset2ToSMBVal.Add((Int32)steps);
                vt.VolOffset2.Add(steps * 500);
            }
        }

        private void buildVolOffsetTable3()
        {
            for (Int64 steps = 0; steps <= 990; steps++)
            {
                vt.VolOffset3ToSMBVal.Add((Int32)steps);
                vt.VolOffset3.Add(steps * 500);
            }
        }

        private void buildVolOffsetTable4()
        {
            for (Int64 steps = 0; steps <= 990; steps++)
            {
                vt.VolOffset4ToSMBVal.Add((Int32)steps);
                vt.VolOffset4.Add(steps * 500);
            }
        }

        private void buildVolOffsetTable5()
        {
            for (Int64 steps = 0; steps <= 990; steps++)
            {
                vt.VolOffset5ToSMBVal.Add((Int32)steps);
                vt.VolOffset5.Add(steps * 500);
            }
        }

        private void buildVolOffsetTable6()
        {
            for (Int64 steps = 0; steps <= 990; steps++)
            {
                vt.VolOffset6ToSMBVal.Add((Int32)steps);
                vt.VolOffset6.Add(steps * 500);
            }
        }
        #endregion

        /// <summary>
        /// bulidTable
        /// </summary>
        /// <param name="Vol"></param>
        private void buildTable(Int32 Vol)
        {
            // Called once per id from the constructor's Parallel.For. Ratio tables come from the
            // CPU object and are built only while still empty. Voltage and offset tables are built
            // only when SystemInfor gives a label for the id, and getVol and setVol check that
            // same label before touching a table.
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPU_RATIO:
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.PLL_OVERRIDE:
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
                case (int)SYSTEMINFOR.FSB_ADJUST:
                    // There is no emptiness check here, unlike the ratio cases, so a second call
                    // for FSB_ADJUST would append to vt.FSB again.
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_1:
					if(SystemInfor((int)SYSTEMINFOR.VOLTAGE_1) != "")
                    	buildVolTable1();
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_2:
					if(SystemInfor((int)SYSTEMINFOR.VOLTAGE_2) != "")
                    	buildVolTable2();
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_3:
					if(SystemInfor((int)SYSTEMINFOR.VOLTAGE_3) != "")
                    	buildVolTable3();
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_4:
					if(SystemInfor((int)SYSTEMINFOR.VOLTAGE_4) != "")
                    	buildVolTable4();
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_5:
					if(SystemInfor((int)SYSTEMINFOR.VOLTAGE_5) != "")
                    	buildVolTable5();
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_6:
					if(SystemInfor((int)SYSTEMINFOR.VOLTAGE_6) != "")
                    	buildVolTable6();
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_7:
					// vt.DDRRef, built here, also serves VOLTAGE_8 to VOLTAGE_10 and
					// VOLTAGE_7_DDR2.
					if(SystemInfor((int)SYSTEMINFOR.VOLTAGE_7) != "")
                    	buildRefVolTable();
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_6_VTT:
                    if(SystemInfor((int)SYSTEMINFOR.VOLTAGE_6_VTT) != "")
                        buildRefVolTable5();
                    break;

                case (int)SYSTEMINFOR.VOLT_OFFSET1:
					if(SystemInfor((int)SYSTEMINFOR.VOLT_OFFSET1) != "")
                    	buildVolOffsetTable1();
                    break;

                case (int)SYSTEMINFOR.VOLT_OFFSET2:
					if(SystemInfor((int)SYSTEMINFOR.VOLT_OFFSET2) != "")
                    	buildVolOffsetTable2();
                    break;

                case (int)SYSTEMINFOR.VOLT_OFFSET3:
					if(SystemInfor((int)SYSTEMINFOR.VOLT_OFFSET3) != "")
                    	buildVolOffsetTable3();
                    break;

                case (int)SYSTEMINFOR.VOLT_OFFSET4:
					if(SystemInfor((int)SYSTEMINFOR.VOLT_OFFSET4) != "")
                    	buildVolOffsetTable4();
                    break;

                case (int)SYSTEMINFOR.VOLT_OFFSET5:
					if(SystemInfor((int)SYSTEMINFOR.VOLT_OFFSET5) != "")
                    	buildVolOffsetTable5();
                    break;

                case (int)SYSTEMINFOR.VOLT_OFFSET6:
					if(SystemInfor((int)SYSTEMINFOR.VOLT_OFFSET6) != "")
                    	buildVolOffsetTable6();
                    break;

                case (int)SYSTEMINFOR.CPU_PHASE_CONFIG:
                    {
                        csPhase1.Add("Auto");
                        csPhase1.Add("Disable");
                        break;
                    }
                case (int)SYSTEMINFOR.PHASE2:
                    {
                        csPhase2To6.Add("Auto");
                        csPhase2To6.Add("Disable");

                        break;
                    }
                // Fifty labels, from "100 rpm" to "5000 rpm" in steps of 100.
                case (int)SYSTEMINFOR.NCT6791_FAN_THRESHOLD:
                    {
                        for (int i = 1; i <= 50; i++)
                        {
                            String TmpStr = i * 100 + " rpm";
                            csFanThreshold.Add(TmpStr);
                        }
                    }
                    break;

                // The label order follows setFanControl's pos values: pos 0 is "100" and pos 3 is
                // "25".
                case (int)SYSTEMINFOR.CPU_FAN_MODE:
                        csFanCtl.Add("100");
                        csFanCtl.Add("75");
                        csFanCtl.Add("50");
                        csFanCtl.Add("25");

                        break;
            }
        }
        #endregion


        #region -- Voltage Set Method --
        #region -- Build Voltage Table For Display --
        /// <summary>
        /// First loop: device bytes 63 down to 0 give 43500 + 500*(63-i), so 63 -&gt; 43500 and 0
        /// -&gt; 75000. Second loop: bytes 65 to 80 give 77500 + 2500*(i-65), up to 115000. Byte 64
        /// (0x40) has no entry; getVol turns a read of 0x40 into 0 before the lookup.
        /// </summary>
        private void buildRefVolTable()
        {
            for (Int64 i = 63; i >= 0; i--)
            {
                vt.DDRRefToSMBVal.Add((Int32)((Byte)(i)));
                vt.DDRRef.Add(43500 + Math.Abs((i - 63) * 31500 / (-63)));
            }

            for (Int64 i = 65; i <= 80; i++)
            {
                vt.DDRRefToSMBVal.Add((Int32)((Byte)(i)));
                vt.DDRRef.Add(77500 + Math.Abs((i - 65) * 37500 / 15));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable2 (a -1 Auto entry, then 80000 to 210000 in steps of 100),
        /// written into vt.DDRRef5.
        /// </summary>
        private void buildRefVolTable5()
        {
            Int64 steps = 1300;
            Int64 Top = 210000;
            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add((-1));
            for (Int64 i = 0; i <= steps; i++)
            {

                vt.DDRRef5ToSMBVal.Add((int)i);
                vt.DDRRef5.Add(80000 + Math.Abs(i * (Top - 80000) / steps));
            }
        }
        #endregion

        #endregion

        public override int getIndexFromMBTable(int Type, byte result)
        {
            return 0;
        }

        #region public override Fan Control
        /// <summary>
        /// Waits while a fan write is in progress, then asks the SuperIO service for the fan's
        /// control value and speed. The fan numbers here (3, 1, 21, 17, 1) differ from those the
        /// curve methods use (2, 1, 9, 3, 1), and SYSTEM_FAN4_MODE uses the same number as
        /// SYSTEM_FAN1_MODE. Unknown ids return 0 and leave CPUFanSpeed untouched.
        /// </summary>
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
			while(bsetFanControl)
			{
				// Joining the current thread cannot complete, so Join(50) just blocks for 50 ms on
				// each pass.
				System.Threading.Thread.CurrentThread.Join(50);
			}
            int value = 0;

            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPU_FAN_MODE:
                    value = Class_PELRAVELSuperIOService.hw_getnFanControl(3, ref CPUFanSpeed);
                    break;

                case (int)SYSTEMINFOR.SYSTEM_FAN1_MODE:
                    value = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;

                case (int)SYSTEMINFOR.SYSTEM_FAN2_MODE:
                     value = Class_PELRAVELSuperIOService.hw_getnFanControl(21, ref CPUFanSpeed);
                   break;
                case (int)SYSTEMINFOR.SYSTEM_FAN3_MODE:
                    value = Class_PELRAVELSuperIOService.hw_getnFanControl(17, ref CPUFanSpeed);
                    break;

                case (int)SYSTEMINFOR.SYSTEM_FAN4_MODE:
                    value = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;
            }

            return value;
	    }

        /// <summary>
        /// Reads DefaultValue instead of hardware: positions 0x2e, 0x2d, 0x31 and 0x2f for the CPU
        /// fan and system fans 1 to 3, and 0x2d again for system fan 4. CPUFanSpeed is not written.
        /// </summary>
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int value = 0;

            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPU_FAN_MODE:
					value = DefaultValue[0x2e];
                    break;

                case (int)SYSTEMINFOR.SYSTEM_FAN1_MODE:
					value = DefaultValue[0x2d];
                    break;

                case (int)SYSTEMINFOR.SYSTEM_FAN2_MODE:
                   value = DefaultValue[0x31];
                    break;

				case (int)SYSTEMINFOR.SYSTEM_FAN3_MODE:
                   value = DefaultValue[0x2f];
                    break;

                case (int)SYSTEMINFOR.SYSTEM_FAN4_MODE:
                   value = DefaultValue[0x2d];
                    break;
            }

            return value;
        }
        /// <summary>
        /// pos selects a fixed duty. ValueFCTL is the percent, and ValueSMART is the same level on
        /// a 0-255 scale, rounded down (75% -&gt; 191, 50% -&gt; 127, 25% -&gt; 63). A pos above 3
        /// or below 0 acts like 2. bsetFanControl stays raised for the whole write, so readers wait
        /// or keep their cached speeds.
        /// </summary>
        public override void setFanControl(int Fan, int pos)
        {
			bsetFanControl = true;
            Int32 ValueFCTL = 0;
            Int32 ValueSMART = 0;
            switch (pos)
            {
				case 0:
					ValueFCTL = 100;
					ValueSMART = 255;
					break;
				case 1:
					ValueFCTL = 75;
					ValueSMART = 191;
					break;
				case 2:
					ValueFCTL = 50;
					ValueSMART = 127;
					break;
				case 3:
					ValueFCTL = 25;
					ValueSMART = 63;
					break;
				default:
					ValueFCTL = 50;
					ValueSMART = 127;
					break;
            }


            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPU_FAN_MODE:

					// For each fan, register 2 gets a mode byte (0x42 for the CPU fan, 0x40 for
					// the others), registers 53 and 54 get 0 and 1, and register 55 gets the 0-255
					// level. The curve is then written with the percent as both minimum and
					// maximum and 0x20 for all three temperature points. This uses the same
					// argument order as setFanTempControl.
					Class_PELRAVELSuperIOService.hw_setnFanMode(2, 2, 0x42);
					Class_PELRAVELSuperIOService.hw_setnFanMode(2, 53, 0);
					Class_PELRAVELSuperIOService.hw_setnFanMode(2, 54, 1);
					Class_PELRAVELSuperIOService.hw_setnFanMode(2, 55, ValueSMART);
					Class_PELRAVELSuperIOService.hw_setFanTempControl(2, ValueFCTL, ValueFCTL, 0x20, 0x20, 0x20, 0x79);
    			        break;

                case (int)SYSTEMINFOR.SYSTEM_FAN1_MODE:

					Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x40);
					Class_PELRAVELSuperIOService.hw_setnFanMode(1, 53, 0);
					Class_PELRAVELSuperIOService.hw_setnFanMode(1, 54, 1);
					Class_PELRAVELSuperIOService.hw_setnFanMode(1, 55, ValueSMART);
					Class_PELRAVELSuperIOService.hw_setFanTempControl(1, ValueFCTL, ValueFCTL, 0x20, 0x20, 0x20, 0x77);
                        break;

                case (int)SYSTEMINFOR.SYSTEM_FAN2_MODE:

					Class_PELRAVELSuperIOService.hw_setnFanMode(9, 2, 0x40);
					Class_PELRAVELSuperIOService.hw_setnFanMode(9, 53, 0);
					Class_PELRAVELSuperIOService.hw_setnFanMode(9, 54, 1);
					Class_PELRAVELSuperIOService.hw_setnFanMode(9, 55, ValueSMART);
					Class_PELRAVELSuperIOService.hw_setFanTempControl(9, ValueFCTL, ValueFCTL, 0x20, 0x20, 0x20, 0x77);
                        break;
                case (int)SYSTEMINFOR.SYSTEM_FAN3_MODE:

					Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, 0x40);
					Class_PELRAVELSuperIOService.hw_setnFanMode(3, 53, 0);
					Class_PELRAVELSuperIOService.hw_setnFanMode(3, 54, 1);
					Class_PELRAVELSuperIOService.hw_setnFanMode(3, 55, ValueSMART);
					Class_PELRAVELSuperIOService.hw_setFanTempControl(3, ValueFCTL, ValueFCTL, 0x20, 0x20, 0x20, 0x77);
                        break;
                        
				case (int)SYSTEMINFOR.SYSTEM_FAN4_MODE:

					Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x40);
					Class_PELRAVELSuperIOService.hw_setnFanMode(1, 53, 0);
					Class_PELRAVELSuperIOService.hw_setnFanMode(1, 54, 1);
					Class_PELRAVELSuperIOService.hw_setnFanMode(1, 55, ValueSMART);
					Class_PELRAVELSuperIOService.hw_setFanTempControl(1, ValueFCTL, ValueFCTL, 0x20, 0x20, 0x20, 0x77);
                        break;
            }

			bsetFanControl = false;

        }

        /// <summary>
        /// Unlike setFanControl there is no default case, so pos 4 gives "0 %" and pos -1 gives
        /// "125 %".
        /// </summary>
        public override string FanControlPosToValue(int pos)
        {
            string s = "";
            // pos 0 gives 100, pos 1 gives 75, pos 2 gives 50, pos 3 gives 25, the same order as
            // setFanControl and csFanCtl.
            int speed = 100 - pos * 25;
            s = string.Format("{0}", speed);
            s += " %";
            return s;
        }
        /// <summary>
        /// Waits for any fan write to finish, then reads the curve. Registers 39 and 42 hold the
        /// minimum and maximum duty on a 0-255 scale, converted to a rounded percent, and registers
        /// 34 and 36 hold the low and high temperatures. An unknown id leaves all four outputs as
        /// they were passed in.
        /// </summary>
        public override void getFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, Boolean HW2 = false)
        {
			while(bsetFanControl)
			{
				System.Threading.Thread.CurrentThread.Join(50);
			}
            Byte result = 0;

            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPU_FAN_MODE:
                    result = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 39);
                    // Example: a register value of 127 gives 127/255*1000 = 498.0, plus 5 = 503.0,
                    // divided by 10 = 50.3, cast to 50; a value of 255 gives 100.
                    MinSpeed = (Int32)((result / 255.0f * 1000.0f + 5.0f) / 10.0f);
                    result = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 42);
                    MaxSpeed = (Int32)((result / 255.0f * 1000.0f + 5.0f) / 10.0f);
                    LowTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 34);
                    HighTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 36);
                    break;

                case (int)SYSTEMINFOR.SYSTEM_FAN1_MODE:
                    result = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 39);
                    MinSpeed = (Int32)((result / 255.0f * 1000.0f + 5.0f) / 10.0f);
                    result = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 42);
                    MaxSpeed = (Int32)((result / 255.0f * 1000.0f + 5.0f) / 10.0f);
                    LowTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 34);
                    HighTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 36);
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN2_MODE:
                    result = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 39);
                    MinSpeed = (Int32)((result / 255.0f * 1000.0f + 5.0f) / 10.0f);
                    result = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 42);
                    MaxSpeed = (Int32)((result / 255.0f * 1000.0f + 5.0f) / 10.0f);
                    LowTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 34);
                    HighTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 36);
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN3_MODE:
                    result = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 39);
                    MinSpeed = (Int32)((result / 255.0f * 1000.0f + 5.0f) / 10.0f);
                    result = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 42);
                    MaxSpeed = (Int32)((result / 255.0f * 1000.0f + 5.0f) / 10.0f);
                    LowTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 34);
                    HighTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 36);
                    break;
                   
                case (int)SYSTEMINFOR.SYSTEM_FAN4_MODE:
                    result = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 39);
                    MinSpeed = (Int32)((result / 255.0f * 1000.0f + 5.0f) / 10.0f);
                    result = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 42);
                    MaxSpeed = (Int32)((result / 255.0f * 1000.0f + 5.0f) / 10.0f);
                    LowTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 34);
                    HighTemp = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 36);
                    break;
            }
        }

        /// <summary>
        /// Uses the same SuperIO fan numbers as the curve methods: 2 for the CPU fan, 1 for system
        /// fans 1 and 4, 9 for fan 2 and 3 for fan 3.
        /// </summary>
        public override void getAutoFan(int FanControl, ref int MinSpeed, ref int MaxSpeed)
        {
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPU_FAN_MODE:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(2, ref MinSpeed, ref MaxSpeed);
                        break;

                case (int)SYSTEMINFOR.SYSTEM_FAN1_MODE:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref MaxSpeed);
                        break;

                case (int)SYSTEMINFOR.SYSTEM_FAN2_MODE:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(9, ref MinSpeed, ref MaxSpeed);
                        break;
                case (int)SYSTEMINFOR.SYSTEM_FAN3_MODE:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(3, ref MinSpeed, ref MaxSpeed);
                break;
                case (int)SYSTEMINFOR.SYSTEM_FAN4_MODE:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref MaxSpeed);
                break;
            }

        }
        /// <summary>
        /// Applies the same conversion as getFanTempControl to DefaultValue. Each fan has a block
        /// starting at 0 (system fans 1 and 4), 9 (CPU), 18 (system fan 3) or 36 (system fan 2).
        /// The minimum is at base+1, the maximum at base+4, the low temperature at base+6 and the
        /// high temperature at base+8.
        /// </summary>
        public override void getDefaultFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, Boolean HW2 = false)
	    {
           
                Byte result = 0;

                switch (FanControl)
                {
                    case (int)SYSTEMINFOR.CPU_FAN_MODE:
                         result = (Byte)DefaultValue[10];
                        MinSpeed = (Int32)((result / 255.0f * 1000.0f + 5.0f) / 10.0f);
                        result = (Byte)DefaultValue[13];
                        MaxSpeed = (Int32)((result / 255.0f * 1000.0f + 5.0f) / 10.0f);
                        LowTemp = (Byte)DefaultValue[15];
                       HighTemp = (Byte)DefaultValue[17];
                         break;

                    case (int)SYSTEMINFOR.SYSTEM_FAN1_MODE:
                        result = (Byte)DefaultValue[1];
                        MinSpeed = (Int32)((result / 255.0f * 1000.0f + 5.0f) / 10.0f);
                        result = (Byte)DefaultValue[4];
                        MaxSpeed = (Int32)((result / 255.0f * 1000.0f + 5.0f) / 10.0f);
                        LowTemp = (Byte)DefaultValue[6];
                        HighTemp = (Byte)DefaultValue[8];
                        break;

                    case (int)SYSTEMINFOR.SYSTEM_FAN2_MODE:
                        result =  (Byte)DefaultValue[37];
                        MinSpeed = (Int32)((result / 255.0f * 1000.0f + 5.0f) / 10.0f);
                        result = (Byte)DefaultValue[40];
                        MaxSpeed = (Int32)((result / 255.0f * 1000.0f + 5.0f) / 10.0f);
                        LowTemp = (Byte)DefaultValue[42];
                        HighTemp = (Byte)DefaultValue[44];
                        break;
                    
                    case (int)SYSTEMINFOR.SYSTEM_FAN3_MODE:
                        result =  (Byte)DefaultValue[19];
                        MinSpeed = (Int32)((result / 255.0f * 1000.0f + 5.0f) / 10.0f);
                        result = (Byte)DefaultValue[22];
                        MaxSpeed = (Int32)((result / 255.0f * 1000.0f + 5.0f) / 10.0f);
                        LowTemp = (Byte)DefaultValue[24];
                        HighTemp = (Byte)DefaultValue[26];
                        break;
                    
                    case (int)SYSTEMINFOR.SYSTEM_FAN4_MODE:
                        result =  (Byte)DefaultValue[1];
                        MinSpeed = (Int32)((result / 255.0f * 1000.0f + 5.0f) / 10.0f);
                        result = (Byte)DefaultValue[4];
                        MaxSpeed = (Int32)((result / 255.0f * 1000.0f + 5.0f) / 10.0f);
                        LowTemp = (Byte)DefaultValue[6];
                        HighTemp = (Byte)DefaultValue[8];
                        break;
                }
          
        }
        //Setup ByBIOS
        public override void setFanTempControl(int FanControl, int MinSpeed, int MaxSpeed, int LowTemp, int HighTemp, Boolean HW2 = false)
        {
			// This writes a full curve instead of setFanControl's fixed duty. The mode byte goes
			// to register 2, and the curve is written with LowTemp for both of the first two
			// temperature points. Register 53 gets 101 and, after a 150 ms pause, register 54 is
			// set to 0. bsetFanControl stays raised until the chosen case finishes.
			bsetFanControl = true;
            switch (FanControl)
            {
                case (int)SYSTEMINFOR.CPU_FAN_MODE:
					Class_PELRAVELSuperIOService.hw_setnFanMode(2, 2, 0x42);
					Class_PELRAVELSuperIOService.hw_setFanTempControl(2, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x79);
					Class_PELRAVELSuperIOService.hw_setnFanMode(2, 53, 101);
					System.Threading.Thread.CurrentThread.Join(150);
					Class_PELRAVELSuperIOService.hw_setnFanMode(2, 54, 0);
                        break;

                case (int)SYSTEMINFOR.SYSTEM_FAN1_MODE:
                    		Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x40);
					Class_PELRAVELSuperIOService.hw_setFanTempControl(1, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
					Class_PELRAVELSuperIOService.hw_setnFanMode(1, 53, 101);
					System.Threading.Thread.CurrentThread.Join(150);
					Class_PELRAVELSuperIOService.hw_setnFanMode(1, 54, 0);
                        break;
                case (int)SYSTEMINFOR.SYSTEM_FAN2_MODE:
                    		Class_PELRAVELSuperIOService.hw_setnFanMode(9, 2, 0x40);
					Class_PELRAVELSuperIOService.hw_setFanTempControl(9, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
					Class_PELRAVELSuperIOService.hw_setnFanMode(9, 53, 101);
					System.Threading.Thread.CurrentThread.Join(150);
					Class_PELRAVELSuperIOService.hw_setnFanMode(9, 54, 0);
                        break;

                case (int)SYSTEMINFOR.SYSTEM_FAN3_MODE:
                    		Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, 0x40);
					Class_PELRAVELSuperIOService.hw_setFanTempControl(3, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
					Class_PELRAVELSuperIOService.hw_setnFanMode(3, 53, 101);
					System.Threading.Thread.CurrentThread.Join(150);
					Class_PELRAVELSuperIOService.hw_setnFanMode(3, 54, 0);
                        break;
					case (int)SYSTEMINFOR.SYSTEM_FAN4_MODE:
                    		Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x40);
					Class_PELRAVELSuperIOService.hw_setFanTempControl(1, MinSpeed, MaxSpeed, LowTemp, LowTemp, HighTemp, 0x77);
					Class_PELRAVELSuperIOService.hw_setnFanMode(1, 53, 101);
					System.Threading.Thread.CurrentThread.Join(150);
					Class_PELRAVELSuperIOService.hw_setnFanMode(1, 54, 0);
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
        /// <summary>
        /// Returns false when the upper nibble of register 2 is 0 or when register 36, the high
        /// temperature that getFanTempControl reports, is below 40. For example, register 2 = 0x40
        /// with register 36 = 60 gives true, while 0x05 gives false. Ids without a case return
        /// true.
        /// </summary>
        public override bool GetFanMode(int Fan)
        {

            Int32 result1 = 0x00; ;
            Int32 result2 = 0x00;

            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPU_FAN_MODE:
                    result1 = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 2);
                    result2 = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 36);
                    if (((result1 & 0xf0) == 0) || (result2 < 40))
                        return false;
                    break;

                case (int)SYSTEMINFOR.SYSTEM_FAN1_MODE:
                    result1 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 2);
                    result2 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 36);
                    if (((result1 & 0xf0) == 0) || (result2 < 40))
                        return false;
                    break;

                case (int)SYSTEMINFOR.SYSTEM_FAN2_MODE:
                    result1 = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 2);
                    result2 = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 36);
                    if (((result1 & 0xf0) == 0) || (result2 < 40))
                        return false;
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN3_MODE:
                    result1 = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 2);
                    result2 = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 36);
                    if (((result1 & 0xf0) == 0) || (result2 < 40))
                        return false;
                    
                    break;
                   
                case (int)SYSTEMINFOR.SYSTEM_FAN4_MODE:
                    result1 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 2);
                    result2 = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 36);
                    if (((result1 & 0xf0) == 0) || (result2 < 40))
                        return false;
                    break;
            }

            return true;
        }

        /// <summary>
        /// Applies the same rule as GetFanMode to DefaultValue, reading base+0 and base+8 of the
        /// fan blocks that getDefaultFanTempControl uses.
        /// </summary>
        public override bool GetDefaultFanMode(int Fan)
        {

            Int32 result1 = 0x00; ;
            Int32 result2 = 0x00;
            switch (Fan)
            {
                case (int)SYSTEMINFOR.CPU_FAN_MODE:
                    result1 = DefaultValue[9];
                    result2 = DefaultValue[17];
                    if (((result1 & 0xf0) == 0) || (result2 < 40))
                        return false;
                    break;

                case (int)SYSTEMINFOR.SYSTEM_FAN1_MODE:
                    result1 = DefaultValue[0];
                    result2 = DefaultValue[8];
                    if (((result1 & 0xf0) == 0) || (result2 < 40))
                        return false;
                    break;

                case (int)SYSTEMINFOR.SYSTEM_FAN2_MODE:
                    result1 = DefaultValue[36];
                    result2 = DefaultValue[44];
                    if (((result1 & 0xf0) == 0) || (result2 < 40))
                        return false;

                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN3_MODE:
                    result1 = DefaultValue[18];
                    result2 = DefaultValue[26];
                    if (((result1 & 0xf0) == 0) || (result2 < 40))
                        return false;
                break;
                case (int)SYSTEMINFOR.SYSTEM_FAN4_MODE:
                    result1 = DefaultValue[0];
                    result2 = DefaultValue[8];
                    if (((result1 & 0xf0) == 0) || (result2 < 40))
                        return false;
                break;
            }

            return true;
        }
        #endregion

        #region public override Power
        /// <summary>
        /// Returns 0 for every channel, so the formatters below always start from 0.
        /// </summary>
        public override double getPowerCardValue(int pw)
        {
            bool b1 = false;

            return 0;
        }

        /// <summary>
        /// Scales the channel value by 8 and prints four decimals, so 0 gives "0.0000".
        /// </summary>
        public override string getPowerCardVoltValue(int pw)
        {
            string v = "";
            Double TmpStr = getPowerCardValue(pw);

            v = (TmpStr * 8).ToString("#0.0000");

            return v;
        }

        /// <summary>
        /// Each channel gets its own linear conversion, then the three results are summed and
        /// printed with two integer digits. With every input at 0 the sum is 1 + 0 + ((0 -
        /// 80.832)/88.9467 + 1) = about 1.091, printed as "01.09 A".
        /// </summary>
        public override String getPowerCardAmpValue()
        {
            Double cpuVolt = 0;
            Double memVolt = 0;
            Double sys5Volt = 0;
            Double TamalAmp = 0;

            cpuVolt = getPowerCardValue((int)POWERCARD.V1);
            memVolt = getPowerCardValue((int)POWERCARD.V2);
            sys5Volt = getPowerCardValue((int)POWERCARD.V3);
            cpuVolt = (cpuVolt * 8.0) / 54.214 + 1;
            memVolt = (memVolt * 8.0) / 52.56959;
            sys5Volt = (sys5Volt * 8.0 - 80.832) / 88.9467 + 1;
            TamalAmp = cpuVolt + memVolt + sys5Volt;

            string Str = string.Format("{0:00.00} A", TamalAmp);

            return Str;
        }

        /// <summary>
        /// Uses the same conversions as getPowerCardAmpValue, multiplying each by 3.3, 5 or 12
        /// before summing. With every input at 0 this gives 1*3.3 + 0 + 0.0912*12 = about 4.39,
        /// printed as "04.39 W".
        /// </summary>
        public override string getPowerCardWattValue()
        {
            Double cpuVolt = 0;
            Double memVolt = 0;
            Double sys5Volt = 0;
            Double TamalPower = 0;

            cpuVolt = getPowerCardValue((int)POWERCARD.V1);
            memVolt = getPowerCardValue((int)POWERCARD.V2);
            sys5Volt = getPowerCardValue((int)POWERCARD.V3);
            cpuVolt = ((cpuVolt * 8.0) / 54.214 + 1.0) * 3.3;
            memVolt = (memVolt * 8.0) / 52.56959 * 5.0f;
            sys5Volt = ((sys5Volt * 8.0 - 80.832) / 88.9467 + 1.0) * 12.0f;
            TamalPower = cpuVolt + memVolt + sys5Volt;

            string Str = string.Format("{0:00.00} W", TamalPower);

            return Str;
        }

        /// <summary>
        /// Applies only the chosen channel's conversion, and only when the raw value is above 0.
        /// Anything at or below 0 becomes 0, printed as "00.00 W". An unknown channel with a
        /// positive value is printed unscaled.
        /// </summary>
        public override string getPowerCardWattValue(int pw)
        {
            Double TmpWatt = getPowerCardValue(pw);

            if (TmpWatt > 0)
            {
                switch (pw)
                {
                    case (int)POWERCARD.V1:
                        TmpWatt = ((TmpWatt * 8.0) / 54.214 + 1.0) * 3.3;
                        break;
                    case (int)POWERCARD.V2:
                        TmpWatt = (TmpWatt * 8.0) / 52.56959 * 5.0f;
                        break;
                    case (int)POWERCARD.V3:
                        TmpWatt = ((TmpWatt * 8.0 - 80.832) / 88.9467 + 1.0) * 12.0f;
                        break;
                }
            }
            else
            {
                TmpWatt = 0;
            }

            

            string Str = string.Format("{0:00.00} W", TmpWatt);

            return Str;
        }
        #endregion


        #region public override GPIO
        public override int getGPMode()
        {
            return GPMode;
        }

        public override void setGPMode(int _mode)
        {
            GPMode = _mode;
        }

        /// <summary>
        /// Applies a preset for the stored GPMode. Each phase id that has a label is set, and if
        /// the constructor found a VTT option its saved position is written back through setVol.
        /// For the first mode, the CPU phase count comes from SystemInfor's CPU_PHASE_LED_HTML text
        /// at the CPU_PHASE_LED_X_AXIS index, "8", so setPhase receives 8 and phases 2 to 6 get 1.
        /// The other two modes set everything to 0, and the single-card mode writes the VTT
        /// position one lower, which needs vtt of at least 1.
        /// </summary>
        public override void runGPMode()
        {
            switch (GPMode)
            {

                case (int)GPMODES.NV_SLI:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE_CONFIG) != "")
                            setPhase((int)SYSTEMINFOR.CPU_PHASE_CONFIG, (int)Convert.ToDouble(SystemInfor((int)SYSTEMINFOR.CPU_PHASE_LED_HTML, (int)SYSTEMINFOR.CPU_PHASE_LED_X_AXIS)));
                        if (SystemInfor((int)SYSTEMINFOR.PHASE2) != "")
                            setPhase((int)SYSTEMINFOR.PHASE2, 1);
                        if (SystemInfor((int)SYSTEMINFOR.PHASE3) != "")
                            setPhase((int)SYSTEMINFOR.PHASE3, 1);
                        if (SystemInfor((int)SYSTEMINFOR.PHASE4) != "")
                            setPhase((int)SYSTEMINFOR.PHASE4, 1);
                        if (SystemInfor((int)SYSTEMINFOR.PHASE5) != "")
                            setPhase((int)SYSTEMINFOR.PHASE5, 1);
                        if (SystemInfor((int)SYSTEMINFOR.PHASE6) != "")
                            setPhase((int)SYSTEMINFOR.PHASE6, 1);
						if(vttVol >= 0 && vtt >= 0)
							setVol(vttVol, vtt);
                    }

                    break;
                case (int)GPMODES.ATI_CROSSFIRE:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE_CONFIG) != "")
                            setPhase((int)SYSTEMINFOR.CPU_PHASE_CONFIG, 0);
                        if (SystemInfor((int)SYSTEMINFOR.PHASE2) != "")
                            setPhase((int)SYSTEMINFOR.PHASE2, 0);
                        if (SystemInfor((int)SYSTEMINFOR.PHASE3) != "")
                            setPhase((int)SYSTEMINFOR.PHASE3, 0);
                        if (SystemInfor((int)SYSTEMINFOR.PHASE4) != "")
                            setPhase((int)SYSTEMINFOR.PHASE4, 0);
                        if (SystemInfor((int)SYSTEMINFOR.PHASE5) != "")
                            setPhase((int)SYSTEMINFOR.PHASE5, 0);
                        if (SystemInfor((int)SYSTEMINFOR.PHASE6) != "")
                            setPhase((int)SYSTEMINFOR.PHASE6, 0);
						if(vttVol >= 0 && vtt >= 0)
							setVol(vttVol, vtt);
                    }
                    break;

                case (int)GPMODES.SINGLE_GRAPHIC_CARD:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE_CONFIG) != "")
                            setPhase((int)SYSTEMINFOR.CPU_PHASE_CONFIG, 0);
                        if (SystemInfor((int)SYSTEMINFOR.PHASE2) != "")
                            setPhase((int)SYSTEMINFOR.PHASE2, 0);
                        if (SystemInfor((int)SYSTEMINFOR.PHASE3) != "")
                            setPhase((int)SYSTEMINFOR.PHASE3, 0);
                        if (SystemInfor((int)SYSTEMINFOR.PHASE4) != "")
                            setPhase((int)SYSTEMINFOR.PHASE4, 0);
                        if (SystemInfor((int)SYSTEMINFOR.PHASE5) != "")
                            setPhase((int)SYSTEMINFOR.PHASE5, 0);
                        if (SystemInfor((int)SYSTEMINFOR.PHASE6) != "")
                            setPhase((int)SYSTEMINFOR.PHASE6, 0);
						if(vttVol >= 0 && vtt >= 1)
							setVol(vttVol, vtt - 1);
                    }
                    break;
            }
        }
        #endregion

        #region public override Phase
        #region Power Saving
        public override double getPowerSaving(bool bHWAction = false)
        {
            int power = (int)getIout(bHWAction);
            if (power > 100)
                power = 90;

            double PowerSaving = getEfficiency(bHWAction);

            Random rnd = new Random();
            int mdinRandom = rnd.Next(1, 10);

            if (PowerSaving < 0)
                PowerSaving = 2/mdinRandom;

            return PowerSaving;
        }

        /// <summary>
        /// Prints getPowerSaving with two integer digits and one decimal, so 7.5 appears as "07.5
        /// %".
        /// </summary>
        public override string getPowerSavingValue()
        {
            string val = "";
            val = string.Format("{0:00.0} %", getPowerSaving());

            return val;
        }
        #endregion

        #region OCMode
        public override void setOCMode(Int32 _mode)
        {
            OCMode = _mode;
        }

        public override Int32 getOCMode()
        {
            return OCMode;
        }
        #endregion

        /// <summary>
        /// m_OCGenie is set to 0 just before the comparison. A hardware call therefore returns
        /// true, and a cached call returns false.
        /// </summary>
        public override bool checkOCGenie(bool bHWAction = false)
        {
            bool b1 = false;

            if (bHWAction)
            {
                m_OCGenie = 0x00;
                b1 = m_OCGenie == 0x01 ? false : true;
            }

            return (b1);
        }

        /// <summary>
        /// Returns the inverse of each cached flag. Only the CPU phase LED reads hardware: it
        /// enables GPIO (5, 1) and reads its output, so an output of 0 reports true. That matches
        /// setPhaseLED, which writes 0 when ON is true. The other LEDs' flags become true on a
        /// hardware call, so those LEDs report false afterwards.
        /// </summary>
        public override bool getPhaseLED(int LED, Boolean bHWAction = false)
        {
            Boolean flag = false;
            switch (LED)
            {
                case (int)SYSTEMINFOR.GPU_LOGO_URL:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.GPU_LOGO_URL) != ""))
                    {
                        m_Led1 = true;
                    }
                    flag = m_Led1 ? false : true;
                    break;

                case (int)SYSTEMINFOR.CPU_PHASE_LED_HTML:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.CPU_PHASE_LED_HTML) != ""))
                    {
                            Class_PELRAVELSuperIOService.hw_enableGPIO(5, 1);
                            m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(5, 1));
                    } // end if ()
                    flag = m_Led2 ? false : true;
                    break;

                case (int)SYSTEMINFOR.DrMOS1_PHASE_LED_HTML:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.DrMOS1_PHASE_LED_HTML) != ""))
                    {
                        m_Led3 = true;
                    }
                    flag = m_Led3 ? false : true;
                    break;

                case (int)SYSTEMINFOR.DrMOS2_PHASE_LED_HTML:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.DrMOS2_PHASE_LED_HTML) != ""))
                    {
                        m_Led4 = true;
                    }
                    flag = m_Led4 ? false : true;
                    break;

                case (int)SYSTEMINFOR.DrMOS3_PHASE_LED_HTML:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.DrMOS3_PHASE_LED_HTML) != ""))
                    {
                        m_Led5 = true;
                    }
                    flag = m_Led5 ? false : true;
                    break;

                case (int)SYSTEMINFOR.DrMOS4_PHASE_LED_HTML:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.DrMOS4_PHASE_LED_HTML) != ""))
                    {
                        m_Led6 = true;
                    }
                    flag = m_Led6 ? false : true;
                    break;

                case (int)SYSTEMINFOR.DrMOS5_PHASE_LED_HTML:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.DrMOS5_PHASE_LED_HTML) != ""))
                    {
                         m_Led7 = true;
                    }
                    flag = m_Led7 ? false : true;
                    break;
            } // end switch ()

            return (flag);
        } // end getPhaseLED ()


        /// <summary>
        /// Only the CPU phase LED has a hardware write: GPIO (5, 1) gets 0 when ON is true and 1
        /// otherwise, with the -1 arguments passed through to the SuperIO call. The other ids only
        /// check their label.
        /// </summary>
        public override void setPhaseLED(Int32 LED, Boolean ON)
        {
            switch (LED)
            {
                case (int)SYSTEMINFOR.GPU_LOGO_URL:
                    if (SystemInfor((int)SYSTEMINFOR.GPU_LOGO_URL) != "")
                    {
                    }
                    break;

                case (int)SYSTEMINFOR.CPU_PHASE_LED_HTML:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE_LED_HTML) != "")
                            Class_PELRAVELSuperIOService.hw_setOutputGPIO(5, 1, ON ? 0 : 1, -1, -1, -1);
                    break;

                case (int)SYSTEMINFOR.DrMOS1_PHASE_LED_HTML:
                    if (SystemInfor((int)SYSTEMINFOR.DrMOS1_PHASE_LED_HTML) != "")
                    {
                    }
                    break;

                case (int)SYSTEMINFOR.DrMOS2_PHASE_LED_HTML:
                    if (SystemInfor((int)SYSTEMINFOR.DrMOS2_PHASE_LED_HTML) != "")
                    {
                    }
                    break;

                case (int)SYSTEMINFOR.DrMOS3_PHASE_LED_HTML:
                    if (SystemInfor((int)SYSTEMINFOR.DrMOS3_PHASE_LED_HTML) != "")
                    {
                    }
                    break;

                case (int)SYSTEMINFOR.DrMOS4_PHASE_LED_HTML:
                    if (SystemInfor((int)SYSTEMINFOR.DrMOS4_PHASE_LED_HTML) != "")
                    {
                    }
                    break;

                case (int)SYSTEMINFOR.DrMOS5_PHASE_LED_HTML:
                    if (SystemInfor((int)SYSTEMINFOR.DrMOS5_PHASE_LED_HTML) != "")
                    {
                    }
                    break;
            } // end switch ()
        } // end setPhaseLED ()


        /// <summary>
        /// Converts a raw byte with one quadratic below 128 and another from 128 up, then truncates
        /// toward zero. For example, 0 gives 60.623 -&gt; 60, 100 gives -13 + 88.32 + 60.623 =
        /// 135.94 -&gt; 135, and 128 gives -47.51 - 15.45 + 111.63 = 48.67 -&gt; 48.
        /// </summary>
        public int getgetDrMOSTemp(Byte MOSTemp)
        {
            Double mosttmp = 0;
            if (MOSTemp < 128)
            {
                mosttmp = -0.0013 * (MOSTemp * MOSTemp) + 0.8832 * (MOSTemp) + 60.623;
            }
            else
            {
                mosttmp = -0.0029 * (MOSTemp * MOSTemp) - 0.1207 * (MOSTemp) + 111.63;
            }

            return (Int32)mosttmp;
        }

        #region public override Power Source
        public override double getIin(Boolean bHWAction = false)
        {
            if (bHWAction)
            {
            }

            return Math.Max(m_Vin, 0);
        }

        public override double getIout(Boolean bHWAction = false)
        {
            if (bHWAction)
            {
            }

            return Math.Max(m_Iout, 0);
        }


        public override double getVin(Boolean bHWAction = false)
        {
            if (bHWAction)
            {
            }

            return Math.Max(m_Vin, 0);
        }

        public override double getVout(Boolean bHWAction = false)
        {
            if (bHWAction)
            {
            }

            return Math.Max(m_Vout, 0);
        }

        /// <summary>
        /// Multiplies getVin by getIin. Both are clamped at 0, so the product is never negative.
        /// </summary>
        public override double getPin(Boolean bHWAction = false)
        {
            return (getVin(bHWAction) * getIin(bHWAction));
        }

        public override double getPout(Boolean bHWAction = false)
        {
            return (getIout(bHWAction) * getVout(bHWAction));
        }

        /// <summary>
        /// Example: Pin 200 and Pout 170 give 85.
        /// </summary>
        public override double getEfficiency(Boolean bHWAction = false)
        {
            Double _efficiency = 0.0;
            Double _pin = getPin(bHWAction);
            Double _pout = getPout(bHWAction);
            _efficiency = (_pout / _pin) * 100;
            // Efficiencies above 100 are reported as 90; a zero input power gives infinity, which
            // hits this cap, or NaN, which is reported as 0.
            if (_efficiency > 100) _efficiency = 90;
            if (Double.IsNaN(_efficiency)) _efficiency = 0;
            return Math.Max(_efficiency, 0);
        }

        /// <summary>
        /// Prints getPout from the cache with two integer digits and three decimals, so 5.5 appears
        /// as "05.500 W".
        /// </summary>
        public override string getPoutValue()
        {
            string val = "";
            val = string.Format("{0:00.000} W", getPout(false));

            return val;
        }

        public override string getEfficiencyValue()
        {
            string val = "";
            val = string.Format("{0:00.0} %", getEfficiency(false));

            return val;
        }
        #endregion

        /// <summary>
        /// Asks uP1618 at the CPU_PHASE address with the apsconfig bytes; getPhase1 turns the
        /// answer into the high nibble of its result.
        /// </summary>
        public override bool checkCPUAutoPhase()
        {
            return uP1618.checkCPUAutoPhase((int)DEVICE_SLAVE_ADDRESS.CPU_PHASE, apsconfig);
        }

        /// <summary>
        /// Returns the cached or refreshed state for a phase id and writes a label into sPhase. For
        /// CPU_PHASE_CONFIG the label is the low nibble followed by " phase". For PHASE2 to PHASE6
        /// it is csPhase2To6 indexed by the high nibble, which is 0 for the 0 or 1 that getPhase2
        /// to getPhase6 return, so csPhase2To6 must already be built. Ids without a case return 0
        /// and leave sPhase alone.
        /// </summary>
        public override int getPhase(int Phase, ref String sPhase, bool bHWAction = false)
        {
            int value = 0;
            int Id = Phase;

            switch (Id)
            {
                case (int)SYSTEMINFOR.CPU_PHASE_CONFIG:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE_CONFIG) != "")
                        {
                            m_Phase1 = getPhase1();
                        }
                    }
                    value = m_Phase1;
                    sPhase = Convert.ToString(value & 0x0f) + " phase";
                    break;

                case (int)SYSTEMINFOR.PHASE2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE2) != "")
                        {
                            m_Phase2 = getPhase2();
                        }
                    }
                    value = m_Phase2;
                    sPhase = csPhase2To6[value >> 4];
                    break;

                case (int)SYSTEMINFOR.PHASE3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE3) != "")
                        {
                            m_Phase3 = getPhase3();
                        }
                    }
                    value = m_Phase3;
                    sPhase = csPhase2To6[value >> 4];
                    break;

                case (int)SYSTEMINFOR.PHASE4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE4) != "")
                        {
                            m_Phase4 = getPhase4();
                        }
                    }
                    value = m_Phase4;
                    sPhase = csPhase2To6[value >> 4];
                    break;

                case (int)SYSTEMINFOR.PHASE5:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE5) != "")
                        {
                            m_Phase5 = getPhase5();
                        }
                    }
                    value = m_Phase5;
                    sPhase = csPhase2To6[value >> 4];
                    break;

                case (int)SYSTEMINFOR.PHASE6:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PHASE6) != "")
                        {
                            m_Phase6 = getPhase6();
                        }
                    }
                    value = m_Phase6;
                    sPhase = csPhase2To6[value >> 4];
                    break;
				case (int)SYSTEMINFOR.SVID:
			        // Refreshes only on a hardware call, and only when the CPU phase label is one
			        // of the two exact strings tested. Otherwise the cached m_svid is returned and
			        // sPhase keeps what the caller passed.
			        if (bHWAction && ((SystemInfor((int)SYSTEMINFOR.CPU_PHASE_CONFIG) == "CPU Phase Mode") || (SystemInfor((int)SYSTEMINFOR.CPU_PHASE_CONFIG) == "CPU Phase")))
					{
						switch(value)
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
					value = m_svid;
					break;
            }

            return value;
        }

        /// <summary>
        /// Builds a two-nibble code. Bit 4 is 0 when checkCPUAutoPhase reports true and 1
        /// otherwise, and the low nibble is 2 plus three GPIO reads at (7, 5), (7, 6) and (7, 7).
        /// If each read returns 0 or 1, auto on with all three at 1 gives 0x05 ("5 phase"), and
        /// auto off with all three at 0 gives 0x12 ("2 phase").
        /// </summary>
        private int getPhase1()
        {

            int result = ((checkCPUAutoPhase() ? 0 : 1) << 4);
            int count = 2;

            int B = Class_PELRAVELSuperIOService.hw_getGPIO(7, 5);
            int C = Class_PELRAVELSuperIOService.hw_getGPIO(7, 6);
            int D = Class_PELRAVELSuperIOService.hw_getGPIO(7, 7);

            count += B + C + D;

            return result + count;
        }

        /// <summary>
        /// Reads I/O port 0x50C and tests bit 0: a set bit gives 0 and a clear bit gives 1.
        /// </summary>
        private int getPhase2()
        {
			byte outdata =(byte)Class_PELRAVELCommService.readIOPort(0x50C);
			outdata &= (byte)0x01;
            return outdata == 0x01 ? 0 : 1;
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
        /// Forwards only to phases whose label exists. For CPU_PHASE_CONFIG the count goes to
        /// uP1618 together with apsconfig.
        /// </summary>
        public override void setPhase(int Phase, int PhaseNum)
        {
            switch (Phase)
            {
                case (int)SYSTEMINFOR.CPU_PHASE_CONFIG:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE_CONFIG) != "")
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

        #region -- CMOS Method --
        /// <summary>
        /// Reads registers of CMOS bank 0x72 and extracts bit fields. A BitArray built from one
        /// byte numbers its bits from the least significant, so index 5 is mask 0x20.
        /// </summary>
        public override byte getCMOSFunc(Int32 FuncType, ref String sFunc, bool bHWAction = false)
        {
            byte value = 0;
            switch (FuncType)
            {
                case (int)CMOSFUNC.PCIE_Gen1:
                    {
                        // Reads bit 5 of register 0xEC: a register value of 0x24 has that bit set
                        // and returns 1.
                        int ptrRegVarWaitTime = 5;

                        byte data = Convert.ToByte((Class_PELRAVELCommService.readCMOS(0x72, 0xEC)));
                        BitArray MyBit = new BitArray(new byte[] { data });
                        int ModeValue = (MyBit[ptrRegVarWaitTime] ? 1 : 0);
                        value = MyBit[ptrRegVarWaitTime] ? (byte)1 : (byte)0;
                        break;
                    }
                case (int)CMOSFUNC.OPTIMUS:
                    {
                        // Reads bit 4 of the same register, through a 0/1 byte copy of its bits: a
                        // register value of 0x10 returns 1.
                        int ptrRegVarWaitTime = 4;

                        byte data = Convert.ToByte((Class_PELRAVELCommService.readCMOS(0x72, 0xEC)));
                         BitArray MyBit = new BitArray(new byte[] { data });
                        bool[] bits = new bool[MyBit.Count];

                        MyBit.CopyTo(bits, 0);

                        byte[] bytes = bits.Select(bit => (byte)(bit ? 1 : 0)).ToArray();

                        value = (byte)bytes[ptrRegVarWaitTime];

                        break;
                    }
                case (int)CMOSFUNC.AMDBURSTMODE:
                    {
                        // Keeps the low six bits of register 0xED; bits 6 and 7 are the flags that
                        // setCMOSFunc adds, so they are masked off. When the CPU service's step
                        // string equals one fixed model string, values at or below 0x1B are raised
                        // to 0x1B.
                        value = Convert.ToByte((Class_PELRAVELCommService.readCMOS(0x72, 0xED)));
                        value = (byte)(value & 0x3F);
                        string CPUName = "", StepString = "", CPUName2 = "";
                        Class_MSICPUService.getCPUInfo_Name(ref CPUName, ref StepString, ref CPUName2);
                        if (StepString.ToUpper() == "2600K")
                        {
                            if (value <= 0x1B)
                                value = 0x1B;
                        }
                        break;
                    }
                case (int)CMOSFUNC.PLL_OVERRIDE:
                    {
                        // Bits 6 and 7 of register 216 select the label: 0 is Auto, 1 is Disabled
                        // and 2 is Enabled. A 3 is past the three labels, so sFunc keeps entry 0
                        // while the returned value is still 3.
                        int PLLOverrideConfig = 6; // BIT 6 ~ BIT 7
                        int PLLOverrideMode = 7;

                        sFunc = vt.PLLOverride[0];

                        byte CurrentByteValue = Convert.ToByte((Class_PELRAVELCommService.readCMOS(0x72, 216)));
                        value = (byte)(CurrentByteValue >> PLLOverrideConfig);

                        if (value < vt.PLLOverride.Count())
                            sFunc = vt.PLLOverride[value];
                        break;
                    }
                case (int)CMOSFUNC.GPU_MODE:
                    // sFunc reports bit 1 as "1" or "0", and the return value is bit 7.
                    // setCMOSFunc's GPU_MODE case writes bit 1 from its argument.
                    int ptrRegVarWait = 7, ptrRegVarWait1 = 1;

                    byte dataReg =  Convert.ToByte(((Class_PELRAVELCommService.readCMOS(0x72, 0xeC))));

                    BitArray currentbit = new BitArray(new byte[] { dataReg });
                    bool b2 = currentbit[ptrRegVarWait1];
                    sFunc = b2 ? "1" : "0";

                    value = currentbit[ptrRegVarWait] ? (byte)1 : (byte)0;
                    break;
            }

            return (byte)value;
        }

        /// <summary>
        /// Each case does a read-modify-write on CMOS bank 0x72: it reads the register, changes
        /// only its own bits and writes the whole byte back. The cases for registers 0xEC and 0xED
        /// then write 0x86 to I/O port 0xB2; the PCIE_Gen1 and PLL cases do not.
        /// </summary>
        public override void setCMOSFunc(Int32 FuncType, Byte ValueToSet)
        {
            switch (FuncType)
            {
                case (int)CMOSFUNC.PCIE_Gen1:
                    {

                        // Writes ValueToSet into bit 3 of register 0xE7 and forces bit 2 on. The
                        // bit would be 1 only for the topology string tested here, which
                        // SystemInfor's topology case never returns. ValueToSet should be 0 or 1,
                        // because a larger value is shifted whole: 2 at bit 3 would land in bit 4.
                        // Example: 0x00 with ValueToSet 1 becomes 0x0C.
                        int ModeValueCfg = 3;
                        int ptrRegVarMultiCoreConfig = 2;

                        if ((SystemInfor((int)SYSTEMINFOR.SYSTEM_TOPOLOGY).ToUpper() == "P67"))
                            ModeValueCfg = 1;

                        byte data = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE7);
                        BitArray MyBit = new BitArray(new byte[] { data });
                        bool[] bits = new bool[MyBit.Count];

                        MyBit.CopyTo(bits, 0);

                        byte[] bytes = bits.Select(bit => (byte)(bit ? 1 : 0)).ToArray();

                        bytes[ModeValueCfg] = (byte)ValueToSet;
                        bytes[ptrRegVarMultiCoreConfig] = 1;

                        // The bits are in LSB-first order; reversing them puts bit 0 last, and the
                        // loop below packs them back into one byte value.
                        if (BitConverter.IsLittleEndian)
                            Array.Reverse(bytes);

                        int value2 = 0;
                        for (int i = 0; i < bytes.Length; i++)
                            value2 |= bytes[i] << (BitConverter.IsLittleEndian ? bytes.Length - 1 - i : i);
                        Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, value2);

                        break;
                    }
                case (int)CMOSFUNC.OPTIMUS:
                    {
                        // Sets bit 4 of 0xEC to ValueToSet and forces bit 5 on: 0x00 with
                        // ValueToSet 1 becomes 0x30.
                        int ModeValueCfg = 4, ptrRegVarMultiCoreConfig = 5;

                        byte data = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                        BitArray MyBit = new BitArray(new byte[] { data });
                        bool[] bits = new bool[MyBit.Count];

                        MyBit.CopyTo(bits, 0);

                        byte[] bytes = bits.Select(bit => (byte)(bit ? 1 : 0)).ToArray();

                        bytes[ModeValueCfg] = (byte)ValueToSet;
                        bytes[ptrRegVarMultiCoreConfig] = 1;

                        if (BitConverter.IsLittleEndian)
                            Array.Reverse(bytes);

                        int value2 = 0;
                        for (int i = 0; i < bytes.Length; i++)
                            value2 |= bytes[i] << (BitConverter.IsLittleEndian ? bytes.Length - 1 - i : i);
                        Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, value2);
                        Class_PELRAVELCommService.writeIOPort(0xb2, 0x86);
                        break;
                    }
                case (int)CMOSFUNC.AMDBURSTMODE:
                    {
                        // Sets bits 7 and 6 on top of the given value before writing 0xED, and
                        // getCMOSFunc masks them off again. Example: 0x20 is written as 0xE0 and
                        // read back as 0x20.
                        int ptrRegVarWaitTime1 = 7, ptrRegValue = 6;
                        int ValueAfterConvert = (int)Convert.ToDouble(ValueToSet);
                        ValueAfterConvert = ValueAfterConvert | (1 << ptrRegVarWaitTime1);
                        ValueAfterConvert |= (1 << ptrRegValue);
                        Class_PELRAVELCommService.writeCMOS(0x72, 0xED, ValueAfterConvert);
                        Class_PELRAVELCommService.writeIOPort(0xb2, 0x86);
                        break;
                    }
                case (int)CMOSFUNC.PLL_OVERRIDE:
                    {
                        // Keeps bits 0 to 5 of register 216, puts ValueToSet into bits 6 and 7 and
                        // forces bit 0 on. Example: a current value of 0x2A with ValueToSet 2
                        // gives 0x80 | 0x2A = 0xAA, then 0xAB. A value above 3 shifts past bit 7
                        // into higher bits of the int passed to writeCMOS.
                        int PLLOverrideConfig = 6, PLLOverrideMode = 7;
                        int ValueAfterConvert = (int)Convert.ToDouble(ValueToSet);
                        byte CurrentByateValue;

                        CurrentByateValue = (byte)Convert.ToInt32((Class_PELRAVELCommService.readCMOS(0x72, 216)));
                        CurrentByateValue = (byte)(CurrentByateValue & 0x3F);

                        ValueAfterConvert = ValueAfterConvert << PLLOverrideConfig | CurrentByateValue;

                        ValueAfterConvert |= 1;                                                                                                                                 // Ring Ratio & Core Ratio Offset enable.                        
                        Class_PELRAVELCommService.writeCMOS(0x72, 216, ValueAfterConvert);
                    }

                    break;
                case (int)CMOSFUNC.OPTIMUS_ENABLE:
                    {
                        // Only bit 4 changes. BitArray.CopyTo into an int array packs the eight
                        // bits into the low byte of value2[0].
                        int ptrRegVarEnable = 4;

                        byte data = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                        BitArray MyBit = new BitArray(new byte[] { data });
                        MyBit[ptrRegVarEnable] = true;

                        int[] value2 = new int[1];
                        MyBit.CopyTo(value2, 0);
                        Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, value2[0]);
                        Class_PELRAVELCommService.writeIOPort(0xb2, 0x86);
                        break;
                    }
                case (int)CMOSFUNC.GPU_MODE:
                    {
                        // Clears bits 0 and 6, sets bits 2 and 4, copies "ValueToSet > 0" into
                        // bits 1 and 5, and leaves bits 3 and 7 as read. Example: 0x81 with
                        // ValueToSet 1 becomes 0x80 | 0x02 | 0x04 | 0x10 | 0x20 = 0xB6.
                        int ptrRegVarBit0 = 0, ptrRegVarMode = 1, ptrRegVarBit2 = 2;
                        int ptrRegVarEnable = 4, ptrRegVarMode2 = 5, ptrRegVarBit6 = 6;

                        byte data = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                        BitArray MyBit = new BitArray(new byte[] { data });
                        MyBit[ptrRegVarBit0] = false;
                        MyBit[ptrRegVarMode] = ValueToSet > 0;
                        MyBit[ptrRegVarBit2] = true;
                        MyBit[ptrRegVarEnable] = true;
                        MyBit[ptrRegVarMode2] = ValueToSet > 0;
                        MyBit[ptrRegVarBit6] = false;

                        int[] value2 = new int[1];
                        MyBit.CopyTo(value2, 0);
                        Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, value2[0]);
                        Class_PELRAVELCommService.writeIOPort(0xb2, 0x86);
                        break;
                    }
            }

        }
        #endregion

        #region -- Voltage Method --
        /// <summary>
        /// pos is a table position from getVolCount, not a value; it is turned into a value or
        /// device byte through the same vt lists that getVol reads. Mailbox-backed ids (VOLTAGE_1
        /// to 3 and VOLTAGE_6_VTT) go through the helpers below. SMB-backed ids write a device byte
        /// to their DEVICE_SLAVE_ADDRESS pair, and offsets go to the slot getVol reads. An
        /// out-of-range pos throws from the list indexer.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RING_RATIO:
                    if (SystemInfor((int)SYSTEMINFOR.RING_RATIO) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_1:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_1) != "")
                        setSVIDVol((int)vt.Vol1[pos]);
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_2:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_2) != "")
                        setVol1((int)vt.Vol2[pos]);
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_3:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_3) != "")
                        setRingVol((int)vt.Vol3[pos]);
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_4:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_4) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLTAGE_5:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_5) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_6:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_6) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_7:
                    // For VOLTAGE_7 to VOLTAGE_10 the GPIO drive call runs before the label check,
                    // so it happens even when the write is skipped.
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_7) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_8:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_8) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRefToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_9:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_9) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRefToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_10:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_10) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_6_VTT:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_6_VTT) != "")
                        setGTVol((int)vt.DDRRef5[pos]);
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_7_DDR2:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_7_DDR2) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRefToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.VOLT_OFFSET1:
                    if (SystemInfor((int)SYSTEMINFOR.VOLT_OFFSET1) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;

                case (int)SYSTEMINFOR.VOLT_OFFSET2:
                    if (SystemInfor((int)SYSTEMINFOR.VOLT_OFFSET2) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;

                case (int)SYSTEMINFOR.VOLT_OFFSET3:
                    if (SystemInfor((int)SYSTEMINFOR.VOLT_OFFSET3) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;

                case (int)SYSTEMINFOR.VOLT_OFFSET4:
                    if (SystemInfor((int)SYSTEMINFOR.VOLT_OFFSET4) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;

                case (int)SYSTEMINFOR.VOLT_OFFSET5:
                    if (SystemInfor((int)SYSTEMINFOR.VOLT_OFFSET5) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;

                case (int)SYSTEMINFOR.VOLT_OFFSET6:
                    if (SystemInfor((int)SYSTEMINFOR.VOLT_OFFSET6) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// Reverses getVCoreOffset's scaling, writing mailbox item 0x11 (one above the 0x10 read)
        /// at index 0. For 120000: 120000*1024/10000 = 12288, plus 5 = 12293, divided by 10 = 1229,
        /// which reads back as 120000. The -1 Auto entry is written as 0, and getVCoreOffset reads
        /// 0 as -1 again.
        /// </summary>
        private void setVol1(int pos)
        {
            //cpu
            Class_MSICPUService.setMailBoxData(0x11, 0, pos < 0 ? 0 : ((pos * 0x400 / 10000) + 5) / 10, false);
        }

        /// <summary>
        /// Writes mailbox item 0x13, which getSVIDOffset reads back through item 0x12. The same
        /// integer scaling applies, so 120000 becomes 1229, which reads back as 120000.
        /// </summary>
        private void setSVIDVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x13, 0, Vol < 0 ? 0 : ((Vol * 0x400 / 10000) + 5) / 10, false); 
        }

        /// <summary>
        /// Ring counterpart of setVol1: item 0x11 with index 2, read back by getRingOffset.
        /// </summary>
        private void setRingVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 2, Vol < 0 ? 0 : ((Vol * 0x400 / 10000) + 5) / 10, false);
        }

        /// <summary>
        /// GT counterpart: item 0x11 with index 1, read back by getGTOffset under VOLTAGE_6_VTT.
        /// </summary>
        private void setGTVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 1, Vol < 0 ? 0 : ((Vol * 0x400 / 10000) + 5) / 10, false);
        }

        /// <summary>
        /// 0 is sent as 0. Other offsets use the same 1/1024 scaling: 500 gives 512000/10000 = 51,
        /// plus 5 = 56, divided by 10 = 5, which getVolOffset turns back into 500.
        /// </summary>
        private void setVolOffset(int Vol, int Offset)
        {
            Class_MSICPUService.setMailBoxOffsetData(Vol, Offset == 0 ? Offset : ((Offset * 0x400 / 10000) + 5) / 10);
        }

        #endregion

        #region public override System Information
        /// <summary>
        /// Returns a label or board constant for an info id. For the LED and layout ids it returns
        /// a value chosen by index: an image path, a coordinate or a size as text. Any id or index
        /// without a case gives the empty string, which the rest of the class reads as "not present
        /// on this board". RING_RATIO and CPU_RATIO return empty while the CPU object reports its
        /// mailbox locked.
        /// </summary>
        public override String SystemInfor(Int32 info, Int32 index = 0)
        {
            string Str = "";

            switch (info)
            {
                case (int)SYSTEMINFOR.MB_CHIPID:
                    Str = "Intel";
                    break;

                case (int)SYSTEMINFOR.SYSTEM_TOPOLOGY:
                    // The substrings are checked in order, so a string containing both of the
                    // first two tags gets the first one, and a string matching neither gets the
                    // third.
                    Str = sMB.IndexOf("H81") != -1 ? "H81" : sMB.IndexOf("H87") != -1 ? "H87" : "B85";
                    break;

                case (int)SYSTEMINFOR.MB_BUILDER:
                    Str = "Intel";
                    break;

                case (int)SYSTEMINFOR.MB_VERSION:
                    Str = sMB.IndexOf("H81") != -1 ? "H81" : sMB.IndexOf("H87") != -1 ? "H87" : "B85";
                    break;

                case (int)SYSTEMINFOR.MB_IC_5:
                    Str = "Nuvoton";
                    break;

                case (int)SYSTEMINFOR.MB_IC_51:
                    Str = "NCT5533D";
                    break;

                case (int)SYSTEMINFOR.RING_RATIO:
                    Str = this.CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;

                case (int)SYSTEMINFOR.CPU_RATIO:
                    Str = this.CPU.LockMailBox() ? "" : "CPU Ratio";
                    break;

                case (int)SYSTEMINFOR.GPU_FREQ:
                    Str = "1";
                    break;

                case (int)SYSTEMINFOR.GT_RATIO:
                    Str = "1";
                    break;

                case (int)SYSTEMINFOR.MB_LAN:
                    Str = "100";
                    break;

                case (int)SYSTEMINFOR.PCIe_SLOT_COUNT:
                    Str = "1";
                    break;

                case (int)SYSTEMINFOR.USB_1_SLOT_COUNT:
                    Str = "1";
                    break;

                case (int)SYSTEMINFOR.VOLTAGE_6:
                    Str = "DRAM Voltage";    //DRAM
                    break;

                case (int)SYSTEMINFOR.DDR_VREF:
                    Str = "DDR VREF";
                    break;

                case (int)SYSTEMINFOR.USB_2_SLOT_COUNT:
                    Str = "1";
                    break;

                case (int)SYSTEMINFOR.CPU_FAN_MODE:
                    Str = "CPU Fan";

                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN1_MODE:
                    Str = "System Fan 1";

                    break;

                case (int)SYSTEMINFOR.GPU_LOGO_URL:
                    switch(index)
                    {
                        case (int)GPMODES.SINGLE_GRAPHIC_CARD:
                            Str = "image2\\LED\\AllD\\All_Default.bmp";
                            break;
                        case (int)GPMODES.PH_DOWN:
                            Str = "image2\\LED\\All\\All_Down.bmp";
                            break;
                        case (int)GPMODES.PH_OVER:
                            Str = "image2\\LED\\All\\All_Over.bmp";
                            break;
                        case (int)GPMODES.PH_DISABLE:
                            Str = "image2\\LED\\All\\All_Disable.bmp";
                            break;
                        case(int)GPMODES.NV_SLI2:
                            break;
                        default:
                            {
                                Int32 count;
                                count = 0;
                                if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE_CONFIG, index) != "") count++;
                                if (SystemInfor((int)SYSTEMINFOR.PHASE2, index) != "") count++;
                                if (SystemInfor((int)SYSTEMINFOR.PHASE3, index) != "") count++;
                                if (SystemInfor((int)SYSTEMINFOR.PHASE4, index) != "") count++;
                                if (SystemInfor((int)SYSTEMINFOR.PHASE5, index) != "") count++;
                                if (SystemInfor((int)SYSTEMINFOR.PHASE6, index) != "") count++;
                            }
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_PHASE_LED_HTML:
                    // index holds either GPMODES values or SYSTEMINFOR coordinate ids within the
                    // same switch, so those two sets of numbers must not collide; C# rejects
                    // duplicate case labels.
                    switch (index)
                    {
                        case (int)GPMODES.SINGLE_GRAPHIC_CARD:
                            if (SystemInfor((int)SYSTEMINFOR.CPU_PHASE_CONFIG, index) != "")
                                Str = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp";
                            break;
                        case (int)GPMODES.PH_DOWN:
                            Str = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Down.bmp";
                            break;
                        case (int)GPMODES.PH_OVER:
                            Str = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Over.bmp";
                            break;
                        case (int)GPMODES.PH_DISABLE:
                            Str = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Disable.bmp";
                            break;
                        case ((int)SYSTEMINFOR.BOARD_LED_X_AXIS):
                            Str = "630";
                            break;
                        case ((int)SYSTEMINFOR.BOARD_LED_Y_AXIS):
                            Str = "14";
                            break;
                        case ((int)SYSTEMINFOR.CPU_PHASE_LED_X_AXIS):
                            Str = "8";
                            break;
                        case ((int)SYSTEMINFOR.CPU_PHASE_LED_Y_AXIS):
                            Str = "557";
                            break;
                        case ((int)SYSTEMINFOR.CPU_PHASE_LED_HTML_X_AXIS):
                            Str = "15";
                            break;
                        default:
                            // Falls back to the CPU phase label followed by " LED"; an empty label
                            // gives an empty result.
                            Str = SystemInfor((int)SYSTEMINFOR.CPU_PHASE_CONFIG, index) == "" ? "" : SystemInfor((int)SYSTEMINFOR.CPU_PHASE_CONFIG, index) + " LED";
                            break;
                    }
                    break;
                case (int)SYSTEMINFOR.DrMOS1_PHASE_LED_HTML:
                    switch (index)
                    {
                        case (int)GPMODES.SINGLE_GRAPHIC_CARD:
                            if (SystemInfor((int)SYSTEMINFOR.PHASE2, index) != "")
                                Str = "image2\\LED\\drmos\\DrMOS LED_(default).bmp";
                            break;
                        case (int)GPMODES.PH_DOWN:
                            Str = "image2\\LED\\drmos\\DrMOS LED_(down).bmp";
                            break;
                        case (int)GPMODES.PH_OVER:
                            Str = "image2\\LED\\drmos\\DrMOS LED_(over).bmp";
                            break;
                        case (int)GPMODES.PH_DISABLE:
                            Str = "image2\\LED\\drmos\\DrMOS LED_(disable).bmp";
                            break;
                        case ((int)SYSTEMINFOR.BOARD_LED_X_AXIS):
                            Str = "458";
                            break;
                        case ((int)SYSTEMINFOR.BOARD_LED_Y_AXIS):
                            Str = "14";
                            break;
                        case ((int)SYSTEMINFOR.CPU_PHASE_LED_X_AXIS):
                            Str = "1";
                            break;
                        case ((int)SYSTEMINFOR.CPU_PHASE_LED_Y_AXIS):
                            Str = "537";
                            break;
                        case ((int)SYSTEMINFOR.CPU_PHASE_LED_HTML_X_AXIS):
                            Str = "15";
                            break;
                        case ((int)SYSTEMINFOR.LED_WIDTH):
                            Str = "1";
                            break;
                        case ((int)SYSTEMINFOR.LED_HEIGHT):
                            Str = "1";
                            break;
                        default:
                            Str = SystemInfor((int)SYSTEMINFOR.PHASE2, index) == "" ? "" : SystemInfor((int)SYSTEMINFOR.PHASE2, index) + " LED";
                            break;
                    }
                    break;
				case (int)SYSTEMINFOR.PU_BRIDGE_HTML:
					switch(index)
					{
						case ((int)SYSTEMINFOR.BOARD_LED_X_AXIS):
                            Str = "686";
                            break;
						case ((int)SYSTEMINFOR.BOARD_LED_Y_AXIS):
                            Str = "48";
                            break;
						default:
							Str = "1";
							break;
					}
					break;
                
                case (int)SYSTEMINFOR.L_CPU_HTML:
					switch(index)
					{
						case ((int)SYSTEMINFOR.BOARD_LED_X_AXIS):
                            Str = "430";
                            break;
						   case ((int)SYSTEMINFOR.BOARD_LED_Y_AXIS):
                            Str = "68";
                            break;
						default:
							Str = "image2\\LED\\N_CPU_Intel.bmp";
							break;
					}
					break;
                    
                    case (int)SYSTEMINFOR.L_DIMM_HTML:
						switch(index)
						{
							case ((int)SYSTEMINFOR.BOARD_LED_X_AXIS):
                            Str = "589";
                            break;
						    case ((int)SYSTEMINFOR.BOARD_LED_Y_AXIS):
                            Str = "36";
                            break;
							default:
								Str = "image2\\LED\\N_DDR2.bmp";
								break;
						}
						break;
			
					case (int)SYSTEMINFOR.L_SB_HTML:
						switch(index)
						{
							case ((int)SYSTEMINFOR.BOARD_LED_X_AXIS):
                            Str = "630";
                            break;
						   case ((int)SYSTEMINFOR.BOARD_LED_Y_AXIS):
                            Str = "36";
                            break;
							default:
								Str = "image2\\LED\\N_DDR2.bmp";
								break;
						}
						break;
					case (int)SYSTEMINFOR.EZ_DEBUG_X_AXIS:
						switch(index)
						{
							case ((int)SYSTEMINFOR.BOARD_LED_X_AXIS):
                            Str = "686";
                            break;
						   case ((int)SYSTEMINFOR.BOARD_LED_Y_AXIS):
                            Str = "93";
                            break;
							default:
								Str = "1";
								break;
						}
						break;

                case (int)SYSTEMINFOR.DRM_AUTO:
                    Str = "1";
                    break;

                case (int)SYSTEMINFOR.DRM1333:
					Str = "1";
                    break;

                case (int)SYSTEMINFOR.LED:
                    Str = "1"; 
                    break;

                case (int)SYSTEMINFOR.CPU_TEMP:
                    Str = "CPU";
                    break;

                case (int)SYSTEMINFOR.MAINSENSOR_TEMP:
                    Str = "System";
                    break;

                case (int)SYSTEMINFOR.SYSTEM_TEMP:
                    Str = "System";
                    break;

                case (int)SYSTEMINFOR.GFIRST11_MODEL:
                    Str = "Realtek";
                    break;

                case (int)SYSTEMINFOR.Phase_Version:
                    Str = "1";
                    break;
                case(int)SYSTEMINFOR.BIOS_VERSION:
                    byte sss;
					// Returns "1" when bit 7 of the byte is set and empty otherwise.
					// Convert.ToByte throws OverflowException for a numeric value outside 0 to
					// 255.
					sss=Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
					if ((sss >> 7) == 0x01) Str = "1"; else Str = "";
					break;
				case (int)SYSTEMINFOR.BIOS_BRAND:
					byte sss2;
					// Only bit 6 of the flag byte is kept, so the result is "1" exactly when that
					// bit is set.
					sss2=Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
					sss2 &= (byte)0x40;
					if ((sss2 >> 6) == 0x01) Str = "1"; else Str = "";
					break;
              
            }

            return Str;
        }

        #region public override - access bios
        /// <summary>
        /// slTemp is shared by GetBIOS and GetBIOSB and passed by reference, so the BIOS data
        /// service sees the same list on both calls.
        /// </summary>
        public override String GetBIOS(String ItemName, ref Boolean HasItem)
        {
            return Class_MSIBIOSDataService.GetBIOS(ref slTemp, ItemName, ref HasItem);
        }

        public override String GetBIOSB(String ItemName, String strbefore, ref Boolean HasItem)
        {
            return Class_MSIBIOSDataService.GetBIOSB(ref slTemp, ItemName, strbefore, ref HasItem);
        }

        public override String GetBIOSC(ref List<String> timing, String ItemName, String Title, ref Boolean HasItem, String number = "", String Question = "")
        {
            return Class_MSIBIOSDataService.GetBIOSC(ref timing, ItemName, Title, ref HasItem, number, Question);
        }

        public override Boolean SetBIOS(String ItemName, String DataStr, String Write = "")
        {
            return Class_MSIBIOSDataService.SetBIOS(ItemName, DataStr, Write);
        }

        public override Boolean SetBIOSB(String ItemName, String DataStr, String BeforeName, String Write = "")
        {
            return Class_MSIBIOSDataService.SetBIOSB(ItemName, DataStr, BeforeName, Write);
        }

        public override void SetBIOSC(String ItemName, String DataStr, String Title, String number = "", String Write = "")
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
        #endregion

        /// <summary>
        /// GetTimingRange sends these two ids to ddrtiming. The values start at 15700000, so
        /// DDR_MC_LOCK is 15700001.
        /// </summary>
        public enum DDR_SECURE_TIMING
        {
            DDR_RAS_TO_CAS_DELAY = 15700000,
            DDR_MC_LOCK
        }
        /// <summary>
        /// Values run from 15600000 to 15600006 in declaration order. They serve as GPMode values
        /// in runGPMode and as index values in SystemInfor, where they share switches with
        /// SYSTEMINFOR ids.
        /// </summary>
        public enum GPMODES
        {
            NV_SLI = 15600000,
            ATI_CROSSFIRE,
            SINGLE_GRAPHIC_CARD,
            PH_DOWN,
            PH_OVER,
            PH_DISABLE,
            NV_SLI2
        }
    }
}
