/*
 * Implements one mainboard model on top of the Mainboard base class. It reads and sets CPU ratios,
 * voltages, fan curves, phase settings and CMOS flags through the comm, SuperIO, SMB, clock, CPU,
 * BIOS-data and DDR service objects created in the constructor. Voltage-style settings use lists
 * filled by buildTable and the buildVolTable, buildRefVolTable and buildVolOffsetTable helpers:
 * display values where 100000 equals one shown volt, plus, for most items, the raw register code
 * at the same index. getVolCount turns a list into strings, getVol reads hardware and returns the
 * matching index through its ref argument, and setVol takes such an index back and writes the code
 * or value. Most getters keep their last reading in an m_ field and touch hardware only when
 * bHWAction is true, and an empty SystemInfor label switches an item off throughout.
 */
using CommandCenter.Class;
using CommandCenter.CPU;
using CommandCenter.DDR.Timing;
using CommandCenter.UPI;
using ExtensionMethods;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace CommandCenter.MB.X99
{
    /// <summary>
    /// Board-specific Mainboard subclass; callers name items with the INFORMATION, VOLTAGETYPE and
    /// FAN_TABLE values declared at the bottom, whose numbering starts at 18500000, 18600000 and
    /// 18700000 so the three sets do not overlap.
    /// </summary>
    class MS7885_4 : Mainboard
    {
        /// <summary>
        /// SMB device and register pairs; VOL4 (0x2A/0x03) and the REFVOL1 to 4, 6 and 7 pairs
        /// equal the literal pairs that getVol and setVol pass to ByteRead and ByteWrite, VOL5_SLV
        /// and VOL6_SLV equal the register numbers given to the pv3203 field, and only VOL1, VOL4
        /// and the two HW_MONITOR entries are used by name.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            /// <summary>
            /// setVol's VCCIn case writes three registers of device 0x8A, and 0xDA is the last of
            /// them, carrying the VCCINToSMBVal code.
            /// </summary>
            VOL1_SLV = 0X8A, VOL1_PORT = 0xDA,
            VOL2_SLV = 0XFF, VOL2_PORT = 0xFF,
            VOL3_SLV = 0XFF, VOL3_PORT = 0xFF,
            VOL4_SLV = 0X2A, VOL4_PORT = 0x03,
            VOL5_SLV = 0X42, VOL5_PORT = 0x01,
            VOL6_SLV = 0X44, VOL6_PORT = 0x01,
            REFVOL1_SLV = 0X24, REFVOL1_PORT = 0x01,
            REFVOL2_SLV = 0X20, REFVOL2_PORT = 0x01,
            REFVOL3_SLV = 0X24, REFVOL3_PORT = 0x02,
            REFVOL4_SLV = 0X20, REFVOL4_PORT = 0x02,
            REFVOL5_SLV = 0XFF, REFVOL5_PORT = 0xFF,
            REFVOL6_SLV = 0X2A, REFVOL6_PORT = 0X01,
            REFVOL7_SLV = 0X2A, REFVOL7_PORT = 0X02,
            /// <summary>
            /// Same value as VOL1_SLV; checkCPUAutoPhase and setPhase1 pass 0x8A to the uP1618
            /// field as a literal.
            /// </summary>
            CPU_PHASE = 0X8A,
            POWER_METER = 0xB4,
            POWERGEN = 0x0,
            /// <summary>
            /// HW_MONITOR2 and HW_MONITOR3 are handed to the comm service constructor.
            /// </summary>
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0X5A,
        }
        enum DRMOSTEMP
        {
            DRMOS1 = 0X11,
            DRMOS2 = 0X12,
            DRMOS3 = 0X13,
            DRMOS4 = 0X14,
            DRMOS5 = 0X15,
            DRMOS6 = 0X16,
            DRMOS7 = 0X17,
            DRMOS8 = 0X18,
            DRMOS9 = 0X19,
            DRMOS10 = 0X1A,
        }
        /// <summary>
        /// Channel numbers passed to getPowerCardValue by the power-card formatters; V1, V2 and V3
        /// feed the terms that the formulas multiply by 3.3, 5 and 12.
        /// </summary>
        enum POWERCARD
        {
            V1 = 0X20,
            V2 = 0X21,
            V3 = 0X22,
        }

        /// <summary>
        /// Bounds in the same units as the voltage tables (100000 per shown volt), except FSB,
        /// which is in the base-clock table's own units; IsWarningLevel tests FSB against these
        /// entries and uses literal copies of the other *_Upper values.
        /// </summary>
        enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// getWarningLevel looks these two values up in the FSB table to bound the normal FSB
            /// range.
            /// </summary>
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

            RefVol_Upper = 280000,
            RefVol_Lower = 0,
            RefVol2_Upper = 280000,
            RefVol2_Lower = 0,
            RefVol3_Upper = 65000,
            RefVol3_Lower = 0,
            RefVol4_Upper = 65000,
            RefVol4_Lower = 0,
            RefVol5_Upper = 120000,
            RefVol5_Lower = 0,
            RefVol6_Upper = 130000,
            RefVol6_Lower = 0,
            RefVol7_Upper = 165000,
            RefVol7_Lower = 0,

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
        /// Value reported by checkOVSwitch and checkCPUOVSwitch.
        /// </summary>
        const int VOLTAGE = 0;
        const int OVERVOTAGE = 20000;
        /// <summary>
        /// Divisor that turns a table value into the volts shown by getVolCount, so 125000 is
        /// formatted as 1.2500.
        /// </summary>
        const int VOLT_UNIT = 100000;
        const int VOLT_STEP = 8;

        /// <summary>
        /// Service objects created once in the constructor and used for every hardware access in
        /// this class; nothing here reassigns them afterwards.
        /// </summary>
        Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        Class_MSISMBService Class_MSISMBService = null;
        Class_PELRAVELClockService Class_PELRAVELClockService = null;
        Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        Class_MSICPUService Class_MSICPUService = null;
        Class_MSIWMIService Cass_MSIWMIService = null;
        Class_MSIDDRService Class_MSIDDRService = null;
        /// <summary>
        /// Built in the constructor with the SYSModel label; it serves timing ranges for items 0
        /// and 81, DDR data and channel selection.
        /// </summary>
        DDRTIMING ddrtiming = null;

        CommandCenter.CPU.CPU CPU = null;
        /// <summary>
        /// Used for phase detection and phase setting, both times with device value 0x8A and the
        /// apsconfig list.
        /// </summary>
        uP1618 uP1618 = null;
        /// <summary>
        /// Reads and writes registers 0x42 and 0x44 for the PCHVccIO and PCHVrefCHAB items, where a
        /// register value is the table value divided by 100.
        /// </summary>
        PV3203 pv3203 = null;

        /// <summary>
        /// Last value read and snapped by getVol for each voltage item, in table units; getVol
        /// returns these unchanged when bHWAction is false.
        /// </summary>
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

        /// <summary>
        /// Last offsets read through getVolOffset, multiples of 100 in table units.
        /// </summary>
        long m_VolOffset1 = 0;
        long m_VolOffset2 = 0;
        long m_VolOffset3 = 0;
        long m_VolOffset4 = 0;
        long m_VolOffset5 = 0;
        long m_VolOffset6 = 0;

        /// <summary>
        /// Cached sensor readings returned by the sensor getters when they are called without
        /// bHWAction.
        /// </summary>
        float m_GPUFrequency = 0.0f;
        float m_CPUSensorVolt = 0.0f;
        float m_33SensorVolt = 0.0f;
        float m_5SensorVolt = 0.0f;
        float m_12SensorVolt = 0.0f;
        float m_GPUSensorVolt = 0.0f;

        /// <summary>
        /// m_RingMutilper is shared by getRingsetMutilper and getRingMutilper, and m_CPUMutilper by
        /// getCPUMutilper and getCPUsetMutilper, so a cached read returns whichever call refreshed
        /// last.
        /// </summary>
        float m_GTMutilper = 0.0f;
        float m_RingMutilper = 0.0f;
        float m_CPUMutilper = 0.0f;

        int m_OCGenie = 0;
        /// <summary>
        /// Written only by getCPUCoreAndThreadNumber; until that runs it is 0, and that 0 reaches
        /// getCoreTemperature, the turbo-ratio calls, setCoreCPUMutilper, setCPUlimit,
        /// getCPUSensorVolt and the CPURatio label in SystemInfor.
        /// </summary>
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
        /// <summary>
        /// Last accepted fan speeds; most fan getters drop readings of 0x4444 or more, so these
        /// keep their previous value in that case.
        /// </summary>
        int m_CPUFan = 0;
        int m_CPUFan2 = 0;
        int m_SYSFan1 = 0;
        int m_SYSFan2 = 0;
        int m_SYSFan3 = 0;
        int m_SYSFan4 = 0;
        int m_SYSFan5 = 0;

        /// <summary>
        /// The power getters return these floored at 0, and getPin and getPout multiply them in
        /// pairs.
        /// </summary>
        double m_Iin = 0.0;
        double m_Iout = 0.0;
        double m_Vin = 0.0;
        double m_Vout = 0.0;

        /// <summary>
        /// m_Phase1 holds getPhase1's packed value, mode flag in bit 4 and phase count in the low
        /// nibble; m_Phase2 to m_Phase6 hold 0 or 1.
        /// </summary>
        int m_Phase1 = 0;
        int m_Phase2 = 0;
        int m_Phase3 = 0;
        int m_Phase4 = 0;
        int m_Phase5 = 0;
        int m_Phase6 = 0;
        /// <summary>
        /// 0 for Auto and 2 for Disabled, as set by the CPU_SVID case of getPhase.
        /// </summary>
        int m_svid = 0;

        /// <summary>
        /// GPMode picks the branch of runGPMode, 0, 1 or 2, and any other value makes runGPMode do
        /// nothing.
        /// </summary>
        int GPMode = 0; int OCMode = 0;

        /// <summary>
        /// An item and position pair replayed through setVol by runGPMode; -1 means not set, and
        /// runGPMode skips the call while either is negative.
        /// </summary>
        int vtt = -1; int vttVol = -1;

        /// <summary>
        /// Raw SuperIO readings cached by the *_CUR cases of getVol, most of them already doubled.
        /// </summary>
        float m_HWVol1 = 0.0f;
        float m_HWVol2 = 0.0f;
        float m_HWVol3 = 0.0f;
        float m_HWVol4 = 0.0f;
        float m_HWVol5 = 0.0f;
        float m_HWVol6 = 0.0f;
        float m_HWVol7 = 0.0f;

        string bios = "";

        /// <summary>
        /// Selection lists filled by buildTable and copied into the caller's list by getVolCount;
        /// buildTable appends, so building an item twice doubles its list.
        /// </summary>
        List<string> csFanThreshold = new List<string>();
        List<string> csFanCtl = new List<string>();
        List<string> csPhase1 = new List<string>();
        List<string> csPhase2To6 = new List<string>();
        List<string> csRatio = new List<string>();
        /// <summary>
        /// Byte lists appended by buildPhaseLimit and buildPhaseConfig; apsconfig is handed to the
        /// uP1618 field by checkCPUAutoPhase and setPhase1.
        /// </summary>
        List<byte> apslimit = new List<byte>();
        List<byte> apsconfig = new List<byte>();
        /// <summary>
        /// Per-fan limits, holding indices 0 to 4 after one initFanLimit call.
        /// </summary>
        List<int> FanLimit = new List<int>();
        /// <summary>
        /// Filled by the SuperIO service in the constructor; the fan default methods read indices 0
        /// to 49, so it must hold at least 50 entries.
        /// </summary>
        List<int> DefaultValue = new List<int>();
        /// <summary>
        /// Scratch list cleared and refilled by the fallback paths of GetCurrentCoreRatio and
        /// GetCurrentCoreFrequency.
        /// </summary>
        List<int> TurboRatio = new List<int>();
        /// <summary>
        /// Working list passed by reference to the BIOS-data service on every GetBIOS and GetBIOSB
        /// call, so both calls share it.
        /// </summary>
        List<string> slTemp = new List<string>();
        /// <summary>
        /// Parallel to the Vol1 list: the entry at the same index is the code setVol writes to
        /// register 0xDA of device 0x8A.
        /// </summary>
        List<int> VCCINToSMBVal = new List<int>();
        int MBID = 0, MBVER = 0;
        string sMB = "";

        /// <summary>
        /// Set by DelayLoading from bit tests on two reads of MSR 0x150.
        /// </summary>
        bool bIOA = false;
        bool bIOD = false;

        /// <summary>
        /// True while setFanControl or setFanTempControl2 is writing; getFanControl and
        /// getFanTempControl2 wait in 50 ms steps until it clears, and getCPUFan to getSYSFan3 skip
        /// their hardware read while it is set.
        /// </summary>
        bool bsetFanControl = false;
        #region PhaseLED
        /// <summary>
        /// Cached LED states for getPhaseLED, whose result is the inverse, so true here reports
        /// off.
        /// </summary>
        bool m_Led1 = false;
        bool m_Led2 = false;
        bool m_Led3 = false;
        bool m_Led4 = false;
        bool m_Led5 = false;
        bool m_Led6 = false;
        bool m_Led7 = false;
        #endregion

        /// <summary>
        /// Creates every service object, then the CPU, DDR timing and voltage helpers that take
        /// them; each helper receives only services created on the lines above it, so this order
        /// must be kept.
        /// </summary>
        public MS7885_4(string _sMB)
        {
            sMB = _sMB;
            // The comm service comes first because the CPU helper and ddrtiming take it; the two
            // HW_MONITOR addresses are passed in here.
            Class_PELRAVELCommService = new Class_PELRAVELCommService("INTEL", "X99", 0, 0, 1, 0, 0, (int)DEVICE_SLAVE_ADDRESS.HW_MONITOR2, (int)DEVICE_SLAVE_ADDRESS.HW_MONITOR3, 0x8);
            Class_PELRAVELSuperIOService = new Class_PELRAVELSuperIOService();
            Class_MSISMBService = new Class_MSISMBService();
            Class_PELRAVELClockService = new Class_PELRAVELClockService("ICCPROXY_9", "");
            Class_MSICPUService = new Class_MSICPUService();
            Class_MSIBIOSDataService = new Class_MSIBIOSDataService();
            Class_MSIDDRService = new Class_MSIDDRService();
            // The CPU helper takes the comm and CPU services and later fills the ratio and FSB
            // tables when buildTable asks it to.
            CPU = new CommandCenter.CPU.Intel.HaswellCPU.HaswellCPU(Class_PELRAVELCommService, Class_MSICPUService);
            // Receives the SYSModel label from SystemInfor, a constant case that needs no table to
            // exist yet.
            ddrtiming = new DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, SystemInfor((int)INFORMATION.SYSModel, 0), 8, false);
            // uP1618 and pv3203 both work through the SMB service created above.
            uP1618 = new uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);

            pv3203 = new PV3203(Class_MSISMBService);

            // Calls buildTable for each integer 0 to 60 on thread-pool threads in no fixed order,
            // logging each value cast to SYSTEMINFOR first; Parallel.For returns only after all 61
            // calls have finished.
            Parallel.For(0, 61, i =>
            {
                Class_LogMessage.WriteLog(String.Format("Motherboard-{0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });

            // Loads the default fan register values that getDefaultFanControl,
            // getDefaultFanTempControl2 and GetDefaultFanMode index into.
            Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref this.DefaultValue);
            // Fills the CPU id, market name and name fields of the base class; SystemInfor later
            // tests m_CPUName for the CPUGTVoltageOffset label.
            Class_MSICPUService.getCPUInfo_Name(ref m_CPU_ID, ref m_CPU_MARKET_NAME, ref m_CPUName);
            sCPU = "X99";
        }
        /// <summary>
        /// Work deferred from the constructor: builds the DDR timing ranges that GetTimingRange
        /// uses for items 0 and 81, then probes MSR 0x150 twice by writing a value and reading the
        /// same register back.
        /// </summary>
        public override void DelayLoading()
        {
            ddrtiming.BuildTimingRange();

            Class_PELRAVELCommService.writeMSR(0x150, 0, 0x80000401);
            uint eax = 0, edx = 0;
            eax = Class_PELRAVELCommService.readMSR(0x150, ref edx);
            // True only when eax shifted right by 10 is exactly 1, so bit 10 must be set and bits
            // 11 to 31 clear: 0x400 gives true, 0xC00 gives false.
            bIOA = (eax >> 10) == 1;
            Class_PELRAVELCommService.writeMSR(0x150, 0, 0x80000501);
            // eax is reset before the second probe, while edx is simply overwritten by the next
            // read.
            eax = 0;
            eax = Class_PELRAVELCommService.readMSR(0x150, ref edx);
            bIOD = (eax >> 10) == 1;
        }
        /// <summary>
        /// Stores the id and version returned by getMBID and getMBVER; mbver defaults to 1.
        /// </summary>
        public override void setMBID(int mbid, int mbver = 1)
        {
            this.MBID = mbid;
            this.MBVER = mbver;
        }

        public override int getMBID()
        {
            return this.MBID;
        }

        public override int getMBVER()
        {
            return this.MBVER;
        }

        /// <summary>
        /// Appends five fixed bytes to apslimit; every call appends again instead of replacing.
        /// </summary>
        void buildPhaseLimit()
        {
            apslimit.Add(0x4f);
            apslimit.Add(0x38);
            apslimit.Add(0x1f);
            apslimit.Add(0x08);
            apslimit.Add(0x04);
        }

        /// <summary>
        /// Appends three fixed bytes to apsconfig, the list later handed to the uP1618 field;
        /// calling twice leaves six bytes.
        /// </summary>
        void buildPhaseConfig()
        {
            apsconfig.Add(0x45);
            apsconfig.Add(0x23);
            apsconfig.Add(0x01);
        }

        /// <summary>
        /// Appends a limit of 1000 for each fan index 0 to 4; a second call adds five more entries
        /// instead of resetting.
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
        /// fanid indexes FanLimit directly, so initFanLimit must have run and fanid must be in
        /// range, or the list indexer throws ArgumentOutOfRangeException.
        /// </summary>
        public override int getFanLimit(int fanid)
        {
            return FanLimit[fanid];
        }
        /// <summary>
        /// Replaces an existing entry only; the same range rule as getFanLimit applies and no entry
        /// can be added here.
        /// </summary>
        public override void setFanLimit(int fanid, int fanrpm)
        {
            FanLimit[fanid] = fanrpm;
        }

        /// <summary>
        /// Items 0 and 81 are served by ddrtiming, whose ranges DelayLoading builds; every other
        /// item goes to the DDR service.
        /// </summary>
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            if (Timing == 81 || Timing == 0)
                ddrtiming.GetRange(Timing, ref csItem, ref  bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }
        /// <summary>
        /// Reads go to the DDR service for every item, with the caller's channel.
        /// </summary>
        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string value = "";
            value = Class_MSIDDRService.GetValue(Timing, Channel);
            return value;
        }
        /// <summary>
        /// Selects the channel inside ddrtiming only; GetTimingValue and SetTimingValue take the
        /// channel as an argument instead.
        /// </summary>
        public override void SetChannel(int iChannel)
        {
            ddrtiming.setchannel(iChannel);
        }
        /// <summary>
        /// Writes through the DDR service with the caller's channel, the same path GetTimingValue
        /// reads.
        /// </summary>
        public override void SetTimingValue(int Timing, int value, int Channel = 0)
        {
            Class_MSIDDRService.SetValue(Timing, value, Channel);
        }

        public override MyExtensions.DDRData GetDDRData(byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }

        /// <summary>
        /// Reads one PCI configuration dword, returns bits 0 to 5 through ratio, and uses bits 8 to
        /// 11 to choose the scale: a zero field gives about ratio × 1.3333 × blck, anything else
        /// ratio × blck.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            uint eax = 0;

            eax = Class_PELRAVELCommService.readPCICFG(0xFF, 1, 0x1E, 0x98);
            // Only whether this field is zero matters below.
            uint mod = (eax & 0x0F00) >> 8;
            eax &= 0x3F;//BITMASK(5, 0),
            ratio = eax;

            // Example with blck 100 and ratio 16: (16 × 13333 + 5) × 100 / 10000 = 2133.33, which
            // Convert.ToUInt32 rounds to 2133; the other branch gives 1600.
            if (mod == 0)
                eax = Convert.ToUInt32((eax * 13333 + 5) * blck / 10000);
            else
                eax = Convert.ToUInt32(eax * 10000 * blck / 10000);

            // The value is returned as float after the conversion to uint, so the fraction is
            // already gone.
            return eax;
        }

        /// <summary>
        /// Truncates both factors to int before multiplying and uses the cached multiplier, so
        /// getCPUMutilper(true) must have run first: clock 100.4 and multiplier 35.5 give 100 × 35
        /// = 3500.
        /// </summary>
        public override int getCPUCoreFreq()
        {
            int Freq = ((int)getCPUClock() * (int)getCPUMutilper());

            return Freq;
        }
        /// <summary>
        /// Refreshes m_CPUMutilper from the CPU service only when bHWAction is true; otherwise the
        /// last value from this method or getCPUsetMutilper is returned.
        /// </summary>
        public override float getCPUMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_CPUMutilper = Class_MSICPUService.getCPUMutilper();
            }
            return m_CPUMutilper;
        }

        /// <summary>
        /// Refreshes the shared ring cache from the CPU service's set value when bHWAction is true;
        /// getVol's CPURingRatio case calls it that way.
        /// </summary>
        public override float getRingsetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_RingMutilper = Class_MSICPUService.GetRingsetMutilper();
            }
            return m_RingMutilper;
        }
        /// <summary>
        /// Same cache as getRingsetMutilper, filled from the CPU service's getRingMutilper instead.
        /// </summary>
        public override float getRingMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_RingMutilper = Class_MSICPUService.getRingMutilper();
            }
            return m_RingMutilper;
        }

        /// <summary>
        /// Writes the request value to MSR 0x150, reads the register back and keeps the low 8 bits
        /// of eax, so a read of 0x0000012C caches 44.
        /// </summary>
        public override float getGTSetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                uint edx = 0;
                Class_PELRAVELCommService.writeMSR(0x150, 0, 0x80000110);
                uint eax = Class_PELRAVELCommService.readMSR(0x150, ref edx);
                m_GTMutilper = eax & 0xFF;
            }
            return m_GTMutilper;
        }

        /// <summary>
        /// Looks up the default under the key GetCPUsetMutilper; value stays 0.0 if the service
        /// does not write it.
        /// </summary>
        public override float getDefaultCPUMutilper()
        {
            float value = 0.0f;
            this.Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper", ref value);

            return value;
        }
        /// <summary>
        /// Same lookup under GetRingsetMutilper; getVolDefault treats 0 and 80 from here as its
        /// index 0 case.
        /// </summary>
        public override float getDefaultRingMutilper()
        {
            float value = 0;
            this.Class_MSICPUService.GetDefaultValue("GetRingsetMutilper", ref value);

            return value;
        }

        /// <summary>
        /// Refreshes the same m_CPUMutilper cache as getCPUMutilper, from the CPU service's set
        /// value.
        /// </summary>
        public override float getCPUsetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                m_CPUMutilper = Class_MSICPUService.GetCPUsetMutilper();
            }
            return m_CPUMutilper;
        }

        /// <summary>
        /// Default stored under MailBoxData_CPURatio, or 0.0 when the lookup does not write it.
        /// </summary>
        public override float getDMailboxCPUMutilper()
        {
            float value = 0.0f;
            this.Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref value);

            return value;
        }

        /// <summary>
        /// Appends one default ratio limit per core to the caller's list, using keys
        /// Core1Raiolimit, Core2Raiolimit and so on; the list is not cleared first, and the
        /// core-count call also refreshes m_CoreNo.
        /// </summary>
        public override void getDCPUlimit(ref List<float> value)
        {
            float temp = 0.0f;

            int CoreNo = 0, ThreadNo = 0;

            getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);

            for (int i = 0; i < CoreNo; i++)
            {
                Class_MSICPUService.GetDefaultValue("Core" + (i + 1) + "Raiolimit", ref temp);

                value.Add(temp);
            }

        }

        /// <summary>
        /// The only writer of m_CoreNo and m_ThreadNo; the CPU service is queried on every call
        /// whatever bHWAction says.
        /// </summary>
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);

            this.m_CoreNo = CoreNo;
            this.m_ThreadNo = ThreadNo;
        }

        /// <summary>
        /// Passes the cached m_CoreNo, so getCPUCoreAndThreadNumber must have run to get a non-zero
        /// core count.
        /// </summary>
        public override List<int> getCoreTemperature()
        {
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }

        /// <summary>
        /// Fills TurboRatioLimit through the CPU service for m_CoreNo cores and returns the
        /// enabled-core count it reports.
        /// </summary>
        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
            int MaximumNumberOfEnabledCore = 0;

            Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref MaximumNumberOfEnabledCore, ref TurboRatioLimit, bHWAction);

            return (uint)MaximumNumberOfEnabledCore;
        }

        /// <summary>
        /// Sized by the cached m_CoreNo like the other per-core calls.
        /// </summary>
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
        /// Takes the clock service's per-core ratios; on an empty list or a negative first entry it
        /// refreshes TurboRatio from the CPU service with bHWAction true and returns up to its
        /// first 32 entries instead.
        /// </summary>
        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> _double = new List<double>();

            _double = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);

            // The fallback discards everything the clock service returned, including any later
            // entries.
            if (_double.Count == 0 || _double[0] < 0)
            {
                _double.Clear();
                this.TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref this.TurboRatio, false, true);

                // The chained checks copy entries 0 to 31 in order and stop at the list's end: a
                // list of 6 gives 6 ratios, a list of 40 is cut to 32.
                if (this.TurboRatio.Count > 0) _double.Add(this.TurboRatio[0]);
                if (this.TurboRatio.Count > 1) _double.Add(this.TurboRatio[1]);
                if (this.TurboRatio.Count > 2) _double.Add(this.TurboRatio[2]);
                if (this.TurboRatio.Count > 3) _double.Add(this.TurboRatio[3]);
                if (this.TurboRatio.Count > 4) _double.Add(this.TurboRatio[4]);
                if (this.TurboRatio.Count > 5) _double.Add(this.TurboRatio[5]);
                if (this.TurboRatio.Count > 6) _double.Add(this.TurboRatio[6]);
                if (this.TurboRatio.Count > 7) _double.Add(this.TurboRatio[7]);
                if (this.TurboRatio.Count > 8) _double.Add(this.TurboRatio[8]);
                if (this.TurboRatio.Count > 9) _double.Add(this.TurboRatio[9]);
                if (this.TurboRatio.Count > 10) _double.Add(this.TurboRatio[10]);
                if (this.TurboRatio.Count > 11) _double.Add(this.TurboRatio[11]);
                if (this.TurboRatio.Count > 12) _double.Add(this.TurboRatio[12]);
                if (this.TurboRatio.Count > 13) _double.Add(this.TurboRatio[13]);
                if (this.TurboRatio.Count > 14) _double.Add(this.TurboRatio[14]);
                if (this.TurboRatio.Count > 15) _double.Add(this.TurboRatio[15]);
                if (this.TurboRatio.Count > 16) _double.Add(this.TurboRatio[16]);
                if (this.TurboRatio.Count > 17) _double.Add(this.TurboRatio[17]);
                if (this.TurboRatio.Count > 18) _double.Add(this.TurboRatio[18]);
                if (this.TurboRatio.Count > 19) _double.Add(this.TurboRatio[19]);
                if (this.TurboRatio.Count > 20) _double.Add(this.TurboRatio[20]);
                if (this.TurboRatio.Count > 21) _double.Add(this.TurboRatio[21]);
                if (this.TurboRatio.Count > 22) _double.Add(this.TurboRatio[22]);
                if (this.TurboRatio.Count > 23) _double.Add(this.TurboRatio[23]);
                if (this.TurboRatio.Count > 24) _double.Add(this.TurboRatio[24]);
                if (this.TurboRatio.Count > 25) _double.Add(this.TurboRatio[25]);
                if (this.TurboRatio.Count > 26) _double.Add(this.TurboRatio[26]);
                if (this.TurboRatio.Count > 27) _double.Add(this.TurboRatio[27]);
                if (this.TurboRatio.Count > 28) _double.Add(this.TurboRatio[28]);
                if (this.TurboRatio.Count > 29) _double.Add(this.TurboRatio[29]);
                if (this.TurboRatio.Count > 30) _double.Add(this.TurboRatio[30]);
                if (this.TurboRatio.Count > 31) _double.Add(this.TurboRatio[31]);
            }
            return _double;
        }

        /// <summary>
        /// Same fallback as GetCurrentCoreRatio, with each turbo ratio multiplied by the base
        /// clock, so ratio 35 at 100.0 gives 3500.0.
        /// </summary>
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> _double = new List<double>();

            _double = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);

            if (_double.Count == 0 || _double[0] < 0)
            {
                _double.Clear();
                this.TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref this.TurboRatio, false, true);

                // getCPUClock queries the clock service on every call whatever its flag, so this
                // fallback can make up to 32 clock reads.
                if (this.TurboRatio.Count > 0) _double.Add(this.TurboRatio[0] * getCPUClock(true));
                if (this.TurboRatio.Count > 1) _double.Add(this.TurboRatio[1] * getCPUClock());
                if (this.TurboRatio.Count > 2) _double.Add(this.TurboRatio[2] * getCPUClock());
                if (this.TurboRatio.Count > 3) _double.Add(this.TurboRatio[3] * getCPUClock());
                if (this.TurboRatio.Count > 4) _double.Add(this.TurboRatio[4] * getCPUClock());
                if (this.TurboRatio.Count > 5) _double.Add(this.TurboRatio[5] * getCPUClock());
                if (this.TurboRatio.Count > 6) _double.Add(this.TurboRatio[6] * getCPUClock());
                if (this.TurboRatio.Count > 7) _double.Add(this.TurboRatio[7] * getCPUClock());
                if (this.TurboRatio.Count > 8) _double.Add(this.TurboRatio[8] * getCPUClock());
                if (this.TurboRatio.Count > 9) _double.Add(this.TurboRatio[9] * getCPUClock());
                if (this.TurboRatio.Count > 10) _double.Add(this.TurboRatio[10] * getCPUClock());
                if (this.TurboRatio.Count > 11) _double.Add(this.TurboRatio[11] * getCPUClock());
                if (this.TurboRatio.Count > 12) _double.Add(this.TurboRatio[12] * getCPUClock());
                if (this.TurboRatio.Count > 13) _double.Add(this.TurboRatio[13] * getCPUClock());
                if (this.TurboRatio.Count > 14) _double.Add(this.TurboRatio[14] * getCPUClock());
                if (this.TurboRatio.Count > 15) _double.Add(this.TurboRatio[15] * getCPUClock());
                if (this.TurboRatio.Count > 16) _double.Add(this.TurboRatio[16] * getCPUClock());
                if (this.TurboRatio.Count > 17) _double.Add(this.TurboRatio[17] * getCPUClock());
                if (this.TurboRatio.Count > 18) _double.Add(this.TurboRatio[18] * getCPUClock());
                if (this.TurboRatio.Count > 19) _double.Add(this.TurboRatio[19] * getCPUClock());
                if (this.TurboRatio.Count > 20) _double.Add(this.TurboRatio[20] * getCPUClock());
                if (this.TurboRatio.Count > 21) _double.Add(this.TurboRatio[21] * getCPUClock());
                if (this.TurboRatio.Count > 22) _double.Add(this.TurboRatio[22] * getCPUClock());
                if (this.TurboRatio.Count > 23) _double.Add(this.TurboRatio[23] * getCPUClock());
                if (this.TurboRatio.Count > 24) _double.Add(this.TurboRatio[24] * getCPUClock());
                if (this.TurboRatio.Count > 25) _double.Add(this.TurboRatio[25] * getCPUClock());
                if (this.TurboRatio.Count > 26) _double.Add(this.TurboRatio[26] * getCPUClock());
                if (this.TurboRatio.Count > 27) _double.Add(this.TurboRatio[27] * getCPUClock());
                if (this.TurboRatio.Count > 28) _double.Add(this.TurboRatio[28] * getCPUClock());
                if (this.TurboRatio.Count > 29) _double.Add(this.TurboRatio[29] * getCPUClock());
                if (this.TurboRatio.Count > 30) _double.Add(this.TurboRatio[30] * getCPUClock());
                if (this.TurboRatio.Count > 31) _double.Add(this.TurboRatio[31] * getCPUClock());
            }

            return _double;
        }

        /// <summary>
        /// Reports the VOLTAGE constant, 0, without touching hardware.
        /// </summary>
        public override long checkOVSwitch()
        {
            long Voltage = VOLTAGE;

            return Voltage;
        }

        /// <summary>
        /// Returns 0, so getVol's CPUVcore reading equals getVCoreOffset alone.
        /// </summary>
        public override long getVCoreVID()
        {
            long vid = 0;

            return vid;
        }

        /// <summary>
        /// Reads mailbox item 0x10 index 0: a raw 0 becomes -1, which matches the Auto entry at
        /// index 0 of the Vol2 table, and other raw values are clamped to 819..1843 and scaled to
        /// 80000..180000 in table units.
        /// </summary>
        public override long getVCoreOffset()
        {
            long Voltage = 0;

            int value = 0;
            Class_MSICPUService.getMailBoxData(0x10, 0, ref value);

            // Clamp examples: 700 becomes 819 and 2000 becomes 1843, while 0 skips the clamp as
            // -1.
            Voltage = value == 0 ? -1 : (value < 819) ? 819 : (value > 1843) ? 1843 : value;

            if (Voltage >= 0)
            {
                // Worked case: 1229 / 1024 = 1.200195, × 10000 = 12001.95, + 5 = 12006.95, / 10
                // truncated = 1200, and × 100 below gives 120000; the + 5 and / 10 round to the
                // nearest ten before that.
                double dvalue = Convert.ToDouble(Voltage) / 1024;

                Voltage = (int)((dvalue * 10000 + 5) / 10);
            }
            // Only non-negative results are multiplied by 100, so the -1 Auto marker is returned
            // as it is.
            return Voltage >= 0 ? Voltage * 100 : Voltage;
        }
        /// <summary>
        /// Returns the same decoded value as getSVIDOffset.
        /// </summary>
        public override long getSVIDMaxVol()
        {
            return getSVIDOffset();
        }
        /// <summary>
        /// Reads mailbox item 0x12 index 0; raw values below 1229 are replaced by 1843 and values
        /// above 3112 by 3112, so the result runs from 120000 to 303900 and a raw 0 reads as
        /// 180000, with no -1 Auto case.
        /// </summary>
        public override long getSVIDOffset()
        {
            long Voltage = 0;

            int value = 0;
            Class_MSICPUService.getMailBoxData(0x12, 0, ref value);

            Voltage = (value < 1229) ? 1843 : (value > 3112) ? 3112 : value;

            // Example: 1843 / 1024 = 1.799805, × 10000 + 5 = 18003.05, / 10 truncated = 1800, ×
            // 100 = 180000, which setSVIDVol encodes back to 1843.
            double dvalue = Convert.ToDouble(Voltage) / 1024;
            Voltage = (int)((dvalue * 10000 + 5) / 10);

            return Voltage * 100;
        }

        /// <summary>
        /// Same decode as getVCoreOffset on mailbox item 0x10 index 2: a raw 0 gives -1 for Auto,
        /// others clamp to 819..1843 and scale to 80000..180000.
        /// </summary>
        public override long getRingOffset()
        {
            long Voltage = 0;

            int value = 0;
            Class_MSICPUService.getMailBoxData(0x10, 2, ref value);

            Voltage = value == 0 ? -1 : (value < 819) ? 819 : (value > 1843) ? 1843 : value;

            if (Voltage >= 0)
            {
                double dvalue = Convert.ToDouble(Voltage) / 1024;

                Voltage = (int)((dvalue * 10000 + 5) / 10);
            }
            return Voltage >= 0 ? Voltage * 100 : Voltage;
        }

        /// <summary>
        /// Same decode on mailbox item 0x10 index 1; getVol's PCHVccStd case snaps the result to
        /// the DDRRef5 table.
        /// </summary>
        public override long getGTOffset()
        {
            long Voltage = 0;

            int value = 0;
            Class_MSICPUService.getMailBoxData(0x10, 1, ref value);

            Voltage = value == 0 ? -1 : (value < 819) ? 819 : (value > 1843) ? 1843 : value;

            if (Voltage >= 0)
            {
                double dvalue = Convert.ToDouble(Voltage) / 1024;

                Voltage = (int)((dvalue * 10000 + 5) / 10);
            }
            return Voltage >= 0 ? Voltage * 100 : Voltage;
        }
        /// <summary>
        /// Reads an offset through the CPU service and scales it without clamping: raw 51 gives 51
        /// / 1024 × 10000 + 5 = 503.05, / 10 truncated = 50, × 100 = 5000, while a negative raw
        /// value skips the scaling and is only multiplied by 100.
        /// </summary>
        public override long getVolOffset(int Vol)
        {
            long Voltage = 0;

            int value = 0;
            Class_MSICPUService.getMailBoxOffsetData(Vol, ref value);

            Voltage = value;

            if (Voltage >= 0)
            {
                double dvalue = Convert.ToDouble(Voltage) / 1024;

                Voltage = (int)((dvalue * 10000 + 5) / 10);
            }
            return Voltage * 100;
        }
        /// <summary>
        /// Reports the VOLTAGE constant, 0, like checkOVSwitch.
        /// </summary>
        public override long checkCPUOVSwitch()
        {
            long Voltage = VOLTAGE;

            return Voltage;
        }
        /// <summary>
        /// Temp is an INFORMATION value; the two SuperIO cases read only with bHWAction and a
        /// non-empty label and otherwise return their cache, the two CPU-service cases query on
        /// every call, and NBTemp_Aux or unknown values give 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int value = 0;

            switch ((INFORMATION)Temp)
            {
                case INFORMATION.CPUCoreTemp1:
                    // CPU temperature comes from SuperIO register 0xF0 through hw_GetnVolt and is
                    // stored as read.
                    if (bHWAction && (SystemInfor((int)INFORMATION.CPUCoreTemp1, 0) != ""))
                        m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(0xF0);

                    value = m_CPUTemp;

                    break;
                case INFORMATION.SYSTemp:
                    if (bHWAction && (SystemInfor((int)INFORMATION.SYSTemp, 0) != ""))
                    {
                        int nValue = Class_PELRAVELSuperIOService.hw_GetnVolt(0x90);
                        // A reading of 0xFF or more is dropped and the previous system temperature
                        // is kept.
                        m_SYSTemp = (nValue < 0xFF) ? nValue : m_SYSTemp;
                    }
                    value = m_SYSTemp;
                    break;
                case INFORMATION.NBTemp_Aux:
                    value = 0;
                    break;
                case INFORMATION.CPUCoreTemp:
                    value = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case INFORMATION.CPUCoreTempTjmax0_final:
                    value = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
            }
            return value;
        }
        /// <summary>
        /// Clears csItem and fills it with display strings for one item, returning the entry count;
        /// each Insert(i, s) adds at the end because i equals the current count, so the order
        /// follows the table.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int Volcount = 0;
            string s;
            switch ((INFORMATION)Vol)
            {
                case INFORMATION.GPUFrequencyRatio:
                    Volcount = this.vt.GPURatio.Count();
                    for (int i = 0; i < Volcount; i++)
                    {
                        {
                            s = String.Format("{0:0.0}", this.vt.GPURatio[i]);
                            csItem.Insert(i, s);
                        }
                    }
                    break;
                case INFORMATION.PLLOVERRIDE:
                    // For this case and the FAN_THRESHOLD, phase and FANCTL cases Volcount stays
                    // 0, so the return value is 0 while the strings are only in csItem.
                    for (int i = 0; i < this.vt.PLLOverride.Count(); i++)
                    {
                        csItem.Insert(i, vt.PLLOverride[i]);
                    }
                    break;
                case INFORMATION.CPURingRatio:
                    Volcount = this.vt.RingRatio.Count();
                    for (int i = 0; i < Volcount; i++)
                    {
                        // -1 is the Auto marker that getVol also maps ring ratios 0 and 80 to.
                        if (this.vt.RingRatio[i] == -1)
                            s = ("Auto");
                        else
                            s = String.Format("{0:0.0}", this.vt.RingRatio[i]);

                        csItem.Insert(i, s);
                    }
                    break;
                case INFORMATION.CPURatio:
                    Volcount = this.vt.Multiplier.Count();
                    for (int i = 0; i < Volcount; i++)
                    {
                        s = String.Format("{0:0.0}", this.vt.Multiplier[i]);
                        csItem.Insert(i, s);
                    }
                    break;
                case INFORMATION.CPUFSB:// FSB(MHz)
                    Volcount = this.vt.FSB.Count();
                    for (int i = 0; i < Volcount; i++)
                    {
                        s = String.Format("{0:0.0}", this.vt.FSB[i]);
                        csItem.Insert(i, s);
                    }
                    break;
                case INFORMATION.VCCIn:// VCCIN Volt(V):
                    Volcount = this.vt.Vol1.Count();
                    for (int i = 0; i < Volcount; i++)
                    {
                        // -1 shows as Auto because that format string has no placeholder and
                        // ignores its argument; other values print four decimals, so 180000
                        // becomes 1.8000.
                        if (this.vt.Vol1[i] == -1)
                            s = String.Format("Auto", this.vt.Vol1[i] / (double)VOLT_UNIT);
                        else
                            s = String.Format("{0:0.0000}", this.vt.Vol1[i] / (double)VOLT_UNIT);

                        csItem.Insert(i, s);
                    }
                    break;
                case INFORMATION.CPUVcore:// "CPU Core Volt(V):
                    Volcount = this.vt.Vol2.Count();
                    for (int i = 0; i < Volcount; i++)
                    {
                        if (this.vt.Vol2[i] == -1)
                            s = String.Format("Auto", this.vt.Vol2[i] / (double)VOLT_UNIT);
                        else
                            s = String.Format("{0:0.0000}", this.vt.Vol2[i] / (double)VOLT_UNIT);

                        csItem.Insert(i, s);
                    }
                    break;
                case INFORMATION.CPURingVol:// "Ring Volt(V):
                    Volcount = this.vt.Vol3.Count();
                    for (int i = 0; i < Volcount; i++)
                    {
                        if (this.vt.Vol3[i] == -1)
                            s = String.Format("Auto", this.vt.Vol3[i] / (double)VOLT_UNIT);
                        else
                            s = String.Format("{0:0.0000}", this.vt.Vol3[i] / (double)VOLT_UNIT);

                        csItem.Insert(i, s);
                    }

                    break;
                case INFORMATION.PCHVcc1p05:// "VCCSA Volt(:
                    Volcount = this.vt.Vol4.Count();
                    for (int i = 0; i < Volcount; i++)
                    {
                        // This list has no Auto entry; 105000 prints as 1.0500.
                        s = String.Format("{0:0.0000}", this.vt.Vol4[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, s);
                    }
                    break;
                case INFORMATION.PCHVccIO:// "CPU IO Volt(V):
                    Volcount = this.vt.Vol5.Count();
                    for (int i = 0; i < Volcount; i++)
                    {
                        s = String.Format("{0:0.0000}", this.vt.Vol5[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, s);
                    }
                    break;
                case INFORMATION.PCHVrefCHAB:// "CPU IO Volt(V):
                    Volcount = this.vt.Vol6.Count();
                    for (int i = 0; i < Volcount; i++)
                    {
                        s = String.Format("{0:0.0000}", this.vt.Vol6[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, s);
                    }
                    break;
                case INFORMATION.PCHVppCHAB:// DRAM VPP CH_A/B(V):
                    Volcount = this.vt.DDRRef.Count();
                    for (int i = 0; i < Volcount; i++)
                    {
                        s = String.Format("{0:0.0000}", this.vt.DDRRef[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, s);
                    }
                    break;
                case INFORMATION.PCHVppCHCD:// DRAM VPP CH_C/D(V):
                    Volcount = this.vt.DDRRef2.Count();
                    for (int i = 0; i < Volcount; i++)
                    {
                        s = String.Format("{0:0.0000}", this.vt.DDRRef2[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, s);
                    }
                    break;
                case INFORMATION.PCHVrefCHCD:// DRAM VREF CH_A/B(V):
                    Volcount = this.vt.DDRRef3.Count();
                    for (int i = 0; i < Volcount; i++)
                    {
                        s = String.Format("{0:0.0000}", this.vt.DDRRef3[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, s);
                    }
                    break;
                case INFORMATION.DDRRef:// DRAM VREF CH_C/D(V):
                    Volcount = this.vt.DDRRef4.Count();
                    for (int i = 0; i < Volcount; i++)
                    {
                        s = String.Format("{0:0.0000}", this.vt.DDRRef4[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, s);
                    }
                    break;
                case INFORMATION.PCHVccStd:// "CPU GT Volt(V):
                    Volcount = this.vt.DDRRef5.Count();
                    for (int i = 0; i < Volcount; i++)
                    {
                        if (this.vt.DDRRef5[i] == -1)
                            s = String.Format("Auto", this.vt.DDRRef5[i] / (double)VOLT_UNIT);
                        else
                            s = String.Format("{0:0.0000}", this.vt.DDRRef5[i] / (double)VOLT_UNIT);

                        csItem.Insert(i, s);
                    }
                    break;
                case INFORMATION.PCHSpared0:// "PCH 1.05 Volt
                    Volcount = this.vt.DDRRef6.Count();
                    for (int i = 0; i < Volcount; i++)
                    {
                        s = String.Format("{0:0.0000}", this.vt.DDRRef6[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, s);
                    }
                    break;
                case INFORMATION.PCHSpared1:// "PCH 1.5 Volt
                    Volcount = this.vt.DDRRef7.Count();
                    for (int i = 0; i < Volcount; i++)
                    {
                        s = String.Format("{0:0.0000}", this.vt.DDRRef7[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, s);
                    }
                    break;
                // All six offset items show the VolOffset1 list; buildVolOffsetTable1 to 6 fill
                // identical 0..99000 lists, so the strings match whichever offset table setVol
                // later indexes.
                case INFORMATION.CPUVoltageOffset:// "CPU Core Volt Offset(V):
                case INFORMATION.CPURingVoltageOffset:// "Ring Volt Offset(V):
                case INFORMATION.CPUSAVoltageOffset:// "SA Volt Offset(V):
                case INFORMATION.PCHIOAnalogVoltageOffset:
                case INFORMATION.CPUGTVoltageOffset:// "GT Volt Offset(V):
                case INFORMATION.PCH1p5VoltageOffset:// "PCH 1.5 Volt Offset(V):
                    Volcount = this.vt.VolOffset1.Count();
                    for (int i = 0; i < Volcount; i++)
                    {
                        s = String.Format("{0:0.0000}", this.vt.VolOffset1[i] / (double)VOLT_UNIT);
                        csItem.Insert(i, s);
                    }

                    break;
                // Gives the strings 100 rpm to 5000 rpm once buildTable has filled csFanThreshold.
                case INFORMATION.FAN_THRESHOLD:
                    for (int i = 0; i < this.csFanThreshold.Count(); i++)
                        csItem.Insert(i, csFanThreshold[i]);
                    break;
                case INFORMATION.PHASE1:
                    for (int i = 0; i < this.csPhase1.Count(); i++)
                        csItem.Insert(i, csPhase1[i]);
                    break;
                // PHASE2 to PHASE6 all share csPhase2To6, which only buildTable's PHASE2 case
                // fills.
                case INFORMATION.PHASE2:
                case INFORMATION.PHASE3:
                case INFORMATION.PHASE4:
                case INFORMATION.PHASE5:
                case INFORMATION.PHASE6:
                    for (int i = 0; i < this.csPhase2To6.Count(); i++)
                        csItem.Insert(i, csPhase2To6[i]);
                    break;
                // All six fan items share csFanCtl, filled with 100, 75, 50 and 25 by buildTable's
                // FANCTL_CPU_1 and FANCTL_CPU_2 cases; if both cases ran, the list holds those
                // four twice.
                case INFORMATION.FANCTL_CPU_1:
                case INFORMATION.FANCTL_CPU_2:
                case INFORMATION.FANCTL_SYS_1:
                case INFORMATION.FANCTL_SYS_2:
                case INFORMATION.FANCTL_SYS_3:
                case INFORMATION.FANCTL_SYS_4:
                    for (int i = 0; i < this.csFanCtl.Count(); i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
            }

            return Volcount;
        }

        /// <summary>
        /// Queries the clock service on every call; bHWAction does not change the result.
        /// </summary>
        public override double getCPUClock(bool bHWAction = false)
        {
            double ClockSpeed = 0.0;
            ClockSpeed = Class_PELRAVELClockService.GetClockValue();

            return ClockSpeed;
        }

        /// <summary>
        /// Passes fsb with an empty second argument to the clock service and returns false whatever
        /// happens there.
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
        /// <summary>
        /// Per-core ratio write sized by the cached m_CoreNo.
        /// </summary>
        public override void setCoreCPUMutilper(List<float> ratio)
        {
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);
        }
        /// <summary>
        /// Writes 0x80000010 to MSR 0x150, reads it back, clears the low 8 bits of eax and writes
        /// that eax back together with 0x80000011.
        /// </summary>
        public override void setCPUMutilperMailbox(float value)
        {
            uint edx = 0, eax = 0;

            Class_PELRAVELCommService.writeMSR(0x150, 0, 0x80000010);
            eax = Class_PELRAVELCommService.readMSR(0x150, ref edx);
            // Example: 0x12345678 becomes 0x12345600.
            eax &= Convert.ToUInt32(0xFFFFFF00);//clear

            Class_PELRAVELCommService.writeMSR(0x150, eax, 0x80000011);
        }

        /// <summary>
        /// Writes per-core ratio limits for m_CoreNo cores through the CPU service.
        /// </summary>
        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }

        /// <summary>
        /// While a fan setter holds bsetFanControl the hardware read is skipped and the cache
        /// returned; otherwise, with bHWAction and a label, register 0xC2 is read and a value of
        /// 0x4444 or more is discarded, keeping the previous speed.
        /// </summary>
        public override int getCPUFan(bool bHWAction = false)
        {
            int value = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && (SystemInfor((int)INFORMATION.FANCTL_CPU_1, 0) != ""))
                {
                    value = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC2);
                    if (value < 0x4444)
                        m_CPUFan = value;
                }
            }
            return m_CPUFan;
        }

        /// <summary>
        /// Same pattern as getCPUFan on register 0xC0.
        /// </summary>
        public override int getCPUFan2(bool bHWAction = false)
        {
            int value = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && (SystemInfor((int)INFORMATION.FANCTL_CPU_2, 0) != ""))
                {
                    value = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
                    if (value < 0x4444)
                        m_CPUFan2 = value;
                }
            }
            return m_CPUFan2;
        }
        /// <summary>
        /// Same pattern on register 0xC4.
        /// </summary>
        public override int getSYSFan1(bool bHWAction = false)
        {
            int value = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && (SystemInfor((int)INFORMATION.FANCTL_SYS_1, 0) != ""))
                {
                    value = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC4);
                    if (value < 0x4444)
                        m_SYSFan1 = value;
                }
            }
            return m_SYSFan1;
        }

        /// <summary>
        /// Same pattern on register 0xC6.
        /// </summary>
        public override int getSYSFan2(bool bHWAction = false)
        {
            int value = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && (SystemInfor((int)INFORMATION.FANCTL_SYS_2, 0) != ""))
                {
                    value = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC6);
                    if (value < 0x4444)
                        m_SYSFan2 = value;
                }
            }
            return m_SYSFan2;
        }

        /// <summary>
        /// Same pattern on register 0xC8.
        /// </summary>
        public override int getSYSFan3(bool bHWAction = false)
        {
            int value = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && (SystemInfor((int)INFORMATION.FANCTL_SYS_3, 0) != ""))
                {
                    value = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC8);
                    if (value < 0x4444)
                        m_SYSFan3 = value;
                }
            }
            return m_SYSFan3;
        }

        /// <summary>
        /// Reads register 0xC0, the same one getCPUFan2 reads, without checking bsetFanControl and
        /// without filtering on store; a stored value above 0x4444 is reported as 0, while exactly
        /// 0x4444 passes through.
        /// </summary>
        public override int getSYSFan4(bool bHWAction = false)
        {
            if (bHWAction && (SystemInfor((int)INFORMATION.FANCTL_SYS_4, 0) != ""))
                m_SYSFan4 = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);

            return m_SYSFan4 > 0x4444 ? 0 : m_SYSFan4;
        }

        /// <summary>
        /// Stores and returns 0 on every call.
        /// </summary>
        public override int getSYSFan5(bool bHWAction = false)
        {
            return m_SYSFan5 = 0;
        }

        /// <summary>
        /// Vol is an INFORMATION value; with bHWAction and a non-empty label each case reads
        /// hardware, finds the table index, returns it through pos1 and caches the snapped value,
        /// otherwise the cache is used and pos1 stays 0. The float result is the case's value
        /// divided by 100000, so voltages come back in volts and index-only items as index /
        /// 100000.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // pos1 starts at 0, which is what callers see whenever a case skips its hardware read.
            pos1 = 0;
            float value = 0;
            byte byte0 = 0;
            switch ((INFORMATION)Vol)
            {
                case INFORMATION.GPUFrequency:
                    if (bHWAction)
                        if (SystemInfor((int)INFORMATION.GPUFrequency, 0) != "")
                        {
                            int GpuReg = 0;
                            GpuReg = Class_PELRAVELCommService.readMemory(0xFED15949);
                            // getCPUClock is called twice here, and a first reading of 0
                            // substitutes 100 for the clock.
                            double cpuclock = getCPUClock(true) == 0 ? 100 :getCPUClock();

                            // The × 100000 cancels the final division, so register value 22 at
                            // clock 100 returns 22 × 50 = 1100.
                            m_GPUFrequency = GpuReg * (float)(cpuclock / 2) * 100000;
                        }
                    value = m_GPUFrequency;
                    break;
                case INFORMATION.GPUFrequencyRatio:
                    if (bHWAction)
                        if (SystemInfor((int)INFORMATION.GPUFrequency, 0) != "")
                        {
                            int GpuReg = 0;
                            GpuReg = Class_PELRAVELCommService.readMemory(0xFED15949);
                            // pos1 becomes -1 when the register value is not in the GPU ratio
                            // table.
                            pos1 = vt.GPURatio.IndexOf(GpuReg);
                        }
                    value = pos1;
                    break;
                case INFORMATION.CPURingRatio:// 'Ring Ratio\r\n',
                    if (bHWAction)
                        if (SystemInfor((int)INFORMATION.CPURingRatio, 0) != "")
                        {
                            float GpuReg = 0.0f;
                            GpuReg = getRingsetMutilper(true);
                            // 0 and 80 both map to -1, the Auto entry, so either reads back as
                            // Auto; a value such as 42 is looked up directly.
                            float val = (GpuReg == 0.0f) || (GpuReg == 80.0f) ? -1.0f : GpuReg;
                            pos1 = vt.RingRatio.IndexOf(val);
                        }
                    value = pos1;
                    break;
                case INFORMATION.VCCIn:// 'VCCIN Volt(V)\r\n',
                    if (bHWAction)
                        if (SystemInfor((int)INFORMATION.VCCIn, 0) != "")
                        {
                            m_Vol1 = getSVIDOffset();
                            // Snaps the reading to the nearest table value by absolute difference,
                            // and OrderBy is stable so a tie goes to the earlier entry: 180044
                            // snaps to 180000 at index 600.
                            pos1 = vt.Vol1.IndexOf((int)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                            // m_Vol1 ends up holding the table value, not the raw reading, so
                            // later cached reads match a list entry.
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                m_Vol1 = vt.Vol1[pos1];
                        }
                    value = m_Vol1;
                    break;
                case INFORMATION.CPUVcore:// CPU Core Volt(V)\r\n',
                    if (bHWAction)
                        if (SystemInfor((int)INFORMATION.CPUVcore, 0) != "")
                        {
                            // getVCoreVID is 0, so this is the decoded offset alone; its -1 Auto
                            // marker snaps to index 0, the Vol2 Auto entry, at distance 0.
                            m_Vol2 = getVCoreVID() + getVCoreOffset();
                            pos1 = vt.Vol2.IndexOf((int)vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First());
                            if (pos1 >= 0 && pos1 < vt.Vol2.Count)
                                m_Vol2 = vt.Vol2[pos1];
                        }
                    value = m_Vol2;
                    break;
                case INFORMATION.CPURingVol://Ring Volt(V)\r\n',
                    if (bHWAction)
                        if (SystemInfor((int)INFORMATION.CPURingVol, 0) != "")
                        {
                            m_Vol3 = getRingOffset();
                            // As with Vol2, a -1 Auto reading snaps to index 0 of Vol3.
                            pos1 = vt.Vol3.IndexOf((int)vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, p)).First());
                            if (pos1 >= 0 && pos1 < vt.Vol3.Count)
                                m_Vol3 = vt.Vol3[pos1];
                        }
                    value = m_Vol3;
                    break;
                case INFORMATION.PCHVcc1p05://  PCH 1.05V(V)\r\n',
                    if (bHWAction)
                        if (SystemInfor((int)INFORMATION.PCHVcc1p05, 0) != "")
                        {
                            // Reads the raw code from register 0x03 of SMB device 0x2A and finds
                            // it in the code list; a code outside both runs, such as 127, gives
                            // pos1 -1 and leaves m_Vol4 unchanged.
                            byte0 = Convert.ToByte(this.Class_MSISMBService.ByteRead(0x2A, 0x03));
                            pos1 = vt.Vol4ToSMBVal.IndexOf(byte0);
                            if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                                m_Vol4 = vt.Vol4[pos1];
                        }
                    value = m_Vol4;
                    break;
                case INFORMATION.PCHVccIO:// 'CPU I/O Volt(V)\r\n',
                    if (bHWAction)
                        if (SystemInfor((int)INFORMATION.PCHVccIO, 0) != "")
                        {
                            // Register 0x42 holds table value / 100, so 1234 becomes 123400 and
                            // then snaps to the nearest 1000-step entry, 123000.
                            m_Vol5 = pv3203.getVolReg(0x42) * 100;
                            m_Vol5 = vt.Vol5.OrderBy(p => GetVoltageDiscount(m_Vol5, p)).First();
                            // pos1 is taken after snapping, so it names an existing entry of Vol5.
                            pos1 = vt.Vol5.IndexOf(m_Vol5);
                        }
                    value = m_Vol5;
                    break;
                case INFORMATION.PCHVrefCHAB:// 'CPU I/O Volt(V)\r\n',
                    if (bHWAction)
                        if (SystemInfor((int)INFORMATION.PCHVrefCHAB, 0) != "")
                        {
                            // Same as PCHVccIO on register 0x44 and the Vol6 table.
                            m_Vol6 = pv3203.getVolReg(0x44) * 100;
                            m_Vol6 = vt.Vol6.OrderBy(p => GetVoltageDiscount(m_Vol6, p)).First();
                            pos1 = vt.Vol6.IndexOf(m_Vol6);
                        }
                    value = m_Vol6;
                    break;
                case INFORMATION.PCHVppCHAB:// DDR VDD1(V)\r\n',
                    if (bHWAction)
                        if (SystemInfor((int)INFORMATION.PCHVppCHAB, 0) != "")
                        {
                            // Raw code from register 0x01 of device 0x24, looked up in
                            // DDRRefToSMBVal; codes 128 and 255 are not listed and leave m_RefVol1
                            // as it was.
                            byte0 = Convert.ToByte(this.Class_MSISMBService.ByteRead(0x24, 0x01));
                            pos1 = vt.DDRRefToSMBVal.IndexOf(byte0);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol1 = vt.DDRRef[pos1];
                        }
                    value = m_RefVol1;
                    break;
                case INFORMATION.PCHVppCHCD:// 'DDR VDD2(V)\r\n'
                    if (bHWAction)
                        if (SystemInfor((int)INFORMATION.PCHVppCHCD, 0) != "")
                        {
                            // Same lookup on device 0x20 register 0x01 with the DDRRef2 lists.
                            byte0 = Convert.ToByte(this.Class_MSISMBService.ByteRead(0x20, 0x01));
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(byte0);
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                                m_RefVol2 = vt.DDRRef2[pos1];
                        }
                    value = m_RefVol2;
                    break;
                case INFORMATION.PCHVrefCHCD:
                    if (bHWAction)
                        if (SystemInfor((int)INFORMATION.PCHVrefCHCD, 0) != "")
                        {
                            // Device 0x24 register 0x02; codes 97 to 128 and 255 are not in
                            // DDRRef3ToSMBVal and leave the cache unchanged.
                            byte0 = Convert.ToByte(this.Class_MSISMBService.ByteRead(0x24, 0x02));
                            pos1 = vt.DDRRef3ToSMBVal.IndexOf(byte0);
                            if (pos1 >= 0 && pos1 < vt.DDRRef3.Count())
                                m_RefVol3 = vt.DDRRef3[pos1];
                        }
                    value = m_RefVol3;
                    break;
                case INFORMATION.DDRRef:
                    if (bHWAction)
                        if (SystemInfor((int)INFORMATION.DDRRef, 0) != "")
                        {
                            // Device 0x20 register 0x02 with the DDRRef4 lists, which have the
                            // same gaps as DDRRef3.
                            byte0 = Convert.ToByte(this.Class_MSISMBService.ByteRead(0x20, 0x02));
                            pos1 = vt.DDRRef4ToSMBVal.IndexOf(byte0);
                            if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                                m_RefVol4 = vt.DDRRef4[pos1];
                        }
                    value = m_RefVol4;
                    break;
                case INFORMATION.PCHVccStd:
                    if (bHWAction)
                        if (SystemInfor((int)INFORMATION.PCHVccStd, 0) != "")
                        {
                            // Decoded by getGTOffset and snapped to DDRRef5, whose first entry is
                            // the -1 Auto marker.
                            m_RefVol5 = getGTOffset();
                            pos1 = vt.DDRRef5.IndexOf((int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                                m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    value = m_RefVol5;
                    break;
                case INFORMATION.PCHSpared0://  PCH 1.05V(V)\r\n',
                    if (bHWAction)
                        if (SystemInfor((int)INFORMATION.PCHSpared0, 0) != "")
                        {
                            // Device 0x2A register 0x01; code 128 and codes above 163 are not in
                            // DDRRef6ToSMBVal.
                            byte0 = Convert.ToByte(this.Class_MSISMBService.ByteRead(0x2A, 0x01));
                            pos1 = vt.DDRRef6ToSMBVal.IndexOf(byte0);
                            if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                                m_RefVol6 = vt.DDRRef6[pos1];
                        }
                    value = m_RefVol6;
                    break;
                case INFORMATION.PCHSpared1://  PCH 1.5V(V)\r\n',
                    if (bHWAction)
                        if (SystemInfor((int)INFORMATION.PCHSpared1, 0) != "")
                        {
                            // Device 0x2A register 0x02; codes 81 to 128 and above 198 are not in
                            // DDRRef7ToSMBVal.
                            byte0 = Convert.ToByte(this.Class_MSISMBService.ByteRead(0x2A, 0x02));
                            pos1 = vt.DDRRef7ToSMBVal.IndexOf(byte0);
                            if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                                m_RefVol7 = vt.DDRRef7[pos1];
                        }
                    value = m_RefVol7;
                    break;
                case INFORMATION.CPUVoltageOffset:// "CPU Core Volt Offset(V):
                    if (bHWAction)
                        if (SystemInfor((int)INFORMATION.CPUVoltageOffset, 0) != "")
                        {
                            // getVolOffset returns a multiple of 100 and IndexOf needs an exact
                            // match, so 0 to 99000 map to index value / 100 and anything outside
                            // gives -1.
                            m_VolOffset1 = getVolOffset(0);
                            pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                        }
                    value = m_VolOffset1;
                    break;
                case INFORMATION.CPURingVoltageOffset:// "Ring Volt Offset(V):
                    if (bHWAction)
                        if (SystemInfor((int)INFORMATION.CPURingVoltageOffset, 0) != "")
                        {
                            // The getVolOffset index per item is CPUVoltageOffset 0,
                            // CPURingVoltageOffset 2, CPUSAVoltageOffset 1, then 3, 4 and 5 for
                            // the later items, and setVol passes the same numbers to setVolOffset.
                            m_VolOffset2 = getVolOffset(2);
                            pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                        }
                    value = m_VolOffset2;
                    break;
                case INFORMATION.CPUSAVoltageOffset:// "SA Volt Offset(V):
                    if (bHWAction)
                        if (SystemInfor((int)INFORMATION.CPUSAVoltageOffset, 0) != "")
                        {
                            m_VolOffset3 = getVolOffset(1);
                            pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                        }
                    value = m_VolOffset3;
                    break;
                case INFORMATION.PCHIOAnalogVoltageOffset:// "FIVR IO Volt Offset(V):
                    if (bHWAction)
                        if (SystemInfor((int)INFORMATION.PCHIOAnalogVoltageOffset, 0) != "")
                        {
                            m_VolOffset4 = getVolOffset(3);
                            pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                        }
                    value = m_VolOffset4;
                    break;
                case INFORMATION.CPUGTVoltageOffset:// "GT Volt Offset(V):
                    if (bHWAction)
                        if (SystemInfor((int)INFORMATION.CPUGTVoltageOffset, 0) != "")
                        {
                            m_VolOffset5 = getVolOffset(4);
                            pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                        }
                    value = m_VolOffset5;
                    break;
                case INFORMATION.PCH1p5VoltageOffset:// "PCH 1.5 Volt Offset:
                    if (bHWAction)
                        if (SystemInfor((int)INFORMATION.PCH1p5VoltageOffset, 0) != "")
                        {
                            m_VolOffset6 = getVolOffset(5);
                            pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                        }
                    value = m_VolOffset6;
                    break;
                case INFORMATION.VCCIN_CUR:
                    if (bHWAction)
                        if (SystemInfor((int)INFORMATION.VCCIN_CUR, 0) != "")
                        {
                            // A SuperIO reading of 900 is doubled to 1800; × 100 here and / 100000
                            // at the end return 1.8.
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2.0f;
                        }
                    value = m_HWVol1 * 100;
                    break;
                case INFORMATION.CPU_VCCIO_CUR:
                    if (bHWAction)
                        if (SystemInfor((int)INFORMATION.CPU_VCCIO_CUR, 0) != "")
                        {
                            int i = 0;
                            // Reads up to seven times and stops at the first positive value; i > 5
                            // is tested after each read, so the seventh read ends the loop even if
                            // it is still zero or negative.
                            do
                            {
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);

                                if (i > 5) break;
                                i++;
                            }
                            while (m_HWVol2 <= 0);
                        }
                    value = m_HWVol2 * 100;
                    break;
                case INFORMATION.DRAM_CHAB_CUR:
                    if (bHWAction)
                        if (SystemInfor((int)INFORMATION.DRAM_CHAB_CUR, 0) != "")
                        {
                            int i = 0;
                            do
                            {
                                // Doubled like VCCIN_CUR, so a reading of 600 returns 1.2.
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2.0f;

                                if (i > 5) break;
                                i++;
                            }
                            while (m_HWVol3 <= 0);
                        }
                    value = m_HWVol3 * 100;
                    break;
                case INFORMATION.DRAM_CHCD_CUR:
                    if (bHWAction)
                        if (SystemInfor((int)INFORMATION.DRAM_CHCD_CUR, 0) != "")
                        {
                            int i = 0;
                            do
                            {
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C) * 2.0f;

                                if (i > 5) break;
                                i++;
                            }
                            while (m_HWVol4 <= 0);
                        }
                    value = m_HWVol4 * 100;
                    break;
                case INFORMATION.DRAM_VPP_CHAB_CUR:
                    if (bHWAction)
                        if (SystemInfor((int)INFORMATION.DRAM_VPP_CHAB_CUR, 0) != "")
                        {
                            int i = 0;
                            do
                            {
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B) * 2.0f;

                                if (i > 5) break;
                                i++;
                            }
                            while (m_HWVol5 <= 0);
                        }
                    value = m_HWVol5 * 100;
                    break;
                case INFORMATION.DRAM_VPP_CHCD_CUR:
                    if (bHWAction)
                        if (SystemInfor((int)INFORMATION.DRAM_VPP_CHCD_CUR, 0) != "")
                        {
                            int i = 0;
                            do
                            {
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x85) * 2.0f;

                                if (i > 5) break;
                                i++;
                            }
                            while (m_HWVol6 <= 0);
                        }
                    value = m_HWVol6 * 100;
                    break;
                case INFORMATION.DRAM_VCCSA_CUR:
                    if (bHWAction)
                        if (SystemInfor((int)INFORMATION.DRAM_VCCSA_CUR, 0) != "")
                        {
                            int i = 0;
                            do
                            {
                                // Reads the same register 0x86 as CPU_VCCIO_CUR; × 100000 and the
                                // final / 100000 cancel, so the raw reading is returned.
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);

                                if (i > 5) break;
                                i++;
                            }
                            while (m_HWVol7 <= 0);
                        }
                    value = m_HWVol7 * 100000;
                    break;
            }
            // Single exit for every case; unknown items return 0.
            return value / 100000;
        }

        /// <summary>
        /// Returns the table index of an item's default, or -1 for unlisted items and for defaults
        /// not found in the table; ratio defaults come from the CPU service, fixed voltages are
        /// searched by value, and SMB items use the index whose raw code is 0.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double volt = -1;

            switch ((INFORMATION)Vol)
            {
                case INFORMATION.CPURingRatio:
                    {
                        float lastratio = 0.0f;

                        lastratio = getDefaultRingMutilper();
                        // A default ring ratio of 0 or 80 gives index 0; other values are
                        // truncated to whole numbers and searched in the ring table.
                        if ((int)lastratio == 0 || (int)lastratio == 80)
                        {
                            volt = 0;
                        }
                        else
                        {
                            volt = (int)vt.RingRatio.IndexOf((float)(int)lastratio); // index
                        }
                    }
                    break;
                case INFORMATION.CPURatio:
                    {
                        int MinRaio = 0, MaxRaio = 0;
                        Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref MinRaio, ref MaxRaio);

                        // The minimum non-turbo ratio from the CPU service is the default,
                        // searched as a float in the multiplier table.
                        volt = (int)vt.Multiplier.IndexOf((float)MinRaio); // index
                    }
                    break;
                case INFORMATION.GPUFrequencyRatio:
                    {
                        if (SystemInfor((int)INFORMATION.GPUFrequency, 0) != "")
                        {
                            int GpuReg = 0;
                            // Reads 0xFED15998, a different address from the 0xFED15949 that
                            // getVol reads for the current GPU ratio, and looks it up in the same
                            // table.
                            GpuReg = Class_PELRAVELCommService.readMemory(0xFED15998);
                            volt = (int)vt.GPURatio.IndexOf(GpuReg);
                        }
                    }
                    break;
                case INFORMATION.VCCIn:
                    {
                        // 180000 sits at index 600 of Vol1 (120000 + 600 × 100); the
                        // negative-first test matters only for tables that start with an Auto
                        // entry, which buildVolTable1 does not add.
                        long Value = 180000;
                        if (vt.Vol1[0] < 0)
                            Value = -1;
                        volt = (int)vt.Vol1.IndexOf((long)Value);
                    }
                    break;
                case INFORMATION.CPUVcore:
                    {
                        // buildVolTable2 puts -1 first, so Value becomes -1 and the default is
                        // index 0, Auto.
                        long Value = 120000;

                        if (vt.Vol2[0] < 0)
                            Value = -1;

                        volt = (int)vt.Vol2.IndexOf((long)Value); // index
                    }
                    break;
                case INFORMATION.CPURingVol:
                    {
                        long Value = 120000;
                        if (vt.Vol3[0] < 0)
                            Value = -1;

                        volt = (int)vt.Vol3.IndexOf((long)Value);

                    }
                    break;
                case INFORMATION.PCHVcc1p05:// PCH 1.05V(V)
                    {
                        // Code 0 comes after the 35 codes 163 down to 129, so this returns 35,
                        // whose value is 105000.
                        volt = (int)vt.Vol4ToSMBVal.IndexOf(0);
                    }
                    break;
                case INFORMATION.PCHVccIO:
                    {
                        // Vol5 starts at 60000 in steps of 1000, so 120000 is found at index 60.
                        long Value = 120000;

                        if (vt.Vol5[0] < 0)
                            Value = -1;

                        volt = (int)vt.Vol5.IndexOf((long)Value);
                    }
                    break;
                case INFORMATION.PCHVrefCHAB:
                    {
                        long Value = 120000;

                        if (vt.Vol6[0] < 0)
                            Value = -1;

                        volt = (int)vt.Vol6.IndexOf((long)Value);
                    }
                    break;
                case INFORMATION.PCHVppCHAB:// DDR VDD1(V)
                    {
                        // Code 0 follows the 126 codes 254 down to 129, so this returns 126, value
                        // 250000.
                        volt = (int)vt.DDRRefToSMBVal.IndexOf(0);
                    }
                    break;
                case INFORMATION.PCHVppCHCD:// DDR VDD2(V)
                    {
                        volt = (int)vt.DDRRef2ToSMBVal.IndexOf(0);
                    }
                    break;
                case INFORMATION.PCHVrefCHCD:
                    {
                        // Code 0 ends the first run 96 down to 0, so this returns 96, value 60000.
                        volt = (int)vt.DDRRef3ToSMBVal.IndexOf(0);
                    }
                    break;
                case INFORMATION.DDRRef:
                    {
                        volt = (int)vt.DDRRef4ToSMBVal.IndexOf(0);
                    }
                    break;
                case INFORMATION.PCHVccStd:
                    {
                        // DDRRef5 begins with -1, so this returns index 0, Auto.
                        long Value = 100000;

                        if (vt.DDRRef5[0] < 0)
                            Value = -1;

                        volt = (int)vt.DDRRef5.IndexOf((long)Value);
                    }
                    break;
                case INFORMATION.PCHSpared0:// PCH 1.05V(V)
                    {
                        // Returns 35, value 105000, after the 35 codes 163 down to 129.
                        volt = (int)vt.DDRRef6ToSMBVal.IndexOf(0);
                    }
                    break;
                case INFORMATION.PCHSpared1:// PCH 1.5V(V)
                    {
                        // Returns 70, value 150000, after the 70 codes 198 down to 129.
                        volt = (int)vt.DDRRef7ToSMBVal.IndexOf(0);
                    }
                    break;
                case INFORMATION.CPUVoltageOffset:// CPU Core Volt Offset(V):
                case INFORMATION.CPURingVoltageOffset:
                case INFORMATION.CPUSAVoltageOffset:
                case INFORMATION.PCHIOAnalogVoltageOffset:
                case INFORMATION.CPUGTVoltageOffset:
                case INFORMATION.PCH1p5VoltageOffset:// PCH 1.5 Volt Offset:
                    {
                        // Offset 0 is the first entry of each offset table, so all six offset
                        // items default to index 0.
                        volt = (int)vt.VolOffset2.IndexOf((long)0);
                    }
                    break;
            }
            return volt;
        }
        /// <summary>
        /// True when the table entry at pos reaches its item's upper limit, and for FSB also when
        /// it is below 97; the literals equal the matching *_Upper entries, -1 Auto entries never
        /// reach them, and pos indexes the table directly so it must be in range.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool result = false;
            switch (((VOLTAGETYPE)Vtype))
            {
                case VOLTAGETYPE.FSB:
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper
                        || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        result = true;
                    break;
                case VOLTAGETYPE.VCCIN:
                    // Index 1100 holds 120000 + 1100 × 100 = 230000, the first VCCIN position that
                    // warns.
                    if (vt.Vol1[pos] >= 230000)//(int)VOLTAGE_THRESHOLD.Vol1_Upper
                        result = true;
                    break;
                case VOLTAGETYPE.VCORE:
                    // Index 501 of Vol2, after the Auto entry, holds 130000, the first Vcore
                    // position that warns.
                    if (vt.Vol2[pos] >= 130000)
                        result = true;
                    break;
                case VOLTAGETYPE.RING:
                    if (vt.Vol3[pos] >= 120000)
                        result = true;
                    break;
                case VOLTAGETYPE.VCCSA:
                    if (vt.Vol4[pos] >= 130000)
                        result = true;
                    break;
                case VOLTAGETYPE.VCCIO:
                    if (vt.Vol5[pos] >= 180000)
                        result = true;
                    break;
                case VOLTAGETYPE.VCCPLL:
                    if (vt.Vol6[pos] >= 180000)
                        result = true;
                    break;
                case VOLTAGETYPE.DRAM_VDD1:
                    if (vt.DDRRef[pos] >= 280000)
                        result = true;
                    break;
                case VOLTAGETYPE.DRAM_VDD2:
                    if (vt.DDRRef2[pos] >= 280000)
                        result = true;
                    break;
                case VOLTAGETYPE.IMC1_VTTL:
                    if (vt.DDRRef3[pos] >= 65000)
                        result = true;
                    break;
                case VOLTAGETYPE.IMC2_VTTL:
                    if (vt.DDRRef4[pos] >= 65000)
                        result = true;
                    break;
                case VOLTAGETYPE.VCCSTD:
                    if (vt.DDRRef5[pos] >= 120000)
                        result = true;
                    break;
                case VOLTAGETYPE.PCH_1p05V:
                    if (vt.DDRRef6[pos] >= 130000)
                        result = true;
                    break;
                case VOLTAGETYPE.PCH_1p5V:
                    if (vt.DDRRef7[pos] >= 165000)
                        result = true;
                    break;
                // Both items test VolOffset2; the offset tables are identical, so index 50 (5000)
                // is the first position that warns for either.
                case VOLTAGETYPE.VCORE_OFFSET:
                case VOLTAGETYPE.RING_OFFSET:
                    if (vt.VolOffset2[pos] >= 5000)
                        result = true;
                    break;
                case VOLTAGETYPE.SA_OFFSET:
                    // 10000 sits at index 100, the first SA offset position that warns.
                    if (vt.VolOffset3[pos] >= 10000)
                        result = true;
                    break;
                // IO, GT and PCH 1.5 V offsets share VolOffset4, with warnings from index 200
                // (20000).
                case VOLTAGETYPE.IO_OFFSET:
                case VOLTAGETYPE.GT_OFFSET:
                case VOLTAGETYPE.PCH15V_OFFSET:
                    if (vt.VolOffset4[pos] >= 20000)
                        result = true;
                    break;
            }

            return result;
        }
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string svalue;
            int ivalue;

            // Voltage Discount
            switch ((VOLTAGETYPE)Vtype)
            {
                case VOLTAGETYPE.FSB:
                    // FSB bounds are the indices of 97 and 103, falling back to the first and last
                    // index when either value is missing from the table.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = (vt.FSB.IndexOf(103) > -1) ? vt.FSB.IndexOf(103) : vt.FSB.Count - 1;
                    break;
                case VOLTAGETYPE.VCCIN:
                    // Vol1 holds 230000 exactly at index 1100, so maxIndex becomes 1100; a failed
                    // search would fall back to 0 for these voltage items.
                    svalue = vt.Vol1.OrderBy(p => GetVoltageDiscount(230000, p)).First().ToString();
                    ivalue = (int)Convert.ToDouble(svalue);
                    maxIndex = (vt.Vol1.IndexOf(ivalue) > -1) ? vt.Vol1.IndexOf(ivalue) : 0;
                    minIndex = 0;
                    break;
                case VOLTAGETYPE.VCORE:
                    svalue = vt.Vol2.OrderBy(p => GetVoltageDiscount(130000, p)).First().ToString();
                    ivalue = (int)Convert.ToDouble(svalue);
                    maxIndex = (vt.Vol2.IndexOf(ivalue) > -1) ? vt.Vol2.IndexOf(ivalue) : 0;
                    minIndex = 0;
                    break;
                case VOLTAGETYPE.RING:
                    svalue = vt.Vol3.OrderBy(p => GetVoltageDiscount(120000, p)).First().ToString();
                    ivalue = (int)Convert.ToDouble(svalue);
                    maxIndex = (vt.Vol3.IndexOf(ivalue) > -1) ? vt.Vol3.IndexOf(ivalue) : 0;
                    minIndex = 0;
                    break;
                case VOLTAGETYPE.VCCSA:
                    svalue = vt.Vol4.OrderBy(p => GetVoltageDiscount(130000, p)).First().ToString();
                    ivalue = (int)Convert.ToDouble(svalue);
                    maxIndex = (vt.Vol4.IndexOf(ivalue) > -1) ? vt.Vol4.IndexOf(ivalue) : 0;
                    minIndex = 0;
                    break;
                case VOLTAGETYPE.VCCIO:
                    svalue = vt.Vol5.OrderBy(p => GetVoltageDiscount(180000, p)).First().ToString();
                    ivalue = (int)Convert.ToDouble(svalue);
                    maxIndex = (vt.Vol5.IndexOf(ivalue) > -1) ? vt.Vol5.IndexOf(ivalue) : 0;
                    minIndex = 0;
                    break;
                case VOLTAGETYPE.VCCPLL:
                    svalue = vt.Vol6.OrderBy(p => GetVoltageDiscount(180000, p)).First().ToString();
                    ivalue = (int)Convert.ToDouble(svalue);
                    maxIndex = (vt.Vol6.IndexOf(ivalue) > -1) ? vt.Vol6.IndexOf(ivalue) : 0;
                    minIndex = 0;
                    break;
                case VOLTAGETYPE.DRAM_VDD1:
                    svalue = vt.DDRRef.OrderBy(p => GetVoltageDiscount(280000, p)).First().ToString();
                    ivalue = (int)Convert.ToDouble(svalue);
                    maxIndex = (vt.DDRRef.IndexOf(ivalue) > -1) ? vt.DDRRef.IndexOf(ivalue) : 0;
                    minIndex = 0;
                    break;
                case VOLTAGETYPE.DRAM_VDD2:
                    svalue = vt.DDRRef2.OrderBy(p => GetVoltageDiscount(280000, p)).First().ToString();
                    ivalue = (int)Convert.ToDouble(svalue);
                    maxIndex = (vt.DDRRef2.IndexOf(ivalue) > -1) ? vt.DDRRef2.IndexOf(ivalue) : 0;
                    minIndex = 0;
                    break;
                case VOLTAGETYPE.IMC1_VTTL:
                    // The nearest DDRRef3 entry to 65000 is 65000 itself, 60500 + (138 − 129) ×
                    // 500, at index 97 + 9 = 106.
                    svalue = vt.DDRRef3.OrderBy(p => GetVoltageDiscount(65000, p)).First().ToString();
                    ivalue = (int)Convert.ToDouble(svalue);
                    maxIndex = (vt.DDRRef3.IndexOf(ivalue) > -1) ? vt.DDRRef3.IndexOf(ivalue) : 0;
                    minIndex = 0;
                    break;
                case VOLTAGETYPE.IMC2_VTTL:
                    svalue = vt.DDRRef4.OrderBy(p => GetVoltageDiscount(65000, p)).First().ToString();
                    ivalue = (int)Convert.ToDouble(svalue);
                    maxIndex = (vt.DDRRef4.IndexOf(ivalue) > -1) ? vt.DDRRef4.IndexOf(ivalue) : 0;
                    minIndex = 0;
                    break;
                case VOLTAGETYPE.VCCSTD:
                    svalue = vt.DDRRef5.OrderBy(p => GetVoltageDiscount(120000, p)).First().ToString();
                    ivalue = (int)Convert.ToDouble(svalue);
                    maxIndex = (vt.DDRRef5.IndexOf(ivalue) > -1) ? vt.DDRRef5.IndexOf(ivalue) : 0;
                    minIndex = 0;
                    break;
                case VOLTAGETYPE.PCH_1p05V:
                    svalue = vt.DDRRef6.OrderBy(p => GetVoltageDiscount(130000, p)).First().ToString();
                    ivalue = (int)Convert.ToDouble(svalue);
                    maxIndex = (vt.DDRRef6.IndexOf(ivalue) > -1) ? vt.DDRRef6.IndexOf(ivalue) : 0;
                    minIndex = 0;
                    break;
                case VOLTAGETYPE.PCH_1p5V:
                    svalue = vt.DDRRef7.OrderBy(p => GetVoltageDiscount(165000, p)).First().ToString();
                    ivalue = (int)Convert.ToDouble(svalue);
                    maxIndex = (vt.DDRRef7.IndexOf(ivalue) > -1) ? vt.DDRRef7.IndexOf(ivalue) : 0;
                    minIndex = 0;
                    break;
                case VOLTAGETYPE.VCORE_OFFSET:
                case VOLTAGETYPE.RING_OFFSET:
                    svalue = vt.VolOffset1.OrderBy(p => GetVoltageDiscount(5000, p)).First().ToString();
                    ivalue = (int)Convert.ToDouble(svalue);
                    // Offset items fall back to the last index rather than 0 when the search
                    // fails; 5000 is found exactly at index 50.
                    maxIndex = (vt.VolOffset1.IndexOf(ivalue) > -1) ? vt.VolOffset1.IndexOf(ivalue) : vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;
                case VOLTAGETYPE.SA_OFFSET:
                    svalue = vt.VolOffset3.OrderBy(p => GetVoltageDiscount(10000, p)).First().ToString();
                    ivalue = (int)Convert.ToDouble(svalue);
                    maxIndex = (vt.VolOffset3.IndexOf(ivalue) > -1) ? vt.VolOffset3.IndexOf(ivalue) : vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;
                case VOLTAGETYPE.IO_OFFSET:
                case VOLTAGETYPE.GT_OFFSET:
                case VOLTAGETYPE.PCH15V_OFFSET:
                    svalue = vt.VolOffset4.OrderBy(p => GetVoltageDiscount(20000, p)).First().ToString();
                    ivalue = (int)Convert.ToDouble(svalue);
                    maxIndex = (vt.VolOffset4.IndexOf(ivalue) > -1) ? vt.VolOffset4.IndexOf(ivalue) : vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
            }
        }
        /// <summary>
        /// Absolute difference of two table values, computed as the square root of the squared
        /// difference after narrowing both to int: 130000 and 129900 give 100. It serves as the
        /// OrderBy key for nearest-value snapping.
        /// </summary>
        int GetVoltageDiscount(long a, long b)
        {
            int distance = (int)a - (int)b;
            double pow = Math.Pow(distance, 2);
            double sqrt = Math.Sqrt(pow);

            return (int)sqrt;
        }

        /// <summary>
        /// One read of SuperIO register 0x8B divided by 1000, without the zero-retry loop the rail
        /// readers below use.
        /// </summary>
        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
                m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B) / 1000.0f;

            return m_GPUSensorVolt;
        }

        /// <summary>
        /// With more than 7 cores it reads SuperIO register 0x8A up to seven times and falls back
        /// to MSR 0x198 when the result is below 0.5; with 7 or fewer, including the m_CoreNo
        /// default of 0, it reads the MSR directly.
        /// </summary>
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                uint eax = 0, edx = 0;
                if (m_CoreNo > 7)
                {
                    int i = 0;
                    do
                    {
                        m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A) / 1000.0f;

                        if (i > 5) break;
                        i++;
                    }
                    while (m_CPUSensorVolt <= 0);

                    if (m_CPUSensorVolt < 0.5f)
                    {
                        eax = Class_PELRAVELCommService.readMSR(0x198, ref edx);
                        // The whole edx is divided by 8192, so edx 9830 gives about 1.19995.
                        m_CPUSensorVolt = edx / 8192.0f;
                    }
                }
                else
                {
                    eax = Class_PELRAVELCommService.readMSR(0x198, ref edx);
                    m_CPUSensorVolt = edx / 8192.0f;
                }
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
                    // Scaled by 2 after / 1000, so a reading of 1650 returns 3.3.
                    m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x83) / 1000.0f * 2;

                    if (i > 5) break;
                    i++;
                }
                while (m_33SensorVolt <= 0);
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
                    // Scaled by 5 after / 1000, so a reading of 1000 returns 5.0.
                    m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x81) / 1000.0f * 5;

                    if (i > 5) break;
                    i++;
                }
                while (m_5SensorVolt <= 0);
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
                    // Scaled by 12 after / 1000, so a reading of 1000 returns 12.0.
                    m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x84) / 1000.0f * 12;

                    if (i > 5) break;
                    i++;
                }
                while (m_12SensorVolt <= 0);
            }
            return m_12SensorVolt;
        }

        /// <summary>
        /// Fills three parallel lists of 1841 entries for i = 0..1840: the code list holds i, Vol1
        /// holds 120000 + 100 × i (120000 to 304000), and VCCINToSMBVal holds 71 + i / 10 (71 to
        /// 255), so index 600 pairs 180000 with code 131.
        /// </summary>
        void buildVolTable1()
        {
            for (int i = 0; i <= 1840; i++)
            {
                vt.Vol1ToSMBVal.Add(i);
                vt.Vol1.Add(120000 + Math.Abs(i * 184000L / 1840));
                // Integer division makes ten neighbouring indices share one code: 0 to 9 all give
                // 71, and 1840 gives 255.
                VCCINToSMBVal.Add(71 + i / 10);
            }
        }

        /// <summary>
        /// Index 0 is the Auto marker -1 in both lists, followed by 1301 values 80000 + 100 × i for
        /// i = 0..1300, ending at 210000, so the table index is i + 1.
        /// </summary>
        void buildVolTable2()
        {
            long steps = 1300;
            long maxVol = 210000;

            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);
            for (int i = 0; i <= steps; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                // i × 130000 / 1300 is exact long arithmetic: i = 400 gives 120000 at index 401.
                vt.Vol2.Add(80000 + Math.Abs(i * (maxVol - 80000) / steps));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable2 for the ring table: -1 Auto at index 0, then 80000 to
        /// 210000 in steps of 100.
        /// </summary>
        void buildVolTable3()
        {
            long steps = 1300;
            long maxVol = 210000;

            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);
            for (int i = 0; i <= steps; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(80000 + Math.Abs(i * (maxVol - 80000) / steps));
            }
        }

        /// <summary>
        /// Two code runs: 163 down to 129 give 70000 to 104000, then 0 to 125 give 105000 to
        /// 230000, all in steps of 1000, so values rise steadily while codes jump from 129 to 0 at
        /// index 35.
        /// </summary>
        void buildVolTable4()
        {
            for (int i = 163; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                // (i − 163) × 34000 / −34 equals (163 − i) × 1000, so code 150 gives 83000.
                vt.Vol4.Add(70000 + Math.Abs((i - 163L) * 34000 / -34));
            }
            for (int i = 0; i <= 125; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(105000 + Math.Abs(i * 125000L / 125));
            }
        }

        /// <summary>
        /// Adds 60000, 61000 and so on up to and including 280000, 221 values; the loop ends only
        /// when vol equals maxVol exactly, which a 1000 step reaches. There is no code list, since
        /// setVol writes value / 100.
        /// </summary>
        void buildVolTable5()
        {
            long minVol = 60000;
            long maxVol = 280000;
            long vol = 0;
            int i = 0;
            do
            {
                vol = minVol + 1000L * i;
                vt.Vol5.Add(vol);
                i++;
            }
            while (vol != maxVol);
        }

        /// <summary>
        /// Same 221-entry list as buildVolTable5, for Vol6.
        /// </summary>
        void buildVolTable6()
        {
            long minVol = 60000;
            long maxVol = 280000;
            long vol = 0;
            int i = 0;
            do
            {
                vol = minVol + 1000L * i;
                vt.Vol6.Add(vol);
                i++;
            }
            while (vol != maxVol);
        }

        /// <summary>
        /// 991 entries, code i and offset i × 100 from 0 to 99000, so index equals code and equals
        /// value / 100.
        /// </summary>
        void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100L);
            }
        }

        /// <summary>
        /// Same contents as buildVolOffsetTable1, for VolOffset2.
        /// </summary>
        void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100L);
            }
        }

        /// <summary>
        /// Same contents, for VolOffset3.
        /// </summary>
        void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100L);
            }
        }

        /// <summary>
        /// Same contents, for VolOffset4.
        /// </summary>
        void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100L);
            }
        }

        /// <summary>
        /// Same contents, for VolOffset5.
        /// </summary>
        void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100L);
            }
        }

        /// <summary>
        /// Same contents, for VolOffset6.
        /// </summary>
        void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100L);
            }
        }

        /// <summary>
        /// Fills the list for one INFORMATION item; the three ratio tables are built only when
        /// empty, but the FSB table, fixed string lists and voltage tables are appended on every
        /// call, so each item should be built once. Voltage tables are built only when SystemInfor
        /// gives a label.
        /// </summary>
        void buildTable(int Vol)
        {
            switch ((INFORMATION)Vol)
            {
                case INFORMATION.GPUFrequencyRatio:
                    // The CPU helper fills the GPU ratio list by reference.
                    if (vt.GPURatio.Count == 0) CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case INFORMATION.PLLOVERRIDE:
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;
                case INFORMATION.CPURingRatio:
                    if (vt.RingRatio.Count == 0) CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case INFORMATION.CPURatio:
                    if (vt.Multiplier.Count == 0) CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case INFORMATION.CPUFSB:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case INFORMATION.VCCIn:
                    if (SystemInfor((int)INFORMATION.VCCIn, 0) != "") buildVolTable1();
                    break;
                case INFORMATION.CPUVcore:
                    if (SystemInfor((int)INFORMATION.CPUVcore, 0) != "") buildVolTable2();
                    break;
                case INFORMATION.CPURingVol:
                    if (SystemInfor((int)INFORMATION.CPURingVol, 0) != "") buildVolTable3();
                    break;
                case INFORMATION.PCHVcc1p05:
                    if (SystemInfor((int)INFORMATION.PCHVcc1p05, 0) != "") buildVolTable4();
                    break;
                case INFORMATION.PCHVccIO:
                    if (SystemInfor((int)INFORMATION.PCHVccIO, 0) != "") buildVolTable5();
                    break;
                case INFORMATION.PCHVrefCHAB:
                    if (SystemInfor((int)INFORMATION.PCHVrefCHAB, 0) != "") buildVolTable6();
                    break;
                case INFORMATION.PCHVppCHAB:
                    // PCHVppCHCD, PCHVrefCHCD and DDRRef below are also built when the PCHVppCHAB
                    // label is present.
                    if (SystemInfor((int)INFORMATION.PCHVppCHAB, 0) != "") buildRefVolTable();
                    break;
                case INFORMATION.PCHVppCHCD:
                    if (SystemInfor((int)INFORMATION.PCHVppCHAB, 0) != "") buildRefVolTable2();
                    break;
                case INFORMATION.PCHVrefCHCD:
                    if (SystemInfor((int)INFORMATION.PCHVppCHAB, 0) != "") buildRefVolTable3();
                    break;
                case INFORMATION.DDRRef:
                    if (SystemInfor((int)INFORMATION.PCHVppCHAB, 0) != "") buildRefVolTable4();
                    break;
                case INFORMATION.PCHVccStd:
                    if (SystemInfor((int)INFORMATION.PCHVccStd, 0) != "") buildRefVolTable5();
                    break;
                case INFORMATION.PCHSpared0:
                    if (SystemInfor((int)INFORMATION.PCHSpared0, 0) != "") buildRefVolTable6();
                    break;
                case INFORMATION.PCHSpared1:
                    if (SystemInfor((int)INFORMATION.PCHSpared1, 0) != "") buildRefVolTable7();
                    break;
                case INFORMATION.CPUVoltageOffset:
                    if (SystemInfor((int)INFORMATION.CPUVoltageOffset, 0) != "") buildVolOffsetTable1();
                    break;
                case INFORMATION.CPURingVoltageOffset:
                    if (SystemInfor((int)INFORMATION.CPURingVoltageOffset, 0) != "") buildVolOffsetTable2();
                    break;
                case INFORMATION.CPUSAVoltageOffset:
                    if (SystemInfor((int)INFORMATION.CPUSAVoltageOffset, 0) != "") buildVolOffsetTable3();
                    break;
                case INFORMATION.PCHIOAnalogVoltageOffset:
                    if (SystemInfor((int)INFORMATION.PCHIOAnalogVoltageOffset, 0) != "") buildVolOffsetTable4();
                    break;
                case INFORMATION.CPUGTVoltageOffset:
                    if (SystemInfor((int)INFORMATION.CPUGTVoltageOffset, 0) != "") buildVolOffsetTable5();
                    break;
                case INFORMATION.PCH1p5VoltageOffset:
                    if (SystemInfor((int)INFORMATION.PCH1p5VoltageOffset, 0) != "") buildVolOffsetTable6();
                    break;
                case INFORMATION.PHASE1:
                    // PHASE1 and PHASE2 each get Auto and Disable; getPhase reads csPhase2To6 at
                    // index value >> 4.
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                case INFORMATION.PHASE2:
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;
                case INFORMATION.FAN_THRESHOLD:
                    // Fifty entries, 100 rpm to 5000 rpm in steps of 100.
                    for (int i = 1; i <= 50; i++)
                        csFanThreshold.Add((i * 100) + " rpm");
                    break;
                case INFORMATION.FANCTL_CPU_1:
                case INFORMATION.FANCTL_CPU_2:
                    // Percent strings in the order setFanControl maps positions 0 to 3;
                    // FANCTL_CPU_1 and FANCTL_CPU_2 both reach here and append to the same
                    // csFanCtl.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }

        /// <summary>
        /// Codes 254 down to 129 give 124000 to 249000, then codes 0 to 127 give 250000 to 377000,
        /// in steps of 1000; 254 entries with code 0 at index 126.
        /// </summary>
        void buildRefVolTable()
        {
            for (int i = 254; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                // (i − 254) × 125000 / −125 equals (254 − i) × 1000, so code 200 gives 178000.
                vt.DDRRef.Add(124000 + Math.Abs((i - 254L) * 125000 / -125));
            }
            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs(i * 127000L / 127));
            }
        }

        /// <summary>
        /// Same contents as buildRefVolTable, for DDRRef2.
        /// </summary>
        void buildRefVolTable2()
        {
            for (int i = 254; i >= 129; i--)
            {
                vt.DDRRef2ToSMBVal.Add(i);
                vt.DDRRef2.Add(124000 + Math.Abs((i - 254L) * 125000 / -125));
            }
            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRef2ToSMBVal.Add(i);
                vt.DDRRef2.Add(250000 + Math.Abs(i * 127000L / 127));
            }
        }

        /// <summary>
        /// Steps of 500: codes 96 down to 0 give 12000 to 60000, then codes 129 to 254 give 60500
        /// to 123000, 223 entries with no gap in value at the joint.
        /// </summary>
        void buildRefVolTable3()
        {
            int step = 500;
            for (int i = 96; i >= 0; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                // Code 50 gives 12000 + 46 × 500 = 35000.
                vt.DDRRef3.Add(12000 + (96L - i) * step);
            }
            for (int i = 129; i <= 254; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60500 + (i - 129L) * step);
            }
        }

        /// <summary>
        /// Same contents as buildRefVolTable3, for DDRRef4.
        /// </summary>
        void buildRefVolTable4()
        {
            int step = 500;
            for (int i = 96; i >= 0; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(12000 + (96L - i) * step);
            }
            for (int i = 129; i <= 254; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60500 + (i - 129L) * step);
            }
        }

        /// <summary>
        /// Same layout as buildVolTable2: -1 Auto first, then 80000 to 210000 in steps of 100.
        /// </summary>
        void buildRefVolTable5()
        {
            long steps = 1300;
            long maxVol = 210000;

            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);
            for (int i = 0; i <= steps; i++)
            {
                vt.DDRRef5ToSMBVal.Add(i);
                vt.DDRRef5.Add(80000 + Math.Abs(i * (maxVol - 80000) / steps));
            }
        }

        /// <summary>
        /// Codes 163..129 give 70000..104000 and codes 0..127 give 105000..232000, in steps of
        /// 1000; like buildVolTable4 but two codes longer at the top.
        /// </summary>
        void buildRefVolTable6()
        {
            for (int i = 163; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(70000 + Math.Abs((i - 163L) * 34000 / -34));
            }
            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(105000 + Math.Abs(i * 127000L / 127));
            }
        }

        /// <summary>
        /// Codes 198 down to 129 give 80000 to 149000, then 0 to 80 give 150000 to 230000, in steps
        /// of 1000, with code 0 at index 70.
        /// </summary>
        void buildRefVolTable7()
        {
            for (int i = 198; i >= 129; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(80000 + Math.Abs((i - 198L) * 69000 / -69));
            }
            for (int i = 0; i <= 80; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(150000 + Math.Abs(i * 80000L / 80));
            }
        }

        /// <summary>
        /// Returns 0 for every type and value.
        /// </summary>
        public override int getIndexFromMBTable(int Type, byte result)
        {
            return 0;
        }

        //////////////////////////////////////////////////////////////////X99 FanControl////

        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            // Waits while a fan setter holds bsetFanControl; Join on the current thread cannot end
            // early, so each pass is a 50 ms pause. The fan is then read by a per-fan number (3,
            // 1, 0x11, 0x13, 0x15, 0x1), with FANCTL_SYS_4 sharing 0x1 with FANCTL_CPU_2.
            while (bsetFanControl)
            {
                Thread.CurrentThread.Join(50);
            }
            int mode = 0;
            switch ((FAN_TABLE)Fan)
            {
                case FAN_TABLE.FANCTL_CPU_1:
                    mode = Class_PELRAVELSuperIOService.hw_getnFanControl(3, ref CPUFanSpeed);
                    break;
                case FAN_TABLE.FANCTL_CPU_2:
                    mode = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;
                case FAN_TABLE.FANCTL_SYS_1:
                    mode = Class_PELRAVELSuperIOService.hw_getnFanControl(0x11, ref CPUFanSpeed);
                    break;
                case FAN_TABLE.FANCTL_SYS_2:
                    mode = Class_PELRAVELSuperIOService.hw_getnFanControl(0x13, ref CPUFanSpeed);
                    break;
                case FAN_TABLE.FANCTL_SYS_3:
                    mode = Class_PELRAVELSuperIOService.hw_getnFanControl(0x15, ref CPUFanSpeed);
                    break;
                case FAN_TABLE.FANCTL_SYS_4:
                    mode = Class_PELRAVELSuperIOService.hw_getnFanControl(0x1, ref CPUFanSpeed);
                    break;
            }
            // A fan value outside FAN_TABLE returns mode 0 and leaves CPUFanSpeed untouched.
            return mode;
        }

        /// <summary>
        /// Default mode from the DefaultValue list: index 46 for CPU 1, 45 for CPU 2 and SYS 4, 47
        /// to 49 for SYS 1 to 3; CPUFanSpeed is not written.
        /// </summary>
        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            int mode = 0;
            switch ((FAN_TABLE)Fan)
            {
                case FAN_TABLE.FANCTL_CPU_1:
                    mode = DefaultValue[46];
                    break;
                case FAN_TABLE.FANCTL_CPU_2:
                    mode = DefaultValue[45];
                    break;
                case FAN_TABLE.FANCTL_SYS_1:
                    mode = DefaultValue[47];
                    break;
                case FAN_TABLE.FANCTL_SYS_2:
                    mode = DefaultValue[48];
                    break;
                case FAN_TABLE.FANCTL_SYS_3:
                    mode = DefaultValue[49];
                    break;
                case FAN_TABLE.FANCTL_SYS_4:
                    mode = DefaultValue[45];
                    break;
            }
            return mode;
        }

        /// <summary>
        /// Sets a fixed duty: pos 0 to 3 give 100, 75, 50 and 25 percent, any other pos gives 50.
        /// For the fan's SuperIO channel it writes mode register 2, registers 53, 54 and 55 (the
        /// last with the PWM byte), then a flat curve at that percent, all with bsetFanControl
        /// raised so readers wait or skip.
        /// </summary>
        public override void setFanControl(int Fan, int pos)
        {
            bsetFanControl = true;
            int percent = 0;
            int hwPWMValue = 0;
            switch (pos)
            {
                case 0://100%
                    percent = 100;
                    // The PWM bytes are 255, 191, 127 and 63, each 64 below the previous one.
                    hwPWMValue = 0xFF;
                    break;
                case 1://75%
                    percent = 75;
                    hwPWMValue = 0xBF;
                    break;
                case 2://50%
                    percent = 50;
                    hwPWMValue = 0x7F;
                    break;
                case 3://25%
                    percent = 25;
                    hwPWMValue = 0x3F;
                    break;
                default:
                    percent = 50;
                    hwPWMValue = 0x7F;
                    break;
            }
            /* IO mode change */
            switch ((FAN_TABLE)Fan)
            {
                // Channel map used by the fan writers and readers here: CPU_1 to 2, CPU_2 to 1,
                // SYS_1 to 3, SYS_2 to 8, SYS_3 to 9, and SYS_4 to 1, the same channel as CPU_2.
                case FAN_TABLE.FANCTL_CPU_1:
                    {
                        //CTRL // IO bit
                        Class_PELRAVELSuperIOService.hw_setnFanMode(2, 2, 0x42); //ctrL IO mode

                        Class_PELRAVELSuperIOService.hw_setnFanMode(2, 53, 0); // CTRL

                        Class_PELRAVELSuperIOService.hw_setnFanMode(2, 54, 1);
                        Class_PELRAVELSuperIOService.hw_setnFanMode(2, 55, hwPWMValue);

                        // Both speed arguments are the chosen percent and the three temperature
                        // arguments 32, giving a flat curve; CPU channels end with 0x79 and system
                        // channels with 0x77.
                        Class_PELRAVELSuperIOService.hw_setFanTempControl(2, percent, percent, 32, 32, 32, 0x79);
                        //CTRL end
                    }
                    break;

                case FAN_TABLE.FANCTL_CPU_2:
                    {
                        //CTRL // IO bit
                        Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x42); //ctrL IO mode

                        Class_PELRAVELSuperIOService.hw_setnFanMode(1, 53, 0); // PWM% mode

                        Class_PELRAVELSuperIOService.hw_setnFanMode(1, 54, 1);
                        Class_PELRAVELSuperIOService.hw_setnFanMode(1, 55, hwPWMValue);

                        Class_PELRAVELSuperIOService.hw_setFanTempControl(1, percent, percent, 32, 32, 32, 0x79);
                        //CTRL end
                    }
                    break;

                case FAN_TABLE.FANCTL_SYS_1:
                    {

                        //CTRL // IO bit
                        Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, 0x42); //ctrL IO mode

                        Class_PELRAVELSuperIOService.hw_setnFanMode(3, 53, 0); // PWM%

                        Class_PELRAVELSuperIOService.hw_setnFanMode(3, 54, 1);
                        Class_PELRAVELSuperIOService.hw_setnFanMode(3, 55, hwPWMValue);

                        Class_PELRAVELSuperIOService.hw_setFanTempControl(3, percent, percent, 32, 32, 32, 0x77);


                    }
                    break;
                case FAN_TABLE.FANCTL_SYS_2:
                    {

                        //CTRL // IO bit
                        Class_PELRAVELSuperIOService.hw_setnFanMode(8, 2, 0x42); //ctrL IO mode

                        Class_PELRAVELSuperIOService.hw_setnFanMode(8, 53, 0); // PWM%

                        Class_PELRAVELSuperIOService.hw_setnFanMode(8, 54, 1);
                        Class_PELRAVELSuperIOService.hw_setnFanMode(8, 55, hwPWMValue);

                        Class_PELRAVELSuperIOService.hw_setFanTempControl(8, percent, percent, 32, 32, 32, 0x77);
                        //CTRL end
                    }
                    break;
                case FAN_TABLE.FANCTL_SYS_3:
                    {
                        //CTRL // IO bit
                        Class_PELRAVELSuperIOService.hw_setnFanMode(9, 2, 0x42); //ctrL IO mode

                        Class_PELRAVELSuperIOService.hw_setnFanMode(9, 53, 0); // PWM%

                        Class_PELRAVELSuperIOService.hw_setnFanMode(9, 54, 1);
                        Class_PELRAVELSuperIOService.hw_setnFanMode(9, 55, hwPWMValue);

                        Class_PELRAVELSuperIOService.hw_setFanTempControl(9, percent, percent, 32, 32, 32, 0x77);
                        //CTRL end
                    }
                    break;
                // Writes 0x40 instead of 0x42 to mode register 2, on channel 1, which FANCTL_CPU_2
                // also uses.
                case FAN_TABLE.FANCTL_SYS_4:
                    {
                        //CTRL // IO bit
                        Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x40); //ctrL IO mode

                        Class_PELRAVELSuperIOService.hw_setnFanMode(1, 53, 0); // PWM%

                        Class_PELRAVELSuperIOService.hw_setnFanMode(1, 54, 1);
                        Class_PELRAVELSuperIOService.hw_setnFanMode(1, 55, hwPWMValue);

                        Class_PELRAVELSuperIOService.hw_setFanTempControl(1, percent, percent, 32, 32, 32, 0x77);
                        //CTRL end
                    }
                    break;
            }
            // Releases the readers waiting in getFanControl and getFanTempControl2.
            bsetFanControl = false;
        }

        /// <summary>
        /// pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as
        /// setFanControl and csFanCtl.
        /// </summary>
        public override string FanControlPosToValue(int pos)
        {
            string sCalueOutput = "";
            // pos 1 gives 100 − 25 = 75, shown as "75 %"; pos is not range-checked, so 4 gives "0
            // %".
            int percent = 100 - (pos * 25);
            sCalueOutput = string.Format("{0}", percent);
            sCalueOutput += " %";
            return sCalueOutput;
        }
        /// <summary>
        /// After waiting for any fan setter, reads speed points from registers 39 to 42 and
        /// temperature points from 33 to 36 of the fan's channel; speeds are bytes turned into
        /// whole percent by (b / 255 × 1000 + 5) / 10 truncated, so 255 gives 100 and 0 gives 0.
        /// FANCTL_SYS_4 and unknown fans leave every output unchanged.
        /// </summary>
        public override void getFanTempControl2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed, ref int LowTemp, ref int sLowTemp, ref int sHighTemp, ref int HighTemp, bool HW2 = false)
        {
            while (bsetFanControl)
            {
                Thread.CurrentThread.Join(50);
            }
            byte mode = 0;
            switch ((FAN_TABLE)FanControl)
            {
                case FAN_TABLE.FANCTL_CPU_1:
                    mode = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 39);
                    // 128 / 255 × 1000 = 501.96, + 5 = 506.96, / 10 = 50.7, truncated to 50.
                    MinSpeed = (int)((mode / (float)255 * 1000 + 5f) / 10);

                    mode = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 40);
                    sMinSpeed = (int)((mode / (float)255 * 1000 + 5f) / 10);

                    mode = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 41);
                    sMaxSpeed = (int)((mode / (float)255 * 1000 + 5f) / 10);
                    mode = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 42);
                    MaxSpeed = (int)((mode / (float)255 * 1000 + 5f) / 10);

                    // Temperatures are the raw register byte, without scaling.
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 33);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 34);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 35);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 36);

                    break;

                case FAN_TABLE.FANCTL_CPU_2:
                    mode = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 39);
                    MinSpeed = (int)((mode / (float)255 * 1000 + 5f) / 10);

                    mode = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 40);
                    sMinSpeed = (int)((mode / (float)255 * 1000 + 5f) / 10);

                    mode = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 41);
                    sMaxSpeed = (int)((mode / (float)255 * 1000 + 5f) / 10);

                    mode = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 42);
                    MaxSpeed = (int)((mode / (float)255 * 1000 + 5f) / 10);

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 33);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 34);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 35);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 36);

                    break;

                case FAN_TABLE.FANCTL_SYS_1:
                    mode = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 39);
                    MinSpeed = (int)((mode / (float)255 * 1000 + 5f) / 10);

                    mode = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 40);
                    sMinSpeed = (int)((mode / (float)255 * 1000 + 5f) / 10);

                    mode = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 41);
                    sMaxSpeed = (int)((mode / (float)255 * 1000 + 5f) / 10);

                    mode = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 42);
                    MaxSpeed = (int)((mode / (float)255 * 1000 + 5f) / 10);

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 33);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 34);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 35);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 36);
                    break;

                case FAN_TABLE.FANCTL_SYS_2:
                    mode = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 39);
                    MinSpeed = (int)((mode / (float)255 * 1000 + 5f) / 10);

                    mode = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 40);
                    sMinSpeed = (int)((mode / (float)255 * 1000 + 5f) / 10);

                    mode = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 41);
                    sMaxSpeed = (int)((mode / (float)255 * 1000 + 5f) / 10);

                    mode = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 42);
                    MaxSpeed = (int)((mode / (float)255 * 1000 + 5f) / 10);

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 33);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 34);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 35);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 36);
                    break;
                case FAN_TABLE.FANCTL_SYS_3:
                    mode = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 39);
                    MinSpeed = (int)((mode / (float)255 * 1000 + 5f) / 10);

                    mode = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 40);
                    sMinSpeed = (int)((mode / (float)255 * 1000 + 5f) / 10);

                    mode = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 41);
                    sMaxSpeed = (int)((mode / (float)255 * 1000 + 5f) / 10);

                    mode = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 42);
                    MaxSpeed = (int)((mode / (float)255 * 1000 + 5f) / 10);

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 33);
                    sLowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 34);
                    sHighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 35);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 36);
                    break;
            }
        }
        /// <summary>
        /// Forwards the fan's channel (2, 1, 3, 8, 9 for CPU 1, CPU 2 and SYS 1 to 3) to the
        /// SuperIO service, which fills the four speeds; it does not wait for bsetFanControl, and
        /// FANCTL_SYS_4 leaves them unchanged.
        /// </summary>
        public override void getAutoFan2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed)
        {
            switch ((FAN_TABLE)FanControl)
            {
                case FAN_TABLE.FANCTL_CPU_1:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(2, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;

                case FAN_TABLE.FANCTL_CPU_2:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;

                case FAN_TABLE.FANCTL_SYS_1:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(3, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;

                case FAN_TABLE.FANCTL_SYS_2:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(8, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
                case FAN_TABLE.FANCTL_SYS_3:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(9, ref MinSpeed, ref sMinSpeed, ref sMaxSpeed, ref MaxSpeed);
                    break;
            }
        }
        /// <summary>
        /// Same conversion as getFanTempControl2 applied to DefaultValue: CPU 1 uses indices 10 to
        /// 17, CPU 2 1 to 8, SYS 1 19 to 26, SYS 2 28 to 35 and SYS 3 37 to 44, the first four of
        /// each group being speeds and the last four temperatures.
        /// </summary>
        public override void getDefaultFanTempControl2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed, ref int LowTemp, ref int sLowTemp, ref int sHighTemp, ref int HighTemp, bool HW2 = false)
        {
            byte mode = 0;
            switch ((FAN_TABLE)FanControl)
            {
                case FAN_TABLE.FANCTL_CPU_1:
                    // The (byte) cast keeps only the low 8 bits of the stored int, so 0x1FF would
                    // read as 255.
                    mode = (byte)DefaultValue[10];
                    MinSpeed = (int)((mode / (float)255 * 1000 + 5f) / 10);

                    mode = (byte)DefaultValue[11];
                    sMinSpeed = (int)((mode / (float)255 * 1000 + 5f) / 10);

                    mode = (byte)DefaultValue[12];
                    sMaxSpeed = (int)((mode / (float)255 * 1000 + 5f) / 10);

                    mode = (byte)DefaultValue[13];
                    MaxSpeed = (int)((mode / (float)255 * 1000 + 5f) / 10);

                    LowTemp = (byte)DefaultValue[14];
                    sLowTemp = (byte)DefaultValue[15];
                    sHighTemp = (byte)DefaultValue[16];
                    HighTemp = (byte)DefaultValue[17];

                    break;

                case FAN_TABLE.FANCTL_CPU_2:
                    mode = (byte)DefaultValue[1];
                    MinSpeed = (int)((mode / (float)255 * 1000 + 5f) / 10);

                    mode = (byte)DefaultValue[2];
                    sMinSpeed = (int)((mode / (float)255 * 1000 + 5f) / 10);

                    mode = (byte)DefaultValue[3];
                    sMaxSpeed = (int)((mode / (float)255 * 1000 + 5f) / 10);

                    mode = (byte)DefaultValue[4];
                    MaxSpeed = (int)((mode / (float)255 * 1000 + 5f) / 10);

                    LowTemp = (byte)DefaultValue[5];
                    sLowTemp = (byte)DefaultValue[6];
                    sHighTemp = (byte)DefaultValue[7];
                    HighTemp = (byte)DefaultValue[8];

                    break;

                case FAN_TABLE.FANCTL_SYS_1:
                    mode = (byte)DefaultValue[19];
                    MinSpeed = (int)((mode / (float)255 * 1000 + 5f) / 10);

                    mode = (byte)DefaultValue[20];
                    sMinSpeed = (int)((mode / (float)255 * 1000 + 5f) / 10);

                    mode = (byte)DefaultValue[21];
                    sMaxSpeed = (int)((mode / (float)255 * 1000 + 5f) / 10);

                    mode = (byte)DefaultValue[22];
                    MaxSpeed = (int)((mode / (float)255 * 1000 + 5f) / 10);

                    LowTemp = (byte)DefaultValue[23];
                    sLowTemp = (byte)DefaultValue[24];
                    sHighTemp = (byte)DefaultValue[25];
                    HighTemp = (byte)DefaultValue[26];

                    break;

                case FAN_TABLE.FANCTL_SYS_2:
                    mode = (byte)DefaultValue[28];
                    MinSpeed = (int)((mode / (float)255 * 1000 + 5f) / 10);

                    mode = (byte)DefaultValue[29];
                    sMinSpeed = (int)((mode / (float)255 * 1000 + 5f) / 10);

                    mode = (byte)DefaultValue[30];
                    sMaxSpeed = (int)((mode / (float)255 * 1000 + 5f) / 10);

                    mode = (byte)DefaultValue[31];
                    MaxSpeed = (int)((mode / (float)255 * 1000 + 5f) / 10);

                    LowTemp = (byte)DefaultValue[32];
                    sLowTemp = (byte)DefaultValue[33];
                    sHighTemp = (byte)DefaultValue[34];
                    HighTemp = (byte)DefaultValue[35];
                    break;
                case FAN_TABLE.FANCTL_SYS_3:
                    mode = (byte)DefaultValue[37];
                    MinSpeed = (int)((mode / (float)255 * 1000 + 5f) / 10);

                    mode = (byte)DefaultValue[38];
                    sMinSpeed = (int)((mode / (float)255 * 1000 + 5f) / 10);

                    mode = (byte)DefaultValue[39];
                    sMaxSpeed = (int)((mode / (float)255 * 1000 + 5f) / 10);

                    mode = (byte)DefaultValue[40];
                    MaxSpeed = (int)((mode / (float)255 * 1000 + 5f) / 10);

                    LowTemp = (byte)DefaultValue[41];
                    sLowTemp = (byte)DefaultValue[42];
                    sHighTemp = (byte)DefaultValue[43];
                    HighTemp = (byte)DefaultValue[44];
                    break;
            }
        }
        /// <summary>
        /// Writes a full curve for one fan with bsetFanControl raised: mode register 2 first, then
        /// the eight points with 0x79 for CPU channels or 0x77 for system channels, then register
        /// 53 set to 101, a 150 ms pause and register 54 cleared. FANCTL_SYS_4 has no case and is
        /// left untouched.
        /// </summary>
        public override void setFanTempControl2(int FanControl, int MinSpeed, int sMinSpeed, int sMaxSpeed, int MaxSpeed, int LowTemp, int sLowTemp, int sHighTemp, int HighTemp, bool HW2 = false)
        {
            bsetFanControl = true;
            switch ((FAN_TABLE)FanControl)
            {
                case FAN_TABLE.FANCTL_CPU_1:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 2, 0x42); //ctrL IO mode
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x79); //setting

                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 53, 101); // a357fan
                    // Join on the current thread only waits, giving a 150 ms gap between the
                    // register 53 and 54 writes.
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 54, 0); // a357fan
                    break;

                case FAN_TABLE.FANCTL_CPU_2:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x42); //ctrL IO mode

                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x79); //setting

                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 53, 101); // a357fan
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 54, 0); // a357fan
                    break;

                case FAN_TABLE.FANCTL_SYS_1:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, 0x42); //ctrL IO mode

                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x77); //setting


                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 53, 101); // a357fan
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 54, 0); // a357fan
                    break;

                case FAN_TABLE.FANCTL_SYS_2:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 2, 0x42); //ctrL IO mode

                    Class_PELRAVELSuperIOService.hw_setFanTempControl(8, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x77); //setting

                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 53, 101); // a357fan
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 54, 0); // a357fan
                    break;
                case FAN_TABLE.FANCTL_SYS_3:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 2, 0x42); //ctrL IO mode

                    Class_PELRAVELSuperIOService.hw_setFanTempControl(9, MinSpeed, sMinSpeed, sMaxSpeed, MaxSpeed, LowTemp, sLowTemp, sHighTemp, HighTemp, 0x77); //setting

                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 53, 101); // a357fan
                    Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 54, 0); // a357fan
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
        /// Reports false for a flat curve, when registers 39 to 42 (the speed points read by
        /// getFanTempControl2, whatever the local names say) all hold the same value. FANCTL_SYS_4
        /// instead tests channel 1: false when mode register 2 has a zero upper nibble or register
        /// 36 is below 40. Unknown fans give true.
        /// </summary>
        public override bool GetFanMode(int Fan)
        {
            int mode = 0;
            int maxTemp = 0;

            int sMinSpeed = 0, sMaxSpeed = 0, LowTemp = 0, sHighTemp = 0;
            switch ((FAN_TABLE)Fan)
            {
                case FAN_TABLE.FANCTL_CPU_1:
                    sMinSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 39);
                    sMaxSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 40);
                    LowTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 41);
                    sHighTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 42);

                    // Example: 128, 128, 128, 128 returns false, while 64, 96, 160, 255 returns
                    // true.
                    if (sMinSpeed == sMaxSpeed && sMaxSpeed == LowTemp && LowTemp == sHighTemp) return false;

                    break;

                case FAN_TABLE.FANCTL_CPU_2:
                    sMinSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 39);
                    sMaxSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 40);
                    LowTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 41);
                    sHighTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 42);

                    if (sMinSpeed == sMaxSpeed && sMaxSpeed == LowTemp && LowTemp == sHighTemp) return false;

                    break;

                case FAN_TABLE.FANCTL_SYS_1:
                    sMinSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 39);
                    sMaxSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 40);
                    LowTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 41);
                    sHighTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 42);

                    if (sMinSpeed == sMaxSpeed && sMaxSpeed == LowTemp && LowTemp == sHighTemp) return false;

                    break;

                case FAN_TABLE.FANCTL_SYS_2:
                    sMinSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 39);
                    sMaxSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 40);
                    LowTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 41);
                    sHighTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 42);
                    
                    if (sMinSpeed == sMaxSpeed && sMaxSpeed == LowTemp && LowTemp == sHighTemp) return false;
                    
                    break;
                case FAN_TABLE.FANCTL_SYS_3:
                    sMinSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 39);
                    sMaxSpeed = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 40);
                    LowTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 41);
                    sHighTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 42);
                    
                    if (sMinSpeed == sMaxSpeed && sMaxSpeed == LowTemp && LowTemp == sHighTemp) return false;
                    
                    break;
                case FAN_TABLE.FANCTL_SYS_4:
                    mode = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 2);
                    maxTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 36);
                    if ((mode & 0xF0) == 0 || (maxTemp) < 40) return false;

                    break;
            }
            return true;
        }

        /// <summary>
        /// Same tests on DefaultValue entries 10 to 13, 1 to 4, 19 to 22, 28 to 31 and 37 to 40;
        /// FANCTL_SYS_4 uses index 0 as the mode and index 8 as the temperature.
        /// </summary>
        public override bool GetDefaultFanMode(int Fan)
        {
            int mode = 0;
            int maxTemp = 0;

            int sMinSpeed = 0, sMaxSpeed = 0, LowTemp = 0, sHighTemp = 0;
            switch ((FAN_TABLE)Fan)
            {
                case FAN_TABLE.FANCTL_CPU_1:
                    sMinSpeed = DefaultValue[10];
                    sMaxSpeed = DefaultValue[11];
                    LowTemp = DefaultValue[12];
                    sHighTemp = DefaultValue[13];

                    if (sMinSpeed == sMaxSpeed && sMaxSpeed == LowTemp && LowTemp == sHighTemp) return false;

                    break;

                case FAN_TABLE.FANCTL_CPU_2:
                    sMinSpeed = DefaultValue[1];
                    sMaxSpeed = DefaultValue[2];
                    LowTemp = DefaultValue[3];
                    sHighTemp = DefaultValue[4];

                    if (sMinSpeed == sMaxSpeed && sMaxSpeed == LowTemp && LowTemp == sHighTemp) return false;

                    break;

                case FAN_TABLE.FANCTL_SYS_1:
                    sMinSpeed = DefaultValue[19];
                    sMaxSpeed = DefaultValue[20];
                    LowTemp = DefaultValue[21];
                    sHighTemp = DefaultValue[22];
                    if (sMinSpeed == sMaxSpeed && sMaxSpeed == LowTemp && LowTemp == sHighTemp) return false;

                    break;

                case FAN_TABLE.FANCTL_SYS_2:
                    sMinSpeed = DefaultValue[28];
                    sMaxSpeed = DefaultValue[29];
                    LowTemp = DefaultValue[30];
                    sHighTemp = DefaultValue[31];

                    if (sMinSpeed == sMaxSpeed && sMaxSpeed == LowTemp && LowTemp == sHighTemp) return false;

                    break;
                case FAN_TABLE.FANCTL_SYS_3:
                    sMinSpeed = DefaultValue[37];
                    sMaxSpeed = DefaultValue[38];
                    LowTemp = DefaultValue[39];
                    sHighTemp = DefaultValue[40];

                    if (sMinSpeed == sMaxSpeed && sMaxSpeed == LowTemp && LowTemp == sHighTemp) return false;

                    break;
                case FAN_TABLE.FANCTL_SYS_4:
                    mode = DefaultValue[0];
                    maxTemp = DefaultValue[8];
                    if ((mode & 0xF0) == 0 || (maxTemp) < 40) return false;

                    break;
            }
            return true;
        }

        /// <summary>
        /// Returns 0.0 for every channel, and the power-card formatters below feed that into their
        /// formulas.
        /// </summary>
        public override double getPowerCardValue(int pw)
        {
            return 0.0;
        }

        /// <summary>
        /// Multiplies the channel reading by 8 and prints four decimals, so the 0.0 reading gives
        /// "0.0000".
        /// </summary>
        public override string getPowerCardVoltValue(int pw)
        {
            string sCalueOutput = "";

            double vol = getPowerCardValue(pw);
            sCalueOutput = (vol * 8).ToString("#0.0000");

            return sCalueOutput;
        }

        /// <summary>
        /// Sums the three bracketed terms of the formula in the block comment, without the 3.3, 5
        /// and 12 factors, and adds an A suffix; with all readings 0.0 the terms are 1, 0 and 1 −
        /// 80.832 / 88.9467 = 0.0912, printed as "01.09 A".
        /// </summary>
        public override string getPowerCardAmpValue()
        {
            /*
             WATT	(3.3V×((Outside ×8)/54.214 +1))
                        +
                        (5V×((Inside ×8)/52.56959))
                        +
                        (12V×((Central ×8-80.832)/88.9467 +1))
             AMP	WATT / VOLT
             3.3v = 3300mV
             5v = 5000mV
             12v =12000mV
             */
            double Amp = 0.0;
            double vol1 = 0.0;
            double vol2 = 0.0;
            double vol3 = 0.0;

            vol1 = getPowerCardValue((int)POWERCARD.V1);
            vol2 = getPowerCardValue((int)POWERCARD.V2);
            vol3 = getPowerCardValue((int)POWERCARD.V3);

            vol1 = (vol1 * 8 / 54.214 + 1);
            vol2 = (vol2 * 8 / 52.56959);
            vol3 = ((vol3 * 8 - 80.832) / 88.9467 + 1);

            Amp = vol1 + vol2 + vol3;
            string sCalueOutput = string.Format("{0:00.00} A", Amp);

            return sCalueOutput;
        }
        /// <summary>
        /// Applies the block comment's formula, each term times its rail voltage; with all readings
        /// 0.0 it gives 3.3 + 0 + 12 × 0.0912 = 4.39, printed as "04.39 W".
        /// </summary>
        public override string getPowerCardWattValue()
        {
            /*
             WATT	(3.3V×((Outside ×8)/54.214 +1))
                        +
                        (5V×((Inside ×8)/52.56959))
                        +
                        (12V×((Central ×8-80.832)/88.9467 +1))
             AMP	WATT / VOLT
             3.3v = 3300mV
             5v = 5000mV
             12v =12000mV
             */
            double watt = 0.0;
            double vol1 = 0.0;
            double vol2 = 0.0;
            double vol3 = 0.0;

            vol1 = getPowerCardValue((int)POWERCARD.V1);
            vol2 = getPowerCardValue((int)POWERCARD.V2);
            vol3 = getPowerCardValue((int)POWERCARD.V3);

            vol1 = (vol1 * 8 / 54.214 + 1) * 3.3;
            vol2 = (vol2 * 8 / 52.56959) * 5;
            vol3 = ((vol3 * 8 - 80.832) / 88.9467 + 1) * 12;

            watt = vol1 + vol2 + vol3;
            string sCalueOutput = string.Format("{0:00.00} W", watt);

            return sCalueOutput;
        }
        /// <summary>
        /// Converts a single channel, and a reading of 0 or below, which includes
        /// getPowerCardValue's 0.0, gives "00.00 W" instead of the constant terms.
        /// </summary>
        public override string getPowerCardWattValue(int pw)
        {
            double watt = 0.0;

            watt = getPowerCardValue(pw);
            if (watt > 0)
                switch (pw)
                {
                    case (int)POWERCARD.V1:
                        watt = (watt * 8 / 54.214 + 1) * 3.3;
                        break;
                    case (int)POWERCARD.V2:
                        watt = (watt * 8 / 52.56959) * 5;
                        break;
                    case (int)POWERCARD.V3:
                        watt = ((watt * 8 - 80.832) / 88.9467 + 1) * 12;
                        break;
                }
            else
                watt = 0;
            string sCalueOutput = string.Format("{0:00.00} W", watt);

            return sCalueOutput;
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
        /// Applies the preset chosen by GPMode: 0 sets phases 2 to 6 to 1 and PHASE1 to a value
        /// parsed from the PHASELED2 label, while 1 and 2 set every phase to 0. Each phase step
        /// runs only when SystemInfor labels that phase, and the stored setVol call is replayed
        /// afterwards.
        /// </summary>
        public override void runGPMode()
        {
            switch (GPMode)
            {
                case 0:// ECO
                    if (SystemInfor((int)INFORMATION.PHASE1, 0) != "") setPhase((int)INFORMATION.PHASE1, (int)Convert.ToDouble(SystemInfor((int)INFORMATION.PHASELED2, 8)));
                    if (SystemInfor((int)INFORMATION.PHASE2, 0) != "") setPhase((int)INFORMATION.PHASE2, 1);
                    if (SystemInfor((int)INFORMATION.PHASE3, 0) != "") setPhase((int)INFORMATION.PHASE3, 1);
                    if (SystemInfor((int)INFORMATION.PHASE4, 0) != "") setPhase((int)INFORMATION.PHASE4, 1);
                    if (SystemInfor((int)INFORMATION.PHASE5, 0) != "") setPhase((int)INFORMATION.PHASE5, 1);
                    if (SystemInfor((int)INFORMATION.PHASE6, 0) != "") setPhase((int)INFORMATION.PHASE6, 1);

                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);

                    break;
                case 1://GameOver
                    if (SystemInfor((int)INFORMATION.PHASE1, 0) != "") setPhase((int)INFORMATION.PHASE1, 0);
                    if (SystemInfor((int)INFORMATION.PHASE2, 0) != "") setPhase((int)INFORMATION.PHASE2, 0);
                    if (SystemInfor((int)INFORMATION.PHASE3, 0) != "") setPhase((int)INFORMATION.PHASE3, 0);
                    if (SystemInfor((int)INFORMATION.PHASE4, 0) != "") setPhase((int)INFORMATION.PHASE4, 0);
                    if (SystemInfor((int)INFORMATION.PHASE5, 0) != "") setPhase((int)INFORMATION.PHASE5, 0);
                    if (SystemInfor((int)INFORMATION.PHASE6, 0) != "") setPhase((int)INFORMATION.PHASE6, 0);

                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;
                case 2:// DEFAULT
                    if (SystemInfor((int)INFORMATION.PHASE1, 0) != "") setPhase((int)INFORMATION.PHASE1, 0);
                    if (SystemInfor((int)INFORMATION.PHASE2, 0) != "") setPhase((int)INFORMATION.PHASE2, 0);
                    if (SystemInfor((int)INFORMATION.PHASE3, 0) != "") setPhase((int)INFORMATION.PHASE3, 0);
                    if (SystemInfor((int)INFORMATION.PHASE4, 0) != "") setPhase((int)INFORMATION.PHASE4, 0);
                    if (SystemInfor((int)INFORMATION.PHASE5, 0) != "") setPhase((int)INFORMATION.PHASE5, 0);
                    if (SystemInfor((int)INFORMATION.PHASE6, 0) != "") setPhase((int)INFORMATION.PHASE6, 0);

                    // Needs vtt of at least 1 so that vtt − 1 is still a valid position.
                    if (vttVol >= 0 && vtt >= 1)
                        setVol(vttVol, vtt - 1);
                    break;
            }
        }
        /// <summary>
        /// Returns the efficiency percentage from getEfficiency; the random value is used only when
        /// that percentage is negative.
        /// </summary>
        public override double getPowerSaving(bool bHWAction = false)
        {
            int TotalCurrent = (int)getIout(bHWAction);
            if (TotalCurrent > 100)
                TotalCurrent = 90;

            double EfficiencyPercent = getEfficiency(bHWAction);

            Random random = new Random();
            // Next(1, 10) yields 1 to 9, and 2 / totalRandom is integer division before
            // conversion, so the fallback is 2, 1 or 0.
            int totalRandom = random.Next(1, 10);
            if (EfficiencyPercent < 0)
                EfficiencyPercent = 2 / totalRandom;

            return EfficiencyPercent;
        }
        /// <summary>
        /// Formats getPowerSaving with its default false flag to one decimal, so 87.24 becomes
        /// "87.2 %".
        /// </summary>
        public override string getPowerSavingValue()
        {
            string sCalueOutput = "";
            sCalueOutput = string.Format("{0:00.0} %", getPowerSaving());

            return sCalueOutput;
        }
        public override void setOCMode(int _mode)
        {
            this.OCMode = _mode;
        }
        public override int getOCMode()
        {
            return OCMode;
        }
        /// <summary>
        /// With bHWAction the cached flag is reset to 0, which makes the result true; without it
        /// the result is false.
        /// </summary>
        public override bool checkOCGenie(bool bHWAction = false)
        {
            bool ret = false;
            if (bHWAction)
            {
                m_OCGenie = 0;// forever not OC genie

                ret = ((m_OCGenie == 1) ? false : true);
            }
            return ret;
        }

        /// <summary>
        /// Returns the inverse of the cached state; only PHASELED2 reads hardware, enabling GPIO
        /// (5, 1) and reading its output so that 0 reports on, while other labelled LEDs set their
        /// cache to true and report off.
        /// </summary>
        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool bON = false;
            switch ((INFORMATION)LED)
            {
                case INFORMATION.PHASELED1:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)INFORMATION.PHASELED1, 0) != "")
                        {
                            m_Led1 = true;
                        }
                    }
                    bON = m_Led1 == true ? false : true;
                    break;
                case INFORMATION.PHASELED2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)INFORMATION.PHASELED2, 0) != "")
                        {
                            Class_PELRAVELSuperIOService.hw_enableGPIO(5, 1);
                            m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(5, 1));
                        }
                    }
                    bON = m_Led2 == true ? false : true;
                    break;
                case INFORMATION.PHASELED3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)INFORMATION.PHASELED3, 0) != "")
                        {
                            m_Led3 = true;
                        }
                    }
                    bON = m_Led3 == true ? false : true;
                    break;
                case INFORMATION.PHASELED4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)INFORMATION.PHASELED4, 0) != "")
                        {
                            m_Led4 = true;
                        }
                    }
                    bON = m_Led4 == true ? false : true;
                    break;
                case INFORMATION.PHASELED5:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)INFORMATION.PHASELED5, 0) != "")
                        {
                            m_Led5 = true;
                        }
                    }
                    bON = m_Led5 == true ? false : true;
                    break;
                case INFORMATION.PHASELED6:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)INFORMATION.PHASELED6, 0) != "")
                        {
                            m_Led6 = true;
                        }
                    }
                    bON = m_Led6 == true ? false : true;
                    break;
                case INFORMATION.PHASELED7:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)INFORMATION.PHASELED7, 0) != "")
                        {
                            m_Led7 = true;
                        }
                    }
                    bON = m_Led7 == true ? false : true;
                    break;
            }
            return bON;
        }
        /// <summary>
        /// Only PHASELED2 has an effect: ON writes 0 and OFF writes 1 to GPIO (5, 1), matching
        /// getPhaseLED's reading of 0 as on.
        /// </summary>
        public override void setPhaseLED(int LED, bool ON)
        {
            switch ((INFORMATION)LED)
            {
                case INFORMATION.PHASELED1:
                    {
                        if (SystemInfor((int)INFORMATION.PHASELED1, 0) != "")
                        {
                        }
                    }
                    break;
                case INFORMATION.PHASELED2:
                    {
                        if (SystemInfor((int)INFORMATION.PHASELED2, 0) != "")
                            Class_PELRAVELSuperIOService.hw_setOutputGPIO(5, 1, ON ? 0 : 1, -1, -1, -1);
                    }
                    break;
                case INFORMATION.PHASELED3:
                    {
                        if (SystemInfor((int)INFORMATION.PHASELED3, 0) != "")
                        {
                        }
                    }
                    break;
                case INFORMATION.PHASELED4:
                    {
                        if (SystemInfor((int)INFORMATION.PHASELED4, 0) != "")
                        {
                        }
                    }
                    break;
                case INFORMATION.PHASELED5:
                    {
                        if (SystemInfor((int)INFORMATION.PHASELED5, 0) != "")
                        {
                        }
                    }
                    break;
                case INFORMATION.PHASELED6:
                    {
                        if (SystemInfor((int)INFORMATION.PHASELED6, 0) != "")
                        {
                        }
                    }
                    break;
                case INFORMATION.PHASELED7:
                    {
                        if (SystemInfor((int)INFORMATION.PHASELED7, 0) != "")
                        {
                        }
                    }
                    break;
            }
        }
        /// <summary>
        /// Converts a raw byte with one of two quadratics split at 0x80 and truncates: 64 gives
        /// −0.0013 × 4096 + 0.8832 × 64 + 60.623 = 111.8, so 111, and 128 gives −0.0029 × 16384 −
        /// 0.1207 × 128 + 111.63 = 48.7, so 48.
        /// </summary>
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            double celsius;
            if (MOSTemp < 0x80)
                celsius = -0.0013 * (MOSTemp * MOSTemp) + 0.8832 * (MOSTemp) + 60.623;
            else
                celsius = -0.0029 * (MOSTemp * MOSTemp) - 0.1207 * (MOSTemp) + 111.63;
            return (int)celsius;
        }

        public override double getIin(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(m_Vin, 0);
        }

        /// <summary>
        /// As in getVin and getVout, the bHWAction branch is empty, so the stored field is
        /// returned, floored at 0.
        /// </summary>
        public override double getIout(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }

            return Math.Max(m_Iout, 0);
        }

        public override double getVin(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(m_Vin, 0);
        }

        public override double getVout(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(m_Vout, 0);
        }

        /// <summary>
        /// Product of getVin and getIin under the same flag; getPout multiplies getIout by getVout
        /// the same way.
        /// </summary>
        public override double getPin(bool bHWAction = false)
        {
            return (getVin(bHWAction) * getIin(bHWAction));
        }

        public override double getPout(bool bHWAction = false)
        {
            return (getIout(bHWAction) * getVout(bHWAction));
        }

        /// <summary>
        /// Percentage pout / pin × 100; anything above 100 becomes 90 and negatives are raised to
        /// 0, so pout 45 and pin 50 give 90.
        /// </summary>
        public override double getEfficiency(bool bHWAction = false)
        {
            double per = 0.0;

            double pin = getPin(bHWAction);
            double pout = getPout(bHWAction);

            per = (pout / pin) * 100;
            if (per > 100)
                per = 90;

            return Math.Max(per, 0);
        }

        /// <summary>
        /// The format pads to two integer digits and three decimals, so 5.5 prints as "05.500 W".
        /// </summary>
        public override string getPoutValue()
        {
            string sCalueOutput = "";
            sCalueOutput = string.Format("{0:00.000} W", getPout());

            return sCalueOutput;
        }
        public override string getEfficiencyValue()
        {
            string sCalueOutput = "";
            sCalueOutput = string.Format("{0:00.0} %", getEfficiency());

            return sCalueOutput;
        }
        /// <summary>
        /// Asks the uP1618 field about device value 0x8A with apsconfig; getPhase1 turns a false
        /// result into bit 4 of its value.
        /// </summary>
        public override bool checkCPUAutoPhase()
        {
            return uP1618.checkCPUAutoPhase(0x8A, apsconfig);
        }

        /// <summary>
        /// For PHASE1 the cached value has the mode flag in bit 4 and the count in the low nibble,
        /// and sPhase shows the count, e.g. 0x14 gives "4 phase". PHASE2 to PHASE6 show
        /// csPhase2To6[value &gt;&gt; 4], which for their 0 or 1 values is entry 0.
        /// </summary>
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int value = 0;

            int rawdata = Phase;
            switch ((INFORMATION)rawdata)
            {
                case INFORMATION.PHASE1:
                    if (bHWAction)
                        if (SystemInfor((int)INFORMATION.PHASE1, 0) != "")
                            m_Phase1 = getPhase1();

                    value = m_Phase1;

                    sPhase = Convert.ToString(value & 0xF) + " phase";
                    break;
                case INFORMATION.PHASE2:
                    if (bHWAction)
                        if (SystemInfor((int)INFORMATION.PHASE2, 0) != "")
                            m_Phase2 = getPhase2();

                    value = m_Phase2;

                    sPhase = csPhase2To6[value >> 4].ToString();
                    break;
                case INFORMATION.PHASE3:
                    if (bHWAction)
                        if (SystemInfor((int)INFORMATION.PHASE3, 0) != "")
                            m_Phase3 = getPhase3();

                    value = m_Phase3;

                    sPhase = csPhase2To6[value >> 4].ToString();
                    break;
                case INFORMATION.PHASE4:
                    if (bHWAction)
                        if (SystemInfor((int)INFORMATION.PHASE4, 0) != "")
                            m_Phase4 = getPhase4();

                    value = m_Phase4;

                    sPhase = csPhase2To6[value >> 4].ToString();
                    break;
                case INFORMATION.PHASE5:
                    if (bHWAction)
                        if (SystemInfor((int)INFORMATION.PHASE5, 0) != "")
                            m_Phase5 = getPhase5();

                    value = m_Phase5;

                    sPhase = csPhase2To6[value >> 4].ToString();
                    break;
                case INFORMATION.PHASE6:
                    if (bHWAction)
                        if (SystemInfor((int)INFORMATION.PHASE6, 0) != "")
                            m_Phase6 = getPhase6();

                    value = m_Phase6;

                    sPhase = csPhase2To6[value >> 4].ToString();
                    break;
                case INFORMATION.CPU_SVID:
                    if (bHWAction)
                        if ((SystemInfor((int)INFORMATION.PHASE1, 0) == "CPU Phase Mode")
                            || (SystemInfor((int)INFORMATION.PHASE1, 0) == "CPU Phase"))
                        {
                            // value is still 0 at this point, so rawdata is 0 and the Auto branch
                            // sets m_svid to 0.
                            rawdata = value;
                            if (rawdata == 0)
                            {
                                m_svid = 0;
                                sPhase = "Auto";
                            }
                            else
                            {
                                m_svid = 2;
                                sPhase = "Disabled";
                            }
                        }
                    value = m_svid;
                    break;
            }
            return value;
        }
        /// <summary>
        /// Bit 4 is set when checkCPUAutoPhase returns false, and the count starts at 2 and adds
        /// the GPIO (7, 5), (7, 6) and (7, 7) reads: reads 1, 0, 1 give 0x04 with auto phase and
        /// 0x14 without.
        /// </summary>
        int getPhase1()
        {
            int mode = ((checkCPUAutoPhase() ? 0 : 1) << 4);

            int phase = 2;
            int pullLow1 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 5);
            int pullLow2 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 6);
            int pullLow3 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 7);

            phase += pullLow1 + pullLow2 + pullLow3;

            return (mode + phase);
        }
        /// <summary>
        /// A port byte of 0x03 has bit 0 set and returns 0, while 0x02 returns 1.
        /// </summary>
        int getPhase2()
        {
            byte temp = (byte)(Class_PELRAVELCommService.readIOPort(0x50C));
            temp &= 1;

            //INV between true and false
            return (temp == 1 ? 0 : 1);
        }

        /// <summary>
        /// getPhase3 to getPhase6 report 1 without reading hardware.
        /// </summary>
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

        /// <summary>
        /// Forwards to the per-phase writer when SystemInfor labels that phase; of those writers
        /// only setPhase1 has a body.
        /// </summary>
        public override void setPhase(int Phase, int PhaseNum)
        {
            switch ((INFORMATION)Phase)
            {
                case INFORMATION.PHASE1:
                    if (SystemInfor((int)INFORMATION.PHASE1, 0) != "")
                        setPhase1(PhaseNum);
                    break;
                case INFORMATION.PHASE2:
                    if (SystemInfor((int)INFORMATION.PHASE2, 0) != "")
                        setPhase2(PhaseNum);
                    break;
                case INFORMATION.PHASE3:
                    if (SystemInfor((int)INFORMATION.PHASE3, 0) != "")
                        setPhase3(PhaseNum);
                    break;
                case INFORMATION.PHASE4:
                    if (SystemInfor((int)INFORMATION.PHASE4, 0) != "")
                        setPhase4(PhaseNum);
                    break;
                case INFORMATION.PHASE5:
                    if (SystemInfor((int)INFORMATION.PHASE5, 0) != "")
                        setPhase5(PhaseNum);
                    break;
                case INFORMATION.PHASE6:
                    if (SystemInfor((int)INFORMATION.PHASE6, 0) != "")
                        setPhase6(PhaseNum);
                    break;
            }
        }

        /// <summary>
        /// Passes the setting to the uP1618 field with device value 0x8A and apsconfig, the same
        /// pair checkCPUAutoPhase uses.
        /// </summary>
        void setPhase1(int PhaseNum)
        {
            this.uP1618.setPhase(0x8A, PhaseNum, apsconfig);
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

        /// <summary>
        /// Reads one flag or field from a CMOS byte: CPU_OC_MODE and VGA_OC_MODE are bits 5 and 4
        /// of 0xEC, AI_VOLTAGE the low six bits of 0xED, GT_LIMIT bits 6 and 7 of 0xD8, and
        /// TURBO_LIMIT_MODE returns bit 7 of 0xEC with bit 1 in sFunc. Other types return 0 and
        /// leave sFunc alone.
        /// </summary>
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            byte value = 0;

            int temp = 0;
            byte vol = 0;
            BitArray result;
            int i = 0;
            switch ((Mainboard.CMOSFUNC)FuncType)
            {
                case Mainboard.CMOSFUNC.CPU_OC_MODE:
                    temp = 5;
                    vol = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    // A BitArray built from one byte indexes bits from the least significant, so
                    // result[5] is the 0x20 bit: 0x20 gives 1 and 0x1F gives 0.
                    result = new BitArray(new byte[] { vol });
                    i = Convert.ToInt32(result[temp]);
                    value = result[temp] ? (byte)1 : (byte)0;
                    break;

                case Mainboard.CMOSFUNC.VGA_OC_MODE:
                    temp = 4;
                    vol = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    result = new BitArray(new byte[] { vol });
                    bool[] bits2 = new bool[result.Count];
                    result.CopyTo(bits2, 0);
                    // The same kind of bit test written through a 0/1 byte array; bytes2[4] is the
                    // 0x10 bit.
                    byte[] bytes2 = bits2.Select(bit => (byte)(bit ? 1 : 0)).ToArray();

                    value = bytes2[temp];
                    break;

                case Mainboard.CMOSFUNC.AI_VOLTAGE:
                    value = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xED));
                    // Bits 6 and 7, which setCMOSFunc sets on every AI_VOLTAGE write, are masked
                    // off here.
                    value &= 0x3F;
                    {   
                        string s0 = "", s1 = "", s2 = "";
                        Class_MSICPUService.getCPUInfo_Name(ref s0, ref s1, ref s2);

                        // For the CPU market name compared here, values at or below 0x1B are
                        // raised to 0x1B, so 0x10 reads as 0x1B.
                        if (s1.ToUpper() == "2600K") // 2600K
                        {
                            if (value <= 0x1B)
                                value = 0x1B;
                        }
                    }
                    break;

                case Mainboard.CMOSFUNC.GT_LIMIT:
                    temp = 6;
                    int tempbit = 7;
                    // sFunc starts as the first PLLOverride string, so buildTable must have filled
                    // the list; a field value of 3 has no string and keeps that default.
                    sFunc = vt.PLLOverride[0];
                    vol = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                    // A byte of 0x80 shifts to 2, and with PLLOverride holding Auto, Disabled and
                    // Enabled, sFunc becomes Enabled.
                    value = (byte)((byte)vol >> temp);

                    if (value < vt.PLLOverride.Count())
                        sFunc = vt.PLLOverride[value];

                    break;

                case Mainboard.CMOSFUNC.TURBO_LIMIT_MODE:
                    {
                        var tempr = 7;
                        var tempbool = 1;
                        vol = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                        result = new BitArray(new byte[] { vol });
                        // Bit 1 is reported as "1" or "0" in sFunc, while the return value carries
                        // bit 7.
                        var bcombineBIOSsupportdynamicOC = result[tempbool];
                        sFunc = (bcombineBIOSsupportdynamicOC) ? "1" : "0";

                        value = result[tempr] ? (byte)1 : (byte)0;
                    }
                    break;

                default:
                    break;
            }

            return value;
        }
        /// <summary>
        /// Read-modify-writes single CMOS bytes; the OC-mode items unpack the byte into a 0/1 array
        /// and pack it back, the others change it with shifts or a BitArray. Every branch except
        /// CPU_OC_MODE and GT_LIMIT then writes 0x86 to I/O port 0xB2.
        /// </summary>
        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            byte result;
            int temp, temp2;
            BitArray _result;
            bool[] bits2;
            byte[] bytes2;
            int convertToInt;
            int temp3, temp4, temp5, temp6;
            int[] intArray;
            int int_val;


            switch ((Mainboard.CMOSFUNC)FuncType)
            {
                case Mainboard.CMOSFUNC.CPU_OC_MODE:
                    // Bit index 1 when SystemInfor(129) returns the model string compared here,
                    // otherwise 3; bit 2 is set on every write as well.
                    temp = (SystemInfor(129, 0).ToUpper() == "P67") ? (1) : (3);
                    temp2 = 2;

                    result = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE7);

                    bits2 = new bool[new BitArray(new byte[] { result }).Count];
                    new BitArray(new byte[] { result }).CopyTo(bits2, 0);
                    bytes2 = bits2.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    // bytes2[k] is bit k and ValueToSet goes straight in, so it must be 0 or 1; a
                    // 2 would land in the next higher bit when packed.
                    bytes2[temp] = ValueToSet;
                    bytes2[temp2] = 1;
                    // Reversing puts bit 7 first so the fold rebuilds the byte most significant
                    // bit first: from 0x00 with bits 3 and 2 set it gives 0x0C.
                    if (BitConverter.IsLittleEndian) Array.Reverse(bytes2);
                    convertToInt = bytes2.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, convertToInt);
                    break;

                case Mainboard.CMOSFUNC.VGA_OC_MODE:

                    temp = 4;
                    temp2 = 5;
                    result = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);

                    bits2 = new bool[new BitArray(new byte[] { result }).Count];
                    new BitArray(new byte[] { result }).CopyTo(bits2, 0);
                    bytes2 = bits2.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    bytes2[temp] = ValueToSet;
                    bytes2[temp2] = 1;
                    if (BitConverter.IsLittleEndian) Array.Reverse(bytes2);
                    convertToInt = bytes2.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, convertToInt);

                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case Mainboard.CMOSFUNC.AI_VOLTAGE:
                    temp = 7;
                    temp2 = 6;
                    int_val = (int)Convert.ToDouble(ValueToSet);
                    // Sets bits 7 and 6 over the value, so 0x1B is written as 0xDB.
                    int_val |= (1 << temp);
                    int_val |= (1 << temp2);

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xED, int_val);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;

                case Mainboard.CMOSFUNC.GT_LIMIT:
                    temp = 6;
                    temp2 = 7;

                    result = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xD8);
                    // Keeps the low six bits, places ValueToSet in bits 6 and 7 and forces bit 0:
                    // an old byte of 0x12 with value 2 writes 0x93.
                    result &= 0x3F;

                    int_val = (int)Convert.ToDouble(ValueToSet);

                    int_val = (int)(int_val << temp) + result;

                    int_val |= 1;

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, int_val);
                    break;
                case Mainboard.CMOSFUNC.TURBO_LIMIT_ENABLE:
                    temp = 4;
                    result = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    _result = new BitArray(new byte[] { result });
                    _result[temp] = true;
                    intArray = new int[1];
                    // CopyTo an int array packs bit k of the BitArray into bit k of intArray[0],
                    // so the written value stays in 0..255.
                    _result.CopyTo(intArray, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, intArray[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
                case Mainboard.CMOSFUNC.TURBO_LIMIT_MODE:
                    // for combinebios support bypass
                    temp = 0;
                    temp2 = 1;
                    temp3 = 2;
                    temp4 = 4;
                    temp5 = 5;
                    temp6 = 6;
                    result = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    _result = new BitArray(new byte[] { result });
                    // Clears bits 0 and 6, sets bits 2 and 4, and copies the request into bits 1
                    // and 5, keeping bits 3 and 7: from 0x00, ValueToSet 1 writes 0x36 and 0
                    // writes 0x14.
                    _result[temp] = false;
                    _result[temp2] = ((ValueToSet > 0) ? true : false);
                    _result[temp3] = true;
                    _result[temp4] = true;
                    _result[temp5] = ((ValueToSet > 0) ? true : false);
                    _result[temp6] = false;
                    intArray = new int[1];
                    _result.CopyTo(intArray, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, intArray[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                    break;
            }
        }

        /// <summary>
        /// Writes one item given an index into its table, only when SystemInfor labels it; pos
        /// indexes the table directly and must be valid. Mailbox items encode the table value with
        /// the rounding the readers undo, SMB items write the raw code at pos, and the two pv3203
        /// items walk to the target five indices at a time.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            int count = 0;
            switch ((INFORMATION)Vol)
            {
                case INFORMATION.CPURingRatio:
                    if (SystemInfor((int)INFORMATION.CPURingRatio, 0) != "") setRingMutilper(vt.RingRatio[pos]);
                    break;
                case INFORMATION.VCCIn:// 'VCCIN Volt(V)\r\n',
                    if (SystemInfor((int)INFORMATION.VCCIn, 0) != "")
                    {
                        // Sets the SVID value first, then writes device 0x8A in order: 0x21 to
                        // 0xD4, 3 to 0xD6 and the VCCINToSMBVal code to 0xDA, so index 600 sends
                        // 1843 and code 131.
                        setSVIDVol((int)vt.Vol1[pos]);
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xD4, 0x21);
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xD6, 3);
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xDA, VCCINToSMBVal[pos]);
                    }
                    break;
                case INFORMATION.CPUVcore:// 'CPU Core Volt(V)\r\n',
                    // The -1 Auto entry at index 0 is sent as mailbox value 0.
                    if (SystemInfor((int)INFORMATION.CPUVcore, 0) != "") setVol1((int)vt.Vol2[pos]);
                    break;
                case INFORMATION.CPURingVol:
                    if (SystemInfor((int)INFORMATION.CPURingVol, 0) != "") setRingVol((int)vt.Vol3[pos]);
                    break;
                case INFORMATION.PCHVcc1p05:// 'VCCSA Volt(V)\r\n',
                    // pos indexes Vol4ToSMBVal, so index 35 writes code 0, the default
                    // getVolDefault reports.
                    if (SystemInfor((int)INFORMATION.PCHVcc1p05, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    break;
                case INFORMATION.PCHVccIO:// 'CPU I/O Volt(V)\r\n',
                    if (SystemInfor((int)INFORMATION.PCHVccIO, 0) != "")
                    {
                        count = 0;
                        // Reads the current position first; count receives the index of the
                        // snapped current value.
                        getVol((int)INFORMATION.PCHVccIO, ref count, true);

                        if (pos >= count)
                        {
                            while (true)
                            {
                                // Moves up at most five indices per write and lands exactly on
                                // pos: from 60 to 72 it writes 65, 70 and 72, and when pos equals
                                // the current index it makes a single write.
                                count = (pos > count + 5) ? (count + 5) : pos;
                                // The register gets table value / 100, so 120000 writes 1200, the
                                // scale getVol multiplies back by 100.
                                pv3203.setVolReg(0x42, (int)vt.Vol5[count] / 100);
                                if (pos == count)
                                    break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                // The same walk downward: from 72 to 60 it writes 67, 62 and 60.
                                count = (pos < count - 5) ? (count - 5) : pos;
                                pv3203.setVolReg(0x42, (int)vt.Vol5[count] / 100);
                                if (pos == count)
                                    break;
                            }
                        }
                    }
                    break;
                case INFORMATION.PCHVrefCHAB:// 'CPU I/O Volt(V)\r\n',
                    if (SystemInfor((int)INFORMATION.PCHVrefCHAB, 0) != "")
                    {
                        count = 0;
                        getVol((int)INFORMATION.PCHVrefCHAB, ref count, true);

                        if (pos >= count)
                        {
                            while (true)
                            {
                                count = (pos > count + 5) ? (count + 5) : pos;
                                pv3203.setVolReg(0x44, (int)vt.Vol6[count] / 100);
                                if (pos == count)
                                    break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                count = (pos < count - 5) ? (count - 5) : pos;
                                pv3203.setVolReg(0x44, (int)vt.Vol6[count] / 100);
                                if (pos == count)
                                    break;
                            }
                        }
                    }
                    break;
                case INFORMATION.PCHVppCHAB:// 'DDR VDD2(V)\r\n'
                    // SMB items send the raw code stored at pos, so index 126 of DDRRefToSMBVal
                    // sends 0.
                    if (SystemInfor((int)INFORMATION.PCHVppCHAB, 0) != "")
                        Class_MSISMBService.ByteWrite(0x24, 0x01, vt.DDRRefToSMBVal[pos]);
                    break;
                case INFORMATION.PCHVppCHCD:// 'DDR VDD2(V)\r\n'
                    if (SystemInfor((int)INFORMATION.PCHVppCHCD, 0) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x01, vt.DDRRef2ToSMBVal[pos]);
                    break;
                case INFORMATION.PCHVrefCHCD:
                    if (SystemInfor((int)INFORMATION.PCHVrefCHCD, 0) != "")
                        Class_MSISMBService.ByteWrite(0x24, 0x02, vt.DDRRef3ToSMBVal[pos]);
                    break;
                case INFORMATION.DDRRef:
                    if (SystemInfor((int)INFORMATION.DDRRef, 0) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x02, vt.DDRRef4ToSMBVal[pos]);
                    break;
                case INFORMATION.PCHVccStd:
                    // The DDRRef5 value goes through setGTVol, and the -1 Auto entry sends 0.
                    if (SystemInfor((int)INFORMATION.PCHVccStd, 0) != "")
                        setGTVol((int)vt.DDRRef5[pos]);
                    break;
                case INFORMATION.PCHSpared0:// 'PCH 1.05 Volt
                    if (SystemInfor((int)INFORMATION.PCHSpared0, 0) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 0x01, vt.DDRRef6ToSMBVal[pos]);
                    break;
                case INFORMATION.PCHSpared1:// 'PCH 1.5 Volt
                    if (SystemInfor((int)INFORMATION.PCHSpared1, 0) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 0x02, vt.DDRRef7ToSMBVal[pos]);
                    break;
                case INFORMATION.CPUVoltageOffset:// CPU Core Volt Offset(V):
                    // The offset index passed here equals the one getVol passes to getVolOffset
                    // for the same item.
                    if (SystemInfor((int)INFORMATION.CPUVoltageOffset, 0) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case INFORMATION.CPURingVoltageOffset:// Ring Volt Offset(V):
                    if (SystemInfor((int)INFORMATION.CPURingVoltageOffset, 0) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case INFORMATION.CPUSAVoltageOffset:// SA Volt Offset(V):
                    if (SystemInfor((int)INFORMATION.CPUSAVoltageOffset, 0) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case INFORMATION.PCHIOAnalogVoltageOffset:// FIVR IO Volt Offset(V):
                    if (SystemInfor((int)INFORMATION.PCHIOAnalogVoltageOffset, 0) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case INFORMATION.CPUGTVoltageOffset:// GT Volt Offset(V):
                    if (SystemInfor((int)INFORMATION.CPUGTVoltageOffset, 0) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case INFORMATION.PCH1p5VoltageOffset:// PCH 1.5 Volt Offset:
                    if (SystemInfor((int)INFORMATION.PCH1p5VoltageOffset, 0) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }
        /// <summary>
        /// Encodes a table value as (value × 1024 / 10000 + 5) / 10 in integer arithmetic, the
        /// inverse of getVCoreOffset: 120000 gives 12288 + 5 = 12293, / 10 = 1229, which decodes
        /// back to 120000. The negative Auto marker becomes 0, which getVCoreOffset reads back as
        /// -1.
        /// </summary>
        void setVol1(int pos)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0x00, ((pos < 0) ? 0 : (((pos * 1024) / 10000) + 5) / 10), false);
        }
        /// <summary>
        /// Same encoding on mailbox item 0x13: 180000 gives 18432 + 5 = 18437, / 10 = 1843.
        /// </summary>
        void setSVIDVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x13, 0x00, ((Vol < 0) ? 0 : (((Vol * 1024) / 10000) + 5) / 10), false);
        }
        /// <summary>
        /// Same encoding written to index 2 of item 0x11, the index getRingOffset reads under item
        /// 0x10.
        /// </summary>
        void setRingVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0x02, (Vol < 0) ? 0 : ((Vol * 1024) / 10000 + 5) / 10, false);
        }
        /// <summary>
        /// Same encoding written to index 1 of item 0x11, the index getGTOffset reads under item
        /// 0x10.
        /// </summary>
        void setGTVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0x01, (Vol < 0) ? 0 : ((Vol * 1024) / 10000 + 5) / 10, false);
        }
        /// <summary>
        /// Same encoding for offsets: 5000 gives 5120000 / 10000 = 512, + 5 = 517, / 10 = 51, which
        /// getVolOffset decodes back to 5000.
        /// </summary>
        void setVolOffset(int Vol, int Offset)
        {
            Class_MSICPUService.setMailBoxOffsetData(Vol, Offset == 0 ? Offset : ((Offset * 1024) / 10000 + 5) / 10);
        }
        /// <summary>
        /// Maps an INFORMATION value to a label or flag string; an empty string marks the item
        /// absent, and most getters, setters and table builders here skip their work then. Some
        /// labels depend on state: CPURingRatio needs the last ring ratio to be 80, CPURatio needs
        /// m_CoreNo of 8 or less or BoolKsku true, and CPUGTVoltageOffset needs a match in
        /// m_CPUName.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string mod;
            mod = "";
            switch ((INFORMATION)info)
            {
                case INFORMATION.CPUModel:
                    mod = "Intel";
                    break;
                case INFORMATION.SYSModel:
                    mod = "X99";
                    break;
                case INFORMATION.CPUModelVersion:
                    mod = "Intel";
                    break;
                case INFORMATION.SYSModelVersion:
                    mod = "X99";
                    break;
                case INFORMATION.SIO_Model:
                    mod = "Nuvoton";
                    break;
                case INFORMATION.SIO_ModelID:
                    mod = "NCT6792D";
                    break;

                case INFORMATION.CPURingRatio:
                    // Reads the last RingRatio entry, so the ring table must be filled before this
                    // label is requested.
                    mod = (vt.RingRatio[vt.RingRatio.Count - 1] == 80)?"Ring Ratio":"";
                    break;
                case INFORMATION.CPURatio:
                    // m_CoreNo is 0 before getCPUCoreAndThreadNumber runs, and 0 passes the
                    // 8-or-less test.
                    mod = (m_CoreNo <= 8 || CPU.BoolKsku())?"CPU Ratio":"";
                    break;
                case INFORMATION.GPUFrequency:
                case INFORMATION.GPUFrequencyRatio:
                    mod = "";
                    break;
                case INFORMATION.SYSModelType:
                    mod = "1";
                    break;
                case INFORMATION.OC_MODE:
                    mod = "100";// DynamicOC
                    break;

                case INFORMATION.CPUFSB:
                    mod = "Base Clock (MHz)";
                    break;
                case INFORMATION.BIOSVersion:
                    mod = "1";
                    break;
                case INFORMATION.BIOSInDate:
                    mod = "";
                    break;

                /* Voltage Control */
                case INFORMATION.VCCIn:
                    mod = "VCCIN Voltage";
                    break;
                case INFORMATION.CPUVcore:
                    mod = "CPU Core Voltage";
                    break;
                case INFORMATION.CPURingVol:
                    mod = "Ring Voltage";
                    break;
                case INFORMATION.PCHVcc1p05:
                    mod = "CPU VCCIO Voltage";
                    break;
                case INFORMATION.PCHVccIO:
                    mod = "DRAM CH_A/B (V)";
                    break;
                case INFORMATION.PCHVrefCHAB:
                    mod = "DRAM CH_C/D (V)";
                    break;
                case INFORMATION.DDRVref:
                    mod = "DDR VREF";
                    break;
                case INFORMATION.PCHVppCHAB:
                    mod = "DRAM VPP CH_A/B (V)";
                    break;
                case INFORMATION.PCHVppCHCD:
                    mod = "DRAM VPP CH_C/D (V)";
                    break;
                case INFORMATION.PCHVrefCHCD:
                    mod = "DRAM VREF CH_A/B (V)";
                    break;
                case INFORMATION.DDRRef:
                    mod = "DRAM VREF CH_C/D (V)";
                    break;
                case INFORMATION.PCHVccStd:
                    mod = "";
                    break;
                case INFORMATION.PCHSpared0:
                    mod = "PCH 1.05 Voltage";
                    break;
                case INFORMATION.PCHSpared1:
                    mod = "PCH 1.5 Voltage";
                    break;

                /* CPU OV */
                case INFORMATION.CPUVoltageOffset:
                    mod = "CPU Core Voltage Offset";
                    break;
                case INFORMATION.CPURingVoltageOffset:
                    mod = "Ring Voltage Offset";
                    break;
                case INFORMATION.CPUVoltageOffset_MODE:
                    mod = "";
                    break;
                case INFORMATION.CPUSAVoltageOffset:
                    mod = "";
                    break;
                case INFORMATION.PCHIOAnalogVoltageOffset:
                    mod = "SA Voltage Offset";
                    break;
                case INFORMATION.CPUGTVoltageOffset:
                    mod = (m_CPUName.Contains("Broadwell"))?"IO Analog Voltage Offset":"";
                    break;
                case INFORMATION.PCH1p5VoltageOffset:
                    mod = "";
                    break;
                /* Power Sensors */
                case INFORMATION.VCCIN_CUR:
                    mod = "VCCIN Voltage";
                    break;
                case INFORMATION.CPU_VCCIO_CUR:
                    mod = "CPU VCCIO Voltage";
                    break;
                case INFORMATION.DRAM_CHAB_CUR:
                    mod = "DRAM CH_A/B Voltage";
                    break;
                case INFORMATION.DRAM_CHCD_CUR:
                    mod = "DRAM CH_C/D Voltage";
                    break;
                case INFORMATION.DRAM_VPP_CHAB_CUR:
                    mod = "DRAM VPP CH_A/B Voltage";
                    break;
                case INFORMATION.DRAM_VPP_CHCD_CUR:
                    mod = "DRAM VPP CH_C/D Voltage";
                    break;
                case INFORMATION.DRAM_VCCSA_CUR:
                    mod = "";
                    break;
                case INFORMATION.FAN_THRESHOLD:
                    mod = "";
                    break;

                case INFORMATION.FANCTL_CPU_1:
                    mod = "CPU Fan 1";
                    break;
                case INFORMATION.FANCTL_CPU_2:
                    mod = "CPU Fan 2";
                    break;
                case INFORMATION.FANCTL_SYS_1:
                    mod = "System Fan 1";
                    break;
                case INFORMATION.FANCTL_SYS_2:
                    mod = "System Fan 2";
                    break;
                case INFORMATION.FANCTL_SYS_3:
                    mod = "System Fan 3";
                    break;
                case INFORMATION.FANCTL_SYS_4:
                    mod = "";
                    break;
                case INFORMATION.PHASE1:
                    mod = "";
                    break;
                case INFORMATION.PHASE2:
                    mod = "";
                    break;
                case INFORMATION.PHASE3:
                    mod = "";
                    break;
                case INFORMATION.PHASE4:
                    mod = "";
                    break;
                case INFORMATION.PHASE5:
                    mod = "";
                    break;
                case INFORMATION.PHASE6:
                    mod = "";
                    break;

                case INFORMATION.DELAY_DRAM_STOP:
                case INFORMATION.FUNCTION_TYPE:
                case INFORMATION.CPU_TYPE:
                    mod = "1";
                    break;

                case INFORMATION.TIMING_BUSY:
                case INFORMATION.NEW_BIOS:
                case INFORMATION.NEWFLAG:
                    break;
                case INFORMATION.SYSTemp:
                    mod = "System";
                    break;
                case INFORMATION.CPUCoreTemp1:
                    mod = "CPU";
                    break;
                case INFORMATION.CPUCoreTempTjmax0_final:
                    mod = "";
                    break;
                case INFORMATION.CPUName:
                    mod = "Intel";
                    break;
                case INFORMATION.AIOC_TEST:
                    mod = "1";
                    break;
                case INFORMATION.SYSModelName:
                    byte result;
                    result = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // Non-empty only when bit 7 of the get_NewBios byte is set: 0x80 gives "1" and
                    // 0x7F gives "".
                    mod = result >> 7 == 1 ? "1" : "";
                    break;
                case INFORMATION.NEW_OC_SETUP:
                    result = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Keeps bit 6 of get_NewFlag, so 0x40 or 0xC0 give "1" and 0x80 gives "".
                    result &= 0x40;
                    mod = result >> 6 == 1 ? "1" : "";
                    break;

                default:
                    break;
            }
            return mod;
        }

        /// <summary>
        /// Looks an item up through the BIOS-data service, passing slTemp by reference so GetBIOS
        /// and GetBIOSB work on the same list.
        /// </summary>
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
        /// <summary>
        /// Fan identifiers cast by the fan-control methods, starting at 18700000; they differ from
        /// the INFORMATION.FANCTL values starting at 18500000 that getVolCount and SystemInfor use,
        /// so each method must get the set it casts to.
        /// </summary>
        public enum FAN_TABLE
        {
            FANCTL_CPU_1 = 18700000,
            FANCTL_CPU_2,
            FANCTL_SYS_1,
            FANCTL_SYS_2,
            FANCTL_SYS_3,
            FANCTL_SYS_4
        }
        /// <summary>
        /// Identifiers for IsWarningLevel and getWarningLevel, numbered 18600000 to 18600019 in
        /// declaration order.
        /// </summary>
        public enum VOLTAGETYPE
        {
            FSB = 18600000,
            VCCIN,
            VCORE,
            RING,
            VCCSA,
            VCCIO,
            VCCPLL,
            DRAM_VDD1,
            DRAM_VDD2,
            IMC1_VTTL,
            IMC2_VTTL,
            VCCSTD,
            PCH_1p05V,
            PCH_1p5V,
            VCORE_OFFSET,
            RING_OFFSET,
            SA_OFFSET,
            IO_OFFSET,
            GT_OFFSET,
            PCH15V_OFFSET
        }
        /// <summary>
        /// Identifiers for SystemInfor, getVol, setVol, getVolCount, buildTable and more; 80
        /// members numbered from 18500000 in declaration order, so inserting a member shifts every
        /// later value.
        /// </summary>
        public enum INFORMATION
        {
            FANCTL_CPU_1 = 18500000,
            FANCTL_CPU_2,
            FANCTL_SYS_1,
            FANCTL_SYS_2,
            FANCTL_SYS_3,
            FANCTL_SYS_4,
            GPUFrequency,
            GPUFrequencyRatio,
            CPURingRatio,
            VCCIn,
            CPUVcore,
            CPURingVol,
            PCHVcc1p05,
            PCHVccIO,
            PCHVrefCHAB,
            PCHVppCHAB,
            PCHVppCHCD,
            PCHVrefCHCD,
            DDRRef,
            PCHVccStd,
            PCHSpared0,
            PCHSpared1,
            CPUVoltageOffset,
            CPURingVoltageOffset,
            CPUSAVoltageOffset,
            PCHIOAnalogVoltageOffset,
            CPUGTVoltageOffset,
            PCH1p5VoltageOffset,
            VCCIN_CUR,
            CPU_VCCIO_CUR,
            DRAM_CHAB_CUR,
            DRAM_CHCD_CUR,
            DRAM_VPP_CHAB_CUR,
            DRAM_VPP_CHCD_CUR,
            DRAM_VCCSA_CUR,
            CPURatio,
            PLLOVERRIDE,
            CPUFSB,
            PHASE1,
            PHASE2,
            FAN_THRESHOLD,
            SYSModel,
            PHASELED2,
            PHASE3,
            PHASE4,
            PHASE5,
            PHASE6,
            PHASELED1,
            PHASELED3,
            PHASELED4,
            PHASELED5,
            PHASELED6,
            PHASELED7,
            CPU_SVID,
            CPUModel,
            CPUModelVersion,
            SYSModelVersion,
            SIO_Model,
            SIO_ModelID,
            SYSModelType,
            OC_MODE,
            BIOSVersion,
            BIOSInDate,
            DDRVref,
            CPUVoltageOffset_MODE,
            DELAY_DRAM_STOP,
            FUNCTION_TYPE,
            CPU_TYPE,
            TIMING_BUSY,
            NEW_BIOS,
            NEWFLAG,
            SYSTemp,
            CPUCoreTemp1,
            CPUCoreTempTjmax0_final,
            CPUName,
            AIOC_TEST,
            SYSModelName,
            NEW_OC_SETUP,
            NBTemp_Aux,
            CPUCoreTemp
        }
    }
}
